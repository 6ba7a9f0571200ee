// Written for the detective suite from its callers: the suite's log, a plain text file.
using System;
using System.IO;
using System.Threading;

namespace LibDetectiveSuite
{
    /// <summary>
    /// Writes the suite's log, one instance per process. Each entry is one line with the time, the
    /// thread and the level, appended to DetectiveSuite.log in the user's local application data
    /// folder (DetectiveSuite subfolder). The file is opened for each entry, so it can be read
    /// while the suite runs.
    /// </summary>
    public sealed class Logger
    {
        private const string LOG_FOLDER = "DetectiveSuite";
        private const string LOG_FILE_NAME = "DetectiveSuite.log";

        private static readonly Logger instance_ = new Logger();

        private readonly object lock_ = new object();
        private readonly string logFile_;

        private Logger()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), LOG_FOLDER);
            logFile_ = Path.Combine(folder, LOG_FILE_NAME);
        }

        /// <summary>
        /// The single instance
        /// </summary>
        public static Logger Instance
        {
            get
            {
                return instance_;
            }
        }

        /// <summary>
        /// Logs a message that only helps when tracing a problem.
        /// </summary>
        /// <param name="Message">text to log</param>
        public void LogDebug(string Message)
        {
            Write("DEBUG", Message);
        }

        /// <summary>
        /// Logs an error the tool has handled.
        /// </summary>
        /// <param name="Message">text to log</param>
        public void LogError(string Message)
        {
            Write("ERROR", Message);
        }

        /// <summary>
        /// Logs an exception with its type, message, stack trace and inner exceptions.
        /// </summary>
        /// <param name="e">the exception to log</param>
        public void LogException(Exception e)
        {
            Write("ERROR", e == null ? "(null exception)" : e.ToString());
        }

        /// <summary>
        /// Appends one entry to the log file. Logging never throws: a log that cannot be written
        /// must not take the tool down with it.
        /// </summary>
        private void Write(string Level, string Message)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss,fff} [{1}] {2,-5} - {3}{4}",
                DateTime.Now, Thread.CurrentThread.ManagedThreadId, Level, Message, Environment.NewLine);
            lock (lock_)
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(logFile_));
                    File.AppendAllText(logFile_, line);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
