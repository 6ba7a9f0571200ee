/*
 * Shows the agent's current proxy server (type, IP address, controller name, device ID and proxy
 * ID) in read-only boxes, and offers a dialog for choosing another one. Init must run first: it
 * stores the agent, copies the agent's ProxyServer into the boxes, and then hides and disables the
 * change button through OverideInitialize. When the dialog returns OK, the chosen type string
 * becomes an index that is written to the agent's ProxyServer.Type. Each checked proxy device then
 * becomes a new ProxyServer that is applied to the agent and shown. If the proxy IP changes, the
 * user is warned.
 */
using System;
using System.Windows.Forms;

namespace garrino
{
    public partial class ProxyStatusControl : UserControl
    {
        /// <summary>
        /// Items for the dialog's combo box. They hold the enum name as a string, so a selection
        /// can be compared directly with the names get_proxy_type tests.
        /// </summary>
        private string[] proxy_types_ = { ProxyServer.ProxyType.FreeSwitch.ToString() };
        /// <summary>
        /// Picked by get_proxy_type's index through the ControllerLists array built in the click
        /// handler: this list is index 0 (SipProxy), the next is index 1 (any other type).
        /// </summary>
        private string[] controller_sp_ = { "quasario_hc800.c4i", "fentato.c4i", "quasario_ea1.c4i", "quasario_ea3.c4i", "quasario_ea5.c4i" };
        private string[] controller_fs_ = { "quasario_hc800.c4i", "fentato.c4i", "quasario_ea1.c4i", "quasario_ea3.c4i", "quasario_ea5.c4i" };


        /// <summary>
        /// Set by Init; the click handler uses it without a null check, so Init must have run
        /// before the button is clicked.
        /// </summary>
        public Agent CommunicationAgent { get; set; }
        private ProxyServer proxy_server_;

        /// <summary>
        /// Constructor
        /// </summary>
        public ProxyStatusControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Overrides initialize settings
        /// </summary>
        public void OverideInitialize()
        {
            // Runs last in Init, so the button stays hidden and disabled after every Init call
            // whatever its earlier state.
            btn_select_proxy.Visible = false;
            btn_select_proxy.Enabled = false;
        }

        /// <summary>
        /// Initalizes and loads proxy status control settings
        /// </summary>
        /// <param name="agent">Inbound Agent</param>
        public void Init(Agent agent)
        {
            CommunicationAgent = agent;

            // Display proxy server IP address
            try
            {
                // If reading SipProxyIP throws, "N/A" is shown instead of letting Init fail.
                tbx_proxy_ctlr_ipaddr.Text = CommunicationAgent.SipProxyIP;
            }
            catch
            {
                tbx_proxy_ctlr_ipaddr.Text = "N/A";
            }

            // Retrieve proxy server description
            proxy_server_ = CommunicationAgent.ProxyServer;
            // Unlike the IP read, these lines are not guarded, so Init expects the agent's
            // ProxyServer to be non-null.
            tbx_proxy_type.Text = proxy_server_.TypeString;

            tbx_proxy_ctlr_name.Text = proxy_server_.Controller;
            tbx_proxy_ctlr_prxid.Text = proxy_server_.ProxyId.ToString();
            tbx_proxy_ctlr_devid.Text = proxy_server_.DeviceId.ToString();

            // Perform overrides
            OverideInitialize();
        }

        /// <summary>
        /// Converts string proxy type to integer
        /// </summary>
        /// <param name="proxy">Proxy type string</param>
        /// <returns>Proxy type in integer format</returns>
        private int get_proxy_type( string proxy )
        {
            // Maps a type name to an index into ControllerLists: exactly "SipProxy" gives 0, and
            // any other string, including empty or null, gives 1.
            return proxy == ProxyServer.ProxyType.SipProxy.ToString() ? 0 : 1;
        }

        /// <summary>
        /// Update the agent to use the selected proxy server
        /// </summary>
        /// <param name="val">Proxy server</param>
        private void update_proxy_type( int val )
        {
            // Writes only when the value differs, so choosing the current type leaves the agent's
            // Type setter uncalled.
            if( val != CommunicationAgent.ProxyServer.Type )
            {
                CommunicationAgent.ProxyServer.Type = val;
            }
        }

