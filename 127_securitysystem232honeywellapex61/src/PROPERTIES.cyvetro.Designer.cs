namespace securitysystem_232_honeywell_apex_6100
{
    partial class PropertiesControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_driver.OnEvent -= OnEvent;
            if (disposing && (components != null))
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
            this.SetZones = new System.Windows.Forms.Button();
            this.debugTextBox = new System.Windows.Forms.TextBox();
            this.buttonDigit = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.DecodedText = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.AutoSetupText = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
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
            this.buttonDigit.Location = new System.Drawing.Point(388, 225);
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
            this.DecodedText.Location = new System.Drawing.Point(20, 259);
            this.DecodedText.Name = "DecodedText";
            this.DecodedText.Size = new System.Drawing.Size(423, 27);
            this.DecodedText.TabIndex = 11;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.debugTextBox);
            this.groupBox1.Location = new System.Drawing.Point(10, 198);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(450, 101);
            this.groupBox1.TabIndex = 29;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Last Serial Command Received ";
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(10, 169);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkBox1.Size = new System.Drawing.Size(176, 24);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Serial Debug";
            this.checkBox1.Click += new System.EventHandler(this.checkBox1_Clicked);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.Controls.Add(this.AutoSetupText);
            this.groupBox3.Controls.Add(this.button2);
            this.groupBox3.Controls.Add(this.SetZones);
            this.groupBox3.Location = new System.Drawing.Point(10, 7);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(450, 155);
            this.groupBox3.TabIndex = 31;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = " Settings ";
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Location = new System.Drawing.Point(261, 105);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(170, 32);
            this.button1.TabIndex = 7;
            this.button1.Text = "Undo Panel Locations Setup";
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // AutoSetupText
            // 
            this.AutoSetupText.Location = new System.Drawing.Point(18, 67);
            this.AutoSetupText.Name = "AutoSetupText";
            this.AutoSetupText.Size = new System.Drawing.Size(221, 23);
            this.AutoSetupText.TabIndex = 6;
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button2.Location = new System.Drawing.Point(261, 62);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(170, 32);
            this.button2.TabIndex = 5;
            this.button2.Text = "Panel Locations Setup";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBox1);
            this.groupBox2.Location = new System.Drawing.Point(13, 312);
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
            this.textBox1.Text = "Honeywell APEX Destiny 6100 Setup Notes\r\n\r\nTo set up Panel RS-232 Communications:\r" +
                "\n\r\n--  With the power off, install the Apex RS232 Serial Interface in the panel." +
                "  The DTE/DCE jumper should be set to \'DCE\'\r\n\r\n--  Assemble the included serial" +
                " cable adapter according to instructions.  Note that a phone cable should be use" +
                "d to connect the adapter to the serial board. \r\n  (A STRAIGHT-THROUGH ETHERNET C" +
                "ABLE WILL NOT WORK.  The phone cable reverses all connections)\r\n\r\n--  Enable th" +
                "e Serial Interface from a system keypad\r\n  (Enter panel Program Mode -- default" +
                " is \'9173\', and in location \'0155\', enter \'009\' )\r\n\r\n--  The \'INTERFACE ACT" +
                "IVE\' LED on the Serial Interface should be lit.\r\n\r\n--  Test Serial interface w" +
                "ith Hyperterminal or other serial program\r\n  (1200 baud, 8 bits, no parity, 1 st" +
                "op bit)\r\n\r\n--  Typing \'08as0064\' (Enter) should return something like \'10ASDDDD" +
                "DDDD008B\'\r\n\r\n--  Connect panel RS232 port to Media Controller\r\n\r\n--  Use the " +
                "\'Connections\' page to connect the Security System to the Media Controller\r\n\r\n-- " +
                " Click \'Panel Locations Setup\' button on Properties Page.  \r\n\r\nThis will setup " +
                "all additional programming locations in the panel with values that will allow t" +
                "he panel to communication zone and partition changes through the serial port.  A" +
                "LL zones must be set to \"Display open status on keypad\" when programmed in orde" +
                "r to have correct initial states when Director starts.  Otherwise all zones are " +
                "assumed closed.\r\n\r\nNOTE that this will *NOT* create contact bindings on the pa" +
                "nel.  You must still setup the number of monitored zones by entering it in the P" +
                "roperties page and pressing \'Set\'.\r\n\r\n\r\nNOTE ABOUT SPLIT ARMING:\r\n\r\nSetting up" +
                " the Apex panel in Split Arming mode requires users to enter their code, then \'" +
                "A\' or \'H\' to arm the panel.  Single-button arming is not allowed in Split Arming" +
                " mode.\r\n\r\nIf you are using a panel with Split Arming enabled, choose the \'Split" +
                " Arming\' Apex device, not the \'Single Partition\' Apex device.\r\n\r\nPartition Even" +
                "ts note:\r\n\r\nAlarm and Trouble events fire on ALL partitions.\r\n\r\nArmed Home / A" +
                "rmed Away / Disarmed events fire on each partition separately.";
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
            this.Size = new System.Drawing.Size(475, 523);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox textNumZones;
        private System.Windows.Forms.Label label1;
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
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label AutoSetupText;
        private System.Windows.Forms.Button button1;

    }
}
