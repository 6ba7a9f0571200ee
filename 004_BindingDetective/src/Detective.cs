/*
 * Shows every room's device bindings in a searchable tree, as one tool of a detective suite. The
 * host calls Initialize with the director's address and password, then calls Activate. Activate
 * connects through the shared C4System instance if needed and builds the tree once, walking site,
 * building, floor and room, and then each device in the room. Text typed into the search box
 * starts a one-shot timer, and when it fires the tree is searched and matches are highlighted
 * through an adorner layer. While a search is running, two flags make the expand, collapse and
 * scroll handlers return early. The tree can be saved as text or copied from the keyboard.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Collections;
using LibDetectiveSuite;
using Quasario.Client;

using System.Windows.Threading;
using System.Threading;

using System.Windows.Media.Animation;

using System.IO;
using Microsoft.Win32;

using System.Timers;

namespace BindingDetective
{
    public partial class Detective : UserControl, IDetectiveSuiteTool
    {
        #region Member Variables

        /// <summary>
        /// Adorner layer used for search highlights; stays null until the tree has at least one
        /// room.
        /// </summary>
        AdornerLayer al;
        /// <summary>
        /// Kept in a field so that Deactivate can remove the same delegate instance that Activate
        /// added.
        /// </summary>
        KeyEventHandler KeyHandler;

        private string m_DirectorIP = "";
        private string m_DirectorName = "";
        private string m_SystemPassword = "";

        /// <summary>
        /// Set by Initialize and cleared after a fill, so the tree is rebuilt only on the first
        /// Activate after each Initialize.
        /// </summary>
        private bool needToGetBindings = true;

        /// <summary>
        /// Search delay of 250 ms. It fires on a thread-pool thread, so PerformAdornments has to
        /// marshal its work to the dispatcher.
        /// </summary>
        System.Timers.Timer textChangedTimeoutTimer = new System.Timers.Timer(250);

        // These are flags so that when doing find and high lights
        // we ignore the expand/colapse events
        bool ignoreTreeEvents = false;
        bool ignoreScrollChangedEvents = false;

        public event System.EventHandler UpdateStatus;

        #endregion

        #region Constructors / Destructors

        public Detective()
        {
            InitializeComponent();

            KeyHandler = new KeyEventHandler(BindingDetective_KeyDown);

            // One-shot timer. Each keystroke restarts it, so typing three characters 100 ms apart
            // runs one search, 250 ms after the last character.
            textChangedTimeoutTimer.AutoReset = false;
            textChangedTimeoutTimer.Elapsed += new ElapsedEventHandler(textChangedTimeoutTimer_Elapsed);

            TreeViewScroller.ScrollChanged += new ScrollChangedEventHandler(TreeViewScroller_ScrollChanged);

            // A preview handler runs before child controls handle the wheel, so wheel input
            // anywhere in the control reaches the tree's scroller.
            this.PreviewMouseWheel += new MouseWheelEventHandler(Detective_PreviewMouseWheel);

        }

        #endregion

        #region IDetectiveSuiteTool Methods
        /// <summary>
        /// Clears any tree built for an earlier director, so the next Activate fetches the bindings
        /// again from the new address.
        /// </summary>
        public virtual void Initialize(string DirectorIP, string DirectorName, string SystemPassword)
        {
            m_DirectorIP = DirectorIP;
            m_DirectorName = DirectorName;
            m_SystemPassword = SystemPassword;

            if (TreeViewBindings.Items.Count > 0)
            {
                TreeViewBindings.Items.Clear();
            }

            needToGetBindings = true;

        }

        public virtual void Destroy()
        {
        }

        public virtual void Activate()
        {
            // Each Activate adds one subscription, so two Activate calls without a Deactivate
            // between them leave the key handler subscribed twice.
            this.KeyDown += KeyHandler;

            this.TextBoxSearch.Focus();

            bool useClientSideSSL = true;
            int DirectorPort = 5021;

            try
            {
                if (C4System.Instance.Connected == false)
                {
                    this.Cursor = System.Windows.Input.Cursors.Wait;
                    // On the loopback address the director is reached on port 5020 without
                    // client-side SSL. Any other address uses port 5021 with SSL.
                    if (m_DirectorIP == "127.0.0.1")
                    {
                        useClientSideSSL = false;
                        DirectorPort = 5020;
                    }

                    // A failed connect is torn down first, then reported through an exception
                    // whose message the catch below matches on "Could not connect".
                    if (C4System.Instance.ConnectToController(m_DirectorIP, DirectorPort, null, useClientSideSSL, m_SystemPassword) == false)
                    {
                        C4System.Instance.Disconnect();
                        throw new Exception("Could not connect to director at " + m_DirectorIP);
                    }
                    this.Cursor = System.Windows.Input.Cursors.Arrow;

                }

                if (needToGetBindings == true)
                {
                    this.Cursor = System.Windows.Input.Cursors.Wait;
                    FillInBindingsTree();
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("Could not connect"))
                {
                    System.Windows.MessageBox.Show(ex.Message, "Could not connect...", MessageBoxButton.OK, MessageBoxImage.Error, System.Windows.MessageBoxResult.OK);
                }
                else
                {
                    // Only connection failures become a message box. Any other error goes on to
                    // the host that called Activate.
                    throw ex;
                }
            }
            finally
            {
                this.Cursor = System.Windows.Input.Cursors.Arrow;
            }
        }

        public virtual void Deactivate()
        {
            this.KeyDown -= KeyHandler;
        }

        public virtual void Save()
        {
            SaveFile();
        }

        public virtual string DetectiveName
        {
            get
            {
                return "Bindings";
            }
        }

        public virtual bool CanSaveFile
        {
            get
            {
                return true;
            }
        }

        public virtual UserControl UI
        {
            get
            {
                return this;
            }
        }


        #endregion

        #region Private Methods
        /// <summary>
        /// Checks the flag itself as well, so a call that finds the tree already filled leaves it
        /// as it is.
        /// </summary>
        private void FillInBindingsTree()
        {
            if (needToGetBindings == false)
            {
                return;
            }
            // Clears the tree before refilling it, so running the fill again never shows a room
            // twice.
            TreeViewBindings.Items.Clear();

            ArrayList rooms = GetRooms();

            GetBindings(rooms);

            needToGetBindings = false;
        }

        /// <summary>
        /// Flattens the site, building, floor and room hierarchy into one list, in the order the
        /// system root lists them.
        /// </summary>
        private ArrayList GetRooms()
        {
            ArrayList retArray = new ArrayList();

            foreach (Site site in C4System.Instance.SystemRoot.Sites)
            {
                foreach (Building bldg in site.Buildings)
                {
                    foreach (Floor floor in bldg.Floors)
                    {
                        foreach (Room room in floor.Rooms)
                        {
                            retArray.Add(room);
                        }
                    }
                }

            }

            return retArray;
        }

        /// <summary>
        /// Every room gets a top-level node even if it has no bindings. Its child nodes come from
        /// the room itself and then from each device in the room.
        /// </summary>
        private void GetBindings(ArrayList Rooms)
        {
            foreach (Room room in Rooms)
            {
                TreeViewItem roomBindings = new TreeViewItem();
                roomBindings.Header = room.Name;
                // Only room nodes subscribe to Expanded. Because the routed event bubbles,
                // expanding a device or binding node still reaches its room's handler.
                roomBindings.Collapsed += new RoutedEventHandler(TreeViewItem_Collapsed);
                roomBindings.Expanded += new RoutedEventHandler(TreeViewItem_Expanded);

                GetTreeViewItemsBindingsFromSystemItem(room, ref roomBindings);

                ArrayList deviceItems = C4System.Instance.ItemManager.GetDevicesInItem(room);

                foreach (SystemItem deviceItem in deviceItems)
                {
                    GetTreeViewItemsBindingsFromSystemItem(deviceItem, ref roomBindings);
                }

                TreeViewBindings.Items.Add(roomBindings);
            }

        }

        /// <summary>
        /// Adds one child node under the room for this item, and under it one line per bound
        /// connection, shaped as "own binding &lt;==&gt; device-&gt;binding". An item with no
        /// visible bindings adds nothing, and unbound bindings add no line.
        /// </summary>
        private void GetTreeViewItemsBindingsFromSystemItem(SystemItem SI, ref TreeViewItem RoomRootTVI)
        {
            ArrayList items = C4System.Instance.BindingManager.GetVisibleDeviceBindings(SI);

            if (items.Count <= 0)
            {
                return;
            }

            TreeViewItem TVI = new TreeViewItem();
            TVI.Collapsed += new RoutedEventHandler(TreeViewItem_Collapsed);

            if (SI is Room)
            {
                TVI.Header = "Room Bindings";
            }
            else
            {
                TVI.Header = SI.Name;
            }

            RoomRootTVI.Items.Add(TVI);

            foreach (Quasario.Client.Binding b in items)
            {
                ProviderBinding prOut = b as ProviderBinding;
                ConsumerBinding conOut = b as ConsumerBinding;

                if (prOut != null)
                {
                    if (prOut.Bound == true)
                    {
                        // A provider can feed several consumers, so it gives one line for each
                        // consumer. A consumer gives exactly one line, for its single provider.
                        foreach (BoundBinding bb in prOut.Consumers)
                        {
                            String name = b.Name;
                            name += " <==> ";
                            name += bb.Device.Name + "->" + bb.Name;

                            TreeViewItem subTVI = new TreeViewItem();
                            subTVI.Header = name;
                            subTVI.Collapsed += new RoutedEventHandler(TreeViewItem_Collapsed);

                            TVI.Items.Add(subTVI);
                        }
                    }
                }
                else if (conOut != null)
                {
                    if (conOut.Bound == true)
                    {
                        String name = b.Name;
                        name += " <==> ";
                        name += conOut.Provider.Device.Name + "->" + conOut.Provider.Name;

                        TreeViewItem subTVI = new TreeViewItem();
                        subTVI.Header = name;
                        subTVI.Collapsed += new RoutedEventHandler(TreeViewItem_Collapsed);

                        TVI.Items.Add(subTVI);
                    }
                }
                else
                {
                    // A binding that is neither a provider nor a consumer is logged and left out
                    // of the tree.
                    Logger.Instance.LogError(string.Format("Error.  Binding is not provider or consumer: {0}", b.ToString()));
                }
            }

        }

        #endregion

        #region Saving File

        private void SaveFile()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = ".txt";
            sfd.Filter = "Text File (.txt)|*.txt";
            // ShowDialog returns a nullable bool, so a cancel (false) and a null result both skip
            // the save.
            if (sfd.ShowDialog() == true)
            {
                try
                {
                    SaveFile(sfd.FileName);
                }
                catch (Exception ex)
                {
                    // Any failure to delete or write the file is shown here, because the path
                    // overload lets its exceptions through.
                    System.Windows.MessageBox.Show(string.Format("Error Saving File: \r\n{0}", ex.Message), "Error Saving File", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        private void SaveFile(string PathToSave)
        {
            FileInfo fi = new FileInfo(PathToSave);

            if (fi.Exists)
            {
                fi.Delete();
            }


            string fileText = "";

            // The saved text is whatever TreeViewHelpers.TreeViewToString builds from the tree as
            // it now stands.
            fileText = TreeViewHelpers.TreeViewToString(this.TreeViewBindings);


            File.WriteAllText(PathToSave, fileText);
        }


        #endregion

        #region Expand All / Contract All Buttons

        /// <summary>
        /// The button's text doubles as its state. "+" means a click will expand everything, and
        /// "-" means a click will collapse everything. ButtonExpand_Click reads the text back to
        /// decide which to do.
        /// </summary>
        private void SetExpandButtonStatus(bool SetToPlus)
        {
            if (SetToPlus)
            {
                ButtonExpand.Content = "+";
                ButtonExpand.ToolTip = "Expand All";
            }
            else
            {
                ButtonExpand.Content = "-";
                ButtonExpand.ToolTip = "Contract All";
            }
        }

        #endregion

        #region Adornment and Highlighting Methods


        private delegate void PerformSeachDelegate();
        /// <summary>
        /// Runs on the UI thread. A call from the timer thread queues the same method on the
        /// dispatcher and returns, clearing both ignore flags on the way out. The queued call then
        /// sets them again.
        /// </summary>
        private void PerformAdornments()
        {
            if (this.CheckAccess() == false)
            {
                PerformSeachDelegate del = new PerformSeachDelegate(PerformAdornments);
                this.Dispatcher.BeginInvoke(del, new object[] { });
                ignoreTreeEvents = false;
                ignoreScrollChangedEvents = false;
                return;
            }


            // These are flags so that when doing find and high lights
            // we ignore the expand/colapse events
            ignoreTreeEvents = true;
            ignoreScrollChangedEvents = true;


            if (al == null && this.TreeViewBindings.Items.Count > 0)
            {
                // The adorner layer is looked up from the first room item and then cached. This
                // needs at least one room in the tree, so on an empty tree the lookup waits.
                al = AdornerLayer.GetAdornerLayer(this.TreeViewBindings.Items[0] as TreeViewItem);
            }

            // An empty search removes every highlight and collapses every room. The button is set
            // to "-" at first, but the check below sets it to "+" once all rooms are collapsed.
            if (TextBoxSearch.Text == "")
            {
                SetExpandButtonStatus(false);

                // If the search text box is empty remove all the adornments
                foreach (TreeViewItem tvi in TreeViewBindings.Items)
                {
                    TextSearchAdornmentHelper.RecursivelyRemoveAllAdornmentsFromTreeViewItem(al, tvi);
                    TreeViewHelpers.CollapseAllChildren(tvi);
                }
            }
            else
            {
                // A non-empty search runs with its flag true. The scroll, expand and collapse
                // handlers pass false when they re-run the search.
                TreeViewHelpers.DoTextSearchAndAdornment(al, TreeViewBindings, TextBoxSearch.Text, true, this);
            }

            // The button shows "-" if at least one room is expanded after the search, and "+"
            // otherwise.
            bool expanded = false;
            foreach (TreeViewItem i in TreeViewBindings.Items)
            {
                if (i.IsExpanded == true)
                {
                    SetExpandButtonStatus(false);
                    expanded = true;
                    break;
                }
            }


            if (expanded == false)
            {
                SetExpandButtonStatus(true);
            }


            ignoreTreeEvents = false;
            ignoreScrollChangedEvents = false;

        }


        #endregion

        #region Event Handlers

        private void ButtonExpand_Click(object sender, RoutedEventArgs e)
        {
            // These are flags so that when doing find and high lights
            // we ignore the expand/colapse events


            bool expand = false;

            // Only scroll events are suppressed here. The expand and collapse events raised by
            // this loop still reach their handlers, and those handlers update the button
            // themselves.
            ignoreScrollChangedEvents = true;
            this.Cursor = System.Windows.Input.Cursors.Wait;

            if (ButtonExpand.Content.ToString() == "+")
            {
                expand = true;
                SetExpandButtonStatus(false);
            }
            else
            {
                expand = false;
                SetExpandButtonStatus(true);
            }

            foreach (TreeViewItem i in TreeViewBindings.Items)
            {

                if (expand == true)
                {
                    // Expands or collapses the subtree first and then sets the room node itself,
                    // so the room ends in the same state as its children.
                    TreeViewHelpers.ExpandAllChildred(i);
                }
                else
                {
                    TreeViewHelpers.CollapseAllChildren(i);
                }

                i.IsExpanded = expand;

                // Collapsing everything also clears the highlights. Expanding leaves them in
                // place.
                if (expand == false && this.al != null)
                {
                    TextSearchAdornmentHelper.RemoveHighlightAdornmentsFromTreeViewItem(al, i);
                }
            }

            ignoreScrollChangedEvents = false;
            this.Cursor = System.Windows.Input.Cursors.Arrow;
        }


        private void textChangedTimeoutTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            PerformAdornments();
        }


        private void TextBoxSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Stopping before starting restarts the 250 ms wait instead of letting an earlier
            // keystroke's countdown run on.
            if (textChangedTimeoutTimer.Enabled == true)
            {
                textChangedTimeoutTimer.Stop();
            }

            textChangedTimeoutTimer.Start();
        }

        private void TreeViewScroller_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (ignoreScrollChangedEvents == true)
            {
                return;
            }

            // Only scrolling down re-runs the search, and only when a search term is present, so
            // matches brought into view get highlighted.
            if (e.VerticalChange > 0 && al != null && TextBoxSearch.Text.Length > 0)
            {
                TreeViewHelpers.DoTextSearchAndAdornment(al, TreeViewBindings, TextBoxSearch.Text, false, this);
            }

            e.Handled = true;
        }

        private void Detective_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (e.Handled == false)
            {
                // Re-raises the wheel input as a MouseWheel event on the scroller, so the tree
                // scrolls wherever the pointer is. The original event is not marked handled and
                // keeps routing.
                MouseWheelEventArgs m = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                m.RoutedEvent = UIElement.MouseWheelEvent;
                m.Source = sender;

                TreeViewScroller.RaiseEvent(m);
            }
        }


        private void BindingDetective_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C copies the selected node's header. If the node has children, it also appends
            // the first child's string form on an indented new line.
            if (Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl) ||
                Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl))
            {
                if (Keyboard.IsKeyDown(System.Windows.Input.Key.C) && TreeViewBindings.SelectedItem is TreeViewItem)
                {
                    string toCopy = "";
                    toCopy += (TreeViewBindings.SelectedItem as TreeViewItem).Header;

                    if ((TreeViewBindings.SelectedItem as TreeViewItem).HasItems == true)
                    {
                        toCopy += "\r\n     " + (TreeViewBindings.SelectedItem as TreeViewItem).Items[0];
                    }

                    Clipboard.SetText(toCopy);
                }

            }


            if (Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl) ||
                Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl))
            {
                // Ctrl+S queues the parameterless SaveFile on the dispatcher, so the save dialog
                // opens after this key event has finished.
                if (Keyboard.IsKeyDown(System.Windows.Input.Key.S))
                {
                    SaveFileDelegate sfd = new SaveFileDelegate(SaveFile);
                    this.Dispatcher.BeginInvoke(sfd, new object[] { });
                }
            }

        }

        private void TreeViewItem_Expanded(object sender, RoutedEventArgs e)
        {
            if (ignoreTreeEvents == true)
            {
                return;
            }

            // Re-runs the search when an item is expanded, because newly visible items may contain
            // matches.
            if (al != null && TextBoxSearch.Text.Length > 0)
            {
                TreeViewHelpers.DoTextSearchAndAdornment(al, TreeViewBindings, TextBoxSearch.Text, false, this);
            }

            SetExpandButtonStatus(false);

            // Marking the event handled stops it from bubbling on to the room item's handler, so
            // each expansion runs the search once.
            e.Handled = true;
        }

        private void TreeViewItem_Collapsed(object sender, RoutedEventArgs e)
        {
            if (ignoreTreeEvents == true)
            {
                return;
            }

            TreeViewItem tvi = sender as TreeViewItem;

            // The routed event bubbles from the collapsed item, but the sender is the item this
            // handler is attached to. Its highlights are removed only when that item itself is now
            // collapsed, and the search then runs again over what is still visible.
            if (tvi.IsExpanded == false && this.al != null)
            {
                TextSearchAdornmentHelper.RemoveHighlightAdornmentsFromTreeViewItem(al, tvi);
                TreeViewHelpers.DoTextSearchAndAdornment(al, TreeViewBindings, TextBoxSearch.Text, false, this);
            }

            // Here "expanded" stays true only when no room is expanded. In that case the button
            // goes back to "+".
            bool expanded = true;
            foreach (TreeViewItem i in TreeViewBindings.Items)
            {
                if (i.IsExpanded == true)
                {
                    expanded = false;
                    break;
                }
            }


            if (expanded == true)
            {
                SetExpandButtonStatus(true);
            }


            e.Handled = true;
        }

        #endregion




        #region Delegates


        /// <summary>
        /// With no parameters, this delegate binds to the parameterless SaveFile overload that
        /// opens the dialog.
        /// </summary>
        private delegate void SaveFileDelegate();

        #endregion
    }
}
