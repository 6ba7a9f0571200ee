/*
 * Provides the driver's properties page: it shows the zone count, the serial debug state and a
 * decoded view of the last serial line, and turns clicks into DriverCommand messages sent through
 * the driver's DataToDriver. On Load it subscribes to the driver's OnEvent, requests properties
 * and fills the controls from the driver's cached values. Later updates arrive through OnEvent,
 * which moves itself onto the UI thread before touching any control. Interpret decodes a received
 * line by its two-letter type, and the decoded string is written back to the driver so a newly
 * built page can show it.
 */
using System;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace securitysystem_232_honeywell_apex_6100
{
	public partial class PropertiesControl : UserControl
	{
		/// <summary>
		/// This page reads the shared driver's cached fields and, for the debug strings, clears or
		/// overwrites them directly.
		/// </summary>
		readonly Driver m_driver;
		public PropertiesControl( Driver driver )
		{
			InitializeComponent();
			m_driver = driver;
		}

	    private void Send(string data)
		{
			m_driver.DataToDriver( data );
		}
		
        private void buttonSetNumberMonitoredZones_Click(object sender, EventArgs e)
        {
            // validate number of monitored zones
			bool good = true;
			decimal iZones = 0;
			try
			{
				iZones = Convert.ToDecimal(textNumZones.Text);
			}
			catch
			{
				MessageBox.Show("Number of Monitored Zones should be a number",
					"Number of Monitored Zones Error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			
				good = false;
			}
			if (good)
			{
			    // Bounds are inclusive: 0 and 96 pass, while 97 shows the error and clears the
			    // box; a non-number keeps its text and shows only the first message.
			    if ((iZones < 0) || (iZones > 96))
			    {
					MessageBox.Show("Number of Monitored Zones should be between 0-96",
						"Number of Monitored Zones Error",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				
					textNumZones.Text = "";
					good = false;
			    }
			}

			if(good)
			{
				// valid monitored zones
		        DriverCommand cmd = new DriverCommand(0,"SETNUMZONES","",false);
		        // The text is sent exactly as typed, not the parsed value.
		        cmd.AddStaticParameter("NUMZONES", "INTEGER", textNumZones.Text);

		        Send(cmd.Data);

			}
        }

        private void PropertiesControl_Load(object sender, EventArgs e)
        {
			// The matching unsubscribe is in Dispose, so the driver stops calling this control
			// once it is disposed.
			m_driver.OnEvent += OnEvent;

			// The request is only sent here; the lines below show the driver's cached values at
			// once, and any later reply updates the controls through OnEvent.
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
        }

        private void OnEvent(Event e, string val)
        {
            // Driver events can arrive on another thread; BeginInvoke queues this same handler
            // with the same arguments on the UI thread and returns without waiting.
            if (this.InvokeRequired)
            {
                EventHandlerEvent eventHandler = new EventHandlerEvent(OnEvent);
                this.BeginInvoke(eventHandler, new object[] { e, val });
                return;
            }


            switch ((Event)e)
            {
                case Event.SerialDebug:
                    // Only "0" clears the display and the driver's cached strings and resets the
                    // indicator to image 4; any other value leaves everything as it is.
                    if (val == "0")
                    {
                        debugTextBox.Text = "";
                        DecodedText.Text = "";
                        m_driver.m_decodedtext = "";
                        m_driver.m_propDebugText = "";
                        buttonDigit.ImageIndex = 4;
                    }
                    break;
				case Event.AutoSetup:
					AutoSetupText.Text = val;
					break;
                case Event.NumZones:
                    textNumZones.Text = val;
                    break;

                case Event.DebugText:
                    // Setting Checked in code raises no Click, so marking debugging as on here
                    // sends no DebugToggle command.
                    checkBox1.Checked = true;
                    debugTextBox.Text = val;
                    DecodedText.Text = Interpret(val);
                    m_driver.m_decodedtext = (string) DecodedText.Text;

                    // The indicator alternates between images 1 and 0 on each received line; from
                    // 3 or 4 it goes to 1.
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
	                // Image 3 marks the error until the next debug line switches the indicator to
	                // 1.
	                buttonDigit.ImageIndex = 3;
	                debugTextBox.Text = val;
	                DecodedText.Text = "RS232 Error";
                    break;
            }
        }

        private string Interpret(string val)
        {
			// Each index equals the NQ event-type byte, so entries must stay in this order; type
			// codes 0x00 to 0x30 have text.
			string [] EventCodes;
			
			//	Ordering of events is important... this array matched the event array 
			EventCodes = new string [49] 
				{
				"Exterior Instant", 					//	[0]
				"Exterior Delay 1",						//	[1]
				"Exterior Delay 2",						//	[2]
				"Interior Instant",						//	[3]
				"Interior Delay 1",						//	[4]
				"Interior Delay 2",						//	[5]
				"Fire",									//	[6]
				"Panic",								//	[7]
				"Silent", 								//	[8]
				"Emergency",							//	[9]
				"Follower",								//	[10]
				"Aux type 1 or 2",						//	[11]
				"Duress",								//	[12]
				"Duress not Armed",						//	[13]		
				"Zone restore after Activate",			//	[14]
				"Transmitter low battery",				//	[15]
				"Transmitter low battery restore",		//	[16]		
				"Zone trouble",							//	[17]
				"Zone trouble restore",					//	[18]		
				"Fuse trouble",							//	[19]
				"Fuse trouble restore",					//	[20]	
				"Phone line restore",					//	[21]
				"Disarm",								//	[22]
				"Disarm after activate",				//	[23]	
				"Arm",									//	[24]
				"Arm with zones open",					//	[25]	
				"Ctrl low battery",						//	[26]
				"Ctrl battery restore",					//	[27]
				"AC Fail",								//	[28]					
				"AC restore",							//	[29]
				"User Communicator test",				//	[30]			
				"Auto Communicator test",				//	[31]
				"Cancel alert",							//	[32]	
				"Zone bypass",							//	[33]
				"Zone unbypass",						//	[34]
				"Day zone trouble",						//	[35]
				"Day zone trouble restore",				//	[36]		
				"UP/Download attempt",					//	[37]	
				"Program mode entered",					//	[38]	
				"Fail to disarm",						//	[39]
				"Fail to arm",							//	[40]
				"HWB416 trouble",						//	[41]	
				"HWB416 trouble restore",				//	[42]							
				"Zone open",				    		//	[43]		
				"Zone restore (close)",		   		//	[44]		
				"Zone Tamper",		  				//	[45]
				"Zone Tamper restore",	  			//	[46]
				"Radio Fail",  						//	[47]
				"Radio Restore"						//	[48]							
				};
					
	
			
			string strEventText, strMessageType;
			int iEventValue, iZoneUser;
			
			strEventText = "";
			strMessageType = "";
			
			// The first two characters pick the message type; a shorter val is kept whole and
			// matches no type. An AS report reads up to index 9.
			strMessageType =  val.Length < 2 ? val : val.Substring(0,2);
			switch (strMessageType)
			{
				case "AS":

					//	Value [0-5]
					//	Display column for partition 1
					//	Display column for partition 2	(If applicable)

					strEventText = strMessageType + " Arming Status Report (" + 
						val.Substring( 2, 1 ) + ") (" +
						val.Substring( 3, 1 ) + ") (" +
						val.Substring( 4, 1 ) + ") (" +
						val.Substring( 5, 1 ) + ") (" +
						val.Substring( 6, 1 ) + ") (" +
						val.Substring( 7, 1 ) + ") (" +
						val.Substring( 8, 1 ) + ") (" +
						val.Substring( 9, 1 ) + ") ";
				
					break;

				
				case "ZS":
					//	Value [8-11]
					//	Zone status update. 4 bits is group of er096 zone states... see FULL AlarmNet API
					strEventText = strMessageType + " Zone Status Report";
					break;

				
				case "NQ":
					//	Value [0-6]
					//	format 'NQnnuuuuxx'
					//		nn is event type, uuuu is zone/user, xx is partition if 6 partition... otherwise high byte of 'uuuu'
					strMessageType =  val.Substring(0,2) + " System Event -- ";
					// Example: "NQ1803" gives type 0x18 = 24, "Arm", and zone/user 0x03 + 1 = 4,
					// producing "NQ System Event -- Arm (Zone / User 4)".
					iEventValue = int.Parse(val.Substring(2,2), System.Globalization.NumberStyles.AllowHexSpecifier );
					// Only the two hex digits at indices 4 and 5 are read, and 1 is added so the
					// number shown counts from 1.
					iZoneUser = int.Parse(val.Substring(4,2), System.Globalization.NumberStyles.AllowHexSpecifier ) + 1;
						
					strEventText = strMessageType + EventCodes[iEventValue] + " (Zone / User " + iZoneUser + ")";
					break;

				
				case "ZP":
					strEventText =  strMessageType + " Zone Partition Report";
					break;

				
				case "CS":
					strEventText = strMessageType + " Control Channel Status Report";
					break;

				
				case "NK":
					strEventText = strMessageType + " Keystroke Notification";
					break;

				case "LR":
					strEventText = strMessageType + " Location Read";
					break;

				
				// Any prefix not listed above yields "Unknown Command" with no type letters.
				default:
					strEventText = "Unknown Command";
					break;
			}
		
			return strEventText;
        }

        private void checkBox1_Clicked(object sender, System.EventArgs e)
        {
			// By the time Click fires, the box has already toggled, so Checked holds the new
			// state, which is sent as Debug 1 or 0.
			DriverCommand cmd = new DriverCommand(0,"DebugToggle","",false);
			if(checkBox1.Checked)
	            cmd.AddStaticParameter("Debug", "INTEGER", "1");
			else
	            cmd.AddStaticParameter("Debug", "INTEGER", "0");

            Send(cmd.Data);

        }

        private void button1_Click(object sender, System.EventArgs e)
        {

            DriverCommand cmd = new DriverCommand(0,"LocationRead","",false);
            Send(cmd.Data);
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
			// The note blocks until it is dismissed, so the status text and the AutoSetup command
			// follow only after OK.
			MessageBox.Show("Note that 'Panel Locations Setup' does NOT create bindings on the panel.\n\nTo create contact bindings on the panel, you must enter the number of monitored zones and press 'Set'.","Note",MessageBoxButtons.OK,MessageBoxIcon.Information);		
			// This placeholder stays until an AutoSetup event replaces it with the driver's
			// reported text.
			AutoSetupText.Text = "Checking panel settings...";
            DriverCommand cmd = new DriverCommand(0,"AutoSetup","",false);
            Send(cmd.Data);

        }

        private void button1_Click_1(object sender, System.EventArgs e)
        {
			// Undo shares the status label with setup, so whichever AutoSetup reply arrives last
			// is what is shown.
			AutoSetupText.Text = "Checking panel settings...";
            DriverCommand cmd = new DriverCommand(0,"UndoAutoSetup","",false);
            Send(cmd.Data);
        }

    }
}
