// Properties page: picks the tuner's region band plan and sends it.
using System;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace tuner2_ip_quasario
{
	/// <summary>
	/// The tuner's properties page: its region (a preset or the manual band plan) and its firmware version.
	/// </summary>
	public class PropertiesControl : UserControl
	{
		private readonly Driver m_driver;
		private readonly ComboBox comboBoxLocation = new ComboBox();
		private readonly NumericUpDown numericMinFm = new NumericUpDown();
		private readonly NumericUpDown numericMaxFm = new NumericUpDown();
		private readonly NumericUpDown numericFmSpacing = new NumericUpDown();
		private readonly ComboBox comboBoxFmDeEmphasis = new ComboBox();
		private readonly NumericUpDown numericMinAm = new NumericUpDown();
		private readonly NumericUpDown numericMaxAm = new NumericUpDown();
		private readonly NumericUpDown numericAmSpacing = new NumericUpDown();
		private readonly ComboBox comboBoxAmDeEmphasis = new ComboBox();
		private readonly Button buttonSetLocation = new Button();
		private readonly TextBox textBoxFirmware = new TextBox();

		public PropertiesControl(Driver driver)
		{
			m_driver = driver;
			int y = 16;
			AddRow("Location", comboBoxLocation, "comboBoxLocation", ref y);
			AddRow("Min FM (MHz)", numericMinFm, "numericMinFm", ref y);
			AddRow("Max FM (MHz)", numericMaxFm, "numericMaxFm", ref y);
			AddRow("FM Spacing (10 kHz)", numericFmSpacing, "numericFmSpacing", ref y);
			AddRow("FM De-emphasis (us)", comboBoxFmDeEmphasis, "comboBoxFmDeEmphasis", ref y);
			AddRow("Min AM (kHz)", numericMinAm, "numericMinAm", ref y);
			AddRow("Max AM (kHz)", numericMaxAm, "numericMaxAm", ref y);
			AddRow("AM Spacing (kHz)", numericAmSpacing, "numericAmSpacing", ref y);
			AddRow("AM De-emphasis (us)", comboBoxAmDeEmphasis, "comboBoxAmDeEmphasis", ref y);
			AddRow("Firmware Version", textBoxFirmware, "textBoxFirmware", ref y);

			foreach (NumericUpDown fm in new[] { numericMinFm, numericMaxFm })
			{
				fm.DecimalPlaces = 2;
				fm.Increment = 0.05M;
				fm.Minimum = 50M;
				fm.Maximum = 120M;
			}
			foreach (NumericUpDown am in new[] { numericFmSpacing, numericMinAm, numericMaxAm, numericAmSpacing })
				am.Maximum = 2000M;
			comboBoxLocation.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxFmDeEmphasis.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxFmDeEmphasis.Items.AddRange(new object[] { 75, 50 });
			comboBoxAmDeEmphasis.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxAmDeEmphasis.Items.AddRange(new object[] { 50, 0 });
			textBoxFirmware.ReadOnly = true;

			buttonSetLocation.Name = "buttonSetLocation";
			buttonSetLocation.Text = "Set";
			buttonSetLocation.FlatStyle = FlatStyle.System;
			buttonSetLocation.SetBounds(160, y, 80, 24);
			buttonSetLocation.Click += buttonSetLocation_Click;
			Controls.Add(buttonSetLocation);

			BackColor = System.Drawing.Color.White;
			AutoScroll = true;
			Size = new System.Drawing.Size(400, y + 40);
			Load += PropertiesControl_Load;
		}

		private void AddRow(string text, Control control, string name, ref int y)
		{
			Label label = new Label();
			label.Text = text;
			label.SetBounds(16, y + 3, 140, 16);
			control.Name = name;
			control.SetBounds(160, y, 160, 20);
			Controls.Add(label);
			Controls.Add(control);
			y += 28;
		}

		private void PropertiesControl_Load(object sender, EventArgs e)
		{
			m_driver.FirmwareVersionReceived += OnFirmwareVersionReceived;
			m_driver.GetState();

			foreach (LocationInfo li in m_driver.Locations)
				comboBoxLocation.Items.Add(li.Name);
			comboBoxLocation.Items.Add(m_driver.ManualLocation.Name);
			comboBoxLocation.SelectedIndexChanged += comboBoxLocation_SelectedIndexChanged;
			comboBoxLocation.SelectedIndex = Math.Min(m_driver.LocationCode, m_driver.Locations.Count);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_driver.FirmwareVersionReceived -= OnFirmwareVersionReceived;
			base.Dispose(disposing);
		}

		// The driver raises this from its data handler, which may not be the control's thread.
		private void OnFirmwareVersionReceived(string version)
		{
			if (InvokeRequired)
				BeginInvoke(new FirmwareVersionHandler(OnFirmwareVersionReceived), version);
			else
				textBoxFirmware.Text = version;
		}

		private LocationInfo SelectedLocation
		{
			get
			{
				int index = comboBoxLocation.SelectedIndex;
				return index < m_driver.Locations.Count ? m_driver.Locations[index] : m_driver.ManualLocation;
			}
		}

		// Shows the selected band plan; only the manual one can be edited.
		private void comboBoxLocation_SelectedIndexChanged(object sender, EventArgs e)
		{
			LocationInfo li = SelectedLocation;
			numericMinFm.Value = Clamp(numericMinFm, Driver.ConvertFmFrequencyToDecimal(li.MinFmChannel));
			numericMaxFm.Value = Clamp(numericMaxFm, Driver.ConvertFmFrequencyToDecimal(li.MaxFmChannel));
			numericFmSpacing.Value = Clamp(numericFmSpacing, li.FmSpacing);
			comboBoxFmDeEmphasis.SelectedItem = li.FmDeEmphasis == 75 ? 75 : 50;
			numericMinAm.Value = Clamp(numericMinAm, li.MinAmChannel);
			numericMaxAm.Value = Clamp(numericMaxAm, li.MaxAmChannel);
			numericAmSpacing.Value = Clamp(numericAmSpacing, li.AmSpacing);
			comboBoxAmDeEmphasis.SelectedItem = li.AmDeEmphasis == 50 ? 50 : 0;

			bool manual = li == m_driver.ManualLocation;
			foreach (Control control in new Control[] { numericMinFm, numericMaxFm, numericFmSpacing, comboBoxFmDeEmphasis, numericMinAm, numericMaxAm, numericAmSpacing, comboBoxAmDeEmphasis })
				control.Enabled = manual;
		}

		private static decimal Clamp(NumericUpDown numeric, decimal value)
		{
			return Math.Max(numeric.Minimum, Math.Min(numeric.Maximum, value));
		}

		private void buttonSetLocation_Click(object sender, EventArgs e)
		{
			if (comboBoxLocation.SelectedIndex < 0)
				return;
			m_driver.LocationCode = comboBoxLocation.SelectedIndex;
			LocationInfo manual = m_driver.ManualLocation;
			if (SelectedLocation == manual)
			{
				manual.MinFmChannel = Driver.ConvertDecimalToFmFrequency(numericMinFm.Value);
				manual.MaxFmChannel = Driver.ConvertDecimalToFmFrequency(numericMaxFm.Value);
				manual.FmSpacing = (int)numericFmSpacing.Value;
				manual.FmDeEmphasis = (int)comboBoxFmDeEmphasis.SelectedItem;
				manual.MinAmChannel = (int)numericMinAm.Value;
				manual.MaxAmChannel = (int)numericMaxAm.Value;
				manual.AmSpacing = (int)numericAmSpacing.Value;
				manual.AmDeEmphasis = (int)comboBoxAmDeEmphasis.SelectedItem;
			}
			m_driver.SendCurrentLocationInfoToDevice();
		}
	}
}
