// The light's conditionals and loops page (Driver.ConditionalsControl, Driver.LoopsControl).
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace light
{
	/// <summary>
	/// The light's conditionals (Conditional): on, off, or its level compared with a number from
	/// 0 to 100. The chosen one is reported as a conditional or a loop (the type given).
	/// </summary>
	public class ConditionalsControl : BaseConditionalsControl
	{
		private readonly Driver m_driver;
		private readonly RadioButton radioOn;
		private readonly RadioButton radioOff;
		private readonly RadioButton radioLevel;
		private readonly ComboBox comboLogic;
		private readonly NumericUpDown numericLevel;

		public ConditionalsControl(Driver driver, CodeItemType type)
			: base(type)
		{
			m_driver = driver;

			radioOn = NewRadio("radioOn", Conditional.ON, "On", 8);
			radioOff = NewRadio("radioOff", Conditional.OFF, "Off", 32);
			radioLevel = NewRadio("radioLevel", Conditional.LEVEL, "Level", 56);
			comboLogic = new ComboBox();
			comboLogic.Name = "comboLogic";
			comboLogic.DropDownStyle = ComboBoxStyle.DropDownList;
			comboLogic.Location = new Point(96, 56);
			comboLogic.Size = new Size(56, 21);
			comboLogic.Tag = Conditional.LEVEL.ToString();
			numericLevel = new NumericUpDown();
			numericLevel.Name = "numericLevel";
			numericLevel.Minimum = Driver.c_LightMinLevel;
			numericLevel.Maximum = Driver.c_LightMaxLevel;
			numericLevel.Location = new Point(160, 56);
			numericLevel.Size = new Size(56, 20);
			numericLevel.Tag = Conditional.LEVEL.ToString();
			Controls.Add(comboLogic);
			Controls.Add(numericLevel);
			BackColor = Color.White;
			Name = "ConditionalsControl";
			Size = new Size(240, 88);

			m_AllConditionsInfo[Conditional.ON.ToString()] = new StandardConditionalInfo((int)Conditional.ON, Conditional.ON.ToString(), "the NAME is on", radioOn);
			m_AllConditionsInfo[Conditional.OFF.ToString()] = new StandardConditionalInfo((int)Conditional.OFF, Conditional.OFF.ToString(), "the NAME is off", radioOff);
			m_AllConditionsInfo[Conditional.LEVEL.ToString()] = new UpDownNumericCompareConditionalInfo((int)Conditional.LEVEL, Conditional.LEVEL.ToString(),
				"the level of the NAME is LOGIC INTEGER", radioLevel, "LEVEL", comboLogic, numericLevel);
			comboLogic.SelectedIndexChanged += RenewDisplay;
			numericLevel.ValueChanged += RenewDisplay;

			// A light that cannot be dimmed only knows on and off.
			if (m_driver.HasCapability("set_level") && !bool.Parse(m_driver.GetCapability("set_level")))
			{
				radioLevel.Enabled = comboLogic.Enabled = numericLevel.Enabled = false;
			}
			Load += ConditionalsControl_Load;
		}

		/// <summary>
		/// On is chosen when the page opens, so the host has a conditional at once.
		/// </summary>
		private void ConditionalsControl_Load(object sender, EventArgs e)
		{
			CurConditional = m_AllConditionsInfo[Conditional.ON.ToString()];
			m_InitializationComplete = true;
			UpdateConditionalsControlItem();
		}

		private RadioButton NewRadio(string name, Conditional conditional, string text, int top)
		{
			RadioButton radio = new RadioButton();
			radio.Name = name;
			radio.Tag = conditional.ToString();
			radio.Text = text;
			radio.Location = new Point(8, top);
			radio.Size = new Size(80, 20);
			radio.CheckedChanged += delegate(object sender, EventArgs e)
			{
				if (radio.Checked)
					RenewDisplay(sender, e);
			};
			Controls.Add(radio);
			return radio;
		}
	}
}
