using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Quasario.Designer.Controls;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;

namespace Quasario.Designer.Design
{
	/// <summary>
	/// Summary description for DetailTab.
	/// </summary>
	public class DetailTab : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Always set through the SystemItem property so that every change triggers a rebuild;
		/// RebuildControl and the Handle methods dereference it without a null check once C4System
		/// is connected.
		/// </summary>
		private SystemItem m_systemItem = null;				// the item we are currently showing the details for
		private System.Windows.Forms.Panel m_infoPanel;
		private System.Windows.Forms.Panel m_programmingPanel;
		private Quasario.Designer.Controls.GradientPanel m_infoHeader;
		private System.Windows.Forms.Label m_infoTitle;
		private System.Windows.Forms.TextBox m_infoDetailTextBox;
		private Quasario.Designer.Controls.GradientPanel m_programmingHeader;
		private Quasario.Designer.Controls.DSControl m_programmingDSControl;
		//List of items to show in the programmingDSControl.
		private List<Quasario.Designer.Controls.DSItem> m_codeItems = new List<Quasario.Designer.Controls.DSItem>();
		/// <summary>
		/// Keyed by project event ID (boxed int). Looking up an ID that is not here gives null, so
		/// HandleProject then sets a null name and GetDeviceEventDescription names the event as
		/// unknown.
		/// </summary>
		private System.Collections.Hashtable m_projectEvents = new System.Collections.Hashtable();
		private System.Windows.Forms.ImageList m_codeItemImages = new ImageList();

		public DSControl Programming
		{
			get
			{
				return this.m_programmingDSControl;
			}
		}

		public DetailTab()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// These settings are applied after InitializeComponent so that they override the
			// designer's composer type.
			this.m_programmingDSControl.SetPanelVisibility( false );
			this.m_programmingDSControl.DSControlType = DSControlType.DSCONTROLTYPE_DETAIL_PROGRAMMING;
			this.m_programmingDSControl.AllowGoToDevice = false;

			//Project General Events.
			m_projectEvents.Add(1, "When the project '{0}' is loaded");
			m_projectEvents.Add(2, "When media scanning starts");
			m_projectEvents.Add(3, "When media scanning completes");

