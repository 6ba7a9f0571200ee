/*
 * Provides a Windows Forms settings page for a serial alarm-panel driver. It shows and changes the
 * number of monitored zones, toggles serial debugging, and displays the last received serial
 * command with a decoded description. Outgoing commands are built as DriverCommand objects and
 * pass through Send to the driver's DataToDriver. Incoming updates arrive through the driver's
 * OnEvent event, which the control subscribes to in Load and unsubscribes from in Dispose. OnEvent
 * moves each call onto the UI thread, updates the controls and writes the decoded text back into
 * driver fields. Load reads those fields again, so a newly created page shows the last known
 * state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;

namespace securitysystem_232_dsc_power832
{
    /// <summary>
    /// The property page for one Driver instance, which is passed in through the constructor and
    /// kept for the life of the control.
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

        /// <summary>
        /// Shared with the code that created this control. Load reads its current values, and
        /// OnEvent writes m_decodedtext and m_propDebugText back into it.
        /// </summary>
        private readonly Driver m_driver;

        /// <summary>
        /// Only stores the driver. Subscribing to its events happens later, in
        /// PropertiesControl_Load.
        /// </summary>
        public PropertiesControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
        }

        /// <summary>
        /// Every outgoing command goes through here as the serialized DriverCommand.Data string.
        /// </summary>
        private void Send(string data)
        {
            m_driver.DataToDriver(data);
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Removes the handler added in PropertiesControl_Load, so the driver stops calling
                // OnEvent on a disposed control. A new delegate instance works here because
                // delegate removal matches by target and method.
                m_driver.OnEvent -= new EventHandlerEvent(this.OnEvent);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer-generated layout. It loads imageList1's status images from resources and wires
        /// the Click and Load handlers. buttonDigit starts at image index 4, the same index OnEvent
        /// sets when debugging is switched off.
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
            this.buttonDigit.Location = new System.Drawing.Point(388, 144);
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
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBox1);
            this.groupBox2.Location = new System.Drawing.Point(13, 224);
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
            this.textBox1.Text = @"DSC Power 832 Setup Notes

To set up Panel RS-232 Communications:

Follow instructions found in the Installation Manual.  Also install the PC5401 module according to instructions.

The PC5401 Serial Module connects to the Media Controller with a Straight-Through serial cable.

The Baud rate of the PC5401 Serial Module should be set to 9600 Baud.  (This is the default, no jumpers on the PC5401 should be on)

Set the Number of Zones to be monitored on this page, and click 'Set'.  You can then connect the Zone Bindings to Contact devices.

NOTE: All Trouble text are sent to the FIRST PARTITION only.

NOTE: Arming Status only changes AFTER any Exit Delay is finished.  This potentially effects any programming triggered by Arming Status changes.

To Arm / Disarm the panel with a code through the Navigator Interface, first press the 'Arm with Code' or 'Disarm with Code' button, then enter the code, and press the 'OK' button.

All security panels now display the trouble text in the same panel as system messages.  If the user would like to clear the current trouble message to see the current system message, press the Clear Trouble Text button on the second page of buttons.
";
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
            this.Size = new System.Drawing.Size(475, 484);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Splits val into a three-character code and the remaining text, then maps the code to a
        /// description. For example, "60903" gives code "609" and number "03", so it returns "609
        /// Zone 03 Open". A bare "500" returns "500 Command  Acknowledge", with two spaces because
        /// the number is empty.
        /// </summary>
        private string Interpret(string val)
        {
            string myreturn="";
            string mynumber="";

            // Checked before Substring(0, 3), which throws on strings shorter than three
            // characters. myreturn is still empty here, so the result starts with a space. A null
            // val throws when Length is read.
            if (val.Length < 3) {
                return myreturn+" Code Too Short";
            }
            myreturn = val.Substring(0, 3);
            // The remainder is kept as raw text, with any leading zeros or extra characters. It is
            // only appended to the result, never parsed.
            if(val.Length>3) { mynumber = val.Substring(3); }

            // Some codes include the trailing number as a zone, partition, device or key. Others,
            // such as "620", ignore it completely.
            if(myreturn=="500") { return myreturn+" Command "+mynumber+" Acknowledge"; }
            else if (myreturn == "501") { return myreturn + " Command Error"; }
            else if (myreturn == "502") { return myreturn + " System Error " + mynumber; }

            else if (myreturn == "550") { return myreturn + " Time / Date Broadcast"; }
            else if (myreturn == "560") { return myreturn + " Ring Detected"; }
            else if (myreturn == "561") { return myreturn + " Indoor Temperature Broadcast"; }
            else if (myreturn == "562") { return myreturn + " Outdoor Temperature Broadcast"; }

            else if (myreturn == "601") { return myreturn + " Zone " + mynumber+" Alarm"; }
            else if (myreturn == "602") { return myreturn + " Zone " + mynumber+" Alarm Restore"; }
            else if (myreturn == "603") { return myreturn + " Zone " + mynumber + " Tamper"; }
            else if (myreturn == "604") { return myreturn + " Zone " + mynumber + " Tamper Restore"; }

            else if (myreturn == "605") { return myreturn + " Zone " + mynumber + " Fault"; }
            else if (myreturn == "606") { return myreturn + " Zone " + mynumber + " Fault Restore"; }

            else if (myreturn == "609") { return myreturn + " Zone " + mynumber + " Open"; }
            else if (myreturn == "610") { return myreturn + " Zone " + mynumber + " Restored"; }

            else if (myreturn == "620") { return myreturn + " Duress Alarm"; }
            else if (myreturn == "621") { return myreturn + " Fire Key Alarm"; }
            else if (myreturn == "622") { return myreturn + " Fire Key Restore"; }
            else if (myreturn == "623") { return myreturn + " Aux Key Alarm"; }
            else if (myreturn == "624") { return myreturn + " Aux Key Restore"; }
            else if (myreturn == "625") { return myreturn + " Panic Key Alarm"; }
            else if (myreturn == "626") { return myreturn + " Panic Key Restore"; }
            else if (myreturn == "631") { return myreturn + " 2-Wire Smoke Alarm"; }
            else if (myreturn == "632") { return myreturn + " 2-Wire Smoke Alarm Restore"; }

            else if (myreturn == "650") { return myreturn + " Partition " + mynumber + " Ready"; }
            else if (myreturn == "651") { return myreturn + " Partition " + mynumber + " Not Ready"; }
            else if (myreturn == "652") { return myreturn + " Partition " + mynumber + " Armed"; }
            else if (myreturn == "654") { return myreturn + " Partition " + mynumber + " In Alarm"; }
            else if (myreturn == "655") { return myreturn + " Partition " + mynumber + " Disarmed"; }

            else if (myreturn == "656") { return myreturn + " Partition " + mynumber + " Exit Delay in Progress"; }
            else if (myreturn == "657") { return myreturn + " Partition " + mynumber + " Entry Delay in Progress"; }
            else if (myreturn == "658") { return myreturn + " Partition " + mynumber + " Keypad Lockout"; }
            else if (myreturn == "670") { return myreturn + " Partition " + mynumber + " Invalid Access Code"; }
            else if (myreturn == "671") { return myreturn + " Partition " + mynumber + " Function Not Available"; }

            else if (myreturn == "700") { return myreturn + " Partition " + mynumber + " User Closing"; }
            else if (myreturn == "701") { return myreturn + " Partition " + mynumber + " Special Closing"; }
            else if (myreturn == "702") { return myreturn + " Partition " + mynumber + " Partial Closing"; }
            else if (myreturn == "750") { return myreturn + " Partition " + mynumber + " User Opening"; }
            else if (myreturn == "751") { return myreturn + " Partition " + mynumber + " Special Opening"; }

            else if (myreturn == "800") { return myreturn + " Panel Battery Trouble"; }
            else if (myreturn == "801") { return myreturn + " Panel Battery Trouble Restore"; }
            else if (myreturn == "802") { return myreturn + " Panel AC Trouble"; }
            else if (myreturn == "803") { return myreturn + " Panel AC Restore"; }
            else if (myreturn == "806") { return myreturn + " System Bell Trouble"; }
            else if (myreturn == "807") { return myreturn + " System Bell Trouble Restoral"; }
            else if (myreturn == "810") { return myreturn + " TLM Trouble"; }
            else if (myreturn == "811") { return myreturn + " TLM Trouble Restore"; }
            else if (myreturn == "812") { return myreturn + " TLM Trouble Line 2"; }
            else if (myreturn == "813") { return myreturn + " TLM Trouble Restore Line 2"; }
            else if (myreturn == "814") { return myreturn + " FTC Trouble"; }

            else if (myreturn == "816") { return myreturn + " Buffer Near Full"; }
            else if (myreturn == "821") { return myreturn + " Device " + mynumber + " Low Battery"; }
            else if (myreturn == "822") { return myreturn + " Device " + mynumber + " Low Battery Restore"; }
            else if (myreturn == "825") { return myreturn + " Wireless Key "+ mynumber + " Low Battery Trouble"; }
            else if (myreturn == "826") { return myreturn + " Wireless Key " + mynumber + " Low Battery Trouble Restore"; }
            else if (myreturn == "827") { return myreturn + " Handheld Keypad " + mynumber + " Low Battery Alarm"; }
            else if (myreturn == "828") { return myreturn + " Handheld Keypad " + mynumber + " Low Battery Restore"; }
            else if (myreturn == "829") { return myreturn + " General System Tamper"; }
            else if (myreturn == "830") { return myreturn + " General System Tamper Restore"; }

            else if (myreturn == "831") { return myreturn + " Home Automation Trouble"; }
            else if (myreturn == "832") { return myreturn + " Home Automation Trouble Restore"; }

            else if (myreturn == "840") { return myreturn + " Trouble Status"; }
            else if (myreturn == "841") { return myreturn + " Trouble Status Restore"; }
            else if (myreturn == "842") { return myreturn + " Fire Trouble Alarm"; }
            else if (myreturn == "843") { return myreturn + " Fire Trouble Alarm Restore"; }

            else if (myreturn == "900") { return myreturn + " Code Required"; }

            // Any prefix not matched above ends up here. Unlike the other results, this text does
            // not include the code.
            return "Unknown Command";
        }

        /// <summary>
        /// Driver callbacks may arrive on another thread. When InvokeRequired is true, the same
        /// handler is queued onto the control's thread with BeginInvoke, and this call returns
        /// without waiting.
        /// </summary>
        private void OnEvent(Event e, string val)
        {
            if (this.InvokeRequired)
            {
                EventHandlerEvent d = new EventHandlerEvent(OnEvent);
                object[] objArray1 = new object[] { e, val };
                base.BeginInvoke(d, objArray1);
            }
            else
            {
                switch (e)
                {
                    // A value of "0" means debugging was turned off. The shown and stored debug
                    // text is cleared and the indicator goes back to image 4. Any other value
                    // changes nothing.
                    case Event.SerialDebug:
                        if (val == "0")
                        {
                            debugTextBox.Text = "";
                            this.DecodedText.Text = "";
                            m_driver.m_decodedtext = "";
                            m_driver.m_propDebugText = "";
                            this.buttonDigit.ImageIndex = 4;
                        }
                        break;
                    case Event.NumZones:
                        // Writes the driver's zone count into the edit box, replacing anything the
                        // user typed but has not sent.
                        textNumZones.Text = val;
                        break;
                    case Event.DebugText:
                        // Receiving debug text means debugging is on, so the checkbox is ticked.
                        // Setting Checked in code does not raise Click, so no DebugToggle command
                        // is sent back.
                        checkBox1.Checked= true;
                        this.debugTextBox.Text = val;
                        this.DecodedText.Text = this.Interpret(val);
                        m_driver.m_decodedtext = DecodedText.Text;
                        // Switches the indicator between images 0 and 1, so each new message
                        // changes the picture. From any other index, such as 3 after an error or 4
                        // at rest, the first message shows image 1.
                        if (this.buttonDigit.ImageIndex == 1)
                        {
                            this.buttonDigit.ImageIndex = 0;
                        }
                        else
                        {
                            this.buttonDigit.ImageIndex = 1;
                        }
                        break;
                    case Event.RecvError:
                        // An error shows image 3 and the raw value. Unlike DebugText, it leaves
                        // the driver's stored m_decodedtext unchanged.
                        this.buttonDigit.ImageIndex = 3;
                        this.debugTextBox.Text = val;
                        this.DecodedText.Text = "RS232 Error";
                        break;
                }
            }
        }

        private void buttonSetNumberMonitoredZones_Click(object sender, EventArgs e)
        {
            DialogResult myresult;
            // Asks for confirmation before changing zones. Choosing No sends nothing.
            myresult = MessageBox.Show(this, "This will remove any existing Zone definitions, and any existing connections to them.\n\nAre you certain that you want to do this?", "Set Zones", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (myresult == DialogResult.Yes)
            {
                bool myok = true;
                decimal mydecimal = 0;
                try
                {
                    // Convert.ToDecimal throws for empty or non-numeric text. The catch turns any
                    // such exception into a message and blocks the send.
                    mydecimal = Convert.ToDecimal(textNumZones.Text);
                }
                catch
                {
                    MessageBox.Show("Number of Monitored Zones should be a number", "Number of Monitored Zones Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    myok = false;
                }
                if (myok)
                {
                    // Accepts 0 through 64 inclusive. Out-of-range input is cleared from the box.
                    if (mydecimal > 64 || mydecimal < 0)
                    {
                        MessageBox.Show("Number of Monitored Zones should be between 0-64", "Number of Monitored Zones Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        textNumZones.Text = "";
                        myok = false;
                    }
                }
                if (myok)
                {
                    // Sends SETNUMZONES with a NUMZONES parameter. The box's text is sent, not the
                    // parsed decimal, so "08" goes out as "08".
                    DriverCommand mycommand = new DriverCommand(0, "SETNUMZONES", "", false);
                    mycommand.AddStaticParameter("NUMZONES", "INTEGER", textNumZones.Text);
                    Send(mycommand.Data);
                }
            }
        }

        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            // Subscribing before GetProperties means any events that call raises already reach
            // OnEvent. The lines after it then read the driver's fields directly, so the page is
            // filled whether or not events were raised.
            m_driver.OnEvent += new EventHandlerEvent(this.OnEvent);
            m_driver.GetProperties();
            textNumZones.Text = m_driver.NumZones.ToString();
            debugTextBox.Text = m_driver.DebugText;
            DecodedText.Text = m_driver.m_decodedtext;
            // Mirrors DebugOn. Because Checked is set in code, no Click fires and no DebugToggle
            // is sent.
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
        /// A CheckBox toggles its state before raising Click, so Checked already holds the new
        /// value here. The command sends Debug as "1" when checked and "0" when not.
        /// </summary>
        private void checkBox1_Clicked(object sender, System.EventArgs e)
        {
            DriverCommand mycommand = new DriverCommand(0, "DebugToggle", "", false);
            if (checkBox1.Checked)
            {
                mycommand.AddStaticParameter("Debug", "INTEGER", "1");
            }
            else
            {
                mycommand.AddStaticParameter("Debug", "INTEGER", "0");
            }
            Send(mycommand.Data);
        }

        private void buttonDigit_Click(object sender, EventArgs e)
        {
        }
    }
}
