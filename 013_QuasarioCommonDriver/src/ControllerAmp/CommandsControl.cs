/*
 * Builds a settings panel that turns the user's amplifier choices into one driver command and
 * reports it through the CodeItemChanged event. Each radio-style C4Button carries a Tag string
 * that RadioClick parses into RADIO_CHOICE. The CurrentRadioChoice setter moves the check mark and
 * calls UpdateSelection. UpdateSelection reads the controls of the chosen group, builds a
 * DriverCommand with an OUTPUT binding for the selected output, and passes it to Send. Two flags
 * set the order of use: m_driverInited stays false until the driver constructor finishes, so combo
 * handlers ignore the values it sets. m_layoutInited stays false until the Load handler finishes,
 * so nothing is reported before then.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver.Controller;

namespace Quasario.Common.Driver.ControllerAmp
{
	/// <summary>
	/// Summary description for CommandsControl.
	/// </summary>
	public class CommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		/// <summary>
		/// Container for designer components; Dispose releases it only when it is non-null.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Source of the outputs, inputs, EQ presets and feature flags; the parameterless
		/// constructor leaves it null.
		/// </summary>
		private readonly ControllerAmpBase m_driver;
		/// <summary>
		/// Set true at the end of LoadCommandsControl; UpdateSelection builds commands before then
		/// but does not send them.
		/// </summary>
		private Boolean m_layoutInited;

		/// <summary>
		/// Raised by Send with the command's raw description and data; with no subscriber, commands
		/// are built and dropped.
		/// </summary>
		public event CodeItemChangedEventHandler CodeItemChanged;

		//Hardware specific UI elements.
		private System.Windows.Forms.GroupBox grpLoudness;
		private C4Button radioToggleLoudness;
		private System.Windows.Forms.ComboBox comboLoudness;
		private System.Windows.Forms.Label lblLoudness;
		private C4Button radioSetLoudness;
		private System.Windows.Forms.GroupBox grpBalance;
		private System.Windows.Forms.Label lblBalance;
		private C4Button radioSetBalance;
		private C4Button radioPulseBalance;
		private System.Windows.Forms.Label lblPulseBalance;
		private C4Button balanceRight;
		private C4Button balanceLeft;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label lblTreble;
		private C4Button radioSetTreble;
		private C4Button radioPulseTreble;
		private System.Windows.Forms.Label lblPulseTreble;
		private C4Button trebleDown;
		private C4Button trebleUp;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.GroupBox grpBass;
		private System.Windows.Forms.Label lblBass;
		private C4Button radioSetBass;
		private C4Button radioPulseBass;
		private System.Windows.Forms.Label lblPulseBass;
		private C4Button BassDown;
		private C4Button BassUp;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox grpOutput;
		private System.Windows.Forms.ComboBox listOutputs;
		private System.Windows.Forms.GroupBox grpInput;
		private System.Windows.Forms.GroupBox grpVolume;
		private System.Windows.Forms.Panel panelVolCh;
		private C4Button radioStartVolume;
		private C4Button radioPulseVolume;
		private C4Button radioStopVolume;
		private System.Windows.Forms.Panel panelSetVol;
		private System.Windows.Forms.Label lblSet;
		private C4Button radioSetVolume;
		private System.Windows.Forms.NumericUpDown numericVolume;
		private System.Windows.Forms.Label lblPulse;
		private System.Windows.Forms.Label lblStop;
		private System.Windows.Forms.Label lblStart;
		private C4Button volumeDown;
		private C4Button volumeUp;
		private System.Windows.Forms.PictureBox pictureVol;


		/// <summary>
		/// The one radio choice currently checked; RADIO_CHOICE_INVALID (the default 0) makes
		/// UpdateSelection build nothing.
		/// </summary>
		private RADIO_CHOICE m_CurrentRadioChoice;

		/// <summary>
		/// Direction flags for the arrow buttons: true picks the up command (or left for balance),
		/// false picks the down or right one, at the next UpdateSelection.
		/// </summary>
		private bool m_VolumeDirectionFlag;
		private bool m_TrebleDirectionFlag;
		private bool m_BassDirectionFlag;
		private bool m_BalanceDirectionFlag;

		/// <summary>
		/// Which of the three volume ramp modes was last chosen, so ForceVolumeChoice can return to
		/// it after another group was selected.
		/// </summary>
		private enum CHOICE_STATE
		{
			CHOICE_START = 0,
			CHOICE_STOP,
			CHOICE_PULSE
		}

		/// <summary>
		/// Bass, treble and balance states are set to CHOICE_PULSE in UpdateSelection, but only the
		/// volume state is read back, by ForceVolumeChoice.
		/// </summary>
		private CHOICE_STATE m_VolumeChoiceState;
        private CHOICE_STATE m_TrebleChoiceState;
        private CHOICE_STATE m_BassChoiceState;
        private System.Windows.Forms.GroupBox grpTreble;

        private CHOICE_STATE m_BalanceChoiceState;
        private System.Windows.Forms.Label lblToggleLoudness;
        private System.Windows.Forms.GroupBox grpMuteBox;
        private System.Windows.Forms.Label lblToggleMute;
        private System.Windows.Forms.ComboBox comboMute;
        private System.Windows.Forms.Label lblSetMute;
        private C4Button radioSetMute;
        private C4Button radioToggleMute;
        private C4Button radioButtonSetInputGain;
        private System.Windows.Forms.GroupBox groupBoxMonoSum;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxMonoSum;
        private System.Windows.Forms.Label label5;
        private C4Button radioButtonSetMonoSum;
        private C4Button radioButtonToggleMonoSum;
        private System.Windows.Forms.GroupBox groupBoxMaxVolume;
        private System.Windows.Forms.Label label7;
        private C4Button radioButtonSetMaxVolume;
        private System.Windows.Forms.Label InputGain_DB_Label;
        private System.Windows.Forms.TrackBar InputGainTrackBar;
        private System.Windows.Forms.ComboBox InputComboBox;
        private System.Windows.Forms.GroupBox groupBoxEqualizer;
        private C4Button radioButtonetEQPreset;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxVol;
        private System.Windows.Forms.ComboBox comboBoxEqSelection;
        private System.Windows.Forms.ComboBox comboBoxBass;
        private System.Windows.Forms.ComboBox comboBoxTreble;
        private System.Windows.Forms.ComboBox comboBoxBalance;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBoxVirtualSurround;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBoxVirtualSurround;
        private System.Windows.Forms.Label label10;
        private C4Button radioButtonSetVirtualSurround;
        private C4Button radioButtonToggleVirtualSurround;
        private System.Windows.Forms.GroupBox groupBoxVolumeNormalization;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox comboBoxVolumeNormalization;
        private System.Windows.Forms.Label label15;
        private C4Button radioButtonSetVolumeNormalization;
        private C4Button radioButtonToggleVolumeNormalization;
        private System.Windows.Forms.GroupBox groupBoxSubwooferVolumeOffset;
        private System.Windows.Forms.NumericUpDown numericUpDownSubVolOffset;
        private System.Windows.Forms.Label label16;
        private C4Button radioButtonSetSubwooferVolumeOffset;

		// List index at which the custom EQ's begin inserting at, as defined by the EQ preset list initialization
        public static int CUSTOM_EQ_LIST_POSITION_INDEX_START = 5;

        /// <summary>
        /// False while the driver constructor fills the combo boxes, so their SelectedIndexChanged
        /// handlers return early instead of selecting a radio choice.
        /// </summary>
        private bool m_driverInited;

		// Driver input index for each entry of InputComboBox, by combo position.
		private readonly List<short> m_inputIndexMap = new List<short>();

		/// <summary>
		/// Member names must match the button Tag strings exactly, because RadioClick maps a Tag to
		/// a member with Enum.Parse; DEFAULT has the same value as SET_INPUTGAIN_LEVEL.
		/// </summary>
		private enum RADIO_CHOICE
		{
			RADIO_CHOICE_INVALID = 0,
			SET_INPUTGAIN_LEVEL,
			START_VOLUME,
			STOP_VOLUME,
			PULSE_VOLUME,
			SET_VOLUME,
			PULSE_BASS,
			SET_BASS,
			PULSE_TREBLE,
			SET_TREBLE,
			PULSE_BALANCE,
			SET_BALANCE,
			TOGGLE_LOUDNESS,
			SET_LOUDNESS,
			TOGGLE_MUTE,
			SET_MUTE,
			SET_MAX_VOLUME,
			TOGGLE_MONOSUM,
			SET_MONOSUM,
			SET_CROSSOVERFREQ,
			SET_EQPRESET,
			SET_VIRTUAL_SURROUND,
			TOGGLE_VIRTUAL_SURROUND,
			SET_VOLUME_NORMALIZATION,
			TOGGLE_VOLUME_NORMALIZATION,
			SET_SUBWOOFER_VOLUME_OFFSET,
			DEFAULT = SET_INPUTGAIN_LEVEL,
		}

		/// <summary>
		/// Builds only the layout; the driver stays null and no combo defaults or EQ presets are
		/// loaded.
		/// </summary>
		public CommandsControl()
		{
			m_driver = null;
			// This call is required by the Windows.Forms Designer.
			m_layoutInited = false;
			InitializeComponent();
		}

		/// <summary>
		/// The order matters: InitializeComponent creates the controls, the driver is queried,
		/// defaults are set while m_driverInited is false, and only then are the handlers allowed
		/// to react.
		/// </summary>
		public CommandsControl(ControllerAmpBase driver)
		{
			m_driver = driver;
            m_driverInited = false;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Called before any of the driver queries below.
			m_driver.CheckInitialization();

			// Arrow direction starts as up (left for balance) until an arrow button is pressed.
			m_VolumeDirectionFlag = true;
			m_TrebleDirectionFlag = true;
			m_BassDirectionFlag = true;
			m_BalanceDirectionFlag = true;

			// With CHOICE_START, the first volume arrow press selects START_VOLUME.
			m_VolumeChoiceState = CHOICE_STATE.CHOICE_START;
			m_TrebleChoiceState = CHOICE_STATE.CHOICE_START;
			m_BassChoiceState = CHOICE_STATE.CHOICE_START;
			m_BalanceChoiceState = CHOICE_STATE.CHOICE_START;

            // The 49 level entries run from -12 to 12 in steps of 0.5, so index 24 is "0": 24
            // steps of 0.5 above -12.
            comboBoxBalance.SelectedIndex = 24;
            comboBoxTreble.SelectedIndex = 24;
            comboBoxBass.SelectedIndex = 24;
            // Index 0 is "On"; setting it here fires comboBoxMonoSum_SelectedIndexChanged, which
            // returns early because m_driverInited is still false.
            comboBoxMonoSum.SelectedIndex = 0;

            // A null list hides the EQ combo instead of leaving it empty.
            List<ControllerBase.eqPreset> eqSelectionList = m_driver.GetEqPresets();

            // The combo is filled in three runs, in order: "default" preset names, then
            // NUM_CUSTOM_EQS placeholder strings, then "c4i" presets. OutputIndexChanged
            // overwrites the placeholders by position, starting at
            // CUSTOM_EQ_LIST_POSITION_INDEX_START (5). That only lands on them when exactly five
            // default entries come first.
            if (eqSelectionList != null)
            {
                // As long as we have custom EQ's, we want to insert them after the default ones
                foreach (ControllerBase.eqPreset it in eqSelectionList)
                {
                    // Default presets are added by name, so UpdateSelection sends their combo
                    // position as eq_index.
                    if (it.Type == "default")
                        comboBoxEqSelection.Items.Add(it.EqName);
                }
                // With NUM_CUSTOM_EQS of 3, for example, this adds "Custom 0", "Custom 1" and
                // "Custom 2" at positions 5 to 7 when five defaults came first.
                for (int i = 0; i < ControllerBase.EaDspInfo.NUM_CUSTOM_EQS; ++i)
                {// Gather the updated custom EQ's
                    comboBoxEqSelection.Items.Add("Custom " + i);
                }
                foreach (ControllerBase.eqPreset it in eqSelectionList)
                {
                    // These entries are added as eqPreset objects, not strings, so UpdateSelection
                    // can recognise them by type and use OriginalIndex.
                    if (it.Type == "c4i")
                        comboBoxEqSelection.Items.Add(it);
                }

                // Fires comboBoxEqSelection_SelectedIndexChanged, which returns at once because
                // m_driverInited is false.
                comboBoxEqSelection.SelectedIndex = 0;
            }
            else
                comboBoxEqSelection.Visible = false;

            // These three optional groups are shown only when the driver reports the feature.
            groupBoxVirtualSurround.Visible = m_driver.HasVirtualSurround;
            groupBoxVolumeNormalization.Visible = m_driver.HasVolumeNormalization;
            groupBoxSubwooferVolumeOffset.Visible = m_driver.HasSubwooferVolumeOffset;

            // From here on, combo and numeric changes select their radio choice and rebuild the
            // command.
            m_driverInited = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from a finalizer.
			if ( disposing )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandsControl));
            this.grpLoudness = new System.Windows.Forms.GroupBox();
            this.lblToggleLoudness = new System.Windows.Forms.Label();
            this.comboLoudness = new System.Windows.Forms.ComboBox();
            this.lblLoudness = new System.Windows.Forms.Label();
            this.radioSetLoudness = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.radioToggleLoudness = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.grpBalance = new System.Windows.Forms.GroupBox();
            this.radioPulseBalance = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxBalance = new System.Windows.Forms.ComboBox();
            this.lblBalance = new System.Windows.Forms.Label();
            this.radioSetBalance = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.lblPulseBalance = new System.Windows.Forms.Label();
            this.balanceRight = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.balanceLeft = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.grpTreble = new System.Windows.Forms.GroupBox();
            this.radioPulseTreble = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.comboBoxTreble = new System.Windows.Forms.ComboBox();
            this.lblTreble = new System.Windows.Forms.Label();
            this.radioSetTreble = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.lblPulseTreble = new System.Windows.Forms.Label();
            this.trebleDown = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.trebleUp = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.grpBass = new System.Windows.Forms.GroupBox();
            this.radioPulseBass = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.comboBoxBass = new System.Windows.Forms.ComboBox();
            this.lblBass = new System.Windows.Forms.Label();
            this.radioSetBass = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.lblPulseBass = new System.Windows.Forms.Label();
            this.BassDown = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.BassUp = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.grpOutput = new System.Windows.Forms.GroupBox();
            this.listOutputs = new System.Windows.Forms.ComboBox();
            this.grpInput = new System.Windows.Forms.GroupBox();
            this.InputGain_DB_Label = new System.Windows.Forms.Label();
            this.InputGainTrackBar = new System.Windows.Forms.TrackBar();
            this.InputComboBox = new System.Windows.Forms.ComboBox();
            this.radioButtonSetInputGain = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.grpVolume = new System.Windows.Forms.GroupBox();
            this.lblPulse = new System.Windows.Forms.Label();
            this.lblStop = new System.Windows.Forms.Label();
            this.lblStart = new System.Windows.Forms.Label();
            this.radioStartVolume = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.panelVolCh = new System.Windows.Forms.Panel();
            this.radioPulseVolume = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.radioStopVolume = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.panelSetVol = new System.Windows.Forms.Panel();
            this.lblSet = new System.Windows.Forms.Label();
            this.radioSetVolume = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.numericVolume = new System.Windows.Forms.NumericUpDown();
            this.volumeDown = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.volumeUp = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.pictureVol = new System.Windows.Forms.PictureBox();
            this.grpMuteBox = new System.Windows.Forms.GroupBox();
            this.lblToggleMute = new System.Windows.Forms.Label();
            this.comboMute = new System.Windows.Forms.ComboBox();
            this.lblSetMute = new System.Windows.Forms.Label();
            this.radioSetMute = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.radioToggleMute = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.groupBoxMonoSum = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxMonoSum = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.radioButtonSetMonoSum = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.radioButtonToggleMonoSum = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.groupBoxMaxVolume = new System.Windows.Forms.GroupBox();
            this.numericUpDownMaxVol = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.radioButtonSetMaxVolume = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.groupBoxEqualizer = new System.Windows.Forms.GroupBox();
            this.comboBoxEqSelection = new System.Windows.Forms.ComboBox();
            this.radioButtonetEQPreset = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.groupBoxVirtualSurround = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxVirtualSurround = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.radioButtonSetVirtualSurround = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.radioButtonToggleVirtualSurround = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.groupBoxVolumeNormalization = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBoxVolumeNormalization = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.radioButtonSetVolumeNormalization = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.radioButtonToggleVolumeNormalization = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.groupBoxSubwooferVolumeOffset = new System.Windows.Forms.GroupBox();
            this.numericUpDownSubVolOffset = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.radioButtonSetSubwooferVolumeOffset = new Quasario.Common.Driver.ControllerAmp.C4Button();
            this.grpLoudness.SuspendLayout();
            this.grpBalance.SuspendLayout();
            this.grpTreble.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.grpBass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.grpOutput.SuspendLayout();
            this.grpInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InputGainTrackBar)).BeginInit();
            this.grpVolume.SuspendLayout();
            this.panelVolCh.SuspendLayout();
            this.panelSetVol.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureVol)).BeginInit();
            this.grpMuteBox.SuspendLayout();
            this.groupBoxMonoSum.SuspendLayout();
            this.groupBoxMaxVolume.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxVol)).BeginInit();
            this.groupBoxEqualizer.SuspendLayout();
            this.groupBoxVirtualSurround.SuspendLayout();
            this.groupBoxVolumeNormalization.SuspendLayout();
            this.groupBoxSubwooferVolumeOffset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSubVolOffset)).BeginInit();
            this.SuspendLayout();
            // 
            // grpLoudness
            // 
            this.grpLoudness.Controls.Add(this.lblToggleLoudness);
            this.grpLoudness.Controls.Add(this.comboLoudness);
            this.grpLoudness.Controls.Add(this.lblLoudness);
            this.grpLoudness.Controls.Add(this.radioSetLoudness);
            this.grpLoudness.Controls.Add(this.radioToggleLoudness);
            this.grpLoudness.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpLoudness.Location = new System.Drawing.Point(23, 666);
            this.grpLoudness.Name = "grpLoudness";
            this.grpLoudness.Size = new System.Drawing.Size(298, 48);
            this.grpLoudness.TabIndex = 79;
            this.grpLoudness.TabStop = false;
            this.grpLoudness.Text = "Loudness Settings";
            // 
            // lblToggleLoudness
            // 
            this.lblToggleLoudness.AutoSize = true;
            this.lblToggleLoudness.Location = new System.Drawing.Point(44, 22);
            this.lblToggleLoudness.Name = "lblToggleLoudness";
            this.lblToggleLoudness.Size = new System.Drawing.Size(83, 26);
            this.lblToggleLoudness.TabIndex = 125;
            this.lblToggleLoudness.Text = "Toggle";
            // 
            // comboLoudness
            // 
            this.comboLoudness.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLoudness.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.comboLoudness.Location = new System.Drawing.Point(216, 18);
            this.comboLoudness.Name = "comboLoudness";
            this.comboLoudness.Size = new System.Drawing.Size(56, 34);
            this.comboLoudness.TabIndex = 82;
            this.comboLoudness.SelectedIndexChanged += new System.EventHandler(this.comboLoudness_SelectedIndexChanged);
            this.comboLoudness.Click += new System.EventHandler(this.comboLoudness_Click);
            // 
            // lblLoudness
            // 
            this.lblLoudness.AutoSize = true;
            this.lblLoudness.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoudness.Location = new System.Drawing.Point(185, 22);
            this.lblLoudness.Name = "lblLoudness";
            this.lblLoudness.Size = new System.Drawing.Size(48, 26);
            this.lblLoudness.TabIndex = 123;
            this.lblLoudness.Text = "Set";
            // 
            // radioSetLoudness
            // 
            this.radioSetLoudness.BackColor = System.Drawing.Color.Transparent;
            this.radioSetLoudness.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioSetLoudness.Depress = ((System.Drawing.Image)(resources.GetObject("radioSetLoudness.Depress")));
            this.radioSetLoudness.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSetLoudness.Disabled")));
            this.radioSetLoudness.Hover = ((System.Drawing.Image)(resources.GetObject("radioSetLoudness.Hover")));
            this.radioSetLoudness.Image = ((System.Drawing.Image)(resources.GetObject("radioSetLoudness.Image")));
            this.radioSetLoudness.Location = new System.Drawing.Point(160, 16);
            this.radioSetLoudness.Name = "radioSetLoudness";
            this.radioSetLoudness.Normal = ((System.Drawing.Image)(resources.GetObject("radioSetLoudness.Normal")));
            this.radioSetLoudness.Selected = ((System.Drawing.Image)(resources.GetObject("radioSetLoudness.Selected")));
            this.radioSetLoudness.Size = new System.Drawing.Size(24, 24);
            this.radioSetLoudness.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioSetLoudness.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioSetLoudness.TabIndex = 81;
            this.radioSetLoudness.Tag = "SET_LOUDNESS";
            this.radioSetLoudness.UseVisualStyleBackColor = false;
            this.radioSetLoudness.Click += new System.EventHandler(this.RadioClick);
            // 
            // radioToggleLoudness
            // 
            this.radioToggleLoudness.BackColor = System.Drawing.Color.Transparent;
            this.radioToggleLoudness.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioToggleLoudness.Depress = ((System.Drawing.Image)(resources.GetObject("radioToggleLoudness.Depress")));
            this.radioToggleLoudness.Disabled = ((System.Drawing.Image)(resources.GetObject("radioToggleLoudness.Disabled")));
            this.radioToggleLoudness.Hover = ((System.Drawing.Image)(resources.GetObject("radioToggleLoudness.Hover")));
            this.radioToggleLoudness.Image = ((System.Drawing.Image)(resources.GetObject("radioToggleLoudness.Image")));
            this.radioToggleLoudness.Location = new System.Drawing.Point(8, 16);
            this.radioToggleLoudness.Name = "radioToggleLoudness";
            this.radioToggleLoudness.Normal = ((System.Drawing.Image)(resources.GetObject("radioToggleLoudness.Normal")));
            this.radioToggleLoudness.Selected = ((System.Drawing.Image)(resources.GetObject("radioToggleLoudness.Selected")));
            this.radioToggleLoudness.Size = new System.Drawing.Size(24, 24);
            this.radioToggleLoudness.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioToggleLoudness.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioToggleLoudness.TabIndex = 80;
            this.radioToggleLoudness.Tag = "TOGGLE_LOUDNESS";
            this.radioToggleLoudness.UseVisualStyleBackColor = false;
            this.radioToggleLoudness.Click += new System.EventHandler(this.RadioClick);
            // 
            // grpBalance
            // 
            this.grpBalance.BackColor = System.Drawing.Color.White;
            this.grpBalance.Controls.Add(this.radioPulseBalance);
            this.grpBalance.Controls.Add(this.label8);
            this.grpBalance.Controls.Add(this.label6);
            this.grpBalance.Controls.Add(this.comboBoxBalance);
            this.grpBalance.Controls.Add(this.lblBalance);
            this.grpBalance.Controls.Add(this.radioSetBalance);
            this.grpBalance.Controls.Add(this.lblPulseBalance);
            this.grpBalance.Controls.Add(this.balanceRight);
            this.grpBalance.Controls.Add(this.balanceLeft);
            this.grpBalance.Controls.Add(this.label18);
            this.grpBalance.Controls.Add(this.label19);
            this.grpBalance.Controls.Add(this.label20);
            this.grpBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpBalance.Location = new System.Drawing.Point(23, 461);
            this.grpBalance.Name = "grpBalance";
            this.grpBalance.Size = new System.Drawing.Size(296, 94);
            this.grpBalance.TabIndex = 49;
            this.grpBalance.TabStop = false;
            this.grpBalance.Text = "Balance Settings";
            // 
            // radioPulseBalance
            // 
            this.radioPulseBalance.BackColor = System.Drawing.Color.Transparent;
            this.radioPulseBalance.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioPulseBalance.Depress = ((System.Drawing.Image)(resources.GetObject("radioPulseBalance.Depress")));
            this.radioPulseBalance.Disabled = ((System.Drawing.Image)(resources.GetObject("radioPulseBalance.Disabled")));
            this.radioPulseBalance.Hover = ((System.Drawing.Image)(resources.GetObject("radioPulseBalance.Hover")));
            this.radioPulseBalance.Image = ((System.Drawing.Image)(resources.GetObject("radioPulseBalance.Image")));
            this.radioPulseBalance.Location = new System.Drawing.Point(8, 38);
            this.radioPulseBalance.Name = "radioPulseBalance";
            this.radioPulseBalance.Normal = ((System.Drawing.Image)(resources.GetObject("radioPulseBalance.Normal")));
            this.radioPulseBalance.Selected = ((System.Drawing.Image)(resources.GetObject("radioPulseBalance.Selected")));
            this.radioPulseBalance.Size = new System.Drawing.Size(24, 24);
            this.radioPulseBalance.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioPulseBalance.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioPulseBalance.TabIndex = 52;
            this.radioPulseBalance.Tag = "PULSE_BALANCE";
            this.radioPulseBalance.UseVisualStyleBackColor = false;
            this.radioPulseBalance.Click += new System.EventHandler(this.RadioClick);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(124, 69);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(68, 26);
            this.label8.TabIndex = 147;
            this.label8.Text = "Right";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(80, 69);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 26);
            this.label6.TabIndex = 146;
            this.label6.Text = "Left";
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
            this.comboBoxBalance.Location = new System.Drawing.Point(211, 41);
            this.comboBoxBalance.Name = "comboBoxBalance";
            this.comboBoxBalance.Size = new System.Drawing.Size(72, 34);
            this.comboBoxBalance.TabIndex = 145;
            this.comboBoxBalance.SelectedIndexChanged += new System.EventHandler(this.comboBoxBalance_SelectedIndexChanged);
            // 
            // lblBalance
            // 
            this.lblBalance.AutoSize = true;
            this.lblBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBalance.Location = new System.Drawing.Point(185, 45);
            this.lblBalance.Name = "lblBalance";
            this.lblBalance.Size = new System.Drawing.Size(48, 26);
            this.lblBalance.TabIndex = 119;
            this.lblBalance.Text = "Set";
            // 
            // radioSetBalance
            // 
            this.radioSetBalance.BackColor = System.Drawing.Color.Transparent;
            this.radioSetBalance.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioSetBalance.Depress = ((System.Drawing.Image)(resources.GetObject("radioSetBalance.Depress")));
            this.radioSetBalance.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSetBalance.Disabled")));
            this.radioSetBalance.Hover = ((System.Drawing.Image)(resources.GetObject("radioSetBalance.Hover")));
            this.radioSetBalance.Image = ((System.Drawing.Image)(resources.GetObject("radioSetBalance.Image")));
            this.radioSetBalance.Location = new System.Drawing.Point(160, 39);
            this.radioSetBalance.Name = "radioSetBalance";
            this.radioSetBalance.Normal = ((System.Drawing.Image)(resources.GetObject("radioSetBalance.Normal")));
            this.radioSetBalance.Selected = ((System.Drawing.Image)(resources.GetObject("radioSetBalance.Selected")));
            this.radioSetBalance.Size = new System.Drawing.Size(24, 24);
            this.radioSetBalance.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioSetBalance.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioSetBalance.TabIndex = 55;
            this.radioSetBalance.Tag = "SET_BALANCE";
            this.radioSetBalance.UseVisualStyleBackColor = false;
            this.radioSetBalance.Click += new System.EventHandler(this.RadioClick);
            // 
            // lblPulseBalance
            // 
            this.lblPulseBalance.AutoSize = true;
            this.lblPulseBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulseBalance.Location = new System.Drawing.Point(38, 45);
            this.lblPulseBalance.Name = "lblPulseBalance";
            this.lblPulseBalance.Size = new System.Drawing.Size(72, 26);
            this.lblPulseBalance.TabIndex = 93;
            this.lblPulseBalance.Text = "Pulse";
            // 
            // balanceRight
            // 
            this.balanceRight.BackColor = System.Drawing.Color.Transparent;
            this.balanceRight.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.balanceRight.Depress = ((System.Drawing.Image)(resources.GetObject("balanceRight.Depress")));
            this.balanceRight.Disabled = ((System.Drawing.Image)(resources.GetObject("balanceRight.Disabled")));
            this.balanceRight.Hover = ((System.Drawing.Image)(resources.GetObject("balanceRight.Hover")));
            this.balanceRight.Image = ((System.Drawing.Image)(resources.GetObject("balanceRight.Image")));
            this.balanceRight.Location = new System.Drawing.Point(130, 39);
            this.balanceRight.Name = "balanceRight";
            this.balanceRight.Normal = ((System.Drawing.Image)(resources.GetObject("balanceRight.Normal")));
            this.balanceRight.Selected = ((System.Drawing.Image)(resources.GetObject("balanceRight.Selected")));
            this.balanceRight.Size = new System.Drawing.Size(24, 24);
            this.balanceRight.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.balanceRight.Style = Quasario.Common.Driver.ControllerAmp.C4Style.BUTTON;
            this.balanceRight.TabIndex = 54;
            this.balanceRight.UseVisualStyleBackColor = false;
            this.balanceRight.Click += new System.EventHandler(this.BalanceDown_click);
            // 
            // balanceLeft
            // 
            this.balanceLeft.BackColor = System.Drawing.Color.Transparent;
            this.balanceLeft.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.balanceLeft.Depress = ((System.Drawing.Image)(resources.GetObject("balanceLeft.Depress")));
            this.balanceLeft.Disabled = ((System.Drawing.Image)(resources.GetObject("balanceLeft.Disabled")));
            this.balanceLeft.Hover = ((System.Drawing.Image)(resources.GetObject("balanceLeft.Hover")));
            this.balanceLeft.Image = ((System.Drawing.Image)(resources.GetObject("balanceLeft.Image")));
            this.balanceLeft.Location = new System.Drawing.Point(82, 39);
            this.balanceLeft.Name = "balanceLeft";
            this.balanceLeft.Normal = ((System.Drawing.Image)(resources.GetObject("balanceLeft.Normal")));
            this.balanceLeft.Selected = ((System.Drawing.Image)(resources.GetObject("balanceLeft.Selected")));
            this.balanceLeft.Size = new System.Drawing.Size(24, 24);
            this.balanceLeft.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.balanceLeft.Style = Quasario.Common.Driver.ControllerAmp.C4Style.BUTTON;
            this.balanceLeft.TabIndex = 53;
            this.balanceLeft.UseVisualStyleBackColor = false;
            this.balanceLeft.Click += new System.EventHandler(this.BalanceUp_click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.SystemColors.Control;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(35, 70);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(0, 26);
            this.label18.TabIndex = 86;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.SystemColors.Control;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(35, 46);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(0, 26);
            this.label19.TabIndex = 85;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.SystemColors.Control;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(35, 22);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(0, 26);
            this.label20.TabIndex = 84;
            // 
            // grpTreble
            // 
            this.grpTreble.BackColor = System.Drawing.Color.White;
            this.grpTreble.Controls.Add(this.radioPulseTreble);
            this.grpTreble.Controls.Add(this.comboBoxTreble);
            this.grpTreble.Controls.Add(this.lblTreble);
            this.grpTreble.Controls.Add(this.radioSetTreble);
            this.grpTreble.Controls.Add(this.lblPulseTreble);
            this.grpTreble.Controls.Add(this.trebleDown);
            this.grpTreble.Controls.Add(this.trebleUp);
            this.grpTreble.Controls.Add(this.pictureBox1);
            this.grpTreble.Controls.Add(this.label12);
            this.grpTreble.Controls.Add(this.label13);
            this.grpTreble.Controls.Add(this.label14);
            this.grpTreble.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpTreble.Location = new System.Drawing.Point(23, 363);
            this.grpTreble.Name = "grpTreble";
            this.grpTreble.Size = new System.Drawing.Size(296, 93);
            this.grpTreble.TabIndex = 39;
            this.grpTreble.TabStop = false;
            this.grpTreble.Text = "Treble Settings";
            // 
            // radioPulseTreble
            // 
            this.radioPulseTreble.BackColor = System.Drawing.Color.Transparent;
            this.radioPulseTreble.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioPulseTreble.Depress = ((System.Drawing.Image)(resources.GetObject("radioPulseTreble.Depress")));
            this.radioPulseTreble.Disabled = ((System.Drawing.Image)(resources.GetObject("radioPulseTreble.Disabled")));
            this.radioPulseTreble.Hover = ((System.Drawing.Image)(resources.GetObject("radioPulseTreble.Hover")));
            this.radioPulseTreble.Image = ((System.Drawing.Image)(resources.GetObject("radioPulseTreble.Image")));
            this.radioPulseTreble.Location = new System.Drawing.Point(8, 37);
            this.radioPulseTreble.Name = "radioPulseTreble";
            this.radioPulseTreble.Normal = ((System.Drawing.Image)(resources.GetObject("radioPulseTreble.Normal")));
            this.radioPulseTreble.Selected = ((System.Drawing.Image)(resources.GetObject("radioPulseTreble.Selected")));
            this.radioPulseTreble.Size = new System.Drawing.Size(24, 24);
            this.radioPulseTreble.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioPulseTreble.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioPulseTreble.TabIndex = 42;
            this.radioPulseTreble.Tag = "PULSE_TREBLE";
            this.radioPulseTreble.UseVisualStyleBackColor = false;
            this.radioPulseTreble.Click += new System.EventHandler(this.RadioClick);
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
            this.comboBoxTreble.Location = new System.Drawing.Point(211, 39);
            this.comboBoxTreble.Name = "comboBoxTreble";
            this.comboBoxTreble.Size = new System.Drawing.Size(72, 34);
            this.comboBoxTreble.TabIndex = 144;
            this.comboBoxTreble.SelectedIndexChanged += new System.EventHandler(this.comboBoxTreble_SelectedIndexChanged);
            // 
            // lblTreble
            // 
            this.lblTreble.AutoSize = true;
            this.lblTreble.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTreble.Location = new System.Drawing.Point(185, 43);
            this.lblTreble.Name = "lblTreble";
            this.lblTreble.Size = new System.Drawing.Size(48, 26);
            this.lblTreble.TabIndex = 120;
            this.lblTreble.Text = "Set";
            // 
            // radioSetTreble
            // 
            this.radioSetTreble.BackColor = System.Drawing.Color.Transparent;
            this.radioSetTreble.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioSetTreble.Depress = ((System.Drawing.Image)(resources.GetObject("radioSetTreble.Depress")));
            this.radioSetTreble.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSetTreble.Disabled")));
            this.radioSetTreble.Hover = ((System.Drawing.Image)(resources.GetObject("radioSetTreble.Hover")));
            this.radioSetTreble.Image = ((System.Drawing.Image)(resources.GetObject("radioSetTreble.Image")));
            this.radioSetTreble.Location = new System.Drawing.Point(160, 37);
            this.radioSetTreble.Name = "radioSetTreble";
            this.radioSetTreble.Normal = ((System.Drawing.Image)(resources.GetObject("radioSetTreble.Normal")));
            this.radioSetTreble.Selected = ((System.Drawing.Image)(resources.GetObject("radioSetTreble.Selected")));
            this.radioSetTreble.Size = new System.Drawing.Size(24, 24);
            this.radioSetTreble.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioSetTreble.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioSetTreble.TabIndex = 45;
            this.radioSetTreble.Tag = "SET_TREBLE";
            this.radioSetTreble.UseVisualStyleBackColor = false;
            this.radioSetTreble.Click += new System.EventHandler(this.RadioClick);
            // 
            // lblPulseTreble
            // 
            this.lblPulseTreble.AutoSize = true;
            this.lblPulseTreble.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulseTreble.Location = new System.Drawing.Point(38, 43);
            this.lblPulseTreble.Name = "lblPulseTreble";
            this.lblPulseTreble.Size = new System.Drawing.Size(72, 26);
            this.lblPulseTreble.TabIndex = 93;
            this.lblPulseTreble.Text = "Pulse";
            // 
            // trebleDown
            // 
            this.trebleDown.BackColor = System.Drawing.Color.Transparent;
            this.trebleDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.trebleDown.Depress = ((System.Drawing.Image)(resources.GetObject("trebleDown.Depress")));
            this.trebleDown.Disabled = ((System.Drawing.Image)(resources.GetObject("trebleDown.Disabled")));
            this.trebleDown.Hover = ((System.Drawing.Image)(resources.GetObject("trebleDown.Hover")));
            this.trebleDown.Image = ((System.Drawing.Image)(resources.GetObject("trebleDown.Image")));
            this.trebleDown.Location = new System.Drawing.Point(115, 62);
            this.trebleDown.Name = "trebleDown";
            this.trebleDown.Normal = ((System.Drawing.Image)(resources.GetObject("trebleDown.Normal")));
            this.trebleDown.Selected = ((System.Drawing.Image)(resources.GetObject("trebleDown.Selected")));
            this.trebleDown.Size = new System.Drawing.Size(24, 24);
            this.trebleDown.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.trebleDown.Style = Quasario.Common.Driver.ControllerAmp.C4Style.BUTTON;
            this.trebleDown.TabIndex = 44;
            this.trebleDown.UseVisualStyleBackColor = false;
            this.trebleDown.Click += new System.EventHandler(this.TrebleDown_click);
            // 
            // trebleUp
            // 
            this.trebleUp.BackColor = System.Drawing.Color.Transparent;
            this.trebleUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.trebleUp.Depress = ((System.Drawing.Image)(resources.GetObject("trebleUp.Depress")));
            this.trebleUp.Disabled = ((System.Drawing.Image)(resources.GetObject("trebleUp.Disabled")));
            this.trebleUp.Hover = ((System.Drawing.Image)(resources.GetObject("trebleUp.Hover")));
            this.trebleUp.Image = ((System.Drawing.Image)(resources.GetObject("trebleUp.Image")));
            this.trebleUp.Location = new System.Drawing.Point(115, 14);
            this.trebleUp.Name = "trebleUp";
            this.trebleUp.Normal = ((System.Drawing.Image)(resources.GetObject("trebleUp.Normal")));
            this.trebleUp.Selected = ((System.Drawing.Image)(resources.GetObject("trebleUp.Selected")));
            this.trebleUp.Size = new System.Drawing.Size(24, 24);
            this.trebleUp.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.trebleUp.Style = Quasario.Common.Driver.ControllerAmp.C4Style.BUTTON;
            this.trebleUp.TabIndex = 43;
            this.trebleUp.UseVisualStyleBackColor = false;
            this.trebleUp.Click += new System.EventHandler(this.TrebleUp_click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(72, 18);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(72, 64);
            this.pictureBox1.TabIndex = 88;
            this.pictureBox1.TabStop = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.SystemColors.Control;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(35, 70);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(0, 26);
            this.label12.TabIndex = 86;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.SystemColors.Control;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(35, 46);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(0, 26);
            this.label13.TabIndex = 85;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.SystemColors.Control;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(35, 22);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(0, 26);
            this.label14.TabIndex = 84;
            // 
            // grpBass
            // 
            this.grpBass.BackColor = System.Drawing.Color.White;
            this.grpBass.Controls.Add(this.radioPulseBass);
            this.grpBass.Controls.Add(this.comboBoxBass);
            this.grpBass.Controls.Add(this.lblBass);
            this.grpBass.Controls.Add(this.radioSetBass);
            this.grpBass.Controls.Add(this.lblPulseBass);
            this.grpBass.Controls.Add(this.BassDown);
            this.grpBass.Controls.Add(this.BassUp);
            this.grpBass.Controls.Add(this.pictureBox2);
            this.grpBass.Controls.Add(this.label2);
            this.grpBass.Controls.Add(this.label3);
            this.grpBass.Controls.Add(this.label4);
            this.grpBass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpBass.Location = new System.Drawing.Point(23, 267);
            this.grpBass.Name = "grpBass";
            this.grpBass.Size = new System.Drawing.Size(296, 91);
            this.grpBass.TabIndex = 29;
            this.grpBass.TabStop = false;
            this.grpBass.Text = "Bass Settings";
            // 
            // radioPulseBass
            // 
            this.radioPulseBass.BackColor = System.Drawing.Color.Transparent;
            this.radioPulseBass.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioPulseBass.Depress = ((System.Drawing.Image)(resources.GetObject("radioPulseBass.Depress")));
            this.radioPulseBass.Disabled = ((System.Drawing.Image)(resources.GetObject("radioPulseBass.Disabled")));
            this.radioPulseBass.Hover = ((System.Drawing.Image)(resources.GetObject("radioPulseBass.Hover")));
            this.radioPulseBass.Image = ((System.Drawing.Image)(resources.GetObject("radioPulseBass.Image")));
            this.radioPulseBass.Location = new System.Drawing.Point(8, 37);
            this.radioPulseBass.Name = "radioPulseBass";
            this.radioPulseBass.Normal = ((System.Drawing.Image)(resources.GetObject("radioPulseBass.Normal")));
            this.radioPulseBass.Selected = ((System.Drawing.Image)(resources.GetObject("radioPulseBass.Selected")));
            this.radioPulseBass.Size = new System.Drawing.Size(24, 24);
            this.radioPulseBass.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioPulseBass.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioPulseBass.TabIndex = 32;
            this.radioPulseBass.Tag = "PULSE_BASS";
            this.radioPulseBass.UseVisualStyleBackColor = false;
            this.radioPulseBass.Click += new System.EventHandler(this.RadioClick);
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
            this.comboBoxBass.Location = new System.Drawing.Point(211, 39);
            this.comboBoxBass.Name = "comboBoxBass";
            this.comboBoxBass.Size = new System.Drawing.Size(72, 34);
            this.comboBoxBass.TabIndex = 143;
            this.comboBoxBass.SelectedIndexChanged += new System.EventHandler(this.comboBoxBass_SelectedIndexChanged);
            // 
            // lblBass
            // 
            this.lblBass.AutoSize = true;
            this.lblBass.BackColor = System.Drawing.Color.White;
            this.lblBass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBass.Location = new System.Drawing.Point(185, 43);
            this.lblBass.Name = "lblBass";
            this.lblBass.Size = new System.Drawing.Size(48, 26);
            this.lblBass.TabIndex = 118;
            this.lblBass.Tag = "SET_VOLUME";
            this.lblBass.Text = "Set";
            // 
            // radioSetBass
            // 
            this.radioSetBass.BackColor = System.Drawing.Color.Transparent;
            this.radioSetBass.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioSetBass.Depress = ((System.Drawing.Image)(resources.GetObject("radioSetBass.Depress")));
            this.radioSetBass.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSetBass.Disabled")));
            this.radioSetBass.Hover = ((System.Drawing.Image)(resources.GetObject("radioSetBass.Hover")));
            this.radioSetBass.Image = ((System.Drawing.Image)(resources.GetObject("radioSetBass.Image")));
            this.radioSetBass.Location = new System.Drawing.Point(160, 37);
            this.radioSetBass.Name = "radioSetBass";
            this.radioSetBass.Normal = ((System.Drawing.Image)(resources.GetObject("radioSetBass.Normal")));
            this.radioSetBass.Selected = ((System.Drawing.Image)(resources.GetObject("radioSetBass.Selected")));
            this.radioSetBass.Size = new System.Drawing.Size(24, 24);
            this.radioSetBass.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioSetBass.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioSetBass.TabIndex = 35;
            this.radioSetBass.Tag = "SET_BASS";
            this.radioSetBass.UseVisualStyleBackColor = false;
            this.radioSetBass.Click += new System.EventHandler(this.RadioClick);
            // 
            // lblPulseBass
            // 
            this.lblPulseBass.AutoSize = true;
            this.lblPulseBass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulseBass.Location = new System.Drawing.Point(38, 43);
            this.lblPulseBass.Name = "lblPulseBass";
            this.lblPulseBass.Size = new System.Drawing.Size(72, 26);
            this.lblPulseBass.TabIndex = 93;
            this.lblPulseBass.Text = "Pulse";
            // 
            // BassDown
            // 
            this.BassDown.BackColor = System.Drawing.Color.Transparent;
            this.BassDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BassDown.Depress = ((System.Drawing.Image)(resources.GetObject("BassDown.Depress")));
            this.BassDown.Disabled = ((System.Drawing.Image)(resources.GetObject("BassDown.Disabled")));
            this.BassDown.Hover = ((System.Drawing.Image)(resources.GetObject("BassDown.Hover")));
            this.BassDown.Image = ((System.Drawing.Image)(resources.GetObject("BassDown.Image")));
            this.BassDown.Location = new System.Drawing.Point(115, 62);
            this.BassDown.Name = "BassDown";
            this.BassDown.Normal = ((System.Drawing.Image)(resources.GetObject("BassDown.Normal")));
            this.BassDown.Selected = ((System.Drawing.Image)(resources.GetObject("BassDown.Selected")));
            this.BassDown.Size = new System.Drawing.Size(24, 24);
            this.BassDown.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.BassDown.Style = Quasario.Common.Driver.ControllerAmp.C4Style.BUTTON;
            this.BassDown.TabIndex = 34;
            this.BassDown.UseVisualStyleBackColor = false;
            this.BassDown.Click += new System.EventHandler(this.BassDown_click);
            // 
            // BassUp
            // 
            this.BassUp.BackColor = System.Drawing.Color.Transparent;
            this.BassUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BassUp.Depress = ((System.Drawing.Image)(resources.GetObject("BassUp.Depress")));
            this.BassUp.Disabled = ((System.Drawing.Image)(resources.GetObject("BassUp.Disabled")));
            this.BassUp.Hover = ((System.Drawing.Image)(resources.GetObject("BassUp.Hover")));
            this.BassUp.Image = ((System.Drawing.Image)(resources.GetObject("BassUp.Image")));
            this.BassUp.Location = new System.Drawing.Point(115, 14);
            this.BassUp.Name = "BassUp";
            this.BassUp.Normal = ((System.Drawing.Image)(resources.GetObject("BassUp.Normal")));
            this.BassUp.Selected = ((System.Drawing.Image)(resources.GetObject("BassUp.Selected")));
            this.BassUp.Size = new System.Drawing.Size(24, 24);
            this.BassUp.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.BassUp.Style = Quasario.Common.Driver.ControllerAmp.C4Style.BUTTON;
            this.BassUp.TabIndex = 33;
            this.BassUp.UseVisualStyleBackColor = false;
            this.BassUp.Click += new System.EventHandler(this.BassUp_click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.White;
            this.pictureBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(72, 18);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(72, 64);
            this.pictureBox2.TabIndex = 88;
            this.pictureBox2.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(35, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 26);
            this.label2.TabIndex = 86;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.SystemColors.Control;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(35, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0, 26);
            this.label3.TabIndex = 85;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.SystemColors.Control;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(35, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0, 26);
            this.label4.TabIndex = 84;
            // 
            // grpOutput
            // 
            this.grpOutput.Controls.Add(this.listOutputs);
            this.grpOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpOutput.Location = new System.Drawing.Point(23, 116);
            this.grpOutput.Name = "grpOutput";
            this.grpOutput.Size = new System.Drawing.Size(298, 37);
            this.grpOutput.TabIndex = 9;
            this.grpOutput.TabStop = false;
            this.grpOutput.Text = "Output";
            // 
            // listOutputs
            // 
            this.listOutputs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listOutputs.Location = new System.Drawing.Point(64, 11);
            this.listOutputs.Name = "listOutputs";
            this.listOutputs.Size = new System.Drawing.Size(120, 34);
            this.listOutputs.TabIndex = 10;
            this.listOutputs.SelectedIndexChanged += new System.EventHandler(this.OutputIndexChanged);
            // 
            // grpInput
            // 
            this.grpInput.Controls.Add(this.InputGain_DB_Label);
            this.grpInput.Controls.Add(this.InputGainTrackBar);
            this.grpInput.Controls.Add(this.InputComboBox);
            this.grpInput.Controls.Add(this.radioButtonSetInputGain);
            this.grpInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpInput.Location = new System.Drawing.Point(23, 7);
            this.grpInput.Name = "grpInput";
            this.grpInput.Size = new System.Drawing.Size(298, 104);
            this.grpInput.TabIndex = 1;
            this.grpInput.TabStop = false;
            this.grpInput.Text = "Input Gain";
            // 
            // InputGain_DB_Label
            // 
            this.InputGain_DB_Label.BackColor = System.Drawing.SystemColors.Window;
            this.InputGain_DB_Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.InputGain_DB_Label.Location = new System.Drawing.Point(164, 60);
            this.InputGain_DB_Label.Name = "InputGain_DB_Label";
            this.InputGain_DB_Label.Size = new System.Drawing.Size(65, 20);
            this.InputGain_DB_Label.TabIndex = 0;
            this.InputGain_DB_Label.Text = "0 dB";
            this.InputGain_DB_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // InputGainTrackBar
            // 
            this.InputGainTrackBar.Location = new System.Drawing.Point(42, 48);
            this.InputGainTrackBar.Maximum = 24;
            this.InputGainTrackBar.Minimum = -24;
            this.InputGainTrackBar.Name = "InputGainTrackBar";
            this.InputGainTrackBar.Size = new System.Drawing.Size(116, 90);
            this.InputGainTrackBar.TabIndex = 7;
            this.InputGainTrackBar.TickFrequency = 4;
            this.InputGainTrackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.InputGainTrackBar.Scroll += new System.EventHandler(this.InputGainTrackBar_Scroll);
            // 
            // InputComboBox
            // 
            this.InputComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InputComboBox.FormattingEnabled = true;
            this.InputComboBox.Location = new System.Drawing.Point(41, 24);
            this.InputComboBox.Name = "InputComboBox";
            this.InputComboBox.Size = new System.Drawing.Size(121, 34);
            this.InputComboBox.TabIndex = 6;
            this.InputComboBox.SelectedIndexChanged += new System.EventHandler(this.InputComboBox_SelectedIndexChanged);
            // 
            // radioButtonSetInputGain
            // 
            this.radioButtonSetInputGain.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonSetInputGain.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonSetInputGain.Depress = ((System.Drawing.Image)(resources.GetObject("radioButtonSetInputGain.Depress")));
            this.radioButtonSetInputGain.Disabled = ((System.Drawing.Image)(resources.GetObject("radioButtonSetInputGain.Disabled")));
            this.radioButtonSetInputGain.Hover = ((System.Drawing.Image)(resources.GetObject("radioButtonSetInputGain.Hover")));
            this.radioButtonSetInputGain.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSetInputGain.Image")));
            this.radioButtonSetInputGain.Location = new System.Drawing.Point(11, 21);
            this.radioButtonSetInputGain.Name = "radioButtonSetInputGain";
            this.radioButtonSetInputGain.Normal = ((System.Drawing.Image)(resources.GetObject("radioButtonSetInputGain.Normal")));
            this.radioButtonSetInputGain.Selected = ((System.Drawing.Image)(resources.GetObject("radioButtonSetInputGain.Selected")));
            this.radioButtonSetInputGain.Size = new System.Drawing.Size(24, 24);
            this.radioButtonSetInputGain.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioButtonSetInputGain.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioButtonSetInputGain.TabIndex = 5;
            this.radioButtonSetInputGain.Tag = "SET_INPUTGAIN_LEVEL";
            this.radioButtonSetInputGain.UseVisualStyleBackColor = false;
            this.radioButtonSetInputGain.Click += new System.EventHandler(this.RadioClick);
            // 
            // grpVolume
            // 
            this.grpVolume.Controls.Add(this.lblPulse);
            this.grpVolume.Controls.Add(this.lblStop);
            this.grpVolume.Controls.Add(this.lblStart);
            this.grpVolume.Controls.Add(this.radioStartVolume);
            this.grpVolume.Controls.Add(this.panelVolCh);
            this.grpVolume.Controls.Add(this.panelSetVol);
            this.grpVolume.Controls.Add(this.volumeDown);
            this.grpVolume.Controls.Add(this.volumeUp);
            this.grpVolume.Controls.Add(this.pictureVol);
            this.grpVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpVolume.Location = new System.Drawing.Point(23, 158);
            this.grpVolume.Name = "grpVolume";
            this.grpVolume.Size = new System.Drawing.Size(297, 104);
            this.grpVolume.TabIndex = 19;
            this.grpVolume.TabStop = false;
            this.grpVolume.Text = "Volume";
            // 
            // lblPulse
            // 
            this.lblPulse.AutoSize = true;
            this.lblPulse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulse.Location = new System.Drawing.Point(33, 68);
            this.lblPulse.Name = "lblPulse";
            this.lblPulse.Size = new System.Drawing.Size(72, 26);
            this.lblPulse.TabIndex = 57;
            this.lblPulse.Tag = "";
            this.lblPulse.Text = "Pulse";
            // 
            // lblStop
            // 
            this.lblStop.AutoSize = true;
            this.lblStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStop.Location = new System.Drawing.Point(33, 44);
            this.lblStop.Name = "lblStop";
            this.lblStop.Size = new System.Drawing.Size(61, 26);
            this.lblStop.TabIndex = 53;
            this.lblStop.Tag = "";
            this.lblStop.Text = "Stop";
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStart.Location = new System.Drawing.Point(33, 20);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(63, 26);
            this.lblStart.TabIndex = 50;
            this.lblStart.Tag = "";
            this.lblStart.Text = "Start";
            // 
            // radioStartVolume
            // 
            this.radioStartVolume.BackColor = System.Drawing.Color.Transparent;
            this.radioStartVolume.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioStartVolume.Depress = ((System.Drawing.Image)(resources.GetObject("radioStartVolume.Depress")));
            this.radioStartVolume.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStartVolume.Disabled")));
            this.radioStartVolume.Hover = ((System.Drawing.Image)(resources.GetObject("radioStartVolume.Hover")));
            this.radioStartVolume.Image = ((System.Drawing.Image)(resources.GetObject("radioStartVolume.Image")));
            this.radioStartVolume.Location = new System.Drawing.Point(11, 16);
            this.radioStartVolume.Name = "radioStartVolume";
            this.radioStartVolume.Normal = ((System.Drawing.Image)(resources.GetObject("radioStartVolume.Normal")));
            this.radioStartVolume.Selected = ((System.Drawing.Image)(resources.GetObject("radioStartVolume.Selected")));
            this.radioStartVolume.Size = new System.Drawing.Size(24, 24);
            this.radioStartVolume.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioStartVolume.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioStartVolume.TabIndex = 20;
            this.radioStartVolume.Tag = "START_VOLUME";
            this.radioStartVolume.UseVisualStyleBackColor = false;
            this.radioStartVolume.Click += new System.EventHandler(this.RadioClick);
            // 
            // panelVolCh
            // 
            this.panelVolCh.Controls.Add(this.radioPulseVolume);
            this.panelVolCh.Controls.Add(this.radioStopVolume);
            this.panelVolCh.Location = new System.Drawing.Point(8, 16);
            this.panelVolCh.Name = "panelVolCh";
            this.panelVolCh.Size = new System.Drawing.Size(32, 75);
            this.panelVolCh.TabIndex = 80;
            // 
            // radioPulseVolume
            // 
            this.radioPulseVolume.BackColor = System.Drawing.Color.Transparent;
            this.radioPulseVolume.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioPulseVolume.Depress = ((System.Drawing.Image)(resources.GetObject("radioPulseVolume.Depress")));
            this.radioPulseVolume.Disabled = ((System.Drawing.Image)(resources.GetObject("radioPulseVolume.Disabled")));
            this.radioPulseVolume.Hover = ((System.Drawing.Image)(resources.GetObject("radioPulseVolume.Hover")));
            this.radioPulseVolume.Image = ((System.Drawing.Image)(resources.GetObject("radioPulseVolume.Image")));
            this.radioPulseVolume.Location = new System.Drawing.Point(3, 48);
            this.radioPulseVolume.Name = "radioPulseVolume";
            this.radioPulseVolume.Normal = ((System.Drawing.Image)(resources.GetObject("radioPulseVolume.Normal")));
            this.radioPulseVolume.Selected = ((System.Drawing.Image)(resources.GetObject("radioPulseVolume.Selected")));
            this.radioPulseVolume.Size = new System.Drawing.Size(24, 24);
            this.radioPulseVolume.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioPulseVolume.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioPulseVolume.TabIndex = 22;
            this.radioPulseVolume.Tag = "PULSE_VOLUME";
            this.radioPulseVolume.UseVisualStyleBackColor = false;
            this.radioPulseVolume.Click += new System.EventHandler(this.RadioClick);
            // 
            // radioStopVolume
            // 
            this.radioStopVolume.BackColor = System.Drawing.Color.Transparent;
            this.radioStopVolume.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioStopVolume.Depress = ((System.Drawing.Image)(resources.GetObject("radioStopVolume.Depress")));
            this.radioStopVolume.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStopVolume.Disabled")));
            this.radioStopVolume.Hover = ((System.Drawing.Image)(resources.GetObject("radioStopVolume.Hover")));
            this.radioStopVolume.Image = ((System.Drawing.Image)(resources.GetObject("radioStopVolume.Image")));
            this.radioStopVolume.Location = new System.Drawing.Point(3, 23);
            this.radioStopVolume.Name = "radioStopVolume";
            this.radioStopVolume.Normal = ((System.Drawing.Image)(resources.GetObject("radioStopVolume.Normal")));
            this.radioStopVolume.Selected = ((System.Drawing.Image)(resources.GetObject("radioStopVolume.Selected")));
            this.radioStopVolume.Size = new System.Drawing.Size(24, 24);
            this.radioStopVolume.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioStopVolume.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioStopVolume.TabIndex = 21;
            this.radioStopVolume.Tag = "STOP_VOLUME";
            this.radioStopVolume.UseVisualStyleBackColor = false;
            this.radioStopVolume.Click += new System.EventHandler(this.RadioClick);
            // 
            // panelSetVol
            // 
            this.panelSetVol.Controls.Add(this.lblSet);
            this.panelSetVol.Controls.Add(this.radioSetVolume);
            this.panelSetVol.Controls.Add(this.numericVolume);
            this.panelSetVol.Location = new System.Drawing.Point(154, 40);
            this.panelSetVol.Name = "panelSetVol";
            this.panelSetVol.Size = new System.Drawing.Size(124, 24);
            this.panelSetVol.TabIndex = 79;
            // 
            // lblSet
            // 
            this.lblSet.AutoSize = true;
            this.lblSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSet.Location = new System.Drawing.Point(36, 5);
            this.lblSet.Name = "lblSet";
            this.lblSet.Size = new System.Drawing.Size(48, 26);
            this.lblSet.TabIndex = 75;
            this.lblSet.Text = "Set";
            // 
            // radioSetVolume
            // 
            this.radioSetVolume.BackColor = System.Drawing.Color.Transparent;
            this.radioSetVolume.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioSetVolume.Depress = ((System.Drawing.Image)(resources.GetObject("radioSetVolume.Depress")));
            this.radioSetVolume.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSetVolume.Disabled")));
            this.radioSetVolume.Hover = ((System.Drawing.Image)(resources.GetObject("radioSetVolume.Hover")));
            this.radioSetVolume.Image = ((System.Drawing.Image)(resources.GetObject("radioSetVolume.Image")));
            this.radioSetVolume.Location = new System.Drawing.Point(4, -1);
            this.radioSetVolume.Name = "radioSetVolume";
            this.radioSetVolume.Normal = ((System.Drawing.Image)(resources.GetObject("radioSetVolume.Normal")));
            this.radioSetVolume.Selected = ((System.Drawing.Image)(resources.GetObject("radioSetVolume.Selected")));
            this.radioSetVolume.Size = new System.Drawing.Size(24, 24);
            this.radioSetVolume.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioSetVolume.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioSetVolume.TabIndex = 25;
            this.radioSetVolume.Tag = "SET_VOLUME";
            this.radioSetVolume.UseVisualStyleBackColor = false;
            this.radioSetVolume.Click += new System.EventHandler(this.RadioClick);
            // 
            // numericVolume
            // 
            this.numericVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericVolume.Location = new System.Drawing.Point(62, 1);
            this.numericVolume.Name = "numericVolume";
            this.numericVolume.Size = new System.Drawing.Size(54, 32);
            this.numericVolume.TabIndex = 26;
            this.numericVolume.ValueChanged += new System.EventHandler(this.VolumeLevel_changed);
            this.numericVolume.Click += new System.EventHandler(this.VolumeLevel_click);
            // 
            // volumeDown
            // 
            this.volumeDown.BackColor = System.Drawing.Color.Transparent;
            this.volumeDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.volumeDown.Depress = ((System.Drawing.Image)(resources.GetObject("volumeDown.Depress")));
            this.volumeDown.Disabled = ((System.Drawing.Image)(resources.GetObject("volumeDown.Disabled")));
            this.volumeDown.Hover = ((System.Drawing.Image)(resources.GetObject("volumeDown.Hover")));
            this.volumeDown.Image = ((System.Drawing.Image)(resources.GetObject("volumeDown.Image")));
            this.volumeDown.Location = new System.Drawing.Point(109, 62);
            this.volumeDown.Name = "volumeDown";
            this.volumeDown.Normal = ((System.Drawing.Image)(resources.GetObject("volumeDown.Normal")));
            this.volumeDown.Selected = ((System.Drawing.Image)(resources.GetObject("volumeDown.Selected")));
            this.volumeDown.Size = new System.Drawing.Size(24, 24);
            this.volumeDown.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.volumeDown.Style = Quasario.Common.Driver.ControllerAmp.C4Style.BUTTON;
            this.volumeDown.TabIndex = 24;
            this.volumeDown.UseVisualStyleBackColor = false;
            this.volumeDown.Click += new System.EventHandler(this.VolumeDown_click);
            // 
            // volumeUp
            // 
            this.volumeUp.BackColor = System.Drawing.Color.Transparent;
            this.volumeUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.volumeUp.Depress = ((System.Drawing.Image)(resources.GetObject("volumeUp.Depress")));
            this.volumeUp.Disabled = ((System.Drawing.Image)(resources.GetObject("volumeUp.Disabled")));
            this.volumeUp.Hover = ((System.Drawing.Image)(resources.GetObject("volumeUp.Hover")));
            this.volumeUp.Image = ((System.Drawing.Image)(resources.GetObject("volumeUp.Image")));
            this.volumeUp.Location = new System.Drawing.Point(109, 14);
            this.volumeUp.Name = "volumeUp";
            this.volumeUp.Normal = ((System.Drawing.Image)(resources.GetObject("volumeUp.Normal")));
            this.volumeUp.Selected = ((System.Drawing.Image)(resources.GetObject("volumeUp.Selected")));
            this.volumeUp.Size = new System.Drawing.Size(24, 24);
            this.volumeUp.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.volumeUp.Style = Quasario.Common.Driver.ControllerAmp.C4Style.BUTTON;
            this.volumeUp.TabIndex = 23;
            this.volumeUp.UseVisualStyleBackColor = false;
            this.volumeUp.Click += new System.EventHandler(this.VolumeUp_click);
            // 
            // pictureVol
            // 
            this.pictureVol.BackColor = System.Drawing.Color.White;
            this.pictureVol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pictureVol.Image = ((System.Drawing.Image)(resources.GetObject("pictureVol.Image")));
            this.pictureVol.Location = new System.Drawing.Point(66, 18);
            this.pictureVol.Name = "pictureVol";
            this.pictureVol.Size = new System.Drawing.Size(72, 64);
            this.pictureVol.TabIndex = 31;
            this.pictureVol.TabStop = false;
            // 
            // grpMuteBox
            // 
            this.grpMuteBox.Controls.Add(this.lblToggleMute);
            this.grpMuteBox.Controls.Add(this.comboMute);
            this.grpMuteBox.Controls.Add(this.lblSetMute);
            this.grpMuteBox.Controls.Add(this.radioSetMute);
            this.grpMuteBox.Controls.Add(this.radioToggleMute);
            this.grpMuteBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpMuteBox.Location = new System.Drawing.Point(23, 560);
            this.grpMuteBox.Name = "grpMuteBox";
            this.grpMuteBox.Size = new System.Drawing.Size(298, 48);
            this.grpMuteBox.TabIndex = 59;
            this.grpMuteBox.TabStop = false;
            this.grpMuteBox.Text = "Mute Settings";
            // 
            // lblToggleMute
            // 
            this.lblToggleMute.AutoSize = true;
            this.lblToggleMute.Location = new System.Drawing.Point(44, 22);
            this.lblToggleMute.Name = "lblToggleMute";
            this.lblToggleMute.Size = new System.Drawing.Size(83, 26);
            this.lblToggleMute.TabIndex = 125;
            this.lblToggleMute.Text = "Toggle";
            // 
            // comboMute
            // 
            this.comboMute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMute.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.comboMute.Location = new System.Drawing.Point(216, 18);
            this.comboMute.Name = "comboMute";
            this.comboMute.Size = new System.Drawing.Size(56, 34);
            this.comboMute.TabIndex = 62;
            this.comboMute.SelectedIndexChanged += new System.EventHandler(this.ComboMute_selectChanged);
            this.comboMute.Click += new System.EventHandler(this.comboMute_Click);
            // 
            // lblSetMute
            // 
            this.lblSetMute.AutoSize = true;
            this.lblSetMute.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSetMute.Location = new System.Drawing.Point(185, 22);
            this.lblSetMute.Name = "lblSetMute";
            this.lblSetMute.Size = new System.Drawing.Size(48, 26);
            this.lblSetMute.TabIndex = 123;
            this.lblSetMute.Text = "Set";
            // 
            // radioSetMute
            // 
            this.radioSetMute.BackColor = System.Drawing.Color.Transparent;
            this.radioSetMute.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioSetMute.Depress = ((System.Drawing.Image)(resources.GetObject("radioSetMute.Depress")));
            this.radioSetMute.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSetMute.Disabled")));
            this.radioSetMute.Hover = ((System.Drawing.Image)(resources.GetObject("radioSetMute.Hover")));
            this.radioSetMute.Image = ((System.Drawing.Image)(resources.GetObject("radioSetMute.Image")));
            this.radioSetMute.Location = new System.Drawing.Point(160, 16);
            this.radioSetMute.Name = "radioSetMute";
            this.radioSetMute.Normal = ((System.Drawing.Image)(resources.GetObject("radioSetMute.Normal")));
            this.radioSetMute.Selected = ((System.Drawing.Image)(resources.GetObject("radioSetMute.Selected")));
            this.radioSetMute.Size = new System.Drawing.Size(24, 24);
            this.radioSetMute.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioSetMute.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioSetMute.TabIndex = 61;
            this.radioSetMute.Tag = "SET_MUTE";
            this.radioSetMute.UseVisualStyleBackColor = false;
            this.radioSetMute.Click += new System.EventHandler(this.RadioClick);
            // 
            // radioToggleMute
            // 
            this.radioToggleMute.BackColor = System.Drawing.Color.Transparent;
            this.radioToggleMute.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioToggleMute.Depress = ((System.Drawing.Image)(resources.GetObject("radioToggleMute.Depress")));
            this.radioToggleMute.Disabled = ((System.Drawing.Image)(resources.GetObject("radioToggleMute.Disabled")));
            this.radioToggleMute.Hover = ((System.Drawing.Image)(resources.GetObject("radioToggleMute.Hover")));
            this.radioToggleMute.Image = ((System.Drawing.Image)(resources.GetObject("radioToggleMute.Image")));
            this.radioToggleMute.Location = new System.Drawing.Point(8, 16);
            this.radioToggleMute.Name = "radioToggleMute";
            this.radioToggleMute.Normal = ((System.Drawing.Image)(resources.GetObject("radioToggleMute.Normal")));
            this.radioToggleMute.Selected = ((System.Drawing.Image)(resources.GetObject("radioToggleMute.Selected")));
            this.radioToggleMute.Size = new System.Drawing.Size(24, 24);
            this.radioToggleMute.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioToggleMute.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioToggleMute.TabIndex = 60;
            this.radioToggleMute.Tag = "TOGGLE_MUTE";
            this.radioToggleMute.UseVisualStyleBackColor = false;
            this.radioToggleMute.Click += new System.EventHandler(this.RadioClick);
            // 
            // groupBoxMonoSum
            // 
            this.groupBoxMonoSum.Controls.Add(this.label1);
            this.groupBoxMonoSum.Controls.Add(this.comboBoxMonoSum);
            this.groupBoxMonoSum.Controls.Add(this.label5);
            this.groupBoxMonoSum.Controls.Add(this.radioButtonSetMonoSum);
            this.groupBoxMonoSum.Controls.Add(this.radioButtonToggleMonoSum);
            this.groupBoxMonoSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBoxMonoSum.Location = new System.Drawing.Point(23, 719);
            this.groupBoxMonoSum.Name = "groupBoxMonoSum";
            this.groupBoxMonoSum.Size = new System.Drawing.Size(298, 48);
            this.groupBoxMonoSum.TabIndex = 89;
            this.groupBoxMonoSum.TabStop = false;
            this.groupBoxMonoSum.Text = "Mono Summing Settings";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(44, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 26);
            this.label1.TabIndex = 125;
            this.label1.Text = "Toggle";
            // 
            // comboBoxMonoSum
            // 
            this.comboBoxMonoSum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMonoSum.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.comboBoxMonoSum.Location = new System.Drawing.Point(216, 18);
            this.comboBoxMonoSum.Name = "comboBoxMonoSum";
            this.comboBoxMonoSum.Size = new System.Drawing.Size(56, 34);
            this.comboBoxMonoSum.TabIndex = 92;
            this.comboBoxMonoSum.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonoSum_SelectedIndexChanged);
            this.comboBoxMonoSum.Click += new System.EventHandler(this.comboBoxMonoSum_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(185, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 26);
            this.label5.TabIndex = 123;
            this.label5.Text = "Set";
            // 
            // radioButtonSetMonoSum
            // 
            this.radioButtonSetMonoSum.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonSetMonoSum.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonSetMonoSum.Depress = ((System.Drawing.Image)(resources.GetObject("radioButtonSetMonoSum.Depress")));
            this.radioButtonSetMonoSum.Disabled = ((System.Drawing.Image)(resources.GetObject("radioButtonSetMonoSum.Disabled")));
            this.radioButtonSetMonoSum.Hover = ((System.Drawing.Image)(resources.GetObject("radioButtonSetMonoSum.Hover")));
            this.radioButtonSetMonoSum.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSetMonoSum.Image")));
            this.radioButtonSetMonoSum.Location = new System.Drawing.Point(160, 16);
            this.radioButtonSetMonoSum.Name = "radioButtonSetMonoSum";
            this.radioButtonSetMonoSum.Normal = ((System.Drawing.Image)(resources.GetObject("radioButtonSetMonoSum.Normal")));
            this.radioButtonSetMonoSum.Selected = ((System.Drawing.Image)(resources.GetObject("radioButtonSetMonoSum.Selected")));
            this.radioButtonSetMonoSum.Size = new System.Drawing.Size(24, 24);
            this.radioButtonSetMonoSum.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioButtonSetMonoSum.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioButtonSetMonoSum.TabIndex = 91;
            this.radioButtonSetMonoSum.Tag = "SET_MONOSUM";
            this.radioButtonSetMonoSum.UseVisualStyleBackColor = false;
            this.radioButtonSetMonoSum.Click += new System.EventHandler(this.RadioClick);
            // 
            // radioButtonToggleMonoSum
            // 
            this.radioButtonToggleMonoSum.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonToggleMonoSum.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonToggleMonoSum.Depress = ((System.Drawing.Image)(resources.GetObject("radioButtonToggleMonoSum.Depress")));
            this.radioButtonToggleMonoSum.Disabled = ((System.Drawing.Image)(resources.GetObject("radioButtonToggleMonoSum.Disabled")));
            this.radioButtonToggleMonoSum.Hover = ((System.Drawing.Image)(resources.GetObject("radioButtonToggleMonoSum.Hover")));
            this.radioButtonToggleMonoSum.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonToggleMonoSum.Image")));
            this.radioButtonToggleMonoSum.Location = new System.Drawing.Point(8, 16);
            this.radioButtonToggleMonoSum.Name = "radioButtonToggleMonoSum";
            this.radioButtonToggleMonoSum.Normal = ((System.Drawing.Image)(resources.GetObject("radioButtonToggleMonoSum.Normal")));
            this.radioButtonToggleMonoSum.Selected = ((System.Drawing.Image)(resources.GetObject("radioButtonToggleMonoSum.Selected")));
            this.radioButtonToggleMonoSum.Size = new System.Drawing.Size(24, 24);
            this.radioButtonToggleMonoSum.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioButtonToggleMonoSum.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioButtonToggleMonoSum.TabIndex = 90;
            this.radioButtonToggleMonoSum.Tag = "TOGGLE_MONOSUM";
            this.radioButtonToggleMonoSum.UseVisualStyleBackColor = false;
            this.radioButtonToggleMonoSum.Click += new System.EventHandler(this.RadioClick);
            // 
            // groupBoxMaxVolume
            // 
            this.groupBoxMaxVolume.Controls.Add(this.numericUpDownMaxVol);
            this.groupBoxMaxVolume.Controls.Add(this.label7);
            this.groupBoxMaxVolume.Controls.Add(this.radioButtonSetMaxVolume);
            this.groupBoxMaxVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBoxMaxVolume.Location = new System.Drawing.Point(23, 613);
            this.groupBoxMaxVolume.Name = "groupBoxMaxVolume";
            this.groupBoxMaxVolume.Size = new System.Drawing.Size(298, 48);
            this.groupBoxMaxVolume.TabIndex = 69;
            this.groupBoxMaxVolume.TabStop = false;
            this.groupBoxMaxVolume.Text = "Max Volume Settings";
            // 
            // numericUpDownMaxVol
            // 
            this.numericUpDownMaxVol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownMaxVol.Location = new System.Drawing.Point(216, 18);
            this.numericUpDownMaxVol.Name = "numericUpDownMaxVol";
            this.numericUpDownMaxVol.Size = new System.Drawing.Size(54, 32);
            this.numericUpDownMaxVol.TabIndex = 71;
            this.numericUpDownMaxVol.ValueChanged += new System.EventHandler(this.numericUpDownMaxVol_ValueChanged);
            this.numericUpDownMaxVol.Click += new System.EventHandler(this.numericUpDownMaxVol_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(185, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 26);
            this.label7.TabIndex = 123;
            this.label7.Text = "Set";
            // 
            // radioButtonSetMaxVolume
            // 
            this.radioButtonSetMaxVolume.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonSetMaxVolume.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonSetMaxVolume.Depress = ((System.Drawing.Image)(resources.GetObject("radioButtonSetMaxVolume.Depress")));
            this.radioButtonSetMaxVolume.Disabled = ((System.Drawing.Image)(resources.GetObject("radioButtonSetMaxVolume.Disabled")));
            this.radioButtonSetMaxVolume.Hover = ((System.Drawing.Image)(resources.GetObject("radioButtonSetMaxVolume.Hover")));
            this.radioButtonSetMaxVolume.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSetMaxVolume.Image")));
            this.radioButtonSetMaxVolume.Location = new System.Drawing.Point(160, 16);
            this.radioButtonSetMaxVolume.Name = "radioButtonSetMaxVolume";
            this.radioButtonSetMaxVolume.Normal = ((System.Drawing.Image)(resources.GetObject("radioButtonSetMaxVolume.Normal")));
            this.radioButtonSetMaxVolume.Selected = ((System.Drawing.Image)(resources.GetObject("radioButtonSetMaxVolume.Selected")));
            this.radioButtonSetMaxVolume.Size = new System.Drawing.Size(24, 24);
            this.radioButtonSetMaxVolume.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioButtonSetMaxVolume.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioButtonSetMaxVolume.TabIndex = 70;
            this.radioButtonSetMaxVolume.Tag = "SET_MAX_VOLUME";
            this.radioButtonSetMaxVolume.UseVisualStyleBackColor = false;
            this.radioButtonSetMaxVolume.Click += new System.EventHandler(this.RadioClick);
            // 
            // groupBoxEqualizer
            // 
            this.groupBoxEqualizer.Controls.Add(this.comboBoxEqSelection);
            this.groupBoxEqualizer.Controls.Add(this.radioButtonetEQPreset);
            this.groupBoxEqualizer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBoxEqualizer.Location = new System.Drawing.Point(23, 773);
            this.groupBoxEqualizer.Name = "groupBoxEqualizer";
            this.groupBoxEqualizer.Size = new System.Drawing.Size(298, 48);
            this.groupBoxEqualizer.TabIndex = 109;
            this.groupBoxEqualizer.TabStop = false;
            this.groupBoxEqualizer.Text = "EQ Preset Settings";
            // 
            // comboBoxEqSelection
            // 
            this.comboBoxEqSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEqSelection.FormattingEnabled = true;
            this.comboBoxEqSelection.Location = new System.Drawing.Point(43, 20);
            this.comboBoxEqSelection.Name = "comboBoxEqSelection";
            this.comboBoxEqSelection.Size = new System.Drawing.Size(240, 34);
            this.comboBoxEqSelection.TabIndex = 111;
            this.comboBoxEqSelection.SelectedIndexChanged += new System.EventHandler(this.comboBoxEqSelection_SelectedIndexChanged);
            this.comboBoxEqSelection.Click += new System.EventHandler(this.comboBoxEqSelection_Click);
            // 
            // radioButtonetEQPreset
            // 
            this.radioButtonetEQPreset.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonetEQPreset.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonetEQPreset.Depress = ((System.Drawing.Image)(resources.GetObject("radioButtonetEQPreset.Depress")));
            this.radioButtonetEQPreset.Disabled = ((System.Drawing.Image)(resources.GetObject("radioButtonetEQPreset.Disabled")));
            this.radioButtonetEQPreset.Hover = ((System.Drawing.Image)(resources.GetObject("radioButtonetEQPreset.Hover")));
            this.radioButtonetEQPreset.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonetEQPreset.Image")));
            this.radioButtonetEQPreset.Location = new System.Drawing.Point(9, 16);
            this.radioButtonetEQPreset.Name = "radioButtonetEQPreset";
            this.radioButtonetEQPreset.Normal = ((System.Drawing.Image)(resources.GetObject("radioButtonetEQPreset.Normal")));
            this.radioButtonetEQPreset.Selected = ((System.Drawing.Image)(resources.GetObject("radioButtonetEQPreset.Selected")));
            this.radioButtonetEQPreset.Size = new System.Drawing.Size(24, 24);
            this.radioButtonetEQPreset.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioButtonetEQPreset.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioButtonetEQPreset.TabIndex = 110;
            this.radioButtonetEQPreset.Tag = "SET_EQPRESET";
            this.radioButtonetEQPreset.UseVisualStyleBackColor = false;
            this.radioButtonetEQPreset.Click += new System.EventHandler(this.RadioClick);
            // 
            // groupBoxVirtualSurround
            // 
            this.groupBoxVirtualSurround.Controls.Add(this.label9);
            this.groupBoxVirtualSurround.Controls.Add(this.comboBoxVirtualSurround);
            this.groupBoxVirtualSurround.Controls.Add(this.label10);
            this.groupBoxVirtualSurround.Controls.Add(this.radioButtonSetVirtualSurround);
            this.groupBoxVirtualSurround.Controls.Add(this.radioButtonToggleVirtualSurround);
            this.groupBoxVirtualSurround.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBoxVirtualSurround.Location = new System.Drawing.Point(23, 896);
            this.groupBoxVirtualSurround.Name = "groupBoxVirtualSurround";
            this.groupBoxVirtualSurround.Size = new System.Drawing.Size(298, 48);
            this.groupBoxVirtualSurround.TabIndex = 126;
            this.groupBoxVirtualSurround.TabStop = false;
            this.groupBoxVirtualSurround.Text = "Virtual Surround Settings";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(44, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(83, 26);
            this.label9.TabIndex = 125;
            this.label9.Text = "Toggle";
            // 
            // comboBoxVirtualSurround
            // 
            this.comboBoxVirtualSurround.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVirtualSurround.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.comboBoxVirtualSurround.Location = new System.Drawing.Point(216, 18);
            this.comboBoxVirtualSurround.Name = "comboBoxVirtualSurround";
            this.comboBoxVirtualSurround.Size = new System.Drawing.Size(56, 34);
            this.comboBoxVirtualSurround.TabIndex = 82;
            this.comboBoxVirtualSurround.SelectedIndexChanged += new System.EventHandler(this.comboBoxVirtualSurround_SelectedIndexChanged);
            this.comboBoxVirtualSurround.Click += new System.EventHandler(this.comboBoxVirtualSurround_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(185, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 26);
            this.label10.TabIndex = 123;
            this.label10.Text = "Set";
            // 
            // radioButtonSetVirtualSurround
            // 
            this.radioButtonSetVirtualSurround.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonSetVirtualSurround.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonSetVirtualSurround.Depress = ((System.Drawing.Image)(resources.GetObject("radioButtonSetVirtualSurround.Depress")));
            this.radioButtonSetVirtualSurround.Disabled = ((System.Drawing.Image)(resources.GetObject("radioButtonSetVirtualSurround.Disabled")));
            this.radioButtonSetVirtualSurround.Hover = ((System.Drawing.Image)(resources.GetObject("radioButtonSetVirtualSurround.Hover")));
            this.radioButtonSetVirtualSurround.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSetVirtualSurround.Image")));
            this.radioButtonSetVirtualSurround.Location = new System.Drawing.Point(160, 16);
            this.radioButtonSetVirtualSurround.Name = "radioButtonSetVirtualSurround";
            this.radioButtonSetVirtualSurround.Normal = ((System.Drawing.Image)(resources.GetObject("radioButtonSetVirtualSurround.Normal")));
            this.radioButtonSetVirtualSurround.Selected = ((System.Drawing.Image)(resources.GetObject("radioButtonSetVirtualSurround.Selected")));
            this.radioButtonSetVirtualSurround.Size = new System.Drawing.Size(24, 24);
            this.radioButtonSetVirtualSurround.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioButtonSetVirtualSurround.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioButtonSetVirtualSurround.TabIndex = 81;
            this.radioButtonSetVirtualSurround.Tag = "SET_VIRTUAL_SURROUND";
            this.radioButtonSetVirtualSurround.UseVisualStyleBackColor = false;
            this.radioButtonSetVirtualSurround.Click += new System.EventHandler(this.RadioClick);
            // 
            // radioButtonToggleVirtualSurround
            // 
            this.radioButtonToggleVirtualSurround.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonToggleVirtualSurround.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonToggleVirtualSurround.Depress = ((System.Drawing.Image)(resources.GetObject("radioButtonToggleVirtualSurround.Depress")));
            this.radioButtonToggleVirtualSurround.Disabled = ((System.Drawing.Image)(resources.GetObject("radioButtonToggleVirtualSurround.Disabled")));
            this.radioButtonToggleVirtualSurround.Hover = ((System.Drawing.Image)(resources.GetObject("radioButtonToggleVirtualSurround.Hover")));
            this.radioButtonToggleVirtualSurround.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonToggleVirtualSurround.Image")));
            this.radioButtonToggleVirtualSurround.Location = new System.Drawing.Point(8, 16);
            this.radioButtonToggleVirtualSurround.Name = "radioButtonToggleVirtualSurround";
            this.radioButtonToggleVirtualSurround.Normal = ((System.Drawing.Image)(resources.GetObject("radioButtonToggleVirtualSurround.Normal")));
            this.radioButtonToggleVirtualSurround.Selected = ((System.Drawing.Image)(resources.GetObject("radioButtonToggleVirtualSurround.Selected")));
            this.radioButtonToggleVirtualSurround.Size = new System.Drawing.Size(24, 24);
            this.radioButtonToggleVirtualSurround.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioButtonToggleVirtualSurround.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioButtonToggleVirtualSurround.TabIndex = 80;
            this.radioButtonToggleVirtualSurround.Tag = "TOGGLE_VIRTUAL_SURROUND";
            this.radioButtonToggleVirtualSurround.UseVisualStyleBackColor = false;
            this.radioButtonToggleVirtualSurround.Click += new System.EventHandler(this.RadioClick);
            // 
            // groupBoxVolumeNormalization
            // 
            this.groupBoxVolumeNormalization.Controls.Add(this.label11);
            this.groupBoxVolumeNormalization.Controls.Add(this.comboBoxVolumeNormalization);
            this.groupBoxVolumeNormalization.Controls.Add(this.label15);
            this.groupBoxVolumeNormalization.Controls.Add(this.radioButtonSetVolumeNormalization);
            this.groupBoxVolumeNormalization.Controls.Add(this.radioButtonToggleVolumeNormalization);
            this.groupBoxVolumeNormalization.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBoxVolumeNormalization.Location = new System.Drawing.Point(23, 958);
            this.groupBoxVolumeNormalization.Name = "groupBoxVolumeNormalization";
            this.groupBoxVolumeNormalization.Size = new System.Drawing.Size(298, 48);
            this.groupBoxVolumeNormalization.TabIndex = 127;
            this.groupBoxVolumeNormalization.TabStop = false;
            this.groupBoxVolumeNormalization.Text = "Volume Normalization Settings";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(44, 22);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(83, 26);
            this.label11.TabIndex = 125;
            this.label11.Text = "Toggle";
            // 
            // comboBoxVolumeNormalization
            // 
            this.comboBoxVolumeNormalization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVolumeNormalization.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.comboBoxVolumeNormalization.Location = new System.Drawing.Point(216, 18);
            this.comboBoxVolumeNormalization.Name = "comboBoxVolumeNormalization";
            this.comboBoxVolumeNormalization.Size = new System.Drawing.Size(56, 34);
            this.comboBoxVolumeNormalization.TabIndex = 82;
            this.comboBoxVolumeNormalization.SelectedIndexChanged += new System.EventHandler(this.comboBoxVolumeNorm_SelectedIndexChanged);
            this.comboBoxVolumeNormalization.Click += new System.EventHandler(this.comboBoxVolumeNorm_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(185, 21);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(48, 26);
            this.label15.TabIndex = 123;
            this.label15.Text = "Set";
            // 
            // radioButtonSetVolumeNormalization
            // 
            this.radioButtonSetVolumeNormalization.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonSetVolumeNormalization.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonSetVolumeNormalization.Depress = ((System.Drawing.Image)(resources.GetObject("radioButtonSetVolumeNormalization.Depress")));
            this.radioButtonSetVolumeNormalization.Disabled = ((System.Drawing.Image)(resources.GetObject("radioButtonSetVolumeNormalization.Disabled")));
            this.radioButtonSetVolumeNormalization.Hover = ((System.Drawing.Image)(resources.GetObject("radioButtonSetVolumeNormalization.Hover")));
            this.radioButtonSetVolumeNormalization.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSetVolumeNormalization.Image")));
            this.radioButtonSetVolumeNormalization.Location = new System.Drawing.Point(160, 16);
            this.radioButtonSetVolumeNormalization.Name = "radioButtonSetVolumeNormalization";
            this.radioButtonSetVolumeNormalization.Normal = ((System.Drawing.Image)(resources.GetObject("radioButtonSetVolumeNormalization.Normal")));
            this.radioButtonSetVolumeNormalization.Selected = ((System.Drawing.Image)(resources.GetObject("radioButtonSetVolumeNormalization.Selected")));
            this.radioButtonSetVolumeNormalization.Size = new System.Drawing.Size(24, 24);
            this.radioButtonSetVolumeNormalization.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioButtonSetVolumeNormalization.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioButtonSetVolumeNormalization.TabIndex = 81;
            this.radioButtonSetVolumeNormalization.Tag = "SET_VOLUME_NORMALIZATION";
            this.radioButtonSetVolumeNormalization.UseVisualStyleBackColor = false;
            this.radioButtonSetVolumeNormalization.Click += new System.EventHandler(this.RadioClick);
            // 
            // radioButtonToggleVolumeNormalization
            // 
            this.radioButtonToggleVolumeNormalization.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonToggleVolumeNormalization.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonToggleVolumeNormalization.Depress = ((System.Drawing.Image)(resources.GetObject("radioButtonToggleVolumeNormalization.Depress")));
            this.radioButtonToggleVolumeNormalization.Disabled = ((System.Drawing.Image)(resources.GetObject("radioButtonToggleVolumeNormalization.Disabled")));
            this.radioButtonToggleVolumeNormalization.Hover = ((System.Drawing.Image)(resources.GetObject("radioButtonToggleVolumeNormalization.Hover")));
            this.radioButtonToggleVolumeNormalization.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonToggleVolumeNormalization.Image")));
            this.radioButtonToggleVolumeNormalization.Location = new System.Drawing.Point(8, 16);
            this.radioButtonToggleVolumeNormalization.Name = "radioButtonToggleVolumeNormalization";
            this.radioButtonToggleVolumeNormalization.Normal = ((System.Drawing.Image)(resources.GetObject("radioButtonToggleVolumeNormalization.Normal")));
            this.radioButtonToggleVolumeNormalization.Selected = ((System.Drawing.Image)(resources.GetObject("radioButtonToggleVolumeNormalization.Selected")));
            this.radioButtonToggleVolumeNormalization.Size = new System.Drawing.Size(24, 24);
            this.radioButtonToggleVolumeNormalization.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioButtonToggleVolumeNormalization.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioButtonToggleVolumeNormalization.TabIndex = 80;
            this.radioButtonToggleVolumeNormalization.Tag = "TOGGLE_VOLUME_NORMALIZATION";
            this.radioButtonToggleVolumeNormalization.UseVisualStyleBackColor = false;
            this.radioButtonToggleVolumeNormalization.Click += new System.EventHandler(this.RadioClick);
            // 
            // groupBoxSubwooferVolumeOffset
            // 
            this.groupBoxSubwooferVolumeOffset.Controls.Add(this.numericUpDownSubVolOffset);
            this.groupBoxSubwooferVolumeOffset.Controls.Add(this.label16);
            this.groupBoxSubwooferVolumeOffset.Controls.Add(this.radioButtonSetSubwooferVolumeOffset);
            this.groupBoxSubwooferVolumeOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBoxSubwooferVolumeOffset.Location = new System.Drawing.Point(23, 835);
            this.groupBoxSubwooferVolumeOffset.Name = "groupBoxSubwooferVolumeOffset";
            this.groupBoxSubwooferVolumeOffset.Size = new System.Drawing.Size(298, 48);
            this.groupBoxSubwooferVolumeOffset.TabIndex = 124;
            this.groupBoxSubwooferVolumeOffset.TabStop = false;
            this.groupBoxSubwooferVolumeOffset.Text = "Subwoofer Volume Offset";
            // 
            // numericUpDownSubVolOffset
            // 
            this.numericUpDownSubVolOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownSubVolOffset.Location = new System.Drawing.Point(211, 22);
            this.numericUpDownSubVolOffset.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numericUpDownSubVolOffset.Minimum = new decimal(new int[] {
            12,
            0,
            0,
            -2147483648});
            this.numericUpDownSubVolOffset.Name = "numericUpDownSubVolOffset";
            this.numericUpDownSubVolOffset.Size = new System.Drawing.Size(54, 32);
            this.numericUpDownSubVolOffset.TabIndex = 71;
            this.numericUpDownSubVolOffset.ValueChanged += new System.EventHandler(this.numericUpDownSubVolOffset_ValueChanged);
            this.numericUpDownSubVolOffset.Click += new System.EventHandler(this.numericUpDownSubVolOffset_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(185, 22);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(48, 26);
            this.label16.TabIndex = 123;
            this.label16.Text = "Set";
            // 
            // radioButtonSetSubwooferVolumeOffset
            // 
            this.radioButtonSetSubwooferVolumeOffset.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonSetSubwooferVolumeOffset.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonSetSubwooferVolumeOffset.Depress = ((System.Drawing.Image)(resources.GetObject("radioButtonSetSubwooferVolumeOffset.Depress")));
            this.radioButtonSetSubwooferVolumeOffset.Disabled = ((System.Drawing.Image)(resources.GetObject("radioButtonSetSubwooferVolumeOffset.Disabled")));
            this.radioButtonSetSubwooferVolumeOffset.Hover = ((System.Drawing.Image)(resources.GetObject("radioButtonSetSubwooferVolumeOffset.Hover")));
            this.radioButtonSetSubwooferVolumeOffset.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSetSubwooferVolumeOffset.Image")));
            this.radioButtonSetSubwooferVolumeOffset.Location = new System.Drawing.Point(160, 16);
            this.radioButtonSetSubwooferVolumeOffset.Name = "radioButtonSetSubwooferVolumeOffset";
            this.radioButtonSetSubwooferVolumeOffset.Normal = ((System.Drawing.Image)(resources.GetObject("radioButtonSetSubwooferVolumeOffset.Normal")));
            this.radioButtonSetSubwooferVolumeOffset.Selected = ((System.Drawing.Image)(resources.GetObject("radioButtonSetSubwooferVolumeOffset.Selected")));
            this.radioButtonSetSubwooferVolumeOffset.Size = new System.Drawing.Size(24, 24);
            this.radioButtonSetSubwooferVolumeOffset.State = Quasario.Common.Driver.ControllerAmp.C4ButtonState.NORMAL;
            this.radioButtonSetSubwooferVolumeOffset.Style = Quasario.Common.Driver.ControllerAmp.C4Style.RADIO;
            this.radioButtonSetSubwooferVolumeOffset.TabIndex = 70;
            this.radioButtonSetSubwooferVolumeOffset.Tag = "SET_SUBWOOFER_VOLUME_OFFSET";
            this.radioButtonSetSubwooferVolumeOffset.UseVisualStyleBackColor = false;
            this.radioButtonSetSubwooferVolumeOffset.Click += new System.EventHandler(this.RadioClick);
            // 
            // CommandsControl
            // 
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBoxSubwooferVolumeOffset);
            this.Controls.Add(this.groupBoxVolumeNormalization);
            this.Controls.Add(this.groupBoxVirtualSurround);
            this.Controls.Add(this.groupBoxEqualizer);
            this.Controls.Add(this.groupBoxMaxVolume);
            this.Controls.Add(this.groupBoxMonoSum);
            this.Controls.Add(this.grpMuteBox);
            this.Controls.Add(this.grpLoudness);
            this.Controls.Add(this.grpBalance);
            this.Controls.Add(this.grpTreble);
            this.Controls.Add(this.grpBass);
            this.Controls.Add(this.grpOutput);
            this.Controls.Add(this.grpInput);
            this.Controls.Add(this.grpVolume);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(402, 1045);
            this.Load += new System.EventHandler(this.LoadCommandsControl);
            this.grpLoudness.ResumeLayout(false);
            this.grpLoudness.PerformLayout();
            this.grpBalance.ResumeLayout(false);
            this.grpBalance.PerformLayout();
            this.grpTreble.ResumeLayout(false);
            this.grpTreble.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.grpBass.ResumeLayout(false);
            this.grpBass.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.grpOutput.ResumeLayout(false);
            this.grpInput.ResumeLayout(false);
            this.grpInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InputGainTrackBar)).EndInit();
            this.grpVolume.ResumeLayout(false);
            this.grpVolume.PerformLayout();
            this.panelVolCh.ResumeLayout(false);
            this.panelSetVol.ResumeLayout(false);
            this.panelSetVol.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureVol)).EndInit();
            this.grpMuteBox.ResumeLayout(false);
            this.grpMuteBox.PerformLayout();
            this.groupBoxMonoSum.ResumeLayout(false);
            this.groupBoxMonoSum.PerformLayout();
            this.groupBoxMaxVolume.ResumeLayout(false);
            this.groupBoxMaxVolume.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxVol)).EndInit();
            this.groupBoxEqualizer.ResumeLayout(false);
            this.groupBoxVirtualSurround.ResumeLayout(false);
            this.groupBoxVirtualSurround.PerformLayout();
            this.groupBoxVolumeNormalization.ResumeLayout(false);
            this.groupBoxVolumeNormalization.PerformLayout();
            this.groupBoxSubwooferVolumeOffset.ResumeLayout(false);
            this.groupBoxSubwooferVolumeOffset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSubVolOffset)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Hands a finished command to whoever listens on CodeItemChanged, always tagged as
		/// CodeItemType.Command.
		/// </summary>
		private void Send(DriverCommand command)
		{
			if (CodeItemChanged != null) 
			{
				CodeItemChanged(CodeItemType.Command, command.RawDescription, command.Data);
			}
		}

		/// <summary>
		/// Load handler: fills the output and input lists from the driver, picks first entries,
		/// disables groups that cannot be used, and then marks layout as ready. When the driver has
		/// not been initialised, none of this runs, but m_layoutInited still becomes true.
		/// </summary>
		private void LoadCommandsControl(object sender, System.EventArgs e)
		{
			SuspendLayout();
			if ( m_driver.HasBeenInitialized)
			{
				// Clears only the displayed text; items already in the list are kept.
				listOutputs.ResetText();
				//Populate outputs
				for (short index = 0; index < m_driver.AudioOutputCount; index++)
				{
					string outputName = m_driver.GetAudioOutputName(index);
					if ( outputName != null)
						listOutputs.Items.Add(outputName);
				}
				
				// Selecting index 0 fires OutputIndexChanged, which may replace the custom EQ
				// names for output 0. No command is sent yet, because m_layoutInited is still
				// false.
				if ( m_driver.AudioOutputCount > 0 )
				{
					listOutputs.SelectedIndex = 0;
					grpBalance.Enabled = false; // Make balance control disabled, since its not selectable
				}
				else
				{
					// With no outputs, every output-dependent group is disabled. The optional
					// surround, normalization and subwoofer groups keep their visibility from the
					// constructor.
					grpOutput.Enabled = false;
					grpVolume.Enabled = false;
					grpTreble.Enabled = false;
					grpBalance.Enabled = false;
					grpMuteBox.Enabled = false;
					groupBoxMaxVolume.Enabled = false;
					grpLoudness.Enabled = false;
					groupBoxMonoSum.Enabled = false;
					groupBoxEqualizer.Enabled = false;
				}

				// The combo and m_inputIndexMap are cleared together, because combo position i
				// must map to m_inputIndexMap[i].
				InputComboBox.Items.Clear();
				m_inputIndexMap.Clear();
				// Populate input
				for (short index = 0; index < m_driver.AudioInputCount; index++)
				{
					string audioName = m_driver.GetAudioInputName(index);
					AudioInputFlags audioInputFlag = m_driver.GetAudioInputFlags(index);

					//Dont add the inputs which dont has input gain control
					if (audioName != null && (audioInputFlag & AudioInputFlags.HasInputGainControl) == AudioInputFlags.HasInputGainControl )
					{
						// Keeps the driver index for each listed input. For example, if input 0
						// has no gain control and inputs 1 and 2 do, the map is [1, 2], and combo
						// position 0 sends audioInput 1.
						m_inputIndexMap.Add(index);
						InputComboBox.Items.Add(audioName);
					}

				}
				
				// With no gain-capable input, the whole Input Gain group is disabled.
				if ( InputComboBox.Items.Count > 0 )
					InputComboBox.SelectedIndex = 0;
				else 
					grpInput.Enabled = false;

				// The designer gives these combos the items "On" and "Off", so index 0 selects
				// "On". ComboMute_selectChanged fires but builds nothing, because no radio choice
				// is set yet.
				if (comboMute.Items.Count > 0 )
					comboMute.SelectedIndex = 0;
				else
					comboMute.Enabled = false;

				if (comboLoudness.Items.Count > 0 )
					comboLoudness.SelectedIndex = 0;
				else
					comboLoudness.Enabled = false;

				if( comboBoxMonoSum.Items.Count > 0 )
					comboBoxMonoSum.SelectedIndex = 0;
				else
					comboBoxMonoSum.Enabled = false;

                if ( comboBoxEqSelection.Items.Count > 0 )
					comboBoxEqSelection.SelectedIndex = 0;
				else
					comboBoxEqSelection.Enabled = false;

				// No EQ radio should look checked at start, matching the INVALID choice set below.
				radioButtonetEQPreset.Checked = false;
            }

			// Written to the field directly instead of through the property, so no button is
			// checked and nothing is sent.
			m_CurrentRadioChoice = RADIO_CHOICE.RADIO_CHOICE_INVALID;


			ResumeLayout();
			// Only after this does UpdateSelection pass commands to Send.
			m_layoutInited = true;
		}

		/// <summary>
		/// Shared Click handler for every radio-style C4Button. The button's Tag string is
		/// converted to a RADIO_CHOICE by name. A Tag that names no member makes Enum.Parse throw.
		/// </summary>
		private void RadioClick(object sender, System.EventArgs e)
		{
			if (sender is C4Button)
			{
				C4Button radioButton = sender as C4Button;
				CurrentRadioChoice = (RADIO_CHOICE) (Enum.Parse(typeof(RADIO_CHOICE), radioButton.Tag.ToString()));
			}
		}

		/// <summary>
		/// Setting a new value unchecks the old button, checks the new one and rebuilds the
		/// command. Setting the same value does nothing, which is why callers call UpdateSelection
		/// themselves to re-send.
		/// </summary>
		private RADIO_CHOICE CurrentRadioChoice
		{
			get
			{
				return m_CurrentRadioChoice;
			}

			set
			{
				if (m_CurrentRadioChoice != value)
				{
					// May be null for INVALID or SET_CROSSOVERFREQ, which have no button.
					C4Button oldButton = this.GetButtonFromTag(m_CurrentRadioChoice);
					if (oldButton != null)
					{
						oldButton.Checked = false;
					}

					m_CurrentRadioChoice = value;

					C4Button newButton = this.GetButtonFromTag(m_CurrentRadioChoice);
					// Without a button, the new choice is stored but no command is built.
					if (newButton != null)
					{
						newButton.Checked = true;
						UpdateSelection();
					}

				}
			}
		}


		/// <summary>
		/// Maps a choice to its radio button. Any choice not listed (INVALID, SET_CROSSOVERFREQ)
		/// gives null.
		/// </summary>
		private C4Button GetButtonFromTag(RADIO_CHOICE KeyTag)
		{
			switch (KeyTag)
			{
				case RADIO_CHOICE.SET_INPUTGAIN_LEVEL:
					return this.radioButtonSetInputGain;
				case RADIO_CHOICE.START_VOLUME:
					return this.radioStartVolume;
				case RADIO_CHOICE.STOP_VOLUME:
					return this.radioStopVolume;
				case RADIO_CHOICE.PULSE_VOLUME:
					return this.radioPulseVolume;
				case RADIO_CHOICE.SET_VOLUME:
					return this.radioSetVolume;
				case RADIO_CHOICE.PULSE_BASS:
					return this.radioPulseBass;
				case RADIO_CHOICE.SET_BASS:
					return this.radioSetBass;
				case RADIO_CHOICE.PULSE_TREBLE:
					return this.radioPulseTreble;
				case RADIO_CHOICE.SET_TREBLE:
					return this.radioSetTreble;
				case RADIO_CHOICE.PULSE_BALANCE:
					return this.radioPulseBalance;
				case RADIO_CHOICE.SET_BALANCE:
					return this.radioSetBalance;
				case RADIO_CHOICE.TOGGLE_LOUDNESS:
					return this.radioToggleLoudness;
				case RADIO_CHOICE.SET_LOUDNESS:
					return this.radioSetLoudness;
				case RADIO_CHOICE.TOGGLE_MUTE:
					return this.radioToggleMute;
				case RADIO_CHOICE.SET_MUTE:
					return this.radioSetMute;
				case RADIO_CHOICE.SET_MAX_VOLUME:
					return this.radioButtonSetMaxVolume;
				case RADIO_CHOICE.TOGGLE_MONOSUM:
					return this.radioButtonToggleMonoSum;
				case RADIO_CHOICE.SET_MONOSUM:
					return this.radioButtonSetMonoSum;
				case RADIO_CHOICE.SET_EQPRESET:
					return this.radioButtonetEQPreset;
				case RADIO_CHOICE.TOGGLE_VIRTUAL_SURROUND:
					return this.radioButtonToggleVirtualSurround;
				case RADIO_CHOICE.SET_VIRTUAL_SURROUND:
					return this.radioButtonSetVirtualSurround;
				case RADIO_CHOICE.TOGGLE_VOLUME_NORMALIZATION:
					return this.radioButtonToggleVolumeNormalization;
				case RADIO_CHOICE.SET_VOLUME_NORMALIZATION:
					return this.radioButtonSetVolumeNormalization;
				case RADIO_CHOICE.SET_SUBWOOFER_VOLUME_OFFSET:
					return this.radioButtonSetSubwooferVolumeOffset;
				default:
					return null;
			}
		}

		/// <summary>
		/// Builds the command for m_CurrentRadioChoice from the current control values. Each case
		/// picks a DriverCommand id and name, formats a description with the selected output, and
		/// adds static parameters. Ramp and pulse cases pick the up or down pair from the group's
		/// direction flag. Every built command then gets the OUTPUT parameter, and is sent only
		/// once layout is ready.
		/// </summary>
		private void UpdateSelection()
		{
			DriverCommand command = null;
			string szDescription;

			switch (m_CurrentRadioChoice)
			{
				case RADIO_CHOICE.SET_INPUTGAIN_LEVEL:
					szDescription = String.Format("NAME Set input gain on {0} to {1}", InputComboBox.SelectedItem, InputGain_DB_Label.Text);
					command = new DriverCommand(0, Command.SET_INPUTGAIN_LEVEL.ToString(), szDescription);
					// Translates the combo position to the driver input index through
					// m_inputIndexMap; with no selection, -1 is sent.
					command.AddStaticParameter("audioInput", "INTEGER", (InputComboBox.SelectedIndex >= 0 ? m_inputIndexMap[InputComboBox.SelectedIndex] : -1).ToString());
					// The value is the label text written by InputGainTrackBar_Scroll, such as
					// "2.5" for a track value of 5.
					command.AddStaticParameter("val", "INTEGER", InputGain_DB_Label.Text.ToString(System.Globalization.CultureInfo.InvariantCulture));
					break;

				case RADIO_CHOICE.START_VOLUME:
					// Remembers the mode, so after switching to another group a volume arrow
					// returns to START_VOLUME.
					m_VolumeChoiceState = CHOICE_STATE.CHOICE_START;
					// The flag comes from the last volume arrow: up gives START_VOL_UP, down gives
					// START_VOL_DOWN.
					if (m_VolumeDirectionFlag)
					{
						szDescription = String.Format("NAME Start increasing volume on {0}", listOutputs.SelectedItem);
						command = new DriverCommand(2, Command.START_VOL_UP.ToString(), szDescription);
					}
					else
					{
						szDescription = String.Format("NAME Start decreasing volume on {0}", listOutputs.SelectedItem);
						command = new DriverCommand(5, Command.START_VOL_DOWN.ToString(), szDescription);
					}
					break;

				// Both directions use the same description text; only the command id and name
				// differ.
				case RADIO_CHOICE.STOP_VOLUME:
					m_VolumeChoiceState = CHOICE_STATE.CHOICE_STOP;
					if (m_VolumeDirectionFlag)
					{
						szDescription = String.Format("NAME Stop ramping volume on {0}", listOutputs.SelectedItem);
						command = new DriverCommand(3, Command.STOP_VOL_UP.ToString(), szDescription);
					}
					else
					{
						szDescription = String.Format("NAME Stop ramping volume on {0}", listOutputs.SelectedItem);
						command = new DriverCommand(6, Command.STOP_VOL_DOWN.ToString(), szDescription);
					}
					break;


				case RADIO_CHOICE.PULSE_VOLUME:
					m_VolumeChoiceState = CHOICE_STATE.CHOICE_PULSE;

					if (m_VolumeDirectionFlag)
					{
						szDescription = String.Format("NAME Pulse Volume Up on {0}", listOutputs.SelectedItem);
						command = new DriverCommand(4, Command.PULSE_VOL_UP.ToString(), szDescription);
					}
					else
					{
						szDescription = String.Format("NAME Pulse Volume Down on {0}", listOutputs.SelectedItem);
						command = new DriverCommand(7, Command.PULSE_VOL_DOWN.ToString(), szDescription);
					}
					break;

				// The LEVEL parameter is the NumericUpDown value written with default decimal
				// formatting.
				case RADIO_CHOICE.SET_VOLUME:
					szDescription = String.Format("NAME Set volume on {0} to {1}", listOutputs.SelectedItem, numericVolume.Value);
					command = new DriverCommand(1, Command.SET_VOLUME_LEVEL.ToString(), szDescription);
					command.AddStaticParameter("LEVEL", "INTEGER", numericVolume.Value.ToString());
					break;

				// Bass, treble and balance arrows only produce pulse commands; the direction flag
				// picks up or down.
				case RADIO_CHOICE.PULSE_BASS:
					m_BassChoiceState = CHOICE_STATE.CHOICE_PULSE;
					if (m_BassDirectionFlag)
					{
						szDescription = String.Format("NAME Pulse Bass Up on {0}", listOutputs.SelectedItem);
						command = new DriverCommand(11, Command.PULSE_BASS_UP.ToString(), szDescription);
					}
					else
					{
						szDescription = String.Format("NAME Pulse Bass Down on {0}", listOutputs.SelectedItem);
						command = new DriverCommand(14, Command.PULSE_BASS_DOWN.ToString(), szDescription);
						break;
					}
					break;

				case RADIO_CHOICE.SET_BASS:
					szDescription = String.Format("NAME Set bass on {0} to {1}", listOutputs.SelectedItem, comboBoxBass.Text);
					command = new DriverCommand(8, Command.SET_BASS_LEVEL.ToString(), szDescription);
					// The LEVEL is the combo text as displayed, for example "-1.5" or ".5", not
					// the combo index.
					command.AddStaticParameter("LEVEL", "INTEGER", comboBoxBass.Text.ToString(System.Globalization.CultureInfo.InvariantCulture));
					break;

				case RADIO_CHOICE.PULSE_TREBLE:
					m_TrebleChoiceState = CHOICE_STATE.CHOICE_PULSE;
					if (m_TrebleDirectionFlag)
					{
						szDescription = String.Format("NAME Pulse Treble Up on {0}", listOutputs.SelectedItem);
						command = new DriverCommand(18, Command.PULSE_TREBLE_UP.ToString(), szDescription);
					}
					else
					{
						szDescription = String.Format("NAME Pulse Treble Down on {0}", listOutputs.SelectedItem);
						command = new DriverCommand(21, Command.PULSE_TREBLE_DOWN.ToString(), szDescription);
						break;
					}
					break;

				case RADIO_CHOICE.SET_TREBLE:
					szDescription = String.Format("NAME Set treble on {0} to {1}", listOutputs.SelectedItem, comboBoxTreble.Text);
					command = new DriverCommand(15, Command.SET_TREBLE_LEVEL.ToString(), szDescription);
					command.AddStaticParameter("LEVEL", "INTEGER", comboBoxTreble.Text.ToString(System.Globalization.CultureInfo.InvariantCulture));
					break;


				// For balance, true (set by the left arrow) gives PULSE_BALANCE_LEFT, and false
				// gives PULSE_BALANCE_RIGHT.
				case RADIO_CHOICE.PULSE_BALANCE:
					m_BalanceChoiceState = CHOICE_STATE.CHOICE_PULSE;

					if (m_BalanceDirectionFlag)
					{
						szDescription = String.Format("NAME Pulse Balance Left on {0}", listOutputs.SelectedItem);
						command = new DriverCommand(25, Command.PULSE_BALANCE_LEFT.ToString(), szDescription);
					}
					else
					{
						szDescription = String.Format("NAME Pulse Balance Right on {0}", listOutputs.SelectedItem);
						command = new DriverCommand(28, Command.PULSE_BALANCE_RIGHT.ToString(), szDescription);
						break;
					}
					break;

				case RADIO_CHOICE.SET_BALANCE:
					szDescription = String.Format("NAME Set balance on {0} to {1}", listOutputs.SelectedItem, comboBoxBalance.Text);
					command = new DriverCommand(22, Command.SET_BALANCE.ToString(), szDescription);
					command.AddStaticParameter("LEVEL", "INTEGER", comboBoxBalance.Text.ToString(System.Globalization.CultureInfo.InvariantCulture));
					break;

				case RADIO_CHOICE.TOGGLE_LOUDNESS:
					szDescription = String.Format("NAME Toggle Loudness on {0}", listOutputs.SelectedItem);
					command = new DriverCommand(31, Command.LOUDNESS_TOGGLE.ToString(), szDescription);
					break;

				// Index 0 of the On/Off combo picks the ON command; any other index, including -1,
				// picks OFF.
				case RADIO_CHOICE.SET_LOUDNESS:
					szDescription = String.Format("NAME Set Loudness on {0} to {1}", listOutputs.SelectedItem, ((comboLoudness.SelectedIndex == 0) ? "ON" : "OFF"));
					if (comboLoudness.SelectedIndex == 0)
						command = new DriverCommand(29, Command.LOUDNESS_ON.ToString(), szDescription);
					else
						command = new DriverCommand(30, Command.LOUDNESS_OFF.ToString(), szDescription);
					break;
				case RADIO_CHOICE.TOGGLE_MUTE:
					szDescription = String.Format("NAME Toggle Mute on {0}", listOutputs.SelectedItem);
					command = new DriverCommand(34, Command.MUTE_TOGGLE.ToString(), szDescription);
					break;

				case RADIO_CHOICE.SET_MUTE:
					szDescription = String.Format("NAME Set Mute on {0} to {1}", listOutputs.SelectedItem, ((comboMute.SelectedIndex == 0) ? "ON" : "OFF"));
					if (comboMute.SelectedIndex == 0)
						command = new DriverCommand(32, Command.MUTE_ON.ToString(), szDescription);
					else
						command = new DriverCommand(33, Command.MUTE_OFF.ToString(), szDescription);
					break;

				// The max volume is written with the invariant culture, so the decimal separator
				// does not depend on locale.
				case RADIO_CHOICE.SET_MAX_VOLUME:
					szDescription = String.Format("NAME Set max volume on {0} to {1}", listOutputs.SelectedItem, numericUpDownMaxVol.Value);
					command = new DriverCommand(35, Command.SET_MAX_VOLUME.ToString(), szDescription);
					command.AddStaticParameter("LEVEL", "INTEGER", numericUpDownMaxVol.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
					break;
				case RADIO_CHOICE.TOGGLE_MONOSUM:
					szDescription = String.Format("NAME Toggle Mono Sum on {0}", listOutputs.SelectedItem);
					command = new DriverCommand(38, Command.MONOSUM_TOGGLE.ToString(), szDescription);
					break;
				case RADIO_CHOICE.SET_MONOSUM:
					szDescription = String.Format("NAME Set Mono Sum on {0} to {1}", listOutputs.SelectedItem, ((comboBoxMonoSum.SelectedIndex == 0) ? "ON" : "OFF"));
					if (comboBoxMonoSum.SelectedIndex == 0)
						command = new DriverCommand(36, Command.MONOSUM_ON.ToString(), szDescription);
					else
						command = new DriverCommand(37, Command.MONOSUM_OFF.ToString(), szDescription);
					break;
				// Sends the displayed preset name and an eq_index. Which eq_index is sent depends
				// on whether the entry is a c4i preset object or a string.
				case RADIO_CHOICE.SET_EQPRESET:
					{
						string eqName = comboBoxEqSelection.Text;
						szDescription = String.Format("NAME Set EQ Preset on {0} to {1}", listOutputs.SelectedItem, eqName);
						command = new DriverCommand(40, Command.SET_EQPRESET.ToString(), szDescription);
						command.AddStaticParameter("name", "INTEGER", comboBoxEqSelection.Text);
						// c4i presets send OriginalIndex - 1; for example, OriginalIndex 3 gives
						// eq_index 2.
						if (comboBoxEqSelection.SelectedItem is ControllerBase.eqPreset)
						{	// Set eq_index to the custom eq index (the value of the index -1)
							int eq_index = (comboBoxEqSelection.SelectedItem as ControllerBase.eqPreset).OriginalIndex - 1;
							command.AddStaticParameter("eq_index", "INTEGER", eq_index.ToString());
						}
						else
						{
							// Default and "Custom n" entries send their combo position; for
							// example, "Custom 0" at position 5 sends eq_index 5.
							command.AddStaticParameter("eq_index", "INTEGER", comboBoxEqSelection.SelectedIndex.ToString());
						}
					}
					break;
				case RADIO_CHOICE.TOGGLE_VIRTUAL_SURROUND:
					szDescription = String.Format("NAME Toggle Virtual Surround on {0}", listOutputs.SelectedItem);
					command = new DriverCommand(43, Command.VIRTUALSURROUND_TOGGLE.ToString(), szDescription);
					break;
				case RADIO_CHOICE.SET_VIRTUAL_SURROUND:
					szDescription = String.Format("NAME Set Virtual Surround on {0} to {1}", listOutputs.SelectedItem, ((comboBoxVirtualSurround.SelectedIndex == 0) ? "ON" : "OFF"));
					if (comboBoxVirtualSurround.SelectedIndex == 0)
						command = new DriverCommand(41, Command.VIRTUALSURROUND_ON.ToString(), szDescription);
					else
						command = new DriverCommand(42, Command.VIRTUALSURROUND_OFF.ToString(), szDescription);
					break;
				case RADIO_CHOICE.TOGGLE_VOLUME_NORMALIZATION:
					szDescription = String.Format("NAME Toggle Volume Normalization on {0}", listOutputs.SelectedItem);
					command = new DriverCommand(46, Command.VOLUMENORMALIZATION_TOGGLE.ToString(), szDescription);
					break;
				case RADIO_CHOICE.SET_VOLUME_NORMALIZATION:
					szDescription = String.Format("NAME Set Volume Normalization on {0} to {1}", listOutputs.SelectedItem, ((comboBoxVolumeNormalization.SelectedIndex == 0) ? "ON" : "OFF"));
					if (comboBoxVolumeNormalization.SelectedIndex == 0)
						command = new DriverCommand(44, Command.VOLUMENORMALIZATION_ON.ToString(), szDescription);
					else
						command = new DriverCommand(45, Command.VOLUMENORMALIZATION_OFF.ToString(), szDescription);
					break;
				// The numeric control is limited to -12 through 12 in the designer, so LEVEL stays
				// in that range.
				case RADIO_CHOICE.SET_SUBWOOFER_VOLUME_OFFSET:
					szDescription = String.Format("NAME Set subwoofer volume offset on {0} to {1}", listOutputs.SelectedItem, numericUpDownSubVolOffset.Value);
					command = new DriverCommand(47, Command.SET_SUBWOOFER_VOLUME_OFFSET.ToString(), szDescription);
					command.AddStaticParameter("LEVEL", "INTEGER", numericUpDownSubVolOffset.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
					break;
			}

			// Before Load completes, the command is built and then dropped.
			if (command != null && m_layoutInited)
			{
				// The OUTPUT parameter is the driver's binding for the selected output position,
				// not the position itself.
				int outputAudio = m_driver.GetOutputAudioBinding(listOutputs.SelectedIndex);
				command.AddStaticParameter("OUTPUT", "INTEGER", outputAudio.ToString());
				Send(command);
			}
		}

		/// <summary>
		/// When the output changes, the driver's custom EQ names for that output replace the combo
		/// entries in place, starting at position 5. The selected index stays the same, and the
		/// command is rebuilt for the new output. When the driver returns null, the names stay as
		/// they were and nothing is re-sent.
		/// </summary>
		private void OutputIndexChanged( object sender, EventArgs e )
		{
            // Update the list of custom eq names
            var nameList = m_driver.GetCustomEqNames(listOutputs.SelectedIndex);
            if (nameList != null)
            {
                for (int i = 0; i < nameList.Count; ++i)
                    comboBoxEqSelection.Items[i + CUSTOM_EQ_LIST_POSITION_INDEX_START] = nameList[i];
                // Runs only when names were returned, so a null list leaves the previous command's
                // OUTPUT unchanged.
                UpdateSelection();
            }
        }

		private void InputIndexChanged( object sender, EventArgs e )
		{
			if ( CurrentRadioChoice != RADIO_CHOICE.SET_INPUTGAIN_LEVEL	)
				CurrentRadioChoice = RADIO_CHOICE.SET_INPUTGAIN_LEVEL;
			else
				UpdateSelection();
		}

		/// <summary>
		/// Sets the direction before ForceVolumeChoice, so the command it builds is the up variant.
		/// </summary>
		private void VolumeUp_click(object sender, System.EventArgs e)
		{
			m_VolumeDirectionFlag = true;

			ForceVolumeChoice();
		}

		private void VolumeDown_click(object sender, System.EventArgs e)
		{
			m_VolumeDirectionFlag = false;

			ForceVolumeChoice();
		}

		/// <summary>
		/// If a volume ramp choice is already active, only the direction changed, so the command is
		/// rebuilt. Otherwise the last remembered mode (start, stop or pulse) is selected again,
		/// and the setter builds the command.
		/// </summary>
		private void ForceVolumeChoice()
		{
			if (CurrentRadioChoice != RADIO_CHOICE.START_VOLUME && CurrentRadioChoice != RADIO_CHOICE.STOP_VOLUME && CurrentRadioChoice != RADIO_CHOICE.PULSE_VOLUME)
			{
				switch (m_VolumeChoiceState)
				{
					case CHOICE_STATE.CHOICE_START:
						CurrentRadioChoice = RADIO_CHOICE.START_VOLUME;
						break;

					case CHOICE_STATE.CHOICE_STOP:
						CurrentRadioChoice = RADIO_CHOICE.STOP_VOLUME;
						break;

					case CHOICE_STATE.CHOICE_PULSE:
						CurrentRadioChoice = RADIO_CHOICE.PULSE_VOLUME;
						break;
				}
			}
			else
			{
				UpdateSelection();
			}
		}

		/// <summary>
		/// The direction flag must be set before ForceBassChoice, because UpdateSelection reads it
		/// when it builds the pulse command.
		/// </summary>
		private void BassUp_click(object sender, System.EventArgs e)
		{
			m_BassDirectionFlag = true;

			ForceBassChoice();
		}

		private void BassDown_click(object sender, System.EventArgs e)
		{
			m_BassDirectionFlag = false;

			ForceBassChoice();
		}

		/// <summary>
		/// Selects SET_BASS and then re-sends. The explicit call matters when SET_BASS was already
		/// current, because the setter does nothing then.
		/// </summary>
		private void comboBoxBass_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_driverInited)
				return;
			CurrentRadioChoice = RADIO_CHOICE.SET_BASS;
			UpdateSelection();
		}

		/// <summary>
		/// Either selects PULSE_BASS, where the setter sends, or re-sends with the changed
		/// direction when PULSE_BASS was already chosen.
		/// </summary>
		private void ForceBassChoice()
		{
			if (CurrentRadioChoice != RADIO_CHOICE.PULSE_BASS)
			{
				CurrentRadioChoice = RADIO_CHOICE.PULSE_BASS;
			}
			else
			{
				UpdateSelection();
			}
		}

		/// <summary>
		/// Sets the treble direction to up before ForceTrebleChoice builds the pulse command.
		/// </summary>
		private void TrebleUp_click(object sender, System.EventArgs e)
		{
			m_TrebleDirectionFlag = true;

			ForceTrebleChoice();
		}

		private void TrebleDown_click(object sender, System.EventArgs e)
		{
			m_TrebleDirectionFlag = false;

			ForceTrebleChoice();
		}

		private void ForceTrebleChoice()
		{
			if (CurrentRadioChoice != RADIO_CHOICE.PULSE_TREBLE)
			{
				CurrentRadioChoice = RADIO_CHOICE.PULSE_TREBLE;
			}
			else
			{
				UpdateSelection();
			}
		}

		/// <summary>
		/// Wired to the balanceLeft button: true makes UpdateSelection send PULSE_BALANCE_LEFT.
		/// </summary>
		private void BalanceUp_click(object sender, System.EventArgs e)
		{
			m_BalanceDirectionFlag = true;

			ForceBalanceChoice();
		}

		/// <summary>
		/// Wired to the balanceRight button: false makes UpdateSelection send PULSE_BALANCE_RIGHT.
		/// </summary>
		private void BalanceDown_click(object sender, System.EventArgs e)
		{
			m_BalanceDirectionFlag = false;

			ForceBalanceChoice();
		}

		private void ForceBalanceChoice()
		{
			if (CurrentRadioChoice != RADIO_CHOICE.PULSE_BALANCE)
			{
				CurrentRadioChoice = RADIO_CHOICE.PULSE_BALANCE;
			}
			else
			{
				UpdateSelection();
			}
		}

		/// <summary>
		/// Clicking the volume box selects SET_VOLUME; the setter sends only if that choice was not
		/// already active.
		/// </summary>
		private void VolumeLevel_click(object sender, System.EventArgs e)
		{
            CurrentRadioChoice = RADIO_CHOICE.SET_VOLUME;
        }

		private void BassLevel_click(object sender, System.EventArgs e)
		{
			CurrentRadioChoice = RADIO_CHOICE.SET_BASS;
		}

		private void TrebleLevel_click(object sender, System.EventArgs e)
		{
			CurrentRadioChoice = RADIO_CHOICE.SET_TREBLE;
		}

		/// <summary>
		/// Guarded like the bass combo, so the default index set in the constructor does not select
		/// SET_TREBLE.
		/// </summary>
		private void comboBoxTreble_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_driverInited)
				return;

			CurrentRadioChoice = RADIO_CHOICE.SET_TREBLE;
			UpdateSelection();
		}

		private void BalanceLevel_click(object sender, System.EventArgs e)
		{
			CurrentRadioChoice = RADIO_CHOICE.SET_BALANCE;
		}

		/// <summary>
		/// Guarded so the constructor's default index 24 ("0") does not select SET_BALANCE.
		/// </summary>
		private void comboBoxBalance_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_driverInited)
				return;

			CurrentRadioChoice = RADIO_CHOICE.SET_BALANCE;
			UpdateSelection();
		}


		/// <summary>
		/// Has no m_driverInited guard and does not change the choice. A value change re-sends
		/// whichever choice is current, and builds a SET_VOLUME command only when that is the
		/// choice.
		/// </summary>
		private void VolumeLevel_changed(object sender, System.EventArgs e)
		{
            UpdateSelection();
        }

		private void BassLevel_changed(object sender, System.EventArgs e)
		{
			UpdateSelection();
		}

		private void TrebleLevel_changed(object sender, System.EventArgs e)
		{
			UpdateSelection();
		}

		private void BalanceLevel_changed(object sender, System.EventArgs e)
		{
			UpdateSelection();
		}

		/// <summary>
		/// Re-sends the current choice without selecting SET_MUTE; a click on the combo
		/// (comboMute_Click) does the selecting.
		/// </summary>
		private void ComboMute_selectChanged(object sender, System.EventArgs e)
		{
			UpdateSelection();
		}

        /// <summary>
        /// Selects SET_MUTE when the combo is clicked, so a later selection change sends the mute
        /// command.
        /// </summary>
        private void comboMute_Click(object sender, System.EventArgs e)
        {
            CurrentRadioChoice = RADIO_CHOICE.SET_MUTE;
        }

        private void AVComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_driverInited)
				return;
			UpdateSelection();
		}

		/// <summary>
		/// Re-sends the current choice only; comboLoudness_Click is what selects SET_LOUDNESS.
		/// </summary>
		private void comboLoudness_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_driverInited)
				return;
			UpdateSelection();
		}

        /// <summary>
        /// The track bar runs from -24 to 24 in half-dB steps, so the label shows -12 to 12 dB.
        /// </summary>
        private void InputGainTrackBar_Scroll(object sender, System.EventArgs e)
        {
            float dB = InputGainTrackBar.Value;
            // Halves the track value: a value of 5 gives 2.5, and -24 gives -12.
            dB = dB / 2;
            InputGain_DB_Label.Text = dB.ToString(System.Globalization.CultureInfo.InvariantCulture);
            CurrentRadioChoice = RADIO_CHOICE.SET_INPUTGAIN_LEVEL;
            UpdateSelection();
        }

        /// <summary>
        /// Rebuilds the current command so a selected input gain command uses the new input. It
        /// does not select SET_INPUTGAIN_LEVEL itself.
        /// </summary>
        private void InputComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_driverInited)
                return;

            UpdateSelection();
        }
        /// <summary>
        /// Selects SET_MAX_VOLUME when the box is clicked; ValueChanged also selects it and
        /// re-sends.
        /// </summary>
        private void numericUpDownMaxVol_Click(object sender, System.EventArgs e)
        {
            CurrentRadioChoice = RADIO_CHOICE.SET_MAX_VOLUME;
        }

		/// <summary>
		/// Has no m_driverInited guard, so any value change selects SET_MAX_VOLUME and rebuilds the
		/// command. The command is sent only after Load.
		/// </summary>
		private void numericUpDownMaxVol_ValueChanged(object sender, System.EventArgs e)
		{
			CurrentRadioChoice = RADIO_CHOICE.SET_MAX_VOLUME;
			UpdateSelection();
		}

		/// <summary>
		/// Selecting SET_LOUDNESS on click makes the next combo change send the On/Off loudness
		/// command.
		/// </summary>
		private void comboLoudness_Click(object sender, EventArgs e)
		{
			CurrentRadioChoice = RADIO_CHOICE.SET_LOUDNESS;
		}

        /// <summary>
        /// Click only selects the choice; the selection change handler below also re-sends the new
        /// value.
        /// </summary>
        private void comboBoxMonoSum_Click(object sender, EventArgs e)
        {
            CurrentRadioChoice = RADIO_CHOICE.SET_MONOSUM;
        }

        /// <summary>
        /// Guarded because the constructor sets index 0 while m_driverInited is false.
        /// </summary>
        private void comboBoxMonoSum_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_driverInited)
                return;
            CurrentRadioChoice = RADIO_CHOICE.SET_MONOSUM;
            UpdateSelection();
        }
        private void comboBoxCrossOver_Click(object sender, EventArgs e)
        {
            CurrentRadioChoice = RADIO_CHOICE.SET_CROSSOVERFREQ;
        }

        private void comboBoxCrossOver_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_driverInited)
                return;
            CurrentRadioChoice = RADIO_CHOICE.SET_CROSSOVERFREQ;
            UpdateSelection();
        }
        /// <summary>
        /// Clicking the EQ combo selects SET_EQPRESET; the setter sends only if another choice was
        /// active.
        /// </summary>
        private void comboBoxEqSelection_Click(object sender, EventArgs e)
        {
            CurrentRadioChoice = RADIO_CHOICE.SET_EQPRESET;
        }

        /// <summary>
        /// Guarded because the constructor sets index 0 on the EQ combo before m_driverInited is
        /// true.
        /// </summary>
        private void comboBoxEqSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_driverInited)
                return;
            CurrentRadioChoice = RADIO_CHOICE.SET_EQPRESET;
            UpdateSelection();
        }

        /// <summary>
        /// Selects and re-sends the virtual surround On/Off command after the constructor has
        /// finished.
        /// </summary>
        private void comboBoxVirtualSurround_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_driverInited)
                return;
            CurrentRadioChoice = RADIO_CHOICE.SET_VIRTUAL_SURROUND;
            UpdateSelection();
        }

        private void comboBoxVirtualSurround_Click(object sender, EventArgs e)
        {
            CurrentRadioChoice = RADIO_CHOICE.SET_VIRTUAL_SURROUND;
        }

        /// <summary>
        /// Selects and re-sends the volume normalization On/Off command after the constructor has
        /// finished.
        /// </summary>
        private void comboBoxVolumeNorm_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_driverInited)
                return;
            CurrentRadioChoice = RADIO_CHOICE.SET_VOLUME_NORMALIZATION;
            UpdateSelection();
        }

        private void comboBoxVolumeNorm_Click(object sender, EventArgs e)
        {
            CurrentRadioChoice = RADIO_CHOICE.SET_VOLUME_NORMALIZATION;
        }

        /// <summary>
        /// Clicking the offset box selects SET_SUBWOOFER_VOLUME_OFFSET.
        /// </summary>
        private void numericUpDownSubVolOffset_Click(object sender, EventArgs e)
        {
            CurrentRadioChoice = RADIO_CHOICE.SET_SUBWOOFER_VOLUME_OFFSET;
        }

        /// <summary>
        /// Each value change within the -12 to 12 range selects the offset choice and rebuilds its
        /// LEVEL parameter.
        /// </summary>
        private void numericUpDownSubVolOffset_ValueChanged(object sender, EventArgs e)
        {
            if (!m_driverInited)
                return;
            CurrentRadioChoice = RADIO_CHOICE.SET_SUBWOOFER_VOLUME_OFFSET;
            UpdateSelection();
        }
    }
}
