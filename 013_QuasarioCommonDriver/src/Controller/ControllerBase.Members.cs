// The rest of ControllerBase (audio ports and names, DSP/EQ, video ports, serial cross-over, hardware status, identity and ZigBee parts).
using System;
using System.Collections.Generic;
using System.Xml;
using Quasario.Designer.Interfaces;

namespace Quasario.Common.Driver.Controller
{
	/// <summary>
	/// Raised when the controller reports a new video output mode.
	/// </summary>
	public delegate void EventVideoModeChange(VideoModes mode);

	public partial class ControllerBase
	{
		#region Nested types
		/// <summary>
		/// An audio output of the controller: its binding ID and name.
		/// </summary>
		public class AudioOutputPortSettings
		{
			public AudioOutputPortSettings(int bindingId, string name)
			{
				BindingId = bindingId;
				Name = name;
			}

			public int BindingId { get; private set; }
			public string Name { get; private set; }

			/// <summary>
			/// Delay of the output in milliseconds, as GetAudioDelay last read it.
			/// </summary>
			public int AudioDelay { get; set; }

			public override string ToString()
			{
				return Name;
			}
		}

		/// <summary>
		/// An equalizer preset: "default" presets of the DSP, "c4i" presets of the driver file.
		/// OriginalIndex is the preset's number on the device.
		/// </summary>
		public class eqPreset
		{
			public eqPreset(string type, string eqName, int originalIndex)
			{
				Type = type;
				EqName = eqName;
				OriginalIndex = originalIndex;
			}

			public string Type { get; private set; }
			public string EqName { get; private set; }
			public int OriginalIndex { get; private set; }

			public override string ToString()
			{
				return EqName;
			}
		}

		/// <summary>
		/// The DSP settings the controller reports for its outputs.
		/// </summary>
		public class EaDspInfo
		{
			/// <summary>
			/// Each output has this many custom equalizers.
			/// </summary>
			public const int NUM_CUSTOM_EQS = 4;

			public class EaDspOutput
			{
				public int displayIndex;
				public int eqIndexInternal;
				public int crossOverFreqIndex;
				public string[] eqCustomNames = new string[NUM_CUSTOM_EQS];
			}

			public List<EaDspOutput> eaDspOutputs = new List<EaDspOutput>();

			/// <summary>
			/// Reads &lt;output display_index="1" eq_index="0" crossover_index="0"&gt;&lt;custom_eq&gt;Name&lt;/custom_eq&gt;...&lt;/output&gt;
			/// elements; missing values are 0 and missing custom names "Custom N".
			/// </summary>
			public void initFromNode(XmlNode node)
			{
				eaDspOutputs.Clear();
				foreach (XmlNode outputNode in node.SelectNodes("output"))
				{
					EaDspOutput output = new EaDspOutput();
					output.displayIndex = IntAttr(outputNode, "display_index");
					output.eqIndexInternal = IntAttr(outputNode, "eq_index");
					output.crossOverFreqIndex = IntAttr(outputNode, "crossover_index");
					XmlNodeList names = outputNode.SelectNodes("custom_eq");
					for (int i = 0; i < NUM_CUSTOM_EQS; i++)
						output.eqCustomNames[i] = i < names.Count ? names[i].InnerText.Trim() : "Custom " + i;
					eaDspOutputs.Add(output);
				}
			}

			private static int IntAttr(XmlNode node, string name)
			{
				XmlAttribute a = node.Attributes[name];
				int value;
				return a != null && int.TryParse(a.Value, out value) ? value : 0;
			}
		}

		/// <summary>
		/// A video output and the resolutions it offers.
		/// </summary>
		public class VideoPortInfo
		{
			public VideoPortInfo(string name)
			{
				Name = name;
				ResolutionsList = new List<string>();
				CurrentResolution = "";
				TargetResolution = "";
			}

			public string Name { get; private set; }
			public List<string> ResolutionsList { get; private set; }
			public string CurrentResolution { get; set; }
			public string TargetResolution { get; set; }

			public override string ToString()
			{
				return Name;
			}
		}
		#endregion

