using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;

namespace Quasario.Client
{
	/// <summary>
	/// The files kept on the Director's controller (announcements, wallpaper, pictures, locales),
	/// through the Director's file requests (GetFiles, GetFile, PutFile, DeleteFile in
	/// PROTOCOL.md). A controller folder is given relative to the controller's file area
	/// ("media/announcements"), or as a UNC path to the controller (\\address\media\announcements).
	/// </summary>
	public partial class FileManager
	{
		/// <summary>
		/// The folder as the Director names it: '/' separators, without a leading \\address\.
		/// </summary>
		internal static string ControllerPath(string folder)
		{
			string path = (folder ?? "").Replace('\\', '/');
			if (path.StartsWith("//", StringComparison.Ordinal))
			{
				int hostEnd = path.IndexOf('/', 2);
				path = hostEnd < 0 ? "" : path.Substring(hostEnd + 1);
			}
			return path.Trim('/');
		}

		private static string ControllerFile(string folder, string fileName)
		{
			string dir = ControllerPath(folder);
			return dir.Length == 0 ? fileName : dir + "/" + fileName;
		}

		private static Controller Director
		{
			get { return C4System.Instance.Controller; }
		}

		/// <summary>
		/// The names and sizes of the files directly in a controller folder whose names match the
		/// filter ("*.jpg|*.png"); empty when the folder has none or the Director cannot be asked.
		/// </summary>
		public Dictionary<string, long> GetFilesOnController(string folder, string filter)
		{
			return GetFilesOnController(folder, filter, false);
		}

		/// <summary>
		/// With recursive, also the files in the folder's subfolders, named by their path below
		/// the folder ("onscreen/custom/a.jpg").
		/// </summary>
		public Dictionary<string, long> GetFilesOnController(string folder, string filter, bool recursive)
		{
			Dictionary<string, long> files = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
			try
			{
				XmlElement reply = Director.Request("GetFiles", C4SoapParam.String("path", ControllerPath(folder)), C4SoapParam.String("pattern", string.IsNullOrEmpty(filter) ? "*" : filter),
					C4SoapParam.String("recursive", recursive ? "True" : "False"));
				XmlElement list = reply["files"];
				if (list != null)
				{
					foreach (XmlElement file in list.GetElementsByTagName("file"))
					{
						long size;
						long.TryParse(XmlConvert.ToText(file["size"]), out size);
						files[XmlConvert.ToText(file["name"])] = size;
					}
				}
			}
			catch (C4SoapException ex)
			{
				log.Warn("Unable to list the controller folder " + folder, ex);
			}
			return files;
		}

		/// <summary>
		/// The bytes the matching files of a controller folder take.
		/// </summary>
		public long GetDirectorySize(string folder, string filter)
		{
			long total = 0;
			foreach (long size in GetFilesOnController(folder, filter).Values)
			{
				total += size;
			}
			return total;
		}

		/// <summary>
		/// A file of the controller; null when it is not there or cannot be read (logged).
		/// </summary>
		public byte[] ReadFileOnController(string folder, string fileName)
		{
			try
			{
				XmlElement reply = Director.Request("GetFile", C4SoapParam.String("path", ControllerFile(folder, fileName)));
				XmlElement file = reply["file"];
				return file == null ? null : Convert.FromBase64String(XmlConvert.ToText(file["data"]));
			}
			catch (C4SoapException ex)
			{
				log.Warn(string.Format("Unable to read {0} on the controller", ControllerFile(folder, fileName)), ex);
				return null;
			}
			catch (FormatException ex)
			{
				log.Warn(string.Format("The Director sent {0} damaged", ControllerFile(folder, fileName)), ex);
				return null;
			}
		}

		/// <summary>
		/// Writes bytes to a file of the controller; false (logged) when it failed.
		/// </summary>
		public bool WriteFileToController(string folder, string fileName, byte[] data)
		{
			try
			{
				Director.Request("PutFile", C4SoapParam.String("path", ControllerFile(folder, fileName)), C4SoapParam.String("data", Convert.ToBase64String(data ?? new byte[0])));
				return true;
			}
			catch (C4SoapException ex)
			{
				log.Error(string.Format("Unable to write {0} to the controller", ControllerFile(folder, fileName)), ex);
				return false;
			}
		}

