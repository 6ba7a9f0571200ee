/*
 * Builds If/While conditions for a code editor from the state of an audio driver. The user clicks
 * one of twelve C4Button selectors; the matching widgets are enabled and all others disabled, and
 * each later edit rebuilds a DriverConditional and raises CodeItemChanged. The driver-taking
 * constructor fills the input, output and EQ preset lists and sets default selections, and
 * m_ReadyToDisplay stops the change events those selections fire from emitting anything early.
 * Selection state is split between m_CurRadioSelection (the button) and m_CurrentRadioChoice (the
 * enum), which the click handler keeps in step. DisplayCurrentConditions maps the chosen operator
 * index to a Conditional value, writes a readable description, attaches OUTPUT, INPUT and an
 * optional LEVEL parameter, and passes the result to Send.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver.Controller;

namespace quasario_trident1
{
	/// <summary>
	/// Editor panel for one condition code item; m_type decides whether the emitted text starts
	/// with If or While.
	/// </summary>
	public class ConditionalsControl : UserControl, ICodeItemControl
	{
		/// <summary>
		/// Leaves m_driver null and the lists empty. m_ReadyToDisplay stays false, so
		/// DisplayCurrentConditions always returns before building anything.
		/// </summary>
		public ConditionalsControl()
		{
			m_driver = null;
			m_type = CodeItemType.DEFAULT;
			m_ReadyToDisplay = false;

			// (e) This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}



		/// <summary>
		/// Lists are filled only when the driver reports HasBeenInitialized. Otherwise the control
		/// stays empty and m_ReadyToDisplay stays false, so no condition is ever emitted.
		/// </summary>
		public ConditionalsControl(Driver driver, CodeItemType type)
		{
			m_driver = driver;
			m_type = type;

			// Cleared before the SelectedIndex assignments below because each of them fires
			// ComboState_changed; the flag makes DisplayCurrentConditions return at once until
			// every list is built.
			m_ReadyToDisplay = false;

			// (e) This call is required by the Windows.Forms Designer.
			InitializeComponent();

			if (m_driver.HasBeenInitialized == true)
			{
				string strTemp;

				this.listOutputs.ResetText();

				// Inputs and outputs are listed in driver index order, so a combo index doubles as
				// the driver index later passed to GetOutputAudioBinding and GetInputAudioBinding.
				for (Int16 j = 0; j < m_driver.AudioOutputCount; j++)
				{
					strTemp = m_driver.GetAudioOutputName(j);

					this.listOutputs.Items.Add(strTemp);

				}

				this.comboInputs.ResetText();

				for (Int16 j = 0; j < m_driver.AudioInputCount; j++)
				{
					strTemp = m_driver.GetInputName(j);
					AudioInputFlags iFlags = m_driver.GetAudioInputFlags(j);

					this.comboInputs.Items.Add(strTemp);

					// Only inputs whose flags include FAV_DIN_INPUT are offered for the input gain
					// condition.
					if ((iFlags & AudioInputFlags.FAV_DIN_INPUT) == AudioInputFlags.FAV_DIN_INPUT)
					{
						comboBoxGainInput.Items.Add(strTemp);
					}
				}

				// Needs at least one input, since setting SelectedIndex 0 on an empty ComboBox
				// throws ArgumentOutOfRangeException.
				this.comboInputs.SelectedIndex = 0;

				this.LoudnessStateCombo.SelectedIndex = 0;
				this.MuteStateCombo.SelectedIndex = 0;
				this.comboBoxMonoSum.SelectedIndex = 0;
				this.condInput.SelectedIndex = 0;
				this.comboVolume.SelectedIndex = 0;
				this.comboTreble.SelectedIndex = 0;
				this.comboBass.SelectedIndex = 0;
				this.comboBalance.SelectedIndex = 0;

				// The value lists hold 49 entries from -12 to 12 in steps of 0.5, so index 24 is
				// "0" (-12 + 24 × 0.5 = 0).
				this.comboBoxTreble.SelectedIndex = 24;
				this.comboBoxBass.SelectedIndex = 24;
				this.comboBoxBalance.SelectedIndex = 24;

				// This throws when no input has the FAV_DIN_INPUT flag, because
				// comboBoxGainInput is then empty.
				this.comboBoxGainInput.SelectedIndex = 0;
				this.comboBoxGain.SelectedIndex = 0;

				this.comboBoxCrossoverFreq.SelectedIndex = 0;
				this.comboBoxCrossoverCond.SelectedIndex = 0;

				this.comboBoxEQPresetCond.SelectedIndex = 0;

				this.comboBoxMaxVol.SelectedIndex = 0;

				// Same 49-entry dB list as treble, bass and balance, so index 24 again starts
				// input gain at "0".
				this.comboBoxInputGain.SelectedIndex = 24;

				// Overrides the designer value of 1 so the volume condition starts at 0.
				this.numericVolume.Value = 0;

				// Set before the EQ list is filled and before an output is chosen. Nothing is
				// emitted yet because m_CurRadioSelection stays null until a selector button is
				// clicked.
				m_ReadyToDisplay = true;

				// get our eq presets
				List<ControllerBase.eqPreset> presets = this.m_driver.GetEqPresets();
				// The EQ list order is fixed: every "default" preset name, then NUM_CUSTOM_EQS
				// "Custom n" placeholders, then the "c4i" presets.
				// listOutputs_SelectedIndexChanged overwrites entries by position from
				// CUSTOM_EQ_LIST_POSITION_INDEX_START, so it hits the placeholders only when
				// exactly five default presets come first.
				foreach (ControllerBase.eqPreset preset in presets)
				{
					if (preset.Type == "default")
					{
						this.comboBoxEQPreset.Items.Add(preset.EqName);
					}
				}

				// put in our custom eqs
				for (int iCustom = 0; iCustom < ControllerBase.EaDspInfo.NUM_CUSTOM_EQS; iCustom++)
				{
					this.comboBoxEQPreset.Items.Add("Custom " + iCustom);
				}

				foreach (ControllerBase.eqPreset preset in presets)
				{
					if (preset.Type == "c4i")
					{
						// Added as eqPreset objects rather than names so DisplayCurrentConditions
						// can read OriginalIndex from the selected item.
						this.comboBoxEQPreset.Items.Add(preset);
					}
				}

				// The EQ list must be complete before listOutputs gets an index, because that
				// selection fires listOutputs_SelectedIndexChanged, which writes into the custom
				// EQ slots by position.
				this.comboBoxEQPreset.SelectedIndex = 0;

				// Select the first output
				if (m_driver.AudioOutputCount > 0)
					this.listOutputs.SelectedIndex = 0;
			}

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

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private Quasario.Common.Driver.C4Button radioLoudness;
		private Quasario.Common.Driver.C4Button radioBalance;
		private System.Windows.Forms.ComboBox comboBalance;
		private Quasario.Common.Driver.C4Button radioBass;
		private System.Windows.Forms.ComboBox comboBass;
		private Quasario.Common.Driver.C4Button radioTreble;
		private System.Windows.Forms.ComboBox comboTreble;
		private System.Windows.Forms.ComboBox condInput;
		private Quasario.Common.Driver.C4Button radioCurrInput;
		private System.Windows.Forms.ComboBox comboInputs;
		private Quasario.Common.Driver.C4Button radioVolume;
		/// <summary>
		/// Minimum and Maximum are not set in the designer, so the NumericUpDown defaults of 0 to
		/// 100 bound the volume sent as LEVEL.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericVolume;
		private System.Windows.Forms.ComboBox comboVolume;
		private System.Windows.Forms.Label CurInputLabel;
		private System.Windows.Forms.Label CurVolumeLabel;
		private System.Windows.Forms.Label CurTrebleLable;
		private System.Windows.Forms.Label CurBassLabel;
		private System.Windows.Forms.Label CurBalanceLabel;
		private System.Windows.Forms.Label CurLoudnessLabel;
		private System.Windows.Forms.ComboBox LoudnessStateCombo;
		private Quasario.Common.Driver.C4Button radioMute;
		private System.Windows.Forms.Label CurMuteLabel;
		private System.Windows.Forms.ComboBox MuteStateCombo;
		private System.Windows.Forms.GroupBox grpOutput;
		private System.Windows.Forms.ComboBox listOutputs;
		private System.Windows.Forms.Label labelInputGain;
		private Quasario.Common.Driver.C4Button radioInputGain;
		private System.Windows.Forms.ComboBox comboBoxGain;
		/// <summary>
		/// Holds only the inputs flagged FAV_DIN_INPUT, so its indexes can differ from those of
		/// comboInputs; DisplayCurrentConditions maps back to comboInputs by item.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxGainInput;
		private System.Windows.Forms.Label labelCurrMaxVol;
		private Quasario.Common.Driver.C4Button radioMaxVolume;
		private System.Windows.Forms.ComboBox comboBoxMaxVol;
		private System.Windows.Forms.NumericUpDown numericUpDownMaxVol;
		private System.Windows.Forms.ComboBox comboBoxMonoSum;
		private System.Windows.Forms.Label labelCurrMonoSum;
		private Quasario.Common.Driver.C4Button radioMonoSum;
		private System.Windows.Forms.ComboBox comboBoxCrossoverFreq;
		private System.Windows.Forms.Label labelCurrCrossoverFreq;
		private Quasario.Common.Driver.C4Button radioCrossoverFreq;
		/// <summary>
		/// Mixes plain string items and eqPreset objects; the item's type decides how the LEVEL
		/// index is derived.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxEQPreset;
		private System.Windows.Forms.Label labelCurrEQPreset;
		private Quasario.Common.Driver.C4Button radioEQPreset;
		private System.Windows.Forms.ComboBox comboBoxTreble;
		private System.Windows.Forms.ComboBox comboBoxBass;
		private System.Windows.Forms.ComboBox comboBoxBalance;
		private System.Windows.Forms.ComboBox comboBoxCrossoverCond;
		private System.Windows.Forms.ComboBox comboBoxEQPresetCond;
		private System.Windows.Forms.ComboBox comboBoxInputGain;

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConditionalsControl));
            this.comboBalance = new System.Windows.Forms.ComboBox();
            this.comboBass = new System.Windows.Forms.ComboBox();
            this.comboTreble = new System.Windows.Forms.ComboBox();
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
            this.grpOutput = new System.Windows.Forms.GroupBox();
            this.listOutputs = new System.Windows.Forms.ComboBox();
            this.labelInputGain = new System.Windows.Forms.Label();
            this.comboBoxGain = new System.Windows.Forms.ComboBox();
            this.comboBoxGainInput = new System.Windows.Forms.ComboBox();
            this.labelCurrMaxVol = new System.Windows.Forms.Label();
            this.comboBoxMaxVol = new System.Windows.Forms.ComboBox();
            this.numericUpDownMaxVol = new System.Windows.Forms.NumericUpDown();
            this.comboBoxMonoSum = new System.Windows.Forms.ComboBox();
            this.labelCurrMonoSum = new System.Windows.Forms.Label();
            this.comboBoxCrossoverFreq = new System.Windows.Forms.ComboBox();
            this.labelCurrCrossoverFreq = new System.Windows.Forms.Label();
            this.comboBoxEQPreset = new System.Windows.Forms.ComboBox();
            this.labelCurrEQPreset = new System.Windows.Forms.Label();
            this.comboBoxTreble = new System.Windows.Forms.ComboBox();
            this.comboBoxBass = new System.Windows.Forms.ComboBox();
            this.comboBoxBalance = new System.Windows.Forms.ComboBox();
            this.comboBoxCrossoverCond = new System.Windows.Forms.ComboBox();
            this.comboBoxEQPresetCond = new System.Windows.Forms.ComboBox();
            this.comboBoxInputGain = new System.Windows.Forms.ComboBox();
            this.radioEQPreset = new Quasario.Common.Driver.C4Button();
            this.radioCrossoverFreq = new Quasario.Common.Driver.C4Button();
            this.radioMonoSum = new Quasario.Common.Driver.C4Button();
            this.radioMaxVolume = new Quasario.Common.Driver.C4Button();
            this.radioInputGain = new Quasario.Common.Driver.C4Button();
            this.radioMute = new Quasario.Common.Driver.C4Button();
            this.radioCurrInput = new Quasario.Common.Driver.C4Button();
            this.radioVolume = new Quasario.Common.Driver.C4Button();
            this.radioTreble = new Quasario.Common.Driver.C4Button();
            this.radioBass = new Quasario.Common.Driver.C4Button();
            this.radioBalance = new Quasario.Common.Driver.C4Button();
            this.radioLoudness = new Quasario.Common.Driver.C4Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericVolume)).BeginInit();
            this.grpOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxVol)).BeginInit();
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
            this.comboBalance.Location = new System.Drawing.Point(171, 204);
            this.comboBalance.Name = "comboBalance";
            this.comboBalance.Size = new System.Drawing.Size(56, 21);
            this.comboBalance.TabIndex = 161;
            this.comboBalance.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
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
            this.comboBass.Location = new System.Drawing.Point(171, 142);
            this.comboBass.Name = "comboBass";
            this.comboBass.Size = new System.Drawing.Size(56, 21);
            this.comboBass.TabIndex = 141;
            this.comboBass.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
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
            this.comboTreble.Location = new System.Drawing.Point(171, 173);
            this.comboTreble.Name = "comboTreble";
            this.comboTreble.Size = new System.Drawing.Size(56, 21);
            this.comboTreble.TabIndex = 151;
            this.comboTreble.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // condInput
            // 
            this.condInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.condInput.Items.AddRange(new object[] {
            "=",
            "!="});
            this.condInput.Location = new System.Drawing.Point(163, 12);
            this.condInput.Name = "condInput";
            this.condInput.Size = new System.Drawing.Size(40, 21);
            this.condInput.TabIndex = 101;
            this.condInput.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // comboInputs
            // 
            this.comboInputs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboInputs.Location = new System.Drawing.Point(214, 12);
            this.comboInputs.Name = "comboInputs";
            this.comboInputs.Size = new System.Drawing.Size(112, 21);
            this.comboInputs.TabIndex = 102;
            this.comboInputs.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // numericVolume
            // 
            this.numericVolume.Location = new System.Drawing.Point(246, 111);
            this.numericVolume.Name = "numericVolume";
            this.numericVolume.Size = new System.Drawing.Size(56, 20);
            this.numericVolume.TabIndex = 132;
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
            this.comboVolume.Location = new System.Drawing.Point(171, 111);
            this.comboVolume.Name = "comboVolume";
            this.comboVolume.Size = new System.Drawing.Size(56, 21);
            this.comboVolume.TabIndex = 131;
            this.comboVolume.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // CurInputLabel
            // 
            this.CurInputLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurInputLabel.Location = new System.Drawing.Point(50, 11);
            this.CurInputLabel.Name = "CurInputLabel";
            this.CurInputLabel.Size = new System.Drawing.Size(110, 23);
            this.CurInputLabel.TabIndex = 124;
            this.CurInputLabel.Text = "Current Input is";
            this.CurInputLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CurVolumeLabel
            // 
            this.CurVolumeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurVolumeLabel.Location = new System.Drawing.Point(54, 110);
            this.CurVolumeLabel.Name = "CurVolumeLabel";
            this.CurVolumeLabel.Size = new System.Drawing.Size(106, 23);
            this.CurVolumeLabel.TabIndex = 125;
            this.CurVolumeLabel.Text = "Current Volume is";
            this.CurVolumeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CurTrebleLable
            // 
            this.CurTrebleLable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurTrebleLable.Location = new System.Drawing.Point(54, 172);
            this.CurTrebleLable.Name = "CurTrebleLable";
            this.CurTrebleLable.Size = new System.Drawing.Size(100, 23);
            this.CurTrebleLable.TabIndex = 126;
            this.CurTrebleLable.Text = "Current Treble is";
            this.CurTrebleLable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CurBassLabel
            // 
            this.CurBassLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurBassLabel.Location = new System.Drawing.Point(54, 141);
            this.CurBassLabel.Name = "CurBassLabel";
            this.CurBassLabel.Size = new System.Drawing.Size(100, 23);
            this.CurBassLabel.TabIndex = 127;
            this.CurBassLabel.Text = "Current Bass is";
            this.CurBassLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CurBalanceLabel
            // 
            this.CurBalanceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurBalanceLabel.Location = new System.Drawing.Point(54, 203);
            this.CurBalanceLabel.Name = "CurBalanceLabel";
            this.CurBalanceLabel.Size = new System.Drawing.Size(116, 23);
            this.CurBalanceLabel.TabIndex = 128;
            this.CurBalanceLabel.Text = "Current Balance is";
            this.CurBalanceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CurLoudnessLabel
            // 
            this.CurLoudnessLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurLoudnessLabel.Location = new System.Drawing.Point(54, 296);
            this.CurLoudnessLabel.Name = "CurLoudnessLabel";
            this.CurLoudnessLabel.Size = new System.Drawing.Size(168, 23);
            this.CurLoudnessLabel.TabIndex = 129;
            this.CurLoudnessLabel.Text = "Current Loudness State is";
            this.CurLoudnessLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LoudnessStateCombo
            // 
            this.LoudnessStateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LoudnessStateCombo.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.LoudnessStateCombo.Location = new System.Drawing.Point(230, 297);
            this.LoudnessStateCombo.Name = "LoudnessStateCombo";
            this.LoudnessStateCombo.Size = new System.Drawing.Size(72, 21);
            this.LoudnessStateCombo.TabIndex = 191;
            this.LoudnessStateCombo.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // CurMuteLabel
            // 
            this.CurMuteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurMuteLabel.Location = new System.Drawing.Point(54, 234);
            this.CurMuteLabel.Name = "CurMuteLabel";
            this.CurMuteLabel.Size = new System.Drawing.Size(136, 23);
            this.CurMuteLabel.TabIndex = 132;
            this.CurMuteLabel.Text = "Current Mute State is";
            this.CurMuteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MuteStateCombo
            // 
            this.MuteStateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MuteStateCombo.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.MuteStateCombo.Location = new System.Drawing.Point(230, 235);
            this.MuteStateCombo.Name = "MuteStateCombo";
            this.MuteStateCombo.Size = new System.Drawing.Size(72, 21);
            this.MuteStateCombo.TabIndex = 171;
            this.MuteStateCombo.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // grpOutput
            // 
            this.grpOutput.Controls.Add(this.listOutputs);
            this.grpOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpOutput.Location = new System.Drawing.Point(16, 66);
            this.grpOutput.Name = "grpOutput";
            this.grpOutput.Size = new System.Drawing.Size(298, 37);
            this.grpOutput.TabIndex = 134;
            this.grpOutput.TabStop = false;
            this.grpOutput.Text = "Output";
            // 
            // listOutputs
            // 
            this.listOutputs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listOutputs.Location = new System.Drawing.Point(64, 11);
            this.listOutputs.Name = "listOutputs";
            this.listOutputs.Size = new System.Drawing.Size(120, 21);
            this.listOutputs.TabIndex = 120;
            this.listOutputs.SelectedIndexChanged += new System.EventHandler(this.listOutputs_SelectedIndexChanged);
            // 
            // labelInputGain
            // 
            this.labelInputGain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInputGain.Location = new System.Drawing.Point(48, 37);
            this.labelInputGain.Name = "labelInputGain";
            this.labelInputGain.Size = new System.Drawing.Size(50, 23);
            this.labelInputGain.TabIndex = 138;
            this.labelInputGain.Text = "Gain is";
            this.labelInputGain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxGain
            // 
            this.comboBoxGain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGain.Items.AddRange(new object[] {
            "=",
            "!=",
            "<",
            "<=",
            ">",
            ">="});
            this.comboBoxGain.Location = new System.Drawing.Point(228, 38);
            this.comboBoxGain.Name = "comboBoxGain";
            this.comboBoxGain.Size = new System.Drawing.Size(56, 21);
            this.comboBoxGain.TabIndex = 112;
            this.comboBoxGain.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // comboBoxGainInput
            // 
            this.comboBoxGainInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGainInput.Location = new System.Drawing.Point(102, 39);
            this.comboBoxGainInput.Name = "comboBoxGainInput";
            this.comboBoxGainInput.Size = new System.Drawing.Size(120, 21);
            this.comboBoxGainInput.TabIndex = 111;
            this.comboBoxGainInput.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // labelCurrMaxVol
            // 
            this.labelCurrMaxVol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrMaxVol.Location = new System.Drawing.Point(54, 265);
            this.labelCurrMaxVol.Name = "labelCurrMaxVol";
            this.labelCurrMaxVol.Size = new System.Drawing.Size(116, 23);
            this.labelCurrMaxVol.TabIndex = 143;
            this.labelCurrMaxVol.Text = "Current Max Vol is";
            this.labelCurrMaxVol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.comboBoxMaxVol.Location = new System.Drawing.Point(171, 266);
            this.comboBoxMaxVol.Name = "comboBoxMaxVol";
            this.comboBoxMaxVol.Size = new System.Drawing.Size(56, 21);
            this.comboBoxMaxVol.TabIndex = 181;
            this.comboBoxMaxVol.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // numericUpDownMaxVol
            // 
            this.numericUpDownMaxVol.Location = new System.Drawing.Point(246, 266);
            this.numericUpDownMaxVol.Name = "numericUpDownMaxVol";
            this.numericUpDownMaxVol.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownMaxVol.TabIndex = 182;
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
            this.comboBoxMonoSum.Location = new System.Drawing.Point(230, 328);
            this.comboBoxMonoSum.Name = "comboBoxMonoSum";
            this.comboBoxMonoSum.Size = new System.Drawing.Size(72, 21);
            this.comboBoxMonoSum.TabIndex = 201;
            this.comboBoxMonoSum.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // labelCurrMonoSum
            // 
            this.labelCurrMonoSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrMonoSum.Location = new System.Drawing.Point(54, 327);
            this.labelCurrMonoSum.Name = "labelCurrMonoSum";
            this.labelCurrMonoSum.Size = new System.Drawing.Size(168, 23);
            this.labelCurrMonoSum.TabIndex = 145;
            this.labelCurrMonoSum.Text = "Current Mono Sum State is";
            this.labelCurrMonoSum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxCrossoverFreq
            // 
            this.comboBoxCrossoverFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCrossoverFreq.Items.AddRange(new object[] {
            "OFF",
            "80",
            "90",
            "100",
            "110",
            "125",
            "140"});
            this.comboBoxCrossoverFreq.Location = new System.Drawing.Point(262, 359);
            this.comboBoxCrossoverFreq.Name = "comboBoxCrossoverFreq";
            this.comboBoxCrossoverFreq.Size = new System.Drawing.Size(72, 21);
            this.comboBoxCrossoverFreq.TabIndex = 212;
            this.comboBoxCrossoverFreq.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // labelCurrCrossoverFreq
            // 
            this.labelCurrCrossoverFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrCrossoverFreq.Location = new System.Drawing.Point(54, 358);
            this.labelCurrCrossoverFreq.Name = "labelCurrCrossoverFreq";
            this.labelCurrCrossoverFreq.Size = new System.Drawing.Size(152, 23);
            this.labelCurrCrossoverFreq.TabIndex = 148;
            this.labelCurrCrossoverFreq.Text = "Current Crossover Freq is";
            this.labelCurrCrossoverFreq.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxEQPreset
            // 
            this.comboBoxEQPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEQPreset.Location = new System.Drawing.Point(241, 390);
            this.comboBoxEQPreset.Name = "comboBoxEQPreset";
            this.comboBoxEQPreset.Size = new System.Drawing.Size(180, 21);
            this.comboBoxEQPreset.TabIndex = 222;
            this.comboBoxEQPreset.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // labelCurrEQPreset
            // 
            this.labelCurrEQPreset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrEQPreset.Location = new System.Drawing.Point(54, 389);
            this.labelCurrEQPreset.Name = "labelCurrEQPreset";
            this.labelCurrEQPreset.Size = new System.Drawing.Size(128, 23);
            this.labelCurrEQPreset.TabIndex = 151;
            this.labelCurrEQPreset.Text = "Current EQ Preset is";
            this.labelCurrEQPreset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxTreble
            // 
            this.comboBoxTreble.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTreble.Items.AddRange(new object[] {
            "-12",
            "-11.5",
            "-11",
            "-10.5",
            "-10",
            "-9.5",
            "-9",
            "-8.5",
            "-8",
            "-7.5",
            "-7",
            "-6.5",
            "-6",
            "-5.5",
            "-5",
            "-4.5",
            "-4",
            "-3.5",
            "-3",
            "-2.5",
            "-2",
            "-1.5",
            "-1",
            "-.5",
            "0",
            ".5",
            "1",
            "1.5",
            "2",
            "2.5",
            "3",
            "3.5",
            "4",
            "4.5",
            "5",
            "5.5",
            "6",
            "6.5",
            "7",
            "7.5",
            "8",
            "8.5",
            "9",
            "9.5",
            "10",
            "10.5",
            "11",
            "11.5",
            "12"});
            this.comboBoxTreble.Location = new System.Drawing.Point(246, 173);
            this.comboBoxTreble.Name = "comboBoxTreble";
            this.comboBoxTreble.Size = new System.Drawing.Size(72, 21);
            this.comboBoxTreble.TabIndex = 152;
            this.comboBoxTreble.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // comboBoxBass
            // 
            this.comboBoxBass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBass.Items.AddRange(new object[] {
            "-12",
            "-11.5",
            "-11",
            "-10.5",
            "-10",
            "-9.5",
            "-9",
            "-8.5",
            "-8",
            "-7.5",
            "-7",
            "-6.5",
            "-6",
            "-5.5",
            "-5",
            "-4.5",
            "-4",
            "-3.5",
            "-3",
            "-2.5",
            "-2",
            "-1.5",
            "-1",
            "-.5",
            "0",
            ".5",
            "1",
            "1.5",
            "2",
            "2.5",
            "3",
            "3.5",
            "4",
            "4.5",
            "5",
            "5.5",
            "6",
            "6.5",
            "7",
            "7.5",
            "8",
            "8.5",
            "9",
            "9.5",
            "10",
            "10.5",
            "11",
            "11.5",
            "12"});
            this.comboBoxBass.Location = new System.Drawing.Point(246, 142);
            this.comboBoxBass.Name = "comboBoxBass";
            this.comboBoxBass.Size = new System.Drawing.Size(72, 21);
            this.comboBoxBass.TabIndex = 142;
            this.comboBoxBass.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // comboBoxBalance
            // 
            this.comboBoxBalance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBalance.Items.AddRange(new object[] {
            "-12",
            "-11.5",
            "-11",
            "-10.5",
            "-10",
            "-9.5",
            "-9",
            "-8.5",
            "-8",
            "-7.5",
            "-7",
            "-6.5",
            "-6",
            "-5.5",
            "-5",
            "-4.5",
            "-4",
            "-3.5",
            "-3",
            "-2.5",
            "-2",
            "-1.5",
            "-1",
            "-.5",
            "0",
            ".5",
            "1",
            "1.5",
            "2",
            "2.5",
            "3",
            "3.5",
            "4",
            "4.5",
            "5",
            "5.5",
            "6",
            "6.5",
            "7",
            "7.5",
            "8",
            "8.5",
            "9",
            "9.5",
            "10",
            "10.5",
            "11",
            "11.5",
            "12"});
            this.comboBoxBalance.Location = new System.Drawing.Point(246, 204);
            this.comboBoxBalance.Name = "comboBoxBalance";
            this.comboBoxBalance.Size = new System.Drawing.Size(72, 21);
            this.comboBoxBalance.TabIndex = 162;
            this.comboBoxBalance.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // comboBoxCrossoverCond
            // 
            this.comboBoxCrossoverCond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCrossoverCond.Items.AddRange(new object[] {
            "=",
            "!="});
            this.comboBoxCrossoverCond.Location = new System.Drawing.Point(214, 359);
            this.comboBoxCrossoverCond.Name = "comboBoxCrossoverCond";
            this.comboBoxCrossoverCond.Size = new System.Drawing.Size(40, 21);
            this.comboBoxCrossoverCond.TabIndex = 211;
            this.comboBoxCrossoverCond.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // comboBoxEQPresetCond
            // 
            this.comboBoxEQPresetCond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEQPresetCond.Items.AddRange(new object[] {
            "=",
            "!="});
            this.comboBoxEQPresetCond.Location = new System.Drawing.Point(192, 390);
            this.comboBoxEQPresetCond.Name = "comboBoxEQPresetCond";
            this.comboBoxEQPresetCond.Size = new System.Drawing.Size(40, 21);
            this.comboBoxEQPresetCond.TabIndex = 221;
            this.comboBoxEQPresetCond.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // comboBoxInputGain
            // 
            this.comboBoxInputGain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInputGain.Items.AddRange(new object[] {
            "-12",
            "-11.5",
            "-11",
            "-10.5",
            "-10",
            "-9.5",
            "-9",
            "-8.5",
            "-8",
            "-7.5",
            "-7",
            "-6.5",
            "-6",
            "-5.5",
            "-5",
            "-4.5",
            "-4",
            "-3.5",
            "-3",
            "-2.5",
            "-2",
            "-1.5",
            "-1",
            "-.5",
            "0",
            ".5",
            "1",
            "1.5",
            "2",
            "2.5",
            "3",
            "3.5",
            "4",
            "4.5",
            "5",
            "5.5",
            "6",
            "6.5",
            "7",
            "7.5",
            "8",
            "8.5",
            "9",
            "9.5",
            "10",
            "10.5",
            "11",
            "11.5",
            "12"});
            this.comboBoxInputGain.Location = new System.Drawing.Point(290, 39);
            this.comboBoxInputGain.Name = "comboBoxInputGain";
            this.comboBoxInputGain.Size = new System.Drawing.Size(72, 21);
            this.comboBoxInputGain.TabIndex = 113;
            this.comboBoxInputGain.SelectedIndexChanged += new System.EventHandler(this.ComboState_changed);
            // 
            // radioEQPreset
            // 
            this.radioEQPreset.BackColor = System.Drawing.Color.Transparent;
            this.radioEQPreset.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioEQPreset.Depress = ((System.Drawing.Image)(resources.GetObject("radioEQPreset.Depress")));
            this.radioEQPreset.Disabled = ((System.Drawing.Image)(resources.GetObject("radioEQPreset.Disabled")));
            this.radioEQPreset.Hover = ((System.Drawing.Image)(resources.GetObject("radioEQPreset.Hover")));
            this.radioEQPreset.Image = ((System.Drawing.Image)(resources.GetObject("radioEQPreset.Image")));
            this.radioEQPreset.Location = new System.Drawing.Point(22, 388);
            this.radioEQPreset.Name = "radioEQPreset";
            this.radioEQPreset.Normal = ((System.Drawing.Image)(resources.GetObject("radioEQPreset.Normal")));
            this.radioEQPreset.Selected = ((System.Drawing.Image)(resources.GetObject("radioEQPreset.Selected")));
            this.radioEQPreset.Size = new System.Drawing.Size(24, 24);
            this.radioEQPreset.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioEQPreset.Style = Quasario.Common.Driver.C4Style.Bitmap;
            this.radioEQPreset.TabIndex = 220;
            this.radioEQPreset.TabStop = true;
            this.radioEQPreset.Tag = "CurrEQPreset";
            this.radioEQPreset.UseVisualStyleBackColor = false;
            this.radioEQPreset.Click += new System.EventHandler(this.SelectionRadioButtons_selected);
            // 
            // radioCrossoverFreq
            // 
            this.radioCrossoverFreq.BackColor = System.Drawing.Color.Transparent;
            this.radioCrossoverFreq.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioCrossoverFreq.Depress = ((System.Drawing.Image)(resources.GetObject("radioCrossoverFreq.Depress")));
            this.radioCrossoverFreq.Disabled = ((System.Drawing.Image)(resources.GetObject("radioCrossoverFreq.Disabled")));
            this.radioCrossoverFreq.Hover = ((System.Drawing.Image)(resources.GetObject("radioCrossoverFreq.Hover")));
            this.radioCrossoverFreq.Image = ((System.Drawing.Image)(resources.GetObject("radioCrossoverFreq.Image")));
            this.radioCrossoverFreq.Location = new System.Drawing.Point(22, 357);
            this.radioCrossoverFreq.Name = "radioCrossoverFreq";
            this.radioCrossoverFreq.Normal = ((System.Drawing.Image)(resources.GetObject("radioCrossoverFreq.Normal")));
            this.radioCrossoverFreq.Selected = ((System.Drawing.Image)(resources.GetObject("radioCrossoverFreq.Selected")));
            this.radioCrossoverFreq.Size = new System.Drawing.Size(24, 24);
            this.radioCrossoverFreq.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioCrossoverFreq.Style = Quasario.Common.Driver.C4Style.Bitmap;
            this.radioCrossoverFreq.TabIndex = 210;
            this.radioCrossoverFreq.TabStop = true;
            this.radioCrossoverFreq.Tag = "CurrCrossoverFreq";
            this.radioCrossoverFreq.UseVisualStyleBackColor = false;
            this.radioCrossoverFreq.Click += new System.EventHandler(this.SelectionRadioButtons_selected);
            // 
            // radioMonoSum
            // 
            this.radioMonoSum.BackColor = System.Drawing.Color.Transparent;
            this.radioMonoSum.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioMonoSum.Depress = ((System.Drawing.Image)(resources.GetObject("radioMonoSum.Depress")));
            this.radioMonoSum.Disabled = ((System.Drawing.Image)(resources.GetObject("radioMonoSum.Disabled")));
            this.radioMonoSum.Hover = ((System.Drawing.Image)(resources.GetObject("radioMonoSum.Hover")));
            this.radioMonoSum.Image = ((System.Drawing.Image)(resources.GetObject("radioMonoSum.Image")));
            this.radioMonoSum.Location = new System.Drawing.Point(22, 326);
            this.radioMonoSum.Name = "radioMonoSum";
            this.radioMonoSum.Normal = ((System.Drawing.Image)(resources.GetObject("radioMonoSum.Normal")));
            this.radioMonoSum.Selected = ((System.Drawing.Image)(resources.GetObject("radioMonoSum.Selected")));
            this.radioMonoSum.Size = new System.Drawing.Size(24, 24);
            this.radioMonoSum.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioMonoSum.Style = Quasario.Common.Driver.C4Style.Bitmap;
            this.radioMonoSum.TabIndex = 200;
            this.radioMonoSum.TabStop = true;
            this.radioMonoSum.Tag = "CurrMonoSum";
            this.radioMonoSum.UseVisualStyleBackColor = false;
            this.radioMonoSum.Click += new System.EventHandler(this.SelectionRadioButtons_selected);
            // 
            // radioMaxVolume
            // 
            this.radioMaxVolume.BackColor = System.Drawing.Color.Transparent;
            this.radioMaxVolume.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioMaxVolume.Depress = ((System.Drawing.Image)(resources.GetObject("radioMaxVolume.Depress")));
            this.radioMaxVolume.Disabled = ((System.Drawing.Image)(resources.GetObject("radioMaxVolume.Disabled")));
            this.radioMaxVolume.Hover = ((System.Drawing.Image)(resources.GetObject("radioMaxVolume.Hover")));
            this.radioMaxVolume.Image = ((System.Drawing.Image)(resources.GetObject("radioMaxVolume.Image")));
            this.radioMaxVolume.Location = new System.Drawing.Point(22, 264);
            this.radioMaxVolume.Name = "radioMaxVolume";
            this.radioMaxVolume.Normal = ((System.Drawing.Image)(resources.GetObject("radioMaxVolume.Normal")));
            this.radioMaxVolume.Selected = ((System.Drawing.Image)(resources.GetObject("radioMaxVolume.Selected")));
            this.radioMaxVolume.Size = new System.Drawing.Size(24, 24);
            this.radioMaxVolume.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioMaxVolume.Style = Quasario.Common.Driver.C4Style.Bitmap;
            this.radioMaxVolume.TabIndex = 180;
            this.radioMaxVolume.TabStop = true;
            this.radioMaxVolume.Tag = "CurrMaxVol";
            this.radioMaxVolume.UseVisualStyleBackColor = false;
            this.radioMaxVolume.Click += new System.EventHandler(this.SelectionRadioButtons_selected);
            // 
            // radioInputGain
            // 
            this.radioInputGain.BackColor = System.Drawing.Color.Transparent;
            this.radioInputGain.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioInputGain.Depress = ((System.Drawing.Image)(resources.GetObject("radioInputGain.Depress")));
            this.radioInputGain.Disabled = ((System.Drawing.Image)(resources.GetObject("radioInputGain.Disabled")));
            this.radioInputGain.Hover = ((System.Drawing.Image)(resources.GetObject("radioInputGain.Hover")));
            this.radioInputGain.Image = ((System.Drawing.Image)(resources.GetObject("radioInputGain.Image")));
            this.radioInputGain.Location = new System.Drawing.Point(22, 36);
            this.radioInputGain.Name = "radioInputGain";
            this.radioInputGain.Normal = ((System.Drawing.Image)(resources.GetObject("radioInputGain.Normal")));
            this.radioInputGain.Selected = ((System.Drawing.Image)(resources.GetObject("radioInputGain.Selected")));
            this.radioInputGain.Size = new System.Drawing.Size(24, 24);
            this.radioInputGain.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioInputGain.Style = Quasario.Common.Driver.C4Style.Bitmap;
            this.radioInputGain.TabIndex = 110;
            this.radioInputGain.TabStop = true;
            this.radioInputGain.Tag = "CurrInputGain";
            this.radioInputGain.UseVisualStyleBackColor = false;
            this.radioInputGain.Click += new System.EventHandler(this.SelectionRadioButtons_selected);
            // 
            // radioMute
            // 
            this.radioMute.BackColor = System.Drawing.Color.Transparent;
            this.radioMute.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioMute.Depress = ((System.Drawing.Image)(resources.GetObject("radioMute.Depress")));
            this.radioMute.Disabled = ((System.Drawing.Image)(resources.GetObject("radioMute.Disabled")));
            this.radioMute.Hover = ((System.Drawing.Image)(resources.GetObject("radioMute.Hover")));
            this.radioMute.Image = ((System.Drawing.Image)(resources.GetObject("radioMute.Image")));
            this.radioMute.Location = new System.Drawing.Point(22, 233);
            this.radioMute.Name = "radioMute";
            this.radioMute.Normal = ((System.Drawing.Image)(resources.GetObject("radioMute.Normal")));
            this.radioMute.Selected = ((System.Drawing.Image)(resources.GetObject("radioMute.Selected")));
            this.radioMute.Size = new System.Drawing.Size(24, 24);
            this.radioMute.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioMute.Style = Quasario.Common.Driver.C4Style.Bitmap;
            this.radioMute.TabIndex = 170;
            this.radioMute.TabStop = true;
            this.radioMute.Tag = "CurrMute";
            this.radioMute.UseVisualStyleBackColor = false;
            this.radioMute.Click += new System.EventHandler(this.SelectionRadioButtons_selected);
            // 
            // radioCurrInput
            // 
            this.radioCurrInput.BackColor = System.Drawing.Color.Transparent;
            this.radioCurrInput.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioCurrInput.Depress = ((System.Drawing.Image)(resources.GetObject("radioCurrInput.Depress")));
            this.radioCurrInput.Disabled = ((System.Drawing.Image)(resources.GetObject("radioCurrInput.Disabled")));
            this.radioCurrInput.Hover = ((System.Drawing.Image)(resources.GetObject("radioCurrInput.Hover")));
            this.radioCurrInput.Image = ((System.Drawing.Image)(resources.GetObject("radioCurrInput.Image")));
            this.radioCurrInput.Location = new System.Drawing.Point(22, 10);
            this.radioCurrInput.Name = "radioCurrInput";
            this.radioCurrInput.Normal = ((System.Drawing.Image)(resources.GetObject("radioCurrInput.Normal")));
            this.radioCurrInput.Selected = ((System.Drawing.Image)(resources.GetObject("radioCurrInput.Selected")));
            this.radioCurrInput.Size = new System.Drawing.Size(24, 24);
            this.radioCurrInput.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioCurrInput.Style = Quasario.Common.Driver.C4Style.Bitmap;
            this.radioCurrInput.TabIndex = 100;
            this.radioCurrInput.TabStop = true;
            this.radioCurrInput.Tag = "CurrInput";
            this.radioCurrInput.UseVisualStyleBackColor = false;
            this.radioCurrInput.Click += new System.EventHandler(this.SelectionRadioButtons_selected);
            // 
            // radioVolume
            // 
            this.radioVolume.BackColor = System.Drawing.Color.Transparent;
            this.radioVolume.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioVolume.Depress = ((System.Drawing.Image)(resources.GetObject("radioVolume.Depress")));
            this.radioVolume.Disabled = ((System.Drawing.Image)(resources.GetObject("radioVolume.Disabled")));
            this.radioVolume.Hover = ((System.Drawing.Image)(resources.GetObject("radioVolume.Hover")));
            this.radioVolume.Image = ((System.Drawing.Image)(resources.GetObject("radioVolume.Image")));
            this.radioVolume.Location = new System.Drawing.Point(22, 109);
            this.radioVolume.Name = "radioVolume";
            this.radioVolume.Normal = ((System.Drawing.Image)(resources.GetObject("radioVolume.Normal")));
            this.radioVolume.Selected = ((System.Drawing.Image)(resources.GetObject("radioVolume.Selected")));
            this.radioVolume.Size = new System.Drawing.Size(24, 24);
            this.radioVolume.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioVolume.Style = Quasario.Common.Driver.C4Style.Bitmap;
            this.radioVolume.TabIndex = 130;
            this.radioVolume.TabStop = true;
            this.radioVolume.Tag = "CurrVolume";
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
            this.radioTreble.Location = new System.Drawing.Point(22, 171);
            this.radioTreble.Name = "radioTreble";
            this.radioTreble.Normal = ((System.Drawing.Image)(resources.GetObject("radioTreble.Normal")));
            this.radioTreble.Selected = ((System.Drawing.Image)(resources.GetObject("radioTreble.Selected")));
            this.radioTreble.Size = new System.Drawing.Size(24, 24);
            this.radioTreble.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioTreble.Style = Quasario.Common.Driver.C4Style.Bitmap;
            this.radioTreble.TabIndex = 150;
            this.radioTreble.TabStop = true;
            this.radioTreble.Tag = "CurrTreble";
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
            this.radioBass.Location = new System.Drawing.Point(22, 140);
            this.radioBass.Name = "radioBass";
            this.radioBass.Normal = ((System.Drawing.Image)(resources.GetObject("radioBass.Normal")));
            this.radioBass.Selected = ((System.Drawing.Image)(resources.GetObject("radioBass.Selected")));
            this.radioBass.Size = new System.Drawing.Size(24, 24);
            this.radioBass.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioBass.Style = Quasario.Common.Driver.C4Style.Bitmap;
            this.radioBass.TabIndex = 140;
            this.radioBass.TabStop = true;
            this.radioBass.Tag = "CurrBass";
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
            this.radioBalance.Location = new System.Drawing.Point(22, 202);
            this.radioBalance.Name = "radioBalance";
            this.radioBalance.Normal = ((System.Drawing.Image)(resources.GetObject("radioBalance.Normal")));
            this.radioBalance.Selected = ((System.Drawing.Image)(resources.GetObject("radioBalance.Selected")));
            this.radioBalance.Size = new System.Drawing.Size(24, 24);
            this.radioBalance.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioBalance.Style = Quasario.Common.Driver.C4Style.Bitmap;
            this.radioBalance.TabIndex = 160;
            this.radioBalance.TabStop = true;
            this.radioBalance.Tag = "CurrBalance";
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
            this.radioLoudness.Location = new System.Drawing.Point(22, 295);
            this.radioLoudness.Name = "radioLoudness";
            this.radioLoudness.Normal = ((System.Drawing.Image)(resources.GetObject("radioLoudness.Normal")));
            this.radioLoudness.Selected = ((System.Drawing.Image)(resources.GetObject("radioLoudness.Selected")));
            this.radioLoudness.Size = new System.Drawing.Size(24, 24);
            this.radioLoudness.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioLoudness.Style = Quasario.Common.Driver.C4Style.Bitmap;
            this.radioLoudness.TabIndex = 190;
            this.radioLoudness.TabStop = true;
            this.radioLoudness.Tag = "CurrLoudness";
            this.radioLoudness.UseVisualStyleBackColor = false;
            this.radioLoudness.Click += new System.EventHandler(this.SelectionRadioButtons_selected);
            // 
            // ConditionalsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.comboBoxInputGain);
            this.Controls.Add(this.comboBoxEQPresetCond);
            this.Controls.Add(this.comboBoxCrossoverCond);
            this.Controls.Add(this.comboBoxBalance);
            this.Controls.Add(this.comboBoxBass);
            this.Controls.Add(this.comboBoxTreble);
            this.Controls.Add(this.comboBoxEQPreset);
            this.Controls.Add(this.labelCurrEQPreset);
            this.Controls.Add(this.radioEQPreset);
            this.Controls.Add(this.comboBoxCrossoverFreq);
            this.Controls.Add(this.labelCurrCrossoverFreq);
            this.Controls.Add(this.radioCrossoverFreq);
            this.Controls.Add(this.comboBoxMonoSum);
            this.Controls.Add(this.labelCurrMonoSum);
            this.Controls.Add(this.radioMonoSum);
            this.Controls.Add(this.labelCurrMaxVol);
            this.Controls.Add(this.radioMaxVolume);
            this.Controls.Add(this.comboBoxMaxVol);
            this.Controls.Add(this.numericUpDownMaxVol);
            this.Controls.Add(this.comboBoxGainInput);
            this.Controls.Add(this.labelInputGain);
            this.Controls.Add(this.radioInputGain);
            this.Controls.Add(this.comboBoxGain);
            this.Controls.Add(this.grpOutput);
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
            this.Controls.Add(this.radioCurrInput);
            this.Controls.Add(this.condInput);
            this.Controls.Add(this.comboInputs);
            this.Controls.Add(this.radioVolume);
            this.Controls.Add(this.comboVolume);
            this.Controls.Add(this.numericVolume);
            this.Controls.Add(this.radioTreble);
            this.Controls.Add(this.comboTreble);
            this.Controls.Add(this.radioBass);
            this.Controls.Add(this.comboBass);
            this.Controls.Add(this.radioBalance);
            this.Controls.Add(this.comboBalance);
            this.Controls.Add(this.radioLoudness);
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size(481, 443);
            this.Load += new System.EventHandler(this.Load_ConditionalsControl);
            ((System.ComponentModel.ISupportInitialize)(this.numericVolume)).EndInit();
            this.grpOutput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxVol)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Position in comboBoxEQPreset of the first custom EQ entry;
        /// listOutputs_SelectedIndexChanged writes NUM_CUSTOM_EQS entries starting here.
        /// </summary>
        public static int CUSTOM_EQ_LIST_POSITION_INDEX_START = 5;

		/// <summary>
		/// Carries each rebuilt condition to the host: the code item type, the If/While text and
		/// the conditional's Data.
		/// </summary>
		public event CodeItemChangedEventHandler CodeItemChanged;

        /// <summary>
        /// Member names must match the selector buttons' Tag strings exactly, because
        /// SelectionRadioButtons_selected parses the Tag with Enum.Parse. RADIO_CHOICE_INVALID is
        /// 0, the default of m_CurrentRadioChoice, and maps to no button.
        /// </summary>
        private enum RADIO_CHOICE
        {
            RADIO_CHOICE_INVALID = 0,
		    CurrInput,
		    CurrInputGain,
            CurrVolume,
	        CurrTreble,
	        CurrBass,
	        CurrBalance,
	        CurrLoudness,
	        CurrMute,
	        CurrMaxVol,
            CurrMonoSum,
            CurrCrossoverFreq,
            CurrEQPreset
        }

		/// <summary>
		/// Drops the conditional silently when it is null or when CodeItemChanged has no handlers.
		/// </summary>
		private void Send(DriverConditional conditional, string text)
		{
			if (conditional != null && CodeItemChanged != null)
			{
				this.CodeItemChanged(m_type, text, conditional.Data);
			}
		}

		/// <summary>
		/// Indexed by the selected operator combo's index. The six-entry combos use all six texts
		/// and the two-entry ones (=, !=) only the first two, so every operator combo must keep
		/// this item order.
		/// </summary>
		string[] CompareTypeStrings = { "EQUAL to ",
                                          "NOT EQUAL to ",
                                          "LESS than ",
                                          "LESS than or EQUAL to ",
                                          "GREATER than ",
                                          "GREATER than or EQUAL to "};

		/// <summary>
		/// Example: for a WHILE_CONDITIONAL item the text is "While " followed by RawDescription;
		/// any other type gets "If ".
		/// </summary>
		string Prepend(DriverConditional conditional)
		{
			string text = (m_type == CodeItemType.WHILE_CONDITIONAL ? "While " : "If ");
			return text + conditional.RawDescription;
		}

		/// <summary>
		/// The drivers's master declaration.
		/// </summary>
		private readonly Driver m_driver;

		/// <summary>
		/// Selects the prefix in Prepend and is passed unchanged to CodeItemChanged.
		/// </summary>
		private readonly CodeItemType m_type;

		/// <summary>The current selector button </summary>
		private C4Button m_CurRadioSelection;
		/// <summary>
		/// Kept in step with m_CurRadioSelection. The property setter updates this enum and the
		/// button check marks, and the click handler then updates the button field.
		/// </summary>
		private RADIO_CHOICE m_CurrentRadioChoice;

		/// <summary>Are we ready to display our current conditions?</summary>
		bool m_ReadyToDisplay;

        /// <summary>Define our default level value</summary>
        private const int c_DefaultLevelValue = 50;

		// This value will get set for dB values
		private const int c_DefaultDBLevelValue = 0;

		#region Event Handlers

		/// <summary>
		/// m_CurRadioSelection is reset to null here. On load every condition group is therefore
		/// disabled, the output group is enabled, and DisplayCurrentConditions returns without
		/// emitting.
		/// </summary>
		private void Load_ConditionalsControl(object sender, EventArgs e)
		{

			// Config the cur radio button to nothing
			m_CurRadioSelection = null;

			EnableCurrentItems();

			DisplayCurrentConditions();
		}

		/// <summary>
		/// Passes each group's Enable method a comparison with m_CurRadioSelection, so at most one
		/// group is enabled; with no selection every comparison is false.
		/// </summary>
		private void EnableCurrentItems()
		{

			// Current Input and current input Gain radio buttons have no options
			// so lock out the Output GroupBox
			if (m_CurRadioSelection == radioCurrInput ||
				 m_CurRadioSelection == radioInputGain)
			{
				grpOutput.Enabled = false;
			}
			else
			{
				grpOutput.Enabled = true;
			}

			// Enable the items that are used for the option selected
			// Current Input
			EnableInputItems((m_CurRadioSelection == radioCurrInput));
			EnableInputGainItems((m_CurRadioSelection == radioInputGain));
			EnableVolumeItems((m_CurRadioSelection == radioVolume));
			EnableTrebleItems((m_CurRadioSelection == radioTreble));
			EnableBassItems((m_CurRadioSelection == radioBass));
			EnableBalanceItems((m_CurRadioSelection == radioBalance));
			EnableLoudnessItems((m_CurRadioSelection == radioLoudness));
			EnableMuteItems((m_CurRadioSelection == radioMute));
			EnableMaxVolItems((m_CurRadioSelection == radioMaxVolume));
            EnableMonoSumItems((m_CurRadioSelection == radioMonoSum));
            EnableCrossoverItems((m_CurRadioSelection == radioCrossoverFreq));
            EnableEQPresetItems((m_CurRadioSelection == radioEQPreset));

			// Invalidate the control
			Invalidate();

		}

        private void EnableInputItems(bool EnableIt)
        {
            CurInputLabel.Enabled = EnableIt;
            condInput.Enabled = EnableIt;
            comboInputs.Enabled = EnableIt;

        }

        private void EnableInputGainItems(bool EnableIt)
        {
            labelInputGain.Enabled = EnableIt;
            comboBoxGainInput.Enabled = EnableIt;
            comboBoxGain.Enabled = EnableIt;
            comboBoxInputGain.Enabled = EnableIt;

        }

		private void EnableVolumeItems(bool EnableIt)
		{
			CurVolumeLabel.Enabled = EnableIt;
			comboVolume.Enabled = EnableIt;
			numericVolume.Enabled = EnableIt;

		}

		private void EnableTrebleItems(bool EnableIt)
		{
			CurTrebleLable.Enabled = EnableIt;
			comboTreble.Enabled = EnableIt;
            comboBoxTreble.Enabled = EnableIt;

		}
		private void EnableBassItems(bool EnableIt)
		{
			CurBassLabel.Enabled = EnableIt;
			comboBass.Enabled = EnableIt;
            comboBoxBass.Enabled = EnableIt;

		}
		private void EnableBalanceItems(bool EnableIt)
		{
			CurBalanceLabel.Enabled = EnableIt;
			comboBalance.Enabled = EnableIt;
            comboBoxBalance.Enabled = EnableIt;

		}

		private void EnableLoudnessItems(bool EnableIt)
		{
			CurLoudnessLabel.Enabled = EnableIt;
			LoudnessStateCombo.Enabled = EnableIt;

		}

		private void EnableMuteItems(bool EnableIt)
		{
			CurMuteLabel.Enabled = EnableIt;
			MuteStateCombo.Enabled = EnableIt;

		}

		private void EnableMaxVolItems(bool EnableIt)
		{
			this.labelCurrMaxVol.Enabled = EnableIt;
			this.comboBoxMaxVol.Enabled = EnableIt;
			this.numericUpDownMaxVol.Enabled = EnableIt;

		}

        private void EnableMonoSumItems(bool EnableIt)
        {
            this.labelCurrMonoSum.Enabled = EnableIt;
            this.comboBoxMonoSum.Enabled = EnableIt;

        }

        private void EnableCrossoverItems(bool EnableIt)
        {
            this.labelCurrCrossoverFreq.Enabled = EnableIt;
            this.comboBoxCrossoverFreq.Enabled = EnableIt;
            this.comboBoxCrossoverCond.Enabled = EnableIt;

        }

        private void EnableEQPresetItems(bool EnableIt)
        {
            this.labelCurrEQPreset.Enabled = EnableIt;
            this.comboBoxEQPreset.Enabled = EnableIt;
            this.comboBoxEQPresetCond.Enabled = EnableIt;

        }

		/// <summary>
		/// Setting a new value unchecks the old button, checks the new one and re-runs
		/// EnableCurrentItems. Assigning the current value does nothing.
		/// </summary>
		private RADIO_CHOICE CurrentRadioChoice
		{
			get
			{
				return this.m_CurrentRadioChoice;
			}
			set
			{
				if (this.m_CurrentRadioChoice != value)
				{
					C4Button oldButton = GetButtonFromTag(this.m_CurrentRadioChoice);
					if (oldButton != null)
					{
						oldButton.Checked = false;
					}
					this.m_CurrentRadioChoice = value;
					C4Button selectedButton = GetButtonFromTag(this.m_CurrentRadioChoice);
					if (selectedButton != null)
					{
						selectedButton.Checked = true;
						// When reached from SelectionRadioButtons_selected this call still sees
						// the old m_CurRadioSelection. The handler assigns the field afterwards
						// and calls EnableCurrentItems again, and that second call leaves the
						// right group enabled.
						EnableCurrentItems();
					}
				}
			}
		}

		/// <summary>
		/// Reverse of the Tag mapping: returns the button for a choice, or null for
		/// RADIO_CHOICE_INVALID and any unlisted value.
		/// </summary>
		private C4Button GetButtonFromTag(RADIO_CHOICE KeyTag)
		{
			switch (KeyTag)
			{
				case RADIO_CHOICE.CurrInput:
					return radioCurrInput;
				case RADIO_CHOICE.CurrInputGain:
					return radioInputGain;
				case RADIO_CHOICE.CurrVolume:
					return radioVolume;
				case RADIO_CHOICE.CurrTreble:
					return radioTreble;
				case RADIO_CHOICE.CurrBass:
					return radioBass;
				case RADIO_CHOICE.CurrBalance:
					return radioBalance;
				case RADIO_CHOICE.CurrLoudness:
					return radioLoudness;
				case RADIO_CHOICE.CurrMute:
                    return radioMute;
				case RADIO_CHOICE.CurrMaxVol:
                    return radioMaxVolume;
                case RADIO_CHOICE.CurrMonoSum:
                    return radioMonoSum;
                case RADIO_CHOICE.CurrCrossoverFreq:
                    return radioCrossoverFreq;
                case RADIO_CHOICE.CurrEQPreset:
                    return radioEQPreset;
				default:
					return null;
			}

		}

		// Selection Radio Buttons event handler
		private void SelectionRadioButtons_selected(object sender, System.EventArgs e)
		{
			// get the property.
			RadioButton rb = sender as RadioButton;

			// The button Tag is our enum value
			CurrentRadioChoice = (RADIO_CHOICE)Enum.Parse(typeof(RADIO_CHOICE), rb.Tag.ToString());

			// Config the cur radio button
			C4Button rbtn = GetButtonFromTag(CurrentRadioChoice);
			// The inner check skips re-enabling and re-emitting when the already-selected button
			// is clicked again.
			if(rbtn != null)
			{
				if(rbtn != m_CurRadioSelection)
				{

					// save the newly selected button as the 'current'
					m_CurRadioSelection = rbtn;

					// Enable the items that are used for the option selected
					EnableCurrentItems();

					// Update the display with the new selection
					DisplayCurrentConditions();
				}
			}
		}

		// Main combo box event handler
		private void ComboState_changed(object sender, System.EventArgs eObject)
		{

			// Every operator, value and state widget is wired here, so any edit rebuilds and
			// re-sends the whole condition.
			DisplayCurrentConditions();
		}
		#endregion

		/// <summary>
		/// Rebuilds the condition from scratch on each call. It returns early until construction
		/// has finished and a selector is chosen. Then the switch sets CompareOperator, the
		/// description All_Desc and, for value conditions, CompareString, which becomes the LEVEL
		/// parameter.
		/// </summary>
		private void DisplayCurrentConditions()
		{

			// False until the driver constructor finishes, which covers every SelectedIndex change
			// fired while the lists are being filled.
			if (m_ReadyToDisplay == false)
				return;

			// if no "Current" button is selected, don't bother displaying a description
			if (m_CurRadioSelection == null)
				return;

			/** Local data * */
			String OutputName = Convert.ToString(this.listOutputs.SelectedItem);
			string All_Desc = "";
			string CompareString = null;
			string CompareString2 = null;
			// Looked up even for input conditions, whose output group is disabled but still holds
			// a selection.
			int iOutputIndexType = m_driver.GetOutputAudioBinding(this.listOutputs.SelectedIndex);

			Conditional CompareOperator = Conditional.CONDITION_UNKNOWN;

			// Set Description string
			switch (CurrentRadioChoice)
			{
				case RADIO_CHOICE.CurrInput:
					// This case sets no CompareString, so only OUTPUT and INPUT are attached, and
					// the chosen input travels through INPUT.
					CompareString2 = this.comboInputs.SelectedItem.ToString();
					switch (condInput.SelectedIndex)
					{
						case 0: CompareOperator = Conditional.CURRENT_INPUT_EQUAL;
							break;
						case 1: CompareOperator = Conditional.CURRENT_INPUT_NOT_EQUAL;
							break;
					}

					// Fill in the description string
					All_Desc = String.Format("NAME Selected Input is ");
					All_Desc += CompareTypeStrings[this.condInput.SelectedIndex];
					All_Desc += CompareString2;
					break;

				case RADIO_CHOICE.CurrInputGain:
					CompareString2 = this.comboBoxGainInput.SelectedItem.ToString();
					switch (comboBoxGain.SelectedIndex)
					{
						case 0: CompareOperator = Conditional.CURRENT_INPUTGAIN_EQ;
							break;
						case 1: CompareOperator = Conditional.CURRENT_INPUTGAIN_NEQ;
							break;
						case 2: CompareOperator = Conditional.CURRENT_INPUTGAIN_LT;
							break;
						case 3: CompareOperator = Conditional.CURRENT_INPUTGAIN_LTE;
							break;
						case 4: CompareOperator = Conditional.CURRENT_INPUTGAIN_GT;
							break;
						case 5: CompareOperator = Conditional.CURRENT_INPUTGAIN_GTE;
							break;
					}
					All_Desc = String.Format("NAME Input Gain Level on {0} is ", CompareString2);
					All_Desc += CompareTypeStrings[this.comboBoxGain.SelectedIndex];
                    All_Desc += this.comboBoxInputGain.Text;
                    // LEVEL is the displayed dB text, for example "-1.5" or ".5", not a list
                    // index.
                    CompareString = this.comboBoxInputGain.Text;
					break;

				case RADIO_CHOICE.CurrVolume:
					switch (comboVolume.SelectedIndex)
					{
						case 0: CompareOperator = Conditional.CURRENT_VOLUME_EQ;
							break;
						case 1: CompareOperator = Conditional.CURRENT_VOLUME_NEQ;
							break;
						case 2: CompareOperator = Conditional.CURRENT_VOLUME_LT;
							break;
						case 3: CompareOperator = Conditional.CURRENT_VOLUME_LTE;
							break;
						case 4: CompareOperator = Conditional.CURRENT_VOLUME_GT;
							break;
						case 5: CompareOperator = Conditional.CURRENT_VOLUME_GTE;
							break;
					}

					All_Desc = String.Format("NAME Volume on {0} is ", OutputName);
					All_Desc += CompareTypeStrings[this.comboVolume.SelectedIndex];
					All_Desc += this.numericVolume.Value.ToString();
					// The numeric value as text, for example "50", becomes LEVEL.
					CompareString = this.numericVolume.Value.ToString();

					break;

				case RADIO_CHOICE.CurrTreble:
					switch (comboTreble.SelectedIndex)
					{
						case 0: CompareOperator = Conditional.CURRENT_TREBLE_EQ;
							break;
						case 1: CompareOperator = Conditional.CURRENT_TREBLE_NEQ;
							break;
						case 2: CompareOperator = Conditional.CURRENT_TREBLE_LT;
							break;
						case 3: CompareOperator = Conditional.CURRENT_TREBLE_LTE;
							break;
						case 4: CompareOperator = Conditional.CURRENT_TREBLE_GT;
							break;
						case 5: CompareOperator = Conditional.CURRENT_TREBLE_GTE;
							break;
					}
					All_Desc = String.Format("NAME Treble Level on {0} is ", OutputName);
					All_Desc += CompareTypeStrings[this.comboTreble.SelectedIndex];
                    All_Desc += this.comboBoxTreble.Text;
                    CompareString = this.comboBoxTreble.Text;
					break;

				case RADIO_CHOICE.CurrBass:
					switch (comboBass.SelectedIndex)
					{
						case 0: CompareOperator = Conditional.CURRENT_BASS_EQ;
							break;
						case 1: CompareOperator = Conditional.CURRENT_BASS_NEQ;
							break;
						case 2: CompareOperator = Conditional.CURRENT_BASS_LT;
							break;
						case 3: CompareOperator = Conditional.CURRENT_BASS_LTE;
							break;
						case 4: CompareOperator = Conditional.CURRENT_BASS_GT;
							break;
						case 5: CompareOperator = Conditional.CURRENT_BASS_GTE;
							break;
					}
					All_Desc = String.Format("NAME Bass Level on {0} is ", OutputName);
					All_Desc += CompareTypeStrings[this.comboBass.SelectedIndex];
                    All_Desc += this.comboBoxBass.Text;
                    CompareString = this.comboBoxBass.Text;
                    break;

				case  RADIO_CHOICE.CurrBalance:
					switch (comboBalance.SelectedIndex)
					{
						case 0: CompareOperator = Conditional.CURRENT_BALANCE_EQ;
							break;
						case 1: CompareOperator = Conditional.CURRENT_BALANCE_NEQ;
							break;
						case 2: CompareOperator = Conditional.CURRENT_BALANCE_LT;
							break;
						case 3: CompareOperator = Conditional.CURRENT_BALANCE_LTE;
							break;
						case 4: CompareOperator = Conditional.CURRENT_BALANCE_GT;
							break;
						case 5: CompareOperator = Conditional.CURRENT_BALANCE_GTE;
							break;
					}
					All_Desc = String.Format("NAME Balance Value on {0} is ", OutputName);
					All_Desc += CompareTypeStrings[this.comboBalance.SelectedIndex];
                    All_Desc += this.comboBoxBalance.Text;
                    CompareString = comboBoxBalance.Text;
					break;

				// Two-state conditions (loudness, mute, mono sum) encode the state in
				// CompareOperator itself and leave CompareString null, so no LEVEL is attached.
				case RADIO_CHOICE.CurrLoudness:
					if (LoudnessStateCombo.SelectedIndex == 0)
					{
						CompareOperator = Conditional.LOUDNESS_IS_OFF;

						All_Desc = String.Format("NAME Loudness on {0} is Off", OutputName);

					}
					else
					{
						CompareOperator = Conditional.LOUDNESS_IS_ON;

						All_Desc = String.Format("NAME Loudness on {0} is On", OutputName);
					}
					break;

				case RADIO_CHOICE.CurrMute:

					if (MuteStateCombo.SelectedIndex == 0)
					{
						CompareOperator = Conditional.MUTE_IS_OFF;

						All_Desc = String.Format("NAME {0} is NOT Muted", OutputName);
					}
					else
					{
						CompareOperator = Conditional.MUTE_IS_ON;

						All_Desc = String.Format("NAME {0} is Muted", OutputName);
					}
					break;

                case RADIO_CHOICE.CurrMaxVol:
                    switch (comboBoxMaxVol.SelectedIndex)
                    {
                        case 0: CompareOperator = Conditional.CURRENT_MAXVOLUME_EQ;
                            break;
                        case 1: CompareOperator = Conditional.CURRENT_MAXVOLUME_NEQ;
                            break;
                        case 2: CompareOperator = Conditional.CURRENT_MAXVOLUME_LT;
                            break;
                        case 3: CompareOperator = Conditional.CURRENT_MAXVOLUME_LTE;
                            break;
                        case 4: CompareOperator = Conditional.CURRENT_MAXVOLUME_GT;
                            break;
                        case 5: CompareOperator = Conditional.CURRENT_MAXVOLUME_GTE;
                            break;
                    }

                    All_Desc = String.Format("NAME Max Volume on {0} is ", OutputName);
                    All_Desc += CompareTypeStrings[this.comboBoxMaxVol.SelectedIndex];
                    All_Desc += this.numericUpDownMaxVol.Value.ToString();
                    CompareString = this.numericUpDownMaxVol.Value.ToString();

                    break;

                case RADIO_CHOICE.CurrMonoSum:
                    if (comboBoxMonoSum.SelectedIndex == 0)
                    {
                        CompareOperator = Conditional.MONOSUM_IS_OFF;

                        All_Desc = String.Format("NAME {0} is NOT Mono Summed", OutputName);
                    }
                    else
                    {
                        CompareOperator = Conditional.MONOSUM_IS_ON;

                        All_Desc = String.Format("NAME {0} is Mono Summed", OutputName);
                    }
                    break;

                case RADIO_CHOICE.CurrCrossoverFreq:
                    switch (comboBoxCrossoverCond.SelectedIndex)
                    {
                        case 0: CompareOperator = Conditional.CROSSOVERFREQ_EQUAL;
                            break;
                        case 1: CompareOperator = Conditional.CROSSOVERFREQ_NOT_EQUAL;
                            break;
                    }

                    All_Desc = String.Format("NAME Crossover Frequency on {0} is ", OutputName);
                    All_Desc += CompareTypeStrings[this.comboBoxCrossoverCond.SelectedIndex];
                    All_Desc += this.comboBoxCrossoverFreq.Text;
                    // LEVEL is the list position rather than the shown text: "OFF" gives "0" and
                    // "100" gives "3".
                    CompareString = this.comboBoxCrossoverFreq.SelectedIndex.ToString();

                    break;
                case RADIO_CHOICE.CurrEQPreset:
                    {
                        switch (comboBoxEQPresetCond.SelectedIndex)
                        {
                            case 0: CompareOperator = Conditional.EQPRESET_EQUAL;
                                break;
                            case 1: CompareOperator = Conditional.EQPRESET_NOT_EQUAL;
                                break;
                        }
                        All_Desc = String.Format("NAME EQ Preset on {0} is ", OutputName);
                        All_Desc += CompareTypeStrings[this.comboBoxEQPresetCond.SelectedIndex];
                        All_Desc += this.comboBoxEQPreset.Text;

                        // if the selected item has been set to something that isn't in the command library,
                        // this index should be set to point to a custom eq
                        int index = comboBoxEQPreset.SelectedIndex + 1;
                        // Example: a default preset at list index 2 yields LEVEL "3", while a c4i
                        // item yields its own OriginalIndex whatever its position.
                        if (comboBoxEQPreset.SelectedItem is ControllerBase.eqPreset)
                            index = (this.comboBoxEQPreset.SelectedItem as ControllerBase.eqPreset).OriginalIndex;

                        CompareString = index.ToString();
                    }
                    break;
            }

            // Only generate a driver string if we have a valid selection
            if (CompareOperator != Conditional.CONDITION_UNKNOWN)
            {
                // Name and type are both the Conditional member name, for example
                // CURRENT_VOLUME_GTE; the description is All_Desc.
                DriverConditional cond = new DriverConditional(CompareOperator.ToString(), All_Desc, CompareOperator.ToString());
                // OUTPUT is added here and again below with bindingType; both values come from
                // GetOutputAudioBinding with the same listOutputs index.
                cond.AddStaticParameter("OUTPUT", "INTEGER", iOutputIndexType.ToString());

                int bindingType = 0, inputIndex = 0;
                bindingType = m_driver.GetOutputAudioBinding(listOutputs.SelectedIndex);
                // INPUT is taken from comboInputs, except for input gain, which picks its input
                // from comboBoxGainInput.
                int inputListIndex = (CurrentRadioChoice == RADIO_CHOICE.CurrInputGain) ?
                    comboInputs.Items.IndexOf(comboBoxGainInput.SelectedItem) : comboInputs.SelectedIndex;
                // Example: if only the driver's input 2 carries FAV_DIN_INPUT, comboBoxGainInput
                // index 0 holds its name and IndexOf returns 2. With two inputs of the same name,
                // IndexOf returns the first.
                inputIndex = m_driver.GetInputAudioBinding(inputListIndex);

                cond.AddStaticParameter("OUTPUT", "INTEGER", bindingType.ToString());
                cond.AddStaticParameter("INPUT", "INTEGER", inputIndex.ToString());

                if(CompareString != null)
                {
                    cond.AddStaticParameter("LEVEL", "INTEGER", CompareString.ToString(
                         System.Globalization.CultureInfo.InvariantCulture));
                }
                // Prepend puts If or While in front of the conditional's RawDescription before the
                // event is raised.
                Send(cond, Prepend(cond));
            }

            return;

       }

        private void OutputType_combo_IndexChanged(object sender, EventArgs e)
		{

			DisplayCurrentConditions();

		}

        /// <summary>
        /// Swaps the custom EQ names for the newly selected output into the fixed custom slots,
        /// reading eqCustomNames by the listOutputs index, then re-emits so the EQ description
        /// matches the new output.
        /// </summary>
        private void listOutputs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // update the custom eqs to reflect the current output's custom eqs
            for (int ii = 0; ii < ControllerBase.EaDspInfo.NUM_CUSTOM_EQS; ii++)
            {
                // update the custom eq list
                this.comboBoxEQPreset.Items[CUSTOM_EQ_LIST_POSITION_INDEX_START + ii] =
                    m_driver.m_eaDspInfo.eaDspOutputs[this.listOutputs.SelectedIndex].eqCustomNames[ii];
            }
            this.DisplayCurrentConditions();
        }
    }
}
