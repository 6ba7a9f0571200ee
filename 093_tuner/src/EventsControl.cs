/*
 * Offers three checkbox-style buttons, Power On, Power Off and Input Changes. Each click looks up
 * an event in the driver's Events collection and reports that event's ID and raw description
 * through EventItemChanged. The power buttons use the State value plus one as the key, the same
 * offset as the driver's state IDs, and the input button uses the fixed key 8.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario;
using Quasario.Designer.Interfaces;
using Quasario.Common;
using Quasario.Common.Driver;

namespace tuner
{
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureOff;
		private System.Windows.Forms.PictureBox pictureOn;
		
        /// <summary>
        /// Set once by the constructor and used only to look up Events.
        /// </summary>
        private readonly Driver m_driver;
        private C4Button radioOn;
        private C4Button radioOff;
		private System.Windows.Forms.Label PowerOnLabel;
		private System.Windows.Forms.Label PowerOffLabel;
		private C4Button radioInput;
		private System.Windows.Forms.Label InputChangesLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public event EventItemChangedEventHandler EventItemChanged;

		public EventsControl(Driver driver) 
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_driver = driver;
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
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventsControl));
			this.label1 = new System.Windows.Forms.Label();
			this.pictureOff = new System.Windows.Forms.PictureBox();
			this.pictureOn = new System.Windows.Forms.PictureBox();
			this.radioOn = new Quasario.Common.Driver.C4Button();
			this.PowerOnLabel = new System.Windows.Forms.Label();
			this.radioOff = new Quasario.Common.Driver.C4Button();
			this.PowerOffLabel = new System.Windows.Forms.Label();
			this.radioInput = new Quasario.Common.Driver.C4Button();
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
			this.radioOn.Depress = ((System.Drawing.Image)(resources.GetObject("radioOn.Depress")));
			this.radioOn.Disabled = ((System.Drawing.Image)(resources.GetObject("radioOn.Disabled")));
			this.radioOn.Hover = ((System.Drawing.Image)(resources.GetObject("radioOn.Hover")));
			this.radioOn.Location = new System.Drawing.Point(8, 6);
			this.radioOn.Name = "radioOn";
			this.radioOn.Normal = ((System.Drawing.Image)(resources.GetObject("radioOn.Normal")));
			this.radioOn.Selected = ((System.Drawing.Image)(resources.GetObject("radioOn.Selected")));
			this.radioOn.Size = new System.Drawing.Size(24, 24);
			this.radioOn.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioOn.Style = Quasario.Common.Driver.C4Style.CheckBox;
			this.radioOn.TabIndex = 93;
			this.radioOn.UseVisualStyleBackColor = false;
			this.radioOn.Click += new System.EventHandler(this.radioOn_Click);
			// 
			// PowerOnLabel
			// 
			this.PowerOnLabel.AutoSize = true;
			this.PowerOnLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.radioOff.Depress = ((System.Drawing.Image)(resources.GetObject("radioOff.Depress")));
			this.radioOff.Disabled = ((System.Drawing.Image)(resources.GetObject("radioOff.Disabled")));
			this.radioOff.Hover = ((System.Drawing.Image)(resources.GetObject("radioOff.Hover")));
			this.radioOff.Location = new System.Drawing.Point(8, 38);
			this.radioOff.Name = "radioOff";
			this.radioOff.Normal = ((System.Drawing.Image)(resources.GetObject("radioOff.Normal")));
			this.radioOff.Selected = ((System.Drawing.Image)(resources.GetObject("radioOff.Selected")));
			this.radioOff.Size = new System.Drawing.Size(24, 24);
			this.radioOff.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioOff.Style = Quasario.Common.Driver.C4Style.CheckBox;
			this.radioOff.TabIndex = 95;
			this.radioOff.UseVisualStyleBackColor = false;
			this.radioOff.Click += new System.EventHandler(this.radioOff_Click);
			// 
			// PowerOffLabel
			// 
			this.PowerOffLabel.AutoSize = true;
			this.PowerOffLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.radioInput.Depress = ((System.Drawing.Image)(resources.GetObject("radioInput.Depress")));
			this.radioInput.Disabled = ((System.Drawing.Image)(resources.GetObject("radioInput.Disabled")));
			this.radioInput.Hover = ((System.Drawing.Image)(resources.GetObject("radioInput.Hover")));
			this.radioInput.Location = new System.Drawing.Point(8, 81);
			this.radioInput.Name = "radioInput";
			this.radioInput.Normal = ((System.Drawing.Image)(resources.GetObject("radioInput.Normal")));
			this.radioInput.Selected = ((System.Drawing.Image)(resources.GetObject("radioInput.Selected")));
			this.radioInput.Size = new System.Drawing.Size(24, 24);
			this.radioInput.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioInput.Style = Quasario.Common.Driver.C4Style.CheckBox;
			this.radioInput.TabIndex = 99;
			this.radioInput.UseVisualStyleBackColor = false;
			this.radioInput.Click += new System.EventHandler(this.radioInput_click);
			// 
			// InputChangesLabel
			// 
			this.InputChangesLabel.AutoSize = true;
			this.InputChangesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.InputChangesLabel.Location = new System.Drawing.Point(40, 85);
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
			this.Size = new System.Drawing.Size(168, 124);
			this.Load += new System.EventHandler(this.EventsControl_load);
			((System.ComponentModel.ISupportInitialize)(this.pictureOff)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureOn)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void Send(DriverEvent Event)
		{
			// With no subscriber, a click does nothing.
			if (EventItemChanged!=null)
				EventItemChanged(Event.ID, Event.RawDescription);
		}

		private void radioOn_Click(object sender, System.EventArgs e)
		{
			// State.ON is 0, so this looks up key 1. State.OFF gives 2 below.
			Send(m_driver.Events[((int)State.ON)+1]);
		}

		private void radioOff_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Events[((int)State.OFF)+1]);
		}

		private void radioInput_click(object sender, System.EventArgs e)
		{
			Send(m_driver.Events[8]);
		}

		private void EventsControl_load(object sender, System.EventArgs e)
		{
		}


	}
}