		#region Fields the controller parts fill
		public readonly List<AudioOutputPortSettings> m_audioOutputPorts = new List<AudioOutputPortSettings>();
		public readonly List<string> m_audioOutputNames = new List<string>();
		public readonly List<AudioOutputFlags> m_audioOutputFlags = new List<AudioOutputFlags>();
		public readonly List<string> m_audioInputNames = new List<string>();
		public readonly List<AudioInputFlags> m_audioInputFlags = new List<AudioInputFlags>();
		public int m_audioInputCount;
		public readonly List<int> m_serialCrossOverPorts = new List<int>();
		public bool m_DoesNTSC_Pal;
		public bool m_ShowFirmwareVersion;
		public bool m_ShowVideoResolutions;
		public bool m_ShowSerialCrossoverOptions;
		public bool m_ShowDisableHdmiAudioCheckbox;
		public bool m_ShowCheckBoxDisableFrontLED;
		public bool m_ShowEADSPProperties;
		public bool m_SupportsAdvancedAudio;
		public bool m_AdvancedAudioModeRequired;
		public bool m_HasHDMIAudioOut;
		public bool m_HasPlayPauseButton;
		public bool m_ShowSerialNumber;
		public bool m_ShowMacAddress;
		public bool m_ShowHardwareStatus;
		public string m_productInfo = "";
		public EaDspInfo m_eaDspInfo;

		// Hardware status, as GetHardwareInfo last read it.
		public bool m_eth1IsUp = true;
		public bool m_eth2IsUp = true;
		public bool m_psu1IsGood = true;
		public bool m_psu2IsGood = true;
		public bool m_fanLeftIsGood = true;
		public bool m_fanRightIsGood = true;
		public bool m_overTemp;
		public string m_driveAState = "";
		public string m_driveBState = "";
		public string m_faultButtonDetails = "";

		private readonly List<VideoPortInfo> m_videoPorts = new List<VideoPortInfo>();
		private VideoPortInfo m_currentVideoPort;
		private string m_zapStatus = "";
		private bool m_isIdentified;
		private string m_macAddress = "";
		private long m_serialNumber;
		#endregion

		public event ZapStatusChangedHandler ZapStatusChanged;

		#region Audio names and flags
		public int AudioInputCount
		{
			get { return Math.Max(m_audioInputCount, m_audioInputNames.Count); }
		}

		/// <summary>
		/// The name of input index (0 is the first), "" when there is none.
		/// </summary>
		public string GetAudioInputName(int index)
		{
			return index >= 0 && index < m_audioInputNames.Count ? m_audioInputNames[index] : "";
		}

		public string GetAudioOutputName(int index)
		{
			return index >= 0 && index < m_audioOutputNames.Count ? m_audioOutputNames[index] : "";
		}

		public AudioInputFlags GetAudioInputFlags(int index)
		{
			return index >= 0 && index < m_audioInputFlags.Count ? m_audioInputFlags[index] : AudioInputFlags.None;
		}

		/// <summary>
		/// True for controllers of the core and stand-alone audio families.
		/// </summary>
		public virtual bool IsCoreOrSA
		{
			get { return false; }
		}

		/// <summary>
		/// True when the output is digital and has no volume binding on the proxy.
		/// </summary>
		public virtual bool IsOutDigitalAndNotBound(int proxy, int index)
		{
			return false;
		}

		/// <summary>
		/// Writes the controller's documentation into the box; by default the documentation's
		/// address.
		/// </summary>
		public virtual void GetDocumentation(System.Windows.Forms.RichTextBox rtb)
		{
			rtb.Text = GetDocumentation();
		}

		public virtual bool ShouldShowMQAFullBypassButton(int outputIndex)
		{
			return false;
		}

		public virtual bool SupportsDirectMode(int outputIndex)
		{
			return false;
		}

		/// <summary>
		/// The sources an output can play directly (without the matrix); none by default.
		/// </summary>
		public virtual List<string> DirectModeSources(int outputIndex)
		{
			return new List<string>();
		}

		/// <summary>
		/// The source for the entry chosen in the direct mode list (0 is "disabled").
		/// </summary>
		public virtual AudioOutputSource MapDirectModeSourceIndexFromSelection(int outputIndex, int sourceIndex)
		{
			return (AudioOutputSource)sourceIndex;
		}

