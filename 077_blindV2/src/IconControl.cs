// The icon page: the blinds' name and their level as the driver last heard it.
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace blindV2
{
	/// <summary>
	/// Shows the blinds' name and level; follows the driver's name and position changes.
	/// </summary>
	public class IconControl : UserControl
	{
		private readonly Driver m_driver;
		private readonly Label labelName;
		private readonly Label labelLevel;

		public IconControl(Driver driver)
		{
			m_driver = driver;

			labelName = new Label();
			labelName.Name = "labelName";
			labelName.Location = new Point(0, 0);
			labelName.Size = new Size(160, 16);
			labelLevel = new Label();
			labelLevel.Name = "labelLevel";
			labelLevel.Location = new Point(168, 0);
			labelLevel.Size = new Size(48, 16);
			Controls.Add(labelName);
			Controls.Add(labelLevel);
			Name = "IconControl";
			Size = new Size(216, 16);

			labelName.Text = m_driver.Name;
			OnPositionChanged();

			// Removed again in Dispose, so a disposed page is not kept by the driver.
			m_driver.NameChanged += OnNameChanged;
			m_driver.PositionChanged += OnPositionChanged;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_driver.NameChanged -= OnNameChanged;
				m_driver.PositionChanged -= OnPositionChanged;
			}
			base.Dispose(disposing);
		}

		private void OnNameChanged(string name)
		{
			labelName.Text = name;
		}

		private void OnPositionChanged()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(OnPositionChanged));
				return;
			}
			labelLevel.Text = m_driver.BlindPositionValid ? m_driver.CurrentBlindLevel + "%" : "";
		}
	}
}
