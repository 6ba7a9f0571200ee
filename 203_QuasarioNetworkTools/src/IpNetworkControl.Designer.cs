using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Aga.Controls.Tree;

using Quasario.Client;

namespace Quasario.NetworkTools
{
	public class IpNetworkControl : NetworkToolsControl
	{
		private IContainer components;
		private TreeViewAdv m_ipTree;
		private TreeColumn m_deviceNameColumn;
		private TreeColumn m_addressColumn;
		private TreeColumn m_portColumn;
		private TreeColumn m_statusColumn;
		private Aga.Controls.Tree.NodeControls.NodeIcon m_deviceIconControl;
		private Aga.Controls.Tree.NodeControls.NodeTextBox m_deviceNameControl;
		private Aga.Controls.Tree.NodeControls.NodeTextBox m_addressControl;
		private Aga.Controls.Tree.NodeControls.NodeIntegerTextBox m_portControl;
		private Aga.Controls.Tree.NodeControls.NodeTextBox m_statusControl;
		private Aga.Controls.Tree.NodeControls.NodeIcon m_statusIconControl;
		private Label label1;
		private RadioButton m_viewAsTreeRadioButton;
		private RadioButton m_viewAsListRadioButton;
		private Label label2;
		
		private IpDeviceTreeModel m_ipTreeModel = new IpDeviceTreeModel();
		private IpDeviceListModel m_ipListModel = new IpDeviceListModel();
		
		public IpNetworkControl()
		{
			InitializeComponent();
		}
		
		public override void RefreshTab()
		{
			Status = "Updating IP connections...";
			
			// don't do anything to the tree while we're making changes
			if (m_ipTree.Model == null)
				m_ipTree.BeginUpdate();
			
			foreach(Connection connection in C4System.Instance.BindingManager.GetNetworkConnections().Values)
			{
				if (connection.Name == "Director" || connection.Type == AddressType.TCPUDP || !connection.ShouldShowThisConnectionInNetworkStatus())
					continue;
				
				m_ipTreeModel.UpdateConnection(connection);
				m_ipListModel.UpdateConnection(connection);
			}
			
			if (m_ipTree.Model == null)
			{
				if (m_viewAsTreeRadioButton.Checked == true)
				{
					m_ipTree.ShowLines = true;
					m_ipTree.ShowPlusMinus = true;
					m_ipTree.Model = new SortedTreeModel(m_ipTreeModel);
					
					foreach(TreeNodeAdv node in m_ipTree.AllNodes)
					{
						IpDeviceNode ipDevice = node.Tag as IpDeviceNode;
						if (ipDevice != null && ipDevice.StatusIcon == null)
							node.Expand();
						else
							node.Collapse();
					}
				}
				else
				{
					m_ipTree.ShowLines = false;
					m_ipTree.ShowPlusMinus = false;
					m_ipTree.Model = new SortedTreeModel(m_ipListModel);
					m_ipTree.ExpandAll();
				}
				
				TreeColumn column = m_ipTree.Columns[0];
				column.SortOrder = SortOrder.Ascending;
				((SortedTreeModel)m_ipTree.Model).Comparer = new IpDeviceTreeSorter(column.Header, column.SortOrder); // force resort
				
				m_ipTree.EndUpdate();
			}
			
			Status = "Updating IP connections... Done.";
		}
		
		public override string TabName
		{
			get { return "IP Network"; }
		}
		
		private void m_ipTree_ColumnClicked(object sender, TreeColumnEventArgs e)
		{
			TreeColumn column = e.Column;
			
			if (column.SortOrder == SortOrder.Ascending)
				column.SortOrder = SortOrder.Descending;
			else
				column.SortOrder = SortOrder.Ascending;
			
			SortedTreeModel sortedModel = m_ipTree.Model as SortedTreeModel;
			if (sortedModel != null)
				sortedModel.Comparer = new IpDeviceTreeSorter(column.Header, column.SortOrder);
		}
		
