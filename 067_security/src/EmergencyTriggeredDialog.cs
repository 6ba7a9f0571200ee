/*
 * Shows a read-only notice with the triggered emergency type in large red text, and closes when OK
 * is pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client.Settings;

namespace security
{
	public class EmergencyTriggeredDialog : SizeManagedForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox tb_EmergencyTriggered;
		private System.Windows.Forms.TextBox tb_EmergencyType;
		private System.Windows.Forms.Button bt_OK;

		public EmergencyTriggeredDialog(string EmergencyTypeString)
		{
			InitializeComponent();
			// This overwrites the placeholder text set in InitializeComponent, so it must come
			// after that call.
			tb_EmergencyType.Text = EmergencyTypeString;
		}

		private void bt_OK_Click(object sender, EventArgs e)
		{
			this.Close();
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
			this.tb_EmergencyTriggered = new System.Windows.Forms.TextBox();
			this.tb_EmergencyType = new System.Windows.Forms.TextBox();
			this.bt_OK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// tb_EmergencyTriggered
			//
			this.tb_EmergencyTriggered.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tb_EmergencyTriggered.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tb_EmergencyTriggered.Location = new System.Drawing.Point(13, 28);
			this.tb_EmergencyTriggered.Name = "tb_EmergencyTriggered";
			this.tb_EmergencyTriggered.ReadOnly = true;
			this.tb_EmergencyTriggered.Size = new System.Drawing.Size(359, 33);
			this.tb_EmergencyTriggered.TabIndex = 0;
			this.tb_EmergencyTriggered.Text = "Emergency Triggered!";
			this.tb_EmergencyTriggered.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// tb_EmergencyType
			//
			this.tb_EmergencyType.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tb_EmergencyType.Font = new System.Drawing.Font(@"Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tb_EmergencyType.ForeColor = System.Drawing.Color.Red;
			this.tb_EmergencyType.Location = new System.Drawing.Point(6, 89);
			this.tb_EmergencyType.Name = "tb_EmergencyType";
			this.tb_EmergencyType.ReadOnly = true;
			this.tb_EmergencyType.Size = new System.Drawing.Size(366, 55);
			this.tb_EmergencyType.TabIndex = 1;
			this.tb_EmergencyType.Text = "Medical";
			this.tb_EmergencyType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// bt_OK
			//
			this.bt_OK.Location = new System.Drawing.Point(296, 164);
			this.bt_OK.Name = "bt_OK";
			this.bt_OK.Size = new System.Drawing.Size(75, 23);
			this.bt_OK.TabIndex = 2;
			this.bt_OK.Text = "OK";
			this.bt_OK.UseVisualStyleBackColor = true;
			this.bt_OK.Click += new System.EventHandler(this.bt_OK_Click);
			//
			// EmergencyTriggeredDialog
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(384, 199);
			this.Controls.Add(this.bt_OK);
			this.Controls.Add(this.tb_EmergencyType);
			this.Controls.Add(this.tb_EmergencyTriggered);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EmergencyTriggeredDialog";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
