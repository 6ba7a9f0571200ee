// The drop-downs of one parametric EQ band.
using System.Windows.Forms;

namespace amp3_ip_quasario
{
	/// <summary>
	/// Three drop-downs edit one EQSettings: frequency, gain, and the quality factor, which shows
	/// only in advanced mode. User changes go to the device for CurOutput straight away.
	/// </summary>
	public class EQSettingsControl : System.Windows.Forms.UserControl
	{
		private Driver m_driver;
		private OutputSettings m_CurOutput;
		private EQSettings m_MySettings;
		private System.Windows.Forms.ComboBox FreqIndex_comboBox;
		private System.Windows.Forms.ComboBox GainValue_comboBox;
		private System.Windows.Forms.ComboBox QFactor_comboBox;
		/// <summary>True while code sets the selections itself; nothing is sent then.</summary>
		private bool m_ChangeGUIOnly;
		private bool m_AdvancedMode = false;

		public EQSettingsControl()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.FreqIndex_comboBox = new System.Windows.Forms.ComboBox();
			this.GainValue_comboBox = new System.Windows.Forms.ComboBox();
			this.QFactor_comboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			this.FreqIndex_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.FreqIndex_comboBox.Items.AddRange(EQSettings.s_FrequenyList);
			this.FreqIndex_comboBox.Location = new System.Drawing.Point(0, 0);
			this.FreqIndex_comboBox.Name = "FreqIndex_comboBox";
			this.FreqIndex_comboBox.Size = new System.Drawing.Size(80, 21);
			this.FreqIndex_comboBox.SelectedIndexChanged += new System.EventHandler(this.Selection_Changed);
			this.GainValue_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			for (int gain = BassTreb.s_GainMax; gain >= BassTreb.s_GainMin; gain--)
			{
				this.GainValue_comboBox.Items.Add(gain.ToString());
			}
			this.GainValue_comboBox.Location = new System.Drawing.Point(0, 24);
			this.GainValue_comboBox.Name = "GainValue_comboBox";
			this.GainValue_comboBox.Size = new System.Drawing.Size(80, 21);
			this.GainValue_comboBox.SelectedIndexChanged += new System.EventHandler(this.Selection_Changed);
			this.QFactor_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.QFactor_comboBox.Items.AddRange(EQSettings.s_QFactorList);
			this.QFactor_comboBox.Location = new System.Drawing.Point(0, 48);
			this.QFactor_comboBox.Name = "QFactor_comboBox";
			this.QFactor_comboBox.Size = new System.Drawing.Size(80, 21);
			this.QFactor_comboBox.Visible = false;
			this.QFactor_comboBox.SelectedIndexChanged += new System.EventHandler(this.Selection_Changed);
			this.Controls.Add(this.FreqIndex_comboBox);
			this.Controls.Add(this.GainValue_comboBox);
			this.Controls.Add(this.QFactor_comboBox);
			this.Name = "EQSettingsControl";
			this.Size = new System.Drawing.Size(80, 72);
			this.ResumeLayout(false);
		}

		public Driver ParentDriver
		{
			get { return m_driver; }
			set { m_driver = value; }
		}

		public OutputSettings CurOutput
		{
			get { return m_CurOutput; }
			set { m_CurOutput = value; }
		}

		public EQSettings MySettings
		{
			get { return m_MySettings; }
			set
			{
				m_MySettings = value;
				RefreshSettings();
			}
		}

		public bool AdvancedMode
		{
			get { return m_AdvancedMode; }
			set
			{
				m_AdvancedMode = value;
				QFactor_comboBox.Visible = m_AdvancedMode;
			}
		}

		/// <summary>
		/// The quality factor's item; with no settings it is kept for the settings hooked up next.
		/// </summary>
		public int GUIQFactorIndex
		{
			get { return m_MySettings == null ? EQSettings.s_QFactorDefault : m_MySettings.CurrentQFactorIndex; }
			set
			{
				if (m_MySettings != null)
				{
					m_MySettings.CurrentQFactorIndex = value;
				}
			}
		}

		/// <summary>Shows the band of the output given.</summary>
		public void HookUpSettings(OutputSettings output, int band)
		{
			CurOutput = output;
			MySettings = output.EQ[band];
		}

		/// <summary>
		/// Brings the drop-downs back in line with MySettings without sending anything to the
		/// device.
		/// </summary>
		public void RefreshSettings()
		{
			if (m_MySettings == null)
			{
				return;
			}
			m_ChangeGUIOnly = true;
			FreqIndex_comboBox.SelectedIndex = m_MySettings.CurrentFrequencyIndex;
			// The gain list runs from 12 down to -12, as in BassTrebControl.
			GainValue_comboBox.SelectedIndex = BassTreb.s_GainMax - m_MySettings.CurrentGain;
			QFactor_comboBox.SelectedIndex = m_MySettings.CurrentQFactorIndex;
			m_ChangeGUIOnly = false;
		}

		private void Selection_Changed(object sender, System.EventArgs e)
		{
			if (m_ChangeGUIOnly || m_MySettings == null || m_CurOutput == null)
			{
				return;
			}
			m_MySettings.CurrentFrequencyIndex = FreqIndex_comboBox.SelectedIndex;
			m_MySettings.CurrentGain = BassTreb.s_GainMax - GainValue_comboBox.SelectedIndex;
			m_MySettings.CurrentQFactorIndex = QFactor_comboBox.SelectedIndex;
			ParentDriver.SendEQSettings(m_CurOutput, m_MySettings);
		}
	}
}