			m_codeItemImages.ImageSize = new System.Drawing.Size( 16, 16 );
			m_codeItemImages.Images.Add( "C4", global::Quasario.Designer.Controls.Properties.Resources.C4 );
			m_codeItemImages.Images.Add( "command", global::Quasario.Designer.Controls.Properties.Resources.command );
			m_codeItemImages.Images.Add( "conditional", global::Quasario.Designer.Controls.Properties.Resources.conditional );
			m_codeItemImages.Images.Add( "loop", global::Quasario.Designer.Controls.Properties.Resources.loop );
			m_codeItemImages.Images.Add( "else", global::Quasario.Designer.Controls.Properties.Resources._else );
			m_codeItemImages.Images.Add( "comment", global::Quasario.Designer.Controls.Properties.Resources.hashtag );
			m_codeItemImages.Images.Add( "Unknown", global::Quasario.Designer.Controls.Properties.Resources.Unknown );
		}

		/// <summary>
		/// Sets up our control to display system item information in the bottom section of the detail tab.
		/// </summary>
		public SystemItem SystemItem
		{
			set 
			{
				m_systemItem = value;

				this.RebuildControl();
			}
			get
			{
				return this.m_systemItem;
			}
		}

		public Form ComposerForm
		{
			set { this.m_programmingDSControl.ComposerForm = value; }
		}

		/// <summary>
		/// Builds the information UI.
		/// </summary>
		private void BuildInfoSection()
		{
			string title = string.Empty;
			string info = string.Empty;

			// This is a separate if rather than part of the else-if chain below. A root therefore
			// keeps its title but gets empty info, unless it also matches one of the later types.
			if( m_systemItem is SystemRoot )
			{
				// Display some general info about the project
				title = ((SystemItem)m_systemItem as SystemRoot).Name;
			}
			if (m_systemItem is Device )
			{
				Device device = (Device)m_systemItem as Device;

				// see if it's a proxy
				if( device is ProxyDevice )
				{
					//Now, find the protocol device.
					ProtocolDevice protocolDevice = ((ProxyDevice)device).ProtocolDevice;
					if (protocolDevice != null)
					{
						title = string.Format( "{0} - {1}", ((SystemItem)protocolDevice).Name, ((SystemItem)device).Name );
						string info1 = string.Format( "{0} {1}\r\n", protocolDevice.Manufacturer, protocolDevice.Model );
						string info2 = string.Format( "Device ID:\t{0}\r\n" , ((SystemItem)protocolDevice).ID );
						string info3 = string.Format( "Proxy ID:\t\t{0}\r\n", ((SystemItem)device).ID );
						string info4 = string.Format( "Device File:\t{0}\r\n" , protocolDevice.ConfigDataFile );
						string info5 = string.Format( "Proxy File:\t{0}" , device.ConfigDataFile );

						info = string.Concat( info1, info2, info3, info4, info5 );
					}
					else
					{
						title = ((SystemItem)device).Name;
						info = string.Format( "{0} {1}\r\nDevice ID:\t{2}\r\nDevice File:\t{3}" , device.Manufacturer, device.Model, ((SystemItem)device).ID, device.ConfigDataFile );
					}
				}
				else
				{
					if( device is ProtocolDevice )
					{
						// For a bare protocol device, the title stays empty and only the warning
						// is shown.
						info = "WARNING! This device's C4i is badly formed and it can cause corruption in the project.";
					}
					else
					{
						// set the title
						title = ((SystemItem)device).Name;
						info = string.Format( "{0} {1}\r\nDevice ID:\t{2}\r\nDevice File:\t{3}" , device.Manufacturer, device.Model, ((SystemItem)device).ID, device.ConfigDataFile );
					}
				}
			}
			else if( m_systemItem is Room )
			{
				Room room = (Room)m_systemItem as Room;
				// This assumes a room always sits three levels deep, under floor, building and
				// site. If any of those parents is null, this throws.
				title = string.Format( "{0}->{1}->{2}->{3}", room.Parent.Parent.Parent.Name, room.Parent.Parent.Name, room.Parent.Name, room.Name );

				info = string.Format( "Room ID:\t\t{0}", ((SystemItem)room).ID );
			}
			else if( m_systemItem is Floor	)
			{
				title = ((SystemItem)m_systemItem).Name;
				info = string.Format( "Floor ID:\t\t{0}", ((SystemItem)m_systemItem).ID );
			}
			else if( m_systemItem is Building )
			{
				title = ((SystemItem)m_systemItem).Name;
				info = string.Format( "Building ID:\t{0}", ((SystemItem)m_systemItem).ID );
			}
			else if( m_systemItem is Site )
			{
				title = ((SystemItem)m_systemItem).Name;
				info = string.Format( "Site ID:\t\t{0}", ((SystemItem)m_systemItem).ID );
			}
			
			this.m_infoTitle.Text = title;
			this.m_infoDetailTextBox.Text = info;
		}

		/// <summary>
		/// rebuilds the control in it's current state for a new SystemItem or because a object has been updated.
		/// </summary>
		private void RebuildControl()
		{
			BuildInfoSection();	

			// The empty message changes to "No Programming found." only after the items have been
			// assigned. Returning early while disconnected leaves the loading text and keeps the
			// previous list in the control.
			m_programmingDSControl.EmptyMessage = "Loading Programming...";

			// The list is shared with the DSControl from the previous build, so clearing it here
			// also empties what the control was showing until Items is set again.
			this.m_codeItems.Clear();

			if( C4System.Instance.Connected == false )
				return;

			//Check to see if this device is a proxy from a driver.
			bool bDeviceIsAnUnboundProxy = false;

			// Only a proxy that is not the primary proxy but does have a protocol device counts as
			// unbound. For such a proxy, programming is matched by its own ID only and never by
			// the shared DeviceID, so that the protocol device's other proxies are not pulled in.
			Device device = m_systemItem as Device;
			//This can be an agent or media service.
			if (device != null)
			{
				ProxyDevice proxyDevice = device as ProxyDevice;
				if (proxyDevice != null &&
					proxyDevice.IsPrimaryProxy == false && 
					proxyDevice.ProtocolDevice != null)
				{
					bDeviceIsAnUnboundProxy = true;
				}
			}

			//Get all the items in the project
			ArrayList codeItems = C4System.Instance.CodeItemManager.GetAllCodeItems();
			foreach (CodeItem ci in codeItems)
			{
				// Events with no child code items are skipped because they would produce an empty
				// trigger node, and the Handle methods would remove it again anyway.
				if( ci.CodeItems.Count == 0 ) continue;

				// This is the first pass. It collects events raised by this item and puts them
				// under the "Events" group.
				if( ci.EventSource == m_systemItem.ID || ( !bDeviceIsAnUnboundProxy && ci.EventSource == m_systemItem.DeviceID ) )
					this.BuildCodeItemByAction(this.m_systemItem, ci, "Events", "All programming events for this item.");
			}

			//Second iteration, compare with desired.
			Dictionary<int, object> itemsByParent = new Dictionary<int, object>();
			List<CodeItem> deviceSourceItems = null;
			foreach (CodeItem ci in codeItems)
			{
				//Next, see who contains the m_systemItems ID. Do not add this item to a list if it is already on our list.
				if ( CodeItemContainsDevice(this.m_systemItem.ID, ci) || (!bDeviceIsAnUnboundProxy && CodeItemContainsDevice(this.m_systemItem.DeviceID, ci) ))
				{
					if (deviceSourceItems == null)
						deviceSourceItems = new List<CodeItem>();
					deviceSourceItems.Add(ci);
				}
			}
			if (deviceSourceItems != null && deviceSourceItems.Count > 0 && itemsByParent.ContainsKey(this.m_systemItem.ID) == false)
				itemsByParent.Add(this.m_systemItem.ID, deviceSourceItems);

			foreach (int parentID in itemsByParent.Keys)
			{
				// If the item is no longer in the project, its actions are skipped silently rather
				// than shown as unknown.
				SystemItem parentItem = C4System.Instance.ItemManager.ItemFromID(parentID);
				if (parentItem == null)
					continue;

				List<CodeItem> sourceItems = itemsByParent[parentID] as List<CodeItem>;

				foreach (CodeItem ci in sourceItems)
				{
					this.BuildCodeItemByAction(parentItem, ci, "Actions", "All programming events for this item.");
				}
				
			}

			// Assigning the list here, after it has been fully built, is what makes the DSControl
			// show the new tree.
			this.m_programmingDSControl.Items = this.m_codeItems;
			m_programmingDSControl.EmptyMessage = "No Programming found.";
		}

		private void m_programmingDSControl_RefreshList()
		{
			RebuildControl();
		}

		private void DetailTab_Load(object sender, System.EventArgs e)
		{
			// These handlers are registered on Load and never removed in Dispose, so the singleton
			// keeps this control alive and keeps calling RebuildControl on it.
			C4System.Instance.CodeItemAdded += new CodeItemAddedEventHandler(Instance_CodeItemAdded);
			C4System.Instance.CodeItemRemoved += new CodeItemRemovedEventHandler(Instance_CodeItemRemoved);
			C4System.Instance.CodeItemMoved += new CodeItemMovedEventHandler(Instance_CodeItemMoved);
			C4System.Instance.CodeItemEnabled += new CodeItemEnabledEventHandler(Instance_CodeItemEnabled);
			C4System.Instance.CodeItemCommandUpdated += new CodeItemCommandUpdatedEventHandler(Instance_CodeItemCommandUpdated);
			C4System.Instance.CodeItemAddedToExpression += new CodeItemAddedToExpEventHandler(Instance_CodeItemAddedToExpression);
		}

		private void Instance_CodeItemAdded(int eventSourceID, int eventID, int parentID, int beforeID, CodeItem codeItem)
		{
			this.RebuildControl();
		}

		private void Instance_CodeItemAddedToExpression(int eventSourceID, int eventID, int parentID, int beforeID, int beforeExpID, CodeItem codeItem)
		{
			this.RebuildControl();
		}

		private void Instance_CodeItemMoved(int eventSourceID, int eventID, int parentID, int beforeID, int codeItemID, int elseItemID, int creatorID, string creatorState)
		{
			this.RebuildControl();
		}

		private void Instance_CodeItemRemoved(int eventSourceID, int eventID, int codeItemID)
		{
			this.RebuildControl();
		}

		private void Instance_CodeItemCommandUpdated(int eventSourceID, int eventID, int codeItemID, int codeItemDeviceId, int codeItemCreatorId, string description, string cmdCond)
		{
			this.RebuildControl();
		}

		private void Instance_CodeItemEnabled(int eventSourceID, int eventID, int codeItemID, bool enabled)
		{
			this.RebuildControl();
		}

		/// <summary>
		/// Returns the chained names of the item and its parents up to the Project.
		/// </summary>
		/// <param name="si"></param>
		/// <returns></returns>
		private string GetAllParentsNames(SystemItem si)
		{
			// Recursion stops at the root or at a parentless item, so the project name never
			// appears in the chain. For example, "Site->Building->Floor->Room".
			if (si.Parent == null || si.Parent.GetType() == typeof(SystemRoot))
			{
				return string.Format("{0}", si.DisplayItem.Name);
			}
			else
				return string.Format("{0}->{1}", GetAllParentsNames(si.Parent), si.DisplayItem.Name);
		}

		/// <summary>
		/// Return true if the code item uses the deviceId.
		/// </summary>
		/// <param name="deviceId"></param>
		/// <param name="ci"></param>
		/// <returns></returns>
		private bool CodeItemContainsDevice(int deviceId, CodeItem ci)
		{
			bool bResult = false;
			if (ci.DeviceID == deviceId)
			{
				bResult = true;
			}
			else
			{
				// This is a depth-first search through nested code items and stops at the first
				// match. Expression code items are not searched.
				foreach (CodeItem subCi in ci.CodeItems)
				{
					if (CodeItemContainsDevice(deviceId, subCi))
					{
						bResult = true;
						break;
					}
				}
			}
			return bResult;
		}

		/// <summary>
		/// Adds the code item to the Programming UI, grouped by the kind of item it belongs to.
		/// dsItemName and dsItemTooltip describe the top level item it is added under.
		/// </summary>
		/// <param name="si"></param>
		/// <param name="ci"></param>
		/// <param name="dsItemName"></param>
		/// <param name="dsItemTooltip"></param>
		private void BuildCodeItemByAction(SystemItem si, CodeItem ci, string dsItemName, string dsItemTooltip)
		{
			// Only SystemRoot, Room and Device get a named group. Floors, buildings, sites and
			// anything else fall to HandleUnknown, which groups the items under "Unknown Device
			// (id)".
			if (si is SystemRoot)
			{
				this.HandleProject(ci);
			}
			else if (si is Room)
			{
				Room room = si as Room;
				if (room != null)
					this.HandleRoom(room, ci, dsItemName, dsItemTooltip);
			}
			else if (si is Device)
			{
				Device device = si as Device;
				if (device != null)
					this.HandleDevice(device, ci, dsItemName, dsItemTooltip);
			}
			else
			{
				this.HandleUnknown(ci);
			}
		}

		private DSItem GetFirstRoom(Room room, List<DSItem> list)
		{
			// This reuses an existing top-level node that has the same DeviceID, so repeated calls
			// do not add duplicates.
			var item = list.Cast<DSItem>().Where(r => r.DeviceID.Equals(room.DeviceID)).FirstOrDefault();
			if (item == null)
				item = CreateItem(room);
			if (list.Contains(item) == false)
				list.Add(item);
			return item;
		}

		private DSItem CreateItem(SystemItem si, bool useProtocolDeviceID = true)
		{
			DSItem item = new DSItem();
			if (si is SystemRoot)
			{//Project
				item.Name = string.Format("Project: {0}", si.DisplayItem.Name);
				item.ToolTip = string.Empty;
				item.SmallImageName = "Quasario";
				item.DeviceID = si.DeviceID;
				item.ItemType = DSItemType.DSTYPE_PROJECT;
			}
			else if (si is Room)
			{
				item.Name = si.DisplayItem.Name;
				item.ToolTip = string.Format("{0}\nRoom Id: {1}", GetAllParentsNames(si), si.ID);
				item.SmallImage = si.SmallImage;
				item.SmallImageName = Path.GetFileNameWithoutExtension(si.SmallImagePath);
				item.DeviceID = si.DeviceID;
				item.ItemType = DSItemType.DSTYPE_ROOM;
			}
			else
			{
				item.Name = si.DisplayItem.Name;
				item.ToolTip = GetAllParentsNames(si);
				item.SmallImage = si.SmallImage;
				item.SmallImageName = Path.GetFileNameWithoutExtension(si.SmallImagePath);
				// By default, DeviceID is taken rather than ID. Passing false keys the node by the
				// item's own ID, which matters for proxies whose DeviceID points to the protocol
				// device.
				if (useProtocolDeviceID)
				{
					item.DeviceID = si.DeviceID;
				}
				else
				{
					item.DeviceID = si.ID;
				}
				item.ItemType = DSItemType.DSTYPE_DEVICE;
			}
			return item;
		}

		/// <summary>
		/// Creates a top level DSItem.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="list"></param>
		/// <returns></returns>
		private DSItem CreateItem(string name, string tooltip, List<DSItem> list)
		{
			DSItem program = null;
			// Top-level groups are matched by name, so all calls that use "Events" share a single
			// node. The tooltip from the first call wins.
			program = list.Cast<DSItem>().Where(d => d.Name.Equals(name)).FirstOrDefault();
			if (program == null)
			{
				program = new DSItem();
				program.Name = name;
				program.ToolTip = tooltip;
				// Groups take the DeviceID of the currently shown item, not that of the item being
				// grouped.
				program.DeviceID = this.m_systemItem.DeviceID;
				program.ItemType = DSItemType.DSTYPE_UNKNOWN;
			}
			if (list.Contains(program) == false)
				list.Add(program);
			return program;
		}

		/// <summary>
		/// Creates a child DSItem under the given parent.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="parentDSItem"></param>
		/// <returns></returns>
		private DSItem CreateItem(string name, string tooltip, DSItem parentDSItem)
		{
			DSItem program = null;
			program = parentDSItem.Children.Cast<DSItem>().Where(d => d.Name.Equals(name)).FirstOrDefault();
			if (program == null)
			{
				//Add a root trigger event to this device.
				program = new DSItem();
				program.Name = name;
				program.ToolTip = tooltip;
				program.SmallImage = parentDSItem.SmallImage;
				// The image name comes from the shown item's path while the image itself is copied
				// from the parent node, so the two can refer to different items.
				program.SmallImageName = Path.GetFileNameWithoutExtension(m_systemItem.SmallImagePath);
				program.DeviceID = this.m_systemItem.DeviceID;
				program.ItemType = DSItemType.DSTYPE_UNKNOWN;
				parentDSItem.Children.Add(program);
			}
			return program;
		}

		private void HandleProject(CodeItem ci)
		{
			DSItem newChild = null;
			DSItem events = this.CreateItem("Events", "All Project programming events.", this.m_codeItems);
			newChild = new DSItem(ci.EventSource, ci.EventID);
			newChild.ItemType = DSItemType.DSTYPE_TRIGGER;
			// An event of another item, whose actions use the project, is named from its own
			// source. Of the project's events, only event 1 has a {0} placeholder, for the project
			// name; the other templates are used as they are.
			if (ci.EventSource != C4System.Instance.SystemRoot.ID)
			{
				newChild.Name = GetDeviceEventDescription(ci);
			}
			else if (ci.EventID.Equals(1))
			{
				newChild.Name = string.Format(m_projectEvents[ci.EventID] as string, C4System.Instance.SystemRoot.Name);
			}
			else
			{
				newChild.Name = m_projectEvents[ci.EventID] as string;
			}
			events.Children.Add(newChild);
			newChild.Children.Clear();
			// Clearing the children first has no lasting effect because they are replaced straight
			// after. The trigger node has already been added, so it has to be removed again if it
			// turns out empty.
			newChild.Children = this.ProcessCodeItems(ci.CodeItems, ci.Enabled);
			//Clean up! Remove top level containers that have no events.
			if (newChild.Children.Count == 0)
				events.Children.Remove(newChild);
		}

		private void HandleRoom(Room room, CodeItem ci, string dsItemName, string dsItemTooltip)
		{
			var program = this.CreateItem(dsItemName, dsItemTooltip, m_codeItems);
			DSItem newChild = null;
			//We need to get the Room Name.
			newChild = new DSItem(ci.EventSource, ci.EventID);
			newChild.ItemType = DSItemType.DSTYPE_TRIGGER;
			newChild.ToolTip = string.Format("Room:    {0}\nRoom Id: {1}", room.Name, room.DeviceID);
			//We need to wait to find out what the trigger is.
			newChild.Name = GetDeviceEventDescription(ci);

			program.Children.Add(newChild);
			newChild.Children.Clear();
			newChild.Children = this.ProcessCodeItems(ci.CodeItems, ci.Enabled);
			//Clean up! Remove top level containers that have no events.
			if (newChild.Children.Count == 0)
				program.Children.Remove(newChild);
		}

		private void HandleDevice(Device device, CodeItem ci, string dsItemName, string dsItemTooltip)
		{
			DSItem newChild = null;
			var program = this.CreateItem(dsItemName, dsItemTooltip, m_codeItems);
			newChild = new DSItem(ci.EventSource, ci.EventID);
			newChild.ItemType = DSItemType.DSTYPE_TRIGGER;
			newChild.ToolTip = string.Format("Device:    {0}\nDevice Id: {1}", device.Name, device.DeviceID);
			newChild.Name = GetDeviceEventDescription(ci);

			program.Children.Add(newChild);
			newChild.Children.Clear();
			newChild.Children = this.ProcessCodeItems(ci.CodeItems, ci.Enabled);
			//Clean up! Remove top level containers that have no events.
			if (newChild.Children.Count == 0)
				program.Children.Remove(newChild);
		}

		private void HandleUnknown(CodeItem ci)
		{
			// Unknown groups are found by the code item's DeviceID together with the
			// DSTYPE_UNKNOWN type. Named groups created by CreateItem also carry DSTYPE_UNKNOWN,
			// so one can be matched here if its DeviceID is the same.
			DSItem program = m_codeItems.Cast<DSItem>().Where(d => d.DeviceID.Equals(ci.DeviceID) == true && d.ItemType == DSItemType.DSTYPE_UNKNOWN).FirstOrDefault();
			if (program == null)
			{
				program = new DSItem();
				program.Name = string.Format( "Unknown Device ({0})", ci.DeviceID.ToString() );
				program.ToolTip = "The original device for the ID is no found in the project.";
				program.SmallImage = this.m_codeItemImages.Images["Unknown"];
				program.SmallImageName = "Unknown";
				program.DeviceID = ci.DeviceID;
				program.ItemType = DSItemType.DSTYPE_UNKNOWN;
				if (this.m_codeItems.Contains(program) == false)
					this.m_codeItems.Add(program);
			}
			// This searches only the top-level list, not the group's children. A trigger found
			// there is refilled in place rather than added again.
			DSItem newChild = m_codeItems.Cast<DSItem>().Where(d => d.EventOrBindingID.Equals(ci.EventID)).FirstOrDefault();
			if (newChild == null)
			{
				newChild = new DSItem(ci.EventSource, ci.EventID);
				newChild.ItemType = DSItemType.DSTYPE_TRIGGER;
				//We need to wait to find out what the trigger is.
				newChild.Name = GetDeviceEventDescription(ci);
				program.Children.Add(newChild);
			}
			newChild.Children.Clear();
			newChild.Children = this.ProcessCodeItems(ci.CodeItems, ci.Enabled);
			//Clean up! Remove top level containers that have no events.
			if (newChild.Children.Count == 0)
				program.Children.Remove(newChild);
			//Clean up! Remove top level containers that have no events.
			if (program.Children.Count == 0)
				this.m_codeItems.Remove(program);
		}

		/// <summary>
		/// A very messy way to parse all the driver events for an item.
		/// </summary>
		/// <param name="ci"></param>
		/// <returns>A string as the name of the item.</returns>
		private string GetDeviceEventDescription(CodeItem ci)
		{
			SystemItem parent = C4System.Instance.ItemManager.ItemFromID(ci.EventSource);
			string parentName = string.Empty;

			if (parent != null)
				parentName = parent.Name;

			string resultUnknown = string.Format("UNKNOWN ITEM EVENT: [{0}] / {1}", parentName, ci.EventID.ToString());
			//Test for Project specific events.
			if (parent is SystemRoot)
			{
				string projectTemplate = m_projectEvents[ci.EventID] as string;
				if (projectTemplate == null)
					return resultUnknown;
				return string.Format(projectTemplate, C4System.Instance.SystemRoot.Name);
			}
			Variable variable = C4System.Instance.VariableManager.GetVariable(ci.EventSource, ci.EventID);
			if (variable != null)
			{
				string variableDescription = variable.ToString();
				// A description that starts with "->" lacks its owner. The parent item's name is
				// prefixed to it, or the agent's name if the source is not an item.
				if (variableDescription.StartsWith("->"))
				{
					//Now, just replace it.
					if (parent != null)
					{
						variableDescription = string.Format("{0}{1}", parent.ToString(), variableDescription);
					}
					else
					{
						SystemAgent agent = C4System.Instance.ItemManager.AgentFromID(ci.EventSource);
						if (agent != null)
						{
							variableDescription = string.Format("{0}{1}", agent.Name, variableDescription);
						}
					}
				}
				return string.Format("When variable {0} changes", variableDescription);
			}
			//This function is very inefficient in that it has to process Driver List multiple times in an attempt to figure out what type of Driver it needs and where to look for the event.
			//Rooms are most inefficient as it does a Try to cast as an agent basically.
			//Simple check. Room events cover themselves. We do not need to do the more extensive processing to determine the event type..
			Room room = C4System.Instance.ItemManager.RoomFromID(ci.EventSource);
			if (room != null)
			{
				DriverBase driver = room.Driver as DriverBase;
				if (driver != null)
				{
					//Look for the event.
					Common.Driver.Collections.DriverEventList events = driver.Events;
					// If the room's driver has no events, this falls through to the device lookup
					// instead of returning.
					if (events.Count > 0)
					{
						Common.Driver.DriverEvent de = events[ci.EventID] as Common.Driver.DriverEvent;
						if (de != null)
						{
							return C4System.Instance.ItemManager.ReplaceText(ci.EventSource, de.RawDescription);
						}
						else
						{
							return string.Format("UNKNOWN EVENT [{0}] For {1} Room", ci.EventID.ToString(), driver.Name);
						}
					}
				}
			}
			Device device = C4System.Instance.ItemManager.DeviceFromID(ci.EventSource);
			if (device != null)
			{
				DriverBase driver = device.Driver as DriverBase;
				if (driver != null)
				{
					//Look for the event.
					Common.Driver.Collections.DriverEventList events = driver.Events;
					Common.Driver.Collections.DriverEventList dynamicEvents;
					if (events.Count > 0)
					{
						if (device.ConfigDataFile.Equals("keypad_proxy.c4i", StringComparison.InvariantCultureIgnoreCase) == true)
						{//Handle keypad events

							// The keypad event ID is split into decimal digits after subtracting
							// 5000: hundreds give the tracked button, tens give the shared-button
							// mode, units give the base event. For example, 5312 gives button (312
							// / 100) = 3, tens digit 1, and base event 2.
							uint trackedButtonNumber = (uint)((ci.EventID - 5000) / 100);

							// get just the basic description, which contains "BTN_ID"
							Common.Driver.DriverEvent de = events[ci.EventID % 100 % 10] as Common.Driver.DriverEvent;
							if (de != null)
							{
								string eventDescription;
								// This is true when the tens digit (after subtracting 5000) is 1
								// or 2. For 5312, ((312) / 10) % 10 = 1.
								if (((ci.EventID - 5000) / 10) % 10 == 1 || ((ci.EventID - 5000) / 10) % 10 == 2)
								{
									// if this button is a shared button, what to do
									// the first button touched wins, so if only one button is tracked, then it doesn't matter that it's shared
									// if two buttons are being tracked, then lots of things can happen... so for now, just specify that it only works if this button is touched first

									bool isContinuosSharedButton = (((ci.EventID - 5000) / 10) % 10 == 2) ? true : false;
									eventDescription = de.RawDescription.Replace("BTN_ID",
										"BTN_ID=" + (isContinuosSharedButton ? "5" : "6") + " (when tracking BTN_ID=" + trackedButtonNumber + ")");
								}
								else
								{
									eventDescription = de.RawDescription.Replace("BTN_ID", "BTN_ID=" + trackedButtonNumber);
								}
								return C4System.Instance.ItemManager.ReplaceText(ci.EventSource, eventDescription);
							}
						}
						else if (device.ConfigDataFile.Equals("light_v2.c4i", StringComparison.InvariantCultureIgnoreCase) == true)
						{//Handle Light V2 events.
							// Light V2 events start at 5000. After the offset, 1 to 99 are button
							// events and anything above 99 is looked up directly as an output
							// event.
							int eventIDTemp = ci.EventID - 5000;
							if (eventIDTemp > 99)
							{//Values 100 - 160 are Output Events.
								Common.Driver.DriverEvent driverEvent = events[eventIDTemp] as Common.Driver.DriverEvent;
								if (driverEvent == null)
								{
									return string.Format("UNKNOWN EVENT [{0}]", ci.EventID.ToString());
								}
								return C4System.Instance.ItemManager.ReplaceText(ci.EventSource, driverEvent.RawDescription);
							}//Else eventIDTemp <= 99
							string name = "";
							// The buttons are grouped in fives. A value that is an exact multiple
							// of 5 belongs to the lower group, so 5 maps to button 0, 6 to button
							// 1, and 15 to button 2.
							int button = eventIDTemp / 5;
							button = ((eventIDTemp % 5 == 0) ? button - 1 : button);
							// Any button index outside 0 to 2 leaves the name empty, so BTN_NAME
							// is replaced with an empty string.
							switch (button)
							{
								case 0:
									name = "Top";
									break;
								case 1:
									name = "Bottom";
									break;
								case 2:
									name = "Toggle";
									break;
							}
							// This folds the offset back to a per-button base event of 1 to 5. For
							// example, 7 becomes 2 and 13 becomes 3. An offset of 0 or less is
							// passed through unchanged. Offsets of 16 and above keep subtracting
							// only 10, so 16 gives 6.
							int eventId2 = eventIDTemp;
							if (eventIDTemp > 0)
							{
								if (eventIDTemp < 6)
								{
									eventId2 = eventIDTemp;
								}
								else if (eventIDTemp < 11)
								{
									eventId2 = eventIDTemp - 5;
								}
								else
								{
									eventId2 = eventIDTemp - 10;
								}
							}

							Common.Driver.DriverEvent driverEvent2 = events[eventId2] as Common.Driver.DriverEvent;
							if (driverEvent2 == null)
							{
								return string.Format("UNKNOWN EVENT [{0}]", ci.EventID.ToString());
							}
							string eventDescription = driverEvent2.RawDescription.Replace("BTN_NAME", name);
							return C4System.Instance.ItemManager.ReplaceText(ci.EventSource, eventDescription);
						}
						else
						{
							Common.Driver.DriverEvent de = events[ci.EventID] as Common.Driver.DriverEvent;
							if (de != null)
							{
								return C4System.Instance.ItemManager.ReplaceText(ci.EventSource, de.RawDescription);
							}
						}
					}
					//Is there another list of events?
					dynamicEvents = driver.DynamicEvents;
					if (dynamicEvents != null)
					{
						Common.Driver.DriverEvent de = dynamicEvents[ci.EventID] as Common.Driver.DriverEvent;
						if (de != null)
						{
							return C4System.Instance.ItemManager.ReplaceText(ci.EventSource, de.RawDescription);
						}
					}
					//At this point, we cannot figure out what the event is.
					return string.Format("UNKNOWN EVENT [{0}] For {1} Driver", ci.EventID.ToString(), driver.Name);
				}
			}
			//Moved test to below the Driver Test.
			//Test for Project specific events.
			//NOTE: Sometimes, project agents use the Project ID too. So, need to check Project ID before checking Agents.
			if (ci.EventSource.Equals(100001))
				return resultUnknown;
			SystemAgent agent2 = C4System.Instance.ItemManager.AgentFromID(ci.EventSource);
			if (agent2 != null)
			{
				AgentBase driver = agent2.Agent as AgentBase;
				if (driver != null)
				{
					//Look for the event.
					Common.Driver.Collections.DriverEventList events = driver.GetEvents();
					if (events.Count > 0)
					{
						Common.Driver.DriverEvent de = events[ci.EventID] as Common.Driver.DriverEvent;
						if (de != null)
						{
							// Agent event descriptions are returned without ReplaceText, unlike
							// driver events.
							return de.RawDescription;
						}
						else
						{
							return string.Format("UNKNOWN EVENT [{0}] For {1} Agent", ci.EventID.ToString(), agent2.Name);
						}
					}
				}
				else
				{
					DriverBase d = agent2.Driver as DriverBase;
					if (d != null)
					{
						Common.Driver.Collections.DriverEventList events = d.Events;
						if (events.Count > 0)
						{
							Common.Driver.DriverEvent de = events[ci.EventID] as Common.Driver.DriverEvent;
							if (de != null)
							{
								return C4System.Instance.ItemManager.ReplaceText(ci.EventSource, de.RawDescription);
							}
						}
						//Is there another list of events?
						Common.Driver.Collections.DriverEventList dynamicEvents = d.DynamicEvents;
						if (dynamicEvents != null)
						{
							Common.Driver.DriverEvent de = dynamicEvents[ci.EventID] as Common.Driver.DriverEvent;
							if (de != null)
							{
								return C4System.Instance.ItemManager.ReplaceText(ci.EventSource, de.RawDescription);
							}
						}
						//At this point, we cannot figure out what the event is.
						return string.Format("UNKNOWN EVENT [{0}] For {1} Agent", ci.EventID.ToString(), d.Name);
					}
				}
			}
			return resultUnknown;
		}

		/// <summary>
		/// This tidies up the CodeItem tree into DSItems and checks if a code item's parent is enabled.
		/// </summary>
		/// <param name="codeItems">A list of all the code items we will iterate through, in search of CodeItem objects we are outputting to the UI. For each item, note that we must also do our children.</param>
		/// <param name="parentenabled">A bool value indicating whether our parent is enabled or not. Relevant to some of our other child code items, which must have the state of their parent.</param>
		/// <returns>An ArrayList of DSItem objects.</returns>
		private ArrayList ProcessCodeItems(ArrayList codeItems, bool parentenabled)
		{
			ArrayList cisResult = new ArrayList();

			// check our incoming items, sift through our nested children as well
			if (codeItems != null)
			{
				foreach (CodeItem tci in codeItems)
				{
					DSItem dsci = this.MakeNode(tci, parentenabled);
					// parentenabled is passed down unchanged, so each descendant receives the same
					// flag as the top-level event, whatever its own parent's state.
					dsci.Children = this.ProcessCodeItems(tci.CodeItems, parentenabled);
					cisResult.Add(dsci);
				}
			}

			return cisResult;
		}

		/// <summary>
		/// Creates a DSItem from a CodeItem.
		/// </summary>
		/// <param name="ci">The CodeItem to make into a DSItem.</param>
		/// <param name="parentenabled">Whether or not the parent object is enabled.</param>
		/// <returns>The newly-created DSItem.</returns>
		private DSItem MakeNode(CodeItem ci, bool parentenabled)
		{
			DSItem dsciResult;

			// command descriptions are slightly different than all the others
			// we need these defined as properties, so we can access them externally via the DSControl when double-clicked
			if( ci.EventSource.Equals( 100001 ) == true )
			{	// project specfic code item
				string description = ci.Description;
				if( description.StartsWith( "#!" ) == false )
				{
					description = CodeItemCommon.BuildVariableDescription( ci );
					if( string.IsNullOrEmpty( description ) )
						description = ci.Description;
				}

				dsciResult = new DSItem( ci.DeviceID, ci.EventID, C4System.Instance.ItemManager.ReplaceText( ci.DeviceID, CodeItemCommon.processCodeItemDescription( description ) ) );
			}
			else 
			{
				string name = string.Empty;

				// Show our expression
				if( ci.IsConditional == true && ci.ExpressionCodeItems.Count > 0 )
				{
					name = C4System.Instance.ItemManager.ReplaceText(ci.DeviceID, CodeItemCommon.processCodeItemDescription(ci.Description));

					foreach (CodeItem ci2 in ci.ExpressionCodeItems)
					{
						if ( ci2.IsOperator == true )
						{
							if (name.Length == 0)
								name = ci2.Description;
							else
								name = string.Format("{0}   {1}", name, ci2.Description);
						}
						else if ( ci2.IsConditional == true )
						{
							string conditional = string.Empty;
							if (ci2.DeviceID == 100001)
							{
								conditional = ci2.Description;
								if(conditional.StartsWith("#!") == false)
								{
									conditional = CodeItemCommon.BuildVariableDescription(ci2);
									if (string.IsNullOrEmpty(conditional))
										conditional = ci2.Description;
								}
								conditional = CodeItemCommon.processCodeItemDescription(conditional);
							}
							else
								conditional = C4System.Instance.ItemManager.ReplaceText(ci2.DeviceID, CodeItemCommon.processCodeItemDescription(ci2.Description.Replace("\n", " ")));

							//OR, AND goes on list.
							name = string.Format("{0}    {1}", name, conditional);
						}
					}
				}
				else
				{
					name = C4System.Instance.ItemManager.ReplaceText(ci.DeviceID, CodeItemCommon.processCodeItemDescription(ci.Description));
				}

				dsciResult = new DSItem( ci.DeviceID, ci.EventID, name );

				// now for tooltip operations
				dsciResult.ToolTip = CodeItemCommon.FormatCodeItemTooltip( ci );
			}

			// finish us up
			switch( ci.Type )
			{
				case CodeItemType.CODEITEMTYPE_COMMAND:
					dsciResult.SmallImage = this.m_codeItemImages.Images["command"];
					dsciResult.SmallImageName = "command";
					break;

				case CodeItemType.CODEITEMTYPE_CONDITIONAL:
					dsciResult.SmallImage = this.m_codeItemImages.Images["conditional"];
					dsciResult.SmallImageName = "conditional";
					break;

				case CodeItemType.CODEITEMTYPE_LOOP:
					dsciResult.SmallImage = this.m_codeItemImages.Images["loop"];
					dsciResult.SmallImageName = "loop";
					break;

				case CodeItemType.CODEITEMTYPE_ELSE:
					dsciResult.SmallImage = this.m_codeItemImages.Images["else"];
					dsciResult.SmallImageName = "else";
					break;

				case CodeItemType.CODEITEMTYPE_COMMENT:
					dsciResult.SmallImage = this.m_codeItemImages.Images["comment"];
					dsciResult.SmallImageName = "comment";
					break;
			}
			dsciResult.ItemType = DSItemType.DSTYPE_CODEITEM;
			dsciResult.CodeItem = ci;

			return dsciResult;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_infoPanel = new System.Windows.Forms.Panel();
            this.m_infoDetailTextBox = new System.Windows.Forms.TextBox();
            this.m_infoTitle = new System.Windows.Forms.Label();
            this.m_programmingPanel = new System.Windows.Forms.Panel();
            this.m_programmingDSControl = new Quasario.Designer.Controls.DSControl();
            this.m_programmingHeader = new Quasario.Designer.Controls.GradientPanel();
            this.m_infoHeader = new Quasario.Designer.Controls.GradientPanel();
            this.m_infoPanel.SuspendLayout();
            this.m_programmingPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_infoPanel
            // 
            this.m_infoPanel.Controls.Add(this.m_infoDetailTextBox);
            this.m_infoPanel.Controls.Add(this.m_infoTitle);
            this.m_infoPanel.Controls.Add(this.m_infoHeader);
            this.m_infoPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_infoPanel.Location = new System.Drawing.Point(0, 0);
            this.m_infoPanel.Name = "m_infoPanel";
            this.m_infoPanel.Size = new System.Drawing.Size(442, 123);
            this.m_infoPanel.TabIndex = 0;
            // 
            // m_infoDetailTextBox
            // 
            this.m_infoDetailTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_infoDetailTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.m_infoDetailTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_infoDetailTextBox.Location = new System.Drawing.Point(6, 45);
            this.m_infoDetailTextBox.Multiline = true;
            this.m_infoDetailTextBox.Name = "m_infoDetailTextBox";
            this.m_infoDetailTextBox.ReadOnly = true;
            this.m_infoDetailTextBox.Size = new System.Drawing.Size(433, 73);
            this.m_infoDetailTextBox.TabIndex = 2;
            // 
            // m_infoTitle
            // 
            this.m_infoTitle.AutoSize = true;
            this.m_infoTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_infoTitle.Location = new System.Drawing.Point(3, 26);
            this.m_infoTitle.Name = "m_infoTitle";
            this.m_infoTitle.Size = new System.Drawing.Size(76, 13);
            this.m_infoTitle.TabIndex = 1;
            this.m_infoTitle.Text = "Device Title";
            // 
            // m_programmingPanel
            // 
            this.m_programmingPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_programmingPanel.Controls.Add(this.m_programmingDSControl);
            this.m_programmingPanel.Controls.Add(this.m_programmingHeader);
            this.m_programmingPanel.Location = new System.Drawing.Point(0, 123);
            this.m_programmingPanel.Name = "m_programmingPanel";
            this.m_programmingPanel.Size = new System.Drawing.Size(442, 279);
            this.m_programmingPanel.TabIndex = 1;
            // 
            // m_programmingDSControl
            // 
            this.m_programmingDSControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_programmingDSControl.ComposerForm = null;
            this.m_programmingDSControl.DisplayEmpties = true;
            this.m_programmingDSControl.DSControlType = Quasario.Designer.Controls.DSControlType.DSCONTROLTYPE_COMPOSER;
            this.m_programmingDSControl.EmptyMessage = null;
            this.m_programmingDSControl.Location = new System.Drawing.Point(2, 25);
            this.m_programmingDSControl.Name = "m_programmingDSControl";
            this.m_programmingDSControl.Size = new System.Drawing.Size(440, 254);
            this.m_programmingDSControl.TabIndex = 1;
            this.m_programmingDSControl.RefreshList += new Quasario.Designer.Controls.RefreshListHandler(this.m_programmingDSControl_RefreshList);
            // 
            // m_programmingHeader
            // 
            this.m_programmingHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_programmingHeader.HasBottomBorder = true;
            this.m_programmingHeader.HasTopBorder = true;
            this.m_programmingHeader.Location = new System.Drawing.Point(0, 0);
            this.m_programmingHeader.Name = "m_programmingHeader";
            this.m_programmingHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.GRADIENTPANELTYPE_LARGE;
            this.m_programmingHeader.Size = new System.Drawing.Size(442, 23);
            this.m_programmingHeader.TabIndex = 0;
            this.m_programmingHeader.Text = "Device Programming";
            // 
            // m_infoHeader
            // 
            this.m_infoHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_infoHeader.HasBottomBorder = true;
            this.m_infoHeader.HasTopBorder = false;
            this.m_infoHeader.Location = new System.Drawing.Point(0, 0);
            this.m_infoHeader.Name = "m_infoHeader";
            this.m_infoHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.GRADIENTPANELTYPE_LARGE;
            this.m_infoHeader.Size = new System.Drawing.Size(442, 23);
            this.m_infoHeader.TabIndex = 0;
            this.m_infoHeader.Text = "Device Info";
            // 
            // DetailTab
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.Controls.Add(this.m_programmingPanel);
            this.Controls.Add(this.m_infoPanel);
            this.Name = "DetailTab";
            this.Size = new System.Drawing.Size(442, 413);
            this.Load += new System.EventHandler(this.DetailTab_Load);
            this.m_infoPanel.ResumeLayout(false);
            this.m_infoPanel.PerformLayout();
            this.m_programmingPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
