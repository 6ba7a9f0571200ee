using System;
using System.Collections;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using System.Xml;
using System.IO;

namespace talvavio
{
    /// <summary>
    /// Screensaver agent for the designer. Settings are sent to the driver as DriverCommand XML and
    /// read back from it, and driver notifications are turned into the events below for the UI
    /// controls.
    /// </summary>
    public class Agent : AgentBase, IScreenSaverAgent
    {
        private static readonly IConfiguredLogger log = Quasario.Common.C4SystemHelper.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Orders devices by their ToString text (the display name), using the culture-sensitive
        /// string.Compare, so the list order does not depend on device type.
        /// </summary>
        private class DeviceItemComparer : IComparer
        {
            // Method to compare 2 Strings, used to compare 2 devices
            public int Compare(object x, object y)
            {
               int nResult = -1;

               try
               {
                  nResult = string.Compare(x.ToString(), y.ToString());
               }
               catch (Exception ex) {}
               return nResult;
            }
        }

        /// <summary>
        /// These texts are both the combobox entries and the keys of the two tables below, so
        /// changing one means changing its table entries to match exactly.
        /// </summary>
        private const string timeout1 = "15 sec";
        private const string timeout2 = "20 sec";
        private const string timeout3 = "30 sec";
        private const string timeout4 = "45 sec";
        private const string timeout5 = "1 min";
        private const string timeout6 = "2 min";

        internal event SelectedItemChangedEventHandler SelectedItemChanged;
        internal event StorageDeviceChangedEventHandler StorageDeviceChanged;
        internal event PhotoTimeoutChangedEventHandler PhotoTimeoutChanged;

        //maps combobox string to time in seconds and vice versa
        private Hashtable timeoutTextToSeconds = new Hashtable();
        /// <summary>
        /// Only the six values listed here map back to text, so any other number of seconds has no
        /// combobox entry.
        /// </summary>
        private Hashtable secondsToTimeoutText = new Hashtable();
        /// <summary>
        /// The thumbnail and original sizes are held apart from Resolutions, so CheckRes never
        /// counts them as missing. The original's folder name is "1920x1080_orig".
        /// </summary>
        private ScreenResolutions m_screenResolutions = new ScreenResolutions(new ScreenResolution(16,16), new ScreenResolution(1920, 1080, true));
        public ScreenResolutions ScreenResolutions
        {
            get
            {
                return m_screenResolutions;
            }
        }

        /// <summary>
        /// Hashtable.Add throws ArgumentException on a duplicate key, so each timeout text and each
        /// second value may be added only once.
        /// </summary>
        public Agent()
            : base("112", "Screen Saver", "talvavio")
        {
            // CheckRes walks these sizes in this order, and each one's ToString is a folder name
            // such as "800x600".
            ScreenResolutions.Resolutions.Add(new ScreenResolution(800, 600));
            ScreenResolutions.Resolutions.Add(new ScreenResolution(320, 240));
            ScreenResolutions.Resolutions.Add(new ScreenResolution(800, 480));
            ScreenResolutions.Resolutions.Add(new ScreenResolution(640, 480));
            ScreenResolutions.Resolutions.Add(new ScreenResolution(720, 480));
            ScreenResolutions.Resolutions.Add(new ScreenResolution(1024, 768));
            ScreenResolutions.Resolutions.Add(new ScreenResolution(1280, 720));
            timeoutTextToSeconds.Add(timeout1, 15);
            timeoutTextToSeconds.Add(timeout2, 20);
            timeoutTextToSeconds.Add(timeout3, 30);
            timeoutTextToSeconds.Add(timeout4, 45);
            timeoutTextToSeconds.Add(timeout5, 60);
            timeoutTextToSeconds.Add(timeout6, 120);

            secondsToTimeoutText.Add(15, timeout1);
            secondsToTimeoutText.Add(20, timeout2);
            secondsToTimeoutText.Add(30, timeout3);
            secondsToTimeoutText.Add(45, timeout4);
            secondsToTimeoutText.Add(60, timeout5);
            secondsToTimeoutText.Add(120, timeout6);
        }

