// A project backup (name.c4p) is a zip file:
//   project.xml          the Director's project (GetProject), without the controller's files
//   drivers/name.c4i     the driver files of the project's devices, as installed here
//   announcements/...    media/announcements of the controller      (ANNOUNCEMENT_RECORDING)
//   images/...           media/images, the cover art                 (COVER_ART)
//   quasario_pictures/...media/quasario_pictures, the screen saver  (SCREENSAVER)
//   wallpaper/...        media/wallpaper, with its subfolders        (WALLPAPER)
// The zip's comment is the backup's comment. Loading one replaces the Director's project
// (LoadProject) and writes back the controller's files of the parts chosen.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Ionic.Zip;

using Quasario.Client.Logger;
using Quasario.Client.Managers.AgentBackup;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// The parts of a project that a backup or restore takes (C4System.Instance.BackupOptions).
	/// SENTINEL means that nothing was chosen yet: every part is taken.
	/// </summary>
	[Flags]
	public enum ProjectBackupRestoreOptions
	{
		NONE = 0x000,
		PROJECT = 0x001,
		SYSTEM_SETTINGS = 0x002,
		ZWAVE = 0x004,
		PERSONAL_INFO = 0x008,
		IDENTITY_DB = 0x010,
		COVER_ART = 0x020,
		ANNOUNCEMENT_RECORDING = 0x040,
		WALLPAPER = 0x080,
		SCREENSAVER = 0x100,
		SENTINEL = 0x1FF,

		// What an uploaded project file holds, by the names the account file upload uses
		// (158 CloudManagement): the same parts, and the project's driver files.
		RESTORE_PERSONAL_INFO = PERSONAL_INFO,
		RESTORE_MM_DB = COVER_ART,
		RESTORE_ANNOUNCEMENTS = ANNOUNCEMENT_RECORDING,
		RESTORE_SCREENSAVER = SCREENSAVER,
		RESTORE_WALLPAPERS = WALLPAPER,
		RESTORE_DRIVERS = 0x200
	}
}

namespace Quasario.Client.Managers.AgentBackup
{
	/// <summary>
	/// The bytes each kind of controller media takes in a backup.
	/// </summary>
	public class BackupFileSizes
	{
		public long Announcement { get; internal set; }
		public long CoverArt { get; internal set; }
		public long ScreenSaver { get; internal set; }
		public long Wallpaper { get; internal set; }
	}
}

namespace Quasario.Client.Managers
{
	/// <summary>
	/// Writes the connected Director's project to a backup file and loads one back (see the
	/// top of this file for the format).
	/// </summary>
	public class BackupManager
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private const string PROJECT_ENTRY = "project.xml";
		private const string DRIVERS_FOLDER = "drivers/";

		/// <summary>
		/// The controller folders of the media parts, by the zip folder they go to.
		/// </summary>
		private static readonly MediaPart[] MediaParts = new MediaPart[]
		{
			new MediaPart(ProjectBackupRestoreOptions.ANNOUNCEMENT_RECORDING, "announcements/", "media/announcements"),
			new MediaPart(ProjectBackupRestoreOptions.COVER_ART, "images/", "media/images"),
			new MediaPart(ProjectBackupRestoreOptions.SCREENSAVER, "quasario_pictures/", "media/quasario_pictures"),
			new MediaPart(ProjectBackupRestoreOptions.WALLPAPER, "wallpaper/", "media/wallpaper")
		};

		private class MediaPart
		{
			internal readonly ProjectBackupRestoreOptions Option;
			internal readonly string ZipFolder;
			internal readonly string ControllerFolder;

			internal MediaPart(ProjectBackupRestoreOptions option, string zipFolder, string controllerFolder)
			{
				Option = option;
				ZipFolder = zipFolder;
				ControllerFolder = controllerFolder;
			}
		}

		private readonly string m_fileName;
		private readonly string m_comment;
		private readonly IWin32Window m_owner;
		private readonly ProgressChangedEventHandler m_progress;
		private readonly Func<bool> m_cancelled;

