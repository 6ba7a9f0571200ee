/*
 * A panel of three radio buttons, one each for the Play, Stop and Pause events. Clicking a button
 * takes the matching DriverEvent from the driver's Events collection and reports its ID and
 * RawDescription through EventItemChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace media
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
		private System.Windows.Forms.RadioButton radioPlay;
		private System.Windows.Forms.RadioButton radioStop;
		private System.Windows.Forms.RadioButton radioPause;
		/// <summary>
		/// Kept only to look up the DriverEvent objects when a button is clicked.
		/// </summary>
		private readonly Driver m_driver;

		// CAUTION: you MUST have this event...
		public event EventItemChangedEventHandler EventItemChanged;

		public EventsControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.m_driver = driver;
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
			this.radioPlay = new System.Windows.Forms.RadioButton();
			this.radioStop = new System.Windows.Forms.RadioButton();
			this.radioPause = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// radioPlay
			// 
			this.radioPlay.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioPlay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioPlay.Location = new System.Drawing.Point(8, 11);
			this.radioPlay.Name = "radioPlay";
			this.radioPlay.Size = new System.Drawing.Size(128, 24);
			this.radioPlay.TabIndex = 11;
			this.radioPlay.Text = "Play";
			this.radioPlay.Click += new System.EventHandler(this.radioPlay_Click);
			// 
			// radioStop
			// 
			this.radioStop.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioStop.Location = new System.Drawing.Point(8, 43);
			this.radioStop.Name = "radioStop";
			this.radioStop.Size = new System.Drawing.Size(128, 24);
			this.radioStop.TabIndex = 10;
			this.radioStop.Text = "Stop";
			this.radioStop.Click += new System.EventHandler(this.radioStop_Click);
			// 
			// radioPause
			// 
			this.radioPause.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioPause.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioPause.Location = new System.Drawing.Point(8, 75);
			this.radioPause.Name = "radioPause";
			this.radioPause.Size = new System.Drawing.Size(128, 24);
			this.radioPause.TabIndex = 9;
			this.radioPause.Text = "Pause";
			this.radioPause.Click += new System.EventHandler(this.radioPause_Click);
			// 
			// EventsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.radioPlay);
			this.Controls.Add(this.radioStop);
			this.Controls.Add(this.radioPause);
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size(144, 368);
			this.ResumeLayout(false);

		}
		#endregion


		#region Event handlers

		/// <summary>
		/// Does nothing if no one has subscribed to EventItemChanged.
		/// </summary>
		private void Send(DriverEvent Event)
		{
			if (EventItemChanged != null)
			{
				EventItemChanged(Event.ID, Event.RawDescription);
			}
		}
		/// <summary>
		/// Each click handler indexes the driver's Events by an Event value, which relies on the
		/// order of entries in the Driver constructor.
		/// </summary>
		private void radioPlay_Click(object sender, System.EventArgs e)
		{
			Send(this.m_driver.Events[(int)Event.PLAY]);
		}
		private void radioStop_Click(object sender, System.EventArgs e)
		{
			Send(this.m_driver.Events[(int)Event.STOP]);
		}
		private void radioPause_Click(object sender, System.EventArgs e)
		{
			Send(this.m_driver.Events[(int)Event.PAUSE]);
		}
		#endregion
	}
}
