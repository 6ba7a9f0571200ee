// The TV's properties page (Driver.PropertiesControl), its default input.
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;

namespace tv
{
	/// <summary>
	/// Picks the TV's default input among its audio/video inputs (Driver.DefaultInput), or clears
	/// it. Only a TV with discrete or toad input selection takes a default.
	/// </summary>
	public class PropertiesControl : UserControl
	{
		private const string NotSet = "Not Set";

		private readonly Driver m_driver;
		private readonly ComboBox comboDefaultInput;
		private bool m_loading;

		public PropertiesControl(Driver driver)
		{
			m_driver = driver;

			Label label = new Label();
			label.Text = "Default input:";
			label.Location = new Point(8, 11);
			label.Size = new Size(88, 16);
			comboDefaultInput = new ComboBox();
			comboDefaultInput.Name = "comboDefaultInput";
			comboDefaultInput.DropDownStyle = ComboBoxStyle.DropDownList;
			comboDefaultInput.Location = new Point(100, 8);
			comboDefaultInput.Size = new Size(180, 21);
			comboDefaultInput.SelectedIndexChanged += comboDefaultInput_SelectedIndexChanged;
			Controls.Add(label);
			Controls.Add(comboDefaultInput);
			BackColor = Color.White;
			Name = "PropertiesControl";
			Size = new Size(300, 40);

			LoadInputs();
			m_driver.AVConnectionsChanged += LoadInputs;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_driver.AVConnectionsChanged -= LoadInputs;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// "Not Set" and the audio/video inputs, the current default selected.
		/// </summary>
		private void LoadInputs()
		{
			if (InvokeRequired)
			{
				Invoke(new AVConnectionsChangedHandler(LoadInputs));
				return;
			}

			m_loading = true;
			try
			{
				comboDefaultInput.Items.Clear();
				comboDefaultInput.Items.Add(NotSet);
				foreach (DriverConnection input in m_driver.GetInputs(ConnectionType.AUDIO_VIDEO))
				{
					comboDefaultInput.Items.Add(input.Name);
				}
				int index = comboDefaultInput.Items.IndexOf(m_driver.DefaultInput);
				comboDefaultInput.SelectedIndex = index < 0 ? 0 : index;
				comboDefaultInput.Enabled = m_driver.DiscreteInputSelect || m_driver.ToadInputSelect;
			}
			finally
			{
				m_loading = false;
			}
		}

		private void comboDefaultInput_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_loading || comboDefaultInput.SelectedItem == null)
			{
				return;
			}
			string name = comboDefaultInput.SelectedItem.ToString();
			if (name == NotSet)
			{
				m_driver.ClearDefaultInput();
			}
			else
			{
				m_driver.DefaultInput = name;
			}
		}
	}
}