        /// <summary>
        /// Show proxy server selection dialog.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Argument object</param>
        private void btn_select_proxy_Click( object sender, EventArgs e )
        {
            // Show dialog
            using( ProxyServersForm dlg = new ProxyServersForm() )
            {
                dlg.ShowAllProxies = false;
                dlg.ControllerLists = new string[][] { controller_sp_, controller_fs_ };
                // The controller list for the type currently shown is chosen before the dialog
                // opens; the current device ID text goes in as OriginalSelection.
                dlg.ControllerTypes = dlg.ControllerLists[get_proxy_type( tbx_proxy_type.Text )];
                dlg.ComboItems = proxy_types_;
                dlg.SelectedSetting = tbx_proxy_type.Text;
                dlg.OriginalSelection = tbx_proxy_ctlr_devid.Text;
                dlg.ProxyTypeLabel = "Proxy Server Type";
                dlg.Description = "Select the proxy server type and the controller that you want the proxy server to run on.\n\nCurrently migration of the proxy server to a controller other than the master controller is not supported.";
                dlg.CheckAll = false;

                // Dialog returns OK?
                if( dlg.ShowDialog( this ) == DialogResult.OK )
                {
                    // Computed from the dialog's setting and reused for the agent's Type and for
                    // every ProxyServer built below.
                    int id = get_proxy_type( dlg.SelectedSetting );
                    tbx_proxy_type.Text = dlg.SelectedSetting;

                    update_proxy_type( id );

                    // Get selected items
                    foreach( Quasario.Client.Device cyvetro in dlg.CheckedItems )
                    {
                        // Null?
                        if( cyvetro != null )
                        {
                            // Device is proxy device
                            if( cyvetro is Quasario.Client.ProxyDevice c4pd )
                            {
                                string room = c4pd.Room.Name;

                                Quasario.Client.ProtocolDevice up = c4pd.ProtocolDevice;

                                int devid = c4pd.Driver.DeviceID;
                                // The proxy ID falls back to the device's own ID when it has no
                                // protocol device: device 42 with no parent gives 42 and 42, and
                                // with a parent whose driver ID is 7 it gives 42 and 7.
                                int prxid = up == null ? devid : up.Driver.DeviceID;

                                // Each checked device overwrites the boxes and the agent's server,
                                // so if several are checked the last one in the loop stays
                                // applied.
                                ProxyServer ps = new ProxyServer( id, devid, prxid, c4pd.Driver.Name );
                                tbx_proxy_ctlr_name.Text = ps.Controller;
                                tbx_proxy_ctlr_prxid.Text = ps.ProxyId.ToString();
                                tbx_proxy_ctlr_devid.Text = ps.DeviceId.ToString();

                                // Get Proxy IP address before switch
                                string origIp;
                                // Taken before the switch so it can be compared afterwards; if the
                                // read fails it becomes "".
                                try
                                {
                                    origIp = CommunicationAgent.SipProxyIP;
                                }
                                catch
                                {
                                    origIp = "";
                                }

                                // Apply proxy server to agent
                                CommunicationAgent.ProxyServer = ps;
                                // Applied before SipProxyIP is read again, so the read below
                                // reflects the new server.
                                CommunicationAgent.SetProxyServer( ps );

                                // Display new proxy server
                                try
                                {
                                    tbx_proxy_ctlr_ipaddr.Text = CommunicationAgent.SipProxyIP;
                                }
                                catch
                                {
                                    // A failed read gives "" here, unlike the "N/A" Init shows, so
                                    // it equals a failed origIp and two failed reads raise no
                                    // warning.
                                    tbx_proxy_ctlr_ipaddr.Text = "";
                                }

                                // Warns only when the shown IP differs from before, including a
                                // change from "" to a real address.
                                if( origIp != tbx_proxy_ctlr_ipaddr.Text )
                                {
                                    MessageBox.Show( "Quasario Intercom devices that use LUA Drivers will not be updated to use the new IP address for the Proxy Server. These devices will need to be manually reconfigured to use the new IP address (domain) for thier SIP registration.", "Proxy Server IP address has changed", MessageBoxButtons.OK );
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
