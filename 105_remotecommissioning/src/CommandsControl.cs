/*
 * Offers a set of radio-button commands for one driver: three beep modes, Identify Me and
 * Disconnect Me. Whenever a choice is made, it builds a DriverCommand and raises CodeItemChanged
 * with a CommandScript item, a description text and the command's data. The three beep radios and
 * the seconds box all lead to SendBeep, which reads whichever beep radio is checked. The other two
 * radios ask the driver to create their commands. Nothing is sent from here; whoever subscribes to
 * CodeItemChanged receives the result.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

#endregion Using directives

namespace remote_commissioning
{
    public class CommandsControl : UserControl, ICodeItemControl
    {

        #region Member Variables
        /// <summary>
        /// Driver whose Name goes into the beep descriptions and which creates the identify and
        /// disconnect commands. It stays null with the parameterless constructor, so the handlers
        /// need the Driver overload.
        /// </summary>
        private readonly Driver m_driver;
        private System.Windows.Forms.Label labelSeconds;
        private System.Windows.Forms.RadioButton radioBeepTilFound;
        private System.Windows.Forms.RadioButton radioBeepStop;
        private System.Windows.Forms.NumericUpDown numericUpDownSeconds;
        private System.Windows.Forms.RadioButton radioIdentifyMe;
        private System.Windows.Forms.RadioButton radioDisconnectMe;
        private System.Windows.Forms.RadioButton radioBeepSeconds;
        #endregion Member Variables

        public event Quasario.Designer.Interfaces.CodeItemChangedEventHandler CodeItemChanged;

        public CommandsControl()
        {
            InitializeComponent();
        }

        public CommandsControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
        }

        #region IDisposable Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private System.ComponentModel.Container components;
        #endregion System.ComponentModel.IContainer Overrides



        #region Windows Forms Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelSeconds = new System.Windows.Forms.Label();
            this.radioBeepTilFound = new System.Windows.Forms.RadioButton();
            this.radioBeepSeconds = new System.Windows.Forms.RadioButton();
            this.radioBeepStop = new System.Windows.Forms.RadioButton();
            this.numericUpDownSeconds = new System.Windows.Forms.NumericUpDown();
            this.radioIdentifyMe = new System.Windows.Forms.RadioButton();
            this.radioDisconnectMe = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSeconds)).BeginInit();
            this.SuspendLayout();
            // 
            // labelSeconds
            // 
            this.labelSeconds.AutoSize = true;
            this.labelSeconds.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelSeconds.Location = new System.Drawing.Point(155, 37);
            this.labelSeconds.Name = "labelSeconds";
            this.labelSeconds.Size = new System.Drawing.Size(98, 13);
            this.labelSeconds.TabIndex = 21;
            this.labelSeconds.Text = "seconds (< 254)";
            this.labelSeconds.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radioBeepTilFound
            // 
            this.radioBeepTilFound.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioBeepTilFound.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.radioBeepTilFound.Location = new System.Drawing.Point(27, 2);
            this.radioBeepTilFound.Name = "radioBeepTilFound";
            this.radioBeepTilFound.Size = new System.Drawing.Size(194, 24);
            this.radioBeepTilFound.TabIndex = 1;
            this.radioBeepTilFound.Text = "Beep until button press";
            this.radioBeepTilFound.CheckedChanged += new System.EventHandler(this.radioBeep_CheckedChanged);
            // 
            // radioBeepSeconds
            // 
            this.radioBeepSeconds.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioBeepSeconds.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.radioBeepSeconds.Location = new System.Drawing.Point(27, 32);
            this.radioBeepSeconds.Name = "radioBeepSeconds";
            this.radioBeepSeconds.Size = new System.Drawing.Size(69, 24);
            this.radioBeepSeconds.TabIndex = 25;
            this.radioBeepSeconds.Text = "Beep for";
            this.radioBeepSeconds.CheckedChanged += new System.EventHandler(this.radioBeepSeconds_CheckedChanged);
            // 
            // radioBeepStop
            // 
            this.radioBeepStop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioBeepStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.radioBeepStop.Location = new System.Drawing.Point(27, 62);
            this.radioBeepStop.Name = "radioBeepStop";
            this.radioBeepStop.Size = new System.Drawing.Size(194, 24);
            this.radioBeepStop.TabIndex = 26;
            this.radioBeepStop.Text = "Stop Beep";
            this.radioBeepStop.CheckedChanged += new System.EventHandler(this.radioBeepStop_CheckedChanged);
            // 
            // numericUpDownSeconds
            // 
            this.numericUpDownSeconds.Location = new System.Drawing.Point(103, 35);
            this.numericUpDownSeconds.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.numericUpDownSeconds.Name = "numericUpDownSeconds";
            this.numericUpDownSeconds.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownSeconds.TabIndex = 27;
            this.numericUpDownSeconds.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownSeconds.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownSeconds.ValueChanged += new System.EventHandler(this.numericUpDownSeconds_ValueChanged);
            // 
            // radioIdentifyMe
            // 
            this.radioIdentifyMe.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioIdentifyMe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.radioIdentifyMe.Location = new System.Drawing.Point(27, 100);
            this.radioIdentifyMe.Name = "radioIdentifyMe";
            this.radioIdentifyMe.Size = new System.Drawing.Size(194, 24);
            this.radioIdentifyMe.TabIndex = 28;
            this.radioIdentifyMe.Text = "Identify Me";
            this.radioIdentifyMe.CheckedChanged += new System.EventHandler(this.radioIdentifyMe_CheckedChanged);
            // 
            // radioDisconnectMe
            // 
            this.radioDisconnectMe.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioDisconnectMe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.radioDisconnectMe.Location = new System.Drawing.Point(27, 130);
            this.radioDisconnectMe.Name = "radioDisconnectMe";
            this.radioDisconnectMe.Size = new System.Drawing.Size(194, 24);
            this.radioDisconnectMe.TabIndex = 29;
            this.radioDisconnectMe.Text = "Disconnect Me";
            this.radioDisconnectMe.CheckedChanged += new System.EventHandler(this.radioDisconnectMe_CheckedChanged);
            // 
            // CommandsControl
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.radioDisconnectMe);
            this.Controls.Add(this.radioIdentifyMe);
            this.Controls.Add(this.numericUpDownSeconds);
            this.Controls.Add(this.radioBeepStop);
            this.Controls.Add(this.radioBeepSeconds);
            this.Controls.Add(this.labelSeconds);
            this.Controls.Add(this.radioBeepTilFound);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(320, 185);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSeconds)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows Forms Designer generated code

        #region Private Functions

        private void InformCodeItem(DriverCommand command)
        {
            // Without explicit text, the command's own RawDescription becomes the text of the code
            // item.
            InformCodeItem(command, command.RawDescription);
        }

        private void InformCodeItem(DriverCommand command, string text)
        {
            // With no subscriber the built command is dropped and nothing else happens.
            if (CodeItemChanged != null)
            {
                CodeItemChanged(CodeItemType.CommandScript, text, command.Data);
            }
        }

        /// <summary>
        /// Maps the checked beep radio to the TIME parameter: 255 for beep until button press, the
        /// seconds box value (0 to 254) for a timed beep, and 0 for stop. For example, 45 in the
        /// box gives TIME 45 and the text "Activate the beep on &lt;driver name&gt; for 45 seconds
        /// or until button pressed". A timed beep of 0 carries the same TIME as Stop Beep.
        /// </summary>
        private void SendBeep()
        {
            int nSeconds = 0;
            string szDescription = "";
            if (this.radioBeepTilFound.Checked)
            {
                nSeconds = 255;
                szDescription = String.Format("Activate the beep until button pressed on {0}", m_driver.Name);
            }
            else if (this.radioBeepSeconds.Checked)
            {
                nSeconds = (int)this.numericUpDownSeconds.Value;
                szDescription = String.Format("Activate the beep on {0} for {1} seconds or until button pressed", m_driver.Name, nSeconds);
            }
            else if (this.radioBeepStop.Checked)
            {
                nSeconds = 0;
                szDescription = String.Format("Stop the beep on {0}", m_driver.Name);
            }

            DriverCommand beepCommand = new DriverCommand(50, "BEEP", szDescription);
            beepCommand.AddStaticParameter("TIME", nSeconds);
            InformCodeItem(beepCommand, szDescription);
        }
               
        #endregion Private Functions

        #region Private Events

        /// <summary>
        /// Radio buttons in one container are mutually exclusive, and CheckedChanged fires both on
        /// the radio being cleared and on the one being set. Each handler therefore acts only when
        /// its own radio has just become checked.
        /// </summary>
        private void radioBeep_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioBeepTilFound.Checked)
            {
                SendBeep();
            }
        }

        private void radioBeepSeconds_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioBeepSeconds.Checked)
            {
                SendBeep();
            }
        }

        private void radioBeepStop_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioBeepStop.Checked)
            {
                SendBeep();
            }
        }

        private void numericUpDownSeconds_ValueChanged(object sender, EventArgs e)
        {
            // Editing the seconds implies a timed beep, so that radio is selected first. If it was
            // not already selected, checking it fires radioBeepSeconds_CheckedChanged, which calls
            // SendBeep itself, so the call below then reports the same timed beep a second time.
            if (!this.radioBeepSeconds.Checked)
            {
                this.radioBeepSeconds.Checked = true;
            }
            SendBeep();
        }

        private void radioIdentifyMe_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioIdentifyMe.Checked == true)
            {
                // The driver builds the identify command, and the one-argument InformCodeItem
                // supplies its RawDescription as the text.
                DriverCommand command = (m_driver as Driver).CreateIdentifyMe();
                InformCodeItem(command);
            }
        }

        private void radioDisconnectMe_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioDisconnectMe.Checked == true)
            {
                DriverCommand command = (m_driver as Driver).CreateDisconnectMe();
                InformCodeItem(command);
            }
        }

        #endregion Private Events
    }
}
