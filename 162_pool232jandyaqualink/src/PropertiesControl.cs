/*
 * PropertiesControl is a WinForms panel that shows and changes a pool driver's settings. On Load
 * it subscribes to Driver.OnEvent, asks the driver for its properties and fills the controls from
 * the driver's cached fields. OnEvent moves each event onto the UI thread, then updates the
 * received text, its decoded meaning and the status button image. The click handlers build
 * DriverCommand objects and hand their Data to the driver. It unsubscribes when the control is
 * disposed.
 */
using System;
using System.Windows.Forms;

using Quasario.Common.Driver;

namespace pool_232_jandy_aqualink {
  public partial class PropertiesControl : System.Windows.Forms.UserControl {
    /// <summary>
    /// Set once in the constructor; the control both reads and writes the driver's public fields.
    /// </summary>
    private readonly Driver m_driver;

    // ***************************************
    public PropertiesControl(Driver driver)
    {
      // InitializeComponent must run first so the controls exist; subscribing waits until Load.
      InitializeComponent();
      m_driver = driver;
    }

    // ***************************************

    private void Send(string data)
    {
      m_driver.DataToDriver(data);
    }

      // ***************************************

          private string Interpret(string val)
          {
              string Code;
              string Data;

              // The layout read here is one leading character, a two-digit code at indexes 1–2 and
              // data from index 5. For example "A99 B123" gives Code "99" and Data "123",
              // returning "99 UNEXPECTED COMMAND STATUS 123".
              if (val.Length < 4)
              {
                  return "CODE TOO SHORT";
              }

              Code = val.Substring(1,2);

              if (val.Length>4)
              {
                  // Index 4 is skipped, so a five-character string still yields an empty Data.
                  Data = val.Substring(5);
              }
              else
              {
                  Data = "";
              }

              switch (Code)
              {
                  case "00":
                      return Code + " COMMAND REPLY";
                  case "01":
                      return Code + " INVALID COMMAND";
                  case "02":
                      return Code + " BAD COMMAND FORM";
                  case "03":
                      return Code + " BAD CHAR PAST COMMAND";
                  case "04":
                      return Code + " BAD START COMMAND CHAR";
                  case "05":
                      return Code + " BAD COMMAND ARG";
                  case "06":
                      return Code + " SERIAL ADAPTER IS OFFLINE";
                  case "07":
                      return Code + " CTRL OPERATION FAILED";
                  case "08":
                      return Code + " SETPT OPERATION FAILED";
                  case "09":
                      return Code + " 485 PROTOCOL ERROR";
                  case "10":
                      return Code + " 485 POLL TIME OUT";
                  case "11":
                      return Code + " 485 SETVALUE TIME OUT ";
                  case "12":
                      return Code + " 485 GETVALUE TIME OUT";
                  case "13":
                      return Code + " 232 BFR OVERFLOW";
                  case "14":
                      return Code + " CHECKSUM ERROR";
                  case "15":
                      return Code + " SIO LPBK ERROR";
                  case "16":
                      return Code + " EEPROM R/W TEST ERROR";
                  case "17":
                      return Code + " INTERNAL ERROR";
                  case "18":
                      return Code + " VALUE IS UNAVAILABLE";
                  case "19":
                      return Code + " SENSOR IS OPEN";
                  case "20":
                      return Code + " SENSOR IS SHORTED";
                  case "21":
                      return Code + " AUX NOT ASSIGNED TO DIMMER";
                  case "22":
                      return Code + " AUX OFF: DIMMER CTL IGNORED";
                  case "23":
                      return Code + " OPTION SWITCH NOT SET";
                  case "24":                      
                      return Code + "\tOPTION SWITCH IS SET";
                  case "25":
                      return Code + " FUNCTION IS LOCKED OUT";
                  case "26":
                      return Code + " PUMP HIGH NOT ON";
                  case "27":
                      return Code + " NOT WHEN SPILLOVER ACTIVE";
                  case "28":
                      return Code + " NOT WHEN FREEZE IS ON";
                  case "29":
                      return Code + " NOT WHEN SPA IS ON";
                  case "30":
                      return Code + " SERVICE MODE IS ACTIVE";
                  case "31":
                      return Code + " TIMEOUT MODE IS ACTIVE";
                  case "99":
                      // Code 99 is the only case that appends the data part.
                      return (Code + " UNEXPECTED COMMAND STATUS " + Data);
                  default:
                      // Any other pair of characters ends up here, including non-digits.
                      return "Unknown Command";
              }
          }

      // *********************************************************************
          private void OnEvent(Event e, String val)
          {

      // Events may arrive on a non-UI thread. BeginInvoke queues the same call on the UI thread
      // and returns at once, and the queued call then passes this check.
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new EventHandlerEvent(OnEvent), new object[] { e, val });
        return;
      }

