/*
 * A WinForms panel that shows and edits device settings through a Driver: an LED on/off choice, up
 * and down hold ramp rates for two outlets, a settling time speed for each outlet, and read-only
 * MAC and firmware fields. The driver-taking constructor subscribes to the driver's
 * property-change event before asking the driver to initialise, and Dispose removes that
 * subscription again. On Load the control requests the properties with AreLoading raised, enables
 * or hides controls by the "set_level" capability and the two binding states, then fills the fixed
 * fields. After that, driver events update the controls, and each Set button builds a
 * DriverCommand and passes its Data to DataToDriver.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace lorravia
{
	public class PropertiesControl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.GroupBox NetworkGroupBox;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton rbLEDEnabled;
		private System.Windows.Forms.RadioButton rbLEDDisabled;
		private System.Windows.Forms.GroupBox groupBoxRampRate;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.NumericUpDown numericUpDownRateDown1;
		private System.Windows.Forms.NumericUpDown numericUpDownRateUp1;
		private System.Windows.Forms.Button buttonHoldRampRateUp1;
		private System.Windows.Forms.Button buttonHoldRampRateDown1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button buttonHoldRampRateUp2;
		private System.Windows.Forms.Button buttonHoldRampRateDown2;
		private System.Windows.Forms.NumericUpDown numericUpDownRateDown2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericUpDownRateUp2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox VersionTextBox;
		private System.Windows.Forms.TextBox MACTextBox;
		private System.Windows.Forms.GroupBox groupBoxSettingTime;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Button buttonSettlingTime1;
		private System.Windows.Forms.Button buttonSettlingTime2;
		private System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.Label label4;

		/// <summary>
		/// Set only by the constructors; the parameterless one leaves it null, which is why Dispose
		/// checks it.
		/// </summary>
		readonly private Driver m_driver;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button convertBtn;
		
		/// <summary>
		/// Builds the layout only, with no driver and no event subscription.
		/// </summary>
		public PropertiesControl()
		{
			m_driver = null;
			InitializeComponent();
		}
		
		/// <summary>
		/// The handler is attached after InitializeComponent so the controls it writes exist, and
		/// before CheckInitialization so change events raised during that call reach this control.
		/// </summary>
		public PropertiesControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
			
			// SET PROPERTY CHANGED HANDLER
			m_driver.OnPropertyChanged += new EventHandlerProperty(OnPropertyChanged);

			//this updates the class members with the data returned from the driver
			m_driver.CheckInitialization();
		}

		/// <summary>
		/// The driver holds a delegate to this control; removing it here stops the driver from
		/// calling into a disposed control. A new delegate instance still removes the old one
		/// because delegates compare by target and method.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			//REMOVE PROPERTY CHANGED HANDLER
			if (m_driver != null)
			{
				m_driver.OnPropertyChanged -= new EventHandlerProperty(OnPropertyChanged);
			}

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Group boxes docked Top stack in reverse order of Controls.Add, so groupBox1, added last,
		/// sits at y 0. Each ramp NumericUpDown runs from 0 to 65 whole units. The settling time
		/// controls start disabled until a binding state enables them.
		/// </summary>
		private void InitializeComponent()
		{
			this.NetworkGroupBox = new System.Windows.Forms.GroupBox();
			this.MACTextBox = new System.Windows.Forms.TextBox();
			this.VersionTextBox = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rbLEDDisabled = new System.Windows.Forms.RadioButton();
			this.rbLEDEnabled = new System.Windows.Forms.RadioButton();
			this.groupBoxRampRate = new System.Windows.Forms.GroupBox();
			this.buttonHoldRampRateUp1 = new System.Windows.Forms.Button();
			this.buttonHoldRampRateDown1 = new System.Windows.Forms.Button();
			this.numericUpDownRateDown1 = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.numericUpDownRateUp1 = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.buttonHoldRampRateUp2 = new System.Windows.Forms.Button();
			this.buttonHoldRampRateDown2 = new System.Windows.Forms.Button();
			this.numericUpDownRateDown2 = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDownRateUp2 = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBoxSettingTime = new System.Windows.Forms.GroupBox();
			this.buttonSettlingTime2 = new System.Windows.Forms.Button();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonSettlingTime1 = new System.Windows.Forms.Button();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.convertBtn = new System.Windows.Forms.Button();
			this.NetworkGroupBox.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBoxRampRate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRateDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRateUp1)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRateDown2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRateUp2)).BeginInit();
			this.groupBoxSettingTime.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// NetworkGroupBox
			// 
			this.NetworkGroupBox.Controls.Add(this.MACTextBox);
			this.NetworkGroupBox.Controls.Add(this.VersionTextBox);
			this.NetworkGroupBox.Controls.Add(this.label11);
			this.NetworkGroupBox.Controls.Add(this.label12);
			this.NetworkGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.NetworkGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.NetworkGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.NetworkGroupBox.Location = new System.Drawing.Point(0, 160);
			this.NetworkGroupBox.Name = "NetworkGroupBox";
			this.NetworkGroupBox.Size = new System.Drawing.Size(430, 88);
			this.NetworkGroupBox.TabIndex = 5;
			this.NetworkGroupBox.TabStop = false;
			this.NetworkGroupBox.Text = "Networking";
			// 
			// MACTextBox
			// 
			this.MACTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MACTextBox.Location = new System.Drawing.Point(16, 45);
			this.MACTextBox.MaxLength = 32;
			this.MACTextBox.Name = "MACTextBox";
			this.MACTextBox.ReadOnly = true;
			this.MACTextBox.Size = new System.Drawing.Size(112, 20);
			this.MACTextBox.TabIndex = 23;
			// 
			// VersionTextBox
			// 
			this.VersionTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.VersionTextBox.Location = new System.Drawing.Point(168, 45);
			this.VersionTextBox.MaxLength = 32;
			this.VersionTextBox.Name = "VersionTextBox";
			this.VersionTextBox.ReadOnly = true;
			this.VersionTextBox.Size = new System.Drawing.Size(112, 20);
			this.VersionTextBox.TabIndex = 22;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(16, 23);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(33, 13);
			this.label11.TabIndex = 14;
			this.label11.Text = "MAC";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(168, 23);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(53, 13);
			this.label12.TabIndex = 13;
			this.label12.Text = "Version:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.panel1);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(430, 48);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "LEDs";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.rbLEDDisabled);
			this.panel1.Controls.Add(this.rbLEDEnabled);
			this.panel1.Location = new System.Drawing.Point(8, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(384, 24);
			this.panel1.TabIndex = 0;
			// 
			// rbLEDDisabled
			// 
			this.rbLEDDisabled.Location = new System.Drawing.Point(168, 0);
			this.rbLEDDisabled.Name = "rbLEDDisabled";
			this.rbLEDDisabled.Size = new System.Drawing.Size(104, 24);
			this.rbLEDDisabled.TabIndex = 1;
			this.rbLEDDisabled.TabStop = true;
			this.rbLEDDisabled.Text = "Disabled";
			this.rbLEDDisabled.Click += new System.EventHandler(this.rbLEDDisabled_Click);
			// 
			// rbLEDEnabled
			// 
			this.rbLEDEnabled.Location = new System.Drawing.Point(16, 0);
			this.rbLEDEnabled.Name = "rbLEDEnabled";
			this.rbLEDEnabled.Size = new System.Drawing.Size(104, 24);
			this.rbLEDEnabled.TabIndex = 0;
			this.rbLEDEnabled.TabStop = true;
			this.rbLEDEnabled.Text = "Enabled";
			this.rbLEDEnabled.Click += new System.EventHandler(this.rbLEDEnabled_Click);
			// 
			// groupBoxRampRate
			// 
			this.groupBoxRampRate.Controls.Add(this.buttonHoldRampRateUp1);
			this.groupBoxRampRate.Controls.Add(this.buttonHoldRampRateDown1);
			this.groupBoxRampRate.Controls.Add(this.numericUpDownRateDown1);
			this.groupBoxRampRate.Controls.Add(this.label10);
			this.groupBoxRampRate.Controls.Add(this.numericUpDownRateUp1);
			this.groupBoxRampRate.Controls.Add(this.label7);
			this.groupBoxRampRate.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxRampRate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRampRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxRampRate.Location = new System.Drawing.Point(0, 48);
			this.groupBoxRampRate.Name = "groupBoxRampRate";
			this.groupBoxRampRate.Size = new System.Drawing.Size(430, 56);
			this.groupBoxRampRate.TabIndex = 2;
			this.groupBoxRampRate.TabStop = false;
			this.groupBoxRampRate.Text = "Outlet 1 Hold Ramp Rate (Seconds)";
			// 
			// buttonHoldRampRateUp1
			// 
			this.buttonHoldRampRateUp1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonHoldRampRateUp1.Location = new System.Drawing.Point(152, 24);
			this.buttonHoldRampRateUp1.Name = "buttonHoldRampRateUp1";
			this.buttonHoldRampRateUp1.Size = new System.Drawing.Size(40, 23);
			this.buttonHoldRampRateUp1.TabIndex = 36;
			this.buttonHoldRampRateUp1.Text = "Set";
			this.buttonHoldRampRateUp1.Click += new System.EventHandler(this.buttonHoldRampRateUp1_Click);
			// 
			// buttonHoldRampRateDown1
			// 
			this.buttonHoldRampRateDown1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonHoldRampRateDown1.Location = new System.Drawing.Point(368, 24);
			this.buttonHoldRampRateDown1.Name = "buttonHoldRampRateDown1";
			this.buttonHoldRampRateDown1.Size = new System.Drawing.Size(40, 23);
			this.buttonHoldRampRateDown1.TabIndex = 35;
			this.buttonHoldRampRateDown1.Text = "Set";
			this.buttonHoldRampRateDown1.Click += new System.EventHandler(this.buttonHoldRampRateDown1_Click);
			// 
			// numericUpDownRateDown1
			// 
			this.numericUpDownRateDown1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericUpDownRateDown1.Location = new System.Drawing.Point(272, 25);
			this.numericUpDownRateDown1.Maximum = new System.Decimal(new int[] {
																												  65,
																												  0,
																												  0,
																												  0});
			this.numericUpDownRateDown1.Name = "numericUpDownRateDown1";
			this.numericUpDownRateDown1.Size = new System.Drawing.Size(88, 20);
			this.numericUpDownRateDown1.TabIndex = 34;
			// 
			// label10
			// 
			this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label10.Location = new System.Drawing.Point(232, 27);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(32, 16);
			this.label10.TabIndex = 33;
			this.label10.Text = "Down";
			// 
			// numericUpDownRateUp1
			// 
			this.numericUpDownRateUp1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericUpDownRateUp1.Location = new System.Drawing.Point(56, 25);
			this.numericUpDownRateUp1.Maximum = new System.Decimal(new int[] {
																												65,
																												0,
																												0,
																												0});
			this.numericUpDownRateUp1.Name = "numericUpDownRateUp1";
			this.numericUpDownRateUp1.Size = new System.Drawing.Size(88, 20);
			this.numericUpDownRateUp1.TabIndex = 0;
			// 
			// label7
			// 
			this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label7.Location = new System.Drawing.Point(24, 27);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(24, 16);
			this.label7.TabIndex = 32;
			this.label7.Text = "Up";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.buttonHoldRampRateUp2);
			this.groupBox2.Controls.Add(this.buttonHoldRampRateDown2);
			this.groupBox2.Controls.Add(this.numericUpDownRateDown2);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.numericUpDownRateUp2);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(0, 104);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(430, 56);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Outlet 2 Hold Ramp Rate (Seconds)";
			// 
			// buttonHoldRampRateUp2
			// 
			this.buttonHoldRampRateUp2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonHoldRampRateUp2.Location = new System.Drawing.Point(152, 24);
			this.buttonHoldRampRateUp2.Name = "buttonHoldRampRateUp2";
			this.buttonHoldRampRateUp2.Size = new System.Drawing.Size(40, 23);
			this.buttonHoldRampRateUp2.TabIndex = 36;
			this.buttonHoldRampRateUp2.Text = "Set";
			this.buttonHoldRampRateUp2.Click += new System.EventHandler(this.buttonHoldRampRateUp2_Click);
			// 
			// buttonHoldRampRateDown2
			// 
			this.buttonHoldRampRateDown2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonHoldRampRateDown2.Location = new System.Drawing.Point(368, 24);
			this.buttonHoldRampRateDown2.Name = "buttonHoldRampRateDown2";
			this.buttonHoldRampRateDown2.Size = new System.Drawing.Size(40, 23);
			this.buttonHoldRampRateDown2.TabIndex = 35;
			this.buttonHoldRampRateDown2.Text = "Set";
			this.buttonHoldRampRateDown2.Click += new System.EventHandler(this.buttonHoldRampRateDown2_Click);
			// 
			// numericUpDownRateDown2
			// 
			this.numericUpDownRateDown2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericUpDownRateDown2.Location = new System.Drawing.Point(272, 25);
			this.numericUpDownRateDown2.Maximum = new System.Decimal(new int[] {
																												  65,
																												  0,
																												  0,
																												  0});
			this.numericUpDownRateDown2.Name = "numericUpDownRateDown2";
			this.numericUpDownRateDown2.Size = new System.Drawing.Size(88, 20);
			this.numericUpDownRateDown2.TabIndex = 34;
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(232, 27);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 16);
			this.label1.TabIndex = 33;
			this.label1.Text = "Down";
			// 
			// numericUpDownRateUp2
			// 
			this.numericUpDownRateUp2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericUpDownRateUp2.Location = new System.Drawing.Point(56, 25);
			this.numericUpDownRateUp2.Maximum = new System.Decimal(new int[] {
																												65,
																												0,
																												0,
																												0});
			this.numericUpDownRateUp2.Name = "numericUpDownRateUp2";
			this.numericUpDownRateUp2.Size = new System.Drawing.Size(88, 20);
			this.numericUpDownRateUp2.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(24, 27);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(24, 16);
			this.label2.TabIndex = 32;
			this.label2.Text = "Up";
			// 
			// groupBoxSettingTime
			// 
			this.groupBoxSettingTime.Controls.Add(this.buttonSettlingTime2);
			this.groupBoxSettingTime.Controls.Add(this.comboBox2);
			this.groupBoxSettingTime.Controls.Add(this.label4);
			this.groupBoxSettingTime.Controls.Add(this.buttonSettlingTime1);
			this.groupBoxSettingTime.Controls.Add(this.comboBox1);
			this.groupBoxSettingTime.Controls.Add(this.label3);
			this.groupBoxSettingTime.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxSettingTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxSettingTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxSettingTime.Location = new System.Drawing.Point(0, 248);
			this.groupBoxSettingTime.Name = "groupBoxSettingTime";
			this.groupBoxSettingTime.Size = new System.Drawing.Size(430, 78);
			this.groupBoxSettingTime.TabIndex = 4;
			this.groupBoxSettingTime.TabStop = false;
			this.groupBoxSettingTime.Text = "Settling Time";
			// 
			// buttonSettlingTime2
			// 
			this.buttonSettlingTime2.Enabled = false;
			this.buttonSettlingTime2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSettlingTime2.Location = new System.Drawing.Point(267, 45);
			this.buttonSettlingTime2.Name = "buttonSettlingTime2";
			this.buttonSettlingTime2.Size = new System.Drawing.Size(40, 23);
			this.buttonSettlingTime2.TabIndex = 40;
			this.buttonSettlingTime2.Text = "Set";
			this.buttonSettlingTime2.Click += new System.EventHandler(this.buttonSettlingTime_Click2);
			// 
			// comboBox2
			// 
			this.comboBox2.Enabled = false;
			this.comboBox2.Items.AddRange(new object[] {
														   "Fast",
														   "Medium",
														   "Slow"});
			this.comboBox2.Location = new System.Drawing.Point(167, 47);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(84, 21);
			this.comboBox2.TabIndex = 39;
			this.comboBox2.Text = "Fast";
			// 
			// label4
			// 
			this.label4.Enabled = false;
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(23, 50);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(126, 16);
			this.label4.TabIndex = 38;
			this.label4.Text = "Settling Time Speed 2";
			// 
			// buttonSettlingTime1
			// 
			this.buttonSettlingTime1.Enabled = false;
			this.buttonSettlingTime1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSettlingTime1.Location = new System.Drawing.Point(268, 18);
			this.buttonSettlingTime1.Name = "buttonSettlingTime1";
			this.buttonSettlingTime1.Size = new System.Drawing.Size(40, 23);
			this.buttonSettlingTime1.TabIndex = 37;
			this.buttonSettlingTime1.Text = "Set";
			this.buttonSettlingTime1.Click += new System.EventHandler(this.buttonSettlingTime_Click1);
			// 
			// comboBox1
			// 
			this.comboBox1.Enabled = false;
			this.comboBox1.Items.AddRange(new object[] {
														   "Fast",
														   "Medium",
														   "Slow"});
			this.comboBox1.Location = new System.Drawing.Point(168, 20);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(84, 21);
			this.comboBox1.TabIndex = 34;
			this.comboBox1.Text = "Fast";
			// 
			// label3
			// 
			this.label3.Enabled = false;
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(24, 23);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(127, 16);
			this.label3.TabIndex = 33;
			this.label3.Text = "Settling Time Speed 1";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.convertBtn);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 326);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(430, 39);
			this.panel2.TabIndex = 41;
			// 
			// convertBtn
			// 
			this.convertBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.convertBtn.Location = new System.Drawing.Point(3, 6);
			this.convertBtn.Name = "convertBtn";
			this.convertBtn.Size = new System.Drawing.Size(120, 23);
			this.convertBtn.TabIndex = 11;
			this.convertBtn.Text = "Convert to V2 Driver";
			this.convertBtn.UseVisualStyleBackColor = true;
			this.convertBtn.Click += new System.EventHandler(this.convertBtn_Click);
			// 
			// PropertiesControl
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.groupBoxSettingTime);
			this.Controls.Add(this.NetworkGroupBox);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBoxRampRate);
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(430, 375);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			this.NetworkGroupBox.ResumeLayout(false);
			this.NetworkGroupBox.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.groupBoxRampRate.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRateDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRateUp1)).EndInit();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRateDown2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRateUp2)).EndInit();
			this.groupBoxSettingTime.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}	

		private void PropertiesControl_Load(object sender, System.EventArgs e)
		{
			//updating radio, make sure that changes to controls do not go back to driver
			m_driver.AreLoading = true;
			// Sends the command with its data now, while AreLoading is still true, so replies
			// update the driver without echoing back.
			DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
			//make sure to include values in call because we are inside of OnLoad
			m_driver.DataToDriver(cmd.Data);
			// Read after the request so the states reflect the answer just fetched.
			BindingState oState1 = m_driver.Bound1State;
			BindingState oState2 = m_driver.Bound2State;

			// GET CAPABILITIES
			if (m_driver.HasCapability("set_level"))
			{
				// The comparison is exact and case-sensitive. With "False", ramp rates cannot be
				// set, and settling time is offered instead, but only for outlets whose binding is
				// BINDING_CONTACT.
				if (m_driver.GetCapability("set_level") == "False")
				{
					// DISABLED
					this.numericUpDownRateUp1.Enabled = false;
					this.buttonHoldRampRateUp1.Enabled = false;
					this.numericUpDownRateDown1.Enabled = false;
					this.buttonHoldRampRateDown1.Enabled = false;

					this.numericUpDownRateUp2.Enabled = false;
					this.buttonHoldRampRateUp2.Enabled = false;
					this.numericUpDownRateDown2.Enabled = false;
					this.buttonHoldRampRateDown2.Enabled = false;

					if (oState1 == BindingState.BINDING_CONTACT)
					{
						this.label3.Enabled = true;
						this.comboBox1.Enabled = true;
						this.buttonSettlingTime1.Enabled = true;
					}
					if (oState2 == BindingState.BINDING_CONTACT)
					{
						this.label4.Enabled = true;
						this.comboBox2.Enabled = true;
						this.buttonSettlingTime2.Enabled = true;
					}
				}
				else
				{
					// Any other capability value keeps ramp rates editable and removes the
					// settling time section.
					this.groupBoxSettingTime.Hide();
					this.comboBox1.Hide();
					this.comboBox2.Hide();
					this.buttonSettlingTime1.Hide();
					this.buttonSettlingTime2.Hide();
				}
			}
			else
			{
				// DISABLED
				this.numericUpDownRateUp1.Enabled = false;
				this.buttonHoldRampRateUp1.Enabled = false;
				this.numericUpDownRateDown1.Enabled = false;
				this.buttonHoldRampRateDown1.Enabled = false;

				this.numericUpDownRateUp2.Enabled = false;
				this.buttonHoldRampRateUp2.Enabled = false;
				this.numericUpDownRateDown2.Enabled = false;
				this.buttonHoldRampRateDown2.Enabled = false;

				// With no "set_level" capability at all, neither ramp rates nor settling time are
				// available.
				this.groupBoxSettingTime.Hide();
				this.comboBox1.Hide();
				this.comboBox2.Hide();
				this.buttonSettlingTime1.Hide();
				this.buttonSettlingTime2.Hide();
			}
			
			//The local driver class members will update as a result of the above command
			//Once they are up-to-date we can populate the boxes
			PopulatePropertyBoxes();
			//restore functionality, but after populating as to prevent setting properties
			m_driver.AreLoading = false;
		}

		/// <summary>
		/// Builds the properties XML from the LED flag ("True" or "False") and the four spinners
		/// scaled by 1000, so a spinner showing 3 is written as 3000.
		/// </summary>
		private string OnGetProperties()
		{
			return string.Format("<properties>" +
									"<leds_enabled>{0}</leds_enabled>" +
									"<hold_ramp_rate_up_1>{1}</hold_ramp_rate_up_1>" +
									"<hold_ramp_rate_down_1>{2}</hold_ramp_rate_down_1>" +
									"<hold_ramp_rate_up_2>{3}</hold_ramp_rate_up_2>" +
									"<hold_ramp_rate_down_2>{4}</hold_ramp_rate_down_2>" +
									"</properties>",
									m_driver.LEDStateFlag.ToString(),
									this.numericUpDownRateUp1.Value * 1000,
									this.numericUpDownRateDown1.Value * 1000,
									this.numericUpDownRateUp2.Value * 1000,
									this.numericUpDownRateDown2.Value * 1000
				);
		}	

		/// <summary>
		/// Driver events may arrive on another thread. BeginInvoke queues this same call on the UI
		/// thread and returns at once, so the switch below always runs on the UI thread.
		/// </summary>
		private void OnPropertyChanged(Property prop, Object val)
		{
			// Check if this came from a different thread
			if(this.InvokeRequired)
			{
				// Send to same function
				this.BeginInvoke(new EventHandlerProperty(OnPropertyChanged), new Object[] { prop, val });
				return;
			}
		
			switch(prop) 
			{
				case(Property.firmware_version):
					string version = (string)val;
					// Double quotes are stripped before display.
					this.VersionTextBox.Text = version.Replace("\"", "");
					break;
				case(Property.mac_address):
					this.MACTextBox.Text = (string)val;
					break;
				case(Property.led_state):
                    if(m_driver.LEDStateFlag)
                    {
						this.rbLEDEnabled.Checked = true;
						this.rbLEDDisabled.Checked = false;
                    }
                    else
                    {
						this.rbLEDEnabled.Checked = false;
						this.rbLEDDisabled.Checked = true;
                    }
					break;
				case(Property.hold_ramp_rate_up_1):
					// The driver value is in thousandths of the spinner unit, and integer division
					// truncates: 2500 shows as 2. A value of 66000 or more gives 66 or more, which
					// exceeds Maximum, so NumericUpDown throws.
					int convertedValue = ((int)val) / 1000;
					this.numericUpDownRateUp1.Value = Convert.ToDecimal(convertedValue);
					break;
				case(Property.hold_ramp_rate_down_1):
					int convertedValue2 = ((int)val) / 1000;
					this.numericUpDownRateDown1.Value = Convert.ToDecimal(convertedValue2);
					break;
				case(Property.hold_ramp_rate_up_2):
					int convertedValue3 = ((int)val) / 1000;
					this.numericUpDownRateUp2.Value = Convert.ToDecimal(convertedValue3);
					break;
				case(Property.hold_ramp_rate_down_2):
					int convertedValue4 = ((int)val) / 1000;
					this.numericUpDownRateDown2.Value = Convert.ToDecimal(convertedValue4);
					break;
				case(Property.settling_1_time):
					// The value is used directly as the list index: 0 is Fast, 1 Medium, 2 Slow.
					// Values outside 0 to 2, other than -1, make SelectedIndex throw.
					int convertIndex = ((int)val);
					this.comboBox1.SelectedIndex = convertIndex;
					break;
				case(Property.settling_2_time):
					int convertIndex2 = ((int)val);
					this.comboBox2.SelectedIndex = convertIndex2;
					break;
				case(Property.bound_1_state):
					// Unlike Load, this re-evaluates on every binding change and also disables the
					// controls when the binding is not contact.
					if((BindingState)val == BindingState.BINDING_CONTACT)
					{
						this.label3.Enabled = true;
						this.comboBox1.Enabled = true;
						this.buttonSettlingTime1.Enabled = true;
					}
					else
					{
						this.label3.Enabled = false;
						this.comboBox1.Enabled = false;
						this.buttonSettlingTime1.Enabled = false;
					}
					break;
				case(Property.bound_2_state):
					if((BindingState)val == BindingState.BINDING_CONTACT)
					{
						this.label4.Enabled = true;
						this.comboBox2.Enabled = true;
						this.buttonSettlingTime2.Enabled = true;
					}
					else
					{
						this.label4.Enabled = false;
						this.comboBox2.Enabled = false;
						this.buttonSettlingTime2.Enabled = false;
					}
					break;
			}
		}

		/// <summary>
		/// Fills only version, MAC and the LED choice. Ramp rates and settling times arrive through
		/// OnPropertyChanged. Setting Checked raises CheckedChanged, not Click, so the LED handlers
		/// below do not fire.
		/// </summary>
		private void PopulatePropertyBoxes()
		{
			this.VersionTextBox.Text = m_driver.CurrentFirmwareVersion;
			this.MACTextBox.Text = m_driver.CurrentMACAddress;
            if(m_driver.LEDStateFlag)
            {
				this.rbLEDEnabled.Checked = true;
				this.rbLEDDisabled.Checked = false;
            }
            else
            {
				this.rbLEDEnabled.Checked = false;
				this.rbLEDDisabled.Checked = true;
            }
		}

		/// <summary>
		/// The other button is cleared by hand, and the choice goes straight to the driver through
		/// LEDStateFlag.
		/// </summary>
		private void rbLEDEnabled_Click(object sender, System.EventArgs e)
		{
            this.rbLEDDisabled.Checked = false;
			m_driver.LEDStateFlag = true;
		}
		private void rbLEDDisabled_Click(object sender, System.EventArgs e)
		{
            this.rbLEDEnabled.Checked = false;
			m_driver.LEDStateFlag = false;

		}

		/// <summary>
		/// The spinner value is scaled to driver units and sent as a string. For example, 12 is
		/// sent as RATE "12000" with OUTLET "1".
		/// </summary>
		private void buttonHoldRampRateUp1_Click(object sender, System.EventArgs e)
		{
			DriverCommand cmd = new DriverCommand("SET_HOLD_RAMP_RATE_UP");
			decimal outlet1ConvertResult;
			outlet1ConvertResult = numericUpDownRateUp1.Value * 1000;

			cmd.AddStaticParameter("OUTLET", "STRING", "1");
			cmd.AddStaticParameter("RATE", "STRING", outlet1ConvertResult.ToString());
			m_driver.DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Same as the up handler, but sends SET_HOLD_RAMP_RATE_DOWN for outlet 1.
		/// </summary>
		private void buttonHoldRampRateDown1_Click(object sender, System.EventArgs e)
		{
			DriverCommand cmd = new DriverCommand("SET_HOLD_RAMP_RATE_DOWN");
			decimal outlet1ConvertResult;
			outlet1ConvertResult = numericUpDownRateDown1.Value * 1000;

			cmd.AddStaticParameter("OUTLET", "STRING", "1");
			cmd.AddStaticParameter("RATE", "STRING", outlet1ConvertResult.ToString());
			m_driver.DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Mirrors the outlet 1 handler, with OUTLET "2".
		/// </summary>
		private void buttonHoldRampRateUp2_Click(object sender, System.EventArgs e)
		{
			DriverCommand cmd = new DriverCommand("SET_HOLD_RAMP_RATE_UP");
			decimal outlet2ConvertResult;
			outlet2ConvertResult = numericUpDownRateUp2.Value * 1000;

			cmd.AddStaticParameter("OUTLET", "STRING", "2");
			cmd.AddStaticParameter("RATE", "STRING", outlet2ConvertResult.ToString());
			m_driver.DataToDriver(cmd.Data);
		}

		/// <summary>
		/// The down rate for outlet 2, scaled by 1000 like the others.
		/// </summary>
		private void buttonHoldRampRateDown2_Click(object sender, System.EventArgs e)
		{
			DriverCommand cmd = new DriverCommand("SET_HOLD_RAMP_RATE_DOWN");
			decimal outlet2ConvertResult;
			outlet2ConvertResult = numericUpDownRateDown2.Value * 1000;

			cmd.AddStaticParameter("OUTLET", "STRING", "2");
			cmd.AddStaticParameter("RATE", "STRING", outlet2ConvertResult.ToString());
			m_driver.DataToDriver(cmd.Data);

		}

		/// <summary>
		/// SelectedIndex is -1 when no list entry is selected, for example after typed text. It is
		/// clamped to 0, so the first entry, Fast, is sent.
		/// </summary>
		private void buttonSettlingTime_Click1(object sender, System.EventArgs e)
		{
			DriverCommand cmd = new DriverCommand("SET_SETTLING_TIME");
			int convertedValue = comboBox1.SelectedIndex;

			if (convertedValue < 0)
			{
				convertedValue = 0;
			}

			cmd.AddStaticParameter("OUTLET", "STRING", "1");
			cmd.AddStaticParameter("TIME", "STRING", convertedValue.ToString());
			m_driver.DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Same as the outlet 1 handler, but reads comboBox2 and sends OUTLET "2".
		/// </summary>
		private void buttonSettlingTime_Click2(object sender, System.EventArgs e)
		{
			DriverCommand cmd = new DriverCommand("SET_SETTLING_TIME");
			int convertedValue = comboBox2.SelectedIndex;

			if (convertedValue < 0)
			{
				convertedValue = 0;
			}

			cmd.AddStaticParameter("OUTLET", "STRING", "2");
			cmd.AddStaticParameter("TIME", "STRING", convertedValue.ToString());
			m_driver.DataToDriver(cmd.Data);
		}

        /// <summary>
        /// The whole conversion is left to the driver; this control sends no command of its own.
        /// </summary>
        private void convertBtn_Click(object sender, EventArgs e)
        {
			m_driver.SendConvertToDriver();
        }
    }
}