		/// <summary>
		/// The direct mode list entry of the source.
		/// </summary>
		public virtual int MapDirectModeSourceIndexToSelection(int outputIndex, AudioOutputSource source)
		{
			return (int)source;
		}
		#endregion

		#region What the properties page shows
		public bool DoesNTSC_Pal { get { return m_DoesNTSC_Pal; } }
		public bool ShowFirmwareVersion { get { return m_ShowFirmwareVersion; } }
		public bool ShowVideoResolutions { get { return m_ShowVideoResolutions; } }
		public bool ShowSerialCrossoverOptions { get { return m_ShowSerialCrossoverOptions; } }
		public bool ShowDisableHdmiAudioCheckbox { get { return m_ShowDisableHdmiAudioCheckbox; } }
		public bool ShowCheckBoxDisableFrontLED { get { return m_ShowCheckBoxDisableFrontLED; } }
		public bool ShowEADSPProperties { get { return m_ShowEADSPProperties; } }
		public bool SupportsAdvancedAudio { get { return m_SupportsAdvancedAudio; } }
		public bool ShowSerialNumber { get { return m_ShowSerialNumber; } }
		public bool ShowMacAddress { get { return m_ShowMacAddress; } }
		public bool ShowHardwareStatus { get { return m_ShowHardwareStatus; } }

		public virtual string ProductInfo
		{
			get { return m_productInfo; }
		}

		/// <summary>
		/// The controller is disabled when its driver file says so (capability disabled).
		/// </summary>
		public bool IsControllerDisabled
		{
			get { return GetBoolCapability("disabled"); }
		}

		public virtual bool CanMigrate
		{
			get { return true; }
		}

		/// <summary>
		/// Whether a user interface device (a touch screen or on-screen navigator) is attached.
		/// </summary>
		public bool HaveUIDevice
		{
			get { return SupportsVideo || GetBoolCapability("has_ui_device"); }
		}

		public bool HasAmp { get { return GetBoolCapability("has_amp"); } }
		public bool HasEQ { get { return GetBoolCapability("has_eq"); } }
		public bool HasToneControl { get { return GetBoolCapability("has_tone_control"); } }
		public bool HasTestTone { get { return GetBoolCapability("has_test_tone"); } }
		public bool HasTestToneGain { get { return GetBoolCapability("has_test_tone_gain"); } }
		public bool HasFullDspBypass { get { return GetBoolCapability("has_full_dsp_bypass"); } }
		public bool HasMaxVolume { get { return GetBoolCapability("has_max_volume"); } }
		public int EqBandsCount { get { return IntCapability("eq_bands", 0); } }
		public int EqStepsPerDb { get { return IntCapability("eq_steps_per_db", 1); } }
		public bool EqHasQ { get { return GetBoolCapability("eq_has_q"); } }
		public bool EqHasBandFreq { get { return GetBoolCapability("eq_has_band_freq"); } }
		public bool EqHasShelves { get { return GetBoolCapability("eq_has_shelves"); } }
		public bool EqHasMono { get { return GetBoolCapability("eq_has_mono"); } }
		public bool EqCanDisableBands { get { return GetBoolCapability("eq_can_disable_bands"); } }
		public int EqBandFreqMin { get { return IntCapability("eq_band_freq_min", 20); } }
		public int EqBandFreqMax { get { return IntCapability("eq_band_freq_max", 20000); } }
		public int EqBandQMin { get { return IntCapability("eq_band_q_min", 1); } }
		public int EqBandQMax { get { return IntCapability("eq_band_q_max", 100); } }
		public int EqShelfQMin { get { return IntCapability("eq_shelf_q_min", 1); } }
		public int EqShelfQMax { get { return IntCapability("eq_shelf_q_max", 100); } }

		private int IntCapability(string key, int defaultValue)
		{
			int value;
			return int.TryParse(GetCapability(key), out value) ? value : defaultValue;
		}

