// The IP 3-zone amplifier's driver, which keeps each output's settings and sends them to the
// amplifier.
using System;
using System.Collections;
using System.Xml;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace amp3_ip_quasario
{
	public class Driver : ProtocolBase
	{
		public enum GreenModeDevState
		{
			eStatePoweredInitializing = 0,
			eStatePowered = 1,
			eStateEcoModePowerSave = 2,
			eStateEcoModePoweredDisabled = 3
		}

		public event EventHandlerProperty OnPropertyChanged;

		private const int s_OutputCount = 3;

		private readonly OutputSettings[] m_Outputs = new OutputSettings[s_OutputCount];
		private readonly bool[] m_ReplicationFlags = new bool[s_OutputCount];
		private bool m_InputsLocked;
		private GreenModeDevState m_GreenModeStatus = GreenModeDevState.eStatePowered;
		private VolCurveType m_VolumeCurveType = VolCurveType.DEFAULT;
		private string m_DeviceFirmwareVersion = "";
		private string m_ZigbeeFirmwareVersion = "";

		public Driver()
			: base("Amp3Driver", "amp3_ip_quasario", "avswitch")
		{
			for (int idx = 0; idx < s_OutputCount; idx++)
			{
				m_Outputs[idx] = new OutputSettings(idx);
			}
		}

		protected override System.Windows.Forms.Form OnGetWizardForm()
		{
			VirtualDriverWizard form = new VirtualDriverWizard("IP Controlled 3 Zone Amplifier");
			form.AddPage(new InfoWizardPage(this, "Information"));
			return form;
		}

		public override System.Windows.Forms.Control PropertiesControl
		{
			get { return new PropertiesControl(this); }
		}

		public int OutputCount
		{
			get { return s_OutputCount; }
		}

		public bool InputsAreLocked
		{
			get { return m_InputsLocked; }
		}

		public GreenModeDevState GreenModeStatus
		{
			get { return m_GreenModeStatus; }
		}

		/// <summary>From the driver file's capability green_mode.</summary>
		public bool GreenModeSupported
		{
			get { return GetCapability("green_mode") == "True"; }
		}

		/// <summary>From the driver file's capability zigbee.</summary>
		public bool ZigbeeSupported
		{
			get { return GetCapability("zigbee") == "True"; }
		}

		public string DeviceFirmwareVersion
		{
			get { return m_DeviceFirmwareVersion; }
			set { m_DeviceFirmwareVersion = value; }
		}

		public string ZigbeeFirmwareVersion
		{
			get { return m_ZigbeeFirmwareVersion; }
			set { m_ZigbeeFirmwareVersion = value; }
		}

		public VolCurveType VolumeCurveType
		{
			get { return m_VolumeCurveType; }
			set { m_VolumeCurveType = value; }
		}

		/// <summary>The audio inputs of the driver file's connections, in their order.</summary>
		public ArrayList GetInputList()
		{
			return GetInputs(ConnectionType.kSound);
		}

		public int GetInputCount()
		{
			return GetInputList().Count;
		}

		public int getInputBinding(int index)
		{
			return ((DriverConnection)GetInputList()[index]).ID;
		}

		public OutputSettings GetOutputSetting(int index)
		{
			return m_Outputs[index];
		}

		public bool GetReplicationFlag(int index)
		{
			return m_ReplicationFlags[index];
		}

		public void SetReplicationFlag(int index, bool replicate)
		{
			m_ReplicationFlags[index] = replicate;
		}

		public void ClearAllReplicationFlags()
		{
			Array.Clear(m_ReplicationFlags, 0, m_ReplicationFlags.Length);
		}

		/// <summary>
		/// Copies the settings of the output given to every output flagged in the Apply To dialog,
		/// and sends them to the amplifier.
		/// </summary>
		public void ReplicateDesignatedOutputSettings(int sourceIndex)
		{
			for (int idx = 0; idx < s_OutputCount; idx++)
			{
				if (m_ReplicationFlags[idx] && idx != sourceIndex)
				{
					m_Outputs[idx].ReplicateFrom(m_Outputs[sourceIndex]);
					SendAllDeviceSettings(m_Outputs[idx]);
				}
			}
		}

		public void SendStatusQuery()
		{
			Send(new DriverCommand("QUERY_ALL_OUTPUT_STATUS"));
		}

		public void SendInputLockState(bool locked)
		{
			DriverCommand command = new DriverCommand("SET_INPUT_LOCK_STATE");
			command.AddStaticParameter("STATE", "BOOL", locked.ToString());
			Send(command);
		}

		public void SendGreenMode(GreenModeDevState state)
		{
			DriverCommand command = new DriverCommand("SET_GREEN_MODE");
			command.AddStaticParameter("STATE", "INTEGER", ((int)state).ToString());
			Send(command);
		}

		public void SendVolumeCurveType()
		{
			DriverCommand command = new DriverCommand("SET_VOLUME_CURVE");
			command.AddStaticParameter("CURVE", "INTEGER", ((int)m_VolumeCurveType).ToString());
			Send(command);
		}

		public void SendVolumeMax(OutputSettings output)
		{
			DriverCommand command = OutputCommand("SET_MAX_VOLUME", output);
			command.AddStaticParameter("LEVEL", "INTEGER", output.MaximumVolume.ToString());
			Send(command);
		}

		public void SendEQSettings(OutputSettings output, EQSettings band)
		{
			DriverCommand command = OutputCommand("SET_EQ", output);
			command.AddStaticParameter("BAND", "INTEGER", (band.Band + 1).ToString());
			command.AddStaticParameter("FREQUENCY", "INTEGER", band.CurrentFrequencyIndex.ToString());
			command.AddStaticParameter("GAIN", "INTEGER", band.CurrentGain.ToString());
			command.AddStaticParameter("QFACTOR", "INTEGER", band.CurrentQFactorIndex.ToString());
			Send(command);
		}

		public void SendTrebleBassEQSettings(OutputSettings output, BassTreb settings)
		{
			DriverCommand command = OutputCommand("SET_SHELF_EQ", output);
			command.AddStaticParameter("SHELF", "STRING", settings.IsTreble() ? "TREBLE" : "BASS");
			command.AddStaticParameter("FREQUENCY", "INTEGER", settings.CurrentFrequencyIndex.ToString());
			command.AddStaticParameter("GAIN", "INTEGER", settings.CurrentGain.ToString());
			Send(command);
		}

		public void SendAllDeviceSettings(OutputSettings output)
		{
			SendVolumeMax(output);
			foreach (EQSettings band in output.EQ)
			{
				SendEQSettings(output, band);
			}
			SendTrebleBassEQSettings(output, output.OutputBassSettings);
			SendTrebleBassEQSettings(output, output.OutputTrebleSettings);
		}

		/// <summary>The amplifier answers with input_gain (see OnDataFromDriver).</summary>
		public void GetInputGainLevel(int inputBinding)
		{
			DriverCommand command = new DriverCommand("GET_INPUTGAIN_LEVEL");
			command.AddStaticParameter("INPUT", "INTEGER", inputBinding.ToString());
			Send(command);
		}

		public void SetInputGainLevel(int inputBinding, int level)
		{
			DriverCommand command = new DriverCommand("SET_INPUTGAIN_LEVEL");
			command.AddStaticParameter("INPUT", "INTEGER", inputBinding.ToString());
			command.AddStaticParameter("LEVEL", "INTEGER", level.ToString());
			Send(command);
		}

		/// <summary>
		/// The amplifier's status: inputs_locked_state, green_mode_state, volume_curve_type,
		/// firmware_version, aux_firmware_version and input_gain (&lt;input/&gt;&lt;level/&gt;).
		/// </summary>
		public override void OnDataFromDriver(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			XmlNode node = doc.SelectSingleNode("//inputs_locked_state");
			if (node != null)
			{
				m_InputsLocked = Boolean.Parse(node.InnerText);
				Changed(Property.INPUT_LOCKED_STATE, m_InputsLocked);
			}
			node = doc.SelectSingleNode("//green_mode_state");
			if (node != null)
			{
				m_GreenModeStatus = (GreenModeDevState)int.Parse(node.InnerText);
				Changed(Property.GREEN_MODE_ENABLED, m_GreenModeStatus);
			}
			node = doc.SelectSingleNode("//volume_curve_type");
			if (node != null)
			{
				m_VolumeCurveType = (VolCurveType)int.Parse(node.InnerText);
				Changed(Property.VOLUME_CURVE_TYPE, m_VolumeCurveType);
			}
			node = doc.SelectSingleNode("//firmware_version");
			if (node != null)
			{
				m_DeviceFirmwareVersion = node.InnerText;
				Changed(Property.FIRMWARE_VERSION, m_DeviceFirmwareVersion);
			}
			node = doc.SelectSingleNode("//aux_firmware_version");
			if (node != null)
			{
				m_ZigbeeFirmwareVersion = node.InnerText;
				Changed(Property.FIRMWARE_VERSION, m_ZigbeeFirmwareVersion);
			}
			node = doc.SelectSingleNode("//input_gain");
			if (node != null)
			{
				// The page takes the input's binding and its gain.
				Changed(Property.INPUT_GAIN, new int[] { int.Parse(node["input"].InnerText), int.Parse(node["level"].InnerText) });
			}
		}

		private void Changed(Property prop, object val)
		{
			if (OnPropertyChanged != null)
			{
				OnPropertyChanged(prop, true, val);
			}
		}

		private static DriverCommand OutputCommand(string name, OutputSettings output)
		{
			DriverCommand command = new DriverCommand(name);
			command.AddStaticParameter("OUTPUT", "INTEGER", (output.Index + 1).ToString());
			return command;
		}

		private void Send(DriverCommand command)
		{
			DataToDriver(command.Data);
		}
	}
}
