using System;
using System.Collections.Generic;
using System.Data.SQLite;

using log4net;

namespace Quasario.Client
{
	/// <summary>
	/// Brings a media database (mm.db, already copied into SQLite 3 form by
	/// ProjectFiles.migrateToSqlite3) from version 2 to version 3: text that version 2 kept
	/// base64-encoded and XML-escaped is stored plain, image names get their two-character folder
	/// prefix, and mmdb.version becomes 3. All in one transaction, so a cancelled or failed run
	/// leaves the file as it was. Decode failures are recorded in UpdateErrors.
	/// </summary>
	public class Updater2to3
	{
		private static readonly ILog log = LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

		public delegate void UpdateProgressHandler( int percentComplete, string status );

		/// <summary>Raised on the thread that runs update.</summary>
		public event UpdateProgressHandler ProgressUpdated;

		private volatile bool m_cancel;

		static Updater2to3()
		{
			SQLiteFunction.RegisterFunction( typeof( Base64Decode ) );
			SQLiteFunction.RegisterFunction( typeof( XmlUnEscapeString ) );
			SQLiteFunction.RegisterFunction( typeof( AddImgPrefix ) );
		}

		/// <summary>Asks a running update to stop; it rolls back and returns false.</summary>
		public void CancelUpdate()
		{
			m_cancel = true;
		}

		/// <summary>Updates the database file in place. False when cancelled or failed.</summary>
		public bool update( string dbFile )
		{
			m_cancel = false;
			UpdateErrors.Clear();

			try
			{
				using ( SQLiteConnection conn = new SQLiteConnection( "Data Source=" + dbFile ) )
				{
					conn.Open();

					int version;
					using ( SQLiteCommand command = new SQLiteCommand( "SELECT version FROM mmdb", conn ) )
						version = Convert.ToInt32( command.ExecuteScalar() );
					if ( version >= 3 )
					{
						Report( 100, "The media database is already up to date." );
						return true;
					}

					List<string> tables = new List<string>();
					using ( SQLiteCommand command = new SQLiteCommand( "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%' AND name <> 'mmdb'", conn ) )
					using ( SQLiteDataReader reader = command.ExecuteReader() )
					{
						while ( reader.Read() )
							tables.Add( reader.GetString( 0 ) );
					}

					using ( SQLiteTransaction transaction = conn.BeginTransaction() )
					{
						for ( int i = 0; i < tables.Count; i++ )
						{
							if ( m_cancel )
							{
								transaction.Rollback();
								Report( 0, "Conversion cancelled." );
								return false;
							}

							Report( i * 100 / tables.Count, string.Format( "Converting {0}...", tables[ i ] ) );
							ConvertTable( conn, tables[ i ] );
						}

						using ( SQLiteCommand command = new SQLiteCommand( "UPDATE mmdb SET version = 3", conn ) )
							command.ExecuteNonQuery();

						transaction.Commit();
					}
				}

				Report( 100, "Conversion complete." );
				return true;
			}
			catch ( Exception ex )
			{
				log.Error( "Media database conversion failed", ex );
				UpdateErrors.errorHappened = true;
				UpdateErrors.msg = ex.Message;
				return false;
			}
		}

		private static void ConvertTable( SQLiteConnection conn, string table )
		{
			List<string> textColumns = new List<string>();
			using ( SQLiteCommand command = new SQLiteCommand( string.Format( "PRAGMA table_info([{0}])", table ), conn ) )
			using ( SQLiteDataReader reader = command.ExecuteReader() )
			{
				while ( reader.Read() )
				{
					string type = Convert.ToString( reader[ "type" ] );
					if ( type.IndexOf( "CHAR", StringComparison.OrdinalIgnoreCase ) >= 0
						|| type.IndexOf( "TEXT", StringComparison.OrdinalIgnoreCase ) >= 0 )
						textColumns.Add( Convert.ToString( reader[ "name" ] ) );
				}
			}

			foreach ( string column in textColumns )
			{
				string value = string.Format( "XmlUnEscapeString(Base64Decode([{0}]))", column );
				if ( column.IndexOf( "img", StringComparison.OrdinalIgnoreCase ) >= 0
					|| column.IndexOf( "image", StringComparison.OrdinalIgnoreCase ) >= 0 )
					value = string.Format( "AddImgPrefix({0})", value );

				string sql = string.Format( "UPDATE [{0}] SET [{1}] = {2} WHERE [{1}] IS NOT NULL AND [{1}] <> ''", table, column, value );
				using ( SQLiteCommand command = new SQLiteCommand( sql, conn ) )
					command.ExecuteNonQuery();
			}
		}

		private void Report( int percentComplete, string status )
		{
			UpdateProgressHandler handler = ProgressUpdated;
			if ( handler != null )
				handler( percentComplete, status );
		}
	}
}
