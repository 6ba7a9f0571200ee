// The agents view's navigator: it lists the project's agents, loads the one selected and shows its
// pages.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Agents
{
   /// <summary>
   /// The agents view's navigator. The upper list holds one AgentItem for each agent of the
   /// project; selecting one loads the agent (ItemManager.LoadAgent) and shows its
   /// AgentNavigation page below the list and its AgentView page in the view's client panel.
   /// The list follows the project: it is built again when the system is read again and when
   /// agents are added to or removed from the project.
   /// </summary>
   public class AgentsPanel : UserControl
   {
      private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

      private System.ComponentModel.Container components = null;
      private GradientPanel m_header;
      private ListBox m_agentList;
      private Splitter m_splitter;
      private Panel m_navigationPanel;

      private SystemAgent m_shownAgent;

      public AgentsPanel()
      {
         InitializeComponent();

         C4System system = C4System.Instance;
         system.SystemChanged += new SystemChangedEventHandler(OnSystemChanged);
         system.ItemAdded += new ItemAddedEventHandler(OnItemAdded);
         system.ItemRemoved += new ItemRemovedEventHandler(OnItemRemoved);

         BuildAgentList();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            C4System system = C4System.Instance;
            system.SystemChanged -= new SystemChangedEventHandler(OnSystemChanged);
            system.ItemAdded -= new ItemAddedEventHandler(OnItemAdded);
            system.ItemRemoved -= new ItemRemovedEventHandler(OnItemRemoved);
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         m_header = new GradientPanel();
         m_agentList = new ListBox();
         m_splitter = new Splitter();
         m_navigationPanel = new Panel();
         SuspendLayout();
         // 
         // m_header
         // 
         m_header.Dock = DockStyle.Top;
         m_header.HasBottomBorder = true;
         m_header.HasTopBorder = false;
         m_header.Name = "m_header";
         m_header.PanelType = GradientPanelType.HorizontalListHeader;
         m_header.Size = new System.Drawing.Size(240, 23);
         m_header.Text = "Agents";
         // 
         // m_agentList
         // 
         m_agentList.BorderStyle = BorderStyle.None;
         m_agentList.Dock = DockStyle.Top;
         m_agentList.IntegralHeight = false;
         m_agentList.Name = "m_agentList";
         m_agentList.Size = new System.Drawing.Size(240, 160);
         m_agentList.Sorted = true;
         m_agentList.TabIndex = 0;
         m_agentList.SelectedIndexChanged += new EventHandler(OnSelectedAgentChanged);
         // 
         // m_splitter
         // 
         m_splitter.Dock = DockStyle.Top;
         m_splitter.Name = "m_splitter";
         m_splitter.Size = new System.Drawing.Size(240, 4);
         // 
         // m_navigationPanel
         // 
         m_navigationPanel.Dock = DockStyle.Fill;
         m_navigationPanel.Name = "m_navigationPanel";
         m_navigationPanel.TabIndex = 1;
         // 
         // AgentsPanel
         // 
         Controls.Add(m_navigationPanel);
         Controls.Add(m_splitter);
         Controls.Add(m_agentList);
         Controls.Add(m_header);
         Name = "AgentsPanel";
         Size = new System.Drawing.Size(240, 480);
         ResumeLayout(false);
      }

      /// <summary>
      /// Selects the agent's entry, which loads the agent and shows its pages; false when the
      /// agent is not listed.
      /// </summary>
      public bool SelectAgent(SystemAgent agent)
      {
         foreach (AgentItem item in m_agentList.Items)
         {
            if (item.Item == agent)
            {
               m_agentList.SelectedItem = item;
               return true;
            }
         }
         return false;
      }

      /// <summary>
      /// Lists the project's agents again, keeping the selected one when it is still there.
      /// </summary>
      private void BuildAgentList()
      {
         SystemAgent selected = m_shownAgent;
         m_agentList.BeginUpdate();
         try
         {
            m_agentList.Items.Clear();
            ItemManager itemManager = C4System.Instance.ItemManager;
            if (itemManager != null)
            {
               foreach (SystemAgent agent in itemManager.Agents)
               {
                  m_agentList.Items.Add(new AgentItem(agent.Name, agent));
               }
            }
         }
         finally
         {
            m_agentList.EndUpdate();
         }

         // The pages of an agent no longer in the project are closed.
         if (selected != null && !SelectAgent(selected))
         {
            ShowAgent(null);
         }
      }

      private void OnSelectedAgentChanged(object sender, EventArgs e)
      {
         AgentItem item = m_agentList.SelectedItem as AgentItem;
         SystemAgent agent = item != null ? item.Item as SystemAgent : null;
         if (agent != m_shownAgent)
         {
            ShowAgent(agent);
         }
      }

      /// <summary>
      /// Loads the agent and shows its navigation page here and its view page in the client
      /// panel; with null, empties both. An agent that cannot be loaded shows an error notice.
      /// </summary>
      private void ShowAgent(SystemAgent agent)
      {
         Cursor current = Cursor.Current;
         Cursor.Current = Cursors.WaitCursor;
         try
         {
            m_shownAgent = agent;
            ClearControls(m_navigationPanel);
            AgentsView view = AgentsView.Instance;
            if (view != null)
            {
               ClearControls(view.ClientControl);
            }

            Control navigation = null;
            Control page = null;
            if (agent != null)
            {
               if (C4System.Instance.ItemManager.LoadAgent(agent))
               {
                  navigation = CreatePage(agent, DriverControlType.AgentNavigation);
                  page = CreatePage(agent, DriverControlType.AgentView);
               }
               else
               {
                  page = new ErrorControl(agent.Name);
               }
            }

            if (navigation != null)
            {
               navigation.Dock = DockStyle.Fill;
               m_navigationPanel.Controls.Add(navigation);
            }
            if (view != null)
            {
               view.SetView(page, agent != null ? agent.Name : string.Empty);
            }
         }
         finally
         {
            Cursor.Current = current;
         }
      }

      /// <summary>
      /// The agent's page of that type; null when it has none, an error notice when making it
      /// fails.
      /// </summary>
      private static Control CreatePage(SystemAgent agent, DriverControlType type)
      {
         if (!agent.HasControl(type))
         {
            return null;
         }
         try
         {
            return agent.CreateControl(type);
         }
         catch (Exception e)
         {
            log.Error(string.Format("The {0} page of agent {1} could not be made", type, agent.Name), e);
            return new ErrorControl(String.Format("{0} {1}", agent.Name, type == DriverControlType.AgentNavigation ? "navigator" : "view"));
         }
      }

      private static void ClearControls(Control parent)
      {
         if (parent == null)
         {
            return;
         }
         while (parent.Controls.Count > 0)
         {
            Control child = parent.Controls[0];
            parent.Controls.RemoveAt(0);
            child.Dispose();
         }
      }

      /// <summary>
      /// Client events may come from the connection's thread when no UI context was captured.
      /// </summary>
      private void RunOnUi(MethodInvoker action)
      {
         if (IsDisposed)
         {
            return;
         }
         if (InvokeRequired)
         {
            BeginInvoke(action);
         }
         else
         {
            action();
         }
      }

      /// <summary>
      /// After reading the system again the agents are new objects: the pages shown are closed.
      /// </summary>
      private void OnSystemChanged()
      {
         RunOnUi(delegate
         {
            if (m_shownAgent != null)
            {
               ShowAgent(null);
            }
            BuildAgentList();
         });
      }

      private void OnItemAdded(SystemItem item)
      {
         if (item is SystemAgent)
         {
            RunOnUi(BuildAgentList);
         }
      }

      private void OnItemRemoved(SystemItem item)
      {
         if (item is SystemAgent)
         {
            RunOnUi(BuildAgentList);
         }
      }
   }
}
