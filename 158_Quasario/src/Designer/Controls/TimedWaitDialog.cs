using System;
using System.Windows.Forms;
using System.Threading;
using Quasario.Client.Settings;

namespace Quasario.Designer.Controls
{
    public class TimedWaitDialog : Quasario.Client.Settings.SizeManagedForm
    {
        private System.ComponentModel.IContainer components;

        private Button closeButton;
        private ProgressBar timeremainingProgressBar;
        private Label timeremainingLabel;
        private System.Windows.Forms.Timer timeremaining;
        private Label instructionsLabel;

        public int Timeout { get; set; }
        /// <summary>
        /// Counted in seconds, since the timer ticks every 1000 ms and each tick subtracts one.
        /// </summary>
        public int TimeRemaining { get; set; }
        public bool UpdateLabelOnTick { get; set; }
        public string TimeoutMessage { get; set; }
        public string Title { get { return this.Text; } set { this.Text = value; } }
        public string Instructions { get { return this.instructionsLabel.Text; } set { this.instructionsLabel.Text = value; } }

        public event MethodInvoker TimeoutElapsed;

        public TimedWaitDialog()
        {
            InitializeComponent();

            this.Icon = Utility.LoadApplicationIcon();
            Timeout = 60;
            TimeRemaining = 60;
            UpdateLabelOnTick = true;
            TimeoutMessage = "The operation has timed out.";
        }

        public TimedWaitDialog(string title, string instructions, string message, int timeout)
            : this()
        {
            this.Text = title;
            this.timeremainingLabel.Text = message;
            // Sets Timeout but not TimeRemaining; Start copies Timeout into it. The instructions
            // argument is not applied.
            Timeout = timeout;
        }

        public void CloseShouldCancel()
        {
            closeButton.Text = "Cancel";
        }

        /// <summary>
        /// The progress bar's Value is not reset, so calling Start again continues from the old
        /// position.
        /// </summary>
        public void Start()
        {
            TimeRemaining = Timeout;
            // Maximum equals the seconds and Step is 1, so the bar fills exactly when
            // TimeRemaining reaches 0, e.g. 60 ticks for 60.
            timeremainingProgressBar.Maximum = Timeout;
            timeremaining.Start();
            closeButton.Text = "Cancel";
        }

        public void UpdateMessage(string message, bool stop)
        {
            timeremainingLabel.Text = message;
            // Repaints at once so the text shows even if the caller blocks the UI thread next.
            timeremainingLabel.Refresh();
            if (stop)
            {
                timeremaining.Stop();
                TimeRemaining = 0;
                timeremainingProgressBar.Value = timeremainingProgressBar.Maximum;
                 closeButton.Text = "Close";
            }
        }

        private void timeremaining_Tick(Object sender, EventArgs e)
        {
            TimeRemaining--;
            timeremainingProgressBar.PerformStep();
            // With UpdateLabelOnTick off, the label keeps its message until time runs out.
            if (TimeRemaining > 0)
            {
                if (UpdateLabelOnTick)
                {
                    this.timeremainingLabel.Text = string.Format("{0} seconds remaining.", this.TimeRemaining);
                }
            }
            else
            {
                // Stopped before raising TimeoutElapsed so no further tick fires while handlers
                // run.
                timeremaining.Stop();
                timeremainingLabel.Text = TimeoutMessage;
                closeButton.Text = "Close";
                if (TimeoutElapsed != null)
                {
                    TimeoutElapsed();
                }
            }
        }

        private void closeButton_Click(Object sender, EventArgs e)
        {
            // The button's caption doubles as state: "Cancel" while running or after
            // CloseShouldCancel, "Close" once finished.
            this.DialogResult = (closeButton.Text == "Cancel") ? DialogResult.Cancel : DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.closeButton = new System.Windows.Forms.Button();
            this.timeremainingProgressBar = new System.Windows.Forms.ProgressBar();
            this.timeremainingLabel = new System.Windows.Forms.Label();
            this.timeremaining = new System.Windows.Forms.Timer(this.components);
            this.instructionsLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(314, 96);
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
            this.timeremainingProgressBar.Location = new System.Drawing.Point(12, 102);
            this.timeremainingProgressBar.Maximum = 60;
            this.timeremainingProgressBar.Name = "timeremainingProgressBar";
            this.timeremainingProgressBar.Size = new System.Drawing.Size(296, 11);
            this.timeremainingProgressBar.Step = 1;
            this.timeremainingProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.timeremainingProgressBar.TabIndex = 7;
            // 
            // timeremainingLabel
            // 
            this.timeremainingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timeremainingLabel.Location = new System.Drawing.Point(12, 60);
            this.timeremainingLabel.Name = "timeremainingLabel";
            this.timeremainingLabel.Size = new System.Drawing.Size(296, 33);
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
            this.instructionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.instructionsLabel.Location = new System.Drawing.Point(12, 9);
            this.instructionsLabel.Name = "instructionsLabel";
            this.instructionsLabel.Size = new System.Drawing.Size(377, 51);
            this.instructionsLabel.TabIndex = 9;
            this.instructionsLabel.Text = "Please wait...";
            this.instructionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TimedWaitDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(401, 131);
            this.ControlBox = false;
            this.Controls.Add(this.instructionsLabel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.timeremainingProgressBar);
            this.Controls.Add(this.timeremainingLabel);
            this.Name = "TimedWaitDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Please Wait";
            this.ResumeLayout(false);

        }
    }
}
