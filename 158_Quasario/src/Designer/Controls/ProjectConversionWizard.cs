/*
 * Runs a two-phase wizard: first it writes media-database fields into the tags of audio files on
 * the chosen devices, then it migrates the controller's media database into a new file. Page
 * BeforeDisplay handlers start the work. The device chooser fills two lists, the tagging page
 * starts one BackgroundWorker with the checked devices, and the conversion page starts a second
 * worker with the database file. Both workers report progress the same way, and each completion
 * handler sends the user back, warns, or enables Next. Leaving a running page by Back or by
 * closing the form asks for confirmation and requests cancellation.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using log4net;
using Divelements.WizardFramework;
using Quasario.Client;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// The form hosts a single wizard control. Page order comes from the NextPage and PreviousPage
    /// links set in InitializeComponent, except where a handler sets SelectedPage to jump ahead or
    /// back.
    /// </summary>
    public class ProjectConversionWizard : Form
    {
        /// <summary>
        /// Logger keyed to this class. The tagging worker writes each per-song failure here, and
        /// its final progress text tells the user to check the log.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        // Normal mode or tag only mode
        private bool m_tagOnly;

        // UI stuff
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Setting SelectedPage on this control is how handlers skip or rewind pages outside the
        /// NextPage chain.
        /// </summary>
        private Wizard m_wizard;
        private IntroductionPage m_introPage;
        private Divelements.WizardFramework.WizardPage m_updateTagsPage;
        private Divelements.WizardFramework.FinishPage m_finishPage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button m_skipButton;
        private Divelements.WizardFramework.WizardPage m_chooseDevicesPage;
        /// <summary>
        /// Lists file-based devices whose driver reports offline. It has no check boxes, so these
        /// devices are never passed to tagging.
        /// </summary>
        private System.Windows.Forms.ListView m_offlineDeviceList;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        /// <summary>
        /// Check-box list of online devices. Each item's Tag holds its Device, which the updating
        /// page reads back from CheckedItems.
        /// </summary>
        private System.Windows.Forms.ListView m_deviceList;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        /// <summary>
        /// Next stays disabled on this page until the tagging worker finishes without error or
        /// cancellation.
        /// </summary>
        private Divelements.WizardFramework.WizardPage m_updatingTagsPage;
        private System.Windows.Forms.Label m_updatingLabel;
        private System.Windows.Forms.ProgressBar m_updatingProgessBar;
        /// <summary>
        /// Runs tag writing off the UI thread. Its argument is the List&lt;Device&gt; built from
        /// the checked items.
        /// </summary>
        private BackgroundWorker m_updatingWorker = new BackgroundWorker();
        private Divelements.WizardFramework.WizardPage m_startDbConversionPage;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Next is enabled on this page only by a successful conversion completion handler.
        /// </summary>
        private Divelements.WizardFramework.WizardPage m_mediaDbConversionPage;
        private System.Windows.Forms.Label m_convertingDbLabel;
        private System.Windows.Forms.ProgressBar m_convertingDbProgressBar;
        private System.Windows.Forms.Button m_skipDbConversionButton;
        /// <summary>
        /// Runs the database migration. Its argument is an object array whose first element is the
        /// database FileInfo.
        /// </summary>
        private BackgroundWorker m_convertingWorker = new BackgroundWorker();

        // Used to actually change the db
        Updater2to3 m_dbConverter = new Updater2to3();

        public ProjectConversionWizard()
        {
            InitializeComponent();

            // Both flags are required: ReportProgress throws unless WorkerReportsProgress is true,
            // and CancelAsync throws unless WorkerSupportsCancellation is true.
            m_updatingWorker.WorkerReportsProgress = true;
            m_updatingWorker.WorkerSupportsCancellation = true;
            // DoWork runs on a pool thread. ProgressChanged and RunWorkerCompleted come back
            // through the context captured at RunWorkerAsync, which is the UI thread here because
            // page handlers start the workers.
            m_updatingWorker.DoWork += OnDoUpdatingTagsWork;
            m_updatingWorker.ProgressChanged += OnUpdatingTagsProgressChanged;
            m_updatingWorker.RunWorkerCompleted += OnUpdatingTagsCompleted;

            m_convertingWorker.WorkerReportsProgress = true;
            m_convertingWorker.WorkerSupportsCancellation = true;
            m_convertingWorker.DoWork += OnDoMediaConversionWork;
            m_convertingWorker.ProgressChanged += OnMediaConversionProgressChanged;
            m_convertingWorker.RunWorkerCompleted += OnMediaConversionCompleted;
        }

        /// <summary>
        /// This creates a wizard specifically to tag the songs.
        /// </summary>
        /// <param name="tagOnly"></param>
        public ProjectConversionWizard(bool tagOnly)
            : this()
        {
            m_tagOnly = tagOnly;

            // The chooser handler is called with a null sender. That fills both lists but skips
            // its no-devices prompt and redirect, which only run when sender is not null.
            if (m_tagOnly)
            {
                this.Text = "Tag Media Files";

                // Go right to the tagging screen.
                m_chooseDevicesPage_BeforeDisplay(null, null);
                // With AllowMovePrevious off and the updating page's NextPage pointed at the
                // finish page, the database pages are never reached in this mode.
                m_wizard.SelectedPage = m_chooseDevicesPage;
                m_chooseDevicesPage.AllowMovePrevious = false;
                m_updatingTagsPage.NextPage = m_finishPage;

                m_finishPage.Text = "Tagging Complete";
                m_finishPage.FinishText = "";
            }
        }

        /// <summary>
        /// Only a Cancel result is handled, so other ways of closing pass straight through. While a
        /// worker page is selected, Yes requests cancellation and lets the form close, and No sets
        /// e.Cancel to keep it open. A form that is already disposed cannot show the prompt, so the
        /// close is refused.
        /// </summary>
        private void ProjectConversionWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.Cancel)
            {
                // If they cancel out, it's very bad.
                if (m_wizard.SelectedPage == m_updatingTagsPage)
                {
                    if (this.IsDisposed == false)
                    {
                        if (MessageBox.Show(this,
                            "Stopping now will leave the tagging process only partially complete. Are you sure?", "Are you sure?",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            // CancelAsync only sets CancellationPending. The worker stops at its
                            // next check, so the current song may still be written after the form
                            // closes.
                            m_updatingWorker.CancelAsync();
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (m_wizard.SelectedPage == m_mediaDbConversionPage)
                {
                    if (this.IsDisposed == false)
                    {
                        if (MessageBox.Show(this,
                            "Stopping now will leave the database conversion process only partially complete and could result in a loss of data. Are you sure?", "Are you sure?",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            // The migration is stopped through the converter rather than the
                            // worker. The worker's Cancelled result comes from the converter's
                            // update returning false.
                            m_dbConverter.CancelUpdate();
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Jumps past the chooser and updating pages to the database step. The warning's default
        /// button is No.
        /// </summary>
        private void m_skipButton_Click(object sender, EventArgs e)
        {
            string message = "After your system has been upgraded to 2.0 or later, you can still tag your media files\r\nfrom the Media tab in Composer. However, if you scan media files before then, the media\r\ninformation in your project may be overwritten.\r\n\r\nAre you sure you want to skip this step?";
            
            if (MessageBox.Show(this, message, "Skip Tagging?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                m_wizard.SelectedPage = m_startDbConversionPage;
            }
        }

        /// <summary>
        /// Rebuilds both lists each time the page is shown, clearing them first so that returning
        /// to the page does not duplicate items. A device is listed only if IsDeviceUpdatable
        /// accepts it and its driver implements IFileBasedMediaDriver. The driver's IsOnline value
        /// decides which list the device goes in.
        /// </summary>
        private void m_chooseDevicesPage_BeforeDisplay(object sender, EventArgs e)
        {
            m_deviceList.Items.Clear();
            m_offlineDeviceList.Items.Clear();

            ArrayList devices = C4System.Instance.ItemManager.GetAllDevices();

            foreach (Device device in devices)
            {
                if (IsDeviceUpdatable(device))
                {
                    IFileBasedMediaDriver fileDriver = device.Driver as IFileBasedMediaDriver;

                    if (fileDriver != null)
                    {
                        ListViewItem item = new ListViewItem(new string[] { device.Name });
                        // The Device is stored in Tag so that later handlers need no lookup by
                        // name.
                        item.Tag = device;

                        if (fileDriver.IsOnline)
                        {
                            m_deviceList.Items.Add(item);
                        }
                        else
                        {
                            m_offlineDeviceList.Items.Add(item);
                        }
                    }
                }
            }

            // With nothing to tag, the wizard goes straight to the database step, or to the finish
            // page in tag-only mode.
            if (sender != null && m_deviceList.Items.Count == 0 && m_offlineDeviceList.Items.Count == 0)
            {
                MessageBox.Show(this, "No media storage devices were found. No tagging is required.", "No tagging required",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                m_wizard.SelectedPage = m_tagOnly ? m_finishPage : m_startDbConversionPage;
            }
        }

        /// <summary>
        /// Compares the config file name against a fixed set of seven names. The == comparison is
        /// ordinal and case-sensitive, so a name that differs only in case is rejected.
        /// </summary>
        private bool IsDeviceUpdatable(Device device)
        {
            if
            (device.ConfigDataFile == "quasario_hc500.c4i" ||
            device.ConfigDataFile == "media_controller" ||
            device.ConfigDataFile == "quasario_hc1000.c4i" ||
            device.ConfigDataFile == "quasario_hc1000_v2.c4i" ||
            device.ConfigDataFile == "quaririx.c4i" ||
            device.ConfigDataFile == "quasario_network_mediastorage.c4i" ||
            device.ConfigDataFile == "quasario_usb_mediastorage.c4i")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true when the device looks read-only. Only the first song of the first album is
        /// probed, because the outer loop ends with an unconditional break and the inner loop
        /// breaks on both success and failure. A device with no albums, or whose first album has no
        /// songs, returns false. The probe makes a folder beside the song, writes a ten-byte file,
        /// then deletes both.
        /// </summary>
        private bool CheckDeviceForReadOnly(Device device)
        {
            bool returnVal = false;
            /*
             * A hack is used to determine read-only status.
             * It involves making a test folder and attempts to make a file
             * in that folder. If that doesn't work, we consider
             * the device to be read-only.
             */
            ArrayList albumList = C4System.Instance.MediaManager.GetAlbumMediaByDevice(device.ID);

            foreach (AlbumInfo album in albumList)
            {
                foreach (SongInfo song in album.Songs)
                {
                    string location = "";
                    // Set before the probe so that any exception in the try block leaves the
                    // result at read-only.
                    returnVal = true;

                    try
                    {
                        // We are ASSUMING that the song structure is flat.
                        location = C4System.Instance.MediaManager.GetAbsoluteAudioPath(device, song.Location);
                        // If the normalized path has no backslash, LastIndexOf below returns -1
                        // and Substring throws, which the catch reports as read-only.
                        location = C4System.Instance.MediaManager.GetNormalizeAudioPath(location);

                        // Lop off the filename. Yes, it's a file's location.
                        location = location.Substring(0, location.LastIndexOf(@"\"));

                        // Add our test directory.             
                        string testPath = Path.Combine(location, "C4TestFolder");
                        // CreateDirectory does not fail when the folder already exists, so a
                        // leftover test folder does not break the probe.
                        Directory.CreateDirectory(testPath);
                        string testFile = Path.Combine(testPath, "test.tmp");

                        // Not sure if we'll ever actually have to do this, but erring
                        // on the side of caution.
                        if (File.Exists(testFile) == false)
                        {
                            // The file is created only when absent. Either way, the delete below
                            // must succeed for the device to count as writable.
                            using (FileStream stream = File.Create(testFile))
                            {
                                for (byte i = 0; i < 10; i++)
                                {
                                    stream.WriteByte(i);
                                }
                            }
                        }

                        // Delete the file and folder (so HC1000's moof up and
                        // reload their music).
                        File.Delete(testFile);
                        // A failure to remove the folder is ignored, so it does not turn the
                        // result into read-only.
                        try
                        {
                            Directory.Delete(testPath);
                        }
                        catch (Exception) //Another race condition with file not found hit
                        {
                        }
                        returnVal = false;
                        break;
                    }
                    catch (Exception)
                    {
                        // Access denied.
                        break;
                    }
                }
                // Ends the album loop after the first album, whatever happened inside it.
                break;
            }

            return returnVal;
        }

        /// <summary>
        /// Probes the device whenever an online device is checked, showing a wait cursor because
        /// the probe touches the device's file system. A read-only device is unchecked again. That
        /// raises ItemChecked a second time with Checked false, and that second call does nothing.
        /// </summary>
        private void OnDeviceListItemChecked(object sender, ItemCheckedEventArgs e)
        {
            Device device = e.Item.Tag as Device;
            if (device != null)
            {
                if (e.Item.Checked == true)
                {
                    Cursor cursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    bool result = CheckDeviceForReadOnly(device);
                    Cursor.Current = cursor;

                    if (result == true)
                    {
                        // USB storage gets a message about its file-system format. Other devices
                        // are told to share themselves as read-write.
                        if (device.ConfigDataFile == "quasario_usb_mediastorage.c4i")
                        {
                            MessageBox.Show(this, "The selected device appears to be read-only and cannot be " +
                                "tagged.  This could be due to a NTFS or HFS formatted USB device or errors with the device.",
                                "Read-Only File Access Detected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            MessageBox.Show(this, "The selected device appears to be read-only and cannot be " +
                                "tagged.  Please make sure this device is shared as read-write before " +
                                "proceeding.", "Read-Only File Access Detected", MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                        }

                        e.Item.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Collects Devices from the checked items and starts the worker. Next is disabled first so
        /// the page cannot be passed until the completion handler enables it. RunWorkerAsync throws
        /// while the worker is busy, which is why the busy check comes before it.
        /// </summary>
        private void m_updatingTagsPage_BeforeDisplay(object sender, EventArgs e)
        {
            m_updatingTagsPage.AllowMoveNext = false;
            m_updatingProgessBar.Value = 0;
            m_updatingLabel.Text = "";

            List<Device> devices = new List<Device>();

            foreach (ListViewItem item in m_deviceList.CheckedItems)
            {
                Device device = item.Tag as Device;

                if (device != null)
                {
                    devices.Add(device);
                }
            }

            // If the previous tagging run is still stopping, the worker is busy, so the user is
            // returned to the chooser to try again.
            if (m_updatingWorker.IsBusy)
            {
                MessageBox.Show(this, "The previous tagging process is still stopping. Please try again in a moment.",
                    "Please wait", MessageBoxButtons.OK, MessageBoxIcon.Information);
                m_wizard.SelectedPage = m_chooseDevicesPage;
                return;
            }
            // The list is built on the UI thread and handed over whole, and the worker only reads
            // it.
            m_updatingWorker.RunWorkerAsync(devices);
        }

        /// <summary>
        /// Yes requests cancellation and the move back goes ahead. No cancels the move. When the
        /// chooser is left again, the updating page's busy check catches a run that is still
        /// stopping.
        /// </summary>
        private void m_updatingTagsPage_BeforeMoveBack(object sender, CancelEventArgs e)
        {
            if (MessageBox.Show(this, "Stopping now will leave the tagging process only " +
                "partially complete. Are you sure?", "Are you sure?",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                m_updatingWorker.CancelAsync();
            }
            else
            {
                e.Cancel = true;
            }
        }

        #region Tag thread

        /// <summary>
        /// An error sends the user back to the tagging intro page to start again, and a cancel only
        /// warns. Success enables Next. An exception left uncaught in DoWork arrives here as
        /// e.Error.
        /// </summary>
        private void OnUpdatingTagsCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                // Make them do it again.
                m_wizard.SelectedPage = m_updateTagsPage;
            }
            else if (e.Cancelled == true)
            {
                MessageBox.Show("The tagging process was cancelled. Some files have been tagged, but to complete " +
                    "the process you will need to run the wizard again.", "Tagging Cancelled", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
            else
            {
                m_updatingTagsPage.AllowMoveNext = true;
            }
        }

        /// <summary>
        /// Percent 0 means the total is not yet known, so the bar animates as a marquee. Any other
        /// value switches to a continuous bar. UserState carries the status text, and a non-string
        /// value clears the label.
        /// </summary>
        private void OnUpdatingTagsProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 0)
                m_updatingProgessBar.Style = ProgressBarStyle.Marquee;
            else
            {
                m_updatingProgessBar.Style = ProgressBarStyle.Continuous;
                m_updatingProgessBar.Value = e.ProgressPercentage;
            }
            m_updatingLabel.Text = e.UserState as string;
        }

        /// <summary>
        /// Works in two passes over the devices. The first pass loads each device's albums and
        /// counts songs so there is a total for the percentage. The second pass writes tags song by
        /// song. A failure on one song is logged and tagging goes on, and only the final message
        /// says errors occurred. Cancellation is checked before each device in the first pass and
        /// before each song in the second, with e.Cancel set so the completion handler sees
        /// Cancelled.
        /// </summary>
        private void OnDoUpdatingTagsWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            List<Device> devices = e.Argument as List<Device>;
            bool encounteredErrors = false;

            if (worker.CancellationPending == true)
            {
                e.Cancel = true;
                return;    
            }

            // Holds the album lists from the first pass, so the second pass walks the same lists
            // in the same order without querying again.
            Dictionary<Device, ArrayList> infoList = new Dictionary<Device, ArrayList>();

            int totalSongs = 0;

            
            // Go through all the selected devices
            foreach (Device device in devices)
            {
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    return;
                }

                // Get all the media
                worker.ReportProgress(0, string.Format("Getting media info for {0}...", device.Name));
                // Progress 0 while loading keeps the bar in marquee mode.
                infoList[device] = C4System.Instance.MediaManager.GetAlbumMediaByDevice(device.ID);

                foreach (AlbumInfo album in infoList[device])
                {
                    foreach (SongInfo song in album.Songs)
                    {
                        totalSongs++;
                    }
                }
            }

            int currentSong = 0;

            // Go through all the selected devices
            foreach (Device device in devices)
            {

                // We need to go through each song in order
                foreach (AlbumInfo album in infoList[device])
                {
                    foreach (SongInfo song in album.Songs)
                    {
                        string filepath = "";

                        try
                        {
                            if (worker.CancellationPending == true)
                            {
                                e.Cancel = true;
                                return;
                            }

                            try
                            {
                                // If Location decodes as Base64, the SongInfo is overwritten with
                                // the UTF-8 text. A string that is not valid Base64 throws and is
                                // kept as it is.
                                byte[] bytes = Convert.FromBase64String(song.Location);
                                Encoding encoder = Encoding.GetEncoding("utf-8");
                                string url = encoder.GetString(bytes, 0, bytes.Length);
                                song.Location = url;
                            }
                            catch (Exception)
                            {
                                /* song.Location is _UNLIKELY_ but POSSIBLY in base64, 
                                   this try-block converts base64 encoding to UTF-8 encoding,
                                   if there is an error, just continue with the original UTF-8 value */
                            }

                            // The pre-increment counts the current song before dividing, and
                            // totalSongs is at least 1 inside this loop. With 8 songs, song 3
                            // gives 3/8*100 = 37.5, truncated to 37. With 300 songs, song 1 gives
                            // 0.33, truncated to 0, which the handler shows as marquee. The last
                            // song gives 100.
                            int percentComplete = (int)(((float)++currentSong / totalSongs) * 100);

                            worker.ReportProgress(percentComplete, 
                                String.Format("Updating file {0} ({1} of {2})", song.Location, currentSong, totalSongs));

                            // If building the path throws, filepath is still empty when the catch
                            // logs it.
                            filepath = C4System.Instance.MediaManager.GetAbsoluteAudioPath(device, song.Location);
                            filepath = C4System.Instance.MediaManager.GetNormalizeAudioPath(filepath);

                            // HACK: Force ID3V2.3 to avoid awful double-quoting bug in TagLib for CALDAREX values (#42025)
                            //
                            TagLib.Id3v2.Tag.DefaultVersion = 3;
                            // These TagLib settings are static, so they apply to every file saved
                            // in this process from here on, not only to this one.
                            TagLib.Id3v2.Tag.ForceDefaultVersion = true;
                            TagLib.Id3v2.Tag.UseNumericGenres = false;

                            // TagLibSharp. 
                            TagLib.File tagFile = TagLib.File.Create(filepath);

                            // we have MP3 and they are already tagged. Only until now we find out that they are tagged with IDv2_4, this is not good.
                            // we need to re-tag them with v2_3
                            if ((tagFile.TagTypes & TagLib.TagTypes.Id3v2) == TagLib.TagTypes.Id3v2)
                            {
                                // For a file that already has an ID3v2 tag, the same static
                                // settings are set again, and the tag object itself is left
                                // unchanged here.
                                TagLib.Id3v2.Tag tag = tagFile.GetTag(TagLib.TagTypes.Id3v2) as TagLib.Id3v2.Tag;
                                if (tag != null)
                                {
                                    TagLib.Id3v2.Tag.DefaultVersion = 3;
                                    TagLib.Id3v2.Tag.ForceDefaultVersion = true;
                                }
                            }

                            // The track comes from the leading digits of the database value, so
                            // "7/12" writes 7.
                            tagFile.Tag.Track = GetTrack(song.Track);
                            tagFile.Tag.Title = song.Name;
                            tagFile.Tag.Album = song.AlbumTitle;
                            // The one artist value fills both performers and album artists, and
                            // the genre becomes a one-element list.
                            tagFile.Tag.Performers = new string[] { song.Artist };
                            tagFile.Tag.AlbumArtists = new string[] { song.Artist };
                            tagFile.Tag.Genres = new string[] { song.Genre };
                            // Save writes the file in place. A locked or read-only file throws
                            // here and is logged by the catch.
                            tagFile.Save();
                        }
                        catch (Exception e1)
                        {
                            encounteredErrors = true;
                            log.Error(string.Format("Error with song {0}", filepath), e1);
                        }
                    }
                }
            }

            // Progress 100 fills the bar. The count shown is every song found, including songs
            // that failed.
            if (encounteredErrors == true)
            {
                worker.ReportProgress(100, String.Format("Tagging complete. ({0} songs)\r\n" +
                    "There were errors while performing tagging.\r\n" +
                    "See the Composer log for details.", totalSongs));
            }
            else
            {                    
                worker.ReportProgress(100, String.Format("Tagging complete. ({0} songs)", totalSongs));
            }
        }

        /// <summary>
        /// Parses the digits at the start of text: "12/15" gives 12, "A3" gives 0 because the loop
        /// stops at once, and an empty string gives 0. TryParse sets track to 0 on failure, so a
        /// digit run too large for uint, such as "99999999999", also gives 0. A null text throws at
        /// text.Length, and in the tagging loop that lands in the per-song catch.
        /// </summary>
        private uint GetTrack(string text)
        {
            // get the leading numeric part
            uint track = 0;

            System.Text.StringBuilder numericText = new System.Text.StringBuilder();
            
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] < '0' || text[i] > '9')
                {
                    break;
                }
                numericText.Append(text[i]);
            }

            uint.TryParse(numericText.ToString(), out track);
            return track;
        }

        #endregion

        #region Conversion thread

        /// <summary>
        /// Before starting, checks that the database file and the images folder can be reached on
        /// the controller's shares. If either is missing, or a cancelled run is still stopping, the
        /// user goes back to the start page. Otherwise the worker starts, and Next stays disabled
        /// until it succeeds.
        /// </summary>
        private void m_mediaDbConversionPage_BeforeDisplay(object sender, EventArgs e)
        {
            m_mediaDbConversionPage.AllowMoveNext = false;
            m_convertingDbProgressBar.Value = 0;
            m_convertingDbLabel.Text = "";

            // The UNC paths are built from the controller's IP address, giving \\{ip}\db\mm.db and
            // \\{ip}\media\images.
            FileInfo mediaFile = new FileInfo(string.Format(@"\\{0}\db\mm.db", C4System.Instance.Controller.IPAddress));
            DirectoryInfo imageDir = new DirectoryInfo(string.Format(@"\\{0}\media\images", C4System.Instance.Controller.IPAddress));
            if (!mediaFile.Exists || !imageDir.Exists)
            {
                MessageBox.Show(this, "Unable to reach the controller's media database and/or images directory. "+
                    "Media conversion cannot continue.", "Error converting media...", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Take them back to being able to skip the wizard.
                m_wizard.SelectedPage = m_startDbConversionPage;
            }
            else if (m_convertingWorker.IsBusy)
            {
                // The previous conversion is still stopping, so the user is returned to try again.
                MessageBox.Show(this, "The previous database conversion is still stopping. Please try again in a moment.",
                    "Please wait", MessageBoxButtons.OK, MessageBoxIcon.Information);
                m_wizard.SelectedPage = m_startDbConversionPage;
            }
            else
            {
                m_convertingWorker.RunWorkerAsync(new object[] { mediaFile, imageDir});
            }
        }

        /// <summary>
        /// Skips the migration and goes to the finish page. The warning's default button is No.
        /// </summary>
        private void m_skipDbConversionButton_Click(object sender, EventArgs e)
        {
            string message = "If you skip this step, you must have already completed the database conversion\r\n" +
                "previously. Otherwise, once you've upgraded to 2.0 you will no longer have any media." +
                "\r\n\r\nAre you sure you want to skip this step?";

            if (MessageBox.Show(this, message, "Skip Media Conversion?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                m_wizard.SelectedPage = m_finishPage;
            }
        }

        /// <summary>
        /// Yes tells the converter, not the worker, to stop, and the move back goes ahead. No
        /// cancels the move.
        /// </summary>
        private void m_mediaDbConversionPage_BeforeMoveBack(object sender, CancelEventArgs e)
        {
            if (MessageBox.Show(this, "Stopping now will leave the database conversion process only " +
                "partially complete and could result in a loss of data. Are you sure?", "Are you sure?",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                m_dbConverter.CancelUpdate();
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// An error returns to the start page so the migration can be redone, and a cancel only
        /// warns. On success, the static error flag is checked and its message shown. Then the
        /// first loaded agent implementing IScreenSaverAgent gets CheckRes(false). Next is enabled
        /// even when the flag was set.
        /// </summary>
        private void OnMediaConversionCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Allow redo.
                m_wizard.SelectedPage = m_startDbConversionPage;
            }
            else if (e.Cancelled == true)
            {
                MessageBox.Show("The database conversion was cancelled. You may need to load the backup saved " +
                    "at the beginning of this wizard to return to a working media database.",
                    "Conversion Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (UpdateErrors.errorHappened)
                {
                    MessageBox.Show(this, "An unexpected error happened in the processing of your media database.\n" +
                        "Please send the before and after conversion projects for analysis\n\n" + UpdateErrors.msg, 
                        "Error during conversion!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Force them programmers on the screensavers to recheck; they will want to!
                foreach (SystemAgent systemAgent in C4System.Instance.ItemManager.Agents)
                {
                    IScreenSaverAgent screenSaverAgent = systemAgent.Agent as IScreenSaverAgent;

                    if (screenSaverAgent != null && systemAgent.Loaded)
                    {
                        screenSaverAgent.CheckRes(false);
                        // Stops after the first match, so only one such agent is asked.
                        break;
                    }
                }
                m_mediaDbConversionPage.AllowMoveNext = true;
            }
        }

        private void OnMediaConversionProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 0)
                m_convertingDbProgressBar.Style = ProgressBarStyle.Marquee;
            else
            {
                m_convertingDbProgressBar.Style = ProgressBarStyle.Continuous;
                m_convertingDbProgressBar.Value = e.ProgressPercentage;
            }
            m_convertingDbLabel.Text = e.UserState as string;
        }

        /// <summary>
        /// Migrates a local temporary copy rather than working over the network. Any old temp file
        /// is removed, migrateToSqlite3 writes the temp database from the source, and the converter
        /// updates it. The result is then copied beside the source as mm.3.db, replacing an older
        /// one. The converter's result sets e.Cancel, and the copy runs in both cases.
        /// </summary>
        private void OnDoMediaConversionWork(object sender, DoWorkEventArgs e)
        {
            // Only the first element of the argument array is read here.
            FileInfo mediaFile = (e.Argument as object[])[0] as FileInfo;
            
            m_dbConverter.ProgressUpdated += new Updater2to3.UpdateProgressHandler(m_dbConverter_ProgressUpdated);
            
            // Attempt a local connection first. If this fails, we won't have wasted time
            // moving the file to the network.
            string tempDbFile = Path.Combine(Path.GetTempPath(), "mm.3.db");
            // Removing the old file means no earlier run's output is present when the migration
            // writes the temp database.
            if (File.Exists(tempDbFile))
            {
                File.Delete(tempDbFile);
            }

            Quasario.Client.ProjectFiles.migrateToSqlite3(mediaFile.FullName, tempDbFile);
            e.Cancel = !m_dbConverter.update(tempDbFile);
            
            // Copy the database back.
            File.Copy(tempDbFile, Path.Combine(mediaFile.DirectoryName, "mm.3.db"), true);
            
            // Removing with a new delegate instance works because delegate equality compares
            // target and method. Without this line, each run would add another subscription and
            // report every update one extra time.
            m_dbConverter.ProgressUpdated -= new Updater2to3.UpdateProgressHandler(m_dbConverter_ProgressUpdated);
            
        }

        /// <summary>
        /// Forwards converter progress to the worker. The worker raises ProgressChanged through its
        /// captured context, where the bar and label are updated.
        /// </summary>
        private void m_dbConverter_ProgressUpdated(int percentComplete, string status)
        {
            m_convertingWorker.ReportProgress(percentComplete, status);
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal. On the finalizer path,
            // managed objects are left alone.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectConversionWizard));
            this.m_wizard = new Divelements.WizardFramework.Wizard();
            this.m_introPage = new Divelements.WizardFramework.IntroductionPage();
            this.m_updateTagsPage = new Divelements.WizardFramework.WizardPage();
            this.m_skipButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.m_chooseDevicesPage = new Divelements.WizardFramework.WizardPage();
            this.m_offlineDeviceList = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.m_deviceList = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.m_updatingTagsPage = new Divelements.WizardFramework.WizardPage();
            this.m_updatingLabel = new System.Windows.Forms.Label();
            this.m_updatingProgessBar = new System.Windows.Forms.ProgressBar();
            this.m_startDbConversionPage = new Divelements.WizardFramework.WizardPage();
            this.m_skipDbConversionButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.m_mediaDbConversionPage = new Divelements.WizardFramework.WizardPage();
            this.m_convertingDbLabel = new System.Windows.Forms.Label();
            this.m_convertingDbProgressBar = new System.Windows.Forms.ProgressBar();
            this.m_finishPage = new Divelements.WizardFramework.FinishPage();
            this.m_wizard.SuspendLayout();
            this.m_updateTagsPage.SuspendLayout();
            this.m_chooseDevicesPage.SuspendLayout();
            this.m_updatingTagsPage.SuspendLayout();
            this.m_startDbConversionPage.SuspendLayout();
            this.m_mediaDbConversionPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_wizard
            // 
            this.m_wizard.Controls.Add(this.m_introPage);
            this.m_wizard.Controls.Add(this.m_updateTagsPage);
            this.m_wizard.Controls.Add(this.m_finishPage);
            this.m_wizard.Controls.Add(this.m_chooseDevicesPage);
            this.m_wizard.Controls.Add(this.m_updatingTagsPage);
            this.m_wizard.Controls.Add(this.m_startDbConversionPage);
            this.m_wizard.Controls.Add(this.m_mediaDbConversionPage);
            this.m_wizard.Location = new System.Drawing.Point(0, 0);
            this.m_wizard.Name = "m_wizard";
            this.m_wizard.OwnerForm = this;
            this.m_wizard.Size = new System.Drawing.Size(527, 397);
            this.m_wizard.TabIndex = 0;
            // 
            // m_introPage
            // 
            this.m_introPage.IntroductionText = resources.GetString("m_introPage.IntroductionText");
            this.m_introPage.Location = new System.Drawing.Point(38, 92);
            this.m_introPage.Name = "m_introPage";
            this.m_introPage.NextPage = this.m_updateTagsPage;
            this.m_introPage.Size = new System.Drawing.Size(467, 235);
            this.m_introPage.TabIndex = 1004;
            this.m_introPage.Text = "Welcome to the Project Conversion Wizard";
            // 
            // m_updateTagsPage
            // 
            this.m_updateTagsPage.Controls.Add(this.m_skipButton);
            this.m_updateTagsPage.Controls.Add(this.label1);
            this.m_updateTagsPage.Description = "Update your media tags with information from the media database.";
            this.m_updateTagsPage.Location = new System.Drawing.Point(38, 92);
            this.m_updateTagsPage.Name = "m_updateTagsPage";
            this.m_updateTagsPage.NextPage = this.m_chooseDevicesPage;
            this.m_updateTagsPage.PreviousPage = this.m_introPage;
            this.m_updateTagsPage.Size = new System.Drawing.Size(467, 235);
            this.m_updateTagsPage.TabIndex = 1005;
            this.m_updateTagsPage.Text = "Update Media Tags";
            // 
            // m_skipButton
            // 
            this.m_skipButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_skipButton.Location = new System.Drawing.Point(382, 198);
            this.m_skipButton.Name = "m_skipButton";
            this.m_skipButton.Size = new System.Drawing.Size(75, 23);
            this.m_skipButton.TabIndex = 1;
            this.m_skipButton.Text = "&Skip >";
            this.m_skipButton.UseVisualStyleBackColor = true;
            this.m_skipButton.Click += new System.EventHandler(this.m_skipButton_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(11, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(446, 184);
            this.label1.TabIndex = 0;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // m_chooseDevicesPage
            // 
            this.m_chooseDevicesPage.Controls.Add(this.m_offlineDeviceList);
            this.m_chooseDevicesPage.Controls.Add(this.m_deviceList);
            this.m_chooseDevicesPage.Description = "Choose the devices you want to update media tags on.";
            this.m_chooseDevicesPage.Location = new System.Drawing.Point(38, 92);
            this.m_chooseDevicesPage.Name = "m_chooseDevicesPage";
            this.m_chooseDevicesPage.NextPage = this.m_updatingTagsPage;
            this.m_chooseDevicesPage.PreviousPage = this.m_updateTagsPage;
            this.m_chooseDevicesPage.Size = new System.Drawing.Size(467, 235);
            this.m_chooseDevicesPage.TabIndex = 1007;
            this.m_chooseDevicesPage.Text = "Choose Media Devices";
            this.m_chooseDevicesPage.BeforeDisplay += new System.EventHandler(this.m_chooseDevicesPage_BeforeDisplay);
            // 
            // m_offlineDeviceList
            // 
            this.m_offlineDeviceList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_offlineDeviceList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4});
            this.m_offlineDeviceList.Location = new System.Drawing.Point(11, 151);
            this.m_offlineDeviceList.Name = "m_offlineDeviceList";
            this.m_offlineDeviceList.Size = new System.Drawing.Size(446, 72);
            this.m_offlineDeviceList.TabIndex = 3;
            this.m_offlineDeviceList.UseCompatibleStateImageBehavior = false;
            this.m_offlineDeviceList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Offline Devices";
            this.columnHeader4.Width = 439;
            // 
            // m_deviceList
            // 
            this.m_deviceList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_deviceList.CheckBoxes = true;
            this.m_deviceList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
            this.m_deviceList.Location = new System.Drawing.Point(11, 12);
            this.m_deviceList.Name = "m_deviceList";
            this.m_deviceList.Size = new System.Drawing.Size(446, 133);
            this.m_deviceList.TabIndex = 2;
            this.m_deviceList.UseCompatibleStateImageBehavior = false;
            this.m_deviceList.View = System.Windows.Forms.View.Details;
            this.m_deviceList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.OnDeviceListItemChecked);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Available Devices";
            this.columnHeader3.Width = 440;
            // 
            // m_updatingTagsPage
            // 
            this.m_updatingTagsPage.Controls.Add(this.m_updatingLabel);
            this.m_updatingTagsPage.Controls.Add(this.m_updatingProgessBar);
            this.m_updatingTagsPage.Description = "Your media files are being updated with information from the media database.";
            this.m_updatingTagsPage.Location = new System.Drawing.Point(38, 92);
            this.m_updatingTagsPage.Name = "m_updatingTagsPage";
            this.m_updatingTagsPage.NextPage = this.m_startDbConversionPage;
            this.m_updatingTagsPage.PreviousPage = this.m_chooseDevicesPage;
            this.m_updatingTagsPage.Size = new System.Drawing.Size(384, 165);
            this.m_updatingTagsPage.TabIndex = 1008;
            this.m_updatingTagsPage.Text = "Updating Media Tags";
            this.m_updatingTagsPage.BeforeMoveBack += new Divelements.WizardFramework.WizardPageEventHandler(this.m_updatingTagsPage_BeforeMoveBack);
            this.m_updatingTagsPage.BeforeDisplay += new System.EventHandler(this.m_updatingTagsPage_BeforeDisplay);
            // 
            // m_updatingLabel
            // 
            this.m_updatingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_updatingLabel.Location = new System.Drawing.Point(70, 83);
            this.m_updatingLabel.Name = "m_updatingLabel";
            this.m_updatingLabel.Size = new System.Drawing.Size(240, 17);
            this.m_updatingLabel.TabIndex = 5;
            // 
            // m_updatingProgessBar
            // 
            this.m_updatingProgessBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_updatingProgessBar.Location = new System.Drawing.Point(70, 61);
            this.m_updatingProgessBar.MarqueeAnimationSpeed = 50;
            this.m_updatingProgessBar.Name = "m_updatingProgessBar";
            this.m_updatingProgessBar.Size = new System.Drawing.Size(240, 19);
            this.m_updatingProgessBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.m_updatingProgessBar.TabIndex = 4;
            // 
            // m_startDbConversionPage
            // 
            this.m_startDbConversionPage.AllowMovePrevious = false;
            this.m_startDbConversionPage.Controls.Add(this.m_skipDbConversionButton);
            this.m_startDbConversionPage.Controls.Add(this.label2);
            this.m_startDbConversionPage.Description = "Your media database will now be migrated to the new format.";
            this.m_startDbConversionPage.Location = new System.Drawing.Point(38, 92);
            this.m_startDbConversionPage.Name = "m_startDbConversionPage";
            this.m_startDbConversionPage.NextPage = this.m_mediaDbConversionPage;
            this.m_startDbConversionPage.PreviousPage = this.m_updatingTagsPage;
            this.m_startDbConversionPage.Size = new System.Drawing.Size(384, 165);
            this.m_startDbConversionPage.TabIndex = 1009;
            this.m_startDbConversionPage.Text = "Media Database Conversion";
            // 
            // m_skipDbConversionButton
            // 
            this.m_skipDbConversionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_skipDbConversionButton.Location = new System.Drawing.Point(295, 124);
            this.m_skipDbConversionButton.Name = "m_skipDbConversionButton";
            this.m_skipDbConversionButton.Size = new System.Drawing.Size(75, 23);
            this.m_skipDbConversionButton.TabIndex = 2;
            this.m_skipDbConversionButton.Text = "&Skip >";
            this.m_skipDbConversionButton.UseVisualStyleBackColor = true;
            this.m_skipDbConversionButton.Click += new System.EventHandler(this.m_skipDbConversionButton_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(11, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(359, 75);
            this.label2.TabIndex = 1;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // m_mediaDbConversionPage
            // 
            this.m_mediaDbConversionPage.Controls.Add(this.m_convertingDbLabel);
            this.m_mediaDbConversionPage.Controls.Add(this.m_convertingDbProgressBar);
            this.m_mediaDbConversionPage.Description = "Please wait while the media database is converted to the new format.";
            this.m_mediaDbConversionPage.Location = new System.Drawing.Point(38, 92);
            this.m_mediaDbConversionPage.Name = "m_mediaDbConversionPage";
            this.m_mediaDbConversionPage.NextPage = this.m_finishPage;
            this.m_mediaDbConversionPage.PreviousPage = this.m_startDbConversionPage;
            this.m_mediaDbConversionPage.Size = new System.Drawing.Size(384, 165);
            this.m_mediaDbConversionPage.TabIndex = 1010;
            this.m_mediaDbConversionPage.Text = "Media Database Conversion Progress";
            this.m_mediaDbConversionPage.BeforeMoveBack += new Divelements.WizardFramework.WizardPageEventHandler(this.m_mediaDbConversionPage_BeforeMoveBack);
            this.m_mediaDbConversionPage.BeforeDisplay += new System.EventHandler(this.m_mediaDbConversionPage_BeforeDisplay);
            // 
            // m_convertingDbLabel
            // 
            this.m_convertingDbLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_convertingDbLabel.Location = new System.Drawing.Point(70, 83);
            this.m_convertingDbLabel.Name = "m_convertingDbLabel";
            this.m_convertingDbLabel.Size = new System.Drawing.Size(240, 17);
            this.m_convertingDbLabel.TabIndex = 7;
            // 
            // m_convertingDbProgressBar
            // 
            this.m_convertingDbProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_convertingDbProgressBar.Location = new System.Drawing.Point(70, 61);
            this.m_convertingDbProgressBar.MarqueeAnimationSpeed = 50;
            this.m_convertingDbProgressBar.Name = "m_convertingDbProgressBar";
            this.m_convertingDbProgressBar.Size = new System.Drawing.Size(240, 19);
            this.m_convertingDbProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.m_convertingDbProgressBar.TabIndex = 6;
            // 
            // m_finishPage
            // 
            this.m_finishPage.AllowMovePrevious = false;
            this.m_finishPage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_finishPage.FinishText = "Your project has been successfully converted. Any conversion warnings or errors " +
                "that occurred during the conversion process can be viewed again in the Composer." +
                "log.";
            this.m_finishPage.Location = new System.Drawing.Point(38, 92);
            this.m_finishPage.Name = "m_finishPage";
            this.m_finishPage.PreviousPage = this.m_mediaDbConversionPage;
            this.m_finishPage.Size = new System.Drawing.Size(384, 165);
            this.m_finishPage.TabIndex = 1006;
            this.m_finishPage.Text = "Completing the Project Conversion Wizard";
            // 
            // ProjectConversionWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(527, 397);
            this.Controls.Add(this.m_wizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ProjectConversionWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Project Conversion Wizard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProjectConversionWizard_FormClosing);
            this.m_wizard.ResumeLayout(false);
            this.m_updateTagsPage.ResumeLayout(false);
            this.m_chooseDevicesPage.ResumeLayout(false);
            this.m_updatingTagsPage.ResumeLayout(false);
            this.m_startDbConversionPage.ResumeLayout(false);
            this.m_mediaDbConversionPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
