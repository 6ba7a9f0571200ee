/*
 * Analyzes what a project backup or restore would contain and lets the user pick optional content.
 * On Shown, a BackgroundWorker measures media on the controller (backup) or scans a .c4p zip
 * archive (restore). It sends integer codes through ReportProgress: 1 steps the bar, 2 sets its
 * maximum, 3 reveals the Comments button, and 0 carries the final result array (strings for
 * backup, longs for restore) that ProgressChanged writes into the checkbox labels. The worker
 * fills m_errors, eosList, forbidden, m_blockedRestore, projectEntry and projectversion.
 * RunWorkerCompleted reads them on the UI thread to decide whether the dialog stays open.
 * FormClosing turns the checkboxes into BackupOptions flags and saves them to disk for the next
 * run.
 */
namespace Quasario.Designer {
    using Quasario.Client;
    using Quasario.Client.Logger;
    using Quasario.Client.Settings;
    using Quasario.Designer.Controls;
    using Quasario.Designer.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using System.Reflection;
    using Rebex.Net;
    using Ionic.Zip;
    using Quasario.Client.Managers;
    using System.Threading;
    using System.Xml;
    using Quasario.Client.Managers.AgentBackup;

    /// <summary>
    /// A fixed dialog used in two modes, chosen once in the constructor; the mode decides the
    /// button text, what DoWork analyzes, which result array ProgressChanged expects and which
    /// error prompts RunWorkerCompleted shows.
    /// </summary>
    public class BackupOptionsDialog : SizeManagedForm
    {
        /// <summary>
        /// One logger for the class, resolved from the declaring type through reflection.
        /// </summary>
        private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Account name used for every SSH authentication in EstablishSshSession, both with the
        /// fixed password below and with the decrypted project password.
        /// </summary>
        private string username = "root";
        /// <summary>
        /// Used only for direct SSH authentication on controllers older than MinimumSecureVersion.
        /// </summary>
        private string password = "<legacy-ssh-password>";
        /// <summary>
        /// Set when an end-of-support or forbidden driver or agent is found; RunWorkerCompleted
        /// then ends every restore branch with Close instead of letting the user continue.
        /// </summary>
        private bool m_blockedRestore;
        /// <summary>
        /// Error text built on the worker thread. Version checks assign to it, the archive scan
        /// appends to it, and RunWorkerCompleted replaces it with the blocked-item list when that
        /// list is not empty; for a restore, any text here triggers the error prompts.
        /// </summary>
        private string m_errors = string.Empty;
        /// <summary>
        /// Zip archive comment, kept so the Comments button can show it later.
        /// </summary>
        private string m_projectComment = string.Empty;
        /// <summary>
        /// Display names of end-of-support drivers and agents; both validation methods add to it,
        /// and ValidateDriver skips names that are already present.
        /// </summary>
        private List<string> eosList = new List<string>();
        /// <summary>
        /// Display names of forbidden drivers and agents found in project.xml.
        /// </summary>
        private List<string> forbidden = new List<string>();
        /// <summary>
        /// When true, FormClosing leaves the ZWAVE flag out; set from result index 4 (backup) or 6
        /// (restore) in ProgressChanged.
        /// </summary>
        private bool _inhibitZwave;
        private BackupRestoreFormType m_brft;
        /// <summary>
        /// Set through RemoteRestoreNotRecommended before the dialog is shown, so Shown asks for
        /// confirmation first.
        /// </summary>
        private bool m_remoterestore = false;
        /// <summary>
        /// Parsed root of project.xml. It stays null until that entry is validated, marks it as
        /// already parsed during the entry loop, and decides how ValidateDriver names blocked
        /// drivers.
        /// </summary>
        private System.Xml.Linq.XElement projectEntry;
        /// <summary>
        /// Set when any archive entry lies under drivers/; combined with driversRequired to warn
        /// about a project saved without its drivers.
        /// </summary>
        private bool driversFound = false;
        private bool driversRequired = false;
        /// <summary>
        /// Built from the version attributes of the first system item; stays null when that item
        /// has no attributes, which turns off the version-based messages.
        /// </summary>
        private System.Version projectversion;
        private bool m_projectRestoreCancelled = false;

        /// <summary>
        /// Path of the .c4p archive to analyze in restore mode; set it before the form loads,
        /// because Load and DoWork read it. When it is empty, DoWork reports nothing for a restore.
        /// </summary>
        public string ProjectFile { get; set; }

        /// <summary>
        /// Only stores the mode; every mode-dependent setup is deferred to the Load handler, which
        /// runs after the caller can set ProjectFile.
        /// </summary>
        public BackupOptionsDialog(BackupRestoreFormType BRFT)
        {
            InitializeComponent();
            // Double-buffered painting reduces flicker while the progress bar and labels are
            // updated from worker reports.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            m_brft = BRFT;
        }

        /// <summary>
        /// Runs before Shown and before the worker starts, so the checkbox state set here is the
        /// starting point that later results overwrite.
        /// </summary>
        private void BackupOptionsDialog_Load(object sender, EventArgs e)
        {
            // Setup the form as needed for Backup/Restore
            if (m_brft == BackupRestoreFormType.Backup)
            {
                m_saveButton.Text = "Save";
                Text = "Project Backup Options";
                label1.Text = "Select the following options to add to the project backup:";

                if(C4System.Instance.Controller.Emulated)
                {
                    m_messagesTextBox.Text = "Analyzing current project on Virtual Director...";
                }
                else
                {
                    m_messagesTextBox.Text = string.Format("Analyzing current project on {0}...", C4System.Instance.Controller.GetCommonName());
                }
                
                // Four matches the four step reports made by LegacyBackupSize on either path; on
                // the BackupManager path no steps are reported.
                m_progressBar.Maximum = 4;

            }
            else
            {
                m_saveButton.Text = "Restore";
                Text = "Project Restore Options";
                label1.Text = "Select the following options to restore from the project file (.c4p):";
                // In restore mode the bar maximum is set later from the archive entry count
                // through progress code 2.
                m_messagesTextBox.Text = string.Format("Analyzing project file: {0}", Path.GetFileName(ProjectFile));
            }

            chkProjectData.Checked = true;
            
            // Load the last set of checkbox selections stored for this user
            LoadOptions();
            
            // set the default state of the checkboxes
            if (C4System.Instance.BackupOptions == ProjectBackupRestoreOptions.SENTINEL)
            {
                chkAnnouncements.Checked = true;
                chkMediaArtwork.Checked = true;
                chkPersonalInfo.Checked = true;
                chkScreenSaver.Checked = true;
                chkWallpaper.Checked = true;
            }
            else
            {
                // Each box takes its state from the matching saved bit; the designer keeps
                // chkProjectData disabled, so the user cannot change it.
                chkProjectData.Checked = FlagCheck(ProjectBackupRestoreOptions.PROJECT);
                chkAnnouncements.Checked = FlagCheck(ProjectBackupRestoreOptions.ANNOUNCEMENT_RECORDING);
                chkMediaArtwork.Checked = FlagCheck(ProjectBackupRestoreOptions.COVER_ART);
                chkPersonalInfo.Checked = FlagCheck(ProjectBackupRestoreOptions.PERSONAL_INFO);
                chkScreenSaver.Checked = FlagCheck(ProjectBackupRestoreOptions.SCREENSAVER);
                chkWallpaper.Checked = FlagCheck(ProjectBackupRestoreOptions.WALLPAPER);
            }
            // Remove the screensaver option if running 3.4.1 or greater
            if (C4System.Instance.Is341OrGreater)
            {
                chkScreenSaver.Checked = false;
                chkScreenSaver.Visible = false;
            }
        }

