using System.Windows.Forms;
using Quasario.Designer.Controls;
using BrightIdeasSoftware;

namespace Quasario.Designer.Variables
{
    partial class VariableViewControl
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
            this.m_subHeader = new Quasario.Designer.Controls.GradientPanel();
            this.deleteButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.m_includesystemCheckBox = new System.Windows.Forms.CheckBox();
            this.variablesListView = new BrightIdeasSoftware.FastObjectListView();
            this.variablenameColumn = new BrightIdeasSoftware.OLVColumn();
            this.valueColumn = new BrightIdeasSoftware.OLVColumn();
            this.typeColumn = new BrightIdeasSoftware.OLVColumn();
            this.descriptionColumn = new BrightIdeasSoftware.OLVColumn();
            this.lastupdatedColumn = new BrightIdeasSoftware.OLVColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.systemvariablesListView = new BrightIdeasSoftware.FastObjectListView();
            this.sv_nameColumn = new BrightIdeasSoftware.OLVColumn();
            this.sv_devicenameColumn = new BrightIdeasSoftware.OLVColumn();
            this.sv_valueColumn = new BrightIdeasSoftware.OLVColumn();
            this.sv_variabletypeColumn = new BrightIdeasSoftware.OLVColumn();
            this.sv_descriptionColumn = new BrightIdeasSoftware.OLVColumn();
            this.sv_lastupdatedColumn = new BrightIdeasSoftware.OLVColumn();
            this.m_subHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.variablesListView)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.systemvariablesListView)).BeginInit();
            this.SuspendLayout();
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.HasBottomBorder = true;
            this.gradientPanel1.HasTopBorder = false;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.InLargeBackground;
            this.gradientPanel1.Size = new System.Drawing.Size(800, 23);
            this.gradientPanel1.TabIndex = 18;
            this.gradientPanel1.Text = "Variables";
            this.m_subHeader.Controls.Add(this.deleteButton);
            this.m_subHeader.Controls.Add(this.addButton);
            this.m_subHeader.Controls.Add(this.m_includesystemCheckBox);
            this.m_subHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_subHeader.HasBottomBorder = true;
            this.m_subHeader.HasTopBorder = false;
            this.m_subHeader.Location = new System.Drawing.Point(0, 23);
            this.m_subHeader.Name = "m_subHeader";
            this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.InMediumBackground;
            this.m_subHeader.Size = new System.Drawing.Size(800, 23);
            this.m_subHeader.TabIndex = 19;
            this.m_subHeader.Text = " ";
            this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteButton.Location = new System.Drawing.Point(740, 1);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(48, 20);
            this.deleteButton.TabIndex = 2;
            this.deleteButton.Text = "Delete";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addButton.Location = new System.Drawing.Point(686, 1);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(48, 20);
            this.addButton.TabIndex = 1;
            this.addButton.Text = "Add ...";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            this.m_includesystemCheckBox.AutoSize = true;
            this.m_includesystemCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_includesystemCheckBox.Location = new System.Drawing.Point(14, 4);
            this.m_includesystemCheckBox.Name = "m_includesystemCheckBox";
            this.m_includesystemCheckBox.Size = new System.Drawing.Size(143, 17);
            this.m_includesystemCheckBox.TabIndex = 0;
            this.m_includesystemCheckBox.Text = "Display System Variables";
            this.toolTip1.SetToolTip(this.m_includesystemCheckBox, "User variables display with Yellow background\r\nwhen System variables are displayed." +
                    "");
            this.m_includesystemCheckBox.UseVisualStyleBackColor = false;
            this.m_includesystemCheckBox.CheckedChanged += new System.EventHandler(this.m_includesystemCheckBox_CheckedChanged);
            this.variablesListView.AllColumns.Add(this.variablenameColumn);
            this.variablesListView.AllColumns.Add(this.valueColumn);
            this.variablesListView.AllColumns.Add(this.typeColumn);
            this.variablesListView.AllColumns.Add(this.descriptionColumn);
            this.variablesListView.AllColumns.Add(this.lastupdatedColumn);
            this.variablesListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this.variablesListView.CellEditUseWholeCell = false;
            this.variablesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.variablenameColumn,
            this.valueColumn,
            this.typeColumn,
            this.descriptionColumn,
            this.lastupdatedColumn});
            this.variablesListView.ContextMenuStrip = this.contextMenuStrip1;
            this.variablesListView.CopySelectionOnControlC = false;
            this.variablesListView.CopySelectionOnControlCUsesDragSource = false;
            this.variablesListView.Cursor = System.Windows.Forms.Cursors.Default;
            this.variablesListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.variablesListView.EmptyListMsg = "No User Variables defined.";
            this.variablesListView.FullRowSelect = true;
            this.variablesListView.GridLines = true;
            this.variablesListView.HideSelection = false;
            this.variablesListView.Location = new System.Drawing.Point(0, 0);
            this.variablesListView.Name = "variablesListView";
            this.variablesListView.SelectAllOnControlA = false;
            this.variablesListView.ShowGroups = false;
            this.variablesListView.ShowItemToolTips = true;
            this.variablesListView.Size = new System.Drawing.Size(800, 256);
            this.variablesListView.TabIndex = 20;
            this.variablesListView.UseCompatibleStateImageBehavior = false;
            this.variablesListView.UseFilterIndicator = true;
            this.variablesListView.UseFiltering = true;
            this.variablesListView.View = System.Windows.Forms.View.Details;
            this.variablesListView.VirtualMode = true;
            this.variablesListView.CellEditFinishing += new BrightIdeasSoftware.CellEditEventHandler(this.variablesListView_CellEditFinishing);
            this.variablesListView.CellEditStarting += new BrightIdeasSoftware.CellEditEventHandler(this.variablesListView_CellEditStarting);
            this.variablesListView.CellToolTipShowing += new System.EventHandler<BrightIdeasSoftware.ToolTipShowingEventArgs>(this.variablesListView_CellToolTipShowing);
            this.variablesListView.SelectionChanged += new System.EventHandler(this.variablesListView_SelectionChanged);
            this.variablenameColumn.AspectName = "Name";
            this.variablenameColumn.Text = "Variable Name";
            this.variablenameColumn.Width = 229;
            this.valueColumn.AspectName = "";
            this.valueColumn.Groupable = false;
            this.valueColumn.Text = "Value";
            this.valueColumn.UseFiltering = false;
            this.valueColumn.Width = 164;
            this.typeColumn.AspectName = "VariableType";
            this.typeColumn.IsEditable = false;
            this.typeColumn.Text = "Type";
            this.typeColumn.Width = 103;
            this.descriptionColumn.AspectName = "Description";
            this.descriptionColumn.Groupable = false;
            this.descriptionColumn.Text = "Description";
            this.descriptionColumn.UseFiltering = false;
            this.descriptionColumn.Width = 197;
            this.lastupdatedColumn.AspectName = "LastUpdated";
            this.lastupdatedColumn.Groupable = false;
            this.lastupdatedColumn.IsEditable = false;
            this.lastupdatedColumn.Text = "Last Updated";
            this.lastupdatedColumn.UseFiltering = false;
            this.lastupdatedColumn.Width = 150;
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.refreshToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(132, 70);
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.addToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.addToolStripMenuItem.Text = "Add ...";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 46);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.variablesListView);
            this.splitContainer1.Panel2.Controls.Add(this.systemvariablesListView);
            this.splitContainer1.Size = new System.Drawing.Size(800, 538);
            this.splitContainer1.SplitterDistance = 256;
            this.splitContainer1.TabIndex = 21;
            this.systemvariablesListView.AllColumns.Add(this.sv_nameColumn);
            this.systemvariablesListView.AllColumns.Add(this.sv_devicenameColumn);
            this.systemvariablesListView.AllColumns.Add(this.sv_valueColumn);
            this.systemvariablesListView.AllColumns.Add(this.sv_variabletypeColumn);
            this.systemvariablesListView.AllColumns.Add(this.sv_descriptionColumn);
            this.systemvariablesListView.AllColumns.Add(this.sv_lastupdatedColumn);
            this.systemvariablesListView.CellEditUseWholeCell = false;
            this.systemvariablesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.sv_nameColumn,
            this.sv_devicenameColumn,
            this.sv_valueColumn,
            this.sv_variabletypeColumn,
            this.sv_descriptionColumn,
            this.sv_lastupdatedColumn});
            this.systemvariablesListView.Cursor = System.Windows.Forms.Cursors.Default;
            this.systemvariablesListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.systemvariablesListView.FullRowSelect = true;
            this.systemvariablesListView.GridLines = true;
            this.systemvariablesListView.HideSelection = false;
            this.systemvariablesListView.Location = new System.Drawing.Point(0, 0);
            this.systemvariablesListView.MultiSelect = false;
            this.systemvariablesListView.Name = "systemvariablesListView";
            this.systemvariablesListView.ShowCommandMenuOnRightClick = true;
            this.systemvariablesListView.ShowGroups = false;
            this.systemvariablesListView.ShowItemToolTips = true;
            this.systemvariablesListView.Size = new System.Drawing.Size(800, 278);
            this.systemvariablesListView.TabIndex = 21;
            this.systemvariablesListView.UseCompatibleStateImageBehavior = false;
            this.systemvariablesListView.UseFilterIndicator = true;
            this.systemvariablesListView.UseFiltering = true;
            this.systemvariablesListView.View = System.Windows.Forms.View.Details;
            this.systemvariablesListView.VirtualMode = true;
            this.systemvariablesListView.CellToolTipShowing += new System.EventHandler<BrightIdeasSoftware.ToolTipShowingEventArgs>(this.systemvariablesListView_CellToolTipShowing);
            this.sv_nameColumn.AspectName = "Name";
            this.sv_nameColumn.IsEditable = false;
            this.sv_nameColumn.Text = "System Variable Name";
            this.sv_nameColumn.Width = 229;
            this.sv_devicenameColumn.AspectName = "DeviceName";
            this.sv_devicenameColumn.IsEditable = false;
            this.sv_devicenameColumn.Text = "Device Name";
            this.sv_devicenameColumn.Width = 200;
            this.sv_valueColumn.AspectName = "";
            this.sv_valueColumn.Groupable = false;
            this.sv_valueColumn.Text = "Value";
            this.sv_valueColumn.UseFiltering = false;
            this.sv_valueColumn.Width = 164;
            this.sv_variabletypeColumn.AspectName = "VariableType";
            this.sv_variabletypeColumn.IsEditable = false;
            this.sv_variabletypeColumn.Text = "Type";
            this.sv_variabletypeColumn.Width = 103;
            this.sv_descriptionColumn.AspectName = "Description";
            this.sv_descriptionColumn.Groupable = false;
            this.sv_descriptionColumn.IsEditable = false;
            this.sv_descriptionColumn.Text = "Description";
            this.sv_descriptionColumn.UseFiltering = false;
            this.sv_descriptionColumn.Width = 229;
            this.sv_lastupdatedColumn.AspectName = "LastUpdated";
            this.sv_lastupdatedColumn.Groupable = false;
            this.sv_lastupdatedColumn.IsEditable = false;
            this.sv_lastupdatedColumn.Text = "Last Updated";
            this.sv_lastupdatedColumn.UseFiltering = false;
            this.sv_lastupdatedColumn.Width = 150;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.m_subHeader);
            this.Controls.Add(this.gradientPanel1);
            this.Name = "VariableViewControl";
            this.Size = new System.Drawing.Size(800, 584);
            this.Leave += new System.EventHandler(this.VariableViewControl_Leave);
            this.m_subHeader.ResumeLayout(false);
            this.m_subHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.variablesListView)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.systemvariablesListView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
