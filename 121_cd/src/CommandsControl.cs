/*
 * A WinForms panel of CD player controls: power, eject, transport, go-to-track and a keypad. Each
 * handler looks up a DriverCommand in m_driver.Commands by the name of a Command value and passes
 * it to Send. Send raises CodeItemChanged with CodeItemType.Command, a display text and the
 * command's Data. Nothing is sent to a device here; the subscriber decides what to do with each
 * item. The Load handler enables the track controls from the driver's DiscreteTrackAccess flag.
 */
using System;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System.Drawing;
using System.Resources;

namespace cd
{
	public class CommandsControl : UserControl, ICodeItemControl
	{
		private System.ComponentModel.IContainer components;
		private Label label10;
		private Label label11;
		private Label label1;
		private Label label9;
		private C4Button skipForward;
		private Label label8;
		private C4Button scanForward;
		private Label label7;
		private C4Button stop;
		private Label label6;
		private C4Button pause;
		private Label label5;
		private C4Button play;
		private Label label4;
		private C4Button scanReverse;
		private Label label3;
		private C4Button skipReverse;
		private Label label2;
		private C4Button eject;
		private PictureBox pictureOff;
		private PictureBox pictureOn;
		private PictureBox pictureBox1;
		private PictureBox pictureBox2;
		private PictureBox pictureBox3;
		private PictureBox pictureBox4;
		private C4Button buttonOn;
		private C4Button buttonOff;
		private Label label13;
		private Label label12;
		private Label label14;
		private Label label15;
		private NumericUpDown numericTrack;
		private Label track;
		private C4Button buttonGoToTrack;
		private ComboBox comboBoxKeypad;
		private Label label20;
		private C4Button radioKeypad;
		/// <summary>
		/// Source of every command this control sends, looked up by name; only the Driver
		/// constructor assigns it.
		/// </summary>
		private readonly Driver m_driver;

		/// <summary>
		/// Raised by both Send overloads; it stays null until a listener subscribes, so Send checks
		/// it first.
		/// </summary>
		public event CodeItemChangedEventHandler CodeItemChanged;

		/// <summary>
		/// Builds the layout only and leaves m_driver null, while every click handler reads
		/// m_driver.
		/// </summary>
		public CommandsControl()
		{
			InitializeComponent();
		}

