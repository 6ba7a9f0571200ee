/*
 * Runs a device update from a single window. On load it connects a SysManager to the device at the
 * given IP, then runs the update on a thread-pool thread. Status methods move back onto the UI
 * thread to change the label and panels. When a step restarts the device, the form drops its
 * connection and remembers the device UUID. When SSDP announces that UUID again, a kernel restart
 * runs the whole connect-and-update sequence again; any other restart ends in the completion
 * screen. Feedback text from the device is shown in the output box, and Main supplies the IP, UUID
 * and apt URL from the command line.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Reflection;

using Quasario.Client;
using Divelements.WizardFramework;

namespace Quasario.Updater
{
    public class UpdateForm : System.Windows.Forms.Form
    {
        System.ComponentModel.Container components = null;

        /// <summary>
        /// Main sets these before Application.Run. Start and DoUpdate read them, so they must be
        /// set before the form loads.
        /// </summary>
        public string   IPAddress   { set {m_ipAddress = value;} get {return m_ipAddress;} }
        public string   UUID        { set {m_uuid = value;} get {return m_uuid;} }
        public string   AptURL      { set {m_aptURL = value;} get {return m_aptURL;} }
        
        private string      m_ipAddress;
        private string      m_uuid;
        private string      m_aptURL;
        /// <summary>
        /// Non-null only from a successful Connect until a restart step closes it. DoUpdate does
        /// nothing while it is null.
        /// </summary>
        private SysManager  m_sysman;

        private System.Windows.Forms.RichTextBox m_outputBox;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Holds the same CRLF-converted feedback text that is appended to m_outputBox.
        /// </summary>
        private StringBuilder m_output = new StringBuilder();
        private System.Windows.Forms.Label m_statusLabel;
        private System.Windows.Forms.Label m_rebootingLabel;
        private System.Windows.Forms.Panel m_rebootingPanel;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private Divelements.WizardFramework.InformationBox m_infoBox;
        private System.Windows.Forms.Button m_exitButton;
        private System.Windows.Forms.Button m_saveButton;

        /// <summary>
        /// UUID of the device whose return after a restart is awaited. Null means no restart is
        /// pending. OnNewController compares announcements against it.
        /// </summary>
        private string      m_rebootingUUID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel m_kernelPanel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Decides what the device's reappearance leads to: true reruns Start, false shows the
        /// completion screen.
        /// </summary>
        private bool m_kernelReboot = false;
        
        public UpdateForm()
        {
            InitializeComponent();
        
            // The handler is attached before discovery starts. Dispose detaches it again.
            SSDP.NewController +=new NewControllerEventHandler(OnNewController);
            SSDP.Start();
            
            // Exit stays disabled until UpdateComplete enables it. Closing the window by other
            // means is still possible.
            m_exitButton.Enabled = false;
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // The static SSDP event would otherwise keep a reference to this disposed form and
                // keep calling OnNewController.
                SSDP.NewController -=new NewControllerEventHandler(OnNewController);
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UpdateForm));
            this.m_outputBox = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_statusLabel = new System.Windows.Forms.Label();
            this.m_rebootingLabel = new System.Windows.Forms.Label();
            this.m_infoBox = new Divelements.WizardFramework.InformationBox();
            this.m_rebootingPanel = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.m_exitButton = new System.Windows.Forms.Button();
            this.m_saveButton = new System.Windows.Forms.Button();
            this.m_kernelPanel = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_rebootingPanel.SuspendLayout();
            this.m_kernelPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // outputBox
            // 
            this.m_outputBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right);
            this.m_outputBox.DetectUrls = false;
            this.m_outputBox.Location = new System.Drawing.Point(16, 272);
            this.m_outputBox.Name = "m_outputBox";
            this.m_outputBox.ReadOnly = true;
            this.m_outputBox.Size = new System.Drawing.Size(552, 208);
            this.m_outputBox.TabIndex = 0;
            this.m_outputBox.Text = "";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 248);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Output:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_statusLabel
            // 
            this.m_statusLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right);
            this.m_statusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_statusLabel.Location = new System.Drawing.Point(8, 8);
            this.m_statusLabel.Name = "m_statusLabel";
            this.m_statusLabel.Size = new System.Drawing.Size(568, 48);
            this.m_statusLabel.TabIndex = 9;
            this.m_statusLabel.Text = "Installing Update Manager";
            this.m_statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_rebootingLabel
            // 
            this.m_rebootingLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right);
            this.m_rebootingLabel.Location = new System.Drawing.Point(8, 8);
            this.m_rebootingLabel.Name = "m_rebootingLabel";
            this.m_rebootingLabel.Size = new System.Drawing.Size(528, 16);
            this.m_rebootingLabel.TabIndex = 7;
            this.m_rebootingLabel.Text = "In order to complete the update process, the device will restart and download add" +
                "itional updates.";
            // 
            // m_infoBox
            // 
            this.m_infoBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right);
            this.m_infoBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_infoBox.Icon = Divelements.WizardFramework.SystemIconType.Information;
            this.m_infoBox.Location = new System.Drawing.Point(8, 56);
            this.m_infoBox.Name = "m_infoBox";
            this.m_infoBox.Size = new System.Drawing.Size(568, 40);
            this.m_infoBox.TabIndex = 11;
            this.m_infoBox.Text = "Warning:  Do not disconnect power while this update is in progress.  Please view " +
                "the troubleshooting link for more information.";
            // 
            // m_rebootingPanel
            // 
            this.m_rebootingPanel.Controls.Add(this.m_rebootingLabel);
            this.m_rebootingPanel.Controls.Add(this.label4);
            this.m_rebootingPanel.Controls.Add(this.label2);
            this.m_rebootingPanel.Location = new System.Drawing.Point(8, 136);
            this.m_rebootingPanel.Name = "m_rebootingPanel";
            this.m_rebootingPanel.Size = new System.Drawing.Size(568, 64);
            this.m_rebootingPanel.TabIndex = 12;
            this.m_rebootingPanel.Visible = false;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right);
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(152, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(392, 40);
            this.label4.TabIndex = 10;
            this.label4.Text = "10 minutes using a 256 kbps broadband connection";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.Location = new System.Drawing.Point(8, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 40);
            this.label2.TabIndex = 8;
            this.label2.Text = "Estimated Update Time:     ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.linkLabel1.Location = new System.Drawing.Point(416, 248);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(160, 23);
            this.linkLabel1.TabIndex = 13;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Click here for troubleshooting";
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnClickTroubleshoot);
            // 
            // m_exitButton
            // 
            this.m_exitButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.m_exitButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_exitButton.Location = new System.Drawing.Point(493, 488);
            this.m_exitButton.Name = "m_exitButton";
            this.m_exitButton.TabIndex = 14;
            this.m_exitButton.Text = "Exit";
            this.m_exitButton.Click += new System.EventHandler(this.OnClickExit);
            // 
            // m_saveButton
            // 
            this.m_saveButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.m_saveButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_saveButton.Location = new System.Drawing.Point(360, 488);
            this.m_saveButton.Name = "m_saveButton";
            this.m_saveButton.Size = new System.Drawing.Size(128, 23);
            this.m_saveButton.TabIndex = 15;
            this.m_saveButton.Text = "Save Output to File...";
            this.m_saveButton.Click += new System.EventHandler(this.OnClickSaveOutput);
            // 
            // m_kernelPanel
            // 
            this.m_kernelPanel.Controls.Add(this.label6);
            this.m_kernelPanel.Controls.Add(this.label5);
            this.m_kernelPanel.Controls.Add(this.label3);
            this.m_kernelPanel.Location = new System.Drawing.Point(8, 96);
            this.m_kernelPanel.Name = "m_kernelPanel";
            this.m_kernelPanel.Size = new System.Drawing.Size(568, 152);
            this.m_kernelPanel.TabIndex = 16;
            this.m_kernelPanel.Visible = false;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right);
            this.label6.Location = new System.Drawing.Point(8, 96);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(560, 56);
            this.label6.TabIndex = 9;
            this.label6.Text = "If Update Manager has not restarted and the Media Controller appears to be operat" +
                "ional and idle, you should save your log file (Save Output to File), exit this d" +
                "ialog, and use Composer to re-connect to Director.  Then select Update Manager " +
                "from the Tools Menu to restart the update process.";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right);
            this.label5.Location = new System.Drawing.Point(8, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(560, 64);
            this.label5.TabIndex = 8;
            this.label5.Text = @"After the Media Controller restarts, the Update process will continue.  Update Manager will then be installed on this Media Controller.  After Update Manager is installed, the Media Controller will restart one more time.  Following this second re-start, your Media Controller will be running on 1.3 and Update Manager will continue to update the other devices on your system.";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right);
            this.label3.Location = new System.Drawing.Point(8, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(560, 40);
            this.label3.TabIndex = 7;
            this.label3.Text = "The operating system has now been updated.  Your Media Controller will now restar" +
                "t.  Update Manager should automatically reconnect.  Please be patient, the Media" +
                " Controller performs a file system check when it starts up.  If you have a lot o" +
                "f media, this can take 5 – 10 minutes.   ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UpdateForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(584, 518);
            this.Controls.Add(this.m_kernelPanel);
            this.Controls.Add(this.m_saveButton);
            this.Controls.Add(this.m_exitButton);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.m_infoBox);
            this.Controls.Add(this.m_statusLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_outputBox);
            this.Controls.Add(this.m_rebootingPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Update Manager";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
            this.Load += new System.EventHandler(this.OnLoad);
            this.m_rebootingPanel.ResumeLayout(false);
            this.m_kernelPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void OnLoad(object sender, System.EventArgs e)
        {
            // Queues Start on the message loop so Load can return and the form can appear. Start
            // then forces a repaint before its blocking Connect.
            BeginInvoke(new System.Windows.Forms.MethodInvoker(Start));
        }
        
        /// <summary>
        /// Runs on the UI thread, where Connect blocks. Only the update itself goes to a worker
        /// thread. KernelUpdateComplete calls Start again, which builds a fresh SysManager for the
        /// second pass.
        /// </summary>
        private void Start()
        {
            Refresh();
            Cursor.Current = Cursors.WaitCursor;
            if(Connect())
            {
                System.Windows.Forms.MethodInvoker mi = new System.Windows.Forms.MethodInvoker(DoUpdate);
                // The delegate's BeginInvoke runs DoUpdate on a thread-pool thread. EndInvoke is
                // never called, so DoUpdate catches its own exceptions and reports them in a
                // message box.
                mi.BeginInvoke(null, null);
            }
            else
            {
                MessageBox.Show(this, String.Format("Unable to connect to device at {0}.\n\nUpdate Aborted.", IPAddress), "Update Manager", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Close();
            }
            Cursor.Current = Cursors.Default;
        }
        
        /// <summary>
        /// Matches OnFeedback's signature so feedback can be marshalled to the UI thread with
        /// BeginInvoke.
        /// </summary>
        private delegate void FeedbackDelegate(string feedback);        
        
        /// <summary>
        /// Two paths exist. If a kernel update is found, it updates the sources list, installs the
        /// kernel and goes to KernelReboot. Otherwise it updates the sources list and runs Update,
        /// whose result chooses Rebooting or UpdateComplete. Each status call only posts work to
        /// the UI thread, so this thread continues without waiting for the screen to change.
        /// </summary>
        private void DoUpdate()
        {
            if(m_sysman != null)
            {
                m_kernelReboot = false;
            
                try
                {
                    // Cleared before any step, so an announcement from the device during the
                    // update is not taken as the end of a restart. Only KernelReboot and Rebooting
                    // set it again.
                    m_rebootingUUID = null;
                
                    // Check for New Kernel
                    CheckingKernel();
                    bool kernelUpdate = m_sysman.CheckForKernelUpdate();
                    if(kernelUpdate)
                    {
                        MessageBox.Show( this, "As part of the Update process, the Media Controller’s operating system is updated first.\nAfter the operating system has been updated, the Media Controller will restart and the \nUpdate process will continue.", "Update Manager", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        
                        UpdatingKernel();
                        
                        // The sources list is refreshed from the command-line apt URL before
                        // installing, in both branches.
                        m_sysman.UpdateSourcesList(AptURL);
                        
                        m_sysman.UpdateKernel();
                        
                        KernelReboot();
                    }
                    else
                    {
                        Updating();
                    
                        m_sysman.UpdateSourcesList(AptURL);
                        
                        // True means the device will restart. The form then waits for the SSDP
                        // announcement instead of finishing.
                        bool reboot = m_sysman.Update();
                        if(reboot)
                        {
                            Rebooting();
                        }
                        else
                        {
                            UpdateComplete();
                        }
                    }
                }
                catch(Exception e)
                {
                    // Any failure ends the update here. The status label keeps its last text and
                    // Exit stays disabled.
                    MessageBox.Show(this, e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }
        
        /// <summary>
        /// Each status method follows this pattern: off the UI thread it reposts itself
        /// asynchronously and returns; on the UI thread it sets the label and panels.
        /// </summary>
        private void CheckingKernel()
        {
            if(InvokeRequired)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(CheckingKernel));
            }
            else
            {
                m_statusLabel.Text = "Checking Kernel Version";
                m_rebootingPanel.Visible = false;
                m_kernelPanel.Visible = false;
                // Update repaints the invalidated areas at once, so the new status shows before
                // the next blocking step.
                Update();
            }
        }
        
        private void UpdatingKernel()
        {
            if(InvokeRequired)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(UpdatingKernel));
            }
            else
            {
                m_statusLabel.Text = "Installing New Kernel";
                m_rebootingPanel.Visible = false;
                m_kernelPanel.Visible = false;
                Update();
            }
        }

        private void Updating()
        {
            if(InvokeRequired)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(Updating));
            }
            else
            {
                m_statusLabel.Text = "Installing Update Manager";
                m_rebootingPanel.Visible = false;
                m_kernelPanel.Visible = false;
                Update();
            }
        }
        
        /// <summary>
        /// The device is about to restart, so the connection is closed and released, and the
        /// device's UUID is recorded. Its next announcement then goes through KernelUpdateComplete
        /// and back into Start.
        /// </summary>
        private void KernelReboot()
        {
            if(InvokeRequired)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(KernelReboot));
            }
            else
            {
                m_kernelReboot = true;
            
                m_sysman.Close();
                m_sysman.Feedback -=new SysmanFeedbackEventHandler(OnFeedback);
                m_sysman = null;
                
                m_rebootingUUID = UUID;

                
                m_statusLabel.Text = "Rebooting...";
                m_rebootingPanel.Visible = false;
                m_kernelPanel.Visible = true;
                Update();                
            }
        }
        
        /// <summary>
        /// Same as KernelReboot except for the flag. With it false, the device's return leads to
        /// UpdateComplete, and the panel with the time estimate is shown.
        /// </summary>
        private void Rebooting()
        {
            if(InvokeRequired)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(Rebooting));
            }
            else
            {
                m_kernelReboot = false;
            
                m_sysman.Close();
                m_sysman.Feedback -=new SysmanFeedbackEventHandler(OnFeedback);
                m_sysman = null;
                
                m_rebootingUUID = UUID;

                
                m_statusLabel.Text = "Rebooting...";
                m_rebootingPanel.Visible = true;
                m_kernelPanel.Visible = false;
                Update();                
            }
        }
        
        /// <summary>
        /// Reruns Start: it reconnects and calls DoUpdate, which checks the kernel again. The
        /// kernel step repeats only if CheckForKernelUpdate reports an update again.
        /// </summary>
        private void KernelUpdateComplete()
        {
            if(InvokeRequired)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(KernelUpdateComplete));
            }
            else
            {
                Start();
            }
        }

        /// <summary>
        /// Reached directly when Update returns false, or after the device comes back from
        /// Rebooting. This is the only place Exit is enabled.
        /// </summary>
        private void UpdateComplete()
        {
            if(InvokeRequired)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(UpdateComplete));
            }
            else
            {
                m_statusLabel.Text = "Update Manager Installed";
                m_rebootingPanel.Visible = false;
                m_kernelPanel.Visible = false;
                m_infoBox.Text = "You can now reconnect to your Controller with Composer.  After reconnecting, select Update Manager from the Tools menu to view the update status and progress.";
                m_infoBox.Icon = SystemIconType.Warning;
                m_exitButton.Enabled = true;
            }
        }
        
      /// <summary>
      /// May be raised on another thread, so it is marshalled with its arguments to the UI thread
      /// before any state is read.
      /// </summary>
      private void OnNewController(string uuid, string ipAddress)
      { 
        if(InvokeRequired)
        {
            NewControllerEventHandler ed = new NewControllerEventHandler(OnNewController);
            BeginInvoke(ed, new object[] {uuid, ipAddress});
        }
        else
        {
            // Clearing m_rebootingUUID before acting means repeated announcements from the same
            // device act only once.
            if(uuid == m_rebootingUUID)
            {
                m_rebootingUUID = null;
                if(m_kernelReboot)
                {
                    KernelUpdateComplete();
                }
                else
                {
                    UpdateComplete();
                }
            }
        }
      }
        
        private bool Connect()
        {
            m_sysman = new SysManager();
        
            // Port 5800 is tried first. Because of short-circuit evaluation, port 5810 is tried
            // only if that returns false.
            bool status = m_sysman.Connect(IPAddress, 5800) || m_sysman.Connect(IPAddress, 5810, true);
            if(status)
            {
                // Feedback is subscribed only on success. On failure the field is nulled, so
                // DoUpdate skips all work.
                m_sysman.Feedback += new SysmanFeedbackEventHandler(OnFeedback);
            }
            else
            {
                m_sysman = null;
            }
            
            return status;
        }

        private void OnFeedback(string feedback)
        {
            if(InvokeRequired)
            {
                FeedbackDelegate fd = new FeedbackDelegate(OnFeedback);
                BeginInvoke(fd, new object[] {feedback});
            }
            else
            {
                // Every LF becomes CRLF, e.g. "ok\ndone" becomes "ok\r\ndone".
                string cleanFeedback = feedback.Replace("\n", "\r\n");
                m_output.Append(cleanFeedback);
                m_outputBox.AppendText( cleanFeedback );
            }
        }

        private void OnClickTroubleshoot(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                
                // Check to see if the troubleshooting page exists in the startup folder
                // if not, write it out
                string path = System.IO.Path.Combine(FileManager.StartupPath, "upgrade_troubleshoot02.mht");
                // The embedded page is written out only when no file exists at the path. An
                // existing file is opened as it is.
                if(!System.IO.File.Exists(path))
                {
                    Assembly assem = this.GetType().Assembly;
                    // If no resource has this name, the stream is null and the StreamReader
                    // constructor throws. The catch below shows that error.
                    System.IO.Stream input = assem.GetManifestResourceStream("Quasario.Updater.upgrade_troubleshoot02.mht");
                    using(System.IO.StreamReader reader = new System.IO.StreamReader(input))
                    {
                        using(System.IO.StreamWriter writer = new System.IO.StreamWriter(path))
                        {
                            writer.Write( reader.ReadToEnd() );
                        }
                    }
                }
                
                // Open browser and navigate to local page
                Process process = new Process();
                process.StartInfo.FileName = path;
                // With shell execute, the .mht file opens in whatever program is associated with
                // that file type.
                process.StartInfo.UseShellExecute = true;
                process.Start();

                Cursor.Current = Cursors.Default;
            }
            catch(Exception ex)
            {
                MessageBox.Show( this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop );
            }
        }
        
        private void OnClickExit(object sender, System.EventArgs e)
        {
            Close();
        }

        private void OnClickSaveOutput(object sender, System.EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Text Files(*.txt)|*.txt";
            // File.CreateText creates the chosen file or overwrites it. It receives the output
            // box's current text.
            if(DialogResult.OK == sfd.ShowDialog(this))
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    using(StreamWriter sw = File.CreateText(sfd.FileName))
                    {
                        sw.Write(m_outputBox.Text);
                    }
                }
                catch(Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                Cursor.Current = Cursors.Default;
            }
        }

        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Shown on every close, including the one after a failed connect. The close is never
            // cancelled.
            MessageBox.Show( this, "Attention!\n\nIf you are updating to Release 1.3 or later and have a 10.5\" Wireless Touch Screen in your project, you must\nmanually add the Touch Screen to your project to complete the update.  To do so, please follow these steps:\n\n1.  Finish the current update by closing the Update Manager dialog.  You are then able to edit your project.\n\n2.  Add the Touch Screen to the project.  From Composer’s System Design view, choose the \"My Drivers\" tab,\nand double click on the \"Wireless Touch Screen - 10.5\" to add the touch screen to your project\n\n3. Identify the Touch Screen.  Select the Network tab from Composer’s Connections view.  Select the Wireless\nTouch Screen device under \"IP Network Connections\" and click on the \"Identify\" button.  A dialog will open\ninforming you to identify the Touch Screen.  Input the Wireless Touch Screen’s IP address.  The IP address can\nbe found by looking at the \"About\" screen under the Wireless Touch Screen’s Info menu.\n\n4. Restart the update.  Select the Update Manager from Composer’s Tools menu.  You will notice the Wireless\nTouch Screen in the list of devices to be updated.  Clicking on the \"Update\" button will restart the update\nprocess and update the Wireless Touch Screen.", "Update Manager", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    public class UpdaterApp
    {
        [STAThread]
        static void Main() 
        {
            // GetCommandLineArgs puts the executable path at index 0, so the IP, UUID and apt URL
            // are at 1 to 3.
            string[] args = Environment.GetCommandLineArgs();

            // With fewer than three arguments, Main returns without showing any window. Extra
            // arguments are ignored.
            if(args.Length > 3)
            {
                string ipAddress = args[1];
                string uuid      = args[2];
                string aptUrl    = args[3];

                // use the new XP look on our controls
                Application.EnableVisualStyles();

                // create the form
                UpdateForm form = new UpdateForm();
                form.IPAddress  = ipAddress;
                form.UUID       = uuid;
                form.AptURL     = aptUrl;
                Application.Run(form);
            }
        }
    }
}
