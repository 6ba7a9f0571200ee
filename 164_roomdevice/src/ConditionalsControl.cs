/*
 * Lets a user build one room condition as a DriverConditional and publishes it, with display text,
 * through CodeItemChanged. The condition can be room power, a volume comparison, mute, navigation,
 * default volumes, an active media scene, or the selected audio or video device. Each top-level
 * radio button disables every option panel, enables its own, and assigns currentButtonSelection.
 * The setter of that property rebuilds the conditional from the current control values and
 * notifies listeners. Every option control's handler reassigns the property to its own value, so
 * any edit re-emits an up-to-date conditional. The driver constructor fills the device lists
 * before Load checks the power button, which produces the first notification.
 */
namespace roomdevice
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Quasario.Designer.Interfaces;
    using Quasario.Common;
    using Quasario.Client;
    using Quasario.Common.Driver;

    /// <summary>
    /// Summary description for ConditionalsControl.
    /// </summary>
    public class ConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
    {
        /// <summary>
        /// Raised with the item type, the display text and the conditional's Data each time the
        /// selection setter builds a conditional; with no subscriber the conditional is dropped.
        /// </summary>
        public event CodeItemChangedEventHandler CodeItemChanged;
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Chooses the "While"/"If" prefix in Prepend and is passed as the first argument of every
        /// CodeItemChanged call.
        /// </summary>
        private readonly CodeItemType m_type;
        private System.Windows.Forms.RadioButton radioButtonPowerState;
        private System.Windows.Forms.RadioButton radioButtonCurrentVolume;
        private System.Windows.Forms.RadioButton radioButtonIsMuted;
        private System.Windows.Forms.RadioButton radioButtonInNav;
        private System.Windows.Forms.RadioButton radioButtonUseDefaultVolumes;
        private System.Windows.Forms.RadioButton radioButtonMediaSeceneActive;
        private System.Windows.Forms.Panel panelRoomPower;
        private System.Windows.Forms.RadioButton radioButtonPowerOn;
        private System.Windows.Forms.RadioButton radioButtonPowerOff;
        private System.Windows.Forms.Panel panelMuted;
        private System.Windows.Forms.RadioButton radioButtonMutedFalse;
        private System.Windows.Forms.RadioButton radioButtonMutedTrue;
        private System.Windows.Forms.Panel panelInNav;
        private System.Windows.Forms.RadioButton radioButtonInNavFalse;
        private System.Windows.Forms.RadioButton radioButtonInNavTrue;
        private System.Windows.Forms.Panel panelUseDefaultVol;
        private System.Windows.Forms.RadioButton radioButtonDefaultVolFalse;
        private System.Windows.Forms.RadioButton radioButtonDefaultVolTrue;
        private System.Windows.Forms.Panel panelLinked;
        private System.Windows.Forms.RadioButton radioButtonLinkedFalse;
        private System.Windows.Forms.RadioButton radioButtonLinkedTrue;
        private System.Windows.Forms.Panel panelCurrentVol;
        private System.Windows.Forms.NumericUpDown numericUpDownLevel;
        private System.Windows.Forms.ComboBox comboBoxCondition;
        private readonly Driver m_driver;

        /// <summary>
        /// Each value is cast to int as the conditional's id, and its name becomes the
        /// conditional's name, e.g. CurrentVol gives 2 and "CurrentVol". Zero is not a member.
        /// </summary>
        private enum ButtonId
        {
            PowerState      = 1,
            CurrentVol      = 2,
            IsMuted         = 3,
            InNav           = 4,
            DefaultVol      = 5,
            Linked          = 6,
            AudioSelection  = 7,
            VideoSelection  = 8,
        }
        /// <summary>
        /// Starts at 0, which matches no case in the setter's switch, so nothing is published until
        /// a top-level radio button has been checked.
        /// </summary>
        private ButtonId m_currentButtonSelection;
        private System.Windows.Forms.RadioButton m_videoRadio;
        private System.Windows.Forms.RadioButton m_audioRadio;
        private System.Windows.Forms.ComboBox m_videoCombo;
        private System.Windows.Forms.ComboBox m_audioCombo;
        private System.Windows.Forms.RadioButton radioButtonAudioIsNot;
        private System.Windows.Forms.RadioButton radioButtonAudioDeviceIs;
        private System.Windows.Forms.RadioButton radioButtonVideoDeviceIsNot;
        private System.Windows.Forms.RadioButton radioButtonVideoDeviceIs;
        private System.Windows.Forms.Panel panelAudioDevice;
        private System.Windows.Forms.Panel panelVideoDevice;

        /// <summary>
        /// FOR THE VS DESIGNER
        /// </summary>
        public ConditionalsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent must run first so the combos exist and their handlers are wired.
        /// Setting SelectedIndex below fires those handlers while the selection is still 0, so they
        /// publish nothing yet.
        /// </summary>
        public ConditionalsControl(Driver driver, CodeItemType type)
        {
            InitializeComponent();

            m_driver = driver;
            m_type = type;

            // The combos hold the driver's Device objects themselves; their ToString supplies the
            // visible text.
            foreach (Device audioDevice in driver.GetAudioDevices())
            {
                m_audioCombo.Items.Add(audioDevice);
            }
            foreach (Device videoDevice in driver.GetVideoDevices())
            {
                m_videoCombo.Items.Add(videoDevice);
            }

            // With no devices the combo keeps no selection, and the matching setter case later
            // finds no device and sends nothing.
            if (m_videoCombo.Items.Count > 0)
            {
                m_videoCombo.SelectedIndex = 0;
            }

            if (m_audioCombo.Items.Count > 0)
            {
                m_audioCombo.SelectedIndex = 0;
            }

            // Gives the comparison combo a selection up front; the CurrentVol case reads
            // SelectedItem.ToString() and would throw on a null selection.
            this.comboBoxCondition.SelectedIndex = 0;
        }

        /// <summary>
        /// The text argument is the prefixed, filled-in display string, while the data comes from
        /// the conditional object itself.
        /// </summary>
        private void NotifyListener(Quasario.Common.Driver.DriverConditional conditional, string text)
        {
            if(this.CodeItemChanged != null)
                this.CodeItemChanged(m_type, text, conditional.Data);
        }

        /// <summary>
        /// Only RepeatWhileConditional gets "While "; every other item type gets "If ", both
        /// followed by the conditional's RawDescription.
        /// </summary>
        private string Prepend(Quasario.Common.Driver.DriverConditional conditional)
        {
            if(m_type == CodeItemType.RepeatWhileConditional)
                return "While " + conditional.RawDescription;
            else
                return "If " + conditional.RawDescription;
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here; the child controls are released by
            // base.Dispose through the Controls collection.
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
            this.radioButtonPowerState = new System.Windows.Forms.RadioButton();
            this.radioButtonCurrentVolume = new System.Windows.Forms.RadioButton();
            this.radioButtonIsMuted = new System.Windows.Forms.RadioButton();
            this.radioButtonInNav = new System.Windows.Forms.RadioButton();
            this.radioButtonUseDefaultVolumes = new System.Windows.Forms.RadioButton();
            this.radioButtonMediaSeceneActive = new System.Windows.Forms.RadioButton();
            this.panelRoomPower = new System.Windows.Forms.Panel();
            this.radioButtonPowerOff = new System.Windows.Forms.RadioButton();
            this.radioButtonPowerOn = new System.Windows.Forms.RadioButton();
            this.panelMuted = new System.Windows.Forms.Panel();
            this.radioButtonMutedFalse = new System.Windows.Forms.RadioButton();
            this.radioButtonMutedTrue = new System.Windows.Forms.RadioButton();
            this.panelInNav = new System.Windows.Forms.Panel();
            this.radioButtonInNavFalse = new System.Windows.Forms.RadioButton();
            this.radioButtonInNavTrue = new System.Windows.Forms.RadioButton();
            this.panelUseDefaultVol = new System.Windows.Forms.Panel();
            this.radioButtonDefaultVolFalse = new System.Windows.Forms.RadioButton();
            this.radioButtonDefaultVolTrue = new System.Windows.Forms.RadioButton();
            this.panelLinked = new System.Windows.Forms.Panel();
            this.radioButtonLinkedFalse = new System.Windows.Forms.RadioButton();
            this.radioButtonLinkedTrue = new System.Windows.Forms.RadioButton();
            this.panelCurrentVol = new System.Windows.Forms.Panel();
            this.numericUpDownLevel = new System.Windows.Forms.NumericUpDown();
            this.comboBoxCondition = new System.Windows.Forms.ComboBox();
            this.m_videoRadio = new System.Windows.Forms.RadioButton();
            this.m_audioRadio = new System.Windows.Forms.RadioButton();
            this.m_videoCombo = new System.Windows.Forms.ComboBox();
            this.m_audioCombo = new System.Windows.Forms.ComboBox();
            this.panelAudioDevice = new System.Windows.Forms.Panel();
            this.radioButtonAudioIsNot = new System.Windows.Forms.RadioButton();
            this.radioButtonAudioDeviceIs = new System.Windows.Forms.RadioButton();
            this.panelVideoDevice = new System.Windows.Forms.Panel();
            this.radioButtonVideoDeviceIsNot = new System.Windows.Forms.RadioButton();
            this.radioButtonVideoDeviceIs = new System.Windows.Forms.RadioButton();
            this.panelRoomPower.SuspendLayout();
            this.panelMuted.SuspendLayout();
            this.panelInNav.SuspendLayout();
            this.panelUseDefaultVol.SuspendLayout();
            this.panelLinked.SuspendLayout();
            this.panelCurrentVol.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevel)).BeginInit();
            this.panelAudioDevice.SuspendLayout();
            this.panelVideoDevice.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonPowerState
            // 
            this.radioButtonPowerState.Location = new System.Drawing.Point(8, 8);
            this.radioButtonPowerState.Name = "radioButtonPowerState";
            this.radioButtonPowerState.Size = new System.Drawing.Size(88, 24);
            this.radioButtonPowerState.TabIndex = 0;
            this.radioButtonPowerState.Text = "Room Power ";
            this.radioButtonPowerState.CheckedChanged += new System.EventHandler(this.radioButtonPowerState_CheckedChanged);
            // 
            // radioButtonCurrentVolume
            // 
            this.radioButtonCurrentVolume.Location = new System.Drawing.Point(8, 32);
            this.radioButtonCurrentVolume.Name = "radioButtonCurrentVolume";
            this.radioButtonCurrentVolume.Size = new System.Drawing.Size(120, 24);
            this.radioButtonCurrentVolume.TabIndex = 1;
            this.radioButtonCurrentVolume.Text = "Current Volume is";
            this.radioButtonCurrentVolume.CheckedChanged += new System.EventHandler(this.radioButtonCurrentVolume_CheckedChanged);
            // 
            // radioButtonIsMuted
            // 
            this.radioButtonIsMuted.Location = new System.Drawing.Point(8, 56);
            this.radioButtonIsMuted.Name = "radioButtonIsMuted";
            this.radioButtonIsMuted.Size = new System.Drawing.Size(72, 24);
            this.radioButtonIsMuted.TabIndex = 2;
            this.radioButtonIsMuted.Text = "Muted";
            this.radioButtonIsMuted.CheckedChanged += new System.EventHandler(this.radioButtonIsMuted_CheckedChanged);
            // 
            // radioButtonInNav
            // 
            this.radioButtonInNav.Location = new System.Drawing.Point(8, 80);
            this.radioButtonInNav.Name = "radioButtonInNav";
            this.radioButtonInNav.Size = new System.Drawing.Size(88, 24);
            this.radioButtonInNav.TabIndex = 3;
            this.radioButtonInNav.Text = "In Navigation";
            this.radioButtonInNav.CheckedChanged += new System.EventHandler(this.radioButtonInNav_CheckedChanged);
            // 
            // radioButtonUseDefaultVolumes
            // 
            this.radioButtonUseDefaultVolumes.Location = new System.Drawing.Point(8, 104);
            this.radioButtonUseDefaultVolumes.Name = "radioButtonUseDefaultVolumes";
            this.radioButtonUseDefaultVolumes.Size = new System.Drawing.Size(144, 24);
            this.radioButtonUseDefaultVolumes.TabIndex = 4;
            this.radioButtonUseDefaultVolumes.Text = "Using Default Volumes";
            this.radioButtonUseDefaultVolumes.CheckedChanged += new System.EventHandler(this.radioButtonUseDefaultVolumes_CheckedChanged);
            // 
            // radioButtonMediaSeceneActive
            // 
            this.radioButtonMediaSeceneActive.Location = new System.Drawing.Point(8, 128);
            this.radioButtonMediaSeceneActive.Name = "radioButtonMediaSeceneActive";
            this.radioButtonMediaSeceneActive.Size = new System.Drawing.Size(128, 24);
            this.radioButtonMediaSeceneActive.TabIndex = 5;
            this.radioButtonMediaSeceneActive.Text = "Media Scene Active";
            this.radioButtonMediaSeceneActive.CheckedChanged += new System.EventHandler(this.radioButtonMediaSeceneActive_CheckedChanged);
            // 
            // panelRoomPower
            // 
            this.panelRoomPower.Controls.Add(this.radioButtonPowerOff);
            this.panelRoomPower.Controls.Add(this.radioButtonPowerOn);
            this.panelRoomPower.Location = new System.Drawing.Point(104, 8);
            this.panelRoomPower.Name = "panelRoomPower";
            this.panelRoomPower.Size = new System.Drawing.Size(112, 24);
            this.panelRoomPower.TabIndex = 9;
            // 
            // radioButtonPowerOff
            // 
            this.radioButtonPowerOff.Location = new System.Drawing.Point(60, 4);
            this.radioButtonPowerOff.Name = "radioButtonPowerOff";
            this.radioButtonPowerOff.Size = new System.Drawing.Size(48, 16);
            this.radioButtonPowerOff.TabIndex = 1;
            this.radioButtonPowerOff.Text = "Off";
            this.radioButtonPowerOff.CheckedChanged += new System.EventHandler(this.radioButtonPowerOff_CheckedChanged);
            // 
            // radioButtonPowerOn
            // 
            this.radioButtonPowerOn.Checked = true;
            this.radioButtonPowerOn.Location = new System.Drawing.Point(4, 4);
            this.radioButtonPowerOn.Name = "radioButtonPowerOn";
            this.radioButtonPowerOn.Size = new System.Drawing.Size(48, 16);
            this.radioButtonPowerOn.TabIndex = 0;
            this.radioButtonPowerOn.TabStop = true;
            this.radioButtonPowerOn.Text = "On";
            this.radioButtonPowerOn.CheckedChanged += new System.EventHandler(this.radioButtonPowerOn_CheckedChanged);
            // 
            // panelMuted
            // 
            this.panelMuted.Controls.Add(this.radioButtonMutedFalse);
            this.panelMuted.Controls.Add(this.radioButtonMutedTrue);
            this.panelMuted.Location = new System.Drawing.Point(80, 56);
            this.panelMuted.Name = "panelMuted";
            this.panelMuted.Size = new System.Drawing.Size(136, 24);
            this.panelMuted.TabIndex = 10;
            // 
            // radioButtonMutedFalse
            // 
            this.radioButtonMutedFalse.Location = new System.Drawing.Point(70, 4);
            this.radioButtonMutedFalse.Name = "radioButtonMutedFalse";
            this.radioButtonMutedFalse.Size = new System.Drawing.Size(52, 16);
            this.radioButtonMutedFalse.TabIndex = 1;
            this.radioButtonMutedFalse.Text = "False";
            this.radioButtonMutedFalse.CheckedChanged += new System.EventHandler(this.radioButtonMutedFalse_CheckedChanged);
            // 
            // radioButtonMutedTrue
            // 
            this.radioButtonMutedTrue.Checked = true;
            this.radioButtonMutedTrue.Location = new System.Drawing.Point(14, 4);
            this.radioButtonMutedTrue.Name = "radioButtonMutedTrue";
            this.radioButtonMutedTrue.Size = new System.Drawing.Size(48, 16);
            this.radioButtonMutedTrue.TabIndex = 0;
            this.radioButtonMutedTrue.TabStop = true;
            this.radioButtonMutedTrue.Text = "True";
            this.radioButtonMutedTrue.CheckedChanged += new System.EventHandler(this.radioButtonMutedTrue_CheckedChanged);
            // 
            // panelInNav
            // 
            this.panelInNav.Controls.Add(this.radioButtonInNavFalse);
            this.panelInNav.Controls.Add(this.radioButtonInNavTrue);
            this.panelInNav.Location = new System.Drawing.Point(96, 80);
            this.panelInNav.Name = "panelInNav";
            this.panelInNav.Size = new System.Drawing.Size(136, 24);
            this.panelInNav.TabIndex = 11;
            // 
            // radioButtonInNavFalse
            // 
            this.radioButtonInNavFalse.Location = new System.Drawing.Point(70, 4);
            this.radioButtonInNavFalse.Name = "radioButtonInNavFalse";
            this.radioButtonInNavFalse.Size = new System.Drawing.Size(52, 16);
            this.radioButtonInNavFalse.TabIndex = 1;
            this.radioButtonInNavFalse.Text = "False";
            this.radioButtonInNavFalse.CheckedChanged += new System.EventHandler(this.radioButtonInNavFalse_CheckedChanged);
            // 
            // radioButtonInNavTrue
            // 
            this.radioButtonInNavTrue.Checked = true;
            this.radioButtonInNavTrue.Location = new System.Drawing.Point(14, 4);
            this.radioButtonInNavTrue.Name = "radioButtonInNavTrue";
            this.radioButtonInNavTrue.Size = new System.Drawing.Size(48, 16);
            this.radioButtonInNavTrue.TabIndex = 0;
            this.radioButtonInNavTrue.TabStop = true;
            this.radioButtonInNavTrue.Text = "True";
            this.radioButtonInNavTrue.CheckedChanged += new System.EventHandler(this.radioButtonInNavTrue_CheckedChanged);
            // 
            // panelUseDefaultVol
            // 
            this.panelUseDefaultVol.Controls.Add(this.radioButtonDefaultVolFalse);
            this.panelUseDefaultVol.Controls.Add(this.radioButtonDefaultVolTrue);
            this.panelUseDefaultVol.Location = new System.Drawing.Point(152, 104);
            this.panelUseDefaultVol.Name = "panelUseDefaultVol";
            this.panelUseDefaultVol.Size = new System.Drawing.Size(136, 24);
            this.panelUseDefaultVol.TabIndex = 12;
            // 
            // radioButtonDefaultVolFalse
            // 
            this.radioButtonDefaultVolFalse.Location = new System.Drawing.Point(70, 4);
            this.radioButtonDefaultVolFalse.Name = "radioButtonDefaultVolFalse";
            this.radioButtonDefaultVolFalse.Size = new System.Drawing.Size(52, 16);
            this.radioButtonDefaultVolFalse.TabIndex = 1;
            this.radioButtonDefaultVolFalse.Text = "False";
            this.radioButtonDefaultVolFalse.CheckedChanged += new System.EventHandler(this.radioButtonDefaultVolFalse_CheckedChanged);
            // 
            // radioButtonDefaultVolTrue
            // 
            this.radioButtonDefaultVolTrue.Checked = true;
            this.radioButtonDefaultVolTrue.Location = new System.Drawing.Point(14, 4);
            this.radioButtonDefaultVolTrue.Name = "radioButtonDefaultVolTrue";
            this.radioButtonDefaultVolTrue.Size = new System.Drawing.Size(48, 16);
            this.radioButtonDefaultVolTrue.TabIndex = 0;
            this.radioButtonDefaultVolTrue.TabStop = true;
            this.radioButtonDefaultVolTrue.Text = "True";
            this.radioButtonDefaultVolTrue.CheckedChanged += new System.EventHandler(this.radioButtonDefaultVolTrue_CheckedChanged);
            // 
            // panelLinked
            // 
            this.panelLinked.Controls.Add(this.radioButtonLinkedFalse);
            this.panelLinked.Controls.Add(this.radioButtonLinkedTrue);
            this.panelLinked.Location = new System.Drawing.Point(136, 128);
            this.panelLinked.Name = "panelLinked";
            this.panelLinked.Size = new System.Drawing.Size(136, 24);
            this.panelLinked.TabIndex = 13;
            // 
            // radioButtonLinkedFalse
            // 
            this.radioButtonLinkedFalse.Location = new System.Drawing.Point(70, 4);
            this.radioButtonLinkedFalse.Name = "radioButtonLinkedFalse";
            this.radioButtonLinkedFalse.Size = new System.Drawing.Size(52, 16);
            this.radioButtonLinkedFalse.TabIndex = 1;
            this.radioButtonLinkedFalse.Text = "False";
            this.radioButtonLinkedFalse.CheckedChanged += new System.EventHandler(this.radioButtonLinkedFalse_CheckedChanged);
            // 
            // radioButtonLinkedTrue
            // 
            this.radioButtonLinkedTrue.Checked = true;
            this.radioButtonLinkedTrue.Location = new System.Drawing.Point(14, 4);
            this.radioButtonLinkedTrue.Name = "radioButtonLinkedTrue";
            this.radioButtonLinkedTrue.Size = new System.Drawing.Size(48, 16);
            this.radioButtonLinkedTrue.TabIndex = 0;
            this.radioButtonLinkedTrue.TabStop = true;
            this.radioButtonLinkedTrue.Text = "True";
            this.radioButtonLinkedTrue.CheckedChanged += new System.EventHandler(this.radioButtonLinkedTrue_CheckedChanged);
            // 
            // panelCurrentVol
            // 
            this.panelCurrentVol.Controls.Add(this.numericUpDownLevel);
            this.panelCurrentVol.Controls.Add(this.comboBoxCondition);
            this.panelCurrentVol.Location = new System.Drawing.Point(128, 32);
            this.panelCurrentVol.Name = "panelCurrentVol";
            this.panelCurrentVol.Size = new System.Drawing.Size(112, 24);
            this.panelCurrentVol.TabIndex = 14;
            // 
            // numericUpDownLevel
            // 
            this.numericUpDownLevel.Location = new System.Drawing.Point(56, 2);
            this.numericUpDownLevel.Name = "numericUpDownLevel";
            this.numericUpDownLevel.Size = new System.Drawing.Size(48, 20);
            this.numericUpDownLevel.TabIndex = 10;
            this.numericUpDownLevel.Value = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numericUpDownLevel.ValueChanged += new System.EventHandler(this.numericUpDownLevel_ValueChanged);
            // 
            // comboBoxCondition
            // 
            this.comboBoxCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCondition.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "!="});
            this.comboBoxCondition.Location = new System.Drawing.Point(0, 2);
            this.comboBoxCondition.Name = "comboBoxCondition";
            this.comboBoxCondition.Size = new System.Drawing.Size(40, 21);
            this.comboBoxCondition.TabIndex = 9;
            this.comboBoxCondition.SelectedIndexChanged += new System.EventHandler(this.comboBoxCondition_SelectedIndexChanged);
            // 
            // m_videoRadio
            // 
            this.m_videoRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_videoRadio.Location = new System.Drawing.Point(8, 200);
            this.m_videoRadio.Name = "m_videoRadio";
            this.m_videoRadio.Size = new System.Drawing.Size(144, 24);
            this.m_videoRadio.TabIndex = 17;
            this.m_videoRadio.Text = "Video Device Selected";
            this.m_videoRadio.CheckedChanged += new System.EventHandler(this.m_videoRadio_CheckedChanged);
            // 
            // m_audioRadio
            // 
            this.m_audioRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_audioRadio.Location = new System.Drawing.Point(8, 152);
            this.m_audioRadio.Name = "m_audioRadio";
            this.m_audioRadio.Size = new System.Drawing.Size(144, 24);
            this.m_audioRadio.TabIndex = 15;
            this.m_audioRadio.Text = "Audio Device Selected";
            this.m_audioRadio.CheckedChanged += new System.EventHandler(this.m_audioRadio_CheckedChanged);
            // 
            // m_videoCombo
            // 
            this.m_videoCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_videoCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_videoCombo.Enabled = false;
            this.m_videoCombo.Location = new System.Drawing.Point(24, 224);
            this.m_videoCombo.Name = "m_videoCombo";
            this.m_videoCombo.Size = new System.Drawing.Size(224, 21);
            this.m_videoCombo.TabIndex = 18;
            this.m_videoCombo.SelectedIndexChanged += new System.EventHandler(this.m_videoCombo_SelectedIndexChanged);
            // 
            // m_audioCombo
            // 
            this.m_audioCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_audioCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_audioCombo.Enabled = false;
            this.m_audioCombo.Location = new System.Drawing.Point(24, 176);
            this.m_audioCombo.Name = "m_audioCombo";
            this.m_audioCombo.Size = new System.Drawing.Size(224, 21);
            this.m_audioCombo.TabIndex = 16;
            this.m_audioCombo.SelectedIndexChanged += new System.EventHandler(this.m_audioCombo_SelectedIndexChanged);
            // 
            // panelAudioDevice
            // 
            this.panelAudioDevice.Controls.Add(this.radioButtonAudioIsNot);
            this.panelAudioDevice.Controls.Add(this.radioButtonAudioDeviceIs);
            this.panelAudioDevice.Location = new System.Drawing.Point(152, 152);
            this.panelAudioDevice.Name = "panelAudioDevice";
            this.panelAudioDevice.Size = new System.Drawing.Size(144, 24);
            this.panelAudioDevice.TabIndex = 19;
            // 
            // radioButtonAudioIsNot
            // 
            this.radioButtonAudioIsNot.Location = new System.Drawing.Point(70, 4);
            this.radioButtonAudioIsNot.Name = "radioButtonAudioIsNot";
            this.radioButtonAudioIsNot.Size = new System.Drawing.Size(66, 16);
            this.radioButtonAudioIsNot.TabIndex = 1;
            this.radioButtonAudioIsNot.Text = "IS NOT";
            this.radioButtonAudioIsNot.CheckedChanged += new System.EventHandler(this.radioButtonAudioIsNot_CheckedChanged);
            // 
            // radioButtonAudioDeviceIs
            // 
            this.radioButtonAudioDeviceIs.Checked = true;
            this.radioButtonAudioDeviceIs.Location = new System.Drawing.Point(14, 4);
            this.radioButtonAudioDeviceIs.Name = "radioButtonAudioDeviceIs";
            this.radioButtonAudioDeviceIs.Size = new System.Drawing.Size(48, 16);
            this.radioButtonAudioDeviceIs.TabIndex = 0;
            this.radioButtonAudioDeviceIs.TabStop = true;
            this.radioButtonAudioDeviceIs.Text = "IS";
            this.radioButtonAudioDeviceIs.CheckedChanged += new System.EventHandler(this.radioButtonAudioDeviceIs_CheckedChanged);
            // 
            // panelVideoDevice
            // 
            this.panelVideoDevice.Controls.Add(this.radioButtonVideoDeviceIsNot);
            this.panelVideoDevice.Controls.Add(this.radioButtonVideoDeviceIs);
            this.panelVideoDevice.Location = new System.Drawing.Point(160, 200);
            this.panelVideoDevice.Name = "panelVideoDevice";
            this.panelVideoDevice.Size = new System.Drawing.Size(144, 24);
            this.panelVideoDevice.TabIndex = 20;
            // 
            // radioButtonVideoDeviceIsNot
            // 
            this.radioButtonVideoDeviceIsNot.Location = new System.Drawing.Point(70, 4);
            this.radioButtonVideoDeviceIsNot.Name = "radioButtonVideoDeviceIsNot";
            this.radioButtonVideoDeviceIsNot.Size = new System.Drawing.Size(66, 16);
            this.radioButtonVideoDeviceIsNot.TabIndex = 1;
            this.radioButtonVideoDeviceIsNot.Text = "IS NOT";
            this.radioButtonVideoDeviceIsNot.CheckedChanged += new System.EventHandler(this.radioButtonVideoDeviceIsNot_CheckedChanged);
            // 
            // radioButtonVideoDeviceIs
            // 
            this.radioButtonVideoDeviceIs.Checked = true;
            this.radioButtonVideoDeviceIs.Location = new System.Drawing.Point(14, 4);
            this.radioButtonVideoDeviceIs.Name = "radioButtonVideoDeviceIs";
            this.radioButtonVideoDeviceIs.Size = new System.Drawing.Size(48, 16);
            this.radioButtonVideoDeviceIs.TabIndex = 0;
            this.radioButtonVideoDeviceIs.TabStop = true;
            this.radioButtonVideoDeviceIs.Text = "IS";
            this.radioButtonVideoDeviceIs.CheckedChanged += new System.EventHandler(this.radioButtonVideoDeviceIs_CheckedChanged);
            // 
            // ConditionalsControl
            // 
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(320, 264);
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelVideoDevice);
            this.Controls.Add(this.panelAudioDevice);
            this.Controls.Add(this.m_videoRadio);
            this.Controls.Add(this.m_audioRadio);
            this.Controls.Add(this.m_videoCombo);
            this.Controls.Add(this.m_audioCombo);
            this.Controls.Add(this.panelCurrentVol);
            this.Controls.Add(this.panelLinked);
            this.Controls.Add(this.panelUseDefaultVol);
            this.Controls.Add(this.panelInNav);
            this.Controls.Add(this.panelMuted);
            this.Controls.Add(this.panelRoomPower);
            this.Controls.Add(this.radioButtonMediaSeceneActive);
            this.Controls.Add(this.radioButtonUseDefaultVolumes);
            this.Controls.Add(this.radioButtonInNav);
            this.Controls.Add(this.radioButtonIsMuted);
            this.Controls.Add(this.radioButtonCurrentVolume);
            this.Controls.Add(this.radioButtonPowerState);
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size(328, 264);
            this.Load += new System.EventHandler(this.ConditionalsControl_Load);
            this.panelRoomPower.ResumeLayout(false);
            this.panelMuted.ResumeLayout(false);
            this.panelInNav.ResumeLayout(false);
            this.panelUseDefaultVol.ResumeLayout(false);
            this.panelLinked.ResumeLayout(false);
            this.panelCurrentVol.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevel)).EndInit();
            this.panelAudioDevice.ResumeLayout(false);
            this.panelVideoDevice.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Maps the combo's symbol to a comparison token for ConditionLogic, e.g. "&gt;=" gives
        /// "GREATER_THAN_OR_EQUAL". "=" and any unlisted string keep the default "EQUAL".
        /// </summary>
        private string GetCompareText(string compare)
        {
            string compareString = "EQUAL";

            if(compare == "!=")
                compareString = "NOT_EQUAL";
            else if(compare == "<")
                compareString = "LESS_THAN";
            else if(compare == ">")
                compareString = "GREATER_THAN";
            else if(compare == "<=")
                compareString = "LESS_THAN_OR_EQUAL";
            else if(compare == ">=")
                compareString = "GREATER_THAN_OR_EQUAL";
            return compareString;
        }

        /// <summary>
        /// The setter is the single place where conditionals are built and sent, so handlers that
        /// assign the current value back to it are forcing a rebuild from the latest control
        /// states.
        /// </summary>
        private ButtonId currentButtonSelection
        {
            get 
            {
                return this.m_currentButtonSelection;
            }
            set
            {
                this.m_currentButtonSelection = value;

                // Each case creates a fresh conditional with the enum's int value and name, builds
                // the display text, adds static parameters and notifies. Cases that add parameters
                // after Prepend do not change the text already built.
                switch(m_currentButtonSelection)
                {
                    case ButtonId.PowerState:
                    {
                        // The chosen On/Off sub-option appears both in the description and, as
                        // "ON"/"OFF", in the STATE parameter.
                        DriverConditional conditional = new DriverConditional((int)m_currentButtonSelection, m_currentButtonSelection.ToString(),
                                                                                              "Room NAME Room Power is " + (this.radioButtonPowerOn.Checked ? " ON" : " OFF"));

                        string text = Prepend(conditional);
                        conditional.AddStaticParameter("STATE", "STRING", this.radioButtonPowerOn.Checked ? "ON" : "OFF");

                        this.NotifyListener(conditional, text);
                    }
                        break;
                    case ButtonId.CurrentVol:
                    {
                        // LOGIC and INTEGER are placeholders. They are filled only in the display
                        // text below; the conditional keeps its description with the placeholders
                        // in it.
                        DriverConditional conditional = new DriverConditional((int)m_currentButtonSelection, m_currentButtonSelection.ToString(),
                            "Room NAME Current Volume is LOGIC INTEGER");

                        string text = Prepend(conditional);
                        // The symbol shown in the combo goes into the text, while its token form
                        // goes into the ConditionLogic.
                        string compareValue = GetCompareText(this.comboBoxCondition.SelectedItem.ToString());

                        // Example: with ">=" selected and a level of 23, "If Room NAME Current
                        // Volume is LOGIC INTEGER" becomes "If Room NAME Current Volume is >= 23".
                        text = text.Replace("INTEGER", this.numericUpDownLevel.Value.ToString());
                        text = text.Replace("LOGIC", this.comboBoxCondition.SelectedItem.ToString());
                        //compute compare logic
                        conditional.Condition = new ConditionLogic(compareValue);
                        conditional.AddStaticParameter("SETTING", "INTEGER", this.numericUpDownLevel.Value.ToString());

                        this.NotifyListener(conditional, text);
                    }
                        break;
                    // The mute, navigation, default-volume and media-scene cases follow one
                    // pattern: a TRUE/FALSE word taken from the checked True button, used in both
                    // the description and the STATE parameter.
                    case ButtonId.IsMuted:
                    {
                        DriverConditional conditional = new DriverConditional((int)m_currentButtonSelection, m_currentButtonSelection.ToString(),
                                                                                              "Room NAME Mute is " + (this.radioButtonMutedTrue.Checked ? "TRUE" : "FALSE"));

                        string text = Prepend(conditional);
                        conditional.AddStaticParameter("STATE", "STRING", this.radioButtonMutedTrue.Checked ? "TRUE" : "FALSE");

                        this.NotifyListener(conditional, text);
                    }
                        break;
                    case ButtonId.InNav:
                    {
                        DriverConditional conditional = new DriverConditional((int)m_currentButtonSelection, m_currentButtonSelection.ToString(),
                            "Room NAME In Navigation is " + (this.radioButtonInNavTrue.Checked ? "TRUE" : "FALSE"));

                        string text = Prepend(conditional);
                        conditional.AddStaticParameter("STATE", "STRING", this.radioButtonInNavTrue.Checked ? "TRUE" : "FALSE");

                        this.NotifyListener(conditional, text);
                    }
                        break;
                    case ButtonId.DefaultVol:
                    {
                        DriverConditional conditional = new DriverConditional((int)m_currentButtonSelection, m_currentButtonSelection.ToString(),
                            "Room NAME Using Default Volumes is " + (this.radioButtonDefaultVolTrue.Checked ? "TRUE" : "FALSE"));

                        string text = Prepend(conditional);
                        conditional.AddStaticParameter("STATE", "STRING", this.radioButtonDefaultVolTrue.Checked ? "TRUE" : "FALSE");

                        this.NotifyListener(conditional, text);
                    }
                        break;
                    // Linked is the selection made by the "Media Scene Active" radio button, and
                    // panelLinked holds its True/False choice.
                    case ButtonId.Linked:
                    {
                        DriverConditional conditional = new DriverConditional((int)m_currentButtonSelection, m_currentButtonSelection.ToString(),
                            "Room NAME Active Media Scene is " + (this.radioButtonLinkedTrue.Checked ? "TRUE" : "FALSE"));

                        string text = Prepend(conditional);

                        conditional.AddStaticParameter("STATE", "STRING", this.radioButtonLinkedTrue.Checked ? "TRUE" : "FALSE");

                        this.NotifyListener(conditional, text);
                    }
                        break;
                    case ButtonId.AudioSelection:
                    {
                        // If no item is selected or the item is not a ProxyDevice, as yields null.
                        // No conditional is sent and listeners keep whatever they received last.
                        ProxyDevice device = m_audioCombo.SelectedItem as ProxyDevice;

                        if(device != null)
                        {
                            DriverConditional conditional = new DriverConditional((int)m_currentButtonSelection, m_currentButtonSelection.ToString(),
                                "Room NAME Selected Audio Device " + (this.radioButtonAudioDeviceIs.Checked ? "is " : "is not ") + device.Name);

                            string text = Prepend(conditional);

                            // The device is identified by its ID as an INTEGER parameter; its Name
                            // appears only in the description. STATE holds "IS" or "IS NOT".
                            conditional.AddStaticParameter("DEVICEID", "INTEGER", device.ID.ToString());
                            conditional.AddStaticParameter("STATE", "STRING", this.radioButtonAudioDeviceIs.Checked ? "IS" : "IS NOT");

                            this.NotifyListener(conditional, text);
                        }
                    }
                        break;
                    case ButtonId.VideoSelection:
                    {
                        ProxyDevice device = m_videoCombo.SelectedItem as ProxyDevice;

                        if(device != null)
                        {
                            DriverConditional conditional = new DriverConditional((int)m_currentButtonSelection, m_currentButtonSelection.ToString(),
                                "Room NAME Selected Video Device " + (this.radioButtonVideoDeviceIs.Checked ? "is " : "is not ") + device.Name);

                            string text = Prepend(conditional);

                            conditional.AddStaticParameter("DEVICEID", "INTEGER", device.ID.ToString());
                            conditional.AddStaticParameter("STATE", "STRING", this.radioButtonVideoDeviceIs.Checked ? "IS" : "IS NOT");

                            this.NotifyListener(conditional, text);
                        }
                    }
                        break;
                }
            }
        }

        /// <summary>
        /// Checking the power button raises its CheckedChanged and publishes the first conditional.
        /// Because the designer checks On by default, that first conditional has STATE "ON".
        /// </summary>
        private void ConditionalsControl_Load(object sender, System.EventArgs e)
        {
            radioButtonPowerState.Checked = true;                            
        }

        /// <summary>
        /// The device combos sit outside any panel, so they are disabled individually along with
        /// the panels.
        /// </summary>
        private void DeactivateAllPanels()
        {
            panelRoomPower.Enabled = false;
            panelCurrentVol.Enabled = false;
            panelMuted.Enabled = false;
            panelInNav.Enabled = false;
            panelUseDefaultVol.Enabled = false;
            panelLinked.Enabled = false;
            m_audioCombo.Enabled = false;
            panelAudioDevice.Enabled = false;
            m_videoCombo.Enabled = false;
            panelVideoDevice.Enabled = false;
        }

        /// <summary>
        /// CheckedChanged also fires when the button is unchecked because a sibling was checked.
        /// The Checked guard keeps the handler from undoing the new selection.
        /// </summary>
        private void radioButtonPowerState_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButtonPowerState.Checked == true)
            {
                DeactivateAllPanels();
                panelRoomPower.Enabled = true;
                currentButtonSelection = ButtonId.PowerState;
            }
        }

        /// <summary>
        /// The top-level radio buttons share one container, so checking one unchecks the rest; only
        /// the newly checked button's handler passes its guard.
        /// </summary>
        private void radioButtonCurrentVolume_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButtonCurrentVolume.Checked == true)
            {
                DeactivateAllPanels();
                panelCurrentVol.Enabled = true;
                currentButtonSelection = ButtonId.CurrentVol;
            }
        }

        private void radioButtonIsMuted_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButtonIsMuted.Checked == true)
            {
                DeactivateAllPanels();
                panelMuted.Enabled = true;
                currentButtonSelection = ButtonId.IsMuted;
            }
        }

        private void radioButtonInNav_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButtonInNav.Checked == true)
            {
                DeactivateAllPanels();
                panelInNav.Enabled = true;
                currentButtonSelection = ButtonId.InNav;
            }
        }

        private void radioButtonUseDefaultVolumes_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButtonUseDefaultVolumes.Checked == true)
            {
                DeactivateAllPanels();
                panelUseDefaultVol.Enabled = true;
                currentButtonSelection = ButtonId.DefaultVol;
            }
        }

        private void radioButtonMediaSeceneActive_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButtonMediaSeceneActive.Checked == true)
            {
                DeactivateAllPanels();
                panelLinked.Enabled = true;
                currentButtonSelection = ButtonId.Linked;
            }
        }

        /// <summary>
        /// Reassigning the current selection rebuilds the power conditional with the new On/Off
        /// choice. The guard means only the newly checked button of the pair triggers a rebuild.
        /// </summary>
        private void radioButtonPowerOn_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButtonPowerOn.Checked == true)
            {
                currentButtonSelection = m_currentButtonSelection;
            }
        }

        private void radioButtonPowerOff_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButtonPowerOff.Checked == true)
            {
                currentButtonSelection = m_currentButtonSelection;
            }
        }

        /// <summary>
        /// No guard is needed because a combo fires this event only on a real change. The currently
        /// selected condition is re-emitted, whichever it is.
        /// </summary>
        private void comboBoxCondition_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            currentButtonSelection = m_currentButtonSelection;
        }

        /// <summary>
        /// Each value step re-emits the conditional, so arrow clicks through 23, 24, 25 send three
        /// notifications.
        /// </summary>
        private void numericUpDownLevel_ValueChanged(object sender, System.EventArgs e)
        {
            currentButtonSelection = m_currentButtonSelection;
        }

        /// <summary>
        /// The True/False handlers for mute, navigation, default volumes and media scene repeat the
        /// power pattern for their own pairs.
        /// </summary>
        private void radioButtonMutedTrue_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButtonMutedTrue.Checked == true)
            {
                currentButtonSelection = m_currentButtonSelection;
            }
        }

        private void radioButtonMutedFalse_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButtonMutedFalse.Checked == true)
            {
                currentButtonSelection = m_currentButtonSelection;
            }
        }

        private void radioButtonInNavTrue_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButtonInNavTrue.Checked == true)
            {
                currentButtonSelection = m_currentButtonSelection;
            }        
        }

        private void radioButtonInNavFalse_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButtonInNavFalse.Checked == true)
            {
                currentButtonSelection = m_currentButtonSelection;
            }        
        }

        private void radioButtonDefaultVolTrue_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButtonDefaultVolTrue.Checked == true)
            {
                currentButtonSelection = m_currentButtonSelection;
            }                
        }

        private void radioButtonDefaultVolFalse_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButtonDefaultVolFalse.Checked == true)
            {
                currentButtonSelection = m_currentButtonSelection;
            }                        
        }

        private void radioButtonLinkedTrue_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButtonLinkedTrue.Checked == true)
            {
                currentButtonSelection = m_currentButtonSelection;
            }        
        }

        private void radioButtonLinkedFalse_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButtonLinkedFalse.Checked == true)
            {
                currentButtonSelection = m_currentButtonSelection;
            }        
        }

        /// <summary>
        /// The audio choice needs both the device combo and the IS/IS NOT panel enabled, unlike the
        /// other choices, which use one panel.
        /// </summary>
        private void m_audioRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if(m_audioRadio.Checked == true)
            {
                DeactivateAllPanels();
                m_audioCombo.Enabled = true;
                panelAudioDevice.Enabled = true;
                currentButtonSelection = ButtonId.AudioSelection;
            }
        }

        private void m_videoRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if(m_videoRadio.Checked == true)
            {
                DeactivateAllPanels();
                m_videoCombo.Enabled = true;
                panelVideoDevice.Enabled = true;
                currentButtonSelection = ButtonId.VideoSelection;
            }
        }

        /// <summary>
        /// A new device choice re-runs the setter. With AudioSelection current, this resends the
        /// conditional with the new DEVICEID.
        /// </summary>
        private void m_audioCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            currentButtonSelection = m_currentButtonSelection;
        }

        private void m_videoCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            currentButtonSelection = m_currentButtonSelection;
        }

        /// <summary>
        /// These IS/IS NOT handlers have no Checked guard, so one toggle raises two events (one
        /// uncheck, one check) and the conditional is sent twice with the same final values.
        /// </summary>
        private void radioButtonAudioDeviceIs_CheckedChanged(object sender, System.EventArgs e)
        {
            currentButtonSelection = m_currentButtonSelection;        
        }

        private void radioButtonAudioIsNot_CheckedChanged(object sender, System.EventArgs e)
        {
            currentButtonSelection = m_currentButtonSelection;        
        }

        private void radioButtonVideoDeviceIs_CheckedChanged(object sender, System.EventArgs e)
        {
            currentButtonSelection = m_currentButtonSelection;        
        }

        private void radioButtonVideoDeviceIsNot_CheckedChanged(object sender, System.EventArgs e)
        {
            currentButtonSelection = m_currentButtonSelection;        
        }
    }
}
