/*
 * A WinForms panel that shows and edits a lighting device's settings through a Driver: LED colors,
 * attached buttons and LED, a 240 volt option, hold ramp rates, load-profile levels and read-only
 * network details. When built with a driver it subscribes to the driver's property-changed and
 * get-properties events, and on Load it asks the driver for properties and enables or hides
 * controls according to the driver's capability strings and model. Values from the driver arrive
 * in OnPropertyChanged, which moves to the UI thread and raises m_updating so the checkbox
 * handlers don't send those changes back. User edits leave as DriverCommand data passed to
 * DataToDriver, and OnGetProperties serializes the current UI state to XML.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using Quasario.Common.Driver;
using Quasario.Designer.Controls;

namespace light_ip_quasario
{
	public class PropertiesControl : UserControl
	{
		
		
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox checkBoxButtonsAttached;
		private System.Windows.Forms.CheckBox checkBoxLedAttached;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.GroupBox groupBoxLED;
		private System.Windows.Forms.GroupBox groupBoxOptions;
		private System.Windows.Forms.GroupBox groupBoxRampRate;
		private System.Windows.Forms.NumericUpDown numericUpDownRateUp;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown numericUpDownRateDown;
		private System.Windows.Forms.Button buttonHoldRampRateDown;
		private System.Windows.Forms.Button buttonHoldRampRateUp;
		private System.Windows.Forms.PictureBox pictureBox_topLedOff;
		private System.Windows.Forms.PictureBox pictureBox_bottomLedOn;
		private System.Windows.Forms.PictureBox pictureBox_topLedOn;
		private System.Windows.Forms.PictureBox pictureBox_bottomLedOff;
		private GroupBox NetworkGroupBox;
		private TextBox VersionTextBox;
		private TextBox MACTextBox;
		private Label label11;
		private Label label12;
		/// <summary>
		/// Stays null when the parameterless constructor is used; Dispose checks for null before
		/// sending CANCEL and unsubscribing.
		/// </summary>
		private readonly Driver m_driver;
		private System.Windows.Forms.GroupBox groupBoxLoadProfile;
		private System.Windows.Forms.Button buttonSetMinOnLevel;
		private System.Windows.Forms.NumericUpDown numericUpDownMinOnLevel;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Button buttonSetMaxOnLevel;
		private System.Windows.Forms.NumericUpDown numericUpDownMaxOnLevel;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Button buttonSetColdStartTime;
		private System.Windows.Forms.NumericUpDown numericUpDownColdStartTime;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Button buttonSetColdStartLevel;
		private System.Windows.Forms.NumericUpDown numericUpDownColdStartLevel;
		private System.Windows.Forms.Label label13;
		private Quasario.Designer.Controls.GradientPanel gradientPnl;
		/// <summary>
		/// Hidden by InitializeComponent and shown only for the model matched in
		/// PropertiesControl_Load.
		/// </summary>
		private System.Windows.Forms.CheckBox use240CB;
	    
	    
		/// <summary>
		/// Builds the controls only; with no driver, no events are subscribed.
		/// </summary>
		public PropertiesControl()
		{
		    // This call is required by the Windows.Forms Designer.
		    InitializeComponent();
		}

		/// <summary>
		/// Dispose removes these two handlers using newly created delegates, which works because
		/// delegate removal matches on target and method rather than on instance.
		/// </summary>
		public PropertiesControl(Driver driver)
		{
		    // This call is required by the Windows.Forms Designer.
		    InitializeComponent();
		    this.m_driver = driver;
		    m_driver.OnPropertyChanged += new EventHandlerProperty(OnPropertyChanged);
		    m_driver.OnGetProperties += new GetPropertiesEventHandler(OnGetProperties);
		}

		/// <summary>
		/// Capabilities are compared as exact strings. A missing can_detach_led, can_detach_buttons
		/// or set_level disables its controls; if present, any value other than "False" leaves them
		/// enabled. For has_leds it is the reverse: only a present "False" hides the LED and
		/// Options groups, and a missing entry keeps them visible.
		/// </summary>
		private void PropertiesControl_Load(object sender, EventArgs e)
		{
		    m_driver.GetProperties();
			
		    if (m_driver.HasCapability("can_detach_led"))
		    {
				if (m_driver.GetCapability("can_detach_led") == "False")
				{
				    this.checkBoxLedAttached.Enabled = false;
				}
		    }
		    else
		    {
				// there is no capability, so assume false
				this.checkBoxLedAttached.Enabled = false;
		    }
			
		    if (m_driver.HasCapability("can_detach_buttons"))
		    {
				if (m_driver.GetCapability("can_detach_buttons") == "False")
				{
				    this.checkBoxButtonsAttached.Enabled = false;
				}
		    }
		    else
		    {
				// there is no capability, so it will be false
				this.checkBoxButtonsAttached.Enabled = false;
		    }
			
		    if (m_driver.HasCapability("set_level"))
		    {
				if (m_driver.GetCapability("set_level") == "False")
				{
				    this.numericUpDownRateUp.Enabled = false;
				    this.numericUpDownRateDown.Enabled = false;
				}
		    }
		    else
		    {
				// there is no capability, so it will be false
				this.numericUpDownRateUp.Enabled = false;
				this.numericUpDownRateDown.Enabled = false;
		    }

		    // Is the led feature present?
		    if (m_driver.HasCapability("has_leds") && m_driver.GetCapability("has_leds") == "False")
		    {
				this.groupBoxLED.Visible = false;
				this.groupBoxOptions.Visible = false;
		    }
		    else
		    {
				// has_single_led must be exactly "True", but has_double_led is tested only for
				// presence, whatever its value. It runs second, so a driver reporting both ends
				// with all four color boxes enabled.
				if (m_driver.HasCapability("has_single_led") && m_driver.GetCapability("has_single_led") == "True")
				{
				    // LSZ
				    this.pictureBox_topLedOn.Enabled = true;
				    this.pictureBox_topLedOff.Enabled = true;
				    this.pictureBox_bottomLedOff.Enabled = false;
				    this.pictureBox_bottomLedOn.Enabled = false;
				}

				if (m_driver.HasCapability("has_double_led"))
				{
				    // Dimmer
				    this.pictureBox_bottomLedOff.Enabled = true;
				    this.pictureBox_bottomLedOn.Enabled = true;
				    this.pictureBox_topLedOn.Enabled = true;
				    this.pictureBox_topLedOff.Enabled = true;
				}
		    }
			
			
		    // Any other model leaves the 240 volt checkbox hidden.
		    switch(m_driver.Model)
		    {
				case "LSZ-101":
				this.use240CB.Visible = true;
				break;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
		    // CANCEL is sent before the handlers are removed, so an event raised while it is
		    // processed can still reach this control.
		    if( disposing )
		    {
				// Unregister with driver
				if (m_driver != null) // don't unregister from driver if it is null.
				{
				    DriverCommand command = new DriverCommand("CANCEL");
				    m_driver.DataToDriver(command.Data);
				    m_driver.OnPropertyChanged -= new EventHandlerProperty(OnPropertyChanged);
				    m_driver.OnGetProperties -= new GetPropertiesEventHandler(OnGetProperties);
				}
				if(components != null)
				{
				    components.Dispose();
				}
		    }

		    // Runs whether or not disposing is true, so the base control always releases its own
		    // resources.
		    base.Dispose( disposing );
		}
		#region Component Designer generated code
	    
	    
		/// <summary>
		/// This method initializes the controls
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesControl));
			this.label6 = new System.Windows.Forms.Label();
			this.groupBoxLED = new System.Windows.Forms.GroupBox();
			this.pictureBox_bottomLedOff = new System.Windows.Forms.PictureBox();
			this.pictureBox_topLedOff = new System.Windows.Forms.PictureBox();
			this.pictureBox_bottomLedOn = new System.Windows.Forms.PictureBox();
			this.pictureBox_topLedOn = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBoxOptions = new System.Windows.Forms.GroupBox();
			this.use240CB = new System.Windows.Forms.CheckBox();
			this.checkBoxLedAttached = new System.Windows.Forms.CheckBox();
			this.checkBoxButtonsAttached = new System.Windows.Forms.CheckBox();
			this.groupBoxRampRate = new System.Windows.Forms.GroupBox();
			this.buttonHoldRampRateUp = new System.Windows.Forms.Button();
			this.buttonHoldRampRateDown = new System.Windows.Forms.Button();
			this.numericUpDownRateDown = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.numericUpDownRateUp = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.NetworkGroupBox = new System.Windows.Forms.GroupBox();
			this.VersionTextBox = new System.Windows.Forms.TextBox();
			this.MACTextBox = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.groupBoxLoadProfile = new System.Windows.Forms.GroupBox();
			this.buttonSetMaxOnLevel = new System.Windows.Forms.Button();
			this.numericUpDownMaxOnLevel = new System.Windows.Forms.NumericUpDown();
			this.label16 = new System.Windows.Forms.Label();
			this.buttonSetColdStartTime = new System.Windows.Forms.Button();
			this.numericUpDownColdStartTime = new System.Windows.Forms.NumericUpDown();
			this.label15 = new System.Windows.Forms.Label();
			this.buttonSetColdStartLevel = new System.Windows.Forms.Button();
			this.numericUpDownColdStartLevel = new System.Windows.Forms.NumericUpDown();
			this.label13 = new System.Windows.Forms.Label();
			this.buttonSetMinOnLevel = new System.Windows.Forms.Button();
			this.numericUpDownMinOnLevel = new System.Windows.Forms.NumericUpDown();
			this.label14 = new System.Windows.Forms.Label();
			this.gradientPnl = new Quasario.Designer.Controls.GradientPanel();
			this.groupBoxLED.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_bottomLedOff)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_topLedOff)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_bottomLedOn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_topLedOn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.groupBoxOptions.SuspendLayout();
			this.groupBoxRampRate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRateDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRateUp)).BeginInit();
			this.NetworkGroupBox.SuspendLayout();
			this.groupBoxLoadProfile.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxOnLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownColdStartTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownColdStartLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinOnLevel)).BeginInit();
			this.SuspendLayout();
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.White;
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(24, 32);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(64, 16);
			this.label6.TabIndex = 42;
			this.label6.Text = "Top Color:";
			// 
			// groupBoxLED
			// 
			this.groupBoxLED.BackColor = System.Drawing.Color.White;
			this.groupBoxLED.Controls.Add(this.pictureBox_bottomLedOff);
			this.groupBoxLED.Controls.Add(this.pictureBox_topLedOff);
			this.groupBoxLED.Controls.Add(this.pictureBox_bottomLedOn);
			this.groupBoxLED.Controls.Add(this.pictureBox_topLedOn);
			this.groupBoxLED.Controls.Add(this.pictureBox1);
			this.groupBoxLED.Controls.Add(this.label5);
			this.groupBoxLED.Controls.Add(this.label4);
			this.groupBoxLED.Controls.Add(this.label3);
			this.groupBoxLED.Controls.Add(this.label2);
			this.groupBoxLED.Controls.Add(this.label1);
			this.groupBoxLED.Controls.Add(this.label6);
			this.groupBoxLED.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxLED.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxLED.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxLED.Location = new System.Drawing.Point(0, 0);
			this.groupBoxLED.Name = "groupBoxLED";
			this.groupBoxLED.Size = new System.Drawing.Size(541, 104);
			this.groupBoxLED.TabIndex = 33;
			this.groupBoxLED.TabStop = false;
			this.groupBoxLED.Text = "LED";
			// 
			// pictureBox_bottomLedOff
			// 
			this.pictureBox_bottomLedOff.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox_bottomLedOff.Location = new System.Drawing.Point(208, 64);
			this.pictureBox_bottomLedOff.Name = "pictureBox_bottomLedOff";
			this.pictureBox_bottomLedOff.Size = new System.Drawing.Size(24, 16);
			this.pictureBox_bottomLedOff.TabIndex = 60;
			this.pictureBox_bottomLedOff.TabStop = false;
			this.pictureBox_bottomLedOff.Click += new System.EventHandler(this.colorOffBottom_Click);
			// 
			// pictureBox_topLedOff
			// 
			this.pictureBox_topLedOff.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox_topLedOff.Location = new System.Drawing.Point(208, 32);
			this.pictureBox_topLedOff.Name = "pictureBox_topLedOff";
			this.pictureBox_topLedOff.Size = new System.Drawing.Size(24, 16);
			this.pictureBox_topLedOff.TabIndex = 59;
			this.pictureBox_topLedOff.TabStop = false;
			this.pictureBox_topLedOff.Click += new System.EventHandler(this.colorOffTop_Click);
			// 
			// pictureBox_bottomLedOn
			// 
			this.pictureBox_bottomLedOn.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox_bottomLedOn.Location = new System.Drawing.Point(120, 64);
			this.pictureBox_bottomLedOn.Name = "pictureBox_bottomLedOn";
			this.pictureBox_bottomLedOn.Size = new System.Drawing.Size(24, 16);
			this.pictureBox_bottomLedOn.TabIndex = 58;
			this.pictureBox_bottomLedOn.TabStop = false;
			this.pictureBox_bottomLedOn.Click += new System.EventHandler(this.colorOnBottom_Click);
			// 
			// pictureBox_topLedOn
			// 
			this.pictureBox_topLedOn.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox_topLedOn.Location = new System.Drawing.Point(120, 32);
			this.pictureBox_topLedOn.Name = "pictureBox_topLedOn";
			this.pictureBox_topLedOn.Size = new System.Drawing.Size(24, 16);
			this.pictureBox_topLedOn.TabIndex = 57;
			this.pictureBox_topLedOn.TabStop = false;
			this.pictureBox_topLedOn.Click += new System.EventHandler(this.colorOnTop_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(304, 32);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 32);
			this.pictureBox1.TabIndex = 56;
			this.pictureBox1.TabStop = false;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(240, 64);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(24, 16);
			this.label5.TabIndex = 51;
			this.label5.Text = "Off";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(240, 32);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(24, 16);
			this.label4.TabIndex = 50;
			this.label4.Text = "Off";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(152, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(24, 16);
			this.label3.TabIndex = 49;
			this.label3.Text = "On";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(152, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(24, 16);
			this.label2.TabIndex = 48;
			this.label2.Text = "On";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 43;
			this.label1.Text = "Bottom Color:";
			// 
			// groupBoxOptions
			// 
			this.groupBoxOptions.Controls.Add(this.use240CB);
			this.groupBoxOptions.Controls.Add(this.checkBoxLedAttached);
			this.groupBoxOptions.Controls.Add(this.checkBoxButtonsAttached);
			this.groupBoxOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxOptions.Location = new System.Drawing.Point(0, 104);
			this.groupBoxOptions.Name = "groupBoxOptions";
			this.groupBoxOptions.Size = new System.Drawing.Size(541, 72);
			this.groupBoxOptions.TabIndex = 34;
			this.groupBoxOptions.TabStop = false;
			this.groupBoxOptions.Text = "Options";
			// 
			// use240CB
			// 
			this.use240CB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.use240CB.Location = new System.Drawing.Point(171, 16);
			this.use240CB.Name = "use240CB";
			this.use240CB.Size = new System.Drawing.Size(120, 24);
			this.use240CB.TabIndex = 4;
			this.use240CB.Text = "Use 240 volt";
			this.use240CB.Visible = false;
			this.use240CB.Click += new System.EventHandler(this.use240CB_Click);
			// 
			// checkBoxLedAttached
			// 
			this.checkBoxLedAttached.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBoxLedAttached.Location = new System.Drawing.Point(27, 40);
			this.checkBoxLedAttached.Name = "checkBoxLedAttached";
			this.checkBoxLedAttached.Size = new System.Drawing.Size(104, 24);
			this.checkBoxLedAttached.TabIndex = 3;
			this.checkBoxLedAttached.Text = "LED Attached";
			this.checkBoxLedAttached.CheckedChanged += new System.EventHandler(this.checkBoxLED_CheckedChanged);
			this.checkBoxLedAttached.Click += new System.EventHandler(this.checkBoxLED_CheckedChanged);
			// 
			// checkBoxButtonsAttached
			// 
			this.checkBoxButtonsAttached.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBoxButtonsAttached.Location = new System.Drawing.Point(27, 16);
			this.checkBoxButtonsAttached.Name = "checkBoxButtonsAttached";
			this.checkBoxButtonsAttached.Size = new System.Drawing.Size(120, 24);
			this.checkBoxButtonsAttached.TabIndex = 1;
			this.checkBoxButtonsAttached.Text = "Buttons Attached";
			this.checkBoxButtonsAttached.Click += new System.EventHandler(this.checkBoxButtons_CheckedChanged);
			// 
			// groupBoxRampRate
			// 
			this.groupBoxRampRate.Controls.Add(this.buttonHoldRampRateUp);
			this.groupBoxRampRate.Controls.Add(this.buttonHoldRampRateDown);
			this.groupBoxRampRate.Controls.Add(this.numericUpDownRateDown);
			this.groupBoxRampRate.Controls.Add(this.label10);
			this.groupBoxRampRate.Controls.Add(this.numericUpDownRateUp);
			this.groupBoxRampRate.Controls.Add(this.label7);
			this.groupBoxRampRate.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxRampRate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRampRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxRampRate.Location = new System.Drawing.Point(0, 176);
			this.groupBoxRampRate.Name = "groupBoxRampRate";
			this.groupBoxRampRate.Size = new System.Drawing.Size(541, 56);
			this.groupBoxRampRate.TabIndex = 36;
			this.groupBoxRampRate.TabStop = false;
			this.groupBoxRampRate.Text = "Hold Ramp Rate (Seconds)";
			// 
			// buttonHoldRampRateUp
			// 
			this.buttonHoldRampRateUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonHoldRampRateUp.Location = new System.Drawing.Point(152, 24);
			this.buttonHoldRampRateUp.Name = "buttonHoldRampRateUp";
			this.buttonHoldRampRateUp.Size = new System.Drawing.Size(40, 23);
			this.buttonHoldRampRateUp.TabIndex = 36;
			this.buttonHoldRampRateUp.Text = "Set";
			this.buttonHoldRampRateUp.Click += new System.EventHandler(this.buttonHoldRampRateUp_Click);
			// 
			// buttonHoldRampRateDown
			// 
			this.buttonHoldRampRateDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonHoldRampRateDown.Location = new System.Drawing.Point(368, 24);
			this.buttonHoldRampRateDown.Name = "buttonHoldRampRateDown";
			this.buttonHoldRampRateDown.Size = new System.Drawing.Size(40, 23);
			this.buttonHoldRampRateDown.TabIndex = 35;
			this.buttonHoldRampRateDown.Text = "Set";
			this.buttonHoldRampRateDown.Click += new System.EventHandler(this.buttonHoldRampRateDown_Click);
			// 
			// numericUpDownRateDown
			// 
			this.numericUpDownRateDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericUpDownRateDown.Location = new System.Drawing.Point(272, 25);
			this.numericUpDownRateDown.Maximum = new decimal(new int[] {
            65,
            0,
            0,
            0});
			this.numericUpDownRateDown.Name = "numericUpDownRateDown";
			this.numericUpDownRateDown.Size = new System.Drawing.Size(88, 20);
			this.numericUpDownRateDown.TabIndex = 34;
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
			// numericUpDownRateUp
			// 
			this.numericUpDownRateUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericUpDownRateUp.Location = new System.Drawing.Point(56, 25);
			this.numericUpDownRateUp.Maximum = new decimal(new int[] {
            65,
            0,
            0,
            0});
			this.numericUpDownRateUp.Name = "numericUpDownRateUp";
			this.numericUpDownRateUp.Size = new System.Drawing.Size(88, 20);
			this.numericUpDownRateUp.TabIndex = 0;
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
			// NetworkGroupBox
			// 
			this.NetworkGroupBox.Controls.Add(this.VersionTextBox);
			this.NetworkGroupBox.Controls.Add(this.MACTextBox);
			this.NetworkGroupBox.Controls.Add(this.label11);
			this.NetworkGroupBox.Controls.Add(this.label12);
			this.NetworkGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.NetworkGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.NetworkGroupBox.Location = new System.Drawing.Point(0, 388);
			this.NetworkGroupBox.Name = "NetworkGroupBox";
			this.NetworkGroupBox.Size = new System.Drawing.Size(541, 88);
			this.NetworkGroupBox.TabIndex = 39;
			this.NetworkGroupBox.TabStop = false;
			this.NetworkGroupBox.Text = "Network";
			// 
			// VersionTextBox
			// 
			this.VersionTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.VersionTextBox.Location = new System.Drawing.Point(168, 48);
			this.VersionTextBox.MaxLength = 32;
			this.VersionTextBox.Name = "VersionTextBox";
			this.VersionTextBox.ReadOnly = true;
			this.VersionTextBox.Size = new System.Drawing.Size(112, 20);
			this.VersionTextBox.TabIndex = 16;
			// 
			// MACTextBox
			// 
			this.MACTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MACTextBox.Location = new System.Drawing.Point(8, 48);
			this.MACTextBox.MaxLength = 32;
			this.MACTextBox.Name = "MACTextBox";
			this.MACTextBox.ReadOnly = true;
			this.MACTextBox.Size = new System.Drawing.Size(112, 20);
			this.MACTextBox.TabIndex = 15;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(8, 26);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(33, 13);
			this.label11.TabIndex = 14;
			this.label11.Text = "MAC";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(168, 26);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(53, 13);
			this.label12.TabIndex = 13;
			this.label12.Text = "Version:";
			// 
			// groupBoxLoadProfile
			// 
			this.groupBoxLoadProfile.Controls.Add(this.buttonSetMaxOnLevel);
			this.groupBoxLoadProfile.Controls.Add(this.numericUpDownMaxOnLevel);
			this.groupBoxLoadProfile.Controls.Add(this.label16);
			this.groupBoxLoadProfile.Controls.Add(this.buttonSetColdStartTime);
			this.groupBoxLoadProfile.Controls.Add(this.numericUpDownColdStartTime);
			this.groupBoxLoadProfile.Controls.Add(this.label15);
			this.groupBoxLoadProfile.Controls.Add(this.buttonSetColdStartLevel);
			this.groupBoxLoadProfile.Controls.Add(this.numericUpDownColdStartLevel);
			this.groupBoxLoadProfile.Controls.Add(this.label13);
			this.groupBoxLoadProfile.Controls.Add(this.buttonSetMinOnLevel);
			this.groupBoxLoadProfile.Controls.Add(this.numericUpDownMinOnLevel);
			this.groupBoxLoadProfile.Controls.Add(this.label14);
			this.groupBoxLoadProfile.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxLoadProfile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxLoadProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxLoadProfile.Location = new System.Drawing.Point(0, 255);
			this.groupBoxLoadProfile.Name = "groupBoxLoadProfile";
			this.groupBoxLoadProfile.Size = new System.Drawing.Size(541, 133);
			this.groupBoxLoadProfile.TabIndex = 40;
			this.groupBoxLoadProfile.TabStop = false;
			this.groupBoxLoadProfile.Text = "Load Profile";
			this.groupBoxLoadProfile.Visible = false;
			// 
			// buttonSetMaxOnLevel
			// 
			this.buttonSetMaxOnLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetMaxOnLevel.Location = new System.Drawing.Point(426, 24);
			this.buttonSetMaxOnLevel.Name = "buttonSetMaxOnLevel";
			this.buttonSetMaxOnLevel.Size = new System.Drawing.Size(40, 23);
			this.buttonSetMaxOnLevel.TabIndex = 45;
			this.buttonSetMaxOnLevel.Text = "Set";
			this.buttonSetMaxOnLevel.Click += new System.EventHandler(this.buttonSetMaxOnLevel_Click);
			// 
			// numericUpDownMaxOnLevel
			// 
			this.numericUpDownMaxOnLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numericUpDownMaxOnLevel.Location = new System.Drawing.Point(364, 25);
			this.numericUpDownMaxOnLevel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownMaxOnLevel.Name = "numericUpDownMaxOnLevel";
			this.numericUpDownMaxOnLevel.Size = new System.Drawing.Size(58, 20);
			this.numericUpDownMaxOnLevel.TabIndex = 43;
			this.numericUpDownMaxOnLevel.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// 
			// label16
			// 
			this.label16.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label16.Location = new System.Drawing.Point(255, 27);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(105, 20);
			this.label16.TabIndex = 44;
			this.label16.Text = "Max On Level (%):";
			this.label16.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// buttonSetColdStartTime
			// 
			this.buttonSetColdStartTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetColdStartTime.Location = new System.Drawing.Point(204, 89);
			this.buttonSetColdStartTime.Name = "buttonSetColdStartTime";
			this.buttonSetColdStartTime.Size = new System.Drawing.Size(40, 23);
			this.buttonSetColdStartTime.TabIndex = 42;
			this.buttonSetColdStartTime.Text = "Set";
			this.buttonSetColdStartTime.Click += new System.EventHandler(this.buttonSetColdStartTime_Click);
			// 
			// numericUpDownColdStartTime
			// 
			this.numericUpDownColdStartTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numericUpDownColdStartTime.Location = new System.Drawing.Point(142, 90);
			this.numericUpDownColdStartTime.Maximum = new decimal(new int[] {
            15000,
            0,
            0,
            0});
			this.numericUpDownColdStartTime.Name = "numericUpDownColdStartTime";
			this.numericUpDownColdStartTime.Size = new System.Drawing.Size(58, 20);
			this.numericUpDownColdStartTime.TabIndex = 40;
			// 
			// label15
			// 
			this.label15.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label15.Location = new System.Drawing.Point(16, 85);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(122, 31);
			this.label15.TabIndex = 41;
			this.label15.Text = "Cold Start Time (milliseconds):";
			this.label15.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// buttonSetColdStartLevel
			// 
			this.buttonSetColdStartLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetColdStartLevel.Location = new System.Drawing.Point(204, 54);
			this.buttonSetColdStartLevel.Name = "buttonSetColdStartLevel";
			this.buttonSetColdStartLevel.Size = new System.Drawing.Size(40, 23);
			this.buttonSetColdStartLevel.TabIndex = 39;
			this.buttonSetColdStartLevel.Text = "Set";
			this.buttonSetColdStartLevel.Click += new System.EventHandler(this.buttonSetColdStartLevel_Click);
			// 
			// numericUpDownColdStartLevel
			// 
			this.numericUpDownColdStartLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numericUpDownColdStartLevel.Location = new System.Drawing.Point(142, 55);
			this.numericUpDownColdStartLevel.Name = "numericUpDownColdStartLevel";
			this.numericUpDownColdStartLevel.Size = new System.Drawing.Size(58, 20);
			this.numericUpDownColdStartLevel.TabIndex = 37;
			// 
			// label13
			// 
			this.label13.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label13.Location = new System.Drawing.Point(16, 57);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(122, 20);
			this.label13.TabIndex = 38;
			this.label13.Text = "Cold Start Level (%):";
			this.label13.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// buttonSetMinOnLevel
			// 
			this.buttonSetMinOnLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetMinOnLevel.Location = new System.Drawing.Point(204, 24);
			this.buttonSetMinOnLevel.Name = "buttonSetMinOnLevel";
			this.buttonSetMinOnLevel.Size = new System.Drawing.Size(40, 23);
			this.buttonSetMinOnLevel.TabIndex = 36;
			this.buttonSetMinOnLevel.Text = "Set";
			this.buttonSetMinOnLevel.Click += new System.EventHandler(this.buttonSetMinOnLevel_Click);
			// 
			// numericUpDownMinOnLevel
			// 
			this.numericUpDownMinOnLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numericUpDownMinOnLevel.Location = new System.Drawing.Point(142, 25);
			this.numericUpDownMinOnLevel.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
			this.numericUpDownMinOnLevel.Name = "numericUpDownMinOnLevel";
			this.numericUpDownMinOnLevel.Size = new System.Drawing.Size(58, 20);
			this.numericUpDownMinOnLevel.TabIndex = 0;
			this.numericUpDownMinOnLevel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label14
			// 
			this.label14.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label14.Location = new System.Drawing.Point(10, 27);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(128, 20);
			this.label14.TabIndex = 32;
			this.label14.Text = "Minimum On Level (%):";
			this.label14.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// gradientPnl
			// 
			this.gradientPnl.Dock = System.Windows.Forms.DockStyle.Top;
			this.gradientPnl.HasBottomBorder = true;
			this.gradientPnl.HasTopBorder = true;
			this.gradientPnl.Location = new System.Drawing.Point(0, 232);
			this.gradientPnl.Name = "gradientPnl";
			this.gradientPnl.PanelType = Quasario.Designer.Controls.GradientPanelType.LoadProfile;
			this.gradientPnl.Size = new System.Drawing.Size(541, 23);
			this.gradientPnl.TabIndex = 42;
			// 
			// PropertiesControl
			// 
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(463, 360);
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.NetworkGroupBox);
			this.Controls.Add(this.groupBoxLoadProfile);
			this.Controls.Add(this.gradientPnl);
			this.Controls.Add(this.groupBoxRampRate);
			this.Controls.Add(this.groupBoxOptions);
			this.Controls.Add(this.groupBoxLED);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(541, 480);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			this.groupBoxLED.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_bottomLedOff)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_topLedOff)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_bottomLedOn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_topLedOn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.groupBoxOptions.ResumeLayout(false);
			this.groupBoxRampRate.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRateDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRateUp)).EndInit();
			this.NetworkGroupBox.ResumeLayout(false);
			this.NetworkGroupBox.PerformLayout();
			this.groupBoxLoadProfile.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxOnLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownColdStartTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownColdStartLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinOnLevel)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties
		
		/// <summary>
		/// Returns one properties element as a string. Colors become six hex digits, checkboxes
		/// become "True" or "False", and ramp rates are converted from seconds back to the driver's
		/// units by multiplying by 1000 (5 seconds is written as "5000"). The buttons element uses
		/// the literal name "buttons_attached", not a Property name.
		/// </summary>
		private string OnGetProperties()
		{
			StringWriter stringWriter = new StringWriter();
			XmlTextWriter writer = new XmlTextWriter(stringWriter);

		    writer.WriteStartElement("properties");

		    writer.WriteElementString(Property.top_led_on.ToString(), GetHexColor(this.pictureBox_topLedOn.BackColor).ToString());
		    writer.WriteElementString(Property.top_led_off.ToString(), GetHexColor(this.pictureBox_topLedOff.BackColor));
		    writer.WriteElementString(Property.bottom_led_on.ToString(), GetHexColor(this.pictureBox_bottomLedOn.BackColor).ToString());
		    writer.WriteElementString(Property.bottom_led_off.ToString(), GetHexColor(this.pictureBox_bottomLedOff.BackColor).ToString());
		    writer.WriteElementString("buttons_attached", this.checkBoxButtonsAttached.Checked.ToString());
		    writer.WriteElementString(Property.use_240v.ToString(), this.use240CB.Checked.ToString());
		    writer.WriteElementString(Property.led_attached.ToString(), this.checkBoxLedAttached.Checked.ToString());
		    writer.WriteElementString(Property.hold_ramp_rate_up.ToString(), (this.numericUpDownRateUp.Value*1000).ToString());
		    writer.WriteElementString(Property.hold_ramp_rate_down.ToString(), (this.numericUpDownRateDown.Value*1000).ToString());

		    writer.WriteEndElement();

		    return stringWriter.ToString();
		}

		/// <summary>
		/// Alpha is dropped; each channel is two lowercase hex digits in R, G, B order, so Color
		/// (255, 128, 0) gives "ff8000".
		/// </summary>
		private string GetHexColor(Color color)
		{
			return string.Format("{0}{1}{2}", color.R.ToString("x02"), color.G.ToString("x02"), color.B.ToString("x02"));
		}

		/// <summary>
		/// Reads the chosen box's current color, asks Utility.getNewColor for a replacement, then
		/// updates that box and sends the matching SET_*_LED_* command with the color as an RGB hex
		/// string.
		/// </summary>
		private void SetLEDColor(LedColor led)
		{
		    // Black is kept only if led matches none of the four cases; command then stays null
		    // below and nothing is sent.
		    Color currentColor = Color.Black;
		    switch(led)
		    {
				case LedColor.bottom_off:
				    currentColor = this.pictureBox_bottomLedOff.BackColor;
				    break;
				case LedColor.bottom_on:
				    currentColor = this.pictureBox_bottomLedOn.BackColor;
				    break;
				case LedColor.top_off:
				    currentColor = this.pictureBox_topLedOff.BackColor;
				    break;
				case LedColor.top_on:
				    currentColor = this.pictureBox_topLedOn.BackColor;
				    break;
		    }

		    Color newColor = Utility.getNewColor(currentColor);
		    // An unchanged color means neither the box nor the driver is touched.
		    if (newColor == currentColor)
		    {
				return;
		    }

		    byte red = newColor.R;
		    byte blue = newColor.B;
		    byte green = newColor.G;

		    // Channels are read in R, B, G order, but the string is built as red, green, blue, so
		    // it matches GetHexColor's format.
		    string HexColor = red.ToString("x02") + green.ToString("x02") + blue.ToString("x02");

		    DriverCommand command = null;
		    switch(led)
		    {
				case LedColor.bottom_off:
				    command = new DriverCommand("SET_BOTTOM_LED_OFF");
				    this.pictureBox_bottomLedOff.BackColor = newColor;
				    break;
				case LedColor.bottom_on:
				    command = new DriverCommand("SET_BOTTOM_LED_ON");
				    this.pictureBox_bottomLedOn.BackColor = newColor;
				    break;
				case LedColor.top_off:
				    command = new DriverCommand("SET_TOP_LED_OFF");
				    this.pictureBox_topLedOff.BackColor = newColor;
				    break;
				case LedColor.top_on:
				    command = new DriverCommand("SET_TOP_LED_ON");
				    this.pictureBox_topLedOn.BackColor = newColor;
				    break;
		    }

		    // command is null only for an led value outside the four handled cases.
		    if (command != null)
		    {
		        command.AddStaticParameter("RGB", "STRING", HexColor);
		            
                 m_driver.DataToDriver(command.Data);
		    }
		}
		
		private void colorOnTop_Click(object sender, EventArgs e)
		{
		    SetLEDColor(LedColor.top_on);
		}
		
		private void colorOnBottom_Click(object sender, EventArgs e)
		{
		    SetLEDColor(LedColor.bottom_on);
		}
		
		private void colorOffTop_Click(object sender, EventArgs e)
		{
		    SetLEDColor(LedColor.top_off);
		}
		
		private void colorOffBottom_Click(object sender, EventArgs e)
		{
		    SetLEDColor(LedColor.bottom_off);
		}

		/// <summary>
		/// InitializeComponent hooks this to both CheckedChanged and Click, so one user click runs
		/// it twice and sends SET_LED_ATTACHED each time.
		/// </summary>
		private void checkBoxLED_CheckedChanged(object sender, EventArgs e)
		{
		    // m_updating is true while OnPropertyChanged sets Checked, so values that came from
		    // the driver are not sent back to it.
		    if (!m_updating)
		    {
		        // The user clicked the checkbox, so send the change to the driver
		        DriverCommand command = new DriverCommand("SET_LED_ATTACHED");
		        command.AddStaticParameter("ATTACHED", "BOOL", checkBoxLedAttached.Checked.ToString());

		        m_driver.DataToDriver(command.Data);
		    }
		}		

		/// <summary>
		/// Hooked only to Click. A programmatic Checked change does not raise Click, but the guard
		/// is also checked here.
		/// </summary>
		private void checkBoxButtons_CheckedChanged(object sender, EventArgs e)
		{
		    if (!m_updating)
		    {
		        // The user clicked the checkbox, so send the change to the driver
		        DriverCommand command = new DriverCommand("SET_BUTTON_ATTACHED");
		        command.AddStaticParameter("ATTACHED", "BOOL", checkBoxButtonsAttached.Checked.ToString());

		        m_driver.DataToDriver(command.Data);
		    }
		}		

		private void use240CB_Click(object sender, EventArgs e)
		{
		    if (!m_updating)
		    {
		        // The user clicked the checkbox, so send the change to the driver
		        DriverCommand command = new DriverCommand("SET_USE_240V");
		        command.AddStaticParameter("USE", "BOOL", this.use240CB.Checked.ToString());

		        m_driver.DataToDriver(command.Data);
		    }
		}	


		/// <summary>
		/// The box holds seconds (0 to 65) and the driver receives them times 1000, e.g. 2 becomes
		/// "2000". This one is typed STRING, while the Down button sends INTEGER.
		/// </summary>
		private void buttonHoldRampRateUp_Click(object sender, EventArgs e)
		{
			DriverCommand command = new DriverCommand("SET_HOLD_RAMP_RATE_UP");
			decimal rate = this.numericUpDownRateUp.Value * 1000;
			command.AddStaticParameter("RATE", "STRING", rate.ToString());

			this.m_driver.DataToDriver(command.Data);
		}

		private void buttonHoldRampRateDown_Click(object sender, EventArgs e)
		{
			DriverCommand command = new DriverCommand("SET_HOLD_RAMP_RATE_DOWN");
			decimal rate = this.numericUpDownRateDown.Value * 1000;
			command.AddStaticParameter("RATE", "INTEGER", rate.ToString());

			this.m_driver.DataToDriver(command.Data);
		}
		
		#endregion
		
		#region Event Handlers 
		
		
		
		/// <summary>
		/// Set only by OnPropertyChanged for the length of its switch, and read by the three
		/// checkbox handlers; all of these run on the UI thread.
		/// </summary>
		private bool m_updating = false;

		/// <summary>
		/// When called off the UI thread it re-posts itself with BeginInvoke and returns at once,
		/// so the UI updates later and asynchronously; only the UI-thread pass touches controls.
		/// </summary>
		private void OnPropertyChanged(Property prop, object val)
		{
		    // Check whether we need to invoke this control to make the change to the UI
		    if( this.InvokeRequired )
		    {
				this.BeginInvoke(new EventHandlerProperty(this.OnPropertyChanged), new object[] { prop , val} );
				return;
		    }

		    m_updating = true;
		    try
		    {
				switch(prop)
				{
				    // Color values must be byte arrays holding at least red, green and blue at
				    // indexes 0 to 2.
				    case Property.bottom_led_off: byte[] color;
				        color = (byte[]) val;
				        this.pictureBox_bottomLedOff.BackColor = Color.FromArgb(color[0], color[1], color[2]);
				        break;

				    case Property.bottom_led_on:
				        color = (byte[]) val;
				        this.pictureBox_bottomLedOn.BackColor = Color.FromArgb(color[0], color[1], color[2]);
				        break;

				    case Property.button_attached:
				        this.checkBoxButtonsAttached.Checked = (bool) val;
				        break;

				    case Property.use_240v:
				        this.use240CB.Checked = (bool) val;
				        break;

				    case Property.hold_ramp_rate_up:
				        // Integer division happens before the conversion, so 2500 becomes 2
				        // seconds and any fraction is lost. The result is then clamped to the
				        // box's range, 0 to 65, so 70000 gives 70 and then 65.
				        decimal holdRampRateDecimalUp = Convert.ToDecimal(((int) val)/1000);
				        if (holdRampRateDecimalUp < this.numericUpDownRateUp.Minimum)
				        {
					        holdRampRateDecimalUp = this.numericUpDownRateUp.Minimum;
				        }
				        else if (holdRampRateDecimalUp > this.numericUpDownRateUp.Maximum)
				        {
					        holdRampRateDecimalUp = this.numericUpDownRateUp.Maximum;
				        }

				        this.numericUpDownRateUp.Value = holdRampRateDecimalUp;
				        break;

				    case Property.hold_ramp_rate_down:
				        // Same truncation and 0 to 65 clamp as the Up rate; setting Value outside
				        // that range would throw, which the clamp prevents.
				        decimal holdRampRateDecimalDown = Convert.ToDecimal(((int) val)/1000);
				        if (holdRampRateDecimalDown < this.numericUpDownRateDown.Minimum)
				        {
					        holdRampRateDecimalDown = this.numericUpDownRateDown.Minimum;
				        }
				        else if (holdRampRateDecimalDown > this.numericUpDownRateDown.Maximum)
				        {
					        holdRampRateDecimalDown = this.numericUpDownRateDown.Maximum;
				        }

				        this.numericUpDownRateDown.Value = holdRampRateDecimalDown;
				        break;
				   
				    case Property.led_attached:
				        this.checkBoxLedAttached.Checked = (bool) val;
				        break;

				    case Property.top_led_off:
				        color = (byte[]) val;
				        this.pictureBox_topLedOff.BackColor = Color.FromArgb(color[0], color[1], color[2]);
				        break;

				    case Property.top_led_on:
				        color = (byte[]) val;
				        this.pictureBox_topLedOn.BackColor = Color.FromArgb(color[0], color[1], color[2]);
				        break;
						
				    case Property.firmware_version:
				        VersionTextBox.Text = val as string; // Casting a null here will cause it to be null and not throw an exception
				        break;
						
				    case Property.mac_address:
				        MACTextBox.Text = val as string; // Casting a null here will cause it to be null and not throw an exception
				        break;
				    case Property.max_level:
					    // Level values are used as given, with no scaling. Max is clamped to 1 to
					    // 100, Min to 0 to 99, and Cold Start Level to the default 0 to 100.
					    decimal lightLevelMax = Convert.ToDecimal((int)val);
					    if (lightLevelMax < numericUpDownMaxOnLevel.Minimum)
						    lightLevelMax = numericUpDownMaxOnLevel.Minimum;
					    else if (lightLevelMax > numericUpDownMaxOnLevel.Maximum)
						    lightLevelMax = numericUpDownMaxOnLevel.Maximum;
					    numericUpDownMaxOnLevel.Value = lightLevelMax;
   					    break;
   					case Property.min_level:
					    decimal lightLevelMin = Convert.ToDecimal((int)val);
					    if (lightLevelMin < numericUpDownMinOnLevel.Minimum)
						    lightLevelMin = numericUpDownMinOnLevel.Minimum;
					    else if (lightLevelMin > numericUpDownMinOnLevel.Maximum)
						    lightLevelMin = numericUpDownMinOnLevel.Maximum;
					    numericUpDownMinOnLevel.Value = lightLevelMin;
   					    break;
   					case Property.start_level:
					    decimal lightLevelColdStart = Convert.ToDecimal((int)val);
					    if (lightLevelColdStart < numericUpDownColdStartLevel.Minimum)
						    lightLevelColdStart = numericUpDownColdStartLevel.Minimum;
					    else if (lightLevelColdStart > numericUpDownColdStartLevel.Maximum)
						    lightLevelColdStart = numericUpDownColdStartLevel.Maximum;
					    numericUpDownColdStartLevel.Value = lightLevelColdStart;
   					    break;
   					case Property.start_rate:
					    // Unlike the hold ramp rates, this value stays in milliseconds and is
					    // clamped to 0 to 15000.
					    decimal coldStartTime = (int)val;
					    if (coldStartTime < numericUpDownColdStartTime.Minimum)
						    coldStartTime = numericUpDownColdStartTime.Minimum;
					    else if (coldStartTime > numericUpDownColdStartTime.Maximum)
						    coldStartTime = numericUpDownColdStartTime.Maximum;
					    numericUpDownColdStartTime.Value = coldStartTime;
   					    break;
					case Property.show_load_profile:
					    // Convert.ToBoolean accepts a bool or a "True"/"False" string, so either
					    // form of val toggles the Load Profile group.
					    this.groupBoxLoadProfile.Visible = Convert.ToBoolean(val);
						break;
				}
		    }
		    catch(ObjectDisposedException)
		    {}
		    // The reset comes after the catch rather than in a finally, so it runs only when the
		    // switch completes or throws ObjectDisposedException.
		    m_updating = false;		    
		}
		
		/// <summary>
		/// Sends the percentage unscaled as a string, e.g. "25" for 25%.
		/// </summary>
		private void buttonSetMinOnLevel_Click(object sender, EventArgs e)
		{
			DriverCommand command = new DriverCommand("SET_MIN_ON_LEVEL");
			command.AddStaticParameter("LEVEL", "STRING", this.numericUpDownMinOnLevel.Value.ToString());

			this.m_driver.DataToDriver(command.Data);			
		}

		private void buttonSetMaxOnLevel_Click(object sender, EventArgs e)
		{
			DriverCommand command = new DriverCommand("SET_MAX_ON_LEVEL");
			command.AddStaticParameter("LEVEL", "STRING", this.numericUpDownMaxOnLevel.Value.ToString());

			this.m_driver.DataToDriver(command.Data);			
		}

		private void buttonSetColdStartLevel_Click(object sender, EventArgs e)
		{
			DriverCommand command = new DriverCommand("SET_COLD_START_LEVEL");
			command.AddStaticParameter("LEVEL", "STRING", this.numericUpDownColdStartLevel.Value.ToString());

			this.m_driver.DataToDriver(command.Data);		
		}

		/// <summary>
		/// Sends the milliseconds value unscaled under RATE, unlike the hold ramp buttons, which
		/// multiply by 1000.
		/// </summary>
		private void buttonSetColdStartTime_Click(object sender, EventArgs e)
		{
			DriverCommand command = new DriverCommand("SET_COLD_START_TIME");
			command.AddStaticParameter("RATE", "STRING", this.numericUpDownColdStartTime.Value.ToString());

			this.m_driver.DataToDriver(command.Data);		
		}
		#endregion
	}
}
