/*
 * Lists the system's rooms and walks the user through a sequence of setup pages for each room, one
 * room after another. The list is filled from the rooms found under the system root and kept in
 * step with add, change and remove notifications, which also set the section button enabled only
 * while a room is listed. Each list item's Tag holds its Room, and the current room lives in a
 * private field whose setter also selects and scrolls to that room's list item. Navigation starts
 * at the first room's info page, steps through the feature pages that room's wizard information
 * turns on, then moves to the next listed room; every page returned carries its room in Tag so
 * OnBeforePageDisplayed can re-sync the current room.
 */
namespace Quasario.Designer.Wizard
{
	using System;
	using System.Collections;
	using System.Windows.Forms;

	using Quasario.Client;
	using Quasario.Designer.Controls;

	public class RoomsSection : DesignerWizardSection
	{
	    /// <summary>
	    /// Stores resource names for the background and the five button states, and fixes the
	    /// height of the room list.
	    /// </summary>
	    public RoomsSection(WizardForm wizard) : base(wizard, true, true)
		{
            this.BackgroundImage = "Quasario.Designer.Wizard.resources.screen_rooms.png";
			this.ButtonNormalImage = "Quasario.Designer.Wizard.resources.btn_rooms.png";
			this.ButtonHotImage = "Quasario.Designer.Wizard.resources.btn_rooms_2.png";
			this.ButtonPressedImage = "Quasario.Designer.Wizard.resources.btn_rooms_3.png";
			this.ButtonCheckedImage = "Quasario.Designer.Wizard.resources.btn_rooms_4.png";
			this.ButtonDisabledImage = "Quasario.Designer.Wizard.resources.btn_rooms_5.png";
			
			this.ListHeight = 130;
		}

		/// <summary>
		/// The Room object itself goes into Tag; the other handlers find entries by comparing Tag
		/// by reference, so later notifications must pass the same instance.
		/// </summary>
		private void AddRoom(Room room)
		{
			ListViewItem item = new ListViewItem();
			item.Text = room.Name;
			item.Tag = room;
			List.Items.Add(item);
		}
		
		public override void OnSystemChanged()
		{
			// Rebuilds the list from scratch, discarding earlier entries; the foreach casts every
			// element of the returned ArrayList to Room.
			ArrayList rooms = C4System.Instance.ItemManager.GetRoomsInItem((SystemItem)C4System.Instance.SystemRoot);
			
			List.Items.Clear();
			foreach (Room room in rooms)
			{
				AddRoom(room);
			}
			
			this.Button.Enabled = (List.Items.Count > 0);
		}	
		
		/// <summary>
		/// Non-room items add nothing but still refresh the button state; adding a room that is
		/// already listed gives it a second entry.
		/// </summary>
		public override void OnItemAdded(SystemItem item)
		{
			if (item is Room)
			{
				AddRoom(item as Room);
			}
			
			this.Button.Enabled = (List.Items.Count > 0);
		}

		public override void OnItemChanged(SystemItem item)
		{
			if (item is Room)
			{
				foreach (ListViewItem listItem in List.Items)
				{
					// Reference match, so every entry tagged with this exact room is renamed.
					if (listItem.Tag == item)
					{
						listItem.Text = item.Name;
					}
				}				
			}
		}
				
		public override void OnItemRemoved(SystemItem item)
		{
			if (item is Room)
			{
				foreach (ListViewItem listItem in List.Items )
				{
					// Entries are matched by reference to the removed room.
					if (listItem.Tag == item)
					{
						listItem.Remove();
					}
				}				
			}
			this.Button.Enabled = (List.Items.Count > 0);
		}		
		
		/// <summary>
		/// The setter stores the value even when no list item matches it, such as null, and then
		/// leaves the selection as it was; only the first matching item is selected and scrolled
		/// into view.
		/// </summary>
		private Room CurrentRoom
		{
			get
			{
				return m_currentRoom;
			}
			
			set
			{
				m_currentRoom = value;
				
				foreach (ListViewItem listItem in this.List.Items)
				{
					if (listItem.Tag == value)
					{
						listItem.Selected = true;
						this.List.EnsureVisible(listItem.Index);
						break;
					}
				}
			}
		}

		protected override WizardPage OnGetFirstPage()
		{
			WizardPage page = null;
		
			// With an empty list no room is set and null is returned.
			if (List.Items.Count > 0)
			{
				CurrentRoom = List.Items[0].Tag as Room;
				
				page = new RoomInfoPage(CurrentRoom);
			}
			
			if (page != null)
			{
				page.Tag = CurrentRoom;
			}
			
			return page;
		}
		
