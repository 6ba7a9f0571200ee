using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Collections.Specialized;

using Quasario.Client;
using LibDetectiveSuite;

namespace DetectiveSuite
{
    /// <summary>
    /// Interaction logic for ChooseDirector.xaml
    /// </summary>
    /// <remarks>
    /// This Window shows the user a list of Director names on the network.  These names
    /// come from various sources (SSDP, user added manually) and are displayed on the
    /// screen.  The user can then choose which one to connect to and that will be the
    /// Director we establish a connection with.
    /// </remarks>
    public partial class ChooseDirector : Window
    {
        private delegate void FoundDirectorDelegate(string Name, string IP, bool IsManual);

        private string directorIP_ = "";
        private string directorHostname_ = "";
        private ObservableCollection<DirectorData> directorsWeAreShowing_ = new ObservableCollection<DirectorData>();
        private Dictionary<string, string> directorsWeKnowAbout_ = new Dictionary<string,string>();

        private bool success = false;

        /// <summary>
        /// Getter for the IP of the selected Director
        /// </summary>
        public string DirectorIP
        {
            get
            {
                return directorIP_;
            }
        }

        /// <summary>
        /// Getter for the Hostname of the selected Director
        /// </summary>
        public string DirectorHostname
        {
            get
            {
                return directorHostname_;
            }
        }

