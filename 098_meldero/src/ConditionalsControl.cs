// The Conditionals and Loops page of the wall keypad, one choice per member of the part's
// Conditional list. The level conditions carry the comparison (ConditionLogic) and the level as
// their SETTING parameter.
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace meldero
{
	public class ConditionalsControl : UserControl, ICodeItemControl
	{
		private readonly Driver m_driver;
		private readonly CodeItemType m_type;
		private readonly ComboBox comboLogic = new ComboBox();
		private readonly NumericUpDown numericLevel = new NumericUpDown();
		private RadioButton m_current;

		public event CodeItemChangedEventHandler CodeItemChanged;

		// The shown comparisons and the names the conditions carry.
		private static readonly string[] s_symbols = { "=", "!=", "<", ">", "<=", ">=" };
		private static readonly string[] s_logic = { "EQUAL", "NOT_EQUAL", "LESS_THAN", "GREATER_THAN", "LESS_THAN_OR_EQUAL", "GREATER_THAN_OR_EQUAL" };

		public ConditionalsControl(Driver driver, CodeItemType type)
		{
			m_driver = driver;
			m_type = type;
			BackColor = Color.White;
			int top = 8;
			AddRadio(Conditional.ON, "radioClickOn", "the NAME Click state is ON", ref top);
			AddRadio(Conditional.OFF, "radioClickOff", "the NAME Click state is OFF", ref top);
			AddRadio(Conditional.BACKLIGHT_LEVEL, "radioBacklightLevel", "the NAME Backlight Level is LOGIC INTEGER%", ref top);
			AddRadio(Conditional.BACKLIGHT_PRESET_LEVEL, "radioBacklightPresetLevel", "the NAME Backlight Preset Level is LOGIC INTEGER%", ref top);
			AddRadio(Conditional.VOLUME_FOLLOW_ROOM_ON, "radioVolumeFollowsRoomOn", "the NAME Volume follows the room", ref top);
			AddRadio(Conditional.VOLUME_FOLLOW_ROOM_OFF, "radioVolumeFollowsRoomOff", "the NAME Volume does not follow the room", ref top);

			comboLogic.Name = "comboLogic";
			comboLogic.DropDownStyle = ComboBoxStyle.DropDownList;
			comboLogic.Items.AddRange(s_symbols);
			comboLogic.SelectedIndex = 0;
			comboLogic.Location = new Point(300, 56);
			comboLogic.Width = 50;
			comboLogic.SelectedIndexChanged += Value_Changed;
			numericLevel.Name = "numericLevel";
			numericLevel.Location = new Point(360, 56);
			numericLevel.Size = new Size(60, 20);
			numericLevel.ValueChanged += Value_Changed;
			Controls.Add(comboLogic);
			Controls.Add(numericLevel);
			Name = "ConditionalsControl";
			Size = new Size(440, top + 8);
		}

		private void AddRadio(Conditional conditional, string name, string description, ref int top)
		{
			RadioButton radio = new RadioButton();
			radio.Name = name;
			radio.Text = description.Replace("NAME", "").Replace("LOGIC INTEGER%", "...").Replace("  ", " ").Trim();
			radio.Tag = new DriverConditional((int)conditional, conditional.ToString(), description);
			radio.Location = new Point(8, top);
			radio.Size = new Size(280, 22);
			radio.Click += Radio_Click;
			Controls.Add(radio);
			top += 24;
		}

		private void Radio_Click(object sender, EventArgs e)
		{
			m_current = (RadioButton)sender;
			SendConditional();
		}

		// A changed comparison or level re-picks a level condition with it.
		private void Value_Changed(object sender, EventArgs e)
		{
			if (m_current != null)
				SendConditional();
		}

		private void SendConditional()
		{
			DriverConditional template = (DriverConditional)m_current.Tag;
			DriverConditional conditional = new DriverConditional(template.ID, template.Name, template.RawDescription);
			string text = (m_type == CodeItemType.Loop ? "While " : "If ") + conditional.RawDescription;
			if (text.Contains("LOGIC INTEGER"))
			{
				conditional.Condition = new ConditionLogic(s_logic[comboLogic.SelectedIndex]);
				conditional.AddStaticParameter("SETTING", "INTEGER", numericLevel.Value.ToString());
				text = text.Replace("LOGIC", comboLogic.SelectedItem.ToString()).Replace("INTEGER", numericLevel.Value.ToString());
			}
			if (CodeItemChanged != null)
				CodeItemChanged(m_type, text, conditional.Data);
		}
	}
}
