namespace fenbenex {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;	
	using Quasario.Common;
	using Quasario.Designer.Interfaces;

	/// <summary>
	/// This control handles the determining what action triggers the current driver to send an event.
	/// </summary>
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl {
		private readonly Agent m_agent;
		/// <summary>
		/// Defaults to ACTIVATE; ItemsChanged resets it to ACTIVATE whenever the rebuilt list has
		/// rows.
		/// </summary>
		private Agent.EventOffsetIDs m_CurEventAction = Agent.EventOffsetIDs.ACTIVATE;
		private System.Windows.Forms.ListView m_list;		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public event EventItemChangedEventHandler EventItemChanged;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.RadioButton Activate_radioButton;
		private System.Windows.Forms.RadioButton Deactivate_radioButton;
		private System.Windows.Forms.RadioButton Change_radioButton;
		public delegate void formclose();

		/// <summary>
		/// Initializes a new instance of the <see cref="EventsControl"/> class.
		/// </summary>
		/// <param name="agent">The agent.</param>
		public EventsControl(Agent agent) {
			// ResizeRedraw repaints the whole control on resize, and double buffering keeps the
			// repaint from flickering.
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_agent = agent;
			// Rebuilds this list whenever scenes are added, copied or deleted elsewhere; Dispose
			// detaches the same handler.
			m_agent.ItemsChanged += new NavlistItemsChanged(ItemsChanged);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				// A new delegate for the same target and method compares equal, so this removes
				// the handler added in the constructor.
				m_agent.ItemsChanged -= new NavlistItemsChanged(ItemsChanged);
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.m_list = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.Activate_radioButton = new System.Windows.Forms.RadioButton();
			this.Deactivate_radioButton = new System.Windows.Forms.RadioButton();
			this.Change_radioButton = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// m_list
			// 
			this.m_list.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.m_list.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1});
			this.m_list.FullRowSelect = true;
			this.m_list.HideSelection = false;
			this.m_list.Location = new System.Drawing.Point(0, 8);
			this.m_list.MultiSelect = false;
			this.m_list.Name = "m_list";
			this.m_list.Size = new System.Drawing.Size(296, 144);
			this.m_list.TabIndex = 2;
			this.m_list.View = System.Windows.Forms.View.Details;
			this.m_list.SelectedIndexChanged += new System.EventHandler(this.m_list_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Media Scenes";
			this.columnHeader1.Width = 266;
			// 
			// Activate_radioButton
			// 
			this.Activate_radioButton.Location = new System.Drawing.Point(8, 168);
			this.Activate_radioButton.Name = "Activate_radioButton";
			this.Activate_radioButton.TabIndex = 3;
			this.Activate_radioButton.Tag = "ACTIVATE";
			this.Activate_radioButton.Text = "Scene Activated";
			this.Activate_radioButton.Click += new System.EventHandler(this.RadioButton_clicked);
			// 
			// Deactivate_radioButton
			// 
			this.Deactivate_radioButton.Location = new System.Drawing.Point(8, 192);
			this.Deactivate_radioButton.Name = "Deactivate_radioButton";
			this.Deactivate_radioButton.Size = new System.Drawing.Size(168, 24);
			this.Deactivate_radioButton.TabIndex = 4;
			this.Deactivate_radioButton.Tag = "DEACTIVATE";
			this.Deactivate_radioButton.Text = "Scene Deactivated";
			this.Deactivate_radioButton.Click += new System.EventHandler(this.RadioButton_clicked);
			// 
			// Change_radioButton
			// 
			this.Change_radioButton.Location = new System.Drawing.Point(8, 216);
			this.Change_radioButton.Name = "Change_radioButton";
			this.Change_radioButton.TabIndex = 5;
			this.Change_radioButton.Tag = "CHANGE";
			this.Change_radioButton.Text = "Scene Changed";
			this.Change_radioButton.Click += new System.EventHandler(this.RadioButton_clicked);
			// 
			// EventsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.Change_radioButton);
			this.Controls.Add(this.Deactivate_radioButton);
			this.Controls.Add(this.Activate_radioButton);
			this.Controls.Add(this.m_list);
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size(304, 416);
			this.Load += new System.EventHandler(this.EventsControl_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Handles the Load event of the EventsControl control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		public void EventsControl_Load(object sender, System.EventArgs e) {
			ItemsChanged();
		}


		/// <summary>
		/// Determines if the Radio buttons will be enabled or not.
		/// </summary>
		/// <value><c>true</c> if [radio buttons enabled]; otherwise, <c>false</c>.</value>
		bool RadioButtonsEnabled {
			set {
				Activate_radioButton.Enabled = value;
				Deactivate_radioButton.Enabled = value;
				Change_radioButton.Enabled = value;
			}
		}

		/// <summary>
		/// Items the changed.
		/// </summary>
		void ItemsChanged() {
			// The action is reset before the first row is selected, because selecting it raises
			// SelectedIndexChanged and the resulting EventItemChanged must already carry ACTIVATE.
			m_agent.BuildList(m_list);
			if(m_list.Items.Count > 0) {
				RadioButtonsEnabled = true;
				m_CurEventAction = Agent.EventOffsetIDs.ACTIVATE;
				Activate_radioButton.Checked = true;
				m_list.Items[0].Selected = true;
			} else {		
				// With no scenes, no row is selected and no EventItemChanged is raised.
				RadioButtonsEnabled = false;
			}
		}

		/// <summary>
		/// Handle the selection change event and cause the event view to update.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void m_list_SelectedIndexChanged(object sender, System.EventArgs e) {					
			UpdateEventView();
		}

		/// <summary>
		/// Updates the event view and sets the EventDescription based on the list selection.
		/// </summary>
		private void UpdateEventView() {
			if (EventItemChanged != null) {
				NavigationControl.NavListItem item = null;
				// MultiSelect is off, so there is at most one selected row and only the first is
				// taken.
				foreach (ListViewItem selectedItem in m_list.SelectedItems) {
					// The Tag holds the scene ID.
					item = new NavigationControl.NavListItem(selectedItem.Text, Convert.ToInt32(selectedItem.Tag));
					break;
				}
				if(item != null) {
					string description = "When media scene '" + item.Text + "' ";
					// There is no default case, so an action outside these three leaves the
					// description ending in a space.
					switch(m_CurEventAction) {
						case Agent.EventOffsetIDs.ACTIVATE:
							description += "activates";
							break;
						case Agent.EventOffsetIDs.DEACTIVATE:
							description += "deactivates";
							break;
						case Agent.EventOffsetIDs.CHANGE:
							description += "changes";
							break;
					}
					// The event ID is the scene ID plus the action's offset; IDs for different
					// scenes stay distinct only while the offsets are spaced wider than the range
					// of scene IDs.
					EventItemChanged(item.SceneID + (int)m_CurEventAction, description);
				}
			}
		}

		/// <summary>
		/// Handles the RadioButton click event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The instance containing the event data.</param>
		private void RadioButton_clicked(object sender, System.EventArgs e) {
			RadioButton button = sender as RadioButton;
			if(button != null) {
				// These strings must match the Tag values set in InitializeComponent; any other
				// Tag leaves the current action unchanged.
				switch(button.Tag.ToString()) {
					case "ACTIVATE":
						m_CurEventAction = Agent.EventOffsetIDs.ACTIVATE;
						break;
					case "DEACTIVATE":
						m_CurEventAction = Agent.EventOffsetIDs.DEACTIVATE;
						break;
					case "CHANGE":
						m_CurEventAction = Agent.EventOffsetIDs.CHANGE;
						break;
				}
				// Raises the event again so the event ID and description follow the newly chosen
				// action.
				UpdateEventView();
			}
		}
	}
}
