/*
 * Shows the wakeups held by an Agent as a single-column list and tells listeners which one is
 * selected. The list is filled on Load from the agent's full set of wakeups. After that it follows
 * the agent's NewWakeup and WakeupDeleted events, moving each call onto the control's thread
 * before touching the list. Each item carries its Wakeup in Tag, and the deletion and selection
 * handlers depend on that. A selection change raises EventItemChanged with the wakeup's ID and a
 * description.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Quasario.Designer.Interfaces;

namespace fenmelia
{
	/// <summary>
	/// Summary description for EventsControl.
	/// </summary>
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ListView m_list;

        /// <summary>
        /// Source of the wakeups. The constructor subscribes to its events and Dispose
        /// unsubscribes, so the agent stops calling into a disposed control.
        /// </summary>
        private readonly Agent m_agent;

        public event EventItemChangedEventHandler EventItemChanged;

        /// <summary>
        /// Constructor
        /// </summary>
        public EventsControl(Agent agent)
        {
            InitializeComponent();
            m_agent = agent;

            // Subscribing after InitializeComponent means m_list already exists when any handler
            // runs.
            m_agent.NewWakeup += new NewWakeupEventHandler(OnNewWakeup);
            m_agent.WakeupDeleted += new WakeupDeletedEventHandler(OnWakeupDeleted);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate instance still removes the handler, because delegates compare
                // equal by target and method.
                m_agent.NewWakeup -= new NewWakeupEventHandler(OnNewWakeup);
                m_agent.WakeupDeleted -= new WakeupDeletedEventHandler(OnWakeupDeleted);
                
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
            this.m_list = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // m_list
            // 
            this.m_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                      this.columnHeader1});
            this.m_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_list.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_list.FullRowSelect = true;
            this.m_list.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_list.HideSelection = false;
            this.m_list.Location = new System.Drawing.Point(0, 0);
            this.m_list.MultiSelect = false;
            this.m_list.Name = "m_list";
            this.m_list.Size = new System.Drawing.Size(240, 264);
            this.m_list.TabIndex = 11;
            this.m_list.View = System.Windows.Forms.View.Details;
            this.m_list.SelectedIndexChanged += new System.EventHandler(this.OnSelectedItemChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 234;
            // 
            // EventsControl
            // 
            this.Controls.Add(this.m_list);
            this.Name = "EventsControl";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Size = new System.Drawing.Size(240, 264);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);

		}
		#endregion

        private void OnLoad(object sender, System.EventArgs e)
        {
            RefreshEventList();
        }

        /// <summary>
        /// Storing the Wakeup in Tag lets the handlers map an item back to its ID without keeping a
        /// separate lookup.
        /// </summary>
        private ListViewItem AddWakeup(Wakeup wakeup)
        {
            ListViewItem item = new ListViewItem(wakeup.Name);
            item.Tag = wakeup;
            m_list.Items.Add(item);

            return item;
        }

		public void RefreshEventList()
		{
            // Clearing first keeps a refresh from duplicating items. Selecting the first item
            // afterwards runs through OnSelectedItemChanged, which can report that wakeup to
            // listeners.
            m_list.Items.Clear();

            foreach (Wakeup wakeup in m_agent.GetAllWakeups())
            {
                AddWakeup(wakeup);
            }

            if (m_list.Items.Count > 0)
            {
                m_list.Items[0].Selected = true;
            }
        }

        private void OnNewWakeup(Wakeup wakeup)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the same call on the UI thread and returns without waiting.
                // When the call runs there, InvokeRequired is false and it falls through.
                BeginInvoke(new NewWakeupEventHandler(OnNewWakeup), new object[] { wakeup });
                return;
            }

            ListViewItem item = AddWakeup(wakeup);
            // MultiSelect is off, so selecting the new item drops the previous selection.
            item.Selected = true;
        }

        private void OnWakeupDeleted(int id)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new WakeupDeletedEventHandler(OnWakeupDeleted), new object[] { id });
                return;
            }

            foreach (ListViewItem item in m_list.Items)
            {
                // Every Tag holds a Wakeup because AddWakeup is the only place items are added.
                // Returning after the first match removes at most one item, and an unknown id
                // leaves the list unchanged.
                if (((Wakeup)item.Tag).ID == id)
                {
                    item.Remove();
                    return;
                }
            }
        }

        private void OnSelectedItemChanged(object sender, System.EventArgs e)
        {
            // SelectedIndexChanged also fires when the selection empties, and in that case nothing
            // is raised.
            if ((EventItemChanged != null) && (m_list.SelectedItems.Count > 0))
            {
                Wakeup wakeup = m_list.SelectedItems[0].Tag as Wakeup;
                if (wakeup != null)
                {
                    EventItemChanged(wakeup.ID, $"When wakeup scene '{wakeup.Name}' executes");
                }
            }
        }
    }
}
