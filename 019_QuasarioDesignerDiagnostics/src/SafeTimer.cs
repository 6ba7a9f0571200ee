// The keep-alive timer of DiagnosticsForm.
using System;
using System.Reflection;
using System.Threading;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Diagnostics
{
    /// <summary>
    /// A timer that calls its callback first dueTime milliseconds after Start, then every period
    /// milliseconds until Stop. A call is skipped while the previous one still runs, an exception
    /// from the callback is logged and does not stop the timer, and once disposed it never calls
    /// again.
    /// </summary>
    public sealed class SafeTimer : IDisposable
    {
        private static readonly IConfiguredLogger m_log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly Action m_callback;
        private readonly int m_dueTime;
        private readonly int m_period;
        private readonly Timer m_timer;
        private readonly object m_lock = new object();
        private int m_running;
        private bool m_disposed;

        public SafeTimer(Action callback, int dueTime, int period)
        {
            m_callback = callback ?? throw new ArgumentNullException(nameof(callback));
            m_dueTime = dueTime;
            m_period = period;
            m_timer = new Timer(OnTick, null, Timeout.Infinite, Timeout.Infinite);
        }

        public void Start()
        {
            lock (m_lock)
            {
                if (!m_disposed)
                    m_timer.Change(m_dueTime, m_period);
            }
        }

        public void Stop()
        {
            lock (m_lock)
            {
                if (!m_disposed)
                    m_timer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }

        private void OnTick(object state)
        {
            if (m_disposed || Interlocked.Exchange(ref m_running, 1) == 1)
                return;
            try
            {
                m_callback();
            }
            catch (Exception e)
            {
                m_log.Error("Timer callback failed", e);
            }
            finally
            {
                Interlocked.Exchange(ref m_running, 0);
            }
        }

        public void Dispose()
        {
            lock (m_lock)
            {
                if (m_disposed)
                    return;
                m_disposed = true;
                m_timer.Dispose();
            }
        }
    }
}