		private void m_viewAsTreeRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			m_ipTree.Model = null; // will force a refresh
			RefreshTab();
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.m_ipTree = new Aga.Controls.Tree.TreeViewAdv();
			this.m_deviceNameColumn = new Aga.Controls.Tree.TreeColumn();
			this.m_addressColumn = new Aga.Controls.Tree.TreeColumn();
			this.m_portColumn = new Aga.Controls.Tree.TreeColumn();
			this.m_statusColumn = new Aga.Controls.Tree.TreeColumn();
			this.m_deviceIconControl = new Aga.Controls.Tree.NodeControls.NodeIcon();
			this.m_deviceNameControl = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.m_addressControl = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.m_portControl = new Aga.Controls.Tree.NodeControls.NodeIntegerTextBox();
			this.m_statusIconControl = new Aga.Controls.Tree.NodeControls.NodeIcon();
			this.m_statusControl = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_viewAsTreeRadioButton = new System.Windows.Forms.RadioButton();
			this.m_viewAsListRadioButton = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_ipTree
			// 
			this.m_ipTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_ipTree.AutoRowHeight = true;
			this.m_ipTree.BackColor = System.Drawing.SystemColors.Window;
			this.m_ipTree.Columns.Add(this.m_deviceNameColumn);
			this.m_ipTree.Columns.Add(this.m_addressColumn);
			this.m_ipTree.Columns.Add(this.m_portColumn);
			this.m_ipTree.Columns.Add(this.m_statusColumn);
			this.m_ipTree.DefaultToolTipProvider = null;
			this.m_ipTree.DragDropMarkColor = System.Drawing.Color.Black;
			this.m_ipTree.FullRowSelect = true;
			this.m_ipTree.HideSelection = true;
			this.m_ipTree.LineColor = System.Drawing.SystemColors.ControlDark;
			this.m_ipTree.Location = new System.Drawing.Point(3, 22);
			this.m_ipTree.Model = null;
			this.m_ipTree.Name = "m_ipTree";
			this.m_ipTree.NodeControls.Add(this.m_deviceIconControl);
			this.m_ipTree.NodeControls.Add(this.m_deviceNameControl);
			this.m_ipTree.NodeControls.Add(this.m_addressControl);
			this.m_ipTree.NodeControls.Add(this.m_portControl);
			this.m_ipTree.NodeControls.Add(this.m_statusIconControl);
			this.m_ipTree.NodeControls.Add(this.m_statusControl);
			this.m_ipTree.SelectedNode = null;
			this.m_ipTree.Size = new System.Drawing.Size(534, 375);
			this.m_ipTree.TabIndex = 0;
			this.m_ipTree.Text = "m_ipTreeView";
			this.m_ipTree.UseColumns = true;
			this.m_ipTree.ColumnClicked += new System.EventHandler<Aga.Controls.Tree.TreeColumnEventArgs>(this.m_ipTree_ColumnClicked);
			// 
			// m_deviceNameColumn
			// 
			this.m_deviceNameColumn.Header = "Device Name";
			this.m_deviceNameColumn.Sortable = true;
			this.m_deviceNameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.m_deviceNameColumn.TooltipText = null;
			this.m_deviceNameColumn.Width = 260;
			// 
			// m_addressColumn
			// 
			this.m_addressColumn.Header = "Address";
			this.m_addressColumn.Sortable = true;
			this.m_addressColumn.SortOrder = System.Windows.Forms.SortOrder.None;
			this.m_addressColumn.TooltipText = null;
			this.m_addressColumn.Width = 130;
			// 
			// m_portColumn
			// 
			this.m_portColumn.Header = "Port";
			this.m_portColumn.Sortable = true;
			this.m_portColumn.SortOrder = System.Windows.Forms.SortOrder.None;
			this.m_portColumn.TooltipText = null;
			// 
			// m_statusColumn
			// 
			this.m_statusColumn.Header = "Status";
			this.m_statusColumn.Sortable = true;
			this.m_statusColumn.SortOrder = System.Windows.Forms.SortOrder.None;
			this.m_statusColumn.TooltipText = null;
			this.m_statusColumn.Width = 100;
			// 
			// m_deviceIconControl
			// 
			this.m_deviceIconControl.DataPropertyName = "Icon";
			this.m_deviceIconControl.LeftMargin = 1;
			this.m_deviceIconControl.ParentColumn = this.m_deviceNameColumn;
			// 
			// m_deviceNameControl
			// 
			this.m_deviceNameControl.DataPropertyName = "Name";
			this.m_deviceNameControl.EditEnabled = false;
			this.m_deviceNameControl.IncrementalSearchEnabled = true;
			this.m_deviceNameControl.LeftMargin = 3;
			this.m_deviceNameControl.ParentColumn = this.m_deviceNameColumn;
			this.m_deviceNameControl.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			// 
			// m_addressControl
			// 
			this.m_addressControl.DataPropertyName = "Address";
			this.m_addressControl.EditEnabled = false;
			this.m_addressControl.IncrementalSearchEnabled = true;
			this.m_addressControl.LeftMargin = 3;
			this.m_addressControl.ParentColumn = this.m_addressColumn;
			this.m_addressControl.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			// 
			// m_portControl
			// 
			this.m_portControl.DataPropertyName = "Port";
			this.m_portControl.EditEnabled = false;
			this.m_portControl.IncrementalSearchEnabled = true;
			this.m_portControl.LeftMargin = 3;
			this.m_portControl.ParentColumn = this.m_portColumn;
			this.m_portControl.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			// 
			// m_statusIconControl
			// 
			this.m_statusIconControl.DataPropertyName = "StatusIcon";
			this.m_statusIconControl.LeftMargin = 1;
			this.m_statusIconControl.ParentColumn = this.m_statusColumn;
			// 
			// m_statusControl
			// 
			this.m_statusControl.DataPropertyName = "StatusText";
			this.m_statusControl.EditEnabled = false;
			this.m_statusControl.IncrementalSearchEnabled = true;
			this.m_statusControl.LeftMargin = 3;
			this.m_statusControl.ParentColumn = this.m_statusColumn;
			this.m_statusControl.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(386, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(47, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "View as:";
			// 
			// m_viewAsTreeRadioButton
			// 
			this.m_viewAsTreeRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_viewAsTreeRadioButton.AutoSize = true;
			this.m_viewAsTreeRadioButton.Checked = true;
			this.m_viewAsTreeRadioButton.Location = new System.Drawing.Point(439, 3);
			this.m_viewAsTreeRadioButton.Name = "m_viewAsTreeRadioButton";
			this.m_viewAsTreeRadioButton.Size = new System.Drawing.Size(47, 17);
			this.m_viewAsTreeRadioButton.TabIndex = 2;
			this.m_viewAsTreeRadioButton.TabStop = true;
			this.m_viewAsTreeRadioButton.Text = "Tree";
			this.m_viewAsTreeRadioButton.UseVisualStyleBackColor = true;
			this.m_viewAsTreeRadioButton.CheckedChanged += new System.EventHandler(this.m_viewAsTreeRadioButton_CheckedChanged);
			// 
			// m_viewAsListRadioButton
			// 
			this.m_viewAsListRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_viewAsListRadioButton.AutoSize = true;
			this.m_viewAsListRadioButton.Location = new System.Drawing.Point(492, 3);
			this.m_viewAsListRadioButton.Name = "m_viewAsListRadioButton";
			this.m_viewAsListRadioButton.Size = new System.Drawing.Size(41, 17);
			this.m_viewAsListRadioButton.TabIndex = 3;
			this.m_viewAsListRadioButton.Text = "List";
			this.m_viewAsListRadioButton.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 5);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(116, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "IP Device Connections";
			// 
			// IpNetworkControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_viewAsListRadioButton);
			this.Controls.Add(this.m_viewAsTreeRadioButton);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_ipTree);
			this.Name = "IpNetworkControl";
			this.Size = new System.Drawing.Size(540, 400);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
