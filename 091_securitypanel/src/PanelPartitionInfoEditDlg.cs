/*
 * Shows one partition's name and current state read-only, and lets the user change only its
 * enabled flag. The constructor stores the driver and the partition. Load enables the checkbox
 * according to the driver's CanEnablePartitions, then fills the controls through DisplayMyInfo.
 * The Save click writes the checkbox back between InEditor true and false. Cancel writes nothing
 * back, so the partition is left as it was.
 */
namespace securitypanel
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Net.Sockets;
	using System.Timers;
	
	using System.Windows.Forms;

	using Quasario.Client.Settings;
	using Quasario.Common;

	public class PanelPartitionInfoEditDlg : SizeManagedForm
	{
		private Driver					m_driver = null;
		private PanelPartitionInfo		m_MyPartitionInfo = null;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button bt_Cancel;
		private System.Windows.Forms.Button bt_Save;
		private System.Windows.Forms.TextBox tb_PartitionName;
		private System.Windows.Forms.Label lb_PartitionName;
		private System.Windows.Forms.TextBox tb_CurrentState;
		private System.Windows.Forms.Label lb_CurrentState;
		private System.Windows.Forms.CheckBox ck_PartitionEnabled;

		public PanelPartitionInfoEditDlg( Driver InDriver, PanelPartitionInfo MyPartitionInfo )
		{
			m_driver = InDriver;
			m_MyPartitionInfo = MyPartitionInfo;
			InitializeComponent();
		}
		
		private void bt_Save_Click(object sender, System.EventArgs e)
		{
			// InEditor is raised before IsEnabled is set and lowered after it, the same bracket
			// the zone dialog puts around its setters.
			m_MyPartitionInfo.InEditor = true;
			m_MyPartitionInfo.IsEnabled = ck_PartitionEnabled.Checked;
			m_MyPartitionInfo.InEditor = false;
		}

		private void PanelPartitionInfoEditDlg_Load( object sender, EventArgs e )
		{
			// When the driver cannot enable partitions, the checkbox is greyed out but still shows
			// the stored value, so Save writes that same value back.
			ck_PartitionEnabled.Enabled = m_driver.CanEnablePartitions;
			DisplayMyInfo();
		}

		private void DisplayMyInfo()
		{
			// The handler may run on a thread other than the UI thread, so the call is re-issued
			// through Invoke before any control is touched.
			if( InvokeRequired ) 
			{
				Invoke( new UpdatePanelZoneInfoDisplayHandler( DisplayMyInfo ) );
				return;
			}

			tb_PartitionName.Text = m_MyPartitionInfo.Name;
			tb_CurrentState.Text = m_MyPartitionInfo.CurrentState;
			ck_PartitionEnabled.Checked = m_MyPartitionInfo.IsEnabled;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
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
			this.bt_Cancel = new System.Windows.Forms.Button();
			this.bt_Save = new System.Windows.Forms.Button();
			this.tb_PartitionName = new System.Windows.Forms.TextBox();
			this.lb_PartitionName = new System.Windows.Forms.Label();
			this.tb_CurrentState = new System.Windows.Forms.TextBox();
			this.lb_CurrentState = new System.Windows.Forms.Label();
			this.ck_PartitionEnabled = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// bt_Cancel
			// 
			this.bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bt_Cancel.Location = new System.Drawing.Point(41, 137);
			this.bt_Cancel.Name = "bt_Cancel";
			this.bt_Cancel.Size = new System.Drawing.Size(75, 23);
			this.bt_Cancel.TabIndex = 0;
			this.bt_Cancel.Text = "Cancel";
			this.bt_Cancel.UseVisualStyleBackColor = true;
			// 
			// bt_Save
			// 
			this.bt_Save.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bt_Save.Location = new System.Drawing.Point(249, 137);
			this.bt_Save.Name = "bt_Save";
			this.bt_Save.Size = new System.Drawing.Size(75, 23);
			this.bt_Save.TabIndex = 1;
			this.bt_Save.Text = "Save";
			this.bt_Save.UseVisualStyleBackColor = true;
			this.bt_Save.Click += new System.EventHandler(this.bt_Save_Click);
			// 
			// tb_PartitionName
			// 
			this.tb_PartitionName.Location = new System.Drawing.Point(38, 41);
			this.tb_PartitionName.Name = "tb_PartitionName";
			this.tb_PartitionName.ReadOnly = true;
			this.tb_PartitionName.Size = new System.Drawing.Size(286, 20);
			this.tb_PartitionName.TabIndex = 2;
			// 
			// lb_PartitionName
			// 
			this.lb_PartitionName.AutoSize = true;
			this.lb_PartitionName.Location = new System.Drawing.Point(38, 22);
			this.lb_PartitionName.Name = "lb_PartitionName";
			this.lb_PartitionName.Size = new System.Drawing.Size(76, 13);
			this.lb_PartitionName.TabIndex = 3;
			this.lb_PartitionName.Text = "Partition Name";
			// 
			// tb_CurrentState
			// 
			this.tb_CurrentState.Location = new System.Drawing.Point(41, 99);
			this.tb_CurrentState.Name = "tb_CurrentState";
			this.tb_CurrentState.ReadOnly = true;
			this.tb_CurrentState.Size = new System.Drawing.Size(161, 20);
			this.tb_CurrentState.TabIndex = 4;
			// 
			// lb_CurrentState
			// 
			this.lb_CurrentState.AutoSize = true;
			this.lb_CurrentState.Location = new System.Drawing.Point(41, 80);
			this.lb_CurrentState.Name = "lb_CurrentState";
			this.lb_CurrentState.Size = new System.Drawing.Size(69, 13);
			this.lb_CurrentState.TabIndex = 5;
			this.lb_CurrentState.Text = "Current State";
			// 
			// ck_PartitionEnabled
			// 
			this.ck_PartitionEnabled.AutoSize = true;
			this.ck_PartitionEnabled.Location = new System.Drawing.Point(224, 99);
			this.ck_PartitionEnabled.Name = "ck_PartitionEnabled";
			this.ck_PartitionEnabled.Size = new System.Drawing.Size(106, 17);
			this.ck_PartitionEnabled.TabIndex = 6;
			this.ck_PartitionEnabled.Text = "Partition Enabled";
			this.ck_PartitionEnabled.UseVisualStyleBackColor = true;
			// 
			// PanelPartitionInfoEditDlg
			// 
			this.AcceptButton = this.bt_Save;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bt_Cancel;
			this.ClientSize = new System.Drawing.Size(356, 185);
			this.ControlBox = false;
			this.Controls.Add(this.ck_PartitionEnabled);
			this.Controls.Add(this.lb_CurrentState);
			this.Controls.Add(this.tb_CurrentState);
			this.Controls.Add(this.lb_PartitionName);
			this.Controls.Add(this.tb_PartitionName);
			this.Controls.Add(this.bt_Save);
			this.Controls.Add(this.bt_Cancel);
			this.MaximizeBox = false;
			this.Name = "PanelPartitionInfoEditDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Partition Info";
			this.Load += new System.EventHandler(this.PanelPartitionInfoEditDlg_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
