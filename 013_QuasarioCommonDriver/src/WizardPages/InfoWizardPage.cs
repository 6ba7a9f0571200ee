// InfoWizardPage, the first page of a driver wizard that shows what the driver is.
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Common.Driver.WizardPages
{
	/// <summary>
	/// Shows the driver's name, manufacturer, model, creator and version.
	/// </summary>
	public class InfoWizardPage : WizardPageControl
	{
		private readonly Label m_info;

		public InfoWizardPage(DriverBase driver, string pageName)
			: base(driver, pageName)
		{
			Title = pageName;
			Description = "About this driver";
			m_info = new Label();
			m_info.Dock = DockStyle.Fill;
			m_info.Padding = new Padding(16);
			m_info.Name = "m_info";
			Controls.Add(m_info);
		}

		public override void OnBeforeShow()
		{
			string text = "Name: " + m_driver.Name;
			if (m_driver.Manufacturer.Length > 0)
				text += "\r\nManufacturer: " + m_driver.Manufacturer;
			if (m_driver.Model.Length > 0)
				text += "\r\nModel: " + m_driver.Model;
			if (m_driver.CreatedBy.Length > 0)
				text += "\r\nCreated by: " + m_driver.CreatedBy;
			if (m_driver.DriverVersion.Length > 0)
				text += "\r\nVersion: " + m_driver.DriverVersion;
			m_info.Text = text;
		}
	}
}
