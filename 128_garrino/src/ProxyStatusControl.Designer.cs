namespace garrino
{
    partial class ProxyStatusControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbx_proxy_server = new System.Windows.Forms.GroupBox();
            this.tbx_proxy_type = new System.Windows.Forms.TextBox();
            this.btn_select_proxy = new System.Windows.Forms.Button();
            this.lbl_proxy_ctlr_ipaddr = new System.Windows.Forms.Label();
            this.lbl_selected_proxy = new System.Windows.Forms.Label();
            this.tbx_proxy_ctlr_ipaddr = new System.Windows.Forms.TextBox();
            this.tbx_proxy_ctlr_name = new System.Windows.Forms.TextBox();
            this.lbl_proxy_ctlr_devid = new System.Windows.Forms.Label();
            this.tbx_proxy_ctlr_prxid = new System.Windows.Forms.TextBox();
            this.lbl_proxy_ctlr_prxid = new System.Windows.Forms.Label();
            this.tbx_proxy_ctlr_devid = new System.Windows.Forms.TextBox();
            this.lbl_proxy_ctlr_name = new System.Windows.Forms.Label();
            this.gbx_proxy_server.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbx_proxy_server
            // 
            this.gbx_proxy_server.Controls.Add( this.tbx_proxy_type );
            this.gbx_proxy_server.Controls.Add( this.btn_select_proxy );
            this.gbx_proxy_server.Controls.Add( this.lbl_proxy_ctlr_ipaddr );
            this.gbx_proxy_server.Controls.Add( this.lbl_selected_proxy );
            this.gbx_proxy_server.Controls.Add( this.tbx_proxy_ctlr_ipaddr );
            this.gbx_proxy_server.Controls.Add( this.tbx_proxy_ctlr_name );
            this.gbx_proxy_server.Controls.Add( this.lbl_proxy_ctlr_devid );
            this.gbx_proxy_server.Controls.Add( this.tbx_proxy_ctlr_prxid );
            this.gbx_proxy_server.Controls.Add( this.lbl_proxy_ctlr_prxid );
            this.gbx_proxy_server.Controls.Add( this.tbx_proxy_ctlr_devid );
            this.gbx_proxy_server.Controls.Add( this.lbl_proxy_ctlr_name );
            this.gbx_proxy_server.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbx_proxy_server.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.gbx_proxy_server.Location = new System.Drawing.Point( 0, 0 );
            this.gbx_proxy_server.Name = "gbx_proxy_server";
            this.gbx_proxy_server.Size = new System.Drawing.Size( 604, 90 );
            this.gbx_proxy_server.TabIndex = 72;
            this.gbx_proxy_server.TabStop = false;
            this.gbx_proxy_server.Text = "Proxy Server";
            // 
            // tbx_proxy_type
            // 
            this.tbx_proxy_type.BackColor = System.Drawing.SystemColors.Window;
            this.tbx_proxy_type.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbx_proxy_type.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.tbx_proxy_type.Location = new System.Drawing.Point( 92, 22 );
            this.tbx_proxy_type.Name = "tbx_proxy_type";
            this.tbx_proxy_type.ReadOnly = true;
            this.tbx_proxy_type.Size = new System.Drawing.Size( 121, 20 );
            this.tbx_proxy_type.TabIndex = 61;
            this.tbx_proxy_type.Text = "FreeSwitch";
            this.tbx_proxy_type.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btn_select_proxy
            // 
            this.btn_select_proxy.BackColor = System.Drawing.Color.White;
            this.btn_select_proxy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_select_proxy.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.btn_select_proxy.Location = new System.Drawing.Point( 470, 18 );
            this.btn_select_proxy.Name = "btn_select_proxy";
            this.btn_select_proxy.Size = new System.Drawing.Size( 118, 27 );
            this.btn_select_proxy.TabIndex = 60;
            this.btn_select_proxy.Text = "Change Proxy";
            this.btn_select_proxy.UseVisualStyleBackColor = false;
            this.btn_select_proxy.Click += new System.EventHandler( this.btn_select_proxy_Click );
            // 
            // lbl_proxy_ctlr_ipaddr
            // 
            this.lbl_proxy_ctlr_ipaddr.AutoSize = true;
            this.lbl_proxy_ctlr_ipaddr.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lbl_proxy_ctlr_ipaddr.Location = new System.Drawing.Point( 240, 25 );
            this.lbl_proxy_ctlr_ipaddr.Name = "lbl_proxy_ctlr_ipaddr";
            this.lbl_proxy_ctlr_ipaddr.Size = new System.Drawing.Size( 61, 13 );
            this.lbl_proxy_ctlr_ipaddr.TabIndex = 70;
            this.lbl_proxy_ctlr_ipaddr.Text = "IP Address:";
            this.lbl_proxy_ctlr_ipaddr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_selected_proxy
            // 
            this.lbl_selected_proxy.AutoSize = true;
            this.lbl_selected_proxy.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lbl_selected_proxy.Location = new System.Drawing.Point( 6, 25 );
            this.lbl_selected_proxy.Name = "lbl_selected_proxy";
            this.lbl_selected_proxy.Size = new System.Drawing.Size( 68, 13 );
            this.lbl_selected_proxy.TabIndex = 62;
            this.lbl_selected_proxy.Text = "Server Type:";
            this.lbl_selected_proxy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbx_proxy_ctlr_ipaddr
            // 
            this.tbx_proxy_ctlr_ipaddr.BackColor = System.Drawing.SystemColors.Window;
            this.tbx_proxy_ctlr_ipaddr.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbx_proxy_ctlr_ipaddr.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.tbx_proxy_ctlr_ipaddr.Location = new System.Drawing.Point( 318, 22 );
            this.tbx_proxy_ctlr_ipaddr.Name = "tbx_proxy_ctlr_ipaddr";
            this.tbx_proxy_ctlr_ipaddr.ReadOnly = true;
            this.tbx_proxy_ctlr_ipaddr.Size = new System.Drawing.Size( 120, 20 );
            this.tbx_proxy_ctlr_ipaddr.TabIndex = 69;
            this.tbx_proxy_ctlr_ipaddr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbx_proxy_ctlr_name
            // 
            this.tbx_proxy_ctlr_name.BackColor = System.Drawing.SystemColors.Window;
            this.tbx_proxy_ctlr_name.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbx_proxy_ctlr_name.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.tbx_proxy_ctlr_name.Location = new System.Drawing.Point( 113, 57 );
            this.tbx_proxy_ctlr_name.Name = "tbx_proxy_ctlr_name";
            this.tbx_proxy_ctlr_name.ReadOnly = true;
            this.tbx_proxy_ctlr_name.Size = new System.Drawing.Size( 150, 20 );
            this.tbx_proxy_ctlr_name.TabIndex = 63;
            this.tbx_proxy_ctlr_name.Text = "TBD";
            this.tbx_proxy_ctlr_name.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbl_proxy_ctlr_devid
            // 
            this.lbl_proxy_ctlr_devid.AutoSize = true;
            this.lbl_proxy_ctlr_devid.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lbl_proxy_ctlr_devid.Location = new System.Drawing.Point( 280, 60 );
            this.lbl_proxy_ctlr_devid.Name = "lbl_proxy_ctlr_devid";
            this.lbl_proxy_ctlr_devid.Size = new System.Drawing.Size( 58, 13 );
            this.lbl_proxy_ctlr_devid.TabIndex = 68;
            this.lbl_proxy_ctlr_devid.Text = "Device ID:";
            this.lbl_proxy_ctlr_devid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbx_proxy_ctlr_prxid
            // 
            this.tbx_proxy_ctlr_prxid.BackColor = System.Drawing.SystemColors.Window;
            this.tbx_proxy_ctlr_prxid.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbx_proxy_ctlr_prxid.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.tbx_proxy_ctlr_prxid.Location = new System.Drawing.Point( 508, 57 );
            this.tbx_proxy_ctlr_prxid.Name = "tbx_proxy_ctlr_prxid";
            this.tbx_proxy_ctlr_prxid.ReadOnly = true;
            this.tbx_proxy_ctlr_prxid.Size = new System.Drawing.Size( 80, 20 );
            this.tbx_proxy_ctlr_prxid.TabIndex = 64;
            this.tbx_proxy_ctlr_prxid.Text = "TBD";
            this.tbx_proxy_ctlr_prxid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbl_proxy_ctlr_prxid
            // 
            this.lbl_proxy_ctlr_prxid.AutoSize = true;
            this.lbl_proxy_ctlr_prxid.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lbl_proxy_ctlr_prxid.Location = new System.Drawing.Point( 445, 60 );
            this.lbl_proxy_ctlr_prxid.Name = "lbl_proxy_ctlr_prxid";
            this.lbl_proxy_ctlr_prxid.Size = new System.Drawing.Size( 50, 13 );
            this.lbl_proxy_ctlr_prxid.TabIndex = 67;
            this.lbl_proxy_ctlr_prxid.Text = "Proxy ID:";
            this.lbl_proxy_ctlr_prxid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbx_proxy_ctlr_devid
            // 
            this.tbx_proxy_ctlr_devid.BackColor = System.Drawing.SystemColors.Window;
            this.tbx_proxy_ctlr_devid.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbx_proxy_ctlr_devid.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.tbx_proxy_ctlr_devid.Location = new System.Drawing.Point( 352, 57 );
            this.tbx_proxy_ctlr_devid.Name = "tbx_proxy_ctlr_devid";
            this.tbx_proxy_ctlr_devid.ReadOnly = true;
            this.tbx_proxy_ctlr_devid.Size = new System.Drawing.Size( 80, 20 );
            this.tbx_proxy_ctlr_devid.TabIndex = 65;
            this.tbx_proxy_ctlr_devid.Text = "TBD";
            this.tbx_proxy_ctlr_devid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbl_proxy_ctlr_name
            // 
            this.lbl_proxy_ctlr_name.AutoSize = true;
            this.lbl_proxy_ctlr_name.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lbl_proxy_ctlr_name.Location = new System.Drawing.Point( 6, 60 );
            this.lbl_proxy_ctlr_name.Name = "lbl_proxy_ctlr_name";
            this.lbl_proxy_ctlr_name.Size = new System.Drawing.Size( 85, 13 );
            this.lbl_proxy_ctlr_name.TabIndex = 66;
            this.lbl_proxy_ctlr_name.Text = "Controller Name:";
            this.lbl_proxy_ctlr_name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ProxyStatusControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.gbx_proxy_server );
            this.Name = "ProxyStatusControl";
            this.Size = new System.Drawing.Size( 604, 90 );
            this.gbx_proxy_server.ResumeLayout( false );
            this.gbx_proxy_server.PerformLayout();
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.GroupBox gbx_proxy_server;
        private System.Windows.Forms.TextBox tbx_proxy_type;
        private System.Windows.Forms.Button btn_select_proxy;
        private System.Windows.Forms.Label lbl_proxy_ctlr_ipaddr;
        private System.Windows.Forms.Label lbl_selected_proxy;
        private System.Windows.Forms.TextBox tbx_proxy_ctlr_ipaddr;
        private System.Windows.Forms.TextBox tbx_proxy_ctlr_name;
        private System.Windows.Forms.Label lbl_proxy_ctlr_devid;
        private System.Windows.Forms.TextBox tbx_proxy_ctlr_prxid;
        private System.Windows.Forms.Label lbl_proxy_ctlr_prxid;
        private System.Windows.Forms.TextBox tbx_proxy_ctlr_devid;
        private System.Windows.Forms.Label lbl_proxy_ctlr_name;
    }
}
