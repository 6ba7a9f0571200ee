/*
 * Provides a designer panel for choosing a driver event. Clicking the Power On or Power Off button
 * looks up that event in the driver's Events list and reports its ID and raw description through
 * EventItemChanged. When the panel loads, all three buttons are disabled if the driver's power
 * control method is 0 or always-on, so power events cannot be chosen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace tunerXM
{
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureOff;
		private System.Windows.Forms.PictureBox pictureOn;
		private readonly Driver m_driver;
		private C4Button radioOn;
		private C4Button radioOff;
		private System.Windows.Forms.Label PowerOnLabel;
		private System.Windows.Forms.Label PowerOffLabel;
		private C4Button radioInput;
		private System.Windows.Forms.Label InputChangesLabel;
		private System.ComponentModel.Container components = null;

		public event Quasario.Designer.Interfaces.EventItemChangedEventHandler EventItemChanged;

		public EventsControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Cache pointer to driver
			m_driver = driver;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventsControl));
			this.label1 = new System.Windows.Forms.Label();
			this.pictureOff = new System.Windows.Forms.PictureBox();
			this.pictureOn = new System.Windows.Forms.PictureBox();
			this.radioOn = new Quasario.Common.Driver.C4Button();
			this.PowerOnLabel = new System.Windows.Forms.Label();
			this.radioOff = new C4Button();
			this.PowerOffLabel = new System.Windows.Forms.Label();
			this.radioInput = new C4Button();
			this.InputChangesLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureOff)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureOn)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 65);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 16);
			this.label1.TabIndex = 25;
			this.label1.Text = "-----------------------------";
			// 
			// pictureOff
			// 
			this.pictureOff.BackColor = System.Drawing.Color.White;
			this.pictureOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureOff.Image")));
			this.pictureOff.Location = new System.Drawing.Point(108, 42);
			this.pictureOff.Name = "pictureOff";
			this.pictureOff.Size = new System.Drawing.Size(16, 16);
			this.pictureOff.TabIndex = 24;
			this.pictureOff.TabStop = false;
			// 
			// pictureOn
			// 
			this.pictureOn.BackColor = System.Drawing.Color.White;
			this.pictureOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureOn.Image")));
			this.pictureOn.Location = new System.Drawing.Point(108, 10);
			this.pictureOn.Name = "pictureOn";
			this.pictureOn.Size = new System.Drawing.Size(16, 16);
			this.pictureOn.TabIndex = 23;
			this.pictureOn.TabStop = false;
			// 
			// radioOn
			// 
			this.radioOn.BackColor = System.Drawing.Color.Transparent;
			this.radioOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			((Quasario.Common.Driver.C4Button)(this.radioOn)).Depress = ((System.Drawing.Image)(resources.GetObject("radioOn.Depress")));
			((Quasario.Common.Driver.C4Button)(this.radioOn)).Disabled = ((System.Drawing.Image)(resources.GetObject("radioOn.Disabled")));
			((Quasario.Common.Driver.C4Button)(this.radioOn)).Hover = ((System.Drawing.Image)(resources.GetObject("radioOn.Hover")));
			this.radioOn.Location = new System.Drawing.Point(8, 6);
			this.radioOn.Name = "radioOn";
			((Quasario.Common.Driver.C4Button)(this.radioOn)).Normal = ((System.Drawing.Image)(resources.GetObject("radioOn.Normal")));
			((Quasario.Common.Driver.C4Button)(this.radioOn)).Selected = ((System.Drawing.Image)(resources.GetObject("radioOn.Selected")));
			this.radioOn.Size = new System.Drawing.Size(24, 24);
			((Quasario.Common.Driver.C4Button)(this.radioOn)).State = Quasario.Common.Driver.C4ButtonState.Normal;
			((Quasario.Common.Driver.C4Button)(this.radioOn)).Style = Quasario.Common.Driver.C4Style.Check;
			this.radioOn.TabIndex = 93;
			this.radioOn.UseVisualStyleBackColor = false;
			this.radioOn.Click += new System.EventHandler(this.radioOn_Click);
			// 
			// PowerOnLabel
			// 
			this.PowerOnLabel.AutoSize = true;
			this.PowerOnLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PowerOnLabel.Location = new System.Drawing.Point(40, 9);
			this.PowerOnLabel.Name = "PowerOnLabel";
			this.PowerOnLabel.Size = new System.Drawing.Size(66, 16);
			this.PowerOnLabel.TabIndex = 94;
			this.PowerOnLabel.Text = "Power On";
			// 
			// radioOff
			// 
			this.radioOff.BackColor = System.Drawing.Color.Transparent;
			this.radioOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			((Quasario.Common.Driver.C4Button)(this.radioOff)).Depress = ((System.Drawing.Image)(resources.GetObject("radioOff.Depress")));
			((Quasario.Common.Driver.C4Button)(this.radioOff)).Disabled = ((System.Drawing.Image)(resources.GetObject("radioOff.Disabled")));
			((Quasario.Common.Driver.C4Button)(this.radioOff)).Hover = ((System.Drawing.Image)(resources.GetObject("radioOff.Hover")));
			this.radioOff.Location = new System.Drawing.Point(8, 38);
			this.radioOff.Name = "radioOff";
			((Quasario.Common.Driver.C4Button)(this.radioOff)).Normal = ((System.Drawing.Image)(resources.GetObject("radioOff.Normal")));
			((Quasario.Common.Driver.C4Button)(this.radioOff)).Selected = ((System.Drawing.Image)(resources.GetObject("radioOff.Selected")));
			this.radioOff.Size = new System.Drawing.Size(24, 24);
			((Quasario.Common.Driver.C4Button)(this.radioOff)).State = Quasario.Common.Driver.C4ButtonState.Normal;
			((Quasario.Common.Driver.C4Button)(this.radioOff)).Style = Quasario.Common.Driver.C4Style.Check;
			this.radioOff.TabIndex = 95;
			this.radioOff.UseVisualStyleBackColor = false;
			this.radioOff.Click += new System.EventHandler(this.radioOff_Click);
			// 
			// PowerOffLabel
			// 
			this.PowerOffLabel.AutoSize = true;
			this.PowerOffLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PowerOffLabel.Location = new System.Drawing.Point(40, 41);
			this.PowerOffLabel.Name = "PowerOffLabel";
			this.PowerOffLabel.Size = new System.Drawing.Size(65, 16);
			this.PowerOffLabel.TabIndex = 96;
			this.PowerOffLabel.Text = "Power Off";
			// 
			// radioInput
			// 
			this.radioInput.BackColor = System.Drawing.Color.Transparent;
			this.radioInput.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			((Quasario.Common.Driver.C4Button)(this.radioInput)).Depress = ((System.Drawing.Image)(resources.GetObject("radioInput.Depress")));
			((Quasario.Common.Driver.C4Button)(this.radioInput)).Disabled = ((System.Drawing.Image)(resources.GetObject("radioInput.Disabled")));
			((Quasario.Common.Driver.C4Button)(this.radioInput)).Hover = ((System.Drawing.Image)(resources.GetObject("radioInput.Hover")));
			this.radioInput.Location = new System.Drawing.Point(8, 84);
			this.radioInput.Name = "radioInput";
			((Quasario.Common.Driver.C4Button)(this.radioInput)).Normal = ((System.Drawing.Image)(resources.GetObject("radioInput.Normal")));
			((Quasario.Common.Driver.C4Button)(this.radioInput)).Selected = ((System.Drawing.Image)(resources.GetObject("radioInput.Selected")));
			this.radioInput.Size = new System.Drawing.Size(24, 24);
			((Quasario.Common.Driver.C4Button)(this.radioInput)).State = Quasario.Common.Driver.C4ButtonState.Normal;
			((Quasario.Common.Driver.C4Button)(this.radioInput)).Style = Quasario.Common.Driver.C4Style.Check;
			this.radioInput.TabIndex = 99;
			this.radioInput.UseVisualStyleBackColor = false;
			// 
			// InputChangesLabel
			// 
			this.InputChangesLabel.AutoSize = true;
			this.InputChangesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.InputChangesLabel.Location = new System.Drawing.Point(40, 84);
			this.InputChangesLabel.Name = "InputChangesLabel";
			this.InputChangesLabel.Size = new System.Drawing.Size(93, 16);
			this.InputChangesLabel.TabIndex = 100;
			this.InputChangesLabel.Text = "Input Changes";
			// 
			// EventsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.InputChangesLabel);
			this.Controls.Add(this.radioInput);
			this.Controls.Add(this.PowerOffLabel);
			this.Controls.Add(this.radioOff);
			this.Controls.Add(this.PowerOnLabel);
			this.Controls.Add(this.radioOn);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureOff);
			this.Controls.Add(this.pictureOn);
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size(168, 121);
			this.Load += new System.EventHandler(this.EventsControl_load);
			((System.ComponentModel.ISupportInitialize)(this.pictureOff)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureOn)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Does nothing when no one listens to EventItemChanged.
		/// </summary>
		private void Send(DriverEvent Event)
		{
			if(EventItemChanged != null)
				EventItemChanged(Event.ID, Event.RawDescription);
		}

		private void radioOn_Click(object sender, System.EventArgs e)
		{
			// Relies on the integer value of Event.ON being that event's position in
			// m_driver.Events.
			Send(m_driver.Events[(int)Event.ON]);
		}

		private void radioOff_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Events[(int)Event.OFF]);
		}

		private void EventsControl_load(object sender, System.EventArgs e)
		{
			// The power control method is read once at load. A value of 0 also covers the case
			// where no power_control_method node has arrived yet.
			if ((int)m_driver.GetPowerControlMethods() == 0 || m_driver.GetPowerControlMethods() == PowerControlMethods.POW_CON_ALWAYS_ON)
			{
				radioOn.Enabled = false;
				radioOff.Enabled = false;
				radioInput.Enabled = false;
			}
		}
	}
}
