/*
 * Provides a Windows Forms settings panel bound to one Driver. On Load it reads the driver's
 * properties into the controls, and each later edit writes straight back through a property
 * setter. Load chooses a single-relay or a two-relay layout from the driver's relay count and
 * hides the other set of controls. The radio-button handlers store hold or pulse mode and enable
 * the pulse-length boxes only in pulse mode. Values pass as the raw text of each box, with no
 * parsing in this class.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace blind_relay
{
	/// <summary>
	/// Summary for the PropertiesControl.
	///
	/// WARNING: If you change the name of this class, you will need to change the
	///          'Resources File Name' property for the managed resource compiler tool
	///          associated with all .resx files this class depends on.  Otherwise,
	///          the designers will not be able to interact properly with localized
	///          resources associated with this form.
	/// </summary>
	public class PropertiesControl : UserControl
	{
		/// <summary>
		/// Driver that every handler reads from and writes to; it is set once, in the constructor.
		/// </summary>
		private readonly Driver m_driver;
		private Panel panelDoubleRelayType;
		private Label lblPulseType;
		private Label lblHoldType;
		private RadioButton radioPulseType;
		private RadioButton radioHoldType;
		private TextBox textBoxDelayDown;
		private Panel panelNoOfReplays;
		private Label lblOneRelay;
		private Label lblDelayDownB;
		private Label lblDelayDownA;
		private Label lblDelayDown;
		private TextBox textBoxDelayUp;
		private Label lblDelayUpB;
		private Label lblDelayUpA;
		private Label lblDelayUp;
		private Label lblmilliSeconds;
		private TextBox textBoxPulseLength;
		private Label lblPulseLength;
		private Label lblTwoRelays;
		private Label lblStopPulse;
		private TextBox textBoxStopPulse;
		private Label lblStopPulseMilliseconds;
		private Label lblPS;
		private CheckBox checkBoxStop;
		private System.ComponentModel.Container components;
		private Label lblPusleLength1;
		private TextBox textBoxPulseLength1;
		private Label lblmilliSeconds1;
		private Label lblCanStopBlinds;
		private Panel panel1;
		private Label lblPulseType1;
		private Label lblHoldType1;
		private RadioButton radioHoldTypeSingle;
		private Label warningLbl;
		private RadioButton radioPulseTypeSingle;

		public PropertiesControl(Driver driver)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The designer code sets default texts before it attaches the TextChanged handlers, so
			// no handler runs while m_driver is still null.
			m_driver = driver;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelDoubleRelayType = new System.Windows.Forms.Panel();
			this.lblPulseType = new System.Windows.Forms.Label();
			this.lblHoldType = new System.Windows.Forms.Label();
			this.radioPulseType = new System.Windows.Forms.RadioButton();
			this.radioHoldType = new System.Windows.Forms.RadioButton();
			this.textBoxDelayDown = new System.Windows.Forms.TextBox();
			this.panelNoOfReplays = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblPulseType1 = new System.Windows.Forms.Label();
			this.lblHoldType1 = new System.Windows.Forms.Label();
			this.radioPulseTypeSingle = new System.Windows.Forms.RadioButton();
			this.radioHoldTypeSingle = new System.Windows.Forms.RadioButton();
			this.lblmilliSeconds1 = new System.Windows.Forms.Label();
			this.textBoxPulseLength1 = new System.Windows.Forms.TextBox();
			this.lblPusleLength1 = new System.Windows.Forms.Label();
			this.lblTwoRelays = new System.Windows.Forms.Label();
			this.lblOneRelay = new System.Windows.Forms.Label();
			this.lblDelayDownB = new System.Windows.Forms.Label();
			this.lblDelayDownA = new System.Windows.Forms.Label();
			this.lblDelayDown = new System.Windows.Forms.Label();
			this.textBoxDelayUp = new System.Windows.Forms.TextBox();
			this.lblDelayUpB = new System.Windows.Forms.Label();
			this.lblDelayUpA = new System.Windows.Forms.Label();
			this.lblDelayUp = new System.Windows.Forms.Label();
			this.lblmilliSeconds = new System.Windows.Forms.Label();
			this.textBoxPulseLength = new System.Windows.Forms.TextBox();
			this.lblPulseLength = new System.Windows.Forms.Label();
			this.lblStopPulse = new System.Windows.Forms.Label();
			this.textBoxStopPulse = new System.Windows.Forms.TextBox();
			this.lblStopPulseMilliseconds = new System.Windows.Forms.Label();
			this.lblPS = new System.Windows.Forms.Label();
			this.checkBoxStop = new System.Windows.Forms.CheckBox();
			this.lblCanStopBlinds = new System.Windows.Forms.Label();
			this.warningLbl = new System.Windows.Forms.Label();
			this.panelDoubleRelayType.SuspendLayout();
			this.panelNoOfReplays.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDoubleRelayType
			// 
			this.panelDoubleRelayType.Controls.Add(this.lblPulseType);
			this.panelDoubleRelayType.Controls.Add(this.lblHoldType);
			this.panelDoubleRelayType.Controls.Add(this.radioPulseType);
			this.panelDoubleRelayType.Controls.Add(this.radioHoldType);
			this.panelDoubleRelayType.Location = new System.Drawing.Point(16, 190);
			this.panelDoubleRelayType.Name = "panelDoubleRelayType";
			this.panelDoubleRelayType.Size = new System.Drawing.Size(160, 48);
			this.panelDoubleRelayType.TabIndex = 60;
			this.panelDoubleRelayType.TabStop = true;
			// 
			// lblPulseType
			// 
			this.lblPulseType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPulseType.Location = new System.Drawing.Point(36, 32);
			this.lblPulseType.Name = "lblPulseType";
			this.lblPulseType.Size = new System.Drawing.Size(76, 15);
			this.lblPulseType.TabIndex = 51;
			this.lblPulseType.Text = "Pulse Type:";
			this.lblPulseType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblHoldType
			// 
			this.lblHoldType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblHoldType.Location = new System.Drawing.Point(36, 8);
			this.lblHoldType.Name = "lblHoldType";
			this.lblHoldType.Size = new System.Drawing.Size(76, 15);
			this.lblHoldType.TabIndex = 50;
			this.lblHoldType.Text = "Hold Type";
			this.lblHoldType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// radioPulseType
			// 
			this.radioPulseType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioPulseType.Location = new System.Drawing.Point(18, 31);
			this.radioPulseType.Name = "radioPulseType";
			this.radioPulseType.Size = new System.Drawing.Size(16, 16);
			this.radioPulseType.TabIndex = 6;
			this.radioPulseType.TabStop = true;
			this.radioPulseType.Click += new System.EventHandler(this.radioPulseType_Click);
			// 
			// radioHoldType
			// 
			this.radioHoldType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioHoldType.Location = new System.Drawing.Point(18, 7);
			this.radioHoldType.Name = "radioHoldType";
			this.radioHoldType.Size = new System.Drawing.Size(16, 16);
			this.radioHoldType.TabIndex = 5;
			this.radioHoldType.TabStop = true;
			this.radioHoldType.Click += new System.EventHandler(this.radioHoldType_Click);
			// 
			// textBoxDelayDown
			// 
			this.textBoxDelayDown.Location = new System.Drawing.Point(112, 401);
			this.textBoxDelayDown.Name = "textBoxDelayDown";
			this.textBoxDelayDown.Size = new System.Drawing.Size(40, 20);
			this.textBoxDelayDown.TabIndex = 64;
			this.textBoxDelayDown.Text = "5";
			this.textBoxDelayDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxDelayDown.TextChanged += new System.EventHandler(this.textBoxDelayDown_TextChanged);
			// 
			// panelNoOfReplays
			// 
			this.panelNoOfReplays.Controls.Add(this.panel1);
			this.panelNoOfReplays.Controls.Add(this.lblmilliSeconds1);
			this.panelNoOfReplays.Controls.Add(this.textBoxPulseLength1);
			this.panelNoOfReplays.Controls.Add(this.lblPusleLength1);
			this.panelNoOfReplays.Controls.Add(this.lblTwoRelays);
			this.panelNoOfReplays.Controls.Add(this.lblOneRelay);
			this.panelNoOfReplays.Location = new System.Drawing.Point(16, 62);
			this.panelNoOfReplays.Name = "panelNoOfReplays";
			this.panelNoOfReplays.Size = new System.Drawing.Size(378, 128);
			this.panelNoOfReplays.TabIndex = 59;
			this.panelNoOfReplays.TabStop = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblPulseType1);
			this.panel1.Controls.Add(this.lblHoldType1);
			this.panel1.Controls.Add(this.radioPulseTypeSingle);
			this.panel1.Controls.Add(this.radioHoldTypeSingle);
			this.panel1.Location = new System.Drawing.Point(10, 24);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(120, 48);
			this.panel1.TabIndex = 83;
			this.panel1.TabStop = true;
			// 
			// lblPulseType1
			// 
			this.lblPulseType1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPulseType1.Location = new System.Drawing.Point(32, 32);
			this.lblPulseType1.Name = "lblPulseType1";
			this.lblPulseType1.Size = new System.Drawing.Size(76, 15);
			this.lblPulseType1.TabIndex = 51;
			this.lblPulseType1.Text = "Pulse Type:";
			this.lblPulseType1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblHoldType1
			// 
			this.lblHoldType1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblHoldType1.Location = new System.Drawing.Point(32, 8);
			this.lblHoldType1.Name = "lblHoldType1";
			this.lblHoldType1.Size = new System.Drawing.Size(76, 15);
			this.lblHoldType1.TabIndex = 50;
			this.lblHoldType1.Text = "Hold Type";
			this.lblHoldType1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// radioPulseTypeSingle
			// 
			this.radioPulseTypeSingle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioPulseTypeSingle.Location = new System.Drawing.Point(8, 31);
			this.radioPulseTypeSingle.Name = "radioPulseTypeSingle";
			this.radioPulseTypeSingle.Size = new System.Drawing.Size(16, 16);
			this.radioPulseTypeSingle.TabIndex = 6;
			this.radioPulseTypeSingle.Click += new System.EventHandler(this.radioPulseTypeSingle_Click);
			// 
			// radioHoldTypeSingle
			// 
			this.radioHoldTypeSingle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioHoldTypeSingle.Location = new System.Drawing.Point(8, 7);
			this.radioHoldTypeSingle.Name = "radioHoldTypeSingle";
			this.radioHoldTypeSingle.Size = new System.Drawing.Size(16, 16);
			this.radioHoldTypeSingle.TabIndex = 5;
			this.radioHoldTypeSingle.Click += new System.EventHandler(this.radioHoldTypeSingle_Click);
			// 
			// lblmilliSeconds1
			// 
			this.lblmilliSeconds1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblmilliSeconds1.Location = new System.Drawing.Point(170, 80);
			this.lblmilliSeconds1.Name = "lblmilliSeconds1";
			this.lblmilliSeconds1.Size = new System.Drawing.Size(63, 16);
			this.lblmilliSeconds1.TabIndex = 81;
			this.lblmilliSeconds1.Text = "milliseconds.";
			this.lblmilliSeconds1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxPulseLength1
			// 
			this.textBoxPulseLength1.Location = new System.Drawing.Point(122, 78);
			this.textBoxPulseLength1.Name = "textBoxPulseLength1";
			this.textBoxPulseLength1.Size = new System.Drawing.Size(41, 20);
			this.textBoxPulseLength1.TabIndex = 79;
			this.textBoxPulseLength1.Text = "500";
			this.textBoxPulseLength1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxPulseLength1.TextChanged += new System.EventHandler(this.textBoxPulseLength1_TextChanged);
			// 
			// lblPusleLength1
			// 
			this.lblPusleLength1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPusleLength1.Location = new System.Drawing.Point(42, 80);
			this.lblPusleLength1.Name = "lblPusleLength1";
			this.lblPusleLength1.Size = new System.Drawing.Size(69, 16);
			this.lblPusleLength1.TabIndex = 80;
			this.lblPusleLength1.Text = "Pulse length is ";
			this.lblPusleLength1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTwoRelays
			// 
			this.lblTwoRelays.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblTwoRelays.Location = new System.Drawing.Point(9, 104);
			this.lblTwoRelays.Name = "lblTwoRelays";
			this.lblTwoRelays.Size = new System.Drawing.Size(76, 14);
			this.lblTwoRelays.TabIndex = 52;
			this.lblTwoRelays.Text = "2 Relays";
			this.lblTwoRelays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblOneRelay
			// 
			this.lblOneRelay.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblOneRelay.Location = new System.Drawing.Point(9, 9);
			this.lblOneRelay.Name = "lblOneRelay";
			this.lblOneRelay.Size = new System.Drawing.Size(76, 14);
			this.lblOneRelay.TabIndex = 51;
			this.lblOneRelay.Text = "Single Relay";
			this.lblOneRelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDelayDownB
			// 
			this.lblDelayDownB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDelayDownB.Location = new System.Drawing.Point(160, 403);
			this.lblDelayDownB.Name = "lblDelayDownB";
			this.lblDelayDownB.Size = new System.Drawing.Size(269, 16);
			this.lblDelayDownB.TabIndex = 72;
			this.lblDelayDownB.Text = "seconds to move from all the way up to all the way down.";
			this.lblDelayDownB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDelayDownA
			// 
			this.lblDelayDownA.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDelayDownA.Location = new System.Drawing.Point(24, 403);
			this.lblDelayDownA.Name = "lblDelayDownA";
			this.lblDelayDownA.Size = new System.Drawing.Size(88, 16);
			this.lblDelayDownA.TabIndex = 71;
			this.lblDelayDownA.Text = "This device takes";
			this.lblDelayDownA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDelayDown
			// 
			this.lblDelayDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDelayDown.Location = new System.Drawing.Point(24, 379);
			this.lblDelayDown.Name = "lblDelayDown";
			this.lblDelayDown.Size = new System.Drawing.Size(64, 16);
			this.lblDelayDown.TabIndex = 70;
			this.lblDelayDown.Text = "Delay Down";
			this.lblDelayDown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxDelayUp
			// 
			this.textBoxDelayUp.Location = new System.Drawing.Point(112, 353);
			this.textBoxDelayUp.Name = "textBoxDelayUp";
			this.textBoxDelayUp.Size = new System.Drawing.Size(40, 20);
			this.textBoxDelayUp.TabIndex = 63;
			this.textBoxDelayUp.Text = "5";
			this.textBoxDelayUp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxDelayUp.TextChanged += new System.EventHandler(this.textBoxDelayUp_TextChanged);
			// 
			// lblDelayUpB
			// 
			this.lblDelayUpB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDelayUpB.Location = new System.Drawing.Point(160, 355);
			this.lblDelayUpB.Name = "lblDelayUpB";
			this.lblDelayUpB.Size = new System.Drawing.Size(269, 16);
			this.lblDelayUpB.TabIndex = 69;
			this.lblDelayUpB.Text = "seconds to move from all the way down to all the way up.";
			this.lblDelayUpB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDelayUpA
			// 
			this.lblDelayUpA.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDelayUpA.Location = new System.Drawing.Point(24, 355);
			this.lblDelayUpA.Name = "lblDelayUpA";
			this.lblDelayUpA.Size = new System.Drawing.Size(88, 16);
			this.lblDelayUpA.TabIndex = 68;
			this.lblDelayUpA.Text = "This device takes";
			this.lblDelayUpA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDelayUp
			// 
			this.lblDelayUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDelayUp.Location = new System.Drawing.Point(24, 331);
			this.lblDelayUp.Name = "lblDelayUp";
			this.lblDelayUp.Size = new System.Drawing.Size(64, 16);
			this.lblDelayUp.TabIndex = 67;
			this.lblDelayUp.Text = "Delay Up";
			this.lblDelayUp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblmilliSeconds
			// 
			this.lblmilliSeconds.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblmilliSeconds.Location = new System.Drawing.Point(181, 246);
			this.lblmilliSeconds.Name = "lblmilliSeconds";
			this.lblmilliSeconds.Size = new System.Drawing.Size(64, 16);
			this.lblmilliSeconds.TabIndex = 66;
			this.lblmilliSeconds.Text = "milliseconds.";
			this.lblmilliSeconds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxPulseLength
			// 
			this.textBoxPulseLength.Location = new System.Drawing.Point(130, 244);
			this.textBoxPulseLength.Name = "textBoxPulseLength";
			this.textBoxPulseLength.Size = new System.Drawing.Size(42, 20);
			this.textBoxPulseLength.TabIndex = 61;
			this.textBoxPulseLength.Text = "500";
			this.textBoxPulseLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxPulseLength.TextChanged += new System.EventHandler(this.textBoxPulseLength_TextChanged);
			// 
			// lblPulseLength
			// 
			this.lblPulseLength.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPulseLength.Location = new System.Drawing.Point(53, 246);
			this.lblPulseLength.Name = "lblPulseLength";
			this.lblPulseLength.Size = new System.Drawing.Size(70, 16);
			this.lblPulseLength.TabIndex = 65;
			this.lblPulseLength.Text = "Pulse length is ";
			this.lblPulseLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblStopPulse
			// 
			this.lblStopPulse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblStopPulse.Location = new System.Drawing.Point(53, 270);
			this.lblStopPulse.Name = "lblStopPulse";
			this.lblStopPulse.Size = new System.Drawing.Size(92, 16);
			this.lblStopPulse.TabIndex = 73;
			this.lblStopPulse.Text = "Pulse the Relay for";
			this.lblStopPulse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxStopPulse
			// 
			this.textBoxStopPulse.Location = new System.Drawing.Point(149, 268);
			this.textBoxStopPulse.MaxLength = 4;
			this.textBoxStopPulse.Name = "textBoxStopPulse";
			this.textBoxStopPulse.Size = new System.Drawing.Size(42, 20);
			this.textBoxStopPulse.TabIndex = 62;
			this.textBoxStopPulse.Text = "250";
			this.textBoxStopPulse.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxStopPulse.TextChanged += new System.EventHandler(this.textBoxStopPulse_TextChanged);
			// 
			// lblStopPulseMilliseconds
			// 
			this.lblStopPulseMilliseconds.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblStopPulseMilliseconds.Location = new System.Drawing.Point(197, 270);
			this.lblStopPulseMilliseconds.Name = "lblStopPulseMilliseconds";
			this.lblStopPulseMilliseconds.Size = new System.Drawing.Size(102, 16);
			this.lblStopPulseMilliseconds.TabIndex = 75;
			this.lblStopPulseMilliseconds.Text = "milliseconds to Stop.";
			this.lblStopPulseMilliseconds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPS
			// 
			this.lblPS.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPS.Location = new System.Drawing.Point(53, 294);
			this.lblPS.Name = "lblPS";
			this.lblPS.Size = new System.Drawing.Size(308, 16);
			this.lblPS.TabIndex = 76;
			this.lblPS.Text = "(WARNING: Setting too large a value could damage the motor.)";
			this.lblPS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxStop
			// 
			this.checkBoxStop.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxStop.Location = new System.Drawing.Point(24, 419);
			this.checkBoxStop.Name = "checkBoxStop";
			this.checkBoxStop.Size = new System.Drawing.Size(16, 23);
			this.checkBoxStop.TabIndex = 77;
			this.checkBoxStop.CheckedChanged += new System.EventHandler(this.checkBoxStop_CheckedChanged);
			// 
			// lblCanStopBlinds
			// 
			this.lblCanStopBlinds.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCanStopBlinds.Location = new System.Drawing.Point(46, 425);
			this.lblCanStopBlinds.Name = "lblCanStopBlinds";
			this.lblCanStopBlinds.Size = new System.Drawing.Size(218, 16);
			this.lblCanStopBlinds.TabIndex = 78;
			this.lblCanStopBlinds.Text = "Pulsing the relay can stop the blinds.";
			this.lblCanStopBlinds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// warningLbl
			// 
			this.warningLbl.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.warningLbl.BackColor = System.Drawing.Color.Red;
			this.warningLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.warningLbl.ForeColor = System.Drawing.Color.White;
			this.warningLbl.Location = new System.Drawing.Point(0, 0);
			this.warningLbl.Name = "warningLbl";
			this.warningLbl.Size = new System.Drawing.Size(488, 57);
			this.warningLbl.TabIndex = 79;
			this.warningLbl.Text = "This driver has been replaced by the 2 Relay Blinds (OS2.9+) driver which is avai" +
    "lable in the Online Database\r\n";
			this.warningLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// PropertiesControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.warningLbl);
			this.Controls.Add(this.lblCanStopBlinds);
			this.Controls.Add(this.checkBoxStop);
			this.Controls.Add(this.lblPS);
			this.Controls.Add(this.lblStopPulseMilliseconds);
			this.Controls.Add(this.textBoxStopPulse);
			this.Controls.Add(this.lblStopPulse);
			this.Controls.Add(this.panelDoubleRelayType);
			this.Controls.Add(this.textBoxDelayDown);
			this.Controls.Add(this.panelNoOfReplays);
			this.Controls.Add(this.lblDelayDownB);
			this.Controls.Add(this.lblDelayDownA);
			this.Controls.Add(this.lblDelayDown);
			this.Controls.Add(this.textBoxDelayUp);
			this.Controls.Add(this.lblDelayUpB);
			this.Controls.Add(this.lblDelayUpA);
			this.Controls.Add(this.lblDelayUp);
			this.Controls.Add(this.lblmilliSeconds);
			this.Controls.Add(this.textBoxPulseLength);
			this.Controls.Add(this.lblPulseLength);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(488, 452);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			this.panelDoubleRelayType.ResumeLayout(false);
			this.panelNoOfReplays.ResumeLayout(false);
			this.panelNoOfReplays.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void radioHoldType_Click(object sender, EventArgs e)
		{
			// Hold mode disables the pulse-length and stop-pulse boxes but leaves their text, and
			// the driver's stored values, unchanged.
			m_driver.PropPulseTypeDual = false;
			textBoxPulseLength.Enabled = false;
			textBoxStopPulse.Enabled = false;
		}

		private void radioPulseType_Click(object sender, EventArgs e)
		{
			m_driver.PropPulseTypeDual = true;
			textBoxPulseLength.Enabled = true;
			textBoxStopPulse.Enabled = true;
			// Reloads both boxes from the driver on switching to pulse mode. If the text differs,
			// TextChanged fires and writes the same value back.
			textBoxPulseLength.Text = m_driver.PropPulseLengthDual;
			textBoxStopPulse.Text = m_driver.PropStopPulseTime;
		}

		private void PropertiesControl_Load(object sender, EventArgs e)
		{
			// If any step throws, the steps after it are skipped and the control still finishes
			// loading.
			try
			{
				// These assignments raise TextChanged where the text changes, so the handlers
				// write the value just read back to the driver.
				textBoxPulseLength.Text = m_driver.PropPulseLengthDual;
				textBoxStopPulse.Text = m_driver.PropStopPulseTime;
				textBoxPulseLength1.Text = m_driver.PropPulseLengthSingle;

				// The dual pulse flag picks the checked radio and whether the two pulse boxes are
				// editable. lblTwoRelays.Enabled is set only in the pulse branch.
				if (m_driver.PropPulseTypeDual)
				{
					lblTwoRelays.Enabled = true;
					radioPulseType.Enabled = true;
					radioHoldType.Enabled = true;
					radioPulseType.Checked = true;
					textBoxPulseLength.Enabled = true;
					textBoxStopPulse.Enabled = true;
				}
				else
				{
					radioPulseType.Enabled = true;
					radioHoldType.Enabled = true;
					radioHoldType.Checked = true;
					textBoxPulseLength.Enabled = false;
					textBoxStopPulse.Enabled = false;
				}

			    // PropNumRelays is compared as a string. Only exactly "1" selects the single-relay
			    // layout; any other value, including null or "2", shows the two-relay layout and
			    // the red warning label.
			    var numRelays = m_driver.PropNumRelays == "1";
			    var numRelays_false = !numRelays;
			    warningLbl.Visible = numRelays_false;
			    lblOneRelay.Visible = numRelays;
			    radioHoldTypeSingle.Visible = numRelays;
			    lblHoldType1.Visible = numRelays;
			    radioPulseTypeSingle.Visible = numRelays;
			    lblPulseType1.Visible = numRelays;
			    lblPusleLength1.Visible = numRelays;
			    textBoxPulseLength1.Visible = numRelays;
			    // The enabled state follows the single pulse flag even when the box is hidden in
			    // the two-relay layout.
			    textBoxPulseLength1.Enabled = m_driver.PropPulseTypeSingle;
			    lblmilliSeconds1.Visible = numRelays;
			    // In the two-relay layout both single-relay radios end up unchecked, whatever the
			    // driver's flag is.
			    radioPulseTypeSingle.Checked = numRelays && m_driver.PropPulseTypeSingle;
			    radioHoldTypeSingle.Checked = numRelays && !m_driver.PropPulseTypeSingle;

			    lblTwoRelays.Visible = numRelays_false;
			    radioHoldType.Visible = numRelays_false;
			    lblHoldType.Visible = numRelays_false;
			    radioPulseType.Visible = numRelays_false;
			    lblPulseType.Visible = numRelays_false;
			    lblPulseLength.Visible = numRelays_false;
			    textBoxPulseLength.Visible = numRelays_false;
			    lblmilliSeconds.Visible = numRelays_false;
			    lblStopPulse.Visible = numRelays_false;
			    textBoxStopPulse.Visible = numRelays_false;
			    lblStopPulseMilliseconds.Visible = numRelays_false;
			    lblPS.Visible = numRelays_false;
			    lblDelayUp.Visible = numRelays_false;
			    lblDelayUpA.Visible = numRelays_false;
			    textBoxDelayUp.Visible = numRelays_false;
			    lblDelayUpB.Visible = numRelays_false;
			    lblDelayDown.Visible = numRelays_false;
			    lblDelayDownA.Visible = numRelays_false;
			    textBoxDelayDown.Visible = numRelays_false;
			    lblDelayDownB.Visible = numRelays_false;
			    checkBoxStop.Visible = numRelays_false;
			    lblCanStopBlinds.Visible = numRelays_false;

				// A change in Checked raises CheckedChanged, which writes PropCanStop back to the
				// driver.
				checkBoxStop.Checked = m_driver.PropCanStop;

				textBoxDelayUp.Text = m_driver.PropDelayUp;
				textBoxDelayDown.Text = m_driver.PropDelayDown;

			}
			catch (Exception ee)
			{
				var exception = ee.Message;
			}
		}

		private void textBoxPulseLength_TextChanged(object sender, EventArgs e)
		{
			// Stores the raw text on every change, so an empty or non-numeric entry reaches the
			// driver as typed. No parsing or range check happens here.
			m_driver.PropPulseLengthDual = textBoxPulseLength.Text;
		}

		private void textBoxDelayUp_TextChanged(object sender, EventArgs e)
		{
			m_driver.PropDelayUp = textBoxDelayUp.Text;
		}

		private void textBoxDelayDown_TextChanged(object sender, EventArgs e)
		{
			m_driver.PropDelayDown = textBoxDelayDown.Text;
		}

		private void textBoxStopPulse_TextChanged(object sender, EventArgs e)
		{
			// The box's MaxLength of 4 limits typed text to four characters, for example "9999" at
			// most.
			m_driver.PropStopPulseTime = textBoxStopPulse.Text;
		}

		private void checkBoxStop_CheckedChanged(object sender, EventArgs e)
		{
			m_driver.PropCanStop = checkBoxStop.Checked;
		}

		private void textBoxPulseLength1_TextChanged(object sender, EventArgs e)
		{
			m_driver.PropPulseLengthSingle = textBoxPulseLength1.Text;
		}

		private void radioHoldTypeSingle_Click(object sender, EventArgs e)
		{
			// Counterpart of radioHoldType_Click for the single-relay layout; only the
			// pulse-length box is affected.
			m_driver.PropPulseTypeSingle = false;
			textBoxPulseLength1.Enabled = false;
		}

		private void radioPulseTypeSingle_Click(object sender, EventArgs e)
		{
			// Unlike radioPulseType_Click, this does not reload the box's text from the driver.
			m_driver.PropPulseTypeSingle = true;
			textBoxPulseLength1.Enabled = true;
		}
	}
}
