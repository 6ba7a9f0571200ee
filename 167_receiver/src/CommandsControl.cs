/*
 * Builds a WinForms panel where the user picks one receiver command (power, input, surround, sound
 * level, mute, loudness or keypad) and its options, and reports each pick as an action by raising
 * CodeItemChanged with display text and the driver command's data. On Load it fills the input,
 * output and surround lists from the driver, enables only the group buttons the driver's
 * capability flags allow, then selects power-on. Each click, radio choice, combo change or number
 * change updates shared state: the current ButtonSelections value, the per-group choices and
 * levels, and the up/down flag. It then redraws the option controls through ResetVolumeGroup and
 * ResetSoundGroup and calls SendCurrentCommand, which turns that state into a driver command
 * fetched by position from the driver's Commands list. Driver events for connection changes reload
 * the inputs or move the input selection.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace receiver
{
    /// <summary>
    /// m_CurrentButtonSelection and the per-group choice and level fields form the control's state.
    /// The setup methods give them starting values and the handlers at the bottom change them, and
    /// each of those handlers ends by sending the resulting command.
    /// </summary>
    public class CommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
    {
        /// <summary>
        /// Combo item for a surround mode. It pairs the name shown in comboSurround with the
        /// numeric mode ID that SendCurrentCommand puts in the SURROUND_MODE parameter.
        /// </summary>
        public class CmdListItem
        {
            public CmdListItem(String name, int id)
            {
                m_surroundname = name;
                m_surroundid = id;
            }

            /// <summary>
            /// ComboBox draws items through ToString, so returning the name is what makes each mode
            /// readable in the list.
            /// </summary>
            public override String ToString()
            {
                return Text;
            }

            public String Text { get { return m_surroundname; } }
            public int SurroundID { get { return m_surroundid; } }

            String m_surroundname;
            int m_surroundid;
        }

        #region Private Enumerations...

        /// <summary>
        /// One member per selectable command. HighlightChosenButton checks exactly one button per
        /// member, and SendCurrentCommand switches on it. POWER_ON is member zero, so it is also
        /// the field's value before any click.
        /// </summary>
        private enum ButtonSelections
        {
            POWER_ON,
            POWER_OFF,
            INPUT_SET,
            INPUT_TOGGLE,
            SURROUND_SOUND_SET,
            SURROUND_SOUND_PULSE,
            VOLUME,
            TREBLE,
            BASS,
            BALANCE,
            MUTE,
            LOUDNESS,
            KEYPAD,
        }

        /// <summary>
        /// How a level command is applied. START, STOP and PULSE pick ramp commands, with up or
        /// down taken from m_UpDownFlag, while SET sends an absolute LEVEL. START is member zero
        /// and so is the initial choice for all four sound groups.
        /// </summary>
        private enum SoundChoices
        {
            START,
            STOP,
            PULSE,
            SET
        }

        /// <summary>
        /// Discrete on, discrete off or toggle for mute and loudness; SetupMuteAndLoudness picks
        /// the starting value from the driver's capabilities.
        /// </summary>
        private enum VolumeChoices
        {
            ON,
            OFF,
            TOGGLE
        }

        #endregion

        #region Private Constants...

        /// <summary>
        /// Range and starting value for an absolute SET level. ResetSoundGroup applies this range
        /// to numericSet, replacing the designer's 0 to 1000.
        /// </summary>
        private static readonly decimal c_LevelMaxVal = 100;
        private static readonly decimal c_LevelMinVal = 0;
        private static readonly decimal c_DefaultLevel = 50;

        /// <summary>
        /// Each value is used as a position in m_driver.Commands by SendCurrentCommand, so changing
        /// a number here makes that selection send a different command.
        /// </summary>
        private static class DriverConstants
        {
            public const int cVolumeSet = 0;
            public const int cVolumeStartUp = 1;
            public const int cVolumeStopUp = 2;
            public const int cVolumePulseUp = 3;
            public const int cVolumeStartDown = 4;
            public const int cVolumeStopDown = 5;
            public const int cVolumePulseDown = 6;
            public const int cBassSet = 7;
            public const int cTrebleSet = 8;
            public const int cBalanceSet = 9;
            public const int cPowerOn = 10;
            public const int cPowerOff = 11;
            public const int cInputSet = 12;
            public const int cInputToggle = 13;
            public const int cSurroundSet = 14;
            public const int cSurroundPulse = 15;
            public const int cBassStartUp = 16;
            public const int cBassStopUp = 17;
            public const int cBassStartDown = 18;
            public const int cBassStopDown = 19;
            public const int cBassPulseUp = 20;
            public const int cBassPulseDown = 21;
            public const int cTrebleStartUp = 22;
            public const int cTrebleStopUp = 23;
            public const int cTrebleStartDown = 24;
            public const int cTrebleStopDown = 25;
            public const int cTreblePulseUp = 26;
            public const int cTreblePulseDown = 27;
            public const int cBalanceStartUp = 28;
            public const int cBalanceStopUp = 29;
            public const int cBalanceStartDown = 30;
            public const int cBalancePulseUp = 31;
            public const int cBalanceStopDown = 32;
            public const int cBalancePulseDown = 33;
            public const int cMuteOn = 34;
            public const int cMuteOff = 35;
            public const int cMuteToggle = 36;
            public const int cLoudnessOn = 37;
            public const int cLoudnessOff = 38;
            public const int cLoudnessToggle = 39;
            public const int cKeypad0 = 40;
            public const int cKeypad1 = 41;
            public const int cKeypad2 = 42;
            public const int cKeypad3 = 43;
            public const int cKeypad4 = 44;
            public const int cKeypad5 = 45;
            public const int cKeypad6 = 46;
            public const int cKeypad7 = 47;
            public const int cKeypad8 = 48;
            public const int cKeypad9 = 49;
            public const int cKeypadDash = 50;
            public const int cKeypadStar = 51;
            public const int cKeypadPound = 52;
        }

        #endregion

        #region Private Members...

        /// <summary>
        /// Last level chosen for each sound group, kept separately so that switching between
        /// Volume, Treble, Bass and Balance restores each group's own number into numericSet.
        /// </summary>
        decimal m_CurrentVolumeVal = c_DefaultLevel;
        decimal m_CurrentTrebleVal = c_DefaultLevel;
        decimal m_CurrentBassVal = c_DefaultLevel;
        decimal m_CurrentBalanceVal = c_DefaultLevel;

        /// <summary>
        /// The command chosen now; every send and every reset of the option controls branches on
        /// it.
        /// </summary>
        ButtonSelections m_CurrentButtonSelection;

        /// <summary>
        /// Direction for START, STOP and PULSE; true picks the Up commands. One flag is shared by
        /// all four sound groups, so pressing Down while on volume also makes later treble ramps go
        /// down.
        /// </summary>
        bool m_UpDownFlag = true;

        /// <summary>
        /// Current on, off or toggle choice for mute and for loudness, each kept while the other
        /// group is selected.
        /// </summary>
        VolumeChoices m_CurrentMuteChoice;
        VolumeChoices m_CurrentLoudnessChoice;

        /// <summary>
        /// Current START, STOP, PULSE or SET choice for each sound group, restored by
        /// ResetSoundGroup when that group is chosen again.
        /// </summary>
        SoundChoices m_CurrentVolumeChoice;
        SoundChoices m_CurrentTrebleChoice;
        SoundChoices m_CurrentBassChoice;
        SoundChoices m_CurrentBalanceChoice;
        /// <summary>
        /// Set at the end of Load. Only the keypad combo handler checks it, so selecting the first
        /// key during Load does not send anything.
        /// </summary>
        bool m_AllLoaded;
        /// <summary>
        /// True when more than one output is listed. Ramp, mute and loudness commands then get an
        /// OUTPUT parameter, and the input, volume and ramp texts name the chosen output.
        /// </summary>
        bool m_HasMultipleOutputs;

        #endregion

        #region Windows Form Designer...

        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureOff;
		private System.Windows.Forms.PictureBox pictureOn;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.GroupBox grpSurround;
		private System.Windows.Forms.ComboBox comboSurround;
        private System.Windows.Forms.GroupBox grpInput;
		private System.Windows.Forms.ComboBox cmbInputs;
		private System.Windows.Forms.Label lblOff;
		private System.Windows.Forms.Label lblOn;
		private System.Windows.Forms.Label lblSet1;
		private System.Windows.Forms.Label lblSet2;
		private System.Windows.Forms.Label lblPulse1;
		private System.Windows.Forms.Label lblPulse2;
		/// <summary>
		/// Source of the capability flags, connection lists and Commands list; assigned once in the
		/// constructor.
		/// </summary>
		private readonly Driver m_driver;
        private Label lblPower;
        /// <summary>
        /// Input name mapped to DriverConnection, filled by LoadInputs; the names shown in
        /// cmbInputs are looked up here to get the input ID.
        /// </summary>
        private SortedList m_inputs;
        private GroupBox grpOutput;
        private ComboBox listOutputs;
        private C4Button c4Button1;
        private C4Button c4Button2;
        private C4Button c4Button3;
        private Label lblOutput;
        private GroupBox groupBox2;
        private ToolTip CommandsTip;
        private GroupBox groupBox3;
        private PictureBox pictureBox6;
        private Label label26;
        private Label label25;
        private Label label24;
        private Label label23;
        private Panel panel4;
        private C4Button radioStart;
        private C4Button radioStop;
        private C4Button radioPulse;
        private C4Button radioSet;
        private Label label21;
        private Label label1;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private NumericUpDown numericSet;
        private C4Button radioUp;
        private C4Button radioDown;
        private PictureBox pictureBox4;
        private GroupBox grbLoudness;
        private PictureBox pictureBox7;
        private Label label28;
        private Label label27;
        private Label lbLoudnessOff;
        private C4Button volumeOff;
        private Label lbLoudnessOn;
        private C4Button volumeOn;
        private Label lbLoudnessToggle;
        private C4Button volumeToggle;
        private ComboBox cmbKeypad;
        private Label label19;
        private C4Button SetInputButton;
        private C4Button OffButton;
        private C4Button OnButton;
        private C4Button PulseInputButton;
        private C4Button SetSurroundButton;
        private C4Button PulseSurroundButton;
        private C4Button VolumeButton;
        private C4Button TrebleButton;
        private C4Button BassButton;
        private C4Button BalanceButton;
        private C4Button MuteButton;
        private C4Button LoudnessButton;
        private C4Button KeypadButton;

        #endregion
        /// <summary>
        /// Output name mapped to DriverConnection. listOutputs holds these names, so its selected
        /// item is the lookup key.
        /// </summary>
        private SortedList m_outputs;

        #region Public Event...
        /// <summary>
        /// The Command Code Changed event
        /// </summary>
        public event CodeItemChangedEventHandler CodeItemChanged;
        #endregion

        /// <summary>
        /// InitializeComponent runs first so the child controls exist before anything touches them;
        /// the lookup lists start empty and are filled during Load.
        /// </summary>
        public CommandsControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;

            m_inputs = new SortedList();
            m_outputs = new SortedList();

            // These subscriptions give the driver a reference to this control, which is why
            // Dispose removes them.
            m_driver.InputOutputChanged += OnInputOutputChanged;
            m_driver.AVConnectionsChanged += OnInputListChanged;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only on explicit disposal. Unhooking the driver events stops the driver from calling
            // into a disposed control and from keeping it reachable.
            if (disposing)
            {
                m_driver.InputOutputChanged -= OnInputOutputChanged;
                m_driver.AVConnectionsChanged -= OnInputListChanged;
                
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        //---------------------------------------------------------------------------------------
        #region Windows... Designer generated code

        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CommandsControl));
            this.lblPower = new System.Windows.Forms.Label();
            this.pictureOff = new System.Windows.Forms.PictureBox();
            this.pictureOn = new System.Windows.Forms.PictureBox();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.grpSurround = new System.Windows.Forms.GroupBox();
            this.lblSet1 = new System.Windows.Forms.Label();
            this.SetSurroundButton = new Quasario.Common.Driver.C4Button();
            this.comboSurround = new System.Windows.Forms.ComboBox();
            this.PulseSurroundButton = new Quasario.Common.Driver.C4Button();
            this.lblPulse1 = new System.Windows.Forms.Label();
            this.grpInput = new System.Windows.Forms.GroupBox();
            this.SetInputButton = new Quasario.Common.Driver.C4Button();
            this.cmbInputs = new System.Windows.Forms.ComboBox();
            this.PulseInputButton = new Quasario.Common.Driver.C4Button();
            this.lblPulse2 = new System.Windows.Forms.Label();
            this.lblSet2 = new System.Windows.Forms.Label();
            this.lblOff = new System.Windows.Forms.Label();
            this.OffButton = new Quasario.Common.Driver.C4Button();
            this.lblOn = new System.Windows.Forms.Label();
            this.OnButton = new Quasario.Common.Driver.C4Button();
            this.grpOutput = new System.Windows.Forms.GroupBox();
            this.lblOutput = new System.Windows.Forms.Label();
            this.listOutputs = new System.Windows.Forms.ComboBox();
            this.c4Button1 = new Quasario.Common.Driver.C4Button();
            this.c4Button2 = new Quasario.Common.Driver.C4Button();
            this.c4Button3 = new Quasario.Common.Driver.C4Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbKeypad = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.KeypadButton = new Quasario.Common.Driver.C4Button();
            this.CommandsTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.radioStart = new Quasario.Common.Driver.C4Button();
            this.radioStop = new Quasario.Common.Driver.C4Button();
            this.radioPulse = new Quasario.Common.Driver.C4Button();
            this.radioSet = new Quasario.Common.Driver.C4Button();
            this.label21 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.numericSet = new System.Windows.Forms.NumericUpDown();
            this.radioUp = new Quasario.Common.Driver.C4Button();
            this.radioDown = new Quasario.Common.Driver.C4Button();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.VolumeButton = new Quasario.Common.Driver.C4Button();
            this.TrebleButton = new Quasario.Common.Driver.C4Button();
            this.BassButton = new Quasario.Common.Driver.C4Button();
            this.BalanceButton = new Quasario.Common.Driver.C4Button();
            this.grbLoudness = new System.Windows.Forms.GroupBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.lbLoudnessOff = new System.Windows.Forms.Label();
            this.volumeOff = new Quasario.Common.Driver.C4Button();
            this.lbLoudnessOn = new System.Windows.Forms.Label();
            this.volumeOn = new Quasario.Common.Driver.C4Button();
            this.lbLoudnessToggle = new System.Windows.Forms.Label();
            this.volumeToggle = new Quasario.Common.Driver.C4Button();
            this.MuteButton = new Quasario.Common.Driver.C4Button();
            this.LoudnessButton = new Quasario.Common.Driver.C4Button();
            this.grpSurround.SuspendLayout();
            this.grpInput.SuspendLayout();
            this.grpOutput.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSet)).BeginInit();
            this.grbLoudness.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPower
            // 
            this.lblPower.AutoSize = true;
            this.lblPower.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPower.Location = new System.Drawing.Point(8, 3);
            this.lblPower.Name = "lblPower";
            this.lblPower.Size = new System.Drawing.Size(41, 16);
            this.lblPower.TabIndex = 12;
            this.lblPower.Text = "Power:";
            // 
            // pictureOff
            // 
            this.pictureOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureOff.Image")));
            this.pictureOff.Location = new System.Drawing.Point(200, 3);
            this.pictureOff.Name = "pictureOff";
            this.pictureOff.Size = new System.Drawing.Size(32, 32);
            this.pictureOff.TabIndex = 11;
            this.pictureOff.TabStop = false;
            // 
            // pictureOn
            // 
            this.pictureOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureOn.Image")));
            this.pictureOn.Location = new System.Drawing.Point(104, 3);
            this.pictureOn.Name = "pictureOn";
            this.pictureOn.Size = new System.Drawing.Size(32, 32);
            this.pictureOn.TabIndex = 10;
            this.pictureOn.TabStop = false;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 116;
            // 
            // grpSurround
            // 
            this.grpSurround.Controls.Add(this.lblSet1);
            this.grpSurround.Controls.Add(this.SetSurroundButton);
            this.grpSurround.Controls.Add(this.comboSurround);
            this.grpSurround.Controls.Add(this.PulseSurroundButton);
            this.grpSurround.Controls.Add(this.lblPulse1);
            this.grpSurround.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpSurround.Location = new System.Drawing.Point(10, 139);
            this.grpSurround.Name = "grpSurround";
            this.grpSurround.Size = new System.Drawing.Size(328, 42);
            this.grpSurround.TabIndex = 45;
            this.grpSurround.TabStop = false;
            this.grpSurround.Text = "Surround Sound";
            // 
            // lblSet1
            // 
            this.lblSet1.AutoSize = true;
            this.lblSet1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSet1.Location = new System.Drawing.Point(28, 17);
            this.lblSet1.Name = "lblSet1";
            this.lblSet1.Size = new System.Drawing.Size(22, 16);
            this.lblSet1.TabIndex = 63;
            this.lblSet1.Text = "Set";
            // 
            // SetSurroundButton
            // 
            this.SetSurroundButton.BackColor = System.Drawing.Color.Transparent;
            this.SetSurroundButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.SetSurroundButton.Depress = ((System.Drawing.Image)(resources.GetObject("SetSurroundButton.Depress")));
            this.SetSurroundButton.Disabled = ((System.Drawing.Image)(resources.GetObject("SetSurroundButton.Disabled")));
            this.SetSurroundButton.Hover = ((System.Drawing.Image)(resources.GetObject("SetSurroundButton.Hover")));
            this.SetSurroundButton.Image = ((System.Drawing.Image)(resources.GetObject("SetSurroundButton.Image")));
            this.SetSurroundButton.Location = new System.Drawing.Point(4, 12);
            this.SetSurroundButton.Name = "SetSurroundButton";
            this.SetSurroundButton.Normal = ((System.Drawing.Image)(resources.GetObject("SetSurroundButton.Normal")));
            this.SetSurroundButton.Selected = ((System.Drawing.Image)(resources.GetObject("SetSurroundButton.Selected")));
            this.SetSurroundButton.Size = new System.Drawing.Size(24, 24);
            this.SetSurroundButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.SetSurroundButton.Style = Quasario.Common.Driver.C4Style.Checkbox;
            this.SetSurroundButton.TabIndex = 62;
            this.SetSurroundButton.Click += new System.EventHandler(this.SurroundSoundSet_click);
            // 
            // comboSurround
            // 
            this.comboSurround.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSurround.Enabled = false;
            this.comboSurround.Location = new System.Drawing.Point(57, 15);
            this.comboSurround.Name = "comboSurround";
            this.comboSurround.Size = new System.Drawing.Size(187, 21);
            this.comboSurround.TabIndex = 24;
            this.comboSurround.SelectedIndexChanged += new System.EventHandler(this.comboSurround_SelectIndexChanged);
            // 
            // PulseSurroundButton
            // 
            this.PulseSurroundButton.BackColor = System.Drawing.Color.Transparent;
            this.PulseSurroundButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PulseSurroundButton.Depress = ((System.Drawing.Image)(resources.GetObject("PulseSurroundButton.Depress")));
            this.PulseSurroundButton.Disabled = ((System.Drawing.Image)(resources.GetObject("PulseSurroundButton.Disabled")));
            this.PulseSurroundButton.Hover = ((System.Drawing.Image)(resources.GetObject("PulseSurroundButton.Hover")));
            this.PulseSurroundButton.Image = ((System.Drawing.Image)(resources.GetObject("PulseSurroundButton.Image")));
            this.PulseSurroundButton.Location = new System.Drawing.Point(256, 8);
            this.PulseSurroundButton.Name = "PulseSurroundButton";
            this.PulseSurroundButton.Normal = ((System.Drawing.Image)(resources.GetObject("PulseSurroundButton.Normal")));
            this.PulseSurroundButton.Selected = ((System.Drawing.Image)(resources.GetObject("PulseSurroundButton.Selected")));
            this.PulseSurroundButton.Size = new System.Drawing.Size(24, 24);
            this.PulseSurroundButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.PulseSurroundButton.Style = Quasario.Common.Driver.C4Style.Checkbox;
            this.PulseSurroundButton.TabIndex = 66;
            this.PulseSurroundButton.Click += new System.EventHandler(this.SurroundSoundPulse_click);
            // 
            // lblPulse1
            // 
            this.lblPulse1.AutoSize = true;
            this.lblPulse1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulse1.Location = new System.Drawing.Point(280, 16);
            this.lblPulse1.Name = "lblPulse1";
            this.lblPulse1.Size = new System.Drawing.Size(34, 16);
            this.lblPulse1.TabIndex = 67;
            this.lblPulse1.Text = "Pulse";
            // 
            // grpInput
            // 
            this.grpInput.Controls.Add(this.SetInputButton);
            this.grpInput.Controls.Add(this.cmbInputs);
            this.grpInput.Controls.Add(this.PulseInputButton);
            this.grpInput.Controls.Add(this.lblPulse2);
            this.grpInput.Controls.Add(this.lblSet2);
            this.grpInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpInput.Location = new System.Drawing.Point(10, 85);
            this.grpInput.Name = "grpInput";
            this.grpInput.Size = new System.Drawing.Size(328, 45);
            this.grpInput.TabIndex = 46;
            this.grpInput.TabStop = false;
            this.grpInput.Text = "Input";
            // 
            // SetInputButton
            // 
            this.SetInputButton.BackColor = System.Drawing.Color.Transparent;
            this.SetInputButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.SetInputButton.Depress = ((System.Drawing.Image)(resources.GetObject("SetInputButton.Depress")));
            this.SetInputButton.Disabled = ((System.Drawing.Image)(resources.GetObject("SetInputButton.Disabled")));
            this.SetInputButton.Hover = ((System.Drawing.Image)(resources.GetObject("SetInputButton.Hover")));
            this.SetInputButton.Image = ((System.Drawing.Image)(resources.GetObject("SetInputButton.Image")));
            this.SetInputButton.Location = new System.Drawing.Point(3, 17);
            this.SetInputButton.Name = "SetInputButton";
            this.SetInputButton.Normal = ((System.Drawing.Image)(resources.GetObject("SetInputButton.Normal")));
            this.SetInputButton.Selected = ((System.Drawing.Image)(resources.GetObject("SetInputButton.Selected")));
            this.SetInputButton.Size = new System.Drawing.Size(24, 24);
            this.SetInputButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.SetInputButton.Style = Quasario.Common.Driver.C4Style.Checkbox;
            this.SetInputButton.TabIndex = 66;
            this.SetInputButton.Click += new System.EventHandler(this.InputSet_click);
            // 
            // cmbInputs
            // 
            this.cmbInputs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInputs.Enabled = false;
            this.cmbInputs.Items.AddRange(new object[] {
            "Video Input 1",
            "Video Input 2",
            "Audio Input 1"});
            this.cmbInputs.Location = new System.Drawing.Point(59, 18);
            this.cmbInputs.Name = "cmbInputs";
            this.cmbInputs.Size = new System.Drawing.Size(186, 21);
            this.cmbInputs.TabIndex = 25;
            this.cmbInputs.SelectedIndexChanged += new System.EventHandler(this.cmbInputs_SelectedIndexChanged);
            // 
            // PulseInputButton
            // 
            this.PulseInputButton.BackColor = System.Drawing.Color.Transparent;
            this.PulseInputButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PulseInputButton.Depress = ((System.Drawing.Image)(resources.GetObject("PulseInputButton.Depress")));
            this.PulseInputButton.Disabled = ((System.Drawing.Image)(resources.GetObject("PulseInputButton.Disabled")));
            this.PulseInputButton.Hover = ((System.Drawing.Image)(resources.GetObject("PulseInputButton.Hover")));
            this.PulseInputButton.Image = ((System.Drawing.Image)(resources.GetObject("PulseInputButton.Image")));
            this.PulseInputButton.Location = new System.Drawing.Point(256, 16);
            this.PulseInputButton.Name = "PulseInputButton";
            this.PulseInputButton.Normal = ((System.Drawing.Image)(resources.GetObject("PulseInputButton.Normal")));
            this.PulseInputButton.Selected = ((System.Drawing.Image)(resources.GetObject("PulseInputButton.Selected")));
            this.PulseInputButton.Size = new System.Drawing.Size(24, 24);
            this.PulseInputButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.PulseInputButton.Style = Quasario.Common.Driver.C4Style.Checkbox;
            this.PulseInputButton.TabIndex = 66;
            this.PulseInputButton.Click += new System.EventHandler(this.InputPulse_click);
            // 
            // lblPulse2
            // 
            this.lblPulse2.AutoSize = true;
            this.lblPulse2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulse2.Location = new System.Drawing.Point(280, 24);
            this.lblPulse2.Name = "lblPulse2";
            this.lblPulse2.Size = new System.Drawing.Size(34, 16);
            this.lblPulse2.TabIndex = 67;
            this.lblPulse2.Text = "Pulse";
            // 
            // lblSet2
            // 
            this.lblSet2.AutoSize = true;
            this.lblSet2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSet2.Location = new System.Drawing.Point(32, 24);
            this.lblSet2.Name = "lblSet2";
            this.lblSet2.Size = new System.Drawing.Size(22, 16);
            this.lblSet2.TabIndex = 67;
            this.lblSet2.Text = "Set";
            // 
            // lblOff
            // 
            this.lblOff.AutoSize = true;
            this.lblOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOff.Location = new System.Drawing.Point(158, 7);
            this.lblOff.Name = "lblOff";
            this.lblOff.Size = new System.Drawing.Size(20, 16);
            this.lblOff.TabIndex = 69;
            this.lblOff.Text = "Off";
            // 
            // OffButton
            // 
            this.OffButton.BackColor = System.Drawing.Color.Transparent;
            this.OffButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.OffButton.Depress = ((System.Drawing.Image)(resources.GetObject("OffButton.Depress")));
            this.OffButton.Disabled = ((System.Drawing.Image)(resources.GetObject("OffButton.Disabled")));
            this.OffButton.Hover = ((System.Drawing.Image)(resources.GetObject("OffButton.Hover")));
            this.OffButton.Image = ((System.Drawing.Image)(resources.GetObject("OffButton.Image")));
            this.OffButton.Location = new System.Drawing.Point(176, 3);
            this.OffButton.Name = "OffButton";
            this.OffButton.Normal = ((System.Drawing.Image)(resources.GetObject("OffButton.Normal")));
            this.OffButton.Selected = ((System.Drawing.Image)(resources.GetObject("OffButton.Selected")));
            this.OffButton.Size = new System.Drawing.Size(24, 24);
            this.OffButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.OffButton.Style = Quasario.Common.Driver.C4Style.Checkbox;
            this.OffButton.TabIndex = 68;
            this.OffButton.Click += new System.EventHandler(this.PowerOff_click);
            // 
            // lblOn
            // 
            this.lblOn.AutoSize = true;
            this.lblOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOn.Location = new System.Drawing.Point(64, 7);
            this.lblOn.Name = "lblOn";
            this.lblOn.Size = new System.Drawing.Size(20, 16);
            this.lblOn.TabIndex = 73;
            this.lblOn.Text = "On";
            // 
            // OnButton
            // 
            this.OnButton.BackColor = System.Drawing.Color.Transparent;
            this.OnButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.OnButton.Depress = ((System.Drawing.Image)(resources.GetObject("OnButton.Depress")));
            this.OnButton.Disabled = ((System.Drawing.Image)(resources.GetObject("OnButton.Disabled")));
            this.OnButton.Hover = ((System.Drawing.Image)(resources.GetObject("OnButton.Hover")));
            this.OnButton.Image = ((System.Drawing.Image)(resources.GetObject("OnButton.Image")));
            this.OnButton.Location = new System.Drawing.Point(80, 3);
            this.OnButton.Name = "OnButton";
            this.OnButton.Normal = ((System.Drawing.Image)(resources.GetObject("OnButton.Normal")));
            this.OnButton.Selected = ((System.Drawing.Image)(resources.GetObject("OnButton.Selected")));
            this.OnButton.Size = new System.Drawing.Size(24, 24);
            this.OnButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.OnButton.Style = Quasario.Common.Driver.C4Style.Checkbox;
            this.OnButton.TabIndex = 72;
            this.OnButton.Click += new System.EventHandler(this.PowerOn_click);
            // 
            // grpOutput
            // 
            this.grpOutput.Controls.Add(this.lblOutput);
            this.grpOutput.Controls.Add(this.listOutputs);
            this.grpOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpOutput.Location = new System.Drawing.Point(10, 42);
            this.grpOutput.Name = "grpOutput";
            this.grpOutput.Size = new System.Drawing.Size(328, 37);
            this.grpOutput.TabIndex = 124;
            this.grpOutput.TabStop = false;
            this.grpOutput.Text = "Output";
            // 
            // lblOutput
            // 
            this.lblOutput.AutoSize = true;
            this.lblOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblOutput.Location = new System.Drawing.Point(72, 13);
            this.lblOutput.Name = "lblOutput";
            this.lblOutput.Size = new System.Drawing.Size(45, 16);
            this.lblOutput.TabIndex = 125;
            this.lblOutput.Text = "Outputs";
            // 
            // listOutputs
            // 
            this.listOutputs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listOutputs.ImeMode = System.Windows.Forms.ImeMode.On;
            this.listOutputs.Location = new System.Drawing.Point(121, 11);
            this.listOutputs.Name = "listOutputs";
            this.listOutputs.Size = new System.Drawing.Size(145, 21);
            this.listOutputs.TabIndex = 124;
            this.listOutputs.SelectedIndexChanged += new System.EventHandler(this.listOutputs_SelectedIndexChanged);
            // 
            // c4Button1
            // 
            this.c4Button1.BackColor = System.Drawing.Color.Transparent;
            this.c4Button1.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.c4Button1.Depress = ((System.Drawing.Image)(resources.GetObject("c4Button1.Depress")));
            this.c4Button1.Disabled = ((System.Drawing.Image)(resources.GetObject("c4Button1.Disabled")));
            this.c4Button1.Hover = ((System.Drawing.Image)(resources.GetObject("c4Button1.Hover")));
            this.c4Button1.Image = ((System.Drawing.Image)(resources.GetObject("c4Button1.Image")));
            this.c4Button1.Location = new System.Drawing.Point(3, 0);
            this.c4Button1.Name = "c4Button1";
            this.c4Button1.Normal = ((System.Drawing.Image)(resources.GetObject("c4Button1.Normal")));
            this.c4Button1.Selected = ((System.Drawing.Image)(resources.GetObject("c4Button1.Selected")));
            this.c4Button1.Size = new System.Drawing.Size(24, 24);
            this.c4Button1.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.c4Button1.Style = Quasario.Common.Driver.C4Style.EdgeRadioButton;
            this.c4Button1.TabIndex = 76;
            // 
            // c4Button2
            // 
            this.c4Button2.BackColor = System.Drawing.Color.Transparent;
            this.c4Button2.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.c4Button2.Depress = ((System.Drawing.Image)(resources.GetObject("c4Button2.Depress")));
            this.c4Button2.Disabled = ((System.Drawing.Image)(resources.GetObject("c4Button2.Disabled")));
            this.c4Button2.Hover = ((System.Drawing.Image)(resources.GetObject("c4Button2.Hover")));
            this.c4Button2.Image = ((System.Drawing.Image)(resources.GetObject("c4Button2.Image")));
            this.c4Button2.Location = new System.Drawing.Point(3, 48);
            this.c4Button2.Name = "c4Button2";
            this.c4Button2.Normal = ((System.Drawing.Image)(resources.GetObject("c4Button2.Normal")));
            this.c4Button2.Selected = ((System.Drawing.Image)(resources.GetObject("c4Button2.Selected")));
            this.c4Button2.Size = new System.Drawing.Size(24, 24);
            this.c4Button2.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.c4Button2.Style = Quasario.Common.Driver.C4Style.EdgeRadioButton;
            this.c4Button2.TabIndex = 75;
            // 
            // c4Button3
            // 
            this.c4Button3.BackColor = System.Drawing.Color.Transparent;
            this.c4Button3.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.c4Button3.Depress = ((System.Drawing.Image)(resources.GetObject("c4Button3.Depress")));
            this.c4Button3.Disabled = ((System.Drawing.Image)(resources.GetObject("c4Button3.Disabled")));
            this.c4Button3.Hover = ((System.Drawing.Image)(resources.GetObject("c4Button3.Hover")));
            this.c4Button3.Image = ((System.Drawing.Image)(resources.GetObject("c4Button3.Image")));
            this.c4Button3.Location = new System.Drawing.Point(3, 23);
            this.c4Button3.Name = "c4Button3";
            this.c4Button3.Normal = ((System.Drawing.Image)(resources.GetObject("c4Button3.Normal")));
            this.c4Button3.Selected = ((System.Drawing.Image)(resources.GetObject("c4Button3.Selected")));
            this.c4Button3.Size = new System.Drawing.Size(24, 24);
            this.c4Button3.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.c4Button3.Style = Quasario.Common.Driver.C4Style.EdgeRadioButton;
            this.c4Button3.TabIndex = 74;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbKeypad);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.KeypadButton);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(8, 460);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(328, 52);
            this.groupBox2.TabIndex = 129;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Keypad";
            // 
            // cmbKeypad
            // 
            this.cmbKeypad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKeypad.Enabled = false;
            this.cmbKeypad.ImeMode = System.Windows.Forms.ImeMode.On;
            this.cmbKeypad.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "*",
            "#",
            "-"});
            this.cmbKeypad.Location = new System.Drawing.Point(134, 19);
            this.cmbKeypad.Name = "cmbKeypad";
            this.cmbKeypad.Size = new System.Drawing.Size(56, 21);
            this.cmbKeypad.TabIndex = 200;
            this.cmbKeypad.SelectedIndexChanged += new System.EventHandler(this.cmbKeypad_selectedInputChanged);
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.White;
            this.label19.Location = new System.Drawing.Point(81, 21);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(56, 16);
            this.label19.TabIndex = 199;
            this.label19.Text = "Keypad";
            // 
            // KeypadButton
            // 
            this.KeypadButton.BackColor = System.Drawing.Color.Transparent;
            this.KeypadButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.KeypadButton.Depress = ((System.Drawing.Image)(resources.GetObject("KeypadButton.Depress")));
            this.KeypadButton.Disabled = ((System.Drawing.Image)(resources.GetObject("KeypadButton.Disabled")));
            this.KeypadButton.Hover = ((System.Drawing.Image)(resources.GetObject("KeypadButton.Hover")));
            this.KeypadButton.Location = new System.Drawing.Point(54, 17);
            this.KeypadButton.Name = "KeypadButton";
            this.KeypadButton.Normal = ((System.Drawing.Image)(resources.GetObject("KeypadButton.Normal")));
            this.KeypadButton.Selected = ((System.Drawing.Image)(resources.GetObject("KeypadButton.Selected")));
            this.KeypadButton.Size = new System.Drawing.Size(24, 24);
            this.KeypadButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.KeypadButton.Style = Quasario.Common.Driver.C4Style.EdgeRadioButton;
            this.KeypadButton.TabIndex = 198;
            this.KeypadButton.Click += new System.EventHandler(this.Keypad_click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pictureBox6);
            this.groupBox3.Controls.Add(this.label26);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.label24);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.panel4);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.numericSet);
            this.groupBox3.Controls.Add(this.radioUp);
            this.groupBox3.Controls.Add(this.radioDown);
            this.groupBox3.Controls.Add(this.pictureBox4);
            this.groupBox3.Controls.Add(this.VolumeButton);
            this.groupBox3.Controls.Add(this.TrebleButton);
            this.groupBox3.Controls.Add(this.BassButton);
            this.groupBox3.Controls.Add(this.BalanceButton);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(11, 191);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(328, 148);
            this.groupBox3.TabIndex = 130;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Sound";
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(88, 13);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(48, 123);
            this.pictureBox6.TabIndex = 106;
            this.pictureBox6.TabStop = false;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(42, 114);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(51, 16);
            this.label26.TabIndex = 105;
            this.label26.Text = "Balance";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(42, 81);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(40, 16);
            this.label25.TabIndex = 104;
            this.label25.Text = "Bass";
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(42, 54);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(40, 16);
            this.label24.TabIndex = 103;
            this.label24.Text = "Treble";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(42, 26);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(48, 16);
            this.label23.TabIndex = 102;
            this.label23.Text = "Volume";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.radioStart);
            this.panel4.Controls.Add(this.radioStop);
            this.panel4.Controls.Add(this.radioPulse);
            this.panel4.Controls.Add(this.radioSet);
            this.panel4.Location = new System.Drawing.Point(134, 21);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(26, 104);
            this.panel4.TabIndex = 99;
            // 
            // radioStart
            // 
            this.radioStart.BackColor = System.Drawing.Color.Transparent;
            this.radioStart.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioStart.Depress = ((System.Drawing.Image)(resources.GetObject("radioStart.Depress")));
            this.radioStart.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStart.Disabled")));
            this.radioStart.Hover = ((System.Drawing.Image)(resources.GetObject("radioStart.Hover")));
            this.radioStart.Location = new System.Drawing.Point(0, 4);
            this.radioStart.Name = "radioStart";
            this.radioStart.Normal = ((System.Drawing.Image)(resources.GetObject("radioStart.Normal")));
            this.radioStart.Selected = ((System.Drawing.Image)(resources.GetObject("radioStart.Selected")));
            this.radioStart.Size = new System.Drawing.Size(24, 24);
            this.radioStart.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioStart.Style = Quasario.Common.Driver.C4Style.EdgeRadioButton;
            this.radioStart.TabIndex = 86;
            this.radioStart.Click += new System.EventHandler(this.radioStart_click);
            // 
            // radioStop
            // 
            this.radioStop.BackColor = System.Drawing.Color.Transparent;
            this.radioStop.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioStop.Depress = ((System.Drawing.Image)(resources.GetObject("radioStop.Depress")));
            this.radioStop.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStop.Disabled")));
            this.radioStop.Hover = ((System.Drawing.Image)(resources.GetObject("radioStop.Hover")));
            this.radioStop.Location = new System.Drawing.Point(0, 29);
            this.radioStop.Name = "radioStop";
            this.radioStop.Normal = ((System.Drawing.Image)(resources.GetObject("radioStop.Normal")));
            this.radioStop.Selected = ((System.Drawing.Image)(resources.GetObject("radioStop.Selected")));
            this.radioStop.Size = new System.Drawing.Size(24, 24);
            this.radioStop.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioStop.Style = Quasario.Common.Driver.C4Style.EdgeRadioButton;
            this.radioStop.TabIndex = 90;
            this.radioStop.Click += new System.EventHandler(this.radioStop_click);
            // 
            // radioPulse
            // 
            this.radioPulse.BackColor = System.Drawing.Color.Transparent;
            this.radioPulse.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioPulse.Depress = ((System.Drawing.Image)(resources.GetObject("radioPulse.Depress")));
            this.radioPulse.Disabled = ((System.Drawing.Image)(resources.GetObject("radioPulse.Disabled")));
            this.radioPulse.Hover = ((System.Drawing.Image)(resources.GetObject("radioPulse.Hover")));
            this.radioPulse.Location = new System.Drawing.Point(0, 53);
            this.radioPulse.Name = "radioPulse";
            this.radioPulse.Normal = ((System.Drawing.Image)(resources.GetObject("radioPulse.Normal")));
            this.radioPulse.Selected = ((System.Drawing.Image)(resources.GetObject("radioPulse.Selected")));
            this.radioPulse.Size = new System.Drawing.Size(24, 24);
            this.radioPulse.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioPulse.Style = Quasario.Common.Driver.C4Style.EdgeRadioButton;
            this.radioPulse.TabIndex = 91;
            this.radioPulse.Click += new System.EventHandler(this.radioPulse_click);
            // 
            // radioSet
            // 
            this.radioSet.BackColor = System.Drawing.Color.Transparent;
            this.radioSet.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioSet.Depress = ((System.Drawing.Image)(resources.GetObject("radioSet.Depress")));
            this.radioSet.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSet.Disabled")));
            this.radioSet.Hover = ((System.Drawing.Image)(resources.GetObject("radioSet.Hover")));
            this.radioSet.Location = new System.Drawing.Point(0, 78);
            this.radioSet.Name = "radioSet";
            this.radioSet.Normal = ((System.Drawing.Image)(resources.GetObject("radioSet.Normal")));
            this.radioSet.Selected = ((System.Drawing.Image)(resources.GetObject("radioSet.Selected")));
            this.radioSet.Size = new System.Drawing.Size(24, 24);
            this.radioSet.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioSet.Style = Quasario.Common.Driver.C4Style.EdgeRadioButton;
            this.radioSet.TabIndex = 85;
            this.radioSet.Click += new System.EventHandler(this.radioSet_click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(288, 81);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(34, 16);
            this.label21.TabIndex = 98;
            this.label21.Text = "Down";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(288, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(19, 16);
            this.label1.TabIndex = 97;
            this.label1.Text = "Up";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(167, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 16);
            this.label5.TabIndex = 89;
            this.label5.Text = "Pulse";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(167, 54);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 16);
            this.label6.TabIndex = 88;
            this.label6.Text = "Stop";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(169, 28);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 16);
            this.label7.TabIndex = 87;
            this.label7.Text = "Start";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(164, 103);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(22, 16);
            this.label8.TabIndex = 92;
            this.label8.Text = "Set";
            // 
            // numericSet
            // 
            this.numericSet.Location = new System.Drawing.Point(192, 101);
            this.numericSet.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericSet.Name = "numericSet";
            this.numericSet.Size = new System.Drawing.Size(48, 20);
            this.numericSet.TabIndex = 4;
            this.numericSet.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericSet.ValueChanged += new System.EventHandler(this.numericSet_valueChanged);
            // 
            // radioUp
            // 
            this.radioUp.BackColor = System.Drawing.Color.Transparent;
            this.radioUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioUp.Depress = ((System.Drawing.Image)(resources.GetObject("radioUp.Depress")));
            this.radioUp.Disabled = ((System.Drawing.Image)(resources.GetObject("radioUp.Disabled")));
            this.radioUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioUp.Hover = ((System.Drawing.Image)(resources.GetObject("radioUp.Hover")));
            this.radioUp.Image = ((System.Drawing.Image)(resources.GetObject("radioUp.Image")));
            this.radioUp.Location = new System.Drawing.Point(256, 20);
            this.radioUp.Name = "radioUp";
            this.radioUp.Normal = ((System.Drawing.Image)(resources.GetObject("radioUp.Normal")));
            this.radioUp.Selected = ((System.Drawing.Image)(resources.GetObject("radioUp.Selected")));
            this.radioUp.Size = new System.Drawing.Size(24, 24);
            this.radioUp.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioUp.Style = Quasario.Common.Driver.C4Style.Button;
            this.radioUp.TabIndex = 8;
            this.radioUp.Click += new System.EventHandler(this.radioUp_click);
            // 
            // radioDown
            // 
            this.radioDown.BackColor = System.Drawing.Color.Transparent;
            this.radioDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioDown.Depress = ((System.Drawing.Image)(resources.GetObject("radioDown.Depress")));
            this.radioDown.Disabled = ((System.Drawing.Image)(resources.GetObject("radioDown.Disabled")));
            this.radioDown.Hover = ((System.Drawing.Image)(resources.GetObject("radioDown.Hover")));
            this.radioDown.Image = ((System.Drawing.Image)(resources.GetObject("radioDown.Image")));
            this.radioDown.Location = new System.Drawing.Point(256, 76);
            this.radioDown.Name = "radioDown";
            this.radioDown.Normal = ((System.Drawing.Image)(resources.GetObject("radioDown.Normal")));
            this.radioDown.Selected = ((System.Drawing.Image)(resources.GetObject("radioDown.Selected")));
            this.radioDown.Size = new System.Drawing.Size(24, 24);
            this.radioDown.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioDown.Style = Quasario.Common.Driver.C4Style.Button;
            this.radioDown.TabIndex = 9;
            this.radioDown.Click += new System.EventHandler(this.radioDown_click);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(208, 29);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(80, 72);
            this.pictureBox4.TabIndex = 10;
            this.pictureBox4.TabStop = false;
            // 
            // VolumeButton
            // 
            this.VolumeButton.BackColor = System.Drawing.Color.Transparent;
            this.VolumeButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.VolumeButton.Depress = ((System.Drawing.Image)(resources.GetObject("VolumeButton.Depress")));
            this.VolumeButton.Disabled = ((System.Drawing.Image)(resources.GetObject("VolumeButton.Disabled")));
            this.VolumeButton.Hover = ((System.Drawing.Image)(resources.GetObject("VolumeButton.Hover")));
            this.VolumeButton.Location = new System.Drawing.Point(16, 16);
            this.VolumeButton.Name = "VolumeButton";
            this.VolumeButton.Normal = ((System.Drawing.Image)(resources.GetObject("VolumeButton.Normal")));
            this.VolumeButton.Selected = ((System.Drawing.Image)(resources.GetObject("VolumeButton.Selected")));
            this.VolumeButton.Size = new System.Drawing.Size(24, 24);
            this.VolumeButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.VolumeButton.Style = Quasario.Common.Driver.C4Style.Checkbox;
            this.VolumeButton.TabIndex = 88;
            this.VolumeButton.Click += new System.EventHandler(this.Volume_click);
            // 
            // TrebleButton
            // 
            this.TrebleButton.BackColor = System.Drawing.Color.Transparent;
            this.TrebleButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TrebleButton.Depress = ((System.Drawing.Image)(resources.GetObject("TrebleButton.Depress")));
            this.TrebleButton.Disabled = ((System.Drawing.Image)(resources.GetObject("TrebleButton.Disabled")));
            this.TrebleButton.Hover = ((System.Drawing.Image)(resources.GetObject("TrebleButton.Hover")));
            this.TrebleButton.Location = new System.Drawing.Point(16, 48);
            this.TrebleButton.Name = "TrebleButton";
            this.TrebleButton.Normal = ((System.Drawing.Image)(resources.GetObject("TrebleButton.Normal")));
            this.TrebleButton.Selected = ((System.Drawing.Image)(resources.GetObject("TrebleButton.Selected")));
            this.TrebleButton.Size = new System.Drawing.Size(24, 24);
            this.TrebleButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.TrebleButton.Style = Quasario.Common.Driver.C4Style.Checkbox;
            this.TrebleButton.TabIndex = 101;
            this.TrebleButton.Click += new System.EventHandler(this.Treble_click);
            // 
            // BassButton
            // 
            this.BassButton.BackColor = System.Drawing.Color.Transparent;
            this.BassButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BassButton.Depress = ((System.Drawing.Image)(resources.GetObject("BassButton.Depress")));
            this.BassButton.Disabled = ((System.Drawing.Image)(resources.GetObject("BassButton.Disabled")));
            this.BassButton.Hover = ((System.Drawing.Image)(resources.GetObject("BassButton.Hover")));
            this.BassButton.Location = new System.Drawing.Point(16, 72);
            this.BassButton.Name = "BassButton";
            this.BassButton.Normal = ((System.Drawing.Image)(resources.GetObject("BassButton.Normal")));
            this.BassButton.Selected = ((System.Drawing.Image)(resources.GetObject("BassButton.Selected")));
            this.BassButton.Size = new System.Drawing.Size(24, 24);
            this.BassButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.BassButton.Style = Quasario.Common.Driver.C4Style.Checkbox;
            this.BassButton.TabIndex = 102;
            this.BassButton.Click += new System.EventHandler(this.Bass_click);
            // 
            // BalanceButton
            // 
            this.BalanceButton.BackColor = System.Drawing.Color.Transparent;
            this.BalanceButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BalanceButton.Depress = ((System.Drawing.Image)(resources.GetObject("BalanceButton.Depress")));
            this.BalanceButton.Disabled = ((System.Drawing.Image)(resources.GetObject("BalanceButton.Disabled")));
            this.BalanceButton.Hover = ((System.Drawing.Image)(resources.GetObject("BalanceButton.Hover")));
            this.BalanceButton.Location = new System.Drawing.Point(16, 104);
            this.BalanceButton.Name = "BalanceButton";
            this.BalanceButton.Normal = ((System.Drawing.Image)(resources.GetObject("BalanceButton.Normal")));
            this.BalanceButton.Selected = ((System.Drawing.Image)(resources.GetObject("BalanceButton.Selected")));
            this.BalanceButton.Size = new System.Drawing.Size(24, 24);
            this.BalanceButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.BalanceButton.Style = Quasario.Common.Driver.C4Style.Checkbox;
            this.BalanceButton.TabIndex = 103;
            this.BalanceButton.Click += new System.EventHandler(this.Balance_click);
            // 
            // grbLoudness
            // 
            this.grbLoudness.Controls.Add(this.pictureBox7);
            this.grbLoudness.Controls.Add(this.label28);
            this.grbLoudness.Controls.Add(this.label27);
            this.grbLoudness.Controls.Add(this.lbLoudnessOff);
            this.grbLoudness.Controls.Add(this.volumeOff);
            this.grbLoudness.Controls.Add(this.lbLoudnessOn);
            this.grbLoudness.Controls.Add(this.volumeOn);
            this.grbLoudness.Controls.Add(this.lbLoudnessToggle);
            this.grbLoudness.Controls.Add(this.volumeToggle);
            this.grbLoudness.Controls.Add(this.MuteButton);
            this.grbLoudness.Controls.Add(this.LoudnessButton);
            this.grbLoudness.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grbLoudness.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grbLoudness.Location = new System.Drawing.Point(9, 351);
            this.grbLoudness.Name = "grbLoudness";
            this.grbLoudness.Size = new System.Drawing.Size(328, 99);
            this.grbLoudness.TabIndex = 160;
            this.grbLoudness.TabStop = false;
            this.grbLoudness.Text = "Volume";
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
            this.pictureBox7.Location = new System.Drawing.Point(106, 18);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(96, 78);
            this.pictureBox7.TabIndex = 105;
            this.pictureBox7.TabStop = false;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(40, 60);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(64, 16);
            this.label28.TabIndex = 104;
            this.label28.Text = "Loudness";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(40, 34);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(56, 16);
            this.label27.TabIndex = 103;
            this.label27.Text = "Mute";
            // 
            // lbLoudnessOff
            // 
            this.lbLoudnessOff.Location = new System.Drawing.Point(249, 46);
            this.lbLoudnessOff.Name = "lbLoudnessOff";
            this.lbLoudnessOff.Size = new System.Drawing.Size(27, 16);
            this.lbLoudnessOff.TabIndex = 101;
            this.lbLoudnessOff.Text = "Off";
            // 
            // volumeOff
            // 
            this.volumeOff.BackColor = System.Drawing.Color.Transparent;
            this.volumeOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.volumeOff.Depress = ((System.Drawing.Image)(resources.GetObject("volumeOff.Depress")));
            this.volumeOff.Disabled = ((System.Drawing.Image)(resources.GetObject("volumeOff.Disabled")));
            this.volumeOff.Hover = ((System.Drawing.Image)(resources.GetObject("volumeOff.Hover")));
            this.volumeOff.Location = new System.Drawing.Point(214, 39);
            this.volumeOff.Name = "volumeOff";
            this.volumeOff.Normal = ((System.Drawing.Image)(resources.GetObject("volumeOff.Normal")));
            this.volumeOff.Selected = ((System.Drawing.Image)(resources.GetObject("volumeOff.Selected")));
            this.volumeOff.Size = new System.Drawing.Size(24, 24);
            this.volumeOff.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.volumeOff.Style = Quasario.Common.Driver.C4Style.EdgeRadioButton;
            this.volumeOff.TabIndex = 100;
            this.volumeOff.Click += new System.EventHandler(this.volumeOff_click);
            // 
            // lbLoudnessOn
            // 
            this.lbLoudnessOn.Location = new System.Drawing.Point(247, 16);
            this.lbLoudnessOn.Name = "lbLoudnessOn";
            this.lbLoudnessOn.Size = new System.Drawing.Size(20, 16);
            this.lbLoudnessOn.TabIndex = 99;
            this.lbLoudnessOn.Text = "On";
            // 
            // volumeOn
            // 
            this.volumeOn.BackColor = System.Drawing.Color.Transparent;
            this.volumeOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.volumeOn.Depress = ((System.Drawing.Image)(resources.GetObject("volumeOn.Depress")));
            this.volumeOn.Disabled = ((System.Drawing.Image)(resources.GetObject("volumeOn.Disabled")));
            this.volumeOn.Hover = ((System.Drawing.Image)(resources.GetObject("volumeOn.Hover")));
            this.volumeOn.Location = new System.Drawing.Point(215, 12);
            this.volumeOn.Name = "volumeOn";
            this.volumeOn.Normal = ((System.Drawing.Image)(resources.GetObject("volumeOn.Normal")));
            this.volumeOn.Selected = ((System.Drawing.Image)(resources.GetObject("volumeOn.Selected")));
            this.volumeOn.Size = new System.Drawing.Size(24, 24);
            this.volumeOn.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.volumeOn.Style = Quasario.Common.Driver.C4Style.EdgeRadioButton;
            this.volumeOn.TabIndex = 98;
            this.volumeOn.Click += new System.EventHandler(this.volumeOn_click);
            // 
            // lbLoudnessToggle
            // 
            this.lbLoudnessToggle.Location = new System.Drawing.Point(249, 72);
            this.lbLoudnessToggle.Name = "lbLoudnessToggle";
            this.lbLoudnessToggle.Size = new System.Drawing.Size(47, 16);
            this.lbLoudnessToggle.TabIndex = 97;
            this.lbLoudnessToggle.Text = "Toggle";
            // 
            // volumeToggle
            // 
            this.volumeToggle.BackColor = System.Drawing.Color.Transparent;
            this.volumeToggle.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.volumeToggle.Depress = ((System.Drawing.Image)(resources.GetObject("volumeToggle.Depress")));
            this.volumeToggle.Disabled = ((System.Drawing.Image)(resources.GetObject("volumeToggle.Disabled")));
            this.volumeToggle.Hover = ((System.Drawing.Image)(resources.GetObject("volumeToggle.Hover")));
            this.volumeToggle.Location = new System.Drawing.Point(215, 68);
            this.volumeToggle.Name = "volumeToggle";
            this.volumeToggle.Normal = ((System.Drawing.Image)(resources.GetObject("volumeToggle.Normal")));
            this.volumeToggle.Selected = ((System.Drawing.Image)(resources.GetObject("volumeToggle.Selected")));
            this.volumeToggle.Size = new System.Drawing.Size(24, 24);
            this.volumeToggle.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.volumeToggle.Style = Quasario.Common.Driver.C4Style.EdgeRadioButton;
            this.volumeToggle.TabIndex = 88;
            this.volumeToggle.Click += new System.EventHandler(this.volumeToggle_click);
            // 
            // MuteButton
            // 
            this.MuteButton.BackColor = System.Drawing.Color.Transparent;
            this.MuteButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MuteButton.Depress = ((System.Drawing.Image)(resources.GetObject("MuteButton.Depress")));
            this.MuteButton.Disabled = ((System.Drawing.Image)(resources.GetObject("MuteButton.Disabled")));
            this.MuteButton.Hover = ((System.Drawing.Image)(resources.GetObject("MuteButton.Hover")));
            this.MuteButton.Location = new System.Drawing.Point(8, 24);
            this.MuteButton.Name = "MuteButton";
            this.MuteButton.Normal = ((System.Drawing.Image)(resources.GetObject("MuteButton.Normal")));
            this.MuteButton.Selected = ((System.Drawing.Image)(resources.GetObject("MuteButton.Selected")));
            this.MuteButton.Size = new System.Drawing.Size(24, 24);
            this.MuteButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.MuteButton.Style = Quasario.Common.Driver.C4Style.Checkbox;
            this.MuteButton.TabIndex = 99;
            this.MuteButton.Click += new System.EventHandler(this.Mute_click);
            // 
            // LoudnessButton
            // 
            this.LoudnessButton.BackColor = System.Drawing.Color.Transparent;
            this.LoudnessButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LoudnessButton.Depress = ((System.Drawing.Image)(resources.GetObject("LoudnessButton.Depress")));
            this.LoudnessButton.Disabled = ((System.Drawing.Image)(resources.GetObject("LoudnessButton.Disabled")));
            this.LoudnessButton.Hover = ((System.Drawing.Image)(resources.GetObject("LoudnessButton.Hover")));
            this.LoudnessButton.Location = new System.Drawing.Point(8, 56);
            this.LoudnessButton.Name = "LoudnessButton";
            this.LoudnessButton.Normal = ((System.Drawing.Image)(resources.GetObject("LoudnessButton.Normal")));
            this.LoudnessButton.Selected = ((System.Drawing.Image)(resources.GetObject("LoudnessButton.Selected")));
            this.LoudnessButton.Size = new System.Drawing.Size(24, 24);
            this.LoudnessButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.LoudnessButton.Style = Quasario.Common.Driver.C4Style.Checkbox;
            this.LoudnessButton.TabIndex = 100;
            this.LoudnessButton.Click += new System.EventHandler(this.Loudness_click);
            // 
            // CommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.grbLoudness);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.grpOutput);
            this.Controls.Add(this.lblOn);
            this.Controls.Add(this.OnButton);
            this.Controls.Add(this.lblOff);
            this.Controls.Add(this.OffButton);
            this.Controls.Add(this.grpInput);
            this.Controls.Add(this.grpSurround);
            this.Controls.Add(this.lblPower);
            this.Controls.Add(this.pictureOff);
            this.Controls.Add(this.pictureOn);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(384, 520);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            this.grpSurround.ResumeLayout(false);
            this.grpInput.ResumeLayout(false);
            this.grpOutput.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericSet)).EndInit();
            this.grbLoudness.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

        //****************************************************************************************

        void Send(DriverCommand command)
        {
            // Raises CodeItemChanged with the command's own description as the text; with no
            // subscriber, nothing happens.
            if (CodeItemChanged != null)
                CodeItemChanged(CodeItemType.Action, command.RawDescription, command.Data);
        }

        //****************************************************************************************

        void Send(DriverCommand command, String text)
        {
            // Same as the other overload, but with text built by the caller, used when the
            // description needs values filled in or names the output.
            if (CodeItemChanged != null)
                CodeItemChanged(CodeItemType.Action, text, command.Data);
        }

        //****************************************************************************************
        /// <summary>
        /// This is called after all the constructors have been called
        /// so all structures are valid but the control isn't displayed yet.
        /// </summary>
        private void CommandsControl_Load(object sender, System.EventArgs e)
		{
            // Lists are loaded before any selection is made. Setting SelectedIndex to 0 inside
            // these loaders raises each combo's change event, which calls SendCurrentCommand while
            // the selection is still POWER_ON.
            LoadInputs();
            LoadOutputs();
            LoadSurroundModes();

            // Enables the group buttons from the driver's capabilities and picks the starting mute
            // and loudness choices; the option controls start disabled until a group is chosen.
            SetupMuteAndLoudness();
            SetupSoundControls();

            // Raises the keypad combo's change event, but m_AllLoaded is still false at this
            // point, so no command is sent.
            cmbKeypad.SelectedIndex = 0;
            m_AllLoaded = true;
            this.Invalidate();

            // Marks power-on as checked. The click handler then makes it the current selection,
            // sends it, and updates every button's check state.
            OnButton.Checked = true;

            // Do initial command choice to start off...
            //
            PowerOn_click(null, null);
        }

        //-----------------------------------------------------
        /// <summary>
        /// initializes the list of inputs
        /// based upon the static connection list
        /// </summary>
        ///
        private void LoadInputs()
        {
            // Both the combo and the lookup are cleared because this method also runs again from
            // OnInputListChanged; the designer's sample items are removed here too.
            cmbInputs.Items.Clear();
            m_inputs.Clear();

            // Without discrete input select the list stays empty, and the input-set controls are
            // disabled below.
            if (m_driver.CanDiscreteInputSelect)
            {
                // Inputs of both connection types are merged into one list. The first connection
                // seen with a given name wins and later duplicates are skipped, because names are
                // the lookup keys.
                ArrayList inputs = m_driver.GetInputs(ConnectionType.eci_HDMI_Pair);
                inputs.AddRange(m_driver.GetInputs(ConnectionType.audio_digital_coax));

                foreach (DriverConnection connInput in inputs)
                {
                    if (!m_inputs.ContainsKey(connInput.Name))
                    {
                        m_inputs[connInput.Name] = connInput;
                        cmbInputs.Items.Add(connInput.Name);
                    }
                }
                cmbInputs.Invalidate();
            }

            // Selecting index 0 raises cmbInputs' change event, which sends the current command.
            if (cmbInputs.Items.Count > 0)
                cmbInputs.SelectedIndex = 0;
            else
            {
                cmbInputs.Enabled = false;
                SetInputButton.Enabled = false;
            }
        }

        //-----------------------------------------------------
        //-----------------------------------------------------
        /// <summary>
        /// initializes the list of outputs
        /// based upon the static connection list
        /// </summary>
        ///
        private void LoadOutputs()
        {
            // Outputs of both types are merged and deduplicated by name, as in LoadInputs.
            ArrayList outputs = m_driver.GetOutputs(ConnectionType.eci_HDMI_Pair);
            outputs.AddRange(m_driver.GetOutputs(ConnectionType.audio_digital_coax));

            // Sorted makes the combo order alphabetical whatever order the driver returns; the
            // name-keyed lookup is unaffected.
            listOutputs.Sorted = true;
            foreach (DriverConnection connOutput in outputs)
            {
                if (!m_outputs.ContainsKey(connOutput.Name))
                {
                    m_outputs[connOutput.Name] = connOutput;
                    listOutputs.Items.Add(connOutput.Name);
                    
                    listOutputs.Tag = connOutput.ID;
                }
            }

            // With one output, texts use the driver's own descriptions; with two or more, they
            // name the chosen output. With no outputs the combo is disabled, and input set,
            // surround set and volume set send nothing.
            if (listOutputs.Items.Count > 0)
            {
                listOutputs.SelectedIndex = 0;
                m_HasMultipleOutputs = listOutputs.Items.Count > 1;
            }
            else
                listOutputs.Enabled = false;
        }

        //-----------------------------------------------------
        /// <summary>
        /// Initializes the list of supported surround modes
        /// based upon the surround_modes capability of the driver
        /// </summary>
        /// <returns>void</returns>
        ///
        private void LoadSurroundModes()
        {
            // Cleared first so that the designer list and any earlier modes don't remain.
            comboSurround.Items.Clear();

            if (m_driver.CanDiscreteSurroundSelect)
            {
                // The capability text is treated as a run of XML elements with no single root, so
                // it is wrapped in a surround_modes element before parsing; malformed text makes
                // LoadXml throw.
                String capConfig = m_driver.GetCapability("surround_modes");
                capConfig = "<surround_modes>" + capConfig + "</surround_modes>";

                if (capConfig != String.Empty)
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(capConfig);
                    // Finds the wrapper element, whose children are the mode entries.
                    XmlNode xnSurroundList = xmlDoc.SelectSingleNode("//surround_modes");

                    // BeginUpdate and EndUpdate batch the adds into one redraw.
                    comboSurround.BeginUpdate();
                    // Each child needs both an id and a name child, and entries missing either are
                    // skipped. For example, a child holding id 3 and name Stereo becomes an item
                    // shown as Stereo with SurroundID 3. Convert.ToInt16 throws if the id text is
                    // not a whole number from -32768 to 32767.
                    foreach (XmlNode xnSurround in xnSurroundList)
                    {
                        XmlNode xnSurroundID = xnSurround.SelectSingleNode("id");
                        XmlNode xnSurroundName = xnSurround.SelectSingleNode("name");

                        if ((xnSurroundName != null) && (xnSurroundID != null))
                        {
                            String surroundname = xnSurroundName.InnerText;
                            int surroundID = Convert.ToInt16(xnSurroundID.InnerText);
                            CmdListItem surroundItem = new CmdListItem(xnSurroundName.InnerText, Convert.ToInt16(xnSurroundID.InnerText));
                            comboSurround.Items.Add(surroundItem);
                        }
                    }
                    comboSurround.EndUpdate();
                    comboSurround.Refresh();
                }
            }

            // Selecting the first mode raises the combo's change event and sends the current
            // command; with no modes, the set controls are disabled.
            if (comboSurround.Items.Count > 0)
                comboSurround.SelectedIndex = 0;
            else
            {
                comboSurround.Enabled = false;
                SetSurroundButton.Enabled = false;
            }
        }

        //-----------------------------------------------------
        private void SetupMuteAndLoudness()
        {
            // A group button is usable if the driver supports either discrete or toggle control
            // for that group.
            MuteButton.Enabled = m_driver.CanDiscreteMuteControl || m_driver.CanToggleMuteControl;
            LoudnessButton.Enabled = m_driver.CanDiscreteLoudnessControl || m_driver.CanToggleLoudnessControl;
            // On, Off and Toggle stay disabled until Mute or Loudness is chosen; ResetVolumeGroup
            // enables them then.
            volumeOn.Enabled = false;
            volumeOff.Enabled = false;
            volumeToggle.Enabled = false;
            // Starts on ON when discrete control exists and otherwise on TOGGLE. Whenever the
            // group button is enabled, the preselected choice is therefore one the driver
            // supports.
            m_CurrentMuteChoice = m_driver.CanDiscreteMuteControl ? VolumeChoices.ON : VolumeChoices.TOGGLE;
            m_CurrentLoudnessChoice = m_driver.CanDiscreteLoudnessControl ? VolumeChoices.ON : VolumeChoices.TOGGLE;
        }
        
        //-----------------------------------------------------
        private void SetupSoundControls()
        {
            // A level group is usable with either an absolute set or up/down ramps;
            // ResetSoundGroup decides later which of its options are enabled.
            VolumeButton.Enabled = m_driver.CanDiscreteVol || m_driver.CanUpDown;
            TrebleButton.Enabled = m_driver.CanDiscreteTrebleControl || m_driver.CanUpDownTrebleControl;
            BassButton.Enabled = m_driver.CanDiscreteBassControl || m_driver.CanUpDownBassControl;
            BalanceButton.Enabled = m_driver.CanDiscreteBalanceControl || m_driver.CanUpDownBalanceControl;
            radioStart.Enabled = false;
            radioStop.Enabled = false;
            radioPulse.Enabled = false;
            radioSet.Enabled = false;
            numericSet.Enabled = false;
            radioUp.Enabled = false;
            radioDown.Enabled = false;
        }

        //****************************************************************************************
        void SendCurrentCommand()
        {
            // Turns the current selection and its options into one driver command and raises
            // CodeItemChanged. Commands are fetched by DriverConstants position. Several branches
            // check for a selected input, output or mode and send nothing when it is missing.
            switch (m_CurrentButtonSelection)
            {
                case ButtonSelections.POWER_ON:
                    Send(m_driver.Commands[DriverConstants.cPowerOn]);
                    break;

                case ButtonSelections.POWER_OFF:
                    Send(m_driver.Commands[DriverConstants.cPowerOff]);
                    break;

                case ButtonSelections.INPUT_SET:
                    // Needs both a chosen input and an output; the input name from the combo is
                    // the key into m_inputs.
                    if (cmbInputs.SelectedItem != null)
                    {
                        DriverCommand ctrlCommand = m_driver.Commands[DriverConstants.cInputSet];
                        String inputName = cmbInputs.SelectedItem as String;
                        if (inputName != null && listOutputs.SelectedItem != null)
                        {
                            DriverConnection input = (DriverConnection) m_inputs[inputName];
                            DriverConnection output = m_outputs[listOutputs.SelectedItem] as DriverConnection;
                            String cmdText;
                            // With several outputs, the text names the output and the input
                            // through their ToString forms and ends in the literal NAME. With one
                            // output, the INTEGER placeholder in the driver's description is
                            // replaced by the input name.
                            if (m_HasMultipleOutputs)
                            {
                                cmdText = String.Format("Connect {0} to {1} on ", output.ToString(), input.ToString());
                                cmdText += "NAME";
                            }
                            else
                                cmdText = ctrlCommand.RawDescription.Replace("INTEGER", input.Name);

                            // Both IDs go into the command as INTEGER static parameters named
                            // INPUT and OUTPUT, written as decimal strings.
                            ctrlCommand.AddStaticParameter("INPUT", "INTEGER", input.ID.ToString());
                            ctrlCommand.AddStaticParameter("OUTPUT", "INTEGER", output.ID.ToString());
                            Send(ctrlCommand, cmdText);
                        }
                    }
                    break;

                case ButtonSelections.INPUT_TOGGLE:
                    Send(m_driver.Commands[DriverConstants.cInputToggle]);
                    break;

                case ButtonSelections.SURROUND_SOUND_SET:
                {
                    // The surround item carries its own mode ID, so no lookup is needed for it;
                    // the output comes from the selected output name.
                    CmdListItem surround = comboSurround.SelectedItem as CmdListItem;
                    DriverConnection output = listOutputs.SelectedItem != null ? m_outputs[listOutputs.SelectedItem] as DriverConnection : null;

                    if (surround != null && output != null)
                    {
                        DriverCommand ctrlCommand = m_driver.Commands[DriverConstants.cSurroundSet];
                        // The text swaps INTEGER in the description for the mode name, while the
                        // parameter carries the mode's numeric ID.
                        String cmdText = ctrlCommand.RawDescription.Replace("INTEGER", surround.Text);
                        ctrlCommand.AddStaticParameter("SURROUND_MODE", "INTEGER", surround.SurroundID.ToString());
                        ctrlCommand.AddStaticParameter("OUTPUT", "INTEGER", output.ID.ToString());
                        Send(ctrlCommand, cmdText);
                    }
                }
                    break;

                case ButtonSelections.SURROUND_SOUND_PULSE:
                    Send(m_driver.Commands[DriverConstants.cSurroundPulse]);
                    break;

                case ButtonSelections.VOLUME:
                    // For ramp choices, m_UpDownFlag picks the Up or Down command; for example,
                    // START with the flag false uses cVolumeStartDown. SendChoice builds the text
                    // and any OUTPUT parameter.
                    switch (m_CurrentVolumeChoice)
                    {
                        case SoundChoices.START:
                            SendChoice(m_driver.Commands[m_UpDownFlag ? DriverConstants.cVolumeStartUp : DriverConstants.cVolumeStartDown]
                                      , "Start {0} volume {1} on ");
                            break;
                        case SoundChoices.STOP:
                            SendChoice(m_driver.Commands[m_UpDownFlag ? DriverConstants.cVolumeStopUp : DriverConstants.cVolumeStopDown]
                                     , "Stop {0} volume {1} on ");
                            break;
                        case SoundChoices.PULSE:
                            SendChoice(m_driver.Commands[m_UpDownFlag ? DriverConstants.cVolumePulseUp : DriverConstants.cVolumePulseDown]
                                       , "Pulse {0} volume {1} on ");
                            break;
                        case SoundChoices.SET:
                        {
                            // Volume SET uses the stored level rather than reading numericSet.
                            // With the default level 50, the description's INTEGER becomes 50 and
                            // LEVEL is "50". With several outputs, the text becomes "Set the
                            // volume on <output name>  to 50 on the NAME".
                            if (listOutputs.SelectedItem != null)
                            {
                                DriverConnection output = m_outputs[listOutputs.SelectedItem] as DriverConnection;
                                DriverCommand ctrlCommand = m_driver.Commands[DriverConstants.cVolumeSet];
                                String volVal = m_CurrentVolumeVal.ToString();
                                String cmdText = ctrlCommand.RawDescription.Replace("INTEGER", volVal);
                                if (m_HasMultipleOutputs)
                                {
                                    cmdText = "Set the volume on " + output.Name + "  to " + volVal + " on the NAME";
                                }

                                ctrlCommand.AddStaticParameter("LEVEL", "INTEGER", volVal);
                                ctrlCommand.AddStaticParameter("OUTPUT", "INTEGER", output.ID.ToString());
                                Send(ctrlCommand, cmdText);
                            }
                        }
                            break;
                    }
                    break;

                case ButtonSelections.TREBLE:
                    switch (m_CurrentTrebleChoice)
                    {
                        case SoundChoices.START:
                            SendChoice(m_driver.Commands[m_UpDownFlag ? DriverConstants.cTrebleStartUp : DriverConstants.cTrebleStartDown]
                                       , "Start {0} treble {1} on ");
                            break;
                        case SoundChoices.STOP:
                            SendChoice(m_driver.Commands[m_UpDownFlag ? DriverConstants.cTrebleStopUp : DriverConstants.cTrebleStopDown]
                                       , "Stop {0} treble {1} on ");
                            break;
                        case SoundChoices.PULSE:
                            SendChoice(m_driver.Commands[m_UpDownFlag ? DriverConstants.cTreblePulseUp : DriverConstants.cTreblePulseDown]
                                       , "Pulse {0} treble {1} on ");
                            break;
                        case SoundChoices.SET:
                        {
                            // Sends the stored treble level as LEVEL, with the description's
                            // INTEGER replaced by the same number; no output is looked up in this
                            // branch.
                            DriverCommand ctrlCommand = m_driver.Commands[DriverConstants.cTrebleSet];
                            String trebleVal = m_CurrentTrebleVal.ToString();
                            String cmdText = ctrlCommand.RawDescription.Replace("INTEGER", trebleVal);
                            ctrlCommand.AddStaticParameter("LEVEL", "INTEGER", trebleVal);
                            Send(ctrlCommand, cmdText);
                        }
                            break;
                    }
                    break;

                case ButtonSelections.BASS:
                    switch (m_CurrentBassChoice)
                    {
                        case SoundChoices.START:
                            SendChoice(m_driver.Commands[m_UpDownFlag ? DriverConstants.cBassStartUp : DriverConstants.cBassStartDown]
                                       , "Start {0} bass {1} on ");
                            break;
                        case SoundChoices.STOP:
                            SendChoice(m_driver.Commands[m_UpDownFlag ? DriverConstants.cBassStopUp : DriverConstants.cBassStopDown]
                                       , "Stop {0} bass {1} on ");
                            break;
                        case SoundChoices.PULSE:
                            SendChoice(m_driver.Commands[m_UpDownFlag ? DriverConstants.cBassPulseUp : DriverConstants.cBassPulseDown]
                                      , "Pulse {0} bass {1} on ");
                            break;
                        case SoundChoices.SET:
                        {
                            // Same shape as the treble branch, using the stored bass level.
                            DriverCommand ctrlCommand = m_driver.Commands[DriverConstants.cBassSet];
                            String bassVal = m_CurrentBassVal.ToString();
                            String cmdText = ctrlCommand.RawDescription.Replace("INTEGER", bassVal);
                            ctrlCommand.AddStaticParameter("LEVEL", "INTEGER", bassVal);
                            Send(ctrlCommand, cmdText);
                        }
                            break;
                    }
                    break;

                case ButtonSelections.BALANCE:
                    switch (m_CurrentBalanceChoice)
                    {
                        case SoundChoices.START:
                            SendChoice(m_driver.Commands[m_UpDownFlag ? DriverConstants.cBalanceStartUp : DriverConstants.cBalanceStartDown]
                                       , "Start {0} balance {1} on ");
                            break;
                        case SoundChoices.STOP:
                            SendChoice(m_driver.Commands[m_UpDownFlag ? DriverConstants.cBalanceStopUp : DriverConstants.cBalanceStopDown]
                                       , "Stop {0} balance {1} on ");
                            break;
                        case SoundChoices.PULSE:
                            SendChoice(m_driver.Commands[m_UpDownFlag ? DriverConstants.cBalancePulseUp : DriverConstants.cBalancePulseDown]
                                       , "Pulse {0} balance {1} on ");
                            break;
                        case SoundChoices.SET:
                        {
                            // Same shape as the treble branch, using the stored balance level.
                            DriverCommand ctrlCommand = m_driver.Commands[DriverConstants.cBalanceSet];
                            String balanceVal = m_CurrentBalanceVal.ToString();
                            String cmdText = ctrlCommand.RawDescription.Replace("INTEGER", balanceVal);
                            ctrlCommand.AddStaticParameter("LEVEL", "INTEGER", balanceVal);
                            Send(ctrlCommand, cmdText);
                        }
                            break;
                    }
                    break;

                case ButtonSelections.MUTE:
                    // Mute and loudness use one fixed command per choice with no direction, and
                    // their format strings have only the output slot.
                    switch (m_CurrentMuteChoice)
                    {
                        case VolumeChoices.ON:
                            SendChoice(m_driver.Commands[DriverConstants.cMuteOn], "Mute {0} on ");
                            break;
                        case VolumeChoices.OFF:
                            SendChoice(m_driver.Commands[DriverConstants.cMuteOff], "Unmute {0} on ");
                            break;
                        case VolumeChoices.TOGGLE:
                            SendChoice(m_driver.Commands[DriverConstants.cMuteToggle], "Toggle Mute for {0} on ");
                            break;
                    }
                    break;

                case ButtonSelections.LOUDNESS:
                    switch (m_CurrentLoudnessChoice)
                    {
                        case VolumeChoices.ON:
                            SendChoice(m_driver.Commands[DriverConstants.cLoudnessOn], "Loudness on for {0} on ");
                            break;
                        case VolumeChoices.OFF:
                            SendChoice(m_driver.Commands[DriverConstants.cLoudnessOff], "Loudness off for {0} on ");
                            break;
                        case VolumeChoices.TOGGLE:
                            SendChoice(m_driver.Commands[DriverConstants.cLoudnessToggle], "Loudness toggle for {0} on ");
                            break;
                    }
                    break;

                case ButtonSelections.KEYPAD:
                {
                    // The combo's text selects the command, and each of its thirteen entries has a
                    // matching case.
                    String nmbr = cmbKeypad.SelectedItem.ToString();
                    switch (nmbr)
                    {
                        case "0":
                            Send(m_driver.Commands[DriverConstants.cKeypad0]);
                            break;
                        case "1":
                             Send(m_driver.Commands[DriverConstants.cKeypad1]);
                            break;
                        case "2":
                            Send(m_driver.Commands[DriverConstants.cKeypad2]);
                            break;
                        case "3":
                            Send(m_driver.Commands[DriverConstants.cKeypad3]);
                            break;
                        case "4":
                            Send(m_driver.Commands[DriverConstants.cKeypad4]);
                            break;
                        case "5":
                            Send(m_driver.Commands[DriverConstants.cKeypad5]);
                            break;
                        case "6":
                            Send(m_driver.Commands[DriverConstants.cKeypad6]);
                            break;
                        case "7":
                            Send(m_driver.Commands[DriverConstants.cKeypad7]);
                            break;
                        case "8":
                            Send(m_driver.Commands[DriverConstants.cKeypad8]);
                            break;
                        case "9":
                            Send(m_driver.Commands[DriverConstants.cKeypad9]);
                            break;
                        case "#":
                            Send(m_driver.Commands[DriverConstants.cKeypadPound]);
                            break;
                        case "*":
                            Send(m_driver.Commands[DriverConstants.cKeypadStar]);
                            break;
                        case "-":
                            Send(m_driver.Commands[DriverConstants.cKeypadDash]);
                            break;
                    }
                }
                    break;
            }
        }


        //--------------------------------------------------------------------------
        void SendChoice(DriverCommand command, String AltTextFormat)
        {
            // Sends a ramp, mute or loudness command. With several outputs, it adds the selected
            // output's ID as OUTPUT and fills the format with the output in {0} and Up or Down in
            // {1}, then appends NAME; "Start {0} volume {1} on " with the flag true gives "Start
            // <output> volume Up on NAME". Formats with only {0} ignore the direction. With one
            // output, it uses the description unchanged.
            String cmdText;
            if (m_HasMultipleOutputs)
            {
                // Relies on an output being selected; LoadOutputs selects the first one whenever
                // any exist.
                DriverConnection output = m_outputs[listOutputs.SelectedItem] as DriverConnection;
                command.AddStaticParameter("OUTPUT", "INTEGER", output.ID.ToString());
                cmdText = String.Format(AltTextFormat, output.ToString(), m_UpDownFlag ? "Up" : "Down");
                cmdText += "NAME";
            }
            else
                cmdText = command.RawDescription;

            Send(command, cmdText);
        }

        


        /// <summary>
        /// Rebuilds the input list when the driver reports that its connections changed.
        /// </summary>
        private void OnInputListChanged()
        {
            // Driver events may arrive on another thread. Invoke reruns this handler on the UI
            // thread and waits, because LoadInputs touches controls.
            if (InvokeRequired)
            {
                Invoke(new AVConnectionsChangedHandler(OnInputListChanged));
                return;
            }

            LoadInputs();
        }

        /// <summary>
        /// Reacts to the driver reporting which input is routed to an output; an input of -1 is
        /// ignored. With a single output, any report applies. Otherwise it applies only when
        /// discrete input select is supported and the reported output matches the selected output's
        /// ID, compared as decimal strings: ID 2 and output 2 both give "2".
        /// </summary>
        private void OnInputOutputChanged(int input, int output)
        {
            if (input != -1 && listOutputs.SelectedItem != null)
            {
                DriverConnection output2 = m_outputs[listOutputs.SelectedItem] as DriverConnection;
                if (m_outputs.Count == 1 || (m_driver.CanDiscreteInputSelect && output2.ID.ToString() == output.ToString()))
                {
                    // The matching input's name is selected in cmbInputs; if it differs from the
                    // current item, the combo's change event sends the current command.
                    foreach (DriverConnection input2 in m_inputs.Values)
                    {
                        if (input2.ID == input)
                            cmbInputs.SelectedItem = input2.Name;
                    }

                    this.Invalidate();
                }
            }
        }

        // This method show what command was selected to be executed between all the commands available
        void HighlightChosenButton()
        {
            // Exactly one of the thirteen buttons ends up checked, the one matching the current
            // selection; all the others are cleared.
            OnButton.Checked = (m_CurrentButtonSelection == ButtonSelections.POWER_ON);
            OffButton.Checked = (m_CurrentButtonSelection == ButtonSelections.POWER_OFF);
            SetInputButton.Checked = (m_CurrentButtonSelection == ButtonSelections.INPUT_SET);
            PulseInputButton.Checked = (m_CurrentButtonSelection == ButtonSelections.INPUT_TOGGLE);
            SetSurroundButton.Checked = (m_CurrentButtonSelection == ButtonSelections.SURROUND_SOUND_SET);
            PulseSurroundButton.Checked = (m_CurrentButtonSelection == ButtonSelections.SURROUND_SOUND_PULSE);
            VolumeButton.Checked = (m_CurrentButtonSelection == ButtonSelections.VOLUME);
            TrebleButton.Checked = (m_CurrentButtonSelection == ButtonSelections.TREBLE);
            BassButton.Checked = (m_CurrentButtonSelection == ButtonSelections.BASS);
            BalanceButton.Checked = (m_CurrentButtonSelection == ButtonSelections.BALANCE);
            MuteButton.Checked = (m_CurrentButtonSelection == ButtonSelections.MUTE);
            LoudnessButton.Checked = (m_CurrentButtonSelection == ButtonSelections.LOUDNESS);
            KeypadButton.Checked = (m_CurrentButtonSelection == ButtonSelections.KEYPAD);
        }

        //****************************************************************************************
        void HandleCommandChoice(ButtonSelections CommandChoice)
        {
            // The selection is stored before the reset calls, because both read it to decide which
            // option controls to enable. numericSet's change handler, which may fire inside
            // ResetSoundGroup, also stores its value under this selection.
            m_CurrentButtonSelection = CommandChoice;
            
            ResetVolumeGroup();
            ResetSoundGroup();

            // Only the combo that feeds the chosen command stays enabled; listOutputs is left
            // alone because several commands read it.
            cmbKeypad.Enabled = (m_CurrentButtonSelection == ButtonSelections.KEYPAD);
            cmbInputs.Enabled = (m_CurrentButtonSelection == ButtonSelections.INPUT_SET);
            comboSurround.Enabled = (m_CurrentButtonSelection == ButtonSelections.SURROUND_SOUND_SET);

            // The command is sent first; highlighting changes only the check marks.
            SendCurrentCommand();
            HighlightChosenButton();
        }

        //****************************************************************************************
        /// <summary>
        /// Initializes the state 
        ///                    MUTE or Loudness volume choices
        ///                    and appropriate radio buttons
        /// </summary>
        void ResetVolumeGroup()
        {
            // All three options are unchecked first, so that afterwards at most the current choice
            // is checked.
            volumeOn.Checked = false;
            volumeOff.Checked = false;
            volumeToggle.Checked = false;

            // Outside Mute and Loudness, the three options are disabled and left unchecked.
            if (m_CurrentButtonSelection != ButtonSelections.MUTE && m_CurrentButtonSelection != ButtonSelections.LOUDNESS)
            {
                volumeOn.Enabled = false;
                volumeOff.Enabled = false;
                volumeToggle.Enabled = false;
                return;
            }

            if (m_CurrentButtonSelection == ButtonSelections.MUTE)
            {
                // On and Off follow discrete support and Toggle follows toggle support, then the
                // stored choice is checked. A driver with only toggle mute starts on TOGGLE from
                // SetupMuteAndLoudness, so Toggle is the one enabled and checked option.
                volumeOn.Enabled = volumeOff.Enabled = m_driver.CanDiscreteMuteControl;
                volumeToggle.Enabled = m_driver.CanToggleMuteControl;
                switch (m_CurrentMuteChoice)
                {
                    case VolumeChoices.ON:
                        volumeOn.Checked = true;
                        break;
                    case VolumeChoices.OFF:
                        volumeOff.Checked = true;
                        break;
                    case VolumeChoices.TOGGLE:
                        volumeToggle.Checked = true;
                        break;
                }
            }
            else
            {
                // Same as the mute branch, using the loudness flags and the stored loudness
                // choice.
                volumeOn.Enabled = volumeOff.Enabled = m_driver.CanDiscreteLoudnessControl;
                volumeToggle.Enabled = m_driver.CanToggleLoudnessControl;
                switch (m_CurrentLoudnessChoice)
                {
                    case VolumeChoices.ON:
                        volumeOn.Checked = true;
                        break;
                    case VolumeChoices.OFF:
                        volumeOff.Checked = true;
                        break;
                    case VolumeChoices.TOGGLE:
                        volumeToggle.Checked = true;
                        break;
                }
            }
        }


        //****************************************************************************************
        /// <summary>
        /// Initializes the attribute state so that the 
        ///            Sound Volume, Treble, Bass, and Balance controls
        ///            are appriately selected.
        /// </summary>
        void ResetSoundGroup()
        {
            // Everything starts unchecked and the level and direction controls disabled; then only
            // the current group's stored choice is restored.
            radioStart.Checked = false;
            radioStop.Checked = false;
            radioPulse.Checked = false;
            radioSet.Checked = false;
            radioUp.Enabled = false;
            radioDown.Enabled = false;
            numericSet.Enabled = false;
            if (InSoundGroup)
            {
                switch (m_CurrentButtonSelection)
                {
                    case ButtonSelections.VOLUME:
                        // Ramp options follow up/down support and Set follows discrete support.
                        // The stored choice is checked even when its option is disabled, such as
                        // the default START on a driver without ramps.
                        radioStart.Enabled = radioStop.Enabled = radioPulse.Enabled = m_driver.CanUpDown;
                        radioSet.Enabled = m_driver.CanDiscreteVol;
                        switch (m_CurrentVolumeChoice)
                        {
                            case SoundChoices.START:
                                radioStart.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;
                            case SoundChoices.STOP:
                                radioStop.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;
                            case SoundChoices.PULSE:
                                radioPulse.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;
                            case SoundChoices.SET:
                                radioSet.Checked = true;
                                numericSet.Enabled = true;
                                // The range is applied before Value so the stored level always
                                // falls within it. Assigning a different Value raises
                                // ValueChanged, which re-enters this method once through
                                // numericSet_valueChanged; for example, the designer's 1 becoming
                                // 50. The inner pass assigns the same number, so no further event
                                // fires. The command is sent from that inner call and again by the
                                // caller.
                                numericSet.Maximum = c_LevelMaxVal;
                                numericSet.Minimum = c_LevelMinVal;
                                numericSet.Value = m_CurrentVolumeVal;
                                break;
                        }
                        break;

                    case ButtonSelections.TREBLE:
                        // Same pattern as volume, using the treble capability flags and stored
                        // treble choice and level.
                        radioStart.Enabled = radioStop.Enabled = radioPulse.Enabled = m_driver.CanUpDownTrebleControl;
                        radioSet.Enabled = m_driver.CanDiscreteTrebleControl;
                        switch (m_CurrentTrebleChoice)
                        {
                            case SoundChoices.START:
                                radioStart.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;
                            case SoundChoices.STOP:
                                radioStop.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;
                            case SoundChoices.PULSE:
                                radioPulse.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;
                            case SoundChoices.SET:
                                radioSet.Checked = true;
                                numericSet.Enabled = true;
                                numericSet.Maximum = c_LevelMaxVal;
                                numericSet.Minimum = c_LevelMinVal;
                                numericSet.Value = m_CurrentTrebleVal;
                                break;
                        }
                        break;

                    case ButtonSelections.BASS:
                        // Same pattern as volume, using the bass capability flags and stored bass
                        // choice and level.
                        radioStart.Enabled = radioStop.Enabled = radioPulse.Enabled = m_driver.CanUpDownBassControl;
                        radioSet.Enabled = m_driver.CanDiscreteBassControl;
                        switch (m_CurrentBassChoice)
                        {
                            case SoundChoices.START:
                                radioStart.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;
                            case SoundChoices.STOP:
                                radioStop.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;
                            case SoundChoices.PULSE:
                                radioPulse.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;
                            case SoundChoices.SET:
                                radioSet.Checked = true;
                                numericSet.Enabled = true;
                                numericSet.Maximum = c_LevelMaxVal;
                                numericSet.Minimum = c_LevelMinVal;
                                numericSet.Value = m_CurrentBassVal;
                                break;
                        }
                        break;

                    case ButtonSelections.BALANCE:
                        // Same pattern as volume, using the balance capability flags and stored
                        // balance choice and level.
                        radioStart.Enabled = radioStop.Enabled = radioPulse.Enabled = m_driver.CanUpDownBalanceControl;
                        radioSet.Enabled = m_driver.CanDiscreteBalanceControl;
                        switch (m_CurrentBalanceChoice)
                        {
                            case SoundChoices.START:
                                radioStart.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;
                            case SoundChoices.STOP:
                                radioStop.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;
                            case SoundChoices.PULSE:
                                radioPulse.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;
                            case SoundChoices.SET:
                                radioSet.Checked = true;
                                numericSet.Enabled = true;
                                numericSet.Maximum = c_LevelMaxVal;
                                numericSet.Minimum = c_LevelMinVal;
                                numericSet.Value = m_CurrentBalanceVal;
                                break;
                        }
                        break;
                }
            }
            else
            {
                // Not a level group, so every ramp, set and direction control is disabled.
                radioStart.Enabled = false;
                radioStop.Enabled = false;
                radioPulse.Enabled = false;
                radioSet.Enabled = false;
                radioUp.Enabled = false;
                radioDown.Enabled = false;
            }
        }

        //****************************************************************************************
        #region C4Buttons, combo boxes, and checkbox handling

        private void PowerOn_click(object sender, System.EventArgs e)
        {
            // Every group button goes through HandleCommandChoice, which stores the selection,
            // resets the option controls, sends the command and updates the highlights.
            HandleCommandChoice(ButtonSelections.POWER_ON);
        }

        private void PowerOff_click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.POWER_OFF);
        }

        private void InputSet_click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.INPUT_SET);
        }

        private void InputPulse_click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.INPUT_TOGGLE);
        }

        private void SurroundSoundSet_click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.SURROUND_SOUND_SET);
		}

        private void SurroundSoundPulse_click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.SURROUND_SOUND_PULSE);
		}

        private void Volume_click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.VOLUME);
        }

        private void Treble_click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.TREBLE);
        }

        private void Bass_click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.BASS);
        }

        private void Balance_click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.BALANCE);
        }

        private void Mute_click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.MUTE);
        }

        private void Loudness_click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.LOUDNESS);
        }

        private void Keypad_click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.KEYPAD);
        }

        private void cmbKeypad_selectedInputChanged(object sender, System.EventArgs e)
        {
            // Ignored until Load finishes; after that, picking a key re-sends the current command.
            if (m_AllLoaded)
                SendCurrentCommand();
        }

        private void radioStart_click(object sender, System.EventArgs e)
        {
            // Records START for whichever level group is selected. With any other selection
            // nothing is stored, but the reset, send and highlight still run.
            switch (m_CurrentButtonSelection)
            {
                case ButtonSelections.VOLUME:
                    m_CurrentVolumeChoice = SoundChoices.START;
                    break;
                case ButtonSelections.TREBLE:
                    m_CurrentTrebleChoice = SoundChoices.START;
                    break;
                case ButtonSelections.BASS:
                    m_CurrentBassChoice = SoundChoices.START;
                    break;
                case ButtonSelections.BALANCE:
                    m_CurrentBalanceChoice = SoundChoices.START;
                    break;
            }

            // The reset redraws the options from the new choice before the send reads it.
            ResetSoundGroup();
            SendCurrentCommand();
            HighlightChosenButton();
        }

        private void radioStop_click(object sender, System.EventArgs e)
        {
            // Same as Start, recording STOP for the selected level group.
            switch (m_CurrentButtonSelection)
            {
                case ButtonSelections.VOLUME:
                    m_CurrentVolumeChoice = SoundChoices.STOP;
                    break;
                case ButtonSelections.TREBLE:
                    m_CurrentTrebleChoice = SoundChoices.STOP;
                    break;
                case ButtonSelections.BASS:
                    m_CurrentBassChoice = SoundChoices.STOP;
                    break;
                case ButtonSelections.BALANCE:
                    m_CurrentBalanceChoice = SoundChoices.STOP;
                    break;
            }

            ResetSoundGroup();
            SendCurrentCommand();
            HighlightChosenButton();
        }

        private void radioPulse_click(object sender, System.EventArgs e)
        {
            // Same as Start, recording PULSE for the selected level group.
            switch (m_CurrentButtonSelection)
            {
                case ButtonSelections.VOLUME:
                    m_CurrentVolumeChoice = SoundChoices.PULSE;
                    break;
                case ButtonSelections.TREBLE:
                    m_CurrentTrebleChoice = SoundChoices.PULSE;
                    break;
                case ButtonSelections.BASS:
                    m_CurrentBassChoice = SoundChoices.PULSE;
                    break;
                case ButtonSelections.BALANCE:
                    m_CurrentBalanceChoice = SoundChoices.PULSE;
                    break;
            }

            ResetSoundGroup();
            SendCurrentCommand();
            HighlightChosenButton();
        }

        private void radioSet_click(object sender, System.EventArgs e)
        {
            // Same as Start, recording SET; the reset then enables numericSet and loads the
            // group's stored level.
            switch (m_CurrentButtonSelection)
            {
                case ButtonSelections.VOLUME:
                    m_CurrentVolumeChoice = SoundChoices.SET;
                    break;
                case ButtonSelections.TREBLE:
                    m_CurrentTrebleChoice = SoundChoices.SET;
                    break;
                case ButtonSelections.BASS:
                    m_CurrentBassChoice = SoundChoices.SET;
                    break;
                case ButtonSelections.BALANCE:
                    m_CurrentBalanceChoice = SoundChoices.SET;
                    break;
            }

            ResetSoundGroup();
            SendCurrentCommand();
            HighlightChosenButton();
        }

        private void numericSet_valueChanged(object sender, System.EventArgs e)
        {
            // Stores the box's number as the current group's level. This is also reached when
            // ResetSoundGroup assigns a stored level, in which case the same number is stored
            // back.
            switch (m_CurrentButtonSelection)
            {
                case ButtonSelections.VOLUME:
                    m_CurrentVolumeVal = numericSet.Value;
                    break;
                case ButtonSelections.TREBLE:
                    m_CurrentTrebleVal = numericSet.Value;
                    break;
                case ButtonSelections.BASS:
                    m_CurrentBassVal = numericSet.Value;
                    break;
                case ButtonSelections.BALANCE:
                    m_CurrentBalanceVal = numericSet.Value;
                    break;
            }

            ResetSoundGroup();
            SendCurrentCommand();
            HighlightChosenButton();
        }

        private void radioUp_click(object sender, System.EventArgs e)
        {
            // Changes direction for all four sound groups at once, since the flag is shared; the
            // reset and the send then use the new direction.
            m_UpDownFlag = true;
            ResetSoundGroup();
            SendCurrentCommand();
            HighlightChosenButton();
        }

        private void radioDown_click(object sender, System.EventArgs e)
        {
            m_UpDownFlag = false;
            ResetSoundGroup();
            SendCurrentCommand();
            HighlightChosenButton();
        }

        private void volumeOn_click(object sender, System.EventArgs e)
        {
            // Any selection other than Mute writes the loudness choice. These options are enabled
            // only for Mute or Loudness, so in practice that means Loudness.
            if (m_CurrentButtonSelection == ButtonSelections.MUTE)
                m_CurrentMuteChoice = VolumeChoices.ON;
            else
                m_CurrentLoudnessChoice = VolumeChoices.ON;

            ResetVolumeGroup();
            SendCurrentCommand();
            HighlightChosenButton();
        }

        private void volumeOff_click(object sender, System.EventArgs e)
        {
            if (m_CurrentButtonSelection == ButtonSelections.MUTE)
                m_CurrentMuteChoice = VolumeChoices.OFF;
            else
                m_CurrentLoudnessChoice = VolumeChoices.OFF;

            ResetVolumeGroup();
            SendCurrentCommand();
            HighlightChosenButton();
        }

        private void volumeToggle_click(object sender, System.EventArgs e)
        {
            if (m_CurrentButtonSelection == ButtonSelections.MUTE)
                m_CurrentMuteChoice = VolumeChoices.TOGGLE;
            else
                m_CurrentLoudnessChoice = VolumeChoices.TOGGLE;

            ResetVolumeGroup();
            SendCurrentCommand();
            HighlightChosenButton();
        }

        private void listOutputs_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The output feeds input set, surround set and volume set, and with several outputs
            // also every ramp, mute and loudness text, so changing it re-sends the current
            // command.
            SendCurrentCommand();
        }

        private void cmbInputs_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Re-sends so that the newly chosen input appears in the action at once.
            SendCurrentCommand();
        }

        private void comboSurround_SelectIndexChanged(object sender, System.EventArgs e)
        {
            // Re-sends so that the newly chosen surround mode appears in the action at once.
            SendCurrentCommand();
        }


        #endregion
        //****************************************************************************************
        // Helper functions
        private bool InSoundGroup
        {
            get
            {
                // True for the four level groups that share the Start, Stop, Pulse and Set panel,
                // the direction buttons and numericSet.
                return (m_CurrentButtonSelection == ButtonSelections.VOLUME ||
                        m_CurrentButtonSelection == ButtonSelections.TREBLE ||
                        m_CurrentButtonSelection == ButtonSelections.BASS ||
                        m_CurrentButtonSelection == ButtonSelections.BALANCE);
            }
        }
    }
}
