/*
 * Builds the driver's properties page, a WinForms control that shows the panel setup instructions,
 * the monitored-zone count, a permanent user number for BP panels, and the last serial message the
 * driver reported, decoded into readable text. The constructor reads the driver's bp_panel and
 * zones capabilities. The Load handler then subscribes to the driver's OnEvent, pulls the current
 * values and picks the BP or FBP form of the instruction text. Driver events are moved onto the UI
 * thread, where they update the text boxes, the decoded label and a cycling status icon. Button
 * and checkbox handlers check their input and send DriverCommand data back through Send, and
 * Dispose removes the subscription made in Load.
 */
using System.ComponentModel;
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using Quasario.Common.Driver;
using Quasario.Common;

namespace securitysystem_232_ademco_vista250
{
	/// <summary>
	/// Properties page of the security system driver.
	/// </summary>
	public class PropertiesControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Designer container that owns the image list; it is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textNumZones;
		private System.Windows.Forms.TextBox debugTextBox;
		
		/// <summary>
		/// Driver this page reads from and sends commands to; OnEvent is subscribed to it in Load
		/// and removed from it in Dispose.
		/// </summary>
		private readonly Driver m_driver;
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
		private System.Windows.Forms.Label UserLabel;
		private System.Windows.Forms.TextBox UserNumber;
		private System.Windows.Forms.Button UserNumberBtn;
		/// <summary>
		/// Set from the bp_panel capability; in Load it chooses between the BP instructions with
		/// the user-number controls shown and the FBP instructions with them hidden.
		/// </summary>
		private bool BPpanel = false;
		/// <summary>
		/// Inclusive upper bound for the monitored-zone count the Set button accepts, taken from
		/// the zones capability; it stays 0 when the capability is absent or not an integer, so
		/// then only 0 passes.
		/// </summary>
		private int zones = 0;
		/// <summary>
		/// Only reads capabilities here; the event subscription waits for Load, so events raised
		/// before the control loads do not reach this page.
		/// </summary>
		public PropertiesControl(Driver driver)
		{

			InitializeComponent();

			m_driver = driver;

			if (driver.HasCapability("bp_panel"))
			{
				string p = m_driver.GetCapability("bp_panel");
				// A null or empty value leaves BPpanel false.
				if ((p != null)&&(p != ""))
				{
					// bool.Parse accepts only true or false in any letter case; any other
					// non-empty value throws out of the constructor, unlike the zones parse below,
					// which is caught.
					BPpanel = bool.Parse(p);
				}	
			}

			if (driver.HasCapability("zones"))
			{
				try 
				{
					// A non-numeric or overflowing value falls into the catch and leaves the limit
					// at 0.
					zones = int.Parse(m_driver.GetCapability("zones"));
				}
				catch 
				{
					zones = 0;
				}
			}
			
		}

