/*
 * Builds the driver's properties panel from designer-made Windows Forms controls; each user action
 * creates a DriverCommand with one static parameter and passes its Data to the shared Driver
 * through DataToDriver. Data comes back through three driver events, NumStatsChanged, ScaleChanged
 * and OnEvent, and each handler first queues itself onto the UI thread with BeginInvoke before
 * touching controls. The constructor subscribes to the first two, Load subscribes OnEvent and
 * pulls the driver's stored debug text, and HandleDestroyed removes all three. Interpret turns
 * received serial lines into readable sentences, which are also stored in the driver's
 * m_decodedtext so Load can show them again.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Quasario.Common.Driver;

namespace thermostat_485_rallania
{
    public class PropertiesControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Owns the image list and timer created in InitializeComponent, so Dispose releases them
        /// together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label DecodedText;
        private System.Windows.Forms.Button buttonDigit;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.TextBox debugTextBox;
        private System.Windows.Forms.CheckBox checkBoxModeStatus;
        private System.Windows.Forms.CheckBox checkBoxEquipmentStatus;
        private System.Windows.Forms.CheckBox checkBoxFanStatus;
        private System.Windows.Forms.CheckBox checkBoxCustomText;
        private System.Windows.Forms.TextBox textBoxCustom;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Timer timerTextChanged;
        private System.Windows.Forms.RadioButton radioButtonFahrenheit;
        private System.Windows.Forms.RadioButton radioButtonCelsius;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonNumStats;
        private System.Windows.Forms.TextBox textBoxNumStats;
        /// <summary>
        /// Shared driver instance: commands go to it and its events come from it. The constructor
        /// and Load use it without a null check, so it must be set.
        /// </summary>
        private Driver m_driver;
        private System.Windows.Forms.TextBox SendtextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button SendButton;
        /// <summary>
        /// Counts non-blank DebugText events; when it reaches 2 it resets to 0 and buttonDigit
        /// flips between images 0 and 1, so the indicator changes on every second received line.
        /// </summary>
        private int m_roller;

        public PropertiesControl(Driver driver)
        {
            InitializeComponent();

            //use the code below to hook up events
            m_driver = driver;
            // Subscribed here rather than in Load, so these updates can arrive before the control
            // is shown; HandleDestroyed removes them.
            m_driver.NumStatsChanged += new NumStatsChangedHandler(OnNumStatsChanged);
            m_driver.ScaleChanged += new ScaleChangedHandler(OnScaleChanged);
            this.HandleDestroyed += new System.EventHandler(PropertiesControl_HandleDestroyed);

            // The timer stays off until the custom text box is edited; textBoxCustom_TextChanged
            // starts it.
            timerTextChanged.Enabled = false;
            timerTextChanged.Stop();
            m_roller = 0;

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PropertiesControl));
            this.DecodedText = new System.Windows.Forms.Label();
            this.buttonDigit = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.debugTextBox = new System.Windows.Forms.TextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBoxModeStatus = new System.Windows.Forms.CheckBox();
            this.checkBoxEquipmentStatus = new System.Windows.Forms.CheckBox();
            this.checkBoxFanStatus = new System.Windows.Forms.CheckBox();
            this.checkBoxCustomText = new System.Windows.Forms.CheckBox();
            this.textBoxCustom = new System.Windows.Forms.TextBox();
            this.radioButtonFahrenheit = new System.Windows.Forms.RadioButton();
            this.radioButtonCelsius = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.buttonNumStats = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxNumStats = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.timerTextChanged = new System.Windows.Forms.Timer(this.components);
            this.SendtextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SendButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // DecodedText
            // 
            this.DecodedText.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DecodedText.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.DecodedText.Location = new System.Drawing.Point(40, 424);
            this.DecodedText.Name = "DecodedText";
            this.DecodedText.Size = new System.Drawing.Size(423, 27);
            this.DecodedText.TabIndex = 38;
            // 
            // buttonDigit
            // 
            this.buttonDigit.BackColor = System.Drawing.Color.Transparent;
            this.buttonDigit.CausesValidation = false;
            this.buttonDigit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDigit.ForeColor = System.Drawing.SystemColors.Window;
            this.buttonDigit.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonDigit.ImageIndex = 0;
            this.buttonDigit.ImageList = this.imageList1;
            this.buttonDigit.Location = new System.Drawing.Point(407, 392);
            this.buttonDigit.Name = "buttonDigit";
            this.buttonDigit.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonDigit.Size = new System.Drawing.Size(24, 24);
            this.buttonDigit.TabIndex = 37;
            this.buttonDigit.TabStop = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.debugTextBox);
            this.groupBox1.Location = new System.Drawing.Point(24, 360);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(450, 101);
            this.groupBox1.TabIndex = 39;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Last Serial Command Received ";
            // 
            // debugTextBox
            // 
            this.debugTextBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.debugTextBox.Location = new System.Drawing.Point(16, 31);
            this.debugTextBox.Name = "debugTextBox";
            this.debugTextBox.Size = new System.Drawing.Size(360, 20);
            this.debugTextBox.TabIndex = 5;
            this.debugTextBox.Text = "";
            // 
            // checkBox1
            // 
            this.checkBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBox1.Location = new System.Drawing.Point(24, 328);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkBox1.Size = new System.Drawing.Size(176, 24);
            this.checkBox1.TabIndex = 34;
            this.checkBox1.Text = " Serial Debug";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBoxModeStatus
            // 
            this.checkBoxModeStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxModeStatus.Location = new System.Drawing.Point(16, 48);
            this.checkBoxModeStatus.Name = "checkBoxModeStatus";
            this.checkBoxModeStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkBoxModeStatus.Size = new System.Drawing.Size(416, 24);
            this.checkBoxModeStatus.TabIndex = 46;
            this.checkBoxModeStatus.Text = " Show Mode Status";
            this.checkBoxModeStatus.CheckedChanged += new System.EventHandler(this.checkBoxModeStatus_CheckedChanged);
            // 
            // checkBoxEquipmentStatus
            // 
            this.checkBoxEquipmentStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxEquipmentStatus.Location = new System.Drawing.Point(16, 96);
            this.checkBoxEquipmentStatus.Name = "checkBoxEquipmentStatus";
            this.checkBoxEquipmentStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkBoxEquipmentStatus.Size = new System.Drawing.Size(416, 24);
            this.checkBoxEquipmentStatus.TabIndex = 47;
            this.checkBoxEquipmentStatus.Text = " Show Equipment Status";
            this.checkBoxEquipmentStatus.CheckedChanged += new System.EventHandler(this.checkBoxEquipmentStatus_CheckedChanged);
            // 
            // checkBoxFanStatus
            // 
            this.checkBoxFanStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxFanStatus.Location = new System.Drawing.Point(16, 72);
            this.checkBoxFanStatus.Name = "checkBoxFanStatus";
            this.checkBoxFanStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkBoxFanStatus.Size = new System.Drawing.Size(416, 24);
            this.checkBoxFanStatus.TabIndex = 48;
            this.checkBoxFanStatus.Text = " Show Fan Status";
            this.checkBoxFanStatus.CheckedChanged += new System.EventHandler(this.checkBoxFanStatus_CheckedChanged);
            // 
            // checkBoxCustomText
            // 
            this.checkBoxCustomText.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxCustomText.Location = new System.Drawing.Point(16, 24);
            this.checkBoxCustomText.Name = "checkBoxCustomText";
            this.checkBoxCustomText.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkBoxCustomText.Size = new System.Drawing.Size(216, 24);
            this.checkBoxCustomText.TabIndex = 49;
            this.checkBoxCustomText.Text = " Custom Text (32 Characters): ";
            this.checkBoxCustomText.CheckedChanged += new System.EventHandler(this.checkBoxCustomText_CheckedChanged);
            // 
            // textBoxCustom
            // 
            this.textBoxCustom.Location = new System.Drawing.Point(248, 32);
            this.textBoxCustom.MaxLength = 32;
            this.textBoxCustom.Name = "textBoxCustom";
            this.textBoxCustom.Size = new System.Drawing.Size(184, 20);
            this.textBoxCustom.TabIndex = 50;
            this.textBoxCustom.Text = "";
            this.textBoxCustom.TextChanged += new System.EventHandler(this.textBoxCustom_TextChanged);
            // 
            // radioButtonFahrenheit
            // 
            this.radioButtonFahrenheit.Checked = true;
            this.radioButtonFahrenheit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonFahrenheit.Location = new System.Drawing.Point(168, 24);
            this.radioButtonFahrenheit.Name = "radioButtonFahrenheit";
            this.radioButtonFahrenheit.Size = new System.Drawing.Size(120, 24);
            this.radioButtonFahrenheit.TabIndex = 51;
            this.radioButtonFahrenheit.TabStop = true;
            this.radioButtonFahrenheit.Text = " Fahrenheit";
            this.radioButtonFahrenheit.Click += new System.EventHandler(this.radioButtonFahrenheit_Checked);
            // 
            // radioButtonCelsius
            // 
            this.radioButtonCelsius.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonCelsius.Location = new System.Drawing.Point(304, 24);
            this.radioButtonCelsius.Name = "radioButtonCelsius";
            this.radioButtonCelsius.Size = new System.Drawing.Size(120, 24);
            this.radioButtonCelsius.TabIndex = 52;
            this.radioButtonCelsius.Text = " Celsius";
            this.radioButtonCelsius.Click += new System.EventHandler(this.radioButtonCelsius_Checked);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBoxCustom);
            this.groupBox2.Controls.Add(this.checkBoxCustomText);
            this.groupBox2.Controls.Add(this.checkBoxFanStatus);
            this.groupBox2.Controls.Add(this.checkBoxModeStatus);
            this.groupBox2.Controls.Add(this.checkBoxEquipmentStatus);
            this.groupBox2.Location = new System.Drawing.Point(24, 136);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(450, 128);
            this.groupBox2.TabIndex = 54;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " LCD Display Options ";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.buttonNumStats);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.textBoxNumStats);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.radioButtonCelsius);
            this.groupBox3.Controls.Add(this.radioButtonFahrenheit);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Location = new System.Drawing.Point(24, 24);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(450, 104);
            this.groupBox3.TabIndex = 55;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = " Global Thermostat Setup ";
            // 
            // buttonNumStats
            // 
            this.buttonNumStats.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonNumStats.Location = new System.Drawing.Point(360, 64);
            this.buttonNumStats.Name = "buttonNumStats";
            this.buttonNumStats.TabIndex = 56;
            this.buttonNumStats.Text = "Set";
            this.buttonNumStats.Click += new System.EventHandler(this.buttonNumStats_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(192, 23);
            this.label3.TabIndex = 55;
            this.label3.Text = "Number of Thermostats";
            // 
            // textBoxNumStats
            // 
            this.textBoxNumStats.Location = new System.Drawing.Point(280, 65);
            this.textBoxNumStats.Name = "textBoxNumStats";
            this.textBoxNumStats.Size = new System.Drawing.Size(56, 20);
            this.textBoxNumStats.TabIndex = 54;
            this.textBoxNumStats.Text = "0";
            this.textBoxNumStats.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 23);
            this.label1.TabIndex = 53;
            this.label1.Text = "Scale";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(24, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 23);
            this.label2.TabIndex = 53;
            this.label2.Text = "Scale";
            // 
            // timerTextChanged
            // 
            this.timerTextChanged.Interval = 3000;
            this.timerTextChanged.Tick += new System.EventHandler(this.timerTextChanged_Tick);
            // 
            // SendtextBox
            // 
            this.SendtextBox.Location = new System.Drawing.Point(144, 282);
            this.SendtextBox.MaxLength = 32;
            this.SendtextBox.Name = "SendtextBox";
            this.SendtextBox.Size = new System.Drawing.Size(248, 20);
            this.SendtextBox.TabIndex = 56;
            this.SendtextBox.Text = "";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(24, 281);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 23);
            this.label4.TabIndex = 57;
            this.label4.Text = "Send To Rallania";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SendButton
            // 
            this.SendButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.SendButton.Location = new System.Drawing.Point(399, 281);
            this.SendButton.Name = "SendButton";
            this.SendButton.TabIndex = 57;
            this.SendButton.Text = "Send";
            this.SendButton.Click += new System.EventHandler(this.SendButton_Click);
            // 
            // PropertiesControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.SendtextBox);
            this.Controls.Add(this.buttonDigit);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.DecodedText);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.SendButton);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(496, 589);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private string Interpret(string val)
        {
            string strRV = "";
            // Expects "SN", a one- or two-digit zone, then a space and NAME=VALUE; for example
            // "SN05 SH=72" gives "Heat Setpoint set to 72 (Zone 5)". A line not starting with "SN"
            // is reported as unknown before any further parsing.
            string cmd = val.Substring(0,2);
            if (cmd != "SN") return "Unknown Command";

            int zone = 0;
            try
            {
                // If parsing two characters throws, the zone is read from the single character
                // after "SN"; a failure there propagates to the caller.
                zone = int.Parse(val.Substring(2,2));
            }
            catch
            {
                zone = int.Parse(val.Substring(2,1));
            }

            string strZone = "";
            // Zones outside 1 to 63, including 0, leave the zone suffix empty.
            if (zone >= 1 && zone <= 63)
                strZone = "(Zone " + zone.ToString() + ")";

            string strCmd = "";
            string strVal = "";

            // With no space, IndexOf returns -1 and the +1 makes it 0, so the whole line is taken
            // as data.
            string data  = val.Substring(val.IndexOf(' ')+1);
            data = data.Trim();
            // Without an '=' both parts stay empty, so no case matches and a line like "SN01"
            // yields "Unknown Command -- (Zone 1)".
            if (data != "" && data.IndexOf('=') >= 0) {
                strCmd = data.Substring(0,data.IndexOf('='));
                strVal = data.Substring(data.IndexOf('=')+1);
                strVal = strVal.Trim();
                strCmd = strCmd.Trim();
            }

            // Some aliases share one message (T and TEMP, M and MODE, F and FAN, H and HVAC), and
            // DATE and TIME leave out the value.
            switch(strCmd)
            {
                case "CR":
                    strRV = "Command Response set to " + strVal + " " + strZone;
                    break;
                case "C1":
                case "C2":
                case "C3":
                    strRV = "Monitoring " + strCmd + " set to " + strVal + " " + strZone;
                    break;
                case "SCALE":
                    strRV = "Temperature Scale set to " + strVal + " " + strZone;
                    break;
                case "CT":
                    strRV = "Controller Type set to " + strVal + " " + strZone;
                    break;
                case "T":
                case "TEMP":
                    strRV = "Temperature Changed to " + strVal + " " + strZone;
                    break;
                case "OT":
                case "R":
                case "OH":
                    strRV = "Outside Temp / Humidity changed " + strVal + " " + strZone;
                    break;
                case "SH":
                    strRV = "Heat Setpoint set to " + strVal + " " + strZone;
                    break;
                case "SH++":
                    strRV = "Heat Setpoint increased by " + strVal + " " + strZone;
                    break;
                case "SH--":
                    strRV = "Heat Setpoint decreased by " + strVal + " " + strZone;
                    break;
                case "SC":
                    strRV = "Cool Setpoint set to " + strVal + " " + strZone;
                    break;
                case "SC++":
                    strRV = "Cool Setpoint increased by " + strVal + " " + strZone;
                    break;
                case "SC--":
                    strRV = "Cool Setpoint decreased by " + strVal + " " + strZone;
                    break;
                case "S":
                    strRV = "Setpoint set to " + strVal + " " + strZone;
                    break;
                case "SP++":
                    strRV = "Setpoint increased by " + strVal + " " + strZone;
                    break;
                case "SP--":
                    strRV = "Setpoint decreased by " + strVal + " " + strZone;
                    break;
                case "MODE":
                case "M":
                    strRV = "HVAC Mode Changed to " + strVal + " " + strZone;
                    break;
                case "FAN":
                case "F":
                    strRV = "Fan turned " + strVal + " " + strZone;
                    break;
                case "HVAC":
                case "H":
                    strRV = "HVAC Relays changed to " + strVal + " " + strZone;
                    break;
                case "DATE":
                case "TIME":
                    strRV = "Date / Time set " + strZone;
                    break;
                case "PMES1":
                    strRV = "Permanent Message 1 set to " + strVal + " " + strZone;
                    break;
                case "PMES2":
                    strRV = "Permanent Message 2 set to " + strVal + " " + strZone;
                    break;
                case "PMES3":
                    strRV = "Permanent Message 3 set to " + strVal + " " + strZone;
                    break;
                case "PMES4":
                    strRV = "Permanent Message 4 set to " + strVal + " " + strZone;
                    break;
            }

            if (strRV != "") return strRV;
            else return "Unknown Command -" + strCmd + "- " + strZone;
        }

        private void OnEvent(Event e, string val)
        {
            // Driver events may arrive on a non-UI thread; BeginInvoke queues the same call onto
            // the UI thread and returns without waiting, and that second call does the work.
            if (this.InvokeRequired) {
                EventHandlerEvent eCallback = new EventHandlerEvent(OnEvent);
                this.BeginInvoke(eCallback, new object[] {e, val});
                return;
            }
            switch(e) {
                case Event.SerialDebug:
                    // Only "0" acts: it clears the shown text and the driver's stored copies, so
                    // Load will not restore old lines, and shows image 4.
                    if (val == "0") {
                        this.debugTextBox.Text = "";
                        this.DecodedText.Text = "";
                        this.m_driver.m_decodedtext = "";
                        this.m_driver.m_propDebugText = "";
                        this.buttonDigit.ImageIndex = 4;
                    }
                    break;
                case Event.DebugText:
                    // Receiving text marks debug as on; if the box was unchecked, this raises
                    // checkBox1_CheckedChanged, which sends DebugToggle with "1" back to the
                    // driver.
                    checkBox1.Checked = true;
                    if (val.Trim() != "") {
                        this.debugTextBox.Text = val.Trim();
                        // Interpret gets the untrimmed value, and its result is copied into the
                        // driver so PropertiesControl_Load can show it again.
                        this.DecodedText.Text = this.Interpret(val);
                        this.m_driver.m_decodedtext = DecodedText.Text;
                        this.m_roller += 1;
                        if (this.m_roller > 1) {
                            this.m_roller = 0;

                            if (this.buttonDigit.ImageIndex == 1)
                                this.buttonDigit.ImageIndex = 0;
                            else this.buttonDigit.ImageIndex = 1;
                            this.buttonDigit.Refresh();
                        }
                    }
                    break;
                case Event.RecvError:
                    // Image 3 and the raw error text replace the last decoded command.
                    this.buttonDigit.ImageIndex = 3;
                    this.debugTextBox.Text = val;
                    this.DecodedText.Text = "RS232 Error";
                    break;
            }
        }


        private void OnNumStatsChanged(int NumStats)
        {
            if (this.InvokeRequired)
            {
                NumStatsChangedHandler eCallback = new NumStatsChangedHandler(OnNumStatsChanged);
                this.BeginInvoke(eCallback, new object[] { NumStats });
                return;
            }
            // UI access is only allowed from the main thread
            this.textBoxNumStats.Text = NumStats.ToString();
        }

        private void OnScaleChanged(string Scale)
        {
            if (this.InvokeRequired)
            {
                ScaleChangedHandler eCallback = new ScaleChangedHandler(OnScaleChanged);
                this.BeginInvoke(eCallback, new object[] { Scale });
                return;
            }
            // Setting Checked in code does not raise the Click events the radio handlers listen
            // to, so this update sends no SCALE back to the driver. Values other than "C" or "F"
            // leave the selection as it is.
            if (Scale == "C")
                this.radioButtonCelsius.Checked = true;
            else if (Scale == "F")
                this.radioButtonFahrenheit.Checked = true;
        }

        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            // Debug is "1" when checked and "0" when not; OnEvent also checks this box, so this
            // handler runs for those changes too.
            DriverCommand cmd = new DriverCommand(0, "DebugToggle", "", false);
            
            if (this.checkBox1.Checked)
                cmd.AddStaticParameter("Debug", "INTEGER", "1");
            else cmd.AddStaticParameter("Debug", "INTEGER", "0");

            if (this.m_driver != null)
                this.m_driver.DataToDriver(cmd.Data);
        }

        private void PropertiesControl_Load(object sender, System.EventArgs e)
        {
            // OnEvent is hooked on Load, not in the constructor, so DebugText, SerialDebug and
            // RecvError reach the panel only after it has loaded.
            this.m_driver.OnEvent += new EventHandlerEvent(OnEvent);
            this.debugTextBox.Text = this.m_driver.DebugText;
            this.DecodedText.Text = this.m_driver.m_decodedtext;
            // checkBox1 starts unchecked, so this raises no CheckedChanged and sends no
            // DebugToggle; the first DebugText event checks it again.
            this.checkBox1.Checked = false;
            this.m_driver.GetProperties();
        }

        private void checkBoxCustomText_CheckedChanged(object sender, System.EventArgs e)
        {
            // PMES1 carries the custom text while checked; unchecking sends 32 spaces, the same
            // length as textBoxCustom's MaxLength.
            DriverCommand cmd = new DriverCommand(0, "PMES1", "", false);

            if (this.checkBoxCustomText.Checked)
                cmd.AddStaticParameter("Text", "STRING", this.textBoxCustom.Text);
            else cmd.AddStaticParameter("Text", "STRING", "                                ");

            if (this.m_driver != null)
                this.m_driver.DataToDriver(cmd.Data);
        }

        private void checkBoxModeStatus_CheckedChanged(object sender, System.EventArgs e)
        {
            // PMES2, PMES3 and PMES4 follow one pattern: checked sends an empty Text, unchecked
            // sends 32 spaces.
            DriverCommand cmd = new DriverCommand(0, "PMES2", "", false);

            if (this.checkBoxModeStatus.Checked)
                cmd.AddStaticParameter("Text", "STRING", "");
            else cmd.AddStaticParameter("Text", "STRING", "                                ");

            if (this.m_driver != null)
                this.m_driver.DataToDriver(cmd.Data);
        }

        private void checkBoxFanStatus_CheckedChanged(object sender, System.EventArgs e)
        {
            DriverCommand cmd = new DriverCommand(0, "PMES3", "", false);

            if (this.checkBoxFanStatus.Checked)
                cmd.AddStaticParameter("Text", "STRING", "");
            else cmd.AddStaticParameter("Text", "STRING", "                                ");

            if (this.m_driver != null)
                this.m_driver.DataToDriver(cmd.Data);
        }

        private void checkBoxEquipmentStatus_CheckedChanged(object sender, System.EventArgs e)
        {
            DriverCommand cmd = new DriverCommand(0, "PMES4", "", false);

            if (this.checkBoxEquipmentStatus.Checked)
                cmd.AddStaticParameter("Text", "STRING", "");
            else cmd.AddStaticParameter("Text", "STRING", "                                ");

            if (this.m_driver != null)
                this.m_driver.DataToDriver(cmd.Data);
        }

        private void textBoxCustom_TextChanged(object sender, System.EventArgs e)
        {
            // Restarting the timer on each keystroke means PMES1 is sent only 1.5 s after the last
            // change, by timerTextChanged_Tick; this interval replaces the 3000 ms set in
            // InitializeComponent.
            this.timerTextChanged.Enabled = true;
            this.timerTextChanged.Stop();
            this.timerTextChanged.Interval = 1500;
            this.timerTextChanged.Start();
            // If the box was unchecked, checking it here sends PMES1 at once with the current
            // text; if it was already checked, nothing goes out until the tick.
            this.checkBoxCustomText.Checked = true;
        }


        private void timerTextChanged_Tick(object sender, System.EventArgs e)
        {
            DriverCommand cmd = new DriverCommand(0, "PMES1", "", false);
            cmd.AddStaticParameter("Text", "STRING", this.textBoxCustom.Text);

            if (this.m_driver != null)
                this.m_driver.DataToDriver(cmd.Data);

            // Disabling after one send makes the timer fire once per burst of edits; the next edit
            // enables it again.
            this.timerTextChanged.Enabled = false;
        }

        private void radioButtonFahrenheit_Checked(object sender, System.EventArgs e)

        {
            // Runs on Click, so clicking the button that is already selected sends F again.
            DriverCommand cmd = new DriverCommand(0, "SCALE", "", false);

            cmd.AddStaticParameter("Format", "STRING", "F");

            if (this.m_driver != null)
                this.m_driver.DataToDriver(cmd.Data);
        }

        private void radioButtonCelsius_Checked(object sender, System.EventArgs e)
        {
            DriverCommand cmd = new DriverCommand(0, "SCALE", "", false);

            cmd.AddStaticParameter("Format", "STRING", "C");

            if (this.m_driver != null)
                this.m_driver.DataToDriver(cmd.Data);

        }

        private void buttonNumStats_Click(object sender, System.EventArgs e)
        {
            DriverCommand cmd = new DriverCommand(0, "NUM_STATS", "", false);

            // The text box content is passed unparsed as the INTEGER value; nothing here checks
            // its range.
            cmd.AddStaticParameter("NUM", "INTEGER", this.textBoxNumStats.Text);

            if (this.m_driver != null)
                this.m_driver.DataToDriver(cmd.Data);
        }

        private void PropertiesControl_HandleDestroyed(object sender, System.EventArgs e)
        {
            // A new delegate for the same method and target compares equal, so -= removes the
            // handlers added in the constructor and Load.
            this.m_driver.NumStatsChanged -= new NumStatsChangedHandler(OnNumStatsChanged);
            this.m_driver.ScaleChanged -= new ScaleChangedHandler(OnScaleChanged);
            this.m_driver.OnEvent -= new EventHandlerEvent(OnEvent);
        }

        private void SendButton_Click(object sender, System.EventArgs e)
        {
            // SendtextBox text, up to its 32-character MaxLength, goes out unchanged as SEND_TEXT.
            DriverCommand cmd = new DriverCommand(0, "SEND_TEXT", "", false);

            cmd.AddStaticParameter("TEXT", "STRING", this.SendtextBox.Text);

            if (this.m_driver != null)
                this.m_driver.DataToDriver(cmd.Data);
        }
    }
}
