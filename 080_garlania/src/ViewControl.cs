using System.Collections;
using System.ComponentModel;
using Quasario.Client;
using System.Windows.Forms;
using Quasario.Designer.Controls;

namespace garlania
{
  //
  // This user control represents a tiled view of the custom button menus of the
  // selected room.
  //
  public class ViewControl : System.Windows.Forms.UserControl
  {
    // Designer controls.
    private Quasario.Designer.Controls.GradientPanel m_header;
    private Quasario.Designer.Controls.GradientPanel m_subHeader;
    private System.Windows.Forms.Panel m_clientPanel;
    private ScreenControl m_screen1;
    private ScreenControl m_screen2;
    private ScreenControl m_screen3;
    private ScreenControl m_screen4;
    private System.ComponentModel.Container components;

    // Local variables.
    private Agent m_agent;
    /// <summary>
    /// -1 means no room is selected, 0 means All Rooms, and any other value is a room item ID.
    /// Screen events are matched against it, so while it is -1 no event updates the view.
    /// </summary>
    private int m_roomID = -1;

    public ViewControl(Agent agent)
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // Set the screen ids in the tag value
      m_screen1.Tag = 1;
      m_screen2.Tag = 2;
      m_screen3.Tag = 3;
      m_screen4.Tag = 4;

      // Store agent
      m_agent = agent;

      // Note that we need to the room selection changed in the system.
      m_agent.SelectedRoomChanged += new RoomChangedEventHandler(this.OnSelectedRoomChanged);

      // Note that we want to be notified of screen changes
      m_agent.ScreenAdded += new ScreenAddedEventHandler(this.OnScreenAdded);
      m_agent.ScreenEdited += new ScreenEditedEventHandler(this.OnScreenEdited);
      m_agent.ScreenRemoved += new ScreenRemovedEventHandler(this.OnScreenRemoved);

      // Clear the screens
      RefreshScreens(null);
    }

