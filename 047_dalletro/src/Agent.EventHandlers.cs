/*
 * Reacts to system and driver notifications. An item change drops the cached possible rooms so
 * that GetPossibleGroupRoomsDict reloads them. Session changes and removals go to the view and are
 * logged, and data from the driver is forwarded to the view. The view control is created lazily in
 * CreateControl, so each handler checks it for null first.
 */
using System;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Client;
using Quasario.Designer.Interfaces;

namespace dalletro
{
    public partial class Agent : AgentBase
    {
        /// <summary>
        /// This function is called when an item in Composer is changed, added or removed.
        /// </summary>
        private void HandleItemChanged(SystemItem item)
        {
			lock(m_possibleRooms)
			{
				m_possibleRooms.Clear();
			}
			
			if (m_viewCtrl != null)
			{
				m_viewCtrl.HandleItemsChanged();
			}
        }

        public void LogSessionEvent(string title, int session, string xml)
        {
            // Example: the title "OnMediaSessionChanged" with session 5 gives "<!--
            // OnMediaSessionChanged  sessionId: 5 -->", followed by a newline and the xml.
            string text = string.Format( "<!-- {0}  sessionId: {1} -->", title, session);
			text += System.Environment.NewLine;
			text += xml;
			
            if (m_viewCtrl != null)
                m_viewCtrl.LogEvent(text);
        }

        private void HandleMediaSessionChanged(int session, string xml)
        {
			if( m_viewCtrl != null)
				m_viewCtrl.HandleMediaSessionChanged(session);
            LogSessionEvent("OnMediaSessionChanged", session, xml);
        }

        private void HandleMediaSessionRemoved(int session, string xml)
        {
			if( m_viewCtrl != null)
				m_viewCtrl.HandleMediaSessionRemoved(session);
            LogSessionEvent("OnMediaSessionRemoved", session, xml);
        }
		
        public override void OnDataFromDriver(string xml)
        {
			if (m_viewCtrl != null)
			{
				m_viewCtrl.HandleOnDataToUI(xml);
			}
		}
    }
}
