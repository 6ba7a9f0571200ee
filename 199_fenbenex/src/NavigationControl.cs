namespace fenbenex
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;	
	using Quasario.Common;
	using System.Xml;
	using Quasario.Common.Driver;
	using System.Collections.Generic;
	
	/// <summary>
	/// Summary description for NavigationControl.
	/// </summary>
	public class NavigationControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.ComponentModel.Container components = null;
		private Quasario.Designer.Controls.GradientPanel gradientPanel1;
		private System.Windows.Forms.Button buttonNew;
		private System.Windows.Forms.Button buttonDuplicate;
		private System.Windows.Forms.Button buttonDeleteScene;
		private readonly Agent m_agent;
		
		private System.Windows.Forms.ListView m_list;
		private int m_CurrSceneID;

		/// <summary>
		/// Stores the nav item information.
		/// </summary>
		public class NavListItem {			
			private string m_Text;	
			private int m_SceneID;

			/// <summary>
			/// Initializes a new instance of the <see cref="NavListItem"/> class.
			/// </summary>
			public NavListItem(string name, int id) {				
				m_Text = name;
				m_SceneID = id;
			}			

			/// <summary>
			/// Converts the name to a string.
			/// </summary>
			/// <returns></returns>
			public override string ToString() {
				return Text;
			}

			/// <summary>
			/// Gets the text of the nav item.
			/// </summary>
			/// <value>The text of the nav item.</value>
			public string Text {
				get {
					return m_Text;
				}
			}

			/// <summary>
			/// Gets the sceneID of the nav item.
			/// </summary>
			/// <value>The sceneID of the nav item.</value>
			public int SceneID {
				get {
					return m_SceneID;
				}
			}
		}
		
		public NavigationControl(Agent agent)
		{
			InitializeComponent();

			m_agent = agent;
			m_list.SelectedIndexChanged += new System.EventHandler(m_list_SelectedIndexChanged);		
			
			// The agent routes get, modify, activate and deactivate requests to these methods,
			// which turn them into driver commands.
			m_agent.GetScene += new NavGetScene(GetScene);
			m_agent.ModifyScene += new NavModifyScene(ModifyScene);
			m_agent.ActivateScene += new NavActivateScene(ActivateScene);
			m_agent.DeactivateScene += new NavDeactivateScene(DeactivateScene);
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>		
		protected override void Dispose( bool disposing )
		{
			m_list.SelectedIndexChanged += new System.EventHandler(m_list_SelectedIndexChanged);		

			// Detaches the agent callbacks so the agent no longer calls into a disposed control.
			m_agent.GetScene -= new NavGetScene(GetScene);
			m_agent.ModifyScene -= new NavModifyScene(ModifyScene);
			m_agent.ActivateScene -= new NavActivateScene(ActivateScene);
			m_agent.DeactivateScene -= new NavDeactivateScene(DeactivateScene);

			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.buttonNew = new System.Windows.Forms.Button();
			this.m_list = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
			this.buttonDuplicate = new System.Windows.Forms.Button();
			this.buttonDeleteScene = new System.Windows.Forms.Button();
			this.gradientPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonNew
			// 
			this.buttonNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonNew.Location = new System.Drawing.Point(112, 2);
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new System.Drawing.Size(48, 19);
			this.buttonNew.TabIndex = 0;
			this.buttonNew.Text = "Add...";
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			// 
			// m_list
			// 
			this.m_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					 this.columnHeader1});
			this.m_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_list.FullRowSelect = true;
			this.m_list.HideSelection = false;
			this.m_list.LabelEdit = false;
			this.m_list.Location = new System.Drawing.Point(0, 23);
			this.m_list.MultiSelect = false;
			this.m_list.Name = "m_list";
			this.m_list.Size = new System.Drawing.Size(256, 233);
			this.m_list.TabIndex = 1;
			this.m_list.View = System.Windows.Forms.View.Details;
			this.m_list.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_list_MouseUp);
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
			this.gradientPanel1.Controls.Add(this.buttonDuplicate);
			this.gradientPanel1.Controls.Add(this.buttonDeleteScene);
			this.gradientPanel1.Controls.Add(this.buttonNew);
			this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.gradientPanel1.HasBottomBorder = true;
			this.gradientPanel1.HasTopBorder = false;
			this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.Reports;
			this.gradientPanel1.Size = new System.Drawing.Size(256, 23);
			this.gradientPanel1.TabIndex = 2;
			this.gradientPanel1.Text = "Media Scenes";
			// 
			// buttonDuplicate
			// 
			this.buttonDuplicate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDuplicate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonDuplicate.Location = new System.Drawing.Point(160, 2);
			this.buttonDuplicate.Name = "buttonDuplicate";
			this.buttonDuplicate.Size = new System.Drawing.Size(48, 19);
			this.buttonDuplicate.TabIndex = 2;
			this.buttonDuplicate.Text = "Copy";
			this.buttonDuplicate.Click += new System.EventHandler(this.buttonDuplicate_Click);
			// 
			// buttonDeleteScene
			// 
			this.buttonDeleteScene.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDeleteScene.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonDeleteScene.Location = new System.Drawing.Point(208, 2);
			this.buttonDeleteScene.Name = "buttonDeleteScene";
			this.buttonDeleteScene.Size = new System.Drawing.Size(48, 19);
			this.buttonDeleteScene.TabIndex = 1;
			this.buttonDeleteScene.Text = "Delete";
			this.buttonDeleteScene.Click += new System.EventHandler(this.buttonDeleteScene_Click);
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

		private void m_list_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Delete and Insert reuse the button handlers; they are passed null EventArgs, which
			// those handlers never read.
			if(e.KeyCode == Keys.Delete)
			{
				this.buttonDeleteScene_Click(sender,null);
			}

			if(e.KeyCode == Keys.Insert)
			{
				this.buttonNew_Click(sender,null);
			}			
		}

		/// <summary>
		/// Handles the Load event of the NavigationControl control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		public void NavigationControl_Load(object sender, System.EventArgs e) {			
			m_agent.BuildList(m_list, true);
			// Runs after the list is built so Copy and Delete reflect the scene count.
			disenStatus();
		}

