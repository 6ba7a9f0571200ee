/*
 * Holds one notification template and converts it to and from the driver's XML. GetTemplate asks
 * the agent for a template by id, and PopulateTemplate resets this object before filling it from
 * that reply. TemplateToXml writes the same element layout back, and both SaveTemplate
 * (MODIFY_TEMPLATE) and SendNotification send it. Subject and message go through the variable
 * manager: they are decoded on read and encoded on write, so the object holds the decoded form.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Xml;

using Quasario.Client;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace galberex
{
	public class NotificationTemplate
	{
        private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// One attachment reference, written and read as an owner and id element pair.
        /// </summary>
        public class Attachment {
            public int m_nOwner;
			public int m_nID;
		}

		private int m_TempID;
		private string m_Name;
		private int m_Category;
		private int m_Severity;
		private string m_Subject;
		private string m_Message;
		private bool m_TimeStamp;
		private ArrayList m_Attachments;
		private Agent m_agent;
		
        public NotificationTemplate(Agent agent)
		{
			m_TempID = 0;
			m_Name = "";
			m_Category = 0;
			m_Severity = 0;
			m_Subject = "";
			m_Message = "";
			// The timestamp starts on, matching Reset.
			m_TimeStamp = true;
			m_agent = agent;
			m_Attachments = new ArrayList();
		}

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
		public int Category
		{
			get
			{
				return m_Category;
			}
			set
			{
				m_Category = value;
			}
		}
		public int Severity
		{
			get
			{
				return m_Severity;
			}
			set
			{
				m_Severity = value;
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
		public string Message
		{
			get
			{
				return m_Message;
			}
			set
			{
				m_Message = value;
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
		public ArrayList Attachments
		{
			get
			{
				return m_Attachments;
			}
			set
			{
				m_Attachments = value;
			}
		}

        /// <summary>
        /// Writes a template element with templateid, name, category, severity, subject, message,
        /// timestamp ("1" or "0") and an attachments list. With no attachments it writes an empty
        /// attachments element. Every item of m_Attachments must be an Attachment, or the foreach
        /// cast throws.
        /// </summary>
        public string TemplateToXml()
        {
            StringWriter strWriter = new StringWriter();

            XmlTextWriter xmlform = new XmlTextWriter(strWriter);
            xmlform.WriteStartElement("template");
            xmlform.WriteElementString("templateid", m_TempID.ToString());
            xmlform.WriteElementString("name", m_Name);
            xmlform.WriteElementString("category", m_Category.ToString());
            xmlform.WriteElementString("severity", m_Severity.ToString());
            // Variables are encoded here, the reverse of DecodeVariables in PopulateTemplate.
            xmlform.WriteElementString("subject", C4System.Instance.VariableManager.EncodeVariables(m_Subject));
            xmlform.WriteElementString("message", C4System.Instance.VariableManager.EncodeVariables(m_Message));
            xmlform.WriteElementString("timestamp", ((m_TimeStamp == true) ? "1" : "0"));
            xmlform.WriteStartElement("attachments");
            foreach (Attachment attach in m_Attachments)
            {
                xmlform.WriteStartElement("attachment");
                xmlform.WriteElementString("owner", attach.m_nOwner.ToString());
                xmlform.WriteElementString("id", attach.m_nID.ToString());
                xmlform.WriteEndElement();
            }
            xmlform.WriteEndElement();
            // The outer end closes template; the one before it closes attachments.
            xmlform.WriteEndElement();
            xmlform.Close();
            return strWriter.ToString();
        }

        public void SaveTemplate()
        {
            string strTemplate = TemplateToXml();
            DriverCommand driverCommand = new DriverCommand("MODIFY_TEMPLATE");
            driverCommand.AddStaticParameter("TEMPLATE_XML", "XML", strTemplate);
            m_agent.DataToDriver(driverCommand.Data);
        }

        /// <summary>
        /// Returns the agent's raw reply, normally the XML that PopulateTemplate expects.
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
            m_Category = 0;
            m_Severity = 0;
            m_Subject = "";
            m_Message = "";
            m_TimeStamp = true;
            m_Attachments.Clear();
        }

        /// <summary>
        /// Resets first, so an empty reply or an XML parse error leaves defaults instead of the
        /// previous template. LoadXml is the step that throws XmlException, and it runs before any
        /// field is set. Missing child elements other than attachments make SelectSingleNode return
        /// null, and that error is not caught here.
        /// </summary>
        public void PopulateTemplate(string strTemplate)
        {
            Reset();

            if (!String.IsNullOrEmpty(strTemplate))
            {
                try
                {
                    XmlDocument TemplateDoc = new XmlDocument();
                    TemplateDoc.LoadXml(strTemplate);
                    // The first template element anywhere in the reply is used.
                    XmlNode tempnode = TemplateDoc.SelectSingleNode("//template");
                    if (tempnode != null)
                    {
                        m_TempID = Convert.ToInt32(tempnode.SelectSingleNode("templateid").InnerText);
                        m_Name = tempnode.SelectSingleNode("name").InnerText;
                        m_Category = Convert.ToInt32(tempnode.SelectSingleNode("category").InnerText);
                        m_Severity = Convert.ToInt32(tempnode.SelectSingleNode("severity").InnerText);
                        m_Subject = C4System.Instance.VariableManager.DecodeVariables(tempnode.SelectSingleNode("subject").InnerText);
                        m_Message = C4System.Instance.VariableManager.DecodeVariables(tempnode.SelectSingleNode("message").InnerText);
                        // Line endings are normalised in two steps. For example, "a\r\nb\nc"
                        // becomes "a\nb\nc", then "a\r\nb\r\nc" on Windows. Going straight to
                        // Environment.NewLine would turn "\r\n" into "\r\r\n".
                        m_Message = m_Message.Replace("\r\n", "\n");
                        m_Message = m_Message.Replace("\n", Environment.NewLine);
                        // Only the exact text "1" counts as true.
                        m_TimeStamp = (tempnode.SelectSingleNode("timestamp").InnerText.Equals("1") ? true : false);
                        XmlNode attachments = tempnode.SelectSingleNode("attachments");
                        if(attachments != null)
                        {
                            foreach (XmlNode attachnode in attachments.SelectNodes("attachment"))
                            {
                                Attachment attach = new Attachment();
                                attach.m_nOwner = Convert.ToInt32(attachnode.SelectSingleNode("owner").InnerText);
                                attach.m_nID = Convert.ToInt32(attachnode.SelectSingleNode("id").InnerText);
                                m_Attachments.Add(attach);
                            }
                        }
                    }
                }

                catch (XmlException e)
                {
                    log.Error("XML parse error in PopulateTemplate", e);
                }
            }
            else
            {
                log.Warn("The controller did not respond to the GET_TEMPLATE command.");
            }
        }

        /// <summary>
        /// True when subject or message has text, the same test CommandChanged applies to the text
        /// boxes.
        /// </summary>
        public bool ValidateTemplate()
        {
            if (!String.IsNullOrEmpty(m_Subject) || !String.IsNullOrEmpty(m_Message))
                return true;
            return false;
        }
        
        public void SendNotification()
        {
            DriverCommand driverCommand = new DriverCommand("SEND_NOTIFICATION");
            driverCommand.AddStaticParameter("NOTIFICATION_XML", "XML", TemplateToXml().ToString());
            m_agent.DataToDriver(driverCommand.Data);
        }

	}
}
