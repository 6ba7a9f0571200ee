/*
 * Shows a drop-down of the two contacts followed by each keypad button, plus radio buttons for the
 * kind of event, and turns the current pair into an event number and text for the wiring tab.
 * Clicking a radio button or changing the selection both go through FireEventItemChanged, which
 * raises EventItemChanged. The Driver passed in feeds button names back through
 * buttonNameChangedEvent, which renames drop-down entries in place. The entries must already
 * exist, so names have to arrive after Load has filled the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Designer.Interfaces;
using Quasario;

namespace puck_keypad
{
	//IEventContol is used for the wiring tab
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		/// <summary>
		/// Keypad buttons number their events from here, contacts from CONTACT_BASE_EVENT_NUM, with
		/// ten numbers reserved per list entry.
		/// </summary>
		private readonly int KEYPAD_BASE_EVENT_NUM = 5000;
		private readonly int CONTACT_BASE_EVENT_NUM = 6000;

		private System.Windows.Forms.RadioButton pushRB;
		private System.Windows.Forms.RadioButton releaseRB;
		private System.Windows.Forms.RadioButton doubleTapRB;
		private System.Windows.Forms.RadioButton tripleTapRB;
		private System.Windows.Forms.RadioButton singleTapRB;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbButtonSelect;
		private System.ComponentModel.Container components;
		private readonly Driver m_driver;
		public event EventItemChangedEventHandler EventItemChanged;

		public EventsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public EventsControl(Driver driver):this()
		{
			m_driver = driver;
			// The subscription is removed in Dispose so the driver stops calling into this control
			// once it is gone.
			m_driver.buttonNameChanged += new Driver.ButtonNameDelegate(buttonNameChangedEvent);
		}

		private void EventsControl_Load(object sender, System.EventArgs e)
		{
			// Contacts take indexes 0 and 1, so button entries start at index 2.
			cbButtonSelect.Items.Add("Contact 1");
			cbButtonSelect.Items.Add("Contact 2");

			for (int i=0; i<m_driver.NumButtons; i++)
			{
				cbButtonSelect.Items.Add("Button " + (i+1));
			}
			
			//Get the properties to assign proper button names
			m_driver.GetProperties();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (m_driver != null)
				m_driver.buttonNameChanged -= new Driver.ButtonNameDelegate(buttonNameChangedEvent);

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
			this.pushRB = new System.Windows.Forms.RadioButton();
			this.releaseRB = new System.Windows.Forms.RadioButton();
			this.doubleTapRB = new System.Windows.Forms.RadioButton();
			this.tripleTapRB = new System.Windows.Forms.RadioButton();
			this.singleTapRB = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.cbButtonSelect = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// pushRB
			// 
			this.pushRB.AutoSize = true;
			this.pushRB.Checked = true;
			this.pushRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.pushRB.Location = new System.Drawing.Point(66, 30);
			this.pushRB.Name = "pushRB";
			this.pushRB.Size = new System.Drawing.Size(69, 18);
			this.pushRB.TabIndex = 1;
			this.pushRB.TabStop = true;
			this.pushRB.Text = "Pressed";
			this.pushRB.Click += new System.EventHandler(this.pushRB_Click);
			// 
			// releaseRB
			// 
			this.releaseRB.AutoSize = true;
			this.releaseRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.releaseRB.Location = new System.Drawing.Point(66, 54);
			this.releaseRB.Name = "releaseRB";
			this.releaseRB.Size = new System.Drawing.Size(76, 18);
			this.releaseRB.TabIndex = 2;
			this.releaseRB.Text = "Released";
			this.releaseRB.Click += new System.EventHandler(this.releaseRB_Click);
			// 
			// doubleTapRB
			// 
			this.doubleTapRB.AutoSize = true;
			this.doubleTapRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.doubleTapRB.Location = new System.Drawing.Point(66, 102);
			this.doubleTapRB.Name = "doubleTapRB";
			this.doubleTapRB.Size = new System.Drawing.Size(87, 18);
			this.doubleTapRB.TabIndex = 4;
			this.doubleTapRB.Text = "Double Tap";
			this.doubleTapRB.Click += new System.EventHandler(this.doubleTapRB_Click);
			// 
			// tripleTapRB
			// 
			this.tripleTapRB.AutoSize = true;
			this.tripleTapRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.tripleTapRB.Location = new System.Drawing.Point(66, 126);
			this.tripleTapRB.Name = "tripleTapRB";
			this.tripleTapRB.Size = new System.Drawing.Size(79, 18);
			this.tripleTapRB.TabIndex = 5;
			this.tripleTapRB.Text = "Triple Tap";
			this.tripleTapRB.Click += new System.EventHandler(this.tripleTapRB_Click);
			// 
			// singleTapRB
			// 
			this.singleTapRB.AutoSize = true;
			this.singleTapRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.singleTapRB.Location = new System.Drawing.Point(66, 78);
			this.singleTapRB.Name = "singleTapRB";
			this.singleTapRB.Size = new System.Drawing.Size(82, 18);
			this.singleTapRB.TabIndex = 3;
			this.singleTapRB.Text = "Single Tap";
			this.singleTapRB.Click += new System.EventHandler(this.singleTapRB_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(-1, 6);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(61, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Events For:";
			// 
			// cbButtonSelect
			// 
			this.cbButtonSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbButtonSelect.FormattingEnabled = true;
			this.cbButtonSelect.Location = new System.Drawing.Point(66, 3);
			this.cbButtonSelect.Name = "cbButtonSelect";
			this.cbButtonSelect.Size = new System.Drawing.Size(121, 21);
			this.cbButtonSelect.TabIndex = 0;
			this.cbButtonSelect.SelectedIndexChanged += new System.EventHandler(this.cbButtonSelect_SelectedIndexChanged);
			// 
			// EventsControl
			// 
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(190, 147);
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cbButtonSelect);
			this.Controls.Add(this.singleTapRB);
			this.Controls.Add(this.tripleTapRB);
			this.Controls.Add(this.doubleTapRB);
			this.Controls.Add(this.releaseRB);
			this.Controls.Add(this.pushRB);
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size(190, 147);
			this.Load += new System.EventHandler(this.EventsControl_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public void buttonNameChangedEvent(int index, string name)
		{
			// The driver may raise this off the UI thread, so the call is queued onto the
			// control's thread before touching the combo box.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new Driver.ButtonNameDelegate(buttonNameChangedEvent), index, name);
				return;
			}           
			
			//button entries follow the contact entries in the list
			cbButtonSelect.Items[index+m_driver.NUM_CONTACTS] = name.Trim();
		}

		private void pushRB_Click(object sender, System.EventArgs e)
		{
			FireEventItemChanged(PuckEvents.PRESSED);
		}

		private void releaseRB_Click(object sender, System.EventArgs e)
		{
			FireEventItemChanged(PuckEvents.RELEASED);
		}

		private void singleTapRB_Click(object sender, System.EventArgs e)
		{
			FireEventItemChanged(PuckEvents.SINGLE_CLICK);
		}


		private void doubleTapRB_Click(object sender, System.EventArgs e)
		{
			FireEventItemChanged(PuckEvents.DOUBLE_CLICK);
		}


		private void tripleTapRB_Click(object sender, System.EventArgs e)
		{
			FireEventItemChanged(PuckEvents.TRIPLE_CLICK);
		}

		private void cbButtonSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Falls back to pressed when no other radio button is checked, re-sending the chosen
			// event for the newly selected entry.
			PuckEvents pe = PuckEvents.PRESSED;
			if (releaseRB.Checked)
			{
				pe = PuckEvents.RELEASED;
			}
			else if (singleTapRB.Checked)
			{
				pe = PuckEvents.SINGLE_CLICK;
			}
			else if (doubleTapRB.Checked)
			{
				pe = PuckEvents.DOUBLE_CLICK;
			}
			else if (tripleTapRB.Checked)
			{
				pe = PuckEvents.TRIPLE_CLICK;
			}
			FireEventItemChanged(pe);
		}
		//Helper function to build EventNum,text pair to notify system to the combo box data has changed
		private void FireEventItemChanged(PuckEvents radioButton)
		{
			int ndx = cbButtonSelect.SelectedIndex;
			// Buttons keep their list index, offset included: Button 1 at index 2 gives 5000 + 20
			// + the event's enum value.
			int eventNum = KEYPAD_BASE_EVENT_NUM + (ndx*10) + (int)radioButton;

			// None selected
			if (ndx == -1)
			{
				// With nothing selected no event is raised, and the computed number is discarded.
				return;
			}
			else if (ndx < 2) //adjust for the contacts
			{
				// Contact 2 at index 1 gives 6000 + 10 + the event's enum value.
				eventNum = CONTACT_BASE_EVENT_NUM + (ndx*10) + (int)radioButton;
			}
			
			string name = "When NAME " + cbButtonSelect.Items[ndx] + " is ";

			switch (radioButton)
			{
				case (PuckEvents.PRESSED):
					name+= "pressed";
					break;
				case (PuckEvents.RELEASED):
					name+= "released";
					break;
				case (PuckEvents.SINGLE_CLICK):
					name+= "single tapped";
					break;
				case (PuckEvents.DOUBLE_CLICK):
					name+= "double tapped";
					break;
				case (PuckEvents.TRIPLE_CLICK):
					name+= "tripple tapped";
					break;
			}
			if( EventItemChanged != null )
			{
				// Receives the number and the text built from the entry's current name.
				EventItemChanged(eventNum, name);
			}
		}
	}
}