        /// <summary>
        /// Getter for the collection of Directors we know about
        /// </summary>
        /// <remarks>
        /// This is bound to the screen.
        /// </remarks>
        public ObservableCollection<DirectorData> DirectorCollection
        {
            get
            {
                return directorsWeAreShowing_;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>
        /// Register an event handler with <see cref="System.Windows.Window.Closing"/> to
        /// perform appropriate shutdown tasks.
        /// </remarks>
        public ChooseDirector()
        {
            // The event handlers below refer to listViewDirectors and the buttons, so the XAML
            // must be loaded before any of them run.
            InitializeComponent();  // required by C#, loads the XAML information when we switch to running

            // Sorting starts ascending, so the first click on any header sorts that column A to Z.
            currentSortDescription.Direction = ListSortDirection.Ascending;

            // Get our manual director entries

            // Upgrade carries the saved user settings over from an earlier version of the app, so
            // manual entries survive updates.
            Properties.Settings.Default.Upgrade();      // load in the settings from the previous version (which retains whatever settings we have)
            PopulateManualDirectorEntries();

            // Register for the SSDP event that tells us a new director was found

            SSDP.NewController += new NewControllerEventHandler(SSDP_NewController);

            // Start the SSDP mechanism and send an SSDP search.  These actions make the SSDP class start to
            // tell us about new Directors

            SSDP.Start();
            // SSDP.Start runs before the search, and the NewController handler is attached before
            // both, so no early reply is missed.
            SSDP.SearchForControllers();

            // A hack to make sure Window_Closing gets invoked when we close, the Closing event of the window
            // doesn't get invoked when direct attached to that event in the GUI maker

            this.Closing += new CancelEventHandler(ChooseDirector_Closing);
        }

        /// <summary>
        /// Helper function to put a newly found Director in our display
        /// </summary>
        /// <param name="Hostname">Hostname of the new Director</param>
        /// <param name="IP">IP address of the new Director</param>
        /// <param name="IsManual">True if the user manually added the Director</param>
        /// <remarks>
        /// This code checks first if it is being called on the same dispatcher thread.  If not then it
        /// marshals the call to the proper thread.  This makes it safe to call this function from any thread
        /// including SSDP callbacks.
        ///
        /// The code protects from duplicate entries shown to the user; it also automatically chooses the first
        /// entry as sometimes the user simply wants the first director and doesn't want to bother choosing one.
        /// </remarks>
        private void FoundDirector(string Hostname, string IP, bool IsManual)
        {
            // SSDP callbacks may arrive on another thread. The call is reposted to the window's
            // dispatcher, because ObservableCollection and the ListView can only be changed on the
            // UI thread.
            if (this.CheckAccess() == false)
            {
                FoundDirectorDelegate dlg = new FoundDirectorDelegate(FoundDirector);
                this.Dispatcher.BeginInvoke(dlg, Hostname, IP, IsManual);
            }
            else
            {
                // Look to see if we already have this Director in the list

                if (directorsWeKnowAbout_.ContainsKey(Hostname) == true)
                {
                    // Entries are de-duplicated by hostname only, so the same name with a
                    // different IP keeps the first IP seen.
                    return;     // we already know about this one
                }

                // Add it to our List

                directorsWeKnowAbout_.Add(Hostname, "");
                // The dictionary and the displayed collection must stay in step, and every add and
                // remove updates both.
                directorsWeAreShowing_.Add(new DirectorData(Hostname, IP, IsManual));

                // If this is the only Director we know about then pick it as the selected item

                if (directorsWeAreShowing_.Count == 1)
                {
                    // Only the first entry is selected automatically, which also fills directorIP_
                    // and directorHostname_ through SelectionChanged.
                    listViewDirectors.SelectedIndex = 0;
                }
            }

        }

        /// <summary>
        /// Helper function to save manually added Director to the user settings
        /// </summary>
        /// <param name="Hostname">Hostname of the new Director</param>
        /// <param name="IP">IP address of the new Director</param>
        private void SaveManualDirectorInSettings(string Hostname, string IP)
        {
            // The settings collections can be null on first run, before any manual entry has ever
            // been saved.
            if (Properties.Settings.Default.DirectorsHostname == null)
                Properties.Settings.Default.DirectorsHostname = new StringCollection();

            if (Properties.Settings.Default.DirectorsIP == null)
                Properties.Settings.Default.DirectorsIP = new StringCollection();

            // If the Hostname is already in the list remove it to avoid duplicates

            if (Properties.Settings.Default.DirectorsHostname.Contains(Hostname) == true)
            {
                // DirectorsHostname and DirectorsIP are parallel lists, matched by index. The IP
                // is removed first, while IndexOf can still find the hostname.
                Properties.Settings.Default.DirectorsIP.RemoveAt(Properties.Settings.Default.DirectorsHostname.IndexOf(Hostname));
                Properties.Settings.Default.DirectorsHostname.Remove(Hostname);
            }

            // Add the new data to our saved lists

            Properties.Settings.Default.DirectorsHostname.Add(Hostname);
            Properties.Settings.Default.DirectorsIP.Add(IP);

            // Make sure they are stored in the settings

            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Helper function to read manually added Director entries from the saved settings and display them
        /// in the UI
        /// </summary>
        private void PopulateManualDirectorEntries()
        {
            // Look to see if we have any manually entered Directors

            if (Properties.Settings.Default.DirectorsHostname == null)
                return;

            // Add the entries to our display lists

            for (int i=0; i<Properties.Settings.Default.DirectorsHostname.Count; i++)
            {
                // This depends on DirectorsIP having at least as many items as DirectorsHostname.
                // The save and remove paths keep the two lists the same length.
                FoundDirector(Properties.Settings.Default.DirectorsHostname[i], Properties.Settings.Default.DirectorsIP[i], true);
            }
        }

        /// <summary>
        /// Helper function to remove a Director entry from the user interface and settings
        /// </summary>
        private void RemoveDirectorEntry()
        {
            if (Properties.Settings.Default.DirectorsHostname == null)
                return;

            // Get the DirectorData for the currently selected row; make sure that actually is a manually entered
            // Director.  That is actually handled by the logic that enables the button but we double-check here

            DirectorData currentItem = listViewDirectors.SelectedItem as DirectorData;

            if (currentItem == null)
                return;

            // Find that item in our DirectorData collection

            foreach (DirectorData data in directorsWeAreShowing_)
            {
                // This compares references, so only the exact selected instance is removed.
                if (data == currentItem)
                {
                    // Remove this entry from our persistent collection so it doesn't show up again later; we
                    // also remove it from the list we use to duplicate detect SSDP entries (in case it would
                    // otherwise show up again during this session.

                    if (Properties.Settings.Default.DirectorsHostname.Contains(data.Hostname) == true)
                    {
                        // The IP is removed before the hostname because the index comes from the
                        // hostname list.
                        Properties.Settings.Default.DirectorsIP.RemoveAt(Properties.Settings.Default.DirectorsHostname.IndexOf(data.Hostname));
                        Properties.Settings.Default.DirectorsHostname.Remove(data.Hostname);
                        Properties.Settings.Default.Save();
                    }

                    // Remove the DirectorData from our collection

                    directorsWeAreShowing_.Remove(data);
                    directorsWeKnowAbout_.Remove(currentItem.Hostname);

                    // The loop stops right after removing from the collection it is enumerating;
                    // going on would throw.
                    break;
                }
            }
        }

        /// <summary>
        /// A new director was found as a result of an SSDP broadcast that we saw
        /// </summary>
        /// <param name="uuid">GUID of the director</param>
        /// <param name="ipAddress">IP address of the director</param>
        /// <remarks>
        /// We display the newly found Director in our UI and in our internal collection
        /// </remarks>
        void SSDP_NewController(string uuid, string ipAddress)
        {
            // The uuid is stored as the hostname, so SSDP entries are keyed and shown by uuid.
            FoundDirector(uuid, ipAddress, false);
        }

        /// <summary>
        /// Handler for when this window closes
        /// </summary>
        /// <param name="sender">standard event handler sender</param>
        /// <param name="e">event args</param>
        void ChooseDirector_Closing(object sender, CancelEventArgs e)
        {
            // Shut down our SSDP listener if it is active

            SSDP.Stop();

            // If successful then propagate that back to callers and store that fact

            if (success == false)
            {
                // If the window closes without Connect or a double-click, the stored selection is
                // cleared, so callers see empty strings.
                DialogResult = false;
                directorHostname_ = "";
                directorIP_ = "";
            }
            else
            {
                DialogResult = true;
            }
        }

        /// <summary>
        /// Handler for when the connect button is clicked
        /// </summary>
        /// <param name="sender">standard event handler sender</param>
        /// <param name="e">event args</param>
        private void ButtonConnect_Click(object sender, RoutedEventArgs e)
        {
            success = true;
            Close();
        }

        /// <summary>
        /// Handler for when a row is double clicked
        /// </summary>
        /// <param name="sender">standard event handler sender</param>
        /// <param name="e">event args</param>
        private void listViewDirectors_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click anywhere in the list accepts the current selection; with nothing
            // selected it does nothing.
            if (listViewDirectors.SelectedItem == null)
                return;
            success = true;
            Close();
        }

        /// <summary>
        /// Handler for when the refresh button is clicked
        /// </summary>
        /// <param name="sender">standard event handler sender</param>
        /// <param name="e">event args</param>
        /// <remarks>
        /// We clear all found Directors then send an SSDP request to get the values again.  That will
        /// also show any manually entry as those are part of our underlying list of items.
        /// </remarks>
        private void ButtonRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Refresh clears the manual entries too, then reloads them from the settings.
            directorsWeKnowAbout_.Clear();
            directorsWeAreShowing_.Clear();
            PopulateManualDirectorEntries();
            SSDP.SearchForControllers();
        }

        /// <summary>
        /// Handler for when the manual button is clicked
        /// </summary>
        /// <param name="sender">standard event handler sender</param>
        /// <param name="e">event args</param>
        private void ButtonManual_Click(object sender, RoutedEventArgs e)
        {
            ManualDirectorEntry dlg = new ManualDirectorEntry();

            if (dlg.ShowDialog() == true)
            {
                // They clicked OK, do what we need to display the new entry and remember it for the future

                FoundDirector(dlg.HostName, dlg.IP, true);
                SaveManualDirectorInSettings(dlg.HostName, dlg.IP);
            }
        }

        /// <summary>
        /// Handler for when the remove button is clicked
        /// </summary>
        /// <param name="sender">standard event handler sender</param>
        /// <param name="e">event args</param>
        private void ButtonRemove_Click(object sender, RoutedEventArgs e)
        {
            RemoveDirectorEntry();
        }

        /// <summary>
        /// Handler for when the selection in the list view changes
        /// </summary>
        /// <param name="sender">standard event handler sender</param>
        /// <param name="e">event args</param>
        /// <remarks>
        /// Adjust the which buttons are enabled (connect/remove) depending on which row is selected.
        /// If an SSDP Director is selected, for instance, we only want to enable connect and not remove.
        /// </remarks>
        private void listViewDirectors_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This runs when the selection is cleared, for example by Refresh or a re-sort.
            // ButtonRemove keeps its previous enabled state in that case.
            if (listViewDirectors.SelectedItem == null || listViewDirectors.SelectedItems.Count == 0)
            {
                ButtonConnect.IsEnabled = false;
                return;
            }

            // All items are DirectorData, so the cast does not yield null once a selection exists.
            DirectorData data = listViewDirectors.SelectedItem as DirectorData;

            // Enable remove only when we can actually remove the item (i.e. if its a manually entered item)

            ButtonRemove.IsEnabled = data.ManualEntry;

            // Enable connect

            this.ButtonConnect.IsEnabled = true;

            // Remember the details for what the user has selected so we can return that

            directorIP_ = data.IP;
            // Closing without success clears these values again.
            directorHostname_ = data.Hostname;
        }

