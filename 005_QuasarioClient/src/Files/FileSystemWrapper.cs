using System;
using System.IO;

using Ionic.Zip;

using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// The file system, as IFileSystemWrapper gives it to parts that replace it in tests.
	/// </summary>
	public class FileSystemWrapper : IFileSystemWrapper
	{
		public bool Exists(string path)
		{
			return File.Exists(path);
		}

		public void WriteToFile(Stream source, string destinationPath)
		{
			using (FileStream target = new FileStream(destinationPath, FileMode.Create, FileAccess.Write))
			{
				source.CopyTo(target);
			}
		}

		public string GetTempPath()
		{
			return Path.GetTempPath();
		}

		public void Delete(string path)
		{
			File.Delete(path);
		}

		public bool TryDelete(string path)
		{
			try
			{
				File.Delete(path);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public void CreateDirectory(string path)
		{
			Directory.CreateDirectory(path);
		}

		public bool TryDeleteDirectory(string path, bool recursive)
		{
			try
			{
				Directory.Delete(path, recursive);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public bool DirectoryExists(string path)
		{
			return Directory.Exists(path);
		}

		public string GetFullPath(string path)
		{
			return Path.GetFullPath(path);
		}

		/// <summary>
		/// A stream others may read and write while it is open.
		/// </summary>
		public Stream CreateWritableStream(string path, FileMode mode)
		{
			return new FileStream(path, mode, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);
		}

		public void ExtractZip(string zipPath, string extractPath)
		{
			using (ZipFile zip = ZipFile.Read(zipPath))
			{
				zip.ExtractAll(extractPath, ExtractExistingFileAction.OverwriteSilently);
			}
		}

		public string[] GetFiles(string path, string searchPattern)
		{
			return Directory.GetFiles(path, searchPattern);
		}

		public string[] GetDirectories(string path, string searchPattern)
		{
			return Directory.GetDirectories(path, searchPattern);
		}
	}
}
