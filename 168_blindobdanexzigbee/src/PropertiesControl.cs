/*
 * A WinForms user control that shows the state of a two-port shade controller and sends commands
 * to it through a Driver. On Load it subscribes to the driver's PropertyChanged event and requests
 * status and properties. The replies arrive in OnPropertyChanged, which moves onto the UI thread
 * and then does one of three things: refreshes the status fields, rebuilds which buttons are
 * enabled from each port's motor type, or copies a network value into a text box. Port A is index
 * 0 and Port B is index 1 in the driver's arrays and in the ShadeCommand calls made here. The
 * inUpdate flag is shared between the refresh code and the input handlers, so that values the
 * refresh code writes into controls are not sent back as commands.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Quasario;


namespace blind_obdanex_zigbee
{
	public class PropertiesControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox3;
		/// <summary>
		/// The source of every displayed value and the target of every command. Only the Driver
		/// constructor sets it; the parameterless constructor leaves it null.
		/// </summary>
		private Driver m_driver;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Created by the Driver constructor with a one-second interval, started in
		/// PropertiesControl_Load and stopped in Dispose. The code shown attaches no Tick handler
		/// to it.
		/// </summary>
		private System.Windows.Forms.Timer dateTimer;
		private System.Windows.Forms.Label lblDateTime;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.GroupBox NetworkGroupBox;
		private System.Windows.Forms.TextBox textBoxGateway;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBoxChannel;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox VersionTextBox;
		private System.Windows.Forms.TextBox MACTextBox;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Button buttonSetContact;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label lblPending;
		private System.Windows.Forms.PictureBox pictureBoxPending;
		private const string BatteryExternalPoweredString = "Externally Powered";
		private System.Windows.Forms.PictureBox pictureBoxStatus;
		private System.Windows.Forms.GroupBox groupBoxPortA;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button buttonOpen;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonStop;
		private System.Windows.Forms.Button buttonMid1;
		private System.Windows.Forms.Button buttonMid2;
		private System.Windows.Forms.Button buttonMid3;
		private System.Windows.Forms.Button buttonMid4;
		private System.Windows.Forms.Button buttonMid5;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button buttonMid5B;
		private System.Windows.Forms.Button buttonMid4B;
		private System.Windows.Forms.Button buttonMid3B;
		private System.Windows.Forms.Button buttonMid2B;
		private System.Windows.Forms.Button buttonMid1B;
		private System.Windows.Forms.Button buttonStopB;
		private System.Windows.Forms.Button buttonCloseB;
		private System.Windows.Forms.Button buttonOpenB;
		private System.Windows.Forms.Label labelMotorType;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Label labelStatusB;
		private System.Windows.Forms.PictureBox pictureBoxStatusB;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Button buttonToggleUniform;
		private System.Windows.Forms.Button buttonToggleUniformB;
		private System.Windows.Forms.Button buttonSetMidpoint1;
		private System.Windows.Forms.Button buttonSetMidpoint1B;
		private System.Windows.Forms.Button buttonSetMidpoint2;
		private System.Windows.Forms.Button buttonSetMidpoint3;
		private System.Windows.Forms.Button buttonSetMidpoint4;
		private System.Windows.Forms.Button buttonSetMidpoint5;
		private System.Windows.Forms.Button buttonSetMidpoint2B;
		private System.Windows.Forms.Button buttonSetMidpoint3B;
		private System.Windows.Forms.Button buttonSetMidpoint4B;
		private System.Windows.Forms.Button buttonSetMidpoint5B;
		private System.Windows.Forms.TextBox ReflashTextBox;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label labelMotorTypeB;
		private System.Windows.Forms.Label labelPos;
		private System.Windows.Forms.Label labelPosition;
		private System.Windows.Forms.Label labelPositionB;
		private System.Windows.Forms.Label labelPosB;
		private System.Windows.Forms.Button buttonCreepClosed;
		private System.Windows.Forms.Button buttonCreepOpen;
		private System.Windows.Forms.ComboBox comboBoxWTSignalModeB;
		private System.Windows.Forms.Button buttonCreepClosedB;
		private System.Windows.Forms.Button buttonCreepOpenB;
		private System.Windows.Forms.Label labelSigModeB;
		private System.Windows.Forms.Label labelSigMode;
		private System.Windows.Forms.ComboBox comboBoxWTSignalMode;
		private System.Windows.Forms.CheckBox checkBoxEnableLED;
		/// <summary>
		/// True only while the parameters branch of OnPropertyChanged is copying driver state into
		/// controls. The LED checkbox and signal-mode handlers check it so that those programmatic
		/// changes send no command.
		/// </summary>
		private bool inUpdate;
		private System.Windows.Forms.Button buttonLearnLimits;
		private System.Windows.Forms.Button buttonLearnLimitsB;
		/// <summary>
		/// Characters trimmed from the end of the reflash text. Only the parameterless constructor
		/// assigns it, so under the Driver constructor it stays null, and TrimEnd with a null array
		/// trims white space instead.
		/// </summary>
		private char[] CRLF;

		/// <summary>
		/// Does not call InitializeComponent, so every child control field stays null, and it
		/// leaves m_driver null.
		/// </summary>
		public PropertiesControl()
		{
			m_driver = null;
			CRLF=new char[]{'\r','\n'};
		}
        
        

		/// <summary>
		/// Builds the child controls before storing the driver. Subscribing to the driver is left
		/// to Load, so events arrive only once the control exists and can marshal calls with
		/// BeginInvoke.
		/// </summary>
		public PropertiesControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
			dateTimer = new System.Windows.Forms.Timer();
			dateTimer.Interval = 1000;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Runs only for an explicit dispose. It unsubscribes from the driver so the driver's
			// event stops calling into disposed controls, and it stops the timer. Removing with a
			// new delegate works because delegate equality compares target and method.
			if ( disposing )
			{
				if (m_driver != null)
				{
					m_driver.PropertyChanged -= new EventHandlerProperty(OnPropertyChanged);
				}
				if (dateTimer != null)
				{
					dateTimer.Stop();
				}
				
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.labelPositionB = new System.Windows.Forms.Label();
			this.labelPosB = new System.Windows.Forms.Label();
			this.labelStatusB = new System.Windows.Forms.Label();
			this.pictureBoxStatusB = new System.Windows.Forms.PictureBox();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.labelMotorTypeB = new System.Windows.Forms.Label();
			this.groupBoxPortA = new System.Windows.Forms.GroupBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.labelPosition = new System.Windows.Forms.Label();
			this.labelPos = new System.Windows.Forms.Label();
			this.labelStatus = new System.Windows.Forms.Label();
			this.pictureBoxStatus = new System.Windows.Forms.PictureBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.labelMotorType = new System.Windows.Forms.Label();
			this.lblDateTime = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonSetContact = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.buttonOpen = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonStop = new System.Windows.Forms.Button();
			this.buttonMid1 = new System.Windows.Forms.Button();
			this.buttonMid2 = new System.Windows.Forms.Button();
			this.buttonMid3 = new System.Windows.Forms.Button();
			this.buttonMid4 = new System.Windows.Forms.Button();
			this.buttonMid5 = new System.Windows.Forms.Button();
			this.buttonMid5B = new System.Windows.Forms.Button();
			this.buttonMid4B = new System.Windows.Forms.Button();
			this.buttonMid3B = new System.Windows.Forms.Button();
			this.buttonMid2B = new System.Windows.Forms.Button();
			this.buttonMid1B = new System.Windows.Forms.Button();
			this.buttonStopB = new System.Windows.Forms.Button();
			this.buttonCloseB = new System.Windows.Forms.Button();
			this.buttonOpenB = new System.Windows.Forms.Button();
			this.buttonSetMidpoint1 = new System.Windows.Forms.Button();
			this.buttonSetMidpoint1B = new System.Windows.Forms.Button();
			this.buttonToggleUniform = new System.Windows.Forms.Button();
			this.buttonToggleUniformB = new System.Windows.Forms.Button();
			this.buttonSetMidpoint2 = new System.Windows.Forms.Button();
			this.buttonSetMidpoint3 = new System.Windows.Forms.Button();
			this.buttonSetMidpoint4 = new System.Windows.Forms.Button();
			this.buttonSetMidpoint5 = new System.Windows.Forms.Button();
			this.buttonSetMidpoint2B = new System.Windows.Forms.Button();
			this.buttonSetMidpoint3B = new System.Windows.Forms.Button();
			this.buttonSetMidpoint4B = new System.Windows.Forms.Button();
			this.buttonSetMidpoint5B = new System.Windows.Forms.Button();
			this.buttonCreepOpen = new System.Windows.Forms.Button();
			this.buttonCreepClosed = new System.Windows.Forms.Button();
			this.buttonCreepClosedB = new System.Windows.Forms.Button();
			this.buttonCreepOpenB = new System.Windows.Forms.Button();
			this.labelSigModeB = new System.Windows.Forms.Label();
			this.labelSigMode = new System.Windows.Forms.Label();
			this.NetworkGroupBox = new System.Windows.Forms.GroupBox();
			this.ReflashTextBox = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textBoxGateway = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.textBoxChannel = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.VersionTextBox = new System.Windows.Forms.TextBox();
			this.MACTextBox = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.panel6 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBoxEnableLED = new System.Windows.Forms.CheckBox();
			this.pictureBoxPending = new System.Windows.Forms.PictureBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.lblPending = new System.Windows.Forms.Label();
			this.comboBoxWTSignalModeB = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.comboBoxWTSignalMode = new System.Windows.Forms.ComboBox();
			this.buttonLearnLimits = new System.Windows.Forms.Button();
			this.buttonLearnLimitsB = new System.Windows.Forms.Button();
			this.groupBox3.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusB)).BeginInit();
			this.groupBox9.SuspendLayout();
			this.groupBoxPortA.SuspendLayout();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).BeginInit();
			this.groupBox5.SuspendLayout();
			this.NetworkGroupBox.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.panel6.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPending)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.groupBox7);
			this.groupBox3.Controls.Add(this.groupBoxPortA);
			this.groupBox3.Controls.Add(this.lblDateTime);
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.groupBox3.Location = new System.Drawing.Point(0, 0);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(456, 201);
			this.groupBox3.TabIndex = 1;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Status";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.groupBox8);
			this.groupBox7.Controls.Add(this.groupBox9);
			this.groupBox7.Location = new System.Drawing.Point(240, 24);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(192, 143);
			this.groupBox7.TabIndex = 119;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Port B";
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.labelPositionB);
			this.groupBox8.Controls.Add(this.labelPosB);
			this.groupBox8.Controls.Add(this.labelStatusB);
			this.groupBox8.Controls.Add(this.pictureBoxStatusB);
			this.groupBox8.Location = new System.Drawing.Point(16, 16);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(160, 71);
			this.groupBox8.TabIndex = 112;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Shade Status:";
			// 
			// labelPositionB
			// 
			this.labelPositionB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.labelPositionB.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelPositionB.Location = new System.Drawing.Point(67, 50);
			this.labelPositionB.Name = "labelPositionB";
			this.labelPositionB.Size = new System.Drawing.Size(89, 16);
			this.labelPositionB.TabIndex = 115;
			this.labelPositionB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.labelPositionB, "Indicates the last time the Power Controller sent a message to the system");
			// 
			// labelPosB
			// 
			this.labelPosB.Location = new System.Drawing.Point(12, 50);
			this.labelPosB.Name = "labelPosB";
			this.labelPosB.Size = new System.Drawing.Size(56, 16);
			this.labelPosB.TabIndex = 114;
			this.labelPosB.Text = "Position:";
			this.labelPosB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.labelPosB, "Indicates the last time the Shade Controller sent a message to the system");
			// 
			// labelStatusB
			// 
			this.labelStatusB.Location = new System.Drawing.Point(16, 24);
			this.labelStatusB.Name = "labelStatusB";
			this.labelStatusB.Size = new System.Drawing.Size(80, 16);
			this.labelStatusB.TabIndex = 111;
			this.labelStatusB.Text = "labelStatus";
			this.toolTip1.SetToolTip(this.labelStatusB, "Status of the Shades");
			// 
			// pictureBoxStatusB
			// 
			this.pictureBoxStatusB.Location = new System.Drawing.Point(112, 16);
			this.pictureBoxStatusB.Name = "pictureBoxStatusB";
			this.pictureBoxStatusB.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxStatusB.TabIndex = 87;
			this.pictureBoxStatusB.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxStatusB, "Status of the Shades");
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.labelMotorTypeB);
			this.groupBox9.Location = new System.Drawing.Point(16, 92);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(160, 45);
			this.groupBox9.TabIndex = 111;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Motor Type Detected:";
			// 
			// labelMotorTypeB
			// 
			this.labelMotorTypeB.Location = new System.Drawing.Point(16, 21);
			this.labelMotorTypeB.Name = "labelMotorTypeB";
			this.labelMotorTypeB.Size = new System.Drawing.Size(128, 16);
			this.labelMotorTypeB.TabIndex = 110;
			this.labelMotorTypeB.Text = "label3";
			this.toolTip1.SetToolTip(this.labelMotorTypeB, "Type of Motor connected to the port on the Shade Controller");
			// 
			// groupBoxPortA
			// 
			this.groupBoxPortA.Controls.Add(this.groupBox6);
			this.groupBoxPortA.Controls.Add(this.groupBox5);
			this.groupBoxPortA.Location = new System.Drawing.Point(16, 24);
			this.groupBoxPortA.Name = "groupBoxPortA";
			this.groupBoxPortA.Size = new System.Drawing.Size(192, 143);
			this.groupBoxPortA.TabIndex = 118;
			this.groupBoxPortA.TabStop = false;
			this.groupBoxPortA.Text = "Port A";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.labelPosition);
			this.groupBox6.Controls.Add(this.labelPos);
			this.groupBox6.Controls.Add(this.labelStatus);
			this.groupBox6.Controls.Add(this.pictureBoxStatus);
			this.groupBox6.Location = new System.Drawing.Point(16, 16);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(160, 71);
			this.groupBox6.TabIndex = 112;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Shade Status:";
			// 
			// labelPosition
			// 
			this.labelPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.labelPosition.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelPosition.Location = new System.Drawing.Point(68, 50);
			this.labelPosition.Name = "labelPosition";
			this.labelPosition.Size = new System.Drawing.Size(86, 16);
			this.labelPosition.TabIndex = 113;
			this.labelPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.labelPosition, "Indicates the last time the Power Controller sent a message to the system");
			// 
			// labelPos
			// 
			this.labelPos.Location = new System.Drawing.Point(12, 50);
			this.labelPos.Name = "labelPos";
			this.labelPos.Size = new System.Drawing.Size(56, 16);
			this.labelPos.TabIndex = 112;
			this.labelPos.Text = "Position:";
			this.labelPos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.labelPos, "Indicates the last time the Shade Controller sent a message to the system");
			// 
			// labelStatus
			// 
			this.labelStatus.Location = new System.Drawing.Point(16, 24);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(80, 16);
			this.labelStatus.TabIndex = 111;
			this.labelStatus.Text = "labelStatus";
			this.toolTip1.SetToolTip(this.labelStatus, "Status of the Shades");
			// 
			// pictureBoxStatus
			// 
			this.pictureBoxStatus.Location = new System.Drawing.Point(112, 16);
			this.pictureBoxStatus.Name = "pictureBoxStatus";
			this.pictureBoxStatus.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxStatus.TabIndex = 87;
			this.pictureBoxStatus.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxStatus, "Status of the Shades");
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.labelMotorType);
			this.groupBox5.Location = new System.Drawing.Point(16, 92);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(160, 45);
			this.groupBox5.TabIndex = 111;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Motor Type Detected:";
			// 
			// labelMotorType
			// 
			this.labelMotorType.Location = new System.Drawing.Point(16, 21);
			this.labelMotorType.Name = "labelMotorType";
			this.labelMotorType.Size = new System.Drawing.Size(128, 16);
			this.labelMotorType.TabIndex = 110;
			this.labelMotorType.Text = "label3";
			this.toolTip1.SetToolTip(this.labelMotorType, "Type of Motor connected to the port on the Shade Controller");
			// 
			// lblDateTime
			// 
			this.lblDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblDateTime.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblDateTime.Location = new System.Drawing.Point(144, 175);
			this.lblDateTime.Name = "lblDateTime";
			this.lblDateTime.Size = new System.Drawing.Size(112, 16);
			this.lblDateTime.TabIndex = 76;
			this.lblDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip1.SetToolTip(this.lblDateTime, "Indicates the last time the Power Controller sent a message to the system");
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(24, 175);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(122, 16);
			this.label4.TabIndex = 60;
			this.label4.Text = "Last check-in Time:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip1.SetToolTip(this.label4, "Indicates the last time the Shade Controller sent a message to the system");
			// 
			// buttonSetContact
			// 
			this.buttonSetContact.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonSetContact.Location = new System.Drawing.Point(16, 232);
			this.buttonSetContact.Name = "buttonSetContact";
			this.buttonSetContact.Size = new System.Drawing.Size(216, 24);
			this.buttonSetContact.TabIndex = 98;
			this.buttonSetContact.Text = "Apply Programming Changes";
			this.toolTip1.SetToolTip(this.buttonSetContact, "Apply any programming changes by sending these changes to the Shade Controller un" +
        "it. This programming change may be delayed until the wireless unit checks into t" +
        "he Quasario system");
			this.buttonSetContact.Click += new System.EventHandler(this.buttonSetContact_Click);
			this.toolTip1.ShowAlways = true;
			// 
			// buttonOpen
			// 
			this.buttonOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOpen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonOpen.Location = new System.Drawing.Point(16, 20);
			this.buttonOpen.Name = "buttonOpen";
			this.buttonOpen.Size = new System.Drawing.Size(88, 40);
			this.buttonOpen.TabIndex = 99;
			this.buttonOpen.Text = "Open/Up";
			this.toolTip1.SetToolTip(this.buttonOpen, "Sends an Open command to the Shade Controller for this port");
			this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonClose.Location = new System.Drawing.Point(16, 68);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(88, 40);
			this.buttonClose.TabIndex = 100;
			this.buttonClose.Text = "Close/Down";
			this.toolTip1.SetToolTip(this.buttonClose, "Sends a Close command to the Shade Controller for this port");
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonStop
			// 
			this.buttonStop.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonStop.Location = new System.Drawing.Point(16, 116);
			this.buttonStop.Name = "buttonStop";
			this.buttonStop.Size = new System.Drawing.Size(88, 24);
			this.buttonStop.TabIndex = 101;
			this.buttonStop.Text = "Stop";
			this.toolTip1.SetToolTip(this.buttonStop, "Sends a Stop command to the Shade Controller for this port");
			this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
			// 
			// buttonMid1
			// 
			this.buttonMid1.Enabled = false;
			this.buttonMid1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonMid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonMid1.Location = new System.Drawing.Point(120, 20);
			this.buttonMid1.Name = "buttonMid1";
			this.buttonMid1.Size = new System.Drawing.Size(32, 24);
			this.buttonMid1.TabIndex = 102;
			this.buttonMid1.Text = "M1";
			this.toolTip1.SetToolTip(this.buttonMid1, "Sends a Midpoint or Preset position command to the Shade Controller for this port" +
        "");
			this.buttonMid1.Click += new System.EventHandler(this.buttonMid1_Click);
			// 
			// buttonMid2
			// 
			this.buttonMid2.Enabled = false;
			this.buttonMid2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonMid2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonMid2.Location = new System.Drawing.Point(120, 52);
			this.buttonMid2.Name = "buttonMid2";
			this.buttonMid2.Size = new System.Drawing.Size(32, 24);
			this.buttonMid2.TabIndex = 103;
			this.buttonMid2.Text = "M2";
			this.toolTip1.SetToolTip(this.buttonMid2, "Sends a Midpoint or Preset position command to the Shade Controller for this port" +
        "");
			this.buttonMid2.Click += new System.EventHandler(this.buttonMid2_Click);
			// 
			// buttonMid3
			// 
			this.buttonMid3.Enabled = false;
			this.buttonMid3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonMid3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonMid3.Location = new System.Drawing.Point(120, 84);
			this.buttonMid3.Name = "buttonMid3";
			this.buttonMid3.Size = new System.Drawing.Size(32, 24);
			this.buttonMid3.TabIndex = 104;
			this.buttonMid3.Text = "M3";
			this.toolTip1.SetToolTip(this.buttonMid3, "Sends a Midpoint or Preset position command to the Shade Controller for this port" +
        "");
			this.buttonMid3.Click += new System.EventHandler(this.buttonMid3_Click);
			// 
			// buttonMid4
			// 
			this.buttonMid4.Enabled = false;
			this.buttonMid4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonMid4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonMid4.Location = new System.Drawing.Point(120, 116);
			this.buttonMid4.Name = "buttonMid4";
			this.buttonMid4.Size = new System.Drawing.Size(32, 24);
			this.buttonMid4.TabIndex = 105;
			this.buttonMid4.Text = "M4";
			this.toolTip1.SetToolTip(this.buttonMid4, "Sends a Midpoint or Preset position command to the Shade Controller for this port" +
        "");
			this.buttonMid4.Click += new System.EventHandler(this.buttonMid4_Click);
			// 
			// buttonMid5
			// 
			this.buttonMid5.Enabled = false;
			this.buttonMid5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonMid5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonMid5.Location = new System.Drawing.Point(120, 148);
			this.buttonMid5.Name = "buttonMid5";
			this.buttonMid5.Size = new System.Drawing.Size(32, 24);
			this.buttonMid5.TabIndex = 106;
			this.buttonMid5.Text = "M5";
			this.toolTip1.SetToolTip(this.buttonMid5, "Sends a Midpoint or Preset position command to the Shade Controller for this port" +
        "");
			this.buttonMid5.Click += new System.EventHandler(this.buttonMid5_Click);
			// 
			// buttonMid5B
			// 
			this.buttonMid5B.Enabled = false;
			this.buttonMid5B.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonMid5B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonMid5B.Location = new System.Drawing.Point(120, 148);
			this.buttonMid5B.Name = "buttonMid5B";
			this.buttonMid5B.Size = new System.Drawing.Size(32, 24);
			this.buttonMid5B.TabIndex = 106;
			this.buttonMid5B.Text = "M5";
			this.toolTip1.SetToolTip(this.buttonMid5B, "Sends a Midpoint or Preset position command to the Shade Controller for this port" +
        "");
			this.buttonMid5B.Click += new System.EventHandler(this.buttonMid5B_Click);
			// 
			// buttonMid4B
			// 
			this.buttonMid4B.Enabled = false;
			this.buttonMid4B.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonMid4B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonMid4B.Location = new System.Drawing.Point(120, 116);
			this.buttonMid4B.Name = "buttonMid4B";
			this.buttonMid4B.Size = new System.Drawing.Size(32, 24);
			this.buttonMid4B.TabIndex = 105;
			this.buttonMid4B.Text = "M4";
			this.toolTip1.SetToolTip(this.buttonMid4B, "Sends a Midpoint or Preset position command to the Shade Controller for this port" +
        "");
			this.buttonMid4B.Click += new System.EventHandler(this.buttonMid4B_Click);
			// 
			// buttonMid3B
			// 
			this.buttonMid3B.Enabled = false;
			this.buttonMid3B.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonMid3B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonMid3B.Location = new System.Drawing.Point(120, 84);
			this.buttonMid3B.Name = "buttonMid3B";
			this.buttonMid3B.Size = new System.Drawing.Size(32, 24);
			this.buttonMid3B.TabIndex = 104;
			this.buttonMid3B.Text = "M3";
			this.toolTip1.SetToolTip(this.buttonMid3B, "Sends a Midpoint or Preset position command to the Shade Controller for this port" +
        "");
			this.buttonMid3B.Click += new System.EventHandler(this.buttonMid3B_Click);
			// 
			// buttonMid2B
			// 
			this.buttonMid2B.Enabled = false;
			this.buttonMid2B.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonMid2B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonMid2B.Location = new System.Drawing.Point(120, 52);
			this.buttonMid2B.Name = "buttonMid2B";
			this.buttonMid2B.Size = new System.Drawing.Size(32, 24);
			this.buttonMid2B.TabIndex = 103;
			this.buttonMid2B.Text = "M2";
			this.toolTip1.SetToolTip(this.buttonMid2B, "Sends a Midpoint or Preset position command to the Shade Controller for this port" +
        "");
			this.buttonMid2B.Click += new System.EventHandler(this.buttonMid2B_Click);
			// 
			// buttonMid1B
			// 
			this.buttonMid1B.Enabled = false;
			this.buttonMid1B.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonMid1B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonMid1B.Location = new System.Drawing.Point(120, 20);
			this.buttonMid1B.Name = "buttonMid1B";
			this.buttonMid1B.Size = new System.Drawing.Size(32, 24);
			this.buttonMid1B.TabIndex = 102;
			this.buttonMid1B.Text = "M1";
			this.toolTip1.SetToolTip(this.buttonMid1B, "Sends a Midpoint or Preset position command to the Shade Controller for this port" +
        "");
			this.buttonMid1B.Click += new System.EventHandler(this.buttonMid1B_Click);
			// 
			// buttonStopB
			// 
			this.buttonStopB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonStopB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonStopB.Location = new System.Drawing.Point(16, 116);
			this.buttonStopB.Name = "buttonStopB";
			this.buttonStopB.Size = new System.Drawing.Size(88, 24);
			this.buttonStopB.TabIndex = 101;
			this.buttonStopB.Text = "Stop";
			this.toolTip1.SetToolTip(this.buttonStopB, "Sends a Stop command to the Shade Controller for this port");
			this.buttonStopB.Click += new System.EventHandler(this.buttonStopB_Click);
			// 
			// buttonCloseB
			// 
			this.buttonCloseB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCloseB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonCloseB.Location = new System.Drawing.Point(16, 68);
			this.buttonCloseB.Name = "buttonCloseB";
			this.buttonCloseB.Size = new System.Drawing.Size(88, 40);
			this.buttonCloseB.TabIndex = 100;
			this.buttonCloseB.Text = "Close/Down";
			this.toolTip1.SetToolTip(this.buttonCloseB, "Sends a Close command to the Shade Controller for this port");
			this.buttonCloseB.Click += new System.EventHandler(this.buttonCloseB_Click);
			// 
			// buttonOpenB
			// 
			this.buttonOpenB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOpenB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonOpenB.Location = new System.Drawing.Point(16, 20);
			this.buttonOpenB.Name = "buttonOpenB";
			this.buttonOpenB.Size = new System.Drawing.Size(88, 40);
			this.buttonOpenB.TabIndex = 99;
			this.buttonOpenB.Text = "Open/Up";
			this.toolTip1.SetToolTip(this.buttonOpenB, "Sends an Open command to the Shade Controller for this port");
			this.buttonOpenB.Click += new System.EventHandler(this.buttonOpenB_Click);
			// 
			// buttonSetMidpoint1
			// 
			this.buttonSetMidpoint1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetMidpoint1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonSetMidpoint1.Location = new System.Drawing.Point(152, 20);
			this.buttonSetMidpoint1.Name = "buttonSetMidpoint1";
			this.buttonSetMidpoint1.Size = new System.Drawing.Size(32, 24);
			this.buttonSetMidpoint1.TabIndex = 107;
			this.buttonSetMidpoint1.Text = "Set";
			this.toolTip1.SetToolTip(this.buttonSetMidpoint1, "Sends a Program Midpoint command to the controller on this port");
			this.buttonSetMidpoint1.Click += new System.EventHandler(this.buttonSetMidpoint_Click);
			// 
			// buttonSetMidpoint1B
			// 
			this.buttonSetMidpoint1B.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetMidpoint1B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonSetMidpoint1B.Location = new System.Drawing.Point(152, 20);
			this.buttonSetMidpoint1B.Name = "buttonSetMidpoint1B";
			this.buttonSetMidpoint1B.Size = new System.Drawing.Size(32, 24);
			this.buttonSetMidpoint1B.TabIndex = 108;
			this.buttonSetMidpoint1B.Text = "Set";
			this.toolTip1.SetToolTip(this.buttonSetMidpoint1B, "Sends a Program Midpoint command to the controller on this port");
			this.buttonSetMidpoint1B.Click += new System.EventHandler(this.buttonSetMidpointB_Click);
			// 
			// buttonToggleUniform
			// 
			this.buttonToggleUniform.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonToggleUniform.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonToggleUniform.Location = new System.Drawing.Point(16, 148);
			this.buttonToggleUniform.Name = "buttonToggleUniform";
			this.buttonToggleUniform.Size = new System.Drawing.Size(88, 32);
			this.buttonToggleUniform.TabIndex = 108;
			this.buttonToggleUniform.Text = "Toggle Uniform Mode";
			this.toolTip1.SetToolTip(this.buttonToggleUniform, "Sends a command to toggles an IQ motor controller connected to this port between" +
        " Normal and Uniform Mode");
			this.buttonToggleUniform.Click += new System.EventHandler(this.buttonToggleUniform_Click);
			// 
			// buttonToggleUniformB
			// 
			this.buttonToggleUniformB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonToggleUniformB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonToggleUniformB.Location = new System.Drawing.Point(16, 148);
			this.buttonToggleUniformB.Name = "buttonToggleUniformB";
			this.buttonToggleUniformB.Size = new System.Drawing.Size(88, 32);
			this.buttonToggleUniformB.TabIndex = 109;
			this.buttonToggleUniformB.Text = "Toggle Uniform Mode";
			this.toolTip1.SetToolTip(this.buttonToggleUniformB, "Sends a command to toggles an IQ motor controller connected to this port between" +
        " Normal and Uniform Mode");
			this.buttonToggleUniformB.Click += new System.EventHandler(this.buttonToggleUniformB_Click);
			// 
			// buttonSetMidpoint2
			// 
			this.buttonSetMidpoint2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetMidpoint2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonSetMidpoint2.Location = new System.Drawing.Point(152, 52);
			this.buttonSetMidpoint2.Name = "buttonSetMidpoint2";
			this.buttonSetMidpoint2.Size = new System.Drawing.Size(32, 24);
			this.buttonSetMidpoint2.TabIndex = 109;
			this.buttonSetMidpoint2.Text = "Set";
			this.toolTip1.SetToolTip(this.buttonSetMidpoint2, "Sends a Program Midpoint command to the controller on this port");
			this.buttonSetMidpoint2.Click += new System.EventHandler(this.buttonSetMidpoint2_Click);
			// 
			// buttonSetMidpoint3
			// 
			this.buttonSetMidpoint3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetMidpoint3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonSetMidpoint3.Location = new System.Drawing.Point(152, 84);
			this.buttonSetMidpoint3.Name = "buttonSetMidpoint3";
			this.buttonSetMidpoint3.Size = new System.Drawing.Size(32, 24);
			this.buttonSetMidpoint3.TabIndex = 110;
			this.buttonSetMidpoint3.Text = "Set";
			this.toolTip1.SetToolTip(this.buttonSetMidpoint3, "Sends a Program Midpoint command to the controller on this port");
			this.buttonSetMidpoint3.Click += new System.EventHandler(this.buttonSetMidpoint3_Click);
			// 
			// buttonSetMidpoint4
			// 
			this.buttonSetMidpoint4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetMidpoint4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonSetMidpoint4.Location = new System.Drawing.Point(152, 116);
			this.buttonSetMidpoint4.Name = "buttonSetMidpoint4";
			this.buttonSetMidpoint4.Size = new System.Drawing.Size(32, 24);
			this.buttonSetMidpoint4.TabIndex = 111;
			this.buttonSetMidpoint4.Text = "Set";
			this.toolTip1.SetToolTip(this.buttonSetMidpoint4, "Sends a Program Midpoint command to the controller on this port");
			this.buttonSetMidpoint4.Click += new System.EventHandler(this.buttonSetMidpoint4_Click);
			// 
			// buttonSetMidpoint5
			// 
			this.buttonSetMidpoint5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetMidpoint5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonSetMidpoint5.Location = new System.Drawing.Point(152, 148);
			this.buttonSetMidpoint5.Name = "buttonSetMidpoint5";
			this.buttonSetMidpoint5.Size = new System.Drawing.Size(32, 24);
			this.buttonSetMidpoint5.TabIndex = 112;
			this.buttonSetMidpoint5.Text = "Set";
			this.toolTip1.SetToolTip(this.buttonSetMidpoint5, "Sends a Program Midpoint command to the controller on this port");
			this.buttonSetMidpoint5.Click += new System.EventHandler(this.buttonSetMidpoint5_Click);
			// 
			// buttonSetMidpoint2B
			// 
			this.buttonSetMidpoint2B.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetMidpoint2B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonSetMidpoint2B.Location = new System.Drawing.Point(152, 52);
			this.buttonSetMidpoint2B.Name = "buttonSetMidpoint2B";
			this.buttonSetMidpoint2B.Size = new System.Drawing.Size(32, 24);
			this.buttonSetMidpoint2B.TabIndex = 110;
			this.buttonSetMidpoint2B.Text = "Set";
			this.toolTip1.SetToolTip(this.buttonSetMidpoint2B, "Sends a Program Midpoint command to the controller on this port");
			this.buttonSetMidpoint2B.Click += new System.EventHandler(this.buttonSetMidpoint2B_Click);
			// 
			// buttonSetMidpoint3B
			// 
			this.buttonSetMidpoint3B.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetMidpoint3B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonSetMidpoint3B.Location = new System.Drawing.Point(152, 84);
			this.buttonSetMidpoint3B.Name = "buttonSetMidpoint3B";
			this.buttonSetMidpoint3B.Size = new System.Drawing.Size(32, 24);
			this.buttonSetMidpoint3B.TabIndex = 111;
			this.buttonSetMidpoint3B.Text = "Set";
			this.toolTip1.SetToolTip(this.buttonSetMidpoint3B, "Sends a Program Midpoint command to the controller on this port");
			this.buttonSetMidpoint3B.Click += new System.EventHandler(this.buttonSetMidpoint3B_Click);
			// 
			// buttonSetMidpoint4B
			// 
			this.buttonSetMidpoint4B.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetMidpoint4B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonSetMidpoint4B.Location = new System.Drawing.Point(152, 116);
			this.buttonSetMidpoint4B.Name = "buttonSetMidpoint4B";
			this.buttonSetMidpoint4B.Size = new System.Drawing.Size(32, 24);
			this.buttonSetMidpoint4B.TabIndex = 112;
			this.buttonSetMidpoint4B.Text = "Set";
			this.toolTip1.SetToolTip(this.buttonSetMidpoint4B, "Sends a Program Midpoint command to the controller on this port");
			this.buttonSetMidpoint4B.Click += new System.EventHandler(this.buttonSetMidpoint4B_Click);
			// 
			// buttonSetMidpoint5B
			// 
			this.buttonSetMidpoint5B.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetMidpoint5B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonSetMidpoint5B.Location = new System.Drawing.Point(152, 148);
			this.buttonSetMidpoint5B.Name = "buttonSetMidpoint5B";
			this.buttonSetMidpoint5B.Size = new System.Drawing.Size(32, 24);
			this.buttonSetMidpoint5B.TabIndex = 113;
			this.buttonSetMidpoint5B.Text = "Set";
			this.toolTip1.SetToolTip(this.buttonSetMidpoint5B, "Sends a Program Midpoint command to the controller on this port");
			this.buttonSetMidpoint5B.Click += new System.EventHandler(this.buttonSetMidpoint5B_Click);
			// 
			// buttonCreepOpen
			// 
			this.buttonCreepOpen.Enabled = false;
			this.buttonCreepOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCreepOpen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonCreepOpen.Location = new System.Drawing.Point(16, 186);
			this.buttonCreepOpen.Name = "buttonCreepOpen";
			this.buttonCreepOpen.Size = new System.Drawing.Size(44, 32);
			this.buttonCreepOpen.TabIndex = 113;
			this.buttonCreepOpen.Text = "Creep Open";
			this.toolTip1.SetToolTip(this.buttonCreepOpen, "Sends a command to creep the motor towards the open position");
			this.buttonCreepOpen.Click += new System.EventHandler(this.buttonCreepOpen_Click);
			// 
			// buttonCreepClosed
			// 
			this.buttonCreepClosed.Enabled = false;
			this.buttonCreepClosed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCreepClosed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonCreepClosed.Location = new System.Drawing.Point(60, 186);
			this.buttonCreepClosed.Name = "buttonCreepClosed";
			this.buttonCreepClosed.Size = new System.Drawing.Size(44, 32);
			this.buttonCreepClosed.TabIndex = 114;
			this.buttonCreepClosed.Text = "Creep Closed";
			this.toolTip1.SetToolTip(this.buttonCreepClosed, "Sends a command to creep the motor towards the closed position");
			this.buttonCreepClosed.Click += new System.EventHandler(this.buttonCreepClosed_Click);
			// 
			// buttonCreepClosedB
			// 
			this.buttonCreepClosedB.Enabled = false;
			this.buttonCreepClosedB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCreepClosedB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonCreepClosedB.Location = new System.Drawing.Point(60, 186);
			this.buttonCreepClosedB.Name = "buttonCreepClosedB";
			this.buttonCreepClosedB.Size = new System.Drawing.Size(44, 32);
			this.buttonCreepClosedB.TabIndex = 116;
			this.buttonCreepClosedB.Text = "Creep Closed";
			this.toolTip1.SetToolTip(this.buttonCreepClosedB, "Sends a command to creep the motor towards the closed position");
			this.buttonCreepClosedB.Click += new System.EventHandler(this.buttonCreepClosedB_Click);
			// 
			// buttonCreepOpenB
			// 
			this.buttonCreepOpenB.Enabled = false;
			this.buttonCreepOpenB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCreepOpenB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonCreepOpenB.Location = new System.Drawing.Point(16, 186);
			this.buttonCreepOpenB.Name = "buttonCreepOpenB";
			this.buttonCreepOpenB.Size = new System.Drawing.Size(44, 32);
			this.buttonCreepOpenB.TabIndex = 115;
			this.buttonCreepOpenB.Text = "Creep Open";
			this.toolTip1.SetToolTip(this.buttonCreepOpenB, "Sends a command to creep the motor towards the open position");
			this.buttonCreepOpenB.Click += new System.EventHandler(this.buttonCreepOpenB_Click);
			// 
			// labelSigModeB
			// 
			this.labelSigModeB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelSigModeB.Location = new System.Drawing.Point(13, 223);
			this.labelSigModeB.Name = "labelSigModeB";
			this.labelSigModeB.Size = new System.Drawing.Size(122, 16);
			this.labelSigModeB.TabIndex = 118;
			this.labelSigModeB.Text = "WT Signal Mode:";
			this.labelSigModeB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.labelSigModeB, "Indicates the last time the Shade Controller sent a message to the system");
			// 
			// labelSigMode
			// 
			this.labelSigMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelSigMode.Location = new System.Drawing.Point(13, 223);
			this.labelSigMode.Name = "labelSigMode";
			this.labelSigMode.Size = new System.Drawing.Size(122, 16);
			this.labelSigMode.TabIndex = 120;
			this.labelSigMode.Text = "WT Signal Mode:";
			this.labelSigMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.labelSigMode, "Indicates the last time the Shade Controller sent a message to the system");
			// 
			// NetworkGroupBox
			// 
			this.NetworkGroupBox.Controls.Add(this.ReflashTextBox);
			this.NetworkGroupBox.Controls.Add(this.label9);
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
			this.NetworkGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.NetworkGroupBox.Location = new System.Drawing.Point(0, 539);
			this.NetworkGroupBox.Name = "NetworkGroupBox";
			this.NetworkGroupBox.Size = new System.Drawing.Size(456, 112);
			this.NetworkGroupBox.TabIndex = 40;
			this.NetworkGroupBox.TabStop = false;
			this.NetworkGroupBox.Text = "Network";
			// 
			// ReflashTextBox
			// 
			this.ReflashTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.ReflashTextBox.Location = new System.Drawing.Point(13, 82);
			this.ReflashTextBox.MaxLength = 32;
			this.ReflashTextBox.Name = "ReflashTextBox";
			this.ReflashTextBox.ReadOnly = true;
			this.ReflashTextBox.Size = new System.Drawing.Size(303, 20);
			this.ReflashTextBox.TabIndex = 24;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(13, 62);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(102, 13);
			this.label9.TabIndex = 23;
			this.label9.Text = "Firmware Update";
			// 
			// textBoxGateway
			// 
			this.textBoxGateway.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.textBoxGateway.Location = new System.Drawing.Point(328, 32);
			this.textBoxGateway.MaxLength = 16;
			this.textBoxGateway.Name = "textBoxGateway";
			this.textBoxGateway.ReadOnly = true;
			this.textBoxGateway.Size = new System.Drawing.Size(112, 20);
			this.textBoxGateway.TabIndex = 19;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(328, 16);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(64, 16);
			this.label11.TabIndex = 20;
			this.label11.Text = "Gateway:";
			// 
			// textBoxChannel
			// 
			this.textBoxChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.textBoxChannel.Location = new System.Drawing.Point(260, 32);
			this.textBoxChannel.MaxLength = 5;
			this.textBoxChannel.Name = "textBoxChannel";
			this.textBoxChannel.ReadOnly = true;
			this.textBoxChannel.Size = new System.Drawing.Size(56, 20);
			this.textBoxChannel.TabIndex = 17;
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label12.Location = new System.Drawing.Point(260, 16);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(56, 16);
			this.label12.TabIndex = 18;
			this.label12.Text = "Channel:";
			// 
			// VersionTextBox
			// 
			this.VersionTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.VersionTextBox.Location = new System.Drawing.Point(134, 32);
			this.VersionTextBox.MaxLength = 32;
			this.VersionTextBox.Name = "VersionTextBox";
			this.VersionTextBox.ReadOnly = true;
			this.VersionTextBox.Size = new System.Drawing.Size(112, 20);
			this.VersionTextBox.TabIndex = 16;
			// 
			// MACTextBox
			// 
			this.MACTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.MACTextBox.Location = new System.Drawing.Point(12, 32);
			this.MACTextBox.MaxLength = 32;
			this.MACTextBox.Name = "MACTextBox";
			this.MACTextBox.ReadOnly = true;
			this.MACTextBox.Size = new System.Drawing.Size(112, 20);
			this.MACTextBox.TabIndex = 15;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(12, 16);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(33, 13);
			this.label13.TabIndex = 14;
			this.label13.Text = "MAC";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(134, 16);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(107, 13);
			this.label14.TabIndex = 13;
			this.label14.Text = "Firmware Version:";
			// 
			// groupBox11
			// 
			this.groupBox11.BackColor = System.Drawing.SystemColors.Window;
			this.groupBox11.Controls.Add(this.panel6);
			this.groupBox11.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox11.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.groupBox11.Location = new System.Drawing.Point(0, 201);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(456, 338);
			this.groupBox11.TabIndex = 41;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "Manual Control && Programming";
			// 
			// panel6
			// 
			this.panel6.BackColor = System.Drawing.SystemColors.Window;
			this.panel6.Controls.Add(this.groupBox1);
			this.panel6.Controls.Add(this.buttonSetContact);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.panel6.Location = new System.Drawing.Point(3, 16);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(450, 318);
			this.panel6.TabIndex = 91;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.SystemColors.Window;
			this.groupBox1.Controls.Add(this.checkBoxEnableLED);
			this.groupBox1.Controls.Add(this.pictureBoxPending);
			this.groupBox1.Controls.Add(this.groupBox4);
			this.groupBox1.Controls.Add(this.groupBox2);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(450, 315);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Control";
			// 
			// checkBoxEnableLED
			// 
			this.checkBoxEnableLED.AutoSize = true;
			this.checkBoxEnableLED.Checked = true;
			this.checkBoxEnableLED.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxEnableLED.Location = new System.Drawing.Point(17, 293);
			this.checkBoxEnableLED.Name = "checkBoxEnableLED";
			this.checkBoxEnableLED.Size = new System.Drawing.Size(147, 17);
			this.checkBoxEnableLED.TabIndex = 121;
			this.checkBoxEnableLED.Text = "Enable LED Indicator";
			this.checkBoxEnableLED.UseVisualStyleBackColor = true;
			this.checkBoxEnableLED.CheckedChanged += new System.EventHandler(this.checkBoxEnableLED_CheckedChanged);
			// 
			// pictureBoxPending
			// 
			this.pictureBoxPending.Location = new System.Drawing.Point(420, 276);
			this.pictureBoxPending.Name = "pictureBoxPending";
			this.pictureBoxPending.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxPending.TabIndex = 100;
			this.pictureBoxPending.TabStop = false;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.buttonLearnLimitsB);
			this.groupBox4.Controls.Add(this.lblPending);
			this.groupBox4.Controls.Add(this.labelSigModeB);
			this.groupBox4.Controls.Add(this.comboBoxWTSignalModeB);
			this.groupBox4.Controls.Add(this.buttonCreepClosedB);
			this.groupBox4.Controls.Add(this.buttonCreepOpenB);
			this.groupBox4.Controls.Add(this.buttonSetMidpoint5B);
			this.groupBox4.Controls.Add(this.buttonSetMidpoint4B);
			this.groupBox4.Controls.Add(this.buttonSetMidpoint3B);
			this.groupBox4.Controls.Add(this.buttonSetMidpoint2B);
			this.groupBox4.Controls.Add(this.buttonToggleUniformB);
			this.groupBox4.Controls.Add(this.buttonSetMidpoint1B);
			this.groupBox4.Controls.Add(this.buttonMid5B);
			this.groupBox4.Controls.Add(this.buttonMid4B);
			this.groupBox4.Controls.Add(this.buttonMid3B);
			this.groupBox4.Controls.Add(this.buttonMid2B);
			this.groupBox4.Controls.Add(this.buttonMid1B);
			this.groupBox4.Controls.Add(this.buttonStopB);
			this.groupBox4.Controls.Add(this.buttonCloseB);
			this.groupBox4.Controls.Add(this.buttonOpenB);
			this.groupBox4.Location = new System.Drawing.Point(232, 15);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(200, 270);
			this.groupBox4.TabIndex = 120;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Port B";
			// 
			// buttonLearnLimitsB
			// 
			this.buttonLearnLimitsB.Enabled = false;
			this.buttonLearnLimitsB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonLearnLimitsB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonLearnLimitsB.Location = new System.Drawing.Point(120, 186);
			this.buttonLearnLimitsB.Name = "buttonLearnLimitsB";
			this.buttonLearnLimitsB.Size = new System.Drawing.Size(64, 32);
			this.buttonLearnLimitsB.TabIndex = 121;
			this.buttonLearnLimitsB.Text = "Learn Limits";
			this.toolTip1.SetToolTip(this.buttonLearnLimitsB, "Sends a command to creep the motor towards the closed position");
			this.buttonLearnLimitsB.Click += new System.EventHandler(this.buttonLearnLimitsB_Click);
			// 
			// lblPending
			// 
			this.lblPending.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPending.Location = new System.Drawing.Point(74, 263);
			this.lblPending.Name = "lblPending";
			this.lblPending.Size = new System.Drawing.Size(120, 16);
			this.lblPending.TabIndex = 99;
			this.lblPending.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxWTSignalModeB
			// 
			this.comboBoxWTSignalModeB.FormattingEnabled = true;
			this.comboBoxWTSignalModeB.Items.AddRange(new object[] {
            "IR",
            "Dry Contact",
            "Reverse Dry Contact"});
			this.comboBoxWTSignalModeB.Location = new System.Drawing.Point(16, 239);
			this.comboBoxWTSignalModeB.Name = "comboBoxWTSignalModeB";
			this.comboBoxWTSignalModeB.Size = new System.Drawing.Size(136, 21);
			this.comboBoxWTSignalModeB.TabIndex = 117;
			this.comboBoxWTSignalModeB.SelectionChangeCommitted += new System.EventHandler(this.comboBoxWTSignalModeB_SelectionChangeCommitted);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.buttonLearnLimits);
			this.groupBox2.Controls.Add(this.labelSigMode);
			this.groupBox2.Controls.Add(this.comboBoxWTSignalMode);
			this.groupBox2.Controls.Add(this.buttonCreepClosed);
			this.groupBox2.Controls.Add(this.buttonCreepOpen);
			this.groupBox2.Controls.Add(this.buttonSetMidpoint5);
			this.groupBox2.Controls.Add(this.buttonSetMidpoint4);
			this.groupBox2.Controls.Add(this.buttonSetMidpoint3);
			this.groupBox2.Controls.Add(this.buttonSetMidpoint2);
			this.groupBox2.Controls.Add(this.buttonToggleUniform);
			this.groupBox2.Controls.Add(this.buttonSetMidpoint1);
			this.groupBox2.Controls.Add(this.buttonMid5);
			this.groupBox2.Controls.Add(this.buttonMid4);
			this.groupBox2.Controls.Add(this.buttonMid3);
			this.groupBox2.Controls.Add(this.buttonMid2);
			this.groupBox2.Controls.Add(this.buttonMid1);
			this.groupBox2.Controls.Add(this.buttonStop);
			this.groupBox2.Controls.Add(this.buttonClose);
			this.groupBox2.Controls.Add(this.buttonOpen);
			this.groupBox2.Location = new System.Drawing.Point(16, 15);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(200, 270);
			this.groupBox2.TabIndex = 119;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Port A";
			// 
			// comboBoxWTSignalMode
			// 
			this.comboBoxWTSignalMode.FormattingEnabled = true;
			this.comboBoxWTSignalMode.Items.AddRange(new object[] {
            "IR",
            "Dry Contact",
            "Reverse Dry Contact"});
			this.comboBoxWTSignalMode.Location = new System.Drawing.Point(16, 239);
			this.comboBoxWTSignalMode.Name = "comboBoxWTSignalMode";
			this.comboBoxWTSignalMode.Size = new System.Drawing.Size(136, 21);
			this.comboBoxWTSignalMode.TabIndex = 119;
			this.comboBoxWTSignalMode.SelectionChangeCommitted += new System.EventHandler(this.comboBoxWTSignalMode_SelectionChangeCommitted);
			// 
			// buttonLearnLimits
			// 
			this.buttonLearnLimits.Enabled = false;
			this.buttonLearnLimits.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonLearnLimits.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonLearnLimits.Location = new System.Drawing.Point(120, 188);
			this.buttonLearnLimits.Name = "buttonLearnLimits";
			this.buttonLearnLimits.Size = new System.Drawing.Size(64, 32);
			this.buttonLearnLimits.TabIndex = 115;
			this.buttonLearnLimits.Text = "Learn Limits";
			this.toolTip1.SetToolTip(this.buttonLearnLimits, "Sends a command to creep the motor towards the closed position");
			this.buttonLearnLimits.Click += new System.EventHandler(this.buttonLearnLimits_Click);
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
			this.Size = new System.Drawing.Size(456, 660);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			this.groupBox3.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusB)).EndInit();
			this.groupBox9.ResumeLayout(false);
			this.groupBoxPortA.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).EndInit();
			this.groupBox5.ResumeLayout(false);
			this.NetworkGroupBox.ResumeLayout(false);
			this.NetworkGroupBox.PerformLayout();
			this.groupBox11.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPending)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Handles each property notification from the driver. The parameters case reapplies all
		/// motor-type-dependent enabling and the pending and LED state. The status case defers to
		/// updateStatusFields. The network cases cast val to string and show it in the matching
		/// read-only box.
		/// </summary>
		public void OnPropertyChanged(Property prop, object val)
		{
			if (InvokeRequired)
			{
				// The driver may raise the event on another thread. BeginInvoke queues this same
				// call on the UI thread without blocking the caller, and the else branch then runs
				// there.
				BeginInvoke(new EventHandlerProperty(OnPropertyChanged), new object[] { prop, val });
			}
			else
			{
				switch (prop)
				{
					case Property.parameters:
                        // Set before any control is touched so that the CheckedChanged raised
                        // below is ignored by its handler.
                        inUpdate = true;
                        lblDateTime.Text = m_driver.m_last_checkin;
                        // Each port's motor type code is the index into the driver's lookup tables
                        // for the type text and the midpoint count.
                        labelMotorType.Text = m_driver.motorTypeText[m_driver.m_motorType[0]];
                        labelMotorTypeB.Text = m_driver.motorTypeText[m_driver.m_motorType[1]];
                        // Preset button N is enabled when the motor type supports at least N
                        // midpoints. For example, a count of 3 enables M1 to M3 and disables M4
                        // and M5.
                        buttonMid1.Enabled = m_driver.motorNumMidpoints[m_driver.m_motorType[0]] > 0;
                        buttonMid2.Enabled = m_driver.motorNumMidpoints[m_driver.m_motorType[0]] > 1;
                        buttonMid3.Enabled = m_driver.motorNumMidpoints[m_driver.m_motorType[0]] > 2;
                        buttonMid4.Enabled = m_driver.motorNumMidpoints[m_driver.m_motorType[0]] > 3;
                        buttonMid5.Enabled = m_driver.motorNumMidpoints[m_driver.m_motorType[0]] > 4;
                        buttonMid1B.Enabled = m_driver.motorNumMidpoints[m_driver.m_motorType[1]] > 0;
                        buttonMid2B.Enabled = m_driver.motorNumMidpoints[m_driver.m_motorType[1]] > 1;
                        buttonMid3B.Enabled = m_driver.motorNumMidpoints[m_driver.m_motorType[1]] > 2;
                        buttonMid4B.Enabled = m_driver.motorNumMidpoints[m_driver.m_motorType[1]] > 3;
                        buttonMid5B.Enabled = m_driver.motorNumMidpoints[m_driver.m_motorType[1]] > 4;
                        // Uniform-mode toggling is offered only for motor type 1.
                        buttonToggleUniform.Enabled = m_driver.m_motorType[0] == 1;
                        buttonToggleUniformB.Enabled = m_driver.m_motorType[1] == 1;
                        // Programming presets is allowed for motor types 1 and 3, and the midpoint
                        // count still caps how many Set buttons are enabled.
                        bool iq = m_driver.m_motorType[0] == 1 || m_driver.m_motorType[0] == 3;
                        buttonSetMidpoint1.Enabled = (iq) && m_driver.motorNumMidpoints[m_driver.m_motorType[0]] > 0;
                        buttonSetMidpoint2.Enabled = (iq) && m_driver.motorNumMidpoints[m_driver.m_motorType[0]] > 1;
                        buttonSetMidpoint3.Enabled = (iq) && m_driver.motorNumMidpoints[m_driver.m_motorType[0]] > 2;
                        buttonSetMidpoint4.Enabled = (iq) && m_driver.motorNumMidpoints[m_driver.m_motorType[0]] > 3;
                        buttonSetMidpoint5.Enabled = (iq) && m_driver.motorNumMidpoints[m_driver.m_motorType[0]] > 4;
                        iq = m_driver.m_motorType[1] == 1 || m_driver.m_motorType[1] == 3;
                        buttonSetMidpoint1B.Enabled = (iq) && m_driver.motorNumMidpoints[m_driver.m_motorType[1]] > 0;
                        buttonSetMidpoint2B.Enabled = (iq) && m_driver.motorNumMidpoints[m_driver.m_motorType[1]] > 1;
                        buttonSetMidpoint3B.Enabled = (iq) && m_driver.motorNumMidpoints[m_driver.m_motorType[1]] > 2;
                        buttonSetMidpoint4B.Enabled = (iq) && m_driver.motorNumMidpoints[m_driver.m_motorType[1]] > 3;
                        buttonSetMidpoint5B.Enabled = (iq) && m_driver.motorNumMidpoints[m_driver.m_motorType[1]] > 4;
                        // The position readout is shown only for motor type 1.
                        bool posenable = m_driver.m_motorType[0] == 1;
                        labelPosition.Visible = posenable;
                        labelPos.Enabled = posenable;
                        posenable = m_driver.m_motorType[1] == 1;
                        labelPositionB.Visible = posenable;
                        labelPosB.Enabled = posenable;
                        // The signal-mode selector is usable only for motor type 2.
                        bool wtmodeenable = m_driver.m_motorType[0] == 2;
                        comboBoxWTSignalMode.Enabled = wtmodeenable;
                        labelSigMode.Enabled = wtmodeenable;
                        if (wtmodeenable)
                        {
                            // Maps the driver's mode value to a list item: 2 becomes 0 (IR), 4
                            // becomes 1 (Dry Contact) and 8 becomes 2 (Reverse Dry Contact); any
                            // other value clears the selection. This is the reverse of the 2 <<
                            // index encoding used by the selection handlers.
                            comboBoxWTSignalMode.SelectedIndex = m_driver.m_motorSignalMode[0] == 2 ? 0 : m_driver.m_motorSignalMode[0] == 4 ? 1 : m_driver.m_motorSignalMode[0] == 8 ? 2 : -1;
                        }
                        else
                        {
                            // Clears the selection so a disabled selector shows no stale mode.
                            comboBoxWTSignalMode.SelectedIndex = -1;
                        }
                        wtmodeenable = m_driver.m_motorType[1] == 2;
                        comboBoxWTSignalModeB.Enabled = wtmodeenable;
                        labelSigModeB.Enabled = wtmodeenable;
                        if (wtmodeenable)
                        {
                            comboBoxWTSignalModeB.SelectedIndex = m_driver.m_motorSignalMode[1] == 2 ? 0 : m_driver.m_motorSignalMode[1] == 4 ? 1 : m_driver.m_motorSignalMode[1] == 8 ? 2 : -1;
                        }
                        else
                        {
                            comboBoxWTSignalModeB.SelectedIndex = -1;
                        }
                        // Creep and learn-limits commands are offered only for motor type 1.
                        iq = m_driver.m_motorType[0] == 1;
                        buttonCreepClosed.Enabled = iq;
                        buttonCreepOpen.Enabled = iq;
                        buttonLearnLimits.Enabled = iq;
                        iq = m_driver.m_motorType[1] == 1;
                        buttonCreepClosedB.Enabled = iq;
                        buttonCreepOpenB.Enabled = iq;
                        buttonLearnLimitsB.Enabled = iq;
                        // m_syncprops marks changes that are waiting to be sent. The pending text
                        // is shown whenever it is set, but the animation only while the unit is
                        // online.
                        if(m_driver.m_syncprops)
                        {
                            lblPending.Text = ("Changes Pending...");
                            if(m_driver.m_online)
                            {
                                // Builds a new Image from the embedded resource stream on every
                                // parameters update.
                                pictureBoxPending.Image = Image.FromStream(GetType().Assembly.GetManifestResourceStream("blind_obdanex_zigbee.res.waittrans.gif"));
                            }
                            else
                            {
                                pictureBoxPending.Image = null;
                            }
                        }
                        else
                        {
                            pictureBoxPending.Image = null;
                            lblPending.Text = "";
                        }

                        if (m_driver.m_ledEnabled)
                        {
                            // Writing Checked raises CheckedChanged; inUpdate keeps that from
                            // sending an LED command.
                            checkBoxEnableLED.Checked = true;
                        }
                        else
                        {
                            checkBoxEnableLED.Checked = false;
                        }
                        // Cleared only after every control write, so user edits made afterwards
                        // send commands again.
                        inUpdate = false;
						break;
					case Property.status:
						// Status notifications ignore val and read everything from the driver's
						// fields.
						updateStatusFields();
						break;

					case Property.network_channel:
						textBoxChannel.Text = (string)val;
						break;
						
					case Property.network_gateway:
						textBoxGateway.Text = (string)val;
						break;

					case Property.firmware_version:
                        string vstr=(string)val;
                        // Strips every double-quote character from the version string before
                        // display.
                        VersionTextBox.Text = vstr.Replace("\"", "");
						break;

					case Property.mac_address:
						MACTextBox.Text = (string)val;
						break;

					case Property.reflash:
						// Removes trailing carriage returns and line feeds so the single-line box
						// does not show a line break.
						ReflashTextBox.Text = ((string)val).TrimEnd(CRLF);
						break;
				}
			}
		}

		
		/// <summary>
		/// Updates the check-in time, then enables or disables the panels based on online state,
		/// then sets each port's open/closed picture and text, then the position strings.
		/// </summary>
		private void updateStatusFields()
		{
			lblDateTime.Text = m_driver.m_last_checkin;


			// Only groupBox1 is compared, but both the control panel and the status panel are
			// switched together to follow m_online.
			if(groupBox1.Enabled != m_driver.m_online)
			{
				groupBox1.Enabled = m_driver.m_online;
				groupBox3.Enabled = m_driver.m_online;
			}
			// Any nonzero motor state is shown as Down/Closed, and zero as Up/Open.
			if(m_driver.m_motorState[0] != 0)
			{
				pictureBoxStatus.Image = Image.FromStream(GetType().Assembly.GetManifestResourceStream("blind_obdanex_zigbee.res.down_closed.gif"));
				labelStatus.Text="Down/Closed";
			}
			else
			{
				pictureBoxStatus.Image = Image.FromStream(GetType().Assembly.GetManifestResourceStream("blind_obdanex_zigbee.res.up_open.gif"));
				labelStatus.Text="Up/Open";
			}
			if(m_driver.m_motorState[1] != 0)
			{
				pictureBoxStatusB.Image = Image.FromStream(GetType().Assembly.GetManifestResourceStream("blind_obdanex_zigbee.res.down_closed.gif"));
				labelStatusB.Text="Down/Closed";
			}
			else
			{
				pictureBoxStatusB.Image = Image.FromStream(GetType().Assembly.GetManifestResourceStream("blind_obdanex_zigbee.res.up_open.gif"));
				labelStatusB.Text="Up/Open";
			}
			// Absolute position followed by percentage; for example, 120 and 45 give "120 (45%)".
			// The parameters branch keeps this label visible only for motor type 1.
			labelPosition.Text= String.Format("{0} ({1}%)", m_driver.m_motorPositionAbs[0], m_driver.m_motorPositionPct[0]);
			labelPositionB.Text= String.Format("{0} ({1}%)", m_driver.m_motorPositionAbs[1], m_driver.m_motorPositionPct[1]);
		}

		
		/// <summary>
		/// Has an empty body, so both apply handlers amount to calling SetProperties.
		/// </summary>
		private void getPropertyFields()
		{
		}

		/// <summary>
		/// Subscribes before calling GetStatus and GetProperties, so any reply raised during those
		/// calls still reaches OnPropertyChanged.
		/// </summary>
		private void PropertiesControl_Load(object sender, System.EventArgs e)
		{
			dateTimer.Start();
			m_driver.PropertyChanged += new EventHandlerProperty(OnPropertyChanged);
			m_driver.GetStatus();
			m_driver.GetProperties();

		}

		/// <summary>
		/// Performs the same steps as buttonSetContact_Click.
		/// </summary>
		private void button_SetInterval_Click(object sender, System.EventArgs e)
		{
			getPropertyFields();
			m_driver.SetProperties();
		}

		/// <summary>
		/// Sends the driver's current property set. The pending indicator is driven by m_syncprops
		/// in the parameters notification, not by this handler.
		/// </summary>
		private void buttonSetContact_Click(object sender, System.EventArgs e)
		{
			getPropertyFields();
			m_driver.SetProperties();
		}

		/// <summary>
		/// ShadeCommand takes a port index, a command name and a numeric argument; commands that
		/// need no number pass 0.
		/// </summary>
		private void buttonOpen_Click(object sender, System.EventArgs e)
		{
			m_driver.ShadeCommand(0, "UP", 0);
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			m_driver.ShadeCommand(0, "DOWN", 0);
		}

		private void buttonStop_Click(object sender, System.EventArgs e)
		{
			m_driver.ShadeCommand(0, "STOP", 0);
		}
        
        /// <summary>
        /// The argument is the preset number, from 1 to 5, matching the button label.
        /// </summary>
        private void buttonMid1_Click(object sender, System.EventArgs e)
		{
			m_driver.ShadeCommand(0, "PRESET", 1);
		}

		private void buttonMid2_Click(object sender, System.EventArgs e)
		{
			m_driver.ShadeCommand(0, "PRESET", 2);
		}

		private void buttonMid3_Click(object sender, System.EventArgs e)
		{
			m_driver.ShadeCommand(0, "PRESET", 3);
		}

		private void buttonMid4_Click(object sender, System.EventArgs e)
		{
			m_driver.ShadeCommand(0, "PRESET", 4);
		}
		private void buttonMid5_Click(object sender, System.EventArgs e)
		{
			m_driver.ShadeCommand(0, "PRESET", 5);
		}

		/// <summary>
		/// Port B handlers repeat the Port A commands with port index 1.
		/// </summary>
		private void buttonOpenB_Click(object sender, System.EventArgs e)
		{
			m_driver.ShadeCommand(1, "UP", 0);
		}

		private void buttonCloseB_Click(object sender, System.EventArgs e)
		{
			m_driver.ShadeCommand(1, "DOWN", 0);
		}

		private void buttonStopB_Click(object sender, System.EventArgs e)
		{
			m_driver.ShadeCommand(1, "STOP", 0);
		}
        
        private void buttonMid1B_Click(object sender, System.EventArgs e)
		{
			m_driver.ShadeCommand(1, "PRESET", 1);
		}

		private void buttonMid2B_Click(object sender, System.EventArgs e)
		{
			m_driver.ShadeCommand(1, "PRESET", 2);
		}

		private void buttonMid3B_Click(object sender, System.EventArgs e)
		{
			m_driver.ShadeCommand(1, "PRESET", 3);
		}

		private void buttonMid4B_Click(object sender, System.EventArgs e)
		{
			m_driver.ShadeCommand(1, "PRESET", 4);
		}
		private void buttonMid5B_Click(object sender, System.EventArgs e)
		{
			m_driver.ShadeCommand(1, "PRESET", 5);
		}
        /// <summary>
        /// Wired to the Set button for midpoint 1 on Port A; it programs preset 1 there.
        /// </summary>
        private void buttonSetMidpoint_Click(object sender, System.EventArgs e)
        {
			m_driver.ShadeCommand(0, "PROGRAM_PRESET", 1);
        }
        /// <summary>
        /// Wired to the Set button for midpoint 1 on Port B.
        /// </summary>
        private void buttonSetMidpointB_Click(object sender, System.EventArgs e)
        {
			m_driver.ShadeCommand(1, "PROGRAM_PRESET", 1);
        }
		/// <summary>
		/// Sent only when enabled, which the parameters branch allows only for motor type 1.
		/// </summary>
		private void buttonToggleUniform_Click(object sender, System.EventArgs e)
		{
			m_driver.ShadeCommand(0, "TOGGLE_UNIFORM", 0);
		}
		private void buttonToggleUniformB_Click(object sender, System.EventArgs e)
		{
			m_driver.ShadeCommand(1, "TOGGLE_UNIFORM", 0);
		}
        private void buttonSetMidpoint2_Click(object sender, System.EventArgs e)
        {
			m_driver.ShadeCommand(0, "PROGRAM_PRESET", 2);
        }
        private void buttonSetMidpoint3_Click(object sender, System.EventArgs e)
        {
			m_driver.ShadeCommand(0, "PROGRAM_PRESET", 3);
        }
        private void buttonSetMidpoint4_Click(object sender, System.EventArgs e)
        {
			m_driver.ShadeCommand(0, "PROGRAM_PRESET", 4);
        }

        private void buttonSetMidpoint5_Click(object sender, System.EventArgs e)
        {
			m_driver.ShadeCommand(0, "PROGRAM_PRESET", 5);
        }

        private void buttonSetMidpoint2B_Click(object sender, System.EventArgs e)
        {
			m_driver.ShadeCommand(1, "PROGRAM_PRESET", 2);
        }
        private void buttonSetMidpoint3B_Click(object sender, System.EventArgs e)
        {
			m_driver.ShadeCommand(1, "PROGRAM_PRESET", 3);
        }
        private void buttonSetMidpoint4B_Click(object sender, System.EventArgs e)
        {
			m_driver.ShadeCommand(1, "PROGRAM_PRESET", 4);
        }

        private void buttonSetMidpoint5B_Click(object sender, System.EventArgs e)
        {
			m_driver.ShadeCommand(1, "PROGRAM_PRESET", 5);
        }
        /// <summary>
        /// Creep and learn-limits buttons are enabled only for motor type 1 on their port.
        /// </summary>
        private void buttonCreepOpen_Click(object sender, System.EventArgs e)
        {
            m_driver.ShadeCommand(0, "CREEP_OPEN", 0);
        }

        private void buttonCreepClosed_Click(object sender, System.EventArgs e)
        {
            m_driver.ShadeCommand(0, "CREEP_CLOSED", 0);
        }
        private void buttonCreepOpenB_Click(object sender, System.EventArgs e)
        {
            m_driver.ShadeCommand(1, "CREEP_OPEN", 0);
        }

        private void buttonCreepClosedB_Click(object sender, System.EventArgs e)
        {
            m_driver.ShadeCommand(1, "CREEP_CLOSED", 0);
        }

        /// <summary>
        /// Sends nothing during a refresh. The LED command is always sent with port index 0.
        /// </summary>
        private void checkBoxEnableLED_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!inUpdate)
            {
                if (checkBoxEnableLED.Checked)
                {
                    m_driver.ShadeCommand(0, "ENABLE_LED", 0);
                }
                else
                {
                    m_driver.ShadeCommand(0, "DISABLE_LED", 0);
                }
            }
        }

        /// <summary>
        /// Sends both ports' modes in one value: Port A's code goes in the second byte and Port B's
        /// in the low byte, each as 2 &lt;&lt; index. For example, Dry Contact (1) on A and Reverse
        /// Dry Contact (2) on B gives (4 &lt;&lt; 8) + 8 = 1032. An empty selector has index -1; C#
        /// masks that shift count to 31, and 2 &lt;&lt; 31 is 0, so that port's byte becomes 0.
        /// </summary>
        private void comboBoxWTSignalMode_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if(!inUpdate)
            {
                if(comboBoxWTSignalMode.SelectedIndex >= 0)
                {
                    m_driver.ShadeCommand(0, "SIGNAL_MODE", (2 << comboBoxWTSignalMode.SelectedIndex << 8) + (2 << comboBoxWTSignalModeB.SelectedIndex));
                }
            }
        }

        /// <summary>
        /// Builds the same packed value as the Port A handler and also sends it on port index 0,
        /// because one command carries both ports.
        /// </summary>
        private void comboBoxWTSignalModeB_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if (!inUpdate)
            {
                if (comboBoxWTSignalModeB.SelectedIndex >= 0)
                {
                    m_driver.ShadeCommand(0, "SIGNAL_MODE", (2 << comboBoxWTSignalMode.SelectedIndex << 8) + (2 << comboBoxWTSignalModeB.SelectedIndex));
                }
            }
        }

        /// <summary>
        /// Enabled only for motor type 1 on Port A; it sends no argument.
        /// </summary>
        private void buttonLearnLimits_Click(object sender, System.EventArgs e)
        {
            m_driver.ShadeCommand(0, "LEARNLIMITS", 0);
        }

        private void buttonLearnLimitsB_Click(object sender, System.EventArgs e)
        {
            m_driver.ShadeCommand(1, "LEARNLIMITS", 0);
        }
    }
}
