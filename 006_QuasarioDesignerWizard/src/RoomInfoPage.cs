// The room page of the designer wizard; RoomsSection walks each room's feature pages from the
// RoomInformation this page saves.
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Wizard
{
	/// <summary>
	/// Asks what a room holds. Each answer is offered only when the home has that kind of device
	/// (SystemInfoPage's answers in WizardState.SystemInformation); controllers and user interfaces
	/// are always offered. The answers are kept in WizardState for RoomsSection.
	/// </summary>
	public class RoomInfoPage : WizardPage
	{
		private Room m_room;
		private CheckBox m_controlCheckBox;
		private CheckBox m_uiCheckBox;
		private CheckBox m_avCheckBox;
		private CheckBox m_audioCheckBox;
		private CheckBox m_lightingCheckBox;
		private CheckBox m_sensorsCheckBox;
		private CheckBox m_motorCheckBox;

		public RoomInfoPage(Room room)
		{
			m_room = room;

			InitializeComponent();

			Heading = string.Format("{0}: What types of devices are in this room?", room.Name);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.m_controlCheckBox = NewCheckBox("m_controlCheckBox", "Controllers", 104, 1);
			this.m_uiCheckBox = NewCheckBox("m_uiCheckBox", "User Interfaces", 144, 2);
			this.m_avCheckBox = NewCheckBox("m_avCheckBox", "Home Theater", 184, 3);
			this.m_audioCheckBox = NewCheckBox("m_audioCheckBox", "Multi-Room Audio", 224, 4);
			this.m_lightingCheckBox = NewCheckBox("m_lightingCheckBox", "Lighting", 264, 5);
			this.m_sensorsCheckBox = NewCheckBox("m_sensorsCheckBox", "Sensors", 304, 6);
			this.m_motorCheckBox = NewCheckBox("m_motorCheckBox", "Motorization", 344, 7);
			this.Name = "RoomInfoPage";
			this.ResumeLayout(false);
		}

		private CheckBox NewCheckBox(string name, string text, int top, int tabIndex)
		{
			CheckBox checkBox = new CheckBox();
			checkBox.BackColor = System.Drawing.Color.Transparent;
			checkBox.FlatStyle = FlatStyle.Flat;
			checkBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			checkBox.Location = new System.Drawing.Point(336, top);
			checkBox.Name = name;
			checkBox.Size = new System.Drawing.Size(200, 36);
			checkBox.TabIndex = tabIndex;
			checkBox.Text = text;
			this.Controls.Add(checkBox);
			return checkBox;
		}

		public override void OnBeforePageDisplayed()
		{
			SystemInformation system = WizardState.SystemInformation;
			m_avCheckBox.Enabled = system.Video;
			m_audioCheckBox.Enabled = system.MultiRoomAudio;
			m_lightingCheckBox.Enabled = system.Lighting;
			m_sensorsCheckBox.Enabled = system.Sensors;
			m_motorCheckBox.Enabled = system.Motorization;

			RoomInformation info = WizardState.GetRoomInformation(m_room);
			if (info != null)
			{
				// Answers given earlier for this room are shown again.
				m_controlCheckBox.Checked = info.Control;
				m_uiCheckBox.Checked = info.UI;
				m_avCheckBox.Checked = info.AudioVideo;
				m_audioCheckBox.Checked = info.Audio;
				m_lightingCheckBox.Checked = info.Lighting;
				m_sensorsCheckBox.Checked = info.Sensors;
				m_motorCheckBox.Checked = info.Motorization;
			}
			else
			{
				// The first time, the devices already in the room give the defaults.
				m_controlCheckBox.Checked = HasDevices("Controllers");
				m_uiCheckBox.Checked = HasDevices("User Interface");
				m_avCheckBox.Checked = HasDevices("Audio/Video");
				// Multi-room audio reaches every room unless the user says otherwise.
				m_audioCheckBox.Checked = m_audioCheckBox.Enabled;
				m_lightingCheckBox.Checked = HasDevices("Lighting");
				m_sensorsCheckBox.Checked = HasDevices("Sensors");
				m_motorCheckBox.Checked = HasDevices("Motorization");
			}

			base.OnBeforePageDisplayed();
		}

		private bool HasDevices(string category)
		{
			return C4System.Instance.ItemManager.GetDevicesFromCategoryInRoom(m_room, category).Count > 0;
		}

		public override bool OnValidateArguments(bool exiting)
		{
			// A disabled answer is never kept, so the room skips pages for kinds of device the
			// home does not have.
			RoomInformation info = new RoomInformation();
			info.Control = m_controlCheckBox.Checked;
			info.UI = m_uiCheckBox.Checked;
			info.AudioVideo = m_avCheckBox.Enabled && m_avCheckBox.Checked;
			info.Audio = m_audioCheckBox.Enabled && m_audioCheckBox.Checked;
			info.Lighting = m_lightingCheckBox.Enabled && m_lightingCheckBox.Checked;
			info.Sensors = m_sensorsCheckBox.Enabled && m_sensorsCheckBox.Checked;
			info.Motorization = m_motorCheckBox.Enabled && m_motorCheckBox.Checked;
			WizardState.SetRoomInformation(m_room, info);

			return base.OnValidateArguments(exiting);
		}
	}
}
