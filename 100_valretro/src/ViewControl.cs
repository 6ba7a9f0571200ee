/*
 * A WinForms panel that shows the bridge pin code and a table of devices, and forwards button
 * presses to the agent. The agent's three events feed back into the panel. Pin code results
 * re-enable the pin buttons and color the text box. Device updates add a table row, or refresh the
 * one keyed by the same device ID. The hospitality event enables or disables its button. Each
 * event handler first moves itself onto the UI thread before touching any control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario;
using Quasario.Designer;

namespace valretro
{
	public class ViewControl : UserControl
	{
		/// <summary>
		/// Set once in the constructor; its three events are subscribed there and unsubscribed
		/// again in Dispose.
		/// </summary>
		private readonly Agent m_agent;

		/// <summary>
		/// Shared by the pin text box and the device rows: green marks a valid pin, and red marks
		/// an invalid pin or a device not in hospitality mode.
		/// </summary>
		static private Color valid_color = Color.FromArgb(128, 255, 128);
		static private Color invalid_color = Color.FromArgb(255, 128, 128);

		private System.ComponentModel.IContainer components;
		private Quasario.Designer.Controls.GradientPanel m_header;
		private Quasario.Designer.Controls.GradientPanel m_subHeader;
		private System.Windows.Forms.Label label_GuestServiceName;
		private GroupBox groupBox1;
		private TextBox txt_pin_code;
		private Button btn_reset;
		private Button btn_generate;
		private GroupBox groupBox2;
		private ListView lvw_wmb_devices;
		private ColumnHeader col_id;
		private ColumnHeader col_room;
		private ColumnHeader col_name;
		private ColumnHeader col_wmb_name;
		private Button btn_hos_mode;
		private ColumnHeader col_hos_mode;
		private ColumnHeader col_net_status;
		private ColumnHeader col_media_state;
		private Button btn_refresh;
		private ColumnHeader col_bt_enabled;

		public ViewControl (Agent agent)
		{
			this.InitializeComponent ();
			this.m_agent = agent;

			m_agent.PinCodeChanged += new PinCodeChangedEventHandler (this.OnPinCodeChanged);
			m_agent.WMBDeviceChanged += new WMBDeviceChangedEventHandler (this.OnWMBDeviceChanged);
			m_agent.HosModeChanged += new HospitalityModeChangedEventhandler(this.OnHospitalityModeChanged);
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose (disposing);
			// Removing a newly built delegate works because delegates compare equal by target and
			// method, so the agent stops calling into this disposed control.
			m_agent.PinCodeChanged -= new PinCodeChangedEventHandler (this.OnPinCodeChanged);
			m_agent.WMBDeviceChanged -= new WMBDeviceChangedEventHandler (this.OnWMBDeviceChanged);
			m_agent.HosModeChanged -= new HospitalityModeChangedEventhandler(this.OnHospitalityModeChanged);
		}

		private void ShowControls (bool visible)
		{
			foreach (Control item in this.Controls)
			{
				if (item != this.m_header && item != this.m_subHeader) item.Visible = visible;
			}
		}

		private void OnLoad (object sender, EventArgs e)
		{
			lvw_wmb_devices.Items.Clear();
			// Clearing first means every device the agent reports arrives as a new row in
			// OnWMBDeviceChanged rather than updating a stale one.
			m_agent.GetWMBDevices();
		}

		private void enable_pin_code(bool enable)
		{
			this.btn_generate.Enabled = enable;
			this.btn_reset.Enabled = enable;
		}

		private void btn_generate_Click(object sender, EventArgs e)
		{
			m_agent.PinCodeGenerate();
			// The buttons stay disabled until OnPinCodeChanged reports the result, so a second
			// request cannot be sent while one is pending.
			enable_pin_code(false);
		}

		private void btn_reset_Click(object sender, EventArgs e)
		{
			m_agent.PinCodeReset();
			enable_pin_code(false);
		}

		private void OnPinCodeChanged(string code, bool valid)
		{
			if (this.InvokeRequired == true)
			{	
				// Agent events may arrive off the UI thread; BeginInvoke re-posts this same
				// handler there without blocking the caller, and that second pass takes the path
				// below.
				this.BeginInvoke(new PinCodeChangedEventHandler (this.OnPinCodeChanged), new object[] { code, valid });
				return;
			}
			enable_pin_code(true);
			txt_pin_code.Text = code;
			this.txt_pin_code.BackColor = valid ? valid_color : invalid_color;
		}

		private void set_wmb_device_field(ListViewItem item, int sub_item_index, string new_value)
		{
			// Index 0 holds the device ID and is never rewritten, because rows are matched by ID;
			// indexes 1 to 7 are the other seven columns.
			if (sub_item_index < 1 || sub_item_index > 7) return;
			item.SubItems[sub_item_index].Text = new_value;
		}

		private void OnWMBDeviceChanged(WMBDevice wmb_device)
		{
			if (this.InvokeRequired == true)
			{	
				this.BeginInvoke(new WMBDeviceChangedEventHandler (this.OnWMBDeviceChanged), new object[] { wmb_device });
				return;
			}
			// update existing device
			foreach (ListViewItem item in lvw_wmb_devices.Items)
			{
				object tag = item.Tag;
				// WMBDevice.Equals compares only ID, so a device whose other fields changed still
				// finds its existing row.
				if(tag != null && wmb_device.Equals(tag))
				{
					set_wmb_device_field(item, 1, wmb_device.Room);
					set_wmb_device_field(item, 2, wmb_device.Name);
					set_wmb_device_field(item, 3, wmb_device.BTName);
					set_wmb_device_field(item, 4, wmb_device.BTEnabled.ToString());
					set_wmb_device_field(item, 5, wmb_device.HosMode.ToString());
					set_wmb_device_field(item, 6, wmb_device.NetStatus);
					set_wmb_device_field(item, 7, wmb_device.MediaState);
					// Unlike a new row, an existing row goes back to the normal window color once
					// its device reports hospitality mode.
					item.BackColor = wmb_device.HosMode ? SystemColors.Window : invalid_color;
					return;
				}
			}
			// is a new device
			ListViewItem new_item = new ListViewItem(new string[] {wmb_device.ID.ToString(), wmb_device.Room, wmb_device.Name, wmb_device.BTName, 
				wmb_device.BTEnabled.ToString(), wmb_device.HosMode.ToString(), wmb_device.NetStatus, wmb_device.MediaState});
			// The tag keeps the device object so later updates and the hospitality button can
			// match it by ID and read its last state.
			new_item.Tag = wmb_device;
			if (! wmb_device.HosMode) new_item.BackColor = invalid_color;
			lvw_wmb_devices.Items.Add(new_item);
		}

		private void OnHospitalityModeChanged(bool enable_hos_mode)
		{
			if (this.InvokeRequired == true)
			{	
				this.BeginInvoke(new HospitalityModeChangedEventhandler (this.OnHospitalityModeChanged), new object[] { enable_hos_mode });
				return;
			}
			this.btn_hos_mode.Enabled = enable_hos_mode;
		}

		private void btn_hos_mode_Click(object sender, EventArgs e)
		{
            foreach (ListViewItem item in lvw_wmb_devices.Items)
            {
                Object myObject = item.Tag;
                if (myObject is WMBDevice)
                {
                    WMBDevice wmb_device = (WMBDevice)myObject;
					// Only devices whose last reported state is not hospitality mode get a
					// request. The row itself is left unchanged until an update for that ID
					// arrives through OnWMBDeviceChanged.
					if (! wmb_device.HosMode) m_agent.SetHospitalityMode(wmb_device.ID);
                }
            }
		}

		private void btn_refresh_Click(object sender, EventArgs e)
		{
			lvw_wmb_devices.Items.Clear();
			m_agent.GetWMBDevices();
		}

		/// <summary>
		/// Column DisplayIndex values set here change only the on-screen order;
		/// set_wmb_device_field and the new-row array index sub-items in the order the columns were
		/// added.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btn_reset = new System.Windows.Forms.Button();
			this.btn_generate = new System.Windows.Forms.Button();
			this.txt_pin_code = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btn_refresh = new System.Windows.Forms.Button();
			this.btn_hos_mode = new System.Windows.Forms.Button();
			this.lvw_wmb_devices = new System.Windows.Forms.ListView();
			this.col_id = new System.Windows.Forms.ColumnHeader();
			this.col_room = new System.Windows.Forms.ColumnHeader();
			this.col_name = new System.Windows.Forms.ColumnHeader();
			this.col_wmb_name = new System.Windows.Forms.ColumnHeader();
			this.col_bt_enabled = new System.Windows.Forms.ColumnHeader();
			this.col_hos_mode = new System.Windows.Forms.ColumnHeader();
			this.col_net_status = new System.Windows.Forms.ColumnHeader();
			this.col_media_state = new System.Windows.Forms.ColumnHeader();
			this.m_subHeader = new Quasario.Designer.Controls.GradientPanel();
			this.label_GuestServiceName = new System.Windows.Forms.Label();
			this.m_header = new Quasario.Designer.Controls.GradientPanel();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.m_subHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.btn_reset);
			this.groupBox1.Controls.Add(this.btn_generate);
			this.groupBox1.Controls.Add(this.txt_pin_code);
			this.groupBox1.Location = new System.Drawing.Point(18, 64);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(1076, 113);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "WMB Pin Code";
			// 
			// btn_reset
			// 
			this.btn_reset.Location = new System.Drawing.Point(129, 71);
			this.btn_reset.Name = "btn_reset";
			this.btn_reset.Size = new System.Drawing.Size(98, 27);
			this.btn_reset.TabIndex = 2;
			this.btn_reset.Text = "Reset";
			this.btn_reset.UseVisualStyleBackColor = true;
			this.btn_reset.Click += new System.EventHandler(this.btn_reset_Click);
			// 
			// btn_generate
			// 
			this.btn_generate.Location = new System.Drawing.Point(15, 71);
			this.btn_generate.Name = "btn_generate";
			this.btn_generate.Size = new System.Drawing.Size(100, 28);
			this.btn_generate.TabIndex = 1;
			this.btn_generate.Text = "Generate";
			this.btn_generate.UseVisualStyleBackColor = true;
			this.btn_generate.Click += new System.EventHandler(this.btn_generate_Click);
			// 
			// txt_pin_code
			// 
			this.txt_pin_code.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.txt_pin_code.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
			this.txt_pin_code.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt_pin_code.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txt_pin_code.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txt_pin_code.Location = new System.Drawing.Point(16, 23);
			this.txt_pin_code.Name = "txt_pin_code";
			this.txt_pin_code.ReadOnly = true;
			this.txt_pin_code.Size = new System.Drawing.Size(1047, 35);
			this.txt_pin_code.TabIndex = 0;
			this.txt_pin_code.Text = "000000";
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.btn_refresh);
			this.groupBox2.Controls.Add(this.btn_hos_mode);
			this.groupBox2.Controls.Add(this.lvw_wmb_devices);
			this.groupBox2.Location = new System.Drawing.Point(18, 197);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(1076, 231);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "WMB Devices";
			// 
			// btn_refresh
			// 
			this.btn_refresh.Location = new System.Drawing.Point(245, 23);
			this.btn_refresh.Name = "btn_refresh";
			this.btn_refresh.Size = new System.Drawing.Size(100, 29);
			this.btn_refresh.TabIndex = 2;
			this.btn_refresh.Text = "Refresh";
			this.btn_refresh.UseVisualStyleBackColor = true;
			this.btn_refresh.Click += new System.EventHandler(this.btn_refresh_Click);
			// 
			// btn_hos_mode
			// 
			this.btn_hos_mode.Location = new System.Drawing.Point(15, 23);
			this.btn_hos_mode.Name = "btn_hos_mode";
			this.btn_hos_mode.Size = new System.Drawing.Size(212, 29);
			this.btn_hos_mode.TabIndex = 1;
			this.btn_hos_mode.Text = "Set To Hospitality Mode";
			this.btn_hos_mode.UseVisualStyleBackColor = true;
			this.btn_hos_mode.Click += new System.EventHandler(this.btn_hos_mode_Click);
			// 
			// lvw_wmb_devices
			// 
			this.lvw_wmb_devices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lvw_wmb_devices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_id,
            this.col_room,
            this.col_name,
            this.col_wmb_name,
			this.col_bt_enabled,
            this.col_hos_mode,
            this.col_net_status,
            this.col_media_state});
			this.lvw_wmb_devices.GridLines = true;
			this.lvw_wmb_devices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvw_wmb_devices.HideSelection = false;
			this.lvw_wmb_devices.Location = new System.Drawing.Point(17, 59);
			this.lvw_wmb_devices.MultiSelect = false;
			this.lvw_wmb_devices.Name = "lvw_wmb_devices";
			this.lvw_wmb_devices.Size = new System.Drawing.Size(1046, 148);
			this.lvw_wmb_devices.TabIndex = 0;
			this.lvw_wmb_devices.UseCompatibleStateImageBehavior = false;
			this.lvw_wmb_devices.View = System.Windows.Forms.View.Details;
			// 
			// col_id
			// 
			this.col_id.Text = "Device ID";
			this.col_id.Width = 80;
			// 
			// col_room
			// 
			this.col_room.Text = "Room";
			this.col_room.Width = 150;
			// 
			// col_name
			// 
			this.col_name.Text = "Name";
			this.col_name.Width = 150;
			// 
			// col_wmb_name
			// 
			this.col_wmb_name.Text = "Bluetooth Name";
			this.col_wmb_name.Width = 150;
			// 
			// col_bt_enabled
			// 
			this.col_bt_enabled.Text = "Bluetooth Enabled";
			this.col_bt_enabled.Width = 100;
			// 
			// col_hos_mode
			// 
			this.col_hos_mode.DisplayIndex = 4;
			this.col_hos_mode.Text = "Hospitality Mode";
			this.col_hos_mode.Width = 100;
			// 
			// col_net_status
			// 
			this.col_net_status.DisplayIndex = 5;
			this.col_net_status.Text = "Net Status";
			this.col_net_status.Width = 100;
			// 
			// col_media_state
			// 
			this.col_media_state.DisplayIndex = 6;
			this.col_media_state.Text = "Media State";
			this.col_media_state.Width = 100;
			// 
			// m_subHeader
			// 
			this.m_subHeader.Controls.Add(this.label_GuestServiceName);
			this.m_subHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_subHeader.HasBottomBorder = true;
			this.m_subHeader.HasTopBorder = false;
			this.m_subHeader.Location = new System.Drawing.Point(0, 23);
			this.m_subHeader.Margin = new System.Windows.Forms.Padding(2);
			this.m_subHeader.Name = "m_subHeader";
			this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.Header2;
			this.m_subHeader.Size = new System.Drawing.Size(1112, 23);
			this.m_subHeader.TabIndex = 2;
			// 
			// label_GuestServiceName
			// 
			this.label_GuestServiceName.AutoSize = true;
			this.label_GuestServiceName.Location = new System.Drawing.Point(3, 3);
			this.label_GuestServiceName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label_GuestServiceName.Name = "label_GuestServiceName";
			this.label_GuestServiceName.Size = new System.Drawing.Size(0, 13);
			this.label_GuestServiceName.TabIndex = 0;
			// 
			// m_header
			// 
			this.m_header.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_header.HasBottomBorder = true;
			this.m_header.HasTopBorder = false;
			this.m_header.Location = new System.Drawing.Point(0, 0);
			this.m_header.Margin = new System.Windows.Forms.Padding(2);
			this.m_header.Name = "m_header";
			this.m_header.PanelType = Quasario.Designer.Controls.GradientPanelType.Header1;
			this.m_header.Size = new System.Drawing.Size(1112, 23);
			this.m_header.TabIndex = 0;
			this.m_header.Text = "Hospitality Wireless Music Bridge";
			// 
			// ViewControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(359, 411);
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.m_subHeader);
			this.Controls.Add(this.m_header);
			this.Name = "ViewControl";
			this.Size = new System.Drawing.Size(1112, 461);
			this.Load += new System.EventHandler(this.OnLoad);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.m_subHeader.ResumeLayout(false);
			this.m_subHeader.PerformLayout();
			this.ResumeLayout(false);
		}

	}
}
