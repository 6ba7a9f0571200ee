/*
 * Diagnostic view of a ZigBee mesh: it asks the shared system singleton for node data, then draws
 * the answer as graphs in two GoXam diagrams. Activate subscribes to the manager's NodesChanged
 * event and calls load_data_, which starts a 30-second timeout and requests a node refresh. The
 * event handler moves to the UI thread, stops the timeout and checks whether diagnostics have run
 * for four hours; only then does it clear both models and rebuild the graph chosen in the combo
 * box. The small diagram shows the whole graph in whole_model_, and selecting a node there copies
 * it and its direct neighbours into partial_model_, which the main diagram shows. Initialize must
 * connect first, and zservers_ is filled only by the nodes-changed handler.
 */
using Quasario.Client;
using LibDetectiveSuite;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Shapes;
using System.Windows.Threading;
using Northwoods.GoXam;
using Northwoods.GoXam.Model;
using System.Timers;


namespace ZigbeeDetective
{
    public partial class Detective : UserControl, IDetectiveSuiteTool
    {
        // Constants
        public static readonly DateTime INVALID_DATE_TIME = new DateTime(1969, 12, 31, 16, 59, 59, DateTimeKind.Unspecified);
        /// <summary>
        /// RSSI band edges in ascending order. The RECEIVED_SIGNAL_STRENGTH legend builds its text
        /// from adjacent pairs, so levels 0 and 1 give "Optimal (-90 to -70)" and level 4 alone
        /// gives "Abnormal (&gt;20)". Keep them ascending, or the legend ranges stop reading as
        /// consecutive bands.
        /// </summary>
        public static readonly Int32 RSSI_LEVEL_0 = -90;
        public static readonly Int32 RSSI_LEVEL_1 = -70;
        public static readonly Int32 RSSI_LEVEL_2 = -40;
        public static readonly Int32 RSSI_LEVEL_3 = -10;
        public static readonly Int32 RSSI_LEVEL_4 = 20;
        /// <summary>
        /// Band colours run from bright green below RSSI_LEVEL_0 through darker greens and reds to
        /// bright red above RSSI_LEVEL_4. Each COLOR_BELOW_LEVEL_n is shown in the legend beside
        /// the band that ends at RSSI_LEVEL_n, and COLOR_NOT_REPORTED is the grey entry labelled
        /// "Not Reported".
        /// </summary>
        public static readonly Color COLOR_BELOW_LEVEL_0 = Color.FromArgb(255, 0, 255, 0);
        public static readonly Color COLOR_BELOW_LEVEL_1 = Color.FromArgb(255, 0, 180, 0);
        public static readonly Color COLOR_BELOW_LEVEL_2 = Color.FromArgb(255, 0, 120, 0);
        public static readonly Color COLOR_BELOW_LEVEL_3 = Color.FromArgb(255, 120, 0, 0);
        public static readonly Color COLOR_BELOW_LEVEL_4 = Color.FromArgb(255, 180, 0, 0);
        public static readonly Color COLOR_ABOVE_LEVEL_4 = Color.FromArgb(255, 255, 0, 0);
        public static readonly Color COLOR_NOT_REPORTED = Color.FromArgb(255, 180, 180, 180);
        /// <summary>
        /// Node colours shared by every graph type; the legends pair NORMAL with "Node Normal",
        /// "Addressed" or "Normal", and ERROR with "Node Offline", "Not Addressed" or "High
        /// Reboots", depending on the graph.
        /// </summary>
        public static readonly Color COLOR_NODE_NORMAL = Colors.PowderBlue;
        public static readonly Color COLOR_NODE_WARNING = Color.FromArgb(255, 255, 255, 0);
        public static readonly Color COLOR_NODE_ERROR = Color.FromArgb(255, 255, 0, 0);
        /// <summary>
        /// Link colours for the two route-path legends: NORMAL is labelled below 10%, WARNING 10%
        /// to 25%, and ERROR above 25%.
        /// </summary>
        public static readonly Color COLOR_LINK_NORMAL = Color.FromArgb(255, 0, 255, 0);
        public static readonly Color COLOR_LINK_WARNING = Color.FromArgb(255, 255, 255, 0);
        public static readonly Color COLOR_LINK_ERROR = Color.FromArgb(255, 255, 0, 0);
        /// <summary>
        /// Four link-quality colours, from pure red for bad through two muted shades to pure green
        /// for good, shown in the LINK_QUALITY legend.
        /// </summary>
        public static readonly Color COLOR_LQI_BAD = Color.FromArgb(255, 255, 0, 0);
        public static readonly Color COLOR_LQI_WEAK = Color.FromArgb(255, 205, 25, 25);
        public static readonly Color COLOR_LQI_NORMAL = Color.FromArgb(255, 25, 185, 25);
        public static readonly Color COLOR_LQI_GOOD = Color.FromArgb(255, 0, 255, 0);
        /// <summary>
        /// Link-quality thresholds in ascending order. The LINK_QUALITY legend reads "Bad
        /// (&lt;200)" from LQI_LEVEL_BAD and "Good (&gt;240)" from LQI_LEVEL_GOOD, with the two
        /// middle bands built from these values and LQI_LEVEL_NOMINAL.
        /// </summary>
        public static readonly Int32 LQI_LEVEL_BAD = 200;
        public static readonly Int32 LQI_LEVEL_NOMINAL = 220;
        public static readonly Int32 LQI_LEVEL_GOOD = 240;
        public static readonly Color COLOR_SITE = Colors.Gold;
        public static readonly Color COLOR_BUILDING = Colors.Khaki;
        public static readonly Color COLOR_FLOOR = Colors.Lavender;
        public static readonly Color COLOR_ROOM = Colors.Salmon;

        // Routable enumerated
        public enum ZigbeeGraphType {
            /// <summary>
            /// zm_nodes_changed_delegate compares the combo box SelectedIndex with these values
            /// cast to int, so the member order must match the order of the combo box items: 0 for
            /// outbound routes through 5 for device status.
            /// </summary>
            OUTBOUND_ROUTE_PATHS,
            INBOUND_ROUTE_PATHS,
            LINK_QUALITY,
            SYSTEM_DESIGN,
            RECEIVED_SIGNAL_STRENGTH,
            DEVICE_STATUS,
            /// <summary>
            /// An alias with the same value 0 as OUTBOUND_ROUTE_PATHS, so a comparison against
            /// either name selects the same combo box item and the same loader.
            /// </summary>
            NETWORK_STATISTICS = OUTBOUND_ROUTE_PATHS // the outbound graph's name in ZigbeeGraphLinksModel.cs
        }

        // IDetective Events
        public event EventHandler UpdateStatus;

        /// <summary>
        /// NodesChanged may be raised off the UI thread, so the handler only queues
        /// zm_nodes_changed_delegate on this control's dispatcher with the same arguments and
        /// returns at once; the WPF elements are touched only in the queued call.
        /// </summary>
        private void zm_nodes_changed(ZServer zServer, List<ZigBeeNode> nodes)
        {
            this.Dispatcher.BeginInvoke(new ZigBeeManager.NodesChangedHandler(zm_nodes_changed_delegate), zServer, nodes);
        }