		/// <summary>
		/// fileName: the backup file; comment: stored with a backup; owner: the window errors are
		/// shown over; progress: told the percentage done; cancelled: asked between files. All
		/// may be null (GetFileSizeForBackup needs none).
		/// </summary>
		public BackupManager(string fileName, string comment, IWin32Window owner, ProgressChangedEventHandler progress, Func<bool> cancelled)
		{
			m_fileName = fileName;
			m_comment = comment;
			m_owner = owner;
			m_progress = progress;
			m_cancelled = cancelled;
		}

		private static C4System Sys
		{
			get { return C4System.Instance; }
		}

		private static ProjectBackupRestoreOptions Options
		{
			get { return Sys.BackupOptions == ProjectBackupRestoreOptions.NONE ? ProjectBackupRestoreOptions.SENTINEL : Sys.BackupOptions; }
		}

		private bool Cancelled
		{
			get { return m_cancelled != null && m_cancelled(); }
		}

		private void Progress(int percent, string what)
		{
			if (m_progress != null)
			{
				m_progress(this, new ProgressChangedEventArgs(Math.Max(0, Math.Min(100, percent)), what));
			}
		}

		/// <summary>
		/// The bytes the controller's announcements, cover art, screen saver pictures and wallpaper
		/// take; throws C4SoapException when the Director cannot be asked.
		/// </summary>
		public BackupFileSizes GetFileSizeForBackup()
		{
			if (!Sys.Connected)
			{
				throw new C4SoapException("Not connected to the Director");
			}
			BackupFileSizes sizes = new BackupFileSizes();
			sizes.Announcement = Size(MediaParts[0]);
			sizes.CoverArt = Size(MediaParts[1]);
			sizes.ScreenSaver = Size(MediaParts[2]);
			sizes.Wallpaper = Size(MediaParts[3]);
			return sizes;
		}

		private static long Size(MediaPart part)
		{
			long total = 0;
			foreach (long size in Sys.FileManager.GetFilesOnController(part.ControllerFolder, "*", true).Values)
			{
				total += size;
			}
			return total;
		}

		/// <summary>
		/// Writes the Director's project, the driver files of its devices and the media parts chosen
		/// in BackupOptions to the backup file; false (logged) when it could not.
		/// </summary>
		public bool Backup()
		{
			if (string.IsNullOrEmpty(m_fileName) || !Sys.Connected)
			{
				return false;
			}
			string temp = m_fileName + ".tmp";
			try
			{
				Progress(0, "Reading the project");
				XmlElement project = Sys.Controller.Request("GetProject")["project"];
				if (project == null)
				{
					log.Error("The Director sent no project");
					return false;
				}
				XmlElement files = project["files"];
				if (files != null)
				{
					project.RemoveChild(files);
				}

				using (ZipFile zip = new ZipFile(Encoding.UTF8))
				{
					if (!string.IsNullOrEmpty(m_comment))
					{
						zip.Comment = m_comment;
					}
					zip.AddEntry(PROJECT_ENTRY, Encoding.UTF8.GetBytes(project.OuterXml));

					Progress(10, "Adding the drivers");
					foreach (string driverFile in DriverFiles(project))
					{
						ConfigInfo info = Sys.ConfigDataManager.GetConfigInfoByFilename(driverFile);
						if (info != null && File.Exists(info.Path))
						{
							zip.AddEntry(DRIVERS_FOLDER + info.Filename, File.ReadAllBytes(info.Path));
						}
					}

					ProjectBackupRestoreOptions options = Options;
					for (int i = 0; i < MediaParts.Length; i++)
					{
						MediaPart part = MediaParts[i];
						if ((options & part.Option) != part.Option)
						{
							continue;
						}
						Progress(20 + i * 20, "Adding " + part.ControllerFolder);
						foreach (string name in Sys.FileManager.GetFilesOnController(part.ControllerFolder, "*", true).Keys)
						{
							if (Cancelled)
							{
								return false;
							}
							int slash = name.LastIndexOf('/');
							string folder = slash < 0 ? part.ControllerFolder : part.ControllerFolder + "/" + name.Substring(0, slash);
							byte[] data = Sys.FileManager.ReadFileOnController(folder, name.Substring(slash + 1));
							if (data != null)
							{
								zip.AddEntry(part.ZipFolder + name, data);
							}
						}
					}
					if (Cancelled)
					{
						return false;
					}
					zip.Save(temp);
				}
				if (File.Exists(m_fileName))
				{
					File.Delete(m_fileName);
				}
				File.Move(temp, m_fileName);
				Progress(100, "Done");
				return true;
			}
			catch (Exception ex)
			{
				log.Error("Unable to back the project up to " + m_fileName, ex);
				return false;
			}
			finally
			{
				if (File.Exists(temp))
				{
					File.Delete(temp);
				}
			}
		}

