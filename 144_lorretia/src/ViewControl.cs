/*
 * Lets the user set up a weekly backup schedule and pick what backups include, and restore a
 * backup chosen from a list, with all data coming from an Agent. The constructor subscribes to
 * Agent events and Dispose removes them. Agent events may arrive off the UI thread, so each
 * handler first re-posts itself with BeginInvoke. UpdateControls copies the agent's schedule and
 * options into the controls while m_updatingControls is raised, so only real user edits set
 * m_unsavedChanges. While edits are unsaved, agent events leave the form alone, and Save writes
 * the controls back to the agent. Load starts a 5-second license timer and fills the backup list,
 * deferring the refresh through m_RefreshBackupList while the agent is busy.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using System.Drawing;

namespace lorretia
{
    public class ViewControl : UserControl
    {
        /// <summary>
        /// True while a backup list refresh is still owed. Load sets it when the agent is busy, and
        /// OnBackupStateChanged clears it and refreshes on the first Idle state. It starts true, so
        /// an Idle state reported before Load runs also triggers a refresh.
        /// </summary>
        bool m_RefreshBackupList = true;

        public ViewControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Chains to the parameterless constructor so the child controls exist before any agent
        /// event can reach a handler. It then subscribes five handlers, and Dispose removes the
        /// same five.
        /// </summary>
        public ViewControl(Agent agent) : this()
        {
            m_agent = agent;
            m_agent.OnBackupSelectionChanged += new BackupSelectionChangedHandler(this.OnBackupSelectionChanged);
            m_agent.OnBackupListEmpty += new BackupListEmptyHandler(this.ViewDisplayDisable);
            m_currentBackupID = 0;
            m_currentName = "";
            m_Categories = new Dictionary<int, string>();
            m_Severities = new Dictionary<int, string>();
            m_agent.OnBackupStateChanged += new BackupStateHandler(OnBackupStateChanged);
            m_agent.OnBackupSetupChanged += new BackupSetupHandler(OnBackupSetupChanged);
            m_agent.OnBackupListChanged += new BackupListChangedHandler(OnBackupListChanged);
            // Both flags start false: nothing has been edited and no programmatic update is under
            // way.
            m_unsavedChanges = false;
            m_updatingControls = false;
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The timer is torn down first so no later tick calls into the agent. Removing
            // handlers with fresh delegate instances works because delegates compare equal by
            // target and method.
            if (disposing)
            {
                TearDownTimer();
                m_agent.OnBackupSelectionChanged -= new BackupSelectionChangedHandler(this.OnBackupSelectionChanged);
                m_agent.OnBackupListEmpty -= new BackupListEmptyHandler(this.ViewDisplayDisable);
                m_agent.OnBackupStateChanged -= new BackupStateHandler(OnBackupStateChanged);
                m_agent.OnBackupSetupChanged -= new BackupSetupHandler(OnBackupSetupChanged);
                m_agent.OnBackupListChanged -= new BackupListChangedHandler(OnBackupListChanged);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_headerPanel = new Quasario.Designer.Controls.GradientPanel();
            this.m_subHeader = new Quasario.Designer.Controls.GradientPanel();
            this.panelBackup = new System.Windows.Forms.Panel();
            this.gradientPanel3 = new Quasario.Designer.Controls.GradientPanel();
            this.tabControlBackupRestore = new System.Windows.Forms.TabControl();
            this.tabBackup = new System.Windows.Forms.TabPage();
            this.groupBoxEnableBackups = new System.Windows.Forms.GroupBox();
            this.checkBoxEnableBackups = new System.Windows.Forms.CheckBox();
            this.txtState = new System.Windows.Forms.Label();
            this.numericUpDownNumBackups = new System.Windows.Forms.NumericUpDown();
            this.labelHowMany = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.labelWhen = new System.Windows.Forms.Label();
            this.checkBoxSaturday = new System.Windows.Forms.CheckBox();
            this.checkBoxFriday = new System.Windows.Forms.CheckBox();
            this.checkBoxThursday = new System.Windows.Forms.CheckBox();
            this.checkBoxWednesday = new System.Windows.Forms.CheckBox();
            this.checkBoxTuesday = new System.Windows.Forms.CheckBox();
            this.checkBoxMonday = new System.Windows.Forms.CheckBox();
            this.checkBoxSunday = new System.Windows.Forms.CheckBox();
            this.labelWhatDays = new System.Windows.Forms.Label();
            this.groupBoxBackupInclude = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBoxBackUpWallpaper = new System.Windows.Forms.CheckBox();
            this.checkBoxBackUpAnnouncements = new System.Windows.Forms.CheckBox();
            this.checkBoxBackUpCoverArt = new System.Windows.Forms.CheckBox();
            this.checkBoxBackUpUsernames = new System.Windows.Forms.CheckBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonSaveAndBackUp = new System.Windows.Forms.Button();
            this.tabRestore = new System.Windows.Forms.TabPage();
            this.lstBackups = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderBuild = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDate = new System.Windows.Forms.ColumnHeader();
            this.buttonRestore = new System.Windows.Forms.Button();
            this.labelWhichBackup = new System.Windows.Forms.Label();
            this.BackupError = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelBackup.SuspendLayout();
            this.tabControlBackupRestore.SuspendLayout();
            this.tabBackup.SuspendLayout();
            this.groupBoxEnableBackups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumBackups)).BeginInit();
            this.groupBoxBackupInclude.SuspendLayout();
            this.tabRestore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BackupError)).BeginInit();
            this.SuspendLayout();
            // 
            // m_headerPanel
            // 
            this.m_headerPanel.HasBottomBorder = true;
            this.m_headerPanel.HasTopBorder = false;
            this.m_headerPanel.Location = new System.Drawing.Point(0, 0);
            this.m_headerPanel.Name = "m_headerPanel";
            this.m_headerPanel.PanelType = Quasario.Designer.Controls.GradientPanelType.Parent;
            this.m_headerPanel.Size = new System.Drawing.Size(200, 23);
            this.m_headerPanel.TabIndex = 25;
            // 
            // m_subHeader
            // 
            this.m_subHeader.HasBottomBorder = true;
            this.m_subHeader.HasTopBorder = false;
            this.m_subHeader.Location = new System.Drawing.Point(0, 0);
            this.m_subHeader.Name = "m_subHeader";
            this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.Parent;
            this.m_subHeader.Size = new System.Drawing.Size(200, 23);
            this.m_subHeader.TabIndex = 24;
            // 
            // panelBackup
            // 
            this.panelBackup.BackColor = System.Drawing.Color.White;
            this.panelBackup.Controls.Add(this.gradientPanel3);
            this.panelBackup.Controls.Add(this.tabControlBackupRestore);
            this.panelBackup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBackup.Location = new System.Drawing.Point(0, 0);
            this.panelBackup.Name = "panelBackup";
            this.panelBackup.Size = new System.Drawing.Size(664, 505);
            this.panelBackup.TabIndex = 23;
            // 
            // gradientPanel3
            // 
            this.gradientPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel3.HasBottomBorder = true;
            this.gradientPanel3.HasTopBorder = false;
            this.gradientPanel3.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel3.Name = "gradientPanel3";
            this.gradientPanel3.PanelType = Quasario.Designer.Controls.GradientPanelType.Parent;
            this.gradientPanel3.Size = new System.Drawing.Size(664, 23);
            this.gradientPanel3.TabIndex = 23;
            this.gradientPanel3.Text = "Automatic Project Backups";
            // 
            // tabControlBackupRestore
            // 
            this.tabControlBackupRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlBackupRestore.Controls.Add(this.tabBackup);
            this.tabControlBackupRestore.Controls.Add(this.tabRestore);
            this.tabControlBackupRestore.Location = new System.Drawing.Point(3, 29);
            this.tabControlBackupRestore.Name = "tabControlBackupRestore";
            this.tabControlBackupRestore.SelectedIndex = 0;
            this.tabControlBackupRestore.Size = new System.Drawing.Size(650, 487);
            this.tabControlBackupRestore.TabIndex = 26;
            // 
            // tabBackup
            // 
            this.tabBackup.AutoScroll = true;
            this.tabBackup.Controls.Add(this.groupBoxEnableBackups);
            this.tabBackup.Controls.Add(this.buttonSave);
            this.tabBackup.Controls.Add(this.buttonSaveAndBackUp);
            this.tabBackup.Location = new System.Drawing.Point(4, 22);
            this.tabBackup.Name = "tabBackup";
            this.tabBackup.Padding = new System.Windows.Forms.Padding(3);
            this.tabBackup.Size = new System.Drawing.Size(642, 461);
            this.tabBackup.TabIndex = 0;
            this.tabBackup.Text = "Backup";
            this.tabBackup.UseVisualStyleBackColor = true;
            // 
            // groupBoxEnableBackups
            // 
            this.groupBoxEnableBackups.Controls.Add(this.checkBoxEnableBackups);
            this.groupBoxEnableBackups.Controls.Add(this.txtState);
            this.groupBoxEnableBackups.Controls.Add(this.numericUpDownNumBackups);
            this.groupBoxEnableBackups.Controls.Add(this.labelHowMany);
            this.groupBoxEnableBackups.Controls.Add(this.dateTimePicker1);
            this.groupBoxEnableBackups.Controls.Add(this.labelWhen);
            this.groupBoxEnableBackups.Controls.Add(this.checkBoxSaturday);
            this.groupBoxEnableBackups.Controls.Add(this.checkBoxFriday);
            this.groupBoxEnableBackups.Controls.Add(this.checkBoxThursday);
            this.groupBoxEnableBackups.Controls.Add(this.checkBoxWednesday);
            this.groupBoxEnableBackups.Controls.Add(this.checkBoxTuesday);
            this.groupBoxEnableBackups.Controls.Add(this.checkBoxMonday);
            this.groupBoxEnableBackups.Controls.Add(this.checkBoxSunday);
            this.groupBoxEnableBackups.Controls.Add(this.labelWhatDays);
            this.groupBoxEnableBackups.Controls.Add(this.groupBoxBackupInclude);
            this.groupBoxEnableBackups.Location = new System.Drawing.Point(21, 21);
            this.groupBoxEnableBackups.Name = "groupBoxEnableBackups";
            this.groupBoxEnableBackups.Size = new System.Drawing.Size(621, 376);
            this.groupBoxEnableBackups.TabIndex = 6;
            this.groupBoxEnableBackups.TabStop = false;
            // 
            // checkBoxEnableBackups
            // 
            this.checkBoxEnableBackups.AutoSize = true;
            this.checkBoxEnableBackups.BackColor = System.Drawing.Color.White;
            this.checkBoxEnableBackups.Location = new System.Drawing.Point(6, 0);
            this.checkBoxEnableBackups.Name = "checkBoxEnableBackups";
            this.checkBoxEnableBackups.Size = new System.Drawing.Size(122, 17);
            this.checkBoxEnableBackups.TabIndex = 0;
            this.checkBoxEnableBackups.Text = "Scheduled Backups";
            this.checkBoxEnableBackups.UseVisualStyleBackColor = false;
            this.checkBoxEnableBackups.CheckedChanged += new System.EventHandler(this.checkBoxEnableBackups_CheckedChanged);
            // 
            // txtState
            // 
            this.txtState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtState.AutoSize = true;
            this.txtState.Location = new System.Drawing.Point(24, 310);
            this.txtState.MaximumSize = new System.Drawing.Size(595, 0);
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(0, 13);
            this.txtState.TabIndex = 31;
            // 
            // numericUpDownNumBackups
            // 
            this.numericUpDownNumBackups.Location = new System.Drawing.Point(35, 363);
            this.numericUpDownNumBackups.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNumBackups.Name = "numericUpDownNumBackups";
            this.numericUpDownNumBackups.Size = new System.Drawing.Size(53, 20);
            this.numericUpDownNumBackups.TabIndex = 27;
            this.numericUpDownNumBackups.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownNumBackups.Visible = false;
            // 
            // labelHowMany
            // 
            this.labelHowMany.AutoSize = true;
            this.labelHowMany.Location = new System.Drawing.Point(24, 340);
            this.labelHowMany.Name = "labelHowMany";
            this.labelHowMany.Size = new System.Drawing.Size(207, 13);
            this.labelHowMany.TabIndex = 26;
            this.labelHowMany.Text = "How many backups do you want to keep?";
            this.labelHowMany.Visible = false;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "h tt";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(35, 280);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ShowUpDown = true;
            this.dateTimePicker1.Size = new System.Drawing.Size(64, 20);
            this.dateTimePicker1.TabIndex = 25;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // labelWhen
            // 
            this.labelWhen.AutoSize = true;
            this.labelWhen.Location = new System.Drawing.Point(24, 257);
            this.labelWhen.Name = "labelWhen";
            this.labelWhen.Size = new System.Drawing.Size(467, 13);
            this.labelWhen.TabIndex = 24;
            this.labelWhen.Text = "When do you want to back up your system? (Backup will occur at a random time durin" +
    "g this hour.)";
            // 
            // checkBoxSaturday
            // 
            this.checkBoxSaturday.AutoSize = true;
            this.checkBoxSaturday.Location = new System.Drawing.Point(295, 230);
            this.checkBoxSaturday.Name = "checkBoxSaturday";
            this.checkBoxSaturday.Size = new System.Drawing.Size(39, 17);
            this.checkBoxSaturday.TabIndex = 8;
            this.checkBoxSaturday.Text = "Sa";
            this.checkBoxSaturday.UseVisualStyleBackColor = true;
            this.checkBoxSaturday.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // checkBoxFriday
            // 
            this.checkBoxFriday.AutoSize = true;
            this.checkBoxFriday.Location = new System.Drawing.Point(250, 230);
            this.checkBoxFriday.Name = "checkBoxFriday";
            this.checkBoxFriday.Size = new System.Drawing.Size(32, 17);
            this.checkBoxFriday.TabIndex = 7;
            this.checkBoxFriday.Text = "F";
            this.checkBoxFriday.UseVisualStyleBackColor = true;
            this.checkBoxFriday.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // checkBoxThursday
            // 
            this.checkBoxThursday.AutoSize = true;
            this.checkBoxThursday.Location = new System.Drawing.Point(205, 230);
            this.checkBoxThursday.Name = "checkBoxThursday";
            this.checkBoxThursday.Size = new System.Drawing.Size(39, 17);
            this.checkBoxThursday.TabIndex = 6;
            this.checkBoxThursday.Text = "Th";
            this.checkBoxThursday.UseVisualStyleBackColor = true;
            this.checkBoxThursday.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // checkBoxWednesday
            // 
            this.checkBoxWednesday.AutoSize = true;
            this.checkBoxWednesday.Location = new System.Drawing.Point(170, 230);
            this.checkBoxWednesday.Name = "checkBoxWednesday";
            this.checkBoxWednesday.Size = new System.Drawing.Size(37, 17);
            this.checkBoxWednesday.TabIndex = 5;
            this.checkBoxWednesday.Text = "W";
            this.checkBoxWednesday.UseVisualStyleBackColor = true;
            this.checkBoxWednesday.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // checkBoxTuesday
            // 
            this.checkBoxTuesday.AutoSize = true;
            this.checkBoxTuesday.Location = new System.Drawing.Point(125, 230);
            this.checkBoxTuesday.Name = "checkBoxTuesday";
            this.checkBoxTuesday.Size = new System.Drawing.Size(39, 17);
            this.checkBoxTuesday.TabIndex = 4;
            this.checkBoxTuesday.Text = "Tu";
            this.checkBoxTuesday.UseVisualStyleBackColor = true;
            this.checkBoxTuesday.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // checkBoxMonday
            // 
            this.checkBoxMonday.AutoSize = true;
            this.checkBoxMonday.Location = new System.Drawing.Point(80, 230);
            this.checkBoxMonday.Name = "checkBoxMonday";
            this.checkBoxMonday.Size = new System.Drawing.Size(35, 17);
            this.checkBoxMonday.TabIndex = 3;
            this.checkBoxMonday.Text = "M";
            this.checkBoxMonday.UseVisualStyleBackColor = true;
            this.checkBoxMonday.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // checkBoxSunday
            // 
            this.checkBoxSunday.AutoSize = true;
            this.checkBoxSunday.Location = new System.Drawing.Point(35, 230);
            this.checkBoxSunday.Name = "checkBoxSunday";
            this.checkBoxSunday.Size = new System.Drawing.Size(39, 17);
            this.checkBoxSunday.TabIndex = 2;
            this.checkBoxSunday.Text = "Su";
            this.checkBoxSunday.UseVisualStyleBackColor = true;
            this.checkBoxSunday.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // labelWhatDays
            // 
            this.labelWhatDays.AutoSize = true;
            this.labelWhatDays.Location = new System.Drawing.Point(24, 207);
            this.labelWhatDays.Name = "labelWhatDays";
            this.labelWhatDays.Size = new System.Drawing.Size(256, 13);
            this.labelWhatDays.TabIndex = 23;
            this.labelWhatDays.Text = "On which day would you like to back up this system?";
            // 
            // groupBoxBackupInclude
            // 
            this.groupBoxBackupInclude.Controls.Add(this.label1);
            this.groupBoxBackupInclude.Controls.Add(this.checkBox1);
            this.groupBoxBackupInclude.Controls.Add(this.checkBoxBackUpWallpaper);
            this.groupBoxBackupInclude.Controls.Add(this.checkBoxBackUpAnnouncements);
            this.groupBoxBackupInclude.Controls.Add(this.checkBoxBackUpCoverArt);
            this.groupBoxBackupInclude.Controls.Add(this.checkBoxBackUpUsernames);
            this.groupBoxBackupInclude.Location = new System.Drawing.Point(21, 36);
            this.groupBoxBackupInclude.MinimumSize = new System.Drawing.Size(258, 132);
            this.groupBoxBackupInclude.Name = "groupBoxBackupInclude";
            this.groupBoxBackupInclude.Size = new System.Drawing.Size(577, 160);
            this.groupBoxBackupInclude.TabIndex = 22;
            this.groupBoxBackupInclude.TabStop = false;
            this.groupBoxBackupInclude.Text = "What would you like to include in your backups?";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 133);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(479, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Enabled = false;
            this.checkBox1.Location = new System.Drawing.Point(14, 19);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(297, 17);
            this.checkBox1.TabIndex = 6;
            this.checkBox1.Text = "Project Data (drivers, connections, meshes, programming)";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // checkBoxBackUpWallpaper
            // 
            this.checkBoxBackUpWallpaper.AutoSize = true;
            this.checkBoxBackUpWallpaper.Location = new System.Drawing.Point(14, 107);
            this.checkBoxBackUpWallpaper.Name = "checkBoxBackUpWallpaper";
            this.checkBoxBackUpWallpaper.Size = new System.Drawing.Size(183, 17);
            this.checkBoxBackUpWallpaper.TabIndex = 5;
            this.checkBoxBackUpWallpaper.Text = "Wallpaper (backgrounds, photos)";
            this.checkBoxBackUpWallpaper.UseVisualStyleBackColor = true;
            this.checkBoxBackUpWallpaper.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // checkBoxBackUpAnnouncements
            // 
            this.checkBoxBackUpAnnouncements.AutoSize = true;
            this.checkBoxBackUpAnnouncements.Location = new System.Drawing.Point(14, 85);
            this.checkBoxBackUpAnnouncements.Name = "checkBoxBackUpAnnouncements";
            this.checkBoxBackUpAnnouncements.Size = new System.Drawing.Size(159, 17);
            this.checkBoxBackUpAnnouncements.TabIndex = 4;
            this.checkBoxBackUpAnnouncements.Text = "Announcements (audio files)";
            this.checkBoxBackUpAnnouncements.UseVisualStyleBackColor = true;
            this.checkBoxBackUpAnnouncements.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // checkBoxBackUpCoverArt
            // 
            this.checkBoxBackUpCoverArt.AutoSize = true;
            this.checkBoxBackUpCoverArt.Location = new System.Drawing.Point(14, 63);
            this.checkBoxBackUpCoverArt.Name = "checkBoxBackUpCoverArt";
            this.checkBoxBackUpCoverArt.Size = new System.Drawing.Size(287, 17);
            this.checkBoxBackUpCoverArt.TabIndex = 2;
            this.checkBoxBackUpCoverArt.Text = "Media Artwork (album/movie art, channel/station logos)";
            this.checkBoxBackUpCoverArt.UseVisualStyleBackColor = true;
            this.checkBoxBackUpCoverArt.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // checkBoxBackUpUsernames
            // 
            this.checkBoxBackUpUsernames.AutoSize = true;
            this.checkBoxBackUpUsernames.Location = new System.Drawing.Point(14, 41);
            this.checkBoxBackUpUsernames.Name = "checkBoxBackUpUsernames";
            this.checkBoxBackUpUsernames.Size = new System.Drawing.Size(198, 17);
            this.checkBoxBackUpUsernames.TabIndex = 0;
            this.checkBoxBackUpUsernames.Text = "Personal Data (passwords, favorites)";
            this.checkBoxBackUpUsernames.UseVisualStyleBackColor = true;
            this.checkBoxBackUpUsernames.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(399, 411);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 27);
            this.buttonSave.TabIndex = 30;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // buttonSaveAndBackUp
            // 
            this.buttonSaveAndBackUp.Location = new System.Drawing.Point(491, 411);
            this.buttonSaveAndBackUp.Name = "buttonSaveAndBackUp";
            this.buttonSaveAndBackUp.Size = new System.Drawing.Size(151, 27);
            this.buttonSaveAndBackUp.TabIndex = 29;
            this.buttonSaveAndBackUp.Text = "Save and Back Up Now";
            this.buttonSaveAndBackUp.UseVisualStyleBackColor = true;
            this.buttonSaveAndBackUp.Click += new System.EventHandler(this.btnSaveAndStart_Click);
            // 
            // tabRestore
            // 
            this.tabRestore.AutoScroll = true;
            this.tabRestore.Controls.Add(this.lstBackups);
            this.tabRestore.Controls.Add(this.buttonRestore);
            this.tabRestore.Controls.Add(this.labelWhichBackup);
            this.tabRestore.Location = new System.Drawing.Point(4, 22);
            this.tabRestore.Name = "tabRestore";
            this.tabRestore.Padding = new System.Windows.Forms.Padding(3);
            this.tabRestore.Size = new System.Drawing.Size(642, 461);
            this.tabRestore.TabIndex = 1;
            this.tabRestore.Text = "Restore from Backup";
            this.tabRestore.UseVisualStyleBackColor = true;
            // 
            // lstBackups
            // 
            this.lstBackups.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstBackups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderBuild,
            this.columnHeaderDate});
            this.lstBackups.FullRowSelect = true;
            this.lstBackups.HideSelection = false;
            this.lstBackups.Location = new System.Drawing.Point(21, 41);
            this.lstBackups.MultiSelect = false;
            this.lstBackups.Name = "lstBackups";
            this.lstBackups.Size = new System.Drawing.Size(621, 138);
            this.lstBackups.TabIndex = 6;
            this.lstBackups.UseCompatibleStateImageBehavior = false;
            this.lstBackups.View = System.Windows.Forms.View.Details;
            this.lstBackups.SelectedIndexChanged += new System.EventHandler(this.lstBackups_SelectedIndexChanged);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 305;
            // 
            // columnHeaderBuild
            // 
            this.columnHeaderBuild.Text = "Build";
            this.columnHeaderBuild.Width = 131;
            // 
            // columnHeaderDate
            // 
            this.columnHeaderDate.Text = "Date";
            this.columnHeaderDate.Width = 168;
            // 
            // buttonRestore
            // 
            this.buttonRestore.Location = new System.Drawing.Point(531, 185);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(111, 27);
            this.buttonRestore.TabIndex = 4;
            this.buttonRestore.Text = "Restore Project";
            this.buttonRestore.UseVisualStyleBackColor = true;
            this.buttonRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // labelWhichBackup
            // 
            this.labelWhichBackup.AutoSize = true;
            this.labelWhichBackup.Location = new System.Drawing.Point(21, 21);
            this.labelWhichBackup.Name = "labelWhichBackup";
            this.labelWhichBackup.Size = new System.Drawing.Size(200, 13);
            this.labelWhichBackup.TabIndex = 0;
            this.labelWhichBackup.Text = "Which backup would you like to restore?";
            // 
            // BackupError
            // 
            this.BackupError.ContainerControl = this;
            // 
            // ViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelBackup);
            this.Controls.Add(this.m_subHeader);
            this.Controls.Add(this.m_headerPanel);
            this.Name = "ViewControl";
            this.Size = new System.Drawing.Size(664, 505);
            this.Load += new System.EventHandler(this.ViewControl_Load);
            this.VisibleChanged += new System.EventHandler(this.ViewControl_VisibleChanged);
            this.panelBackup.ResumeLayout(false);
            this.tabControlBackupRestore.ResumeLayout(false);
            this.tabBackup.ResumeLayout(false);
            this.groupBoxEnableBackups.ResumeLayout(false);
            this.groupBoxEnableBackups.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumBackups)).EndInit();
            this.groupBoxBackupInclude.ResumeLayout(false);
            this.groupBoxBackupInclude.PerformLayout();
            this.tabRestore.ResumeLayout(false);
            this.tabRestore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BackupError)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        #region Member Variables
        private System.ComponentModel.IContainer components;
        private GradientPanel m_headerPanel;
        private GradientPanel m_subHeader;

        /// <summary>
        /// Supplies the schedule, options, license, state and backup list that this control shows
        /// and changes.
        /// </summary>
        Agent m_agent;
        /// <summary>
        /// Set from the navigation item in OnBackupSelectionChanged; an ID of 0 means no backup is
        /// selected.
        /// </summary>
        Int32 m_currentBackupID;
        String m_currentName;
        Dictionary<Int32, string> m_Categories;
        Dictionary<Int32, string> m_Severities;
        private System.Windows.Forms.Panel panelBackup;
        private GradientPanel gradientPanel3;
        private System.Windows.Forms.GroupBox groupBoxBackupInclude;
        private System.Windows.Forms.TabControl tabControlBackupRestore;
        private System.Windows.Forms.TabPage tabBackup;
        private System.Windows.Forms.TabPage tabRestore;
        private System.Windows.Forms.CheckBox checkBoxBackUpUsernames;
        private System.Windows.Forms.ErrorProvider BackupError;
        private System.Windows.Forms.CheckBox checkBoxBackUpAnnouncements;
        private System.Windows.Forms.CheckBox checkBoxBackUpWallpaper;
        private System.Windows.Forms.CheckBox checkBoxBackUpCoverArt;
        private System.Windows.Forms.CheckBox checkBoxSaturday;
        private System.Windows.Forms.CheckBox checkBoxFriday;
        private System.Windows.Forms.CheckBox checkBoxThursday;
        private System.Windows.Forms.CheckBox checkBoxWednesday;
        private System.Windows.Forms.CheckBox checkBoxTuesday;
        private System.Windows.Forms.CheckBox checkBoxMonday;
        private System.Windows.Forms.CheckBox checkBoxSunday;
        private System.Windows.Forms.Label labelWhatDays;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonSaveAndBackUp;
        private System.Windows.Forms.NumericUpDown numericUpDownNumBackups;
        private System.Windows.Forms.Label labelHowMany;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label labelWhen;
        private System.Windows.Forms.Button buttonRestore;
        private System.Windows.Forms.Label labelWhichBackup;
        private System.Windows.Forms.Label txtState;
        private System.Windows.Forms.GroupBox groupBoxEnableBackups;
        private System.Windows.Forms.CheckBox checkBoxEnableBackups;
        /// <summary>
        /// Set by user edits and cleared by Save. While it is set, setup and state events do not
        /// reload the form, so edits survive.
        /// </summary>
        private bool m_unsavedChanges;
        /// <summary>
        /// Raised for the length of UpdateControls so that the change events its assignments fire
        /// are not counted as user edits.
        /// </summary>
        private bool m_updatingControls;
        /// <summary>
        /// Last agent status message, shown in txtState when the license case has no message of its
        /// own.
        /// </summary>
        private String m_agentState;
        private System.Windows.Forms.ListView lstBackups;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderBuild;
        private System.Windows.Forms.ColumnHeader columnHeaderDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBox1;
        /// <summary>
        /// Polls the license every 5 s. It is created on Load and disposed in Dispose.
        /// </summary>
        private System.Windows.Forms.Timer m_timerLicenseCheck;

        #endregion

        /// <summary>
        /// Repeated Load events keep a single timer because of the null check. The handler is
        /// attached before the method returns, so no tick is missed, since WinForms timers fire
        /// only from the message loop.
        /// </summary>
        private void SetUpTimer()
        {
            if (m_timerLicenseCheck == null)
            {
                m_timerLicenseCheck = new Timer();
                m_timerLicenseCheck.Interval = 5000;
                m_timerLicenseCheck.Enabled = true;
                m_timerLicenseCheck.Tick += new EventHandler(timerLicenseCheck_Tick);
            }
        }

        /// <summary>
        /// Disposing stops the timer, and nulling the field lets a later SetUpTimer create a new
        /// one.
        /// </summary>
        private void TearDownTimer()
        {
            if (m_timerLicenseCheck != null)
            {
                m_timerLicenseCheck.Dispose();
                m_timerLicenseCheck = null;
            }
        }

        #region Event Handlers
        /// <summary>
        /// Reloads the controls from the agent whenever visibility flips either way. This
        /// overwrites edited values in the controls but leaves m_unsavedChanges as it was.
        /// </summary>
        private void ViewControl_VisibleChanged(object sender, EventArgs e)
        {
            UpdateControls(m_agent.GetBackupSchedule(false), m_agent.GetBackupOptions(false));
        }

        /// <summary>
        /// Only an unregistered license is rechecked. For any other value the tick does nothing
        /// further, but the timer keeps running.
        /// </summary>
        private void timerLicenseCheck_Tick(object sender, EventArgs e)
        {
            if (m_agent.License() == "license_unregistered")
            {
                m_agent.CheckLicense(false);
            }
        }

        private void ViewControl_Load(object sender, EventArgs e)
        {
            SetUpTimer();

            // Display a message in the list of backups while the list is loading for the first time.
            OnBackupListChanged();
            // If the agent's cached list was empty, a plain text placeholder row is added and the
            // list disabled. The placeholder has no Tag, so Restore stays disabled. The next
            // OnBackupListChanged clears it and re-enables the list.
            if (lstBackups.Items.Count == 0)
            {
                lstBackups.Enabled = false;
                lstBackups.Items.Add("Getting list of backups...");
            }

            // Checks the license once now, since the timer only rechecks while the license is
            // unregistered.
            m_agent.CheckLicense(false);

            // Refreshes the list now only when the agent is Idle. Otherwise the flag makes
            // OnBackupStateChanged do it on the first Idle state.
            Agent.State state = m_agent.GetState(true);
            if (state.m_CurOp == "Idle")
            { 
                m_RefreshBackupList = false;
                m_agent.RefreshBackupList();
            }
            else
            {
                m_RefreshBackupList = true;
            }

            m_agentState = state.m_StatusMessage;

            // Fills the Backup tab from the agent, then sets Restore's enabled state from the
            // current selection.
            UpdateControls(m_agent.GetBackupSchedule(false), m_agent.GetBackupOptions(false));
            tabRestore_UpdateControls();
        }

        /// <summary>
        /// Copies the agent's schedule and options into the controls. The assignments still fire
        /// the change handlers, which recompute enabled states, but with m_updatingControls raised
        /// they do not mark the form unsaved.
        /// </summary>
        private void UpdateControls(BackupSchedule sched, BackupOptions opts)
        {
            m_updatingControls = true;
            checkBoxEnableBackups.Checked = m_agent.BackupsEnabled();
            // Enabled states depend on the checkbox just set, so they are recomputed before the
            // day and option boxes are filled.
            checkBoxEnableBackups_UpdateControls();
            checkBoxSunday.Checked = sched.SundayEnabled;
            checkBoxMonday.Checked = sched.MondayEnabled;
            checkBoxTuesday.Checked = sched.TuesdayEnabled;
            checkBoxWednesday.Checked = sched.WednesdayEnabled;
            checkBoxThursday.Checked = sched.ThursdayEnabled;
            checkBoxFriday.Checked = sched.FridayEnabled;
            checkBoxSaturday.Checked = sched.SaturdayEnabled;
            // Keeps the picker's date and replaces its time of day. For example, Hour 14 and
            // Minute 30 give that date at 14:30, which the "h tt" format shows as 2 PM.
            dateTimePicker1.Value = dateTimePicker1.Value.Date.AddHours(sched.Hour).AddMinutes(sched.Minute);
            
            checkBoxBackUpUsernames.Checked = opts.IncludePersonalInfo;
            // Cover art's enabled state depends only on the enable checkbox, which is already set
            // at this point.
            checkBoxBackUpMedia_UpdateControls();

            checkBoxBackUpCoverArt.Checked = opts.IncludeCoverArt;
            checkBoxBackUpWallpaper.Checked = opts.IncludeWallpaper;
            checkBoxBackUpAnnouncements.Checked = opts.IncludeAnnouncements;
            m_updatingControls = false;
        }

        private void OnBackupStateChanged()
        {
            // BeginInvoke posts the same handler to the UI thread and returns without waiting, so
            // the agent's caller is never blocked.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new BackupStateHandler(OnBackupStateChanged));
            }
            else
            {
                Agent.State state = m_agent.GetState(true);
                // The deferred refresh runs once: the flag is cleared before RefreshBackupList, so
                // later Idle states do not refresh again.
                if (state.m_CurOp == "Idle" && m_RefreshBackupList == true)
                {
                    m_RefreshBackupList = false;
                    m_agent.RefreshBackupList();
                }

                m_agentState = state.m_StatusMessage;
                // With unsaved edits, only the status text and enabled states are refreshed.
                // Otherwise the whole form reloads from the agent.
                if (m_unsavedChanges)
                    checkBoxEnableBackups_UpdateControls();
                else
                    UpdateControls(m_agent.GetBackupSchedule(false), m_agent.GetBackupOptions(false));
            }
        }

        private void OnBackupSetupChanged()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new BackupSetupHandler(OnBackupSetupChanged));
            }
            else
            {
                // Re-reads the setup before deciding whether to reload. Unsaved edits block the
                // reload so they are not overwritten.
                m_agent.GetSetup();
                
                if (m_unsavedChanges)
                {
                    return;
                }
                UpdateControls(m_agent.GetBackupSchedule(false), m_agent.GetBackupOptions(false));
            }
        }

        /// <summary>
        /// Also called directly from Load on the UI thread, where InvokeRequired is false.
        /// </summary>
        private void OnBackupListChanged()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new BackupListChangedHandler(OnBackupListChanged));
            }
            else
            {
                // Rebuilds the list with one row per backup, holding name, build and creation
                // columns. Each row stores its BackupInfo in Tag, which Restore and Delete read.
                // Clearing first also removes Load's placeholder row.
                List<Agent.BackupInfo> list = m_agent.GetBackupList(true);

                // BeginUpdate and EndUpdate suppress repainting while the rows are replaced.
                lstBackups.BeginUpdate();
                lstBackups.Items.Clear();

                foreach (Agent.BackupInfo backup in list)
                {
                    ListViewItem item = new ListViewItem(backup.m_Name);
                    item.SubItems.Add(backup.m_BuildNumber);
                    item.SubItems.Add(backup.m_Created);
                    item.Tag = backup;
                    lstBackups.Items.Add(item);
                }
                
                lstBackups.EndUpdate();
                // Re-enables the list that Load may have disabled, even when the new list is
                // empty.
                lstBackups.Enabled = true;

                tabRestore_UpdateControls();
            }
        }

        private void OnBackupSelectionChanged(object item)
        {
            if (this.InvokeRequired)
            {
                // The item is passed in an object array matching the handler's single parameter.
                this.BeginInvoke(new BackupSelectionChangedHandler(OnBackupSelectionChanged), new object[] { item });
            }
            else
            {
                NavigationControl.NavListItem nlItem = item as NavigationControl.NavListItem;
                m_currentBackupID = nlItem.BackupID;
                m_currentName = nlItem.BackupName;
                BackupError.Clear();

                // Either no selection (ID 0) or an empty BackupJSON, read from the NavListItem
                // type rather than from this item, resets the include boxes.
                if (m_currentBackupID == 0)  // none selected, so clear the backup
                {
                    ClearBackup();
                }
                else if(NavigationControl.NavListItem.BackupJSON.Equals(""))
                {
                    ClearBackup();
                }
            }
        }

        public void ViewDisplayEnable()
        {
        }

        public void ViewDisplayDisable()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new BackupListEmptyHandler(ViewDisplayDisable));
            }
        }

        /// <summary>
        /// Empties each TextBox and checks each CheckBox in the include group, including the
        /// disabled project-data box. Checking a box that was clear fires CheckedChanged, which
        /// marks the form unsaved unless m_updatingControls is set.
        /// </summary>
        void ClearBackup()
        {
            foreach (Control ctrl in groupBoxBackupInclude.Controls)
            {
                if (ctrl is TextBox)
                    ((TextBox)ctrl).Text = "";
                else if (ctrl is CheckBox)
                    ((CheckBox)ctrl).Checked = true;
            }
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            ClearBackup();
        }
        /// <summary>
        /// The settings are written to the agent before CreateBackup is called.
        /// </summary>
        private void btnSaveAndStart_Click(object sender, EventArgs e)
        {
            btnSave_Click(sender, e);
            m_agent.CreateBackup();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Clearing the flag before the writes leaves Save disabled afterwards, until the next
            // user edit.
            m_unsavedChanges = false;
            buttonSave.Enabled = false;

            m_agent.EnableBackups(checkBoxEnableBackups.Checked);

            // Fetches the agent's schedule and options, sets their fields from the controls, then
            // calls SetBackupSchedule and SetBackupOptions without arguments.
            BackupSchedule schedProto = m_agent.GetBackupSchedule(false);
            schedProto.SundayEnabled = checkBoxSunday.Checked;
            schedProto.MondayEnabled = checkBoxMonday.Checked;
            schedProto.TuesdayEnabled = checkBoxTuesday.Checked;
            schedProto.WednesdayEnabled = checkBoxWednesday.Checked;
            schedProto.ThursdayEnabled = checkBoxThursday.Checked;
            schedProto.FridayEnabled = checkBoxFriday.Checked;
            schedProto.SaturdayEnabled = checkBoxSaturday.Checked;
            // Only the hour and minute are stored; the picker's date part is ignored.
            DateTime pickedTime = dateTimePicker1.Value;
            schedProto.Hour = pickedTime.Hour;
            schedProto.Minute = pickedTime.Minute;
            m_agent.SetBackupSchedule();
            
            BackupOptions optsProto = m_agent.GetBackupOptions(false);
            // Project data, drivers and media are always included and the screen saver never is,
            // whatever the boxes show. Because IncludeMedia was just set true, IncludeCoverArt
            // equals the cover-art box.
            optsProto.IncludeProjectData = true;
            optsProto.IncludeDrivers = true;
            optsProto.IncludeMedia = true;
            optsProto.IncludePersonalInfo = checkBoxBackUpUsernames.Checked;
            optsProto.IncludeCoverArt = optsProto.IncludeMedia && checkBoxBackUpCoverArt.Checked;
            optsProto.IncludeAnnouncements = checkBoxBackUpAnnouncements.Checked;
            optsProto.IncludeWallpaper = checkBoxBackUpWallpaper.Checked;
            optsProto.IncludeScreenSaver = false;
            m_agent.SetBackupOptions();
        }

        /// <summary>
        /// Only a user click marks the form unsaved; enabled states are recomputed either way.
        /// </summary>
        private void checkBoxEnableBackups_CheckedChanged(object sender, EventArgs e)
        {
            if (m_updatingControls == false)
                m_unsavedChanges = true;

            checkBoxEnableBackups_UpdateControls();
        }

        /// <summary>
        /// Sets enabled states and the status text from the license string.
        /// license_virtual_director allows settings but not an immediate backup.
        /// license_unregistered and license_forbidden block both. Any other value, including
        /// unlisted ones, allows both and shows the agent's status message.
        /// </summary>
        private void checkBoxEnableBackups_UpdateControls()
        {
            bool canEnable = true; 
            bool canBackup = true;
            switch (m_agent.License())
            {
                case "license_virtual_director":
                    canBackup = false;
                    txtState.Text = "Scheduled backups will not run in Virtual Director.";
                    break;
                case "license_unregistered":
                    canEnable = false;
                    canBackup = false; 
                    txtState.Text = "Controller must be registered and have a valid 4Sight license to use Quasario cloud backup.";
                    break;
                case "license_forbidden":
                    canEnable = false;
                    canBackup = false; 
                    txtState.Text = "Backup to the Quasario cloud requires a valid 4Sight license.";
                    break;
                case "license_unknown":
                case "license_pending":
                case "license_allowed":
                default:
                    txtState.Text = m_agentState;
                    break;
            }

            // Save needs both a permitted license and unsaved edits. Save and Back Up Now needs
            // only permission, so it works with nothing changed.
            checkBoxEnableBackups.Enabled = canEnable;
            buttonSave.Enabled = canEnable && m_unsavedChanges;
            buttonSaveAndBackUp.Enabled = canEnable && canBackup;

            // Schedule and include controls are editable only when backups are checked and the
            // license permits it. Cover art is handled separately below.
            if (checkBoxEnableBackups.Checked == true && canEnable == true)
            {
                numericUpDownNumBackups.Enabled = true;
                dateTimePicker1.Enabled = true;
                checkBoxSaturday.Enabled = true;
                checkBoxFriday.Enabled = true;
                checkBoxThursday.Enabled = true;
                checkBoxWednesday.Enabled = true;
                checkBoxTuesday.Enabled = true;
                checkBoxMonday.Enabled = true;
                checkBoxSunday.Enabled = true;
                checkBoxBackUpUsernames.Enabled = true;
                checkBoxBackUpAnnouncements.Enabled = true;
                checkBoxBackUpWallpaper.Enabled = true;
            }
            else
            {
                numericUpDownNumBackups.Enabled = false;
                dateTimePicker1.Enabled = false;
                checkBoxSaturday.Enabled = false;
                checkBoxFriday.Enabled = false;
                checkBoxThursday.Enabled = false;
                checkBoxWednesday.Enabled = false;
                checkBoxTuesday.Enabled = false;
                checkBoxMonday.Enabled = false;
                checkBoxSunday.Enabled = false;
                checkBoxBackUpUsernames.Enabled = false;
                checkBoxBackUpAnnouncements.Enabled = false;
                checkBoxBackUpWallpaper.Enabled = false;
            }

            checkBoxBackUpMedia_UpdateControls();
        }

        private void checkBoxBackUpMedia_CheckedChanged(object sender, EventArgs e)
        {
            if (m_updatingControls == false)
                m_unsavedChanges = true;

            checkBoxEnableBackups_UpdateControls();
        }

        /// <summary>
        /// Cover art follows the same test as the other option boxes. It reads the enable
        /// checkbox's own Enabled state, which the caller has just set from the license.
        /// </summary>
        private void checkBoxBackUpMedia_UpdateControls()
        {
            if (checkBoxEnableBackups.Enabled == true && checkBoxEnableBackups.Checked == true)
            {
                checkBoxBackUpCoverArt.Enabled = true;
            }
            else
            {
                checkBoxBackUpCoverArt.Enabled = false;
            }
        }

        /// <summary>
        /// Restores the selected row's backup with every include flag and RemoveMedia set,
        /// regardless of the Backup tab's boxes. The Tag type check skips an empty selection and
        /// the placeholder row.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            object itemTag = null;
            ListView.SelectedListViewItemCollection selectedItems = lstBackups.SelectedItems;
            if (selectedItems != null && selectedItems.Count >= 1)
                itemTag = selectedItems[0].Tag;

            if (itemTag != null && itemTag.GetType() == typeof(Agent.BackupInfo))
            {
                Agent.BackupInfo backup = (Agent.BackupInfo)itemTag;

                BackupOptions options = new BackupOptions();
                options.IncludeProjectData = true;
                options.IncludePersonalInfo = true;
                options.IncludeDrivers = true;
                options.IncludeMedia = true;
                options.IncludeCoverArt = true;
                options.IncludeScreenSaver = true;
                options.IncludeAnnouncements = true;
                options.IncludeWallpaper = true;
                options.RemoveMedia = true;
                m_agent.RestoreBackup(backup.m_ID, options);
            }
        }

        /// <summary>
        /// Shared by the day and option check boxes. Only user edits mark the form unsaved, but
        /// enabled states are recomputed either way.
        /// </summary>
        private void CheckedChanged(object sender, EventArgs e)
        {
            if (m_updatingControls == false)
                m_unsavedChanges = true;

            checkBoxEnableBackups_UpdateControls();
        }

        /// <summary>
        /// Handles the time picker on the same terms as the check boxes.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            if (m_updatingControls == false)
                m_unsavedChanges = true;

            checkBoxEnableBackups_UpdateControls();
        }

        private void lstBackups_SelectedIndexChanged(object sender, EventArgs e)
        {
            tabRestore_UpdateControls();
        }

        /// <summary>
        /// Enables Restore when the selected row's Tag is a BackupInfo, and disables it when
        /// nothing is selected or the row has no Tag. MultiSelect is off, so at most one row is
        /// selected.
        /// </summary>
        private void tabRestore_UpdateControls()
        {
            object itemTag = null;
            ListView.SelectedListViewItemCollection selectedItems = lstBackups.SelectedItems;
            if (selectedItems != null && selectedItems.Count >= 1)
                itemTag = selectedItems[0].Tag;

            if (itemTag != null)
            {
                if (itemTag.GetType() == typeof(Agent.BackupInfo))
                {
                    buttonRestore.Enabled = true;
                }
            }
            else
            {
                buttonRestore.Enabled = false;
            }
        }

        private void tabRestore_CheckedChanged(object sender, EventArgs e)
        {
            tabRestore_UpdateControls();
        }

        /// <summary>
        /// Deletes the selected backup by ID. Nothing here rebuilds the list; OnBackupListChanged
        /// does that.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            object itemTag = null;            
            ListView.SelectedListViewItemCollection selectedItems = lstBackups.SelectedItems;
            if (selectedItems != null && selectedItems.Count >= 1)
                itemTag = selectedItems[0].Tag;

            if (itemTag != null && itemTag.GetType() == typeof(Agent.BackupInfo))
            {
                Agent.BackupInfo backup = (Agent.BackupInfo)itemTag;

                m_agent.DeleteBackup(backup.m_ID);
            }
        }
        #endregion
    }
}
