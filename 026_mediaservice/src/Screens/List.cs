/*
 * A user control that shows a screen's list data in a details ListView and, for collection
 * screens, a header strip with a title, a subtitle and an actions dropdown. Init stores the
 * screen, browser and parameter source, then RefreshData clears the view and calls
 * requestListData, whose callback appendListData adds rows, groups, icons and a "More..." row.
 * Activating a row either opens its action menu or runs a default action, while activating
 * "More..." removes that row and fetches the next page onto the existing rows. m_collectionData
 * and m_selectedItemData carry state from the data callback and menu display to the later click
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;

namespace media_service.Screens
{
    public partial class List : UserControl, INavigatorScreen, INavigatorActionResponse
    {
        /// <summary>
        /// Page size given to the PaginableListViewInfo that Init builds when no parameter source
        /// is supplied.
        /// </summary>
        public const int ITEMS_PER_PAGE = 25;

        private INavigatorBrowser m_browser;
        private ListScreen m_screen;
        /// <summary>
        /// Parameter source for the data command; when it is paginable, requestListData advances it
        /// and appendListData reads its Info.
        /// </summary>
        private CommandParamSource m_data;
        /// <summary>
        /// Item whose action menu is open; set by ShowItemActionMenu, cleared by RefreshData, and
        /// itemActionMenuItem_Click does nothing while it is null.
        /// </summary>
        private ItemDataBase m_selectedItemData;
        /// <summary>
        /// Stays null until a data callback delivers collection data, so the first
        /// updateCollectionActions call in Init falls back to the screen-defined actions.
        /// </summary>
        private ScreenData m_collectionData;
        
        public List()
        {
            InitializeComponent();
        }
        #region INavigatorScreen implementation
        /// <summary>
        /// Explicit implementations forward to the control's own Show and Hide.
        /// </summary>
        void INavigatorScreen.Show() { this.Show(); }
        void INavigatorScreen.Hide() { this.Hide(); }
        #endregion

        #region INavigatorActionResponse implementation
        /// <summary>
        /// Called after an action completes; it re-fetches the list from the first request.
        /// </summary>
        void INavigatorActionResponse.Refresh() { RefreshData(); }
        void INavigatorActionResponse.BrowseTo(XmlNode screen, CommandParamSource source, bool replace) { m_browser.NavigateTo(screen, source, replace); }
        void INavigatorActionResponse.BrowseTo(string screen, CommandParamSource source, bool replace) { m_browser.NavigateTo(screen, source, replace); }
        #endregion

        /// <summary>
        /// Must run before the other members, because it sets the fields they read; the screen is
        /// used as a ListScreen from here on.
        /// </summary>
        public void Init(Screen screen, CommandParamSource data, INavigatorBrowser browser)
        {
            m_screen = screen as ListScreen;
            m_browser = browser;
            // A supplied source is kept as is; otherwise a paginating source bound to listView is
            // created so that "More..." can page forward.
            m_data = data != null ? data : 
                new PaginableListViewCommandParamSource(m_browser.CommandSystemData, 
                new PaginableListViewInfo(m_screen, ITEMS_PER_PAGE), listView);

            collectionPanel.Visible = m_screen is CollectionScreen;
            if (m_screen is CollectionScreen)
                updateCollectionActions(m_screen as CollectionScreen);
            else
            {
                // We move the list view to the top when no collection panel is visible
                listView.Top = collectionPanel.Top;
                // Example: the panel is at top 3 with height 26 and the list at 31 with height
                // 195, so the list becomes top 3 with height 221.
                listView.Height += collectionPanel.Height;
            }

            // Keeps the columns matched to the subitems, since appendListData adds a length
            // subitem only when the length property is set.
            if (string.IsNullOrEmpty(m_screen.ListInfo.LengthProperty))
                listView.Columns.Remove(lengthHeader);

            RefreshData();      // Initial data fetch for the browser
        }

        /// <summary>
        /// Callback for each data command result; it appends to the current rows, groups and images
        /// rather than replacing them, so pages accumulate.
        /// </summary>
        private void appendListData(List<ListItemData> items, ScreenData collection)
        {
            if (collection != null && m_screen is CollectionScreen)
            {
                m_collectionData = collection;
                this.updateCollection(m_screen as CollectionScreen, collection);
            }
            
            // RefreshData clears listImages, so the defaults are re-added on the first batch after
            // each refresh, keeping folder at 0 and "More..." at 1 as used below.
            if (listImages.Images.Count == 0)
            {
                // First we add the default images (folder at index 0, more at index 1)
                for (int i = 0; i < defaultListImages.Images.Count; i++)
                    listImages.Images.Add(defaultListImages.Images[i]);
            }
            // Custom images go after every image already present, so earlier pages keep valid
            // indices; example: 2 defaults plus 3 icons take 2, 3 and 4, and the next page starts
            // at 5.
            int customImagesStart = listImages.Images.Count;
            // Continuing the last group lets rows from a following page join the group opened on
            // the previous one.
            ListViewGroup group = listView.Groups.Count > 0 ? listView.Groups[listView.Groups.Count - 1] : null;

            foreach (ListItemData listItemData in items)
            {
                // A missing title shows "?", and a missing subtitle or length shows empty text.
                string title = listItemData.ContainsKey(m_screen.ListInfo.TitleProperty) ? listItemData.get(m_screen.ListInfo.TitleProperty) : "?";
                string subTitle = listItemData.ContainsKey(m_screen.ListInfo.SubTitleProperty) ? listItemData.get(m_screen.ListInfo.SubTitleProperty) : "";
                string length = !string.IsNullOrEmpty(m_screen.ListInfo.LengthProperty) && listItemData.ContainsKey(m_screen.ListInfo.LengthProperty) ? listItemData.get(m_screen.ListInfo.LengthProperty) : "";

                // All three texts go through GetText only when the item's translate property holds
                // one of the listed values.
                if (m_screen.ListInfo.WillTranslate != null && listItemData.ContainsKey(m_screen.ListInfo.WillTranslate.Property)
                    && m_screen.ListInfo.WillTranslate.ValidValues.Contains(listItemData.get(m_screen.ListInfo.WillTranslate.Property)))
                {
                    title = m_browser.GetText(title);
                    subTitle = m_browser.GetText(subTitle);
                    length = m_browser.GetText(length);
                }

                // Begin new group ?
                if (m_screen.ListInfo.IsHeader != null && listItemData.ContainsKey(m_screen.ListInfo.IsHeader.Property)
                    && m_screen.ListInfo.IsHeader.ValidValues.Contains(listItemData.get(m_screen.ListInfo.IsHeader.Property)))
                {
                    // A header item adds no row; it opens a group titled with its text, and the
                    // rows that follow are placed in it.
                    group = new ListViewGroup();
                    group.Header = title;
                    listView.Groups.Add(group);
                }
                else
                {
                    ListViewItem lvItem = listView.Items.Add(title);
                    if (group != null)
                        lvItem.Group = group;
                    // Link items take the folder image at index 0, which a custom icon or image
                    // below can override.
                    if (m_screen.ListInfo.IsLink != null && listItemData.ContainsKey(m_screen.ListInfo.IsLink.Property) && m_screen.ListInfo.IsLink.ValidValues.Contains(listItemData.get(m_screen.ListInfo.IsLink.Property)))
                        lvItem.ImageIndex = 0;
                    // An icon property takes precedence: when it is present the image property is
                    // not tried, even if LoadIcon returns null.
                    if (!string.IsNullOrEmpty(m_screen.ListInfo.IconProperty) && listItemData.ContainsKey(m_screen.ListInfo.IconProperty))
                    {
                        Image icon = m_browser.LoadIcon(listItemData.get(m_screen.ListInfo.IconProperty), listImages.ImageSize.Width, listImages.ImageSize.Height);
                        if (icon != null)
                        {
                            listImages.Images.Add(icon);
                            lvItem.ImageIndex = customImagesStart++;
                        }
                    }
                    else if (!string.IsNullOrEmpty(m_screen.ListInfo.ImageProperty) && listItemData.ContainsKey(m_screen.ListInfo.ImageProperty))
                    {
                        // The item's image entries go to PickImageUrl with the 16x16 list size,
                        // and an empty result means no image is loaded.
                        string url = m_browser.PickImageUrl(listItemData[m_screen.ListInfo.ImageProperty], listImages.ImageSize.Width, listImages.ImageSize.Height);
                        if (!string.IsNullOrEmpty(url))
                        {
                            Image image = m_browser.LoadImage(url);
                            if (image != null)
                            {
                                listImages.Images.Add(image);
                                lvItem.ImageIndex = customImagesStart++;
                            }
                        }
                    }
                    // Subitems follow the column order: subtitle, then length only when that
                    // column was kept.
                    lvItem.SubItems.Add(subTitle);
                    if (!string.IsNullOrEmpty(m_screen.ListInfo.LengthProperty))
                        lvItem.SubItems.Add(length);
                    // The Tag tells listView_ItemActivate that this row is an item rather than the
                    // "More..." row.
                    lvItem.Tag = listItemData;
                }
            }

            if (m_data is PaginableListViewCommandParamSource)
            {
                PaginableListViewCommandParamSource data = m_data as PaginableListViewCommandParamSource;
                // Example: with Count 25, a batch of 25 items adds "More...", 24 adds none, and
                // PaginationStyle.None never adds it.
                if (data.Info.Screen.PaginationStyle != PaginationStyle.None && items.Count >= data.Info.Count)
                {
                    ListViewItem lvItem = listView.Items.Add("More...");
                    lvItem.ImageIndex = 1;
                    // Tagging with the pagination info lets listView_ItemActivate recognise this
                    // row and request the next page.
                    lvItem.Tag = data.Info;
                    if (group != null)
                        lvItem.Group = group;
                }
            }

            // The image list is detached when it holds no images.
            listView.SmallImageList = listImages.Images.Count > 0 ? listImages : null;
        }

        /// <summary>
        /// With next set, the paginable info is advanced before the command runs; nothing happens
        /// when the screen has no data command.
        /// </summary>
        private void requestListData(bool next)
        {
            if (m_screen.DataCommand != null)
            {
                if (next && m_data is PaginableListViewCommandParamSource)
                    (m_data as PaginableListViewCommandParamSource).Info.Next();
                m_browser.ExecuteDataCommand(m_screen.DataCommand, m_data, delegate(List<ListItemData> items, ScreenData collection)
                                                                                {
                                                                                    appendListData(items, collection);
                                                                                });
            }
        }

        /// <summary>
        /// Clears rows, groups, images and the selected item, then requests data without advancing
        /// the pagination info.
        /// </summary>
        public void RefreshData()
        {
            listView.Items.Clear();
            listView.Groups.Clear();
            listImages.Images.Clear();
            m_selectedItemData = null;
            requestListData(false);
        }

        public Screen Screen { get { return m_screen; } }

        /// <summary>
        /// Action ids read from the collection data take the place of the screen's own actions;
        /// only enabled actions are added, and the button stays visible but disabled when none is
        /// enabled.
        /// </summary>
        private void updateCollectionActions(CollectionScreen scr)
        {
            List<Action> actions = null;
            if (!string.IsNullOrEmpty(scr.ActionIdsProperty) && m_collectionData != null && m_collectionData.ContainsKey(scr.ActionIdsProperty))
                actions = m_browser.ParseActions(m_collectionData.get(scr.ActionIdsProperty));
            else
                actions = scr.Actions;

            collectionActions.DropDownItems.Clear();
            if (actions != null && actions.Count > 0)
            {
                bool anyEnabled = false;
                // Built over m_collectionData, which is still null when Init calls this before any
                // data has arrived.
                ItemDataCommandParamSource source = new ItemDataCommandParamSource(m_browser.CommandSystemData, m_collectionData);
                foreach (Action act in actions)
                {
                    bool enabled; string text;
                    m_browser.UpdateAction(act, source, out enabled, out text);
                    if (enabled)
                    {
                        ToolStripMenuItem item = new ToolStripMenuItem();
                        item.Tag = act;
                        item.Click += collectionActionMenuItem_Click;
                        item.Enabled = enabled;
                        item.Text = text;
                        collectionActions.DropDownItems.Add(item);
                        anyEnabled = true;
                    }
                }
                collectionActions.Visible = true;
                collectionActions.Enabled = anyEnabled;
            }
            else
                collectionActions.Visible = false;
        }

        /// <summary>
        /// Runs the action tagged on the clicked item with the collection data, passing this
        /// control so Refresh and BrowseTo come back here.
        /// </summary>
        private void collectionActionMenuItem_Click(object sender, EventArgs e)
        {
            Action act = (sender as ToolStripItem).Tag as Action;
            m_browser.ExecuteAction(act, new ScreenCommandParamSource(m_browser.CommandSystemData, m_collectionData), this, null);
        }

        /// <summary>
        /// Shows the collection title and subtitle from the received data, translated when its
        /// translate property holds a listed value, then rebuilds the actions from that data.
        /// </summary>
        void updateCollection(CollectionScreen scr, ScreenData data)
        {
            if (scr.TitleProperty.Length > 0)
            {
                if (data.ContainsKey(scr.TitleProperty))
                {
                    if (scr.WillTranslate != null && scr.WillTranslate.ValidValues.Contains(data.get(scr.WillTranslate.Property)))
                        this.collectionTitle.Text = m_browser.GetText(data.get(scr.TitleProperty));
                    else
                        this.collectionTitle.Text = data.get(scr.TitleProperty);

                    this.collectionTitle.Visible = true;
                }
                else
                    this.collectionTitle.Visible = false;
                // The subtitle is handled only inside the title branch, so with an empty title
                // property neither label is changed.
                if (scr.SubTitleProperty.Length > 0)
                {
                    if (data.ContainsKey(scr.SubTitleProperty))
                    {
                        if (scr.WillTranslate != null && scr.WillTranslate.ValidValues.Contains(data.get(scr.WillTranslate.Property)))
                            this.collectionSubTitle.Text = m_browser.GetText(data.get(scr.SubTitleProperty));
                        else
                            this.collectionSubTitle.Text = data.get(scr.SubTitleProperty);

                        this.collectionSubTitle.Visible = true;
                    }
                    else
                        this.collectionSubTitle.Visible = false;
                }
                else
                    this.collectionSubTitle.Visible = false;
            }

            // Runs after appendListData has stored the data, so per-collection action ids and
            // enabled states can apply.
            this.updateCollectionActions(scr);
        }

        /// <summary>
        /// Builds the item's menu from its own action ids or the list's actions, adding only
        /// enabled ones; it returns true only when the menu was shown, otherwise the caller runs
        /// the default action.
        /// </summary>
        private bool ShowItemActionMenu(Point screenPos, ListItemData item)
        {
            List<Action> actions;
            if (!string.IsNullOrEmpty(m_screen.ListInfo.ItemActionIdsProperty) && item.ContainsKey(m_screen.ListInfo.ItemActionIdsProperty))
                actions = m_browser.ParseActions(item.get(m_screen.ListInfo.ItemActionIdsProperty));
            else
                actions = m_screen.ListInfo.Actions;
            itemActionsMenu.Items.Clear();
            if (actions != null && actions.Count > 0)
            {
                bool anyEnabled = false;
                ItemDataCommandParamSource source = new ItemDataCommandParamSource(m_browser.CommandSystemData, item);
                foreach (Action act in actions)
                {
                    bool enabled; string text;
                    m_browser.UpdateAction(act, source, out enabled, out text);
                    if (enabled)
                    {
                        ToolStripMenuItem menuItem = new ToolStripMenuItem();
                        menuItem.Tag = act;
                        menuItem.Click += itemActionMenuItem_Click;
                        itemActionsMenu.Items.Add(menuItem);
                        menuItem.Enabled = enabled;
                        menuItem.Text = text;
                        anyEnabled = true;
                    }
                }
                if (anyEnabled)
                {
                    // Remembered so itemActionMenuItem_Click knows which item the chosen action
                    // applies to.
                    m_selectedItemData = item;
                    itemActionsMenu.Show(screenPos);
                    return true;
                }
            }
            return false;
        }

        private void itemActionMenuItem_Click(object sender, EventArgs e)
        {
            if (m_selectedItemData == null)
                return;
            Action act = (sender as ToolStripMenuItem).Tag as Action;
            m_browser.ExecuteAction(act, new ItemDataCommandParamSource(m_browser.CommandSystemData, m_selectedItemData), this, null);
        }

        /// <summary>
        /// Activation is one-click, so a single click on a row lands here.
        /// </summary>
        private void listView_ItemActivate(object sender, EventArgs e)
        {
            if (listView.SelectedItems.Count > 0)
            {
                ListViewItem item = listView.SelectedItems[0];
                if (item.Tag is ListItemData)
                {
                    // This is a list item
                    ListItemData listItemData = item.Tag as ListItemData;

                    // The menu opens under the row's bottom-left corner, converted to screen
                    // coordinates.
                    if (!ShowItemActionMenu(listView.PointToScreen(new Point(item.Bounds.Left, item.Bounds.Bottom)), listItemData))
                    {
                        // An item-specific action id replaces the list's default action; if it
                        // resolves to null, nothing runs.
                        Action act = m_screen.ListInfo.DefaultAction;
                        if (!string.IsNullOrEmpty(m_screen.ListInfo.ItemDefaultActionProperty) && listItemData.ContainsKey(m_screen.ListInfo.ItemDefaultActionProperty))
                            act = m_browser.FindAction(listItemData.get(m_screen.ListInfo.ItemDefaultActionProperty));

                        if (act != null)
                        {
                            CommandParamSource source = new ItemDataCommandParamSource(m_browser.CommandSystemData, listItemData);
                            m_browser.ExecuteAction(act, source, this, delegate(XmlNode node) { });
                        }
                    }
                }
                else if (item.Tag is PaginableListViewInfo)
                {
                    // The "More..." row is removed first, and the next batch adds a new one if it
                    // comes back full.
                    listView.Items.Remove(item);
                    requestListData(true);
                }
            }
        }
    }
}
