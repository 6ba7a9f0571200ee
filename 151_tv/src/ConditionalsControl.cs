// The TV's conditionals and loops page (Driver.ConditionalsControl, Driver.LoopsControl).
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace tv
{
	/// <summary>
	/// One radio button per TV conditional (Conditional): power, mute and loudness as they are,
	/// channel, volume, bass, treble and balance compared with a number, the input chosen from the
	/// TV's audio/video inputs. The chosen one is reported as a conditional or a loop (the type
	/// given).
	/// </summary>
	public class ConditionalsControl : BaseConditionalsControl
	{
		private readonly Driver m_driver;
		private int m_top = 8;

		public ConditionalsControl(Driver driver, CodeItemType type)
			: base(type)
		{
			m_driver = driver;
			Name = "ConditionalsControl";

			AddStandard(Conditional.IS_ON, "the NAME is on");
			AddStandard(Conditional.IS_OFF, "the NAME is off");
			AddCompare(Conditional.LAST_CHANNEL, "the last channel on the NAME is LOGIC INTEGER", "CHANNEL", 0, 9999, m_driver.DiscreteChannelSelect || m_driver.ChannelUpDown);
			AddCompare(Conditional.CURRENT_VOLUME_LEVEL, "the current volume level on the NAME is LOGIC INTEGER", "LEVEL", 0, 100, m_driver.DiscreteVolume || m_driver.UpDownVolume);
			AddInput();
			AddCompare(Conditional.CURRENT_BASS_LEVEL, "the current bass level on the NAME is LOGIC INTEGER", "LEVEL", -100, 100, m_driver.DiscreteBass || m_driver.BassUpDown);
			AddCompare(Conditional.CURRENT_TREBLE_LEVEL, "the current treble level on the NAME is LOGIC INTEGER", "LEVEL", -100, 100, m_driver.DiscreteTreble || m_driver.TrebleUpDown);
			AddCompare(Conditional.CURRENT_BALANCE, "the current balance on the NAME is LOGIC INTEGER", "LEVEL", -100, 100, m_driver.DiscreteBalance || m_driver.BalanceUpDown);
			AddStandard(Conditional.IS_LOUDNESS, "the loudness on the NAME is on").MyRadioButton.Enabled = m_driver.DiscreteLoudness || m_driver.ToggleLoudness;
			AddStandard(Conditional.IS_MUTE, "the NAME is muted").MyRadioButton.Enabled = m_driver.DiscreteMute || m_driver.ToggleMute;
			AddStandard(Conditional.IS_MUTE_OFF, "the NAME is not muted").MyRadioButton.Enabled = m_driver.DiscreteMute || m_driver.ToggleMute;

			Size = new Size(420, m_top + 8);
			Load += ConditionalsControl_Load;
		}

		/// <summary>
		/// Power on is chosen when the page opens, so the host has a conditional at once.
		/// </summary>
		private void ConditionalsControl_Load(object sender, EventArgs e)
		{
			CurConditional = m_AllConditionsInfo[Conditional.IS_ON.ToString()];
			m_InitializationComplete = true;
			UpdateConditionalsControlItem();
		}

		private RadioButton AddRadio(Conditional conditional, string text, int width)
		{
			RadioButton radio = new RadioButton();
			radio.Name = "radio" + conditional;
			radio.Tag = conditional.ToString();
			// Compared rows are labelled without their test, which the row's own controls give.
			radio.Text = text.Replace("NAME", m_driver.Name).Replace(" is LOGIC INTEGER", "").Replace(" is INTEGER", "");
			radio.Location = new Point(8, m_top);
			radio.Size = new Size(width, 20);
			radio.CheckedChanged += delegate(object sender, EventArgs e)
			{
				if (radio.Checked)
					RenewDisplay(sender, e);
			};
			Controls.Add(radio);
			return radio;
		}

		private BaseConditionalInfo AddStandard(Conditional conditional, string description)
		{
			BaseConditionalInfo info = new StandardConditionalInfo((int)conditional, conditional.ToString(), description, AddRadio(conditional, description, 400));
			m_AllConditionsInfo[conditional.ToString()] = info;
			m_top += 24;
			return info;
		}

		private void AddCompare(Conditional conditional, string description, string paramName, int minimum, int maximum, bool enabled)
		{
			RadioButton radio = AddRadio(conditional, description, 260);
			ComboBox logic = new ComboBox();
			logic.DropDownStyle = ComboBoxStyle.DropDownList;
			logic.Location = new Point(272, m_top);
			logic.Size = new Size(56, 21);
			logic.Tag = radio.Tag;
			NumericUpDown value = new NumericUpDown();
			value.Minimum = minimum;
			value.Maximum = maximum;
			value.Location = new Point(336, m_top);
			value.Size = new Size(64, 20);
			value.Tag = radio.Tag;
			Controls.Add(logic);
			Controls.Add(value);
			m_AllConditionsInfo[conditional.ToString()] = new UpDownNumericCompareConditionalInfo((int)conditional, conditional.ToString(), description, radio, paramName, logic, value);
			logic.SelectedIndexChanged += RenewDisplay;
			value.ValueChanged += RenewDisplay;
			radio.Enabled = logic.Enabled = value.Enabled = enabled;
			m_top += 24;
		}

		/// <summary>
		/// The current input, one of the TV's audio/video inputs; the input's binding ID is tested.
		/// </summary>
		private void AddInput()
		{
			RadioButton radio = AddRadio(Conditional.CURRENT_INPUT, "the current input on the NAME is INTEGER", 260);
			ComboBox inputs = new ComboBox();
			inputs.DropDownStyle = ComboBoxStyle.DropDownList;
			inputs.Location = new Point(272, m_top);
			inputs.Size = new Size(128, 21);
			inputs.Tag = radio.Tag;
			foreach (DriverConnection input in m_driver.GetInputs(ConnectionType.AUDIO_VIDEO))
			{
				inputs.Items.Add(input);
			}
			if (inputs.Items.Count > 0)
			{
				inputs.SelectedIndex = 0;
			}
			Controls.Add(inputs);
			m_AllConditionsInfo[Conditional.CURRENT_INPUT.ToString()] = new InputConditionalInfo(radio, inputs);
			inputs.SelectedIndexChanged += RenewDisplay;
			radio.Enabled = inputs.Enabled = inputs.Items.Count > 0 && (m_driver.DiscreteInputSelect || m_driver.ToadInputSelect);
			m_top += 24;
		}

		private class InputConditionalInfo : DropDownConditionalInfo
		{
			public InputConditionalInfo(RadioButton radio, ComboBox inputs)
				: base((int)Conditional.CURRENT_INPUT, Conditional.CURRENT_INPUT.ToString(), "the current input on the NAME is INTEGER", radio, "INPUT", inputs)
			{
			}

			public override string ParamValueDisplay
			{
				get { return m_MyComboBox.SelectedItem != null ? ((DriverConnection)m_MyComboBox.SelectedItem).Name : ""; }
			}

			public override string ParamValue
			{
				get { return m_MyComboBox.SelectedItem != null ? ((DriverConnection)m_MyComboBox.SelectedItem).ID.ToString() : ""; }
			}
		}
	}
}