		/// <summary>
		/// Feature pages follow a fixed order: controllers, user interface, home theater, audio,
		/// lights, sensors, motorization. Each branch picks the first enabled feature after the
		/// current page's type. For example, a room with only UI and Lighting goes from
		/// RoomInfoPage to UserInterfacePage, then to LightsPage, and from LightsPage to the next
		/// room.
		/// </summary>
		protected override WizardPage OnGetNextPage(WizardPage currentPage)
		{
			WizardPage page = null;
			
			// Without a current room no page is produced.
			if (CurrentRoom != null)
			{
				// If this returns null, no feature page is chosen and control falls through to the
				// next-room step.
				RoomInformation info = WizardState.GetRoomInformation(CurrentRoom);
				if (info != null)
				{
					if (currentPage.GetType() == typeof(RoomInfoPage))
					{
						if (info.Control)
						{
							page = new ControllersPage(CurrentRoom);
						}
						else if (info.UI)
						{
							page = new UserInterfacePage(CurrentRoom);
						}
						else if (info.AudioVideo)
						{
							page = new HomeTheaterPage(CurrentRoom);
						}
						else if (info.Audio)
						{
							// The system-wide switched multi-room audio setting decides which of
							// the two audio pages is shown; the same choice repeats in each branch
							// below.
							if (WizardState.SystemInformation.SwitchedMultiRoomAudio)
							{
								page = new SwitchedAudioPage(CurrentRoom);
							}
							else
							{
								page = new DigitalAudioPage(CurrentRoom);
							}
						}
						else if (info.Lighting)
						{
							page = new LightsPage(CurrentRoom);
						}
                        else if (info.Sensors)
                        {
                            page = new SensorsPage(CurrentRoom);
                        }
                        else if (info.Motorization)
                        {
                            page = new MotorizationPage(CurrentRoom);
                        }
					}
					else if (currentPage.GetType() == typeof(ControllersPage))
					{
						if (info.UI)
						{
							page = new UserInterfacePage(CurrentRoom);
						}
						else if (info.AudioVideo)
						{
							page = new HomeTheaterPage(CurrentRoom);
						}
						else if (info.Audio)
						{
							if (WizardState.SystemInformation.SwitchedMultiRoomAudio)
							{
								page = new SwitchedAudioPage(CurrentRoom);
							}
							else
							{
								page = new DigitalAudioPage(CurrentRoom);
							}
						}
						else if (info.Lighting)
						{
							page = new LightsPage(CurrentRoom);
						}
                        else if (info.Sensors)
                        {
                            page = new SensorsPage(CurrentRoom);
                        }
                        else if (info.Motorization)
                        {
                            page = new MotorizationPage(CurrentRoom);
                        }
					}
					else if (currentPage.GetType() == typeof(UserInterfacePage))
					{
						if (info.AudioVideo)
						{
							page = new HomeTheaterPage(CurrentRoom);
						}
						else if (info.Audio)
						{
							if (WizardState.SystemInformation.SwitchedMultiRoomAudio)
							{
								page = new SwitchedAudioPage(CurrentRoom);
							}
							else
							{
								page = new DigitalAudioPage(CurrentRoom);
							}	
						}
						else if (info.Lighting)
						{
							page = new LightsPage(CurrentRoom);
						}
                        else if (info.Sensors)
                        {
                            page = new SensorsPage(CurrentRoom);
                        }
                        else if (info.Motorization)
                        {
                            page = new MotorizationPage(CurrentRoom);
                        }
					}	
					else if (currentPage.GetType() == typeof(HomeTheaterPage))
					{
						if (info.Audio)
						{
							if (WizardState.SystemInformation.SwitchedMultiRoomAudio)
							{
								page = new SwitchedAudioPage(CurrentRoom);
							}
							else
							{
								page = new DigitalAudioPage(CurrentRoom);
							}
						}
						else if (info.Lighting)
						{
							page = new LightsPage(CurrentRoom);
						}
                        else if (info.Sensors)
                        {
                            page = new SensorsPage(CurrentRoom);
                        }
                        else if (info.Motorization)
                        {
                            page = new MotorizationPage(CurrentRoom);
                        }
					}
					else if ((currentPage.GetType() == typeof(DigitalAudioPage)) || (currentPage.GetType() == typeof(SwitchedAudioPage)))
					{
                        if (info.Lighting)
						{
							page = new LightsPage(CurrentRoom);
						}
                        else if (info.Sensors)
                        {
                            page = new SensorsPage(CurrentRoom);
                        }
                        else if (info.Motorization)
                        {
                            page = new MotorizationPage(CurrentRoom);
                        }
                    }
					else if (currentPage.GetType() == typeof(LightsPage))
					{
						if (info.Sensors)
                        {
                            page = new SensorsPage(CurrentRoom);
                        }
                        else if (info.Motorization)
                        {
                            page = new MotorizationPage(CurrentRoom);
                        }
                    }
                    else if (currentPage.GetType() == typeof(SensorsPage))
                    {
                        if (info.Motorization)
                        {
                            page = new MotorizationPage(CurrentRoom);
                        }
                    }
                }
				
				// Reached after the room's last enabled feature, after MotorizationPage, or for a
				// page type not listed above.
				if (page == null)
				{
					// Move to the next room
					if (List.SelectedItems.Count > 0)
					{
						// The next room is based on the first selected list item, not on
						// CurrentRoom; if nothing is selected, null is returned. With three rooms
						// and index 2 selected, index becomes 3, fails the bound check, and null
						// is returned.
						int index = List.SelectedItems[0].Index;
						if (++index < List.Items.Count)
						{
							CurrentRoom = List.Items[index].Tag as Room;
							page = new RoomInfoPage(CurrentRoom);
						}
					}
				}
			}
			
			if (page != null)
			{
				page.Tag = CurrentRoom;
			}
			
			return page;
		}
		
		/// <summary>
		/// Choosing the room that is already current returns null rather than restarting that room
		/// at its info page.
		/// </summary>
		protected override WizardPage OnGetPageForListItem(ListViewItem item)
		{
			WizardPage page = null;
			
			Room room = item.Tag as Room;
			if (room != CurrentRoom)
			{	
				CurrentRoom = room;
			
				page = new RoomInfoPage(CurrentRoom);
			}
			
			if (page != null)
			{
				page.Tag = CurrentRoom;
			}
			
			return page;
		}		
		
		/// <summary>
		/// Pages whose Tag is not a Room leave the current room unchanged.
		/// </summary>
		public override void OnBeforePageDisplayed(WizardPage page)
		{
			Room room = page.Tag as Room;

			if (room != null)
			{
				CurrentRoom = room;
			}
		}
		
		/// <summary>
		/// Shared by the navigation methods; written only through CurrentRoom so the list selection
		/// follows it.
		/// </summary>
		private Room m_currentRoom;
	}
}
