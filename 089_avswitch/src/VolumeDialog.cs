/*
 * Shows a form where the user picks one audio output of a driver and adjusts its volume, treble,
 * bass, balance, loudness and mute. On load it fills the output combo with the driver's audio
 * outputs, enables only the controls the driver reports support for, subscribes to the driver's
 * UpdateDisplay event and reads the first output's settings into the controls. Each level is shown
 * twice, in an up-down box and a track bar kept in step with it. A level is sent as DriverCommand
 * data when the user leaves the box or releases the mouse or a key, and only if it differs from
 * the cached value. The m_UpdatingDialog flag is raised while the code itself writes into
 * controls, so change handlers do not echo those writes back to the driver.
 */
namespace avswitch
{
	/// <summary>
	/// Dialog for controling output volume, bass, treble, loudness and mute.
	/// </summary>

	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Quasario.Client.Settings;
	using Quasario.Common.Driver;
	
	public class VolumeDialog : SizeManagedForm
	{
		/// <summary>
		/// Hides the base member of the same name with a logger for this type; SetCurrentOutput
		/// writes caught argument errors to it.
		/// </summary>
		protected static new readonly Quasario.Designer.Interfaces.IConfiguredLogger log = Quasario.Common.C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private System.Windows.Forms.ComboBox OutputCombo;
		/// <summary>
		/// Supplies capabilities and current levels, and receives every command built here. The
		/// parameterless constructor leaves it null, and VolumeDialogLoad dereferences it
		/// unchecked, so a form must get a driver before it loads.
		/// </summary>
		private new readonly Driver m_driver;
		private System.Windows.Forms.NumericUpDown VolumeUpDown;
		private System.Windows.Forms.Label VolumeLabel;
        private System.Windows.Forms.NumericUpDown TrebleUpDown;
        private System.Windows.Forms.Label BassLabel;
        private System.Windows.Forms.NumericUpDown BassUpDown;
        private System.Windows.Forms.Label BalanceLabel;
        private System.Windows.Forms.NumericUpDown BalanceUpDown;
        private System.Windows.Forms.Label TrebleLabel;

		private System.ComponentModel.Container components;
		/// <summary>
		/// Driver output index of the selected output, not its position in the combo; -1 until the
		/// first SetCurrentOutput.
		/// </summary>
		private int m_CurrentOutputIndex;
		/// <summary>
		/// Cached levels hold the last value read from the driver or sent to it; the Changed
		/// handlers compare the up-down box with these to avoid resending an unchanged level.
		/// </summary>
		private int m_CurrentVolumeLevel;
		private int m_CurrentBassLevel;
		private int m_CurrentTrebleLevel;
		private System.Windows.Forms.CheckBox Loudness_checkBox;
        private System.Windows.Forms.CheckBox Mute_checkBox;
		private int m_CurrentBalanceLevel;

		public VolumeDialog()
		{
			m_driver = null;
			this.InitializeComponent();
		}