		/// <summary>
		/// Outputs whose test tone gain can be set: the names listed in the capability
		/// test_tone_gain_outputs (comma separated).
		/// </summary>
		public List<string> TestToneGainOutputs
		{
			get
			{
				List<string> list = new List<string>();
				foreach (string name in GetCapability("test_tone_gain_outputs").Split(','))
				{
					if (name.Trim().Length > 0)
						list.Add(name.Trim());
				}
				return list;
			}
		}

		/// <summary>
		/// The equalizer presets: the DSP's (capability eq_presets, comma separated) then the
		/// driver file's (c4i_eq_presets); null when the controller has no equalizer.
		/// </summary>
		public List<eqPreset> GetEqPresets()
		{
			if (!HasEQ && !HasCapability("eq_presets"))
				return null;
			List<eqPreset> presets = new List<eqPreset>();
			int index = 1;
			foreach (string name in GetCapability("eq_presets").Split(','))
			{
				if (name.Trim().Length > 0)
					presets.Add(new eqPreset("default", name.Trim(), index++));
			}
			foreach (string name in GetCapability("c4i_eq_presets").Split(','))
			{
				if (name.Trim().Length > 0)
					presets.Add(new eqPreset("c4i", name.Trim(), index++));
			}
			return presets;
		}

		/// <summary>
		/// The custom equalizer names of the output, as the DSP last reported them; null, like
		/// GetEqPresets, when the controller has no equalizer (its pages then list no presets).
		/// </summary>
		public List<string> GetCustomEqNames(int outputIndex)
		{
			if (GetEqPresets() == null)
				return null;
			List<string> names = new List<string>();
			if (m_eaDspInfo != null && outputIndex >= 0 && outputIndex < m_eaDspInfo.eaDspOutputs.Count)
				names.AddRange(m_eaDspInfo.eaDspOutputs[outputIndex].eqCustomNames);
			else
			{
				for (int i = 0; i < EaDspInfo.NUM_CUSTOM_EQS; i++)
					names.Add("Custom " + i);
			}
			return names;
		}
		#endregion

		#region Queries
		/// <summary>
		/// Sends a request and returns the text of the first element of this name in the reply,
		/// or null.
		/// </summary>
		private string QueryText(string request, string element)
		{
			XmlDocument doc = CreateDocumentOrNull(DataToDriverEx(new DriverCommand(request).Data));
			if (doc == null)
				return null;
			XmlNode node = doc.SelectSingleNode("//" + element);
			return node == null ? null : node.InnerText.Trim();
		}

		private static XmlDocument CreateDocumentOrNull(string xml)
		{
			try
			{
				return CreateDocument(xml);
			}
			catch (Exception)
			{
				return null;
			}
		}

		private bool QueryBool(string request, string element)
		{
			string text = QueryText(request, element);
			bool value;
			return text != null && (bool.TryParse(text, out value) ? value : text == "1");
		}

		public string FirmwareVersion
		{
			get { return QueryText("GET_FIRMWARE_VERSION", "version") ?? ""; }
		}

		public string MacAddress
		{
			get { return m_macAddress; }
		}

		public long SerialNumber
		{
			get { return m_serialNumber; }
		}

		public void GetMacAddress()
		{
			m_macAddress = QueryText("GET_MAC_ADDRESS", "mac") ?? "";
		}

		public void GetSerialNumber()
		{
			long serial;
			if (long.TryParse(QueryText("GET_SERIAL_NUMBER", "serial") ?? "", out serial))
				m_serialNumber = serial;
		}

		/// <summary>
		/// Reads the delay of every audio output port (OUTPUT is the port's binding ID).
		/// </summary>
		public void GetAudioDelay()
		{
			foreach (AudioOutputPortSettings port in m_audioOutputPorts)
			{
				DriverCommand cmd = new DriverCommand("GET_AUDIO_DELAY");
				cmd.AddStaticParameter("OUTPUT", port.BindingId);
				XmlDocument doc = CreateDocumentOrNull(DataToDriverEx(cmd.Data));
				XmlNode node = doc == null ? null : doc.SelectSingleNode("//delay");
				int delay;
				if (node != null && int.TryParse(node.InnerText.Trim(), out delay))
					port.AudioDelay = delay;
			}
		}

