/*
 * A user control that offers one driver action: clicking its radio button asks the driver for a
 * remove-missing-entries command and raises CodeItemChanged with an Action item that carries a
 * description text and the command's data. Subscribers attach through explicit event accessors
 * that wrap a private delegate. When no one is subscribed, a click builds the command but sends
 * nothing.
 */
namespace quasario_dlna_media_server
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using Quasario.Common;
  using Quasario.Common.Driver;
  using Quasario.Designer.Interfaces;

  public class CommandsControl : UserControl, ICodeItemControl
  {
    private IContainer components;
    private readonly Driver m_driver;
    private GroupBox groupBox1;
    private RadioButton radioRemoveMissingEntries;
    #region Design Code

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.radioRemoveMissingEntries = new System.Windows.Forms.RadioButton();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.radioRemoveMissingEntries);
      this.groupBox1.Location = new System.Drawing.Point(3, 3);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(346, 171);
      this.groupBox1.TabIndex = 104;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Media Management";
      // 
      // radioRemoveMissingEntries
      // 
      this.radioRemoveMissingEntries.AutoSize = true;
      this.radioRemoveMissingEntries.Location = new System.Drawing.Point(6, 19);
      this.radioRemoveMissingEntries.Name = "radioRemoveMissingEntries";
      this.radioRemoveMissingEntries.Size = new System.Drawing.Size(138, 17);
      this.radioRemoveMissingEntries.TabIndex = 109;
      this.radioRemoveMissingEntries.TabStop = true;
      this.radioRemoveMissingEntries.Text = "Remove Missing Entries";
      this.radioRemoveMissingEntries.UseVisualStyleBackColor = true;
      this.radioRemoveMissingEntries.Click += new System.EventHandler(this.radioRemoveMissingEntries_Click);
      // 
      // CommandsControl
      // 
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.groupBox1);
      this.Name = "CommandsControl";
      this.Size = new System.Drawing.Size(362, 262);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion

    #endregion
    #region ICodeItemControl Members

    /// <summary>
    /// Backing delegate for CodeItemChanged. Both Send overloads invoke it directly, after checking
    /// it for null.
    /// </summary>
    private CodeItemChangedEventHandler CodeItemEvent;
    public event CodeItemChangedEventHandler CodeItemChanged
    {
      add { CodeItemEvent += value; }
      remove { CodeItemEvent -= value; }
    }


    #endregion

    public CommandsControl()
    {
      m_driver = null;
      InitializeComponent();
    }

    /// <summary>
    /// Keeps the driver that the click handler asks for the command to send.
    /// </summary>
    public CommandsControl(Driver driver)
    {
      m_driver = driver;
      InitializeComponent();
    }


    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Send
    // Send with no documentation.  No need to show action item in programming.
    private void Send(DriverCommand command)
    {
      if (CodeItemEvent != null)
      {
        CodeItemEvent(CodeItemType.Action, command.RawDescription, command.Data);
      }
    }

    // Send with documentation.  Used for essential driver actions we want to show in quick configure.
    private void Send(DriverCommand command, string text)
    {
      // Identical to the first overload except for the description: the caller's text replaces
      // command.RawDescription, so the item carries readable text.
      if (CodeItemEvent != null)
      {
        CodeItemEvent(CodeItemType.Action, text, command.Data);
      }
    }
    #endregion

    /// <summary>
    /// Uses the documented overload, so subscribers receive the sentence below rather than the
    /// command's raw description, together with the command data.
    /// </summary>
    private void radioRemoveMissingEntries_Click(object sender, EventArgs e)
    {
      Send(m_driver.MakeRemoveMissingEntries(), "Remove database entries if files no longer present on NAME");
    }
  }
}
