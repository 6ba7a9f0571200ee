// EnergyInfo, the panel of a light's properties page that shows its energy figures.
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Common.Driver.Lighting
{
	/// <summary>
	/// Shows the energy figures a load reports (minutes on and off, power, energy used); each
	/// arrives through setEnergyValue.
	/// </summary>
	public class EnergyInfo : UserControl
	{
		private readonly Label[] m_values = new Label[6];
		private static readonly string[] s_titles =
		{
			"Minutes on:", "Minutes on today:", "Minutes off:", "Current power (W):", "Energy used (Wh):", "Energy used today (Wh):",
		};

		public EnergyInfo()
		{
			GroupBox group = new GroupBox();
			group.Text = "Energy";
			group.Dock = DockStyle.Fill;
			group.Name = "groupEnergy";
			for (int i = 0; i < m_values.Length; i++)
			{
				int column = i / 3;
				int row = i % 3;
				group.Controls.Add(new Label { Text = s_titles[i], Left = 12 + column * 250, Top = 22 + row * 26, Width = 150 });
				m_values[i] = new Label { Name = "value" + i, Text = "--", Left = 166 + column * 250, Top = 22 + row * 26, Width = 80 };
				group.Controls.Add(m_values[i]);
			}
			Controls.Add(group);
			BackColor = Color.White;
			Size = new Size(502, 108);
		}

		/// <summary>
		/// Shows the value of one figure; called from any thread.
		/// </summary>
		public void setEnergyValue(EnergyData data, int value)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new System.Action<EnergyData, int>(setEnergyValue), data, value);
				return;
			}
			int index = (int)data;
			if (index >= 0 && index < m_values.Length)
				m_values[index].Text = value.ToString();
		}
	}
}