		/// <summary>
		/// Copies the local file localFolder/fileName to the controller folder under the same name.
		/// </summary>
		public bool CopyFileToController(string controllerFolder, string localFolder, string fileName)
		{
			string local = Path.Combine(localFolder ?? "", fileName);
			byte[] data;
			try
			{
				data = File.ReadAllBytes(local);
			}
			catch (Exception ex)
			{
				log.Error("Unable to read " + local, ex);
				return false;
			}
			return WriteFileToController(controllerFolder, fileName, data);
		}

		/// <summary>
		/// Copies the files of a local folder to a controller folder, and of its subfolders to
		/// the same subfolders there; false when one could not be copied.
		/// </summary>
		public bool CopyDirectoryToController(string localFolder, string controllerFolder)
		{
			return CopyDirectoryToController(localFolder, controllerFolder, true);
		}

		public bool CopyDirectoryToController(string localFolder, string controllerFolder, bool recursive)
		{
			if (string.IsNullOrEmpty(localFolder) || !Directory.Exists(localFolder))
			{
				log.Warn("No folder " + localFolder + " to copy to the controller");
				return false;
			}
			bool ok = true;
			foreach (string file in Directory.GetFiles(localFolder))
			{
				ok &= CopyFileToController(controllerFolder, localFolder, Path.GetFileName(file));
			}
			if (recursive)
			{
				foreach (string folder in Directory.GetDirectories(localFolder))
				{
					ok &= CopyDirectoryToController(folder, ControllerFile(controllerFolder, Path.GetFileName(folder)), true);
				}
			}
			return ok;
		}

		/// <summary>
		/// Deletes a file of the controller; false (logged) when it is not there.
		/// </summary>
		public bool DeleteFileOnController(string controllerFolder, string fileName)
		{
			try
			{
				Director.Request("DeleteFile", C4SoapParam.String("path", ControllerFile(controllerFolder, fileName)));
				return true;
			}
			catch (C4SoapException ex)
			{
				log.Warn(string.Format("Unable to delete {0} on the controller", ControllerFile(controllerFolder, fileName)), ex);
				return false;
			}
		}

		/// <summary>
		/// Deletes one resolution of a photo (its file in one resolution folder).
		/// </summary>
		public bool DeletePhotoOnController(string controllerFolder, string fileName)
		{
			return DeleteFileOnController(controllerFolder, fileName);
		}

		/// <summary>
		/// An image of the controller; null when it is not there or is no image.
		/// </summary>
		public Image LoadImageOnController(string controllerFolder, string fileName)
		{
			byte[] data = ReadFileOnController(controllerFolder, fileName);
			if (data == null)
			{
				return null;
			}
			try
			{
				using (MemoryStream stream = new MemoryStream(data))
				using (Image image = Image.FromStream(stream))
				{
					return new Bitmap(image);
				}
			}
			catch (ArgumentException ex)
			{
				log.Warn(string.Format("{0} on the controller is no image", ControllerFile(controllerFolder, fileName)), ex);
				return null;
			}
		}

		/// <summary>
		/// An announcement's image (in media/announcements of the controller); null when missing.
		/// </summary>
		public Image LoadAnnouncementImageOnController(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				return null;
			}
			return LoadImageOnController("media/announcements", fileName);
		}

		/// <summary>
		/// Writes the image scaled to fit the size into folder/fileName (JPEG). With scale false the
		/// image keeps its size when it is smaller; with letterbox the rest of the size is filled
		/// (gray with grayLetterbox, else black) so the file has exactly that size.
		/// </summary>
		public void SaveScaleImage(Image image, Size size, string folder, string fileName, bool scale, bool letterbox, bool grayLetterbox)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}
			Directory.CreateDirectory(folder);
			int width = image.Width, height = image.Height;
			if (size.Width > 0 && size.Height > 0 && (scale || width > size.Width || height > size.Height))
			{
				double ratio = Math.Min((double)size.Width / width, (double)size.Height / height);
				width = Math.Max(1, (int)Math.Round(width * ratio));
				height = Math.Max(1, (int)Math.Round(height * ratio));
			}
			int canvasWidth = letterbox && size.Width > 0 ? size.Width : width;
			int canvasHeight = letterbox && size.Height > 0 ? size.Height : height;
			using (Bitmap bitmap = new Bitmap(canvasWidth, canvasHeight))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(grayLetterbox ? Color.Gray : Color.Black);
					g.InterpolationMode = InterpolationMode.HighQualityBicubic;
					g.DrawImage(image, (canvasWidth - width) / 2, (canvasHeight - height) / 2, width, height);
				}
				bitmap.Save(Path.Combine(folder, fileName), ImageFormat.Jpeg);
			}
		}
	}
}
