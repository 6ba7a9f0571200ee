/*
 * Shows a driver's live power, watt-hour and relay readings in a small panel, and lets the user
 * switch the relay or open the weekly schedule dialog. The constructor subscribes to three driver
 * events, then asks the driver to query its current settings, so the same handlers that take later
 * updates also fill in the first values. Relay button changes go back to the driver, and Dispose
 * removes the subscriptions.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace load_controller {

  public class PropertiesControl
      : System.Windows.Forms.UserControl
  {
    private System.ComponentModel.IContainer components;
    private Driver m_driver;
    private System.Windows.Forms.Button EditButton;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.Button bu_Vacation;
    private System.Windows.Forms.Label ButtonsLock_label;
    private System.Windows.Forms.RadioButton rbLocked;
    private System.Windows.Forms.RadioButton rb_RelayStateClosed;
    private System.Windows.Forms.RadioButton rb_RelayStateOpen;
    private System.Windows.Forms.GroupBox gb_RelayState;
    private System.Windows.Forms.Label lbl_power;
    private System.Windows.Forms.Label lbl_wh;
    private System.Windows.Forms.Label lbl_power_value;
    private System.Windows.Forms.Label lbl_wh_value;
    private System.Windows.Forms.GroupBox gb_power;
    private System.Windows.Forms.RadioButton rbUnlocked;

    public PropertiesControl(Driver driver)
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // Subscribing before QueryCurrentSettings lets any values the driver reports in response
      // reach the handlers below.
      m_driver = driver;
      m_driver.UpdatePower                     += new Driver.UpdatePowerHandler(UpdatePowerDisplay);
      m_driver.UpdateWattHour                  += new Driver.UpdatePowerHandler(UpdateWattHourDisplay);
      m_driver.UpdateRelayState                += new Driver.UpdateRelayStateHandler(UpdateRelayStateDisplay);
      
      // Cascade changes to driver's properties
      m_driver.QueryCurrentSettings();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if ( disposing )
      {
        // A new delegate with the same target and method matches the one added, so these lines
        // drop the driver's references to this control's handlers.
        m_driver.UpdatePower     -= new Driver.UpdatePowerHandler(UpdatePowerDisplay);
        m_driver.UpdateWattHour  -= new Driver.UpdatePowerHandler(UpdateWattHourDisplay);
        m_driver.UpdateRelayState-= new Driver.UpdateRelayStateHandler(UpdateRelayStateDisplay);
        
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesControl));
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.EditButton = new System.Windows.Forms.Button();
      this.bu_Vacation = new System.Windows.Forms.Button();
      this.ButtonsLock_label = new System.Windows.Forms.Label();
      this.rbLocked = new System.Windows.Forms.RadioButton();
      this.rbUnlocked = new System.Windows.Forms.RadioButton();
      this.rb_RelayStateClosed = new System.Windows.Forms.RadioButton();
      this.rb_RelayStateOpen = new System.Windows.Forms.RadioButton();
      this.gb_RelayState = new System.Windows.Forms.GroupBox();
      this.lbl_power = new System.Windows.Forms.Label();
      this.lbl_wh = new System.Windows.Forms.Label();
      this.lbl_power_value = new System.Windows.Forms.Label();
      this.lbl_wh_value = new System.Windows.Forms.Label();
      this.gb_power = new System.Windows.Forms.GroupBox();
      this.gb_RelayState.SuspendLayout();
      this.gb_power.SuspendLayout();
      this.SuspendLayout();
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "");
      this.imageList1.Images.SetKeyName(1, "");
      // 
      // EditButton
      // 
      this.EditButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.EditButton.Location = new System.Drawing.Point(398, 20);
      this.EditButton.Name = "EditButton";
      this.EditButton.Size = new System.Drawing.Size(122, 26);
      this.EditButton.TabIndex = 4;
      this.EditButton.Text = "View/Edit Schedule";
      this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
      // 
      // bu_Vacation
      // 
      this.bu_Vacation.Location = new System.Drawing.Point(0, 0);
      this.bu_Vacation.Name = "bu_Vacation";
      this.bu_Vacation.Size = new System.Drawing.Size(75, 23);
      this.bu_Vacation.TabIndex = 2;
      // 
      // ButtonsLock_label
      // 
      this.ButtonsLock_label.Location = new System.Drawing.Point(0, 0);
      this.ButtonsLock_label.Name = "ButtonsLock_label";
      this.ButtonsLock_label.Size = new System.Drawing.Size(100, 23);
      this.ButtonsLock_label.TabIndex = 1;
      // 
      // rbLocked
      // 
      this.rbLocked.Location = new System.Drawing.Point(0, 0);
      this.rbLocked.Name = "rbLocked";
      this.rbLocked.Size = new System.Drawing.Size(104, 24);
      this.rbLocked.TabIndex = 0;
      // 
      // rbUnlocked
      // 
      this.rbUnlocked.Location = new System.Drawing.Point(0, 0);
      this.rbUnlocked.Name = "rbUnlocked";
      this.rbUnlocked.Size = new System.Drawing.Size(104, 24);
      this.rbUnlocked.TabIndex = 0;
      // 
      // rb_RelayStateClosed
      // 
      this.rb_RelayStateClosed.AutoSize = true;
      this.rb_RelayStateClosed.Location = new System.Drawing.Point(6, 19);
      this.rb_RelayStateClosed.Name = "rb_RelayStateClosed";
      this.rb_RelayStateClosed.Size = new System.Drawing.Size(57, 17);
      this.rb_RelayStateClosed.TabIndex = 0;
      this.rb_RelayStateClosed.TabStop = true;
      this.rb_RelayStateClosed.Text = "Closed";
      this.rb_RelayStateClosed.UseVisualStyleBackColor = true;
      this.rb_RelayStateClosed.CheckedChanged += new System.EventHandler(this.rb_RelayStateClosed_CheckedChanged);
      // 
      // rb_RelayStateOpen
      // 
      this.rb_RelayStateOpen.AutoSize = true;
      this.rb_RelayStateOpen.Location = new System.Drawing.Point(76, 19);
      this.rb_RelayStateOpen.Name = "rb_RelayStateOpen";
      this.rb_RelayStateOpen.Size = new System.Drawing.Size(51, 17);
      this.rb_RelayStateOpen.TabIndex = 1;
      this.rb_RelayStateOpen.TabStop = true;
      this.rb_RelayStateOpen.Text = "Open";
      this.rb_RelayStateOpen.UseVisualStyleBackColor = true;
      this.rb_RelayStateOpen.CheckedChanged += new System.EventHandler(this.rb_RelayStateOpen_CheckedChanged);
      // 
      // gb_RelayState
      // 
      this.gb_RelayState.Controls.Add(this.rb_RelayStateClosed);
      this.gb_RelayState.Controls.Add(this.rb_RelayStateOpen);
      this.gb_RelayState.Location = new System.Drawing.Point(10, 6);
      this.gb_RelayState.Name = "gb_RelayState";
      this.gb_RelayState.Size = new System.Drawing.Size(133, 46);
      this.gb_RelayState.TabIndex = 5;
      this.gb_RelayState.TabStop = false;
      this.gb_RelayState.Text = "Relay State";
      // 
      // lbl_power
      // 
      this.lbl_power.AutoSize = true;
      this.lbl_power.Location = new System.Drawing.Point(15, 21);
      this.lbl_power.Name = "lbl_power";
      this.lbl_power.Size = new System.Drawing.Size(42, 13);
      this.lbl_power.TabIndex = 6;
      this.lbl_power.Text = "Instant:";
      // 
      // lbl_wh
      // 
      this.lbl_wh.AutoSize = true;
      this.lbl_wh.Location = new System.Drawing.Point(118, 21);
      this.lbl_wh.Name = "lbl_wh";
      this.lbl_wh.Size = new System.Drawing.Size(59, 13);
      this.lbl_wh.TabIndex = 7;
      this.lbl_wh.Text = "Watt-Hour:";
      // 
      // lbl_power_value
      // 
      this.lbl_power_value.AutoSize = true;
      this.lbl_power_value.Location = new System.Drawing.Point(63, 21);
      this.lbl_power_value.Name = "lbl_power_value";
      this.lbl_power_value.Size = new System.Drawing.Size(13, 13);
      this.lbl_power_value.TabIndex = 8;
      this.lbl_power_value.Text = "0";
      // 
      // lbl_wh_value
      // 
      this.lbl_wh_value.AutoSize = true;
      this.lbl_wh_value.Location = new System.Drawing.Point(183, 21);
      this.lbl_wh_value.Name = "lbl_wh_value";
      this.lbl_wh_value.Size = new System.Drawing.Size(13, 13);
      this.lbl_wh_value.TabIndex = 9;
      this.lbl_wh_value.Text = "0";
      // 
      // gb_power
      // 
      this.gb_power.Controls.Add(this.lbl_wh_value);
      this.gb_power.Controls.Add(this.lbl_power_value);
      this.gb_power.Controls.Add(this.lbl_wh);
      this.gb_power.Controls.Add(this.lbl_power);
      this.gb_power.Location = new System.Drawing.Point(149, 6);
      this.gb_power.Name = "gb_power";
      this.gb_power.Size = new System.Drawing.Size(243, 46);
      this.gb_power.TabIndex = 10;
      this.gb_power.TabStop = false;
      this.gb_power.Text = "Power Consumption";
      // 
      // PropertiesControl
      // 
      this.AutoScroll = true;
      this.AutoScrollMinSize = new System.Drawing.Size(480, 32);
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.gb_power);
      this.Controls.Add(this.gb_RelayState);
      this.Controls.Add(this.ButtonsLock_label);
      this.Controls.Add(this.bu_Vacation);
      this.Controls.Add(this.EditButton);
      this.Name = "PropertiesControl";
      this.Size = new System.Drawing.Size(560, 62);
      this.gb_RelayState.ResumeLayout(false);
      this.gb_RelayState.PerformLayout();
      this.gb_power.ResumeLayout(false);
      this.gb_power.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion

    private void UpdatePowerDisplay( int power )
    {
      this.lbl_power_value.Text = power.ToString();
    }

    private void UpdateWattHourDisplay(int power)
    {
      this.lbl_wh_value.Text = power.ToString();
    }
    
    private void UpdateRelayStateDisplay( int relayState )
    {
      // A value of 1 means closed, and any other value, such as 0 or 2, shows Open. Checking a
      // button that was not already checked raises its CheckedChanged, so the state is also sent
      // back through RelayStateToDriver.
      if (relayState == 1)
      {
        rb_RelayStateClosed.Checked = true;
      }
      else
      {
        rb_RelayStateOpen.Checked = true;
      }
    }
    
    /// <summary>
    /// The schedule is validated and its defaults loaded before the modal dialog reads them. Only
    /// OK sends the edits to the driver; any other result sends nothing.
    /// </summary>
    private void EditButton_Click(object sender, System.EventArgs e)
    {
      // Weekly Schedule
      m_driver.EnsureScheduleValid();
      m_driver.QueryScheduleDefaults();
      System.Windows.Forms.DialogResult DialogResult;
      NewScheduleDialog ScheduleDlg = new NewScheduleDialog(m_driver);
      DialogResult = ScheduleDlg.ShowDialog(this);
      if (DialogResult == System.Windows.Forms.DialogResult.OK)
      {
        m_driver.ScheduleUpdatesToDriver();
      }
    }

    private void rb_RelayStateClosed_CheckedChanged(object sender, System.EventArgs e)
    {
      // CheckedChanged fires on both the button being cleared and the one being set, so only the
      // newly selected state is sent.
      if (rb_RelayStateClosed.Checked)
      {
        m_driver.RelayStateToDriver(1);
      }
    }

    private void rb_RelayStateOpen_CheckedChanged(object sender, System.EventArgs e)
    {
      if (rb_RelayStateOpen.Checked)
      {
        m_driver.RelayStateToDriver(0);
      }
    }
  }
}
