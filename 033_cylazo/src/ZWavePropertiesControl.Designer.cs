namespace cylazo
{
    partial class ZWavePropertiesControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    zagent.ZWaveControllersChanged -= zagent_ZWaveControllersChanged;
                    zagent.ZWaveFirmwareUpdatePercentCompleteChanged -= Zagent_ZWaveFirmwareUpdatePercentCompleteChanged;

                    zagent.ZwaveBackupRestorePercentComplete -= Zagent_ZwaveBackupRestorePercentComplete;
                    zagent.ZWaveRestoreFoundNVM -= Zagent_ZWaveRestoreFoundNVM;
                    zagent.ZWaveResetDefaultsEvent -= Zagent_ZWaveResetDefaultsEvent;
                    zagent.ZWaveSelectControllerEvent -= Zagent_ZWaveSelectControllerEvent;
                }
                catch
                {
                }

                if (components != null)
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
            this.zwavecontrollersListView = new BrightIdeasSoftware.ObjectListView();
            this.controllerColumn = new BrightIdeasSoftware.OLVColumn();
            this.controllerselectedColumn = new BrightIdeasSoftware.OLVColumn();
            this.controllerstatusColumn = new BrightIdeasSoftware.OLVColumn();
            this.homeidColumn = new BrightIdeasSoftware.OLVColumn();
            this.nodeidColumn = new BrightIdeasSoftware.OLVColumn();
            this.sucColumn = new BrightIdeasSoftware.OLVColumn();
            this.roleColumn = new BrightIdeasSoftware.OLVColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.sendNodeInfo = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.resetDefaults = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.zwavecontrollersListView)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // zwavecontrollersListView
            // 
            this.zwavecontrollersListView.AllColumns.Add(this.controllerColumn);
            this.zwavecontrollersListView.AllColumns.Add(this.controllerselectedColumn);
            this.zwavecontrollersListView.AllColumns.Add(this.controllerstatusColumn);
            this.zwavecontrollersListView.AllColumns.Add(this.homeidColumn);
            this.zwavecontrollersListView.AllColumns.Add(this.nodeidColumn);
            this.zwavecontrollersListView.AllColumns.Add(this.sucColumn);
            this.zwavecontrollersListView.AllColumns.Add(this.roleColumn);
            this.zwavecontrollersListView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.zwavecontrollersListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.SingleClick;
            this.zwavecontrollersListView.CellEditUseWholeCell = false;
            this.zwavecontrollersListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.controllerColumn,
            this.controllerselectedColumn,
            this.controllerstatusColumn,
            this.homeidColumn,
            this.nodeidColumn,
            this.sucColumn,
            this.roleColumn});
            this.zwavecontrollersListView.Cursor = System.Windows.Forms.Cursors.Default;
            this.zwavecontrollersListView.EmptyListMsg = "";
            this.zwavecontrollersListView.EmptyListMsgFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zwavecontrollersListView.FullRowSelect = true;
            this.zwavecontrollersListView.HasCollapsibleGroups = false;
            this.zwavecontrollersListView.HideSelection = false;
            this.zwavecontrollersListView.Location = new System.Drawing.Point(15, 15);
            this.zwavecontrollersListView.MultiSelect = false;
            this.zwavecontrollersListView.Name = "zwavecontrollersListView";
            this.zwavecontrollersListView.SelectAllOnControlA = false;
            this.zwavecontrollersListView.SelectColumnsMenuStaysOpen = false;
            this.zwavecontrollersListView.SelectColumnsOnRightClick = false;
            this.zwavecontrollersListView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this.zwavecontrollersListView.ShowFilterMenuOnRightClick = false;
            this.zwavecontrollersListView.ShowGroups = false;
            this.zwavecontrollersListView.ShowImagesOnSubItems = true;
            this.zwavecontrollersListView.Size = new System.Drawing.Size(558, 204);
            this.zwavecontrollersListView.TabIndex = 3;
            this.zwavecontrollersListView.UseCompatibleStateImageBehavior = false;
            this.zwavecontrollersListView.UseSubItemCheckBoxes = true;
            this.zwavecontrollersListView.View = System.Windows.Forms.View.Details;
            this.zwavecontrollersListView.SubItemChecking += new System.EventHandler<BrightIdeasSoftware.SubItemCheckingEventArgs>(this.zwavecontrollersListView_SubItemChecking);
            // 
            // controllerColumn
            // 
            this.controllerColumn.Groupable = false;
            this.controllerColumn.Hideable = false;
            this.controllerColumn.IsEditable = false;
            this.controllerColumn.Searchable = false;
            this.controllerColumn.Text = "Controller";
            this.controllerColumn.Width = 294;
            // 
            // controllerselectedColumn
            // 
            this.controllerselectedColumn.AspectName = "Selected";
            this.controllerselectedColumn.CheckBoxes = true;
            this.controllerselectedColumn.Groupable = false;
            this.controllerselectedColumn.HeaderCheckBoxDisabled = true;
            this.controllerselectedColumn.HeaderCheckBoxUpdatesRowCheckBoxes = false;
            this.controllerselectedColumn.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.controllerselectedColumn.Hideable = false;
            this.controllerselectedColumn.Searchable = false;
            this.controllerselectedColumn.Text = "Z-Wave Enabled";
            this.controllerselectedColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.controllerselectedColumn.UseFiltering = false;
            this.controllerselectedColumn.Width = 125;
            // 
            // controllerstatusColumn
            // 
            this.controllerstatusColumn.Groupable = false;
            this.controllerstatusColumn.Hideable = false;
            this.controllerstatusColumn.IsEditable = false;
            this.controllerstatusColumn.Text = "Status";
            this.controllerstatusColumn.Width = 100;
            // 
            // homeidColumn
            // 
            this.homeidColumn.Groupable = false;
            this.homeidColumn.Hideable = false;
            this.homeidColumn.IsEditable = false;
            this.homeidColumn.Text = "Home ID";
            this.homeidColumn.Width = 100;
            // 
            // nodeidColumn
            // 
            this.nodeidColumn.Groupable = false;
            this.nodeidColumn.Hideable = false;
            this.nodeidColumn.IsEditable = false;
            this.nodeidColumn.Text = "Node ID";
            // 
            // sucColumn
            // 
            this.sucColumn.Groupable = false;
            this.sucColumn.IsEditable = false;
            this.sucColumn.Text = "SUC/SIS";
            // 
            // roleColumn
            // 
            this.roleColumn.Groupable = false;
            this.roleColumn.IsEditable = false;
            this.roleColumn.Text = "Role";
            this.roleColumn.Width = 250;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.SystemColors.Window;
            this.groupBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.sendNodeInfo);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.resetDefaults);
            this.groupBox1.Location = new System.Drawing.Point(15, 225);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(558, 94);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Advanced";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(110, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(341, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Sends information about the controller to all other devices on the mesh.";
            // 
            // sendNodeInfo
            // 
            this.sendNodeInfo.Location = new System.Drawing.Point(7, 52);
            this.sendNodeInfo.Name = "sendNodeInfo";
            this.sendNodeInfo.Size = new System.Drawing.Size(97, 23);
            this.sendNodeInfo.TabIndex = 8;
            this.sendNodeInfo.Text = "Send Node Info";
            this.sendNodeInfo.UseVisualStyleBackColor = true;
            this.sendNodeInfo.Click += new System.EventHandler(this.sendNodeInfo_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(110, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(260, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Reset the selected controller to a default empty mesh.";
            // 
            // resetDefaults
            // 
            this.resetDefaults.Location = new System.Drawing.Point(7, 23);
            this.resetDefaults.Name = "resetDefaults";
            this.resetDefaults.Size = new System.Drawing.Size(97, 23);
            this.resetDefaults.TabIndex = 0;
            this.resetDefaults.Text = "Reset Defaults";
            this.resetDefaults.UseVisualStyleBackColor = true;
            this.resetDefaults.Click += new System.EventHandler(this.resetDefaults_Click);
            // 
            // ZWavePropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.zwavecontrollersListView);
            this.Name = "ZWavePropertiesControl";
            this.Size = new System.Drawing.Size(588, 388);
            ((System.ComponentModel.ISupportInitialize)(this.zwavecontrollersListView)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private BrightIdeasSoftware.ObjectListView zwavecontrollersListView;
        private BrightIdeasSoftware.OLVColumn controllerColumn;
        private BrightIdeasSoftware.OLVColumn controllerselectedColumn;
        private BrightIdeasSoftware.OLVColumn homeidColumn;
        private BrightIdeasSoftware.OLVColumn controllerstatusColumn;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button resetDefaults;
        private BrightIdeasSoftware.OLVColumn nodeidColumn;
        private BrightIdeasSoftware.OLVColumn sucColumn;
        private BrightIdeasSoftware.OLVColumn roleColumn;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button sendNodeInfo;
    }
}
