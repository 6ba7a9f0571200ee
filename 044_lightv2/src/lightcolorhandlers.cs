/*
 * Parses XML messages from the driver into the state of LightColor and raises its events so
 * listeners can refresh. The state messages set Current and Target through ColorFromHSV at full
 * value, along with mode, correlated temperature and ramp rate. The capability, limit and on-mode
 * messages store single values, and OnDriverData_Colors rebuilds the whole preset list. Some
 * handlers catch and log parse errors while others let them propagate to the caller. XPath queries
 * starting with "//" search the entire owner document, not only the passed node.
 */
using System;
using System.Linq;
using System.Xml;
using System.Reflection;
using System.Drawing;

using Quasario.Designer.Interfaces;
using Quasario.Common;
using Quasario.Common.Driver;

namespace light_v2
{
	public partial class LightColor
	{
		/// <summary>
		/// Shared by both parts of the partial class, including the duplicate-name warnings in
		/// lightcolor.cs.
		/// </summary>
		protected static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		#region Handling Driver Data/Messages
		#region Driver Data
		/// <summary>
		/// Every field here is optional: a missing hue or saturation counts as 0, and a missing
		/// mode or temperature keeps the previous value.
		/// </summary>
		public void OnDriverData_State_Color(XmlNode xmlNode)
		{
			decimal hue = 0M;
			decimal saturation = 0M;
			decimal targetHue = 0M;
			decimal targetSat = 0M;
			System.Xml.XmlNode node = xmlNode.SelectSingleNode("//light_color_current_hue");
			if (node != null)
				hue = decimal.Parse(node.InnerXml, System.Globalization.CultureInfo.InvariantCulture);
			node = xmlNode.SelectSingleNode("//light_color_current_saturation");
			if (node != null)
				saturation = decimal.Parse(node.InnerXml, System.Globalization.CultureInfo.InvariantCulture);

			// Grab the current color mode and CCT, store them for later use by the interface code
			node = xmlNode.SelectSingleNode("//light_color_current_color_mode");
			if (node != null)
				this.CurrentMode = int.Parse(node.InnerXml);
			node = xmlNode.SelectSingleNode("//light_color_current_color_correlated_temperature");
			if (node != null)
				this.CurrentCCT = int.Parse(node.InnerXml);
			// Value is fixed at 100, so Current and Target carry hue and saturation only, not
			// brightness.
			this.Current = ColorFromHSV(hue, saturation, 100);
			// Target is set from the current hue and saturation first, so without a colorChanging
			// node the target matches the current color.
			this.Target = ColorFromHSV(hue, saturation, 100);

			System.Xml.XmlNode colorChanging = xmlNode.SelectSingleNode("//colorChanging");
			if (colorChanging != null)
			{
				node = xmlNode.SelectSingleNode("//light_color_target_hue");
				if (node != null)
					targetHue = decimal.Parse(node.InnerXml, System.Globalization.CultureInfo.InvariantCulture);
				node = xmlNode.SelectSingleNode("//light_color_target_saturation");
				if (node != null)
					targetSat = decimal.Parse(node.InnerXml, System.Globalization.CultureInfo.InvariantCulture);
				node = xmlNode.SelectSingleNode("//light_color_target_color_mode");
				if (node != null)
					this.TargetMode = int.Parse(node.InnerXml);
				node = xmlNode.SelectSingleNode("//light_color_target_color_correlated_temperature");
				if (node != null)
					this.TargetCCT = int.Parse(node.InnerXml);
				node = xmlNode.SelectSingleNode("//rate");
				if (node != null)
				{
					// A negative reported rate is stored as 0, which matches the NormalizeRate
					// comparisons used in SetTarget.
					LastRampRate = int.Parse(node.InnerXml);
					if (LastRampRate < 0)
					{
						LastRampRate = 0;
					}
				}
				this.Current = ColorFromHSV(hue, saturation, 100);
				this.Target = ColorFromHSV(targetHue, targetSat, 100);
				// ColorRampEvent fires only when a colorChanging node is present, and it carries
				// the stored ramp rate.
				if (ColorRampEvent != null)
					ColorRampEvent(LastRampRate);

			}
			else
			{
				// With no ramp in progress, the target mode and temperature are made equal to the
				// current ones, so SetTarget comparisons see no pending change.
				this.TargetCCT = this.CurrentCCT;
				this.TargetMode = this.CurrentMode;
			}

			System.Xml.XmlNode apNode = xmlNode.SelectSingleNode("//active_presets");			
			if(apNode != null)
			{
				// Active presets are parsed before PropertyColorEvent so listeners see the updated
				// list when that event fires.
				OnDriverData_ColorActivePresets(apNode);
			}

			if (PropertyColorEvent != null)
				PropertyColorEvent();
		}

