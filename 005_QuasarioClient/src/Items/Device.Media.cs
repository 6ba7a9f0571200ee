using System.Windows.Forms;

using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// What a device's driver says about its media, for the media views.
	/// </summary>
	public partial class Device
	{
		/// <summary>
		/// The kinds of media the device holds; None without a driver.
		/// </summary>
		public MediaTypes MediaTypes
		{
			get { return Driver != null ? Driver.MediaTypes : MediaTypes.None; }
		}

		/// <summary>
		/// How many media (discs, slots) the device holds; 0 without a driver.
		/// </summary>
		public int MediaCount
		{
			get { return Driver != null ? Driver.MediaCount : 0; }
		}

		public bool CanIdentifyMedia
		{
			get { return Driver != null && Driver.CanIdentifyMedia; }
		}

		public bool HideInMedia
		{
			get { return Driver != null && Driver.HideInMedia; }
		}

		/// <summary>
		/// The folder of the media on the device's media share (IFileBasedMediaDriver.MediaPath);
		/// null when the device has no media share or it is offline.
		/// </summary>
		public string MediaPath
		{
			get
			{
				IFileBasedMediaDriver driver = Driver as IFileBasedMediaDriver;
				return driver != null && driver.IsOnline ? driver.MediaPath : null;
			}
		}

		/// <summary>
		/// The device's media share (e.g. smb://host:139); null when it has none.
		/// </summary>
		public string MediaSharePath
		{
			get
			{
				IFileBasedMediaDriver driver = Driver as IFileBasedMediaDriver;
				return driver != null ? driver.MediaSharePath : null;
			}
		}

		/// <summary>
		/// The kind of broadcast search for a tuner (IBroadcastDriver): FM, AM, CABLE, ...; "" for
		/// other devices.
		/// </summary>
		public string BroadcastSearchType
		{
			get
			{
				IBroadcastDriver driver = Driver as IBroadcastDriver;
				return driver != null ? driver.BroadcastSearchType ?? "" : "";
			}
		}

		/// <summary>
		/// Whether a new channel of the tuner is a radio station (IBroadcastDriver).
		/// </summary>
		public bool AudioOnlyDefault
		{
			get
			{
				IBroadcastDriver driver = Driver as IBroadcastDriver;
				return driver != null && driver.AudioOnlyDefault;
			}
		}

		/// <summary>
		/// Whether the driver shows its media in a page of its own (DriverControlType.Media).
		/// </summary>
		public bool HasMediaControl
		{
			get { return Driver != null && Driver.HasControl(DriverControlType.Media); }
		}

		/// <summary>
		/// A new media page of the driver; null without one.
		/// </summary>
		public Control MediaControl
		{
			get { return HasMediaControl ? Driver.CreateControl(DriverControlType.Media) : null; }
		}
	}
}