		/// <summary>
		/// The driver files the project's items name.
		/// </summary>
		private static List<string> DriverFiles(XmlElement project)
		{
			List<string> names = new List<string>();
			foreach (XmlElement c4i in project.SelectNodes("systemitems//item/c4i"))
			{
				string name = c4i.InnerText.Trim();
				if (name.EndsWith(".c4i", StringComparison.OrdinalIgnoreCase) && !names.Exists(delegate(string n) { return string.Equals(n, name, StringComparison.OrdinalIgnoreCase); }))
				{
					names.Add(name);
				}
			}
			return names;
		}

		/// <summary>
		/// Replaces the Director's project with the backup's, and writes the backup's media files
		/// of the parts chosen in BackupOptions to the controller; false (logged) when it could not.
		/// The caller reads the project again (C4System.Refresh).
		/// </summary>
		public bool Restore()
		{
			if (string.IsNullOrEmpty(m_fileName) || !File.Exists(m_fileName) || !Sys.Connected)
			{
				return false;
			}
			try
			{
				using (ZipFile zip = ZipFile.Read(m_fileName))
				{
					ZipEntry entry = zip[PROJECT_ENTRY];
					if (entry == null)
					{
						log.Error(m_fileName + " holds no " + PROJECT_ENTRY);
						return false;
					}
					XmlDocument doc = new XmlDocument();
					using (MemoryStream stream = new MemoryStream())
					{
						entry.Extract(stream);
						stream.Position = 0;
						doc.Load(stream);
					}
					if (doc.DocumentElement == null || doc.DocumentElement.Name != "project")
					{
						log.Error(PROJECT_ENTRY + " of " + m_fileName + " is not a project");
						return false;
					}
					Progress(10, "Loading the project");
					Sys.Controller.Request("LoadProject", C4SoapParam.Xml("project", doc.DocumentElement.OuterXml));

					ProjectBackupRestoreOptions options = Options;
					int done = 0;
					foreach (ZipEntry file in zip.Entries)
					{
						done++;
						if (file.IsDirectory || Cancelled)
						{
							continue;
						}
						foreach (MediaPart part in MediaParts)
						{
							if ((options & part.Option) == part.Option && file.FileName.StartsWith(part.ZipFolder, StringComparison.OrdinalIgnoreCase))
							{
								string name = file.FileName.Substring(part.ZipFolder.Length);
								int slash = name.LastIndexOf('/');
								string folder = slash < 0 ? part.ControllerFolder : part.ControllerFolder + "/" + name.Substring(0, slash);
								using (MemoryStream stream = new MemoryStream())
								{
									file.Extract(stream);
									Sys.FileManager.WriteFileToController(folder, name.Substring(slash + 1), stream.ToArray());
								}
							}
						}
						Progress(10 + 90 * done / Math.Max(1, zip.Count), file.FileName);
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				log.Error("Unable to load the project " + m_fileName, ex);
				if (m_owner != null)
				{
					Sys.ShowMessageBox(string.Format("The project '{0}' could not be loaded:\n{1}", Path.GetFileName(m_fileName), ex.Message),
						Sys.ApplicationTargetName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				return false;
			}
		}
	}
}
