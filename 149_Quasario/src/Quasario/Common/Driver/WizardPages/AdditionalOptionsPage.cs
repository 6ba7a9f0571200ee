/*
 * Wizard page that lays out a sensor-count choice and up and down delay boxes; it keeps the driver
 * it was built for and saves nothing on save.
 */
using System.Windows.Forms;

namespace Quasario.Common.Driver.WizardPages
{
	public partial class AdditionalOptionsPage : WizardPageControl
	{
		public AdditionalOptionsPage(DriverBase driver, string pageName)
		{
			InitializeComponent();

			m_driver = driver;
			PageName = pageName;
		}

		public override void OnBeforeShow()
		{
		}

		public override bool OnCanContinue()
		{
			// Always true, so the wizard may move past this page whatever was entered.
			return true;
		}

		public override void OnSaveData()
		{
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
