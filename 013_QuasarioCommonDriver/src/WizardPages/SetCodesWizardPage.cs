// SetCodesWizardPage, the wizard page that edits the IR codes of a protocol driver.
using System;
using System.Windows.Forms;

namespace Quasario.Common.Driver.WizardPages
{
	/// <summary>
	/// Lists the driver's command codes; the installer picks one and edits its pattern (the
	/// hex IR pattern). Edits are applied when the wizard finishes.
	/// </summary>
	public class SetCodesWizardPage : WizardPageControl
	{
		private readonly ListBox m_codes;
		private readonly TextBox m_pattern;
		private readonly System.Collections.Generic.Dictionary<int, string> m_edits = new System.Collections.Generic.Dictionary<int, string>();
		private bool m_showing;

		public SetCodesWizardPage(DriverBase driver, string pageName)
			: base(driver, pageName)
		{
			Title = pageName;
			Description = "Pick a code and enter its IR pattern.";
			m_codes = new ListBox { Name = "m_codes", Left = 16, Top = 16, Width = 200, Height = 200 };
			m_pattern = new TextBox { Name = "m_pattern", Left = 224, Top = 16, Width = 260, Height = 200, Multiline = true, ScrollBars = ScrollBars.Vertical };
			m_codes.SelectedIndexChanged += OnCodeChanged;
			m_pattern.TextChanged += OnPatternChanged;
			Controls.Add(m_codes);
			Controls.Add(m_pattern);
		}

		public override void OnBeforeShow()
		{
			ProtocolBase protocol = m_driver as ProtocolBase;
			m_codes.Items.Clear();
			if (protocol == null)
				return;
			foreach (CommandCode code in protocol.CommandCodes.Values)
				m_codes.Items.Add(code);
			if (m_codes.Items.Count > 0)
				m_codes.SelectedIndex = 0;
		}

		private void OnCodeChanged(object sender, EventArgs e)
		{
			CommandCode code = m_codes.SelectedItem as CommandCode;
			m_showing = true;
			string pattern;
			m_pattern.Text = code == null ? "" : (m_edits.TryGetValue(code.ID, out pattern) ? pattern : code.Pattern);
			m_showing = false;
		}

		private void OnPatternChanged(object sender, EventArgs e)
		{
			CommandCode code = m_codes.SelectedItem as CommandCode;
			if (code != null && !m_showing)
				m_edits[code.ID] = m_pattern.Text.Trim();
		}

		public override void OnSaveData()
		{
			ProtocolBase protocol = m_driver as ProtocolBase;
			if (protocol == null)
				return;
			foreach (System.Collections.Generic.KeyValuePair<int, string> edit in m_edits)
			{
				CommandCode code = protocol.CommandCodes[edit.Key];
				if (code != null)
					code.Pattern = edit.Value;
			}
		}
	}
}
