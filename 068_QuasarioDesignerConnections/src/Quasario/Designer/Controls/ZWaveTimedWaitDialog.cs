/*
 * Runs a modal countdown dialog used while a Z-Wave device is being added, driven by a one-second
 * Windows Forms timer. Start copies Timeout into TimeRemaining and the progress bar, then each
 * tick decrements the counters until the timeout message is shown and TimeoutElapsed fires.
 * Callers push progress through UpdateMessage, which can stop the countdown or lock the close
 * button for a fixed number of ticks. An optional DSK panel takes five typed digits, joins them
 * with the text set through RemainingDsk and sends the result to the agent.
 */
using System;
using Quasario.Designer.Interfaces;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// Wait dialog with a count down, used while adding a Z-Wave device.
    /// </summary>
    public class ZWaveTimedWaitDialog : Client.Settings.SizeManagedForm
    {
        /// <summary>
        /// Length of the countdown in seconds; only Start copies it into TimeRemaining and the
        /// progress bar maximum.
        /// </summary>
        public int Timeout { get; set; }
        public int TimeRemaining { get; set; }
        /// <summary>
        /// Ticks left before the close button is re-enabled; the tick handler enables it only when
        /// the decrement lands exactly on zero.
        /// </summary>
        public int EnableCloseButtonRemaining { get; set; }
        /// <summary>
        /// When false, ticks leave the caller's message in the label instead of overwriting it with
        /// the seconds left.
        /// </summary>
        public bool UpdateLabelOnTick { get; set; }
        /// <summary>
        /// Set through Agent; ConfirmDSK_Click uses it only if it also implements IZWave2Agent.
        /// </summary>
        private IZWaveAgent _agent;

        private System.ComponentModel.IContainer components;
        private Button closeButton;
        private ProgressBar timeremainingProgressBar;
        private Label timeremainingLabel;
        private Timer timeremaining;
        private Label instructionsLabel;
        private Panel DSKpanel;
        private Button ConfirmDSK;
        private Label SDKNumber;
        private TextBox inputDSK;
        private Label labelErrorMessage;

        /// <summary>
        /// Raised when the timeout elapses.
        /// </summary>
        public event MethodInvoker TimeoutElapsed;

        /// <summary>
        /// Gets or sets the message used while the timer is decrementing.
        /// </summary>
        public string TimeoutMessage { get; set; }

        /// <summary>
        /// The text of this label is appended after the five typed digits when the DSK is
        /// confirmed.
        /// </summary>
        public string RemainingDsk
        {
            set => SDKNumber.Text = value;
        }

        public bool EnableDskInput
        {
            set
            {
                DSKpanel.Visible = value;
                if (value)
                {
                    Instructions = "Enter DSK from device to improve security";
                    inputDSK.Focus();
                    ConfirmDSK.Enabled = true;
                    // The close button stays disabled until a tick or UpdateMessage enables it
                    // again.
                    closeButton.Enabled = false;
                }
                else
                {
                    ConfirmDSK.Enabled = false;
                }
            }
        }

        public IZWaveAgent Agent
        {
            set => _agent = value;
        }
        /// <summary>
        /// Gets or sets the title of the window.
        /// </summary>
        public string Title
        {
            get => Text;
            set => Text = value;
        }

        /// <summary>
        /// Gets or sets the instructions label.
        /// </summary>
        public string Instructions
        {
            get => instructionsLabel.Text;
            set => instructionsLabel.Text = value;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ZWaveTimedWaitDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Icon = Utility.LoadApplicationIcon();
            Timeout = 60;
            TimeRemaining = 60;
            UpdateLabelOnTick = true;
            TimeoutMessage = "The operation has timed out.";
        }

        /// <summary>
        /// The timeout is not applied to TimeRemaining or the progress bar until Start is called.
        /// </summary>
        public ZWaveTimedWaitDialog(string title, string instructions, string message, int timeout)
            : this()
        {
            Text = title;
            instructionsLabel.Text = instructions;
            timeremainingLabel.Text = message;
            Timeout = timeout;
        }

        /// <summary>
        /// Change the close button into a cancel button.
        /// </summary>
		public void CloseShouldCancel()
		{
			closeButton.Text = "Cancel";
		}

        /// <summary>
        /// Start the timers.
        /// </summary>
        public void Start()
        {
            TimeRemaining = Timeout;
            timeremainingProgressBar.Maximum = Timeout;
            timeremaining.Start();
			// With the text "Cancel", closeButton_Click returns DialogResult.Cancel rather than
			// OK.
			closeButton.Text = "Cancel";
		}

        /// <summary>
        /// Pass true to stop the count down.
        /// </summary>
        public void UpdateMessage(string message, bool stop, bool addingInProgress = false)
        {
            timeremainingLabel.Text = message;
            timeremainingLabel.Refresh();
            if (stop)
            {
                timeremaining.Stop();
                TimeRemaining = 0;
                // Stopping fills the bar and swaps the marquee for a static bar so the dialog
                // reads as finished.
                timeremainingProgressBar.Value = timeremainingProgressBar.Maximum;
                closeButton.Text = "Close";
                closeButton.Enabled = true;

                timeremainingProgressBar.Style = ProgressBarStyle.Continuous;
                timeremainingProgressBar.MarqueeAnimationSpeed = 0;
            }

            if (addingInProgress)
            {
                // 1 ticks occur per second
                // 2 minutes is the length of time that we wait until we allow the user to click out of the dialog
                EnableCloseButtonRemaining = 120;
                // At one tick per 1000 ms interval, 120 ticks is two minutes; the caller's message
                // stays in the label meanwhile.
                UpdateLabelOnTick = false;
                closeButton.Enabled = false;
            }
        }

        /// <summary>
        /// Called by the timer every tick.
        /// </summary>
        private void timeremaining_Tick(object sender, EventArgs e)
        {   
            // Both counters fall on every tick, so the close-button lockout and the main timeout
            // run side by side.
            EnableCloseButtonRemaining--;
            TimeRemaining--;

            // Enable the close button if after a fixed timeout
            if (EnableCloseButtonRemaining == 0)
            {
                closeButton.Enabled = true;
            }
            // With Timeout 60, the 59th tick shows "1 seconds remaining." and the 60th reaches
            // zero and takes the else branch.
            if (TimeRemaining > 0)
            {
                if (UpdateLabelOnTick)
                {
                    timeremainingLabel.Text = string.Format("{0} seconds remaining.", TimeRemaining);
                }
            }
            else
            {
                timeremaining.Stop();
                timeremainingLabel.Text = TimeoutMessage;
                closeButton.Text = "Close";
                closeButton.Enabled = true;
                // Raised after the button is re-enabled, so handlers see the dialog in its
                // closable state.
                TimeoutElapsed?.Invoke();
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            // The button's text, not which event changed it, decides the result: "Cancel" gives
            // Cancel, anything else gives OK.
            DialogResult = closeButton.Text == "Cancel" ? DialogResult.Cancel : DialogResult.OK;
            Close();
        }

        private void ConfirmDSK_Click(object sender, EventArgs e)
        {
            string dskfirst5digit = inputDSK.Text;
            // Any other length is replaced, so "123" is sent as "00000" followed by the label
            // text.
            if (dskfirst5digit.Length != 5)
            {
                dskfirst5digit = "00000";
            }
            ConfirmDSK.Enabled = false;
            // Without an IZWave2Agent nothing is sent, yet the button is still disabled and the
            // input cleared.
            if (_agent is IZWave2Agent agent)
            {
                agent.SendDskToDevice(dskfirst5digit + SDKNumber.Text);
            }
            inputDSK.Text = "";
        }

        private void inputDSK_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter confirms the same way as the button; the null arguments are not read.
                ConfirmDSK_Click(null, null);
            }
        }

        internal void ShowErrorMessage(string message)
        {
            labelErrorMessage.Visible = true;
            labelErrorMessage.Text = message;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer ticks every 1000 ms and closeButton is the form's CancelButton, so Escape acts
        /// as a click on it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.closeButton = new System.Windows.Forms.Button();
            this.timeremainingProgressBar = new System.Windows.Forms.ProgressBar();
            this.timeremainingLabel = new System.Windows.Forms.Label();
            this.timeremaining = new System.Windows.Forms.Timer(this.components);
            this.instructionsLabel = new System.Windows.Forms.Label();
            this.DSKpanel = new System.Windows.Forms.Panel();
            this.ConfirmDSK = new System.Windows.Forms.Button();
            this.SDKNumber = new System.Windows.Forms.Label();
            this.inputDSK = new System.Windows.Forms.TextBox();
            this.labelErrorMessage = new System.Windows.Forms.Label();
            this.DSKpanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(323, 134);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 8;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // timeremainingProgressBar
            // 
            this.timeremainingProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timeremainingProgressBar.Location = new System.Drawing.Point(12, 140);
            this.timeremainingProgressBar.Maximum = 60;
            this.timeremainingProgressBar.Name = "timeremainingProgressBar";
            this.timeremainingProgressBar.Size = new System.Drawing.Size(305, 11);
            this.timeremainingProgressBar.Step = 1;
            this.timeremainingProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.timeremainingProgressBar.TabIndex = 7;
            // 
            // timeremainingLabel
            // 
            this.timeremainingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timeremainingLabel.Location = new System.Drawing.Point(9, 110);
            this.timeremainingLabel.Name = "timeremainingLabel";
            this.timeremainingLabel.Size = new System.Drawing.Size(305, 27);
            this.timeremainingLabel.TabIndex = 6;
            this.timeremainingLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // timeremaining
            // 
            this.timeremaining.Interval = 1000;
            this.timeremaining.Tick += new System.EventHandler(this.timeremaining_Tick);
            // 
            // instructionsLabel
            // 
            this.instructionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.instructionsLabel.Location = new System.Drawing.Point(12, 5);
            this.instructionsLabel.Name = "instructionsLabel";
            this.instructionsLabel.Size = new System.Drawing.Size(386, 40);
            this.instructionsLabel.TabIndex = 9;
            this.instructionsLabel.Text = "Please wait...";
            this.instructionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DSKpanel
            // 
            this.DSKpanel.Controls.Add(this.ConfirmDSK);
            this.DSKpanel.Controls.Add(this.SDKNumber);
            this.DSKpanel.Controls.Add(this.inputDSK);
            this.DSKpanel.Location = new System.Drawing.Point(12, 48);
            this.DSKpanel.Name = "DSKpanel";
            this.DSKpanel.Size = new System.Drawing.Size(377, 30);
            this.DSKpanel.TabIndex = 10;
            this.DSKpanel.Visible = false;
            // 
            // ConfirmDSK
            // 
            this.ConfirmDSK.Location = new System.Drawing.Point(299, 3);
            this.ConfirmDSK.Name = "ConfirmDSK";
            this.ConfirmDSK.Size = new System.Drawing.Size(75, 23);
            this.ConfirmDSK.TabIndex = 2;
            this.ConfirmDSK.Text = "Confirm";
            this.ConfirmDSK.UseVisualStyleBackColor = true;
            this.ConfirmDSK.Click += new System.EventHandler(this.ConfirmDSK_Click);
            // 
            // SDKNumber
            // 
            this.SDKNumber.AutoSize = true;
            this.SDKNumber.Location = new System.Drawing.Point(45, 9);
            this.SDKNumber.Name = "SDKNumber";
            this.SDKNumber.Size = new System.Drawing.Size(35, 13);
            this.SDKNumber.TabIndex = 1;
            this.SDKNumber.Text = "label1";
            // 
            // inputDSK
            // 
            this.inputDSK.Location = new System.Drawing.Point(4, 5);
            this.inputDSK.MaxLength = 5;
            this.inputDSK.Name = "inputDSK";
            this.inputDSK.Size = new System.Drawing.Size(39, 20);
            this.inputDSK.TabIndex = 0;
            this.inputDSK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.inputDSK_KeyDown);
            // 
            // labelErrorMessage
            // 
            this.labelErrorMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelErrorMessage.Location = new System.Drawing.Point(12, 80);
            this.labelErrorMessage.Name = "labelErrorMessage";
            this.labelErrorMessage.Size = new System.Drawing.Size(377, 27);
            this.labelErrorMessage.TabIndex = 11;
            this.labelErrorMessage.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ZWaveTimedWaitDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(410, 166);
            this.ControlBox = false;
            this.Controls.Add(this.labelErrorMessage);
            this.Controls.Add(this.DSKpanel);
            this.Controls.Add(this.instructionsLabel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.timeremainingProgressBar);
            this.Controls.Add(this.timeremainingLabel);
            this.Name = "ZWaveTimedWaitDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Please Wait";
            this.DSKpanel.ResumeLayout(false);
            this.DSKpanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
