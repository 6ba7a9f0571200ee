/*
 * Shows the remote-control buttons a driver supports and sends the matching command to it. On
 * load, the fixed LUTEntry table is filtered by the driver's AvailableButtons, and the surviving
 * entries fill the list box in table order. The Execute button or a double-click sends the
 * selected entry's command. Separately, digit and Enter keys delivered through KeyPress send
 * navigation commands straight to the driver without consulting the list. Every send goes through
 * the driver held by the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;

using Quasario.Common;
using Quasario.Common.Driver;
using Microsoft.Win32;

namespace brivedex
{
	public class ControlControl : UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private ListBox m_lstCommands;
        private Button m_btnExecute;

        private readonly Driver m_driver;

		/// <summary>
		/// One row of the lookup table holds the label shown in the list, the ButtonNames value
		/// checked against the driver's buttons, and the Command actually sent. The two enum values
		/// do not always share a name: VOLUME_UP pairs with PULSE_VOL_UP and STAR with ASTERIK, so
		/// filtering and sending each use their own field.
		/// </summary>
		internal class LUTEntry
		{
            public LUTEntry(string humanName, ButtonNames buttonName, Command command)
            {
                m_humanName = humanName;
                m_buttonName = buttonName;
                m_command = command;
            }
            /// <summary>
            /// Builds a new list on every call, and its order is the order entries appear in the
            /// list box. To offer another button, add a row here with both its ButtonNames and
            /// Command values.
            /// </summary>
            public static List<LUTEntry> GetPossibleEntries()
            {
                return new List<LUTEntry>
                {
                    new LUTEntry("Room Off/Off", ButtonNames.ROOM_OFF, Command.ROOM_OFF),
                    new LUTEntry("Watch", ButtonNames.SELECT_LAST_WATCH, Command.SELECT_LAST_WATCH),
                    new LUTEntry("Listen", ButtonNames.SELECT_LAST_LISTEN, Command.SELECT_LAST_LISTEN),
                    new LUTEntry("Quasario", ButtonNames.QUASARIO, Command.QUASARIO),

                    new LUTEntry("Custom 1", ButtonNames.CUSTOM_1, Command.CUSTOM_1),
                    new LUTEntry("Custom 2", ButtonNames.CUSTOM_2, Command.CUSTOM_2),	
                    new LUTEntry("Custom 3", ButtonNames.CUSTOM_3, Command.CUSTOM_3),
                    
                    new LUTEntry("Custom Red", ButtonNames.PROGRAM_A, Command.PROGRAM_A),
                    new LUTEntry("Custom Green", ButtonNames.PROGRAM_B, Command.PROGRAM_B),
                    new LUTEntry("Custom Yellow", ButtonNames.PROGRAM_C, Command.PROGRAM_C),
                    new LUTEntry("Custom Blue", ButtonNames.PROGRAM_D, Command.PROGRAM_D),
                    
                    new LUTEntry("Volume +", ButtonNames.VOLUME_UP, Command.PULSE_VOL_UP),
                    new LUTEntry("Volume -", ButtonNames.VOLUME_DOWN, Command.PULSE_VOL_DOWN),
                    new LUTEntry("Up", ButtonNames.UP, Command.UP),			
                    new LUTEntry("Down", ButtonNames.DOWN, Command.DOWN),
                    new LUTEntry("Left", ButtonNames.LEFT, Command.LEFT),
                    new LUTEntry("Right", ButtonNames.RIGHT, Command.RIGHT),
                    new LUTEntry("Select", ButtonNames.ENTER, Command.ENTER),
                    new LUTEntry("Channel +", ButtonNames.CHANNEL_UP, Command.CHANNEL_UP),	
                    new LUTEntry("Channel -", ButtonNames.CHANNEL_DOWN, Command.CHANNEL_DOWN),
                    new LUTEntry("Guide", ButtonNames.GUIDE, Command.GUIDE),
                    new LUTEntry("Mute", ButtonNames.MUTE_TOGGLE, Command.MUTE_TOGGLE),
                    new LUTEntry("Previous", ButtonNames.RECALL, Command.RECALL),
                    new LUTEntry("Info", ButtonNames.INFO, Command.INFO),
                    new LUTEntry("Page Up", ButtonNames.PAGE_UP, Command.PAGE_UP),
                    new LUTEntry("Page Down", ButtonNames.PAGE_DOWN, Command.PAGE_DOWN),
                    new LUTEntry("Menu", ButtonNames.MENU, Command.MENU),
                    new LUTEntry("Cancel/Back", ButtonNames.CANCEL, Command.CANCEL),
                    new LUTEntry("Function", ButtonNames.FUNCTION, Command.FUNCTION),
                    new LUTEntry("Exit", ButtonNames.EXIT, Command.EXIT),
                    
                    new LUTEntry("Play", ButtonNames.PLAY, Command.PLAY),
                    new LUTEntry("Pause", ButtonNames.PAUSE, Command.PAUSE),
                    new LUTEntry("DVR", ButtonNames.PVR, Command.PVR),
                    new LUTEntry("<<", ButtonNames.SKIP_REV, Command.SKIP_REV),
                    new LUTEntry(">>", ButtonNames.SKIP_FWD, Command.SKIP_FWD),
                    new LUTEntry("<", ButtonNames.SCAN_REV, Command.SCAN_REV),
                    new LUTEntry(">", ButtonNames.SCAN_FWD, Command.SCAN_FWD),
                    new LUTEntry("Stop", ButtonNames.STOP, Command.STOP),
                    new LUTEntry("Record", ButtonNames.RECORD, Command.RECORD),

                    new LUTEntry("0", ButtonNames.NUMBER_0, Command.NUMBER_0),
                    new LUTEntry("1", ButtonNames.NUMBER_1, Command.NUMBER_1),
                    new LUTEntry("2", ButtonNames.NUMBER_2, Command.NUMBER_2),
                    new LUTEntry("3", ButtonNames.NUMBER_3, Command.NUMBER_3),
                    new LUTEntry("4", ButtonNames.NUMBER_4, Command.NUMBER_4),
                    new LUTEntry("5", ButtonNames.NUMBER_5, Command.NUMBER_5),
                    new LUTEntry("6", ButtonNames.NUMBER_6, Command.NUMBER_6),
                    new LUTEntry("7", ButtonNames.NUMBER_7, Command.NUMBER_7),
                    new LUTEntry("8", ButtonNames.NUMBER_8, Command.NUMBER_8),
                    new LUTEntry("9", ButtonNames.NUMBER_9, Command.NUMBER_9),
                    new LUTEntry("* (Star)", ButtonNames.STAR, Command.ASTERIK),
                    new LUTEntry("# (Pound)", ButtonNames.POUND, Command.POUND)
                };
            }

            internal string m_humanName;
            internal ButtonNames m_buttonName;
            internal Command m_command;

            /// <summary>
            /// The list box shows items through ToString, so this label is what the user sees and
            /// selects.
            /// </summary>
            public override string ToString()
            {
                return m_humanName;
            }
		}

		/// <summary>
		/// Storing the driver after InitializeComponent is enough because nothing reads it until
		/// OnLoad fills the list or the user acts.
		/// </summary>
		public ControlControl(Driver driver)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
            m_driver = driver;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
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
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ControlControl_KeyPress);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Keeps only entries whose button name is in the driver's AvailableButtons, preserving
        /// table order; a driver offering none of them yields an empty list. Buttons the driver has
        /// but the table lacks are never shown.
        /// </summary>
        private List<LUTEntry> GetAvailableEntries()
        {
            List<LUTEntry> availableEntries = new List<LUTEntry>();

            List<LUTEntry> possibleEntries = LUTEntry.GetPossibleEntries();
            foreach (LUTEntry lutEntry in possibleEntries)
            {
                if (m_driver.AvailableButtons.Contains(lutEntry.m_buttonName))
                {
                    availableEntries.Add(lutEntry);
                }
            }
            return availableEntries;
        }

        /// <summary>
        /// Appends without clearing the list, so a second call would add every entry again; OnLoad
        /// is the only caller here.
        /// </summary>
        private void populateList(List<LUTEntry> entries)
        {
            foreach (LUTEntry entry in entries)
            {
                m_lstCommands.Items.Add(entry);
            }
        }

        /// <summary>
        /// base.OnLoad runs first and raises Load for any subscribers, and the list is filled from
        /// the driver after that.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            populateList(GetAvailableEntries());
        }

        /// <summary>
        /// Maps a numeric keypad layout onto navigation: 4 left, 6 right, 8 up, 2 down, Enter to
        /// ENTER and 0 to PIP. Each match sends one command and returns, and any other key does
        /// nothing. Unlike the list, these sends are not checked against AvailableButtons, and PIP
        /// has no row in the table.
        /// </summary>
        private void ControlControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ('4' == e.KeyChar)
            {
                m_driver.Send(Command.LEFT);
                return;
            }
            if ('6' == e.KeyChar)
            {
                m_driver.Send(Command.RIGHT);
                return;
            }
            if ('8' == e.KeyChar)
            {
                m_driver.Send(Command.UP);
                return;
            }
            if ('2' == e.KeyChar)
            {
                m_driver.Send(Command.DOWN);
                return;
            }
            if ('\r' == e.KeyChar)
            {
                m_driver.Send(Command.ENTER);
                return;
            }
            if ('0' == e.KeyChar)
            {
                m_driver.Send(Command.PIP);
                return;
            }

        }

        /// <summary>
        /// With nothing selected, or with a selection that is not a LUTEntry, nothing is sent.
        /// </summary>
        private void sendSelectedItem()
        {
            LUTEntry selectedEntry = m_lstCommands.SelectedItem as LUTEntry;
            if (null != selectedEntry)
            {
                m_driver.Send(selectedEntry.m_command);
            }
        }
        private void m_btnExecute_Click(object sender, EventArgs e)
        {
            sendSelectedItem();
        }

        /// <summary>
        /// Sends the current selection, the same as the Execute button, but only when one exists.
        /// </summary>
        private void m_lstCommands_DoubleClick(object sender, EventArgs e)
        {
            if (null != m_lstCommands.SelectedItem)
            {
                sendSelectedItem();
            }
        }

    }
}
