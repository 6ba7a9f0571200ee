/*
 * Shows an ON event and an OFF event for each scene and reports the selected one through
 * EventItemChanged as an id and a description. Row ids follow Agent.GetEvents: the scene id for ON
 * and the id plus OffSceneEventOffsetFromOnScene for OFF. The list is rebuilt on Load and on every
 * SceneListChanged from the agent, and the first row is selected afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace obvevel
{
  public class EventsControl : UserControl, IEventControl
  {
    #region Fields
    private readonly Agent m_agent;
    private ListView m_list;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.ComponentModel.Container components = null;
    #endregion

    #region Events
    public event EventItemChangedEventHandler EventItemChanged;
    #endregion

    #region Constructor(s)
    public EventsControl(Agent agent)
    {
      // Double buffering with full user paint reduces flicker when the panel resizes and redraws.
      SetStyle(ControlStyles.ResizeRedraw, true);
      SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

      InitializeComponent();

      m_agent = agent;
      m_agent.SceneListChanged += new SceneListChangedHandler(OnSceneListChanged);
    }
    #endregion

    #region Window/Xml Funcs
    protected override void Dispose( bool disposing )
    {
      if (disposing)
      {
        m_agent.SceneListChanged -= new SceneListChangedHandler(OnSceneListChanged);

        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    #endregion

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_list = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.SuspendLayout();
      // 
      // List
      // 
      this.m_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
      this.m_list.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_list.FullRowSelect = true;
      this.m_list.HideSelection = false;
      this.m_list.Location = new System.Drawing.Point(0, 0);
      this.m_list.MultiSelect = false;
      this.m_list.Name = "m_list";
      this.m_list.Size = new System.Drawing.Size(248, 296);
      this.m_list.TabIndex = 2;
      this.m_list.View = System.Windows.Forms.View.Details;
      this.m_list.SelectedIndexChanged += new System.EventHandler(this.m_list_SelectedIndexChanged);
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "Lighting Scenes";
      this.columnHeader1.Width = 245;
      // 
      // EventsControl
      // 
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.m_list);
      this.Name = "EventsControl";
      this.Size = new System.Drawing.Size(248, 296);
      this.DockChanged += new System.EventHandler(this.EventsControl_DockChanged);
      this.Load += new System.EventHandler(this.EventsControl_Load);
      this.ResumeLayout(false);

    }
    #endregion

    #region Control.Load
    public void EventsControl_Load(object sender, EventArgs e)
    {
      OnSceneListChanged();
    }
    #endregion

    #region Events Data
    /// <summary>
    /// The Tag holds the event id as a boxed int, which the selection handler reads back with
    /// Convert.ToInt32.
    /// </summary>
    private void AddItem(int id, string name)
    {
      ListViewItem item = new ListViewItem(name);
      item.Tag = id;
      m_list.Items.Add(item);
    }
    #endregion

    #region Delegates
    public delegate void formclose();
    #endregion

    #region Event Handlers
    private void OnSceneListChanged()
    {
      m_list.Items.Clear();

      List<LightingScene> sceneList = m_agent.GetSceneList();
      foreach (LightingScene scene in sceneList)
      {
        AddItem(scene.SceneId, scene.Name + " - ON");
        // Scene 7's OFF row gets id 7 + 0x10000000, matching the OFF event that Agent.GetEvents
        // publishes.
        AddItem(scene.SceneId + Agent.OffSceneEventOffsetFromOnScene, scene.Name + " - OFF");
      }
      // Selecting the first row raises SelectedIndexChanged, so a listener gets an event as soon
      // as the list reloads.
      if (m_list.Items.Count > 0)
      {
        m_list.Items[0].Selected = true;
      }
    }
    #endregion

    #region Control Handlers
    private void m_list_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (this.EventItemChanged != null)
      {
        foreach (ListViewItem item in m_list.SelectedItems)
        {
          // MultiSelect is off, so this reports at most one item. The text matches GetEvents'
          // description, since the row text is the name plus " - ON" or " - OFF".
          EventItemChanged(Convert.ToInt32(item.Tag), "When lighting scene '" + item.Text + "' executes");
        }
      }
    }
    #endregion

    private void EventsControl_DockChanged(object sender, EventArgs e)
    {
      if (this.Dock != DockStyle.Fill)
      {
        this.Dock = DockStyle.Fill;
      }
    }
  }
}
