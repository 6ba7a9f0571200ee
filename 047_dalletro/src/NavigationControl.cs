/*
 * Routes tab selections to AgentViewControl and manages the list of media groups. Each tab is
 * identified by its Tag string rather than its index, and selecting a tab calls the matching
 * Activate method on AgentView, or ActivateGroups for the groups tab. ActivateGroups reloads every
 * group from the agent and reselects the group in m_activeGroupId. For that reason RefreshGroups
 * and the delete handler set that ID first and then rebuild the list. AgentView must be assigned
 * before any tab is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Quasario.Common;

namespace dalletro
{
    public partial class NavigationControl : UserControl
    {
        #region Tag Names

        /// <summary>
        /// These values must match the Tag strings the designer sets on each TabPage.
        /// </summary>
        const string tag_Groups = "1";
        const string tag_Properties = "2";
        const string tag_SessionMgr = "3";
        const string tag_Debug = "4";

        #endregion Tag Names

        #region Members

        /// <summary>
        /// Null after the parameterless constructor; ActivateGroups and the delete handler use it
        /// without a check.
        /// </summary>
        private readonly Agent m_agent = null;

        /// <summary>
        /// Replaced on every ActivateGroups call with whatever the agent returns; the list box
        /// holds these same MediaGroup objects.
        /// </summary>
        Dictionary<int, MediaGroup> m_mediaGroups;
        /// <summary>
        /// ID of the group to select on the next rebuild; 0 or an ID no longer present makes
        /// ActivateGroups fall back to the first group.
        /// </summary>
        int m_activeGroupId = 0;

        #endregion Members

        #region Constructors, Initializers

        public NavigationControl()
        {
            InitializeComponent();

            this.OkToDispose = true;    // Not UI designer
        }

        public NavigationControl(Agent agent)
        {
            InitializeComponent();

            // Stays disabled until a group is selected in m_lbGroups.
            m_btnDeleteGroup.Enabled = false;

            // Remove the tab used for activating groups
            m_tabs.Controls.Remove(m_tabGroups);

            this.OkToDispose = false;   // Is UI designer
            m_agent = agent;

            // Updating the group list requested by driver can be async, so ensure this setting.
            // Else selecting and deleting a media group can result in the wrong group being deleted.
            m_lbGroups.Sorted = false;
        }

        /// <summary>
        /// When OkToDispose is false, the call returns without disposing components or calling
        /// base.Dispose, so the control and its children are left intact.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.OkToDispose)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        #endregion Constructors, Initializers

        #region Properties

        public AgentViewControl AgentView
        { get; set; }

        // We only dispose when UI designer exits, else we dispose of our controls.
        public bool OkToDispose
        { get; set; }

        #endregion Properties

        #region Management Methods

        /// <summary>
        /// Runs the handler explicitly, because setting SelectedIndex to the index already selected
        /// raises no SelectedIndexChanged.
        /// </summary>
        public void ActivateDefaultTab()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { ActivateDefaultTab(); }));
                return;
            }

            m_tabs.SelectedIndex = 0;
            m_tabs_SelectedIndexChanged(m_tabs, null);
        }

        // The INDEX for each tab is required to be sequential by the designer, 
        // so we use something else for handler identification.  Brilliant!
        private void m_tabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A tab whose Tag matches none of the constants does nothing.
            switch (m_tabs.SelectedTab.Tag as string)
            {
                case tag_Groups:
                    ActivateGroups();
                    break;

                case tag_Properties:
                    AgentView.ActivateProperties();
                    break;

                case tag_SessionMgr:
                    AgentView.ActivateSessions();
                    break;

                case tag_Debug:
                    AgentView.ActivateDebug();
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the list box from the agent under a wait cursor and restores the selection.
        /// With groups 5, 7 and 9 and m_activeGroupId 7, index 1 is selected. With m_activeGroupId
        /// 0, index 0 is selected and the active ID becomes 5. With no groups, Delete is disabled
        /// and AgentView is shown null.
        /// </summary>
        void ActivateGroups()
        {
            var cur = Cursor.Current;
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            m_mediaGroups = m_agent.GetMediaGroupsDictionary();

            m_lbGroups.BeginUpdate();
            m_lbGroups.Items.Clear();

            int indexToSelect = -1;
            // Items are added in the dictionary's enumeration order, so list index and group stay
            // paired only because sorting is turned off in the constructor.
            foreach (MediaGroup mg in m_mediaGroups.Values)
            {
                int idx = m_lbGroups.Items.Add(mg);
                if (mg.ID == m_activeGroupId)
                {
                    indexToSelect = idx;
                }
            }

            // First group if nothing else to select
            if (indexToSelect <= 0 && m_lbGroups.Items.Count > 0)
            {
                indexToSelect = 0;
                m_activeGroupId = (m_lbGroups.Items[indexToSelect] as MediaGroup).ID;
            }

            if (indexToSelect >= 0)
            {
                // This raises m_lbGroups_SelectedIndexChanged, which enables Delete and shows the
                // group in AgentView.
                m_lbGroups.SelectedIndex = indexToSelect;
            }
            else
            {
                m_btnDeleteGroup.Enabled = false;
                AgentView.ShowGroup(null);
            }

            m_lbGroups.EndUpdate();

            Cursor.Current = cur;
        }

        /// <summary>
        /// Reloads the list and selects activeGroupId; an ID missing from the new list falls back
        /// to the first group.
        /// </summary>
        public void RefreshGroups(int activeGroupId)
        {
            m_activeGroupId = activeGroupId;
            ActivateGroups();
        }

        #endregion Management Methods

        #region Action Event Handlers

        private void m_btnNewGroup_Click(object sender, EventArgs e)
        {
            AgentView.CreateGroup();
        }

        /// <summary>
        /// A null selection, such as during Items.Clear, is ignored, so the Delete button and the
        /// view keep their state until ActivateGroups settles the selection.
        /// </summary>
        private void m_lbGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            MediaGroup mg = m_lbGroups.SelectedItem as MediaGroup;

            if (mg != null)
            {
                m_btnDeleteGroup.Enabled = true;
                AgentView.ShowGroup(mg);
            }
        }

        private void m_btnDeleteGroup_Click(object sender, EventArgs e)
        {
            if (m_lbGroups.SelectedItem != null)
            {
                int indexToSelect = m_lbGroups.SelectedIndex;
                string errMessage;
                m_agent.DeleteGroup((m_lbGroups.SelectedItem as MediaGroup).ID, out errMessage);

                // After ActivateGroups(), will show item at next lower index (or zero)
                if (--indexToSelect < 0)
                {
                    indexToSelect = 0;
                }

                // The list still contains the deleted group at this point. Deleting index 2 picks
                // the ID at index 1. Deleting index 0 picks the deleted group's own ID, which is
                // absent after the rebuild, so the first remaining group is selected.
                if (indexToSelect < m_lbGroups.Items.Count)
                {
                    m_activeGroupId = (m_lbGroups.Items[indexToSelect] as MediaGroup).ID;
                }
                else
                {
                    m_activeGroupId = 0;
                }

                ActivateGroups();
            }
        }

        #endregion Action Event Handlers
    }
}
