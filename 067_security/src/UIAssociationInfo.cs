/*
 * Holds one device's panel and chime settings together with a snapshot taken by MakeClean. IsDirty
 * compares the current values with that snapshot, and Revert copies the snapshot back.
 * EntryExitChime can only be on while ShowPanel is on. Both setters keep that rule, so ShowPanel
 * must be set before EntryExitChime when loading values.
 */
namespace security
{
	public class UIAssociationInfo
	{
		private int m_DeviceID;
		private string m_DeviceName = @"";
		private bool m_ShowPanel;
		private bool m_EntryExitChime;
		private bool m_PanelChime;

		private bool m_OldShowPanel;
		private bool m_OldEntryExitChime;
		private bool m_OldPanelChime;

		public UIAssociationInfo(int Device)
		{
			m_DeviceID = Device;
			// Default label, for example "Device 12", until DeviceName is set.
			m_DeviceName = @"Device " + Device.ToString();
		}

		public int DeviceID
		{
			get
			{
				return m_DeviceID;
			}
		}

		public string DeviceName
		{
			get { return m_DeviceName; }
			set { m_DeviceName = value; }
		}

		public bool ShowPanel
		{
			get { return m_ShowPanel; }
			set 
			{ 
				m_ShowPanel = value;

				// If we are unchecking the showpanel check, clear entryexitchime as well
				if (!m_ShowPanel)
					EntryExitChime = false;
			}
		}

		public bool EntryExitChime
		{
			get { return m_EntryExitChime; }
			// The value is ignored while ShowPanel is false, so setting the chime before turning
			// ShowPanel on leaves it off.
			set { m_EntryExitChime = (ShowPanel ? value : false); }
		}

		public bool PanelChime
		{
			get { return m_PanelChime; }
			set { m_PanelChime = value; }
		}

		public bool IsDirty
		{
			get
			{
				// The snapshot fields start false, so a new instance is clean until a flag is
				// turned on.
				return (m_ShowPanel != m_OldShowPanel ||
					m_EntryExitChime != m_OldEntryExitChime ||
					m_PanelChime != m_OldPanelChime);
			}
		}

		public void MakeClean()
		{
			m_OldShowPanel = m_ShowPanel;
			m_OldEntryExitChime = m_EntryExitChime;
			m_OldPanelChime = m_PanelChime;
		}

		public void Revert()
		{
			// Writes the fields directly, bypassing the setters, so the snapshot is restored
			// exactly as it was taken.
			m_ShowPanel = m_OldShowPanel;
			m_EntryExitChime = m_OldEntryExitChime;
			m_PanelChime = m_OldPanelChime;
		}
	}
}
