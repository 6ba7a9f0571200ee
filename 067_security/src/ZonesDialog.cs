// The partition's zones, with bypass and control, and after a failed arm the choice to arm with the
// open zones bypassed (ControlControl.CCDisplayZones shows it, from the Zones button or the driver's
// arm_failed "BYPASS" reply).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client.Settings;

namespace security
{
	/// <summary>
	/// Lists Driver.ZoneInfoList and follows the driver's display updates. With ShowContinueButton
	/// (arming failed on open zones), Continue arms again bypassing them and closing otherwise
	/// cancels the arm attempt.
	/// </summary>
	public class ZonesDialog : SizeManagedForm
	{
		private Driver m_driver;
		private bool m_ShowContinueButton;
		private bool m_Continued;
		private IContainer components;
		private ListView lv_Zones;
		private ColumnHeader ch_Zone;
		private ColumnHeader ch_Name;
		private ColumnHeader ch_Type;
		private ColumnHeader ch_State;
		private ColumnHeader ch_Bypassed;
		private Button bt_Bypass;
		private Button bt_Toggle;
		private Button bt_Continue;
		private Button bt_Close;

		public ZonesDialog(Driver driver, bool ShowContinueButton)
		{
			m_driver = driver;
			m_ShowContinueButton = ShowContinueButton;
			InitializeComponent();

			bt_Continue.Visible = m_ShowContinueButton;
			bt_Close.Text = m_ShowContinueButton ? "Cancel" : "Close";

			FillZones();
			m_driver.UpdateDisplay += OnUpdateDisplay;
		}

