/*
 * A dialog for defining a group: a name, a grid of permission checkboxes for seven navigator
 * views, a checked list of groups this one administers, and a checkable device tree of areas.
 * Typing in the name box is filtered by a regex and then gates the OK button through
 * validate_input. Each Configure or Operate checkbox change builds a Permission holding only that
 * box's state and hands it to set_perm_checks, which redraws that row's three boxes. While it does
 * so, enable_checkbox_handlers detaches the row handlers so its own Checked assignments do not
 * call back into the handlers. The public control fields are how other code reads and fills the
 * dialog.
 */
namespace Quasario.Designer.AccessControl
{
	using System;
	using Quasario.Client;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Quasario.Client.Settings;
	using System.Text.RegularExpressions;
	using Quasario.Designer.Controls;

	/// <summary>
	/// Permission rows are 32 pixels apart, from Alarms at y=48 down to Security at y=240. In each
	/// row the write box sits at x=72, the execute box at 112 and the read box at 152.
	/// </summary>
	public class GroupForm : SizeManagedForm
	{
		private System.Windows.Forms.Button ok_button_;
		private System.Windows.Forms.Button cancel_button_;
		private System.Windows.Forms.Label name_label_;
		public System.Windows.Forms.TextBox name_text_box_;
		public Quasario.Designer.Controls.DeviceTree room_tree_;
		private System.Windows.Forms.GroupBox perm_group_box_;
		private System.Windows.Forms.Label alarms_label_;
		private System.Windows.Forms.Label comfort_label_;
		private System.Windows.Forms.Label lights_label_;
		private System.Windows.Forms.Label media_label_;
		private System.Windows.Forms.Label modes_label_;
		private System.Windows.Forms.Label schedule_label_;
		private System.Windows.Forms.Label security_label_;
		/// <summary>
		/// The write boxes appear under the caption "Configure", the execute boxes under "Operate",
		/// and the read boxes under "View".
		/// </summary>
		public System.Windows.Forms.CheckBox security_check_box_write_;
		public System.Windows.Forms.CheckBox schedule_check_box_write_;
		public System.Windows.Forms.CheckBox modes_check_box_write_;
		/// <summary>
		/// Read boxes have no CheckedChanged handler, so a click on one changes only that box.
		/// set_perm_checks is the only code here that sets them.
		/// </summary>
		public System.Windows.Forms.CheckBox security_check_box_read_;
		public System.Windows.Forms.CheckBox schedule_check_box_read_;
		public System.Windows.Forms.CheckBox modes_check_box_read_;
		public System.Windows.Forms.CheckBox media_check_box_write_;
		public System.Windows.Forms.CheckBox media_check_box_read_;
		public System.Windows.Forms.CheckBox lights_check_box_write_;
		public System.Windows.Forms.CheckBox lights_check_box_read_;
		public System.Windows.Forms.CheckBox comfort_check_box_write_;
		public System.Windows.Forms.CheckBox comfort_check_box_read_;
		public System.Windows.Forms.CheckBox alarm_check_box_write_;
		public System.Windows.Forms.CheckBox alarm_check_box_read_;
		private System.Windows.Forms.Label write_label_;
		private System.Windows.Forms.Label read_label_;
		private System.Windows.Forms.Label execute_label;
		public System.Windows.Forms.CheckBox alarm_check_box_execute_;
		public System.Windows.Forms.CheckBox comfort_check_box_execute_;
		public System.Windows.Forms.CheckBox lights_check_box_execute_;
		public System.Windows.Forms.CheckBox media_check_box_execute_;
		public System.Windows.Forms.CheckBox modes_check_box_execute_;
		public System.Windows.Forms.CheckBox schedule_check_box_execute_;
		public System.Windows.Forms.CheckBox security_check_box_execute_;
		/// <summary>
		/// Sorted, and one click toggles a check. No code in this form adds items to it.
		/// </summary>
		public System.Windows.Forms.CheckedListBox groups_checked_list_box_;
		private System.Windows.Forms.GroupBox groupGroupAdmin;
		private System.Windows.Forms.GroupBox roomGroupBox;
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// The device tree exists only after InitializeComponent, so it is initialized here without
		/// a filter. OK starts disabled because the name is empty until validate_input sees a long
		/// enough name.
		/// </summary>
		public GroupForm()
		{
			InitializeComponent();

			room_tree_.Initialize(ItemFilter.NoFilter);
			ok_button_.Enabled = false;
		}
		

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Besides layout, this wires the name box's TextChanged handler and the fourteen write and
		/// execute CheckedChanged handlers. OK and Cancel close the dialog through their
		/// DialogResult values.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupForm));
			this.ok_button_ = new System.Windows.Forms.Button();
			this.cancel_button_ = new System.Windows.Forms.Button();
			this.name_label_ = new System.Windows.Forms.Label();
			this.name_text_box_ = new System.Windows.Forms.TextBox();
			this.room_tree_ = new Quasario.Designer.Controls.DeviceTree(this.components);
			this.perm_group_box_ = new System.Windows.Forms.GroupBox();
			this.security_check_box_execute_ = new System.Windows.Forms.CheckBox();
			this.schedule_check_box_execute_ = new System.Windows.Forms.CheckBox();
			this.modes_check_box_execute_ = new System.Windows.Forms.CheckBox();
			this.media_check_box_execute_ = new System.Windows.Forms.CheckBox();
			this.lights_check_box_execute_ = new System.Windows.Forms.CheckBox();
			this.comfort_check_box_execute_ = new System.Windows.Forms.CheckBox();
			this.alarm_check_box_execute_ = new System.Windows.Forms.CheckBox();
			this.execute_label = new System.Windows.Forms.Label();
			this.security_check_box_write_ = new System.Windows.Forms.CheckBox();
			this.schedule_check_box_write_ = new System.Windows.Forms.CheckBox();
			this.modes_check_box_write_ = new System.Windows.Forms.CheckBox();
			this.security_check_box_read_ = new System.Windows.Forms.CheckBox();
			this.schedule_check_box_read_ = new System.Windows.Forms.CheckBox();
			this.modes_check_box_read_ = new System.Windows.Forms.CheckBox();
			this.media_check_box_write_ = new System.Windows.Forms.CheckBox();
			this.media_check_box_read_ = new System.Windows.Forms.CheckBox();
			this.lights_check_box_write_ = new System.Windows.Forms.CheckBox();
			this.lights_check_box_read_ = new System.Windows.Forms.CheckBox();
			this.comfort_check_box_write_ = new System.Windows.Forms.CheckBox();
			this.comfort_check_box_read_ = new System.Windows.Forms.CheckBox();
			this.alarm_check_box_write_ = new System.Windows.Forms.CheckBox();
			this.alarm_check_box_read_ = new System.Windows.Forms.CheckBox();
			this.security_label_ = new System.Windows.Forms.Label();
			this.schedule_label_ = new System.Windows.Forms.Label();
			this.modes_label_ = new System.Windows.Forms.Label();
			this.write_label_ = new System.Windows.Forms.Label();
			this.read_label_ = new System.Windows.Forms.Label();
			this.media_label_ = new System.Windows.Forms.Label();
			this.lights_label_ = new System.Windows.Forms.Label();
			this.comfort_label_ = new System.Windows.Forms.Label();
			this.alarms_label_ = new System.Windows.Forms.Label();
			this.groups_checked_list_box_ = new CheckedListBox();
			this.groupGroupAdmin = new System.Windows.Forms.GroupBox();
			this.roomGroupBox = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.room_tree_)).BeginInit();
			this.perm_group_box_.SuspendLayout();
			this.groupGroupAdmin.SuspendLayout();
			this.roomGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// ok_button_
			// 
			this.ok_button_.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.ok_button_.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok_button_.Location = new System.Drawing.Point(544, 312);
			this.ok_button_.Name = "ok_button_";
			this.ok_button_.Size = new System.Drawing.Size(75, 23);
			this.ok_button_.TabIndex = 25;
			this.ok_button_.Text = "Ok";
			// 
			// cancel_button_
			// 
			this.cancel_button_.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cancel_button_.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel_button_.Location = new System.Drawing.Point(632, 312);
			this.cancel_button_.Name = "cancel_button_";
			this.cancel_button_.Size = new System.Drawing.Size(75, 23);
			this.cancel_button_.TabIndex = 26;
			this.cancel_button_.Text = "Cancel";
			// 
			// name_label_
			// 
			this.name_label_.Location = new System.Drawing.Point(8, 16);
			this.name_label_.Name = "name_label_";
			this.name_label_.Size = new System.Drawing.Size(40, 16);
			this.name_label_.TabIndex = 2;
			this.name_label_.Text = "Name";
			this.name_label_.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// name_text_box_
			// 
			this.name_text_box_.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.name_text_box_.Location = new System.Drawing.Point(48, 16);
			this.name_text_box_.Name = "name_text_box_";
			this.name_text_box_.Size = new System.Drawing.Size(160, 20);
			this.name_text_box_.TabIndex = 1;
			this.name_text_box_.TextChanged += new System.EventHandler(this.name_text_box__TextChanged);
			// 
			// room_tree_
			// 
			this.room_tree_.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.room_tree_.AllowDrop = true;
			this.room_tree_.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.room_tree_.AutoEdit = false;
			this.room_tree_.CheckBoxes = true;
			this.room_tree_.CellEditUseWholeCell = false;
			this.room_tree_.DelaySelection = false;
			this.room_tree_.DisplayControlControl = true;
			this.room_tree_.FullRowSelect = true;
			this.room_tree_.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.room_tree_.HideSelection = false;
			this.room_tree_.HotTracking = true;
			this.room_tree_.HoverSelection = true;
			this.room_tree_.IsSearchOnSortColumn = false;
			this.room_tree_.LabelEdit = true;
			this.room_tree_.Location = new System.Drawing.Point(8, 24);
			this.room_tree_.Name = "room_tree_";
			this.room_tree_.ShowGroups = false;
			this.room_tree_.ShowImagesOnSubItems = true;
			this.room_tree_.Size = new System.Drawing.Size(272, 264);
			this.room_tree_.TabIndex = 24;
			this.room_tree_.UseCellFormatEvents = true;
			this.room_tree_.UseCompatibleStateImageBehavior = false;
			this.room_tree_.UseHotItem = true;
			this.room_tree_.VariableTypeFilter = "";
			this.room_tree_.View = System.Windows.Forms.View.Details;
			this.room_tree_.VirtualMode = true;
			this.room_tree_.ViewName = "";
			// 
			// perm_group_box_
			// 
			this.perm_group_box_.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.perm_group_box_.Controls.Add(this.security_check_box_execute_);
			this.perm_group_box_.Controls.Add(this.schedule_check_box_execute_);
			this.perm_group_box_.Controls.Add(this.modes_check_box_execute_);
			this.perm_group_box_.Controls.Add(this.media_check_box_execute_);
			this.perm_group_box_.Controls.Add(this.lights_check_box_execute_);
			this.perm_group_box_.Controls.Add(this.comfort_check_box_execute_);
			this.perm_group_box_.Controls.Add(this.alarm_check_box_execute_);
			this.perm_group_box_.Controls.Add(this.execute_label);
			this.perm_group_box_.Controls.Add(this.security_check_box_write_);
			this.perm_group_box_.Controls.Add(this.schedule_check_box_write_);
			this.perm_group_box_.Controls.Add(this.modes_check_box_write_);
			this.perm_group_box_.Controls.Add(this.security_check_box_read_);
			this.perm_group_box_.Controls.Add(this.schedule_check_box_read_);
			this.perm_group_box_.Controls.Add(this.modes_check_box_read_);
			this.perm_group_box_.Controls.Add(this.media_check_box_write_);
			this.perm_group_box_.Controls.Add(this.media_check_box_read_);
			this.perm_group_box_.Controls.Add(this.lights_check_box_write_);
			this.perm_group_box_.Controls.Add(this.lights_check_box_read_);
			this.perm_group_box_.Controls.Add(this.comfort_check_box_write_);
			this.perm_group_box_.Controls.Add(this.comfort_check_box_read_);
			this.perm_group_box_.Controls.Add(this.alarm_check_box_write_);
			this.perm_group_box_.Controls.Add(this.alarm_check_box_read_);
			this.perm_group_box_.Controls.Add(this.security_label_);
			this.perm_group_box_.Controls.Add(this.schedule_label_);
			this.perm_group_box_.Controls.Add(this.modes_label_);
			this.perm_group_box_.Controls.Add(this.write_label_);
			this.perm_group_box_.Controls.Add(this.read_label_);
			this.perm_group_box_.Controls.Add(this.media_label_);
			this.perm_group_box_.Controls.Add(this.lights_label_);
			this.perm_group_box_.Controls.Add(this.comfort_label_);
			this.perm_group_box_.Controls.Add(this.alarms_label_);
			this.perm_group_box_.Location = new System.Drawing.Point(8, 40);
			this.perm_group_box_.Name = "perm_group_box_";
			this.perm_group_box_.Size = new System.Drawing.Size(200, 264);
			this.perm_group_box_.TabIndex = 9;
			this.perm_group_box_.TabStop = false;
			this.perm_group_box_.Text = "Navigator Views";
			// 
			// security_check_box_execute_
			// 
			this.security_check_box_execute_.Location = new System.Drawing.Point(112, 240);
			this.security_check_box_execute_.Name = "security_check_box_execute_";
			this.security_check_box_execute_.Size = new System.Drawing.Size(16, 16);
			this.security_check_box_execute_.TabIndex = 21;
			this.security_check_box_execute_.CheckedChanged += new System.EventHandler(this.security_check_box_execute__CheckedChanged);
			// 
			// schedule_check_box_execute_
			// 
			this.schedule_check_box_execute_.Location = new System.Drawing.Point(112, 208);
			this.schedule_check_box_execute_.Name = "schedule_check_box_execute_";
			this.schedule_check_box_execute_.Size = new System.Drawing.Size(16, 16);
			this.schedule_check_box_execute_.TabIndex = 18;
			this.schedule_check_box_execute_.CheckedChanged += new System.EventHandler(this.schedule_check_box_execute__CheckedChanged);
			// 
			// modes_check_box_execute_
			// 
			this.modes_check_box_execute_.Location = new System.Drawing.Point(112, 176);
			this.modes_check_box_execute_.Name = "modes_check_box_execute_";
			this.modes_check_box_execute_.Size = new System.Drawing.Size(16, 16);
			this.modes_check_box_execute_.TabIndex = 15;
			this.modes_check_box_execute_.CheckedChanged += new System.EventHandler(this.modes_check_box_execute__CheckedChanged);
			// 
			// media_check_box_execute_
			// 
			this.media_check_box_execute_.Location = new System.Drawing.Point(112, 144);
			this.media_check_box_execute_.Name = "media_check_box_execute_";
			this.media_check_box_execute_.Size = new System.Drawing.Size(16, 16);
			this.media_check_box_execute_.TabIndex = 12;
			this.media_check_box_execute_.CheckedChanged += new System.EventHandler(this.media_check_box_execute__CheckedChanged);
			// 
			// lights_check_box_execute_
			// 
			this.lights_check_box_execute_.Location = new System.Drawing.Point(112, 112);
			this.lights_check_box_execute_.Name = "lights_check_box_execute_";
			this.lights_check_box_execute_.Size = new System.Drawing.Size(16, 16);
			this.lights_check_box_execute_.TabIndex = 9;
			this.lights_check_box_execute_.CheckedChanged += new System.EventHandler(this.lights_check_box_execute__CheckedChanged);
			// 
			// comfort_check_box_execute_
			// 
			this.comfort_check_box_execute_.Location = new System.Drawing.Point(112, 80);
			this.comfort_check_box_execute_.Name = "comfort_check_box_execute_";
			this.comfort_check_box_execute_.Size = new System.Drawing.Size(16, 16);
			this.comfort_check_box_execute_.TabIndex = 6;
			this.comfort_check_box_execute_.CheckedChanged += new System.EventHandler(this.comfort_check_box_execute__CheckedChanged);
			// 
			// alarm_check_box_execute_
			// 
			this.alarm_check_box_execute_.Location = new System.Drawing.Point(112, 48);
			this.alarm_check_box_execute_.Name = "alarm_check_box_execute_";
			this.alarm_check_box_execute_.Size = new System.Drawing.Size(16, 16);
			this.alarm_check_box_execute_.TabIndex = 3;
			this.alarm_check_box_execute_.CheckedChanged += new System.EventHandler(this.alarm_check_box_execute__CheckedChanged);
			// 
			// execute_label
			// 
			this.execute_label.Location = new System.Drawing.Point(96, 24);
			this.execute_label.Name = "execute_label";
			this.execute_label.Size = new System.Drawing.Size(48, 16);
			this.execute_label.TabIndex = 42;
			this.execute_label.Text = "Operate";
			// 
			// security_check_box_write_
			// 
			this.security_check_box_write_.Location = new System.Drawing.Point(72, 240);
			this.security_check_box_write_.Name = "security_check_box_write_";
			this.security_check_box_write_.Size = new System.Drawing.Size(16, 16);
			this.security_check_box_write_.TabIndex = 20;
			this.security_check_box_write_.CheckedChanged += new System.EventHandler(this.security_check_box_write__CheckedChanged);
			// 
			// schedule_check_box_write_
			// 
			this.schedule_check_box_write_.Location = new System.Drawing.Point(72, 208);
			this.schedule_check_box_write_.Name = "schedule_check_box_write_";
			this.schedule_check_box_write_.Size = new System.Drawing.Size(16, 16);
			this.schedule_check_box_write_.TabIndex = 17;
			this.schedule_check_box_write_.CheckedChanged += new System.EventHandler(this.schedule_check_box_write__CheckedChanged);
			// 
			// modes_check_box_write_
			// 
			this.modes_check_box_write_.Location = new System.Drawing.Point(72, 176);
			this.modes_check_box_write_.Name = "modes_check_box_write_";
			this.modes_check_box_write_.Size = new System.Drawing.Size(16, 16);
			this.modes_check_box_write_.TabIndex = 14;
			this.modes_check_box_write_.CheckedChanged += new System.EventHandler(this.modes_check_box_write__CheckedChanged);
			// 
			// security_check_box_read_
			// 
			this.security_check_box_read_.Location = new System.Drawing.Point(152, 240);
			this.security_check_box_read_.Name = "security_check_box_read_";
			this.security_check_box_read_.Size = new System.Drawing.Size(16, 16);
			this.security_check_box_read_.TabIndex = 22;
			// 
			// schedule_check_box_read_
			// 
			this.schedule_check_box_read_.Location = new System.Drawing.Point(152, 208);
			this.schedule_check_box_read_.Name = "schedule_check_box_read_";
			this.schedule_check_box_read_.Size = new System.Drawing.Size(16, 16);
			this.schedule_check_box_read_.TabIndex = 19;
			// 
			// modes_check_box_read_
			// 
			this.modes_check_box_read_.Location = new System.Drawing.Point(152, 176);
			this.modes_check_box_read_.Name = "modes_check_box_read_";
			this.modes_check_box_read_.Size = new System.Drawing.Size(16, 16);
			this.modes_check_box_read_.TabIndex = 16;
			// 
			// media_check_box_write_
			// 
			this.media_check_box_write_.Location = new System.Drawing.Point(72, 144);
			this.media_check_box_write_.Name = "media_check_box_write_";
			this.media_check_box_write_.Size = new System.Drawing.Size(16, 16);
			this.media_check_box_write_.TabIndex = 11;
			this.media_check_box_write_.CheckedChanged += new System.EventHandler(this.media_check_box_write__CheckedChanged);
			// 
			// media_check_box_read_
			// 
			this.media_check_box_read_.Location = new System.Drawing.Point(152, 144);
			this.media_check_box_read_.Name = "media_check_box_read_";
			this.media_check_box_read_.Size = new System.Drawing.Size(16, 16);
			this.media_check_box_read_.TabIndex = 13;
			// 
			// lights_check_box_write_
			// 
			this.lights_check_box_write_.Location = new System.Drawing.Point(72, 112);
			this.lights_check_box_write_.Name = "lights_check_box_write_";
			this.lights_check_box_write_.Size = new System.Drawing.Size(16, 16);
			this.lights_check_box_write_.TabIndex = 8;
			this.lights_check_box_write_.CheckedChanged += new System.EventHandler(this.lights_check_box_write__CheckedChanged);
			// 
			// lights_check_box_read_
			// 
			this.lights_check_box_read_.Location = new System.Drawing.Point(152, 112);
			this.lights_check_box_read_.Name = "lights_check_box_read_";
			this.lights_check_box_read_.Size = new System.Drawing.Size(16, 16);
			this.lights_check_box_read_.TabIndex = 10;
			// 
			// comfort_check_box_write_
			// 
			this.comfort_check_box_write_.Location = new System.Drawing.Point(72, 80);
			this.comfort_check_box_write_.Name = "comfort_check_box_write_";
			this.comfort_check_box_write_.Size = new System.Drawing.Size(16, 16);
			this.comfort_check_box_write_.TabIndex = 5;
			this.comfort_check_box_write_.CheckedChanged += new System.EventHandler(this.comfort_check_box_write__CheckedChanged);
			// 
			// comfort_check_box_read_
			// 
			this.comfort_check_box_read_.Location = new System.Drawing.Point(152, 80);
			this.comfort_check_box_read_.Name = "comfort_check_box_read_";
			this.comfort_check_box_read_.Size = new System.Drawing.Size(16, 16);
			this.comfort_check_box_read_.TabIndex = 7;
			// 
			// alarm_check_box_write_
			// 
			this.alarm_check_box_write_.Location = new System.Drawing.Point(72, 48);
			this.alarm_check_box_write_.Name = "alarm_check_box_write_";
			this.alarm_check_box_write_.Size = new System.Drawing.Size(16, 16);
			this.alarm_check_box_write_.TabIndex = 2;
			this.alarm_check_box_write_.CheckedChanged += new System.EventHandler(this.alarm_check_box_write__CheckedChanged);
			// 
			// alarm_check_box_read_
			// 
			this.alarm_check_box_read_.Location = new System.Drawing.Point(152, 48);
			this.alarm_check_box_read_.Name = "alarm_check_box_read_";
			this.alarm_check_box_read_.Size = new System.Drawing.Size(16, 16);
			this.alarm_check_box_read_.TabIndex = 4;
			// 
			// security_label_
			// 
			this.security_label_.Location = new System.Drawing.Point(8, 240);
			this.security_label_.Name = "security_label_";
			this.security_label_.Size = new System.Drawing.Size(56, 16);
			this.security_label_.TabIndex = 8;
			this.security_label_.Text = "Security";
			this.security_label_.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// schedule_label_
			// 
			this.schedule_label_.Location = new System.Drawing.Point(8, 208);
			this.schedule_label_.Name = "schedule_label_";
			this.schedule_label_.Size = new System.Drawing.Size(56, 16);
			this.schedule_label_.TabIndex = 7;
			this.schedule_label_.Text = "Schedule";
			this.schedule_label_.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// modes_label_
			// 
			this.modes_label_.Location = new System.Drawing.Point(8, 176);
			this.modes_label_.Name = "modes_label_";
			this.modes_label_.Size = new System.Drawing.Size(56, 16);
			this.modes_label_.TabIndex = 6;
			this.modes_label_.Text = "Modes";
			this.modes_label_.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// write_label_
			// 
			this.write_label_.Location = new System.Drawing.Point(56, 24);
			this.write_label_.Name = "write_label_";
			this.write_label_.Size = new System.Drawing.Size(40, 16);
			this.write_label_.TabIndex = 5;
			this.write_label_.Text = "Configure";
			// 
			// read_label_
			// 
			this.read_label_.Location = new System.Drawing.Point(144, 24);
			this.read_label_.Name = "read_label_";
			this.read_label_.Size = new System.Drawing.Size(32, 16);
			this.read_label_.TabIndex = 4;
			this.read_label_.Text = "View";
			// 
			// media_label_
			// 
			this.media_label_.Location = new System.Drawing.Point(8, 144);
			this.media_label_.Name = "media_label_";
			this.media_label_.Size = new System.Drawing.Size(56, 16);
			this.media_label_.TabIndex = 3;
			this.media_label_.Text = "Media";
			this.media_label_.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lights_label_
			// 
			this.lights_label_.Location = new System.Drawing.Point(8, 112);
			this.lights_label_.Name = "lights_label_";
			this.lights_label_.Size = new System.Drawing.Size(56, 16);
			this.lights_label_.TabIndex = 2;
			this.lights_label_.Text = "Lights";
			this.lights_label_.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comfort_label_
			// 
			this.comfort_label_.Location = new System.Drawing.Point(8, 80);
			this.comfort_label_.Name = "comfort_label_";
			this.comfort_label_.Size = new System.Drawing.Size(56, 16);
			this.comfort_label_.TabIndex = 1;
			this.comfort_label_.Text = "Comfort";
			this.comfort_label_.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// alarms_label_
			// 
			this.alarms_label_.Location = new System.Drawing.Point(8, 48);
			this.alarms_label_.Name = "alarms_label_";
			this.alarms_label_.Size = new System.Drawing.Size(56, 8);
			this.alarms_label_.TabIndex = 0;
			this.alarms_label_.Text = "Alarms";
			this.alarms_label_.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groups_checked_list_box_
			//
			this.groups_checked_list_box_.Sorted = true;
			this.groups_checked_list_box_.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.groups_checked_list_box_.CheckOnClick = true;
			this.groups_checked_list_box_.Location = new System.Drawing.Point(8, 24);
			this.groups_checked_list_box_.Name = "groups_checked_list_box_";
			this.groups_checked_list_box_.Size = new System.Drawing.Size(184, 259);
			this.groups_checked_list_box_.TabIndex = 23;
			this.groups_checked_list_box_.Tag = "";
			// 
			// groupGroupAdmin
			//
			this.groupGroupAdmin.Controls.Add(this.groups_checked_list_box_);
			this.groupGroupAdmin.Location = new System.Drawing.Point(216, 8);
			this.groupGroupAdmin.Name = "groupGroupAdmin";
			this.groupGroupAdmin.Size = new System.Drawing.Size(200, 296);
			this.groupGroupAdmin.TabIndex = 30;
			this.groupGroupAdmin.TabStop = false;
			this.groupGroupAdmin.Text = "Admin rights to";
			// 
			// roomGroupBox			//
			this.roomGroupBox.Controls.Add(this.room_tree_);
			this.roomGroupBox.Location = new System.Drawing.Point(424, 8);
			this.roomGroupBox.Name = "roomGroupBox";
			this.roomGroupBox.Size = new System.Drawing.Size(288, 296);
			this.roomGroupBox.TabIndex = 31;
			this.roomGroupBox.TabStop = false;
			this.roomGroupBox.Text = "Areas";
			// 
			// GroupForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(720, 342);
			this.Controls.Add(this.roomGroupBox);
			this.Controls.Add(this.groupGroupAdmin);
			this.Controls.Add(this.perm_group_box_);
			this.Controls.Add(this.name_text_box_);
			this.Controls.Add(this.name_label_);
			this.Controls.Add(this.cancel_button_);
			this.Controls.Add(this.ok_button_);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GroupForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add Group";
			this.Load += new System.EventHandler(this.GroupForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.room_tree_)).EndInit();
			this.perm_group_box_.ResumeLayout(false);
			this.groupGroupAdmin.ResumeLayout(false);
			this.roomGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Attaches or detaches all fourteen write and execute handlers. Calls must come in
		/// false/true pairs: += adds a second copy if a handler is already attached, and that copy
		/// would then run twice per change.
		/// </summary>
		private void enable_checkbox_handlers(bool enable)
		{
			if (enable) {
				alarm_check_box_execute_.CheckedChanged += new System.EventHandler(this.alarm_check_box_execute__CheckedChanged);
				alarm_check_box_write_.CheckedChanged += new System.EventHandler(this.alarm_check_box_write__CheckedChanged);
				comfort_check_box_execute_.CheckedChanged += new System.EventHandler(this.comfort_check_box_execute__CheckedChanged);
				comfort_check_box_write_.CheckedChanged += new System.EventHandler(this.comfort_check_box_write__CheckedChanged);
				lights_check_box_execute_.CheckedChanged += new System.EventHandler(this.lights_check_box_execute__CheckedChanged);
				lights_check_box_write_.CheckedChanged += new System.EventHandler(this.lights_check_box_write__CheckedChanged);
				media_check_box_execute_.CheckedChanged += new System.EventHandler(this.media_check_box_execute__CheckedChanged);
				media_check_box_write_.CheckedChanged += new System.EventHandler(this.media_check_box_write__CheckedChanged);
				modes_check_box_execute_.CheckedChanged += new System.EventHandler(this.modes_check_box_execute__CheckedChanged);
				modes_check_box_write_.CheckedChanged += new System.EventHandler(this.modes_check_box_write__CheckedChanged);
				schedule_check_box_execute_.CheckedChanged += new System.EventHandler(this.schedule_check_box_execute__CheckedChanged);
				schedule_check_box_write_.CheckedChanged += new System.EventHandler(this.schedule_check_box_write__CheckedChanged);
				security_check_box_execute_.CheckedChanged += new System.EventHandler(this.security_check_box_execute__CheckedChanged);
				security_check_box_write_.CheckedChanged += new System.EventHandler(this.security_check_box_write__CheckedChanged);
			} else {
				alarm_check_box_execute_.CheckedChanged -= new System.EventHandler(this.alarm_check_box_execute__CheckedChanged);
				alarm_check_box_write_.CheckedChanged -= new System.EventHandler(this.alarm_check_box_write__CheckedChanged);
				comfort_check_box_execute_.CheckedChanged -= new System.EventHandler(this.comfort_check_box_execute__CheckedChanged);
				comfort_check_box_write_.CheckedChanged -= new System.EventHandler(this.comfort_check_box_write__CheckedChanged);
				lights_check_box_execute_.CheckedChanged -= new System.EventHandler(this.lights_check_box_execute__CheckedChanged);
				lights_check_box_write_.CheckedChanged -= new System.EventHandler(this.lights_check_box_write__CheckedChanged);
				media_check_box_execute_.CheckedChanged -= new System.EventHandler(this.media_check_box_execute__CheckedChanged);
				media_check_box_write_.CheckedChanged -= new System.EventHandler(this.media_check_box_write__CheckedChanged);
				modes_check_box_execute_.CheckedChanged -= new System.EventHandler(this.modes_check_box_execute__CheckedChanged);
				modes_check_box_write_.CheckedChanged -= new System.EventHandler(this.modes_check_box_write__CheckedChanged);
				schedule_check_box_execute_.CheckedChanged -= new System.EventHandler(this.schedule_check_box_execute__CheckedChanged);
				schedule_check_box_write_.CheckedChanged -= new System.EventHandler(this.schedule_check_box_write__CheckedChanged);
				security_check_box_execute_.CheckedChanged -= new System.EventHandler(this.security_check_box_execute__CheckedChanged);
				security_check_box_write_.CheckedChanged -= new System.EventHandler(this.security_check_box_write__CheckedChanged);
			}
		}
		/// <summary>
		/// Normalizes perm to at most one flag, with Write taking precedence over Execute, then
		/// Read. It then redraws the three boxes from that flag. perm itself is modified, so the
		/// caller sees the cleared flags afterwards.
		/// </summary>
		public void set_perm_checks(CheckBox read, CheckBox write, CheckBox execute, Permission perm)
		{
			// Example: Write and Read both true leaves only Write; Execute and Read both true
			// leaves only Execute.
			if (perm.Write) {
				perm.Execute = false;
				perm.Read = false;
			} else if (perm.Execute) {
				perm.Write = false;
				perm.Read = false;
			} else if (perm.Read) {
				perm.Execute = false;
				perm.Write = false;
			}

			// The row is first cleared and fully enabled, which is also the final state when no
			// flag is set. These assignments run before the handlers are detached.
			read.Checked = false;
			write.Checked = false;
			execute.Checked = false;
			read.Enabled = true;
			write.Enabled = true;
			execute.Enabled = true;
			// Handlers are detached only around the branch below, so its Checked assignments do
			// not re-enter set_perm_checks.
			enable_checkbox_handlers(false);
			// Write implies the other two: all three are checked and only the write box stays
			// enabled, so unchecking it is the one way out of this state.
			if (perm.Write) {
				read.Checked = true;
				write.Checked = true;
				execute.Checked = true;
				read.Enabled = false;
				write.Enabled = true;
				execute.Enabled = false;
			} else if (perm.Execute) {
				read.Checked = true;
				write.Checked = false;
				execute.Checked = true;
				read.Enabled = false;
				write.Enabled = true;
				execute.Enabled = true;
			} else if (perm.Read) {
				read.Checked = true;
				write.Checked = false;
				execute.Checked = false;
				read.Enabled = true;
				write.Enabled = true;
				execute.Enabled = true;
			}
			enable_checkbox_handlers(true);

		}
		/// <summary>
		/// Depth-first recursion that sets every descendant of node, not just its direct children,
		/// to the same state.
		/// </summary>
		private void CheckChildren(TreeNode node, bool check)
		{
			foreach (TreeNode child_node in node.Nodes) {
				child_node.Checked = check;
				
				CheckChildren(child_node, check);
			}
		}
		
		/// <summary>
		/// Pushes a node's new check state down to its whole subtree.
		/// </summary>
		private void OnAferCheck(object sender, TreeViewEventArgs e)
		{
			CheckChildren(e.Node, e.Node.Checked);
		}
		
		/// <summary>
		/// Only spaces are trimmed, and only at the ends. OK is enabled when more than three
		/// characters remain: "abc" gives 3, so disabled; " abcd " gives 4, so enabled.
		/// </summary>
		private void validate_input()
		{
			if (name_text_box_.Text.Trim(' ').Length > 3) {
				ok_button_.Enabled = true;
			} else {
				ok_button_.Enabled = false;
			}
		}
		
		private void name_text_box__TextChanged(object sender, System.EventArgs e)
		{
			// Any character outside the class discards the whole entry, not just that character.
			// Setting Text to "" raises TextChanged again; the empty string passes the regex, and
			// validate_input then disables OK.
			if (Regex.IsMatch(name_text_box_.Text, @"[^0-9a-zA-Z-_ ]")) {
				name_text_box_.Text = "";
				name_text_box_.Focus();
				MessageBox.Show("Invalid character in group name, please reenter",
								"Name", MessageBoxButtons.OK);
			}
			validate_input();
		}

		private void GroupForm_Load(object sender, System.EventArgs e)
		{

		}

		#region perms
		/// <summary>
		/// Each write handler passes only its own box's state, in the write position. "Dummy" fills
		/// the two name arguments, and the row's read box state is not passed. Unchecking write
		/// therefore yields no flags, and set_perm_checks clears and enables the whole row.
		/// </summary>
		private void alarm_check_box_write__CheckedChanged(object sender, System.EventArgs e)
		{
			set_perm_checks(this.alarm_check_box_read_, this.alarm_check_box_write_, alarm_check_box_execute_, new Permission("Dummy", "Dummy", false, alarm_check_box_write_.Checked, false));
		}

		/// <summary>
		/// Each execute handler passes only its own box's state, in the execute position. Checking
		/// it gives read and execute checked with read locked; unchecking it clears the row.
		/// </summary>
		private void alarm_check_box_execute__CheckedChanged(object sender, System.EventArgs e)
		{
			set_perm_checks(this.alarm_check_box_read_, this.alarm_check_box_write_, alarm_check_box_execute_, new Permission("Dummy", "Dummy", false, false, alarm_check_box_execute_.Checked));
		}

		private void comfort_check_box_write__CheckedChanged(object sender, System.EventArgs e)
		{
			set_perm_checks(this.comfort_check_box_read_, this.comfort_check_box_write_, comfort_check_box_execute_, new Permission("Dummy", "Dummy", false, comfort_check_box_write_.Checked, false));
		}

		private void comfort_check_box_execute__CheckedChanged(object sender, System.EventArgs e)
		{
			set_perm_checks(this.comfort_check_box_read_, this.comfort_check_box_write_, comfort_check_box_execute_, new Permission("Dummy", "Dummy", false, false, comfort_check_box_execute_.Checked));
		}

		private void lights_check_box_write__CheckedChanged(object sender, System.EventArgs e)
		{
			set_perm_checks(this.lights_check_box_read_, this.lights_check_box_write_, lights_check_box_execute_, new Permission("Dummy", "Dummy", false, lights_check_box_write_.Checked, false));
		}

		private void lights_check_box_execute__CheckedChanged(object sender, System.EventArgs e)
		{
			set_perm_checks(this.lights_check_box_read_, this.lights_check_box_write_, lights_check_box_execute_, new Permission("Dummy", "Dummy", false, false, lights_check_box_execute_.Checked));
		}

		private void media_check_box_write__CheckedChanged(object sender, System.EventArgs e)
		{
			set_perm_checks(this.media_check_box_read_, this.media_check_box_write_, media_check_box_execute_, new Permission("Dummy", "Dummy", false, media_check_box_write_.Checked, false));
		}

		private void media_check_box_execute__CheckedChanged(object sender, System.EventArgs e)
		{
			set_perm_checks(this.media_check_box_read_, this.media_check_box_write_, media_check_box_execute_, new Permission("Dummy", "Dummy", false, false, media_check_box_execute_.Checked));
		}

		private void modes_check_box_write__CheckedChanged(object sender, System.EventArgs e)
		{
			set_perm_checks(this.modes_check_box_read_, this.modes_check_box_write_, modes_check_box_execute_, new Permission("Dummy", "Dummy", false, modes_check_box_write_.Checked, false));
		}

		private void modes_check_box_execute__CheckedChanged(object sender, System.EventArgs e)
		{
			set_perm_checks(this.modes_check_box_read_, this.modes_check_box_write_, modes_check_box_execute_, new Permission("Dummy", "Dummy", false, false, modes_check_box_execute_.Checked));
		}

		private void schedule_check_box_write__CheckedChanged(object sender, System.EventArgs e)
		{
			set_perm_checks(this.schedule_check_box_read_, this.schedule_check_box_write_, schedule_check_box_execute_, new Permission("Dummy", "Dummy", false, schedule_check_box_write_.Checked, false));
		}

		private void schedule_check_box_execute__CheckedChanged(object sender, System.EventArgs e)
		{
			set_perm_checks(this.schedule_check_box_read_, this.schedule_check_box_write_, schedule_check_box_execute_, new Permission("Dummy", "Dummy", false, false, schedule_check_box_execute_.Checked));
		}

		/// <summary>
		/// Same pattern as the other write handlers, applied to the Security row at y=240.
		/// </summary>
		private void security_check_box_write__CheckedChanged(object sender, System.EventArgs e)
		{
			set_perm_checks(this.security_check_box_read_, this.security_check_box_write_, security_check_box_execute_, new Permission("Dummy", "Dummy", false, security_check_box_write_.Checked, false));
		}

		/// <summary>
		/// Same pattern as the other execute handlers, applied to the Security row.
		/// </summary>
		private void security_check_box_execute__CheckedChanged(object sender, System.EventArgs e)
		{
			set_perm_checks(this.security_check_box_read_, this.security_check_box_write_, security_check_box_execute_, new Permission("Dummy", "Dummy", false, false, security_check_box_execute_.Checked));
		}
		#endregion
	} // end of class
} // end of namespace