		/// <summary>
		/// Sets the delay of the audio output port in milliseconds.
		/// </summary>
		public void SetAudioDelay(AudioOutputPortSettings port, int delay)
		{
			port.AudioDelay = delay;
			DriverCommand cmd = new DriverCommand("SET_AUDIO_DELAY");
			cmd.AddStaticParameter("OUTPUT", port.BindingId);
			cmd.AddStaticParameter("DELAY", delay);
			DataToDriver(cmd.Data);
		}

		public bool FrontLEDDisabledState
		{
			get { return QueryBool("GET_FRONT_LED_DISABLED", "disabled"); }
		}

		public bool GetFrontLEDDisabledState()
		{
			return FrontLEDDisabledState;
		}

		public bool HdmiAudioDisabledState
		{
			get { return QueryBool("GET_HDMI_AUDIO_DISABLED", "disabled"); }
		}

		public bool GetHdmiAudioDisabledState()
		{
			return HdmiAudioDisabledState;
		}

		public bool GetPrioritizeCoaxOverHdmiState()
		{
			return QueryBool("GET_PRIORITIZE_COAX_OVER_HDMI", "enabled");
		}

		/// <summary>
		/// Reads the hardware status: network links, power supplies, fans, temperature, drives
		/// and the fault log.
		/// </summary>
		public void GetHardwareInfo()
		{
			XmlDocument doc = CreateDocumentOrNull(DataToDriverEx(new DriverCommand("GET_HARDWARE_INFO").Data));
			if (doc == null)
				return;
			m_eth1IsUp = NodeBool(doc, "eth1", m_eth1IsUp);
			m_eth2IsUp = NodeBool(doc, "eth2", m_eth2IsUp);
			m_psu1IsGood = NodeBool(doc, "psu1", m_psu1IsGood);
			m_psu2IsGood = NodeBool(doc, "psu2", m_psu2IsGood);
			m_fanLeftIsGood = NodeBool(doc, "fan_left", m_fanLeftIsGood);
			m_fanRightIsGood = NodeBool(doc, "fan_right", m_fanRightIsGood);
			m_overTemp = NodeBool(doc, "over_temp", m_overTemp);
			XmlNode node = doc.SelectSingleNode("//drive_a");
			if (node != null)
				m_driveAState = node.InnerText.Trim();
			node = doc.SelectSingleNode("//drive_b");
			if (node != null)
				m_driveBState = node.InnerText.Trim();
			node = doc.SelectSingleNode("//fault_details");
			if (node != null)
				m_faultButtonDetails = node.InnerText;
		}

		private static bool NodeBool(XmlDocument doc, string name, bool current)
		{
			XmlNode node = doc.SelectSingleNode("//" + name);
			if (node == null)
				return current;
			bool value;
			return bool.TryParse(node.InnerText.Trim(), out value) ? value : node.InnerText.Trim() == "1";
		}

		/// <summary>
		/// Asks whether the controller is identified (has reported its address).
		/// </summary>
		public void GetUiInfo()
		{
			m_isIdentified = QueryBool("GET_UI_INFO", "identified");
		}

		public bool IsIdentified
		{
			get { return m_isIdentified; }
		}

		public void ClearFaultDetails()
		{
			m_faultButtonDetails = "";
			DataToDriver(new DriverCommand("CLEAR_FAULT_DETAILS").Data);
		}
		#endregion

		#region Video ports
		/// <summary>
		/// The video outputs with their resolutions, as GetVideoResolutionLists last read them.
		/// </summary>
		public List<VideoPortInfo> VideoPortsList
		{
			get { return m_videoPorts; }
		}

		public VideoPortInfo CurrentVideoPort
		{
			get { return m_currentVideoPort; }
			set { m_currentVideoPort = value; }
		}

		public VideoModes CurrentVideoMode
		{
			get { return VideoMode; }
		}

