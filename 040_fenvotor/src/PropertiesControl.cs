/*
 * Shows a driver's settings in a WinForms panel and writes the user's edits back through the
 * driver's setters. The settings are the playlist-clear flag and delay, the audio latency profile,
 * the maximum audio quality, and which controllers take part in distributed audio, plus a link
 * that opens bundled documentation. On load the control subscribes to the driver's UpdateDisplay
 * event, asks for settings and fills the screen. UpdateScreen then repaints on every update,
 * rebuilding the device grid each time. Each edit handler pushes one value back to the driver, and
 * Dispose removes the event subscription.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;


namespace fenvotor
{
    /// <summary>
    /// Properties on driver... 
    /// </summary>
    public class PropertiesControl : UserControl
    {
        #region Fields

        private CheckBox ClearPlaylist_checkbox;

        private Label ClearAfter_label;

        private Label Minutes_label;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private NumericUpDown DelayMinutes_UpDown;
        private GroupBox groupBox1;
        private Button buttonSetLatency;
        private Label label2;
        private ComboBox comboBoxMaxQuality;
        private Label label3;
        /// <summary>
        /// Source of every displayed setting and target of every edit; it is assigned only by the
        /// constructor that takes a driver.
        /// </summary>
        private readonly Driver m_driver;
        private Label labelCurrentAudioQuality;
        private Label labelActiveQuality;
        private Label labelDistributedAudioText;
        private DataGridView m_distributedAudioConfig;
        private DataGridViewTextBoxColumn ColumnType;
        private DataGridViewTextBoxColumn ColumnController;
        private DataGridViewTextBoxColumn ColumnRoom;
        private DataGridViewTextBoxColumn Type;
        private DataGridViewCheckBoxColumn ColumnEnabled;
        private ComboBox comboBoxLatencyProfile;
        private LinkLabel linkLabelDocumentation;

        #endregion Fields

        #region Constructors (2)

        public PropertiesControl()
        {
            InitializeComponent();
        }

        public PropertiesControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
        }

        #endregion Constructors

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle_playerStatus = new DataGridViewCellStyle();
            DataGridViewCellStyle columnController_style = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle_room = new DataGridViewCellStyle();
            this.ClearPlaylist_checkbox = new System.Windows.Forms.CheckBox();
            this.DelayMinutes_UpDown = new System.Windows.Forms.NumericUpDown();
            this.ClearAfter_label = new System.Windows.Forms.Label();
            this.Minutes_label = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxLatencyProfile = new System.Windows.Forms.ComboBox();
            this.m_distributedAudioConfig = new System.Windows.Forms.DataGridView();
            this.ColumnController = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRoom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.labelDistributedAudioText = new System.Windows.Forms.Label();
            this.labelCurrentAudioQuality = new System.Windows.Forms.Label();
            this.labelActiveQuality = new System.Windows.Forms.Label();
            this.comboBoxMaxQuality = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonSetLatency = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.linkLabelDocumentation = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.DelayMinutes_UpDown)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_distributedAudioConfig)).BeginInit();
            this.SuspendLayout();
            // 
            // ClearPlaylist_checkbox
            // 
            this.ClearPlaylist_checkbox.Checked = true;
            this.ClearPlaylist_checkbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ClearPlaylist_checkbox.Location = new System.Drawing.Point(16, 35);
            this.ClearPlaylist_checkbox.Name = "ClearPlaylist_checkbox";
            this.ClearPlaylist_checkbox.Size = new System.Drawing.Size(312, 24);
            this.ClearPlaylist_checkbox.TabIndex = 0;
            this.ClearPlaylist_checkbox.Text = "Clear \"Now Playing\" queue when playback is finished";
            this.ClearPlaylist_checkbox.Click += new System.EventHandler(this.ClearPlaylist_checkbox_Click);
            // 
            // DelayMinutes_UpDown
            // 
            this.DelayMinutes_UpDown.Location = new System.Drawing.Point(90, 62);
            this.DelayMinutes_UpDown.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.DelayMinutes_UpDown.Name = "DelayMinutes_UpDown";
            this.DelayMinutes_UpDown.Size = new System.Drawing.Size(48, 20);
            this.DelayMinutes_UpDown.TabIndex = 1;
            this.DelayMinutes_UpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.DelayMinutes_UpDown.Leave += new System.EventHandler(this.DelayMinutes_UpDown_Leave);
            this.DelayMinutes_UpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DelayMinutes_UpDown_MouseUp);
            // 
            // ClearAfter_label
            // 
            this.ClearAfter_label.Location = new System.Drawing.Point(24, 62);
            this.ClearAfter_label.Name = "ClearAfter_label";
            this.ClearAfter_label.Size = new System.Drawing.Size(60, 24);
            this.ClearAfter_label.TabIndex = 2;
            this.ClearAfter_label.Text = "Clear after";
            // 
            // Minutes_label
            // 
            this.Minutes_label.Location = new System.Drawing.Point(146, 63);
            this.Minutes_label.Name = "Minutes_label";
            this.Minutes_label.Size = new System.Drawing.Size(100, 16);
            this.Minutes_label.TabIndex = 3;
            this.Minutes_label.Text = "Minutes";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.comboBoxLatencyProfile);
            this.groupBox1.Controls.Add(this.m_distributedAudioConfig);
            this.groupBox1.Controls.Add(this.labelDistributedAudioText);
            this.groupBox1.Controls.Add(this.labelCurrentAudioQuality);
            this.groupBox1.Controls.Add(this.labelActiveQuality);
            this.groupBox1.Controls.Add(this.comboBoxMaxQuality);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.buttonSetLatency);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(16, 93);
            this.groupBox1.MinimumSize = new System.Drawing.Size(343, 497);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(513, 505);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Advanced Audio System";
            // 
            // comboBoxLatencyProfile
            // 
            this.comboBoxLatencyProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLatencyProfile.FormattingEnabled = true;
            this.comboBoxLatencyProfile.Items.AddRange(new object[] {
            "Level 1 (Default) ",
            "Level 2",
            "Level 3"});
            this.comboBoxLatencyProfile.Location = new System.Drawing.Point(126, 21);
            this.comboBoxLatencyProfile.Name = "comboBoxLatencyProfile";
            this.comboBoxLatencyProfile.Size = new System.Drawing.Size(144, 21);
            this.comboBoxLatencyProfile.TabIndex = 34;
            // 
            // m_distributedAudioConfig
            // 
            this.m_distributedAudioConfig.AllowUserToAddRows = false;
            this.m_distributedAudioConfig.AllowUserToDeleteRows = false;
            this.m_distributedAudioConfig.AllowUserToResizeColumns = false;
            this.m_distributedAudioConfig.AllowUserToResizeRows = false;
            this.m_distributedAudioConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_distributedAudioConfig.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_distributedAudioConfig.BackgroundColor = System.Drawing.SystemColors.Window;
            this.m_distributedAudioConfig.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_distributedAudioConfig.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.m_distributedAudioConfig.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.m_distributedAudioConfig.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_distributedAudioConfig.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnController,
            this.ColumnRoom,
            this.Type,
            this.ColumnEnabled});
            columnController_style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnController_style.BackColor = System.Drawing.SystemColors.Window;
            columnController_style.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnController_style.ForeColor = System.Drawing.SystemColors.ControlText;
            columnController_style.SelectionBackColor = System.Drawing.SystemColors.Window;
            columnController_style.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            columnController_style.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_distributedAudioConfig.DefaultCellStyle = columnController_style;
            this.m_distributedAudioConfig.Location = new System.Drawing.Point(11, 142);
            this.m_distributedAudioConfig.Name = "m_distributedAudioConfig";
            this.m_distributedAudioConfig.RowHeadersVisible = false;
            this.m_distributedAudioConfig.Size = new System.Drawing.Size(492, 357);
            this.m_distributedAudioConfig.TabIndex = 33;
            this.m_distributedAudioConfig.CurrentCellDirtyStateChanged += new System.EventHandler(this.m_distributedAudioConfig_CurrentCellDirtyStateChanged);
            // 
            // ColumnController
            // 
            this.ColumnController.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnController.DataPropertyName = "Name";
            dataGridViewCellStyle_playerStatus.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColumnController.DefaultCellStyle = dataGridViewCellStyle_playerStatus;
            this.ColumnController.FillWeight = 40F;
            this.ColumnController.HeaderText = "Device Name";
            this.ColumnController.MinimumWidth = 50;
            this.ColumnController.Name = "ColumnController";
            this.ColumnController.ReadOnly = true;
            this.ColumnController.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ColumnRoom
            // 
            this.ColumnRoom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnRoom.DataPropertyName = "Room";
            dataGridViewCellStyle_room.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColumnRoom.DefaultCellStyle = dataGridViewCellStyle_room;
            this.ColumnRoom.FillWeight = 30F;
            this.ColumnRoom.HeaderText = "Room";
            this.ColumnRoom.MinimumWidth = 50;
            this.ColumnRoom.Name = "ColumnRoom";
            this.ColumnRoom.ReadOnly = true;
            // 
            // Type
            // 
            this.Type.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Type.DataPropertyName = "Type";
            this.Type.FillWeight = 28.62944F;
            this.Type.HeaderText = "Type";
            this.Type.MinimumWidth = 30;
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;
            this.Type.Width = 56;
            // 
            // ColumnEnabled
            // 
            this.ColumnEnabled.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnEnabled.DataPropertyName = "Enabled";
            this.ColumnEnabled.FillWeight = 10.15228F;
            this.ColumnEnabled.HeaderText = "Enabled";
            this.ColumnEnabled.MinimumWidth = 50;
            this.ColumnEnabled.Name = "ColumnEnabled";
            this.ColumnEnabled.Width = 52;
            // 
            // labelDistributedAudioText
            // 
            this.labelDistributedAudioText.AutoSize = true;
            this.labelDistributedAudioText.Location = new System.Drawing.Point(11, 125);
            this.labelDistributedAudioText.Name = "labelDistributedAudioText";
            this.labelDistributedAudioText.Size = new System.Drawing.Size(189, 13);
            this.labelDistributedAudioText.TabIndex = 32;
            this.labelDistributedAudioText.Text = "Distributed Audio Server Configuration:";
            // 
            // labelCurrentAudioQuality
            // 
            this.labelCurrentAudioQuality.AutoSize = true;
            this.labelCurrentAudioQuality.Location = new System.Drawing.Point(126, 76);
            this.labelCurrentAudioQuality.Name = "labelCurrentAudioQuality";
            this.labelCurrentAudioQuality.Size = new System.Drawing.Size(51, 13);
            this.labelCurrentAudioQuality.TabIndex = 30;
            this.labelCurrentAudioQuality.Text = "unknown";
            // 
            // labelActiveQuality
            // 
            this.labelActiveQuality.Location = new System.Drawing.Point(11, 76);
            this.labelActiveQuality.Name = "labelActiveQuality";
            this.labelActiveQuality.Size = new System.Drawing.Size(85, 19);
            this.labelActiveQuality.TabIndex = 29;
            this.labelActiveQuality.Text = "Active Quality";
            // 
            // comboBoxMaxQuality
            // 
            this.comboBoxMaxQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaxQuality.FormattingEnabled = true;
            this.comboBoxMaxQuality.Items.AddRange(new object[] {
            "48 kHz / 24 bit",
            "96 kHz / 24 bit",
            "192 kHz / 24 bit"});
            this.comboBoxMaxQuality.Location = new System.Drawing.Point(126, 48);
            this.comboBoxMaxQuality.Name = "comboBoxMaxQuality";
            this.comboBoxMaxQuality.Size = new System.Drawing.Size(144, 21);
            this.comboBoxMaxQuality.TabIndex = 24;
            this.comboBoxMaxQuality.SelectionChangeCommitted += new System.EventHandler(this.comboBoxMaxQuality_SelectionChangeCommitted);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(11, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 19);
            this.label3.TabIndex = 23;
            this.label3.Text = "Max Quality";
            // 
            // buttonSetLatency
            // 
            this.buttonSetLatency.Location = new System.Drawing.Point(277, 20);
            this.buttonSetLatency.Name = "buttonSetLatency";
            this.buttonSetLatency.Size = new System.Drawing.Size(80, 23);
            this.buttonSetLatency.TabIndex = 19;
            this.buttonSetLatency.Text = "Set Latency";
            this.buttonSetLatency.UseVisualStyleBackColor = true;
            this.buttonSetLatency.Click += new System.EventHandler(this.buttonSetLatency_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(11, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 19);
            this.label2.TabIndex = 16;
            this.label2.Text = "Audio Latency Profile";
            // 
            // linkLabelDocumentation
            // 
            this.linkLabelDocumentation.Dock = System.Windows.Forms.DockStyle.Top;
            this.linkLabelDocumentation.Location = new System.Drawing.Point(0, 0);
            this.linkLabelDocumentation.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabelDocumentation.Name = "linkLabelDocumentation";
            this.linkLabelDocumentation.Size = new System.Drawing.Size(544, 26);
            this.linkLabelDocumentation.TabIndex = 172;
            this.linkLabelDocumentation.TabStop = true;
            this.linkLabelDocumentation.Text = "View External Documentation";
            this.linkLabelDocumentation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelDocumentation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDocumentation_LinkClicked);
            // 
            // PropertiesControl
            // 
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(20, 0);
            this.Controls.Add(this.linkLabelDocumentation);
            this.Controls.Add(this.Minutes_label);
            this.Controls.Add(this.ClearAfter_label);
            this.Controls.Add(this.DelayMinutes_UpDown);
            this.Controls.Add(this.ClearPlaylist_checkbox);
            this.Controls.Add(this.groupBox1);
            this.Name = "PropertiesControl";
            this.Load += new System.EventHandler(this.OnLoad);
            this.Size = new System.Drawing.Size(544, 620);
            ((System.ComponentModel.ISupportInitialize)(this.DelayMinutes_UpDown)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_distributedAudioConfig)).EndInit();
            this.ResumeLayout(false);

		}

        #region Methods

        // Protected Methods

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Removing the UpdateDisplay handler stops the driver from keeping this control alive
            // and calling UpdateScreen on it after disposal.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (m_driver != null)
                {
                    m_driver.UpdateDisplay -= UpdateScreen;
                }
            }
            base.Dispose(disposing);
        }

        // Private Methods

        private void OnLoad(object sender, EventArgs e)
        {
            // The control subscribes before GetSettings so that any UpdateDisplay raised while
            // settings load reaches UpdateScreen. The direct call afterwards fills the screen even
            // if no event arrives.
            this.SetClearDelayValue();
            m_driver.UpdateDisplay += UpdateScreen;
            m_driver.GetSettings();
            this.UpdateScreen();
        }

        /// <summary>
        /// Order matters in both branches. For 0, Minimum drops to 0 before Value is set, because
        /// Value 0 below a minimum of 1 would throw. For a delay of 30, Value becomes 30 and the
        /// minimum is then raised to 1, so the spinner cannot be stepped down to 0.
        /// </summary>
        private void SetClearDelayValue()
        {
            if (m_driver.PlaylistClearDelay == 0)
            {
                DelayMinutes_UpDown.Minimum = 0;
                DelayMinutes_UpDown.Value = 0;
            }
            else
            {
                DelayMinutes_UpDown.Value = m_driver.PlaylistClearDelay;
                DelayMinutes_UpDown.Minimum = 1;
            }
        }

        private void UpdateScreen()
        {
            // Driver events may arrive off the UI thread, so the call is re-posted through Invoke.
            // Any exception from Invoke is discarded.
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new EventHandlerDisplayUpdate(UpdateScreen));
                }
                catch { }
            }
            else
            {
                // The clear flag drives the checkbox and also enables or disables the delay
                // spinner and its two labels.
                ClearPlaylist_checkbox.Checked = m_driver.HasPlaylistClear;
                DelayMinutes_UpDown.Enabled = m_driver.HasPlaylistClear;
                ClearAfter_label.Enabled = m_driver.HasPlaylistClear;
                Minutes_label.Enabled = m_driver.HasPlaylistClear;
                this.SetClearDelayValue();

                // Get the latency from the driver
                this.comboBoxLatencyProfile.SelectedIndex = m_driver.AudioLatency;
                this.comboBoxLatencyProfile.Enabled = true;
                buttonSetLatency.Enabled = true;

                // MaxQuality and ActiveQuality are read as 1-based indexes into the quality list:
                // MaxQuality 2 selects index 1, "96 kHz / 24 bit". A value of 0 or below selects
                // the first item and shows a CD-quality caption instead.
                if (m_driver.MaxQuality > 0)
                {
                    comboBoxMaxQuality.SelectedIndex = m_driver.MaxQuality - 1;
                    this.labelCurrentAudioQuality.Text = comboBoxMaxQuality.Items[m_driver.ActiveQuality - 1].ToString();
                }
                else
                {
                    comboBoxMaxQuality.SelectedIndex = 0;
                    this.labelCurrentAudioQuality.Text = "44.1 kHz / 16 bit (CD)";
                }

                // When MqaEnabled is set, the quality combo box is locked and this caption
                // replaces whatever the block above wrote.
                if (m_driver.MqaEnabled)
                {
                    comboBoxMaxQuality.Enabled = false;
                    this.labelCurrentAudioQuality.Text = "96 kHz / 24 bit - MQA";
                    this.labelCurrentAudioQuality.ForeColor = System.Drawing.Color.Green;
                }
                else
                {
                    comboBoxMaxQuality.Enabled = true;
                    this.labelCurrentAudioQuality.ForeColor = System.Drawing.SystemColors.ControlText;
                }

                // Each controller becomes a row, but only rows reporting SupportsDistributedAudio
                // are kept. A kept row is enabled unless its DeviceID is in the exclusion list; a
                // null list enables every row.
                List<int> excludedDistributedDevices = m_driver.ExcludedDistributedDevId;

                List<IDriver> driverList = ((DriverBase)m_driver).GetAllControllers();

                List<DistributedAudioDataGridRow> rows = new List<DistributedAudioDataGridRow>();

                foreach (IDriver controller in driverList)
                {
                    DistributedAudioDataGridRow row = new DistributedAudioDataGridRow(controller.DeviceID);

                    if (row != null)
                    {
                        if (row.SupportsDistributedAudio)
                        {
                            if (excludedDistributedDevices != null && excludedDistributedDevices.Contains(controller.DeviceID))
                            {
                                row.Enabled = false;
                            }
                            else
                            {
                                row.Enabled = true;
                            }

                            // Kept rows report checkbox edits back through
                            // DistributedAudioConfigChanged.
                            row.Changed += DistributedAudioConfigChanged;
                            rows.Add(row);
                        }
                    }
                }

                m_distributedAudioConfig.DataSource = null;
                // With column generation off, only the four designer columns appear, each picking
                // a row property by its DataPropertyName.
                m_distributedAudioConfig.AutoGenerateColumns = false;
                m_distributedAudioConfig.DataSource = rows;
            }
        }

        private void ClearPlaylist_checkbox_Click(object sender, System.EventArgs e)
        {
            // Click fires after the checkbox has toggled, so Checked already holds the new state.
            m_driver.SetPlaylistClearFlag(ClearPlaylist_checkbox.Checked);
        }

        /// <summary>
        /// The delay is saved when the spinner arrows are released. The minimum then stays 0 only
        /// if the value is 0, so once a nonzero delay is chosen, 0 can no longer be reached.
        /// </summary>
        void DelayMinutes_UpDown_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            m_driver.SetPlaylistClearDelay(DelayMinutes_UpDown.Value);
            DelayMinutes_UpDown.Minimum = DelayMinutes_UpDown.Value == 0 ? 0 : 1;
        }

        /// <summary>
        /// Same as the mouse-up path, but for values that are typed and confirmed by leaving the
        /// control.
        /// </summary>
        void DelayMinutes_UpDown_Leave(object sender, System.EventArgs e)
        {
            m_driver.SetPlaylistClearDelay(DelayMinutes_UpDown.Value);
            DelayMinutes_UpDown.Minimum = DelayMinutes_UpDown.Value == 0 ? 0 : 1;
        }

        private void numericUpDownAudioLatency_ValueChanged(object sender, EventArgs e)
        {
                buttonSetLatency.Enabled = true;
        }

        private void buttonSetLatency_Click(object sender, EventArgs e)
        {
            try
            {
                // The selected index 0–2 is passed directly as the latency level. An
                // ArgumentOutOfRangeException from the driver is ignored.
                m_driver.SetAudioLatency(comboBoxLatencyProfile.SelectedIndex);
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }
        }

        private void comboBoxMaxQuality_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Index 0–2 becomes quality 1–3, which matches UpdateScreen's 1-based reading.
                // Out-of-range errors are swallowed, and the notice below still runs.
                m_driver.SetMaxQuality(comboBoxMaxQuality.SelectedIndex + 1);
            }
            catch (ArgumentOutOfRangeException)
            {
            }

            // The notice appears at most once, and only if at least one non-null device matches
            // that file name.
            List<Quasario.Client.Device> moipControllers = Quasario.Client.C4System.Instance.ItemManager.GetDevicesByFilename("binary_moip_controller.c4i");
            foreach (Quasario.Client.Device device in moipControllers)
            {
                if (device != null)
                {
                    MessageBox.Show("Note: Changing Audio Quality may require rebooting MOIP receivers. This can be performed through OVRC.");
                    break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole exclusion list from every bound row's Enabled flag and replaces the
        /// driver's list with it. The changed row and the other rows are tested in the same way.
        /// </summary>
        private void DistributedAudioConfigChanged(DistributedAudioDataGridRow row)
        {
            List<DistributedAudioDataGridRow> rows = m_distributedAudioConfig.DataSource as List<DistributedAudioDataGridRow>;
            List<int> exclusions = new List<int>();

            foreach (DistributedAudioDataGridRow dbRow in rows)
            {
                if (row == dbRow)
                {
                    if (!row.Enabled)
                        exclusions.Add(row.DeviceId);
                }
                else
                {
                    if (!dbRow.Enabled)
                        exclusions.Add(dbRow.DeviceId);
                }
            }

            m_driver.ExcludedDistributedDevId = exclusions;
        }

        private void m_distributedAudioConfig_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Committing as soon as the cell is dirty makes a checkbox click update the bound
            // row's Enabled at once, rather than waiting for the cell to lose focus.
            m_distributedAudioConfig.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void richTextBoxDesc_MouseLeave(object sender, EventArgs e)
        {
        }

        private void myProcess_Exited(object sender, System.EventArgs e)
        {
            // The temporary file's path was passed as the process arguments, so it is deleted once
            // the viewer exits.
            System.Diagnostics.Process myProcess = sender as System.Diagnostics.Process;

            if (myProcess != null)
                System.IO.File.Delete(myProcess.StartInfo.Arguments);
        }

        private void linkLabelDocumentation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The RTF resource is loaded into a RichTextBox only so that it can be written out as
            // a file under a random name in the temp folder.
            RichTextBox rtxBox = new System.Windows.Forms.RichTextBox();
            rtxBox.Rtf = Properties.Resources.DigitalMediaPropertiesDocumentation;
            string temp = System.IO.Path.GetRandomFileName();
            temp = System.IO.Path.ChangeExtension(temp, "rtf");
            temp = System.IO.Path.Combine(System.IO.Path.GetTempPath(), temp);

            try
            {
                // CreateNew fails if the name already exists, so an IOException here aborts
                // instead of overwriting. SaveFile then fills the empty file.
                using (System.IO.FileStream strm = new System.IO.FileStream(temp, System.IO.FileMode.CreateNew))
                {
                }
            }
            catch (System.IO.IOException)
            {
                return;
            }

            rtxBox.SaveFile(temp, RichTextBoxStreamType.RichText);

            System.Diagnostics.Process myProcess = new System.Diagnostics.Process();

            // Prepare the process to run
            myProcess.StartInfo.FileName = "wordpad.exe";
            myProcess.StartInfo.Arguments = temp;
            // Exited only fires if EnableRaisingEvents is true before Start; that event is what
            // removes the temp file.
            myProcess.EnableRaisingEvents = true;
            myProcess.Exited += new EventHandler(myProcess_Exited);
            myProcess.Start();
        }

        #endregion Methods
    }
}
