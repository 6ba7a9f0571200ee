// The window shown while the plug-ins load and the controller connects.
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.AutomationWizard
{
	/// <summary>
	/// A small borderless window in the middle of the screen saying what is loading: the named
	/// wizard, or the wizards when none was named. Program shows it on a thread of its own and
	/// closes it before any other window appears.
	/// </summary>
	public class LoadingForm : Form
	{
		private Label messageLabel;
		private ProgressBar progressBar;

		public LoadingForm(string wizardName)
		{
			InitializeComponent();
			messageLabel.Text = string.IsNullOrEmpty(wizardName)
				? "Loading the automation wizards..."
				: string.Format("Loading {0}...", wizardName);
		}

		private void InitializeComponent()
		{
			this.messageLabel = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// messageLabel
			// 
			this.messageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.messageLabel.Location = new System.Drawing.Point(16, 16);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(328, 24);
			this.messageLabel.TabIndex = 0;
			this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(16, 50);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(328, 16);
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressBar.TabIndex = 1;
			// 
			// LoadingForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(360, 84);
			this.ControlBox = false;
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.messageLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "LoadingForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Automation Wizard";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
	}
}
