/*
 * Command-building panel where the user picks a wakeup scene from a list and a room from a device
 * tree. Each change of either selection rebuilds an EXECUTE_WAKEUP command and reports it through
 * CodeItemChanged, or reports nulls when either pick is missing. The list is filled from the agent
 * on load. The agent's NewWakeup and WakeupDeleted events then keep it current; these can arrive
 * off the UI thread and are marshalled back with BeginInvoke.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Client;
using Quasario.Designer.Interfaces;

namespace fenmelia
{
	public class CommandsControl : UserControl, ICodeItemControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private Quasario.Designer.Controls.DeviceTree m_tree;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListView m_list;
		private System.Windows.Forms.ColumnHeader columnHeader1;

		readonly private Agent m_agent;

		public event CodeItemChangedEventHandler CodeItemChanged;

		public CommandsControl(Agent agent)
		{
			InitializeComponent();
			m_agent = agent;
			// These handlers are removed in Dispose. A fresh delegate unsubscribes there because
			// delegates compare equal by target and method.
			m_agent.NewWakeup += new NewWakeupEventHandler(OnNewWakeup);
			m_agent.WakeupDeleted += new WakeupDeletedEventHandler(OnWakeupDeleted);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				m_agent.NewWakeup -= new NewWakeupEventHandler(OnNewWakeup);
				m_agent.WakeupDeleted -= new WakeupDeletedEventHandler(OnWakeupDeleted);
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
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.m_list = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.m_tree = new Quasario.Designer.Controls.DeviceTree(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_tree)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Wakeup Scenes:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(16, 120);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "Location to play scene:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_list
			// 
			this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.m_list.ForeColor = System.Drawing.SystemColors.WindowText;
			this.m_list.FullRowSelect = true;
			this.m_list.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_list.HideSelection = false;
			this.m_list.Location = new System.Drawing.Point(16, 24);
			this.m_list.MultiSelect = false;
			this.m_list.Name = "m_list";
			this.m_list.Size = new System.Drawing.Size(280, 88);
			this.m_list.TabIndex = 1;
			this.m_list.UseCompatibleStateImageBehavior = false;
			this.m_list.View = System.Windows.Forms.View.Details;
			this.m_list.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 234;
			// 
			// m_tree
			// 
			this.m_tree.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.m_tree.AllowDrop = true;
			this.m_tree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_tree.AutoEdit = false;
			this.m_tree.FullRowSelect = true;
			this.m_tree.HideSelection = false;
			this.m_tree.LabelEdit = true;
			this.m_tree.Location = new System.Drawing.Point(16, 144);
			this.m_tree.Name = "m_tree";
			this.m_tree.OwnerDraw = true;
			this.m_tree.ReadOnly = true;
			this.m_tree.ShowGroups = false;
			this.m_tree.ShowImagesOnSubItems = true;
			this.m_tree.Size = new System.Drawing.Size(280, 216);
			this.m_tree.TabIndex = 3;
			this.m_tree.UseCompatibleStateImageBehavior = false;
			this.m_tree.UseHotItem = true;
			this.m_tree.View = System.Windows.Forms.View.Details;
			this.m_tree.VirtualMode = true;
			this.m_tree.SelectionChanged += new System.EventHandler(this.m_tree_SelectionChanged);
			// 
			// CommandsControl
			// 
			this.Controls.Add(this.m_list);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_tree);
			this.Name = "CommandsControl";
			this.Size = new System.Drawing.Size(312, 376);
			this.Load += new System.EventHandler(this.OnLoad);
			((System.ComponentModel.ISupportInitialize)(this.m_tree)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		private void OnLoad(object sender, System.EventArgs e)
		{
			// The tree is limited to rooms before the list is loaded through a synchronous driver
			// call.
			m_tree.Initialize(Quasario.Designer.Controls.ItemFilter.Rooms);
			RefreshList();
		}

		private ListViewItem AddWakeup(Wakeup wakeup)
		{
			ListViewItem item = new ListViewItem(wakeup.Name);
			// The Tag keeps the Wakeup so that deletion and command building can read its ID and
			// Name back.
			item.Tag = wakeup;
			m_list.Items.Add(item);
			return item;
		}

		private void RefreshList()
		{
			m_list.Items.Clear();
			foreach (Wakeup wakeup in m_agent.GetAllWakeups())
			{
				AddWakeup(wakeup);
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
			// Only the first item with a matching ID is removed. The break also ends the foreach
			// before it continues over a collection that was just changed.
			foreach (ListViewItem item in m_list.Items)
			{
				if (((Wakeup)item.Tag).ID == id)
				{
					item.Remove();
					break;
				}
			}
		}

		private void CommandChanged()
		{
			if (CodeItemChanged != null)
			{
				Wakeup wakeup = null;
				Quasario.Client.Room room = null;
				if (m_list.SelectedItems.Count > 0)
				{
					wakeup = m_list.SelectedItems[0].Tag as Wakeup;
				}
				if (m_tree.SelectedItem != null)
				{
					// A tree selection that is not a Room leaves room null, which clears the
					// command.
					room = m_tree.SelectedObject as Quasario.Client.Room;
				}
				// Both picks are required. For scene Morning in room Kitchen the description reads
				// "Execute wakeup Morning in Kitchen". The command carries both IDs, with
				// OwnerType agent and OwnerId set to the scene ID.
				if (wakeup != null && room != null)
				{
					DriverCommand cmd = new DriverCommand(0, "EXECUTE_WAKEUP", "");
					cmd.OwnerType = "agent";
					cmd.OwnerId = wakeup.ID;
					cmd.AddStaticParameter("SCENE_ID", "INTEGER", wakeup.ID.ToString());
					cmd.AddStaticParameter("ROOM", "ROOM", room.ID.ToString());
					string description = string.Format("Execute wakeup {0} in {1}", wakeup.Name, room.Name);
					CodeItemChanged(CodeItemType.Command, description, cmd.Data);
				}
				else
				{
					CodeItemChanged(CodeItemType.Command, null, null);
				}
			}
		}

		private void OnSelectedIndexChanged(object sender, System.EventArgs e)
		{
			CommandChanged();
		}

		private void m_tree_SelectionChanged(object sender, System.EventArgs e)
		{
			CommandChanged();
		}
	}
}