    protected override void Dispose( bool disposing )
    {
      if (disposing)
      {
        // Stop listening for room selection changes
        m_agent.SelectedRoomChanged -= new RoomChangedEventHandler(this.OnSelectedRoomChanged);

        // Stop listening for screen changes
        m_agent.ScreenAdded -= new ScreenAddedEventHandler(this.OnScreenAdded);
        m_agent.ScreenEdited -= new ScreenEditedEventHandler(this.OnScreenEdited);
        m_agent.ScreenRemoved -= new ScreenRemovedEventHandler(this.OnScreenRemoved);

        // Clean up any resources being used.
        if (components != null)
          components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_header = new Quasario.Designer.Controls.GradientPanel();
      this.m_subHeader = new Quasario.Designer.Controls.GradientPanel();
      this.m_screen1 = new garlania.ScreenControl();
      this.m_screen2 = new garlania.ScreenControl();
      this.m_screen3 = new garlania.ScreenControl();
      this.m_screen4 = new garlania.ScreenControl();
      this.m_clientPanel = new System.Windows.Forms.Panel();
      m_clientPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // header
      // 
      this.m_header.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_header.HasBottomBorder = true;
      this.m_header.HasTopBorder = false;
      this.m_header.Location = new System.Drawing.Point(0, 0);
      this.m_header.Name = "m_header";
      this.m_header.PanelType = Quasario.Designer.Controls.GradientPanelType.GroupDark;
      this.m_header.Size = new System.Drawing.Size(424,23);
      this.m_header.TabIndex = 0;
      this.m_header.Text = "Custom Buttons";
      // 
      // subHeader
      // 
      this.m_subHeader.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_subHeader.HasBottomBorder = true;
      this.m_subHeader.HasTopBorder = false;
      this.m_subHeader.Location = new System.Drawing.Point(0, 23);
      this.m_subHeader.Name = "m_subHeader";
      this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.GroupLight;
      this.m_subHeader.Size = new System.Drawing.Size(424, 23);
      this.m_subHeader.TabIndex = 1;
      this.m_subHeader.Text = "Room Name";
      // 
      // screen1
      // 
      this.m_screen1.BackColor = System.Drawing.Color.White;
      this.m_screen1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.m_screen1.DefaultHeading = "Menu 1";
      this.m_screen1.Location = new System.Drawing.Point(8, 8);
      this.m_screen1.Name = "m_screen1";
      this.m_screen1.Screen = null;
      this.m_screen1.Size = new System.Drawing.Size(200, 216);
      this.m_screen1.TabIndex = 2;
      this.m_screen1.EditClicked += new System.EventHandler(this.OnEditClicked);
      this.m_screen1.AddClicked += new System.EventHandler(this.OnAddClicked);
      this.m_screen1.RemoveClicked += new System.EventHandler(this.OnRemoveClicked);
      // 
      // screen2
      // 
      this.m_screen2.BackColor = System.Drawing.Color.White;
      this.m_screen2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.m_screen2.DefaultHeading = "Menu 2";
      this.m_screen2.Location = new System.Drawing.Point(216, 8);
      this.m_screen2.Name = "m_screen2";
      this.m_screen2.Screen = null;
      this.m_screen2.Size = new System.Drawing.Size(200, 216);
      this.m_screen2.TabIndex = 3;
      this.m_screen2.EditClicked += new System.EventHandler(this.OnEditClicked);
      this.m_screen2.AddClicked += new System.EventHandler(this.OnAddClicked);
      this.m_screen2.RemoveClicked += new System.EventHandler(this.OnRemoveClicked);
      // 
      // screen3
      //       
      this.m_screen3.BackColor = System.Drawing.Color.White;
      this.m_screen3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.m_screen3.DefaultHeading = "Menu 3";
      this.m_screen3.Location = new System.Drawing.Point(8, 232);
      this.m_screen3.Name = "m_screen3";
      this.m_screen3.Screen = null;
      this.m_screen3.Size = new System.Drawing.Size(200, 216);
      this.m_screen3.TabIndex = 4;
      this.m_screen3.EditClicked += new System.EventHandler(this.OnEditClicked);
      this.m_screen3.AddClicked += new System.EventHandler(this.OnAddClicked);
      this.m_screen3.RemoveClicked += new System.EventHandler(this.OnRemoveClicked);
      // 
      // screen4
      // 
      this.m_screen4.BackColor = System.Drawing.Color.White;
      this.m_screen4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.m_screen4.DefaultHeading = "Menu 4";
      this.m_screen4.Location = new System.Drawing.Point(216, 232);
      this.m_screen4.Name = "m_screen4";
      this.m_screen4.Screen = null;
      this.m_screen4.Size = new System.Drawing.Size(200, 216);
      this.m_screen4.TabIndex = 5;
      this.m_screen4.EditClicked += new System.EventHandler(this.OnEditClicked);
      this.m_screen4.AddClicked += new System.EventHandler(this.OnAddClicked);
      this.m_screen4.RemoveClicked += new System.EventHandler(this.OnRemoveClicked);
      // 
      // panel
      // 
      this.m_clientPanel.AutoScroll = true;
      this.m_clientPanel.Controls.Add(this.m_screen2);
      this.m_clientPanel.Controls.Add(this.m_screen3);
      this.m_clientPanel.Controls.Add(this.m_screen4);
      this.m_clientPanel.Controls.Add(this.m_screen1);
      this.m_clientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_clientPanel.Location = new System.Drawing.Point(0, 46);
      this.m_clientPanel.Name = "m_clientPanel";
      this.m_clientPanel.Size = new System.Drawing.Size(424, 458);
      this.m_clientPanel.TabIndex = 6;
      // 
      // ViewControl
      // 
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.m_clientPanel);
      this.Controls.Add(this.m_subHeader);
      this.Controls.Add(this.m_header);
      this.Name = "ViewControl";
      this.Size = new System.Drawing.Size(424, 504);
      m_clientPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    #region Methods and Event Handlers

    //
    // Called when room selection has changed.
    //
    private void OnSelectedRoomChanged(int roomID)
    {
      // queue into the UI thread if necessary
      if (InvokeRequired)
      {
        // BeginInvoke queues the call and returns, so the raising thread does not wait for the UI
        // update. The re-entered call runs on the UI thread, where InvokeRequired is false.
        this.BeginInvoke(new RoomChangedEventHandler(OnSelectedRoomChanged), roomID);
        return;
      }

      // Set the cursor to reflect an in process update.
      Cursor.Current = Cursors.WaitCursor;

      // Note the roomID
      m_roomID = roomID;

      // If -1, there is no room selected, so clear out all the iterface items
      if (roomID == -1)
      {
        m_subHeader.Text = "No Room Selected";
        RefreshScreens(null);
      }
      else
      {
        // Update the subheader
        if (roomID != 0)
        {
          // The item may no longer exist, in which case the subheader is left blank.
          SystemItem room = C4System.Instance.ItemManager.ItemFromID(roomID);
          if (room != null)
            m_subHeader.Text = room.Name;
          else
            m_subHeader.Text = "";
        }
        else
         m_subHeader.Text = "All Rooms";
  
        // Load all the screens associated with the room
        ArrayList roomScreens = m_agent.GetRoomScreens(roomID);

        // Update the UI
        RefreshScreens(roomScreens);
      }

      // Back to the default cursor
      Cursor.Current = Cursors.Default;
    }

    //
    // Called when a screen was added to the project
    //
    private void OnScreenAdded(Screen screen)
    {
      // queue into the UI thread if necessary
      if (this.InvokeRequired)
      {
        // Posts the call to the UI thread and returns at once. Run there, the handler reloads only
        // screens whose RoomID equals the selected room, so an All Rooms screen (RoomID 0) is not
        // redrawn while a single room is shown.
        this.BeginInvoke(new ScreenAddedEventHandler(OnScreenAdded), screen);
        return;
      }

      // Determine if the added screen applies to the room we're currently looking at
      if (screen.RoomID == m_roomID)
        LoadScreen(screen.ID, screen);
    }

    //
    // Called when a screen was edited in the project
    //
    private void OnScreenEdited(Screen screen)
    {
      // queue into the UI thread if necessary
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new ScreenEditedEventHandler(OnScreenEdited), screen);
        return;
      }

