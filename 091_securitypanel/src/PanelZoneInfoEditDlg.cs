/*
 * Dialog that edits one PanelZoneInfo. Load fills the zone type list from ZoneTypesList.AllTypes
 * and copies the zone's fields into the controls. Save copies them back inside an InEditor
 * bracket, so the zone is sent at most once. The constructor hooks DisplayMyInfo to the zone's
 * display delegate. DisplayMyInfo keeps Pulse Control enabled only while Can Control is ticked,
 * whether the refresh comes from the zone or from a click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Timers;

using System.Windows.Forms;

using Quasario.Client.Settings;
using Quasario.Common;

namespace securitypanel
{
	/// <summary>
	/// Dialog box for editing a PanelZoneInfo
	/// </summary>
	public class PanelZoneInfoEditDlg : SizeManagedForm
	{
		private PanelZoneInfo	m_MyZoneInfo = null;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox tb_ZoneName;
		private System.Windows.Forms.Label lb_ZoneName;
		private System.Windows.Forms.Button bt_Save;
		private System.Windows.Forms.Button bt_Cancel;
		private System.Windows.Forms.ComboBox cb_ZoneType;
		private System.Windows.Forms.Label lb_ZoneType;
		private System.Windows.Forms.CheckBox ck_CanControl;
		private System.Windows.Forms.TextBox tb_ZoneID;
		private System.Windows.Forms.CheckBox ck_PulseControl;
		private System.Windows.Forms.CheckBox ck_HideFromUI;
        private System.Windows.Forms.CheckBox ck_Chimes;

		public PanelZoneInfoEditDlg( PanelZoneInfo TargZoneInfo )
		{
			m_MyZoneInfo = TargZoneInfo;
			// Adds to the zone's delegate, so each time the zone invokes it, this dialog is
			// refreshed as well.
			m_MyZoneInfo.UpdatePanelZoneInfoDisplay += new UpdatePanelZoneInfoDisplayHandler( DisplayMyInfo );
			InitializeComponent();
		}

		private void PanelZoneInfoEditDlg_Load(object sender, System.EventArgs e)
		{
			cb_ZoneType.Items.Clear();

			foreach( ZoneType MyZoneType in ZoneTypesList.AllTypes.Values )
			{
				cb_ZoneType.Items.Add( MyZoneType );
			}

			tb_ZoneID.Text = m_MyZoneInfo.ZoneNumber.ToString();
			tb_ZoneName.Text = m_MyZoneInfo.ZoneName;
			// An item is selected only if the zone's ZType is among the added items. Otherwise
			// nothing is selected, and Save passes null to ZType.
			cb_ZoneType.SelectedItem = m_MyZoneInfo.ZType;
			ck_CanControl.Checked = m_MyZoneInfo.CanControl;
			ck_PulseControl.Checked = m_MyZoneInfo.PulseControl;
			ck_HideFromUI.Checked = m_MyZoneInfo.HideFromUI;
			ck_Chimes.Checked = m_MyZoneInfo.Chimes;
			DisplayMyInfo();
		}

		private void DisplayMyInfo()
		{
			// The zone's delegate may be invoked off the UI thread, so the call is marshalled
			// through Invoke before any control is touched.
			if( InvokeRequired ) 
			{
				Invoke( new UpdatePanelZoneInfoDisplayHandler( DisplayMyInfo ) );
				return;
			}

			ck_PulseControl.Enabled = ck_CanControl.Checked;
		}

		private void bt_Save_Click(object sender, System.EventArgs e)
		{
			// InEditor must be true before the setters run. Otherwise they store the values
			// without marking the zone dirty, and nothing is sent when InEditor is cleared.
			m_MyZoneInfo.InEditor = true;
			m_MyZoneInfo.ZoneName = tb_ZoneName.Text;
			m_MyZoneInfo.ZType = ( cb_ZoneType.SelectedItem as ZoneType );
			m_MyZoneInfo.CanControl = ck_CanControl.Checked;
			m_MyZoneInfo.PulseControl = ck_PulseControl.Checked;
			m_MyZoneInfo.HideFromUI = ck_HideFromUI.Checked;
			m_MyZoneInfo.Chimes = ck_Chimes.Checked;
			m_MyZoneInfo.InEditor = false;
		}

		private void ck_CanControl_Click(object sender, System.EventArgs e)
		{
			DisplayMyInfo();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tb_ZoneName = new System.Windows.Forms.TextBox();
            this.lb_ZoneName = new System.Windows.Forms.Label();
            this.bt_Save = new System.Windows.Forms.Button();
            this.bt_Cancel = new System.Windows.Forms.Button();
            this.cb_ZoneType = new System.Windows.Forms.ComboBox();
            this.lb_ZoneType = new System.Windows.Forms.Label();
            this.ck_CanControl = new System.Windows.Forms.CheckBox();
            this.tb_ZoneID = new System.Windows.Forms.TextBox();
            this.ck_PulseControl = new System.Windows.Forms.CheckBox();
            this.ck_HideFromUI = new System.Windows.Forms.CheckBox();
            this.ck_Chimes = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // tb_ZoneName
            // 
            this.tb_ZoneName.Location = new System.Drawing.Point(29, 82);
            this.tb_ZoneName.Margin = new System.Windows.Forms.Padding(4);
            this.tb_ZoneName.Name = "tb_ZoneName";
            this.tb_ZoneName.Size = new System.Drawing.Size(320, 22);
            this.tb_ZoneName.TabIndex = 0;
            // 
            // lb_ZoneName
            // 
            this.lb_ZoneName.AutoSize = true;
            this.lb_ZoneName.Location = new System.Drawing.Point(29, 62);
            this.lb_ZoneName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_ZoneName.Name = "lb_ZoneName";
            this.lb_ZoneName.Size = new System.Drawing.Size(82, 17);
            this.lb_ZoneName.TabIndex = 1;
            this.lb_ZoneName.Text = "Zone Name";
            // 
            // bt_Save
            // 
            this.bt_Save.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_Save.Location = new System.Drawing.Point(251, 276);
            this.bt_Save.Margin = new System.Windows.Forms.Padding(4);
            this.bt_Save.Name = "bt_Save";
            this.bt_Save.Size = new System.Drawing.Size(100, 28);
            this.bt_Save.TabIndex = 7;
            this.bt_Save.Text = "Save";
            this.bt_Save.UseVisualStyleBackColor = true;
            this.bt_Save.Click += new System.EventHandler(this.bt_Save_Click);
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_Cancel.Location = new System.Drawing.Point(33, 276);
            this.bt_Cancel.Margin = new System.Windows.Forms.Padding(4);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(100, 28);
            this.bt_Cancel.TabIndex = 6;
            this.bt_Cancel.Text = "Cancel";
            this.bt_Cancel.UseVisualStyleBackColor = true;
            // 
            // cb_ZoneType
            // 
            this.cb_ZoneType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ZoneType.FormattingEnabled = true;
            this.cb_ZoneType.Location = new System.Drawing.Point(29, 143);
            this.cb_ZoneType.Margin = new System.Windows.Forms.Padding(4);
            this.cb_ZoneType.Name = "cb_ZoneType";
            this.cb_ZoneType.Size = new System.Drawing.Size(320, 24);
            this.cb_ZoneType.TabIndex = 1;
            // 
            // lb_ZoneType
            // 
            this.lb_ZoneType.AutoSize = true;
            this.lb_ZoneType.Location = new System.Drawing.Point(29, 122);
            this.lb_ZoneType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_ZoneType.Name = "lb_ZoneType";
            this.lb_ZoneType.Size = new System.Drawing.Size(77, 17);
            this.lb_ZoneType.TabIndex = 5;
            this.lb_ZoneType.Text = "Zone Type";
            // 
            // ck_CanControl
            // 
            this.ck_CanControl.AutoSize = true;
            this.ck_CanControl.Location = new System.Drawing.Point(33, 190);
            this.ck_CanControl.Margin = new System.Windows.Forms.Padding(4);
            this.ck_CanControl.Name = "ck_CanControl";
            this.ck_CanControl.Size = new System.Drawing.Size(104, 21);
            this.ck_CanControl.TabIndex = 2;
            this.ck_CanControl.Text = "Can Control";
            this.ck_CanControl.UseVisualStyleBackColor = true;
            this.ck_CanControl.Click += new System.EventHandler(this.ck_CanControl_Click);
            // 
            // tb_ZoneID
            // 
            this.tb_ZoneID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tb_ZoneID.Enabled = false;
            this.tb_ZoneID.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_ZoneID.Location = new System.Drawing.Point(267, 16);
            this.tb_ZoneID.Margin = new System.Windows.Forms.Padding(4);
            this.tb_ZoneID.Name = "tb_ZoneID";
            this.tb_ZoneID.ReadOnly = true;
            this.tb_ZoneID.Size = new System.Drawing.Size(83, 23);
            this.tb_ZoneID.TabIndex = 7;
            this.tb_ZoneID.Text = "-";
            this.tb_ZoneID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ck_PulseControl
            // 
            this.ck_PulseControl.AutoSize = true;
            this.ck_PulseControl.Location = new System.Drawing.Point(233, 190);
            this.ck_PulseControl.Margin = new System.Windows.Forms.Padding(4);
            this.ck_PulseControl.Name = "ck_PulseControl";
            this.ck_PulseControl.Size = new System.Drawing.Size(114, 21);
            this.ck_PulseControl.TabIndex = 3;
            this.ck_PulseControl.Text = "Pulse Control";
            this.ck_PulseControl.UseVisualStyleBackColor = true;
            // 
            // ck_HideFromUI
            // 
            this.ck_HideFromUI.AutoSize = true;
            this.ck_HideFromUI.Location = new System.Drawing.Point(33, 219);
            this.ck_HideFromUI.Margin = new System.Windows.Forms.Padding(4);
            this.ck_HideFromUI.Name = "ck_HideFromUI";
            this.ck_HideFromUI.Size = new System.Drawing.Size(168, 21);
            this.ck_HideFromUI.TabIndex = 4;
            this.ck_HideFromUI.Text = "Hide From UI Screens";
            this.ck_HideFromUI.UseVisualStyleBackColor = true;
            // 
            // ck_Chimes
            // 
            this.ck_Chimes.AutoSize = true;
            this.ck_Chimes.Location = new System.Drawing.Point(233, 219);
            this.ck_Chimes.Margin = new System.Windows.Forms.Padding(4);
            this.ck_Chimes.Name = "ck_Chimes";
            this.ck_Chimes.Size = new System.Drawing.Size(76, 21);
            this.ck_Chimes.TabIndex = 5;
            this.ck_Chimes.Text = "Chimes";
            this.ck_Chimes.UseVisualStyleBackColor = true;
            // 
            // PanelZoneInfoEditDlg
            // 
            this.AcceptButton = this.bt_Save;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bt_Cancel;
            this.ClientSize = new System.Drawing.Size(407, 332);
            this.ControlBox = false;
            this.Controls.Add(this.ck_Chimes);
            this.Controls.Add(this.ck_HideFromUI);
            this.Controls.Add(this.ck_PulseControl);
            this.Controls.Add(this.tb_ZoneID);
            this.Controls.Add(this.ck_CanControl);
            this.Controls.Add(this.lb_ZoneType);
            this.Controls.Add(this.cb_ZoneType);
            this.Controls.Add(this.bt_Cancel);
            this.Controls.Add(this.bt_Save);
            this.Controls.Add(this.lb_ZoneName);
            this.Controls.Add(this.tb_ZoneName);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "PanelZoneInfoEditDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Panel Zone Info";
            this.Load += new System.EventHandler(this.PanelZoneInfoEditDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
