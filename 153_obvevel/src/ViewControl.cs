using System;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Designer.Controls;

namespace obvevel
{
	/// <summary>
	/// The selected lighting scene's loads, one LightLevelControl each: add and remove loads, set
	/// their levels and ramps, save the scene and execute it.
	/// </summary>
	public class ViewControl : UserControl
	{
		private readonly Agent m_agent;
		private LightingScene m_scene;
		private bool m_needsToSave;
		private GradientPanel m_header;
		private ComboBox m_lightBox;
		private Button m_addButton;
		private Button m_saveButton;
		private Button m_executeButton;
		private FlowLayoutPanel m_loads;

		public ViewControl(Agent agent)
		{
			m_agent = agent;
			BackColor = Color.White;

			m_header = new GradientPanel();
			m_header.Dock = DockStyle.Top;
			m_header.Height = 23;
			m_header.PanelType = GradientPanelType.Style2;
			m_header.HasBottomBorder = true;

			m_lightBox = new ComboBox();
			m_lightBox.DropDownStyle = ComboBoxStyle.DropDownList;
			m_lightBox.Location = new Point(200, 1);
			m_lightBox.Width = 180;
			m_addButton = AddButton("Add Load", 384, new EventHandler(OnAddLoad));
			m_saveButton = AddButton("Save", 464, new EventHandler(OnSave));
			m_executeButton = AddButton("Execute", 544, new EventHandler(OnExecute));
			m_header.Controls.Add(m_lightBox);

			m_loads = new FlowLayoutPanel();
			m_loads.Dock = DockStyle.Fill;
			m_loads.AutoScroll = true;
			Controls.Add(m_loads);
			Controls.Add(m_header);

			m_agent.SelectedSceneChanged += new SelectedSceneChangedHandler(OnSelectedSceneChanged);
			ShowScene(null);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_agent.SelectedSceneChanged -= new SelectedSceneChangedHandler(OnSelectedSceneChanged);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Set by the load controls when the user changes a load; enables Save.
		/// </summary>
		public bool NeedsToSave
		{
			get { return m_needsToSave; }
			set
			{
				m_needsToSave = value;
				m_saveButton.Enabled = value && m_scene != null;
			}
		}

		private Button AddButton(string text, int left, EventHandler handler)
		{
			Button button = new Button();
			button.Text = text;
			button.FlatStyle = FlatStyle.System;
			button.Location = new Point(left, 0);
			button.Size = new Size(75, 23);
			button.Click += handler;
			m_header.Controls.Add(button);
			return button;
		}

		/// <summary>
		/// Offers to save the scene shown before another one (or none, id 0) is shown.
		/// </summary>
		private void OnSelectedSceneChanged(int id)
		{
			if (m_scene != null && id == m_scene.SceneId)
			{
				return;
			}
			if (NeedsToSave && MessageBox.Show(this, "Save the changes to the lighting scene \"" + m_scene.Name + "\"?",
				"Lighting Scenes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				Save();
			}
			ShowScene(id > 0 ? m_agent.GetScene(id) : null);
		}

		private void ShowScene(LightingScene scene)
		{
			m_scene = scene;
			m_loads.SuspendLayout();
			while (m_loads.Controls.Count > 0)
			{
				m_loads.Controls[0].Dispose();
			}
			if (scene != null)
			{
				foreach (LightLoad load in scene.Lights)
				{
					if (load.Device != null)
					{
						AddLoadControl(load);
					}
				}
			}
			m_loads.ResumeLayout();
			m_header.Text = scene != null ? scene.Name : "No lighting scene selected";
			m_addButton.Enabled = m_executeButton.Enabled = m_lightBox.Enabled = scene != null;
			FillLightBox();
			NeedsToSave = false;
		}

		private void AddLoadControl(LightLoad load)
		{
			LightLevelControl control = new LightLevelControl(this, load.Device);
			control.ramplevel = load.RampLevel;
			control.ramprate = load.RampRate;
			control.TimeType = (int)load.TimeType;
			control.PopulateControls();
			control.RemoveLoadEvent += new RemoveLoadHandler(OnRemoveLoad);
			m_loads.Controls.Add(control);
		}

		/// <summary>
		/// The project's lights that are not in the scene yet.
		/// </summary>
		private void FillLightBox()
		{
			m_lightBox.Items.Clear();
			if (m_scene == null)
			{
				return;
			}
			foreach (Device device in C4System.Instance.ItemManager.GetDevicesOfType("light"))
			{
				if (FindLoadControl(device.ID) == null)
				{
					m_lightBox.Items.Add(device);
				}
			}
			if (m_lightBox.Items.Count > 0)
			{
				m_lightBox.SelectedIndex = 0;
			}
		}

		private LightLevelControl FindLoadControl(int deviceId)
		{
			foreach (LightLevelControl control in m_loads.Controls)
			{
				if (control.m_deviceID == deviceId)
				{
					return control;
				}
			}
			return null;
		}

		private void OnAddLoad(object sender, EventArgs e)
		{
			Device device = m_lightBox.SelectedItem as Device;
			if (device != null)
			{
				LightLoad load = new LightLoad();
				load.Device = device;
				load.RampLevel = 100;
				AddLoadControl(load);
				FillLightBox();
				NeedsToSave = true;
			}
		}

		private void OnRemoveLoad(object sender, int deviceId)
		{
			LightLevelControl control = FindLoadControl(deviceId);
			if (control != null)
			{
				control.Dispose();
				FillLightBox();
				NeedsToSave = true;
			}
		}

		private void OnSave(object sender, EventArgs e)
		{
			Save();
		}

		private void Save()
		{
			m_scene.Lights.Clear();
			foreach (LightLevelControl control in m_loads.Controls)
			{
				LightLoad load = new LightLoad();
				load.Device = C4System.Instance.ItemManager.DeviceFromID(control.m_deviceID);
				load.RampLevel = control.ramplevel;
				load.RampRate = control.ramprate;
				load.TimeType = (TimeType)control.TimeType;
				m_scene.Lights.Add(load);
			}
			m_agent.ModifyScene(m_scene.SceneId, m_scene);
			NeedsToSave = false;
		}

		private void OnExecute(object sender, EventArgs e)
		{
			m_agent.ExecuteScene(m_scene.SceneId);
		}
	}
}
