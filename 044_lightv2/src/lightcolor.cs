/*
 * Holds a light's color state and its list of color presets, and turns caller requests into
 * DriverCommand messages sent through the parent Driver. Presets, ActivePresets and the current,
 * target and on-mode values are filled in by the driver data handlers in the other part of this
 * partial class. The action methods compare against that cached state and skip sending when
 * nothing would change. The filtering and lookup helpers read Presets and ActivePresets only and
 * never change them.
 */
using System;
using System.Collections.Generic;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using Quasario.Common;
using System.Drawing;

namespace light_v2
{   
	public partial class LightColor : ILightProxyColor
	{
		/// <summary>
		/// Data holder for one preset in the Presets list; OnDriverData_Colors sets only its name,
		/// ID, origin and color.
		/// </summary>
		public class ColorPreset : ILightProxyColorPreset
		{
			public string Name
			{
				get;
				set;
			}
			public uint ID
			{
				get;
				set;
			}
			public PresetOrigin Origin
			{
				get;
				set;
			}
			public IC4Color Color
			{
				get;
				set;
			}
			public int Rate
			{
				get;
				set;
			}
			public bool ColorSetable
			{
				get;
				set;
			}
			public bool RateSetable
			{
                get;
                set;
			}
            public int ButtonLinkBindingId
			{
				get;
				set;
			}
			public string ActiveText
			{
				get;
				set;
			}
			public Color ActiveColor
			{
				get;
				set;
			}
			public string InactiveText
			{
				get;
				set;
			}
			public Color InactiveColor
			{
				get;
				set;
			}
			public ColorPreset()
			{
			}


		}

		/// <summary>
		/// A preset reported by the driver as currently active, identified by ID and origin; the
		/// pair is matched in IsPresetActive.
		/// </summary>
		public class ActivePreset
		{
			public string Name
			{
				get;
				set;
			}
			public uint ID
			{
				get;
				set;
			}
			public PresetOrigin Origin
			{
				get;
				set;
			}

			public ActivePreset()
			{
			}
		}

		private Driver m_Driver;

		/// <summary>
		/// All of these events are raised from the driver data handlers, never from the action
		/// methods here.
		/// </summary>
		public event ActiveColorPresetsChangedEvent ActiveColorPresetsEvent;
		public event ColorPresetListChangedEvent ColorPresetListEvent;
		public event PropertyColorChangedEvent PropertyColorEvent;
		public event ColorRampEvent ColorRampEvent;
		public event PropertyColorOnModeChangedEvent PropertyOnColorModeEvent;
        public event PropertyColorRateDefaultChangedEvent PropertyColorRateDefaultEvent;

		/// <summary>
		/// The properties below have private setters and are changed only by this class, mostly
		/// from incoming driver data.
		/// </summary>
		public bool Supported { get; private set; }
		public bool SupportsStop { get; private set; }
		public bool SupportsTemperature { get; private set; }
		public Color Current { get; private set; }
		public int LastRampRate { get; private set; }
		public Color Target { get; private set; }
		public int CurrentMode { get; private set; }
		public int CurrentCCT { get; private set; }



		public int TargetMode { get; private set; }
		public int TargetCCT { get; private set; }
        public int ColorRateBehavior { get; private set; }
        public List<ActivePreset> ActivePresets { get; } = new List<ActivePreset>();
        public List<ILightProxyColorPreset> Presets { get; } = new List<ILightProxyColorPreset>();
        public int ColorRateMin { get; private set; }
        public int ColorRateMax { get; private set; }
		/// <summary>
		/// These starting limits stay in place until the driver sends temperature limits, and
		/// OnDriverData_Colors also falls back to them when its attributes are missing.
		/// </summary>
		public int TemperatureMin { get; private set; } = 500;
		public int TemperatureMax { get; private set; } = 20000;
		public bool SupportsOnModePrevious { get; private set; }
		public bool SupportsOnModePreset { get; private set; }
		public bool SupportsOnModeFade { get; private set; }
		public uint OnModePresetID { get; private set; }
		public PresetOrigin OnModePresetOrigin { get; private set; }
		public uint OnModeFadePresetID { get; private set; }
		public PresetOrigin OnModeFadePresetOrigin { get; private set; }
        public int DefaultRate { get; private set; }
        // Protected color presets
        private List<string> m_ProtectedPresetNames = new List<string>
            { "On", "Off", "Daylight", "On Color", "Dim Color"};

