// The settings the amplifier keeps for one output.
namespace amp3_ip_quasario
{
	public class OutputSettings
	{
		public const int s_EQBandCount = 5;
		public const int s_MaximumVolumeDefault = 100;

		private readonly int m_Index;
		private readonly EQSettings[] m_EQSettings = new EQSettings[s_EQBandCount];
		private readonly BassSettings m_Bass = new BassSettings();
		private readonly TrebleSettings m_Treble = new TrebleSettings();

		public OutputSettings(int index)
		{
			m_Index = index;
			for (int band = 0; band < s_EQBandCount; band++)
			{
				m_EQSettings[band] = new EQSettings(band);
			}
			MaximumVolume = s_MaximumVolumeDefault;
		}

		/// <summary>Zero-based; the device numbers its outputs from 1.</summary>
		public int Index
		{
			get { return m_Index; }
		}

		public int MaximumVolume { get; set; }

		public EQSettings[] EQ
		{
			get { return m_EQSettings; }
		}

		public BassTreb OutputBassSettings
		{
			get { return m_Bass; }
		}

		public BassTreb OutputTrebleSettings
		{
			get { return m_Treble; }
		}

		public void SetAllToDefaults()
		{
			MaximumVolume = s_MaximumVolumeDefault;
			foreach (EQSettings band in m_EQSettings)
			{
				band.SetToDefaultSettings();
			}
			m_Bass.SetToDefaultSettings();
			m_Treble.SetToDefaultSettings();
		}

		public void ReplicateFrom(OutputSettings SourceSettings)
		{
			MaximumVolume = SourceSettings.MaximumVolume;
			for (int band = 0; band < s_EQBandCount; band++)
			{
				m_EQSettings[band].ReplicateFrom(SourceSettings.m_EQSettings[band]);
			}
			m_Bass.ReplicateFrom(SourceSettings.m_Bass);
			m_Treble.ReplicateFrom(SourceSettings.m_Treble);
		}

		public override string ToString()
		{
			return "Output " + (m_Index + 1);
		}
	}
}
