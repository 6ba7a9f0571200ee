/*
 * Holds the details of one remote account. Only the name, user and password are written as XML
 * attributes by XmlSerializer; the other properties are skipped by it and exist only at runtime.
 * Equality and hashing both use the name alone, so two accounts with the same name count as one in
 * sets and dictionary keys. ToJSONString writes a smaller JSON view.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Quasario.RemoteAccess
{
    public class Account
    {
        private string m_name = string.Empty;
        private string m_user = string.Empty;
        private string m_password = string.Empty;
        private string m_servicelevel = string.Empty;
        private string m_osversion = string.Empty;
        private bool m_allowssupport = false;
        private bool m_online = false;
        /// <summary>
        /// Starts true, unlike the other flags, so a new account counts as manually added until
        /// something sets it false.
        /// </summary>
        private bool m_manualadd = true;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to rebuild accounts from XML.
        /// </summary>
        public Account()
        {
        }

        [XmlAttribute("name")]
        public string Name {get { return m_name; } set { m_name = value; }}
        [XmlAttribute("user")]
        public string User {get { return m_user; } set { m_user = value; }}
        [XmlAttribute("password")]
        public string Password {get { return m_password; } set { m_password = value; }}
        [XmlIgnore]
        public string ServiceLevel {get { return m_servicelevel; } set { m_servicelevel = value; }}
        [XmlIgnore]
        public string OSVersion {get { return m_osversion; } set { m_osversion = value; }}
        [XmlIgnore]
        public bool AllowsSupport {get { return m_allowssupport; } set { m_allowssupport = value; }}
        [XmlIgnore]
        public bool Online {get { return m_online; } set { m_online = value; }}
        [XmlIgnore]
        public bool ManualAdd {get { return m_manualadd; } set { m_manualadd = value; }}
        
        [XmlIgnore] public string HRef { get; set; } = String.Empty;
        
        [XmlIgnore] public string IPAddress { get; set; } = String.Empty;
        
        [XmlIgnore] public string UUID { get; set; } = String.Empty;

        /// <summary>
        /// Writes only Name, OSVersion and UUID, leaving out user and password; a new account named
        /// lab gives Name "lab" and two empty strings.
        /// </summary>
        public string ToJSONString(){
            JObject account = new JObject();
            account.Add("Name", Name);
            account.Add("OSVersion", OSVersion);
            account.Add("UUID", UUID);
            return account.ToString();
        }
        public override string ToString() {
            return m_name;
        }

        /// <summary>
        /// Compares names only, with ordinal case-sensitive string equality; a null argument
        /// returns false.
        /// </summary>
        public override bool Equals(object obj){
            if (obj == null) {
                return false;
            }

            return m_name.Equals(((Account)obj).Name);
        }

        /// <summary>
        /// Hashes the name so that accounts equal under Equals always share a hash code.
        /// </summary>
        public override int GetHashCode(){
            return m_name.GetHashCode();
        }
    }
}
