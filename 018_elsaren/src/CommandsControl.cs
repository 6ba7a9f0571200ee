/*
 * A user control that builds one "send room event" command for the designer. After the control
 * loads it asks the agent for the available room events and lists them in a drop-down list.
 * Whenever the radio button, the chosen event or the event data text changes, it rebuilds a
 * SEND_EVENT driver command from the current selection and raises CodeItemChanged with it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using System.ComponentModel;

namespace elsaren
{
	public class CommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		private System.Windows.Forms.RadioButton m_roomEventButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox m_eventDataBox;
		private System.Windows.Forms.ComboBox m_eventCombo;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Source of the room event list, supplied by the constructor.
		/// </summary>
		private Agent m_agent;

		public event CodeItemChangedEventHandler CodeItemChanged;

		public CommandsControl(Agent agent)
		{
			InitializeComponent();

			m_agent = agent;

			// The event list is filled from Load rather than here, because BeginInvoke in OnLoaded
			// needs the control's window handle to exist.
			Load += new EventHandler(OnLoaded);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_roomEventButton = new System.Windows.Forms.RadioButton();
			this.m_eventCombo = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.m_eventDataBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_roomEventButton
			// 
			this.m_roomEventButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_roomEventButton.Location = new System.Drawing.Point(16, 16);
			this.m_roomEventButton.Name = "m_roomEventButton";
			this.m_roomEventButton.Size = new System.Drawing.Size(120, 24);
			this.m_roomEventButton.TabIndex = 0;
			this.m_roomEventButton.Text = "Send Room Event";
			this.m_roomEventButton.CheckedChanged += new System.EventHandler(this.OnSendRoomEventChanged);
			// 
			// m_eventCombo
			// 
			this.m_eventCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_eventCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_eventCombo.Location = new System.Drawing.Point(104, 48);
			this.m_eventCombo.Name = "m_eventCombo";
			this.m_eventCombo.Size = new System.Drawing.Size(152, 21);
			this.m_eventCombo.TabIndex = 1;
			this.m_eventCombo.SelectedIndexChanged += new System.EventHandler(this.OnEventComboSelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 23);
			this.label1.TabIndex = 2;
			this.label1.Text = "Event:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(32, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 23);
			this.label2.TabIndex = 3;
			this.label2.Text = "Event Data:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_eventDataBox
			// 
			this.m_eventDataBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_eventDataBox.Location = new System.Drawing.Point(104, 80);
			this.m_eventDataBox.Name = "m_eventDataBox";
			this.m_eventDataBox.Size = new System.Drawing.Size(152, 20);
			this.m_eventDataBox.TabIndex = 4;
			this.m_eventDataBox.Text = "";
			this.m_eventDataBox.TextChanged += new System.EventHandler(this.OnEventDataTextChanged);
			// 
			// CommandsControl
			// 
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(168, 120);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.m_eventDataBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_eventCombo);
			this.Controls.Add(this.m_roomEventButton);
			this.Name = "CommandsControl";
			this.Size = new System.Drawing.Size(272, 120);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Pairs an event ID with its display text. ToString returns the description, so the combo
		/// shows the description while the ID goes into the command.
		/// </summary>
		private class EventInfo
		{
			public string EventID;
			public string Description;

			public EventInfo(string id, string description)
			{
				EventID = id;
				Description = description;
			}

			public override string ToString()
			{
				return Description;
			}
		}

		private void OnLoaded(object sender, EventArgs e)
        {
            // Queues the fill on the UI message loop so Load returns before the possibly slow
            // web-service call runs; the call still runs on the UI thread.
            this.BeginInvoke(new MethodInvoker(PopulateRoomEvents));
        }

		private void PopulateRoomEvents()
		{
			Cursor.Current = Cursors.WaitCursor;
			AgentService.RoomEvent[] events = m_agent.GetRoomEvents();
			foreach (AgentService.RoomEvent evt in events)
			{
				m_eventCombo.Items.Add(new EventInfo(evt.EventID, evt.EventDescription));
			}

			// Setting SelectedIndex to 0 raises SelectedIndexChanged, which emits the first code
			// item. With no events the button is disabled and SelectedItem stays null, so no item
			// can be built.
			if (m_eventCombo.Items.Count > 0)
			{
				m_roomEventButton.Enabled = true;
				m_eventCombo.SelectedIndex = 0;
			}
			else
			{
				m_roomEventButton.Enabled = false;
			}

			// Checked is set even when the button is disabled; the resulting CheckedChanged emits
			// nothing if no event is selected.
			m_roomEventButton.Checked = true;
			Cursor.Current = Cursors.Default;
		}

		private void UpdateSendRoomEventCodeItem()
		{
			// Nothing is raised when there are no subscribers or the list is empty.
			if (CodeItemChanged != null && m_eventCombo.SelectedItem != null)
			{
				EventInfo evt = m_eventCombo.SelectedItem as EventInfo;
				// For example, event "Wake-up" with data "7am" gives: Send "Wake-up" event: 7am.
				string description = String.Format("Send \"{0}\" event: {1}", evt.Description, m_eventDataBox.Text);
				DriverCommand command = new DriverCommand("SEND_EVENT", description);
				command.AddStaticParameter("event_id", "STRING", evt.EventID);
				command.AddStaticParameter("event_data", "STRING", m_eventDataBox.Text);
				CodeItemChanged(CodeItemType.Command, command.RawDescription, command.Data);
			}
		}

		private void OnSendRoomEventChanged(object sender, EventArgs e)
		{
			UpdateSendRoomEventCodeItem();
		}

		private void OnEventComboSelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateSendRoomEventCodeItem();
		}

		private void OnEventDataTextChanged(object sender, EventArgs e)
		{
			UpdateSendRoomEventCodeItem();
		}
	}
}
