/*
 * Holds one zone's number, name, type, control and bypass flags, and its open and bypassed state.
 * The type is kept as a ZoneType object looked up in ZoneTypesList.AllTypes by numeric id, so
 * ZoneTypeInt and ZType read and write the same field and ZoneTypeString shows that object's text.
 * IsClosed has no storage of its own and is the negation of IsOpen. Number and bypass flag are
 * fixed at construction.
 */
using System;
using System.Windows.Forms;
using Quasario;


namespace securitypanel
{
    //##########################################################################################################
    //##########################################################################################################
    /// <summary>
    /// Panel zone information 
    /// </summary>
    public class SecurityZoneInfo
    {

        //##########################################################################################################
        // Constructor
        //##########################################################################################################
        public SecurityZoneInfo(int InZoneNumber, string InZoneName, bool InCanControl, bool InCanBypass, int ZoneTypeID)
        {
            m_ZoneName     = InZoneName;
            m_ZoneNumber    = InZoneNumber;
            m_CanControl    = InCanControl;
            m_CanBypass     = InCanBypass;
            // Goes through the ZoneTypeInt setter, so the numeric id is resolved to a ZoneType
            // object while the instance is built.
            ZoneTypeInt     = ZoneTypeID;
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
                // Setting 3 stores AllTypes[(ZType)3]; reading returns that stored object's
                // ZoneTypeID cast back to int, so after a ZType assignment it reflects the new
                // object.
                return (int)m_ZoneType.ZoneTypeID;
            }
            set
            {
                // Enum.ToObject accepts any integer, even one with no named ZType member, so
                // whether an id is usable rests only on the AllTypes lookup.
                m_ZoneType = ZoneTypesList.AllTypes[(ZoneType.ZType)Enum.ToObject(typeof(ZoneType.ZType), value)];
            }
        }
        public virtual ZoneType ZType
        {
            get
            {
                return m_ZoneType;
            }
            set
            {
                m_ZoneType = value;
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
                return !IsOpen;
            }
            set
            {
                // Writes through the virtual IsOpen, so a subclass override of IsOpen also sees
                // changes made via IsClosed.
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
 
        //##########################################################################################################
        // Private members
        //##########################################################################################################
        private readonly int m_ZoneNumber;
        private bool        m_CanControl;
        private ZoneType    m_ZoneType;
        /// <summary>
        /// Defaults to false, so a new zone reads as closed until IsOpen or IsClosed is set.
        /// </summary>
        private bool        m_IsOpen;
        private bool        m_IsBypassed;
        private string      m_ZoneName = "";
        /// <summary>
        /// The initializer runs first and the constructor then replaces it with its argument;
        /// readonly keeps that value for the instance's lifetime.
        /// </summary>
        private readonly bool        m_CanBypass = true;

    }
}
