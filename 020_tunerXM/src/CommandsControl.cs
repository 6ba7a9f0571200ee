/*
 * A WinForms panel that turns power buttons, channel up/down buttons and a numeric channel box
 * into driver command items, raised through the CodeItemChanged event. The constructor builds the
 * designer layout first, then stores the driver that every handler reads commands from. Each
 * handler looks up a DriverCommand by name in the driver's Commands collection and passes it to a
 * Send overload. Send raises the event with the Command item type, a display text and the
 * command's data, or does nothing when no listener is attached.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace tunerXM
{
    public class CommandsControl : UserControl, ICodeItemControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private C4Button buttonOff;
        /// <summary>
        /// Source of every command this panel raises; assigned once in the constructor and
        /// read-only afterwards.
        /// </summary>
        private readonly Driver m_driver;
        private C4Button buttonOn;
        private Label OffLabel;
        private Label OnLabel;
        private Label PowerLabel;
        private PictureBox OffPictureBox;
        private PictureBox OnPictureBox;
        private C4Button radioSetChannel;
        private NumericUpDown numericSetChannel;
        private Label lblChanSet;
        private GroupBox grpChannel;
        private Label label1;
        private Label label2;
        private C4Button rdoChannelDown;
        private C4Button rdoChannelUp;

        public event CodeItemChangedEventHandler CodeItemChanged;

        public CommandsControl(Driver driver)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            m_driver = driver;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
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
System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(tunerXM.CommandsControl));
this.OffLabel = new System.Windows.Forms.Label();
this.OnLabel = new System.Windows.Forms.Label();
this.buttonOff = new Quasario.Common.Driver.C4Button();
this.PowerLabel = new System.Windows.Forms.Label();
this.OffPictureBox = new System.Windows.Forms.PictureBox();
this.OnPictureBox = new System.Windows.Forms.PictureBox();
this.buttonOn = new Quasario.Common.Driver.C4Button();
this.grpChannel = new System.Windows.Forms.GroupBox();
this.rdoChannelDown = new Quasario.Common.Driver.C4Button();
this.label2 = new System.Windows.Forms.Label();
this.rdoChannelUp = new Quasario.Common.Driver.C4Button();
this.label1 = new System.Windows.Forms.Label();
this.radioSetChannel = new Quasario.Common.Driver.C4Button();
this.numericSetChannel = new System.Windows.Forms.NumericUpDown();
this.lblChanSet = new System.Windows.Forms.Label();
this.grpChannel.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.numericSetChannel)).BeginInit();
this.SuspendLayout();
// 
// OffLabel
// 
this.OffLabel.AutoSize = true;
this.OffLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.OffLabel.Location = new System.Drawing.Point(200, 11);
this.OffLabel.Name = "OffLabel";
this.OffLabel.Size = new System.Drawing.Size(20, 16);
this.OffLabel.TabIndex = 61;
this.OffLabel.Text = "Off";
// 
// OnLabel
// 
this.OnLabel.AutoSize = true;
this.OnLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.OnLabel.Location = new System.Drawing.Point(96, 11);
this.OnLabel.Name = "OnLabel";
this.OnLabel.Size = new System.Drawing.Size(20, 16);
this.OnLabel.TabIndex = 60;
this.OnLabel.Text = "On";
// 
// buttonOff
// 
this.buttonOff.BackColor = System.Drawing.Color.Transparent;
this.buttonOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
this.buttonOff.Depress = ((System.Drawing.Image)(resources.GetObject("buttonOff.Depress")));
this.buttonOff.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonOff.Disabled")));
this.buttonOff.Hover = ((System.Drawing.Image)(resources.GetObject("buttonOff.Hover")));
this.buttonOff.Location = new System.Drawing.Point(176, 6);
this.buttonOff.Name = "buttonOff";
this.buttonOff.Normal = ((System.Drawing.Image)(resources.GetObject("buttonOff.Normal")));
this.buttonOff.Selected = ((System.Drawing.Image)(resources.GetObject("buttonOff.Selected")));
this.buttonOff.Size = new System.Drawing.Size(24, 24);
this.buttonOff.State = Quasario.Common.Driver.C4ButtonState.Normal;
this.buttonOff.Style = Quasario.Common.Driver.C4Style.Style2;
this.buttonOff.TabIndex = 59;
this.buttonOff.Click += new System.EventHandler(this.PowerOff_click);
// 
// PowerLabel
// 
this.PowerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.PowerLabel.Location = new System.Drawing.Point(8, 14);
this.PowerLabel.Name = "PowerLabel";
this.PowerLabel.Size = new System.Drawing.Size(48, 16);
this.PowerLabel.TabIndex = 82;
this.PowerLabel.Text = "Power";
// 
// OffPictureBox
// 
this.OffPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("OffPictureBox.Image")));
this.OffPictureBox.Location = new System.Drawing.Point(230, 4);
this.OffPictureBox.Name = "OffPictureBox";
this.OffPictureBox.Size = new System.Drawing.Size(32, 32);
this.OffPictureBox.TabIndex = 86;
this.OffPictureBox.TabStop = false;
// 
// OnPictureBox
// 
this.OnPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("OnPictureBox.Image")));
this.OnPictureBox.Location = new System.Drawing.Point(125, 5);
this.OnPictureBox.Name = "OnPictureBox";
this.OnPictureBox.Size = new System.Drawing.Size(32, 32);
this.OnPictureBox.TabIndex = 87;
this.OnPictureBox.TabStop = false;
// 
// buttonOn
// 
this.buttonOn.AutoCheck = false;
this.buttonOn.BackColor = System.Drawing.Color.Transparent;
this.buttonOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
this.buttonOn.Depress = ((System.Drawing.Image)(resources.GetObject("buttonOn.Depress")));
this.buttonOn.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonOn.Disabled")));
this.buttonOn.Hover = ((System.Drawing.Image)(resources.GetObject("buttonOn.Hover")));
this.buttonOn.Location = new System.Drawing.Point(64, 6);
this.buttonOn.Name = "buttonOn";
this.buttonOn.Normal = ((System.Drawing.Image)(resources.GetObject("buttonOn.Normal")));
this.buttonOn.Selected = ((System.Drawing.Image)(resources.GetObject("buttonOn.Selected")));
this.buttonOn.Size = new System.Drawing.Size(24, 22);
this.buttonOn.State = Quasario.Common.Driver.C4ButtonState.Normal;
this.buttonOn.Style = Quasario.Common.Driver.C4Style.Style2;
this.buttonOn.TabIndex = 98;
this.buttonOn.Click += new System.EventHandler(this.PowerOn_click);
//
// grpChannel
//
this.grpChannel.Controls.Add(this.rdoChannelDown);
this.grpChannel.Controls.Add(this.label2);
this.grpChannel.Controls.Add(this.rdoChannelUp);
this.grpChannel.Controls.Add(this.label1);
this.grpChannel.Controls.Add(this.radioSetChannel);
this.grpChannel.Controls.Add(this.numericSetChannel);
this.grpChannel.Controls.Add(this.lblChanSet);
this.grpChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.grpChannel.Location = new System.Drawing.Point(8, 72);
this.grpChannel.Name = "grpChannel";
this.grpChannel.Size = new System.Drawing.Size(296, 152);
this.grpChannel.TabIndex = 225;
this.grpChannel.TabStop = false;
this.grpChannel.Text = "Station";
//
// rdoChannelDown
//
this.rdoChannelDown.BackColor = System.Drawing.Color.Transparent;
this.rdoChannelDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
this.rdoChannelDown.Depress = ((System.Drawing.Image)(resources.GetObject("rdoChannelDown.Depress")));
this.rdoChannelDown.Disabled = ((System.Drawing.Image)(resources.GetObject("rdoChannelDown.Disabled")));
this.rdoChannelDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.rdoChannelDown.Hover = ((System.Drawing.Image)(resources.GetObject("rdoChannelDown.Hover")));
this.rdoChannelDown.Image = ((System.Drawing.Image)(resources.GetObject("rdoChannelDown.Image")));
this.rdoChannelDown.Location = new System.Drawing.Point(32, 96);
this.rdoChannelDown.Name = "rdoChannelDown";
this.rdoChannelDown.Normal = ((System.Drawing.Image)(resources.GetObject("rdoChannelDown.Normal")));
this.rdoChannelDown.Selected = ((System.Drawing.Image)(resources.GetObject("rdoChannelDown.Selected")));
this.rdoChannelDown.Size = new System.Drawing.Size(24, 24);
this.rdoChannelDown.State = Quasario.Common.Driver.C4ButtonState.Normal;
this.rdoChannelDown.Style = Quasario.Common.Driver.C4Style.Style2;
this.rdoChannelDown.TabIndex = 231;
this.rdoChannelDown.Tag = "SET_CHANNEL";
this.rdoChannelDown.Click += new System.EventHandler(this.ChannelDown_Click);
//
// label2
//
this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label2.Location = new System.Drawing.Point(64, 100);
this.label2.Name = "label2";
this.label2.Size = new System.Drawing.Size(80, 16);
this.label2.TabIndex = 230;
this.label2.Text = "Down";
//
// rdoChannelUp
//
this.rdoChannelUp.BackColor = System.Drawing.Color.Transparent;
this.rdoChannelUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
this.rdoChannelUp.Depress = ((System.Drawing.Image)(resources.GetObject("rdoChannelUp.Depress")));
this.rdoChannelUp.Disabled = ((System.Drawing.Image)(resources.GetObject("rdoChannelUp.Disabled")));
this.rdoChannelUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.rdoChannelUp.Hover = ((System.Drawing.Image)(resources.GetObject("rdoChannelUp.Hover")));
this.rdoChannelUp.Image = ((System.Drawing.Image)(resources.GetObject("rdoChannelUp.Image")));
this.rdoChannelUp.Location = new System.Drawing.Point(32, 64);
this.rdoChannelUp.Name = "rdoChannelUp";
this.rdoChannelUp.Normal = ((System.Drawing.Image)(resources.GetObject("rdoChannelUp.Normal")));
this.rdoChannelUp.Selected = ((System.Drawing.Image)(resources.GetObject("rdoChannelUp.Selected")));
this.rdoChannelUp.Size = new System.Drawing.Size(24, 24);
this.rdoChannelUp.State = Quasario.Common.Driver.C4ButtonState.Normal;
this.rdoChannelUp.Style = Quasario.Common.Driver.C4Style.Style2;
this.rdoChannelUp.TabIndex = 229;
this.rdoChannelUp.Tag = "SET_CHANNEL";
this.rdoChannelUp.Click += new System.EventHandler(this.ChannelUp_Click);
//
// label1
//
this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label1.Location = new System.Drawing.Point(64, 68);
this.label1.Name = "label1";
this.label1.Size = new System.Drawing.Size(88, 16);
this.label1.TabIndex = 228;
this.label1.Text = "Up";
//
// radioSetChannel
//
this.radioSetChannel.BackColor = System.Drawing.Color.Transparent;
this.radioSetChannel.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
this.radioSetChannel.Depress = ((System.Drawing.Image)(resources.GetObject("radioSetChannel.Depress")));
this.radioSetChannel.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSetChannel.Disabled")));
this.radioSetChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.radioSetChannel.Hover = ((System.Drawing.Image)(resources.GetObject("radioSetChannel.Hover")));
this.radioSetChannel.Image = ((System.Drawing.Image)(resources.GetObject("radioSetChannel.Image")));
this.radioSetChannel.Location = new System.Drawing.Point(32, 32);
this.radioSetChannel.Name = "radioSetChannel";
this.radioSetChannel.Normal = ((System.Drawing.Image)(resources.GetObject("radioSetChannel.Normal")));
this.radioSetChannel.Selected = ((System.Drawing.Image)(resources.GetObject("radioSetChannel.Selected")));
this.radioSetChannel.Size = new System.Drawing.Size(24, 24);
this.radioSetChannel.State = Quasario.Common.Driver.C4ButtonState.Normal;
this.radioSetChannel.Style = Quasario.Common.Driver.C4Style.Style2;
this.radioSetChannel.TabIndex = 227;
this.radioSetChannel.Tag = "SET_CHANNEL";
this.radioSetChannel.Click += new System.EventHandler(this.SetChannel_Click);
//
// numericSetChannel
//
this.numericSetChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.numericSetChannel.Location = new System.Drawing.Point(112, 34);
this.numericSetChannel.Maximum = new decimal(new int[] {999, 0, 0, 0});
this.numericSetChannel.Name = "numericSetChannel";
this.numericSetChannel.Size = new System.Drawing.Size(54, 20);
this.numericSetChannel.TabIndex = 226;
this.numericSetChannel.Value = new decimal(new int[] {1, 0, 0, 0});
this.numericSetChannel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Channel_KeyUp);
this.numericSetChannel.ValueChanged += new System.EventHandler(this.Channel_Changed);
//
// lblChanSet
//
this.lblChanSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.lblChanSet.Location = new System.Drawing.Point(64, 36);
this.lblChanSet.Name = "lblChanSet";
this.lblChanSet.Size = new System.Drawing.Size(31, 16);
this.lblChanSet.TabIndex = 225;
this.lblChanSet.Text = "Set";
//
// CommandsControl
//
this.BackColor = System.Drawing.Color.White;
this.Controls.Add(this.grpChannel);
this.Controls.Add(this.buttonOn);
this.Controls.Add(this.OnPictureBox);
this.Controls.Add(this.OffPictureBox);
this.Controls.Add(this.PowerLabel);
this.Controls.Add(this.OffLabel);
this.Controls.Add(this.OnLabel);
this.Controls.Add(this.buttonOff);
this.Name = "CommandsControl";
this.Size = new System.Drawing.Size(344, 440);
this.Load += new System.EventHandler(this.CommandsControl_Load);
this.grpChannel.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)(this.numericSetChannel)).EndInit();
this.ResumeLayout(false);
        }
#endregion

        private void CommandsControl_Load(object sender, EventArgs e)
        {
            // Loading only asks the driver to check its initialization; no command item is raised
            // here.
            m_driver.CheckInitialization();
        }

        /// <summary>
        /// Uses the command's own RawDescription as the item text.
        /// </summary>
        private void Send(DriverCommand command)
        {
            if (CodeItemChanged != null)
            {
                CodeItemChanged(CodeItemType.Command, command.RawDescription, command.Data);
            }
        }

        /// <summary>
        /// Takes caller-supplied text, so a channel number can be appended to the description.
        /// </summary>
        private void Send(DriverCommand command, string text)
        {
            if (CodeItemChanged != null)
            {
                CodeItemChanged(CodeItemType.Command, text, command.Data);
            }
        }

        private void PowerOn_click(object sender, EventArgs e)
        {
            Send(m_driver.Commands[Command.ON.ToString()]);
        }

        private void PowerOff_click(object sender, EventArgs e)
        {
            Send(m_driver.Commands[Command.OFF.ToString()]);
        }

        private void SetChannel_Click(object sender, EventArgs e)
        {
            SetNewChannel();
        }

        private void SetNewChannel()
        {
            // The text is the description, a space and the box value, so a value of 42 yields
            // "<description> 42"; the box allows 0 to 999.
            string strText = String.Format("{0} {1}", m_driver.Commands[Command.XM_SELECT_CHANNEL.ToString()].RawDescription, numericSetChannel.Value);
            DriverCommand cmd = m_driver.Commands[Command.XM_SELECT_CHANNEL.ToString()];
            // The channel goes in as a static INT parameter named CHANNEL, so the command's data
            // carries the chosen number.
            cmd.AddStaticParameter("CHANNEL", "INT", numericSetChannel.Value.ToString());

            Send(cmd, strText);

            // Marks the Set button as selected after every channel send, whether it came from a
            // click, a value change or a key release.
            radioSetChannel.Checked = true;
        }

        private void Channel_Changed(object sender, EventArgs e)
        {
            SetNewChannel();
        }

        private void Channel_KeyUp(object sender, KeyEventArgs e)
        {
            // Runs on every key release in the box, even when the key leaves the value unchanged,
            // so one edit can send more than one item.
            SetNewChannel();
        }

        private void ChannelDown_Click(object sender, EventArgs e)
        {
            // Pulse commands take no parameters, so this gives the same result as the one-argument
            // Send.
            string strText = m_driver.Commands[Command.PULSE_CH_DOWN.ToString()].RawDescription;
            DriverCommand cmd = m_driver.Commands[Command.PULSE_CH_DOWN.ToString()];

            Send(cmd, strText);
        }

        private void ChannelUp_Click(object sender, EventArgs e)
        {
            string strText = m_driver.Commands[Command.PULSE_CH_UP.ToString()].RawDescription;
            DriverCommand cmd = m_driver.Commands[Command.PULSE_CH_UP.ToString()];

            Send(cmd, strText);
        }
    }
}
