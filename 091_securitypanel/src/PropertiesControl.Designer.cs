using System;
using System.Windows.Forms;
using System.ComponentModel;
using Quasario;
using BrightIdeasSoftware;

namespace securitypanel
{
    /// <summary>
    /// This is the driver's properties control that is displayed along the botton on composer.
    /// </summary>
    partial class PropertiesControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.zonesTab = new System.Windows.Forms.TabPage();
            this.zoneListView = new BrightIdeasSoftware.ObjectListView();
            this.olvColumn11 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn12 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn13 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn14 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn9 = new BrightIdeasSoftware.OLVColumn();
            this.PgmAux = new System.Windows.Forms.TabControl();
            this.partitionsTab = new System.Windows.Forms.TabPage();
            this.partitionsListView = new BrightIdeasSoftware.ObjectListView();
            this.olvColumn5 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn1 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn2 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn6 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn3 = new BrightIdeasSoftware.OLVColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bt_SyncTime = new Quasario.Designer.Controls.ImageButton();
            this.bt_Write = new Quasario.Designer.Controls.ImageButton();
            this.bt_Cancel = new Quasario.Designer.Controls.ImageButton();
            this.bt_Read = new Quasario.Designer.Controls.ImageButton();
            this.bt_Help = new Quasario.Designer.Controls.ImageButton();
            this.zonesTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zoneListView)).BeginInit();
            this.PgmAux.SuspendLayout();
            this.partitionsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.partitionsListView)).BeginInit();
            this.SuspendLayout();
            //
            // zonesTab
            //
            this.zonesTab.Controls.Add(this.zoneListView);
            this.zonesTab.Location = new System.Drawing.Point(4, 22);
            this.zonesTab.Name = "zonesTab";
            this.zonesTab.Padding = new System.Windows.Forms.Padding(3);
            this.zonesTab.Size = new System.Drawing.Size(512, 336);
            this.zonesTab.TabIndex = 1;
            this.zonesTab.Text = "Zones";
            this.zonesTab.ToolTipText = "Manage zones";
            this.zonesTab.UseVisualStyleBackColor = true;
            //
            // zoneListView
            //
            this.zoneListView.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.zoneListView.AllColumns.Add(this.olvColumn11);
            this.zoneListView.AllColumns.Add(this.olvColumn12);
            this.zoneListView.AllColumns.Add(this.olvColumn13);
            this.zoneListView.AllColumns.Add(this.olvColumn14);
            this.zoneListView.AllColumns.Add(this.olvColumn9);
            this.zoneListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.SingleClick;
            this.zoneListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn11,
            this.olvColumn12,
            this.olvColumn13,
            this.olvColumn14,
            this.olvColumn9});
            this.zoneListView.Cursor = System.Windows.Forms.Cursors.Default;
            this.zoneListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zoneListView.FullRowSelect = true;
            this.zoneListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.zoneListView.HideSelection = false;
            this.zoneListView.Location = new System.Drawing.Point(3, 3);
            this.zoneListView.MultiSelect = false;
            this.zoneListView.Name = "zoneListView";
            this.zoneListView.ShowGroups = false;
            this.zoneListView.Size = new System.Drawing.Size(506, 330);
            this.zoneListView.TabIndex = 10;
            this.zoneListView.UseCompatibleStateImageBehavior = false;
            this.zoneListView.UseHotItem = true;
            this.zoneListView.View = System.Windows.Forms.View.Details;
            this.zoneListView.DoubleClick += new System.EventHandler(this.zoneListView_DoubleClick);
            //
            // olvColumn11
            //
            this.olvColumn11.AspectName = "ZoneNumber";
            this.olvColumn11.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.olvColumn11.IsEditable = false;
            this.olvColumn11.IsTileViewColumn = true;
            this.olvColumn11.Text = "#";
            this.olvColumn11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.olvColumn11.ToolTipText = "Zone Number";
            this.olvColumn11.Width = 35;
            //
            // olvColumn12
            //
            this.olvColumn12.AspectName = "ZoneName";
            this.olvColumn12.IsEditable = false;
            this.olvColumn12.IsTileViewColumn = true;
            this.olvColumn12.Text = "Name";
            this.olvColumn12.ToolTipText = "Zone Name";
            this.olvColumn12.Width = 109;
            //
            // olvColumn13
            //
            this.olvColumn13.AspectName = "ZoneTypeString";
            this.olvColumn13.IsEditable = false;
            this.olvColumn13.IsTileViewColumn = true;
            this.olvColumn13.Text = "Type";
            this.olvColumn13.ToolTipText = "Zone Type";
            this.olvColumn13.Width = 140;
            //
            // olvColumn14
            //
            this.olvColumn14.AspectName = "OpenState";
            this.olvColumn14.CheckBoxes = true;
            this.olvColumn14.IsEditable = false;
            this.olvColumn14.IsTileViewColumn = true;
            this.olvColumn14.Text = "State";
            this.olvColumn14.ToolTipText = "Opened or Closed";
            this.olvColumn14.Width = 70;
            //
            // olvColumn9
            //
            this.olvColumn9.AspectName = "CanControl";
            this.olvColumn9.CheckBoxes = true;
            this.olvColumn9.IsEditable = false;
            this.olvColumn9.Text = "Can Control";
            this.olvColumn9.Width = 77;
            //
            // PgmAux
            //
            this.PgmAux.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PgmAux.Controls.Add(this.partitionsTab);
            this.PgmAux.Controls.Add(this.zonesTab);
            this.PgmAux.Location = new System.Drawing.Point(0, 0);
            this.PgmAux.Name = "PgmAux";
            this.PgmAux.Padding = new System.Drawing.Point(3, 3);
            this.PgmAux.SelectedIndex = 0;
            this.PgmAux.Size = new System.Drawing.Size(520, 362);
            this.PgmAux.TabIndex = 1;
            //
            // partitionsTab
            //
            this.partitionsTab.Controls.Add(this.partitionsListView);
            this.partitionsTab.Location = new System.Drawing.Point(4, 22);
            this.partitionsTab.Name = "partitionsTab";
            this.partitionsTab.Padding = new System.Windows.Forms.Padding(3);
            this.partitionsTab.Size = new System.Drawing.Size(512, 336);
            this.partitionsTab.TabIndex = 0;
            this.partitionsTab.Text = "Partitions";
            this.partitionsTab.UseVisualStyleBackColor = true;
            //
            // partitionsListView
            //
            this.partitionsListView.AllColumns.Add(this.olvColumn5);
            this.partitionsListView.AllColumns.Add(this.olvColumn1);
            this.partitionsListView.AllColumns.Add(this.olvColumn2);
            this.partitionsListView.AllColumns.Add(this.olvColumn6);
            this.partitionsListView.AllColumns.Add(this.olvColumn3);
            this.partitionsListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.SingleClick;
            this.partitionsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn5,
            this.olvColumn1,
            this.olvColumn2,
            this.olvColumn6,
            this.olvColumn3});
            this.partitionsListView.Cursor = System.Windows.Forms.Cursors.Default;
            this.partitionsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.partitionsListView.FullRowSelect = true;
            this.partitionsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.partitionsListView.Location = new System.Drawing.Point(3, 3);
            this.partitionsListView.MultiSelect = false;
            this.partitionsListView.Name = "partitionsListView";
            this.partitionsListView.ShowGroups = false;
            this.partitionsListView.Size = new System.Drawing.Size(506, 330);
            this.partitionsListView.TabIndex = 9;
            this.partitionsListView.UseCompatibleStateImageBehavior = false;
            this.partitionsListView.UseHotItem = true;
            this.partitionsListView.UseTranslucentHotItem = true;
            this.partitionsListView.View = System.Windows.Forms.View.Details;
            this.partitionsListView.DoubleClick += new System.EventHandler(this.partitionsListView_DoubleClick);
            //
            // olvColumn5
            //
            this.olvColumn5.AspectName = "Id";
            this.olvColumn5.IsEditable = false;
            this.olvColumn5.Text = "#";
            this.olvColumn5.Width = 23;
            //
            // olvColumn1
            //
            this.olvColumn1.AspectName = "Name";
            this.olvColumn1.IsEditable = false;
            this.olvColumn1.IsTileViewColumn = true;
            this.olvColumn1.Text = "Partition Name";
            this.olvColumn1.Width = 142;
            //
            // olvColumn2
            //
            this.olvColumn2.AspectName = "CurrentState";
            this.olvColumn2.IsEditable = false;
            this.olvColumn2.Text = "Partition State";
            this.olvColumn2.Width = 186;
            //
            // olvColumn6
            //
            this.olvColumn6.AspectName = "IsEnabled";
            this.olvColumn6.DisplayIndex = 4;
            this.olvColumn6.IsEditable = false;
            this.olvColumn6.Text = "Enabled";
            this.olvColumn6.Width = 56;
            //
            // olvColumn3
            //
            this.olvColumn3.AspectName = "StateType";
            this.olvColumn3.DisplayIndex = 3;
            this.olvColumn3.IsEditable = false;
            this.olvColumn3.Text = "Arm Type";
            this.olvColumn3.Width = 73;
            //
            // bt_SyncTime
            //
            this.bt_SyncTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_SyncTime.BackColor = System.Drawing.Color.Transparent;
            this.bt_SyncTime.DisabledImage = global::securitypanel.Properties.Resources.cmp_sec_time_16_ds;
            this.bt_SyncTime.HotImage = global::securitypanel.Properties.Resources.cmp_sec_time_16_or;
            this.bt_SyncTime.Location = new System.Drawing.Point(436, 2);
            this.bt_SyncTime.Name = "bt_SyncTime";
            this.bt_SyncTime.NormalImage = global::securitypanel.Properties.Resources.cmp_sec_time_16;
            this.bt_SyncTime.PressedImage = global::securitypanel.Properties.Resources.cmp_sec_time_16_or1;
            this.bt_SyncTime.Size = new System.Drawing.Size(16, 16);
            this.bt_SyncTime.TabIndex = 13;
            this.toolTip1.SetToolTip(this.bt_SyncTime, "Synchronize panel clock");
            this.bt_SyncTime.UseVisualStyleBackColor = false;
            this.bt_SyncTime.Click += new System.EventHandler(this.bt_SyncTime_Click);
            //
            // bt_Write
            //
            this.bt_Write.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_Write.BackColor = System.Drawing.Color.Transparent;
            this.bt_Write.DisabledImage = global::securitypanel.Properties.Resources.cmp_sec_upload_16_ds;
            this.bt_Write.HotImage = global::securitypanel.Properties.Resources.cmp_sec_upload_16_or;
            this.bt_Write.Location = new System.Drawing.Point(336, 2);
            this.bt_Write.Name = "bt_Write";
            this.bt_Write.NormalImage = global::securitypanel.Properties.Resources.cmp_sec_upload_16;
            this.bt_Write.PressedImage = global::securitypanel.Properties.Resources.cmp_sec_upload_16_or;
            this.bt_Write.Size = new System.Drawing.Size(16, 16);
            this.bt_Write.TabIndex = 14;
            this.toolTip1.SetToolTip(this.bt_Write, "Write to panel");
            this.bt_Write.UseVisualStyleBackColor = false;
            this.bt_Write.Visible = false;
            this.bt_Write.Click += new System.EventHandler(this.bt_Save_Click);
            //
            // bt_Cancel
            //
            this.bt_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_Cancel.BackColor = System.Drawing.Color.Transparent;
            this.bt_Cancel.DisabledImage = global::securitypanel.Properties.Resources.cmp_sec_cancel_16_ds;
            this.bt_Cancel.HotImage = global::securitypanel.Properties.Resources.cmp_sec_cancel_16_or;
            this.bt_Cancel.Location = new System.Drawing.Point(406, 2);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.NormalImage = global::securitypanel.Properties.Resources.cmp_sec_cancel_16;
            this.bt_Cancel.PressedImage = global::securitypanel.Properties.Resources.cmp_sec_cancel_16_or;
            this.bt_Cancel.Size = new System.Drawing.Size(16, 16);
            this.bt_Cancel.TabIndex = 15;
            this.toolTip1.SetToolTip(this.bt_Cancel, "Cancel changes");
            this.bt_Cancel.UseVisualStyleBackColor = false;
            this.bt_Cancel.Visible = false;
            this.bt_Cancel.Click += new System.EventHandler(this.bt_Cancel_Click);
            //
            // bt_Read
            //
            this.bt_Read.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_Read.BackColor = System.Drawing.Color.Transparent;
            this.bt_Read.DisabledImage = global::securitypanel.Properties.Resources.cmp_sec_download_16_ds;
            this.bt_Read.HotImage = global::securitypanel.Properties.Resources.cmp_sec_download_16_or;
            this.bt_Read.Location = new System.Drawing.Point(466, 2);
            this.bt_Read.Name = "bt_Read";
            this.bt_Read.NormalImage = global::securitypanel.Properties.Resources.cmp_sec_download_16;
            this.bt_Read.PressedImage = global::securitypanel.Properties.Resources.cmp_sec_download_16_or;
            this.bt_Read.Size = new System.Drawing.Size(16, 16);
            this.bt_Read.TabIndex = 16;
            this.toolTip1.SetToolTip(this.bt_Read, "Read from panel");
            this.bt_Read.UseVisualStyleBackColor = false;
            this.bt_Read.Click += new System.EventHandler(this.bt_Read_Click);
            //
            // bt_Help
            //
            this.bt_Help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_Help.BackColor = System.Drawing.Color.Transparent;
            this.bt_Help.DisabledImage = null;
            this.bt_Help.HotImage = global::securitypanel.Properties.Resources.cmp_sec_help_16_or;
            this.bt_Help.Location = new System.Drawing.Point(496, 2);
            this.bt_Help.Name = "bt_Help";
            this.bt_Help.NormalImage = global::securitypanel.Properties.Resources.cmp_sec_help_16;
            this.bt_Help.PressedImage = global::securitypanel.Properties.Resources.cmp_sec_help_16_or;
            this.bt_Help.Size = new System.Drawing.Size(16, 16);
            this.bt_Help.TabIndex = 17;
            this.toolTip1.SetToolTip(this.bt_Help, "Show help");
            this.bt_Help.UseVisualStyleBackColor = false;
            this.bt_Help.Click += new System.EventHandler(this.bt_Help_Click);
            //
            // PropertiesControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bt_SyncTime);
            this.Controls.Add(this.bt_Write);
            this.Controls.Add(this.bt_Cancel);
            this.Controls.Add(this.bt_Read);
            this.Controls.Add(this.bt_Help);
            this.Controls.Add(this.PgmAux);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(523, 365);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.zonesTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.zoneListView)).EndInit();
            this.PgmAux.ResumeLayout(false);
            this.partitionsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.partitionsListView)).EndInit();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.TabPage zonesTab;
        private System.Windows.Forms.TabControl PgmAux;
        private System.Windows.Forms.TabPage partitionsTab;
        private ObjectListView partitionsListView;
        private OLVColumn olvColumn1;
        private OLVColumn olvColumn2;
        private OLVColumn olvColumn3;
        private ObjectListView zoneListView;
        private OLVColumn olvColumn11;
        private OLVColumn olvColumn12;
        private OLVColumn olvColumn13;
        private OLVColumn olvColumn5;
        private Quasario.Designer.Controls.ImageButton bt_SyncTime;
        private System.Windows.Forms.ToolTip toolTip1;
        private Quasario.Designer.Controls.ImageButton bt_Write;
        private Quasario.Designer.Controls.ImageButton bt_Read;
        private Quasario.Designer.Controls.ImageButton bt_Cancel;
        private Quasario.Designer.Controls.ImageButton bt_Help;
        private OLVColumn olvColumn14;
        private OLVColumn olvColumn6;
        private OLVColumn olvColumn9;
        #endregion
    }
}