#region Button click handling code
		/// <summary>
		/// Handles the Click event of the buttonNew control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		public void buttonNew_Click(object sender, System.EventArgs e)
		{
			NewSceneForm ns = new NewSceneForm(m_agent);
			ns.Location = new Point(250, 150);
			ns.Text = "New Scene Name";
			// Enter presses Create.
			ns.AcceptButton = ns.buttonCreate;

			bool retry;
			// The same dialog is shown again after a rejected name, so the name typed earlier is
			// still in the box.
			do {
				DialogResult result = ns.ShowDialog();
				retry = false;

				if (result == DialogResult.OK) {
					string newSceneXML = "<scene><name>" + System.Security.SecurityElement.Escape(ns.SceneName) + "</name></scene>";

					// A false result means the driver replied with scene ID 0, which is reported
					// as a name that already exists.
					if (AddScene(newSceneXML) == false) {
						MessageBox.Show("Media scene '" + ns.SceneName + "'already exists!", "Duplicate Scene", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						retry = true;
					} else {
						m_agent.BuildList(m_list);
						disenStatus();
					}

					if(m_list.Items.Count > 0) {
						m_list.Items[m_list.Items.Count - 1].Selected = true;
					}	
				}
			} while (retry);

			ns.Dispose();
			// These run even when the dialog was cancelled; FireItemsChanged makes the events
			// panel rebuild its list.
			m_agent.FireEnableSave();
			m_agent.FireItemsChanged();
		}

		/// <summary>
		/// Handles the Click event of the buttonDuplicate control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void buttonDuplicate_Click(object sender, System.EventArgs e) {
			m_agent.FireEnableSave();
			if(m_list.Items.Count != 0) {
				foreach (ListViewItem selectedItem in m_list.SelectedItems) {
					NavListItem lItem = new NavListItem(selectedItem.Text, Convert.ToInt32(selectedItem.Tag));
					if(selectedItem.Selected) {
						
						//Retrieve Scene information and set to oldSceneXML var
						string oldSceneXML = m_agent.FireGetScene(lItem.SceneID);
						NewSceneForm ns = new NewSceneForm(m_agent);
						ns.Text = "Duplicate Scene Name";
						ns.AcceptButton = ns.buttonCreate;

						bool retry;
						do
						{
							retry = false;
							try
							{
								//Display a dialog box with text box
								if(ns.ShowDialog() == DialogResult.OK)
								{
									XmlDocument cDoc = new XmlDocument();
									cDoc.LoadXml(oldSceneXML);
									// If the XML lacks a sceneid or name element, SelectSingleNode
									// returns null and the exception is shown by the catch below.
									string oldSceneID = cDoc.SelectSingleNode("//sceneid").InnerText;
									string oldSceneName = cDoc.SelectSingleNode("//name").InnerXml;

									string newSceneXML = oldSceneXML;
									// The ID is zeroed so the copy does not carry the source
									// scene's ID.
									newSceneXML = newSceneXML.Replace("<sceneid>" + oldSceneID + "</sceneid>", "<sceneid>0</sceneid>");
									// Every identical name element is replaced, e.g. a nested
									// <name>Den</name> in a scene named Den is renamed as well.
									newSceneXML = newSceneXML.Replace("<name>" + oldSceneName + "</name>", "<name>" + System.Security.SecurityElement.Escape(ns.SceneName) + "</name>"); 

									if(AddScene(newSceneXML) == false) {
										MessageBox.Show(this, "Lighting scene '" + ns.SceneName + "' already exists!", "Duplicate Scene", MessageBoxButtons.OK, MessageBoxIcon.Error);
										retry = true;
									}
								}
							}
							catch(Exception ex)
							{
								MessageBox.Show(ex.Message);								
							}

						} while(retry);
						ns.Dispose();
					}
				}
			} else if(m_list.Items.Count > 0) {
				MessageBox.Show(this, "Please select the scene to be duplicated", "Select Scene", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}

			// The list is rebuilt and its last row selected even when the copy was cancelled.
			m_agent.BuildList(m_list);
			disenStatus();
			if(m_list.Items.Count > 0) {
				m_list.Items[m_list.Items.Count - 1].Selected = true;
			}						
			m_agent.FireEnableSave();
			m_agent.FireItemsChanged();
		}
		/// <summary>
		/// Handles the Click event of the buttonDeleteScene control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void buttonDeleteScene_Click(object sender, System.EventArgs e)
		{
			if(m_list.SelectedItems != null) {
				//Get the count of items in the list
				int list_count = m_list.Items.Count;

				//Make sure there are more than zero items in the list
				if(list_count > 0) {
					//Loop through each item in the list
					foreach (ListViewItem lItem in m_list.Items)
					{
						//Create list item based on info 
						NavListItem cItem = new NavListItem(lItem.Text, Convert.ToInt32(lItem.Tag));
						//If the row is selected, then perform the delete
						if(lItem.Selected)
						{
							m_CurrSceneID = cItem.SceneID;
							//Only perform delete if record does not have ID of 0
							if(m_CurrSceneID > 0)
							{
								string sPrompt = "Delete the media scene: '" + cItem.Text + "'?";
								//Prompt the user to delete before removing scene
								if(MessageBox.Show(this, sPrompt, "Delete Scene?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
								{
									DeleteScene(cItem.SceneID.ToString());
									m_agent.BuildList(m_list);
									// When the last scene goes, the agent is told the list is
									// empty and the buttons are disabled; otherwise the first row
									// is selected.
									if(list_count == 1) {
										m_agent.FireListEmpty();
										disenStatus();
									} else {
										m_list.Items[0].Selected = true;
									}
									m_agent.FireItemsChanged();														
								}
							}
						};
					}
				}
			} else if(m_list.Items.Count > 0) {
				MessageBox.Show(this, "Please select the scene to be deleted", "Select Scene", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
#endregion

		/// <summary>
		/// Disables Edit, Delete Duplicate, and Copy until an event is selected... or added.
		/// </summary>
		public void disenStatus() {
			buttonDuplicate.Enabled =  m_list.Items.Count > 0; 
			buttonDeleteScene.Enabled = m_list.Items.Count > 0;
		}

#region Nav Agent Callbacks
		/// <summary>
		/// Gets the scene.
		/// </summary>
		/// <param name="id">The scene id.</param>
		/// <returns>XML representation of the scene.</returns>
		public string GetScene(int id) {
			DriverCommand cmd = new DriverCommand(0, "GET_SCENE", "");
			cmd.AddStaticParameter("SCENE_ID", "INT", id.ToString());
			// DataToDriverEx returns the driver's reply, whereas Modify, Delete, Activate and
			// Deactivate use DataToDriver and read no reply.
			return m_agent.DataToDriverEx(cmd.Data);
		}

		/// <summary>
		/// Modifies the scene.
		/// </summary>
		/// <param name="id">The scene id.</param>
		/// <param name="xmlScene">The scene xml.</param>
		public void ModifyScene(int id, string xmlScene) {
			DriverCommand cmd = new DriverCommand(0, "MODIFY_SCENE", "");
			cmd.AddStaticParameter("SCENE_ID", "INT", id.ToString());
			cmd.AddStaticParameter("SCENE_XML", "XML", xmlScene);
			m_agent.DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Deletes the scene.
		/// </summary>
		/// <param name="id">The scene id.</param>
		public void DeleteScene(string id) {
			DriverCommand cmd = new DriverCommand(0, "DELETE_SCENE", "");
			cmd.AddStaticParameter("SCENE_ID", "INT", id);
			m_agent.DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Adds the scene.
		/// </summary>
		/// <param name="xmlScene">The scene to be added.</param>
		/// <returns>Result of the query.</returns>
		public bool AddScene(string xmlScene) {
			DriverCommand cmd = new DriverCommand(0, "ADD_SCENE", "");
			cmd.AddStaticParameter("SCENE_XML", "XML", xmlScene);
			// Only the exact reply "<sceneid>0</sceneid>" counts as rejection; any other reply
			// counts as success.
			return m_agent.DataToDriverEx(cmd.Data) != "<sceneid>0</sceneid>";
		}

		/// <summary>
		/// Activates the scene.
		/// </summary>
		/// <param name="id">The scene id.</param>
		public void ActivateScene(int id) {
			DriverCommand cmd = new DriverCommand(0, "ACTIVATE_SCENE", "");
			cmd.AddStaticParameter("SCENE_ID", "INT", id.ToString());
			m_agent.DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Deactivates the scene.
		/// </summary>
		/// <param name="id">The scene id.</param>
		public void DeactivateScene(int id) {
			DriverCommand cmd = new DriverCommand(0, "DEACTIVATE_SCENE", "");
			cmd.AddStaticParameter("SCENE_ID", "INT", id.ToString());
			m_agent.DataToDriver(cmd.Data);
		}
		#endregion

#region List handling code
		/// <summary>
		/// Notifies the rest of the items if there is a selection change.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void m_list_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Clearing the selection without selecting another row sends no notification.
			foreach (ListViewItem selectedItem in m_list.SelectedItems) {
				NavListItem lItem = new NavigationControl.NavListItem(selectedItem.Text, Convert.ToInt32(selectedItem.Tag));
				m_agent.FireSelectedItemChanged(lItem);				
			}
		}

		private bool DuplicateName(string NewEditedName) {
			string sTestName = NewEditedName.Trim();
			if (sTestName != null || sTestName != "")
			{
				foreach (ListViewItem selectedItem in m_list.Items) {
					NavListItem lItem = new NavListItem(selectedItem.Text, Convert.ToInt32(selectedItem.Tag));
					// The selected row is skipped, so keeping a scene's own name is not flagged;
					// the comparison is case-sensitive.
					if(!selectedItem.Selected && selectedItem.Text == sTestName)
					{
						MessageBox.Show(this, "Media scene '" + sTestName +"' already exists!", "Duplicate Scene", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return true;        
					}
				}
			}
			return false;
		}

		private void m_list_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Buttons follow the selection on mouse up, while disenStatus sets them from the row
			// count.
			buttonDeleteScene.Enabled = buttonDuplicate.Enabled = m_list.SelectedItems.Count > 0;
		}
#endregion
	}



}
