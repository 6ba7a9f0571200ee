/*
 * Provides the driver's properties panel: it shows the zone count, the last serial command with a
 * decoded name, and a status image, and it sends the zone-count and debug-toggle commands. On load
 * it subscribes to the driver's OnEvent, requests properties, and fills its fields from the values
 * the driver has cached. Events from other threads are moved onto the UI thread before any control
 * is touched. The Dispose method in the designer part removes the subscription again.
 */
using System;
using System.Windows.Forms;
using Quasario.Common.Driver;


namespace securitysystem_232_genetworx
{
    public partial class PropertiesControl : UserControl
    {

        /// <summary>
        /// Set once in the constructor; the event handlers use it to send commands and to store
        /// display state that outlives this control.
        /// </summary>
        readonly Driver m_driver;
        public PropertiesControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
        }

        void Send(string data)
        {
            m_driver.DataToDriver(data);
        }







        /// <summary>
        /// Maps the first two characters, read as a hexadecimal message type, to a readable name.
        /// Text shorter than two characters gives an empty string. Characters that are not hex make
        /// int.Parse throw. Any code that no branch matches returns "Unknown Command".
        /// </summary>
        private string Interpret(string val)
        {

            if (val.Length < 2)
                return "";

            // For example, "1D0A" gives "1D", which is 29 and returns "Positive ACK"; "0B..."
            // gives 11 and returns "Keypad Message Received".
            int cmd = int.Parse(val.Substring(0, 2), System.Globalization.NumberStyles.AllowHexSpecifier);

            if (cmd == (int)0x0) return "Unused";
            if (cmd == (int)0x01) return "Interface Configuration Message";
            if (cmd == (int)0x02) return "Trapped Generic Buss Cmd";
            if (cmd == (int)0x03) return "Zone Name Message";
            if (cmd == (int)0x04) return "Zone Status Message";
            if (cmd == (int)0x05) return "Zones Snapshot Message";
            if (cmd == (int)0x06) return "Partition Status Message";
            if (cmd == (int)0x07) return "Partitions Snapshot Message";
            if (cmd == (int)0x08) return "System Status Message";
            if (cmd == (int)0x09) return "X-10 Message Received";

            if (cmd == (int)0x0A) return "Log Event Message";
            if (cmd == (int)0x0B) return "Keypad Message Received";
            if (cmd == (int)0x0C) return "Reserved for ITI, Downloader";
            if (cmd == (int)0x0D) return "Reserved for ITI, TCP/IP";
            if ((cmd == (int)0x0E) || (cmd == (int)0x0F))
                return "Reserved";
            if (cmd == (int)0x10) return "Program Data Reply";
            if (cmd == (int)0x11) return "Reserved";

            if (cmd == (int)0x12) return "User Information Reply";
            if ((cmd >= (int)0x13) && (cmd <= (int)0x17))
                return "Reserved";

            if (cmd == (int)0x19) return "Clock /Calendar Reply";

            if ((cmd >= (int)0x1A) && (cmd <= (int)0x1B))
                return "Reserved";

            if (cmd == (int)0x1C) return "Command / Request Failed";
            if (cmd == (int)0x1D) return "Positive ACK";
            if (cmd == (int)0x1E) return "Negative ACK";
            if (cmd == (int)0x1F) return "Message Rejected";

            return "Unknown Command";
        }


        /// <summary>
        /// Runs on the UI thread. A call from another thread is posted with BeginInvoke and returns
        /// at once, so the switch runs later.
        /// </summary>
        private void OnEvent(Event e, string val)
        {

            if (this.InvokeRequired)
            {
                EventHandlerEvent eh = new EventHandlerEvent(OnEvent);
                object[] parms = new object[2];
                parms[0] = e;
                parms[1] = val;
                BeginInvoke(eh, parms);
                return;
            }

            switch (e)
            {
                case Event.SerialDebug:
                    // Debug off clears the text boxes and the driver's cached copies, so a later
                    // Load does not show stale text. Any other value leaves the display as it is.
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

                case Event.DebugText:
                    // Setting Checked from code does not raise Click, so this does not send a
                    // DebugToggle command.
                    checkBox1.Checked = true;
                    debugTextBox.Text = val;
                    DecodedText.Text = Interpret(val);
                    m_driver.m_decodedtext = DecodedText.Text;
                    // The image swaps between indexes 0 and 1 on each received command, so
                    // repeated identical commands still change what is shown.
                    if (buttonDigit.ImageIndex == 1)
                        buttonDigit.ImageIndex = 0;
                    else
                        buttonDigit.ImageIndex = 1;
                    break;

                case Event.RecvError:
                    buttonDigit.ImageIndex = 3;
                    debugTextBox.Text = val;
                    DecodedText.Text = "RS232 Error";
                    break;


                default:
                    break;
            }
        }

        /// <summary>
        /// Checks that the text converts to a number between 0 and 250 inclusive before sending
        /// SETNUMZONES. For example, 251 shows the range message and clears the box, and "abc"
        /// shows the format message.
        /// </summary>
        private void buttonSetNumberMonitoredZones_Click(object sender, EventArgs e)
        {
            bool ok = true;
            decimal val = 0;
            try
            {
                val = Convert.ToDecimal(textNumZones.Text);
            }
            catch
            {
                MessageBox.Show("Number of Monitored Zones should be a number",
                    "Number of Monitored Zones Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                ok = false;
            }

            if (ok)
                if ((val < 0) || (val > 250))
                {
                    MessageBox.Show("Number of Monitored Zones should be between 0-250",
                        "Number of Monitored Zones Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    textNumZones.Text = "";
                    ok = false;
                }

            if (ok)
            {
                DriverCommand cmd = new DriverCommand(0, "SETNUMZONES", "", false);
                // The text in the box is sent, not the converted value.
                cmd.AddStaticParameter("NUMZONES", "INTEGER", textNumZones.Text);
                Send(cmd.Data);
            }
        }


        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            // The subscription comes before GetProperties, so events raised from then on reach
            // this control.
            m_driver.OnEvent += new EventHandlerEvent(OnEvent);

            m_driver.GetProperties();

            // Filled from the values the driver has cached; later events overwrite them.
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
        }

        /// <summary>
        /// Click is raised after the checkbox toggles, so Checked already holds the new state and
        /// is sent as Debug 1 or 0.
        /// </summary>
        private void checkBox1_Clicked(object sender, EventArgs e)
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
    }
}
