// The advanced lighting scene editor: SceneViewControl shows the selected scene's members in it and
// hands it the driver's member and element notifications; ElementPanel's owner (MemberPanel) lives
// in it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace jalsalia
{
	/// <summary>
	/// Lists the members of one scene, each as a MemberPanel with its element rows, and lets the
	/// user add lights to the scene and take the lights' current levels or colours.
	/// </summary>
	public class SceneEditorControl : UserControl
	{
		private Agent m_agent;
		private AdvLightingScene currentScene;
		private List<SceneMember> sceneMembers;
		private Form chart;

		private Panel toolPanel;
		private Button addLightsBtn;
		private Button useLevelsBtn;
		private Button useColorsBtn;
		private FlowLayoutPanel membersPanel;

		public SceneEditorControl()
		{
			InitializeComponent();
		}

		public Agent Agent
		{
			get { return m_agent; }
			set { m_agent = value; }
		}

		public AdvLightingScene CurrentScene
		{
			get { return currentScene; }
			set { currentScene = value; }
		}

		/// <summary>
		/// The chart window of the scene's timing; SceneViewControl closes it when focus leaves.
		/// </summary>
		public Form Chart
		{
			get { return chart; }
			set { chart = value; }
		}

		/// <summary>
		/// Setting rebuilds one MemberPanel per member; null empties the editor.
		/// </summary>
		public List<SceneMember> SceneMembers
		{
			get { return sceneMembers; }
			set
			{
				sceneMembers = value;
				membersPanel.SuspendLayout();
				foreach (Control ctrl in new ArrayList(membersPanel.Controls))
				{
					ctrl.Dispose();
				}
				membersPanel.Controls.Clear();
				if (sceneMembers != null)
				{
					foreach (SceneMember member in sceneMembers)
					{
						membersPanel.Controls.Add(new MemberPanel(this, member));
					}
				}
				membersPanel.ResumeLayout(true);
			}
		}

		/// <summary>
		/// A member's settings changed (modified_members): each child but the IDs names a setting.
		/// </summary>
		public void SceneMemberUpdate(int sceneID, XmlNode memberNode)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MemberChangedHandler(SceneMemberUpdate), new object[] { sceneID, memberNode });
				return;
			}
			XmlNode idNode = memberNode == null ? null : memberNode.SelectSingleNode(SceneMember.ID_TAG);
			MemberPanel panel = idNode == null ? null : FindPanel(Convert.ToInt32(idNode.InnerText));
			if (panel == null)
				return;
			foreach (XmlNode item in memberNode.ChildNodes)
			{
				if (item.Name != SceneMember.ID_TAG && item.Name != AdvLightingScene.ID_TAG)
				{
					panel.Member.UpdateSceneMember(item.Name, item.InnerText);
				}
			}
			panel.RefreshMember();
		}

		/// <summary>
		/// An element's settings changed (modified_elements, or element_node in scene_modified):
		/// ELEMENT_ID picks the element, each other child names a setting.
		/// </summary>
		public void SceneElementEdit(int sceneID, int memberID, XmlNode elementNode)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ElementsChangedHandler(SceneElementEdit), new object[] { sceneID, memberID, elementNode });
				return;
			}
			MemberPanel panel = FindPanel(memberID);
			XmlNode idNode = elementNode == null ? null : elementNode.SelectSingleNode(SceneElement.ID_TAG);
			if (panel == null || idNode == null)
				return;
			int elementID = Convert.ToInt32(idNode.InnerText);
			if (elementID < 0 || elementID >= panel.Member.elements.Count)
				return;
			SceneElement element = panel.Member.elements[elementID];
			foreach (XmlNode item in elementNode.ChildNodes)
			{
				if (item.Name != SceneElement.ID_TAG && item.Name != SceneMember.ID_TAG && item.Name != AdvLightingScene.ID_TAG)
				{
					element.UpdateSceneElement(item.Name, item.InnerText);
				}
			}
			panel.CheckFinalLevelTracking();
			panel.RefreshElements();
		}

		/// <summary>
		/// The driver added an element to a member (added_elements).
		/// </summary>
		public void SceneElementAdd(int sceneID, int memberID, XmlNode elementNode)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ElementsAddedHandler(SceneElementAdd), new object[] { sceneID, memberID, elementNode });
				return;
			}
			MemberPanel panel = FindPanel(memberID);
			if (panel == null || elementNode == null)
				return;
			panel.Member.AddElement(sceneID, panel.Member.elements.Count, elementNode);
			panel.RefreshElements();
		}

		/// <summary>
		/// A member's whole element list was replaced (modified_element_list).
		/// </summary>
		public void SceneElementListUpdate(int sceneID, int memberID, XmlNode listNode)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ElementListChangedHandler(SceneElementListUpdate), new object[] { sceneID, memberID, listNode });
				return;
			}
			MemberPanel panel = FindPanel(memberID);
			if (panel == null || listNode == null)
				return;
			panel.Member.NewElementList(sceneID, listNode);
			panel.RefreshElements();
		}

		/// <summary>
		/// Takes the member out of the current scene and drops its panel.
		/// </summary>
		internal void RemoveMember(MemberPanel panel)
		{
			if (currentScene != null && currentScene.RemoveMember(panel.Member.Device))
			{
				membersPanel.Controls.Remove(panel);
				panel.Dispose();
			}
		}

		private MemberPanel FindPanel(int memberID)
		{
			foreach (Control ctrl in membersPanel.Controls)
			{
				MemberPanel panel = ctrl as MemberPanel;
				if (panel != null && panel.Member.MemberID == memberID)
					return panel;
			}
			return null;
		}

		/// <summary>
		/// Reads the scene again from the driver and shows its members.
		/// </summary>
		private void ReloadScene()
		{
			if (currentScene == null)
				return;
			currentScene.LoadFromDirector(null, true);
			SceneMembers = currentScene.getMembers();
		}

		/// <summary>
		/// Lights, fans and blinds (the members SceneMember knows: light proxies, the lights of reduced
		/// support, light.c4i or reduced_als_support, fans and blinds) that are not yet in the scene.
		/// </summary>
		private bool IsSceneCandidate(SystemItem item)
		{
			Device device = item as Device;
			if (device == null)
				return true;
			if (currentScene != null && currentScene.hasMember(device))
				return false;
			IDriver driver = device.Driver;
			bool reducedSupport = driver != null && driver.HasCapability(SceneMember.REDUCED_ALS) ? bool.Parse(driver.GetCapability(SceneMember.REDUCED_ALS)) : device.ConfigDataFile == "light.c4i";
			return driver is ILightProxy || reducedSupport || device.ConfigDataFile == "fan_speed_controller.c4i" || device.ConfigDataFile == "blindV2.c4i";
		}

		private void addLightsBtn_Click(object sender, EventArgs e)
		{
			if (currentScene == null)
				return;
			using (BrowseSystemItemsForm form = new BrowseSystemItemsForm())
			{
				form.Description = "Select the lights to add to the scene.";
				form.ItemFilter = ItemFilter.Room | ItemFilter.Device | ItemFilter.ProxyDevice;
				form.AddItemCallback = new AddItemCallback(IsSceneCandidate);
				if (form.ShowDialog(this) != DialogResult.OK)
					return;
				List<Device> devices = new List<Device>();
				foreach (object item in form.CheckedItems)
				{
					Device device = item as Device;
					if (device != null && !currentScene.hasMember(device))
						devices.Add(device);
				}
				if (devices.Count > 0 && currentScene.AddMembers(devices))
				{
					ReloadScene();
				}
			}
		}

		private void useLevelsBtn_Click(object sender, EventArgs e)
		{
			if (currentScene != null && !string.IsNullOrEmpty(currentScene.UseCurrentLevels()))
				ReloadScene();
		}

		private void useColorsBtn_Click(object sender, EventArgs e)
		{
			if (currentScene != null && !string.IsNullOrEmpty(currentScene.UseCurrentColors()))
				ReloadScene();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			if (!Enabled && chart != null)
			{
				chart.Close();
				chart.Dispose();
				chart = null;
			}
		}

		private void InitializeComponent()
		{
			this.toolPanel = new Panel();
			this.addLightsBtn = new Button();
			this.useLevelsBtn = new Button();
			this.useColorsBtn = new Button();
			this.membersPanel = new FlowLayoutPanel();
			this.toolPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolPanel
			// 
			this.toolPanel.Controls.Add(this.addLightsBtn);
			this.toolPanel.Controls.Add(this.useLevelsBtn);
			this.toolPanel.Controls.Add(this.useColorsBtn);
			this.toolPanel.Dock = DockStyle.Top;
			this.toolPanel.Name = "toolPanel";
			this.toolPanel.Size = new Size(740, 30);
			// 
			// addLightsBtn
			// 
			this.addLightsBtn.Location = new Point(3, 3);
			this.addLightsBtn.Name = "addLightsBtn";
			this.addLightsBtn.Size = new Size(110, 23);
			this.addLightsBtn.Text = "Add Lights...";
			this.addLightsBtn.Click += new EventHandler(this.addLightsBtn_Click);
			// 
			// useLevelsBtn
			// 
			this.useLevelsBtn.Location = new Point(119, 3);
			this.useLevelsBtn.Name = "useLevelsBtn";
			this.useLevelsBtn.Size = new Size(130, 23);
			this.useLevelsBtn.Text = "Use Current Levels";
			this.useLevelsBtn.Click += new EventHandler(this.useLevelsBtn_Click);
			// 
			// useColorsBtn
			// 
			this.useColorsBtn.Location = new Point(255, 3);
			this.useColorsBtn.Name = "useColorsBtn";
			this.useColorsBtn.Size = new Size(130, 23);
			this.useColorsBtn.Text = "Use Current Colors";
			this.useColorsBtn.Click += new EventHandler(this.useColorsBtn_Click);
			// 
			// membersPanel
			// 
			this.membersPanel.AutoScroll = true;
			this.membersPanel.Dock = DockStyle.Fill;
			this.membersPanel.FlowDirection = FlowDirection.TopDown;
			this.membersPanel.WrapContents = false;
			this.membersPanel.Name = "membersPanel";
			// 
			// SceneEditorControl
			// 
			this.BackColor = Color.White;
			this.Controls.Add(this.membersPanel);
			this.Controls.Add(this.toolPanel);
			this.Name = "SceneEditorControl";
			this.Size = new Size(740, 300);
			this.toolPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
