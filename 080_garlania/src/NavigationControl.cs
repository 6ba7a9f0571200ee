/*
 * A room picker: a list headed by an "All Rooms" entry followed by the system's rooms, each with
 * its small image. Selecting an entry reports a room ID to the agent. On load it subscribes to the
 * system's item added, removed and changed events and posts the list build to run later. Each
 * handler moves itself onto the UI thread and updates only the entries tagged with a matching
 * Room. Dispose removes those subscriptions. Clicking a column toggles the sort order.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Designer.Controls;
using Quasario.Client;
using ItemChangedEventHandler = Quasario.Client.ItemChangedEventHandler;

namespace garlania
{
  public class NavigationControl : System.Windows.Forms.UserControl
  {

    private Agent m_agent;
    private Quasario.Designer.Controls.GradientPanel m_subHeader;
    private System.Windows.Forms.ListView m_list;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ImageList m_imageList;

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    
    #region Initialisation

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.m_subHeader = new Quasario.Designer.Controls.GradientPanel();
      this.m_list = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.m_imageList = new System.Windows.Forms.ImageList(this.components);
      this.SuspendLayout();
      // 
      // m_subHeader
      // 
      this.m_subHeader.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_subHeader.HasBottomBorder = true;
      this.m_subHeader.HasTopBorder = false;
      this.m_subHeader.Location = new System.Drawing.Point(0, 0);
      this.m_subHeader.Name = "m_subHeader";
      this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.CategoryHeader;
      this.m_subHeader.Size = new System.Drawing.Size(232, 23);
      this.m_subHeader.TabIndex = 1;
      this.m_subHeader.Text = "Rooms";
      // 
      // m_list
      // 
      this.m_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                              this.columnHeader1});
      this.m_list.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_list.FullRowSelect = true;
      this.m_list.HideSelection = false;
      this.m_list.Location = new System.Drawing.Point(0, 23);
      this.m_list.MultiSelect = false;
      this.m_list.Name = "m_list";
      this.m_list.Size = new System.Drawing.Size(232, 257);
      this.m_list.SmallImageList = this.m_imageList;
      this.m_list.TabIndex = 2;
      this.m_list.UseCompatibleStateImageBehavior = false;
      this.m_list.View = System.Windows.Forms.View.Details;
      this.m_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
      this.m_list.SelectedIndexChanged += new System.EventHandler(this.OnSelectedItemChanged);
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "Name";
      this.columnHeader1.Width = 170;
      // 
      // m_imageList
      // 
      this.m_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
      this.m_imageList.ImageSize = new System.Drawing.Size(16, 16);
      this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // NavigationControl
      // 
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.m_list);
      this.Controls.Add(this.m_subHeader);
      this.Name = "NavigationControl";
      this.Size = new System.Drawing.Size(232, 280);
      this.Load += new System.EventHandler(this.OnLoad);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// This constructor skips InitializeComponent, so the list, the image list and the agent stay
    /// null. Only the Agent overload builds a usable control.
    /// </summary>
    public NavigationControl()
    {
    }

    public NavigationControl(Agent agent)
    {
      InitializeComponent();
      m_agent = agent;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Removing with a new delegate works because delegate removal matches on target and
        // method. Without it, the system singleton would keep referencing and calling this
        // disposed control.
        C4System.Instance.ItemAdded   -= new ItemAddedEventHandler(OnItemAdded);
        C4System.Instance.ItemRemoved -= new ItemRemovedEventHandler(OnItemRemoved);
        C4System.Instance.ItemChanged -= new ItemChangedEventHandler(OnItemChanged);

        if (components != null)
        {
          components.Dispose();
        }
      }
      
      base.Dispose(disposing);
    }

    #endregion

    #region Event Handlers
 
    private void OnLoad(object sender, System.EventArgs e)
    {
      // BeginInvoke below posts BuildList to the message queue, so it runs after Load returns and
      // the control has been shown.
      C4System.Instance.ItemAdded   += new ItemAddedEventHandler(OnItemAdded);
      C4System.Instance.ItemRemoved += new ItemRemovedEventHandler(OnItemRemoved);
      C4System.Instance.ItemChanged += new ItemChangedEventHandler(OnItemChanged);

      // delay a bit
      this.BeginInvoke(new MethodInvoker(BuildList));
    }
    #endregion

    private void AddRoom(Room room)
    {
      ListViewItem item = new ListViewItem(room.Name);
      item.Tag = room;
      // Every added room appends its image to the shared image list and stores the returned index.
      item.ImageIndex = m_list.SmallImageList.Images.Add(room.SmallImage, Color.Transparent);

      m_list.Items.Add(item);
    }

    private void BuildList()
    {
      // Update repaints the control before the wait cursor appears and the rooms are enumerated.
      this.Update();
      Cursor.Current = Cursors.WaitCursor;

      // build list of rooms
      ListViewItem whole = new ListViewItem("All Rooms");
      // A null Tag marks the whole-house entry; OnSelectedItemChanged turns it into room ID 0.
      whole.Tag = null;
      whole.ImageIndex = m_list.SmallImageList.Images.Add(C4System.Instance.FileManager.LoadImage("locations_sm\\house.gif", false, ""), Color.Transparent);

      m_list.Items.Add(whole);

      foreach (Room room in C4System.Instance.ItemManager.GetRoomsInItem(C4System.Instance.SystemRoot))
      {
        AddRoom(room);
      }

      m_list.ListViewItemSorter = new Quasario.Designer.Controls.ListViewItemComparer(0, m_list.Sorting);

      Cursor.Current = Cursors.Default;
    }


    /// <summary>
    /// Called by SI when an item has been added into the project
    /// </summary>
    /// <param name="item">The item added, this will usually inherit from Item</param>
    private void OnItemAdded(SystemItem item)
    {
      // The system may raise this event on another thread. BeginInvoke reposts the same handler
      // with the same item to the UI thread, where InvokeRequired is false and the list can be
      // changed.
      if (this.InvokeRequired == true)
      {
        // marshall the message onto the correct thread
        this.BeginInvoke(new ItemAddedEventHandler(OnItemAdded), new Object[] { item });
      }
      else
      {
        Room room = item as Room;
        if (null != room) AddRoom(room);
      }
    }

    /// <summary>
    /// Called by SI when an item is removed from the project
    /// </summary>
    /// <param name="item">The item removed</param>
    private void OnItemRemoved(SystemItem item)
    {
      if (this.InvokeRequired == true)
      {
        // marshall the message onto the correct thread
        this.BeginInvoke(new ItemRemovedEventHandler(OnItemRemoved), new Object[] { item });
      }
      else
      {
        Room room = item as Room;
        if (null != room)
        {
          // Entries are matched by reference to the Room stored in their Tag.
          foreach (ListViewItem foo in m_list.Items)
          {
            if (foo.Tag == room) foo.Remove();
          }
        }
      }
    }

    /// <summary>
    /// Called by SI when the specified item has been changed
    /// </summary>
    /// <param name="item">The item changed</param>
    private void OnItemChanged(SystemItem item)
    {
      if (this.InvokeRequired == true)
      {
        // marshall the message onto the correct thread
        this.BeginInvoke(new ItemChangedEventHandler(OnItemChanged), new Object[] { item });
      }
      else
      {
        Room room = item as Room;
        if (null != room)
        {
          foreach (ListViewItem foo in m_list.Items)
          {
            // SubItems[0] is the entry's own text, which is shown in the Name column.
            if (foo.Tag == room) foo.SubItems[0].Text = room.Name; 
          }
        }
      }
    }

    private void OnSelectedItemChanged(object sender, System.EventArgs e)
    {
      // The agent receives -1 when nothing is selected, 0 for All Rooms, and otherwise the room's
      // ID.
      int roomId = -1;
      
      if (0 < m_list.SelectedItems.Count)
      {
        Room selected = m_list.SelectedItems[0].Tag as Room;
        
        if (null == selected)
        {
          // i.e. It's the whole house
          roomId = 0;
        }
        else
        {
          roomId = selected.ID;
        }
      }

      m_agent.SelectedRoom(roomId);
    }

    private void OnColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
    {
      Cursor.Current = Cursors.WaitCursor;

      // The designer leaves Sorting at None, so clicks go None, then Ascending, then Descending,
      // then Ascending again.
      if (m_list.Sorting == SortOrder.Ascending)
      {
        m_list.Sorting = SortOrder.Descending;
      }
      else
      {
        m_list.Sorting = SortOrder.Ascending;
      }

      m_list.ListViewItemSorter = new Quasario.Designer.Controls.ListViewItemComparer(e.Column, m_list.Sorting);
      
      Cursor.Current = Cursors.Default;
    }    

  }
}
