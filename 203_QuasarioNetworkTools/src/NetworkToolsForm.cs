using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Client.Settings;
using Quasario.Designer.Interfaces;

namespace Quasario.NetworkTools
{
	/// <summary>
	/// The network tools window: one tab per NetworkToolsControl (IP network, ZigBee network, EmberNet upgrade), and
	/// one per tab agent of the project (ITabAgent: the Z-Wave agent's configuration).
	/// The shown tab is refreshed when it is chosen and then every few seconds;
	/// its ToolsItems fill the Tools drop-down, and its Status shows in the status bar.
	/// </summary>
	public class NetworkToolsForm : SizeManagedForm
	{
		private const int REFRESH_INTERVAL_MS = 5000;

		private IContainer components;
		private ToolStrip m_toolStrip;
		private ToolStripButton m_refreshButton;
		private ToolStripDropDownButton m_toolsButton;
		private TabControl m_tabControl;
		private StatusStrip m_statusStrip;
		private ToolStripStatusLabel m_statusLabel;
		private Timer m_refreshTimer;

		private List<NetworkToolsControl> m_tabs = new List<NetworkToolsControl>();

		public NetworkToolsForm()
		{
			InitializeComponent();

			AddTab(new IpNetworkControl());
			AddTab(new ZigbeeNetworkControl());
			AddTab(new ZigbeeProUpgradeControl());
			// The agents are loaded as the Tools menu loads its menu agents.
			if (C4System.Instance.Connected)
			{
				foreach (SystemAgent agent in C4System.Instance.ItemManager.Agents)
				{
					if (C4System.Instance.ItemManager.LoadAgent(agent) && agent.Agent is ITabAgent)
					{
						TabPage page = new TabPage(((ITabAgent)agent.Agent).TabName);
						page.Tag = agent.Agent;
						Control control = agent.CreateControl(DriverControlType.Tab);
						control.Dock = DockStyle.Fill;
						page.Controls.Add(control);
						m_tabControl.TabPages.Add(page);
					}
				}
			}
		}

		/// <summary>
		/// The text of the status bar; the tabs report what they are doing here.
		/// </summary>
		public string Status
		{
			get { return m_statusLabel.Text; }
			set { m_statusLabel.Text = value; }
		}

		/// <summary>
		/// The tab shown now; null before any tab is added.
		/// </summary>
		public NetworkToolsControl ActiveTab
		{
			get
			{
				TabPage page = m_tabControl.SelectedTab;
				return page == null || page.Controls.Count == 0 ? null : page.Controls[0] as NetworkToolsControl;
			}
		}

		private void AddTab(NetworkToolsControl control)
		{
			TabPage page = new TabPage(control.TabName);
			control.Dock = DockStyle.Fill;
			page.Controls.Add(control);
			m_tabControl.TabPages.Add(page);
			m_tabs.Add(control);
		}

		/// <summary>
		/// Refreshes the shown tab; a tab that fails only reports it in the status bar.
		/// </summary>
		private void RefreshActiveTab()
		{
			NetworkToolsControl tab = ActiveTab;
			ITabAgent agentTab = m_tabControl.SelectedTab != null ? m_tabControl.SelectedTab.Tag as ITabAgent : null;
			if (tab == null && agentTab == null)
				return;
			try
			{
				if (tab != null)
					tab.RefreshTab();
				else
					agentTab.UpdateTab();
			}
			catch (Exception ex)
			{
				Status = ex.Message;
			}
		}

		private void UpdateToolsItems()
		{
			m_toolsButton.DropDownItems.Clear();
			NetworkToolsControl tab = ActiveTab;
			if (tab != null)
			{
				m_toolsButton.DropDownItems.AddRange(tab.ToolsItems.ToArray());
			}
			m_toolsButton.Visible = m_toolsButton.DropDownItems.Count > 0;
		}

		private void m_tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateToolsItems();
			RefreshActiveTab();
		}

		private void m_refreshButton_Click(object sender, EventArgs e)
		{
			RefreshActiveTab();
		}

		private void m_refreshTimer_Tick(object sender, EventArgs e)
		{
			RefreshActiveTab();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			UpdateToolsItems();
			RefreshActiveTab();
			m_refreshTimer.Enabled = true;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			m_refreshTimer.Enabled = false;
			base.OnFormClosed(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.m_toolStrip = new ToolStrip();
			this.m_refreshButton = new ToolStripButton();
			this.m_toolsButton = new ToolStripDropDownButton();
			this.m_tabControl = new TabControl();
			this.m_statusStrip = new StatusStrip();
			this.m_statusLabel = new ToolStripStatusLabel();
			this.m_refreshTimer = new Timer(this.components);
			this.m_toolStrip.SuspendLayout();
			this.m_statusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_refreshButton
			// 
			this.m_refreshButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.m_refreshButton.Name = "m_refreshButton";
			this.m_refreshButton.Text = "Refresh";
			this.m_refreshButton.Click += new EventHandler(this.m_refreshButton_Click);
			// 
			// m_toolsButton
			// 
			this.m_toolsButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.m_toolsButton.Name = "m_toolsButton";
			this.m_toolsButton.Text = "Tools";
			this.m_toolsButton.Visible = false;
			// 
			// m_toolStrip
			// 
			this.m_toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this.m_toolStrip.Items.AddRange(new ToolStripItem[] { this.m_refreshButton, this.m_toolsButton });
			this.m_toolStrip.Name = "m_toolStrip";
			// 
			// m_tabControl
			// 
			this.m_tabControl.Dock = DockStyle.Fill;
			this.m_tabControl.Name = "m_tabControl";
			this.m_tabControl.SelectedIndexChanged += new EventHandler(this.m_tabControl_SelectedIndexChanged);
			// 
			// m_statusLabel
			// 
			this.m_statusLabel.Name = "m_statusLabel";
			this.m_statusLabel.Spring = true;
			this.m_statusLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// m_statusStrip
			// 
			this.m_statusStrip.Items.Add(this.m_statusLabel);
			this.m_statusStrip.Name = "m_statusStrip";
			// 
			// m_refreshTimer
			// 
			this.m_refreshTimer.Interval = REFRESH_INTERVAL_MS;
			this.m_refreshTimer.Tick += new EventHandler(this.m_refreshTimer_Tick);
			// 
			// NetworkToolsForm
			// 
			this.ClientSize = new Size(660, 600);
			this.Controls.Add(this.m_tabControl);
			this.Controls.Add(this.m_toolStrip);
			this.Controls.Add(this.m_statusStrip);
			this.Name = "NetworkToolsForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Network Tools";
			this.m_toolStrip.ResumeLayout(false);
			this.m_toolStrip.PerformLayout();
			this.m_statusStrip.ResumeLayout(false);
			this.m_statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
