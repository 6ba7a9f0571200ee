/*
 * Declares a shared logger contract whose every logging call takes an IConfiguredLogger first. It
 * mirrors that interface's Debug through Fatal methods in plain, exception and format forms.
 * Unlike IConfiguredLogger, it has no level setter, file access or calling type, only the enabled
 * check for each severity.
 */
using System;

namespace Quasario.Designer.Interfaces
{
    public interface ILogger
    {

        /// <summary>
        /// The enabled flags take no IConfiguredLogger argument, so they cannot vary from one
        /// configured logger to another.
        /// </summary>
        bool IsDebugEnabled { get; }
        bool IsInfoEnabled { get; }
        bool IsWarnEnabled { get; }
        bool IsErrorEnabled { get; }
        bool IsFatalEnabled { get; }

        #region GenericWrappers

        /// <summary>
        /// Every call passes the configured logger together with the message, so one ILogger
        /// instance can serve any number of IConfiguredLogger instances.
        /// </summary>
        void Debug(IConfiguredLogger configuredLogger, Object message);
        void Info(IConfiguredLogger configuredLogger, Object message);
        void Warn(IConfiguredLogger configuredLogger, Object message);
        void Error(IConfiguredLogger configuredLogger, Object message);
        void Fatal(IConfiguredLogger configuredLogger, Object message);

        void Debug(IConfiguredLogger configuredLogger, Object message, Exception t);
        void Info(IConfiguredLogger configuredLogger, Object message, Exception t);
        void Warn(IConfiguredLogger configuredLogger, Object message, Exception t);
        void Error(IConfiguredLogger configuredLogger, Object message, Exception t);
        void Fatal(IConfiguredLogger configuredLogger, Object message, Exception t);

        /// <summary>
        /// args is a params array, so format arguments follow the format string directly; passing
        /// none gives an empty array.
        /// </summary>
        void DebugFormat(IConfiguredLogger configuredLogger, string format, params Object[] args);
        void InfoFormat(IConfiguredLogger configuredLogger, string format, params Object[] args);
        void WarnFormat(IConfiguredLogger configuredLogger, string format, params Object[] args);
        void ErrorFormat(IConfiguredLogger configuredLogger, string format, params Object[] args);
        void FatalFormat(IConfiguredLogger configuredLogger, string format, params Object[] args);


        /// <summary>
        /// provider sits between configuredLogger and format; a caller that supplies a culture uses
        /// these overloads.
        /// </summary>
        void DebugFormat(IConfiguredLogger configuredLogger, IFormatProvider provider, string format, params Object[] args);
        void InfoFormat(IConfiguredLogger configuredLogger, IFormatProvider provider, string format, params Object[] args);
        void WarnFormat(IConfiguredLogger configuredLogger, IFormatProvider provider, string format, params Object[] args);
        void ErrorFormat(IConfiguredLogger configuredLogger, IFormatProvider provider, string format, params Object[] args);
        void FatalFormat(IConfiguredLogger configuredLogger, IFormatProvider provider, string format, params Object[] args);
        #endregion
    }
}