        //overridden from the base so the driver has never gotten properties or events before it loads
        public override Quasario.Common.Driver.Collections.DriverEventList GetEvents()
        {
            // by default return an empty list
            return new Quasario.Common.Driver.Collections.DriverEventList();
        }

        /// <summary>
        /// Looks under \\&lt;controller IP&gt;\&lt;picture path&gt; for the "_orig" folder. If at
        /// least one listed size folder is missing, every original .jpg is scaled into a temp tree,
        /// which is copied back on OK. When showMessages is false, the "no pictures" and "all
        /// present" boxes are not shown.
        /// </summary>
        public void CheckRes(bool showMessages)
        {
            //this is done in case the file manager is not connected yet
            if (this.GetPicturePath() == "") return;

            string picturePath = this.GetPicturePath();
            string systemMediaPath = System.IO.Path.Combine(string.Format(@"\\{0}", Quasario.Client.C4System.Instance.Controller.IPAddress), picturePath);
            string originalPath = System.IO.Path.Combine(systemMediaPath, ScreenResolutions.Original.ToString());
            // Without the original folder there is nothing to scale from, so the method returns
            // with no message even when showMessages is true.
            if (System.IO.Directory.Exists(originalPath))
            {
                int resolutionCount = 0;
                // A fresh GUID folder keeps repeated runs apart, and deleting this one root later
                // removes everything the scaler wrote.
                string targetDirectoryName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString()); 
                // The temp tree repeats the relative picture path, and its parent on the
                // controller is given as the copy destination below.
                string targetDirectory = System.IO.Path.Combine(targetDirectoryName, GetPicturePath());
                targetDirectory = targetDirectory.Replace("/", "\\");

                foreach (ScreenResolution res in ScreenResolutions.Resolutions)
                {
                    if (!System.IO.Directory.Exists(System.IO.Path.Combine(systemMediaPath, res.ToString())))
                    {
                        resolutionCount++;
                    }
                }
                // Zero means every listed size folder already exists, so no scaling is done.
                if (resolutionCount > 0)
                {
                    // A three-letter extension in the pattern also matches longer extensions that
                    // begin with "jpg".
                    string[] files = System.IO.Directory.GetFiles(originalPath, "*.jpg");
                    if (files != null && files.Length > 0)
                    {
                        using (ScaleImageForm debug = new ScaleImageForm())
                        {
                            debug.m_checkResFiles = true;
                            //copy the files and rename them to have a path to the target folder and use the same file name as that of the original file
                            debug.m_tempPath = targetDirectory;
                            debug.FileNames = files;
                            // UseGrayLetterBoxBackground returns "False" for an empty reply, so
                            // Parse only throws if the driver sends text other than True or False.
                            debug.m_useGrayLetterbox = bool.Parse(this.UseGrayLetterBoxBackground());
                            debug.AgentScreenResolutions = this.ScreenResolutions;
                            // Only an OK result copies to the controller. On cancel the controller
                            // is left as it was, and the temp tree is deleted either way.
                            if (debug.ShowDialog() == DialogResult.OK)
                            {
                                Quasario.Client.C4System.Instance.FileManager.CopyDirectoryToController(targetDirectory, System.IO.Path.GetDirectoryName(picturePath), true);
                            }
                        }
                        // A failed delete is only logged, so a locked temp file never makes
                        // CheckRes throw.
                        try
                        {
                            System.IO.Directory.Delete(targetDirectoryName, true);
                        }
                        catch (Exception ex)
                        {
                            log.Error(string.Format("Error deleting temp path: {0}", targetDirectoryName), ex);
                        }
                    }
                    else
                    {
                        //in c4test.exe, this pops up with the Quasario.Common.UI.MessageBoxDialog, and there is a
                        // NON-TECHNICAL race condition between that in C4Test.exe, and setting custom pictures in a 
                        // Designer session, that is VERY likely to cause the custom picture to get wiped out before it 
                        // gets saved to the controller
                        if (showMessages)
                        {
                            string msg = "No pictures available for checking resolutions.";
                            Quasario.Client.C4System.Instance.ShowMessageBox(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            return;
                        }
                    }
                }
                else if (showMessages)
                {
                    string msg = "All resolutions are present.";
                    Quasario.Client.C4System.Instance.ShowMessageBox(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// The name of the first node selects the notification. If the XML starts with a
        /// declaration, that node is the declaration and nothing is raised. Null or empty input is
        /// ignored, and parse errors are logged, not thrown.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            if (xml != null && xml != "")
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xml);

                    string root = doc.FirstChild.Name;

                    if (root == "screensaver_saved")
                    {
                        // When screensaver_saved comes from the driver it could have the storage_device_id
                        //  or the picture_path.  If it contains the storage_device_id then we need to update
                        //  the Storage Device field.  If it contains the picture_path then we are in a zone 
                        //  and don't need to worry about updating the Storage Device field.
                        if (doc.SelectSingleNode("//storage_device_id") != null)
                        {
                            if (StorageDeviceChanged != null)
                            {
                                StorageDeviceChanged();
                            }
                        }
                    }
                    else if (root == "photo_timeout")
                    {
                        // Our event from the driver doesn't have any children so subscribe to it here
                        if (PhotoTimeoutChanged != null)
                        {
                            // The text must be whole seconds, e.g.
                            // <photo_timeout>30</photo_timeout> raises PhotoTimeoutChanged(30).
                            // Other text throws FormatException, which the catch below logs.
                            PhotoTimeoutChanged(Int32.Parse(doc.FirstChild.InnerText));
                        }

                    }
                }
                catch (Exception e)
                {
                    log.Error("Error parsing DataFromDriver", e);
                }
            }
        }

