#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Client.Settings;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Properties;
using Divelements.WizardFramework;

using System.Linq;

#endregion

namespace Quasario.Designer
{
    /// <summary>
    /// Displays the update messages a controller sends while it is being updated.
    /// </summary>
    public class UpdatingControllerForm : SizeManagedForm {
        private static readonly IConfiguredLogger log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);


        #region Member Variables

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Compared with each SSDP announcement; a match ends the wait.
        /// </summary>
        public string UUID = null;
        /// <summary>
        /// Only datagrams whose sender IP text equals this string are shown; it is replaced with
        /// the announced address when the controller is found again.
        /// </summary>
        public string Address;
        private Button m_exitButton;
        private InformationBox informationBox1;
        private Label label1;
        private RichScrollBox m_textBox;
        private ProgressBar m_progressBar;
        public DesignerForm DesignerForm = null;

        // Listen for upmand.
        StateObject m_udpListener = new StateObject();
        /// <summary>
        /// The listener binds this port and joins the group below on the address of this machine
        /// that the setting UpdateMessagesAddress names (127.0.0.1 unless set).
        /// </summary>
        public const int MULTICAST_PORT = 5151;
        /// <summary>
        /// Key looked up in the client settings for the local address to bind and join on.
        /// </summary>
        private const string ADDRESS_SETTING = "UpdateMessagesAddress";
        public const string ADDRESS = "239.255.255.251";

        #endregion

        #region Constructor/Destructor

