using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using Quasario.Designer.Interfaces;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Client;
using System.Reflection;

namespace zendatro
{
    /// <summary>
    /// Holds one email template. It converts the template to and from the XML sent to the driver,
    /// and wraps the driver commands that fetch, save and send templates. TemplateToXml is shared
    /// by SaveTemplate, SendEmail and the command editor. It encodes variables in the subject and
    /// body, and PopulateTemplate decodes them when reading driver XML back.
    /// </summary>
    public class EmailTemplate
    {

        private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        int m_TempID;
        string m_Name;
        string m_To;
        string m_Subject;
        string m_Body;
        bool m_EventName;
        bool m_TimeStamp;
        Agent m_agent;

        /// <summary>
        /// The agent supplied here carries every driver request made by this template.
        /// </summary>
        public EmailTemplate(Agent agent)
        {
            m_TempID = 0;
            m_Name = "";
            m_To = "";
            m_Subject = "";
            m_Body = "";
            m_EventName = true;
            m_TimeStamp = true;

            m_agent = agent;
        }

        #region accessor routines

        public int TemplateID
        {
            get
            {
                return m_TempID;
            }
            set
            {
                m_TempID = value;
            }
        }

        public string TemplateName
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        public string To
        {
            get
            {
                return m_To;
            }
            set
            {
                m_To = value;
            }
        }

        public string Subject
        {
            get
            {
                return m_Subject;
            }
            set
            {
                m_Subject = value;
            }
        }

        public string Body
        {
            get
            {
                return m_Body;
            }
            set
            {
                m_Body = value;
            }
        }

        public bool EventName
        {
            get
            {
                return m_EventName;
            }
            set
            {
                m_EventName = value;
            }
        }

        public bool TimeStamp
        {
            get
            {
                return m_TimeStamp;
            }
            set
            {
                m_TimeStamp = value;
            }
        }
        #endregion

        /// <summary>
        /// The output shape is template, then templateid, name and an email element holding
        /// timestamp, to, subject and body. No XML declaration is written, because
        /// WriteStartDocument is never called. EventName is not included.
        /// </summary>
        public string TemplateToXml()
        {
            StringWriter sw = new StringWriter();
            XmlTextWriter xw = new XmlTextWriter(sw);

            xw.WriteStartElement("template");
            xw.WriteElementString("templateid", m_TempID.ToString());
            xw.WriteElementString("name", m_Name);
            xw.WriteStartElement("email");
            // The timestamp is stored as "1" or "0"; PopulateTemplate treats only "1" as true.
            xw.WriteElementString("timestamp", ((m_TimeStamp == true) ? "1" : "0"));
            xw.WriteElementString("to", m_To);
            xw.WriteElementString("subject", C4System.Instance.VariableManager.EncodeVariables(m_Subject));
            xw.WriteElementString("body", C4System.Instance.VariableManager.EncodeVariables(m_Body));

            xw.WriteEndElement();
            xw.WriteEndElement();
            xw.Close();

            return sw.ToString();
        }

        /// <summary>
        /// Sends MODIFY_TEMPLATE with the id and the full XML through DataToDriver, which returns
        /// nothing, so this method gets no reply.
        /// </summary>
        public void SaveTemplate()
        {

            string template = TemplateToXml();

            DriverCommand driverCommand;

            driverCommand = new DriverCommand("MODIFY_TEMPLATE");
            driverCommand.AddStaticParameter("TEMPLATE_ID", "INT", m_TempID.ToString());
            driverCommand.AddStaticParameter("TEMPLATE_XML", "XML", template);

            m_agent.DataToDriver(driverCommand.Data);
        }

        /// <summary>
        /// Asks the driver for one template by id and returns the XML reply that PopulateTemplate
        /// parses.
        /// </summary>
        public string GetTemplate(int tempID)
        {
            DriverCommand driverCommand = new DriverCommand("GET_TEMPLATE");
            driverCommand.AddStaticParameter("TEMPLATE_ID", "INT", tempID.ToString());

            return m_agent.DataToDriverEx(driverCommand.Data);
        }

        public void Reset()
        {
            m_TempID = 0;
            m_Name = "";
            m_To = "";
            m_Subject = "";
            m_Body = "";
            m_EventName = true;
            m_TimeStamp = true;
        }

        /// <summary>
        /// Resets first, so a null, empty or unparsable string leaves the default values.
        /// </summary>
        public void PopulateTemplate(string strTemplate)
        {
            Reset();

            if (string.IsNullOrEmpty(strTemplate) != true)
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(strTemplate);

                    XmlNode email;

                    // Only the email element is read, so the id and name keep their reset values
                    // of 0 and "".
                    email = doc.SelectSingleNode("//email");

                    if (email != null)
                    {
                        m_To = email.SelectSingleNode("to").InnerText;
                        m_Subject = C4System.Instance.VariableManager.DecodeVariables(email.SelectSingleNode("subject").InnerText);
                        m_Body = C4System.Instance.VariableManager.DecodeVariables(email.SelectSingleNode("body").InnerText);
                        // Converting CRLF to LF first keeps line breaks from doubling: "a\r\nb\nc"
                        // ends as three lines joined by Environment.NewLine.
                        m_Body = m_Body.Replace("\r\n", "\n");
                        m_Body = m_Body.Replace("\n", Environment.NewLine);
                        m_TimeStamp = (email.SelectSingleNode("timestamp").InnerText.Equals("1") == true) ? true : false;
                    }
                }
                catch (XmlException e)
                {
                    log.Error("XML error in PopulateTemplate", e);
                }
            }
        }

        public bool ValidateTemplate()
        {
            return true;
        }

        /// <summary>
        /// Sends the current template as EMAIL_XML in a SEND_EMAIL command and returns the driver's
        /// reply string.
        /// </summary>
        public string SendEmail()
        {

            DriverCommand driverCommand;
            string template = this.TemplateToXml();
           
            driverCommand = new DriverCommand("SEND_EMAIL");
            driverCommand.AddStaticParameter("EMAIL_XML", "XML", template.ToString());

            return m_agent.DataToDriverEx(driverCommand.Data);
        }
    }
}
