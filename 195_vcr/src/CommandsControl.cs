/*
 * Presents a panel of buttons, drop-down lists and a number box for the commands of one Driver,
 * and reports each chosen command by raising CodeItemChanged with a description and the command's
 * data. Most handlers first return every control to its idle state through RefershAll, then pass
 * one entry of the driver's Commands, picked by a fixed index, to Send. Channel up and down check
 * which of the start, stop and pulse buttons is checked to choose their entry. Set-channel and
 * set-input copy a value into a command's description and parameters before sending. On Load the
 * input list is filled from the driver's connections, and the input the driver reports as current,
 * read back as XML, is selected.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;


namespace vcr
{
	/// <summary>
	/// Nothing leaves this control except through CodeItemChanged; Send checks for subscribers and
	/// does nothing when there are none.
	/// </summary>
	public class CommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		private System.ComponentModel.IContainer components;		
		
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private Quasario.Common.Driver.C4Button buttonOff;
		private Quasario.Common.Driver.C4Button buttonOn;
		private System.Windows.Forms.Label label17;
		private Quasario.Common.Driver.C4Button eject;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.PictureBox pictureOff;
		private System.Windows.Forms.PictureBox pictureOn;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private Quasario.Common.Driver.C4Button up;
		private Quasario.Common.Driver.C4Button down;
		private Quasario.Common.Driver.C4Button left;
		private Quasario.Common.Driver.C4Button right;
		private System.Windows.Forms.GroupBox groupBox1;
		private Quasario.Common.Driver.C4Button channelDown;
		private Quasario.Common.Driver.C4Button channelUp;
		private System.Windows.Forms.NumericUpDown numericSetChannel;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ComboBox comboSetInput;
		private Quasario.Common.Driver.C4Button radioStartChannel;
		private Quasario.Common.Driver.C4Button radioStopChannel;
		private Quasario.Common.Driver.C4Button radioPulseChannel;
		private Quasario.Common.Driver.C4Button radioSetChannel;
		private System.Windows.Forms.Label Start;
		private System.Windows.Forms.Label lbchspot;
		private System.Windows.Forms.Label lbchpulse;
		private System.Windows.Forms.Label lbSet;
		private Quasario.Common.Driver.C4Button radioPulseInput;
		private Quasario.Common.Driver.C4Button radioSetInput;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;		
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox tape;
		private System.Windows.Forms.PictureBox pictureBox9;
		private System.Windows.Forms.PictureBox pictureBox8;
		private System.Windows.Forms.PictureBox pictureBox7;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label9;
		private Quasario.Common.Driver.C4Button skipForward;
		private System.Windows.Forms.Label label8;
		private Quasario.Common.Driver.C4Button scanForward;
		private System.Windows.Forms.Label label7;
		private Quasario.Common.Driver.C4Button stop;
		private System.Windows.Forms.Label label6;
		private Quasario.Common.Driver.C4Button pause;
		private System.Windows.Forms.Label label5;
		private Quasario.Common.Driver.C4Button play;
		private System.Windows.Forms.Label label10;
		private Quasario.Common.Driver.C4Button scanReverse;
		private System.Windows.Forms.Label label16;
		private Quasario.Common.Driver.C4Button skipReverse;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.PictureBox pictureBox10;
		private System.Windows.Forms.Label label1;
		private Quasario.Common.Driver.C4Button buttonRecord;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Panel panel1;
		
		/// <summary>
		/// Supplies the command list every handler indexes into, the capability flags read on Load
		/// and the input connections; assigned once in the constructor.
		/// </summary>
		private readonly Driver m_driver;
		/// <summary>
		/// Maps each input's display name to its DriverConnection. Keys are unique, so it also
		/// drops duplicate names, and Load searches it to turn the driver's reported input ID back
		/// into a list item.
		/// </summary>
		private SortedList m_inputs;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.ComboBox comboBoxKeypad;
		private Quasario.Common.Driver.C4Button radioKeypad;
		private Quasario.Common.Driver.C4Button buttonTvVideo;
		private Quasario.Common.Driver.C4Button buttonEnter;
		private Quasario.Common.Driver.C4Button buttonMenu;
		private Quasario.Common.Driver.C4Button buttonCancel;
		private Quasario.Common.Driver.C4Button buttonRecall;

		/// <summary>
		/// Raised by both Send overloads with CodeItemType.Command, a description text and the
		/// command's Data.
		/// </summary>
		public event CodeItemChangedEventHandler CodeItemChanged;		
		
		public CommandsControl(Driver driver)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_driver = driver;

			// These resets must follow InitializeComponent because they touch the controls it
			// creates. They leave channel up/down disabled and the power and channel buttons
			// unchecked.
			Reset();
			ResetChannel();
			ResetPower();

			// Only LoadInputs and Load read this map, and both run after construction.
			m_inputs = new SortedList ();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CommandsControl));
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.buttonOff = new Quasario.Common.Driver.C4Button();
			this.buttonOn = new Quasario.Common.Driver.C4Button();
			this.label17 = new System.Windows.Forms.Label();
			this.eject = new Quasario.Common.Driver.C4Button();
			this.label18 = new System.Windows.Forms.Label();
			this.pictureOff = new System.Windows.Forms.PictureBox();
			this.pictureOn = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.up = new Quasario.Common.Driver.C4Button();
			this.down = new Quasario.Common.Driver.C4Button();
			this.left = new Quasario.Common.Driver.C4Button();
			this.right = new Quasario.Common.Driver.C4Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonRecall = new Quasario.Common.Driver.C4Button();
			this.comboBoxKeypad = new System.Windows.Forms.ComboBox();
			this.label21 = new System.Windows.Forms.Label();
			this.radioKeypad = new Quasario.Common.Driver.C4Button();
			this.lbSet = new System.Windows.Forms.Label();
			this.radioSetChannel = new Quasario.Common.Driver.C4Button();
			this.radioPulseChannel = new Quasario.Common.Driver.C4Button();
			this.radioStopChannel = new Quasario.Common.Driver.C4Button();
			this.radioStartChannel = new Quasario.Common.Driver.C4Button();
			this.channelDown = new Quasario.Common.Driver.C4Button();
			this.channelUp = new Quasario.Common.Driver.C4Button();
			this.numericSetChannel = new System.Windows.Forms.NumericUpDown();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.Start = new System.Windows.Forms.Label();
			this.lbchspot = new System.Windows.Forms.Label();
			this.lbchpulse = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.radioSetInput = new Quasario.Common.Driver.C4Button();
			this.radioPulseInput = new Quasario.Common.Driver.C4Button();
			this.comboSetInput = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.buttonCancel = new Quasario.Common.Driver.C4Button();
			this.buttonEnter = new Quasario.Common.Driver.C4Button();
			this.buttonTvVideo = new Quasario.Common.Driver.C4Button();
			this.buttonMenu = new Quasario.Common.Driver.C4Button();
			this.tape = new System.Windows.Forms.GroupBox();
			this.buttonRecord = new Quasario.Common.Driver.C4Button();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox9 = new System.Windows.Forms.PictureBox();
			this.pictureBox8 = new System.Windows.Forms.PictureBox();
			this.pictureBox7 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.skipForward = new Quasario.Common.Driver.C4Button();
			this.label8 = new System.Windows.Forms.Label();
			this.scanForward = new Quasario.Common.Driver.C4Button();
			this.label7 = new System.Windows.Forms.Label();
			this.stop = new Quasario.Common.Driver.C4Button();
			this.label6 = new System.Windows.Forms.Label();
			this.pause = new Quasario.Common.Driver.C4Button();
			this.label5 = new System.Windows.Forms.Label();
			this.play = new Quasario.Common.Driver.C4Button();
			this.label10 = new System.Windows.Forms.Label();
			this.scanReverse = new Quasario.Common.Driver.C4Button();
			this.label16 = new System.Windows.Forms.Label();
			this.skipReverse = new Quasario.Common.Driver.C4Button();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.pictureBox10 = new System.Windows.Forms.PictureBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericSetChannel)).BeginInit();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tape.SuspendLayout();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(144, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(24, 16);
			this.label2.TabIndex = 117;
			this.label2.Text = "Off";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(48, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(24, 16);
			this.label3.TabIndex = 116;
			this.label3.Text = "On";
			// 
			// buttonOff
			// 
			this.buttonOff.BackColor = System.Drawing.Color.Transparent;
			this.buttonOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonOff.Depress = ((System.Drawing.Image)(resources.GetObject("buttonOff.Depress")));
			this.buttonOff.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonOff.Disabled")));
			this.buttonOff.Hover = ((System.Drawing.Image)(resources.GetObject("buttonOff.Hover")));
			this.buttonOff.Location = new System.Drawing.Point(176, 0);
			this.buttonOff.Name = "buttonOff";
			this.buttonOff.Normal = ((System.Drawing.Image)(resources.GetObject("buttonOff.Normal")));
			this.buttonOff.Selected = ((System.Drawing.Image)(resources.GetObject("buttonOff.Selected")));
			this.buttonOff.Size = new System.Drawing.Size(24, 24);
			this.buttonOff.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.buttonOff.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.buttonOff.TabIndex = 115;
			this.buttonOff.Click += new System.EventHandler(this.buttonOff_Click);
			// 
			// buttonOn
			// 
			this.buttonOn.BackColor = System.Drawing.Color.Transparent;
			this.buttonOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonOn.Depress = ((System.Drawing.Image)(resources.GetObject("buttonOn.Depress")));
			this.buttonOn.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonOn.Disabled")));
			this.buttonOn.Hover = ((System.Drawing.Image)(resources.GetObject("buttonOn.Hover")));
			this.buttonOn.Location = new System.Drawing.Point(72, 0);
			this.buttonOn.Name = "buttonOn";
			this.buttonOn.Normal = ((System.Drawing.Image)(resources.GetObject("buttonOn.Normal")));
			this.buttonOn.Selected = ((System.Drawing.Image)(resources.GetObject("buttonOn.Selected")));
			this.buttonOn.Size = new System.Drawing.Size(24, 24);
			this.buttonOn.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.buttonOn.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.buttonOn.TabIndex = 114;
			this.buttonOn.Click += new System.EventHandler(this.buttonOn_Click);
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(280, 8);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(64, 16);
			this.label17.TabIndex = 94;
			this.label17.Text = "Eject";
			// 
			// eject
			// 
			this.eject.BackColor = System.Drawing.Color.Transparent;
			this.eject.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.eject.Depress = ((System.Drawing.Image)(resources.GetObject("eject.Depress")));
			this.eject.Disabled = ((System.Drawing.Image)(resources.GetObject("eject.Disabled")));
			this.eject.Hover = ((System.Drawing.Image)(resources.GetObject("eject.Hover")));
			this.eject.Location = new System.Drawing.Point(248, 0);
			this.eject.Name = "eject";
			this.eject.Normal = ((System.Drawing.Image)(resources.GetObject("eject.Normal")));
			this.eject.Selected = ((System.Drawing.Image)(resources.GetObject("eject.Selected")));
			this.eject.Size = new System.Drawing.Size(24, 24);
			this.eject.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.eject.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.eject.TabIndex = 93;
			this.eject.Click += new System.EventHandler(this.eject_Click);
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.White;
			this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label18.Location = new System.Drawing.Point(8, 8);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(48, 16);
			this.label18.TabIndex = 92;
			this.label18.Text = "Power:";
			// 
			// pictureOff
			// 
			this.pictureOff.Location = new System.Drawing.Point(160, 32);
			this.pictureOff.Name = "pictureOff";
			this.pictureOff.Size = new System.Drawing.Size(16, 16);
			this.pictureOff.TabIndex = 91;
			this.pictureOff.TabStop = false;
			// 
			// pictureOn
			// 
			this.pictureOn.Location = new System.Drawing.Point(104, 32);
			this.pictureOn.Name = "pictureOn";
			this.pictureOn.Size = new System.Drawing.Size(24, 16);
			this.pictureOn.TabIndex = 90;
			this.pictureOn.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(56, 72);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(16, 16);
			this.pictureBox1.TabIndex = 109;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Location = new System.Drawing.Point(96, 112);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(16, 20);
			this.pictureBox2.TabIndex = 111;
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Location = new System.Drawing.Point(256, 72);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(16, 24);
			this.pictureBox3.TabIndex = 112;
			this.pictureBox3.TabStop = false;
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.White;
			this.label15.Location = new System.Drawing.Point(176, 72);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(40, 16);
			this.label15.TabIndex = 130;
			this.label15.Text = "Down";
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.White;
			this.label14.Location = new System.Drawing.Point(176, 24);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(24, 16);
			this.label14.TabIndex = 129;
			this.label14.Text = "Up";
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.White;
			this.label13.Location = new System.Drawing.Point(88, 45);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(24, 16);
			this.label13.TabIndex = 128;
			this.label13.Text = "Left";
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.White;
			this.label12.Location = new System.Drawing.Point(208, 45);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(32, 16);
			this.label12.TabIndex = 127;
			this.label12.Text = "Right";
			// 
			// up
			// 
			this.up.BackColor = System.Drawing.Color.Transparent;
			this.up.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.up.Depress = ((System.Drawing.Image)(resources.GetObject("up.Depress")));
			this.up.Disabled = ((System.Drawing.Image)(resources.GetObject("up.Disabled")));
			this.up.Hover = ((System.Drawing.Image)(resources.GetObject("up.Hover")));
			this.up.Location = new System.Drawing.Point(148, 16);
			this.up.Name = "up";
			this.up.Normal = ((System.Drawing.Image)(resources.GetObject("up.Normal")));
			this.up.Selected = ((System.Drawing.Image)(resources.GetObject("up.Selected")));
			this.up.Size = new System.Drawing.Size(24, 24);
			this.up.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.up.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.up.TabIndex = 126;
			this.up.Click += new System.EventHandler(this.up_Click);
			// 
			// down
			// 
			this.down.BackColor = System.Drawing.Color.Transparent;
			this.down.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.down.Depress = ((System.Drawing.Image)(resources.GetObject("down.Depress")));
			this.down.Disabled = ((System.Drawing.Image)(resources.GetObject("down.Disabled")));
			this.down.Hover = ((System.Drawing.Image)(resources.GetObject("down.Hover")));
			this.down.Location = new System.Drawing.Point(148, 64);
			this.down.Name = "down";
			this.down.Normal = ((System.Drawing.Image)(resources.GetObject("down.Normal")));
			this.down.Selected = ((System.Drawing.Image)(resources.GetObject("down.Selected")));
			this.down.Size = new System.Drawing.Size(24, 24);
			this.down.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.down.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.down.TabIndex = 125;
			this.down.Click += new System.EventHandler(this.down_Click);
			// 
			// left
			// 
			this.left.BackColor = System.Drawing.Color.Transparent;
			this.left.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.left.Depress = ((System.Drawing.Image)(resources.GetObject("left.Depress")));
			this.left.Disabled = ((System.Drawing.Image)(resources.GetObject("left.Disabled")));
			this.left.Hover = ((System.Drawing.Image)(resources.GetObject("left.Hover")));
			this.left.Location = new System.Drawing.Point(112, 41);
			this.left.Name = "left";
			this.left.Normal = ((System.Drawing.Image)(resources.GetObject("left.Normal")));
			this.left.Selected = ((System.Drawing.Image)(resources.GetObject("left.Selected")));
			this.left.Size = new System.Drawing.Size(24, 24);
			this.left.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.left.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.left.TabIndex = 124;
			this.left.Click += new System.EventHandler(this.left_Click);
			// 
			// right
			// 
			this.right.BackColor = System.Drawing.Color.Transparent;
			this.right.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.right.Depress = ((System.Drawing.Image)(resources.GetObject("right.Depress")));
			this.right.Disabled = ((System.Drawing.Image)(resources.GetObject("right.Disabled")));
			this.right.Hover = ((System.Drawing.Image)(resources.GetObject("right.Hover")));
			this.right.Location = new System.Drawing.Point(184, 40);
			this.right.Name = "right";
			this.right.Normal = ((System.Drawing.Image)(resources.GetObject("right.Normal")));
			this.right.Selected = ((System.Drawing.Image)(resources.GetObject("right.Selected")));
			this.right.Size = new System.Drawing.Size(24, 24);
			this.right.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.right.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.right.TabIndex = 123;
			this.right.Click += new System.EventHandler(this.right_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.buttonRecall);
			this.groupBox1.Controls.Add(this.comboBoxKeypad);
			this.groupBox1.Controls.Add(this.label21);
			this.groupBox1.Controls.Add(this.radioKeypad);
			this.groupBox1.Controls.Add(this.lbSet);
			this.groupBox1.Controls.Add(this.radioSetChannel);
			this.groupBox1.Controls.Add(this.radioPulseChannel);
			this.groupBox1.Controls.Add(this.radioStopChannel);
			this.groupBox1.Controls.Add(this.radioStartChannel);
			this.groupBox1.Controls.Add(this.channelDown);
			this.groupBox1.Controls.Add(this.channelUp);
			this.groupBox1.Controls.Add(this.numericSetChannel);
			this.groupBox1.Controls.Add(this.pictureBox6);
			this.groupBox1.Controls.Add(this.Start);
			this.groupBox1.Controls.Add(this.lbchspot);
			this.groupBox1.Controls.Add(this.lbchpulse);
			this.groupBox1.Controls.Add(this.groupBox4);
			this.groupBox1.Controls.Add(this.panel1);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(8, 114);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(336, 104);
			this.groupBox1.TabIndex = 133;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Channel";
			// 
			// buttonRecall
			// 
			this.buttonRecall.BackColor = System.Drawing.Color.Transparent;
			this.buttonRecall.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRecall.Depress = ((System.Drawing.Image)(resources.GetObject("buttonRecall.Depress")));
			this.buttonRecall.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonRecall.Disabled")));
			this.buttonRecall.Hover = ((System.Drawing.Image)(resources.GetObject("buttonRecall.Hover")));
			this.buttonRecall.Location = new System.Drawing.Point(176, 72);
			this.buttonRecall.Name = "buttonRecall";
			this.buttonRecall.Normal = ((System.Drawing.Image)(resources.GetObject("buttonRecall.Normal")));
			this.buttonRecall.Selected = ((System.Drawing.Image)(resources.GetObject("buttonRecall.Selected")));
			this.buttonRecall.Size = new System.Drawing.Size(56, 27);
			this.buttonRecall.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.buttonRecall.Style = Quasario.Common.Driver.C4Style.ToggleButton;
			this.buttonRecall.TabIndex = 230;
			this.buttonRecall.Click += new System.EventHandler(this.buttonRecall_Click);
			// 
			// comboBoxKeypad
			// 
			this.comboBoxKeypad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxKeypad.Items.AddRange(new object[] {
															"0",
															"1",
															"2",
															"3",
															"4",
															"5",
															"6",
															"7",
															"8",
															"9",
															"*",
															"#",
															"-"});
			this.comboBoxKeypad.Location = new System.Drawing.Point(248, 42);
			this.comboBoxKeypad.Name = "comboBoxKeypad";
			this.comboBoxKeypad.Size = new System.Drawing.Size(48, 21);
			this.comboBoxKeypad.TabIndex = 229;
			this.comboBoxKeypad.SelectedIndexChanged += new System.EventHandler(this.comboBoxKeypad_SelectedIndexChanged);
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label21.Location = new System.Drawing.Point(200, 44);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(43, 16);
			this.label21.TabIndex = 228;
			this.label21.Text = "Keypad";
			// 
			// radioKeypad
			// 
			this.radioKeypad.BackColor = System.Drawing.Color.Transparent;
			this.radioKeypad.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioKeypad.Depress = ((System.Drawing.Image)(resources.GetObject("radioKeypad.Depress")));
			this.radioKeypad.Disabled = ((System.Drawing.Image)(resources.GetObject("radioKeypad.Disabled")));
			this.radioKeypad.Hover = ((System.Drawing.Image)(resources.GetObject("radioKeypad.Hover")));
			this.radioKeypad.Location = new System.Drawing.Point(176, 40);
			this.radioKeypad.Name = "radioKeypad";
			this.radioKeypad.Normal = ((System.Drawing.Image)(resources.GetObject("radioKeypad.Normal")));
			this.radioKeypad.Selected = ((System.Drawing.Image)(resources.GetObject("radioKeypad.Selected")));
			this.radioKeypad.Size = new System.Drawing.Size(24, 24);
			this.radioKeypad.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioKeypad.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.radioKeypad.TabIndex = 227;
			this.radioKeypad.Click += new System.EventHandler(this.radioKeypad_Click);
			// 
			// lbSet
			// 
			this.lbSet.AutoSize = true;
			this.lbSet.Location = new System.Drawing.Point(200, 20);
			this.lbSet.Name = "lbSet";
			this.lbSet.Size = new System.Drawing.Size(22, 16);
			this.lbSet.TabIndex = 122;
			this.lbSet.Text = "Set";
			// 
			// radioSetChannel
			// 
			this.radioSetChannel.BackColor = System.Drawing.Color.Transparent;
			this.radioSetChannel.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioSetChannel.Depress = ((System.Drawing.Image)(resources.GetObject("radioSetChannel.Depress")));
			this.radioSetChannel.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSetChannel.Disabled")));
			this.radioSetChannel.Hover = ((System.Drawing.Image)(resources.GetObject("radioSetChannel.Hover")));
			this.radioSetChannel.Location = new System.Drawing.Point(176, 16);
			this.radioSetChannel.Name = "radioSetChannel";
			this.radioSetChannel.Normal = ((System.Drawing.Image)(resources.GetObject("radioSetChannel.Normal")));
			this.radioSetChannel.Selected = ((System.Drawing.Image)(resources.GetObject("radioSetChannel.Selected")));
			this.radioSetChannel.Size = new System.Drawing.Size(24, 24);
			this.radioSetChannel.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioSetChannel.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.radioSetChannel.TabIndex = 118;
			this.radioSetChannel.Click += new System.EventHandler(this.radioSetChannel_Click);
			// 
			// radioPulseChannel
			// 
			this.radioPulseChannel.AutoCheck = false;
			this.radioPulseChannel.BackColor = System.Drawing.Color.Transparent;
			this.radioPulseChannel.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioPulseChannel.Depress = ((System.Drawing.Image)(resources.GetObject("radioPulseChannel.Depress")));
			this.radioPulseChannel.Disabled = ((System.Drawing.Image)(resources.GetObject("radioPulseChannel.Disabled")));
			this.radioPulseChannel.Hover = ((System.Drawing.Image)(resources.GetObject("radioPulseChannel.Hover")));
			this.radioPulseChannel.Location = new System.Drawing.Point(8, 72);
			this.radioPulseChannel.Name = "radioPulseChannel";
			this.radioPulseChannel.Normal = ((System.Drawing.Image)(resources.GetObject("radioPulseChannel.Normal")));
			this.radioPulseChannel.Selected = ((System.Drawing.Image)(resources.GetObject("radioPulseChannel.Selected")));
			this.radioPulseChannel.Size = new System.Drawing.Size(24, 24);
			this.radioPulseChannel.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioPulseChannel.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.radioPulseChannel.TabIndex = 117;
			this.radioPulseChannel.Click += new System.EventHandler(this.radioPulseChannel_Click);
			// 
			// radioStopChannel
			// 
			this.radioStopChannel.AutoCheck = false;
			this.radioStopChannel.BackColor = System.Drawing.Color.Transparent;
			this.radioStopChannel.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioStopChannel.Depress = ((System.Drawing.Image)(resources.GetObject("radioStopChannel.Depress")));
			this.radioStopChannel.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStopChannel.Disabled")));
			this.radioStopChannel.Hover = ((System.Drawing.Image)(resources.GetObject("radioStopChannel.Hover")));
			this.radioStopChannel.Location = new System.Drawing.Point(8, 44);
			this.radioStopChannel.Name = "radioStopChannel";
			this.radioStopChannel.Normal = ((System.Drawing.Image)(resources.GetObject("radioStopChannel.Normal")));
			this.radioStopChannel.Selected = ((System.Drawing.Image)(resources.GetObject("radioStopChannel.Selected")));
			this.radioStopChannel.Size = new System.Drawing.Size(24, 24);
			this.radioStopChannel.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioStopChannel.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.radioStopChannel.TabIndex = 116;
			this.radioStopChannel.Click += new System.EventHandler(this.radioStopChannel_Click);
			// 
			// radioStartChannel
			// 
			this.radioStartChannel.AutoCheck = false;
			this.radioStartChannel.BackColor = System.Drawing.Color.Transparent;
			this.radioStartChannel.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioStartChannel.Depress = ((System.Drawing.Image)(resources.GetObject("radioStartChannel.Depress")));
			this.radioStartChannel.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStartChannel.Disabled")));
			this.radioStartChannel.Hover = ((System.Drawing.Image)(resources.GetObject("radioStartChannel.Hover")));
			this.radioStartChannel.Location = new System.Drawing.Point(8, 16);
			this.radioStartChannel.Name = "radioStartChannel";
			this.radioStartChannel.Normal = ((System.Drawing.Image)(resources.GetObject("radioStartChannel.Normal")));
			this.radioStartChannel.Selected = ((System.Drawing.Image)(resources.GetObject("radioStartChannel.Selected")));
			this.radioStartChannel.Size = new System.Drawing.Size(24, 24);
			this.radioStartChannel.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioStartChannel.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.radioStartChannel.TabIndex = 115;
			this.radioStartChannel.Click += new System.EventHandler(this.radioStartChannel_Click);
			// 
			// channelDown
			// 
			this.channelDown.BackColor = System.Drawing.Color.Transparent;
			this.channelDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.channelDown.Depress = ((System.Drawing.Image)(resources.GetObject("channelDown.Depress")));
			this.channelDown.Disabled = ((System.Drawing.Image)(resources.GetObject("channelDown.Disabled")));
			this.channelDown.Hover = ((System.Drawing.Image)(resources.GetObject("channelDown.Hover")));
			this.channelDown.Image = ((System.Drawing.Image)(resources.GetObject("channelDown.Image")));
			this.channelDown.Location = new System.Drawing.Point(120, 72);
			this.channelDown.Name = "channelDown";
			this.channelDown.Normal = ((System.Drawing.Image)(resources.GetObject("channelDown.Normal")));
			this.channelDown.Selected = ((System.Drawing.Image)(resources.GetObject("channelDown.Selected")));
			this.channelDown.Size = new System.Drawing.Size(24, 24);
			this.channelDown.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.channelDown.Style = Quasario.Common.Driver.C4Style.ToggleButton;
			this.channelDown.TabIndex = 121;
			this.channelDown.Click += new System.EventHandler(this.channelDown_Click);
			// 
			// channelUp
			// 
			this.channelUp.BackColor = System.Drawing.Color.Transparent;
			this.channelUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.channelUp.Depress = ((System.Drawing.Image)(resources.GetObject("channelUp.Depress")));
			this.channelUp.Disabled = ((System.Drawing.Image)(resources.GetObject("channelUp.Disabled")));
			this.channelUp.Hover = ((System.Drawing.Image)(resources.GetObject("channelUp.Hover")));
			this.channelUp.Image = ((System.Drawing.Image)(resources.GetObject("channelUp.Image")));
			this.channelUp.Location = new System.Drawing.Point(120, 16);
			this.channelUp.Name = "channelUp";
			this.channelUp.Normal = ((System.Drawing.Image)(resources.GetObject("channelUp.Normal")));
			this.channelUp.Selected = ((System.Drawing.Image)(resources.GetObject("channelUp.Selected")));
			this.channelUp.Size = new System.Drawing.Size(24, 24);
			this.channelUp.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.channelUp.Style = Quasario.Common.Driver.C4Style.ToggleButton;
			this.channelUp.TabIndex = 120;
			this.channelUp.Click += new System.EventHandler(this.channelUp_Click);
			// 
			// numericSetChannel
			// 
			this.numericSetChannel.Location = new System.Drawing.Point(232, 18);
			this.numericSetChannel.Maximum = new System.Decimal(new int[] {
																			  1000,
																			  0,
																			  0,
																			  0});
			this.numericSetChannel.Name = "numericSetChannel";
			this.numericSetChannel.Size = new System.Drawing.Size(64, 20);
			this.numericSetChannel.TabIndex = 4;
			this.numericSetChannel.Value = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			0});
			this.numericSetChannel.ValueChanged += new System.EventHandler(this.numericSetChannel_ValueChanged);
			// 
			// pictureBox6
			// 
			this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
			this.pictureBox6.Location = new System.Drawing.Point(80, 24);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(64, 64);
			this.pictureBox6.TabIndex = 7;
			this.pictureBox6.TabStop = false;
			// 
			// Start
			// 
			this.Start.Location = new System.Drawing.Point(32, 24);
			this.Start.Name = "Start";
			this.Start.Size = new System.Drawing.Size(32, 16);
			this.Start.TabIndex = 119;
			this.Start.Text = "Start";
			// 
			// lbchspot
			// 
			this.lbchspot.Location = new System.Drawing.Point(32, 50);
			this.lbchspot.Name = "lbchspot";
			this.lbchspot.Size = new System.Drawing.Size(32, 16);
			this.lbchspot.TabIndex = 120;
			this.lbchspot.Text = "Stop";
			// 
			// lbchpulse
			// 
			this.lbchpulse.Location = new System.Drawing.Point(32, 80);
			this.lbchpulse.Name = "lbchpulse";
			this.lbchpulse.Size = new System.Drawing.Size(40, 16);
			this.lbchpulse.TabIndex = 121;
			this.lbchpulse.Text = "Pulse";
			// 
			// groupBox4
			// 
			this.groupBox4.Location = new System.Drawing.Point(72, 0);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(80, 104);
			this.groupBox4.TabIndex = 219;
			this.groupBox4.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Location = new System.Drawing.Point(112, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(29, 80);
			this.panel1.TabIndex = 220;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label20);
			this.groupBox3.Controls.Add(this.label19);
			this.groupBox3.Controls.Add(this.radioSetInput);
			this.groupBox3.Controls.Add(this.radioPulseInput);
			this.groupBox3.Controls.Add(this.comboSetInput);
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox3.Location = new System.Drawing.Point(8, 318);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(336, 56);
			this.groupBox3.TabIndex = 134;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Input";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(136, 26);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(24, 16);
			this.label20.TabIndex = 123;
			this.label20.Text = "Set";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(48, 26);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(48, 16);
			this.label19.TabIndex = 122;
			this.label19.Text = "Pulse";
			// 
			// radioSetInput
			// 
			this.radioSetInput.BackColor = System.Drawing.Color.Transparent;
			this.radioSetInput.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioSetInput.Depress = ((System.Drawing.Image)(resources.GetObject("radioSetInput.Depress")));
			this.radioSetInput.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSetInput.Disabled")));
			this.radioSetInput.Hover = ((System.Drawing.Image)(resources.GetObject("radioSetInput.Hover")));
			this.radioSetInput.Location = new System.Drawing.Point(104, 22);
			this.radioSetInput.Name = "radioSetInput";
			this.radioSetInput.Normal = ((System.Drawing.Image)(resources.GetObject("radioSetInput.Normal")));
			this.radioSetInput.Selected = ((System.Drawing.Image)(resources.GetObject("radioSetInput.Selected")));
			this.radioSetInput.Size = new System.Drawing.Size(24, 24);
			this.radioSetInput.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioSetInput.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.radioSetInput.TabIndex = 120;
			this.radioSetInput.Click += new System.EventHandler(this.radioSetInput_Click);
			// 
			// radioPulseInput
			// 
			this.radioPulseInput.BackColor = System.Drawing.Color.Transparent;
			this.radioPulseInput.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioPulseInput.Depress = ((System.Drawing.Image)(resources.GetObject("radioPulseInput.Depress")));
			this.radioPulseInput.Disabled = ((System.Drawing.Image)(resources.GetObject("radioPulseInput.Disabled")));
			this.radioPulseInput.Hover = ((System.Drawing.Image)(resources.GetObject("radioPulseInput.Hover")));
			this.radioPulseInput.Location = new System.Drawing.Point(16, 22);
			this.radioPulseInput.Name = "radioPulseInput";
			this.radioPulseInput.Normal = ((System.Drawing.Image)(resources.GetObject("radioPulseInput.Normal")));
			this.radioPulseInput.Selected = ((System.Drawing.Image)(resources.GetObject("radioPulseInput.Selected")));
			this.radioPulseInput.Size = new System.Drawing.Size(24, 24);
			this.radioPulseInput.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioPulseInput.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.radioPulseInput.TabIndex = 119;
			this.radioPulseInput.Click += new System.EventHandler(this.radioPulseInput_Click);
			// 
			// comboSetInput
			// 
			this.comboSetInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSetInput.Enabled = false;
			this.comboSetInput.ImeMode = System.Windows.Forms.ImeMode.On;
			this.comboSetInput.Items.AddRange(new object[] {
															   "Video Input 1",
															   "Video Input 2",
															   "Audio Input 1"});
			this.comboSetInput.Location = new System.Drawing.Point(176, 24);
			this.comboSetInput.Name = "comboSetInput";
			this.comboSetInput.Size = new System.Drawing.Size(144, 21);
			this.comboSetInput.TabIndex = 8;
			this.comboSetInput.SelectedIndexChanged += new System.EventHandler(this.comboSetInput_SelectedIndexChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.buttonCancel);
			this.groupBox2.Controls.Add(this.buttonEnter);
			this.groupBox2.Controls.Add(this.buttonTvVideo);
			this.groupBox2.Controls.Add(this.buttonMenu);
			this.groupBox2.Controls.Add(this.down);
			this.groupBox2.Controls.Add(this.up);
			this.groupBox2.Controls.Add(this.right);
			this.groupBox2.Controls.Add(this.left);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.label15);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(8, 218);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(336, 100);
			this.groupBox2.TabIndex = 124;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Navigation";
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
			this.buttonCancel.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonCancel.Depress = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Depress")));
			this.buttonCancel.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Disabled")));
			this.buttonCancel.Hover = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Hover")));
			this.buttonCancel.Location = new System.Drawing.Point(264, 37);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Normal = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Normal")));
			this.buttonCancel.Selected = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Selected")));
			this.buttonCancel.Size = new System.Drawing.Size(56, 27);
			this.buttonCancel.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.buttonCancel.Style = Quasario.Common.Driver.C4Style.ToggleButton;
			this.buttonCancel.TabIndex = 188;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonEnter
			// 
			this.buttonEnter.BackColor = System.Drawing.Color.Transparent;
			this.buttonEnter.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonEnter.Depress = ((System.Drawing.Image)(resources.GetObject("buttonEnter.Depress")));
			this.buttonEnter.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonEnter.Disabled")));
			this.buttonEnter.Hover = ((System.Drawing.Image)(resources.GetObject("buttonEnter.Hover")));
			this.buttonEnter.Location = new System.Drawing.Point(136, 40);
			this.buttonEnter.Name = "buttonEnter";
			this.buttonEnter.Normal = ((System.Drawing.Image)(resources.GetObject("buttonEnter.Normal")));
			this.buttonEnter.Selected = ((System.Drawing.Image)(resources.GetObject("buttonEnter.Selected")));
			this.buttonEnter.Size = new System.Drawing.Size(48, 29);
			this.buttonEnter.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.buttonEnter.Style = Quasario.Common.Driver.C4Style.ToggleButton;
			this.buttonEnter.TabIndex = 187;
			this.buttonEnter.Click += new System.EventHandler(this.buttonEnter_Click);
			// 
			// buttonTvVideo
			// 
			this.buttonTvVideo.BackColor = System.Drawing.Color.Transparent;
			this.buttonTvVideo.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonTvVideo.Depress = ((System.Drawing.Image)(resources.GetObject("buttonTvVideo.Depress")));
			this.buttonTvVideo.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonTvVideo.Disabled")));
			this.buttonTvVideo.Hover = ((System.Drawing.Image)(resources.GetObject("buttonTvVideo.Hover")));
			this.buttonTvVideo.Location = new System.Drawing.Point(8, 64);
			this.buttonTvVideo.Name = "buttonTvVideo";
			this.buttonTvVideo.Normal = ((System.Drawing.Image)(resources.GetObject("buttonTvVideo.Normal")));
			this.buttonTvVideo.Selected = ((System.Drawing.Image)(resources.GetObject("buttonTvVideo.Selected")));
			this.buttonTvVideo.Size = new System.Drawing.Size(64, 27);
			this.buttonTvVideo.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.buttonTvVideo.Style = Quasario.Common.Driver.C4Style.ToggleButton;
			this.buttonTvVideo.TabIndex = 150;
			this.buttonTvVideo.Click += new System.EventHandler(this.buttonTvVideo_Click);
			// 
			// buttonMenu
			// 
			this.buttonMenu.BackColor = System.Drawing.Color.Transparent;
			this.buttonMenu.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonMenu.Depress = ((System.Drawing.Image)(resources.GetObject("buttonMenu.Depress")));
			this.buttonMenu.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonMenu.Disabled")));
			this.buttonMenu.Hover = ((System.Drawing.Image)(resources.GetObject("buttonMenu.Hover")));
			this.buttonMenu.Location = new System.Drawing.Point(8, 16);
			this.buttonMenu.Name = "buttonMenu";
			this.buttonMenu.Normal = ((System.Drawing.Image)(resources.GetObject("buttonMenu.Normal")));
			this.buttonMenu.Selected = ((System.Drawing.Image)(resources.GetObject("buttonMenu.Selected")));
			this.buttonMenu.Size = new System.Drawing.Size(56, 27);
			this.buttonMenu.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.buttonMenu.Style = Quasario.Common.Driver.C4Style.ToggleButton;
			this.buttonMenu.TabIndex = 149;
			this.buttonMenu.Click += new System.EventHandler(this.buttonMenu_Click);
			// 
			// tape
			// 
			this.tape.Controls.Add(this.buttonRecord);
			this.tape.Controls.Add(this.label1);
			this.tape.Controls.Add(this.pictureBox9);
			this.tape.Controls.Add(this.pictureBox8);
			this.tape.Controls.Add(this.pictureBox7);
			this.tape.Controls.Add(this.pictureBox4);
			this.tape.Controls.Add(this.label11);
			this.tape.Controls.Add(this.label4);
			this.tape.Controls.Add(this.label9);
			this.tape.Controls.Add(this.skipForward);
			this.tape.Controls.Add(this.label8);
			this.tape.Controls.Add(this.scanForward);
			this.tape.Controls.Add(this.label7);
			this.tape.Controls.Add(this.stop);
			this.tape.Controls.Add(this.label6);
			this.tape.Controls.Add(this.pause);
			this.tape.Controls.Add(this.label5);
			this.tape.Controls.Add(this.play);
			this.tape.Controls.Add(this.label10);
			this.tape.Controls.Add(this.scanReverse);
			this.tape.Controls.Add(this.label16);
			this.tape.Controls.Add(this.skipReverse);
			this.tape.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tape.Location = new System.Drawing.Point(8, 32);
			this.tape.Name = "tape";
			this.tape.Size = new System.Drawing.Size(336, 84);
			this.tape.TabIndex = 139;
			this.tape.TabStop = false;
			this.tape.Text = "Tape";
			// 
			// buttonRecord
			// 
			this.buttonRecord.BackColor = System.Drawing.Color.Transparent;
			this.buttonRecord.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRecord.Depress = ((System.Drawing.Image)(resources.GetObject("buttonRecord.Depress")));
			this.buttonRecord.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonRecord.Disabled")));
			this.buttonRecord.Hover = ((System.Drawing.Image)(resources.GetObject("buttonRecord.Hover")));
			this.buttonRecord.Location = new System.Drawing.Point(296, 16);
			this.buttonRecord.Name = "buttonRecord";
			this.buttonRecord.Normal = ((System.Drawing.Image)(resources.GetObject("buttonRecord.Normal")));
			this.buttonRecord.Selected = ((System.Drawing.Image)(resources.GetObject("buttonRecord.Selected")));
			this.buttonRecord.Size = new System.Drawing.Size(24, 24);
			this.buttonRecord.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.buttonRecord.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.buttonRecord.TabIndex = 161;
			this.buttonRecord.Click += new System.EventHandler(this.buttonRecord_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(280, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(42, 16);
			this.label1.TabIndex = 160;
			this.label1.Text = "Record";
			// 
			// pictureBox9
			// 
			this.pictureBox9.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox9.Image")));
			this.pictureBox9.Location = new System.Drawing.Point(87, 58);
			this.pictureBox9.Name = "pictureBox9";
			this.pictureBox9.Size = new System.Drawing.Size(16, 20);
			this.pictureBox9.TabIndex = 158;
			this.pictureBox9.TabStop = false;
			// 
			// pictureBox8
			// 
			this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
			this.pictureBox8.Location = new System.Drawing.Point(272, 58);
			this.pictureBox8.Name = "pictureBox8";
			this.pictureBox8.Size = new System.Drawing.Size(16, 20);
			this.pictureBox8.TabIndex = 157;
			this.pictureBox8.TabStop = false;
			// 
			// pictureBox7
			// 
			this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
			this.pictureBox7.Location = new System.Drawing.Point(208, 56);
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.Size = new System.Drawing.Size(16, 24);
			this.pictureBox7.TabIndex = 156;
			this.pictureBox7.TabStop = false;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
			this.pictureBox4.Location = new System.Drawing.Point(23, 56);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(16, 24);
			this.pictureBox4.TabIndex = 155;
			this.pictureBox4.TabStop = false;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(224, 64);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(48, 14);
			this.label11.TabIndex = 154;
			this.label11.Text = "Forward";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(38, 66);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 16);
			this.label4.TabIndex = 153;
			this.label4.Text = "Reverse";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(248, 40);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(27, 16);
			this.label9.TabIndex = 152;
			this.label9.Text = "Skip";
			// 
			// skipForward
			// 
			this.skipForward.BackColor = System.Drawing.Color.Transparent;
			this.skipForward.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.skipForward.Depress = ((System.Drawing.Image)(resources.GetObject("skipForward.Depress")));
			this.skipForward.Disabled = ((System.Drawing.Image)(resources.GetObject("skipForward.Disabled")));
			this.skipForward.Hover = ((System.Drawing.Image)(resources.GetObject("skipForward.Hover")));
			this.skipForward.Location = new System.Drawing.Point(248, 16);
			this.skipForward.Name = "skipForward";
			this.skipForward.Normal = ((System.Drawing.Image)(resources.GetObject("skipForward.Normal")));
			this.skipForward.Selected = ((System.Drawing.Image)(resources.GetObject("skipForward.Selected")));
			this.skipForward.Size = new System.Drawing.Size(24, 24);
			this.skipForward.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.skipForward.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.skipForward.TabIndex = 151;
			this.skipForward.Click += new System.EventHandler(this.skipForward_Click);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(208, 40);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(31, 16);
			this.label8.TabIndex = 150;
			this.label8.Text = "Scan";
			// 
			// scanForward
			// 
			this.scanForward.BackColor = System.Drawing.Color.Transparent;
			this.scanForward.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.scanForward.Depress = ((System.Drawing.Image)(resources.GetObject("scanForward.Depress")));
			this.scanForward.Disabled = ((System.Drawing.Image)(resources.GetObject("scanForward.Disabled")));
			this.scanForward.Hover = ((System.Drawing.Image)(resources.GetObject("scanForward.Hover")));
			this.scanForward.Location = new System.Drawing.Point(208, 16);
			this.scanForward.Name = "scanForward";
			this.scanForward.Normal = ((System.Drawing.Image)(resources.GetObject("scanForward.Normal")));
			this.scanForward.Selected = ((System.Drawing.Image)(resources.GetObject("scanForward.Selected")));
			this.scanForward.Size = new System.Drawing.Size(24, 24);
			this.scanForward.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.scanForward.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.scanForward.TabIndex = 149;
			this.scanForward.Click += new System.EventHandler(this.scanForward_Click);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(176, 40);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(28, 16);
			this.label7.TabIndex = 148;
			this.label7.Text = "Stop";
			// 
			// stop
			// 
			this.stop.BackColor = System.Drawing.Color.Transparent;
			this.stop.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.stop.Depress = ((System.Drawing.Image)(resources.GetObject("stop.Depress")));
			this.stop.Disabled = ((System.Drawing.Image)(resources.GetObject("stop.Disabled")));
			this.stop.Hover = ((System.Drawing.Image)(resources.GetObject("stop.Hover")));
			this.stop.Location = new System.Drawing.Point(176, 16);
			this.stop.Name = "stop";
			this.stop.Normal = ((System.Drawing.Image)(resources.GetObject("stop.Normal")));
			this.stop.Selected = ((System.Drawing.Image)(resources.GetObject("stop.Selected")));
			this.stop.Size = new System.Drawing.Size(24, 24);
			this.stop.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.stop.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.stop.TabIndex = 147;
			this.stop.Click += new System.EventHandler(this.stop_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(136, 40);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(37, 16);
			this.label6.TabIndex = 146;
			this.label6.Text = "Pause";
			// 
			// pause
			// 
			this.pause.BackColor = System.Drawing.Color.Transparent;
			this.pause.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pause.Depress = ((System.Drawing.Image)(resources.GetObject("pause.Depress")));
			this.pause.Disabled = ((System.Drawing.Image)(resources.GetObject("pause.Disabled")));
			this.pause.Hover = ((System.Drawing.Image)(resources.GetObject("pause.Hover")));
			this.pause.Location = new System.Drawing.Point(144, 16);
			this.pause.Name = "pause";
			this.pause.Normal = ((System.Drawing.Image)(resources.GetObject("pause.Normal")));
			this.pause.Selected = ((System.Drawing.Image)(resources.GetObject("pause.Selected")));
			this.pause.Size = new System.Drawing.Size(24, 24);
			this.pause.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.pause.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.pause.TabIndex = 145;
			this.pause.Click += new System.EventHandler(this.pause_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(104, 40);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(27, 16);
			this.label5.TabIndex = 144;
			this.label5.Text = "Play";
			// 
			// play
			// 
			this.play.BackColor = System.Drawing.Color.Transparent;
			this.play.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.play.Depress = ((System.Drawing.Image)(resources.GetObject("play.Depress")));
			this.play.Disabled = ((System.Drawing.Image)(resources.GetObject("play.Disabled")));
			this.play.Hover = ((System.Drawing.Image)(resources.GetObject("play.Hover")));
			this.play.Location = new System.Drawing.Point(104, 16);
			this.play.Name = "play";
			this.play.Normal = ((System.Drawing.Image)(resources.GetObject("play.Normal")));
			this.play.Selected = ((System.Drawing.Image)(resources.GetObject("play.Selected")));
			this.play.Size = new System.Drawing.Size(24, 24);
			this.play.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.play.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.play.TabIndex = 143;
			this.play.Click += new System.EventHandler(this.play_Click);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(64, 40);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(31, 16);
			this.label10.TabIndex = 142;
			this.label10.Text = "Scan";
			// 
			// scanReverse
			// 
			this.scanReverse.BackColor = System.Drawing.Color.Transparent;
			this.scanReverse.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.scanReverse.Depress = ((System.Drawing.Image)(resources.GetObject("scanReverse.Depress")));
			this.scanReverse.Disabled = ((System.Drawing.Image)(resources.GetObject("scanReverse.Disabled")));
			this.scanReverse.Hover = ((System.Drawing.Image)(resources.GetObject("scanReverse.Hover")));
			this.scanReverse.Location = new System.Drawing.Point(64, 16);
			this.scanReverse.Name = "scanReverse";
			this.scanReverse.Normal = ((System.Drawing.Image)(resources.GetObject("scanReverse.Normal")));
			this.scanReverse.Selected = ((System.Drawing.Image)(resources.GetObject("scanReverse.Selected")));
			this.scanReverse.Size = new System.Drawing.Size(24, 24);
			this.scanReverse.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.scanReverse.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.scanReverse.TabIndex = 141;
			this.scanReverse.Click += new System.EventHandler(this.scanReverse_Click);
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(23, 40);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(27, 16);
			this.label16.TabIndex = 140;
			this.label16.Text = "Skip";
			// 
			// skipReverse
			// 
			this.skipReverse.BackColor = System.Drawing.Color.Transparent;
			this.skipReverse.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.skipReverse.Depress = ((System.Drawing.Image)(resources.GetObject("skipReverse.Depress")));
			this.skipReverse.Disabled = ((System.Drawing.Image)(resources.GetObject("skipReverse.Disabled")));
			this.skipReverse.Hover = ((System.Drawing.Image)(resources.GetObject("skipReverse.Hover")));
			this.skipReverse.Location = new System.Drawing.Point(24, 16);
			this.skipReverse.Name = "skipReverse";
			this.skipReverse.Normal = ((System.Drawing.Image)(resources.GetObject("skipReverse.Normal")));
			this.skipReverse.Selected = ((System.Drawing.Image)(resources.GetObject("skipReverse.Selected")));
			this.skipReverse.Size = new System.Drawing.Size(24, 24);
			this.skipReverse.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.skipReverse.Style = Quasario.Common.Driver.C4Style.PushButton;
			this.skipReverse.TabIndex = 139;
			this.skipReverse.Click += new System.EventHandler(this.skipReverse_Click);
			// 
			// pictureBox5
			// 
			this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
			this.pictureBox5.Location = new System.Drawing.Point(104, 0);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(32, 32);
			this.pictureBox5.TabIndex = 140;
			this.pictureBox5.TabStop = false;
			// 
			// pictureBox10
			// 
			this.pictureBox10.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox10.Image")));
			this.pictureBox10.Location = new System.Drawing.Point(208, 0);
			this.pictureBox10.Name = "pictureBox10";
			this.pictureBox10.Size = new System.Drawing.Size(32, 32);
			this.pictureBox10.TabIndex = 123;
			this.pictureBox10.TabStop = false;
			// 
			// CommandsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.pictureBox5);
			this.Controls.Add(this.tape);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.buttonOff);
			this.Controls.Add(this.buttonOn);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.eject);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.pictureOff);
			this.Controls.Add(this.pictureOn);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.pictureBox10);
			this.Name = "CommandsControl";
			this.Size = new System.Drawing.Size(352, 384);
			this.Load += new System.EventHandler(this.CommandsControl_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericSetChannel)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.tape.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region UtilityFunctions
		/// <summary>
		/// Uses the command's own RawDescription as the event text.
		/// </summary>
		private void Send(Quasario.Common.Driver.DriverCommand command)
		{
			if (CodeItemChanged != null)
				CodeItemChanged (CodeItemType.Command, command.RawDescription, command.Data);
		}

		/// <summary>
		/// Same as above but with caller-supplied text, used after a placeholder in the description
		/// has been filled in.
		/// </summary>
		private void Send(Quasario.Common.Driver.DriverCommand command, string text)
		{
			if (CodeItemChanged != null)
				CodeItemChanged (CodeItemType.Command, text, command.Data);
		}

		private void Reset()
		{
			// Channel up/down stay disabled until a start, stop or pulse mode is chosen; with no
			// mode checked their handlers send nothing.
			channelUp.Enabled = false;
			channelDown.Enabled = false;
		}

		private void ResetPower()
		{
			buttonOn.Checked = false;
			buttonOff.Checked = false;
			eject.Checked = false;
		}

		private void ResetChannel()
		{
			radioStartChannel.Checked = false;
			radioStopChannel.Checked = false;
			radioPulseChannel.Checked = false;
			radioSetChannel.Checked = false;
		}

		private void ResetNav()
		{
			buttonMenu.Checked = false;
			buttonTvVideo.Checked = false;
			buttonCancel.Checked = false;
			buttonEnter.Checked = false;
			up.Checked=false;
			down.Checked = false;
			left.Checked = false;
			right.Checked = false;
		}

		private void ResetTape()
		{
			skipReverse.Checked = false;
			scanReverse.Checked = false;
			play.Checked = false;
			pause.Checked = false;
			stop.Checked = false;
			scanForward.Checked = false;
			skipForward.Checked = false;
			buttonRecord.Checked = false;
		}

		private void ResetInput()
		{
			radioPulseInput.Checked = false;
			radioSetInput.Checked = false;
		}

		/// <summary>
		/// Brings the panel back to idle before a new command: every toggle unchecked, channel
		/// up/down disabled, and both drop-downs disabled, so the user cannot change them until
		/// their radio button is clicked again.
		/// </summary>
		private void RefershAll()
		{
			Reset();
			ResetChannel();
			ResetNav();
			ResetInput();
			ResetTape();
			ResetPower();
			comboSetInput.Enabled = false;
			comboBoxKeypad.Enabled = false;
			radioKeypad.Checked = false;

		}
		#endregion

		/// <summary>
		/// Power on, power off and eject send entries 0, 1 and 9.
		/// </summary>
		private void buttonOn_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			Send(m_driver.Commands[0]);
		}

		private void buttonOff_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			Send(m_driver.Commands[1]);
		}

		private void eject_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			Send(m_driver.Commands[9]);
		}

		#region Tape Functions
		/// <summary>
		/// Tape handlers send fixed entries: skip reverse 6, scan reverse 8, play 2, pause 4, stop
		/// 3, scan forward 7, skip forward 5 and record 18.
		/// </summary>
		private void skipReverse_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			Send(m_driver.Commands[6]);
		}

		private void scanReverse_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			Send(m_driver.Commands[8]);
		}

		private void play_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			Send(m_driver.Commands[2]);
		}

		private void pause_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			Send(m_driver.Commands[4]);
		}

		private void stop_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			Send(m_driver.Commands[3]);
		}

		private void scanForward_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			Send(m_driver.Commands[7]);

		}

		private void skipForward_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			Send(m_driver.Commands[5]);
		}

		private void buttonRecord_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			Send(m_driver.Commands[18]);
		}
		#endregion

		#region ChannelFunctions
		/// <summary>
		/// Start, stop and pulse act as a mode selector. After clearing, the clicked button is
		/// checked again so channelUp/channelDown know which family of commands to send, both are
		/// enabled, and the mode's own entry (40, 41, 42) is sent at once.
		/// </summary>
		private void radioStartChannel_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			radioStartChannel.Checked = true;
			channelUp.Enabled = true;
			channelDown.Enabled = true;
			Send(m_driver.Commands[40]);
		}

		private void radioStopChannel_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			radioStopChannel.Checked = true;
			channelUp.Enabled = true;
			channelDown.Enabled = true;
			Send(m_driver.Commands[41]);
		}

		private void radioPulseChannel_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			radioPulseChannel.Checked = true;
			channelUp.Enabled = true;
			channelDown.Enabled = true;
			Send(m_driver.Commands[42]);
		}

		private void radioSetChannel_Click(object sender, System.EventArgs e)
		{
			RefershAll();		
			// RefershAll has just unchecked radioSetChannel; the value handler checks it again and
			// sends the number now in the box, so Set resends the current channel even if the
			// value has not changed.
			this.numericSetChannel_ValueChanged(sender, e);
		}

		/// <summary>
		/// Start sends 13, stop 14 and pulse 16. With no mode checked nothing is sent.
		/// </summary>
		private void channelDown_Click(object sender, System.EventArgs e)
		{
			if (radioStartChannel.Checked)
				Send(m_driver.Commands[13]);
			else if (radioStopChannel.Checked)
				Send(m_driver.Commands[14]);
			else if (radioPulseChannel.Checked)
				Send(m_driver.Commands[16]);
		}

		/// <summary>
		/// Start sends 11, stop 12 and pulse 15, tested in that order.
		/// </summary>
		private void channelUp_Click(object sender, System.EventArgs e)
		{
			if (radioStartChannel.Checked)
				Send(m_driver.Commands[11]);
			else if (radioStopChannel.Checked)
				Send(m_driver.Commands[12]);
			else if (radioPulseChannel.Checked)
				Send(m_driver.Commands[15]);
		}

		/// <summary>
		/// Runs on every change of the 0 to 1000 box, including changes made before Set was
		/// clicked, and checks Set so the panel shows which mode produced the command.
		/// </summary>
		private void numericSetChannel_ValueChanged(object sender, System.EventArgs e)
		{
			if (!radioSetChannel.Checked)
				radioSetChannel.Checked = true;

			DriverCommand c = m_driver.Commands[10];
			string text = numericSetChannel.Value.ToString();
			// Every occurrence of INTEGER is replaced. For example, value 12 turns "Channel
			// INTEGER" into "Channel 12", while RawDescription keeps the placeholder for the next
			// change.
			string newText = c.RawDescription.Replace ("INTEGER", text);
			// The value is passed as a string parameter named channel with type INTEGER, and this
			// call runs on every change.
			c.AddStaticParameter("channel", "INTEGER", text);

			Send(c, newText);
		}
		#endregion

		#region InputFunctions
		/// <summary>
		/// Same pattern as set-channel, with entry 25 and parameter "input", but the value is the
		/// selected item's text. With a non-discrete driver the only item is "Toggle", so INTEGER
		/// becomes "Toggle".
		/// </summary>
		private void comboSetInput_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DriverCommand c = m_driver.Commands[25];
			string text = comboSetInput.SelectedItem as string;
			string newText = c.RawDescription.Replace ("INTEGER", text);
			c.AddStaticParameter("input", "INTEGER", text);

			Send(c, newText);
		}
		#endregion

		#region Navagation
		/// <summary>
		/// Navigation handlers send recall 26, menu 19, enter 24, up 20, down 21, left 22, right 23
		/// and TV/video 28.
		/// </summary>
		private void buttonRecall_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			Send(m_driver.Commands[26]);
		}

		private void buttonMenu_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			Send(m_driver.Commands[19]);
		}

		private void buttonEnter_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			Send(m_driver.Commands[24]);
		}

		private void up_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			Send(m_driver.Commands[20]);
		}

		private void left_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			Send(m_driver.Commands[22]);
		}

		private void right_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			Send(m_driver.Commands[23]);
		}

		private void down_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			Send(m_driver.Commands[21]);
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel (17) is the only handler that sends before RefershAll, so the event fires
			// while the previous checked state is still shown.
			Send(m_driver.Commands[17]);
			RefershAll();
		}

		private void buttonTvVideo_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			Send(m_driver.Commands[28]);
		}
		#endregion

		private void radioPulseInput_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			// Input pulse sends 27 without enabling the drop-down, unlike Set input.
			Send(m_driver.Commands[27]);
		}

		private void radioSetInput_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			comboSetInput.Enabled = true;
			// While nothing is selected, selecting the first item raises SelectedIndexChanged,
			// which sends it. Otherwise the selected item is resent.
			if (comboSetInput.SelectedIndex < 0)
				comboSetInput.SelectedIndex = 0;
			else
				this.comboSetInput_SelectedIndexChanged(sender, e);
		}			

		private void LoadInputs()
		{
			// Clear also removes the items added in InitializeComponent, so the list only ever
			// holds driver inputs or the single "Toggle" entry.
			comboSetInput.Items.Clear();
			m_inputs.Clear();

			if (m_driver.DiscreteInputSelect)
			{
				// Video inputs come first and audio inputs are appended to the same list, so when
				// a name appears in both, the video connection is the one kept.
				ArrayList inputs = m_driver.GetInputs (ConnectionType.Video);
				inputs.AddRange (m_driver.GetInputs (ConnectionType.Audio));

				if (inputs.Count > 0)
				{
					this.radioSetInput.Enabled = true;

					foreach (DriverConnection conn in inputs)
					{
						if (!m_inputs.ContainsKey (conn.Name))
						{
							m_inputs [conn.Name] = conn;
							comboSetInput.Items.Add (conn.Name);		
						}
					}

					// Finally sort the combo box
					comboSetInput.Sorted = true;
				}
				else
				{
					// With no inputs at all, Set input is disabled because its list would be
					// empty.
					this.radioSetInput.Enabled = false;
				}

			}
			else 
			{
				// In this branch m_inputs stays empty, so Load never matches a reported input, and
				// the list has no selection until Set is clicked, which picks "Toggle".
				comboSetInput.Items.Add ("Toggle");
			}
		}
	
		private void CommandsControl_Load(object sender, System.EventArgs e)
		{
			LoadInputs ();

			// The keypad list stays disabled until radioKeypad is clicked; the capability flags
			// below disable controls the driver does not support.
			comboBoxKeypad.Enabled = false;

			if (!m_driver.ChannelUpDown)
			{
				channelUp.Enabled = false;
				channelDown.Enabled = false;
			}
			if (!m_driver.DiscreteChannelSelect)
			{
				radioSetChannel.Enabled = false;
				numericSetChannel.Enabled = false;
			}

			// Check to see if we need to update the Input selection
			DriverCommand sysCmd = new DriverCommand (0, "GET_PROPERTIES", "");
			// Asks the driver for its properties; an empty reply skips the input sync.
			string piResult =  m_driver.DataToDriverEx(sysCmd.Data);

			if (!piResult.Equals (""))
			{
				XmlDocument xmlDoc = new XmlDocument();
				// With no resolver set, the reply is parsed without fetching any external DTD or
				// entity.
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml (piResult);

				XmlNode node = xmlDoc.SelectSingleNode ("//inputstate");
				// "-1" means there is no input state to restore. Any other text goes through
				// Convert.ToInt16, which throws on non-numeric text or on values outside
				// -32768..32767.
				if (!node.InnerText.Equals ("-1"))
				{
					int inputState = Convert.ToInt16 (node.InnerText);

					foreach (DictionaryEntry d in m_inputs)
					{
						DriverConnection c =  d.Value as DriverConnection;
						if (c.ID == inputState)
						{
							// Since the list has no selection after LoadInputs, setting
							// SelectedItem raises SelectedIndexChanged, which sends the set-input
							// command (25) for the restored input even though the combo is
							// disabled.
							this.comboSetInput.SelectedItem = d.Key.ToString();
							// Entries are visited in key order, so if two names share an ID, the
							// alphabetically first one is selected.
							break;
						}
					}
				}
			}
		}

		#region Keypad

		/// <summary>
		/// Digits 0 to 9 send entries 29 to 38 in order; for example, "4" gives 29 + 4 = 33. "*",
		/// "#" and "-" send 41, 42 and 40.
		/// </summary>
		private void comboBoxKeypad_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Marks the keypad as the active mode even when the selection changes without
			// radioKeypad having been clicked.
			if (!radioKeypad.Checked)
				radioKeypad.Checked = true;

			string	transText = comboBoxKeypad.SelectedItem.ToString();

			switch(transText)
			{
				case "0":
					Send(m_driver.Commands[29]);		
					break;

				case "1":
					Send(m_driver.Commands[30]);
					break;

				case "2":
					Send(m_driver.Commands[31]);
					break;

				case "3":
					Send(m_driver.Commands[32]);
					break;

				case "4":
					Send(m_driver.Commands[33]);
					break;

				case "5":
					Send(m_driver.Commands[34]);
					break;

				case "6":
					Send(m_driver.Commands[35]);
					break;

				case "7":
					Send(m_driver.Commands[36]);
					break;

				case "8":
					Send(m_driver.Commands[37]);
					break;

				case "9":
					Send(m_driver.Commands[38]);
					break;
				
				case "*":
					Send(m_driver.Commands[41]);
					break;
				
				case "#":
					Send(m_driver.Commands[42]);
					break;
				
				case "-":
					Send(m_driver.Commands[40]);
					break;
			
				default:
					// Any other text returns without sending.
					return;
			}
		}

		/// <summary>
		/// This follows the same pattern as radioSetInput_Click. While nothing is selected, the
		/// click selects "0", which sends it; otherwise it resends the current key.
		/// </summary>
		private void radioKeypad_Click(object sender, System.EventArgs e)
		{
			RefershAll();
			// Checked again because RefershAll, which also disables the keypad list, has just
			// unchecked it.
			radioKeypad.Checked = true;
			comboBoxKeypad.Enabled = true;
			if (comboBoxKeypad.SelectedIndex < 0)
				comboBoxKeypad.SelectedIndex = 0;
			else
				this.comboBoxKeypad_SelectedIndexChanged(sender, e);
		}

		#endregion


	}
}
