/*
 * Puts file and directory operations behind an interface. It covers existence checks, writing a
 * stream to a file, the temp path, deleting and try-deleting, creating and listing directories,
 * full paths, zip extraction and writable streams.
 */
using System.IO;

namespace Quasario.Designer.Interfaces
{
   public interface IFileSystemWrapper
   {
      bool Exists(string path);

      void WriteToFile(Stream source, string destinationPath);

      string GetTempPath();

      void Delete(string path);

      /// <summary>
      /// TryDelete and TryDeleteDirectory report their outcome as a bool, while Delete returns
      /// nothing.
      /// </summary>
      bool TryDelete(string path);

      void CreateDirectory(string path);

      bool TryDeleteDirectory(string path, bool recursive);

      bool DirectoryExists(string path);

      string GetFullPath(string path);

      /// <returns>writable <see cref="Stream"/> without using locks</returns>
      Stream CreateWritableStream(string path, FileMode mode);

      void ExtractZip(string zipPath, string extractPath);

      string[] GetFiles(string path, string searchPattern);

      string[] GetDirectories(string path, string searchPattern);

   }
}
