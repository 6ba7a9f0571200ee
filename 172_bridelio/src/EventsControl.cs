/*
 * Lets the designer pick which contact event, opened or closed, triggers code. The labels and
 * small icons come from the Driver's Events and States. A click on either radio button raises
 * EventItemChanged with that event's ID and raw description.
 */
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bridelio
{
	/// <summary>
	/// Summary description for EventsControl.
	/// </summary>
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		public event EventItemChangedEventHandler EventItemChanged;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton radioClose;
		private System.Windows.Forms.RadioButton radioOpen;
		private System.Windows.Forms.PictureBox pictureOpened;
		private System.Windows.Forms.PictureBox pictureClosed;
		private readonly Driver m_driver;

		public EventsControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;

            // Load images
            pictureOpened.Image = m_driver.States[(int)ContactState.OPENED].SmallImage;
            pictureClosed.Image = m_driver.States[(int)ContactState.CLOSED].SmallImage;
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EventsControl));
            this.pictureOpened = new System.Windows.Forms.PictureBox();
            this.pictureClosed = new System.Windows.Forms.PictureBox();
            this.radioClose = new System.Windows.Forms.RadioButton();
            this.radioOpen = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // pictureOpened
            // 
            this.pictureOpened.BackColor = System.Drawing.Color.White;
            this.pictureOpened.Image = ((System.Drawing.Image)(resources.GetObject("pictureOpened.Image")));
            this.pictureOpened.Location = new System.Drawing.Point(8, 16);
            this.pictureOpened.Name = "pictureOpened";
            this.pictureOpened.Size = new System.Drawing.Size(16, 16);
            this.pictureOpened.TabIndex = 18;
            this.pictureOpened.TabStop = false;
            // 
            // pictureClosed
            // 
            this.pictureClosed.BackColor = System.Drawing.Color.White;
            this.pictureClosed.Image = ((System.Drawing.Image)(resources.GetObject("pictureClosed.Image")));
            this.pictureClosed.Location = new System.Drawing.Point(8, 64);
            this.pictureClosed.Name = "pictureClosed";
            this.pictureClosed.Size = new System.Drawing.Size(16, 16);
            this.pictureClosed.TabIndex = 17;
            this.pictureClosed.TabStop = false;
            // 
            // radioClose
            // 
            this.radioClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioClose.BackColor = System.Drawing.Color.White;
            this.radioClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioClose.Location = new System.Drawing.Point(40, 56);
            this.radioClose.Name = "radioClose";
            this.radioClose.Size = new System.Drawing.Size(176, 40);
            this.radioClose.TabIndex = 7;
            this.radioClose.Text = "Closed";
            this.radioClose.Click += new System.EventHandler(this.radioClose_Click);
            // 
            // radioOpen
            // 
            this.radioOpen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioOpen.BackColor = System.Drawing.Color.White;
            this.radioOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioOpen.Location = new System.Drawing.Point(40, 8);
            this.radioOpen.Name = "radioOpen";
            this.radioOpen.Size = new System.Drawing.Size(176, 40);
            this.radioOpen.TabIndex = 6;
            this.radioOpen.Text = "Opened";
            this.radioOpen.Click += new System.EventHandler(this.radioOpen_Click);
            // 
            // EventsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.radioOpen);
            this.Controls.Add(this.pictureOpened);
            this.Controls.Add(this.radioClose);
            this.Controls.Add(this.pictureClosed);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(232, 176);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            this.ResumeLayout(false);

		}

		private void Send(DriverEvent Event)
		{
			if(EventItemChanged != null)
			{
				// RawDescription still contains the NAME placeholder; only the labels shown in
				// this control substitute the driver name.
				EventItemChanged(Event.ID, Event.RawDescription);
			}
		}

		private void radioClose_Click(object sender, System.EventArgs e)
		{
			// The entry is selected by ContactState value, the same value Driver uses as the event
			// ID.
			Send(m_driver.Events[(int) ContactState.CLOSED]);
		}

		private void radioOpen_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Events[(int) ContactState.OPENED]);
		}

		private void EventsControl_Load(object sender, EventArgs e)
		{
			string text = m_driver.Events[(int) ContactState.OPENED].RawDescription;
			// Replaces the placeholder for display only; the stored description keeps NAME.
			text = text.Replace("NAME", m_driver.Name);
			radioOpen.Text = text;
			
			text = m_driver.Events[(int) ContactState.CLOSED].RawDescription;
			text = text.Replace("NAME", m_driver.Name);
			radioClose.Text = text;
		}
	}
}
