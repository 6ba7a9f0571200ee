 /*
  * Sends telemetry calls to the Countly SDK. The constructor configures and initialises the shared
  * Countly instance from the Telemetry configuration section. App sessions map to Countly
  * sessions, while project sessions, views and events become recorded events. Project data given
  * to BeginProjectSession is turned into a segmentation that later events carry until
  * EndProjectSession clears it. Dealer details go to Countly user details, and crashes are
  * recorded as exceptions.
  */
 using CountlySDK;
using CountlySDK.CountlyCommon;
using CountlySDK.Entities;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;

namespace Quasario.Telemetry.Adapters
{
    class CountlyAdapter : IAdapter
    {
        private CountlyConfig config = new CountlyConfig();
        private ProjectData? _projectData;
        /// <summary>
        /// Built once per project session and reused by the name-only and name-and-count
        /// RecordEvent overloads; it is null outside a project session.
        /// </summary>
        private Segmentation _projectSegmentation;

        /// <summary>
        /// Reads the server URL and app key from the Telemetry section and takes the version from
        /// the product version. Init must run before any session or event call.
        /// </summary>
        public CountlyAdapter()
        {
            var settings = ConfigurationManager.GetSection("Telemetry") as System.Collections.Specialized.NameValueCollection;
            config.serverUrl = settings.Get("CountlyServerURL");
            config.appKey = settings.Get("CountlyAppKey");
            config.appVersion = Application.ProductVersion;
            config.deviceIdMethod = Countly.DeviceIdMethod.DOT_NET_THREAD_ID;
            Countly.Instance.Init(config);
        }

        public void BeginAppSession(string app)
        {
            Countly.Instance.SessionBegin();
        }

        public void BeginProjectSession(ProjectData projectData, DateTime timestamp, TimeSpan elapsed)
        {
            _projectData = projectData;
            _projectSegmentation = GetProjectSegmentation();
            // Sends the elapsed time in seconds as the event duration, with a sum of 0; for
            // example, an elapsed time of 1 minute 30 seconds gives 90.
            CountlyBase.RecordEvent("Begin Project Session", 1, 0, elapsed.TotalSeconds, _projectSegmentation);
        }

        public void EndAppSession()
        {
            Countly.Instance.SessionEnd();
        }

        public void EndProjectSession(DateTime timestamp, TimeSpan elapsed)
        {
            CountlyBase.RecordEvent("End Project Session", 1, 0, elapsed.TotalSeconds, _projectSegmentation);
            // Clearing both means later events carry no project keys until the next
            // BeginProjectSession.
            _projectSegmentation = null;
            _projectData = null;
        }

        public void RecordEnterView(string typeName, DateTime timestamp)
        {
            var segment = new Segmentation();
            segment.Add("name", typeName);
            // This is Countly's view event. The visit flag marks this record as the start of a
            // view, while RecordLeaveView leaves it out and adds the duration.
            segment.Add("visit", "1");
            CountlyBase.RecordEvent("[CLY]_view", 1, segment);
        }

        public void RecordEvent(string name)
        {
            CountlyBase.RecordEvent(name, 1, _projectSegmentation);
        }

        public void RecordEvent(string name, int count)
        {
            CountlyBase.RecordEvent(name, count, 0, _projectSegmentation);
        }

        public void RecordEvent(string name, Dictionary<string, string> data)
        {
            // Builds a fresh segmentation from the stored project data instead of reusing the
            // cached one, so the caller's pairs never leak into other events.
            var segment = GetProjectSegmentation();

            foreach (var pair in data)
            {
                segment.Add(pair.Key, pair.Value);
            }

            CountlyBase.RecordEvent(name, 1, segment);
        }

        public void RecordFieldChange(Control control)
        {
        }

        public void RecordLeaveView(string typeName, DateTime timestamp, TimeSpan elapsed)
        {
            var segment = new Segmentation();
            segment.Add("name", typeName);
            CountlyBase.RecordEvent("[CLY]_view", 1, 0, elapsed.TotalSeconds, segment);
        }

        public void RecordNavigationClick(string targetName, Control containingControl)
        {
        }

        /// <summary>
        /// Known keys fill the matching Countly user-detail fields, and any other key goes into the
        /// custom details. The method is async void, so it returns to the caller at a username
        /// change that does not finish at once, and the remaining entries are applied afterwards.
        /// </summary>
        public async void UpdateDealerInfo(Dictionary<string, string> data)
        {
            foreach (var entry in data)
            {
                switch (entry.Key)
                {
                    case "name":
                        CountlyBase.UserDetails.Name = entry.Value;
                        break;

                    case "username":
                        // Awaited so the device id is changed to the username before the username
                        // field is set.
                        await Countly.Instance.ChangeDeviceId(entry.Value, false);
                        CountlyBase.UserDetails.Username = entry.Value;
                        break;

                    case "email":
                        CountlyBase.UserDetails.Email = entry.Value;
                        break;

                    case "organization":
                        CountlyBase.UserDetails.Organization = entry.Value;
                        break;

                    case "phone":
                        CountlyBase.UserDetails.Phone = entry.Value;
                        break;

                    case "picture":
                        CountlyBase.UserDetails.Picture = entry.Value;
                        break;

                    case "gender":
                        CountlyBase.UserDetails.Gender = entry.Value;
                        break;

                    default:
                        CountlyBase.UserDetails.Custom.Add(entry.Key, entry.Value);
                        break;
                }
            }
        }

        public void UpdateProjectInfo(Dictionary<string, string> data)
        {
        }

        public void RecordCrash(Exception exception)
        {
            CountlyBase.RecordException(exception.Message, exception.StackTrace);
        }

        private Segmentation GetProjectSegmentation()
        {
            // Returns an empty segmentation when no project session is open. Otherwise the two
            // flags are converted to text and the other project fields are added as they are.
            var segment = new Segmentation();

            if (_projectData.HasValue)
            {
                segment.Add("virtual", _projectData?.Virtual.ToString());
                segment.Add("remote", _projectData?.Remote.ToString());
                segment.Add("location", _projectData?.ProjectLocation);
                segment.Add("osVersion", _projectData?.OSVersion);
                segment.Add("clientVersion", _projectData?.ClientVersion);
                segment.Add("UserHash", _projectData?.UserHash);
                segment.Add("DealerHash", _projectData?.DealerHash);
                segment.Add("Employee", _projectData?.Employee);
                segment.Add("ControllerHash", _projectData?.ControllerHash);
            }

            return segment;
        }
    }
}
