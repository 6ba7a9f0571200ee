/*
 * A WinForms panel for picking one of two motor ports and a shade action: open, close, stop, go to
 * a numbered midpoint, or go to a percentage position. Each change to the port, action, midpoint
 * list or percent box runs radioAction_Click. That method builds a fresh DriverCommand and passes
 * it up through the CodeItemChanged event. The port choice lives in m_CurrentPort, which the port
 * handlers set before rebuilding so the new command carries the new port.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common;
using Quasario.Common.Driver;

namespace blind_obdanex_zigbee
{
	public class CommandsControl : UserControl, ICodeItemControl
	{
		/// <summary>
		/// Supplies c_MaxMidpoints for the midpoint list; it stays null when the parameterless
		/// constructor is used.
		/// </summary>
		private Driver m_driver = null;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 0 stands for Port A and 1 for Port B; the default of 0 matches Port A being selected on
		/// load.
		/// </summary>
		private int m_CurrentPort;

		private System.Windows.Forms.GroupBox grpAction;
		private System.Windows.Forms.RadioButton radioPreset;
		private System.Windows.Forms.GroupBox grpPort;
		private System.Windows.Forms.RadioButton radioPortB;
		private System.Windows.Forms.RadioButton radioPortA;
		private System.Windows.Forms.ComboBox comboBoxPreset;
		private System.Windows.Forms.RadioButton radioOpen;
		private System.Windows.Forms.RadioButton radioClose;
		private System.Windows.Forms.RadioButton radioStop;
		private System.Windows.Forms.RadioButton radioPosition;
		private System.Windows.Forms.Label labelPct;
		private System.Windows.Forms.NumericUpDown numericUpDownPct;

		private Color m_CurrentChooseColor = Color.Gray;

		public CommandsControl()
		{
			m_driver = null;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		//
		// Constructor
		//

		public CommandsControl(Driver driver)
		{
			m_driver = driver;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The midpoints are listed from 1 up to c_MaxMidpoints as text, so a c_MaxMidpoints of
			// 4 gives "1" to "4". Setting index 0 selects "1", and it needs at least one item to
			// succeed.
			comboBoxPreset.Items.Clear();

			for (int i = 1; i <= m_driver.c_MaxMidpoints; i++)
			{
				comboBoxPreset.Items.Add(i.ToString());
			}

			comboBoxPreset.SelectedIndex = 0;

			// The value is already 0 after InitializeComponent, so this normally raises no
			// ValueChanged and sends nothing before load.
			numericUpDownPct.Value = 0;
		}

		private void CommandsControl_Load(object sender, System.EventArgs e)
		{
			// Port A and Open are forced here, so the first command sent is an Open on port 0.
			radioPortA.Checked = true;

			radioOpen.Checked = true; 

			// Passing null is fine because the handler never reads its sender or EventArgs.
			radioAction_Click(this, null);

			ShowCurrentButtonStatus();
		}

		#region ICodeItemControl
		public event CodeItemChangedEventHandler CodeItemChanged;

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
            this.grpAction = new System.Windows.Forms.GroupBox();
            this.labelPct = new System.Windows.Forms.Label();
            this.numericUpDownPct = new System.Windows.Forms.NumericUpDown();
            this.radioPosition = new System.Windows.Forms.RadioButton();
            this.radioStop = new System.Windows.Forms.RadioButton();
            this.radioClose = new System.Windows.Forms.RadioButton();
            this.radioOpen = new System.Windows.Forms.RadioButton();
            this.comboBoxPreset = new System.Windows.Forms.ComboBox();
            this.radioPreset = new System.Windows.Forms.RadioButton();
            this.grpPort = new System.Windows.Forms.GroupBox();
            this.radioPortB = new System.Windows.Forms.RadioButton();
            this.radioPortA = new System.Windows.Forms.RadioButton();
            this.grpAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPct)).BeginInit();
            this.grpPort.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpAction
            // 
            this.grpAction.Controls.Add(this.labelPct);
            this.grpAction.Controls.Add(this.numericUpDownPct);
            this.grpAction.Controls.Add(this.radioPosition);
            this.grpAction.Controls.Add(this.radioStop);
            this.grpAction.Controls.Add(this.radioClose);
            this.grpAction.Controls.Add(this.radioOpen);
            this.grpAction.Controls.Add(this.comboBoxPreset);
            this.grpAction.Controls.Add(this.radioPreset);
            this.grpAction.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpAction.Location = new System.Drawing.Point(8, 72);
            this.grpAction.Name = "grpAction";
            this.grpAction.Size = new System.Drawing.Size(208, 161);
            this.grpAction.TabIndex = 10;
            this.grpAction.TabStop = false;
            this.grpAction.Text = "Action";
            // 
            // labelPct
            // 
            this.labelPct.AutoSize = true;
            this.labelPct.Location = new System.Drawing.Point(162, 126);
            this.labelPct.Name = "labelPct";
            this.labelPct.Size = new System.Drawing.Size(16, 13);
            this.labelPct.TabIndex = 9;
            this.labelPct.Text = "%";
            // 
            // numericUpDownPct
            // 
            this.numericUpDownPct.Location = new System.Drawing.Point(119, 123);
            this.numericUpDownPct.Name = "numericUpDownPct";
            this.numericUpDownPct.Size = new System.Drawing.Size(41, 20);
            this.numericUpDownPct.TabIndex = 8;
            this.numericUpDownPct.ValueChanged += new System.EventHandler(this.numericUpDownPct_ValueChanged);
            // 
            // radioPosition
            // 
            this.radioPosition.Checked = true;
            this.radioPosition.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioPosition.Location = new System.Drawing.Point(16, 120);
            this.radioPosition.Name = "radioPosition";
            this.radioPosition.Size = new System.Drawing.Size(104, 24);
            this.radioPosition.TabIndex = 7;
            this.radioPosition.TabStop = true;
            this.radioPosition.Text = "Go to Position";
            this.radioPosition.Click += new System.EventHandler(this.radioAction_Click);
            // 
            // radioStop
            // 
            this.radioStop.Checked = true;
            this.radioStop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioStop.Location = new System.Drawing.Point(16, 72);
            this.radioStop.Name = "radioStop";
            this.radioStop.Size = new System.Drawing.Size(112, 24);
            this.radioStop.TabIndex = 6;
            this.radioStop.TabStop = true;
            this.radioStop.Text = "Stop";
            this.radioStop.Click += new System.EventHandler(this.radioAction_Click);
            // 
            // radioClose
            // 
            this.radioClose.Checked = true;
            this.radioClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioClose.Location = new System.Drawing.Point(16, 48);
            this.radioClose.Name = "radioClose";
            this.radioClose.Size = new System.Drawing.Size(112, 24);
            this.radioClose.TabIndex = 5;
            this.radioClose.TabStop = true;
            this.radioClose.Text = "Close/Down";
            this.radioClose.Click += new System.EventHandler(this.radioAction_Click);
            // 
            // radioOpen
            // 
            this.radioOpen.Checked = true;
            this.radioOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioOpen.Location = new System.Drawing.Point(16, 24);
            this.radioOpen.Name = "radioOpen";
            this.radioOpen.Size = new System.Drawing.Size(112, 24);
            this.radioOpen.TabIndex = 4;
            this.radioOpen.TabStop = true;
            this.radioOpen.Text = "Open/Up";
            this.radioOpen.Click += new System.EventHandler(this.radioAction_Click);
            // 
            // comboBoxPreset
            // 
            this.comboBoxPreset.Location = new System.Drawing.Point(128, 96);
            this.comboBoxPreset.Name = "comboBoxPreset";
            this.comboBoxPreset.Size = new System.Drawing.Size(48, 21);
            this.comboBoxPreset.TabIndex = 3;
            this.comboBoxPreset.Text = "comboBox1";
            this.comboBoxPreset.SelectionChangeCommitted += new System.EventHandler(this.comboBoxPreset_SelectionChangeCommitted);
            // 
            // radioPreset
            // 
            this.radioPreset.Checked = true;
            this.radioPreset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioPreset.Location = new System.Drawing.Point(16, 96);
            this.radioPreset.Name = "radioPreset";
            this.radioPreset.Size = new System.Drawing.Size(104, 24);
            this.radioPreset.TabIndex = 2;
            this.radioPreset.TabStop = true;
            this.radioPreset.Text = "Go to Midpoint";
            this.radioPreset.Click += new System.EventHandler(this.radioAction_Click);
            // 
            // grpPort
            // 
            this.grpPort.Controls.Add(this.radioPortB);
            this.grpPort.Controls.Add(this.radioPortA);
            this.grpPort.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpPort.Location = new System.Drawing.Point(8, 8);
            this.grpPort.Name = "grpPort";
            this.grpPort.Size = new System.Drawing.Size(208, 56);
            this.grpPort.TabIndex = 44;
            this.grpPort.TabStop = false;
            this.grpPort.Text = "Port";
            // 
            // radioPortB
            // 
            this.radioPortB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioPortB.Location = new System.Drawing.Point(112, 24);
            this.radioPortB.Name = "radioPortB";
            this.radioPortB.Size = new System.Drawing.Size(72, 24);
            this.radioPortB.TabIndex = 3;
            this.radioPortB.Text = "Port B";
            this.radioPortB.Click += new System.EventHandler(this.radioPortB_Click);
            // 
            // radioPortA
            // 
            this.radioPortA.Checked = true;
            this.radioPortA.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioPortA.Location = new System.Drawing.Point(16, 24);
            this.radioPortA.Name = "radioPortA";
            this.radioPortA.Size = new System.Drawing.Size(72, 24);
            this.radioPortA.TabIndex = 2;
            this.radioPortA.TabStop = true;
            this.radioPortA.Text = "Port A";
            this.radioPortA.Click += new System.EventHandler(this.radioPortA_Click);
            // 
            // CommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.grpPort);
            this.Controls.Add(this.grpAction);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(232, 246);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            this.grpAction.ResumeLayout(false);
            this.grpAction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPct)).EndInit();
            this.grpPort.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Forwards the command's description and data as an Action code item; when no one has
		/// subscribed, the command is dropped.
		/// </summary>
		private void Send(DriverCommand command)
		{
			// Fire the event up to Composer.
			if (CodeItemChanged != null)
				CodeItemChanged(CodeItemType.Action, command.RawDescription, command.Data);
		}

		private void ShowCurrentButtonStatus()
		{
			Invalidate();
		}

		/// <summary>
		/// The radios are tested in order: open, close, stop, midpoint, position. The first checked
		/// one decides which inputs are enabled and which command is sent. For example, port 1 with
		/// position 40 gives "Send Shade Motor on Port B of NAME to Position 40%" with PORT "1",
		/// COMMAND "POSITION" and POSITION "40". The enum's ToString supplies the command name.
		/// </summary>
		private void radioAction_Click(object sender, System.EventArgs e)
		{
			DriverCommand cmd = null;

			string strTemp;

			if (radioOpen.Checked)
			{
				comboBoxPreset.Enabled = false;
				numericUpDownPct.Enabled = false;
				labelPct.Enabled = false;

				strTemp = string.Format("Open Shade Motor on Port {0} of ", m_CurrentPort == 0 ? "A" : "B");
				cmd = new DriverCommand((int)Command.UP, "SHADE_COMMAND", strTemp + "NAME");
				
				cmd.AddStaticParameter("PORT", "INTEGER", m_CurrentPort.ToString());
				cmd.AddStaticParameter("COMMAND", "STRING", Command.UP.ToString());

				Send(cmd);
			}
			else if (radioClose.Checked)
			{
				comboBoxPreset.Enabled = false;
				numericUpDownPct.Enabled = false;
				labelPct.Enabled = false;

				strTemp = string.Format("Close Shade Motor on Port {0} of ", m_CurrentPort == 0 ? "A" : "B");
				cmd = new DriverCommand("SHADE_COMMAND", strTemp + "NAME");

				cmd.AddStaticParameter("PORT", "INTEGER", m_CurrentPort.ToString());
				cmd.AddStaticParameter("COMMAND", "STRING", Command.DOWN.ToString());

				Send(cmd);
			}
			else if (radioStop.Checked)
			{
				comboBoxPreset.Enabled = false;
				numericUpDownPct.Enabled = false;
				labelPct.Enabled = false;

				strTemp = string.Format("Stop Shade Motor on Port {0} of ", m_CurrentPort == 0 ? "A" : "B");
				cmd = new DriverCommand("SHADE_COMMAND", strTemp + "NAME");

				cmd.AddStaticParameter("PORT", "INTEGER", m_CurrentPort.ToString());
				cmd.AddStaticParameter("COMMAND", "STRING", Command.STOP.ToString());

				Send(cmd);
			}
			else if (radioPreset.Checked)
			{
				comboBoxPreset.Enabled = true;
				numericUpDownPct.Enabled = false;
				labelPct.Enabled = false;

				strTemp = string.Format("Send Shade Motor on Port {0} of ", m_CurrentPort == 0 ? "A" : "B");
				// The selected item's text is used both in the description and as the PRESET
				// value, so choosing "3" gives " to Midpoint 3" and PRESET "3".
				cmd = new DriverCommand("SHADE_COMMAND", strTemp + "NAME" + string.Format(" to Midpoint {0}",comboBoxPreset.SelectedItem.ToString()));

				cmd.AddStaticParameter("PORT", "INTEGER", m_CurrentPort.ToString());
				cmd.AddStaticParameter("COMMAND", "STRING", Command.PRESET.ToString());
				cmd.AddStaticParameter("PRESET", "INTEGER", comboBoxPreset.SelectedItem.ToString());

				Send(cmd);
			}
            else if (radioPosition.Checked)
            {
                comboBoxPreset.Enabled = false;
                numericUpDownPct.Enabled = true;
                labelPct.Enabled = true;

                strTemp = string.Format("Send Shade Motor on Port {0} of ", m_CurrentPort == 0 ? "A" : "B");
                cmd = new DriverCommand("SHADE_COMMAND", strTemp + "NAME" + string.Format(" to Position {0}%", numericUpDownPct.Value.ToString()));

                cmd.AddStaticParameter("PORT", "INTEGER", m_CurrentPort.ToString());
                cmd.AddStaticParameter("COMMAND", "STRING", Command.POSITION.ToString());
                cmd.AddStaticParameter("POSITION", "INTEGER", numericUpDownPct.Value.ToString());

                Send(cmd);
            }
        }

        /// <summary>
        /// SelectionChangeCommitted fires for user picks only, so setting SelectedIndex in the
        /// constructor does not send a command.
        /// </summary>
        private void comboBoxPreset_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			radioAction_Click(sender, e);
		}

		private void radioPortA_Click(object sender, System.EventArgs e)
		{
			// The port is stored before rebuilding, so the PORT parameter and the port letter
			// reflect the new choice.
			m_CurrentPort = 0;
			radioAction_Click(sender, e);
		}

		private void radioPortB_Click(object sender, System.EventArgs e)
		{
			m_CurrentPort = 1;
			radioAction_Click(sender, e);
		}

        /// <summary>
        /// Every change in value re-sends the position command, including each step of the spin
        /// buttons.
        /// </summary>
        private void numericUpDownPct_ValueChanged(object sender, EventArgs e)
        {
			radioAction_Click(sender, e);
		}
    }
}
