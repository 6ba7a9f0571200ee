/*
 * A properties page that shows and controls a Driver's state. On Load it subscribes to the
 * driver's OnEvent, requests the properties and fills its fields from the driver's current values.
 * OnEvent moves each notification onto the UI thread and updates the zone and keyfob counts and
 * the last received serial text. It also shows a decoded name for that text from Interpret and
 * switches the buttonDigit icon. The Auto Setup button and the Serial Debug checkbox send
 * SCANZONES and DebugToggle commands through the driver, and Dispose removes the event
 * subscription.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace securitysystem_232_geadvent
{
	public class PropertiesControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textNumZones;
		private System.Windows.Forms.Button AutoMonitorZones;
		private System.Windows.Forms.TextBox debugTextBox;
		private System.Windows.Forms.Button buttonDigit;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label DecodedText;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.GroupBox groupBox3;

		private readonly Driver m_driver;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textNumFobs;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox textBox1;

		public PropertiesControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
		}

		private void Send(string data)
		{
			m_driver.DataToDriver(data);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// A new delegate for the same target and method removes the handler added in
				// PropertiesControl_Load; if Load never ran, the removal does nothing.
				this.m_driver.OnEvent -= new EventHandlerEvent(OnEvent);
			}
			if(disposing && components != null)
			{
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
			this.AutoMonitorZones = new System.Windows.Forms.Button();
			this.debugTextBox = new System.Windows.Forms.TextBox();
			this.buttonDigit = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.DecodedText = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textNumFobs = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// textNumZones
			// 
			this.textNumZones.Enabled = false;
			this.textNumZones.Location = new System.Drawing.Point(225, 31);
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
			this.label1.Text = "Number of Learned Zones";
			// 
			// AutoMonitorZones
			// 
			this.AutoMonitorZones.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.AutoMonitorZones.Location = new System.Drawing.Point(275, 19);
			this.AutoMonitorZones.Name = "AutoMonitorZones";
			this.AutoMonitorZones.Size = new System.Drawing.Size(156, 32);
			this.AutoMonitorZones.TabIndex = 4;
			this.AutoMonitorZones.Text = "Auto Setup";
			this.AutoMonitorZones.Click += new System.EventHandler(this.AutoMonitorZones_Click);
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
			this.groupBox1.Text = "Last Serial Command Received";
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
			this.groupBox3.Controls.Add(this.AutoMonitorZones);
			this.groupBox3.Location = new System.Drawing.Point(10, 7);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(450, 97);
			this.groupBox3.TabIndex = 31;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Settings";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(28, 63);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(189, 23);
			this.label2.TabIndex = 32;
			this.label2.Text = "Number of Learned Keyfobs";
			// 
			// textNumFobs
			// 
			this.textNumFobs.Enabled = false;
			this.textNumFobs.Location = new System.Drawing.Point(225, 63);
			this.textNumFobs.Name = "textNumFobs";
			this.textNumFobs.Size = new System.Drawing.Size(40, 20);
			this.textNumFobs.TabIndex = 33;
			this.textNumFobs.Text = "0";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.textBox1);
			this.groupBox2.Location = new System.Drawing.Point(16, 258);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(443, 201);
			this.groupBox2.TabIndex = 34;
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
			this.textBox1.Text = "GE Concord / Advent Setup Notes\r\n\r\nWARNING:  When Director starts, all zones conne" +
				"cted to the panel will be assumed to be CLOSED.  \r\n\r\nTo set up Panel RS-232 Comm" +
				"unications:\r\n\r\nThe GE Concord and Advent panels use a Superbus 2000 Automation Mo" +
				"dule to communicate with automation systems.\r\n\r\nThis Automation Module, GE Securi" +
				"ty Part# 60-783-02, is wired directly to the SuperBus, as are the system keypads." +
				"\r\n\r\nFollow instructions found in the GE Security Automation Module Installation " +
				"Manual to learn the automation module into the security panel.\r\n\r\nOnce the Autom" +
				"ation module is properly installed in the security panel, the automation module c" +
				"onnects to the Quasario Controller with a straight-through serial cable.\r\n\r\nBaud" +
				" Rate is fixed on the automation module.\r\n\r\nOnce the physical connection is made" +
				" between the Automation Module and the Quasario Controller, you must go to the c" +
				"onnections page in Composer, and connect the RS-232 binding on the panel to an RS" +
				"-232 binding on the Quasario Controller.\r\n\r\nYou can check panel communications " +
				"with the \'Serial Debug\' option on the Properties page.  You should see a green ha" +
				"lf-circle, alternating sides, as well as information about commands received fro" +
				"m the security panel.  If communications are not functioning, re-check connection" +
				"s.";
			// 
			// PropertiesControl
			// 
			this.AllowDrop = true;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.textNumFobs);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.DecodedText);
			this.Controls.Add(this.buttonDigit);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textNumZones);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.checkBox1);
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(475, 476);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Uses the first two characters as the message code and characters two and three as the
		/// subcode for codes 22 and 23. Example: "2209..." gives p1 "22", p2 "09" and returns "22
		/// 09 Touchpad Display". Input shorter than two characters leaves p1 empty, so the result
		/// is "Unknown Command". So is "220A", because no branch matches subcode 0A.
		/// </summary>
		private string Interpret(string val)
		{
			string p1 = "";
			string p2 = "";
			string p3_4 = "";
			string mystring = "";
			mystring = val;

			if (mystring.Length >= 2)
				p1 = mystring.Substring(0, 2);
			if (mystring.Length >= 4)
				p2 = mystring.Substring(2, 2);
			if (mystring.Length >= 4)
				p3_4 = mystring.Substring(0, 4);
		
			if( p1 == "01" )
				return p1 + " Panel Type";
			else if( p1 == "02" )
				return p1 + " Automation Event Lost";
			else if( p1 == "03" )
				return p1 + " Equipment List - Zone Data";
			else if( p1 == "04" )
				return p1 + " Equipment List - Partition Data";
			else if( p1 == "05" )
				return p1 + " Equipment List - SuperBus Device Data";
			else if( p1 == "06" )
				return p1 + " Equipment List - SuperBus Device Capabilities Data";
			else if( p1 == "07" )
				return p1 + " Equipment List - Output Data";
			else if( p1 == "08" )
				return p1 + " Equipment List - End";
			else if( p1 == "09" )
				return p1 + " Equipment List - User Data";
			else if( p1 == "0A" )
				return p1 + " Equipment List - Schedule Data";
			else if( p1 == "0B" )
				return p1 + " Equipment List - Scheduled Event Data";
			else if( p1 == "0C" )
				return p1 + " Equipment List - Light to Sensor Attachment";
			else if( p1 == "20" )
				return p1 + " Clear Automation Dynamic Image";
			else if( p1 == "21" )
				return p1 + " Zone Status";
			else if( p1 == "22" && p2 == "01" )
				return p1 + " " + p2 + " Arming Level";
			else if( p1 == "22" && p2 == "03" )
				return p1 + " " + p2 + " Entry/Exit Delay";
			else if( p1 == "22" && p2 == "02" )
				return p1 + " " + p2 + " Alarm/Trouble";
			else if( p1 == "22" && p2 == "04" )
				return p1 + " " + p2 + " Siren Setup";
			else if( p1 == "22" && p2 == "05" )
				return p1 + " " + p2 + " Siren Synchronize";
			else if( p1 == "22" && p2 == "06" )
				return p1 + " " + p2 + " Siren Go";
			else if( p3_4 == "2209" )
				return p1 + " " + p2 + " Touchpad Display";
			else if( p1 == "22" && p2 == "0B" )
				return p1 + " " + p2 + " Siren Stop";
			else if( p1 == "22" && p2 == "0C" )
				return p1 + " " + p2 + " Feature State";
			else if( p1 == "22" && p2 == "0D" )
				return p1 + " " + p2 + " Temperature";
			else if( p1 == "22" && p2 == "0E" )
				return p1 + " " + p2 + " Time and Date";
			else if( p1 == "23" && p2 == "01" )
				return p1 + " " + p2 + " Lights State Command";
			else if( p1 == "23" && p2 == "02" )
				return p1 + " " + p2 + " User Lights Command";
			else if( p1 == "23" && p2 == "03" )
				return p1 + " " + p2 + " Keyfob Command";
			else
				return "Unknown Command";
		}
		void OnEvent(Event e, string val)
		{
			if (InvokeRequired)
			{
				// BeginInvoke queues the same call on the UI thread without blocking the caller;
				// there InvokeRequired is false and the switch runs.
				BeginInvoke(new EventHandlerEvent(OnEvent), new object[]{e, val});
			}
			else
			{
				switch (e)
				{
					case Event.SerialDebug:
						if (val == "0")
						{
							this.debugTextBox.Text = "";
							this.DecodedText.Text = "";
							// Clears the driver's cached raw and decoded text as well, so a later
							// Load shows empty fields.
							m_driver.m_decodedtext = m_driver.m_propDebugText = "";
							this.buttonDigit.ImageIndex = 4;
						}
						break;
					case Event.NumZones:
						textNumZones.Text = val;
						break;
					case Event.NumFobs:
						textNumFobs.Text = val;
						break;
					case Event.DebugText:
						// Setting Checked in code does not raise Click, so this does not send a
						// DebugToggle command.
						this.checkBox1.Checked = true;
						debugTextBox.Text = val;
						DecodedText.Text = Interpret(val);
						m_driver.m_decodedtext = DecodedText.Text;
						// Each received line switches the icon between images 0 and 1. From image
						// 4 (debug off) or 3 (error) the next line shows image 1.
						if (this.buttonDigit.ImageIndex == 1)
							this.buttonDigit.ImageIndex = 0;
						else
							this.buttonDigit.ImageIndex = 1;
						break;
					case Event.RecvError:
						this.buttonDigit.ImageIndex = 3;
						debugTextBox.Text = val;
						DecodedText.Text = "RS232 Error";
						break;
				}
			}
		}

		private void AutoMonitorZones_Click(object sender, EventArgs e)
		{
			var result = DialogResult.No;
			// With no learned zones the prompt uses OK/Cancel, otherwise Yes/No. In both cases
			// SCANZONES is sent only on confirmation.
			if(m_driver.NumZones < 1)
			{
				result = MessageBox.Show(this,"Auto Setup will ONLY work if the panel is connected and RS232 communications with the security panel are functioning through the Automation Module.\n\nIf nothing happens (no zones are setup after auto setup completes, or it appears that no communcations happen), \nverify that the Automation Module has been setup according to the instructions listed on the Properties page, \nand that the Security Panel has zones setup by the security installer.\n\nPress OK to continue.", "Auto Setup", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
				if(result == DialogResult.OK)
				{
					DriverCommand command = new DriverCommand(0, "SCANZONES", "", false);
					Send(command.Data);
				}
			}
			else
			{
				result = MessageBox.Show(this,"Auto Setup will ONLY work if the panel is connected and RS232 communications with the security panel are functioning through the Automation Module.\n\nAuto Setup reads information from the GE Concord / Advent security panel, and sets up Zones and Keyfobs as Contact Bindings in your Quasario project.\n\nTo use those Contact bindings, you must connect them through the Connections tab in Composer.\n\nIf nothing happens (no zones are setup after auto setup completes, or it appears that no communcations happen), \nverify that the Automation Module has been setup according to the instructions listed on the Properties page, \nand that the Security Panel has zones setup by the security installer.\n\nDo you want to continue?", "Auto Setup", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if(result == DialogResult.Yes)
				{
					DriverCommand command = new DriverCommand(0, "SCANZONES", "", false);
					Send(command.Data);
				}
			}
		}

		private void PropertiesControl_Load(object sender, EventArgs e)
		{
			// The handler is attached before the properties request, so events raised by the reply
			// reach this control.
			this.m_driver.OnEvent += new EventHandlerEvent(OnEvent);
			this.m_driver.GetProperties();
			textNumZones.Text = m_driver.NumZones.ToString();
			// textNumFobs is not filled here and keeps "0" until a NumFobs event arrives.
			debugTextBox.Text = m_driver.DebugText;
			DecodedText.Text = m_driver.m_decodedtext;

			if (m_driver.DebugOn == true)
				this.checkBox1.Checked = true;
			else
				this.checkBox1.Checked = false;
		}

		private void checkBox1_Clicked(object sender, System.EventArgs e)
		{
			DriverCommand command = new DriverCommand(0, "DebugToggle", "", false);
			// Click is raised after the checkbox has toggled, so Checked already holds the new
			// state; the command carries 1 for checked and 0 for unchecked.
			var checkState = this.checkBox1.Checked;
			if (checkState == true)
				command.AddStaticParameter("Debug", "INTEGER", "1");
			else
				command.AddStaticParameter("Debug", "INTEGER", "0");

			Send(command.Data);
		}
	}
}