		/// <summary>
		/// Every command built on this page reaches the driver through here as the DriverCommand's
		/// Data string.
		/// </summary>
		void Send(string data)
		{
			m_driver.DataToDriver(data);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removes the handler added in Load; a new delegate over the same target and
				// method compares equal, so this detaches the earlier one.
				m_driver.OnEvent -= new EventHandlerEvent(OnEvent);
				if (components != null)
					components.Dispose();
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
			this.UserNumberBtn = new System.Windows.Forms.Button();
			this.UserNumber = new System.Windows.Forms.TextBox();
			this.UserLabel = new System.Windows.Forms.Label();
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
			this.groupBox1.Text = " Last Serial Command Received ";
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(10, 113);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.checkBox1.Size = new System.Drawing.Size(176, 24);
			this.checkBox1.TabIndex = 0;
			this.checkBox1.Text = "Serial Debug";
			this.checkBox1.Click += new System.EventHandler(this.checkBox1_Clicked);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.UserNumberBtn);
			this.groupBox3.Controls.Add(this.UserNumber);
			this.groupBox3.Controls.Add(this.UserLabel);
			this.groupBox3.Controls.Add(this.SetZones);
			this.groupBox3.Location = new System.Drawing.Point(10, 7);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(450, 104);
			this.groupBox3.TabIndex = 31;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = " Settings ";
			// 
			// UserNumberBtn
			// 
			this.UserNumberBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.UserNumberBtn.Location = new System.Drawing.Point(304, 60);
			this.UserNumberBtn.Name = "UserNumberBtn";
			this.UserNumberBtn.Size = new System.Drawing.Size(128, 32);
			this.UserNumberBtn.TabIndex = 7;
			this.UserNumberBtn.Text = "Set";
			this.UserNumberBtn.Click += new System.EventHandler(this.buttonSetUser);
			// 
			// UserNumber
			// 
			this.UserNumber.Location = new System.Drawing.Point(245, 65);
			this.UserNumber.Name = "UserNumber";
			this.UserNumber.Size = new System.Drawing.Size(40, 20);
			this.UserNumber.TabIndex = 6;
			this.UserNumber.Text = "0";
			// 
			// UserLabel
			// 
			this.UserLabel.Location = new System.Drawing.Point(20, 65);
			this.UserLabel.Name = "UserLabel";
			this.UserLabel.Size = new System.Drawing.Size(148, 17);
			this.UserLabel.TabIndex = 5;
			this.UserLabel.Text = "Permanent User Number";
			// 
			// TestText
			// 
			this.TestText.Location = new System.Drawing.Point(28, 479);
			this.TestText.Name = "TestText";
			this.TestText.Size = new System.Drawing.Size(267, 20);
			this.TestText.TabIndex = 8;
			this.TestText.Text = "KD1";
			this.TestText.Visible = false;
			// 
			// buttontest2
			// 
			this.buttontest2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttontest2.Location = new System.Drawing.Point(311, 471);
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
			this.textBox1.Text = "\r\n\r\nTo set up Panel RS-232 Communications:\r\n\r\n--  With the power off, follow the provided instructions to install the Ademco RS232 Serial Interface in the panel.\r\n\r\n--  A Firmware upgrade of the panel may be required to enable Automation functionality.\r\n\r\n--  Following the Serial Module Addendum to the Installation and Setup Guide, enable the Serial Interface and all event reporting.\r\n\r\n--  Note: The specific steps to enable serial interface and serial event reporting are listed below, but are not guaranteed to work for all panels.  Consult your Ademco Vista programming and serial references for details.\r\n\r\n--  Use the 25-pin cable, attached to the serial module, with the DB-25 <--> DB-9 adapter.  The null-modem and F-F DB-25 adapters should not be necessary.  Use a straight-through DB-9 Serial Cable to connect with the Media Controller.\r\n\r\n--  Test Serial interface with Hyperterminal or other serial program\r\n(1200 baud, 8 bits, no parity, 1 stop bit)\r\n\r\n--  Typing '08as0064' (Enter)should return something like:\r\n10ASNDDDDDDD0081\r\n08OK009E\r\n--  Connect panel RS232 port to Media Controller\r\n--  Use the 'Connections' page to connect the Security System to the Media Controller\r\n-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-\r\nSerial Configuration steps\r\n-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-\r\nTo enter programming mode, enter the installer code followed by  8000\r\nSet the following fields to these values\r\n\r\n*05 1\r\n\r\n*14 1\r\n\r\n*94 *70 1 1 1 1 1 \r\n\r\n*71 0\r\n\r\n*73 0\r\n\r\n *94  *94  (this should put you on the third page) *19 1\r\n\r\nThen, while still in programming mode, follow these instructions:\r\n\r\n#93\r\nZone Prog.? \r\n0\r\nExpert Mode?\r\n0 \r\n\r\nREPORT CODE PROG\r\n1\r\nALARM,ID DIGIT\r\n0\r\nRSTR,SUPV CODE\r\n0\r\nSYSTEM GROUP #1?\r\n1 \r\n\r\nCLOSE\r\n11**\r\nOPEN\r\n11**\r\n\r\nLOW BATTERY\r\n** \r\n\r\nLOW BATTERY RSTR\r\n** \r\n\r\nAC LOSS\r\n** \r\n\r\nAC RESTORE\r\n** \r\n\r\nPERIODIC TEST\r\n** \r\n\r\nPOWER\r\n** \r\n\r\nCANCEL\r\n** \r\n\r\nPROGRAM TAMPER \r\n\r\n** \r\n\r\nQUIT REPORT MENU\r\n0\r\nSYSTEM GROUP #2?\r\n1\r\nSTAY\r\n11*##\r\n\r\nSYSTEM GROUP #2?\r\n0\r\nSYSTEM GROUP #3?\r\n0\r\nSYSTEM GROUP #4?\r\n0\r\nQUIT REPORT MENU\r\n1\r\nQuit Menu Mode? \r\n1\r\nProgram Mode \r\n\r\n#99 \r\n\r\nRepeat #99 until the 'System Reset' or 'Ready to Arm' message is seen. \r\n\r\nWARNING!!!!!!!!!!!  If an alarm is caused by a zone opening, you must disarm the system TWICE in order to get the zones out of the alarm state!";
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
		/// Turns one raw serial message into a readable line for DecodedText. The first two
		/// characters pick the message type. Most types return a fixed label, AS lists the eight
		/// characters after the type, and NQ or nq decodes hex fields and names the event from the
		/// 256-entry table. Unrecognised prefixes give "Unknown Command".
		/// </summary>
		private string Interpret(string val)
		{
			// Event names indexed by the NQ message's two-digit hex event number, so every value
			// from 00 to FF has an entry; empty entries print as nothing after the separator. The
			// table is rebuilt on each call.
			string[] ACSevent = new string[256];
			ACSevent[0] = "";
			ACSevent[1] = "Fire Alarm";
			ACSevent[2] = "Fire Alarm Restore";
			ACSevent[3] = "Trouble";
			ACSevent[4] = "Trouble Restore";
			ACSevent[5] = "Bypass";
			ACSevent[6] = "Bypass Restore";
			ACSevent[7] = "Close (Arm)";
			ACSevent[8] = "Open (Disarm)";
			ACSevent[9] = "";
			ACSevent[10] = "";
			ACSevent[11] = "";
			ACSevent[12] = "";
			ACSevent[13] = "Man.Trigger Test Report";
			ACSevent[14] = "Send A Power-up Report";
			ACSevent[15] = "Exit Error By User";
			ACSevent[16] = "";
			ACSevent[17] = "Duress";
			ACSevent[18] = "Duress Restore";
			ACSevent[19] = "Telco Line 1 Trouble";
			ACSevent[20] = "Telco Line 1 Trb Rest";
			ACSevent[21] = "Bell 1 Disable (Bypass)";
			ACSevent[22] = "Bell 1 Bypass Rest";
			ACSevent[23] = "Remote Close (Arm)";
			ACSevent[24] = "Remote Open (Disarm)";
			ACSevent[25] = "Pager Failed";
			ACSevent[26] = "Pager Restore";
			ACSevent[27] = "Ac Loss Dialer Report";
			ACSevent[28] = "Ac Restore";
			ACSevent[29] = "Periodic Test Report";
			ACSevent[30] = "Except Skd Chg";
			ACSevent[31] = "Exit Error By Zone";
			ACSevent[32] = "";
			ACSevent[33] = "Silent";
			ACSevent[34] = "Silent Restore";
			ACSevent[35] = "Telco Line 2 Trouble";
			ACSevent[36] = "Telco Line 2 Trb Rest";
			ACSevent[37] = "Bell 2 Disable (Bypass)";
			ACSevent[38] = "Bell 2 Bypass Rest";
			ACSevent[39] = "Quick Arm (Close)";
			ACSevent[40] = "";
			ACSevent[41] = "Low Batt";
			ACSevent[42] = "Low Batt Restore";
			ACSevent[43] = "Access Denial(General)";
			ACSevent[44] = "Ac Loss At Acs Module";
			ACSevent[45] = "Walk Test";
			ACSevent[46] = "Access Skd Chg";
			ACSevent[47] = "Fire Walk Test";
			ACSevent[48] = "";
			ACSevent[49] = "Audible";
			ACSevent[50] = "Audible Restore";
			ACSevent[51] = "Earth Ground Trouble";
			ACSevent[52] = "Earth Ground Trb Rest";
			ACSevent[53] = "Aux Rly Disable (Bypass)";
			ACSevent[54] = "Aux Rly Bypass Rest";
			ACSevent[55] = "Keyswitch Close (Arm)";
			ACSevent[56] = "Keyswitch Open (Disarm)";
			ACSevent[57] = "";
			ACSevent[58] = "";
			ACSevent[59] = "Door Prop Open";
			ACSevent[60] = "Low Battery At Acs Module";
			ACSevent[61] = "Walk Test Exit";
			ACSevent[62] = "Send A Power-up Report";
			ACSevent[63] = "Fire Walk Test Exit";
			ACSevent[64] = "";
			ACSevent[65] = "Perimeter";
			ACSevent[66] = "Perimeter";
			ACSevent[67] = "Zone/Sensor Supv Al";
			ACSevent[68] = "Zone/Sensor Supv Al Rest";
			ACSevent[69] = "Dialer Disable (Bypass)";
			ACSevent[70] = "Dialer Bypass Rest";
			ACSevent[71] = "Partial Arm (Close)";
			ACSevent[72] = "Callback Requ.";
			ACSevent[73] = "";
			ACSevent[74] = "";
			ACSevent[75] = "Door Prop Open Restore";
			ACSevent[76] = "Access Point Bypass";
			ACSevent[77] = "Event Log 50% Full";
			ACSevent[78] = "Program Changed";
			ACSevent[79] = "";
			ACSevent[80] = "";
			ACSevent[81] = "Interior";
			ACSevent[82] = "Interior";
			ACSevent[83] = "Exp. Module Tamper";
			ACSevent[84] = "Exp. Module Tamper Restore";
			ACSevent[85] = "Vent Zone (Bypass)";
			ACSevent[86] = "Vent Zone Bypass Rest";
			ACSevent[87] = "Acm Fail";
			ACSevent[88] = "Acm Fail Restore";
			ACSevent[89] = "Battery Test Fail";
			ACSevent[90] = "Battery Test Restore";
			ACSevent[91] = "Access Granted";
			ACSevent[92] = "Reset At Module";
			ACSevent[93] = "Event Log 90% Full";
			ACSevent[94] = "Auto-arm Fail";
			ACSevent[95] = "Send A Cancel Trigger";
			ACSevent[96] = "";
			ACSevent[97] = "24 Hour Zone";
			ACSevent[98] = "Hour";
			ACSevent[99] = "Rf Sensor Super";
			ACSevent[100] = "Rf Sensor Super Restore";
			ACSevent[101] = "Acs Test Entry";
			ACSevent[102] = "Acs Test Exit";
			ACSevent[103] = "Auto Close (Arm)";
			ACSevent[104] = "Auto Open (Disarm)";
			ACSevent[105] = "Expander Module Fail";
			ACSevent[106] = "Expander Module Fail";
			ACSevent[107] = "Egress Denied(General)";
			ACSevent[108] = "Access Point Relay Supervision Fail";
			ACSevent[109] = "Event Log Overwrite";
			ACSevent[110] = "Off Normal Report";
			ACSevent[111] = "Listen-in To Follow";
			ACSevent[112] = "";
			ACSevent[113] = "Day/Nite";
			ACSevent[114] = "Day/Nite";
			ACSevent[115] = "Rpm Sensor Super";
			ACSevent[116] = "Rpm Sensor Super Restore";
			ACSevent[117] = "";
			ACSevent[118] = "Engineer Reset";
			ACSevent[119] = "Log Dialer Shutdown Rest";
			ACSevent[120] = "Log Dialer Shutdown";
			ACSevent[121] = "System Shutdown";
			ACSevent[122] = "System Shutdown Restore";
			ACSevent[123] = "Door Forced Open";
			ACSevent[124] = "Self Test Fail At Module";
			ACSevent[125] = "Event Log Reset";
			ACSevent[126] = "Point Tested Ok";
			ACSevent[127] = "End Drill -not Sent";
			ACSevent[128] = "";
			ACSevent[129] = "Ee";
			ACSevent[130] = "Ee";
			ACSevent[131] = "Ecp Relay Trouble";
			ACSevent[132] = "Ecp Relay Trouble Restore";
			ACSevent[133] = "Ucs Fail";
			ACSevent[134] = "Ucs Fail Restore";
			ACSevent[135] = "Log System Shutdown Rest";
			ACSevent[136] = "Log System Shutdown";
			ACSevent[137] = "Rf Low Batt";
			ACSevent[138] = "Rf Low Bat Restore";
			ACSevent[139] = "Door Forced Open Restore";
			ACSevent[140] = "Access Point Dsm Shunt";
			ACSevent[141] = "Time Clock Reset";
			ACSevent[142] = "Point Not Tested";
			ACSevent[143] = "";
			ACSevent[144] = "";
			ACSevent[145] = "Poll Loop Short";
			ACSevent[146] = "Poll Loop Short Restore";
			ACSevent[147] = "Polling Loop Short";
			ACSevent[148] = "Polling Loop Short Restore";
			ACSevent[149] = "Acs Relay/Trigger Disable";
			ACSevent[150] = "Acs Relay/Trigger Enable";
			ACSevent[151] = "Acs Reader Disable";
			ACSevent[152] = "Acs Reader Enable";
			ACSevent[153] = "Acs Zone Alarm";
			ACSevent[154] = "Acs Zone Alarm Restore";
			ACSevent[155] = "Egress Granted";
			ACSevent[156] = "Access Point Dsm Unshunt";
			ACSevent[157] = "Time Clock Wrong";
			ACSevent[158] = "Recent Close By User";
			ACSevent[159] = "";
			ACSevent[160] = "";
			ACSevent[161] = "Exp Mod Fail";
			ACSevent[162] = "Exp Mod Fail";
			ACSevent[163] = "Expander Module Fail";
			ACSevent[164] = "Expander Module Fail Restore";
			ACSevent[165] = "Acs Zone Shunt";
			ACSevent[166] = "Acs Zone Unshunt";
			ACSevent[167] = "Access Point Rte Trouble";
			ACSevent[168] = "Access Point Rte Trouble Restore";
			ACSevent[169] = "Access Point Dsm Trouble";
			ACSevent[170] = "Access Point Dsm Trouble Restore";
			ACSevent[171] = "Access Point Rte Shunt";
			ACSevent[172] = "Access Point Rte Unshunt";
			ACSevent[173] = "Log Pgm Mode Entry";
			ACSevent[174] = "Listen-in To Follow";
			ACSevent[175] = "";
			ACSevent[176] = "";
			ACSevent[177] = "Non-burg Alarm";
			ACSevent[178] = "Non-burg Alarm";
			ACSevent[179] = "Sensor Tamper";
			ACSevent[180] = "Sensor Tamper Restore";
			ACSevent[181] = "Cross-zoning Trouble";
			ACSevent[182] = "Cross-zoning Trouble Restore";
			ACSevent[183] = "Arm Stay (Close)";
			ACSevent[184] = "";
			ACSevent[185] = "";
			ACSevent[186] = "";
			ACSevent[187] = "Acs Program Entry";
			ACSevent[188] = "Ac Loss Restored At Acs Module";
			ACSevent[189] = "Pgm Mode Exited";
			ACSevent[190] = "Point Tested Failed";
			ACSevent[191] = "";
			ACSevent[192] = "";
			ACSevent[193] = "Smoke Alarm";
			ACSevent[194] = "Smoke Alarm Rest";
			ACSevent[195] = "Fire Trouble";
			ACSevent[196] = "Fire Trouble Restore";
			ACSevent[197] = "";
			ACSevent[198] = "";
			ACSevent[199] = "Fail To Close (Arm)";
			ACSevent[200] = "Fail To Open (Disarm)";
			ACSevent[201] = "Smoke Detector Hi Sensitivity";
			ACSevent[202] = "Smoke Detector Hi Sensitivity";
			ACSevent[203] = "Acs Program Exit";
			ACSevent[204] = "Low Battery Restored At Acs Module";
			ACSevent[205] = "User Code Added";
			ACSevent[206] = "";
			ACSevent[207] = "";
			ACSevent[208] = "";
			ACSevent[209] = "Water Flow Alarm";
			ACSevent[210] = "Water Flow Alarm Rest";
			ACSevent[211] = "Fail To Communicate";
			ACSevent[212] = "Comm. Restore";
			ACSevent[213] = "";
			ACSevent[214] = "";
			ACSevent[215] = "Late Close (Arm)";
			ACSevent[216] = "Late Open";
			ACSevent[217] = "Smoke Detector Lo Sensitivity";
			ACSevent[218] = "Smoke Detector Lo Sensitivity";
			ACSevent[219] = "Acs Threat Change";
			ACSevent[220] = "Access Point Unbypass";
			ACSevent[221] = "User Code Deleted";
			ACSevent[222] = "";
			ACSevent[223] = "";
			ACSevent[224] = "";
			ACSevent[225] = "Zone/Sensor Supv Al";
			ACSevent[226] = "Zone/Sensor Supv Al";
			ACSevent[227] = "Bell 1 Trouble";
			ACSevent[228] = "Bell 1 Trbrest";
			ACSevent[229] = "";
			ACSevent[230] = "";
			ACSevent[231] = "Early Close (Arm)";
			ACSevent[232] = "Early Open";
			ACSevent[233] = "Intrusion Det. Hi Sensitivity";
			ACSevent[234] = "Intrusion Det. Hi Sensitivity";
			ACSevent[235] = "Duress Access Grant";
			ACSevent[236] = "Access Point Relay Supervision Restored";
			ACSevent[237] = "User Code Changed";
			ACSevent[238] = "";
			ACSevent[239] = "";
			ACSevent[240] = "";
			ACSevent[241] = "";
			ACSevent[242] = "";
			ACSevent[243] = "Bell 2 Trouble";
			ACSevent[244] = "Bell 2 Trb Rest";
			ACSevent[245] = "Faults";
			ACSevent[246] = "Fault Restores";
			ACSevent[247] = "";
			ACSevent[248] = "";
			ACSevent[249] = "Pir Detector Lo Sensitivity";
			ACSevent[250] = "Intrusion Det. Low Sensitivity";
			ACSevent[251] = "Duress Egress Grant";
			ACSevent[252] = "Selftest Restored At Acs Module";
			ACSevent[253] = "Fail To Print";
			ACSevent[254] = "Fail To Print Restore";
			ACSevent[255] = "";

			// Another name for the same array, not a copy; the NQ branch indexes through it.
			string[] ACSlocations = ACSevent;
			string result = "";
			string lookupVal = "";

			// OK acknowledgements come back unchanged before any prefix test.
			if (val == "OK") return "OK";

			// A message shorter than two characters is kept whole and matches no type.
			result = val.Length < 2 ? val : val.Substring(0, 2);

			if (result == "AS")
			{
				// Needs at least ten characters, because positions 2 through 9 are each wrapped in
				// parentheses; a shorter message makes Substring throw.
				return result + " Arming Status Report (" + val.Substring(2, 1) + ") (" + val.Substring(3, 1) + ") (" + val.Substring(4, 1) + ") (" + val.Substring(5, 1) + ") (" + val.Substring(6, 1) + ") (" + val.Substring(7, 1) + ") (" + val.Substring(8, 1) + ") (" + val.Substring(9, 1) + ") ";
			}
			if (result == "ZS")
			{
				return result + " Zone Status Report";
			}
			if ((result == "nq") || (result == "NQ"))
			{
				lookupVal = result + " System Notification -- ";
				// Fixed-width hex fields: two digits for the event, three for the zone, three for
				// the user and one for the partition, so at least eleven characters are needed,
				// and a non-hex digit makes Parse throw. For example, "NQ0700102A1" gives event
				// 0x07 = 7 ("Close (Arm)"), zone 0x001 = 1, user 0x02A = 42 and partition 1.
				int evtnum = Int32.Parse(val.Substring(2, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
				int zonenum = Int32.Parse(val.Substring(4, 3), System.Globalization.NumberStyles.AllowHexSpecifier);
				int uachunk = Int32.Parse(val.Substring(7, 3), System.Globalization.NumberStyles.AllowHexSpecifier);
				int partition = Int32.Parse(val.Substring(10, 1), System.Globalization.NumberStyles.AllowHexSpecifier);
				// Zone, user and partition are printed in decimal after the hex parse.
				return lookupVal + ACSlocations[evtnum] + " (Zone " + zonenum + ") (User " + uachunk + ") (Partition " + partition + ")";
			}
			if (result == "ZP")
			{
				return result + " Zone Partition Report";
			}
			// Matched only in lower case, unlike NQ, which accepts either case.
			if (result == "kd")
			{
				return result + " Keypad Display";
			}
			if (result == "CS")
			{
				return result + " Control Channel Status Report";
			}
			if (result == "NK")
			{
				return result + " Keystroke Notification";
			}
			if (result == "LR")
			{
				return result + " Location Read";
			}
			return "Unknown Command";
		}

		/// <summary>
		/// Driver callback that may arrive on a non-UI thread. It re-posts itself to the control's
		/// thread with BeginInvoke and returns, and the second call, now on the UI thread, does the
		/// work.
		/// </summary>
		private void OnEvent(Event e, string val)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandlerEvent(OnEvent), new object[] { e, val });
				return;
			}