        public override string SmallImage
        {
            get
            {
                return "devices_sm\\c4.gif";
            }
        }

        public override string LargeImage
        {
            get 
            { 
                return @"devices_sm\c4.gif"; 
            }
        }

        // Fire SelectedItemChanged event for all Controls to listen on
        internal void FireSelectedItem(int roomID)
        {
            if (SelectedItemChanged != null)
            {
                SelectedItemChanged();
            }
        }

        /// <summary>
        /// Must match CreateControl: every type answered true here needs a control there.
        /// </summary>
        public override bool HasControl(DriverControlType controlType)
        {
            bool retVal = false;
            switch (controlType)
            {
                case DriverControlType.Navigation:
                    retVal = true;
                    break;
                case DriverControlType.View:
                    retVal = true;
                    break;
                case DriverControlType.Events:
                    retVal = true;
                    break;
                case DriverControlType.Commands:
                    retVal = true;
                    break;
                case DriverControlType.Media:
                    retVal = true;
                    break;

                default:
                    retVal = false;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Each control gets this agent; types not listed get null.
        /// </summary>
        public override Control CreateControl(DriverControlType controlType)
        {
            Control retVal = null;
            switch (controlType)
            {
                case DriverControlType.Navigation:
                    retVal = new NavigationControl(this);
                    break;

                case DriverControlType.View:
                    retVal = new ViewControl(this);
                    break;

                case DriverControlType.Events:
                    retVal = new EventsControl(this);
                    break;

                case DriverControlType.Commands:
                    retVal = new CommandsControl(this);
                    break;

                case DriverControlType.Media:
                    retVal = new MediaControl(this);
                    break;

                default:
                    retVal = null;
                    break;

            }
            return retVal;
        }

        /// <summary>
        /// Saves a media controller or remote control as the screensaver device.  Call GetPicturePath after making this
        ///  call to get the new picture path.
        /// </summary>
        /// <param name="device"></param>
        public void SaveScreensaver(Device device)
        {
            // This overload always sends LETTERBOX_BACKGROUND as False.
            SaveScreensaver(device, false);
        }

        public void SaveScreensaver(Device device, bool useGrayLetterbox)
        {
            if (device == null) return;

            string PicturePath = device.PicturePath;
            if (PicturePath == null)
                PicturePath = "";

            // Removes "media" and the separator after it, e.g. "media/photos" becomes "photos".
            if (PicturePath.StartsWith("media")) //driver uses the picture path property as the path for the controller
                PicturePath = PicturePath.Substring(Math.Min(6, PicturePath.Length)); //strip off the "media" beginning

            DriverCommand cmd = new DriverCommand("SAVE_SCREENSAVER");
            cmd.AddStaticParameter("STORAGE_DEVICE_ID", "INTEGER", device.ID.ToString());
            cmd.AddStaticParameter("PICTURE_PATH", "STRING", PicturePath);
            // Sent as "True"/"False", which is the text UseGrayLetterBoxBackground reads back for
            // bool.Parse in CheckRes.
            cmd.AddStaticParameter("LETTERBOX_BACKGROUND", "STRING", useGrayLetterbox ? bool.TrueString : bool.FalseString);
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// The timeout is in seconds, e.g. "1 min" from the combobox is sent as 60.
        /// </summary>
        public void SetPhotoTimeout(int timeout)
        {
            DriverCommand cmd = new DriverCommand("SET_PHOTO_TIMEOUT");
            cmd.AddStaticParameter("PHOTO_TIMEOUT", "INTEGER", timeout.ToString());

            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Get the ID to the device from whence the screensaver is coming.
        /// </summary>
        /// <returns>String version of the id passed in which may be -1 if the device is not found</returns>
        public string GetDeviceID()
        {
            DriverCommand cmd = new DriverCommand("GET_DEVICE_ID");
            XmlDocument docx = new XmlDocument();
            try
            {
                // Any failure in the driver call or the XML parse is reported as "-1", which
                // callers read as "no device saved".
                docx.LoadXml(this.DataToDriverEx(cmd.Data));
            }
            catch { return "-1"; }
            return docx.InnerText;
        }

        /// <summary>
        /// Get the current photo photo_timeout.
        /// </summary>
        /// <returns>String version of the current timeout</returns>
        public string GetPhotoTimeout()
        {
            DriverCommand cmd = new DriverCommand("GET_PHOTO_TIMEOUT");
            XmlDocument docx = new XmlDocument();
            // Unlike GetDeviceID there is no catch here, so a malformed reply throws to the
            // caller.
            docx.LoadXml(this.DataToDriverEx(cmd.Data));

            return docx.InnerText;
        }

        /// <summary>
        /// Get the display name of the active storage device
        /// </summary>
        /// <returns>String version of the DisplayName</returns>
        public string GetDeviceDisplayName()
        {
            string DisplayName = "";
            Device device = null;
            int deviceID = Int32.Parse(GetDeviceID());

            // With -1 or an unknown ID the display name stays empty.
            if (deviceID != -1)
            {
                device = Quasario.Client.C4System.Instance.ItemManager.DeviceFromID(deviceID);

                if (device != null)
                {
                    DisplayName = device.ToString();
                }
            }

            return DisplayName;
        }

        /// <summary>
        /// Gets the screensaver locaton XML
        /// </summary>
        /// <returns>Entire location XML</returns>
        public string GetLocation()
        {
            DriverCommand cmd = new DriverCommand("GET_PICTURE_PATH_XML");
            XmlDocument docx = new XmlDocument();
            docx.LoadXml(this.DataToDriverEx(cmd.Data));

            return docx.InnerText;
        }

        /// <summary>
        /// Get the RELATIVE path to the folder of images within the device. On the passed in device, the device.PicturePath
        /// value is often incorrect/blank, so we have to retrieve it from the driver's memory! (rare... hopefully this is a
        /// temporary solution for the latest round of bugs that have popped up).
        /// </summary>
        /// <returns>The default path used by the device defined in GetDeviceID.  Empty string if not found.  Use the
        /// DEVICE.Tostring() method to get a display name.</returns>
        public string GetPicturePath()
        {
            string picturePath = "";

            Device device = null;
            // This getter can send SAVE_SCREENSAVER. When no device is saved, the first media
            // controller is saved with letterbox False and then used. With no media controller at
            // all, the result is "".
            int deviceID = Int32.Parse(GetDeviceID());
            if (deviceID == -1)
            {//need a default as FindScreenSaverDevice() was never called
                foreach (Device d in Quasario.Client.C4System.Instance.ItemManager.GetDevicesOfType(new string[] { "quaririx" }))
                {
                    SaveScreensaver(d);
                    device = d;
                    // Only the first media controller is taken.
                    break;
                }
            }
            else
            {
                device = Quasario.Client.C4System.Instance.ItemManager.DeviceFromID(deviceID);
            }

            if (device != null)
            {
                picturePath = device.PicturePath;
            }

            return picturePath;
        }

        /// <summary>
        /// Get if the gray letterbox background should be used
        /// </summary>
        /// <returns>String version of the UseGrayLetterBoxBackground</returns>
        public string UseGrayLetterBoxBackground()
        {
            DriverCommand cmd = new DriverCommand("GET_LETTERBOX_BACKGROUND");
            
            XmlDocument xmlDoc = new XmlDocument();

            // A reply that fails to parse leaves the document empty, so InnerText is "" and the
            // result becomes "False". Only XmlException is caught; other exceptions reach the
            // caller.
            try
            {
                xmlDoc.LoadXml(DataToDriverEx(cmd.Data));
            }
            catch (XmlException ex) { }

            string useGrayLetterBoxBackground = xmlDoc.InnerText;
            if (useGrayLetterBoxBackground.Length == 0)
            {
                useGrayLetterBoxBackground = bool.FalseString;
            }

            return useGrayLetterBoxBackground;
        }

        /// <summary>
        /// These only notify the driver and carry no parameters.
        /// </summary>
        public void PictureAdded()
        {
            DriverCommand docx = new DriverCommand("PICTURE_ADDED");
            this.DataToDriver(docx.Data);
        }
        public void PictureRemoved()
        {
            DriverCommand docx = new DriverCommand("PICTURE_REMOVED");
            this.DataToDriver(docx.Data);
        }

        //return sorted arraylist of media controllers that are available.
        public ArrayList GetStorageDevices()
        {
            // Media controllers come first, then each storage type is appended. Duplicates are not
            // removed, and the sort below sets the final order.
            ArrayList mcs = C4System.Instance.ItemManager.GetDevicesOfType(new string[] { "quaririx" });
            mcs.AddRange(C4System.Instance.ItemManager.GetDevicesOfType(new string[] { "quasario_network_mediastorage" }));
            mcs.AddRange(C4System.Instance.ItemManager.GetDevicesOfType(new string[] { "quasario_usb_mediastorage" }));
            mcs.AddRange(C4System.Instance.ItemManager.GetDevicesOfType(new string[] { "quasario_hc1000" }));
            mcs.AddRange(C4System.Instance.ItemManager.GetDevicesOfType(new string[] { "quasario_hc1000_v2" }));
            mcs.AddRange(C4System.Instance.ItemManager.GetDevicesOfType(new string[] { "quasario_hc500" }));
            mcs.AddRange(C4System.Instance.ItemManager.GetDevicesOfType(new string[] { "jalsano" }));

            mcs.Sort(new DeviceItemComparer());   // Use an IComparer sorted device list
            return mcs;
        }

        // return list of available photo timeouts
        public ArrayList GetPhotoTimeouts()
        {
            // A new list on each call, so callers may change it. Its entries must stay keys of
            // timeoutTextToSeconds.
            return new ArrayList { timeout1, timeout2, timeout3, timeout4, timeout5, timeout6 };
        }
        //return combobox string from time in seconds
        public string ConvertTimeInSecondsToComboboxString(int time)
        {
            // Hashtable returns null for a missing key, so any value other than the six listed
            // gives null.
            return (string)secondsToTimeoutText[time];
        }
        //return time in seconds from combobox string
        public int ConvertTimeInComboboxStringToSeconds(string comboboxEntry)
        {
            // Text that is not one of the six entries looks up null, and unboxing null to int
            // throws NullReferenceException.
            return (int)timeoutTextToSeconds[comboboxEntry];
        }
    }
}
