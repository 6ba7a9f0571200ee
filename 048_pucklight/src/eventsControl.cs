/*
 * Lets the user choose a device event, reported as an integer ID and a display name through
 * EventItemChanged. The combo box lists Aux 1 and Aux 2 first, followed by keypad button names
 * received through the driver's buttonNameChanged event. Each radio-button click or selection
 * change recomputes the ID from the selected entry and the event kind. Level Changes ignores the
 * selection and uses ID 100.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;

namespace puck_light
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
		/// <summary>
		/// The ID is the base plus ten times the combo index plus the PuckEvents value. Keypad
		/// button 0 sits at combo index 2, so its IDs start at 5020, while Aux 2 at index 1 starts
		/// at 6010.
		/// </summary>
		private readonly int KEYPAD_BASE_EVENT_NUM = 5000;
		private readonly int CONTACT_BASE_EVENT_NUM = 6000;

		public event EventItemChangedEventHandler EventItemChanged;

		private System.Windows.Forms.RadioButton pushRB;
		private System.Windows.Forms.RadioButton releaseRB;
		private System.Windows.Forms.RadioButton doubleTapRB;
		private System.Windows.Forms.RadioButton tripleTapRB;
		private System.Windows.Forms.RadioButton singleTapRB;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbButtonSelect;

		private readonly Driver m_driver;
		private System.Windows.Forms.RadioButton levelChgRB;

		public EventsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary>
		/// Dispose removes an equal delegate, which unsubscribes this handler from the driver.
		/// </summary>
		public EventsControl(Driver driver) : this() 
		{
			m_driver = driver;
			m_driver.buttonNameChanged += new Driver.ButtonNameDelegate(buttonNameChangedEvent);
		}
			
		private void  EventsControl_Load(object sender, System.EventArgs e) 
		{
			// The Aux entries are added before requesting properties so that button names land at
			// index + NUM_CONTACTS. Setting SelectedIndex then raises SelectedIndexChanged, which
			// fires an initial event.
			cbButtonSelect.Items.Add("Aux 1");
			cbButtonSelect.Items.Add("Aux 2");
			m_driver.GetProperties();
			
			cbButtonSelect.SelectedIndex = 0;
		}
	
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Unsubscribes before disposing so the driver no longer calls into this control
			// afterward.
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
			this.levelChgRB = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// pushRB
			// 
			this.pushRB.AutoSize = true;
			this.pushRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.pushRB.Location = new System.Drawing.Point(66, 63);
			this.pushRB.Name = "pushRB";
			this.pushRB.Size = new System.Drawing.Size(69, 18);
			this.pushRB.TabIndex = 2;
			this.pushRB.Text = "Pressed";
			this.pushRB.Click += new System.EventHandler(this.pushRB_Click);
			// 
			// releaseRB
			// 
			this.releaseRB.AutoSize = true;
			this.releaseRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.releaseRB.Location = new System.Drawing.Point(66, 87);
			this.releaseRB.Name = "releaseRB";
			this.releaseRB.Size = new System.Drawing.Size(76, 18);
			this.releaseRB.TabIndex = 3;
			this.releaseRB.Text = "Released";
			this.releaseRB.Click += new System.EventHandler(this.releaseRB_Click);
			// 
			// doubleTapRB
			// 
			this.doubleTapRB.AutoSize = true;
			this.doubleTapRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.doubleTapRB.Location = new System.Drawing.Point(66, 135);
			this.doubleTapRB.Name = "doubleTapRB";
			this.doubleTapRB.Size = new System.Drawing.Size(87, 18);
			this.doubleTapRB.TabIndex = 5;
			this.doubleTapRB.Text = "Double Tap";
			this.doubleTapRB.Click += new System.EventHandler(this.doubleTapRB_Click);
			// 
			// tripleTapRB
			// 
			this.tripleTapRB.AutoSize = true;
			this.tripleTapRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.tripleTapRB.Location = new System.Drawing.Point(66, 159);
			this.tripleTapRB.Name = "tripleTapRB";
			this.tripleTapRB.Size = new System.Drawing.Size(79, 18);
			this.tripleTapRB.TabIndex = 6;
			this.tripleTapRB.Text = "Triple Tap";
			this.tripleTapRB.Click += new System.EventHandler(this.tripleTapRB_Click);
			// 
			// singleTapRB
			// 
			this.singleTapRB.AutoSize = true;
			this.singleTapRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.singleTapRB.Location = new System.Drawing.Point(66, 111);
			this.singleTapRB.Name = "singleTapRB";
			this.singleTapRB.Size = new System.Drawing.Size(82, 18);
			this.singleTapRB.TabIndex = 4;
			this.singleTapRB.Text = "Single Tap";
			this.singleTapRB.Click += new System.EventHandler(this.singleTapRB_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(-1, 39);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(61, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Events For:";
			// 
			// cbButtonSelect
			// 
			this.cbButtonSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbButtonSelect.FormattingEnabled = true;
			this.cbButtonSelect.Location = new System.Drawing.Point(66, 36);
			this.cbButtonSelect.Name = "cbButtonSelect";
			this.cbButtonSelect.Size = new System.Drawing.Size(121, 21);
			this.cbButtonSelect.TabIndex = 1;
			this.cbButtonSelect.SelectedIndexChanged += new System.EventHandler(this.cbButtonSelect_SelectedIndexChanged);
			// 
			// levelChgRB
			// 
			this.levelChgRB.Checked = true;
			this.levelChgRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.levelChgRB.Location = new System.Drawing.Point(66, 1);
			this.levelChgRB.Name = "levelChgRB";
			this.levelChgRB.Size = new System.Drawing.Size(104, 24);
			this.levelChgRB.TabIndex = 7;
			this.levelChgRB.TabStop = true;
			this.levelChgRB.Text = "Level Changes";
			this.levelChgRB.Click += new System.EventHandler(this.levelChange_Click);
			// 
			// EventsControl
			// 
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(190, 145);
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.levelChgRB);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cbButtonSelect);
			this.Controls.Add(this.singleTapRB);
			this.Controls.Add(this.tripleTapRB);
			this.Controls.Add(this.doubleTapRB);
			this.Controls.Add(this.releaseRB);
			this.Controls.Add(this.pushRB);
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size(199, 181);
			this.Load += new System.EventHandler(this.EventsControl_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public void buttonNameChangedEvent(int index, string name)
		{
			// Reposts the call to the UI thread when it arrives from another thread.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new Driver.ButtonNameDelegate(buttonNameChangedEvent), new object[] { index, name });														 
				return;
			}
			// Pads with empty entries when names arrive out of order. For example, index 1 with
			// two contacts fills up to four items, then sets item 3.
			while (cbButtonSelect.Items.Count <= index + m_driver.NUM_CONTACTS)
				cbButtonSelect.Items.Add("");
			cbButtonSelect.Items[index + m_driver.NUM_CONTACTS] = name.Trim();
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
		private void levelChange_Click(object sender, System.EventArgs e)
		{
			FireEventItemChanged(PuckEvents.LEVEL_CHANGED);
		}

		private void cbButtonSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index = cbButtonSelect.SelectedIndex;
			// The first two entries are contacts. A latched contact cannot report press or
			// release, so those options are disabled and a checked one moves to Single Tap before
			// the event is recomputed from the checked button.
			if( index < 2 && m_driver.ContactIsLatched(index) )
			{
				pushRB.Enabled = false;
				releaseRB.Enabled = false;
				if( pushRB.Checked == true || releaseRB.Checked == true ) // Can only do latched or momentary, not both
					singleTapRB.Checked = true;
			}
			else
			{
				pushRB.Enabled = true;
				releaseRB.Enabled = true;
			}
			PuckEvents btnEvent = PuckEvents.LEVEL_CHANGED;
			if( pushRB.Checked == true )
				btnEvent = PuckEvents.PRESSED;
			if( releaseRB.Checked == true )
				btnEvent = PuckEvents.RELEASED;
			else if( singleTapRB.Checked == true )
				btnEvent = PuckEvents.SINGLE_CLICK;
			else if(doubleTapRB.Checked == true )
				btnEvent = PuckEvents.DOUBLE_CLICK;
			else if(tripleTapRB.Checked == true )
				btnEvent = PuckEvents.TRIPLE_CLICK;

			FireEventItemChanged(btnEvent);
		}
		private void FireEventItemChanged(PuckEvents radioButton)
		{
			int NS = cbButtonSelect.SelectedIndex;
			int eventId = KEYPAD_BASE_EVENT_NUM + (NS * 10) + (int)radioButton;
			if( radioButton == PuckEvents.LEVEL_CHANGED )
			{
				eventId = 100;
			}
			else 
			{
				// With no entry selected, only Level Changes produces an event.
				if( cbButtonSelect.SelectedIndex == -1 ) return;
				if( cbButtonSelect.SelectedIndex < 2 )
					eventId = CONTACT_BASE_EVENT_NUM + (NS * 10) + (int)radioButton;
			}
			// Builds "When NAME <entry> is <action>"; Level Changes replaces the whole string.
			string eventName = "When NAME " + cbButtonSelect.Items[NS] + " is ";
			switch (radioButton)
			{
				case PuckEvents.PRESSED:
					eventName = eventName + "pressed";
					break;
				case PuckEvents.RELEASED:
					eventName = eventName + "released";
					break;
				case PuckEvents.SINGLE_CLICK:
					eventName = eventName + "single tapped";
					break;
				case PuckEvents.DOUBLE_CLICK:
					eventName = eventName + "double tapped";
					break;
				case PuckEvents.TRIPLE_CLICK:
					eventName = eventName + "triple tapped";
					break;
				case PuckEvents.LEVEL_CHANGED:
					eventName = "When NAME light level changes";
					break;
			}

			if (EventItemChanged != null)
			{
				EventItemChanged(eventId, eventName);
			}
		}
	}
}
