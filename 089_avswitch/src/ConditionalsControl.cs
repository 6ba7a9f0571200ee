/*
 * Builds a WinForms panel where a user composes one driver condition about a switch output: which
 * input is connected, a numeric comparison on volume, tone, balance, max volume or input gain, or
 * an on/off or mode state. The driver-taking constructor fills the output, input and preset lists
 * from the Driver and picks starting selections. The Load handler then enables each condition kind
 * only when the driver reports that capability. A row of image radio buttons selects one kind,
 * EnableCurrentItems enables only that row's controls, and every control change funnels into
 * DisplayCurrentConditions. That method turns the selections into a Conditional value, a readable
 * message and binding IDs, packs them into a DriverConditional and raises CodeItemChanged through
 * Send, and the m_ReadyToDisplay flag keeps it silent until the constructor has finished its
 * setup.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;
using Quasario.Common;

namespace avswitch
{
    public class ConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
	    /// <summary>
	    /// Kinds of condition the radio row can select; RB_UNKNOWN is what an unrecognized button
	    /// Tag maps to, and with it no control group is enabled and no condition is sent.
	    /// </summary>
	    private enum RadioButtonTypes
	    {
	        RB_UNKNOWN = 0,
	        RB_INPUTGAIN,
	        RB_CONNECTION,
	        RB_VOLUME,
	        RB_TREBLE,
	        RB_BASS,
	        RB_BALANCE,
	        RB_LOUDNESS,
	        RB_MUTE,
		    RB_SENSING,
		    RB_MAXVOLUME,
		    RB_MONOSUM,
		    RB_AUDIOMODE,
		    RB_EQPRESET
	    }

	    /// <summary>
	    /// Starts on input gain, but Load_ConditionalsControl resets it to RB_INPUTGAIN or
	    /// RB_CONNECTION depending on whether the driver uses input gain controls.
	    /// </summary>
	    private RadioButtonTypes m_CurRadioSelection = RadioButtonTypes.RB_INPUTGAIN;

        /// <summary>
        /// Indexed by a comparison combo's SelectedIndex, so the order must match the designer's
        /// "=", "!=", "&lt;", "&lt;=", "&gt;", "&gt;=" lists and the case order in
        /// ProcessNumericConditional; an index of -1 would throw here.
        /// </summary>
        private string[] CompareTypeStrings = { "EQUAL to ",
                                                "NOT EQUAL to ",
                                                "LESS than ",
                                                "LESS than or EQUAL to ",
                                                "GREATER than ",
                                                "GREATER than or EQUAL to "};

        private System.ComponentModel.Container components;

	    /// <summary>
	    /// Source of names, bindings and capability flags; the parameterless constructor leaves it
	    /// null.
	    /// </summary>
	    private readonly Driver m_driver;
        /// <summary>
        /// Only compared with CodeItemType.Conditional in Prepend and passed through unchanged in
        /// Send.
        /// </summary>
        private readonly CodeItemType m_type;

        private Quasario.Common.Driver.C4Button radioLoudness;
        private Quasario.Common.Driver.C4Button radioBalance;
        private System.Windows.Forms.ComboBox comboBalance;
        private System.Windows.Forms.NumericUpDown numericBalance;
        private Quasario.Common.Driver.C4Button radioBass;
        private System.Windows.Forms.ComboBox comboBass;
        private System.Windows.Forms.NumericUpDown numericBass;
        private Quasario.Common.Driver.C4Button radioTreble;
        private System.Windows.Forms.ComboBox comboTreble;
        private System.Windows.Forms.NumericUpDown numericTreble;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox listOutputs;
        private System.Windows.Forms.ComboBox condInput;
        private Quasario.Common.Driver.C4Button radioInput;
        private System.Windows.Forms.ComboBox comboInputs;
        private Quasario.Common.Driver.C4Button radioVolume;
        private NumericUpDown numericVolume;
        private ComboBox comboVolume;
        private Label CurInputLabel;
        private Label CurVolumeLabel;
        private Label CurTrebleLable;
        private Label CurBassLabel;
        private Label CurBalanceLabel;
        private Label CurLoudnessLabel;
        private System.Windows.Forms.ComboBox LoudnessStateCombo;
        private Quasario.Common.Driver.C4Button radioMute;
        private System.Windows.Forms.Label CurMuteLabel;
        private System.Windows.Forms.ComboBox MuteStateCombo;
        private System.Windows.Forms.ComboBox OutputType_comboBox;
        /// <summary>
        /// False until the driver constructor has filled and selected every list; while false
        /// DisplayCurrentConditions returns at once, so the SelectedIndex and Value assignments
        /// made during setup, which fire the change handlers, send nothing.
        /// </summary>
        private bool m_ReadyToDisplay;
        /// <summary>
        /// Starting value for the volume, treble, bass and balance boxes when the driver does not
        /// use dB tone values.
        /// </summary>
        private const int c_DefaultLevelValue = 50;
        private const int c_DefaultDBLevelValue = 0;
        private ComboBox comboBoxEQPreset;
        private Label labelCurrEQPreset;
        private C4Button radioEQPreset;
        private Label labelMaxVol;
        private C4Button radioMaxVol;
        private ComboBox comboBoxMaxVol;
        private NumericUpDown numericUpDownMaxVol;
        private ComboBox comboBoxMonoSum;
        private Label labelMonoSum;
        private C4Button radioMonoSum;
        private Label labelAudioMode;
        private C4Button radioAudioMode;
        private ComboBox comboBoxAudioMode;
	    /// <summary>
	    /// True to read audio bindings for outputs and inputs, false to read video bindings; kept
	    /// in step with OutputType_comboBox index 0 (Audio) or 1 (Video).
	    /// </summary>
	    private bool m_UseAudioConnection = true;
        private ComboBox comboBoxInputGains;
        private Label labelInputGainDb;
        private TrackBar InputGainTrackBar;
        private C4Button radioButtonInput;
        private ComboBox comboxBoxInputGainNames;
        private Label labelInputGain;

        /// <summary>
        /// Designer-only constructor: with no driver no lists are filled and m_ReadyToDisplay stays
        /// false, so no condition is ever built.
        /// </summary>
        public ConditionalsControl()
		{
		    m_driver = null;
		    m_type = CodeItemType.Action;
		    m_ReadyToDisplay = false;
			InitializeComponent();
		}

		/// <summary>
		/// Fills the lists from the driver and picks starting selections; if the driver has not
		/// been initialized it does nothing beyond InitializeComponent and m_ReadyToDisplay stays
		/// false.
		/// </summary>
		public ConditionalsControl(Driver driver, CodeItemType type)
		{
		    m_driver = driver;
		    m_type = type;
		    m_ReadyToDisplay = false;
			InitializeComponent();

            if (m_driver.HasBeenInitialized)
            {
                string outName, inName;

                // Input names go into the gain row's list in driver order, so its SelectedIndex is
                // the driver input index with no adjustment.
                for(short i = 0;i < m_driver.InputCount;i++)
                {
                    inName = m_driver.GetInputName(i);
                    comboxBoxInputGainNames.Items.Add(inName);
                }

                listOutputs.ResetText();
                for(short i = 0;i < m_driver.OutputCount;i++)
                {
                    outName = m_driver.GetOutputName(i);
                    listOutputs.Items.Add(outName);
                }

                comboInputs.ResetText();
                // Entry 0 is a pseudo-input, so every later use subtracts 1 from SelectedIndex to
                // get the driver's input index; Disconnected therefore yields -1.
                comboInputs.Items.Add("Disconnected");
                for(short i = 0;i < m_driver.InputCount;i++)
                {
                    inName = m_driver.GetInputName(i);
                    comboInputs.Items.Add(inName);
                }
                if(m_driver.InputCount > 0)
                {
                    comboxBoxInputGainNames.SelectedIndex = 0;
                    comboInputs.SelectedIndex = 0;
                }
                comboInputs.SelectedIndex = 0;

                // With no outputs nothing is selected, and DisplayCurrentConditions then returns
                // without sending.
                if(m_driver.OutputCount > 0)
                {
                    listOutputs.SelectedIndex = 0;
                }

                // Each comparison and state combo starts on its first entry, which is "=" for the
                // numeric rows and "Off" for the on/off rows.
                LoudnessStateCombo.SelectedIndex = 0;
                MuteStateCombo.SelectedIndex = 0;
                condInput.SelectedIndex = 0;
                comboBoxInputGains.SelectedIndex = 0;
                comboVolume.SelectedIndex = 0;
                comboTreble.SelectedIndex = 0;
                comboBass.SelectedIndex = 0;
                comboBalance.SelectedIndex = 0;
                comboBoxMaxVol.SelectedIndex = 0;
                comboBoxMonoSum.SelectedIndex = 0;
                comboBoxAudioMode.SelectedIndex = 0;
                comboBoxEQPreset.SelectedIndex = 0;

                // When the driver supplies preset names they replace the twelve fixed names from
                // the designer; each item is an EQPresetName_Index whose m_origIndex later becomes
                // the LEVEL parameter.
                if (m_driver.HasEqPresetControl) {
                    var names = m_driver.GetEqPresetNames(listOutputs.SelectedIndex);

                    if (names != null) {
                        // Removes the designer's fixed names before the driver list is bound as
                        // the DataSource.
                        comboBoxEQPreset.Items.Clear();
                        comboBoxEQPreset.DataSource = (List<EQPresetName_Index>)names;
                    }

                    // Needs the combo to hold at least one entry, either the driver list or the
                    // designer names; with none, ComboBox throws on index 0.
                    comboBoxEQPreset.SelectedIndex = 0;
                }

                // In dB mode the tone boxes take their step and range from the driver and all four
                // level boxes start at 0; otherwise they keep the control's default range and
                // start at 50.
                if (m_driver.UseDBToneValues)
                {
                    // Adjust numeric boxes to handle decibels.
                    numericBass.Increment = (decimal)m_driver.DBSteps;
                    numericTreble.Increment = (decimal)m_driver.DBSteps;
                    numericBass.Maximum = (decimal)m_driver.ToneMaxiumum;
                    numericTreble.Maximum = (decimal)m_driver.ToneMaxiumum;
                    numericBass.Minimum = (decimal)m_driver.ToneMinimum;
                    numericTreble.Minimum = (decimal)m_driver.ToneMinimum;

                    numericVolume.Value = 0;
                    numericTreble.Value = 0;
                    numericBass.Value = 0;
                    numericBalance.Value = 0;
                }
                else
                {
                    numericVolume.Value = c_DefaultLevelValue;
                    numericTreble.Value = c_DefaultLevelValue;
                    numericBass.Value = c_DefaultLevelValue;
                    numericBalance.Value = c_DefaultLevelValue;
                }

                // Audio is used whenever the driver supports audio; a video-only driver uses
                // video, and a driver with neither falls back to audio.
                if(m_driver.SupportsAudio)
                {
                    m_UseAudioConnection = true;
                }
                else
                {
                    m_UseAudioConnection = !m_driver.SupportsVideo;
                }
                // Setting the index fires OutputType_combo_IndexChanged, which reassigns
                // m_UseAudioConnection from that same index, so the two stay in agreement.
                OutputType_comboBox.SelectedIndex = m_UseAudioConnection ? 0 : 1;
                // The audio/video choice is shown and usable only when the driver can switch audio
                // and video separately.
                OutputType_comboBox.Visible = OutputType_comboBox.Enabled = m_driver.CanSwitchSeparately;


                // Set only after every list has a selection, so from here on any change produces a
                // condition.
                m_ReadyToDisplay = true;

                // Sets the gain slider's range in plain dB; Load_ConditionalsControl later
                // rescales that range by InputGainDbSteps.
                if(driver.UseInputGainControls)
                {
                    InputGainTrackBar.Maximum = driver.InputGainMaxiumum;
                    InputGainTrackBar.Minimum = driver.InputGainMinimum;
                    InputGainTrackBar.TickFrequency = driver.InputGainDbSteps;
                }
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer's component container only on an explicit dispose; the base
			// class handles the child controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConditionalsControl));
            this.comboBalance = new System.Windows.Forms.ComboBox();
            this.numericBalance = new System.Windows.Forms.NumericUpDown();
            this.comboBass = new System.Windows.Forms.ComboBox();
            this.numericBass = new System.Windows.Forms.NumericUpDown();
            this.comboTreble = new System.Windows.Forms.ComboBox();
            this.numericTreble = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.listOutputs = new System.Windows.Forms.ComboBox();
            this.condInput = new System.Windows.Forms.ComboBox();
            this.comboInputs = new System.Windows.Forms.ComboBox();
            this.numericVolume = new System.Windows.Forms.NumericUpDown();
            this.comboVolume = new System.Windows.Forms.ComboBox();
            this.CurInputLabel = new System.Windows.Forms.Label();
            this.CurVolumeLabel = new System.Windows.Forms.Label();
            this.CurTrebleLable = new System.Windows.Forms.Label();
            this.CurBassLabel = new System.Windows.Forms.Label();
            this.CurBalanceLabel = new System.Windows.Forms.Label();
            this.CurLoudnessLabel = new System.Windows.Forms.Label();
            this.LoudnessStateCombo = new System.Windows.Forms.ComboBox();
            this.CurMuteLabel = new System.Windows.Forms.Label();
            this.MuteStateCombo = new System.Windows.Forms.ComboBox();
            this.OutputType_comboBox = new System.Windows.Forms.ComboBox();
            this.comboBoxEQPreset = new System.Windows.Forms.ComboBox();
            this.labelCurrEQPreset = new System.Windows.Forms.Label();
            this.labelMaxVol = new System.Windows.Forms.Label();
            this.comboBoxMaxVol = new System.Windows.Forms.ComboBox();
            this.numericUpDownMaxVol = new System.Windows.Forms.NumericUpDown();
            this.comboBoxMonoSum = new System.Windows.Forms.ComboBox();
            this.labelMonoSum = new System.Windows.Forms.Label();
            this.labelAudioMode = new System.Windows.Forms.Label();
            this.comboBoxAudioMode = new System.Windows.Forms.ComboBox();
            this.comboBoxInputGains = new System.Windows.Forms.ComboBox();
            this.labelInputGainDb = new System.Windows.Forms.Label();
            this.InputGainTrackBar = new System.Windows.Forms.TrackBar();
            this.comboxBoxInputGainNames = new System.Windows.Forms.ComboBox();
            this.labelInputGain = new System.Windows.Forms.Label();
            this.radioButtonInput = new Quasario.Common.Driver.C4Button();
            this.radioAudioMode = new Quasario.Common.Driver.C4Button();
            this.radioMonoSum = new Quasario.Common.Driver.C4Button();
            this.radioMaxVol = new Quasario.Common.Driver.C4Button();
            this.radioEQPreset = new Quasario.Common.Driver.C4Button();
            this.radioMute = new Quasario.Common.Driver.C4Button();
            this.radioInput = new Quasario.Common.Driver.C4Button();
            this.radioVolume = new Quasario.Common.Driver.C4Button();
            this.radioTreble = new Quasario.Common.Driver.C4Button();
            this.radioBass = new Quasario.Common.Driver.C4Button();
            this.radioBalance = new Quasario.Common.Driver.C4Button();
            this.radioLoudness = new Quasario.Common.Driver.C4Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericBalance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTreble)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxVol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputGainTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBalance
            // 
            this.comboBalance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBalance.Items.AddRange(new object[] {
            "=",
            "!=",
            "<",
            "<=",
            ">",
            ">="});
            this.comboBalance.Location = new System.Drawing.Point(175, 247);
            this.comboBalance.Name = "comboBalance";
            this.comboBalance.Size = new System.Drawing.Size(56, 21);
            this.comboBalance.TabIndex = 20;
            this.comboBalance.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // numericBalance
            // 
            this.numericBalance.Location = new System.Drawing.Point(255, 247);
            this.numericBalance.Name = "numericBalance";
            this.numericBalance.Size = new System.Drawing.Size(56, 20);
            this.numericBalance.TabIndex = 21;
            this.numericBalance.ValueChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // comboBass
            // 
            this.comboBass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBass.Items.AddRange(new object[] {
            "=",
            "!=",
            "<",
            "<=",
            ">",
            ">="});
            this.comboBass.Location = new System.Drawing.Point(175, 215);
            this.comboBass.Name = "comboBass";
            this.comboBass.Size = new System.Drawing.Size(56, 21);
            this.comboBass.TabIndex = 17;
            this.comboBass.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // numericBass
            // 
            this.numericBass.Location = new System.Drawing.Point(255, 215);
            this.numericBass.Name = "numericBass";
            this.numericBass.Size = new System.Drawing.Size(56, 20);
            this.numericBass.TabIndex = 18;
            this.numericBass.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericBass.ValueChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // comboTreble
            // 
            this.comboTreble.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTreble.Items.AddRange(new object[] {
            "=",
            "!=",
            "<",
            "<=",
            ">",
            ">="});
            this.comboTreble.Location = new System.Drawing.Point(175, 183);
            this.comboTreble.Name = "comboTreble";
            this.comboTreble.Size = new System.Drawing.Size(56, 21);
            this.comboTreble.TabIndex = 14;
            this.comboTreble.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // numericTreble
            // 
            this.numericTreble.Location = new System.Drawing.Point(255, 183);
            this.numericTreble.Name = "numericTreble";
            this.numericTreble.Size = new System.Drawing.Size(56, 20);
            this.numericTreble.TabIndex = 15;
            this.numericTreble.ValueChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(16, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Outputs";
            // 
            // listOutputs
            // 
            this.listOutputs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listOutputs.Location = new System.Drawing.Point(96, 92);
            this.listOutputs.MaxDropDownItems = 16;
            this.listOutputs.Name = "listOutputs";
            this.listOutputs.Size = new System.Drawing.Size(167, 21);
            this.listOutputs.TabIndex = 5;
            this.listOutputs.SelectedIndexChanged += new System.EventHandler(this.listOutputs_SelectedIndexChanged);
            // 
            // condInput
            // 
            this.condInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.condInput.Items.AddRange(new object[] {
            "=",
            "!="});
            this.condInput.Location = new System.Drawing.Point(160, 119);
            this.condInput.Name = "condInput";
            this.condInput.Size = new System.Drawing.Size(40, 21);
            this.condInput.TabIndex = 8;
            this.condInput.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // comboInputs
            // 
            this.comboInputs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboInputs.Location = new System.Drawing.Point(208, 119);
            this.comboInputs.Name = "comboInputs";
            this.comboInputs.Size = new System.Drawing.Size(103, 21);
            this.comboInputs.TabIndex = 9;
            this.comboInputs.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // numericVolume
            // 
            this.numericVolume.Location = new System.Drawing.Point(255, 151);
            this.numericVolume.Name = "numericVolume";
            this.numericVolume.Size = new System.Drawing.Size(56, 20);
            this.numericVolume.TabIndex = 12;
            this.numericVolume.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericVolume.ValueChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // comboVolume
            // 
            this.comboVolume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboVolume.Items.AddRange(new object[] {
            "=",
            "!=",
            "<",
            "<=",
            ">",
            ">="});
            this.comboVolume.Location = new System.Drawing.Point(175, 151);
            this.comboVolume.Name = "comboVolume";
            this.comboVolume.Size = new System.Drawing.Size(56, 21);
            this.comboVolume.TabIndex = 11;
            this.comboVolume.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // CurInputLabel
            // 
            this.CurInputLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurInputLabel.Location = new System.Drawing.Point(48, 118);
            this.CurInputLabel.Name = "CurInputLabel";
            this.CurInputLabel.Size = new System.Drawing.Size(104, 23);
            this.CurInputLabel.TabIndex = 37;
            this.CurInputLabel.Text = "Current Input is";
            this.CurInputLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CurVolumeLabel
            // 
            this.CurVolumeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurVolumeLabel.Location = new System.Drawing.Point(48, 150);
            this.CurVolumeLabel.Name = "CurVolumeLabel";
            this.CurVolumeLabel.Size = new System.Drawing.Size(121, 23);
            this.CurVolumeLabel.TabIndex = 38;
            this.CurVolumeLabel.Text = "Current Volume is";
            this.CurVolumeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CurTrebleLable
            // 
            this.CurTrebleLable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurTrebleLable.Location = new System.Drawing.Point(48, 182);
            this.CurTrebleLable.Name = "CurTrebleLable";
            this.CurTrebleLable.Size = new System.Drawing.Size(104, 23);
            this.CurTrebleLable.TabIndex = 39;
            this.CurTrebleLable.Text = "Current Treble is";
            this.CurTrebleLable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CurBassLabel
            // 
            this.CurBassLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurBassLabel.Location = new System.Drawing.Point(48, 214);
            this.CurBassLabel.Name = "CurBassLabel";
            this.CurBassLabel.Size = new System.Drawing.Size(104, 23);
            this.CurBassLabel.TabIndex = 40;
            this.CurBassLabel.Text = "Current Bass is";
            this.CurBassLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CurBalanceLabel
            // 
            this.CurBalanceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurBalanceLabel.Location = new System.Drawing.Point(48, 246);
            this.CurBalanceLabel.Name = "CurBalanceLabel";
            this.CurBalanceLabel.Size = new System.Drawing.Size(121, 23);
            this.CurBalanceLabel.TabIndex = 41;
            this.CurBalanceLabel.Text = "Current Balance is";
            this.CurBalanceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CurLoudnessLabel
            // 
            this.CurLoudnessLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurLoudnessLabel.Location = new System.Drawing.Point(48, 278);
            this.CurLoudnessLabel.Name = "CurLoudnessLabel";
            this.CurLoudnessLabel.Size = new System.Drawing.Size(177, 23);
            this.CurLoudnessLabel.TabIndex = 42;
            this.CurLoudnessLabel.Text = "Current Loudness State is";
            this.CurLoudnessLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LoudnessStateCombo
            // 
            this.LoudnessStateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LoudnessStateCombo.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.LoudnessStateCombo.Location = new System.Drawing.Point(226, 279);
            this.LoudnessStateCombo.Name = "LoudnessStateCombo";
            this.LoudnessStateCombo.Size = new System.Drawing.Size(72, 21);
            this.LoudnessStateCombo.TabIndex = 23;
            this.LoudnessStateCombo.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // CurMuteLabel
            // 
            this.CurMuteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurMuteLabel.Location = new System.Drawing.Point(48, 310);
            this.CurMuteLabel.Name = "CurMuteLabel";
            this.CurMuteLabel.Size = new System.Drawing.Size(136, 23);
            this.CurMuteLabel.TabIndex = 43;
            this.CurMuteLabel.Text = "Current Mute State is";
            this.CurMuteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MuteStateCombo
            // 
            this.MuteStateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MuteStateCombo.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.MuteStateCombo.Location = new System.Drawing.Point(226, 311);
            this.MuteStateCombo.Name = "MuteStateCombo";
            this.MuteStateCombo.Size = new System.Drawing.Size(72, 21);
            this.MuteStateCombo.TabIndex = 25;
            this.MuteStateCombo.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // OutputType_comboBox
            // 
            this.OutputType_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OutputType_comboBox.Items.AddRange(new object[] {
            "Audio",
            "Video"});
            this.OutputType_comboBox.Location = new System.Drawing.Point(269, 92);
            this.OutputType_comboBox.Name = "OutputType_comboBox";
            this.OutputType_comboBox.Size = new System.Drawing.Size(80, 21);
            this.OutputType_comboBox.TabIndex = 6;
            this.OutputType_comboBox.SelectedIndexChanged += new System.EventHandler(this.OutputType_combo_IndexChanged);
            // 
            // comboBoxEQPreset
            // 
            this.comboBoxEQPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEQPreset.Items.AddRange(new object[] {
            "Flat",
            "Rock",
            "Pop",
            "Jazz",
            "Classical",
            "High Pass",
            "Low Pass",
            "Custom 1",
            "Custom 2",
            "Custom 3",
            "Custom 4",
            "Custom 5"});
            this.comboBoxEQPreset.Location = new System.Drawing.Point(186, 439);
            this.comboBoxEQPreset.Name = "comboBoxEQPreset";
            this.comboBoxEQPreset.Size = new System.Drawing.Size(146, 21);
            this.comboBoxEQPreset.TabIndex = 34;
            this.comboBoxEQPreset.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // labelCurrEQPreset
            // 
            this.labelCurrEQPreset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrEQPreset.Location = new System.Drawing.Point(48, 438);
            this.labelCurrEQPreset.Name = "labelCurrEQPreset";
            this.labelCurrEQPreset.Size = new System.Drawing.Size(128, 23);
            this.labelCurrEQPreset.TabIndex = 47;
            this.labelCurrEQPreset.Text = "Current EQ Preset is";
            this.labelCurrEQPreset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMaxVol
            // 
            this.labelMaxVol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMaxVol.Location = new System.Drawing.Point(48, 342);
            this.labelMaxVol.Name = "labelMaxVol";
            this.labelMaxVol.Size = new System.Drawing.Size(136, 23);
            this.labelMaxVol.TabIndex = 44;
            this.labelMaxVol.Text = "Current Max Volume is";
            this.labelMaxVol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxMaxVol
            // 
            this.comboBoxMaxVol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaxVol.Items.AddRange(new object[] {
            "=",
            "!=",
            "<",
            "<=",
            ">",
            ">="});
            this.comboBoxMaxVol.Location = new System.Drawing.Point(187, 343);
            this.comboBoxMaxVol.Name = "comboBoxMaxVol";
            this.comboBoxMaxVol.Size = new System.Drawing.Size(56, 21);
            this.comboBoxMaxVol.TabIndex = 27;
            this.comboBoxMaxVol.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // numericUpDownMaxVol
            // 
            this.numericUpDownMaxVol.Location = new System.Drawing.Point(267, 343);
            this.numericUpDownMaxVol.Name = "numericUpDownMaxVol";
            this.numericUpDownMaxVol.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownMaxVol.TabIndex = 28;
            this.numericUpDownMaxVol.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMaxVol.ValueChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // comboBoxMonoSum
            // 
            this.comboBoxMonoSum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMonoSum.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.comboBoxMonoSum.Location = new System.Drawing.Point(244, 375);
            this.comboBoxMonoSum.Name = "comboBoxMonoSum";
            this.comboBoxMonoSum.Size = new System.Drawing.Size(72, 21);
            this.comboBoxMonoSum.TabIndex = 30;
            this.comboBoxMonoSum.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // labelMonoSum
            // 
            this.labelMonoSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMonoSum.Location = new System.Drawing.Point(48, 374);
            this.labelMonoSum.Name = "labelMonoSum";
            this.labelMonoSum.Size = new System.Drawing.Size(195, 23);
            this.labelMonoSum.TabIndex = 45;
            this.labelMonoSum.Text = "Current Mono Summing State is";
            this.labelMonoSum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAudioMode
            // 
            this.labelAudioMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAudioMode.Location = new System.Drawing.Point(48, 406);
            this.labelAudioMode.Name = "labelAudioMode";
            this.labelAudioMode.Size = new System.Drawing.Size(136, 23);
            this.labelAudioMode.TabIndex = 46;
            this.labelAudioMode.Text = "Current Audio Mode is";
            this.labelAudioMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxAudioMode
            // 
            this.comboBoxAudioMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAudioMode.Items.AddRange(new object[] {
            "Bypass",
            "Tone Control",
            "Equalizer"});
            this.comboBoxAudioMode.Location = new System.Drawing.Point(191, 407);
            this.comboBoxAudioMode.Name = "comboBoxAudioMode";
            this.comboBoxAudioMode.Size = new System.Drawing.Size(88, 21);
            this.comboBoxAudioMode.TabIndex = 32;
            this.comboBoxAudioMode.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // comboBoxInputGains
            // 
            this.comboBoxInputGains.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInputGains.Items.AddRange(new object[] {
            "=",
            "!=",
            "<",
            "<=",
            ">",
            ">="});
            this.comboBoxInputGains.Location = new System.Drawing.Point(294, 15);
            this.comboBoxInputGains.Name = "comboBoxInputGains";
            this.comboBoxInputGains.Size = new System.Drawing.Size(56, 21);
            this.comboBoxInputGains.TabIndex = 2;
            this.comboBoxInputGains.SelectedIndexChanged += new System.EventHandler(this.listOutputs_SelectedIndexChanged);
            // 
            // labelInputGainDb
            // 
            this.labelInputGainDb.BackColor = System.Drawing.SystemColors.Window;
            this.labelInputGainDb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelInputGainDb.Location = new System.Drawing.Point(223, 51);
            this.labelInputGainDb.Name = "labelInputGainDb";
            this.labelInputGainDb.Size = new System.Drawing.Size(65, 20);
            this.labelInputGainDb.TabIndex = 36;
            this.labelInputGainDb.Text = "0 dB";
            this.labelInputGainDb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // InputGainTrackBar
            // 
            this.InputGainTrackBar.Location = new System.Drawing.Point(101, 39);
            this.InputGainTrackBar.Maximum = 24;
            this.InputGainTrackBar.Name = "InputGainTrackBar";
            this.InputGainTrackBar.Size = new System.Drawing.Size(116, 45);
            this.InputGainTrackBar.TabIndex = 3;
            this.InputGainTrackBar.TickFrequency = 2;
            this.InputGainTrackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.InputGainTrackBar.Scroll += new System.EventHandler(this.InputGainTrackBar_Scroll);
            // 
            // comboxBoxInputGainNames
            // 
            this.comboxBoxInputGainNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboxBoxInputGainNames.Location = new System.Drawing.Point(121, 15);
            this.comboxBoxInputGainNames.Name = "comboxBoxInputGainNames";
            this.comboxBoxInputGainNames.Size = new System.Drawing.Size(167, 21);
            this.comboxBoxInputGainNames.TabIndex = 1;
            this.comboxBoxInputGainNames.SelectedIndexChanged += new System.EventHandler(this.listOutputs_SelectedIndexChanged);
            // 
            // labelInputGain
            // 
            this.labelInputGain.BackColor = System.Drawing.Color.White;
            this.labelInputGain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelInputGain.Location = new System.Drawing.Point(45, 15);
            this.labelInputGain.Name = "labelInputGain";
            this.labelInputGain.Size = new System.Drawing.Size(76, 20);
            this.labelInputGain.TabIndex = 48;
            this.labelInputGain.Text = "Input Gain";
            this.labelInputGain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radioButtonInput
            // 
            this.radioButtonInput.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonInput.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonInput.Depress = ((System.Drawing.Image)(resources.GetObject("radioButtonInput.Depress")));
            this.radioButtonInput.Disabled = ((System.Drawing.Image)(resources.GetObject("radioButtonInput.Disabled")));
            this.radioButtonInput.Hover = ((System.Drawing.Image)(resources.GetObject("radioButtonInput.Hover")));
            this.radioButtonInput.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonInput.Image")));
            this.radioButtonInput.Location = new System.Drawing.Point(16, 13);
            this.radioButtonInput.Name = "radioButtonInput";
            this.radioButtonInput.Normal = ((System.Drawing.Image)(resources.GetObject("radioButtonInput.Normal")));
            this.radioButtonInput.Selected = ((System.Drawing.Image)(resources.GetObject("radioButtonInput.Selected")));
            this.radioButtonInput.Size = new System.Drawing.Size(24, 24);
            this.radioButtonInput.State = Quasario.Common.Driver.C4ButtonState.Disabled;
            this.radioButtonInput.Style = Quasario.Common.Driver.C4Style.image;
            this.radioButtonInput.TabIndex = 0;
            this.radioButtonInput.TabStop = true;
            this.radioButtonInput.Tag = "CurrentInputGain_radio";
            this.radioButtonInput.UseVisualStyleBackColor = false;
            this.radioButtonInput.Click += new System.EventHandler(this.SelectionRadioButtons_selected);
            // 
            // radioAudioMode
            // 
            this.radioAudioMode.BackColor = System.Drawing.Color.Transparent;
            this.radioAudioMode.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioAudioMode.Depress = ((System.Drawing.Image)(resources.GetObject("radioAudioMode.Depress")));
            this.radioAudioMode.Disabled = ((System.Drawing.Image)(resources.GetObject("radioAudioMode.Disabled")));
            this.radioAudioMode.Hover = ((System.Drawing.Image)(resources.GetObject("radioAudioMode.Hover")));
            this.radioAudioMode.Image = ((System.Drawing.Image)(resources.GetObject("radioAudioMode.Image")));
            this.radioAudioMode.Location = new System.Drawing.Point(16, 405);
            this.radioAudioMode.Name = "radioAudioMode";
            this.radioAudioMode.Normal = ((System.Drawing.Image)(resources.GetObject("radioAudioMode.Normal")));
            this.radioAudioMode.Selected = ((System.Drawing.Image)(resources.GetObject("radioAudioMode.Selected")));
            this.radioAudioMode.Size = new System.Drawing.Size(24, 24);
            this.radioAudioMode.State = Quasario.Common.Driver.C4ButtonState.Disabled;
            this.radioAudioMode.Style = Quasario.Common.Driver.C4Style.image;
            this.radioAudioMode.TabIndex = 31;
            this.radioAudioMode.Tag = "CurrentAudioMode_radio";
            this.radioAudioMode.UseVisualStyleBackColor = false;
            this.radioAudioMode.Click += new System.EventHandler(this.SelectionRadioButtons_selected);
            // 
            // radioMonoSum
            // 
            this.radioMonoSum.BackColor = System.Drawing.Color.Transparent;
            this.radioMonoSum.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioMonoSum.Depress = ((System.Drawing.Image)(resources.GetObject("radioMonoSum.Depress")));
            this.radioMonoSum.Disabled = ((System.Drawing.Image)(resources.GetObject("radioMonoSum.Disabled")));
            this.radioMonoSum.Hover = ((System.Drawing.Image)(resources.GetObject("radioMonoSum.Hover")));
            this.radioMonoSum.Image = ((System.Drawing.Image)(resources.GetObject("radioMonoSum.Image")));
            this.radioMonoSum.Location = new System.Drawing.Point(16, 373);
            this.radioMonoSum.Name = "radioMonoSum";
            this.radioMonoSum.Normal = ((System.Drawing.Image)(resources.GetObject("radioMonoSum.Normal")));
            this.radioMonoSum.Selected = ((System.Drawing.Image)(resources.GetObject("radioMonoSum.Selected")));
            this.radioMonoSum.Size = new System.Drawing.Size(24, 24);
            this.radioMonoSum.State = Quasario.Common.Driver.C4ButtonState.Disabled;
            this.radioMonoSum.Style = Quasario.Common.Driver.C4Style.image;
            this.radioMonoSum.TabIndex = 29;
            this.radioMonoSum.Tag = "CurrentMonoSum_radio";
            this.radioMonoSum.UseVisualStyleBackColor = false;
            this.radioMonoSum.Click += new System.EventHandler(this.SelectionRadioButtons_selected);
            // 
            // radioMaxVol
            // 
            this.radioMaxVol.BackColor = System.Drawing.Color.Transparent;
            this.radioMaxVol.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioMaxVol.Depress = ((System.Drawing.Image)(resources.GetObject("radioMaxVol.Depress")));
            this.radioMaxVol.Disabled = ((System.Drawing.Image)(resources.GetObject("radioMaxVol.Disabled")));
            this.radioMaxVol.Hover = ((System.Drawing.Image)(resources.GetObject("radioMaxVol.Hover")));
            this.radioMaxVol.Image = ((System.Drawing.Image)(resources.GetObject("radioMaxVol.Image")));
            this.radioMaxVol.Location = new System.Drawing.Point(16, 341);
            this.radioMaxVol.Name = "radioMaxVol";
            this.radioMaxVol.Normal = ((System.Drawing.Image)(resources.GetObject("radioMaxVol.Normal")));
            this.radioMaxVol.Selected = ((System.Drawing.Image)(resources.GetObject("radioMaxVol.Selected")));
            this.radioMaxVol.Size = new System.Drawing.Size(24, 24);
            this.radioMaxVol.State = Quasario.Common.Driver.C4ButtonState.Disabled;
            this.radioMaxVol.Style = Quasario.Common.Driver.C4Style.image;
            this.radioMaxVol.TabIndex = 26;
            this.radioMaxVol.Tag = "CurrentMaxVol_radio";
            this.radioMaxVol.UseVisualStyleBackColor = false;
            this.radioMaxVol.Click += new System.EventHandler(this.SelectionRadioButtons_selected);
            // 
            // radioEQPreset
            // 
            this.radioEQPreset.BackColor = System.Drawing.Color.Transparent;
            this.radioEQPreset.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioEQPreset.Depress = ((System.Drawing.Image)(resources.GetObject("radioEQPreset.Depress")));
            this.radioEQPreset.Disabled = ((System.Drawing.Image)(resources.GetObject("radioEQPreset.Disabled")));
            this.radioEQPreset.Hover = ((System.Drawing.Image)(resources.GetObject("radioEQPreset.Hover")));
            this.radioEQPreset.Image = ((System.Drawing.Image)(resources.GetObject("radioEQPreset.Image")));
            this.radioEQPreset.Location = new System.Drawing.Point(16, 437);
            this.radioEQPreset.Name = "radioEQPreset";
            this.radioEQPreset.Normal = ((System.Drawing.Image)(resources.GetObject("radioEQPreset.Normal")));
            this.radioEQPreset.Selected = ((System.Drawing.Image)(resources.GetObject("radioEQPreset.Selected")));
            this.radioEQPreset.Size = new System.Drawing.Size(24, 24);
            this.radioEQPreset.State = Quasario.Common.Driver.C4ButtonState.Disabled;
            this.radioEQPreset.Style = Quasario.Common.Driver.C4Style.image;
            this.radioEQPreset.TabIndex = 33;
            this.radioEQPreset.TabStop = true;
            this.radioEQPreset.Tag = "CurrEQPreset_radio";
            this.radioEQPreset.UseVisualStyleBackColor = false;
            this.radioEQPreset.Click += new System.EventHandler(this.SelectionRadioButtons_selected);
            // 
            // radioMute
            // 
            this.radioMute.BackColor = System.Drawing.Color.Transparent;
            this.radioMute.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioMute.Depress = ((System.Drawing.Image)(resources.GetObject("radioMute.Depress")));
            this.radioMute.Disabled = ((System.Drawing.Image)(resources.GetObject("radioMute.Disabled")));
            this.radioMute.Hover = ((System.Drawing.Image)(resources.GetObject("radioMute.Hover")));
            this.radioMute.Image = ((System.Drawing.Image)(resources.GetObject("radioMute.Image")));
            this.radioMute.Location = new System.Drawing.Point(16, 309);
            this.radioMute.Name = "radioMute";
            this.radioMute.Normal = ((System.Drawing.Image)(resources.GetObject("radioMute.Normal")));
            this.radioMute.Selected = ((System.Drawing.Image)(resources.GetObject("radioMute.Selected")));
            this.radioMute.Size = new System.Drawing.Size(24, 24);
            this.radioMute.State = Quasario.Common.Driver.C4ButtonState.Disabled;
            this.radioMute.Style = Quasario.Common.Driver.C4Style.image;
            this.radioMute.TabIndex = 24;
            this.radioMute.Tag = "CurrentMute_radio";
            this.radioMute.UseVisualStyleBackColor = false;
            this.radioMute.Click += new System.EventHandler(this.SelectionRadioButtons_selected);
            // 
            // radioInput
            // 
            this.radioInput.BackColor = System.Drawing.Color.Transparent;
            this.radioInput.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioInput.Depress = ((System.Drawing.Image)(resources.GetObject("radioInput.Depress")));
            this.radioInput.Disabled = ((System.Drawing.Image)(resources.GetObject("radioInput.Disabled")));
            this.radioInput.Hover = ((System.Drawing.Image)(resources.GetObject("radioInput.Hover")));
            this.radioInput.Image = ((System.Drawing.Image)(resources.GetObject("radioInput.Image")));
            this.radioInput.Location = new System.Drawing.Point(16, 117);
            this.radioInput.Name = "radioInput";
            this.radioInput.Normal = ((System.Drawing.Image)(resources.GetObject("radioInput.Normal")));
            this.radioInput.Selected = ((System.Drawing.Image)(resources.GetObject("radioInput.Selected")));
            this.radioInput.Size = new System.Drawing.Size(24, 24);
            this.radioInput.State = Quasario.Common.Driver.C4ButtonState.Disabled;
            this.radioInput.Style = Quasario.Common.Driver.C4Style.image;
            this.radioInput.TabIndex = 7;
            this.radioInput.Tag = "CurrentInput_radio";
            this.radioInput.UseVisualStyleBackColor = false;
            this.radioInput.Click += new System.EventHandler(this.SelectionRadioButtons_selected);
            // 
            // radioVolume
            // 
            this.radioVolume.BackColor = System.Drawing.Color.Transparent;
            this.radioVolume.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioVolume.Depress = ((System.Drawing.Image)(resources.GetObject("radioVolume.Depress")));
            this.radioVolume.Disabled = ((System.Drawing.Image)(resources.GetObject("radioVolume.Disabled")));
            this.radioVolume.Hover = ((System.Drawing.Image)(resources.GetObject("radioVolume.Hover")));
            this.radioVolume.Image = ((System.Drawing.Image)(resources.GetObject("radioVolume.Image")));
            this.radioVolume.Location = new System.Drawing.Point(16, 149);
            this.radioVolume.Name = "radioVolume";
            this.radioVolume.Normal = ((System.Drawing.Image)(resources.GetObject("radioVolume.Normal")));
            this.radioVolume.Selected = ((System.Drawing.Image)(resources.GetObject("radioVolume.Selected")));
            this.radioVolume.Size = new System.Drawing.Size(24, 24);
            this.radioVolume.State = Quasario.Common.Driver.C4ButtonState.Disabled;
            this.radioVolume.Style = Quasario.Common.Driver.C4Style.image;
            this.radioVolume.TabIndex = 10;
            this.radioVolume.Tag = "CurrentVolume_radio";
            this.radioVolume.UseVisualStyleBackColor = false;
            this.radioVolume.Click += new System.EventHandler(this.SelectionRadioButtons_selected);
            // 
            // radioTreble
            // 
            this.radioTreble.BackColor = System.Drawing.Color.Transparent;
            this.radioTreble.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioTreble.Depress = ((System.Drawing.Image)(resources.GetObject("radioTreble.Depress")));
            this.radioTreble.Disabled = ((System.Drawing.Image)(resources.GetObject("radioTreble.Disabled")));
            this.radioTreble.Hover = ((System.Drawing.Image)(resources.GetObject("radioTreble.Hover")));
            this.radioTreble.Image = ((System.Drawing.Image)(resources.GetObject("radioTreble.Image")));
            this.radioTreble.Location = new System.Drawing.Point(16, 181);
            this.radioTreble.Name = "radioTreble";
            this.radioTreble.Normal = ((System.Drawing.Image)(resources.GetObject("radioTreble.Normal")));
            this.radioTreble.Selected = ((System.Drawing.Image)(resources.GetObject("radioTreble.Selected")));
            this.radioTreble.Size = new System.Drawing.Size(24, 24);
            this.radioTreble.State = Quasario.Common.Driver.C4ButtonState.Disabled;
            this.radioTreble.Style = Quasario.Common.Driver.C4Style.image;
            this.radioTreble.TabIndex = 13;
            this.radioTreble.Tag = "CurrentTreble_radio";
            this.radioTreble.UseVisualStyleBackColor = false;
            this.radioTreble.Click += new System.EventHandler(this.SelectionRadioButtons_selected);
            // 
            // radioBass
            // 
            this.radioBass.BackColor = System.Drawing.Color.Transparent;
            this.radioBass.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioBass.Depress = ((System.Drawing.Image)(resources.GetObject("radioBass.Depress")));
            this.radioBass.Disabled = ((System.Drawing.Image)(resources.GetObject("radioBass.Disabled")));
            this.radioBass.Hover = ((System.Drawing.Image)(resources.GetObject("radioBass.Hover")));
            this.radioBass.Image = ((System.Drawing.Image)(resources.GetObject("radioBass.Image")));
            this.radioBass.Location = new System.Drawing.Point(16, 213);
            this.radioBass.Name = "radioBass";
            this.radioBass.Normal = ((System.Drawing.Image)(resources.GetObject("radioBass.Normal")));
            this.radioBass.Selected = ((System.Drawing.Image)(resources.GetObject("radioBass.Selected")));
            this.radioBass.Size = new System.Drawing.Size(24, 24);
            this.radioBass.State = Quasario.Common.Driver.C4ButtonState.Disabled;
            this.radioBass.Style = Quasario.Common.Driver.C4Style.image;
            this.radioBass.TabIndex = 16;
            this.radioBass.Tag = "CurrentBass_radio";
            this.radioBass.UseVisualStyleBackColor = false;
            this.radioBass.Click += new System.EventHandler(this.SelectionRadioButtons_selected);
            // 
            // radioBalance
            // 
            this.radioBalance.BackColor = System.Drawing.Color.Transparent;
            this.radioBalance.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioBalance.Depress = ((System.Drawing.Image)(resources.GetObject("radioBalance.Depress")));
            this.radioBalance.Disabled = ((System.Drawing.Image)(resources.GetObject("radioBalance.Disabled")));
            this.radioBalance.Hover = ((System.Drawing.Image)(resources.GetObject("radioBalance.Hover")));
            this.radioBalance.Image = ((System.Drawing.Image)(resources.GetObject("radioBalance.Image")));
            this.radioBalance.Location = new System.Drawing.Point(16, 245);
            this.radioBalance.Name = "radioBalance";
            this.radioBalance.Normal = ((System.Drawing.Image)(resources.GetObject("radioBalance.Normal")));
            this.radioBalance.Selected = ((System.Drawing.Image)(resources.GetObject("radioBalance.Selected")));
            this.radioBalance.Size = new System.Drawing.Size(24, 24);
            this.radioBalance.State = Quasario.Common.Driver.C4ButtonState.Disabled;
            this.radioBalance.Style = Quasario.Common.Driver.C4Style.image;
            this.radioBalance.TabIndex = 19;
            this.radioBalance.Tag = "CurrentBalance_radio";
            this.radioBalance.UseVisualStyleBackColor = false;
            this.radioBalance.Click += new System.EventHandler(this.SelectionRadioButtons_selected);
            // 
            // radioLoudness
            // 
            this.radioLoudness.BackColor = System.Drawing.Color.Transparent;
            this.radioLoudness.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioLoudness.Depress = ((System.Drawing.Image)(resources.GetObject("radioLoudness.Depress")));
            this.radioLoudness.Disabled = ((System.Drawing.Image)(resources.GetObject("radioLoudness.Disabled")));
            this.radioLoudness.Hover = ((System.Drawing.Image)(resources.GetObject("radioLoudness.Hover")));
            this.radioLoudness.Image = ((System.Drawing.Image)(resources.GetObject("radioLoudness.Image")));
            this.radioLoudness.Location = new System.Drawing.Point(16, 277);
            this.radioLoudness.Name = "radioLoudness";
            this.radioLoudness.Normal = ((System.Drawing.Image)(resources.GetObject("radioLoudness.Normal")));
            this.radioLoudness.Selected = ((System.Drawing.Image)(resources.GetObject("radioLoudness.Selected")));
            this.radioLoudness.Size = new System.Drawing.Size(24, 24);
            this.radioLoudness.State = Quasario.Common.Driver.C4ButtonState.Disabled;
            this.radioLoudness.Style = Quasario.Common.Driver.C4Style.image;
            this.radioLoudness.TabIndex = 22;
            this.radioLoudness.Tag = "CurrentLoudness_radio";
            this.radioLoudness.UseVisualStyleBackColor = false;
            this.radioLoudness.Click += new System.EventHandler(this.SelectionRadioButtons_selected);
            // 
            // ConditionalsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelInputGain);
            this.Controls.Add(this.comboBoxInputGains);
            this.Controls.Add(this.labelInputGainDb);
            this.Controls.Add(this.InputGainTrackBar);
            this.Controls.Add(this.radioButtonInput);
            this.Controls.Add(this.comboxBoxInputGainNames);
            this.Controls.Add(this.labelAudioMode);
            this.Controls.Add(this.radioAudioMode);
            this.Controls.Add(this.comboBoxAudioMode);
            this.Controls.Add(this.comboBoxMonoSum);
            this.Controls.Add(this.labelMonoSum);
            this.Controls.Add(this.radioMonoSum);
            this.Controls.Add(this.labelMaxVol);
            this.Controls.Add(this.radioMaxVol);
            this.Controls.Add(this.comboBoxMaxVol);
            this.Controls.Add(this.numericUpDownMaxVol);
            this.Controls.Add(this.comboBoxEQPreset);
            this.Controls.Add(this.labelCurrEQPreset);
            this.Controls.Add(this.radioEQPreset);
            this.Controls.Add(this.OutputType_comboBox);
            this.Controls.Add(this.MuteStateCombo);
            this.Controls.Add(this.CurMuteLabel);
            this.Controls.Add(this.radioMute);
            this.Controls.Add(this.LoudnessStateCombo);
            this.Controls.Add(this.CurLoudnessLabel);
            this.Controls.Add(this.CurBalanceLabel);
            this.Controls.Add(this.CurBassLabel);
            this.Controls.Add(this.CurTrebleLable);
            this.Controls.Add(this.CurVolumeLabel);
            this.Controls.Add(this.CurInputLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listOutputs);
            this.Controls.Add(this.radioInput);
            this.Controls.Add(this.condInput);
            this.Controls.Add(this.comboInputs);
            this.Controls.Add(this.radioVolume);
            this.Controls.Add(this.comboVolume);
            this.Controls.Add(this.numericVolume);
            this.Controls.Add(this.radioTreble);
            this.Controls.Add(this.comboTreble);
            this.Controls.Add(this.numericTreble);
            this.Controls.Add(this.radioBass);
            this.Controls.Add(this.comboBass);
            this.Controls.Add(this.numericBass);
            this.Controls.Add(this.radioBalance);
            this.Controls.Add(this.comboBalance);
            this.Controls.Add(this.numericBalance);
            this.Controls.Add(this.radioLoudness);
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size(368, 483);
            this.Load += new System.EventHandler(this.Load_ConditionalsControl);
            ((System.ComponentModel.ISupportInitialize)(this.numericBalance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTreble)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxVol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputGainTrackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

	    /// <summary>
	    /// Raised by Send with the code item type, the If/While text and the conditional's data.
	    /// </summary>
	    public event CodeItemChangedEventHandler CodeItemChanged;

        /// <summary>
        /// Raises CodeItemChanged only when a conditional was built and a handler is subscribed;
        /// otherwise the change is dropped.
        /// </summary>
        void Send(DriverConditional conditional, string text)
        {
            if (conditional != null && CodeItemChanged != null)
                CodeItemChanged(m_type, text, conditional.Data);
        }

        /// <summary>
        /// Builds the display text: "While " for a Conditional item, "If " for any other type,
        /// followed by the conditional's RawDescription.
        /// </summary>
        string Prepend(DriverConditional conditional)
        {
            return (m_type == CodeItemType.Conditional ? "While " : "If ") + conditional.RawDescription;
        }

        /// <summary>
        /// Runs on first display: chooses the starting condition kind, enables each radio button
        /// only when the driver reports the matching capability, then sends the initial condition.
        /// </summary>
        private void Load_ConditionalsControl(object sender, EventArgs e)
        {
            // The gain radio is usable only when the driver uses input gain controls; otherwise
            // the connection radio starts selected.
            radioButtonInput.Enabled = m_driver.UseInputGainControls;
            if(m_driver.UseInputGainControls)
            {
                radioButtonInput.Checked = true;
                m_CurRadioSelection = RadioButtonTypes.RB_INPUTGAIN;

                InputGainTrackBar.TickFrequency = m_driver.InputGainDbSteps;
                // Scales the slider so each dB has InputGainDbSteps positions: with a step count
                // of 2 and a 12 dB maximum the slider runs to 24, and the scroll handler divides
                // by TickFrequency to get back to dB.
                InputGainTrackBar.Maximum = m_driver.InputGainMaxiumum * m_driver.InputGainDbSteps;
                InputGainTrackBar.Minimum = m_driver.InputGainMinimum * m_driver.InputGainDbSteps;
            }
            else
            {
                radioInput.Checked = true;
                m_CurRadioSelection = RadioButtonTypes.RB_CONNECTION;
            }

            // Must follow the assignment of m_CurRadioSelection so that the right control group is
            // the enabled one.
            EnableCurrentItems();
            radioVolume.Enabled = m_driver.HasDiscreteVolumeControl;
            radioTreble.Enabled = m_driver.HasDiscreteBassControl;
            radioBass.Enabled = m_driver.HasDiscreteBassControl;
            radioBalance.Enabled = m_driver.HasDiscreteBalanceControl;
            radioLoudness.Enabled = m_driver.HasDiscreteLoudnessControl;
            radioMute.Enabled = m_driver.HasDiscreteMuteControl;
            radioMaxVol.Enabled = m_driver.HasMaxVolControl;
            radioMonoSum.Enabled = m_driver.HasMonoSumControl;
            radioAudioMode.Enabled = m_driver.HasAudioModeControl;
            radioEQPreset.Enabled = m_driver.HasEqPresetControl;

            // Sends the starting condition; does nothing if the constructor did not finish setup.
            DisplayCurrentConditions();
        }

	    /// <summary>
	    /// Enables the controls of the selected kind only and disables every other group, then
	    /// repaints; with RB_UNKNOWN all groups end up disabled.
	    /// </summary>
	    void EnableCurrentItems()
        {
            EnableInputGainItems(m_CurRadioSelection == RadioButtonTypes.RB_INPUTGAIN);
            EnableInputItems(m_CurRadioSelection == RadioButtonTypes.RB_CONNECTION);
            EnableVolumeItems(m_CurRadioSelection == RadioButtonTypes.RB_VOLUME);
            EnableTrebleItems(m_CurRadioSelection == RadioButtonTypes.RB_TREBLE);
            EnableBassItems(m_CurRadioSelection == RadioButtonTypes.RB_BASS);
            EnableBalanceItems(m_CurRadioSelection == RadioButtonTypes.RB_BALANCE);
            EnableLoudnessItems(m_CurRadioSelection == RadioButtonTypes.RB_LOUDNESS);
            EnableMuteItems(m_CurRadioSelection == RadioButtonTypes.RB_MUTE);
            EnableMaxVolItems(m_CurRadioSelection == RadioButtonTypes.RB_MAXVOLUME);
            EnableMonoSumItems(m_CurRadioSelection == RadioButtonTypes.RB_MONOSUM);
            EnableAudioModeItems(m_CurRadioSelection == RadioButtonTypes.RB_AUDIOMODE);
            EnableEqPresetItems(m_CurRadioSelection == RadioButtonTypes.RB_EQPRESET);

            this.Invalidate();
        }

        void EnableInputGainItems(bool EnableIt)
	    {
            // Even when selected, the gain row stays disabled if the driver reported no inputs.
            EnableIt = EnableIt && comboxBoxInputGainNames.Items.Count > 0;
            labelInputGain.Enabled = EnableIt;
            comboxBoxInputGainNames.Enabled = EnableIt;
            comboBoxInputGains.Enabled = EnableIt;
            InputGainTrackBar.Enabled = EnableIt;
            labelInputGainDb.Enabled = EnableIt;
	    }

        void EnableInputItems(bool EnableIt)
        {
            CurInputLabel.Enabled = EnableIt;
            condInput.Enabled = EnableIt;
            comboInputs.Enabled = EnableIt;
        }

        void EnableVolumeItems(bool EnableIt)
        {
            CurVolumeLabel.Enabled = EnableIt;
            comboVolume.Enabled = EnableIt;
            numericVolume.Enabled = EnableIt;
        }

        void EnableTrebleItems(bool EnableIt)
        {
            CurTrebleLable.Enabled = EnableIt;
            comboTreble.Enabled = EnableIt;
            numericTreble.Enabled = EnableIt;
        }

        void EnableBassItems(bool EnableIt)
        {
            CurBassLabel.Enabled = EnableIt;
            comboBass.Enabled = EnableIt;
            numericBass.Enabled = EnableIt;
        }

        void EnableBalanceItems(bool EnableIt)
        {
            CurBalanceLabel.Enabled = EnableIt;
            comboBalance.Enabled = EnableIt;
            numericBalance.Enabled = EnableIt;
        }

        void EnableLoudnessItems(bool EnableIt)
        {
            CurLoudnessLabel.Enabled = EnableIt;
            LoudnessStateCombo.Enabled = EnableIt;
        }

        void EnableMuteItems(bool EnableIt)
        {
            CurMuteLabel.Enabled = EnableIt;
            MuteStateCombo.Enabled = EnableIt;
        }

	    void EnableMaxVolItems(bool EnableIt)
	    {
            labelMaxVol.Enabled = EnableIt;
            comboBoxMaxVol.Enabled = EnableIt;
            numericUpDownMaxVol.Enabled = EnableIt;
	    }

        void EnableMonoSumItems(bool EnableIt)
        {
            labelMonoSum.Enabled = EnableIt;
            comboBoxMonoSum.Enabled = EnableIt;
        }

	    void EnableAudioModeItems(bool EnableIt)
	    {
            labelAudioMode.Enabled = EnableIt;
            comboBoxAudioMode.Enabled = EnableIt;
	    }

	    void EnableEqPresetItems(bool EnableIt)
	    {
            labelCurrEQPreset.Enabled = EnableIt;
            comboBoxEQPreset.Enabled = EnableIt;
	    }

	    /// <summary>
	    /// Shared Click handler for every radio button; maps the button's Tag string from
	    /// InitializeComponent to a RadioButtonTypes value, so a Tag that matches none of these
	    /// strings falls through to RB_UNKNOWN.
	    /// </summary>
	    void SelectionRadioButtons_selected(object sender, EventArgs e)
	    {
	        RadioButtonTypes newSel = RadioButtonTypes.RB_UNKNOWN;

	        // Each image button's Click is wired here, and the sender is read as a RadioButton to
	        // get its Tag.
	        RadioButton newRadio = sender as RadioButton;

	        if (newRadio.Tag.ToString() == "CurrentInputGain_radio")
	        {
	            newSel = RadioButtonTypes.RB_INPUTGAIN;
	        }
            else if (newRadio.Tag.ToString() == "CurrentInput_radio")
	        {
	            newSel = RadioButtonTypes.RB_CONNECTION;
	        }
            else if (newRadio.Tag.ToString() == "CurrentVolume_radio")
            {
                newSel = RadioButtonTypes.RB_VOLUME;
            }
            else if (newRadio.Tag.ToString() == "CurrentTreble_radio")
            {
                newSel = RadioButtonTypes.RB_TREBLE;
            }
            else if (newRadio.Tag.ToString() == "CurrentBass_radio")
            {
                newSel = RadioButtonTypes.RB_BASS;
            }
            else if (newRadio.Tag.ToString() == "CurrentBalance_radio")
            {
                newSel = RadioButtonTypes.RB_BALANCE;
            }
            else if (newRadio.Tag.ToString() == "CurrentLoudness_radio")
            {
                newSel = RadioButtonTypes.RB_LOUDNESS;
            }
            else if (newRadio.Tag.ToString() == "CurrentMute_radio")
            {
                newSel = RadioButtonTypes.RB_MUTE;
            }
	        else if (newRadio.Tag.ToString() == "CurrentMaxVol_radio")
	        {
	            newSel = RadioButtonTypes.RB_MAXVOLUME;
	        }
	        else if (newRadio.Tag.ToString() == "CurrentMonoSum_radio")
	        {
	            newSel = RadioButtonTypes.RB_MONOSUM;
	        }
	        else if (newRadio.Tag.ToString() == "CurrentAudioMode_radio")
	        {
	            newSel = RadioButtonTypes.RB_AUDIOMODE;
	        }
	        else if (newRadio.Tag.ToString() == "CurrEQPreset_radio")
	        {
	            newSel = RadioButtonTypes.RB_EQPRESET;
	        }

	        // Clicking the kind that is already selected changes nothing, so no duplicate
	        // condition is sent.
	        if (newSel != m_CurRadioSelection)
	        {
	            m_CurRadioSelection = newSel;
	            EnableCurrentItems();
                DisplayCurrentConditions();
	        }
	    }

        /// <summary>
        /// Common change handler: any edit rebuilds and resends the condition.
        /// </summary>
        void ComboState_changed (object sender, EventArgs e)
        {
            DisplayCurrentConditions();
        }

	    /// <summary>
	    /// Maps a comparison combo's index to a Conditional of the requested family. The index
	    /// selects one of the CURRENT_VOLUME_* members, that member's numeric value minus 3 becomes
	    /// an offset, and the offset is added to flavorStartVal. The result depends on each family
	    /// keeping its six comparisons in the same relative order as the volume family, so
	    /// reordering Conditional members changes which condition comes out. An index outside 0 to
	    /// 5 leaves CONDITION_UNKNOWN as the source of the offset.
	    /// </summary>
	    Conditional ProcessNumericConditional(ComboBox numericConditionCombo, Conditional flavorStartVal)
	    {
	        Conditional tempCond = Conditional.CONDITION_UNKNOWN;

	        switch (numericConditionCombo.SelectedIndex)
	        {
	            case 0:
	                tempCond = Conditional.CURRENT_VOLUME_EQ;
	                break;
	            case 1:
	                tempCond = Conditional.CURRENT_VOLUME_NEQ;
	                break;
	            case 2:
	                tempCond = Conditional.CURRENT_VOLUME_LT;
	                break;
	            case 3:
	                tempCond = Conditional.CURRENT_VOLUME_LTE;
	                break;
	            case 4:
	                tempCond = Conditional.CURRENT_VOLUME_GT;
	                break;
                case 5:
                    tempCond = Conditional.CURRENT_VOLUME_GTE;
                    break;
	        }

	        int adjust = (int)tempCond - 3;
            return (Conditional)((int)flavorStartVal + adjust);
	    }

        /// <summary>
        /// Builds the condition for the selected kind from the current controls and sends it. Each
        /// case sets cond and the readable message, plus strVal for LEVEL and inputBindingID for
        /// INPUT where they apply. When cond stays CONDITION_UNKNOWN nothing is sent.
        /// </summary>
        void DisplayCurrentConditions()
        {
            if (m_ReadyToDisplay)
            {
                // Returns without sending when no output is selected, as happens when the driver
                // reported none.
                if (listOutputs.SelectedItem == null)
                {
                    return;
                }

                string curOutput = listOutputs.SelectedItem.ToString();
                Conditional cond = Conditional.CONDITION_UNKNOWN;

                string message = "";

                string strVal = null;
                string strValEven = null;

                // The output is identified to the driver by its audio or video binding ID,
                // following the audio/video choice.
                int outputBindingID = m_UseAudioConnection ? m_driver.GetOutputAudioBinding(listOutputs.SelectedIndex) : m_driver.GetOutputVideoBinding(listOutputs.SelectedIndex);

                if (m_UseAudioConnection == false)
                {
                    m_driver.GetInputVideoBinding(comboInputs.SelectedIndex - 1);
                }
                else
                {
                    m_driver.GetInputAudioBinding(comboInputs.SelectedIndex - 1);
                }

                // Stays 0 for every kind except input gain and connection.
                int inputBindingID = 0;

                switch (m_CurRadioSelection)
                {
                    case RadioButtonTypes.RB_INPUTGAIN:
                    {
                        cond = ProcessNumericConditional(comboBoxInputGains, Conditional.CURRENT_INPUTGAIN_GT);
                        // With no inputs the name is left blank and INPUT stays 0.
                        message = string.Format("NAME Gain on Input {0} Level is ", (comboxBoxInputGainNames.Items.Count > 0) ? comboxBoxInputGainNames.SelectedItem.ToString() : "");
                        message += CompareTypeStrings[comboBoxInputGains.SelectedIndex];
                        // The message shows the value the scroll handler last wrote to the label,
                        // while LEVEL below is recomputed from the slider position itself.
                        message += labelInputGainDb.Text;
						
						// Converts slider position back to dB: with TickFrequency 2, position 7
						// gives 3.5. Invariant culture keeps the decimal point a dot in LEVEL
						// whatever the user's locale.
						float div = InputGainTrackBar.Value;
						div /= (float)InputGainTrackBar.TickFrequency;
                        strVal = div.ToString((IFormatProvider) CultureInfo.InvariantCulture);
                        if(comboxBoxInputGainNames.Items.Count > 0)
                        {
                            inputBindingID = m_driver.GetInputAudioBinding(comboxBoxInputGainNames.SelectedIndex);
                        }
                        break;
                    }
                    case RadioButtonTypes.RB_CONNECTION:
                    {
                        // The message names the chosen input, or the literal Disconnected for
                        // entry 0.
                        strValEven = comboInputs.SelectedItem.ToString();
                        if(m_UseAudioConnection)
                        {
                            // Subtracting 1 undoes the Disconnected entry at index 0, so
                            // Disconnected asks the driver for the binding of input -1.
                            inputBindingID = m_driver.GetInputAudioBinding(comboInputs.SelectedIndex - 1);
                        }
                        else
                        {
                            inputBindingID = m_driver.GetInputVideoBinding(comboInputs.SelectedIndex - 1);
                        }
                        // condInput holds only "=" and "!="; any other index leaves cond unknown
                        // and nothing is sent.
                        switch (condInput.SelectedIndex)
                        {
                            case 0:
                                cond = Conditional.CURRENT_INPUT_EQUAL;
                                message = string.Format("NAME {0} is CONNECTED to {1}", curOutput, strValEven);
                                break;
                            case 1:
                                cond = Conditional.CURRENT_INPUT_NOT_EQUAL;
                                message = string.Format("NAME {0} is NOT CONNECTED to {1}", curOutput, strValEven);
                                break;
                        }
                        break;
                    }
                    case RadioButtonTypes.RB_VOLUME:
                    {
                        // Volume, treble, bass, balance and max volume all follow one pattern: the
                        // family condition comes from the comparison combo, the message words from
                        // CompareTypeStrings, and LEVEL from the numeric box.
                        cond = ProcessNumericConditional(comboVolume, Conditional.CURRENT_VOLUME_GT);
                        message = string.Format("NAME Volume on {0} is ", curOutput);
                        message += CompareTypeStrings[comboVolume.SelectedIndex];
                        message += numericVolume.Value.ToString(); ;
                        // Only LEVEL uses invariant culture; the message uses the current culture,
                        // so a fractional value may show a comma there.
                        strVal = numericVolume.Value.ToString((IFormatProvider) CultureInfo.InvariantCulture);
                        break;
                    }
                    case RadioButtonTypes.RB_TREBLE:
                    {
                        cond = ProcessNumericConditional(comboTreble, Conditional.CURRENT_TREBLE_GT);
                        message = string.Format("NAME Treble Level on {0} is ", curOutput);
                        message += CompareTypeStrings[comboTreble.SelectedIndex];
                        message += numericTreble.Value.ToString(); ;
                        strVal = numericTreble.Value.ToString((IFormatProvider) CultureInfo.InvariantCulture);
                        break;
                    }
                    case RadioButtonTypes.RB_BASS:
                    {
                        cond = ProcessNumericConditional(comboBass, Conditional.CURRENT_BASS_GT);
                        message = string.Format("NAME Bass Level on {0} is ", curOutput);
                        message += CompareTypeStrings[comboBass.SelectedIndex];
                        message += numericBass.Value.ToString(); ;
                        strVal = numericBass.Value.ToString((IFormatProvider) CultureInfo.InvariantCulture);
                        break;
                    }
                    case RadioButtonTypes.RB_BALANCE:
                    {
                        cond = ProcessNumericConditional(comboBalance, Conditional.CURRENT_BALANCE_GT);
                        message = string.Format("NAME Balance Value on {0} is ", curOutput);
                        message += CompareTypeStrings[comboBalance.SelectedIndex];
                        message += numericBalance.Value.ToString(); ;
                        strVal = numericBalance.Value.ToString((IFormatProvider) CultureInfo.InvariantCulture);
                        break;
                    }
                    case RadioButtonTypes.RB_LOUDNESS:
                    {
                        // Index 0 of a state combo is Off; any other index counts as On.
                        if (LoudnessStateCombo.SelectedIndex == 0)
                        {
                            cond = Conditional.LOUDNESS_IS_OFF;
                            message = string.Format("NAME Loudness on {0} is Off", curOutput);
                        }
                        else
                        {
                            cond = Conditional.LOUDNESS_IS_ON;
                            message = string.Format("NAME Loudness on {0} is On", curOutput);
                        }
                        break;
                    }
                    case RadioButtonTypes.RB_MUTE:
                    {
                        if (MuteStateCombo.SelectedIndex == 0)
                        {
                            cond = Conditional.MUTE_IS_OFF;
                            message = string.Format("NAME {0} is NOT Muted", curOutput);
                        }
                        else
                        {
                            cond = Conditional.MUTE_IS_ON;
                            message = string.Format("NAME {0} is Muted", curOutput);
                        }
                        break;
                    }
                    case RadioButtonTypes.RB_MAXVOLUME:
                        {
                            cond = ProcessNumericConditional(comboBoxMaxVol, Conditional.CURRENT_MAXVOL_GT);
                            message = string.Format("NAME Max Volume on {0} is ", curOutput);
                            message += CompareTypeStrings[comboBoxMaxVol.SelectedIndex];
                            message += numericUpDownMaxVol.Value.ToString();
                            strVal = numericUpDownMaxVol.Value.ToString((IFormatProvider) CultureInfo.InvariantCulture);
                            break;
                        }
                    case RadioButtonTypes.RB_MONOSUM:
                        {
                            if (comboBoxMonoSum.SelectedIndex == 0)
                            {
                                cond = Conditional.MONOSUM_IS_OFF;
                                message = string.Format("NAME Mono Sum on {0} is Off", curOutput);
                            }
                            else
                            {
                                cond = Conditional.MONOSUM_IS_ON;
                                message = string.Format("NAME Mono Sum on {0} is On", curOutput);
                            }
                            break;
                        }
                    case RadioButtonTypes.RB_AUDIOMODE:
                        {
                            // The indexes follow the designer list Bypass, Tone Control,
                            // Equalizer.
                            switch (comboBoxAudioMode.SelectedIndex)
                            {
                                case 0:
                                    cond = Conditional.ADUIO_MODE_BYPASS;
                                    message = string.Format("NAME Audio Mode on {0} is set to Bypass", curOutput);
                                    break;
                                case 1:
                                    cond = Conditional.ADUIO_MODE_TONE_CONTROL;
                                    message = string.Format("NAME Audio Mode on {0} is set to Tone Control", curOutput);
                                    break;
                                case 2:
                                    cond = Conditional.ADUIO_MODE_EQ;
                                    message = string.Format("NAME Audio Mode on {0} is set to Equalizer", curOutput);
                                    break;
                            }
                            break;
                        }
                    case RadioButtonTypes.RB_EQPRESET:
                        {
                            cond = Conditional.AUDIO_EQ_PRESET;
                            message = string.Format("NAME Equalizer on {0} is {1}", curOutput, comboBoxEQPreset.SelectedItem.ToString());
                            // LEVEL carries the item's m_origIndex, not its position in the combo.
                            // When the designer's fixed string list is kept, LEVEL carries the
                            // position instead.
                            EQPresetName_Index presetItem = comboBoxEQPreset.SelectedItem as EQPresetName_Index;
                            strVal = (presetItem != null) ? presetItem.m_origIndex.ToString() : comboBoxEQPreset.SelectedIndex.ToString();

                            break;
                        }
                }

                // Parameters are added in a fixed order: OUTPUT, a second OUTPUT computed by the
                // same audio/video rule, INPUT, then LEVEL when the kind has a value; the
                // connection, on/off and mode kinds send no LEVEL.
                if (cond != Conditional.CONDITION_UNKNOWN)
                {
                    // The Conditional member's name is passed as both the first and third
                    // constructor arguments, with the message between them.
                    DriverConditional driverConditional = new DriverConditional(cond.ToString(), message, cond.ToString());
                    driverConditional.AddStaticParameter("OUTPUT", "INTEGER", outputBindingID.ToString());

                    int compOutputBindingID = 0;
                    if (m_UseAudioConnection)
                    {
                        compOutputBindingID = m_driver.GetOutputAudioBinding(listOutputs.SelectedIndex);
                    }
                    else
                    {
                        compOutputBindingID = m_driver.GetOutputVideoBinding(listOutputs.SelectedIndex);
                    }

                    driverConditional.AddStaticParameter("OUTPUT", "INTEGER", compOutputBindingID.ToString());

                    driverConditional.AddStaticParameter("INPUT", "INTEGER", inputBindingID.ToString());

                    if (strVal != null)
                    {
                        driverConditional.AddStaticParameter("LEVEL", "INTEGER", strVal);
                    }

                    // The sent text is the If/While prefix followed by the conditional's
                    // RawDescription.
                    Send(driverConditional, Prepend(driverConditional));
                }
            }
        }

        /// <summary>
        /// Switches between audio and video bindings and resends the condition; index 0 is Audio.
        /// </summary>
        private void OutputType_combo_IndexChanged(object sender, EventArgs e)
        {
            m_UseAudioConnection = (OutputType_comboBox.SelectedIndex == 0);

            DisplayCurrentConditions();
        }

        /// <summary>
        /// Also wired to both input-gain combos; it only forwards to the common handler.
        /// </summary>
        private void listOutputs_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboState_changed(sender, e);
        }

        /// <summary>
        /// Forwards to the common handler.
        /// </summary>
        private void cmbInputs_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboState_changed(sender, e);
        }

        /// <summary>
        /// Updates the dB readout from the slider position and resends the condition; the label
        /// text uses the current culture's number format, unlike LEVEL.
        /// </summary>
        private void InputGainTrackBar_Scroll(object sender, EventArgs e)
        {
			float div = InputGainTrackBar.Value;
			div /= (float)InputGainTrackBar.TickFrequency;
            labelInputGainDb.Text = div.ToString();
            ComboState_changed(sender, e);
        }
	}
}