			switch (e)
			{
				case Event.SerialDebug:
					// A value of 0 clears both the shown and the driver-held debug texts and
					// restores image 4, the same image the designer sets at start.
					if (val == "0")
					{
						debugTextBox.Text = "";
						DecodedText.Text = "";
						m_driver.m_decodedtext = "";
						m_driver.m_propDebugText = "";
						buttonDigit.ImageIndex = 4;
					}
					break;
				case Event.NumZones:
					textNumZones.Text = val;
					break;
				case Event.UserNumber:
					UserNumber.Text = val;
					break;
				case Event.DebugText:
					// OK replies are not shown or decoded, but they still toggle the icon below.
					// Setting Checked from code raises CheckedChanged, not Click, so it sends no
					// DebugToggle command back.
					if (val != "OK")
					{
						checkBox1.Checked = true;
						debugTextBox.Text = val;
						DecodedText.Text = Interpret(val);
						m_driver.m_decodedtext = DecodedText.Text;
					}

					// Alternates the icon between images 0 and 1 on each message; from image 3 or
					// 4, the first message moves it to 1.
					if (buttonDigit.ImageIndex == 1)
					{
						buttonDigit.ImageIndex = 0;
					}
					else
					{
						buttonDigit.ImageIndex = 1;
					}
					break;
				case Event.RecvError:
					// Image 3 stays until the next debug message or a reset replaces it.
					buttonDigit.ImageIndex = 3;
					debugTextBox.Text = val;
					DecodedText.Text = "RS232 Error";
					break;
				case Event.Display:
					break;
				case Event.AutoSetup:
					break;
			}
		}

		/// <summary>
		/// Parses the box as a decimal only to check it; the command carries the box text itself.
		/// With a limit of 8, "12" fails the range test, the message reads "between 0-8" and the
		/// box is cleared, while "5" is sent as NUMZONES.
		/// </summary>
		private void buttonSetNumberMonitoredZones_Click(object sender, System.EventArgs e)
		{
			bool sendCommand=true;
			decimal newNumber = 0;
			
			// Check that the string is a number
			try
			{
				newNumber=Convert.ToDecimal(textNumZones.Text);
			}
			catch
			{
				MessageBox.Show("Number of Monitored Zones should be a number", "Number of Monitored Zones Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				sendCommand=false;
			}

			if (sendCommand)
			{
				// Both bounds are inclusive: 0 and the capability limit are allowed.
				if ((newNumber < 0) || (newNumber > zones))
				{
					MessageBox.Show("Number of Monitored Zones should be between 0-" + Convert.ToDecimal(zones).ToString(), "Number of Monitored Zones Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					textNumZones.Text="";
					sendCommand=false;
				}
			}

			if (sendCommand)
			{
				DriverCommand cmd=new DriverCommand(0,"SETNUMZONES","",false);
				cmd.AddStaticParameter("NUMZONES","INTEGER", textNumZones.Text);

				Send(cmd.Data);
			}
		}
		

		/// <summary>
		/// Subscribes before reading values, so later driver events update the page; GetProperties
		/// is called before NumZones, DebugText and m_decodedtext are copied into the controls.
		/// </summary>
		private void PropertiesControl_Load(object sender, System.EventArgs e)
		{
			m_driver.OnEvent += new EventHandlerEvent(OnEvent);

			m_driver.GetProperties();
			textNumZones.Text = m_driver.NumZones.ToString();
			debugTextBox.Text = m_driver.DebugText;
			DecodedText.Text = m_driver.m_decodedtext;

			if (m_driver.DebugOn)
			{
				checkBox1.Checked = true;
			}
			else
			{
				checkBox1.Checked = false;
			}

			if (BPpanel)
			{
				UserNumber.Visible = true;
				UserNumberBtn.Visible = true;
				UserLabel.Visible = true;

				// The heading is prepended and the BP notes appended to the shared instructions;
				// the user-number controls, which the designer creates visible, stay shown.
				textBox1.Text = textBox1.Text.Insert(0, "HoneyWell Ademco Vista BP Setup Notes");
				textBox1.Text += "\r\n\r\nSPECIAL SET UP FOR BP PANELS------------\r\n\r\nThe BP protocol is slightly different than the FBP protocol so if you own a BP panel, you have two options:\r\n\r\n1)Set up a permanent User Number - This means that you may only use one code to arm and disarm the system.  All other codes will not work.\r\nIf you choose to do this, you must enter the user number of the single code you want to use in the Permanent User Number box and press 'Set'\r\nThis will automatically force the Quasario system to only accept the code that corresponds to the Permanent User Number.\r\nIf you would like to reset the Permanent User Number enter a User Number of '0' as the Permanent User Number.  This will allow you to change the User Number or to use the second option.\r\nFor example: \r\n+ If you set the Permanent User Number to 02 and that User has a code of 1111, you would enter 1111 followed by an arming or disarming button.\r\n+ If you tried to use User Number 3's code of 2222, the panel would not accept it.\r\n\r\n2)Enter the user number corresponding to the user code you are entering each time you use the code.  \r\nFor example: \r\n+ If User Number 2 has a code of 1111, each time you arm or disarm the system, you must enter 021111 followed by the arm or disarm button.\r\n+ If User Number 3 has a code of 2222, they would have to enter 032222 followed by an arm or disarm button to use the system as well.\r\n\r\nThe BP panel will ONLY ARM THE FIRST PARTITION -  due to this limitation, we limit the number of partitions you can assign to the panel to one and the number of zones to 96.\r\n\r\nThe Instant and Max arming modes are not available with the BP panel.\r\n";

			}
			else
			{
				textBox1.Text = textBox1.Text.Insert(0, "HoneyWell Ademco Vista FBP Setup Notes");
				// Both offsets count characters of the text as it stands after the heading is
				// prepended, and the second also counts the "1" just inserted. Changing the
				// heading or the instruction text moves where these land, and an offset past the
				// end throws.
				textBox1.Text = textBox1.Text.Insert(1485, "1");
				textBox1.Text = textBox1.Text.Insert(1508, "*78 1\r\n\r\n*79 1 1 1 1 1 1\r\n\r\n");
				UserNumber.Visible = false;
				UserNumberBtn.Visible = false;
				UserLabel.Visible = false;

			}
		}

		/// <summary>
		/// A CheckBox raises Click after Checked has flipped, so the command carries the new state:
		/// 1 when ticked and 0 when cleared.
		/// </summary>
		private void checkBox1_Clicked(object sender, System.EventArgs e)
		{
			DriverCommand cmd = new DriverCommand(0, "DebugToggle", "", false);

			if (checkBox1.Checked)
			{
				cmd.AddStaticParameter("Debug", "INTEGER", "1");
			}
			else
			{
				cmd.AddStaticParameter("Debug", "INTEGER", "0");
			}
			Send(cmd.Data);
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			DriverCommand cmd = new DriverCommand(0, "LocationRead", "", false);
			Send(cmd.Data);
		}

		/// <summary>
		/// Sends the TestText contents as the TEST2 command's STRING parameter; the designer
		/// creates both the box and its button invisible.
		/// </summary>
		private void button1_Click_1(object sender, System.EventArgs e)
		{
			DriverCommand cmd = new DriverCommand(0, "TEST2", "", false);
			cmd.AddStaticParameter("Text", "STRING", TestText.Text);
			Send(cmd.Data);
		}

		/// <summary>
		/// Asks for confirmation first; declining sends nothing.
		/// </summary>
		private void buttonSetUser(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(this, "This will set the user number as the PERMANENT single user.  Make sure you understand the instructions below before you continue.  Setting the User Number to 0 will reset User Number.\n\nAre you certain that you want to do this?", "Set User Number", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				bool sendCommand=true;
				decimal newNumber = 0;
			
				// Check that the string is a number
				try
				{
					newNumber=Convert.ToDecimal(UserNumber.Text);
				}
				catch
				{
					MessageBox.Show("User Number should be a number", "User Number Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					sendCommand=false;
				}

				// 0 is a reset: it is announced and then still sent. The value 1 and values of 100
				// or more are rejected and clear the box, so the valid numbers are 0 and 2 to 99.
				// For example, "1" is refused, while "02" passes and is sent exactly as typed.
				if ((sendCommand)&&(newNumber == 0))
				{
					MessageBox.Show("User Number Reset", "User Number Reset", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else if (sendCommand)
				{
					if ((newNumber < 2 || newNumber > 99))
					{
						MessageBox.Show("User Number should be between 2-99", "User Number Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						UserNumber.Text="";
						sendCommand=false;
					}
				}

				if (sendCommand)
				{
					DriverCommand cmd=new DriverCommand(0,"SETUSERNUMBER","",false);
					cmd.AddStaticParameter("USERNUMBER","INTEGER", UserNumber.Text);

					Send(cmd.Data);
				}
			}
		}
	}
}
