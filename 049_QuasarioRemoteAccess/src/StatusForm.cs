/*
 * Shows a modal progress dialog that connects to a customer account and closes with
 * DialogResult.OK once a connection is up. OnLoad first disconnects any connection that is already
 * up, then runs Connect on a worker thread. Connect tries the RAS method when a static feature
 * flag is on, and falls back to OpenVPN unless the attempt was cancelled. The connection methods
 * and a one-shot 90-second System.Timers.Timer raise events on other threads, so each handler
 * re-posts itself to the UI thread with BeginInvoke before it touches controls. The timer is
 * shared between the attempts, so each attempt attaches its own Elapsed handler and removes it
 * again when it ends.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Quasario.Client;
using Quasario.Client.Settings;
using Quasario.Telemetry;
using Quasario.Client.Network;
using Quasario.Features.Interfaces;
using Quasario.Client.DealerAccountService;
using Timer = System.Timers.Timer;

namespace Quasario.RemoteAccess
{
    public class StatusForm : SizeManagedForm
    {
        private readonly IContainer components;
        private Button m_cancelButton;
        private readonly Account m_account;

        private ListBox m_statusListBox;
        private TextBox m_activityTextBox;
        private LinkLabel m_showhideLabel;
        /// <summary>
        /// Timeout in milliseconds: 90000 ms is 90 seconds, and it is the interval of m_Timer.
        /// </summary>
        private const int TIME_OUT = 90000;

        /// <summary>
        /// Cancelled by the Cancel button and by a RAS timeout; Connect checks it after the RAS
        /// attempt so that a cancelled run never starts the OpenVPN fallback.
        /// </summary>
        private readonly CancellationTokenSource m_connectTokenSource;
        /// <summary>
        /// A connection that existed before this dialog opened; OnLoad disconnects it if it reports
        /// Connected.
        /// </summary>
        private readonly IRemoteMethod _activeMethod;
        /// <summary>
        /// Shared signature for marshalling the three status handlers through BeginInvoke.
        /// </summary>
        private delegate void SetConnectionStatusTextDelegate(RemoteStatus status);

        /// <summary>
        /// Task running Connect; the Cancel handler awaits it so ConnectedMethod is no longer being
        /// replaced when it disconnects.
        /// </summary>
        private Task m_connectionTask;
        /// <summary>
        /// Read once per process in the static constructor, so changing the flag has no effect
        /// until restart.
        /// </summary>
        private static readonly bool m_isRasV2Enabled;

        /// <summary>
        /// Elapsed fires on a thread-pool thread, which is why the timeout handlers rely on the
        /// InvokeRequired checks in the methods they call.
        /// </summary>
        private readonly Timer m_Timer = new Timer(TIME_OUT);
        
        /// <summary>
        /// Set on the worker thread by Connect and ConnectRAS; it is null after a failed RAS
        /// attempt until OpenVPN is created, and stays null if the run is cancelled first.
        /// </summary>
        public IRemoteMethod ConnectedMethod { get; private set; }
        
        static StatusForm()
        {
            // Evaluated for the dealer user name before the first StatusForm is created; the
            // result applies to every later instance.
            m_isRasV2Enabled = ((IFeatureFlag)FeatureV2.Instance).IsFeatureEnabled(DealerAccountInfo.Username, "composer-rasv2");
        }
        public StatusForm(Account account, IRemoteMethod activeMethod)
        {
            InitializeComponent();
            m_account = account;
            _activeMethod = activeMethod;

            // With AutoReset off, each Start gives at most one Elapsed event.
            m_Timer.AutoReset = false;
            m_connectTokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// Detaches itself first so a later Start of the shared timer does not fire it again, then
        /// queues the timeout reaction and the status line to the UI thread.
        /// </summary>
        void OpenVPNTimeoutHandler(object sender, System.Timers.ElapsedEventArgs e)
        {
            m_Timer.Elapsed -= OpenVPNTimeoutHandler;
            ActOnOpenVPNStatusChange(RemoteStatus.TimedOut);
            SetConnectionStatusText(RemoteStatus.TimedOut);
        }

        /// <summary>
        /// The RAS reaction only stops the timer and cancels the token; it does not close the form,
        /// so Connect skips the fallback once ConnectRAS returns.
        /// </summary>
        void RASTimeoutHandler(object sender, System.Timers.ElapsedEventArgs e)
        {
            m_Timer.Elapsed -= RASTimeoutHandler;
            ActOnRASStatusChange(RemoteStatus.TimedOut);
            SetConnectionStatusText(RemoteStatus.TimedOut);
        }

        /// <summary>
        /// Appends one line of activity text; Select with length 0 at the end moves the caret there
        /// so the box scrolls to the newest line.
        /// </summary>
        void ActivityChanged(string message)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(ActivityChanged), message);
                return;
            }

            try
            {
                m_activityTextBox.AppendText(message + Environment.NewLine);
                m_activityTextBox.Select(m_activityTextBox.Text.Length, 0);
            }
            catch (ObjectDisposedException)
            {
                // swallow. no good way to prevent this.
            }
        }

        /// <summary>
        /// Removes the OpenVPN timeout handler so the timer no longer calls into this form once it
        /// is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Timer.Elapsed -= OpenVPNTimeoutHandler;
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_statusListBox = new System.Windows.Forms.ListBox();
            this.m_activityTextBox = new System.Windows.Forms.TextBox();
            this.m_showhideLabel = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cancelButton.Location = new System.Drawing.Point(484, 451);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_cancelButton.TabIndex = 0;
            this.m_cancelButton.Text = "Cancel";
            this.m_cancelButton.Click += new System.EventHandler(this.m_cancelButton_Click);
            // 
            // m_statusListBox
            // 
            this.m_statusListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_statusListBox.BackColor = System.Drawing.SystemColors.Control;
            this.m_statusListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_statusListBox.FormattingEnabled = true;
            this.m_statusListBox.Location = new System.Drawing.Point(12, 12);
            this.m_statusListBox.Name = "m_statusListBox";
            this.m_statusListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.m_statusListBox.Size = new System.Drawing.Size(547, 145);
            this.m_statusListBox.TabIndex = 2;
            // 
            // m_activityTextBox
            // 
            this.m_activityTextBox.Location = new System.Drawing.Point(11, 198);
            this.m_activityTextBox.Multiline = true;
            this.m_activityTextBox.Name = "m_activityTextBox";
            this.m_activityTextBox.ReadOnly = true;
            this.m_activityTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_activityTextBox.Size = new System.Drawing.Size(548, 241);
            this.m_activityTextBox.TabIndex = 3;
            this.m_activityTextBox.Visible = false;
            // 
            // m_showhideLabel
            // 
            this.m_showhideLabel.AutoSize = true;
            this.m_showhideLabel.LinkArea = new System.Windows.Forms.LinkArea(0, 20);
            this.m_showhideLabel.Location = new System.Drawing.Point(11, 160);
            this.m_showhideLabel.Name = "m_showhideLabel";
            this.m_showhideLabel.Size = new System.Drawing.Size(66, 17);
            this.m_showhideLabel.TabIndex = 4;
            this.m_showhideLabel.TabStop = true;
            this.m_showhideLabel.Text = "More details";
            this.m_showhideLabel.UseCompatibleTextRendering = true;
            this.m_showhideLabel.VisitedLinkColor = System.Drawing.Color.Blue;
            this.m_showhideLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.showhideLabel_LinkClicked);
            // 
            // StatusForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(571, 482);
            this.ControlBox = false;
            this.Controls.Add(this.m_showhideLabel);
            this.Controls.Add(this.m_activityTextBox);
            this.Controls.Add(this.m_statusListBox);
            this.Controls.Add(this.m_cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StatusForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connecting";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Adds one line per status; any status not listed adds nothing. Update repaints at once so
        /// the line shows even while the UI thread is busy.
        /// </summary>
        void SetConnectionStatusText(RemoteStatus status)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SetConnectionStatusTextDelegate(SetConnectionStatusText), status);
                return;
            }
            switch (status)
            {
                case RemoteStatus.Initializing: m_statusListBox.Items.Add("Initializing..."); break;
                case RemoteStatus.HostNotFound: m_statusListBox.Items.Add("Host not found."); break;
                case RemoteStatus.WaitingForDataServerAuthentication: m_statusListBox.Items.Add("Connecting to my.quasario.com..."); break;
                case RemoteStatus.FailedToConnectToDataServer: m_statusListBox.Items.Add("Connection to my.quasario.com failed."); break;
                case RemoteStatus.Authenticating: m_statusListBox.Items.Add("Verifying account, username, and password..."); break;
                case RemoteStatus.InvalidCredentials: m_statusListBox.Items.Add("Invalid account, username, or password."); break;
                case RemoteStatus.TapAdapterNotFound: m_statusListBox.Items.Add("Failed to initialize the network interface."); break;
                case RemoteStatus.StartingRemoteSession: m_statusListBox.Items.Add("Initializing network interface..."); break;
                case RemoteStatus.Connected: m_statusListBox.Items.Add("Successfully connected and authenticated."); break;
                case RemoteStatus.TimedOut: m_statusListBox.Items.Add("Connection Time Out."); break;
                case RemoteStatus.ConnectionError: m_statusListBox.Items.Add("Unable to establish connection"); break;
                case RemoteStatus.PatchRequired:
                    m_statusListBox.Items.Add("Controller needs to be upgraded or patched to support this connection");
                    break;
            }
            Update();
        }

        /// <summary>
        /// Reacts to OpenVPN statuses: each terminal status stops the timer, shows an error and
        /// closes with Cancel, and Connected closes with OK.
        /// </summary>
        void ActOnOpenVPNStatusChange(RemoteStatus status)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SetConnectionStatusTextDelegate(ActOnOpenVPNStatusChange), status);
                return;
            }

            switch (status)
            {
                case RemoteStatus.Initializing:
                {
                    // Record telemetry event to track the start of the connection
                    Collector.RecordTimedEvent($"{ConnectedMethod.TelemetryName} - Connect to Cust Account",
                        true, m_account.Name);
                    break;
                }
                case RemoteStatus.HostNotFound:
                {
                    // The timer is stopped before the modal message box so a timeout cannot fire
                    // while the user reads it.
                    m_Timer.Stop();
                    MessageBox.Show(this, "Host not found. Check your internet connection and try again.",
                        "Remote Access", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.Cancel;
                    Close();
                    break;
                }

                // Only stops the timer: no message and no close, so the dialog stays open until
                // the user presses Cancel.
                case RemoteStatus.FailedToConnectToDataServer:
                {
                    m_Timer.Stop();
                    break;
                }

                case RemoteStatus.InvalidCredentials:
                {
                    m_Timer.Stop();
                    MessageBox.Show(this, "The account, username, or password are invalid or your credentials may not be authorized to access the account.", "Remote Access", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.Cancel;
                    Close();
                    break;
                }

                case RemoteStatus.TapAdapterNotFound:
                {
                    m_Timer.Stop();
                    StringBuilder errorMessage = new StringBuilder("Failed to initialize the network interface");
                    // A fresh TapAdapter lookup adds the adapter name and its connection status to
                    // the error text, or a not-found line if none is found.
                    var tap = new TapAdapter();
                    errorMessage.Append(tap.IsFound
                        ? $"\r\n{tap.Name} connection status: {tap.ConnectionStatus}"
                        : "\r\nCould not find adapter");
                    errorMessage.Append(
                        $"\r\nMake sure the network adapter is enabled");
                    MessageBox.Show(this, errorMessage.ToString(), "Remote Access", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    DialogResult = DialogResult.Cancel;
                    Close();
                    break;
                }

                case RemoteStatus.Connected:
                {
                    // The event name comes from C4System here, while the Initializing case uses
                    // ConnectedMethod.TelemetryName.
                    var methodName =  C4System.Instance.GetRemoteMethodName.Invoke();
                    Collector.RecordTimedEvent($"{methodName} - Connect to Cust Account", false, m_account.Name);
                    Collector.RecordTimedEvent($"{methodName} - Controller Appears", true, m_account.Name);
                    // Match the end of the OpenVPN tracking with success
                    m_Timer.Stop();
                    // Handlers are removed before closing so later events from the still-connected
                    // method never reach the closed form; the live method stays reachable through
                    // ConnectedMethod.
                    ConnectedMethod.ActivityChanged -= ActivityChanged;
                    ConnectedMethod.StatusChanged -= SetConnectionStatusText;
                    ConnectedMethod.StatusChanged -= ActOnOpenVPNStatusChange;
                    DialogResult = DialogResult.OK;
                    Close();
                    break;
                }

                case RemoteStatus.TimedOut:
                {
                    // Disconnects the half-open method before reporting, so a late success cannot
                    // arrive after the user is told it failed.
                    ConnectedMethod.Disconnect();
                    m_Timer.Stop();
                    string message = string.Format(
                        "Composer can't establish a connection to the server. Here are some possible causes:{0}{0}Please verify that the TAP adapter is enabled on your computer, you have an internet connection, and that this account has the correct permissions enabled on customer.quasario.com to allow this system to be serviced.",
                        Environment.NewLine);
                    MessageBox.Show(this, message, "Connection Timed Out", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.Cancel;
                    Close();
                    break;
                }

                case RemoteStatus.ConnectionError:
                {
                    ConnectedMethod.Disconnect();
                    m_Timer.Stop();
                    
                    string message = "Unable to establish connection " +
                                     "\r\nPlease check that the remote system:" +
                                     "\r\n - Has access to the Internet" +
                                     "\r\n - Has raproxyd running";
                    MessageBox.Show(this, message, "Connection Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.Cancel;
                    Close();
                    break;
                }
            }
        }

        /// <summary>
        /// RAS handler: success does not close the form here, because Connect closes it after
        /// ConnectRAS returns true.
        /// </summary>
        void ActOnRASStatusChange(RemoteStatus status)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SetConnectionStatusTextDelegate(ActOnRASStatusChange), status);
                return;
            }
            switch (status)
            {
                case RemoteStatus.Initializing:
                {
                    // Record telemetry event to track the start of the connection
                    Collector.RecordTimedEvent($"{ConnectedMethod.TelemetryName} - Connect to Cust Account", true, m_account.Name);
                    break;
                }

                case RemoteStatus.Connected:
                {
                    var methodName =  C4System.Instance.GetRemoteMethodName.Invoke();
                    Collector.RecordTimedEvent($"{methodName} - Connect to Cust Account", false, m_account.Name);
                    Collector.RecordTimedEvent($"{methodName} - Controller Appears", true, m_account.Name);
                    break;
                }
                
                case RemoteStatus.TimedOut:
                {
                    m_Timer.Stop();
                    // Cancelling makes Connect return without trying OpenVPN.
                    m_connectTokenSource.Cancel();
                    break;
                }
            }
        }

        private void AddStatusText(string message)
        {
            // Blank messages are dropped before the thread check, so they are never marshalled.
            if (string.IsNullOrWhiteSpace(message)) return;
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(AddStatusText), message);
                return;
            }

            try
            {
                m_statusListBox.Items.Add(message);
            }
            catch (ObjectDisposedException)
            {
                // safely ignore.  Means that form is closing and it's ok to ignore any status adds
            }
        }

        private async void OnLoad(object sender, EventArgs e)
        {
            // Called with null arguments to set the initial size: the designer height is over 300,
            // so the form collapses to 230 and the label reads "More details".
            showhideLabel_LinkClicked(sender, null);
            Text = $"Connecting to {m_account.Name}";
            
            if (_activeMethod != null && _activeMethod.CurrentStatus == RemoteStatus.Connected)
            {
                AddStatusText("Disconnecting existing connection...");
                // The old connection is disconnected on the thread pool to keep the dialog
                // responsive, and it is awaited so it is down before the new attempt starts.
                await Task.Run(() =>
                {
                    _activeMethod.Disconnect();
                });
            }

            // The token only stops the task if it was already cancelled before the task starts;
            // later cancellation is checked inside Connect.
            m_connectionTask = Task.Run(Connect, m_connectTokenSource.Token);
        }

        /// <summary>
        /// Runs on a worker thread. An account with no user name gets the dealer login and password
        /// written into the shared Account object before either attempt.
        /// </summary>
        private void Connect()
        {
            if (string.IsNullOrWhiteSpace(m_account.User))
            {
                m_account.User = C4System.Instance.DealerLogin;
                m_account.Password = C4System.Instance.DealerPassword;
            }

            bool useRasV2 = m_isRasV2Enabled;
            
            // ConnectRAS runs only when the flag is on. Success also needs no cancellation and an
            // undisposed form, because BeginInvoke on a disposed form would fail.
            if (useRasV2 && ConnectRAS() && !m_connectTokenSource.IsCancellationRequested && !IsDisposed)
            {
                BeginInvoke(new Action(() =>
                {
                    ConnectedMethod.ActivityChanged -= ActivityChanged;
                    ConnectedMethod.StatusChanged -= SetConnectionStatusText;
                    ConnectedMethod.StatusChanged -= ActOnRASStatusChange;
                    DialogResult = DialogResult.OK;
                    Close();
                }));
                return;
            }

            // Reached when the flag is off or RAS failed; a cancelled run stops here.
            if (m_connectTokenSource.IsCancellationRequested)
            {
                return;
            }

            // The timer is armed and every handler is attached before Connect, so no early status
            // is missed.
            m_Timer.Elapsed += OpenVPNTimeoutHandler;
            m_Timer.Start();
            ConnectedMethod = new OpenVPN();
            ConnectedMethod.StatusChanged += SetConnectionStatusText;
            ConnectedMethod.StatusChanged += ActOnOpenVPNStatusChange;
            ConnectedMethod.ActivityChanged += ActivityChanged;
            ConnectedMethod.Connect(m_account);
        }
        
        /// <summary>
        /// NotifyUser handler: it posts a message box to the UI thread and returns without waiting
        /// for it.
        /// </summary>
        private void DisplayMessage(string message, string caption)
        {
            BeginInvoke(new Action(() =>
            {
                MessageBox.Show(this, message, caption, MessageBoxButtons.OK);
            }));
        }
        
        /// <summary>
        /// Synchronous RAS attempt: Connect blocks the worker thread, and success is judged by
        /// CurrentStatus after it returns.
        /// </summary>
        private bool ConnectRAS()
        {
            ConnectedMethod = new C4RAS(null, null,null, null);
            ConnectedMethod.ActivityChanged += ActivityChanged;
            ConnectedMethod.StatusChanged += SetConnectionStatusText;
            ConnectedMethod.StatusChanged += ActOnRASStatusChange;
            ConnectedMethod.NotifyUser += DisplayMessage;
            m_Timer.Elapsed += RASTimeoutHandler;
            m_Timer.Start();
            AddStatusText($"Establishing {ConnectedMethod.Name} connection...");
            ConnectedMethod.Connect(m_account);
            if (ConnectedMethod.CurrentStatus == RemoteStatus.Connected)
            {
                return true;
            }

            AddStatusText($"{ConnectedMethod.Name} connection failed");
            AddStatusText("Reverting to legacy connection");
            // On failure it detaches the handlers, disconnects, clears ConnectedMethod, and frees
            // the shared timer of the RAS handler so OpenVPN can reuse it.
            ConnectedMethod.ActivityChanged -= ActivityChanged;
            ConnectedMethod.StatusChanged -= SetConnectionStatusText;
            ConnectedMethod.StatusChanged -= ActOnRASStatusChange;
            ConnectedMethod.Disconnect();
            ConnectedMethod = null;
            m_Timer.Stop();
            m_Timer.Elapsed -= RASTimeoutHandler;
            
            return false;
        }

        /// <summary>
        /// Toggles the details pane: a height under 300 expands it to 520 and shows the log
        /// scrolled to its end; otherwise it collapses to 230 and hides the log.
        /// </summary>
        private void showhideLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Height < 300)
            {
                m_showhideLabel.Text = "Less details";
                m_activityTextBox.Visible = true;
                Height = 520;
                m_activityTextBox.Select(m_activityTextBox.Text.Length, 0);
            }
            else
            {
                m_showhideLabel.Text = "More details";
                m_activityTextBox.Visible = false;
                Height = 230;
            }
        }
        
        /// <summary>
        /// The button's DialogResult of Cancel closes the dialog, while this handler cancels the
        /// token, awaits the connect task, and then disconnects whatever method it left.
        /// </summary>
        private async void m_cancelButton_Click(object sender, EventArgs e)
        {
            m_connectTokenSource.Cancel();
            if (m_connectionTask != null)
                await m_connectionTask;
            ConnectedMethod?.Disconnect();
        }
    }
}
