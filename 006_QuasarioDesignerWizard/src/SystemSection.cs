/*
 * Supplies the page order for the system part of a setup wizard and keeps the wizard's shared
 * answers in static state. SystemSection always starts at LocationInfoPage and steps through
 * SystemInfoPage and RoomsPage, then reads the SystemInformation flags in WizardState to decide
 * whether the multi-room audio and audio switch pages follow. WizardState also stores per-room and
 * per-device answers in hashtables keyed by the Room and Device objects. Its static constructor
 * queries the project through C4System.Instance, so that project must be reachable before
 * WizardState is first touched.
 */
using System.Collections;
using System.ComponentModel;

using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Wizard
{
	public class SystemSection : DesignerWizardSection
	{
		public SystemSection(WizardForm wizard) : base(wizard, true, false)
		{
			this.BackgroundImage = "Quasario.Designer.Wizard.resources.screen_system.png";
			this.ButtonNormalImage = "Quasario.Designer.Wizard.resources.btn_system.png";
			this.ButtonHotImage = "Quasario.Designer.Wizard.resources.btn_system_2.png";
			this.ButtonPressedImage = "Quasario.Designer.Wizard.resources.btn_system_3.png";
			this.ButtonCheckedImage = "Quasario.Designer.Wizard.resources.btn_system_4.png";
			this.ButtonDisabledImage = "Quasario.Designer.Wizard.resources.btn_system_5.png";
		}

		protected override WizardPage OnGetFirstPage()
		{
			LocationInfoPage result = new LocationInfoPage();
			
			return result;
		}

		/// <summary>
		/// Returns null when no branch assigns a page. For example, from RoomsPage with
		/// MultiRoomAudio false the result stays null whatever TempControl holds.
		/// </summary>
		protected override WizardPage OnGetNextPage(WizardPage currentPage)
		{
			WizardPage result = null;
			
			// Compares exact runtime types, so a subclass of any listed page matches no branch and
			// yields null.
			if (currentPage.GetType() == typeof(LocationInfoPage))
			{
				result = new SystemInfoPage();
			}
			else if (currentPage.GetType() == typeof(SystemInfoPage))
			{
				result = new RoomsPage();
			}
			else if (currentPage.GetType() == typeof(RoomsPage))
			{
				if (WizardState.SystemInformation.MultiRoomAudio)
				{
					result = new MultiRoomAudioInfoPage();
				}
				else if (WizardState.SystemInformation.TempControl)
				{
				}
			}
			else if (currentPage.GetType() == typeof(MultiRoomAudioInfoPage))
			{
				// SwitchedMultiRoomAudio is preset by WizardState's static constructor when a
				// switch device already exists, so by default this path follows the project's
				// devices.
				if (WizardState.SystemInformation.SwitchedMultiRoomAudio)
				{
					result = new AudioSwitchPage();
				}
				else if (WizardState.SystemInformation.TempControl)
				{
				}
			}
			else if (currentPage.GetType() == typeof(AudioSwitchPage))
			{
				if (WizardState.SystemInformation.TempControl)
				{
				}
			}
	
			return result;
		}
	}

	public class WizardState
	{
		static internal string[] TemperatureDeviceTypes = { "thermostat" };
		/// <summary>
		/// The switch type string here is also written out literally in HasAudioSwitch and
		/// AudioSwitch.
		/// </summary>
		static internal string[] MultiRoomAudioDeviceTypes = { "meldero", "avswitch_ip_quasario" };

		/// <summary>
		/// Hashtable lookups use the key's Equals and GetHashCode. The getters return null for a
		/// null key, but the setters pass null straight to the indexer, which throws.
		/// </summary>
		static Hashtable m_roomInformation = new Hashtable();
		static Hashtable m_avBindingInfo = new Hashtable();

		static public SystemInformation SystemInformation = new SystemInformation();

		/// <summary>
		/// Runs once per process and sets exactly one of SwitchedMultiRoomAudio or
		/// DigitalMultiRoomAudio to true.
		/// </summary>
		static WizardState()
		{
			if (HasAudioSwitch)
			{
				SystemInformation.SwitchedMultiRoomAudio = true;
			}
			else
			{
				SystemInformation.DigitalMultiRoomAudio = true;
			}
		}

		static public RoomInformation GetRoomInformation(Room room)
		{
			RoomInformation result = null;
			
			if (room != null)
			{
				result = m_roomInformation[room] as RoomInformation;
			}
			
			return result;
		}
		
		static public void SetRoomInformation(Room room, RoomInformation info)
		{
			m_roomInformation[room] = info;
		}

		static public AVBindingInformation GetAVBindingInformation(Device device)
		{
			AVBindingInformation result = null;
			
			if (device != null)
			{
				result = m_avBindingInfo[device] as AVBindingInformation;
			}
			
			return result;
		}
		
		static public void SetAVBindingInformation(Device device, AVBindingInformation info)
		{
			m_avBindingInfo[device] = info;
		}
		
		static public bool HasAudioSwitch
		{
			get
			{
				// Queries the project on every read, so the result reflects devices added since
				// the previous read.
				return (C4System.Instance.ItemManager.GetDevicesOfType(new string[] {"avswitch_ip_quasario"}).Count > 0);
			}
		}
		
		static public Device AudioSwitch
		{
			get
			{
				Device result = null;

				ArrayList switchDevices = C4System.Instance.ItemManager.GetDevicesOfType(new string[] {"avswitch_ip_quasario"});
				if (switchDevices.Count > 0)
				{
					// Get the first one in the list since wizard does not allow
					// more than one audio switch - this saves creating an instance
					// of the device multiple times
					result = switchDevices[0] as Device;
				}
				else
				{
					// Get the next available project room
					Room avRoom = null;
					// Uses rooms directly under the system root first. Only when none exist does
					// it walk the first site, building and floor, adding each missing level, so an
					// empty project gains one of each.
					ArrayList rooms = C4System.Instance.ItemManager.GetRoomsInItem(C4System.Instance.SystemRoot);
					if (rooms.Count > 0)
					{
						avRoom = rooms[0] as Room;
					}
					else
					{
						Site autoSite;
						if (C4System.Instance.SystemRoot.Sites.Count > 0)
						{
							autoSite = C4System.Instance.SystemRoot.Sites[0];
						}
						else
						{
							autoSite = C4System.Instance.ItemManager.AddSite();
						}

						Building autoBuilding;
						if (autoSite.Buildings.Count > 0)
						{
							autoBuilding = autoSite.Buildings[0];
						}
						else
						{
							autoBuilding = C4System.Instance.ItemManager.AddBuilding(autoSite);
						}

						Floor autoFloor;
						if (autoBuilding.Floors.Count > 0)
						{
							autoFloor = autoBuilding.Floors[0];
						}
						else
						{
							autoFloor = C4System.Instance.ItemManager.AddFloor(autoBuilding);
						}

						if (autoFloor.Rooms.Count > 0)
						{
							avRoom = autoFloor.Rooms[0];
						}
						else
						{
							avRoom = C4System.Instance.ItemManager.AddRoom(autoFloor);
						}
					}

					// Reading this property changes the project when no switch exists: it may add
					// location items and then adds a device built from this config file.
					ConfigInfo switchInfo = C4System.Instance.ConfigDataManager.GetConfigInfoByFilename("avswitch_ip_quasario.c4i");
					result = C4System.Instance.ItemManager.AddDevice(avRoom, switchInfo);
				}
				
				return result;
			}
		}
    }

	public class SystemInformation
	{
		public bool Video;
		public bool MultiRoomAudio;
		public bool Lighting;
		public bool TempControl;
		public bool Motorization;
		public bool Sensors;

		/// <summary>
		/// These three flags describe the kind of multi-room audio. Only SwitchedMultiRoomAudio is
		/// read by the page order above.
		/// </summary>
		public bool SwitchedMultiRoomAudio;
		public bool ReceiverMultiRoomAudio;
		public bool DigitalMultiRoomAudio;
	}

	public class RoomInformation
	{
		public bool AudioVideo;
		public bool UI;
		public bool Audio;
		public bool Lighting;
		public bool Motorization;
		public bool Sensors;
		public bool Control;
	}

	public class AVBinding
	{
		public ProviderBinding Audio;
		public ProviderBinding Video;
	}
	
	public class AVBindingInformation
	{
		public ArrayList ConsumerDevices;
		public Device CurrentDevice;
		/// <summary>
		/// CurrentDevice and CurrentBinding sit beside the two lists without any link enforced
		/// here. Whoever fills this object must keep them consistent.
		/// </summary>
		public ArrayList ProviderBindings;
		public AVBinding CurrentBinding;
	}
}