		/// <summary>
		/// Rebuilds ActivePresets from scratch; entries missing a name, ID or origin are skipped
		/// with a warning, and the event fires even when the list ends up empty.
		/// </summary>
		public void OnDriverData_ColorActivePresets(XmlNode xmlNode)
		{
			ActivePresets.Clear();
			// Because of the "//" prefix, this collects every preset element in the whole
			// document, not only those under the passed node.
			XmlNodeList presetNodeList = xmlNode.SelectNodes("//preset");

			foreach (XmlNode presetNode in presetNodeList)
			{
				ActivePreset aPreset = new ActivePreset();

				XmlNode nameNode = presetNode.SelectSingleNode("name");
				if(nameNode == null)
				{
					log.Warn("An active preset with no name was discovered.  Ignoring.");
					continue;
				}
				aPreset.Name = nameNode.InnerXml;

				XmlNode idNode = presetNode.SelectSingleNode("id");
				if(idNode == null)
				{
					log.Warn("An active preset with no ID was discovered.  Ignoring.");
					continue;
				}
				aPreset.ID = uint.Parse(idNode.InnerXml);

				XmlNode originNode = presetNode.SelectSingleNode("origin");
				if(originNode == null)
				{
					log.Warn("An active preset with no origin was discoved.  Ignoring.");
					continue;
				}
				aPreset.Origin = (PresetOrigin)uint.Parse(originNode.InnerXml);

				this.ActivePresets.Add(aPreset);
			}

			if (ActiveColorPresetsEvent != null)
				ActiveColorPresetsEvent();
		}

		/// <summary>
		/// Handle driver data called LIGHT_COLOR_CHANGING
		/// </summary>
		/// <param name="xmlNode">Message from driver</param>
		public void OnDriverData_LightColorChanging(XmlNode xmlNode)
		{
			// Current and target hue, saturation, target mode and target temperature are all
			// required; a missing node throws, is caught and logged, and leaves any fields already
			// assigned with their new values while the rest keep their old ones.
			try
			{
				XmlNode node = xmlNode.SelectSingleNode("//light_color_current_hue");
				decimal currentHue = decimal.Parse(node.InnerXml, System.Globalization.CultureInfo.InvariantCulture);
				node = xmlNode.SelectSingleNode("//light_color_current_saturation");
				decimal currentSaturation = decimal.Parse(node.InnerXml, System.Globalization.CultureInfo.InvariantCulture);

				// Grab the current color mode and CCT, store them for later use by the interface code
				node = xmlNode.SelectSingleNode("//light_color_current_color_mode");
				if (node != null)
					this.CurrentMode = int.Parse(node.InnerXml);
				node = xmlNode.SelectSingleNode("//light_color_current_color_correlated_temperature");
				if (node != null)
					this.CurrentCCT = int.Parse(node.InnerXml);

				node = xmlNode.SelectSingleNode("//light_color_target_hue");
				decimal targetHue = decimal.Parse(node.InnerXml, System.Globalization.CultureInfo.InvariantCulture);
				node = xmlNode.SelectSingleNode("//light_color_target_saturation");
				decimal targetSaturation = decimal.Parse(node.InnerXml, System.Globalization.CultureInfo.InvariantCulture);

				// Grab the target color mode and CCT, store them for later use by the interface code
				XmlNode targetModeNode = xmlNode.SelectSingleNode("//light_color_target_color_mode");
				this.TargetMode = int.Parse(targetModeNode.InnerXml);
				XmlNode targetCCTNode = xmlNode.SelectSingleNode("//light_color_target_color_correlated_temperature");
				this.TargetCCT = int.Parse(targetCCTNode.InnerXml);

				// Unlike OnDriverData_State_Color, a missing rate simply keeps the previous
				// LastRampRate.
				node = xmlNode.SelectSingleNode("//rate");
				if (node != null)
				{
					LastRampRate = int.Parse(node.InnerXml);
					if (LastRampRate < 0)
						LastRampRate = 0;
				}
				Color newCurrentColor = ColorFromHSV(currentHue, currentSaturation, 100);
				Current = ColorFromHSV(currentHue, currentSaturation, 100);

				Color newTargetColor = ColorFromHSV(targetHue, targetSaturation, 100);
				Target = ColorFromHSV(targetHue, targetSaturation, 100);

				// This handler raises only ColorRampEvent and not PropertyColorEvent.
				if (ColorRampEvent != null)
					ColorRampEvent(LastRampRate);

			}
			catch (Exception x)
			{
				log.Error("Error parsing xml from driver ", x);
			}

		}

