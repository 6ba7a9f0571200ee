// The agent's view page (Agent.CreateControl(View)). Edits the agent's CurrentScene (picked in
// NavigationControl): the wakeup time and days, the goodnight delay, and the room's lights, blinds,
// media and comfort (temperature) defaults, offered from the room's devices
// (GetVisibleLightsForScene, GetVisibleBlindsForScene, GetAllMediaSources, GetItemsForMediaSource,
// GetThermostatModes). Each change is sent with ModifyScene.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Controls;

namespace lanveren
{
    public class ViewControl : UserControl
    {
        private readonly Agent m_agent;
        private Scene m_scene;
        private bool m_loading;

        private GradientPanel m_header;
        private GradientPanel m_subHeader;
        private Panel m_body;
        private NumericUpDown m_wakeupHour, m_wakeupMinutes, m_goodnightMinutes, m_rampRate, m_setPoint;
        private CheckBox[] m_days;
        private CheckBox m_lightsVisible, m_lightsEnabled, m_blindsVisible, m_blindsEnabled;
        private CheckBox m_mediaVisible, m_mediaEnabled, m_tvOnly, m_comfortVisible, m_comfortEnabled;
        private ComboBox m_lightCombo, m_blindCombo, m_sourceCombo, m_mediaCombo, m_modeCombo;
        private GroupBox m_comfortGroup;

        public ViewControl(Agent agent)
        {
            InitializeComponent();
            m_agent = agent;
            m_agent.CurrentSceneChanged += OnCurrentSceneChanged;
            m_agent.SceneModified += OnSceneModified;
            OnCurrentSceneChanged(m_agent.CurrentScene);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            m_agent.CurrentSceneChanged -= OnCurrentSceneChanged;
            m_agent.SceneModified -= OnSceneModified;
        }

