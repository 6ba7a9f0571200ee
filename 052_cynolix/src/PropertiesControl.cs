/*
 * Shows the live hardware health and fault history of the controller passed in. Construction
 * builds image lists whose order fixes the icon indexes used elsewhere: 0 green, 1 yellow, 2 red,
 * then the drive, ethernet, fan, power and temperature type icons. On load the control fills the
 * hardware list with nine green rows, subscribes to the controller's UpdateDisplay and requests
 * hardware info. Each UpdateDisplay is moved onto the UI thread, recolours the rows from the
 * controller's flags and rebuilds the fault log from its '^'-separated fault string. The log
 * buttons copy the shown entries or ask the controller to clear them, and Dispose removes the
 * event subscription.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using cynolix.Properties;
using Quasario.Common.Driver.Controller;
using Quasario.Common.Driver.WizardPages;

namespace cynolix
{
    public partial class PropertiesControl : UserControl
    {
        #region Private Fields
        /// <summary>
        /// Private reference to the Controller that this PropertiesControl object is associated with.
        /// </summary>
        private readonly ControllerBase m_controller;

        /// <summary>
        /// Both list views share these lists. The add order in the constructor decides what each
        /// ImageIndex means, so new icons must be appended at the end, not inserted in the middle.
        /// </summary>
        private ImageList m_imageListSmall;
        private ImageList m_imageListLarge;

        // For alternating background to help distinguish items in a list
        private Color alterBackgroundColor = System.Drawing.Color.White;
        #endregion

        #region Constructors & Loading

        /// <summary>
        /// Expects a non-null controller. It is stored before InitializeComponent and then used
        /// without checks by every handler.
        /// </summary>
        public PropertiesControl(ControllerBase controller)
        {
            m_controller = controller;

            InitializeComponent();

            // Each image is added to both lists at the same position, so the small and large views
            // agree on every index.
            m_imageListSmall = new ImageList();
            m_imageListLarge = new ImageList();
            // Device State Green Status Icon
            m_imageListSmall.Images.Add(Resources.green);
            m_imageListLarge.Images.Add(Resources.green);

            // Device State Yellow Status Icon
            m_imageListSmall.Images.Add(Resources.yellow);
            m_imageListLarge.Images.Add(Resources.yellow);

            // Device State Red Status Icon
            m_imageListSmall.Images.Add(Resources.red);
            m_imageListLarge.Images.Add(Resources.red);

            // Device Type Hard Drive Icon
            m_imageListSmall.Images.Add(Resources.Icon_DriveSSD);
            m_imageListLarge.Images.Add(Resources.Icon_DriveSSD);

            // Device Type Ethernet Icon
            m_imageListSmall.Images.Add(Resources.icon_ethernetCa10);
            m_imageListLarge.Images.Add(Resources.icon_ethernetCa10);

            // Device Type Fan Icon
            m_imageListSmall.Images.Add(Resources.icon_fan);
            m_imageListLarge.Images.Add(Resources.icon_fan);

            // Device Type Power Icon
            m_imageListSmall.Images.Add(Resources.Icon_Power);
            m_imageListLarge.Images.Add(Resources.Icon_Power);

            // Device Type Temp Icon
            m_imageListSmall.Images.Add(Resources.icon_Temp);
            m_imageListLarge.Images.Add(Resources.icon_Temp);

            // Called only after the designer controls and both image lists exist.
            m_controller.GetUiInfo();
        }

        #endregion

        #region Update Helpers

        /// <summary>
        /// Identification is tested before online state, so an unidentified controller shows
        /// "Unidentified" whatever IsOnline says. Within this control it runs only from the Load
        /// handler, so the label reflects the state at load time.
        /// </summary>
        private void RefreshStatus()
        {
            if (m_controller.IsIdentified)
            {
                if (m_controller.IsOnline)
                {
                    label_ControllerStatus.Text = "Online";
                }
                else
                {
                    label_ControllerStatus.Text = "Offline";
                }
            }
            else
            {
                label_ControllerStatus.Text = "Unidentified";
            }
        }
        #endregion

        #region Hardware TAB Helpers

        // Align properties page colors with what the controller is reporting
        private void SyncHardwareColorStatusToController()
        {
            // Each check picks image 0 (green) and blanks the Action Needed column when the part
            // is healthy, or image 2 (red) with the row's own fix text when it is not. Rows are
            // found by their HardwareOrder value, so that enum must match the order in which
            // CreateHardwareListViewItems adds them: drive 1, drive 2, ethernet 1, ethernet 2, fan
            // 1, fan 2, power 1, power 2, temperature.
            if (m_controller.m_eth1IsUp)
            {
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.ETHERNET1].ImageIndex = 0;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.ETHERNET1].SubItems[2].Text = "";
            }
            else
            {
                // The cast is used only to reach GetFixAction, which returns the repair text given
                // when the row was built.
                var currListViewItem = ListView_HardwareDeviceList.Items[(int)HardwareOrder.ETHERNET1] as HardwareListViewItem;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.ETHERNET1].ImageIndex = 2;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.ETHERNET1].SubItems[2].Text =
                    currListViewItem.GetFixAction();
            }

            if (m_controller.m_eth2IsUp)
            {
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.ETHERNET2].ImageIndex = 0;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.ETHERNET2].SubItems[2].Text = "";
            }
            else
            {
                var currListViewItem = ListView_HardwareDeviceList.Items[(int)HardwareOrder.ETHERNET2] as HardwareListViewItem;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.ETHERNET2].ImageIndex = 2;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.ETHERNET2].SubItems[2].Text =
                    currListViewItem.GetFixAction();
            }

            // The power supply and fan checks follow the same green/red pattern as ethernet, each
            // reading its own controller flag.
            if (m_controller.m_psu1IsGood)
            {
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.POWERPRIMARY].ImageIndex = 0;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.POWERPRIMARY].SubItems[2].Text = "";
            }
            else
            {
                var currListViewItem = ListView_HardwareDeviceList.Items[(int)HardwareOrder.POWERPRIMARY] as HardwareListViewItem;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.POWERPRIMARY].ImageIndex = 2;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.POWERPRIMARY].SubItems[2].Text =
                    currListViewItem.GetFixAction();
            }

            if (m_controller.m_psu2IsGood)
            {
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.POWERSECONDARY].ImageIndex = 0;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.POWERSECONDARY].SubItems[2].Text = "";
            }
            else
            {
                var currListViewItem = ListView_HardwareDeviceList.Items[(int)HardwareOrder.POWERSECONDARY] as HardwareListViewItem;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.POWERSECONDARY].ImageIndex = 2;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.POWERSECONDARY].SubItems[2].Text =
                    currListViewItem.GetFixAction();
            }

            if (m_controller.m_fanLeftIsGood)
            {
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.FANONE].ImageIndex = 0;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.FANONE].SubItems[2].Text = "";
            }
            else
            {
                var currListViewItem = ListView_HardwareDeviceList.Items[(int)HardwareOrder.FANONE] as HardwareListViewItem;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.FANONE].ImageIndex = 2;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.FANONE].SubItems[2].Text =
                    currListViewItem.GetFixAction();
            }

            if (m_controller.m_fanRightIsGood)
            {
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.FANTWO].ImageIndex = 0;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.FANTWO].SubItems[2].Text = "";
            }
            else
            {
                var currListViewItem = ListView_HardwareDeviceList.Items[(int)HardwareOrder.FANTWO] as HardwareListViewItem;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.FANTWO].ImageIndex = 2;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.FANTWO].SubItems[2].Text =
                    currListViewItem.GetFixAction();
            }

            // Unknown case - Drive1
            if (String.IsNullOrEmpty(m_controller.m_driveAState) || (m_controller.m_driveAState == "okay"))
            {
                // Drive state is a string rather than a flag. Null, empty or "okay" gives green
                // with no action; "failed" gives red with the fix text. Any other value, such as
                // "rebuilding", gives yellow (image 1) with the rebuild message.
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.DRIVEONE].ImageIndex = 0;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.DRIVEONE].SubItems[2].Text = "";
            }
            else if (m_controller.m_driveAState == "failed")
            {
                var currListViewItem = ListView_HardwareDeviceList.Items[(int)HardwareOrder.DRIVEONE] as HardwareListViewItem;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.DRIVEONE].ImageIndex = 2;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.DRIVEONE].SubItems[2].Text =
                    currListViewItem.GetFixAction();
            }
            else
            {
                // RAID rebuild
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.DRIVEONE].ImageIndex = 1;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.DRIVEONE].SubItems[2].Text =
                    "Rebuilding RAID disk. Wait for rebuild to finish and warning light to stop flashing.";
            }

            // Unknown case - Drive2
            if (String.IsNullOrEmpty(m_controller.m_driveBState) || (m_controller.m_driveBState == "okay"))
            {
                // Drive 2 follows the same three-way rule as drive 1, using the controller's
                // second drive state.
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.DRIVETWO].ImageIndex = 0;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.DRIVETWO].SubItems[2].Text = "";
            }
            else if (m_controller.m_driveBState == "failed")
            {
                var currListViewItem = ListView_HardwareDeviceList.Items[(int)HardwareOrder.DRIVETWO] as HardwareListViewItem;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.DRIVETWO].ImageIndex = 2;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.DRIVETWO].SubItems[2].Text =
                    currListViewItem.GetFixAction();
            }
            else
            {
                // RAID rebuild
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.DRIVETWO].ImageIndex = 1;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.DRIVETWO].SubItems[2].Text =
                    "Rebuilding RAID disk. Wait for rebuild to finish and warning light to stop flashing.";
            }

            if (!m_controller.m_overTemp)
            {
                // The temperature flag is inverted compared with the others: false means normal
                // and green, true means red with the cooling advice.
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.TEMP].ImageIndex = 0;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.TEMP].SubItems[2].Text = "";
            }
            else
            {
                var currListViewItem = ListView_HardwareDeviceList.Items[(int)HardwareOrder.TEMP] as HardwareListViewItem;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.TEMP].ImageIndex = 2;
                ListView_HardwareDeviceList.Items[(int)HardwareOrder.TEMP].SubItems[2].Text = currListViewItem.GetFixAction();
            }
        }


        // Parses the data from the controller on the LastFaultButtonDetails property
        // Example of format: "^[2018-06-02 21:42:02] fan 2^[2018-06-02 20:20:35] PSU 1^[2018-06-02 20:18:04] Eth 1^[2018-06-01 18:56:01] drive_1^[2018-05-16 16:49:18] PSU 1"
        private List<FaultLogEntry> ParseFaultLog(string inputData)
        {
            // Splitting on '^' produces an empty string before the leading caret, and empty pieces
            // are skipped. The documented sample therefore yields five entries, and an empty input
            // yields an empty list. Each remaining piece is passed whole to FaultLogEntry, which
            // does its own parsing.
            List<FaultLogEntry> parsedFaultLog = new List<FaultLogEntry>();
            char[] delimiterChars = { '^' };
            string[] faultLog = inputData.Split(delimiterChars);
            foreach (string x in faultLog)
            {
                if (!String.IsNullOrEmpty(x))
                {
                    FaultLogEntry newFaultEntry = new FaultLogEntry(x);
                    parsedFaultLog.Add(newFaultEntry);
                }
            }
            return parsedFaultLog;
        }

        // Builds the fault log entries
        private void ShowFaultLog()
        {
            // Clear out current log
            listView_FaultLog.Items.Clear();
            // Always clears the log and redraws it from the controller's full fault string, so
            // repeated updates never duplicate rows.
            listView_FaultLog.ForeColor = Color.FromArgb(156, 156, 156);
            listView_FaultLog.LargeImageList = m_imageListLarge;
            listView_FaultLog.SmallImageList = m_imageListSmall;

            // alternate the light grey
            bool setGrey = true;
            // A null or empty fault string leaves the log empty, though the device icons are still
            // shown for the columns.
            if (!String.IsNullOrEmpty(m_controller.m_faultButtonDetails))
            {
                var faultLog = ParseFaultLog(m_controller.m_faultButtonDetails);
                foreach (var entry in faultLog)
                {
                    // Each entry is inserted at index 0, so the last piece in the string ends up
                    // on top: pieces A, B, C display as C, B, A. The icon call then targets row 0
                    // because that is where the entry just landed.
                    listView_FaultLog.Items.Insert(0, entry);
                    ListViewHelper.SetDeviceIcon(listView_FaultLog, 0, (int)FaultSubItemIndex.HARDWARE_ICON, entry.SubItemImageIndex());

                    // Shading follows parse order, not display order: the first, third, fifth and
                    // later odd-numbered parsed entries get the alternate color.
                    if (setGrey)
                    {
                        entry.BackColor = alterBackgroundColor;
                    }

                    setGrey = !setGrey;
                }
            }
            ListViewHelper.ShowDeviceIcon(listView_FaultLog);
        }

        // Deletes the file named in the arguments of an exited process
        private void myProcess_Exited(object sender, EventArgs e)
        {
            var p = sender as Process;
            if (p != null)
            {
                try
                {
                    File.Delete(p.StartInfo.Arguments.Replace("\"", ""));
                }
                catch (ArgumentException)
                {
                }
            }
        }
        #endregion

        #region Event Handlers

        private void linkLabel_InstallGuide_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://docs.example/ca10");
        }

        // Build up the state, drive, power supply, etc
        private void CreateHardwareListViewItems(ListView target)
        {
            // Normal color of text for Status
            target.ForeColor = Color.FromArgb(156, 156, 156);

            // initialize the list view with default green color
            target.Items.Clear();
            // The image lists must be assigned before ImageIndex values are set on the rows below.
            // Items are cleared above, so calling this again rebuilds nine rows instead of
            // appending more.
            target.LargeImageList = m_imageListLarge;
            target.SmallImageList = m_imageListSmall;

            // Every second row, starting with drive 1, gets the alternate background, so rows 0,
            // 2, 4, 6 and 8 are shaded.
            HardwareListViewItem drive1 = new HardwareListViewItem("Drive 1", "Reboot controller. If problem persists, contact tech support.", HardwareItemType.HARDWARE_TYPE_DRIVE);
            drive1.UseItemStyleForSubItems = false;
            drive1.BackColor = alterBackgroundColor;

            HardwareListViewItem drive2 = new HardwareListViewItem("Drive 2", "Reboot controller. If problem persists, contact tech support.", HardwareItemType.HARDWARE_TYPE_DRIVE);
            HardwareListViewItem ethernet1 = new HardwareListViewItem("Ethernet 1", "Check network cables, connections, and ports. Reboot controller. If problem persists, contact tech support.", HardwareItemType.HARDWARE_TYPE_ETHERNET);
            ethernet1.BackColor = alterBackgroundColor;

            HardwareListViewItem ethernet2 = new HardwareListViewItem("Ethernet 2", "Check network cables, connections, and ports. Reboot controller. If problem persists, contact tech support.", HardwareItemType.HARDWARE_TYPE_ETHERNET);
            HardwareListViewItem fan1 = new HardwareListViewItem("Fan 1", "Check fans for obstruction. Reboot controller. If problem persists, contact tech support.", HardwareItemType.HARDWARE_TYPE_FAN);
            fan1.BackColor = alterBackgroundColor;

            HardwareListViewItem fan2 = new HardwareListViewItem("Fan 2", "Check fans for obstruction. Reboot controller. If problem persists, contact tech support.", HardwareItemType.HARDWARE_TYPE_FAN);
            HardwareListViewItem powerPrimary = new HardwareListViewItem("Power 1 - Primary", "Check power cord and UPS (if used). Reboot controller. If problem persists, contact tech support", HardwareItemType.HARDWARE_TYPE_POWERSUPPLY);
            powerPrimary.BackColor = alterBackgroundColor;

            HardwareListViewItem powerSecondary = new HardwareListViewItem("Power 2 - Secondary", "Check power cord and UPS (if used). Reboot controller. If problem persists, contact tech support.", HardwareItemType.HARDWARE_TYPE_POWERSUPPLY);
            HardwareListViewItem temp = new HardwareListViewItem("Temperature", "Reduce CA-10's ambient temperature. Reboot controller. If problem persists, contact tech support.", HardwareItemType.HARDWARE_TYPE_TEMP);
            temp.BackColor = alterBackgroundColor;

            // The add order is the row order that HardwareOrder indexes in
            // SyncHardwareColorStatusToController. Reordering these lines changes which controller
            // flag colours which row.
            target.Items.Add(drive1);
            target.Items.Add(drive2);
            target.Items.Add(ethernet1);
            target.Items.Add(ethernet2);
            target.Items.Add(fan1);
            target.Items.Add(fan2);
            target.Items.Add(powerPrimary);
            target.Items.Add(powerSecondary);
            target.Items.Add(temp);

            for (int idx = 0; idx < target.Items.Count; idx++)
            {
                // Every row starts green (image 0) until the first controller update recolours it.
                // Each row's type icon is placed in its Hardware sub-item through the item's
                // SubItemImageIndex.
                target.Items[idx].ImageIndex = 0;
                var currListViewItem = target.Items[idx] as HardwareListViewItem;
                ListViewHelper.SetDeviceIcon(target, idx, (int)HardwareSubItemIndex.HARDWARE_ICON, currListViewItem.SubItemImageIndex());
            }
            ListViewHelper.ShowDeviceIcon(target);
        }

        /// <summary>
        /// Builds the rows before subscribing, because the update handler indexes those rows and
        /// would fail on an empty list. It subscribes before requesting hardware info, so any
        /// UpdateDisplay raised after the request finds the handler attached.
        /// </summary>
        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            RefreshStatus();
            // Stretches the separator to the control's width at load; its anchor keeps it
            // following later resizes.
            label_TopSeparatorLine.Width = this.Width;

            CreateHardwareListViewItems(ListView_HardwareDeviceList);
            m_controller.UpdateDisplay += M_controller_UpdateDisplay;
            m_controller.GetHardwareInfo();
        }
        #endregion

        /// <summary>
        /// A designer-only path: no controller is attached and no image lists are created here.
        /// </summary>
        public PropertiesControl()
        {
            InitializeComponent();
        }

        #region IDisposable Support

        /// <summary>
        /// Overrides the default Dispose behavior, allowing the host to explicitly dispose of objects.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The handler is detached only on explicit disposal, so the controller stops holding a
            // reference to this control and stops calling into it.
            if (disposing)
            {
                m_controller.UpdateDisplay -= this.M_controller_UpdateDisplay;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region For Device Hardware Status and Fault Log Status Updated During Runtime
        /// <summary>
        /// Matches the handler's parameterless signature so the handler can be queued through
        /// BeginInvoke.
        /// </summary>
        public delegate void M_controller_UpdateDisplay_Delegate();

        private void M_controller_UpdateDisplay()
        {
            // When the event is raised off the UI thread, BeginInvoke queues this same method on
            // the control's thread without blocking the caller. There InvokeRequired is false, and
            // the else branch updates the views.
            if (this.InvokeRequired)
            {
                M_controller_UpdateDisplay_Delegate cb = new M_controller_UpdateDisplay_Delegate(M_controller_UpdateDisplay);
                this.BeginInvoke(cb);
            }
            else
            {
                // Update Device Hardware Status Section / Fault Log Status Section
                SyncHardwareColorStatusToController();
                // Row colours are updated first, then the fault log is rebuilt from scratch from
                // the controller's current fault string.
                ShowFaultLog();
            }
        }
        #endregion

        #region Button Handlers
        private void button_ClearLogs_Click(object sender, EventArgs e)
        {
            // Only asks the controller to clear its fault details. The list here changes only when
            // ShowFaultLog runs again on a later update.
            m_controller.ClearFaultDetails();
        }

        private void button_CopyToClipboard_Click(object sender, EventArgs e)
        {
            // The count check skips an empty log, since Clipboard.SetText throws on an empty
            // string.
            if (listView_FaultLog.Items.Count > 0)
            {
                string clipboardText = "";
                foreach (var entry in listView_FaultLog.Items)
                {
                    // Every row is a FaultLogEntry because ShowFaultLog inserts nothing else. Rows
                    // are copied in display order, top row first, each followed by CRLF.
                    FaultLogEntry currLogEntry = (FaultLogEntry)entry;
                    clipboardText += currLogEntry.ToString() + "\r\n";
                }
                Clipboard.SetText(clipboardText);
            }
        }
        #endregion
    }
}