        /// <summary>
        /// True only when every bit of flag is set in the current options; for example, with
        /// options PROJECT|WALLPAPER, FlagCheck(WALLPAPER) is true and FlagCheck(COVER_ART) is
        /// false.
        /// </summary>
        private bool FlagCheck(ProjectBackupRestoreOptions flag) { return ((flag & C4System.Instance.BackupOptions) == flag); }


        /// <summary>
        /// Runs on every close, including Cancel and the automatic closes in RunWorkerCompleted, so
        /// the flags and the saved file are recomputed each time.
        /// </summary>
        private void BackupOptionsDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // set the bits we will need in the restore procedure
            var temp = new ProjectBackupRestoreOptions();
            // PROJECT and SYSTEM_SETTINGS are set whatever the checkboxes say.
            temp |= ProjectBackupRestoreOptions.PROJECT;
            temp |= ProjectBackupRestoreOptions.SYSTEM_SETTINGS;
            // Z-Wave is included unless the analysis found no selected, active Z-Wave controller
            // (backup) or no nvm.json entry (restore).
            if(!_inhibitZwave)
                temp |= ProjectBackupRestoreOptions.ZWAVE;

            // The personal-info box controls two flags at once: PERSONAL_INFO and IDENTITY_DB.
            if (chkPersonalInfo.Checked)
            {
                temp |= ProjectBackupRestoreOptions.PERSONAL_INFO;
                temp |= ProjectBackupRestoreOptions.IDENTITY_DB;
            }
            if (chkMediaArtwork.Checked)
                temp |= ProjectBackupRestoreOptions.COVER_ART;
            if (chkAnnouncements.Checked)
                temp |= ProjectBackupRestoreOptions.ANNOUNCEMENT_RECORDING;
            if (chkWallpaper.Checked)
                temp |= ProjectBackupRestoreOptions.WALLPAPER;
            if (chkScreenSaver.Checked)
                temp |= ProjectBackupRestoreOptions.SCREENSAVER;

            // Published on the shared system instance so the procedure that runs after the dialog
            // can read the chosen options.
            C4System.Instance.BackupOptions = temp;

            // save the checked state of the checkboxes
            StoreOptions();
        }

