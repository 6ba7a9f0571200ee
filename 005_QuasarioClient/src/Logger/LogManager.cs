using System;
using System.IO;
using System.Reflection;

using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;

using Quasario.Designer.Interfaces;

namespace Quasario.Client.Logger
{
	/// <summary>
	/// Hands out loggers bound to a type. Configure sets up log4net once for the whole program:
	/// one rolling file in the user's application data folder, Info and up by default.
	/// </summary>
	public static class LogManager
	{
		private const string LOG_FILE_NAME = "Composer.log";
		private const string PATTERN = "%date [%thread] %-5level %logger - %message%newline";

		private static readonly object s_lock = new object();
		private static bool s_configured;
		private static string s_logFile;

		/// <summary>
		/// The file the log is written to, once Configure has run; null before.
		/// </summary>
		public static string LogFile
		{
			get { return s_logFile; }
		}

		/// <summary>
		/// Sets up logging to the log file. A second call does nothing.
		/// </summary>
		public static void Configure()
		{
			lock (s_lock)
			{
				if (s_configured)
				{
					return;
				}
				s_configured = true;

				Hierarchy hierarchy = (Hierarchy)log4net.LogManager.GetRepository(Assembly.GetExecutingAssembly());

				PatternLayout layout = new PatternLayout(PATTERN);
				layout.ActivateOptions();

				Directory.CreateDirectory(FileManager.AppDataPath);
				s_logFile = Path.Combine(FileManager.AppDataPath, LOG_FILE_NAME);

				RollingFileAppender appender = new RollingFileAppender();
				appender.File = s_logFile;
				appender.AppendToFile = true;
				appender.RollingStyle = RollingFileAppender.RollingMode.Size;
				appender.MaxSizeRollBackups = 5;
				appender.MaximumFileSize = "5MB";
				appender.StaticLogFileName = true;
				appender.LockingModel = new FileAppender.MinimalLock();
				appender.Layout = layout;
				appender.ActivateOptions();

				hierarchy.Root.AddAppender(appender);
				hierarchy.Root.Level = Level.Info;
				hierarchy.Configured = true;
			}
		}

		public static IConfiguredLogger GetLogger(Type type)
		{
			ILog log = log4net.LogManager.GetLogger(Assembly.GetExecutingAssembly(), type);
			return new ConfiguredLogger(type, log);
		}
	}
}
