/*
 * Holds plain data for intercom devices and for named groups of them. IntercomDevice keeps a
 * device's state, id, volume and feature flags as given to its constructor, and labels itself as
 * "Room->Name". IntercomGroup pairs a name and id with an ArrayList of devices that callers can
 * read or replace through the devices property. Both types return Text from ToString, so anything
 * that formats them that way shows these labels.
 */
using System.Collections;
using System.Windows.Forms;

namespace calvilio
{
	public class IntercomDevice 
	{
		/// <summary>
		/// Name and room are only read back through Name and Room, and both feed the Text label.
		/// </summary>
		private string m_deviceName;
		private string m_roomName;
		/// <summary>
		/// These public fields have no validation, and callers write them directly.
		/// </summary>
		public int m_currentState;
		public int m_idDevice;
		public int m_speakerVol;
		public bool m_excludeFromNav;
		public bool m_ringtonDoorbell;
		public bool m_dndMode;
		public bool m_autoAsnwer;
		public bool m_videoMode;
		public bool m_monitorMode;
		public bool m_hasCamera;
		public bool m_isDoorstation;
		public bool m_3rdParty;


		//Constructors
		public IntercomDevice(int currentState, int idDevice, string deviceName, string roomName, 
			int speakerVol, bool excludeFromNav, bool ringtonDoorbell, bool dndMode, 
			bool autoAnswer, bool videoMode, bool monitorMode, bool hasCamera, bool isDoorstation, bool is3rdParty) 
		{
			this.m_currentState = currentState;
			this.m_idDevice = idDevice;
			this.m_deviceName = deviceName;
			this.m_roomName = roomName;
			this.m_speakerVol = speakerVol;
			this.m_excludeFromNav = excludeFromNav;
			this.m_ringtonDoorbell = ringtonDoorbell;
			this.m_dndMode = dndMode;
			this.m_autoAsnwer = autoAnswer;
			this.m_videoMode = videoMode;
			this.m_monitorMode = monitorMode;
			this.m_hasCamera = hasCamera;
			this.m_isDoorstation = isDoorstation;
			this.m_3rdParty = is3rdParty;
		}

		/// <summary>
		/// The shorter overload sets m_isDoorstation and m_3rdParty to false and never assigns
		/// m_hasCamera, so it keeps the bool default of false.
		/// </summary>
		public IntercomDevice(int currentState, int idDevice, string deviceName, string roomName,
			int speakerVol, bool excludeFromNav, bool ringtonDoorbell, bool dndMode,
			bool autoAnswer, bool videoMode, bool monitorMode)
		{
			this.m_currentState = currentState;
			this.m_idDevice = idDevice;
			this.m_deviceName = deviceName;
			this.m_roomName = roomName;
			this.m_speakerVol = speakerVol;
			this.m_excludeFromNav = excludeFromNav;
			this.m_ringtonDoorbell = ringtonDoorbell;
			this.m_dndMode = dndMode;
			this.m_autoAsnwer = autoAnswer;
			this.m_videoMode = videoMode;
			this.m_monitorMode = monitorMode;
			this.m_isDoorstation = false;
			this.m_3rdParty = false;
		}

		public override string ToString ()
		{
			return this.Text;
		}

		public string Text 
		{
			get 
			{ 
				// For example, room "Kitchen" and name "Door" give "Kitchen->Door", and a null
				// part concatenates as an empty string.
				return this.Room + "->" + this.Name; 
			}
		}

		public string Name 
		{
			get { return this.m_deviceName; }

		}

		public string Room 
		{
			get { return this.m_roomName; }
		}
	}

	public class IntercomGroup 
	{
		private string m_groupName;
		private int m_groupId;
		/// <summary>
		/// The list reference is stored as passed, so later changes made through the caller's
		/// reference also appear here.
		/// </summary>
		private ArrayList m_devices;


		public IntercomGroup(string name, int id, ArrayList devices) 
		{
			this.m_groupName = name;
			this.m_groupId = id;
			this.m_devices = devices;
		}

		public override string ToString()
		{
			return this.Text;
		}

		public string Text 
		{
			get { return this.m_groupName; }
		}

		public int groupId 
		{
			get { return this.m_groupId; }
		}

		public ArrayList devices 
		{
			get { return this.m_devices; }
			// The setter swaps in a whole new list rather than editing the current one.
			set { this.m_devices = value; }
		}
	}
}
