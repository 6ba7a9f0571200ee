/*
 * Checks a web host for a newer release of Program.Product and offers to install it from a dialog.
 * On load, AppUpdater downloads an XML version feed and finds the element for the product and
 * release. It compares that element's Version with the registry's skipped version and with
 * Program.ProductVersion, and picks one of three states; in silent mode it exits instead. Release
 * notes appear in an embedded browser, and when they are shown, Upgrade! normally waits until the
 * user scrolls to their end and confirms. Upgrading downloads and starts each listed file, then
 * ends this process; Win32ScrollBars reads a window's scroll-bar state through user32.
 */
namespace AppUpdater
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Xml;
    using Microsoft.Win32;

    /// <summary>
    /// ComVisible is required because the form is set as the browser's ObjectForScripting, which
    /// lets script in the release-notes page reach it through window.external.
    /// </summary>
    [ComVisible(true)]
    public class AppUpdater : Form
    {
        /// <summary>
        /// ChangeLog element of the feed; when present, Load shows the Change Log button, and a
        /// click opens the element's text as a path on the host.
        /// </summary>
        private XmlNode changesLog;
        private Version skippedVersion;
        /// <summary>
        /// True when the feed version equals the skipped one, so an upgrade clears the saved skip
        /// first.
        /// </summary>
        private bool skippedFlag;
        /// <summary>
        /// Set in Load when upgrading is offered; both OnScrollEvent and Load's final enable step
        /// require it.
        /// </summary>
        private bool canUpgrade;
        private IContainer components;
        private PictureBox pictureBox1;
        private TextBox upgrademessageTextBox;
        private Button skipButton;
        private Button cancelButton;
        private Button upgradeButton;
        private WebBrowser releasenotesWebBrowser;
        private BackgroundWorker backgroundWorker1;
        private Button changesButton;
        /// <summary>
        /// Parsed feed, kept after Load so Skip and Upgrade look up the same product element.
        /// </summary>
        private XmlDocument doc = new XmlDocument();
        /// <summary>
        /// Prefixed to Program.HostURL in every URL this form builds.
        /// </summary>
        private string httpPrefix = "http://";

        public AppUpdater()
        {
            this.InitializeComponent();

            this.releasenotesWebBrowser.ObjectForScripting = this;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Stores the feed's version as skipped, so later runs against the same feed take Load's
        /// skipped branch; the key is created if absent, and the form stays open if that fails.
        /// </summary>
        private void skipButton_Click(object sender, EventArgs e)
        {
            // The same key that GetSkippedVersion reads and RemoveSkippedVersion clears.
            RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Quasario\\" + Program.Product, true);
            if (key == null)
            {
                key = Registry.LocalMachine.CreateSubKey("Software\\Quasario\\" + Program.Product, RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (key == null)
                {
                    return;
                }
            }

            // Example: product X with release 2 gives /DriverEditors/X2/Version, the same element
            // Load compares.
            var node = this.doc.SelectSingleNode(string.Format("/DriverEditors/{0}{1}/Version", Program.Product, Program.ProductRelease));
            key.SetValue("SkipVersion", node.InnerText);
            key.Close();
            this.Close();
        }

        /// <summary>
        /// Streams the response into path in 4096-byte chunks; FileMode.Create truncates an
        /// existing file, so Load can reuse its temp file for the notes. Returns true on success,
        /// and any failure is rethrown as a new Exception with a download notice in front of the
        /// original message.
        /// </summary>
        private bool DownloadFile(string url, string path)
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(url);
                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                Stream str = null;
                str = webResponse.GetResponseStream();

                byte[] buffer = new byte[4096];
                int bytesRead;

                FileStream fs = File.Open(path, FileMode.Create, FileAccess.Write);
                bytesRead = str.Read(buffer, 0, 4096);

                // Read returns 0 only at the end of the stream; a short read just writes fewer
                // bytes.
                while (bytesRead > 0)
                {
                    fs.Write(buffer, 0, bytesRead);
                    bytesRead = str.Read(buffer, 0, 4096);
                }

                fs.Close();
                str.Close();
                webResponse.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("Problem downloading the file,\r\n" + ex.Message, ex.InnerException);
            }

            return true;
        }

        private void AppUpdater_Load(object sender, EventArgs e)
        {
            if (!Program.Silent)
            {
                this.TopMost = true;
            }

            // Holds the feed first and is later overwritten by the release notes, after doc has
            // already been loaded from it.
            string filePath = Path.GetTempFileName();

            try
            {
                if (!this.DownloadFile(this.httpPrefix + Program.HostURL + "/" + Program.Product + ".version", filePath))
                {
                    if (Program.Silent)
                    {
                        Environment.Exit(0);
                    }

                    MessageBox.Show("Unable to locate update information.", "No Update Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                }
            }
            catch
            {
                if (Program.Silent)
                {
                    Environment.Exit(0);
                }

                MessageBox.Show("Unable to locate update information.", "No Update Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }

            try
            {
                this.doc.Load(filePath);
            }
            catch
            {
            }

            this.changesLog = this.doc.SelectSingleNode(string.Format("/DriverEditors/{0}{1}/ChangeLog", Program.Product, Program.ProductRelease));
            if (this.changesLog != null)
            {
                this.changesButton.Visible = true;
            }

            var versionNode = this.doc.SelectSingleNode(string.Format("/DriverEditors/{0}{1}/Version", Program.Product, Program.ProductRelease));
            // Must run before the comparisons so skippedVersion is set.
            this.GetSkippedVersion();
            Version currentVersion;
            try
            {
                // A missing Version element or unparsable text falls back to 1.0.0.0.
                currentVersion = new Version(versionNode.InnerText);
            }
            catch
            {
                currentVersion = new Version("1.0.0.0");
            }

            if (currentVersion.CompareTo(this.skippedVersion) == 0)
            {
                if (Program.Silent)
                {
                    Environment.Exit(0);
                }

                this.upgrademessageTextBox.Text = string.Format("You have chosen to skip this version of the DriverEditor." + 
                                                                "Would you like to upgrade to version {0} anyway?", 
                                                                currentVersion.ToString());
                this.upgrademessageTextBox.Select(0, 0);
                // Enter closes the dialog, and Skip stays disabled because this version is already
                // skipped.
                this.AcceptButton = this.cancelButton;
                this.cancelButton.Text = "Close";
                this.canUpgrade = true;
                this.skippedFlag = true;
            }
            else if (currentVersion.CompareTo(Program.ProductVersion) > 0)
            {
                if (Program.Silent)
                {
                    // This is the only silent exit with code 1, meaning a newer version is
                    // available; every other silent path exits with 0.
                    Environment.Exit(1);
                }

                this.skipButton.Enabled = true;
                this.canUpgrade = true;
                this.upgrademessageTextBox.Text = string.Format("An updated version of {1} has been made available. Would you like to upgrade to version {0}?", versionNode.InnerText, Program.Product);
                this.upgrademessageTextBox.Select(0, 0);
                this.AcceptButton = this.upgradeButton;
            }
            else
            {
                if (Program.Silent)
                {
                    Environment.Exit(0);
                }

                this.upgrademessageTextBox.Text = string.Format("You are running the most current version of {1} ({0}).", Program.ProductVersion.ToString(), Program.Product);
                this.upgrademessageTextBox.Select(0, 0);
                this.cancelButton.Text = "Close";
                this.upgradeButton = this.cancelButton;
            }

            var releaseNotesNode = this.doc.SelectSingleNode(string.Format("/DriverEditors/{0}{1}/ReleaseNotes", Program.Product, Program.ProductRelease));
            if (releaseNotesNode != null)
            {
                try
                {
                    // The notes path is relative to the host; any failure here sets
                    // releaseNotesNode to null, so the final step treats the notes as absent.
                    this.DownloadFile(this.httpPrefix + Program.HostURL + "/" + releaseNotesNode.InnerText, filePath);
                    this.releasenotesWebBrowser.DocumentText = File.ReadAllText(filePath);
                    // The scroll handler can only attach once the page has loaded.
                    this.releasenotesWebBrowser.DocumentCompleted += this.releasenotesWebBrowser_DocumentCompleted;
                }
                catch
                {
                    releaseNotesNode = null;
                }
            }

            // No release notes shown (none in the feed, none downloaded, or Mono's WebBrowser has no engine): no scroll to their end can enable Upgrade!
            this.upgradeButton.Enabled |= this.canUpgrade && (releaseNotesNode == null || Type.GetType("Mono.Runtime") != null);
        }

        private void releasenotesWebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Each scroll of the page's window then calls OnScrollEvent.
            this.releasenotesWebBrowser.Document.Window.AttachEventHandler("onscroll", this.OnScrollEvent);
        }

        private void OnScrollEvent(object sender, EventArgs e)
        {
            // Asks the page's own scrolltest function where the view is, and only the string
            // bottom counts. Once Upgrade! is enabled, further scrolls do nothing; a No answer
            // leaves it disabled, and the question returns on the next scroll to the bottom.
            if ((string)this.releasenotesWebBrowser.Document.InvokeScript("scrolltest") == "bottom")
            {
                if (this.upgradeButton.Enabled) return;
                if (MessageBox.Show("Have you read all of the release notes?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes && this.canUpgrade)
                {
                    this.upgradeButton.Enabled = true;
                }
            }
        }

        private void GetSkippedVersion()
        {
            // GetValue returns null for a missing value, so ToString throws and the catch below
            // supplies the default; a bad format lands there too.
            RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Quasario\\" + Program.Product);
            if (key == null)
            {
                this.skippedVersion = new Version("3.0.0.0");
                return;
            }

            try
            {
                this.skippedVersion = new Version(key.GetValue("SkipVersion").ToString());
            }
            catch
            {
                this.skippedVersion = new Version("3.0.0.0");
            }

            key.Close();
        }

        private void RemoveSkippedVersion()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Quasario\\" + Program.Product, true);
            if (key == null)
            {
                return;
            }

            // The false argument makes deleting an absent value a no-op instead of an exception.
            key.DeleteValue("SkipVersion", false);
            key.Close();
        }

        private void upgradeButton_Click(object sender, EventArgs e)
        {
            if (this.skippedFlag)
            {
                this.RemoveSkippedVersion();
            }

            // For products with this name prefix, every process with the editor's image name is
            // killed before any download starts.
            if (Program.Product.StartsWith("DriverEditor"))
            {
                var procs = Process.GetProcessesByName("DriverEditor");
                foreach (var p in procs)
                {
                    p.Kill();
                }
            }

            var path = string.Empty;
            var files = this.doc.SelectNodes(string.Format("/DriverEditors/{0}{1}/Files", Program.Product, Program.ProductRelease));
            bool downloaded = false;
            // Each Files element holds a host-relative path; the files are fetched and started one
            // at a time, in document order.
            foreach (XmlNode file in files)
            {
                path = Path.GetTempFileName();
                try
                {
                    downloaded = this.DownloadFile(this.httpPrefix + Program.HostURL + "/" + file.InnerText, path);
                }
                catch (Exception)
                {
                    string s = string.Format("File: {0} is unavailable for retrieval\r\nPlease try again later.", file.InnerText);
                    MessageBox.Show(this, s, "File retrieval error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // A failed download ends the loop with a message and leaves this process
                    // running; files already started keep running.
                    return;
                }

                if (downloaded)
                {
                    // Example: the text dl/setup.exe becomes setup.exe in the temp folder, so the
                    // started file keeps its real name and extension.
                    var filewExt = Path.Combine(Path.GetDirectoryName(path), Path.GetFileName(file.InnerText));
                    // File.Move throws if the destination exists, so an earlier copy is removed
                    // first.
                    File.Delete(filewExt);
                    File.Move(path, filewExt);
                    var process = new Process();
                    process.StartInfo.WorkingDirectory = Path.GetDirectoryName(path);
                    process.StartInfo.FileName = filewExt;
                    process.Start();
                    // Waits at most two seconds per file before moving on to the next.
                    process.WaitForExit(2000);
                }
            }

            // Ends at once without closing the form, also when the feed lists no files.
            Process.GetCurrentProcess().Kill();
        }

        private void changesButton_Click(object sender, EventArgs e)
        {
            // An empty change-log entry hides the button instead of opening anything.
            if (String.IsNullOrEmpty(this.changesLog.InnerText))
            {
                this.changesButton.Visible = false;
                return;
            }

            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.WindowStyle = ProcessWindowStyle.Normal;
                // Shell execution opens the host URL with the system's default handler.
                startInfo.UseShellExecute = true;
                string s = string.Format("{0}{1}/{2}", this.httpPrefix, Program.HostURL, this.changesLog.InnerText);
                startInfo.FileName = s;
                Process.Start(startInfo);
            }
            catch (Win32Exception win32)
            {
                MessageBox.Show(win32.Message);
                if (win32.InnerException != null)
                {
                    MessageBox.Show(win32.InnerException.ToString());
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Skip and Upgrade! start disabled and Change Log hidden until Load decides; the browser
        /// blocks navigation, drops, its context menu and shortcuts, and suppresses script errors.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AppUpdater));
            this.pictureBox1 = new PictureBox();
            this.upgrademessageTextBox = new TextBox();
            this.skipButton = new Button();
            this.cancelButton = new Button();
            this.upgradeButton = new Button();
            this.releasenotesWebBrowser = new WebBrowser();
            this.backgroundWorker1 = new BackgroundWorker();
            this.changesButton = new Button();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();

            this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(4, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(164, 495);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;

            this.upgrademessageTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.upgrademessageTextBox.BorderStyle = BorderStyle.None;
            this.upgrademessageTextBox.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.upgrademessageTextBox.Location = new Point(174, 3);
            this.upgrademessageTextBox.Multiline = true;
            this.upgrademessageTextBox.Name = "upgrademessageTextBox";
            this.upgrademessageTextBox.ReadOnly = true;
            this.upgrademessageTextBox.ShortcutsEnabled = false;
            this.upgrademessageTextBox.Size = new Size(542, 43);
            this.upgrademessageTextBox.TabIndex = 2;

            this.skipButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.skipButton.Enabled = false;
            this.skipButton.Location = new Point(174, 475);
            this.skipButton.Name = "skipButton";
            this.skipButton.Size = new Size(104, 23);
            this.skipButton.TabIndex = 3;
            this.skipButton.Text = "Skip this version";
            this.skipButton.UseVisualStyleBackColor = true;
            this.skipButton.Click += this.skipButton_Click;

            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.Location = new Point(551, 475);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += this.cancelButton_Click;

            this.upgradeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.upgradeButton.Enabled = false;
            this.upgradeButton.Location = new Point(641, 475);
            this.upgradeButton.Name = "upgradeButton";
            this.upgradeButton.Size = new Size(75, 23);
            this.upgradeButton.TabIndex = 5;
            this.upgradeButton.Text = "Upgrade!";
            this.upgradeButton.UseVisualStyleBackColor = true;
            this.upgradeButton.Click += this.upgradeButton_Click;

            this.releasenotesWebBrowser.AllowNavigation = false;
            this.releasenotesWebBrowser.AllowWebBrowserDrop = false;
            this.releasenotesWebBrowser.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.releasenotesWebBrowser.IsWebBrowserContextMenuEnabled = false;
            this.releasenotesWebBrowser.Location = new Point(175, 53);
            this.releasenotesWebBrowser.MinimumSize = new Size(20, 20);
            this.releasenotesWebBrowser.Name = "releasenotesWebBrowser";
            this.releasenotesWebBrowser.ScriptErrorsSuppressed = true;
            this.releasenotesWebBrowser.Size = new Size(541, 416);
            this.releasenotesWebBrowser.TabIndex = 6;
            this.releasenotesWebBrowser.WebBrowserShortcutsEnabled = false;

            this.changesButton.Location = new Point(293, 475);
            this.changesButton.Name = "changesButton";
            this.changesButton.Size = new Size(75, 23);
            this.changesButton.TabIndex = 7;
            this.changesButton.Text = "Change Log";
            this.changesButton.UseVisualStyleBackColor = true;
            this.changesButton.Visible = false;
            this.changesButton.Click += this.changesButton_Click;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(730, 510);
            this.ControlBox = false;
            this.Controls.Add(this.changesButton);
            this.Controls.Add(this.releasenotesWebBrowser);
            this.Controls.Add(this.upgradeButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.skipButton);
            this.Controls.Add(this.upgrademessageTextBox);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AppUpdater";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DriverEditor Updater";
            this.Load += this.AppUpdater_Load;
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Reads a control's scroll-bar range, page, position and track position through user32
    /// GetScrollInfo.
    /// </summary>
    internal class Win32ScrollBars
    {
        public enum ScrollBarDisposition
        {
            /// <summary>
            /// Values 0 and 1 match the Win32 SB_HORZ and SB_VERT codes and go straight to
            /// GetScrollInfo.
            /// </summary>
            Horizontal,
            Vertical
        }

        /// <summary>
        /// Field order and types follow the native SCROLLINFO layout, because it is marshalled
        /// field by field.
        /// </summary>
        public struct SCROLLINFO
        {
            public uint size;
            public uint mask;
            public int min;
            public int max;
            public uint page;
            public int pos;
            public int trackPos;
        }

        public static SCROLLINFO GetScrollBarInfo(System.Windows.Forms.Control control, ScrollBarDisposition sbDisp)
        {
            SCROLLINFO scrollInfo = new SCROLLINFO();
            // GetScrollInfo requires cbSize to hold the structure size, and the mask selects which
            // fields it fills.
            scrollInfo.size = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(SCROLLINFO));
            scrollInfo.mask = (uint)SBInfoFlags.All;

            // The struct is copied into unmanaged memory, updated by the native call, copied back,
            // and then the buffer is freed.
            IntPtr scrollInfoPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)scrollInfo.size);
            System.Runtime.InteropServices.Marshal.StructureToPtr(scrollInfo, scrollInfoPtr, false);

            GetScrollInfo(control.Handle, sbDisp, scrollInfoPtr);

            scrollInfo = (SCROLLINFO)System.Runtime.InteropServices.Marshal.PtrToStructure(scrollInfoPtr, typeof(SCROLLINFO));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(scrollInfoPtr);

            return scrollInfo;
        }

        [DllImport("user32.dll", EntryPoint = "GetScrollInfo")]
        private static extern bool GetScrollInfo(IntPtr hWnd, ScrollBarDisposition bar, IntPtr lpsi);

        /// <summary>
        /// These are the Win32 SIF_* bits; All combines them into 0x17.
        /// </summary>
        [Flags]
        private enum SBInfoFlags : uint
        {
            Range = 0x01,
            Page = 0x02,
            Position = 0x04,
            TrackPosition = 0x10,
            All = Range | Page | Position | TrackPosition
        }
    }
}
