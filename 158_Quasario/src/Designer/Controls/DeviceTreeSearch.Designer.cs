namespace Quasario.Designer.Controls
{
    partial class DeviceTreeSearch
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_buttonPersistSelect = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.m_buttonNext = new System.Windows.Forms.Button();
            this.m_comboBoxSearch = new System.Windows.Forms.ComboBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearSearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_buttonPrevious = new System.Windows.Forms.Button();
            this.m_buttonFilter = new System.Windows.Forms.Button();
            this.contextMenuStripFiltering = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearAllFiltersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.filterByDeviceTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripCheckedListBoxByProxy = new BrightIdeasSoftware.ToolStripCheckedListBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.doneProxyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterByCategoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripCheckedListBoxByCategory = new BrightIdeasSoftware.ToolStripCheckedListBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.doneCategoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.persistViewToolStripCheckedListBox = new BrightIdeasSoftware.ToolStripCheckedListBox();
            this.contextMenuStripPersistSelect = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearAllPersistToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.donePersistToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.m_deviceTree = new DeviceTree(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStripFiltering.SuspendLayout();
            this.contextMenuStripPersistSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_deviceTree)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.m_buttonPersistSelect);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.m_buttonFilter);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(208, 31);
            this.panel1.TabIndex = 0;
            // 
            // m_buttonPersistSelect
            // 
            this.m_buttonPersistSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_buttonPersistSelect.BackColor = System.Drawing.SystemColors.Window;
            this.m_buttonPersistSelect.FlatAppearance.BorderSize = 0;
            this.m_buttonPersistSelect.Location = new System.Drawing.Point(155, 2);
            this.m_buttonPersistSelect.Name = "m_buttonPersistSelect";
            this.m_buttonPersistSelect.Size = new System.Drawing.Size(24, 24);
            this.m_buttonPersistSelect.TabIndex = 3;
            this.toolTip1.SetToolTip(this.m_buttonPersistSelect, "Synchronize Views");
            this.m_buttonPersistSelect.UseVisualStyleBackColor = false;
            this.m_buttonPersistSelect.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_buttonPersistSelect_MouseUp);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.m_buttonNext);
            this.panel2.Controls.Add(this.m_comboBoxSearch);
            this.panel2.Controls.Add(this.m_buttonPrevious);
            this.panel2.Location = new System.Drawing.Point(2, 1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(148, 26);
            this.panel2.TabIndex = 2;
            // 
            // m_buttonNext
            // 
            this.m_buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_buttonNext.BackColor = System.Drawing.SystemColors.Window;
            this.m_buttonNext.FlatAppearance.BorderSize = 0;
            this.m_buttonNext.Location = new System.Drawing.Point(121, 0);
            this.m_buttonNext.Name = "m_buttonNext";
            this.m_buttonNext.Size = new System.Drawing.Size(24, 24);
            this.m_buttonNext.TabIndex = 3;
            this.toolTip1.SetToolTip(this.m_buttonNext, "Find Next");
            this.m_buttonNext.UseVisualStyleBackColor = false;
            this.m_buttonNext.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_buttonNext_MouseClick);
            // 
            // m_comboBoxSearch
            // 
            this.m_comboBoxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_comboBoxSearch.BackColor = System.Drawing.SystemColors.Window;
            this.m_comboBoxSearch.ContextMenuStrip = this.contextMenuStrip1;
            this.m_comboBoxSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_comboBoxSearch.FormattingEnabled = true;
            this.m_comboBoxSearch.Location = new System.Drawing.Point(0, 0);
            this.m_comboBoxSearch.Name = "m_comboBoxSearch";
            this.m_comboBoxSearch.Size = new System.Drawing.Size(97, 24);
            this.m_comboBoxSearch.TabIndex = 0;
            this.toolTip1.SetToolTip(this.m_comboBoxSearch, "Search");
            this.m_comboBoxSearch.TextChanged += new System.EventHandler(this.m_comboBoxSearch_TextChanged);
            this.m_comboBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_comboBoxSearch_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearSearchToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(140, 26);
            // 
            // clearSearchToolStripMenuItem
            // 
            this.clearSearchToolStripMenuItem.Name = "clearSearchToolStripMenuItem";
            this.clearSearchToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.clearSearchToolStripMenuItem.Text = "Clear Search";
            this.clearSearchToolStripMenuItem.Click += new System.EventHandler(this.clearSearchToolStripMenuItem_Click);
            // 
            // m_buttonPrevious
            // 
            this.m_buttonPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_buttonPrevious.BackColor = System.Drawing.SystemColors.Window;
            this.m_buttonPrevious.FlatAppearance.BorderSize = 0;
            this.m_buttonPrevious.Location = new System.Drawing.Point(97, 0);
            this.m_buttonPrevious.Name = "m_buttonPrevious";
            this.m_buttonPrevious.Size = new System.Drawing.Size(24, 24);
            this.m_buttonPrevious.TabIndex = 2;
            this.toolTip1.SetToolTip(this.m_buttonPrevious, "Find Previous");
            this.m_buttonPrevious.UseVisualStyleBackColor = false;
            this.m_buttonPrevious.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_buttonPrevious_MouseClick);
            // 
            // m_buttonFilter
            // 
            this.m_buttonFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_buttonFilter.BackColor = System.Drawing.SystemColors.Window;
            this.m_buttonFilter.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.m_buttonFilter.FlatAppearance.BorderSize = 0;
            this.m_buttonFilter.Location = new System.Drawing.Point(180, 2);
            this.m_buttonFilter.Name = "m_buttonFilter";
            this.m_buttonFilter.Size = new System.Drawing.Size(24, 24);
            this.m_buttonFilter.TabIndex = 1;
            this.toolTip1.SetToolTip(this.m_buttonFilter, "Filter");
            this.m_buttonFilter.UseVisualStyleBackColor = false;
            this.m_buttonFilter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_buttonFilter_MouseUp);
            // 
            // contextMenuStripFiltering
            // 
            this.contextMenuStripFiltering.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearAllFiltersToolStripMenuItem,
            this.toolStripSeparator1,
            this.filterByDeviceTypeToolStripMenuItem,
            this.filterByCategoryToolStripMenuItem});
            this.contextMenuStripFiltering.Name = "contextMenuStrip2";
            this.contextMenuStripFiltering.Size = new System.Drawing.Size(182, 76);
            this.contextMenuStripFiltering.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuStripFiltering_Closing);
            this.contextMenuStripFiltering.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripFiltering_Opening);
            // 
            // clearAllFiltersToolStripMenuItem
            // 
            this.clearAllFiltersToolStripMenuItem.Name = "clearAllFiltersToolStripMenuItem";
            this.clearAllFiltersToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.clearAllFiltersToolStripMenuItem.Text = "Clear All Filters";
            this.clearAllFiltersToolStripMenuItem.Click += new System.EventHandler(this.clearAllFiltersToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(178, 6);
            // 
            // filterByDeviceTypeToolStripMenuItem
            // 
            this.filterByDeviceTypeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripCheckedListBoxByProxy,
            this.toolStripSeparator2,
            this.doneProxyToolStripMenuItem});
            this.filterByDeviceTypeToolStripMenuItem.Name = "filterByDeviceTypeToolStripMenuItem";
            this.filterByDeviceTypeToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.filterByDeviceTypeToolStripMenuItem.Text = "Filter by Device Type";
            // 
            // toolStripCheckedListBoxByProxy
            // 
            this.toolStripCheckedListBoxByProxy.CheckedOnClick = true;
            this.toolStripCheckedListBoxByProxy.Name = "toolStripCheckedListBoxByProxy";
            this.toolStripCheckedListBoxByProxy.Size = new System.Drawing.Size(120, 96);
            this.toolStripCheckedListBoxByProxy.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.toolStripCheckedListBoxByProxy_ItemCheck);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(99, 6);
            // 
            // doneProxyToolStripMenuItem
            // 
            this.doneProxyToolStripMenuItem.Name = "doneProxyToolStripMenuItem";
            this.doneProxyToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.doneProxyToolStripMenuItem.Text = "Done";
            // 
            // filterByCategoryToolStripMenuItem
            // 
            this.filterByCategoryToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripCheckedListBoxByCategory,
            this.toolStripSeparator3,
            this.doneCategoryToolStripMenuItem});
            this.filterByCategoryToolStripMenuItem.Name = "filterByCategoryToolStripMenuItem";
            this.filterByCategoryToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.filterByCategoryToolStripMenuItem.Text = "Filter by Category";
            // 
            // toolStripCheckedListBoxByCategory
            // 
            this.toolStripCheckedListBoxByCategory.CheckedOnClick = true;
            this.toolStripCheckedListBoxByCategory.Name = "toolStripCheckedListBoxByCategory";
            this.toolStripCheckedListBoxByCategory.Size = new System.Drawing.Size(120, 96);
            this.toolStripCheckedListBoxByCategory.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.toolStripCheckedListBoxByCategory_ItemCheck);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(99, 6);
            // 
            // doneCategoryToolStripMenuItem
            // 
            this.doneCategoryToolStripMenuItem.Name = "doneCategoryToolStripMenuItem";
            this.doneCategoryToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.doneCategoryToolStripMenuItem.Text = "Done";
            // 
            // persistViewToolStripCheckedListBox
            // 
            this.persistViewToolStripCheckedListBox.CheckedOnClick = true;
            this.persistViewToolStripCheckedListBox.Name = "persistViewToolStripCheckedListBox";
            this.persistViewToolStripCheckedListBox.Size = new System.Drawing.Size(120, 96);
            // 
            // contextMenuStripPersistSelect
            // 
            this.contextMenuStripPersistSelect.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearAllPersistToolStripMenuItem,
            this.toolStripSeparator4,
            this.toolStripTextBox1,
            this.persistViewToolStripCheckedListBox,
            this.toolStripSeparator5,
            this.donePersistToolStripMenuItem});
            this.contextMenuStripPersistSelect.Name = "contextMenuStripPersistSelect";
            this.contextMenuStripPersistSelect.Size = new System.Drawing.Size(211, 177);
            this.contextMenuStripPersistSelect.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuStripPersistSelect_Closing);
            // 
            // clearAllPersistToolStripMenuItem
            // 
            this.clearAllPersistToolStripMenuItem.Name = "clearAllPersistToolStripMenuItem";
            this.clearAllPersistToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.clearAllPersistToolStripMenuItem.Text = "Clear All";
            this.clearAllPersistToolStripMenuItem.Click += new System.EventHandler(this.clearAllPersistToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(207, 6);
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.BackColor = System.Drawing.SystemColors.Window;
            this.toolStripTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.ReadOnly = true;
            this.toolStripTextBox1.Size = new System.Drawing.Size(150, 16);
            this.toolStripTextBox1.Text = "Sync System Design with:";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(207, 6);
            // 
            // donePersistToolStripMenuItem
            // 
            this.donePersistToolStripMenuItem.Name = "donePersistToolStripMenuItem";
            this.donePersistToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.donePersistToolStripMenuItem.Text = "Done";
            // 
            // m_deviceTree
            // 
            this.m_deviceTree.AutoEdit = false;
            this.m_deviceTree.CellEditUseWholeCell = false;
            this.m_deviceTree.DelaySelection = false;
            this.m_deviceTree.DisplayControlControl = true;
            this.m_deviceTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_deviceTree.FullRowSelect = true;
            this.m_deviceTree.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_deviceTree.HideSelection = false;
            this.m_deviceTree.IsSearchOnSortColumn = false;
            this.m_deviceTree.Location = new System.Drawing.Point(0, 31);
            this.m_deviceTree.Name = "m_deviceTree";
            this.m_deviceTree.ShowGroups = false;
            this.m_deviceTree.Size = new System.Drawing.Size(208, 281);
            this.m_deviceTree.TabIndex = 1;
            this.m_deviceTree.UseCellFormatEvents = true;
            this.m_deviceTree.UseCompatibleStateImageBehavior = false;
            this.m_deviceTree.UseHotItem = true;
            this.m_deviceTree.VariableTypeFilter = "";
            this.m_deviceTree.View = System.Windows.Forms.View.Details;
            this.m_deviceTree.ViewName = "";
            this.m_deviceTree.VirtualMode = true;
            this.m_deviceTree.SelectedItemChanged += new SelectedItemChangedEventHandler(this.m_deviceTree_SelectedItemChanged);
            this.m_deviceTree.SelectedVariableChanged += new SelectedVariableChangedEventHandler(this.m_deviceTree_SelectedVariableChanged);
            this.m_deviceTree.ExpandedObjectsChanged += new ExpandedObjectsChangedEventHandler(this.m_deviceTree_ExpandedObjectsChanged);
            this.m_deviceTree.TreeChanged += new TreeChangedEventHandler(this.m_deviceTree_TreeChanged);
            this.m_deviceTree.CanDrop += new System.EventHandler<BrightIdeasSoftware.OlvDropEventArgs>(this.m_deviceTree_CanDrop);
            this.m_deviceTree.Dropped += new System.EventHandler<BrightIdeasSoftware.OlvDropEventArgs>(this.m_deviceTree_Dropped);
            // 
            // DeviceTreeSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_deviceTree);
            this.Controls.Add(this.panel1);
            this.Name = "DeviceTreeSearch";
            this.Size = new System.Drawing.Size(208, 312);
            this.Load += new System.EventHandler(this.DeviceTreeSearch_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStripFiltering.ResumeLayout(false);
            this.contextMenuStripPersistSelect.ResumeLayout(false);
            this.contextMenuStripPersistSelect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_deviceTree)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button m_buttonFilter;
        private System.Windows.Forms.ComboBox m_comboBoxSearch;
        private DeviceTree m_deviceTree;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem clearSearchToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripFiltering;
        private System.Windows.Forms.ToolStripMenuItem clearAllFiltersToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.Button m_buttonNext;
        private System.Windows.Forms.Button m_buttonPrevious;
        private System.Windows.Forms.ToolStripMenuItem filterByDeviceTypeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem filterByCategoryToolStripMenuItem;
        private BrightIdeasSoftware.ToolStripCheckedListBox toolStripCheckedListBoxByProxy;
        private BrightIdeasSoftware.ToolStripCheckedListBox toolStripCheckedListBoxByCategory;
        private BrightIdeasSoftware.ToolStripCheckedListBox persistViewToolStripCheckedListBox;
        private System.Windows.Forms.ToolStripMenuItem doneCategoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem doneProxyToolStripMenuItem;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button m_buttonPersistSelect;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPersistSelect;
        private System.Windows.Forms.ToolStripMenuItem clearAllPersistToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
        private System.Windows.Forms.ToolStripMenuItem donePersistToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
