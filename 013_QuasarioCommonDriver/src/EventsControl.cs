/*
 * A user control with two radio buttons for choosing whether an identify button's press or its
 * release is the selected event. Selecting one builds a DriverEvent with a fixed ID and
 * description and raises EventItemChanged with that ID and raw description. Each handler ignores
 * the uncheck side of a switch, so a change of selection raises one event, not two.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Designer.Interfaces;
using Quasario.Client;

namespace Quasario.Common.Driver
{
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton radioButtonIdentifyPress;
		private System.Windows.Forms.RadioButton radioButtonIdentifyRelease;

		public event EventItemChangedEventHandler EventItemChanged;

		public EventsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		private void EventsControl_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			if (disposing)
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
			this.radioButtonIdentifyPress = new System.Windows.Forms.RadioButton();
			this.radioButtonIdentifyRelease = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// radioButtonIdentifyPress
			// 
			this.radioButtonIdentifyPress.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonIdentifyPress.Location = new System.Drawing.Point(28, 8);
			this.radioButtonIdentifyPress.Name = "radioButtonIdentifyPress";
			this.radioButtonIdentifyPress.Size = new System.Drawing.Size(152, 32);
			this.radioButtonIdentifyPress.TabIndex = 1;
			this.radioButtonIdentifyPress.Text = "Identify button pressed";
			this.radioButtonIdentifyPress.CheckedChanged += new System.EventHandler(this.radioButtonShortCutPress_CheckedChanged);
			// 
			// radioButtonIdentifyRelease
			// 
			this.radioButtonIdentifyRelease.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonIdentifyRelease.Location = new System.Drawing.Point(28, 40);
			this.radioButtonIdentifyRelease.Name = "radioButtonIdentifyRelease";
			this.radioButtonIdentifyRelease.Size = new System.Drawing.Size(152, 32);
			this.radioButtonIdentifyRelease.TabIndex = 2;
			this.radioButtonIdentifyRelease.Text = "Identify button released";
			this.radioButtonIdentifyRelease.CheckedChanged += new System.EventHandler(this.radioButtonShortCutRelease_CheckedChanged);
			// 
			// EventsControl
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.radioButtonIdentifyRelease);
			this.Controls.Add(this.radioButtonIdentifyPress);
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size(208, 96);
			this.Load += new System.EventHandler(this.EventsControl_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Subscribers receive only the event's ID and raw description, never the DriverEvent
		/// object itself.
		/// </summary>
		private void FireEventItemChanged(DriverEvent Event)
		{
			// With no subscribers the selection is dropped without error.
			if( EventItemChanged != null )
				EventItemChanged(Event.ID, Event.RawDescription);
		}

		private void radioButtonShortCutPress_CheckedChanged(object sender, System.EventArgs e)
		{
			// Switching from press to release raises CheckedChanged on both buttons. Returning
			// when unchecked means only the newly checked button reports.
			if (!radioButtonIdentifyPress.Checked)
				return;
			DriverEvent driverEvent = new DriverEvent(200, "When NAME bottom button is pressed");
			FireEventItemChanged(driverEvent);
		}

		private void radioButtonShortCutRelease_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!radioButtonIdentifyRelease.Checked)
				return;
			DriverEvent driverEvent = new DriverEvent(201, "When NAME bottom button is released");
			FireEventItemChanged(driverEvent);
		}
	}
}
