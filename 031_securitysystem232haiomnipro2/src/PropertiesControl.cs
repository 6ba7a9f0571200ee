/*
 * Settings page that shows what a security-panel driver reports and turns the user's edits into
 * DriverCommand messages passed to that driver. On Load it subscribes to the driver's OnEvent,
 * calls GetProperties, copies the driver's current values into the controls, and finally sends a
 * GETNAMES request; Dispose undoes the subscription. Driver events are moved onto the UI thread
 * and then update the text boxes, labels, serial-debug readout and macro-button list. Each Set,
 * Get or Setup button asks for a Yes/No confirmation first. The count-setting handlers also check
 * the entry against a limit that depends on the reported model, and most restore the driver's
 * stored value when the entry is rejected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using Quasario.Common.Driver;


namespace securitysystem_232_hai_omnipro2
{
	/// <summary>
	/// One instance serves one Driver for its whole life; every control change either reads from or
	/// sends to that driver.
	/// </summary>
	public class PropertiesControl : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.Label label1;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textNumZones;
        private System.Windows.Forms.TextBox debugTextBox;
        private System.Windows.Forms.Label DecodedText;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button SetZones;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton fahrenheitSelected;
        private System.Windows.Forms.RadioButton celsiusSelected;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox MacroButton;
        private System.Windows.Forms.Label CodeValidLabel;
        private System.Windows.Forms.Label ConnectedTo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button AutoBtn;
        private System.Windows.Forms.Button GetNames;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox TempSensors;
        private System.Windows.Forms.Button TempSensorsBtn;

		/// <summary>
		/// Both the Load subscription and the Dispose unsubscription use this same reference, so it
		/// is set once in the constructor and never replaced.
		/// </summary>
		private readonly Driver m_driver;

		/// <summary>
		/// Controls are built here, but the control does not subscribe to driver events until the
		/// Load event runs.
		/// </summary>
		public PropertiesControl(Driver driver) : base()
		{
			InitializeComponent();

			m_driver = driver;
		}

		/// <summary>
		/// Every handler sends its command through this method as the serialized Data string of a
		/// DriverCommand.
		/// </summary>
		private void Send(string data)
		{
			m_driver.DataToDriver(data);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// This pairs with the subscription in PropertiesControl_Load, so the driver stops
				// calling OnEvent on a control that has been disposed.
				m_driver.OnEvent -= new EventHandlerEvent(OnEvent);
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		//------------------------------------------------------------------
		// Auto generated code follows
		//------------------------------------------------------------------

		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PropertiesControl));
            this.textNumZones = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SetZones = new System.Windows.Forms.Button();
            this.debugTextBox = new System.Windows.Forms.TextBox();
            this.DecodedText = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.TempSensorsBtn = new System.Windows.Forms.Button();
            this.TempSensors = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.GetNames = new System.Windows.Forms.Button();
            this.AutoBtn = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.ConnectedTo = new System.Windows.Forms.Label();
            this.CodeValidLabel = new System.Windows.Forms.Label();
            this.MacroButton = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.celsiusSelected = new System.Windows.Forms.RadioButton();
            this.fahrenheitSelected = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // textNumZones
            // 
            this.textNumZones.Location = new System.Drawing.Point(256, 24);
            this.textNumZones.Name = "textNumZones";
            this.textNumZones.Size = new System.Drawing.Size(56, 20);
            this.textNumZones.TabIndex = 1;
            this.textNumZones.Text = "0";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(189, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "Number of Monitored Zones";
            // 
            // SetZones
            // 
            this.SetZones.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.SetZones.Location = new System.Drawing.Point(368, 24);
            this.SetZones.Name = "SetZones";
            this.SetZones.Size = new System.Drawing.Size(48, 24);
            this.SetZones.TabIndex = 4;
            this.SetZones.Text = "Set";
            this.SetZones.Click += new System.EventHandler(this.buttonSetNumberMonitoredZones_Click);
            // 
            // debugTextBox
            // 
            this.debugTextBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.debugTextBox.Location = new System.Drawing.Point(8, 31);
            this.debugTextBox.Name = "debugTextBox";
            this.debugTextBox.Size = new System.Drawing.Size(360, 20);
            this.debugTextBox.TabIndex = 5;
            this.debugTextBox.Text = "";
            // 
            // DecodedText
            // 
            this.DecodedText.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.DecodedText.Location = new System.Drawing.Point(8, 56);
            this.DecodedText.Name = "DecodedText";
            this.DecodedText.Size = new System.Drawing.Size(423, 27);
            this.DecodedText.TabIndex = 11;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.debugTextBox);
            this.groupBox1.Controls.Add(this.DecodedText);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Location = new System.Drawing.Point(16, 696);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(448, 88);
            this.groupBox1.TabIndex = 29;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Last Serial Command Received ";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.CausesValidation = false;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.SystemColors.Window;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.button1.ImageIndex = 4;
            this.button1.ImageList = this.imageList1;
            this.button1.Location = new System.Drawing.Point(376, 24);
            this.button1.Name = "button1";
            this.button1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.button1.Size = new System.Drawing.Size(24, 24);
            this.button1.TabIndex = 34;
            this.button1.TabStop = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(24, 664);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkBox1.Size = new System.Drawing.Size(176, 24);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Serial Debug";
            this.checkBox1.Click += new System.EventHandler(this.checkBox1_Clicked);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.TempSensorsBtn);
            this.groupBox3.Controls.Add(this.TempSensors);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.GetNames);
            this.groupBox3.Controls.Add(this.AutoBtn);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.ConnectedTo);
            this.groupBox3.Controls.Add(this.CodeValidLabel);
            this.groupBox3.Controls.Add(this.MacroButton);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.celsiusSelected);
            this.groupBox3.Controls.Add(this.fahrenheitSelected);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.button5);
            this.groupBox3.Controls.Add(this.textBox6);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.button4);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.textBox5);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.textBox4);
            this.groupBox3.Controls.Add(this.button3);
            this.groupBox3.Controls.Add(this.SetZones);
            this.groupBox3.Controls.Add(this.textBox3);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Cursor = System.Windows.Forms.Cursors.Default;
            this.groupBox3.Location = new System.Drawing.Point(16, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(448, 376);
            this.groupBox3.TabIndex = 31;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = " Settings ";
            // 
            // TempSensorsBtn
            // 
            this.TempSensorsBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.TempSensorsBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TempSensorsBtn.Location = new System.Drawing.Point(368, 304);
            this.TempSensorsBtn.Name = "TempSensorsBtn";
            this.TempSensorsBtn.Size = new System.Drawing.Size(48, 24);
            this.TempSensorsBtn.TabIndex = 63;
            this.TempSensorsBtn.Text = "Set";
            this.TempSensorsBtn.Visible = false;
            this.TempSensorsBtn.Click += new System.EventHandler(this.TempSensorsClick);
            // 
            // TempSensors
            // 
            this.TempSensors.Location = new System.Drawing.Point(240, 304);
            this.TempSensors.Name = "TempSensors";
            this.TempSensors.Size = new System.Drawing.Size(56, 20);
            this.TempSensors.TabIndex = 62;
            this.TempSensors.Text = "0";
            this.TempSensors.Visible = false;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(8, 304);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(168, 16);
            this.label10.TabIndex = 61;
            this.label10.Text = "Temperature Sensors";
            this.label10.Visible = false;
            // 
            // GetNames
            // 
            this.GetNames.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.GetNames.ForeColor = System.Drawing.SystemColors.ControlText;
            this.GetNames.Location = new System.Drawing.Point(368, 184);
            this.GetNames.Name = "GetNames";
            this.GetNames.Size = new System.Drawing.Size(48, 23);
            this.GetNames.TabIndex = 60;
            this.GetNames.Text = "Get";
            this.GetNames.Click += new System.EventHandler(this.GetNamesClick);
            // 
            // AutoBtn
            // 
            this.AutoBtn.BackColor = System.Drawing.Color.White;
            this.AutoBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.AutoBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.AutoBtn.Location = new System.Drawing.Point(368, 272);
            this.AutoBtn.Name = "AutoBtn";
            this.AutoBtn.Size = new System.Drawing.Size(48, 24);
            this.AutoBtn.TabIndex = 59;
            this.AutoBtn.Text = "Setup";
            this.AutoBtn.Click += new System.EventHandler(this.AutoSetupClick);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 280);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(112, 16);
            this.label9.TabIndex = 58;
            this.label9.Text = "Auto Setup Zones";
            // 
            // ConnectedTo
            // 
            this.ConnectedTo.Location = new System.Drawing.Point(8, 88);
            this.ConnectedTo.Name = "ConnectedTo";
            this.ConnectedTo.Size = new System.Drawing.Size(144, 16);
            this.ConnectedTo.TabIndex = 57;
            this.ConnectedTo.Text = "Connected To: NOT SET";
            // 
            // CodeValidLabel
            // 
            this.CodeValidLabel.Location = new System.Drawing.Point(240, 88);
            this.CodeValidLabel.Name = "CodeValidLabel";
            this.CodeValidLabel.Size = new System.Drawing.Size(192, 16);
            this.CodeValidLabel.TabIndex = 56;
            this.CodeValidLabel.Text = "Dummy Code NOT SET";
            // 
            // MacroButton
            // 
            this.MacroButton.Location = new System.Drawing.Point(240, 216);
            this.MacroButton.Name = "MacroButton";
            this.MacroButton.Size = new System.Drawing.Size(176, 21);
            this.MacroButton.TabIndex = 55;
            this.MacroButton.SelectedIndexChanged += new System.EventHandler(this.MButtonChanged);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.White;
            this.label8.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label8.Location = new System.Drawing.Point(8, 216);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(168, 24);
            this.label8.TabIndex = 54;
            this.label8.Text = "Press Macro Button";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label7.Location = new System.Drawing.Point(8, 184);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(168, 24);
            this.label7.TabIndex = 52;
            this.label7.Text = "Refresh Macro Buttons";
            // 
            // celsiusSelected
            // 
            this.celsiusSelected.Location = new System.Drawing.Point(328, 248);
            this.celsiusSelected.Name = "celsiusSelected";
            this.celsiusSelected.Size = new System.Drawing.Size(96, 16);
            this.celsiusSelected.TabIndex = 51;
            this.celsiusSelected.Text = "Celsius";
            this.celsiusSelected.Click += new System.EventHandler(this.celsiusSelected_Click);
            // 
            // fahrenheitSelected
            // 
            this.fahrenheitSelected.Checked = true;
            this.fahrenheitSelected.Location = new System.Drawing.Point(240, 248);
            this.fahrenheitSelected.Name = "fahrenheitSelected";
            this.fahrenheitSelected.Size = new System.Drawing.Size(88, 16);
            this.fahrenheitSelected.TabIndex = 50;
            this.fahrenheitSelected.TabStop = true;
            this.fahrenheitSelected.Text = "Fahrenheit";
            this.fahrenheitSelected.Click += new System.EventHandler(this.fahrenheitSelected_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 248);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(112, 16);
            this.label6.TabIndex = 49;
            this.label6.Text = "Thermostat scale";
            // 
            // button5
            // 
            this.button5.BackColor = System.Drawing.Color.White;
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button5.Location = new System.Drawing.Point(368, 152);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(48, 24);
            this.button5.TabIndex = 48;
            this.button5.Text = "Set";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // textBox6
            // 
            this.textBox6.Location = new System.Drawing.Point(240, 152);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(56, 20);
            this.textBox6.TabIndex = 47;
            this.textBox6.Text = "0";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 152);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 16);
            this.label4.TabIndex = 46;
            this.label4.Text = "Thermostats:";
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.White;
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button4.Location = new System.Drawing.Point(368, 120);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(48, 24);
            this.button4.TabIndex = 45;
            this.button4.Text = "Set";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(296, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 16);
            this.label5.TabIndex = 43;
            this.label5.Text = "s";
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(240, 120);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(56, 20);
            this.textBox5.TabIndex = 41;
            this.textBox5.Text = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 16);
            this.label3.TabIndex = 39;
            this.label3.Text = "Status Update";
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(240, 56);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(56, 20);
            this.textBox4.TabIndex = 6;
            this.textBox4.Text = "User#";
            this.textBox4.Enter += new System.EventHandler(this.textBox4_Enter);
            // 
            // button3
            // 
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button3.Location = new System.Drawing.Point(368, 56);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(48, 24);
            this.button3.TabIndex = 5;
            this.button3.Text = "Set";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(304, 56);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(56, 20);
            this.textBox3.TabIndex = 37;
            this.textBox3.Text = "Code";
            this.textBox3.Enter += new System.EventHandler(this.textBox3_Enter);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(208, 16);
            this.label2.TabIndex = 38;
            this.label2.Text = "Dummy User Number and Passcode";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBox1);
            this.groupBox2.Location = new System.Drawing.Point(16, 368);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(448, 264);
            this.groupBox2.TabIndex = 33;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " Panel Setup Instructions ";
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(16, 21);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(409, 235);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = @"HAI Omni Series Setup Notes

To set up Panel RS-232 Communications:

Follow instructions found in the Installation Manual.  Also install the keypad module according to instructions.

The Omni-Link or Pro-Link Serial Module connects to the Quasario Controller a flat phone cord and a Model 21A05 Serial Cable Adapter.  The phone cord plugs into port Serial 1 on the security panel.

The Baud rate of the Serial Module should be set to 9600 Baud.  (This is the default)

If the Get Macro Buttons button does not work, disconnect the DTR wire from the HAI panel (usually the red one in standard phone cords)

NOTE TO INSTALLER:  The HAI security panel requires a log in command with a valid user code.  To do this, the installer must set up a dummy user.  THIS MUST BE DONE BEFORE THE SYSTEM WILL WORK
If Dummy Code is INVALID shows up below the Dummy Code, you must enter a new code, disconnect the security system from the controller(or delete it from the project) and wait ONE HOUR before the new code will be validated or reset the security system by power cycling it.Make sure you tell the user which user number you have selected as the dummy user and that this user number/code should not be tampered with.  
To set the dummy user and code you must first add the user (as a master user) to the security system using the security keypad and instructions for adding a user.  
Enter the code you set up for the dummy user and the dummy user number in the designated boxes on this page and press the set button.

Set the Number of Zones to be monitored on this page, and click 'Set'.  You can then connect the Zone Bindings to Contact devices.
The number of zones has been limited to 127 on the OmniPro2 although the OmniPro2 can handle up to 176.  
Set the Number of Thermostats to be monitored/controlled on this page, and click 'Set'.  You can then connect the Thermostat bindings to HVAC Control Zones.
The HAI Omnistat will automatically adjust the heat and cool points to be at least two degrees apart and the Heat point below the cool point.
If you change the scale to Celsius or Fahrenheit, it affects ALL connected thermostats
Note that the thermostat controller in the Navigator/Composer does not support negative or fractional temperatures
You MUST bind thermostats to their named bindings.  EXAMPLE: Bind Thermostat 10 to the ""Thermostat 10 binding""
  The number of thermostats has been limited to 32 on the OmniPro2 although the OmniPro2 panel can handle up to 64. 

NOTE: Arming status changes AFTER the Exit Delay is finished.  This potentially affects any programming triggered by Arming Status changes.

To Arm / Disarm the panel with a code through the Navigator Interface, first press the one of the arm mode buttons or the disarm button, then enter the code, and press the 'OK' button.

Status Update:  Enter the number of seconds between each refresh of the zone/area status and press set.
Shorter time spans between refreshes will update the Quasario system more frequently but may slow the system down.
Longer time spans between refreshes will not slow down the system but will update the status less often.
The shortest time span allowed is 1s and the longest is 10s.

The Refresh Macro Buttons button will get the current Macro Button Names from the panel. This process can take up to a few minutes and will be interrupted if any commands are sent to the panel while it is running. After the process is finished a message box will inform you that the names have been refreshed.

The Press Macro Button pull down list will activate the macro button selected from the list.
  The number of named zones+buttons+units+codes+areas+thermostats+messages has been limited to 256.  If you have more than this amount, DO NOT USE get macro buttons.
DO NOT USE GET MACRO BUTTONS if any of your named zones, buttons, areas, codes, thermostats or messages contain a semi-colon

Press the Setup zones button to reget all zone and macro names from the panel
WARNING This operation will wipe out old zone definitions and will only grab NAMED zones from the panel so if you have unnamed zones on the panel that are connected do not use the auto setup zones button.
All security panels now display the trouble text in the same panel as system messages.  If the user would like to clear the current trouble message to see the current system message, press the Clear Trouble Text button on the second page of buttons.";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(24, 640);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(352, 20);
            this.textBox2.TabIndex = 35;
            this.textBox2.Text = "";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(400, 640);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(16, 16);
            this.button2.TabIndex = 36;
            this.button2.Text = "button2";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // PropertiesControl
            // 
            this.AllowDrop = true;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.button2);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textNumZones);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkBox1);
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(488, 808);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Turns a raw received message into a short readable label for DecodedText. The two
		/// characters at index 2 and 3 choose the command, in the lowercase form listed in the
		/// cases, and anything from index 5 on is appended as data. For example, "xx16 abc" gives
		/// command "16" and data "abc", so the result is "16 Zone Status abc".
		/// </summary>
		private string Interpret(string val)
		{
			string command;
			command = "";
			string data;
			data = "";
			// Without at least 4 characters there is no two-character code at index 2. Because
			// command is still empty here, the result begins with a space.
			if (val.Length < 4)
				return command + " Code Too Short";
			command = val.Substring(2,2);
			// The character at index 4 is skipped. For a string of exactly 5 characters,
			// Substring(5) gives an empty data part.
			if (val.Length > 4)
				data = val.Substring(5);
			switch (command)
			{
				case "05":
					return (command + " Command Acknowlege");
				case "06":
					return (command + " Command Negative Acknowlege");
				case "0b":
					return (command + " Name Data");
				case "03":
					return (command + " End of Name Data");
				case "0e":
					return (command + " Event Log Data " + data);
				case "12":
					return (command + " System Information " + data);
				case "14":
					return (command + " System Status " + data);
				case "16":
					return (command + " Zone Status " + data);
				case "18":
					return (command + " Unit Status " + data);
				case "1a":
					return (command + " Auxiliary Status " + data);
				case "1f":
					return (command + " Thermostat Status " + data);
				case "25":
					return (command + " Message Status " + data);
				case "23":
					return (command + " System Events " + data);
				case "27":
					return (command + " Security Code Validation " + data);
				case "29":
					return (command + " Status Summary Message " + data);
				case "2d":
					return (command + " Zone Ready Status " + data);
				// Unlike the other cases, the code itself is not included in this result.
				default:
					return ("Unknown Command");
			}
		}

		/// <summary>
		/// The driver may raise events on a thread other than the UI thread. In that case the same
		/// event and value are posted back through BeginInvoke and this call returns at once. The
		/// posted call runs on the UI thread, where InvokeRequired is false, so it falls through to
		/// the switch.
		/// </summary>
		private void OnEvent(Event e, string val)
		{
			if (this.InvokeRequired)
			{
				EventHandlerEvent d = new EventHandlerEvent(OnEvent);
				object[] args = new object[2] { e, val };
				this.BeginInvoke(d, args);
				return;
			}

			switch (e)
			{
				case Event.AutoSetup:
                    break;
				case Event.SerialDebug:
					// The value "0" resets the debug display. It also clears the copies cached on
					// the driver so that Load will not show stale text again. Image index 4 is the
					// same idle image set in InitializeComponent.
					if (val == "0")
					{
						debugTextBox.Text = "";
						DecodedText.Text = "";
                        m_driver.m_decodedtext = "";
                        m_driver.m_propDebugText = "";
						button1.ImageIndex = 4;
					}
                    break;
				case Event.NumZones:
					textNumZones.Text = val;
					break;
				case Event.Model:
					ConnectedTo.Text = "Connected to: " + val;
					break;
				case Event.NumStats:
					textBox6.Text = val;
					break;
				case Event.RefreshTimerRate:
					textBox5.Text = val;
                    break;
                case Event.ScaleChanged:
                    // Any scale other than "F" shows Celsius. The same mapping is used in Load and
                    // in both scale handlers.
                    if (m_driver.m_Scale.Equals("F"))
                    {
                        fahrenheitSelected.Checked = true;
                    }
                    else
                    {
                        celsiusSelected.Checked = true;
                    }
                    break;
                case Event.DebugText:
                    // Setting Checked from code does not raise Click, so checkBox1_Clicked does
                    // not run and no DebugToggle command is sent back.
                    checkBox1.Checked = true;
					debugTextBox.Text = val;
					DecodedText.Text = Interpret(val);
					// The decoded text is stored on the driver so that PropertiesControl_Load can
					// show it again when the page is reopened.
					m_driver.m_decodedtext = DecodedText.Text;
					// The icon alternates between images 0 and 1 on each message. After an error
					// (3) or a reset (4), the next message shows image 1.
					if (button1.ImageIndex==1)
					{
						button1.ImageIndex = 0;
					}
					else
					{
						button1.ImageIndex = 1;
					}
                    break;
				case Event.Display:
					break;
				case Event.RecvError:
					button1.ImageIndex = 3;
					debugTextBox.Text = val;
					DecodedText.Text = "RS232 Error";
					break;
				case Event.MacroList:
					// Entries are separated by ';', and each begins with a three-digit ID followed
					// by the name. For example, "012Lights On;" adds the item "Lights On" with ID
					// "12", because Convert.ToInt32 drops the leading zero. The last token is
					// never read, which is the empty piece left when the list ends with ';'. A
					// token shorter than 3 characters makes Substring throw.
					if (val!="")
					{
						MacroButton.Items.Clear();
						System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
						string[] VarTokens = val.Split(";".ToCharArray());
						int i;
						int j;
						for (i = 0; i < (VarTokens.Length-1); i++)
						{
							j = Convert.ToInt32(VarTokens[i].Substring(0,3));
							MacroButton.Items.Add(new MyList(VarTokens[i].Remove(0,3),j.ToString()));
						}
						MacroButton.Items.Remove("");
					}
					break;
				case Event.Done:
					MessageBox.Show(this, "Names have been refreshed");
					break;
				case Event.ValidDummy:
					// This is the answer to a dummy-code check started by button3_Click. It puts
					// the prompt text back in both boxes, which that handler had set to
					// "validating".
					CodeValidLabel.Text = "Dummy Code is "+ val;
					textBox3.Text = "Code";
					textBox4.Text = "User #";
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Confirms first, then parses the zone count as a decimal and checks it against a limit
		/// chosen by model. The text is sent unchanged as NUMZONES, not the parsed value.
		/// </summary>
		private void buttonSetNumberMonitoredZones_Click(object sender, System.EventArgs e)
		{
			if (DialogResult.Yes == MessageBox.Show(this, "This will remove any existing Zone definitions, and any existing connections to them.\n\nAre you certain that you want to do this?", "Set Zones", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
			{
				bool valid;
				valid = true;
				decimal d;
				d = 0;
				try
				{
					d = Convert.ToDecimal(textNumZones.Text);
				}
				catch
				{
					MessageBox.Show("Number of Monitored Zones should be a number", "Number of Monitored Zones Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					textNumZones.Text = m_driver.NumZones.ToString();
					valid = false;
				}
				// The limit follows the exact model string: Omni 32, Omni II 48, OmniPro 96,
				// OmniPro II 127. Any other value, including an empty one, gets 24. For example,
				// "100" on an OmniPro fails with 100 > 96, and the box goes back to the driver's
				// count.
				int max = 0;
				if (m_driver.Model.CompareTo("Omni") == 0)
					max = 32;
				else if (m_driver.Model.CompareTo("Omni II") == 0)
					max = 48;
				else if (m_driver.Model.CompareTo("OmniPro") == 0)
					max = 96;
				else if (m_driver.Model.CompareTo("OmniPro II") == 0)
					max = 127;
				else
					max = 24;
				// Testing valid stops the range check from running after a parse failure, when d is
				// still 0.
				if (valid)
				{
					if (d < 0 || d > max)
					{
						MessageBox.Show("Number of Monitored Zones should be between 0-" + max.ToString(), "Number of Monitored Zones Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						textNumZones.Text = m_driver.NumZones.ToString();
						valid = false;
					}
				}
				if (valid)
				{
					DriverCommand d2 = new DriverCommand(0, "SETNUMZONES", "!!DCO_DEFAULT_COMMAND!!", false);
					d2.AddStaticParameter("NUMZONES", "INTEGER", textNumZones.Text);
					Send(d2.Data);
				}
			}
			else
			{
				// On No, the box is restored so it never shows a count that was not sent.
				MessageBox.Show(this, "Set Zones operation aborted", "OPERATION ABORTED");
				textNumZones.Text = m_driver.NumZones.ToString();
			}
		}

		private void PropertiesControl_Load(object sender, System.EventArgs e)
		{
			// The handler is added before GetProperties, so any event raised during that call is
			// already handled by OnEvent.
			m_driver.OnEvent += new EventHandlerEvent(OnEvent);
            m_driver.GetProperties();
            textNumZones.Text = m_driver.NumZones.ToString();
            debugTextBox.Text = m_driver.DebugText;
            DecodedText.Text = m_driver.m_decodedtext;
            textBox6.Text = m_driver.NumStats.ToString();
            textBox5.Text = m_driver.RefreshTimerRate.ToString();
            // An empty Model means no panel has been reported yet. ConnectedTo then keeps its "NOT
            // SET" text and no capacity line is added to the instructions.
            if (m_driver.Model != "")
            {
                ConnectedTo.Text = "Connected to: " + m_driver.Model;
                // Each exact model name adds its own capacity line. Any other non-empty name gets
                // the OmniLT line.
                if (m_driver.Model.CompareTo("Omni") == 0)
                    textBox1.Text += "\r\nThe Omni can handle up to 32 zones and 4 thermostats";
                else if (m_driver.Model.CompareTo("Omni II") == 0)
                    textBox1.Text += "\r\nThe Omni II can handle up to 48 zones and 4 thermostats";
                else if (m_driver.Model.CompareTo("OmniPro") == 0)
                    textBox1.Text += "\r\nThe OmniPro can handle up to 96 zones and 32 thermostats";
                else 
                if (m_driver.Model.CompareTo("OmniPro II") == 0)
                    textBox1.Text += "\r\nThe OmniProII can handle up to 127 zones and 32 thermostats";
                else
                    textBox1.Text += "\r\nThe OmniLT can handle up to 24 zones and 2 thermostats";
            }
            if (m_driver.m_validCode != "")
            {
                CodeValidLabel.Text = "Dummy Code is " + m_driver.m_validCode;
            }
            if (m_driver.m_Scale.Equals("F"))
            {
                fahrenheitSelected.Checked = true;
            }
            else
            {
                celsiusSelected.Checked = true;
            }
            // The box is set from code here, so no Click is raised and no DebugToggle is sent
            // while loading.
            if (m_driver.DebugOn)
                checkBox1.Checked = true;
            else
                checkBox1.Checked = false;
            // This request is sent last, after all fields have been filled from the driver's
            // stored values.
            DriverCommand d = new DriverCommand(0, "GETNAMES", "!!DCO_DEFAULT_COMMAND!!", false);
            m_driver.DataToDriver(d.Data);

		}

		/// <summary>
		/// Click is raised after the box has already toggled itself, so Checked holds the new
		/// state. That state is sent as Debug 1 or 0.
		/// </summary>
		private void checkBox1_Clicked(object sender, System.EventArgs e)
		{
            DriverCommand d = new DriverCommand(0, "DebugToggle", "!!DCO_DEFAULT_COMMAND!!", false);
			if (checkBox1.Checked)
			{
                d.AddStaticParameter("Debug", "INTEGER", "1");
			}
			else
			{
                d.AddStaticParameter("Debug", "INTEGER", "0");
			}
			Send(d.Data);
		}

		/// <summary>
		/// Sends whatever is in textBox2 as a RAWDATA string. No check is made on the content.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			DriverCommand d = new DriverCommand(0, "RAWDATA", "!!DCO_DEFAULT_COMMAND!!", false);
			d.AddStaticParameter("data", "STRING", textBox2.Text);
			Send(d.Data);
		}

		/// <summary>
		/// Each value is added to the "dummy" command only if it passes its own check. The command
		/// is sent only when both values are present.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			if (DialogResult.Yes == MessageBox.Show(this, "This will reset the installer dummy master code.\nOnly the installer should perform this operation.\nAre you certain that you want to do this?", "Reset Master Codes", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
			{
				DriverCommand d = new DriverCommand(0, "dummy", "!!DCO_DEFAULT_COMMAND!!", false);
				try
				{
					// The code must be exactly four characters and parse as a non-negative
					// integer. For example, "0123" is accepted, "-123" is rejected by the < 0
					// test, and "12a4" throws into the catch. On a throw, the box keeps the text
					// the user typed.
					if (textBox3.Text.Length != 4 || Convert.ToInt32(textBox3.Text) < 0)
					{
						textBox3.Text = "Code";
						MessageBox.Show(this, "Code must be four integers");
					}
					else
					{
						d.AddStaticParameter("code", "STRING", textBox3.Text);
					}
				}
				catch
				{
					MessageBox.Show(this, "Code must be four integers");
				}
				try
				{
					// Accepted user numbers are 2 through 99. Text that does not parse goes to the
					// catch and is left in place.
					if(Convert.ToInt32(textBox4.Text) < 2 || Convert.ToInt32(textBox4.Text) > 99)
					{
						textBox4.Text = "User#";
						MessageBox.Show(this, "User number must be 2-99");
					}
					else
					{
						d.AddStaticParameter("user", "STRING", textBox4.Text);
					}
				}
				catch
				{
					MessageBox.Show(this, "User number must be 2-99");
				}
				if (d.HasParameter("user") && d.HasParameter("code"))
				{
					Send(d.Data);
					// Both boxes show "validating" until the ValidDummy event in OnEvent puts the
					// prompts back.
					textBox3.Text = "validating";
					textBox4.Text = "validating";
				}
			}
			else
			{
				MessageBox.Show(this, "Set Dummy Code operation aborted", "OPERATION ABORTED");
				textBox4.Text = "User#";
				textBox3.Text = "Code";
			}
		}

		/// <summary>
		/// Sends REFRESH with the status interval in seconds, from 1 to 10. A number outside that
		/// range only shows the message. Text that does not parse also resets the box to the
		/// driver's rate.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			if (DialogResult.Yes == MessageBox.Show(this, "This will change the refresh rate of the system.\n\nAre you certain that you want to do this?", "Set Refresh", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
			{
				DriverCommand d = new DriverCommand(0, "REFRESH", "!!DCO_DEFAULT_COMMAND!!", false);
				try
				{
					if(Convert.ToInt32(textBox5.Text) < 1 || Convert.ToInt32(textBox5.Text) > 10)
					{
						MessageBox.Show(this, "Status Update Value must be 1-10");
					}
					else
					{
						d.AddStaticParameter("data", "INTEGER", textBox5.Text);
						Send(d.Data);
					}
				}
				catch
				{
					MessageBox.Show(this, "Status Update Value must be 1-10");
					textBox5.Text = m_driver.RefreshTimerRate.ToString();
				}
			}
			else
			{
				MessageBox.Show(this, "Set Refresh Rate operation aborted", "OPERATION ABORTED");
				textBox5.Text = m_driver.RefreshTimerRate.ToString();
			}
		}

		/// <summary>
		/// Works the same way as the zone handler, but for thermostats, with a different model
		/// test.
		/// </summary>
		private void button5_Click(object sender, System.EventArgs e)
		{
			if (DialogResult.Yes == MessageBox.Show(this, "This will remove any existing Thermostat definitions, and any existing connections to them.\n\nAre you certain that you want to do this?", "Set Thermostats", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
			{
				bool valid;
				valid = true;
				decimal d;
				decimal max;
				d = 0;
                max = 0;

                // Any model containing "OmniPro", which covers both OmniPro and OmniPro II, allows
                // 32. "OmniLT" allows 2 and any other non-empty model allows 4. With an empty
                // model the limit stays 0, so only 0 is accepted.
                if (m_driver.Model.IndexOf("OmniPro") != -1 && m_driver.Model.Length != 0)
                    max = 32;
                else if (m_driver.Model.CompareTo("OmniLT") == 0)
                    max = 2;
                else if (m_driver.Model.Length != 0)
                    max = 4;

                try
				{
                    d = Convert.ToDecimal(textBox6.Text);
				}
				catch
				{
					MessageBox.Show("Number of Thermostats should be a number", "Number of Thermostats ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
					textBox6.Text = m_driver.NumStats.ToString();
					valid = false;
				}
				if (valid)
				{
					if (d < 0 || d > max)
					{
						MessageBox.Show("Number of Thermostats should be between 0-" + max.ToString(), "Number of Thermostats Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						textBox6.Text = m_driver.NumStats.ToString();
						valid = false;
					}
				}
				if (valid)
				{
					DriverCommand d2 = new DriverCommand(0, "SETNUMSTATS", "!!DCO_DEFAULT_COMMAND!!", false);
					d2.AddStaticParameter("NUMSTATS", "INTEGER", textBox6.Text);
					Send(d2.Data);
				}
			}
			else
			{
				MessageBox.Show(this, "Set Thermostats operation aborted", "OPERATION ABORTED");
				textBox6.Text = m_driver.NumStats.ToString();
			}
		}

		/// <summary>
		/// The radio button is already checked when Click fires. On No, the buttons are set back
		/// from m_Scale so the display matches the driver. In both scale handlers the parameter
		/// named "celsius" carries "C" or "F".
		/// </summary>
		private void celsiusSelected_Click(object sender, System.EventArgs e)
		{
			if (DialogResult.Yes == MessageBox.Show(this, "This will switch all HVAC zones to Celsius scale.  Do you want to do this?", "Set Scale", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
			{
				DriverCommand d = new DriverCommand(0, "SCALE", "!!DCO_DEFAULT_COMMAND!!", false);
				d.AddStaticParameter("celsius", "STRING", "C");
				Send(d.Data);
			}
			else
			{
				MessageBox.Show(this, "Set Scale operation aborted", "OPERATION ABORTED");
                if (m_driver.m_Scale.Equals("F"))
                {
                    fahrenheitSelected.Checked = true;
                }
                else
                {
                    celsiusSelected.Checked = true;
                }
			}
		}

		/// <summary>
		/// Mirror of celsiusSelected_Click, sending "F" in the same "celsius" parameter.
		/// </summary>
		private void fahrenheitSelected_Click(object sender, System.EventArgs e)
		{
			if (DialogResult.Yes == MessageBox.Show(this, "This will switch all HVAC zones to Farenheit scale.  Do you want to do this?", "Set Scale", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
			{
				DriverCommand d = new DriverCommand(0, "SCALE", "!!DCO_DEFAULT_COMMAND!!", false);
				d.AddStaticParameter("celsius", "STRING", "F");
				Send(d.Data);
			}
			else
			{
				MessageBox.Show(this, "Set Scale operation aborted", "OPERATION ABORTED");
                if (m_driver.m_Scale.Equals("F"))
                {
                    fahrenheitSelected.Checked = true;
                }
                else
                {
                    celsiusSelected.Checked = true;
                }
			}
		}

		/// <summary>
		/// Sends REFRESHNAMES with no parameters once the user confirms.
		/// </summary>
		private void GetNamesClick(object sender, System.EventArgs e)
		{
			if (DialogResult.Yes == MessageBox.Show(this, "This will remove any existing Name definitions in Composer and replace them with names defined in the HAI panel.\n\nThis operation can take up to a few minutes.  You must not send any commands to the panel while setup is taking place.\n  Are you certain that you want to do this?", "Get Names", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                DriverCommand d = new DriverCommand(0, "REFRESHNAMES", "!!DCO_DEFAULT_COMMAND!!", false);
                Send(d.Data);
            }
			else
			{
				MessageBox.Show(this, "Get Names operation aborted", "OPERATION ABORTED");
			}

		}
		/// <summary>
		/// Sends ZONESETUP with no parameters once the user confirms. The confirmation and abort
		/// boxes reuse the "Get Names" title.
		/// </summary>
		private void AutoSetupClick(object sender, System.EventArgs e)
		{
			if (DialogResult.Yes == MessageBox.Show(this, "This will remove any existing zone definitions in Composer and replace them with names defined in the HAI panel.\n\nThis operation can take up to a few minutes.  You must not send any commands to the panel while setup is taking place.\n  Are you certain that you want to do this?", "Get Names", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
			{
				DriverCommand d = new DriverCommand(0, "ZONESETUP", "!!DCO_DEFAULT_COMMAND!!", false);
				Send(d.Data);
			}
			else
			{
				MessageBox.Show(this, "Get Names operation aborted", "OPERATION ABORTED");
			}
		}

		/// <summary>
		/// The controls that lead here are created with Visible set to false. The limit is chosen
		/// the same way as in button5_Click. A parse failure leaves the text as typed, while a
		/// range failure clears the box.
		/// </summary>
		private void TempSensorsClick(object sender, System.EventArgs e)
		{
			if (DialogResult.Yes == MessageBox.Show(this, "This will remove any existing Temperature Sensors definitions, and any existing connections to them.\n\nAre you certain that you want to do this?", "Set Temp Sensors", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
			{
				bool valid;
				valid = true;
				decimal d;
				decimal max;
				d = 0;
				max = 0;

				if (m_driver.Model.IndexOf("OmniPro") != -1 && m_driver.Model.Length != 0)
					max = 32;
				else if (m_driver.Model.CompareTo("OmniLT") == 0)
					max = 2;
				else if (m_driver.Model.Length != 0)
					max = 4;

				try
				{
					d = Convert.ToDecimal(TempSensors.Text);
				}
				catch
				{
					MessageBox.Show("Number of Temperature Sensors should be a number", "Number of Temp Sensors ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
					valid = false;
				}
				if (valid)
				{
					if (d < 0 || d > max)
					{
						MessageBox.Show("Number of Temperature Sensors should be between 0-" + max.ToString(), "Number of Temp Sensors Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						TempSensors.Text = "";
						valid = false;
					}
				}
				if (valid)
				{
					DriverCommand d2 = new DriverCommand(0, "SETNUMSENSORS", "!!DCO_DEFAULT_COMMAND!!", false);
					d2.AddStaticParameter("NUMSENSORS", "INTEGER", TempSensors.Text);
					Send(d2.Data);
				}
			}
			else
			{
				MessageBox.Show(this, "Set Temperature Sensors operation aborted", "OPERATION ABORTED");
			}
		}

		/// <summary>
		/// Choosing an item sends a press right away. Picking the same item again does not change
		/// the index, so it sends nothing. The guards stop a cast or null access when the list is
		/// empty or nothing is selected.
		/// </summary>
		private void MButtonChanged(object sender, System.EventArgs e)
		{
			if (MacroButton.Items.Count==0)
			{
				return;
			}
			MyList selected = (MyList)MacroButton.SelectedItem;
			if (selected == null)
			{
				return;
			}
			DriverCommand d = new DriverCommand(0, "MACRO_BUTTON_PRESS", "!!DCO_DEFAULT_COMMAND!!", false);
			string tempstring = selected.ToString();
			// The ID comes from the three-digit prefix parsed in the MacroList case. The name is
			// the text shown in the list.
			d.AddStaticParameter("ButtonID", "INTEGER", selected.ID);
			d.AddStaticParameter("ButtonName", "STRING", tempstring);
			Send(d.Data);
		}

		/// <summary>
		/// Clears the "User#" prompt on focus. This also wipes any value already typed whenever the
		/// box is entered again.
		/// </summary>
		private void textBox4_Enter(object sender, System.EventArgs e)
		{
			textBox4.Text = "";
		}

		/// <summary>
		/// Clears the "Code" prompt on focus, in the same way as textBox4_Enter.
		/// </summary>
		private void textBox3_Enter(object sender, System.EventArgs e)
		{
			textBox3.Text = "";
		}
        /// <summary>
        /// A list item for MacroButton that pairs a display name with an ID string. The ComboBox
        /// shows what ToString returns, which is the name.
        /// </summary>
        public class MyList
        {
            private String m_Name;
            public String ID
            {
                get { return m_ID; }
            }
            private String m_ID;
            public MyList(String Name, String ID)
            {
                m_Name = Name;
                m_ID = ID;
            }
            override public String ToString()
            {
                return m_Name;
            }
        }

	}
}
