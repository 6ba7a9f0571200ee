// FlexMode, a set of named modes given as a comma separated list, with the current one.
using System;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// Modes such as "Off,Heat,Cool" with the current mode. The current mode starts as the first
	/// mode; a name not in the list is refused unless SetAllowUnlisted(true) was called.
	/// </summary>
	public class FlexMode
	{
		private string[] m_modes = new string[0];
		private string m_currentMode = "";
		private bool m_allowUnlisted;

		public FlexMode(string modes)
		{
			SetupModeList(modes);
		}

		/// <summary>
		/// Replaces the modes; the current mode is kept when it is still listed, otherwise it
		/// becomes the first mode.
		/// </summary>
		public void SetupModeList(string modes)
		{
			string[] parts = (modes ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < parts.Length; i++)
				parts[i] = parts[i].Trim();
			m_modes = parts;
			if (Array.IndexOf(m_modes, m_currentMode) < 0 && !m_allowUnlisted)
				m_currentMode = m_modes.Length > 0 ? m_modes[0] : "";
		}

		public void SetAllowUnlisted(bool allow)
		{
			m_allowUnlisted = allow;
		}

		public string[] ModeArray
		{
			get { return m_modes; }
		}

		public uint ModeCount
		{
			get { return (uint)m_modes.Length; }
		}

		public virtual string CurrentMode
		{
			get { return m_currentMode; }
			set
			{
				if (value == null)
					return;
				if (m_allowUnlisted || Array.IndexOf(m_modes, value) >= 0)
					m_currentMode = value;
			}
		}

		/// <summary>
		/// The modes again as a comma separated list.
		/// </summary>
		public override string ToString()
		{
			return string.Join(",", m_modes);
		}
	}
}
