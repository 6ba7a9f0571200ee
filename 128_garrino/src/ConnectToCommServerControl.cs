/*
 * Edits the communication server address the agent connects to and the agent's list of events.
 * Init stores the agent, loads the address and fills the event list; it must run before use and
 * can run again to reload the form. The address is saved only through Apply, which is enabled only
 * while the text matches an IPv4 address with an optional port, and leaving the control with
 * unsaved changes asks whether to keep them. Event names are added, renamed and deleted by
 * in-place label editing, each change going to the agent and the list reloading when a call fails
 * or an edit is rejected.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace garrino
{
    public class ConnectToCommServerControl : UserControl
    {
        /// <summary>
        /// Set when the text box differs from the agent's address; read by the Leave handler and
        /// cleared by Apply or a revert.
        /// </summary>
        private bool ipAddressTextBox_dirty = false;

        public ConnectToCommServerControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Turns off Apply and the event Edit and Delete buttons, then copies the agent's address
        /// into the text box; a null or throwing agent leaves the box empty.
        /// </summary>
        public void Init(Agent agent)
        {
            // Save reference to the agent that contains us.
            CommunicationAgent = agent;

            // Signal we're not dirty as user is new to this window.
            applyButton.Enabled = false;

            addEventButton.Enabled = true;
            editEventButton.Enabled = false;
            deleteEventButton.Enabled = false;

            // Populate our form from the agent class.
            try
            {
                ipAddressTextBox.Text = CommunicationAgent.CommServerAddress;
            }
            catch
            {
                ipAddressTextBox.Text = "";
            }

            // TextChanged is attached only on the first Init, after the box is filled, so loading
            // the stored address that first time does not mark the form dirty, and later Init
            // calls do not attach the handler twice.
            if (!initialized)
            {
                ipAddressTextBox.TextChanged += new System.EventHandler(this.ipAddressTextBox_TextChanged);
                initialized = true;
            }

            // Build our list of events from our agent.
            populateEventList();
        }

        /// <summary>
        /// Agent read and written by every handler here; null until Init.
        /// </summary>
        public Agent CommunicationAgent { get; set; }

        /// <summary>
        /// Yes goes through the Apply handler only while Apply is enabled, that is while the text
        /// matches the address pattern; otherwise the flag is cleared and the text is not written.
        /// No copies the agent's address back into the box.
        /// </summary>
        private void ConnectToCommServerControl_Leave(object sender, EventArgs e)
        {
            // Ask whether to keep a modified address when the user leaves the form.
            if (ipAddressTextBox_dirty)
            {
                if (MessageBox.Show(this, "Communication Server address has been modified.  Do you wish to save the current changes?", "Save Group State",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (applyButton.Enabled == true)
                    {
                        // Save our data by simulating apply button click.
                        applyButton_Click(this, new System.EventArgs());
                    }
                    else
                    {
                        // The address is not valid, so it is not saved.
                        ipAddressTextBox_dirty = false;
                    }
                }
                else
                {
                    // Undo the user's changes and clear dirty flag.
                    try
                    {
                        ipAddressTextBox.Text = CommunicationAgent.CommServerAddress;
                    }
                    catch
                    {
                        ipAddressTextBox.Text = "";
                    }

                    // Signal we're not dirty as user just reverted data.
                    applyButton.Enabled = false;
                    ipAddressTextBox_dirty = false;
                }
            }
        }

        /// <summary>
        /// Writes only when the text differs from the stored address, switching the agent to Client
        /// mode before setting the address. If the agent throws, Init reloads the form; either way
        /// Apply is disabled and the flag cleared.
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            // Save the form items to the agent.
            try
            {
                if (ipAddressTextBox.Text != CommunicationAgent?.CommServerAddress)
                {
                    CommunicationAgent.CommServerMode = CommServerMode.Client;
                    CommunicationAgent.CommServerAddress = ipAddressTextBox.Text;
                }
            }
            catch
            {
                // Reinitialize the form.
                Init(CommunicationAgent);
            }

            // Signal we're not dirty as user just saved the data.
            applyButton.Enabled = false;
            ipAddressTextBox_dirty = false;
        }

        /// <summary>
        /// Marks the form dirty once the text differs from the agent's address, or when the agent
        /// cannot be read; typing the stored value back does not clear the flag. Apply is enabled
        /// exactly when the whole text matches ipAddressPattern.
        /// </summary>
        private void ipAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (ipAddressTextBox.Text != CommunicationAgent?.CommServerAddress)
                {
                    ipAddressTextBox_dirty = true;
                }
            }
            catch
            {
                ipAddressTextBox_dirty = true;
            }

            if (ipAddressPattern.IsMatch(ipAddressTextBox.Text))
            {
                applyButton.Enabled = true;
            }
            else
            {
                applyButton.Enabled = false;
            }
        }

        /// <summary>
        /// Exact, case-sensitive match against the names shown in the list; the item being edited
        /// still shows its old text, so an unchanged name counts as a duplicate.
        /// </summary>
        private bool hasEventName(string name)
        {
            foreach (ListViewItem eventItem in eventListView.Items)
            {
                if (name == eventItem.Text)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the event list from the agent without BeginUpdate; used by Init and to resync
        /// after a failed agent call, leaving the list empty if the agent cannot be read.
        /// </summary>
        private void populateEventList()
        {
            eventListView.Items.Clear();

            try
            {
                foreach (CommServerEvent commEvent in CommunicationAgent.CommServerEvents)
                {
                    eventListView.Items.Add(commEvent.ToString());
                }
            }
            catch
            {
                eventListView.Items.Clear();
            }
        }

        /// <summary>
        /// Same rebuild inside BeginUpdate/EndUpdate so the list redraws once; AfterLabelEdit
        /// queues it to drop a rejected placeholder or rename.
        /// </summary>
        private void refreshEventList()
        {
            eventListView.BeginUpdate();
            eventListView.Items.Clear();
            try
            {
                foreach (CommServerEvent commEvent in CommunicationAgent.CommServerEvents)
                {
                    eventListView.Items.Add(commEvent.ToString());
                }
            }
            catch
            {
                eventListView.Items.Clear();
            }
            eventListView.Refresh();
            eventListView.EndUpdate();
        }

        /// <summary>
        /// A newly added item is not selected and editingEventItemLabel is null, so BeforeLabelEdit
        /// records no old name and AfterLabelEdit treats the result as a new event.
        /// </summary>
        private void addEventButton_Click(object sender, EventArgs e)
        {
            eventListView.Items.Add("New Event Name").BeginEdit();
        }

        /// <summary>
        /// Records the selected name before BeginEdit so AfterLabelEdit renames that event; nothing
        /// happens without a selection.
        /// </summary>
        private void editEventButton_Click(object sender, EventArgs e)
        {
            if (eventListView.SelectedItems.Count != 0)
            {
                editingEventItemLabel = eventListView.SelectedItems[0].Text;
                eventListView.SelectedItems[0].BeginEdit();
            }
        }

        /// <summary>
        /// A direct edit on the selected item records its text as the old name, so finishing it
        /// renames that event; an edit on an unselected item leaves the old name null and is
        /// treated as an add.
        /// </summary>
        private void eventListView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (editingEventItemLabel == null && eventListView.Items[e.Item].Selected)
            {
                editingEventItemLabel = eventListView.Items[e.Item].Text;
            }
            addEventButton.Enabled = false;
            editEventButton.Enabled = false;
            deleteEventButton.Enabled = false;
        }

        /// <summary>
        /// A null label (edit cancelled) or a name already listed rejects the edit; otherwise the
        /// old name decides between add and rename. Example: renaming Alarm to Siren calls
        /// EditCommServerEvent("Alarm", "Siren").
        /// </summary>
        private void eventListView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (e.Label != null && !hasEventName(e.Label))
            {
                if (editingEventItemLabel == null)
                {
                    try
                    {
                        CommunicationAgent.AddCommServerEvent(e.Label);
                    }
                    catch
                    {
                        populateEventList();
                    }
                }
                else
                {
                    try
                    {
                        CommunicationAgent.EditCommServerEvent(editingEventItemLabel, e.Label);
                    }
                    catch
                    {
                        populateEventList();
                    }
                }
                addEventButton.Enabled = true;
                editEventButton.Enabled = true;
                deleteEventButton.Enabled = true;
            }
            else
            {
                addEventButton.Enabled = true;
                editEventButton.Enabled = false;
                deleteEventButton.Enabled = false;

                // Queued so it runs after this handler returns and the list has finished the edit,
                // replacing the shown items with the agent's names.
                eventListView.BeginInvoke((MethodInvoker)delegate { refreshEventList(); });
            }

            // Cleared on every path so the next edit starts without an old name.
            editingEventItemLabel = null;
        }

        /// <summary>
        /// Deletes from the agent first and removes the row only if that succeeds; on failure the
        /// list is reloaded, and only Add stays enabled afterwards.
        /// </summary>
        private void deleteEventButton_Click(object sender, EventArgs e)
        {
            if (eventListView.SelectedItems.Count != 0)
            {
                try
                {
                    CommunicationAgent.DeleteCommServerEvent(eventListView.SelectedItems[0].Text);
                    eventListView.SelectedItems[0].Remove();
                }
                catch
                {
                    populateEventList();
                }
            }
            addEventButton.Enabled = true;
            editEventButton.Enabled = false;
            deleteEventButton.Enabled = false;
        }

        /// <summary>
        /// Edit and Delete follow whether an event is selected; the designer limits the list to one
        /// selection.
        /// </summary>
        private void eventListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (eventListView.SelectedItems.Count != 0)
            {
                addEventButton.Enabled = true;
                editEventButton.Enabled = true;
                deleteEventButton.Enabled = true;
            }
            else
            {
                addEventButton.Enabled = true;
                editEventButton.Enabled = false;
                deleteEventButton.Enabled = false;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.label1 = new System.Windows.Forms.Label();
            this.ipAddressTextBox = new System.Windows.Forms.TextBox();
            this.eventListView = new System.Windows.Forms.ListView();
            this.label2 = new System.Windows.Forms.Label();
            this.addEventButton = new System.Windows.Forms.Button();
            this.editEventButton = new System.Windows.Forms.Button();
            this.deleteEventButton = new System.Windows.Forms.Button();
            this.applyButton = new System.Windows.Forms.Button();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(167, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Communication Server IP Address";
            // 
            // ipAddressTextBox
            // 
            this.ipAddressTextBox.Location = new System.Drawing.Point(25, 40);
            this.ipAddressTextBox.Name = "ipAddressTextBox";
            this.ipAddressTextBox.Size = new System.Drawing.Size(121, 20);
            this.ipAddressTextBox.TabIndex = 2;
            // 
            // eventListView
            // 
            this.eventListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.eventListView.FullRowSelect = true;
            this.eventListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.eventListView.LabelEdit = true;
            this.eventListView.LabelWrap = false;
            this.eventListView.Location = new System.Drawing.Point(252, 40);
            this.eventListView.MultiSelect = false;
            this.eventListView.Name = "eventListView";
            this.eventListView.ShowGroups = false;
            this.eventListView.Size = new System.Drawing.Size(121, 125);
            this.eventListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.eventListView.TabIndex = 4;
            this.eventListView.UseCompatibleStateImageBehavior = false;
            this.eventListView.View = System.Windows.Forms.View.Details;
            this.eventListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.eventListView_AfterLabelEdit);
            this.eventListView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.eventListView_BeforeLabelEdit);
            this.eventListView.SelectedIndexChanged += new System.EventHandler(this.eventListView_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(249, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Programming Events";
            // 
            // addEventButton
            // 
            this.addEventButton.Location = new System.Drawing.Point(379, 40);
            this.addEventButton.Name = "addEventButton";
            this.addEventButton.Size = new System.Drawing.Size(51, 23);
            this.addEventButton.TabIndex = 5;
            this.addEventButton.Text = "Add";
            this.addEventButton.UseVisualStyleBackColor = true;
            this.addEventButton.Click += new System.EventHandler(this.addEventButton_Click);
            // 
            // editEventButton
            // 
            this.editEventButton.Enabled = false;
            this.editEventButton.Location = new System.Drawing.Point(379, 69);
            this.editEventButton.Name = "editEventButton";
            this.editEventButton.Size = new System.Drawing.Size(51, 23);
            this.editEventButton.TabIndex = 6;
            this.editEventButton.Text = "Edit";
            this.editEventButton.UseVisualStyleBackColor = true;
            this.editEventButton.Click += new System.EventHandler(this.editEventButton_Click);
            // 
            // deleteEventButton
            // 
            this.deleteEventButton.Enabled = false;
            this.deleteEventButton.Location = new System.Drawing.Point(379, 98);
            this.deleteEventButton.Name = "deleteEventButton";
            this.deleteEventButton.Size = new System.Drawing.Size(51, 23);
            this.deleteEventButton.TabIndex = 7;
            this.deleteEventButton.Text = "Delete";
            this.deleteEventButton.UseVisualStyleBackColor = true;
            this.deleteEventButton.Click += new System.EventHandler(this.deleteEventButton_Click);
            // 
            // applyButton
            // 
            this.applyButton.Enabled = false;
            this.applyButton.Location = new System.Drawing.Point(152, 38);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(51, 23);
            this.applyButton.TabIndex = 3;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 116;
            // 
            // ConnectToCommServerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.deleteEventButton);
            this.Controls.Add(this.editEventButton);
            this.Controls.Add(this.addEventButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.eventListView);
            this.Controls.Add(this.ipAddressTextBox);
            this.Controls.Add(this.label1);
            this.Name = "ConnectToCommServerControl";
            this.Size = new System.Drawing.Size(453, 186);
            this.Leave += new System.EventHandler(this.ConnectToCommServerControl_Leave);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Regex ipAddressPattern = new Regex("^(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)(:\\d{1,5})?$");
        private IContainer components;
        private Label label1;
        private TextBox ipAddressTextBox;
        private ListView eventListView;
        private Label label2;
        private Button addEventButton;
        private Button editEventButton;
        private Button deleteEventButton;
        private Button applyButton;
        private ColumnHeader columnHeader1;
        /// <summary>
        /// Set by the first Init once the TextChanged handler is attached.
        /// </summary>
        private bool initialized = false;

        /// <summary>
        /// Old name of the event being renamed; null means the finished edit adds a new event.
        /// </summary>
        private string editingEventItemLabel;
    }
}