		public CommandsControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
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
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(CommandsControl));
			this.label10 = new Label();
			this.label11 = new Label();
			this.label1 = new Label();
			this.label9 = new Label();
			this.skipForward = new C4Button();
			this.label8 = new Label();
			this.scanForward = new C4Button();
			this.label7 = new Label();
			this.stop = new C4Button();
			this.label6 = new Label();
			this.pause = new C4Button();
			this.label5 = new Label();
			this.play = new C4Button();
			this.label4 = new Label();
			this.scanReverse = new C4Button();
			this.label3 = new Label();
			this.skipReverse = new C4Button();
			this.label2 = new Label();
			this.eject = new C4Button();
			this.pictureOff = new PictureBox();
			this.pictureOn = new PictureBox();
			this.pictureBox1 = new PictureBox();
			this.pictureBox2 = new PictureBox();
			this.pictureBox3 = new PictureBox();
			this.pictureBox4 = new PictureBox();
			this.buttonOn = new C4Button();
			this.buttonOff = new C4Button();
			this.label13 = new Label();
			this.label12 = new Label();
			this.label14 = new Label();
			this.label15 = new Label();
			this.track = new Label();
			this.numericTrack = new NumericUpDown();
			this.buttonGoToTrack = new C4Button();
			this.comboBoxKeypad = new ComboBox();
			this.label20 = new Label();
			this.radioKeypad = new C4Button();
			((System.ComponentModel.ISupportInitialize)(this.numericTrack)).BeginInit();
			this.SuspendLayout();
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(56, 88);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(48, 16);
			this.label10.TabIndex = 49;
			this.label10.Text = "Reverse";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(240, 120);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(48, 16);
			this.label11.TabIndex = 52;
			this.label11.Text = "Forward";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(48, 120);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 49;
			this.label1.Text = "Reverse";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(264, 104);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(32, 16);
			this.label9.TabIndex = 47;
			this.label9.Text = "Skip";
			// 
			// skipForward
			// 
			this.skipForward.BackColor = System.Drawing.Color.Transparent;
			this.skipForward.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.skipForward.Depress = ((System.Drawing.Image)(resources.GetObject("skipForward.Depress")));
			this.skipForward.Disabled = ((System.Drawing.Image)(resources.GetObject("skipForward.Disabled")));
			this.skipForward.Hover = ((System.Drawing.Image)(resources.GetObject("skipForward.Hover")));
			this.skipForward.Image = ((System.Drawing.Image)(resources.GetObject("skipForward.Image")));
			this.skipForward.Location = new System.Drawing.Point(264, 80);
			this.skipForward.Name = "skipForward";
			this.skipForward.Normal = ((System.Drawing.Image)(resources.GetObject("skipForward.Normal")));
			this.skipForward.Selected = ((System.Drawing.Image)(resources.GetObject("skipForward.Selected")));
			this.skipForward.Size = new System.Drawing.Size(24, 24);
			this.skipForward.State = C4ButtonState.Normal;
			this.skipForward.Style = C4Style.Push;
			this.skipForward.TabIndex = 46;
			this.skipForward.Click += new System.EventHandler(this.skipForward_Click);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(224, 104);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(40, 16);
			this.label8.TabIndex = 45;
			this.label8.Text = "Scan";
			// 
			// scanForward
			// 
			this.scanForward.BackColor = System.Drawing.Color.Transparent;
			this.scanForward.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.scanForward.Depress = ((System.Drawing.Image)(resources.GetObject("scanForward.Depress")));
			this.scanForward.Disabled = ((System.Drawing.Image)(resources.GetObject("scanForward.Disabled")));
			this.scanForward.Hover = ((System.Drawing.Image)(resources.GetObject("scanForward.Hover")));
			this.scanForward.Image = ((System.Drawing.Image)(resources.GetObject("scanForward.Image")));
			this.scanForward.Location = new System.Drawing.Point(224, 80);
			this.scanForward.Name = "scanForward";
			this.scanForward.Normal = ((System.Drawing.Image)(resources.GetObject("scanForward.Normal")));
			this.scanForward.Selected = ((System.Drawing.Image)(resources.GetObject("scanForward.Selected")));
			this.scanForward.Size = new System.Drawing.Size(24, 24);
			this.scanForward.State = C4ButtonState.Normal;
			this.scanForward.Style = C4Style.Push;
			this.scanForward.TabIndex = 44;
			this.scanForward.Click += new System.EventHandler(this.scanForward_Click);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(184, 104);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(32, 16);
			this.label7.TabIndex = 43;
			this.label7.Text = "Stop";
			// 
			// stop
			// 
			this.stop.BackColor = System.Drawing.Color.Transparent;
			this.stop.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.stop.Depress = ((System.Drawing.Image)(resources.GetObject("stop.Depress")));
			this.stop.Disabled = ((System.Drawing.Image)(resources.GetObject("stop.Disabled")));
			this.stop.Hover = ((System.Drawing.Image)(resources.GetObject("stop.Hover")));
			this.stop.Image = ((System.Drawing.Image)(resources.GetObject("stop.Image")));
			this.stop.Location = new System.Drawing.Point(184, 80);
			this.stop.Name = "stop";
			this.stop.Normal = ((System.Drawing.Image)(resources.GetObject("stop.Normal")));
			this.stop.Selected = ((System.Drawing.Image)(resources.GetObject("stop.Selected")));
			this.stop.Size = new System.Drawing.Size(24, 24);
			this.stop.State = C4ButtonState.Normal;
			this.stop.Style = C4Style.Push;
			this.stop.TabIndex = 42;
			this.stop.Click += new System.EventHandler(this.stop_Click);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(144, 104);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(40, 16);
			this.label6.TabIndex = 41;
			this.label6.Text = "Pause";
			// 
			// pause
			// 
			this.pause.BackColor = System.Drawing.Color.Transparent;
			this.pause.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pause.Depress = ((System.Drawing.Image)(resources.GetObject("pause.Depress")));
			this.pause.Disabled = ((System.Drawing.Image)(resources.GetObject("pause.Disabled")));
			this.pause.Hover = ((System.Drawing.Image)(resources.GetObject("pause.Hover")));
			this.pause.Image = ((System.Drawing.Image)(resources.GetObject("pause.Image")));
			this.pause.Location = new System.Drawing.Point(152, 80);
			this.pause.Name = "pause";
			this.pause.Normal = ((System.Drawing.Image)(resources.GetObject("pause.Normal")));
			this.pause.Selected = ((System.Drawing.Image)(resources.GetObject("pause.Selected")));
			this.pause.Size = new System.Drawing.Size(24, 24);
			this.pause.State = C4ButtonState.Normal;
			this.pause.Style = C4Style.Push;
			this.pause.TabIndex = 40;
			this.pause.Click += new System.EventHandler(this.pause_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(112, 104);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 16);
			this.label5.TabIndex = 39;
			this.label5.Text = "Play";
			// 
			// play
			// 
			this.play.BackColor = System.Drawing.Color.Transparent;
			this.play.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.play.Depress = ((System.Drawing.Image)(resources.GetObject("play.Depress")));
			this.play.Disabled = ((System.Drawing.Image)(resources.GetObject("play.Disabled")));
			this.play.Hover = ((System.Drawing.Image)(resources.GetObject("play.Hover")));
			this.play.Image = ((System.Drawing.Image)(resources.GetObject("play.Image")));
			this.play.Location = new System.Drawing.Point(112, 80);
			this.play.Name = "play";
			this.play.Normal = ((System.Drawing.Image)(resources.GetObject("play.Normal")));
			this.play.Selected = ((System.Drawing.Image)(resources.GetObject("play.Selected")));
			this.play.Size = new System.Drawing.Size(24, 24);
			this.play.State = C4ButtonState.Normal;
			this.play.Style = C4Style.Push;
			this.play.TabIndex = 38;
			this.play.Click += new System.EventHandler(this.play_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(72, 104);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 16);
			this.label4.TabIndex = 37;
			this.label4.Text = "Scan";
			// 
			// scanReverse
			// 
			this.scanReverse.BackColor = System.Drawing.Color.Transparent;
			this.scanReverse.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.scanReverse.Depress = ((System.Drawing.Image)(resources.GetObject("scanReverse.Depress")));
			this.scanReverse.Disabled = ((System.Drawing.Image)(resources.GetObject("scanReverse.Disabled")));
			this.scanReverse.Hover = ((System.Drawing.Image)(resources.GetObject("scanReverse.Hover")));
			this.scanReverse.Image = ((System.Drawing.Image)(resources.GetObject("scanReverse.Image")));
			this.scanReverse.Location = new System.Drawing.Point(72, 80);
			this.scanReverse.Name = "scanReverse";
			this.scanReverse.Normal = ((System.Drawing.Image)(resources.GetObject("scanReverse.Normal")));
			this.scanReverse.Selected = ((System.Drawing.Image)(resources.GetObject("scanReverse.Selected")));
			this.scanReverse.Size = new System.Drawing.Size(24, 24);
			this.scanReverse.State = C4ButtonState.Normal;
			this.scanReverse.Style = C4Style.Push;
			this.scanReverse.TabIndex = 36;
			this.scanReverse.Click += new System.EventHandler(this.scanReverse_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(32, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 16);
			this.label3.TabIndex = 35;
			this.label3.Text = "Skip";
			// 
			// skipReverse
			// 
			this.skipReverse.BackColor = System.Drawing.Color.Transparent;
			this.skipReverse.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.skipReverse.Depress = ((System.Drawing.Image)(resources.GetObject("skipReverse.Depress")));
			this.skipReverse.Disabled = ((System.Drawing.Image)(resources.GetObject("skipReverse.Disabled")));
			this.skipReverse.Hover = ((System.Drawing.Image)(resources.GetObject("skipReverse.Hover")));
			this.skipReverse.Location = new System.Drawing.Point(32, 80);
			this.skipReverse.Name = "skipReverse";
			this.skipReverse.Normal = ((System.Drawing.Image)(resources.GetObject("skipReverse.Normal")));
			this.skipReverse.Selected = ((System.Drawing.Image)(resources.GetObject("skipReverse.Selected")));
			this.skipReverse.Size = new System.Drawing.Size(24, 24);
			this.skipReverse.State = C4ButtonState.Normal;
			this.skipReverse.Style = C4Style.Push;
			this.skipReverse.TabIndex = 34;
			this.skipReverse.Click += new System.EventHandler(this.skipReverse_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(233, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 16);
			this.label2.TabIndex = 33;
			this.label2.Text = "Eject/Close";
			// 
			// eject
			// 
			this.eject.BackColor = System.Drawing.Color.Transparent;
			this.eject.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.eject.Depress = ((System.Drawing.Image)(resources.GetObject("eject.Depress")));
			this.eject.Disabled = ((System.Drawing.Image)(resources.GetObject("eject.Disabled")));
			this.eject.Hover = ((System.Drawing.Image)(resources.GetObject("eject.Hover")));
			this.eject.Location = new System.Drawing.Point(205, 4);
			this.eject.Name = "eject";
			this.eject.Normal = ((System.Drawing.Image)(resources.GetObject("eject.Normal")));
			this.eject.Selected = ((System.Drawing.Image)(resources.GetObject("eject.Selected")));
			this.eject.Size = new System.Drawing.Size(24, 24);
			this.eject.State = C4ButtonState.Normal;
			this.eject.Style = C4Style.Push;
			this.eject.TabIndex = 32;
			this.eject.Click += new System.EventHandler(this.eject_Click);
			// 
			// pictureOff
			// 
			this.pictureOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureOff.Image")));
			this.pictureOff.Location = new System.Drawing.Point(164, 28);
			this.pictureOff.Name = "pictureOff";
			this.pictureOff.Size = new System.Drawing.Size(16, 16);
			this.pictureOff.TabIndex = 30;
			this.pictureOff.TabStop = false;
			// 
			// pictureOn
			// 
			this.pictureOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureOn.Image")));
			this.pictureOn.Location = new System.Drawing.Point(108, 28);
			this.pictureOn.Name = "pictureOn";
			this.pictureOn.Size = new System.Drawing.Size(16, 16);
			this.pictureOn.TabIndex = 29;
			this.pictureOn.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(24, 112);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(16, 24);
			this.pictureBox1.TabIndex = 48;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(96, 112);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(16, 20);
			this.pictureBox2.TabIndex = 50;
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(216, 112);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(16, 24);
			this.pictureBox3.TabIndex = 51;
			this.pictureBox3.TabStop = false;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
			this.pictureBox4.Location = new System.Drawing.Point(288, 112);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(16, 20);
			this.pictureBox4.TabIndex = 53;
			this.pictureBox4.TabStop = false;
			// 
			// buttonOn
			// 
			this.buttonOn.BackColor = System.Drawing.Color.Transparent;
			this.buttonOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonOn.Depress = ((System.Drawing.Image)(resources.GetObject("buttonOn.Depress")));
			this.buttonOn.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonOn.Disabled")));
			this.buttonOn.Hover = ((System.Drawing.Image)(resources.GetObject("buttonOn.Hover")));
			this.buttonOn.Location = new System.Drawing.Point(80, 24);
			this.buttonOn.Name = "buttonOn";
			this.buttonOn.Normal = ((System.Drawing.Image)(resources.GetObject("buttonOn.Normal")));
			this.buttonOn.Selected = ((System.Drawing.Image)(resources.GetObject("buttonOn.Selected")));
			this.buttonOn.Size = new System.Drawing.Size(24, 24);
			this.buttonOn.State = C4ButtonState.Normal;
			this.buttonOn.Style = C4Style.Push;
			this.buttonOn.TabIndex = 54;
			this.buttonOn.Click += new System.EventHandler(this.buttonOn_Click);
			// 
			// buttonOff
			// 
			this.buttonOff.BackColor = System.Drawing.Color.Transparent;
			this.buttonOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonOff.Depress = ((System.Drawing.Image)(resources.GetObject("buttonOff.Depress")));
			this.buttonOff.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonOff.Disabled")));
			this.buttonOff.Hover = ((System.Drawing.Image)(resources.GetObject("buttonOff.Hover")));
			this.buttonOff.Location = new System.Drawing.Point(136, 24);
			this.buttonOff.Name = "buttonOff";
			this.buttonOff.Normal = ((System.Drawing.Image)(resources.GetObject("buttonOff.Normal")));
			this.buttonOff.Selected = ((System.Drawing.Image)(resources.GetObject("buttonOff.Selected")));
			this.buttonOff.Size = new System.Drawing.Size(24, 24);
			this.buttonOff.State = C4ButtonState.Normal;
			this.buttonOff.Style = C4Style.Push;
			this.buttonOff.TabIndex = 55;
			this.buttonOff.Click += new System.EventHandler(this.buttonOff_Click);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(80, 8);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(24, 16);
			this.label13.TabIndex = 56;
			this.label13.Text = "On";
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.White;
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label12.Location = new System.Drawing.Point(20, 8);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(48, 32);
			this.label12.TabIndex = 31;
			this.label12.Text = "Power:";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(136, 8);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(24, 16);
			this.label14.TabIndex = 57;
			this.label14.Text = "Off";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(24, 64);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(272, 16);
			this.label15.TabIndex = 58;
			this.label15.Text = "--------------------------------------------------------------------------------------------------";
			// 
			// track
			// 
			this.track.AutoSize = true;
			this.track.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.track.Location = new System.Drawing.Point(105, 148);
			this.track.Name = "track";
			this.track.Size = new System.Drawing.Size(73, 17);
			this.track.TabIndex = 217;
			this.track.Text = "Go To Track";
			// 
			// numericTrack
			// 
			this.numericTrack.Location = new System.Drawing.Point(192, 146);
			this.numericTrack.Maximum = new decimal(new int[] {
                                       1000,
                                       0,
                                       0,
                                       0});
			this.numericTrack.Name = "numericTrack";
			this.numericTrack.Size = new System.Drawing.Size(48, 20);
			this.numericTrack.TabIndex = 216;
			this.numericTrack.ValueChanged += new System.EventHandler(this.numericTrack_ValueChanged);
			// 
			// buttonGoToTrack
			// 
			this.buttonGoToTrack.BackColor = System.Drawing.Color.Transparent;
			this.buttonGoToTrack.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonGoToTrack.Depress = ((System.Drawing.Image)(resources.GetObject("buttonGoToTrack.Depress")));
			this.buttonGoToTrack.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonGoToTrack.Disabled")));
			this.buttonGoToTrack.Hover = ((System.Drawing.Image)(resources.GetObject("buttonGoToTrack.Hover")));
			this.buttonGoToTrack.Location = new System.Drawing.Point(72, 144);
			this.buttonGoToTrack.Name = "buttonGoToTrack";
			this.buttonGoToTrack.Normal = ((System.Drawing.Image)(resources.GetObject("buttonGoToTrack.Normal")));
			this.buttonGoToTrack.Selected = ((System.Drawing.Image)(resources.GetObject("buttonGoToTrack.Selected")));
			this.buttonGoToTrack.Size = new System.Drawing.Size(24, 24);
			this.buttonGoToTrack.State = C4ButtonState.Normal;
			this.buttonGoToTrack.Style = C4Style.Push;
			this.buttonGoToTrack.TabIndex = 219;
			this.buttonGoToTrack.Click += new System.EventHandler(this.buttonGoToTrack_Click);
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
			this.comboBoxKeypad.Location = new System.Drawing.Point(192, 178);
			this.comboBoxKeypad.Name = "comboBoxKeypad";
			this.comboBoxKeypad.Size = new System.Drawing.Size(48, 21);
			this.comboBoxKeypad.TabIndex = 228;
			this.comboBoxKeypad.SelectedIndexChanged += new System.EventHandler(this.comboBoxKeypad_SelectedIndexChanged);
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label20.Location = new System.Drawing.Point(105, 186);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(43, 16);
			this.label20.TabIndex = 227;
			this.label20.Text = "Keypad";
			// 
			// radioKeypad
			// 
			this.radioKeypad.BackColor = System.Drawing.Color.Transparent;
			this.radioKeypad.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioKeypad.Depress = ((System.Drawing.Image)(resources.GetObject("radioKeypad.Depress")));
			this.radioKeypad.Disabled = ((System.Drawing.Image)(resources.GetObject("radioKeypad.Disabled")));
			this.radioKeypad.Hover = ((System.Drawing.Image)(resources.GetObject("radioKeypad.Hover")));
			this.radioKeypad.Location = new System.Drawing.Point(72, 178);
			this.radioKeypad.Name = "radioKeypad";
			this.radioKeypad.Normal = ((System.Drawing.Image)(resources.GetObject("radioKeypad.Normal")));
			this.radioKeypad.Selected = ((System.Drawing.Image)(resources.GetObject("radioKeypad.Selected")));
			this.radioKeypad.Size = new System.Drawing.Size(24, 24);
			this.radioKeypad.State = C4ButtonState.Normal;
			this.radioKeypad.Style = C4Style.Push;
			this.radioKeypad.TabIndex = 226;
			this.radioKeypad.Click += new System.EventHandler(this.radioKeypad_Click);
			// 
			// CommandsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.comboBoxKeypad);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.radioKeypad);
			this.Controls.Add(this.buttonGoToTrack);
			this.Controls.Add(this.track);
			this.Controls.Add(this.numericTrack);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.buttonOff);
			this.Controls.Add(this.buttonOn);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.skipForward);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.scanForward);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.stop);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.pause);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.play);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.scanReverse);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.skipReverse);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.eject);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.pictureOff);
			this.Controls.Add(this.pictureOn);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.pictureBox4);
			this.Name = "CommandsControl";
			this.Size = new System.Drawing.Size(344, 222);
			this.Load += new System.EventHandler(this.CommandsControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericTrack)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Uses the command's own RawDescription as the text shown to the listener.
		/// </summary>
		private void Send(DriverCommand command)
		{
			if(CodeItemChanged != null)
				this.CodeItemChanged(CodeItemType.Command, command.RawDescription, command.Data);
		}

		/// <summary>
		/// Takes caller-supplied text so go-to-track can report the chosen number instead of the
		/// placeholder.
		/// </summary>
		private void Send(DriverCommand command, string text)
		{
			if(CodeItemChanged != null)
				this.CodeItemChanged(CodeItemType.Command, text, command.Data);
		}

		private void eject_Click(object sender, EventArgs e)
		{
			Send(m_driver.Commands[Command.OPEN_CLOSE.ToString()]);
		}

		private void skipReverse_Click(object sender, EventArgs e)
		{
			Send(m_driver.Commands[Command.SKIP_REV.ToString()]);
		}

		private void scanReverse_Click(object sender, EventArgs e)
		{
			Send(m_driver.Commands[Command.SCAN_REV.ToString()]);
		}

		private void play_Click(object sender, EventArgs e)
		{
			Send(m_driver.Commands[Command.PLAY.ToString()]);
		}

		private void pause_Click(object sender, EventArgs e)
		{
			Send(m_driver.Commands[Command.PAUSE.ToString()]);
		}

		private void stop_Click(object sender, EventArgs e)
		{
			Send(m_driver.Commands[Command.STOP.ToString()]);
		}

		private void scanForward_Click(object sender, EventArgs e)
		{
			Send(m_driver.Commands[Command.SCAN_FWD.ToString()]);
		}

		private void skipForward_Click(object sender, EventArgs e)
		{
			Send(m_driver.Commands[Command.SKIP_FWD.ToString()]);
		}

		private void buttonOn_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Commands[Command.ON.ToString()]);
		}

		private void buttonOff_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Commands[Command.OFF.ToString()]);
		}

		/// <summary>
		/// Marks the go-to-track button checked and adds the spinner value as the TRACK_NUMBER
		/// parameter of type INTEGER. It then substitutes that value for each "INTEGER" in the
		/// description. For example, at 12 a description containing "INTEGER" is sent with "12" in
		/// its place. The spinner's range is 0 to 1000.
		/// </summary>
		private void numericTrack_ValueChanged(object sender, EventArgs e)
		{
			if (!buttonGoToTrack.Checked)
				buttonGoToTrack.Checked = true;
			
			// This object comes straight from the driver's collection, so the added parameter is
			// applied to that stored command.
			DriverCommand originalCommand = m_driver.Commands[Command.GO_TO_TRACK.ToString()];
			originalCommand.AddStaticParameter("TRACK_NUMBER", "INTEGER", numericTrack.Value.ToString());
			string text = originalCommand.RawDescription.Replace("INTEGER", numericTrack.Value.ToString());
			Send(originalCommand, text);
		}

		/// <summary>
		/// Both the spinner and its button are usable only when the driver reports discrete track
		/// access.
		/// </summary>
		private void CommandsControl_Load(object sender, EventArgs e)
		{
			numericTrack.Enabled = buttonGoToTrack.Enabled = m_driver.DiscreteTrackAccess;
		}

		/// <summary>
		/// Sends the stored go-to-track command with its unmodified RawDescription as the text.
		/// </summary>
		private void buttonGoToTrack_Click(object sender, EventArgs e)
		{
			Send(m_driver.Commands[Command.GO_TO_TRACK.ToString()]);
		}
		/// <summary>
		/// Checks the keypad button and enables the list before any key is sent.
		/// </summary>
		private void radioKeypad_Click(object sender, EventArgs e)
		{
			radioKeypad.Checked = true;
			comboBoxKeypad.Enabled = true;
			// While nothing is selected yet, selecting "0" raises SelectedIndexChanged, which
			// sends it. Otherwise the current key is resent.
			if (comboBoxKeypad.SelectedIndex < 0)
				comboBoxKeypad.SelectedIndex = 0;
			else
				this.comboBoxKeypad_SelectedIndexChanged(sender, e);
			comboBoxKeypad.Enabled = true;
		}

		/// <summary>
		/// Sends one command for each of the 13 list entries, which match the cases below one to
		/// one. It also checks the keypad button, so choosing from the list alone is enough.
		/// SelectedItem is read directly, so this runs only once an entry is selected.
		/// </summary>
		private void comboBoxKeypad_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!radioKeypad.Checked)
				radioKeypad.Checked = true;
			string key = comboBoxKeypad.SelectedItem.ToString();

			switch (key)
			{
				case "0":
					Send(m_driver.Commands[Command.NUMBER_0.ToString()]);
					break;
				case "1":
					Send(m_driver.Commands[Command.NUMBER_1.ToString()]);
					break;
				case "2":
					Send(m_driver.Commands[Command.NUMBER_2.ToString()]);
					break;
				case "3":
					Send(m_driver.Commands[Command.NUMBER_3.ToString()]);
					break;
				case "4":
					Send(m_driver.Commands[Command.NUMBER_4.ToString()]);
					break;
				case "5":
					Send(m_driver.Commands[Command.NUMBER_5.ToString()]);
					break;
				case "6":
					Send(m_driver.Commands[Command.NUMBER_6.ToString()]);
					break;
				case "7":
					Send(m_driver.Commands[Command.NUMBER_7.ToString()]);
					break;
				case "8":
					Send(m_driver.Commands[Command.NUMBER_8.ToString()]);
					break;
				case "9":
					Send(m_driver.Commands[Command.NUMBER_9.ToString()]);
					break;
				case "*":
					Send(m_driver.Commands[Command.STAR.ToString()]);
					break;
				case "#":
					Send(m_driver.Commands[Command.POUND.ToString()]);
					break;
				case "-":
					Send(m_driver.Commands[Command.HYPHEN.ToString()]);
					break;
			}
		}
	}
	
}
