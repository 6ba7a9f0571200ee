/*
 * Shows the driver's partitions and zones in two list views and lets the user edit them, read the
 * panel setup, write them back or sync the panel clock. The constructor subscribes to the driver's
 * UpdateDisplay event and Dispose removes that subscription. Each event, and the load handler,
 * rebuilds the cached m_Partitions and m_Zones arrays and refills both lists from them. The
 * double-click handlers index those same arrays by row to pick the item for an edit dialog, and
 * the display is rebuilt when the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Quasario;
using BrightIdeasSoftware;

namespace securitypanel
{
    /// <summary>
    /// This control is displayed in ComposerPRO at the bottom of the screen. Provide a means of
    /// entering in properties that are specific to your driver instance.
    /// </summary>
    public partial class PropertiesControl : UserControl
    {
        private Driver m_driver;						// A reference to the driver instance for quick usage.
        /// <summary>
        /// Slot i holds the partition whose Id is i+1, so row i of partitionsListView maps back to
        /// element i; when the driver reports none it holds a single placeholder.
        /// </summary>
        private PanelPartitionInfo[] m_Partitions;
        /// <summary>
        /// Zones in the order the driver's collection enumerates them, not by zone number; row i of
        /// zoneListView maps to element i, or to the one placeholder when there are none.
        /// </summary>
        private PanelZoneInfo[] m_Zones;
        /// <summary>
        /// One decoration object shared as the hot-row border of both lists: a 2-pixel red pen at
        /// alpha 128, padded by 1 pixel, with corners rounded by 4.
        /// </summary>
        private RowBorderDecoration rbd;
        /// <summary>
        /// Stays false until the load handler has filled the lists once; edit dialogs are not
        /// opened before then.
        /// </summary>
        private bool m_IsInitialized;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="driver"></param>
        public PropertiesControl(Driver driver)
        {
            InitializeComponent();
            // A new delegate with the same target and method compares equal, which lets Dispose
            // remove this exact handler; the event may be raised off the UI thread, which
            // UpdatePropertiesControlDisplay handles.
            driver.UpdateDisplay += new Quasario.Common.Driver.UpdateDisplayHandler(UpdatePropertiesControlDisplay);
            rbd = new BrightIdeasSoftware.RowBorderDecoration();
            rbd.BorderPen = new Pen(Color.FromArgb(128, Color.Red), 2);
            rbd.BoundsPadding = new Size(1, 1);
            rbd.CornerRounding = 4.0f;
            m_driver = driver;
        }

        //##########################################################################################################
        // Private members
        //##########################################################################################################
#region private members
        /// <summary>
        /// This will be called when the properties control is initialized.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            // The same call the Cancel button makes, issued here before the lists are first
            // filled.
            m_driver.QueryProxySetup(true);
            // The clock button works only when the driver says it can set the time.
            bt_SyncTime.Enabled = m_driver.CanSetTime;

            //set up decorations for highlighted rows
            zoneListView.HotItemStyle = new HotItemStyle();
            zoneListView.HotItemStyle.Decoration = rbd;
            partitionsListView.HotItemStyle = new HotItemStyle();
            partitionsListView.HotItemStyle.Decoration = rbd;
            UpdatePropertiesControlDisplay();
            // Set last, so a double-click on a list cannot open an edit dialog before the first
            // fill has run.
            m_IsInitialized = true;
        }

        // Display all of the partitions known to the driver, or a placeholder if there are none
        private void DisplayPartitions()
        {
            ICollection<PanelPartitionInfo> partitions = m_driver.GetAllPartitions();
            // The partition count, or 1 to leave room for the placeholder row when the collection
            // is empty.
            m_Partitions = new PanelPartitionInfo[partitions.Count > 0 ? partitions.Count : 1];
            bool enabled;
            foreach (PanelPartitionInfo partition in partitions)
            {
                // The slot comes from the Id, so Ids must run 1..Count: Ids 1, 2, 3 fill slots 0,
                // 1, 2, while an Id of 0 or above Count throws IndexOutOfRangeException, and a
                // duplicate or gap leaves a null slot.
                m_Partitions[partition.Id - 1] = partition;
            }
            enabled = true;
            if (partitions.Count == 0)
            {
                // The placeholder has Id 0; disabling the list below keeps it out of the write
                // handler, which skips disabled lists.
                PanelPartitionInfo notFound = new PanelPartitionInfo(m_driver, 0, "<No Partition Found>");
                m_Partitions[0] = notFound;
                enabled = false;
            }
            // Clearing before adding replaces every row, keeping row i in step with
            // m_Partitions[i].
            partitionsListView.ClearObjects();
            partitionsListView.AddObjects(m_Partitions);
            partitionsListView.Enabled = enabled;
        }

        // Display all of the zones in the panel
        private void DisplayZones()
        {
            // get cached values from driver
            ICollection<PanelZoneInfo> zones = m_driver.GetAllZones();
            m_Zones = new PanelZoneInfo[zones.Count > 0 ? zones.Count : 1];
            int i = 0;
            bool enabled;
            foreach (PanelZoneInfo zone in zones)
            {
                // Zones are stored by position, so this array needs no numbering rule, unlike the
                // partition array.
                m_Zones[i++] = zone;
            }
            enabled = true;
            if (zones.Count == 0)
            {
                // Placeholder zone 1 with no control or bypass and type id 0; the list is disabled
                // so it is neither written nor edited.
                PanelZoneInfo notFound = new PanelZoneInfo(m_driver, 1, "<no zones found>", false, false, 0);
                m_Zones[0] = notFound;
                enabled = false;
            }
            zoneListView.ClearObjects();
            zoneListView.AddObjects(m_Zones);
            // Always selects the first row, which is the placeholder when no zones exist.
            zoneListView.SelectedIndex = 0;
            zoneListView.Enabled = enabled;
        }
        /// <summary>
        /// Causes everything to redraw. This will respond to a threed invoke, so it's safe
        /// to call this from any thread without locking
        /// </summary>
        private void UpdatePropertiesControlDisplay()
        {
            // Driver events may arrive on another thread; BeginInvoke queues this same method on
            // the UI thread and returns at once, so the rebuild always runs on the UI thread.
            if (this.InvokeRequired == true)
            {
                this.BeginInvoke(new Quasario.Common.Driver.UpdateDisplayHandler(UpdatePropertiesControlDisplay), null);
                return;
            }
            DisplayPartitions();
            DisplayZones();
        }
        private void bt_SyncTime_Click(object sender, EventArgs e)
        {
            m_driver.SynchronizeTime();
        }

        #endregion // Private members

        private void bt_Save_Click(object sender, EventArgs e)
        {
            using (UserCode code = new UserCode("Enter User Code"))
            {
                code.ShowDialog();
                // An empty or whitespace code abandons the whole write; the code is passed with
                // each partition but not with the zones.
                if (!string.IsNullOrWhiteSpace(code.response))
                {
                    // The placeholder row is in m_Partitions when no partitions exist; its list is
                    // then disabled, and nothing from a disabled list is sent.
                    if (partitionsListView.Enabled)
                    {
                        foreach (PanelPartitionInfo p in m_Partitions)
                        {
                            m_driver.SendPartition(p, code.response);
                        }
                    }
                    if (zoneListView.Enabled)
                    {
                        foreach (PanelZoneInfo z in m_Zones)
                        {
                            m_driver.SendZone(z);
                        }
                    }
                }
            }
        }

        private void bt_Read_Click(object sender, EventArgs e)
        {
            // Only a Yes answer issues the panel query.
            if (MessageBox.Show("Are you sure you want to download the panel zone names and types?\n"
                + "This may overwrite all of the zones which you have configured.",
                "Read Panel",
                MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                m_driver.QueryPanelSetup();
            }
        }

        private void bt_Cancel_Click(object sender, EventArgs e)
        {
            // Repeats the load-time query, replacing pending edits with whatever the driver then
            // reports.
            m_driver.QueryProxySetup(true);
        }

        private void bt_Help_Click(object sender, EventArgs e)
        {
            string helppath = Path.Combine(Application.StartupPath, "ComposerPro.chm");
            // Looks for the help file in the application's startup folder and opens the topic with
            // id "3".
            Help.ShowHelp(this, helppath, HelpNavigator.TopicId, "3");

        }
        private void EditZoneInfo(PanelZoneInfo TargZone)
        {
            if (m_IsInitialized)
            {
                PanelZoneInfoEditDlg dlg = new PanelZoneInfoEditDlg(TargZone);
                dlg.ShowDialog();
                // Rebuilds after the modal dialog closes, whatever the dialog result.
                UpdatePropertiesControlDisplay();
            }
        }

        private void EditPartitionInfo(PanelPartitionInfo TargParition)
        {
            if (m_IsInitialized)
            {
                PanelPartitionInfoEditDlg dlg = new PanelPartitionInfoEditDlg(m_driver, TargParition);
                dlg.ShowDialog();
                UpdatePropertiesControlDisplay();
            }
        }
        private void partitionsListView_DoubleClick(object sender, EventArgs e)
        {
            // HotRowIndex is the row under the mouse rather than the selection; -1 when no row is
            // there, or any index past the array, does nothing.
            int i = this.partitionsListView.HotRowIndex;
            if (i >= 0 && i < m_Partitions.Length)
            {
                this.EditPartitionInfo(this.m_Partitions[i]);
            }
        }

        private void zoneListView_DoubleClick(object sender, EventArgs e)
        {
            int i = this.zoneListView.HotRowIndex;
            if ((i >= 0) && (i < m_Zones.Length))
            {
                this.EditZoneInfo(this.m_Zones[i]);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Must run even when disposing is false, otherwise the driver would keep calling into
            // this disposed control.
            m_driver.UpdateDisplay -= new Quasario.Common.Driver.UpdateDisplayHandler(UpdatePropertiesControlDisplay);
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
