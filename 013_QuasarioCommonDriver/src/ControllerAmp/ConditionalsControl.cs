// The conditionals (and loops) page of amplifier controllers (Quasario.Common.Driver.ControllerAmp.ConditionalsControl).
using System;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace Quasario.Common.Driver.ControllerAmp
{
	/// <summary>
	/// Tests of one amplifier output: a level (volume, bass, treble, balance, maximum volume,
	/// subwoofer offset) against a value, an on/off state (loudness, mute, mono sum, virtual
	/// surround, volume normalization), the current input, or audio/video sensing. The chosen
	/// test is reported through CodeItemChanged with the page's type (conditional or loop).
	/// </summary>
	public class ConditionalsControl : UserControl, ICodeItemControl
	{
		public event CodeItemChangedEventHandler CodeItemChanged;

		private readonly ControllerAmpBase m_driver;
		private readonly CodeItemType m_type;
		private readonly ComboBox m_output;
		private readonly ComboBox m_test;
		private readonly ComboBox m_logic;
		private readonly NumericUpDown m_value;
		private readonly ComboBox m_input;
		private bool m_loaded;

		private enum Kind { Level, OnOff, Input, Sensing }

		private class Test
		{
			public readonly string Text;
			public readonly string Name;
			public readonly int FirstId;
			public readonly Kind Kind;

			public Test(string text, string name, int firstId, Kind kind)
			{
				Text = text;
				Name = name;
				FirstId = firstId;
				Kind = kind;
			}

			public override string ToString()
			{
				return Text;
			}
		}

		private static readonly string[] s_logicText = { ">", "<", ">=", "<=", "=", "!=" };
		private static readonly string[] s_logicName = { "GT", "LT", "GTE", "LTE", "EQ", "NEQ" };

		public ConditionalsControl(ControllerAmpBase driver, CodeItemType type)
		{
			m_driver = driver;
			m_type = type;
			BackColor = System.Drawing.Color.White;
			Size = new System.Drawing.Size(420, 160);

			Controls.Add(new Label { Text = "Output:", Left = 12, Top = 16, Width = 70 });
			m_output = new ComboBox { Name = "m_output", Left = 88, Top = 12, Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
			Controls.Add(new Label { Text = "Test:", Left = 12, Top = 48, Width = 70 });
			m_test = new ComboBox { Name = "m_test", Left = 88, Top = 44, Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
			m_logic = new ComboBox { Name = "m_logic", Left = 88, Top = 76, Width = 60, DropDownStyle = ComboBoxStyle.DropDownList };
			m_logic.Items.AddRange(s_logicText);
			m_logic.SelectedIndex = 4;
			m_value = new NumericUpDown { Name = "m_value", Left = 156, Top = 76, Width = 70, Minimum = -100, Maximum = 100 };
			m_input = new ComboBox { Name = "m_input", Left = 88, Top = 76, Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
			Controls.AddRange(new Control[] { m_output, m_test, m_logic, m_value, m_input });

			m_test.Items.Add(new Test("Volume", "CURRENT_VOLUME", (int)Conditional.CURRENT_VOLUME_GT, Kind.Level));
			m_test.Items.Add(new Test("Bass", "CURRENT_BASS", (int)Conditional.CURRENT_BASS_GT, Kind.Level));
			m_test.Items.Add(new Test("Treble", "CURRENT_TREBLE", (int)Conditional.CURRENT_TREBLE_GT, Kind.Level));
			m_test.Items.Add(new Test("Balance", "CURRENT_BALANCE", (int)Conditional.CURRENT_BALANCE_GT, Kind.Level));
			m_test.Items.Add(new Test("Maximum volume", "CURRENT_MAXVOLUME", (int)Conditional.CURRENT_MAXVOLUME_GT, Kind.Level));
			m_test.Items.Add(new Test("Input gain", "CURRENT_INPUTGAIN", (int)Conditional.CURRENT_INPUTGAIN_GT, Kind.Level));
			if (driver.HasSubwooferVolumeOffset)
				m_test.Items.Add(new Test("Subwoofer volume offset", "CURRENT_SUBVOLOFFSET", (int)Conditional.CURRENT_SUBVOLOFFSET_GT, Kind.Level));
			m_test.Items.Add(new Test("Loudness", "LOUDNESS_IS", (int)Conditional.LOUDNESS_IS_ON, Kind.OnOff));
			m_test.Items.Add(new Test("Mute", "MUTE_IS", (int)Conditional.MUTE_IS_ON, Kind.OnOff));
			m_test.Items.Add(new Test("Mono sum", "MONOSUM_IS", (int)Conditional.MONOSUM_IS_ON, Kind.OnOff));
			if (driver.HasVirtualSurround)
				m_test.Items.Add(new Test("Virtual surround", "VIRTUALSURROUND_IS", (int)Conditional.VIRTUALSURROUND_IS_ON, Kind.OnOff));
			if (driver.HasVolumeNormalization)
				m_test.Items.Add(new Test("Volume normalization", "VOLUMENORM_IS", (int)Conditional.VOLUMENORM_IS_ON, Kind.OnOff));
			m_test.Items.Add(new Test("Current input", "CURRENT_INPUT", (int)Conditional.CURRENT_INPUT_EQUAL, Kind.Input));
			m_test.Items.Add(new Test("Sensing audio", "SENSING_AUDIO", (int)Conditional.IS_SENSING_AUDIO, Kind.Sensing));
			m_test.Items.Add(new Test("Sensing video", "SENSING_VIDEO", (int)Conditional.IS_SENSING_VIDEO, Kind.Sensing));

			m_output.SelectedIndexChanged += OnChanged;
			m_test.SelectedIndexChanged += OnChanged;
			m_logic.SelectedIndexChanged += OnChanged;
			m_value.ValueChanged += OnChanged;
			m_input.SelectedIndexChanged += OnChanged;
			Load += OnLoad;
		}

		private void OnLoad(object sender, EventArgs e)
		{
			m_driver.CheckInitialization();
			for (int i = 0; i < m_driver.AudioOutputCount; i++)
				m_output.Items.Add(m_driver.GetAudioOutputName(i));
			for (int i = 0; i < m_driver.AudioInputCount; i++)
				m_input.Items.Add(m_driver.GetInputName(i));
			if (m_output.Items.Count > 0)
				m_output.SelectedIndex = 0;
			if (m_input.Items.Count > 0)
				m_input.SelectedIndex = 0;
			m_loaded = true;
			m_test.SelectedIndex = 0;
		}

		private void OnChanged(object sender, EventArgs e)
		{
			Test test = m_test.SelectedItem as Test;
			if (test == null)
				return;
			m_logic.Visible = test.Kind != Kind.Input;
			m_logic.Left = 88;
			m_value.Visible = test.Kind == Kind.Level;
			m_input.Visible = test.Kind == Kind.Input;
			if (test.Kind == Kind.OnOff || test.Kind == Kind.Sensing)
			{
				if (m_logic.Items.Count != 2 || (string)m_logic.Items[0] != "is")
				{
					m_logic.Items.Clear();
					m_logic.Items.AddRange(new object[] { "is", "is not" });
					m_logic.SelectedIndex = 0;
				}
			}
			else if (m_logic.Items.Count != s_logicText.Length)
			{
				m_logic.Items.Clear();
				m_logic.Items.AddRange(s_logicText);
				m_logic.SelectedIndex = 4;
			}
			if (m_loaded)
				Report(test);
		}

		private void Report(Test test)
		{
			if (m_output.SelectedIndex < 0 || CodeItemChanged == null)
				return;
			string output = (string)m_output.SelectedItem;
			int logic = Math.Max(0, m_logic.SelectedIndex);
			string name;
			int id;
			string text;
			string value = null;
			switch (test.Kind)
			{
				case Kind.Level:
					name = test.Name + "_" + s_logicName[logic];
					id = test.FirstId + logic;
					value = ((int)m_value.Value).ToString();
					text = test.Text + " of " + output + " on NAME is " + s_logicText[logic] + " " + value;
					break;
				case Kind.Input:
					name = test.Name + "_EQUAL";
					id = test.FirstId;
					value = Math.Max(0, m_input.SelectedIndex).ToString();
					text = "Current input of " + output + " on NAME is " + m_input.SelectedItem;
					break;
				case Kind.OnOff:
					name = test.Name + (logic == 0 ? "_ON" : "_OFF");
					id = test.FirstId + logic;
					text = test.Text + " of " + output + " on NAME is " + (logic == 0 ? "on" : "off");
					break;
				default:
					name = (logic == 0 ? "IS_" : "NOT_") + test.Name;
					id = test.FirstId + logic;
					text = "NAME " + (logic == 0 ? "is" : "is not") + " " + test.Text.ToLower() + " on " + output;
					break;
			}
			DriverConditional cond = new DriverConditional(id, name, text);
			cond.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputAudioBinding(m_output.SelectedIndex).ToString());
			if (value != null)
				cond.AddStaticParameter("VALUE", "INTEGER", value);
			CodeItemChanged(m_type, text, cond.Data);
		}
	}
}
