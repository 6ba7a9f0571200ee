// Stand-in for CountlySDK: an online telemetry client; it sends nothing and keeps nothing but the settings and user details it is given.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CountlySDK.CountlyCommon;
using CountlySDK.Entities;

namespace CountlySDK
{
    public class CountlyConfig
    {
        public string serverUrl;
        public string appKey;
        public string appVersion;
        public CountlyBase.DeviceIdMethod deviceIdMethod;
    }

    public class Countly : CountlyBase
    {
        private static readonly Countly _instance = new Countly();
        private CountlyConfig _config;

        private Countly()
        {
        }

        public static Countly Instance => _instance;

        /// <summary>Keeps the settings; nothing is contacted.</summary>
        public Task Init(CountlyConfig config)
        {
            _config = config ?? throw new ArgumentNullException(nameof(config));
            return Task.CompletedTask;
        }

        public Task SessionBegin()
        {
            return Task.CompletedTask;
        }

        public Task SessionEnd()
        {
            return Task.CompletedTask;
        }

        public Task ChangeDeviceId(string newDeviceId, bool serverSideMerge)
        {
            return Task.CompletedTask;
        }
    }
}

namespace CountlySDK.CountlyCommon
{
    public abstract class CountlyBase
    {
        public enum DeviceIdMethod
        {
            DOT_NET_THREAD_ID
        }

        /// <summary>Details about the user; set values are kept here and sent nowhere.</summary>
        public static CountlyUserDetails UserDetails { get; } = new CountlyUserDetails();

        /// <summary>Nothing is sent; the answer is false, as for an event that was not recorded.</summary>
        public static Task<bool> RecordEvent(string key, int count, Segmentation segmentation)
        {
            return NotSent;
        }

        public static Task<bool> RecordEvent(string key, int count, double? sum, Segmentation segmentation)
        {
            return NotSent;
        }

        public static Task<bool> RecordEvent(string key, int count, double? sum, double? duration, Segmentation segmentation)
        {
            return NotSent;
        }

        public static Task<bool> RecordException(string error, string stackTrace)
        {
            return NotSent;
        }

        private static Task<bool> NotSent => Task.FromResult(false);
    }
}

namespace CountlySDK.Entities
{
    /// <summary>Key and value pairs attached to an event; a key may appear more than once.</summary>
    public class Segmentation
    {
        private readonly List<KeyValuePair<string, string>> _items = new List<KeyValuePair<string, string>>();

        public void Add(string key, string value)
        {
            _items.Add(new KeyValuePair<string, string>(key, value));
        }
    }

    public class CountlyUserDetails
    {
        public string Name { get; set; }
        public string Username { get; set; }
        public string Email { get; set; }
        public string Organization { get; set; }
        public string Phone { get; set; }
        public string Picture { get; set; }
        public string Gender { get; set; }
        public Dictionary<string, string> Custom { get; } = new Dictionary<string, string>();
    }
}
