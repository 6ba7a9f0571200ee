// The audio switch's input page of the designer wizard, which AudioVideoSection shows first for the
// project's audio switch, in place of AVBindingInfoPage.
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Wizard
{
	/// <summary>
	/// One row per audio input of the audio switch, each with the audio output of another device
	/// that feeds it. Leaving the page binds each input to the output chosen, or unbinds it when
	/// "(none)" is chosen.
	/// </summary>
	public class AudioSwitchInputPage : WizardPage
	{
		/// <summary>
		/// A provider binding as listed in an input's combo box: "Room Device Output".
		/// </summary>
		private class OutputItem
		{
			public ProviderBinding Binding;

			public OutputItem(ProviderBinding binding)
			{
				Binding = binding;
			}

			public override string ToString()
			{
				Device device = Binding.Device as Device;
				return device != null && device.Room != null
					? string.Format("{0} {1} {2}", device.Room.Name, device.Name, Binding.Name)
					: string.Format("{0} {1}", Binding.Device != null ? Binding.Device.Name : "", Binding.Name);
			}
		}

		private Device m_switch;
		private ArrayList m_inputs = new ArrayList();
		private ArrayList m_combos = new ArrayList();
		private Panel m_panel;

		public AudioSwitchInputPage(Device audioSwitch)
		{
			m_switch = audioSwitch;

			InitializeComponent();

			Heading = string.Format("What is connected to the inputs of the {0} {1}?", audioSwitch.Room.Name, audioSwitch.Name);
		}

		private void InitializeComponent()
		{
			this.m_panel = new Panel();
			this.SuspendLayout();
			this.m_panel.AutoScroll = true;
			this.m_panel.BackColor = Color.Transparent;
			this.m_panel.Location = new Point(40, 104);
			this.m_panel.Name = "m_panel";
			this.m_panel.Size = new Size(460, 300);
			this.Controls.Add(this.m_panel);
			this.Name = "AudioSwitchInputPage";
			this.ResumeLayout(false);
		}

		public override void OnBeforePageDisplayed()
		{
			m_panel.Controls.Clear();
			m_inputs.Clear();
			m_combos.Clear();

			int row = 0;
			foreach (Quasario.Client.Binding binding in C4System.Instance.BindingManager.GetAVConsumerBindingsByDevice(m_switch.ID))
			{
				ConsumerBinding input = binding as ConsumerBinding;
				if (input == null || !input.IsAudio || input.Classes.Count == 0)
				{
					continue;
				}

				Label label = new Label();
				label.BackColor = Color.Transparent;
				label.Font = new Font("Arial", 12F, FontStyle.Bold);
				label.Location = new Point(0, row * 32);
				label.Size = new Size(150, 24);
				label.Text = input.Name;
				m_panel.Controls.Add(label);

				ComboBox combo = new ComboBox();
				combo.DropDownStyle = ComboBoxStyle.DropDownList;
				combo.Location = new Point(160, row * 32);
				combo.Size = new Size(280, 24);
				combo.Items.Add("(none)");
				combo.SelectedIndex = 0;
				// The outputs of other devices that share the input's class can feed it.
				foreach (ProviderBinding output in C4System.Instance.BindingManager.GetProviderBindingsByClass(input.Classes[0]))
				{
					if (output.DeviceID == m_switch.ID)
					{
						continue;
					}
					int index = combo.Items.Add(new OutputItem(output));
					if (input.Provider != null && input.Provider.DeviceID == output.DeviceID && input.Provider.ID == output.ID)
					{
						combo.SelectedIndex = index;
					}
				}
				m_panel.Controls.Add(combo);

				m_inputs.Add(input);
				m_combos.Add(combo);
				row++;
			}

			base.OnBeforePageDisplayed();
		}

		public override bool OnValidateArguments(bool exiting)
		{
			for (int i = 0; i < m_inputs.Count; i++)
			{
				ConsumerBinding input = (ConsumerBinding)m_inputs[i];
				OutputItem item = ((ComboBox)m_combos[i]).SelectedItem as OutputItem;
				string bindingClass = input.Classes[0];
				if (item != null)
				{
					// An input already fed by the chosen output is left as it is.
					if (input.Provider == null || input.Provider.DeviceID != item.Binding.DeviceID || input.Provider.ID != item.Binding.ID)
					{
						C4System.Instance.BindingManager.Bind(item.Binding.DeviceID, item.Binding.ID, input.DeviceID, input.ID, bindingClass);
					}
				}
				else if (input.Bound)
				{
					C4System.Instance.BindingManager.UnBind(input.DeviceID, input.ID, bindingClass);
				}
			}
			return true;
		}
	}
}
