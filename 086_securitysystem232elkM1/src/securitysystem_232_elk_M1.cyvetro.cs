/*
 * Connects a security panel reached over an RS-232 serial link to a host driver framework, and
 * gives it a settings and diagnostics panel. Driver reads XML from the driver side in
 * OnDataFromDriver, keeps the zone count, debug flag and last received line, and raises OnEvent
 * for each tag it recognises. PropertiesControl subscribes to OnEvent when it loads, asks the
 * driver for its properties, and updates its text boxes and status image on the UI thread. User
 * actions in the control build DriverCommand messages and send them back out through
 * Driver.DataToDriver.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace securitysystem_232_elk_M1
{
	/// <summary>
	/// Keeps the last reported values so that a newly opened properties control can show them at
	/// once, before fresh replies arrive.
	/// </summary>
	public class Driver : Quasario.Common.Driver.ProtocolBase
	{
		// Properties
		int m_propNumZones;
		/// <summary>
		/// Set only from a serialdebug message, and true only when its text is exactly "1".
		/// </summary>
		bool m_propDebugOn;
		int m_propSelectedPartition = 0;
		/// <summary>
		/// Public so that PropertiesControl can read and clear it; holds the last label text that
		/// Interpret produced.
		/// </summary>
		public string m_decodedtext;
		public event EventHandlerEvent OnEvent;

		/// <summary>
		/// Public so that the control can clear it without using the DebugText setter, which would
		/// strip it again and raise another event.
		/// </summary>
		public string m_propDebugText = "";

		/// <summary>
		/// Registers two connections: the security system role that other components link to, and
		/// the serial port this driver controls. Each id is an enum value from the end of the file,
		/// cast to int.
		/// </summary>
		public Driver()
			: base("100057", "securitysystem_232_elk_M1", "security")
		{
			// controlling us
			this.Connections.Add(new DriverConnection((int)ProxyConnection.SECURITYSYSTEM, "Security System", (int)ConnectionType.SECURITY, false, "SECURITY"));

			// we're controlling this
			this.Connections.Add(new DriverConnection((int)ControlConnection.RS_232, "Serial 232", 1, true, "RS_232"));
		}

		public int SelectedPartition
		{
			get { return m_propSelectedPartition; }
			set
			{
				m_propSelectedPartition = value;
			}
		}

		public bool DebugOn
		{
			get { return m_propDebugOn; }
			set
			{
				m_propDebugOn = value;
			}
		}

		public int NumZones
		{
			get { return m_propNumZones; }
			set
			{
				// Every assignment raises NumZones, even when the value is unchanged, so the
				// control's text box is refreshed on each report.
				m_propNumZones = value;
				if(OnEvent != null)
					OnEvent(Event.NumZones, m_propNumZones.ToString());
			}
		}

		public string DebugText
		{
			get { return m_propDebugText; }
			set
			{
				// The stored text is already stripped, so the getter returns the shortened form
				// rather than the raw line.
				m_propDebugText = StripStuff(value);
				if(OnEvent != null)
					OnEvent(Event.DebugText, m_propDebugText);
			}
		}

		/// <summary>
		/// Trims whitespace, then drops the first two characters and then the last two, each only
		/// while more than two remain. For example, " XXABCDEF12 " trims to "XXABCDEF12", loses
		/// "XX" to give "ABCDEF12", then loses "12" to give "ABCDEF". "OK" has length 2 and passes
		/// through unchanged, which the control's DebugText case relies on.
		/// </summary>
		private string StripStuff(string val)
		{
			string newVal = val.Trim();
			if(newVal.Length > 2)
			{
				newVal = newVal.Substring(2);
			}
			if (newVal.Length > 2)
			{
				newVal = newVal.Substring(0, newVal.Length - 2);
			}
			return newVal;
		}

		/// <summary>
		/// Builds a wizard with a single information page; a new form is created on each call.
		/// </summary>
		protected override Form OnGetWizardForm()
		{
			VirtualDriverWizard wizard = new VirtualDriverWizard("Serial Controlled Security Panel");
			wizard.AddPage(new InfoWizardPage(this, "Information"));
			return wizard;
		}

		/// <summary>
		/// Each tag is searched for anywhere in the document and handled on its own, so one message
		/// can carry several tags, and their events are raised in the order of the checks below.
		/// LoadXml throws on malformed XML and Int32.Parse throws on a non-integer numzones; either
		/// exception leaves this method before later tags are read.
		/// </summary>
		public override void OnDataFromDriver(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			System.Xml.XmlNode node;
			node = doc.SelectSingleNode("//numzones");
			if(node != null)
			{
				NumZones = System.Int32.Parse(node.InnerXml);
			}
			node = doc.SelectSingleNode("//datain");
			if(node != null)
			{
				// Assigning through the property strips the text and raises DebugText.
				DebugText = node.InnerXml;
			}
			node = doc.SelectSingleNode("//recverror");
			if (node != null)
			{
				if(OnEvent != null)
					OnEvent(Event.RecvError, node.InnerXml);
			}
			node = doc.SelectSingleNode("//text");
			if (node != null)
			{
				if(OnEvent != null)
					OnEvent(Event.Display, node.InnerXml);
			}
			node = doc.SelectSingleNode("//serialdebug");
			if (node != null)
			{
				if(OnEvent != null)
				{
					DebugOn = (node.InnerXml == "1");
					OnEvent(Event.SerialDebug, node.InnerXml);
				}
			}
			node = doc.SelectSingleNode("//autosetup");
			if (node != null)
			{
				if(OnEvent != null)
					OnEvent(Event.AutoSetup, node.InnerXml);
			}
		}

		public override Control PropertiesControl
		{
			// Returns a new control on every read; each one subscribes to OnEvent when it loads.
			get { return new PropertiesControl(this); }
		}

		// Server Commands
		public void GetProperties()
		{
			// Replies come back through OnDataFromDriver, which then raises events to any attached
			// control.
			DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
			base.DataToDriver(cmd.Data);
		}


	}


	/// <summary>
	/// Shows the zone count, serial debug state and last received line, and turns button clicks
	/// into driver commands.
	/// </summary>
	public class PropertiesControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;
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
		private Button buttonAutoSetup;

		readonly Driver m_driver;
		public PropertiesControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
		}
		private void Send(string data)
		{
			m_driver.DataToDriver(data);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Removing the handler stops the driver from calling into a disposed control; a
				// new delegate over the same method matches the one added in Load.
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
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesControl));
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
			this.buttonAutoSetup = new System.Windows.Forms.Button();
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
			this.buttonDigit.Location = new System.Drawing.Point(388, 183);
			this.buttonDigit.Name = "buttonDigit";
			this.buttonDigit.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonDigit.Size = new System.Drawing.Size(24, 24);
			this.buttonDigit.TabIndex = 10;
			this.buttonDigit.TabStop = false;
			this.buttonDigit.UseVisualStyleBackColor = false;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			// 
			// DecodedText
			// 
			this.DecodedText.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.DecodedText.Location = new System.Drawing.Point(20, 217);
			this.DecodedText.Name = "DecodedText";
			this.DecodedText.Size = new System.Drawing.Size(423, 27);
			this.DecodedText.TabIndex = 11;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.debugTextBox);
			this.groupBox1.Location = new System.Drawing.Point(10, 156);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(450, 101);
			this.groupBox1.TabIndex = 29;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " Last Serial Command Received ";
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(10, 127);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.checkBox1.Size = new System.Drawing.Size(176, 24);
			this.checkBox1.TabIndex = 0;
			this.checkBox1.Text = "Serial Debug";
			this.checkBox1.Click += new System.EventHandler(this.checkBox1_Clicked);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.buttonAutoSetup);
			this.groupBox3.Controls.Add(this.SetZones);
			this.groupBox3.Location = new System.Drawing.Point(10, 7);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(450, 111);
			this.groupBox3.TabIndex = 31;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = " Settings ";
			// 
			// buttonAutoSetup
			// 
			this.buttonAutoSetup.BackColor = System.Drawing.Color.White;
			this.buttonAutoSetup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAutoSetup.ForeColor = System.Drawing.SystemColors.WindowText;
			this.buttonAutoSetup.Location = new System.Drawing.Point(303, 62);
			this.buttonAutoSetup.Name = "buttonAutoSetup";
			this.buttonAutoSetup.Size = new System.Drawing.Size(128, 32);
			this.buttonAutoSetup.TabIndex = 5;
			this.buttonAutoSetup.Text = "Auto Setup";
			this.buttonAutoSetup.UseVisualStyleBackColor = false;
			this.buttonAutoSetup.Click += new System.EventHandler(this.buttonAutoSetup_Click);
			// 
			// TestText
			// 
			this.TestText.Location = new System.Drawing.Point(28, 493);
			this.TestText.Name = "TestText";
			this.TestText.Size = new System.Drawing.Size(267, 20);
			this.TestText.TabIndex = 8;
			this.TestText.Text = "as";
			this.TestText.Visible = false;
			// 
			// buttontest2
			// 
			this.buttontest2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttontest2.Location = new System.Drawing.Point(311, 485);
			this.buttontest2.Name = "buttontest2";
			this.buttontest2.Size = new System.Drawing.Size(128, 32);
			this.buttontest2.TabIndex = 7;
			this.buttontest2.Text = "Send";
			this.buttontest2.Visible = false;
			this.buttontest2.Click += new System.EventHandler(this.button1_Click_1);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.textBox1);
			this.groupBox2.Location = new System.Drawing.Point(13, 270);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(443, 201);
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
			this.textBox1.Size = new System.Drawing.Size(409, 163);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = resources.GetString("textBox1.Text");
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
			this.Size = new System.Drawing.Size(475, 547);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		/// <summary>
		/// The first two characters pick the message type; a shorter val matches none. An
		/// "AS" report is read as three 8-character columns, one character per area, so it needs at
		/// least 26 characters.
		/// </summary>
		private string Interpret(string val)
		{
			// retstr holds at most the first two characters; a one-character or empty val is kept
			// whole and so matches no code.
			string retstr = "";
			retstr = val.Length < 2 ? val : val.Substring(0,2);
			if(retstr == "AS")
			{
				string retstr2 = retstr + " Arming Status Report ";
				// Each of the eight positions i takes its characters from 2+i, 10+i and 18+i. For
				// example, '1' at 2, '3' at 10 and '6' at 18 give "(A Exit Alarm) " for the first
				// group.
				for(int i = 0; i < 8; i++)
				{
					string ArmStatus = val.Substring(2+i,1);
					string ArmUpState = val.Substring(10+i,1);
					string AlarmState = val.Substring(18+i,1);
					retstr2 += "(";
					if(ArmStatus == "0")
					{
						retstr2 += "D";
					}
					else if(ArmStatus == "1" || ArmStatus == "6")
					{
						retstr2 += "A";
					}
					else
					{
						retstr2 += "H";
					}
					if(ArmUpState == "1")
					{
						retstr2 = retstr2;
					}
					else if(ArmUpState == "3")
					{
						retstr2 += " Exit";
					}
					else
					{
						retstr2 += " Not Ready";
					}
					if(AlarmState == "1")
					{
						retstr2 += " Entrance";
					}
					else if(AlarmState == "6")
					{
						retstr2 += " Alarm";
					}
					else if(AlarmState == "0" || AlarmState == "2")
					{
						retstr2 = retstr2;
					}
					else
					{
						retstr2 += " Trouble";
					}
					retstr2 += ") ";
				}
				return retstr2;
			}
			// Each remaining code maps to a fixed label prefixed with the code itself; anything
			// unmatched returns Unknown Command without the code.
			if(retstr == "IC")
			{
				return retstr + " Incorrect Code";
			}
			if(retstr == "ZB")
			{
				return retstr + " Bypassed Zone State Report";
			}
			if(retstr == "ZS")
			{
				return retstr + " Zone Status Report";
			}
			if(retstr == "ZP")
			{
				return retstr + " Zone Partition Report";
			}
			if(retstr == "CS")
			{
				return retstr + " Control Output Status Report";
			}
			if(retstr == "LD")
			{
				return retstr + " System Log Data Update";
			}
			if(retstr == "ZC")
			{
				return retstr + " Zone Change Update";
			}
			if(retstr == "CC")
			{
				return retstr + " Output Change Update";
			}
			if(retstr == "TC")
			{
				return retstr + " Tasks Change Update";
			}
			if(retstr == "PC")
			{
				return retstr + " PLC Change Update";
			}
			if(retstr == "KC")
			{
				return retstr + " Keypad KeyChange Update";
			}
			if(retstr == "PS")
			{
				return retstr + " PLC Status";
			}
			if(retstr == "SD")
			{
				return retstr + " ASCII Text Description";
			}
			if(retstr == "ST")
			{
				return retstr + " Temperature Reply";
			}
			if(retstr == "CR")
			{
				return retstr + " Custom Value Reply";
			}
			if(retstr == "UA")
			{
				return retstr + " Valid User Code Areas Reply";
			}
			if(retstr == "KA")
			{
				return retstr + " Keypad Areas Reply";
			}
			if(retstr == "KF")
			{
				return retstr + " Keypad Function Key Press Reply";
			}
			if(retstr == "TR")
			{
				return retstr + " Thermostat Data";
			}
			if(retstr == "ZD")
			{
				return retstr + " Zone Definition Reply";
			}
			if(retstr == "AR")
			{
				return retstr + " Alarm Reporting";
			}
			if(retstr == "AT")
			{
				return retstr + " Alarm Reporting Test";
			}
			if(retstr == "XK")
			{
				return retstr + " Ethernet Module Test";
			}
			if(retstr == "ZV")
			{
				return retstr + " Zone Analog Voltage Data";
			}
			if(retstr == "RR")
			{
				return retstr + " Real Time Clock Data";
			}
			return "Unknown Command";

		}

		// Events
		private void OnEvent(Event e, string val)
		{
			// Driver events can arrive off the UI thread. BeginInvoke queues this same method with
			// the same arguments on the control's thread and returns without waiting, so the
			// switch only runs on the UI thread.
			if (this.InvokeRequired)
			{
				EventHandlerEvent pt = new EventHandlerEvent(this.OnEvent);
				object[] par = new object[2];
				par[0] = e;
				par[1] = val;
				this.BeginInvoke(pt, par);
				return;
			}
			// Display and AutoSetup events have no case here and are ignored by this control.
			switch(e)
			{
				case Event.SerialDebug:
				{
					// Turning debug off clears the shown text and the driver's cached copies by
					// writing its public fields, so a reopened control starts blank; image 4 is
					// shown.
					if(val == "0")
					{
						debugTextBox.Text = "";
						DecodedText.Text = "";
						m_driver.m_decodedtext = "";
						m_driver.m_propDebugText = "";
						buttonDigit.ImageIndex = 4;
					}
					break;
				}
				case Event.NumZones:
				{
					textNumZones.Text = val;
					break;
				}
				case Event.DebugText:
				{
					// An OK line still flips the image below but leaves the text and decoded label
					// unchanged.
					if(val != "OK")
					{
						// Setting Checked in code does not raise Click, so no DebugToggle command
						// is sent from here.
						checkBox1.Checked = true;
						debugTextBox.Text = val;
						DecodedText.Text = Interpret(val);
						m_driver.m_decodedtext = DecodedText.Text;
					}
					// The image alternates between 0 and 1 on each received line, so a changing
					// image shows that traffic is arriving.
					if(buttonDigit.ImageIndex == 1)
					{
						buttonDigit.ImageIndex = 0;
					}
					else
					{
						buttonDigit.ImageIndex = 1;
					}
					break;
				}
				case Event.RecvError:
				{
					// Image 3 marks a receive error until a later DebugText or debug-off event
					// replaces it.
					buttonDigit.ImageIndex = 3;
					debugTextBox.Text = val;
					DecodedText.Text = "RS232 Error";
					break;
				}

			}
		}

		/// <summary>
		/// Acts only after the user confirms. The value must parse as a decimal and lie between 0
		/// and 208 inclusive.
		/// </summary>
		private void buttonSetNumberMonitoredZones_Click(object sender, System.EventArgs e)
		{
			DialogResult result = System.Windows.Forms.MessageBox.Show(this,
				"This will remove any existing Zone definitions, and any existing connections to them.\n\nAre you certain that you want to do this?",
				"Set Zones", MessageBoxButtons.YesNo, MessageBoxIcon.Question);  

			if(result == DialogResult.Yes)
			{
				bool bValid = true;

				// sanity check to make sure it's a number before we send this
				decimal numberMonitored = 0;

				try
				{
					numberMonitored = System.Convert.ToDecimal(textNumZones.Text);
				}
				catch
				{
					System.Windows.Forms.MessageBox.Show("Number of Monitored Zones should be a number", "Number of Monitored Zones Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					bValid = false;
				}
		

				// if the value is not a number go no further
				if(bValid)
				{
					if(numberMonitored < 0 || numberMonitored > 208)
					{
						System.Windows.Forms.MessageBox.Show("Number of Monitored Zones should be between 0-208", "Number of Monitored Zones Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						textNumZones.Text = "";
						bValid = false;
					}
				}

				if(bValid)
				{
					DriverCommand setNumMonitoredZones = new DriverCommand(0, "SETNUMZONES", "", false); // name, type, value
					// The parameter carries the text box contents as typed, not the parsed
					// decimal.
					setNumMonitoredZones.AddStaticParameter("NUMZONES", "INTEGER", textNumZones.Text);
					Send(setNumMonitoredZones.Data);
				}
			}
		}

		private void PropertiesControl_Load(object sender, System.EventArgs e)
		{
			// Subscribing before GetProperties lets the replies to that request reach this
			// control; the lines after it show cached values until those replies arrive.
			m_driver.OnEvent += new EventHandlerEvent(OnEvent);
			m_driver.GetProperties();
			textNumZones.Text = m_driver.NumZones.ToString();
			debugTextBox.Text = m_driver.DebugText;
			DecodedText.Text = m_driver.m_decodedtext;

			if(m_driver.DebugOn)
			{
				checkBox1.Checked = true;
			}
			else
			{
				checkBox1.Checked = false;
			}
		}
		/// <summary>
		/// Click fires after the box has toggled, so Checked already holds the new state, which is
		/// sent as Debug 1 or 0.
		/// </summary>
		private void checkBox1_Clicked(object sender, System.EventArgs e)
		{
			DriverCommand SerialDebugToggle = new DriverCommand(0, "DebugToggle", "", false); // name, type, value
			if(checkBox1.Checked)
			{
				SerialDebugToggle.AddStaticParameter("Debug", "INTEGER", "1");

			}
			else
			{
				SerialDebugToggle.AddStaticParameter("Debug", "INTEGER", "0");
			}
			Send(SerialDebugToggle.Data);
		}



		private void button1_Click(object sender, System.EventArgs e)
		{
			DriverCommand sendloctest = new DriverCommand(0, "LocationRead", "", false); // name, type, value
			Send(sendloctest.Data);
		}

		/// <summary>
		/// Wired to the hidden Send button; passes the hidden test box's text as a STRING
		/// parameter.
		/// </summary>
		private void button1_Click_1(object sender, System.EventArgs e)
		{
			DriverCommand test = new DriverCommand(0, "TEST2", "", false); // name, type, value
			test.AddStaticParameter("Text", "STRING", TestText.Text);
			Send(test.Data);
		}

		private void buttonAutoSetup_Click(object sender, EventArgs e)
		{
			DialogResult result = System.Windows.Forms.MessageBox.Show(this,
				"Auto Setup will ONLY work if the panel is connected and RS232 communications are functioning.\n\nAuto Setup will also remove any existing Zone definitions, and any existing connections to them.\n\nAre you certain that you want to do this?",
				"Auto Setup", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (result == DialogResult.Yes)
			{
				// Sent only after confirmation; any outcome comes back as driver events, not as a
				// return value.
				DriverCommand test = new DriverCommand(0, "AUTO_SETUP", "", false); // name, type, value
				Send(test.Data);
			}
		}
	} // class


	/// <summary>
	/// The value is the connection id passed to DriverConnection in the Driver constructor.
	/// </summary>
	enum ControlConnection
	{

		RS_232 = 1		//ELK Serial


	};



	/// <summary>
	/// Numbered from 1, so DebugText is 2 and AutoSetup is 6; this file only uses them as enum
	/// members.
	/// </summary>
	public enum Event
	{
		NumZones = 1,
		DebugText,
		RecvError,
		SerialDebug,
		Display,
		AutoSetup

	};

	// events we fire
	public delegate void EventHandlerEvent(Event e, string val);

	/// <summary>
	/// Cast to int as the id of the security system connection.
	/// </summary>
	enum ProxyConnection
	{
		SECURITYSYSTEM = 5001,

	}
	enum Capability
	{
		has_button_list,
		has_display_type
	};



} // namespace
