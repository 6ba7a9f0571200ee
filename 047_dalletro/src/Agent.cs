/*
 * Subscribes the agent to system events when it is constructed: all three item events go to
 * HandleItemChanged, and session change and removal events go to their own handlers. The finalizer
 * disposes the navigation control and detaches the item handlers and the session change handler.
 */
using System;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Common;

namespace dalletro
{
    public partial class Agent : AgentBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the Agent class
        /// </summary>
        public Agent()
            : base(String.Empty, "Media Sessions", "dalletro")
        {
            C4System.Instance.ItemChanged += new ItemChangedEventHandler(HandleItemChanged);
            C4System.Instance.ItemAdded += new ItemAddedEventHandler(HandleItemChanged);
            C4System.Instance.ItemRemoved += new ItemRemovedEventHandler(HandleItemChanged);

            C4System.Instance.MediaSessionChanged += new MediaSessionChangedHandler(HandleMediaSessionChanged);
            C4System.Instance.MediaSessionRemoved += new MediaSessionRemovedHandler(HandleMediaSessionRemoved);
        }

        ~Agent()
        {
            if (m_navCtrl != null)
            {
                m_navCtrl.OkToDispose = true;
                m_navCtrl.Dispose();
                m_navCtrl = null;
            }

            // Removing a newly created delegate works because delegates compare equal when they
            // wrap the same method on the same target.
            C4System.Instance.ItemChanged -= new ItemChangedEventHandler(HandleItemChanged);
            C4System.Instance.ItemAdded -= new ItemAddedEventHandler(HandleItemChanged);
            C4System.Instance.ItemRemoved -= new ItemRemovedEventHandler(HandleItemChanged);

            C4System.Instance.MediaSessionChanged -= new MediaSessionChangedHandler(HandleMediaSessionChanged);
        }

        #endregion
    }
}
