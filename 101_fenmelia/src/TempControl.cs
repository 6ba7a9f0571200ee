/*
 * Edits the temperature part of a settings panel. One choice runs the thermostat's wake program;
 * the other sets one or two set points. Either way there is an offset in minutes before or after
 * the wakeup. The TemperatureSettings getter turns the radios and check box into a type and a
 * signed offset, and the setter turns them back. UpdateUI enables the set-point controls to match
 * the current choices. Each user edit calls FireSettingsChanged.
 */
using System;
using System.Windows.Forms;

namespace fenmelia
{
	/// <summary>
	/// Summary description for TempControl.
	/// </summary>
	public class TempControl : fenmelia.ControlBase
	{
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton m_executeWakeRadio;
        /// <summary>
        /// Both top radios sit in m_clientPanel, so they exclude each other. This radio's handler
        /// therefore also sees changes made through m_executeWakeRadio.
        /// </summary>
        private System.Windows.Forms.RadioButton m_setTempRadio;
        private System.Windows.Forms.GroupBox m_setTempGroup;
        private System.Windows.Forms.Label m_coolLabel;
        private System.Windows.Forms.Label m_heatLabel;
        private System.Windows.Forms.NumericUpDown m_coolBox;
        private System.Windows.Forms.NumericUpDown m_heatBox;
        private System.Windows.Forms.CheckBox m_singleSetPointCheck;
        private System.Windows.Forms.GroupBox m_offsetGroup;
        private System.Windows.Forms.RadioButton m_afterRadio;
        /// <summary>
        /// Paired with m_afterRadio in the offset group. Its one handler covers changes made on
        /// either radio.
        /// </summary>
        private System.Windows.Forms.RadioButton m_beforeRadio;
        private System.Windows.Forms.NumericUpDown m_offsetBox;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

        public TempControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Before Wakeup is the default. It is set while Initializing is raised because
			// checking it runs OnOffsetCheckChanged.
			this.Initializing = true;
			m_beforeRadio.Checked = true;
			this.Initializing = false;

