/*
 * Read-only view of a registration contact parsed from XML, used by ReproRegistration. Each value
 * is kept as raw text, so expires is not turned into a number.
 */
using System;

using System.Xml;

using Quasario.Client;

namespace calvilio
{
	/// <summary>
	/// Summary description for ReproContact.
	/// </summary>
	class ReproContact
	{
        private readonly string m_uri;
        private readonly string m_instId;
        private readonly string m_regId;
        private readonly string m_expires;

		/// <summary>
		/// Reads the uri, instId, m_regId and expires child elements, and any that are absent
		/// become "". A null node leaves all four fields null.
		/// </summary>
		public ReproContact(XmlNode node)
		{
            if (node != null)
            {
                XmlNode value;
                value = node.SelectSingleNode("uri");
                m_uri = value != null ? value.InnerText : "";
                value = node.SelectSingleNode("instId");
                m_instId = value != null ? value.InnerText : "";
                value = node.SelectSingleNode("m_regId");
                m_regId = value != null ? value.InnerText : "";
                value = node.SelectSingleNode("expires");
                m_expires = value != null ? value.InnerText : "";
            }
		}
        public string Uri
        {
            get
            {
                return m_uri;
            }
        }
        public string InstanceId
        {
            get
            {
                return m_instId;
            }
        }
        public string RegistrationId
        {
            get
            {
                return m_regId;
            }
        }
        public string Expires
        {
            get
            {
                return m_expires;
            }
        }
	}
}
