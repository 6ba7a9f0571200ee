/*
 * Shows the lighting scenes held by an Agent in a ListView and passes the user's add, copy and
 * delete actions back to that agent. After each change, RebuildSceneList reloads every item from
 * GetSceneList and puts each scene's SceneId in the item's Tag. UpdateButtons then resets the Copy
 * and Delete buttons and moves focus back to the list. Each selection change sends the selected
 * id, or 0 when nothing is selected, through FireSelectedSceneChanged. The agent is only set by
 * the constructor that takes it; the parameterless one leaves m_agent unset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Controls;


namespace obvevel
{
	/// <summary>
	/// Lists the lighting scenes and lets the user add, copy and delete them.
	/// </summary>
	public class NavigationControl : UserControl
	{
		private System.ComponentModel.Container components;

		private ColumnHeader columnHeader1;
		private GradientPanel gradientPanel1;
		private Button m_newButton;
		private Button m_copyButton;
		private Button m_deleteButton;
		private ListView m_list;
		private readonly Agent m_agent;

		public NavigationControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public NavigationControl(Agent agent)
			: this()
		{
			m_agent = agent;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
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
			this.m_newButton = new System.Windows.Forms.Button();
			this.m_list = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
			this.m_copyButton = new System.Windows.Forms.Button();
			this.m_deleteButton = new System.Windows.Forms.Button();
			this.gradientPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_newButton
			// 
			this.m_newButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_newButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_newButton.Location = new System.Drawing.Point(112, 2);
			this.m_newButton.Name = "m_newButton";
			this.m_newButton.Size = new System.Drawing.Size(48, 19);
			this.m_newButton.TabIndex = 0;
			this.m_newButton.Text = "Add...";
			this.m_newButton.Click += new System.EventHandler(this.m_newButton_Click);
			// 
			// m_list
			// 
			this.m_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					 this.columnHeader1});
			this.m_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_list.FullRowSelect = true;
			this.m_list.HideSelection = false;
			this.m_list.Location = new System.Drawing.Point(0, 23);
			this.m_list.MultiSelect = false;
			this.m_list.Name = "m_list";
			this.m_list.Size = new System.Drawing.Size(256, 233);
			this.m_list.TabIndex = 1;
			this.m_list.UseCompatibleStateImageBehavior = false;
			this.m_list.View = System.Windows.Forms.View.Details;
			this.m_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_list_ColumnClick);
			this.m_list.SelectedIndexChanged += new System.EventHandler(this.m_list_SelectedIndexChanged);
			this.m_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_list_KeyDown);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 234;
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.Controls.Add(this.m_copyButton);
			this.gradientPanel1.Controls.Add(this.m_deleteButton);
			this.gradientPanel1.Controls.Add(this.m_newButton);
			this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.gradientPanel1.HasBottomBorder = true;
			this.gradientPanel1.HasTopBorder = false;
			this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.Style2;
			this.gradientPanel1.Size = new System.Drawing.Size(256, 23);
			this.gradientPanel1.TabIndex = 2;
			this.gradientPanel1.Text = "Lighting Scenes";
			// 
			// m_copyButton
			// 
			this.m_copyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_copyButton.Enabled = false;
			this.m_copyButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_copyButton.Location = new System.Drawing.Point(160, 2);
			this.m_copyButton.Name = "m_copyButton";
			this.m_copyButton.Size = new System.Drawing.Size(48, 19);
			this.m_copyButton.TabIndex = 2;
			this.m_copyButton.Text = "Copy";
			this.m_copyButton.Click += new System.EventHandler(this.m_copyButton_Click);
			// 
			// m_deleteButton
			// 
			this.m_deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_deleteButton.Enabled = false;
			this.m_deleteButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_deleteButton.Location = new System.Drawing.Point(208, 2);
			this.m_deleteButton.Name = "m_deleteButton";
			this.m_deleteButton.Size = new System.Drawing.Size(48, 19);
			this.m_deleteButton.TabIndex = 1;
			this.m_deleteButton.Text = "Delete";
			this.m_deleteButton.Click += new System.EventHandler(this.m_deleteButton_Click);
			// 
			// NavigationControl
			// 
			this.Controls.Add(this.m_list);
			this.Controls.Add(this.gradientPanel1);
			this.Name = "NavigationControl";
			this.Size = new System.Drawing.Size(256, 256);
			this.Load += new System.EventHandler(this.NavigationControl_Load);
			this.gradientPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void m_list_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				// Delete and Insert reuse the button handlers and pass null event args, which
				// neither handler reads.
				this.m_deleteButton_Click(sender, null);
			}

			if (e.KeyCode == Keys.Insert)
			{
				this.m_newButton_Click(sender, null);
			}

		}

		public void NavigationControl_Load(object sender, System.EventArgs e)
		{
			this.RebuildSceneList();
			if (m_list.Items.Count  > 0)
			{
				m_list.Items[0].Selected=true;
			}
			// The sorter is set after the first fill and selection, keyed on column 0 with the
			// list's current Sorting value.
			this.m_list.ListViewItemSorter = new Quasario.Designer.Controls.ListViewItemComparer(0, m_list.Sorting);
			UpdateButtons();
		}

		public void UpdateButtons() 
		{
			// Copy and Delete are enabled whenever any item exists, even with no selection; their
			// handlers then ask the user to select a scene.
			m_copyButton.Enabled = m_list.Items.Count > 0;
			m_deleteButton.Enabled = m_list.Items.Count > 0;
			m_list.Select();
			m_list.Focus();
		}

		public void m_newButton_Click(object sender, System.EventArgs e)
		{
			this.CreateNewScene(new LightingScene());
		}

		private void m_copyButton_Click(object sender, System.EventArgs e)
		{
			if (m_list.SelectedItems.Count > 0)
			{
				ListViewItem item = m_list.SelectedItems[0];
				string sceneName = item.Text;
				// Tag holds the SceneId that RebuildSceneList stored as the item was added.
				int sceneId = Convert.ToInt32(item.Tag);
				LightingScene sceneToCopy = this.m_agent.GetScene(sceneId);
				if (sceneToCopy != null)
				{
					this.CreateNewScene(sceneToCopy);
				}
			}
			else if (m_list.Items.Count > 0)
			{			
				MessageBox.Show(this,"Please select the scene to be duplicated","Select Scene",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Shows the name dialog again until the agent accepts the name or the user closes the
		/// dialog without OK. The passed scene object itself gets the new Name and a SceneId of 0
		/// before AddScene.
		/// </summary>
		private void CreateNewScene(LightingScene basedOnScene)
		{
			NewSceneForm form = new NewSceneForm(m_agent);
			form.Location = new Point(250, 150);
			form.Text = "New Scene Name";
			bool stayActive;
			do
			{
				DialogResult result = form.ShowDialog();
				stayActive = false;
				if (result == DialogResult.OK)
				{
					basedOnScene.Name = form.SceneName;
					basedOnScene.SceneId = 0;
					if (m_agent.AddScene(basedOnScene) == false)
					{
						MessageBox.Show("A lighting scene named \"" + form.SceneName + "\" already exists!", "Duplicate Scene", 
										MessageBoxButtons.OK, MessageBoxIcon.Warning);
						// Keeping stayActive true loops back to ShowDialog on the same form, so
						// the user can enter another name.
						stayActive = true;
					} 
					else 
					{
						RebuildSceneList();
						this.UpdateButtons();
					}
					// This also runs after a rejected name, and it selects the last item of the
					// list as GetSceneList ordered it.
					if (m_list.Items.Count > 0)
					{
						m_list.Items[m_list.Items.Count - 1].Selected = true;
						m_list.Items[m_list.Items.Count - 1].EnsureVisible();
					}
				}
			} while (stayActive == true);         
			form.Dispose();
		}
	

		private void m_deleteButton_Click(object sender, System.EventArgs e)
		{
			if (m_list.SelectedItems.Count > 0)
			{
				ListViewItem item = m_list.SelectedItems[0];
				int oldIndex = item.Index;
				string msg = "Delete the lighting scene: \"" + item.Text + "\"?";
				if (MessageBox.Show(this, msg, "Delete Scene?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					this.m_agent.DeleteScene(Convert.ToInt32(item.Tag));
					RebuildSceneList();
					UpdateButtons();
					if (m_list.Items.Count > 0)
					{
						// Keeps the same position where possible: deleting index 4 of 5 leaves 4
						// items, so Math.Min(4, 3) selects index 3; deleting index 1 selects the
						// item that moved into index 1.
						int index = Math.Min(oldIndex, m_list.Items.Count - 1);
						ListViewItem newSelected = m_list.Items[index];
						newSelected.Selected = true;
						newSelected.EnsureVisible();
					}
					else
					{
						// With no items left, 0 is reported, the same value used for no selection.
						this.m_agent.FireSelectedSceneChanged(0);
					}
				}
			}
			else if (m_list.Items.Count > 0)
			{			
				MessageBox.Show(this,"Please select the scene to be deleted","Select Scene",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}

		private void m_list_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_list.SelectedItems.Count > 0)
			{
				this.m_agent.FireSelectedSceneChanged(Convert.ToInt32(m_list.SelectedItems[0].Tag));
			}
			else
			{
				this.m_agent.FireSelectedSceneChanged(0);
			}
		}

		private void RebuildSceneList()
		{
			this.m_list.Items.Clear();
			foreach(LightingScene scene in this.m_agent.GetSceneList())
			{
				ListViewItem item = new ListViewItem(scene.Name);
				item.Tag = scene.SceneId;
				this.m_list.Items.Add(item);
			}
		}

		private void m_list_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			// Toggles the order; any value other than Ascending, including the initial None,
			// becomes Ascending.
			if (this.m_list.Sorting == SortOrder.Ascending)
			{
				this.m_list.Sorting = SortOrder.Descending;
			}
			else 
			{
				this.m_list.Sorting = SortOrder.Ascending;
			}                
			// A new comparer holding the clicked column and the new order replaces the old one.
			this.m_list.ListViewItemSorter = new Quasario.Designer.Controls.ListViewItemComparer(e.Column, this.m_list.Sorting);
			Cursor.Current = Cursors.Default;
		}


	}
}
