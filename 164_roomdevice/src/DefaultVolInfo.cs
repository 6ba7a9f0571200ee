/*
 * Holds default audio and video volume settings and a mute-when-paused flag; construction leaves
 * them off or zero.
 */
namespace roomdevice
{
	public class DefaultVolInfo
	{
		public bool UseDefaultVols;
		public int DefaultAudioVolume;
		public int DefaultVideoVolume;
		public bool MuteWhenPaused;

		/// <summary>
		/// Constructs a new DefaultVolInfo object
		/// </summary>
		public DefaultVolInfo()
		{
			UseDefaultVols = false;
			DefaultAudioVolume = 0;
			DefaultVideoVolume = 0;
			MuteWhenPaused = false;
		}
	}
}
