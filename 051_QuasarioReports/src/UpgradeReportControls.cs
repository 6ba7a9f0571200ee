using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Reports
{
	/// <summary>
	/// Shown in UpgradeReportForm while the project is scanned.
	/// </summary>
	public class UpgradeReportScanningControl : UserControl
	{
		private Label m_scanningLabel;
		private ProgressBar m_progressBar;

		public UpgradeReportScanningControl()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.m_scanningLabel = new Label();
			this.m_progressBar = new ProgressBar();
			this.SuspendLayout();
			// 
			// m_scanningLabel
			// 
			this.m_scanningLabel.Location = new Point(20, 60);
			this.m_scanningLabel.Name = "m_scanningLabel";
			this.m_scanningLabel.Size = new Size(380, 20);
			this.m_scanningLabel.Text = "Scanning the project's drivers, agents and devices...";
			// 
			// m_progressBar
			// 
			this.m_progressBar.Location = new Point(20, 90);
			this.m_progressBar.Name = "m_progressBar";
			this.m_progressBar.Size = new Size(380, 20);
			this.m_progressBar.Style = ProgressBarStyle.Marquee;
			// 
			// UpgradeReportScanningControl
			// 
			this.Controls.Add(this.m_scanningLabel);
			this.Controls.Add(this.m_progressBar);
			this.Name = "UpgradeReportScanningControl";
			this.Size = new Size(420, 212);
			this.ResumeLayout(false);
		}
	}

	/// <summary>
	/// The scan's summary in UpgradeReportForm. Its button raises SelectedButton; the button's Tag
	/// is the dialog result.
	/// </summary>
	public class UpgradeReportCompleteControl : UserControl
	{
		private Label m_resultLabel;
		private Label m_devicesLabel;
		private Label m_updatesLabel;
		private Button m_closeButton;

		public event EventHandler SelectedButton;

		public UpgradeReportCompleteControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// True when a restriction found in the project blocks the upgrade.
		/// </summary>
		public bool BlockingUpgrade
		{
			set
			{
				m_resultLabel.Text = value
					? "This project cannot be upgraded until the items in the report are corrected."
					: "The report lists items to review before upgrading.";
				m_resultLabel.ForeColor = value ? Color.Firebrick : SystemColors.ControlText;
			}
		}

		public string DevicesScanned
		{
			set { m_devicesLabel.Text = "Devices scanned: " + value; }
		}

		public string RequiredUpdates
		{
			set { m_updatesLabel.Text = value; }
		}

		public IButtonControl DefaultButton
		{
			get { return m_closeButton; }
		}

		private void m_closeButton_Click(object sender, EventArgs e)
		{
			if (SelectedButton != null)
				SelectedButton(sender, e);
		}

		private void InitializeComponent()
		{
			this.m_resultLabel = new Label();
			this.m_devicesLabel = new Label();
			this.m_updatesLabel = new Label();
			this.m_closeButton = new Button();
			this.SuspendLayout();
			// 
			// m_resultLabel
			// 
			this.m_resultLabel.Location = new Point(10, 10);
			this.m_resultLabel.Name = "m_resultLabel";
			this.m_resultLabel.Size = new Size(390, 40);
			// 
			// m_devicesLabel
			// 
			this.m_devicesLabel.Location = new Point(10, 55);
			this.m_devicesLabel.Name = "m_devicesLabel";
			this.m_devicesLabel.Size = new Size(390, 20);
			// 
			// m_updatesLabel
			// 
			this.m_updatesLabel.Location = new Point(10, 80);
			this.m_updatesLabel.Name = "m_updatesLabel";
			this.m_updatesLabel.Size = new Size(390, 80);
			// 
			// m_closeButton
			// 
			this.m_closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.m_closeButton.Location = new Point(320, 180);
			this.m_closeButton.Name = "m_closeButton";
			this.m_closeButton.Size = new Size(80, 24);
			this.m_closeButton.Tag = DialogResult.OK;
			this.m_closeButton.Text = "Close";
			this.m_closeButton.Click += new EventHandler(this.m_closeButton_Click);
			// 
			// UpgradeReportCompleteControl
			// 
			this.Controls.Add(this.m_resultLabel);
			this.Controls.Add(this.m_devicesLabel);
			this.Controls.Add(this.m_updatesLabel);
			this.Controls.Add(this.m_closeButton);
			this.Name = "UpgradeReportCompleteControl";
			this.Size = new Size(414, 212);
			this.ResumeLayout(false);
		}
	}

	/// <summary>
	/// Asks the customer's consent to upgrade in UpgradeReportForm. Its buttons raise
	/// SelectedButton; a button's Tag is the dialog result.
	/// </summary>
	public class CustomerConsentControl : UserControl
	{
		private Label m_consentLabel;
		private Button m_upgradeButton;
		private Button m_cancelButton;

		public event EventHandler SelectedButton;

		public CustomerConsentControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// True when the scan found nothing to correct.
		/// </summary>
		public bool ReadyToUpgrade
		{
			set
			{
				m_consentLabel.Text = value
					? "Nothing in this project needs to change. It is ready to upgrade."
					: "Upgrade once the customer agrees with the changes listed in the report.";
			}
		}

		public IButtonControl DefaultButton
		{
			get { return m_upgradeButton; }
		}

		private void button_Click(object sender, EventArgs e)
		{
			if (SelectedButton != null)
				SelectedButton(sender, e);
		}

		private void InitializeComponent()
		{
			this.m_consentLabel = new Label();
			this.m_upgradeButton = new Button();
			this.m_cancelButton = new Button();
			this.SuspendLayout();
			// 
			// m_consentLabel
			// 
			this.m_consentLabel.Location = new Point(10, 10);
			this.m_consentLabel.Name = "m_consentLabel";
			this.m_consentLabel.Size = new Size(390, 60);
			this.m_consentLabel.Text = "Upgrade once the customer agrees with the changes listed in the report.";
			// 
			// m_upgradeButton
			// 
			this.m_upgradeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.m_upgradeButton.Location = new Point(234, 180);
			this.m_upgradeButton.Name = "m_upgradeButton";
			this.m_upgradeButton.Size = new Size(80, 24);
			this.m_upgradeButton.Tag = DialogResult.OK;
			this.m_upgradeButton.Text = "Upgrade";
			this.m_upgradeButton.Click += new EventHandler(this.button_Click);
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.m_cancelButton.Location = new Point(320, 180);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new Size(80, 24);
			this.m_cancelButton.Tag = DialogResult.Cancel;
			this.m_cancelButton.Text = "Not Now";
			this.m_cancelButton.Click += new EventHandler(this.button_Click);
			// 
			// CustomerConsentControl
			// 
			this.Controls.Add(this.m_consentLabel);
			this.Controls.Add(this.m_upgradeButton);
			this.Controls.Add(this.m_cancelButton);
			this.Name = "CustomerConsentControl";
			this.Size = new Size(414, 212);
			this.ResumeLayout(false);
		}
	}
}
