/*
 * Shows and edits the settings of a device with two relays and four contact inputs, using a Driver
 * object whose public fields serve as the shared state. On Load the control subscribes to the
 * driver's PropertyChanged event and asks for status and properties. Each reply comes back through
 * OnPropertyChanged, which fills the controls on the UI thread. updateLinkModes then adjusts which
 * options are shown or enabled for the current local mode and link mode. Apply reverses the path:
 * getPropertyFields copies the controls back into the driver's fields, then SetProperties sends
 * them. Pressing and releasing a relay image drives that relay directly through SetRelay.
 */
namespace mimelor
{
    using Quasario;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class PropertiesControl : UserControl
    {
        private IContainer components;
        private GroupBox groupBox3;
        /// <summary>
        /// The driver whose public fields this control both reads and writes. Only the constructor
        /// that takes a Driver sets it to a non-null value.
        /// </summary>
        private Driver m_driver;
        private Label label4;
        private GroupBox groupBox1;
        private System.Windows.Forms.Timer dateTimer;
        private Label lblDateTime;
        private ToolTip toolTip1;
        private GroupBox NetworkGroupBox;
        private TextBox textBoxGateway;
        private Label label11;
        private TextBox textBoxChannel;
        private Label label12;
        private TextBox VersionTextBox;
        private TextBox MACTextBox;
        private Label label13;
        private Label label14;
        private Button buttonSetContact;
        /// <summary>
        /// The link mode last used to fill the input combo boxes. It starts as Unknown, so the
        /// first updateLinkModes that reaches the refill check always fills the lists.
        /// </summary>
        private LinkModes lastLinkMode = LinkModes.Unknown;
        private Button button_SetInterval;
        private NumericUpDown Interval;
        private GroupBox groupBox4;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private GroupBox groupBox11;
        private Panel panel6;
        private Label lblPending;
        private PictureBox pictureBoxPending;
        private Label labelCheckinInterval;
        private Label labelMinutes;
        private CheckBox checkBoxLinkRelays;
        private Label label5;
        private Panel panel4;
        private RadioButton radioButtonRestoreState;
        private RadioButton radioButtonOpenRelays;
        private RadioButton radioButtonCloseRelays;
        private GroupBox groupBoxRelay1;
        private GroupBox groupBoxRelay2;
        private Panel panel7;
        private RadioButton radioButtonCloseRelays2;
        private RadioButton radioButtonRestoreState2;
        private RadioButton radioButtonOpenRelays2;
        private GroupBox groupBox2;
        private Panel panel3;
        private RadioButton radioButtonModeSPDT;
        private RadioButton radioButtonModeNormal;
        private RadioButton radioButtonModeMotorControl;
        private CheckBox checkBoxLimitTime;
        private NumericUpDown limitTime;
        private NumericUpDown reverseTime;
        private CheckBox checkBoxAutoReverseTime;
        private Label labelRelay1;
        private Label labelRelay2;
        private GroupBox groupBox6;
        private GroupBox groupBox7;
        private ComboBox comboBoxInputA;
        private ComboBox comboBoxInputB;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;
        private PictureBox pictureBox6;
        private const string BatteryExternalPoweredString = "Externally Powered";
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label6;
        private Label labelLocalControl1;
        private Label labelLocalControl2;
        private NumericUpDown motorDelay;
        private Label labelMotorDelay;
        private CheckBox checkBoxSPDTDelay;
        private GroupBox groupBox5;
        private Label labelRelaysDisabled;
        private TextBox ReflashTextBox;
        private Label label7;
        /// <summary>
        /// Characters trimmed from the end of every string the driver reports, so a trailing CR/LF
        /// from the device does not show in the text boxes.
        /// </summary>
        private char[] CRLF;

        /// <summary>
        /// Builds no child controls and leaves the driver null. Only the Driver constructor calls
        /// InitializeComponent.
        /// </summary>
        public PropertiesControl()
        {
            this.m_driver = null;
            this.CRLF = new char[] { '\r', '\n' };
        }

        /// <summary>
        /// Builds the layout, hides the check-in interval widgets and the Advanced Setup group,
        /// sets default power-up and mode choices, then derives the initial layout from them.
        /// </summary>
        public PropertiesControl(Driver driver)
        {
            this.InitializeComponent();
            this.m_driver = driver;

            this.labelMinutes.Visible = false;
            this.Interval.Visible = false;
            this.groupBox4.Visible = false;
            // The timer is created here rather than in InitializeComponent. Load starts it and
            // Dispose stops it.
            this.dateTimer = new System.Windows.Forms.Timer();
            this.dateTimer.Interval = 1000;

            // These defaults must be set before updateLinkModes runs, because that method reads
            // the mode radio buttons and writes the result into the driver.
            this.radioButtonRestoreState.Checked = true;
            this.radioButtonOpenRelays.Checked = false;
            this.radioButtonCloseRelays.Checked = false;

            this.radioButtonRestoreState2.Checked = true;
            this.radioButtonOpenRelays2.Checked = false;
            this.radioButtonCloseRelays2.Checked = false;

            this.radioButtonModeNormal.Checked = true;

            // When the driver's local mode is 15, this call sets m_driver.m_linkMode from the
            // radio buttons, which is Normal at this point, and fills the input lists. Any other
            // local mode leaves m_linkMode unchanged.
            this.updateLinkModes();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The handler is removed before the control goes away, so the driver stops posting
            // property updates to a disposed control.
            if (disposing)
            {
                this.m_driver.PropertyChanged -= new EventHandlerProperty(this.OnPropertyChanged);
                this.dateTimer.Stop();
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three top-docked sections: Status (relay and input images, last check-in),
        /// Programming (relay mode, timing, input setup, power-up behaviour, Apply), and Network
        /// (read-only MAC, firmware, channel, gateway, firmware update). It also sets the numeric
        /// ranges the rest of the class depends on: motorDelay 0 to 127, limitTime and reverseTime
        /// 1 to 255, and Interval 0 to 1440.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesControl));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labelRelaysDisabled = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelRelay1 = new System.Windows.Forms.Label();
            this.lblDateTime = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelRelay2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.comboBoxInputB = new System.Windows.Forms.ComboBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.comboBoxInputA = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.motorDelay = new System.Windows.Forms.NumericUpDown();
            this.labelMotorDelay = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.checkBoxSPDTDelay = new System.Windows.Forms.CheckBox();
            this.labelLocalControl2 = new System.Windows.Forms.Label();
            this.labelLocalControl1 = new System.Windows.Forms.Label();
            this.reverseTime = new System.Windows.Forms.NumericUpDown();
            this.checkBoxAutoReverseTime = new System.Windows.Forms.CheckBox();
            this.limitTime = new System.Windows.Forms.NumericUpDown();
            this.checkBoxLimitTime = new System.Windows.Forms.CheckBox();
            this.radioButtonModeSPDT = new System.Windows.Forms.RadioButton();
            this.radioButtonModeNormal = new System.Windows.Forms.RadioButton();
            this.radioButtonModeMotorControl = new System.Windows.Forms.RadioButton();
            this.groupBoxRelay2 = new System.Windows.Forms.GroupBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.radioButtonCloseRelays2 = new System.Windows.Forms.RadioButton();
            this.radioButtonRestoreState2 = new System.Windows.Forms.RadioButton();
            this.radioButtonOpenRelays2 = new System.Windows.Forms.RadioButton();
            this.groupBoxRelay1 = new System.Windows.Forms.GroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.radioButtonCloseRelays = new System.Windows.Forms.RadioButton();
            this.radioButtonRestoreState = new System.Windows.Forms.RadioButton();
            this.radioButtonOpenRelays = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonSetContact = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Interval = new System.Windows.Forms.NumericUpDown();
            this.labelCheckinInterval = new System.Windows.Forms.Label();
            this.labelMinutes = new System.Windows.Forms.Label();
            this.checkBoxLinkRelays = new System.Windows.Forms.CheckBox();
            this.NetworkGroupBox = new System.Windows.Forms.GroupBox();
            this.textBoxGateway = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxChannel = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.VersionTextBox = new System.Windows.Forms.TextBox();
            this.MACTextBox = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.button_SetInterval = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.pictureBoxPending = new System.Windows.Forms.PictureBox();
            this.lblPending = new System.Windows.Forms.Label();
            this.ReflashTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.motorDelay)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reverseTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitTime)).BeginInit();
            this.groupBoxRelay2.SuspendLayout();
            this.panel7.SuspendLayout();
            this.groupBoxRelay1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Interval)).BeginInit();
            this.NetworkGroupBox.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPending)).BeginInit();
            this.SuspendLayout();
            //
            // groupBox3
            //
            this.groupBox3.Controls.Add(this.labelRelaysDisabled);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.pictureBox6);
            this.groupBox3.Controls.Add(this.pictureBox5);
            this.groupBox3.Controls.Add(this.pictureBox4);
            this.groupBox3.Controls.Add(this.pictureBox3);
            this.groupBox3.Controls.Add(this.pictureBox2);
            this.groupBox3.Controls.Add(this.pictureBox1);
            this.groupBox3.Controls.Add(this.labelRelay1);
            this.groupBox3.Controls.Add(this.lblDateTime);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.labelRelay2);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(456, 128);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Status";
            //
            // labelRelaysDisabled
            //
            this.labelRelaysDisabled.BackColor = System.Drawing.Color.Crimson;
            this.labelRelaysDisabled.Font = new System.Drawing.Font("Lucida Sans", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRelaysDisabled.ForeColor = System.Drawing.Color.White;
            this.labelRelaysDisabled.Location = new System.Drawing.Point(320, 16);
            this.labelRelaysDisabled.Name = "labelRelaysDisabled";
            this.labelRelaysDisabled.Size = new System.Drawing.Size(96, 48);
            this.labelRelaysDisabled.TabIndex = 122;
            this.labelRelaysDisabled.Text = "RELAYS DISABLED";
            this.labelRelaysDisabled.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.labelRelaysDisabled, "Relays have been disabled on the Power Controller board with the Relay Enable/Dis" +
            "able slide switch");
            this.labelRelaysDisabled.Visible = false;
            //
            // label6
            //
            this.label6.Location = new System.Drawing.Point(248, 64);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(16, 23);
            this.label6.TabIndex = 121;
            this.label6.Text = "4:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(192, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(16, 23);
            this.label3.TabIndex = 120;
            this.label3.Text = "3:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(136, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 23);
            this.label2.TabIndex = 119;
            this.label2.Text = "2:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(24, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 23);
            this.label1.TabIndex = 118;
            this.label1.Text = "Inputs     1:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // pictureBox6
            //
            this.pictureBox6.Location = new System.Drawing.Point(264, 64);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(32, 32);
            this.pictureBox6.TabIndex = 117;
            this.pictureBox6.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox6, "Status of Contact Input");
            //
            // pictureBox5
            //
            this.pictureBox5.Location = new System.Drawing.Point(208, 64);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(32, 32);
            this.pictureBox5.TabIndex = 116;
            this.pictureBox5.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox5, "Status of Contact Input");
            //
            // pictureBox4
            //
            this.pictureBox4.Location = new System.Drawing.Point(152, 64);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(32, 32);
            this.pictureBox4.TabIndex = 115;
            this.pictureBox4.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox4, "Status of Contact Input");
            //
            // pictureBox3
            //
            this.pictureBox3.Location = new System.Drawing.Point(96, 64);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(32, 32);
            this.pictureBox3.TabIndex = 114;
            this.pictureBox3.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox3, "Status of Contact Input");
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            //
            // pictureBox2
            //
            this.pictureBox2.Location = new System.Drawing.Point(216, 20);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 32);
            this.pictureBox2.TabIndex = 88;
            this.pictureBox2.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox2, "Status of Relay - Click on this image to manually close the relay");
            this.pictureBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox2_MouseDown);
            this.pictureBox2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox2_MouseUp);
            //
            // pictureBox1
            //
            this.pictureBox1.Location = new System.Drawing.Point(96, 20);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 87;
            this.pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox1, "Status of Relay - Click on this image to manually close the relay");
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            //
            // labelRelay1
            //
            this.labelRelay1.Location = new System.Drawing.Point(24, 24);
            this.labelRelay1.Name = "labelRelay1";
            this.labelRelay1.Size = new System.Drawing.Size(64, 23);
            this.labelRelay1.TabIndex = 80;
            this.labelRelay1.Text = "Relays   A:";
            this.labelRelay1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblDateTime
            //
            this.lblDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblDateTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDateTime.Location = new System.Drawing.Point(144, 104);
            this.lblDateTime.Name = "lblDateTime";
            this.lblDateTime.Size = new System.Drawing.Size(112, 16);
            this.lblDateTime.TabIndex = 76;
            this.lblDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.lblDateTime, "Indicates the last time the Power Controller sent a message to the system");
            //
            // label4
            //
            this.label4.Location = new System.Drawing.Point(24, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 16);
            this.label4.TabIndex = 60;
            this.label4.Text = "Last check-in Time:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.label4, "Indicates the last time the Power Controller sent a message to the system");
            //
            // labelRelay2
            //
            this.labelRelay2.Location = new System.Drawing.Point(192, 24);
            this.labelRelay2.Name = "labelRelay2";
            this.labelRelay2.Size = new System.Drawing.Size(16, 23);
            this.labelRelay2.TabIndex = 81;
            this.labelRelay2.Text = "B:";
            this.labelRelay2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.groupBoxRelay2);
            this.groupBox1.Controls.Add(this.groupBoxRelay1);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(450, 384);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Relay/Input Setup";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            //
            // groupBox5
            //
            this.groupBox5.Controls.Add(this.groupBox6);
            this.groupBox5.Controls.Add(this.groupBox7);
            this.groupBox5.Location = new System.Drawing.Point(16, 208);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(424, 80);
            this.groupBox5.TabIndex = 112;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Contact Input Setup:";
            //
            // groupBox6
            //
            this.groupBox6.Controls.Add(this.comboBoxInputB);
            this.groupBox6.Location = new System.Drawing.Point(224, 16);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(192, 56);
            this.groupBox6.TabIndex = 112;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Inputs 3 && 4";
            //
            // comboBoxInputB
            //
            this.comboBoxInputB.Location = new System.Drawing.Point(14, 24);
            this.comboBoxInputB.Name = "comboBoxInputB";
            this.comboBoxInputB.Size = new System.Drawing.Size(152, 21);
            this.comboBoxInputB.TabIndex = 115;
            this.comboBoxInputB.Text = "comboBox";
            this.toolTip1.SetToolTip(this.comboBoxInputB, resources.GetString("comboBoxInputB.ToolTip"));
            //
            // groupBox7
            //
            this.groupBox7.Controls.Add(this.comboBoxInputA);
            this.groupBox7.Location = new System.Drawing.Point(16, 16);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(192, 56);
            this.groupBox7.TabIndex = 111;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Inputs 1 && 2";
            //
            // comboBoxInputA
            //
            this.comboBoxInputA.Location = new System.Drawing.Point(16, 24);
            this.comboBoxInputA.Name = "comboBoxInputA";
            this.comboBoxInputA.Size = new System.Drawing.Size(152, 21);
            this.comboBoxInputA.TabIndex = 114;
            this.comboBoxInputA.Text = "comboBox";
            this.toolTip1.SetToolTip(this.comboBoxInputA, resources.GetString("comboBoxInputA.ToolTip"));
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.motorDelay);
            this.groupBox2.Controls.Add(this.labelMotorDelay);
            this.groupBox2.Controls.Add(this.panel3);
            this.groupBox2.Location = new System.Drawing.Point(16, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(424, 184);
            this.groupBox2.TabIndex = 111;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Relay Mode";
            //
            // motorDelay
            //
            this.motorDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.motorDelay.Location = new System.Drawing.Point(60, 152);
            this.motorDelay.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.motorDelay.Name = "motorDelay";
            this.motorDelay.Size = new System.Drawing.Size(48, 20);
            this.motorDelay.TabIndex = 111;
            this.motorDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.motorDelay, "Specifies a delay between one relay opening and the other relay closing, often to" +
            " allow motor coasting to stop (break-before-make)");
            //
            // labelMotorDelay
            //
            this.labelMotorDelay.BackColor = System.Drawing.SystemColors.Window;
            this.labelMotorDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.labelMotorDelay.Location = new System.Drawing.Point(24, 152);
            this.labelMotorDelay.Name = "labelMotorDelay";
            this.labelMotorDelay.Size = new System.Drawing.Size(360, 16);
            this.labelMotorDelay.TabIndex = 110;
            this.labelMotorDelay.Text = "Delay                 x 100ms when reversing motor/relays (Linked modes)";
            this.labelMotorDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.labelMotorDelay, "Specifies a delay between one relay opening and the other relay closing, often to" +
            " allow motor coasting to stop (break-before-make)");
            //
            // panel3
            //
            this.panel3.Controls.Add(this.checkBoxSPDTDelay);
            this.panel3.Controls.Add(this.labelLocalControl2);
            this.panel3.Controls.Add(this.labelLocalControl1);
            this.panel3.Controls.Add(this.reverseTime);
            this.panel3.Controls.Add(this.checkBoxAutoReverseTime);
            this.panel3.Controls.Add(this.limitTime);
            this.panel3.Controls.Add(this.checkBoxLimitTime);
            this.panel3.Controls.Add(this.radioButtonModeSPDT);
            this.panel3.Controls.Add(this.radioButtonModeNormal);
            this.panel3.Controls.Add(this.radioButtonModeMotorControl);
            this.panel3.Location = new System.Drawing.Point(16, 16);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(400, 128);
            this.panel3.TabIndex = 109;
            //
            // checkBoxSPDTDelay
            //
            this.checkBoxSPDTDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.checkBoxSPDTDelay.Location = new System.Drawing.Point(32, 104);
            this.checkBoxSPDTDelay.Name = "checkBoxSPDTDelay";
            this.checkBoxSPDTDelay.Size = new System.Drawing.Size(360, 16);
            this.checkBoxSPDTDelay.TabIndex = 99;
            this.checkBoxSPDTDelay.Text = "Use reversing delay (below) when switching relays in SPDT mode";
            this.toolTip1.SetToolTip(this.checkBoxSPDTDelay, "Checking this box will activate the break-before-make delay specified below when" +
            " the SPDT relay switches state");
            //
            // labelLocalControl2
            //
            this.labelLocalControl2.Location = new System.Drawing.Point(16, 28);
            this.labelLocalControl2.Name = "labelLocalControl2";
            this.labelLocalControl2.Size = new System.Drawing.Size(352, 16);
            this.labelLocalControl2.TabIndex = 98;
            this.labelLocalControl2.Text = "Local Control Mode is 5 (Two-Button Latched)";
            this.labelLocalControl2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // labelLocalControl1
            //
            this.labelLocalControl1.Location = new System.Drawing.Point(16, 8);
            this.labelLocalControl1.Name = "labelLocalControl1";
            this.labelLocalControl1.Size = new System.Drawing.Size(360, 16);
            this.labelLocalControl1.TabIndex = 97;
            this.labelLocalControl1.Text = "Power Controller\'s DIP switches are currently set to Local Control:";
            this.labelLocalControl1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // reverseTime
            //
            this.reverseTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.reverseTime.Location = new System.Drawing.Point(176, 72);
            this.reverseTime.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.reverseTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.reverseTime.Name = "reverseTime";
            this.reverseTime.Size = new System.Drawing.Size(48, 20);
            this.reverseTime.TabIndex = 94;
            this.reverseTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.reverseTime, "Specifies a timeout value after which the the motor direction will be automatical" +
            "ly reversed");
            this.reverseTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.reverseTime.Visible = false;
            //
            // checkBoxAutoReverseTime
            //
            this.checkBoxAutoReverseTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.checkBoxAutoReverseTime.Location = new System.Drawing.Point(32, 72);
            this.checkBoxAutoReverseTime.Name = "checkBoxAutoReverseTime";
            this.checkBoxAutoReverseTime.Size = new System.Drawing.Size(256, 16);
            this.checkBoxAutoReverseTime.TabIndex = 93;
            this.checkBoxAutoReverseTime.Text = "Auto reverse motors after                    secs";
            this.toolTip1.SetToolTip(this.checkBoxAutoReverseTime, "Specifies a timeout value after which the the motor direction will be automatical" +
            "ly reversed");
            this.checkBoxAutoReverseTime.Visible = false;
            //
            // limitTime
            //
            this.limitTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.limitTime.Location = new System.Drawing.Point(168, 48);
            this.limitTime.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.limitTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.limitTime.Name = "limitTime";
            this.limitTime.Size = new System.Drawing.Size(48, 20);
            this.limitTime.TabIndex = 92;
            this.limitTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.limitTime, "Specifies a timeout value after which both relays will open halting any motor mo" +
            "vement");
            this.limitTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            //
            // checkBoxLimitTime
            //
            this.checkBoxLimitTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.checkBoxLimitTime.Location = new System.Drawing.Point(32, 48);
            this.checkBoxLimitTime.Name = "checkBoxLimitTime";
            this.checkBoxLimitTime.Size = new System.Drawing.Size(248, 16);
            this.checkBoxLimitTime.TabIndex = 91;
            this.checkBoxLimitTime.Text = "Limit motor travel time to                  secs";
            this.toolTip1.SetToolTip(this.checkBoxLimitTime, "Specifies a timeout value after which both relays will open halting any motor mo" +
            "vement");
            //
            // radioButtonModeSPDT
            //
            this.radioButtonModeSPDT.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonModeSPDT.Location = new System.Drawing.Point(8, 80);
            this.radioButtonModeSPDT.Name = "radioButtonModeSPDT";
            this.radioButtonModeSPDT.Size = new System.Drawing.Size(224, 16);
            this.radioButtonModeSPDT.TabIndex = 3;
            this.radioButtonModeSPDT.Text = "Simulated SPDT Mode";
            this.toolTip1.SetToolTip(this.radioButtonModeSPDT, "Causes the two Relays to operate together as a simulated SPDT relay. Note that be" +
            "cause the SPDT function is simulated, both relays will be in the OPEN state when" +
            " the unit loses power.");
            this.radioButtonModeSPDT.CheckedChanged += new System.EventHandler(this.radioButtonModeNormal_CheckedChanged);
            //
            // radioButtonModeNormal
            //
            this.radioButtonModeNormal.Checked = true;
            this.radioButtonModeNormal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonModeNormal.Location = new System.Drawing.Point(8, 8);
            this.radioButtonModeNormal.Name = "radioButtonModeNormal";
            this.radioButtonModeNormal.Size = new System.Drawing.Size(224, 16);
            this.radioButtonModeNormal.TabIndex = 1;
            this.radioButtonModeNormal.TabStop = true;
            this.radioButtonModeNormal.Text = "Normal (Independent) Relay Mode";
            this.toolTip1.SetToolTip(this.radioButtonModeNormal, "Causes both relays on the Power Controller to operate independently from one ano" +
            "ther");
            this.radioButtonModeNormal.CheckedChanged += new System.EventHandler(this.radioButtonModeNormal_CheckedChanged);
            //
            // radioButtonModeMotorControl
            //
            this.radioButtonModeMotorControl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonModeMotorControl.Location = new System.Drawing.Point(8, 28);
            this.radioButtonModeMotorControl.Name = "radioButtonModeMotorControl";
            this.radioButtonModeMotorControl.Size = new System.Drawing.Size(224, 16);
            this.radioButtonModeMotorControl.TabIndex = 2;
            this.radioButtonModeMotorControl.Text = "Linked Motor Control Mode";
            this.toolTip1.SetToolTip(this.radioButtonModeMotorControl, "Causes the two Relays to work together to operate both directions of a motor");
            this.radioButtonModeMotorControl.CheckedChanged += new System.EventHandler(this.radioButtonModeNormal_CheckedChanged);
            //
            // groupBoxRelay2
            //
            this.groupBoxRelay2.Controls.Add(this.panel7);
            this.groupBoxRelay2.Location = new System.Drawing.Point(264, 296);
            this.groupBoxRelay2.Name = "groupBoxRelay2";
            this.groupBoxRelay2.Size = new System.Drawing.Size(180, 72);
            this.groupBoxRelay2.TabIndex = 110;
            this.groupBoxRelay2.TabStop = false;
            this.groupBoxRelay2.Text = "Relay B";
            //
            // panel7
            //
            this.panel7.Controls.Add(this.radioButtonCloseRelays2);
            this.panel7.Controls.Add(this.radioButtonRestoreState2);
            this.panel7.Controls.Add(this.radioButtonOpenRelays2);
            this.panel7.Location = new System.Drawing.Point(2, 18);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(174, 46);
            this.panel7.TabIndex = 108;
            //
            // radioButtonCloseRelays2
            //
            this.radioButtonCloseRelays2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonCloseRelays2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radioButtonCloseRelays2.Location = new System.Drawing.Point(8, 32);
            this.radioButtonCloseRelays2.Name = "radioButtonCloseRelays2";
            this.radioButtonCloseRelays2.Size = new System.Drawing.Size(160, 16);
            this.radioButtonCloseRelays2.TabIndex = 3;
            this.radioButtonCloseRelays2.Text = "Set Relay to CLOSED";
            this.toolTip1.SetToolTip(this.radioButtonCloseRelays2, "Causes the Power Controller\'s Relay to power-up in the CLOSED state");
            this.radioButtonCloseRelays2.CheckedChanged += new System.EventHandler(this.radioButtonCloseRelays2_CheckedChanged);
            //
            // radioButtonRestoreState2
            //
            this.radioButtonRestoreState2.Checked = true;
            this.radioButtonRestoreState2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonRestoreState2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radioButtonRestoreState2.Location = new System.Drawing.Point(8, 0);
            this.radioButtonRestoreState2.Name = "radioButtonRestoreState2";
            this.radioButtonRestoreState2.Size = new System.Drawing.Size(163, 16);
            this.radioButtonRestoreState2.TabIndex = 1;
            this.radioButtonRestoreState2.TabStop = true;
            this.radioButtonRestoreState2.Text = "Restore Last Relay State";
            this.toolTip1.SetToolTip(this.radioButtonRestoreState2, "Causes the relay on the Power Control to revert its last state before power was l" +
            "ost");
            //
            // radioButtonOpenRelays2
            //
            this.radioButtonOpenRelays2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonOpenRelays2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radioButtonOpenRelays2.Location = new System.Drawing.Point(8, 16);
            this.radioButtonOpenRelays2.Name = "radioButtonOpenRelays2";
            this.radioButtonOpenRelays2.Size = new System.Drawing.Size(160, 16);
            this.radioButtonOpenRelays2.TabIndex = 2;
            this.radioButtonOpenRelays2.Text = "Set Relay to OPEN";
            this.toolTip1.SetToolTip(this.radioButtonOpenRelays2, "Causes the Power Controller\'s Relay to power-up in the OPEN state");
            //
            // groupBoxRelay1
            //
            this.groupBoxRelay1.Controls.Add(this.panel4);
            this.groupBoxRelay1.Location = new System.Drawing.Point(80, 296);
            this.groupBoxRelay1.Name = "groupBoxRelay1";
            this.groupBoxRelay1.Size = new System.Drawing.Size(180, 72);
            this.groupBoxRelay1.TabIndex = 109;
            this.groupBoxRelay1.TabStop = false;
            this.groupBoxRelay1.Text = "Relay A";
            //
            // panel4
            //
            this.panel4.Controls.Add(this.radioButtonCloseRelays);
            this.panel4.Controls.Add(this.radioButtonRestoreState);
            this.panel4.Controls.Add(this.radioButtonOpenRelays);
            this.panel4.Location = new System.Drawing.Point(2, 16);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(174, 48);
            this.panel4.TabIndex = 108;
            //
            // radioButtonCloseRelays
            //
            this.radioButtonCloseRelays.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonCloseRelays.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radioButtonCloseRelays.Location = new System.Drawing.Point(8, 32);
            this.radioButtonCloseRelays.Name = "radioButtonCloseRelays";
            this.radioButtonCloseRelays.Size = new System.Drawing.Size(160, 16);
            this.radioButtonCloseRelays.TabIndex = 3;
            this.radioButtonCloseRelays.Text = "Set Relay to CLOSED";
            this.toolTip1.SetToolTip(this.radioButtonCloseRelays, "Causes the Power Controller\'s Relay to power-up in the CLOSED state");
            this.radioButtonCloseRelays.Click += new System.EventHandler(this.radioButtonCloseRelays_Click);
            this.radioButtonCloseRelays.CheckedChanged += new System.EventHandler(this.radioButtonCloseRelays_CheckedChanged);
            //
            // radioButtonRestoreState
            //
            this.radioButtonRestoreState.Checked = true;
            this.radioButtonRestoreState.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonRestoreState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radioButtonRestoreState.Location = new System.Drawing.Point(8, 0);
            this.radioButtonRestoreState.Name = "radioButtonRestoreState";
            this.radioButtonRestoreState.Size = new System.Drawing.Size(163, 16);
            this.radioButtonRestoreState.TabIndex = 1;
            this.radioButtonRestoreState.TabStop = true;
            this.radioButtonRestoreState.Text = "Restore Last Relay State";
            this.toolTip1.SetToolTip(this.radioButtonRestoreState, "Causes the relay on the Power Control to revert its last state before power was l" +
            "ost");
            this.radioButtonRestoreState.Click += new System.EventHandler(this.radioButtonRestoreState_Click);
            this.radioButtonRestoreState.CheckedChanged += new System.EventHandler(this.radioButtonRestoreState_CheckedChanged);
            //
            // radioButtonOpenRelays
            //
            this.radioButtonOpenRelays.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonOpenRelays.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radioButtonOpenRelays.Location = new System.Drawing.Point(8, 16);
            this.radioButtonOpenRelays.Name = "radioButtonOpenRelays";
            this.radioButtonOpenRelays.Size = new System.Drawing.Size(160, 16);
            this.radioButtonOpenRelays.TabIndex = 2;
            this.radioButtonOpenRelays.Text = "Set Relay to OPEN";
            this.toolTip1.SetToolTip(this.radioButtonOpenRelays, "Causes the Power Controller\'s Relay to power-up in the OPEN state");
            this.radioButtonOpenRelays.Click += new System.EventHandler(this.radioButtonOpenRelays_Click);
            //
            // label5
            //
            this.label5.Location = new System.Drawing.Point(16, 320);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 32);
            this.label5.TabIndex = 107;
            this.label5.Text = "Upon Power-Up:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.label5, "Specifies what action the relays should take when the Power Controller is powere" +
            "d up after a power outage");
            //
            // buttonSetContact
            //
            this.buttonSetContact.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonSetContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSetContact.Location = new System.Drawing.Point(16, 392);
            this.buttonSetContact.Name = "buttonSetContact";
            this.buttonSetContact.Size = new System.Drawing.Size(216, 24);
            this.buttonSetContact.TabIndex = 98;
            this.buttonSetContact.Text = "Apply Programming Changes";
            this.toolTip1.SetToolTip(this.buttonSetContact, "Apply any programming changes by sending these changes to the Power Controller u" +
            "nit. This programming change may be delayed until the wireless unit checks into" +
            " the Quasario system");
            this.buttonSetContact.Click += new System.EventHandler(this.buttonSetContact_Click);
            //
            // toolTip1
            //
            this.toolTip1.ShowAlways = true;
            //
            // Interval
            //
            this.Interval.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.Interval.Location = new System.Drawing.Point(142, 25);
            this.Interval.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.Interval.Name = "Interval";
            this.Interval.Size = new System.Drawing.Size(48, 20);
            this.Interval.TabIndex = 68;
            this.Interval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.Interval, "The interval the Wireless Contact periodically sends its status to the Quasario " +
            "system when no contact or temperature activity is present.");
            //
            // labelCheckinInterval
            //
            this.labelCheckinInterval.BackColor = System.Drawing.SystemColors.Window;
            this.labelCheckinInterval.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelCheckinInterval.Location = new System.Drawing.Point(16, 24);
            this.labelCheckinInterval.Name = "labelCheckinInterval";
            this.labelCheckinInterval.Size = new System.Drawing.Size(116, 23);
            this.labelCheckinInterval.TabIndex = 70;
            this.labelCheckinInterval.Text = "Check-in Interval:";
            this.labelCheckinInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.labelCheckinInterval, "The interval the Wireless Contact periodically sends its status to the Quasario " +
            "system when no contact or temperature activity is present.");
            //
            // labelMinutes
            //
            this.labelMinutes.BackColor = System.Drawing.SystemColors.Window;
            this.labelMinutes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelMinutes.Location = new System.Drawing.Point(194, 27);
            this.labelMinutes.Name = "labelMinutes";
            this.labelMinutes.Size = new System.Drawing.Size(63, 16);
            this.labelMinutes.TabIndex = 89;
            this.labelMinutes.Text = "minute(s)";
            this.toolTip1.SetToolTip(this.labelMinutes, "The interval the Wireless Contact periodically sends its status to the Quasario " +
            "system when no contact or temperature activity is present.");
            //
            // checkBoxLinkRelays
            //
            this.checkBoxLinkRelays.Location = new System.Drawing.Point(32, 28);
            this.checkBoxLinkRelays.Name = "checkBoxLinkRelays";
            this.checkBoxLinkRelays.Size = new System.Drawing.Size(184, 16);
            this.checkBoxLinkRelays.TabIndex = 90;
            this.checkBoxLinkRelays.Text = "Link Relays to simulate SPDT";
            this.toolTip1.SetToolTip(this.checkBoxLinkRelays, resources.GetString("checkBoxLinkRelays.ToolTip"));
            this.checkBoxLinkRelays.CheckedChanged += new System.EventHandler(this.checkBoxLinkRelays_CheckedChanged);
            //
            // NetworkGroupBox
            //
            this.NetworkGroupBox.Controls.Add(this.ReflashTextBox);
            this.NetworkGroupBox.Controls.Add(this.label7);
            this.NetworkGroupBox.Controls.Add(this.textBoxGateway);
            this.NetworkGroupBox.Controls.Add(this.label11);
            this.NetworkGroupBox.Controls.Add(this.textBoxChannel);
            this.NetworkGroupBox.Controls.Add(this.label12);
            this.NetworkGroupBox.Controls.Add(this.VersionTextBox);
            this.NetworkGroupBox.Controls.Add(this.MACTextBox);
            this.NetworkGroupBox.Controls.Add(this.label13);
            this.NetworkGroupBox.Controls.Add(this.label14);
            this.NetworkGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.NetworkGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.NetworkGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NetworkGroupBox.Location = new System.Drawing.Point(0, 576);
            this.NetworkGroupBox.Name = "NetworkGroupBox";
            this.NetworkGroupBox.Size = new System.Drawing.Size(456, 112);
            this.NetworkGroupBox.TabIndex = 40;
            this.NetworkGroupBox.TabStop = false;
            this.NetworkGroupBox.Text = "Network";
            //
            // textBoxGateway
            //
            this.textBoxGateway.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxGateway.Location = new System.Drawing.Point(329, 32);
            this.textBoxGateway.MaxLength = 16;
            this.textBoxGateway.Name = "textBoxGateway";
            this.textBoxGateway.ReadOnly = true;
            this.textBoxGateway.Size = new System.Drawing.Size(112, 20);
            this.textBoxGateway.TabIndex = 19;
            //
            // label11
            //
            this.label11.Location = new System.Drawing.Point(329, 16);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(64, 16);
            this.label11.TabIndex = 20;
            this.label11.Text = "Gateway:";
            //
            // textBoxChannel
            //
            this.textBoxChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxChannel.Location = new System.Drawing.Point(261, 32);
            this.textBoxChannel.MaxLength = 5;
            this.textBoxChannel.Name = "textBoxChannel";
            this.textBoxChannel.ReadOnly = true;
            this.textBoxChannel.Size = new System.Drawing.Size(56, 20);
            this.textBoxChannel.TabIndex = 17;
            //
            // label12
            //
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(261, 16);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(56, 16);
            this.label12.TabIndex = 18;
            this.label12.Text = "Channel:";
            //
            // VersionTextBox
            //
            this.VersionTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VersionTextBox.Location = new System.Drawing.Point(135, 32);
            this.VersionTextBox.MaxLength = 32;
            this.VersionTextBox.Name = "VersionTextBox";
            this.VersionTextBox.ReadOnly = true;
            this.VersionTextBox.Size = new System.Drawing.Size(112, 20);
            this.VersionTextBox.TabIndex = 16;
            //
            // MACTextBox
            //
            this.MACTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MACTextBox.Location = new System.Drawing.Point(13, 32);
            this.MACTextBox.MaxLength = 32;
            this.MACTextBox.Name = "MACTextBox";
            this.MACTextBox.ReadOnly = true;
            this.MACTextBox.Size = new System.Drawing.Size(112, 20);
            this.MACTextBox.TabIndex = 15;
            //
            // label13
            //
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(13, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(33, 13);
            this.label13.TabIndex = 14;
            this.label13.Text = "MAC";
            //
            // label14
            //
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(135, 16);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(107, 13);
            this.label14.TabIndex = 13;
            this.label14.Text = "Firmware Version:";
            //
            // button_SetInterval
            //
            this.button_SetInterval.BackColor = System.Drawing.SystemColors.Window;
            this.button_SetInterval.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_SetInterval.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_SetInterval.Location = new System.Drawing.Point(328, 24);
            this.button_SetInterval.Name = "button_SetInterval";
            this.button_SetInterval.Size = new System.Drawing.Size(104, 23);
            this.button_SetInterval.TabIndex = 77;
            this.button_SetInterval.Text = "Set Interval";
            this.button_SetInterval.UseVisualStyleBackColor = false;
            this.button_SetInterval.Visible = false;
            this.button_SetInterval.Click += new System.EventHandler(this.button_SetInterval_Click);
            //
            // groupBox4
            //
            this.groupBox4.BackColor = System.Drawing.SystemColors.Window;
            this.groupBox4.Controls.Add(this.checkBoxLinkRelays);
            this.groupBox4.Controls.Add(this.labelMinutes);
            this.groupBox4.Controls.Add(this.button_SetInterval);
            this.groupBox4.Controls.Add(this.Interval);
            this.groupBox4.Controls.Add(this.labelCheckinInterval);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBox4.Location = new System.Drawing.Point(0, 384);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(450, 16);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Advanced Setup";
            this.groupBox4.Visible = false;
            //
            // groupBox11
            //
            this.groupBox11.BackColor = System.Drawing.SystemColors.Window;
            this.groupBox11.Controls.Add(this.panel6);
            this.groupBox11.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBox11.Location = new System.Drawing.Point(0, 128);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(456, 448);
            this.groupBox11.TabIndex = 41;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Programming";
            //
            // panel6
            //
            this.panel6.BackColor = System.Drawing.SystemColors.Window;
            this.panel6.Controls.Add(this.pictureBoxPending);
            this.panel6.Controls.Add(this.lblPending);
            this.panel6.Controls.Add(this.groupBox4);
            this.panel6.Controls.Add(this.groupBox1);
            this.panel6.Controls.Add(this.buttonSetContact);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.panel6.Location = new System.Drawing.Point(3, 16);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(450, 424);
            this.panel6.TabIndex = 91;
            //
            // pictureBoxPending
            //
            this.pictureBoxPending.Location = new System.Drawing.Point(256, 392);
            this.pictureBoxPending.Name = "pictureBoxPending";
            this.pictureBoxPending.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxPending.TabIndex = 100;
            this.pictureBoxPending.TabStop = false;
            //
            // lblPending
            //
            this.lblPending.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPending.Location = new System.Drawing.Point(304, 400);
            this.lblPending.Name = "lblPending";
            this.lblPending.Size = new System.Drawing.Size(120, 16);
            this.lblPending.TabIndex = 99;
            this.lblPending.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // ReflashTextBox
            //
            this.ReflashTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReflashTextBox.Location = new System.Drawing.Point(14, 81);
            this.ReflashTextBox.MaxLength = 32;
            this.ReflashTextBox.Name = "ReflashTextBox";
            this.ReflashTextBox.ReadOnly = true;
            this.ReflashTextBox.Size = new System.Drawing.Size(303, 20);
            this.ReflashTextBox.TabIndex = 26;
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 61);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(102, 13);
            this.label7.TabIndex = 25;
            this.label7.Text = "Firmware Update";
            //
            // PropertiesControl
            //
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(455, 359);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.NetworkGroupBox);
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox3);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(456, 688);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.motorDelay)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.reverseTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitTime)).EndInit();
            this.groupBoxRelay2.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.groupBoxRelay1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Interval)).EndInit();
            this.NetworkGroupBox.ResumeLayout(false);
            this.NetworkGroupBox.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPending)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// This delegate method will be called when the driver property changes.
        /// </summary>
        /// <param name="prop">The driver property that changed.</param>
        /// <param name="val">The new value of the property.</param>
        public void OnPropertyChanged(Property prop, object val)
        {
            // The driver may raise this event on another thread. BeginInvoke queues the same call
            // with the same arguments on the UI thread and returns at once, so the real work
            // always runs where the controls can be touched.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandlerProperty(this.OnPropertyChanged), new object[] { prop, val });
                return;
            }

            // check the contents of the properties
            switch (prop)
            {
                // Copies every editable setting from the driver into the controls.
                // m_checkin_interval is held at four times the shown value. For example 60 shows
                // as 15, and 61 also shows as 15 because of integer division, so saving again
                // writes back 60. Assigning a NumericUpDown value outside its 0 to 1440 range
                // throws.
                case Property.parameters:

                    // set Interval box
                    this.Interval.Value = this.m_driver.m_checkin_interval / 4;

                    // set date/time box
                    this.lblDateTime.Text = this.m_driver.m_last_checkin;

                    // set pending lable and image
                    if (this.m_driver.m_syncprops)
                    {
                        // The pending text follows m_syncprops, which marks changes not yet
                        // confirmed by the device. The animated image appears only while the
                        // device is online.
                        this.lblPending.Text = "Changes Pending...";

                        // if we are online then set the pending animated gif
                        if (this.m_driver.m_online)
                        {
                            // The image is loaded from an embedded resource stream each time this
                            // runs.
                            this.pictureBoxPending.Image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream(@"mimelor.res.waittrans.gif"));
                        }
                        else
                        {
                            this.pictureBoxPending.Image = null;
                        }
                    }
                    else
                    {
                        this.pictureBoxPending.Image = null;
                        this.lblPending.Text = "";
                    }

                    // set radiobutton modes
                    if (this.m_driver.m_linkMode == LinkModes.Motor)
                    {
                        // Checking a mode radio raises CheckedChanged, which runs updateLinkModes.
                        // That can rebuild the input lists and rewrite the driver's input modes
                        // partway through this case, before the power-up and timing fields below
                        // are applied.
                        this.radioButtonModeMotorControl.Checked = true;
                    }
                    else if (this.m_driver.m_linkMode == LinkModes.SPDT)
                    {
                        this.radioButtonModeSPDT.Checked = true;
                    }
                    else
                    {
                        // assume normal
                        this.radioButtonModeNormal.Checked = true;
                    }

                    // set radiobutton for relay a
                    if (this.m_driver.m_relay_poweron[0] == PowerOn.Close)
                    {
                        // In Motor mode, checking Close for relay A forces relay B to Open through
                        // radioButtonCloseRelays_CheckedChanged. For example, with {Close, Close},
                        // this line forces B to Open, then the relay B block checks B Close and
                        // forces A to Open. The result is A Open and B Close.
                        this.radioButtonCloseRelays.Checked = true;
                    }
                    else if (this.m_driver.m_relay_poweron[0] == PowerOn.Open)
                    {
                        this.radioButtonOpenRelays.Checked = true;
                    }
                    else
                    {
                        // assume restore
                        this.radioButtonRestoreState.Checked = true;
                    }

                    // set radiobutton for relay b
                    if (this.m_driver.m_relay_poweron[1] == PowerOn.Close)
                    {
                        this.radioButtonCloseRelays2.Checked = true;
                    }
                    else if (this.m_driver.m_relay_poweron[1] == PowerOn.Open)
                    {
                        this.radioButtonOpenRelays2.Checked = true;
                    }
                    else
                    {
                        // assume restore
                        this.radioButtonRestoreState2.Checked = true;
                    }

                    // set motor delay
                    this.motorDelay.Value = this.m_driver.m_motor_reverse_delay & 0x7F;

                    if ((this.m_driver.m_motor_reverse_delay & 0x80) != 0)
                    {
                        this.checkBoxSPDTDelay.Checked = true;
                    }
                    else
                    {
                        this.checkBoxSPDTDelay.Checked = false;
                    }

                    // set reverseTime
                    if (Math.Abs(this.m_driver.m_auto_close_time) < this.reverseTime.Minimum || Math.Abs(this.m_driver.m_auto_close_time) > this.reverseTime.Maximum)
                    {
                        if (this.m_driver.m_auto_close_time < 0)
                        {
                            this.m_driver.m_auto_close_time = -(int)this.reverseTime.Minimum;
                        }
                        else
                        {
                            this.m_driver.m_auto_close_time = (int)this.reverseTime.Minimum;
                        }
                    }

                    this.reverseTime.Value = Math.Abs(this.m_driver.m_auto_close_time);

                    if (this.m_driver.m_auto_close_time < 0)
                    {
                        this.checkBoxAutoReverseTime.Checked = false;
                    }
                    else
                    {
                        this.checkBoxAutoReverseTime.Checked = true;
                    }

                    // set limitTime
                    if (Math.Abs(this.m_driver.m_limit_time) < this.limitTime.Minimum || Math.Abs(this.m_driver.m_limit_time) > this.limitTime.Maximum)
                    {
                        if (this.m_driver.m_limit_time < 0)
                        {
                            this.m_driver.m_limit_time = -(int)this.limitTime.Minimum;
                        }
                        else
                        {
                            this.m_driver.m_limit_time = (int)this.limitTime.Minimum;
                        }
                    }

                    this.limitTime.Value = Math.Abs(this.m_driver.m_limit_time);

                    if (this.m_driver.m_limit_time < 0)
                    {
                        this.checkBoxLimitTime.Checked = false;
                    }
                    else
                    {
                        this.checkBoxLimitTime.Checked = true;
                    }

                    // Runs once more after all radios and values are set, so the final visibility
                    // and enabled state match the complete set of driver values.
                    this.updateLinkModes();
                    break;

                case Property.status:
                    this.updateStatusFields();
                    break;

                case Property.network_channel:
                    // val must be a string for these cases. The cast throws on any other type.
                    this.textBoxChannel.Text = ((string)val).TrimEnd(this.CRLF);
                    break;

                case Property.network_gateway:
                    this.textBoxGateway.Text = ((string)val).TrimEnd(this.CRLF);
                    break;

                case Property.firmware_version:
                    string ptr = ((string)val).TrimEnd(this.CRLF);
                    // Also strips every double quote from the firmware string, not only those at
                    // the ends.
                    this.VersionTextBox.Text = ptr.Replace("\"", "");
                    break;

                case Property.mac_address:
                    this.MACTextBox.Text = ((string)val).TrimEnd(this.CRLF);
                    break;

                case Property.reflash:
                    this.ReflashTextBox.Text = ((string)val).TrimEnd(this.CRLF);
                    break;
            }
        }

        /// <summary>
        /// Refreshes the Status section from the driver's last check-in time, online flag, relay
        /// states and contact states.
        /// </summary>
        private void updateStatusFields()
        {
            // set date/time box
            this.lblDateTime.Text = this.m_driver.m_last_checkin;

            // groupBox1.Enabled stands in for the last online state applied. The sections are
            // rewritten only when the online state changes.
            if (this.groupBox1.Enabled != this.m_driver.m_online)
            {
                // enable/disable the clickable controls
                this.groupBox1.Enabled = this.m_driver.m_online;

                this.groupBox3.Enabled = this.groupBox4.Enabled = this.m_driver.m_online;
                this.groupBox11.Enabled = this.m_driver.m_online;
            }

            // Relay states 0 and 1 map to images A and B. Contact states 0 to 3 map to the four
            // input images.
            if (this.m_driver.m_RelayState[0])
            {
                this.pictureBox1.Image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream(@"mimelor.res.contactrelay_close.gif"));
            }
            else
            {
                this.pictureBox1.Image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream(@"mimelor.res.contactrelay_open.gif"));
            }

            if (this.m_driver.m_RelayState[1])
            {
                this.pictureBox2.Image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream(@"mimelor.res.contactrelay_close.gif"));
            }
            else
            {
                this.pictureBox2.Image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream(@"mimelor.res.contactrelay_open.gif"));
            }

            if (this.m_driver.m_ContactState[0])
            {
                this.pictureBox3.Image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream(@"mimelor.res.contactsingle_contactswitch_close.gif"));
            }
            else
            {
                this.pictureBox3.Image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream(@"mimelor.res.contactsingle_contactswitch_open.gif"));
            }

            if (this.m_driver.m_ContactState[1])
            {
                this.pictureBox4.Image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream(@"mimelor.res.contactsingle_contactswitch_close.gif"));
            }
            else
            {
                this.pictureBox4.Image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream(@"mimelor.res.contactsingle_contactswitch_open.gif"));
            }

            if (this.m_driver.m_ContactState[2])
            {
                this.pictureBox5.Image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream(@"mimelor.res.contactsingle_contactswitch_close.gif"));
            }
            else
            {
                this.pictureBox5.Image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream(@"mimelor.res.contactsingle_contactswitch_open.gif"));
            }

            if (this.m_driver.m_ContactState[3])
            {
                this.pictureBox6.Image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream(@"mimelor.res.contactsingle_contactswitch_close.gif"));
            }
            else
            {
                this.pictureBox6.Image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream(@"mimelor.res.contactsingle_contactswitch_open.gif"));
            }

            // Contact state index 4 is not an input image. When it is false, the RELAYS DISABLED
            // banner is shown instead.
            if (this.m_driver.m_ContactState[4])
            {
                this.labelRelaysDisabled.Visible = false;
            }
            else
            {
                this.labelRelaysDisabled.Visible = true;
            }
        }

        /// <summary>
        /// Local mode 15 is the only value that lets this control choose the relay mode. For any
        /// other value, the mode radios are hidden, input setup is disabled, and all timing
        /// controls are enabled. It then returns early, leaving m_linkMode untouched and skipping
        /// the final power-up check.
        /// </summary>
        private void updateLinkModes()
        {
            // prepare for link mode changes
            if (this.m_driver.m_localMode != 15)
            {
                this.groupBox5.Enabled = false;
                this.groupBox2.Text = "Relay Timing";
                this.radioButtonModeNormal.Visible = false;
                this.radioButtonModeMotorControl.Visible = false;
                this.radioButtonModeSPDT.Visible = false;

                this.labelMotorDelay.Enabled = true;
                this.motorDelay.Enabled = true;
                this.checkBoxLimitTime.Enabled = true;
                this.limitTime.Enabled = true;
                this.checkBoxAutoReverseTime.Enabled = true;
                this.reverseTime.Enabled = true;

                this.labelLocalControl1.Visible = true;
                // localModeText is indexed directly by m_localMode, so it must have an entry at
                // that index.
                this.labelLocalControl2.Text = string.Format("Local Control Mode is {0} ({1})", this.m_driver.m_localMode, this.m_driver.localModeText[this.m_driver.m_localMode]);
                this.labelLocalControl2.Visible = true;
                return;
            }
            else
            {
                this.groupBox5.Enabled = true;
                this.groupBox2.Text = "Relay Mode";
                this.radioButtonModeNormal.Visible = true;
                this.radioButtonModeMotorControl.Visible = true;
                this.radioButtonModeSPDT.Visible = true;
                this.labelLocalControl1.Visible = false;
                this.labelLocalControl2.Visible = false;

                // The driver's link mode is taken from the radio buttons here, not the other way
                // round. The parameters case therefore pushes the driver's mode into the radios
                // first, and this code reads it back.
                if (this.radioButtonModeMotorControl.Checked)
                {
                    this.m_driver.m_linkMode = LinkModes.Motor;
                }
                else if (this.radioButtonModeSPDT.Checked)
                {
                    this.m_driver.m_linkMode = LinkModes.SPDT;
                }
                else
                {
                    this.m_driver.m_linkMode = LinkModes.Normal;
                }

                // In SPDT mode the two relays act as one, so relay B's power-up choice is
                // disabled.
                if (this.m_driver.m_linkMode == LinkModes.SPDT)
                {
                    this.groupBoxRelay2.Enabled = false;
                }
                else
                {
                    this.groupBoxRelay2.Enabled = true;
                }

                // Travel-limit and auto-reverse timing apply only to Motor mode. The SPDT delay
                // checkbox is enabled only in SPDT mode.
                if (this.m_driver.m_linkMode == LinkModes.Motor)
                {
                    this.checkBoxSPDTDelay.Enabled = false;
                    this.checkBoxLimitTime.Enabled = true;
                    this.limitTime.Enabled = true;
                    this.checkBoxAutoReverseTime.Enabled = true;
                    this.reverseTime.Enabled = true;
                }
                else
                {
                    if (this.m_driver.m_linkMode == LinkModes.SPDT)
                    {
                        this.checkBoxSPDTDelay.Enabled = true;
                    }
                    else
                    {
                        this.checkBoxSPDTDelay.Enabled = false;
                    }

                    this.checkBoxLimitTime.Enabled = false;
                    this.limitTime.Enabled = false;
                    this.checkBoxAutoReverseTime.Enabled = false;
                    this.reverseTime.Enabled = false;
                }

                // update the combo boxes for link mode changes
                if (this.m_driver.m_linkMode != this.lastLinkMode || this.comboBoxInputA.Items.Count == 0)
                {
                    this.lastLinkMode = this.m_driver.m_linkMode;

                    if (this.m_driver.m_linkMode == LinkModes.Motor)
                    {
                        this.comboBoxInputA.Items.Clear();
                        this.comboBoxInputA.Items.Add("One-Button Toggle");
                        this.comboBoxInputA.Items.Add("One-Button Momentary");
                        this.comboBoxInputA.Items.Add("Two-Button Toggle");
                        this.comboBoxInputA.Items.Add("Two-Button Momentary");
                        this.comboBoxInputA.Items.Add("Three-Button Latched");
                        this.comboBoxInputA.Items.Add("Detached");
                        this.groupBox7.Text = "Inputs 1, 2 && 3";
                        this.groupBox6.Text = "Input 4";

                        this.comboBoxInputB.Items.Clear();
                        // In Motor mode list A covers inputs 1 to 3, so list B is emptied, its
                        // driver mode is set to unknown, and its group is disabled.
                        this.m_driver.m_relay_inputmode[1] = InputModes.unknown;
                        this.updateInputModeComboBoxes();
                        this.groupBox6.Enabled = false;
                    }
                    else if (this.m_driver.m_linkMode == LinkModes.SPDT)
                    {
                        this.comboBoxInputA.Items.Clear();
                        this.comboBoxInputA.Items.Add("One-Button Toggle");
                        this.comboBoxInputA.Items.Add("One-Button Momentary");
                        this.comboBoxInputA.Items.Add("Two-Button Latched");
                        this.comboBoxInputA.Items.Add("Detached");

                        this.comboBoxInputB.Items.Clear();
                        this.m_driver.m_relay_inputmode[1] = InputModes.unknown;

                        // List A has only three non-Detached entries here. Any stored mode whose
                        // numeric value is above 2, other than detached, is replaced by
                        // two_button_latched, so the index set in updateInputModeComboBoxes stays
                        // inside the list.
                        if ((int)this.m_driver.m_relay_inputmode[0] > 2 && this.m_driver.m_relay_inputmode[0] != InputModes.detached)
                        {
                            this.m_driver.m_relay_inputmode[0] = InputModes.two_button_latched;
                        }

                        this.groupBox7.Text = "Inputs 1, 2 && 3";
                        this.groupBox6.Text = "Input 4";
                        this.updateInputModeComboBoxes();
                        this.groupBox6.Enabled = false;
                    }
                    else
                    {
                        this.comboBoxInputA.Items.Clear();
                        this.comboBoxInputA.Items.Add("One-Button Toggle");
                        this.comboBoxInputA.Items.Add("One-Button Momentary");
                        this.comboBoxInputA.Items.Add("Two-Button Latched");
                        this.comboBoxInputA.Items.Add("Detached");

                        this.comboBoxInputB.Items.Clear();
                        this.comboBoxInputB.Items.Add("One-Button Toggle");
                        this.comboBoxInputB.Items.Add("One-Button Momentary");
                        this.comboBoxInputB.Items.Add("Two-Button Latched");
                        this.comboBoxInputB.Items.Add("Detached");

                        if ((int)this.m_driver.m_relay_inputmode[0] > 2 && this.m_driver.m_relay_inputmode[0] != InputModes.detached)
                        {
                            this.m_driver.m_relay_inputmode[0] = InputModes.two_button_latched;
                        }

                        this.groupBox7.Text = "Inputs 1 && 2";
                        this.groupBox6.Text = "Inputs 3 && 4";
                        this.updateInputModeComboBoxes();
                        // Only Normal mode gives inputs 3 and 4 their own list and enables that
                        // group.
                        this.groupBox6.Enabled = true;
                    }
                }
            }

            // turn off close radiobuttons if in link mode
            this.radioButtonCloseRelays_CheckedChanged(null, null);
        }

        /// <summary>
        /// Detached is selected by its text because its position differs between lists (sixth in
        /// the Motor list, fourth in the others). Every other mode is selected by its numeric value
        /// used as the list index, which depends on the list order matching the InputModes values.
        /// </summary>
        private void updateInputModeComboBoxes()
        {
            if (this.m_driver.m_relay_inputmode[0] == InputModes.detached)
            {
                this.comboBoxInputA.SelectedItem = "Detached";
            }
            else
            {
                this.comboBoxInputA.SelectedIndex = (int)this.m_driver.m_relay_inputmode[0];
            }

            if (this.m_driver.m_relay_inputmode[1] == InputModes.detached)
            {
                this.comboBoxInputB.SelectedItem = "Detached";
            }
            else
            {
                this.comboBoxInputB.SelectedIndex = (int)this.m_driver.m_relay_inputmode[1];
            }
        }

        private void getPropertyFields()
        {
            // Reverses the factor of four used when loading. For example, 15 in the box is stored
            // as 60.
            this.m_driver.m_checkin_interval = (int)this.Interval.Value * 4;
            // Brings m_linkMode up to date with the radios before the power-up logic below
            // branches on it.
            this.updateLinkModes();

            // get selected power-up behavior
            if (this.radioButtonCloseRelays.Checked)
            {
                this.m_driver.m_relay_poweron[0] = PowerOn.Close;
            }
            else if (this.radioButtonOpenRelays.Checked)
            {
                this.m_driver.m_relay_poweron[0] = PowerOn.Open;
            }
            else
            {
                this.m_driver.m_relay_poweron[0] = PowerOn.Restore;
            }

            // In Normal mode, relay B's choice is copied as is. In SPDT mode, relay B's stored
            // value is left unchanged. In any other mode, relay B cannot be Close when relay A is
            // Close: for example, A Close with B Close stores B as Open.
            if (this.m_driver.m_linkMode == LinkModes.Normal)
            {
                if (this.radioButtonCloseRelays2.Checked)
                {
                    this.m_driver.m_relay_poweron[1] = PowerOn.Close;
                }
                else if (this.radioButtonOpenRelays2.Checked)
                {
                    this.m_driver.m_relay_poweron[1] = PowerOn.Open;
                }
                else
                {
                    this.m_driver.m_relay_poweron[1] = PowerOn.Restore;
                }
            }
            else if (this.m_driver.m_linkMode != LinkModes.SPDT)
            {
                if (this.radioButtonCloseRelays2.Checked)
                {
                    if (this.m_driver.m_relay_poweron[0] != PowerOn.Close)
                    {
                        this.m_driver.m_relay_poweron[1] = PowerOn.Close;
                    }
                    else
                    {
                        this.m_driver.m_relay_poweron[1] = PowerOn.Open;
                    }
                }
                else if (this.radioButtonOpenRelays2.Checked)
                {
                    this.m_driver.m_relay_poweron[1] = PowerOn.Open;
                }
                else
                {
                    this.m_driver.m_relay_poweron[1] = PowerOn.Restore;
                }
            }

            // set input modes
            if (this.comboBoxInputA.SelectedItem != null && this.comboBoxInputA.SelectedItem.ToString() == "Detached")
            {
                this.m_driver.m_relay_inputmode[0] = InputModes.detached;
            }
            else if (this.comboBoxInputA.SelectedIndex >= 0)
            {
                this.m_driver.m_relay_inputmode[0] = (InputModes)this.comboBoxInputA.SelectedIndex;
            }

            // List B has no selection when it was emptied for Motor or SPDT mode. In that case
            // input B defaults to one_button_latched.
            if (this.comboBoxInputB.SelectedIndex >= 0)
            {
                if (this.comboBoxInputB.SelectedItem.ToString() == "Detached")
                {
                    this.m_driver.m_relay_inputmode[1] = InputModes.detached;
                }
                else
                {
                    this.m_driver.m_relay_inputmode[1] = (InputModes)this.comboBoxInputB.SelectedIndex;
                }
            }
            else
            {
                // default to module 2 mode as if in link mode
                this.m_driver.m_relay_inputmode[1] = InputModes.one_button_latched;
            }

            // set motor delay
            this.m_driver.m_motor_reverse_delay = (int)this.motorDelay.Value;

            if (this.checkBoxSPDTDelay.Checked)
            {
                this.m_driver.m_motor_reverse_delay |= 0x80;
            }

            // set reverseTime
            if (this.checkBoxAutoReverseTime.Checked)
            {
                this.m_driver.m_auto_close_time = (int)this.reverseTime.Value;
            }
            else
            {
                this.m_driver.m_auto_close_time = -(int)this.reverseTime.Value;
            }

            // set limitTime
            if (this.checkBoxLimitTime.Checked)
            {
                this.m_driver.m_limit_time = (int)this.limitTime.Value;
            }
            else
            {
                this.m_driver.m_limit_time = -(int)this.limitTime.Value;
            }
        }

        private void DisableControls()
        {
        }

        /// <summary>
        /// Subscribes before making the requests, so replies raised as soon as GetStatus or
        /// GetProperties runs are not missed. The results arrive through OnPropertyChanged.
        /// </summary>
        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            this.dateTimer.Start();
            this.m_driver.PropertyChanged += new EventHandlerProperty(this.OnPropertyChanged);

            this.m_driver.GetStatus();
            this.m_driver.GetProperties();
        }

        private void OnScaleChanged()
        {
        }

        /// <summary>
        /// Does the same as the Apply button: copies the controls into the driver, then sends them.
        /// </summary>
        private void button_SetInterval_Click(object sender, EventArgs e)
        {
            this.getPropertyFields();
            this.m_driver.SetProperties();
        }

        private void groupBox5_Enter(object sender, EventArgs e)
        {
        }

        private void checkBoxLinkRelays_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void radioButtonRestoreState_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void radioButtonRestoreState_Click(object sender, EventArgs e)
        {
        }

        private void radioButtonOpenRelays_Click(object sender, EventArgs e)
        {
        }

        private void radioButtonCloseRelays_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The relay is driven only while the mouse button is held. Press sends true for relay
        /// index 0, and the matching MouseUp sends false.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            this.m_driver.SetRelay(0, true);
        }

        private void pictureBox2_MouseDown(object sender, MouseEventArgs e)
        {
            this.m_driver.SetRelay(1, true);
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            this.m_driver.SetRelay(0, false);
        }

        private void pictureBox2_MouseUp(object sender, MouseEventArgs e)
        {
            this.m_driver.SetRelay(1, false);
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Motor mode does not allow both relays to power up closed. Choosing Close for relay A
        /// moves relay B to Open. It is also called directly with null arguments from
        /// updateLinkModes.
        /// </summary>
        private void radioButtonCloseRelays_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_driver.m_linkMode == LinkModes.Motor && this.radioButtonCloseRelays.Checked)
            {
                this.radioButtonOpenRelays2.Checked = true;
            }
        }

        /// <summary>
        /// Mirrors the rule for relay B: choosing Close for B in Motor mode moves relay A to Open.
        /// </summary>
        private void radioButtonCloseRelays2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_driver.m_linkMode == LinkModes.Motor && this.radioButtonCloseRelays2.Checked)
            {
                this.radioButtonOpenRelays.Checked = true;
            }
        }

        /// <summary>
        /// All three mode radios share this handler, so any change of mode rebuilds the layout and
        /// the driver's link mode.
        /// </summary>
        private void radioButtonModeNormal_CheckedChanged(object sender, EventArgs e)
        {
            this.updateLinkModes();
        }

        /// <summary>
        /// Sends the edited settings. The device may apply them only at its next check-in, and the
        /// pending label follows m_syncprops on the next parameters update.
        /// </summary>
        private void buttonSetContact_Click(object sender, EventArgs e)
        {
            this.getPropertyFields();
            this.m_driver.SetProperties();
        }
    }
}
