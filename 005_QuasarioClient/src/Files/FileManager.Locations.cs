using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace Quasario.Client
{
	/// <summary>
	/// The rest of the program's folders, and the files it keeps on the Director's controller
	/// (see FileManager.Controller.cs).
	/// </summary>
	public partial class FileManager
	{
		private const string COMPOSER_CERTIFICATE_FILE = "composer.pfx";

		private static string s_systemDriversPath;
		private static X509Certificate2 s_composerCert;
		private static bool s_composerCertRead;

		/// <summary>
		/// The folder of the installed driver package in use (set by the one choosing it); the
		/// drivers folder of the program until then.
		/// </summary>
		public static string SystemDriversPath
		{
			get { return string.IsNullOrEmpty(s_systemDriversPath) ? ConfigDataLocation : s_systemDriversPath; }
			set { s_systemDriversPath = value; }
		}

		/// <summary>
		/// The user's documents folder.
		/// </summary>
		public static string GetDocumentsPath()
		{
			return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
		}

		/// <summary>
		/// Where projects are saved and backed up to by default: "Quasario/Projects" in the user's
		/// documents (made when missing).
		/// </summary>
		public static string DefaultProjectLocation
		{
			get { return MakeFolder(Path.Combine(GetDocumentsPath(), APPLICATION_FOLDER, "Projects")); }
		}

		/// <summary>
		/// Where reports are written: "Quasario/Reports" in the user's documents (made when missing).
		/// </summary>
		public static string DefaultReportsLocation
		{
			get { return MakeFolder(Path.Combine(GetDocumentsPath(), APPLICATION_FOLDER, "Reports")); }
		}

		/// <summary>
		/// Where packages that cannot be installed while the program runs wait for its next start.
		/// </summary>
		public static string DelayedInstallPath
		{
			get { return Path.Combine(AppDataPath, "DelayedInstall"); }
		}

		/// <summary>
		/// The folder of the log file (Composer.log).
		/// </summary>
		public static string LogFilePath
		{
			get { return AppDataPath; }
		}

		/// <summary>
		/// The folder of the virtual Director's files (its etc/c4z holds the unpacked drivers).
		/// </summary>
		public static string VirtualDirectorLocation
		{
			get { return Path.Combine(AppDataPath, "VirtualDirector"); }
		}

		/// <summary>
		/// The program's client certificate (composer.pfx in AppDataPath), read once; null when
		/// there is none or it cannot be read.
		/// </summary>
		public static X509Certificate2 ComposerCert
		{
			get
			{
				if (!s_composerCertRead)
				{
					s_composerCertRead = true;
					string path = Path.Combine(AppDataPath, COMPOSER_CERTIFICATE_FILE);
					if (File.Exists(path))
					{
						try
						{
							s_composerCert = new X509Certificate2(path);
						}
						catch (Exception ex)
						{
							log.Warn("Unable to read the certificate " + path, ex);
						}
					}
				}
				return s_composerCert;
			}
		}

		/// <summary>
		/// Set by the browser control: empties the embedded browser's cache. Null until a browser
		/// view was made.
		/// </summary>
		public Action ClearBrowserCache { get; set; }

		/// <summary>
		/// The controller's media share, as a UNC path (\\address\media).
		/// </summary>
		public string GetMediaPath()
		{
			return string.Format(@"\\{0}\media", C4System.Instance.Controller.IPAddress);
		}

		private static string MakeFolder(string path)
		{
			try
			{
				Directory.CreateDirectory(path);
			}
			catch (Exception ex)
			{
				log.Warn("Unable to make the folder " + path, ex);
			}
			return path;
		}
	}
}