        private void OnSceneModified(Scene scene)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SceneModifiedEventHandler(OnSceneModified), new object[] { scene });
                return;
            }
            if (scene == m_scene)
            {
                OnCurrentSceneChanged(scene);
            }
        }

        private void OnCurrentSceneChanged(Scene scene)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new CurrentSceneChangedEventHandler(OnCurrentSceneChanged), new object[] { scene });
                return;
            }
            m_scene = scene;
            m_body.Visible = scene != null;
            m_subHeader.Text = scene != null ? scene.RoomName : "No room selected";
            if (scene == null)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            m_loading = true;
            m_wakeupHour.Value = Math.Max(0, Math.Min(23, scene.DefaultWakeupHour));
            m_wakeupMinutes.Value = Math.Max(0, Math.Min(59, scene.DefaultWakeupMinutes));
            m_goodnightMinutes.Value = Math.Max(0, Math.Min(m_goodnightMinutes.Maximum, scene.DefaultGoodNightMinutes));
            bool[] days = { scene.Sunday, scene.Monday, scene.Tuesday, scene.Wednesday, scene.Thursday, scene.Friday, scene.Saturday };
            for (int i = 0; i < days.Length; i++)
            {
                m_days[i].Checked = days[i];
            }

            m_lightsVisible.Checked = scene.Lights.Visible;
            m_lightsEnabled.Checked = scene.Lights.DefaultEnabled;
            m_rampRate.Value = Math.Max(0, Math.Min(m_rampRate.Maximum, scene.Lights.DefaultRampRate));
            Fill(m_lightCombo, m_agent.GetVisibleLightsForScene(scene), new LightInfo(scene.Lights.DefaultLightId, ""));
            m_blindsVisible.Checked = scene.Blinds.Visible;
            m_blindsEnabled.Checked = scene.Blinds.DefaultEnabled;
            Fill(m_blindCombo, m_agent.GetVisibleBlindsForScene(scene), new BlindInfo(scene.Blinds.DefaultBlindId, ""));

            m_mediaVisible.Checked = scene.Media.Visible;
            m_mediaEnabled.Checked = scene.Media.DefaultEnabled;
            m_tvOnly.Checked = scene.Media.tvOnly;
            Fill(m_sourceCombo, m_agent.GetAllMediaSources(scene.RoomId), new MediaInfo(scene.Media.DefaultSourceID, "", ""));
            FillMediaItems();

            // The comfort section is offered only where the room has a thermostat with modes.
            var modes = m_agent.GetThermostatModes();
            scene.showComfort = modes.Count > 0;
            m_comfortGroup.Enabled = scene.showComfort;
            m_comfortVisible.Checked = scene.Temperature.Visible;
            m_comfortEnabled.Checked = scene.Temperature.DefaultEnabled;
            m_setPoint.Value = Math.Max(m_setPoint.Minimum, Math.Min(m_setPoint.Maximum, scene.Temperature.DefaultSetPoint));
            Fill(m_modeCombo, modes, scene.Temperature.DefaultMode);
            m_loading = false;
            Cursor.Current = Cursors.Default;
        }

        private static void Fill(ComboBox combo, IList items, object selected)
        {
            combo.Items.Clear();
            foreach (object item in items)
            {
                combo.Items.Add(item);
            }
            combo.SelectedIndex = combo.Items.IndexOf(selected);
        }

        private void FillMediaItems()
        {
            Fill(m_mediaCombo, m_agent.GetItemsForMediaSource(m_sourceCombo.SelectedItem as MediaInfo, m_scene.RoomId),
                new MediaInfo(m_scene.Media.DefaultMediaId, "", ""));
        }

        private void OnSourceChanged(object sender, EventArgs e)
        {
            if (!m_loading)
            {
                FillMediaItems();
                OnChanged(sender, e);
            }
        }

        /// <summary>
        /// Writes the page into the scene and sends it to the driver.
        /// </summary>
        private void OnChanged(object sender, EventArgs e)
        {
            Scene scene = m_scene;
            if (m_loading || scene == null)
            {
                return;
            }
            scene.DefaultWakeupHour = (int)m_wakeupHour.Value;
            scene.DefaultWakeupMinutes = (int)m_wakeupMinutes.Value;
            scene.DefaultGoodNightMinutes = (int)m_goodnightMinutes.Value;
            scene.Sunday = m_days[0].Checked;
            scene.Monday = m_days[1].Checked;
            scene.Tuesday = m_days[2].Checked;
            scene.Wednesday = m_days[3].Checked;
            scene.Thursday = m_days[4].Checked;
            scene.Friday = m_days[5].Checked;
            scene.Saturday = m_days[6].Checked;

            scene.Lights.Visible = m_lightsVisible.Checked;
            scene.Lights.DefaultEnabled = m_lightsEnabled.Checked;
            scene.Lights.DefaultRampRate = (int)m_rampRate.Value;
            if (m_lightCombo.SelectedItem is LightInfo light)
            {
                scene.Lights.DefaultLightId = light.ID;
            }
            scene.Blinds.Visible = m_blindsVisible.Checked;
            scene.Blinds.DefaultEnabled = m_blindsEnabled.Checked;
            if (m_blindCombo.SelectedItem is BlindInfo blind)
            {
                scene.Blinds.DefaultBlindId = blind.ID;
            }

            scene.Media.Visible = m_mediaVisible.Checked;
            scene.Media.DefaultEnabled = m_mediaEnabled.Checked;
            scene.Media.tvOnly = m_tvOnly.Checked;
            if (m_sourceCombo.SelectedItem is MediaInfo source)
            {
                scene.Media.DefaultSourceID = source.ID;
                scene.Media.DefaultMediaType = source.Type;
            }
            if (m_mediaCombo.SelectedItem is MediaInfo media)
            {
                scene.Media.DefaultMediaId = media.ID;
            }

            scene.Temperature.Visible = m_comfortVisible.Checked;
            scene.Temperature.DefaultEnabled = m_comfortEnabled.Checked;
            scene.Temperature.DefaultSetPoint = (int)m_setPoint.Value;
            if (m_modeCombo.SelectedItem is string mode)
            {
                scene.Temperature.DefaultMode = mode;
            }
            m_agent.ModifyScene(scene);
        }

        private GroupBox NewGroup(string text, int left, int top, int width, int height)
        {
            GroupBox group = new GroupBox { Text = text, Location = new Point(left, top), Size = new Size(width, height) };
            m_body.Controls.Add(group);
            return group;
        }

        private CheckBox NewCheck(Control parent, string text, int left, int top, int width = 150)
        {
            CheckBox check = new CheckBox { Text = text, Location = new Point(left, top), Size = new Size(width, 20) };
            check.CheckedChanged += OnChanged;
            parent.Controls.Add(check);
            return check;
        }

        private NumericUpDown NewNumber(Control parent, string caption, int top, int minimum, int maximum)
        {
            parent.Controls.Add(new Label { Text = caption, Location = new Point(10, top + 3), Size = new Size(110, 16) });
            NumericUpDown number = new NumericUpDown { Location = new Point(124, top), Size = new Size(56, 20), Minimum = minimum, Maximum = maximum };
            number.ValueChanged += OnChanged;
            parent.Controls.Add(number);
            return number;
        }

        private ComboBox NewCombo(Control parent, string caption, int top)
        {
            parent.Controls.Add(new Label { Text = caption, Location = new Point(10, top + 3), Size = new Size(110, 16) });
            ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(124, top), Size = new Size(200, 21) };
            combo.SelectedIndexChanged += OnChanged;
            parent.Controls.Add(combo);
            return combo;
        }

        private void InitializeComponent()
        {
            m_header = new GradientPanel();
            m_subHeader = new GradientPanel();
            m_body = new Panel();
            SuspendLayout();
            m_header.Dock = DockStyle.Top;
            m_header.HasBottomBorder = true;
            m_header.HasTopBorder = false;
            m_header.Name = "m_header";
            m_header.PanelType = GradientPanelType.Header;
            m_header.Size = new Size(700, 23);
            m_header.Text = "Wakeup/Goodnight";
            m_subHeader.Dock = DockStyle.Top;
            m_subHeader.HasBottomBorder = true;
            m_subHeader.HasTopBorder = false;
            m_subHeader.Name = "m_subHeader";
            m_subHeader.PanelType = GradientPanelType.SubHeader;
            m_subHeader.Size = new Size(700, 23);
            m_body.Dock = DockStyle.Fill;
            m_body.AutoScroll = true;
            m_body.Name = "m_body";

            GroupBox wakeup = NewGroup("Wakeup", 10, 10, 340, 110);
            m_wakeupHour = NewNumber(wakeup, "Time (hour):", 20, 0, 23);
            m_wakeupMinutes = NewNumber(wakeup, "Time (minutes):", 46, 0, 59);
            string[] dayNames = { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };
            m_days = new CheckBox[dayNames.Length];
            for (int i = 0; i < dayNames.Length; i++)
            {
                m_days[i] = NewCheck(wakeup, dayNames[i], 10 + i * 46, 78, 46);
            }
            GroupBox goodnight = NewGroup("Goodnight", 360, 10, 340, 110);
            m_goodnightMinutes = NewNumber(goodnight, "Delay (minutes):", 20, 0, 240);

            GroupBox lights = NewGroup("Lights", 10, 130, 340, 130);
            m_lightsVisible = NewCheck(lights, "Show lights", 10, 20);
            m_lightsEnabled = NewCheck(lights, "On by default", 170, 20);
            m_lightCombo = NewCombo(lights, "Light:", 50);
            m_rampRate = NewNumber(lights, "Ramp rate (s):", 80, 0, 3600);
            GroupBox blinds = NewGroup("Blinds", 360, 130, 340, 130);
            m_blindsVisible = NewCheck(blinds, "Show blinds", 10, 20);
            m_blindsEnabled = NewCheck(blinds, "On by default", 170, 20);
            m_blindCombo = NewCombo(blinds, "Blind:", 50);

            GroupBox media = NewGroup("Media", 10, 270, 340, 130);
            m_mediaVisible = NewCheck(media, "Show media", 10, 20);
            m_mediaEnabled = NewCheck(media, "On by default", 170, 20);
            m_tvOnly = NewCheck(media, "TV only", 10, 44);
            m_sourceCombo = NewCombo(media, "Source:", 70);
            m_sourceCombo.SelectedIndexChanged -= OnChanged;
            m_sourceCombo.SelectedIndexChanged += OnSourceChanged;
            m_mediaCombo = NewCombo(media, "Media:", 98);
            m_comfortGroup = NewGroup("Comfort", 360, 270, 340, 130);
            m_comfortVisible = NewCheck(m_comfortGroup, "Show comfort", 10, 20);
            m_comfortEnabled = NewCheck(m_comfortGroup, "On by default", 170, 20);
            m_modeCombo = NewCombo(m_comfortGroup, "Mode:", 50);
            m_setPoint = NewNumber(m_comfortGroup, "Set point:", 80, -100, 200);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(m_body);
            Controls.Add(m_subHeader);
            Controls.Add(m_header);
            Name = "ViewControl";
            Size = new Size(720, 460);
            ResumeLayout(false);
        }
    }
}
