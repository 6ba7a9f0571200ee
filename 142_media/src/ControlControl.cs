/*
 * Shows a media-player panel that controls a device through a Driver object. User actions become
 * DriverCommand messages passed to m_driver.DataToDriver, and the driver reports back through its
 * OnPropertyChanged and UpdateDisplay events. PropertyChanged moves each event onto the UI thread,
 * then either parses XML menu and list pages into the two MediaListBox controls or copies status
 * values into labels, combo boxes and the selected tab. Browse lists arrive in pages:
 * check_getNext asks for the next block when the user scrolls near the end, and m_totalItems,
 * m_numTotal and m_GottenItems carry that state between requests and replies. ControlControl_Load
 * enables controls from the driver's Has* capability flags, and m_DoingInitialLoad keeps combo-box
 * changes made during setup from being sent back to the driver.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace media
{
    /// <summary>
    /// A user control with two tabs: "Selection", with a menu list, a browse list and a search box,
    /// and "Now Playing", with transport buttons and track labels. Mode combo boxes and arrow
    /// navigation buttons sit outside the tabs.
    /// </summary>
    public class ControlControl : System.Windows.Forms.UserControl
    {
        private Quasario.Common.Driver.C4Button buttonSkipForward;
        private System.ComponentModel.IContainer components;
        private Quasario.Common.Driver.C4Button buttonScanFoward;
        private Quasario.Common.Driver.C4Button buttonSkipReverse;
        private Quasario.Common.Driver.C4Button buttonPlay;
        private Quasario.Common.Driver.C4Button buttonPause;
        private Quasario.Common.Driver.C4Button buttonScanReverse;
        private Quasario.Common.Driver.C4Button buttonStop;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageSelection;
        private System.Windows.Forms.TabPage tabPageControls;
        private MediaListBox listBoxNavigation;
        private System.Windows.Forms.Label labelTimeRem;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.Label mediaInfo3;
        private System.Windows.Forms.Label mediaInfo2;
        private System.Windows.Forms.Label mediaInfo1;
        private System.Windows.Forms.Label currentSong;
        private System.Windows.Forms.Label label1;
        private Quasario.Designer.Controls.GradientPanel gradientPanel2;
        private System.Windows.Forms.Label labelIpodName;
        private Quasario.Common.Driver.C4Button PlaySelectButton;
        /// <summary>
        /// The one driver this control talks to and listens to. It stays null when the
        /// parameterless constructor is used, and no events are subscribed in that case.
        /// </summary>
        private readonly Driver m_driver;
        /// <summary>
        /// Total entry count the driver reports in total_items for the current list. It is compared
        /// with the browse list's item count to decide whether more pages remain.
        /// </summary>
        private int m_totalItems = 0;
        /// <summary>
        /// Value of num_items from the latest menu or list message. It is reset to 0 on every
        /// message before parsing.
        /// </summary>
        private int m_numItems = 0;
        /// <summary>
        /// Running count of received entries whose text is neither "[ MENU ]" nor "All". It becomes
        /// the FIRST offset of the next GET_NEXT request, so those two labels do not shift the
        /// paging offset.
        /// </summary>
        private int m_numTotal = 0;
        /// <summary>
        /// Value of the first element from the latest message, reset to 0 before each parse.
        /// </summary>
        private int m_first = 0;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListBox lb_totalitems;
        private System.Windows.Forms.ListBox lb_numitems;
        private System.Windows.Forms.PrintDialog printDialog1;
        private MediaListBox menuListBox;
        private Quasario.Designer.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label ShuffleModeLabel;
        private System.Windows.Forms.ComboBox ShuffleModeComboBox;
        /// <summary>
        /// Set by check_getNext once a GET_NEXT request is sent, and cleared when the next
        /// MenuItems or ListItems message arrives. This allows at most one page request per reply,
        /// however many scroll events fire in between.
        /// </summary>
        private bool m_GottenItems = false;
        private System.Windows.Forms.ComboBox RepeatModeComboBox;
        private System.Windows.Forms.Label RepeatModeLabel;

        /// <summary>
        /// Builds the layout and wires the events. Scroll, mouse-wheel and key-up events on
        /// listBoxNavigation all lead to check_getNext. Both Back buttons share BackButton_Click.
        /// The count labels and list boxes along the bottom edge are created here but hidden in
        /// ControlControl_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlControl));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageSelection = new System.Windows.Forms.TabPage();
            this.SearchButton = new System.Windows.Forms.Button();
            this.SearchTextBox = new System.Windows.Forms.TextBox();
            this.listBoxNavigation = new MediaListBox();
            this.gradientPanel2 = new Quasario.Designer.Controls.GradientPanel();
            this.listBackButton = new System.Windows.Forms.Button();
            this.PlaySelectButton = new Quasario.Common.Driver.C4Button();
            this.menuListBox = new MediaListBox();
            this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
            this.tabPageControls = new System.Windows.Forms.TabPage();
            this.label_of = new System.Windows.Forms.Label();
            this.totalSongs = new System.Windows.Forms.Label();
            this.nowPlayingLabel1 = new System.Windows.Forms.Label();
            this.nowPlayingLabel3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.nowPlayingLabel2 = new System.Windows.Forms.Label();
            this.mediaInfo1 = new System.Windows.Forms.Label();
            this.labelTimeRem = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.mediaInfo3 = new System.Windows.Forms.Label();
            this.mediaInfo2 = new System.Windows.Forms.Label();
            this.currentSong = new System.Windows.Forms.Label();
            this.buttonPause = new Quasario.Common.Driver.C4Button();
            this.buttonScanFoward = new Quasario.Common.Driver.C4Button();
            this.buttonSkipReverse = new Quasario.Common.Driver.C4Button();
            this.buttonScanReverse = new Quasario.Common.Driver.C4Button();
            this.buttonPlay = new Quasario.Common.Driver.C4Button();
            this.buttonStop = new Quasario.Common.Driver.C4Button();
            this.buttonSkipForward = new Quasario.Common.Driver.C4Button();
            this.buttonRight = new Quasario.Common.Driver.C4Button();
            this.buttonEnter = new Quasario.Common.Driver.C4Button();
            this.buttonLeft = new Quasario.Common.Driver.C4Button();
            this.buttonDown = new Quasario.Common.Driver.C4Button();
            this.buttonUp = new Quasario.Common.Driver.C4Button();
            this.lb_numitems = new System.Windows.Forms.ListBox();
            this.lb_totalitems = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelIpodName = new System.Windows.Forms.Label();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.ShuffleModeLabel = new System.Windows.Forms.Label();
            this.ShuffleModeComboBox = new System.Windows.Forms.ComboBox();
            this.RepeatModeComboBox = new System.Windows.Forms.ComboBox();
            this.RepeatModeLabel = new System.Windows.Forms.Label();
            this.DatabaseComboBox = new System.Windows.Forms.ComboBox();
            this.DatabaseLabel = new System.Windows.Forms.Label();
            this.NumInListBoxTextBox = new System.Windows.Forms.TextBox();
            this.navBackButton = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPageSelection.SuspendLayout();
            this.tabPageControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageSelection);
            this.tabControl1.Controls.Add(this.tabPageControls);
            this.tabControl1.Location = new System.Drawing.Point(166, 47);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(612, 400);
            this.tabControl1.TabIndex = 235;
            // 
            // tabPageSelection
            // 
            this.tabPageSelection.Controls.Add(this.SearchButton);
            this.tabPageSelection.Controls.Add(this.SearchTextBox);
            this.tabPageSelection.Controls.Add(this.listBoxNavigation);
            this.tabPageSelection.Controls.Add(this.gradientPanel2);
            this.tabPageSelection.Controls.Add(this.listBackButton);
            this.tabPageSelection.Controls.Add(this.PlaySelectButton);
            this.tabPageSelection.Controls.Add(this.menuListBox);
            this.tabPageSelection.Controls.Add(this.gradientPanel1);
            this.tabPageSelection.Location = new System.Drawing.Point(4, 22);
            this.tabPageSelection.Name = "tabPageSelection";
            this.tabPageSelection.Size = new System.Drawing.Size(604, 374);
            this.tabPageSelection.TabIndex = 0;
            this.tabPageSelection.Text = "Selection";
            // 
            // SearchButton
            // 
            this.SearchButton.Location = new System.Drawing.Point(424, 329);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Size = new System.Drawing.Size(90, 26);
            this.SearchButton.TabIndex = 249;
            this.SearchButton.Text = "Search";
            this.SearchButton.UseVisualStyleBackColor = true;
            this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // SearchTextBox
            // 
            this.SearchTextBox.Location = new System.Drawing.Point(230, 333);
            this.SearchTextBox.Name = "SearchTextBox";
            this.SearchTextBox.Size = new System.Drawing.Size(188, 20);
            this.SearchTextBox.TabIndex = 248;
            // 
            // listBoxNavigation
            // 
            this.listBoxNavigation.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxNavigation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.listBoxNavigation.ItemHeight = 23;
            this.listBoxNavigation.Location = new System.Drawing.Point(230, 25);
            this.listBoxNavigation.Name = "listBoxNavigation";
            this.listBoxNavigation.ScrollAlwaysVisible = true;
            this.listBoxNavigation.ScrollBarPercentOfMaxHorizontal = 0;
            this.listBoxNavigation.ScrollBarPercentOfMaxVertical = 0;
            this.listBoxNavigation.Size = new System.Drawing.Size(367, 257);
            this.listBoxNavigation.TabIndex = 0;
            this.listBoxNavigation.ScrollExpanded += new ScrollEventHandlerExpanded(this.listBoxNavigation_ScrollExpanded);
            this.listBoxNavigation.Enter += new System.EventHandler(this.listBoxNavigation_DoubleClick);
            this.listBoxNavigation.DoubleClick += new System.EventHandler(this.listBoxNavigation_DoubleClick);
            this.listBoxNavigation.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.MouseWheel_custom);
            this.listBoxNavigation.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listBoxNavigation_KeyUp);
            // 
            // gradientPanel2
            // 
            this.gradientPanel2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gradientPanel2.HasBottomBorder = true;
            this.gradientPanel2.HasTopBorder = false;
            this.gradientPanel2.Location = new System.Drawing.Point(230, 1);
            this.gradientPanel2.Name = "gradientPanel2";
            this.gradientPanel2.PanelType = Quasario.Designer.Controls.GradientPanelType.Custom;
            this.gradientPanel2.Size = new System.Drawing.Size(367, 23);
            this.gradientPanel2.TabIndex = 6;
            this.gradientPanel2.Text = "Music";
            // 
            // listBackButton
            // 
            this.listBackButton.Location = new System.Drawing.Point(230, 291);
            this.listBackButton.Name = "listBackButton";
            this.listBackButton.Size = new System.Drawing.Size(90, 26);
            this.listBackButton.TabIndex = 248;
            this.listBackButton.Text = "Back";
            this.listBackButton.UseVisualStyleBackColor = true;
            this.listBackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // PlaySelectButton
            // 
            this.PlaySelectButton.BackColor = System.Drawing.Color.Transparent;
            this.PlaySelectButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PlaySelectButton.Depress = ((System.Drawing.Image)(resources.GetObject("PlaySelectButton.Depress")));
            this.PlaySelectButton.Disabled = ((System.Drawing.Image)(resources.GetObject("PlaySelectButton.Disabled")));
            this.PlaySelectButton.Hover = ((System.Drawing.Image)(resources.GetObject("PlaySelectButton.Hover")));
            this.PlaySelectButton.Location = new System.Drawing.Point(540, 286);
            this.PlaySelectButton.Name = "PlaySelectButton";
            this.PlaySelectButton.Normal = ((System.Drawing.Image)(resources.GetObject("PlaySelectButton.Normal")));
            this.PlaySelectButton.Selected = ((System.Drawing.Image)(resources.GetObject("PlaySelectButton.Selected")));
            this.PlaySelectButton.Size = new System.Drawing.Size(57, 77);
            this.PlaySelectButton.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
            this.PlaySelectButton.Style = Quasario.Common.Driver.C4Style.MOMENTARY;
            this.PlaySelectButton.TabIndex = 237;
            this.PlaySelectButton.UseVisualStyleBackColor = false;
            this.PlaySelectButton.Click += new System.EventHandler(this.PlaySelectButton_Click);
            // 
            // menuListBox
            // 
            this.menuListBox.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuListBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.menuListBox.ItemHeight = 23;
            this.menuListBox.Location = new System.Drawing.Point(0, 24);
            this.menuListBox.Name = "menuListBox";
            this.menuListBox.ScrollBarPercentOfMaxHorizontal = 0;
            this.menuListBox.ScrollBarPercentOfMaxVertical = 0;
            this.menuListBox.Size = new System.Drawing.Size(224, 257);
            this.menuListBox.TabIndex = 237;
            this.menuListBox.Enter += new System.EventHandler(this.menuListBox_DoubleClick);
            this.menuListBox.DoubleClick += new System.EventHandler(this.menuListBox_DoubleClick);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.HasBottomBorder = true;
            this.gradientPanel1.HasTopBorder = false;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 1);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.Custom;
            this.gradientPanel1.Size = new System.Drawing.Size(224, 23);
            this.gradientPanel1.TabIndex = 238;
            this.gradientPanel1.Text = "Menu";
            // 
            // tabPageControls
            // 
            this.tabPageControls.Controls.Add(this.label_of);
            this.tabPageControls.Controls.Add(this.totalSongs);
            this.tabPageControls.Controls.Add(this.nowPlayingLabel1);
            this.tabPageControls.Controls.Add(this.nowPlayingLabel3);
            this.tabPageControls.Controls.Add(this.label1);
            this.tabPageControls.Controls.Add(this.nowPlayingLabel2);
            this.tabPageControls.Controls.Add(this.mediaInfo1);
            this.tabPageControls.Controls.Add(this.labelTimeRem);
            this.tabPageControls.Controls.Add(this.labelTime);
            this.tabPageControls.Controls.Add(this.mediaInfo3);
            this.tabPageControls.Controls.Add(this.mediaInfo2);
            this.tabPageControls.Controls.Add(this.currentSong);
            this.tabPageControls.Controls.Add(this.buttonPause);
            this.tabPageControls.Controls.Add(this.buttonScanFoward);
            this.tabPageControls.Controls.Add(this.buttonSkipReverse);
            this.tabPageControls.Controls.Add(this.buttonScanReverse);
            this.tabPageControls.Controls.Add(this.buttonPlay);
            this.tabPageControls.Controls.Add(this.buttonStop);
            this.tabPageControls.Controls.Add(this.buttonSkipForward);
            this.tabPageControls.Location = new System.Drawing.Point(4, 22);
            this.tabPageControls.Name = "tabPageControls";
            this.tabPageControls.Size = new System.Drawing.Size(604, 374);
            this.tabPageControls.TabIndex = 1;
            this.tabPageControls.Text = "Now Playing";
            // 
            // label_of
            // 
            this.label_of.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_of.Location = new System.Drawing.Point(58, 48);
            this.label_of.Name = "label_of";
            this.label_of.Size = new System.Drawing.Size(27, 16);
            this.label_of.TabIndex = 248;
            this.label_of.Text = "of";
            this.label_of.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // totalSongs
            // 
            this.totalSongs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.totalSongs.Location = new System.Drawing.Point(85, 48);
            this.totalSongs.Name = "totalSongs";
            this.totalSongs.Size = new System.Drawing.Size(46, 16);
            this.totalSongs.TabIndex = 248;
            this.totalSongs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nowPlayingLabel1
            // 
            this.nowPlayingLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nowPlayingLabel1.Location = new System.Drawing.Point(3, 80);
            this.nowPlayingLabel1.Name = "nowPlayingLabel1";
            this.nowPlayingLabel1.Size = new System.Drawing.Size(100, 48);
            this.nowPlayingLabel1.TabIndex = 250;
            this.nowPlayingLabel1.Text = "Label1";
            this.nowPlayingLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nowPlayingLabel3
            // 
            this.nowPlayingLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nowPlayingLabel3.Location = new System.Drawing.Point(3, 176);
            this.nowPlayingLabel3.Name = "nowPlayingLabel3";
            this.nowPlayingLabel3.Size = new System.Drawing.Size(100, 48);
            this.nowPlayingLabel3.TabIndex = 249;
            this.nowPlayingLabel3.Text = "Label3";
            this.nowPlayingLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(573, 22);
            this.label1.TabIndex = 37;
            this.label1.Text = "Now Playing";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nowPlayingLabel2
            // 
            this.nowPlayingLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nowPlayingLabel2.Location = new System.Drawing.Point(3, 128);
            this.nowPlayingLabel2.Name = "nowPlayingLabel2";
            this.nowPlayingLabel2.Size = new System.Drawing.Size(100, 48);
            this.nowPlayingLabel2.TabIndex = 248;
            this.nowPlayingLabel2.Text = "Label2";
            this.nowPlayingLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mediaInfo1
            // 
            this.mediaInfo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mediaInfo1.Location = new System.Drawing.Point(112, 80);
            this.mediaInfo1.Name = "mediaInfo1";
            this.mediaInfo1.Size = new System.Drawing.Size(268, 48);
            this.mediaInfo1.TabIndex = 36;
            this.mediaInfo1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTimeRem
            // 
            this.labelTimeRem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTimeRem.Location = new System.Drawing.Point(306, 232);
            this.labelTimeRem.Name = "labelTimeRem";
            this.labelTimeRem.Size = new System.Drawing.Size(176, 32);
            this.labelTimeRem.TabIndex = 35;
            this.labelTimeRem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTime
            // 
            this.labelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTime.Location = new System.Drawing.Point(122, 232);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(176, 32);
            this.labelTime.TabIndex = 34;
            this.labelTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mediaInfo3
            // 
            this.mediaInfo3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mediaInfo3.Location = new System.Drawing.Point(112, 176);
            this.mediaInfo3.Name = "mediaInfo3";
            this.mediaInfo3.Size = new System.Drawing.Size(268, 48);
            this.mediaInfo3.TabIndex = 33;
            this.mediaInfo3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mediaInfo2
            // 
            this.mediaInfo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mediaInfo2.Location = new System.Drawing.Point(112, 128);
            this.mediaInfo2.Name = "mediaInfo2";
            this.mediaInfo2.Size = new System.Drawing.Size(268, 48);
            this.mediaInfo2.TabIndex = 32;
            this.mediaInfo2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // currentSong
            // 
            this.currentSong.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.currentSong.Location = new System.Drawing.Point(12, 48);
            this.currentSong.Name = "currentSong";
            this.currentSong.Size = new System.Drawing.Size(46, 16);
            this.currentSong.TabIndex = 31;
            this.currentSong.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonPause
            // 
            this.buttonPause.BackColor = System.Drawing.Color.Transparent;
            this.buttonPause.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPause.Depress = ((System.Drawing.Image)(resources.GetObject("buttonPause.Depress")));
            this.buttonPause.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonPause.Disabled")));
            this.buttonPause.Hover = ((System.Drawing.Image)(resources.GetObject("buttonPause.Hover")));
            this.buttonPause.Location = new System.Drawing.Point(277, 280);
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.Normal = ((System.Drawing.Image)(resources.GetObject("buttonPause.Normal")));
            this.buttonPause.Selected = ((System.Drawing.Image)(resources.GetObject("buttonPause.Selected")));
            this.buttonPause.Size = new System.Drawing.Size(57, 77);
            this.buttonPause.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
            this.buttonPause.Style = Quasario.Common.Driver.C4Style.MOMENTARY;
            this.buttonPause.TabIndex = 27;
            this.buttonPause.UseVisualStyleBackColor = false;
            this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
            // 
            // buttonScanFoward
            // 
            this.buttonScanFoward.BackColor = System.Drawing.Color.Transparent;
            this.buttonScanFoward.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonScanFoward.Depress = ((System.Drawing.Image)(resources.GetObject("buttonScanFoward.Depress")));
            this.buttonScanFoward.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonScanFoward.Disabled")));
            this.buttonScanFoward.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonScanFoward.Hover = ((System.Drawing.Image)(resources.GetObject("buttonScanFoward.Hover")));
            this.buttonScanFoward.Location = new System.Drawing.Point(397, 280);
            this.buttonScanFoward.Name = "buttonScanFoward";
            this.buttonScanFoward.Normal = ((System.Drawing.Image)(resources.GetObject("buttonScanFoward.Normal")));
            this.buttonScanFoward.Selected = ((System.Drawing.Image)(resources.GetObject("buttonScanFoward.Selected")));
            this.buttonScanFoward.Size = new System.Drawing.Size(42, 77);
            this.buttonScanFoward.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
            this.buttonScanFoward.Style = Quasario.Common.Driver.C4Style.MOMENTARY;
            this.buttonScanFoward.TabIndex = 25;
            this.buttonScanFoward.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonScanFoward.UseVisualStyleBackColor = false;
            this.buttonScanFoward.Click += new System.EventHandler(this.buttonScanFoward_Click);
            this.buttonScanFoward.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonScanFoward_KeyDown);
            this.buttonScanFoward.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonScanFoward_KeyUp);
            this.buttonScanFoward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonScanFoward_MouseDown);
            this.buttonScanFoward.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonScanFoward_MouseUp);
            // 
            // buttonSkipReverse
            // 
            this.buttonSkipReverse.BackColor = System.Drawing.Color.Transparent;
            this.buttonSkipReverse.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSkipReverse.Depress = ((System.Drawing.Image)(resources.GetObject("buttonSkipReverse.Depress")));
            this.buttonSkipReverse.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonSkipReverse.Disabled")));
            this.buttonSkipReverse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSkipReverse.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSkipReverse.Hover")));
            this.buttonSkipReverse.Location = new System.Drawing.Point(116, 280);
            this.buttonSkipReverse.Name = "buttonSkipReverse";
            this.buttonSkipReverse.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSkipReverse.Normal")));
            this.buttonSkipReverse.Selected = ((System.Drawing.Image)(resources.GetObject("buttonSkipReverse.Selected")));
            this.buttonSkipReverse.Size = new System.Drawing.Size(48, 77);
            this.buttonSkipReverse.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
            this.buttonSkipReverse.Style = Quasario.Common.Driver.C4Style.MOMENTARY;
            this.buttonSkipReverse.TabIndex = 23;
            this.buttonSkipReverse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSkipReverse.UseVisualStyleBackColor = false;
            this.buttonSkipReverse.Click += new System.EventHandler(this.buttonSkipReverse_Click);
            // 
            // buttonScanReverse
            // 
            this.buttonScanReverse.BackColor = System.Drawing.Color.Transparent;
            this.buttonScanReverse.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonScanReverse.Depress = ((System.Drawing.Image)(resources.GetObject("buttonScanReverse.Depress")));
            this.buttonScanReverse.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonScanReverse.Disabled")));
            this.buttonScanReverse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonScanReverse.Hover = ((System.Drawing.Image)(resources.GetObject("buttonScanReverse.Hover")));
            this.buttonScanReverse.Location = new System.Drawing.Point(169, 280);
            this.buttonScanReverse.Name = "buttonScanReverse";
            this.buttonScanReverse.Normal = ((System.Drawing.Image)(resources.GetObject("buttonScanReverse.Normal")));
            this.buttonScanReverse.Selected = ((System.Drawing.Image)(resources.GetObject("buttonScanReverse.Selected")));
            this.buttonScanReverse.Size = new System.Drawing.Size(42, 77);
            this.buttonScanReverse.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
            this.buttonScanReverse.Style = Quasario.Common.Driver.C4Style.MOMENTARY;
            this.buttonScanReverse.TabIndex = 24;
            this.buttonScanReverse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonScanReverse.UseVisualStyleBackColor = false;
            this.buttonScanReverse.Click += new System.EventHandler(this.buttonScanReverse_Click);
            this.buttonScanReverse.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonScanReverse_KeyDown);
            this.buttonScanReverse.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonScanReverse_KeyUp);
            this.buttonScanReverse.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonScanReverse_MouseDown);
            this.buttonScanReverse.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonScanReverse_MouseUp);
            // 
            // buttonPlay
            // 
            this.buttonPlay.BackColor = System.Drawing.Color.Transparent;
            this.buttonPlay.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPlay.Depress = ((System.Drawing.Image)(resources.GetObject("buttonPlay.Depress")));
            this.buttonPlay.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonPlay.Disabled")));
            this.buttonPlay.Hover = ((System.Drawing.Image)(resources.GetObject("buttonPlay.Hover")));
            this.buttonPlay.Location = new System.Drawing.Point(220, 280);
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.Normal = ((System.Drawing.Image)(resources.GetObject("buttonPlay.Normal")));
            this.buttonPlay.Selected = ((System.Drawing.Image)(resources.GetObject("buttonPlay.Selected")));
            this.buttonPlay.Size = new System.Drawing.Size(57, 77);
            this.buttonPlay.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
            this.buttonPlay.Style = Quasario.Common.Driver.C4Style.MOMENTARY;
            this.buttonPlay.TabIndex = 26;
            this.buttonPlay.UseVisualStyleBackColor = false;
            this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.BackColor = System.Drawing.Color.Transparent;
            this.buttonStop.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonStop.Depress = ((System.Drawing.Image)(resources.GetObject("buttonStop.Depress")));
            this.buttonStop.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonStop.Disabled")));
            this.buttonStop.Hover = ((System.Drawing.Image)(resources.GetObject("buttonStop.Hover")));
            this.buttonStop.Location = new System.Drawing.Point(334, 280);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Normal = ((System.Drawing.Image)(resources.GetObject("buttonStop.Normal")));
            this.buttonStop.Selected = ((System.Drawing.Image)(resources.GetObject("buttonStop.Selected")));
            this.buttonStop.Size = new System.Drawing.Size(52, 77);
            this.buttonStop.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
            this.buttonStop.Style = Quasario.Common.Driver.C4Style.MOMENTARY;
            this.buttonStop.TabIndex = 28;
            this.buttonStop.UseVisualStyleBackColor = false;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonSkipForward
            // 
            this.buttonSkipForward.BackColor = System.Drawing.Color.Transparent;
            this.buttonSkipForward.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSkipForward.Depress = ((System.Drawing.Image)(resources.GetObject("buttonSkipForward.Depress")));
            this.buttonSkipForward.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonSkipForward.Disabled")));
            this.buttonSkipForward.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSkipForward.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSkipForward.Hover")));
            this.buttonSkipForward.Location = new System.Drawing.Point(444, 280);
            this.buttonSkipForward.Name = "buttonSkipForward";
            this.buttonSkipForward.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSkipForward.Normal")));
            this.buttonSkipForward.Selected = ((System.Drawing.Image)(resources.GetObject("buttonSkipForward.Selected")));
            this.buttonSkipForward.Size = new System.Drawing.Size(45, 77);
            this.buttonSkipForward.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
            this.buttonSkipForward.Style = Quasario.Common.Driver.C4Style.MOMENTARY;
            this.buttonSkipForward.TabIndex = 29;
            this.buttonSkipForward.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSkipForward.UseVisualStyleBackColor = false;
            this.buttonSkipForward.Click += new System.EventHandler(this.buttonSkipForward_Click);
            // 
            // buttonRight
            // 
            this.buttonRight.BackColor = System.Drawing.Color.Transparent;
            this.buttonRight.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonRight.Depress = ((System.Drawing.Image)(resources.GetObject("buttonRight.Depress")));
            this.buttonRight.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonRight.Disabled")));
            this.buttonRight.Hover = ((System.Drawing.Image)(resources.GetObject("buttonRight.Hover")));
            this.buttonRight.Location = new System.Drawing.Point(111, 287);
            this.buttonRight.Name = "buttonRight";
            this.buttonRight.Normal = ((System.Drawing.Image)(resources.GetObject("buttonRight.Normal")));
            this.buttonRight.Selected = ((System.Drawing.Image)(resources.GetObject("buttonRight.Selected")));
            this.buttonRight.Size = new System.Drawing.Size(33, 29);
            this.buttonRight.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
            this.buttonRight.Style = Quasario.Common.Driver.C4Style.MOMENTARY;
            this.buttonRight.TabIndex = 255;
            this.buttonRight.UseVisualStyleBackColor = false;
            this.buttonRight.CheckedChanged += new System.EventHandler(this.buttonRight_CheckedChanged);
            // 
            // buttonEnter
            // 
            this.buttonEnter.BackColor = System.Drawing.Color.Transparent;
            this.buttonEnter.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonEnter.Depress = ((System.Drawing.Image)(resources.GetObject("buttonEnter.Depress")));
            this.buttonEnter.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonEnter.Disabled")));
            this.buttonEnter.Hover = ((System.Drawing.Image)(resources.GetObject("buttonEnter.Hover")));
            this.buttonEnter.Location = new System.Drawing.Point(54, 287);
            this.buttonEnter.Name = "buttonEnter";
            this.buttonEnter.Normal = ((System.Drawing.Image)(resources.GetObject("buttonEnter.Normal")));
            this.buttonEnter.Selected = ((System.Drawing.Image)(resources.GetObject("buttonEnter.Selected")));
            this.buttonEnter.Size = new System.Drawing.Size(64, 29);
            this.buttonEnter.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
            this.buttonEnter.Style = Quasario.Common.Driver.C4Style.MOMENTARY;
            this.buttonEnter.TabIndex = 251;
            this.buttonEnter.UseVisualStyleBackColor = false;
            this.buttonEnter.Click += new System.EventHandler(this.buttonEnter_Click);
            // 
            // buttonLeft
            // 
            this.buttonLeft.BackColor = System.Drawing.Color.Transparent;
            this.buttonLeft.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonLeft.Depress = ((System.Drawing.Image)(resources.GetObject("buttonLeft.Depress")));
            this.buttonLeft.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonLeft.Disabled")));
            this.buttonLeft.Hover = ((System.Drawing.Image)(resources.GetObject("buttonLeft.Hover")));
            this.buttonLeft.Location = new System.Drawing.Point(22, 287);
            this.buttonLeft.Name = "buttonLeft";
            this.buttonLeft.Normal = ((System.Drawing.Image)(resources.GetObject("buttonLeft.Normal")));
            this.buttonLeft.Selected = ((System.Drawing.Image)(resources.GetObject("buttonLeft.Selected")));
            this.buttonLeft.Size = new System.Drawing.Size(40, 40);
            this.buttonLeft.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
            this.buttonLeft.Style = Quasario.Common.Driver.C4Style.MOMENTARY;
            this.buttonLeft.TabIndex = 254;
            this.buttonLeft.UseVisualStyleBackColor = false;
            this.buttonLeft.Click += new System.EventHandler(this.buttonLeft_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.BackColor = System.Drawing.Color.Transparent;
            this.buttonDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonDown.Depress = ((System.Drawing.Image)(resources.GetObject("buttonDown.Depress")));
            this.buttonDown.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonDown.Disabled")));
            this.buttonDown.Hover = ((System.Drawing.Image)(resources.GetObject("buttonDown.Hover")));
            this.buttonDown.Location = new System.Drawing.Point(66, 319);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Normal = ((System.Drawing.Image)(resources.GetObject("buttonDown.Normal")));
            this.buttonDown.Selected = ((System.Drawing.Image)(resources.GetObject("buttonDown.Selected")));
            this.buttonDown.Size = new System.Drawing.Size(30, 29);
            this.buttonDown.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
            this.buttonDown.Style = Quasario.Common.Driver.C4Style.MOMENTARY;
            this.buttonDown.TabIndex = 253;
            this.buttonDown.UseVisualStyleBackColor = false;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.BackColor = System.Drawing.Color.Transparent;
            this.buttonUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonUp.Depress = ((System.Drawing.Image)(resources.GetObject("buttonUp.Depress")));
            this.buttonUp.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonUp.Disabled")));
            this.buttonUp.Hover = ((System.Drawing.Image)(resources.GetObject("buttonUp.Hover")));
            this.buttonUp.Location = new System.Drawing.Point(66, 255);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Normal = ((System.Drawing.Image)(resources.GetObject("buttonUp.Normal")));
            this.buttonUp.Selected = ((System.Drawing.Image)(resources.GetObject("buttonUp.Selected")));
            this.buttonUp.Size = new System.Drawing.Size(30, 29);
            this.buttonUp.State = Quasario.Common.Driver.C4ButtonState.NORMAL;
            this.buttonUp.Style = Quasario.Common.Driver.C4Style.MOMENTARY;
            this.buttonUp.TabIndex = 252;
            this.buttonUp.UseVisualStyleBackColor = false;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // lb_numitems
            // 
            this.lb_numitems.Location = new System.Drawing.Point(572, 472);
            this.lb_numitems.Name = "lb_numitems";
            this.lb_numitems.Size = new System.Drawing.Size(76, 17);
            this.lb_numitems.TabIndex = 243;
            // 
            // lb_totalitems
            // 
            this.lb_totalitems.Location = new System.Drawing.Point(467, 472);
            this.lb_totalitems.Name = "lb_totalitems";
            this.lb_totalitems.Size = new System.Drawing.Size(76, 17);
            this.lb_totalitems.TabIndex = 242;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(570, 450);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 23);
            this.label4.TabIndex = 241;
            this.label4.Text = "<num_items>";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(465, 450);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 23);
            this.label3.TabIndex = 240;
            this.label3.Text = "<total_items>";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(675, 450);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 23);
            this.label2.TabIndex = 239;
            this.label2.Text = "Num In Listbox";
            // 
            // labelIpodName
            // 
            this.labelIpodName.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelIpodName.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIpodName.Location = new System.Drawing.Point(0, 0);
            this.labelIpodName.Name = "labelIpodName";
            this.labelIpodName.Size = new System.Drawing.Size(808, 33);
            this.labelIpodName.TabIndex = 236;
            this.labelIpodName.Text = "Media";
            this.labelIpodName.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // ShuffleModeLabel
            // 
            this.ShuffleModeLabel.Location = new System.Drawing.Point(12, 107);
            this.ShuffleModeLabel.Name = "ShuffleModeLabel";
            this.ShuffleModeLabel.Size = new System.Drawing.Size(91, 23);
            this.ShuffleModeLabel.TabIndex = 244;
            this.ShuffleModeLabel.Text = "Shuffle Mode:";
            this.ShuffleModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ShuffleModeComboBox
            // 
            this.ShuffleModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ShuffleModeComboBox.Location = new System.Drawing.Point(15, 133);
            this.ShuffleModeComboBox.Name = "ShuffleModeComboBox";
            this.ShuffleModeComboBox.Size = new System.Drawing.Size(134, 21);
            this.ShuffleModeComboBox.TabIndex = 245;
            this.ShuffleModeComboBox.Tag = "SHUFFLE_MODE";
            this.ShuffleModeComboBox.SelectedIndexChanged += new System.EventHandler(this.ShuffleModeComboBox_SelectedIndexChanged);
            // 
            // RepeatModeComboBox
            // 
            this.RepeatModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RepeatModeComboBox.Location = new System.Drawing.Point(15, 195);
            this.RepeatModeComboBox.Name = "RepeatModeComboBox";
            this.RepeatModeComboBox.Size = new System.Drawing.Size(134, 21);
            this.RepeatModeComboBox.TabIndex = 247;
            this.RepeatModeComboBox.Tag = "REPEAT_MODE";
            this.RepeatModeComboBox.SelectedIndexChanged += new System.EventHandler(this.RepeatModeComboBox_SelectedIndexChanged);
            // 
            // RepeatModeLabel
            // 
            this.RepeatModeLabel.Location = new System.Drawing.Point(12, 169);
            this.RepeatModeLabel.Name = "RepeatModeLabel";
            this.RepeatModeLabel.Size = new System.Drawing.Size(91, 23);
            this.RepeatModeLabel.TabIndex = 246;
            this.RepeatModeLabel.Text = "Repeat Mode:";
            this.RepeatModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DatabaseComboBox
            // 
            this.DatabaseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DatabaseComboBox.Items.AddRange(new object[] {
            "Watch",
            "Listen"});
            this.DatabaseComboBox.Location = new System.Drawing.Point(12, 73);
            this.DatabaseComboBox.Name = "DatabaseComboBox";
            this.DatabaseComboBox.Size = new System.Drawing.Size(134, 21);
            this.DatabaseComboBox.TabIndex = 249;
            this.DatabaseComboBox.Tag = "";
            this.DatabaseComboBox.SelectedIndexChanged += new System.EventHandler(this.DatabaseComboBox_SelectedIndexChanged);
            // 
            // DatabaseLabel
            // 
            this.DatabaseLabel.Location = new System.Drawing.Point(9, 47);
            this.DatabaseLabel.Name = "DatabaseLabel";
            this.DatabaseLabel.Size = new System.Drawing.Size(91, 23);
            this.DatabaseLabel.TabIndex = 248;
            this.DatabaseLabel.Text = "Database:";
            this.DatabaseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NumInListBoxTextBox
            // 
            this.NumInListBoxTextBox.Location = new System.Drawing.Point(678, 474);
            this.NumInListBoxTextBox.Name = "NumInListBoxTextBox";
            this.NumInListBoxTextBox.Size = new System.Drawing.Size(74, 20);
            this.NumInListBoxTextBox.TabIndex = 250;
            // 
            // navBackButton
            // 
            this.navBackButton.Location = new System.Drawing.Point(54, 360);
            this.navBackButton.Name = "navBackButton";
            this.navBackButton.Size = new System.Drawing.Size(51, 26);
            this.navBackButton.TabIndex = 256;
            this.navBackButton.Text = "Back";
            this.navBackButton.UseVisualStyleBackColor = true;
            this.navBackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // ControlControl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.navBackButton);
            this.Controls.Add(this.buttonRight);
            this.Controls.Add(this.NumInListBoxTextBox);
            this.Controls.Add(this.DatabaseComboBox);
            this.Controls.Add(this.buttonEnter);
            this.Controls.Add(this.buttonLeft);
            this.Controls.Add(this.DatabaseLabel);
            this.Controls.Add(this.lb_numitems);
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.lb_totalitems);
            this.Controls.Add(this.RepeatModeComboBox);
            this.Controls.Add(this.buttonUp);
            this.Controls.Add(this.RepeatModeLabel);
            this.Controls.Add(this.ShuffleModeComboBox);
            this.Controls.Add(this.ShuffleModeLabel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelIpodName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tabControl1);
            this.Name = "ControlControl";
            this.Size = new System.Drawing.Size(808, 496);
            this.Load += new System.EventHandler(this.ControlControl_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageSelection.ResumeLayout(false);
            this.tabPageSelection.PerformLayout();
            this.tabPageControls.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// True while setup code fills and selects the combo boxes. The shuffle and repeat
        /// SelectedIndexChanged handlers check it so that selections made in code are not written
        /// back to the driver.
        /// </summary>
        private bool m_DoingInitialLoad = false;
        private System.Windows.Forms.Label nowPlayingLabel1;
        private System.Windows.Forms.Label nowPlayingLabel3;
        private System.Windows.Forms.Label nowPlayingLabel2;
        private System.Windows.Forms.Label label_of;
        private System.Windows.Forms.Label totalSongs;
        private System.Windows.Forms.Button listBackButton;
        private System.Windows.Forms.TextBox SearchTextBox;
        private System.Windows.Forms.Button SearchButton;
        private System.Windows.Forms.ComboBox DatabaseComboBox;
        private System.Windows.Forms.Label DatabaseLabel;
        private System.Windows.Forms.TextBox NumInListBoxTextBox;
        private Quasario.Common.Driver.C4Button buttonRight;
        private Quasario.Common.Driver.C4Button buttonEnter;
        private Quasario.Common.Driver.C4Button buttonLeft;
        private Quasario.Common.Driver.C4Button buttonDown;
        private Quasario.Common.Driver.C4Button buttonUp;
        private System.Windows.Forms.Button navBackButton;

        /// <summary>
        /// Builds the layout only. With no driver, no display or property events are subscribed.
        /// </summary>
        public ControlControl()
        {
            m_driver = null;
            InitializeComponent();
        }

        /// <summary>
        /// Raises m_DoingInitialLoad around InitializeComponent so that selection-change handlers
        /// fired during layout do not reach the driver. m_driver is still unassigned at that point.
        /// </summary>
        public ControlControl(Driver driver)
        {
            m_DoingInitialLoad = true;
            InitializeComponent();

            m_driver = driver;

            m_DoingInitialLoad = false;

            //register handlers for update events
            m_driver.UpdateDisplay += new Quasario.Common.Driver.UpdateDisplayHandler(UpdateControlControlDisplay);
            // The handlers are registered before QueryCurrentSettings, so any events the query
            // raises already reach this control.
            m_driver.OnPropertyChanged += new EventHandlerProperty(PropertyChanged);
            m_driver.QueryCurrentSettings();
        }

        /// <summary>
        /// Receives every property update from the driver. Menu and list messages are XML strings
        /// that rebuild or extend a list box; other properties are copied into labels, combo boxes
        /// or the selected tab.
        /// </summary>
        public void PropertyChanged(Property prop, object val)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the same call on the UI thread and returns at once, so the
                // driver's thread is not held. The early return also skips the item-count update
                // at the end, which then runs in the queued UI-thread call.
                BeginInvoke(new EventHandlerProperty(PropertyChanged), prop, val);
                return;
            }
            else
            {
                switch (prop)
                {

                    // A menu message always replaces menuListBox and resets all counters. Each
                    // optional element that is missing or unparsable leaves its field at the value
                    // just reset, because the empty catch blocks swallow parse errors.
                    case Property.MenuItems:

                        System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                        // With XmlResolver set to null, external entities and DTDs named in the
                        // driver's XML are not fetched while loading.
                        xml.XmlResolver = null;
                        xml.LoadXml(val.ToString());
                        string title = "";
                        m_numItems = 0;
                        m_first = 0;

                        menuListBox.Items.Clear();

                        m_totalItems = 0;
                        m_numTotal = 0;
                        lb_totalitems.Items.Clear();
                        lb_numitems.Items.Clear();

                        System.Xml.XmlNode node;

                        node = xml.SelectSingleNode("//title");
                        if (node != null)
                        {
                            try
                            {
                                title = node.InnerText;
                            }
                            catch { }
                        }


                        gradientPanel1.Text = title;
                        // Clearing the latch here lets check_getNext request another page now that
                        // a reply has arrived.
                        m_GottenItems = false;

                        node = xml.SelectSingleNode("//total_items");
                        if (node != null)
                        {
                            try
                            {
                                m_totalItems = int.Parse(node.InnerText);
                            }
                            catch { }
                        }

                        node = xml.SelectSingleNode("//num_items");
                        if (node != null)
                        {
                            try
                            {
                                m_numItems = int.Parse(node.InnerText);
                            }
                            catch { }
                        }

                        node = xml.SelectSingleNode("//first");
                        if (node != null)
                        {
                            try
                            {
                                m_first = int.Parse(node.InnerText);
                            }
                            catch { }
                        }

                        System.Xml.XmlNode itemsNode = xml.SelectSingleNode("//items");

                        lb_totalitems.Items.Add(m_totalItems.ToString());
                        lb_numitems.Items.Add(m_numItems.ToString());

                        // The path "//item" searches from the document root, so every item element
                        // in the message is listed, not only those inside itemsNode. Each item
                        // needs text and id children.
                        foreach (System.Xml.XmlNode itemNode in itemsNode.SelectNodes("//item"))
                        {
                            System.Xml.XmlNode textNode = itemNode.SelectSingleNode("text");
                            System.Xml.XmlNode idNode = itemNode.SelectSingleNode("id");

                            string text_str = textNode.InnerText;
                            string id_str = idNode.InnerText;
                            
                            // Example: items "All", "Song A" and "Song B" raise m_numTotal by 2,
                            // while all three are shown in the list.
                            if ((text_str != "[ MENU ]") && (text_str != "All"))
                                m_numTotal++;

                            // Items with empty text still count toward m_numTotal when their text
                            // is not a skipped label, but they are never shown.
                            if (text_str != "")
                                menuListBox.Items.Add(new MediaListItem(text_str, id_str));
                        }

                        break;


                    // A list message either starts a new browse list or appends a page to the
                    // current one. clear defaults to false, so without a clear element of "true"
                    // the items are appended and m_totalItems and m_numTotal carry over. This
                    // appending is how GET_NEXT replies extend the list.
                    case Property.ListItems:

                        xml = new System.Xml.XmlDocument();
                        xml.XmlResolver = null;
                        xml.LoadXml(val.ToString());

                        bool clear = false;
                        title = "";
                        m_numItems = 0;
                        m_first = 0;

                        node = xml.SelectSingleNode("//clear");
                        if (node != null)
                        {
                            try
                            {
                                // bool.Parse accepts "true" or "false" in any letter case. Any
                                // other text throws, is swallowed, and leaves clear false, so the
                                // items are appended.
                                clear = bool.Parse(node.InnerText);
                            }
                            catch { }
                        }

                        if (clear)
                        {
                            listBoxNavigation.Items.Clear();

                            m_totalItems = 0;
                            m_numTotal = 0;
                            lb_totalitems.Items.Clear();
                            lb_numitems.Items.Clear();
                        }

                        node = xml.SelectSingleNode("//title");
                        if (node != null)
                        {
                            try
                            {
                                title = node.InnerText;
                            }
                            catch { }
                        }


                        gradientPanel2.Text = title;
                        // Any list reply, including a page from GET_NEXT, re-arms paging.
                        m_GottenItems = false;

                        node = xml.SelectSingleNode("//total_items");
                        if (node != null)
                        {
                            try
                            {
                                m_totalItems = int.Parse(node.InnerText);
                            }
                            catch { }
                        }

                        node = xml.SelectSingleNode("//num_items");
                        if (node != null)
                        {
                            try
                            {
                                m_numItems = int.Parse(node.InnerText);
                            }
                            catch { }
                        }

                        node = xml.SelectSingleNode("//first");
                        if (node != null)
                        {
                            try
                            {
                                m_first = int.Parse(node.InnerText);
                            }
                            catch { }
                        }

                        itemsNode = xml.SelectSingleNode("//items");

                        lb_totalitems.Items.Add(m_totalItems.ToString());
                        lb_numitems.Items.Add(m_numItems.ToString());

                        foreach (System.Xml.XmlNode itemNode in itemsNode.SelectNodes("//item"))
                        {
                            System.Xml.XmlNode textNode = itemNode.SelectSingleNode("text");
                            System.Xml.XmlNode idNode = itemNode.SelectSingleNode("id");
                            string text_str = textNode.InnerText;
                            string id_str = idNode.InnerText;

                            // Uses the same counting rule as the menu case. m_numTotal is the
                            // offset sent as FIRST in the next GET_NEXT request.
                            if ((text_str != "[ MENU ]") && (text_str != "All"))
                                m_numTotal++;
                            
                            if (text_str != "")
                                listBoxNavigation.Items.Add(new MediaListItem(text_str, id_str));
                        }

                        break;

                    case Property.iport_name:
                        labelIpodName.Text = (string)val;
                        break;

                    case Property.busy:
                        // While the driver is busy, the wait cursor shows and the browse list text
                        // is greyed. The colour is restored when busy turns false.
                        if ((bool)val == true)
                        {
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                            listBoxNavigation.ForeColor = System.Drawing.SystemColors.GrayText;
                        }
                        else
                        {
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            listBoxNavigation.ForeColor = System.Drawing.SystemColors.ControlText;
                        }

                        break;

                    case Property.media_info_1:
                        mediaInfo1.Text = val.ToString();
                        break;

                    case Property.media_info_2:
                        mediaInfo2.Text = val.ToString();
                        break;

                    case Property.play_status:
                        label1.Text = val.ToString();
                        break;

                    case Property.media_info_3:
                        mediaInfo3.Text = val.ToString();
                        break;

                    case Property.shuffle_mode:
                        // The driver's mode string is matched to a combo entry without regard to
                        // case. An unknown value leaves the current selection as it is.
                        object shuffleModeItem = FindInList(ShuffleModeComboBox.Items, (string)val);
                        if (shuffleModeItem != null)
                            ShuffleModeComboBox.SelectedItem = shuffleModeItem;
                        ShuffleModeComboBox.Invalidate();
                        break;

                    case Property.repeat_mode:
                        object repeatModeItem = FindInList(RepeatModeComboBox.Items, (string)val);
                        if (repeatModeItem != null)
                            RepeatModeComboBox.SelectedItem = repeatModeItem;
                        RepeatModeComboBox.Invalidate();
                        break;

                    case Property.ElapsedTime:
                        
                        labelTime.Text = val.ToString();
                        
                        break;

                    case Property.RemainingTime:
                        
                        labelTimeRem.Text = val.ToString();

                       break;

                    case Property.CurrentSong:
                        currentSong.Text = val.ToString();
                        break;

                    case Property.TotalSongs:
                        totalSongs.Text = val.ToString();
                        break;

                    case Property.Page:

                        // val is compared with Equals, so only the exact strings "NowPlaying" and
                        // "Selection" switch tabs. Other values are ignored.
                        if (val.Equals("NowPlaying"))
                        {
                            tabControl1.SelectedTab = tabPageControls;
                            tabPageControls.Refresh();
                            tabControl1.Refresh();
                        }

                        if (val.Equals("Selection"))
                        {
                            tabControl1.SelectedTab = tabPageSelection;
                            tabPageSelection.Refresh();
                            tabControl1.Refresh();
                        }

                        break;

                }

            }


            // Runs on the UI thread after every property, so the hidden count box always shows the
            // browse list's current item count.
            NumInListBoxTextBox.Text = listBoxNavigation.Items.Count.ToString();

        }
        /// <summary>
        /// Unsubscribes from the driver before disposing components, so the driver no longer calls
        /// into a disposed control. Removing a newly built delegate works because delegate removal
        /// matches on target and method, not on the instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                //be sure to unregister the event handler
                if (m_driver != null)
                {
                    m_driver.OnPropertyChanged -= new EventHandlerProperty(PropertyChanged);
                    m_driver.UpdateDisplay -= new Quasario.Common.Driver.UpdateDisplayHandler(UpdateControlControlDisplay);
                }

                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Returns the first entry whose ToString equals CheckString ignoring case, or null when
        /// none match. For example, "repeat all" matches an entry "Repeat All".
        /// </summary>
        private object FindInList(System.Windows.Forms.ComboBox.ObjectCollection SearchList, string CheckString)
        {
            object retValue = null;
            foreach (object obj in SearchList)
            {
                if (obj.ToString().ToLower() == CheckString.ToLower())
                {
                    retValue = obj;
                    break;
                }
            }
            return retValue;
        }

        private void UpdateControlControlDisplay()
        {
            // Invoke blocks until the UI thread runs the update.
            if (InvokeRequired)
            {
                Invoke(new Quasario.Common.Driver.UpdateDisplayHandler(UpdateControlControlDisplay));
            }
            else
            {

                // Shows or hides the mode controls from the driver's current capabilities, then
                // refreshes the three field captions on the Now Playing tab.
                ShuffleModeLabel.Visible = m_driver.HasShuffleModes;
                ShuffleModeComboBox.Visible = m_driver.HasShuffleModes;
                RepeatModeLabel.Visible = m_driver.HasRepeatModes;
                RepeatModeComboBox.Visible = m_driver.HasRepeatModes;
                PopulateMediaLabels();

            }
        }

        /// <summary>
        /// Refills the shuffle list from the driver's ShuffleModeArray and selects the current
        /// mode. If the driver has no shuffle modes, the list is left empty and disabled.
        /// </summary>
        private void PopulateShuffleModeComboBox()
        {
            ShuffleModeComboBox.Items.Clear();
            if (m_driver.HasShuffleModes)
            {
                foreach (string item in m_driver.ShuffleModeArray)
                    ShuffleModeComboBox.Items.Add(item);
                ShowShuffleMode();
            }
            else
            {
                ShuffleModeComboBox.Enabled = false;
            }
        }

        /// <summary>
        /// Does the same as PopulateShuffleModeComboBox, using the driver's repeat modes.
        /// </summary>
        private void PopulateRepeatModeComboBox()
        {
            RepeatModeComboBox.Items.Clear();
            if (m_driver.HasRepeatModes)
            {
                foreach (string item in m_driver.RepeatModeArray)
                    RepeatModeComboBox.Items.Add(item);
                ShowRepeatMode();
            }
            else
            {
                RepeatModeComboBox.Enabled = false;
            }
        }

        /// <summary>
        /// Copies the first three entries of MediaLabelArray into the caption labels beside
        /// mediaInfo1, mediaInfo2 and mediaInfo3. When HasMediaLabels is false, the designer texts
        /// stay.
        /// </summary>
        private void PopulateMediaLabels()
        {
            if (m_driver.HasMediaLabels)
            {
                nowPlayingLabel1.Text = (string)m_driver.MediaLabelArray.GetValue(0);
                nowPlayingLabel2.Text = (string)m_driver.MediaLabelArray.GetValue(1);
                nowPlayingLabel3.Text = (string)m_driver.MediaLabelArray.GetValue(2);
            }
        }

        /// <summary>
        /// Selects the driver's CurrentShuffleMode in the combo box, or the first entry when it is
        /// not in the list.
        /// </summary>
        private void ShowShuffleMode()
        {
            if (m_driver.HasShuffleModes)
            {
                object objRetrieved = FindInList(ShuffleModeComboBox.Items, m_driver.CurrentShuffleMode);
                if (objRetrieved != null)
                    ShuffleModeComboBox.SelectedItem = objRetrieved;
                else
                    ShuffleModeComboBox.SelectedIndex = 0;
                ShuffleModeComboBox.Invalidate();
            }
        }

        /// <summary>
        /// Selects the driver's CurrentRepeatMode in the combo box, or the first entry when it is
        /// not in the list.
        /// </summary>
        private void ShowRepeatMode()
        {
            if (m_driver.HasRepeatModes)
            {
                object objRetrieved = FindInList(RepeatModeComboBox.Items, m_driver.CurrentRepeatMode);
                if (objRetrieved != null)
                    RepeatModeComboBox.SelectedItem = objRetrieved;
                else
                    RepeatModeComboBox.SelectedIndex = 0;
                RepeatModeComboBox.Invalidate();
            }
        }

        /// <summary>
        /// Each transport button sends a parameterless command named after its Command value, built
        /// with DriverCommand and passed as Data.
        /// </summary>
        private void buttonSkipReverse_Click(object sender, System.EventArgs e)
        {

            m_driver.DataToDriver(new Quasario.Common.Driver.DriverCommand(Command.SKIP_REV.ToString()).Data);
        }

        private void buttonScanReverse_Click(object sender, System.EventArgs e)
        {
            m_driver.DataToDriver(new Quasario.Common.Driver.DriverCommand(Command.SCAN_REV.ToString()).Data);
        }

        private void buttonPlay_Click(object sender, System.EventArgs e)
        {
            m_driver.DataToDriver(new Quasario.Common.Driver.DriverCommand(Command.PLAY.ToString()).Data);
        }

        private void buttonPause_Click(object sender, System.EventArgs e)
        {
            m_driver.DataToDriver(new Quasario.Common.Driver.DriverCommand(Command.PAUSE.ToString()).Data);
        }

        private void buttonStop_Click(object sender, System.EventArgs e)
        {
            m_driver.DataToDriver(new Quasario.Common.Driver.DriverCommand(Command.STOP.ToString()).Data);
        }

        /// <summary>
        /// A plain click sends SCAN_FWD. Press and release are handled separately by the MouseDown,
        /// KeyDown, MouseUp and KeyUp handlers, which send START_SCAN_FWD and STOP_SCAN_FWD.
        /// </summary>
        private void buttonScanFoward_Click(object sender, System.EventArgs e)
        {
            m_driver.DataToDriver(new Quasario.Common.Driver.DriverCommand(Command.SCAN_FWD.ToString()).Data);
        }

        private void buttonSkipForward_Click(object sender, System.EventArgs e)
        {
            m_driver.DataToDriver(new Quasario.Common.Driver.DriverCommand(Command.SKIP_FWD.ToString()).Data);
        }

        /// <summary>
        /// Sets up the control from the driver's capabilities each time it loads.
        /// m_DoingInitialLoad stays true throughout, so filling and selecting the mode combo boxes
        /// sends nothing back to the driver.
        /// </summary>
        private void ControlControl_Load(object sender, System.EventArgs e)
        {
            m_DoingInitialLoad = true;
            menuListBox.Items.Clear();
            listBoxNavigation.Items.Clear();
            ShuffleModeComboBox.Enabled = m_driver.HasShuffleModes;
            RepeatModeComboBox.Enabled = m_driver.HasRepeatModes;
            buttonPlay.Enabled = m_driver.HasPlay;
            buttonPause.Enabled = m_driver.HasPause;
            buttonStop.Enabled = m_driver.HasStop;
            buttonSkipForward.Enabled = m_driver.HasSkipFwd;
            buttonSkipReverse.Enabled = m_driver.HasSkipRev;
            buttonScanFoward.Enabled = m_driver.HasScanFwd;
            buttonScanReverse.Enabled = m_driver.HasScanRev;

            if (m_driver.HasMenu)
            {
                menuListBox.Show();
                gradientPanel1.Show();
            }
            else
            {
                gradientPanel1.Hide();
                menuListBox.Hide();
            }

            SearchButton.Enabled = m_driver.HasSearch;
            SearchTextBox.Enabled = m_driver.HasSearch;

            // When the driver can browse, the list-based browsing controls are disabled and the
            // arrow, Enter and Back buttons are shown instead. Otherwise the list is used and the
            // arrows are hidden.
            gradientPanel2.Enabled = !m_driver.HasBrowse;
            listBoxNavigation.Enabled = !m_driver.HasBrowse;
            listBackButton.Enabled = !m_driver.HasBrowse;
            PlaySelectButton.Enabled = !m_driver.HasBrowse;
            if (m_driver.HasBrowse)
            {
                buttonUp.Show();
                buttonDown.Show();
                buttonLeft.Show();
                buttonRight.Show();
                buttonEnter.Show();
                navBackButton.Show();
            }
            else
            {
                buttonUp.Hide();
                buttonDown.Hide();
                buttonLeft.Hide();
                buttonRight.Hide();
                buttonEnter.Hide();
                navBackButton.Hide();
            }
            PopulateShuffleModeComboBox();
            PopulateRepeatModeComboBox();
            PopulateMediaLabels();
            m_driver.QueryCurrentSettings();

            // Selecting index 1 ("Listen") raises DatabaseComboBox_SelectedIndexChanged, which
            // clears both lists and sends RESET with TYPE "listen". The guard flag does not cover
            // that handler.
            DatabaseComboBox.SelectedIndex = 1;

            Invalidate();

            if (m_driver.Busy)
                listBoxNavigation.ForeColor = System.Drawing.SystemColors.GrayText;

            // Hides the raw count labels, list boxes and text box that the rest of the code still
            // keeps up to date.
            label3.Hide();
            lb_totalitems.Hide();
            label4.Hide();
            lb_numitems.Hide();
            label2.Hide();
            NumInListBoxTextBox.Hide();

            m_DoingInitialLoad = false;
        }

        /// <summary>
        /// Also runs when the list gains focus and on Return or Space. Sends LIST_SELECT with the
        /// selected item's ID as ITEM, or with no parameter when nothing is selected. Any exception
        /// is swallowed.
        /// </summary>
        private void listBoxNavigation_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                Quasario.Common.Driver.DriverCommand driverCommand = new Quasario.Common.Driver.DriverCommand(Command.LIST_SELECT.ToString());

                MediaListItem selectedItem = (MediaListItem)listBoxNavigation.SelectedItem;
                if (selectedItem != null)
                    driverCommand.AddStaticParameter("ITEM", "NUMBER", selectedItem.ID);

                m_driver.DataToDriver(driverCommand.Data);
            }
            catch { }
        }

        /// <summary>
        /// Requests the next page once the top visible row is exactly 11 rows from the end, more
        /// entries remain, and no request is already pending. Example: 500 total entries, 40 listed
        /// and 40 counted, with TopIndex 29. FIRST is 40 and 460 remain; since 460 exceeds 100, NUM
        /// is 230.
        /// </summary>
        private void check_getNext()
        {
            if ((listBoxNavigation.TopIndex == (listBoxNavigation.Items.Count - 11)) && (m_totalItems > listBoxNavigation.Items.Count) && (m_GottenItems == false))
            {
                m_GottenItems = true;
                Quasario.Common.Driver.DriverCommand driverCommand = new Quasario.Common.Driver.DriverCommand(Command.GET_NEXT.ToString());

                driverCommand.AddStaticParameter("FIRST", "NUMBER", (m_numTotal).ToString());

                int requestCount = m_totalItems - m_numTotal;
                if (requestCount > 100)
                {
                    requestCount /= 2;
                }
                driverCommand.AddStaticParameter("NUM", "NUMBER", requestCount.ToString());
                
                m_driver.DataToDriver(driverCommand.Data);
            }
        }

        private void listBoxNavigation_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
                listBoxNavigation_DoubleClick(sender, null);
            // Runs after every key, since arrow and page keys can move TopIndex as well.
            check_getNext();
        }

        private void PlaySelectButton_Click(object sender, System.EventArgs e)
        {
            try
            {

                // IDs "-1", "-2" and "-3" send nothing. When nothing is selected, SELECT_PLAY is
                // sent with INDEX "-1". Any failure shows "Error" in the list header.
                MediaListItem selectedItem = (MediaListItem)listBoxNavigation.SelectedItem;
                if (selectedItem != null)
                {
                    if ((selectedItem.ID != "-1") && (selectedItem.ID != "-2") && (selectedItem.ID != "-3"))
                    {
                        Quasario.Common.Driver.DriverCommand driverCommand = new Quasario.Common.Driver.DriverCommand(Command.SELECT_PLAY.ToString());
                        driverCommand.AddStaticParameter("INDEX", "NUMBER", selectedItem.ID);
                        m_driver.DataToDriver(driverCommand.Data);
                    }
                }
                else
                {
                    Quasario.Common.Driver.DriverCommand driverCommand = new Quasario.Common.Driver.DriverCommand(Command.SELECT_PLAY.ToString());
                    driverCommand.AddStaticParameter("INDEX", "NUMBER", "-1");
                    m_driver.DataToDriver(driverCommand.Data);
                }
            }
            catch
            {
                gradientPanel2.Text = "Error";
            }
        }

        /// <summary>
        /// Pressing the button with mouse or key sends START_SCAN_FWD, and releasing it sends
        /// STOP_SCAN_FWD. The reverse button follows the same pattern with its REV commands.
        /// </summary>
        private void buttonScanFoward_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            m_driver.DataToDriver(new Quasario.Common.Driver.DriverCommand(Command.START_SCAN_FWD.ToString()).Data);
        }

        private void buttonScanFoward_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            m_driver.DataToDriver(new Quasario.Common.Driver.DriverCommand(Command.START_SCAN_FWD.ToString()).Data);
        }

        private void buttonScanReverse_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            m_driver.DataToDriver(new Quasario.Common.Driver.DriverCommand(Command.START_SCAN_REV.ToString()).Data);
        }

        private void buttonScanReverse_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            m_driver.DataToDriver(new Quasario.Common.Driver.DriverCommand(Command.START_SCAN_REV.ToString()).Data);
        }

        private void buttonScanFoward_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            m_driver.DataToDriver(new Quasario.Common.Driver.DriverCommand(Command.STOP_SCAN_FWD.ToString()).Data);
        }

        private void buttonScanFoward_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            m_driver.DataToDriver(new Quasario.Common.Driver.DriverCommand(Command.STOP_SCAN_FWD.ToString()).Data);

        }

        private void buttonScanReverse_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            m_driver.DataToDriver(new Quasario.Common.Driver.DriverCommand(Command.STOP_SCAN_REV.ToString()).Data);
        }

        private void buttonScanReverse_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            m_driver.DataToDriver(new Quasario.Common.Driver.DriverCommand(Command.STOP_SCAN_REV.ToString()).Data);
        }

        /// <summary>
        /// Scroll-bar movement and the mouse wheel both re-check whether the list is near its end.
        /// </summary>
        private void listBoxNavigation_ScrollExpanded(object sender, ScrollEventArgsExpanded e)
        {
            check_getNext();
        }

        private void MouseWheel_custom(object sender, MouseEventArgs e)
        {
            check_getNext();
        }

        /// <summary>
        /// Also runs when the menu list gains focus. Sends MENU_SELECT with the selected item's ID
        /// as ITEM, or with no parameter when nothing is selected.
        /// </summary>
        private void menuListBox_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                Quasario.Common.Driver.DriverCommand driverCommand = new Quasario.Common.Driver.DriverCommand(Command.MENU_SELECT.ToString());
                MediaListItem selectedItem = (MediaListItem)menuListBox.SelectedItem;
                if (selectedItem != null)
                    driverCommand.AddStaticParameter("ITEM", "NUMBER", selectedItem.ID);

                m_driver.DataToDriver(driverCommand.Data);
            }
            catch { }
        }

        /// <summary>
        /// Shared by both Back buttons. Sends LIST_BACK; if building or sending fails, the list
        /// header reads "Error with Back".
        /// </summary>
        private void BackButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                Quasario.Common.Driver.DriverCommand driverCommand = new Quasario.Common.Driver.DriverCommand(Command.LIST_BACK.ToString());
                m_driver.DataToDriver(driverCommand.Data);
            }
            catch
            {
                gradientPanel2.Text = "Error with Back";
            }
        }

        /// <summary>
        /// Outside initial load, any change in selection writes the chosen text to the driver's
        /// CurrentShuffleMode. That includes a change made by a shuffle_mode property event.
        /// </summary>
        private void ShuffleModeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_DoingInitialLoad)
                m_driver.CurrentShuffleMode = ShuffleModeComboBox.SelectedItem.ToString(); 
        }

        private void RepeatModeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_DoingInitialLoad) 
                m_driver.CurrentRepeatMode = RepeatModeComboBox.SelectedItem.ToString();
        }

        /// <summary>
        /// Sends SEARCH with the text box content as a STRING parameter. Empty text is sent as it
        /// is.
        /// </summary>
        private void SearchButton_Click(object sender, System.EventArgs e)
        {
            Quasario.Common.Driver.DriverCommand driverCommand = new Quasario.Common.Driver.DriverCommand(Command.SEARCH.ToString());
            driverCommand.AddStaticParameter("search_string", "STRING", SearchTextBox.Text.ToString());
            m_driver.DataToDriver(driverCommand.Data);
        }

        /// <summary>
        /// Clears both lists and the paging counters before RESET, so replies for the newly chosen
        /// database start from zero. Any item other than "Watch" sends TYPE "listen".
        /// </summary>
        private void DatabaseComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            m_totalItems = 0;
            m_numTotal = 0;
            lb_totalitems.Items.Clear();
            lb_numitems.Items.Clear();
            menuListBox.Items.Clear();
            listBoxNavigation.Items.Clear();
            Quasario.Common.Driver.DriverCommand driverCommand = new Quasario.Common.Driver.DriverCommand(Command.RESET.ToString());
            if (DatabaseComboBox.SelectedItem.ToString() == "Watch")
            {
                driverCommand.AddStaticParameter("TYPE", "STRING", "watch");
            }
            else
            {
                driverCommand.AddStaticParameter("TYPE", "STRING", "listen");
            }
            m_driver.DataToDriver(driverCommand.Data);
        }

        /// <summary>
        /// Each navigation button sends a parameterless command named after it.
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            m_driver.DataToDriver(new Quasario.Common.Driver.DriverCommand(Command.UP.ToString()).Data);
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            m_driver.DataToDriver(new Quasario.Common.Driver.DriverCommand(Command.DOWN.ToString()).Data);
        }

        private void buttonLeft_Click(object sender, EventArgs e)
        {
            m_driver.DataToDriver(new Quasario.Common.Driver.DriverCommand(Command.LEFT.ToString()).Data);
        }

        /// <summary>
        /// Sends RIGHT each time this button's checked state changes, whereas the other arrows send
        /// on Click.
        /// </summary>
        private void buttonRight_CheckedChanged(object sender, EventArgs e)
        {
            m_driver.DataToDriver(new Quasario.Common.Driver.DriverCommand(Command.RIGHT.ToString()).Data);
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            m_driver.DataToDriver(new Quasario.Common.Driver.DriverCommand(Command.ENTER.ToString()).Data);
        }
    }
}
