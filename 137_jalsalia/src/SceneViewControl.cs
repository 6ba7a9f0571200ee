/*
 * Shows and edits one lighting scene at a time, the one named by the agent's selected-scene event,
 * and keeps the view in step with changes the agent reports. The constructor passes the agent to
 * the embedded scene editor and subscribes handlers to the agent's events. A handler that may be
 * raised off the UI thread re-posts itself with BeginInvoke, then acts only when the event's scene
 * ID matches currentScene. Member and element changes go to the embedded editor, while scene
 * settings such as hold rates, tracking mode, toggle scene and keypad colours are written into the
 * controls by UpdateDisplay or UpdateSceneItem. User edits flow the other way: they write into
 * currentScene or send driver commands through the agent. Room visibility is changed by sending
 * each affected room its full ordered scene list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using Quasario.Common.Driver;
using System.IO;
using Quasario.Common;
using System.Collections.Generic;

namespace jalsalia
{
	public partial class SceneViewControl : UserControl
	{
		/// <summary>
		/// Shared with the embedded scene editor; the handlers read and change scenes through it.
		/// </summary>
		private readonly Agent m_agent;
		/// <summary>
		/// The scene on screen, or null when none is selected; only OnSelectedSceneChanged assigns
		/// it, and most handlers return early or disable controls while it is null.
		/// </summary>
		private AdvLightingScene currentScene;
		/// <summary>
		/// The hold-rate box that changed last; timerExpired copies only this one into the scene.
		/// </summary>
		private NumericUpDown lastUpDown;

		#region Private Member Vars

		/// <summary>
		/// Used by the XmlNode overload of UpdateSceneItem to report item names it does not handle.
		/// </summary>
		private static readonly IConfiguredLogger log = Quasario.Common.C4SystemHelper.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );
		private Button syncAllBtn;
		private Button syncSceneBtn;
		private Button activateBtn;
		private GradientPanel m_subHeader;
		private GradientPanel headingPanel;
		private Panel sceneSettingsPanel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox toggleScenesCB;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton allMemRB;
		private System.Windows.Forms.RadioButton anyMemRB;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox holdRatesGroupBox;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.NumericUpDown holdRateDown;
		private System.Windows.Forms.NumericUpDown holdRateUp;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Timer changeTimer;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label sceneNameLbl;
		private System.Windows.Forms.Button pulseDownBtn;
		private System.Windows.Forms.Button pulseUpBtn;
		private System.Windows.Forms.Button createToggleBtn;
        private System.Windows.Forms.GroupBox toggleGB;
		private System.Windows.Forms.Label stateLbl;
		private System.Windows.Forms.GroupBox stateGB;
		private System.Windows.Forms.Button deactivateBtn;
		private Button rampDownBtn;
		private Button rampUpBtn;
		private Button addRmvRoomBtn;
		private SceneEditorControl sceneEditorControl1;
		private System.Windows.Forms.PictureBox buttonBottomActiveColorBox;
        private System.Windows.Forms.PictureBox buttonTopActiveColorBox;
        private System.Windows.Forms.PictureBox buttonToggleActiveColorBox;
        private System.Windows.Forms.PictureBox buttonToggleInactiveColorBox;
		private System.Windows.Forms.PictureBox buttonBottomInactiveColorBox;
		private System.Windows.Forms.PictureBox buttonTopInactiveColorBox;
		private System.Windows.Forms.Label buttonTopLabel;
		private System.Windows.Forms.Label buttonToggleLabel;
		private System.Windows.Forms.Label buttonBottomLabel;
		private System.Windows.Forms.Button buttonColorsApply;
		private System.Windows.Forms.Label applyColorsLabel;
		private System.Windows.Forms.ListBox applyColorScenes;

		#endregion Private Member Vars

		public SceneViewControl(Agent agent)
		{
			// Must run first, because it creates sceneEditorControl1, which receives the agent on
			// the next line.
			InitializeComponent();

			m_agent = sceneEditorControl1.Agent = agent;

			// These subscriptions are how the view learns of changes. Handlers may be called on
			// agent threads, which is why they contain Invoke checks.
			this.m_agent.SelectedSceneChanged += new SelectedSceneChangedHandler(this.OnSelectedSceneChanged);
			this.m_agent.SceneStateChanged += new SceneStateChangedHandler(this.OnSceneStateChanged);
			this.m_agent.CurrentSceneChanged += new CurrentSceneChangedHandler(m_agent_CurrentSceneChanged);
			this.m_agent.SceneChanged += new SceneChangedHandler(m_agent_SceneChanged);
			this.m_agent.ElementsAdded += new ElementsAddedHandler(m_agent_ElementsAdded);
            this.m_agent.ElementListChanged += new ElementListChangedHandler(m_agent_ElementListChanged);
			this.m_agent.SceneItemsChanged += new SceneItemsChangedHandler(OnSceneItemsChanged);
			this.m_agent.MemberChanged += new MemberChangedHandler(m_agent_MemberChanged);
			this.m_agent.ElementsChanged += new ElementsChangedHandler(m_agent_ElementsChanged);
		}

		/// <summary>
		/// Forwards a rebuilt element list for one member to the editor, but only for the scene on
		/// screen; events for other scenes are dropped.
		/// </summary>
		private void m_agent_ElementListChanged(int sceneID, int memberID, XmlNode elements)
		{
            // BeginInvoke queues this same call on the UI thread and returns at once. The queued
            // call finds InvokeRequired false and carries on below.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ElementListChangedHandler(m_agent_ElementListChanged), new object[] { sceneID, memberID, elements });
                return;
            }
			if (currentScene != null && currentScene.SceneID == sceneID)
			{
				sceneEditorControl1.SceneElementListUpdate(sceneID, memberID, elements);
			}
		}

		/// <summary>
		/// Same pattern as the list change: marshal to the UI thread, then pass new elements to the
		/// editor only if they belong to the shown scene.
		/// </summary>
		private void m_agent_ElementsAdded(int sceneID, int memberID, XmlNode elements)
		{
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ElementsAddedHandler(m_agent_ElementsAdded), new object[] { sceneID, memberID, elements });
                return;
            }
			if (currentScene != null && currentScene.SceneID == sceneID)
			{
				sceneEditorControl1.SceneElementAdd(sceneID, memberID, elements);
			}
		}


		/// <summary>
		/// Has no thread check of its own, because UpdateMembersPanel marshals itself onto the UI
		/// thread.
		/// </summary>
		private void m_agent_CurrentSceneChanged()
		{
			UpdateMembersPanel();
		}

		/// <summary>
		/// Marshals to the UI thread, then passes a member update for the shown scene to the
		/// editor.
		/// </summary>
		private void m_agent_MemberChanged(int sceneID, XmlNode elements)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new MemberChangedHandler(m_agent_MemberChanged), new object[] { sceneID, elements });
				return;
			}
			if (currentScene != null && currentScene.SceneID == sceneID)
			{
				sceneEditorControl1.SceneMemberUpdate(sceneID, elements);
			}
		}

		/// <summary>
		/// Marshals, then passes one member's edited elements to the editor. OnSceneItemsChanged
		/// uses the same editor call for element_node children.
		/// </summary>
		private void m_agent_ElementsChanged(int sceneID, int memberID, XmlNode elements)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new ElementsChangedHandler(m_agent_ElementsChanged), new object[] { sceneID, memberID, elements });
				return;
			}
			if (currentScene != null && currentScene.SceneID == sceneID)
			{
				sceneEditorControl1.SceneElementEdit(sceneID, memberID, elements);
			}
		}

		/// <summary>
		/// A change to the shown scene reloads it through OnSelectedSceneChanged, which reads it
		/// again from the agent and redraws everything. The ID test here runs on the calling
		/// thread.
		/// </summary>
		private void m_agent_SceneChanged(int sceneID)
		{
			if (currentScene != null && currentScene.SceneID == sceneID)
			{
				OnSelectedSceneChanged(sceneID);
			}
		}

		/// <summary>
		/// Applies container items, meaning nodes with several children, passed in by
		/// OnSceneItemsChanged. Both colour cases read a hex colour and a button index (0 top, 1
		/// bottom, 2 toggle), store the colour in currentScene and repaint the matching box only if
		/// it differs. An index outside 0 to 2 is stored but shown nowhere.
		/// </summary>
		private void UpdateSceneItem(string itemName, XmlNode itemNode)
		{
            switch(itemName)
            {
                case "active_color":
                    {
                        string val = itemNode.SelectSingleNode("color").InnerText;
                        // Prefixing ff sets the alpha byte to 255, so the colour is opaque. For
                        // example, text 00ff00 becomes ff00ff00 and parses as hex into an Int32
                        // whose top byte FromArgb takes as alpha. The colour text must have six
                        // hex digits or fewer so the result fits in an Int32.
                        val = string.Format("ff{0}", val);
                        int button = Convert.ToInt32(itemNode.SelectSingleNode("button").InnerText);
                        Color color = Color.FromArgb(int.Parse(val, NumberStyles.AllowHexSpecifier));
                        // This incoming path uses updateActiveColor, while clicks on a colour box
                        // use setActiveColor.
                        currentScene.updateActiveColor(color, button);
                        switch(button)
                        {
                            case 0: //top
                                {
                                    if(color != buttonTopActiveColorBox.BackColor)
                                    {
                                        buttonTopActiveColorBox.BackColor = color;
                                    }
                                    break;
                                }
                            case 1:  //bottom
                                {
                                    if (color != buttonBottomActiveColorBox.BackColor)
                                    {
                                        buttonBottomActiveColorBox.BackColor = color;
                                    }
                                    break;
                                }
                            case 2:  //toggle
                                {
                                    if (color != buttonToggleActiveColorBox.BackColor)
                                    {
                                        buttonToggleActiveColorBox.BackColor = color;
                                    }
                                    break;
                                }
                        }
                    }
                    break;
                // Mirror of the active case, writing the inactive colours and their boxes.
                case "inactive_color":
                    {
                        string val = itemNode.SelectSingleNode("color").InnerText;
                        val = string.Format("ff{0}", val);
                        int button = Convert.ToInt32(itemNode.SelectSingleNode("button").InnerText);
                        Color color = Color.FromArgb(int.Parse(val, NumberStyles.AllowHexSpecifier));
                        currentScene.updateInactiveColor(color, button);
                        switch (button)
                        {
                            case 0: //top
                                {
                                    if (color != buttonTopInactiveColorBox.BackColor)
                                    {
                                        buttonTopInactiveColorBox.BackColor = color;
                                    }
                                    break;
                                }
                            case 1:  //bottom
                                {
                                    if (color != buttonBottomInactiveColorBox.BackColor)
                                    {
                                        buttonBottomInactiveColorBox.BackColor = color;
                                    }
                                    break;
                                }
                            case 2:  //toggle
                                {
                                    if (color != buttonToggleInactiveColorBox.BackColor)
                                    {
                                        buttonToggleInactiveColorBox.BackColor = color;
                                    }
                                    break;
                                }
                        }
                    }
                    break;
                // Names not handled above are logged and otherwise ignored.
                default:
                    log.Error("Unknown scene item to update: '" + itemName + "'!");
                    break;
            }
		}

		/// <summary>
		/// Applies single-value items. Setting a control here raises its change event, so the
		/// hold-rate and track handlers then write the same value back into currentScene. Names not
		/// listed are ignored without a log entry.
		/// </summary>
		private void UpdateSceneItem(string itemName, string itemValue)
		{
            switch (itemName)
            {
                case "hold_rate_up":
				{
					// The incoming value is in milliseconds, and integer division drops the
					// remainder: 2500 gives 2 seconds. Both boxes have a minimum of 1, so a value
					// under 1000 gives 0, which the NumericUpDown rejects with an exception.
					int val = Convert.ToInt32(itemValue)/1000;
					// The comparison avoids raising ValueChanged, and with it the debounce timer,
					// when the value is unchanged.
					if ((decimal)val != holdRateUp.Value)
					{
						holdRateUp.Value = (decimal)val;
					}
					break;
				}
                case "hold_rate_down":
				{
					int val = Convert.ToInt32(itemValue)/1000;
					if ((decimal)val != holdRateDown.Value)
					{
						holdRateDown.Value = (decimal)val;
					}
					break;
				}
                case "track_mode":
				{
					// 0 selects all members; any other number selects the any-member mode.
					int val = Convert.ToInt32(itemValue);
					if (val == 0)
					{
						allMemRB.Checked = true;
					}
					else
					{
						anyMemRB.Checked = true;
					}
					break;
				}
                // Stores the new toggle ID and rebuilds the toggle list the way
                // configureToggleSceneList does, but without falling back to the None entry. If no
                // scene matches, the list is left with nothing selected.
                case "toggle_id":
				{
					int val = Convert.ToInt32(itemValue);
					currentScene.ToggleID = val;

					Dictionary<int, AdvLightingScene> scenes = m_agent.GetScenes();
					m_agent.SceneEnumerationLock();
					try
					{
						toggleScenesCB.Items.Clear();

						// 65535 is the ID this control uses for no toggle scene;
						// deactivateBtn_Click and toggleScenesCB_SelectedIndexChanged both test
						// for it.
						AdvLightingScene noSceneDummy = new AdvLightingScene(65535, "-- None --");
						toggleScenesCB.Items.Add(noSceneDummy);

                        foreach (var scene in scenes)
						{
							//don't include current scene as option
							if (currentScene != null)
							{
								if (((AdvLightingScene)(scene.Value)).SceneID != currentScene.SceneID)
								{
									toggleScenesCB.Items.Add(scene.Value);
								}
								if (((AdvLightingScene)(scene.Value)).SceneID == currentScene.ToggleID)
								{
									toggleScenesCB.SelectedItem = (AdvLightingScene)(scene.Value);
								}

							}
						}
					}
					catch (InvalidOperationException)
					{
						// An InvalidOperationException arises if the scene dictionary changes
						// during the foreach. The list is then left partly filled, and finally
						// still releases the enumeration lock.
						return;
					}
					finally
					{
						m_agent.SceneEnumerationUnlock();
					}
					break;
				}
                // Single-value active_color items are accepted and ignored; colour nodes with
                // children are handled by the XmlNode overload.
                case "active_color":
				{
                    break;
				}
            }
		}

		/// <summary>
		/// Applies a batch of changed items for the shown scene, sorting each child. Member nodes
		/// send their element_node children to the editor under their MEMBER_ID, and SCENE_ID is
		/// skipped. Nodes with more than one child go to the XmlNode overload, and the rest pass
		/// their text to the string overload.
		/// </summary>
		private void OnSceneItemsChanged(int sceneID, XmlNode itemsNode)
		{
			// This filter reads currentScene on the calling thread, before any marshalling.
			if (currentScene == null || currentScene.SceneID != sceneID)
				return;

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new SceneItemsChangedHandler(OnSceneItemsChanged), new object[] { sceneID, itemsNode });
			}
			else
			{
				foreach (XmlNode itemNode in itemsNode)
				{
                    if(itemNode.Name == "member")
					{
						int memberID = Convert.ToInt32(itemNode.SelectSingleNode("MEMBER_ID").InnerText);

						foreach (XmlNode element in itemNode)
						{
							if (element.Name == "element_node")
							{
								sceneEditorControl1.SceneElementEdit(sceneID, memberID, element);
							}
						}
						continue;
					}

					if (itemNode.Name != "SCENE_ID")
					{
						// A text-only element has exactly one child, its text node, so
						// <hold_rate_up>3000</hold_rate_up> takes the string path. A colour node
						// with color and button children takes the container path.
						if (itemNode.ChildNodes.Count > 1)
						{
							//it's a "container node"
							UpdateSceneItem(itemNode.Name, itemNode);
						}
						else
						{
							UpdateSceneItem(itemNode.Name, itemNode.InnerText);
						}
					}
				}
			}
		}

		/// <summary>
		/// Updates only the state label of the shown scene; the activate and deactivate buttons are
		/// left as they are.
		/// </summary>
		private void OnSceneStateChanged(int sceneID, bool active)
		{
			if (currentScene == null || currentScene.SceneID != sceneID)
				return;

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new SceneStateChangedHandler(OnSceneStateChanged), new object[] { sceneID, active });
			}
			else
			{
				if (active)
				{
					stateLbl.Text = "Active";
				}
				else
				{
					stateLbl.Text = "Inactive";
				}
			}
		}


		/// <summary>
		/// Entry point for selection changes; m_agent_SceneChanged also calls it to reload the
		/// current scene.
		/// </summary>
		public void OnSelectedSceneChanged(int id)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new SelectedSceneChangedHandler(OnSelectedSceneChanged), new object[] { id });
				return;
			}

			this.Cursor = Cursors.Default;

			// Assigned before UpdateDisplay, which treats a null scene by disabling the settings
			// and clearing the editor's members.
			currentScene = m_agent.GetScene(id);
			sceneEditorControl1.CurrentScene = currentScene;
			UpdateDisplay();
		}

		/// <summary>
		/// call from within invoke or thread context only
		/// </summary>
		internal void UpdateDisplay()
		{
			// The wait cursor covers the redraw; UpdateMembersPanel and the end of this method
			// restore the default.
			this.Cursor = Cursors.WaitCursor;
			this.SuspendLayout();

			if (currentScene != null)
			{
				syncSceneBtn.Enabled = true;
				sceneNameLbl.Text = currentScene.Name;
				// Setting these values raises ValueChanged, which starts the debounce timer, so
				// the same values are later copied back into the scene.
				holdRateDown.Value = (decimal)currentScene.HoldDown;
				holdRateUp.Value = (decimal)currentScene.HoldUp;
				// Setting Checked raises track_CheckedChanged, which writes the same mode back to
				// the scene.
				if (currentScene.TrackMode == SceneTrack.ALL_MEMBERS)
				{
					allMemRB.Checked = true;
				}
				else
				{
					anyMemRB.Checked = true;
				}
				
				if (currentScene.IsActive)
				{
					stateLbl.Text = "Active";
				}
				else
				{
					stateLbl.Text = "Inactive";
				}
				rampDownBtn.Enabled = true;
				rampUpBtn.Enabled = true;
                //colors
                buttonTopActiveColorBox.BackColor = currentScene.getActiveColor(0);
                // Button indexes are 0 top, 1 bottom and 2 toggle, the same mapping the click
                // handlers and UpdateSceneItem use.
                buttonTopInactiveColorBox.BackColor = currentScene.getInactiveColor(0);
                buttonBottomActiveColorBox.BackColor = currentScene.getActiveColor(1);
                buttonBottomInactiveColorBox.BackColor = currentScene.getInactiveColor(1);
                buttonToggleActiveColorBox.BackColor = currentScene.getActiveColor(2);
                buttonToggleInactiveColorBox.BackColor = currentScene.getInactiveColor(2);

				addRmvRoomBtn.Enabled = true;
				// deactivateBtn is not enabled in this branch; configureToggleSceneList below sets
				// it through the toggle selection.
				activateBtn.Enabled = true;
				sceneSettingsPanel.Enabled = true;
				sceneEditorControl1.Enabled = true;

                buttonColorsApply.Enabled = true;

				UpdateMembersPanel();
			}
			else
			{
				addRmvRoomBtn.Enabled = false;
				activateBtn.Enabled = false;
				deactivateBtn.Enabled = false;
				syncSceneBtn.Enabled = false;
				sceneSettingsPanel.Enabled = false;
				sceneNameLbl.Text = string.Empty;
				sceneEditorControl1.Enabled = false;
				// Clears the editor's members; UpdateMembersPanel below does nothing more while
				// currentScene is null.
				sceneEditorControl1.SceneMembers = null;
				rampDownBtn.Enabled = false;
				rampUpBtn.Enabled = false;

                //colors
                buttonColorsApply.Enabled = false;

				UpdateMembersPanel();
			}

			// Runs after both branches so the toggle list and deactivateBtn match the new scene,
			// or hold only the None entry when there is no scene.
			configureToggleSceneList();

			this.ResumeLayout(true);
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Pushes the scene's members to the editor and refreshes the list of other scenes for
		/// colour copying. UpdateApplyColorsSelection reads currentScene.SceneID, which is why it
		/// is only called when currentScene is set.
		/// </summary>
		private void UpdateMembersPanel()
		{
			if (InvokeRequired)
			{
                this.BeginInvoke(new MethodInvoker(UpdateMembersPanel));
                return;
			}
			if (currentScene != null)
			{
				sceneEditorControl1.SceneMembers = currentScene.getMembers();
                UpdateApplyColorsSelection();
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// call from within invoke or thread context only
		/// </summary>
		private void configureToggleSceneList()
		{
			lock (this)
			{
				// Clearing and reselecting raise toggleScenesCB_SelectedIndexChanged, which
				// rewrites currentScene.ToggleID and the state of the deactivate button.
				toggleScenesCB.Items.Clear();

				AdvLightingScene noSceneDummy = new AdvLightingScene(65535, "-- None --");
				toggleScenesCB.Items.Add(noSceneDummy);
				// The agent's enumeration lock is held only while its scene dictionary is read,
				// and finally releases it.
				m_agent.SceneEnumerationLock();

				try
				{
					Dictionary<int, AdvLightingScene> scenes = m_agent.GetScenes();

					// Every scene other than the shown one becomes a choice. The combo box is
					// sorted, so dictionary order does not matter.
					foreach (var scene in scenes)
					{
						//don't include current scene as option
						if (currentScene != null)
						{
							if (((AdvLightingScene)(scene.Value)).SceneID != currentScene.SceneID)
							{
								toggleScenesCB.Items.Add(scene.Value);
							}
							if (((AdvLightingScene)(scene.Value)).SceneID == currentScene.ToggleID)
							{
								toggleScenesCB.SelectedItem = (AdvLightingScene)(scene.Value);
							}

						}
					}

				}
				catch (InvalidOperationException)
				{
					//do nothing
				}
				finally
				{
					m_agent.SceneEnumerationUnlock();
				}

				// With a scene shown, falling back to None also sets currentScene.ToggleID to
				// 65535 through the selection handler, for example when the stored toggle scene is
				// no longer in the dictionary.
				if (toggleScenesCB.SelectedItem == null)
				{
					toggleScenesCB.SelectedItem = noSceneDummy;
				}
			}
		}

		private void activateBtn_Click(object sender, EventArgs e)
		{
			if (currentScene != null)
			{
				// The state label changes when the agent reports the new state through
				// OnSceneStateChanged.
				m_agent.ActivateScene(currentScene.SceneID);
			}
			else
			{
				MessageBox.Show(this, "Select a scene first to activate", "Select Scene", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Deactivation is done by activating the toggle scene. With no toggle set (ID 65535), the
		/// user is asked to pick one.
		/// </summary>
		private void deactivateBtn_Click(object sender, EventArgs e)
		{
			if ((currentScene != null) && (currentScene.ToggleID != 65535))
			{
				m_agent.ActivateScene(currentScene.ToggleID);
			}
			else
			{
				MessageBox.Show(this, "Define a Toggle Scene first", "Select Toggle Scene", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void buttonTopActiveColorBox_Click(object sender, EventArgs e)
		{
			if (currentScene == null) return;
			Color oldColor = buttonTopActiveColorBox.BackColor;
			// Utility.getNewColor returns the chosen colour. The scene and the box change only
			// when it differs from the current colour, and the five handlers below follow the same
			// pattern with their own index.
			Color color = Utility.getNewColor(oldColor);
			if (oldColor != color)
			{
				currentScene.setActiveColor(color, 0);
				buttonTopActiveColorBox.BackColor = color;
			}
		}

		private void buttonTopInactiveColorBox_Click(object sender, EventArgs e)
		{
			if (currentScene == null) return;
			Color oldColor = buttonTopInactiveColorBox.BackColor;
			Color color = Utility.getNewColor(oldColor);
			if (oldColor != color)
			{
				currentScene.setInactiveColor(color, 0);
				buttonTopInactiveColorBox.BackColor = color;
			}
		}

		private void buttonBottomActiveColorBox_Click(object sender, EventArgs e)
		{
			if (currentScene == null) return;
			Color oldColor = buttonBottomActiveColorBox.BackColor;
			Color color = Utility.getNewColor(oldColor);
			if (oldColor != color)
			{
				currentScene.setActiveColor(color, 1);
				buttonBottomActiveColorBox.BackColor = color;
			}

		}

		private void buttonBottomInactiveColorBox_Click(object sender, EventArgs e)
		{
			if (currentScene == null) return;
			Color oldColor = buttonBottomInactiveColorBox.BackColor;
			Color color = Utility.getNewColor(oldColor);
			if (oldColor != color)
			{
				currentScene.setInactiveColor(color, 1);
				buttonBottomInactiveColorBox.BackColor = color;
			}
		}

		private void buttonToggleActiveColorBox_Click(object sender, EventArgs e)
		{
			if (currentScene == null) return;
			Color oldColor = buttonToggleActiveColorBox.BackColor;
			Color color = Utility.getNewColor(oldColor);
			if (oldColor != color)
			{
				currentScene.setActiveColor(color, 2);
				buttonToggleActiveColorBox.BackColor = color;
			}
		}

		private void buttonToggleInactiveColorBox_Click(object sender, EventArgs e)
		{
			if (currentScene == null) return;
			Color oldColor = buttonToggleInactiveColorBox.BackColor;
			Color color = Utility.getNewColor(oldColor);
			if (oldColor != color)
			{
				currentScene.setInactiveColor(color, 2);
				buttonToggleInactiveColorBox.BackColor = color;
			}
		}

		/// <summary>
		/// Debounce: each change restarts the 500 ms timer, so spinning holdRateUp from 1 to 4
		/// writes only 4, once, half a second after the last step.
		/// </summary>
		private void upDown_ValueChanged(object sender, EventArgs e)
		{
			lastUpDown = sender as NumericUpDown;
			if (changeTimer.Enabled)
			{
				changeTimer.Stop();
			}
			changeTimer.Start();
		}

		private void timerExpired(object sender, EventArgs e)
		{
			// Stopped first so it fires once per burst. If both boxes changed within one interval,
			// only the one changed last is copied.
			changeTimer.Stop();
			if (currentScene == null) return;
            if (lastUpDown == holdRateUp)
            {
                // The decimal is truncated to int; with the default of no decimal places it is
                // already whole.
                currentScene.HoldUp = (int)holdRateUp.Value;
            }
            else if (lastUpDown == holdRateDown)
            {
                currentScene.HoldDown = (int)holdRateDown.Value;
            }
		}

		private void track_CheckedChanged(object sender, EventArgs e)
		{
			if (currentScene == null) return;
			// Switching modes raises CheckedChanged on both buttons, once for the button being
			// cleared and once for the one being checked. The Checked tests let only the latter
			// write.
			if (sender == allMemRB && allMemRB.Checked)
			{
				currentScene.TrackMode = SceneTrack.ALL_MEMBERS;
				return;
			}
			if (sender == anyMemRB && anyMemRB.Checked)
			{
				currentScene.TrackMode = SceneTrack.ANY_MEMBERS;
				return;
			}
		}

		/// <summary>
		/// Copies the chosen toggle scene into currentScene and enables deactivation unless the
		/// choice is the None entry. A null selection, as after Items.Clear, disables it.
		/// </summary>
		private void toggleScenesCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			AdvLightingScene selectedToggleScene = toggleScenesCB.SelectedItem as AdvLightingScene;
			if (selectedToggleScene != null && currentScene != null)
			{
				currentScene.ToggleID = selectedToggleScene.SceneID;
				if (currentScene.ToggleID != 65535)
				{
					deactivateBtn.Enabled = true;
				}
				else
				{
					deactivateBtn.Enabled = false;
				}
			}
			else
			{
				deactivateBtn.Enabled = false;
			}

		}

		private void syncSceneBtn_Click(object sender, EventArgs e)
		{
			if (currentScene != null)
			{
				// Asks the agent to sync only the shown scene; syncAllBtn_Click uses the
				// all-scenes ID instead.
				m_agent.SyncScene(currentScene.SceneID);
			}
		}

		private void syncAllBtn_Click(object sender, EventArgs e)
		{
			// scene id 65535 syncs all scenes
			m_agent.SyncScene(65535);
		}

		private void createToggleBtn_Click(object sender, EventArgs e)
		{
			if (currentScene != null)
			{
				m_agent.CreateToggleScene(currentScene.SceneID);
			}
		}

		private void pulseUpBtn_Click(object sender, EventArgs e)
		{
			if (currentScene != null)
			{
				// The pulse buttons have Visible set to false in the designer settings. These
				// handlers use DataToDriverEx, unlike the ramp commands.
				DriverCommand dev = new DriverCommand("PULSE_SCENE_UP");
				dev.AddStaticParameter("SCENE_ID", currentScene.SceneID);
				m_agent.DataToDriverEx(dev.Data);
			}
		}

		private void pulseDownBtn_Click(object sender, EventArgs e)
		{
			if (currentScene != null)
			{
				DriverCommand dev = new DriverCommand("PULSE_SCENE_DOWN");
				dev.AddStaticParameter("SCENE_ID", currentScene.SceneID);
				m_agent.DataToDriverEx(dev.Data);
			}
		}

		/// <summary>
		/// Press-and-hold ramping: MouseDown starts the ramp, and ramp_MouseUp, shared by both ramp
		/// buttons, stops it.
		/// </summary>
		private void rampUpBtn_MouseDown(object sender, MouseEventArgs e)
		{
			if (currentScene != null)
			{
				DriverCommand dev = new DriverCommand("RAMP_SCENE_UP");
				dev.AddStaticParameter("SCENE_ID", currentScene.SceneID);
				m_agent.DataToDriver(dev.Data);
			}
		}

		private void ramp_MouseUp(object sender, MouseEventArgs e)
		{
			if (currentScene != null)
			{
				// Sent for either ramp button, so it carries no direction.
				DriverCommand dev = new DriverCommand("STOP_RAMP_SCENE");
				dev.AddStaticParameter("SCENE_ID", currentScene.SceneID);
				m_agent.DataToDriver(dev.Data);
			}
		}

		private void rampDownBtn_MouseDown(object sender, MouseEventArgs e)
		{
			if (currentScene != null)
			{
				DriverCommand dev = new DriverCommand("RAMP_SCENE_DOWN");
				dev.AddStaticParameter("SCENE_ID", currentScene.SceneID);
				m_agent.DataToDriver(dev.Data);
			}
		}

		/// <summary>
		/// This asks a room for its visible or hidden light scene ids. Items lacking an id or a
		/// name are skipped. A failure leaves the ids read so far (none when the request fails),
		/// never null, because callers enumerate the result without a check.
		/// </summary>
		ArrayList GetLightScenes(Room room, bool hidden)
		{
			ArrayList sceneIDs = new ArrayList();
			try
			{
				// Requests the visible or the hidden list, with hidden set to 1 or 0, and parses
				// the reply string.
				string strResponse = room.SendToDeviceEx($"<devicecommand><command>GET_LIGHT_SCENES</command><params><param><name>hidden</name><value type=\"INT\"><static>{(hidden ? "1" : "0")}</static></value></param></params></devicecommand>");

				sceneIDs = new ArrayList();
				XmlDocument response = Quasario.Client.XmlConvert.CreateDocument(strResponse);
				if (response != null)
				{
                    // //item matches item elements at any depth in the reply.
                    foreach (XmlNode item in response.SelectNodes("//item"))
					{
						XmlNode idNode = item["id"];

						XmlNode nameNode = item["name"];

						if (idNode != null && nameNode != null)
						{
							int id = int.Parse(idNode.InnerText);
							sceneIDs.Add(id);
						}
					}
				}
			}
			catch
			{
			}

			return sceneIDs;
		}

		/// <summary>
		/// Sends a room its full scene order. Order numbers start at 1 and continue through both
		/// lists, visible first: visible [4, 9] and hidden [2] give 4 order 1, 9 order 2, then 2
		/// order 3 marked hidden. Every entry must be an int, because each foreach casts its
		/// element.
		/// </summary>
		internal void SetRoomLightingScenesOrderedDeviceList(Room room, ArrayList visible, ArrayList hidden)
		{
			DriverCommand dev = new DriverCommand("SET_LIGHT_SCENE_ORDER");

			StringWriter strOut = new StringWriter();
			XmlTextWriter xmlOut = new XmlTextWriter(strOut);
			xmlOut.WriteStartElement("devicedata");

			int order = 1;
			foreach (int id in visible)
			{
				xmlOut.WriteStartElement("device");

				xmlOut.WriteElementString("deviceid", id.ToString());
				xmlOut.WriteElementString("order", order.ToString());
				xmlOut.WriteElementString("hidden", "0");

				xmlOut.WriteEndElement();
				order++;
			}

			foreach (int id in hidden)
			{
				xmlOut.WriteStartElement("device");

				xmlOut.WriteElementString("deviceid", id.ToString());
				xmlOut.WriteElementString("order", order.ToString());
				xmlOut.WriteElementString("hidden", "1");

				xmlOut.WriteEndElement();
				order++;
			}

			xmlOut.WriteEndElement();
			xmlOut.Close();

			if (dev != null)
			{
				string s = strOut.ToString();
				// The whole devicedata document is sent as one XML-typed parameter.
				dev.AddStaticParameter("DEVICE_DATA_XML", "XML", s);

				room.SendToDeviceEx(dev.Data);
			}

		}

		/// <summary>
		/// Edits which rooms show the current scene. Rooms whose visible list holds the scene are
		/// pre-checked. After OK every room is queried again and given the scene in exactly one
		/// list, visible if checked and hidden if not, and only rooms whose lists changed are sent
		/// a new order.
		/// </summary>
		private void addRmvRoomBtn_Click(object sender, EventArgs e)
		{
			if (currentScene != null)
			{
				// select rooms scene will be visible in
				using (BrowseSystemItemsForm bsiForm = new BrowseSystemItemsForm())
				{
					bsiForm.Description = "Select the rooms that should show this scene in their Navigator UI's.";
					string[] deviceTypes = new string[] {"roomdevice.c4i"};

					bsiForm.DeviceTypes = deviceTypes;

					ArrayList alreadyCheckedItems = new ArrayList();
                    foreach (Room room in C4System.Instance.ItemManager.GetRoomsInItem(C4System.Instance.SystemRoot))
					{
						ArrayList visibleSceneIDs = GetLightScenes(room, false);
                        foreach (int sceneID in visibleSceneIDs)
						{
							if (sceneID == currentScene.SceneID)
							{
								// The room is looked up again by ID, and that object is what the
								// form receives as checked.
								Room designerRoom = (Room)C4System.Instance.ItemManager.ItemFromID(room.ID);
								alreadyCheckedItems.Add(designerRoom);
							}
						}
					}
					bsiForm.CheckedItems = alreadyCheckedItems;
					if (bsiForm.ShowDialog() == DialogResult.OK)
					{
						foreach (Room room in C4System.Instance.ItemManager.GetRoomsInItem(C4System.Instance.SystemRoot))
						{
							// Both lists are read fresh for each room here rather than reused from
							// before the dialog, which means two device requests per room.
							ArrayList visibleSceneIDs = GetLightScenes(room, false);
							ArrayList hiddenSceneIDs = GetLightScenes(room, true);

							bool bChanged = false;

							//this item should be visible, but it's not
							if (bsiForm.CheckedItems.Contains(room) && !visibleSceneIDs.Contains(currentScene.SceneID))
							{
								visibleSceneIDs.Add(currentScene.SceneID);
								bChanged = true;
							}

							// if visible, it should be removed from hidden list
							if (bsiForm.CheckedItems.Contains(room) && hiddenSceneIDs.Contains(currentScene.SceneID))
							{
								hiddenSceneIDs.Remove(currentScene.SceneID);
								bChanged = true;
							}

							//this item should not be visible, but it is
							if (!bsiForm.CheckedItems.Contains(room) && visibleSceneIDs.Contains(currentScene.SceneID))
							{
								// Example: for an unchecked room with visible [12, 5], hidden []
								// and scene 12, the result is visible [5] and hidden [12], sent as
								// 5 order 1 and 12 order 2 hidden. ArrayList.Remove drops only the
								// first match.
								visibleSceneIDs.Remove(currentScene.SceneID);
								bChanged = true;
							}

							// if not visible, it should be in the hidden list
							if (!bsiForm.CheckedItems.Contains(room) && !hiddenSceneIDs.Contains(currentScene.SceneID))
							{
								hiddenSceneIDs.Add(currentScene.SceneID);
								bChanged = true;
							}

							// Rooms that already match the choice are not written.
							if (bChanged)
							{
								SetRoomLightingScenesOrderedDeviceList(room, visibleSceneIDs, hiddenSceneIDs);
							}
						}
						// Redraws the view for the same scene after the room lists are sent.
						UpdateDisplay();
					}
				}
			}
			else
			{
				MessageBox.Show(this, "Select a scene first to add loads to.", "Select Scene", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void SceneViewControl_Leave(object sender, EventArgs e)
		{
			//if the chart window is open, close it on leave
			if (sceneEditorControl1.Chart != null)
			{
				// Leaving the control closes and disposes the editor's chart window, and Chart is
				// null afterwards.
				sceneEditorControl1.Chart.Close();
				sceneEditorControl1.Chart.Dispose();
				sceneEditorControl1.Chart = null;
			}
		}


        private void buttonColorsApply_Click(object sender, EventArgs e)
        {
            // Copies the six colours now shown in the boxes (0 top, 1 bottom, 2 toggle) into each
            // selected scene; IDs the agent no longer returns are skipped.
            foreach (ListBoxItem itm in applyColorScenes.SelectedItems)
            {
                var id = itm.Value;
                if (m_agent.GetScene(id) != null)
                {
                    m_agent.GetScene(itm.Value).setActiveColor(buttonTopActiveColorBox.BackColor, 0);
                    m_agent.GetScene(itm.Value).setInactiveColor(buttonTopInactiveColorBox.BackColor, 0);
                    m_agent.GetScene(itm.Value).setActiveColor(buttonBottomActiveColorBox.BackColor, 1);
                    m_agent.GetScene(itm.Value).setInactiveColor(buttonBottomInactiveColorBox.BackColor, 1);
                    m_agent.GetScene(itm.Value).setActiveColor(buttonToggleActiveColorBox.BackColor, 2);
                    m_agent.GetScene(itm.Value).setInactiveColor(buttonToggleInactiveColorBox.BackColor, 2);
                }
            }
        }

        /// <summary>
        /// Rebuilds the colour-copy list with every scene except the shown one, each listed by name
        /// and carrying its scene ID. It reads currentScene.SceneID for each scene, so it needs
        /// currentScene set; UpdateMembersPanel only calls it then.
        /// </summary>
        public void UpdateApplyColorsSelection()
        {
			Dictionary<int, AdvLightingScene> scenes = m_agent.GetScenes();
			
            applyColorScenes.Items.Clear();
            applyColorScenes.DisplayMember = "Text";
            applyColorScenes.ValueMember = "Value";

			// Held only while the dictionary is enumerated; finally releases it even if the loop
			// throws.
			m_agent.SceneEnumerationLock();
			try
			{
            foreach (var scene in scenes)
			{
                //don't include current scene as option
                if (scene.Value.SceneID != currentScene.SceneID)
                {
                    
                    var t1 = new ListBoxItem
                    {
                        Text = scene.Value.Name,
                        Value = scene.Value.SceneID
                    };
                    applyColorScenes.Items.Add(t1);
                }
            }
			}
			finally
			{
				m_agent.SceneEnumerationUnlock();
			}
        }
        /// <summary>
        /// List entry pairing a scene name with its ID; DisplayMember and ValueMember refer to
        /// these two properties.
        /// </summary>
        public class ListBoxItem
        {
            public string Text { get; set; }
            public int Value { get; set; }
        }

        private void applyColorScenes_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void applyColorScenes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            var item = applyColorScenes.Items[e.Index];
            var check = e.NewValue;
        }
    }

}
