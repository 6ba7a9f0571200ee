/*
 * Lets the user maintain the agent's communication server events and residence controllers in two
 * list views, sending each add, rename and delete to the agent held in CommunicationAgent. Init
 * must be called after construction; it stores the agent and fills both lists from the agent.
 * Event names are edited in place: the Add and Edit buttons start a label edit, and
 * BeforeLabelEdit and AfterLabelEdit share editingEventItemLabel and addingEventItem to tell an
 * add from a rename. Rejected edits are undone by rebuilding the list afterwards. Controllers go
 * through modal dialogs, and a failed agent call makes the affected list reload from the agent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace garrino
{
    public class BecomeACommServerControl : UserControl
    {
        /// <summary>
        /// Sets the starting button states: only Add is usable for events until one is selected,
        /// and controller Edit and Delete stay off until a controller is selected, which the
        /// designer alone would leave enabled.
        /// </summary>
        public BecomeACommServerControl()
        {
            InitializeComponent();
            this.addEventButton.Enabled = true;
            this.editEventButton.Enabled = false;
            this.deleteEventButton.Enabled = false;
            this.editControllerButton.Enabled = false;
            this.deleteControllerButton.Enabled = false;
        }

        /// <summary>
        /// Must run before the lists can show anything; the events list is filled before the
        /// controllers list, and each stays empty if the agent is null or its collection throws.
        /// </summary>
        public void Init(Agent agent)
        {
            // Save reference to the agent that contains us.
            CommunicationAgent = agent;

            // Build our lists of events and controllers from our agent.
            populateEventList();

            populateControllerList();
        }

        /// <summary>
        /// Agent that every list operation reads from and writes to; null until Init sets it.
        /// </summary>
        public Agent CommunicationAgent { get; set; }

        /// <summary>
        /// Rebuilds the event list from the agent inside BeginUpdate/EndUpdate so the control
        /// redraws once; AfterLabelEdit queues it through BeginInvoke to undo a rejected edit. If
        /// reading the agent throws, the list is left empty.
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
        /// Compares against the names shown in the list, not the agent, with an exact
        /// case-sensitive match. The item being edited still shows its old text at this point, so
        /// an unchanged name counts as a duplicate, while renaming Alarm to alarm passes.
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
        /// Old name of the event being renamed; null means the finished edit is an add. Set by the
        /// Edit button or BeforeLabelEdit and cleared at the end of every AfterLabelEdit.
        /// </summary>
        private string editingEventItemLabel;

        /// <summary>
        /// True while the label edit is for the placeholder added by the Add button.
        /// </summary>
        private bool addingEventItem;

        /// <summary>
        /// Fills the event list with each event's ToString text; used by Init and to resync after a
        /// failed agent call. A null agent or a throwing collection leaves the list empty.
        /// </summary>
        private void populateEventList()
        {
            eventListView.Clear();

            try
            {
                foreach (CommServerEvent commEvent in CommunicationAgent.CommServerEvents)
                {
                    eventListView.Items.Add(commEvent.ToString());
                }
            }
            catch
            {
                eventListView.Clear();
            }
        }

        /// <summary>
        /// Adds a placeholder item and opens it for editing; the flag stops BeforeLabelEdit from
        /// recording the placeholder text as an old name, so AfterLabelEdit adds a new event.
        /// </summary>
        private void addEventButton_Click(object sender, EventArgs e)
        {
            addingEventItem = true;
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
        /// Catches edits the user starts directly on an item, since the list allows label editing,
        /// by recording its current text as the name to rename; skipped when the Edit or Add button
        /// already set the edit up. Event buttons stay disabled until the edit ends.
        /// </summary>
        private void eventListView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (editingEventItemLabel == null && !addingEventItem)
                editingEventItemLabel = eventListView.Items[e.Item].Text;
            addEventButton.Enabled = false;
            editEventButton.Enabled = false;
            deleteEventButton.Enabled = false;
        }

        /// <summary>
        /// Accepts the edit only when a label was entered (e.Label is null on cancel) and is not
        /// already listed. Example: with events Alarm and Door, adding Gate calls
        /// AddCommServerEvent("Gate"), renaming Alarm to Siren calls EditCommServerEvent("Alarm",
        /// "Siren"), and typing Door takes the reject branch.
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
                        // On failure the list is reloaded so it shows what the agent actually
                        // holds.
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

                // Queued with BeginInvoke so the rebuild runs after this handler returns and the
                // list view has finished the edit; it drops an unsaved placeholder and restores a
                // rejected rename from the agent's names.
                eventListView.BeginInvoke((MethodInvoker)delegate { refreshEventList(); });
            }

            // Both flags are reset on every path so the next edit starts as a possible direct
            // rename.
            editingEventItemLabel = null;
            addingEventItem = false;
        }

        /// <summary>
        /// Deletes from the agent first and removes the row only if that call succeeds; on failure
        /// the list is reloaded. With no selection left afterwards, only Add stays enabled.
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
        /// Each row holds Name, Address, Extension and Group as subitems 0 to 3, matching the
        /// column order; the edit and delete handlers read them back by these indexes. The list is
        /// left empty if the agent cannot supply controllers.
        /// </summary>
        private void populateControllerList()
        {
            residenceControllersListView.Items.Clear();

            try
            {
                foreach (ResidenceController residenceController in CommunicationAgent.CommServerControllers)
                {
                    ListViewItem i = new ListViewItem(new string[] { residenceController.Name, residenceController.Address, residenceController.Extension, residenceController.Group });
                    residenceControllersListView.Items.Add(i);
                }
            }
            catch
            {
                residenceControllersListView.Items.Clear();
            }
        }

        /// <summary>
        /// Wraps the dialog's single controller in a list because the agent's add call takes a
        /// list, the same call bulk add uses. Failures are ignored and the view is rebuilt from the
        /// agent either way, so it shows only what was stored.
        /// </summary>
        private void addControllerButton_Click(object sender, EventArgs e)
        {
            AddEditResidenceControllerForm addEditResidenceControllerForm = new AddEditResidenceControllerForm(CommunicationAgent);
            if (addEditResidenceControllerForm.ShowDialog(this) == DialogResult.OK)
            {
                List<ResidenceController> residenceControllers = new List<ResidenceController>();
                residenceControllers.Add(addEditResidenceControllerForm.Controller);
                try
                {
                    CommunicationAgent.AddCommServerController(residenceControllers);
                }
                catch { }
                populateControllerList();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // whether or not the user confirmed.
            addEditResidenceControllerForm.Dispose();
        }

        /// <summary>
        /// Same flow as a single add, passing the dialog's whole Controllers collection in one
        /// agent call.
        /// </summary>
        private void bulkAddButton_Click(object sender, EventArgs e)
        {
            AddBulkResidenceControllerForm addBulkResidenceControllerForm = new AddBulkResidenceControllerForm(CommunicationAgent);
            if (addBulkResidenceControllerForm.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    CommunicationAgent.AddCommServerController(addBulkResidenceControllerForm.Controllers);
                }
                catch { }
                populateControllerList();
            }
            addBulkResidenceControllerForm.Dispose();
        }

        /// <summary>
        /// Reached only with exactly one row selected, since the selection handler disables Edit
        /// otherwise. Rebuilds the controller from the row's four subitems for the dialog, then
        /// edits by OriginalController.Name so a changed name still finds the stored entry.
        /// </summary>
        private void editControllerButton_Click(object sender, EventArgs e)
        {
            ListViewItem lvi = residenceControllersListView.SelectedItems[0];
            ResidenceController controller = new ResidenceController(lvi.SubItems[0].Text, lvi.SubItems[1].Text, lvi.SubItems[2].Text, lvi.SubItems[3].Text);
            AddEditResidenceControllerForm addEditResidenceControllerForm = new AddEditResidenceControllerForm(CommunicationAgent, controller);
            if (addEditResidenceControllerForm.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    CommunicationAgent.EditCommServerController(addEditResidenceControllerForm.OriginalController.Name, addEditResidenceControllerForm.Controller);
                }
                catch
                {
                    populateControllerList();
                }
                // The row is updated in place from the dialog's values instead of reloading the
                // list.
                lvi.SubItems[0].Text = addEditResidenceControllerForm.Controller.Name;
                lvi.SubItems[1].Text = addEditResidenceControllerForm.Controller.Address;
                lvi.SubItems[2].Text = addEditResidenceControllerForm.Controller.Extension;
                lvi.SubItems[3].Text = addEditResidenceControllerForm.Controller.Group;
            }
            addEditResidenceControllerForm.Dispose();
        }

        /// <summary>
        /// Removes every selected row from the view while collecting names, then deletes them in
        /// one agent call; if that fails the list is reloaded to bring back what the agent still
        /// holds. Example: selecting rows A and B sends ["A", "B"].
        /// </summary>
        private void deleteControllerButton_Click(object sender, EventArgs e)
        {
            if (residenceControllersListView.SelectedItems.Count != 0)
            {
                List<string> names = new List<string>();
                foreach (ListViewItem lvi in residenceControllersListView.SelectedItems)
                {
                    names.Add(lvi.SubItems[0].Text);
                    lvi.Remove();
                }
                try
                {
                    CommunicationAgent.DeleteCommServerController(names);
                }
                catch
                {
                    populateControllerList();
                }
                editControllerButton.Enabled = false;
                deleteControllerButton.Enabled = false;
            }
        }

        /// <summary>
        /// Edit needs exactly one selected controller and Delete at least one, so two or more
        /// selected enables only Delete.
        /// </summary>
        private void residenceControllersListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (residenceControllersListView.SelectedItems.Count > 1)
            {
                editControllerButton.Enabled = false;
                deleteControllerButton.Enabled = true;
            }
            else if (residenceControllersListView.SelectedItems.Count == 1)
            {
                editControllerButton.Enabled = true;
                deleteControllerButton.Enabled = true;
            }
            else
            {
                editControllerButton.Enabled = false;
                deleteControllerButton.Enabled = false;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's component container is disposed only on an explicit Dispose, before
            // the base class cleanup.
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
            this.eventListView = new System.Windows.Forms.ListView();
            this.label2 = new System.Windows.Forms.Label();
            this.addEventButton = new System.Windows.Forms.Button();
            this.editEventButton = new System.Windows.Forms.Button();
            this.deleteEventButton = new System.Windows.Forms.Button();
            this.residenceControllersListView = new System.Windows.Forms.ListView();
            this.columnHeader_name = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_address = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_extension = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_group = new System.Windows.Forms.ColumnHeader();
            this.addControllerButton = new System.Windows.Forms.Button();
            this.editControllerButton = new System.Windows.Forms.Button();
            this.deleteControllerButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.bulkAddButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // eventListView
            // 
            this.eventListView.FullRowSelect = true;
            this.eventListView.LabelEdit = true;
            this.eventListView.LabelWrap = false;
            this.eventListView.Location = new System.Drawing.Point(6, 24);
            this.eventListView.MultiSelect = false;
            this.eventListView.Name = "eventListView";
            this.eventListView.ShowGroups = false;
            this.eventListView.Size = new System.Drawing.Size(121, 125);
            this.eventListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.eventListView.TabIndex = 2;
            this.eventListView.UseCompatibleStateImageBehavior = false;
            this.eventListView.View = System.Windows.Forms.View.List;
            this.eventListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.eventListView_AfterLabelEdit);
            this.eventListView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.eventListView_BeforeLabelEdit);
            this.eventListView.SelectedIndexChanged += new System.EventHandler(this.eventListView_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Programming Events";
            // 
            // addEventButton
            // 
            this.addEventButton.Location = new System.Drawing.Point(133, 24);
            this.addEventButton.Name = "addEventButton";
            this.addEventButton.Size = new System.Drawing.Size(51, 23);
            this.addEventButton.TabIndex = 4;
            this.addEventButton.Text = "Add";
            this.addEventButton.UseVisualStyleBackColor = true;
            this.addEventButton.Click += new System.EventHandler(this.addEventButton_Click);
            // 
            // editEventButton
            // 
            this.editEventButton.Enabled = false;
            this.editEventButton.Location = new System.Drawing.Point(133, 53);
            this.editEventButton.Name = "editEventButton";
            this.editEventButton.Size = new System.Drawing.Size(51, 23);
            this.editEventButton.TabIndex = 5;
            this.editEventButton.Text = "Edit";
            this.editEventButton.UseVisualStyleBackColor = true;
            this.editEventButton.Click += new System.EventHandler(this.editEventButton_Click);
            // 
            // deleteEventButton
            // 
            this.deleteEventButton.Enabled = false;
            this.deleteEventButton.Location = new System.Drawing.Point(133, 82);
            this.deleteEventButton.Name = "deleteEventButton";
            this.deleteEventButton.Size = new System.Drawing.Size(51, 23);
            this.deleteEventButton.TabIndex = 6;
            this.deleteEventButton.Text = "Delete";
            this.deleteEventButton.UseVisualStyleBackColor = true;
            this.deleteEventButton.Click += new System.EventHandler(this.deleteEventButton_Click);
            // 
            // residenceControllersListView
            // 
            this.residenceControllersListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_name,
            this.columnHeader_address,
            this.columnHeader_extension,
            this.columnHeader_group});
            this.residenceControllersListView.FullRowSelect = true;
            this.residenceControllersListView.Location = new System.Drawing.Point(6, 207);
            this.residenceControllersListView.Name = "residenceControllersListView";
            this.residenceControllersListView.Size = new System.Drawing.Size(448, 324);
            this.residenceControllersListView.TabIndex = 9;
            this.residenceControllersListView.UseCompatibleStateImageBehavior = false;
            this.residenceControllersListView.View = System.Windows.Forms.View.Details;
            this.residenceControllersListView.SelectedIndexChanged += new System.EventHandler(this.residenceControllersListView_SelectedIndexChanged);
            // 
            // columnHeader_name
            // 
            this.columnHeader_name.Text = "Name";
            this.columnHeader_name.Width = 121;
            // 
            // columnHeader_address
            // 
            this.columnHeader_address.Text = "IP Address";
            this.columnHeader_address.Width = 126;
            // 
            // columnHeader_extension
            // 
            this.columnHeader_extension.Text = "Extension";
            this.columnHeader_extension.Width = 67;
            // 
            // columnHeader_group
            // 
            this.columnHeader_group.Text = "Group";
            this.columnHeader_group.Width = 129;
            // 
            // addControllerButton
            // 
            this.addControllerButton.Location = new System.Drawing.Point(460, 207);
            this.addControllerButton.Name = "addControllerButton";
            this.addControllerButton.Size = new System.Drawing.Size(75, 23);
            this.addControllerButton.TabIndex = 10;
            this.addControllerButton.Text = "Add";
            this.addControllerButton.UseVisualStyleBackColor = true;
            this.addControllerButton.Click += new System.EventHandler(this.addControllerButton_Click);
            // 
            // editControllerButton
            // 
            this.editControllerButton.Location = new System.Drawing.Point(460, 265);
            this.editControllerButton.Name = "editControllerButton";
            this.editControllerButton.Size = new System.Drawing.Size(75, 23);
            this.editControllerButton.TabIndex = 11;
            this.editControllerButton.Text = "Edit";
            this.editControllerButton.UseVisualStyleBackColor = true;
            this.editControllerButton.Click += new System.EventHandler(this.editControllerButton_Click);
            // 
            // deleteControllerButton
            // 
            this.deleteControllerButton.Location = new System.Drawing.Point(460, 294);
            this.deleteControllerButton.Name = "deleteControllerButton";
            this.deleteControllerButton.Size = new System.Drawing.Size(75, 23);
            this.deleteControllerButton.TabIndex = 12;
            this.deleteControllerButton.Text = "Delete";
            this.deleteControllerButton.UseVisualStyleBackColor = true;
            this.deleteControllerButton.Click += new System.EventHandler(this.deleteControllerButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 189);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Residence Controllers";
            // 
            // bulkAddButton
            // 
            this.bulkAddButton.Location = new System.Drawing.Point(460, 236);
            this.bulkAddButton.Name = "bulkAddButton";
            this.bulkAddButton.Size = new System.Drawing.Size(75, 23);
            this.bulkAddButton.TabIndex = 14;
            this.bulkAddButton.Text = "Add Multiple";
            this.bulkAddButton.UseVisualStyleBackColor = true;
            this.bulkAddButton.Click += new System.EventHandler(this.bulkAddButton_Click);
            // 
            // BecomeACommServerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bulkAddButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.deleteControllerButton);
            this.Controls.Add(this.editControllerButton);
            this.Controls.Add(this.addControllerButton);
            this.Controls.Add(this.residenceControllersListView);
            this.Controls.Add(this.deleteEventButton);
            this.Controls.Add(this.editEventButton);
            this.Controls.Add(this.addEventButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.eventListView);
            this.Name = "BecomeACommServerControl";
            this.Size = new System.Drawing.Size(541, 558);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Designer component container; Dispose releases it when it is not null.
        /// </summary>
        private IContainer components;
        private ListView eventListView;
        private Label label2;
        private Button addEventButton;
        private Button editEventButton;
        private Button deleteEventButton;
        private ListView residenceControllersListView;
        private ColumnHeader columnHeader_name;
        private ColumnHeader columnHeader_address;
        private ColumnHeader columnHeader_extension;
        private ColumnHeader columnHeader_group;
        private Button addControllerButton;
        private Button editControllerButton;
        private Button deleteControllerButton;
        private Label label1;
        private Button bulkAddButton;
    }
}
