/*
 * Connects a controller driver to the dealer account web services. A BackgroundWorker runs each
 * check. It is wired by Initialize and started by StartWebCheck. It authenticates the dealer when
 * no token is held, fetches the controller's customer account and its users, reports text and
 * account results through progress events, and raises TimerStart when it finishes.
 * OnDataFromDriver turns XML pushed by the driver into VPN status, certificate and service-level
 * notifications. IsAllowed, CheckIn, GetCertificate and RemoveCertificate send synchronous driver
 * commands and reduce the XML reply to a bool or to an error string that is empty on success.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using solvino.Properties;

namespace solvino
{
    internal delegate void VpnStatusHandler(string status);
    internal delegate void ServiceLevelHandler(string serviceLevel);

    /// <summary>
    /// Receives the CustomerAccount that the worker reports with progress 0.
    /// </summary>
    internal delegate void StatusHandler(object status);

    internal delegate void TimerStartHandler();
    /// <summary>
    /// Takes an object because the worker reports both plain strings and the dealer services'
    /// ErrorResponse through this path.
    /// </summary>
    internal delegate void AccountStatusHandler(object errorResponse);

    public class Agent : AgentBase, IMenuAgent, ICheckAccountServices, IRemoteAccessAgent, IServiceCheck
    {
        internal event VpnStatusHandler VpnStatusChanged;
        internal event ServiceLevelHandler ServiceLevelChanged;

        internal event StatusHandler StatusChanged;

        internal event TimerStartHandler TimerStart;
        internal event AccountStatusHandler AccountStatusChanged;

        /// <summary>
        /// When set, the next background check polls for the controller status with growing delays
        /// instead of asking once. The worker clears it afterwards.
        /// </summary>
        internal bool registrationInProgress;
        public bool InvalidCredentialShown;
        /// <summary>
        /// One worker is reused for every web check, and a new run starts only when it is idle.
        /// </summary>
        private BackgroundWorker m_bgw = new BackgroundWorker();

        public string ControllerCommonName = string.Empty;

        /// <summary>
        /// A static logger keyed on the declaring type, found through reflection. It is used only
        /// for XML parse errors in the command methods.
        /// </summary>
        private static readonly IConfiguredLogger log = Quasario.Common.C4SystemHelper.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public Agent() : base("117", "Remote Access", "solvino")
        {
        }

        public override DriverEventList GetEvents()
        {
            DriverEventList list = new DriverEventList();
            return list;
        }

        public override void Initialize()
        {
            // This must run before StartWebCheck, since ReportProgress throws
            // InvalidOperationException unless WorkerReportsProgress is true. Calling Initialize
            // twice would attach each handler twice.
            m_bgw.WorkerReportsProgress = true;
            m_bgw.DoWork += m_bgw_DoWork;
            m_bgw.ProgressChanged += m_bgw_ProgressChanged;
            m_bgw.RunWorkerCompleted += m_bgw_RunWorkerCompleted;

            //Register with C4 clients AccountServicesManager.
            C4System.Instance.AccountServicesManager.RegisterAccountServices(this);
        }

        public void StartWebCheck(CustomerAccount currentAccount)
        {
            // A request made while a check is running is dropped, not queued, and the running
            // check keeps its own account argument.
            if (m_bgw.IsBusy == false)
                m_bgw.RunWorkerAsync(currentAccount);
        }

        private void m_bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            // The empty string is not null, so it reaches AccountStatusChanged with progress 1
            // before the first real message.
            m_bgw.ReportProgress(1, string.Empty);
            m_bgw.ReportProgress(1, "Authenticating...");
            //Check Dealer's Credential Status 
            if (string.IsNullOrEmpty(C4System.Instance.DealerAuthorizationToken))
            {
                //Get Service Locations
                m_bgw.ReportProgress(1, "Retrieving Locator Services...");
                // Runs before Authenticate, whose endpoint is then read from ServiceEndpoints by
                // the AUTHENTICATION key.
                C4System.Instance.DealerAccountServices.GetServiceLocations();
                //Authenticate Dealer
                C4System.Instance.DealerAccountServices.Authenticate(C4System.Instance.DealerAccountServices.ServiceEndpoints["AUTHENTICATION"]);
                // Failure needs both an error response and still no token. Returning here skips
                // the controller lookup, but RunWorkerCompleted still raises TimerStart.
                if (C4System.Instance.DealerAccountServices.ErrorResponse != null && string.IsNullOrEmpty(C4System.Instance.DealerAuthorizationToken))
                {
                    m_bgw.ReportProgress(1, C4System.Instance.DealerAccountServices.ErrorResponse);
                    return;
                }
            }
            m_bgw.ReportProgress(1, "Retrieving Controller Status...");

            string controllerCommonName = C4System.Instance.Controller.GetCommonName();
            CustomerAccount currentAccount = e.Argument as CustomerAccount;

            // When the caller's account already names this controller, only its user list is
            // refreshed and the status lookup is skipped.
            if (currentAccount != null && !string.IsNullOrEmpty(currentAccount.ControllerName) && currentAccount.ControllerName.Equals(controllerCommonName))
            {
                C4System.Instance.DealerAccountServices.DealerServices.getAccountUsers(ref currentAccount);
                m_bgw.ReportProgress(0, currentAccount);
                return;
            }
            //Get Controller's customer account status
            if (registrationInProgress)
            {
                // sleep takes 1000, 2000, 4000 and 8000 ms, so there are at most four lookups and
                // about 15 seconds of waiting, including a sleep after the last failed try.
                for (int sleep = 1000; sleep <= 4000 * 2; sleep *= 2)
                {
                    currentAccount = C4System.Instance.DealerAccountServices.GetCustomerControllerStatus(controllerCommonName);
                    if (currentAccount != null)
                    {
                        if (currentAccount?.ControllerStatus != null) break;
                    }
                    System.Threading.Thread.Sleep(sleep);
                }
                // Cleared whether or not a status was found, so later checks ask only once.
                registrationInProgress = false;
            }
            else
            {
                currentAccount = C4System.Instance.DealerAccountServices.GetCustomerControllerStatus(controllerCommonName);
            }
            // A missing account or status sends the dealer services' error response to
            // AccountStatusChanged with progress 1.
            if (currentAccount == null || currentAccount?.ControllerStatus == null)
            {
                m_bgw.ReportProgress(1, C4System.Instance.DealerAccountServices.ErrorResponse);
            }

            C4System.Instance.DealerAccountServices.DealerServices.getAccountUsers(ref currentAccount);
            //Update UI
            m_bgw.ReportProgress(0, currentAccount);

        }

        /// <summary>
        /// BackgroundWorker raises this through the context captured by RunWorkerAsync, so handlers
        /// may update controls when the check starts on the UI thread. Progress 1 carries status
        /// text or error responses and progress 0 carries a CustomerAccount, so each report reaches
        /// one event. A null state, such as a null error response, is ignored.
        /// </summary>
        private void m_bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState == null) return;

            if ((e.ProgressPercentage == 1) && (AccountStatusChanged != null))
            {
                AccountStatusChanged(e.UserState);
            }
            if ((e.UserState is CustomerAccount) && (StatusChanged != null))
            {
                StatusChanged(e.UserState);
            }
        }

        private void m_bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Raised after every run, including the early return when authentication fails.
            TimerStart?.Invoke();
        }

        public bool ClientSideCertExists { get; set; }

        public bool Service4SightExists { get; set; }

        public bool ServiceConnectionsAllowed { get; set; }

        /// <summary>
        /// Malformed XML makes LoadXml throw an XmlException, which is not caught here and goes to
        /// the caller.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            if (!string.IsNullOrEmpty(xml))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlNode elem;
                // A GetState element at any depth takes priority, and the other two shapes are
                // checked only when it is absent.
                if ((elem = doc.SelectSingleNode("//GetState")) != null)
                {
                    XmlNode child = elem.SelectSingleNode("Status");
                    if (child != null && VpnStatusChanged != null)
                    {
                        VpnStatusChanged(child.InnerText);
                    }
                    child = elem.SelectSingleNode("ClientSideCertExists");
                    if (child != null)
                    {
                        // Convert.ToBoolean accepts True or False, ignoring case and surrounding
                        // white space, and throws FormatException for any other text.
                        ClientSideCertExists = Convert.ToBoolean(child.InnerText);
                    }
                    child = elem.SelectSingleNode("GetServiceList");
                    if (child != null)
                    {
                        // An empty or missing service list leaves Service4SightExists at its
                        // previous value.
                        if (child.HasChildNodes)
                        {
                            if (child.InnerXml.Contains("RemoteAccess"))
                            {
                                Service4SightExists = true;
                            }
                            else
                            {
                                Service4SightExists = false;
                            }
                        }
                    }
                    // Reads the properties, which may hold values from earlier messages when this
                    // one lacks those elements. For example, a certificate plus a service list
                    // containing RemoteAccess gives the connected message, and a certificate alone
                    // gives the registered message.
                    if (ServiceLevelChanged != null)
                    {
                        if (ClientSideCertExists == false)
                        {
                            ServiceLevelChanged("Controller is not registered");
                        }
                        else
                        {
                            if (Service4SightExists == true)
                            {
                                ServiceLevelChanged("Controller connected to customer.remoteportal.example");
                            }
                            else
                            {
                                ServiceLevelChanged("Controller is registered");
                            }
                        }
                    }
                }
                else if ((elem = doc.SelectSingleNode("//ClientSideCertExists")) != null)
                {
                    ClientSideCertExists = Convert.ToBoolean(elem.InnerText);
                }
                else if ((elem = doc.SelectSingleNode("Status")) != null && VpnStatusChanged != null)
                {
                    VpnStatusChanged(elem.InnerText);
                }
            }

        }

        public override string SmallImage
        {
            get
            {
                return @"devices_sm\c4.gif";
            }
        }

        public override string LargeImage
        {
            get
            {
                return @"devices_lg\c4.gif";
            }
        }

        /// <summary>
        /// Never offers a custom control, which matches CreateControl returning null.
        /// </summary>
        public override bool HasControl(DriverControlType controlType)
        {
            return false;
        }

        public override Control CreateControl(DriverControlType controlType)
        {
            return null;
        }

        public string MenuText
        {
            get { return "Account Services"; }
        }

        public bool Modeless
        {
            get { return false; }
        }

        public Form MenuForm
        {
            // Builds a new form on every read of the property, shown modally since Modeless is
            // false.
            get { return new AccountServicesForm(this); }
        }

        public void GetState()
        {
            // The reply is not read here. A GetState reply is parsed by OnDataFromDriver.
            var cmd = new DriverCommand("GetState");
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Returns true only when the reply has a success element at any depth. An empty reply,
        /// malformed XML (which is logged) or any other reply gives false.
        /// </summary>
        public bool IsAllowed(string service)
        {
            var cmd = new DriverCommand("CheckService");
            cmd.AddStaticParameter("Function", service);

            var response = DataToDriverEx(cmd.Data);
            if (!string.IsNullOrEmpty(response))
            {
                try
                {
                    var xml = new XmlDocument();
                    xml.LoadXml(response);
                    if (xml.SelectSingleNode("//success") != null)
                    {
                        return true;
                    }
                }
                catch (XmlException e)
                {
                    log.Error("XML error parsing response from CheckService.", e);
                }
            }

            return false;
        }

        /// <summary>
        /// An empty string means success. A fail element yields its text after a prefix, so a reply
        /// of &lt;fail&gt;timeout&lt;/fail&gt; returns "CheckIn failure. timeout". An empty reply
        /// gives the communication error.
        /// </summary>
        public string CheckIn()
        {
            var cmd = new DriverCommand("CheckIn");

            var response = DataToDriverEx(cmd.Data);
            if (!string.IsNullOrEmpty(response))
            {
                try
                {
                    var xml = new XmlDocument();
                    xml.LoadXml(response);
                    var elem = xml.SelectSingleNode("//fail");
                    if (elem != null)
                    {
                        return "CheckIn failure. " + elem.InnerText;
                    }
                    return "";
                }
                catch (XmlException e)
                {
                    var errorMsg = "CheckIn failure. XML error parsing response.";
                    log.Error(errorMsg, e);
                    return errorMsg;
                }
            }
            else
            {
                return "Error communicating with the controller.";
            }
        }

        /// <summary>
        /// Sends the registration code as the Key parameter. As with CheckIn, an empty result means
        /// success and any other string describes the failure.
        /// </summary>
        public string GetCertificate(string regCode)
        {
            var cmd = new DriverCommand("GenerateCert");
            cmd.AddStaticParameter("Key", regCode);

            var response = DataToDriverEx(cmd.Data);
            if (!string.IsNullOrEmpty(response))
            {
                try
                {
                    var xml = new XmlDocument();
                    xml.LoadXml(response);
                    var elem = xml.SelectSingleNode("//fail");
                    if (elem != null)
                    {
                        return "GenerateCert failure. " + elem.InnerText;
                    }
                    return string.Empty;
                }
                catch (XmlException e)
                {
                    var errorMsg = "GenerateCert failure. XML error parsing response.";
                    log.Error(errorMsg, e);
                    return errorMsg;
                }
            }
            else
            {
                return "Error communicating with the controller.";
            }
        }

        /// <summary>
        /// Handles the reply the same way as CheckIn, with its own message prefix.
        /// </summary>
        public string RemoveCertificate()
        {
            var cmd = new DriverCommand("RemoveCert");

            var response = DataToDriverEx(cmd.Data);
            if (!string.IsNullOrEmpty(response))
            {
                try
                {
                    var xml = new XmlDocument();
                    xml.LoadXml(response);
                    var elem = xml.SelectSingleNode("//fail");
                    if (elem != null)
                    {
                        return "RemoveCertificate failure. " + elem.InnerText;
                    }
                    return "";
                }
                catch (XmlException e)
                {
                    var errorMsg = "RemoveCertificate failure. XML error parsing response.";
                    log.Error(errorMsg, e);
                    return errorMsg;
                }
            }
            else
            {
                return "Error communicating with the controller.";
            }
        }
    }

    /// <summary>
    /// Only SUCCESS is fixed at 0, and the error members take 1, 2 and 3 in declaration order.
    /// </summary>
    public enum RemoteAgentStatus
    {
        SUCCESS = 0,
        ERR_MIN_LENGTH,
        ERR_MAX_LENGTH,
        ERR_INVALID_CHAR
    }
}
