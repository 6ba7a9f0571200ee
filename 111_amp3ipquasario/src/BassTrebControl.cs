/*
 * User control with two combo boxes that edit one BassTreb: the upper box picks a frequency and
 * the lower box picks a gain from +12 to -12. Two private properties convert between the model's
 * values and the combo indexes. Each user selection updates the model and then sends it through
 * ParentDriver.SendTrebleBassEQSettings for CurOutput. ParentDriver and CurOutput should be set
 * before MySettings, because assigning MySettings fills the frequency list. m_ChangeGUIOnly blocks
 * sends while the code itself is changing the selections.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace amp3_ip_quasario
{
	public class BassTrebControl : System.Windows.Forms.UserControl
    {
        private Driver m_driver;
        private OutputSettings m_CurOutput;
		private System.Windows.Forms.GroupBox BassTrebControl_groupBox;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
        private System.Windows.Forms.ComboBox FreqIndex_comboBox;
        private BassTreb m_MySettings;
		private System.Windows.Forms.ComboBox GainValue_comboBox;
        /// <summary>
        /// True only while MySettings or RefreshSettings set the combo selections. The change
        /// handlers still update the model then, but SendSettingsToDevice skips the device.
        /// </summary>
        private bool m_ChangeGUIOnly;
        private bool m_AdvancedMode = false;

        public BassTrebControl()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.BassTrebControl_groupBox = new System.Windows.Forms.GroupBox();
            this.GainValue_comboBox = new System.Windows.Forms.ComboBox();
            this.FreqIndex_comboBox = new System.Windows.Forms.ComboBox();
            this.BassTrebControl_groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // BassTrebControl_groupBox
            // 
            this.BassTrebControl_groupBox.Controls.Add(this.GainValue_comboBox);
            this.BassTrebControl_groupBox.Controls.Add(this.FreqIndex_comboBox);
            this.BassTrebControl_groupBox.Location = new System.Drawing.Point(0, 0);
            this.BassTrebControl_groupBox.Name = "BassTrebControl_groupBox";
            this.BassTrebControl_groupBox.Size = new System.Drawing.Size(80, 46);
            this.BassTrebControl_groupBox.TabIndex = 0;
            this.BassTrebControl_groupBox.TabStop = false;
            // 
            // GainValue_comboBox
            // 
            this.GainValue_comboBox.Items.AddRange(new object[] {
            "12",
            "11",
            "10",
            "9",
            "8",
            "7",
            "6",
            "5",
            "4",
            "3",
            "2",
            "1",
            "0",
            "-1",
            "-2",
            "-3",
            "-4",
            "-5",
            "-6",
            "-7",
            "-8",
            "-9",
            "-10",
            "-11",
            "-12"});
            this.GainValue_comboBox.Location = new System.Drawing.Point(0, 24);
            this.GainValue_comboBox.Name = "GainValue_comboBox";
            this.GainValue_comboBox.Size = new System.Drawing.Size(80, 21);
            this.GainValue_comboBox.TabIndex = 2;
            this.GainValue_comboBox.SelectedIndexChanged += new System.EventHandler(this.GainValue_comboBox_SelectedIndexChanged);
            // 
            // FreqIndex_comboBox
            // 
            this.FreqIndex_comboBox.Location = new System.Drawing.Point(0, 0);
            this.FreqIndex_comboBox.Name = "FreqIndex_comboBox";
            this.FreqIndex_comboBox.Size = new System.Drawing.Size(80, 21);
            this.FreqIndex_comboBox.TabIndex = 1;
            this.FreqIndex_comboBox.SelectedIndexChanged += new System.EventHandler(this.FreqIndex_comboBox_SelectedIndexChanged);
            // 
            // BassTrebControl
            // 
            this.Controls.Add(this.BassTrebControl_groupBox);
            this.Name = "BassTrebControl";
            this.Size = new System.Drawing.Size(80, 48);
            this.BassTrebControl_groupBox.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        public Driver ParentDriver
        {
            get
            {
                return (m_driver);
            }
            set
            {
                m_driver = value;
            }
        }
        public OutputSettings CurOutput
        {
            get
            {
                return (m_CurOutput);
            }
            set
            {
                m_CurOutput = value;
            }
        }
        public BassTreb MySettings
        {
            get
            {
                return (m_MySettings);
            }
            // Assigning settings rebuilds the frequency list from EQSettings.s_FrequenyList, from
            // FrequnecyIndexMin to FrequnecyIndexMax inclusive, so combo index 0 always maps to
            // the minimum. For bass this gives 11 items. The gain selection is set before the list
            // is rebuilt, and the suppression flag covers both steps. A null value clears the
            // field and leaves the combos unchanged.
            set
            {
                m_MySettings = value;
                if (m_MySettings != null)
                {
                    m_ChangeGUIOnly = true;
                    GainValue_comboBox.SelectedIndex = GUIGainIndex;
                    FreqIndex_comboBox.Items.Clear();
                    for (int idx = m_MySettings.FrequnecyIndexMin; idx <= m_MySettings.FrequnecyIndexMax; idx++)
                    {
                        FreqIndex_comboBox.Items.Add(EQSettings.s_FrequenyList[idx]);
                    }
                    FreqIndex_comboBox.SelectedIndex = GUIFrequencyIndex;
                    m_ChangeGUIOnly = false;
                }
            }
        }
        /// <summary>
        /// Re-reads the model into the combos after the settings object was changed elsewhere, for
        /// example by ReplicateFrom, without sending anything to the device.
        /// </summary>
        public void RefreshSettings()
        {
            m_ChangeGUIOnly = true;
            this.FreqIndex_comboBox.SelectedIndex = GUIFrequencyIndex;
            this.GainValue_comboBox.SelectedIndex = GUIGainIndex;
            m_ChangeGUIOnly = false;
        }

        /// <summary>
        /// This also runs when the code sets the selection, and then writes back the index it has
        /// just read. The send is held back by m_ChangeGUIOnly.
        /// </summary>
        private void FreqIndex_comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.GUIFrequencyIndex = this.FreqIndex_comboBox.SelectedIndex;
            SendSettingsToDevice();
        }

        private void GainValue_comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.GUIGainIndex = this.GainValue_comboBox.SelectedIndex;
            SendSettingsToDevice();
        }

        /// <summary>
        /// The gain list runs from 12 down to -12, so index = 12 - gain. Gain 0 gives index 12,
        /// gain -12 gives 24, and index 3 gives gain 9. With no settings the getter returns 12,
        /// which is the "0" entry.
        /// </summary>
        private int GUIGainIndex
        {
            get
            {
                return (BassTreb.s_GainMax -
                        ((this.MySettings != null)
                            ? (this.MySettings.CurrentGain)
                            : (BassTreb.s_GainDefault)));
            }

            set
            {
                if (this.MySettings != null)
                {
                    this.MySettings.CurrentGain = BassTreb.s_GainMax - value;
                }
            }
        }

        /// <summary>
        /// The combo index is measured from the band's minimum. A treble index of 24 with minimum
        /// 20 shows as entry 4, and setting entry 4 stores 24 again. With no settings the getter
        /// returns 0.
        /// </summary>
        private int GUIFrequencyIndex
        {
            get
            {
                return ((this.MySettings == null)
                    ? 0
                    : (this.MySettings.CurrentFrequencyIndex - this.MySettings.FrequnecyIndexMin));
            }

            set
            {
                if (this.MySettings != null)
                {
                    this.m_MySettings.CurrentFrequencyIndex = this.m_MySettings.FrequnecyIndexMin + value;
                }
            }
        }

        /// <summary>
        /// A send happens only for a selection made by the user, while both an output and settings
        /// are assigned.
        /// </summary>
        private void SendSettingsToDevice()
        {
            if ((m_ChangeGUIOnly == false) &&
                (CurOutput != null) &&
                (this.MySettings != null))
            {
                ParentDriver.SendTrebleBassEQSettings(CurOutput, this.MySettings);
            }
        }

        public bool AdvancedMode
        {
            get
            {
                return (m_AdvancedMode);
            }
            set
            {
                m_AdvancedMode = value;
            }
        }
    }
}
