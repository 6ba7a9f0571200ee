/*
 * Provides a Windows Forms panel that drives blinds through a Driver object, with open, close,
 * stop and toggle buttons, press-and-hold ramp buttons, a target-level box and a preset list. The
 * driver raises UpdateDisplay, and this control handles it by redrawing button states, the target
 * range and a current-level caption, moving onto the UI thread first if needed. User actions go
 * the other way: they assign the driver's level_target or call Stop, Toggle or PresetActivate. The
 * m_DoingInitialLoad flag suppresses those outgoing actions while the constructor and Load handler
 * fill in the controls. A timer debounces edits to the target level so that only the value left
 * after a pause is applied.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common.Driver;
using Quasario.Common;

namespace blind
{
	/// <summary>
	/// Summary description for ControlControl.
	/// </summary>
	public class ControlControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Milliseconds of quiet after the last edit to the target-level box before its value is
		/// applied; each edit sets the timer to this, replacing its designer interval of 3000.
		/// </summary>
		const int s_LevelTargetTimerInterval = 750;

        // System management stuff
		private System.ComponentModel.IContainer components;

		// Icons used in the blind driver app
        private System.Windows.Forms.ImageList imageDimmer;
        /// <summary>
        /// Set once in the constructor; every command and state read goes through it, and its
        /// UpdateDisplay event is subscribed in the constructor and removed in Dispose.
        /// </summary>
        private readonly Driver m_driver;

		#region Referenced Control Variables
        private Quasario.Common.Driver.C4Button buttonStop;
        private Quasario.Common.Driver.C4Button buttonToggle;
        private Quasario.Common.Driver.C4Button buttonClose;
        private Quasario.Common.Driver.C4Button buttonRampClose;
        private Quasario.Common.Driver.C4Button buttonRampOpen;
        private Label labelOpen;
        private Label labelClose;
        private Label labelToggle;
        private Label labelStop;
        private Label labelBlinds;
        private Label labelRampDown;
        private Label labelRampOpen;
        private NumericUpDown numericUpDownLevelTarget;
        private Timer timerLevelTargetSet;
        private Label labelLevelTarget;
        private Label labelCurrentLevel;
        private Quasario.Common.Driver.C4Button buttonOpen;
        private ComboBox presetComboBox;
        private Label labelPresetSelect;
        private Label CurrentLevel;
        private Label labelCurrentLevelData;
        private GroupBox groupboxCurrentLevel;
		#endregion

		/// <summary>
		/// True while controls are filled in by code; the click, selection and level-target
		/// handlers check it so that setup does not send commands.
		/// </summary>
		private bool m_DoingInitialLoad;

		#region Public Methods
        public ControlControl(Driver driver)
		{
			// Tells the routines that we are starting up and to not handle any
			// control changes automatically.  We want to do some special stuff
			m_DoingInitialLoad = true;

			// Required
			InitializeComponent();

			//Done doing initial load
			m_DoingInitialLoad = false;

			m_driver = driver;
			// Subscribing before GetBlindSetup and GetBlindState lets any UpdateDisplay raised by
			// those requests reach this control.
			m_driver.UpdateDisplay += new UpdateDisplayHandler (this.UpdateControlControlDisplay);

            // Set timer to non-enabled on startup.  Only change after timeout
			// will send a command to C4
			timerLevelTargetSet.Enabled = false;
			timerLevelTargetSet.Stop();

			//Get the current Preset and Level Setup
			m_driver.GetBlindSetup();

			//Get the current Preset and Level State
			m_driver.GetBlindState();
		}
		#endregion

		#region System Management Functions
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Removing a freshly built delegate works because delegates compare equal by target
			// and method; without this the driver's event would still hold this control and invoke
			// it after disposal.
			m_driver.UpdateDisplay -= new UpdateDisplayHandler (this.UpdateControlControlDisplay);

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlControl));
			this.imageDimmer = new System.Windows.Forms.ImageList(this.components);
			this.buttonStop = new Quasario.Common.Driver.C4Button();
			this.buttonToggle = new Quasario.Common.Driver.C4Button();
			this.buttonClose = new Quasario.Common.Driver.C4Button();
			this.buttonOpen = new Quasario.Common.Driver.C4Button();
			this.labelOpen = new System.Windows.Forms.Label();
			this.labelClose = new System.Windows.Forms.Label();
			this.labelToggle = new System.Windows.Forms.Label();
			this.labelStop = new System.Windows.Forms.Label();
			this.labelBlinds = new System.Windows.Forms.Label();
			this.labelRampDown = new System.Windows.Forms.Label();
			this.buttonRampClose = new Quasario.Common.Driver.C4Button();
			this.labelRampOpen = new System.Windows.Forms.Label();
			this.buttonRampOpen = new Quasario.Common.Driver.C4Button();
			this.numericUpDownLevelTarget = new System.Windows.Forms.NumericUpDown();
			this.labelLevelTarget = new System.Windows.Forms.Label();
			this.labelCurrentLevel = new System.Windows.Forms.Label();
			this.timerLevelTargetSet = new System.Windows.Forms.Timer(this.components);
			this.presetComboBox = new System.Windows.Forms.ComboBox();
			this.labelPresetSelect = new System.Windows.Forms.Label();
			this.CurrentLevel = new System.Windows.Forms.Label();
			this.labelCurrentLevelData = new System.Windows.Forms.Label();
			this.groupboxCurrentLevel = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevelTarget)).BeginInit();
			this.groupboxCurrentLevel.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageDimmer
			// 
			this.imageDimmer.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageDimmer.ImageStream")));
			this.imageDimmer.TransparentColor = System.Drawing.Color.Transparent;
			this.imageDimmer.Images.SetKeyName(0, "");
			// 
			// buttonStop
			// 
			this.buttonStop.BackColor = System.Drawing.Color.Transparent;
			this.buttonStop.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonStop.Depress = ((System.Drawing.Image)(resources.GetObject("buttonStop.Depress")));
			this.buttonStop.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonStop.Disabled")));
			this.buttonStop.Hover = ((System.Drawing.Image)(resources.GetObject("buttonStop.Hover")));
			this.buttonStop.Location = new System.Drawing.Point(93, 52);
			this.buttonStop.Name = "buttonStop";
			this.buttonStop.Normal = ((System.Drawing.Image)(resources.GetObject("buttonStop.Normal")));
			this.buttonStop.Selected = ((System.Drawing.Image)(resources.GetObject("buttonStop.Selected")));
			this.buttonStop.Size = new System.Drawing.Size(48, 48);
			this.buttonStop.State = Quasario.Common.Driver.C4ButtonState.DISABLED;
			this.buttonStop.Style = Quasario.Common.Driver.C4Style.PUSH;
			this.buttonStop.TabIndex = 21;
			this.buttonStop.UseVisualStyleBackColor = false;
			this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
			// 
			// buttonToggle
			// 
			this.buttonToggle.BackColor = System.Drawing.Color.Transparent;
			this.buttonToggle.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonToggle.Depress = ((System.Drawing.Image)(resources.GetObject("buttonToggle.Depress")));
			this.buttonToggle.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonToggle.Disabled")));
			this.buttonToggle.Hover = ((System.Drawing.Image)(resources.GetObject("buttonToggle.Hover")));
			this.buttonToggle.Location = new System.Drawing.Point(232, 52);
			this.buttonToggle.Name = "buttonToggle";
			this.buttonToggle.Normal = ((System.Drawing.Image)(resources.GetObject("buttonToggle.Normal")));
			this.buttonToggle.Selected = ((System.Drawing.Image)(resources.GetObject("buttonToggle.Selected")));
			this.buttonToggle.Size = new System.Drawing.Size(48, 48);
			this.buttonToggle.State = Quasario.Common.Driver.C4ButtonState.DISABLED;
			this.buttonToggle.Style = Quasario.Common.Driver.C4Style.PUSH;
			this.buttonToggle.TabIndex = 20;
			this.buttonToggle.UseVisualStyleBackColor = false;
			this.buttonToggle.Click += new System.EventHandler(this.buttonToggle_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.BackColor = System.Drawing.Color.Transparent;
			this.buttonClose.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonClose.Depress = ((System.Drawing.Image)(resources.GetObject("buttonClose.Depress")));
			this.buttonClose.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonClose.Disabled")));
			this.buttonClose.Hover = ((System.Drawing.Image)(resources.GetObject("buttonClose.Hover")));
			this.buttonClose.Location = new System.Drawing.Point(159, 52);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Normal = ((System.Drawing.Image)(resources.GetObject("buttonClose.Normal")));
			this.buttonClose.Selected = ((System.Drawing.Image)(resources.GetObject("buttonClose.Selected")));
			this.buttonClose.Size = new System.Drawing.Size(48, 48);
			this.buttonClose.State = Quasario.Common.Driver.C4ButtonState.DISABLED;
			this.buttonClose.Style = Quasario.Common.Driver.C4Style.PUSH;
			this.buttonClose.TabIndex = 19;
			this.buttonClose.UseVisualStyleBackColor = false;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonOpen
			// 
			this.buttonOpen.BackColor = System.Drawing.Color.Transparent;
			this.buttonOpen.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonOpen.Depress = ((System.Drawing.Image)(resources.GetObject("buttonOpen.Depress")));
			this.buttonOpen.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonOpen.Disabled")));
			this.buttonOpen.Hover = ((System.Drawing.Image)(resources.GetObject("buttonOpen.Hover")));
			this.buttonOpen.Location = new System.Drawing.Point(27, 52);
			this.buttonOpen.Name = "buttonOpen";
			this.buttonOpen.Normal = ((System.Drawing.Image)(resources.GetObject("buttonOpen.Normal")));
			this.buttonOpen.Selected = ((System.Drawing.Image)(resources.GetObject("buttonOpen.Selected")));
			this.buttonOpen.Size = new System.Drawing.Size(48, 48);
			this.buttonOpen.State = Quasario.Common.Driver.C4ButtonState.DISABLED;
			this.buttonOpen.Style = Quasario.Common.Driver.C4Style.PUSH;
			this.buttonOpen.TabIndex = 18;
			this.buttonOpen.UseVisualStyleBackColor = false;
			this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
			// 
			// labelOpen
			// 
			this.labelOpen.BackColor = System.Drawing.Color.Transparent;
			this.labelOpen.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelOpen.Location = new System.Drawing.Point(32, 100);
			this.labelOpen.Name = "labelOpen";
			this.labelOpen.Size = new System.Drawing.Size(43, 24);
			this.labelOpen.TabIndex = 22;
			this.labelOpen.Text = "Open";
			// 
			// labelClose
			// 
			this.labelClose.BackColor = System.Drawing.Color.Transparent;
			this.labelClose.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelClose.Location = new System.Drawing.Point(161, 100);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(48, 24);
			this.labelClose.TabIndex = 23;
			this.labelClose.Text = "Close";
			// 
			// labelToggle
			// 
			this.labelToggle.BackColor = System.Drawing.Color.Transparent;
			this.labelToggle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelToggle.Location = new System.Drawing.Point(231, 100);
			this.labelToggle.Name = "labelToggle";
			this.labelToggle.Size = new System.Drawing.Size(56, 24);
			this.labelToggle.TabIndex = 24;
			this.labelToggle.Text = "Toggle";
			// 
			// labelStop
			// 
			this.labelStop.BackColor = System.Drawing.Color.Transparent;
			this.labelStop.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelStop.Location = new System.Drawing.Point(99, 100);
			this.labelStop.Name = "labelStop";
			this.labelStop.Size = new System.Drawing.Size(40, 24);
			this.labelStop.TabIndex = 25;
			this.labelStop.Text = "Stop";
			// 
			// labelBlinds
			// 
			this.labelBlinds.BackColor = System.Drawing.Color.Transparent;
			this.labelBlinds.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelBlinds.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelBlinds.Location = new System.Drawing.Point(265, 0);
			this.labelBlinds.Name = "labelBlinds";
			this.labelBlinds.Size = new System.Drawing.Size(56, 24);
			this.labelBlinds.TabIndex = 26;
			this.labelBlinds.Text = "Blinds";
			this.labelBlinds.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelRampDown
			// 
			this.labelRampDown.BackColor = System.Drawing.Color.Transparent;
			this.labelRampDown.Cursor = System.Windows.Forms.Cursors.Default;
			this.labelRampDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelRampDown.Location = new System.Drawing.Point(140, 176);
			this.labelRampDown.Name = "labelRampDown";
			this.labelRampDown.Size = new System.Drawing.Size(99, 24);
			this.labelRampDown.TabIndex = 28;
			this.labelRampDown.Text = "Ramp Close";
			// 
			// buttonRampClose
			// 
			this.buttonRampClose.BackColor = System.Drawing.Color.Transparent;
			this.buttonRampClose.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRampClose.Depress = ((System.Drawing.Image)(resources.GetObject("buttonRampClose.Depress")));
			this.buttonRampClose.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonRampClose.Disabled")));
			this.buttonRampClose.Hover = ((System.Drawing.Image)(resources.GetObject("buttonRampClose.Hover")));
			this.buttonRampClose.Location = new System.Drawing.Point(159, 128);
			this.buttonRampClose.Name = "buttonRampClose";
			this.buttonRampClose.Normal = ((System.Drawing.Image)(resources.GetObject("buttonRampClose.Normal")));
			this.buttonRampClose.Selected = ((System.Drawing.Image)(resources.GetObject("buttonRampClose.Selected")));
			this.buttonRampClose.Size = new System.Drawing.Size(48, 48);
			this.buttonRampClose.State = Quasario.Common.Driver.C4ButtonState.DISABLED;
			this.buttonRampClose.Style = Quasario.Common.Driver.C4Style.PUSH;
			this.buttonRampClose.TabIndex = 27;
			this.buttonRampClose.UseVisualStyleBackColor = false;
			this.buttonRampClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonRampClose_Click);
			this.buttonRampClose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonRampClose_MouseUp);
			// 
			// labelRampOpen
			// 
			this.labelRampOpen.BackColor = System.Drawing.Color.Transparent;
			this.labelRampOpen.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelRampOpen.Location = new System.Drawing.Point(11, 176);
			this.labelRampOpen.Name = "labelRampOpen";
			this.labelRampOpen.Size = new System.Drawing.Size(83, 24);
			this.labelRampOpen.TabIndex = 30;
			this.labelRampOpen.Text = "Ramp Open";
			// 
			// buttonRampOpen
			// 
			this.buttonRampOpen.BackColor = System.Drawing.Color.Transparent;
			this.buttonRampOpen.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRampOpen.Depress = ((System.Drawing.Image)(resources.GetObject("buttonRampOpen.Depress")));
			this.buttonRampOpen.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonRampOpen.Disabled")));
			this.buttonRampOpen.Hover = ((System.Drawing.Image)(resources.GetObject("buttonRampOpen.Hover")));
			this.buttonRampOpen.Location = new System.Drawing.Point(27, 128);
			this.buttonRampOpen.Name = "buttonRampOpen";
			this.buttonRampOpen.Normal = ((System.Drawing.Image)(resources.GetObject("buttonRampOpen.Normal")));
			this.buttonRampOpen.Selected = ((System.Drawing.Image)(resources.GetObject("buttonRampOpen.Selected")));
			this.buttonRampOpen.Size = new System.Drawing.Size(48, 48);
			this.buttonRampOpen.State = Quasario.Common.Driver.C4ButtonState.DISABLED;
			this.buttonRampOpen.Style = Quasario.Common.Driver.C4Style.PUSH;
			this.buttonRampOpen.TabIndex = 29;
			this.buttonRampOpen.UseVisualStyleBackColor = false;
			this.buttonRampOpen.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonRampOpen_Click);
			this.buttonRampOpen.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonRampOpen_MouseUp);
			// 
			// numericUpDownLevelTarget
			// 
			this.numericUpDownLevelTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numericUpDownLevelTarget.ForeColor = System.Drawing.SystemColors.GrayText;
			this.numericUpDownLevelTarget.Location = new System.Drawing.Point(544, 150);
			this.numericUpDownLevelTarget.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
			this.numericUpDownLevelTarget.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            0});
			this.numericUpDownLevelTarget.Name = "numericUpDownLevelTarget";
			this.numericUpDownLevelTarget.Size = new System.Drawing.Size(78, 22);
			this.numericUpDownLevelTarget.TabIndex = 46;
			this.numericUpDownLevelTarget.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDownLevelTarget.Value = new decimal(new int[] {
            70,
            0,
            0,
            0});
			this.numericUpDownLevelTarget.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownLevelTarget_KeyPress);
			this.numericUpDownLevelTarget.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownLevelTarget_MouseUp);
			// 
			// labelLevelTarget
			// 
			this.labelLevelTarget.BackColor = System.Drawing.Color.Transparent;
			this.labelLevelTarget.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelLevelTarget.Location = new System.Drawing.Point(541, 175);
			this.labelLevelTarget.Name = "labelLevelTarget";
			this.labelLevelTarget.Size = new System.Drawing.Size(89, 24);
			this.labelLevelTarget.TabIndex = 47;
			this.labelLevelTarget.Text = "Target Level";
			// 
			// labelCurrentLevel
			// 
			this.labelCurrentLevel.BackColor = System.Drawing.Color.Transparent;
			this.labelCurrentLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCurrentLevel.Location = new System.Drawing.Point(417, 100);
			this.labelCurrentLevel.Name = "labelCurrentLevel";
			this.labelCurrentLevel.Size = new System.Drawing.Size(95, 24);
			this.labelCurrentLevel.TabIndex = 49;
			this.labelCurrentLevel.Text = "Current Level";
			// 
			// timerLevelTargetSet
			// 
			this.timerLevelTargetSet.Interval = 3000;
			this.timerLevelTargetSet.Tick += new System.EventHandler(this.timerLevelTargetSet_Tick);
			// 
			// presetComboBox
			// 
			this.presetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.presetComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.presetComboBox.FormattingEnabled = true;
			this.presetComboBox.Location = new System.Drawing.Point(292, 151);
			this.presetComboBox.Name = "presetComboBox";
			this.presetComboBox.Size = new System.Drawing.Size(240, 21);
			this.presetComboBox.TabIndex = 60;
			this.presetComboBox.SelectedIndexChanged += new System.EventHandler(this.presetComboBox_SelectedIndexChanged);
			// 
			// labelPresetSelect
			// 
			this.labelPresetSelect.BackColor = System.Drawing.Color.Transparent;
			this.labelPresetSelect.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelPresetSelect.Location = new System.Drawing.Point(366, 176);
			this.labelPresetSelect.Name = "labelPresetSelect";
			this.labelPresetSelect.Size = new System.Drawing.Size(105, 24);
			this.labelPresetSelect.TabIndex = 61;
			this.labelPresetSelect.Text = "Activate Level";
			// 
			// CurrentLevel
			// 
			this.CurrentLevel.BackColor = System.Drawing.Color.Transparent;
			this.CurrentLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CurrentLevel.Location = new System.Drawing.Point(18, 18);
			this.CurrentLevel.Name = "CurrentLevel";
			this.CurrentLevel.Size = new System.Drawing.Size(56, 20);
			this.CurrentLevel.TabIndex = 48;
			this.CurrentLevel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelCurrentLevelData
			// 
			this.labelCurrentLevelData.BackColor = System.Drawing.Color.Transparent;
			this.labelCurrentLevelData.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCurrentLevelData.Location = new System.Drawing.Point(293, 57);
			this.labelCurrentLevelData.Name = "labelCurrentLevelData";
			this.labelCurrentLevelData.Size = new System.Drawing.Size(341, 33);
			this.labelCurrentLevelData.TabIndex = 13;
			this.labelCurrentLevelData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupboxCurrentLevel
			// 
			this.groupboxCurrentLevel.BackColor = System.Drawing.Color.Transparent;
			this.groupboxCurrentLevel.Controls.Add(this.CurrentLevel);
			this.groupboxCurrentLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupboxCurrentLevel.Location = new System.Drawing.Point(292, 52);
			this.groupboxCurrentLevel.Name = "groupboxCurrentLevel";
			this.groupboxCurrentLevel.Size = new System.Drawing.Size(342, 38);
			this.groupboxCurrentLevel.TabIndex = 50;
			this.groupboxCurrentLevel.TabStop = false;
			// 
			// ControlControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Controls.Add(this.labelCurrentLevelData);
			this.Controls.Add(this.labelPresetSelect);
			this.Controls.Add(this.groupboxCurrentLevel);
			this.Controls.Add(this.presetComboBox);
			this.Controls.Add(this.labelCurrentLevel);
			this.Controls.Add(this.labelLevelTarget);
			this.Controls.Add(this.numericUpDownLevelTarget);
			this.Controls.Add(this.labelRampOpen);
			this.Controls.Add(this.buttonRampOpen);
			this.Controls.Add(this.labelRampDown);
			this.Controls.Add(this.buttonRampClose);
			this.Controls.Add(this.labelBlinds);
			this.Controls.Add(this.labelStop);
			this.Controls.Add(this.labelToggle);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.labelOpen);
			this.Controls.Add(this.buttonStop);
			this.Controls.Add(this.buttonToggle);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonOpen);
			this.DoubleBuffered = true;
			this.Name = "ControlControl";
			this.Size = new System.Drawing.Size(655, 240);
			this.Load += new System.EventHandler(this.ControlControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevelTarget)).EndInit();
			this.groupboxCurrentLevel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Rebuilds button enablement, the target box range and value, and the current-level
		/// caption entirely from driver state, so it can run any number of times.
		/// </summary>
		private void UpdateControlControlDisplay ()
		{
			//If it's from another thread, jump to correct thread and call function again
			if(this.InvokeRequired) 
			{ 
				// Invoke is synchronous, so a background caller waits until the UI thread has run
				// the re-entered call.
				this.Invoke(new UpdateDisplayHandler(this.UpdateControlControlDisplay)); 
				return; 
			}

			// Change state of buttons if stop button can be pressed
			if (m_driver.CanStop)
			{
				buttonStop.Enabled = true;
			}
			else
			{
				buttonStop.Enabled = false;
			}

			// Changed state of target level if level_discrete_control is supported
			if (m_driver.HasLevelDiscreteControl)
			{
				numericUpDownLevelTarget.Enabled = true;
			}
			else
			{
				numericUpDownLevelTarget.Enabled = false;
			}

			// These bounds replace the designer's 40 to 120; for example level_closed 0,
			// level_open 100 and a secondary closed level of 20 give 0 to 120, and with no
			// secondary the maximum is 100.
			numericUpDownLevelTarget.Minimum = m_driver.level_closed;
			numericUpDownLevelTarget.Maximum = m_driver.level_open + (m_driver.has_level_closed_secondary ? m_driver.level_closed_secondary : 0);

			// Tries to set the numeric range to the new value.
			// If there is an error, nothing happens
			try
			{
			  // NumericUpDown throws when Value falls outside Minimum..Maximum, so the empty catch
			  // keeps the previously shown value.
			  numericUpDownLevelTarget.Value = m_driver.level_target;
			}
			catch
			{
			}

			// The caption starts as the numeric level and is replaced by a word when the level
			// equals one of the driver's sentinel values.
			String CurrentLevelDataText = "" + m_driver.level;

			if(m_driver.level == m_driver.level_unknown)
			{
				CurrentLevelDataText = "Unknown";
			}
			else if(m_driver.level == m_driver.level_group_various)
			{
				CurrentLevelDataText = "Various";
			}

			bool active = false;
			// Adds the name of each level whose raw value matches the current level; the first
			// match opens a parenthesis and later ones are comma-separated, so 50 matching Half
			// and Mid gives "50 (Half, Mid".
			for(int i = 0; i < m_driver.NumLevels; i++)
			{
				if(m_driver.level == m_driver.GetLevelRaw(i))
				{
					if(active)
					{
						CurrentLevelDataText += ", " + m_driver.GetLevelName(i);
					}
					else
					{
						CurrentLevelDataText += " (" + m_driver.GetLevelName(i);
					}
					active = true;
				}
			}
			int MaxChars = 28;
			// Truncation happens before the closing parenthesis is added, so a 35-character
			// caption becomes its first 28 characters plus "...)" and the bracket is never cut
			// off.
			if (CurrentLevelDataText.Length > MaxChars)
			{
				CurrentLevelDataText = CurrentLevelDataText.Substring(0, MaxChars) + "...";
			}

			if (active)
			{
				CurrentLevelDataText += ")";
			}

			labelCurrentLevelData.Text = CurrentLevelDataText;

			// The open controls are disabled only at exactly level_open, and the close controls
			// only at exactly level_closed; any other value, sentinels included, enables them.
			if(m_driver.level == m_driver.level_open)
			{
				buttonOpen.Enabled = false;
				buttonRampOpen.Enabled = false;
			}
			else
			{
				buttonOpen.Enabled = true;
				buttonRampOpen.Enabled = true;
			}

			if(m_driver.level == m_driver.level_closed)
			{
				buttonClose.Enabled = false;
				buttonRampClose.Enabled = false;
			}
			else
			{
				buttonClose.Enabled = true;
				buttonRampClose.Enabled = true;
			}
		}

		#region Event Handling
		/// <summary>
		/// Fetches setup and state again and fills the preset list while the guard is raised, so
		/// selecting the first item does not activate a preset.
		/// </summary>
		private void ControlControl_Load(object sender, System.EventArgs e)
		{
			// Tells the routines that we are starting up and to not handle any
			// control changes automatically.  We want to do some special stuff
			m_DoingInitialLoad = true;

			//Get the current Preset and Level Setup
			m_driver.GetBlindSetup();

			//Get the current Preset and Level State
			m_driver.GetBlindState();

			// Change state of buttons if stop button can be pressed
			if (!m_driver.CanStop)
			{
				buttonStop.Enabled = false;
			}

			//Create the presetCombobox list
			for(int i = 0; i < m_driver.NumLevels; i++)
			{
				// Items are added in driver level order, which lets
				// presetComboBox_SelectedIndexChanged pass the selected index straight to
				// GetLevelID.
				presetComboBox.Items.Add(m_driver.GetLevelName(i));

				//If the SelectedIndex is -1, then set it to 0. Otherwise leave it alone
				if (presetComboBox.SelectedIndex == -1)
				{
					// Only the first item triggers this, because SelectedIndex is no longer -1
					// after it.
					presetComboBox.SelectedIndex = 0;
				}
			}

			//Done doing initial load
			m_DoingInitialLoad = false;
		}

		private void buttonOpen_Click(object sender, System.EventArgs e)
		{
			if(!m_DoingInitialLoad)
			{
				// Checks the ramp-open button to show movement; only that button's MouseUp handler
				// unchecks it.
				buttonRampOpen.Checked = true;
				m_driver.level_target = m_driver.level_open;
			}
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			if(!m_DoingInitialLoad)
			{
				buttonRampClose.Checked = true;
				m_driver.level_target = m_driver.level_closed;
			}
		}

		private void buttonToggle_Click(object sender, System.EventArgs e)
		{
			m_driver.Toggle();
		}

		private void buttonStop_Click(object sender, System.EventArgs e)
		{
			m_driver.Stop();
		}

		/// <summary>
		/// Wired to MouseDown rather than Click: pressing sets the target to fully open and the
		/// matching MouseUp calls Stop, so the blind moves only while the button is held.
		/// </summary>
		private void buttonRampOpen_Click(object sender, System.EventArgs e)
		{
			if(!m_DoingInitialLoad)
			{
				m_driver.level_target = m_driver.level_open;
			}
		}

		private void buttonRampClose_Click(object sender, System.EventArgs e)
		{
			if(!m_DoingInitialLoad)
			{
				m_driver.level_target = m_driver.level_closed;
			}
		}

		/// <summary>
		/// Disabling the timer after applying the value makes it fire once per burst of edits,
		/// until HandleLevelTargetChange starts it again.
		/// </summary>
		private void timerLevelTargetSet_Tick(object sender, System.EventArgs e)
		{
			//sets level target to the value specified in the Level Target control
			m_driver.level_target = (int)numericUpDownLevelTarget.Value;

			// Turns off timer so that it only fires during active timeout period
			timerLevelTargetSet.Enabled = false;
		}

		/// <summary>
		/// Every key press or mouse release restarts a 750 ms countdown, so quickly changing the
		/// value from 60 to 65 applies only 65, once, 750 ms after the last change.
		/// </summary>
		private void HandleLevelTargetChange(NumericUpDown WhichControl, Timer WhichTimer)
		{
			//Resets Level Target Timer if a new value is put into the control
			if(!m_DoingInitialLoad)
			{
				// Changes the color of the text while the level target is changing
				WhichControl.ForeColor = System.Drawing.SystemColors.GrayText;

				WhichTimer.Enabled = true;
				// Stop followed by Start resets the elapsed time, so each call pushes the tick
				// back by a full interval.
				WhichTimer.Stop();
				WhichTimer.Interval = s_LevelTargetTimerInterval;
				WhichTimer.Start();
			}
		}

		private void numericUpDownLevelTarget_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			HandleLevelTargetChange(numericUpDownLevelTarget, timerLevelTargetSet);
		}

		private void numericUpDownLevelTarget_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			HandleLevelTargetChange(numericUpDownLevelTarget, timerLevelTargetSet);
		}

		private void buttonRampOpen_MouseUp(object sender, System.EventArgs e)
		{
			// Releasing a ramp button ends the press-and-hold move even if the press was ignored
			// during initial load.
			buttonRampOpen.Checked = false;
			m_driver.Stop();
		}

		private void buttonRampClose_MouseUp(object sender, System.EventArgs e)
		{
			buttonRampClose.Checked = false;
			m_driver.Stop();
		}
		#endregion

		private void presetComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_DoingInitialLoad)
			{
				// The index is turned into the driver's level id before activation.
				int index = presetComboBox.SelectedIndex;
				//For some reason C4 isn't reporting list IDs correctly in this driver.
				//To get around that, I do a second level of parsing on the values
				uint levelID = m_driver.GetLevelID(index);
				m_driver.PresetActivate(levelID);
			}
		}
	}
}
