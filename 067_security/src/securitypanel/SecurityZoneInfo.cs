/*
 * Holds one zone's number, name, type and live flags for open, bypassed and controllable. Number
 * and bypass ability are fixed at construction. The type is passed as an integer, mapped to a
 * ZoneType.ZType and resolved to the shared ZoneType instance in ZoneTypesList.AllTypes. The open,
 * closed and bypassed flags start false and are changed through the virtual properties.
 */
using security;
using System;


namespace securitypanel
{
    public class SecurityZoneInfo
    {
        public SecurityZoneInfo(int InZoneNumber, string InZoneName, bool InCanControl, bool InCanBypass, int ZoneTypeID)
        {
            m_ZoneName = InZoneName;
            m_ZoneNumber = InZoneNumber;
            m_CanControl = InCanControl;
            m_CanBypass = InCanBypass;

            // Goes through the ZoneTypeInt setter so the integer is resolved to a shared ZoneType
            // right away; an integer with no table entry throws here.
            ZoneTypeInt = ZoneTypeID;
        }

        public int ZoneNumber
        {
            get
            {
                return m_ZoneNumber;
            }
        }

        public virtual string ZoneName
        {
            get
            {
                return m_ZoneName;
            }
            set
            {
                m_ZoneName = value;
            }
        }

        public bool CanBypass
        {
            get
            {
                return m_CanBypass;
            }
        }

        public int ZoneTypeInt
        {
            get
            {
                return (int)this.m_ZoneType.ZoneTypeID ;
            }
            set
            {
                // Enum.ToObject accepts any integer without checking it, so for example 99 becomes
                // an undefined ZType and the dictionary indexer then throws KeyNotFoundException;
                // 13 resolves to the GLASS_BREAK instance.
                this.m_ZoneType = ZoneTypesList.AllTypes[(ZoneType.ZType)Enum.ToObject(typeof(ZoneType.ZType), value)];
            }
        }

        public virtual ZoneType ZType
        {
            get
            {
                return this.m_ZoneType;
            }

            set
            {
                // Any ZoneType can be set here, including one not taken from ZoneTypesList;
                // ZoneTypeInt and ZoneTypeString read from whichever instance is set.
                this.m_ZoneType = value;
            }
        }

        public string ZoneTypeString
        {
            get
            {
                return this.m_ZoneType.ToString();
            }
        }

        public virtual bool IsOpen
        {
            get
            {
                return m_IsOpen;
            }

            set
            {
                m_IsOpen = value;
            }
        }

        public virtual bool IsClosed
        {
            get
            {
                // IsClosed has no field of its own: it reads and writes through IsOpen, so an
                // override of IsOpen also changes IsClosed.
                return !IsOpen;
            }
            set
            {
                IsOpen = !value;
            }
        }

        public virtual bool IsBypassed
        {
            get
            {
                return m_IsBypassed;
            }

            set
            {
                m_IsBypassed = value;
            }
        }

        public virtual bool CanControl
        {
            get
            {
                return m_CanControl;
            }
            set
            {
                m_CanControl = value;
            }
        }
        private readonly int m_ZoneNumber;
        private string m_ZoneName = "";
        private bool m_CanControl;
        /// <summary>
        /// The constructor always sets this, so the true initializer is replaced on every
        /// construction.
        /// </summary>
        private readonly bool m_CanBypass = true;
        private ZoneType m_ZoneType;
        private bool m_IsOpen;
        private bool m_IsBypassed;
    }
}
