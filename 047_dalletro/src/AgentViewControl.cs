/*
 * Hosts one agent's pages (properties, groups, debug, sessions) in a single control. Each page is
 * created on its first activation, sized to fill the control, added hidden, and then shown while
 * the other pages are hidden. Handlers that may be called off the UI thread re-post themselves
 * with BeginInvoke. They then forward to a page only if that page already exists.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dalletro
{
    public class AgentViewControl : UserControl
    {
        Agent m_agent;
        PropertiesControl m_properties;
        DebugControl m_debug;
        GroupsControl m_groups;
        SessionsViewControl m_sessions;

        #region IDE-generated code
        /// <summary>
        /// Leaves m_agent unset, so any page activated afterwards is constructed with a null agent.
        /// </summary>
        public AgentViewControl()
        {
            InitializeComponent();
        }
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "AgentViewControl";
            this.Size = new System.Drawing.Size(1306, 978);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Calls LoadAgentInfo once, before any Activate method can create a page for this agent.
        /// </summary>
        public AgentViewControl(Agent agent)
        {
            InitializeComponent();
            this.m_agent = agent;
            this.m_agent.LoadAgentInfo();
        }

        /// <summary>
        /// The first call builds and registers the page; later calls reuse the same instance, so
        /// its state survives switching between pages.
        /// </summary>
        public void ActivateProperties()
        {
            if (m_properties == null)
            {
                m_properties = new PropertiesControl(m_agent);
                InitPage(m_properties);
            }
            ActivatePage(m_properties);
        }

        public void ActivateGroups()
        {
            if (m_groups == null)
            {
                m_groups = new GroupsControl(m_agent);
                InitPage(m_groups);
            }
            ActivatePage(m_groups);
        }

        public void ActivateDebug()
        {
            if (m_debug == null)
            {
                m_debug = new DebugControl(m_agent);
                InitPage(m_debug);
            }
            ActivatePage(m_debug);
        }

        public void ActivateSessions()
        {
            if (m_sessions == null)
            {
                m_sessions = new SessionsViewControl(m_agent);
                InitPage(m_sessions);
            }
            ActivatePage(m_sessions);
        }

        /// <summary>
        /// The page is anchored on all four sides at the control's current size, so it keeps
        /// filling the control on resize. It stays hidden until ActivatePage shows it.
        /// </summary>
        public void InitPage(UserControl page)
        {
            page.Location = new Point(0, 0);
            page.Size = Size;
            page.BorderStyle = BorderStyle.None;
            page.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            page.Visible = false;
            page.Size = Size;
            Controls.Add(page);
        }

        /// <summary>
        /// For example, after ActivateDebug then ActivateGroups, the debug page remains in Controls
        /// but hidden, and the groups page is visible and in front.
        /// </summary>
        void ActivatePage(UserControl page)
        {
            foreach (UserControl control in Controls)
            {
                if (control != page)
                {
                    control.Visible = false;
                }
            }
            page.Visible = true;
            page.BringToFront();
        }

        /// <summary>
        /// ActivateGroups runs first so m_groups is non-null before delegating.
        /// </summary>
        public MediaGroup CreateGroup()
        {
            ActivateGroups();
            return m_groups.CreateGroup();
        }

        public void ShowGroup(MediaGroup group)
        {
            ActivateGroups();
            m_groups.ShowGroup(group);
        }

        /// <summary>
        /// Unlike the handlers below, this does not switch threads, and does nothing if the groups
        /// page was never opened.
        /// </summary>
        public void HandleItemsChanged()
        {
            if (m_groups != null)
            {
                m_groups.HandleItemsChanged();
            }
        }

        /// <summary>
        /// Off the UI thread, this posts the same call asynchronously and returns, and the
        /// re-posted call runs with InvokeRequired false. XML that arrives before the debug page
        /// exists is not logged.
        /// </summary>
        public void HandleOnDataToUI(string xml)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { HandleOnDataToUI(xml); }));
                return;
            }
            if (m_debug != null)
            {
                m_debug.LogXml(xml);
            }
        }

        /// <summary>
        /// The session number is ignored, and any change refreshes the whole audio session list.
        /// </summary>
        public void HandleMediaSessionChanged(int session)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { HandleMediaSessionChanged(session); }));
                return;
            }
            if (m_sessions != null)
            {
                m_sessions.RefreshAudioSessions();
            }
        }

        /// <summary>
        /// A removal triggers the same full refresh as a change.
        /// </summary>
        public void HandleMediaSessionRemoved(int session)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { HandleMediaSessionRemoved(session); }));
                return;
            }
            if (m_sessions != null)
            {
                m_sessions.RefreshAudioSessions();
            }
        }

        /// <summary>
        /// Posts to the UI thread like HandleOnDataToUI, and messages are dropped until the debug
        /// page has been opened.
        /// </summary>
        public void LogEvent(string msg)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { LogEvent(msg); }));
                return;
            }
            if (m_debug != null)
            {
                m_debug.LogEvent(msg);
            }
        }
    }
}
