/*
 * Builds the settings panel for a UI device driver's commands: backlight level, popup and status
 * messages, screen saver mode and timing, and navigator bookmarks. The constructor asks the driver
 * for its setup and subscribes to its UpdateDisplay event, and the Load handler then wraps each
 * group of controls in a command-info object around a ProxyCommand. Load registers each object in
 * the base class's m_AllCommandsInfo under the command name and under every Tag string its
 * controls carry. It also hides groups the device lacks and closes the gaps they leave.
 * m_InitializationComplete is set last; until then display updates run on the calling thread and
 * hidden groups may shrink the layout.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Client;
using Quasario.Common;

namespace uidevice
{
    /// <summary>
    /// Every input control's change, click or focus event goes to RenewDisplay, and the Tag on each
    /// control is the key under which Load registers its command-info object.
    /// </summary>
    public class CommandsControl : Quasario.Common.Driver.BaseCommandsControl
    {
        private System.ComponentModel.Container components = null;
        NumericUpDown numericUpDown_BacklightLevel;
        RadioButton radioButtonSetBacklight;
        Label labelSeconds;
        CheckBox checkBoxClearTimer;
        Label label2;
        RadioButton radioStatus;
        RadioButton radioPopup;
        GroupBox groupBoxBacklight;
        RadioButton radioClearStatus;
        RadioButton radioHidePopup;
        ComboBox textBoxMessage;
        TextBox textBoxImgURL;
        Label label3;
        CheckBox checkBoxOKButton;
        Label label4;

        /// <summary>
        /// The device driver that supplies capability flags and the bookmark list, and raises
        /// UpdateDisplay; it is set once in the constructor.
        /// </summary>
        readonly Driver m_driver;
        GroupBox gb_Popups;
        ComboBox cb_StatusMessage;
        NumericUpDown ud_ClearTime;
        Label label5;
        NumericUpDown ud_ImageWidth;
        CheckBox ck_StatusClearAfter;
        Label label6;
        NumericUpDown ud_StatusClearTime;
        /// <summary>
        /// One command-info object per command, created in CommandsControl_Load; until Load runs
        /// they are null.
        /// </summary>
        BaseCommandInfoNumericUpDown m_SetBacklightCommandInfo;
        CommandInfoPopupCommand m_ShowPopupCommandInfo;
        BaseCommandInfoSimple m_HidePopupCommandInfo;
        CommandInfoStatusCommand m_SetStatusCommandInfo;
        BaseCommandInfoSimple m_ClearStatusCommandInfo;
        BaseCommandInfoDropdownIndex m_ScreensaverModeCommandInfo;        
        CommandInfoTimeInterval m_ScreensaverStartCommandInfo;
        BaseCommandInfoSimple m_ScreensaverEnterCommandInfo;
        BaseCommandInfoSimple m_ScreensaverExitCommandInfo;
        CommandInfoBookmark m_FireBookmarkCommandInfo;
        GroupBox gb_Bookmarks;
        ComboBox cb_BookmarkList;
        GroupBox gb_StatusText;
        GroupBox gb_ScreenSaver;
        private ComboBox cb_ScreensaverStart;
        private ComboBox cb_ScreensaverModes;
        private RadioButton rb_ScreensaverTurnOn;
        private RadioButton rb_ScreensaverMode;
        private RadioButton rb_ScreenSaverEnter;
        private RadioButton rb_ScreenSaverExit;
        private RadioButton rb_SwitchToBookmark;
        public CommandsControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
			
            // The setup query comes before reading HasBacklight below and before Load reads the
            // screen saver and bookmark flags.
            m_driver.QueryUIDeviceSetup(false);
            // The driver holds this handler until Dispose removes it, so it can fire on any thread
            // at any time after this line.
            m_driver.UpdateDisplay += UpdateCommandsControlDisplay;
			
            // Only visibility is set here; Load moves the other groups up to close the gap.
            if (m_driver.HasBacklight)
            {
                groupBoxBacklight.Visible = true;
            }
            else
            {
                groupBoxBacklight.Visible = false;
            }
        }
		
        /// <summary>
        /// Runs when the driver raises UpdateDisplay and refreshes only the bookmark list.
        /// </summary>
        void UpdateCommandsControlDisplay()
        {
            // Marshals to the UI thread with Invoke only once Load has finished; an event raised
            // earlier runs HandleBookmarksDisplay directly on the caller's thread.
            if (InvokeRequired && m_InitializationComplete) { Invoke(new UpdateDisplayHandler(UpdateCommandsControlDisplay)); return; }
            HandleBookmarksDisplay();
        }

        protected override void Dispose( bool disposing )
		{
            // Unsubscribes on every call, whatever the value of disposing, so the driver stops
            // calling into a disposed control.
            m_driver.UpdateDisplay -= UpdateCommandsControlDisplay;
			
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Each Tag set below must match a key registered in CommandsControl_Load exactly,
        /// including its spelling. rb_ScreensaverMode and cb_ScreensaverModes share one Tag, and so
        /// do rb_ScreensaverTurnOn and cb_ScreensaverStart.
        /// </summary>
        private void InitializeComponent()
        {
            this.numericUpDown_BacklightLevel = new System.Windows.Forms.NumericUpDown();
            this.radioButtonSetBacklight = new System.Windows.Forms.RadioButton();
            this.labelSeconds = new System.Windows.Forms.Label();
            this.checkBoxClearTimer = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.radioStatus = new System.Windows.Forms.RadioButton();
            this.radioPopup = new System.Windows.Forms.RadioButton();
            this.groupBoxBacklight = new System.Windows.Forms.GroupBox();
            this.radioClearStatus = new System.Windows.Forms.RadioButton();
            this.radioHidePopup = new System.Windows.Forms.RadioButton();
            this.textBoxMessage = new System.Windows.Forms.ComboBox();
            this.textBoxImgURL = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxOKButton = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.gb_Popups = new System.Windows.Forms.GroupBox();
            this.ud_ImageWidth = new System.Windows.Forms.NumericUpDown();
            this.ud_ClearTime = new System.Windows.Forms.NumericUpDown();
            this.ud_StatusClearTime = new System.Windows.Forms.NumericUpDown();
            this.cb_StatusMessage = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ck_StatusClearAfter = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.gb_Bookmarks = new System.Windows.Forms.GroupBox();
            this.rb_SwitchToBookmark = new System.Windows.Forms.RadioButton();
            this.cb_BookmarkList = new System.Windows.Forms.ComboBox();
            this.gb_StatusText = new System.Windows.Forms.GroupBox();
            this.gb_ScreenSaver = new System.Windows.Forms.GroupBox();
            this.rb_ScreenSaverExit = new System.Windows.Forms.RadioButton();
            this.rb_ScreenSaverEnter = new System.Windows.Forms.RadioButton();
            this.cb_ScreensaverStart = new System.Windows.Forms.ComboBox();
            this.cb_ScreensaverModes = new System.Windows.Forms.ComboBox();
            this.rb_ScreensaverTurnOn = new System.Windows.Forms.RadioButton();
            this.rb_ScreensaverMode = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BacklightLevel)).BeginInit();
            this.groupBoxBacklight.SuspendLayout();
            this.gb_Popups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ud_ImageWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_ClearTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_StatusClearTime)).BeginInit();
            this.gb_Bookmarks.SuspendLayout();
            this.gb_StatusText.SuspendLayout();
            this.gb_ScreenSaver.SuspendLayout();
            this.SuspendLayout();
            // 
            // numericUpDown_BacklightLevel
            // 
            this.numericUpDown_BacklightLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_BacklightLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDown_BacklightLevel.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_BacklightLevel.Location = new System.Drawing.Point(230, 22);
            this.numericUpDown_BacklightLevel.Name = "numericUpDown_BacklightLevel";
            this.numericUpDown_BacklightLevel.Size = new System.Drawing.Size(72, 20);
            this.numericUpDown_BacklightLevel.TabIndex = 1;
            this.numericUpDown_BacklightLevel.Tag = "SET_BRIGHTNESS_VALUE";
            this.numericUpDown_BacklightLevel.ValueChanged += new System.EventHandler(this.RenewDisplay);
            this.numericUpDown_BacklightLevel.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // radioButtonSetBacklight
            // 
            this.radioButtonSetBacklight.AutoSize = true;
            this.radioButtonSetBacklight.BackColor = System.Drawing.Color.White;
            this.radioButtonSetBacklight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonSetBacklight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonSetBacklight.Location = new System.Drawing.Point(24, 22);
            this.radioButtonSetBacklight.Name = "radioButtonSetBacklight";
            this.radioButtonSetBacklight.Size = new System.Drawing.Size(138, 18);
            this.radioButtonSetBacklight.TabIndex = 0;
            this.radioButtonSetBacklight.Tag = "SET_BRIGHTNESS";
            this.radioButtonSetBacklight.Text = "Set Backlight Level to:";
            this.radioButtonSetBacklight.UseVisualStyleBackColor = false;
            this.radioButtonSetBacklight.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // labelSeconds
            // 
            this.labelSeconds.AutoSize = true;
            this.labelSeconds.Location = new System.Drawing.Point(183, 90);
            this.labelSeconds.Name = "labelSeconds";
            this.labelSeconds.Size = new System.Drawing.Size(47, 13);
            this.labelSeconds.TabIndex = 8;
            this.labelSeconds.Text = "seconds";
            // 
            // checkBoxClearTimer
            // 
            this.checkBoxClearTimer.AutoSize = true;
            this.checkBoxClearTimer.Location = new System.Drawing.Point(30, 88);
            this.checkBoxClearTimer.Name = "checkBoxClearTimer";
            this.checkBoxClearTimer.Size = new System.Drawing.Size(78, 17);
            this.checkBoxClearTimer.TabIndex = 6;
            this.checkBoxClearTimer.Tag = "SHOW_POPOP_CLEAR_CHECK";
            this.checkBoxClearTimer.Text = "Clear After ";
            this.checkBoxClearTimer.UseVisualStyleBackColor = true;
            this.checkBoxClearTimer.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(27, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(200, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Text:";
            // 
            // radioStatus
            // 
            this.radioStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioStatus.Location = new System.Drawing.Point(24, 19);
            this.radioStatus.Name = "radioStatus";
            this.radioStatus.Size = new System.Drawing.Size(138, 24);
            this.radioStatus.TabIndex = 2;
            this.radioStatus.Tag = "SET_STATUS";
            this.radioStatus.Text = "Show Status Message";
            this.radioStatus.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // radioPopup
            // 
            this.radioPopup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioPopup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioPopup.Location = new System.Drawing.Point(24, 24);
            this.radioPopup.Name = "radioPopup";
            this.radioPopup.Size = new System.Drawing.Size(138, 24);
            this.radioPopup.TabIndex = 0;
            this.radioPopup.Tag = "SHOW_POPUP";
            this.radioPopup.Text = "Show Popup";
            this.radioPopup.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // groupBoxBacklight
            // 
            this.groupBoxBacklight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxBacklight.Controls.Add(this.numericUpDown_BacklightLevel);
            this.groupBoxBacklight.Controls.Add(this.radioButtonSetBacklight);
            this.groupBoxBacklight.Location = new System.Drawing.Point(3, 11);
            this.groupBoxBacklight.Name = "groupBoxBacklight";
            this.groupBoxBacklight.Size = new System.Drawing.Size(335, 65);
            this.groupBoxBacklight.TabIndex = 4;
            this.groupBoxBacklight.TabStop = false;
            this.groupBoxBacklight.Text = "Hardware Features";
            // 
            // radioClearStatus
            // 
            this.radioClearStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioClearStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioClearStatus.Location = new System.Drawing.Point(174, 19);
            this.radioClearStatus.Name = "radioClearStatus";
            this.radioClearStatus.Size = new System.Drawing.Size(128, 24);
            this.radioClearStatus.TabIndex = 3;
            this.radioClearStatus.Tag = "CLEAR_STATUS";
            this.radioClearStatus.Text = "Clear Status";
            this.radioClearStatus.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // radioHidePopup
            // 
            this.radioHidePopup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioHidePopup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioHidePopup.Location = new System.Drawing.Point(174, 24);
            this.radioHidePopup.Name = "radioHidePopup";
            this.radioHidePopup.Size = new System.Drawing.Size(138, 24);
            this.radioHidePopup.TabIndex = 1;
            this.radioHidePopup.Tag = "HIDE_POPUP";
            this.radioHidePopup.Text = "Hide Popup";
            this.radioHidePopup.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMessage.Location = new System.Drawing.Point(63, 54);
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.Size = new System.Drawing.Size(242, 21);
            this.textBoxMessage.TabIndex = 5;
            this.textBoxMessage.Tag = "SHOW_POPOP_MESSAGE";
            this.textBoxMessage.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.textBoxMessage.TextChanged += new System.EventHandler(this.RenewDisplay);
            this.textBoxMessage.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // textBoxImgURL
            // 
            this.textBoxImgURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxImgURL.Location = new System.Drawing.Point(97, 121);
            this.textBoxImgURL.Name = "textBoxImgURL";
            this.textBoxImgURL.Size = new System.Drawing.Size(208, 20);
            this.textBoxImgURL.TabIndex = 10;
            this.textBoxImgURL.Tag = "SHOW_POPOP_IMG_URL";
            this.textBoxImgURL.TextChanged += new System.EventHandler(this.RenewDisplay);
            this.textBoxImgURL.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(27, 123);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 16);
            this.label3.TabIndex = 9;
            this.label3.Text = "Image URL:";
            // 
            // checkBoxOKButton
            // 
            this.checkBoxOKButton.AutoSize = true;
            this.checkBoxOKButton.Location = new System.Drawing.Point(213, 153);
            this.checkBoxOKButton.Name = "checkBoxOKButton";
            this.checkBoxOKButton.Size = new System.Drawing.Size(105, 17);
            this.checkBoxOKButton.TabIndex = 13;
            this.checkBoxOKButton.Tag = "SHOW_POPOP_SHOW_OK";
            this.checkBoxOKButton.Text = "Show OK Button";
            this.checkBoxOKButton.UseVisualStyleBackColor = true;
            this.checkBoxOKButton.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(27, 154);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(87, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Image Width (%):";
            // 
            // gb_Popups
            // 
            this.gb_Popups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_Popups.Controls.Add(this.ud_ImageWidth);
            this.gb_Popups.Controls.Add(this.ud_ClearTime);
            this.gb_Popups.Controls.Add(this.checkBoxOKButton);
            this.gb_Popups.Controls.Add(this.label4);
            this.gb_Popups.Controls.Add(this.textBoxImgURL);
            this.gb_Popups.Controls.Add(this.label3);
            this.gb_Popups.Controls.Add(this.radioHidePopup);
            this.gb_Popups.Controls.Add(this.textBoxMessage);
            this.gb_Popups.Controls.Add(this.labelSeconds);
            this.gb_Popups.Controls.Add(this.checkBoxClearTimer);
            this.gb_Popups.Controls.Add(this.label2);
            this.gb_Popups.Controls.Add(this.radioPopup);
            this.gb_Popups.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gb_Popups.Location = new System.Drawing.Point(3, 81);
            this.gb_Popups.Name = "gb_Popups";
            this.gb_Popups.Size = new System.Drawing.Size(335, 188);
            this.gb_Popups.TabIndex = 6;
            this.gb_Popups.TabStop = false;
            this.gb_Popups.Text = "Popup Message";
            // 
            // ud_ImageWidth
            // 
            this.ud_ImageWidth.Location = new System.Drawing.Point(117, 153);
            this.ud_ImageWidth.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.ud_ImageWidth.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.ud_ImageWidth.Name = "ud_ImageWidth";
            this.ud_ImageWidth.Size = new System.Drawing.Size(66, 20);
            this.ud_ImageWidth.TabIndex = 20;
            this.ud_ImageWidth.Tag = "SHOW_POPOP_IMG_WIDTH";
            this.ud_ImageWidth.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.ud_ImageWidth.ValueChanged += new System.EventHandler(this.RenewDisplay);
            this.ud_ImageWidth.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // ud_ClearTime
            // 
            this.ud_ClearTime.Location = new System.Drawing.Point(114, 87);
            this.ud_ClearTime.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.ud_ClearTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ud_ClearTime.Name = "ud_ClearTime";
            this.ud_ClearTime.Size = new System.Drawing.Size(66, 20);
            this.ud_ClearTime.TabIndex = 19;
            this.ud_ClearTime.Tag = "SHOW_POPOP_CLEAR_TIME";
            this.ud_ClearTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ud_ClearTime.ValueChanged += new System.EventHandler(this.RenewDisplay);
            this.ud_ClearTime.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // ud_StatusClearTime
            // 
            this.ud_StatusClearTime.Location = new System.Drawing.Point(104, 81);
            this.ud_StatusClearTime.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.ud_StatusClearTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ud_StatusClearTime.Name = "ud_StatusClearTime";
            this.ud_StatusClearTime.Size = new System.Drawing.Size(71, 20);
            this.ud_StatusClearTime.TabIndex = 21;
            this.ud_StatusClearTime.Tag = "STATUS_CLEAR_TIME";
            this.ud_StatusClearTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ud_StatusClearTime.ValueChanged += new System.EventHandler(this.RenewDisplay);
            this.ud_StatusClearTime.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // cb_StatusMessage
            // 
            this.cb_StatusMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_StatusMessage.Location = new System.Drawing.Point(68, 49);
            this.cb_StatusMessage.Name = "cb_StatusMessage";
            this.cb_StatusMessage.Size = new System.Drawing.Size(234, 21);
            this.cb_StatusMessage.TabIndex = 15;
            this.cb_StatusMessage.Tag = "STATUS_MESSAGE";
            this.cb_StatusMessage.TextChanged += new System.EventHandler(this.RenewDisplay);
            this.cb_StatusMessage.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(181, 85);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 13);
            this.label5.TabIndex = 18;
            this.label5.Text = "seconds";
            // 
            // ck_StatusClearAfter
            // 
            this.ck_StatusClearAfter.AutoSize = true;
            this.ck_StatusClearAfter.Location = new System.Drawing.Point(27, 83);
            this.ck_StatusClearAfter.Name = "ck_StatusClearAfter";
            this.ck_StatusClearAfter.Size = new System.Drawing.Size(78, 17);
            this.ck_StatusClearAfter.TabIndex = 16;
            this.ck_StatusClearAfter.Tag = "STATUS_CLEAR_CHECK";
            this.ck_StatusClearAfter.Text = "Clear After ";
            this.ck_StatusClearAfter.UseVisualStyleBackColor = true;
            this.ck_StatusClearAfter.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(24, 51);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 19);
            this.label6.TabIndex = 14;
            this.label6.Text = "Text:";
            // 
            // gb_Bookmarks
            // 
            this.gb_Bookmarks.Controls.Add(this.rb_SwitchToBookmark);
            this.gb_Bookmarks.Controls.Add(this.cb_BookmarkList);
            this.gb_Bookmarks.Location = new System.Drawing.Point(3, 525);
            this.gb_Bookmarks.Name = "gb_Bookmarks";
            this.gb_Bookmarks.Size = new System.Drawing.Size(335, 80);
            this.gb_Bookmarks.TabIndex = 7;
            this.gb_Bookmarks.TabStop = false;
            this.gb_Bookmarks.Text = "Bookmarks";
            // 
            // rb_SwitchToBookmark
            // 
            this.rb_SwitchToBookmark.AutoSize = true;
            this.rb_SwitchToBookmark.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_SwitchToBookmark.Location = new System.Drawing.Point(24, 20);
            this.rb_SwitchToBookmark.Name = "rb_SwitchToBookmark";
            this.rb_SwitchToBookmark.Size = new System.Drawing.Size(205, 20);
            this.rb_SwitchToBookmark.TabIndex = 2;
            this.rb_SwitchToBookmark.TabStop = true;
            this.rb_SwitchToBookmark.Tag = "NAV_BOOKMARK_FIRED";
            this.rb_SwitchToBookmark.Text = "Switch to Navigator Bookmark";
            this.rb_SwitchToBookmark.UseVisualStyleBackColor = true;
            this.rb_SwitchToBookmark.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // cb_BookmarkList
            // 
            this.cb_BookmarkList.FormattingEnabled = true;
            this.cb_BookmarkList.Location = new System.Drawing.Point(24, 49);
            this.cb_BookmarkList.Name = "cb_BookmarkList";
            this.cb_BookmarkList.Size = new System.Drawing.Size(288, 21);
            this.cb_BookmarkList.TabIndex = 1;
            this.cb_BookmarkList.Tag = "BOOKMARK_LIST";
            this.cb_BookmarkList.SelectedIndexChanged += new System.EventHandler(this.RenewDisplay);
            this.cb_BookmarkList.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // gb_StatusText
            // 
            this.gb_StatusText.Controls.Add(this.ud_StatusClearTime);
            this.gb_StatusText.Controls.Add(this.radioStatus);
            this.gb_StatusText.Controls.Add(this.radioClearStatus);
            this.gb_StatusText.Controls.Add(this.label6);
            this.gb_StatusText.Controls.Add(this.cb_StatusMessage);
            this.gb_StatusText.Controls.Add(this.ck_StatusClearAfter);
            this.gb_StatusText.Controls.Add(this.label5);
            this.gb_StatusText.Location = new System.Drawing.Point(3, 275);
            this.gb_StatusText.Name = "gb_StatusText";
            this.gb_StatusText.Size = new System.Drawing.Size(335, 110);
            this.gb_StatusText.TabIndex = 8;
            this.gb_StatusText.TabStop = false;
            this.gb_StatusText.Text = "Status Message";
            // 
            // gb_ScreenSaver
            // 
            this.gb_ScreenSaver.Controls.Add(this.rb_ScreenSaverExit);
            this.gb_ScreenSaver.Controls.Add(this.rb_ScreenSaverEnter);
            this.gb_ScreenSaver.Controls.Add(this.cb_ScreensaverStart);
            this.gb_ScreenSaver.Controls.Add(this.cb_ScreensaverModes);
            this.gb_ScreenSaver.Controls.Add(this.rb_ScreensaverTurnOn);
            this.gb_ScreenSaver.Controls.Add(this.rb_ScreensaverMode);
            this.gb_ScreenSaver.Location = new System.Drawing.Point(3, 389);
            this.gb_ScreenSaver.Name = "gb_ScreenSaver";
            this.gb_ScreenSaver.Size = new System.Drawing.Size(335, 130);
            this.gb_ScreenSaver.TabIndex = 9;
            this.gb_ScreenSaver.TabStop = false;
            this.gb_ScreenSaver.Text = "Screen Saver";
            // 
            // rb_ScreenSaverExit
            // 
            this.rb_ScreenSaverExit.AutoSize = true;
            this.rb_ScreenSaverExit.Location = new System.Drawing.Point(14, 96);
            this.rb_ScreenSaverExit.Name = "rb_ScreenSaverExit";
            this.rb_ScreenSaverExit.Size = new System.Drawing.Size(60, 17);
            this.rb_ScreenSaverExit.TabIndex = 8;
            this.rb_ScreenSaverExit.TabStop = true;
            this.rb_ScreenSaverExit.Tag = "SCREENSAVER_EXIT";
            this.rb_ScreenSaverExit.Text = "Dismiss";
            this.rb_ScreenSaverExit.UseVisualStyleBackColor = true;
            this.rb_ScreenSaverExit.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_ScreenSaverEnter
            // 
            this.rb_ScreenSaverEnter.AutoSize = true;
            this.rb_ScreenSaverEnter.Location = new System.Drawing.Point(14, 72);
            this.rb_ScreenSaverEnter.Name = "rb_ScreenSaverEnter";
            this.rb_ScreenSaverEnter.Size = new System.Drawing.Size(64, 17);
            this.rb_ScreenSaverEnter.TabIndex = 7;
            this.rb_ScreenSaverEnter.TabStop = true;
            this.rb_ScreenSaverEnter.Tag = "SCREENSAVER_ENTER";
            this.rb_ScreenSaverEnter.Text = "Activate";
            this.rb_ScreenSaverEnter.UseVisualStyleBackColor = true;
            this.rb_ScreenSaverEnter.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // cb_ScreensaverStart
            // 
            this.cb_ScreensaverStart.FormattingEnabled = true;
            this.cb_ScreensaverStart.Location = new System.Drawing.Point(114, 48);
            this.cb_ScreensaverStart.Name = "cb_ScreensaverStart";
            this.cb_ScreensaverStart.Size = new System.Drawing.Size(188, 21);
            this.cb_ScreensaverStart.TabIndex = 5;
            this.cb_ScreensaverStart.Tag = "SET_SCREENSAVER_START_TIME";
            this.cb_ScreensaverStart.SelectedIndexChanged += new System.EventHandler(this.RenewDisplay);
            this.cb_ScreensaverStart.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // cb_ScreensaverModes
            // 
            this.cb_ScreensaverModes.FormattingEnabled = true;
            this.cb_ScreensaverModes.Items.AddRange(new object[] {
            "None",
            "Blank",
            "Current Media",
            "Date and Time",
            "Custom",
            "Photos"});
            this.cb_ScreensaverModes.Location = new System.Drawing.Point(114, 24);
            this.cb_ScreensaverModes.Name = "cb_ScreensaverModes";
            this.cb_ScreensaverModes.Size = new System.Drawing.Size(188, 21);
            this.cb_ScreensaverModes.TabIndex = 4;
            this.cb_ScreensaverModes.Tag = "SET_SCREENSAVER_MODE";
            this.cb_ScreensaverModes.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.cb_ScreensaverModes.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_ScreensaverTurnOn
            // 
            this.rb_ScreensaverTurnOn.AutoSize = true;
            this.rb_ScreensaverTurnOn.Location = new System.Drawing.Point(14, 48);
            this.rb_ScreensaverTurnOn.Name = "rb_ScreensaverTurnOn";
            this.rb_ScreensaverTurnOn.Size = new System.Drawing.Size(67, 17);
            this.rb_ScreensaverTurnOn.TabIndex = 1;
            this.rb_ScreensaverTurnOn.TabStop = true;
            this.rb_ScreensaverTurnOn.Tag = "SET_SCREENSAVER_START_TIME";
            this.rb_ScreensaverTurnOn.Text = "Turn On:";
            this.rb_ScreensaverTurnOn.UseVisualStyleBackColor = true;
            this.rb_ScreensaverTurnOn.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_ScreensaverMode
            // 
            this.rb_ScreensaverMode.AutoSize = true;
            this.rb_ScreensaverMode.Location = new System.Drawing.Point(14, 24);
            this.rb_ScreensaverMode.Name = "rb_ScreensaverMode";
            this.rb_ScreensaverMode.Size = new System.Drawing.Size(52, 17);
            this.rb_ScreensaverMode.TabIndex = 0;
            this.rb_ScreensaverMode.TabStop = true;
            this.rb_ScreensaverMode.Tag = "SET_SCREENSAVER_MODE";
            this.rb_ScreensaverMode.Text = "Mode";
            this.rb_ScreensaverMode.UseVisualStyleBackColor = true;
            this.rb_ScreensaverMode.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // CommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gb_ScreenSaver);
            this.Controls.Add(this.gb_StatusText);
            this.Controls.Add(this.gb_Bookmarks);
            this.Controls.Add(this.groupBoxBacklight);
            this.Controls.Add(this.gb_Popups);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(344, 613);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BacklightLevel)).EndInit();
            this.groupBoxBacklight.ResumeLayout(false);
            this.groupBoxBacklight.PerformLayout();
            this.gb_Popups.ResumeLayout(false);
            this.gb_Popups.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ud_ImageWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_ClearTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_StatusClearTime)).EndInit();
            this.gb_Bookmarks.ResumeLayout(false);
            this.gb_Bookmarks.PerformLayout();
            this.gb_StatusText.ResumeLayout(false);
            this.gb_StatusText.PerformLayout();
            this.gb_ScreenSaver.ResumeLayout(false);
            this.gb_ScreenSaver.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// The steps run in a fixed order: create the command infos, register the keys, fill the
        /// lists, hide absent groups, pick the default command, then refresh the panel and set the
        /// completion flag.
        /// </summary>
        private void CommandsControl_Load(object sender, EventArgs e)
        {
            //Create an instance of each of our BaseCommandInfo derived objects

            m_SetBacklightCommandInfo = new BaseCommandInfoNumericUpDown(CreateProxyCommand(
                                            Command.SET_BRIGHTNESS), 
                                             "BRIGHTNESS", 
                                             "Set the backlight brightness level on NAME to INTEGER", 
                                             radioButtonSetBacklight, 
                                             numericUpDown_BacklightLevel);

            // The popup and status infos get empty parameter and description strings, unlike the
            // other command infos.
            m_ShowPopupCommandInfo = new CommandInfoPopupCommand(CreateProxyCommand(
                                            Command.SHOW_POPUP),
                                            "",
                                            "",
                                             radioPopup,
                                             textBoxMessage,
                                             checkBoxClearTimer,
                                             ud_ClearTime,
                                             textBoxImgURL,
                                             ud_ImageWidth,
                                             checkBoxOKButton);
            
            m_HidePopupCommandInfo = new BaseCommandInfoSimple(CreateProxyCommand(
                                            Command.HIDE_POPUP), 
                                            "Hide the current popup message",
                                            radioHidePopup);
           
            m_SetStatusCommandInfo = new CommandInfoStatusCommand(CreateProxyCommand(
                                            Command.SET_STATUS),
                                            "",
                                            "",
                                             radioStatus,
                                             cb_StatusMessage,
                                             ck_StatusClearAfter,
                                             ud_StatusClearTime);
            
            m_ClearStatusCommandInfo = new BaseCommandInfoSimple(CreateProxyCommand(
                                            Command.CLEAR_STATUS),
                                            "Clear the current status message", 
                                            radioClearStatus);

            m_ScreensaverModeCommandInfo = new BaseCommandInfoDropdownIndex(CreateProxyCommand(
                                            Command.SET_SCREENSAVER_MODE), 
                                            "MODE", 
                                            "Set the screen saver mode on NAME to INTEGER",
                                            rb_ScreensaverMode,
                                            cb_ScreensaverModes);
            
            m_ScreensaverStartCommandInfo = new CommandInfoTimeInterval(CreateProxyCommand(
                                            Command.SET_SCREENSAVER_START_TIME), 
                                            "TIME", 
                                            "Start the screen saver on NAME INTEGER",
                                            rb_ScreensaverTurnOn,
                                            cb_ScreensaverStart);

            m_ScreensaverEnterCommandInfo = new BaseCommandInfoSimple(CreateProxyCommand(
                                            Command.SCREENSAVER_ENTER), 
                                            "Activate the screen saver on NAME",
                                            rb_ScreenSaverEnter);

            m_ScreensaverExitCommandInfo = new BaseCommandInfoSimple(CreateProxyCommand(
                                            Command.SCREENSAVER_EXIT), 
                                            "Dismiss the screen saver on NAME",
                                            rb_ScreenSaverExit);

            
            m_FireBookmarkCommandInfo = new CommandInfoBookmark(CreateProxyCommand(
                                            Command.NAV_BOOKMARK_FIRED), 
                                            "id",
                                            "Select Bookmark \"INTEGER\" on Navigator NAME",
                                            rb_SwitchToBookmark,
                                            cb_BookmarkList);


            // Each command-info object is stored under its command's enum name and also under each
            // extra Tag of its controls. Editing any of those controls therefore resolves to the
            // same object.
            m_AllCommandsInfo[Command.SET_BRIGHTNESS.ToString()] = m_SetBacklightCommandInfo;
            m_AllCommandsInfo["SET_BRIGHTNESS_VALUE"] = m_SetBacklightCommandInfo;

            m_AllCommandsInfo[Command.SHOW_POPUP.ToString()] = m_ShowPopupCommandInfo;
            m_AllCommandsInfo["SHOW_POPOP_MESSAGE"] = m_ShowPopupCommandInfo;
            m_AllCommandsInfo["SHOW_POPOP_CLEAR_CHECK"] = m_ShowPopupCommandInfo;
            m_AllCommandsInfo["SHOW_POPOP_CLEAR_TIME"] = m_ShowPopupCommandInfo;
            m_AllCommandsInfo["SHOW_POPOP_IMG_URL"] = m_ShowPopupCommandInfo;
            m_AllCommandsInfo["SHOW_POPOP_IMG_WIDTH"] = m_ShowPopupCommandInfo;
            m_AllCommandsInfo["SHOW_POPOP_SHOW_OK"] = m_ShowPopupCommandInfo;
            
            m_AllCommandsInfo[Command.HIDE_POPUP.ToString()] = m_HidePopupCommandInfo;
            
            m_AllCommandsInfo[Command.SET_STATUS.ToString()] = m_SetStatusCommandInfo;
            m_AllCommandsInfo["STATUS_MESSAGE"] = m_SetStatusCommandInfo;
            m_AllCommandsInfo["STATUS_CLEAR_CHECK"] = m_SetStatusCommandInfo;
            m_AllCommandsInfo["STATUS_CLEAR_TIME"] = m_SetStatusCommandInfo;
            
            m_AllCommandsInfo[Command.CLEAR_STATUS.ToString()] = m_ClearStatusCommandInfo;

            m_AllCommandsInfo[Command.NAV_BOOKMARK_FIRED.ToString()] = m_FireBookmarkCommandInfo;
            m_AllCommandsInfo["BOOKMARK_LIST"] = m_FireBookmarkCommandInfo;

            m_AllCommandsInfo[Command.SET_SCREENSAVER_MODE.ToString()] = m_ScreensaverModeCommandInfo;
            m_AllCommandsInfo[Command.SET_SCREENSAVER_START_TIME.ToString()] = m_ScreensaverStartCommandInfo;
            m_AllCommandsInfo[Command.SCREENSAVER_ENTER.ToString()] = m_ScreensaverEnterCommandInfo;
            m_AllCommandsInfo[Command.SCREENSAVER_EXIT.ToString()] = m_ScreensaverExitCommandInfo;            

            // Every string variable is offered in both the popup and status message combo boxes,
            // so one variable can feed either command.
            ArrayList alVars = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.STRING, true);
            
            if (alVars.Count > 0)
            {
                foreach (Variable var in alVars)
                {
                    textBoxMessage.Items.Add(var);
                    cb_StatusMessage.Items.Add(var);
                }
            }
           
            // The screen saver section must be handled before the backlight shift below. When the
            // device has no legacy screen saver, it moves the bookmarks group up by 130, from Y
            // 525 to 395. If the backlight is also missing, the shift below then takes it to 330.
            HandleScreenSaverDisplay();
            HandleBookmarksDisplay();

			// The image width is fixed at 100 (the range is 10 to 200) and its input and label are
			// hidden, so the popup command always gets 100.
			ud_ImageWidth.Value=100;
			ud_ImageWidth.Visible=false;
			label4.Visible=false;

            // The backlight command is selected by default. When the backlight group is hidden,
            // the popup command is selected instead.
            CurCommand = m_SetBacklightCommandInfo;

            // Each remaining group moves up by the backlight group's height, 65. For example,
            // gb_Popups goes from Y 81 to 16. The control's own Size is not changed here.
            if (!m_driver.HasBacklight)
            {
                gb_Popups.Location       = new System.Drawing.Point(gb_Popups.Location.X, gb_Popups.Location.Y - groupBoxBacklight.Height);
                gb_StatusText.Location   = new System.Drawing.Point(gb_StatusText.Location.X, gb_StatusText.Location.Y - groupBoxBacklight.Height);
                gb_ScreenSaver.Location  = new System.Drawing.Point(gb_ScreenSaver.Location.X, gb_ScreenSaver.Location.Y - groupBoxBacklight.Height);
                gb_Bookmarks.Location    = new System.Drawing.Point(gb_Bookmarks.Location.X, gb_Bookmarks.Location.Y - groupBoxBacklight.Height);
                CurCommand               = m_ShowPopupCommandInfo;
            }

            UpdateCommandsControlItem();
            // This is set only after all layout changes. Later calls from UpdateDisplay are then
            // marshaled and no longer shrink the control.
            m_InitializationComplete = true;
        }

        /// <summary>
        /// Fills and shows the screen saver group when the driver reports a legacy screen saver.
        /// Otherwise it hides the group and, during Load, reclaims its space.
        /// </summary>
        void HandleScreenSaverDisplay()
        {
            if(m_driver.HasScreenSaverLegacy)
            {
                gb_ScreenSaver.Visible = true;

                // Each entry pairs its display text with a time in seconds as a string, and
                // "never" maps to "0".
                cb_ScreensaverStart.Items.Add(new TimeInterval("after 15 seconds", "15"));
                cb_ScreensaverStart.Items.Add(new TimeInterval("after 30 seconds", "30"));
                cb_ScreensaverStart.Items.Add(new TimeInterval("after 45 seconds", "45"));
                cb_ScreensaverStart.Items.Add(new TimeInterval("after 1 minute", "60"));
                cb_ScreensaverStart.Items.Add(new TimeInterval("after 2 minutes", "120"));
                cb_ScreensaverStart.Items.Add(new TimeInterval("after 3 minutes", "180"));
                cb_ScreensaverStart.Items.Add(new TimeInterval("after 5 minutes", "300"));
                cb_ScreensaverStart.Items.Add(new TimeInterval("after 10 minutes", "600"));
                cb_ScreensaverStart.Items.Add(new TimeInterval("after 15 minutes", "900"));
                cb_ScreensaverStart.Items.Add(new TimeInterval("after 20 minutes", "1200"));
                cb_ScreensaverStart.Items.Add(new TimeInterval("after 25 minutes", "1500"));
                cb_ScreensaverStart.Items.Add(new TimeInterval("after 30 minutes", "1800"));
                cb_ScreensaverStart.Items.Add(new TimeInterval("after 45 minutes", "2700"));
                cb_ScreensaverStart.Items.Add(new TimeInterval("after 1 hour", "3600"));
                cb_ScreensaverStart.Items.Add(new TimeInterval("never", "0")); 
                
                // This always holds after the 15 entries above, so the list starts at "after 15
                // seconds".
                if(cb_ScreensaverStart.Items.Count > 0)
                {
                    cb_ScreensaverStart.SelectedIndex = 0;
                }
                
                // The six modes come from the designer, so index 0 selects "None".
                if(cb_ScreensaverModes.Items.Count > 0)
                {
                    cb_ScreensaverModes.SelectedIndex = 0;
                }
            }
            else
            {
                gb_ScreenSaver.Visible = false;
                if (m_InitializationComplete == false)
                {
                    // The control shrinks by the group's height of 130, for example from 613 to
                    // 483.
                    Size = new Size(Size.Width, Size.Height - gb_ScreenSaver.Size.Height);
                    gb_Bookmarks.Location = new System.Drawing.Point(gb_Bookmarks.Location.X, gb_Bookmarks.Location.Y - gb_ScreenSaver.Size.Height);
                }
            }
        }

        /// <summary>
        /// Runs once from Load and again on every driver UpdateDisplay. It clears the bookmark list
        /// before refilling it from m_driver.BookmarkList, so entries are never duplicated across
        /// updates.
        /// </summary>
        void HandleBookmarksDisplay()
        {
            if (m_driver.HasBookmarks)
            {
                gb_Bookmarks.Visible = true;
                cb_BookmarkList.Items.Clear();

                foreach (Bookmark b in m_driver.BookmarkList)
                {
                    cb_BookmarkList.Items.Add(b);
                }

                // With an empty BookmarkList nothing is selected and the selection stays cleared
                // after Items.Clear.
                if (cb_BookmarkList.Items.Count > 0)
                {
                    cb_BookmarkList.SelectedIndex = 0;
                }
            }
            else
            {
                gb_Bookmarks.Visible = false;
                // Only the first call during Load shrinks the control, by the group's height of
                // 80. If both the screen saver and the bookmarks are missing, the height goes from
                // 613 to 403.
                if (m_InitializationComplete == false)
                {
                    Size = new Size(Size.Width, Size.Height - gb_Bookmarks.Size.Height);
                }
            }
        }

        /// <summary>
        /// The ProxyCommand carries the enum's integer value and its name. For example,
        /// Command.SET_BRIGHTNESS yields its numeric value and "SET_BRIGHTNESS".
        /// </summary>
        private ProxyCommand CreateProxyCommand(Command InCommand)
        {
            return new ProxyCommand((int)InCommand, InCommand.ToString());
        }

        /// <summary>
        /// Every input event wired in InitializeComponent lands here and is passed unchanged to the
        /// base class.
        /// </summary>
        protected override void RenewDisplay(object sender, EventArgs e)
        {
            base.RenewDisplay(sender, e);
        }
    }
}