		/// <summary>
		/// Handle driver data called LIGHT_COLOR_CHANGED
		/// </summary>
		/// <param name="xmlNode">Message from driver</param>
		public void OnDriverData_LightColorChanged(XmlNode xmlNode)
		{
			// Marks the end of a transition: Target is set equal to Current, and the target mode
			// and temperature are copied from the current ones.
			try
			{
				XmlNode node = xmlNode.SelectSingleNode("//light_color_current_hue");
				decimal currentHue = decimal.Parse(node.InnerXml, System.Globalization.CultureInfo.InvariantCulture);
				node = xmlNode.SelectSingleNode("//light_color_current_saturation");
				decimal currentSaturation = decimal.Parse(node.InnerXml, System.Globalization.CultureInfo.InvariantCulture);

				Color newColor = ColorFromHSV(currentHue, currentSaturation, 100);

				Current = ColorFromHSV(currentHue, currentSaturation, 100);
				Target = ColorFromHSV(currentHue, currentSaturation, 100);

				// Mode and temperature are required here; if either is missing, the exception is
				// logged and PropertyColorEvent does not fire.
				XmlNode colorModeNode = xmlNode.SelectSingleNode("//light_color_current_color_mode");
				this.CurrentMode = int.Parse(colorModeNode.InnerXml);
				this.TargetMode = int.Parse(colorModeNode.InnerXml);
				XmlNode cctNode = xmlNode.SelectSingleNode("//light_color_current_color_correlated_temperature");
				this.CurrentCCT = int.Parse(cctNode.InnerXml);
				this.TargetCCT = int.Parse(cctNode.InnerXml);

				if (PropertyColorEvent != null)
					PropertyColorEvent();
			}
			catch (Exception x)
			{
				log.Error("Error parsing xml from driver ", x);
			}
		}

		/// <summary>
		/// Handle driver data called SUPPORTS_COLOR
		/// </summary>
		/// <param name="xmlNode">Message from driver</param>
		/// 
		public void OnDriverData_SupportsColor(XmlNode xmlNode, bool dynamicChange = false)
		{
			// GetSetup is requested only on a change from unsupported to supported with
			// dynamicChange true; a change from true to false just updates the flag.
			bool wasSupported = this.Supported;
			// Convert.ToBoolean on a string accepts "True" or "False" in any case and throws
			// FormatException otherwise, and nothing here catches it.
			Supported = System.Convert.ToBoolean(xmlNode.InnerXml);
			if (wasSupported != Supported)
			{
				if (dynamicChange && Supported)
				{
					m_Driver.GetSetup();
				}
			}

		}

		/// <summary>
		/// Handle driver data called SUPPORTS_COLOR_TEMPERATURE
		/// </summary>
		/// <param name="xmlNode">Message from driver</param>
		public void OnDriverData_SupportsColorTemperature(XmlNode xmlNode, bool dynamicChange = false)
		{
			// Same rule as color support: setup is requested only when temperature support turns
			// on during a dynamic change.
			bool wasSupported = this.SupportsTemperature;
			SupportsTemperature = System.Convert.ToBoolean(xmlNode.InnerXml);
			if (wasSupported != SupportsTemperature)
			{
				if (dynamicChange && SupportsTemperature)
				{
					m_Driver.GetSetup();
				}
			}
		}

		/// <summary>
		/// Handle driver data called SUPPORTS_COLOR_STOP
		/// </summary>
		/// <param name="xmlNode">Message from driver</param>
		public void OnDriverData_SupportsColorStop(XmlNode xmlNode, bool dynamicChange = false)
		{
			// Stored directly, with no change detection and no setup request.
			SupportsStop = System.Convert.ToBoolean(xmlNode.InnerXml);
		}

