/*
 * Runs SQL against the SQLite file Data\Drivers.s3db under DESystem.START_PATH. Each method opens
 * its own connection from the shared connection string and closes it before returning, so calls
 * may come in any order. Most failures are caught and logged at debug level instead of thrown, and
 * the method then returns a default: a table, zero, null or false. ExecuteDBUpgrade is the one
 * method that runs several statements, all inside one transaction.
 */
using System;
using System.Data;
using System.Data.SQLite;
using DriverEditor;

namespace DriverEditor.Data
{
    public class DB
    {

        /// <summary>
        /// START_PATH is read once, when the instance is built, so a later change to it does not
        /// reach existing DB objects.
        /// </summary>
        private string _ConnectionStr = "Data Source=" + DESystem.START_PATH + "\\Data\\Drivers.s3db; ";

        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public DB()
        {
        }


        /// <summary>
        /// On any error the table is returned as it stands, usually empty, so callers cannot tell a
        /// failed query from one with no rows.
        /// </summary>
        public DataTable GetDataTable(string sql)
        {
            DataTable dt = new DataTable();
            try
            {
                using (SQLiteConnection cnn = new SQLiteConnection(_ConnectionStr))
                {
                    using (SQLiteCommand mycommand = cnn.CreateCommand())
                    {
                        cnn.Open();
                        mycommand.CommandText = sql;
                        SQLiteDataReader reader = mycommand.ExecuteReader();
                        dt.Load(reader);
                        reader.Close();
                        mycommand.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.DebugFormat("{0}\r{1}",ex.Message,ex.StackTrace);
            }
            return dt;
        }


        /// <summary>
        /// If the statement throws, Commit is never reached and disposing the transaction rolls it
        /// back; the method then returns 0, the same as a statement that changed no rows.
        /// </summary>
        public int ExecuteNonQuery(string sql)
        {
            int numRows = 0;
            try
            {
                using (SQLiteConnection cnn = new SQLiteConnection(_ConnectionStr))
                {
                    using (SQLiteCommand mycommand = cnn.CreateCommand())
                    {
                        cnn.Open();
                        using (SQLiteTransaction mytransaction = cnn.BeginTransaction())
                        {
                            mycommand.CommandText = sql;
                            numRows = mycommand.ExecuteNonQuery();
                            mytransaction.Commit();
                            mycommand.Dispose();
                            cnn.Close();
                            cnn.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.DebugFormat("{0}\r{1}", ex.Message, ex.StackTrace);
            }
            return numRows;
        }


        /// <summary>
        /// Returns true only when every piece ran, apart from skipped duplicate-column errors, and
        /// the commit succeeded. A null sql throws from Split, which is outside the try.
        /// </summary>
        public bool ExecuteDBUpgrade(string sql)
        {
            string[] inst_array;
            // Each ';' ends a piece, so the script must not contain semicolons inside literals or
            // trigger bodies. "ALTER TABLE t ADD a; ALTER TABLE t ADD b;" gives the two ALTERs
            // plus a trailing empty piece, which also runs, as ";".
            inst_array = sql.Split(new char[] { ';' });

            try
            {
                using (SQLiteConnection cnn = new SQLiteConnection(_ConnectionStr))
                {
                    cnn.Open();
                    using (SQLiteCommand mycommand = cnn.CreateCommand())
                    {
                        using (SQLiteTransaction mytransaction = cnn.BeginTransaction())
                        {
                            foreach (string upd in inst_array)
                            {
                                mycommand.CommandText = upd + ";";
	                            // Only SQLiteException is handled here; any other exception leaves
	                            // the loop, skips Commit and reaches the outer handler.
	                            try
	                            {
	                                mycommand.ExecuteNonQuery();
	                            }
	                            catch (SQLiteException ex)
	                            {
	                            	// Skipping this error lets a script of ADD COLUMN statements
	                            	// run again on a database that already has some of those
	                            	// columns; the remaining pieces still run.
	                            	if(ex.Message.Contains("duplicate column name"))
	                            	{
	                            		continue;
	                            	}
	                            	else
	                            	{
	                                	// Any other SQLite error undoes every piece already run,
	                                	// so the database keeps its state from before the call.
	                                	mytransaction.Rollback();
	                                	return false;
	                            	}
	                            }
                            }
                            mytransaction.Commit();
                            mycommand.Dispose();
                            cnn.Close();
                            cnn.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside the per-statement handler, such as a failed open or commit, are
                // logged, and the method returns false.
                logger.DebugFormat("{0}\r{1}", ex.Message, ex.StackTrace);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Returns the first column of the first row, or null both when there are no rows and when
        /// the query fails; a SQL NULL arrives as DBNull.Value, not null.
        /// </summary>
        public object ExecuteQuery(string sql)
        {
            object ret = null;
            try
            {
                using (SQLiteConnection cnn = new SQLiteConnection(_ConnectionStr))
                {
                    using (SQLiteCommand mycommand = cnn.CreateCommand())
                    {
                        cnn.Open();
                        mycommand.CommandText = sql;
                        ret = mycommand.ExecuteScalar();
                        mycommand.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.DebugFormat("{0}\r{1}", ex.Message, ex.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// Returns false when the file cannot be opened or DB_Version is missing or empty.
        /// </summary>
        public bool TestConnection()
        {
            object ret = null;
            try
            {
                using (SQLiteConnection cnn = new SQLiteConnection(_ConnectionStr))
                {
                    cnn.Open();

                    using (SQLiteCommand mycommand = new SQLiteCommand(cnn))
                    {
                        mycommand.CommandText = "Select * from DB_Version;";
                        ret = mycommand.ExecuteScalar();
                    	mycommand.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.DebugFormat("{0}\r{1}", ex.Message, ex.StackTrace);
            }

            // A first value that is SQL NULL arrives as DBNull.Value, which is not null, so it
            // still counts as success.
            if (ret != null)
                return true;
            return false;
        }

        public void CloseDB()
        {
            try
            {
                SQLiteConnection cnn = new SQLiteConnection(_ConnectionStr);
                cnn.Close();
            }
            catch (Exception ex)
            {
                logger.DebugFormat("{0}\r{1}", ex.Message, ex.StackTrace);
            }

        }
    }
}