        private void zm_nodes_changed_delegate(ZServer zServer, List<ZigBeeNode> nodes)
        {
            // The data has arrived, so the 30-second timeout that load_data_ started is stopped
            // before any other work; an early return below still leaves it stopped.
            refresh_data_timer_.Stop();
            // With no graph type chosen there is nothing to draw. The method returns before the
            // running state or the models are touched, so the previous picture stays.
            if (graph_type_combo_box_.Text.Length == 0) {
                return;
            }

            // Handle the running/not running/time-elapsed logic
            Boolean       running      = false;
            // The defaults are kept when no server has Info, so running stays false and the view
            // prompts the user to press Start.
            Boolean       time_elapsed = false;
            DateTime      when         = DateTime.Now;
            // zservers_ is refreshed here on each arrival. The loaders and start_stop_Click read
            // this list, so they see the servers from the latest reply.
            zservers_ = C4System.Instance.ZigBeeManager.ZServers;
            // A server whose DiagStarted equals the INVALID_DATE_TIME sentinel forces "not
            // running" and ends the scan. Every other server with Info overwrites all three
            // values, so the last one scanned decides. For example, DiagStarted 09:00 gives when =
            // 13:00, and at 12:30 time_elapsed is false. Servers with null Info are skipped.
            foreach (ZServer zs in zservers_) {
                if (zs.Info != null) {
                    if (zs.Info.DiagStarted == INVALID_DATE_TIME) {
                        running      = false;
                        time_elapsed = false;
                        break;
                    } else {
                        running = true;
                        // Diagnostic data counts as ready four hours after DiagStarted; the same
                        // value is shown to the user as the time to wait for.
                        when    = zs.Info.DiagStarted.AddHours(4);
                        time_elapsed = (when < DateTime.Now);
                    }
                }
            }
            running_ = running;
            // The controls and help text are set for the scanned state before deciding whether to
            // draw, so the waiting and stopped states get their message even though the method
            // returns next.
            set_running_attrs_(running, time_elapsed, when);
            // Only the state that is both running and elapsed reaches the drawing code. In every
            // other state set_running_attrs_ has already hidden the diagrams, so the method
            // reports "Finished" and restores the cursor.
            if (running == false || time_elapsed == false) {
                if (UpdateStatus != null) { 
                    UpdateStatus(this, new StatusEvent("Finished"));
                }
                this.Cursor = Cursors.Arrow;
                return;
            }
         
            // Both diagrams are cleared inside their own transactions; whole_model_ sits behind
            // small_diagram_ and partial_model_ behind main_diagram_, so clearing touches both
            // even though only one is rebuilt below.
            main_diagram_.StartTransaction("Clearing models");
            small_diagram_.StartTransaction("Clearing models");
            this.cleanup_models_();
            small_diagram_.CommitTransaction("Clearing models");
            main_diagram_.CommitTransaction("Clearing models");

            if (UpdateStatus != null) {
                UpdateStatus(this, new StatusEvent("Rendering data"));
            }

            // The legend is rebuilt from scratch on each draw: the header from legend_add_label_,
            // then the entries for the chosen graph type.
            legend_stack_panel_.Children.Clear();
            legend_add_label_();

            // The three route and link-quality graphs enable the site topology checkbox and show
            // the whole graph uniformly stretched at scale 1, since their nodes are placed only in
            // optional site groups.
            if (graph_type_combo_box_.SelectedIndex == (int)ZigbeeGraphType.OUTBOUND_ROUTE_PATHS) {
                show_site_topology.IsEnabled              = true;
                small_diagram_.Stretch                    = StretchPolicy.Uniform;
                small_diagram_.Panel.SetScaleAndPosition(1, new Point(0, 0), 500, null);
                load_outbound_route_paths_();
                legend_add_node_entry_("Node Normal", COLOR_NODE_NORMAL);
                legend_add_node_entry_("Node Offline", COLOR_NODE_ERROR);
                legend_add_link_entry_("Link Normal (<10%)", COLOR_LINK_NORMAL);
                legend_add_link_entry_("Link Warning (10% to 25%)", COLOR_LINK_WARNING);
                legend_add_link_entry_("Link Error (>25%)", COLOR_LINK_ERROR);
                focus_on_default_();  // Need to get a default focus
                this.Cursor = Cursors.Arrow;
            }
            else if (graph_type_combo_box_.SelectedIndex == (int)ZigbeeGraphType.INBOUND_ROUTE_PATHS) {
                show_site_topology.IsEnabled              = true;
                small_diagram_.Stretch                    = StretchPolicy.Uniform;
                small_diagram_.Panel.SetScaleAndPosition(1, new Point(0, 0), 500, null);
                load_inbound_route_paths_();
                legend_add_node_entry_("Node Normal", COLOR_NODE_NORMAL);
                legend_add_node_entry_("Node Offline", COLOR_NODE_ERROR);
                legend_add_link_entry_("Link Normal (<10%)", COLOR_LINK_NORMAL);
                legend_add_link_entry_("Link Warning (10% to 25%)", COLOR_LINK_WARNING);
                legend_add_link_entry_("Link Error (>25%)", COLOR_LINK_ERROR);
                focus_on_default_();  // Need to get a default focus
                this.Cursor = Cursors.Arrow;
            }
            else if (graph_type_combo_box_.SelectedIndex == (int)ZigbeeGraphType.LINK_QUALITY) {
                show_site_topology.IsEnabled              = true;
                small_diagram_.Stretch                    = StretchPolicy.Uniform;
                small_diagram_.Panel.SetScaleAndPosition(1, new Point(0, 0), 500, null);
                load_link_quality_();
                legend_add_node_entry_("Node Normal", COLOR_NODE_NORMAL);
                legend_add_node_entry_("Node Offline", COLOR_NODE_ERROR);
                // The LINK_QUALITY legend gets four link entries; with the current thresholds the
                // first reads "Bad (<200)" and the last "Good (>240)".
                legend_add_link_entry_("Bad (<" + LQI_LEVEL_BAD.ToString() + ")", COLOR_LQI_BAD);
                String text = "Weak (" + LQI_LEVEL_BAD.ToString() + " to " + LQI_LEVEL_GOOD.ToString() + ")";
                legend_add_link_entry_(text, COLOR_LQI_WEAK);
                text = "Normal (" + LQI_LEVEL_NOMINAL.ToString() + " to " + LQI_LEVEL_GOOD.ToString() + ")";
                legend_add_link_entry_(text, COLOR_LQI_NORMAL);
                text = "Good (>" + LQI_LEVEL_GOOD.ToString() + ")";  
                legend_add_link_entry_(text, COLOR_LQI_GOOD);
                focus_on_default_();  // Need to get a default focus
                this.Cursor = Cursors.Arrow;
            }
            else if (graph_type_combo_box_.SelectedIndex == (int)ZigbeeGraphType.SYSTEM_DESIGN) {
                // The room-based graphs always build the site, building, floor and room groups
                // themselves, so the topology checkbox is disabled. Their whole-graph view is
                // unstretched and scaled down to 0.25.
                show_site_topology.IsEnabled              = false;
                small_diagram_.Stretch                    = StretchPolicy.Unstretched;
                small_diagram_.Panel.SetScaleAndPosition(0.25, new Point(0, 0), 500, null);
                load_system_design_();
                legend_add_node_entry_("Addressed", COLOR_NODE_NORMAL);
                legend_add_node_entry_("Not Addressed", COLOR_NODE_ERROR);
                focus_on_default_();  // Need to get a default focus
                this.Cursor = Cursors.Arrow;
            }
            else if (graph_type_combo_box_.SelectedIndex == (int)ZigbeeGraphType.RECEIVED_SIGNAL_STRENGTH) {
                show_site_topology.IsEnabled              = false;
                small_diagram_.Stretch                    = StretchPolicy.Unstretched;
                small_diagram_.Panel.SetScaleAndPosition(0.25, new Point(0, 0), 500, null);
                // Seven node entries follow: six RSSI bands built from the level constants, then
                // the grey "Not Reported" entry.
                String text;
                load_received_signal_strength_();
                text = "Exceptional (<" + RSSI_LEVEL_0.ToString() + ")";
                legend_add_node_entry_(text, COLOR_BELOW_LEVEL_0);
                text = "Optimal (" + RSSI_LEVEL_0.ToString() + " to " + RSSI_LEVEL_1.ToString() + ")";
                legend_add_node_entry_(text, COLOR_BELOW_LEVEL_1);
                text = "Normal (" + RSSI_LEVEL_1.ToString() + " to " + RSSI_LEVEL_2.ToString() + ")";
                legend_add_node_entry_(text, COLOR_BELOW_LEVEL_2);
                text = "Noisy (" + RSSI_LEVEL_2.ToString() + " to " + RSSI_LEVEL_3.ToString() + ")";
                legend_add_node_entry_(text, COLOR_BELOW_LEVEL_3);
                text = "Very Noisy (" + RSSI_LEVEL_3.ToString() + " to " + RSSI_LEVEL_4.ToString() + ")";
                legend_add_node_entry_(text, COLOR_BELOW_LEVEL_4);
                text = "Abnormal (>" + RSSI_LEVEL_4.ToString() + ")";
                legend_add_node_entry_(text, COLOR_ABOVE_LEVEL_4);
                text = "Not Reported";
                legend_add_node_entry_(text, COLOR_NOT_REPORTED);
                focus_on_default_();  // Need to get a default focus
                this.Cursor = Cursors.Arrow;
            }
            else if (graph_type_combo_box_.SelectedIndex == (int)ZigbeeGraphType.DEVICE_STATUS) {
                // Device status uses the same room-based layout as the two graphs above, and its
                // legend has only two node entries.
                show_site_topology.IsEnabled              = false;
                small_diagram_.Stretch                    = StretchPolicy.Unstretched;
                small_diagram_.Panel.SetScaleAndPosition(0.25, new Point(0, 0), 500, null);
                load_device_status_();
                legend_add_node_entry_("Normal", COLOR_NODE_NORMAL);
                legend_add_node_entry_("High Reboots", COLOR_NODE_ERROR);
                focus_on_default_();  // Need to get a default focus
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// The two models are attached crosswise: whole_model_ feeds small_diagram_ and
        /// partial_model_ feeds main_diagram_. Each model gets its own observable node and link
        /// collections, so AddNode and RemoveNode change collections that the diagram watches.
        /// </summary>
        public Detective()
        {
            InitializeComponent();

            // Ensure C4System singleton is initialized to relay events
            C4System.Instance.Initialize();

            // Wire up big guy
            whole_model_ = new ZigbeeGraphLinksModel();
            whole_model_.NodesSource = new ObservableCollection<GraphableVertice>();
            whole_model_.LinksSource = new ObservableCollection<GraphableEdge>();
            small_diagram_.Model = whole_model_;

            // Wire up the small guy...
            partial_model_ = new ZigbeeGraphLinksModel();
            partial_model_.NodesSource = new ObservableCollection<GraphableVertice>();
            partial_model_.LinksSource = new ObservableCollection<GraphableEdge>();
            main_diagram_.Model = partial_model_;

            // The timeout handler is attached once here and detached in Destroy; the timer does
            // not run until load_data_ starts it.
            refresh_data_timer_.Elapsed += refresh_data_elapsed_;
        }

        /// <summary>
        /// Holds every node and link of the current graph. collect_partials_ reads its links to
        /// find a selected node's neighbours.
        /// </summary>
        private   ZigbeeGraphLinksModel whole_model_;
        /// <summary>
        /// Holds only the selected node and its direct neighbours, rebuilt by update_main_diagram_
        /// on each selection.
        /// </summary>
        private   ZigbeeGraphLinksModel partial_model_;
        /// <summary>
        /// The connection settings that Initialize stores and uses to connect.
        /// </summary>
        private   String               director_ip_   = "";
        private   String               system_password_ = "";
        private   String               director_name_ = "";
        /// <summary>
        /// Interval of 30000 ms. AutoReset keeps its default, so refresh_data_elapsed_delegate_ and
        /// zm_nodes_changed_delegate each stop the timer explicitly.
        /// </summary>
        private   System.Timers.Timer  refresh_data_timer_ = new System.Timers.Timer(30000); // 30 sec
        /// <summary>
        /// True between Activate and Deactivate. load_data_ does nothing while it is false, so the
        /// load_data_ call in Initialize's finally block has no effect before the first Activate.
        /// </summary>
        private   Boolean              activated_;
        /// <summary>
        /// Starts true. start_stop_Click flips it before sending the request, and
        /// zm_nodes_changed_delegate overwrites it with the scanned state on the next reply.
        /// </summary>
        private   Boolean              running_ = true;
        /// <summary>
        /// Stays null until the first nodes-changed reply is handled; after that it holds the
        /// manager's ZServers list as of the latest reply.
        /// </summary>
        private   List<ZServer>        zservers_;
        /// <summary>
        /// Tool identity and abilities: the name is "ZigBee", saving is always offered, and the
        /// control itself is the UI.
        /// </summary>
        public    virtual String       DetectiveName { get { return "ZigBee"; } }
        public    virtual Boolean      CanSaveFile { get { return true; } }
        public    virtual UserControl  UI { get { return this; } }


        /// <summary>
        /// Connects only when the system singleton is not already connected, so a second call with
        /// other settings stores them but does not reconnect an open link.
        /// </summary>
        public virtual void Initialize(String ip, String name, String password)
        {
            director_ip_     = ip;
            director_name_   = name;
            system_password_ = password;

            Boolean secure = true;
            Int32   port   = 5021;
            try
            {
                try
                {
                    if (!C4System.Instance.Connected)
                    {
                        if (director_ip_ == "127.0.0.1")
                        {
                            secure = false;
                            port   = 5020;
                        }
                        // A failed connect is undone with Disconnect and then turned into an
                        // exception whose message starts with "Could not connect", which the catch
                        // below recognises by its text.
                        if (!C4System.Instance.ConnectToController(director_ip_, port, null, secure, system_password_))
                        {
                            C4System.Instance.Disconnect();
                            throw new Exception(String.Format("Could not connect to director at {0}", director_ip_));
                        }
                    }
                }
                catch (Exception e)
                {
                    // The handling is split by message text. A connection failure is shown to the
                    // user and swallowed; any other error is logged and rethrown. Changing the
                    // wording of the thrown message would send connection failures down the
                    // rethrow path.
                    if (e.Message.Contains("Could not connect"))
                    {
                        MessageBox.Show(e.Message, "Could not connect...", MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
                    }
                    else
                    {
                        LibDetectiveSuite.Logger.Instance.LogException(e);
                        throw;
                    }
                }
            }
            finally
            {
                // Runs in every case, including when an exception is being rethrown; load_data_
                // then returns at once unless Activate has already set activated_.
                load_data_();
            }
        }

        // Pass the data to the xaml
        //
        private void set_running_attrs_(Boolean running, Boolean time_elapsed, DateTime when)
        {
            // There are three UI states. Running and elapsed shows both diagrams and the splitter
            // and enables the controls. Running but not yet elapsed hides them and names the time
            // to wait for. Not running hides them and prompts for Start. The button reads "Stop"
            // in both running states.
            if (running) {
                if (time_elapsed)
                {
                    start_stop.Content            = "Stop";
                    small_diagram_.Visibility     = Visibility.Visible;
                    main_diagram_.Visibility      = Visibility.Visible;
                    splitter.Visibility           = Visibility.Visible;
                    graph_type_combo_box_.IsEnabled = true;
                    show_site_topology.IsEnabled  = true;
                    help_block.Text               = "Hover over nodes and links to see more information";
                }
                else
                {
                    start_stop.Content            = "Stop";
                    small_diagram_.Visibility     = Visibility.Hidden;
                    main_diagram_.Visibility      = Visibility.Hidden;
                    splitter.Visibility           = Visibility.Hidden;
                    // The legend is reset to only its header, since no graph is shown in this
                    // state.
                    legend_stack_panel_.Children.Clear();
                    legend_add_label_();
                    show_site_topology.IsEnabled  = false;
                    graph_type_combo_box_.IsEnabled = false;
                    // when is printed with DateTime.ToString, so the format follows the current
                    // culture; it is DiagStarted plus four hours as computed by the caller.
                    help_block.Text               = "You must wait until: " + when.ToString() + " when the data will be available";
                }
            }
            else
            {
                start_stop.Content            = "Start";
                small_diagram_.Visibility     = Visibility.Hidden;
                main_diagram_.Visibility      = Visibility.Hidden;
                splitter.Visibility           = Visibility.Hidden;
                legend_stack_panel_.Children.Clear();
                legend_add_label_();
                show_site_topology.IsEnabled  = false;
                graph_type_combo_box_.IsEnabled = false;
                help_block.Text               = "Press start to gather ZigBee diagnostic information";
            }
        }

        /// <summary>
        /// Detaches the timeout handler attached in the constructor; the NodesChanged subscription
        /// is removed separately by Deactivate.
        /// </summary>
        public virtual void Destroy()
        {
            refresh_data_timer_.Elapsed -= refresh_data_elapsed_;
        }

        /// <summary>
        /// Clearing activated_ makes later load_data_ calls do nothing, and unsubscribing stops
        /// further redraws while the tool is inactive.
        /// </summary>
        public virtual void Deactivate()
        {
            activated_ = false;
            C4System.Instance.ZigBeeManager.NodesChanged -= zm_nodes_changed;
        }

        /// <summary>
        /// activated_ is set first because load_data_ returns early while it is false. The
        /// subscription comes before load_data_ asks for a refresh, so the handler is attached
        /// before the request goes out.
        /// </summary>
        public virtual void Activate()
        {
            activated_ = true;
            C4System.Instance.ZigBeeManager.NodesChanged += zm_nodes_changed;
            this.load_data_();
        }

        /// <summary>
        /// Only an explicit true result from the dialog writes a file. Write errors are shown in a
        /// message box and not rethrown, so a failed save leaves the tool running.
        /// </summary>
        public virtual void Save()
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.DefaultExt = ".xml";
            dlg.Filter = "XML File (.xml)|*.xml";

            // Show save file dialog box
            Nullable<bool> result = dlg.ShowDialog();

            // Process save file dialog box results 
            if (result == true)
            {
                try
                {
                    this.SaveFile(dlg.FileName);
                }
                catch (Exception e)
                {
                    MessageBox.Show(string.Format("Error Saving File: \r\n{0}", e.Message), "Error Saving File", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
        }
        /// <summary>
        /// An existing file at the path is deleted first, then the manager's snapshot string is
        /// written there as the whole file content.
        /// </summary>
        private void SaveFile(string PathToSave)
        {
            System.IO.FileInfo fPath = new System.IO.FileInfo(PathToSave);
            if (fPath.Exists)
            {
                fPath.Delete();
            }

            String XML = "";
            
            // Get Client Cache info
            XML = C4System.Instance.ZigBeeManager.GetSnapshot();

            // Write the xml out to the file
            System.IO.File.WriteAllText(PathToSave, XML);
        }
        //
        //  Cleanup Models.  Prepare for a new graph
        //
        private void cleanup_models_() {
            // The node list is copied with ToList because removing nodes while enumerating
            // NodesSource would change the collection being iterated. Nodes whose Key contains
            // "Highlight" are kept, since set_focus_on_ moves that node onto each selection.
            foreach (GraphableVertice v in small_diagram_.NodesSource.OfType<GraphableVertice>().ToList()) {
                if (!v.Key.Contains("Highlight")) {
                    whole_model_.RemoveNode(v);
                }
            }
            // Every node of the partial model is removed, because a new graph invalidates the
            // selected neighbourhood.
            foreach (GraphableVertice v in main_diagram_.NodesSource.OfType<GraphableVertice>().ToList()) {
                partial_model_.RemoveNode(v);
            }
        }
  
        // Load data into models
        //
        private void load_outbound_route_paths_() {
            // Each loader makes its changes inside transactions on both diagrams and commits them
            // in finally, so an exception while building still closes both transactions.
            main_diagram_.StartTransaction("Modifying the model");
            small_diagram_.StartTransaction("Modifying the model");
            try {
                // Basic nodes
                Boolean show_topology = false;
                // IsChecked is a nullable bool; only an explicit true turns on site grouping.
                if ((show_site_topology.IsChecked != null) && (show_site_topology.IsChecked == true)) {
                    show_topology = true;
                }
                // The site, building, floor and room groups are added first, so the SubGraphKey of
                // each device node, its device parent's name, refers to a group that already
                // exists.
                if (show_topology == true) {
                    load_site_topology_(ZigbeeGraphType.OUTBOUND_ROUTE_PATHS);
                }
                // For each server there is one node keyed by device name plus "- zserver", one
                // node per zap keyed by its Euid address with a link from the server to it, and
                // then one node per ZigBee node.
                foreach (ZServer zs in zservers_) {
                    String key = zs.Device.Name + "- zserver";
                    if (show_topology) {
                        whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.OUTBOUND_ROUTE_PATHS, zs)) { Key = key, SubGraphKey = zs.Device.Parent.Name });
                    }
                    else {
                        whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.OUTBOUND_ROUTE_PATHS, zs)) { Key = key });
                    }
                    foreach (ZapNode zap in zs.Zaps) {
                        if (show_topology) {
                            whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.OUTBOUND_ROUTE_PATHS, zap)) { Key = zap.Euid.Address, SubGraphKey = zap.Device.Parent.Name });
                        }
                        else {
                            whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.OUTBOUND_ROUTE_PATHS, zap)) { Key = zap.Euid.Address });
                        }
                        // The driver is cast with as, so it is null when the device's driver is
                        // not an IZServerDriver; the link is still added, with a null driver in
                        // its context.
                        var driver = zs.Device.Driver as Quasario.Designer.Interfaces.IZServerDriver;
                        whole_model_.AddLink(new GraphableEdge(key, zap.Euid.Address, new GraphableContext(true, ZigbeeGraphType.OUTBOUND_ROUTE_PATHS, driver)));
                    }
                    foreach (ZigBeeNode zn in zs.Nodes) {
                        if (show_topology) {
                            whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.OUTBOUND_ROUTE_PATHS, zn)) { Key = zn.Euid.Address, SubGraphKey = zn.Device.Parent.Name });
                        }
                        else
                        {
                            whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.OUTBOUND_ROUTE_PATHS, zn)) { Key = zn.Euid.Address });
                        }
                        // Only the first source route of a node is drawn. An empty hop list means
                        // the zap reaches the node directly, giving one link from the route's zap
                        // to the node.
                        if (zn.SourceRoutes.Count > 0) {
                            var route    = zn.SourceRoutes[0];
                            var sources  = route.Route;
                            if (sources.Count == 0) {
                                whole_model_.AddLink(new GraphableEdge(route.Zap.Address, zn.Euid.Address, new GraphableContext(true, ZigbeeGraphType.OUTBOUND_ROUTE_PATHS, zn)));
                            }
                            else
                            {
                                // The hop list holds short IDs in order from the zap. Each ID
                                // found among the server's nodes adds a link from the previous hop
                                // and becomes the new previous hop. For example, zap Z with Route
                                // [5, 9], where nodes 5 and 9 have Euids E5 and E9, gives links
                                // Z→E5, E5→E9 and E9→node. An ID with no matching node adds no
                                // link, so the chain skips over it.
                                var prev_source = route.Zap;
                                var source_next = route.Zap;
                                foreach (int source in sources) {
                                    foreach (ZigBeeNode zn2 in zs.Nodes) {
                                        if (zn2.ShortId == source) {
                                            source_next = zn2.Euid;
                                            whole_model_.AddLink(new GraphableEdge(prev_source.Address, source_next.Address, new GraphableContext(true, ZigbeeGraphType.OUTBOUND_ROUTE_PATHS, zn)));
                                            prev_source = zn2.Euid;
                                            break;
                                        }
                                    }
                                }
                                whole_model_.AddLink(new GraphableEdge(prev_source.Address, zn.Euid.Address, new GraphableContext(true, ZigbeeGraphType.OUTBOUND_ROUTE_PATHS, zn)));
                            }
                        }
                    }
                }
                // Bindings with no matching server node are added as bare nodes with no links, so
                // devices the servers did not report still appear.
                List<ZigBeeNode> unidentified_nodes = unidentified_nodes_();
                foreach (ZigBeeNode zn in unidentified_nodes) {
                    if (show_topology) {
                        whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.OUTBOUND_ROUTE_PATHS, zn)) { Key = zn.Euid.Address, SubGraphKey = zn.Device.Parent.Name });
                    }
                    else
                    {
                        whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.OUTBOUND_ROUTE_PATHS, zn)) { Key = zn.Euid.Address });
                     }               
                }
            } finally {
                small_diagram_.CommitTransaction("Finished model modifications");
                main_diagram_.CommitTransaction("Finished model modifications");
            }
        }

        /// <summary>
        /// Linear search over the server's nodes; it returns the first node with that short ID, or
        /// null when none matches.
        /// </summary>
        private ZigBeeNode find_znode_sid_(ZServer zserver, int sid) {
            foreach (ZigBeeNode zn in zserver.Nodes) {
                if (zn.ShortId == sid) {
                    return zn;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the first entry of the node's hop table whose Neighbor equals sid, or null.
        /// Link-quality links use this entry as their context.
        /// </summary>
        private Hop find_hop_(ZigBeeNode zn, int sid) {
            foreach (Hop h in zn.Hops) {
                 if (h.Neighbor == sid) {
                    return h;
                }
            }
            return null;
        }
    
        /// <summary>
        /// Draws the path from node towards zap. Many-to-one nodes follow their updated routes hop
        /// by hop, recursing through intermediate nodes; other nodes draw a single link from their
        /// first source route. many_to_one_route collects the short IDs already on the path and
        /// stops cycles.
        /// </summary>
        private void add_inbound_route_link_(ZigbeeGraphType t, ZServer zserver, ZapNode zap, ZigBeeNode node, List<int> many_to_one_route) {
            if (node.DeviceType == ZigBeeNode.ZigBeeDeviceType.MANY_TO_ONE) {
                // Only routes with ROUTE_UPDATED status whose Destination is this zap's SID count,
                // and the first route that leads to a drawn link ends the walk.
                foreach (ManyToOneRoute r in node.ManyToOneRoutes) {
                    if ((r.Status == ManyToOneRoute.RouteStatus.ROUTE_UPDATED) && 
                        (r.Destination == zap.SID)) {
                        // The next hop is the zap itself, so this is the last link. For
                        // LINK_QUALITY the context is the node's hop-table entry for that
                        // neighbour, and no link is drawn when there is no entry. The return ends
                        // the walk either way.
                        if (r.NextHop == zap.SID) {
                           if (t == ZigbeeGraphType.LINK_QUALITY) {
                                var hop = this.find_hop_(node, r.NextHop);
                                if (hop != null) {
                                    whole_model_.AddLink(new GraphableEdge(node.Euid.Address, zap.Euid.Address, new GraphableContext(true, t, hop)));
                                }
                            } else {
                                whole_model_.AddLink(new GraphableEdge(node.Euid.Address, zap.Euid.Address, new GraphableContext(true, t, node)));
                            }   
                            return;
                        } else {
                            // A next hop already on the path ends the scan of this node's routes,
                            // so a cycle such as A→B→A stops without drawing the link back.
                            if (many_to_one_route.Contains(r.NextHop)) {
                                break;
                            }
                            // A next hop that is not among the server's nodes draws nothing, and
                            // the loop goes on to the node's next route.
                            var node_x = find_znode_sid_(zserver, r.NextHop);
                            if (node_x != null) {
                                 if (t == ZigbeeGraphType.LINK_QUALITY) {
                                    var hop = this.find_hop_(node, r.NextHop);
                                    if (hop != null) {
                                        whole_model_.AddLink(new GraphableEdge(node.Euid.Address, node_x.Euid.Address, new GraphableContext(true, t, hop)));
                                    }
                                } else {
                                    whole_model_.AddLink(new GraphableEdge(node.Euid.Address, node_x.Euid.Address, new GraphableContext(true, t, node)));
                                }
                                // For example, node A with short ID 3 and an updated route whose
                                // next hop is 7 draws A→N7, extends the list to [3, 7] and
                                // recurses into N7. If N7's next hop is the zap's SID, it draws
                                // N7→zap and the walk ends.
                                many_to_one_route.Add(r.NextHop);
                                this.add_inbound_route_link_(t, zserver, zap, node_x, many_to_one_route);
                                return;
                            }
                        }        
                    }
                }
            } else if (node.SourceRoutes.Count > 0) {
                var route    = node.SourceRoutes[0];
                var sources  = route.Route;
                if (sources.Count == 0) {
                    whole_model_.AddLink(new GraphableEdge(node.Euid.Address, zap.Euid.Address, new GraphableContext(true, t, node)));
                }
                else
                {
                    var source_next = route.Zap;
                    foreach (int source in sources) {
                        foreach (ZigBeeNode zn2 in zserver.Nodes) {
                            if (zn2.ShortId == source) {
                                source_next = zn2.Euid;
                                break;
                            }
                        }
                    }
                    whole_model_.AddLink(new GraphableEdge(node.Euid.Address, source_next.Address, new GraphableContext(true, t, node)));
                }
            }
        }

        /// <summary>
        /// Builds the same nodes as the outbound graph, but the zap links point from zap to server,
        /// and each node's links come from add_inbound_route_link_ rather than from its source
        /// route chain.
        /// </summary>
        private void load_inbound_route_paths_() {
            main_diagram_.StartTransaction("Modifying the model");
            small_diagram_.StartTransaction("Modifying the model");
            try {
                // Basic nodes
                Boolean show_topology = false;
                if ((show_site_topology.IsChecked != null) && (show_site_topology.IsChecked == true)) {
                    show_topology = true;
                }
                if (show_topology == true) {
                    load_site_topology_(ZigbeeGraphType.INBOUND_ROUTE_PATHS);
                }
                foreach (ZServer zs in zservers_) {
                    String key = zs.Device.Name + "- zserver";
                    if (show_topology) {
                        whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.INBOUND_ROUTE_PATHS, zs)) { Key = key, SubGraphKey = zs.Device.Parent.Name });
                    }
                    else
                    {
                        whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.INBOUND_ROUTE_PATHS, zs)) { Key = key });
                    }
                    foreach (ZapNode zap in zs.Zaps) {
                        if (show_topology)
                        {
                            whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.INBOUND_ROUTE_PATHS, zap)) { Key = zap.Euid.Address, SubGraphKey = zap.Device.Parent.Name });
                        }
                        else
                        {
                            whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.INBOUND_ROUTE_PATHS, zap)) { Key = zap.Euid.Address });
                        }
                        var driver = zs.Device.Driver as Quasario.Designer.Interfaces.IZServerDriver;
                        whole_model_.AddLink(new GraphableEdge(zap.Euid.Address, key, new GraphableContext(true, ZigbeeGraphType.INBOUND_ROUTE_PATHS, driver)));
                    }
                    foreach (ZigBeeNode zn in zs.Nodes) {
                        if (show_topology) {
                            whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.INBOUND_ROUTE_PATHS, zn)) { Key = zn.Euid.Address, SubGraphKey = zn.Device.Parent.Name });
                        }
                        else
                        {
                            whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.INBOUND_ROUTE_PATHS, zn)) { Key = zn.Euid.Address });
                        }
                        // Only the first access point with TableIndex 0 is used; the loop breaks
                        // after it whether or not a zap's SID matches its Destination. The path
                        // list is seeded with the node's own short ID, so a route leading back
                        // through the node stops.
                        foreach (AccessPoint ap in zn.AccessPoints) {
                            if (ap.TableIndex == 0)
                            {
                                foreach (ZapNode zap in zs.Zaps) {
                                    if (zap.SID == ap.Destination) {
                                        var many_to_one_route = new List<int>();
                                        many_to_one_route.Add(zn.ShortId);
                                        add_inbound_route_link_(ZigbeeGraphType.INBOUND_ROUTE_PATHS, zs, zap, zn, many_to_one_route);
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
                List<ZigBeeNode> unidentified_nodes = unidentified_nodes_();
                foreach (ZigBeeNode zn in unidentified_nodes) {
                    if (show_topology) {
                        whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.INBOUND_ROUTE_PATHS, zn)) { Key = zn.Euid.Address, SubGraphKey = zn.Device.Parent.Name });
                    }
                    else
                    {
                        whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.INBOUND_ROUTE_PATHS, zn)) { Key = zn.Euid.Address });
                    }
                }
            } finally {
                small_diagram_.CommitTransaction("Finished model modifications");
                main_diagram_.CommitTransaction("Finished model modifications");
            }
        }

        /// <summary>
        /// Always builds the full site, building, floor and room group hierarchy, linked through
        /// name keys in SubGraphKey, and places the server, zap and ZigBee nodes inside it. No
        /// links are drawn in this graph.
        /// </summary>
        private void load_received_signal_strength_() {
            main_diagram_.StartTransaction("Modifying the model");
            small_diagram_.StartTransaction("Modifying the model");
            try {
                foreach (Site site in C4System.Instance.SystemRoot.Sites) {
                    whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.RECEIVED_SIGNAL_STRENGTH, site)) { Key = site.Name, IsSubGraph = true });
                    foreach (Building bldg in site.Buildings) {
                        whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.RECEIVED_SIGNAL_STRENGTH, bldg)) { Key = bldg.Name, IsSubGraph = true, SubGraphKey = site.Name });
                        foreach (Floor floor in bldg.Floors) {
                            whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.RECEIVED_SIGNAL_STRENGTH, floor)) { Key = floor.Name, IsSubGraph = true, SubGraphKey = bldg.Name });
                            foreach (Room room in floor.Rooms) {
                                whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.RECEIVED_SIGNAL_STRENGTH, room)) { Key = room.Name, IsSubGraph = true, SubGraphKey = floor.Name });
                                // The device list of each room is queried from the item manager
                                // before room.Devices is enumerated.
                                C4System.Instance.ItemManager.GetDevicesInItem(room);
                                foreach (Device d in room.Devices) {
                                    var driver = d.Driver as Quasario.Designer.Interfaces.IZServerDriver;
                                    // A server node is added only when its driver reports
                                    // ZServerUserState "Running", but its zaps and ZigBee nodes
                                    // are added for any IZServerDriver that the manager resolves
                                    // to a server, running or not.
                                    if ((driver != null) && (driver.ZServerUserState ==  "Running")) {
                                        whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.RECEIVED_SIGNAL_STRENGTH, driver)) { Key = driver.Name + "- zserver", SubGraphKey = room.Name });
                                    }
                                    if (driver != null) {
                                        ZServer zs = C4System.Instance.ZigBeeManager.FindZServer(driver.DeviceID);
                                        if (zs != null) {
                                            foreach (ZapNode zap in zs.Zaps) {
                                                // Zaps are keyed by driver name plus "- zap" and
                                                // grouped into this room, while ZigBee nodes are
                                                // grouped by their own device's parent name, which
                                                // can be a different room.
                                                whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.RECEIVED_SIGNAL_STRENGTH, zap)) { Key = driver.Name + "- zap", SubGraphKey = room.Name });
                                            }
                                            foreach (ZigBeeNode zn in zs.Nodes) {
                                                whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.RECEIVED_SIGNAL_STRENGTH, zn)) { Key = zn.Euid.Address, SubGraphKey = zn.Device.Parent.Name });
                                            }
                                         }
                                    }
                                }
                            }
                        }
                    }
                }
                // Unmatched bindings get no SubGraphKey, so they sit outside all site groups.
                List<ZigBeeNode> unidentified_nodes = unidentified_nodes_();
                foreach (ZigBeeNode zn in unidentified_nodes) {
                    whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.RECEIVED_SIGNAL_STRENGTH, zn)) { Key = zn.Euid.Address });
                }
            } finally {
                small_diagram_.CommitTransaction("Finished model modifications");
                main_diagram_.CommitTransaction("Finished model modifications");
            }
        }
    
        /// <summary>
        /// Adds only the group nodes, inside the caller's open transaction. Keys are the plain
        /// site, building, floor and room names, which device nodes refer to through SubGraphKey.
        /// </summary>
        private void load_site_topology_(ZigbeeGraphType zgt) {
             foreach (Site site in C4System.Instance.SystemRoot.Sites) {
                whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, zgt, site)) { Key = site.Name, IsSubGraph = true});
                foreach (Building bldg in site.Buildings) {
                    whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, zgt, bldg)) { Key = bldg.Name, IsSubGraph = true, SubGraphKey = site.Name });
                    foreach (Floor floor in bldg.Floors) {
                        whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, zgt, floor)) { Key = floor.Name, IsSubGraph = true, SubGraphKey = bldg.Name });
                        foreach (Room room in floor.Rooms) {
                            whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, zgt, room)) { Key = room.Name, IsSubGraph = true, SubGraphKey = floor.Name });
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same node layout as the inbound graph, with zap→server links. add_inbound_route_link_ is
        /// called with LINK_QUALITY, so its many-to-one links carry hop-table entries instead of
        /// nodes.
        /// </summary>
        private void load_link_quality_() {
            main_diagram_.StartTransaction("Modifying the model");
            small_diagram_.StartTransaction("Modifying the model");
            try {
                // Basic nodes
                Boolean show_topology = false;
                if ((show_site_topology.IsChecked != null) && (show_site_topology.IsChecked == true)) {
                    show_topology = true;
                }
                if (show_topology == true) {
                    load_site_topology_(ZigbeeGraphType.LINK_QUALITY);
                }
                foreach (ZServer zs in zservers_) {
                    String key = zs.Device.Name + "- zserver";
                    if (show_topology)
                    {
                        whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.LINK_QUALITY, zs)) { Key = key, SubGraphKey = zs.Device.Parent.Name });
                    }
                    else
                    {
                        whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.LINK_QUALITY, zs)) { Key = key });
                    }
                    foreach (ZapNode zap in zs.Zaps) {
                        if (show_topology)
                        {
                            whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.LINK_QUALITY, zap)) { Key = zap.Euid.Address, SubGraphKey = zap.Device.Parent.Name });
                        }
                        else
                        {
                            whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.LINK_QUALITY, zap)) { Key = zap.Euid.Address });
                        }
                        var driver = zs.Device.Driver as Quasario.Designer.Interfaces.IZServerDriver;
                        whole_model_.AddLink(new GraphableEdge(zap.Euid.Address, key, new GraphableContext(true, ZigbeeGraphType.LINK_QUALITY, driver)));
                    }
                    foreach (ZigBeeNode zn in zs.Nodes) {
                        if (show_topology)
                        {
                            whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.LINK_QUALITY, zn)) { Key = zn.Euid.Address, SubGraphKey = zn.Device.Parent.Name });
                        }
                        else
                        {
                            whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.LINK_QUALITY, zn)) { Key = zn.Euid.Address });
                        }
                        foreach (AccessPoint ap in zn.AccessPoints) {
                            if (ap.TableIndex == 0) {
                                foreach (ZapNode zap in zs.Zaps) {
                                    if (zap.SID == ap.Destination) {
                                        var many_to_one_route = new List<int>();
                                        many_to_one_route.Add(zn.ShortId);
                                        add_inbound_route_link_(ZigbeeGraphType.LINK_QUALITY, zs, zap, zn, many_to_one_route);
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
                List<ZigBeeNode> unidentified_nodes = unidentified_nodes_();
                foreach (ZigBeeNode zn in unidentified_nodes) {
                    if (show_topology) {
                        whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.LINK_QUALITY, zn)) { Key = zn.Euid.Address, SubGraphKey = zn.Device.Parent.Name });
                    }
                    else
                    {
                        whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.LINK_QUALITY, zn)) { Key = zn.Euid.Address });
                    }               
                }
            } finally {
                small_diagram_.CommitTransaction("Finished model modifications");
                main_diagram_.CommitTransaction("Finished model modifications");
            }
        }
    
        /// <summary>
        /// Same group hierarchy and device placement as the signal strength graph, with
        /// DEVICE_STATUS contexts so the nodes can be coloured by status.
        /// </summary>
        private void load_device_status_() {
            main_diagram_.StartTransaction("Modifying the model");
            small_diagram_.StartTransaction("Modifying the model");
            try {
                foreach (Site site in C4System.Instance.SystemRoot.Sites) {
                    whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.DEVICE_STATUS, site)) { Key = site.Name, IsSubGraph = true });
                    foreach (Building bldg in site.Buildings) {
                        whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.DEVICE_STATUS, bldg)) { Key = bldg.Name, IsSubGraph = true, SubGraphKey = site.Name });
                        foreach (Floor floor in bldg.Floors) {
                            whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.DEVICE_STATUS, floor)) { Key = floor.Name, IsSubGraph = true, SubGraphKey = bldg.Name });
                            foreach (Room room in floor.Rooms) {
                                whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.DEVICE_STATUS, room)) { Key = room.Name, IsSubGraph = true, SubGraphKey = floor.Name });
                                // The device list of each room is queried from the item manager
                                // before room.Devices is enumerated.
                                C4System.Instance.ItemManager.GetDevicesInItem(room);
                                foreach (Device d in room.Devices) {
                                    var driver = d.Driver as Quasario.Designer.Interfaces.IZServerDriver;
                                    if ((driver != null) && (driver.ZServerUserState == "Running")) {
                                        whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.DEVICE_STATUS, driver)) { Key = driver.Name + "- zserver", SubGraphKey = room.Name });
                                    }
                                    if (driver != null) {
                                        ZServer zs = C4System.Instance.ZigBeeManager.FindZServer(driver.DeviceID);
                                        if (zs != null) {
                                            foreach (ZapNode zap in zs.Zaps) {
                                                whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.DEVICE_STATUS, zap)) { Key = driver.Name + "- zap", SubGraphKey = room.Name});
                                            }
                                            foreach (ZigBeeNode zn in zs.Nodes) {
                                                whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.DEVICE_STATUS, zn)) { Key = zn.Euid.Address, SubGraphKey = zn.Device.Parent.Name});
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                List<ZigBeeNode> unidentified_nodes = unidentified_nodes_();
                foreach (ZigBeeNode zn in unidentified_nodes) {
                    whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.DEVICE_STATUS, zn)) { Key = zn.Euid.Address });
                }
            } finally {
                small_diagram_.CommitTransaction("Finished model modifications");
                main_diagram_.CommitTransaction("Finished model modifications");
            }
        }

        /// <summary>
        /// Builds the group hierarchy with server and zap nodes, then adds one node per
        /// 16-bit-address binding instead of the servers' reported nodes, with no links. Each
        /// binding is wrapped in a ZigBeeNode only to get its Euid key and parent group, while the
        /// node's context keeps the binding itself.
        /// </summary>
        private void load_system_design_() {
            main_diagram_.StartTransaction("Modifying the model");
            small_diagram_.StartTransaction("Modifying the model");
            try {
                foreach (Site site in C4System.Instance.SystemRoot.Sites) {
                    whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.SYSTEM_DESIGN, site)) { Key = site.Name, IsSubGraph = true});
                    foreach (Building bldg in site.Buildings) {
                        whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.SYSTEM_DESIGN, bldg)) { Key = bldg.Name, IsSubGraph = true, SubGraphKey = site.Name });
                        foreach (Floor floor in bldg.Floors) {
                            whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.SYSTEM_DESIGN, floor)) { Key = floor.Name, IsSubGraph = true, SubGraphKey = bldg.Name });
                            foreach (Room room in floor.Rooms) {
                                whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.SYSTEM_DESIGN, room)) { Key = room.Name, IsSubGraph = true, SubGraphKey = floor.Name });
                                C4System.Instance.ItemManager.GetDevicesInItem(room);
                                foreach (Device d in room.Devices) {
                                    var driver = d.Driver as Quasario.Designer.Interfaces.IZServerDriver;
                                    if ((driver != null) && (driver.ZServerUserState ==  "Running")) { 
                                        whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.SYSTEM_DESIGN, driver)) { Key = driver.Name + "- zserver", SubGraphKey = room.Name });
                                    }
                                    if (driver != null) {
                                        ZServer zs = C4System.Instance.ZigBeeManager.FindZServer(driver.DeviceID);
                                        if (zs != null) {
                                            foreach (ZapNode zap in zs.Zaps) {
                                                whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.SYSTEM_DESIGN, zap)) { Key = driver.Name + "- zap", SubGraphKey = room.Name});
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                foreach (NetworkBinding binding in C4System.Instance.ZigBeeManager.Bindings) {
                    if (binding.AddressType == AddressType.ADDR_ZIGBEE_16) {
                        ZigBeeNode zn = new ZigBeeNode(binding);
                        whole_model_.AddNode(new GraphableVertice(new GraphableContext(false, ZigbeeGraphType.SYSTEM_DESIGN, binding)) { Key = zn.Euid.Address, SubGraphKey = zn.Device.Parent.Name });
                    }
                }
            } finally {
                small_diagram_.CommitTransaction("Finished model modifications");
                main_diagram_.CommitTransaction("Finished model modifications");
            }
        }
        /// <summary>
        /// Returns a new ZigBeeNode for each 16-bit binding with a non-empty address whose
        /// Euid.Addr matches no node of any server in zservers_. The inner break and the found
        /// check stop the search at the first match; bindings with an empty or null address are
        /// skipped.
        /// </summary>
        private List<ZigBeeNode> unidentified_nodes_() {
            var result = new List<ZigBeeNode>();
            foreach ( NetworkBinding binding in C4System.Instance.ZigBeeManager.Bindings) {
                if (binding.AddressType == AddressType.ADDR_ZIGBEE_16) {
                    if (!String.IsNullOrEmpty(binding.Address)) {
                        Boolean found = false;
                        var node = new ZigBeeNode(binding);
                        foreach (ZServer zs in zservers_)     
                        {
                            foreach (ZigBeeNode zn in zs.Nodes) {
                                if (node.Euid.Addr == zn.Euid.Addr) {
                                    found = true;
                                    break;
                                }
                            }
                            if (found) {
                                break;
                            }
                        }
                        if (found == false) {
                            result.Add(node);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sets the wait cursor, refreshes the connection info, starts the 30-second timeout and
        /// then requests the nodes. A reply comes back through NodesChanged to
        /// zm_nodes_changed_delegate, which stops the timer; without a reply in time,
        /// refresh_data_elapsed_delegate_ reports the timeout.
        /// </summary>
        private void load_data_() {
            if (activated_ == false) {
                return;
            }
            this.Cursor = Cursors.Wait;
            if (UpdateStatus != null) {
                UpdateStatus(this, new StatusEvent("Retrieving ZigBee information"));
            }
            C4System.Instance.ZigBeeManager.RefreshConnectionInfo();
            refresh_data_timer_.Start();
            C4System.Instance.ZigBeeManager.ResetLastRefresh();
            C4System.Instance.ZigBeeManager.RefreshNodes();
        }
        private void graph_type_combo_box__SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // A new graph type fetches the data again instead of reusing the previous reply, so
            // the redraw waits for the next NodesChanged.
            this.load_data_();
        }
        //  Small Diagram (on the top) is the one that has the selection changed
        //
        private void small_diagram_selection_changed_(object sender, SelectionChangedEventArgs e) {
            // Only the small diagram's selection drives the main diagram. An empty selection is
            // ignored, so the main diagram keeps its last neighbourhood.
            Diagram d = (Diagram)sender;
            if (d.SelectedNode != null) {
                this.set_focus_on_(((Part)d.SelectedNode).Data as GraphableVertice);
                this.update_main_diagram_(((Part)d.SelectedNode).Data as GraphableVertice);
            }
        }
        /// <summary>
        /// Brings the part for data into view, selects it, and moves the node keyed "Highlight", if
        /// present, to the same location. A null node does nothing.
        /// </summary>
        private void set_focus_on_(GraphableVertice data) {
            Node   node      = null;
            node = this.small_diagram_.PartManager.FindNodeForData(data, this.small_diagram_.Model);
            if (node != null) {
                small_diagram_.Panel.MakeVisible(node, Rect.Empty);
                small_diagram_.Select(node);
                Node hilight_node = small_diagram_.PartsModel.FindNodeByKey("Highlight");
                if (hilight_node != null) {
                    hilight_node.Location = node.Location;
                }
            }
        }
        private void legend_add_label_() {
            // A bold centred "Legend" title and a separator, placed first by each legend rebuild.
            TextBlock block = new TextBlock();
            block.Text = "Legend";
            block.HorizontalAlignment = HorizontalAlignment.Center;
            block.FontWeight = FontWeights.Bold;
            this.legend_stack_panel_.Children.Add(block);
            Separator sep = new Separator();
            this.legend_stack_panel_.Children.Add(sep);
        }
        private void legend_add_node_entry_(String text, Color color) {
            // A 23 by 21 swatch filled with the colour inside a one-pixel black border with a
            // 3-pixel margin, followed by the label text.
            var  sp         = new StackPanel();
            sp.Orientation  = Orientation.Horizontal;
            var  rect       = new Rectangle();
            rect.Width      = 23;
            rect.Height     = 21;
            rect.Fill       = new SolidColorBrush(color);
            var inner_      = new Border();
            inner_.BorderBrush = new SolidColorBrush(Colors.Black);
            inner_.BorderThickness = new Thickness(1);
            inner_.Margin   = new Thickness(3);
            inner_.Child    = rect;
            var block       = new TextBlock();
            block.Text      = text;
            rect.VerticalAlignment = VerticalAlignment.Center;
            sp.Children.Add(inner_);
            sp.Children.Add(block);
            this.legend_stack_panel_.Children.Add(sp);
        }
        private void legend_add_link_entry_(String text, Color color) {
            var  sp         = new StackPanel();
            sp.Orientation  = Orientation.Horizontal;
            // Draws a small link icon: an elbow line from (2,0) down to (2,10), across to (20,10)
            // and down to (20,20), with a diamond arrowhead between (20,16) and (20,20) pointing
            // down, both in the given colour.
            var  grid       = new Grid();
            var  line       = new Polyline();
            line.Stroke     = new SolidColorBrush(color);
            line.Points.Clear();
            line.Points.Add(new Point(2, 0));
            line.Points.Add(new Point(2, 10));
            line.Points.Add(new Point(20, 10));
            line.Points.Add(new Point(20, 20));
            grid.Children.Add(line);
            var arrow       = new Polygon();
            arrow.Fill      = new SolidColorBrush(color);
            arrow.Points.Clear();
            arrow.Points.Add(new Point(20, 18));
            arrow.Points.Add(new Point(22, 16));
            arrow.Points.Add(new Point(20, 20));
            arrow.Points.Add(new Point(18, 16));
            arrow.Points.Add(new Point(20, 18));
            grid.Children.Add(arrow);
            var inner_      = new Border();
            inner_.BorderBrush = new SolidColorBrush(Colors.Black);
            inner_.BorderThickness = new Thickness(1);
            inner_.Margin   = new Thickness(3);
            inner_.Child    = grid;
            var block       = new TextBlock();
            block.Text      = text;
            block.VerticalAlignment = VerticalAlignment.Center;
            sp.Children.Add(inner_);
            sp.Children.Add(block);
            this.legend_stack_panel_.Children.Add(sp);
        }

        // Update the main diagram with a couple of tables from the current graph
        //
        private void update_main_diagram_(GraphableVertice data) {
            // New neighbours are added by collect_partials_ before stale nodes are removed, so
            // nodes shared by the old and new selection stay in place. Nodes not in wanted are
            // then removed from partial_model_.
            this.main_diagram_.StartTransaction("Modifying the model");
            HashSet<GraphableVertice> wanted = new HashSet<GraphableVertice>();
            this.collect_partials_(data, null, 1, wanted);
            foreach (GraphableVertice node in main_diagram_.NodesSource.OfType<GraphableVertice>().ToList()) {
                if (!wanted.Contains(node)) {
                    this.partial_model_.RemoveNode(node);
                }
            }
            this.main_diagram_.CommitTransaction("Finished model modifications");
            // Centring and selecting are queued on the dispatcher, so they run after this handler
            // returns and the committed transaction has been applied; FindNodeForData then looks
            // up the part for the selected data.
            this.Dispatcher.BeginInvoke(new Action(() => {
                Node    n = main_diagram_.PartManager.FindNodeForData(data, this.main_diagram_.Model);
                main_diagram_.Panel.CenterPart(n);
                main_diagram_.Select(n);
            }));
        }
        // Build up a connected graph around the data node
        //
        private void collect_partials_(GraphableVertice data, GraphableEdge linkdata, int level, HashSet<GraphableVertice> wanted) {
            // This is a depth-limited walk over whole_model_ with level as the remaining depth.
            // Started at 1, it keeps the selected node and its direct neighbours. For example, A
            // linked to B and C adds A at level 1, then B and C at level 0, whose own links are
            // tried at level -1 and stop here.
            if (data == null) {
                return;
            }
            if (level < 0) {
                return;
            }
            // The link is added before the wanted check, so a link that leads back to a node
            // already collected is still copied; this is how both ends of A–B are connected in the
            // partial graph.
            this.partial_model_.AddLink(linkdata);
            if (wanted.Contains(data)) {
                return;
            }
            wanted.Add(data);
            this.partial_model_.AddNode(data);

            // Both ends of each link are visited. One end is data itself, which adds the link and
            // then stops at the wanted check, so only the other end goes deeper.
            foreach (GraphableEdge link in this.whole_model_.GetLinksForNode(data)) {
                GraphableVertice from = this.whole_model_.GetFromNodeForLink(link);  
                this.collect_partials_(from, link, level - 1, wanted);
                GraphableVertice to = this.whole_model_.GetToNodeForLink(link);  
                this.collect_partials_(to, link, level - 1, wanted);
            }
        }
 
        // Helpers
        //
        private static bool is_default_(Node n) {
            // True for nodes whose data Name contains "- zserver", the suffix the loaders give
            // server nodes as keys.
            GraphableVertice data = n.Data as GraphableVertice;
            if (data != null) {
                if (data.Name.Contains("- zserver")) {
                    return true;
                }
            }
            return false;
        }
        private void focus_on_default_() {
            // Reports "Displaying graph" and restores the arrow cursor; it is called at the end of
            // each graph branch after the loader has run.
            Part n = small_diagram_.SelectedNode;

            if (UpdateStatus != null) {
                UpdateStatus(this, new StatusEvent("Displaying graph"));
            }
            this.Cursor = Cursors.Arrow;
        }
        private delegate void RefreshDataElapsedDelegate();
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the handler only queues
        /// the UI work on the dispatcher.
        /// </summary>
        private void refresh_data_elapsed_(object sender, System.Timers.ElapsedEventArgs e) {
            Dispatcher.BeginInvoke(new RefreshDataElapsedDelegate(refresh_data_elapsed_delegate_));
        }
        private void refresh_data_elapsed_delegate_() {
            // Stopping the timer keeps it from firing again every 30 seconds. The timeout is
            // reported to the host through UpdateStatus, with no redraw.
            refresh_data_timer_.Stop();
            if (UpdateStatus != null) {
                UpdateStatus(this, new StatusEvent("Did not receive ZigBee information in time"));
            }
            this.Cursor = Cursors.Arrow;
        }
        private void show_site_topology_Click(object sender, System.Windows.RoutedEventArgs e) {
            // Toggling site grouping fetches the data again, and the redraw uses the new checkbox
            // state.
            load_data_();
        }

        // Start / Stop button actions
        private void start_stop_Click(object sender, System.Windows.RoutedEventArgs e) {
            // The diagnostics request is sent for each server in the latest reply with the flipped
            // value. load_data_ then asks for fresh nodes, and the reply resets running_ from the
            // servers' actual DiagStarted.
            running_ = !running_; // Not until we know for sure
            foreach (ZServer zs in zservers_)
            {
                C4System.Instance.ZigBeeManager.EnableDiagnostics(zs.Device.ID, running_);
            }
            this.load_data_();
        }
    }
}
