// ExternalStorageBase, the base of external media storage drivers (USB storage ...).
using System;
using System.Collections.Generic;
using System.Xml;
using Quasario.Designer.Interfaces;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// A storage device attached to a controller that holds media files (the kinds its driver
	/// file's media_type capability names). The media folder is asked of the device
	/// (GET_MOUNT_PATH) and the controller scans it for media.
	/// </summary>
	public class ExternalStorageBase : ProtocolBase, IFileBasedMediaDriver
	{
		public ExternalStorageBase(string DriverID, string Control)
			: base(DriverID, Control, "external_storage")
		{
		}

		/// <summary>
		/// The mounted folder, "media/&lt;mount&gt;", or "" while the device reports none.
		/// </summary>
		private string MountPath
		{
			get
			{
				string reply = SendRequestToDriver("GET_MOUNT_PATH");
				XmlDocument doc = CreateDocument(reply);
				if (doc == null || doc.InnerText.Trim().Length == 0)
					return "";
				return ("media/" + doc.InnerText.Trim()).Replace("//", "/");
			}
		}

		string IFileBasedMediaDriver.MediaSharePath
		{
			get { return MountPath; }
		}

		string IFileBasedMediaDriver.MediaPath
		{
			get { return MountPath; }
		}

		string IFileBasedMediaDriver.PicturePath
		{
			get { string path = MountPath; return path.Length == 0 ? "" : path + "/pictures"; }
		}

		bool IFileBasedMediaDriver.IsOnline
		{
			get { return MountPath.Length > 0; }
		}

		bool IFileBasedMediaDriver.CanEditContent
		{
			get { return true; }
		}

		/// <summary>
		/// Asks the device to scan the folder for media files.
		/// </summary>
		public void StartScan(string directory, List<string> audioExts, List<string> videoExts, bool useLookup, bool setImageFromLookup, bool removeStaleMedia, bool syncFromTags, bool playlists, bool iTunes)
		{
			DriverCommand scan = Utilities.CommonDriverMethods.MakeStartScan(directory, audioExts, videoExts, useLookup, setImageFromLookup, removeStaleMedia, syncFromTags, playlists, iTunes);
			DataToDriverEx(scan.Data);
		}

		public void StopScan()
		{
			DataToDriverEx(new DriverCommand("STOP_SCAN").Data);
		}
	}
}
