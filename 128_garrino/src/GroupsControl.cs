/*
 * Lets a user edit one intercom group: which devices belong to it, the order they are listed in,
 * and whether calls ring every member or hunt through them. Init must run first, because it stores
 * the Agent and creates the two-second debounce timer. update_group_form_data then fills the
 * right-hand list from the group's own devices, and the left-hand list from the agent's devices
 * that are not members. Adding, removing and ring-type changes are sent to the agent at once. Move
 * up and move down only restart the timer, so a burst of reorders ends in a single save_state
 * call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;

using Quasario;

namespace garrino
{
    public class GroupsControl : UserControl
    {
        /// <summary>
        /// Set only by update_group_form_data when it is given a non-null group; save_state and
        /// update_group_buttons read it without a null check.
        /// </summary>
        private IntercomGroup group_ = null;
        /// <summary>
        /// Created once in Init with a 2000 ms interval and left stopped; the move buttons start
        /// it, and the elapsed handler or update_group_form_data stops it.
        /// </summary>
        private System.Timers.Timer debounceTimer;
        /// <summary>
        /// Guards Init so that a second call neither creates a second timer nor attaches the
        /// elapsed handler again.
        /// </summary>
        private bool initialized = false;

        private System.ComponentModel.IContainer components = null;
        private ListView lstvw_not_in_group;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ListView lstvw_in_group;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private Button btn_add;
        private Button btn_remove;
        private Button moveUpButton;
        private Button moveDownButton;
        private ComboBox groupCallTypeComboBox;
        private Label groupCallTypeLabel;

        public Agent CommunicationAgent { get; set; }
        /// <summary>
        /// Device IDs at or above this value count as valid members only for mobile users; see
        /// is_valid_group_device.
        /// </summary>
        private int EXDEV_STARTID = 101000;

        public GroupsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the reorder buttons and the ring-type selector only when the agent runs in server
        /// mode and hides them in any other mode. CommunicationAgent must be set before this runs.
        /// </summary>
        public void OverideInitialize()
        {
            if (CommunicationAgent.CommServerMode == CommServerMode.Server)
            {
                moveUpButton.Visible = true;
                moveDownButton.Visible = true;
                groupCallTypeComboBox.Visible = true;
                groupCallTypeLabel.Visible = true;
            }
            else
            {
                moveUpButton.Visible = false;
                moveDownButton.Visible = false;
                groupCallTypeComboBox.Visible = false;
                groupCallTypeLabel.Visible = false;
            }
        }

        /// <summary>
        /// Later calls skip the setup, keeping the first agent and timer, but still reapply the
        /// server-mode visibility.
        /// </summary>
        public void Init(Agent agent)
        {
            if (!initialized)
            {
                CommunicationAgent = agent;
                debounceTimer = new System.Timers.Timer(2000);
                debounceTimer.Elapsed += new ElapsedEventHandler(OnDebounceTimerExpired);
                // AutoReset stays true, so the elapsed handler has to stop the timer itself or the
                // save would repeat every two seconds.
                debounceTimer.AutoReset = true;
                debounceTimer.Enabled = false;
                initialized = true;
            }

            OverideInitialize();
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            bool changes_made = false;

            foreach (ListViewItem lvi in lstvw_not_in_group.SelectedItems)
            {
                changes_made = true;
                lvi.Remove();
                lstvw_in_group.Items.Add(lvi);
                // Keeping the moved rows selected lets update_group_buttons enable the opposite
                // button, so the same rows can be moved straight back.
                lvi.Selected = true;
            }

            if (changes_made)
            {
                update_group_buttons();
                save_state();
                // As after a reorder, the groups are reloaded so the group shows this change when
                // picked again.
                CommunicationAgent.fire_group_changed();
            }
        }

        private void btn_remove_Click(object sender, EventArgs e)
        {
            bool changes_made = false;

            foreach (ListViewItem lvi in lstvw_in_group.SelectedItems)
            {
                changes_made = true;
                lvi.Remove();
                lstvw_not_in_group.Items.Add(lvi);
                lvi.Selected = true;
            }

            if (changes_made)
            {
                update_group_buttons();
                save_state();
                CommunicationAgent.fire_group_changed();
            }
        }

        private void update_group_buttons()
        {
            // The all-stations group (ID 0) cannot be edited, so add and remove stay disabled for
            // it. The lists hold rows only once update_group_form_data has set group_, so group_ is
            // read only then.
            btn_add.Enabled = lstvw_not_in_group.SelectedItems.Count > 0 && !(group_.Is_All);
            btn_remove.Enabled = lstvw_in_group.SelectedItems.Count > 0 && !(group_.Is_All);
        }

        /// <summary>
        /// Sends the whole member list in its on-screen order under the group's name, not just the
        /// change. Each row's Tag holds the device ID set in update_group_form_data. The rebuilt
        /// devices carry only ID, name and room and take the constructor defaults for every other
        /// field.
        /// </summary>
        public void save_state()
        {
            IntercomCollection device_list = new IntercomCollection();

            foreach (ListViewItem lvi in lstvw_in_group.Items)
            {
                device_list.AddLast(new IntercomDevice((int)lvi.Tag, lvi.SubItems[0].Text, lvi.SubItems[1].Text));
            }

            CommunicationAgent.send_group_device_list(group_.Name, device_list);
        }

        /// <summary>
        /// A device qualifies if its ID is below EXDEV_STARTID and it is not a door station, or if
        /// its ID is at least EXDEV_STARTID and it is a mobile user. For example, ID 5 without the
        /// door-station flag passes, while ID 101000 passes only when IsMobileUser is true.
        /// </summary>
        private bool is_valid_group_device(IntercomDevice device)
        {
            return ((device.ID < EXDEV_STARTID && !device.IsDoorstation)
                || (device.ID >= EXDEV_STARTID && device.IsMobileUser));
        }

        public void update_group_form_data(IntercomGroup group)
        {
            // A reorder still waiting on the timer belongs to the group shown now, so it is saved
            // before that group's rows are cleared. As after the timer, the groups are then reloaded
            // so the group shows its new order when picked again; that waits until this selection
            // change is done.
            if (debounceTimer != null && debounceTimer.Enabled)
            {
                debounceTimer.Stop();
                save_state();
                BeginInvoke(new MethodInvoker(CommunicationAgent.fire_group_changed));
            }
            this.lstvw_in_group.Items.Clear();
            this.lstvw_not_in_group.Items.Clear();

            if (group != null)
            {
                this.group_ = group;
                // Assigning SelectedIndex raises SelectedIndexChanged, so the handler is detached
                // around these assignments; otherwise loading a group would send a ring-type
                // change back to the agent.
                this.groupCallTypeComboBox.SelectedIndexChanged -= new EventHandler(groupCallTypeComboBox_SelectedIndexChanged);
                // Index 0 is Ring All and index 1 is Hunt, matching the item order in
                // InitializeComponent. The all-stations group always shows Ring All with the
                // selector disabled.
                this.groupCallTypeComboBox.SelectedIndex = 0;
                this.groupCallTypeComboBox.Enabled = false;
                if (!(group.Is_All))
                {
                    this.groupCallTypeComboBox.Enabled = true;
                    if (group.RingType == GroupRingType.HUNT)
                    {
                        this.groupCallTypeComboBox.SelectedIndex = 1;
                    }
                }
                this.groupCallTypeComboBox.SelectedIndexChanged += new EventHandler(groupCallTypeComboBox_SelectedIndexChanged);
                // Members keep the order of group_.Devices. Members that fail
                // is_valid_group_device get no row, so the next save_state sends a list without
                // them.
                foreach (IntercomDevice device in group_.Devices)
                {
                    ListViewItem lvi = new ListViewItem(new string[] { device.Name, device.Room });
                    if (is_valid_group_device(device))
                    {
                        lvi.Tag = device.ID;
                        this.lstvw_in_group.Items.Add(lvi);
                    }
                }

                IntercomCollection deviceSource;
                // The agent's Devices list supplies the candidates when it has entries; otherwise
                // AgentDevices is used.
                if (CommunicationAgent.Devices != null && CommunicationAgent.Devices.Count > 0)
                {
                    deviceSource = CommunicationAgent.Devices;
                }
                else
                {
                    deviceSource = CommunicationAgent.AgentDevices;
                }
                foreach (IntercomDevice device in deviceSource)
                {
                    bool exists = false;

                    foreach (IntercomDevice check_device in group_.Devices)
                    {
                        // IntercomDevice.Equals matches on ID, name and room, so a device whose
                        // name or room differs from the group's copy is also listed as available.
                        if (device.Equals(check_device))
                        {
                            exists = true;
                            break;
                        }
                    }

                    if (!exists && device.SipUser != "admin" && is_valid_group_device(device))
                    {
                        ListViewItem lvi = new ListViewItem(new string[] { device.Name, device.Room });
                        lvi.Tag = device.ID;
                        this.lstvw_not_in_group.Items.Add(lvi);
                    }
                }
            }

            // This also runs when group is null; both lists are empty then, so update_group_buttons
            // disables both buttons without reading group_.
            update_group_buttons();
        }

        private void lstvw_not_in_group_SelectedIndexChanged(object sender, EventArgs e)
        {
            update_group_buttons();
        }

        private void lstvw_in_group_SelectedIndexChanged(object sender, EventArgs e)
        {
            update_group_buttons();
        }

        /// <summary>
        /// Moves the first selected row up one place and wraps from the top to the bottom. With
        /// three rows and index 0 selected, the row is removed and reinserted at total - 1 = 2, the
        /// last slot. Only the list changes here; saving waits for the timer.
        /// </summary>
        private void moveUpButton_Click(object sender, EventArgs e)
        {
            if (lstvw_in_group.SelectedItems.Count > 0)
            {
                var selected = lstvw_in_group.SelectedItems[0];

                int i = selected.Index;
                int total = lstvw_in_group.Items.Count;
                if (i == 0)
                {
                    lstvw_in_group.Items.Remove(selected);
                    lstvw_in_group.Items.Insert(total - 1, selected);
                }
                else
                {
                    lstvw_in_group.Items.Remove(selected);
                    lstvw_in_group.Items.Insert(i - 1, selected);
                }

                // While a save is pending, reassigning Interval restarts the two-second count, so
                // the save runs two seconds after the last click rather than the first.
                if (debounceTimer.Enabled)
                {
                    debounceTimer.Interval = 2000;
                }
                else
                {
                    debounceTimer.Start();
                }
            }

        }

        /// <summary>
        /// Mirror of moveUpButton_Click: the last row wraps to index 0, and any other row moves to
        /// i + 1. With rows A, B, C and B selected, B is removed and reinserted at 2, giving A, C,
        /// B.
        /// </summary>
        private void moveDownButton_Click(object sender, EventArgs e)
        {
            if (lstvw_in_group.SelectedItems.Count > 0)
            {
                var selected = lstvw_in_group.SelectedItems[0];

                int i = selected.Index;
                int total = lstvw_in_group.Items.Count;
                if (i == total - 1)
                {
                    lstvw_in_group.Items.Remove(selected);
                    lstvw_in_group.Items.Insert(0, selected);
                }
                else
                {
                    lstvw_in_group.Items.Remove(selected);
                    lstvw_in_group.Items.Insert(i + 1, selected);
                }

                if (debounceTimer.Enabled)
                {
                    debounceTimer.Interval = 2000;
                }
                else
                {
                    debounceTimer.Start();
                }
            }
        }

        /// <summary>
        /// Elapsed fires on a thread-pool thread, so the work is marshalled to the UI thread with
        /// Invoke before the lists are read. Stopping first keeps the auto-resetting timer from
        /// firing again before the save is sent.
        /// </summary>
        private void OnDebounceTimerExpired(Object source, ElapsedEventArgs e)
        {
            if (lstvw_in_group.InvokeRequired)
            {
                lstvw_in_group.Invoke((MethodInvoker)delegate
                {
                    debounceTimer.Stop();
                    save_state();
                    CommunicationAgent.fire_group_changed();
                });
            }
        }

        /// <summary>
        /// Sends the new ring type for the shown group at once, with no debounce: index 0 sends
        /// RING_ALL and any other index sends HUNT.
        /// </summary>
        private void groupCallTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (group_ != null)
            {
                if (groupCallTypeComboBox.SelectedIndex == 0)
                {
                    CommunicationAgent.send_group_ring_type(group_.Name, GroupRingType.RING_ALL);
                }
                else
                {
                    CommunicationAgent.send_group_ring_type(group_.Name, GroupRingType.HUNT);
                }
                CommunicationAgent.fire_group_changed();


            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lstvw_not_in_group = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lstvw_in_group = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.btn_add = new System.Windows.Forms.Button();
            this.btn_remove = new System.Windows.Forms.Button();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.groupCallTypeComboBox = new System.Windows.Forms.ComboBox();
            this.groupCallTypeLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // lstvw_not_in_group
            //
            this.lstvw_not_in_group.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lstvw_not_in_group.FullRowSelect = true;
            this.lstvw_not_in_group.HideSelection = false;
            this.lstvw_not_in_group.Location = new System.Drawing.Point(13, 13);
            this.lstvw_not_in_group.Name = "lstvw_not_in_group";
            this.lstvw_not_in_group.Size = new System.Drawing.Size(240, 196);
            this.lstvw_not_in_group.TabIndex = 47;
            this.lstvw_not_in_group.UseCompatibleStateImageBehavior = false;
            this.lstvw_not_in_group.View = System.Windows.Forms.View.Details;
            this.lstvw_not_in_group.SelectedIndexChanged += new System.EventHandler(this.lstvw_not_in_group_SelectedIndexChanged);
            //
            // columnHeader1
            //
            this.columnHeader1.Text = "Available Devices";
            this.columnHeader1.Width = 125;
            //
            // columnHeader2
            //
            this.columnHeader2.Text = "Location";
            this.columnHeader2.Width = 100;
            //
            // lstvw_in_group
            //
            this.lstvw_in_group.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.lstvw_in_group.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.lstvw_in_group.FullRowSelect = true;
            this.lstvw_in_group.HideSelection = false;
            this.lstvw_in_group.Location = new System.Drawing.Point(340, 13);
            this.lstvw_in_group.Name = "lstvw_in_group";
            this.lstvw_in_group.Size = new System.Drawing.Size(240, 196);
            this.lstvw_in_group.TabIndex = 48;
            this.lstvw_in_group.UseCompatibleStateImageBehavior = false;
            this.lstvw_in_group.View = System.Windows.Forms.View.Details;
            this.lstvw_in_group.SelectedIndexChanged += new System.EventHandler(this.lstvw_in_group_SelectedIndexChanged);
            //
            // columnHeader3
            //
            this.columnHeader3.Text = "Devices in Group";
            this.columnHeader3.Width = 125;
            //
            // columnHeader4
            //
            this.columnHeader4.Text = "Location";
            this.columnHeader4.Width = 100;
            //
            // btn_add
            //
            this.btn_add.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_add.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_add.Location = new System.Drawing.Point(259, 85);
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new System.Drawing.Size(75, 23);
            this.btn_add.TabIndex = 49;
            this.btn_add.Text = "Add >>";
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            //
            // btn_remove
            //
            this.btn_remove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_remove.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_remove.Location = new System.Drawing.Point(259, 114);
            this.btn_remove.Name = "btn_remove";
            this.btn_remove.Size = new System.Drawing.Size(75, 23);
            this.btn_remove.TabIndex = 50;
            this.btn_remove.Text = "<< Remove";
            this.btn_remove.Click += new System.EventHandler(this.btn_remove_Click);
            //
            // moveUpButton
            //
            this.moveUpButton.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.moveUpButton.Location = new System.Drawing.Point(586, 85);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(29, 23);
            this.moveUpButton.TabIndex = 51;
            this.moveUpButton.Text = "á";
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            //
            // moveDownButton
            //
            this.moveDownButton.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.moveDownButton.Location = new System.Drawing.Point(586, 115);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(29, 23);
            this.moveDownButton.TabIndex = 52;
            this.moveDownButton.Text = "â";
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            //
            // groupCallTypeComboBox
            //
            this.groupCallTypeComboBox.FormattingEnabled = true;
            this.groupCallTypeComboBox.Items.AddRange(new object[] {
            "Ring All",
            "Hunt"});
            this.groupCallTypeComboBox.Location = new System.Drawing.Point(459, 215);
            this.groupCallTypeComboBox.Name = "groupCallTypeComboBox";
            this.groupCallTypeComboBox.Size = new System.Drawing.Size(121, 21);
            this.groupCallTypeComboBox.TabIndex = 53;
            this.groupCallTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.groupCallTypeComboBox_SelectedIndexChanged);
            //
            // groupCallTypeLabel
            //
            this.groupCallTypeLabel.AutoSize = true;
            this.groupCallTypeLabel.Location = new System.Drawing.Point(370, 218);
            this.groupCallTypeLabel.Name = "groupCallTypeLabel";
            this.groupCallTypeLabel.Size = new System.Drawing.Size(83, 13);
            this.groupCallTypeLabel.TabIndex = 54;
            this.groupCallTypeLabel.Text = "Group Call Type";
            //
            // GroupsControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupCallTypeLabel);
            this.Controls.Add(this.groupCallTypeComboBox);
            this.Controls.Add(this.moveDownButton);
            this.Controls.Add(this.moveUpButton);
            this.Controls.Add(this.lstvw_not_in_group);
            this.Controls.Add(this.lstvw_in_group);
            this.Controls.Add(this.btn_add);
            this.Controls.Add(this.btn_remove);
            this.Name = "GroupsControl";
            this.Size = new System.Drawing.Size(646, 247);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

} // namespace garrino
