/*
 * A Windows Forms user control that lists an Agent's lighting scenes in a ListView. The "List" tab
 * shows every scene, and the "Room" tab shows only the scenes related to the room picked in a
 * DeviceTree. The agent's SceneListChanged event patches the List tab row by row but rebuilds the
 * Room tab in full. Selection changes go back to the agent through FireSelectedSceneChanged, where
 * 65535 means no scene. The buttons and shortcut keys open dialogs and call the agent, but rows
 * are never deleted here directly; they disappear when the agent reports the removal. Each row's
 * Tag holds the scene ID, and its Name copies its text so Items.Find can look rows up by scene
 * name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Common;


namespace jalsalia {
	/// <summary>
	/// Scene List user control to be integrated into Advanced lighting class
	/// </summary>
	public class SceneListControl : System.Windows.Forms.UserControl {
		/// <summary>
		/// Scene source for the whole control; its SceneListChanged event is subscribed in the
		/// constructor and unsubscribed in Dispose.
		/// </summary>
		private readonly Agent agent;
		private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger (MethodBase.GetCurrentMethod ().DeclaringType);
		/// <summary>
		/// -1 means no creation is pending; createScene stores the agent's return value here, and a
		/// value above -1 makes the next ADDED event select the added row and reset this to -1.
		/// </summary>
		private int newSceneID = -1;
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ListView sceneList;
		private Quasario.Designer.Controls.DeviceTree sceneListRoom;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader1Room;
		private System.Windows.Forms.Button copyBtn;
		private Quasario.Designer.Controls.GradientPanel gradientPanel1;
		private System.Windows.Forms.Button deleteBtn;
		private System.Windows.Forms.Button newBtn;
		private System.Windows.Forms.Button renameBtn;
		private Quasario.Designer.Controls.TabControl tabControl1;
		private Quasario.Designer.Controls.TabPage tabPage1;
		private Quasario.Designer.Controls.TabPage tabPage2;

		/// <summary>
		/// Create a new scene list
		/// </summary>
		public SceneListControl (Agent agent) {
			InitializeComponent ();
			this.agent = agent;
			// The handler checks InvokeRequired, so the event may be raised on a thread other than
			// the UI thread.
			agent.SceneListChanged += new SceneListChangedHandler (SceneListChanged);
		}


		/// <summary>
		/// Loading runs the same path as a tab switch, so the room tree is built and the List tab
		/// filled before first display.
		/// </summary>
		private void SceneListControl_Load (object sender, EventArgs e) {
			tabControl1_SelectedTabChanged (tabPage1);
		}


		/// <summary>
		/// Scene List source has changed
		/// </summary>
		private void SceneListTab1 () {
			// Full rebuild of the List tab: one row per scene, with the scene ID in Tag and as the
			// tooltip, and the name copied into Name for Items.Find.
			sceneList.BeginUpdate ();
			sceneList.Items.Clear ();

			// The lock is held only while the agent's scenes are enumerated, and the finally block
			// releases it even if reading a scene throws.
			agent.SceneEnumerationLock ();

			try {
				foreach (KeyValuePair<int, AdvLightingScene> kvp in agent.GetScenes ()) {
					ListViewItem item = new ListViewItem (kvp.Value.Name);
					item.Name = item.Text;
					item.Tag = kvp.Value.SceneID;
					item.ToolTipText = string.Format ("Scene ID = {0}", kvp.Value.SceneID);
					sceneList.Items.Add (item);
				}

				log.Debug (string.Format ("After load (list tab refresh) Scene list contains {0} lighting scenes",
					sceneList.Items.Count));
				sceneList.EndUpdate ();
			} finally {
				agent.SceneEnumerationUnlock ();
			}

			// Clear dropped any selection, so the buttons that act on a selected scene are
			// disabled.
			renameBtn.Enabled = false;
			deleteBtn.Enabled = false;
			copyBtn.Enabled = false;
		}



		/// <summary>
		/// Scene List source has changed
		/// </summary>
		private void SceneListChanged (SceneListEvents listevents, int id) {

			// Re-enters on the UI thread; Invoke blocks until the handler has run there.
			if (this.InvokeRequired) {
				this.Invoke (new SceneListChangedHandler (SceneListChanged), new object[] { listevents, id });
				return;
			}

			// The first selected row is remembered so it can be reselected once the list has been
			// patched.
			ListViewItem selected = null;
			if (sceneList.SelectedItems.Count > 0) {
				selected = sceneList.SelectedItems[0];
			}

			// Only the List tab is patched row by row; on the Room tab a changed scene can move in
			// or out of the filter, so it is rebuilt.
			if (tabControl1.SelectedTab == tabPage1) {
				sceneList.BeginUpdate ();

				switch (listevents) {
				case SceneListEvents.ADDED:
					// With Sorting set to Ascending, the ListView places the new row in name
					// order.
					var nItem = new ListViewItem (agent.GetScene (id).Name);
					nItem.Name = nItem.Text;
					nItem.Tag = id;
					sceneList.Items.Add (nItem);
					// A pending creation from createScene clears every other selection so that
					// only the new row ends up selected; the event's id is not compared with
					// newSceneID.
					if (this.newSceneID > -1) {
						foreach (ListViewItem vi in sceneList.Items) {
							vi.Selected = false;
						}
						this.newSceneID = -1;
						selected = nItem;
					}
					// The buttons are enabled here even if no row ends up selected.
					copyBtn.Enabled = renameBtn.Enabled = deleteBtn.Enabled = true;
					log.Debug (string.Format ("After load (Create scene refresh) Scene list contains {0} lighting scenes",
						sceneList.Items.Count));
					break;

				case SceneListEvents.MODIFIED:

					// Finds the row whose Tag matches and rewrites both Text and Name, so later
					// Items.Find and duplicate-name checks see the new name.
					AdvLightingScene scene = agent.GetScene (id);
					foreach (ListViewItem vi in sceneList.Items) {
						if (Convert.ToInt32 (vi.Tag).Equals (scene.SceneID)) {
							vi.Text = vi.Name = scene.Name;
							if ((selected == null) || (!Convert.ToInt32 (selected.Tag).Equals (id))) {
								break;
							}
							selected.Text = selected.Name = scene.Name;
							break;
						}
					}
					copyBtn.Enabled = renameBtn.Enabled = deleteBtn.Enabled = true;
					log.Debug (string.Format ("After load (Modified scene refresh) Scene list contains {0} lighting scenes",
						sceneList.Items.Count));
					break;

				case SceneListEvents.REMOVED:
					// Removes only the first row whose Tag equals the removed ID.
					for (int i = 0; i < sceneList.Items.Count; i++) {
						ListViewItem item = sceneList.Items[i];
						if ((item != null)) {
							if (Convert.ToInt32 (item.Tag).Equals (id)) {
								item.Remove ();
								break;
							}
						}
					}
					// The removed row may have been the selection, so the selection-dependent
					// buttons are disabled.
					copyBtn.Enabled = renameBtn.Enabled = deleteBtn.Enabled = false;
					log.Debug (string.Format ("After load (Delete scene refresh) Scene list contains {0} lighting scenes",
						sceneList.Items.Count));
					break;

				default:
					log.Debug (string.Format ("After load, Scene list contains {0} lighting scenes",
						sceneList.Items.Count));
					break;
				}

				// A NullReferenceException while restoring the selection is swallowed, so
				// EndUpdate below still runs.
				try {
					if ((selected != null)) {
						if (this.Focused) {
							this.Focus ();
						}
						selected.Selected = true;
						selected.EnsureVisible ();
					}
				} catch (NullReferenceException ) {
				}

				sceneList.EndUpdate ();
			} else {
				// Any event while the Room tab is showing triggers a full rebuild of that tab.
				SceneListTab2 ();
			}
		}

		/// <summary>
		/// Scene List source has changed in Tab 2 (room)
		/// </summary>
		private void SceneItemsChanged (SceneListEvents listevents, int id) {
			// Forwards to SceneListChanged only when called off the UI thread; on the UI thread it
			// returns without doing anything.
			if (this.InvokeRequired) {
				this.Invoke (new SceneListChangedHandler (SceneListChanged), new object[] { listevents, id });
				return;
			}
		}

		/// <summary>
		/// Scene source has changed
		/// </summary>
		private void SceneChanged (int id) {
			// Marshals to the UI thread, then rebuilds the Room tab, which does nothing unless
			// that tab is selected.
			if (this.InvokeRequired) {
				this.Invoke (new SceneChangedHandler (SceneChanged), new object[] { id });
				return;
			}

			//need to update Room tab
			SceneListTab2 ();
		}

		/// <summary>
		/// Scene List room changed or Scene List source has changed
		/// </summary>
		private void SceneListTab2 () {
			// Nothing happens unless the Room tab is selected; a placeholder row is drawn at once
			// through Refresh, because member retrieval below can take time.
			if (tabControl1.SelectedTab == tabPage2) {

				sceneList.BeginUpdate ();
				sceneList.Items.Clear ();
				ListViewItem temp = new ListViewItem ("Please wait while Room Scenes are being retrieved.");
				temp.Name = temp.Text;
				sceneList.Items.Add (temp);
				sceneList.EndUpdate ();
				sceneList.Refresh ();

				//get members for all the scenes
				agent.SceneEnumerationLock ();
				// getMembers is called for every scene before the list is cleared again, so the
				// placeholder stays visible while members are fetched; the lock covers both
				// passes.
				try {
					foreach (KeyValuePair<int, AdvLightingScene> kvps in agent.GetScenes ()) {
						kvps.Value.getMembers ();
					}
					sceneList.BeginUpdate ();
					sceneList.Items.Clear ();
					// With no room selected the list stays empty; the return still passes through
					// the finally block that unlocks.
					SystemItem item = (SystemItem)sceneListRoom.SelectedObject;
					if (item == null) {
						sceneList.EndUpdate ();
						return;
					}


					// Each scene is classified from its members: inroom stays true only if no
					// member lies outside the room, hasdevices records any member inside it, and
					// path tracks the ancestors that all outside members share.
					foreach (KeyValuePair<int, AdvLightingScene> kvp in agent.GetScenes ()) {
						//in room until proven otherwise
						bool inroom = true;
						//flag to identify that this scence has devices in current room
						bool hasdevices = false;

						//shortest path to the room that the scene devices contains, or that one falls into
						List<int> path = null;

						//number of scene members
						int memberCount = 0;

						//number of devices in room
						int devicesinroom = 0;


						// Scenes with no members keep inroom true, so they are listed and shown in
						// bold.
						foreach (SceneMember member in kvp.Value.getMembers ()) {
							memberCount = memberCount + 1;
							//check the devices root container
							if (member.RoomID == item.ID) {
								hasdevices = true;
								devicesinroom = devicesinroom + 1;
							} else {
								inroom = false;
								//build/modify the path
								if (path == null) {
									// The first member outside the room seeds path with its
									// device's parent chain, root first, because each ancestor is
									// inserted at index 0.
									path = new List<int> ();
									SystemItem par = member.Device.Parent;
									while (par != null) {
										path.Insert (0, par.ID);
										par = par.Parent;
									}

								} //try to compress the path
								else {
									// Walks up from the next outside member's device and, at the
									// first ancestor found in path, drops every entry after it,
									// leaving the shared prefix. Example: path [1,5,9] with
									// ancestors 12, 5, 1 gives no match on 12, then a match on 5
									// at index 1, so path becomes [1,5]. If no ancestor matches,
									// path is unchanged.
									SystemItem par = member.Device.Parent;
									while (par != null) {
										bool removemore = false;
										for (int i = 0; i < path.Count; i++) {
											if (removemore) {
												path.RemoveAt (i);
												i--;
											}
											if (path[i] == par.ID) {
												removemore = true;
											}
										}
										if (removemore)
											break;
										par = par.Parent;
									}
								}
							}
						}

						//check if the parent of this device is the selected room
						bool isroomparent = false;
						// isroomparent is true when the deepest ancestor shared by all outside
						// members is the selected room, for example path [1,5] with room ID 5.
						if (path != null) {
							int i = path.Count - 1;
							if ((i >= 0) && (i < path.Count)) {
								isroomparent = (path != null) && (item.ID == path[path.Count - 1]);
							}
						}

						// Scene List Name
						var name = kvp.Value.Name;

						// A scene is listed if all its members are in the room, any of them is, or
						// the room is the shared ancestor of the outside members; only the first
						// case is shown in bold.
						if (inroom || hasdevices || isroomparent) {
							ListViewItem lstItem = new ListViewItem (name);
							lstItem.Name = lstItem.Text;

							if (inroom) {
								// Bold is the visual cue the tooltip below describes, and each
								// bold row gets its own Font instance.
								lstItem.Font = new Font (SystemFonts.DefaultFont.FontFamily,
									SystemFonts.DefaultFont.Size, FontStyle.Bold);
							}

							lstItem.Tag = kvp.Value.SceneID;
							sceneList.Items.Add (lstItem);

							lstItem.ToolTipText = "Bold text indicates that all of the scene's light loads are in this room or that the scene has no loads at all. Non-bold text indicates that the scene has loads in multiple rooms.";

						}
						// Logged once per scene inside the loop, so the count grows as rows are
						// added.
						log.Debug (string.Format ("After load (room tab refresh) Scene list contains {0} lighting scenes",
							sceneList.Items.Count));
					}
				} finally {
					agent.SceneEnumerationUnlock ();
				}


				// Closes the BeginUpdate of the second pass; the early return above already called
				// EndUpdate on its own.
				sceneList.EndUpdate ();
			}
		}

		/// <summary>
		/// Confirmation text depends on the selection size: the generic plural message for several
		/// scenes, the scene's name for one, and an immediate return for none or if reading the
		/// selection throws.
		/// </summary>
		private void deleteBtn_Click (object sender, EventArgs e) {

			string text = "Delete the selected lighting scenes?";
			string caption = "Delete Scenes?";

			try {
				if (sceneList.SelectedItems.Count == 0) {
					return;
				} else if (sceneList.SelectedItems.Count == 1) {
					text = string.Format ("Delete the lighting scene: \"{0}\"?", this.sceneList.SelectedItems[0].Text);
					caption = "Delete Scene?";
				}
			} catch {
				return;
			}

			DialogResult dlousrplyresult = MessageBox.Show (this, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button1);
			if (dlousrplyresult == DialogResult.Yes) {
				// Delete is disabled while the deletions run; rows are left in place for the
				// agent's REMOVED events to remove.
				sceneList.BeginUpdate ();
				deleteBtn.Enabled = false;
				//don't directly remove the sceneslist items because we don't get updates
				// they always get removed from the agent.listener, and listener to the remove signal will do it

				ListViewItem[] arr = new ListViewItem[sceneList.SelectedItems.Count];
				// A snapshot of the selection, so the loop does not enumerate the live
				// SelectedItems collection, which REMOVED events can change.
				sceneList.SelectedItems.CopyTo (arr, 0);

				bool anyremoved = false;

				foreach (ListViewItem item in arr) {
					// Every selected scene is attempted; each failure shows its own message and
					// does not stop the rest.
					if (agent.DeleteScene (Convert.ToInt32 (item.Tag))) {
						anyremoved = true;
					} else {
						log.Warn ("Error deleting advanced lighting scene");
						MessageBox.Show (this, "Failed to delete the scene " + item.Text, "Deletion Failure",
							MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
						//we don't want to update because we failed.
					}
				}

				// After at least one success the system scene data is refreshed and the agent is
				// told that nothing is selected, using 65535.
				if (anyremoved) {
					C4System.Instance.UpdateAdvancedLightingScenes ();

					agent.FireSelectedSceneChanged (65535);
				}

				sceneList.EndUpdate ();

			} else {

				// Declining the confirmation leaves the Delete button usable.
				deleteBtn.Enabled = true;
			}
		}

		private void createBtn_Click (object sender, EventArgs e) {
			// 65535 tells createScene that there is no source scene, so a fresh scene is created
			// instead of a duplicate.
			createScene (65535);
		}

		private void copyBtn_Click (object sender, EventArgs e) {
			// Copy requires exactly one selected row, whose Tag is the ID of the scene to
			// duplicate.
			if ((sceneList.SelectedItems.Count == 0) || (sceneList.SelectedItems.Count > 1)) {
				return;
			}
			int i = Convert.ToInt32 (this.sceneList.SelectedItems[0].Tag);

			createScene (i);
		}

		/// <summary>
		/// Creates a new scene by calling the agent method createScene with the name and ID obtained from the New Scene control
		/// </summary>
		private void createScene (int dupeID) {
			// Shows the same dialog again until the user cancels, creation succeeds, or no scene
			// IDs are free. The agent's results are checked in order: 65535 is failure, -1 is a
			// duplicate name, -2 means no free IDs, and any other value is the new ID. After the
			// first two the user is asked again.
			NewAdvSceneForm newScene = new NewAdvSceneForm ();
			while (true) {

				if (newScene.ShowDialog () == DialogResult.OK) {
					string n = newScene.SceneName;
					// Items.Find with searchAllSubItems false matches on each row's Name, which
					// holds the scene name; only rows on the current tab are searched.
					if (sceneList.Items.Find (n, false).GetLength (0) == 0) {
						if (dupeID != 65535) {
							newSceneID = agent.DuplicateScene (n, dupeID);
						} else {
							newSceneID = agent.CreateScene (n);
						}
						if (newSceneID == 65535) {
							MessageBox.Show ("Failed to create requested scene.", "Creation Failure", MessageBoxButtons.OK,
								MessageBoxIcon.Hand);
						} else if (newSceneID == -1) {
							MessageBox.Show ("A lighting scene named \"" + n + "\" already exists!", "Duplicate Scene", MessageBoxButtons.OK,
								MessageBoxIcon.Exclamation);
						} else if (newSceneID == -2) {
							MessageBox.Show ("Maximum number of advanced scenes reached.  Please delete an old or advanced scene and try again.", "No Free Scene IDs",
								MessageBoxButtons.OK, MessageBoxIcon.Hand);
							break;

						} else {
							// newSceneID keeps the new ID, so the ADDED event that follows selects
							// the new row.
							C4System.Instance.UpdateAdvancedLightingScenes ();
							log.Info ("Advanced lighting scene created");
							break;
						}

					} else {
						MessageBox.Show ("A lighting scene named \"" + n + "\" already exists!", "Duplicate Scene", MessageBoxButtons.OK,
							MessageBoxIcon.Exclamation);
					}
				} else {
					break;
				}
			}
			// One dialog instance serves every retry and is disposed once the loop ends.
			newScene.Dispose ();
		}

		/// <summary>
		/// Filters the scene notification provided by the agent object
		/// </summary>
		private void sceneList_SelectedIndexChanged (object sender, EventArgs e) {
			// With a selection, the three buttons are enabled and the first selected scene's ID
			// from Tag is reported to the agent; with none, they are disabled and 65535 is
			// reported.
			if (sceneList.SelectedItems.Count > 0) {
				copyBtn.Enabled = true;
				deleteBtn.Enabled = true;
				renameBtn.Enabled = true;
				ListViewItem selection = null;
				int id;
				try {
					selection = sceneList.SelectedItems[0];
					if (selection == null)
						return;
				} catch (NullReferenceException ) {
					return;
				}
				id = Convert.ToInt32 (selection.Tag);
				agent.FireSelectedSceneChanged (id);
			} else {
				copyBtn.Enabled = false;
				deleteBtn.Enabled = false;
				renameBtn.Enabled = false;
				agent.FireSelectedSceneChanged (65535);
			}
		}

		/// <summary>
		/// Pushes down to the agent the scene name when the user does a label edit on the scene list
		/// </summary>
		private void sceneList_AfterLabelEdit (object sender, LabelEditEventArgs e) {
			// A null Label means the in-place edit was cancelled, so there is nothing to apply.
			if (sceneList.SelectedItems.Count == 0 || e == null || e.Label == null)
				return;
			// The edited row comes from e.Item, not from the selection.
			ListViewItem lvi = sceneList.Items[e.Item];

			//check for empty
			string trimLabel = e.Label.Trim ();
			// Labels that are empty after Trim are rejected; CancelEdit restores the previous
			// text.
			if (trimLabel.Length == 0) {
				//reset to the old name
				e.CancelEdit = true;
				MessageBox.Show ("Empty names aren't allowed.", "Invalid name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			int sceneid = Convert.ToInt32 (lvi.Tag);
			AdvLightingScene scene = agent.GetScene (sceneid);

			// check for dupes
			foreach (ListViewItem vi in sceneList.Items) {
				if (vi != lvi) {
					if (vi.Text == trimLabel) {
						MessageBox.Show ("A lighting scene named \"" + trimLabel + "\" already exists!", "Duplicate Scene", MessageBoxButtons.OK,
							MessageBoxIcon.Exclamation);
						//reset to the old name
						e.CancelEdit = true;
						return;
					}
				}
			}

			//no dupes, new good name, push down to the lighting scene
			if (scene != null) {
				// The name is read back after assignment; if it did not change, the scene refused
				// the name and the edit is cancelled.
				scene.Name = trimLabel;
				if (scene.Name != trimLabel) {
					e.CancelEdit = true;
					MessageBox.Show ("The name \"" + trimLabel + "\" wasn't accepted by director.", "Rename problem", MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
				}
			}
		}


		/// <summary>
		/// Renames the selected scene if necessary
		/// </summary>
		private void renameBtn_Click (object sender, EventArgs e) {
			// Rename works on exactly one selected row and opens the dialog already filled with
			// the current name.
			if (sceneList.SelectedItems.Count == 0 || sceneList.SelectedItems.Count > 1) {
				return;
			}
			int id = Convert.ToInt32 (sceneList.SelectedItems[0].Tag);
			AdvLightingScene s = agent.GetScene (id);
			NewAdvSceneForm newScene = new NewAdvSceneForm (s.Name);

			if (newScene.ShowDialog () == DialogResult.OK) {
				String n = newScene.SceneName;

				// An unchanged name returns before the duplicate scan, which would otherwise match
				// the scene's own row.
				if (n.Equals (s.Name)) {
					newScene.Dispose ();
					return;
				}

				if (string.IsNullOrEmpty (n)) {
					newScene.Dispose ();
					//reset to the old name
					MessageBox.Show ("Empty names aren't allowed.", "Invalid name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				foreach (ListViewItem vi in sceneList.Items) {
					if (vi.Text.Equals (n)) {
						MessageBox.Show ("A lighting scene named \"" + n + "\" already exists!", "Duplicate Scene", MessageBoxButtons.OK,
							MessageBoxIcon.Exclamation);
						newScene.Dispose ();
						return;
					}
				}

				// Same read-back check as in-place editing: a name that does not stick is reported
				// as rejected.
				s.Name = n;
				if (s.Name != n) {
					newScene.Dispose ();
					MessageBox.Show ("The name \"" + n + "\" wasn't accepted by director.", "Rename problem", MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					return;
				}
			}
			// Reached after a successful rename or a cancelled dialog; the early returns dispose
			// the dialog themselves.
			newScene.Dispose ();
		}

		/// <summary>
		/// Catches delete key events to delete the selected scenes from the scene list
		/// </summary>
		private void sceneList_KeyDown (object sender, KeyEventArgs e) {
			// Delete respects the Delete button's enabled state but is always marked handled;
			// Insert always creates a scene; F2 and Ctrl+C need exactly one selected row. The
			// handlers are passed null EventArgs because none of them reads it.
			if (e.KeyCode == Keys.Delete) {
				if (deleteBtn.Enabled) {
					deleteBtn_Click (sender, null);
				}
				e.Handled = true;
			} else if (e.KeyCode == Keys.Insert) {
				createBtn_Click (sender, null);
				e.Handled = true;
			} else if (e.KeyCode == Keys.F2) {
				if (sceneList.SelectedItems.Count == 1) {
					renameBtn_Click (sender, null);
					e.Handled = true;
				}
			} else if (e.KeyCode == Keys.C && e.Modifiers == Keys.Control) {
				if (sceneList.SelectedItems.Count == 1) {
					copyBtn_Click (sender, null);
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// A new delegate for the same target and method is equal to the one added in the
		/// constructor, so this removes the subscription.
		/// </summary>
		protected override void Dispose (bool disposing) {
			//release eventhandlers
			agent.SceneListChanged -= new SceneListChangedHandler (SceneListChanged);

			if (disposing && (components != null)) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent () {
			components = new System.ComponentModel.Container ();
			this.sceneList = new System.Windows.Forms.ListView ();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader ();
			this.columnHeader1Room = new System.Windows.Forms.ColumnHeader ();
			this.tabControl1 = new Quasario.Designer.Controls.TabControl ();
			tabPage1 = new Quasario.Designer.Controls.TabPage ();
			tabPage2 = new Quasario.Designer.Controls.TabPage ();
			sceneListRoom = new DeviceTree (components);
			gradientPanel1 = new GradientPanel ();
			renameBtn = new System.Windows.Forms.Button ();
			copyBtn = new System.Windows.Forms.Button ();
			deleteBtn = new System.Windows.Forms.Button ();
			newBtn = new System.Windows.Forms.Button ();
			((System.ComponentModel.ISupportInitialize)(sceneListRoom)).BeginInit ();
			gradientPanel1.SuspendLayout ();
			this.SuspendLayout ();
			// 
			// sceneList
			// 
			this.sceneList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// The single column is added with no header, and later Ascending sorting keeps rows in
			// name order.
			this.sceneList.Columns.AddRange (new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1});
			this.sceneList.Dock = System.Windows.Forms.DockStyle.Top;
			this.sceneList.FullRowSelect = true;
			this.sceneList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.sceneList.HideSelection = false;
			// LabelEdit allows renaming in place, which ends in sceneList_AfterLabelEdit.
			this.sceneList.LabelEdit = true;
			this.sceneList.Location = new System.Drawing.Point (0, 49);
			this.sceneList.Name = "sceneList";
			this.sceneList.ShowGroups = false;
			this.sceneList.ShowItemToolTips = true;
			this.sceneList.Size = new System.Drawing.Size (283, 105);
			this.sceneList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.sceneList.TabIndex = 0;
			this.sceneList.UseCompatibleStateImageBehavior = false;
			this.sceneList.View = System.Windows.Forms.View.Details;
			this.sceneList.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler (this.sceneList_AfterLabelEdit);
			this.sceneList.SelectedIndexChanged += new System.EventHandler (this.sceneList_SelectedIndexChanged);
			this.sceneList.KeyDown += new System.Windows.Forms.KeyEventHandler (this.sceneList_KeyDown);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "";
			this.columnHeader1.Width = 280;
			// 
			// tabControl1
			// 
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabControl1.HasTopBorder = false;
			this.tabControl1.Location = new System.Drawing.Point (0, 24);
			this.tabControl1.Name = "tabControl1";
			// The List tab is selected at startup, matching what the Load handler fills.
			this.tabControl1.SelectedTab = tabPage1;
			this.tabControl1.Size = new System.Drawing.Size (283, 25);
			this.tabControl1.TabIndex = 5;
			this.tabControl1.Tabs.AddRange (new Quasario.Designer.Controls.TabPage[] {
            tabPage1,
            tabPage2});
			this.tabControl1.TabType = Quasario.Designer.Controls.TabControlType.Top_2_Tab_Flat;
			this.tabControl1.SelectedTabChanged += new SelectedTabChangedEventHandler (this.tabControl1_SelectedTabChanged);
			// 
			// tabPage1
			// 
			tabPage1.Control = null;
			tabPage1.Text = "List";
			tabPage1.Visible = true;
			// 
			// tabPage2
			// 
			tabPage2.Control = sceneListRoom;
			tabPage2.Text = "Room";
			tabPage2.Visible = true;
			// 
			// sceneListRoom
			// 
			sceneListRoom.AutoEdit = false;
			sceneListRoom.DisplayControlControl = true;
			sceneListRoom.Dock = System.Windows.Forms.DockStyle.Fill;
			sceneListRoom.FullRowSelect = true;
			sceneListRoom.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			sceneListRoom.HideSelection = false;
			sceneListRoom.Location = new System.Drawing.Point (0, 0);
			sceneListRoom.Name = "sceneListRoom";
			sceneListRoom.OwnerDraw = true;
			sceneListRoom.ReadOnly = true;
			sceneListRoom.ShowGroups = false;
			sceneListRoom.Size = new System.Drawing.Size (121, 0);
			sceneListRoom.TabIndex = 0;
			sceneListRoom.UseCellFormatEvents = true;
			sceneListRoom.UseCompatibleStateImageBehavior = false;
			sceneListRoom.UseHotItem = true;
			sceneListRoom.VariableTypeFilter = "";
			sceneListRoom.View = System.Windows.Forms.View.Details;
			sceneListRoom.ViewName = "";
			sceneListRoom.VirtualMode = true;
			// Picking a different room in the tree rebuilds the Room tab's scene list.
			sceneListRoom.SelectedItemChanged += new SelectedItemChangedEventHandler (sceneListRoom_SelectedItemChanged);

			// 
			// gradientPanel1
			// 
			gradientPanel1.AutoSize = true;
			gradientPanel1.Controls.Add (this.renameBtn);
			gradientPanel1.Controls.Add (this.copyBtn);
			gradientPanel1.Controls.Add (this.deleteBtn);
			gradientPanel1.Controls.Add (this.newBtn);
			gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			gradientPanel1.HasBottomBorder = true;
			gradientPanel1.HasTopBorder = false;
			gradientPanel1.Location = new System.Drawing.Point (0, 0);
			gradientPanel1.Name = "gradientPanel1";
			gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.Top_Linear;
			gradientPanel1.Size = new System.Drawing.Size (283, 23);
			gradientPanel1.TabIndex = 4;
			gradientPanel1.Text = "Scenes";
			// 
			// renameBtn
			// 
			this.renameBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.renameBtn.Enabled = false;
			this.renameBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.renameBtn.Location = new System.Drawing.Point (178, 2);
			this.renameBtn.Name = "renameBtn";
			this.renameBtn.Size = new System.Drawing.Size (56, 19);
			this.renameBtn.TabIndex = 3;
			this.renameBtn.Text = "Rename";
			this.renameBtn.Click += new System.EventHandler (this.renameBtn_Click);
			// 
			// copyBtn
			// 
			this.copyBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.copyBtn.Enabled = false;
			this.copyBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.copyBtn.Location = new System.Drawing.Point (129, 2);
			this.copyBtn.Name = "copyBtn";
			this.copyBtn.Size = new System.Drawing.Size (48, 19);
			this.copyBtn.TabIndex = 1;
			this.copyBtn.Text = "Copy";
			this.copyBtn.Click += new System.EventHandler (this.copyBtn_Click);
			// 
			// deleteBtn
			// 
			this.deleteBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.deleteBtn.Enabled = false;
			this.deleteBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.deleteBtn.Location = new System.Drawing.Point (235, 2);
			this.deleteBtn.Name = "deleteBtn";
			this.deleteBtn.Size = new System.Drawing.Size (48, 19);
			this.deleteBtn.TabIndex = 2;
			this.deleteBtn.Text = "Delete";
			this.deleteBtn.Click += new System.EventHandler (this.deleteBtn_Click);
			// 
			// newBtn
			// 
			this.newBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.newBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.newBtn.Location = new System.Drawing.Point (80, 2);
			this.newBtn.Name = "newBtn";
			this.newBtn.Size = new System.Drawing.Size (48, 19);
			this.newBtn.TabIndex = 0;
			this.newBtn.Text = "Add...";
			this.newBtn.Click += new System.EventHandler (this.createBtn_Click);
			// 
			// SceneListControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add (this.sceneList);
			this.Controls.Add (this.tabControl1);
			this.Controls.Add (gradientPanel1);
			this.Name = "SceneListControl";
			this.Size = new System.Drawing.Size (283, 159);
			((System.ComponentModel.ISupportInitialize)(sceneListRoom)).EndInit ();
			gradientPanel1.ResumeLayout (false);
			this.ResumeLayout (false);
			this.PerformLayout ();
			// Load and Resize are wired last, after layout has resumed.
			this.Load += new EventHandler (SceneListControl_Load);
			this.Resize += new EventHandler (SceneListControl_Resize);
		}

		private void SceneListControl_Resize (object sender, EventArgs e) {
			// List tab: a 25-pixel tab strip, and the list takes the height minus 50. Room tab:
			// the height minus 25 is split evenly. Example: at 159 pixels the List tab's list is
			// 109, and on the Room tab the tab control and the list get (159-25)/2 = 67 each.
			sceneList.BeginUpdate ();
			if (tabControl1.SelectedTab == tabPage1) {
				tabControl1.Height = 25;
				sceneList.Height = this.Height - 50;
			} else if (tabControl1.SelectedTab == tabPage2) {
				tabControl1.Height = (this.Height - 25) / 2;
				sceneList.Height = (this.Height - 25) / 2;
			}
			sceneList.EndUpdate ();
		}

		private void tabControl1_SelectedTabChanged (Quasario.Designer.Controls.TabPage tab) {
			/* set up the room tree */
			string[] roomTreeView = { "room.c4i" };
			// Every tab switch reinitializes the room tree with the Rooms filter and treeCallback,
			// then rebuilds it before the list is sized and filled.
			sceneListRoom.Initialize (ItemFilter.Rooms, roomTreeView, new AddItemCallback (treeCallback));
			sceneListRoom.BuildList ();
			sceneListRoom.RebuildAll (true);

			if (tab == tabPage1) {
				tabControl1.Height = 25;
				sceneList.Height = this.Height - 50;
				SceneListTab1 ();
			} else if (tab == tabPage2) {
				tabControl1.Height = (this.Height - 25) / 2;
				sceneList.Height = (this.Height - 25) / 2;
				SceneListTab2 ();
			}
		}

		private bool treeCallback (SystemItem item) {

			// Only Room items are accepted; every other item returns false, including proxy
			// devices with a protocol device.
			if (item is Room) {
				return true;
			}

			ProxyDevice device = item as ProxyDevice;
			if (device != null && device.ProtocolDevice != null) {
				return false;
			}

			return false;
		}

		private void sceneListRoom_SelectedItemChanged (SystemItem item) {
			// A new room selection triggers a Room tab rebuild, which does nothing if the List tab
			// is showing.
			SceneListTab2 ();
		}

		#endregion
	}
}
