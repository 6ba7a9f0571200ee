/*
 * A user control for choosing which event should trigger an action, reported through
 * EventItemChanged as a numeric code plus a readable sentence. Three radio buttons cover check-in,
 * check-out and reprovisioning, and a fourth picks a room event from a combo box. When the agent
 * says the project is multi-suite, a room combo replaces the room-event controls and the codes are
 * offset by the chosen room's ID. On load, check-in is selected and reported at once, and the
 * combos are filled afterwards. Every click or selection change goes through EventChanged, which
 * asks the agent for the mode each time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Designer.Interfaces;

namespace elsaren
{
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		private System.Windows.Forms.RadioButton m_checkedInButton;
		private System.Windows.Forms.RadioButton m_checkedOutButton;
		private System.Windows.Forms.RadioButton m_reprovisionedButton;
		private System.Windows.Forms.ComboBox m_eventCombo;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton m_roomEventButton;
		private System.Windows.Forms.ComboBox m_roomMultiSuiteCombo;

		/// <summary>
		/// Supplies the multi-suite flag and the room event list; the flag is asked for again on
		/// every change, not cached.
		/// </summary>
		private Agent m_agent;

		public EventsControl(Agent agent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_agent = agent;

			Load += new EventHandler( OnLoaded );
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.m_checkedInButton = new System.Windows.Forms.RadioButton();
			this.m_checkedOutButton = new System.Windows.Forms.RadioButton();
			this.m_reprovisionedButton = new System.Windows.Forms.RadioButton();
			this.m_eventCombo = new System.Windows.Forms.ComboBox();
			this.m_roomEventButton = new System.Windows.Forms.RadioButton();
			this.m_roomMultiSuiteCombo = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// m_checkedInButton
			// 
			this.m_checkedInButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_checkedInButton.Location = new System.Drawing.Point( 17, 43 );
			this.m_checkedInButton.Name = "m_checkedInButton";
			this.m_checkedInButton.Size = new System.Drawing.Size( 160, 14 );
			this.m_checkedInButton.TabIndex = 0;
			this.m_checkedInButton.Text = "Customer is Checked In";
			//
			// Event Handlers
			//
			this.m_checkedInButton.Click += new EventHandler( EventButtonClicked );
			// 
			// m_checkedOutButton
			// 
			this.m_checkedOutButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_checkedOutButton.Location = new System.Drawing.Point( 17, 75 );
			this.m_checkedOutButton.Name = "m_checkedOutButton";
			this.m_checkedOutButton.Size = new System.Drawing.Size( 160, 14 );
			this.m_checkedOutButton.TabIndex = 1;
			this.m_checkedOutButton.Text = "Customer is Checked Out";
			//
			// Event Handlers
			//
			this.m_checkedOutButton.Click += new EventHandler( EventButtonClicked );
			// 
			// m_reprovisionedButton
			//
			this.m_reprovisionedButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_reprovisionedButton.Location = new System.Drawing.Point( 17, 107 );
			this.m_reprovisionedButton.Name = "m_reprovisionedButton";
			this.m_reprovisionedButton.Size = new System.Drawing.Size( 160, 14 );
			this.m_reprovisionedButton.TabIndex = 2;
			this.m_reprovisionedButton.Text = "Room is Reprovisioned";
			//
			// Event Handlers
			//
			this.m_reprovisionedButton.Click += new EventHandler( EventButtonClicked );
			// 
			// m_eventCombo
			// 
			this.m_eventCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_eventCombo.Location = new System.Drawing.Point( 31, 173 );
			this.m_eventCombo.Name = "m_eventCombo";
			this.m_eventCombo.Size = new System.Drawing.Size( 170, 21 );
			this.m_eventCombo.TabIndex = 4;
			//
			// Event Handlers
			//
			this.m_eventCombo.SelectedIndexChanged += new EventHandler( OnEventComboSelectedIndexChanged );
			// 
			// m_roomEventButton
			// 
			this.m_roomEventButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_roomEventButton.Location = new System.Drawing.Point( 17, 147 );
			this.m_roomEventButton.Name = "m_roomEventButton";
			this.m_roomEventButton.Size = new System.Drawing.Size( 160, 14 );
			this.m_roomEventButton.TabIndex = 3;
			this.m_roomEventButton.Text = "Room Event Completed";
			//
			// Event Handlers
			//
			this.m_roomEventButton.Click += new EventHandler( EventButtonClicked );
			// 
			// m_roomMultiSuiteCombo
			// 
			this.m_roomMultiSuiteCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_roomMultiSuiteCombo.Location = new System.Drawing.Point( 17, 9 );
			this.m_roomMultiSuiteCombo.Name = "m_roomMultiSuiteCombo";
			this.m_roomMultiSuiteCombo.Size = new System.Drawing.Size( 170, 21 );
			this.m_roomMultiSuiteCombo.TabIndex = 8;
			//
			// Event Handlers
			//
			this.m_roomMultiSuiteCombo.SelectedIndexChanged += new EventHandler( OnRoomSelectedIndexChanged );
			// 
			// EventsControl
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add( this.m_roomMultiSuiteCombo );
			this.Controls.Add( this.m_roomEventButton );
			this.Controls.Add( this.m_eventCombo );
			this.Controls.Add( this.m_reprovisionedButton );
			this.Controls.Add( this.m_checkedOutButton );
			this.Controls.Add( this.m_checkedInButton );
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size( 224, 248 );
			this.ResumeLayout( false );

		}

		#endregion

		private void OnLoaded( object sender, System.EventArgs e )
		{
			// Check-in starts selected so the first report always has a checked button to map.
			m_checkedInButton.Checked = true;

			// Null arguments are fine because the handler only calls EventChanged; in single-suite
			// mode listeners get code 1 straight away, while in multi-suite mode nothing is raised
			// until a room is selected.
			EventButtonClicked( null, null );

			// Deferred with BeginInvoke so the agent queries run after the load message has been
			// handled.
			this.BeginInvoke( new MethodInvoker( PopulateComboBoxes ) );
		}

		private void PopulateComboBoxes()
		{
			Cursor.Current = Cursors.WaitCursor;

			if ( m_agent.GetMultiSuiteProject() )
			{
				m_roomMultiSuiteCombo.Visible = true;
				m_roomEventButton.Visible = false;
				m_eventCombo.Visible = false;

				// Setting SelectedIndex to 0 inside the fill raises OnRoomSelectedIndexChanged, so
				// the first room's check-in code is reported once the list is filled.
				PopulateMultiSuiteComboBoxes();
			}

			else
			{
				m_roomMultiSuiteCombo.Visible = false;
				m_roomEventButton.Visible = true;
				m_eventCombo.Visible = true;

				PopulateRoomComboBoxes();
			}
			Cursor.Current = Cursors.Default;
		}
	
		private void PopulateRoomComboBoxes()
		{
			AgentService.RoomEvent[] roomEvents = m_agent.GetRoomEvents();

			foreach ( AgentService.RoomEvent roomEvent in roomEvents )
			{
				m_eventCombo.Items.Add( new EventInfo( roomEvent.ID, roomEvent.EventID, roomEvent.EventDescription ) );
			}

			if ( m_eventCombo.Items.Count > 0 )
			{
				m_eventCombo.SelectedIndex = 0;
			}
			else
			{
				// With no room events there is nothing to pick, so the room-event option is turned
				// off.
				m_roomEventButton.Enabled = false;
				m_eventCombo.Enabled = false;
			}
		}

		private void PopulateMultiSuiteComboBoxes()
		{
			foreach ( Quasario.Client.Room room in Quasario.Client.C4System.Instance.ItemManager.GetRoomsInItem( Quasario.Client.C4System.Instance.SystemRoot ) )
			{
				m_roomMultiSuiteCombo.Items.Add( room );
			}

			if ( m_roomMultiSuiteCombo.Items.Count > 0 )
			{
				m_roomMultiSuiteCombo.SelectedIndex = 0;
			}
		}

		private void EventChanged()
		{
			// Nothing is worked out when no listener is attached.
			if ( EventItemChanged != null )
			{
				if ( m_agent.GetMultiSuiteProject() )
				{
					MultiSuiteEventChanged();
				}

				else
				{
					RoomEventChanged();
				}
			}
		}

		/// <summary>
		/// Fixed codes 1, 2 and 3 cover the three radio buttons; a room event gives 50000 plus the
		/// EventInfo ID, e.g. ID 7 becomes 50007. When no event is selected, nothing is raised.
		/// </summary>
		private void RoomEventChanged()
		{
			if ( m_checkedInButton.Checked )
			{
				EventItemChanged( 1, "When a customer is checked in." );
			}

			else if ( m_checkedOutButton.Checked )
			{
				EventItemChanged( 2, "When a customer is checked out." );
			}

			else if ( m_reprovisionedButton.Checked )
			{
				EventItemChanged( 3, "When the room is reprovisioned." );
			}

			else if ( m_roomEventButton.Checked )
			{
				EventInfo info = m_eventCombo.SelectedItem as EventInfo;

				if ( info != null )
				{
					string eventName = string.Format( "When the {0} room event completes.", info.Description );
					EventItemChanged( 50000 + info.ID, eventName );
				}
			}
		}

		/// <summary>
		/// The code is 10000, 20000 or 30000 plus the room ID, e.g. room 42 checked out gives
		/// 20042. There is no room-event branch because that button is hidden in this mode.
		/// </summary>
		private void MultiSuiteEventChanged()
		{
			Quasario.Client.Room room = (Quasario.Client.Room)m_roomMultiSuiteCombo.SelectedItem;

			if ( room != null )
			{
				if ( m_checkedInButton.Checked )
				{
					EventItemChanged( 10000 + room.ID, "When a customer is checked in to room " + room.Name + "." );
				}

				else if ( m_checkedOutButton.Checked )
				{
					EventItemChanged( 20000 + room.ID, "When a customer is checked out of room " + room.Name + "." );
				}

				else if ( m_reprovisionedButton.Checked )
				{
					EventItemChanged( 30000 + room.ID, "When room " + room.Name + " is reprovisioned." );
				}
			}
		}

		/// <summary>
		/// ToString returns Description, so the combo box lists descriptions while ID feeds the
		/// event code.
		/// </summary>
		private class EventInfo
		{
			public int ID;
			public string EventID;
			public string Description;

			public EventInfo( int id, string eventID, string description )
			{
				ID = id;
				EventID = eventID;
				Description = description;
			}

			public override string ToString()
			{
				return Description;
			}
		}


		#region UI Events

		/// <summary>
		/// Shared by all four radio buttons.
		/// </summary>
		private void EventButtonClicked( object sender, System.EventArgs e )
		{
			EventChanged();
		}

		private void OnEventComboSelectedIndexChanged( object sender, System.EventArgs e )
		{
			EventChanged();
		}

		private void OnRoomSelectedIndexChanged( object sender, System.EventArgs e )
		{
			EventChanged();
		}
		#endregion

		#region IEventControl Implementation

		/// <summary>
		/// Raised with the event code and its description.
		/// </summary>
		public event EventItemChangedEventHandler EventItemChanged;

		#endregion
	}
}
