/*
 * Turns one SSDP reply into device or service fields, and builds the M-SEARCH text used to ask for
 * them. The constructor passes the raw packet and sender IP to ParseTheData, which reads the
 * CRLF-separated lines. The ST line decides whether the sender is a service and gives its name.
 * The USN line gives the device name, with that ST name removed. Equality compares IP, type and
 * name, and the hash adds up the IP's octets.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LibDetectiveSuite;


namespace DiscoveryDetective
{
    public class SSDPData
    {
        public const string SysmanST = "c4:sysman";
        public const string IpodST = "c4:ipdktt-e-b";
        public const string DirectorST = "c4:director";
        public const string NavST = "c4:quasario_navigator";
        public const string AllST = "c4:*";

        private bool m_IsService = false;

        public bool IsService { get { return m_IsService; } }
        public bool IsDevice { get { return !m_IsService; } }
        

        public string DeviceType { get { return m_DeviceType; } }
        public string DeviceName { get { return m_DeviceName; } }
        /// <summary>
        /// Devices return an empty string here, because their ST name is held in DeviceType
        /// instead.
        /// </summary>
        public string ServiceName { get { return IsService ? m_DeviceOrServiceName : ""; } }
        public string DeviceTypeOrServiceName { get { return IsService ? ServiceName : DeviceType; } }

        public string IP { get { return m_IP; } }
        public string RawData { get { return m_RawData; } }

        /// <summary>
        /// Matches "c4:" anywhere in the raw packet, not only in the ST or USN lines.
        /// </summary>
        public bool IsC4 { get { return m_RawData.Contains("c4:"); } }

        private string m_DeviceName = "";
        private string m_DeviceType = "";
        private string m_DeviceOrServiceName = "";

        private string m_IP = "";
        private string m_RawData = "";

        public SSDPData(string RawPacket, string IP)
        {
            ParseTheData(RawPacket, IP);
        }

        public static string GetSearchString(string DeviceOrServiceToSearchFor)
        {
            // The ST value is put into the request, which ends with a blank line and then a
            // trailing null character.
            string SearchString =
            String.Format("M-SEARCH * HTTP/1.1\r\n" +
                            "HOST: 239.255.255.250:1900\r\n"+
                            "MAN: \"ssdp:discover\"\r\n"+
                            "MX: 5\r\n" +
                            "ST: {0}\r\n" +
                            "\r\n"+
                            "\0"
                            , DeviceOrServiceToSearchFor
                         );

            return SearchString;
        }



        private void ParseTheData(string RawData, string IP)
        {
            m_IP = IP;
            m_RawData = RawData;

            string[] Lines = RawData.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string Line in Lines)
            {
                if (Line.StartsWith("ST:"))
                {
                    m_IsService = ThisMessageIsFromAService(Line);

                    // Only the exact prefix "ST: c4:" with a single space is removed, so "ST:
                    // c4:director" becomes "director".
                    m_DeviceOrServiceName = Line.Replace("ST: c4:", "");

                    // Services all report "Service" as DeviceType, so equality tells them apart by
                    // m_DeviceOrServiceName.
                    m_DeviceType = m_IsService ? "Service" : m_DeviceOrServiceName;
                }

                if (Line.StartsWith("USN:"))
                {
                    m_DeviceName = Line.Replace("USN: c4:", "");
                    // The ST name is stripped only if the ST line came earlier in the packet than
                    // the USN line.
                    if (m_DeviceOrServiceName.Length > 0)
                    {
                        // For example, "USN: c4:director:abc" with the name "director" becomes
                        // ":abc", and then "abc".
                        m_DeviceName = m_DeviceName.Replace(m_DeviceOrServiceName, "");
                        if (m_DeviceName.StartsWith(":"))
                            m_DeviceName = m_DeviceName.Remove(0, 1); // removes the extra : left over
                    }
                }
            } // foreach

        } // ParseTheData

        private bool ThisMessageIsFromAService(string Message)
        {
            Boolean ThisIsAService = false;

            try
            {
                // Only the director, sysman and navigator STs count as services, so the iPod and
                // wildcard STs are parsed as devices.
                if (Message.Contains(SSDPData.DirectorST) || Message.Contains(SSDPData.SysmanST) || Message.Contains(SSDPData.NavST))
                {
                    ThisIsAService = true;
                }

            }
            catch (Exception Ex)
            {
                // On an exception the message is logged and treated as a device.
                Logger.Instance.LogException(Ex);
            }

            return ThisIsAService;
        }


        public static bool operator ==(SSDPData LHS, SSDPData RHS)
        {
            // This also returns true when both sides are null.
            if (ReferenceEquals(LHS, RHS)) return true;
            if (ReferenceEquals(LHS, null) || ReferenceEquals(RHS, null)) return false;
            return (LHS.m_IP == RHS.m_IP
                    && LHS.m_DeviceType == RHS.m_DeviceType
                    && LHS.m_DeviceOrServiceName == RHS.m_DeviceOrServiceName);
        }

        public static bool operator !=(SSDPData LHS, SSDPData RHS)
        {
            return !(LHS == RHS);
        }

        public override bool Equals(Object o)
        {
            return (o is SSDPData && (o as SSDPData) == this);
        }

        public override int GetHashCode()
        {
            int HashCode = 0;
            System.Net.IPAddress IP = System.Net.IPAddress.Parse(m_IP);
            byte[] Octets = IP.GetAddressBytes();
            foreach (byte o in Octets)
            {
                HashCode += o;
            }
            
            return HashCode;
        }



    } // SSDPData
}
