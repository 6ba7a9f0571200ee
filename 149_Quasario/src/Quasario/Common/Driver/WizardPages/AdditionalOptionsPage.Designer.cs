namespace Quasario.Common.Driver.WizardPages
{
	partial class AdditionalOptionsPage
	{
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.lblDevice = new System.Windows.Forms.Label();
			this.radioButtonOneRelay = new System.Windows.Forms.RadioButton();
			this.radioButtonTwoRelays = new System.Windows.Forms.RadioButton();
			this.lblDelayUp = new System.Windows.Forms.Label();
			this.lblDelayUpA = new System.Windows.Forms.Label();
			this.lblDelayUpB = new System.Windows.Forms.Label();
			this.textBoxDelayUp = new System.Windows.Forms.TextBox();
			this.textBoxDelayDown = new System.Windows.Forms.TextBox();
			this.lblDelayDownB = new System.Windows.Forms.Label();
			this.lblDelayDownA = new System.Windows.Forms.Label();
			this.lblDelayDown = new System.Windows.Forms.Label();
			this.SuspendLayout();

			// 
			// lblDevice
			// 
			this.lblDevice.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDevice.Location = new System.Drawing.Point(24, 24);
			this.lblDevice.Name = "lblDevice";
			this.lblDevice.Size = new System.Drawing.Size(64, 16);
			this.lblDevice.TabIndex = 41;
			this.lblDevice.Text = "Device has";
			this.lblDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// radioButtonOneRelay
			// 
			this.radioButtonOneRelay.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonOneRelay.Location = new System.Drawing.Point(120, 24);
			this.radioButtonOneRelay.Name = "radioButtonOneRelay";
			this.radioButtonOneRelay.Size = new System.Drawing.Size(88, 16);
			this.radioButtonOneRelay.TabIndex = 42;
			this.radioButtonOneRelay.Text = "1 IR Sensor";
			// 
			// radioButtonTwoRelays
			// 
			this.radioButtonTwoRelays.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonTwoRelays.Location = new System.Drawing.Point(232, 24);
			this.radioButtonTwoRelays.Name = "radioButtonTwoRelays";
			this.radioButtonTwoRelays.Size = new System.Drawing.Size(88, 16);
			this.radioButtonTwoRelays.TabIndex = 43;
			this.radioButtonTwoRelays.Text = "2 IR Sensors";
			// 
			// lblDelayUp
			// 
			this.lblDelayUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDelayUp.Location = new System.Drawing.Point(24, 64);
			this.lblDelayUp.Name = "lblDelayUp";
			this.lblDelayUp.Size = new System.Drawing.Size(64, 16);
			this.lblDelayUp.TabIndex = 44;
			this.lblDelayUp.Text = "Delay Up";
			this.lblDelayUp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDelayUpA
			// 
			this.lblDelayUpA.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDelayUpA.Location = new System.Drawing.Point(24, 88);
			this.lblDelayUpA.Name = "lblDelayUpA";
			this.lblDelayUpA.Size = new System.Drawing.Size(88, 16);
			this.lblDelayUpA.TabIndex = 45;
			this.lblDelayUpA.Text = "This device takes";
			this.lblDelayUpA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDelayUpB
			// 
			this.lblDelayUpB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDelayUpB.Location = new System.Drawing.Point(168, 88);
			this.lblDelayUpB.Name = "lblDelayUpB";
			this.lblDelayUpB.Size = new System.Drawing.Size(280, 16);
			this.lblDelayUpB.TabIndex = 46;
			this.lblDelayUpB.Text = "seconds to move from all the way down to all the way up";
			this.lblDelayUpB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxDelayUp
			// 
			this.textBoxDelayUp.Location = new System.Drawing.Point(120, 85);
			this.textBoxDelayUp.Name = "textBoxDelayUp";
			this.textBoxDelayUp.Size = new System.Drawing.Size(40, 20);
			this.textBoxDelayUp.TabIndex = 47;
			this.textBoxDelayUp.Text = "5";
			this.textBoxDelayUp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// textBoxDelayDown
			// 
			this.textBoxDelayDown.Location = new System.Drawing.Point(120, 140);
			this.textBoxDelayDown.Name = "textBoxDelayDown";
			this.textBoxDelayDown.Size = new System.Drawing.Size(40, 20);
			this.textBoxDelayDown.TabIndex = 51;
			this.textBoxDelayDown.Text = "5";
			this.textBoxDelayDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblDelayDownB
			// 
			this.lblDelayDownB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDelayDownB.Location = new System.Drawing.Point(168, 144);
			this.lblDelayDownB.Name = "lblDelayDownB";
			this.lblDelayDownB.Size = new System.Drawing.Size(280, 16);
			this.lblDelayDownB.TabIndex = 50;
			this.lblDelayDownB.Text = "seconds to move from all the way up to all the way down";
			this.lblDelayDownB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDelayDownA
			// 
			this.lblDelayDownA.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDelayDownA.Location = new System.Drawing.Point(24, 144);
			this.lblDelayDownA.Name = "lblDelayDownA";
			this.lblDelayDownA.Size = new System.Drawing.Size(88, 16);
			this.lblDelayDownA.TabIndex = 49;
			this.lblDelayDownA.Text = "This device takes";
			this.lblDelayDownA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDelayDown
			// 
			this.lblDelayDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDelayDown.Location = new System.Drawing.Point(24, 120);
			this.lblDelayDown.Name = "lblDelayDown";
			this.lblDelayDown.Size = new System.Drawing.Size(64, 16);
			this.lblDelayDown.TabIndex = 48;
			this.lblDelayDown.Text = "Delay Down";
			this.lblDelayDown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			// 
			// AdditionalOptionsPage
			// 
			this.Controls.Add(this.textBoxDelayDown);
			this.Controls.Add(this.lblDelayDownB);
			this.Controls.Add(this.lblDelayDownA);
			this.Controls.Add(this.lblDelayDown);

			this.Controls.Add(this.textBoxDelayUp);
			this.Controls.Add(this.lblDelayUpB);
			this.Controls.Add(this.lblDelayUpA);
			this.Controls.Add(this.lblDelayUp);

			this.Controls.Add(this.radioButtonTwoRelays);
			this.Controls.Add(this.radioButtonOneRelay);
			this.Controls.Add(this.lblDevice);
			this.Description = "What are the additional options for this device?";
			this.Name = "AdditionalOptionsPage";
			this.Size = new System.Drawing.Size(464, 184);
			this.Title = "Additional Options:";

			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label lblDevice;
		private System.Windows.Forms.RadioButton radioButtonOneRelay;
		private System.Windows.Forms.RadioButton radioButtonTwoRelays;

		private System.Windows.Forms.Label lblDelayUp;
		private System.Windows.Forms.Label lblDelayUpA;
		private System.Windows.Forms.Label lblDelayUpB;
		private System.Windows.Forms.TextBox textBoxDelayUp;

		private System.Windows.Forms.Label lblDelayDownB;
		private System.Windows.Forms.Label lblDelayDownA;
		private System.Windows.Forms.Label lblDelayDown;
		private System.Windows.Forms.TextBox textBoxDelayDown;


		private Quasario.Common.Driver.DriverBase m_driver;
	}
}
