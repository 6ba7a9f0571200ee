// TouchscreenBase, the base of touchscreen and intercom panel drivers.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common;

namespace Quasario.Common.Driver.Touchscreen
{
	/// <summary>
	/// A touch panel: its buttons and their events, its sensors, camera and intercom, its LEDs,
	/// Wi-Fi strength and the volume of its two stereo outputs. The device reports its features
	/// (has_camera, has_motion_sensor ...) and the pages read them here.
	/// </summary>
	public partial class TouchscreenBase : ProtocolBase
	{
		public delegate void IntercomWifiStrength(int strength);

		/// <summary>
		/// Raised (from any thread) when values changed and pages should redraw.
		/// </summary>
		public event MethodInvoker UpdateDisplay;
		public event IntercomWifiStrength wifiChanged;

		/// <summary>
		/// Set while a property answer from the device is applied, so setters do not send it
		/// back.
		/// </summary>
		protected bool m_GettingUpdate;
		protected bool m_UseConservativeAEC;
		protected bool m_CanSetAEC;
		protected bool m_HasCamera;
		protected bool m_HasIntercom;
		protected bool m_HasMotionSensor;
		protected bool m_HasProximitySensor;
		protected bool m_HasAmbientLightSensor;
		protected bool m_HasWakeupSensor;
		protected int m_WiFiSignalStrength;
		protected int m_AudioVolume1;
		protected int m_AudioVolume2;

		public TouchscreenBase(string DriverID, string Control)
			: base(DriverID, Control, "touchscreen")
		{
			RegisterDeviceDataHandler("has_camera", delegate (string xml, XmlAttributeCollection a) { m_HasCamera = ParseBool(xml); DoUpdateDisplay(); });
			RegisterDeviceDataHandler("has_intercom", delegate (string xml, XmlAttributeCollection a) { m_HasIntercom = ParseBool(xml); DoUpdateDisplay(); });
			RegisterDeviceDataHandler("has_motion_sensor", delegate (string xml, XmlAttributeCollection a) { m_HasMotionSensor = ParseBool(xml); DoUpdateDisplay(); });
			RegisterDeviceDataHandler("has_proximity_sensor", delegate (string xml, XmlAttributeCollection a) { m_HasProximitySensor = ParseBool(xml); DoUpdateDisplay(); });
			RegisterDeviceDataHandler("has_ambient_light_sensor", delegate (string xml, XmlAttributeCollection a) { m_HasAmbientLightSensor = ParseBool(xml); DoUpdateDisplay(); });
			RegisterDeviceDataHandler("has_wakeup_sensor", delegate (string xml, XmlAttributeCollection a) { m_HasWakeupSensor = ParseBool(xml); DoUpdateDisplay(); });
			RegisterDeviceDataHandler("can_set_conservative_aec", delegate (string xml, XmlAttributeCollection a) { m_CanSetAEC = ParseBool(xml); DoUpdateDisplay(); });
			RegisterDeviceDataHandler("wifi_signal_strength", OnDriverData_WifiSignalStrength);
			RegisterDeviceDataHandler("VolumeLevels", OnDriverData_VolumeLevels);
		}

		private static bool ParseBool(string text)
		{
			bool value;
			if (bool.TryParse((text ?? "").Trim(), out value))
				return value;
			return (text ?? "").Trim() == "1";
		}

		private void OnDriverData_WifiSignalStrength(string xml, XmlAttributeCollection attributes)
		{
			int strength;
			if (int.TryParse((xml ?? "").Trim(), out strength))
			{
				m_WiFiSignalStrength = strength;
				if (wifiChanged != null)
					wifiChanged(strength);
			}
		}

