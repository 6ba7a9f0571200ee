/*
 * Lists every scene twice, as an ON row and an OFF row, in a single-select list. Selecting a row
 * reports an execute-scene command for it through CodeItemChanged. The list is filled on Load and
 * rebuilt each time the agent raises SceneListChanged; the constructor subscribes to that event
 * and Dispose unsubscribes. Each row's Tag holds a LightSceneInfo, which CommandChanged turns into
 * an EXECUTE_SCENE or EXECUTE_OFF_SCENE command through the agent's builders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver.Collections;

namespace obvevel
{
  public class CommandsControl : UserControl, ICodeItemControl
  {
    #region Fields
    private System.ComponentModel.Container components = null;
    private ListView m_list;
    private ColumnHeader columnHeader1;
    /// <summary>
    /// Source of scene data and command builders; held for the control's lifetime so Dispose can
    /// detach from its event.
    /// </summary>
    private readonly Agent m_agent;
    #endregion

    #region Events
    public event CodeItemChangedEventHandler CodeItemChanged;
    #endregion

    #region Constructor(s)
    private void InitializeComponent()
    {
      this.m_list = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.SuspendLayout();
      this.m_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
      this.m_list.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_list.FullRowSelect = true;
      this.m_list.HideSelection = false;
      this.m_list.Location = new System.Drawing.Point(0, 0);
      this.m_list.MultiSelect = false;
      this.m_list.Name = "m_list";
      this.m_list.Size = new System.Drawing.Size(384, 184);
      this.m_list.TabIndex = 2;
      this.m_list.View = System.Windows.Forms.View.Details;
      this.m_list.SelectedIndexChanged += new System.EventHandler(this.m_list_SelectedIndexChanged);
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "Lighting Scenes";
      this.columnHeader1.Width = 256;
      // 
      // CommandsControl
      // 
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.m_list);
      this.Name = "CommandsControl";
      this.Size = new System.Drawing.Size(384, 184);
      this.DockChanged += new System.EventHandler(this.CommandsControl_DockChanged);
      this.Load += new System.EventHandler(this.CommandsControl_Load);
      this.ResumeLayout(false);

    }

    public CommandsControl(Agent agent)
    {
      InitializeComponent();

      m_agent = agent;
      m_agent.SceneListChanged += new SceneListChangedHandler(OnSceneListChanged);
    }
    #endregion

    #region Window/Xml Funcs
    protected override void Dispose(bool disposing)
    {
      m_agent.SceneListChanged -= new SceneListChangedHandler(OnSceneListChanged);
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Event Handlers
    /// <summary>
    /// Both ON and OFF commands carry the plain scene id as OwnerId, unlike EventsControl, which
    /// offsets OFF ids. The reported caption uses the row text, so it ends in " - ON" or " - OFF".
    /// </summary>
    private void CommandChanged(LightSceneInfo sceneInfo)
    {
      DriverCommand com;
      if (sceneInfo.m_action == LightSceneInfo.SceneAction.ON)
      {
        com = m_agent.MakeExecuteScene(sceneInfo.m_sceneId);
      }
      else
      {
        com = m_agent.MakeExecuteOffScene(sceneInfo.m_sceneId);
      }
      com.OwnerId = sceneInfo.m_sceneId;
      com.OwnerType = "agent";
      if (this.CodeItemChanged != null)
      {
        this.CodeItemChanged(CodeItemType.Action, string.Format("Execute scene '{0}'", sceneInfo.m_text), com.Data);
      }
    }
    #endregion

    #region Control.Load
    public void CommandsControl_Load(object sender, EventArgs e)
    {
      OnSceneListChanged();
    }
    #endregion

    #region Other Funcs
    private void AddItem(int id, string text, LightSceneInfo.SceneAction action)
    {
      ListViewItem item = new ListViewItem(text);
      LightSceneInfo info = new LightSceneInfo(id, action, text);
      item.Tag = info;
      m_list.Items.Add(item);
    }

    /// <summary>
    /// Clears before fetching, so a failed fetch leaves the list empty. Each scene adds two rows,
    /// so three scenes give six rows.
    /// </summary>
    private void OnSceneListChanged()
    {
      m_list.Items.Clear();

      List<LightingScene> sceneList = m_agent.GetSceneList();
      foreach (LightingScene scene in sceneList)
      {
        AddItem(scene.SceneId, scene.Name + " - ON", LightSceneInfo.SceneAction.ON);
        AddItem(scene.SceneId, scene.Name + " - OFF", LightSceneInfo.SceneAction.OFF);
      }
    }

    /// <summary>
    /// Returns null when nothing is selected, which also happens when SelectedIndexChanged fires
    /// for a deselection.
    /// </summary>
    private LightSceneInfo GetSelectedItem()
    {
      if (m_list.SelectedItems.Count == 0)
      {
        return null;
      }
      LightSceneInfo info = (LightSceneInfo)m_list.SelectedItems[0].Tag;
      return info;
    }
    #endregion

    #region Control Handlers
    private void m_list_SelectedIndexChanged(object sender, EventArgs e)
    {
      LightSceneInfo info = GetSelectedItem();
      if (info != null)
      {
        CommandChanged(info);
      }
    }
    #endregion

    /// <summary>
    /// Forces Fill docking back whenever a host changes it.
    /// </summary>
    private void CommandsControl_DockChanged(object sender, EventArgs e)
    {
      if (this.Dock != DockStyle.Fill)
      {
        this.Dock = DockStyle.Fill;
      }
    }
  }
}
