// The audio switch's output page of the designer wizard, which AudioVideoSection shows after
// AudioSwitchInputPage for the project's audio switch.
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Wizard
{
	/// <summary>
	/// One row per AUDIO_SELECTION output of the audio switch ("Output 1", "Output 2", ...), each
	/// with the room it plays in. Leaving the page binds each chosen room's audio selection and
	/// volume to its output, as SwitchedAudioPage does for one room.
	/// </summary>
	public class AudioSwitchOutputPage : WizardPage
	{
		private Device m_switch;
		private ArrayList m_outputs = new ArrayList();
		private ArrayList m_combos = new ArrayList();
		private Panel m_panel;

		public AudioSwitchOutputPage(Device audioSwitch)
		{
			m_switch = audioSwitch;

			InitializeComponent();

			Heading = string.Format("Which rooms do the outputs of the {0} {1} play in?", audioSwitch.Room.Name, audioSwitch.Name);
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
			this.Name = "AudioSwitchOutputPage";
			this.ResumeLayout(false);
		}

		public override void OnBeforePageDisplayed()
		{
			m_panel.Controls.Clear();
			m_outputs.Clear();
			m_combos.Clear();

			ArrayList rooms = C4System.Instance.ItemManager.GetRoomsInItem(C4System.Instance.SystemRoot);
			int i = 0;
			foreach (ProviderBinding output in C4System.Instance.BindingManager.GetProviderBindingsByClass(m_switch.ID, "AUDIO_SELECTION"))
			{
				Label label = new Label();
				label.BackColor = Color.Transparent;
				label.Font = new Font("Arial", 12F, FontStyle.Bold);
				label.Location = new Point(0, i * 32);
				label.Size = new Size(150, 24);
				label.Text = string.Format("Output {0}", i + 1);
				m_panel.Controls.Add(label);

				ComboBox combo = new ComboBox();
				combo.DropDownStyle = ComboBoxStyle.DropDownList;
				combo.Location = new Point(160, i * 32);
				combo.Size = new Size(260, 24);
				combo.Items.Add("(none)");
				combo.SelectedIndex = 0;
				foreach (Room room in rooms)
				{
					int index = combo.Items.Add(room);
					// The room already bound to this output is preselected.
					if (output.Consumers != null)
					{
						foreach (BoundBinding consumer in output.Consumers)
						{
							if (consumer.DeviceID == room.ID)
							{
								combo.SelectedIndex = index;
							}
						}
					}
				}
				m_panel.Controls.Add(combo);

				m_outputs.Add(output);
				m_combos.Add(combo);
				i++;
			}

			base.OnBeforePageDisplayed();
		}

		public override bool OnValidateArguments(bool exiting)
		{
			for (int i = 0; i < m_outputs.Count; i++)
			{
				ProviderBinding output = (ProviderBinding)m_outputs[i];
				Room room = ((ComboBox)m_combos[i]).SelectedItem as Room;
				if (room == null)
				{
					continue;
				}
				// Room binding 2 takes the audio selection and 5 the volume, as in SwitchedAudioPage.
				foreach (string s in output.Classes)
				{
					if (s == "AUDIO_SELECTION")
					{
						C4System.Instance.BindingManager.SetRoomDeviceBinding(room.ID, 2, output, s);
					}
					else if (s == "AUDIO_VOLUME")
					{
						C4System.Instance.BindingManager.SetRoomDeviceBinding(room.ID, 5, output, s);
					}
				}
			}
			return true;
		}
	}
}