        /// <summary>
        /// Clicking a different header resets the sort to ascending; clicking the same header again
        /// flips the direction.
        /// </summary>
        private GridViewColumnHeader currentSortColumn = null;

        private SortDescription currentSortDescription = new SortDescription();

        private void listViewDirectors_Click(object sender, RoutedEventArgs e)
        {
            // Header clicks bubble up as ButtonBase.Click. Other click sources are ignored.
            var headerClicked = e.OriginalSource as GridViewColumnHeader;

            if (headerClicked == null || headerClicked.Content == null)
                return;

            ObservableCollection<DirectorData> currentDirectorCollection = new ObservableCollection<DirectorData>();

            if (currentSortColumn != headerClicked)
            {
                currentSortDescription.Direction = ListSortDirection.Ascending;
                currentSortColumn = headerClicked;
            }

            // Columns are matched by their header text, so renaming a header in the XAML breaks
            // sorting for that column.
            if (headerClicked.Content.ToString() == "IP")
            {
                if (currentSortDescription.Direction == ListSortDirection.Ascending)
                {
                    // Each click applies the current direction and then flips the stored one. For
                    // example, the first click on IP sorts ascending, and the next click sorts
                    // descending.
                    currentDirectorCollection = new ObservableCollection<DirectorData>(from l in directorsWeAreShowing_ orderby l.IP ascending select l);
                    currentSortDescription.Direction = ListSortDirection.Descending;
                }
                else
                {
                    currentDirectorCollection = new ObservableCollection<DirectorData>(from l in directorsWeAreShowing_ orderby l.IP descending select l);
                    currentSortDescription.Direction = ListSortDirection.Ascending;
                }
            }
            else if (headerClicked.Content.ToString() == "Name")
            {
                if (currentSortDescription.Direction == ListSortDirection.Ascending)
                {
                    currentDirectorCollection = new ObservableCollection<DirectorData>(from l in directorsWeAreShowing_ orderby l.Hostname ascending select l);
                    currentSortDescription.Direction = ListSortDirection.Descending;
                }
                else
                {
                    currentDirectorCollection = new ObservableCollection<DirectorData>(from l in directorsWeAreShowing_ orderby l.Hostname descending select l);
                    currentSortDescription.Direction = ListSortDirection.Ascending;
                }
            }

            // The collection is refilled in place rather than replaced, because the ItemsSource
            // binding points at this instance. Clearing it also drops the selection.
            directorsWeAreShowing_.Clear();

            foreach (DirectorData director in currentDirectorCollection)
            {
                directorsWeAreShowing_.Add(director);
            }
        }
    }
}
