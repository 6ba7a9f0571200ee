/*
 * Defines the log levels and a logger contract tied to a calling type. The contract offers checks
 * for whether each severity is enabled, and plain, exception and formatted calls for each
 * severity. It also reads and sets the level, returns the log file and clears the log.
 */
using System;
using System.ComponentModel;

namespace Quasario.Designer.Interfaces
{
    /// <summary>
    /// Values start at 1000 and rise with severity, so Debug &lt; Info &lt; Warn &lt; Error
    /// compares numerically; each Description holds the level's uppercase text.
    /// </summary>
    public enum LogLevel
    {
        [Description("DEBUG")]
        Debug = 1000,
        [Description("INFO")]
        Info = 1001,
        [Description("WARN")]
        Warn = 1002,
        [Description("ERROR")]
        Error = 1003
    }

    public interface IConfiguredLogger
    {

        /// <summary>
        /// callingType is the type this logger writes for.
        /// </summary>
        Type callingType { get; }
        bool IsDebugEnabled { get; }
        bool IsInfoEnabled { get; }
        bool IsWarnEnabled { get; }
        bool IsErrorEnabled { get; }
        bool IsFatalEnabled { get; }

        #region GenericWrappers

        void Debug(Object message);
        void Info(Object message);
        void Warn(Object message);
        void Error(Object message);
        void Fatal(Object message);

        void Debug(Object message, Exception t);
        void Info(Object message, Exception t);
        void Warn(Object message, Exception t);
        void Error(Object message, Exception t);
        void Fatal(Object message, Exception t);

        void DebugFormat(string format, params Object[] args);
        void InfoFormat(string format, params Object[] args);
        void WarnFormat(string format, params Object[] args);
        void ErrorFormat(string format, params Object[] args);
        void FatalFormat(string format, params Object[] args);

        /// <summary>
        /// These overloads take an IFormatProvider, so the caller chooses the culture used to
        /// format the arguments.
        /// </summary>
        void DebugFormat(IFormatProvider provider, string format, params Object[] args);
        void InfoFormat(IFormatProvider provider, string format, params Object[] args);
        void WarnFormat(IFormatProvider provider, string format, params Object[] args);
        void ErrorFormat(IFormatProvider provider, string format, params Object[] args);
        void FatalFormat(IFormatProvider provider, string format, params Object[] args);
        #endregion

        LogLevel GetLevel();

        void SetLevel(LogLevel level);

        /// <summary>
        /// This overload takes the level as text instead of the LogLevel enum used by the other
        /// overload.
        /// </summary>
        void SetLevel(string level);
        string getFile();
        void clearLog();

    }
}
