/*
 * Lets a user view and edit one room driver's settings in a three-tab Windows Forms control: audio
 * and video sources, navigator menu visibility and order, and miscellaneous volume, announcement
 * and video-wall options. The constructor subscribes to system-wide item and binding change events
 * and to the room's property event, and Dispose removes those subscriptions. OnLoad fills the menu
 * list boxes from the room and then queues the three tab fills on the UI thread. Any change event
 * restarts a two-second timer whose tick rebuilds the audio/video tab; the slow device queries run
 * on the thread pool and come back through BeginInvoke. While the initializing flags are set,
 * handlers that honour them do not write the controls' values back to the room.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Quasario.Designer.Interfaces;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Collections.Generic;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace roomdevice
{
	/// <summary>
	/// Nearly every control handler writes its new value straight to m_room as soon as it changes;
	/// only the ordering and apply-to features wait for a dialog's OK.
	/// </summary>
	public class PropertiesControl : UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl m_tabControl;
		private System.Windows.Forms.TabPage m_avTab;
		private System.Windows.Forms.TabPage m_navigatorTab;
		private System.Windows.Forms.TabPage m_miscTab;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ListView m_audioDeviceList;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ListView m_videoDeviceList;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label m_audioVolumeLabel;
		private System.Windows.Forms.Label m_audioEndpointLabel;
		private System.Windows.Forms.Label m_videoAudioEndpointLabel;
		private System.Windows.Forms.Label m_videoEndpointLabel;
		private System.Windows.Forms.Label m_videoAudioVolumeLabel;
		private System.Windows.Forms.Timer m_dirtyTimer;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox m_showRoomCheckBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListBox m_menuListBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.Button m_modifyMenuButton;
		private System.Windows.Forms.ListView m_orderedDeviceList;

		/// <summary>
		/// The driver whose settings are shown and changed; Dispose also needs it to unhook
		/// PropertyChangedHandler.
		/// </summary>
		private Driver m_room;
		/// <summary>
		/// Stays false until listViewVideoFocusList receives a Click, and is never set back. Until
		/// then ItemChecked events are not sent to the room, including those raised when
		/// PopulateDeviceLists checks items.
		/// </summary>
		private	bool m_HasBeenClicked;

		/// <summary>
		/// The visible and hidden entries of m_currentMenu as last read by
		/// RefreshOrderedDeviceList. Both stay null when the selected name matches no known menu,
		/// and the dialog handlers check for that before opening DeviceOrderForm.
		/// </summary>
		private ArrayList m_visibleList;
		private ArrayList m_hiddenList;

		/// <summary>
		/// Starting at -1 means the first click on any column counts as a new column and sorts
		/// ascending.
		/// </summary>
		private int m_audioSortColumn = -1;
		private int m_videoSortColumn = -1;

		/// <summary>
		/// The ToString of the selected DeviceGroupList; it is passed back unchanged to
		/// SetOrderedDeviceList when the order dialog closes with OK.
		/// </summary>
		private string m_currentMenu;

		/// <summary>
		/// Set while UpdateNavigatorTab copies room values into the checkboxes, so that their
		/// CheckedChanged handlers do not echo those same values back to the room.
		/// </summary>
		private bool m_initializingNavigator;

		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.CheckBox m_defaultVolumeCheckBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.NumericUpDown m_audioVolumeBox;
		private System.Windows.Forms.NumericUpDown m_videoVolumeBox;
		private System.Windows.Forms.CheckBox checkBoxHideTemp;
		private System.Windows.Forms.CheckBox checkBoxMuteWhenPaused;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ListBox m_filtersListBox;
		/// <summary>
		/// Guards only the two volume handlers. Setting m_defaultVolumeCheckBox,
		/// checkBoxMuteWhenPaused or checkBoxAnnouncementDisabled during UpdateMiscTab still runs
		/// their handlers whenever the checked state actually changes.
		/// </summary>
		private bool m_initializingMisc;
		private System.Windows.Forms.GroupBox groupBoxAnnouncements;
		private System.Windows.Forms.CheckBox checkBoxAnnouncementDisabled;
		private System.Windows.Forms.Button buttonApplyTo;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.GroupBox groupBoxVideoFocus;
		private System.Windows.Forms.ListView listViewVideoFocusList;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.CheckBox checkBoxVideoSelectionOnly;
		private System.Windows.Forms.Button buttonMEDIA_WALL_DESELECT;
		private System.Windows.Forms.Button buttonMEDIA_WALL_LOGDEBUGINFO;
		private System.Windows.Forms.Button button_MWGetChannels;
		private System.Windows.Forms.Button button_MWGetSources;
		private System.Windows.Forms.GroupBox groupBoxEqSettings;
		private System.Windows.Forms.Button buttonEqApplyTo;
		private System.Windows.Forms.CheckBox checkBoxEqShow;
		private System.Windows.Forms.Button buttonSendSnap;
		private System.Windows.Forms.Button buttonGetSnapshot;
		private System.Windows.Forms.ListBox listBoxSnapshots;
		private Button buttonMW_Clouds;
		private CheckBox checkBoxRokuNoPass;


		/// <summary>
		/// Events from C4System and the room may arrive on other threads, so each handler re-posts
		/// itself with BeginInvoke before it touches any control.
		/// </summary>
		public PropertiesControl(Driver room)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// start listening for change events
			C4System.Instance.ItemChanged += new Quasario.Client.ItemChangedEventHandler(OnItemChanged);
			C4System.Instance.BindingChanged += new Quasario.Client.BindingChangedEventHandler(OnBindingChanged);
			// This subscription is the only way announcement changes made elsewhere reach
			// checkBoxAnnouncementDisabled after load.
			room.OnPropertyChange += new EventHandlerPropertiesDelegate(PropertyChangedHandler);

			m_room = room;

			// initialize the device order info;
			m_modifyMenuButton.Enabled = false;

			// The device lists get their 16x16 image lists here because the designer code creates
			// none. UpdateAudioVideoTab and PopulateDeviceLists clear and refill them, and would
			// fail if they were null.
			m_audioDeviceList.SmallImageList = new ImageList();
			m_audioDeviceList.SmallImageList.ImageSize = new Size(16, 16);
			m_videoDeviceList.SmallImageList = new ImageList();
			m_videoDeviceList.SmallImageList.ImageSize = new Size(16, 16);

			listViewVideoFocusList.SmallImageList = new ImageList();
			listViewVideoFocusList.SmallImageList.ImageSize = new Size(16, 16);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Removing handlers with new delegate instances works because delegates compare equal
			// by target and method. Without this, the C4System singleton would keep the control
			// reachable and keep calling into it after disposal.
			if (disposing)
			{
				// stop listening for change events
				C4System.Instance.ItemChanged -= new Quasario.Client.ItemChangedEventHandler(OnItemChanged);
				C4System.Instance.BindingChanged -= new Quasario.Client.BindingChangedEventHandler(OnBindingChanged);
				m_room.OnPropertyChange -= new EventHandlerPropertiesDelegate(PropertyChangedHandler);

				if (components != null)
				{
					components.Dispose();
				}
			}
			// The base class disposes the child controls, including the list views that own the
			// image lists created in the constructor.
			base.Dispose (disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.m_avTab = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_audioEndpointLabel = new System.Windows.Forms.Label();
            this.m_audioVolumeLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_audioDeviceList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_videoEndpointLabel = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.m_videoDeviceList = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.m_videoAudioEndpointLabel = new System.Windows.Forms.Label();
            this.m_videoAudioVolumeLabel = new System.Windows.Forms.Label();
            this.m_navigatorTab = new System.Windows.Forms.TabPage();
            this.groupBoxEqSettings = new System.Windows.Forms.GroupBox();
            this.buttonEqApplyTo = new System.Windows.Forms.Button();
            this.checkBoxEqShow = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.buttonApplyTo = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.m_filtersListBox = new System.Windows.Forms.ListBox();
            this.checkBoxHideTemp = new System.Windows.Forms.CheckBox();
            this.m_modifyMenuButton = new System.Windows.Forms.Button();
            this.m_orderedDeviceList = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.label4 = new System.Windows.Forms.Label();
            this.m_menuListBox = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_showRoomCheckBox = new System.Windows.Forms.CheckBox();
            this.m_miscTab = new System.Windows.Forms.TabPage();
            this.groupBoxVideoFocus = new System.Windows.Forms.GroupBox();
            this.checkBoxRokuNoPass = new System.Windows.Forms.CheckBox();
            this.buttonMW_Clouds = new System.Windows.Forms.Button();
            this.listBoxSnapshots = new System.Windows.Forms.ListBox();
            this.buttonSendSnap = new System.Windows.Forms.Button();
            this.buttonGetSnapshot = new System.Windows.Forms.Button();
            this.button_MWGetChannels = new System.Windows.Forms.Button();
            this.button_MWGetSources = new System.Windows.Forms.Button();
            this.buttonMEDIA_WALL_LOGDEBUGINFO = new System.Windows.Forms.Button();
            this.buttonMEDIA_WALL_DESELECT = new System.Windows.Forms.Button();
            this.checkBoxVideoSelectionOnly = new System.Windows.Forms.CheckBox();
            this.listViewVideoFocusList = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.groupBoxAnnouncements = new System.Windows.Forms.GroupBox();
            this.checkBoxAnnouncementDisabled = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkBoxMuteWhenPaused = new System.Windows.Forms.CheckBox();
            this.m_videoVolumeBox = new System.Windows.Forms.NumericUpDown();
            this.m_audioVolumeBox = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.m_defaultVolumeCheckBox = new System.Windows.Forms.CheckBox();
            this.m_dirtyTimer = new System.Windows.Forms.Timer(this.components);
            this.m_tabControl.SuspendLayout();
            this.m_avTab.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.m_navigatorTab.SuspendLayout();
            this.groupBoxEqSettings.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.m_miscTab.SuspendLayout();
            this.groupBoxVideoFocus.SuspendLayout();
            this.groupBoxAnnouncements.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_videoVolumeBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_audioVolumeBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.m_avTab);
            this.m_tabControl.Controls.Add(this.m_navigatorTab);
            this.m_tabControl.Controls.Add(this.m_miscTab);
            this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControl.Location = new System.Drawing.Point(12, 12);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new System.Drawing.Size(534, 648);
            this.m_tabControl.TabIndex = 0;
            // 
            // m_avTab
            // 
            this.m_avTab.BackColor = System.Drawing.Color.White;
            this.m_avTab.Controls.Add(this.groupBox1);
            this.m_avTab.Controls.Add(this.groupBox2);
            this.m_avTab.Location = new System.Drawing.Point(4, 22);
            this.m_avTab.Name = "m_avTab";
            this.m_avTab.Size = new System.Drawing.Size(526, 622);
            this.m_avTab.TabIndex = 1;
            this.m_avTab.Text = "Audio Video Devices";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.m_audioEndpointLabel);
            this.groupBox1.Controls.Add(this.m_audioVolumeLabel);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.m_audioDeviceList);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(16, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(494, 272);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Available Audio Sources";
            // 
            // m_audioEndpointLabel
            // 
            this.m_audioEndpointLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_audioEndpointLabel.Location = new System.Drawing.Point(120, 232);
            this.m_audioEndpointLabel.Name = "m_audioEndpointLabel";
            this.m_audioEndpointLabel.Size = new System.Drawing.Size(358, 23);
            this.m_audioEndpointLabel.TabIndex = 5;
            this.m_audioEndpointLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_audioVolumeLabel
            // 
            this.m_audioVolumeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_audioVolumeLabel.Location = new System.Drawing.Point(120, 208);
            this.m_audioVolumeLabel.Name = "m_audioVolumeLabel";
            this.m_audioVolumeLabel.Size = new System.Drawing.Size(358, 23);
            this.m_audioVolumeLabel.TabIndex = 4;
            this.m_audioVolumeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(16, 232);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "Audio Endpoint:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 208);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Audio Volume:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_audioDeviceList
            // 
            this.m_audioDeviceList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_audioDeviceList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.m_audioDeviceList.FullRowSelect = true;
            this.m_audioDeviceList.HideSelection = false;
            this.m_audioDeviceList.Location = new System.Drawing.Point(16, 24);
            this.m_audioDeviceList.Name = "m_audioDeviceList";
            this.m_audioDeviceList.Size = new System.Drawing.Size(462, 176);
            this.m_audioDeviceList.TabIndex = 0;
            this.m_audioDeviceList.UseCompatibleStateImageBehavior = false;
            this.m_audioDeviceList.View = System.Windows.Forms.View.Details;
            this.m_audioDeviceList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClickAudioList);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Device";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Location";
            this.columnHeader2.Width = 100;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.m_videoEndpointLabel);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.m_videoDeviceList);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.m_videoAudioEndpointLabel);
            this.groupBox2.Controls.Add(this.m_videoAudioVolumeLabel);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(16, 299);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(494, 315);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Available Video Sources";
            // 
            // m_videoEndpointLabel
            // 
            this.m_videoEndpointLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_videoEndpointLabel.Location = new System.Drawing.Point(120, 214);
            this.m_videoEndpointLabel.Name = "m_videoEndpointLabel";
            this.m_videoEndpointLabel.Size = new System.Drawing.Size(358, 23);
            this.m_videoEndpointLabel.TabIndex = 13;
            this.m_videoEndpointLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label10.Location = new System.Drawing.Point(16, 246);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(462, 3);
            this.label10.TabIndex = 11;
            this.label10.Text = "label10";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(16, 214);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 23);
            this.label8.TabIndex = 9;
            this.label8.Text = "Video Endpoint:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_videoDeviceList
            // 
            this.m_videoDeviceList.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Bottom)));
            this.m_videoDeviceList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.m_videoDeviceList.FullRowSelect = true;
            this.m_videoDeviceList.HideSelection = false;
            this.m_videoDeviceList.Location = new System.Drawing.Point(16, 24);
            this.m_videoDeviceList.Name = "m_videoDeviceList";
            this.m_videoDeviceList.Size = new System.Drawing.Size(462, 181);
            this.m_videoDeviceList.TabIndex = 1;
            this.m_videoDeviceList.UseCompatibleStateImageBehavior = false;
            this.m_videoDeviceList.View = System.Windows.Forms.View.Details;
            this.m_videoDeviceList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClickVideoList);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Device";
            this.columnHeader3.Width = 150;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Location";
            this.columnHeader4.Width = 100;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Audio Path";
            this.columnHeader5.Width = 80;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(16, 254);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 23);
            this.label6.TabIndex = 4;
            this.label6.Text = "Audio Volume:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(16, 278);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 23);
            this.label5.TabIndex = 5;
            this.label5.Text = "Audio Endpoint:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_videoAudioEndpointLabel
            // 
            this.m_videoAudioEndpointLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_videoAudioEndpointLabel.Location = new System.Drawing.Point(120, 278);
            this.m_videoAudioEndpointLabel.Name = "m_videoAudioEndpointLabel";
            this.m_videoAudioEndpointLabel.Size = new System.Drawing.Size(358, 23);
            this.m_videoAudioEndpointLabel.TabIndex = 8;
            this.m_videoAudioEndpointLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_videoAudioVolumeLabel
            // 
            this.m_videoAudioVolumeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_videoAudioVolumeLabel.Location = new System.Drawing.Point(120, 254);
            this.m_videoAudioVolumeLabel.Name = "m_videoAudioVolumeLabel";
            this.m_videoAudioVolumeLabel.Size = new System.Drawing.Size(358, 23);
            this.m_videoAudioVolumeLabel.TabIndex = 7;
            this.m_videoAudioVolumeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_navigatorTab
            // 
            this.m_navigatorTab.BackColor = System.Drawing.Color.White;
            this.m_navigatorTab.Controls.Add(this.groupBoxEqSettings);
            this.m_navigatorTab.Controls.Add(this.groupBox3);
            this.m_navigatorTab.Location = new System.Drawing.Point(4, 22);
            this.m_navigatorTab.Name = "m_navigatorTab";
            this.m_navigatorTab.Size = new System.Drawing.Size(526, 622);
            this.m_navigatorTab.TabIndex = 2;
            this.m_navigatorTab.Text = "Navigator";
            // 
            // groupBoxEqSettings
            // 
            this.groupBoxEqSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxEqSettings.Controls.Add(this.buttonEqApplyTo);
            this.groupBoxEqSettings.Controls.Add(this.checkBoxEqShow);
            this.groupBoxEqSettings.Location = new System.Drawing.Point(16, 390);
            this.groupBoxEqSettings.Name = "groupBoxEqSettings";
            this.groupBoxEqSettings.Size = new System.Drawing.Size(494, 66);
            this.groupBoxEqSettings.TabIndex = 1;
            this.groupBoxEqSettings.TabStop = false;
            this.groupBoxEqSettings.Text = "Equalizer Settings";
            // 
            // buttonEqApplyTo
            // 
            this.buttonEqApplyTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEqApplyTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonEqApplyTo.Location = new System.Drawing.Point(410, 25);
            this.buttonEqApplyTo.Name = "buttonEqApplyTo";
            this.buttonEqApplyTo.Size = new System.Drawing.Size(67, 23);
            this.buttonEqApplyTo.TabIndex = 1;
            this.buttonEqApplyTo.Text = "Apply To...";
            this.buttonEqApplyTo.UseVisualStyleBackColor = true;
            this.buttonEqApplyTo.Click += new System.EventHandler(this.buttonEqApplyTo_Click);
            // 
            // checkBoxEqShow
            // 
            this.checkBoxEqShow.AutoSize = true;
            this.checkBoxEqShow.Location = new System.Drawing.Point(16, 29);
            this.checkBoxEqShow.Name = "checkBoxEqShow";
            this.checkBoxEqShow.Size = new System.Drawing.Size(131, 17);
            this.checkBoxEqShow.TabIndex = 0;
            this.checkBoxEqShow.Text = "Show EQ in Navigator";
            this.checkBoxEqShow.UseVisualStyleBackColor = true;
            this.checkBoxEqShow.CheckedChanged += new System.EventHandler(this.checkBoxEqHide_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.buttonApplyTo);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.m_filtersListBox);
            this.groupBox3.Controls.Add(this.checkBoxHideTemp);
            this.groupBox3.Controls.Add(this.m_modifyMenuButton);
            this.groupBox3.Controls.Add(this.m_orderedDeviceList);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.m_menuListBox);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.m_showRoomCheckBox);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(16, 16);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(494, 368);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Menu Settings";
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(218, 334);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(174, 13);
            this.label11.TabIndex = 10;
            this.label11.Text = "Apply these settings to other rooms:";
            // 
            // buttonApplyTo
            // 
            this.buttonApplyTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApplyTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonApplyTo.Location = new System.Drawing.Point(410, 329);
            this.buttonApplyTo.Name = "buttonApplyTo";
            this.buttonApplyTo.Size = new System.Drawing.Size(67, 23);
            this.buttonApplyTo.TabIndex = 9;
            this.buttonApplyTo.Text = "Apply To...";
            this.buttonApplyTo.Click += new System.EventHandler(this.buttonApplyTo_Click);
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(16, 179);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(110, 18);
            this.label12.TabIndex = 8;
            this.label12.Text = "Submenu Filters";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_filtersListBox
            // 
            this.m_filtersListBox.IntegralHeight = false;
            this.m_filtersListBox.Items.AddRange(new object[] {
            "Cameras",
            "Channels",
            "Lighting Scenes",
            "Locks & Sensors",
            "Movies",
            "Music",
            "Pools",
            "Stations",
            "MultiDisplay Manager"});
            this.m_filtersListBox.Location = new System.Drawing.Point(16, 200);
            this.m_filtersListBox.Name = "m_filtersListBox";
            this.m_filtersListBox.Size = new System.Drawing.Size(110, 129);
            this.m_filtersListBox.TabIndex = 7;
            this.m_filtersListBox.SelectedIndexChanged += new System.EventHandler(this.OnMenuSelectionChanged);
            this.m_filtersListBox.DoubleClick += new System.EventHandler(this.m_menuListBox_DoubleClick);
            // 
            // checkBoxHideTemp
            // 
            this.checkBoxHideTemp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxHideTemp.Location = new System.Drawing.Point(191, 24);
            this.checkBoxHideTemp.Name = "checkBoxHideTemp";
            this.checkBoxHideTemp.Size = new System.Drawing.Size(171, 24);
            this.checkBoxHideTemp.TabIndex = 6;
            this.checkBoxHideTemp.Text = "Hide Room\'s Thermostat";
            this.checkBoxHideTemp.CheckedChanged += new System.EventHandler(this.checkBoxHideTemp_CheckedChanged);
            // 
            // m_modifyMenuButton
            // 
            this.m_modifyMenuButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_modifyMenuButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_modifyMenuButton.Location = new System.Drawing.Point(416, 62);
            this.m_modifyMenuButton.Name = "m_modifyMenuButton";
            this.m_modifyMenuButton.Size = new System.Drawing.Size(61, 23);
            this.m_modifyMenuButton.TabIndex = 5;
            this.m_modifyMenuButton.Text = "Modify...";
            this.m_modifyMenuButton.Click += new System.EventHandler(this.OnClickModifyMenu);
            // 
            // m_orderedDeviceList
            // 
            this.m_orderedDeviceList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_orderedDeviceList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader8,
            this.columnHeader9});
            this.m_orderedDeviceList.FullRowSelect = true;
            this.m_orderedDeviceList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_orderedDeviceList.HideSelection = false;
            this.m_orderedDeviceList.Location = new System.Drawing.Point(144, 88);
            this.m_orderedDeviceList.Name = "m_orderedDeviceList";
            this.m_orderedDeviceList.Size = new System.Drawing.Size(333, 226);
            this.m_orderedDeviceList.TabIndex = 4;
            this.m_orderedDeviceList.UseCompatibleStateImageBehavior = false;
            this.m_orderedDeviceList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Visibility";
            this.columnHeader6.Width = 92;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Device";
            this.columnHeader8.Width = 157;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Location";
            this.columnHeader9.Width = 250;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(141, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(200, 23);
            this.label4.TabIndex = 3;
            this.label4.Text = "Device Visibility and Display Order";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_menuListBox
            // 
            this.m_menuListBox.IntegralHeight = false;
            this.m_menuListBox.Items.AddRange(new object[] {
            "Comfort",
            "Lights",
            "Listen",
            "Security",
            "Shades",
            "Watch"});
            this.m_menuListBox.Location = new System.Drawing.Point(16, 88);
            this.m_menuListBox.Name = "m_menuListBox";
            this.m_menuListBox.Size = new System.Drawing.Size(110, 83);
            this.m_menuListBox.TabIndex = 2;
            this.m_menuListBox.SelectedIndexChanged += new System.EventHandler(this.OnMenuSelectionChanged);
            this.m_menuListBox.DoubleClick += new System.EventHandler(this.m_menuListBox_DoubleClick);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(16, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 27);
            this.label3.TabIndex = 1;
            this.label3.Text = "Experience Menus";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_showRoomCheckBox
            // 
            this.m_showRoomCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_showRoomCheckBox.Location = new System.Drawing.Point(16, 24);
            this.m_showRoomCheckBox.Name = "m_showRoomCheckBox";
            this.m_showRoomCheckBox.Size = new System.Drawing.Size(171, 24);
            this.m_showRoomCheckBox.TabIndex = 0;
            this.m_showRoomCheckBox.Text = "Hide Room in Location Menu";
            this.m_showRoomCheckBox.CheckedChanged += new System.EventHandler(this.OnShowRoomCheckChanged);
            // 
            // m_miscTab
            // 
            this.m_miscTab.BackColor = System.Drawing.Color.White;
            this.m_miscTab.Controls.Add(this.groupBoxVideoFocus);
            this.m_miscTab.Controls.Add(this.groupBoxAnnouncements);
            this.m_miscTab.Controls.Add(this.groupBox4);
            this.m_miscTab.Location = new System.Drawing.Point(4, 22);
            this.m_miscTab.Name = "m_miscTab";
            this.m_miscTab.Size = new System.Drawing.Size(526, 622);
            this.m_miscTab.TabIndex = 3;
            this.m_miscTab.Text = "Miscellaneous";
            // 
            // groupBoxVideoFocus
            // 
            this.groupBoxVideoFocus.Controls.Add(this.checkBoxRokuNoPass);
            this.groupBoxVideoFocus.Controls.Add(this.buttonMW_Clouds);
            this.groupBoxVideoFocus.Controls.Add(this.listBoxSnapshots);
            this.groupBoxVideoFocus.Controls.Add(this.buttonSendSnap);
            this.groupBoxVideoFocus.Controls.Add(this.buttonGetSnapshot);
            this.groupBoxVideoFocus.Controls.Add(this.button_MWGetChannels);
            this.groupBoxVideoFocus.Controls.Add(this.button_MWGetSources);
            this.groupBoxVideoFocus.Controls.Add(this.buttonMEDIA_WALL_LOGDEBUGINFO);
            this.groupBoxVideoFocus.Controls.Add(this.buttonMEDIA_WALL_DESELECT);
            this.groupBoxVideoFocus.Controls.Add(this.checkBoxVideoSelectionOnly);
            this.groupBoxVideoFocus.Controls.Add(this.listViewVideoFocusList);
            this.groupBoxVideoFocus.Location = new System.Drawing.Point(16, 235);
            this.groupBoxVideoFocus.Name = "groupBoxVideoFocus";
            this.groupBoxVideoFocus.Size = new System.Drawing.Size(494, 367);
            this.groupBoxVideoFocus.TabIndex = 3;
            this.groupBoxVideoFocus.TabStop = false;
            this.groupBoxVideoFocus.Text = "Video Focus";
            this.groupBoxVideoFocus.Visible = false;
            // 
            // checkBoxRokuNoPass
            // 
            this.checkBoxRokuNoPass.AutoSize = true;
            this.checkBoxRokuNoPass.Location = new System.Drawing.Point(7, 46);
            this.checkBoxRokuNoPass.Name = "checkBoxRokuNoPass";
            this.checkBoxRokuNoPass.Size = new System.Drawing.Size(115, 17);
            this.checkBoxRokuNoPass.TabIndex = 12;
            this.checkBoxRokuNoPass.Text = "Roku Dev NoPass";
            this.checkBoxRokuNoPass.UseVisualStyleBackColor = true;
            this.checkBoxRokuNoPass.CheckedChanged += new System.EventHandler(this.checkBoxRokuNoPass_CheckedChanged);
            // 
            // buttonMW_Clouds
            // 
            this.buttonMW_Clouds.Location = new System.Drawing.Point(318, 14);
            this.buttonMW_Clouds.Name = "buttonMW_Clouds";
            this.buttonMW_Clouds.Size = new System.Drawing.Size(75, 23);
            this.buttonMW_Clouds.TabIndex = 11;
            this.buttonMW_Clouds.Text = "MW_Clouds";
            this.buttonMW_Clouds.UseVisualStyleBackColor = true;
            this.buttonMW_Clouds.Click += new System.EventHandler(this.buttonMW_Clouds_Click);
            // 
            // listBoxSnapshots
            // 
            this.listBoxSnapshots.FormattingEnabled = true;
            this.listBoxSnapshots.Location = new System.Drawing.Point(357, 72);
            this.listBoxSnapshots.Name = "listBoxSnapshots";
            this.listBoxSnapshots.Size = new System.Drawing.Size(120, 290);
            this.listBoxSnapshots.TabIndex = 10;
            // 
            // buttonSendSnap
            // 
            this.buttonSendSnap.Location = new System.Drawing.Point(407, 43);
            this.buttonSendSnap.Name = "buttonSendSnap";
            this.buttonSendSnap.Size = new System.Drawing.Size(75, 23);
            this.buttonSendSnap.TabIndex = 9;
            this.buttonSendSnap.Text = "Select Snap";
            this.buttonSendSnap.UseVisualStyleBackColor = true;
            this.buttonSendSnap.Click += new System.EventHandler(this.buttonSendSnap_Click);
            // 
            // buttonGetSnapshot
            // 
            this.buttonGetSnapshot.Location = new System.Drawing.Point(308, 43);
            this.buttonGetSnapshot.Name = "buttonGetSnapshot";
            this.buttonGetSnapshot.Size = new System.Drawing.Size(85, 23);
            this.buttonGetSnapshot.TabIndex = 8;
            this.buttonGetSnapshot.Text = "Create Snap";
            this.buttonGetSnapshot.UseVisualStyleBackColor = true;
            this.buttonGetSnapshot.Click += new System.EventHandler(this.buttonGetSnapshot_Click);
            // 
            // button_MWGetChannels
            // 
            this.button_MWGetChannels.Location = new System.Drawing.Point(395, 15);
            this.button_MWGetChannels.Name = "button_MWGetChannels";
            this.button_MWGetChannels.Size = new System.Drawing.Size(95, 23);
            this.button_MWGetChannels.TabIndex = 7;
            this.button_MWGetChannels.Text = "MW_Channels";
            this.button_MWGetChannels.UseVisualStyleBackColor = true;
            this.button_MWGetChannels.Click += new System.EventHandler(this.button_MWGetChannels_Click);
            // 
            // button_MWGetSources
            // 
            this.button_MWGetSources.Location = new System.Drawing.Point(234, 15);
            this.button_MWGetSources.Name = "button_MWGetSources";
            this.button_MWGetSources.Size = new System.Drawing.Size(82, 23);
            this.button_MWGetSources.TabIndex = 6;
            this.button_MWGetSources.Text = "MW_Sources";
            this.button_MWGetSources.UseVisualStyleBackColor = true;
            this.button_MWGetSources.Click += new System.EventHandler(this.button_MWGetSources_Click);
            // 
            // buttonMEDIA_WALL_LOGDEBUGINFO
            // 
            this.buttonMEDIA_WALL_LOGDEBUGINFO.Location = new System.Drawing.Point(135, 43);
            this.buttonMEDIA_WALL_LOGDEBUGINFO.Name = "buttonMEDIA_WALL_LOGDEBUGINFO";
            this.buttonMEDIA_WALL_LOGDEBUGINFO.Size = new System.Drawing.Size(137, 23);
            this.buttonMEDIA_WALL_LOGDEBUGINFO.TabIndex = 5;
            this.buttonMEDIA_WALL_LOGDEBUGINFO.Text = "MW_LOGDEBUGINFO";
            this.buttonMEDIA_WALL_LOGDEBUGINFO.UseVisualStyleBackColor = true;
            this.buttonMEDIA_WALL_LOGDEBUGINFO.Click += new System.EventHandler(this.buttonMEDIA_WALL_LOGDEBUGINFO_Click);
            // 
            // buttonMEDIA_WALL_DESELECT
            // 
            this.buttonMEDIA_WALL_DESELECT.Location = new System.Drawing.Point(135, 15);
            this.buttonMEDIA_WALL_DESELECT.Name = "buttonMEDIA_WALL_DESELECT";
            this.buttonMEDIA_WALL_DESELECT.Size = new System.Drawing.Size(98, 23);
            this.buttonMEDIA_WALL_DESELECT.TabIndex = 4;
            this.buttonMEDIA_WALL_DESELECT.Text = "MW_DESELECT";
            this.buttonMEDIA_WALL_DESELECT.UseVisualStyleBackColor = true;
            this.buttonMEDIA_WALL_DESELECT.Click += new System.EventHandler(this.buttonMEDIA_WALL_DESELECT_Click);
            // 
            // checkBoxVideoSelectionOnly
            // 
            this.checkBoxVideoSelectionOnly.AutoSize = true;
            this.checkBoxVideoSelectionOnly.Location = new System.Drawing.Point(7, 18);
            this.checkBoxVideoSelectionOnly.Name = "checkBoxVideoSelectionOnly";
            this.checkBoxVideoSelectionOnly.Size = new System.Drawing.Size(124, 17);
            this.checkBoxVideoSelectionOnly.TabIndex = 3;
            this.checkBoxVideoSelectionOnly.Text = "Video Selection Only";
            this.checkBoxVideoSelectionOnly.UseVisualStyleBackColor = true;
            this.checkBoxVideoSelectionOnly.CheckedChanged += new System.EventHandler(this.checkBoxVideoSelectionOnly_CheckedChanged);
            // 
            // listViewVideoFocusList
            // 
            this.listViewVideoFocusList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewVideoFocusList.CheckBoxes = true;
            this.listViewVideoFocusList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader10,
            this.columnHeader11});
            this.listViewVideoFocusList.FullRowSelect = true;
            this.listViewVideoFocusList.HideSelection = false;
            this.listViewVideoFocusList.Location = new System.Drawing.Point(0, 72);
            this.listViewVideoFocusList.MultiSelect = false;
            this.listViewVideoFocusList.Name = "listViewVideoFocusList";
            this.listViewVideoFocusList.Size = new System.Drawing.Size(338, 290);
            this.listViewVideoFocusList.TabIndex = 2;
            this.listViewVideoFocusList.UseCompatibleStateImageBehavior = false;
            this.listViewVideoFocusList.View = System.Windows.Forms.View.Details;
            this.listViewVideoFocusList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewVideoFocusList_ItemChecked);
            this.listViewVideoFocusList.Click += new System.EventHandler(this.listViewVideoFocusList_Click);
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Device";
            this.columnHeader7.Width = 150;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Location";
            this.columnHeader10.Width = 100;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Audio Path";
            this.columnHeader11.Width = 80;
            // 
            // groupBoxAnnouncements
            // 
            this.groupBoxAnnouncements.Controls.Add(this.checkBoxAnnouncementDisabled);
            this.groupBoxAnnouncements.Location = new System.Drawing.Point(16, 168);
            this.groupBoxAnnouncements.Name = "groupBoxAnnouncements";
            this.groupBoxAnnouncements.Size = new System.Drawing.Size(464, 61);
            this.groupBoxAnnouncements.TabIndex = 2;
            this.groupBoxAnnouncements.TabStop = false;
            this.groupBoxAnnouncements.Text = "Announcements";
            // 
            // checkBoxAnnouncementDisabled
            // 
            this.checkBoxAnnouncementDisabled.AutoSize = true;
            this.checkBoxAnnouncementDisabled.Location = new System.Drawing.Point(16, 27);
            this.checkBoxAnnouncementDisabled.Name = "checkBoxAnnouncementDisabled";
            this.checkBoxAnnouncementDisabled.Size = new System.Drawing.Size(147, 17);
            this.checkBoxAnnouncementDisabled.TabIndex = 0;
            this.checkBoxAnnouncementDisabled.Text = "Announcements Disabled";
            this.checkBoxAnnouncementDisabled.UseVisualStyleBackColor = true;
            this.checkBoxAnnouncementDisabled.CheckedChanged += new System.EventHandler(this.checkBoxAnnouncementDisabled_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.checkBoxMuteWhenPaused);
            this.groupBox4.Controls.Add(this.m_videoVolumeBox);
            this.groupBox4.Controls.Add(this.m_audioVolumeBox);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.m_defaultVolumeCheckBox);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Location = new System.Drawing.Point(16, 16);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(494, 141);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Volume Control";
            // 
            // checkBoxMuteWhenPaused
            // 
            this.checkBoxMuteWhenPaused.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxMuteWhenPaused.Location = new System.Drawing.Point(16, 108);
            this.checkBoxMuteWhenPaused.Name = "checkBoxMuteWhenPaused";
            this.checkBoxMuteWhenPaused.Size = new System.Drawing.Size(152, 24);
            this.checkBoxMuteWhenPaused.TabIndex = 5;
            this.checkBoxMuteWhenPaused.Text = "Mute When Paused";
            this.checkBoxMuteWhenPaused.CheckedChanged += new System.EventHandler(this.checkBoxMuteWhenPaused_CheckedChanged);
            // 
            // m_videoVolumeBox
            // 
            this.m_videoVolumeBox.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.m_videoVolumeBox.Location = new System.Drawing.Point(128, 80);
            this.m_videoVolumeBox.Name = "m_videoVolumeBox";
            this.m_videoVolumeBox.Size = new System.Drawing.Size(48, 20);
            this.m_videoVolumeBox.TabIndex = 4;
            this.m_videoVolumeBox.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_videoVolumeBox.ValueChanged += new System.EventHandler(this.m_videoVolumeBox_ValueChanged);
            this.m_videoVolumeBox.Validated += new System.EventHandler(this.OnVideoVolumeValidated);
            // 
            // m_audioVolumeBox
            // 
            this.m_audioVolumeBox.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.m_audioVolumeBox.Location = new System.Drawing.Point(128, 56);
            this.m_audioVolumeBox.Name = "m_audioVolumeBox";
            this.m_audioVolumeBox.Size = new System.Drawing.Size(48, 20);
            this.m_audioVolumeBox.TabIndex = 3;
            this.m_audioVolumeBox.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_audioVolumeBox.ValueChanged += new System.EventHandler(this.m_audioVolumeBox_ValueChanged);
            this.m_audioVolumeBox.Validated += new System.EventHandler(this.OnAudioVolumeValidated);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(40, 80);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 23);
            this.label9.TabIndex = 2;
            this.label9.Text = "Video Volume:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(40, 56);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 23);
            this.label7.TabIndex = 1;
            this.label7.Text = "Audio Volume:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_defaultVolumeCheckBox
            // 
            this.m_defaultVolumeCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_defaultVolumeCheckBox.Location = new System.Drawing.Point(16, 24);
            this.m_defaultVolumeCheckBox.Name = "m_defaultVolumeCheckBox";
            this.m_defaultVolumeCheckBox.Size = new System.Drawing.Size(208, 24);
            this.m_defaultVolumeCheckBox.TabIndex = 0;
            this.m_defaultVolumeCheckBox.Text = "Enable Default Volume";
            this.m_defaultVolumeCheckBox.CheckedChanged += new System.EventHandler(this.OnDefaultVolumeCheckChanged);
            // 
            // m_dirtyTimer
            // 
            this.m_dirtyTimer.Interval = 2000;
            this.m_dirtyTimer.Tick += new System.EventHandler(this.OnDirtyTimerTick);
            // 
            // PropertiesControl
            // 
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(500, 600);
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_tabControl);
            this.Name = "PropertiesControl";
            this.Padding = new System.Windows.Forms.Padding(12);
            this.Size = new System.Drawing.Size(558, 672);
            this.Load += new System.EventHandler(this.OnLoad);
            this.m_tabControl.ResumeLayout(false);
            this.m_avTab.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.m_navigatorTab.ResumeLayout(false);
            this.groupBoxEqSettings.ResumeLayout(false);
            this.groupBoxEqSettings.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.m_miscTab.ResumeLayout(false);
            this.groupBoxVideoFocus.ResumeLayout(false);
            this.groupBoxVideoFocus.PerformLayout();
            this.groupBoxAnnouncements.ResumeLayout(false);
            this.groupBoxAnnouncements.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_videoVolumeBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_audioVolumeBox)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Double-clicking an entry in either list box opens the same ordering dialog as the Modify
		/// button. It does nothing while no recognised menu is loaded, because then both lists are
		/// null.
		/// </summary>
		private void m_menuListBox_DoubleClick(object sender, EventArgs e)
		{
			if (m_visibleList != null && m_hiddenList != null)
			{
				// show the order dialog
				DeviceOrderForm deviceOrderDialog = new DeviceOrderForm(m_currentMenu, m_visibleList, m_hiddenList);
				// The order is saved only on OK. The grid is then rebuilt from the room rather
				// than from the dialog, so it shows what was actually stored.
				if (deviceOrderDialog.ShowDialog() == DialogResult.OK)
				{
					// save the results
					m_room.SetOrderedDeviceList(m_currentMenu, deviceOrderDialog.VisibleDevices, deviceOrderDialog.HiddenDevices);
					this.Update();
					// refresh the list
					RefreshOrderedDeviceList(m_currentMenu);
				}
				// The dialog is disposed whether it was accepted or cancelled.
				deviceOrderDialog.Dispose();
			}
		}

		/// <summary>
		/// The designer's fixed strings in both list boxes are replaced with the room's
		/// DeviceGroupList objects, which OnMenuSelectionChanged expects. The three BeginInvoke
		/// calls run after Load returns, in queue order: audio/video, then navigator, then misc.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e)
		{
			// update UI
			this.Refresh();                      
		    m_filtersListBox.Items.Clear();
            foreach (DeviceGroupList l in m_room.DeviceFiltersLists)
            {
                m_filtersListBox.Items.Add(l);
            }

            m_menuListBox.Items.Clear();
            foreach (DeviceGroupList l in m_room.DeviceMenuLists)
            {
                m_menuListBox.Items.Add(l);
            }

			// fill in the audio & video pages
			this.BeginInvoke(new MethodInvoker(UpdateAudioVideoTab));
			// fill in the navigator page
			this.BeginInvoke(new MethodInvoker(UpdateNavigatorTab));
			// fill in the misc tab
			this.BeginInvoke(new MethodInvoker(UpdateMiscTab));
		}

		/// <summary>
		/// Each item change restarts the timer rather than refreshing at once. For example, changes
		/// at 0 s, 1 s and 1.5 s produce a single rebuild at about 3.5 s, 2000 ms after the last
		/// change.
		/// </summary>
		private void OnItemChanged(Quasario.Client.SystemItem item)
		{
			if (this.InvokeRequired)
			{
				BeginInvoke(new Quasario.Client.ItemChangedEventHandler(OnItemChanged), new object[] {item});
				return;
			}
			// Turning the timer off and on again restarts its full interval.
			m_dirtyTimer.Enabled = false;
			m_dirtyTimer.Enabled = true;
		}

		/// <summary>
		/// Handled the same way as OnItemChanged: a binding change also restarts the shared
		/// two-second timer.
		/// </summary>
		private void OnBindingChanged(Quasario.Client.Binding binding)
		{
			if (this.InvokeRequired)
			{
				BeginInvoke(new Quasario.Client.BindingChangedEventHandler(OnBindingChanged), new object[] {binding});
				return;
			}
			m_dirtyTimer.Enabled = false;
			m_dirtyTimer.Enabled = true;
		}

		/// <summary>
		/// Disabling first makes each burst of changes cause one rebuild instead of one every two
		/// seconds. The IsDisposed check covers a tick that was already queued when the control was
		/// disposed.
		/// </summary>
		private void OnDirtyTimerTick(object sender, System.EventArgs e)
		{
			m_dirtyTimer.Enabled = false;
			if (!this.IsDisposed)
			{
				UpdateAudioVideoTab();
			}
		}

		/// <summary>
		/// Only the two announcement values change the UI; every other value is ignored. Setting
		/// Checked runs checkBoxAnnouncementDisabled_CheckedChanged whenever the state really
		/// changes, so the same setting is sent back to the room.
		/// </summary>
		private void PropertyChangedHandler(WhichPropetyItemChanged whatChanged)
		{
			if (this.InvokeRequired)
			{
				BeginInvoke(new EventHandlerPropertiesDelegate(PropertyChangedHandler), 
					new object[] {whatChanged});
				return;
			}

			if (whatChanged == WhichPropetyItemChanged.ANNOUNCEMENT_DISABLED)
			{
				checkBoxAnnouncementDisabled.Checked = true;
			}
			else if (whatChanged == WhichPropetyItemChanged.ANNOUNCEMENT_ENABLED)
			{
				checkBoxAnnouncementDisabled.Checked = false;
			}
		}


		#region Audio/Video Tab Methods

		/// <summary>
		/// Runs on the UI thread. It clears all three lists and shows an "updating..." row, and
		/// Refresh paints that row before the work starts. It fills the five endpoint labels
		/// synchronously, then queues the four device queries on the thread pool. The placeholder
		/// rows disappear when the four-argument PopulateDeviceLists clears the lists.
		/// </summary>
		private void UpdateAudioVideoTab()
		{
			Cursor.Current = Cursors.WaitCursor;

			m_audioDeviceList.Items.Clear();
			m_audioDeviceList.SmallImageList.Images.Clear();

			m_videoDeviceList.Items.Clear();
			m_videoDeviceList.SmallImageList.Images.Clear();

            m_audioDeviceList.Items.Add("updating...");
            m_videoDeviceList.Items.Add("updating...");
			listViewVideoFocusList.Items.Clear();
			listViewVideoFocusList.SmallImageList.Images.Clear();
			this.Refresh();

			// audio selection
			Device audioDevice = m_room.AudioSelectionDevice;
			// A null device shows an empty label rather than stale text.
			m_audioEndpointLabel.Text = string.Format("{0}", audioDevice != null ? audioDevice.ToString() : "");
			// audio volume
			Device audioVolumeDevice = m_room.AudioVolumeDevice;
			m_audioVolumeLabel.Text = string.Format("{0}", audioVolumeDevice != null ? audioVolumeDevice.ToString() : "");
			// Video Selection
			Device videoSelectionDevice = m_room.VideoSelectionDevice;
			m_videoEndpointLabel.Text = string.Format("{0}", videoSelectionDevice != null ? videoSelectionDevice.ToString() : "");
			// video audio volume
			Device videoAudioVolumeDevice = m_room.VideoAudioVolumeDevice;
			m_videoAudioVolumeLabel.Text = string.Format("{0}", videoAudioVolumeDevice != null ? videoAudioVolumeDevice.ToString() : "");
			// video audio selection
			Device videoAudioDevice = m_room.VideoAudioSelectionDevice;
			m_videoAudioEndpointLabel.Text = string.Format("{0}", videoAudioDevice != null ? videoAudioDevice.ToString() : "");

			/// populate the list boxes on the thread pool
			ThreadPool.QueueUserWorkItem(new WaitCallback(PopulateDeviceLists));

			// The wait cursor ends as soon as the work is queued, not when the lists are filled.
			Cursor.Current = Cursors.Default;
		}

        /// <summary>
        /// Runs on the UI thread through BeginInvoke and rebuilds all three lists from the query
        /// results. Each row's Tag holds its Device; the video-focus handlers read the Tag back.
        /// </summary>
        private void PopulateDeviceLists(ArrayList audioDevices,
                                         ArrayList videoDevices,
                                         ArrayList videoAudioDevices,
                                         ArrayList videoWallDevices)
        {
            if (!IsDisposed)
            {
                m_audioDeviceList.Items.Clear();
                m_audioDeviceList.SmallImageList.Images.Clear();

                m_videoDeviceList.Items.Clear();
                m_videoDeviceList.SmallImageList.Images.Clear();

                listViewVideoFocusList.Items.Clear();
                listViewVideoFocusList.SmallImageList.Images.Clear();

                // go thru the audio devices
                foreach (Device d in audioDevices)
                {
                    ListViewItem item = null;
                    // A device whose type name starts with one of these prefixes is listed under
                    // the name of its first proxy. It is skipped if it is not a ProtocolDevice or
                    // has no proxies; all other devices use their own name.
                    if (d.DeviceTypeName.StartsWith("c4:quasario_ea") || d.DeviceTypeName.StartsWith("c4:triad") || d.DeviceTypeName.StartsWith("c4:quasario_ca") || d.DeviceTypeName.StartsWith("c4:quasario_core") || d.DeviceTypeName.StartsWith("c4:quasario_sa"))
                    {
                        ProtocolDevice protocolDevice = d as ProtocolDevice;
                        if (protocolDevice == null)
                        {
                            continue;
                        }
                        if (protocolDevice.Proxies.Count >= 1)
                        {
                            item = new ListViewItem(new String[] { protocolDevice.Proxies[0].Name, d.Room.Name });
                        }
                    }
                    else
                    {
                        item = new ListViewItem(new String[] { d.Name, d.Room.Name });
                    }
                    if (item == null)
                    {
                        continue;
                    }
                    // Images.Add returns the index of the image it just appended, so every row
                    // gets its own image slot and the image list grows by one per row.
                    item.ImageIndex = m_audioDeviceList.SmallImageList.Images.Add(d.SmallImage, Color.Transparent);
                    item.Tag = d;
                    m_audioDeviceList.Items.Add(item);
                }

                // go thru the video (only) devices
                foreach (Device d in videoDevices)
                {
                    // The third column reads "yes" when the same device also appears in the
                    // video-audio result.
                    ListViewItem item = new ListViewItem(new String[] { d.Name, d.Room.Name,
                                                         (videoAudioDevices.Contains((Object)d) ? "yes" : "no") });
                    item.ImageIndex = m_videoDeviceList.SmallImageList.Images.Add(d.SmallImage, Color.Transparent);
                    item.Tag = d;
                    m_videoDeviceList.Items.Add(item);
                }

                // A video-wall row starts checked when its driver's DeviceID is in this list.
                // Checking it raises ItemChecked, which is ignored because the focus list has not
                // been clicked yet.
                List<Int32> videoFocusDeviceIDs = m_room.GetVideoFocusDevices();

                foreach (Device d in videoWallDevices)
                {
                    ListViewItem item = new ListViewItem(new String[] { d.Name, d.Room.Name,
                                                         (videoAudioDevices.Contains((Object)d) ? "yes" : "no") });
                    item.ImageIndex = m_videoDeviceList.SmallImageList.Images.Add(d.SmallImage, Color.Transparent);
                    item.Tag = d;
                    listViewVideoFocusList.Items.Add(item);

                    // check the appropriate ones
                    if (videoFocusDeviceIDs.Contains(d.Driver.DeviceID))
                    {
                        item.Checked = true;
                    }
                }
                // Setting these checkboxes runs their CheckedChanged handlers whenever the value
                // differs, which sends the value just read back to the room.
                checkBoxVideoSelectionOnly.Checked = m_room.GetVideoSelectionOnly();
				checkBoxRokuNoPass.Checked = m_room.GetRokuNoPass();
            }
        }

        /// <summary>
        /// Gives BeginInvoke a delegate typed to the four-list overload, so the object[] arguments
        /// bind to that overload and not to the WaitCallback one.
        /// </summary>
        private delegate void PopulateDeviceListsDelegate(ArrayList audioDevices,
                                                          ArrayList videoDevices,
                                                          ArrayList videoAudioDevices,
                                                          ArrayList videoWallDevices);

        /// <summary>
        /// Thread-pool entry point. The four room queries run here, away from the UI thread, and
        /// the results are posted back with BeginInvoke. IsDisposed is checked again on the UI
        /// side, because the control can be disposed between the post and its execution.
        /// </summary>
        private void PopulateDeviceLists(Object state)
        {
            ArrayList audioDevices = m_room.GetAudioDevices();
            ArrayList videoDevices = m_room.GetVideoDevices();
            ArrayList videoAudioDevices = m_room.GetVideoAudioDevices();
            ArrayList videoWallDevices = m_room.GetVideoWallDevices();

            if (!IsDisposed)
            {
                BeginInvoke(new PopulateDeviceListsDelegate(PopulateDeviceLists),
                                                            new object[] { audioDevices,
                                                                           videoDevices,
                                                                           videoAudioDevices,
                                                                           videoWallDevices});
            }
        }
		
        /// <summary>
        /// Clicking a new column sorts ascending, and clicking the same column again flips the
        /// order. For example, column 0 gives Ascending, column 0 again gives Descending, then
        /// column 1 gives Ascending. Assigning ListViewItemSorter makes the list re-sort with the
        /// new comparer.
        /// </summary>
        private void OnColumnClickAudioList(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			// set the sorting criteria
			if (e.Column != m_audioSortColumn)
			{
				// new column, ascending sort
				m_audioSortColumn = e.Column;
				m_audioDeviceList.Sorting = SortOrder.Ascending;
			}
			else
			{
				// existing column, toggle sort order
				if (m_audioDeviceList.Sorting == SortOrder.Ascending)
				{
					m_audioDeviceList.Sorting = SortOrder.Descending;
				}
				else
				{
					m_audioDeviceList.Sorting = SortOrder.Ascending;
				}
			}
			m_audioDeviceList.ListViewItemSorter = new ListViewItemComparer(e.Column, m_audioDeviceList.Sorting);

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Same logic as the audio list, with its own remembered column so the two lists sort
		/// independently.
		/// </summary>
		private void OnColumnClickVideoList(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			// set the sorting criteria
			if (e.Column != m_videoSortColumn)
			{
				// new column, ascending sort
				m_videoSortColumn = e.Column;
				m_videoDeviceList.Sorting = SortOrder.Ascending;
			}
			else
			{
				// existing column, toggle sort order
				if (m_videoDeviceList.Sorting == SortOrder.Ascending)
				{
					m_videoDeviceList.Sorting = SortOrder.Descending;
				}
				else
				{
					m_videoDeviceList.Sorting = SortOrder.Ascending;
				}
			}
			m_videoDeviceList.ListViewItemSorter = new ListViewItemComparer(e.Column, m_videoDeviceList.Sorting);

			Cursor.Current = Cursors.Default;
		}
	
		#endregion

		#region Navigator Tab Methods

		/// <summary>
		/// The checkbox is labelled "Hide Room in Location Menu", so checked means the room is
		/// hidden; the ordering controls are then disabled.
		/// </summary>
		private void UpdateHiddenPanelsEnabledState()
		{
			if (m_showRoomCheckBox.Checked)
			{
				m_modifyMenuButton.Enabled = false;
				m_menuListBox.Enabled = false;
				m_orderedDeviceList.Enabled = false;
			}
			else
			{
				m_modifyMenuButton.Enabled = true;
				m_menuListBox.Enabled = true;
				m_orderedDeviceList.Enabled = true;
			}
		}

		/// <summary>
		/// checkBoxEqShow is the inverse of the room's EQ-hidden flag.
		/// checkBoxEqHide_CheckedChanged inverts it again when writing back.
		/// </summary>
		private void UpdateNavigatorTab()
		{
			m_initializingNavigator = true;

			m_showRoomCheckBox.Checked = m_room.IsRoomHidden();

			UpdateHiddenPanelsEnabledState();

			checkBoxHideTemp.Checked = m_room.IsTempHidden();
			checkBoxEqShow.Checked = !m_room.IsEqHidden();

			// Apply To appears only when the controller's major.minor version is at least 3.0 and
			// the system root holds more than one room.
			label11.Visible = buttonApplyTo.Visible =
                C4System.Instance.ControllerVersion.CompareMajorMinorTo(new ControllerVersion("3.0.0.0")) >= 0 &&
                C4System.Instance.ItemManager.GetRoomsInItem(C4System.Instance.SystemRoot).Count > 1;

			m_initializingNavigator = false;
		}

		/// <summary>
		/// Hiding the room also drops the menu selection. The ordered grid keeps its last contents
		/// but is disabled by UpdateHiddenPanelsEnabledState.
		/// </summary>
		private void OnShowRoomCheckChanged(object sender, System.EventArgs e)
		{
			if (!m_initializingNavigator)
			{
				if (m_showRoomCheckBox.Checked)
				{
					m_room.SetRoomHidden(true);
					// clear the selection from the menu list box
					m_menuListBox.ClearSelected();
				}
				else
				{
					m_room.SetRoomHidden(false);
				}

				UpdateHiddenPanelsEnabledState();
			}
		}

		/// <summary>
		/// Shared by both list boxes. Selecting in one clears the other so that only one menu is
		/// current, and the -1 guard returns at once for a list with nothing selected. If the
		/// selected item is not a DeviceGroupList, the menu name stays empty, which
		/// RefreshOrderedDeviceList treats as unknown.
		/// </summary>
		private void OnMenuSelectionChanged(object sender, System.EventArgs e)
		{
			string menu = "";
			ListBox list = sender as ListBox;
			if (list.SelectedIndex == -1)
			{
				return;
			}

			if (list == m_menuListBox)
			{
				m_filtersListBox.ClearSelected();
			}
			else
			{
				m_menuListBox.ClearSelected();
			}

			DeviceGroupList option = list.SelectedItem as DeviceGroupList;
            if (option != null)
            {
                menu = option.ToString();
            }
		
			// Update repaints the list boxes before the room queries in RefreshOrderedDeviceList,
			// which may take time.
			this.Update();
			RefreshOrderedDeviceList(menu);
		}

		/// <summary>
		/// Maps the menu name to one room query called twice: false returns the visible entries and
		/// true the hidden ones. For example, "Watch" calls GetWatchDevices(false) and
		/// GetWatchDevices(true). An unmatched name, including the empty string, leaves both lists
		/// null and disables Modify.
		/// </summary>
		private void RefreshOrderedDeviceList(string menu)
		{
			Cursor.Current = Cursors.WaitCursor;
			m_visibleList = null;
			m_hiddenList = null;
			m_currentMenu = menu;
			m_modifyMenuButton.Enabled = true;
			bool lightingScenes = false;
			if (m_currentMenu == "Stations")
			{
				m_visibleList = m_room.GetRadioDevices(false);
				m_hiddenList = m_room.GetRadioDevices(true);
			}
			else if (m_currentMenu == "Music")
			{
				m_visibleList = m_room.GetMusicDevices(false);
				m_hiddenList = m_room.GetMusicDevices(true);
			}
			else if (m_currentMenu == "Cameras")
			{
				m_visibleList = m_room.GetCameraDevices(false);
				m_hiddenList = m_room.GetCameraDevices(true);
			}
			else if (m_currentMenu == "Channels")
			{
				m_visibleList = m_room.GetTVDevices(false);
				m_hiddenList = m_room.GetTVDevices(true);
			}
			else if (m_currentMenu == "Movies")
			{
				m_visibleList = m_room.GetMovieDevices(false);
				m_hiddenList = m_room.GetMovieDevices(true);
			}
			else if (m_currentMenu == "Lights")
			{
				m_visibleList = m_room.GetLightDevices(false);
				m_hiddenList = m_room.GetLightDevices(true);
			}
			else if (m_currentMenu == "Lighting Scenes")
			{
				lightingScenes = true;
				m_visibleList = m_room.GetLightScenes(false);
				m_hiddenList = m_room.GetLightScenes(true);
			}
			else if (m_currentMenu == "Thermostats")
			{
				m_visibleList = m_room.GetThermostatDevices(false);
				m_hiddenList = m_room.GetThermostatDevices(true);
			}
			else if (m_currentMenu == "Pools")
			{
				m_visibleList = m_room.GetPoolDevices(false);
				m_hiddenList = m_room.GetPoolDevices(true);
			}
			else if (m_currentMenu == "Watch")
			{
				m_visibleList = m_room.GetWatchDevices(false);
				m_hiddenList = m_room.GetWatchDevices(true);
			}
			else if (m_currentMenu == "Listen")
			{
				m_visibleList = m_room.GetListenDevices(false);
				m_hiddenList = m_room.GetListenDevices(true);
			}
			else if (m_currentMenu == "Shades")
			{
				m_visibleList = m_room.GetBlindDevices(false);
				m_hiddenList = m_room.GetBlindDevices(true);
			}
			else if (m_currentMenu == "Locks & Sensors")
			{
				m_visibleList = m_room.GetContactRelayDevices(false);
				m_hiddenList = m_room.GetContactRelayDevices(true);
			}
			else if (m_currentMenu == "Comfort")
			{
				m_visibleList = m_room.GetComfortDevices(false);
				m_hiddenList = m_room.GetComfortDevices(true);
			}
			else if (m_currentMenu == "Security")
			{
				m_visibleList = m_room.GetSecurityDevices(false);
				m_hiddenList = m_room.GetSecurityDevices(true);
			}
            else if (m_currentMenu == "MultiDisplay Manager")
            {
                m_visibleList = m_room.GetMediaWalls(false);
                m_hiddenList = m_room.GetMediaWalls(true);
            }
			else
			{
				m_modifyMenuButton.Enabled = false;
			}

			// update UI
			m_orderedDeviceList.Items.Clear();
			// Lighting scenes come back as NamedId entries with no room, so their location column
			// is left blank.
			if (lightingScenes)
			{
				foreach (NamedId namedId in m_visibleList)
				{
					ListViewItem item = new ListViewItem(new string[] { "Visible", namedId.Name, ""});
					m_orderedDeviceList.Items.Add(item);
				}
				foreach (NamedId namedId in m_hiddenList)
				{
					ListViewItem item = new ListViewItem(new string[] { "Hidden", namedId.Name, ""});
					item.ForeColor = SystemColors.GrayText;
					m_orderedDeviceList.Items.Add(item);
				}
			}
			else
			{
				// Entries may be Device, SpecialDevice or MediaWallDevice; any other type is
				// skipped without a row. Visible entries come first, then hidden ones in grey
				// text, so the grid shows the stored display order.
				if (m_visibleList != null)
				{
					foreach (object o in m_visibleList)
					{
						if (o is Device)
						{
							Device device = (Device) o;
							ListViewItem item = new ListViewItem(new string[] { "Visible", device.Name, device.Room.Name});
							m_orderedDeviceList.Items.Add(item);
						}
						else if (o is SpecialDevice)
						{
							SpecialDevice specialDevice = (SpecialDevice) o;
							ListViewItem item = new ListViewItem(new string[] { "Visible", specialDevice.Name, specialDevice.Room.Name});
							m_orderedDeviceList.Items.Add(item);
						}
                        else if (o is MediaWallDevice)
                        {
                            MediaWallDevice mediaWallDevice = (MediaWallDevice)o;
							ListViewItem item = new ListViewItem(new string[] { "Visible", mediaWallDevice.Name, mediaWallDevice.Room.Name});
							m_orderedDeviceList.Items.Add(item);
                        }
					}
				}
				if (m_hiddenList != null)
				{
					foreach (object o in m_hiddenList)
					{
						if (o is Device)
						{
							Device device = (Device) o;
							ListViewItem item = new ListViewItem(new string[] { "Hidden", device.Name, device.Room.Name});
							item.ForeColor = SystemColors.GrayText;
							m_orderedDeviceList.Items.Add(item);
						}
						else if (o is SpecialDevice)
						{
							SpecialDevice specialDevice = (SpecialDevice) o;
							ListViewItem item = new ListViewItem(new string[] { "Hidden", specialDevice.Name, specialDevice.Room.Name});
							item.ForeColor = SystemColors.GrayText;
							m_orderedDeviceList.Items.Add(item);
						}
                        else if (o is MediaWallDevice)
                        {
                            MediaWallDevice mediaWallDevice = (MediaWallDevice)o;
							ListViewItem item = new ListViewItem(new string[] { "Hidden", mediaWallDevice.Name, mediaWallDevice.Room.Name});
							item.ForeColor = SystemColors.GrayText;
							m_orderedDeviceList.Items.Add(item);
                        }
					}
				}
			}

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Same flow as the double-click handler: it opens the dialog only when both lists are
		/// loaded and saves and reloads on OK.
		/// </summary>
		private void OnClickModifyMenu(object sender, System.EventArgs e)
		{
			if (m_visibleList != null && m_hiddenList != null)
			{
				// show the order dialog
				DeviceOrderForm deviceOrderDialog = new DeviceOrderForm(m_currentMenu, m_visibleList, m_hiddenList);
				if (deviceOrderDialog.ShowDialog() == DialogResult.OK)
				{
					// save the results
					m_room.SetOrderedDeviceList(m_currentMenu, deviceOrderDialog.VisibleDevices, deviceOrderDialog.HiddenDevices);
					this.Update();
					// refresh the list
					RefreshOrderedDeviceList(m_currentMenu);
				}
				deviceOrderDialog.Dispose();
			}
		}

		#endregion

		#region Miscellaneous Tab Methods

		/// <summary>
		/// NumericUpDown.Value throws if assigned outside Minimum..Maximum, so both volumes are
		/// clamped first; the designer leaves the default range of 0 to 100. For example, a stored
		/// 150 shows as 100 and -5 shows as 0.
		/// </summary>
		private void UpdateMiscTab()
		{
			m_initializingMisc = true;
			DefaultVolInfo volInfo = m_room.GetDefaultVolumeInfo();
			// This assignment runs OnDefaultVolumeCheckChanged when the state changes. That
			// handler ignores m_initializingMisc, so EnableDefaultVolume is called with the value
			// just read.
			m_defaultVolumeCheckBox.Checked = volInfo.UseDefaultVols;
			
			// audio
			decimal decimalValue = (decimal)volInfo.DefaultAudioVolume;
			if (decimalValue > m_audioVolumeBox.Maximum)
			{
				decimalValue = m_audioVolumeBox.Maximum;
			}
			else if(decimalValue < m_audioVolumeBox.Minimum)
			{
				decimalValue = m_audioVolumeBox.Minimum;
			}
			// Assigning Value raises ValueChanged, which forwards to OnAudioVolumeValidated;
			// m_initializingMisc stops that from saving the clamped value.
			m_audioVolumeBox.Value = decimalValue;

			// video
			decimalValue = (decimal)volInfo.DefaultVideoVolume;
			if (decimalValue > m_videoVolumeBox.Maximum)
			{
				decimalValue = m_videoVolumeBox.Maximum;
			}
			else if(decimalValue < m_videoVolumeBox.Minimum)
			{
				decimalValue = m_videoVolumeBox.Minimum;
			}
			m_videoVolumeBox.Value = decimalValue;

			// The boxes are enabled here as well as in the checkbox handler, because that handler
			// does not run when the value read matches the current state.
			m_audioVolumeBox.Enabled = m_defaultVolumeCheckBox.Checked;
			m_videoVolumeBox.Enabled = m_defaultVolumeCheckBox.Checked;
			checkBoxMuteWhenPaused.Checked = volInfo.MuteWhenPaused;
			m_initializingMisc = false;

			checkBoxAnnouncementDisabled.Checked = m_room.IsAnnouncementDisabled();
			m_room.MWGetPresetBlobs();
		}

		/// <summary>
		/// Saves the flag immediately and enables or disables both volume boxes to match it.
		/// </summary>
		private void OnDefaultVolumeCheckChanged(object sender, System.EventArgs e)
		{
			if (m_defaultVolumeCheckBox.Checked)
			{
				m_room.EnableDefaultVolume(true);
				m_audioVolumeBox.Enabled = true;
				m_videoVolumeBox.Enabled = true;
			}
			else
			{
				m_room.EnableDefaultVolume(false);
				m_audioVolumeBox.Enabled = false;
				m_videoVolumeBox.Enabled = false;
			}
		}

		/// <summary>
		/// Called both when focus leaves the box and, through ValueChanged, on every arrow step, so
		/// each change is saved at once. The box has no decimal places, so the int cast keeps the
		/// whole value.
		/// </summary>
		private void OnAudioVolumeValidated(object sender, System.EventArgs e)
		{
			if (!m_initializingMisc)
			{
				m_room.SetDefaultAudioVolume((int)m_audioVolumeBox.Value);
			}
		}

		private void OnVideoVolumeValidated(object sender, System.EventArgs e)
		{
			if (!m_initializingMisc)
			{
				m_room.SetDefaultVideoVolume((int)m_videoVolumeBox.Value);
			}
		}

		/// <summary>
		/// Reuses the Validated handler so spinner clicks save without waiting for focus to leave.
		/// </summary>
		private void m_audioVolumeBox_ValueChanged(object sender, System.EventArgs e)
		{
			OnAudioVolumeValidated(sender, e);
		}

		private void m_videoVolumeBox_ValueChanged(object sender, System.EventArgs e)
		{
			OnVideoVolumeValidated(sender, e);
		}

		/// <summary>
		/// Writes the hide-thermostat flag only for user changes, not while UpdateNavigatorTab is
		/// loading it.
		/// </summary>
		private void checkBoxHideTemp_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_initializingNavigator)
			{
				m_room.SetTempHidden(checkBoxHideTemp.Checked);
			}
		}

		/// <summary>
		/// The checkbox means "show", so its value is inverted before it is stored as the room's
		/// EQ-hidden flag.
		/// </summary>
		private void checkBoxEqHide_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_initializingNavigator)
			{
				m_room.SetEqHidden(!checkBoxEqShow.Checked);
			}
		}

		private void checkBoxMuteWhenPaused_CheckedChanged(object sender, System.EventArgs e)
		{
			m_room.MuteWhenPaused(checkBoxMuteWhenPaused.Checked);
		}

		#endregion

		private void checkBoxAnnouncementDisabled_CheckedChanged(object sender, System.EventArgs e)
		{
			m_room.SetAnnouncementDND(checkBoxAnnouncementDisabled.Checked);
		}

		/// <summary>
		/// Copies this room's device ordering to other rooms only on OK, and only when at least one
		/// category and at least one room were chosen.
		/// </summary>
		private void buttonApplyTo_Click(object sender, System.EventArgs e)
		{
			CustomApplyToAllForm dlg = new CustomApplyToAllForm(m_room.DeviceID);
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				List<string> categories = new List<string>();
				categories.AddRange(dlg.GetSelectedCategories());
				List<Int32> roomIDListIDs = new List<Int32>();
				roomIDListIDs.AddRange(dlg.GetRoomListIDs());
				if (categories.Count > 0 && roomIDListIDs.Count > 0)
				{
					m_room.SyncDeviceOrderToOtherRooms(categories, roomIDListIDs);
				}
			}

		}

        /// <summary>
        /// Handle the video focus item check events
        /// </summary>
        private void listViewVideoFocusList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            //  We need to ignore the events if theyre received before the user had the opportunity to click anything. The app might be removing checked examples from the list on startup.
            if (!m_HasBeenClicked)
                return;


            // Sends the full set of checked rows, not just the row that changed, using the Device
            // kept in each row's Tag.
            List<Device> selectedDevices = new List<Device>();
            foreach (ListViewItem lvi in listViewVideoFocusList.Items)
            {
                if (lvi.Checked)
                {
                    selectedDevices.Add(lvi.Tag as Device);
                }
            }
            m_room.SetVideoFocusDevices(selectedDevices);
        }

        private void listViewVideoFocusList_Click(object sender, EventArgs e)
        {
            m_HasBeenClicked = true;
        }

		/// <summary>
		/// Unlike the volume handlers, this has no initializing guard, so it also runs when
		/// PopulateDeviceLists sets the checkbox.
		/// </summary>
		private void checkBoxVideoSelectionOnly_CheckedChanged(object sender, EventArgs e)
		{
			m_room.SetVideoSelectionOnly(checkBoxVideoSelectionOnly.Checked);
		}

        /// <summary>
        /// This button and the MW buttons below each collect every checked video-wall row's Device
        /// and pass that list to the matching room method; an empty list is passed as is.
        /// </summary>
        private void buttonMEDIA_WALL_DESELECT_Click(object sender, EventArgs e)
        {
            List<Device> selectedDevices = new List<Device>();
            foreach (ListViewItem lvi in listViewVideoFocusList.Items)
            {
                if (lvi.Checked)
                {
                    selectedDevices.Add(lvi.Tag as Device);
                }
            }
            m_room.DeselectVideoDevices(selectedDevices);
        }

        private void buttonMEDIA_WALL_LOGDEBUGINFO_Click(object sender, EventArgs e)
        {
            m_room.LogMediaWallDebugInfo();
        }

        private void button_MWGetSources_Click(object sender, EventArgs e)
        {
            List<Device> selectedDevices = new List<Device>();
            foreach (ListViewItem lvi in listViewVideoFocusList.Items)
            {
                if (lvi.Checked)
                {
                    selectedDevices.Add(lvi.Tag as Device);
                }
            }
            m_room.MWGetSources(selectedDevices);
        }

        private void buttonMW_Clouds_Click(object sender, EventArgs e)
        {
            List<Device> selectedDevices = new List<Device>();
            foreach (ListViewItem lvi in listViewVideoFocusList.Items)
            {
                if (lvi.Checked)
                {
                    selectedDevices.Add(lvi.Tag as Device);
                }
            }
            m_room.MWGetClouds(selectedDevices);
        }

        private void button_MWGetChannels_Click(object sender, EventArgs e)
        {
            List<Device> selectedDevices = new List<Device>();
            foreach (ListViewItem lvi in listViewVideoFocusList.Items)
            {
                if (lvi.Checked)
                {
                    selectedDevices.Add(lvi.Tag as Device);
                }
            }
            m_room.MWGetChannels(selectedDevices);
        }

        private void buttonGetSnapshot_Click(object sender, EventArgs e)
        {
            List<Device> selectedDevices = new List<Device>();
            foreach (ListViewItem lvi in listViewVideoFocusList.Items)
            {
                if (lvi.Checked)
                {
                    selectedDevices.Add(lvi.Tag as Device);
                }
            }
            // Only a non-empty returned name is added to the snapshot list, so a null or empty
            // result leaves the list unchanged.
            String sFilename = m_room.MWCreateSnapshot(selectedDevices);

            if (!String.IsNullOrEmpty(sFilename))
            {
                listBoxSnapshots.Items.Add(sFilename);
            }
        }

        private void buttonSendSnap_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and then nothing is sent.
            if (listBoxSnapshots.SelectedIndex >= 0)
            {
                String file = listBoxSnapshots.SelectedItem.ToString();
                m_room.MWSelectSnapshot(file);
            }
        }

        private void buttonEqApplyTo_Click(object sender, EventArgs e)
        {
            // The using block disposes the browse form on every path. Only items of the
            // "roomdevice.c4i" type are offered, and the checked ones go to
            // SyncHideEqToOtherRooms.
            using (BrowseSystemItemsForm browseForm = new BrowseSystemItemsForm())
            {
                browseForm.DeviceTypes = new String[1] { "roomdevice.c4i" };
                browseForm.Description = "Check the rooms you would like to apply the current EQ properties to.";
                if (browseForm.ShowDialog(this) == DialogResult.OK)
                {
                    ArrayList selectedItems = browseForm.CheckedItems;
                    m_room.SyncHideEqToOtherRooms(selectedItems);
                }
            }
        }

		/// <summary>
		/// Writes the checkbox state to the room on every change, including when
		/// PopulateDeviceLists sets it from GetRokuNoPass.
		/// </summary>
		private void checkBoxRokuNoPass_CheckedChanged(object sender, EventArgs e)
		{
			m_room.SetRokuNoPass(checkBoxRokuNoPass.Checked);
		}
	}
}
