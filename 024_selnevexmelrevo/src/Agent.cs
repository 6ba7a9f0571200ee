/*
 * Drives an external device driver by building DriverCommand documents, sending them, and parsing
 * the XML replies into small objects such as Space, LoginItem, LockStatus, App and ProgressInfo.
 * Calls that need an answer go through DataToDriverEx and load its returned string as XML;
 * commands that need no answer use DataToDriver. XML the driver sends on its own arrives in
 * OnDataFromDriver, which turns it into the Login, Update, Logout, Progress and GeneralFailure
 * events. The account list and the storage device are cached and load lazily on first read. Later
 * saves and deletes edit the cached list directly instead of reloading it. The navigation and view
 * controls created here share this instance and its events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

using Quasario;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;

using Quasario.Designer.Controls;

using Quasario.Client;

using System.Windows.Forms;
using System.Diagnostics;
using XmlConvert = System.Xml.XmlConvert;

namespace selnevex_melrevo
{
	/// <summary>
	/// This code establishes an agent to manage a driver used in navigating through the
	/// Quasario® system.
	/// </summary>
	public class Agent : AgentBase
	{
        /// <summary>
        /// One logger shared by the whole class; driver XML that arrives through OnDataFromDriver
        /// is logged at debug level.
        /// </summary>
        private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Storage usage reported by GET_SPACE. When the driver reports no limit, hasLimit is false
        /// and remaining stays 0.
        /// </summary>
        public class Space
        {
            public UInt64 used = 0;
            public UInt64 remaining = 0;
            public Boolean hasLimit = true;            
        }

        /// <summary>
        /// Custom comparer for C4System DeviceItems
        /// </summary>
        private class DeviceItemComparer : IComparer
        {
            /// <summary>
            /// Orders devices by their ToString text using string.Compare with the current culture.
            /// If either ToString call throws, for example on a null entry, the exception is
            /// swallowed and x is reported as sorting first (-1).
            /// </summary>
            public int Compare(object x, object y)
            {
                int result = -1;

                try
                {
                    result = string.Compare(x.ToString(), y.ToString());
                }
                catch (Exception) { }

                return result;
            }
        }

        /// <summary>
        /// Cached accounts. GetAccounts fills this list, and SaveAccount and DeleteAccount then
        /// edit it in place. NavigationControl binds to this same instance.
        /// </summary>
        protected List<Account> accountList = new List<Account>();

        /// <summary>
        /// Raised through FireAccountChangeEvent when the selection in the navigation list changes.
        /// </summary>
        internal event AccountHandler AccountSelectionChanged;
        public event LoggedInHandler LoginEvent;
        public event VoidHandler LogoutEvent;
        public event VoidHandler UpdateEvent;
        public event ProgressHandler ProgressEvent;
        public event GeneralFailureHandler GeneralFailureEvent;
        
        /// <summary>
        /// Cached storage device. Null means it has not been fetched yet or no device was found; in
        /// either case the StorageDevice getter asks the driver again.
        /// </summary>
        protected Device _storageDevice = null;
        /// <summary>
        /// Set once GetAccounts has finished, so that AccountList stops querying the driver.
        /// </summary>
        bool accountListLoaded = false;

        public Agent() : base("selnevex_melrevo", "melreVo", "selnevex_melrevo")
        {
        }

        public override bool AllowUserToAdd
        {
            get { return false; }
        }
        public override DriverEventList GetEvents()
        {
            return new DriverEventList();
        }
        /// <summary>
        /// Dispatches on the root element name, which is matched case-sensitively; any name not
        /// listed, such as Logout in mixed case, is silently ignored. Malformed XML makes LoadXml
        /// throw out of this method.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            log.Debug(xml);
            
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);

            switch (xmlDoc.DocumentElement.Name)
            {
                case "Login":
                    LoginItem loginItem = ProcessLogin(xmlDoc);
                    FireLoginEvent(loginItem);
                    break;
                case "Update":
                    // Update carries no payload; subscribers are only told to refresh.
                    if(UpdateEvent != null)
                        UpdateEvent();
                    break;
                case "LOGOUT":
                    FireLogoutEvent();
                    break;
                case "Progress":
                    ProgressInfo progressItem = ProcessProgress(xmlDoc);
                    FireProgressEvent(progressItem);
                    break;
                case "GeneralFailure":
                    FireGeneralFailure(xmlDoc);
                    break;
                default:
                    break;
            }                
        }

        public Device StorageDevice
        {
            // Lazy read: GetDevice queries the driver and assigns the result back through this
            // property's setter.
            get
            {
                if (_storageDevice == null)
                    GetDevice();
                return _storageDevice;
            }
            set
            {
                // Setting the property also tells the driver, so every assignment sends
                // SET_STORAGE_DEVICE, including the assignments GetDevice makes.
                SetDevice(value);
            }
        }

        public List<Account> AccountList
        {
            get
            {
                // The first read loads from the driver; later reads return the cached list even if
                // the driver's copy has changed.
                if (!accountListLoaded)
                    GetAccounts();
                return accountList;
            }
        }

        public override string SmallImage
        {
            get { return "devices_sm\\c4.gif"; }
        }
        public override string LargeImage
        {
            get { return "devices_sm\\c4.gif"; }
        }
        /// <summary>
        /// Reports true for exactly the two control types that CreateControl can build, Navigation
        /// and View; every other type reports false.
        /// </summary>
        public override bool HasControl(DriverControlType controlType)
        {
            bool hasControl = false;
            switch (controlType)
            {
                case DriverControlType.Navigation:
                    hasControl = true;
                    break;
                case DriverControlType.View:
                    hasControl = true;
                    break;
                case DriverControlType.Media:
                    hasControl = false;
                    break;
                case DriverControlType.Configuration:
                    hasControl = false;
                    break;
                default:
                    hasControl = false;
                    break;
            }
            return hasControl;
        }

        /// <summary>
        /// Each call creates a new control bound to this agent; unsupported types return null.
        /// </summary>
        public override System.Windows.Forms.Control CreateControl(DriverControlType controlType)
        {
            System.Windows.Forms.Control control = null;
            switch(controlType)
            {
                case DriverControlType.View:
                    control = new ViewControl(this);
                    break;
                case DriverControlType.Navigation:
                    control = new NavigationControl(this);
                    break;
                default:
                    control = null;
                    break;
            }
            return control;
        }

        /// <summary>
        /// Queries storage usage and returns a Space even on failure: a parse error is logged, and
        /// any fields read before it are kept. For example, a reply with used 500 and remaining -1
        /// yields used 500, remaining 0 and hasLimit false.
        /// </summary>
        public Space GetSpace()
        {
            DriverCommand cmd = new DriverCommand("GET_SPACE");
            log.Debug(string.Format("Get Space CMD data: {0}", cmd.Data));
            Space storeSpace = new Space();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(DataToDriverEx(cmd.Data));

                // Walks the child elements of the reply's first node, each of which is expected to
                // hold a single text value.
                foreach (XmlNode node in xmlDoc.FirstChild)
                {
                    string value = node.FirstChild.Value;
                    switch (node.LocalName)
                    {
                        case "used":
                            storeSpace.used = XmlConvert.ToUInt64(value);
                            break;
                        case "remaining":
                            // -1 marks no limit. It is checked as text first because it cannot be
                            // parsed as an unsigned value.
                            if (value == "-1")
                            {
                                storeSpace.hasLimit = false;
                            }
                            else
                            {
                                storeSpace.remaining = XmlConvert.ToUInt64(value);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("melreVo GetSpace() Could not parse xml.", e);
            }

            return storeSpace;
        }

        /// <summary>
        /// Stores the device locally first, then reports its ID to the driver. Null is sent as ID
        /// 0, which GetDevice treats as no device chosen.
        /// </summary>
        protected void SetDevice(Device storageDevice)
        {
            _storageDevice = storageDevice;
            string id = "0";
            if(storageDevice != null)
                id = storageDevice.ID.ToString();

            DriverCommand cmd = new DriverCommand("SET_STORAGE_DEVICE");
            cmd.AddStaticParameter("STORAGE_DEVICE_ID", "INTEGER", id);
            DataToDriver(cmd.Data);
        }
        /// <summary>
        /// Asks the driver which device is selected. An ID of zero or less falls back to the first
        /// device of one type and saves that choice to the driver through the StorageDevice setter.
        /// If no such device exists, the cache stays null. A non-numeric reply makes int.Parse
        /// throw.
        /// </summary>
        protected void GetDevice()
        {
            DriverCommand cmd = new DriverCommand("GET_STORAGE_DEVICE_ID");
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(DataToDriverEx(cmd.Data));
            int devId = int.Parse(xmlDoc.InnerText);

            if (devId <= 0)
            {
                // We got a zero for the device, so we'll just use the first media controller we find.
               ArrayList devices = C4System.Instance.ItemManager.GetDevicesOfType("quaririx");
               // The loop takes only the first entry; an empty list leaves the device unset.
               foreach (Device device in devices)
               {
                   StorageDevice = device;
                   break;
               }
            }
            else
            {
                StorageDevice = C4System.Instance.ItemManager.DeviceFromID(devId);
            }
        }

        /// <summary>
        /// Builds the dropdown list by concatenating every device of the supported types. It then
        /// sorts the combined list by name through DeviceItemComparer, so the grouping by type is
        /// not kept.
        /// </summary>
        public ArrayList GetStorageDevices()
        {
            // were going to filter the devices into a list that will show up 
            // in the dropdown.
            ArrayList devices = C4System.Instance.ItemManager.GetDevicesOfType("quaririx");
            
            devices.AddRange(C4System.Instance.ItemManager.GetDevicesOfType("quasario_network_mediastorage"));
            devices.AddRange(C4System.Instance.ItemManager.GetDevicesOfType("quasario_usb_mediastorage"));
            devices.AddRange(C4System.Instance.ItemManager.GetDevicesOfType("jalsano"));
            devices.AddRange(C4System.Instance.ItemManager.GetDevicesOfType("quasario_hc1000"));
            // Needed to get both HC-1000 drivers as HC-1000 can be add both ways...
            devices.AddRange(C4System.Instance.ItemManager.GetDevicesOfType("quasario_hc1000_v2"));
            devices.AddRange(C4System.Instance.ItemManager.GetDevicesOfType("quasario_hc500"));
            
            // sort the devices (by name...)
            devices.Sort(new DeviceItemComparer());
            return devices;
        }

        /// <summary>
        /// Rebuilds the cache from the GET_ACCOUNTS reply. Each StoreAccount element anywhere in
        /// the document becomes one Account, filled from its username, password and hasPassword
        /// children; unknown children are ignored.
        /// </summary>
        protected void GetAccounts()
        {
            // Cleared first so that a reload replaces the entries instead of appending duplicates.
            // The list instance itself is kept, so existing bindings still point at it.
            accountList.Clear();
            DriverCommand cmd = new DriverCommand("GET_ACCOUNTS");
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(DataToDriverEx(cmd.Data));
            XmlNodeList accounts = xDoc.SelectNodes("//StoreAccount");

            foreach(XmlNode accountNode in accounts)
            {
                Account acct = new Account();
                foreach(XmlNode accountInfo in accountNode.ChildNodes)
                {
                    string value = accountInfo.FirstChild.Value;
                    switch (accountInfo.LocalName)
                    {
                        case "username":
                            acct.Username = value;
                            break;
                        case "password":
                            acct.Password = value;
                            break;
                        case "hasPassword":
                            acct.HasPassword = XmlConvert.ToBoolean(value);
                            break;
                        default:
                            break;
                    }
                }
                accountList.Add(acct);
            }
            // Reached only after a full parse, so a failure leaves the flag false and the next
            // AccountList read tries again.
            accountListLoaded = true;
        }

        /// <summary>
        /// Login outcome parsed from either a Login notification or a GET_LOGIN_STATUS reply.
        /// Fields absent from the XML keep their defaults: false and empty strings.
        /// </summary>
        public class LoginItem
        {
            public bool loggedIn;
            public string message = "";
            public string username = "";
            public string token = "";
            public string error = ""; 
        }

        /// <summary>
        /// Tells the driver first, then drops the cached entry. List.Remove uses Account.Equals, so
        /// it removes the first cached account with the same username.
        /// </summary>
        public void DeleteAccount(Account account)
        {
            DriverCommand cmd = new DriverCommand("DEL_ACCOUNT");
            cmd.AddStaticParameter("username", "STRING", account.Username);
            DataToDriver(cmd.Data);
            accountList.Remove(account);
        }
        /// <summary>
        /// Upserts by username. If a cached account has the same name, it takes the new password
        /// and is the one sent; otherwise the passed account is appended. In both cases the driver
        /// receives SAVE_ACCOUNT with the resulting name and password.
        /// </summary>
        public void SaveAccount(Account account)
        {
            Account acct = FindAccount(account);

            if (acct != null)
            {
                acct.Password = account.Password;
                account = acct;
            }
            else
            {
                accountList.Add(account);
            }

            DriverCommand cmd = new DriverCommand("SAVE_ACCOUNT");
            cmd.AddStaticParameter("username", "STRING", account.Username);
            cmd.AddStaticParameter("password", "STRING", account.Password);
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Linear search by exact, case-sensitive username; returns the cached instance or null.
        /// </summary>
        Account FindAccount(Account acct)
        {
            foreach (Account toCheck in accountList)
            {
                if (toCheck.Username == acct.Username)
                {
                    return toCheck;
                }
            }
            return null;
        }
        internal void FireAccountChangeEvent(Account account)
        {
            if (AccountSelectionChanged != null)
                AccountSelectionChanged(account);
        }

        /// <summary>
        /// The reply is discarded. Callers learn the result through LoginEvent when the driver
        /// sends a Login document, or by calling GetLoginStatus.
        /// </summary>
        public void Login(Account account)
        {
            DriverCommand cmd = new DriverCommand("LOGIN");
            cmd.AddStaticParameter("username", "STRING", account.Username);
            cmd.AddStaticParameter("password", "STRING", account.Password);
            DataToDriverEx(cmd.Data);
        }

        /// <summary>
        /// Reads each child of the root by name. Children without a first child are skipped, so an
        /// empty element leaves its field at the default.
        /// </summary>
        protected LoginItem ProcessLogin(XmlDocument xmlDoc)
        {
            LoginItem item = new LoginItem();
            
            foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
            {
                if (node != null && node.FirstChild != null)
                {
                    string value = node.FirstChild.Value;
                    switch (node.Name)
                    {
                        case "success":
                        case "LoggedIn":
                            // true and false are compared case-insensitively first. Anything else
                            // goes to XmlConvert.ToBoolean, which also accepts 1 and 0, so a value
                            // of 1 means logged in and an unparseable value throws.
                            if (value.ToLower() == "false") 
                            {
                                item.loggedIn = false;
                            }
                            else
                            {
                                if (value.ToLower() == "true")
                                {
                                    item.loggedIn = true;
                                }
                                else
                                {
                                    item.loggedIn = XmlConvert.ToBoolean(value);
                                }
                            }
                            break;
                        case "token":
                            item.token = value;
                            break;
                        case "message":
                            item.message = value;
                            break;
                        case "username":
                            item.username = value;
                            break;
                        case "error":
                            item.error = value;
                            break;
                        default:
                            break;
                    }
                }
            }
            return item;
        }

        protected void FireLoginEvent(LoginItem login)
        {
            if (LoginEvent != null)
                LoginEvent(login);
        }
        protected void FireLogoutEvent()
        {
            if (LogoutEvent != null)
                LogoutEvent();
        }


        /// <summary>
        /// Status query that reuses the Login parser, so its reply must use the same element names.
        /// </summary>
        public LoginItem GetLoginStatus()
        {
            DriverCommand cmd = new DriverCommand("GET_LOGIN_STATUS");
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(DataToDriverEx(cmd.Data));
            return ProcessLogin(doc);
        }
        
        public void UpdateApps(bool updateAll)
        {
            DriverCommand cmd = new DriverCommand("UPDATE");
            // The flag goes to the driver as 1 or 0.
            cmd.AddStaticParameter("UPDATE_ALL", "BOOL", updateAll ? "1" : "0");
            DataToDriver(cmd.Data);
        }
        public void PurchaseApp(string appId)
        {
            DriverCommand cmd = new DriverCommand("PURCHASE");
            cmd.AddStaticParameter("appId", "STRING", appId);
            DataToDriver(cmd.Data);
        }

        public class LockStatus
        {
            public bool locked;
            public string error;
        }
        /// <summary>
        /// Sends the desired lock state with the password and returns the lock state parsed from
        /// the reply, which can include an error text.
        /// </summary>
        public LockStatus LockPurchase(bool locked, string password)
        {
            DriverCommand cmd = new DriverCommand("LOCK");
            // bool.ToString sends the text True or False.
            cmd.AddStaticParameter("locked", "BOOL", locked.ToString());
            cmd.AddStaticParameter("password", "STRING", password);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(DataToDriverEx(cmd.Data));
            return ProcessLockStatus(doc);
        }

        public LockStatus GetPurchaseLockStatus()
        {
            DriverCommand cmd = new DriverCommand("LOCK_STATUS");
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(DataToDriverEx(cmd.Data));
            return ProcessLockStatus(doc);
        }

        /// <summary>
        /// Fields not present in the reply keep their defaults: locked is false and error is null.
        /// </summary>
        protected LockStatus ProcessLockStatus(XmlDocument xmlDoc)
        {
            LockStatus status = new LockStatus();
            foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
            {
                string value = node.FirstChild.Value;
                switch (node.Name)
                {
                    case "locked":
                        status.locked = XmlConvert.ToBoolean(value);
                        break;
                    case "error":
                        status.error = value;
                        break;
                    default:
                        break;
                }
            }
            return status;
        }

        public class App
        {
            public string appId;
            public string version;
            public string name;
            public string file;
            public uint fileSize;
            public string fileMd5;
        }
        /// <summary>
        /// Each child of the reply's root element becomes one App, read from its attributes. If an
        /// attribute is missing or fileSize is not a valid unsigned 32-bit number, a warning is
        /// logged and the partly filled App is still added. For example, a missing file attribute
        /// leaves file, fileSize and fileMd5 at null, 0 and null.
        /// </summary>
        public List<App> GetApps()
        {
            DriverCommand cmd = new DriverCommand("GET_LIST");
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(DataToDriverEx(cmd.Data));

            List<App> list = new List<App>();
            foreach (XmlNode appNode in doc.DocumentElement.ChildNodes)
            {
                App app = new App();
                try
                {
                    app.appId = appNode.Attributes["appId"].Value;
                    app.version = appNode.Attributes["version"].Value;
                    app.name = appNode.Attributes["name"].Value;
                    app.file = appNode.Attributes["file"].Value;
                    app.fileSize = XmlConvert.ToUInt32(appNode.Attributes["fileSize"].Value);
                    app.fileMd5 = appNode.Attributes["fileMd5"].Value;
                }
                catch(Exception ex)
                {
                    log.Warn("Error occurred parsing app list", ex);
                }
                list.Add(app);
            }
            return list;
        }

        /// <summary>
        /// Byte counts for a running transfer; Actual divided by Total gives the fraction done.
        /// </summary>
        public class ProgressInfo
        {
            public UInt64 totalBytes;
            public UInt64 progressBytes;
        }

        /// <summary>
        /// Reads Total and Actual from the children of the document's first node; a missing element
        /// leaves that count at 0.
        /// </summary>
        protected ProgressInfo ProcessProgress(XmlDocument xmlDoc)
        {
            ProgressInfo progress = new ProgressInfo();

            foreach (XmlNode node in xmlDoc.FirstChild)
            {
                string value = node.FirstChild.Value;
                switch (node.LocalName)
                {
                    case "Total":
                        progress.totalBytes = XmlConvert.ToUInt64(value);
                        break;
                    case "Actual":
                        progress.progressBytes = XmlConvert.ToUInt64(value);
                        break;
                    default:
                        break;
                }
            }
            return progress;
        }

        protected void FireProgressEvent(ProgressInfo info)
        {
            if (ProgressEvent != null)
                ProgressEvent(info);
        }

        /// <summary>
        /// The message is the text of the first node's first child. The wrongProcessor code is
        /// replaced with a readable explanation before GeneralFailureEvent is raised; any other
        /// text passes through unchanged.
        /// </summary>
        protected void FireGeneralFailure(XmlDocument xmlDoc)
        {
            string message = xmlDoc.FirstChild.FirstChild.Value;
            if (message == "wrongProcessor")
            {
                message = "Invalid processor ID.\\nYour account is associated with " +
                    "another system. You can change the system your account is associated " +
                    "with by logging into www.store-portal.example and clicking on 'My System'.";
            }

            if (GeneralFailureEvent != null)
                GeneralFailureEvent(message);
        }
	}
}
