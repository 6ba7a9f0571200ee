/*
 * Presents a driver's LED mode, two settling-time choices, and firmware and MAC text as a WinForms
 * panel. The constructor subscribes to networkDataChanged and Dispose removes the handler. On Load
 * the panel asks the driver for fresh properties before copying them into the controls. Button and
 * radio clicks write back through the driver's property setters, which send commands to the
 * device.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using Quasario.Common.Driver;

namespace outlet_module_v2
{
	public class PropertiesControl : System.Windows.Forms.UserControl
	{
		private Driver driver;
		private System.Windows.Forms.GroupBox ledGB;
		private System.Windows.Forms.GroupBox networkGB;
		private System.Windows.Forms.TextBox VersionTextBox;
		private System.Windows.Forms.TextBox MACTextBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private RadioButton rbLEDDisabled;
		private RadioButton rbLEDEnabled;
		private GroupBox settlingTimeGB;
		private Button set1Btn;
		private ComboBox settling1CB;
		private Label label1;
		private Button set0Btn;
		private ComboBox setting0CB;
		private Label label3;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public PropertiesControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			this.driver = driver;
			this.driver.networkDataChanged += new NetworkDelegate(networkChanged);
		}
		
		private void PropertiesControl_Load(object sender, EventArgs e)
		{
			// Runs synchronously on the UI thread, so firmware and MAC events raised during it
			// update the text boxes directly before the code below reads the cached values.
			this.driver.GetProperties();
			
			if (driver.LEDsEnabled)
				this.rbLEDEnabled.Checked = true;
			else
				this.rbLEDDisabled.Checked = true;
			if (driver.IsDimmable)
				this.settlingTimeGB.Visible = false;
			else
			{
				// The settling value is used directly as the item index, so 0, 1 and 2 map to
				// Fast, Medium and Slow; any other value makes the assignment throw.
				this.setting0CB.SelectedIndex = driver.SettlingTime0;
			    this.settling1CB.SelectedIndex = driver.SettlingTime1;
			}
		}
		
		private void networkChanged(NetworkData data, string value)
		{
			if (this.InvokeRequired)
			{
				// Events raised while parsing on another thread are re-posted to the UI thread
				// before the text boxes are touched.
				this.BeginInvoke(new NetworkDelegate(networkChanged), data, value);
				return;
			}
			if (data == NetworkData.FIRMWARE_VER)
				this.VersionTextBox.Text = value;
			else if (data == NetworkData.MAC_ADDR)
				this.MACTextBox.Text = value;
		}
		
		private void ledEnabled_Click(object sender, EventArgs e)
		{
		 	// Both radio buttons share this handler, and the sender tells them apart.
		 	if (sender == this.rbLEDEnabled)
				this.driver.LEDsEnabled = true;
			else if (sender == this.rbLEDDisabled)
				this.driver.LEDsEnabled = false;
		}
		
		private void set0Btn_Click(object sender, EventArgs e)
		{
			// Sends the combo index as the TIME value; the driver skips the command if it matches
			// the cached value.
			this.driver.SettlingTime0 = this.setting0CB.SelectedIndex;
		}
		
		private void set1Btn_Click(object sender, EventArgs e)
		{
			this.driver.SettlingTime1 = this.settling1CB.SelectedIndex;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// A new delegate with the same target and method compares equal, so this removes the
			// handler added in the constructor.
			this.driver.networkDataChanged -= new NetworkDelegate(networkChanged);
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ledGB = new System.Windows.Forms.GroupBox();
			this.rbLEDDisabled = new System.Windows.Forms.RadioButton();
			this.rbLEDEnabled = new System.Windows.Forms.RadioButton();
			this.networkGB = new System.Windows.Forms.GroupBox();
			this.VersionTextBox = new System.Windows.Forms.TextBox();
			this.MACTextBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.settlingTimeGB = new System.Windows.Forms.GroupBox();
			this.set1Btn = new System.Windows.Forms.Button();
			this.settling1CB = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.set0Btn = new System.Windows.Forms.Button();
			this.setting0CB = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ledGB.SuspendLayout();
			this.networkGB.SuspendLayout();
			this.settlingTimeGB.SuspendLayout();
			this.SuspendLayout();
			// 
			// ledGB
			// 
			this.ledGB.Controls.Add(this.rbLEDDisabled);
			this.ledGB.Controls.Add(this.rbLEDEnabled);
			this.ledGB.Dock = System.Windows.Forms.DockStyle.Top;
			this.ledGB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ledGB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ledGB.Location = new System.Drawing.Point(0, 0);
			this.ledGB.Name = "ledGB";
			this.ledGB.Size = new System.Drawing.Size(413, 52);
			this.ledGB.TabIndex = 2;
			this.ledGB.TabStop = false;
			this.ledGB.Text = "LEDs";
			// 
			// rbLEDDisabled
			// 
			this.rbLEDDisabled.Location = new System.Drawing.Point(175, 19);
			this.rbLEDDisabled.Name = "rbLEDDisabled";
			this.rbLEDDisabled.Size = new System.Drawing.Size(104, 24);
			this.rbLEDDisabled.TabIndex = 1;
			this.rbLEDDisabled.TabStop = true;
			this.rbLEDDisabled.Text = "Disabled";
			this.rbLEDDisabled.Click += new System.EventHandler(this.ledEnabled_Click);
			// 
			// rbLEDEnabled
			// 
			this.rbLEDEnabled.Location = new System.Drawing.Point(23, 19);
			this.rbLEDEnabled.Name = "rbLEDEnabled";
			this.rbLEDEnabled.Size = new System.Drawing.Size(104, 24);
			this.rbLEDEnabled.TabIndex = 0;
			this.rbLEDEnabled.TabStop = true;
			this.rbLEDEnabled.Text = "Enabled";
			this.rbLEDEnabled.Click += new System.EventHandler(this.ledEnabled_Click);
			// 
			// networkGB
			// 
			this.networkGB.Controls.Add(this.VersionTextBox);
			this.networkGB.Controls.Add(this.MACTextBox);
			this.networkGB.Controls.Add(this.label4);
			this.networkGB.Controls.Add(this.label5);
			this.networkGB.Dock = System.Windows.Forms.DockStyle.Top;
			this.networkGB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.networkGB.Location = new System.Drawing.Point(0, 130);
			this.networkGB.Name = "networkGB";
			this.networkGB.Size = new System.Drawing.Size(413, 55);
			this.networkGB.TabIndex = 6;
			this.networkGB.TabStop = false;
			this.networkGB.Text = "Network";
			// 
			// VersionTextBox
			// 
			this.VersionTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.VersionTextBox.Location = new System.Drawing.Point(276, 24);
			this.VersionTextBox.MaxLength = 32;
			this.VersionTextBox.Name = "VersionTextBox";
			this.VersionTextBox.ReadOnly = true;
			this.VersionTextBox.Size = new System.Drawing.Size(112, 20);
			this.VersionTextBox.TabIndex = 3;
			// 
			// MACTextBox
			// 
			this.MACTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MACTextBox.Location = new System.Drawing.Point(47, 24);
			this.MACTextBox.MaxLength = 32;
			this.MACTextBox.Name = "MACTextBox";
			this.MACTextBox.ReadOnly = true;
			this.MACTextBox.Size = new System.Drawing.Size(112, 20);
			this.MACTextBox.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(8, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(33, 13);
			this.label4.TabIndex = 0;
			this.label4.Text = "MAC";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(217, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(53, 13);
			this.label5.TabIndex = 2;
			this.label5.Text = "Version:";
			// 
			// settlingTimeGB
			// 
			this.settlingTimeGB.Controls.Add(this.set1Btn);
			this.settlingTimeGB.Controls.Add(this.settling1CB);
			this.settlingTimeGB.Controls.Add(this.label1);
			this.settlingTimeGB.Controls.Add(this.set0Btn);
			this.settlingTimeGB.Controls.Add(this.setting0CB);
			this.settlingTimeGB.Controls.Add(this.label3);
			this.settlingTimeGB.Dock = System.Windows.Forms.DockStyle.Top;
			this.settlingTimeGB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.settlingTimeGB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.settlingTimeGB.Location = new System.Drawing.Point(0, 52);
			this.settlingTimeGB.Name = "settlingTimeGB";
			this.settlingTimeGB.Size = new System.Drawing.Size(413, 78);
			this.settlingTimeGB.TabIndex = 7;
			this.settlingTimeGB.TabStop = false;
			this.settlingTimeGB.Text = "Settling Time";
			// 
			// set1Btn
			// 
			this.set1Btn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.set1Btn.Location = new System.Drawing.Point(267, 47);
			this.set1Btn.Name = "set1Btn";
			this.set1Btn.Size = new System.Drawing.Size(40, 23);
			this.set1Btn.TabIndex = 40;
			this.set1Btn.Text = "Set";
			this.set1Btn.Click += new System.EventHandler(this.set1Btn_Click);
			// 
			// settling1CB
			// 
			this.settling1CB.Items.AddRange(new object[] {
            "Fast",
            "Medium",
            "Slow"});
			this.settling1CB.Location = new System.Drawing.Point(167, 48);
			this.settling1CB.Name = "settling1CB";
			this.settling1CB.Size = new System.Drawing.Size(84, 21);
			this.settling1CB.TabIndex = 39;
			this.settling1CB.Text = "Fast";
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(23, 50);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(126, 16);
			this.label1.TabIndex = 38;
			this.label1.Text = "Settling Time Speed 2";
			// 
			// set0Btn
			// 
			this.set0Btn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.set0Btn.Location = new System.Drawing.Point(268, 19);
			this.set0Btn.Name = "set0Btn";
			this.set0Btn.Size = new System.Drawing.Size(40, 23);
			this.set0Btn.TabIndex = 37;
			this.set0Btn.Text = "Set";
			this.set0Btn.Click += new System.EventHandler(this.set0Btn_Click);
			// 
			// setting0CB
			// 
			this.setting0CB.Items.AddRange(new object[] {
            "Fast",
            "Medium",
            "Slow"});
			this.setting0CB.Location = new System.Drawing.Point(168, 20);
			this.setting0CB.Name = "setting0CB";
			this.setting0CB.Size = new System.Drawing.Size(84, 21);
			this.setting0CB.TabIndex = 34;
			this.setting0CB.Text = "Fast";
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(24, 22);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(127, 16);
			this.label3.TabIndex = 33;
			this.label3.Text = "Settling Time Speed 1";
			// 
			// PropertiesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(400, 0);
			this.Controls.Add(this.networkGB);
			this.Controls.Add(this.settlingTimeGB);
			this.Controls.Add(this.ledGB);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(413, 187);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			this.ledGB.ResumeLayout(false);
			this.networkGB.ResumeLayout(false);
			this.networkGB.PerformLayout();
			this.settlingTimeGB.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
