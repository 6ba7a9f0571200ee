/*
 * Holds a user's login name, display name and e-mail, either passed in directly or parsed from
 * XML, with no conversion back to XML. MaxUsers is a process-wide limit that starts at 100.
 */
using System.Xml;

using Quasario.Client;

namespace calvilio
{
	/// <summary>
	/// Summary description for ReproUser.
	/// </summary>
	class ReproUser
	{
        private static int maxUsers_ = 100;
        private readonly string m_userName;
        private readonly string m_name;
        private readonly string m_email;

        static ReproUser()
        {
            // Sets the same value as the field initializer.
            MaxUsers = 100;
        }

        public static int MaxUsers
        {
            get
            {
                return maxUsers_;
            }
            set
            {
                maxUsers_ = value;
            }
        }

        public ReproUser()
        {
        }
		public ReproUser(string userName,
                         string name,
                         string email)
		{
            m_userName = userName;
            m_name = name;
            m_email = email;
		}
		/// <summary>
		/// Reads the userName, name and email elements, and any that are absent become "". A null
		/// node leaves all three fields null.
		/// </summary>
		public ReproUser(XmlNode node)
		{
			if (node != null)
			{
				XmlNode value;
				value = node.SelectSingleNode("userName");
				m_userName = value != null ? value.InnerText : "";
				value = node.SelectSingleNode("name");
				m_name = value != null ? value.InnerText : "";
				value = node.SelectSingleNode("email");
				m_email = value != null ? value.InnerText : "";
			}
		}
        public string UserName
        {
            get
            {
                return m_userName;
            }
        }
        public string Name
        {
            get
            {
                return m_name;
            }
        }
        public string EMail
        {
            get
            {
                return m_email;
            }
        }
	}
}
