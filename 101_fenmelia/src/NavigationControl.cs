// The wakeup agent's navigation page, listing the wakeup scenes and telling the agent which one is
// selected, with buttons to add and delete a scene; a scene is renamed by editing its label in the list.
using System;
using System.Windows.Forms;
using Quasario.Designer.Controls;

namespace fenmelia
{
	/// <summary>
	/// Lists the wakeup scenes. Selecting one raises the agent's SelectionChanged, which the view
	/// follows. Added and deleted scenes come back through the agent's NewWakeup and WakeupDeleted.
	/// </summary>
	public class NavigationControl : UserControl
	{
		private GradientPanel m_header;
		private Button m_newButton;
		private Button m_deleteButton;
		private ListView m_list;
		private ColumnHeader columnHeader1;

		private readonly Agent m_agent;

		public NavigationControl(Agent agent)
		{
			InitializeComponent();
			m_agent = agent;

			m_agent.NewWakeup += new NewWakeupEventHandler(OnNewWakeup);
			m_agent.WakeupDeleted += new WakeupDeletedEventHandler(OnWakeupDeleted);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_agent.NewWakeup -= new NewWakeupEventHandler(OnNewWakeup);
				m_agent.WakeupDeleted -= new WakeupDeletedEventHandler(OnWakeupDeleted);
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.m_header = new GradientPanel();
			this.m_newButton = new Button();
			this.m_deleteButton = new Button();
			this.m_list = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.m_header.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_header
			// 
			this.m_header.Controls.Add(this.m_newButton);
			this.m_header.Controls.Add(this.m_deleteButton);
			this.m_header.Dock = DockStyle.Top;
			this.m_header.HasBottomBorder = true;
			this.m_header.HasTopBorder = false;
			this.m_header.Name = "m_header";
			this.m_header.PanelType = GradientPanelType.TwoColor;
			this.m_header.Size = new System.Drawing.Size(240, 23);
			this.m_header.Text = "";
			// 
			// m_newButton
			// 
			this.m_newButton.FlatStyle = FlatStyle.System;
			this.m_newButton.Location = new System.Drawing.Point(4, 2);
			this.m_newButton.Name = "m_newButton";
			this.m_newButton.Size = new System.Drawing.Size(60, 19);
			this.m_newButton.Text = "New";
			this.m_newButton.Click += new EventHandler(this.OnClickNew);
			// 
			// m_deleteButton
			// 
			this.m_deleteButton.FlatStyle = FlatStyle.System;
			this.m_deleteButton.Location = new System.Drawing.Point(68, 2);
			this.m_deleteButton.Name = "m_deleteButton";
			this.m_deleteButton.Size = new System.Drawing.Size(60, 19);
			this.m_deleteButton.Text = "Delete";
			this.m_deleteButton.Click += new EventHandler(this.OnClickDelete);
			// 
			// m_list
			// 
			this.m_list.BorderStyle = BorderStyle.None;
			this.m_list.Columns.AddRange(new ColumnHeader[] { this.columnHeader1 });
			this.m_list.Dock = DockStyle.Fill;
			this.m_list.FullRowSelect = true;
			this.m_list.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.m_list.HideSelection = false;
			this.m_list.LabelEdit = true;
			this.m_list.MultiSelect = false;
			this.m_list.Name = "m_list";
			this.m_list.View = View.Details;
			this.m_list.SelectedIndexChanged += new EventHandler(this.OnSelectedItemChanged);
			this.m_list.AfterLabelEdit += new LabelEditEventHandler(this.OnAfterLabelEdit);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Wakeup Scenes";
			this.columnHeader1.Width = 234;
			// 
			// NavigationControl
			// 
			this.Controls.Add(this.m_list);
			this.Controls.Add(this.m_header);
			this.Name = "NavigationControl";
			this.Size = new System.Drawing.Size(240, 264);
			this.Load += new EventHandler(this.OnLoad);
			this.m_header.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void OnLoad(object sender, EventArgs e)
		{
			m_list.Items.Clear();
			foreach (Wakeup wakeup in m_agent.GetAllWakeups())
			{
				AddWakeup(wakeup);
			}
			if (m_list.Items.Count > 0)
			{
				m_list.Items[0].Selected = true;
			}
		}

		private ListViewItem AddWakeup(Wakeup wakeup)
		{
			ListViewItem item = new ListViewItem(wakeup.Name);
			item.Tag = wakeup;
			m_list.Items.Add(item);
			return item;
		}

		/// <summary>
		/// The agent clears the ID so the driver assigns one; the scene is listed when the driver's
		/// wakeup_added comes back.
		/// </summary>
		private void OnClickNew(object sender, EventArgs e)
		{
			Wakeup wakeup = new Wakeup();
			wakeup.Name = "New Wakeup";
			m_agent.AddWakeup(wakeup);
		}

		private void OnClickDelete(object sender, EventArgs e)
		{
			if (m_list.SelectedItems.Count > 0)
			{
				Wakeup wakeup = (Wakeup)m_list.SelectedItems[0].Tag;
				if (DialogResult.Yes == MessageBox.Show(this, string.Format("Delete wakeup scene '{0}'?", wakeup.Name), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					m_agent.DeleteWakeup(wakeup.ID);
				}
			}
		}

		private void OnNewWakeup(Wakeup wakeup)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new NewWakeupEventHandler(OnNewWakeup), new object[] { wakeup });
				return;
			}
			AddWakeup(wakeup).Selected = true;
		}

		private void OnWakeupDeleted(int id)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new WakeupDeletedEventHandler(OnWakeupDeleted), new object[] { id });
				return;
			}
			foreach (ListViewItem item in m_list.Items)
			{
				if (((Wakeup)item.Tag).ID == id)
				{
					item.Remove();
					return;
				}
			}
		}

		/// <summary>
		/// A scene renamed in the list: the name goes to the agent with the scene as the Director keeps
		/// it, and the view reads the scene again so its next save keeps the name.
		/// </summary>
		private void OnAfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			Wakeup wakeup = e.Label == null || e.Label.Trim().Length == 0 ? null : m_agent.GetWakeup(((Wakeup)m_list.Items[e.Item].Tag).ID);
			if (wakeup == null)
			{
				e.CancelEdit = true;
				return;
			}
			wakeup.Name = e.Label.Trim();
			m_agent.ModifyWakeup(wakeup);
			m_list.Items[e.Item].Tag = wakeup;
			m_agent.FireSelectionChanged(wakeup.ID);
		}

		private void OnSelectedItemChanged(object sender, EventArgs e)
		{
			if (m_list.SelectedItems.Count > 0)
			{
				m_agent.FireSelectionChanged(((Wakeup)m_list.SelectedItems[0].Tag).ID);
			}
		}
	}
}
