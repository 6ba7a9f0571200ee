using System;
using System.IO;

using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Repository.Hierarchy;

using Quasario.Designer.Interfaces;

namespace Quasario.Client.Logger
{
	/// <summary>
	/// A log4net logger for one calling type. The level is the level of that type's log4net
	/// logger, so SetLevel changes what this type writes and no other.
	/// </summary>
	internal class ConfiguredLogger : IConfiguredLogger
	{
		private readonly Type m_type;
		private readonly ILog m_log;

		internal ConfiguredLogger(Type type, ILog log)
		{
			m_type = type;
			m_log = log;
		}

		public Type callingType
		{
			get { return m_type; }
		}

		public bool IsDebugEnabled { get { return m_log.IsDebugEnabled; } }
		public bool IsInfoEnabled { get { return m_log.IsInfoEnabled; } }
		public bool IsWarnEnabled { get { return m_log.IsWarnEnabled; } }
		public bool IsErrorEnabled { get { return m_log.IsErrorEnabled; } }
		public bool IsFatalEnabled { get { return m_log.IsFatalEnabled; } }

		public void Debug(object message) { m_log.Debug(message); }
		public void Info(object message) { m_log.Info(message); }
		public void Warn(object message) { m_log.Warn(message); }
		public void Error(object message) { m_log.Error(message); }
		public void Fatal(object message) { m_log.Fatal(message); }

		public void Debug(object message, Exception t) { m_log.Debug(message, t); }
		public void Info(object message, Exception t) { m_log.Info(message, t); }
		public void Warn(object message, Exception t) { m_log.Warn(message, t); }
		public void Error(object message, Exception t) { m_log.Error(message, t); }
		public void Fatal(object message, Exception t) { m_log.Fatal(message, t); }

		public void DebugFormat(string format, params object[] args) { m_log.DebugFormat(format, args); }
		public void InfoFormat(string format, params object[] args) { m_log.InfoFormat(format, args); }
		public void WarnFormat(string format, params object[] args) { m_log.WarnFormat(format, args); }
		public void ErrorFormat(string format, params object[] args) { m_log.ErrorFormat(format, args); }
		public void FatalFormat(string format, params object[] args) { m_log.FatalFormat(format, args); }

		public void DebugFormat(IFormatProvider provider, string format, params object[] args) { m_log.DebugFormat(provider, format, args); }
		public void InfoFormat(IFormatProvider provider, string format, params object[] args) { m_log.InfoFormat(provider, format, args); }
		public void WarnFormat(IFormatProvider provider, string format, params object[] args) { m_log.WarnFormat(provider, format, args); }
		public void ErrorFormat(IFormatProvider provider, string format, params object[] args) { m_log.ErrorFormat(provider, format, args); }
		public void FatalFormat(IFormatProvider provider, string format, params object[] args) { m_log.FatalFormat(provider, format, args); }

		private log4net.Repository.Hierarchy.Logger Log4NetLogger
		{
			get { return (log4net.Repository.Hierarchy.Logger)m_log.Logger; }
		}

		public LogLevel GetLevel()
		{
			Level level = Log4NetLogger.EffectiveLevel;
			if (level == null || level <= Level.Debug)
			{
				return LogLevel.Debug;
			}
			if (level <= Level.Info)
			{
				return LogLevel.Info;
			}
			if (level <= Level.Warn)
			{
				return LogLevel.Warn;
			}
			return LogLevel.Error;
		}

		public void SetLevel(LogLevel level)
		{
			switch (level)
			{
				case LogLevel.Debug: Log4NetLogger.Level = Level.Debug; break;
				case LogLevel.Info: Log4NetLogger.Level = Level.Info; break;
				case LogLevel.Warn: Log4NetLogger.Level = Level.Warn; break;
				default: Log4NetLogger.Level = Level.Error; break;
			}
		}

		/// <summary>
		/// Takes DEBUG, INFO, WARN or ERROR in any letter case; other text is ignored.
		/// </summary>
		public void SetLevel(string level)
		{
			foreach (LogLevel value in Enum.GetValues(typeof(LogLevel)))
			{
				if (string.Equals(value.ToString(), level, StringComparison.OrdinalIgnoreCase))
				{
					SetLevel(value);
					return;
				}
			}
		}

		/// <summary>
		/// The file this logger writes to: the first file appender of the repository.
		/// </summary>
		public string getFile()
		{
			foreach (IAppender appender in Log4NetLogger.Repository.GetAppenders())
			{
				FileAppender file = appender as FileAppender;
				if (file != null)
				{
					return file.File;
				}
			}
			return LogManager.LogFile;
		}

		/// <summary>
		/// Empties the log file.
		/// </summary>
		public void clearLog()
		{
			string file = getFile();
			if (!string.IsNullOrEmpty(file) && File.Exists(file))
			{
				using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
				{
					stream.SetLength(0);
				}
			}
		}
	}
}
