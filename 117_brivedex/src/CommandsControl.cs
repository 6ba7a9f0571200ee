/*
 * Lets the user choose how a driver's beep should behave and reports each choice to the designer
 * as a BEEP command. Each radio button's CheckedChanged handler calls SendBeep only when its own
 * button becomes checked, so the button being unchecked sends nothing. SendBeep reads whichever
 * radio is checked, turns it into a TIME value and a description, and raises CodeItemChanged
 * through InformCodeItem. Editing the seconds box first switches to the timed mode. The control
 * hides itself on load when the driver reports it cannot be found.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System.Drawing;

namespace brivedex
{
	public class CommandsControl : UserControl, ICodeItemControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components;
        private readonly Driver m_driver;
        private Label labelSeconds;
        private RadioButton radioBeepTilFound;
        private RadioButton radioBeepStop;
        private NumericUpDown numericUpDownSeconds;
        private RadioButton radioBeepSeconds;

		#region ICodeItemControl Members
		/// <summary>
		/// Fired when the data for a code item changes.
		/// The designer listens for this event so it may
		/// record the changes to the code item.
		/// </summary>
		public event CodeItemChangedEventHandler CodeItemChanged;
		#endregion//ICodeItemControl Members

		public CommandsControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

        /// <summary>
        /// Chains to the parameterless constructor so the child controls exist before the driver is
        /// stored; the Load handler and SendBeep both read m_driver.
        /// </summary>
        public CommandsControl(Driver driver): this()
        {
            m_driver = driver;
        }

        private void CommandsControl_Load(object sender, EventArgs e)
        {
            if (!m_driver.CanBeFound)
            {
                Visible = false;
            }
        }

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
            this.labelSeconds = new Label();
            this.radioBeepTilFound = new RadioButton();
            this.radioBeepSeconds = new RadioButton();
            this.radioBeepStop = new RadioButton();
            this.numericUpDownSeconds = new NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSeconds)).BeginInit();
            this.SuspendLayout();
            // 
            // labelSeconds
            // 
            labelSeconds.AutoSize = true;
            labelSeconds.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            labelSeconds.Location = new Point(155, 37);
            labelSeconds.Name = "labelSeconds";
            labelSeconds.Size = new Size(98, 13);
            labelSeconds.TabIndex = 21;
            labelSeconds.Text = "seconds (< 254)";
            labelSeconds.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // radioBeepTilFound
            // 
            radioBeepTilFound.FlatStyle = FlatStyle.System;
            radioBeepTilFound.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            radioBeepTilFound.Location = new Point(27, 2);
            radioBeepTilFound.Name = "radioBeepTilFound";
            radioBeepTilFound.Size = new Size(194, 24);
            radioBeepTilFound.TabIndex = 1;
            radioBeepTilFound.Text = "Beep until button press";
            radioBeepTilFound.CheckedChanged += new System.EventHandler(this.radioBeep_CheckedChanged);
            // 
            // radioBeepSeconds
            // 
            radioBeepSeconds.FlatStyle = FlatStyle.System;
            radioBeepSeconds.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            radioBeepSeconds.Location = new Point(27, 32);
            radioBeepSeconds.Name = "radioBeepSeconds";
            radioBeepSeconds.Size = new Size(69, 24);
            radioBeepSeconds.TabIndex = 25;
            radioBeepSeconds.Text = "Beep for";
            radioBeepSeconds.CheckedChanged += new EventHandler(this.radioBeepSeconds_CheckedChanged);
            // 
            // radioBeepStop
            // 
            radioBeepStop.FlatStyle = FlatStyle.System;
            radioBeepStop.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            radioBeepStop.Location = new Point(27, 62);
            radioBeepStop.Name = "radioBeepStop";
            radioBeepStop.Size = new Size(194, 24);
            radioBeepStop.TabIndex = 26;
            radioBeepStop.Text = "Stop Beep";
            radioBeepStop.CheckedChanged += new EventHandler(this.radioBeepStop_CheckedChanged);
            // 
            // numericUpDownSeconds
            // 
            numericUpDownSeconds.Location = new Point(103, 35);
            numericUpDownSeconds.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            numericUpDownSeconds.Name = "numericUpDownSeconds";
            numericUpDownSeconds.Size = new Size(45, 20);
            numericUpDownSeconds.TabIndex = 27;
            numericUpDownSeconds.TextAlign = HorizontalAlignment.Right;
            numericUpDownSeconds.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            numericUpDownSeconds.ValueChanged += new EventHandler(this.numericUpDownSeconds_ValueChanged);
            // 
            // CommandsControl
            // 
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.Controls.Add(this.numericUpDownSeconds);
            this.Controls.Add(this.radioBeepStop);
            this.Controls.Add(this.radioBeepSeconds);
            this.Controls.Add(this.labelSeconds);
            this.Controls.Add(this.radioBeepTilFound);
            this.Name = "CommandsControl";
            this.Size = new Size(320, 114);
            this.Load += new EventHandler(this.CommandsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSeconds)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

        /// <summary>
        /// Raises CodeItemChanged only when something subscribes, passing the command's Data as the
        /// payload and tagging it as a Command item.
        /// </summary>
        private void InformCodeItem(DriverCommand command, string text)
        {
            if (CodeItemChanged != null)
                CodeItemChanged(CodeItemType.Command, text, command.Data);
        }

        private void SendBeep()
        {
            int beepTime = 0;
            string text = "";
            // TIME encodes the mode: 255 beeps until a button press, the box value gives a timed
            // beep, and 0 stops the beep. The box maximum of 254 keeps a timed value from ever
            // equalling 255.
            if (radioBeepTilFound.Checked)
            {
                beepTime = 255;
                text = String.Format("Activate the beep until button pressed on {0}", m_driver.Name);
            }
            else if (radioBeepSeconds.Checked)
            {
                beepTime = (int)numericUpDownSeconds.Value;
                text = String.Format("Activate the beep on {0} for {1} seconds or until button pressed", m_driver.Name, beepTime);
            }
            else if (radioBeepStop.Checked)
            {
                beepTime = 0;
                text = String.Format("Stop the beep on {0}", m_driver.Name);
            }

            DriverCommand dc = new DriverCommand(50, "BEEP", text);
            dc.AddStaticParameter("TIME", beepTime);
            InformCodeItem(dc, text);
        }

        private void radioBeep_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBeepTilFound.Checked)
                SendBeep();
        }

        private void radioBeepSeconds_CheckedChanged(object sender, EventArgs e)
        {
            if(radioBeepSeconds.Checked)
                SendBeep();
        }

        private void radioBeepStop_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBeepStop.Checked)
                SendBeep();
        }

        /// <summary>
        /// When the timed radio was not yet checked, setting it fires
        /// radioBeepSeconds_CheckedChanged, which already calls SendBeep, and the call below then
        /// sends a second command with the same value.
        /// </summary>
        private void numericUpDownSeconds_ValueChanged(object sender, EventArgs e)
        {
            if (!radioBeepSeconds.Checked)
                radioBeepSeconds.Checked = true;
            SendBeep();
        }

    }
}
