/*
 * Edits the media digital-scan schedule and shows how much storage media images and all data use.
 * On load and each time the control becomes visible, PopulateSchedule copies the MediaManager's
 * current schedule into the radio buttons, day checkboxes, time picker, device list and extension
 * list. Every edit handler then sets NeedsSave, which enables Apply, and m_applyButton_Click
 * builds a fresh MediaDigitalScanSchedule from the controls and hands it back. Scan Now starts an
 * immediate scan from the same controls without saving them. Hiding the control offers to apply
 * pending edits, and a 30-second timer, alive while the used-of-total bar is visible, refreshes
 * the two storage bars from the controller.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Quasario.Designer.Media
{
    /// <summary>
    /// Lifecycle order matters: the constructor fills storage figures and defaults, then Load and
    /// each VisibleChanged to visible reload the saved schedule over those defaults.
    /// </summary>
    public class ScanOptionsControl : UserControl
    {
        #region Members

        /// <summary>
        /// Backing field for NeedsSave; read it through the property so the Apply button stays in
        /// step with it.
        /// </summary>
        bool m_needsSave;
        /// <summary>
        /// Filled by reference from GetMediaImageFileInfo; this and the next two are byte counts,
        /// divided by 1024*1024 before display.
        /// </summary>
        ulong m_freeSpace;
        ulong m_totalSpace;
        ulong m_usedByImages;
        /// <summary>
        /// Unlike the byte fields, this value is used directly as a megabyte figure for the
        /// recommended image limit.
        /// </summary>
        uint m_maxRecommendedSpace;
        /// <summary>
        /// Null until the used-of-total progress bar first becomes visible, and set back to null
        /// when it is hidden or the control is disposed.
        /// </summary>
        Timer m_fileSpaceTimer;

        #endregion

        #region Constructor

        public ScanOptionsControl()
        {
            InitializeComponent();

            // force 24 hour time if no PM designator is specified in culture data
            if ( string.IsNullOrEmpty( CultureInfo.CurrentCulture.DateTimeFormat.PMDesignator ) )
            {
                // The designer default "hh:mm tt" shows an AM/PM marker; this switches to a
                // 24-hour pattern when the culture has none to show.
                m_time.CustomFormat = "HH:mm";
            }

            // Lookup can only be turned on when the MediaManager allows it; PopulateSchedule later
            // overwrites Checked from the saved schedule but leaves Enabled as set here.
            m_useMediaLookupCheckBox.Enabled =
                m_useMediaLookupCheckBox.Checked = C4System.Instance.MediaManager.AllowMediaLookup;
            
            // Index 0 is "Days" and index 1 is "Weeks" in the designer's item list.
            m_everyComboBox.SelectedIndex = 0;
            // Setting this fires ScheduleCheckedChanged, which disables the frequency, day and
            // time controls and marks NeedsSave.
            m_neverRadioButton.Checked = true;

            // Update Media Images (used)/(free)/(total)
            UpdateMediaImagesFileSpaceBar();
        }

        #endregion

        #region Properties

        public bool NeedsSave
        {
            // True when the controls hold edits not yet passed to SetDigitalScanSchedule.
            get { return m_needsSave; }
            set
            {
                m_needsSave = value;
                // Apply is clickable only while there is something to save.
                m_applyButton.Enabled = value;
            }
        }

        /// <summary>
        /// Asks the controller for disk figures and, on success, fills both bars and their labels;
        /// on failure both bars are disabled and their labels read "N/A".
        /// </summary>
        private void UpdateMediaImagesFileSpaceBar()
        {
            // Update Media Images (used)/(free)/(total)
            if (C4System.Instance.Controller.GetMediaImageFileInfo(ref m_totalSpace, ref m_freeSpace, ref m_usedByImages, ref m_maxRecommendedSpace))
            {
                this.progressBarFileSpaceUsedOfTotal.Enabled = true;
                this.progressBarFileSpaceUsedOfRecommended.Enabled = true;

                // Despite its name this holds used space, total minus free, in MB; each MB figure
                // gets +1 so a small nonzero amount never shows as 0.
                int availableSpaceMB = (int)( ( m_totalSpace - m_freeSpace ) / (1024 * 1024) ) + 1;
                int imageSpaceMB = (int)( m_usedByImages / (1024 * 1024) ) + 1;
                int totalSpaceMB =   (int)( m_totalSpace / (1024 * 1024) ) + 1;

                // Guards the percentage division; with 10 GiB total and 4 GiB free, used is 6144+1
                // = 6145 MB, total 10240+1 = 10241 MB, and 6145*100/10241 gives 60.
                if ( totalSpaceMB > 0 )
                {
                    int percentAvailableSpace = availableSpaceMB * 100 / totalSpaceMB;
                    this.labelFileSpaceUsedOfTotal.Text = availableSpaceMB.ToString() + " / " + totalSpaceMB.ToString() + " MB";
                    this.labelMaxTotalSize.Text = totalSpaceMB.ToString() + " MB";
                    this.progressBarFileSpaceUsedOfTotal.Value = percentAvailableSpace;
                }

                // A zero limit skips the recommended bar and its labels, leaving their previous
                // text.
                if ( m_maxRecommendedSpace > 0 )
                {
                    // For example 300 MiB of images gives 301 MB and against a 500 MB limit
                    // 30100/500 = 60; 600 MiB gives 601*100/500 = 120, which takes the over-limit
                    // branch.
                    int percentUsedImageSpace = imageSpaceMB * 100 / (int)m_maxRecommendedSpace;
                    this.labelFileSpaceUsedOfRecommended.Text = imageSpaceMB.ToString() + " / " + m_maxRecommendedSpace.ToString() + " MB";
                    this.labelMaxImageSize.Text = m_maxRecommendedSpace.ToString() + " MB";
                    // The progress bar's default range stops at 100, so only percentages up to 100
                    // are written to it directly.
                    if ( percentUsedImageSpace <= 100 )
                    {
                        this.progressBarFileSpaceUsedOfRecommended.Value = percentUsedImageSpace;
                        this.labelFileSpaceUsedOfRecommended.ForeColor = Color.Black;
                        this.progressBarFileSpaceUsedOfRecommended.Visible = true;
                        this.labelScanSpaceError.Visible = false;
                    }
                    else
                    {
                        // Over the limit, the bar is pinned full and hidden, and the red error
                        // label is moved and sized to sit exactly in its place.
                        this.progressBarFileSpaceUsedOfRecommended.Value = 100;
                        this.labelScanSpaceError.Size = this.progressBarFileSpaceUsedOfRecommended.Size;
                        this.labelScanSpaceError.Text = "";
                        this.labelScanSpaceError.Location = this.progressBarFileSpaceUsedOfRecommended.Location;
                        this.progressBarFileSpaceUsedOfRecommended.Visible = false;
                        this.labelScanSpaceError.Visible = true;
                        this.labelFileSpaceUsedOfRecommended.ForeColor = Color.Red;
                    }
                }
            }
            else
            {
                this.progressBarFileSpaceUsedOfTotal.Enabled = false;
                this.labelFileSpaceUsedOfRecommended.Text = "N/A";
                this.progressBarFileSpaceUsedOfRecommended.Enabled = false;
                this.labelFileSpaceUsedOfTotal.Text = "N/A";
                this.labelScanSpaceError.Visible = false;
            }
        }
        #endregion

        #region UI - Event Handlers (UserControl)

        /// <summary>
        /// Loads the saved schedule once the control is first loaded; VisibleChanged does the same
        /// on each later show.
        /// </summary>
        private void ScanOptionsControl_Load( object sender, EventArgs e )
        {
            PopulateSchedule();
        }

        /// <summary>
        /// Setting each control below fires its change handler, which sets NeedsSave; the final
        /// block resets it so a fresh load does not count as an edit.
        /// </summary>
        private void PopulateSchedule()
        {
            MediaDigitalScanSchedule schedule = C4System.Instance.MediaManager.GetDigitalScanSchedule();
            if ( schedule.Mode == MediaDigitalScanSchedule.ScheduleMode.Hourly )
            {
                m_everyRadioButton.Checked = true;
            }
            else if ( schedule.Mode == MediaDigitalScanSchedule.ScheduleMode.Daily )
            {
                m_daysRadioButton.Checked = true;
            }
            else
            {
                m_neverRadioButton.Checked = true;
            }

            // Frequency is stored in days; a multiple of 7 above 1 is shown as weeks, so 14 shows
            // as 2 Weeks and 21 as 3 Weeks, while 7 shows as 1 Week.
            int frequency = schedule.Frequency;
            m_everyComboBox.SelectedIndex = 0;
            bool needsApplied = false;

            // The up-down range is 1 to 10, so a stored value such as 0, 12 or 140 (20 weeks)
            // makes the Value setter throw ArgumentOutOfRangeException.
            try
            {
                if ( ( schedule.Frequency > 1 ) && ( ( schedule.Frequency % 7 ) == 0 ) )
                {
                    frequency = frequency / 7;
                    m_everyComboBox.SelectedIndex = 1;
                    this.m_everyUpDown.Value = frequency;
                }
                else 
                {
                    this.m_everyUpDown.Value = schedule.Frequency;
                }
            }
            catch ( ArgumentOutOfRangeException )
            {
                MessageBox.Show( string.Format( 
                    "Scan frequency value of {0} is not valid. Scan frequency should be between {1} and {2}. Scan frequency will be reset to the default value.", 
                    frequency, m_everyUpDown.Minimum, m_everyUpDown.Maximum ) );
                // The out-of-range value is replaced by the up-down Maximum, and needsApplied
                // forces that corrected value to be saved at the end.
                m_everyUpDown.Value = m_everyUpDown.Maximum;
                needsApplied = true;
            }

            m_sundayCheckBox.Checked = ( schedule.DaysOfWeek & MediaDigitalScanSchedule.Days.Sunday ) == MediaDigitalScanSchedule.Days.Sunday;
            m_mondayCheckBox.Checked = ( schedule.DaysOfWeek & MediaDigitalScanSchedule.Days.Monday ) == MediaDigitalScanSchedule.Days.Monday;
            m_tuesdayCheckBox.Checked = ( schedule.DaysOfWeek & MediaDigitalScanSchedule.Days.Tuesday ) == MediaDigitalScanSchedule.Days.Tuesday;
            m_wednesdayCheckBox.Checked = ( schedule.DaysOfWeek & MediaDigitalScanSchedule.Days.Wednesday ) == MediaDigitalScanSchedule.Days.Wednesday;
            m_thursdayCheckBox.Checked = ( schedule.DaysOfWeek & MediaDigitalScanSchedule.Days.Thursday ) == MediaDigitalScanSchedule.Days.Thursday;
            m_fridayCheckBox.Checked = ( schedule.DaysOfWeek & MediaDigitalScanSchedule.Days.Friday ) == MediaDigitalScanSchedule.Days.Friday;
            m_saturdayCheckBox.Checked = ( schedule.DaysOfWeek & MediaDigitalScanSchedule.Days.Saturday ) == MediaDigitalScanSchedule.Days.Saturday;

            // Only the time part of the picker is used; the fixed date just carries the stored
            // TimeOfDay, which Apply reads back through Value.TimeOfDay.
            this.m_time.Value = new DateTime( 1970, 1, 1 ).Add( schedule.TimeOfDay );

            // Lists only proxy devices that carry the LocalFiles or LocalSmartScan media flag and
            // are not hidden in media, checking those already in the schedule.
            this.m_devicesListView.Items.Clear();
            foreach ( Device d in C4System.Instance.ItemManager.GetAllDevices() )
            {
                if ( d is ProxyDevice )
                {
                    if ( ( d.MediaTypes & MediaTypes.LocalFiles ) == MediaTypes.LocalFiles ||
                         ( d.MediaTypes & MediaTypes.LocalSmartScan ) == MediaTypes.LocalSmartScan )
                    {
                        if ( ! d.HideInMedia )
                        {
                            ListViewItem item = new ListViewItem( d.Name );
                            item.Checked = schedule.DeviceIds.Contains( d.ID );
                            // The device ID is kept in Tag so DeviceIds can read it back with an
                            // int cast.
                            item.Tag = d.ID;
                            m_devicesListView.Items.Add( item );
                        }
                    }
                }
            }
            m_devicesListView.AutoResizeColumns( ColumnHeaderAutoResizeStyle.ColumnContent );

            // Each extension keeps its kind in the Extension object: false for audio, true for
            // video, which Apply and Scan Now use to split them again.
            this.m_extensionsListBox.Items.Clear();
            foreach ( string e in schedule.AudioExtensions )
            {
                m_extensionsListBox.Items.Add( new Extension( e, false ) );
            }
            foreach ( string e in schedule.VideoExtensions )
            {
                m_extensionsListBox.Items.Add( new Extension( e, true ) );
            }

            this.m_useMediaLookupCheckBox.Checked = schedule.UseMediaLookup;
            this.checkBoxReplaceSavedImageWithLookupImage.Checked = schedule.SetImageFromLookup;
            this.m_removeStaleMediaCheckBox.Checked = schedule.RemoveStaleMedia;
            this.m_syncTagsCheckBox.Checked = schedule.SyncFromTags;
            this.m_playlistsCheckBox.Checked = schedule.Playlists;
            this.m_iTunesCheckBox.Checked = schedule.iTunes;
            this.checkBoxEnableMQA.Checked = schedule.mqaEnabled;

            if ( needsApplied == false )
            {
                this.NeedsSave = false;
            }
            else
            {
                this.NeedsSave = true;
                // Saves the corrected frequency straight away through the normal Apply path, which
                // also clears NeedsSave.
                m_applyButton_Click( this, null );
            }
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            // Draws a one-pixel border in the scheme colour around the client area before the base
            // painting.
            ControlPaint.DrawBorder( e.Graphics, this.ClientRectangle, Scheme.BorderColor, ButtonBorderStyle.Solid );
            base.OnPaint( e );
        }

        #endregion

        #region UI - Properties

        /// <summary>
        /// Yields the IDs of checked device rows lazily, so each enumeration reflects the list's
        /// current check state.
        /// </summary>
        public IEnumerable<int> DeviceIds
        {
            get
            {
                foreach ( ListViewItem item in m_devicesListView.Items )
                {
                    if ( item.Checked )
                        yield return (int)item.Tag;
                }
            }
        }

        /// <summary>
        /// Yields the extension list's current items lazily; callers that need a snapshot copy it
        /// into a list.
        /// </summary>
        public IEnumerable<Extension> Extensions
        {
            get
            {
                foreach ( Extension e in m_extensionsListBox.Items )
                {
                    yield return e;
                }
            }
        }

        #endregion

        #region UI - Event Handlers (Controls)

        // Update Schedule Events
        private void ScheduleCheckedChanged( object sender, EventArgs e )
        {
            // Never disables everything; Every enables the count, unit and time but not the days;
            // the days option enables the days and time but not the count and unit.
            if ( m_neverRadioButton.Checked )
            {
                m_everyUpDown.Enabled = false;
                m_everyComboBox.Enabled = false;
                m_sundayCheckBox.Enabled = false;
                m_mondayCheckBox.Enabled = false;
                m_tuesdayCheckBox.Enabled = false;
                m_wednesdayCheckBox.Enabled = false;
                m_thursdayCheckBox.Enabled = false;
                m_fridayCheckBox.Enabled = false;
                m_saturdayCheckBox.Enabled = false;
                m_time.Enabled = false;
            }
            else if ( m_everyRadioButton.Checked )
            {
                m_everyUpDown.Enabled = true;
                m_everyComboBox.Enabled = true;
                m_sundayCheckBox.Enabled = false;
                m_mondayCheckBox.Enabled = false;
                m_tuesdayCheckBox.Enabled = false;
                m_wednesdayCheckBox.Enabled = false;
                m_thursdayCheckBox.Enabled = false;
                m_fridayCheckBox.Enabled = false;
                m_saturdayCheckBox.Enabled = false;
                m_time.Enabled = true;
            }
            else if ( m_daysRadioButton.Checked )
            {
                m_everyUpDown.Enabled = false;
                m_everyComboBox.Enabled = false;
                m_sundayCheckBox.Enabled = true;
                m_mondayCheckBox.Enabled = true;
                m_tuesdayCheckBox.Enabled = true;
                m_wednesdayCheckBox.Enabled = true;
                m_thursdayCheckBox.Enabled = true;
                m_fridayCheckBox.Enabled = true;
                m_saturdayCheckBox.Enabled = true;
                m_time.Enabled = true;
            }

             NeedsSave = true;
        }

        // Add/Remove Device Events
        private void m_devicesListView_ItemChecked( object sender, ItemCheckedEventArgs e )
        {
            // Scan Now is enabled only while at least one device is checked; this handler is the
            // only place that changes it.
            m_scanNowButton.Enabled = m_devicesListView.CheckedItems.Count > 0;
            NeedsSave = true;
        }

        // Add/Remove Extension Events
        private void m_extensionsListBox_SelectedIndexChanged( object sender, EventArgs e )
        {
            // Remove works on the selected item, so it is enabled only while one is selected.
            m_removeButton.Enabled = m_extensionsListBox.SelectedIndex >= 0;
            NeedsSave = true;
        }
        
        private void m_addButton_Click( object sender, EventArgs e )
        {
            using( AddExtensionDialog dlg = new AddExtensionDialog() )
            {
                // The dialog receives a copy of the current extensions so it can detect one
                // already listed.
                dlg.DuplicateExtensions = new List<Extension>( Extensions );
                if ( dlg.ShowDialog( this ) == DialogResult.OK )
                {
                    m_extensionsListBox.Items.Add( dlg.Extension );
                    NeedsSave = true;
                }
            }
        }

        private void m_removeButton_Click( object sender, EventArgs e )
        {
            // Guards against a click arriving with no selection, since RemoveAt(-1) would throw.
            if ( m_extensionsListBox.SelectedIndex >= 0 )
            {
                m_extensionsListBox.Items.RemoveAt( m_extensionsListBox.SelectedIndex );
                NeedsSave = true;
            }
        }

        // Main
        private void m_scanNowButton_Click( object sender, EventArgs e )
        {
            // Runs a one-off scan with the current, possibly unsaved, settings; the schedule
            // stored in MediaManager is not changed.
            List<string> audioFiles = new List<string>();
            List<string> videoFiles = new List<string>();

            foreach (Extension extension in this.Extensions)
            {
                if (extension.Video)
                {
                    videoFiles.Add(extension.Ext);
                }
                else
                {
                    audioFiles.Add(extension.Ext);
                }
            }

            C4System.Instance.MediaManager.StartDigitalScan(
                new List<int>( DeviceIds ), audioFiles, videoFiles,
                this.m_useMediaLookupCheckBox.Checked, this.checkBoxReplaceSavedImageWithLookupImage.Checked, m_removeStaleMediaCheckBox.Checked,
                m_syncTagsCheckBox.Checked, m_playlistsCheckBox.Checked, m_iTunesCheckBox.Checked );
        }

        private void m_stopScanButton_Click( object sender, EventArgs e )
        {
            C4System.Instance.MediaManager.StopDigitalScan();
        }

        /// <summary>
        /// Builds a complete new schedule from the controls rather than editing the loaded one, so
        /// every field below must be set here or it keeps the new object's default.
        /// </summary>
        private void m_applyButton_Click( object sender, EventArgs e )
        {
            MediaDigitalScanSchedule schedule = new MediaDigitalScanSchedule();

            // The "Every" radio maps to Hourly mode and the days radio to Daily; anything else is
            // None.
            if ( m_everyRadioButton.Checked )
            {
                schedule.Mode = MediaDigitalScanSchedule.ScheduleMode.Hourly;
            }
            else if ( m_daysRadioButton.Checked )
            {
                schedule.Mode = MediaDigitalScanSchedule.ScheduleMode.Daily;
            }
            else
            {
                schedule.Mode = MediaDigitalScanSchedule.ScheduleMode.None;
            }
            
            // The up-down value is a count of days unless "Weeks" (index 1) is selected, so 3
            // Weeks is saved as 21, the inverse of PopulateSchedule's split.
            schedule.Frequency = Convert.ToInt32( m_everyUpDown.Value );
            if ( m_everyComboBox.SelectedIndex == 1 )
            {
                schedule.Frequency = schedule.Frequency * 7;
            }
            
            // Days are ORed into the flags one by one, so unchecked days simply leave their bit
            // unset.
            if ( m_sundayCheckBox.Checked )
            {
                schedule.DaysOfWeek |= MediaDigitalScanSchedule.Days.Sunday;
            }
            
            if ( m_mondayCheckBox.Checked )
            {
                schedule.DaysOfWeek |= MediaDigitalScanSchedule.Days.Monday;
            }

            if ( m_tuesdayCheckBox.Checked )
            {
                schedule.DaysOfWeek |= MediaDigitalScanSchedule.Days.Tuesday;
            }

            if ( m_wednesdayCheckBox.Checked )
            {
                schedule.DaysOfWeek |= MediaDigitalScanSchedule.Days.Wednesday;
            }

            if ( m_thursdayCheckBox.Checked )
            {
                schedule.DaysOfWeek |= MediaDigitalScanSchedule.Days.Thursday;
            }

            if ( m_fridayCheckBox.Checked )
            {
                schedule.DaysOfWeek |= MediaDigitalScanSchedule.Days.Friday;
            }
            
            if ( m_saturdayCheckBox.Checked )
            {
                schedule.DaysOfWeek |= MediaDigitalScanSchedule.Days.Saturday;
            }

            schedule.TimeOfDay = m_time.Value.TimeOfDay;

            schedule.DeviceIds = new List<int>( DeviceIds );

            // Cleared before filling so the saved lists hold only what is in the extension list
            // box.
            schedule.VideoExtensions.Clear();
            schedule.AudioExtensions.Clear();

            foreach (Extension extension in this.Extensions)
            {
                if (extension.Video)
                {
                    schedule.VideoExtensions.Add(extension.Ext);
                }
                else
                {
                    schedule.AudioExtensions.Add(extension.Ext);
                }
            }

            schedule.UseMediaLookup = this.m_useMediaLookupCheckBox.Checked;
            schedule.SetImageFromLookup = this.checkBoxReplaceSavedImageWithLookupImage.Checked;
            schedule.RemoveStaleMedia = this.m_removeStaleMediaCheckBox.Checked;
            schedule.SyncFromTags = this.m_syncTagsCheckBox.Checked;
            schedule.Playlists = this.m_playlistsCheckBox.Checked;
            schedule.iTunes = this.m_iTunesCheckBox.Checked;
            schedule.mqaEnabled = this.checkBoxEnableMQA.Checked;

            // Once the schedule is passed to MediaManager the edits count as saved.
            C4System.Instance.MediaManager.SetDigitalScanSchedule( schedule );
            NeedsSave = false;
        }

        private void m_everyUpDown_ValueChanged( object sender, EventArgs e )
        {
            NeedsSave = true;
        }

        private void m_everyComboBox_SelectedIndexChanged( object sender, EventArgs e )
        {
            NeedsSave = true;
        }

        private void DayOfWeekCheckedCHanged( object sender, EventArgs e )
        {
            NeedsSave = true;
        }

        private void m_time_ValueChanged( object sender, EventArgs e )
        {
            NeedsSave = true;
        }

        /// <summary>
        /// Unticking lookup also unticks and locks the replace-image option, so it cannot be saved
        /// as on while lookup is off.
        /// </summary>
        private void m_useMediaLookupCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            NeedsSave = true;
            if ( m_useMediaLookupCheckBox.Checked )
            {
                this.checkBoxReplaceSavedImageWithLookupImage.Enabled = true;
            }
            else
            {
                this.checkBoxReplaceSavedImageWithLookupImage.Checked = false;
                this.checkBoxReplaceSavedImageWithLookupImage.Enabled = false;
            }
        }

        private void checkBoxReplaceSavedImageWithLookupImage_CheckedChanged( object sender, EventArgs e )
        {
            NeedsSave = true;
        }
        
        private void m_removeStaleMediaCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            NeedsSave = true;
        }

        private void m_syncTagsCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            NeedsSave = true;
        }

        private void m_playlistsCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            NeedsSave = true;
        }

        private void m_iTunesCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            NeedsSave = true;
        }

        #endregion

        #region UI - Event Handlers (Media Image FileSpace Progress BarControls)

        /// <summary>
        /// If called off the UI thread the handler re-posts itself with BeginInvoke, so the labels
        /// and bars are only touched on the control's own thread.
        /// </summary>
        private void UpdateMediaImagesFileSpaceBar_Tick( object sender, EventArgs e )
        {
            if ( this.InvokeRequired )
            {
                this.BeginInvoke( new EventHandler( UpdateMediaImagesFileSpaceBar_Tick ) );
            }
            else
            {
                UpdateMediaImagesFileSpaceBar();
            }
        }
      
        /// <summary>
        /// Refreshes once at once when the bar first becomes visible, then every 30 seconds; hiding
        /// the bar stops and disposes the timer so a later show creates a new one.
        /// </summary>
        private void ProgressBarFileSpaceUsedOfTotal_VisibleChanged( object sender, EventArgs e )
        {
            if (( (ProgressBar)sender ).Visible )
            {
                // first time, setup refresh timer.
                if ( m_fileSpaceTimer == null )
                {
                    UpdateMediaImagesFileSpaceBar_Tick( null, null );
                    
                    m_fileSpaceTimer = new Timer();
                    m_fileSpaceTimer.Interval = 30000; // 30 seconds
                    m_fileSpaceTimer.Enabled = true;
                    m_fileSpaceTimer.Tick += new EventHandler( UpdateMediaImagesFileSpaceBar_Tick );
                }
            }
            else
            {
                // quit refresh timer
                if ( m_fileSpaceTimer != null )
                {
                    m_fileSpaceTimer.Enabled = false;
                    m_fileSpaceTimer.Dispose();
                    m_fileSpaceTimer = null;
                }
            }
        }
      
        /// <summary>
        /// Showing the control reloads the saved schedule; hiding it asks whether to apply pending
        /// edits, and NeedsSave is cleared either way, so answering No keeps the unsaved values
        /// only until the next show reloads them.
        /// </summary>
        private void ScanOptionsControl_VisibleChanged( object sender, EventArgs e )
        {
            if ( this.Visible )
            {
                PopulateSchedule();
            }
            else
            {
                if ( NeedsSave )
                {
                    DialogResult result = MessageBox.Show( this, "Changes have been made to the Media Scanning Options. Would you like to apply these changes?", "Save changes?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1 );

                    if ( result == DialogResult.Yes )
                    {
                        this.m_applyButton_Click( sender, e );
                    }
                }

                NeedsSave = false;
            }
        }
      
        private void checkBoxEnableMQA_CheckedChanged(object sender, EventArgs e)
        {
          NeedsSave = true;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Stops and disposes the refresh timer along with the designer components before the base
        /// class disposes the control.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if ( m_fileSpaceTimer != null )
                {
                    m_fileSpaceTimer.Stop();
                    m_fileSpaceTimer.Dispose();
                    m_fileSpaceTimer = null;
                }

                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Holds designer-created components so Dispose can release them.
        /// </summary>
        private IContainer components = null;
        private GroupBox groupBox2;
        private CheckBox m_syncTagsCheckBox;
        private CheckBox m_playlistsCheckBox;
        private CheckBox m_iTunesCheckBox;
        private CheckBox m_removeStaleMediaCheckBox;
        private CheckBox m_useMediaLookupCheckBox;
        private Button m_removeButton;
        private Button m_addButton;
        private ListBox m_extensionsListBox;
        private GroupBox groupBox1;
        private DateTimePicker m_time;
        private Label label1;
        private CheckBox m_wednesdayCheckBox;
        private CheckBox m_saturdayCheckBox;
        private CheckBox m_tuesdayCheckBox;
        private CheckBox m_fridayCheckBox;
        private CheckBox m_mondayCheckBox;
        private CheckBox m_thursdayCheckBox;
        private CheckBox m_sundayCheckBox;
        /// <summary>
        /// Unit for the frequency; Apply and PopulateSchedule treat index 1 as weeks.
        /// </summary>
        private ComboBox m_everyComboBox;
        /// <summary>
        /// The designer limits this to 1 through 10, the range PopulateSchedule checks stored
        /// frequencies against.
        /// </summary>
        private NumericUpDown m_everyUpDown;
        private RadioButton m_daysRadioButton;
        private RadioButton m_everyRadioButton;
        private RadioButton m_neverRadioButton;
        private Button m_scanNowButton;
        private Button m_applyButton;
        private Label label3;
        private Label label2;
        private ListView m_devicesListView;
        private GradientPanel m_header;
        private GradientPanel m_subHeader;
        private Button m_stopScanButton;
        private ColumnHeader columnHeader1;
        private CheckBox checkBoxReplaceSavedImageWithLookupImage;
        private GradientPanel gradientPanelStatus;
        private Label labelFileSpaceUsedMessage;
        private Label labelFileSpaceUsedOfTotal;
        private ProgressBar progressBarFileSpaceUsedOfTotal;
        private TextBox textBox1;
        private Label label4;
        private ProgressBar progressBarFileSpaceUsedOfRecommended;
        private Label labelFileSpaceUsedOfRecommended;
        /// <summary>
        /// Red label shown in place of the recommended bar when image use passes the limit.
        /// </summary>
        private Label labelScanSpaceError;
        private Label labelMaxImageSize;
        private Label labelMaxTotalSize;
        private CheckBox checkBoxEnableMQA;

        /// <summary>
        /// Creates and lays out every child control and wires the change handlers that set
        /// NeedsSave; the constructor calls it before touching any control.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox2 = new GroupBox();
            this.checkBoxEnableMQA = new CheckBox();
            this.checkBoxReplaceSavedImageWithLookupImage = new CheckBox();
            this.label3 = new Label();
            this.label2 = new Label();
            this.m_devicesListView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.m_syncTagsCheckBox = new CheckBox();
            this.m_playlistsCheckBox = new CheckBox();
            this.m_iTunesCheckBox = new CheckBox();
            this.m_removeStaleMediaCheckBox = new CheckBox();
            this.m_useMediaLookupCheckBox = new CheckBox();
            this.m_removeButton = new Button();
            this.m_addButton = new Button();
            this.m_extensionsListBox = new ListBox();
            this.groupBox1 = new GroupBox();
            this.m_time = new DateTimePicker();
            this.label1 = new Label();
            this.m_wednesdayCheckBox = new CheckBox();
            this.m_saturdayCheckBox = new CheckBox();
            this.m_tuesdayCheckBox = new CheckBox();
            this.m_fridayCheckBox = new CheckBox();
            this.m_mondayCheckBox = new CheckBox();
            this.m_thursdayCheckBox = new CheckBox();
            this.m_sundayCheckBox = new CheckBox();
            this.m_everyComboBox = new ComboBox();
            this.m_everyUpDown = new NumericUpDown();
            this.m_daysRadioButton = new RadioButton();
            this.m_everyRadioButton = new RadioButton();
            this.m_neverRadioButton = new RadioButton();
            this.m_scanNowButton = new Button();
            this.m_applyButton = new Button();
            this.m_stopScanButton = new Button();
            this.progressBarFileSpaceUsedOfTotal = new ProgressBar();
            this.labelFileSpaceUsedMessage = new Label();
            this.labelFileSpaceUsedOfTotal = new Label();
            this.textBox1 = new TextBox();
            this.label4 = new Label();
            this.progressBarFileSpaceUsedOfRecommended = new ProgressBar();
            this.labelFileSpaceUsedOfRecommended = new Label();
            this.gradientPanelStatus = new GradientPanel();
            this.m_subHeader = new GradientPanel();
            this.m_header = new GradientPanel();
            this.labelScanSpaceError = new Label();
            this.labelMaxImageSize = new Label();
            this.labelMaxTotalSize = new Label();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ( (ISupportInitialize)( this.m_everyUpDown ) ).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add( this.checkBoxEnableMQA );
            this.groupBox2.Controls.Add( this.checkBoxReplaceSavedImageWithLookupImage );
            this.groupBox2.Controls.Add( this.label3 );
            this.groupBox2.Controls.Add( this.label2 );
            this.groupBox2.Controls.Add( this.m_devicesListView );
            this.groupBox2.Controls.Add( this.m_syncTagsCheckBox );
            this.groupBox2.Controls.Add( this.m_playlistsCheckBox );
            this.groupBox2.Controls.Add( this.m_iTunesCheckBox );
            this.groupBox2.Controls.Add( this.m_removeStaleMediaCheckBox );
            this.groupBox2.Controls.Add( this.m_useMediaLookupCheckBox );
            this.groupBox2.Controls.Add( this.m_removeButton );
            this.groupBox2.Controls.Add( this.m_addButton );
            this.groupBox2.Controls.Add( this.m_extensionsListBox );
            this.groupBox2.Location = new Point( 12, 415 );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size( 419, 284 );
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Files To Scan";
            // 
            // checkBoxEnableMQA
            // 
            this.checkBoxEnableMQA.AutoSize = true;
            this.checkBoxEnableMQA.Location = new Point( 9, 256 );
            this.checkBoxEnableMQA.Name = "checkBoxEnableMQA";
            this.checkBoxEnableMQA.Size = new Size( 86, 17 );
            this.checkBoxEnableMQA.TabIndex = 10;
            this.checkBoxEnableMQA.Text = "Enable MQA";
            this.checkBoxEnableMQA.UseVisualStyleBackColor = true;
            this.checkBoxEnableMQA.CheckedChanged += new EventHandler( this.checkBoxEnableMQA_CheckedChanged );
            // 
            // checkBoxReplaceSavedImageWithLookupImage
            // 
            this.checkBoxReplaceSavedImageWithLookupImage.AutoSize = true;
            this.checkBoxReplaceSavedImageWithLookupImage.Location = new Point( 9, 189 );
            this.checkBoxReplaceSavedImageWithLookupImage.Name = "checkBoxReplaceSavedImageWithLookupImage";
            this.checkBoxReplaceSavedImageWithLookupImage.Size = new Size( 225, 17 );
            this.checkBoxReplaceSavedImageWithLookupImage.TabIndex = 9;
            this.checkBoxReplaceSavedImageWithLookupImage.Text = "Replace Saved Image with Lookup Image";
            this.checkBoxReplaceSavedImageWithLookupImage.UseVisualStyleBackColor = true;
            this.checkBoxReplaceSavedImageWithLookupImage.CheckedChanged += new EventHandler( this.checkBoxReplaceSavedImageWithLookupImage_CheckedChanged );
            // 
            // label3
            // 
            this.label3.Anchor = ( (AnchorStyles)( ( AnchorStyles.Top | AnchorStyles.Right ) ) );
            this.label3.AutoSize = true;
            this.label3.Location = new Point( 192, 19 );
            this.label3.Name = "label3";
            this.label3.Size = new Size( 61, 13 );
            this.label3.TabIndex = 2;
            this.label3.Text = "Extensions:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point( 6, 19 );
            this.label2.Name = "label2";
            this.label2.Size = new Size( 49, 13 );
            this.label2.TabIndex = 0;
            this.label2.Text = "Devices:";
            // 
            // m_devicesListView
            // 
            this.m_devicesListView.CheckBoxes = true;
            this.m_devicesListView.Columns.AddRange( new ColumnHeader[] { this.columnHeader1 } );
            this.m_devicesListView.FullRowSelect = true;
            this.m_devicesListView.HeaderStyle = ColumnHeaderStyle.None;
            this.m_devicesListView.Location = new Point( 9, 36 );
            this.m_devicesListView.Name = "m_devicesListView";
            this.m_devicesListView.Size = new Size( 180, 121 );
            this.m_devicesListView.TabIndex = 1;
            this.m_devicesListView.UseCompatibleStateImageBehavior = false;
            this.m_devicesListView.View = View.Details;
            this.m_devicesListView.ItemChecked += new ItemCheckedEventHandler( this.m_devicesListView_ItemChecked );
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 125;
            // 
            // m_syncTagsCheckBox
            // 
            this.m_syncTagsCheckBox.AutoSize = true;
            this.m_syncTagsCheckBox.Checked = true;
            this.m_syncTagsCheckBox.CheckState = CheckState.Checked;
            this.m_syncTagsCheckBox.Location = new Point( 9, 233 );
            this.m_syncTagsCheckBox.Name = "m_syncTagsCheckBox";
            this.m_syncTagsCheckBox.Size = new Size( 258, 17 );
            this.m_syncTagsCheckBox.TabIndex = 8;
            this.m_syncTagsCheckBox.Text = "Update media database if file tags have changed";
            this.m_syncTagsCheckBox.UseVisualStyleBackColor = true;
            this.m_syncTagsCheckBox.CheckedChanged += new EventHandler( this.m_syncTagsCheckBox_CheckedChanged );
            // 
            // m_playlistsCheckBox
            // 
            this.m_playlistsCheckBox.AutoSize = true;
            this.m_playlistsCheckBox.Checked = true;
            this.m_playlistsCheckBox.CheckState = CheckState.Checked;
            this.m_playlistsCheckBox.Location = new Point( 223, 222 );
            this.m_playlistsCheckBox.Name = "m_playlistsCheckBox";
            this.m_playlistsCheckBox.Size = new Size( 105, 17 );
            this.m_playlistsCheckBox.TabIndex = 8;
            this.m_playlistsCheckBox.Text = "Scan for playlists";
            this.m_playlistsCheckBox.UseVisualStyleBackColor = true;
            this.m_playlistsCheckBox.Visible = false;
            this.m_playlistsCheckBox.CheckedChanged += new EventHandler( this.m_playlistsCheckBox_CheckedChanged );
            // 
            // m_iTunesCheckBox
            // 
            this.m_iTunesCheckBox.AutoSize = true;
            this.m_iTunesCheckBox.Checked = true;
            this.m_iTunesCheckBox.CheckState = CheckState.Checked;
            this.m_iTunesCheckBox.Location = new Point( 223, 244 );
            this.m_iTunesCheckBox.Name = "m_iTunesCheckBox";
            this.m_iTunesCheckBox.Size = new Size( 143, 17 );
            this.m_iTunesCheckBox.TabIndex = 8;
            this.m_iTunesCheckBox.Text = "Scan for iTunes Libraries";
            this.m_iTunesCheckBox.UseVisualStyleBackColor = true;
            this.m_iTunesCheckBox.Visible = false;
            this.m_iTunesCheckBox.CheckedChanged += new EventHandler( this.m_iTunesCheckBox_CheckedChanged );
            // 
            // m_removeStaleMediaCheckBox
            // 
            this.m_removeStaleMediaCheckBox.AutoSize = true;
            this.m_removeStaleMediaCheckBox.Checked = true;
            this.m_removeStaleMediaCheckBox.CheckState = CheckState.Checked;
            this.m_removeStaleMediaCheckBox.Location = new Point( 9, 211 );
            this.m_removeStaleMediaCheckBox.Name = "m_removeStaleMediaCheckBox";
            this.m_removeStaleMediaCheckBox.Size = new Size( 285, 17 );
            this.m_removeStaleMediaCheckBox.TabIndex = 7;
            this.m_removeStaleMediaCheckBox.Text = "Remove media from the database if files no longer exist";
            this.m_removeStaleMediaCheckBox.UseVisualStyleBackColor = true;
            this.m_removeStaleMediaCheckBox.CheckedChanged += new EventHandler( this.m_removeStaleMediaCheckBox_CheckedChanged );
            // 
            // m_useMediaLookupCheckBox
            // 
            this.m_useMediaLookupCheckBox.AutoSize = true;
            this.m_useMediaLookupCheckBox.Checked = true;
            this.m_useMediaLookupCheckBox.CheckState = CheckState.Checked;
            this.m_useMediaLookupCheckBox.Location = new Point( 9, 167 );
            this.m_useMediaLookupCheckBox.Name = "m_useMediaLookupCheckBox";
            this.m_useMediaLookupCheckBox.Size = new Size( 260, 17 );
            this.m_useMediaLookupCheckBox.TabIndex = 6;
            this.m_useMediaLookupCheckBox.Text = "Use Online Media Lookup to improve scan results";
            this.m_useMediaLookupCheckBox.UseVisualStyleBackColor = true;
            this.m_useMediaLookupCheckBox.CheckedChanged += new EventHandler( this.m_useMediaLookupCheckBox_CheckedChanged );
            // 
            // m_removeButton
            // 
            this.m_removeButton.Anchor = ( (AnchorStyles)( ( AnchorStyles.Top | AnchorStyles.Right ) ) );
            this.m_removeButton.Enabled = false;
            this.m_removeButton.Location = new Point( 331, 65 );
            this.m_removeButton.Name = "m_removeButton";
            this.m_removeButton.Size = new Size( 75, 23 );
            this.m_removeButton.TabIndex = 5;
            this.m_removeButton.Text = "Remove";
            this.m_removeButton.UseVisualStyleBackColor = true;
            this.m_removeButton.Click += new EventHandler( this.m_removeButton_Click );
            // 
            // m_addButton
            // 
            this.m_addButton.Anchor = ( (AnchorStyles)( ( AnchorStyles.Top | AnchorStyles.Right ) ) );
            this.m_addButton.Location = new Point( 331, 36 );
            this.m_addButton.Name = "m_addButton";
            this.m_addButton.Size = new Size( 75, 23 );
            this.m_addButton.TabIndex = 4;
            this.m_addButton.Text = "Add...";
            this.m_addButton.UseVisualStyleBackColor = true;
            this.m_addButton.Click += new EventHandler( this.m_addButton_Click );
            // 
            // m_extensionsListBox
            // 
            this.m_extensionsListBox.Anchor = ( (AnchorStyles)( ( AnchorStyles.Top | AnchorStyles.Right ) ) );
            this.m_extensionsListBox.FormattingEnabled = true;
            this.m_extensionsListBox.Location = new Point( 195, 36 );
            this.m_extensionsListBox.Name = "m_extensionsListBox";
            this.m_extensionsListBox.Size = new Size( 130, 121 );
            this.m_extensionsListBox.TabIndex = 3;
            this.m_extensionsListBox.SelectedIndexChanged += new EventHandler( this.m_extensionsListBox_SelectedIndexChanged );
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add( this.m_time );
            this.groupBox1.Controls.Add( this.label1 );
            this.groupBox1.Controls.Add( this.m_wednesdayCheckBox );
            this.groupBox1.Controls.Add( this.m_saturdayCheckBox );
            this.groupBox1.Controls.Add( this.m_tuesdayCheckBox );
            this.groupBox1.Controls.Add( this.m_fridayCheckBox );
            this.groupBox1.Controls.Add( this.m_mondayCheckBox );
            this.groupBox1.Controls.Add( this.m_thursdayCheckBox );
            this.groupBox1.Controls.Add( this.m_sundayCheckBox );
            this.groupBox1.Controls.Add( this.m_everyComboBox );
            this.groupBox1.Controls.Add( this.m_everyUpDown );
            this.groupBox1.Controls.Add( this.m_daysRadioButton );
            this.groupBox1.Controls.Add( this.m_everyRadioButton );
            this.groupBox1.Controls.Add( this.m_neverRadioButton );
            this.groupBox1.Location = new Point( 12, 227 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size( 419, 182 );
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Scanning Schedule";
            // 
            // m_time
            // 
            this.m_time.CustomFormat = "hh:mm tt";
            this.m_time.Enabled = false;
            this.m_time.Format = DateTimePickerFormat.Custom;
            this.m_time.Location = new Point( 35, 147 );
            this.m_time.Name = "m_time";
            this.m_time.ShowUpDown = true;
            this.m_time.Size = new Size( 80, 20 );
            this.m_time.TabIndex = 13;
            this.m_time.Value = new DateTime( 1970, 1, 1, 3, 0, 0, 0 );
            this.m_time.ValueChanged += new EventHandler( this.m_time_ValueChanged );
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point( 9, 151 );
            this.label1.Name = "label1";
            this.label1.Size = new Size( 20, 13 );
            this.label1.TabIndex = 12;
            this.label1.Text = "At:";
            // 
            // m_wednesdayCheckBox
            // 
            this.m_wednesdayCheckBox.AutoSize = true;
            this.m_wednesdayCheckBox.Enabled = false;
            this.m_wednesdayCheckBox.Location = new Point( 247, 88 );
            this.m_wednesdayCheckBox.Name = "m_wednesdayCheckBox";
            this.m_wednesdayCheckBox.Size = new Size( 83, 17 );
            this.m_wednesdayCheckBox.TabIndex = 8;
            this.m_wednesdayCheckBox.Text = "Wednesday";
            this.m_wednesdayCheckBox.UseVisualStyleBackColor = true;
            this.m_wednesdayCheckBox.CheckedChanged += new EventHandler( this.DayOfWeekCheckedCHanged );
            // 
            // m_saturdayCheckBox
            // 
            this.m_saturdayCheckBox.AutoSize = true;
            this.m_saturdayCheckBox.Enabled = false;
            this.m_saturdayCheckBox.Location = new Point( 174, 111 );
            this.m_saturdayCheckBox.Name = "m_saturdayCheckBox";
            this.m_saturdayCheckBox.Size = new Size( 68, 17 );
            this.m_saturdayCheckBox.TabIndex = 11;
            this.m_saturdayCheckBox.Text = "Saturday";
            this.m_saturdayCheckBox.UseVisualStyleBackColor = true;
            this.m_saturdayCheckBox.CheckedChanged += new EventHandler( this.DayOfWeekCheckedCHanged );
            // 
            // m_tuesdayCheckBox
            // 
            this.m_tuesdayCheckBox.AutoSize = true;
            this.m_tuesdayCheckBox.Enabled = false;
            this.m_tuesdayCheckBox.Location = new Point( 174, 88 );
            this.m_tuesdayCheckBox.Name = "m_tuesdayCheckBox";
            this.m_tuesdayCheckBox.Size = new Size( 67, 17 );
            this.m_tuesdayCheckBox.TabIndex = 7;
            this.m_tuesdayCheckBox.Text = "Tuesday";
            this.m_tuesdayCheckBox.UseVisualStyleBackColor = true;
            this.m_tuesdayCheckBox.CheckedChanged += new EventHandler( this.DayOfWeekCheckedCHanged );
            // 
            // m_fridayCheckBox
            // 
            this.m_fridayCheckBox.AutoSize = true;
            this.m_fridayCheckBox.Enabled = false;
            this.m_fridayCheckBox.Location = new Point( 104, 111 );
            this.m_fridayCheckBox.Name = "m_fridayCheckBox";
            this.m_fridayCheckBox.Size = new Size( 54, 17 );
            this.m_fridayCheckBox.TabIndex = 10;
            this.m_fridayCheckBox.Text = "Friday";
            this.m_fridayCheckBox.UseVisualStyleBackColor = true;
            this.m_fridayCheckBox.CheckedChanged += new EventHandler( this.DayOfWeekCheckedCHanged );
            // 
            // m_mondayCheckBox
            // 
            this.m_mondayCheckBox.AutoSize = true;
            this.m_mondayCheckBox.Enabled = false;
            this.m_mondayCheckBox.Location = new Point( 104, 88 );
            this.m_mondayCheckBox.Name = "m_mondayCheckBox";
            this.m_mondayCheckBox.Size = new Size( 64, 17 );
            this.m_mondayCheckBox.TabIndex = 6;
            this.m_mondayCheckBox.Text = "Monday";
            this.m_mondayCheckBox.UseVisualStyleBackColor = true;
            this.m_mondayCheckBox.CheckedChanged += new EventHandler( this.DayOfWeekCheckedCHanged );
            // 
            // m_thursdayCheckBox
            // 
            this.m_thursdayCheckBox.AutoSize = true;
            this.m_thursdayCheckBox.Enabled = false;
            this.m_thursdayCheckBox.Location = new Point( 28, 111 );
            this.m_thursdayCheckBox.Name = "m_thursdayCheckBox";
            this.m_thursdayCheckBox.Size = new Size( 70, 17 );
            this.m_thursdayCheckBox.TabIndex = 9;
            this.m_thursdayCheckBox.Text = "Thursday";
            this.m_thursdayCheckBox.UseVisualStyleBackColor = true;
            this.m_thursdayCheckBox.CheckedChanged += new EventHandler( this.DayOfWeekCheckedCHanged );
            // 
            // m_sundayCheckBox
            // 
            this.m_sundayCheckBox.AutoSize = true;
            this.m_sundayCheckBox.Enabled = false;
            this.m_sundayCheckBox.Location = new Point( 28, 88 );
            this.m_sundayCheckBox.Name = "m_sundayCheckBox";
            this.m_sundayCheckBox.Size = new Size( 62, 17 );
            this.m_sundayCheckBox.TabIndex = 5;
            this.m_sundayCheckBox.Text = "Sunday";
            this.m_sundayCheckBox.UseVisualStyleBackColor = true;
            this.m_sundayCheckBox.CheckedChanged += new EventHandler( this.DayOfWeekCheckedCHanged );
            // 
            // m_everyComboBox
            // 
            this.m_everyComboBox.Enabled = false;
            this.m_everyComboBox.FormattingEnabled = true;
            this.m_everyComboBox.Items.AddRange( new object[] { "Days", "Weeks" } );
            this.m_everyComboBox.Location = new Point( 121, 40 );
            this.m_everyComboBox.Name = "m_everyComboBox";
            this.m_everyComboBox.Size = new Size( 77, 21 );
            this.m_everyComboBox.TabIndex = 3;
            this.m_everyComboBox.SelectedIndexChanged += new EventHandler( this.m_everyComboBox_SelectedIndexChanged );
            // 
            // m_everyUpDown
            // 
            this.m_everyUpDown.Enabled = false;
            this.m_everyUpDown.Location = new Point( 67, 41 );
            this.m_everyUpDown.Maximum = new decimal( new int[] { 10, 0, 0, 0 } );
            this.m_everyUpDown.Minimum = new decimal( new int[] { 1, 0, 0, 0 } );
            this.m_everyUpDown.Name = "m_everyUpDown";
            this.m_everyUpDown.Size = new Size( 48, 20 );
            this.m_everyUpDown.TabIndex = 2;
            this.m_everyUpDown.TextAlign = HorizontalAlignment.Center;
            this.m_everyUpDown.Value = new decimal( new int[] { 1, 0, 0, 0 } );
            this.m_everyUpDown.ValueChanged += new EventHandler( this.m_everyUpDown_ValueChanged );
            // 
            // m_daysRadioButton
            // 
            this.m_daysRadioButton.AutoSize = true;
            this.m_daysRadioButton.Location = new Point( 9, 65 );
            this.m_daysRadioButton.Name = "m_daysRadioButton";
            this.m_daysRadioButton.Size = new Size( 129, 17 );
            this.m_daysRadioButton.TabIndex = 4;
            this.m_daysRadioButton.Text = "On the following days:";
            this.m_daysRadioButton.UseVisualStyleBackColor = true;
            this.m_daysRadioButton.CheckedChanged += new EventHandler( this.ScheduleCheckedChanged );
            // 
            // m_everyRadioButton
            // 
            this.m_everyRadioButton.AutoSize = true;
            this.m_everyRadioButton.Location = new Point( 9, 42 );
            this.m_everyRadioButton.Name = "m_everyRadioButton";
            this.m_everyRadioButton.Size = new Size( 52, 17 );
            this.m_everyRadioButton.TabIndex = 1;
            this.m_everyRadioButton.Text = "Every";
            this.m_everyRadioButton.UseVisualStyleBackColor = true;
            this.m_everyRadioButton.CheckedChanged += new EventHandler( this.ScheduleCheckedChanged );
            // 
            // m_neverRadioButton
            // 
            this.m_neverRadioButton.AutoSize = true;
            this.m_neverRadioButton.Location = new Point( 9, 19 );
            this.m_neverRadioButton.Name = "m_neverRadioButton";
            this.m_neverRadioButton.Size = new Size( 54, 17 );
            this.m_neverRadioButton.TabIndex = 0;
            this.m_neverRadioButton.TabStop = true;
            this.m_neverRadioButton.Text = "Never";
            this.m_neverRadioButton.UseVisualStyleBackColor = true;
            this.m_neverRadioButton.CheckedChanged += new EventHandler( this.ScheduleCheckedChanged );
            // 
            // m_scanNowButton
            // 
            this.m_scanNowButton.Enabled = false;
            this.m_scanNowButton.Location = new Point( 12, 705 );
            this.m_scanNowButton.Name = "m_scanNowButton";
            this.m_scanNowButton.Size = new Size( 75, 23 );
            this.m_scanNowButton.TabIndex = 4;
            this.m_scanNowButton.Text = "Scan Now";
            this.m_scanNowButton.UseVisualStyleBackColor = true;
            this.m_scanNowButton.Click += new EventHandler( this.m_scanNowButton_Click );
            // 
            // m_applyButton
            // 
            this.m_applyButton.Location = new Point( 356, 705 );
            this.m_applyButton.Name = "m_applyButton";
            this.m_applyButton.Size = new Size( 75, 23 );
            this.m_applyButton.TabIndex = 6;
            this.m_applyButton.Text = "Apply";
            this.m_applyButton.UseVisualStyleBackColor = true;
            this.m_applyButton.Click += new EventHandler( this.m_applyButton_Click );
            // 
            // m_stopScanButton
            // 
            this.m_stopScanButton.Location = new Point( 93, 705 );
            this.m_stopScanButton.Name = "m_stopScanButton";
            this.m_stopScanButton.Size = new Size( 75, 23 );
            this.m_stopScanButton.TabIndex = 5;
            this.m_stopScanButton.Text = "Stop Scan";
            this.m_stopScanButton.UseVisualStyleBackColor = true;
            this.m_stopScanButton.Click += new EventHandler( this.m_stopScanButton_Click );
            // 
            // progressBarFileSpaceUsedOfTotal
            // 
            this.progressBarFileSpaceUsedOfTotal.Location = new Point( 8, 117 );
            this.progressBarFileSpaceUsedOfTotal.MarqueeAnimationSpeed = 10000000;
            this.progressBarFileSpaceUsedOfTotal.Name = "progressBarFileSpaceUsedOfTotal";
            this.progressBarFileSpaceUsedOfTotal.Size = new Size( 357, 23 );
            this.progressBarFileSpaceUsedOfTotal.TabIndex = 8;
            this.progressBarFileSpaceUsedOfTotal.VisibleChanged += new EventHandler( this.ProgressBarFileSpaceUsedOfTotal_VisibleChanged );
            // 
            // labelFileSpaceUsedMessage
            // 
            this.labelFileSpaceUsedMessage.AutoSize = true;
            this.labelFileSpaceUsedMessage.Location = new Point( 9, 100 );
            this.labelFileSpaceUsedMessage.Name = "labelFileSpaceUsedMessage";
            this.labelFileSpaceUsedMessage.Size = new Size( 145, 13 );
            this.labelFileSpaceUsedMessage.TabIndex = 9;
            this.labelFileSpaceUsedMessage.Text = "Total Used Space (All Data) -";
            // 
            // labelFileSpaceUsedOfTotal
            // 
            this.labelFileSpaceUsedOfTotal.AutoSize = true;
            this.labelFileSpaceUsedOfTotal.Location = new Point( 156, 100 );
            this.labelFileSpaceUsedOfTotal.Name = "labelFileSpaceUsedOfTotal";
            this.labelFileSpaceUsedOfTotal.Size = new Size( 27, 13 );
            this.labelFileSpaceUsedOfTotal.TabIndex = 10;
            this.labelFileSpaceUsedOfTotal.Text = "N/A";
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point( 8, 147 );
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size( 431, 37 );
            this.textBox1.TabIndex = 11;
            this.textBox1.Text = "NOTE: Exceeding the maximum storage values listed above could lead to problems with system updates and project modifications.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point( 9, 52 );
            this.label4.Name = "label4";
            this.label4.Size = new Size( 164, 13 );
            this.label4.TabIndex = 13;
            this.label4.Text = "Used Space for Media Graphics -";
            // 
            // progressBarFileSpaceUsedOfRecommended
            // 
            this.progressBarFileSpaceUsedOfRecommended.Location = new Point( 8, 69 );
            this.progressBarFileSpaceUsedOfRecommended.MarqueeAnimationSpeed = 10000000;
            this.progressBarFileSpaceUsedOfRecommended.Name = "progressBarFileSpaceUsedOfRecommended";
            this.progressBarFileSpaceUsedOfRecommended.Size = new Size( 357, 23 );
            this.progressBarFileSpaceUsedOfRecommended.TabIndex = 12;
            // 
            // labelFileSpaceUsedOfRecommended
            // 
            this.labelFileSpaceUsedOfRecommended.AutoSize = true;
            this.labelFileSpaceUsedOfRecommended.Location = new Point( 176, 52 );
            this.labelFileSpaceUsedOfRecommended.Name = "labelFileSpaceUsedOfRecommended";
            this.labelFileSpaceUsedOfRecommended.Size = new Size( 27, 13 );
            this.labelFileSpaceUsedOfRecommended.TabIndex = 14;
            this.labelFileSpaceUsedOfRecommended.Text = "N/A";
            // 
            // gradientPanelStatus
            // 
            this.gradientPanelStatus.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
            this.gradientPanelStatus.HasBottomBorder = true;
            this.gradientPanelStatus.HasTopBorder = false;
            this.gradientPanelStatus.Location = new Point( 1, 25 );
            this.gradientPanelStatus.Name = "gradientPanelStatus";
            this.gradientPanelStatus.PanelType = GradientPanelType.SubHeader;
            this.gradientPanelStatus.Size = new Size( 451, 23 );
            this.gradientPanelStatus.TabIndex = 7;
            this.gradientPanelStatus.Text = "Storage Space Status";
            // 
            // m_subHeader
            // 
            this.m_subHeader.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
            this.m_subHeader.HasBottomBorder = true;
            this.m_subHeader.HasTopBorder = false;
            this.m_subHeader.Location = new Point( 1, 190 );
            this.m_subHeader.Name = "m_subHeader";
            this.m_subHeader.PanelType = GradientPanelType.SubHeader;
            this.m_subHeader.Size = new Size( 451, 23 );
            this.m_subHeader.TabIndex = 1;
            this.m_subHeader.Text = "Options";
            // 
            // m_header
            // 
            this.m_header.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
            this.m_header.HasBottomBorder = true;
            this.m_header.HasTopBorder = false;
            this.m_header.Location = new Point( 1, 1 );
            this.m_header.Name = "m_header";
            this.m_header.PanelType = GradientPanelType.Header;
            this.m_header.Size = new Size( 451, 23 );
            this.m_header.TabIndex = 0;
            this.m_header.Text = "Media Scanning";
            // 
            // labelScanSpaceError
            // 
            this.labelScanSpaceError.BackColor = Color.Red;
            this.labelScanSpaceError.Location = new Point( 318, 91 );
            this.labelScanSpaceError.Name = "labelScanSpaceError";
            this.labelScanSpaceError.Size = new Size( 100, 23 );
            this.labelScanSpaceError.TabIndex = 15;
            this.labelScanSpaceError.Text = "ScanSpaceError";
            // 
            // labelMaxImageSize
            // 
            this.labelMaxImageSize.AutoSize = true;
            this.labelMaxImageSize.Location = new Point( 369, 74 );
            this.labelMaxImageSize.Name = "labelMaxImageSize";
            this.labelMaxImageSize.Size = new Size( 27, 13 );
            this.labelMaxImageSize.TabIndex = 16;
            this.labelMaxImageSize.Text = "N/A";
            // 
            // labelMaxTotalSize
            // 
            this.labelMaxTotalSize.AutoSize = true;
            this.labelMaxTotalSize.Location = new Point( 369, 122 );
            this.labelMaxTotalSize.Name = "labelMaxTotalSize";
            this.labelMaxTotalSize.Size = new Size( 27, 13 );
            this.labelMaxTotalSize.TabIndex = 17;
            this.labelMaxTotalSize.Text = "N/A";
            // 
            // ScanOptionsControl
            // 
            this.AutoScaleDimensions = new SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.Controls.Add( this.labelMaxTotalSize );
            this.Controls.Add( this.labelMaxImageSize );
            this.Controls.Add( this.labelScanSpaceError );
            this.Controls.Add( this.labelFileSpaceUsedOfRecommended );
            this.Controls.Add( this.label4 );
            this.Controls.Add( this.progressBarFileSpaceUsedOfRecommended );
            this.Controls.Add( this.textBox1 );
            this.Controls.Add( this.labelFileSpaceUsedOfTotal );
            this.Controls.Add( this.labelFileSpaceUsedMessage );
            this.Controls.Add( this.progressBarFileSpaceUsedOfTotal );
            this.Controls.Add( this.gradientPanelStatus );
            this.Controls.Add( this.m_stopScanButton );
            this.Controls.Add( this.m_subHeader );
            this.Controls.Add( this.m_header );
            this.Controls.Add( this.groupBox2 );
            this.Controls.Add( this.groupBox1 );
            this.Controls.Add( this.m_scanNowButton );
            this.Controls.Add( this.m_applyButton );
            this.Name = "ScanOptionsControl";
            this.Padding = new Padding( 1 );
            this.Size = new Size( 446, 765 );
            this.Load += new EventHandler( this.ScanOptionsControl_Load );
            this.VisibleChanged += new EventHandler( this.ScanOptionsControl_VisibleChanged );
            this.groupBox2.ResumeLayout( false );
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout( false );
            this.groupBox1.PerformLayout();
            ( (ISupportInitialize)( this.m_everyUpDown ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion
    }
}