		public LightColor(Driver parent)
		{
			m_Driver = parent;
		}
		
		/// <summary>
		/// Maps any negative rate to 0 so it can be compared with LastRampRate, which the handlers
		/// also clamp at 0; for example, -1 becomes 0.
		/// </summary>
		private int NormalizeRate(int rate)
		{
			if (rate < 0)
				return 0;
			else
				return rate;
		}
			
		/// <summary>
		/// Matches on ID only, ignoring origin, and returns the first match or -1 when no preset
		/// has that ID.
		/// </summary>
		public int IndexFromPresetID(uint presetID)
		{
			for(int i = 0; i < Presets.Count; i++)
			{
				if (Presets[i].ID == presetID)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Builds a name-keyed list for on-mode choices: factory preset 10 is always left out,
		/// factory presets 1 and 2 follow the two flags, and every other preset is included.
		/// </summary>
		public Dictionary<string, ColorOnModePreset> FilterOnPresetAndOriginList(bool showOnPreset = true , bool showDimPreset = true)
		{			
			Dictionary<string, ColorOnModePreset> PresetAndOriginList = new Dictionary<string,ColorOnModePreset>();
			for (int i = 0; i < Presets.Count; i++)
			{
				bool addPreset = true;
				// filter out previous
				if ((Presets[i].ID == 10) && (Presets[i].Origin == PresetOrigin.FACTORY))
				{
					addPreset = !(Presets[i].Origin == PresetOrigin.FACTORY);
				}
				else if ((Presets[i].ID == 1) && (Presets[i].Origin == PresetOrigin.FACTORY))
				{
					addPreset = showOnPreset;
				}
				else if ((Presets[i].ID == 2) && (Presets[i].Origin == PresetOrigin.FACTORY))
				{
					addPreset = showDimPreset;
				}

				if (addPreset)
				{
					ColorOnModePreset preset = new ColorOnModePreset();
					preset.Name = Presets[i].Name;
					preset.ID = Presets[i].ID;
					preset.Origin = Presets[i].Origin;
					try
					{
						// Dictionary.Add throws ArgumentException on a repeated key, so when two
						// presets share a name only the first is kept and a warning is logged.
						PresetAndOriginList.Add(Presets[i].Name, preset);
					}
					catch (ArgumentException)
					{
						log.Warn("Argument out of range exception for index " + i + ".   Some color presets may end up missing from the list.");
					}
				}
			}
			return PresetAndOriginList;
		}		

		// Removes the previous color preset (ID 10) unless it is custom,
		// and returns a pair of name - presetId combinations.
		public Dictionary<string, uint> FilteredPresetNameAndIdList()
		{
			Dictionary<string, uint> presetList = new Dictionary<string, uint>();
			for (int i = 0; i < Presets.Count; i++)
			{
				bool addPreset = true;
				// filter out previous unless it is custom
				if (Presets[i].ID == 10)
				{
					// Here preset 10 is kept only when its origin is CUSTOM, and presets with
					// other IDs are always kept; a repeated name keeps its first entry as above.
					addPreset = (Presets[i].Origin == PresetOrigin.CUSTOM);
				}
				if (addPreset)
				{
					try
					{
						presetList.Add(Presets[i].Name, Presets[i].ID);
					}
					catch (ArgumentException)
					{
						log.Warn("Argument out of range exception for index " + i + ".   Some color presets may end up missing from the list.");
					}
				}
			}
			return presetList;

		}
		#region Actions

		/// <summary>
		/// Sets the action to execute on an On or Fade command
		/// </summary>
		public void SetOnMode(uint presetID, PresetOrigin presetOrigin, uint fadePresetID, PresetOrigin fadePresetOrigin)
		{
			// Sends nothing when all four values already match the cached ones; otherwise the
			// cache is updated before the command is built.
			if ((OnModePresetID != presetID) ||
				(OnModePresetOrigin != presetOrigin) ||
				(OnModeFadePresetID != fadePresetID) ||
				(OnModeFadePresetOrigin != fadePresetOrigin))
			{
				OnModePresetID = presetID;
				OnModePresetOrigin = presetOrigin;
				OnModeFadePresetID = fadePresetID;
				OnModeFadePresetOrigin = fadePresetOrigin;


				DriverCommand c = new DriverCommand(Command.SET_COLOR_ON_MODE.ToString());
				c.AddStaticParameter("PRESET_ID", OnModePresetID);
				c.AddStaticParameter("PRESET_ORIGIN", (uint)OnModePresetOrigin);
				c.AddStaticParameter("FADE_PRESET_ID", OnModeFadePresetID);
				c.AddStaticParameter("FADE_PRESET_ORIGIN", (uint)OnModeFadePresetOrigin);
				m_Driver.DataToDriver(c.Data);
			}
		}

		/// <summary>
		/// Sets the target of the color transition action - may be used on an On with rate or a fade
		/// </summary>
		public void SetTarget(IC4Color color, int rate)
		{
			// Skips sending when the color equals Target and the normalized rate equals
			// LastRampRate; Target and LastRampRate are not changed here and are only updated from
			// driver state messages.
			if ((color.ToColor() == Target) && 
				(NormalizeRate(rate) == LastRampRate))
				return;
			DriverCommand c = new DriverCommand(Command.SET_COLOR_TARGET.ToString());
			if (color.Mode == C4ColorMode.COLOR_MODE_XY)
			{
				// Coordinates use invariant culture so the decimal separator is always a period.
				c.AddStaticParameter("LIGHT_COLOR_TARGET_X", color.X.ToString(System.Globalization.CultureInfo.InvariantCulture));
				c.AddStaticParameter("LIGHT_COLOR_TARGET_Y", color.Y.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else if (color.Mode == C4ColorMode.COLOR_MODE_CCT)
			{
				c.AddStaticParameter("LIGHT_COLOR_TARGET_COLOR_CORRELATED_TEMPERATURE", color.toCCT().ToString());
			}
			else
			{
				log.Error("SetColorTarget attempted to set a target that does not have a valid color mode");
				return;
			}
			// A rate of -1 leaves the rate parameter out of the command; any other value,
			// including other negatives, is sent as given.
			if (rate != -1)
				c.AddStaticParameter("LIGHT_COLOR_TARGET_RATE", rate);
            
			m_Driver.DataToDriver(c.Data);
		}

		public void SetTarget(int kelvin, int rate)
		{
			// Same skip rule as the color overload, but compared against TargetCCT; for example,
			// kelvin 2700 with rate -1 is skipped when TargetCCT is 2700 and LastRampRate is 0.
			if ((kelvin == TargetCCT) && (this.LastRampRate == NormalizeRate(rate)))
				return;
			
			DriverCommand c = new DriverCommand(Command.SET_COLOR_TARGET.ToString());
			c.AddStaticParameter("LIGHT_COLOR_TARGET_COLOR_CORRELATED_TEMPERATURE", kelvin);
			if (rate != -1)
				c.AddStaticParameter("LIGHT_COLOR_TARGET_RATE", rate);
			
			m_Driver.DataToDriver(c.Data);
		}

		/// <summary>
		/// Sent every time with no comparison; DefaultRate itself changes only when the driver
		/// reports it back.
		/// </summary>
		public void SetDefaultRate(int defaultRate)
		{
			DriverCommand c = new DriverCommand(Command.SET_COLOR_RATE_DEFAULT.ToString());
			c.AddStaticParameter("LIGHT_COLOR_RATE_DEFAULT", defaultRate);
			m_Driver.DataToDriver(c.Data);
		}

		/// <summary>
		/// Sets the action to stop the light from changing colors
		/// </summary>
		public void SetStop()
		{
			DriverCommand c = new DriverCommand(Command.SET_COLOR_STOP.ToString());
			m_Driver.DataToDriver(c.Data);
		}
		#endregion

		#region Conversion

		/// <summary>
		/// Create a color from an HSV value
		/// </summary>
		public static Color ColorFromHSV(decimal hue, decimal saturation, decimal value)
		{
			// The modulo wraps 360 degrees into sector 0, so hue 360 gives the same red as hue 0.
			int hi = Convert.ToInt32(Math.Floor(hue / 60)) % 6;
			decimal f = hue / 60 - Math.Floor(hue / 60);

			// Both percentages are scaled to fractions, and value is then scaled to 0 to 255
			// before the three blend channels p, q and t are derived from it.
			value = value * 0.01M;
			saturation = saturation * 0.01M;
			value = value * 255;
			int v = Convert.ToInt32(value);
			int p = Convert.ToInt32(value * (1 - saturation));
			int q = Convert.ToInt32(value * (1 - f * saturation));
			int t = Convert.ToInt32(value * (1 - (1 - f) * saturation));

			if (hi == 0)
				return Color.FromArgb(255, v, t, p);
			else if (hi == 1)
				return Color.FromArgb(255, q, v, p);
			else if (hi == 2)
				return Color.FromArgb(255, p, v, t);
			else if (hi == 3)
				return Color.FromArgb(255, p, q, v);
			else if (hi == 4)
				return Color.FromArgb(255, t, p, v);
			else
				return Color.FromArgb(255, v, p, q);
		}
		#endregion

		/// <summary>
		/// Both ID and origin must match one entry of ActivePresets; an empty list always gives
		/// false.
		/// </summary>
		public bool IsPresetActive(uint id, PresetOrigin origin)
		{
			foreach (ActivePreset actPreset in this.ActivePresets)
			{
				if ((actPreset.ID == id) && (actPreset.Origin == origin))
					return true;
			}
			return false;
		}

		/// <summary>
		/// An exact, case-sensitive match against the fixed protected-name list, so "on" does not
		/// count as "On".
		/// </summary>
		public bool IsProtected(string name)
		{
			return m_ProtectedPresetNames.Contains(name);
		}
		
		/// <summary>
		/// Sends nothing when the preset is already listed as active.
		/// </summary>
		public void ActivateColorPreset(uint id, PresetOrigin origin)
		{
			if (IsPresetActive(id, origin))
				return;
			DriverCommand c = new DriverCommand(Command.SET_COLOR_TARGET.ToString());
			c.AddStaticParameter("LIGHT_COLOR_TARGET_PRESET_ID", id);
			c.AddStaticParameter("LIGHT_COLOR_TARGET_PRESET_ORIGIN", (uint)origin);
			m_Driver.DataToDriver(c.Data);
		}
		

		public ILightProxyColorPreset presetFromActivePreset(ActivePreset aPreset)
		{
			return presetFromIdAndOrigin(aPreset.ID, aPreset.Origin);
		}

		/// <summary>
		/// Returns the first preset with both the same origin and ID, or null when there is none.
		/// </summary>
		public ILightProxyColorPreset presetFromIdAndOrigin(uint id, PresetOrigin origin)
		{
			for (int index = 0; index < this.Presets.Count; index++)
			{
				if ((origin == this.Presets[index].Origin) && (id == this.Presets[index].ID))
				{
					return this.Presets[index];
				}
			}
			return null;
		}

		/// <summary>
		/// Only FACTORY presets are sent, and only when the color or rate differs; every other case
		/// returns false and sends nothing.
		/// </summary>
		public bool ModifyPreset(ILightProxyColorPreset preset, lighting_common.C4Color newColor, uint newRate, bool suppressGetSetup)
		{
			if (preset.Origin == PresetOrigin.FACTORY)
			{
				if((preset.Color.ToColor() != newColor.ToColor()) || (preset.Rate != newRate))
				{
					// Presets itself is not edited here; the color is sent as invariant-culture X
					// and Y plus the numeric mode.
					m_Driver.SendRequestToDriver("C4TYPE_COMMAND",
					   "ACTION", "PRESET_MODIFY",
					   "C4TYPE_NAME", "Light Color",
					   "PRESET_ID", preset.ID.ToString(),
					   "PRESET_NAME", preset.Name,
					   "PRESET_COLOR_X", newColor.X.ToString(System.Globalization.CultureInfo.InvariantCulture),
					   "PRESET_COLOR_Y", newColor.Y.ToString(System.Globalization.CultureInfo.InvariantCulture),
                       "PRESET_COLOR_MODE", ((int)newColor.Mode).ToString(),
                       "PRESET_RATE", newRate.ToString());
					// Callers that change several presets can pass true and call GetSetup once at
					// the end.
					if (!suppressGetSetup)
					{
						m_Driver.GetSetup();
					}
					return true;
				}
			}
			return false;
		}
	}
}
