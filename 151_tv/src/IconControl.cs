// The TV's icon page (Driver.IconControl), its name and power state.
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace tv
{
	/// <summary>
	/// Shows the TV's name and whether it is on; follows the driver's name and power changes.
	/// </summary>
	public class IconControl : UserControl
	{
		private readonly Driver m_driver;
		private readonly Label labelName;
		private readonly Label labelPower;

		public IconControl(Driver driver)
		{
			m_driver = driver;

			labelName = new Label();
			labelName.Name = "labelName";
			labelName.Location = new Point(0, 0);
			labelName.Size = new Size(160, 16);
			labelPower = new Label();
			labelPower.Name = "labelPower";
			labelPower.Location = new Point(168, 0);
			labelPower.Size = new Size(48, 16);
			Controls.Add(labelName);
			Controls.Add(labelPower);
			Name = "IconControl";
			Size = new Size(216, 16);

			labelName.Text = m_driver.Name;
			OnPowerChanged();

			// Removed again in Dispose, so a disposed page is not kept by the driver.
			m_driver.NameChanged += OnNameChanged;
			m_driver.PowerChanged += OnPowerChanged;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_driver.NameChanged -= OnNameChanged;
				m_driver.PowerChanged -= OnPowerChanged;
			}
			base.Dispose(disposing);
		}

		private void OnNameChanged(string name)
		{
			labelName.Text = name;
		}

		private void OnPowerChanged()
		{
			labelPower.Text = m_driver.PowerState ? "On" : "Off";
		}
	}
}
