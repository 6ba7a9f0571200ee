/*
 * Provides the properties panel for the driver: it shows zone count, last message and error state,
 * and sends configuration commands. On Load it subscribes to the driver's OnEvent, asks for the
 * current properties, and fills its controls from the driver's cached values. Incoming events are
 * moved onto the UI thread before any control is touched. The Set button, the debug checkbox and
 * the Send button each build a DriverCommand and pass its Data to the driver. Dispose removes the
 * event handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace securitysystem_232_ADT
{
	public class PropertiesControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Fixed at construction. Both the subscription made on Load and its removal in Dispose go
		/// through this reference.
		/// </summary>
		private readonly Driver m_driver;
		private System.Windows.Forms.TextBox textNumZones;
		private System.Windows.Forms.TextBox debugTextBox;
		private System.Windows.Forms.Button buttonDigit;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label DecodedText;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button SetZones;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button buttontest2;
		private System.Windows.Forms.TextBox TestText;

		public PropertiesControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_driver = driver;
		}
		 
		/// <summary>
		/// Every command from this control is passed to the driver's DataToDriver.
		/// </summary>
		private void Send(String data) 
		{
			m_driver.DataToDriver(data);
		}


		


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Removes the handler added in PropertiesControl_Load. Without this, the driver
				// would keep a reference to the disposed control and keep calling it.
				m_driver.OnEvent -= new EventHandlerEvent(OnEvent);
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PropertiesControl));
			this.textNumZones = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SetZones = new System.Windows.Forms.Button();
			this.debugTextBox = new System.Windows.Forms.TextBox();
			this.buttonDigit = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.DecodedText = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.TestText = new System.Windows.Forms.TextBox();
			this.buttontest2 = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// textNumZones
			// 
			this.textNumZones.Location = new System.Drawing.Point(254, 31);
			this.textNumZones.Name = "textNumZones";
			this.textNumZones.Size = new System.Drawing.Size(40, 20);
			this.textNumZones.TabIndex = 1;
			this.textNumZones.Text = "0";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(28, 33);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(189, 23);
			this.label1.TabIndex = 2;
			this.label1.Text = "Number of Monitored Zones";
			// 
			// SetZones
			// 
			this.SetZones.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.SetZones.Location = new System.Drawing.Point(303, 19);
			this.SetZones.Name = "SetZones";
			this.SetZones.Size = new System.Drawing.Size(128, 32);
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
			// buttonDigit
			// 
			this.buttonDigit.BackColor = System.Drawing.Color.Transparent;
			this.buttonDigit.CausesValidation = false;
			this.buttonDigit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonDigit.ForeColor = System.Drawing.SystemColors.Window;
			this.buttonDigit.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.buttonDigit.ImageIndex = 4;
			this.buttonDigit.ImageList = this.imageList1;
			this.buttonDigit.Location = new System.Drawing.Point(388, 169);
			this.buttonDigit.Name = "buttonDigit";
			this.buttonDigit.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonDigit.Size = new System.Drawing.Size(24, 24);
			this.buttonDigit.TabIndex = 10;
			this.buttonDigit.TabStop = false;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// DecodedText
			// 
			this.DecodedText.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.DecodedText.Location = new System.Drawing.Point(20, 203);
			this.DecodedText.Name = "DecodedText";
			this.DecodedText.Size = new System.Drawing.Size(423, 27);
			this.DecodedText.TabIndex = 11;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.debugTextBox);
			this.groupBox1.Location = new System.Drawing.Point(10, 142);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(450, 101);
			this.groupBox1.TabIndex = 29;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " Last Message Received ";
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(10, 113);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.checkBox1.Size = new System.Drawing.Size(176, 24);
			this.checkBox1.TabIndex = 0;
			this.checkBox1.Text = "Message Debug";
			this.checkBox1.Click += new System.EventHandler(this.checkBox1_Clicked);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.SetZones);
			this.groupBox3.Location = new System.Drawing.Point(10, 7);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(450, 104);
			this.groupBox3.TabIndex = 31;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = " Settings ";
			// 
			// TestText
			// 
			this.TestText.Location = new System.Drawing.Point(28, 479);
			this.TestText.Name = "TestText";
			this.TestText.Size = new System.Drawing.Size(267, 20);
			this.TestText.TabIndex = 8;
			this.TestText.Text = "KD1";
			// 
			// buttontest2
			// 
			this.buttontest2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttontest2.Location = new System.Drawing.Point(311, 471);
			this.buttontest2.Name = "buttontest2";
			this.buttontest2.Size = new System.Drawing.Size(128, 32);
			this.buttontest2.TabIndex = 7;
			this.buttontest2.Text = "Send";
			this.buttontest2.Click += new System.EventHandler(this.button1_Click_1);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.textBox1);
			this.groupBox2.Location = new System.Drawing.Point(13, 256);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(443, 201);
			this.groupBox2.TabIndex = 33;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = " Panel Setup Instructions ";
			// 
			// textBox1
			// 
			this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox1.Location = new System.Drawing.Point(16, 21);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBox1.Size = new System.Drawing.Size(409, 163);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = @"ADT/Honeywell Vista-ICM Setup:

This driver requires the Vista-ICM (Internet Connection Module)from In2 Networks and will work with any ADT or Honeywell Vista panel that supports the Vista-ICM module.

To set up Panel Ethernet Communications:

--  With the power off, follow the provided instructions to install and setup the ADT node to the security system.  Once the node is installed, open your internet browser and navigate to //myhome.  Configure the node to be a security system node and update the node as necessary through //myhome/setup.  Load the control page and click on the security tab and write down the IP address of the node as well as the ICM node address.  

A Firmware upgrade of the node may be required to enable Automation functionality.  The node must have at least 2.2.1 with 2.3.1b style and devices which is shown in the diagnostics tab of the home page of the node

Make sure you write down the IP address that the node has been assigned.  To connect the security panel, go to the connections tab of Composer and click on the network tab.  Highlight the security system and press Identify.  Enter the IP address of the node in the provided box.

--  WARNING!!!!!!!!!!!  If an alarm is caused by a zone opening, you must disarm the system TWICE in order to get the zones out of the alarm state!  

There is a 30 second delay from when a zone is closed to when it is reported to the system, so program accordingly.

All arming status changes are sent at the BEGINNING of the exit/entry delay so program accordingly.

This protocol will only report the status of the first 32 zones.

When setting up the node, the Report Zone activity after disarm must be checked for Zone Status to update while the system is disarmed.

Only one UNICN ADT node may be on the network at one time and it must have the ECP port of honeywell_vista

The device number you assign the node must be enabled as a keypad on the security panel - Example if the node is assigned the address of 23, you must enable address 23 on panel

The keypad in the Navigators and Composer will behave exactly as a keypad would and will show the same info as a keypad,  To arm the system you must press your security code and then the number corresponding to the arming mode you want to enter or press the corresponding button on the right side of the keypad.  To disarm the system you must press your security code followed by the disarm button or the number 1.  Keypresses are immediately sent to the keypad.";
			// 
			// PropertiesControl
			// 
			this.AllowDrop = true;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.DecodedText);
			this.Controls.Add(this.buttonDigit);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textNumZones);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.TestText);
			this.Controls.Add(this.buttontest2);
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(498, 579);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Returns the text as is, so the decoded label shows the raw message.
		/// </summary>
		private String Interpret(String val) {
			return val;
		}


		private void OnEvent(Event e,String val) 
		{
			// Driver events may arrive off the UI thread. BeginInvoke queues the same call on this
			// control's thread and returns without waiting.
			if (this.InvokeRequired) 
			{
				this.BeginInvoke(new EventHandlerEvent(OnEvent),e,val);
				return;
			} 
			
			switch (e) 
			{
					
				// Only "0" acts here. It clears both displays and the driver's cached text fields,
				// and resets the indicator to image 4.
				case Event.SerialDebug:
					if(val == "0")
					{
						debugTextBox.Text="";
						DecodedText.Text="";
						m_driver.m_decodedtext="";

						m_driver.m_propDebugText="";
						buttonDigit.ImageIndex=4;
					}
					break;

					
				case Event.NumZones:
					textNumZones.Text=val;
					break;

				// Any text except "OK" is shown and ticks the debug checkbox. The indicator flips
				// on every message, including "OK": index 1 becomes 0, and any other index (such
				// as 4) becomes 1.
				case Event.DebugText:
					if(val!="OK")
					{
						checkBox1.Checked=true;
						debugTextBox.Text=val;
						DecodedText.Text = Interpret(val);
						m_driver.m_decodedtext=DecodedText.Text;
					}
					if(buttonDigit.ImageIndex==1)
					{
						buttonDigit.ImageIndex=0;
					}
					else
					{
						buttonDigit.ImageIndex=1;
					}
					break;

				// An error shows image 3, the raw error text, and a fixed label.
				case Event.RecvError:
					buttonDigit.ImageIndex=3;
					debugTextBox.Text = val;
					DecodedText.Text = "RS232 Error";
					break;
			}
		}

		/// <summary>
		/// Non-numeric or empty text makes Convert.ToDecimal throw, which shows an error. Values
		/// outside 0 to 32 inclusive show an error and clear the box. Only text that passes both
		/// checks is sent.
		/// </summary>
		private void buttonSetNumberMonitoredZones_Click(object sender, System.EventArgs e)
		{
			Boolean isValid = true;
			decimal temp=0;

			try
			{
				temp = Convert.ToDecimal(textNumZones.Text);
			}
			catch
			{
				MessageBox.Show("Number of Monitored Zones should be a number"
						,"Number of Monitored Zones Error"
						,MessageBoxButtons.OK
						,MessageBoxIcon.Error);
				isValid = false; 
			}

			if(isValid)
			{
				if(temp < 0 || temp > Driver.s_ZoneCountMax)
				{
					String mesg = "Number of Monitored Zones should be between 0-";
					mesg += Driver.s_ZoneCountMax.ToString();

					MessageBox.Show(mesg
						,"Number of Monitored Zones Error"
						,MessageBoxButtons.OK
						,MessageBoxIcon.Error);
					textNumZones.Text="";
					isValid = false; 
				}				
			}

			if(isValid)
			{
				DriverCommand command = new DriverCommand(0, "SETNUMZONES", "", false);
				// The box text is sent exactly as typed, not the parsed number.
				command.AddStaticParameter("NUMZONES", "INTEGER", textNumZones.Text);
				this.Send(command.Data);
			}

		}

		/// <summary>
		/// Subscribing first means replies raised through OnEvent reach this control. The fields
		/// below show cached driver values until newer events overwrite them.
		/// </summary>
		private void PropertiesControl_Load(object sender, System.EventArgs e)
		{
			m_driver.OnEvent += new EventHandlerEvent(OnEvent);
			m_driver.GetProperties();

			textNumZones.Text=m_driver.NumZones.ToString();

			debugTextBox.Text=m_driver.DebugText;
			DecodedText.Text=m_driver.m_decodedtext;

			if(m_driver.DebugOn)
				{
					checkBox1.Checked=true;
				}
			else
				{
					checkBox1.Checked=false;
				}

		}

		/// <summary>
		/// Click fires after Checked has toggled, so the new state is sent: ticked sends 1,
		/// unticked sends 0.
		/// </summary>
		private void checkBox1_Clicked(object sender, System.EventArgs e)
		{
			DriverCommand command = new DriverCommand(0, "DebugToggle", "", false);
			if (checkBox1.Checked)
			{	
				command.AddStaticParameter("Debug", "INTEGER", "1");
			}
			else
			{
				command.AddStaticParameter("Debug", "INTEGER", "0");
			}
			 this.Send(command.Data);
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			DriverCommand command = new DriverCommand(0, "LocationRead", "", false);
			this.Send(command.Data);

		}

 
		/// <summary>
		/// Sends whatever is in TestText (initially "KD1") as the STRING parameter Text of a TEST2
		/// command.
		/// </summary>
		private void button1_Click_1(object sender, System.EventArgs e)
		{
			DriverCommand command = new DriverCommand(0, "TEST2", "", false);
			command.AddStaticParameter("Text", "STRING", TestText.Text);
			this.Send(command.Data);
		}
	}
}
