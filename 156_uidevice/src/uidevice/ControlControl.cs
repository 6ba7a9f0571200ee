/*
 * A WinForms panel that shows a Driver's UI-device settings and sends user edits back to it. The
 * constructor subscribes UpdateControlControlDisplay to the driver's UpdateDisplay event, and
 * Dispose unsubscribes it. On Load, the panel asks the driver for its setup, fills the combo boxes
 * from the driver's selection lists, selects the current values, hides some groups, and then
 * refreshes once. After that, each button, checkbox and combo handler writes a single value or
 * command to the driver. UpdateControlControlDisplay reads driver state back into the controls, on
 * the UI thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace uidevice
{
    public class ControlControl : UserControl
    {
        /// <summary>
        /// Supplies every displayed value and receives every edit; this control stays subscribed to
        /// its UpdateDisplay event until Dispose.
        /// </summary>
        private readonly Driver m_driver;
        /// <summary>
        /// True only while ControlControl_Load runs; during that window, UpdateDisplay calls from
        /// other threads are dropped instead of being marshalled.
        /// </summary>
        private bool m_DoingInitialLoad;

        public ControlControl(Driver driver)
        {
            InitializeComponent();

            m_driver = driver;

            m_DoingInitialLoad = false;

            // The driver may raise this event on a non-UI thread, which is why the handler checks
            // InvokeRequired.
            m_driver.UpdateDisplay += this.UpdateControlControlDisplay;
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches first so the driver no longer holds a reference to this control or calls
            // into it after disposal.
            m_driver.UpdateDisplay -= this.UpdateControlControlDisplay;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Copies driver state into the controls and sets which controls are enabled. For example,
        /// with IsCustomScreenSaver true and CustomDisplayPhotos false, the custom display group is
        /// enabled but the shuffle and photo-interval controls are disabled.
        /// </summary>
        private void UpdateControlControlDisplay()
        {
            // if we're doing the initial load and are called from the driverworld thread (c# driver) ignore this call.
            if ((this.InvokeRequired) && (m_DoingInitialLoad == true))
            {
                return;
            }
            if ((this.InvokeRequired) && (m_DoingInitialLoad == false))
            {
                // Invoke blocks the caller until the UI thread reruns this method; there
                // InvokeRequired is false, so it falls through to the assignments.
                this.Invoke(new Quasario.Common.Driver.UpdateDisplayHandler(this.UpdateControlControlDisplay));
                return;
            }
            tb_CurrentStatus.Text = m_driver.CurrentStatus;
            cb_ScreenSaverTime.Enabled = m_driver.ScreenSaverOn;
            gp_CustomDisplay.Enabled = m_driver.IsCustomScreenSaver;
            ck_ShufflePhotos.Enabled = m_driver.IsCustomScreenSaver && m_driver.CustomDisplayPhotos;
            cb_PhotoInterval.Enabled = m_driver.IsCustomScreenSaver && m_driver.CustomDisplayPhotos;
            // update variables and checkboxes
            ck_ShowMedia.Checked = m_driver.CustomDisplayMedia;
            // Setting Checked in code raises CheckedChanged but not Click, so the Click handlers
            // below do not echo these values back to the driver.
            ck_ShowTime.Checked = m_driver.CustomDisplayTime;
            ck_ShowDate.Checked = m_driver.CustomDisplayDate;
            ck_ShowTemperature.Checked = m_driver.CustomDisplayTemperature;
            ck_ShowPhotos.Checked = m_driver.CustomDisplayPhotos;
            ck_ShufflePhotos.Checked = m_driver.CustomPhotoShuffle;
        }

        private void ControlControl_Load(object sender, EventArgs e)
        {
            // Set before the query so that any UpdateDisplay it triggers from another thread is
            // ignored; one explicit refresh follows the filling instead.
            m_DoingInitialLoad = true;
            // set initial values
            // attempt to suppress updates during initialization.
            m_driver.QueryUIDeviceSetup(false);

            cb_SuspendTime.Items.Clear();
            // The items are the UIDevTimeInterval objects themselves, so the selection handlers
            // can cast SelectedItem straight back. With no DisplayMember set, the list shows each
            // item's ToString text.
            foreach (UIDevTimeInterval value in m_driver.UIIntervalTimeoutSelection.EntryList)
            {
                cb_SuspendTime.Items.Add(value);
            }
            // set currect item
            cb_SuspendTime.SelectedItem = m_driver.CurrentSuspendSelection;

            cb_ScreenSaverType.Items.Clear();
            foreach (String modeID in m_driver.ScreenSaverModesList)
            {
                cb_ScreenSaverType.Items.Add(modeID);
            }
            // Setting SelectedItem raises the combo's change event, so during load each handler
            // writes the just-read current value back to the driver.
            cb_ScreenSaverType.SelectedItem = m_driver.CurrentScreenSaverMode;

            cb_ScreenSaverTime.Items.Clear();
            foreach (UIDevTimeInterval value in m_driver.ScreensaverTimeoutSelection.EntryList)
            {
                cb_ScreenSaverTime.Items.Add(value);
            }
            cb_ScreenSaverTime.SelectedItem = m_driver.CurrentScreensaverTimeoutSelection;

            cb_PhotoInterval.Items.Clear();
            foreach (UIDevTimeInterval value in m_driver.PhotoIntervalSelection.EntryList)
            {
                cb_PhotoInterval.Items.Add(value);
            }
            cb_PhotoInterval.SelectedItem = m_driver.CurrentPhotoIntervalSelection;

            // These groups are filled above but hidden. ud_ScalePercent is hidden too, yet it
            // keeps its designer value of 100, which ShowPopup still receives.
            gb_ScreenSaver.Visible = false;
            gb_Suspend.Visible = false;

            lb_ScalePercent.Visible = false;
            ud_ScalePercent.Visible = false;

            // Runs on the UI thread, so it passes the InvokeRequired checks even though the flag
            // is still set.
            UpdateControlControlDisplay();

            // Cleared last, so later updates from other threads are marshalled rather than
            // dropped.
            m_DoingInitialLoad = false;
        }

        private void bt_SetStatus_Click(object sender, EventArgs e)
        {
            m_driver.CurrentStatus = tb_CurrentStatus.Text;
        }

        private void bt_ClearStatus_Click(object sender, EventArgs e)
        {
            m_driver.ClearStatus();
        }

        private void cb_SuspendTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_driver.CurrentSuspendSelection = (UIDevTimeInterval)cb_SuspendTime.SelectedItem;
        }

        private void bt_ShowPopup_Click(object sender, EventArgs e)
        {
            // The NumericUpDown decimals are cast to int. The delay range is 0 to 3600 seconds,
            // and the scale range is 1 to the default maximum of 100.
            m_driver.ShowPopup(tb_PopupMessage.Text, tb_PopupImageURL.Text, (int) ud_PopupDelay.Value, (int) ud_ScalePercent.Value, ck_ShowOK.Checked);
        }

        private void bt_HidePopup_Click(object sender, EventArgs e)
        {
            m_driver.HidePopup();
        }

        private void cb_ScreenSaverType_SelectedValueChanged(object sender, EventArgs e)
        {
            m_driver.CurrentScreenSaverMode = (String)cb_ScreenSaverType.SelectedItem;
        }

        private void cb_ScreenSaverTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_driver.CurrentScreensaverTimeoutSelection = (UIDevTimeInterval)cb_ScreenSaverTime.SelectedItem;
        }

        private void ck_ShowMedia_Click(object sender, EventArgs e)
        {
            // CheckBox raises Click after toggling, so Checked already holds the new state.
            m_driver.CustomDisplayMedia = ck_ShowMedia.Checked;
        }

        private void ck_ShowTime_Click(object sender, EventArgs e)
        {
            m_driver.CustomDisplayTime = ck_ShowTime.Checked;
        }

        private void ck_ShowDate_Click(object sender, EventArgs e)
        {
            m_driver.CustomDisplayDate = ck_ShowDate.Checked;
        }

        private void ck_ShowTemperature_Click(object sender, EventArgs e)
        {
            m_driver.CustomDisplayTemperature = ck_ShowTemperature.Checked;
        }

        private void ck_ShowPhotos_Click(object sender, EventArgs e)
        {
            m_driver.CustomDisplayPhotos = ck_ShowPhotos.Checked;
        }

        private void ck_ShufflePhotos_Click(object sender, EventArgs e)
        {
            m_driver.CustomPhotoShuffle = ck_ShufflePhotos.Checked;
        }

        private void cb_PhotoInterval_SelectedValueChanged(object sender, EventArgs e)
        {

            m_driver.CurrentPhotoIntervalSelection = (UIDevTimeInterval)cb_PhotoInterval.SelectedItem;
        }

        /// <summary>
        /// Builds and lays out the child controls and wires their handlers. The checkboxes use
        /// Click, while the combos use SelectedIndexChanged or SelectedValueChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.tb_CurrentStatus = new System.Windows.Forms.TextBox();
            this.bt_SetStatus = new System.Windows.Forms.Button();
            this.bt_ClearStatus = new System.Windows.Forms.Button();
            this.lb_CurrentStatus = new System.Windows.Forms.Label();
            this.gb_Status = new System.Windows.Forms.GroupBox();
            this.gb_Suspend = new System.Windows.Forms.GroupBox();
            this.cb_SuspendTime = new System.Windows.Forms.ComboBox();
            this.lb_SuspendTime = new System.Windows.Forms.Label();
            this.gb_Popup = new System.Windows.Forms.GroupBox();
            this.pn_PopupSetup = new System.Windows.Forms.Panel();
            this.ud_ScalePercent = new System.Windows.Forms.NumericUpDown();
            this.lb_ScalePercent = new System.Windows.Forms.Label();
            this.ud_PopupDelay = new System.Windows.Forms.NumericUpDown();
            this.lb_Delay = new System.Windows.Forms.Label();
            this.ck_ShowOK = new System.Windows.Forms.CheckBox();
            this.tb_PopupImageURL = new System.Windows.Forms.TextBox();
            this.lb_PopupImageURL = new System.Windows.Forms.Label();
            this.tb_PopupMessage = new System.Windows.Forms.TextBox();
            this.lb_PopupMessage = new System.Windows.Forms.Label();
            this.bt_HidePopup = new System.Windows.Forms.Button();
            this.bt_ShowPopup = new System.Windows.Forms.Button();
            this.gb_ScreenSaver = new System.Windows.Forms.GroupBox();
            this.gp_CustomDisplay = new System.Windows.Forms.GroupBox();
            this.cb_PhotoInterval = new System.Windows.Forms.ComboBox();
            this.lb_ChangePhotosDelay = new System.Windows.Forms.Label();
            this.ck_ShufflePhotos = new System.Windows.Forms.CheckBox();
            this.ck_ShowPhotos = new System.Windows.Forms.CheckBox();
            this.ck_ShowTemperature = new System.Windows.Forms.CheckBox();
            this.ck_ShowDate = new System.Windows.Forms.CheckBox();
            this.ck_ShowTime = new System.Windows.Forms.CheckBox();
            this.ck_ShowMedia = new System.Windows.Forms.CheckBox();
            this.cb_ScreenSaverTime = new System.Windows.Forms.ComboBox();
            this.lb_ScreenSaverStart = new System.Windows.Forms.Label();
            this.lb_ScreenSaverType = new System.Windows.Forms.Label();
            this.cb_ScreenSaverType = new System.Windows.Forms.ComboBox();
            this.gb_Status.SuspendLayout();
            this.gb_Suspend.SuspendLayout();
            this.gb_Popup.SuspendLayout();
            this.pn_PopupSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ud_ScalePercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_PopupDelay)).BeginInit();
            this.gb_ScreenSaver.SuspendLayout();
            this.gp_CustomDisplay.SuspendLayout();
            this.SuspendLayout();
            // 
            // tb_CurrentStatus
            // 
            this.tb_CurrentStatus.Location = new System.Drawing.Point(6, 37);
            this.tb_CurrentStatus.Name = "tb_CurrentStatus";
            this.tb_CurrentStatus.Size = new System.Drawing.Size(205, 20);
            this.tb_CurrentStatus.TabIndex = 12;
            // 
            // bt_SetStatus
            // 
            this.bt_SetStatus.Location = new System.Drawing.Point(218, 33);
            this.bt_SetStatus.Name = "bt_SetStatus";
            this.bt_SetStatus.Size = new System.Drawing.Size(75, 23);
            this.bt_SetStatus.TabIndex = 13;
            this.bt_SetStatus.Text = "Set Status";
            this.bt_SetStatus.UseVisualStyleBackColor = true;
            this.bt_SetStatus.Click += new System.EventHandler(this.bt_SetStatus_Click);
            // 
            // bt_ClearStatus
            // 
            this.bt_ClearStatus.Location = new System.Drawing.Point(304, 33);
            this.bt_ClearStatus.Name = "bt_ClearStatus";
            this.bt_ClearStatus.Size = new System.Drawing.Size(75, 23);
            this.bt_ClearStatus.TabIndex = 14;
            this.bt_ClearStatus.Text = "Clear Status";
            this.bt_ClearStatus.UseVisualStyleBackColor = true;
            this.bt_ClearStatus.Click += new System.EventHandler(this.bt_ClearStatus_Click);
            // 
            // lb_CurrentStatus
            // 
            this.lb_CurrentStatus.AutoSize = true;
            this.lb_CurrentStatus.Location = new System.Drawing.Point(8, 20);
            this.lb_CurrentStatus.Name = "lb_CurrentStatus";
            this.lb_CurrentStatus.Size = new System.Drawing.Size(74, 13);
            this.lb_CurrentStatus.TabIndex = 15;
            this.lb_CurrentStatus.Text = "Current Status";
            // 
            // gb_Status
            // 
            this.gb_Status.Controls.Add(this.tb_CurrentStatus);
            this.gb_Status.Controls.Add(this.lb_CurrentStatus);
            this.gb_Status.Controls.Add(this.bt_SetStatus);
            this.gb_Status.Controls.Add(this.bt_ClearStatus);
            this.gb_Status.Location = new System.Drawing.Point(15, 210);
            this.gb_Status.Name = "gb_Status";
            this.gb_Status.Size = new System.Drawing.Size(382, 74);
            this.gb_Status.TabIndex = 16;
            this.gb_Status.TabStop = false;
            this.gb_Status.Text = "Status";
            // 
            // gb_Suspend
            // 
            this.gb_Suspend.Controls.Add(this.cb_SuspendTime);
            this.gb_Suspend.Controls.Add(this.lb_SuspendTime);
            this.gb_Suspend.Location = new System.Drawing.Point(15, 473);
            this.gb_Suspend.Name = "gb_Suspend";
            this.gb_Suspend.Size = new System.Drawing.Size(382, 76);
            this.gb_Suspend.TabIndex = 18;
            this.gb_Suspend.TabStop = false;
            this.gb_Suspend.Text = "Suspend";
            // 
            // cb_SuspendTime
            // 
            this.cb_SuspendTime.FormattingEnabled = true;
            this.cb_SuspendTime.Location = new System.Drawing.Point(6, 38);
            this.cb_SuspendTime.Name = "cb_SuspendTime";
            this.cb_SuspendTime.Size = new System.Drawing.Size(205, 21);
            this.cb_SuspendTime.TabIndex = 1;
            this.cb_SuspendTime.SelectedIndexChanged += new System.EventHandler(this.cb_SuspendTime_SelectedIndexChanged);
            // 
            // lb_SuspendTime
            // 
            this.lb_SuspendTime.AutoSize = true;
            this.lb_SuspendTime.Location = new System.Drawing.Point(11, 21);
            this.lb_SuspendTime.Name = "lb_SuspendTime";
            this.lb_SuspendTime.Size = new System.Drawing.Size(142, 13);
            this.lb_SuspendTime.TabIndex = 0;
            this.lb_SuspendTime.Text = "Suspend after no activity for:";
            // 
            // gb_Popup
            // 
            this.gb_Popup.Controls.Add(this.pn_PopupSetup);
            this.gb_Popup.Controls.Add(this.bt_HidePopup);
            this.gb_Popup.Controls.Add(this.bt_ShowPopup);
            this.gb_Popup.Location = new System.Drawing.Point(15, 18);
            this.gb_Popup.Name = "gb_Popup";
            this.gb_Popup.Size = new System.Drawing.Size(382, 173);
            this.gb_Popup.TabIndex = 19;
            this.gb_Popup.TabStop = false;
            this.gb_Popup.Text = "Popups ";
            // 
            // pn_PopupSetup
            // 
            this.pn_PopupSetup.Controls.Add(this.ud_ScalePercent);
            this.pn_PopupSetup.Controls.Add(this.lb_ScalePercent);
            this.pn_PopupSetup.Controls.Add(this.ud_PopupDelay);
            this.pn_PopupSetup.Controls.Add(this.lb_Delay);
            this.pn_PopupSetup.Controls.Add(this.ck_ShowOK);
            this.pn_PopupSetup.Controls.Add(this.tb_PopupImageURL);
            this.pn_PopupSetup.Controls.Add(this.lb_PopupImageURL);
            this.pn_PopupSetup.Controls.Add(this.tb_PopupMessage);
            this.pn_PopupSetup.Controls.Add(this.lb_PopupMessage);
            this.pn_PopupSetup.Location = new System.Drawing.Point(10, 20);
            this.pn_PopupSetup.Name = "pn_PopupSetup";
            this.pn_PopupSetup.Size = new System.Drawing.Size(366, 118);
            this.pn_PopupSetup.TabIndex = 2;
            // 
            // ud_ScalePercent
            // 
            this.ud_ScalePercent.Location = new System.Drawing.Point(202, 92);
            this.ud_ScalePercent.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ud_ScalePercent.Name = "ud_ScalePercent";
            this.ud_ScalePercent.Size = new System.Drawing.Size(42, 20);
            this.ud_ScalePercent.TabIndex = 8;
            this.ud_ScalePercent.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // lb_ScalePercent
            // 
            this.lb_ScalePercent.AutoSize = true;
            this.lb_ScalePercent.Location = new System.Drawing.Point(156, 96);
            this.lb_ScalePercent.Name = "lb_ScalePercent";
            this.lb_ScalePercent.Size = new System.Drawing.Size(45, 13);
            this.lb_ScalePercent.TabIndex = 7;
            this.lb_ScalePercent.Text = "Scale %";
            // 
            // ud_PopupDelay
            // 
            this.ud_PopupDelay.Location = new System.Drawing.Point(93, 93);
            this.ud_PopupDelay.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.ud_PopupDelay.Name = "ud_PopupDelay";
            this.ud_PopupDelay.Size = new System.Drawing.Size(55, 20);
            this.ud_PopupDelay.TabIndex = 6;
            // 
            // lb_Delay
            // 
            this.lb_Delay.AutoSize = true;
            this.lb_Delay.Location = new System.Drawing.Point(7, 96);
            this.lb_Delay.Name = "lb_Delay";
            this.lb_Delay.Size = new System.Drawing.Size(85, 13);
            this.lb_Delay.TabIndex = 5;
            this.lb_Delay.Text = "Delay (Seconds)";
            // 
            // ck_ShowOK
            // 
            this.ck_ShowOK.AutoSize = true;
            this.ck_ShowOK.Location = new System.Drawing.Point(256, 95);
            this.ck_ShowOK.Name = "ck_ShowOK";
            this.ck_ShowOK.Size = new System.Drawing.Size(105, 17);
            this.ck_ShowOK.TabIndex = 4;
            this.ck_ShowOK.Text = "Show OK Button";
            this.ck_ShowOK.UseVisualStyleBackColor = true;
            // 
            // tb_PopupImageURL
            // 
            this.tb_PopupImageURL.Location = new System.Drawing.Point(7, 67);
            this.tb_PopupImageURL.Name = "tb_PopupImageURL";
            this.tb_PopupImageURL.Size = new System.Drawing.Size(347, 20);
            this.tb_PopupImageURL.TabIndex = 3;
            // 
            // lb_PopupImageURL
            // 
            this.lb_PopupImageURL.AutoSize = true;
            this.lb_PopupImageURL.Location = new System.Drawing.Point(7, 51);
            this.lb_PopupImageURL.Name = "lb_PopupImageURL";
            this.lb_PopupImageURL.Size = new System.Drawing.Size(95, 13);
            this.lb_PopupImageURL.TabIndex = 2;
            this.lb_PopupImageURL.Text = "Popup Image URL";
            // 
            // tb_PopupMessage
            // 
            this.tb_PopupMessage.Location = new System.Drawing.Point(7, 23);
            this.tb_PopupMessage.Name = "tb_PopupMessage";
            this.tb_PopupMessage.Size = new System.Drawing.Size(347, 20);
            this.tb_PopupMessage.TabIndex = 1;
            // 
            // lb_PopupMessage
            // 
            this.lb_PopupMessage.AutoSize = true;
            this.lb_PopupMessage.Location = new System.Drawing.Point(4, 6);
            this.lb_PopupMessage.Name = "lb_PopupMessage";
            this.lb_PopupMessage.Size = new System.Drawing.Size(84, 13);
            this.lb_PopupMessage.TabIndex = 0;
            this.lb_PopupMessage.Text = "Popup Message";
            // 
            // bt_HidePopup
            // 
            this.bt_HidePopup.Location = new System.Drawing.Point(292, 144);
            this.bt_HidePopup.Name = "bt_HidePopup";
            this.bt_HidePopup.Size = new System.Drawing.Size(84, 23);
            this.bt_HidePopup.TabIndex = 1;
            this.bt_HidePopup.Text = "Hide Popup";
            this.bt_HidePopup.UseVisualStyleBackColor = true;
            this.bt_HidePopup.Click += new System.EventHandler(this.bt_HidePopup_Click);
            // 
            // bt_ShowPopup
            // 
            this.bt_ShowPopup.Location = new System.Drawing.Point(10, 144);
            this.bt_ShowPopup.Name = "bt_ShowPopup";
            this.bt_ShowPopup.Size = new System.Drawing.Size(84, 23);
            this.bt_ShowPopup.TabIndex = 0;
            this.bt_ShowPopup.Text = "Show Popup";
            this.bt_ShowPopup.UseVisualStyleBackColor = true;
            this.bt_ShowPopup.Click += new System.EventHandler(this.bt_ShowPopup_Click);
            // 
            // gb_ScreenSaver
            // 
            this.gb_ScreenSaver.Controls.Add(this.gp_CustomDisplay);
            this.gb_ScreenSaver.Controls.Add(this.cb_ScreenSaverTime);
            this.gb_ScreenSaver.Controls.Add(this.lb_ScreenSaverStart);
            this.gb_ScreenSaver.Controls.Add(this.lb_ScreenSaverType);
            this.gb_ScreenSaver.Controls.Add(this.cb_ScreenSaverType);
            this.gb_ScreenSaver.Location = new System.Drawing.Point(15, 300);
            this.gb_ScreenSaver.Name = "gb_ScreenSaver";
            this.gb_ScreenSaver.Size = new System.Drawing.Size(382, 157);
            this.gb_ScreenSaver.TabIndex = 20;
            this.gb_ScreenSaver.TabStop = false;
            this.gb_ScreenSaver.Text = "Screen Saver";
            // 
            // gp_CustomDisplay
            // 
            this.gp_CustomDisplay.Controls.Add(this.cb_PhotoInterval);
            this.gp_CustomDisplay.Controls.Add(this.lb_ChangePhotosDelay);
            this.gp_CustomDisplay.Controls.Add(this.ck_ShufflePhotos);
            this.gp_CustomDisplay.Controls.Add(this.ck_ShowPhotos);
            this.gp_CustomDisplay.Controls.Add(this.ck_ShowTemperature);
            this.gp_CustomDisplay.Controls.Add(this.ck_ShowDate);
            this.gp_CustomDisplay.Controls.Add(this.ck_ShowTime);
            this.gp_CustomDisplay.Controls.Add(this.ck_ShowMedia);
            this.gp_CustomDisplay.Location = new System.Drawing.Point(10, 62);
            this.gp_CustomDisplay.Name = "gp_CustomDisplay";
            this.gp_CustomDisplay.Size = new System.Drawing.Size(361, 86);
            this.gp_CustomDisplay.TabIndex = 4;
            this.gp_CustomDisplay.TabStop = false;
            this.gp_CustomDisplay.Text = "Custom Display";
            // 
            // cb_PhotoInterval
            // 
            this.cb_PhotoInterval.FormattingEnabled = true;
            this.cb_PhotoInterval.Location = new System.Drawing.Point(217, 59);
            this.cb_PhotoInterval.Name = "cb_PhotoInterval";
            this.cb_PhotoInterval.Size = new System.Drawing.Size(134, 21);
            this.cb_PhotoInterval.TabIndex = 8;
            this.cb_PhotoInterval.SelectedValueChanged += new System.EventHandler(this.cb_PhotoInterval_SelectedValueChanged);
            // 
            // lb_ChangePhotosDelay
            // 
            this.lb_ChangePhotosDelay.AutoSize = true;
            this.lb_ChangePhotosDelay.Location = new System.Drawing.Point(128, 62);
            this.lb_ChangePhotosDelay.Name = "lb_ChangePhotosDelay";
            this.lb_ChangePhotosDelay.Size = new System.Drawing.Size(83, 13);
            this.lb_ChangePhotosDelay.TabIndex = 7;
            this.lb_ChangePhotosDelay.Text = "Change Photos:";
            // 
            // ck_ShufflePhotos
            // 
            this.ck_ShufflePhotos.AutoSize = true;
            this.ck_ShufflePhotos.Location = new System.Drawing.Point(256, 41);
            this.ck_ShufflePhotos.Name = "ck_ShufflePhotos";
            this.ck_ShufflePhotos.Size = new System.Drawing.Size(95, 17);
            this.ck_ShufflePhotos.TabIndex = 6;
            this.ck_ShufflePhotos.Text = "Shuffle Photos";
            this.ck_ShufflePhotos.UseVisualStyleBackColor = true;
            this.ck_ShufflePhotos.Click += new System.EventHandler(this.ck_ShufflePhotos_Click);
            // 
            // ck_ShowPhotos
            // 
            this.ck_ShowPhotos.AutoSize = true;
            this.ck_ShowPhotos.Location = new System.Drawing.Point(127, 41);
            this.ck_ShowPhotos.Name = "ck_ShowPhotos";
            this.ck_ShowPhotos.Size = new System.Drawing.Size(89, 17);
            this.ck_ShowPhotos.TabIndex = 4;
            this.ck_ShowPhotos.Text = "Show Photos";
            this.ck_ShowPhotos.UseVisualStyleBackColor = true;
            this.ck_ShowPhotos.Click += new System.EventHandler(this.ck_ShowPhotos_Click);
            // 
            // ck_ShowTemperature
            // 
            this.ck_ShowTemperature.AutoSize = true;
            this.ck_ShowTemperature.Location = new System.Drawing.Point(127, 20);
            this.ck_ShowTemperature.Name = "ck_ShowTemperature";
            this.ck_ShowTemperature.Size = new System.Drawing.Size(116, 17);
            this.ck_ShowTemperature.TabIndex = 3;
            this.ck_ShowTemperature.Text = "Show Temperature";
            this.ck_ShowTemperature.UseVisualStyleBackColor = true;
            this.ck_ShowTemperature.Click += new System.EventHandler(this.ck_ShowTemperature_Click);
            // 
            // ck_ShowDate
            // 
            this.ck_ShowDate.AutoSize = true;
            this.ck_ShowDate.Location = new System.Drawing.Point(10, 63);
            this.ck_ShowDate.Name = "ck_ShowDate";
            this.ck_ShowDate.Size = new System.Drawing.Size(79, 17);
            this.ck_ShowDate.TabIndex = 2;
            this.ck_ShowDate.Text = "Show Date";
            this.ck_ShowDate.UseVisualStyleBackColor = true;
            this.ck_ShowDate.Click += new System.EventHandler(this.ck_ShowDate_Click);
            // 
            // ck_ShowTime
            // 
            this.ck_ShowTime.AutoSize = true;
            this.ck_ShowTime.Location = new System.Drawing.Point(10, 41);
            this.ck_ShowTime.Name = "ck_ShowTime";
            this.ck_ShowTime.Size = new System.Drawing.Size(79, 17);
            this.ck_ShowTime.TabIndex = 1;
            this.ck_ShowTime.Text = "Show Time";
            this.ck_ShowTime.UseVisualStyleBackColor = true;
            this.ck_ShowTime.Click += new System.EventHandler(this.ck_ShowTime_Click);
            // 
            // ck_ShowMedia
            // 
            this.ck_ShowMedia.AutoSize = true;
            this.ck_ShowMedia.Location = new System.Drawing.Point(10, 20);
            this.ck_ShowMedia.Name = "ck_ShowMedia";
            this.ck_ShowMedia.Size = new System.Drawing.Size(85, 17);
            this.ck_ShowMedia.TabIndex = 0;
            this.ck_ShowMedia.Text = "Show Media";
            this.ck_ShowMedia.UseVisualStyleBackColor = true;
            this.ck_ShowMedia.Click += new System.EventHandler(this.ck_ShowMedia_Click);
            // 
            // cb_ScreenSaverTime
            // 
            this.cb_ScreenSaverTime.FormattingEnabled = true;
            this.cb_ScreenSaverTime.Location = new System.Drawing.Point(189, 34);
            this.cb_ScreenSaverTime.Name = "cb_ScreenSaverTime";
            this.cb_ScreenSaverTime.Size = new System.Drawing.Size(182, 21);
            this.cb_ScreenSaverTime.TabIndex = 3;
            this.cb_ScreenSaverTime.SelectedIndexChanged += new System.EventHandler(this.cb_ScreenSaverTime_SelectedIndexChanged);
            // 
            // lb_ScreenSaverStart
            // 
            this.lb_ScreenSaverStart.AutoSize = true;
            this.lb_ScreenSaverStart.Location = new System.Drawing.Point(185, 17);
            this.lb_ScreenSaverStart.Name = "lb_ScreenSaverStart";
            this.lb_ScreenSaverStart.Size = new System.Drawing.Size(186, 13);
            this.lb_ScreenSaverStart.TabIndex = 2;
            this.lb_ScreenSaverStart.Text = "Start screen saver after no activity for:";
            // 
            // lb_ScreenSaverType
            // 
            this.lb_ScreenSaverType.AutoSize = true;
            this.lb_ScreenSaverType.Location = new System.Drawing.Point(10, 15);
            this.lb_ScreenSaverType.Name = "lb_ScreenSaverType";
            this.lb_ScreenSaverType.Size = new System.Drawing.Size(102, 13);
            this.lb_ScreenSaverType.TabIndex = 1;
            this.lb_ScreenSaverType.Text = "Screen Saver Mode";
            // 
            // cb_ScreenSaverType
            // 
            this.cb_ScreenSaverType.FormattingEnabled = true;
            this.cb_ScreenSaverType.Location = new System.Drawing.Point(11, 34);
            this.cb_ScreenSaverType.Name = "cb_ScreenSaverType";
            this.cb_ScreenSaverType.Size = new System.Drawing.Size(140, 21);
            this.cb_ScreenSaverType.TabIndex = 0;
            this.cb_ScreenSaverType.SelectedValueChanged += new System.EventHandler(this.cb_ScreenSaverType_SelectedValueChanged);
            // 
            // ControlControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.gb_ScreenSaver);
            this.Controls.Add(this.gb_Popup);
            this.Controls.Add(this.gb_Suspend);
            this.Controls.Add(this.gb_Status);
            this.Name = "ControlControl";
            this.Size = new System.Drawing.Size(427, 568);
            this.Load += new System.EventHandler(this.ControlControl_Load);
            this.gb_Status.ResumeLayout(false);
            this.gb_Status.PerformLayout();
            this.gb_Suspend.ResumeLayout(false);
            this.gb_Suspend.PerformLayout();
            this.gb_Popup.ResumeLayout(false);
            this.pn_PopupSetup.ResumeLayout(false);
            this.pn_PopupSetup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ud_ScalePercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_PopupDelay)).EndInit();
            this.gb_ScreenSaver.ResumeLayout(false);
            this.gb_ScreenSaver.PerformLayout();
            this.gp_CustomDisplay.ResumeLayout(false);
            this.gp_CustomDisplay.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Never assigned in InitializeComponent, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox tb_CurrentStatus;
        private System.Windows.Forms.Button bt_SetStatus;
        private System.Windows.Forms.Button bt_ClearStatus;
        private System.Windows.Forms.Label lb_CurrentStatus;
        private System.Windows.Forms.GroupBox gb_Status;
        private System.Windows.Forms.GroupBox gb_Suspend;
        private System.Windows.Forms.ComboBox cb_SuspendTime;
        private System.Windows.Forms.Label lb_SuspendTime;
        private System.Windows.Forms.GroupBox gb_Popup;
        private System.Windows.Forms.Panel pn_PopupSetup;
        private System.Windows.Forms.NumericUpDown ud_ScalePercent;
        private System.Windows.Forms.Label lb_ScalePercent;
        private System.Windows.Forms.NumericUpDown ud_PopupDelay;
        private System.Windows.Forms.Label lb_Delay;
        private System.Windows.Forms.CheckBox ck_ShowOK;
        private System.Windows.Forms.TextBox tb_PopupImageURL;
        private System.Windows.Forms.Label lb_PopupImageURL;
        private System.Windows.Forms.TextBox tb_PopupMessage;
        private System.Windows.Forms.Label lb_PopupMessage;
        private System.Windows.Forms.Button bt_HidePopup;
        private System.Windows.Forms.Button bt_ShowPopup;
        private System.Windows.Forms.GroupBox gb_ScreenSaver;
        private System.Windows.Forms.Label lb_ScreenSaverType;
        private System.Windows.Forms.ComboBox cb_ScreenSaverType;
        private System.Windows.Forms.Label lb_ScreenSaverStart;
        private System.Windows.Forms.ComboBox cb_ScreenSaverTime;
        private System.Windows.Forms.GroupBox gp_CustomDisplay;
        private System.Windows.Forms.Label lb_ChangePhotosDelay;
        private System.Windows.Forms.CheckBox ck_ShufflePhotos;
        private System.Windows.Forms.CheckBox ck_ShowPhotos;
        private System.Windows.Forms.CheckBox ck_ShowTemperature;
        private System.Windows.Forms.CheckBox ck_ShowDate;
        private System.Windows.Forms.CheckBox ck_ShowTime;
        private System.Windows.Forms.CheckBox ck_ShowMedia;
        private System.Windows.Forms.ComboBox cb_PhotoInterval;
    }
}
