/*
 * Shows one radio button per driver event and, when the user checks one, raises EventItemChanged
 * with that event's ID and raw description taken from the driver's Events list. The driver passed
 * to the constructor is kept for the control's lifetime. Each CheckedChanged handler looks up a
 * fixed entry of driver_.Events and hands it to Send. Because the buttons share one container they
 * act as a group, so only one event is selected at a time.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Common;
using Quasario.Designer.Interfaces;

namespace pool
{
	/// <summary>
	/// Lets the user pick one of the driver's events.
	/// </summary>
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private System.Windows.Forms.RadioButton spamodechanged;
		private System.Windows.Forms.RadioButton pumpmodechanged;
		private System.Windows.Forms.RadioButton poolsetpointchanged;
		private System.Windows.Forms.RadioButton spasetpointchanged;
		private System.Windows.Forms.RadioButton pooltempchanged;
		private System.Windows.Forms.RadioButton spatempchanged;
		private System.Windows.Forms.RadioButton airtempchanged;
		/// <summary>
		/// Supplies the event list and HasSpa; set once in the constructor and read by every
		/// CheckedChanged handler.
		/// </summary>
		private readonly Driver driver_;

		/// <summary>
		/// Raised once for each newly checked button; listeners get the chosen event's ID and raw
		/// description.
		/// </summary>
		public event EventItemChangedEventHandler EventItemChanged;

		public EventsControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			driver_ = driver;

			// hide spa events, if driver doesn't support spa
			spasetpointchanged.Visible = driver_.HasSpa;
			spatempchanged.Visible = driver_.HasSpa;
			spamodechanged.Visible = driver_.HasSpa;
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
            this.spamodechanged = new System.Windows.Forms.RadioButton();
            this.pumpmodechanged = new System.Windows.Forms.RadioButton();
            this.poolsetpointchanged = new System.Windows.Forms.RadioButton();
            this.spasetpointchanged = new System.Windows.Forms.RadioButton();
            this.pooltempchanged = new System.Windows.Forms.RadioButton();
            this.spatempchanged = new System.Windows.Forms.RadioButton();
            this.airtempchanged = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // spamodechanged
            // 
            this.spamodechanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.spamodechanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spamodechanged.Location = new System.Drawing.Point(8, 8);
            this.spamodechanged.Name = "spamodechanged";
            this.spamodechanged.Size = new System.Drawing.Size(240, 16);
            this.spamodechanged.TabIndex = 4;
            this.spamodechanged.Text = "Spa Mode Changed";
            this.spamodechanged.CheckedChanged += new System.EventHandler(this.spamodechanged_CheckedChanged);
            // 
            // pumpmodechanged
            // 
            this.pumpmodechanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.pumpmodechanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pumpmodechanged.Location = new System.Drawing.Point(8, 41);
            this.pumpmodechanged.Name = "pumpmodechanged";
            this.pumpmodechanged.Size = new System.Drawing.Size(240, 16);
            this.pumpmodechanged.TabIndex = 5;
            this.pumpmodechanged.Text = "Pump Mode Changed";
            this.pumpmodechanged.CheckedChanged += new System.EventHandler(this.pumpmodechanged_CheckedChanged);
            // 
            // poolsetpointchanged
            // 
            this.poolsetpointchanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.poolsetpointchanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.poolsetpointchanged.Location = new System.Drawing.Point(8, 74);
            this.poolsetpointchanged.Name = "poolsetpointchanged";
            this.poolsetpointchanged.Size = new System.Drawing.Size(240, 16);
            this.poolsetpointchanged.TabIndex = 6;
            this.poolsetpointchanged.Text = "Pool Set Point Changed";
            this.poolsetpointchanged.CheckedChanged += new System.EventHandler(this.poolsetpointchanged_CheckedChanged);
            // 
            // spasetpointchanged
            // 
            this.spasetpointchanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.spasetpointchanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spasetpointchanged.Location = new System.Drawing.Point(8, 107);
            this.spasetpointchanged.Name = "spasetpointchanged";
            this.spasetpointchanged.Size = new System.Drawing.Size(240, 16);
            this.spasetpointchanged.TabIndex = 7;
            this.spasetpointchanged.Text = "Spa Set Point Changed";
            this.spasetpointchanged.CheckedChanged += new System.EventHandler(this.spasetpointchanged_CheckedChanged);
            // 
            // pooltempchanged
            // 
            this.pooltempchanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.pooltempchanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pooltempchanged.Location = new System.Drawing.Point(8, 140);
            this.pooltempchanged.Name = "pooltempchanged";
            this.pooltempchanged.Size = new System.Drawing.Size(240, 16);
            this.pooltempchanged.TabIndex = 8;
            this.pooltempchanged.Text = "Pool Temp Changed";
            this.pooltempchanged.CheckedChanged += new System.EventHandler(this.pooltempchanged_CheckedChanged);
            // 
            // spatempchanged
            // 
            this.spatempchanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.spatempchanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spatempchanged.Location = new System.Drawing.Point(8, 173);
            this.spatempchanged.Name = "spatempchanged";
            this.spatempchanged.Size = new System.Drawing.Size(240, 16);
            this.spatempchanged.TabIndex = 9;
            this.spatempchanged.Text = "Spa Temp Changed";
            this.spatempchanged.CheckedChanged += new System.EventHandler(this.spatempchanged_CheckedChanged);
            // 
            // airtempchanged
            // 
            this.airtempchanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.airtempchanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.airtempchanged.Location = new System.Drawing.Point(8, 208);
            this.airtempchanged.Name = "airtempchanged";
            this.airtempchanged.Size = new System.Drawing.Size(240, 16);
            this.airtempchanged.TabIndex = 10;
            this.airtempchanged.Text = "Air Temp Changed";
            this.airtempchanged.CheckedChanged += new System.EventHandler(this.airtempchanged_CheckedChanged);
            // 
            // EventsControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.airtempchanged);
            this.Controls.Add(this.spatempchanged);
            this.Controls.Add(this.pooltempchanged);
            this.Controls.Add(this.spasetpointchanged);
            this.Controls.Add(this.poolsetpointchanged);
            this.Controls.Add(this.pumpmodechanged);
            this.Controls.Add(this.spamodechanged);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(288, 264);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Forwards a driver event to the listeners of EventItemChanged; with no listener attached,
		/// the selection is dropped.
		/// </summary>
		private void Send(DriverEvent Event)
		{
			if (EventItemChanged != null)
				EventItemChanged(Event.ID, Event.RawDescription);
		}

        /// <summary>
        /// CheckedChanged fires on uncheck as well as on check, so each handler sends only for the
        /// button that is now checked.
        /// </summary>
        private void spamodechanged_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!spamodechanged.Checked) return;
            // Each handler maps its button to a fixed position in driver_.Events, here entry 1, so
            // reordering the driver's list changes which event is sent.
            Send(driver_.Events[1]);
        }

        private void pumpmodechanged_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!pumpmodechanged.Checked) return;
            Send(driver_.Events[2]);
        }

        private void poolsetpointchanged_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!poolsetpointchanged.Checked) return;
            Send(driver_.Events[3]);
        }

        private void spasetpointchanged_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!spasetpointchanged.Checked) return;
            Send(driver_.Events[4]);
        }

        private void pooltempchanged_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!pooltempchanged.Checked) return;
            Send(driver_.Events[5]);
        }

        private void spatempchanged_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!spatempchanged.Checked) return;
            Send(driver_.Events[6]);
        }

        private void airtempchanged_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!airtempchanged.Checked) return;
            // Air temperature uses entry 8, while the other buttons use entries 1 through 6.
            Send(driver_.Events[8]);
        }
	}
}
