// One parametric EQ band of an output.
namespace amp3_ip_quasario
{
	/// <summary>
	/// Frequency index, gain and quality factor index of one parametric band. The frequency list
	/// is shared with the bass and treble bands (BassTreb), which use parts of it.
	/// </summary>
	public class EQSettings
	{
		public static readonly string[] s_FrequenyList = {
			"20 Hz", "25 Hz", "31.5 Hz", "40 Hz", "50 Hz", "63 Hz", "80 Hz", "100 Hz", "125 Hz", "160 Hz",
			"200 Hz", "250 Hz", "315 Hz", "400 Hz", "500 Hz", "630 Hz", "800 Hz", "1 kHz", "1.25 kHz", "1.6 kHz",
			"2 kHz", "2.5 kHz", "3.15 kHz", "4 kHz", "5 kHz", "6.3 kHz", "8 kHz", "10 kHz", "12.5 kHz", "16 kHz",
			"20 kHz" };
		public static readonly string[] s_QFactorList = {
			"0.5", "0.6", "0.7", "0.8", "0.9", "1.0", "1.2", "1.4", "1.7", "2.0", "2.5", "3.0", "4.0", "5.0" };
		/// <summary>The five bands start at 63 Hz, 250 Hz, 1 kHz, 4 kHz and 16 kHz.</summary>
		private static readonly int[] s_BandFrequencyDefaults = { 5, 11, 17, 23, 29 };
		public const int s_QFactorDefault = 9;

		private readonly int m_Band;

		public EQSettings(int band)
		{
			m_Band = band;
			SetToDefaultSettings();
		}

		public int Band
		{
			get { return m_Band; }
		}

		public int CurrentFrequencyIndex { get; set; }

		public int CurrentGain { get; set; }

		public int CurrentQFactorIndex { get; set; }

		public void SetToDefaultSettings()
		{
			CurrentFrequencyIndex = s_BandFrequencyDefaults[m_Band];
			CurrentGain = BassTreb.s_GainDefault;
			CurrentQFactorIndex = s_QFactorDefault;
		}

		public void ReplicateFrom(EQSettings SourceSettings)
		{
			CurrentFrequencyIndex = SourceSettings.CurrentFrequencyIndex;
			CurrentGain = SourceSettings.CurrentGain;
			CurrentQFactorIndex = SourceSettings.CurrentQFactorIndex;
		}
	}
}
