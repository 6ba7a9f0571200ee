using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// Where the program keeps its files, and reading images and file lists from them.
	/// The program folder is the folder of Quasario.Client.dll, where every part is built. Driver
	/// files (name.c4i) live in its "drivers" subfolder; images in its "images" subfolder (also
	/// looked for under "drivers/images").
	/// </summary>
	public partial class FileManager
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private const string APPLICATION_FOLDER = "Quasario";
		private const string DRIVERS_FOLDER = "drivers";
		private const string IMAGES_FOLDER = "images";

		/// <summary>
		/// The program folder: the folder this assembly was loaded from (its original place, also
		/// when the runtime runs a shadow copy of it).
		/// </summary>
		public static string StartupPath
		{
			get
			{
				Assembly assembly = typeof(FileManager).Assembly;
				Uri codeBase;
				if (Uri.TryCreate(assembly.CodeBase, UriKind.Absolute, out codeBase) && codeBase.IsFile)
				{
					return Path.GetDirectoryName(codeBase.LocalPath);
				}
				return Path.GetDirectoryName(assembly.Location);
			}
		}

		/// <summary>
		/// The user's application data folder (no program subfolder).
		/// </summary>
		public static string GetApplicationPath()
		{
			return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
		}

		/// <summary>
		/// The program's own folder under the user's application data; settings and the log are kept here.
		/// </summary>
		public static string AppDataPath
		{
			get { return Path.Combine(GetApplicationPath(), APPLICATION_FOLDER); }
		}

		/// <summary>
		/// The folder of the driver files (name.c4i) that ship with the program.
		/// </summary>
		public static string ConfigDataLocation
		{
			get { return Path.Combine(StartupPath, DRIVERS_FOLDER); }
		}

		/// <summary>
		/// The folder where driver assemblies are looked for after the program folder.
		/// </summary>
		public static string DriversLocation
		{
			get { return ConfigDataLocation; }
		}

		/// <summary>
		/// The folder of driver files the user added; searched before ConfigDataLocation.
		/// </summary>
		public static string UserConfigDataLocation
		{
			get { return Path.Combine(AppDataPath, DRIVERS_FOLDER); }
		}

		/// <summary>
		/// The folder of the Director program that the designer starts for a virtual controller.
		/// </summary>
		public static string ControllerLocation
		{
			get { return StartupPath; }
		}

		/// <summary>
		/// The folder of the broker server program.
		/// </summary>
		public static string BrokerLocation
		{
			get { return Path.Combine(StartupPath, "broker"); }
		}

		/// <summary>
		/// The folder the virtual controller and broker write their logs to.
		/// </summary>
		public static string VirtualLogLocation
		{
			get
			{
				string path = Path.Combine(AppDataPath, "logs");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>
		/// Files in the directory matching the pattern, as paths relative to that directory. The
		/// pattern may list several patterns separated by ';'. A missing directory gives an empty list.
		/// </summary>
		public ArrayList GetAllFilesInDirectory(string directory, string pattern, bool recursive)
		{
			ArrayList files = new ArrayList();
			if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
			{
				return files;
			}
			string root = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			SearchOption option = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
			foreach (string one in (string.IsNullOrEmpty(pattern) ? "*" : pattern).Split(';'))
			{
				if (one.Trim().Length == 0)
				{
					continue;
				}
				foreach (string file in Directory.GetFiles(root, one.Trim(), option))
				{
					string relative = file.Substring(root.Length + 1);
					if (!files.Contains(relative))
					{
						files.Add(relative);
					}
				}
			}
			return files;
		}

		/// <summary>
		/// The full path of an image given by a path relative to the images folders (backslashes
		/// allowed), or null when there is no such file.
		/// </summary>
		public static string FindImage(string path, string driverFolder)
		{
			if (string.IsNullOrEmpty(path))
			{
				return null;
			}
			string relative = path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
			if (Path.IsPathRooted(relative))
			{
				return File.Exists(relative) ? relative : null;
			}
			string[] roots;
			if (string.IsNullOrEmpty(driverFolder))
			{
				roots = new string[] { Path.Combine(StartupPath, IMAGES_FOLDER), Path.Combine(ConfigDataLocation, IMAGES_FOLDER), ConfigDataLocation, StartupPath };
			}
			else
			{
				roots = new string[] { Path.Combine(ConfigDataLocation, driverFolder), Path.Combine(StartupPath, IMAGES_FOLDER), Path.Combine(ConfigDataLocation, IMAGES_FOLDER), ConfigDataLocation, StartupPath };
			}
			foreach (string root in roots)
			{
				string full = Path.Combine(root, relative);
				if (File.Exists(full))
				{
					return full;
				}
			}
			return null;
		}

		public Image LoadImage(string path)
		{
			return LoadImage(path, false, "");
		}

		/// <summary>
		/// Loads an image by its path relative to the images folders. driverFolder names a
		/// subfolder of the drivers folder that is searched first. A missing or unreadable image
		/// gives an empty 16x16 image, logged, so image lists keep their indexes; with throwIfMissing
		/// a FileNotFoundException is thrown instead.
		/// </summary>
		public Image LoadImage(string path, bool throwIfMissing, string driverFolder)
		{
			string full = FindImage(path, driverFolder);
			if (full != null)
			{
				try
				{
					// Copied so the file is not kept open.
					using (Image image = Image.FromFile(full))
					{
						return new Bitmap(image);
					}
				}
				catch (Exception ex)
				{
					log.Warn("Unable to read image " + full, ex);
				}
			}
			else if (throwIfMissing)
			{
				throw new FileNotFoundException("Image not found", path);
			}
			else
			{
				log.DebugFormat("Image {0} not found", path);
			}
			return new Bitmap(16, 16);
		}
	}
}
