// The Properties tab of the design and monitoring views.
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Design
{
	/// <summary>
	/// The Properties tab: a header with the selected item's name over the pages its driver (or
	/// agent) makes with CreateControl, its Properties page and its Control page, one tab each.
	/// An item without either shows a note instead; no item shows nothing. The header follows a
	/// rename on the Director; a new driver file brings the new driver's pages; a removed item
	/// clears the tab.
	/// </summary>
	public class PropertiesTab : System.Windows.Forms.UserControl
	{
		private SystemItem m_systemItem;
		// The driver the shown pages were made by, to see when the item's driver is made anew.
		private object m_pagesOwner;
		private GradientPanel m_header;
		private Quasario.Designer.Controls.TabControl m_pages;
		private Label m_emptyLabel;

		private System.ComponentModel.Container components = null;

		public PropertiesTab()
		{
			InitializeComponent();

			// Subscribes to global events, so Dispose must unsubscribe them or the system keeps
			// this control alive.
			C4System.Instance.ItemChanged += new Quasario.Client.ItemChangedEventHandler(OnItemChanged);
			C4System.Instance.ItemRemoved += new ItemRemovedEventHandler(OnItemRemoved);
		}

		/// <summary>
		/// The item shown; null clears the tab. Setting the item already shown keeps its pages.
		/// </summary>
		public SystemItem SystemItem
		{
			get { return m_systemItem; }
			set
			{
				if (m_systemItem != value)
				{
					m_systemItem = value;
					RebuildPages();
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				C4System.Instance.ItemChanged -= new Quasario.Client.ItemChangedEventHandler(OnItemChanged);
				C4System.Instance.ItemRemoved -= new ItemRemovedEventHandler(OnItemRemoved);
				ClearPages();

				if(components != null)
				{
					components.Dispose();
				}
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
			this.m_header = new Quasario.Designer.Controls.GradientPanel();
			this.m_pages = new Quasario.Designer.Controls.TabControl();
			this.m_emptyLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_header
			// 
			this.m_header.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_header.HasBottomBorder = true;
			this.m_header.HasTopBorder = false;
			this.m_header.Name = "m_header";
			this.m_header.PanelType = Quasario.Designer.Controls.GradientPanelType.SubHeader;
			this.m_header.Size = new System.Drawing.Size(400, 23);
			this.m_header.TabIndex = 0;
			this.m_header.Visible = false;
			// 
			// m_pages
			// 
			this.m_pages.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_pages.HasTopBorder = false;
			this.m_pages.Name = "m_pages";
			this.m_pages.TabIndex = 1;
			this.m_pages.TabType = Quasario.Designer.Controls.TabControlType.Top;
			this.m_pages.Visible = false;
			// 
			// m_emptyLabel
			// 
			this.m_emptyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_emptyLabel.Name = "m_emptyLabel";
			this.m_emptyLabel.TabIndex = 2;
			this.m_emptyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_emptyLabel.UseMnemonic = false;
			this.m_emptyLabel.Visible = false;
			// 
			// PropertiesTab
			// 
			this.Controls.Add(this.m_pages);
			this.Controls.Add(this.m_emptyLabel);
			this.Controls.Add(this.m_header);
			this.Name = "PropertiesTab";
			this.Size = new System.Drawing.Size(400, 300);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The driver or agent that makes the item's pages; null when it has none.
		/// </summary>
		private object PagesOwner(SystemItem item)
		{
			SystemAgent agent = item as SystemAgent;
			if (agent != null)
				return agent.Agent;
			return item.Driver;
		}

		/// <summary>
		/// A new page of the kind from the item's driver or agent; null when it has none.
		/// </summary>
		private static Control CreatePage(object owner, DriverControlType type)
		{
			IDriver driver = owner as IDriver;
			if (driver != null)
				return driver.HasControl(type) ? driver.CreateControl(type) : null;
			IAgent agent = owner as IAgent;
			if (agent != null)
				return agent.HasControl(type) ? agent.CreateControl(type) : null;
			return null;
		}

		private void ClearPages()
		{
			// The last page goes first, so that no page is shown (and loaded) as another gives way.
			while (m_pages.Tabs.Count > 0)
			{
				Quasario.Designer.Controls.TabPage page = m_pages.Tabs[m_pages.Tabs.Count - 1];
				m_pages.Tabs.Remove(page);
				if (page.Control != null)
					page.Control.Dispose();
			}
			m_pages.SelectedTab = null;
			m_pagesOwner = null;
		}

		private void RebuildPages()
		{
			this.SuspendLayout();
			ClearPages();

			if (m_systemItem == null)
			{
				m_header.Visible = false;
				m_pages.Visible = false;
				m_emptyLabel.Visible = false;
			}
			else
			{
				m_header.Text = m_systemItem.Name;
				m_header.Visible = true;

				m_pagesOwner = PagesOwner(m_systemItem);
				AddPage("Properties", CreatePage(m_pagesOwner, DriverControlType.Properties));
				AddPage("Control", CreatePage(m_pagesOwner, DriverControlType.Control));

				bool hasPages = m_pages.Tabs.Count > 0;
				if (hasPages)
					m_pages.SelectedTab = m_pages.Tabs[0];
				m_pages.Visible = hasPages;
				m_emptyLabel.Text = string.Format("{0} has no properties to show.", m_systemItem.Name);
				m_emptyLabel.Visible = !hasPages;
			}

			this.ResumeLayout();
		}

		private void AddPage(string text, Control page)
		{
			if (page == null)
				return;
			page.Dock = DockStyle.Fill;
			m_pages.Tabs.Add(new Quasario.Designer.Controls.TabPage(text, page));
		}

		// The system events can be raised off the UI thread, so each handler re-posts itself to
		// this control's thread first.
		private void OnItemChanged(SystemItem item)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Quasario.Client.ItemChangedEventHandler(OnItemChanged), new object[] {item});
				return;
			}

			if (item != m_systemItem || item == null)
				return;

			if (PagesOwner(item) != m_pagesOwner)
			{
				// The item has another driver now (a new driver file): show its pages.
				RebuildPages();
			}
			else
			{
				m_header.Text = item.Name;
				m_emptyLabel.Text = string.Format("{0} has no properties to show.", item.Name);
			}
		}

		private void OnItemRemoved(SystemItem item)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ItemRemovedEventHandler(OnItemRemoved), new object[] {item});
				return;
			}

			if (item != null && item == m_systemItem)
				SystemItem = null;
		}
	}
}
