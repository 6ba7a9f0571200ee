/*
 * Shows one menu screen as a bordered panel with a header, six button-name rows and Add/Remove and
 * Edit buttons. Assigning Screen fills or clears the rows and decides which buttons are enabled;
 * assigning null shows an empty slot with the default heading and only Add enabled. The Add/Remove
 * button's own text picks the event it raises: "Remove" asks for confirmation before raising
 * RemoveClicked, and any other text raises AddClicked. Subscribers make the actual changes, while
 * this control keeps only the assigned screen and the default heading.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Designer.Controls;

namespace garlania
{
  //
  // This user control represents a one screen in the custom buttons driver.
  // It can represent empty screens as well...
  //
  public class ScreenControl : System.Windows.Forms.Panel
  {
    /// <summary>
    /// Shows the default heading, or the screen's name with " (All Rooms)" appended when the
    /// screen's RoomID is 0.
    /// </summary>
    private Quasario.Designer.Controls.GradientPanel m_header;
    /// <summary>
    /// m_label1 to m_label6 show the names stored under the keys "button1" to "button6", or empty
    /// text when a key gives no button.
    /// </summary>
    private System.Windows.Forms.Label m_label1;
    private System.Windows.Forms.Label m_label2;
    private System.Windows.Forms.Label m_label3;
    private System.Windows.Forms.Label m_label4;
    private System.Windows.Forms.Label m_label5;
    private System.Windows.Forms.Label m_label6;
    /// <summary>
    /// Its Text works as the mode switch: "Add..." while no screen is assigned and "Remove" once
    /// one is, which OnClickAddRemove compares against.
    /// </summary>
    private System.Windows.Forms.Button m_addRemoveButton;
    private System.Windows.Forms.Button m_editButton;
    private System.ComponentModel.Container components;
    private string m_defaultHeading;
    /// <summary>
    /// label1 to label6 are the fixed bold captions "Button 1:" to "Button 6:" beside the name
    /// labels.
    /// </summary>
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    /// <summary>
    /// Null when the slot is empty; ViewControl's edit and remove handlers do nothing for a null
    /// screen.
    /// </summary>
    private Screen m_screen;

    // Click event for the edit button
    public event System.EventHandler EditClicked;

    // Click event for the add button
    public event System.EventHandler AddClicked;

    // Click event for the remove button
    public event System.EventHandler RemoveClicked;

    public ScreenControl()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // Set the border style
      BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
    }

    // Clean up any resources being used.
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      m_label1 = new System.Windows.Forms.Label();
      m_label2 = new System.Windows.Forms.Label();
      m_label3 = new System.Windows.Forms.Label();
      m_label4 = new System.Windows.Forms.Label();
      m_label5 = new System.Windows.Forms.Label();
      m_label6 = new System.Windows.Forms.Label();
      m_addRemoveButton = new System.Windows.Forms.Button();
      m_editButton = new System.Windows.Forms.Button();
      label1 = new System.Windows.Forms.Label();
      label2 = new System.Windows.Forms.Label();
      label3 = new System.Windows.Forms.Label();
      label4 = new System.Windows.Forms.Label();
      label5 = new System.Windows.Forms.Label();
      label6 = new System.Windows.Forms.Label();
      m_header = new Quasario.Designer.Controls.GradientPanel();
      this.SuspendLayout();
      // 
      // m_label1
      // 
      this.m_label1.Location = new System.Drawing.Point(64, 32);
      this.m_label1.Name = "m_label1";
      this.m_label1.Size = new System.Drawing.Size(128, 23);
      this.m_label1.TabIndex = 1;
      this.m_label1.Text = "Not Defined";
      this.m_label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_label2
      // 
      this.m_label2.Location = new System.Drawing.Point(64, 56);
      this.m_label2.Name = "m_label2";
      this.m_label2.Size = new System.Drawing.Size(128, 23);
      this.m_label2.TabIndex = 2;
      this.m_label2.Text = "Not Defined";
      this.m_label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_label3
      //       
      this.m_label3.Location = new System.Drawing.Point(64, 80);
      this.m_label3.Name = "m_label3";
      this.m_label3.Size = new System.Drawing.Size(128, 23);
      this.m_label3.TabIndex = 3;
      this.m_label3.Text = "Not Defined";
      this.m_label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_label4
      // 
      this.m_label4.Location = new System.Drawing.Point(64, 104);
      this.m_label4.Name = "m_label4";
      this.m_label4.Size = new System.Drawing.Size(128, 23);
      this.m_label4.TabIndex = 4;
      this.m_label4.Text = "Not Defined";
      this.m_label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_label5
      // 
      this.m_label5.Location = new System.Drawing.Point(64, 128);
      this.m_label5.Name = "m_label5";
      this.m_label5.Size = new System.Drawing.Size(128, 23);
      this.m_label5.TabIndex = 5;
      this.m_label5.Text = "Not Defined";
      this.m_label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_label6
      // 
      this.m_label6.Location = new System.Drawing.Point(64, 152);
      this.m_label6.Name = "m_label6";
      this.m_label6.Size = new System.Drawing.Size(128, 23);
      this.m_label6.TabIndex = 6;
      this.m_label6.Text = "Not Defined";
      this.m_label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // addRemoveButton
      // 
      this.m_addRemoveButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.m_addRemoveButton.Location = new System.Drawing.Point(23, 184);
      this.m_addRemoveButton.Name = "m_addRemoveButton";
      this.m_addRemoveButton.Size = new System.Drawing.Size(75, 23);
      this.m_addRemoveButton.TabIndex = 7;
      this.m_addRemoveButton.Text = "Add...";
      this.m_addRemoveButton.Click += new System.EventHandler(this.OnClickAddRemove);
      // 
      // editButton
      // 
      this.m_editButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.m_editButton.Location = new System.Drawing.Point(104, 184);
      this.m_editButton.Name = "m_editButton";
      this.m_editButton.Size = new System.Drawing.Size(75, 23);
      this.m_editButton.TabIndex = 0;
      this.m_editButton.Text = "Edit...";
      this.m_editButton.Click += new System.EventHandler(this.OnClickEdit);
      // 
      // label1
      //
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.label1.Location = new System.Drawing.Point(8, 32);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(56, 23);
      this.label1.TabIndex = 8;
      this.label1.Text = "Button 1:";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label2
      // 
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.label2.Location = new System.Drawing.Point(8, 56);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(56, 23);
      this.label2.TabIndex = 9;
      this.label2.Text = "Button 2:";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label3
      // 
      this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.label3.Location = new System.Drawing.Point(8, 80);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(56, 23);
      this.label3.TabIndex = 10;
      this.label3.Text = "Button 3:";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label4
      // 
      this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.label4.Location = new System.Drawing.Point(8, 104);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(56, 23);
      this.label4.TabIndex = 11;
      this.label4.Text = "Button 4:";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.label4.Click += new System.EventHandler(this.label4_Click);
      // 
      // label5
      // 
      this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.label5.Location = new System.Drawing.Point(8, 128);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(56, 23);
      this.label5.TabIndex = 12;
      this.label5.Text = "Button 5:";
      this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label6
      // 
      this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.label6.Location = new System.Drawing.Point(8, 152);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(56, 23);
      this.label6.TabIndex = 13;
      this.label6.Text = "Button 6:";
      this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.label6.Click += new System.EventHandler(this.label6_Click);
      // 
      // m_header
      // 
      this.m_header.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_header.HasBottomBorder = true;
      this.m_header.HasTopBorder = false;
      this.m_header.Location = new System.Drawing.Point(0, 0);
      this.m_header.Name = "m_header";
      this.m_header.PanelType = Quasario.Designer.Controls.GradientPanelType.GroupLight;
      this.m_header.Size = new System.Drawing.Size(200, 23);
      this.m_header.TabIndex = 0;
      this.m_header.Text = "Button Name";
      // 
      // Screen
      // 
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.label6);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.m_editButton);
      this.Controls.Add(this.m_addRemoveButton);
      this.Controls.Add(this.m_label6);
      this.Controls.Add(this.m_label5);
      this.Controls.Add(this.m_label4);
      this.Controls.Add(this.m_label3);
      this.Controls.Add(this.m_label2);
      this.Controls.Add(this.m_label1);
      this.Controls.Add(this.m_header);
      this.Size = new System.Drawing.Size(200, 216);
      this.ResumeLayout(false);
    }
    #endregion

    //
    // Get/Set the default header for the control.
    //
    public string DefaultHeading 
    {
      get
      {
        return m_defaultHeading;
      }
      set
      {
        m_defaultHeading = value;
        // The header changes at once, so setting this while a screen is shown replaces the
        // screen's name until Screen is assigned again.
        m_header.Text = m_defaultHeading;
      }
    }

    //
    // Get/Set the screen
    //
    public Screen Screen
    {
      get
      {
        return m_screen;
      }
      set
      {
        // Stored before the null check so the getter matches what is displayed.
        m_screen = value;

        // Make sure the screen is valid
        if (m_screen == null)
        {
          // Clear out things
          m_header.Text = m_defaultHeading;
          m_label1.Text = "";
          m_label2.Text = "";
          m_label3.Text = "";
          m_label4.Text = "";
          m_label5.Text = "";
          m_label6.Text = "";
          m_addRemoveButton.Text = "Add...";

          // Hide screen button labels
          foreach (System.Windows.Forms.Control control in Controls)
          {
            // Matches every Label child, captions and name labels alike, so an empty slot shows
            // only the header and the two buttons.
            if (control is Label)
              control.Hide();
          }

          // Edit and add buttons
          m_addRemoveButton.Enabled = true;
          // Nothing to edit without a screen.
          m_editButton.Enabled = false;
        }
        else
        {
          // Show screen button labels
          foreach (System.Windows.Forms.Control control in Controls)
          {
            if (control is Label)
              control.Show();
          }

          // Update the control accordingly
          m_header.Text = m_screen.Name;
          // The as cast turns any entry that is not a Screen.Button into null, which is shown as
          // empty text.
          Screen.Button button = null;

          // Button 1
          button = m_screen.Buttons["button1"] as Screen.Button;
          m_label1.Text = (button == null) ? "" : button.Name;

          // Button 2
          button = m_screen.Buttons["button2"] as Screen.Button;
          m_label2.Text = (button == null) ? "" : button.Name;

          // Button 3
          button = m_screen.Buttons["button3"] as Screen.Button;
          m_label3.Text = (button == null) ? "" : button.Name;

          // Button 4
          button = m_screen.Buttons["button4"] as Screen.Button;
          m_label4.Text = (button == null) ? "" : button.Name;

          // Button 5
          button = m_screen.Buttons["button5"] as Screen.Button;
          m_label5.Text = (button == null) ? "" : button.Name;

          // Button 6
          button = m_screen.Buttons["button6"] as Screen.Button;
          m_label6.Text = (button == null) ? "" : button.Name;

          // Setup buttons depending on the room the control is associated with
          m_addRemoveButton.Text = "Remove";
          // RoomID 0 is the All Rooms screen, so both buttons are disabled here; ViewControl's
          // LoadScreen turns them back on through ForceButtonsEnabled when the view itself is All
          // Rooms.
          if (m_screen.RoomID == 0)
          {
            m_header.Text += " (All Rooms)";
            m_editButton.Enabled = false;
            m_addRemoveButton.Enabled = false;
          }
          else
          {
            m_addRemoveButton.Enabled = true;
            m_editButton.Enabled = true;
          }
        }
      }
    }

    //
    // Set the edit and add buttons to enabled. This is used when we force
    // re-draw the controls.
    public bool ForceButtonsEnabled
    {
      set
      {
        // Only true has an effect; false leaves the enabled state chosen by the Screen setter.
        if (value)
        {
          m_addRemoveButton.Enabled = true;
          m_editButton.Enabled = true;
        }
      }
    }

    // 
    // Add/Remove button click event.
    //
    private void OnClickAddRemove(object sender, System.EventArgs e)
    {
      // We just use the control text to allow us to add and remove
      if (m_addRemoveButton.Text == "Remove")
      {
        // If there is a subscriber, raise the remove click event
        if (RemoveClicked != null)
        {
          // Make sure the user does not accidentally remove the menu
          if (MessageBox.Show(this, "Are you sure you want to remove the menu and " +
                              "all its items?", "Remove", MessageBoxButtons.YesNo,
                              MessageBoxIcon.Question) == DialogResult.Yes)
            RemoveClicked(this, e);
        }
      }
      // If there is a subscriber, raise the add click event
      else if (AddClicked != null)
        AddClicked(this, e);
    }

    // 
    // Edit button click event.
    //
    private void OnClickEdit(object sender, System.EventArgs e)
    {
      // If there is a subscriber, raise the edit click event
      if (EditClicked != null)
        EditClicked(this, e);
    }

    private void label4_Click(object sender, System.EventArgs e)
    {
    
    }

    private void label6_Click(object sender, System.EventArgs e)
    {
    
    }
  }
}
