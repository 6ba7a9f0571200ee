/*
 * Provides the properties page for the security-panel driver. It shows the cached zone count, the
 * last raw line from the panel with a readable decoding, and a serial-debug switch, and it sends
 * commands back through the driver. On Load it subscribes to the driver's OnEvent, requests fresh
 * properties and fills its fields from the driver's cached values. Later updates arrive through
 * OnEvent, which moves onto the UI thread before touching any control, and Dispose removes the
 * subscription. The small image button acts as a status light whose image index is switched by
 * incoming events.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario;
using Quasario.Common;
using Quasario.Common.Driver;


namespace securitysystem_232_dsc_maxsys
{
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
        private System.Windows.Forms.Button buttontest2;
        private System.Windows.Forms.TextBox TestText;
        private System.Windows.Forms.Button buttonDigit;
        private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// The driver this page reads from and sends through. It is supplied by
		/// Driver.PropertiesControl and fixed for the control's life.
		/// </summary>
		private readonly Driver m_driver;

		public PropertiesControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_driver = driver;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Removes the handler added in PropertiesControl_Load so the driver stops calling
				// into a disposed control. A new delegate on the same method and target matches
				// the one that was added.
				m_driver.OnEvent -= new EventHandlerEvent(OnEvent);
				if(components != null)
					components.Dispose();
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
            this.buttonDigit.Location = new System.Drawing.Point(392, 144);
            this.buttonDigit.Name = "buttonDigit";
            this.buttonDigit.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonDigit.Size = new System.Drawing.Size(24, 24);
            this.buttonDigit.TabIndex = 10;
            this.buttonDigit.TabStop = false;
            this.buttonDigit.Click += new System.EventHandler(this.buttonDigit_Click);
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
            this.DecodedText.Location = new System.Drawing.Point(20, 176);
            this.DecodedText.Name = "DecodedText";
            this.DecodedText.Size = new System.Drawing.Size(423, 27);
            this.DecodedText.TabIndex = 11;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.debugTextBox);
            this.groupBox1.Location = new System.Drawing.Point(10, 112);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(450, 101);
            this.groupBox1.TabIndex = 29;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Last Serial Command Received ";
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(10, 88);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkBox1.Size = new System.Drawing.Size(176, 24);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Serial Debug";
            this.checkBox1.Click += new System.EventHandler(this.checkBox1_Clicked);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.SetZones);
            this.groupBox3.Location = new System.Drawing.Point(10, 7);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(450, 69);
            this.groupBox3.TabIndex = 31;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = " Settings ";
            // 
            // TestText
            // 
            this.TestText.Location = new System.Drawing.Point(0, 0);
            this.TestText.Name = "TestText";
            this.TestText.TabIndex = 0;
            this.TestText.Text = "";
            // 
            // buttontest2
            // 
            this.buttontest2.Location = new System.Drawing.Point(0, 0);
            this.buttontest2.Name = "buttontest2";
            this.buttontest2.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBox1);
            this.groupBox2.Location = new System.Drawing.Point(13, 224);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(443, 312);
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
            this.textBox1.Size = new System.Drawing.Size(409, 267);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "DSC MAXSYS Setup Notes\r\n\r\n*IMPORTANT NOTE*  Despite not using flow control, the MAXSYS panel requires that DTR be held high.  Because the DTR/DSR lines are not connected on any ports other than serial port 1 of the Media Controller, the MAXSYS will NOT work in any other port, unless the DTR and DSR lines from the MAXSYS are tied together.\r\n\r\nIf you are not using Serial Port 1 on the Media Controller, you must physically modify the serial connector from the MAXSYS.\r\n\r\nThe easiest way to do this is to open up the 25-pin serial adapter that comes with the MAXSYS, and connect together pins 6 (DSR) and 20 (DTR).\r\n\r\nTo set up Panel RS-232 Communications:\r\n\r\nFollow instructions found in the Installation Manual.  Also install the PC4401 module according to instructions.\r\n\r\nThe PC4401 Serial Module connects to the Media Controller with a Straight-Through serial cable and a 25 to 9 pin adaptor.\r\n\r\nThe Baud rate of the PC4401 Serial Module should be set to 4800 Baud.  (This is not the default, refer to the PC4401 instruction manual on how to change Baud Rates)\r\n\r\nSet the Number of Zones to be monitored on this page, and click 'Set'.  You can then connect the Zone Bindings to Contact devices.\r\n\r\nNOTE: All Trouble text are sent to the FIRST PARTITION only.\r\n\r\nNOTE: Arming Status only changes AFTER any Exit Delay is finished.  This potentially effects any programming triggered by Arming Status changes.\r\n\r\nNOTE: The security panel can only be armed from the composer interface.  All other functions must be done on the physical keypad of the security system.";
            // 
            // PropertiesControl
            // 
            this.AllowDrop = true;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonDigit);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.DecodedText);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textNumZones);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkBox1);
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(475, 560);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Turns one panel line into text. The first three characters pick the message, and
        /// anything after them is inserted as the zone, partition, device or command number. For
        /// example, "609012" gives "609 Zone 012 Open", and "652" gives "652 Partition  Armed" with
        /// an empty number. Input shorter than three characters gives " Code Too Short", and an
        /// unmatched prefix gives "Unknown Command" without the code in front.
        /// </summary>
        private string Interpret(string val)
        {
            string resultval = "";
            string code = "";
            if (val.Length < 3)
            {
                return resultval + " Code Too Short";
            }
            resultval = val.Substring(0, 3);
            if (val.Length > 3)
                code = val.Substring(3);

            if (resultval == "500")
                return resultval + " Command " + code + " Acknowledge";
            if (resultval == "501")
                return resultval + " Command Error";
            if (resultval == "601")
                return resultval + " Zone " + code + " Alarm";
            if (resultval == "602")
                return resultval + " Zone " + code + " Alarm Restore";
            if (resultval == "603")
                return resultval + " Zone " + code + " Tamper";
            if (resultval == "604")
                return resultval + " Zone " + code + " Tamper Restore";
            if (resultval == "605")
                return resultval + " Zone " + code + " Fault";
            if (resultval == "606")
                return resultval + " Zone " + code + " Fault Restore";
            if (resultval == "607")
                return resultval + " Zone " + code + " Bypass";
            if (resultval == "608")
                return resultval + " Zone " + code + " Unbypass";
            if (resultval == "609")
                return resultval + " Zone " + code + " Open";
            if (resultval == "610")
                return resultval + " Zone " + code + " Restored";
            if (resultval == "620")
                return resultval + " Duress Alarm";
            if (resultval == "621")
                return resultval + " Fire Key Alarm";
            if (resultval == "622")
                return resultval + " Fire Key Restore";
            if (resultval == "623")
                return resultval + " Aux Key Alarm";
            if (resultval == "624")
                return resultval + " Aux Key Restore";
            if (resultval == "625")
                return resultval + " Panic Key Alarm";
            if (resultval == "626")
                return resultval + " Panic Key Restore";
            if (resultval == "627")
                return resultval + " Door Forced Alarm";
            if (resultval == "628")
                return resultval + " Door Forced Restore";
            if (resultval == "629")
                return resultval + " Door Open Too Long Alarm";
            if (resultval == "630")
                return resultval + " Door Open Too Long Alarm";
            if (resultval == "631")
                return resultval + " 2-Wire Smoke Alarm";
            if (resultval == "632")
                return resultval + " 2-Wire Smoke Alarm Restore";
            if (resultval == "633")
                return resultval + " Waterflow Alarm";
            if (resultval == "634")
                return resultval + " Waterflow Restore";
            if (resultval == "635")
                return resultval + " 2 Wire Smoke Trouble";
            if (resultval == "636")
                return resultval + " 2 Wire Smoke Trouble Restore";
            if (resultval == "637")
                return resultval + " Waterflow Trouble";
            if (resultval == "638")
                return resultval + " Waterflow Trouble Restore";
            if (resultval == "650")
                return resultval + " Partition " + code + " Ready";
            if (resultval == "651")
                return resultval + " Partition " + code + " Not Ready";
            if (resultval == "652")
                return resultval + " Partition " + code + " Armed";
            if (resultval == "653")
                return resultval + " Partition " + code + " Force Armed";
            if (resultval == "654")
                return resultval + " Partition " + code + " In Alarm";
            if (resultval == "655")
                return resultval + " Partition " + code + " Disarmed";
            if (resultval == "700")
                return resultval + " Partition " + code + " User Closing";
            if (resultval == "701")
                return resultval + " Partition " + code + " Special Closing";
            if (resultval == "750")
                return resultval + " Partition " + code + " User Opening";
            if (resultval == "751")
                return resultval + " Partition " + code + " Special Opening";
            if (resultval == "800")
                return resultval + " Panel Battery Trouble";
            if (resultval == "801")
                return resultval + " Panel Battery Trouble Restore";
            if (resultval == "802")
                return resultval + " Panel AC Trouble";
            if (resultval == "803")
                return resultval + " Panel AC Restore";
            if (resultval == "804")
                return resultval + " Panel Aux Trouble";
            if (resultval == "805")
                return resultval + " Panel Aux Restore";
            if (resultval == "806")
                return resultval + " System Bell Trouble";
            if (resultval == "807")
                return resultval + " System Bell Trouble Restoral";
            if (resultval == "808")
                return resultval + " Combus Trouble";
            if (resultval == "809")
                return resultval + " Combus Restore";
            if (resultval == "810")
                return resultval + " TLM Trouble";
            if (resultval == "811")
                return resultval + " TLM Trouble Restore";
            if (resultval == "812")
                return resultval + " TLM Trouble Line 2";
            if (resultval == "813")
                return resultval + " TLM Trouble Restore Line 2";
            if (resultval == "814")
                return resultval + " FTC Trouble";
            if (resultval == "815")
                return resultval + " FTC Restore";
            if (resultval == "816")
                return resultval + " Buffer Near Full";
            if (resultval == "817")
                return resultval + " Ground Fault";
            if (resultval == "818")
                return resultval + " Ground Fault Restore";
            if (resultval == "819")
                return resultval + " General System Trouble";
            if (resultval == "820")
                return resultval + " General System Trouble Restore";
            if (resultval == "821")
                return resultval + " General Device " + code + " Low Battery";
            if (resultval == "822")
                return resultval + " General Device " + code + " Low Battery Restore";
            if (resultval == "823")
                return resultval + " General Module Com Fault";
            if (resultval == "824")
                return resultval + " General Module Com Fault Restore";
            if (resultval == "825")
                return resultval + " Wireless Key " + code + " Low Battery Trouble";
            if (resultval == "826")
                return resultval + " Wireless Key " + code + " Low Battery Trouble Restore";
            if (resultval == "827")
                return resultval + " Handheld Keypad " + code + " Low Battery Alarm";
            if (resultval == "828")
                return resultval + " Handheld Keypad " + code + " Low Battery Restore";
            if (resultval == "829")
                return resultval + " General System Tamper";
            if (resultval == "830")
                return resultval + " General System Tamper Restore";
            
            

            return "Unknown Command";
        }

        /// <summary>
        /// Handler for the driver's OnEvent. A call from another thread is re-posted with
        /// BeginInvoke and returns at once, so the calling thread never waits on the UI. The posted
        /// call then runs this same method on the UI thread, where InvokeRequired is false.
        /// </summary>
        private void OnEvent(Event e, string val)
        {
            if (this.InvokeRequired)
            {
                EventHandlerEvent call = new EventHandlerEvent(OnEvent);
                this.BeginInvoke(call, new object[]{ e, val});
                return;
            }
            // Event.Display has no case here, so this control ignores display text.
            switch (e)
            {
                case Event.NumZones:
                    textNumZones.Text = val;
                    break;
                case Event.DebugText:
                    checkBox1.Checked = true;
                    debugTextBox.Text = val;
                    DecodedText.Text = Interpret(val);
                    // Copies the decoding into the driver so that a control opened later can show
                    // it in PropertiesControl_Load.
                    m_driver.m_decodedtext = DecodedText.Text;
                    // Alternates images 0 and 1 on each line so the button flickers as traffic
                    // arrives. From any other index, such as 3 after an error or 4 when idle, the
                    // next line shows 1.
                    if (buttonDigit.ImageIndex == 1)
                        buttonDigit.ImageIndex = 0;
                    else
                        buttonDigit.ImageIndex = 1;
                    break;
                case Event.RecvError:
                    // Image 3 marks a receive error until the next line, or switching debug off,
                    // changes it.
                    buttonDigit.ImageIndex = 3;
                    debugTextBox.Text = val;
                    DecodedText.Text = "RS232 Error";
                    break;
                case Event.SerialDebug:
                    // Switching debug off clears the page and the driver's cached line and
                    // decoding. It writes the field directly, so no DebugText event is raised.
                    // Image 4 is the one set by InitializeComponent. Any value other than "0"
                    // leaves the display as it is.
                    if (val == "0")
                    {
                        debugTextBox.Text = "";
                        DecodedText.Text = "";
                        m_driver.m_decodedtext = "";
                        m_driver.m_propDebugText = "";
                        buttonDigit.ImageIndex = 4;
                    }
                    break;
            }
        }

        /// <summary>
        /// Asks for confirmation, then checks that the entry parses as a decimal from 0 to 128
        /// inclusive before sending SETNUMZONES. For example, 128 is accepted and 129 is rejected.
        /// The text box contents are sent as typed, not the parsed value.
        /// </summary>
        private void buttonSetNumberMonitoredZones_Click(object sender, System.EventArgs e)
        {
            if(MessageBox.Show(this,"This will remove any existing Zone definitions, and any existing connections to them.\n\nAre you certain that you want to do this?","Set Zones",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
            {
                bool bOK = true;
                decimal dec = 0;
                // Convert.ToDecimal throws on empty or non-numeric text; the catch turns that into
                // a message and stops the send.
                try
                {
                    dec = Convert.ToDecimal(textNumZones.Text);
                }
                catch
                {
                    MessageBox.Show("Number of Monitored Zones should be a number","Number of Monitored Zones Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    bOK = false;
                }
                if (bOK)
                {
                    if ((dec < 0) || (dec > 128))
                    {
                        MessageBox.Show("Number of Monitored Zones should be between 0-128","Number of Monitored Zones Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
                        // An out-of-range entry is cleared, while a non-numeric one is left in the
                        // box.
                        textNumZones.Text = "";
                        bOK = false;
                    }
                }
                if (bOK)
                {
                    DriverCommand data = new DriverCommand(0, "SETNUMZONES", "",false);
					data.AddStaticParameter("NUMZONES", "INTEGER", textNumZones.Text);
                    Send(data.Data);
				}
            }
        }

        /// <summary>
        /// Subscribes before requesting properties, so any reply raised during or after the request
        /// reaches this control. Meanwhile the fields below are filled from the driver's cached
        /// values, and newer events overwrite them.
        /// </summary>
        private void PropertiesControl_Load(object sender, System.EventArgs e)
        {
            m_driver.OnEvent += new EventHandlerEvent(OnEvent);
            m_driver.GetProperties();
            textNumZones.Text = m_driver.NumZones.ToString();
            debugTextBox.Text = m_driver.DebugText;
            DecodedText.Text = m_driver.m_decodedtext;
            // Setting Checked in code raises no Click, so loading the page sends no DebugToggle.
            // The same holds when a DebugText event ticks the box.
            if (m_driver.DebugOn)
            {
                checkBox1.Checked = true;
            }
            else
            {
                checkBox1.Checked = false;
            }


        }
        /// <summary>
        /// Runs on Click, after the box has already toggled, so Checked holds the new state and is
        /// sent as Debug 1 or 0.
        /// </summary>
        private void checkBox1_Clicked(object sender, System.EventArgs e)
        {
            DriverCommand data = new DriverCommand(0, "DebugToggle", "", false);
            if (checkBox1.Checked)
            {
                data.AddStaticParameter("Debug", "INTEGER", "1");
            }
            else
            {
                data.AddStaticParameter("Debug", "INTEGER", "0");
            }
            Send(data.Data);
        }

        private void buttonDigit_Click(object sender, System.EventArgs e)
        {
            
        }

        /// <summary>
        /// Every command from this page goes out through the driver's DataToDriver.
        /// </summary>
        private void Send(string data)
        {
            m_driver.DataToDriver(data);
        }

        

	}
}
