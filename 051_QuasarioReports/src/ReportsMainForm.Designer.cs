namespace Quasario.Reports
{
	partial class ReportsMainForm
	{
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			System.Windows.Forms.TreeNode systemNode = new System.Windows.Forms.TreeNode("System");
			System.Windows.Forms.TreeNode panelReportNode = new System.Windows.Forms.TreeNode("Panel Report");
			System.Windows.Forms.TreeNode moduleReportNode = new System.Windows.Forms.TreeNode("Module Report");
			System.Windows.Forms.TreeNode loadScheduleNode = new System.Windows.Forms.TreeNode("Load Schedule");
			System.Windows.Forms.TreeNode centralizedLightingNode = new System.Windows.Forms.TreeNode("Centralized Lighting", new System.Windows.Forms.TreeNode[] { panelReportNode, moduleReportNode, loadScheduleNode });
			System.Windows.Forms.TreeNode keypadEngravingNode = new System.Windows.Forms.TreeNode("Keypad Engraving");
			System.Windows.Forms.TreeNode exportEngravingOrderNode = new System.Windows.Forms.TreeNode("Export Engraving Order");
			System.Windows.Forms.TreeNode engravingNode = new System.Windows.Forms.TreeNode("Engraving", new System.Windows.Forms.TreeNode[] { keypadEngravingNode, exportEngravingOrderNode });
			System.Windows.Forms.TreeNode upgradeReportsNode = new System.Windows.Forms.TreeNode("Upgrade Reports");
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportsMainForm));
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.m_statusStrip = new System.Windows.Forms.StatusStrip();
			this.m_status = new System.Windows.Forms.ToolStripStatusLabel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.m_statusStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			//
			// toolStripContainer1
			//
			this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.m_statusStrip);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(745, 429);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.Size = new System.Drawing.Size(745, 476);
			this.toolStripContainer1.TabIndex = 0;
			this.toolStripContainer1.Text = "toolStripContainer1";
			//
			// m_statusStrip
			//
			this.m_statusStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.m_statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.m_status });
			this.m_statusStrip.Location = new System.Drawing.Point(0, 0);
			this.m_statusStrip.Name = "m_statusStrip";
			this.m_statusStrip.Size = new System.Drawing.Size(745, 22);
			this.m_statusStrip.TabIndex = 0;
			//
			// m_status
			//
			this.m_status.Name = "m_status";
			this.m_status.Size = new System.Drawing.Size(0, 17);
			//
			// splitContainer1
			//
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.treeView1);
			this.splitContainer1.Size = new System.Drawing.Size(745, 429);
			this.splitContainer1.SplitterDistance = 172;
			this.splitContainer1.TabIndex = 0;
			//
			// treeView1
			//
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.HideSelection = false;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			systemNode.Name = "SystemNode";
			systemNode.Tag = "SystemReportsNode";
			systemNode.Text = "System";
			panelReportNode.Name = "PanelReportNode";
			panelReportNode.Tag = "PanelReportNode";
			panelReportNode.Text = "Panel Report";
			moduleReportNode.Name = "ModuleReportNode";
			moduleReportNode.Tag = "ModuleReportNode";
			moduleReportNode.Text = "Module Report";
			loadScheduleNode.Name = "LoadScheduleNode";
			loadScheduleNode.Tag = "LoadScheduleNode";
			loadScheduleNode.Text = "Load Schedule";
			centralizedLightingNode.Name = "PanelizedLightingNode";
			centralizedLightingNode.Text = "Centralized Lighting";
			keypadEngravingNode.Name = "KeypadEngravingNode";
			keypadEngravingNode.Tag = "KeypadEngravingNode";
			keypadEngravingNode.Text = "Keypad Engraving";
			exportEngravingOrderNode.Name = "ExportEngravingOrderNode";
			exportEngravingOrderNode.Tag = "ExportEngravingOrderNode";
			exportEngravingOrderNode.Text = "Export Engraving Order";
			engravingNode.Name = "EngravingNode";
			engravingNode.Text = "Engraving";
			upgradeReportsNode.Name = "upgradereports";
			upgradeReportsNode.Text = "Upgrade Reports";
			this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { systemNode, centralizedLightingNode, engravingNode, upgradeReportsNode });
			this.treeView1.ShowPlusMinus = false;
			this.treeView1.Size = new System.Drawing.Size(172, 429);
			this.treeView1.TabIndex = 0;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			//
			// ReportsMainForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(745, 476);
			this.Controls.Add(this.toolStripContainer1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ReportsMainForm";
			this.Text = "Reports";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReportsMainForm_FormClosing);
			this.Load += new System.EventHandler(this.ReportsForm_Load);
			this.Shown += new System.EventHandler(this.ReportsMainForm_Shown);
			this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.m_statusStrip.ResumeLayout(false);
			this.m_statusStrip.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private System.Windows.Forms.StatusStrip m_statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel m_status;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TreeView treeView1;
	}
}
