/*
 * Hosts a media-service UI that a driver defines, as two pages: a Now Playing page with the room's
 * queue and its actions, and a Navigator page with tab buttons, a back stack of screen controls
 * and a search box. Commands are built from the UI definition and sent through the driver for the
 * room picked in the room combo box. Completion handlers are marshalled onto the UI thread before
 * they run. Driver navigator events (queue changes, notifications, jump-to) arrive through
 * subscriptions made when the window handle exists, are filtered by room, and then dispatched.
 * Text shown to the user passes through GetText, which looks strings up in PO translation files
 * downloaded in the constructor, region file first. The navigator history stack is shared by
 * screen pushes, pops, tab changes and the system variables the screens can query, and its top
 * control is the one on show.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Quasario.Common;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using System.IO;
using System.Net;
using System.Globalization;

using media_service.Screens;

namespace media_service
{
	public class ControlControl : UserControl, INavigatorBrowser, ICommandSystemData
	{
        /// <summary>
        /// Response handler that the Now Playing page passes to ExecuteAction. Refresh asks for the
        /// queue again and rebuilds the action menu; both BrowseTo overloads forward to the owning
        /// control's navigator methods.
        /// </summary>
        class NowPlayingActionResponseHandler : INavigatorActionResponse
        {
            /// <summary>
            /// Owning control, set once in the constructor.
            /// </summary>
            ControlControl m_cc;

            public NowPlayingActionResponseHandler(ControlControl cc)
            {
                m_cc = cc;
            }

            #region INavigatorActionResponse Members

            void INavigatorActionResponse.Refresh()
            {
                m_cc.GetNowPlayingQueue();
                m_cc.UpdateNowPlayingActions();
            }

            void INavigatorActionResponse.BrowseTo(XmlNode screen, CommandParamSource source, bool replace)
            {
                ((INavigatorBrowser)m_cc).NavigateTo(screen, source, replace);
            }

            void INavigatorActionResponse.BrowseTo(string screen, CommandParamSource source, bool replace)
            {
                ((INavigatorBrowser)m_cc).NavigateTo(screen, source, replace);
            }

            #endregion
        }

		/// <summary>
		/// Driver that every command is sent through. It is assigned only by the Driver
		/// constructor, so the parameterless constructor leaves it null.
		/// </summary>
		readonly Driver m_driver;
		/// <summary>
		/// UI definition taken from the driver; the source of tabs, screens, actions, icon groups,
		/// notifications and search settings.
		/// </summary>
		UI m_ui;
		/// <summary>
		/// Tabs parsed from a dynamic TabsCommand reply. It is null while the static tabs in m_ui
		/// are in use, and FindTab uses that to choose where to look.
		/// </summary>
		Dictionary<string, Tab> m_tabs;

		public ControlControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Loads the controller's locale and its translations. A missing or empty locale falls back
		/// to "C", which LoadLanguage maps to en_US. A UIException raised here is rethrown as
		/// DriverControlException; other exceptions pass through unchanged.
		/// </summary>
		public ControlControl(Driver driver)
		{
			try
			{
				InitializeComponent();
				m_driver = driver;
				m_ui = m_driver.GetUI();

                m_locale = C4System.Instance.Controller.GetLocale();
                LoadLanguage(m_locale != null && !string.IsNullOrEmpty(m_locale.Locale) ? m_locale.Locale : "C");
			}
			catch (UIException ex)
			{
				throw new DriverControlException("Could not parse UI definition: " + ex.Message);
			}
		}

		public int SendDeviceCmd(DeviceCmd cmd, Room room)
		{
			return m_driver.SendDeviceCmd(cmd, room);
		}

		/// <summary>
		/// The wrapper delegate runs the caller's handler through Invoke when the reply arrives off
		/// the UI thread, so handlers can touch controls directly. Invoke blocks the driver's
		/// thread until the handler returns.
		/// </summary>
		public int SendDeviceCmd(DeviceCmd cmd, Room room, Driver.DeviceCmdCompletionHandler handler)
		{
			return m_driver.SendDeviceCmd(cmd, room, new Driver.DeviceCmdCompletionHandler(delegate(XmlNode data)
			{
				if (InvokeRequired)
				{
					Invoke(handler, new object[] { data });
					return;
				}

				handler(data);
			}));
		}

		/// <summary>
		/// Returns null when DeviceCmd.Build cannot build a command; both ExecuteCommand overloads
		/// treat that as failure and send nothing.
		/// </summary>
		public DeviceCmd BuildCommand(Command cmd, CommandParamSource source)
		{
			return DeviceCmd.Build(cmd, source);
		}

		/// <summary>
		/// Sends to CurrentRoom with no completion handler. A true result only means a command was
		/// built and handed to the driver.
		/// </summary>
		public bool ExecuteCommand(Command cmd, CommandParamSource source)
		{
			DeviceCmd deviceCmd = BuildCommand(cmd, source);
			if (deviceCmd != null)
			{
				SendDeviceCmd(deviceCmd, CurrentRoom);
				return true;
			}

			return false;
		}

		public bool ExecuteCommand(Command cmd, CommandParamSource source, Driver.DeviceCmdCompletionHandler handler)
		{
			DeviceCmd deviceCmd = BuildCommand(cmd, source);
			if (deviceCmd != null)
			{
				SendDeviceCmd(deviceCmd, CurrentRoom, handler);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Turns the reply into list form: each List/item node becomes a ListItemData in document
		/// order, and the Collection node is wrapped as ScreenData before both go to the results
		/// callback.
		/// </summary>
		public bool ExecuteDataCommand(Command cmd, CommandParamSource source, GetListDataResults results)
		{
			return ExecuteCommand(cmd, source, new Driver.DeviceCmdCompletionHandler(delegate(XmlNode data)
			{
				List<ListItemData> items = new List<ListItemData>();
				foreach (XmlNode item in data.SelectNodes("List/item"))
					items.Add(new ListItemData(item));

				results(items, new ScreenData(data.SelectSingleNode("Collection")));
			}));
		}

		/// <summary>
		/// An empty id gives null. Once dynamic tabs are loaded, only m_tabs is searched and an
		/// unknown id returns null without falling back to m_ui. Otherwise the static definition is
		/// searched.
		/// </summary>
		private Tab FindTab(String tabId)
		{
            if (string.IsNullOrEmpty(tabId))
                return null;

			if (m_tabs != null)
			{
                if (!m_tabs.ContainsKey(tabId))
                    return null;

                return m_tabs[tabId];
			}
			else
				return m_ui.FindTab(tabId);
		}

		/// <summary>
		/// Position of the playing entry in the last queue list, counting header items too; -1 when
		/// unknown. Kept so that an index-only update can unmark the old row.
		/// </summary>
		int m_nowPlayingIndex = -1;
		/// <summary>
		/// Maps queue positions to their list rows. Header items become groups rather than rows, so
		/// their positions have no entry.
		/// </summary>
		Dictionary<int, ListViewItem> m_nowPlayingRows = new Dictionary<int, ListViewItem>();

		/// <summary>
		/// Setting SelectedIndex to 0 raises comboRoom_SelectedIndexChanged, which already
		/// refreshes Now Playing for that room before SetupNowPlaying does so again. Pages the UI
		/// definition does not support are then removed, and Navigator is preferred over Now
		/// Playing as the starting page.
		/// </summary>
		private void ControlControl_Load(object sender, EventArgs e)
		{
            nowPlayingTitle.Text = "";
			navigatorTabs.Visible = true;

            comboRoom.Items.AddRange(C4System.Instance.ItemManager.GetRoomsInItem(C4System.Instance.SystemRoot).ToArray());
            
            if (comboRoom.Items.Count > 0)
                comboRoom.SelectedIndex = 0;

			if (m_ui.NowPlaying != null)
			{
                SetupNowPlaying();
			}
			else
				uiTab.TabPages.Remove(nowPlayingPage);

			// The Navigator page is dropped only when there is neither a tabs command nor any
			// static tab.
			if (m_ui.TabsCommand == null && m_ui.Tabs.Count == 0)
				uiTab.TabPages.Remove(navigatorPage);

			if (uiTab.TabPages.Count > 0)
			{
                if (uiTab.TabPages.Contains(navigatorPage))
					uiTab.SelectedIndex = uiTab.TabPages.IndexOf(navigatorPage);
				else if (uiTab.TabPages.Contains(nowPlayingPage))
					uiTab.SelectedIndex = uiTab.TabPages.IndexOf(nowPlayingPage);
			}
		}

		private string GetLanguageFileUrl(string locale)
		{
            if (string.IsNullOrWhiteSpace(locale))
                return null;

            string baseUrl = m_driver.GetTranslationUrl();
            if (string.IsNullOrEmpty(baseUrl))
                return null;

            if (!baseUrl.EndsWith("/"))
                baseUrl += "/";
            return TransformSpecialUrl(baseUrl + locale + ".po");
		}

        /// <summary>
        /// Downloads the PO file and reads it as UTF-8. A missing URL, an empty body or a
        /// WebException gives null; other exceptions propagate to the caller.
        /// </summary>
        POFile LoadPOFile(string locale)
        {
                string url = GetLanguageFileUrl(locale);
                if (!string.IsNullOrEmpty(url))
                {
                    try
                    {
                        HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;
                        using (Stream response = (req.GetResponse() as HttpWebResponse).GetResponseStream())
                        {
                            StreamReader reader = new StreamReader(response, Encoding.UTF8);
                            string contents = reader.ReadToEnd();
                            if (!string.IsNullOrEmpty(contents))
                            {
                                return new POFile(new StringReader(contents));
                            }
                        }
                    }
                    catch (WebException)
                    {
                    }
                }
            return null;
        }

        /// <summary>
        /// "C" is retried as en_US. A locale that splits into two parts on '-' or '_' loads both a
        /// region file and a language file; for example "en-us" loads "en_US" into m_langRegion and
        /// "en" into m_lang. Any other shape loads the string as given into m_lang and clears the
        /// region file. Returns true if either file loaded.
        /// </summary>
        bool LoadLanguage(string locale)
        {
            if (locale == "C")
                return LoadLanguage("en_US");
            else
            {
                string[] parts = locale.Split(new char[] { '-', '_' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 2)
                {
                    m_langRegion = LoadPOFile(parts[0].ToLowerInvariant() + "_" + parts[1].ToUpperInvariant());
                    m_lang = LoadPOFile(parts[0].ToLowerInvariant());
                }
                else
                {
                    m_lang = LoadPOFile(locale);
                    m_langRegion = null;
                }

                return m_lang != null || m_langRegion != null;
            }
        }

		/// <summary>
		/// Null when there are no rooms; also null when nothing is selected or the selected entry
		/// is not a Room.
		/// </summary>
		public Room CurrentRoom
		{
			get
			{
                if (comboRoom.Items.Count == 0)
                    return null;

                return comboRoom.SelectedItem as Room;
			}
		}

		/// <summary>
		/// Events are subscribed only while a window handle exists, which gives InvokeRequired and
		/// Invoke a handle to marshal through.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

			m_driver.DataReceived += new Driver.DataReceivedHandler( m_driver_DataReceived );
			m_driver.NavigatorEvent += new Driver.NavigatorEventHandler( m_driver_NavigatorEvent );
		}

		/// <summary>
		/// Tells the driver to tear down navigation (DESTROY_NAV, no room) and unsubscribes.
		/// Removing a newly created delegate works because delegates compare equal when they share
		/// a target and a method.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);
			
			m_driver.SendDeviceCmd( new DeviceCmd("DESTROY_NAV"), (Room)null );

			m_driver.DataReceived -= new Driver.DataReceivedHandler( m_driver_DataReceived );
			m_driver.NavigatorEvent -= new Driver.NavigatorEventHandler( m_driver_NavigatorEvent );
		}

		/// <summary>
		/// m_navPageLoaded is -1 when the navigator has not been loaded since it was last left, 0
		/// while dynamic tabs are being requested, and 1 once tab buttons are built. Selecting any
		/// other page resets it to -1, so returning to Navigator rebuilds the search box, history
		/// and tabs from scratch.
		/// </summary>
		private void uiTab_Selecting(object sender, TabControlCancelEventArgs e)
		{
			if (e.TabPage == navigatorPage)
			{
				if (m_navPageLoaded < 0)
				{
                    m_navPageLoaded = 0;
                    InitSearch();
                    ClearNavigatorHistory();
                    // Reset so that FindTab uses the static definition until a dynamic Tabs reply
                    // has been parsed. If the reply has no Tabs node, m_tabs stays null and the
                    // state stays at 0.
                    m_tabs = null;

                    if (m_ui.TabsCommand == null)
                        InitializeNavigatorTabs(m_ui.Tabs);
                    else
                    {
                        RemoveNavigatorTabs();

                        ExecuteCommand(m_ui.TabsCommand, new CommandParamSource(this), delegate(XmlNode node)
                        {
                            XmlNode tabs = node.SelectSingleNode("Tabs");
                            if (tabs != null)
                            {
                                try
                                {
                                    m_tabs = new Dictionary<string, Tab>();
                                    m_ui.ParseTabs(tabs, ref m_tabs);

                                    InitializeNavigatorTabs(m_tabs);
                                }
                                catch (UIException ex)
                                {
                                    MessageBox.Show(string.Format("Could not parse dynamic tabs: {0}", ex.Message));
                                }
                            }
                        });
                    }
				}
			}
			else
				m_navPageLoaded = -1;
		}

		/// <summary>
		/// A room change reloads the Now Playing actions and queue for the new room.
		/// </summary>
		private void comboRoom_SelectedIndexChanged(object sender, EventArgs e)
		{
            if (m_ui.NowPlaying != null)
            {
                UpdateNowPlayingActions();
                GetNowPlayingQueue();
            }
		}

		/// <summary>
		/// Formats the name and id on one line and the command's own string on the next.
		/// </summary>
		string ActionToString(Action action)
		{
			String strRet = String.Format("Action Name: {0} Id: {1}", action.Name, action.Id);
			return String.Format("{0}\n{1}", strRet, action.Command.ToString());
		}

        /// <summary>
        /// A null roomIds applies to every room; otherwise the event is dropped unless
        /// CurrentRoom's ID is listed. QueueChanged is handled only when the UI defines Now
        /// Playing; without it the name matches nothing in the chain and the event is ignored.
        /// </summary>
        private void HandleNavigatorEvent(int[] roomIds, string name, XmlNode data)
        {
            if (roomIds != null)
            {
                bool inRoom = false;
                foreach (int id in roomIds)
                {
                    if (id == CurrentRoom.ID)
                    {
                        inRoom = true;
                        break;
                    }
                }

                if (!inRoom) return;
            }

            if (m_ui.NowPlaying != null && name == "QueueChanged")
            {
                UpdateNowPlayingQueue(data);
            }

            else if (name == "DriverNotification")
            {
                ProcessNotification(data);
            }
            else if (name == "CloseDriverNotification")
            {
                ProcessCloseNotification(data);
            }
            else if (name == "JumpTo")
            {
                ProcessJumpToNotification(data);
            }
        }


		private delegate void HandleNavigatorEventDelegate(int[] roomIds, string name, XmlNode data);
		/// <summary>
		/// The driver may raise this on another thread; Invoke runs the handler on the UI thread
		/// and waits for it to finish.
		/// </summary>
		private void m_driver_NavigatorEvent( int[] roomIds, string name, XmlNode data )
		{
            if (InvokeRequired)
            {
                Invoke(new HandleNavigatorEventDelegate(HandleNavigatorEvent), new object[] { roomIds, name, data });
                return;
            }

            HandleNavigatorEvent(roomIds, name, data);
		}

		#region DEPRECATED Listeners
		private void m_driver_DataReceived( int seq, XmlNode data )			{ throw new Exception("The method or operation is not implemented."); }
		#endregion

		#region INavigatorBrowser Members

		/// <summary>
		/// True whenever the UI defines a BackCommand, even at the root; otherwise only when more
		/// than one screen is stacked.
		/// </summary>
		bool INavigatorBrowser.CanNavigateBack { get { return m_ui.BackCommand != null || m_navControlHistory.Count > 1; } }
		/// <summary>
		/// With more than one screen, drops the top and shows the one below it. At the root, clicks
		/// the checked tab button again, which clears the history and reloads that tab's first
		/// screen.
		/// </summary>
		private void PopScreen()
		{
            if (m_navControlHistory.Count > 1)
            {
                m_navControlHistory.Pop();
                UpdateNavigatorStrip();
                ShowNavScreen(m_navControlHistory.Peek());
            }
			else
			{
				foreach (ToolStripItem item in navigatorTabs.Items)
				{
					ToolStripButton btn = item as ToolStripButton;
					if (btn != null && btn.Tag is Tab && btn.Checked)
					{
						btn.PerformClick();
						break;
					}
				}
			}
		}

		/// <summary>
		/// When a BackCommand exists, the driver's reply decides: a ReplaceScreen node replaces the
		/// current screen, and any other reply pops locally. A first child that has its own
		/// children is an inline screen definition; otherwise the node's text is taken as a screen
		/// id.
		/// </summary>
		void INavigatorBrowser.NavigateBack()
		{
			if (m_ui.BackCommand != null)
			{
				CommandParamSource source = new CommandParamSource(this);
				ExecuteCommand(m_ui.BackCommand, source, delegate(XmlNode node)
				{
					XmlNode replaceNode = node.SelectSingleNode("ReplaceScreen");
					if (replaceNode != null)
					{
						if (replaceNode.FirstChild != null && replaceNode.FirstChild.HasChildNodes)
							((INavigatorBrowser)this).NavigateTo(replaceNode.FirstChild, source, true);
						else
							((INavigatorBrowser)this).NavigateTo(replaceNode.InnerText, source, true);
					}
					else
						PopScreen();
				});
			}
			else
				PopScreen();
		}

		/// <summary>
		/// Only accepts an element named Screen that has at least one child. Parse errors are
		/// reported in a message box, and nothing is pushed.
		/// </summary>
		void INavigatorBrowser.NavigateTo(XmlNode screen, CommandParamSource data, bool replace)
		{
			if (screen.FirstChild != null && screen.Name == "Screen")
			{
				try
				{
					Screen scr = Screen.FromXml(m_ui, screen);
					if (scr != null)
						PushScreen(scr, data, replace);
				}
				catch (UIException ex)
				{
					MessageBox.Show(string.Format("Error parsing dynamic screen: {0}", ex.Message));
				}
			}
			else
				MessageBox.Show("Driver did not return a dynamic Screen defintion");
		}

		/// <summary>
		/// The id prefix picks the route: "#" for special screens, "@" for a tab, and anything else
		/// for a screen id in the UI definition. FindScreen may return null, in which case
		/// CreateControlFromScreen pushes an error screen.
		/// </summary>
		void INavigatorBrowser.NavigateTo(string screenId, CommandParamSource data, bool replace)
		{
			if (screenId.StartsWith("#"))
			{
				// special screen navigation
				switch (screenId)
				{
					case "#nowplaying":
                        if (uiTab.TabPages.Contains(nowPlayingPage) && uiTab.SelectedTab != nowPlayingPage)
							uiTab.SelectedTab = nowPlayingPage;
						break;
					
					// Closes the nearest ancestor Form, found by walking Parent links; if none
					// exists, only the message box is shown.
					case "#home":
						MessageBox.Show("The driver requested this screen to be closed.");
						{
							Control parent = this.Parent;
							while (parent != null)
							{
								if (parent is Form)
								{
									(parent as Form).Close();
									break;
								}
								parent = parent.Parent;
							}
						}
						break;

					default:
						MessageBox.Show(string.Format("Unknown special screen: {0}", screenId), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						break;
				}
			}
			else if (screenId.StartsWith("@"))
			{
				// select a tab
                if (uiTab.TabPages.Contains(navigatorPage))
                {
                    if (uiTab.SelectedTab != navigatorPage)
                        uiTab.SelectedTab = navigatorPage;

                    // For example, "@Music" looks up tab "Music" and clicks the button tagged with
                    // it, which runs btnTab_Click and resets the history. The Navigator page is
                    // selected first. Nothing happens when that page was removed.
                    Tab tab = FindTab(screenId.Substring(1));
                    if (tab != null)
                    {
                        foreach (ToolStripItem item in navigatorTabs.Items)
                        {
                            ToolStripButton btn = item as ToolStripButton;
                            if (btn != null && btn.Tag == tab)
                            {
                                btn.PerformClick();
                                break;
                            }
                        }
                    }
                    else
                        MessageBox.Show(string.Format("Cannot navigate to tab {0}", screenId.Substring(1)), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
			}
			else
			{
				PushScreen(m_ui.FindScreen(screenId), data, replace);
			}
		}

		Action INavigatorBrowser.FindAction(string actionId)
		{
			return m_ui.FindAction(actionId);
		}

        /// <summary>
        /// Resolves an action id list against this control's UI definition through
        /// Action.ParseActionIds.
        /// </summary>
        public List<Action> ParseActions(string actionIds)
        {
            return Action.ParseActionIds(m_ui, actionIds);
        }

		/// <summary>
		/// Screens send commands through SendNavigatorCmd so that the Back button state is
		/// refreshed around each call.
		/// </summary>
		int INavigatorBrowser.SendDeviceCmd(DeviceCmd cmd, Driver.DeviceCmdCompletionHandler handler)
		{
			return SendNavigatorCmd(cmd, handler);
		}

		/// <summary>
		/// Checks the reply in a fixed order and acts only on the first match: RefreshScreen
		/// ("true" in any case, or "1") calls Refresh; NextScreen pushes; ReplaceScreen replaces;
		/// RemoveScreen pops. For example, &lt;NextScreen&gt;albums&lt;/NextScreen&gt; has only a
		/// text child, so "albums" is used as a screen id. Returns false when the reply asks for
		/// none of these.
		/// </summary>
		public bool HandleActionResponseDefault(XmlNode data, INavigatorActionResponse responseHandler, CommandParamSource source)
		{
			string refresh = UIHelper.GetOptionalString(data, "RefreshScreen");
			if (!string.IsNullOrEmpty(refresh) && (refresh.ToLower() == "true" || refresh == "1"))
			{
				responseHandler.Refresh();
				return true;
			}

			bool replace = false;
			XmlNode nextNode = data.SelectSingleNode("NextScreen");
			if (nextNode == null)
			{
				nextNode = data.SelectSingleNode("ReplaceScreen");
				if (nextNode != null)
					replace = true;
			}
			if (nextNode != null)
			{
				if (nextNode.FirstChild != null && nextNode.FirstChild.HasChildNodes)
					responseHandler.BrowseTo(nextNode.FirstChild, source, replace);
				else
					responseHandler.BrowseTo(nextNode.InnerText, source, replace);

				return true;
			}

			string remove = UIHelper.GetOptionalString(data, "RemoveScreen");
			if (!string.IsNullOrEmpty(remove) && (remove.ToLower() == "true" || remove == "1"))
			{
				PopScreen();
				return true;
			}

			return false;
		}

		/// <summary>
		/// If the action edits a property, the user is prompted with the command's current value
		/// for it ("" if absent) and the translated help text; cancelling returns false and sends
		/// nothing. The reply goes first to default handling and then to the caller's handler;
		/// either may be null. Returns true once the command is sent.
		/// </summary>
		public bool ExecuteAction(Action action, CommandParamSource source, INavigatorActionResponse responseHandler, Driver.DeviceCmdCompletionHandler handler)
		{
			DeviceCmd cmd = DeviceCmd.Build(action.Command, source);
			if (cmd != null)
			{
                if (!string.IsNullOrEmpty(action.EditProperty))
                {
                    string value = "";
                    if (cmd.ContainsKey(action.EditProperty))
                        value = cmd[action.EditProperty];

                    string helpText = action.EditHelpText;
                    if (!string.IsNullOrEmpty(helpText))
                        helpText = GetText(helpText);

                    if (ActionEditProperty.show(helpText, ref value) == DialogResult.OK)
                        cmd[action.EditProperty] = value;
                    else
                        return false;
                }

                SendDeviceCmd(cmd, CurrentRoom, new Driver.DeviceCmdCompletionHandler(delegate(XmlNode data)
                {
                    if (responseHandler != null)
                        HandleActionResponseDefault(data, responseHandler, source);

                    if (handler != null)
                        handler(data);
                }));
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// Starts enabled, with the translated action name. The selection comes from a selectable
		/// source's selected item or an item-data source's data; for any other source it is null.
		/// Filters are tried in order and the first match decides: Disable turns the action off,
		/// Change with a name swaps the text, and any other match stops with the defaults. A null
		/// selection matches only filters marked NoSelection.
		/// </summary>
		public void UpdateAction(Action action, CommandParamSource source, out bool enabled, out string text)
		{
			enabled = true;
			text = GetText(action.Name);

			if (action.Filters != null)
			{
				ItemDataBase selection = null;
				if (source is SelectableCommandParamSource)
					selection = (source as SelectableCommandParamSource).GetSelectedItem();
                else if (source is ItemDataCommandParamSource)
                    selection = (source as ItemDataCommandParamSource).Data;

				foreach (Filter filter in action.Filters)
				{
					if ((selection != null && selection.ApplyFilter(filter)) || (selection == null && filter.NoSelection))
					{
						if (filter.Type == ActionFilterType.Disable)
						{
							enabled = false;
							break;
						}
                        else if (filter.Type == ActionFilterType.Change && !string.IsNullOrEmpty(filter.Name))
                        {
                            text = GetText(filter.Name);
                            break;
                        }
                        else
                            break;
					}
				}
			}
		}

        private string TransformSpecialUrl(string url)
        {
            if (url.StartsWith("controller:"))
            {
                int slashIndex = url.IndexOf("//", 11);
                if (slashIndex >= 11)
                {
                    string path = slashIndex > 11 ? url.Substring(10, slashIndex - 10) : "";
                    string directorIP = m_driver.GetDirectorIP();
                    if (!string.IsNullOrEmpty(directorIP))
                        return "http://" + directorIP + path + "/" + url.Substring(slashIndex + 2);
                    else
                        return "";
                }
            }

            return url;
        }

		/// <summary>
		/// Copies the node list so that the List overload can enumerate it twice.
		/// </summary>
		public string PickImageUrl(XmlNodeList images, int targetWidth, int targetHeight)
		{
			List<XmlNode> nodeList = new List<XmlNode>();
			foreach (XmlNode child in images)
				nodeList.Add(child);

			return PickImageUrl(nodeList, targetWidth, targetHeight);
		}

		/// <summary>
		/// Picks the sized image whose width times height is closest to the target area, stopping
		/// early on an exact match. For example, for a 100x100 target, 64x64 differs by 5904 and
		/// 128x128 by 6384, so 64x64 wins. Unless the match is exact, the first image missing a
		/// width or height attribute replaces that choice. Images whose sizes do not parse are
		/// never picked. Returns the chosen node's text, or "" when nothing qualifies.
		/// </summary>
		public string PickImageUrl(List<XmlNode> images, int targetWidth, int targetHeight)
		{
			XmlNode closestImage = null;
			int targetArea = targetWidth * targetHeight;
			int minSqErr = -1;

			foreach (XmlNode child in images)
			{
				int width, height;

				// find closest image based on where the area error of the image is smallest
				if (child.Attributes["width"] != null && child.Attributes["height"] != null &&
					int.TryParse(child.Attributes["width"].Value, out width) && int.TryParse(child.Attributes["height"].Value, out height))
				{
					int sqErr = Math.Abs(targetArea - (width * height));
					if (minSqErr < 0 || sqErr < minSqErr)
					{
						closestImage = child;
						minSqErr = sqErr;
					}

					if (sqErr == 0)
						break;
				}
			}

			if (minSqErr != 0)
			{
				// if nothing with x and y sizes was found as close as 0 error
				// grab the first one that doesn't specify x and y
				foreach (XmlNode child in images)
				{
					if (child.Attributes["width"] == null || child.Attributes["height"] == null)
					{
						closestImage = child;
						break;
					}
				}
			}

			if (closestImage == null)
				return "";

			return closestImage.InnerText;
		}

		/// <summary>
		/// Transforms the URL, allows cached responses, and decodes the body as a Bitmap. Any
		/// exception, or an empty URL after transformation, gives null.
		/// </summary>
		public Image LoadImage(string url)
		{
            try
            {
                url = TransformSpecialUrl(url);

                if (String.IsNullOrEmpty(url))
                    return null;

                WebRequest wreq = WebRequest.Create(url);

                wreq.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.CacheIfAvailable);

                Stream s = wreq.GetResponse().GetResponseStream();


                Bitmap bitmap = new Bitmap(s);
                s.Dispose();

                return bitmap;
            }
            catch
            {
                return null;
            }
		}

		/// <summary>
		/// Uses the same closest-area rule over the icon group, but without the unsized fallback.
		/// An unknown id or an empty group gives null.
		/// </summary>
		public Image LoadIcon(string id, int targetWidth, int targetHeight)
		{
            IconGroup group;
            if (m_ui.IconGroups.TryGetValue(id, out group))
            {
                int targetArea = targetWidth * targetHeight;
                int minSqErr = -1;
                Icon closestIcon = null;

                foreach (Icon icon in group.Icons)
                {
                    int sqErr = Math.Abs(targetArea - (icon.Width * icon.Height));
                    if (minSqErr < 0 || sqErr < minSqErr)
                    {
                        closestIcon = icon;
                        minSqErr = sqErr;
                    }

                    if (sqErr == 0)
                        break;
                }

                if (closestIcon != null)
                    return LoadImage(closestIcon.Url);
            }


			return null;
		}

        /// <summary>
        /// Reads from start up to the first unescaped double quote; a backslash makes the next
        /// character literal and is itself dropped. For example, the text a\"b"x read from 0
        /// returns a"b with next set to 5. Without a closing quote, it returns null and sets next
        /// to -1.
        /// </summary>
        static string readEscapedString(string str, int start, out int next)
        {
            StringBuilder unescaped = new StringBuilder();
            bool escape = false;
            for (int i = start; i < str.Length; ++i)
            {
                char ch = str[i];
                if (!escape)
                {
                    if (ch == '\\')
                    {
                        escape = true;
                        continue;  // continue so escape backslash isn't copied into output string
                    }
                    else if (ch == '"')
                    {
                        next = i + 1;
                        return unescaped.ToString();
                    }
                }
                else
                    escape = false;

                unescaped.Append(ch);
            }
            next = -1;
            return null;
        }

        /// <summary>
        /// Language-only and region-specific translations; either may be null when its download
        /// failed.
        /// </summary>
        POFile m_lang, m_langRegion;

        /// <summary>
        /// Tries the region file first, then the language file. Empty or untranslated text comes
        /// back unchanged.
        /// </summary>
        string TranslateText(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                string newText;

                // search the region specific PO file first
                if (m_langRegion != null && m_langRegion.TryGetValue(text, out newText))
                    return newText;
                else if (m_lang != null && m_lang.TryGetValue(text, out newText))
                    return newText;
            }

            return text;
        }

		/// <summary>
		/// Plain strings are only translated. Strings that start with #!" are templates of the form
		/// #!"template";key="value"... . The template alone is translated, then each {key} is
		/// replaced by its value. For example, #!"Play {n} songs";n="3" gives "Play 3 songs". An
		/// unterminated template gives "".
		/// </summary>
		public string GetText(string str)
		{
            if (str.StartsWith("#!\""))
            {
                int start;
                string template = readEscapedString(str, 3, out start);
                if (template != null)
                {
                    Dictionary<string, string> replacements = new Dictionary<string, string>();

                    // parse replacement strings
                    while (start >= 0 && start < str.Length && str[start] == ';')
                    {
                        int equals = str.IndexOf("=\"", start + 1);
                        if (equals <= start + 1)
                            break;

                        string key = str.Substring(start + 1, equals - start - 1);
                        string val = readEscapedString(str, equals + 2, out start);
                        if (val != null)
                            replacements[key] = val;
                    }

                    // translate template
                    template = TranslateText(template);
                    
                    // substitute replacements into template
                    StringBuilder output = new StringBuilder();
                    int i = 0;
                    while (i < template.Length)
                    {
                        // Finds the next escape or macro opener; despite its name, backSlash may
                        // point at either '\' or '{'.
                        int backSlash = template.IndexOfAny(new char[] { '\\', '{' }, i);
                        if (backSlash < 0)
                        {
                            output.Append(template.Substring(i));
                            break;
                        }
                        char ch = template[backSlash];
                        switch (ch)
                        {
                            case '\\':
                                // escape character
                                if (backSlash > i)
                                    output.Append(template.Substring(i, backSlash - i));

                                // A trailing backslash appends nothing, and i moves past the end,
                                // which ends the loop.
                                if (backSlash + 1 < template.Length)
                                    output.Append(template[backSlash + 1]);
                                i = backSlash + 2;
                                break;

                            case '{':
                                // substitution macro
                                int endBrace = template.IndexOf('}', backSlash + 1);
                                if (endBrace >= 0)
                                {
                                    output.Append(template.Substring(i, backSlash - i));

                                    string key = template.Substring(backSlash + 1, endBrace - backSlash - 1);
                                    // Unknown keys are left in the output as written, braces
                                    // included. A '{' with no closing brace is copied as plain
                                    // text.
                                    if (replacements.ContainsKey(key))
                                        output.Append(replacements[key]);
                                    else
                                        output.Append(template.Substring(backSlash, endBrace - backSlash + 1));

                                    i = endBrace + 1;
                                }
                                else
                                {
                                    output.Append(template.Substring(i, backSlash - i + 1));
                                    i = backSlash + 1;
                                }
                                break;
                        }
                    }

                    return output.ToString();
                }
                else
                    return "";
            }

            return TranslateText(str);
		}

        /// <summary>
        /// The control itself answers the system variables that screen commands ask for.
        /// </summary>
        ICommandSystemData INavigatorBrowser.CommandSystemData { get { return this; } }
        /// <summary>
        /// "menu" is "", "screenDepth" is the history count, and "screenId" is the id of the top
        /// screen, or "" when the history is empty. Unknown names return false with "".
        /// </summary>
        bool ICommandSystemData.GetSystemVariable(string name, out string value)
        {
            switch (name)
            {
                case "menu":
                    value = "";
                    return true;

                case "screenDepth":
                    value = m_navControlHistory.Count.ToString(CultureInfo.InvariantCulture);
                    return true;

                case "screenId":
                    if (m_navControlHistory.Count > 0)
                    {
                        INavigatorScreen navScreen = m_navControlHistory.Peek() as INavigatorScreen;
                        value = navScreen.Screen.Id;
                    }
                    else
                        value = "";
                    return true;

                default:
                    value = "";
                    return false;
            }
        }
        #endregion

        /// <summary>
        /// If a notification is already showing, the new one is queued. Otherwise it is shown, and
        /// anything queued while it was up is shown afterwards, oldest first.
        /// </summary>
        private void ProcessNotification(XmlNode data)
        {
            if (m_showingNotification == null)
            {
                ShowNotification(data);
                while (m_notificationQueue.Count > 0)
                {
                    XmlNode dataCopy = m_notificationQueue[0];
                    m_notificationQueue.RemoveAt(0);
                    ShowNotification(dataCopy);
                }
            }
            else
                m_notificationQueue.Add(data);
        }

        /// <summary>
        /// Navigates with no parameter source. The same "#" and "@" prefixes as in NavigateTo
        /// apply.
        /// </summary>
        private void ProcessJumpToNotification(XmlNode data)
        {
            string navId = data.SelectSingleNode("ScreenId").InnerText;
            if (!string.IsNullOrEmpty(navId))
                ((INavigatorBrowser)this).NavigateTo(navId, null, false);
        }


        /// <summary>
        /// Closes the showing dialog if its InstanceId matches, and drops queued notifications with
        /// the same id. The loop runs backwards so that RemoveAt does not shift the entries still
        /// to be checked.
        /// </summary>
        private void ProcessCloseNotification(XmlNode data)
        {
            string instanceId = data.SelectSingleNode("InstanceId").InnerText;
            if (!string.IsNullOrWhiteSpace(instanceId))
            {
                if (m_showingNotification != null && m_currentNotificationDialog != null)
                {
                    XmlNode showingInstanceId = m_showingNotification.SelectSingleNode("InstanceId");
                    if (showingInstanceId != null && showingInstanceId.InnerText == instanceId)
                    {
                        m_currentNotificationDialog.Close();
                        m_currentNotificationDialog = null;
                        m_showingNotification = null;
                    }
                }

                for (int i = m_notificationQueue.Count - 1; i >= 0; --i)
                {
                    XmlNode n = m_notificationQueue[i].SelectSingleNode("InstanceId");
                    if (n != null && n.InnerText == instanceId)
                        m_notificationQueue.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Id, Title and Message are required; a missing one raises NullReferenceException, which
        /// is reported in a message box. The Context node's inner XML is wrapped in a single
        /// &lt;context&gt; root so that it loads as one document; malformed XML is reported as an
        /// invalid context. A screen button navigates to its screen, and a command button runs its
        /// command and follows any NextScreen. The finally block clears the showing state so that
        /// the next notification can be shown.
        /// </summary>
        private void ShowNotification(XmlNode data)
        {
            m_showingNotification = data;
            try
            {
                string id = data.SelectSingleNode("Id").InnerText;
                string title = data.SelectSingleNode("Title").InnerText;
                string message = data.SelectSingleNode("Message").InnerText;

                string context = UIHelper.GetOptionalString(data, "Context");

                XmlNodeList images = data.SelectNodes("Image");

                XmlNode contextNode = data.SelectSingleNode("Context");
                XmlNode commandContextNode = null;
                if (contextNode != null)
                {
                    XmlDocument dummy = new XmlDocument();
                    dummy.LoadXml("<context>" + contextNode.InnerXml + "</context>");
                    commandContextNode = dummy.FirstChild;
                }

                NotificationBase notif = m_ui.FindNotification(id);
                if (notif != null)
                {
                    m_currentNotificationDialog = new DriverNotification(this, notif, title, message, images);
                    NotificationButtonBase navigateToButton = m_currentNotificationDialog.ShowDialog();
                    if (navigateToButton != null)
                    {
                        NotificationCommandParamSource source = new NotificationCommandParamSource(this, notif, commandContextNode);
                        if (navigateToButton is NotificationScreenButton)
                        {
                            if (!string.IsNullOrEmpty((navigateToButton as NotificationScreenButton).ScreenId))
                                ((INavigatorBrowser)this).NavigateTo((navigateToButton as NotificationScreenButton).ScreenId, source, false);
                        }
                        else if (navigateToButton is NotificationCommandButton)
                        {
                            ExecuteCommand((navigateToButton as NotificationCommandButton).Command, source, delegate(XmlNode node)
                            {
                                XmlNode nextNode = node.SelectSingleNode("NextScreen");
                                if (nextNode != null)
                                {
                                    if (nextNode.FirstChild != null && nextNode.FirstChild.HasChildNodes)
                                        ((INavigatorBrowser)this).NavigateTo(nextNode.FirstChild, source, false);
                                    else
                                        ((INavigatorBrowser)this).NavigateTo(nextNode.InnerText, source, false);

                                }
                            });
                        }
                    }
                }
                else
                    MessageBox.Show(string.Format("Notification '{0}' not defined", id), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (NullReferenceException)
            {
                MessageBox.Show("Error handling Notification", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (XmlException)
            {
                MessageBox.Show("Invalid notification context", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                m_showingNotification = null;
                m_currentNotificationDialog = null;
            }
        }
        
        /// <summary>
        /// The list, its label and the title show only when the UI defines list info for Now
        /// Playing. GetQueue is sent without a handler; the list itself is rebuilt in
        /// UpdateNowPlayingQueue on a QueueChanged event.
        /// </summary>
        private void SetupNowPlaying()
        {
            UpdateNowPlayingActions();

            bool isListScb = m_ui.NowPlaying.ListInfo != null;
            nowPlayingToolStripLabel.Visible = nowPlayingTitle.Visible = nowPlayingListView.Visible = isListScb;

            GetNowPlayingQueue();
        }

        /// <summary>
        /// NowPlaying data from the last queue update; feeds the Now Playing action menu and its
        /// commands.
        /// </summary>
        ScreenData m_nowPlayingData;
        /// <summary>
        /// Item whose action menu was last opened. It is cleared on every queue request and list
        /// rebuild, so a stale menu click does nothing.
        /// </summary>
        ItemDataBase m_nowPlayingSelectedItemData;
        public void GetNowPlayingQueue()
        {
            m_nowPlayingSelectedItemData = null;
            SendDeviceCmd(new DeviceCmd("GetQueue"), CurrentRoom);
        }

        /// <summary>
        /// Returns -1 when the node is missing or its text is not an integer.
        /// </summary>
        private int GetNodeIntValue(XmlNode node, string path)
        {
            XmlNode selectNode = node.SelectSingleNode(path);
            if (selectNode != null)
            {
                int val = -1;
                if (!int.TryParse(selectNode.InnerText, out val))
                    return -1;

                return val;
            }

            return -1;
        }

        /// <summary>
        /// Builds a fresh font from the list view's font with only the bold flag changed.
        /// </summary>
        private void MarkNowPlayingListItem(ListViewItem item, bool nowPlaying)
        {
            if (nowPlaying)
                item.Font = new Font(nowPlayingListView.Font, nowPlayingListView.Font.Style | FontStyle.Bold);
            else
                item.Font = new Font(nowPlayingListView.Font, nowPlayingListView.Font.Style & ~FontStyle.Bold);
        }

        /// <summary>
        /// A reply with a List node rebuilds every row. Header items start a group that collects
        /// the rows after them. For example, items [header "Album A", "Song 1", "Song 2"] with
        /// NowPlayingIndex 2 bold "Song 2" and map positions 1 and 2 to rows. A reply without a
        /// List but with a new index only moves the bold mark and the title. XML errors are
        /// ignored, and the action menu is refreshed in every case.
        /// </summary>
        private void UpdateNowPlayingQueue(XmlNode data)
        {
            try
            {
                XmlNode nowPlaying = data.SelectSingleNode("NowPlaying");
                if (nowPlaying != null)
                    m_nowPlayingData = new ScreenData(nowPlaying);

                if (m_ui.NowPlaying.ListInfo != null)
                {
                    int oldIndex = m_nowPlayingIndex;
                    m_nowPlayingIndex = GetNodeIntValue(data, "NowPlayingIndex");

                    XmlNode list = data.SelectSingleNode("List");
                    if (list != null)
                    {
                        m_nowPlayingSelectedItemData = null;
                        m_nowPlayingRows.Clear();
                        
                        nowPlayingListView.Items.Clear();
                        nowPlayingImages.Images.Clear();
                        bool gotTitle = false;
                        int nextIndex = 0;
                        int nextImageIndex = 0;
                        ListViewGroup lastGroup = null;
                        foreach (XmlNode child in list.SelectNodes("item"))
                        {
                            ListItemData item = new ListItemData(child);

                            // The post-increment compares the current position and advances it, so
                            // nextIndex - 1 below is this item's position.
                            bool nowPlayingItem = nextIndex++ == m_nowPlayingIndex;
                            string itemTitle = item.get(m_ui.NowPlaying.ListInfo.TitleProperty);
                            if (m_ui.NowPlaying.ListInfo.WillTranslate != null &&
                                item.ContainsKey(m_ui.NowPlaying.ListInfo.WillTranslate.Property) &&
                                m_ui.NowPlaying.ListInfo.WillTranslate.ValidValues.Contains(item.get(m_ui.NowPlaying.ListInfo.WillTranslate.Property)))
                            {
                                itemTitle = GetText(itemTitle);
                            }

                            if (nowPlayingItem)
                            {
                                nowPlayingTitle.Text = itemTitle;
                                gotTitle = true;
                            }

                            if (m_ui.NowPlaying.ListInfo.IsHeader != null &&
                                item.ContainsKey(m_ui.NowPlaying.ListInfo.IsHeader.Property) &&
                                m_ui.NowPlaying.ListInfo.IsHeader.ValidValues.Contains(item.get(m_ui.NowPlaying.ListInfo.IsHeader.Property)))
                            {
                                ListViewGroup group = new ListViewGroup();
                                group.Header = itemTitle;

                                nowPlayingListView.Groups.Add(group);
                                lastGroup = group;
                            }
                            else
                            {
                                string itemSubtitle = item.ContainsKey(m_ui.NowPlaying.ListInfo.SubTitleProperty) ? item.get(m_ui.NowPlaying.ListInfo.SubTitleProperty) : "";
                                ListViewItem listItem = nowPlayingListView.Items.Add(itemTitle);
                                m_nowPlayingRows[nextIndex - 1] = listItem;

                                listItem.UseItemStyleForSubItems = true;
                                
                                MarkNowPlayingListItem(listItem, nowPlayingItem);

                                if (lastGroup != null)
                                    listItem.Group = lastGroup;

                                if (!string.IsNullOrEmpty(m_ui.NowPlaying.ListInfo.ImageProperty) && item.ContainsKey(m_ui.NowPlaying.ListInfo.ImageProperty))
                                {
                                    string image = item.get(m_ui.NowPlaying.ListInfo.ImageProperty);
                                    // A row gets an image only when its URL yields a bitmap, so
                                    // image indexes stay consecutive among the rows that have one.
                                    if (!string.IsNullOrEmpty(image) && LoadImage(image) != null)
                                    {
                                        nowPlayingImages.Images.Add(LoadImage(image));
                                        listItem.ImageIndex = nextImageIndex++;
                                    }
                                }
                                listItem.SubItems.Add(itemSubtitle);

                                listItem.Tag = item;
                            }
                        }

                        // The image list is attached only when at least one image loaded, which
                        // avoids an empty icon column.
                        nowPlayingListView.SmallImageList = nowPlayingImages.Images.Count > 0 ? nowPlayingImages : null;

                        nowPlayingTitle.Visible = gotTitle;
                    }
                    else if (m_nowPlayingIndex != oldIndex)
                    {
                        ListViewItem item;
                        if (m_nowPlayingRows.TryGetValue(oldIndex, out item))
                            MarkNowPlayingListItem(item, false);

                        if (m_nowPlayingRows.TryGetValue(m_nowPlayingIndex, out item))
                        {
                            MarkNowPlayingListItem(item, true);
                            
                            nowPlayingTitle.Text = item.Text;
                            nowPlayingTitle.Visible = true;
                        }
                        else
                            nowPlayingTitle.Visible = false;
                    }
                }
            }
            catch (XmlException) 
            { 
            }

            UpdateNowPlayingActions();
        }

        /// <summary>
        /// Runs the action against the now-playing data as a screen source, and refreshes the Now
        /// Playing page through the response handler.
        /// </summary>
        private void nowPlayingAction_Click(object sender, EventArgs e)
        {
            Action action = (sender as ToolStripMenuItem).Tag as Action;

            CommandParamSource source = new ScreenCommandParamSource(this, m_nowPlayingData);
			ExecuteAction(action, source, new NowPlayingActionResponseHandler(this), null);
        }
        
        XmlNode m_showingNotification;  // currently showing DriverNotification (XmlNode)
        DriverNotification m_currentNotificationDialog;  // notification dialog showing right now (DriverNotification)
		Quasario.Client.Controller.LocaleInfo m_locale;

        /// <summary>
        /// Uses the action ids named in the now-playing data when that property is set and present,
        /// and otherwise the static list. Disabled actions are left out entirely rather than
        /// greyed. The drop-down stays visible whenever actions are configured, and is disabled
        /// when none survive the filters.
        /// </summary>
        public void UpdateNowPlayingActions()
        {
	        List<Action> actions = null;
			if (!string.IsNullOrEmpty(m_ui.NowPlaying.ActionIdsProperty) && m_nowPlayingData != null && m_nowPlayingData.ContainsKey(m_ui.NowPlaying.ActionIdsProperty))
				actions = ParseActions(m_nowPlayingData.get(m_ui.NowPlaying.ActionIdsProperty));
			else
				actions = m_ui.NowPlaying.Actions;

            nowPlayingActions.DropDownItems.Clear();
            if (actions != null && actions.Count > 0)
            {
                bool actionsAdded = false;

				ItemDataCommandParamSource source = new ItemDataCommandParamSource(this, m_nowPlayingData);

                foreach (Action action in actions)
                {
                    bool enabled;
                    string text;
                    UpdateAction(action, source, out enabled, out text);
                    if (enabled)
                    {
                        ToolStripMenuItem item = new ToolStripMenuItem();
                        item.Tag = action;
                        item.Click += new EventHandler(nowPlayingAction_Click);
                        item.Enabled = enabled;

                        item.Text = text;

                        nowPlayingActions.DropDownItems.Add(item);
                        actionsAdded = true;
                    }
                }

                nowPlayingActions.Visible = true;
                nowPlayingActions.Enabled = actionsAdded;
            }
            else
                nowPlayingActions.Visible = false;
        }

        /// <summary>
        /// Acts on the item saved when the menu was opened, not on the current selection.
        /// </summary>
        private void nowPlayingItemActionMenuItem_Click(object sender, EventArgs e)
        {
            if (m_nowPlayingSelectedItemData == null)
                return;

            Action action = (sender as ToolStripMenuItem).Tag as Action;

			CommandParamSource source = new ItemDataCommandParamSource(this, m_nowPlayingSelectedItemData);
			ExecuteAction(action, source, new NowPlayingActionResponseHandler(this), null);
        }

        /// <summary>
        /// Uses per-item action ids when the item carries them, and otherwise the list's static
        /// actions. Returns false, leaving the selected item unchanged, when no enabled action
        /// remains, so the caller can fall back to the default action.
        /// </summary>
        private bool ShowNowPlayingItemActionMenu(Point screenPos, ListItemData item)
        {
	        List<Action> actions = null;
			if (!string.IsNullOrEmpty(m_ui.NowPlaying.ListInfo.ItemActionIdsProperty) && item.ContainsKey(m_ui.NowPlaying.ListInfo.ItemActionIdsProperty))
				actions = ParseActions(item.get(m_ui.NowPlaying.ListInfo.ItemActionIdsProperty));
			else
				actions = m_ui.NowPlaying.ListInfo.Actions;


            nowPlayingItemActionsMenu.Items.Clear();

            if (actions != null && actions.Count > 0)
            {
                bool actionsAdded = false;

				ItemDataCommandParamSource source = new ItemDataCommandParamSource(this, item);
                foreach (Action action in actions)
                {
                    bool enabled;
                    string text;
                    UpdateAction(action, source, out enabled, out text);
                    if (enabled)
                    {
                        ToolStripMenuItem menuItem = new ToolStripMenuItem();
                        menuItem.Tag = action;
                        menuItem.Click += new EventHandler(nowPlayingItemActionMenuItem_Click);
                        nowPlayingItemActionsMenu.Items.Add(menuItem);

                        menuItem.Enabled = enabled;
                        menuItem.Text = text;

                        actionsAdded = true;
                    }
                }

                if (actionsAdded)
                {
                    m_nowPlayingSelectedItemData = item;

                    nowPlayingItemActionsMenu.Show(screenPos);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Rows activate on a single click. The action menu opens under the row; when it has
        /// nothing to show, the default action runs, overridden by the item's own default-action id
        /// when it has one.
        /// </summary>
        private void nowPlayingListView_ItemActivate(object sender, EventArgs e)
        {
            if (m_ui.NowPlaying == null || m_ui.NowPlaying.ListInfo == null)
                return;

            if (nowPlayingListView.SelectedItems.Count > 0)
            {
                ListViewItem item = nowPlayingListView.SelectedItems[0];
                ListItemData data = item.Tag as ListItemData;

				if (!ShowNowPlayingItemActionMenu(nowPlayingListView.PointToScreen(new Point(item.Bounds.Left, item.Bounds.Bottom)), data))
				{
					Action action = m_ui.NowPlaying.ListInfo.DefaultAction;
					if (!string.IsNullOrEmpty(m_ui.NowPlaying.ListInfo.ItemDefaultActionProperty) && data.ContainsKey(m_ui.NowPlaying.ListInfo.ItemDefaultActionProperty))
						action = m_ui.FindAction(data.get(m_ui.NowPlaying.ListInfo.ItemDefaultActionProperty));

					if (action != null)
					{
						CommandParamSource source = new ItemDataCommandParamSource(this, data);
						ExecuteAction(action, source, new NowPlayingActionResponseHandler(this), null);
					}
				}
            }
        }

		#region Navigation

		/// <summary>
		/// Refreshes the Back button before sending and again once the reply arrives, then calls
		/// the caller's handler if there is one.
		/// </summary>
		public int SendNavigatorCmd(DeviceCmd cmd, Driver.DeviceCmdCompletionHandler handler)
		{
			UpdateNavigatorStrip();
			return SendDeviceCmd(cmd, CurrentRoom, delegate(XmlNode data)
			{
				UpdateNavigatorStrip();
				if (handler != null)
					handler(data);
			});
		}

		private void UpdateNavigatorStrip()
		{
			navBackbtn.Enabled = ((INavigatorBrowser)this).CanNavigateBack;
		}

		/// <summary>
		/// Pops every screen and removes its control from the page. The Back button is refreshed
		/// only when something was removed.
		/// </summary>
		private void ClearNavigatorHistory()
		{
            bool screenRemoved = false;

            while (m_navControlHistory.Count > 0)
            {
				UserControl ctl = m_navControlHistory.Pop();
				navigatorPage.Controls.Remove(ctl);

                screenRemoved = true;
            }

            if (screenRemoved)
                UpdateNavigatorStrip();
		}

        #region class SearchFilterItem
        /// <summary>
        /// Search combo entry; the combo displays Name, which holds the translated filter name.
        /// </summary>
        class SearchFilterItem
        {
            public SearchFilterItem(string name, SearchFilter filter)
            {
                Name = name;
                Filter = filter;
            }

            public string Name { get; private set; }
            public SearchFilter Filter { get; private set; }
        }
        #endregion

        /// <summary>
        /// Only filters that have a screen are listed. Selecting the first one raises the
        /// SelectedIndexChanged handler; its search does nothing while the italic placeholder
        /// shows, and history is loaded. The filter combo is shown only when there is more than one
        /// filter.
        /// </summary>
        private void InitSearch()
        {
            bool anyFilters = false;
            searchFiltersComboBox.Items.Clear();
            searchFiltersComboBox.ComboBox.DisplayMember = "Name";
            if (m_ui.Search != null)
            {
                foreach (SearchFilter filter in m_ui.Search.SearchFilters)
                {
                    if (filter.Screen != null)
                    {
                        searchFiltersComboBox.Items.Add(new SearchFilterItem(GetText(filter.Name), filter));
                        anyFilters = true;
                    }
                }

                if (anyFilters)
                {
                    searchFiltersComboBox.SelectedIndex = 0;
                    UpdateSearchHistory();
                }
            }

            if (!anyFilters)
                searchTextBox.AutoCompleteCustomSource.Clear();

            searchSeparator.Visible = anyFilters;
            searchTextBox.Visible = anyFilters;
            searchFiltersComboBox.Visible = anyFilters && searchFiltersComboBox.Items.Count > 1;
        }

        /// <summary>
        /// Asks the driver for search history with empty search text and the selected filter's id,
        /// then fills autocomplete from each item's text property, skipping empty values.
        /// </summary>
        private void UpdateSearchHistory()
        {
            SearchFilter filter = (searchFiltersComboBox.SelectedItem as SearchFilterItem).Filter;
            if (m_ui.Search != null && m_ui.Search.SearchHistory != null && m_ui.Search.SearchHistory.DataCommand != null && filter != null)
            {
                ExecuteCommand(m_ui.Search.SearchHistory.DataCommand, new SearchCommandParamSource(this, string.Empty, filter.Id), delegate(XmlNode node)
                {
                    AutoCompleteStringCollection autoCompleteSource = new AutoCompleteStringCollection();
                    foreach (XmlNode item in node.SelectNodes("List/item"))
                    {
                        string text = UIHelper.GetOptionalString(item, m_ui.Search.SearchHistory.TextProperty);
                        if (!string.IsNullOrEmpty(text))
                        {
                            autoCompleteSource.Add(text);
                        }
                    }

                    searchTextBox.AutoCompleteCustomSource = autoCompleteSource;
                });
            }
            else
                searchTextBox.AutoCompleteCustomSource.Clear();
        }

		/// <summary>
		/// Buttons are collected first and removed afterwards, because removing while enumerating
		/// Items would break the enumeration. Only buttons tagged with a Tab are removed; the Back
		/// button and search items stay.
		/// </summary>
		private void RemoveNavigatorTabs()
		{
			List<ToolStripButton> buttons = new List<ToolStripButton>();
			foreach (ToolStripItem item in navigatorTabs.Items)
			{
				ToolStripButton button = item as ToolStripButton;
				if (button != null && button.Tag is Tab)
					buttons.Add(button);
			}
			foreach (ToolStripButton button in buttons)
				navigatorTabs.Items.Remove(button);
		}

		/// <summary>
		/// Marks the navigator as loaded and creates one button per tab in dictionary order. The
		/// first button is checked, and its tab is opened. '&amp;' is doubled so that it shows
		/// literally instead of marking a mnemonic. An empty dictionary leaves an empty history and
		/// no screen.
		/// </summary>
		private void InitializeNavigatorTabs(Dictionary<string, Tab> tabs)
		{
			m_navPageLoaded = 1;

			RemoveNavigatorTabs();

			Tab firstTab = null;
			foreach (Tab tab in tabs.Values)
			{
				if (firstTab == null)
					firstTab = tab;

				string tabName = GetText(tab.Name);

				ToolStripButton btn = new ToolStripButton(tabName.Replace("&", "&&"));
				btn.ToolTipText = tabName;
				btn.Checked = tab == firstTab;
				btn.Tag = tab;
				btn.Click += new EventHandler(btnTab_Click);
				navigatorTabs.Items.Add(btn);
			}

			ClearNavigatorHistory();

			if (firstTab != null)
				NavigateTo(firstTab);
		}

		/// <summary>
		/// List and collection screens share the List control, settings screens get Settings, and
		/// unknown types or a null screen get an Error control that carries a message. Returns null
		/// for a control that does not implement INavigatorScreen.
		/// </summary>
		UserControl CreateControlFromScreen(Screen screen)
		{
			UserControl ctl = null;
			if (screen != null)
			{
				switch(screen.Type)
				{
					case "ListScreenType":
					case "CollectionScreenType":
						ctl = new media_service.Screens.List();
						break;
					case "SettingsScreenType":
						ctl = new media_service.Screens.Settings();
						break;
                    default:
                        ctl = new media_service.Screens.Error(string.Format("Unsupported screen type: {0}", screen.Type));
                        break;
				}
			}
			else
				ctl = new media_service.Screens.Error("Screen does not exist");

            if (ctl == null || !(ctl is INavigatorScreen))
                return null;
            else
                return ctl;
		}

        /// <summary>
        /// Screen controls in navigation order; the top one is on show.
        /// </summary>
        Stack<UserControl> m_navControlHistory = new Stack<UserControl>();
        /// <summary>
        /// Navigator load state: -1 not loaded, 0 waiting for dynamic tabs, 1 tabs built.
        /// </summary>
        int m_navPageLoaded = -1;

		/// <summary>
		/// Sizes the control to fill the page below the tab strip and anchors it to all sides. With
		/// replace, the current top is popped before the push, so the depth stays the same.
		/// </summary>
		void InitScreenControl(UserControl ctl, bool replace)
		{
            ctl.Left = 0;
            ctl.Top = navigatorTabs.Height;
            ctl.Width = navigatorPage.ClientSize.Width;
            ctl.Height = navigatorPage.ClientSize.Height - navigatorTabs.Height;
            ctl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            navigatorPage.Controls.Add(ctl);

            if (replace && m_navControlHistory.Count > 0)
                m_navControlHistory.Pop();

            m_navControlHistory.Push(ctl);

            UpdateNavigatorStrip();
		}

        /// <summary>
        /// Notifications received while another is showing; handled first in, first out.
        /// </summary>
        List<XmlNode> m_notificationQueue = new List<XmlNode>();

		/// <summary>
		/// Builds and shows the screen, then switches to the Navigator page if it exists and is not
		/// already selected.
		/// </summary>
		private void PushScreen(Screen scr, CommandParamSource data, bool replace)
		{
			NavigateTo(scr, data, replace);

            if (uiTab.TabPages.Contains(navigatorPage) && uiTab.SelectedTab != navigatorPage)
				uiTab.SelectedTab = navigatorPage;
		}

		/// <summary>
		/// Always clears the history first. A tab with a static screen opens it directly; otherwise
		/// its ScreenCommand reply may name the first screen through NextScreen. A tab with neither
		/// is left empty.
		/// </summary>
		private void NavigateTo(Tab tab)
		{
			ClearNavigatorHistory();
			if (tab.Screen != null)
				NavigateTo(tab.Screen, new CommandParamSource(this), false);
			else if (tab.ScreenCommand != null)
			{
				CommandParamSource source = new CommandParamSource(this);
				ExecuteCommand(tab.ScreenCommand, source, delegate(XmlNode node)
				{
					XmlNode nextNode = node.SelectSingleNode("NextScreen");
					if (nextNode != null)
					{
						if (nextNode.FirstChild != null && nextNode.FirstChild.HasChildNodes)
							((INavigatorBrowser)this).NavigateTo(nextNode.FirstChild, source, false);
						else
							((INavigatorBrowser)this).NavigateTo(nextNode.InnerText, source, false);
					}
				});
			}
		}

		/// <summary>
		/// The control is placed and pushed onto the history before Init runs, and then it is shown
		/// while every other screen is hidden.
		/// </summary>
		private void NavigateTo(Screen screen, CommandParamSource data, bool replace)
		{
			UserControl ctl = CreateControlFromScreen(screen);
			if (ctl != null)
			{
				InitScreenControl(ctl, replace);
				(ctl as INavigatorScreen).Init(screen, data, this);
				ShowNavScreen(ctl);
			}
		}

        /// <summary>
        /// Calls Show or Hide through INavigatorScreen only on controls whose visibility must
        /// change.
        /// </summary>
        void ShowNavScreen(UserControl control)
        {
            foreach (Control c in navigatorPage.Controls)
            {
                if (c is INavigatorScreen)
                {
                    INavigatorScreen navScreen = c as INavigatorScreen;
                    if (c == control)
                    {
                        if (!c.Visible)
                            navScreen.Show();
                    }
                    else
                    {
                        if (c.Visible)
                            navScreen.Hide();
                    }
                }
            }
        }
		#endregion 

		private void navBackbtn_Click(object sender, EventArgs e)
		{
			((INavigatorBrowser)this).NavigateBack();
		}

		/// <summary>
		/// Checks only the clicked tab's button, then opens that tab from a cleared history.
		/// </summary>
		private void btnTab_Click(object sender, EventArgs e)
		{
			Tab tab = (sender as ToolStripButton).Tag as Tab;
			foreach (ToolStripItem item in navigatorTabs.Items)
			{
				ToolStripButton btn = item as ToolStripButton;
				if (btn != null && btn.Tag != null && btn.Tag is Tab)
					btn.Checked = tab == btn.Tag;
			}

			NavigateTo(tab);
		}

        /// <summary>
        /// Skips the search when there are no search settings, the text is blank, the italic
        /// placeholder is showing or no filter is selected. Results are pushed on top of the
        /// current history, and then the history suggestions are reloaded.
        /// </summary>
        private void doSearch()
        {
            if (m_ui.Search == null)
                return;

            if (searchTextBox.Text.Trim() == "" || searchTextBox.Font.Italic || searchFiltersComboBox.SelectedIndex < 0)
                return;

            SearchFilter filter = (searchFiltersComboBox.SelectedItem as SearchFilterItem).Filter;
            if (filter == null)
                return;

            NavigateTo(filter.Screen, new SearchCommandParamSource(this, searchTextBox.Text.Trim(), filter.Id), false);
            UpdateSearchHistory();
        }

        /// <summary>
        /// The italic font is what marks the placeholder, so it is cleared and the normal style
        /// restored only in that state.
        /// </summary>
        private void searchTextBox_Enter(object sender, EventArgs e)
        {
            if (searchTextBox.Font.Italic)
            {
                searchTextBox.Clear();
                searchTextBox.Font = new Font(searchTextBox.Font.FontFamily, searchTextBox.Font.Size, FontStyle.Regular);
                searchTextBox.ForeColor = SystemColors.WindowText;
            }
        }

        /// <summary>
        /// An empty box gets the placeholder back: dimmed, italic and reading "Search".
        /// </summary>
        private void searchTextBox_Leave(object sender, EventArgs e)
        {
            if (searchTextBox.Text.Trim() == "")
            {
                searchTextBox.ForeColor = SystemColors.ControlDark;
                searchTextBox.Font = new Font(searchTextBox.Font.FontFamily, searchTextBox.Font.Size, FontStyle.Italic);
                searchTextBox.Text = "Search";
            }
        }

        private void searchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // SuppressKeyPress keeps the Return key from reaching the text box after the search
            // runs.
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                doSearch();
            }
        }

        /// <summary>
        /// Changing the filter reruns the current search with the new filter and loads its history.
        /// </summary>
        private void searchFiltersComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            doSearch();
            UpdateSearchHistory();
        }

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: Now Playing is the first page, its list activates rows on one click,
		/// the title label starts hidden, and the search box starts with the italic placeholder.
		/// Every event handler above is wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlControl));
			this.uiTab = new System.Windows.Forms.TabControl();
			this.nowPlayingPage = new System.Windows.Forms.TabPage();
			this.nowPlayingActionsToolStrip = new System.Windows.Forms.ToolStrip();
			this.nowPlayingActions = new System.Windows.Forms.ToolStripDropDownButton();
			this.nowPlayingToolStripLabel = new System.Windows.Forms.ToolStripLabel();
			this.nowPlayingTitle = new System.Windows.Forms.ToolStripLabel();
			this.nowPlayingListView = new System.Windows.Forms.ListView();
			this.nowPlayingColumnTitle = new System.Windows.Forms.ColumnHeader();
			this.nowPlayingColumnSubtitle = new System.Windows.Forms.ColumnHeader();
			this.navigatorPage = new System.Windows.Forms.TabPage();
			this.navigatorTabs = new System.Windows.Forms.ToolStrip();
			this.navBackbtn = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.searchFiltersComboBox = new System.Windows.Forms.ToolStripComboBox();
			this.searchTextBox = new System.Windows.Forms.ToolStripTextBox();
			this.searchSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.nowPlayingImages = new System.Windows.Forms.ImageList(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.comboRoom = new System.Windows.Forms.ComboBox();
			this.nowPlayingItemActionsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.uiTab.SuspendLayout();
			this.nowPlayingPage.SuspendLayout();
			this.nowPlayingActionsToolStrip.SuspendLayout();
			this.navigatorPage.SuspendLayout();
			this.navigatorTabs.SuspendLayout();
			this.SuspendLayout();
			// 
			// uiTab
			// 
			this.uiTab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.uiTab.Controls.Add(this.nowPlayingPage);
			this.uiTab.Controls.Add(this.navigatorPage);
			this.uiTab.Location = new System.Drawing.Point(3, 34);
			this.uiTab.Name = "uiTab";
			this.uiTab.SelectedIndex = 0;
			this.uiTab.Size = new System.Drawing.Size(563, 320);
			this.uiTab.TabIndex = 4;
			this.uiTab.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.uiTab_Selecting);
			// 
			// nowPlayingPage
			// 
			this.nowPlayingPage.Controls.Add(this.nowPlayingActionsToolStrip);
			this.nowPlayingPage.Controls.Add(this.nowPlayingListView);
			this.nowPlayingPage.Location = new System.Drawing.Point(4, 22);
			this.nowPlayingPage.Name = "nowPlayingPage";
			this.nowPlayingPage.Padding = new System.Windows.Forms.Padding(3);
			this.nowPlayingPage.Size = new System.Drawing.Size(555, 294);
			this.nowPlayingPage.TabIndex = 0;
			this.nowPlayingPage.Text = "Now Playing";
			this.nowPlayingPage.UseVisualStyleBackColor = true;
			// 
			// nowPlayingActionsToolStrip
			// 
			this.nowPlayingActionsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.nowPlayingActionsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.nowPlayingActions,
			this.nowPlayingToolStripLabel,
			this.nowPlayingTitle});
			this.nowPlayingActionsToolStrip.Location = new System.Drawing.Point(3, 3);
			this.nowPlayingActionsToolStrip.Name = "nowPlayingActionsToolStrip";
			this.nowPlayingActionsToolStrip.ShowItemToolTips = false;
			this.nowPlayingActionsToolStrip.Size = new System.Drawing.Size(549, 25);
			this.nowPlayingActionsToolStrip.TabIndex = 3;
			this.nowPlayingActionsToolStrip.Text = "collectionActionsToolStrip";
			// 
			// nowPlayingActions
			// 
			this.nowPlayingActions.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.nowPlayingActions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.nowPlayingActions.Image = ((System.Drawing.Image)(resources.GetObject("nowPlayingActions.Image")));
			this.nowPlayingActions.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.nowPlayingActions.Name = "nowPlayingActions";
			this.nowPlayingActions.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.nowPlayingActions.Size = new System.Drawing.Size(60, 22);
			this.nowPlayingActions.Text = "Actions";
			// 
			// nowPlayingToolStripLabel
			// 
			this.nowPlayingToolStripLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.nowPlayingToolStripLabel.Name = "nowPlayingToolStripLabel";
			this.nowPlayingToolStripLabel.Size = new System.Drawing.Size(78, 22);
			this.nowPlayingToolStripLabel.Text = "Now Playing:";
			// 
			// nowPlayingTitle
			// 
			this.nowPlayingTitle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.nowPlayingTitle.Name = "nowPlayingTitle";
			this.nowPlayingTitle.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.nowPlayingTitle.Size = new System.Drawing.Size(40, 22);
			this.nowPlayingTitle.Text = "[Title]";
			this.nowPlayingTitle.Visible = false;
			// 
			// nowPlayingListView
			// 
			this.nowPlayingListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.nowPlayingListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.nowPlayingListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.nowPlayingColumnTitle,
			this.nowPlayingColumnSubtitle});
			this.nowPlayingListView.FullRowSelect = true;
			this.nowPlayingListView.HideSelection = false;
			this.nowPlayingListView.Location = new System.Drawing.Point(3, 28);
			this.nowPlayingListView.MultiSelect = false;
			this.nowPlayingListView.Name = "nowPlayingListView";
			this.nowPlayingListView.Size = new System.Drawing.Size(549, 261);
			this.nowPlayingListView.TabIndex = 0;
			this.nowPlayingListView.UseCompatibleStateImageBehavior = false;
			this.nowPlayingListView.View = System.Windows.Forms.View.Details;
			this.nowPlayingListView.ItemActivate += new System.EventHandler(this.nowPlayingListView_ItemActivate);
			// 
			// nowPlayingColumnTitle
			// 
			this.nowPlayingColumnTitle.Text = "Title";
			this.nowPlayingColumnTitle.Width = 300;
			// 
			// nowPlayingColumnSubtitle
			// 
			this.nowPlayingColumnSubtitle.Text = "Subtitle";
			this.nowPlayingColumnSubtitle.Width = 200;
			// 
			// navigatorPage
			// 
			this.navigatorPage.Controls.Add(this.navigatorTabs);
			this.navigatorPage.Location = new System.Drawing.Point(4, 22);
			this.navigatorPage.Name = "navigatorPage";
			this.navigatorPage.Padding = new System.Windows.Forms.Padding(3);
			this.navigatorPage.Size = new System.Drawing.Size(555, 294);
			this.navigatorPage.TabIndex = 2;
			this.navigatorPage.Text = "Navigator";
			this.navigatorPage.UseVisualStyleBackColor = true;
			// 
			// navigatorTabs
			// 
			this.navigatorTabs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.navigatorTabs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.navBackbtn,
			this.toolStripSeparator1,
			this.searchFiltersComboBox,
			this.searchTextBox,
			this.searchSeparator});
			this.navigatorTabs.Location = new System.Drawing.Point(3, 3);
			this.navigatorTabs.Name = "navigatorTabs";
			this.navigatorTabs.Size = new System.Drawing.Size(549, 25);
			this.navigatorTabs.TabIndex = 0;
			this.navigatorTabs.Text = "toolStrip1";
			// 
			// navBackbtn
			// 
			this.navBackbtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.navBackbtn.Image = ((System.Drawing.Image)(resources.GetObject("navBackbtn.Image")));
			this.navBackbtn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.navBackbtn.Name = "navBackbtn";
			this.navBackbtn.Size = new System.Drawing.Size(36, 22);
			this.navBackbtn.Text = "Back";
			this.navBackbtn.Click += new System.EventHandler(this.navBackbtn_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// searchFiltersComboBox
			// 
			this.searchFiltersComboBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.searchFiltersComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.searchFiltersComboBox.Name = "searchFiltersComboBox";
			this.searchFiltersComboBox.Size = new System.Drawing.Size(85, 25);
			this.searchFiltersComboBox.SelectedIndexChanged += new System.EventHandler(this.searchFiltersComboBox_SelectedIndexChanged);
			// 
			// searchTextBox
			// 
			this.searchTextBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.searchTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.searchTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.searchTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic);
			this.searchTextBox.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.searchTextBox.Name = "searchTextBox";
			this.searchTextBox.Size = new System.Drawing.Size(150, 25);
			this.searchTextBox.Text = "Search";
			this.searchTextBox.Enter += new System.EventHandler(this.searchTextBox_Enter);
			this.searchTextBox.Leave += new System.EventHandler(this.searchTextBox_Leave);
			this.searchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchTextBox_KeyDown);
			// 
			// searchSeparator
			// 
			this.searchSeparator.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.searchSeparator.Name = "searchSeparator";
			this.searchSeparator.Size = new System.Drawing.Size(6, 25);
			// 
			// nowPlayingImages
			// 
			this.nowPlayingImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.nowPlayingImages.ImageSize = new System.Drawing.Size(16, 16);
			this.nowPlayingImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "Room:";
			// 
			// comboRoom
			// 
			this.comboRoom.DisplayMember = "Name";
			this.comboRoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboRoom.FormattingEnabled = true;
			this.comboRoom.Location = new System.Drawing.Point(54, 7);
			this.comboRoom.Name = "comboRoom";
			this.comboRoom.Size = new System.Drawing.Size(221, 21);
			this.comboRoom.TabIndex = 6;
			this.comboRoom.SelectedIndexChanged += new System.EventHandler(this.comboRoom_SelectedIndexChanged);
			// 
			// nowPlayingItemActionsMenu
			// 
			this.nowPlayingItemActionsMenu.Name = "nowPlayingItemActionsMenu";
			this.nowPlayingItemActionsMenu.Size = new System.Drawing.Size(61, 4);
			// 
			// ControlControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.comboRoom);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.uiTab);
			this.Name = "ControlControl";
			this.Size = new System.Drawing.Size(569, 357);
			this.Load += new System.EventHandler(this.ControlControl_Load);
			this.uiTab.ResumeLayout(false);
			this.nowPlayingPage.ResumeLayout(false);
			this.nowPlayingPage.PerformLayout();
			this.nowPlayingActionsToolStrip.ResumeLayout(false);
			this.nowPlayingActionsToolStrip.PerformLayout();
			this.navigatorPage.ResumeLayout(false);
			this.navigatorPage.PerformLayout();
			this.navigatorTabs.ResumeLayout(false);
			this.navigatorTabs.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TabControl uiTab;
		private System.Windows.Forms.TabPage nowPlayingPage;
		private System.Windows.Forms.TabPage navigatorPage;
		private System.Windows.Forms.ListView nowPlayingListView;
		private System.Windows.Forms.ColumnHeader nowPlayingColumnTitle;
		private System.Windows.Forms.ColumnHeader nowPlayingColumnSubtitle;
		/// <summary>
		/// Holds the Back button and search items, plus the Tab buttons that are added and removed
		/// at run time.
		/// </summary>
		private System.Windows.Forms.ToolStrip navigatorTabs;
		private System.Windows.Forms.ToolStripButton navBackbtn;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator searchSeparator;
		private System.Windows.Forms.ToolStripTextBox searchTextBox;
		private System.Windows.Forms.ToolStripComboBox searchFiltersComboBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboRoom;
		/// <summary>
		/// Small 16x16 row images, cleared and refilled on each full queue rebuild.
		/// </summary>
		private System.Windows.Forms.ImageList nowPlayingImages;
		private System.Windows.Forms.ContextMenuStrip nowPlayingItemActionsMenu;
		private System.Windows.Forms.ToolStrip nowPlayingActionsToolStrip;
		private System.Windows.Forms.ToolStripDropDownButton nowPlayingActions;
		private System.Windows.Forms.ToolStripLabel nowPlayingTitle;
		private System.Windows.Forms.ToolStripLabel nowPlayingToolStripLabel;
	}
}
