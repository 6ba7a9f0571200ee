using System;
using System.Collections;
using System.Text;

using System.Data.SQLite;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

using log4net;
using Ionic.Utils.Zip;

namespace Quasario.Client
{
	internal static class ProjectFilesLogger
	{
		internal static readonly ILog log = LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );
	}

	/// <summary>
	/// Shared across the process. Base64Decode sets it when a decode fails, so call Clear before a
	/// run and read it afterwards.
	/// </summary>
	public static class UpdateErrors
	{
		public static bool errorHappened = false;
		public static string msg;

		public static void Clear()
		{
			errorHappened = false;
			msg = "";
		}
	}

	#region SQLiteFunction

	/// <summary>
	/// SafeText
	/// </summary>
	// safe text - returns text without single quotes.  You should also double-check your queries to not use single 
	// quotes - they should be passed in as parameters. Single quotes will cause your SQL statements to fail.
	[SQLiteFunction( Name = "SafeText", Arguments = 1, FuncType = FunctionType.Scalar )]
	class SafeText : SQLiteFunction
	{
		public override object Invoke( object[] args )
		{
			string inputText = Convert.ToString( args[ 0 ] );
			// Doubles each single quote rather than removing it, e.g. O'Neil becomes O''Neil.
			string outputText = inputText.Replace( "'", "''");
			return outputText;

		}

	} // SafeText

	[SQLiteFunction( Name = "Base64Decode", Arguments = 1, FuncType = FunctionType.Scalar )]
	class Base64Decode : SQLiteFunction
	{
		public override object Invoke( object[] args )
		{
			string inputText = Convert.ToString( args[ 0 ] );

			int value;
			// Digit strings like "1234" are also valid base64. Text that round-trips as an integer
			// is returned as is, e.g. "42". "007" does not round-trip, so it goes on to decode.
			if ( int.TryParse( inputText, out value ) )
			{
				if ( inputText == value.ToString() )
				{
					return inputText;
				}
			}

			try
			{
				byte[] todecode_byte = Convert.FromBase64String(inputText);
				System.Text.Encoding encoder = System.Text.Encoding.GetEncoding("utf-8");
				string decoded = encoder.GetString(todecode_byte, 0, todecode_byte.Length);
				return decoded;
			}
			catch (Exception ex)
			{
				string error = String.Format("Base64Decode of '{0}' failed.\n Reason: {1}", inputText, ex.Message);
				ProjectFilesLogger.log.Error(error);
				UpdateErrors.errorHappened = true;
				UpdateErrors.msg = error;

				return inputText;
			}
		}
	} // Base64Decode

	/// <summary>
	/// XmlUnEscapeString
	/// </summary>
	[SQLiteFunction( Name = "XmlUnEscapeString", Arguments = 1, FuncType = FunctionType.Scalar )]
	class XmlUnEscapeString : SQLiteFunction
	{
		public override object Invoke( object[] args )
		{
			string inputText = Convert.ToString( args[ 0 ] );

			// Make sure we do not Un-Escape "&amp;...", so we should do that last
			//   see: http://lists.initd.org/pipermail/pysqlite/2009-June/000760.html
			inputText = inputText.Replace( "&amp;", "&" );
			inputText = inputText.Replace( "&lt;", "<" );
			inputText = inputText.Replace( "&gt;", ">" );
			inputText = inputText.Replace( "&quot;", "\"" );
			inputText = inputText.Replace( "&apos;", "'" );

			return inputText;

		}

	} // XmlUnEscapeString

	/// <summary>
	/// AddImgPrefix
	/// </summary>
	[SQLiteFunction( Name = "AddImgPrefix", Arguments = 1, FuncType = FunctionType.Scalar )]
	class AddImgPrefix : SQLiteFunction
	{
		public override object Invoke( object[] args )
		{
			// Add image prefix so that a single directory does not contain mega-zillions of images
			// Add the first two chars, e.g. 0_xyz.png => 0_/0_xyz.png
			string name = Convert.ToString( args[ 0 ] );
			// Names of two characters or fewer get no prefix, e.g. "ab" stays "ab".
			if ( name.Length > 2 )
				name = name.Substring( 0, 2 ) + "/" + name;

			return name;

		}

	} // AddImgPrefix

	/// <summary>
	/// MakeSortName
	/// 
	/// Make names sortable, without the silly "the" or "a"
	/// </summary>
	[SQLiteFunction( Name = "MakeSortName", Arguments = 1, FuncType = FunctionType.Scalar )]
	class MakeSortName : SQLiteFunction
	{
		public override object Invoke( object[] args )
		{
			// The UI can't sort worth crap, so this is our best hope to make artists (for example) sortable as we need 
			string s = Convert.ToString( args[ 0 ] );
			s = s.ToLower();

			// notes: DO NOT USE .Contains..., as it will flag "the" in "Theresa" 
			//        DO NOT DO s.StartsWith, as it will flag "the" in "Theresa"			
			int sLength = s.Length;
			// Only one leading article is stripped, and only when followed by a space. The result
			// is also lowercased, e.g. "The Who" becomes "who".
			if ( sLength >= 2 && s.Substring(0, 2) == "a " )
				return s.Substring( 2 );
			else if ( sLength >= 3 && s.Substring(0, 3) == "an " )
				return s.Substring( 3 );
			else if ( sLength >= 4 && s.Substring(0, 4) == "the " )
				return s.Substring( 4 );
			else
				return s; 

		}

	} //MakeSortName

	#endregion SQLiteFunction

	public class ProjectFiles
	{
		/// <summary>
		/// Returns 1 if the version is below 3, 0 if not, and -1 after showing the error. A null
		/// version converts to 0 and so counts as needing an update.
		/// </summary>
		internal static int doesMmdbNeedToBeUpdatedToSqlite3( IWin32Window window, string mmdbPathName )
		{
			int retStatus = 1;

			SQLiteConnection conn = null;
			try
			{
				// Create the source database object
				conn = new SQLiteConnection( "Data Source=" + mmdbPathName );
				conn.Open(); 

				// Now get version from .mmdb, will this version info ever change?
				SQLiteCommand command = new SQLiteCommand( "SELECT version FROM mmdb", conn );
				object result = command.ExecuteScalar();
				Int32 versionNumber = Convert.ToInt32( result );
				if ( versionNumber < 3 )
					retStatus = 1;		// .mmdb version should be updated 
				else
					retStatus = 0;		// .mmdb version does not need to be updated

				command.Dispose();
			}
			catch ( Exception ex )
			{
				MessageBox.Show( window, ex.Message, "SQLite Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
				retStatus = -1;		// Bad - 
			}
			finally
			{
				if ( conn != null )
				{
					conn.Close();
				}
			}

			return retStatus;
		}

		public static void migrateToSqlite3( string pathNameOld, string pathNameNew )
		{
			// Pipes a text dump of the old file into sqlite3 to build the new one. Both tools run
			// from StartupPath, and /c makes cmd exit so WaitForExit returns.
			string quotedFmt = "sqlite.exe \"{0}\" .dump | sqlite3 \"{1}\"";
			string quotedString = string.Format( quotedFmt, pathNameOld, pathNameNew );

			string arguments = "/c " + quotedString;

			ProcessStartInfo startInfo = new ProcessStartInfo( "cmd.exe" );
			startInfo.Arguments = arguments;
			startInfo.WorkingDirectory = FileManager.StartupPath;
			startInfo.WindowStyle = ProcessWindowStyle.Hidden;

			Process proc = Process.Start( startInfo );
			proc.WaitForExit();
		}



		/// <summary>
		/// Searches subfolders too. Each archive is unpacked beside itself, then deleted only after
		/// tar has exited.
		/// </summary>
		internal static void unTarFilesInDir( string directory )
		{
			FileManager fm = new FileManager();

			ArrayList tarFiles = fm.GetAllFilesInDirectory( directory, "*.tar", true );
			foreach ( object tarFileObject in tarFiles )
			{
				string tarFile = Convert.ToString( tarFileObject );
				tarFile = Path.Combine( directory, tarFile );

				ProcessStartInfo startInfo = new ProcessStartInfo( Path.Combine( FileManager.StartupPath, "tar.exe" ) );
				startInfo.Arguments = String.Format( "-xf \"{0}\"", tarFile );
				startInfo.WorkingDirectory = Path.GetDirectoryName( tarFile );
				startInfo.WindowStyle = ProcessWindowStyle.Hidden;

				Process proc = Process.Start( startInfo );
				proc.WaitForExit();

				if ( proc.ExitCode == 0 )
					File.Delete( tarFile );
			}
		}

		internal static void tarDirectories( string container )
		{
			string[] dirs = Directory.GetDirectories( container, "*.*", SearchOption.TopDirectoryOnly );
			foreach ( string s in dirs )
			{
				string p0 = Path.GetFileName( s );	// p0 = c4i name
				string p1 = p0 + ".tar";			// p1 = tar file name

                ProcessStartInfo startInfo = new ProcessStartInfo(Path.Combine(FileManager.StartupPath, "tar.exe"));
				// Relative names with the container as working directory store entries under the
				// folder name, e.g. container\xyz becomes xyz.tar holding xyz/...
				startInfo.Arguments = String.Format( "-cf \"{0}\" \"{1}\"", p1, p0 );		// Actual: tar -cf xyz.tar xyz
				startInfo.WorkingDirectory = container;
				startInfo.WindowStyle = ProcessWindowStyle.Hidden;

				Process proc = Process.Start( startInfo );
				proc.WaitForExit();

				if ( proc.ExitCode == 0 )
					Directory.Delete( s, true );
			}
		}

		/// <summary>
		/// Every entry is checked before anything is written, so an entry that escapes the target
		/// leaves no partial extraction. Existing files are overwritten.
		/// </summary>
		internal static void extractProjectToDirectory( string projectPathName, string directory )
		{
			using (ZipFile zip = ZipFile.Read(projectPathName))
			{
				foreach (string entryName in zip.EntryFileNames)
				{
					if (!isEntryInsideDirectory(directory, entryName))
					{
						throw new IOException(String.Format("Project entry '{0}' lies outside the target directory.", entryName));
					}
				}

				zip.ExtractAll(directory, true);
			}
		}

		private static bool isEntryInsideDirectory( string directory, string entryName )
		{
			// An empty directory means the current one. Trailing separators are trimmed so "C:\p\"
			// and "C:\p" compare equal.
			string basePath = Path.GetFullPath( String.IsNullOrEmpty( directory ) ? "." : directory )
				.TrimEnd( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar );
			string fullPath = Path.GetFullPath( Path.Combine( basePath, entryName ) )
				.TrimEnd( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar );

			// The appended separator stops a base of "C:\proj" from matching "C:\proj2\x".
			return String.Equals( fullPath, basePath, StringComparison.OrdinalIgnoreCase )
				|| fullPath.StartsWith( basePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase );
		}

		internal static void convertDirectoryToProject( string directory, string projectPathName )
		{
			string projectXmlPath = Path.Combine(directory, "project.xml");
			string mmdbPath = Path.Combine(directory, "mm.db");
			string imagesPath = Path.Combine(directory, "images");

			using (ZipFile zip = new ZipFile(projectPathName))
			{
				// Both files go to the archive root and images to an "images" folder, the layout
				// extraction expects.
				zip.AddFile(projectXmlPath, "" );
				zip.AddFile(mmdbPath, "" );
				if (Directory.Exists(imagesPath))
				{
					zip.AddDirectory(imagesPath, "images");
				}

				zip.Save();

			} // using
		}


		internal static int doesC4pNeedToBeSqliteUpdated( IWin32Window window, string projectPathName )
		{
			using (ZipFile zip = new ZipFile(projectPathName))
			{
				if ( ! zip.EntryFileNames.Contains("mm.db") )
				{
					// Oh well .c4p doesn't contain a .mmdb
					return 0;
				}

				// Save the mm.db in the .c4p, into a temp file
				string tempFile = Path.GetTempFileName();
				using (FileStream fs = new FileStream(tempFile, FileMode.Create))
				{
					zip.Extract( "mm.db", fs);
				}

				// Now see if sqlite needs to be updated
				int r = doesMmdbNeedToBeUpdatedToSqlite3( window, tempFile );

				File.Delete( tempFile );

				return r;

			} // using

		}
	}

}
