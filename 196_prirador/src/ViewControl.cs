// The announcements agent's page that edits the announcement picked in the navigation list.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace prirador
{
    /// <summary>
    /// Shows the selected announcement: its audio, what the navigators display, the navigators
    /// it shows on, and a tile with the volume for each room and touch screen it plays in. Each
    /// change is sent to the controller at once.
    /// </summary>
    public class ViewControl : System.Windows.Forms.UserControl
    {
        private readonly Agent m_agent;
        /// <summary>
        /// The announcement shown, read fresh from the controller on each selection; null when
        /// none is selected.
        /// </summary>
        private Announcement m_announcement;
        /// <summary>
        /// While true, the fields are being filled and their change handlers send nothing.
        /// </summary>
        private bool m_updating;
        /// <summary>
        /// While true, this page is sending a change, so the agent's change event for it does not
        /// reload the page (the page already holds the new state).
        /// </summary>
        private bool m_saving;

        private System.ComponentModel.IContainer components = null;
        private GradientPanel m_headerPanel;
        private Button buttonExecute;
        private Panel panelBack;
        private Panel panelSettings;
        private GroupBox groupBoxAudio;
        private Label labelAudio;
        private Label labelAudioFile;
        private Button buttonAudio;
        private Label labelAudioDelay;
        private SmartNumericUpDown numericAudioDelay;
        private Label labelAudioStopDelay;
        private SmartNumericUpDown numericAudioStopDelay;
        private GroupBox groupBoxDisplay;
        private Label labelDisplay;
        private Label labelDisplayContent;
        private Button buttonDisplay;
        private Label labelDisplayTimeout;
        private SmartNumericUpDown numericDisplayTimeout;
        private Label labelVideoDelay;
        private SmartNumericUpDown numericVideoDelay;
        private CheckBox checkBoxOKButton;
        private GradientPanel gradientPanelNavigators;
        private Button buttonNavigators;
        private ListView listNavigators;
        private ColumnHeader columnHeaderNavigator;
        private ColumnHeader columnHeaderRoom;
        private GradientPanel gradientPanelRooms;
        private Button buttonRooms;
        private Button buttonTouchScreens;
        private FlowLayoutPanel panelRooms;

        public ViewControl(Agent agent)
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.DoubleBuffer, true);

            InitializeComponent();

            m_agent = agent;
            m_agent.AnnouncementSelectionChanged += new AnnouncementSelectionChangedHandler(OnAnnouncementSelectionChanged);
            m_agent.AnnouncementChanged += new AnnouncementChangedHandler(OnAnnouncementChanged);
            ShowAnnouncement();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_agent.AnnouncementSelectionChanged -= new AnnouncementSelectionChangedHandler(OnAnnouncementSelectionChanged);
                m_agent.AnnouncementChanged -= new AnnouncementChangedHandler(OnAnnouncementChanged);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.m_headerPanel = new Quasario.Designer.Controls.GradientPanel();
            this.buttonExecute = new System.Windows.Forms.Button();
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelRooms = new System.Windows.Forms.FlowLayoutPanel();
            this.gradientPanelRooms = new Quasario.Designer.Controls.GradientPanel();
            this.buttonTouchScreens = new System.Windows.Forms.Button();
            this.buttonRooms = new System.Windows.Forms.Button();
            this.listNavigators = new System.Windows.Forms.ListView();
            this.columnHeaderNavigator = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderRoom = new System.Windows.Forms.ColumnHeader();
            this.gradientPanelNavigators = new Quasario.Designer.Controls.GradientPanel();
            this.buttonNavigators = new System.Windows.Forms.Button();
            this.panelSettings = new System.Windows.Forms.Panel();
            this.groupBoxAudio = new System.Windows.Forms.GroupBox();
            this.labelAudio = new System.Windows.Forms.Label();
            this.labelAudioFile = new System.Windows.Forms.Label();
            this.buttonAudio = new System.Windows.Forms.Button();
            this.labelAudioDelay = new System.Windows.Forms.Label();
            this.numericAudioDelay = new prirador.SmartNumericUpDown();
            this.labelAudioStopDelay = new System.Windows.Forms.Label();
            this.numericAudioStopDelay = new prirador.SmartNumericUpDown();
            this.groupBoxDisplay = new System.Windows.Forms.GroupBox();
            this.labelDisplay = new System.Windows.Forms.Label();
            this.labelDisplayContent = new System.Windows.Forms.Label();
            this.buttonDisplay = new System.Windows.Forms.Button();
            this.labelDisplayTimeout = new System.Windows.Forms.Label();
            this.numericDisplayTimeout = new prirador.SmartNumericUpDown();
            this.labelVideoDelay = new System.Windows.Forms.Label();
            this.numericVideoDelay = new prirador.SmartNumericUpDown();
            this.checkBoxOKButton = new System.Windows.Forms.CheckBox();
            this.m_headerPanel.SuspendLayout();
            this.panelBack.SuspendLayout();
            this.gradientPanelRooms.SuspendLayout();
            this.gradientPanelNavigators.SuspendLayout();
            this.panelSettings.SuspendLayout();
            this.groupBoxAudio.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericAudioDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAudioStopDelay)).BeginInit();
            this.groupBoxDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericDisplayTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericVideoDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // m_headerPanel
            // 
            this.m_headerPanel.Controls.Add(this.buttonExecute);
            this.m_headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_headerPanel.HasBottomBorder = true;
            this.m_headerPanel.HasTopBorder = false;
            this.m_headerPanel.Location = new System.Drawing.Point(0, 0);
            this.m_headerPanel.Name = "m_headerPanel";
            this.m_headerPanel.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
            this.m_headerPanel.Size = new System.Drawing.Size(664, 23);
            this.m_headerPanel.TabIndex = 0;
            // 
            // buttonExecute
            // 
            this.buttonExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExecute.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonExecute.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonExecute.Location = new System.Drawing.Point(586, 0);
            this.buttonExecute.Name = "buttonExecute";
            this.buttonExecute.Size = new System.Drawing.Size(75, 23);
            this.buttonExecute.TabIndex = 0;
            this.buttonExecute.Text = "Execute";
            this.buttonExecute.Click += new System.EventHandler(this.buttonExecute_Click);
            // 
            // panelBack
            // 
            this.panelBack.AutoScroll = true;
            this.panelBack.Controls.Add(this.panelRooms);
            this.panelBack.Controls.Add(this.gradientPanelRooms);
            this.panelBack.Controls.Add(this.listNavigators);
            this.panelBack.Controls.Add(this.gradientPanelNavigators);
            this.panelBack.Controls.Add(this.panelSettings);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 23);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(664, 487);
            this.panelBack.TabIndex = 1;
            // 
            // panelSettings
            // 
            this.panelSettings.Controls.Add(this.groupBoxAudio);
            this.panelSettings.Controls.Add(this.groupBoxDisplay);
            this.panelSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSettings.Location = new System.Drawing.Point(0, 0);
            this.panelSettings.Name = "panelSettings";
            this.panelSettings.Size = new System.Drawing.Size(664, 136);
            this.panelSettings.TabIndex = 0;
            // 
            // groupBoxAudio
            // 
            this.groupBoxAudio.Controls.Add(this.labelAudio);
            this.groupBoxAudio.Controls.Add(this.labelAudioFile);
            this.groupBoxAudio.Controls.Add(this.buttonAudio);
            this.groupBoxAudio.Controls.Add(this.labelAudioDelay);
            this.groupBoxAudio.Controls.Add(this.numericAudioDelay);
            this.groupBoxAudio.Controls.Add(this.labelAudioStopDelay);
            this.groupBoxAudio.Controls.Add(this.numericAudioStopDelay);
            this.groupBoxAudio.Location = new System.Drawing.Point(8, 6);
            this.groupBoxAudio.Name = "groupBoxAudio";
            this.groupBoxAudio.Size = new System.Drawing.Size(316, 124);
            this.groupBoxAudio.TabIndex = 0;
            this.groupBoxAudio.TabStop = false;
            this.groupBoxAudio.Text = "Audio";
            // 
            // labelAudio
            // 
            this.labelAudio.Location = new System.Drawing.Point(10, 22);
            this.labelAudio.Name = "labelAudio";
            this.labelAudio.Size = new System.Drawing.Size(60, 16);
            this.labelAudio.TabIndex = 0;
            this.labelAudio.Text = "Plays:";
            // 
            // labelAudioFile
            // 
            this.labelAudioFile.AutoEllipsis = true;
            this.labelAudioFile.Location = new System.Drawing.Point(72, 22);
            this.labelAudioFile.Name = "labelAudioFile";
            this.labelAudioFile.Size = new System.Drawing.Size(150, 16);
            this.labelAudioFile.TabIndex = 1;
            // 
            // buttonAudio
            // 
            this.buttonAudio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonAudio.Location = new System.Drawing.Point(228, 18);
            this.buttonAudio.Name = "buttonAudio";
            this.buttonAudio.Size = new System.Drawing.Size(78, 23);
            this.buttonAudio.TabIndex = 2;
            this.buttonAudio.Text = "Audio...";
            this.buttonAudio.Click += new System.EventHandler(this.buttonAudio_Click);
            // 
            // labelAudioDelay
            // 
            this.labelAudioDelay.Location = new System.Drawing.Point(10, 54);
            this.labelAudioDelay.Name = "labelAudioDelay";
            this.labelAudioDelay.Size = new System.Drawing.Size(190, 16);
            this.labelAudioDelay.TabIndex = 3;
            this.labelAudioDelay.Text = "Delay before the audio (ms):";
            // 
            // numericAudioDelay
            // 
            this.numericAudioDelay.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericAudioDelay.Location = new System.Drawing.Point(228, 52);
            this.numericAudioDelay.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            this.numericAudioDelay.Name = "numericAudioDelay";
            this.numericAudioDelay.Size = new System.Drawing.Size(78, 20);
            this.numericAudioDelay.TabIndex = 4;
            this.numericAudioDelay.ValueChanged += new System.EventHandler(this.numericAudioDelay_ValueChanged);
            // 
            // labelAudioStopDelay
            // 
            this.labelAudioStopDelay.Location = new System.Drawing.Point(10, 86);
            this.labelAudioStopDelay.Name = "labelAudioStopDelay";
            this.labelAudioStopDelay.Size = new System.Drawing.Size(190, 16);
            this.labelAudioStopDelay.TabIndex = 5;
            this.labelAudioStopDelay.Text = "Delay after the audio (ms):";
            // 
            // numericAudioStopDelay
            // 
            this.numericAudioStopDelay.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericAudioStopDelay.Location = new System.Drawing.Point(228, 84);
            this.numericAudioStopDelay.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            this.numericAudioStopDelay.Name = "numericAudioStopDelay";
            this.numericAudioStopDelay.Size = new System.Drawing.Size(78, 20);
            this.numericAudioStopDelay.TabIndex = 6;
            this.numericAudioStopDelay.ValueChanged += new System.EventHandler(this.numericAudioStopDelay_ValueChanged);
            // 
            // groupBoxDisplay
            // 
            this.groupBoxDisplay.Controls.Add(this.labelDisplay);
            this.groupBoxDisplay.Controls.Add(this.labelDisplayContent);
            this.groupBoxDisplay.Controls.Add(this.buttonDisplay);
            this.groupBoxDisplay.Controls.Add(this.labelDisplayTimeout);
            this.groupBoxDisplay.Controls.Add(this.numericDisplayTimeout);
            this.groupBoxDisplay.Controls.Add(this.labelVideoDelay);
            this.groupBoxDisplay.Controls.Add(this.numericVideoDelay);
            this.groupBoxDisplay.Controls.Add(this.checkBoxOKButton);
            this.groupBoxDisplay.Location = new System.Drawing.Point(332, 6);
            this.groupBoxDisplay.Name = "groupBoxDisplay";
            this.groupBoxDisplay.Size = new System.Drawing.Size(316, 124);
            this.groupBoxDisplay.TabIndex = 1;
            this.groupBoxDisplay.TabStop = false;
            this.groupBoxDisplay.Text = "Display";
            // 
            // labelDisplay
            // 
            this.labelDisplay.Location = new System.Drawing.Point(10, 22);
            this.labelDisplay.Name = "labelDisplay";
            this.labelDisplay.Size = new System.Drawing.Size(60, 16);
            this.labelDisplay.TabIndex = 0;
            this.labelDisplay.Text = "Shows:";
            // 
            // labelDisplayContent
            // 
            this.labelDisplayContent.AutoEllipsis = true;
            this.labelDisplayContent.Location = new System.Drawing.Point(72, 22);
            this.labelDisplayContent.Name = "labelDisplayContent";
            this.labelDisplayContent.Size = new System.Drawing.Size(150, 16);
            this.labelDisplayContent.TabIndex = 1;
            // 
            // buttonDisplay
            // 
            this.buttonDisplay.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonDisplay.Location = new System.Drawing.Point(228, 18);
            this.buttonDisplay.Name = "buttonDisplay";
            this.buttonDisplay.Size = new System.Drawing.Size(78, 23);
            this.buttonDisplay.TabIndex = 2;
            this.buttonDisplay.Text = "Display...";
            this.buttonDisplay.Click += new System.EventHandler(this.buttonDisplay_Click);
            // 
            // labelDisplayTimeout
            // 
            this.labelDisplayTimeout.Location = new System.Drawing.Point(10, 54);
            this.labelDisplayTimeout.Name = "labelDisplayTimeout";
            this.labelDisplayTimeout.Size = new System.Drawing.Size(150, 16);
            this.labelDisplayTimeout.TabIndex = 3;
            this.labelDisplayTimeout.Text = "Display timeout (s):";
            // 
            // numericDisplayTimeout
            // 
            this.numericDisplayTimeout.Location = new System.Drawing.Point(228, 52);
            this.numericDisplayTimeout.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numericDisplayTimeout.Name = "numericDisplayTimeout";
            this.numericDisplayTimeout.Size = new System.Drawing.Size(78, 20);
            this.numericDisplayTimeout.TabIndex = 4;
            this.numericDisplayTimeout.ValueChanged += new System.EventHandler(this.numericDisplayTimeout_ValueChanged);
            // 
            // labelVideoDelay
            // 
            this.labelVideoDelay.Location = new System.Drawing.Point(10, 80);
            this.labelVideoDelay.Name = "labelVideoDelay";
            this.labelVideoDelay.Size = new System.Drawing.Size(150, 16);
            this.labelVideoDelay.TabIndex = 5;
            this.labelVideoDelay.Text = "Delay before display (ms):";
            // 
            // numericVideoDelay
            // 
            this.numericVideoDelay.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericVideoDelay.Location = new System.Drawing.Point(228, 78);
            this.numericVideoDelay.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            this.numericVideoDelay.Name = "numericVideoDelay";
            this.numericVideoDelay.Size = new System.Drawing.Size(78, 20);
            this.numericVideoDelay.TabIndex = 6;
            this.numericVideoDelay.ValueChanged += new System.EventHandler(this.numericVideoDelay_ValueChanged);
            // 
            // checkBoxOKButton
            // 
            this.checkBoxOKButton.Location = new System.Drawing.Point(12, 100);
            this.checkBoxOKButton.Name = "checkBoxOKButton";
            this.checkBoxOKButton.Size = new System.Drawing.Size(200, 20);
            this.checkBoxOKButton.TabIndex = 7;
            this.checkBoxOKButton.Text = "Show an OK button";
            this.checkBoxOKButton.CheckedChanged += new System.EventHandler(this.checkBoxOKButton_CheckedChanged);
            // 
            // gradientPanelNavigators
            // 
            this.gradientPanelNavigators.Controls.Add(this.buttonNavigators);
            this.gradientPanelNavigators.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanelNavigators.HasBottomBorder = true;
            this.gradientPanelNavigators.HasTopBorder = true;
            this.gradientPanelNavigators.Location = new System.Drawing.Point(0, 136);
            this.gradientPanelNavigators.Name = "gradientPanelNavigators";
            this.gradientPanelNavigators.PanelType = Quasario.Designer.Controls.GradientPanelType.SubHeader;
            this.gradientPanelNavigators.Size = new System.Drawing.Size(664, 23);
            this.gradientPanelNavigators.TabIndex = 1;
            this.gradientPanelNavigators.Text = "Navigators that display the announcement";
            // 
            // buttonNavigators
            // 
            this.buttonNavigators.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNavigators.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonNavigators.Location = new System.Drawing.Point(566, 0);
            this.buttonNavigators.Name = "buttonNavigators";
            this.buttonNavigators.Size = new System.Drawing.Size(95, 23);
            this.buttonNavigators.TabIndex = 0;
            this.buttonNavigators.Text = "Navigators...";
            this.buttonNavigators.Click += new System.EventHandler(this.buttonNavigators_Click);
            // 
            // listNavigators
            // 
            this.listNavigators.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listNavigators.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderNavigator,
            this.columnHeaderRoom});
            this.listNavigators.Dock = System.Windows.Forms.DockStyle.Top;
            this.listNavigators.FullRowSelect = true;
            this.listNavigators.Location = new System.Drawing.Point(0, 159);
            this.listNavigators.Name = "listNavigators";
            this.listNavigators.Size = new System.Drawing.Size(664, 90);
            this.listNavigators.TabIndex = 2;
            this.listNavigators.UseCompatibleStateImageBehavior = false;
            this.listNavigators.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderNavigator
            // 
            this.columnHeaderNavigator.Text = "Navigator";
            this.columnHeaderNavigator.Width = 300;
            // 
            // columnHeaderRoom
            // 
            this.columnHeaderRoom.Text = "Room";
            this.columnHeaderRoom.Width = 300;
            // 
            // gradientPanelRooms
            // 
            this.gradientPanelRooms.Controls.Add(this.buttonRooms);
            this.gradientPanelRooms.Controls.Add(this.buttonTouchScreens);
            this.gradientPanelRooms.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanelRooms.HasBottomBorder = true;
            this.gradientPanelRooms.HasTopBorder = true;
            this.gradientPanelRooms.Location = new System.Drawing.Point(0, 249);
            this.gradientPanelRooms.Name = "gradientPanelRooms";
            this.gradientPanelRooms.PanelType = Quasario.Designer.Controls.GradientPanelType.SubHeader;
            this.gradientPanelRooms.Size = new System.Drawing.Size(664, 23);
            this.gradientPanelRooms.TabIndex = 3;
            this.gradientPanelRooms.Text = "Rooms and touch screens that play the announcement";
            // 
            // buttonRooms
            // 
            this.buttonRooms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRooms.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonRooms.Location = new System.Drawing.Point(451, 0);
            this.buttonRooms.Name = "buttonRooms";
            this.buttonRooms.Size = new System.Drawing.Size(95, 23);
            this.buttonRooms.TabIndex = 0;
            this.buttonRooms.Text = "Rooms...";
            this.buttonRooms.Click += new System.EventHandler(this.buttonRooms_Click);
            // 
            // buttonTouchScreens
            // 
            this.buttonTouchScreens.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTouchScreens.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonTouchScreens.Location = new System.Drawing.Point(551, 0);
            this.buttonTouchScreens.Name = "buttonTouchScreens";
            this.buttonTouchScreens.Size = new System.Drawing.Size(110, 23);
            this.buttonTouchScreens.TabIndex = 1;
            this.buttonTouchScreens.Text = "Touch Screens...";
            this.buttonTouchScreens.Click += new System.EventHandler(this.buttonTouchScreens_Click);
            // 
            // panelRooms
            // 
            this.panelRooms.AutoScroll = true;
            this.panelRooms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRooms.Location = new System.Drawing.Point(0, 272);
            this.panelRooms.Name = "panelRooms";
            this.panelRooms.Size = new System.Drawing.Size(664, 215);
            this.panelRooms.TabIndex = 4;
            // 
            // ViewControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelBack);
            this.Controls.Add(this.m_headerPanel);
            this.Name = "ViewControl";
            this.Size = new System.Drawing.Size(664, 510);
            this.m_headerPanel.ResumeLayout(false);
            this.panelBack.ResumeLayout(false);
            this.gradientPanelRooms.ResumeLayout(false);
            this.gradientPanelNavigators.ResumeLayout(false);
            this.panelSettings.ResumeLayout(false);
            this.groupBoxAudio.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericAudioDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAudioStopDelay)).EndInit();
            this.groupBoxDisplay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericDisplayTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericVideoDelay)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Agent events
        private void OnAnnouncementSelectionChanged(Announcement announcement)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AnnouncementSelectionChangedHandler(OnAnnouncementSelectionChanged), new object[] { announcement });
                return;
            }

            // The list's copy may be older than the controller's, so the announcement is read
            // again; when the controller does not answer, the list's copy is shown.
            m_announcement = null;
            if (announcement != null)
            {
                m_announcement = m_agent.GetAnnouncement(announcement.ID) ?? announcement;
            }
            ShowAnnouncement();
        }

        private void OnAnnouncementChanged(Announcement announcement)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AnnouncementChangedHandler(OnAnnouncementChanged), new object[] { announcement });
                return;
            }

            // A change this page sent is already shown; another one reloads the announcement.
            if (m_saving || m_announcement == null || announcement == null || announcement.ID != m_announcement.ID)
            {
                return;
            }
            m_announcement = m_agent.GetAnnouncement(announcement.ID) ?? announcement;
            ShowAnnouncement();
        }
        #endregion

        #region Display
        /// <summary>
        /// Fills every field from the announcement; with none selected the page is emptied and
        /// disabled.
        /// </summary>
        private void ShowAnnouncement()
        {
            m_updating = true;
            try
            {
                bool selected = m_announcement != null;
                panelBack.Enabled = selected;
                buttonExecute.Enabled = selected;
                m_headerPanel.Text = selected ? m_announcement.Name : "";

                numericAudioDelay.Value = selected ? Clamp(numericAudioDelay, m_announcement.AudioDelay) : 0;
                numericAudioStopDelay.Value = selected ? Clamp(numericAudioStopDelay, m_announcement.AudioStopDelay) : 0;
                numericDisplayTimeout.Value = selected ? Clamp(numericDisplayTimeout, m_announcement.DisplayTimeout) : 0;
                numericVideoDelay.Value = selected ? Clamp(numericVideoDelay, m_announcement.VideoDelay) : 0;
                checkBoxOKButton.Checked = selected && m_announcement.OKButton;

                ShowAudio();
                ShowDisplay();
                ShowNavigators();
                ShowRooms();
            }
            finally
            {
                m_updating = false;
            }
        }

        private static decimal Clamp(NumericUpDown box, int value)
        {
            return Math.Max(box.Minimum, Math.Min(box.Maximum, value));
        }

        private void ShowAudio()
        {
            labelAudioFile.Text = (m_announcement == null || string.IsNullOrEmpty(m_announcement.AudioFile)) ? "(none)" : m_announcement.AudioFile;
        }

        private void ShowDisplay()
        {
            string content = "(none)";
            if (m_announcement != null)
            {
                // The text or the variable shown, then the image.
                string text = m_announcement.DisplayVariableID != 0 ? "[" + m_announcement.VariableName + "]" : m_announcement.DisplayText;
                if (!string.IsNullOrEmpty(m_announcement.ImageFile))
                {
                    text = string.IsNullOrEmpty(text) ? m_announcement.ImageFile : text + ", " + m_announcement.ImageFile;
                }
                if (!string.IsNullOrEmpty(text))
                {
                    content = text;
                }
            }
            labelDisplayContent.Text = content;
        }

        private void ShowNavigators()
        {
            listNavigators.BeginUpdate();
            listNavigators.Items.Clear();
            if (m_announcement != null)
            {
                foreach (AnnouncementNavigator navigator in m_announcement.Navigators)
                {
                    if (navigator.Device == null)
                    {
                        continue;
                    }
                    Room room = navigator.Device.Room;
                    ListViewItem item = new ListViewItem(new string[] { navigator.Name, room != null ? room.Name : "" });
                    item.Tag = navigator;
                    listNavigators.Items.Add(item);
                }
            }
            listNavigators.EndUpdate();
        }

        /// <summary>
        /// One tile for each room, then one for each touch screen, each with its volume.
        /// </summary>
        private void ShowRooms()
        {
            panelRooms.SuspendLayout();
            foreach (Control tile in new ArrayList(panelRooms.Controls))
            {
                panelRooms.Controls.Remove(tile);
                tile.Dispose();
            }
            if (m_announcement != null)
            {
                foreach (AnnouncementRoom room in m_announcement.Rooms)
                {
                    if (room.Room == null)
                    {
                        continue;
                    }
                    AnnouncementRoom shown = room;
                    RoomControl tile = new RoomControl(this, room);
                    tile.RemoveRoomEvent += new RemoveRoomHandler(OnRemoveRoom);
                    tile.VolumeChangedEvent += delegate { OnRoomVolumeChanged(shown); };
                    panelRooms.Controls.Add(tile);
                }
                foreach (AnnouncementTouchScreen touchScreen in m_announcement.TouchScreens)
                {
                    if (touchScreen.Device == null)
                    {
                        continue;
                    }
                    RoomControl tile = new RoomControl(this, touchScreen);
                    tile.RemoveRoomEvent += new RemoveRoomHandler(OnRemoveTouchScreen);
                    tile.VolumeChangedEvent += new VolumeChangedHandler(OnTouchScreenVolumeChanged);
                    panelRooms.Controls.Add(tile);
                }
            }
            panelRooms.ResumeLayout(true);
        }
        #endregion

        #region Changes
        /// <summary>
        /// Sends the whole announcement; a refusal is shown.
        /// </summary>
        private void SaveAnnouncement()
        {
            m_saving = true;
            try
            {
                string error;
                if (!m_agent.ModifyAnnouncement(m_announcement, out error))
                {
                    ShowError("Unable to save the announcement. " + error);
                }
            }
            finally
            {
                m_saving = false;
            }
        }

        private void ShowError(string message)
        {
            MessageBox.Show(this, message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void buttonExecute_Click(object sender, EventArgs e)
        {
            if (m_announcement != null)
            {
                m_agent.ExecuteAnnouncement(m_announcement.ID);
            }
        }

        private void buttonAudio_Click(object sender, EventArgs e)
        {
            using (AudioForm form = new AudioForm(m_announcement))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    m_announcement.AudioFile = form.AudioFile;
                    m_announcement.IsUrl = form.IsURL;
                    SaveAnnouncement();
                    ShowAudio();
                }
            }
        }

        private void buttonDisplay_Click(object sender, EventArgs e)
        {
            using (NavigatorForm form = new NavigatorForm(m_announcement))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    m_announcement.ImageFile = form.ImageFile;
                    // The navigators show either the text or the value of the variable.
                    Variable variable = form.DisplayVar;
                    m_announcement.DisplayText = form.DisplayText ?? "";
                    m_announcement.DisplayDeviceID = variable != null ? variable.DeviceID : 0;
                    m_announcement.DisplayVariableID = variable != null ? variable.VariableID : 0;
                    m_announcement.VariableName = variable != null ? variable.Name : "";
                    SaveAnnouncement();
                    ShowDisplay();
                }
            }
        }

        private void numericAudioDelay_ValueChanged(object sender, EventArgs e)
        {
            if (m_updating || m_announcement == null) return;
            m_announcement.AudioDelay = Convert.ToInt32(numericAudioDelay.Value);
            SaveAnnouncement();
        }

        private void numericAudioStopDelay_ValueChanged(object sender, EventArgs e)
        {
            if (m_updating || m_announcement == null) return;
            m_announcement.AudioStopDelay = Convert.ToInt32(numericAudioStopDelay.Value);
            SaveAnnouncement();
        }

        private void numericDisplayTimeout_ValueChanged(object sender, EventArgs e)
        {
            if (m_updating || m_announcement == null) return;
            m_announcement.DisplayTimeout = Convert.ToInt32(numericDisplayTimeout.Value);
            SaveAnnouncement();
        }

        private void numericVideoDelay_ValueChanged(object sender, EventArgs e)
        {
            if (m_updating || m_announcement == null) return;
            m_announcement.VideoDelay = Convert.ToInt32(numericVideoDelay.Value);
            SaveAnnouncement();
        }

        private void checkBoxOKButton_CheckedChanged(object sender, EventArgs e)
        {
            if (m_updating || m_announcement == null) return;
            m_announcement.OKButton = checkBoxOKButton.Checked;
            SaveAnnouncement();
        }

        /// <summary>
        /// The rooms ticked in the browser: the rooms no longer ticked are removed, the new ones
        /// added with no volume set.
        /// </summary>
        private void buttonRooms_Click(object sender, EventArgs e)
        {
            ArrayList current = new ArrayList();
            foreach (AnnouncementRoom room in m_announcement.Rooms)
            {
                if (room.Room != null) current.Add(room.Room);
            }

            ArrayList chosen = Browse("Check the rooms the announcement plays in.", new string[] { "roomdevice.c4i" }, null, current);
            if (chosen == null) return;

            m_saving = true;
            try
            {
                string error;
                foreach (Room room in current)
                {
                    if (!chosen.Contains(room))
                    {
                        if (m_agent.RemoveRoom(m_announcement, room.ID, out error))
                            m_announcement.RemoveRoom(room.ID);
                        else
                            ShowError("Unable to remove the room. " + error);
                    }
                }
                foreach (object item in chosen)
                {
                    Room room = item as Room;
                    if (room != null && !current.Contains(room))
                    {
                        AnnouncementRoom added = new AnnouncementRoom(room, -1);
                        if (m_agent.AddRoom(m_announcement, added, out error))
                            m_announcement.AddRoom(added);
                        else
                            ShowError("Unable to add the room. " + error);
                    }
                }
            }
            finally
            {
                m_saving = false;
            }
            ShowRooms();
        }

        /// <summary>
        /// The touch screens are part of the announcement itself, so the changed list is sent with
        /// the announcement.
        /// </summary>
        private void buttonTouchScreens_Click(object sender, EventArgs e)
        {
            ArrayList current = new ArrayList();
            foreach (AnnouncementTouchScreen touchScreen in m_announcement.TouchScreens)
            {
                if (touchScreen.Device != null) current.Add(touchScreen.Device);
            }

            ArrayList chosen = Browse("Check the touch screens the announcement plays on.", null, new AddItemCallback(IsTouchScreenItem), current);
            if (chosen == null) return;

            foreach (Device device in current)
            {
                if (!chosen.Contains(device)) m_announcement.RemoveTouchScreen(device.ID);
            }
            foreach (object item in chosen)
            {
                Device device = item as Device;
                if (device != null && IsTouchScreen(device) && !m_announcement.HasTouchScreen(device.ID))
                {
                    m_announcement.AddTouchScreen(new AnnouncementTouchScreen(device, -1));
                }
            }
            SaveAnnouncement();
            ShowRooms();
        }

        private void buttonNavigators_Click(object sender, EventArgs e)
        {
            ArrayList current = new ArrayList();
            foreach (AnnouncementNavigator navigator in m_announcement.Navigators)
            {
                if (navigator.Device != null) current.Add(navigator.Device);
            }

            ArrayList chosen = Browse("Check the navigators that display the announcement.", null, new AddItemCallback(IsNavigatorItem), current);
            if (chosen == null) return;

            m_saving = true;
            try
            {
                string error;
                foreach (Device device in current)
                {
                    if (!chosen.Contains(device))
                    {
                        if (m_agent.RemoveNavigator(m_announcement, device.ID, out error))
                            m_announcement.RemoveNavigator(device.ID);
                        else
                            ShowError("Unable to remove the navigator. " + error);
                    }
                }
                foreach (object item in chosen)
                {
                    Device device = item as Device;
                    if (device != null && IsNavigator(device) && !current.Contains(device))
                    {
                        AnnouncementNavigator added = new AnnouncementNavigator(device);
                        if (m_agent.AddNavigator(m_announcement, added, out error))
                            m_announcement.AddNavigator(added);
                        else
                            ShowError("Unable to add the navigator. " + error);
                    }
                }
            }
            finally
            {
                m_saving = false;
            }
            ShowNavigators();
        }

        /// <summary>
        /// The items ticked in the project browser, or null when it is cancelled.
        /// </summary>
        private ArrayList Browse(string description, string[] deviceTypes, AddItemCallback filter, ArrayList current)
        {
            using (BrowseSystemItemsForm form = new BrowseSystemItemsForm())
            {
                form.Description = description;
                form.DeviceTypes = deviceTypes;
                if (filter != null)
                {
                    form.ItemFilter = ItemFilter.Room | ItemFilter.Device;
                    form.AddItemCallback = filter;
                }
                form.MultiSelect = true;
                form.CheckedItems = current;
                return form.ShowDialog(this) == DialogResult.OK ? form.CheckedItems : null;
            }
        }

        /// <summary>
        /// Touch screens are the devices whose driver file names a touch screen.
        /// </summary>
        private static bool IsTouchScreen(Device device)
        {
            return device.ConfigDataFile != null && device.ConfigDataFile.IndexOf("touchscreen", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Navigators are the touch screens and the controllers with an on-screen display.
        /// </summary>
        private static bool IsNavigator(Device device)
        {
            if (IsTouchScreen(device)) return true;
            try
            {
                return device.Driver != null && new AnnouncementNavigator(device).DoesDeviceHaveOnscreen();
            }
            catch (Exception)
            {
                // A controller proxy whose controller is not loaded has no display to ask.
                return false;
            }
        }

        private static bool IsTouchScreenItem(SystemItem item)
        {
            Device device = item as Device;
            return device == null || IsTouchScreen(device);
        }

        private static bool IsNavigatorItem(SystemItem item)
        {
            Device device = item as Device;
            return device == null || IsNavigator(device);
        }

        private void OnRemoveRoom(int id)
        {
            m_saving = true;
            try
            {
                string error;
                if (m_agent.RemoveRoom(m_announcement, id, out error))
                    m_announcement.RemoveRoom(id);
                else
                    ShowError("Unable to remove the room. " + error);
            }
            finally
            {
                m_saving = false;
            }
            // The tile raising this is rebuilt after its click has finished.
            BeginInvoke(new MethodInvoker(ShowRooms));
        }

        private void OnRemoveTouchScreen(int id)
        {
            m_announcement.RemoveTouchScreen(id);
            SaveAnnouncement();
            BeginInvoke(new MethodInvoker(ShowRooms));
        }

        /// <summary>
        /// The tile has already stored the volume in the room.
        /// </summary>
        private void OnRoomVolumeChanged(AnnouncementRoom room)
        {
            m_saving = true;
            try
            {
                string error;
                if (!m_agent.ModifyRoom(m_announcement, room, out error))
                {
                    ShowError("Unable to change the room's volume. " + error);
                }
            }
            finally
            {
                m_saving = false;
            }
        }

        private void OnTouchScreenVolumeChanged()
        {
            SaveAnnouncement();
        }
        #endregion
    }
}
