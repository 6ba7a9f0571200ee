/*
 * Carries settings and serial diagnostics between a pool-controller driver and its settings panel.
 * Driver.OnDataFromDriver parses each XML message from the driver side, stores some values and
 * raises OnEvent. PropertiesControl subscribes to OnEvent when it loads, then asks for the current
 * properties. It shows the received lines and a decoded reading of them, and turns checkbox and
 * button actions into DriverCommand property commands sent through DataToDriver. On load the
 * control also reads Driver fields such as DebugText, m_decodedtext, HasSolar and DebugOn
 * directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.IO.Ports;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace pool_232_pentair_intellitouch {
	internal enum ControlConnection {
		RS_232 = 1
	}
	internal enum ProxyConnection {
		POOL = 5001
	}
	public delegate void EventHandlerEvent(Event e, string val);
	public enum Event {
		DebugText,
		RecvError,
		SerialDebug,
		Display,
		ScaleChanged,
		HasSolarChanged
	}

	public class Driver : Quasario.Common.Driver.ProtocolBase {

		public event EventHandlerEvent OnEvent;

		private bool m_propDebugOn;
		public bool HasSolar { get; set; }

		public string m_propDebugText = "";
		public string m_Scale = "F";
		public bool m_HasSpa = true;
		public bool m_HasPool = true;
		public bool m_HasAir = true;
		public bool m_HasSolar = true;
		int m_propSelectedPartition;
		public string m_decodedtext;


		/// <summary>
		/// Registers two connections, the POOL proxy (5001) and the RS_232 input/output line, each
		/// with its enum name as the last argument.
		/// </summary>
		public Driver() : base("id_pool_232_pentair_intellitouch", "pool_232_pentair_intellitouch", "pool") {

			Connections.Add(new DriverConnection(Convert.ToInt32(ProxyConnection.POOL), "Pool", ConnectionType.PROXY, false, ProxyConnection.POOL.ToString()));
			Connections.Add(new DriverConnection((int)(ControlConnection.RS_232), "Serial 232", ConnectionType.INPUT_OUTPUT, true, ControlConnection.RS_232.ToString()));

		}

		public int SelectedPartition {
			get { return m_propSelectedPartition; }
			set { m_propSelectedPartition = value; }
		}

		public bool DebugOn {
			get { return m_propDebugOn; }
			set { m_propDebugOn = value; }
		}

		public string Scale {
			get { return m_Scale; }
			set { m_Scale = value; }
		}


		/// <summary>
		/// Every assignment raises the DebugText event. Writing m_propDebugText directly, as the
		/// control does, skips it.
		/// </summary>
		public string DebugText {
			get { return m_propDebugText; }
			set {
				m_propDebugText = value;
				if (OnEvent != null) {
					OnEvent(Event.DebugText, m_propDebugText);
				}
			}
		}

		protected override Form OnGetWizardForm() {
			var pages = new VirtualDriverWizard("Serial Controlled Security Panel");
			pages.AddPage(new InfoWizardPage(this, "Information"));
			return pages;
		}

		/// <summary>
		/// Each element is looked up on its own, so one message can raise several events, in the
		/// order below. "//name" matches the first element with that name anywhere in the document.
		/// LoadXml throws on malformed XML, and nothing here catches it.
		/// </summary>
		public override void OnDataFromDriver(string xml) {
			XmlDocument XmlDoc  = new XmlDocument();
			XmlDoc.LoadXml(xml);

            XmlNode node = XmlDoc.SelectSingleNode("//celsius");
			if(node != null) {
				Scale = node.InnerXml;
				if (OnEvent != null) {
					OnEvent(Event.ScaleChanged, node.InnerXml);
				}
            }

			node = XmlDoc.SelectSingleNode("//datain");
			if (node != null) {
				DebugText = node.InnerXml;
			}

			node = XmlDoc.SelectSingleNode("//recverror");
			if (node != null) {
				if (OnEvent != null) {
					OnEvent(Event.RecvError, node.InnerXml);
				}
			}

			node = XmlDoc.SelectSingleNode("//text");
			if(node != null) {
				if (OnEvent != null) {						
					OnEvent(Event.Display, node.InnerXml);
				}
			}

			node = XmlDoc.SelectSingleNode("//hassolar");
			if (node != null) {
				
				// HasSolar is updated only while some handler is attached. Convert.ToBoolean
				// accepts "True" or "False" in any case and throws on other text.
				if (OnEvent != null) {
					HasSolar = Convert.ToBoolean(node.InnerXml);
					OnEvent(Event.HasSolarChanged, node.InnerXml);
				}
			}

			node = XmlDoc.SelectSingleNode("//serialdebug");
			if (node != null) {

				if (OnEvent != null) {
					// Only the exact text "1" turns debugging on, and any other value turns it
					// off.
					m_propDebugOn = node.InnerXml == "1" ? true : false;
					OnEvent(Event.SerialDebug, node.InnerXml);
				}
			}
		}

		/// <summary>
		/// Each read builds a new control bound to this driver.
		/// </summary>
		public override Control PropertiesControl {
			get {
				return new PropertiesControl(this);
			}
		}

		/// <summary>
		/// The reply comes back later through OnDataFromDriver, not as a return value.
		/// </summary>
		public void GetProperties() {
			DriverCommand dc = new DriverCommand("GET_PROPERTIES");
			DataToDriver(dc.Data);
		}
	}

	public class PropertiesControl : UserControl {

		private IContainer components;
		private TextBox debugTextBox;
		private Label DecodedText;
		private GroupBox groupBox1;
		private CheckBox checkBox1;
		private GroupBox groupBox2;
		private TextBox textBox1;
		private Button button1;
		private TextBox textBox2;
		private Button button2;
		private ImageList imageList1;
		private CheckBox hasSolarCheckBox;

		readonly Driver m_driver;

		public PropertiesControl(Driver driver) {
			InitializeComponent();
			m_driver = driver;
		}

		void Send(string data) {
			m_driver.DataToDriver(data);
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				// Removing a newly built delegate still works, because delegates compare equal
				// when their target and method match.
				m_driver.OnEvent -= new EventHandlerEvent(OnEvent);
			}
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesControl));
			this.debugTextBox = new System.Windows.Forms.TextBox();
			this.DecodedText = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button1 = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.button2 = new System.Windows.Forms.Button();
			this.hasSolarCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// debugTextBox
			// 
			this.debugTextBox.BackColor = System.Drawing.SystemColors.ControlLight;
			this.debugTextBox.Location = new System.Drawing.Point(8, 31);
			this.debugTextBox.Name = "debugTextBox";
			this.debugTextBox.Size = new System.Drawing.Size(360, 20);
			this.debugTextBox.TabIndex = 5;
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
			this.groupBox1.Location = new System.Drawing.Point(16, 336);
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
			this.button1.UseVisualStyleBackColor = false;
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
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(24, 304);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.checkBox1.Size = new System.Drawing.Size(176, 24);
			this.checkBox1.TabIndex = 0;
			this.checkBox1.Text = "Serial Debug";
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.textBox1);
			this.groupBox2.Location = new System.Drawing.Point(16, 37);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(448, 235);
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
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(24, 280);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(352, 20);
			this.textBox2.TabIndex = 35;
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.button2.Location = new System.Drawing.Point(400, 280);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(16, 16);
			this.button2.TabIndex = 36;
			this.button2.Text = "button2";
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// hasSolarCheckBox
			// 
			this.hasSolarCheckBox.AutoSize = true;
			this.hasSolarCheckBox.Location = new System.Drawing.Point(24, 11);
			this.hasSolarCheckBox.Name = "hasSolarCheckBox";
			this.hasSolarCheckBox.Size = new System.Drawing.Size(113, 17);
			this.hasSolarCheckBox.TabIndex = 37;
			this.hasSolarCheckBox.Text = "Has Solar Controls";
			this.hasSolarCheckBox.UseVisualStyleBackColor = true;
			this.hasSolarCheckBox.Click += new System.EventHandler(this.hasSolarCheckBox_Click);
			// 
			// PropertiesControl
			// 
			this.AllowDrop = true;
			this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(0, 10);
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.hasSolarCheckBox);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.checkBox1);
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(496, 440);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Characters 1 and 2 are the code, and anything from index 5 onward is the data. For
		/// example, "X29,Y12" gives code "29" and data "12", so the result is "29 Status Summary
		/// Message 12". A four-character input leaves the data empty. Matching is case-sensitive,
		/// so "1F" falls to "Unknown Command".
		/// </summary>
		string Interpret(string val) {
			string command = "";
			string data = "";

			if(val.Length < 4) {
				return ("CODE TOO SHORT");
			} 

			command = val.Substring(1, 2);

			if(val.Length > 4) {
				data = val.Substring(5);
			}

			switch (command) {
				case "00":
					return (command + " COMMAND REPLY");

				case "01":
					return (command + " INVALID COMMAND");

				case "02":
					return (command + " BAD COMMAND FORM");

				case "11":
					return (command + " 485 SET/GET VALUE TIME OUT ");

				case "22":
					return (command + " AUX OFF: DIMMER CTL IGNORED ");

				case "23":
					return (command + " OPTION SWITCH NOT SET ");

				case "88":
					return (command + " INTERFACE BUSY ");

				case "98":
					return (command + " UNKNOWN ERROR CONDITION");

				case "99":
					return (command + " UNKNOWN COMMAND VALUE " + data);

				case "1f":
					return (command + " Thermostat Status " + data);

				case "25":
					return (command + " Message Status " + data);

				case "27":
					return (command + " Security Code Validation " + data);

				case "29":
					return (command + " Status Summary Message " + data);

				case "2d":
					return (command + " Zone Ready Status " + data);

				default:
					return ("Unknown Command");

			}

		}


		/// <summary>
		/// Calls from other threads are re-posted with BeginInvoke so the controls are only touched
		/// on the UI thread. Display and ScaleChanged have no case here.
		/// </summary>
		void OnEvent(Event e, string val) {
			if (this.InvokeRequired) {
				this.BeginInvoke(new EventHandlerEvent(OnEvent), new object[] { e, val });
				return;
			}

			switch(e) {
				case Event.SerialDebug:
					// "0" clears both the shown text and the driver's cached strings, so a later
					// reload starts blank.
					if (val == "0") {
						debugTextBox.Text = "";
						DecodedText.Text = "";

						m_driver.m_decodedtext = "";
						m_driver.m_propDebugText = "";
						button1.ImageIndex = 4;
					}
					break;

				case Event.HasSolarChanged:
					hasSolarCheckBox.Checked = Convert.ToBoolean(val);
					break;

				case Event.DebugText:
					// If the box was unchecked, this raises CheckedChanged, which sends
					// DEBUGTOGGLE with 1 back to the driver.
					this.checkBox1.Checked = true;
					debugTextBox.Text = val;
					DecodedText.Text = Interpret(val);
					m_driver.m_decodedtext = DecodedText.Text;

					//alternate image
					if (button1.ImageIndex == 1) {
						button1.ImageIndex = 0;
					} else {
						button1.ImageIndex = 1;
					}
					break;

				case Event.RecvError:
					button1.ImageIndex = 3;
					debugTextBox.Text = val;
					DecodedText.Text = "RS232 Error";
					break;

			}
		}

		private void PropertiesControl_Load(object sender, EventArgs e) {
			// The handler is attached before GetProperties so that the reply's events reach this
			// control.
			m_driver.OnEvent += new EventHandlerEvent(OnEvent);
			m_driver.GetProperties();

			debugTextBox.Text = m_driver.DebugText;
			DecodedText.Text = m_driver.m_decodedtext;
			hasSolarCheckBox.Checked = m_driver.HasSolar;

			// Setting Checked here can raise CheckedChanged and send a DEBUGTOGGLE command.
			if(m_driver.DebugOn) {
				checkBox1.Checked = true;
			} else {
				checkBox1.Checked = false;
			}
		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e) {
			// Sends DEBUG as 1 or 0 to match the checkbox.
			DriverCommand dc = new DriverCommand(DriverCommand.COMMAND_TYPE.PROPERTY_COMMAND, "DEBUGTOGGLE", "", false);
			if (checkBox1.Checked) {
				dc.AddStaticParameter("DEBUG", "INTEGER", "1");
			} else {
				dc.AddStaticParameter("DEBUG", "INTEGER", "0");
			}

			Send(dc.Data);
		}

		private void button2_Click(object sender, EventArgs e) {
			try {
				// Sends whatever is in textBox2 unchanged as the RAWDATA parameter. Exceptions are
				// caught here and not rethrown.
				DriverCommand dc = new DriverCommand(DriverCommand.COMMAND_TYPE.PROPERTY_COMMAND, "RAWDATA", "", false);
				dc.AddStaticParameter("DATA", "STRING", textBox2.Text);

				Send(dc.Data);
			} catch(Exception ex) {
				string msg;
				msg = ex.Message.ToString();
			}
		}

		private void celsiusSelected_Click(object sender, EventArgs e) {
			// The CELSIUS parameter carries "C" here and "F" in the handler below. The scale shown
			// afterward comes from a later celsius element handled by OnDataFromDriver.
			DriverCommand dc = new DriverCommand(DriverCommand.COMMAND_TYPE.PROPERTY_COMMAND, "SCALE", "", false);
			dc.AddStaticParameter("CELSIUS", "STRING", "C");
			Send(dc.Data);
		}

		private void fahrenheitSelected_Click(object sender, EventArgs e) {
			DriverCommand dc = new DriverCommand(DriverCommand.COMMAND_TYPE.PROPERTY_COMMAND, "SCALE", "", false);
			dc.AddStaticParameter("CELSIUS", "STRING", "F");
			Send(dc.Data);
		}

		/// <summary>
		/// Handled on Click rather than CheckedChanged, so when OnEvent or Load sets Checked,
		/// nothing is sent back. The local value is set first, and bool.ToString sends "True" or
		/// "False".
		/// </summary>
		private void hasSolarCheckBox_Click(object sender, EventArgs e) {
			m_driver.HasSolar = hasSolarCheckBox.Checked;
			DriverCommand dc = new DriverCommand(DriverCommand.COMMAND_TYPE.PROPERTY_COMMAND, "HASSOLAR", "", false);
			dc.AddStaticParameter("HASSOLAR", "BOOL", m_driver.HasSolar.ToString());
			m_driver.DataToDriver(dc.Data);
		}
	}

}
