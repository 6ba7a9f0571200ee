namespace Quasario.Client
{
	/// <summary>
	/// A room's room bindings as devices: which device the room selects video from, audio from,
	/// sets the volume with and shows on-screen menus of (BindingManager: room bindings 1 to 6).
	/// Setting one binds the room binding to the device's first output of its class (null
	/// unbinds it), through the Director.
	/// </summary>
	public partial class Room
	{
		public Device VideoSelectionDevice
		{
			get { return RoomDevice(1); }
			set { SetRoomDevice(1, value, "VIDEO_SELECTION"); }
		}

		public Device AudioSelectionDevice
		{
			get { return RoomDevice(2); }
			set { SetRoomDevice(2, value, "AUDIO_SELECTION"); }
		}

		public Device VideoAudioSelectionDevice
		{
			get { return RoomDevice(3); }
			set { SetRoomDevice(3, value, "AUDIO_SELECTION"); }
		}

		public Device VideoAudioVolumeDevice
		{
			get { return RoomDevice(4); }
			set { SetRoomDevice(4, value, "AUDIO_VOLUME"); }
		}

		public Device AudioVolumeDevice
		{
			get { return RoomDevice(5); }
			set { SetRoomDevice(5, value, "AUDIO_VOLUME"); }
		}

		public Device OnScreenSelectionDevice
		{
			get { return RoomDevice(6); }
			set { SetRoomDevice(6, value, "ONSCREEN_SELECTION"); }
		}

		private Device RoomDevice(int bindingId)
		{
			return Manager.System.BindingManager.GetRoomDeviceBindingByID(ID, bindingId);
		}

		private void SetRoomDevice(int bindingId, Device device, string bindingClass)
		{
			Manager.System.BindingManager.SetRoomDeviceBinding(ID, bindingId, device, bindingClass);
		}
	}
}