			// update the ui based upon the new selection
			this.UpdateUI();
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
            this.m_executeWakeRadio = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.m_setTempRadio = new System.Windows.Forms.RadioButton();
            this.m_setTempGroup = new System.Windows.Forms.GroupBox();
            this.m_coolLabel = new System.Windows.Forms.Label();
            this.m_heatLabel = new System.Windows.Forms.Label();
            this.m_coolBox = new System.Windows.Forms.NumericUpDown();
            this.m_heatBox = new System.Windows.Forms.NumericUpDown();
            this.m_singleSetPointCheck = new System.Windows.Forms.CheckBox();
            this.m_offsetGroup = new System.Windows.Forms.GroupBox();
            this.m_afterRadio = new System.Windows.Forms.RadioButton();
            this.m_beforeRadio = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.m_offsetBox = new System.Windows.Forms.NumericUpDown();
            this.m_clientPanel.SuspendLayout();
            this.m_setTempGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_coolBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_heatBox)).BeginInit();
            this.m_offsetGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_offsetBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_clientPanel
            // 
            this.m_clientPanel.Controls.Add(this.m_setTempRadio);
            this.m_clientPanel.Controls.Add(this.m_offsetGroup);
            this.m_clientPanel.Controls.Add(this.m_setTempGroup);
            this.m_clientPanel.Controls.Add(this.label1);
            this.m_clientPanel.Controls.Add(this.m_executeWakeRadio);
            this.m_clientPanel.Name = "m_clientPanel";
            this.m_clientPanel.Size = new System.Drawing.Size(246, 271);
            this.m_clientPanel.TabIndex = 0;
            // 
            // m_executeWakeRadio
            // 
            this.m_executeWakeRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_executeWakeRadio.Location = new System.Drawing.Point(8, 8);
            this.m_executeWakeRadio.Name = "m_executeWakeRadio";
            this.m_executeWakeRadio.Size = new System.Drawing.Size(232, 24);
            this.m_executeWakeRadio.TabIndex = 0;
            this.m_executeWakeRadio.Text = "Execute thermostat \"Wake\" program event";
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label1.Location = new System.Drawing.Point(24, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(216, 32);
            this.label1.TabIndex = 1;
            this.label1.Text = "Note: only available with the Brightline Wireless Thermostat";
            // 
            // m_setTempRadio
            // 
            this.m_setTempRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_setTempRadio.Location = new System.Drawing.Point(8, 68);
            this.m_setTempRadio.Name = "m_setTempRadio";
            this.m_setTempRadio.Size = new System.Drawing.Size(104, 20);
            this.m_setTempRadio.TabIndex = 2;
            this.m_setTempRadio.Text = "Set Temperature";
            this.m_setTempRadio.CheckedChanged += new System.EventHandler(this.OnSetTempCheckChanged);
            // 
            // m_setTempGroup
            // 
            this.m_setTempGroup.Controls.Add(this.m_coolLabel);
            this.m_setTempGroup.Controls.Add(this.m_heatLabel);
            this.m_setTempGroup.Controls.Add(this.m_coolBox);
            this.m_setTempGroup.Controls.Add(this.m_heatBox);
            this.m_setTempGroup.Controls.Add(this.m_singleSetPointCheck);
            this.m_setTempGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_setTempGroup.Location = new System.Drawing.Point(8, 72);
            this.m_setTempGroup.Name = "m_setTempGroup";
            this.m_setTempGroup.Size = new System.Drawing.Size(232, 112);
            this.m_setTempGroup.TabIndex = 3;
            this.m_setTempGroup.TabStop = false;
            // 
            // m_coolLabel
            // 
            this.m_coolLabel.Location = new System.Drawing.Point(72, 77);
            this.m_coolLabel.Name = "m_coolLabel";
            this.m_coolLabel.Size = new System.Drawing.Size(96, 23);
            this.m_coolLabel.TabIndex = 4;
            this.m_coolLabel.Text = "Cool Set Point";
            this.m_coolLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_heatLabel
            // 
            this.m_heatLabel.Location = new System.Drawing.Point(72, 53);
            this.m_heatLabel.Name = "m_heatLabel";
            this.m_heatLabel.Size = new System.Drawing.Size(96, 23);
            this.m_heatLabel.TabIndex = 3;
            this.m_heatLabel.Text = "Heat Set Point";
            this.m_heatLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_coolBox
            // 
            this.m_coolBox.Location = new System.Drawing.Point(24, 80);
            this.m_coolBox.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.m_coolBox.Name = "m_coolBox";
            this.m_coolBox.Size = new System.Drawing.Size(40, 20);
            this.m_coolBox.TabIndex = 2;
            this.m_coolBox.ValueChanged += new System.EventHandler(this.OnCoolValueChanged);
            // 
            // m_heatBox
            // 
            this.m_heatBox.Location = new System.Drawing.Point(24, 56);
            this.m_heatBox.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.m_heatBox.Name = "m_heatBox";
            this.m_heatBox.Size = new System.Drawing.Size(40, 20);
            this.m_heatBox.TabIndex = 1;
            this.m_heatBox.ValueChanged += new System.EventHandler(this.OnHeatValueChanged);
            // 
            // m_singleSetPointCheck
            // 
            this.m_singleSetPointCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_singleSetPointCheck.Location = new System.Drawing.Point(24, 24);
            this.m_singleSetPointCheck.Name = "m_singleSetPointCheck";
            this.m_singleSetPointCheck.Size = new System.Drawing.Size(192, 32);
            this.m_singleSetPointCheck.TabIndex = 0;
            this.m_singleSetPointCheck.Text = "Check here if your thermostat utilizes a single set point";
            this.m_singleSetPointCheck.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_singleSetPointCheck.CheckedChanged += new System.EventHandler(this.OnSinglePointCheckChanged);
            // 
            // m_offsetGroup
            // 
            this.m_offsetGroup.Controls.Add(this.m_afterRadio);
            this.m_offsetGroup.Controls.Add(this.m_beforeRadio);
            this.m_offsetGroup.Controls.Add(this.label4);
            this.m_offsetGroup.Controls.Add(this.m_offsetBox);
            this.m_offsetGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_offsetGroup.Location = new System.Drawing.Point(8, 192);
            this.m_offsetGroup.Name = "m_offsetGroup";
            this.m_offsetGroup.Size = new System.Drawing.Size(232, 72);
            this.m_offsetGroup.TabIndex = 4;
            this.m_offsetGroup.TabStop = false;
            this.m_offsetGroup.Text = "Offset";
            // 
            // m_afterRadio
            // 
            this.m_afterRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_afterRadio.Location = new System.Drawing.Point(120, 40);
            this.m_afterRadio.Name = "m_afterRadio";
            this.m_afterRadio.Size = new System.Drawing.Size(96, 24);
            this.m_afterRadio.TabIndex = 3;
            this.m_afterRadio.Text = "After Wakeup";
            // 
            // m_beforeRadio
            // 
            this.m_beforeRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_beforeRadio.Location = new System.Drawing.Point(120, 16);
            this.m_beforeRadio.Name = "m_beforeRadio";
            this.m_beforeRadio.Size = new System.Drawing.Size(96, 24);
            this.m_beforeRadio.TabIndex = 2;
            this.m_beforeRadio.Text = "Before Wakeup";
            this.m_beforeRadio.CheckedChanged += new System.EventHandler(this.OnOffsetCheckChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(72, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 23);
            this.label4.TabIndex = 1;
            this.label4.Text = "min(s)";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_offsetBox
            // 
            this.m_offsetBox.Location = new System.Drawing.Point(24, 32);
            this.m_offsetBox.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.m_offsetBox.Name = "m_offsetBox";
            this.m_offsetBox.Size = new System.Drawing.Size(40, 20);
            this.m_offsetBox.TabIndex = 0;
            this.m_offsetBox.ValueChanged += new System.EventHandler(this.OnOffsetChanged);
            // 
            // TempControl
            // 
            this.DockPadding.All = 1;
            this.Heading = "Temperature";
            this.Name = "TempControl";
            this.Size = new System.Drawing.Size(248, 296);
            this.m_clientPanel.ResumeLayout(false);
            this.m_setTempGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_coolBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_heatBox)).EndInit();
            this.m_offsetGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_offsetBox)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		public TemperatureSettings TemperatureSettings
		{
			get
			{
				TemperatureSettings settings = new TemperatureSettings();
				settings.Enabled = this.Checked;

				// The wake radio wins over everything else. Otherwise the check box chooses single
				// or dual, even if neither radio is checked.
				if ( m_executeWakeRadio.Checked )
				{
					settings.Type = TemperatureType.Wakeup;
				}
				else if ( m_singleSetPointCheck.Checked )
				{
					settings.Type = TemperatureType.SingleSetPoint;
				}
				else
				{
					settings.Type = TemperatureType.DualSetPoint;
				}

				// Both set points are always filled in, even for the Wakeup type or single set
				// point mode.
				settings.FirstSetPoint = Convert.ToInt32( m_heatBox.Value );
				settings.SecondSetPoint = Convert.ToInt32( m_coolBox.Value );
				settings.Offset = Convert.ToInt32( m_offsetBox.Value );
				// Before is stored as a negative offset: 15 minutes before becomes -15, and 15
				// after stays 15.
				if ( m_beforeRadio.Checked )
				{
					settings.Offset *= -1;
				}

				return settings;
			}
			set
			{
				this.Initializing = true;
				try
				{
					this.Checked = value.Enabled;
					// A type not listed here leaves the radios as they were.
					switch( value.Type )
					{
						case TemperatureType.Wakeup:
							m_executeWakeRadio.Checked = true;
							break;
						case TemperatureType.SingleSetPoint:
							m_setTempRadio.Checked = true;
							m_singleSetPointCheck.Checked = true;
							break;
						case TemperatureType.DualSetPoint:
							m_setTempRadio.Checked = true;
							m_singleSetPointCheck.Checked = false;
							break;
					}

					// Both set-point boxes accept 0–120. A value outside that range throws and
					// skips the offset steps below.
					m_heatBox.Value = value.FirstSetPoint;
					m_coolBox.Value = value.SecondSetPoint;
					// Zero counts as before. For example, -20 puts 20 in the box and checks
					// Before. The box accepts 0–90, so offsets beyond ±90 throw before the radio
					// is set.
					if ( value.Offset <= 0 )
					{
						m_offsetBox.Value = value.Offset *-1;
						m_beforeRadio.Checked = true;
					}
					else
					{
						m_offsetBox.Value = value.Offset;
						m_afterRadio.Checked = true;
					}
				}
				catch ( Exception )
				{
					//ignore
				}
				this.Initializing = false;
			}
		}

		#region Event Handlers

		/// <summary>
		/// Called from the constructor and from both check handlers. Single set point mode renames
		/// the heat box as the only set point and disables the cool box and its label.
		/// </summary>
		private void UpdateUI()
		{
			// disable the set temperature group if Execute Thermostat Wakeup is checked
			m_setTempGroup.Enabled = m_setTempRadio.Checked;

			// disable the cooling controls if the single set point check box is checked
			bool singlePointChecked = m_singleSetPointCheck.Checked;
			m_heatLabel.Text = singlePointChecked ? "SetPoint" : "Heat Set Point";
			m_coolBox.Enabled = !singlePointChecked;
			m_coolLabel.Enabled = !singlePointChecked;
		}

		private void OnSetTempCheckChanged(object sender, System.EventArgs e)
		{
			UpdateUI();
			FireSettingsChanged();
		}

		private void OnSinglePointCheckChanged(object sender, System.EventArgs e)
		{
			UpdateUI();
			FireSettingsChanged();
		}

		private void OnHeatValueChanged(object sender, System.EventArgs e)
		{
			FireSettingsChanged();
		}

		private void OnCoolValueChanged(object sender, System.EventArgs e)
		{
			FireSettingsChanged();
		}


		private void OnOffsetChanged(object sender, System.EventArgs e)
		{
			FireSettingsChanged();
		}

		private void OnOffsetCheckChanged(object sender, System.EventArgs e)
		{
			FireSettingsChanged();
		}
		#endregion
	}
}