      switch (e)
      {
        case (Event.SerialDebug):
          // Only "0" clears the display; any other value leaves it as it is. Clearing the driver's
          // cached fields as well means a later Load also starts blank, and image 4 is the
          // designer's starting image.
          if(val == "0")
          {
            debugTextBox.Text = "" ;
            DecodedText.Text = "" ;

            m_driver.m_decodedtext = "";
            m_driver.m_propDebugText = "";

            button1.ImageIndex = 4;

          }
        break;
        case Event.HasSolarChanged: 
          hasSolarCheckBox.Checked = Convert.ToBoolean(val);
        break;
        case Event.DebugText:
          {
            // Incoming debug text implies debugging is on. Setting Checked in code does not raise
            // the Click handler, so no DEBUGTOGGLE command is sent.
            checkBox1.Checked = true;   // Defaults to true when the value comes in

            debugTextBox.Text = val;
            DecodedText.Text = Interpret(val);

            // The decoded text is cached on the driver so a later instance of this control can
            // show it on Load.
            m_driver.m_decodedtext = DecodedText.Text;

            // The image flips between 0 and 1 on each message, so repeated messages make it blink.
            // From the error image 3 or the reset image 4 it goes to 1.
            if(button1.ImageIndex == 1)
            {
              button1.ImageIndex = 0;
            }
            else
            {
              button1.ImageIndex = 1;
            }

         } // END DEBUGTEXT

        break;
        case (Event.RecvError):
          {

            // Image 3 marks the error until the next DebugText or a serial-debug reset.
            button1.ImageIndex = 3;
            debugTextBox.Text = val;
            DecodedText.Text = "RS232 Error";
          }
          break;
      }
    }

    // ******************************************
    private void PropertiesControl_Load(object sender, System.EventArgs e)
    {
      this.Disposed += new EventHandler(PropertiesControl_Disposed);
      // Subscribing before GetProperties means replies to that request reach this handler.
      m_driver.OnEvent += new EventHandlerEvent(OnEvent); 
      m_driver.GetProperties();

      // Cached values appear at once; events from the GetProperties replies overwrite them later.
      debugTextBox.Text = m_driver.DebugText;
      DecodedText.Text = m_driver.m_decodedtext;
      hasSolarCheckBox.Checked = m_driver.HasSolar;

      if(m_driver.DebugOn)
      {
        checkBox1.Checked = true;
      }
      else
      {
        checkBox1.Checked = false;
      }

    }

    // ******************************************
    private void PropertiesControl_Disposed(object sender, System.EventArgs e)
    {
      // Stops the driver from raising events into a disposed control.
      m_driver.OnEvent -= new EventHandlerEvent(OnEvent);
    }

    // ******************************************
    private void checkBox1_Clicked(object sender, System.EventArgs e)
    {
      // Click fires after the box has toggled, so Checked already holds the new state to send as 1
      // or 0.
      DriverCommand cmd = new DriverCommand(0,"DEBUGTOGGLE","",false);

      if (checkBox1.Checked)
      {
        cmd.AddStaticParameter("DEBUG", "INTEGER", "1");
      }
      else
      {
        cmd.AddStaticParameter("DEBUG", "INTEGER", "0");
      }
      Send(cmd.Data);
    }

    // ******************************************
    private void button2_Click(object sender, System.EventArgs e)
    {
      try
      {
        // The text from textBox2 is sent unchanged as the DATA string.
        DriverCommand cmd = new DriverCommand(0, "RAWDATA", "", false);
        cmd.AddStaticParameter("DATA", "STRING", textBox2.Text);
        Send(cmd.Data);
      }
      catch (Exception Ex)
      {
        Ex.Message.ToString();
      }
    }

    // ******************************************
    private void celsiusSelected_Click(object sender, System.EventArgs e)
    {
      // Both scale handlers use the CELSIUS parameter name; only its value, "C" or "F", picks the
      // scale.
      DriverCommand cmd = new DriverCommand(0, "SCALE", "", false);
      cmd.AddStaticParameter("CELSIUS", "STRING", "C");
      Send(cmd.Data);
    }

    // ******************************************
    private void fahrenheitSelected_Click(object sender, System.EventArgs e)
    {
      DriverCommand cmd = new DriverCommand(0, "SCALE", "", false);
      cmd.AddStaticParameter("CELSIUS", "STRING", "F");
      Send(cmd.Data);
    }

    private void hasSolarCheckBox_Click(object sender, EventArgs e)
    {
      // The driver's cached flag is updated before the command goes out, so it matches the
      // checkbox without waiting for a reply.
      m_driver.HasSolar = hasSolarCheckBox.Checked;
      DriverCommand cmd = new DriverCommand(0, "HASSOLAR", "", false);
      cmd.AddStaticParameter("HASSOLAR", "BOOL", m_driver.HasSolar.ToString());
      // Goes straight to DataToDriver, the same call that Send makes.
      m_driver.DataToDriver(cmd.Data);
    }
  }     // End public partial class PropertiesControl : System.Windows.Forms.UserControl
}     // End namespace
