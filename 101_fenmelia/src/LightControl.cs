/*
 * Lights settings section with a level from 0 to 100, kept in step between a vertical track bar
 * and a numeric box. It also holds a ramp rate whose maximum follows the chosen time unit. The
 * LightSettings property loads or reads all values at once, with TimeType holding the unit combo's
 * index.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace fenmelia
{
	public class LightControl : ControlBase
	{
		/// <summary>
		/// Rate maximums per unit, matching combo indexes 0, 1 and 2.
		/// </summary>
		public const int MaxMilliseconds = 10000;
		public const int MaxSeconds = 600;
		public const int MaxMinutes = 60;

		private NumericUpDown m_levelBox;
		private NumericUpDown m_rateBox;
		private ComboBox m_unitsCombo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TrackBar m_levelBar;
		private Container components = null;

		public LightControl()
		{
			InitializeComponent();
			// The defaults, a rate of 2 in Seconds, are set without raising SettingsChanged.
			Initializing = true;
			m_rateBox.Value = 2;
			m_unitsCombo.SelectedIndex = 1;
			Initializing = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_levelBox = new System.Windows.Forms.NumericUpDown();
			this.m_rateBox = new System.Windows.Forms.NumericUpDown();
			this.m_unitsCombo = new System.Windows.Forms.ComboBox();
			this.m_levelBar = new System.Windows.Forms.TrackBar();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.m_clientPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_levelBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_rateBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_levelBar)).BeginInit();
			this.SuspendLayout();
			// 
			// m_clientPanel
			// 
			this.m_clientPanel.Controls.Add(this.m_rateBox);
			this.m_clientPanel.Controls.Add(this.m_levelBox);
			this.m_clientPanel.Controls.Add(this.label2);
			this.m_clientPanel.Controls.Add(this.label1);
			this.m_clientPanel.Controls.Add(this.m_unitsCombo);
			this.m_clientPanel.Controls.Add(this.m_levelBar);
			this.m_clientPanel.Size = new System.Drawing.Size(190, 188);
			this.m_clientPanel.TabIndex = 0;
			// 
			// m_levelBox
			// 
			this.m_levelBox.BackColor = System.Drawing.Color.White;
			this.m_levelBox.Location = new System.Drawing.Point(71, 64);
			this.m_levelBox.Name = "m_levelBox";
			this.m_levelBox.Size = new System.Drawing.Size(104, 20);
			this.m_levelBox.TabIndex = 2;
			this.m_levelBox.ValueChanged += new System.EventHandler(this.OnLevelBoxChanged);
			this.m_levelBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnLevelKeyUp);
			// 
			// m_rateBox
			// 
			this.m_rateBox.BackColor = System.Drawing.Color.White;
			this.m_rateBox.Location = new System.Drawing.Point(71, 128);
			this.m_rateBox.Name = "m_rateBox";
			this.m_rateBox.Size = new System.Drawing.Size(104, 20);
			this.m_rateBox.TabIndex = 4;
			this.m_rateBox.ValueChanged += new System.EventHandler(this.OnRampRateChanged);
			this.m_rateBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnRampRateKeyUp);
			// 
			// m_unitsCombo
			// 
			this.m_unitsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_unitsCombo.Items.AddRange(new object[] {
            "Milliseconds",
            "Seconds",
            "Minutes"});
			this.m_unitsCombo.Location = new System.Drawing.Point(71, 152);
			this.m_unitsCombo.Name = "m_unitsCombo";
			this.m_unitsCombo.Size = new System.Drawing.Size(104, 21);
			this.m_unitsCombo.TabIndex = 5;
			this.m_unitsCombo.SelectedIndexChanged += new System.EventHandler(this.OnUnitsComboChanged);
			// 
			// m_levelBar
			// 
			this.m_levelBar.AllowDrop = true;
			this.m_levelBar.LargeChange = 10;
			this.m_levelBar.Location = new System.Drawing.Point(15, 8);
			this.m_levelBar.Maximum = 100;
			this.m_levelBar.Name = "m_levelBar";
			this.m_levelBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.m_levelBar.Size = new System.Drawing.Size(45, 165);
			this.m_levelBar.TabIndex = 0;
			this.m_levelBar.TickFrequency = 10;
			this.m_levelBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.m_levelBar.ValueChanged += new System.EventHandler(this.OnLevelBarChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(71, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Level:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(71, 104);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 23);
			this.label2.TabIndex = 3;
			this.label2.Text = "Ramp Rate:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LightControl
			// 
			this.Heading = "Lights";
			this.Name = "LightControl";
			this.Size = new System.Drawing.Size(192, 213);
			this.m_clientPanel.ResumeLayout(false);
			this.m_clientPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_levelBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_rateBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_levelBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public LightSettings LightSettings
		{
			set
			{
				Initializing = true;
				// An out-of-range value throws and is swallowed, which skips the assignments after
				// it. Initializing is still cleared. The unit is assigned before the rate, so the
				// rate is checked against its own unit's maximum.
				try
				{
					Checked = value.Enabled;
					m_levelBox.Value = value.Level;
					m_unitsCombo.SelectedIndex = value.TimeType;
					m_rateBox.Value = value.RampRate;
				}
				catch (Exception)
				{
				}
				Initializing = false;
			}
			get
			{
				LightSettings settings = new LightSettings();
				settings.Enabled = Checked;
				settings.Level = Convert.ToInt32(m_levelBox.Value);
				settings.RampRate = Convert.ToInt32(m_rateBox.Value);
				settings.TimeType = m_unitsCombo.SelectedIndex;
				return settings;
			}
		}

		private void OnLevelBarChanged(object sender, EventArgs e)
		{
			int value = m_levelBar.Value;
			// The bar does not raise SettingsChanged itself. Setting the box runs
			// OnLevelBoxChanged, which does.
			if (m_levelBox.Value != value)
			{
				m_levelBox.Value = value;
			}
		}

		private void OnLevelBoxChanged(object sender, EventArgs e)
		{
			int value = Convert.ToInt32(m_levelBox.Value);
			if (m_levelBar.Value != value)
			{
				m_levelBar.Value = value;
			}
			FireSettingsChanged();
		}

		private void OnLevelKeyUp(object sender, KeyEventArgs e)
		{
			// Reading Value during the check commits digits typed into the box, so the bar follows
			// keyboard entry.
			ControlBase.ValidateNumericUpDown(sender as NumericUpDown);
			OnLevelBoxChanged(sender, e);
		}

		private enum TimeUnit
		{
			Milliseconds,
			Seconds,
			Minutes
		}

		private void OnUnitsComboChanged(object sender, EventArgs e)
		{
			// Lowering Maximum below the current rate pulls the rate down with it, so 5000 in
			// Milliseconds becomes 60 after switching to Minutes. An index of -1 matches no case
			// and leaves the maximum unchanged.
			TimeUnit unit = (TimeUnit)m_unitsCombo.SelectedIndex;
			switch (unit)
			{
				case TimeUnit.Milliseconds:
					m_rateBox.Maximum = MaxMilliseconds;
					break;
				case TimeUnit.Seconds:
					m_rateBox.Maximum = MaxSeconds;
					break;
				case TimeUnit.Minutes:
					m_rateBox.Maximum = MaxMinutes;
					break;
			}
			FireSettingsChanged();
		}

		private void OnRampRateChanged(object sender, EventArgs e)
		{
			FireSettingsChanged();        	
		}

		private void OnRampRateKeyUp(object sender, KeyEventArgs e)
		{
			ControlBase.ValidateNumericUpDown(sender as NumericUpDown);
			OnRampRateChanged(sender, e);
		}
	}
}