        public UpdatingControllerForm(string address)
        {
            Address = address;

            // Required designer variables.
            InitializeComponent();

            // Load the images.
            using (Stream s = typeof(DesignerForm).Assembly.
                 GetManifestResourceStream("Quasario.Designer.res.details_16.png"))
            {
                m_expandImage = new Bitmap(s);
                // A separate copy, so rotating the collapse image below leaves the expand image
                // unrotated.
                m_collapseImage = new Bitmap(m_expandImage);
            }

            // Rotate the collapse image.
            m_collapseImage.RotateFlip(RotateFlipType.Rotate270FlipNone);

            try
            {
                // Setup the udp controller listener.
                m_udpListener.Socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                // Apparently SO_REUSEPORT isn't supported by all platforms, so we'll just set SO_REUSEADDR
                m_udpListener.Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                // A missing setting falls back to loopback; an unparsable value throws into the
                // catch below.
                IPAddress local = IPAddress.Parse(Quasario.Client.Settings.Settings.Instance[ADDRESS_SETTING] ?? "127.0.0.1");
                m_udpListener.Socket.Bind(new IPEndPoint(local, MULTICAST_PORT));

                // The loop runs once, over the bound address only.
                foreach (IPAddress ip in new IPAddress[] { local })
                {
                    // Only IPv4 addresses can join an IPv4 group.
                    if (ip.AddressFamily.ToString() == "InterNetwork")
                    {
                        // Joins the group on the interface that has the bound address, so
                        // multicast sent to the group on that interface reaches this socket.
                        m_udpListener.Socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(IPAddress.Parse(ADDRESS), IPAddress.Parse(ip.ToString())));
                    }
                }
                
                // Arms the first asynchronous receive; ListenCallback re-arms it after each
                // datagram.
                Listen(m_udpListener);

                SSDP.NewController += new NewControllerEventHandler(OnNewControllerSSDP);
                SSDP.SearchForControllers();
            }
            catch (Exception ex)
            {
                // A failure while creating, binding or joining skips the SSDP subscription, so the
                // form can then only close through Exit.
                MessageBox.Show(this, "Error opening multicast socket for update messages.\nError was: " + ex.Message, "Network Error");
                log.Error("Error setting up listening socket", ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) 
            {
                // Removing a new delegate instance works because delegates compare equal by target
                // and method.
                SSDP.NewController -= new NewControllerEventHandler(OnNewControllerSSDP);
                if (m_udpListener.Socket != null)
                {
                    // Closing the socket makes the pending receive complete with an error, which
                    // ends the receive loop in ListenCallback.
                    m_udpListener.Socket.Close();
                }
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdatingControllerForm));
            this.m_exitButton = new System.Windows.Forms.Button();
            this.informationBox1 = new Divelements.WizardFramework.InformationBox();
            this.label1 = new System.Windows.Forms.Label();
            this.exitPanel = new System.Windows.Forms.Panel();
            this.progressPanel = new System.Windows.Forms.Panel();
            this.m_messageLabel = new System.Windows.Forms.Label();
            this.m_progressBar = new System.Windows.Forms.ProgressBar();
            this.detailsLabel_ = new System.Windows.Forms.Label();
            this.detailsPictureBox_ = new System.Windows.Forms.PictureBox();
            this.detailPanel = new System.Windows.Forms.Panel();
            this.m_textBox = new Quasario.Designer.Controls.RichScrollBox();
            this.exitPanel.SuspendLayout();
            this.progressPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.detailsPictureBox_)).BeginInit();
            this.detailPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_exitButton
            // 
            this.m_exitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_exitButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_exitButton.Location = new System.Drawing.Point(417, 10);
            this.m_exitButton.Name = "m_exitButton";
            this.m_exitButton.Size = new System.Drawing.Size(75, 23);
            this.m_exitButton.TabIndex = 1;
            this.m_exitButton.Text = "Exit";
            this.m_exitButton.Click += new System.EventHandler(this.OnClickExit);
            // 
            // informationBox1
            // 
            this.informationBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.informationBox1.Location = new System.Drawing.Point(12, 16);
            this.informationBox1.Name = "informationBox1";
            this.informationBox1.Size = new System.Drawing.Size(480, 48);
            this.informationBox1.TabIndex = 2;
            this.informationBox1.Text = resources.GetString("informationBox1.Text");
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 3;
            this.label1.Text = "Update Messages:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // exitPanel
            // 
            this.exitPanel.Controls.Add(this.m_exitButton);
            this.exitPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.exitPanel.Location = new System.Drawing.Point(0, 378);
            this.exitPanel.Name = "exitPanel";
            this.exitPanel.Size = new System.Drawing.Size(504, 45);
            this.exitPanel.TabIndex = 5;
            // 
            // progressPanel
            // 
            this.progressPanel.Controls.Add(this.m_messageLabel);
            this.progressPanel.Controls.Add(this.m_progressBar);
            this.progressPanel.Controls.Add(this.detailsLabel_);
            this.progressPanel.Controls.Add(this.detailsPictureBox_);
            this.progressPanel.Controls.Add(this.informationBox1);
            this.progressPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressPanel.Location = new System.Drawing.Point(0, 0);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.Size = new System.Drawing.Size(504, 119);
            this.progressPanel.TabIndex = 6;
            // 
            // m_messageLabel
            // 
            this.m_messageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_messageLabel.Location = new System.Drawing.Point(83, 95);
            this.m_messageLabel.Name = "m_messageLabel";
            this.m_messageLabel.Size = new System.Drawing.Size(409, 13);
            this.m_messageLabel.TabIndex = 15;
            // 
            // m_progressBar
            // 
            this.m_progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_progressBar.Location = new System.Drawing.Point(12, 70);
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Size = new System.Drawing.Size(480, 17);
            this.m_progressBar.Step = 1;
            this.m_progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.m_progressBar.TabIndex = 14;
            // 
            // detailsLabel_
            // 
            this.detailsLabel_.AutoSize = true;
            this.detailsLabel_.Location = new System.Drawing.Point(32, 95);
            this.detailsLabel_.Name = "detailsLabel_";
            this.detailsLabel_.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.detailsLabel_.Size = new System.Drawing.Size(45, 13);
            this.detailsLabel_.TabIndex = 13;
            this.detailsLabel_.Text = "Details:";
            this.detailsLabel_.Click += new System.EventHandler(this.detailsLabel__Click);
            // 
            // detailsPictureBox_
            // 
            this.detailsPictureBox_.Location = new System.Drawing.Point(12, 93);
            this.detailsPictureBox_.Name = "detailsPictureBox_";
            this.detailsPictureBox_.Size = new System.Drawing.Size(16, 16);
            this.detailsPictureBox_.TabIndex = 12;
            this.detailsPictureBox_.TabStop = false;
            this.detailsPictureBox_.Click += new System.EventHandler(this.detailsPictureBox__Click);
            // 
            // detailPanel
            // 
            this.detailPanel.Controls.Add(this.label1);
            this.detailPanel.Controls.Add(this.m_textBox);
            this.detailPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailPanel.Location = new System.Drawing.Point(0, 119);
            this.detailPanel.Name = "detailPanel";
            this.detailPanel.Size = new System.Drawing.Size(504, 259);
            this.detailPanel.TabIndex = 7;
            // 
            // m_textBox
            // 
            this.m_textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_textBox.Location = new System.Drawing.Point(12, 37);
            this.m_textBox.Name = "m_textBox";
            this.m_textBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.m_textBox.Size = new System.Drawing.Size(480, 216);
            this.m_textBox.TabIndex = 4;
            this.m_textBox.Text = "";
            this.m_textBox.WordWrap = false;
            // 
            // UpdatingControllerForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(504, 423);
            this.ControlBox = false;
            this.Controls.Add(this.detailPanel);
            this.Controls.Add(this.progressPanel);
            this.Controls.Add(this.exitPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(520, 0);
            this.Name = "UpdatingControllerForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Updating Controller";
            this.Load += new System.EventHandler(this.UpdatingControllerForm_Load);
            this.exitPanel.ResumeLayout(false);
            this.progressPanel.ResumeLayout(false);
            this.progressPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.detailsPictureBox_)).EndInit();
            this.detailPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region UDP Listener
        /// <summary>
        /// Set up the socket listener
        /// </summary>
        /// <param name="stateObject"></param>
        private void Listen(StateObject stateObject)
        {
            try
            {
                // Placeholder endpoint, needed because BeginReceiveFrom takes one by ref.
                EndPoint ep = new IPEndPoint(IPAddress.Any, 0);;
                stateObject.Socket.BeginReceiveFrom(stateObject.ReceiveBytes, 0, stateObject.ReceiveBytes.Length, SocketFlags.None, ref ep, new AsyncCallback(ListenCallback), stateObject);
            }
            catch (Exception e)
            {
                log.Error("Error occurred while calling BeginReceiveFrom() for UDP messages from upmand.", e);
            }
        }

        class StateObject
        {
            public Socket Socket;
            /// <summary>
            /// 65507 is the largest UDP payload an IPv4 datagram can carry, so no datagram is
            /// truncated.
            /// </summary>
            public byte[] ReceiveBytes = new byte[65507];
        }

        private void ListenCallback(IAsyncResult Result)
        {
            StateObject stateObject = (StateObject)Result.AsyncState;

            try
            {
                EndPoint ep = new IPEndPoint(IPAddress.Any, 0);
                int iBytesRead = stateObject.Socket.EndReceiveFrom(Result, ref ep);

                // Empty datagrams and datagrams from any other host are dropped, but the loop
                // still continues.
                if (iBytesRead > 0 && (((IPEndPoint)ep).Address.ToString()).Equals(Address))
                {
                    string szAction = System.Text.Encoding.UTF8.GetString(stateObject.ReceiveBytes, 0, iBytesRead);

                    // Before the window handle exists, InvokeRequired is false, so AppendText then
                    // runs on the socket callback thread.
                    if (this.IsHandleCreated == true && this.InvokeRequired == true)
                        this.BeginInvoke(new AppendTextDelegate(AppendText), szAction);
                    else
                        AppendText(szAction);
                }
            }
            catch (Exception e)
            {
                log.Error("Error occurred while calling EndReceiveFrom() for UDP messages from upmand.", e);
            }
            finally
            {
                // Re-arms the receive after every datagram, including failed ones; once the socket
                // is closed, BeginReceiveFrom throws, Listen logs it and the loop stops.
                Listen(stateObject);
            }
        }
        #endregion

        private delegate void AppendTextDelegate(string data);

        private void AppendText(string data)
        {
            //Check if the current thread is the thread that owns the control
            if (this.InvokeRequired)
            {
                //If not, marshal the call
                this.BeginInvoke(new AppendTextDelegate(AppendText), data);
                return;
            }

            try
            {
                // Parsed once and shared by SetProgressBar and AppendMessage; a null document or a
                // disposed text box skips both.
                XmlDocument doc = Quasario.Client.XmlConvert.CreateDocument(data);

                if (doc != null && m_textBox.IsDisposed == false)
                {
                    SetProgressBar(doc);
                    // Only the first message element in the document is used.
                    AppendMessage(doc.SelectSingleNode("//message"));
                }
            }
            catch (ObjectDisposedException)
            {
                // Ignore. If the form or its TextBox are closed, 
                // we might hit this. Don't need to log it.
            }
            catch (Exception e)
            {
                log.Debug("Error in AppendText", e);
            }
        }

        /// <summary>
        /// Total package count, fixed by the first remainingpackages message; 0 means none has been
        /// seen yet.
        /// </summary>
        int messageTotal_ = 0;

        /// <summary>
        /// Append the update message.
        /// </summary>
        public void AppendMessage(XmlNode messageNode)
        {
            if (messageNode != null)
            {
                // Each message becomes one line in the details box, while the label shows only the
                // latest.
                string message = string.Format("{0}\r\n", messageNode.InnerText);
                m_textBox.AppendText(message);

                m_messageLabel.Text = messageNode.InnerText;
            }
        }

        /// <summary>
        /// Set the progress bar.  
        /// </summary>
        private void SetProgressBar(XmlDocument doc)
        {
            // percentcomplete takes priority; remainingpackages is read only when percentcomplete
            // is absent or empty.
            XmlNode percentComplete = doc.SelectSingleNode("//percentcomplete");

            if (percentComplete != null && string.IsNullOrEmpty(percentComplete.InnerText) == false)
            {
                int value = 0;
                m_progressBar.Maximum = 100;

                // A non-integer is logged and leaves value at 0, so the bar is set to empty.
                if (!Int32.TryParse(percentComplete.InnerText, out value))
                {
                    log.Debug("Error in SetProgressBar - percent complete not an integer: " + percentComplete.InnerText);
                }

                // Out-of-range values are logged and leave the bar unchanged.
                if (value < 0 || value > 100)
                {
                    log.Debug(string.Format("Error in SetProgressBar - percent complete out of range: {0}", value));
                    return;
                }

                m_progressBar.Value = value;
            }
            else
            {
                XmlNode remainingPackages = doc.SelectSingleNode("//remainingpackages");

                if (remainingPackages != null)
                {
                    int remaining = 0;

                    if (!string.IsNullOrEmpty(remainingPackages.InnerText))
                    {
                        // Counts comma-separated entries, e.g. "a,b,c" gives 3; empty text gives
                        // 0.
                        remaining = remainingPackages.InnerText.Split(',').Length;
                    }

                    if (messageTotal_ == 0)
                    {
                        // The +1 keeps the first step above zero: a first list "a,b,c" sets
                        // Maximum 4 and Value 1, a later "c" gives Value 3, and an empty list
                        // gives Value 4 (full). A later list longer than the first would give a
                        // negative Value, which ProgressBar rejects with an exception that
                        // AppendText catches and logs.
                        messageTotal_ = remaining + 1;
                        m_progressBar.Maximum = messageTotal_;
                    }

                    m_progressBar.Value = messageTotal_ - remaining;
                }
            }
        }

        #region SSDP Listener
        private void OnNewControllerSSDP(string uuid, string ipAddress)
        {
            // Only the controller being updated counts; its UUID appearing in discovery ends the
            // wait.
            if (UUID == uuid)
            {
                if (this.InvokeRequired == true)
                {
                    // The discovery event can arrive off the UI thread, so it is replayed there
                    // before the form is touched.
                    BeginInvoke(new NewControllerEventHandler(OnNewControllerSSDP), new object[] {uuid, ipAddress});
                }
                else
                {
                    // The announced address is kept in Address so it can be read after the dialog
                    // closes with OK.
                    Address = ipAddress;
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }
        #endregion

        #region UI Clicks
        private void OnClickExit(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(this, "Are you sure you want to exit?\nYou will not be able to re-connect until the update is complete.", "Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // Cancel separates a user exit from the OK set when the controller reappears.
                DialogResult = DialogResult.Cancel;

                Close();
            }
        }
        #endregion

        #region Detailed

        /// <summary>
        /// Setting this only stores the flag; the layout changes only through SetDetail.
        /// </summary>
        public bool Detailed
        {
            get { return m_detailed; }
            set { m_detailed = value; }
        }

        private void SetDetail(bool detailed)
        {
            m_detailed = detailed;
            
            if (m_detailed)
            {
                m_messageLabel.Visible = false;
                detailPanel.Visible = true;
                detailsPictureBox_.Image = m_expandImage;

                this.MinimumSize = new Size(520, 320);
                this.MaximumSize = new Size(2048, 1080);

                // Restores the height saved by the last collapse; the Load handler collapses
                // first, so this value is set before any expand.
                Height = m_expandedHeight;
            }
            else
            {
                // Allowance for the window border and caption; with the designer sizes this gives
                // 119 + 45 + 39 = 203 pixels.
                int borderAndBorder = 39;
                int collapseHeight = progressPanel.Height + exitPanel.Height + borderAndBorder;
                
                m_messageLabel.Visible = true;
                // Saved before shrinking, so expanding can return to the user's last size.
                m_expandedHeight = Height;

                Height = Height - detailPanel.Height;
             
                // Equal minimum and maximum heights lock the collapsed height, while the width
                // stays resizable from 520 to 2048.
                this.MaximumSize = new Size(2048, collapseHeight);
                this.MinimumSize = new Size(520, collapseHeight);

                detailPanel.Visible = false;
                detailsPictureBox_.Image = m_collapseImage;
            }
        }

        private Panel exitPanel;
        private Panel progressPanel;
        private Panel detailPanel;
        private Label detailsLabel_;
        private PictureBox detailsPictureBox_;
        private Image m_expandImage = null;
        private Image m_collapseImage = null;
        private bool m_detailed = false;
        private int m_expandedHeight = 0;

        private void detailsPictureBox__Click(object sender, System.EventArgs e)
        {
            SetDetail(!m_detailed);
        }

        private void detailsLabel__Click(object sender, System.EventArgs e)
        {
            SetDetail(!m_detailed);
        }
        #endregion

        private void UpdatingControllerForm_Load(object sender, System.EventArgs e)
        {
            // Starts collapsed, which also records the designer height as the expanded height.
            SetDetail(false);
        }

        private Label m_messageLabel;
    }
}
