/*
 * A panel of five radio buttons, one per low-battery threshold, reports which threshold the user
 * picks. Each click handler takes a fixed entry from the driver's Events collection and passes it
 * to FireEventItemChanged. That method raises EventItemChanged with the entry's ID and raw
 * description. The driver given to the constructor is read on every click.
 */
#region Using Directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

#endregion Using Directives

namespace brivedex
{
	/// <summary>
	/// EventsControl.
	/// </summary>
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton m_rdoLowBattery25;
		private System.Windows.Forms.RadioButton m_rdoLowBattery20;
		private System.Windows.Forms.RadioButton m_rdoLowBattery10;
		private System.Windows.Forms.RadioButton m_rdoLowBattery15;
		private System.Windows.Forms.RadioButton m_rdoLowBattery5;
		/// <summary>
		/// Set only in the constructor; the click handlers index its Events collection.
		/// </summary>
		private readonly Driver m_driver = null;

		public event EventItemChangedEventHandler EventItemChanged;

		public EventsControl(Driver driver)
		{
			InitializeComponent();

			m_driver = driver;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}

			base.Dispose( disposing );
		}


		// Designer Generated Code ==========================================================================|
		// <editor-fold defaultstate="collapsed" desc="Generated Code">//GEN-BEGIN:InitializeComponent

		private void InitializeComponent()
		{
            this.m_rdoLowBattery25 = new System.Windows.Forms.RadioButton();
            this.m_rdoLowBattery20 = new System.Windows.Forms.RadioButton();
            this.m_rdoLowBattery10 = new System.Windows.Forms.RadioButton();
            this.m_rdoLowBattery15 = new System.Windows.Forms.RadioButton();
            this.m_rdoLowBattery5 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // m_rdoLowBattery25
            // 
            this.m_rdoLowBattery25.AutoSize = true;
            this.m_rdoLowBattery25.Location = new System.Drawing.Point(12, 13);
            this.m_rdoLowBattery25.Name = "m_rdoLowBattery25";
            this.m_rdoLowBattery25.Size = new System.Drawing.Size(142, 17);
            this.m_rdoLowBattery25.TabIndex = 1;
            this.m_rdoLowBattery25.TabStop = true;
            this.m_rdoLowBattery25.Text = "Battery Level Below 25%";
            this.m_rdoLowBattery25.UseVisualStyleBackColor = true;
            this.m_rdoLowBattery25.Click += new System.EventHandler(this.m_rdoLowBattery25_Click);
            // 
            // m_rdoLowBattery20
            // 
            this.m_rdoLowBattery20.AutoSize = true;
            this.m_rdoLowBattery20.Location = new System.Drawing.Point(12, 36);
            this.m_rdoLowBattery20.Name = "m_rdoLowBattery20";
            this.m_rdoLowBattery20.Size = new System.Drawing.Size(142, 17);
            this.m_rdoLowBattery20.TabIndex = 2;
            this.m_rdoLowBattery20.TabStop = true;
            this.m_rdoLowBattery20.Text = "Battery Level Below 20%";
            this.m_rdoLowBattery20.UseVisualStyleBackColor = true;
            this.m_rdoLowBattery20.Click += new System.EventHandler(this.m_rdoLowBattery20_Click);
            // 
            // m_rdoLowBattery10
            // 
            this.m_rdoLowBattery10.AutoSize = true;
            this.m_rdoLowBattery10.Location = new System.Drawing.Point(12, 82);
            this.m_rdoLowBattery10.Name = "m_rdoLowBattery10";
            this.m_rdoLowBattery10.Size = new System.Drawing.Size(142, 17);
            this.m_rdoLowBattery10.TabIndex = 3;
            this.m_rdoLowBattery10.TabStop = true;
            this.m_rdoLowBattery10.Text = "Battery Level Below 10%";
            this.m_rdoLowBattery10.UseVisualStyleBackColor = true;
            this.m_rdoLowBattery10.Click += new System.EventHandler(this.m_rdoLowBattery10_Click);
            // 
            // m_rdoLowBattery15
            // 
            this.m_rdoLowBattery15.AutoSize = true;
            this.m_rdoLowBattery15.Location = new System.Drawing.Point(12, 59);
            this.m_rdoLowBattery15.Name = "m_rdoLowBattery15";
            this.m_rdoLowBattery15.Size = new System.Drawing.Size(142, 17);
            this.m_rdoLowBattery15.TabIndex = 4;
            this.m_rdoLowBattery15.TabStop = true;
            this.m_rdoLowBattery15.Text = "Battery Level Below 15%";
            this.m_rdoLowBattery15.UseVisualStyleBackColor = true;
            this.m_rdoLowBattery15.Click += new System.EventHandler(this.m_rdoLowBattery15_Click);
            // 
            // m_rdoLowBattery5
            // 
            this.m_rdoLowBattery5.AutoSize = true;
            this.m_rdoLowBattery5.Location = new System.Drawing.Point(12, 105);
            this.m_rdoLowBattery5.Name = "m_rdoLowBattery5";
            this.m_rdoLowBattery5.Size = new System.Drawing.Size(136, 17);
            this.m_rdoLowBattery5.TabIndex = 5;
            this.m_rdoLowBattery5.TabStop = true;
            this.m_rdoLowBattery5.Text = "Battery Level Below 5%";
            this.m_rdoLowBattery5.UseVisualStyleBackColor = true;
            this.m_rdoLowBattery5.Click += new System.EventHandler(this.m_rdoLowBattery5_Click);
            // 
            // EventsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_rdoLowBattery5);
            this.Controls.Add(this.m_rdoLowBattery15);
            this.Controls.Add(this.m_rdoLowBattery10);
            this.Controls.Add(this.m_rdoLowBattery20);
            this.Controls.Add(this.m_rdoLowBattery25);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(232, 176);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		//GEN-END:InitializeComponent
		// </editor-fold>


		private void FireEventItemChanged(DriverEvent Event)
		{
			// With no subscribers, a click looks up the event but nothing is raised.
			if (EventItemChanged != null)
			{
				this.EventItemChanged(Event.ID, Event.RawDescription);
			}
		}
        private void m_rdoLowBattery25_Click(object sender, EventArgs e)
        {
            // Indices run in order of falling threshold: 25% uses 150, 20% uses 151, 15% uses 152,
            // 10% uses 153 and 5% uses 154.
            this.FireEventItemChanged(this.m_driver.Events[150]);
        }
        private void m_rdoLowBattery20_Click(object sender, EventArgs e)
        {
            this.FireEventItemChanged(this.m_driver.Events[151]);
        }
        private void m_rdoLowBattery15_Click(object sender, EventArgs e)
        {
            this.FireEventItemChanged(this.m_driver.Events[152]);
        }
        private void m_rdoLowBattery10_Click(object sender, EventArgs e)
        {
            this.FireEventItemChanged(this.m_driver.Events[153]);
        }
        private void m_rdoLowBattery5_Click(object sender, EventArgs e)
        {
            this.FireEventItemChanged(this.m_driver.Events[154]);
        }
    }
}
