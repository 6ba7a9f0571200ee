/*
 * Shows a gateway status reported by an Agent and lets the user ask the agent to refresh it. Init
 * must be called before the refresh button is usable, because it wires the agent's status-change
 * event and enables the button. Every status read, whether from Init, the button or the event,
 * falls back to N/A when reading throws.
 */
namespace garrino
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for GatewayStatusControl.
	/// </summary>
	public class GatewayStatusControl : System.Windows.Forms.UserControl
	{
		bool initialized = false;
		public Agent CommunicationAgent { get; set; } //this is equivalent to the property declarations (avoids the need for a local member variable)

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox gbx_freeswitch_gateway;
		private System.Windows.Forms.TextBox tbx_gateway_status;
		private System.Windows.Forms.Label lbl_freeswitch_gateway_msg;
		private System.Windows.Forms.Button btn_gateway_changed;
		private System.Windows.Forms.CheckBox uploadSnapshotCheckbox;

		#region Constructor/Destructor
		public GatewayStatusControl()
		{
			InitializeComponent();
		}
		public void OverideInitialize()
		{
		}
		// Init() is for initialization/setup
		public void Init(Agent agent)
		{
			// The initialized flag stops repeated Init calls from subscribing the handler twice;
			// later calls only refresh the display.
			if (!this.initialized)
			{
				this.CommunicationAgent = agent;
				this.CommunicationAgent.OnGWStatusChanged += new GWStatusChanged(this.OnGWStatusChanged);
				this.btn_gateway_changed.Enabled = true;
				this.initialized = true;
			}
			try
			{
				this.tbx_gateway_status.Text = this.CommunicationAgent.GatewayStatus.ToString();
			}
			catch
			{
				this.tbx_gateway_status.Text = "N/A";
			}

            // If the box was checked, clearing it raises CheckedChanged, which switches the
            // agent's snapshot uploader off.
            this.uploadSnapshotCheckbox.Checked = false;

            OverideInitialize();
		}
		private void btn_gateway_changed_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.CommunicationAgent.NotifyGatewayChanged();
				this.tbx_gateway_status.Text = this.CommunicationAgent.GatewayStatus.ToString();
			}
			catch
			{
				this.tbx_gateway_status.Text = "N/A";
			}
		}


		/// <summary> Clean up any resources being used. </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public void OnGWStatusChanged()
		{
			// The event may arrive on a non-UI thread, so the call is re-run on the control's
			// thread with Invoke, which waits for it to finish.
			if (this.InvokeRequired)
			{
				this.Invoke(new GWStatusChanged(this.OnGWStatusChanged));
			}
			else
			{
				try
				{
					this.tbx_gateway_status.Text = this.CommunicationAgent.GatewayStatus.ToString();
				}
				catch
				{
					this.tbx_gateway_status.Text = "N/A";
				}
			}
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.gbx_freeswitch_gateway = new System.Windows.Forms.GroupBox();
            this.uploadSnapshotCheckbox = new System.Windows.Forms.CheckBox();
            this.tbx_gateway_status = new System.Windows.Forms.TextBox();
            this.lbl_freeswitch_gateway_msg = new System.Windows.Forms.Label();
            this.btn_gateway_changed = new System.Windows.Forms.Button();
            this.gbx_freeswitch_gateway.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbx_freeswitch_gateway
            // 
            this.gbx_freeswitch_gateway.Controls.Add(this.uploadSnapshotCheckbox);
            this.gbx_freeswitch_gateway.Controls.Add(this.tbx_gateway_status);
            this.gbx_freeswitch_gateway.Controls.Add(this.lbl_freeswitch_gateway_msg);
            this.gbx_freeswitch_gateway.Controls.Add(this.btn_gateway_changed);
            this.gbx_freeswitch_gateway.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbx_freeswitch_gateway.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbx_freeswitch_gateway.Location = new System.Drawing.Point(0, 0);
            this.gbx_freeswitch_gateway.Name = "gbx_freeswitch_gateway";
            this.gbx_freeswitch_gateway.Size = new System.Drawing.Size(803, 102);
            this.gbx_freeswitch_gateway.TabIndex = 74;
            this.gbx_freeswitch_gateway.TabStop = false;
            this.gbx_freeswitch_gateway.Text = "Freeswitch Gateway";
            // 
            // uploadSnapshotCheckbox
            // 
            this.uploadSnapshotCheckbox.AutoSize = true;
            this.uploadSnapshotCheckbox.Location = new System.Drawing.Point(313, 56);
            this.uploadSnapshotCheckbox.Name = "uploadSnapshotCheckbox";
            this.uploadSnapshotCheckbox.Size = new System.Drawing.Size(216, 17);
            this.uploadSnapshotCheckbox.TabIndex = 78;
            this.uploadSnapshotCheckbox.Text = "Take Snapshot on Doorbell Press";
            this.uploadSnapshotCheckbox.UseVisualStyleBackColor = true;
            this.uploadSnapshotCheckbox.Visible = false;
            this.uploadSnapshotCheckbox.CheckedChanged += new System.EventHandler(this.uploadSnapshotCheckbox_CheckedChanged);
            // 
            // tbx_gateway_status
            // 
            this.tbx_gateway_status.BackColor = System.Drawing.SystemColors.Window;
            this.tbx_gateway_status.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbx_gateway_status.Location = new System.Drawing.Point(161, 56);
            this.tbx_gateway_status.Name = "tbx_gateway_status";
            this.tbx_gateway_status.ReadOnly = true;
            this.tbx_gateway_status.Size = new System.Drawing.Size(118, 20);
            this.tbx_gateway_status.TabIndex = 77;
            this.tbx_gateway_status.Text = "Offline";
            this.tbx_gateway_status.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbl_freeswitch_gateway_msg
            // 
            this.lbl_freeswitch_gateway_msg.AutoSize = true;
            this.lbl_freeswitch_gateway_msg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_freeswitch_gateway_msg.Location = new System.Drawing.Point(6, 25);
            this.lbl_freeswitch_gateway_msg.Name = "lbl_freeswitch_gateway_msg";
            this.lbl_freeswitch_gateway_msg.Size = new System.Drawing.Size(408, 13);
            this.lbl_freeswitch_gateway_msg.TabIndex = 74;
            this.lbl_freeswitch_gateway_msg.Text = "This button will notify the controller to refresh FreeSwitch gateway (external::" +
    "ia_trunk).";
            this.lbl_freeswitch_gateway_msg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_gateway_changed
            // 
            this.btn_gateway_changed.BackColor = System.Drawing.Color.White;
            this.btn_gateway_changed.Enabled = false;
            this.btn_gateway_changed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_gateway_changed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_gateway_changed.Location = new System.Drawing.Point(9, 52);
            this.btn_gateway_changed.Name = "btn_gateway_changed";
            this.btn_gateway_changed.Size = new System.Drawing.Size(118, 27);
            this.btn_gateway_changed.TabIndex = 59;
            this.btn_gateway_changed.Text = "Refresh Gateway";
            this.btn_gateway_changed.UseVisualStyleBackColor = false;
            this.btn_gateway_changed.Click += new System.EventHandler(this.btn_gateway_changed_Click);
            // 
            // GatewayStatusControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbx_freeswitch_gateway);
            this.Name = "GatewayStatusControl";
            this.Size = new System.Drawing.Size(803, 102);
            this.gbx_freeswitch_gateway.ResumeLayout(false);
            this.gbx_freeswitch_gateway.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

        /// <summary>
        /// If the agent rejects the setting, the box is unchecked. That raises this handler again
        /// to try false, and a second failure stops there because Checked is already false.
        /// </summary>
        private void uploadSnapshotCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.CommunicationAgent.SnapshotUploaderEnabled = this.uploadSnapshotCheckbox.Checked;
            }
            catch
            {
                this.uploadSnapshotCheckbox.Checked = false;
            }
        }
    }
}
