using System;
using System.Collections.Generic;
using System.Configuration;

using Quasario.Telemetry.Adapters;

namespace Quasario.Telemetry
{
    /// <summary>
    /// The program's telemetry: hands each record to every adapter. The log adapter always
    /// records; the Countly adapter joins only when the application's configuration has a
    /// "Telemetry" section, which it needs.
    /// </summary>
    public static class Collector
    {
        private static readonly List<IAdapter> s_adapters = CreateAdapters();
        private static readonly Dictionary<string, DateTime> s_timedEvents = new Dictionary<string, DateTime>();
        private static int s_contextId;
        private static string s_contextName = "";

        private static List<IAdapter> CreateAdapters()
        {
            var adapters = new List<IAdapter> { new LogAdapter() };
            if (ConfigurationManager.GetSection("Telemetry") != null)
            {
                adapters.Add(new CountlyAdapter());
            }
            return adapters;
        }

        public static void RecordCrash(Exception exception)
        {
            s_adapters.ForEach(a => a.RecordCrash(exception));
        }

        public static void RecordEvent(string name)
        {
            RecordEvent(name, new Dictionary<string, string>());
        }

        /// <summary>
        /// The item the user last worked on (UpdateItemContext) goes with the event's data.
        /// </summary>
        public static void RecordEvent(string name, Dictionary<string, string> data)
        {
            var withContext = new Dictionary<string, string>(data);
            if (s_contextId != 0 || s_contextName.Length > 0)
            {
                withContext["item_id"] = s_contextId.ToString();
                withContext["item_name"] = s_contextName;
            }
            s_adapters.ForEach(a => a.RecordEvent(name, withContext));
        }

        /// <summary>
        /// begin starts the clock for name; the matching end records the event with its duration
        /// in seconds. An end without a begin is not recorded.
        /// </summary>
        public static void RecordTimedEvent(string name, bool begin, string context)
        {
            lock (s_timedEvents)
            {
                if (begin)
                {
                    s_timedEvents[name] = DateTime.UtcNow;
                    return;
                }
                if (!s_timedEvents.TryGetValue(name, out DateTime started))
                {
                    return;
                }
                s_timedEvents.Remove(name);
                RecordEvent(name, new Dictionary<string, string>
                {
                    { "context", context },
                    { "seconds", ((int)(DateTime.UtcNow - started).TotalSeconds).ToString() }
                });
            }
        }

        public static void UpdateItemContext(int id, string name)
        {
            s_contextId = id;
            s_contextName = name ?? "";
        }
    }
}
