// AmbientProfileSelector, the panel that picks how a keypad's LEDs follow the ambient light.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Common.Driver.Lighting
{
	/// <summary>
	/// Offers the four ambient profiles; choosing one writes its status and backlight lines and
	/// peak to the owner (the keypad driver). Profiles the owner already matches are shown
	/// selected; anything else reads "Custom".
	/// </summary>
	public class AmbientProfileSelector : UserControl
	{
		private readonly ComboBox m_profiles;
		private readonly Label m_ambient;
		private readonly Panel m_colorPanel;
		private IAmbientLightOwner m_owner;
		private bool m_updating;

		private static readonly string[] s_names = { "Profile 1", "Profile 2", "Profile 3", "Profile 4" };

		public AmbientProfileSelector()
		{
			GroupBox group = new GroupBox { Text = "Ambient light", Dock = DockStyle.Fill, Name = "groupAmbient" };
			group.Controls.Add(new Label { Text = "Profile:", Left = 12, Top = 24, Width = 60 });
			m_profiles = new ComboBox { Name = "m_profiles", Left = 76, Top = 20, Width = 140, DropDownStyle = ComboBoxStyle.DropDownList };
			m_profiles.Items.AddRange(s_names);
			m_profiles.Items.Add("Custom");
			m_profiles.SelectedIndexChanged += OnProfileChanged;
			group.Controls.Add(m_profiles);
			m_colorPanel = new Panel { Name = "m_colorPanel", Left = 228, Top = 20, Width = 24, Height = 21, BorderStyle = BorderStyle.FixedSingle };
			group.Controls.Add(m_colorPanel);
			m_ambient = new Label { Name = "m_ambient", Left = 12, Top = 52, Width = 240 };
			group.Controls.Add(m_ambient);
			Button refresh = new Button { Name = "m_refresh", Text = "Refresh", Left = 260, Top = 48, Width = 75 };
			refresh.Click += delegate { if (m_owner != null) { m_owner.FetchNewAmbientLevel(); ShowAmbient(); } };
			group.Controls.Add(refresh);
			Controls.Add(group);
			Size = new Size(350, 84);
		}

		/// <summary>
		/// Colour shown for the backlight.
		/// </summary>
		public Color BacklightColor
		{
			get { return m_colorPanel.BackColor; }
			set { m_colorPanel.BackColor = value; }
		}

		public void setOwner(IAmbientLightOwner owner)
		{
			m_owner = owner;
			if (m_owner == null)
				return;
			m_updating = true;
			m_profiles.SelectedIndex = CurrentProfileIndex();
			m_updating = false;
			BacklightColor = m_owner.BacklightColor;
			ShowAmbient();
		}

		private void ShowAmbient()
		{
			m_ambient.Text = m_owner == null ? "" : "Ambient level: " + m_owner.AmbientLevel;
		}

		private static AmbientProfile Profile(int index)
		{
			switch (index)
			{
				case 0: return AmbientProfile.Profile1;
				case 1: return AmbientProfile.Profile2;
				case 2: return AmbientProfile.Profile3;
				case 3: return AmbientProfile.Profile4;
			}
			return null;
		}

		private int CurrentProfileIndex()
		{
			AmbientProfile current = new AmbientProfile(m_owner.StatusSettings, m_owner.BacklightSettings, m_owner.BacklightPeak);
			for (int i = 0; i < s_names.Length; i++)
			{
				if (Profile(i).Equals(current))
					return i;
			}
			return s_names.Length;
		}

		private void OnProfileChanged(object sender, EventArgs e)
		{
			AmbientProfile profile = Profile(m_profiles.SelectedIndex);
			if (m_updating || m_owner == null || profile == null)
				return;
			m_owner.StatusSettings = profile.status;
			m_owner.BacklightSettings = profile.backlight;
			m_owner.BacklightPeak = profile.peak;
		}
	}
}
