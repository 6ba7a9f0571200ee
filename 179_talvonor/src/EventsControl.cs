/*
 * A designer page that lets the user choose between the relay's two events with radio buttons.
 * Each click raises EventItemChanged with the chosen event's ID and raw description. On load, the
 * buttons' captions come from those descriptions with NAME replaced by the driver's name. The
 * constructor swaps the designer icons for the driver's small state images.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace talvonor
{
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton radioClose;
		private System.Windows.Forms.RadioButton radioOpen;
		private System.Windows.Forms.PictureBox pictureClose;
		private System.Windows.Forms.PictureBox pictureOpen;
		private readonly Driver m_driver;

		public event EventItemChangedEventHandler EventItemChanged;

		public EventsControl(Driver driver)
		{
			InitializeComponent();

			m_driver = driver;
			// These lookups index States by RelayState value, replacing the images set by
			// InitializeComponent.
			pictureOpen.Image = m_driver.States[(int)RelayState.OPENED].SmallImage;
			pictureClose.Image = m_driver.States[(int)RelayState.CLOSED].SmallImage;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EventsControl));
			this.pictureClose = new System.Windows.Forms.PictureBox();
			this.pictureOpen = new System.Windows.Forms.PictureBox();
			this.radioClose = new System.Windows.Forms.RadioButton();
			this.radioOpen = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// pictureClose
			// 
			this.pictureClose.BackColor = System.Drawing.Color.White;
			this.pictureClose.Image = ((System.Drawing.Image)(resources.GetObject("pictureClose.Image")));
			this.pictureClose.Location = new System.Drawing.Point(8, 40);
			this.pictureClose.Name = "pictureClose";
			this.pictureClose.Size = new System.Drawing.Size(16, 16);
			this.pictureClose.TabIndex = 18;
			this.pictureClose.TabStop = false;
			// 
			// pictureOpen
			// 
			this.pictureOpen.BackColor = System.Drawing.Color.White;
			this.pictureOpen.Image = ((System.Drawing.Image)(resources.GetObject("pictureOpen.Image")));
			this.pictureOpen.Location = new System.Drawing.Point(8, 8);
			this.pictureOpen.Name = "pictureOpen";
			this.pictureOpen.Size = new System.Drawing.Size(16, 16);
			this.pictureOpen.TabIndex = 17;
			this.pictureOpen.TabStop = false;
			// 
			// radioClose
			// 
			this.radioClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.radioClose.BackColor = System.Drawing.Color.White;
			this.radioClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioClose.Location = new System.Drawing.Point(40, 40);
			this.radioClose.Name = "radioClose";
			this.radioClose.Size = new System.Drawing.Size(160, 24);
			this.radioClose.TabIndex = 7;
			this.radioClose.Text = "Closes";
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
			this.radioOpen.Size = new System.Drawing.Size(160, 24);
			this.radioOpen.TabIndex = 6;
			this.radioOpen.Text = "Opens";
			this.radioOpen.Click += new System.EventHandler(this.radioOpen_Click);
			// 
			// EventsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.radioOpen);
			this.Controls.Add(this.pictureClose);
			this.Controls.Add(this.radioClose);
			this.Controls.Add(this.pictureOpen);
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size(216, 176);
			this.Load += new System.EventHandler(this.EventsControl_Load);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// With no subscriber nothing is raised. The description is sent raw, still holding the
		/// NAME placeholder.
		/// </summary>
		private void Send(DriverEvent Event)
		{
			if (EventItemChanged != null)
				EventItemChanged(Event.ID, Event.RawDescription);
		}

		private void radioClose_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Events[(int)EventType.CLOSED]);
		}

		private void radioOpen_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Events[(int)EventType.OPENED]);
		}

		private void EventsControl_Load(object sender, System.EventArgs e)
		{
			// The NAME placeholder is replaced only in the caption text. For example, "When NAME
			// closes" on a driver named Porch reads "When Porch closes".
			string Description = m_driver.Events[(int)EventType.CLOSED].RawDescription;
			Description = Description.Replace("NAME", m_driver.Name);
			radioClose.Text = Description;

			Description = m_driver.Events[(int)EventType.OPENED].RawDescription;
			Description = Description.Replace("NAME", m_driver.Name);
			radioOpen.Text = Description;			
		}
	}
}