		/// <summary>
		/// Reads &lt;port name="HDMI" current="1080p" target="1080p"&gt;&lt;resolution&gt;720p&lt;/resolution&gt;...&lt;/port&gt;
		/// elements; the first port becomes current when none is.
		/// </summary>
		public void GetVideoResolutionLists()
		{
			XmlDocument doc = CreateDocumentOrNull(DataToDriverEx(new DriverCommand("GET_VIDEO_RESOLUTIONS").Data));
			if (doc == null)
				return;
			m_videoPorts.Clear();
			foreach (XmlNode portNode in doc.SelectNodes("//port"))
			{
				VideoPortInfo port = new VideoPortInfo(Attr(portNode, "name"));
				port.CurrentResolution = Attr(portNode, "current");
				port.TargetResolution = Attr(portNode, "target");
				foreach (XmlNode res in portNode.SelectNodes("resolution"))
					port.ResolutionsList.Add(res.InnerText.Trim());
				m_videoPorts.Add(port);
			}
			if (m_currentVideoPort == null || !m_videoPorts.Exists(p => p.Name == m_currentVideoPort.Name))
				m_currentVideoPort = m_videoPorts.Count > 0 ? m_videoPorts[0] : null;
			else
				m_currentVideoPort = m_videoPorts.Find(p => p.Name == m_currentVideoPort.Name);
		}

		private static string Attr(XmlNode node, string name)
		{
			XmlAttribute a = node.Attributes[name];
			return a == null ? "" : a.Value;
		}
		#endregion

		#region Serial cross-over
		/// <summary>
		/// The serial ports whose cross-over (null modem) can be switched.
		/// </summary>
		public List<int> SerialCrossOverPorts
		{
			get { return m_serialCrossOverPorts; }
		}

		private bool GetCrossOver(int port)
		{
			return QueryBool("GET_SERIAL_CROSSOVER_" + port, "nullmodem");
		}

		private void SetCrossOver(int port, bool nullModem)
		{
			DriverCommand cmd = new DriverCommand("SET_SERIAL_CROSSOVER");
			cmd.AddStaticParameter("PORT", port);
			cmd.AddStaticParameter("NULL_MODEM", nullModem.ToString());
			DataToDriver(cmd.Data);
		}

		public bool Serial1CrossOverStatusIsNullModem { get { return GetCrossOver(1); } set { SetCrossOver(1, value); } }
		public bool Serial2CrossOverStatusIsNullModem { get { return GetCrossOver(2); } set { SetCrossOver(2, value); } }
		public bool Serial3CrossOverStatusIsNullModem { get { return GetCrossOver(3); } set { SetCrossOver(3, value); } }
		public bool Serial4CrossOverStatusIsNullModem { get { return GetCrossOver(4); } set { SetCrossOver(4, value); } }
		#endregion

		#region ZigBee
		/// <summary>
		/// The Zap daemon's status as last reported ("" before the first report).
		/// </summary>
		public string ZapStatus
		{
			get { return m_zapStatus; }
		}

		public bool IsZServerOnline
		{
			get { return ZServerStatus == "Running"; }
		}
		#endregion

		#region Advanced audio
		/// <summary>
		/// When the controller supports advanced audio and the part requires that mode, asks the
		/// controller whether it is on and turns it on when it is not.
		/// </summary>
		public void CheckForAdvancedAudio()
		{
			if (!m_SupportsAdvancedAudio || !m_AdvancedAudioModeRequired)
				return;
			if (!QueryBool("GET_ADVANCED_AUDIO_MODE", "enabled"))
			{
				DriverCommand cmd = new DriverCommand("SET_ADVANCED_AUDIO_MODE");
				cmd.AddStaticParameter("ENABLED", true.ToString());
				DataToDriver(cmd.Data);
			}
		}
		#endregion

		#region File based media
		bool IFileBasedMediaDriver.CanEditContent
		{
			get { return true; }
		}

		public void StartScan(string directory, List<string> audioExts, List<string> videoExts, bool useLookup, bool setImageFromLookup, bool removeStaleMedia, bool syncFromTags, bool playlists, bool iTunes)
		{
			DriverCommand dcScan = Quasario.Common.Driver.Utilities.CommonDriverMethods.MakeStartScan(directory, audioExts, videoExts, useLookup, setImageFromLookup, removeStaleMedia, syncFromTags, playlists, iTunes);
			DataToDriverEx(dcScan.Data);
		}
		#endregion
	}
}