		/// <summary>
		/// Handle driver data called COLOR_RATE_BEHAVIOR_ENUM
		/// </summary>
		/// <param name="xmlNode">Message from driver</param>
		public void OnDriverData_ColorRateBehavior(XmlNode xmlNode)
		{
			int ratebehavior = int.Parse(xmlNode.InnerXml);
			// Only 0, 1 and 2 are accepted; for example, 5 is logged and stored as 1.
			if ((ratebehavior < 0) || (ratebehavior > 2))
			{
				log.Warn("The color rate behavior value of " + ratebehavior + " is invalid.  Assuming 1.");
				ratebehavior = 1;
			}
			ColorRateBehavior = ratebehavior;
		}

		/// <summary>
		/// Handle driver data called COLOR_RATE_MIN
		/// </summary>
		/// <param name="xmlNode">Message from driver</param>
		/// 
		public void OnDriverData_ColorRateMin(XmlNode xmlNode)
		{
			// No exception handling here, so a value that is not an integer propagates to the
			// caller and the previous minimum is kept.
			ColorRateMin = int.Parse(xmlNode.InnerXml);
		}

		/// <summary>
		/// Handle driver data called COLOR_RATE_MAX
		/// </summary>
		/// <param name="xmlNode">Message from driver</param>
		public void OnDriverData_ColorRateMax(XmlNode xmlNode)
		{
			try
			{
				// NumberStyles.Float lets a decimal point or exponent through; a parse failure is
				// logged and the previous maximum stays.
				ColorRateMax = int.Parse(xmlNode.InnerXml,System.Globalization.NumberStyles.Float,System.Globalization.CultureInfo.InvariantCulture);
			}
			catch (Exception x)
			{
				log.Error("Error parsing color_rate_max from driver ", x);
			}
		}

		public void OnDriverData_ColorTemperatureMax(XmlNode xmlNode)
		{
			// Overrides the starting limit or any value loaded from ALL_VALID_COLORS; no range
			// check against TemperatureMin is done.
			TemperatureMax = int.Parse(xmlNode.InnerXml);
		}

		public void OnDriverData_ColorTemperatureMin(XmlNode xmlNode)
		{
			TemperatureMin = int.Parse(xmlNode.InnerXml);
		}

		public void OnDriverData_SupportsOnModePrevious(XmlNode xmlNode)
		{
			// bool.Parse accepts "true" or "false" in any case and throws on anything else.
			SupportsOnModePrevious = bool.Parse(xmlNode.InnerXml);
		}
		public void OnDriverData_SupportsOnModePreset(XmlNode xmlNode)
		{
			SupportsOnModePreset = bool.Parse(xmlNode.InnerXml);
		}
		public void OnDriverData_SupportsOnModeFade(XmlNode xmlNode)
		{
			SupportsOnModeFade = bool.Parse(xmlNode.InnerXml);
		}

		/// <summary>
		/// Handle driver data called COLOR_ON_MODE
		/// </summary>
		/// <param name="xmlNode">Message from driver</param>
		public void OnDriverData_ColorOnMode(XmlNode xmlNode)
		{
			try
			{
				// All four nodes are required and are read in order; if one is missing, the fields
				// before it keep their new values, the rest keep the old ones, and the event does
				// not fire.
				XmlNode node = xmlNode.SelectSingleNode("//light_color_on_mode_preset_id");
				OnModePresetID = uint.Parse(node.InnerXml);
				node = xmlNode.SelectSingleNode("//light_color_on_mode_preset_origin");
				OnModePresetOrigin = (PresetOrigin)int.Parse(node.InnerXml);
				node = xmlNode.SelectSingleNode("//light_color_on_mode_fade_preset_id");
				OnModeFadePresetID = uint.Parse(node.InnerXml);
				node = xmlNode.SelectSingleNode("//light_color_on_mode_fade_preset_origin");
				OnModeFadePresetOrigin = (PresetOrigin)int.Parse(node.InnerXml);

				if (PropertyOnColorModeEvent != null)
					PropertyOnColorModeEvent();
			}
			catch (Exception x)
			{
				log.Error("Error parsing xml from driver ", x);
			}
		}

