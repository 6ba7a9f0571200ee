/*
 * Lets a user pick one of the driver's five events with radio buttons. Each click looks up a
 * DriverEvent in the driver's Events collection by fixed position and passes its ID and
 * RawDescription to EventItemChanged subscribers. Apart from its child controls, the control keeps
 * only the driver it was built with.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace ipod
{
	/// Do not delete the line below.  It ties this control to the driver.cs file.
	/// NAME.cs <link>Driver</link>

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
		private System.Windows.Forms.RadioButton radioUndocked;
		private System.Windows.Forms.RadioButton radioDocked;
		private System.Windows.Forms.Label label1;


		/// <summary>
		/// Set once in the constructor; every click handler reads the Events list through it.
		/// </summary>
		private readonly Driver m_driver ;
		public event EventItemChangedEventHandler EventItemChanged;

		public EventsControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_driver = driver ;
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
		private void InitializeComponent() {
			this.radioPlay = new System.Windows.Forms.RadioButton();
			this.radioStop = new System.Windows.Forms.RadioButton();
			this.radioPause = new System.Windows.Forms.RadioButton();
			this.radioUndocked = new System.Windows.Forms.RadioButton();
			this.radioDocked = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// radioPlay
			// 
			this.radioPlay.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioPlay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioPlay.Location = new System.Drawing.Point(8, 80);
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
			this.radioStop.Location = new System.Drawing.Point(8, 112);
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
			this.radioPause.Location = new System.Drawing.Point(8, 144);
			this.radioPause.Name = "radioPause";
			this.radioPause.Size = new System.Drawing.Size(128, 24);
			this.radioPause.TabIndex = 9;
			this.radioPause.Text = "Pause";
			this.radioPause.Click += new System.EventHandler(this.radioPause_Click);
			// 
			// radioUndocked
			// 
			this.radioUndocked.BackColor = System.Drawing.Color.White;
			this.radioUndocked.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioUndocked.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioUndocked.Location = new System.Drawing.Point(8, 40);
			this.radioUndocked.Name = "radioUndocked";
			this.radioUndocked.Size = new System.Drawing.Size(80, 24);
			this.radioUndocked.TabIndex = 7;
			this.radioUndocked.Text = "Undocked";
			this.radioUndocked.UseVisualStyleBackColor = false;
			this.radioUndocked.Click += new System.EventHandler(this.radioUndocked_Click);
			// 
			// radioDocked
			// 
			this.radioDocked.BackColor = System.Drawing.Color.White;
			this.radioDocked.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioDocked.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioDocked.Location = new System.Drawing.Point(8, 8);
			this.radioDocked.Name = "radioDocked";
			this.radioDocked.Size = new System.Drawing.Size(80, 24);
			this.radioDocked.TabIndex = 6;
			this.radioDocked.Text = "Docked";
			this.radioDocked.UseVisualStyleBackColor = false;
			this.radioDocked.Click += new System.EventHandler(this.radioDocked_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 16);
			this.label1.TabIndex = 19;
			this.label1.Text = "-----------------------------";
			// 
			// EventsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.radioDocked);
			this.Controls.Add(this.radioUndocked);
			this.Controls.Add(this.radioPlay);
			this.Controls.Add(this.radioStop);
			this.Controls.Add(this.radioPause);
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size(144, 368);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Does nothing when no handler is attached, so a click made before the host subscribes is
		/// not reported.
		/// </summary>
		private void Send(DriverEvent Event) 
		{
			if( EventItemChanged !=null )
				EventItemChanged(Event.ID, Event.RawDescription);
		}


		private void radioDocked_Click(object sender, System.EventArgs e)
		{
			// Index 0 is Docked because Driver's constructor adds it first; the handlers below
			// follow the same order up to index 4 for Paused.
			Send(m_driver.Events[0]);
		}

		private void radioUndocked_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Events[1]);
		}

		private void radioPlay_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Events[2]);
		}

		private void radioStop_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Events[3]);
		}

		private void radioPause_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Events[4]);
		}
	}
}
