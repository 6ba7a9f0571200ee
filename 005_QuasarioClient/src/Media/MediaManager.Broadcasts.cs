// The change of one broadcast channel, which the media view's channel editor (EditBroadcastForm in
// 126_QuasarioDesignerMedia) stores.
namespace Quasario.Client
{
	public partial class MediaManager
	{
		/// <summary>
		/// Stores a channel's fields; raises BeginMediaModified with it first. A channel not yet
		/// added is added.
		/// </summary>
		public void EditBroadcastMedia(int deviceId, BroadcastInfo info)
		{
			if (info.ID == 0)
			{
				BulkAddBroadcastMedia(deviceId, new System.Collections.ArrayList { info });
				return;
			}
			m_system.OnBeginMediaModified(deviceId, info);
			ModifyItem(info.ID, info.Name, info.ToXml(true), -1);
		}
	}
}
