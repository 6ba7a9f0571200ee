/*
 * Shows the thermostat's events as radio buttons and reports the one the user clicks. Each click
 * handler takes a DriverEvent from the driver's Events collection at a fixed index and passes it
 * to Send, which raises EventItemChanged with the event's ID and raw description. The constructor
 * reads the driver's "split_setpoints" capability and shows either the single set point button or
 * the separate heat and cool buttons. The fan state button is hidden in InitializeComponent, and
 * nothing here makes it visible.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;

namespace thermostat
{
	/// <summary>
	/// Lets the user pick one of the thermostat's events.
	/// </summary>
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		private System.Windows.Forms.RadioButton modechanged;
		private System.Windows.Forms.RadioButton fanmodechanged;
		private System.Windows.Forms.RadioButton setpointchanged;
		private System.Windows.Forms.RadioButton temperaturechanged;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Supplies both the capability string read in the constructor and the Events collection
		/// that the click handlers index into.
		/// </summary>
		private readonly Driver m_driver;

		private System.Windows.Forms.RadioButton heatsetpointchanged;
		private System.Windows.Forms.RadioButton coolsetpointchanged;
		private System.Windows.Forms.RadioButton FanState_radioButton;
		
		// delegate
		private event EventItemChangedEventHandler EventItemChangedEvent;

		#region IEventControl Members
		/// <summary>
		/// Forwards subscriptions to the private event field, so Send can test it for null and
		/// invoke it directly.
		/// </summary>
		public event EventItemChangedEventHandler EventItemChanged
		{
			add
			{
				EventItemChangedEvent += value;
			}
			remove
			{
				EventItemChangedEvent -= value;
			}
		}
		#endregion

		public EventsControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;

			// The comparison ignores case, so "True" and "true" both count. Any other result,
			// including null, hides the heat and cool buttons and shows the combined set point
			// button instead.
			string canCool = m_driver.GetCapability("split_setpoints");
			if (0 != System.String.Compare(canCool,"True",true))
			{
				coolsetpointchanged.Visible = false;
				heatsetpointchanged.Visible = false;
				setpointchanged.Visible = true;
			}
			else
			{
				coolsetpointchanged.Visible = true;
				heatsetpointchanged.Visible = true;
				setpointchanged.Visible = false;
			}	
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.modechanged = new System.Windows.Forms.RadioButton();
			this.fanmodechanged = new System.Windows.Forms.RadioButton();
			this.setpointchanged = new System.Windows.Forms.RadioButton();
			this.temperaturechanged = new System.Windows.Forms.RadioButton();
			this.heatsetpointchanged = new System.Windows.Forms.RadioButton();
			this.coolsetpointchanged = new System.Windows.Forms.RadioButton();
			this.FanState_radioButton = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// modechanged
			// 
			this.modechanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.modechanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.modechanged.Location = new System.Drawing.Point(8, 8);
			this.modechanged.Name = "modechanged";
			this.modechanged.Size = new System.Drawing.Size(240, 16);
			this.modechanged.TabIndex = 4;
			this.modechanged.Text = "HVAC Mode Changed";
			this.modechanged.Click += new System.EventHandler(this.modechanged_Click);

			//
			// fanmodechanged
			// 
			this.fanmodechanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.fanmodechanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.fanmodechanged.Location = new System.Drawing.Point(8, 40);
			this.fanmodechanged.Name = "fanmodechanged";
			this.fanmodechanged.Size = new System.Drawing.Size(240, 16);
			this.fanmodechanged.TabIndex = 5;
			this.fanmodechanged.Text = "Fan Mode Changed";
			this.fanmodechanged.Click += new System.EventHandler(this.fanmodechanged_Click);

			//
			// setpointchanged
			// 
			this.setpointchanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.setpointchanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.setpointchanged.Location = new System.Drawing.Point(8, 72);
			this.setpointchanged.Name = "setpointchanged";
			this.setpointchanged.Size = new System.Drawing.Size(240, 16);
			this.setpointchanged.TabIndex = 6;
			this.setpointchanged.Text = "Set Point Changed";
			this.setpointchanged.Click += new System.EventHandler(this.setpointchanged_Click);

			//
			// temperaturechanged
			// 
			this.temperaturechanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.temperaturechanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.temperaturechanged.Location = new System.Drawing.Point(8, 104);
			this.temperaturechanged.Name = "temperaturechanged";
			this.temperaturechanged.Size = new System.Drawing.Size(240, 16);
			this.temperaturechanged.TabIndex = 7;
			this.temperaturechanged.Text = "Temperature Changed";
			this.temperaturechanged.Click += new System.EventHandler(this.temperaturechanged_Click);
			// 
			// heatsetpointchanged
			// 
			this.heatsetpointchanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.heatsetpointchanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.heatsetpointchanged.Location = new System.Drawing.Point(8, 136);
			this.heatsetpointchanged.Name = "heatsetpointchanged";
			this.heatsetpointchanged.Size = new System.Drawing.Size(240, 16);
			this.heatsetpointchanged.TabIndex = 8;
			this.heatsetpointchanged.Text = "Heat Set Point Changed";
			this.heatsetpointchanged.Click += new System.EventHandler(this.heatsetpointchanged_Click);
			// 
			// coolsetpointchanged
			// 
			this.coolsetpointchanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.coolsetpointchanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.coolsetpointchanged.Location = new System.Drawing.Point(8, 168);
			this.coolsetpointchanged.Name = "coolsetpointchanged";
			this.coolsetpointchanged.Size = new System.Drawing.Size(240, 16);
			this.coolsetpointchanged.TabIndex = 9;
			this.coolsetpointchanged.Text = "Cool Set Point Changed";
			this.coolsetpointchanged.Click += new System.EventHandler(this.coolsetpointchanged_Click);

			//
			// FanState_radioButton
			// 
			this.FanState_radioButton.AutoSize = true;
			this.FanState_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FanState_radioButton.Location = new System.Drawing.Point(8, 200);
			this.FanState_radioButton.Name = "FanState_radioButton";
			this.FanState_radioButton.Size = new System.Drawing.Size(134, 17);
			this.FanState_radioButton.TabIndex = 10;
			this.FanState_radioButton.TabStop = true;
			this.FanState_radioButton.Text = "Fan State Changed";
			this.FanState_radioButton.UseVisualStyleBackColor = true;
			this.FanState_radioButton.Visible = false;
			this.FanState_radioButton.Click += new System.EventHandler(this.FanState_radioButton_Click);


			//
			// EventsControl
			//
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.FanState_radioButton);
			this.Controls.Add(this.coolsetpointchanged);
			this.Controls.Add(this.heatsetpointchanged);
			this.Controls.Add(this.temperaturechanged);
			this.Controls.Add(this.setpointchanged);
			this.Controls.Add(this.fanmodechanged);
			this.Controls.Add(this.modechanged);
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size(288, 231);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion


		/// <summary>
		/// Raises nothing when no handler is attached. Listeners receive only the event's ID and
		/// RawDescription, not the DriverEvent object.
		/// </summary>
		private void Send(DriverEvent Event)
		{						
				if (EventItemChangedEvent != null)
				{					
					EventItemChangedEvent(Event.ID, Event.RawDescription);
				}			
		}


		private void modechanged_Click(object sender, System.EventArgs e)
		{
			// The indices 1 to 6 and 12 are fixed positions in the driver's Events collection, so
			// each button reports whatever event sits at its index.
			Send(m_driver.Events[1]);
		}

		private void fanmodechanged_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Events[2]);
		}

		private void setpointchanged_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Events[3]);
		}

		private void temperaturechanged_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Events[4]);
		}

		private void heatsetpointchanged_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Events[5]);
		}

		private void coolsetpointchanged_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Events[6]);
		}

		private void FanState_radioButton_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Events[12]);
		}

	}
}