		private void OnUpdateDisplay()
		{
			// The driver may update from another thread.
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(FillZones));
				return;
			}
			FillZones();
		}

		private void FillZones()
		{
			int Selected = (SelectedZone != null) ? SelectedZone.ZoneNumber : -1;

			lv_Zones.BeginUpdate();
			lv_Zones.Items.Clear();
			foreach (PartitionZoneInfo Info in m_driver.ZoneInfoList)
			{
				ListViewItem Item = new ListViewItem(Info.ZoneNumber.ToString());
				Item.SubItems.Add(Info.ZoneName);
				Item.SubItems.Add(Info.ZoneTypeString);
				Item.SubItems.Add(Info.IsOpen ? "Open" : "Closed");
				Item.SubItems.Add(Info.IsBypassed ? "Yes" : "No");
				Item.Tag = Info;
				lv_Zones.Items.Add(Item);
				Item.Selected = (Info.ZoneNumber == Selected);
			}
			lv_Zones.EndUpdate();
			UpdateButtons();
		}

		private PartitionZoneInfo SelectedZone
		{
			get { return (lv_Zones.SelectedItems.Count > 0) ? (PartitionZoneInfo)lv_Zones.SelectedItems[0].Tag : null; }
		}

		private void UpdateButtons()
		{
			PartitionZoneInfo Info = SelectedZone;
			bt_Bypass.Enabled = (Info != null) && Info.CanBypass;
			bt_Bypass.Text = (Info != null && Info.IsBypassed) ? "Unbypass" : "Bypass";
			bt_Toggle.Enabled = (Info != null) && Info.CanControl;
		}

		private void lv_Zones_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		private void bt_Bypass_Click(object sender, EventArgs e)
		{
			PartitionZoneInfo Info = SelectedZone;
			if (Info != null)
			{
				m_driver.SendZoneBypassCommand(Info.ZoneNumber, !Info.IsBypassed);
			}
		}

		private void bt_Toggle_Click(object sender, EventArgs e)
		{
			PartitionZoneInfo Info = SelectedZone;
			if (Info != null)
			{
				m_driver.SendZoneToggleCommand(Info.ZoneNumber);
			}
		}

		private void bt_Continue_Click(object sender, EventArgs e)
		{
			m_Continued = true;
			m_driver.ContinueToArmWithBypass();
			Close();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			m_driver.UpdateDisplay -= OnUpdateDisplay;
			// Leaving the failed arm attempt without continuing cancels it.
			if (m_ShowContinueButton && !m_Continued)
			{
				m_driver.CancelArming();
			}
			base.OnFormClosed(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lv_Zones = new System.Windows.Forms.ListView();
			this.ch_Zone = new System.Windows.Forms.ColumnHeader();
			this.ch_Name = new System.Windows.Forms.ColumnHeader();
			this.ch_Type = new System.Windows.Forms.ColumnHeader();
			this.ch_State = new System.Windows.Forms.ColumnHeader();
			this.ch_Bypassed = new System.Windows.Forms.ColumnHeader();
			this.bt_Bypass = new System.Windows.Forms.Button();
			this.bt_Toggle = new System.Windows.Forms.Button();
			this.bt_Continue = new System.Windows.Forms.Button();
			this.bt_Close = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lv_Zones
			// 
			this.lv_Zones.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.ch_Zone,
			this.ch_Name,
			this.ch_Type,
			this.ch_State,
			this.ch_Bypassed});
			this.lv_Zones.FullRowSelect = true;
			this.lv_Zones.HideSelection = false;
			this.lv_Zones.Location = new System.Drawing.Point(12, 12);
			this.lv_Zones.MultiSelect = false;
			this.lv_Zones.Name = "lv_Zones";
			this.lv_Zones.Size = new System.Drawing.Size(460, 260);
			this.lv_Zones.TabIndex = 0;
			this.lv_Zones.View = System.Windows.Forms.View.Details;
			this.lv_Zones.SelectedIndexChanged += new System.EventHandler(this.lv_Zones_SelectedIndexChanged);
			// 
			// ch_Zone
			// 
			this.ch_Zone.Text = "Zone";
			this.ch_Zone.Width = 45;
			// 
			// ch_Name
			// 
			this.ch_Name.Text = "Name";
			this.ch_Name.Width = 150;
			// 
			// ch_Type
			// 
			this.ch_Type.Text = "Type";
			this.ch_Type.Width = 120;
			// 
			// ch_State
			// 
			this.ch_State.Text = "State";
			this.ch_State.Width = 65;
			// 
			// ch_Bypassed
			// 
			this.ch_Bypassed.Text = "Bypassed";
			this.ch_Bypassed.Width = 65;
			// 
			// bt_Bypass
			// 
			this.bt_Bypass.Location = new System.Drawing.Point(12, 282);
			this.bt_Bypass.Name = "bt_Bypass";
			this.bt_Bypass.Size = new System.Drawing.Size(85, 23);
			this.bt_Bypass.TabIndex = 1;
			this.bt_Bypass.Text = "Bypass";
			this.bt_Bypass.UseVisualStyleBackColor = true;
			this.bt_Bypass.Click += new System.EventHandler(this.bt_Bypass_Click);
			// 
			// bt_Toggle
			// 
			this.bt_Toggle.Location = new System.Drawing.Point(103, 282);
			this.bt_Toggle.Name = "bt_Toggle";
			this.bt_Toggle.Size = new System.Drawing.Size(85, 23);
			this.bt_Toggle.TabIndex = 2;
			this.bt_Toggle.Text = "Toggle";
			this.bt_Toggle.UseVisualStyleBackColor = true;
			this.bt_Toggle.Click += new System.EventHandler(this.bt_Toggle_Click);
			// 
			// bt_Continue
			// 
			this.bt_Continue.Location = new System.Drawing.Point(306, 282);
			this.bt_Continue.Name = "bt_Continue";
			this.bt_Continue.Size = new System.Drawing.Size(80, 23);
			this.bt_Continue.TabIndex = 3;
			this.bt_Continue.Text = "Continue";
			this.bt_Continue.UseVisualStyleBackColor = true;
			this.bt_Continue.Click += new System.EventHandler(this.bt_Continue_Click);
			// 
			// bt_Close
			// 
			this.bt_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bt_Close.Location = new System.Drawing.Point(392, 282);
			this.bt_Close.Name = "bt_Close";
			this.bt_Close.Size = new System.Drawing.Size(80, 23);
			this.bt_Close.TabIndex = 4;
			this.bt_Close.Text = "Close";
			this.bt_Close.UseVisualStyleBackColor = true;
			// 
			// ZonesDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bt_Close;
			this.ClientSize = new System.Drawing.Size(484, 317);
			this.Controls.Add(this.lv_Zones);
			this.Controls.Add(this.bt_Bypass);
			this.Controls.Add(this.bt_Toggle);
			this.Controls.Add(this.bt_Continue);
			this.Controls.Add(this.bt_Close);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ZonesDialog";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Zones";
			this.ResumeLayout(false);
		}
	}
}
