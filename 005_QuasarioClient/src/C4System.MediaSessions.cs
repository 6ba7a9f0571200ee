// The Director's media session events.
using System.Xml;

namespace Quasario.Client
{
	public delegate void MediaSessionChangedHandler(int sessionId, string xml);
	public delegate void MediaSessionRemovedHandler(int sessionId, string xml);
	public delegate void MediaSessionMediaInfoChangedHandler(int sessionId, string mediaInfo);
	public delegate void MediaSessionVolumeLevelChangedHandler(int sessionId, int volLevel);
	public delegate void MediaSessionDiscreteMuteChangedHandler(int sessionId, bool hasMute);
	public delegate void MediaSessionMuteStateChangedHandler(int sessionId, bool muted);
	public delegate void MediaSessionDiscreteVolumeChangedHandler(int sessionId, bool hasVolume);
	public delegate void MediaSessionVolumeSliderStateChangedHandler(int sessionId, string state);
	public delegate void MediaSessionSliderTargetVolumeReachedHandler(int sessionId, int volLevel);

	/// <summary>
	/// The Director's media session manager tells of its sessions with events named as these,
	/// carrying &lt;sessionid/&gt; and &lt;value/&gt; (PROTOCOL.md). They are raised on the UI
	/// thread when there is one.
	/// </summary>
	public partial class C4System
	{
		public event MediaSessionChangedHandler MediaSessionChanged;
		public event MediaSessionRemovedHandler MediaSessionRemoved;
		public event MediaSessionMediaInfoChangedHandler MediaSessionMediaInfoChanged;
		public event MediaSessionVolumeLevelChangedHandler MediaSessionVolumeLevelChanged;
		public event MediaSessionDiscreteMuteChangedHandler MediaSessionDiscreteMuteChanged;
		public event MediaSessionMuteStateChangedHandler MediaSessionMuteStateChanged;
		public event MediaSessionDiscreteVolumeChangedHandler MediaSessionDiscreteVolumeChanged;
		public event MediaSessionVolumeSliderStateChangedHandler MediaSessionVolumeSliderStateChanged;
		public event MediaSessionSliderTargetVolumeReachedHandler MediaSessionSliderTargetVolumeReached;

		private void OnMediaSessionEvent(XmlElement message)
		{
			XmlElement idElement = message["sessionid"];
			if (idElement == null)
			{
				return;
			}
			int id = XmlConvert.ToInt(idElement);
			XmlElement valueElement = message["value"];
			string xml = valueElement == null ? "" : valueElement.InnerXml;
			string text = valueElement == null ? "" : valueElement.InnerText.Trim();
			bool boolValue = text == "1" || text.ToLowerInvariant() == "true";
			int level;
			int.TryParse(text, out level);
			switch (message.GetAttribute("name"))
			{
				case "MediaSessionChanged":
					Raise(delegate() { if (MediaSessionChanged != null) MediaSessionChanged(id, xml); });
					break;
				case "MediaSessionRemoved":
					Raise(delegate() { if (MediaSessionRemoved != null) MediaSessionRemoved(id, xml); });
					break;
				case "MediaSessionMediaInfoChanged":
					Raise(delegate() { if (MediaSessionMediaInfoChanged != null) MediaSessionMediaInfoChanged(id, xml); });
					break;
				case "MediaSessionVolumeLevelChanged":
					Raise(delegate() { if (MediaSessionVolumeLevelChanged != null) MediaSessionVolumeLevelChanged(id, level); });
					break;
				case "MediaSessionDiscreteMuteChanged":
					Raise(delegate() { if (MediaSessionDiscreteMuteChanged != null) MediaSessionDiscreteMuteChanged(id, boolValue); });
					break;
				case "MediaSessionMuteStateChanged":
					Raise(delegate() { if (MediaSessionMuteStateChanged != null) MediaSessionMuteStateChanged(id, boolValue); });
					break;
				case "MediaSessionDiscreteVolumeChanged":
					Raise(delegate() { if (MediaSessionDiscreteVolumeChanged != null) MediaSessionDiscreteVolumeChanged(id, boolValue); });
					break;
				case "MediaSessionVolumeSliderStateChanged":
					Raise(delegate() { if (MediaSessionVolumeSliderStateChanged != null) MediaSessionVolumeSliderStateChanged(id, text); });
					break;
				case "MediaSessionSliderTargetVolumeReached":
					Raise(delegate() { if (MediaSessionSliderTargetVolumeReached != null) MediaSessionSliderTargetVolumeReached(id, level); });
					break;
			}
		}
	}
}