      // Determine if the edited screen applies to the room we're currently looking at
      if (screen.RoomID == m_roomID)
        LoadScreen(screen.ID, screen);
    }

    //
    // Called when a screen was removed from the project
    //
    private void OnScreenRemoved(int roomID, int screenID)
    {
      // queue into the UI thread if necessary
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new ScreenRemovedEventHandler(OnScreenRemoved), roomID, screenID);
        return;
      }

      // Determine if the removed screen applies to the room we're currently looking at
      if (roomID == m_roomID)
        LoadScreen(screenID, null);
    }

    //
    // Loads the screen member into the appropriate screen control
    //
    private void LoadScreen(int screenID, Screen screen)
    {
      // IDs outside 1 to 4 are ignored.
      switch(screenID)
      {
        case 1:
          m_screen1.Screen = screen;
          // Must follow the Screen assignment, which disables both buttons for an All Rooms menu.
          // For example, an All Rooms menu in slot 2 is read-only while a single room is selected,
          // but can be edited and removed while m_roomID is 0.
          m_screen1.ForceButtonsEnabled = (m_roomID == 0);
          break;
        case 2:
          m_screen2.Screen = screen;
          m_screen2.ForceButtonsEnabled = (m_roomID == 0);
          break;
        case 3:
          m_screen3.Screen = screen;
          m_screen3.ForceButtonsEnabled = (m_roomID == 0);
          break;
        case 4:
          m_screen4.Screen = screen;
          m_screen4.ForceButtonsEnabled = (m_roomID == 0);
          break;
      }
    }

    //
    // Loads the screens into the controls based on room information
    //
    private void RefreshScreens(ArrayList screens)
    {
      // Null and an empty list differ. Null hides all four menus, while an empty list shows four
      // empty slots offering Add.
      if (screens != null) // We are dealing with a room
      {
        // Make sure everything is visible
        m_screen1.Show();
        // Every slot is emptied first, so a slot the new room has no screen for does not keep the
        // previous room's menu.
        m_screen1.Screen = null;

        m_screen2.Show();
        m_screen2.Screen = null;

        m_screen3.Show();
        m_screen3.Screen = null;

        m_screen4.Show();
        m_screen4.Screen = null;

        // Load the screens
        foreach (Screen screen in screens)
        {
          // If two screens share an ID, the later one in the list is the one shown.
          LoadScreen(screen.ID, screen);
        }
      }
      else // We are dealing with nothing
      {
        m_screen1.Hide();
        m_screen2.Hide();
        m_screen3.Hide();
        m_screen4.Hide();
      }
    }

    //
    // The add button was clicked. We simply add a screen to the room
    //
    private void OnAddClicked(object sender, System.EventArgs e)
    {
      // Make sure a room is selected
      if (m_roomID != -1)
      {
        // Get the screen control and the id
        ScreenControl control = (sender as ScreenControl);
        int screenID = (int)control.Tag;

        // If we are setup to all rooms, we require a double check when re-placing
        if (m_roomID == 0) // All Rooms
        {
          // To make sure there are no conflicts with all rooms and single rooms
          Cursor.Current = Cursors.WaitCursor;
          ArrayList roomsWithConflicts = new ArrayList();
          // Each value is a list of screens. Every screen in the same slot, from any room, counts
          // as a conflict.
          foreach (ArrayList screens in m_agent.GetAllScreens().Values)
          {
            foreach (Screen screen in screens)
            {
              if (screen.ID == screenID)
              {
                // Screens whose room item can no longer be found are left out of the warning and
                // cannot trigger it on their own.
                SystemItem room = C4System.Instance.ItemManager.ItemFromID(screen.RoomID);

                // We could be stale...
                if (room != null)
                  roomsWithConflicts.Add(room);
              }
            }
          }
          // Restored before the message box, so the prompt does not appear under a wait cursor.
          Cursor.Current = Cursors.Default;

          // Determine if we have any conflicts
          if (roomsWithConflicts.Count > 0)
          {
            // Build the string
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendFormat("The following room(s) have buttons defined in 'Screen {0}':\n\n", screenID);
            foreach (SystemItem room in roomsWithConflicts)
            {
              sb.AppendFormat("{0}\n", room.Name);
            }
            sb.AppendFormat("\nIf you add buttons to 'Screen {0}' in 'All Rooms' the buttons in the above room(s) and associated programming will be removed.\n", screenID);
            sb.AppendFormat("Are you sure you want to add buttons to 'Screen {0}' in 'All Rooms'?", screenID);
 
            // Display the warning
            if (MessageBox.Show(this, sb.ToString(), "Add Screen", 
              MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
              return;
          }
        }

        // Create a screen
        EditScreenForm form = new EditScreenForm();

        // Setup the title
        form.Text = "Add Menu";

        // Only care if the user hit OK
        if (form.ShowDialog() == DialogResult.OK)
        {
          // Create a new screen
          Screen screen = new Screen();

          // Store the new screen
          screen.ID = screenID;
          // 0 when All Rooms is selected, which makes the new screen an All Rooms menu.
          screen.RoomID = m_roomID;
          screen.Name = form.ScreenName;

          // Add the buttons
          if (form.Button1Name.Length > 0)
            screen.AddButton(1, form.Button1Name);

          // A blank name adds no button for that slot, so a menu can end up with gaps.
          if (form.Button2Name.Length > 0)
            screen.AddButton(2, form.Button2Name);

          if (form.Button3Name.Length > 0)
            screen.AddButton(3, form.Button3Name);

          if (form.Button4Name.Length > 0)
            screen.AddButton(4, form.Button4Name);

          if (form.Button5Name.Length > 0)
            screen.AddButton(5, form.Button5Name);

          if (form.Button6Name.Length > 0)
            screen.AddButton(6, form.Button6Name);

          // Add the screen to the project
          m_agent.AddScreen(screen);
        }
        // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is disposed
        // here after either OK or Cancel.
        form.Dispose();
      }
    }

    //
    // The edit button was clicked. We load the screen into the UI and have the user set the name
    // again.
    //
    private void OnEditClicked(object sender, System.EventArgs e)
    {
      // Make sure a room is selected
      if (m_roomID != -1)
      {
        // Load the source screen and load the screen information
        Screen screen = (sender as ScreenControl).Screen;
        // Null for an empty slot, whose Edit button is disabled anyway.
        if (screen != null)
        {
          // Create a screen
          EditScreenForm form = new EditScreenForm();

          // Setup the title
          form.Text = "Edit Menu";

          // Setup the screen
          form.ScreenName = screen.Name;

          // Setup the buttons
          Screen.Button button = null;
          // The dialog is filled from the same object the ScreenControl holds. After OK that
          // object is changed in place before EditScreen, and Cancel leaves it untouched. The
          // labels only change when Screen is assigned again, such as through OnScreenEdited.
          button = screen.Buttons["button1"] as Screen.Button;
          form.Button1Name = (button == null) ? "" : button.Name;

          button = screen.Buttons["button2"] as Screen.Button;
          form.Button2Name = (button == null) ? "" : button.Name;

          button = screen.Buttons["button3"] as Screen.Button;
          form.Button3Name = (button == null) ? "" : button.Name;

          button = screen.Buttons["button4"] as Screen.Button;
          form.Button4Name = (button == null) ? "" : button.Name;

          button = screen.Buttons["button5"] as Screen.Button;
          form.Button5Name = (button == null) ? "" : button.Name;

          button = screen.Buttons["button6"] as Screen.Button;
          form.Button6Name = (button == null) ? "" : button.Name;

          // Only care if the user hit OK
          if (form.ShowDialog() == DialogResult.OK)
          {
            // Store the screen
            screen.Name = form.ScreenName;

            // Handle the screen buttons. We need to check if the user removed the name in which
            // case the buttons are removed, we need to check to see if there wasn't a button
            // that existed in which case the button is added and we need to update the name if there
            // was a button and it was not changed

            // Button 1
            if (form.Button1Name.Length > 0)
            {
              // An existing button is renamed in place rather than replaced. AddButton is used
              // only for slots that had none.
              Screen.Button buttonToEdit = screen.Buttons["button1"] as Screen.Button;
              if (buttonToEdit != null)
              {
                buttonToEdit.Name = form.Button1Name;
              }
              else
              {
                screen.AddButton(1, form.Button1Name);
              }
            }
            else
              screen.Buttons.Remove("button1");

            // Button 2
            if (form.Button2Name.Length > 0)
            {
              Screen.Button buttonToEdit = screen.Buttons["button2"] as Screen.Button;
              if (buttonToEdit != null)
              {
                buttonToEdit.Name = form.Button2Name;
              }
              else
              {
                screen.AddButton(2, form.Button2Name);
              }
            }
            else
              screen.Buttons.Remove("button2");

            // Button 3
            if (form.Button3Name.Length > 0)
            {
              Screen.Button buttonToEdit = screen.Buttons["button3"] as Screen.Button;
              if (buttonToEdit != null)
              {
                buttonToEdit.Name = form.Button3Name;
              }
              else
              {
                screen.AddButton(3, form.Button3Name);
              }
            }
            else
              screen.Buttons.Remove("button3");

            // Button 4
            if (form.Button4Name.Length > 0)
            {
              Screen.Button buttonToEdit = screen.Buttons["button4"] as Screen.Button;
              if (buttonToEdit != null)
              {
                buttonToEdit.Name = form.Button4Name;
              }
              else
              {
                screen.AddButton(4, form.Button4Name);
              }
            }
            else
              screen.Buttons.Remove("button4");

            // Button 5
            if (form.Button5Name.Length > 0)
            {
              Screen.Button buttonToEdit = screen.Buttons["button5"] as Screen.Button;
              if (buttonToEdit != null)
              {
                buttonToEdit.Name = form.Button5Name;
              }
              else
              {
                screen.AddButton(5, form.Button5Name);
              }
            }
            else
              screen.Buttons.Remove("button5");

            // Button 6
            if (form.Button6Name.Length > 0)
            {
              Screen.Button buttonToEdit = screen.Buttons["button6"] as Screen.Button;
              if (buttonToEdit != null)
              {
                buttonToEdit.Name = form.Button6Name;
              }
              else
              {
                screen.AddButton(6, form.Button6Name);
              }
            }
            else
              screen.Buttons.Remove("button6");

            // Update the screen
            m_agent.EditScreen(screen);
          }
          form.Dispose();
        }
      }
    }

    //
    // The remove button was clicked. We simply remove the screen.
    //
    private void OnRemoveClicked(object sender, System.EventArgs e)
    {
      // Make sure a room is selected
      if (m_roomID != -1)
      {
        // Get the screen shown by the control
        Screen screen = (sender as ScreenControl).Screen;
        // The confirmation already happened in ScreenControl before RemoveClicked was raised.
        if (screen != null)
        {
          // Remove the screen
          m_agent.RemoveScreen(screen);
        }
      }
    }
    #endregion
  }
}
