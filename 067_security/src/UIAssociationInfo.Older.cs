/*
 * Holds one device's display and chime settings and tracks whether any of them was changed by a
 * setter. Every setter that changes a value marks the object dirty; the Dirty setter fires the
 * DirtyShowHide callback only when the clean or dirty state actually flips. MakeClean resets the
 * flag without firing the callback, so values loaded from the driver and then made clean cause no
 * notification. DirtyText lists the options that are currently on.
 */
using System.Windows.Forms;

namespace security
{
    public class UIAssociationInfo
    {
        public UIAssociationInfo(int InDeviceID)
        {
            m_DeviceID = InDeviceID;

            // The field already defaults to false, so this assignment does not change it and does
            // not mark the object dirty.
            ShowPanel = false;
            m_IsClean = true;
        }

        public void MakeClean()
        {
            // Unlike setting Dirty to false, this does not call DirtyShowHide.
            m_IsClean = true;
        }

        public bool Dirty
        {
            get { return !m_IsClean; }
            set
            {
                // Acts only on a transition. For example, Dirty = true on a clean object clears
                // m_IsClean and fires the callback, while a second Dirty = true, or Dirty = false
                // on a clean object, does nothing.
                if (m_IsClean == value)
                {
                    m_IsClean = !value;
                    if (DirtyShowHide != null)
                    {
                        DirtyShowHide(this);
                    }
                }
            }
        }

        public int DeviceID
        {
            get { return m_DeviceID; }
        }

        public bool ShowPanel
        {
            get { return m_ShowPanel; }
            set
            {
                if (m_ShowPanel != value)
                {
                    m_ShowPanel = value;
                    // Any change to the panel setting marks Dirty, as the chime setters below do.
                    Dirty = true;
                }
            }
        }

        public bool EntryExitChime
        {
            get { return m_EntryExitChime; }
            set
            {
                if (m_EntryExitChime != value)
                {
                    m_EntryExitChime = value;
                    // Any change to the chime setting marks Dirty.
                    Dirty = true;
                }
            }
        }

        public bool PanelChime
        {
            get { return m_PanelChime; }
            set
            {
                if (m_PanelChime != value)
                {
                    m_PanelChime = value;
                    Dirty = true;
                }
            }
        }

        public string DirtyText
        {
            get
            {
                string Str = "";

                // Lists the options that are on, not only those that changed; ShowPanel with
                // PanelChime gives "Panel, Panel Chime", and ShowPanel alone gives "Panel, " with
                // a trailing separator.
                if (ShowPanel)
                {
                    Str += "Panel, ";
                }

                if (EntryExitChime)
                {
                    Str += "Entry/Exit Chime, ";
                }

                if (PanelChime)
                {
                    Str += "Panel Chime";
                }

                return Str;
            }
        }

        /// <summary>
        /// Receives this instance when the dirty state flips.
        /// </summary>
        public DirtyHandler DirtyShowHide;

        private int m_DeviceID;
        private bool m_ShowPanel;
        private bool m_EntryExitChime;
        private bool m_PanelChime;
        private bool m_IsClean;
    }
}