		public void OnDriverData_OnModePresetID(XmlNode xmlNode)
		{
			// Each single-field on-mode handler raises PropertyOnColorModeEvent after storing its
			// value, so listeners can react to each field separately.
			OnModePresetID = uint.Parse(xmlNode.InnerXml);
			if (PropertyOnColorModeEvent != null)
				PropertyOnColorModeEvent();
		}

		public void OnDriverData_OnModePresetOrigin(XmlNode xmlNode)
		{
			OnModePresetOrigin = (PresetOrigin)uint.Parse(xmlNode.InnerXml);
			if (PropertyOnColorModeEvent != null)
				PropertyOnColorModeEvent();
		}

		public void OnDriverData_OnModeFadePresetID(XmlNode xmlNode)
		{
			OnModeFadePresetID = uint.Parse(xmlNode.InnerXml);
			if (PropertyOnColorModeEvent != null)
				PropertyOnColorModeEvent();
		}

		public void OnDriverData_OnModeFadePresetOrigin(XmlNode xmlNode)
		{
			OnModeFadePresetOrigin = (PresetOrigin)uint.Parse(xmlNode.InnerXml);
			if (PropertyOnColorModeEvent != null)
				PropertyOnColorModeEvent();
		}

		/// <summary>
		/// Handle driver data called ALL_VALID_COLORS
		/// </summary>
		/// <param name="xmlNode">Message from driver</param>
		public void OnDriverData_Colors(XmlNode node)
		{
			// Load color temperature limits, if any
			TemperatureMin = XmlParseHelper.Int32FromAttribute(node, "color_correlated_temperature_min", TemperatureMin);
			// Missing temperature attributes keep the limits already held, while the rate
			// attributes below fall back to fixed defaults, so a message without them resets
			// earlier rate values.
			TemperatureMax = XmlParseHelper.Int32FromAttribute(node, "color_correlated_temperature_max", TemperatureMax);

			// Load color rate globals if any			
			ColorRateBehavior = XmlParseHelper.Int32FromAttribute(node, "color_rate_behavior", 0);
			ColorRateMin = XmlParseHelper.Int32FromAttribute(node, "color_rate_min", 0);
			ColorRateMax = XmlParseHelper.Int32FromAttribute(node, "color_rate_max", 16777215);

			// The list is cleared first, so the message fully replaces the presets rather than
			// merging with them.
			Presets.Clear();
			XmlNodeList presetNodes = node.SelectNodes("color");
			// Grab all the valid colors

			foreach (XmlNode presetNode in presetNodes)
			{
				// Missing attributes become an empty name, ID 0, origin 0 and a color of 0, 0 in
				// mode 0.
				ColorPreset preset = new ColorPreset();
				preset.Name = XmlParseHelper.StringFromAttribute(presetNode, "name", "");					
				preset.ID = XmlParseHelper.UInt32FromAttribute(presetNode, "id", 0U);
				preset.Origin = (PresetOrigin)XmlParseHelper.Int32FromAttribute(presetNode, "origin", 0);

				// Color has some special processing
				lighting_common.C4Color presetColor = new lighting_common.C4Color();
				presetColor.X = XmlParseHelper.DoubleFromAttribute(presetNode, "color_x", 0);
				presetColor.Y = XmlParseHelper.DoubleFromAttribute(presetNode, "color_y", 0);
				presetColor.Mode = (C4ColorMode)XmlParseHelper.Int32FromAttribute(presetNode, "color_mode", 0);
				preset.Color = presetColor;

				// If we have a valid preset, add it to our list
				if (preset.Name != "")
					Presets.Add(preset);
			}
			// Raised once after the whole list is rebuilt, even when no presets were added.
			if (ColorPresetListEvent != null)
				ColorPresetListEvent();
		}

		public void OnDriverData_DefaultRate(XmlNode xmlNode)
		{
			// Unlike SetDefaultRate, this is where DefaultRate actually changes, and the new value
			// is passed to listeners with the event.
			DefaultRate = int.Parse(xmlNode.InnerXml);
			if (PropertyColorRateDefaultEvent != null)
				PropertyColorRateDefaultEvent(this.DefaultRate);
		}
		#endregion
		#endregion
	}
}
