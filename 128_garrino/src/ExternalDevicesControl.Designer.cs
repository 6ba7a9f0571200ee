using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace garrino
{
    partial class ExternalDevicesControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxExternalDevices;
        private System.Windows.Forms.Button btn_add_mobile;
        private System.Windows.Forms.Button btn_edit_external;
        private System.Windows.Forms.Button btn_delete_external;
        private System.Windows.Forms.Button btn_add_external;
        private ListView lstvw_external;
        private ColumnHeader col_caller_id;
        private ColumnHeader col_sip_aor;
        private ColumnHeader col_use_camera;
        private ColumnHeader col_cam_name;
        private ColumnHeader col_cam_devid;
        private ColumnHeader col_cam_proxyid;
        private ColumnHeader col_is_doorstation;
        private ColumnHeader col_btn1_enabled;
        private ColumnHeader col_btn1_title;
        private ColumnHeader col_btn2_enabled;
        private ColumnHeader col_btn2_title;
        private ColumnHeader col_exclude_from_nav;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxExternalDevices = new System.Windows.Forms.GroupBox();
            this.btn_add_mobile = new System.Windows.Forms.Button();
            this.btn_edit_external = new System.Windows.Forms.Button();
            this.btn_delete_external = new System.Windows.Forms.Button();
            this.btn_add_external = new System.Windows.Forms.Button();
            this.lstvw_external = new System.Windows.Forms.ListView();
            this.col_caller_id = new System.Windows.Forms.ColumnHeader();
            this.col_sip_aor = new System.Windows.Forms.ColumnHeader();
            this.col_use_camera = new System.Windows.Forms.ColumnHeader();
            this.col_cam_name = new System.Windows.Forms.ColumnHeader();
            this.col_cam_devid = new System.Windows.Forms.ColumnHeader();
            this.col_cam_proxyid = new System.Windows.Forms.ColumnHeader();
            this.col_is_doorstation = new System.Windows.Forms.ColumnHeader();
            this.col_btn1_enabled = new System.Windows.Forms.ColumnHeader();
            this.col_btn1_title = new System.Windows.Forms.ColumnHeader();
            this.col_btn2_enabled = new System.Windows.Forms.ColumnHeader();
            this.col_btn2_title = new System.Windows.Forms.ColumnHeader();
            this.col_exclude_from_nav = new System.Windows.Forms.ColumnHeader();
            this.groupBoxExternalDevices.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxExternalDevices
            // 
            this.groupBoxExternalDevices.Controls.Add(this.btn_add_mobile);
            this.groupBoxExternalDevices.Controls.Add(this.btn_edit_external);
            this.groupBoxExternalDevices.Controls.Add(this.btn_delete_external);
            this.groupBoxExternalDevices.Controls.Add(this.btn_add_external);
            this.groupBoxExternalDevices.Controls.Add(this.lstvw_external);
            this.groupBoxExternalDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxExternalDevices.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxExternalDevices.Location = new System.Drawing.Point(0, 0);
            this.groupBoxExternalDevices.Name = "groupBoxExternalDevices";
            this.groupBoxExternalDevices.Size = new System.Drawing.Size(514, 138);
            this.groupBoxExternalDevices.TabIndex = 75;
            this.groupBoxExternalDevices.TabStop = false;
            this.groupBoxExternalDevices.Text = "External Devices";
            // 
            // btn_add_mobile
            // 
            this.btn_add_mobile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_add_mobile.BackColor = System.Drawing.Color.White;
            this.btn_add_mobile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_add_mobile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_add_mobile.Location = new System.Drawing.Point(381, 19);
            this.btn_add_mobile.Name = "btn_add_mobile";
            this.btn_add_mobile.Size = new System.Drawing.Size(118, 27);
            this.btn_add_mobile.TabIndex = 50;
            this.btn_add_mobile.Text = "Add Mobile";
            this.btn_add_mobile.UseVisualStyleBackColor = false;
            this.btn_add_mobile.Click += new System.EventHandler(this.btn_add_mobile_Click);
            // 
            // btn_edit_external
            // 
            this.btn_edit_external.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_edit_external.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_edit_external.Location = new System.Drawing.Point(133, 19);
            this.btn_edit_external.Name = "btn_edit_external";
            this.btn_edit_external.Size = new System.Drawing.Size(118, 27);
            this.btn_edit_external.TabIndex = 51;
            this.btn_edit_external.Text = "Edit Device";
            this.btn_edit_external.Click += new System.EventHandler(this.btn_edit_external_Click);
            // 
            // btn_delete_external
            // 
            this.btn_delete_external.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_delete_external.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_delete_external.Location = new System.Drawing.Point(257, 19);
            this.btn_delete_external.Name = "btn_delete_external";
            this.btn_delete_external.Size = new System.Drawing.Size(118, 27);
            this.btn_delete_external.TabIndex = 52;
            this.btn_delete_external.Text = "Delete Device";
            this.btn_delete_external.Click += new System.EventHandler(this.btn_delete_external_Click);
            // 
            // btn_add_external
            // 
            this.btn_add_external.BackColor = System.Drawing.Color.White;
            this.btn_add_external.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_add_external.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_add_external.Location = new System.Drawing.Point(9, 19);
            this.btn_add_external.Name = "btn_add_external";
            this.btn_add_external.Size = new System.Drawing.Size(118, 27);
            this.btn_add_external.TabIndex = 47;
            this.btn_add_external.Text = "Add Device";
            this.btn_add_external.UseVisualStyleBackColor = false;
            this.btn_add_external.Click += new System.EventHandler(this.btn_add_external_Click);
            // 
            // lstvw_external
            // 
            this.lstvw_external.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstvw_external.AutoArrange = false;
            this.lstvw_external.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_caller_id,
            this.col_sip_aor,
            this.col_use_camera,
            this.col_cam_name,
            this.col_cam_devid,
            this.col_cam_proxyid,
            this.col_is_doorstation,
            this.col_btn1_enabled,
            this.col_btn1_title,
            this.col_btn2_enabled,
            this.col_btn2_title,
            this.col_exclude_from_nav});
            this.lstvw_external.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstvw_external.FullRowSelect = true;
            this.lstvw_external.GridLines = true;
            this.lstvw_external.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstvw_external.HideSelection = false;
            this.lstvw_external.Location = new System.Drawing.Point(9, 52);
            this.lstvw_external.MultiSelect = false;
            this.lstvw_external.Name = "lstvw_external";
            this.lstvw_external.Size = new System.Drawing.Size(490, 83);
            this.lstvw_external.TabIndex = 53;
            this.lstvw_external.UseCompatibleStateImageBehavior = false;
            this.lstvw_external.View = System.Windows.Forms.View.Details;
            // 
            // col_caller_id
            // 
            this.col_caller_id.Text = "Caller ID";
            this.col_caller_id.Width = 55;
            // 
            // col_sip_aor
            // 
            this.col_sip_aor.Text = "SIP AOR";
            this.col_sip_aor.Width = 115;
            // 
            // col_use_camera
            // 
            this.col_use_camera.Text = "Alt Camera";
            this.col_use_camera.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.col_use_camera.Width = 75;
            // 
            // col_cam_name
            // 
            this.col_cam_name.Text = "Camera Name";
            this.col_cam_name.Width = 115;
            // 
            // col_cam_devid
            // 
            this.col_cam_devid.Text = "Dev ID";
            this.col_cam_devid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.col_cam_devid.Width = 55;
            // 
            // col_cam_proxyid
            // 
            this.col_cam_proxyid.Text = "Proxy ID";
            this.col_cam_proxyid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.col_cam_proxyid.Width = 55;
            // 
            // col_is_doorstation
            // 
            this.col_is_doorstation.Text = "Doorstation";
            this.col_is_doorstation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.col_is_doorstation.Width = 75;
            // 
            // col_btn1_enabled
            // 
            this.col_btn1_enabled.Text = "Button1";
            this.col_btn1_enabled.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.col_btn1_enabled.Width = 50;
            // 
            // col_btn1_title
            // 
            this.col_btn1_title.Text = "Button1 Title";
            this.col_btn1_title.Width = 115;
            // 
            // col_btn2_enabled
            // 
            this.col_btn2_enabled.Text = "Button2";
            this.col_btn2_enabled.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.col_btn2_enabled.Width = 50;
            // 
            // col_btn2_title
            // 
            this.col_btn2_title.Text = "Button2 Title";
            this.col_btn2_title.Width = 115;
            // 
            // col_exclude_from_nav
            // 
            this.col_exclude_from_nav.Text = "Exclude";
            this.col_exclude_from_nav.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.col_exclude_from_nav.Width = 50;
            // 
            // ExternalDevicesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxExternalDevices);
            this.Name = "ExternalDevicesControl";
            this.Size = new System.Drawing.Size(514, 138);
            this.groupBoxExternalDevices.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
