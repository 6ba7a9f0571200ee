/*
 * Parses one registration from XML. The id attribute gives the address of record, and the contact
 * child becomes a ReproContact.
 */
using System.Xml;

using Quasario.Client;

namespace calvilio
{
	/// <summary>
	/// Summary description for ReproRegistration.
	/// </summary>
	class ReproRegistration
	{
        /// <summary>
        /// The initializer and the static constructor both set 100, so the process-wide limit
        /// starts at 100 either way.
        /// </summary>
        private static int maxRegistrations_ = 100;
        private readonly string m_aor;
        private readonly ReproContact m_contact;

        public static int MaxRegistrations
        {
            get
            {
                return maxRegistrations_;
            }
            set
            {
                maxRegistrations_ = value;
            }
        }

        static ReproRegistration()
        {
            MaxRegistrations = 100;
        }

		public ReproRegistration(XmlNode node)
		{
			if (node != null)
			{
				// The first attribute named id wins. Without one, Aor stays null.
				foreach (XmlAttribute attr in node.Attributes)
				{
					if (attr.Name == "id")
					{
						m_aor = attr.InnerText;
						break;
					}
				}
				XmlNode contact = node.SelectSingleNode("contact");
                // Built even when there is no contact element, in which case ReproContact receives
                // null and its fields stay null.
                m_contact = new ReproContact(contact);
			}
		}
        public string Aor
        {
            get
            {
                return m_aor;
            }
        }
        public ReproContact Contact
        {
            get
            {
                return m_contact;
            }
        }
	}
}
