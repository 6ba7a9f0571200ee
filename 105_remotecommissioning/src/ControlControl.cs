/*
 * Shows the remote buttons this driver supports in a list and sends the matching driver command
 * when an entry is double-clicked or Execute is pressed. It also handles a few fixed key
 * shortcuts. LUTEntry holds a fixed table that pairs a display name, a remote button name and the
 * command to send. On load the table is filtered against the driver's AvailableButtons, and the
 * remaining entries are added to the list box, which shows each one through its ToString. Every
 * send goes through m_driver.Send, so the control holds nothing besides the driver and the list
 * contents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace remote_commissioning
{
    public class ControlControl : UserControl
    {
        private IContainer components;
        private ListBox m_lstCommands;
        private Button m_btnExecute;

        /// <summary>
        /// Supplied at construction; it decides which table entries are listed and receives every
        /// command sent from this control.
        /// </summary>
        private readonly Driver m_driver;


        public ControlControl(Driver driver)
        {
            InitializeComponent();
            this.m_driver = driver;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer Generated Code

        /// <summary>
        /// This method is required for Windows Form Designer support.
        /// Do not change the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lstCommands = new System.Windows.Forms.ListBox();
            this.m_btnExecute = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lstCommands
            // 
            this.m_lstCommands.FormattingEnabled = true;
            this.m_lstCommands.Location = new System.Drawing.Point(33, 25);
            this.m_lstCommands.Name = "m_lstCommands";
            this.m_lstCommands.Size = new System.Drawing.Size(207, 95);
            this.m_lstCommands.TabIndex = 48;
            this.m_lstCommands.DoubleClick += new System.EventHandler(this.m_lstCommands_DoubleClick);
            // 
            // m_btnExecute
            // 
            this.m_btnExecute.Location = new System.Drawing.Point(165, 126);
            this.m_btnExecute.Name = "m_btnExecute";
            this.m_btnExecute.Size = new System.Drawing.Size(75, 23);
            this.m_btnExecute.TabIndex = 50;
            this.m_btnExecute.Text = "&Execute";
            this.m_btnExecute.UseVisualStyleBackColor = true;
            this.m_btnExecute.Click += new System.EventHandler(this.m_btnExecute_Click);
            // 
            // ControlControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_btnExecute);
            this.Controls.Add(this.m_lstCommands);
            this.Name = "ControlControl";
            this.Size = new System.Drawing.Size(275, 177);
            this.KeyPress += new KeyPressEventHandler(this.ControlControl_KeyPress);
            this.ResumeLayout(false);

        }

        #endregion

        #region Helper Classes / Structures

        // Helper class/structure to make a lookup table to associate a human readible name
        // to a command and a button name
        internal class LUTEntry
        {
            /// <summary>
            /// Display label, for example "Custom Red".
            /// </summary>
            internal String m_humanName;
            /// <summary>
            /// Tested against the driver's AvailableButtons to decide whether the entry appears in
            /// the list.
            /// </summary>
            internal ButtonNames m_buttonName;
            /// <summary>
            /// Passed to the driver's Send when the entry is executed. It need not share the
            /// button's name: Mute pairs MUTE_TOGGLE with MUTE, and Volume + pairs VOLUME_UP with
            /// START_VOL_UP.
            /// </summary>
            internal Command m_command;

            public LUTEntry(String humanName, ButtonNames buttonName, Command command)
            {
                this.m_humanName = humanName;
                this.m_buttonName = buttonName;
                this.m_command = command;
            }

            // All possible entries that we can send to the remote (with the corresponding
            // button name that would flash on the remote to work with this driver)
            public static List<LUTEntry> GetPossibleEntries()
            {
                // Builds a new list of 48 entries on each call. The order here is the order the
                // list box shows after filtering.
                List<LUTEntry> ids = new List<LUTEntry>();
                ids.Add(new LUTEntry("Room Off", ButtonNames.ROOM_OFF, Command.ROOM_OFF));
                ids.Add(new LUTEntry("Watch", ButtonNames.SELECT_LAST_WATCH, Command.SELECT_LAST_WATCH));
                ids.Add(new LUTEntry("Listen", ButtonNames.SELECT_LAST_LISTEN, Command.SELECT_LAST_LISTEN));
                ids.Add(new LUTEntry("Quasario", ButtonNames.QUASARIO, Command.QUASARIO));

                ids.Add(new LUTEntry("Custom Red", ButtonNames.PROGRAM_A, Command.PROGRAM_A));
                ids.Add(new LUTEntry("Custom Green", ButtonNames.PROGRAM_B, Command.PROGRAM_B));
                ids.Add(new LUTEntry("Custom Yellow", ButtonNames.PROGRAM_C, Command.PROGRAM_C));
                ids.Add(new LUTEntry("Custom Blue", ButtonNames.PROGRAM_D, Command.PROGRAM_D));
                ids.Add(new LUTEntry("Volume +", ButtonNames.VOLUME_UP, Command.START_VOL_UP));
                ids.Add(new LUTEntry("Volume -", ButtonNames.VOLUME_DOWN, Command.START_VOL_DOWN));

                ids.Add(new LUTEntry("Up", ButtonNames.UP, Command.UP));
                ids.Add(new LUTEntry("Down", ButtonNames.DOWN, Command.DOWN));
                ids.Add(new LUTEntry("Left", ButtonNames.LEFT, Command.LEFT));
                ids.Add(new LUTEntry("Right", ButtonNames.RIGHT, Command.RIGHT));
                ids.Add(new LUTEntry("Select", ButtonNames.ENTER, Command.ENTER));
                ids.Add(new LUTEntry("Channel +", ButtonNames.CHANNEL_UP, Command.CHANNEL_UP));
                ids.Add(new LUTEntry("Channel -", ButtonNames.CHANNEL_DOWN, Command.CHANNEL_DOWN));

                ids.Add(new LUTEntry("Guide", ButtonNames.GUIDE, Command.GUIDE));
                ids.Add(new LUTEntry("Mute", ButtonNames.MUTE_TOGGLE, Command.MUTE));

                ids.Add(new LUTEntry("Previous", ButtonNames.RECALL, Command.RECALL));
                ids.Add(new LUTEntry("Info", ButtonNames.INFO, Command.INFO));
                ids.Add(new LUTEntry("Page Up", ButtonNames.PAGE_UP, Command.PAGE_UP));
                ids.Add(new LUTEntry("Page Down", ButtonNames.PAGE_DOWN, Command.PAGE_DOWN));
                ids.Add(new LUTEntry("Menu", ButtonNames.MENU, Command.MENU));
                ids.Add(new LUTEntry("Cancel", ButtonNames.CANCEL, Command.CANCEL));
                ids.Add(new LUTEntry("Function", ButtonNames.FUNCTION, Command.FUNCTION));
                ids.Add(new LUTEntry("Exit", ButtonNames.EXIT, Command.EXIT));

                ids.Add(new LUTEntry("Play", ButtonNames.PLAY, Command.PLAY));
                ids.Add(new LUTEntry("Pause", ButtonNames.PAUSE, Command.PAUSE));
                ids.Add(new LUTEntry("DVR", ButtonNames.PVR, Command.PVR));
                ids.Add(new LUTEntry("<<", ButtonNames.SKIP_REV, Command.SKIP_REV));
                ids.Add(new LUTEntry(">>", ButtonNames.SKIP_FWD, Command.SKIP_FWD));
                ids.Add(new LUTEntry("<", ButtonNames.SCAN_REV, Command.SCAN_REV));
                ids.Add(new LUTEntry(">", ButtonNames.SCAN_FWD, Command.SCAN_FWD));
                ids.Add(new LUTEntry("Stop", ButtonNames.STOP, Command.STOP));
                ids.Add(new LUTEntry("Record", ButtonNames.RECORD, Command.RECORD));

                ids.Add(new LUTEntry("0", ButtonNames.NUMBER_0, Command.NUMBER_0));
                ids.Add(new LUTEntry("1", ButtonNames.NUMBER_1, Command.NUMBER_1));
                ids.Add(new LUTEntry("2", ButtonNames.NUMBER_2, Command.NUMBER_2));
                ids.Add(new LUTEntry("3", ButtonNames.NUMBER_3, Command.NUMBER_3));
                ids.Add(new LUTEntry("4", ButtonNames.NUMBER_4, Command.NUMBER_4));
                ids.Add(new LUTEntry("5", ButtonNames.NUMBER_5, Command.NUMBER_5));
                ids.Add(new LUTEntry("6", ButtonNames.NUMBER_6, Command.NUMBER_6));
                ids.Add(new LUTEntry("7", ButtonNames.NUMBER_7, Command.NUMBER_7));
                ids.Add(new LUTEntry("8", ButtonNames.NUMBER_8, Command.NUMBER_8));
                ids.Add(new LUTEntry("9", ButtonNames.NUMBER_9, Command.NUMBER_9));
                ids.Add(new LUTEntry("* (Star)", ButtonNames.STAR, Command.ASTERIK));
                ids.Add(new LUTEntry("# (Pound)", ButtonNames.POUND, Command.POUND));


                return ids;
            }

            /// <summary>
            /// The list box displays each item through ToString, so this is the visible label.
            /// </summary>
            public override string ToString()
            {
                return m_humanName;
            }
        }

        #endregion

        #region Private Functions

        // Returns a list of entries that are available on this controller/remote
        private List<LUTEntry> GetAvailableEntries()
        {
            List<LUTEntry> availableEntries = new List<LUTEntry>();

            // Keeps only entries whose button the driver reports in AvailableButtons and preserves
            // table order. If the driver reports none of them, the list box stays empty.
            foreach (LUTEntry lut in LUTEntry.GetPossibleEntries())
            {
                if (m_driver.AvailableButtons.Contains(lut.m_buttonName))
                {
                    availableEntries.Add(lut);
                }
            }

            return availableEntries;
        }// end of method GetAvailableEntries()


        // Populate the m_lstCommands control with buttons/commands stored in LUT
        private void populateList(List<LUTEntry> entries)
        {
            // Appends to whatever the list already holds without clearing it, so a second call
            // would list each entry twice.
            foreach (LUTEntry lut in entries)
            {
                m_lstCommands.Items.Add(lut);
            }
        }// end of populateList() method


        #endregion

        #region Control Overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The list is filled once, when the control first loads, so later changes to the
            // driver's AvailableButtons are not reflected in it.
            this.populateList(this.GetAvailableEntries());
        }
        #endregion

        #region Events

        // Event handler for getting keypresses while the form is up
        private void ControlControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digit keys act like a direction pad: 4 is left, 6 right, 8 up and 2 down. Enter
            // sends ENTER and 0 sends PIP. A key character matches at most one of these checks, so
            // each keypress sends at most one command, and other keys are ignored. These shortcuts
            // skip the available-buttons filter and send whatever the driver receives.
            if ('4' == e.KeyChar)
                m_driver.Send(Command.LEFT);

            if ('6' == e.KeyChar)
                m_driver.Send(Command.RIGHT);

            if ('8' == e.KeyChar)
                m_driver.Send(Command.UP);

            if ('2' == e.KeyChar)
                m_driver.Send(Command.DOWN);

            if ('\r' == e.KeyChar)
                m_driver.Send(Command.ENTER);
            
            if('0' == e.KeyChar)
                m_driver.Send(Command.PIP);
        }

        private void sendSelectedItem()
        {
            // SelectedItem is null when nothing is selected, hence the early return. Every item
            // was added as a LUTEntry, so the cast holds.
            LUTEntry selLUT = (LUTEntry)m_lstCommands.SelectedItem;
            if (selLUT == null)
                return;
            m_driver.Send(selLUT.m_command);
        }

        // Event handler for send button press
        private void m_btnExecute_Click(object sender, EventArgs e)
        {
            // Follows the same path as a double-click, and clicking with no selection sends
            // nothing.
            sendSelectedItem();
        }

        // Event handler for double click on listbox button/command pair
        private void m_lstCommands_DoubleClick(object sender, EventArgs e)
        {
            if (m_lstCommands.SelectedItem != null)
            {
                sendSelectedItem();
            }
        }

        #endregion
    }
}
