namespace Quasario.Designer.Controls
{
    partial class CloudManagement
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloudManagement));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveLocalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsGroupBox = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.loadButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.showhistoryButton = new System.Windows.Forms.Button();
            this.downloadButton = new System.Windows.Forms.Button();
            this.refreshlistButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.treeListView = new BrightIdeasSoftware.TreeListView();
            this.filenameColumn = new BrightIdeasSoftware.OLVColumn();
            this.createdColumn = new BrightIdeasSoftware.OLVColumn();
            this.versionColumn = new BrightIdeasSoftware.OLVColumn();
            this.filesizeColumn = new BrightIdeasSoftware.OLVColumn();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.dealeraccountloginTextBox = new System.Windows.Forms.TextBox();
            this.editButton = new System.Windows.Forms.Button();
            this.dealeraccountsComboBox = new System.Windows.Forms.ComboBox();
            this.dealeronlyGroupBox = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.filesPanel = new System.Windows.Forms.Panel();
            this.keyup_timer = new System.Windows.Forms.Timer(this.components);
            this.bkWr = new System.ComponentModel.BackgroundWorker();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.deleteTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.sourceColumn = new BrightIdeasSoftware.OLVColumn();
            this.contextMenuStrip1.SuspendLayout();
            this.optionsGroupBox.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListView)).BeginInit();
            this.dealeronlyGroupBox.SuspendLayout();
            this.filesPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.loadProjectToolStripMenuItem,
            this.showHistoryToolStripMenuItem,
            this.saveLocalToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(145, 114);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.addToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.addToolStripMenuItem.Text = "Add";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addButton_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // loadProjectToolStripMenuItem
            // 
            this.loadProjectToolStripMenuItem.Name = "loadProjectToolStripMenuItem";
            this.loadProjectToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.loadProjectToolStripMenuItem.Text = "Load Project";
            this.loadProjectToolStripMenuItem.Click += new System.EventHandler(this.loadButton_Click);
            // 
            // showHistoryToolStripMenuItem
            // 
            this.showHistoryToolStripMenuItem.Name = "showHistoryToolStripMenuItem";
            this.showHistoryToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.showHistoryToolStripMenuItem.Text = "Show History";
            this.showHistoryToolStripMenuItem.Visible = false;
            this.showHistoryToolStripMenuItem.Click += new System.EventHandler(this.showhistoryButton_Click);
            // 
            // saveLocalToolStripMenuItem
            // 
            this.saveLocalToolStripMenuItem.Name = "saveLocalToolStripMenuItem";
            this.saveLocalToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.saveLocalToolStripMenuItem.Text = "Save to Disk";
            this.saveLocalToolStripMenuItem.Click += new System.EventHandler(this.downloadButton_Click);
            // 
            // optionsGroupBox
            // 
            this.optionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsGroupBox.Controls.Add(this.flowLayoutPanel1);
            this.optionsGroupBox.Location = new System.Drawing.Point(663, 3);
            this.optionsGroupBox.Name = "optionsGroupBox";
            this.optionsGroupBox.Size = new System.Drawing.Size(158, 407);
            this.optionsGroupBox.TabIndex = 1;
            this.optionsGroupBox.TabStop = false;
            this.optionsGroupBox.Text = "Options:";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.loadButton);
            this.flowLayoutPanel1.Controls.Add(this.deleteButton);
            this.flowLayoutPanel1.Controls.Add(this.addButton);
            this.flowLayoutPanel1.Controls.Add(this.showhistoryButton);
            this.flowLayoutPanel1.Controls.Add(this.downloadButton);
            this.flowLayoutPanel1.Controls.Add(this.refreshlistButton);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(152, 388);
            this.flowLayoutPanel1.TabIndex = 1;
            this.flowLayoutPanel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.flowLayoutPanel_MouseMove);
            // 
            // loadButton
            // 
            this.loadButton.Location = new System.Drawing.Point(3, 3);
            this.loadButton.Name = "loadButton";
            this.loadButton.Size = new System.Drawing.Size(146, 23);
            this.loadButton.TabIndex = 0;
            this.loadButton.Text = "Load Project";
            this.loadButton.UseVisualStyleBackColor = true;
            this.loadButton.Click += new System.EventHandler(this.loadButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Location = new System.Drawing.Point(3, 32);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(146, 23);
            this.deleteButton.TabIndex = 1;
            this.deleteButton.Text = "Delete";
            this.deleteTooltip.SetToolTip(this.deleteButton, "Automatic backups cannot be deleted");
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(3, 61);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(146, 23);
            this.addButton.TabIndex = 2;
            this.addButton.Text = "Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // showhistoryButton
            // 
            this.showhistoryButton.Location = new System.Drawing.Point(3, 90);
            this.showhistoryButton.Name = "showhistoryButton";
            this.showhistoryButton.Size = new System.Drawing.Size(146, 23);
            this.showhistoryButton.TabIndex = 3;
            this.showhistoryButton.Text = "Show History";
            this.showhistoryButton.UseVisualStyleBackColor = true;
            this.showhistoryButton.Visible = false;
            this.showhistoryButton.Click += new System.EventHandler(this.showhistoryButton_Click);
            // 
            // downloadButton
            // 
            this.downloadButton.Location = new System.Drawing.Point(3, 119);
            this.downloadButton.Name = "downloadButton";
            this.downloadButton.Size = new System.Drawing.Size(146, 23);
            this.downloadButton.TabIndex = 4;
            this.downloadButton.Text = "Save to Disk";
            this.downloadButton.UseVisualStyleBackColor = true;
            this.downloadButton.Click += new System.EventHandler(this.downloadButton_Click);
            // 
            // refreshlistButton
            // 
            this.refreshlistButton.Location = new System.Drawing.Point(3, 148);
            this.refreshlistButton.Name = "refreshlistButton";
            this.refreshlistButton.Size = new System.Drawing.Size(146, 23);
            this.refreshlistButton.TabIndex = 5;
            this.refreshlistButton.Text = "Refresh List";
            this.refreshlistButton.UseVisualStyleBackColor = true;
            this.refreshlistButton.Click += new System.EventHandler(this.refreshlistButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(669, 416);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(146, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Close";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // treeListView
            // 
            this.treeListView.AllColumns.Add(this.filenameColumn);
            this.treeListView.AllColumns.Add(this.createdColumn);
            this.treeListView.AllColumns.Add(this.versionColumn);
            this.treeListView.AllColumns.Add(this.sourceColumn);
            this.treeListView.AllColumns.Add(this.filesizeColumn);
            this.treeListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeListView.CellEditUseWholeCell = false;
            this.treeListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.filenameColumn,
            this.createdColumn,
            this.versionColumn,
            this.sourceColumn,
            this.filesizeColumn});
            this.treeListView.ContextMenuStrip = this.contextMenuStrip1;
            this.treeListView.CopySelectionOnControlC = false;
            this.treeListView.CopySelectionOnControlCUsesDragSource = false;
            this.treeListView.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeListView.EmptyListMsg = "";
            this.treeListView.EmptyListMsgFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeListView.FullRowSelect = true;
            this.treeListView.HasCollapsibleGroups = false;
            this.treeListView.HideSelection = false;
            this.treeListView.Location = new System.Drawing.Point(3, 3);
            this.treeListView.Name = "treeListView";
            this.treeListView.ShowGroups = false;
            this.treeListView.Size = new System.Drawing.Size(655, 435);
            this.treeListView.SmallImageList = this.imageList1;
            this.treeListView.TabIndex = 6;
            this.treeListView.UseCompatibleStateImageBehavior = false;
            this.treeListView.UseFilterIndicator = true;
            this.treeListView.View = System.Windows.Forms.View.Details;
            this.treeListView.VirtualMode = true;
            this.treeListView.CellToolTipShowing += new System.EventHandler<BrightIdeasSoftware.ToolTipShowingEventArgs>(this.treeListView1_CellToolTipShowing);
            this.treeListView.SelectionChanged += new System.EventHandler(this.objectListView1_SelectionChanged);
            // 
            // filenameColumn
            // 
            this.filenameColumn.Groupable = false;
            this.filenameColumn.IsEditable = false;
            this.filenameColumn.Text = "Backup Name";
            this.filenameColumn.Width = 176;
            // 
            // createdColumn
            // 
            this.createdColumn.AspectToStringFormat = "";
            this.createdColumn.Groupable = false;
            this.createdColumn.IsEditable = false;
            this.createdColumn.Text = "Created";
            this.createdColumn.Width = 188;
            // 
            // versionColumn
            // 
            this.versionColumn.Text = "Build";
            this.versionColumn.Width = 113;
            // 
            // filesizeColumn
            // 
            this.filesizeColumn.FillsFreeSpace = true;
            this.filesizeColumn.Groupable = false;
            this.filesizeColumn.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.filesizeColumn.IsEditable = false;
            this.filesizeColumn.Text = "Size";
            this.filesizeColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.filesizeColumn.Width = 77;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Archive.gif");
            this.imageList1.Images.SetKeyName(1, "Persistant.gif");
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "c4p";
            this.openFileDialog1.Filter = "Quasario Project Files|*.c4p";
            this.openFileDialog1.FilterIndex = 0;
            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Title = "Select a Quasario Project file to upload:";
            // 
            // dealeraccountloginTextBox
            // 
            this.dealeraccountloginTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dealeraccountloginTextBox.Location = new System.Drawing.Point(16, 22);
            this.dealeraccountloginTextBox.Name = "dealeraccountloginTextBox";
            this.dealeraccountloginTextBox.ReadOnly = true;
            this.dealeraccountloginTextBox.Size = new System.Drawing.Size(647, 20);
            this.dealeraccountloginTextBox.TabIndex = 7;
            // 
            // editButton
            // 
            this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.editButton.Location = new System.Drawing.Point(671, 20);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(140, 23);
            this.editButton.TabIndex = 8;
            this.editButton.Text = "Edit";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // dealeraccountsComboBox
            // 
            this.dealeraccountsComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dealeraccountsComboBox.FormattingEnabled = true;
            this.dealeraccountsComboBox.Location = new System.Drawing.Point(16, 67);
            this.dealeraccountsComboBox.Name = "dealeraccountsComboBox";
            this.dealeraccountsComboBox.Size = new System.Drawing.Size(795, 21);
            this.dealeraccountsComboBox.TabIndex = 10;
            this.dealeraccountsComboBox.SelectedIndexChanged += new System.EventHandler(this.dealeraccountsComboBox_SelectedIndexChanged);
            // 
            // dealeronlyGroupBox
            // 
            this.dealeronlyGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dealeronlyGroupBox.Controls.Add(this.label1);
            this.dealeronlyGroupBox.Controls.Add(this.dealeraccountsComboBox);
            this.dealeronlyGroupBox.Controls.Add(this.editButton);
            this.dealeronlyGroupBox.Controls.Add(this.dealeraccountloginTextBox);
            this.dealeronlyGroupBox.Location = new System.Drawing.Point(12, 12);
            this.dealeronlyGroupBox.Name = "dealeronlyGroupBox";
            this.dealeronlyGroupBox.Size = new System.Drawing.Size(821, 97);
            this.dealeronlyGroupBox.TabIndex = 11;
            this.dealeronlyGroupBox.TabStop = false;
            this.dealeronlyGroupBox.Text = "Using account login: ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Customer Accounts:";
            // 
            // filesPanel
            // 
            this.filesPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filesPanel.Controls.Add(this.cancelButton);
            this.filesPanel.Controls.Add(this.optionsGroupBox);
            this.filesPanel.Controls.Add(this.treeListView);
            this.filesPanel.Location = new System.Drawing.Point(12, 117);
            this.filesPanel.Name = "filesPanel";
            this.filesPanel.Size = new System.Drawing.Size(827, 446);
            this.filesPanel.TabIndex = 12;
            // 
            // keyup_timer
            // 
            this.keyup_timer.Interval = 1500;
            // 
            // bkWr
            // 
            this.bkWr.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkWr_DoWork);
            this.bkWr.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bkWr_RunWorkerCompleted);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "Select location to store project file(s):";
            // 
            // deleteTooltip
            // 
            this.deleteTooltip.ShowAlways = true;
            // 
            // sourceColumn
            // 
            this.sourceColumn.Text = "Source";
            // 
            // CloudManagement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(843, 567);
            this.Controls.Add(this.filesPanel);
            this.Controls.Add(this.dealeronlyGroupBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CloudManagement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Quasario Cloud Management";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CloudManagement_FormClosing);
            this.Load += new System.EventHandler(this.CloudManagment_Load);
            this.Shown += new System.EventHandler(this.CloudManagment_Shown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.optionsGroupBox.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListView)).EndInit();
            this.dealeronlyGroupBox.ResumeLayout(false);
            this.dealeronlyGroupBox.PerformLayout();
            this.filesPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox optionsGroupBox;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button loadButton;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showHistoryToolStripMenuItem;
        private BrightIdeasSoftware.TreeListView treeListView;
        private BrightIdeasSoftware.OLVColumn filenameColumn;
        private BrightIdeasSoftware.OLVColumn createdColumn;
        private BrightIdeasSoftware.OLVColumn filesizeColumn;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button showhistoryButton;
        private System.Windows.Forms.Button downloadButton;
        private System.Windows.Forms.ToolStripMenuItem saveLocalToolStripMenuItem;
        private System.Windows.Forms.Button refreshlistButton;
        private System.Windows.Forms.TextBox dealeraccountloginTextBox;
        private System.Windows.Forms.Button editButton;
        private System.Windows.Forms.ComboBox dealeraccountsComboBox;
        private System.Windows.Forms.GroupBox dealeronlyGroupBox;
        private System.Windows.Forms.Panel filesPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer keyup_timer;
        private System.ComponentModel.BackgroundWorker bkWr;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolTip deleteTooltip;
        private BrightIdeasSoftware.OLVColumn versionColumn;
        private BrightIdeasSoftware.OLVColumn sourceColumn;
    }
}
