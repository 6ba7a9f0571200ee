namespace Quasario.Designer.Controls
{
    partial class ManageDriversForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageDriversForm));
            this.m_listView = new BrightIdeasSoftware.ObjectListView();
            this.m_statusIconColumn = new BrightIdeasSoftware.OLVColumn();
            this.m_onlineVersionColumn = new BrightIdeasSoftware.OLVColumn();
            this.m_localVersionColumn = new BrightIdeasSoftware.OLVColumn();
            this.m_controllerVersionColumn = new BrightIdeasSoftware.OLVColumn();
            this.m_nameColumn = new BrightIdeasSoftware.OLVColumn();
            this.m_filenameColumn = new BrightIdeasSoftware.OLVColumn();
            this.m_driverTypeColumn = new BrightIdeasSoftware.OLVColumn();
            this.m_proxyColumn = new BrightIdeasSoftware.OLVColumn();
            this.m_manufacturerColumn = new BrightIdeasSoftware.OLVColumn();
            this.m_modelColumn = new BrightIdeasSoftware.OLVColumn();
            this.m_controlMethodColumn = new BrightIdeasSoftware.OLVColumn();
            this.m_certifiedColumn = new BrightIdeasSoftware.OLVColumn();
            this.m_creatorColumn = new BrightIdeasSoftware.OLVColumn();
            this.m_createdColumn = new BrightIdeasSoftware.OLVColumn();
            this.m_modifiedColumn = new BrightIdeasSoftware.OLVColumn();
            this.m_statusDetailColumn = new BrightIdeasSoftware.OLVColumn();
            this.m_contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_showInfoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_showDifferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_updateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupImageList = new System.Windows.Forms.ImageList(this.components);
            this.driverStatusImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_refreshButton = new System.Windows.Forms.Button();
            this.m_addUpdateButton = new System.Windows.Forms.Button();
            this.m_closeButton = new System.Windows.Forms.Button();
            this.m_excludeReadOnlyCheckBox = new System.Windows.Forms.CheckBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.m_updateButton = new System.Windows.Forms.Button();
            this.toolTip_m_updateButton = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip_m_addUpdateButton = new System.Windows.Forms.ToolTip(this.components);
            this.manageDriversTabControl = new System.Windows.Forms.TabControl();
            this.manageDriversTabPage = new System.Windows.Forms.TabPage();
            this.autoUpdateDriversTabPage = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_listView)).BeginInit();
            this.m_contextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.manageDriversTabControl.SuspendLayout();
            this.manageDriversTabPage.SuspendLayout();
            this.autoUpdateDriversTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_listView
            // 
            this.m_listView.AllColumns.Add(this.m_statusIconColumn);
            this.m_listView.AllColumns.Add(this.m_onlineVersionColumn);
            this.m_listView.AllColumns.Add(this.m_localVersionColumn);
            this.m_listView.AllColumns.Add(this.m_controllerVersionColumn);
            this.m_listView.AllColumns.Add(this.m_nameColumn);
            this.m_listView.AllColumns.Add(this.m_filenameColumn);
            this.m_listView.AllColumns.Add(this.m_driverTypeColumn);
            this.m_listView.AllColumns.Add(this.m_proxyColumn);
            this.m_listView.AllColumns.Add(this.m_manufacturerColumn);
            this.m_listView.AllColumns.Add(this.m_modelColumn);
            this.m_listView.AllColumns.Add(this.m_controlMethodColumn);
            this.m_listView.AllColumns.Add(this.m_certifiedColumn);
            this.m_listView.AllColumns.Add(this.m_creatorColumn);
            this.m_listView.AllColumns.Add(this.m_createdColumn);
            this.m_listView.AllColumns.Add(this.m_modifiedColumn);
            this.m_listView.AllColumns.Add(this.m_statusDetailColumn);
            this.m_listView.AllowColumnReorder = true;
            this.m_listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_listView.CellEditUseWholeCell = false;
            this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_statusIconColumn,
            this.m_onlineVersionColumn,
            this.m_localVersionColumn,
            this.m_controllerVersionColumn,
            this.m_nameColumn,
            this.m_filenameColumn,
            this.m_driverTypeColumn,
            this.m_statusDetailColumn});
            this.m_listView.ContextMenuStrip = this.m_contextMenu;
            this.m_listView.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_listView.FullRowSelect = true;
            this.m_listView.GroupImageList = this.groupImageList;
            this.m_listView.HideSelection = false;
            this.m_listView.IncludeColumnHeadersInCopy = true;
            this.m_listView.Location = new System.Drawing.Point(12, 6);
            this.m_listView.Name = "m_listView";
            this.m_listView.ShowCommandMenuOnRightClick = true;
            this.m_listView.ShowGroups = false;
            this.m_listView.Size = new System.Drawing.Size(942, 458);
            this.m_listView.SmallImageList = this.driverStatusImageList;
            this.m_listView.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.m_listView.TabIndex = 0;
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.UseFilterIndicator = true;
            this.m_listView.UseFiltering = true;
            this.m_listView.View = System.Windows.Forms.View.Details;
            this.m_listView.CellToolTipShowing += new System.EventHandler<BrightIdeasSoftware.ToolTipShowingEventArgs>(this.m_listView_CellToolTipShowing);
            this.m_listView.Filter += new System.EventHandler<BrightIdeasSoftware.FilterEventArgs>(this.m_listView_Filter);
            this.m_listView.ItemActivate += new System.EventHandler(this.m_listView_ItemActivate);
            this.m_listView.SelectedIndexChanged += new System.EventHandler(this.m_listView_SelectedIndexChanged);
            // 
            // m_statusIconColumn
            // 
            this.m_statusIconColumn.AspectName = "";
            this.m_statusIconColumn.Hideable = false;
            this.m_statusIconColumn.ImageAspectName = "";
            this.m_statusIconColumn.IsEditable = false;
            this.m_statusIconColumn.MinimumWidth = 75;
            this.m_statusIconColumn.Searchable = false;
            this.m_statusIconColumn.Text = "Status";
            this.m_statusIconColumn.ToolTipText = "Driver or Agent Status";
            this.m_statusIconColumn.Width = 75;
            // 
            // m_onlineVersionColumn
            // 
            this.m_onlineVersionColumn.AspectName = "OnlineVersion";
            this.m_onlineVersionColumn.Groupable = false;
            this.m_onlineVersionColumn.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_onlineVersionColumn.IsEditable = false;
            this.m_onlineVersionColumn.MaximumWidth = 90;
            this.m_onlineVersionColumn.MinimumWidth = 30;
            this.m_onlineVersionColumn.Sortable = false;
            this.m_onlineVersionColumn.Text = "Online Version";
            this.m_onlineVersionColumn.ToolTipText = "Online Version";
            this.m_onlineVersionColumn.UseFiltering = false;
            this.m_onlineVersionColumn.Width = 88;
            // 
            // m_localVersionColumn
            // 
            this.m_localVersionColumn.AspectName = "LocalVersion";
            this.m_localVersionColumn.Groupable = false;
            this.m_localVersionColumn.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_localVersionColumn.ImageAspectName = "";
            this.m_localVersionColumn.IsEditable = false;
            this.m_localVersionColumn.MaximumWidth = 95;
            this.m_localVersionColumn.MinimumWidth = 30;
            this.m_localVersionColumn.Sortable = false;
            this.m_localVersionColumn.Text = "Local Version";
            this.m_localVersionColumn.ToolTipText = "Local Version";
            this.m_localVersionColumn.UseFiltering = false;
            this.m_localVersionColumn.Width = 85;
            // 
            // m_controllerVersionColumn
            // 
            this.m_controllerVersionColumn.AspectName = "ControllerVersion";
            this.m_controllerVersionColumn.Groupable = false;
            this.m_controllerVersionColumn.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_controllerVersionColumn.ImageAspectName = "";
            this.m_controllerVersionColumn.IsEditable = false;
            this.m_controllerVersionColumn.MaximumWidth = 110;
            this.m_controllerVersionColumn.MinimumWidth = 30;
            this.m_controllerVersionColumn.Sortable = false;
            this.m_controllerVersionColumn.Text = "Controller Version";
            this.m_controllerVersionColumn.ToolTipText = "Controller Version";
            this.m_controllerVersionColumn.UseFiltering = false;
            this.m_controllerVersionColumn.Width = 102;
            // 
            // m_nameColumn
            // 
            this.m_nameColumn.AspectName = "Name";
            this.m_nameColumn.Hideable = false;
            this.m_nameColumn.ImageAspectName = "";
            this.m_nameColumn.IsEditable = false;
            this.m_nameColumn.Text = "Name";
            this.m_nameColumn.ToolTipText = "Driver or Agent Name";
            this.m_nameColumn.UseFiltering = false;
            this.m_nameColumn.UseInitialLetterForGroup = true;
            this.m_nameColumn.Width = 160;
            // 
            // m_filenameColumn
            // 
            this.m_filenameColumn.AspectName = "Filename";
            this.m_filenameColumn.ImageAspectName = "Icon";
            this.m_filenameColumn.IsEditable = false;
            this.m_filenameColumn.Text = "Filename";
            this.m_filenameColumn.ToolTipText = "Driver or Agent File Name";
            this.m_filenameColumn.UseFiltering = false;
            this.m_filenameColumn.UseInitialLetterForGroup = true;
            this.m_filenameColumn.Width = 197;
            // 
            // m_driverTypeColumn
            // 
            this.m_driverTypeColumn.AspectName = "DriverType";
            this.m_driverTypeColumn.ImageAspectName = "";
            this.m_driverTypeColumn.IsEditable = false;
            this.m_driverTypeColumn.Text = "Type";
            this.m_driverTypeColumn.ToolTipText = "Driver or Agent Type";
            this.m_driverTypeColumn.UseFiltering = false;
            this.m_driverTypeColumn.UseInitialLetterForGroup = true;
            // 
            // m_proxyColumn
            // 
            this.m_proxyColumn.AspectName = "DeviceType";
            this.m_proxyColumn.DisplayIndex = 5;
            this.m_proxyColumn.IsEditable = false;
            this.m_proxyColumn.IsVisible = false;
            this.m_proxyColumn.Text = "Device Type";
            this.m_proxyColumn.ToolTipText = "Driver or Agent Device Type";
            this.m_proxyColumn.Width = 81;
            // 
            // m_manufacturerColumn
            // 
            this.m_manufacturerColumn.AspectName = "Manufacturer";
            this.m_manufacturerColumn.DisplayIndex = 5;
            this.m_manufacturerColumn.IsEditable = false;
            this.m_manufacturerColumn.IsVisible = false;
            this.m_manufacturerColumn.Text = "Manufacturer";
            this.m_manufacturerColumn.ToolTipText = "Driver or Agent Manufacturer";
            this.m_manufacturerColumn.Width = 82;
            // 
            // m_modelColumn
            // 
            this.m_modelColumn.AspectName = "Model";
            this.m_modelColumn.DisplayIndex = 5;
            this.m_modelColumn.Groupable = false;
            this.m_modelColumn.IsEditable = false;
            this.m_modelColumn.IsVisible = false;
            this.m_modelColumn.Text = "Model";
            this.m_modelColumn.ToolTipText = "Driver or Agent Model";
            this.m_modelColumn.UseFiltering = false;
            this.m_modelColumn.Width = 76;
            // 
            // m_controlMethodColumn
            // 
            this.m_controlMethodColumn.AspectName = "ControlMethod";
            this.m_controlMethodColumn.DisplayIndex = 5;
            this.m_controlMethodColumn.IsEditable = false;
            this.m_controlMethodColumn.IsVisible = false;
            this.m_controlMethodColumn.Text = "Control Method";
            this.m_controlMethodColumn.ToolTipText = "Driver or Agent Control Method";
            this.m_controlMethodColumn.Width = 87;
            // 
            // m_certifiedColumn
            // 
            this.m_certifiedColumn.AspectName = "Certified";
            this.m_certifiedColumn.DisplayIndex = 5;
            this.m_certifiedColumn.IsEditable = false;
            this.m_certifiedColumn.IsVisible = false;
            this.m_certifiedColumn.Text = "Certified";
            this.m_certifiedColumn.ToolTipText = "Certified";
            // 
            // m_creatorColumn
            // 
            this.m_creatorColumn.AspectName = "Creator";
            this.m_creatorColumn.DisplayIndex = 5;
            this.m_creatorColumn.IsEditable = false;
            this.m_creatorColumn.IsVisible = false;
            this.m_creatorColumn.Text = "Creator";
            this.m_creatorColumn.ToolTipText = "Driver or Agent Creator";
            // 
            // m_createdColumn
            // 
            this.m_createdColumn.AspectName = "Created";
            this.m_createdColumn.DisplayIndex = 5;
            this.m_createdColumn.Groupable = false;
            this.m_createdColumn.IsEditable = false;
            this.m_createdColumn.IsVisible = false;
            this.m_createdColumn.Text = "Created";
            this.m_createdColumn.ToolTipText = "Date Created";
            this.m_createdColumn.UseFiltering = false;
            // 
            // m_modifiedColumn
            // 
            this.m_modifiedColumn.AspectName = "Modified";
            this.m_modifiedColumn.DisplayIndex = 5;
            this.m_modifiedColumn.Groupable = false;
            this.m_modifiedColumn.IsEditable = false;
            this.m_modifiedColumn.IsVisible = false;
            this.m_modifiedColumn.Text = "Modified";
            this.m_modifiedColumn.ToolTipText = "Date Last Modified";
            this.m_modifiedColumn.UseFiltering = false;
            // 
            // m_statusDetailColumn
            // 
            this.m_statusDetailColumn.AspectName = "StatusDetail";
            this.m_statusDetailColumn.FillsFreeSpace = true;
            this.m_statusDetailColumn.Groupable = false;
            this.m_statusDetailColumn.ImageAspectName = "";
            this.m_statusDetailColumn.IsEditable = false;
            this.m_statusDetailColumn.Text = "Status Detail";
            this.m_statusDetailColumn.ToolTipText = "Driver or Agent Status Detail";
            this.m_statusDetailColumn.UseFiltering = false;
            this.m_statusDetailColumn.Width = 272;
            // 
            // m_contextMenu
            // 
            this.m_contextMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.m_contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_showInfoMenuItem,
            this.m_showDifferencesToolStripMenuItem,
            this.m_updateMenuItem,
            this.toolStripSeparator2,
            this.m_deleteMenuItem});
            this.m_contextMenu.Name = "m_contextMenu";
            this.m_contextMenu.Size = new System.Drawing.Size(175, 98);
            this.m_contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.m_contextMenu_Opening);
            // 
            // m_showInfoMenuItem
            // 
            this.m_showInfoMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_showInfoMenuItem.Name = "m_showInfoMenuItem";
            this.m_showInfoMenuItem.Size = new System.Drawing.Size(174, 22);
            this.m_showInfoMenuItem.Text = "Show &Info...";
            this.m_showInfoMenuItem.Click += new System.EventHandler(this.m_showInfoMenuItem_Click);
            // 
            // m_showDifferencesToolStripMenuItem
            // 
            this.m_showDifferencesToolStripMenuItem.Name = "m_showDifferencesToolStripMenuItem";
            this.m_showDifferencesToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.m_showDifferencesToolStripMenuItem.Text = "Show Di&fferences...";
            this.m_showDifferencesToolStripMenuItem.Click += new System.EventHandler(this.m_showDifferencesToolStripMenuItem_Click);
            // 
            // m_updateMenuItem
            // 
            this.m_updateMenuItem.Name = "m_updateMenuItem";
            this.m_updateMenuItem.Size = new System.Drawing.Size(174, 22);
            this.m_updateMenuItem.Text = "&Update...";
            this.m_updateMenuItem.Click += new System.EventHandler(this.m_updateMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(171, 6);
            // 
            // m_deleteMenuItem
            // 
            this.m_deleteMenuItem.Name = "m_deleteMenuItem";
            this.m_deleteMenuItem.Size = new System.Drawing.Size(174, 22);
            this.m_deleteMenuItem.Text = "&Delete";
            this.m_deleteMenuItem.Click += new System.EventHandler(this.m_deleteMenuItem_Click);
            // 
            // groupImageList
            // 
            this.groupImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("groupImageList.ImageStream")));
            this.groupImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.groupImageList.Images.SetKeyName(0, "green");
            this.groupImageList.Images.SetKeyName(1, "yellow");
            this.groupImageList.Images.SetKeyName(2, "red");
            // 
            // driverStatusImageList
            // 
            this.driverStatusImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("driverStatusImageList.ImageStream")));
            this.driverStatusImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.driverStatusImageList.Images.SetKeyName(0, "in_project");
            this.driverStatusImageList.Images.SetKeyName(1, "obselete");
            this.driverStatusImageList.Images.SetKeyName(2, "readonly");
            this.driverStatusImageList.Images.SetKeyName(3, "update_controller_16");
            this.driverStatusImageList.Images.SetKeyName(4, "update_local_16");
            this.driverStatusImageList.Images.SetKeyName(5, "update_from_controller_16");
            // 
            // m_refreshButton
            // 
            this.m_refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_refreshButton.Location = new System.Drawing.Point(6, 496);
            this.m_refreshButton.Name = "m_refreshButton";
            this.m_refreshButton.Size = new System.Drawing.Size(79, 23);
            this.m_refreshButton.TabIndex = 1;
            this.m_refreshButton.Text = "Refresh";
            this.m_refreshButton.UseVisualStyleBackColor = true;
            this.m_refreshButton.Click += new System.EventHandler(this.m_refreshButton_Click);
            // 
            // m_addUpdateButton
            // 
            this.m_addUpdateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_addUpdateButton.Location = new System.Drawing.Point(787, 496);
            this.m_addUpdateButton.Name = "m_addUpdateButton";
            this.m_addUpdateButton.Size = new System.Drawing.Size(75, 23);
            this.m_addUpdateButton.TabIndex = 3;
            this.m_addUpdateButton.Text = "Add Item...";
            this.toolTip_m_addUpdateButton.SetToolTip(this.m_addUpdateButton, "Add a new item or update an existing by supplying a driver or agent file (*.c4i or *.c4z).");
            this.m_addUpdateButton.UseVisualStyleBackColor = true;
            this.m_addUpdateButton.Click += new System.EventHandler(this.m_addUpdateButton_Click);
            // 
            // m_closeButton
            // 
            this.m_closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_closeButton.Location = new System.Drawing.Point(868, 496);
            this.m_closeButton.Name = "m_closeButton";
            this.m_closeButton.Size = new System.Drawing.Size(75, 23);
            this.m_closeButton.TabIndex = 4;
            this.m_closeButton.Text = "Close";
            this.m_closeButton.UseVisualStyleBackColor = true;
            this.m_closeButton.Click += new System.EventHandler(this.m_closeButton_Click);
            // 
            // m_excludeReadOnlyCheckBox
            // 
            this.m_excludeReadOnlyCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_excludeReadOnlyCheckBox.AutoSize = true;
            this.m_excludeReadOnlyCheckBox.Location = new System.Drawing.Point(127, 500);
            this.m_excludeReadOnlyCheckBox.Name = "m_excludeReadOnlyCheckBox";
            this.m_excludeReadOnlyCheckBox.Size = new System.Drawing.Size(124, 17);
            this.m_excludeReadOnlyCheckBox.TabIndex = 6;
            this.m_excludeReadOnlyCheckBox.Text = "Exclude built-in items";
            this.m_excludeReadOnlyCheckBox.UseVisualStyleBackColor = true;
            this.m_excludeReadOnlyCheckBox.CheckedChanged += new System.EventHandler(this.m_refreshButton_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(6, 470);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 472);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "In Project";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(115, 472);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Obsolete";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(96, 470);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 9;
            this.pictureBox2.TabStop = false;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(202, 472);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Built In";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(183, 470);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.TabIndex = 11;
            this.pictureBox3.TabStop = false;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(297, 472);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(166, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Item on controller can be updated";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(278, 470);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.TabIndex = 13;
            this.pictureBox4.TabStop = false;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(509, 472);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(133, 13);
            this.label5.TabIndex = 16;
            this.label5.Text = "Local item can be updated";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(490, 470);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(16, 16);
            this.pictureBox5.TabIndex = 15;
            this.pictureBox5.TabStop = false;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(689, 472);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(202, 13);
            this.label6.TabIndex = 18;
            this.label6.Text = "Local item can be updated from controller";
            // 
            // pictureBox6
            // 
            this.pictureBox6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(670, 470);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(16, 16);
            this.pictureBox6.TabIndex = 17;
            this.pictureBox6.TabStop = false;
            // 
            // m_updateButton
            // 
            this.m_updateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_updateButton.Location = new System.Drawing.Point(706, 496);
            this.m_updateButton.Name = "m_updateButton";
            this.m_updateButton.Size = new System.Drawing.Size(75, 23);
            this.m_updateButton.TabIndex = 19;
            this.m_updateButton.Text = "Update...";
            this.toolTip_m_updateButton.SetToolTip(this.m_updateButton, "Update selected driver or agent");
            this.m_updateButton.UseVisualStyleBackColor = true;
            this.m_updateButton.Click += new System.EventHandler(this.m_updateButton_Click);
            // 
            // manageDriversTabControl
            // 
            this.manageDriversTabControl.Controls.Add(this.manageDriversTabPage);
            this.manageDriversTabControl.Controls.Add(this.autoUpdateDriversTabPage);
            this.manageDriversTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.manageDriversTabControl.Location = new System.Drawing.Point(0, 0);
            this.manageDriversTabControl.Name = "manageDriversTabControl";
            this.manageDriversTabControl.Padding = new System.Drawing.Point(0, 0);
            this.manageDriversTabControl.SelectedIndex = 0;
            this.manageDriversTabControl.Size = new System.Drawing.Size(962, 552);
            this.manageDriversTabControl.TabIndex = 20;
            this.manageDriversTabControl.SelectedIndexChanged += new System.EventHandler(this.manageDriversTabControl_SelectedIndexChanged);
            // 
            // manageDriversTabPage
            // 
            this.manageDriversTabPage.BackColor = System.Drawing.Color.Transparent;
            this.manageDriversTabPage.Controls.Add(this.m_listView);
            this.manageDriversTabPage.Controls.Add(this.label1);
            this.manageDriversTabPage.Controls.Add(this.m_updateButton);
            this.manageDriversTabPage.Controls.Add(this.m_refreshButton);
            this.manageDriversTabPage.Controls.Add(this.label6);
            this.manageDriversTabPage.Controls.Add(this.m_addUpdateButton);
            this.manageDriversTabPage.Controls.Add(this.pictureBox6);
            this.manageDriversTabPage.Controls.Add(this.m_closeButton);
            this.manageDriversTabPage.Controls.Add(this.label5);
            this.manageDriversTabPage.Controls.Add(this.pictureBox5);
            this.manageDriversTabPage.Controls.Add(this.m_excludeReadOnlyCheckBox);
            this.manageDriversTabPage.Controls.Add(this.label4);
            this.manageDriversTabPage.Controls.Add(this.pictureBox1);
            this.manageDriversTabPage.Controls.Add(this.pictureBox4);
            this.manageDriversTabPage.Controls.Add(this.pictureBox2);
            this.manageDriversTabPage.Controls.Add(this.label3);
            this.manageDriversTabPage.Controls.Add(this.label2);
            this.manageDriversTabPage.Controls.Add(this.pictureBox3);
            this.manageDriversTabPage.Location = new System.Drawing.Point(4, 22);
            this.manageDriversTabPage.Name = "manageDriversTabPage";
            this.manageDriversTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.manageDriversTabPage.Size = new System.Drawing.Size(954, 526);
            this.manageDriversTabPage.TabIndex = 0;
            this.manageDriversTabPage.Text = "Manage Drivers and Agents";
            // 
            // autoUpdateDriversTabPage
            // 
            this.autoUpdateDriversTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.autoUpdateDriversTabPage.Controls.Add(this.label7);
            this.autoUpdateDriversTabPage.Location = new System.Drawing.Point(4, 22);
            this.autoUpdateDriversTabPage.Name = "autoUpdateDriversTabPage";
            this.autoUpdateDriversTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.autoUpdateDriversTabPage.Size = new System.Drawing.Size(954, 526);
            this.autoUpdateDriversTabPage.TabIndex = 1;
            this.autoUpdateDriversTabPage.Text = "Auto Update";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label7.Location = new System.Drawing.Point(57, 49);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(379, 26);
            this.label7.TabIndex = 0;
            this.label7.Text = "The Driver and Agent Update Agent is not available or has not loaded properly.\r\nPlease see the ComposerPro log file for more information.\r\n";
            this.label7.Visible = false;
            // 
            // ManageDriversForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(962, 552);
            this.Controls.Add(this.manageDriversTabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(967, 558);
            this.Name = "ManageDriversForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manage Drivers and Agents";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ManageDriversForm_FormClosing);
            this.Load += new System.EventHandler(this.ManageDriversForm_Load);
            this.Shown += new System.EventHandler(this.ManageDriversForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.m_listView)).EndInit();
            this.m_contextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.manageDriversTabControl.ResumeLayout(false);
            this.manageDriversTabPage.ResumeLayout(false);
            this.manageDriversTabPage.PerformLayout();
            this.autoUpdateDriversTabPage.ResumeLayout(false);
            this.autoUpdateDriversTabPage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private BrightIdeasSoftware.ObjectListView m_listView;
        private BrightIdeasSoftware.OLVColumn m_filenameColumn;
        private BrightIdeasSoftware.OLVColumn m_nameColumn;
        private BrightIdeasSoftware.OLVColumn m_proxyColumn;
        private System.Windows.Forms.Button m_refreshButton;
        private System.Windows.Forms.Button m_addUpdateButton;
        private System.Windows.Forms.Button m_closeButton;
        private System.Windows.Forms.ContextMenuStrip m_contextMenu;
        private System.Windows.Forms.ToolStripMenuItem m_showInfoMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_updateMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem m_deleteMenuItem;
        private BrightIdeasSoftware.OLVColumn m_manufacturerColumn;
        private BrightIdeasSoftware.OLVColumn m_modelColumn;
        private BrightIdeasSoftware.OLVColumn m_certifiedColumn;
        private BrightIdeasSoftware.OLVColumn m_creatorColumn;
        private BrightIdeasSoftware.OLVColumn m_createdColumn;
        private BrightIdeasSoftware.OLVColumn m_modifiedColumn;
        private BrightIdeasSoftware.OLVColumn m_statusDetailColumn;
        private BrightIdeasSoftware.OLVColumn m_controlMethodColumn;
        private System.Windows.Forms.ToolStripMenuItem m_showDifferencesToolStripMenuItem;
        private System.Windows.Forms.CheckBox m_excludeReadOnlyCheckBox;
        private BrightIdeasSoftware.OLVColumn m_onlineVersionColumn;
        private BrightIdeasSoftware.OLVColumn m_localVersionColumn;
        private BrightIdeasSoftware.OLVColumn m_controllerVersionColumn;
        private BrightIdeasSoftware.OLVColumn m_statusIconColumn;
        private System.Windows.Forms.ImageList groupImageList;
        private System.Windows.Forms.ImageList driverStatusImageList;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Button m_updateButton;
        private System.Windows.Forms.ToolTip toolTip_m_addUpdateButton;
        private System.Windows.Forms.ToolTip toolTip_m_updateButton;
        private System.Windows.Forms.TabControl manageDriversTabControl;
        private System.Windows.Forms.TabPage manageDriversTabPage;
        private System.Windows.Forms.TabPage autoUpdateDriversTabPage;
        private System.Windows.Forms.Label label7;
        private BrightIdeasSoftware.OLVColumn m_driverTypeColumn;
    }
}