		/// <summary>
		/// &lt;VolumeLevels&gt;&lt;Volume1&gt;50&lt;/Volume1&gt;&lt;Volume2&gt;40&lt;/Volume2&gt;&lt;/VolumeLevels&gt;
		/// sets the two output volumes (0 to 100; others are ignored).
		/// </summary>
		private void OnDriverData_VolumeLevels(string xml, XmlAttributeCollection attributes)
		{
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.LoadXml("<v>" + xml + "</v>");
			}
			catch (XmlException)
			{
				return;
			}
			foreach (XmlNode node in doc.DocumentElement.ChildNodes)
			{
				int level;
				if (!int.TryParse(node.InnerText, out level) || level < 0 || level > 100)
					continue;
				if (node.Name == "Volume1")
					m_AudioVolume1 = level;
				else if (node.Name == "Volume2")
					m_AudioVolume2 = level;
			}
			DoUpdateDisplay();
		}

		protected void DoUpdateDisplay()
		{
			MethodInvoker handler = UpdateDisplay;
			if (handler != null)
				handler();
		}

		/// <summary>
		/// The panel's programmable buttons; none by default.
		/// </summary>
		public virtual List<ButtonSelectionInfo> Buttons
		{
			get { return new List<ButtonSelectionInfo>(); }
		}

		/// <summary>
		/// Whether the panel has audio outputs that can be bound; by default when it has an
		/// audio output connection.
		/// </summary>
		public virtual bool HasAVBindings
		{
			get { return GetOutputs(ConnectionType.Audio).Count > 0; }
		}

		public virtual bool HasVolumeControls
		{
			get { return HasAVBindings; }
		}

		public virtual bool HasLeds
		{
			get { return GetBoolCapability("has_leds"); }
		}

		public virtual bool UseConservativeAEC
		{
			get { return m_UseConservativeAEC; }
			set
			{
				if (m_UseConservativeAEC == value)
					return;
				m_UseConservativeAEC = value;
				if (!m_GettingUpdate && !GettingFromDevice)
					SendCommandToDriver("SET_CONSERVATIVE_AEC", "IS_ENABLED", value.ToString());
			}
		}

		public bool CanSetConservativeAEC
		{
			get { return m_CanSetAEC || GetBoolCapability("can_set_conservative_aec"); }
		}

		public bool HasCamera
		{
			get { return m_HasCamera || GetBoolCapability("has_camera"); }
		}

		public bool HasIntercom
		{
			get { return m_HasIntercom || GetBoolCapability("has_intercom"); }
		}

		public bool HasMotionSensor
		{
			get { return m_HasMotionSensor || GetBoolCapability("has_motion_sensor"); }
		}

		public bool HasProximitySensor
		{
			get { return m_HasProximitySensor || GetBoolCapability("has_proximity_sensor"); }
		}

		public bool HasAmbientLightSensor
		{
			get { return m_HasAmbientLightSensor || GetBoolCapability("has_ambient_light_sensor"); }
		}

		public bool HasWakeupSensor
		{
			get { return m_HasWakeupSensor || GetBoolCapability("has_wakeup_sensor"); }
		}

		public int WiFiSignalStrength
		{
			get { return m_WiFiSignalStrength; }
		}

		/// <summary>
		/// The driver version, as the properties page shows it.
		/// </summary>
		public string GetDriverVersion
		{
			get { return DriverVersion; }
		}

		public int AudioVolume1
		{
			get { return m_AudioVolume1; }
		}

		public int AudioVolume2
		{
			get { return m_AudioVolume2; }
		}

		/// <summary>
		/// Asks the panel for its output volumes; they arrive later as VolumeLevels.
		/// </summary>
		public void GetStereoVolumes()
		{
			SendCommandToDriver("GET_VOLUME_LEVELS");
		}

		/// <summary>
		/// The binding ID of audio output number outputNumber (1 is the first); -1 when the panel
		/// has no such output.
		/// </summary>
		public virtual int GetAVBinding(int outputNumber)
		{
			System.Collections.ArrayList outputs = GetOutputs(ConnectionType.Audio);
			if (outputNumber < 1 || outputNumber > outputs.Count)
				return -1;
			return ((DriverConnection)outputs[outputNumber - 1]).ID;
		}

		public override Control ControlControl
		{
			get { return HasVolumeControls ? new ControlControl(this) : null; }
		}

		public override Control EventsControl
		{
			get { return new EventsControl(this); }
		}
	}
}
