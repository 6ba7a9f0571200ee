/*
 * Listens for SSDP discovery traffic, keeps only the entries that SSDPData reports as IsC4, and
 * shows them in a list that can be filtered to devices or services and sorted by column. Messages
 * arrive two ways, and both feed HandleSSDPData, which moves the work onto the UI thread before
 * touching any list. One way is a UDP socket joined to the SSDP multicast group and read in a loop
 * on a BackgroundWorker. The other is the SSDP class's RawSSDPDataReceived event. m_AllSSDPEntries
 * keeps every accepted entry, and SSDPCollection is the visible view that the filter handlers
 * rebuild from it. Activate subscribes, starts the loop and sends searches; Deactivate stops them,
 * while the socket is closed only in Destroy.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;   // UserControl
using System.Windows.Input;      // ICommand
using System.Text;
using System.Timers;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using LibDetectiveSuite;
using Quasario.Client;

namespace DiscoveryDetective
{
	public partial class Detective : UserControl, IDetectiveSuiteTool
	{
		string Director_IP = "";
		string SystemPassword = "";
		string DirectorName = "";
        /// <summary>
        /// Created and bound in the constructor and read by the background loop. Only Destroy
        /// closes it, so the loop can be restarted after Deactivate.
        /// </summary>
        Socket m_ssdpSocket;

        /// <summary>
        /// The bound, visible list. The ArrayLists below are backing stores, and m_AllSSDPEntries
        /// keeps every accepted entry in arrival order so that a filter change can rebuild this
        /// view.
        /// </summary>
        private ObservableCollection<SSDPData> m_SSDPCollection = new ObservableCollection<SSDPData>();
        private ArrayList m_AllSSDPEntries = new ArrayList();
        private ArrayList m_ServicesWeKnowAbout = new ArrayList();
        private ArrayList m_DevicesWeKnowAbout = new ArrayList();

        private delegate void HandleSSDPDataDelegate(string rawData, IPEndPoint from);
        /// <summary>
        /// Kept in a field so Activate adds, and Deactivate removes, the same delegate instance.
        /// </summary>
        private RawDataReceivedEventHandler m_SSDPDataHandler = null;

        private BackgroundWorker m_BackgroundWorker = null;
        /// <summary>
        /// Set by Activate and cleared by Deactivate and Destroy. The RunWorkerCompleted handler
        /// reads it to decide whether to restart the loop.
        /// </summary>
        private bool m_Listening = false;

        /// <summary>
        /// Remembers the last header clicked. The direction below is the one the next click on that
        /// header will apply, not the one currently shown.
        /// </summary>
        GridViewColumnHeader currentSortColumn = null;
        SortDescription currentSortDescription = new SortDescription();
		
		public event EventHandler UpdateStatus = null;

		public ObservableCollection<SSDPData> SSDPCollection
		{
			get { return m_SSDPCollection; }
		}

		public Detective()
		{
            InitializeComponent();

            m_ssdpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            // ReuseAddress must be set before Bind so this socket can share port 1900 with other
            // SSDP listeners on the machine.
            m_ssdpSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
            m_ssdpSocket.Bind(new IPEndPoint(IPAddress.Any, 1900));
            // Joins the SSDP multicast group on the address GetIP picks. With IPAddress.Any, the
            // operating system chooses the interface.
            m_ssdpSocket.SetSocketOption(
                SocketOptionLevel.IP,
                SocketOptionName.AddMembership,
                new MulticastOption(IPAddress.Parse("239.255.255.250"), GetIP()));
            m_ssdpSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 2);
            // A blocking socket makes ReceiveFrom wait for a datagram, so the background loop does
            // not spin while the network is idle.
            m_ssdpSocket.Blocking = true;

            m_BackgroundWorker = new BackgroundWorker();
            m_BackgroundWorker.WorkerSupportsCancellation = true;
            m_BackgroundWorker.DoWork += new DoWorkEventHandler(m_BackgroundWorker_DoWork);
            // Restarts the loop if the tool was activated again while the loop was still winding down.
            m_BackgroundWorker.RunWorkerCompleted += (s, args) => { if (m_Listening) { m_BackgroundWorker.RunWorkerAsync(); } };

            // by default we are going to show all ssdp entries
            CheckBoxShowAll.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));

            m_SSDPDataHandler = new RawDataReceivedEventHandler(SSDP_RawSSDPDataReceived);
		}

		#region IDetectiveSuiteTool implementation
		public virtual string DetectiveName
		{
			get 
			{
				return "Discovery";
			}
		}

		/// <summary>
		/// Empties every list so entries gathered for a previous director do not carry over.
		/// </summary>
		public virtual void Initialize(string DirectorIP, string DirectorName, string SystemPassword)
		{
			this.Director_IP = DirectorIP;
			this.DirectorName = DirectorName;
			this.SystemPassword = SystemPassword;

            this.SSDPCollection.Clear();
            m_AllSSDPEntries.Clear();
            m_ServicesWeKnowAbout.Clear();
            m_DevicesWeKnowAbout.Clear();
		}

		public virtual void Destroy()
		{
            m_Listening = false;
            // m_Listening is cleared before CancelAsync so the completion handler does not restart
            // the loop. Closing the socket then makes the blocked ReceiveFrom throw; the loop
            // catches that, sees the pending cancellation and exits.
            m_BackgroundWorker.CancelAsync();

			if (m_ssdpSocket != null)
			{
				m_ssdpSocket.Close();
			}
		}

		public virtual bool CanSaveFile
		{
			get { return false; }
		}

		public virtual UserControl UI
		{
			get { return this; }
		}

		public virtual void Activate()
		{
            SSDP.Start();
            SSDP.RawSSDPDataReceived += m_SSDPDataHandler;
            // Set before the IsBusy check: if the loop is still winding down, its completion
            // handler sees true and starts it again.
            m_Listening = true;

            if (!m_BackgroundWorker.IsBusy)
            {
                m_BackgroundWorker.RunWorkerAsync();
            }

            DoSearch();
		}

		public virtual void Deactivate()
		{
            SSDP.Stop();
            SSDP.RawSSDPDataReceived -= m_SSDPDataHandler;
            m_Listening = false;

            // CancelAsync does not interrupt a blocked ReceiveFrom, so the loop only notices
            // cancellation after its next datagram arrives.
            m_BackgroundWorker.CancelAsync();
		}

		public virtual void Save()
		{

		}
		#endregion

        private void AddDevice(SSDPData d)
        {
            // The duplicate check looks only at the visible collection, using ==.
            if( !WeAreShowingThisSSDPData(d))
            {
			    m_DevicesWeKnowAbout.Add(d);

                // The entry is shown only if the current filter admits devices. It still goes into
                // m_AllSSDPEntries, so switching filters later brings it into view.
                if (CheckBoxShowAll.IsChecked.Value || CheckBoxShowDevices.IsChecked.Value)
				{
					SSDPCollection.Add(d);
				}

                m_AllSSDPEntries.Add(d);
            }
        }

		private void AddService(SSDPData d)
		{
            if (!WeAreShowingThisSSDPData(d))
            {
                m_ServicesWeKnowAbout.Add(d);

                if (CheckBoxShowAll.IsChecked.Value || CheckBoxShowServices.IsChecked.Value)
                {
                    SSDPCollection.Add(d);
                }

                m_AllSSDPEntries.Add(d);
            }
		}

		private void DoSearch()
        {
            // Raising the click event runs ButtonSearchAll_Click, which sends the four searches.
            ButtonSearchAll.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        }

		/// <summary>
		/// Returns the first IPv4 unicast address of the first interface that is up and supports
		/// multicast, in the order GetAllNetworkInterfaces lists them. It falls back to
		/// IPAddress.Any when none qualifies.
		/// </summary>
		private IPAddress GetIP()
		{
			NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
			foreach (NetworkInterface nic in nics)
			{
				if (nic.SupportsMulticast && nic.OperationalStatus == OperationalStatus.Up)
				{
					IPInterfaceProperties ipInfo = nic.GetIPProperties();
					foreach (UnicastIPAddressInformation address in ipInfo.UnicastAddresses)
					{
						if (address.Address.AddressFamily == AddressFamily.InterNetwork)
						{
							return address.Address;
						}
					}
				}
			}

			return IPAddress.Any;
		}

		private void SendSSDPSearch(string SearchData)
        {
            SSDP.SendRawData(SearchData);
		}

		private void HandleSSDPData(string rawData, System.Net.IPEndPoint from)
		{
			// Both the worker thread and the SSDP event can call this method. Off the UI thread it
			// re-posts itself through BeginInvoke and returns, so every collection change happens
			// on the UI thread.
			if(!this.CheckAccess())
			{
				HandleSSDPDataDelegate handleSSDPDataDelegate = HandleSSDPData;
				this.Dispatcher.BeginInvoke(handleSSDPDataDelegate, new object[]{rawData, from});
				return;
			}

			// A null endpoint gives an empty IP string.
			SSDPData d = new SSDPData(rawData, from != null ? from.Address.ToString() : "");

            if (!d.IsC4)
            {
                // only want c4 ssdp entries
                return;
            }

            // The socket loop already drops text containing "discover", but messages from the SSDP
            // event reach this method unfiltered.
            if (d.RawData.Contains("discover"))
            {
                return;
            }

            if (d.IsService)
            {
			    AddService(d);
            }
            else
            {
                AddDevice(d);
            }
            
		}
        
		/// <summary>
		/// A linear scan, so refilling a view of n entries through this method costs about n²
		/// comparisons.
		/// </summary>
		public bool WeAreShowingThisSSDPData(SSDPData Data)
	    {
            bool bFound = false;

            foreach( SSDPData d in SSDPCollection )
            {
                if( d == Data )
                {
                    bFound = true;
                    break;
                }
            }

            return bFound;
	    }

        #region background work
        void m_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!m_BackgroundWorker.CancellationPending)
            {
                EndPoint Remotepoint = new IPEndPoint(IPAddress.Any, 0);
                // A new 1024-byte buffer is made on each pass. A datagram longer than this makes
                // ReceiveFrom throw a SocketException, which is logged and skipped.
                Byte[] data = new Byte[1024]; //example..adjust buffer size as need be

                int count = 0;

                try
                {
                    count = m_ssdpSocket.ReceiveFrom(data, ref Remotepoint);
                }
                catch (SocketException sockEx)
                {
                    // Interrupted is the error raised when Destroy closes the socket under a
                    // blocked receive, so it is not logged. The continue goes back to the
                    // cancellation check.
                    if (sockEx.SocketErrorCode != SocketError.Interrupted)
                    {
                        Logger.Instance.LogException(sockEx);
                    }

                    continue;
                }
                catch (ObjectDisposedException)
                {
                    continue;
                }

                // The whole buffer is decoded, not just count bytes, so a shorter message is
                // followed by NUL characters in the string.
                string rawData = System.Text.Encoding.ASCII.GetString(data);
                //sometimes the packet is coming back as blank
                if ((rawData.Contains("c4")) && (!rawData.Contains("discover")))
                {
                    IPEndPoint ep = Remotepoint as IPEndPoint;
                    HandleSSDPData(rawData, ep);
                }
            }

        }

        void SSDP_RawSSDPDataReceived(string rawData, IPEndPoint from)
        {
            // ignore any messages that are coming from the local machine
            if (from.Address.ToString() == "127.0.0.1")
            {
                return;
            }

            HandleSSDPData(rawData, from);         
        }
        #endregion background work

        /// <summary>
        /// The three boxes are made mutually exclusive by hand. The view is rebuilt from
        /// m_AllSSDPEntries in arrival order, so any earlier sort is lost.
        /// </summary>
        private void CheckBoxShowAll_Click(object sender, RoutedEventArgs e)
        {
            CheckBoxShowAll.IsChecked = true;
            CheckBoxShowDevices.IsChecked = false;
            CheckBoxShowServices.IsChecked = false;

            SSDPCollection.Clear();

            foreach (SSDPData d in m_AllSSDPEntries)
            {
                if (!WeAreShowingThisSSDPData(d))
                {
                    m_SSDPCollection.Add(d);
                }
            }
        }

        private void CheckBoxShowServices_Click(object sender, RoutedEventArgs e)
        {
            CheckBoxShowAll.IsChecked = false;
            CheckBoxShowDevices.IsChecked = false;
            CheckBoxShowServices.IsChecked = true;

            SSDPCollection.Clear();

            foreach (SSDPData d in m_AllSSDPEntries)
            {
                if (!WeAreShowingThisSSDPData(d))
                {
                    // Only entries with IsService are kept in this view.
                    if (d.IsService)
                    {
                        m_SSDPCollection.Add(d);
                    }
                }
            }
        }

        private void CheckBoxShowDevices_Click(object sender, RoutedEventArgs e)
        {
            CheckBoxShowAll.IsChecked = false;
            CheckBoxShowDevices.IsChecked = true;
            CheckBoxShowServices.IsChecked = false;

            SSDPCollection.Clear();

            foreach (SSDPData d in m_AllSSDPEntries)
            {
                if (!WeAreShowingThisSSDPData(d))
                {
                    // Only entries with IsDevice are kept in this view.
                    if (d.IsDevice)
                    {
                        m_SSDPCollection.Add(d);
                    }
                }
            }
        }

        private void ButtonSearchAll_Click(object sender, RoutedEventArgs e)
        {
            // Each string is built by SSDPData.GetSearchString and sent through the SSDP class.
            // Replies come back through the receive paths, not from this call.
            SendSSDPSearch(SSDPData.GetSearchString("c4:director"));
            SendSSDPSearch(SSDPData.GetSearchString("c4:sysman"));
            SendSSDPSearch(SSDPData.GetSearchString("c4:ipdktt-e-b"));
            SendSSDPSearch(SSDPData.GetSearchString("c4:*"));
            }

        private void ButtonSearchServices_Click(object sender, RoutedEventArgs e)
        {
            SendSSDPSearch(SSDPData.GetSearchString("c4:director"));
            SendSSDPSearch(SSDPData.GetSearchString("c4:sysman"));
        }

        private void ButtonSearchDevices_Click(object sender, RoutedEventArgs e)
        {
            SendSSDPSearch(SSDPData.GetSearchString("c4:*"));
            SendSSDPSearch(SSDPData.GetSearchString("c4:ipdktt-e-b"));
        }

        private void ButtonClear_Click(object sender, RoutedEventArgs e)
        {
            // Empties the view and all backing lists. A running loop keeps adding any new replies
            // that arrive.
            SSDPCollection.Clear();
            m_ServicesWeKnowAbout.Clear();
            m_DevicesWeKnowAbout.Clear();
            m_AllSSDPEntries.Clear();
        }

        private void listViewSSDP_Click(object sender, RoutedEventArgs e)
        {
            // The header's Content text picks the sort key. A first click on a header sorts
            // ascending, and each further click on it toggles the direction. For example, clicking
            // IP twice gives ascending, then descending order.
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;

            if (headerClicked == null || headerClicked.Content == null)
            {
                return;
            }

            // The sorted copy is built before SSDPCollection.Clear, because the query reads
            // SSDPCollection and would find it empty afterwards.
            ObservableCollection<SSDPData> sortableTicketList = new ObservableCollection<SSDPData>();

            if (currentSortColumn != headerClicked)
            {
                // setup all the defaults
                currentSortDescription.Direction = ListSortDirection.Ascending;
                currentSortColumn = headerClicked;
            }

            if (headerClicked.Content.ToString() == "IP")
            {
                if (currentSortDescription.Direction == ListSortDirection.Descending)
                {
                    sortableTicketList = new ObservableCollection<SSDPData>(from d in SSDPCollection orderby d.IP descending select d);
                    currentSortDescription.Direction = ListSortDirection.Ascending;
                }
                else
                {
                    sortableTicketList = new ObservableCollection<SSDPData>(from d in SSDPCollection orderby d.IP select d);
                    currentSortDescription.Direction = ListSortDirection.Descending;
                }

            }
            else if (headerClicked.Content.ToString() == "Name")
            {
                if (currentSortDescription.Direction == ListSortDirection.Descending)
                {
                    sortableTicketList = new ObservableCollection<SSDPData>(from d in SSDPCollection orderby d.DeviceName descending select d);
                    currentSortDescription.Direction = ListSortDirection.Ascending;
                }
                else
                {
                    sortableTicketList = new ObservableCollection<SSDPData>(from d in SSDPCollection orderby d.DeviceName select d);
                    currentSortDescription.Direction = ListSortDirection.Descending;
                }
            }
            else if (headerClicked.Content.ToString() == "DeviceType/Service Name")
            {
                if (currentSortDescription.Direction == ListSortDirection.Descending)
                {
                    sortableTicketList = new ObservableCollection<SSDPData>(from d in SSDPCollection orderby d.DeviceTypeOrServiceName descending select d);
                    currentSortDescription.Direction = ListSortDirection.Ascending;
                }
                else
                {
                    sortableTicketList = new ObservableCollection<SSDPData>(from d in SSDPCollection orderby d.DeviceTypeOrServiceName select d);
                    currentSortDescription.Direction = ListSortDirection.Descending;
                }
            }
            else
            {
                // The sort column and direction were already reset above, even though no sort is
                // applied for this header.
                return;
            }

            SSDPCollection.Clear();

            // Sorting reorders only what is visible. New entries are appended at the end, and a
            // filter change restores arrival order.
            foreach (SSDPData d in sortableTicketList)
            {
                if (!WeAreShowingThisSSDPData(d))
                {
                    SSDPCollection.Add(d);
                }
            }

        }

        private void listViewSSDP_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Marks the routed selection event handled so handlers further up the tree do not
            // receive it.
            e.Handled = true;
        }
	}
}