		public VolumeDialog(Driver driver) : base()
		{
			m_driver = driver;
			this.InitializeComponent();
			// -1 means no level is known yet, so any box value from 0 upward differs from the
			// cache when first compared.
			this.m_CurrentVolumeLevel = -1;
			this.m_CurrentBassLevel = -1;
			this.m_CurrentTrebleLevel = -1;
			this.m_CurrentBalanceLevel = -1;
		}
        private System.Windows.Forms.Label MuteToggleLabel;
        private C4Button MuteToggleButton;
        private TrackBar VolumeTrackBar;
        private TrackBar TrebleTrackBar;
        private TrackBar BassTrackBar;
        private TrackBar BalanceTrackBar;
        /// <summary>
        /// True while the code itself writes values into controls; the command handlers that check
        /// it send nothing during that time.
        /// </summary>
        private bool m_UpdatingDialog;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && null != components )
			{
				components.Dispose();
			}
			if( disposing && null != m_driver )
			{
				// Removes the handler added in VolumeDialogLoad so the driver stops calling into a
				// disposed form; a newly built delegate works for removal because delegates
				// compare equal by target and method.
				m_driver.UpdateDisplay -= new EventHandlerDisplayUpdate(ShowCurrentOutputSettings);
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds and wires the controls. The up-down boxes keep the default 0 to 100 range,
		/// matching the track bars' Maximum of 100, and treble, bass and balance step by 4;
		/// VolumeDialogLoad may replace the bass and treble ranges.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VolumeDialog));
            this.OutputCombo = new System.Windows.Forms.ComboBox();
            this.VolumeUpDown = new System.Windows.Forms.NumericUpDown();
            this.VolumeLabel = new System.Windows.Forms.Label();
            this.TrebleLabel = new System.Windows.Forms.Label();
            this.TrebleUpDown = new System.Windows.Forms.NumericUpDown();
            this.BassLabel = new System.Windows.Forms.Label();
            this.BassUpDown = new System.Windows.Forms.NumericUpDown();
            this.BalanceLabel = new System.Windows.Forms.Label();
            this.BalanceUpDown = new System.Windows.Forms.NumericUpDown();
            this.Loudness_checkBox = new System.Windows.Forms.CheckBox();
            this.Mute_checkBox = new System.Windows.Forms.CheckBox();
            this.MuteToggleLabel = new System.Windows.Forms.Label();
            this.MuteToggleButton = new Quasario.Common.Driver.C4Button();
            this.VolumeTrackBar = new System.Windows.Forms.TrackBar();
            this.TrebleTrackBar = new System.Windows.Forms.TrackBar();
            this.BassTrackBar = new System.Windows.Forms.TrackBar();
            this.BalanceTrackBar = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.VolumeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrebleUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BassUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BalanceUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VolumeTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrebleTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BassTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BalanceTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // OutputCombo
            // 
            this.OutputCombo.Location = new System.Drawing.Point(12, 8);
            this.OutputCombo.Name = "OutputCombo";
            this.OutputCombo.Size = new System.Drawing.Size(398, 23);
            this.OutputCombo.TabIndex = 0;
            this.OutputCombo.SelectionChangeCommitted += new System.EventHandler(this.OutputSelection_changed);
            // 
            // VolumeUpDown
            // 
            this.VolumeUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VolumeUpDown.Location = new System.Drawing.Point(80, 80);
            this.VolumeUpDown.Name = "VolumeUpDown";
            this.VolumeUpDown.Size = new System.Drawing.Size(40, 20);
            this.VolumeUpDown.TabIndex = 1;
            this.VolumeUpDown.ValueChanged += new System.EventHandler(this.VolumeUpDown_ValueChanged);
            this.VolumeUpDown.Leave += new System.EventHandler(this.VolumeChanged);
            this.VolumeUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Volume_MouseUp);
            // 
            // VolumeLabel
            // 
            this.VolumeLabel.BackColor = System.Drawing.Color.Transparent;
            this.VolumeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VolumeLabel.Location = new System.Drawing.Point(24, 80);
            this.VolumeLabel.Name = "VolumeLabel";
            this.VolumeLabel.Size = new System.Drawing.Size(48, 16);
            this.VolumeLabel.TabIndex = 2;
            this.VolumeLabel.Text = "Volume";
            // 
            // TrebleLabel
            // 
            this.TrebleLabel.BackColor = System.Drawing.Color.Transparent;
            this.TrebleLabel.Location = new System.Drawing.Point(144, 80);
            this.TrebleLabel.Name = "TrebleLabel";
            this.TrebleLabel.Size = new System.Drawing.Size(56, 23);
            this.TrebleLabel.TabIndex = 17;
            this.TrebleLabel.Text = "Treble";
            // 
            // TrebleUpDown
            // 
            this.TrebleUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TrebleUpDown.Increment = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.TrebleUpDown.Location = new System.Drawing.Point(208, 80);
            this.TrebleUpDown.Name = "TrebleUpDown";
            this.TrebleUpDown.Size = new System.Drawing.Size(40, 20);
            this.TrebleUpDown.TabIndex = 5;
            this.TrebleUpDown.ValueChanged += new System.EventHandler(this.TrebleUpDown_ValueChanged);
            this.TrebleUpDown.Leave += new System.EventHandler(this.TrebleChanged);
            this.TrebleUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Treble_MouseUp);
            // 
            // BassLabel
            // 
            this.BassLabel.BackColor = System.Drawing.Color.Transparent;
            this.BassLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BassLabel.Location = new System.Drawing.Point(272, 80);
            this.BassLabel.Name = "BassLabel";
            this.BassLabel.Size = new System.Drawing.Size(48, 16);
            this.BassLabel.TabIndex = 10;
            this.BassLabel.Text = "Bass";
            // 
            // BassUpDown
            // 
            this.BassUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BassUpDown.Increment = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.BassUpDown.Location = new System.Drawing.Point(328, 80);
            this.BassUpDown.Name = "BassUpDown";
            this.BassUpDown.Size = new System.Drawing.Size(40, 20);
            this.BassUpDown.TabIndex = 9;
            this.BassUpDown.ValueChanged += new System.EventHandler(this.BassUpDown_ValueChanged);
            this.BassUpDown.Leave += new System.EventHandler(this.BassChanged);
            this.BassUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Bass_MouseUp);
            // 
            // BalanceLabel
            // 
            this.BalanceLabel.BackColor = System.Drawing.Color.Transparent;
            this.BalanceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BalanceLabel.Location = new System.Drawing.Point(392, 80);
            this.BalanceLabel.Name = "BalanceLabel";
            this.BalanceLabel.Size = new System.Drawing.Size(56, 16);
            this.BalanceLabel.TabIndex = 14;
            this.BalanceLabel.Text = "Balance";
            // 
            // BalanceUpDown
            // 
            this.BalanceUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BalanceUpDown.Increment = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.BalanceUpDown.Location = new System.Drawing.Point(448, 80);
            this.BalanceUpDown.Name = "BalanceUpDown";
            this.BalanceUpDown.Size = new System.Drawing.Size(40, 20);
            this.BalanceUpDown.TabIndex = 13;
            this.BalanceUpDown.ValueChanged += new System.EventHandler(this.BalanceUpDown_ValueChanged);
            this.BalanceUpDown.Leave += new System.EventHandler(this.BalanceChanged);
            this.BalanceUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Balance_MouseUp);
            // 
            // Loudness_checkBox
            // 
            this.Loudness_checkBox.BackColor = System.Drawing.Color.Transparent;
            this.Loudness_checkBox.Location = new System.Drawing.Point(283, 41);
            this.Loudness_checkBox.Name = "Loudness_checkBox";
            this.Loudness_checkBox.Size = new System.Drawing.Size(93, 24);
            this.Loudness_checkBox.TabIndex = 18;
            this.Loudness_checkBox.Text = "Loudness";
            this.Loudness_checkBox.UseVisualStyleBackColor = false;
            this.Loudness_checkBox.CheckedChanged += new System.EventHandler(this.Loudness_checkBox_CheckedChanged);
            this.Loudness_checkBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Loudness_MouseUp);
            // 
            // Mute_checkBox
            // 
            this.Mute_checkBox.BackColor = System.Drawing.Color.Transparent;
            this.Mute_checkBox.Location = new System.Drawing.Point(145, 41);
            this.Mute_checkBox.Name = "Mute_checkBox";
            this.Mute_checkBox.Size = new System.Drawing.Size(113, 24);
            this.Mute_checkBox.TabIndex = 19;
            this.Mute_checkBox.Text = "Mute On/Off";
            this.Mute_checkBox.UseVisualStyleBackColor = false;
            this.Mute_checkBox.CheckedChanged += new System.EventHandler(this.Mute_checkBox_CheckedChanged);
            this.Mute_checkBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Mute_MouseUp);
            // 
            // MuteToggleLabel
            // 
            this.MuteToggleLabel.BackColor = System.Drawing.Color.Transparent;
            this.MuteToggleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MuteToggleLabel.Location = new System.Drawing.Point(42, 42);
            this.MuteToggleLabel.Name = "MuteToggleLabel";
            this.MuteToggleLabel.Size = new System.Drawing.Size(78, 23);
            this.MuteToggleLabel.TabIndex = 134;
            this.MuteToggleLabel.Text = "Mute Toggle";
            this.MuteToggleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MuteToggleButton
            // 
            this.MuteToggleButton.BackColor = System.Drawing.Color.Transparent;
            this.MuteToggleButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MuteToggleButton.Depress = ((System.Drawing.Image)(resources.GetObject("MuteToggleButton.Depress")));
            this.MuteToggleButton.Disabled = ((System.Drawing.Image)(resources.GetObject("MuteToggleButton.Disabled")));
            this.MuteToggleButton.Hover = ((System.Drawing.Image)(resources.GetObject("MuteToggleButton.Hover")));
            this.MuteToggleButton.Image = ((System.Drawing.Image)(resources.GetObject("MuteToggleButton.Image")));
            this.MuteToggleButton.Location = new System.Drawing.Point(15, 41);
            this.MuteToggleButton.Name = "MuteToggleButton";
            this.MuteToggleButton.Normal = ((System.Drawing.Image)(resources.GetObject("MuteToggleButton.Normal")));
            this.MuteToggleButton.Selected = ((System.Drawing.Image)(resources.GetObject("MuteToggleButton.Selected")));
            this.MuteToggleButton.Size = new System.Drawing.Size(24, 24);
            this.MuteToggleButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.MuteToggleButton.Style = Quasario.Common.Driver.C4Style.Normal;
            this.MuteToggleButton.TabIndex = 133;
            this.MuteToggleButton.Tag = "";
            this.MuteToggleButton.UseVisualStyleBackColor = false;
            this.MuteToggleButton.Click += new System.EventHandler(this.MuteToggleButton_Click);
            // 
            // VolumeTrackBar
            // 
            this.VolumeTrackBar.Location = new System.Drawing.Point(29, 111);
            this.VolumeTrackBar.Maximum = 100;
            this.VolumeTrackBar.Name = "VolumeTrackBar";
            this.VolumeTrackBar.Size = new System.Drawing.Size(116, 45);
            this.VolumeTrackBar.TabIndex = 163;
            this.VolumeTrackBar.TickFrequency = 4;
            this.VolumeTrackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.VolumeTrackBar.KeyUp += new System.Windows.Forms.KeyEventHandler(this.VolumeTrackBar_KeyUp);
            this.VolumeTrackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.VolumeTrackBar_MouseUp);
            // 
            // TrebleTrackBar
            // 
            this.TrebleTrackBar.Location = new System.Drawing.Point(147, 111);
            this.TrebleTrackBar.Maximum = 100;
            this.TrebleTrackBar.Name = "TrebleTrackBar";
            this.TrebleTrackBar.Size = new System.Drawing.Size(116, 45);
            this.TrebleTrackBar.TabIndex = 164;
            this.TrebleTrackBar.TickFrequency = 4;
            this.TrebleTrackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.TrebleTrackBar.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TrebleTrackBar_KeyUp);
            this.TrebleTrackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TrebleTrackBar_MouseUp);
            // 
            // BassTrackBar
            // 
            this.BassTrackBar.Location = new System.Drawing.Point(263, 111);
            this.BassTrackBar.Maximum = 100;
            this.BassTrackBar.Name = "BassTrackBar";
            this.BassTrackBar.Size = new System.Drawing.Size(116, 45);
            this.BassTrackBar.TabIndex = 165;
            this.BassTrackBar.TickFrequency = 4;
            this.BassTrackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.BassTrackBar.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BassTrackBar_KeyUp);
            this.BassTrackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BassTrackBar_MouseUp);
            // 
            // BalanceTrackBar
            // 
            this.BalanceTrackBar.Location = new System.Drawing.Point(392, 111);
            this.BalanceTrackBar.Maximum = 100;
            this.BalanceTrackBar.Name = "BalanceTrackBar";
            this.BalanceTrackBar.Size = new System.Drawing.Size(116, 45);
            this.BalanceTrackBar.TabIndex = 166;
            this.BalanceTrackBar.TickFrequency = 4;
            this.BalanceTrackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.BalanceTrackBar.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BalanceTrackBar_KeyUp);
            this.BalanceTrackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BalanceTrackBar_MouseUp);
            // 
            // VolumeDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(520, 174);
            this.Controls.Add(this.BalanceTrackBar);
            this.Controls.Add(this.BassTrackBar);
            this.Controls.Add(this.TrebleTrackBar);
            this.Controls.Add(this.VolumeTrackBar);
            this.Controls.Add(this.MuteToggleLabel);
            this.Controls.Add(this.MuteToggleButton);
            this.Controls.Add(this.Mute_checkBox);
            this.Controls.Add(this.Loudness_checkBox);
            this.Controls.Add(this.BalanceLabel);
            this.Controls.Add(this.BalanceUpDown);
            this.Controls.Add(this.BassLabel);
            this.Controls.Add(this.BassUpDown);
            this.Controls.Add(this.TrebleLabel);
            this.Controls.Add(this.TrebleUpDown);
            this.Controls.Add(this.VolumeLabel);
            this.Controls.Add(this.VolumeUpDown);
            this.Controls.Add(this.OutputCombo);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VolumeDialog";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Volume Controls";
            this.Load += new System.EventHandler(this.VolumeDialogLoad);
            ((System.ComponentModel.ISupportInitialize)(this.VolumeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrebleUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BassUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BalanceUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VolumeTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrebleTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BassTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BalanceTrackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        /// <summary>
        /// measures the width that is needed to display every item in the combo box
        /// then sets the width of the box to this width. This is used only once when the dialog is loaded.
        /// </summary>
        /// <param name="combo"></param>
        private void AutoSizeWidthOfCombo(ComboBox combo)
        {
            // Width becomes the widest item text plus a scroll bar, e.g. 180 px of text and a 17
            // px bar give 197. Every item must be an OutputComboBoxAudioItem or the cast throws.
            int maxWidth = 0;
            int tempWidth = 0;
            foreach (var item in combo.Items)
            {
                tempWidth = TextRenderer.MeasureText(((OutputComboBoxAudioItem)item).outputName, combo.Font).Width;
                if (tempWidth > maxWidth)
                {
                    maxWidth = tempWidth;
                }
            }
            combo.Width = maxWidth + SystemInformation.VerticalScrollBarWidth;
        }

        
		private void VolumeDialogLoad(object sender, System.EventArgs e)
		{
			// Raised for the whole load so reading the first output's settings into the check
			// boxes does not send mute or loudness commands.
			m_UpdatingDialog = true;
			OutputCombo.ResetText();
			// Non-audio outputs are skipped, so combo positions differ from driver indexes: with
			// output 0 video and output 1 audio, combo item 0 holds outputIndex 1.
			for (int i = 0; i < m_driver.OutputCount; i++)
			{
				if (m_driver.IsAudioOutput(i))
				{
					try
					{
						OutputComboBoxAudioItem outItem = new OutputComboBoxAudioItem(i, m_driver.GetOutputName(i));
						OutputCombo.Items.Add(outItem);
					}
					catch
					{
						// stop trying to add items because some driver add functions 
						// return the count of outputs including non audio outputs.
						// that is, GetOutputCount() is erroneus.
						break;
					}
				}
			}

			// With no audio outputs nothing is selected, and the later SetCurrentOutput(0) indexes
			// an empty list; the ArgumentOutOfRangeException this raises is an ArgumentException
			// and is caught and logged there.
			if (OutputCombo.Items.Count > 0)
			{
				OutputCombo.SelectedIndex = 0;
				AutoSizeWidthOfCombo(OutputCombo);
			}

			// Without discrete control the level cannot be set, so box and bar are disabled; the
			// label stays enabled if up/down control exists. The same pattern repeats for treble,
			// bass and balance.
			if (m_driver.HasDiscreteVolumeControl == false)
			{
                VolumeUpDown.Enabled = false;
                this.VolumeTrackBar.Enabled = false;
			}
			if (m_driver.HasDiscreteVolumeControl == false && 
				 m_driver.HasUpDownVolumeControl == false)
			{
				VolumeLabel.Enabled = false;
			}
            
            if (m_driver.HasDiscreteTrebleControl == false)
            {
                TrebleUpDown.Enabled = false;
                this.TrebleTrackBar.Enabled = false;
            }
            if (m_driver.HasDiscreteTrebleControl == false && 
                m_driver.HasUpDownTrebleControl == false)
            {
                TrebleLabel.Enabled = false;
            }
            if (m_driver.HasDiscreteBassControl == false)
            {
                BassUpDown.Enabled = false;
                this.BassTrackBar.Enabled = false;
            }
            if (m_driver.HasDiscreteBassControl == false && 
                m_driver.HasUpDownBassControl == false)
            {
                BassLabel.Enabled = false;
            }
            if (m_driver.HasDiscreteBalanceControl == false)
            {
                BalanceUpDown.Enabled = false;
                this.BalanceTrackBar.Enabled = false;
            }
            if (m_driver.HasDiscreteBalanceControl == false && 
                m_driver.HasUpDownBalanceControl == false)
            {
                BalanceLabel.Enabled = false;
            }

			// For dB tone values the driver's range and step replace the 0 to 100 default for bass
			// and treble, on both box and bar so each accepts any value the other holds; volume
			// and balance keep 0 to 100.
			if (m_driver.UseDBToneValues)
			{
				this.BassUpDown.Increment = (decimal)m_driver.DBSteps;
				this.TrebleUpDown.Increment = (decimal)m_driver.DBSteps;
				this.BassUpDown.Maximum = (decimal)m_driver.ToneMaxiumum;
				this.TrebleUpDown.Maximum = (decimal)m_driver.ToneMaxiumum;
                this.BassTrackBar.Maximum = m_driver.ToneMaxiumum;
                this.TrebleTrackBar.Maximum = m_driver.ToneMaxiumum;
                this.BassUpDown.Minimum = (decimal)m_driver.ToneMinimum;
                this.TrebleUpDown.Minimum = (decimal)m_driver.ToneMinimum;
                this.BassTrackBar.Minimum = m_driver.ToneMinimum;
                this.TrebleTrackBar.Minimum = m_driver.ToneMinimum;
			}
			Loudness_checkBox.Enabled = m_driver.HasLoudnessControl;
			Mute_checkBox.Enabled = m_driver.HasDiscreteMuteControl;
            MuteToggleButton.Enabled = MuteToggleLabel.Enabled = m_driver.HasToggleMuteControl;

			
			// Lets driver-side changes refresh the form; ShowCurrentOutputSettings copes with
			// being called off the UI thread.
			m_driver.UpdateDisplay += new EventHandlerDisplayUpdate(ShowCurrentOutputSettings);
			// Resetting to -1 makes SetCurrentOutput(0) see a different index and read the
			// settings in.
			m_CurrentOutputIndex = -1;
			SetCurrentOutput(0);

			m_UpdatingDialog = false;
		}


		/// <summary>
		/// SelectionChangeCommitted is raised for user choices, not for the SelectedIndex
		/// assignment in VolumeDialogLoad.
		/// </summary>
		private void OutputSelection_changed(object sender, System.EventArgs e)
		{
			SetCurrentOutput(OutputCombo.SelectedIndex);
		}

		/// <summary>
		/// Maps a combo position to the stored driver output index and refreshes the controls only
		/// when that index changes. A non-OutputComboBoxAudioItem entry falls back to the first
		/// item; an index of -1 or past the end throws ArgumentOutOfRangeException, which the catch
		/// logs.
		/// </summary>
		private void SetCurrentOutput(int comboBoxIndex)
		{
			// At this point the only way to get a valid index is from the drop down combo box
			try
			{
				OutputComboBoxAudioItem comboItem;
				comboItem = OutputCombo.Items[comboBoxIndex] as OutputComboBoxAudioItem;
				if ( comboItem == null ) 
				{
					comboItem = OutputCombo.Items[0] as OutputComboBoxAudioItem;
				}

				if (comboItem.outputIndex != m_CurrentOutputIndex)
				{
					m_CurrentOutputIndex = comboItem.outputIndex;
					ShowCurrentOutputSettings();
				}
			}
			catch (ArgumentException ex)
			{
                log.Error(ex);
			}

		}

		/// <summary>
		/// Reads each supported setting of m_CurrentOutputIndex into the cache and the controls.
		/// Writing a box's Value fires its ValueChanged, which moves the matching track bar.
		/// NumericUpDown.Value throws for values outside Minimum to Maximum, so the driver's
		/// validity checks must reject anything outside the box's range.
		/// </summary>
		private void ShowCurrentOutputSettings()
		{
			if (InvokeRequired)
			{
				// BeginInvoke queues the same method on the UI thread and returns at once; the
				// queued call then takes the else branch.
				BeginInvoke(new EventHandlerDisplayUpdate(ShowCurrentOutputSettings));
			}
			else
			{
				// Writing Checked below raises CheckedChanged and reaches MuteOn, MuteOff,
				// LoudnessOn or LoudnessOff, which return early while this flag is set.
				m_UpdatingDialog = true;
				if (m_driver.HasDiscreteVolumeControl)
				{
					int value = m_driver.GetCurrentVolumeLevel(m_CurrentOutputIndex);
					if (m_driver.IsValidLevel(value))
					{
						m_CurrentVolumeLevel = value;
                        VolumeUpDown.Value = value;
						
					}
				}
                
                
                if (m_driver.HasDiscreteTrebleControl)
                {
                    int value = m_driver.GetCurrentTrebleLevel(m_CurrentOutputIndex);

                    // Tone levels use the dB check when the driver uses dB values, matching the
                    // ranges VolumeDialogLoad set on the bass and treble controls.
                    if (m_driver.UseDBToneValues)
                    {
                        if (m_driver.IsValidDBLevel(value))
                        {
                            m_CurrentTrebleLevel = value;
                            TrebleUpDown.Value = value;
							
                        }
                    }
                    else
                    {
                        if (m_driver.IsValidLevel(value))
                        {
                            m_CurrentTrebleLevel = value;
                            TrebleUpDown.Value = value;
							
                        }
                    }
                }
                if (m_driver.HasDiscreteBassControl)
                {
                    int value = m_driver.GetCurrentBassLevel(m_CurrentOutputIndex);

                    if (m_driver.UseDBToneValues)
                    {
                        if (m_driver.IsValidDBLevel(value))
                        {
                            m_CurrentBassLevel = value;
                            BassUpDown.Value = value;
							
                        }
                    }
                    else
                    {
                        if (m_driver.IsValidLevel(value))
                        {
                            m_CurrentBassLevel = value;
                            BassUpDown.Value = value;
							
                        }
                    }
                }
                
                if (m_driver.HasDiscreteBalanceControl)
                {
                    int value = m_driver.GetCurrentBalanceValue(m_CurrentOutputIndex);
                    if (m_driver.IsValidLevel(value))
                    {
                        m_CurrentBalanceLevel = value;
                        BalanceUpDown.Value = value;
						
                    }
                }
                
				if (m_driver.HasLoudnessControl)
					Loudness_checkBox.Checked = m_driver.GetCurrentLoudnessState(m_CurrentOutputIndex);

				if (m_driver.HasDiscreteMuteControl)
				{
                    Mute_checkBox.Checked = m_driver.GetCurrentMuteState(m_CurrentOutputIndex);
                    this.Mute_checkBox.Invalidate();
				}
				m_UpdatingDialog = false;
			}
		}

		/// <summary>
		/// Builds a pulse command with its numeric code, enum name, label and a true flag. The
		/// OUTPUT parameter is the driver's audio binding for the current output, not the output
		/// index. These pulse senders do not check m_UpdatingDialog.
		/// </summary>
		private void VolumeDown(object sender, System.EventArgs e)
		{
			DriverCommand cmd = new DriverCommand(
				(int)Command.PULSE_VOL_DOWN,
				Command.PULSE_VOL_DOWN.ToString(),
				"Volume Down",
				true);
			cmd.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputAudioBinding(m_CurrentOutputIndex).ToString());
			m_driver.DataToDriver(cmd.Data);
		}

		private void VolumeUp(object sender, System.EventArgs e)
		{
			DriverCommand cmd = new DriverCommand(
				(int)Command.PULSE_VOL_UP,
				Command.PULSE_VOL_UP.ToString(),
				"Volume Up",
				true);
			cmd.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputAudioBinding(m_CurrentOutputIndex).ToString());
			m_driver.DataToDriver(cmd.Data);
		}

        /// <summary>
        /// Same pattern as VolumeDown, with the treble pulse command.
        /// </summary>
        private void TrebleDown(object sender, System.EventArgs e)
        {
            DriverCommand cmd = new DriverCommand(
                (int)Command.PULSE_TREBLE_DOWN,
                Command.PULSE_TREBLE_DOWN.ToString(),
                "Treble Down",
                true);
            cmd.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputAudioBinding(m_CurrentOutputIndex).ToString());
            m_driver.DataToDriver(cmd.Data);
        }

        private void TrebleUp(object sender, System.EventArgs e)
        {
            DriverCommand cmd = new DriverCommand(
                (int)Command.PULSE_TREBLE_UP,
                Command.PULSE_TREBLE_UP.ToString(),
                "Treble Up",
                true);
            cmd.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputAudioBinding(m_CurrentOutputIndex).ToString());
            m_driver.DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Same pattern as VolumeDown, with the bass pulse command.
        /// </summary>
        private void BassDown(object sender, System.EventArgs e)
        {
            DriverCommand cmd = new DriverCommand(
                (int)Command.PULSE_BASS_DOWN,
                Command.PULSE_BASS_DOWN.ToString(),
                "Bass Down",
                true);
            cmd.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputAudioBinding(m_CurrentOutputIndex).ToString());
            m_driver.DataToDriver(cmd.Data);
        }

        private void BassUp(object sender, System.EventArgs e)
        {
            DriverCommand cmd = new DriverCommand(
                (int)Command.PULSE_BASS_UP,
                Command.PULSE_BASS_UP.ToString(),
                "Bass Up",
                true);
            cmd.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputAudioBinding(m_CurrentOutputIndex).ToString());
            m_driver.DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Same pattern as VolumeDown, with the balance pulse command.
        /// </summary>
        private void BalanceDown(object sender, System.EventArgs e)
        {
            DriverCommand cmd = new DriverCommand(
                (int)Command.PULSE_BALANCE_DOWN,
                Command.PULSE_BALANCE_DOWN.ToString(),
                "Balance Down",
                true);
            cmd.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputAudioBinding(m_CurrentOutputIndex).ToString());
            m_driver.DataToDriver(cmd.Data);
        }

        private void BalanceUp(object sender, System.EventArgs e)
        {
            DriverCommand cmd = new DriverCommand(
                (int)Command.PULSE_BALANCE_UP,
                Command.PULSE_BALANCE_UP.ToString(),
                "Balance Up",
                true);
            cmd.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputAudioBinding(m_CurrentOutputIndex).ToString());
            m_driver.DataToDriver(cmd.Data);
        }

		/// <summary>
		/// Reached from Loudness_checkBox_CheckedChanged; the flag check keeps programmatic Checked
		/// writes from sending a command.
		/// </summary>
		private void LoudnessOn(object sender, System.EventArgs e)
		{
			if (m_UpdatingDialog == false) 
			{
				DriverCommand cmd = new DriverCommand(
					(int)Command.LOUDNESS_ON,
					Command.LOUDNESS_ON.ToString(),
					"Loudness On",
					true);
				cmd.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputAudioBinding(m_CurrentOutputIndex).ToString());
				m_driver.DataToDriver(cmd.Data);
			}
		}

		private void LoudnessOff(object sender, System.EventArgs e)
		{
			if (m_UpdatingDialog == false) 
			{
				DriverCommand cmd = new DriverCommand(
					(int)Command.LOUDNESS_OFF,
					Command.LOUDNESS_OFF.ToString(),
					"Loudness Off",
					true);
				cmd.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputAudioBinding(m_CurrentOutputIndex).ToString());
				m_driver.DataToDriver(cmd.Data);
			}
		}

        private void LoudnessToggle()
        {
        }

		private void MuteOn(object sender, System.EventArgs e)
		{
			if (m_UpdatingDialog == false) 
			{
				DriverCommand cmd = new DriverCommand(
					(int)Command.MUTE_ON,
					Command.MUTE_ON.ToString(),
					"Mute On",
					true);
				cmd.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputAudioBinding(m_CurrentOutputIndex).ToString());
				m_driver.DataToDriver(cmd.Data);
			}
		}

		private void MuteOff(object sender, System.EventArgs e)
		{
			if (m_UpdatingDialog == false) 
			{
				DriverCommand cmd = new DriverCommand(
					(int)Command.MUTE_OFF,
					Command.MUTE_OFF.ToString(),
					"Mute Off",
					true);
				cmd.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputAudioBinding(m_CurrentOutputIndex).ToString());
				m_driver.DataToDriver(cmd.Data);
			}
		}


        /// <summary>
        /// Sends the toggle but leaves Mute_checkBox as it is; the check box shows the new state
        /// only after ShowCurrentOutputSettings runs again.
        /// </summary>
        private void MuteToggle()
        {
            if (m_UpdatingDialog == false)
            {
                DriverCommand cmd = new DriverCommand(
                    (int)Command.MUTE_TOGGLE,
                    Command.MUTE_TOGGLE.ToString(),
                    "Mute Toggle",
                    true);
                cmd.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputAudioBinding(m_CurrentOutputIndex).ToString());
                m_driver.DataToDriver(cmd.Data);
            }
        }
		/// <summary>
		/// Brings the track bar in line with the box, then sends SET_VOLUME_LEVEL if the box
		/// differs from the cache. With cache 40 and box 44, LEVEL "44" is sent and the cache
		/// becomes 44, so a second Leave sends nothing. Unlike TrebleChanged, BassChanged and
		/// BalanceChanged, the cache is updated even while m_UpdatingDialog is set.
		/// </summary>
		private void VolumeChanged(object sender, System.EventArgs e)
		{
            if (VolumeTrackBar.Value != (int)this.VolumeUpDown.Value)
                VolumeTrackBar.Value = (int)this.VolumeUpDown.Value;
			if ((decimal)m_CurrentVolumeLevel != this.VolumeUpDown.Value)
			{
				if (m_UpdatingDialog == false)
				{
					DriverCommand cmd = new DriverCommand(
	                    (int)Command.SET_VOLUME_LEVEL,
						Command.SET_VOLUME_LEVEL.ToString(),
						"Set Volume",
						true);
					cmd.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputAudioBinding(m_CurrentOutputIndex).ToString());
					cmd.AddStaticParameter("LEVEL", "INTEGER", VolumeUpDown.Value.ToString());
					m_driver.DataToDriver(cmd.Data);
				}
				m_CurrentVolumeLevel = (int)VolumeUpDown.Value;

			}
		}

        /// <summary>
        /// Does not move the track bar itself; TrebleUpDown_ValueChanged keeps it in step with the
        /// box.
        /// </summary>
        private void TrebleChanged(object sender, System.EventArgs e)
		{
			// Like VolumeChanged, this updates m_CurrentTrebleLevel after a send, so a later
			// Leave or MouseUp with the same level sends nothing. BassChanged and BalanceChanged
			// behave the same way.
			if (((decimal)m_CurrentTrebleLevel != this.TrebleUpDown.Value) &&
				(m_UpdatingDialog == false))
			{
				DriverCommand cmd = new DriverCommand(
                    (int)Command.SET_TREBLE_LEVEL,
					Command.SET_TREBLE_LEVEL.ToString(),
					"Set Treble Level",
					true);
				cmd.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputAudioBinding(m_CurrentOutputIndex).ToString());
				cmd.AddStaticParameter("LEVEL", "INTEGER", TrebleUpDown.Value.ToString());
				m_driver.DataToDriver(cmd.Data);
				m_CurrentTrebleLevel = (int)TrebleUpDown.Value;

			}
		}

		private void BassChanged(object sender, System.EventArgs e)
		{
			if ((decimal)m_CurrentBassLevel != this.BassUpDown.Value &&
				(m_UpdatingDialog == false))
			{
				DriverCommand cmd = new DriverCommand(
					(int)Command.SET_BASS_LEVEL,
					Command.SET_BASS_LEVEL.ToString(),
					"Set Bass Level",
					true);
				cmd.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputAudioBinding(m_CurrentOutputIndex).ToString());
				cmd.AddStaticParameter("LEVEL", "INTEGER", BassUpDown.Value.ToString());
				m_driver.DataToDriver(cmd.Data);
				m_CurrentBassLevel = (int)BassUpDown.Value;
				
			}
		}

        private void BalanceChanged(object sender, System.EventArgs e)
        {
            if ((decimal)m_CurrentBalanceLevel != this.BalanceUpDown.Value &&
                (m_UpdatingDialog == false))
            {
                DriverCommand cmd = new DriverCommand(
                    (int)Command.SET_BALANCE,
                    Command.SET_BALANCE.ToString(),
                    "Set Balance",
                    true);
                cmd.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputAudioBinding(m_CurrentOutputIndex).ToString());
                cmd.AddStaticParameter("LEVEL", "INTEGER", BalanceUpDown.Value.ToString());
                m_driver.DataToDriver(cmd.Data);
                m_CurrentBalanceLevel = (int)BalanceUpDown.Value;

            }
        }
		private void Mute_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void Loudness_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		/// <summary>
		/// Clicking a spin arrow changes the value without raising Leave, so the level is sent on
		/// mouse release instead of waiting for focus to move. The treble, bass and balance MouseUp
		/// handlers do the same.
		/// </summary>
		private void Volume_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			VolumeChanged(sender, e);
		}

        private void Treble_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.TrebleChanged(sender, e);
		}

		private void Bass_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			BassChanged(sender, e);
		}

        private void Balance_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            BalanceChanged(sender, e);
        }

		/// <summary>
		/// Raised both for user clicks and for Checked writes in ShowCurrentOutputSettings; MuteOn
		/// and MuteOff filter out the latter through m_UpdatingDialog.
		/// </summary>
		private void Mute_checkBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if(Mute_checkBox.Checked)
				MuteOn(sender, e);
			else
				MuteOff(sender, e);
		}

		private void Loudness_checkBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if(Loudness_checkBox.Checked)
				LoudnessOn(sender, e);
			else
				LoudnessOff(sender, e);
		}

        private void MuteToggleButton_Click(object sender, EventArgs e)
        {
            MuteToggle();
        }

        /// <summary>
        /// Copies the bar into the box, whose ValueChanged then finds the bar already equal and
        /// stops, and sends the level. An arrow key moving the bar from 50 to 51 sets the box to 51
        /// and sends 51, even though the box's own step is 4 for tone and balance.
        /// </summary>
        private void VolumeTrackBar_KeyUp(object sender, KeyEventArgs e)
        {
            this.VolumeUpDown.Value = (decimal)VolumeTrackBar.Value;
            VolumeChanged(sender, e);

        }

        private void VolumeTrackBar_MouseUp(object sender, MouseEventArgs e)
        {
            this.VolumeUpDown.Value = (decimal)VolumeTrackBar.Value;
            VolumeChanged(sender, e);
        }
		
        /// <summary>
        /// Fires for spin clicks, typing and code writes alike; the inequality test skips assigning
        /// an equal value. TrackBar.Value throws outside its range, so box and bar ranges must stay
        /// equal.
        /// </summary>
        private void VolumeUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (this.VolumeTrackBar.Value != (int)this.VolumeUpDown.Value)
                this.VolumeTrackBar.Value = (int)this.VolumeUpDown.Value;
        }
        
        private void TrebleTrackBar_KeyUp(object sender, KeyEventArgs e)
        {
            this.TrebleUpDown.Value = (decimal)TrebleTrackBar.Value;
            TrebleChanged(sender, e);

        }

        private void TrebleTrackBar_MouseUp(object sender, MouseEventArgs e)
        {
            this.TrebleUpDown.Value = (decimal)TrebleTrackBar.Value;
            TrebleChanged(sender, e);
        }
		
        private void TrebleUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (this.TrebleTrackBar.Value != (int)this.TrebleUpDown.Value)
                this.TrebleTrackBar.Value = (int)this.TrebleUpDown.Value;
        }

        /// <summary>
        /// Same pattern as VolumeTrackBar_KeyUp for bass; bass and treble ranges follow the
        /// driver's dB limits when UseDBToneValues is set.
        /// </summary>
        private void BassTrackBar_KeyUp(object sender, KeyEventArgs e)
        {
            this.BassUpDown.Value = (decimal)BassTrackBar.Value;
            BassChanged(sender, e);

        }

        private void BassTrackBar_MouseUp(object sender, MouseEventArgs e)
        {
            this.BassUpDown.Value = (decimal)BassTrackBar.Value;
            BassChanged(sender, e);
        }
		
        private void BassUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (this.BassTrackBar.Value != (int)this.BassUpDown.Value)
                this.BassTrackBar.Value = (int)this.BassUpDown.Value;
        }

        private void BalanceTrackBar_KeyUp(object sender, KeyEventArgs e)
        {
            this.BalanceUpDown.Value = (decimal)BalanceTrackBar.Value;
            BalanceChanged(sender, e);

        }

        private void BalanceTrackBar_MouseUp(object sender, MouseEventArgs e)
        {
            this.BalanceUpDown.Value = (decimal)BalanceTrackBar.Value;
            BalanceChanged(sender, e);
        }
		
        /// <summary>
        /// Balance keeps the default 0 to 100 range on both controls, so any box value fits the
        /// bar.
        /// </summary>
        private void BalanceUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (this.BalanceTrackBar.Value != (int)this.BalanceUpDown.Value)
                this.BalanceTrackBar.Value = (int)this.BalanceUpDown.Value;
        }
	}
	
}
