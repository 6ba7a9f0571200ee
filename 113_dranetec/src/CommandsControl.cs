/*
 * Turns the choices on a small designer panel into driver commands for a chosen audio output: mute
 * toggle or set, set a volume level, and start, stop or pulse volume up or down. Every action
 * builds a DriverCommand with a numeric id, a name and readable text, adds the selected output's
 * id as an OUTPUT parameter, and passes it to Send, which raises CodeItemChanged. The volume
 * buttons share two fields, the last chosen command and the last chosen direction, so a press on
 * either side reuses what the other side last picked. Load must run before any handler, because
 * each handler casts the selected output item.
 */
using System;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace dranetec
{
    public class CommandsControl : UserControl, ICodeItemControl
    {
        /// <summary>
        /// Start, Stop and Pulse combine with the current direction to pick one of six volume
        /// command ids, 1 to 6.
        /// </summary>
        private enum VolumeCommands
        {
            Start = 0,
            Stop,
            Pulse
        }
        private enum VolumeDirections
        {
            Up = 0,
            Down
        }

        private System.Windows.Forms.GroupBox grpMuteBox;
        private System.Windows.Forms.Label lblToggleMute;
        private System.Windows.Forms.ComboBox comboMute;
        private System.Windows.Forms.Label lblSetMute;
        private Quasario.Common.Driver.C4Button radioSetMute;
        private Quasario.Common.Driver.C4Button radioToggleMute;
        private System.Windows.Forms.GroupBox grpOutput;
        private System.Windows.Forms.ComboBox listOutputs;
        private System.Windows.Forms.GroupBox grpVolume;
        private System.Windows.Forms.Label lblPulse;
        private System.Windows.Forms.Label lblStop;
        private System.Windows.Forms.Label lblStart;
        private Quasario.Common.Driver.C4Button radioStartVolume;
        private System.Windows.Forms.Panel panelVolCh;
        private Quasario.Common.Driver.C4Button radioPulseVolume;
        private Quasario.Common.Driver.C4Button radioStopVolume;
        private System.Windows.Forms.Panel panelSetVol;
        private System.Windows.Forms.Label lblSet;
        private Quasario.Common.Driver.C4Button radioSetVolume;
        private System.Windows.Forms.NumericUpDown numericVolume;
        private Quasario.Common.Driver.C4Button volumeDown;
        private Quasario.Common.Driver.C4Button volumeUp;
        private System.Windows.Forms.PictureBox pictureVol;

        /// <summary>
        /// Stays null when the parameterless constructor is used.
        /// </summary>
        private readonly Driver m_driver;

        /// <summary>
        /// Read by volumeUp and volumeDown so that a direction press resends the Start, Stop or
        /// Pulse action chosen last.
        /// </summary>
        VolumeCommands lastVolumeCommand;
        /// <summary>
        /// Read by radioVolumeChanged to choose between the Up and Down form of the current action.
        /// </summary>
        VolumeDirections lastVolumeDirection;
        public event CodeItemChangedEventHandler CodeItemChanged;

        /// <summary>
        /// Starting with Start and Up means a volume press before any radio is chosen sends
        /// START_VOL_UP.
        /// </summary>
        public CommandsControl()
        {
            this.m_driver = null;
            lastVolumeCommand = VolumeCommands.Start;
            lastVolumeDirection = VolumeDirections.Up;
            this.InitializeComponent();
        }
        public CommandsControl(Driver driver)
        {
            this.m_driver = driver;
            lastVolumeCommand = VolumeCommands.Start;
            lastVolumeDirection = VolumeDirections.Up;
            this.InitializeComponent();
        }
        #region InitializeComponent
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof (CommandsControl));
            this.grpMuteBox = new System.Windows.Forms.GroupBox();
            this.lblToggleMute = new System.Windows.Forms.Label();
            this.comboMute = new System.Windows.Forms.ComboBox();
            this.lblSetMute = new System.Windows.Forms.Label();
            this.radioSetMute = new Quasario.Common.Driver.C4Button();
            this.radioToggleMute = new Quasario.Common.Driver.C4Button();
            this.grpOutput = new System.Windows.Forms.GroupBox();
            this.listOutputs = new System.Windows.Forms.ComboBox();
            this.grpVolume = new System.Windows.Forms.GroupBox();
            this.lblPulse = new System.Windows.Forms.Label();
            this.lblStop = new System.Windows.Forms.Label();
            this.lblStart = new System.Windows.Forms.Label();
            this.radioStartVolume = new Quasario.Common.Driver.C4Button();
            this.panelVolCh = new System.Windows.Forms.Panel();
            this.radioPulseVolume = new Quasario.Common.Driver.C4Button();
            this.radioStopVolume = new Quasario.Common.Driver.C4Button();
            this.panelSetVol = new System.Windows.Forms.Panel();
            this.lblSet = new System.Windows.Forms.Label();
            this.radioSetVolume = new Quasario.Common.Driver.C4Button();
            this.numericVolume = new System.Windows.Forms.NumericUpDown();
            this.volumeDown = new Quasario.Common.Driver.C4Button();
            this.volumeUp = new Quasario.Common.Driver.C4Button();
            this.pictureVol = new System.Windows.Forms.PictureBox();
            this.grpMuteBox.SuspendLayout();
            this.grpOutput.SuspendLayout();
            this.grpVolume.SuspendLayout();
            this.panelVolCh.SuspendLayout();
            this.panelSetVol.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.numericVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureVol)).BeginInit();
            this.SuspendLayout();
            // 
            // grpMuteBox
            // 
            this.grpMuteBox.Controls.Add(this.lblToggleMute);
            this.grpMuteBox.Controls.Add(this.comboMute);
            this.grpMuteBox.Controls.Add(this.lblSetMute);
            this.grpMuteBox.Controls.Add(this.radioSetMute);
            this.grpMuteBox.Controls.Add(this.radioToggleMute);
            this.grpMuteBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpMuteBox.Location = new System.Drawing.Point(23, 176);
            this.grpMuteBox.Name = "grpMuteBox";
            this.grpMuteBox.Size = new System.Drawing.Size(298, 48);
            this.grpMuteBox.TabIndex = 138;
            this.grpMuteBox.TabStop = false;
            this.grpMuteBox.Text = "Mute Settings";
            // 
            // lblToggleMute
            // 
            this.lblToggleMute.AutoSize = true;
            this.lblToggleMute.Location = new System.Drawing.Point(44, 20);
            this.lblToggleMute.Name = "lblToggleMute";
            this.lblToggleMute.Size = new System.Drawing.Size(46, 13);
            this.lblToggleMute.TabIndex = 125;
            this.lblToggleMute.Text = "Toggle";
            // 
            // comboMute
            // 
            this.comboMute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMute.Items.AddRange(new object[]
                {
                    "On",
                    "Off"
                });
            this.comboMute.Location = new System.Drawing.Point(216, 16);
            this.comboMute.Name = "comboMute";
            this.comboMute.Size = new System.Drawing.Size(56, 21);
            this.comboMute.TabIndex = 124;
            this.comboMute.SelectedIndexChanged += new System.EventHandler(this.comboMute_SelectedIndexChanged);
            // 
            // lblSetMute
            // 
            this.lblSetMute.AutoSize = true;
            this.lblSetMute.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                                                           System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblSetMute.Location = new System.Drawing.Point(184, 20);
            this.lblSetMute.Name = "lblSetMute";
            this.lblSetMute.Size = new System.Drawing.Size(26, 13);
            this.lblSetMute.TabIndex = 123;
            this.lblSetMute.Text = "Set";
            // 
            // radioSetMute
            // 
            this.radioSetMute.BackColor = System.Drawing.Color.Transparent;
            this.radioSetMute.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioSetMute.Depress = ((System.Drawing.Image) (resources.GetObject("radioSetMute.Depress")));
            this.radioSetMute.Disabled = ((System.Drawing.Image) (resources.GetObject("radioSetMute.Disabled")));
            this.radioSetMute.Hover = ((System.Drawing.Image) (resources.GetObject("radioSetMute.Hover")));
            this.radioSetMute.Image = ((System.Drawing.Image) (resources.GetObject("radioSetMute.Image")));
            this.radioSetMute.Location = new System.Drawing.Point(155, 16);
            this.radioSetMute.Name = "radioSetMute";
            this.radioSetMute.Normal = ((System.Drawing.Image) (resources.GetObject("radioSetMute.Normal")));
            this.radioSetMute.Selected = ((System.Drawing.Image) (resources.GetObject("radioSetMute.Selected")));
            this.radioSetMute.Size = new System.Drawing.Size(24, 24);
            this.radioSetMute.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioSetMute.Style = Quasario.Common.Driver.C4Style.Radio;
            this.radioSetMute.TabIndex = 122;
            this.radioSetMute.Tag = "SET_MUTE";
            this.radioSetMute.UseVisualStyleBackColor = false;
            this.radioSetMute.Click += new System.EventHandler(this.radioSetMute_Click);
            this.radioSetMute.CheckedChanged += new System.EventHandler(this.radioSetMute_CheckedChanged);
            // 
            // radioToggleMute
            // 
            this.radioToggleMute.BackColor = System.Drawing.Color.Transparent;
            this.radioToggleMute.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioToggleMute.Depress = ((System.Drawing.Image) (resources.GetObject("radioToggleMute.Depress")));
            this.radioToggleMute.Disabled = ((System.Drawing.Image) (resources.GetObject("radioToggleMute.Disabled")));
            this.radioToggleMute.Hover = ((System.Drawing.Image) (resources.GetObject("radioToggleMute.Hover")));
            this.radioToggleMute.Image = ((System.Drawing.Image) (resources.GetObject("radioToggleMute.Image")));
            this.radioToggleMute.Location = new System.Drawing.Point(8, 16);
            this.radioToggleMute.Name = "radioToggleMute";
            this.radioToggleMute.Normal = ((System.Drawing.Image) (resources.GetObject("radioToggleMute.Normal")));
            this.radioToggleMute.Selected = ((System.Drawing.Image) (resources.GetObject("radioToggleMute.Selected")));
            this.radioToggleMute.Size = new System.Drawing.Size(24, 24);
            this.radioToggleMute.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioToggleMute.Style = Quasario.Common.Driver.C4Style.Radio;
            this.radioToggleMute.TabIndex = 126;
            this.radioToggleMute.Tag = "TOGGLE_MUTE";
            this.radioToggleMute.UseVisualStyleBackColor = false;
            this.radioToggleMute.Click += new System.EventHandler(this.radioToggleMute_Click);
            this.radioToggleMute.CheckedChanged += new System.EventHandler(this.radioToggleMute_CheckedChanged);
            // 
            // grpOutput
            // 
            this.grpOutput.Controls.Add(this.listOutputs);
            this.grpOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpOutput.Location = new System.Drawing.Point(23, 16);
            this.grpOutput.Name = "grpOutput";
            this.grpOutput.Size = new System.Drawing.Size(298, 37);
            this.grpOutput.TabIndex = 139;
            this.grpOutput.TabStop = false;
            this.grpOutput.Text = "Output";
            // 
            // listOutputs
            // 
            this.listOutputs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listOutputs.Location = new System.Drawing.Point(69, 11);
            this.listOutputs.Name = "listOutputs";
            this.listOutputs.Size = new System.Drawing.Size(160, 21);
            this.listOutputs.TabIndex = 124;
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
            this.grpVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                                                           System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.grpVolume.Location = new System.Drawing.Point(24, 64);
            this.grpVolume.Name = "grpVolume";
            this.grpVolume.Size = new System.Drawing.Size(297, 104);
            this.grpVolume.TabIndex = 140;
            this.grpVolume.TabStop = false;
            this.grpVolume.Text = "Volume";
            // 
            // lblPulse
            // 
            this.lblPulse.AutoSize = true;
            this.lblPulse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                                                         System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblPulse.Location = new System.Drawing.Point(33, 68);
            this.lblPulse.Name = "lblPulse";
            this.lblPulse.Size = new System.Drawing.Size(38, 13);
            this.lblPulse.TabIndex = 57;
            this.lblPulse.Tag = "";
            this.lblPulse.Text = "Pulse";
            // 
            // lblStop
            // 
            this.lblStop.AutoSize = true;
            this.lblStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                                                        System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblStop.Location = new System.Drawing.Point(33, 43);
            this.lblStop.Name = "lblStop";
            this.lblStop.Size = new System.Drawing.Size(33, 13);
            this.lblStop.TabIndex = 53;
            this.lblStop.Tag = "";
            this.lblStop.Text = "Stop";
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                                                         System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblStart.Location = new System.Drawing.Point(33, 20);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(34, 13);
            this.lblStart.TabIndex = 50;
            this.lblStart.Tag = "";
            this.lblStart.Text = "Start";
            // 
            // radioStartVolume
            // 
            this.radioStartVolume.BackColor = System.Drawing.Color.Transparent;
            this.radioStartVolume.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioStartVolume.Depress = ((System.Drawing.Image) (resources.GetObject("radioStartVolume.Depress")));
            this.radioStartVolume.Disabled = ((System.Drawing.Image) (resources.GetObject("radioStartVolume.Disabled")));
            this.radioStartVolume.Hover = ((System.Drawing.Image) (resources.GetObject("radioStartVolume.Hover")));
            this.radioStartVolume.Image = ((System.Drawing.Image) (resources.GetObject("radioStartVolume.Image")));
            this.radioStartVolume.Location = new System.Drawing.Point(11, 16);
            this.radioStartVolume.Name = "radioStartVolume";
            this.radioStartVolume.Normal = ((System.Drawing.Image) (resources.GetObject("radioStartVolume.Normal")));
            this.radioStartVolume.Selected = ((System.Drawing.Image) (resources.GetObject("radioStartVolume.Selected")));
            this.radioStartVolume.Size = new System.Drawing.Size(24, 24);
            this.radioStartVolume.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioStartVolume.Style = Quasario.Common.Driver.C4Style.Radio;
            this.radioStartVolume.TabIndex = 76;
            this.radioStartVolume.Tag = "START_VOLUME";
            this.radioStartVolume.UseVisualStyleBackColor = false;
            this.radioStartVolume.Click += new System.EventHandler(this.radioStartVolume_Click);
            this.radioStartVolume.CheckedChanged +=
                new System.EventHandler(this.radioStartVolume_CheckedChanged);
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
            this.radioPulseVolume.Depress = ((System.Drawing.Image) (resources.GetObject("radioPulseVolume.Depress")));
            this.radioPulseVolume.Disabled = ((System.Drawing.Image) (resources.GetObject("radioPulseVolume.Disabled")));
            this.radioPulseVolume.Hover = ((System.Drawing.Image) (resources.GetObject("radioPulseVolume.Hover")));
            this.radioPulseVolume.Image = ((System.Drawing.Image) (resources.GetObject("radioPulseVolume.Image")));
            this.radioPulseVolume.Location = new System.Drawing.Point(3, 48);
            this.radioPulseVolume.Name = "radioPulseVolume";
            this.radioPulseVolume.Normal = ((System.Drawing.Image) (resources.GetObject("radioPulseVolume.Normal")));
            this.radioPulseVolume.Selected = ((System.Drawing.Image)
                                              (resources.GetObject("radioPulseVolume.Selected")));
            this.radioPulseVolume.Size = new System.Drawing.Size(24, 24);
            this.radioPulseVolume.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioPulseVolume.Style = Quasario.Common.Driver.C4Style.Radio;
            this.radioPulseVolume.TabIndex = 75;
            this.radioPulseVolume.Tag = "PULSE_VOLUME";
            this.radioPulseVolume.UseVisualStyleBackColor = false;
            this.radioPulseVolume.Click += new System.EventHandler(this.radioPulseVolume_Click);
            this.radioPulseVolume.CheckedChanged +=
                new System.EventHandler(this.radioPulseVolume_CheckedChanged);
            // 
            // radioStopVolume
            // 
            this.radioStopVolume.BackColor = System.Drawing.Color.Transparent;
            this.radioStopVolume.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioStopVolume.Depress = ((System.Drawing.Image) (resources.GetObject("radioStopVolume.Depress")));
            this.radioStopVolume.Disabled = ((System.Drawing.Image) (resources.GetObject("radioStopVolume.Disabled")));
            this.radioStopVolume.Hover = ((System.Drawing.Image) (resources.GetObject("radioStopVolume.Hover")));
            this.radioStopVolume.Image = ((System.Drawing.Image) (resources.GetObject("radioStopVolume.Image")));
            this.radioStopVolume.Location = new System.Drawing.Point(3, 23);
            this.radioStopVolume.Name = "radioStopVolume";
            this.radioStopVolume.Normal = ((System.Drawing.Image) (resources.GetObject("radioStopVolume.Normal")));
            this.radioStopVolume.Selected = ((System.Drawing.Image)
                                             (resources.GetObject("radioStopVolume.Selected")));
            this.radioStopVolume.Size = new System.Drawing.Size(24, 24);
            this.radioStopVolume.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioStopVolume.Style = Quasario.Common.Driver.C4Style.Radio;
            this.radioStopVolume.TabIndex = 74;
            this.radioStopVolume.Tag = "STOP_VOLUME";
            this.radioStopVolume.UseVisualStyleBackColor = false;
            this.radioStopVolume.Click += new System.EventHandler(this.radioStopVolume_Click);
            this.radioStopVolume.CheckedChanged +=
                new System.EventHandler(this.radioStopVolume_CheckedChanged);
            // 
            // panelSetVol
            // 
            this.panelSetVol.Controls.Add(this.lblSet);
            this.panelSetVol.Controls.Add(this.radioSetVolume);
            this.panelSetVol.Controls.Add(this.numericVolume);
            this.panelSetVol.Location = new System.Drawing.Point(153, 40);
            this.panelSetVol.Name = "panelSetVol";
            this.panelSetVol.Size = new System.Drawing.Size(124, 24);
            this.panelSetVol.TabIndex = 79;
            // 
            // lblSet
            // 
            this.lblSet.AutoSize = true;
            this.lblSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                                                       System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblSet.Location = new System.Drawing.Point(36, 3);
            this.lblSet.Name = "lblSet";
            this.lblSet.Size = new System.Drawing.Size(26, 13);
            this.lblSet.TabIndex = 75;
            this.lblSet.Text = "Set";
            // 
            // radioSetVolume
            // 
            this.radioSetVolume.BackColor = System.Drawing.Color.Transparent;
            this.radioSetVolume.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioSetVolume.Depress = ((System.Drawing.Image) (resources.GetObject("radioSetVolume.Depress")));
            this.radioSetVolume.Disabled = ((System.Drawing.Image) (resources.GetObject("radioSetVolume.Disabled")));
            this.radioSetVolume.Hover = ((System.Drawing.Image) (resources.GetObject("radioSetVolume.Hover")));
            this.radioSetVolume.Image = ((System.Drawing.Image) (resources.GetObject("radioSetVolume.Image")));
            this.radioSetVolume.Location = new System.Drawing.Point(4, -1);
            this.radioSetVolume.Name = "radioSetVolume";
            this.radioSetVolume.Normal = ((System.Drawing.Image) (resources.GetObject("radioSetVolume.Normal")));
            this.radioSetVolume.Selected = ((System.Drawing.Image) (resources.GetObject("radioSetVolume.Selected")));
            this.radioSetVolume.Size = new System.Drawing.Size(24, 24);
            this.radioSetVolume.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioSetVolume.Style = Quasario.Common.Driver.C4Style.Radio;
            this.radioSetVolume.TabIndex = 74;
            this.radioSetVolume.Tag = "SET_VOLUME";
            this.radioSetVolume.UseVisualStyleBackColor = false;
            this.radioSetVolume.Click += new System.EventHandler(this.radioSetVolume_Click);
            this.radioSetVolume.CheckedChanged +=
                new System.EventHandler(this.radioSetVolume_CheckedChanged);
            // 
            // numericVolume
            // 
            this.numericVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                                                              System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.numericVolume.Location = new System.Drawing.Point(62, 1);
            this.numericVolume.Name = "numericVolume";
            this.numericVolume.Size = new System.Drawing.Size(54, 20);
            this.numericVolume.TabIndex = 73;
            this.numericVolume.ValueChanged += new System.EventHandler(this.numericVolume_ValueChanged);
            // 
            // volumeDown
            // 
            this.volumeDown.BackColor = System.Drawing.Color.Transparent;
            this.volumeDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.volumeDown.Depress = ((System.Drawing.Image) (resources.GetObject("volumeDown.Depress")));
            this.volumeDown.Disabled = ((System.Drawing.Image) (resources.GetObject("volumeDown.Disabled")));
            this.volumeDown.Hover = ((System.Drawing.Image) (resources.GetObject("volumeDown.Hover")));
            this.volumeDown.Image = ((System.Drawing.Image) (resources.GetObject("volumeDown.Image")));
            this.volumeDown.Location = new System.Drawing.Point(109, 62);
            this.volumeDown.Name = "volumeDown";
            this.volumeDown.Normal = ((System.Drawing.Image) (resources.GetObject("volumeDown.Normal")));
            this.volumeDown.Selected = ((System.Drawing.Image) (resources.GetObject("volumeDown.Selected")));
            this.volumeDown.Size = new System.Drawing.Size(24, 24);
            this.volumeDown.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.volumeDown.Style = Quasario.Common.Driver.C4Style.Button;
            this.volumeDown.TabIndex = 33;
            this.volumeDown.UseVisualStyleBackColor = false;
            this.volumeDown.Click += new System.EventHandler(this.volumeDown_Click);
            this.volumeDown.CheckedChanged += new System.EventHandler(this.volumeDown_CheckedChanged);
            // 
            // volumeUp
            // 
            this.volumeUp.BackColor = System.Drawing.Color.Transparent;
            this.volumeUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.volumeUp.Depress = ((System.Drawing.Image) (resources.GetObject("volumeUp.Depress")));
            this.volumeUp.Disabled = ((System.Drawing.Image) (resources.GetObject("volumeUp.Disabled")));
            this.volumeUp.Hover = ((System.Drawing.Image) (resources.GetObject("volumeUp.Hover")));
            this.volumeUp.Image = ((System.Drawing.Image) (resources.GetObject("volumeUp.Image")));
            this.volumeUp.Location = new System.Drawing.Point(109, 14);
            this.volumeUp.Name = "volumeUp";
            this.volumeUp.Normal = ((System.Drawing.Image) (resources.GetObject("volumeUp.Normal")));
            this.volumeUp.Selected = ((System.Drawing.Image) (resources.GetObject("volumeUp.Selected")));
            this.volumeUp.Size = new System.Drawing.Size(24, 24);
            this.volumeUp.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.volumeUp.Style = Quasario.Common.Driver.C4Style.Button;
            this.volumeUp.TabIndex = 32;
            this.volumeUp.UseVisualStyleBackColor = false;
            this.volumeUp.Click += new System.EventHandler(this.volumeUp_Click);
            this.volumeUp.CheckedChanged += new System.EventHandler(this.volumeUp_CheckedChanged);
            // 
            // pictureVol
            // 
            this.pictureVol.BackColor = System.Drawing.Color.White;
            this.pictureVol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                                                           System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.pictureVol.Image = ((System.Drawing.Image) (resources.GetObject("pictureVol.Image")));
            this.pictureVol.Location = new System.Drawing.Point(66, 18);
            this.pictureVol.Name = "pictureVol";
            this.pictureVol.Size = new System.Drawing.Size(72, 64);
            this.pictureVol.TabIndex = 31;
            this.pictureVol.TabStop = false;
            // 
            // CommandsControl
            // 
            this.Controls.Add(this.grpVolume);
            this.Controls.Add(this.grpOutput);
            this.Controls.Add(this.grpMuteBox);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(344, 240);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            this.grpMuteBox.ResumeLayout(false);
            this.grpMuteBox.PerformLayout();
            this.grpOutput.ResumeLayout(false);
            this.grpVolume.ResumeLayout(false);
            this.grpVolume.PerformLayout();
            this.panelVolCh.ResumeLayout(false);
            this.panelSetVol.ResumeLayout(false);
            this.panelSetVol.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.numericVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureVol)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// When no handler is attached to CodeItemChanged, the command is built but nothing is
        /// sent.
        /// </summary>
        private void Send(DriverCommand command)
        {
            if (CodeItemChanged != null)
            {
                CodeItemChanged(CodeItemType.Command, command.RawDescription, command.Data);
            }
        }
        /// <summary>
        /// Always sends MUTE_TOGGLE, id 8, for the current output, whatever the mute combo shows.
        /// </summary>
        private void radioToggleMute_CheckedChanged(object sender, EventArgs e)
        {
            DriverCommand command = null;
            string notifyText;

            // Assumes an output is selected; Load selects the first one before any handler can
            // run.
            OutputSelection selection = (OutputSelection)listOutputs.SelectedItem;
            notifyText = string.Format("Toggle Mute on Speaker Point->{0}", listOutputs.Text);
            command = new DriverCommand(8, "MUTE_TOGGLE", notifyText);
            command.AddStaticParameter("OUTPUT", "INTEGER", selection.id.ToString());
         
            Send(command);
        }

        private void radioSetMute_CheckedChanged(object sender, EventArgs e)
        {

            DriverCommand command = null;
            string notifyText;

            OutputSelection selection = (OutputSelection)listOutputs.SelectedItem;
            notifyText = string.Format("Set Mute on Speaker Point->{0} to {1}", listOutputs.Text, comboMute.SelectedIndex == 0 ?"ON":"OFF");
            // Index 0 is the "On" item, so it gives MUTE_ON with id 10; "Off" at index 1 gives
            // MUTE_OFF with id 9.
            if (comboMute.SelectedIndex == 0)
            {
                command = new DriverCommand(10, "MUTE_ON", notifyText);
                command.AddStaticParameter("OUTPUT", "INTEGER", selection.id.ToString());
            }
            else
            {
                command = new DriverCommand(9, "MUTE_OFF", notifyText);
                command.AddStaticParameter("OUTPUT", "INTEGER", selection.id.ToString());
            }
           
            Send(command);
        }

        /// <summary>
        /// Changing the On/Off choice switches the panel to set mode and sends the matching mute
        /// command at once.
        /// </summary>
        private void comboMute_SelectedIndexChanged(object sender, EventArgs e)
        {
        
            radioToggleMute.Checked = false;
            radioSetMute.Checked = true;
            radioSetMute_CheckedChanged(sender,e);
        }

        /// <summary>
        /// Fills the output list with two entries, 4000 "Speaker" and 4001 "Stereo", whose ids go
        /// out as the OUTPUT parameter.
        /// </summary>
        private void CommandsControl_Load(object sender, EventArgs e)
        {
            listOutputs.ResetText();
            OutputSelection container = new OutputSelection(4000, "Speaker", null);
                listOutputs.Items.Add(container);
                listOutputs.SelectedItem = container;
               
                container = new OutputSelection(4001, "Stereo", null);
                listOutputs.Items.Add(container);
            // Outputs are selected before the mute combo is set, because setting comboMute's index
            // raises SelectedIndexChanged, and that path casts listOutputs.SelectedItem to build a
            // set-mute command.
            listOutputs.SelectedIndex = 0;
            // Index 0 ("On") means the first mute command produced this way is MUTE_ON for the
            // Speaker output.
            comboMute.SelectedIndex = 0;    
        }

        /// <summary>
        /// Click and CheckedChanged both lead to the same send, so a click also sends the command.
        /// </summary>
        private void radioSetMute_Click(object sender, EventArgs e)
        {
            radioSetMute_CheckedChanged(sender,e);
        }

        private void radioToggleMute_Click(object sender, EventArgs e)
        {
            radioToggleMute_CheckedChanged(sender,e);
        }
        #region SetVolumeControl

        /// <summary>
        /// Any change to the level checks only the Set radio and sends SET_VOLUME_LEVEL, id 7, with
        /// the output and the level.
        /// </summary>
        private void numericVolume_ValueChanged(object sender, EventArgs e)
        {
            radioStartVolume.Checked = false;
            radioStopVolume.Checked = false;
            radioPulseVolume.Checked = false;
            radioSetVolume.Checked = true;

            DriverCommand command = null;
            string notifyText;

            OutputSelection selection = (OutputSelection)listOutputs.SelectedItem;
            notifyText = string.Format("Set volume on Speaker Point->{0} to {1}", listOutputs.Text, numericVolume.Value.ToString());
            command = new DriverCommand(7, "SET_VOLUME_LEVEL",
                                        notifyText);
            command.AddStaticParameter("OUTPUT", "INTEGER", selection.id.ToString());

            // The decimal value is sent as its text; with the NumericUpDown default range of 0 to
            // 100, a value of 35 goes out as LEVEL "35".
            command.AddStaticParameter("LEVEL", "INTEGER", numericVolume.Value.ToString());
            Send(command);
        }

        /// <summary>
        /// Checking the Set radio resends the level that is already in numericVolume.
        /// </summary>
        private void radioSetVolume_CheckedChanged(object sender, EventArgs e)
        {
            numericVolume_ValueChanged(sender, e);
        }

        #endregion SetVolumeControl

        #region VolumeControl
        /// <summary>
        /// Records vc as the last command and combines it with lastVolumeDirection to pick the
        /// command id. For example, Pulse with direction Down gives PULSE_VOL_DOWN, id 6.
        /// </summary>
        private void radioVolumeChanged(object sender, EventArgs e, VolumeCommands vc)
        {
            DriverCommand command = null;
            string notifyText = "";
            OutputSelection selection = (OutputSelection)listOutputs.SelectedItem;

            // Stored before the switch so that later Up or Down presses reuse this action.
            lastVolumeCommand = vc;
            switch (vc)
            {
                
                case VolumeCommands.Start:
                    switch (lastVolumeDirection)
                    {
                        case VolumeDirections.Up:
                            notifyText = string.Format("Start increasing volume on Speaker Point->{0}", listOutputs.Text);
                            command = new DriverCommand(1, "START_VOL_UP", notifyText);
                            break;
                        case VolumeDirections.Down:
                            notifyText = string.Format("Start decreasing volume on Speaker Point->{0}", listOutputs.Text);
                            command = new DriverCommand(3, "START_VOL_DOWN", notifyText);
                            break;
                    }
                    break;
                case VolumeCommands.Stop:
                    switch (lastVolumeDirection)
                    {
                        case VolumeDirections.Up:
                            notifyText = string.Format("Stop increasing volume on Speaker Point->{0}", listOutputs.Text);
                            command = new DriverCommand(2, "STOP_VOL_UP",notifyText);
                            break;
                        case VolumeDirections.Down:
                            notifyText = string.Format("Stop deccreasing volume on Speaker Point->{0}", listOutputs.Text);
                            command = new DriverCommand(4, "STOP_VOL_DOWN", notifyText);
                            break;
                    }
                    break;

                case VolumeCommands.Pulse:
                    switch (lastVolumeDirection)
                    {
                        case VolumeDirections.Up:
                            notifyText = string.Format("Pulse Volume Up on Speaker Point->{0}", listOutputs.Text);
                            command = new DriverCommand(5, "PULSE_VOL_UP", notifyText);
                            break;
                        case VolumeDirections.Down:
                            notifyText = string.Format("Pulse Volume Down on Speaker Point->{0}", listOutputs.Text);
                            command = new DriverCommand(6, "PULSE_VOL_DOWN", notifyText);
                            break;
                    }
                    break;
                // A value outside the three enum members returns without sending anything.
                default:
                    return;
            }
            // Every one of the six volume commands gets only the OUTPUT parameter, with no level.
            command.AddStaticParameter("OUTPUT", "INTEGER", selection.id.ToString()); 
            Send(command);
        }

        /// <summary>
        /// Checks only the Start radio, clearing the others by hand, then sends the Start command
        /// for the current direction.
        /// </summary>
        private void radioStartVolume_CheckedChanged(object sender, EventArgs e)
        {
            radioStartVolume.Checked = true;
            radioStopVolume.Checked = false;
            radioPulseVolume.Checked = false;
            radioSetVolume.Checked = false;
            radioVolumeChanged(sender, e, VolumeCommands.Start);
        }

        private void radioStopVolume_CheckedChanged(object sender, EventArgs e)
        {
            radioStartVolume.Checked = false;
            radioStopVolume.Checked = true;
            radioPulseVolume.Checked = false;
            radioSetVolume.Checked = false;
            radioVolumeChanged(sender, e, VolumeCommands.Stop);
        }

        private void radioPulseVolume_CheckedChanged(object sender, EventArgs e)
        {
            radioStartVolume.Checked = false;
            radioStopVolume.Checked = false;
            radioPulseVolume.Checked = true;
            radioSetVolume.Checked = false;
            radioVolumeChanged(sender, e, VolumeCommands.Pulse);
        }

       
        /// <summary>
        /// Clears all four radios and checks the one for lastVolumeCommand again, so the panel
        /// shows which action is being resent in the Up direction.
        /// </summary>
        private void volumeUp_CheckedChanged(object sender, EventArgs e)
        {
              radioStartVolume.Checked = false;
            radioStopVolume.Checked = false;
            radioPulseVolume.Checked = false;
            radioSetVolume.Checked = false;

            switch (lastVolumeCommand)
            { 
                case VolumeCommands.Start:
                     radioStartVolume.Checked = true;
                        break;
                case VolumeCommands.Stop:
                      radioStopVolume.Checked = true;
                        break;
                case VolumeCommands.Pulse:
                   radioPulseVolume.Checked = true;
                        break;         
            }
            // The direction must be set before the call, because radioVolumeChanged reads it to
            // choose the Up command id.
            lastVolumeDirection = VolumeDirections.Up;
            radioVolumeChanged(sender,e, lastVolumeCommand);
        }

        /// <summary>
        /// Sets the direction to Down and resends the last Start, Stop or Pulse action as its Down
        /// form. For example, after Stop this sends STOP_VOL_DOWN, id 4.
        /// </summary>
        private void volumeDown_CheckedChanged(object sender, EventArgs e)
        {
            lastVolumeDirection = VolumeDirections.Down;
            radioVolumeChanged(sender,e, lastVolumeCommand);
        }
        /// <summary>
        /// Each Click handler forwards to the matching CheckedChanged handler, so a click sends the
        /// command even when the checked state does not change.
        /// </summary>
        private void radioStartVolume_Click(object sender, EventArgs e)
        {
            radioStartVolume_CheckedChanged(sender,e);
        }

        private void radioStopVolume_Click(object sender, EventArgs e)
        {
            radioStopVolume_CheckedChanged(sender,e);
        }

        private void radioPulseVolume_Click(object sender, EventArgs e)
        {
            radioPulseVolume_CheckedChanged(sender,e);
        }

        private void volumeUp_Click(object sender, EventArgs e)
        {
             volumeUp_CheckedChanged(sender,e);
        }

        private void volumeDown_Click(object sender, EventArgs e)
        {
            volumeDown_CheckedChanged(sender,e);
        }

        /// <summary>
        /// Goes straight to the value-changed path, which checks the Set radio and sends the
        /// current level.
        /// </summary>
        private void radioSetVolume_Click(object sender, EventArgs e)
        {
            numericVolume_ValueChanged(sender,e);
        }
        #endregion VolumeControl
    }
}
