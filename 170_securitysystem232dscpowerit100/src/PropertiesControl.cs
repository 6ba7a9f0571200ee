/*
 * Shows a driver's settings and the last serial message, and turns user actions into commands. On
 * Load the control subscribes to Driver.OnEvent, asks for properties and fills its fields from the
 * driver's cached values. Dispose removes that subscription. Incoming events are moved onto the UI
 * thread, and DebugText messages are decoded by Interpret into a readable line. The zone count,
 * debug checkbox, partition selector and hidden Get button each build a DriverCommand and send it
 * through the driver.
 */
using System;
using System.Runtime.InteropServices;
using System.Resources;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using Quasario;
using Quasario.Common;
using Quasario.Common.Driver;


namespace securitysystem_232_dsc_powerit100
{
	/// <summary>
	/// Securitysystem_232_DSC_PowerIT100 Driver Control
	/// </summary>
	public class PropertiesControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// This is the driver that raises the events shown here and receives every command built by
		/// this control.
		/// </summary>
		readonly Driver m_driver;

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
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button SetupButton;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpDownPartition;

		public PropertiesControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
		}

		void Send(string data)
		{
			m_driver.DataToDriver(data);
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// A new delegate for the same instance method compares equal to the one added in
				// Load, so this removes that subscription.
				m_driver.OnEvent -= new EventHandlerEvent(OnEvent);
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Component Designer generated code
		/// <summary>
		/// Wires SetZones, checkBox1, numericUpDownPartition, SetupButton and Load to the handlers
		/// below. SetupButton and label2 start hidden, and the partition selector is limited to 1
		/// to 8.
		/// </summary>
		private void InitializeComponent()
		{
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
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDownPartition = new System.Windows.Forms.NumericUpDown();
			this.SetupButton = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPartition)).BeginInit();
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
			this.buttonDigit.Location = new System.Drawing.Point(388, 231);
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
			this.DecodedText.Location = new System.Drawing.Point(20, 263);
			this.DecodedText.Name = "DecodedText";
			this.DecodedText.Size = new System.Drawing.Size(423, 27);
			this.DecodedText.TabIndex = 11;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.debugTextBox);
			this.groupBox1.Location = new System.Drawing.Point(10, 199);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(450, 101);
			this.groupBox1.TabIndex = 29;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " Last Serial Command Received ";
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(10, 175);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.checkBox1.Size = new System.Drawing.Size(176, 24);
			this.checkBox1.TabIndex = 0;
			this.checkBox1.Text = "Serial Debug";
			this.checkBox1.Click += new System.EventHandler(this.checkBox1_Clicked);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.numericUpDownPartition);
			this.groupBox3.Controls.Add(this.SetupButton);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.SetZones);
			this.groupBox3.Location = new System.Drawing.Point(10, 7);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(450, 141);
			this.groupBox3.TabIndex = 31;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = " Settings ";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(21, 67);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(45, 13);
			this.label3.TabIndex = 8;
			this.label3.Text = "Partition";
			// 
			// numericUpDownPartition
			// 
			this.numericUpDownPartition.Location = new System.Drawing.Point(244, 61);
			this.numericUpDownPartition.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
			this.numericUpDownPartition.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownPartition.Name = "numericUpDownPartition";
			this.numericUpDownPartition.Size = new System.Drawing.Size(40, 20);
			this.numericUpDownPartition.TabIndex = 7;
			this.numericUpDownPartition.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownPartition.ValueChanged += new System.EventHandler(this.numericUpDownPartition_ValueChanged);
			// 
			// SetupButton
			// 
			this.SetupButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.SetupButton.Location = new System.Drawing.Point(303, 100);
			this.SetupButton.Name = "SetupButton";
			this.SetupButton.Size = new System.Drawing.Size(128, 28);
			this.SetupButton.TabIndex = 6;
			this.SetupButton.Text = "Get";
			this.SetupButton.Visible = false;
			this.SetupButton.Click += new System.EventHandler(this.AutoSetupClick);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(19, 100);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(188, 23);
			this.label2.TabIndex = 5;
			this.label2.Text = "Get Names";
			this.label2.Visible = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.textBox1);
			this.groupBox2.Location = new System.Drawing.Point(13, 311);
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
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(475, 588);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPartition)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// The first three characters are treated as the code and the rest as the parameter. For
		/// example, "609012" gives code "609" and parameter "012", producing "609 Zone 012 Open".
		/// </summary>
		private string Interpret(string val)
		{
			string Code="";
			string parameter="";
			// Code is still empty at this point, so the result is " Code Too Short" with a leading
			// space.
			if (val.Length<3)
			{
				return Code + " Code Too Short";
			}
			Code = val.Substring(0,3);
			// A value of exactly three characters leaves parameter empty. For example, "501"
			// yields "501 Command Error".
			if (val.Length>3)
				parameter = val.Substring(3);
			// Matching is exact on the three-character string, and some cases ignore the
			// parameter.
			switch (Code)
			{
				case "500":
					return Code + " Command " + parameter + " Acknowledge";
				case "501":
					return Code + " Command Error";
				case "502":
					return Code + " System Error " + parameter;
				case "550":
					return Code + " Time / Date Broadcast";
				case "560":
					return Code + " Ring Detected";
				case "561":
					return Code + " Indoor Temperature Broadcast";
				case "562":
					return Code + " Outdoor Temperature Broadcast";
				case "563":
					return Code + " Thermostat Set Points";
				case "570":
					return Code + " Broadcast Labels " + parameter;
				case "580":
					return Code + " Baud Rate Set " + parameter;
				case "601":
					return Code + " Zone " + parameter + " Alarm";
				case "602":
					return Code + " Zone " + parameter + " Alarm Restore";
				case "603":
					return Code + " Zone " + parameter + " Tamper";
				case "604":
					return Code + " Zone " + parameter + " Tamper Restore";
				case "605":
					return Code + " Zone " + parameter + " Fault";
				case "606":
					return Code + " Zone " + parameter + " Fault Restore";
				case "609":
					return Code + " Zone " + parameter + " Open";
				case "610":
					return Code + " Zone " + parameter + " Restored";
				case "620":
					return Code + " Duress Alarm";
				case "621":
					return Code + " Fire Key Alarm";
				case "622":
					return Code + " Fire Key Restore";
				case "623":
					return Code + " Aux Key Alarm";
				case "624":
					return Code + " Aux Key Restore";
				case "625":
					return Code + " Panic Key Alarm";
				case "626":
					return Code + " Panic Key Restore";
				case "631":
					return Code + " Auxiliary Input Alarm";
				case "632":
					return Code + " Auxiliary Input Alarm Restore";
				case "650":
					return Code + " Partition " + parameter + " Ready";
				case "651":
					return Code + " Partition " + parameter + " Not Ready";
				case "652":
					return Code + " Partition " + parameter + " Armed";
				case "653":
					return Code + "Partition " + parameter + " Ready to Force Arm";
				case "654":
					return Code + " Partition " + parameter + " In Alarm";
				case "655":
					return Code + " Partition " + parameter + " Disarmed";
				case "656":
					return Code + " Partition " + parameter + " Exit Delay in Progress";
				case "657":
					return Code + " Partition " + parameter + " Entry Delay in Progress";
				case "658":
					return Code + " Partition " + parameter + " Keypad Lockout";
				case "659":
					return Code + " Keypad " + parameter + " Blanking";
				case "660":
					return Code + " Partition " + parameter + "in Command Output Mode";
				case "670":
					return Code + " Partition " + parameter + " Invalid Access Code";
				case "671":
					return Code + " Partition " + parameter + " Function Not Available";
				case "672":
					return Code + " Partition " + parameter + " Failed To Arm";
				case "673":
					return Code + " Parition " + parameter + " Busy";
				case "700":
					return Code + " Partition " + parameter + " User Closing";
				case "701":
					return Code + " Partition " + parameter + " Special Closing";
				case "702":
					return Code + " Partition " + parameter + " Partial Closing";
				case "750":
					return Code + " Partition " + parameter + " User Opening";
				case "751":
					return Code + " Partition " + parameter + " Special Opening";
				case "800":
					return Code + " Panel Battery Trouble";
				case "801":
					return Code + " Panel Battery Trouble Restore";
				case "802":
					return Code + " Panel AC Trouble";
				case "803":
					return Code + " Panel AC Restore";
				case "806":
					return Code + " System Bell Trouble";
				case "807":
					return Code + " System Bell Trouble Restoral";
				case "810":
					return Code + " TLM Trouble";
				case "811":
					return Code + " TLM Trouble Restore";
				case "812":
					return Code + " TLM Trouble Line 2";
				case "813":
					return Code + " TLM Trouble Restore Line 2";
				case "814":
					return Code + " FTC Trouble";
				case "816":
					return Code + " Buffer Near Full";
				case "821":
					return Code + " Device " + parameter + " Low Battery";
				case "822":
					return Code + " Device " + parameter + " Low Battery Restore";
				case "825":
					return Code + " Wireless Key " + parameter + " Low Battery Trouble";
				case "826":
					return Code + " Wireless Key " + parameter + " Low Battery Trouble Restore";
				case "827":
					return Code + " Handheld Keypad " + parameter + " Low Battery Alarm";
				case "828":
					return Code + " Handheld Keypad " + parameter + " Low Battery Restore";
				case "829":
					return Code + " General System Tamper";
				case "830":
					return Code + " General System Tamper Restore";
				case "831":
					return Code + " Home Automation Trouble";
				case "832":
					return Code + " Home Automation Trouble Restore";
				case "840":
					return Code + " Trouble Status in Partition " + parameter;
				case "841":
					return Code + " Trouble Status Restore in Partition " + parameter;
				case "842":
					return Code + " Fire Trouble Alarm";
				case "843":
					return Code + " Fire Trouble Alarm Restore";
				case "900":
					return Code + " Code Required";
				case "901":
					return Code + "LCD display " + parameter;
				case "902":
					return Code + " LCD Cursor " + parameter;
				case "903":
					return Code + " LED Status " + parameter;
				case "904":
					return Code + " Beep Status " + parameter;
				case "905":
					return Code + " Tone Status " + parameter;
				case "906":
					return Code + " Buzzer Status " + parameter;
				case "907":
					return Code + " Door Chime Status " + parameter;
				case "908":
					return Code + " Software Version " + parameter;
			}
			// An unmatched code returns this text without echoing the code.
			return "Unknown command";
		}
		/// <summary>
		/// Handles driver events and may be called from another thread.
		/// </summary>
		private void OnEvent(Event e, string val)
		{
			if (this.InvokeRequired)
			{
				// BeginInvoke queues this same method on the UI thread and returns at once. When
				// it runs there, InvokeRequired is false and the switch below executes.
				this.BeginInvoke(new EventHandlerEvent(OnEvent), e, val);
				return;
			}

			switch(e)
			{
				case Event.SerialDebug:
					// Only "0" clears the display, and any other value leaves it as it is. The
					// driver's cached strings are also cleared so a later Load shows nothing.
					// Image 4 is the designer's starting image.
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

				case Event.DefPartition:
					numericUpDownPartition.Text = val;
					break;

				case Event.DebugText:
					// Setting Checked in code does not raise Click, so this does not send a
					// DebugToggle command.
					checkBox1.Checked = true;
					debugTextBox.Text = val;
					DecodedText.Text = Interpret(val);
					// This is cached on the driver so Load can restore it when the control is
					// rebuilt.
					m_driver.m_decodedtext = DecodedText.Text;
					// Alternates between images 0 and 1 on each message. From image 3 or 4, the
					// next message shows image 1.
					if (buttonDigit.ImageIndex == 1)
						buttonDigit.ImageIndex = 0;
					else
						buttonDigit.ImageIndex = 1;
					break;

				case Event.RecvError:
					// Image 3 marks a receive error. The driver's cached decoded text is left
					// unchanged.
					buttonDigit.ImageIndex = 3;
					debugTextBox.Text = val;
					DecodedText.Text = "RS232 Error";
					break;

				// These events are accepted but change nothing.
				case Event.Display:
					break;

				case Event.AutoSetup:
					break;
			}
		}

		/// <summary>
		/// Asks for confirmation, then validates the text box. For example, "abc" shows the number
		/// error and "65" shows the range error and empties the box. Valid input such as "12" sends
		/// SETNUMZONES.
		/// </summary>
		private void buttonSetNumberMonitoredZones_Click(object sender, System.EventArgs e)
		{
			bool do_it;

			do_it = System.Windows.Forms.MessageBox.Show(
				this,
				"This will remove any existing Zone definitions, and any existing connections to them.\n\nAre you certain that you want to do this?",
				"Set Zones",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question
				) == DialogResult.Yes;

			if (do_it)
			{
				decimal x = 0;

				// This stays true only while the input has passed every check so far.
				bool old = true;

				try
				{
					x = Convert.ToDecimal(this.textNumZones.Text);
				}
				catch
				{
					System.Windows.Forms.MessageBox.Show(
						"Number of Monitored Zones should be a number",
						"Number of Monitored Zones Error",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error
						);
					old = false;
				}

				// The old guard stops the range message from following a parse error.
				if (old && (x < 0 || x > 64))
				{
					System.Windows.Forms.MessageBox.Show(
						"Number of Monitored Zones should be between 0-64",
						"Number of Monitored Zones Error",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error
						);
					this.textNumZones.Text = "";
					old = false;
				}

				if (old)
				{
					DriverCommand cmd = new DriverCommand(0, "SETNUMZONES", "", false);
					// The raw text-box string is sent, not the parsed x.
					cmd.AddStaticParameter("NUMZONES", "INTEGER", this.textNumZones.Text);
					Send(cmd.Data);
				}
			}
		}


		/// <summary>
		/// Subscribing comes first, so replies to GetProperties can reach OnEvent. Setting Value
		/// fires ValueChanged when it differs from the current value. For example, a cached
		/// partition of 3 sends SET_PARTITION 3.
		/// </summary>
		private void PropertiesControl_Load(object sender, System.EventArgs e)
		{
			m_driver.OnEvent += new EventHandlerEvent(OnEvent);
			m_driver.GetProperties();
			this.textNumZones.Text = m_driver.NumZones.ToString();
			this.numericUpDownPartition.Value = (decimal)m_driver.DefaultPartition;
			this.debugTextBox.Text = m_driver.DebugText;
			this.DecodedText.Text = m_driver.m_decodedtext;
			if (m_driver.DebugOn)
			{
				this.checkBox1.Checked = true;
			}
			else
			{
				this.checkBox1.Checked = false;
			}
		}

		/// <summary>
		/// Click runs after the user's click has already toggled Checked, so it sends the new
		/// state, 1 or 0.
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

		/// <summary>
		/// Reachable only if SetupButton is made visible, since it starts hidden.
		/// </summary>
		private void AutoSetupClick(object sender, System.EventArgs e)
		{
			if (System.Windows.Forms.MessageBox.Show(
				this, 
				"Getting Names will ONLY work if the panel is connected and RS232 communications are functioning.\n\nThis function will remove any existing Zone Names and any existing connections to them.\n The zones will be renamed according to how they are named on the security panel.\n\nAre you certain that you want to do this?",
				"Auto Setup", 
				MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question
				) == DialogResult.Yes)
			{
				DriverCommand cmd = new DriverCommand(0, "AUTO_SETUP", "", false);
				Send(cmd.Data);
			}
		}

		/// <summary>
		/// Runs on every Value change, including the one set in Load. For example, choosing 2 sends
		/// partition "2".
		/// </summary>
		private void numericUpDownPartition_ValueChanged(object sender, System.EventArgs e)
		{
			DriverCommand cmd = new DriverCommand(0, "SET_PARTITION", "", false);
			cmd.AddStaticParameter("partition","INTEGER",this.numericUpDownPartition.Value.ToString());
			Send(cmd.Data);
		}
	}
}