        /// <summary>
        /// Update paints the form before a modal box can appear; the worker starts only after the
        /// remote warning has been answered.
        /// </summary>
        private void BackupOptionsDialog_Shown(object sender, EventArgs e)
        {
            Update();
            if (m_remoterestore)
            {
                const string message = "WARNING: You should not Clear or Load a project over a remote connection.\r\rWhen a project is loaded, the existing project is cleared and this causes the remote connection to be dropped.\rThis will result in a service call to load the new project on the customer's system unless you have a persistent network connection.\r\rContinue?";
                if (MessageBox.Show(this, message, "Remote Project Load", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    // Answering No reuses the cancel handler; the worker is not busy yet, so that
                    // handler goes straight to Close.
                    m_cancelButton_Click( sender, e );
                }
            }
            
            // The wait cursor is reset to the default in RunWorkerCompleted.
            Cursor = Cursors.WaitCursor;
            backgroundWorker1.RunWorkerAsync();
        }

        private bool HasIdentityDB()
        {
            return (C4System.Instance.ItemManager.Agents.Any(a => a.AssemblyName.Equals("belriro", StringComparison.InvariantCultureIgnoreCase) && a.Loaded) && C4System.Instance.ControllerVersion.CompareTo(new ControllerVersion("3.0.0.0")) >= 0);
        }

        /// <summary>
        /// Returns "1" when the loaded agent named "cylazo" implements IZWaveAgent and has at least
        /// one selected controller that is Running, NotResponding or InitialSyncRequired. It
        /// returns null otherwise, including when no such agent exists, and ProgressChanged maps
        /// null to _inhibitZwave = true.
        /// </summary>
        private string CheckZWave()
        {
            var za = C4System.Instance.ItemManager.Agents.FirstOrDefault(a => a.AssemblyName.Equals("cylazo", StringComparison.InvariantCultureIgnoreCase) && a.Loaded) as IZWaveAgent;
            if (za == null) return null;
            bool found = false;
            foreach (var c in za.ZWaveControllers)
            {
                if( ( c.Status == ZWaveDaemonStatus.Running || c.Status == ZWaveDaemonStatus.NotResponding || c.Status == ZWaveDaemonStatus.InitialSyncRequired ) && c.Selected == true )
                {
                    found = true;
                    break;
                }
            }

            return found? "1" : null;
        }

        /// <summary>
        /// Fallback size probe used when BackupManager fails on controllers older than 3.4.0. It
        /// measures the media folders over SSH when the session authenticates, and otherwise
        /// through the file system path from FileManager. Both paths report four steps and then the
        /// same six-element result that DoWork sends.
        /// </summary>
        private void LegacyBackupSize()
        {
            var session = EstablishSshSession();
            try
            {
                var ss = C4System.Instance.ItemManager.Agents.FirstOrDefault(a => a.AssemblyName.Equals("talvavio", StringComparison.InvariantCultureIgnoreCase) && a.Loaded) as IScreenSaverAgent;

                // Cancellation is checked between measurements; an early return still disconnects
                // the session in the finally block.
                if (backgroundWorker1.CancellationPending) return;
                if (session.State == SshState.Authenticated)
                {
                    // Remote template that receives the folder name, for example
                    // "/media/announcements/".
                    var path = "/media/{0}/";

                    backgroundWorker1.ReportProgress(1);
                    string ann = this.SSHDirSize(string.Format(path, "announcements"),session);
                    if (backgroundWorker1.CancellationPending) return;

                    backgroundWorker1.ReportProgress(1);
                    string cover = this.SSHDirSize(string.Format(path, "images"), session);
                    if (backgroundWorker1.CancellationPending) return;

                    backgroundWorker1.ReportProgress(1);
                    string picture = string.Empty;
                    if (ss != null)
                    {
                        try
                        {
                            // The agent's picture path uses backslashes; it is converted and
                            // rooted for the remote shell, for example "media\pics" becomes
                            // "/media/pics".
                            var ssdir = ss.GetPicturePath();
                            if (!string.IsNullOrEmpty(ssdir))
                                picture = this.SSHDirSize( "/" + ssdir.Replace('\\', '/'),session);
                        }
                        catch { }
                    }
                    if (backgroundWorker1.CancellationPending) return;

                    backgroundWorker1.ReportProgress(1);
                    string wallpaper = string.Empty;
                    // SSHFileSize returns du block counts, which are treated as kilobytes here:
                    // for example, 100 + 0 + 412 = 512 becomes 524288 bytes, which DisplaySize
                    // shows as " [512K]".
                    int size = this.SSHFileSize(string.Format(path, @"wallpaper/onscreen/custom"), session);
                    size += this.SSHFileSize(string.Format(path, @"wallpaper/touchpanel/custom"), session);
                    size += this.SSHFileSize(string.Format(path, @"wallpaper/user"), session);

                    if (size > 0)
                        wallpaper = DisplaySize(size * 1024);

                    // Index order (announcements, cover art, screen saver, wallpaper, Z-Wave flag,
                    // identity flag) must match the indices read in ProgressChanged.
                    backgroundWorker1.ReportProgress(0, new[] { ann, cover, picture, wallpaper, CheckZWave(), HasIdentityDB().ToString() });
                }
                else
                {
                    // Without an authenticated SSH session, sizes are read from the media path
                    // that FileManager reports, through ordinary directory enumeration.
                    var path = C4System.Instance.FileManager.GetMediaPath();

                    backgroundWorker1.ReportProgress(1);
                    string ann = this.SambaDirSize(Path.Combine(path, "announcements"));
                    if (backgroundWorker1.CancellationPending) return;

                    backgroundWorker1.ReportProgress(1);
                    string cover = this.SambaDirSize(Path.Combine(path, "images"));
                    if (backgroundWorker1.CancellationPending) return;

                    backgroundWorker1.ReportProgress(1);
                    string picture = string.Empty;
                    if (ss != null)
                    {
                        try
                        {
                            var picpath = ss.GetPicturePath();
                            if (!string.IsNullOrEmpty(picpath))
                                picture = this.SambaDirSize(string.Format(@"\\{0}\{1}", C4System.Instance.Controller.IPAddress, picpath));
                        }
                        catch { }
                    }

                    if (backgroundWorker1.CancellationPending) return;

                    backgroundWorker1.ReportProgress(1);
                    // SambaFileSize already returns bytes, so unlike the SSH branch no
                    // multiplication by 1024 is needed.
                    long size = this.SambaFileSize(string.Format(Path.Combine(path, @"wallpaper\onscreen\custom")));
                    size += this.SambaFileSize(string.Format(Path.Combine(path, @"wallpaper\touchpanel\custom")));
                    size += this.SambaFileSize(string.Format(Path.Combine(path, @"wallpaper\user")));

                    string wallpaper = string.Empty;
                    if (size > 0)
                        wallpaper = DisplaySize(size);

                    backgroundWorker1.ReportProgress(0, new[] { ann, cover, picture, wallpaper, CheckZWave(), HasIdentityDB().ToString() });
                }
            }
            finally
            {
                // Runs on every exit, including the cancellation returns, and disconnects unless
                // the session is already disconnected.
                if (session.State != SshState.Disconnected)
                    session.Disconnect();
            }
        }

        /// <summary>
        /// Connects to the controller, then authenticates in one of two ways: through C4SshSession
        /// for controllers at or above MinimumSecureVersion, which replaces the session object, or
        /// with the fixed credentials for older ones. Failures are mostly swallowed, so callers
        /// must check session.State instead of relying on an exception.
        /// </summary>
        private Rebex.Net.SshSession EstablishSshSession()
        {
            Rebex.Net.SshSession session = new Rebex.Net.SshSession();
            try
            {
                session.Connect(C4System.Instance.Controller.IPAddress);
                // Only major, minor and revision are compared against the minimum secure version.
                if (C4System.Instance.ControllerVersion.CompareMajorMinorRevisionTo(C4System.Instance.MinimumSecureVersion) >= 0)
                {
                    var sshSession = new C4SshSession() { ControllerVersion = C4System.Instance.ControllerVersion, DeviceMAC = C4System.Instance.DirectorInformation.GetDirectorMac(), DeviceAddress = C4System.Instance.Controller.IPAddress };
                    // When this returns null, the original connected but unauthenticated session
                    // is kept, and the project-password step below may still authenticate it.
                    var c4ssh = sshSession.EstablishSSHSession("");
                    if (c4ssh != null)
                    {
                        session = c4ssh.Session;
                    }
                }
                else
                {
                    session.Authenticate(username, password);
                }


                // Second chance: when the first method did not authenticate and a project password
                // is stored, that password is decrypted and tried.
                if (session.State != SshState.Authenticated && !string.IsNullOrEmpty(C4System.Instance.ProjectPassword))
                {
                    session.Authenticate(username, Quasario.Client.Crypto.Decrypt(C4System.Instance.ProjectPassword));

                }
            }
            catch ( SshException e )
            {
                // Only a rejected-credentials error, recognized by its message text, leads to a
                // retry with the project password; any other SshException is ignored.
                if(e.Message.Contains("password or user name is incorrect")
                    && !string.IsNullOrEmpty(C4System.Instance.ProjectPassword))
                {
                    session.Authenticate(username, Quasario.Client.Crypto.Decrypt(C4System.Instance.ProjectPassword));
                }
            }
            catch { }

            return session;
        }


        /// <summary>
        /// Tracks down Samba directories
        /// </summary>
        /// <param name="mediapath"></param>
        /// <returns></returns>
        private long SambaFileSize(string mediapath)
        {
            // Sums the byte lengths of all files under mediapath, recursively. If the directory
            // cannot be enumerated, for example because it is missing or access is denied, the
            // result is 0.
            string[] files = null;
            long dsize = 0;

            try
            {
                files = Directory.GetFiles(mediapath, "*.*", SearchOption.AllDirectories);
            }
            catch
            {
                return dsize;
            }

            foreach (var file in files)
            {
                FileInfo info = new FileInfo(file);
                dsize += info.Length;
            }

            return dsize;
        }

        /// <summary>
        /// Tracks down Samba directories
        /// </summary>
        /// <param name="mediapath"></param>
        /// <returns>Returns an appropriatly sized string for the amount of space used</returns>
        private string SambaDirSize(string mediapath)
        {
            // A total of zero becomes an empty string through DisplaySize, which leaves the
            // checkbox label unchanged.
            return DisplaySize(this.SambaFileSize(mediapath));
        }

        /// <summary>
        /// Quotes a value for use as a single shell argument
        /// </summary>
        private static string ShellQuote(string value)
        {
            // Wraps the value in single quotes and rewrites each embedded quote as '\'' so the
            // shell sees one argument; for example, a'b becomes 'a'\''b', and null becomes ''.
            return "'" + (value ?? string.Empty).Replace("'", "'\\''") + "'";
        }

        /// <summary>
        /// Tracks down SSH directories
        /// </summary>
        /// <param name="target"></param>
        /// <returns>Returns the disk usage in kilobytes</returns>
        private int SSHFileSize(string target,SshSession session)
        {
            try
            {
                var wallpaperchannel = session.OpenSession();
                wallpaperchannel = session.OpenSession();

                wallpaperchannel.RequestExec(string.Format("find {0} -type f | wc -l", ShellQuote(target)));

                var sb = new StringBuilder();
                var buffer = new byte[4096];
                int bytesRead;
                // Reads until Receive returns 0 bytes, which ends the remote command's output.
                while (true)
                {
                    bytesRead = wallpaperchannel.Receive(buffer, 0, buffer.Length);
                    if (bytesRead == 0)
                    {
                        wallpaperchannel.Close();
                        break;
                    }
                    else
                    {
                        sb.Append(Encoding.Default.GetString(buffer, 0, bytesRead));
                    }
                }

                if (string.IsNullOrEmpty(sb.ToString())) return 0;
                
                var files = 0;
                try
                {
                    // Output such as "3\n" parses, because int.Parse accepts trailing whitespace.
                    files = int.Parse(sb.ToString());
                }
                catch
                {
                    wallpaperchannel.Close();
                    return 0;
                }

                // du runs only when files exist, so an empty or missing folder costs a single
                // remote command.
                if (files > 0)
                {
                    wallpaperchannel = session.OpenSession();
                    wallpaperchannel.RequestExec(string.Format("du -cs {0}", ShellQuote(target)));

                    sb = new StringBuilder();
                    buffer = new byte[4096];
                    while (true)
                    {
                        bytesRead = wallpaperchannel.Receive(buffer, 0, buffer.Length);
                        if (bytesRead == 0)
                        {
                            wallpaperchannel.Close();
                            break;
                        }
                        else
                        {
                            sb.Append(Encoding.Default.GetString(buffer, 0, bytesRead));
                        }
                    }

                    if (string.IsNullOrEmpty(sb.ToString())) return 0;

                    // With -c the last non-empty line is the total, for example "412\ttotal" out
                    // of "412\t/media/x\n412\ttotal\n".
                    var disk = sb.ToString().Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);

                    var parts = disk[disk.Length - 1].Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);

                    if (parts[0].Equals(0)) return 0;

                    // A non-numeric field throws here; the outer catch turns that into 0.
                    return int.Parse(parts[0]);
                }

                return 0;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Tracks down SSH directories
        /// </summary>
        /// <param name="target"></param>
        /// <returns>Returns an appropriatly sized string for the amount of space used</returns>
        private string SSHDirSize(string target, SshSession session)
        {
            try
            {

                var channel = session.OpenSession();

                channel.RequestExec(string.Format("find {0} -type f | wc -l", ShellQuote(target)));

                var sb = new StringBuilder();
                var buffer = new byte[4096];
                int bytesRead;
                while (true)
                {
                    bytesRead = channel.Receive(buffer, 0, buffer.Length);
                    if (bytesRead == 0)
                        break;
                    else
                        sb.Append(Encoding.Default.GetString(buffer, 0, bytesRead));
                }
                
                // An empty or unparsable file count means nothing to report, and the label keeps
                // its plain text.
                if(string.IsNullOrEmpty(sb.ToString())) return string.Empty;

                var files = 0;
                try
                {
                    files = int.Parse(sb.ToString());
                }
                catch
                {
                    channel.Close();
                    return string.Empty;
                }

                if (files > 0)
                {
                    channel = session.OpenSession();

                    channel.RequestExec(string.Format("du -chs {0}", ShellQuote(target)));

                    sb = new StringBuilder();
                    buffer = new byte[4096];
                    while (true)
                    {
                        bytesRead = channel.Receive(buffer, 0, buffer.Length);
                        if (bytesRead == 0)
                        {
                            channel.Close();
                            break;
                        }
                        else
                        {
                            sb.Append(Encoding.Default.GetString(buffer, 0, bytesRead));
                        }
                    }

                    if (string.IsNullOrEmpty(sb.ToString())) return string.Empty;

                    // The first tab-separated field of the whole output is the size on the first
                    // du line, for example "1.5M" from "1.5M\t/media/images\n1.5M\ttotal".
                    var disk = sb.ToString().Split(new char[] { '\t' });
                
                    if (disk[0].Equals("0")) return string.Empty;

                    return "[" + disk[0] + "]";
                }

                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        #region ui event handlers

        /// <summary>
        /// Call before the dialog is shown; the flag is read once, in the Shown handler.
        /// </summary>
        internal void RemoteRestoreNotRecommended()
        {
            m_remoterestore = true;
        }

        /// <summary>
        /// The designer gives this button DialogResult.OK, so the dialog result is set; closing
        /// also runs FormClosing, which saves the selections.
        /// </summary>
        private void m_saveButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// While the worker runs, cancelling needs confirmation. The handler then requests
        /// cancellation, polls IsBusy up to ten times at 100 ms intervals and closes. The worker
        /// sees the request only at its own CancellationPending checks, and the later handlers
        /// tolerate a disposed form.
        /// </summary>
        private void m_cancelButton_Click(object sender, EventArgs e)
        {
            // show an alert when someone click "Cancel" projects restore while backgroundworker is active.
            if (backgroundWorker1.IsBusy)
            {
                var caption = string.Empty;
                if (m_brft == BackupRestoreFormType.Backup)
                {
                    caption = "Cancel Project Backup?";
                }
                else
                {
                    caption = "Cancel Project Load?";
                }

                if (MessageBox.Show(this, "Are you sure that you want to cancel?"
                    , caption
                    , MessageBoxButtons.YesNo
                    , MessageBoxIcon.Question
                    , MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
                else
                {
                    // close down the background worker thread if it's still running
                    backgroundWorker1.CancelAsync();

                    for (var i = 0; i < 10; ++i)
                    {
                        if (backgroundWorker1.IsBusy)
                            System.Threading.Thread.Sleep(100);
                    }
                }
            }
            Close();
        }

        /// <summary>
        /// Turns a raw filesize into a human readable number
        /// </summary>
        /// <param name="size">Raw data size</param>
        /// <returns></returns>
        private string DisplaySize(long size)
        {
            if (size == 0) return string.Empty;

            if (size > Math.Pow(1024, 2))
                return string.Format(" [{0}M]", (((float)size) / 1024 / 1024).ToString("0.##"));
            else if (size > 1024)
                return string.Format(" [{0}K]", (((float)size) / 1024).ToString("0.##"));
            return string.Format(" [{0}]", size);
        }

        /// <summary>
        /// Reads the saved option bits as decimal text from the per-user application data folder; a
        /// missing file or unparsable content falls back to SENTINEL.
        /// </summary>
        private void LoadOptions()
        {
            var filename = Path.Combine(FileManager.AppDataPath, "BackupRestoreSettings.dat");
            if (!File.Exists(filename))
            {
                C4System.Instance.BackupOptions = ProjectBackupRestoreOptions.SENTINEL; //By Default, all options are checked!
                return;
            }

            long temp;

            // Surrounding whitespace is trimmed before parsing.
            if (long.TryParse(File.ReadAllText(filename).Trim(), out temp))
                C4System.Instance.BackupOptions = (ProjectBackupRestoreOptions)temp;
            else
                C4System.Instance.BackupOptions = ProjectBackupRestoreOptions.SENTINEL;

        }

        /// <summary>
        /// Writes the current options as decimal text; LoadOptions reads the same file on the next
        /// Load.
        /// </summary>
        private void StoreOptions()
        {
            File.WriteAllText(Path.Combine(FileManager.AppDataPath, "BackupRestoreSettings.dat")
                , ((int)C4System.Instance.BackupOptions).ToString());
        }

        /// <summary>
        /// Runs on the worker thread and sends results only through ReportProgress, because the
        /// form's controls belong to the UI thread. Backup asks BackupManager for sizes, falling
        /// back to LegacyBackupSize; restore walks every archive entry, totals sizes per folder
        /// prefix and validates project.xml and each driver.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            if ( backgroundWorker1.CancellationPending )
                return;

            // BeginInvoke runs this on the UI thread; the worker continues at once without waiting
            // for it.
            BeginInvoke((MethodInvoker)delegate
            {
                chkAnnouncements.Enabled = true;
                chkScreenSaver.Enabled = true;
                chkWallpaper.Enabled = true;
            });

            if (m_brft == BackupRestoreFormType.Backup)
            {
                try
                {
                    // A BackupManager built with null arguments, used here only to read the file
                    // sizes.
                    var m = new BackupManager(null, null, null, null, null);
                    var size = m.GetFileSizeForBackup();
                    // Same six-element shape as LegacyBackupSize, with byte totals converted
                    // through DisplaySize.
                    backgroundWorker1.ReportProgress(0, new string[] { DisplaySize(size.Announcement), DisplaySize(size.CoverArt), DisplaySize(size.ScreenSaver), DisplaySize(size.Wallpaper), CheckZWave(), HasIdentityDB().ToString() });
                }
                catch (Exception ex)
                {
                    log.Error("failed to gather backup stats", ex);

                    // On 3.4.0 or newer there is no fallback and no final report, so the labels
                    // keep their plain text.
                    if (!C4System.Instance.Is340OrGreater)
                        LegacyBackupSize();
                }
            }
            else
            {
                //ProjectFile is .c4p file
                //.c4p should be a zip archive
                if (!string.IsNullOrEmpty(ProjectFile))
                {
                    using (ZipFile zip = ZipFile.Read(ProjectFile))
                    {
                        // Progress code 3 reveals the Comments button; its null user state makes
                        // ProgressChanged stop before reading sizes.
                        if (!string.IsNullOrEmpty(zip.Comment))
                        {
                            m_projectComment = zip.Comment;
                            backgroundWorker1.ReportProgress(3);
                        }

                        // programming, zwave and identity hold 0 or 1; the others are sums of
                        // uncompressed bytes.
                        long programming = 0;
                        long drivers = 0;
                        long annoucements = 0;
                        long covers = 0;
                        long screensaver = 0;
                        long wallpaper = 0;
                        long zwave = 0;
                        long identity = 0;

                        // Setting the bar maximum to the entry count makes each per-entry step
                        // below advance the bar by one.
                        backgroundWorker1.ReportProgress(2, zip.Entries.Count);
                        // project.xml is validated before the loop so that projectEntry exists
                        // when driver entries are checked; ValidateDriver uses it to turn a driver
                        // file name into item names.
                        ZipEntry entry = zip["project.xml"];

                        if (entry != null)
                        {
                            ValidateProjectAndDriversInProject(entry);
                            
                            // ValidateProjectAndDriversInProject may itself request cancellation
                            // after a version or end-of-support problem, which ends the scan here.
                            if (backgroundWorker1.CancellationPending) return;

                            programming = 1;
                        }

                        foreach (ZipEntry zipEntry in zip.Entries)
                        {
                            if (backgroundWorker1.CancellationPending) return;

                            //Process cycle for all zipped files
                            backgroundWorker1.ReportProgress(1);
                            
                            // report entries in the archive that contain no data
                            if (zipEntry.UncompressedSize == 0 && !zipEntry.FileName.EndsWith("/"))
                            {
                                m_errors += string.Format("Entry: {0} contains no data.{1}", zipEntry.FileName, Environment.NewLine);
                            }

                            // if it's a project entry, find error(if driver list in project has EOS driver)
                            if (zipEntry.FileName.Equals("project.xml", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Guarded by projectEntry so a project.xml already parsed through
                                // the lookup above is not parsed and validated twice.
                                if (projectEntry == null)
                                {
                                    ValidateProjectAndDriversInProject(zipEntry);

                                    if (backgroundWorker1.CancellationPending)
                                        return;

                                    programming = 1;
                                }
                            }
                            else if (zipEntry.FileName.StartsWith("drivers/"))
                            {
                                // Any entry under drivers/ counts as having drivers, even when
                                // ValidateDriver ignores its file type.
                                driversFound = true;
                                // zipped driver size
                                drivers += zipEntry.UncompressedSize;
                                ValidateDriver(zipEntry);
                            }
                            else if (zipEntry.FileName.StartsWith("announcements/"))
                                annoucements += zipEntry.UncompressedSize;
                            else if (zipEntry.FileName.StartsWith("images/"))
                                covers += zipEntry.UncompressedSize;
                            else if (zipEntry.FileName.StartsWith("quasario_pictures/"))
                                screensaver += zipEntry.UncompressedSize;
                            else if (zipEntry.FileName.StartsWith("wallpaper/"))
                                wallpaper += zipEntry.UncompressedSize;
                            else if (zipEntry.FileName.Equals(@"nvm.json", StringComparison.InvariantCultureIgnoreCase))
                                zwave = 1;
                            else if (zipEntry.FileName.Equals(@"identity.db", StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (C4System.Instance.ControllerVersion.CompareTo(new ControllerVersion("3.0.0.0")) >= 0)
                                    identity = 1;
                            }
                            else
                            {
                                Thread.Sleep(50);
                            }
                        }

                        // Eight values: index 0 is the project flag, 2 to 5 are the media byte
                        // totals, and 6 is the Z-Wave flag; ProgressChanged reads them by these
                        // positions.
                        backgroundWorker1.ReportProgress(0, new[] { programming, drivers, annoucements, covers, screensaver, wallpaper, zwave, identity });
                    }
                }
            }
        }

        /// <summary>
        /// Loads the driver's XML into memory: a .c4z entry is itself a zip whose driver.xml is
        /// read, a .c4i entry is XML, and other types are skipped, as are a missing driver.xml and
        /// malformed XML. If the control value is end-of-support for the DRIVER_C4_EX_MODEL
        /// restriction, the affected names are recorded and the restore is blocked.
        /// </summary>
        private void ValidateDriver(ZipEntry driver)
        {
            // The stream wraps a buffer of exactly the uncompressed size, so the extracted bytes
            // fill it completely.
            MemoryStream ms = new MemoryStream(new byte[driver.UncompressedSize]);
            driver.Extract(ms);
            // Rewound so the zip or XML reader starts at the first byte.
            ms.Seek(0, SeekOrigin.Begin);

            XElement driverxml = null;
            if (driver.FileName.EndsWith(".c4z"))
            {
                using (ZipFile zf = Ionic.Zip.ZipFile.Read(ms))
                {
                    ZipEntry driverent = zf["driver.xml"];
                    if (driverent == null)
                        return;

                    MemoryStream mss = new MemoryStream(new byte[driverent.UncompressedSize]);
                    driverent.Extract(mss);
                    mss.Seek(0, SeekOrigin.Begin);

                    try
                    {
                        driverxml = XElement.Load(mss);
                    }
                    catch (XmlException)
                    {
                        return;
                    }
                }
            }
            else if (driver.FileName.EndsWith(".c4i"))
            {
                try
                {
                    driverxml = XElement.Load(ms);
                }
                catch (XmlException)
                {
                    return;
                }
            }
            else
            {
                return;
            }

            if (C4System.Instance.SystemRestrictionsManager.GetEndOfSupport(driverxml.Element("control").Value, ProjectRestrictionType.DRIVER_C4_EX_MODEL) != null)
            {
                string drivername = Path.GetFileName(driver.FileName);

                // A fully blown out driver added to a project will have an item entry. An isoloated driver from DD will not.
                if (projectEntry != null)
                {
                    // Finds project items of type 6 or 7 whose c4i equals this driver's file name
                    // and lists each under its GetName path, once per name.
                    foreach (var item in projectEntry.Element("systemitems").Descendants("item").Where(d => d.Element("type") != null & d.Element("c4i") != null).Where(d => ((d.Element("type").Value.Equals("6") | d.Element("type").Value.Equals("7")) & d.Element("c4i").Value.Equals(drivername))))
                    {
                        var name = this.GetName(item);
                        if (!eosList.Contains(name))
                            eosList.Add(name);
                    }
                }
                else
                {
                    // Without a parsed project.xml, for example in an archive that has none, the
                    // driver's file name is listed instead.
                    eosList.Add(drivername);
                }
                m_blockedRestore = true;
            }
        }

        private void ValidateProjectAndDriversInProject(ZipEntry project)
        {
            byte[] arry = new byte[project.UncompressedSize];
            MemoryStream ms = new MemoryStream(arry);
            project.Extract(ms);

            // The array is filled by Extract through the stream; invalid XML throws here, ends
            // DoWork and reaches RunWorkerCompleted as e.Error.
            projectEntry = XElement.Parse(Encoding.UTF8.GetString(arry));
            if (projectEntry != null)
            {
                // parse the project version and see if we are restoring a newer project or we don't need to perform further validation
                if (projectEntry.Element("systemitems").Element("item").HasAttributes)
                {
                    var majorVersion = Convert.ToInt32(projectEntry.Element("systemitems").Element("item").Attribute("majorversion").Value);
                    var minorVersion = Convert.ToInt32(projectEntry.Element("systemitems").Element("item").Attribute("minorversion").Value);
                    var buildNumber = Convert.ToInt32(projectEntry.Element("systemitems").Element("item").Attribute("buildnumber").Value);

                    Version projectver = new Version(majorVersion, minorVersion, buildNumber, 0);
                    projectversion = projectver;
                    if (projectver.CompareTo(new Version("2.6.0.0")) >= 0)
                        driversRequired = true;

                    ControllerVersion projver = new ControllerVersion(string.Format("{0}.{1}.{2}.0", majorVersion, minorVersion, buildNumber));
                    // For example, a 3.1.0 project on a 3.0.x controller compares greater, sets
                    // the message and cancels; m_errors is overwritten rather than appended.
                    if (projver.CompareMajorMinorRevisionTo(C4System.Instance.ControllerVersion) > 0)
                    {       
                        m_errors = string.Format("You are attempting to restore a {0} project which is newer than the {1} controller. In order to successfully restore this project please update your controller or virtual director to {0}.", projectver.ToString(3), C4System.Instance.ControllerVersion.ShortVersion);
                        // CancelAsync only sets CancellationPending; DoWork checks it after this
                        // method returns.
                        backgroundWorker1.CancelAsync();
                        return;
                    }
                }

                if (C4System.Instance.ControllerVersion.CompareTo(new ControllerVersion("2.10.0.0")) < 0) return;

                // When the first item had no version attributes, projectversion is null and this
                // check is skipped.
                if (projectversion != null && projectversion.CompareTo(new Version("2.6.0.0")) < 0)
                {
                    m_errors = string.Format("The project file to be restored was created with Composer {0}.\r\rTo properly restore this project file, use a Composer and Virtual Director version of 2.9.1 or older and create an updated version of the project file.", projectversion.ToString(3));
                    backgroundWorker1.CancelAsync();
                    return;
                }

                try
                {
                    // find end of support or forbidden drivers
                    foreach (var item in projectEntry.Element("systemitems").Descendants("item").Where(d => d.Element("type") != null).Where(d => (d.Element("type").Value.Equals("6") | d.Element("type").Value.Equals("7"))))
                    {
                        try
                        {
                            // The end-of-support check comes first and uses continue, so one
                            // driver never appears in both lists.
                            if (C4System.Instance.SystemRestrictionsManager.GetEndOfSupport(item.Element("c4i").Value, ProjectRestrictionType.DRIVER) != null)
                            {
                                this.eosList.Add(GetName(item));
                                continue;
                            }

                            if (C4System.Instance.SystemRestrictionsManager.ForbiddenDevices().Contains(item.Element("c4i").Value))
                            {
                                this.forbidden.Add(GetName(item));
                            }
                        }
                        catch (NullReferenceException) { }
                    }
                }
                catch (NullReferenceException) { }

                try
                {
                    // find end of support or forbidden agents
                    foreach (var agent in projectEntry.Element("systemitems").Descendants("item").Where(d => d.Element("type") != null).Where(d => d.Element("type").Value.Equals("9")))
                    {
                        if (agent.Element("c4i") != null && !string.IsNullOrEmpty(agent.Element("c4i").Value))
                        {
                            try
                            {
                                // The agent identifier is its c4i value without ".c4i"; for
                                // example, "foo.c4i" is compared as "foo".
                                if (C4System.Instance.SystemRestrictionsManager.EndOfSupportAgents().Find(a => agent.Element("c4i").Value.Replace(".c4i", "").Equals(a.Identifier)) != null)
                                {
                                    // Agents are listed by their own name element, without the
                                    // GetName path.
                                    this.eosList.Add(agent.Element("name").Value);
                                    continue;
                                }

                                if (C4System.Instance.SystemRestrictionsManager.ForbiddenAgents().Contains(agent.Element("c4i").Value.Replace(".c4i", "")))
                                {
                                    this.forbidden.Add(agent.Element("name").Value);
                                }
                            }
                            catch (NullReferenceException) { }
                        }
                    }
                }
                catch (NullReferenceException) { }

                // if we find a problem we cancel the worker
                if (eosList.Count > 0 || forbidden.Count > 0)
                {
                    m_blockedRestore = true;
                    backgroundWorker1.CancelAsync();
                }
            }
        }

        /// <summary>
        /// Walks up the parent elements to the nearest item whose type is "8" and returns
        /// "parent-&gt;driver", for example "Kitchen-&gt;Lamp". When the walk passes the root,
        /// parent becomes null, the next access throws and is caught, and only the driver's name is
        /// returned.
        /// </summary>
        private string GetName(XElement driver)
        {
            var parent = driver;
            
            while (true)
            {
                try
                {
                    if (parent.Element("type") != null && parent.Element("type").Value.Equals("8")) break;
                    parent = parent.Parent;
                }
                catch { break; }
            }
            if (parent == null) return driver.Element("name").Value;

            return string.Format("{0}->{1}", parent.Element("name").Value, driver.Element("name").Value);

        }

        /// <summary>
        /// Runs on the UI thread. Codes 1 and 2 return early; code 3 falls through but stops at the
        /// null user state; code 0 applies the final sizes. A result array is cast according to the
        /// dialog mode.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                Update();
                if (e.ProgressPercentage == 1)
                {
                    m_progressBar.PerformStep();
                    m_progressBar.Update();
                    return;
                }
                if (e.ProgressPercentage == 2)
                {
                    if (e.UserState == null) return;
                    // The user state here is the archive entry count sent by DoWork.
                    m_progressBar.Maximum = (int)e.UserState;
                    m_progressBar.Update();
                    return;
                }

                if (e.ProgressPercentage == 3)
                {
                    commentsButton.Visible = true;
                }

                if (m_brft == BackupRestoreFormType.Backup)
                {
                    // Code 3 has no user state, so after revealing the Comments button the method
                    // returns here.
                    if (e.UserState == null) return;
                    var sizes = e.UserState as string[];

                    if (!string.IsNullOrEmpty(sizes[0]))
                        chkAnnouncements.Text = "Announcements (audio files) - " + sizes[0];

                    if (!string.IsNullOrEmpty(sizes[1]))
                        chkMediaArtwork.Text = "Media Artwork (album/movie art, channel/station logos) - " + sizes[1];

                    if (!string.IsNullOrEmpty(sizes[2]))
                        chkScreenSaver.Text = "Screen Saver art (photos) - " + sizes[2];

                    if (!string.IsNullOrEmpty(sizes[3]))
                        chkWallpaper.Text = "Wallpaper (backgrounds, photos) - " + sizes[3];

                    try
                    {
                        // this won't return anything if there is not a value but we want to protect against the ArgumentNullException
                        if (string.IsNullOrEmpty(sizes[4]))
                        {
                            if (C4System.Instance.ControllerVersion.CompareTo(new ControllerVersion("2.10.0.0")) < 0)
                            {
                                m_errors = "Quasario OS versions prior to 2.10.0 with the Z-Wave agent, do not support the backup of the Z-Wave configuration.";
                            }
                            _inhibitZwave = true;
                        }
                        else
                        {
                            _inhibitZwave = false;
                        }
                    }
                    catch
                    { }
                }
                else
                {
                    if (e.UserState == null) return;
                    var sizes = e.UserState as long[];

                    // A project is present, its version requires drivers, and no drivers/ entry
                    // was seen, so two warnings are appended.
                    if (sizes[0] == 1 && driversRequired && !driversFound)
                    {
                        m_errors += @"The project file was created from a Quasario System versioned 2.6.0 or newer. These versions require drivers to be backed up along with the project to properly operate.";
                        m_errors += @"This backup file contains a project file with no drivers. Restoring the 'project' of this project backup file is not recommended.";
                    }

                    // In restore mode each category found in the archive is labelled with its size
                    // and checked, overriding the saved selection.
                    if (sizes[2] != 0)
                    {
                        chkAnnouncements.Text = string.Format("Announcements (audio files) - {0}", this.DisplaySize(sizes[2]));
                        chkAnnouncements.Checked = true;
                    }

                    if (sizes[3] != 0)
                    {
                        chkMediaArtwork.Text = string.Format("Media Artwork (album/movie art, channel/station logos) - {0}", this.DisplaySize(sizes[3]));
                        chkMediaArtwork.Checked = true;
                    }

                    if (sizes[4] != 0)
                    {
                        chkScreenSaver.Checked = true;
                        chkScreenSaver.Text = string.Format("Screen Saver art (photos) - {0}", this.DisplaySize(sizes[4]));
                    }

                    if (sizes[5] != 0)
                    {
                        chkWallpaper.Text = string.Format("Wallpaper (backgrounds, photos) - {0}", this.DisplaySize(sizes[5]));
                        chkWallpaper.Checked = true;
                    }

                    // No nvm.json entry in the archive means Z-Wave is left out of the restore.
                    _inhibitZwave = (sizes[6] == 0);
                    
                }
            }
            catch (ObjectDisposedException) { } // knowingly ignore this being raised b/c the form is closed out before the background thread is finished in all cases

            // Reached only after a final result has been applied or the form has been disposed;
            // codes 1 to 3 return earlier.
            m_progressBar.Value = m_progressBar.Maximum;
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Worker exceptions are reported and close the dialog only in restore mode; a backup
            // error is not reported here.
            if (e.Error != null && m_brft == BackupRestoreFormType.Restore)
            {
                log.Error("failed to analyze project", e.Error);
                C4System.Instance.ShowMessageBox(e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                Close();
                return;
            }

            // Build the error text and the log message from the end-of-support and forbidden lists
            if (eosList.Count > 0 || forbidden.Count > 0)
            {
                var temp = new StringBuilder();
                var sb = new StringBuilder(string.Format("The following drivers and/or agents are found in the project you are attempting to load.\r\rThese drivers and/or agents are either designated as End-of-support or forbidden and are not allowed to be loaded in the Quasario OS versions {0} or newer.\r\r", C4System.Instance.ApplicationVersion.ShortVersion));
                if (projectversion != null)
                    sb.Append(string.Format("To properly restore this project file, use a Composer and Virtual Director version of {0}.{1}.{2} or older and remove the drivers / agents listed below from the project file.\r\r", projectversion.Major.ToString(), projectversion.Minor.ToString(), projectversion.Revision.ToString()));
                
                if (eosList.Count > 0)
                {
                    sb.AppendFormat("End-of-support Drivers/Agents:\n");

                    foreach (string eosDriver in eosList)
                    {
                        temp.Append("- " + eosDriver + Environment.NewLine);
                        sb.AppendFormat("\t- {0}\n", eosDriver);
                    }
                }
                if (forbidden.Count > 0)
                {
                    sb.AppendFormat("Forbidden Drivers/Agents:\n");

                    foreach (string f in forbidden)
                    {
                        temp.Append("- " + f + Environment.NewLine);
                        sb.AppendFormat("\t- {0}\n", f);
                    }
                }

                m_errors = temp.ToString();

                log.Info(sb.ToString());
            }

            try
            {
                // On an emulated controller the announcement, screen saver and wallpaper options
                // are unchecked and locked.
                if (C4System.Instance.Controller.Emulated)
                {
                    // if we're restoring an OS emulated project don't select screen saver, wallpaper, meida files
                    chkAnnouncements.Checked = false;
                    chkAnnouncements.Enabled = false;
                    chkScreenSaver.Checked = false;
                    chkScreenSaver.Enabled = false;
                    chkWallpaper.Checked = false;
                    chkWallpaper.Enabled = false;
                }

                m_progressBar.Value = m_progressBar.Maximum;
                // DoEvents lets the full bar paint before it is hidden.
                Application.DoEvents();
                m_progressBar.Visible = false;
                Cursor = Cursors.Default;    
                
                m_messagesTextBox.Clear();
                // The save button starts disabled in the designer and is enabled only here, after
                // analysis ends.
                m_saveButton.Enabled = true;
                AcceptButton = m_saveButton;
                m_saveButton.Focus();
            }
            catch (ObjectDisposedException) { } // knowingly ignore this being raised b/c the form is closed out before the background thread is finished in all cases
            
            // Restore with errors: Yes with a blocked restore opens the error form and closes; Yes
            // without one shows the errors and closes; No with a blocked restore shows a summary
            // and closes; No without one falls through to a final continue prompt.
            if (!string.IsNullOrEmpty(m_errors) && m_brft == BackupRestoreFormType.Restore)
            {
                var message = string.Format("Errors were detected in the project file '{0}' that has been selected to restore.\r\rView messages?", Path.GetFileName(ProjectFile));
                // A new topmost form serves as the owner so the prompt stays above other windows.
                var ds = MessageBox.Show( new Form() { TopMost = true }, message, "Restore Errors", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                
                if (ds == DialogResult.Yes && m_blockedRestore)
                {
                    var serrForm = new ProjectRestoreErrorForm();
                    {
                        serrForm.ControllerVersion = projectversion != null ? string.Format("{0}.{1}.{2}", projectversion.Major.ToString(), projectversion.Minor.ToString(), projectversion.Revision.ToString()) : string.Empty;
                        serrForm.ApplicationVersion = C4System.Instance.ApplicationVersion.ShortVersion;
                        serrForm.BadText = m_errors;
                        serrForm.TopMost = true;
                    };
                    serrForm.ShowDialog(C4System.Instance.OwnerWindow);

                    if (m_blockedRestore)
                    {
                        Close();
                        return;
                    }
                }
                else if (ds == DialogResult.Yes && !m_blockedRestore)
                {
                    C4System.Instance.ShowMessageBox(m_errors, "Load Project File aborted", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    Close();
                    return;
                }
                else if (ds == DialogResult.No && m_blockedRestore)
                {
                    message = string.Format("The project file '{0}' selected to restore contains End-of-support and/or Forbidden drivers that are not allowed to be loaded in Quasario OS version 3.0.0 or newer. Check the composer log file for details.\r\r", Path.GetFileName(ProjectFile));
                    C4System.Instance.ShowMessageBox(message, "Load Project File aborted", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    Close();
                    return;
                }

                // Reached only when the user chose not to view the messages and nothing blocked
                // the restore.
                message = "Errors were detected in the project file.\r\rContinuing to load this project file may result in the Quasario System not operating correctly.\r\rContinue to load? ";
                if (MessageBox.Show(new Form() { TopMost = true }, message, "Project File errors", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    Close();
                    return;
                }
            }
            else if (!string.IsNullOrEmpty(m_errors) && m_brft == BackupRestoreFormType.Backup)
            {
                C4System.Instance.ShowMessageBox(m_errors, "Z-Wave Agent configuration", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (m_projectRestoreCancelled)
            {
                Close();
                return;
            }
        }

        /// <summary>
        /// The button becomes visible only through progress code 3, which is sent only when the
        /// archive has a comment.
        /// </summary>
        private void commentsButton_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(m_projectComment))
            {
                var md = new DisplayMessages() { EnableEditing = false, Title = "Project Comments", MessageText = m_projectComment };
                md.ShowDialog(this);
            }
        }

        #endregion

        #region designer

        private System.ComponentModel.IContainer components;
        private Button m_saveButton;
        private Button m_cancelButton;
        private Label label1;
        private TextBox m_messagesTextBox;
        /// <summary>
        /// Configured in InitializeComponent to report progress and support cancellation; both
        /// features are used throughout the dialog.
        /// </summary>
        private BackgroundWorker backgroundWorker1;
        private ProgressBar m_progressBar;
        private Button commentsButton;
        private GroupBox groupBox1;
        private Label lblNote;
        private CheckBox chkScreenSaver;
        private CheckBox chkWallpaper;
        private CheckBox chkAnnouncements;
        private CheckBox chkMediaArtwork;
        private CheckBox chkPersonalInfo;
        private CheckBox chkProjectData;

        /// <summary>
        /// Disposes the designer container, if any, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. ControlBox is off, so the Save and Cancel buttons, with DialogResult OK
        /// and Cancel, are the user's only way out. The progress bar advances by one per step, and
        /// the Comments button starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_saveButton = new Button();
            this.m_cancelButton = new Button();
            this.label1 = new Label();
            this.m_messagesTextBox = new TextBox();
            this.backgroundWorker1 = new BackgroundWorker();
            this.m_progressBar = new ProgressBar();
            this.commentsButton = new Button();
            this.groupBox1 = new GroupBox();
            this.lblNote = new Label();
            this.chkScreenSaver = new CheckBox();
            this.chkWallpaper = new CheckBox();
            this.chkAnnouncements = new CheckBox();
            this.chkMediaArtwork = new CheckBox();
            this.chkPersonalInfo = new CheckBox();
            this.chkProjectData = new CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_saveButton
            // 
            this.m_saveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_saveButton.DialogResult = DialogResult.OK;
            this.m_saveButton.Enabled = false;
            this.m_saveButton.Location = new Point(346, 253);
            this.m_saveButton.Name = "m_saveButton";
            this.m_saveButton.Size = new Size(75, 23);
            this.m_saveButton.TabIndex = 3;
            this.m_saveButton.Text = "Save";
            this.m_saveButton.UseVisualStyleBackColor = true;
            this.m_saveButton.Click += new EventHandler(this.m_saveButton_Click);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_cancelButton.DialogResult = DialogResult.Cancel;
            this.m_cancelButton.Location = new Point(429, 253);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new Size(75, 23);
            this.m_cancelButton.TabIndex = 4;
            this.m_cancelButton.Text = "Cancel";
            this.m_cancelButton.UseVisualStyleBackColor = true;
            this.m_cancelButton.Click += new EventHandler(this.m_cancelButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(276, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select the following options to add to the project backup:\r\n";
            // 
            // m_messagesTextBox
            // 
            this.m_messagesTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_messagesTextBox.Location = new Point(16, 224);
            this.m_messagesTextBox.Name = "m_messagesTextBox";
            this.m_messagesTextBox.ReadOnly = true;
            this.m_messagesTextBox.ScrollBars = ScrollBars.Vertical;
            this.m_messagesTextBox.Size = new Size(488, 20);
            this.m_messagesTextBox.TabIndex = 7;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // m_progressBar
            // 
            this.m_progressBar.Dock = DockStyle.Bottom;
            this.m_progressBar.Location = new Point(0, 278);
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Size = new Size(516, 10);
            this.m_progressBar.Step = 1;
            this.m_progressBar.TabIndex = 8;
            // 
            // commentsButton
            // 
            this.commentsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.commentsButton.Location = new Point(16, 253);
            this.commentsButton.Name = "commentsButton";
            this.commentsButton.Size = new Size(75, 23);
            this.commentsButton.TabIndex = 9;
            this.commentsButton.Text = "Comments";
            this.commentsButton.UseVisualStyleBackColor = true;
            this.commentsButton.Visible = false;
            this.commentsButton.Click += new EventHandler(this.commentsButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.lblNote);
            this.groupBox1.Controls.Add(this.chkScreenSaver);
            this.groupBox1.Controls.Add(this.chkWallpaper);
            this.groupBox1.Controls.Add(this.chkAnnouncements);
            this.groupBox1.Controls.Add(this.chkMediaArtwork);
            this.groupBox1.Controls.Add(this.chkPersonalInfo);
            this.groupBox1.Controls.Add(this.chkProjectData);
            this.groupBox1.Location = new Point(12, 25);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(492, 193);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new Point(22, 159);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new Size(399, 13);
            this.lblNote.TabIndex = 6;
            this.lblNote.Text = "Note:  Large art and photo collections are not recommended via remote connection";
            // 
            // chkScreenSaver
            // 
            this.chkScreenSaver.AutoSize = true;
            this.chkScreenSaver.Location = new Point(6, 134);
            this.chkScreenSaver.Name = "chkScreenSaver";
            this.chkScreenSaver.Size = new Size(147, 17);
            this.chkScreenSaver.TabIndex = 5;
            this.chkScreenSaver.Text = "Screen Saver art (photos)";
            this.chkScreenSaver.UseVisualStyleBackColor = true;
            // 
            // chkWallpaper
            // 
            this.chkWallpaper.AutoSize = true;
            this.chkWallpaper.Location = new Point(6, 111);
            this.chkWallpaper.Name = "chkWallpaper";
            this.chkWallpaper.Size = new Size(183, 17);
            this.chkWallpaper.TabIndex = 4;
            this.chkWallpaper.Text = "Wallpaper (backgrounds, photos)";
            this.chkWallpaper.UseVisualStyleBackColor = true;
            // 
            // chkAnnouncements
            // 
            this.chkAnnouncements.AutoSize = true;
            this.chkAnnouncements.Location = new Point(6, 88);
            this.chkAnnouncements.Name = "chkAnnouncements";
            this.chkAnnouncements.Size = new Size(159, 17);
            this.chkAnnouncements.TabIndex = 3;
            this.chkAnnouncements.Text = "Announcements (audio files)";
            this.chkAnnouncements.UseVisualStyleBackColor = true;
            // 
            // chkMediaArtwork
            // 
            this.chkMediaArtwork.AutoSize = true;
            this.chkMediaArtwork.Location = new Point(6, 65);
            this.chkMediaArtwork.Name = "chkMediaArtwork";
            this.chkMediaArtwork.Size = new Size(287, 17);
            this.chkMediaArtwork.TabIndex = 2;
            this.chkMediaArtwork.Text = "Media Artwork (album/movie art, channel/station logos)";
            this.chkMediaArtwork.UseVisualStyleBackColor = true;
            // 
            // chkPersonalInfo
            // 
            this.chkPersonalInfo.AutoSize = true;
            this.chkPersonalInfo.Location = new Point(6, 42);
            this.chkPersonalInfo.Name = "chkPersonalInfo";
            this.chkPersonalInfo.Size = new Size(193, 17);
            this.chkPersonalInfo.TabIndex = 1;
            this.chkPersonalInfo.Text = "Personal Info (passwords, favorites)";
            this.chkPersonalInfo.UseVisualStyleBackColor = true;
            // 
            // chkProjectData
            // 
            this.chkProjectData.AutoSize = true;
            this.chkProjectData.Checked = true;
            this.chkProjectData.CheckState = CheckState.Checked;
            this.chkProjectData.Enabled = false;
            this.chkProjectData.Location = new Point(6, 19);
            this.chkProjectData.Name = "chkProjectData";
            this.chkProjectData.Size = new Size(297, 17);
            this.chkProjectData.TabIndex = 0;
            this.chkProjectData.Text = "Project Data (drivers, connections, meshes, programming)";
            this.chkProjectData.UseVisualStyleBackColor = true;
            // 
            // BackupOptionsDialog
            // 
            this.AcceptButton = this.m_saveButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(516, 288);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.commentsButton);
            this.Controls.Add(this.m_progressBar);
            this.Controls.Add(this.m_messagesTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_saveButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "BackupOptionsDialog";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Project Backup Options";
            this.FormClosing += new FormClosingEventHandler(this.BackupOptionsDialog_FormClosing);
            this.Load += new EventHandler(this.BackupOptionsDialog_Load);
            this.Shown += new EventHandler(this.BackupOptionsDialog_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
