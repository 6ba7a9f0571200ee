/*
 * Holds one account's display name, login name, password, id and flags, and moves them between the
 * driver and callers through an Agent. SaveAccount and SetActiveAccount both use AddToCmd to pack
 * all five fields into a command. GetAccount asks the driver for one account by id, and
 * PopulateAccount refills the fields from an XML reply. The driver's replies are returned as raw
 * strings.
 */
using System;
using Quasario.Common.Driver;
using System.Windows.Forms;
using System.Xml;


namespace selnevex_rhapsody
{
	public class AccountTemplate
	{

		private string m_DisplayName;
		private string m_AccountName;
		private string m_AccountPassword;
		private int m_AccountId;
		private int m_AccountFlags;

		private Agent m_agent;

		public AccountTemplate(Agent agent)
		{
			m_agent = agent;
			m_DisplayName = "";
			m_AccountName = "";
			m_AccountPassword = "";
			m_AccountId = 0;
			m_AccountFlags = 0;
		}

		public string DisplayName
		{
			get
			{
				return this.m_DisplayName;
			}
			set
			{
				this.m_DisplayName = value;
			}
		}

		public string AccountName
		{
			get
			{
				return this.m_AccountName;
			}
			set
			{
				this.m_AccountName = value;
			}
		}

		public string AccountPassword
		{
			get
			{
				return this.m_AccountPassword;
			}
			set
			{
				this.m_AccountPassword = value;
			}
		}

		public int AccountId
		{
			get
			{
				return this.m_AccountId;
			}
			set
			{
				this.m_AccountId = value;
			}
		}

		public int AccountFlags
		{
			get
			{
				return m_AccountFlags;
			}
			set
			{
				m_AccountFlags = value;
			}
		}

		/// <summary>
		/// Builds a fragment of five elements in a fixed order with no root element. For id 5 and
		/// flags 2 it ends
		/// "&lt;AccountId&gt;5&lt;/AccountId&gt;&lt;AccountFlags&gt;2&lt;/AccountFlags&gt;".
		/// </summary>
		public string AccountToXml()
		{
			string xml = "";
			xml = xml + "<DisplayName>" + m_DisplayName + "</DisplayName>";
			xml = xml + "<AccountName>" + m_AccountName + "</AccountName>";
			xml = xml + "<AccountPassword>" + m_AccountPassword + "</AccountPassword>";
			xml = xml + "<AccountId>" + m_AccountId + "</AccountId>";
			xml = xml + "<AccountFlags>" + m_AccountFlags + "</AccountFlags>";

			return xml;
		}

		/// <summary>
		/// Adds the five fields as static parameters. Id and flags go as their decimal text tagged
		/// INT, and the three strings are tagged STRING.
		/// </summary>
		public void AddToCmd(DriverCommand cmd)
		{
			cmd.AddStaticParameter("AccountId", "INT", m_AccountId.ToString());
			cmd.AddStaticParameter("DisplayName", "STRING", m_DisplayName);
			cmd.AddStaticParameter("AccountName", "STRING", m_AccountName);
			cmd.AddStaticParameter("AccountPassword", "STRING", m_AccountPassword);
			cmd.AddStaticParameter("AccountFlags", "INT", m_AccountFlags.ToString());
		}

		public string SaveAccount()
		{
			DriverCommand dcModifyAccount = new DriverCommand("MODIFY_ACCOUNT");

			AddToCmd(dcModifyAccount);
			return m_agent.DataToDriverEx(dcModifyAccount.Data);
		}

		public string SetActiveAccount()
		{
			DriverCommand dcModifyAccount = new DriverCommand("SET_ACTIVE_ACCOUNT");

			AddToCmd(dcModifyAccount);
			return m_agent.DataToDriverEx(dcModifyAccount.Data);
		}

		/// <summary>
		/// Only the id is sent, tagged STRING. The reply comes back as text, and no field of this
		/// object changes.
		/// </summary>
		public string GetAccount(int tempId)
		{
			DriverCommand dcGetAccount = new DriverCommand("GET_ACCOUNT");
			dcGetAccount.AddStaticParameter("AccountId", "STRING", tempId.ToString());
			string strResult = m_agent.DataToDriverEx(dcGetAccount.Data);
			return strResult;
		}

		/// <summary>
		/// AccountId is left unchanged, so a template keeps its id across Reset and
		/// PopulateAccount.
		/// </summary>
		public void Reset()
		{
			m_DisplayName = "";
			m_AccountName = "";
			m_AccountPassword = "";
			m_AccountFlags = 0;
		}

		public void PopulateAccount(string strTemplate)
		{
			Reset();
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(strTemplate);
			if (strTemplate != null)
			{
				// Element names are looked up in lowercase, anywhere in the document.
				m_DisplayName = doc.SelectSingleNode("//displayName").InnerText;
				m_AccountName = doc.SelectSingleNode("//accountName").InnerText;
				m_AccountPassword = doc.SelectSingleNode("//accountPassword").InnerText;
				string strId = doc.SelectSingleNode("//accountFlags").InnerText;
				try
				{
					// If the flags text does not parse as an int, flags stay 0 from Reset, while
					// the three strings already read are kept.
					m_AccountFlags = int.Parse(doc.SelectSingleNode("//accountFlags").InnerText);
				}
				catch (Exception)
				{
					return;
				}
			}
		}

		public bool ValidateTemplate()
		{
			return true;
		}

	}
}
