/*
 * Builds the command that ends the current session on one device. Each read of Cmd fetches the
 * session list from the driver as XML, keeps only sessions whose DeviceID equals this device, and
 * adds the device, session and remote IDs of each kept session to the command.
 * update_session_list, build_session_list and add_session run in that order and share
 * lv_session_list. Description is fixed text.
 */
using System.Collections;
using System.Xml;

namespace intercom
{
    public class CommandEndCallCommand : Quasario.Common.Driver.BaseCommandInfoDropdown
    {
        private int devId;
        private readonly Driver driver_;
        /// <summary>
        /// Holds IntercomSession objects for devId only, rebuilt on each read of Cmd.
        /// </summary>
        private ArrayList lv_session_list = new ArrayList();

        public CommandEndCallCommand(
           Quasario.Common.Driver.ProxyCommand InCommand,
           string InParamName,
           string InDescription,
           System.Windows.Forms.RadioButton InMyRadioButton,
           System.Windows.Forms.ComboBox InMyComboBox, Driver driver)
           : base(InCommand, InParamName, InDescription, InMyRadioButton, InMyComboBox)
        {
            m_MyComboBox = InMyComboBox;
            devId = driver.DeviceID;
            driver_ = driver;
        }


        public override Quasario.Common.Driver.DriverCommand Cmd
        {
            get
            {
                // If the driver returns a null or empty string the previous list contents are
                // kept.
                update_session_list();

                // not arbitrary, do full enum of list
                Quasario.Common.Driver.DriverCommand retVal = this.m_DriverCommand;
                // AddStaticParameter is called once per key for each kept session, so with two
                // sessions on the device each key is added twice.
                foreach (IntercomSession session in lv_session_list)
                {
                    if (session.DeviceID == devId)
                    {
                        retVal.AddStaticParameter("deviceId", devId);
                        retVal.AddStaticParameter("sessionId", session.SessionID);
                        retVal.AddStaticParameter("remoteDeviceId", session.RemoteID);
                    }
                }
                return retVal;
            }
        }

        public override string Description
        {
            get
            {
                return "End Current Session on NAME";
            }
        }
        private void update_session_list()
        {
            string xml = driver_.get_session_list();
            if (!string.IsNullOrEmpty(xml))
            {
                build_session_list(xml);
            }
        }
        private void build_session_list(string xml)
        {
            // Cleared before parsing, so a parse error from LoadXml leaves the list empty.
            lv_session_list.Clear();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);

            // Searches the whole document for session_list; without it the list stays empty, and
            // each child node otherwise goes to add_session.
            XmlNode parent_node = xmlDoc.SelectSingleNode("//session_list");
            if (parent_node != null)
            {
                foreach (XmlNode node in parent_node)
                {
                    add_session(node);
                }
            }
        }
        private void add_session(XmlNode node)
        {
            if (node != null)
            {
                IntercomSession session = new IntercomSession(node);
                if (session.DeviceID == devId)
                {
                    lv_session_list.Add(session);
                }
            }
        }
        /// <summary>
        /// Reports whether any listed session has the given SessionID, stopping at the first match.
        /// </summary>
        private bool is_duplicate_session(int session_id)
        {
            bool duplicate = false;
            foreach (object o in lv_session_list)
            {
                if (((IntercomSession)o).SessionID == session_id)
                {
                    duplicate = true;
                    break;
                }
            }
            return duplicate;
        }
    }
}
