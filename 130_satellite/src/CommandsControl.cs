/*
 * Presents a remote-control style panel whose buttons each choose one driver command and report it
 * to listeners of CodeItemChanged. Every click goes through HandleCommandChoice, which stores the
 * choice in m_CurrentButtonSelection and enables only the inputs that choice uses. It then has
 * SendCurrentCommand look up the matching entry in m_driver.Commands and raise the event, and
 * finally has HighlightChosenButton re-check the buttons. The channel start, stop and pulse
 * choices pick an up or down variant from m_UpDownFlag. The Set choice inserts the numeric channel
 * value into the command, and the keypad choice maps the selected combo item to a key command. The
 * Load handler must finish before keypad combo changes send anything, which m_AllLoaded enforces.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;

namespace satellite
{
	/// <summary>
	/// Satellite CommandsControl driver
	/// </summary>
	public class CommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		#region Private Data

		/// <summary>
		/// Required designer variable
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureOff;
		private System.Windows.Forms.PictureBox pictureOn;
		private System.Windows.Forms.GroupBox grpPVR;
		private System.Windows.Forms.GroupBox grpNavigation;
		private C4Button Menu;
		private C4Button Guide;
		private C4Button info;
		private C4Button TVvideo;
		private C4Button Cancel;
		private C4Button left;
		private C4Button up;
		private C4Button right;
		private C4Button down;
		private System.Windows.Forms.GroupBox grpVolume;
		private C4Button PageUp;
		private C4Button pageDown;
		private System.Windows.Forms.Label lblStart;
		private System.Windows.Forms.Label lblStop;
		private System.Windows.Forms.Label lblPulse;
		private C4Button channelDown;
		private C4Button channelUp;
		private C4Button record;
		private C4Button skipForward;
		private C4Button scanForward;
		private C4Button stop;
		private C4Button pause;
		private C4Button play;
		private C4Button scanReverse;
		private C4Button skipReverse;
		private C4Button radioSetCh;
		private NumericUpDown numericChannel;
		private C4Button radioStartCh;
		private C4Button radioPulseCh;
		private C4Button radioStopCh;
		private C4Button radioOff;
		private C4Button radioOn;
		private Label lblOff;
		private Label lblOn;
		private Label lblPower;
		private Label lblRecord;
		private Label lblForward;
		private Label lblReverse;
		private Label lblSkipFwd;
		private Label lblScanFwd;
		private Label lblStopPvr;
		private Label lblPause;
		private Label lblPlay;
		private Label lblScan;
		private Label lblSkip;
		private Label lblPageDown;
		private Label lblPageUp;
		private Label lblDown;
		private Label lblRight;
		private Label lblUp;
		private Label lblLeft;
		private Label lblSet;
		private Panel panelChannel;
		private Panel panelSetCh;
		private PictureBox pictureFwd1;
		private PictureBox pictureRev;
		private PictureBox pictureRev1;
		private PictureBox pictureFwd;
		private C4Button PVR;
		private PictureBox pictureVol;
		private C4Button Recall;
		/// <summary>
		/// Supplies the Commands list that every send indexes by casting a Commands enum member to
		/// int; assigned once in the constructor.
		/// </summary>
		private readonly Driver m_driver;
		private ComboBox comboBoxKeypad;
		private Label label20;
		private C4Button radioKeypad;
		/// <summary>
		/// The choice made by the last button click; SendCurrentCommand and HighlightChosenButton
		/// both read it to decide what to send and which button to check.
		/// </summary>
		private ButtonSelections m_CurrentButtonSelection;
		/// <summary>
		/// Stays false until CommandsControl_Load ends, so the keypad selection made during Load
		/// raises no command.
		/// </summary>
		private bool m_AllLoaded;
		private C4Button cmdEnter;

		/// <summary>
		/// use to alert CA of changes in codeitem
		/// </summary>
		public event CodeItemChangedEventHandler CodeItemChanged;
		#endregion 


		/// <summary>
		/// True selects the UP variants of channel start, stop and pulse, false the DOWN variants;
		/// only the channel up and down buttons change it, so the direction defaults to up.
		/// </summary>
		private bool m_UpDownFlag = true;

		/// <summary>
		/// default constructor
		/// </summary>
		public CommandsControl(Driver driver)
		{
			// InitializeComponent attaches numericChannel's ValueChanged handler only after
			// setting its initial value of 1, and sets no keypad selection, so nothing is sent
			// before m_driver is assigned below.
			InitializeComponent();

			//we need this because we reference driver commands
			m_driver = driver;
		}

		/// <summary>
		/// Dispose of Control!
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose, not from a finalizer; the
			// base class is disposed in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CommandsControl));
			this.lblOff = new System.Windows.Forms.Label();
			this.lblOn = new System.Windows.Forms.Label();
			this.radioOff = new C4Button();
			this.radioOn = new C4Button();
			this.lblPower = new System.Windows.Forms.Label();
			this.pictureOff = new System.Windows.Forms.PictureBox();
			this.pictureOn = new System.Windows.Forms.PictureBox();
			this.grpPVR = new System.Windows.Forms.GroupBox();
			this.record = new C4Button();
			this.lblRecord = new System.Windows.Forms.Label();
			this.pictureFwd1 = new System.Windows.Forms.PictureBox();
			this.lblForward = new System.Windows.Forms.Label();
			this.lblReverse = new System.Windows.Forms.Label();
			this.lblSkipFwd = new System.Windows.Forms.Label();
			this.skipForward = new C4Button();
			this.lblScanFwd = new System.Windows.Forms.Label();
			this.scanForward = new C4Button();
			this.lblStopPvr = new System.Windows.Forms.Label();
			this.stop = new C4Button();
			this.lblPause = new System.Windows.Forms.Label();
			this.pause = new C4Button();
			this.lblPlay = new System.Windows.Forms.Label();
			this.play = new C4Button();
			this.lblScan = new System.Windows.Forms.Label();
			this.scanReverse = new C4Button();
			this.lblSkip = new System.Windows.Forms.Label();
			this.skipReverse = new C4Button();
			this.pictureRev = new System.Windows.Forms.PictureBox();
			this.pictureRev1 = new System.Windows.Forms.PictureBox();
			this.pictureFwd = new System.Windows.Forms.PictureBox();
			this.PVR = new C4Button();
			this.grpNavigation = new System.Windows.Forms.GroupBox();
			this.cmdEnter = new C4Button();
			this.lblPageDown = new System.Windows.Forms.Label();
			this.pageDown = new C4Button();
			this.lblPageUp = new System.Windows.Forms.Label();
			this.PageUp = new C4Button();
			this.lblDown = new System.Windows.Forms.Label();
			this.down = new C4Button();
			this.lblRight = new System.Windows.Forms.Label();
			this.right = new C4Button();
			this.lblUp = new System.Windows.Forms.Label();
			this.up = new C4Button();
			this.lblLeft = new System.Windows.Forms.Label();
			this.left = new C4Button();
			this.Cancel = new C4Button();
			this.Guide = new C4Button();
			this.info = new C4Button();
			this.TVvideo = new C4Button();
			this.Menu = new C4Button();
			this.grpVolume = new System.Windows.Forms.GroupBox();
			this.comboBoxKeypad = new System.Windows.Forms.ComboBox();
			this.label20 = new System.Windows.Forms.Label();
			this.radioKeypad = new C4Button();
			this.Recall = new C4Button();
			this.panelChannel = new System.Windows.Forms.Panel();
			this.radioStartCh = new C4Button();
			this.radioPulseCh = new C4Button();
			this.radioStopCh = new C4Button();
			this.panelSetCh = new System.Windows.Forms.Panel();
			this.lblSet = new System.Windows.Forms.Label();
			this.radioSetCh = new C4Button();
			this.numericChannel = new System.Windows.Forms.NumericUpDown();
			this.channelDown = new C4Button();
			this.channelUp = new C4Button();
			this.lblPulse = new System.Windows.Forms.Label();
			this.lblStop = new System.Windows.Forms.Label();
			this.lblStart = new System.Windows.Forms.Label();
			this.pictureVol = new System.Windows.Forms.PictureBox();
			this.grpPVR.SuspendLayout();
			this.grpNavigation.SuspendLayout();
			this.grpVolume.SuspendLayout();
			this.panelChannel.SuspendLayout();
			this.panelSetCh.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericChannel)).BeginInit();
			this.SuspendLayout();
			// 
			// lblOff
			// 
			this.lblOff.AutoSize = true;
			this.lblOff.Location = new System.Drawing.Point(188, 16);
			this.lblOff.Name = "lblOff";
			this.lblOff.Size = new System.Drawing.Size(19, 16);
			this.lblOff.TabIndex = 147;
			this.lblOff.Text = "Off";
			// 
			// lblOn
			// 
			this.lblOn.AutoSize = true;
			this.lblOn.Location = new System.Drawing.Point(80, 16);
			this.lblOn.Name = "lblOn";
			this.lblOn.Size = new System.Drawing.Size(19, 16);
			this.lblOn.TabIndex = 146;
			this.lblOn.Text = "On";
			// 
			// radioOff
			// 
			this.radioOff.BackColor = System.Drawing.Color.Transparent;
			this.radioOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioOff.Depress = ((System.Drawing.Image)(resources.GetObject("radioOff.Depress")));
			this.radioOff.Disabled = ((System.Drawing.Image)(resources.GetObject("radioOff.Disabled")));
			this.radioOff.Hover = ((System.Drawing.Image)(resources.GetObject("radioOff.Hover")));
			this.radioOff.Location = new System.Drawing.Point(208, 12);
			this.radioOff.Name = "radioOff";
			this.radioOff.Normal = ((System.Drawing.Image)(resources.GetObject("radioOff.Normal")));
			this.radioOff.Selected = ((System.Drawing.Image)(resources.GetObject("radioOff.Selected")));
			this.radioOff.Size = new System.Drawing.Size(24, 24);
			this.radioOff.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.radioOff.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.radioOff.TabIndex = 145;
			this.radioOff.Click += new System.EventHandler(this.radioOff_Click);
			// 
			// radioOn
			// 
			this.radioOn.BackColor = System.Drawing.Color.Transparent;
			this.radioOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioOn.Depress = ((System.Drawing.Image)(resources.GetObject("radioOn.Depress")));
			this.radioOn.Disabled = ((System.Drawing.Image)(resources.GetObject("radioOn.Disabled")));
			this.radioOn.Hover = ((System.Drawing.Image)(resources.GetObject("radioOn.Hover")));
			this.radioOn.Location = new System.Drawing.Point(112, 12);
			this.radioOn.Name = "radioOn";
			this.radioOn.Normal = ((System.Drawing.Image)(resources.GetObject("radioOn.Normal")));
			this.radioOn.Selected = ((System.Drawing.Image)(resources.GetObject("radioOn.Selected")));
			this.radioOn.Size = new System.Drawing.Size(24, 24);
			this.radioOn.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.radioOn.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.radioOn.TabIndex = 144;
			this.radioOn.Click += new System.EventHandler(this.radioOn_Click);
			// 
			// lblPower
			// 
			this.lblPower.BackColor = System.Drawing.Color.White;
			this.lblPower.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPower.Location = new System.Drawing.Point(16, 16);
			this.lblPower.Name = "lblPower";
			this.lblPower.Size = new System.Drawing.Size(48, 16);
			this.lblPower.TabIndex = 122;
			this.lblPower.Text = "Power:";
			// 
			// pictureOff
			// 
			this.pictureOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureOff.Image")));
			this.pictureOff.Location = new System.Drawing.Point(232, 8);
			this.pictureOff.Name = "pictureOff";
			this.pictureOff.Size = new System.Drawing.Size(32, 32);
			this.pictureOff.TabIndex = 121;
			this.pictureOff.TabStop = false;
			// 
			// pictureOn
			// 
			this.pictureOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureOn.Image")));
			this.pictureOn.Location = new System.Drawing.Point(136, 8);
			this.pictureOn.Name = "pictureOn";
			this.pictureOn.Size = new System.Drawing.Size(32, 32);
			this.pictureOn.TabIndex = 120;
			this.pictureOn.TabStop = false;
			// 
			// grpPVR
			// 
			this.grpPVR.Controls.Add(this.record);
			this.grpPVR.Controls.Add(this.lblRecord);
			this.grpPVR.Controls.Add(this.pictureFwd1);
			this.grpPVR.Controls.Add(this.lblForward);
			this.grpPVR.Controls.Add(this.lblReverse);
			this.grpPVR.Controls.Add(this.lblSkipFwd);
			this.grpPVR.Controls.Add(this.skipForward);
			this.grpPVR.Controls.Add(this.lblScanFwd);
			this.grpPVR.Controls.Add(this.scanForward);
			this.grpPVR.Controls.Add(this.lblStopPvr);
			this.grpPVR.Controls.Add(this.stop);
			this.grpPVR.Controls.Add(this.lblPause);
			this.grpPVR.Controls.Add(this.pause);
			this.grpPVR.Controls.Add(this.lblPlay);
			this.grpPVR.Controls.Add(this.play);
			this.grpPVR.Controls.Add(this.lblScan);
			this.grpPVR.Controls.Add(this.scanReverse);
			this.grpPVR.Controls.Add(this.lblSkip);
			this.grpPVR.Controls.Add(this.skipReverse);
			this.grpPVR.Controls.Add(this.pictureRev);
			this.grpPVR.Controls.Add(this.pictureRev1);
			this.grpPVR.Controls.Add(this.pictureFwd);
			this.grpPVR.Controls.Add(this.PVR);
			this.grpPVR.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpPVR.Location = new System.Drawing.Point(0, 288);
			this.grpPVR.Name = "grpPVR";
			this.grpPVR.Size = new System.Drawing.Size(340, 81);
			this.grpPVR.TabIndex = 153;
			this.grpPVR.TabStop = false;
			// 
			// record
			// 
			this.record.BackColor = System.Drawing.Color.Transparent;
			this.record.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.record.Depress = ((System.Drawing.Image)(resources.GetObject("record.Depress")));
			this.record.Disabled = ((System.Drawing.Image)(resources.GetObject("record.Disabled")));
			this.record.Hover = ((System.Drawing.Image)(resources.GetObject("record.Hover")));
			this.record.Image = ((System.Drawing.Image)(resources.GetObject("record.Image")));
			this.record.Location = new System.Drawing.Point(302, 24);
			this.record.Name = "record";
			this.record.Normal = ((System.Drawing.Image)(resources.GetObject("record.Normal")));
			this.record.Selected = ((System.Drawing.Image)(resources.GetObject("record.Selected")));
			this.record.Size = new System.Drawing.Size(24, 27);
			this.record.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.record.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.record.TabIndex = 174;
			this.record.Click += new System.EventHandler(this.record_Click);
			// 
			// lblRecord
			// 
			this.lblRecord.AutoSize = true;
			this.lblRecord.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRecord.Location = new System.Drawing.Point(290, 47);
			this.lblRecord.Name = "lblRecord";
			this.lblRecord.Size = new System.Drawing.Size(42, 16);
			this.lblRecord.TabIndex = 173;
			this.lblRecord.Text = "Record";
			// 
			// pictureFwd1
			// 
			this.pictureFwd1.Image = ((System.Drawing.Image)(resources.GetObject("pictureFwd1.Image")));
			this.pictureFwd1.Location = new System.Drawing.Point(274, 57);
			this.pictureFwd1.Name = "pictureFwd1";
			this.pictureFwd1.Size = new System.Drawing.Size(16, 23);
			this.pictureFwd1.TabIndex = 172;
			this.pictureFwd1.TabStop = false;
			// 
			// lblForward
			// 
			this.lblForward.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblForward.Location = new System.Drawing.Point(226, 64);
			this.lblForward.Name = "lblForward";
			this.lblForward.Size = new System.Drawing.Size(48, 19);
			this.lblForward.TabIndex = 171;
			this.lblForward.Text = "Forward";
			// 
			// lblReverse
			// 
			this.lblReverse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblReverse.Location = new System.Drawing.Point(34, 64);
			this.lblReverse.Name = "lblReverse";
			this.lblReverse.Size = new System.Drawing.Size(48, 19);
			this.lblReverse.TabIndex = 168;
			this.lblReverse.Text = "Reverse";
			// 
			// lblSkipFwd
			// 
			this.lblSkipFwd.AutoSize = true;
			this.lblSkipFwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSkipFwd.Location = new System.Drawing.Point(253, 47);
			this.lblSkipFwd.Name = "lblSkipFwd";
			this.lblSkipFwd.Size = new System.Drawing.Size(27, 16);
			this.lblSkipFwd.TabIndex = 166;
			this.lblSkipFwd.Text = "Skip";
			// 
			// skipForward
			// 
			this.skipForward.BackColor = System.Drawing.Color.Transparent;
			this.skipForward.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.skipForward.Depress = ((System.Drawing.Image)(resources.GetObject("skipForward.Depress")));
			this.skipForward.Disabled = ((System.Drawing.Image)(resources.GetObject("skipForward.Disabled")));
			this.skipForward.Hover = ((System.Drawing.Image)(resources.GetObject("skipForward.Hover")));
			this.skipForward.Image = ((System.Drawing.Image)(resources.GetObject("skipForward.Image")));
			this.skipForward.Location = new System.Drawing.Point(254, 24);
			this.skipForward.Name = "skipForward";
			this.skipForward.Normal = ((System.Drawing.Image)(resources.GetObject("skipForward.Normal")));
			this.skipForward.Selected = ((System.Drawing.Image)(resources.GetObject("skipForward.Selected")));
			this.skipForward.Size = new System.Drawing.Size(24, 27);
			this.skipForward.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.skipForward.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.skipForward.TabIndex = 165;
			this.skipForward.Click += new System.EventHandler(this.skipForward_Click);
			// 
			// lblScanFwd
			// 
			this.lblScanFwd.AutoSize = true;
			this.lblScanFwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblScanFwd.Location = new System.Drawing.Point(212, 47);
			this.lblScanFwd.Name = "lblScanFwd";
			this.lblScanFwd.Size = new System.Drawing.Size(31, 16);
			this.lblScanFwd.TabIndex = 164;
			this.lblScanFwd.Text = "Scan";
			// 
			// scanForward
			// 
			this.scanForward.BackColor = System.Drawing.Color.Transparent;
			this.scanForward.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.scanForward.Depress = ((System.Drawing.Image)(resources.GetObject("scanForward.Depress")));
			this.scanForward.Disabled = ((System.Drawing.Image)(resources.GetObject("scanForward.Disabled")));
			this.scanForward.Hover = ((System.Drawing.Image)(resources.GetObject("scanForward.Hover")));
			this.scanForward.Image = ((System.Drawing.Image)(resources.GetObject("scanForward.Image")));
			this.scanForward.Location = new System.Drawing.Point(214, 24);
			this.scanForward.Name = "scanForward";
			this.scanForward.Normal = ((System.Drawing.Image)(resources.GetObject("scanForward.Normal")));
			this.scanForward.Selected = ((System.Drawing.Image)(resources.GetObject("scanForward.Selected")));
			this.scanForward.Size = new System.Drawing.Size(24, 27);
			this.scanForward.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.scanForward.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.scanForward.TabIndex = 163;
			this.scanForward.Click += new System.EventHandler(this.scanForward_Click);
			// 
			// lblStopPvr
			// 
			this.lblStopPvr.AutoSize = true;
			this.lblStopPvr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStopPvr.Location = new System.Drawing.Point(174, 47);
			this.lblStopPvr.Name = "lblStopPvr";
			this.lblStopPvr.Size = new System.Drawing.Size(28, 16);
			this.lblStopPvr.TabIndex = 162;
			this.lblStopPvr.Text = "Stop";
			// 
			// stop
			// 
			this.stop.BackColor = System.Drawing.Color.Transparent;
			this.stop.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.stop.Depress = ((System.Drawing.Image)(resources.GetObject("stop.Depress")));
			this.stop.Disabled = ((System.Drawing.Image)(resources.GetObject("stop.Disabled")));
			this.stop.Hover = ((System.Drawing.Image)(resources.GetObject("stop.Hover")));
			this.stop.Image = ((System.Drawing.Image)(resources.GetObject("stop.Image")));
			this.stop.Location = new System.Drawing.Point(174, 24);
			this.stop.Name = "stop";
			this.stop.Normal = ((System.Drawing.Image)(resources.GetObject("stop.Normal")));
			this.stop.Selected = ((System.Drawing.Image)(resources.GetObject("stop.Selected")));
			this.stop.Size = new System.Drawing.Size(24, 27);
			this.stop.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.stop.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.stop.TabIndex = 161;
			this.stop.Click += new System.EventHandler(this.stop_Click);
			// 
			// lblPause
			// 
			this.lblPause.AutoSize = true;
			this.lblPause.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPause.Location = new System.Drawing.Point(135, 47);
			this.lblPause.Name = "lblPause";
			this.lblPause.Size = new System.Drawing.Size(37, 16);
			this.lblPause.TabIndex = 160;
			this.lblPause.Text = "Pause";
			// 
			// pause
			// 
			this.pause.BackColor = System.Drawing.Color.Transparent;
			this.pause.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pause.Depress = ((System.Drawing.Image)(resources.GetObject("pause.Depress")));
			this.pause.Disabled = ((System.Drawing.Image)(resources.GetObject("pause.Disabled")));
			this.pause.Hover = ((System.Drawing.Image)(resources.GetObject("pause.Hover")));
			this.pause.Image = ((System.Drawing.Image)(resources.GetObject("pause.Image")));
			this.pause.Location = new System.Drawing.Point(142, 24);
			this.pause.Name = "pause";
			this.pause.Normal = ((System.Drawing.Image)(resources.GetObject("pause.Normal")));
			this.pause.Selected = ((System.Drawing.Image)(resources.GetObject("pause.Selected")));
			this.pause.Size = new System.Drawing.Size(24, 27);
			this.pause.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.pause.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.pause.TabIndex = 159;
			this.pause.Click += new System.EventHandler(this.pause_Click);
			// 
			// lblPlay
			// 
			this.lblPlay.AutoSize = true;
			this.lblPlay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPlay.Location = new System.Drawing.Point(102, 47);
			this.lblPlay.Name = "lblPlay";
			this.lblPlay.Size = new System.Drawing.Size(27, 16);
			this.lblPlay.TabIndex = 158;
			this.lblPlay.Text = "Play";
			// 
			// play
			// 
			this.play.BackColor = System.Drawing.Color.Transparent;
			this.play.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.play.Depress = ((System.Drawing.Image)(resources.GetObject("play.Depress")));
			this.play.Disabled = ((System.Drawing.Image)(resources.GetObject("play.Disabled")));
			this.play.Hover = ((System.Drawing.Image)(resources.GetObject("play.Hover")));
			this.play.Image = ((System.Drawing.Image)(resources.GetObject("play.Image")));
			this.play.Location = new System.Drawing.Point(102, 24);
			this.play.Name = "play";
			this.play.Normal = ((System.Drawing.Image)(resources.GetObject("play.Normal")));
			this.play.Selected = ((System.Drawing.Image)(resources.GetObject("play.Selected")));
			this.play.Size = new System.Drawing.Size(24, 27);
			this.play.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.play.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.play.TabIndex = 157;
			this.play.Click += new System.EventHandler(this.play_Click);
			// 
			// lblScan
			// 
			this.lblScan.AutoSize = true;
			this.lblScan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblScan.Location = new System.Drawing.Point(58, 47);
			this.lblScan.Name = "lblScan";
			this.lblScan.Size = new System.Drawing.Size(31, 16);
			this.lblScan.TabIndex = 156;
			this.lblScan.Text = "Scan";
			// 
			// scanReverse
			// 
			this.scanReverse.BackColor = System.Drawing.Color.Transparent;
			this.scanReverse.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.scanReverse.Depress = ((System.Drawing.Image)(resources.GetObject("scanReverse.Depress")));
			this.scanReverse.Disabled = ((System.Drawing.Image)(resources.GetObject("scanReverse.Disabled")));
			this.scanReverse.Hover = ((System.Drawing.Image)(resources.GetObject("scanReverse.Hover")));
			this.scanReverse.Image = ((System.Drawing.Image)(resources.GetObject("scanReverse.Image")));
			this.scanReverse.Location = new System.Drawing.Point(62, 24);
			this.scanReverse.Name = "scanReverse";
			this.scanReverse.Normal = ((System.Drawing.Image)(resources.GetObject("scanReverse.Normal")));
			this.scanReverse.Selected = ((System.Drawing.Image)(resources.GetObject("scanReverse.Selected")));
			this.scanReverse.Size = new System.Drawing.Size(24, 27);
			this.scanReverse.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.scanReverse.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.scanReverse.TabIndex = 155;
			this.scanReverse.Click += new System.EventHandler(this.scanReverse_Click);
			// 
			// lblSkip
			// 
			this.lblSkip.AutoSize = true;
			this.lblSkip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSkip.Location = new System.Drawing.Point(18, 47);
			this.lblSkip.Name = "lblSkip";
			this.lblSkip.Size = new System.Drawing.Size(27, 16);
			this.lblSkip.TabIndex = 154;
			this.lblSkip.Text = "Skip";
			// 
			// skipReverse
			// 
			this.skipReverse.BackColor = System.Drawing.Color.Transparent;
			this.skipReverse.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.skipReverse.Depress = ((System.Drawing.Image)(resources.GetObject("skipReverse.Depress")));
			this.skipReverse.Disabled = ((System.Drawing.Image)(resources.GetObject("skipReverse.Disabled")));
			this.skipReverse.Hover = ((System.Drawing.Image)(resources.GetObject("skipReverse.Hover")));
			this.skipReverse.Location = new System.Drawing.Point(22, 25);
			this.skipReverse.Name = "skipReverse";
			this.skipReverse.Normal = ((System.Drawing.Image)(resources.GetObject("skipReverse.Normal")));
			this.skipReverse.Selected = ((System.Drawing.Image)(resources.GetObject("skipReverse.Selected")));
			this.skipReverse.Size = new System.Drawing.Size(22, 24);
			this.skipReverse.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.skipReverse.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.skipReverse.TabIndex = 153;
			this.skipReverse.Click += new System.EventHandler(this.skipReverse_Click);
			// 
			// pictureRev
			// 
			this.pictureRev.Image = ((System.Drawing.Image)(resources.GetObject("pictureRev.Image")));
			this.pictureRev.Location = new System.Drawing.Point(11, 57);
			this.pictureRev.Name = "pictureRev";
			this.pictureRev.Size = new System.Drawing.Size(16, 25);
			this.pictureRev.TabIndex = 167;
			this.pictureRev.TabStop = false;
			// 
			// pictureRev1
			// 
			this.pictureRev1.Image = ((System.Drawing.Image)(resources.GetObject("pictureRev1.Image")));
			this.pictureRev1.Location = new System.Drawing.Point(81, 57);
			this.pictureRev1.Name = "pictureRev1";
			this.pictureRev1.Size = new System.Drawing.Size(16, 23);
			this.pictureRev1.TabIndex = 169;
			this.pictureRev1.TabStop = false;
			// 
			// pictureFwd
			// 
			this.pictureFwd.Image = ((System.Drawing.Image)(resources.GetObject("pictureFwd.Image")));
			this.pictureFwd.Location = new System.Drawing.Point(205, 56);
			this.pictureFwd.Name = "pictureFwd";
			this.pictureFwd.Size = new System.Drawing.Size(16, 27);
			this.pictureFwd.TabIndex = 170;
			this.pictureFwd.TabStop = false;
			// 
			// PVR
			// 
			this.PVR.BackColor = System.Drawing.Color.Transparent;
			this.PVR.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.PVR.Depress = ((System.Drawing.Image)(resources.GetObject("PVR.Depress")));
			this.PVR.Disabled = ((System.Drawing.Image)(resources.GetObject("PVR.Disabled")));
			this.PVR.Hover = ((System.Drawing.Image)(resources.GetObject("PVR.Hover")));
			this.PVR.Location = new System.Drawing.Point(4, 0);
			this.PVR.Name = "PVR";
			this.PVR.Normal = ((System.Drawing.Image)(resources.GetObject("PVR.Normal")));
			this.PVR.Selected = ((System.Drawing.Image)(resources.GetObject("PVR.Selected")));
			this.PVR.Size = new System.Drawing.Size(76, 27);
			this.PVR.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.PVR.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.PVR.TabIndex = 146;
			this.PVR.Click += new System.EventHandler(this.PVR_Click);
			// 
			// grpNavigation
			// 
			this.grpNavigation.Controls.Add(this.cmdEnter);
			this.grpNavigation.Controls.Add(this.lblPageDown);
			this.grpNavigation.Controls.Add(this.pageDown);
			this.grpNavigation.Controls.Add(this.lblPageUp);
			this.grpNavigation.Controls.Add(this.PageUp);
			this.grpNavigation.Controls.Add(this.lblDown);
			this.grpNavigation.Controls.Add(this.down);
			this.grpNavigation.Controls.Add(this.lblRight);
			this.grpNavigation.Controls.Add(this.right);
			this.grpNavigation.Controls.Add(this.lblUp);
			this.grpNavigation.Controls.Add(this.up);
			this.grpNavigation.Controls.Add(this.lblLeft);
			this.grpNavigation.Controls.Add(this.left);
			this.grpNavigation.Controls.Add(this.Cancel);
			this.grpNavigation.Controls.Add(this.Guide);
			this.grpNavigation.Controls.Add(this.info);
			this.grpNavigation.Controls.Add(this.TVvideo);
			this.grpNavigation.Controls.Add(this.Menu);
			this.grpNavigation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpNavigation.Location = new System.Drawing.Point(0, 131);
			this.grpNavigation.Name = "grpNavigation";
			this.grpNavigation.Size = new System.Drawing.Size(339, 149);
			this.grpNavigation.TabIndex = 154;
			this.grpNavigation.TabStop = false;
			this.grpNavigation.Text = "Navigation";
			// 
			// cmdEnter
			// 
			this.cmdEnter.BackColor = System.Drawing.Color.Transparent;
			this.cmdEnter.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
			this.cmdEnter.Depress = ((System.Drawing.Image)(resources.GetObject("cmdEnter.Depress")));
			this.cmdEnter.Disabled = ((System.Drawing.Image)(resources.GetObject("cmdEnter.Disabled")));
			this.cmdEnter.Hover = ((System.Drawing.Image)(resources.GetObject("cmdEnter.Hover")));
			this.cmdEnter.Location = new System.Drawing.Point(136, 56);
			this.cmdEnter.Name = "cmdEnter";
			this.cmdEnter.Normal = ((System.Drawing.Image)(resources.GetObject("cmdEnter.Normal")));
			this.cmdEnter.Selected = ((System.Drawing.Image)(resources.GetObject("cmdEnter.Selected")));
			this.cmdEnter.Size = new System.Drawing.Size(48, 29);
			this.cmdEnter.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.cmdEnter.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.cmdEnter.TabIndex = 186;
			this.cmdEnter.Click += new System.EventHandler(this.Enter_Click);
			// 
			// lblPageDown
			// 
			this.lblPageDown.AutoSize = true;
			this.lblPageDown.BackColor = System.Drawing.Color.White;
			this.lblPageDown.Location = new System.Drawing.Point(264, 80);
			this.lblPageDown.Name = "lblPageDown";
			this.lblPageDown.Size = new System.Drawing.Size(65, 16);
			this.lblPageDown.TabIndex = 166;
			this.lblPageDown.Text = "Page Down";
			// 
			// pageDown
			// 
			this.pageDown.BackColor = System.Drawing.Color.Transparent;
			this.pageDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pageDown.Depress = ((System.Drawing.Image)(resources.GetObject("pageDown.Depress")));
			this.pageDown.Disabled = ((System.Drawing.Image)(resources.GetObject("pageDown.Disabled")));
			this.pageDown.Hover = ((System.Drawing.Image)(resources.GetObject("pageDown.Hover")));
			this.pageDown.Image = ((System.Drawing.Image)(resources.GetObject("pageDown.Image")));
			this.pageDown.Location = new System.Drawing.Point(240, 80);
			this.pageDown.Name = "pageDown";
			this.pageDown.Normal = ((System.Drawing.Image)(resources.GetObject("pageDown.Normal")));
			this.pageDown.Selected = ((System.Drawing.Image)(resources.GetObject("pageDown.Selected")));
			this.pageDown.Size = new System.Drawing.Size(23, 22);
			this.pageDown.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.pageDown.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.pageDown.TabIndex = 165;
			this.pageDown.Click += new System.EventHandler(this.pageDown_Click);
			// 
			// lblPageUp
			// 
			this.lblPageUp.AutoSize = true;
			this.lblPageUp.BackColor = System.Drawing.Color.White;
			this.lblPageUp.Location = new System.Drawing.Point(264, 48);
			this.lblPageUp.Name = "lblPageUp";
			this.lblPageUp.Size = new System.Drawing.Size(50, 16);
			this.lblPageUp.TabIndex = 164;
			this.lblPageUp.Text = "Page Up";
			// 
			// PageUp
			// 
			this.PageUp.BackColor = System.Drawing.Color.Transparent;
			this.PageUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.PageUp.Depress = ((System.Drawing.Image)(resources.GetObject("PageUp.Depress")));
			this.PageUp.Disabled = ((System.Drawing.Image)(resources.GetObject("PageUp.Disabled")));
			this.PageUp.Hover = ((System.Drawing.Image)(resources.GetObject("PageUp.Hover")));
			this.PageUp.Image = ((System.Drawing.Image)(resources.GetObject("PageUp.Image")));
			this.PageUp.Location = new System.Drawing.Point(240, 40);
			this.PageUp.Name = "PageUp";
			this.PageUp.Normal = ((System.Drawing.Image)(resources.GetObject("PageUp.Normal")));
			this.PageUp.Selected = ((System.Drawing.Image)(resources.GetObject("PageUp.Selected")));
			this.PageUp.Size = new System.Drawing.Size(23, 24);
			this.PageUp.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.PageUp.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.PageUp.TabIndex = 163;
			this.PageUp.Click += new System.EventHandler(this.PageUp_Click);
			// 
			// lblDown
			// 
			this.lblDown.AutoSize = true;
			this.lblDown.BackColor = System.Drawing.Color.White;
			this.lblDown.Location = new System.Drawing.Point(168, 88);
			this.lblDown.Name = "lblDown";
			this.lblDown.Size = new System.Drawing.Size(34, 16);
			this.lblDown.TabIndex = 160;
			this.lblDown.Text = "Down";
			// 
			// down
			// 
			this.down.BackColor = System.Drawing.Color.Transparent;
			this.down.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.down.Depress = ((System.Drawing.Image)(resources.GetObject("down.Depress")));
			this.down.Disabled = ((System.Drawing.Image)(resources.GetObject("down.Disabled")));
			this.down.Hover = ((System.Drawing.Image)(resources.GetObject("down.Hover")));
			this.down.Image = ((System.Drawing.Image)(resources.GetObject("down.Image")));
			this.down.Location = new System.Drawing.Point(144, 80);
			this.down.Name = "down";
			this.down.Normal = ((System.Drawing.Image)(resources.GetObject("down.Normal")));
			this.down.Selected = ((System.Drawing.Image)(resources.GetObject("down.Selected")));
			this.down.Size = new System.Drawing.Size(24, 24);
			this.down.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.down.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.down.TabIndex = 159;
			this.down.Click += new System.EventHandler(this.down_Click);
			// 
			// lblRight
			// 
			this.lblRight.AutoSize = true;
			this.lblRight.BackColor = System.Drawing.Color.White;
			this.lblRight.Location = new System.Drawing.Point(208, 64);
			this.lblRight.Name = "lblRight";
			this.lblRight.Size = new System.Drawing.Size(32, 16);
			this.lblRight.TabIndex = 158;
			this.lblRight.Text = "Right";
			// 
			// right
			// 
			this.right.BackColor = System.Drawing.Color.Transparent;
			this.right.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.right.Depress = ((System.Drawing.Image)(resources.GetObject("right.Depress")));
			this.right.Disabled = ((System.Drawing.Image)(resources.GetObject("right.Disabled")));
			this.right.Hover = ((System.Drawing.Image)(resources.GetObject("right.Hover")));
			this.right.Image = ((System.Drawing.Image)(resources.GetObject("right.Image")));
			this.right.Location = new System.Drawing.Point(184, 56);
			this.right.Name = "right";
			this.right.Normal = ((System.Drawing.Image)(resources.GetObject("right.Normal")));
			this.right.Selected = ((System.Drawing.Image)(resources.GetObject("right.Selected")));
			this.right.Size = new System.Drawing.Size(24, 24);
			this.right.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.right.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.right.TabIndex = 157;
			this.right.Click += new System.EventHandler(this.right_Click);
			// 
			// lblUp
			// 
			this.lblUp.AutoSize = true;
			this.lblUp.BackColor = System.Drawing.Color.White;
			this.lblUp.Location = new System.Drawing.Point(168, 40);
			this.lblUp.Name = "lblUp";
			this.lblUp.Size = new System.Drawing.Size(19, 16);
			this.lblUp.TabIndex = 156;
			this.lblUp.Text = "Up";
			// 
			// up
			// 
			this.up.BackColor = System.Drawing.Color.Transparent;
			this.up.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.up.Depress = ((System.Drawing.Image)(resources.GetObject("up.Depress")));
			this.up.Disabled = ((System.Drawing.Image)(resources.GetObject("up.Disabled")));
			this.up.Hover = ((System.Drawing.Image)(resources.GetObject("up.Hover")));
			this.up.Image = ((System.Drawing.Image)(resources.GetObject("up.Image")));
			this.up.Location = new System.Drawing.Point(144, 32);
			this.up.Name = "up";
			this.up.Normal = ((System.Drawing.Image)(resources.GetObject("up.Normal")));
			this.up.Selected = ((System.Drawing.Image)(resources.GetObject("up.Selected")));
			this.up.Size = new System.Drawing.Size(24, 24);
			this.up.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.up.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.up.TabIndex = 155;
			this.up.Click += new System.EventHandler(this.up_Click);
			// 
			// lblLeft
			// 
			this.lblLeft.AutoSize = true;
			this.lblLeft.BackColor = System.Drawing.Color.White;
			this.lblLeft.Location = new System.Drawing.Point(80, 64);
			this.lblLeft.Name = "lblLeft";
			this.lblLeft.Size = new System.Drawing.Size(24, 16);
			this.lblLeft.TabIndex = 154;
			this.lblLeft.Text = "Left";
			// 
			// left
			// 
			this.left.BackColor = System.Drawing.Color.Transparent;
			this.left.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.left.Depress = ((System.Drawing.Image)(resources.GetObject("left.Depress")));
			this.left.Disabled = ((System.Drawing.Image)(resources.GetObject("left.Disabled")));
			this.left.Hover = ((System.Drawing.Image)(resources.GetObject("left.Hover")));
			this.left.Image = ((System.Drawing.Image)(resources.GetObject("left.Image")));
			this.left.Location = new System.Drawing.Point(104, 56);
			this.left.Name = "left";
			this.left.Normal = ((System.Drawing.Image)(resources.GetObject("left.Normal")));
			this.left.Selected = ((System.Drawing.Image)(resources.GetObject("left.Selected")));
			this.left.Size = new System.Drawing.Size(24, 24);
			this.left.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.left.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.left.TabIndex = 153;
			this.left.Click += new System.EventHandler(this.left_Click);
			// 
			// Cancel
			// 
			this.Cancel.BackColor = System.Drawing.Color.Transparent;
			this.Cancel.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.Cancel.Depress = ((System.Drawing.Image)(resources.GetObject("Cancel.Depress")));
			this.Cancel.Disabled = ((System.Drawing.Image)(resources.GetObject("Cancel.Disabled")));
			this.Cancel.Hover = ((System.Drawing.Image)(resources.GetObject("Cancel.Hover")));
			this.Cancel.Location = new System.Drawing.Point(128, 112);
			this.Cancel.Name = "Cancel";
			this.Cancel.Normal = ((System.Drawing.Image)(resources.GetObject("Cancel.Normal")));
			this.Cancel.Selected = ((System.Drawing.Image)(resources.GetObject("Cancel.Selected")));
			this.Cancel.Size = new System.Drawing.Size(56, 27);
			this.Cancel.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.Cancel.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.Cancel.TabIndex = 152;
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// Guide
			// 
			this.Guide.BackColor = System.Drawing.Color.Transparent;
			this.Guide.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.Guide.Depress = ((System.Drawing.Image)(resources.GetObject("Guide.Depress")));
			this.Guide.Disabled = ((System.Drawing.Image)(resources.GetObject("Guide.Disabled")));
			this.Guide.Hover = ((System.Drawing.Image)(resources.GetObject("Guide.Hover")));
			this.Guide.Location = new System.Drawing.Point(14, 48);
			this.Guide.Name = "Guide";
			this.Guide.Normal = ((System.Drawing.Image)(resources.GetObject("Guide.Normal")));
			this.Guide.Selected = ((System.Drawing.Image)(resources.GetObject("Guide.Selected")));
			this.Guide.Size = new System.Drawing.Size(56, 27);
			this.Guide.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.Guide.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.Guide.TabIndex = 150;
			this.Guide.Click += new System.EventHandler(this.Guide_Click);
			// 
			// info
			// 
			this.info.BackColor = System.Drawing.Color.Transparent;
			this.info.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.info.Depress = ((System.Drawing.Image)(resources.GetObject("info.Depress")));
			this.info.Disabled = ((System.Drawing.Image)(resources.GetObject("info.Disabled")));
			this.info.Hover = ((System.Drawing.Image)(resources.GetObject("info.Hover")));
			this.info.Location = new System.Drawing.Point(14, 80);
			this.info.Name = "info";
			this.info.Normal = ((System.Drawing.Image)(resources.GetObject("info.Normal")));
			this.info.Selected = ((System.Drawing.Image)(resources.GetObject("info.Selected")));
			this.info.Size = new System.Drawing.Size(56, 27);
			this.info.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.info.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.info.TabIndex = 149;
			this.info.Click += new System.EventHandler(this.info_Click);
			// 
			// TVvideo
			// 
			this.TVvideo.BackColor = System.Drawing.Color.Transparent;
			this.TVvideo.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.TVvideo.Depress = ((System.Drawing.Image)(resources.GetObject("TVvideo.Depress")));
			this.TVvideo.Disabled = ((System.Drawing.Image)(resources.GetObject("TVvideo.Disabled")));
			this.TVvideo.Hover = ((System.Drawing.Image)(resources.GetObject("TVvideo.Hover")));
			this.TVvideo.Location = new System.Drawing.Point(14, 112);
			this.TVvideo.Name = "TVvideo";
			this.TVvideo.Normal = ((System.Drawing.Image)(resources.GetObject("TVvideo.Normal")));
			this.TVvideo.Selected = ((System.Drawing.Image)(resources.GetObject("TVvideo.Selected")));
			this.TVvideo.Size = new System.Drawing.Size(64, 27);
			this.TVvideo.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.TVvideo.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.TVvideo.TabIndex = 148;
			this.TVvideo.Click += new System.EventHandler(this.TVvideo_Click);
			// 
			// Menu
			// 
			this.Menu.BackColor = System.Drawing.Color.Transparent;
			this.Menu.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.Menu.Depress = ((System.Drawing.Image)(resources.GetObject("Menu.Depress")));
			this.Menu.Disabled = ((System.Drawing.Image)(resources.GetObject("Menu.Disabled")));
			this.Menu.Hover = ((System.Drawing.Image)(resources.GetObject("Menu.Hover")));
			this.Menu.Location = new System.Drawing.Point(14, 16);
			this.Menu.Name = "Menu";
			this.Menu.Normal = ((System.Drawing.Image)(resources.GetObject("Menu.Normal")));
			this.Menu.Selected = ((System.Drawing.Image)(resources.GetObject("Menu.Selected")));
			this.Menu.Size = new System.Drawing.Size(56, 27);
			this.Menu.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.Menu.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.Menu.TabIndex = 147;
			this.Menu.Click += new System.EventHandler(this.Menu_Click);
			// 
			// grpVolume
			// 
			this.grpVolume.Controls.Add(this.comboBoxKeypad);
			this.grpVolume.Controls.Add(this.label20);
			this.grpVolume.Controls.Add(this.radioKeypad);
			this.grpVolume.Controls.Add(this.Recall);
			this.grpVolume.Controls.Add(this.panelChannel);
			this.grpVolume.Controls.Add(this.panelSetCh);
			this.grpVolume.Controls.Add(this.channelDown);
			this.grpVolume.Controls.Add(this.channelUp);
			this.grpVolume.Controls.Add(this.lblPulse);
			this.grpVolume.Controls.Add(this.lblStop);
			this.grpVolume.Controls.Add(this.lblStart);
			this.grpVolume.Controls.Add(this.pictureVol);
			this.grpVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpVolume.Location = new System.Drawing.Point(0, 40);
			this.grpVolume.Name = "grpVolume";
			this.grpVolume.Size = new System.Drawing.Size(339, 91);
			this.grpVolume.TabIndex = 155;
			this.grpVolume.TabStop = false;
			this.grpVolume.Text = "Channel";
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
			this.comboBoxKeypad.Location = new System.Drawing.Point(241, 32);
			this.comboBoxKeypad.Name = "comboBoxKeypad";
			this.comboBoxKeypad.Size = new System.Drawing.Size(48, 21);
			this.comboBoxKeypad.TabIndex = 225;
			this.comboBoxKeypad.SelectedIndexChanged += new System.EventHandler(this.comboBoxKeypad_SelectedIndexChanged);
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label20.Location = new System.Drawing.Point(192, 40);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(44, 16);
			this.label20.TabIndex = 224;
			this.label20.Text = "Keypad";
			// 
			// radioKeypad
			// 
			this.radioKeypad.BackColor = System.Drawing.Color.Transparent;
			this.radioKeypad.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioKeypad.Depress = ((System.Drawing.Image)(resources.GetObject("radioKeypad.Depress")));
			this.radioKeypad.Disabled = ((System.Drawing.Image)(resources.GetObject("radioKeypad.Disabled")));
			this.radioKeypad.Hover = ((System.Drawing.Image)(resources.GetObject("radioKeypad.Hover")));
			this.radioKeypad.Location = new System.Drawing.Point(164, 32);
			this.radioKeypad.Name = "radioKeypad";
			this.radioKeypad.Normal = ((System.Drawing.Image)(resources.GetObject("radioKeypad.Normal")));
			this.radioKeypad.Selected = ((System.Drawing.Image)(resources.GetObject("radioKeypad.Selected")));
			this.radioKeypad.Size = new System.Drawing.Size(24, 24);
			this.radioKeypad.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.radioKeypad.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.radioKeypad.TabIndex = 223;
			this.radioKeypad.Click += new System.EventHandler(this.radioKeypad_Click);
			// 
			// Recall
			// 
			this.Recall.BackColor = System.Drawing.Color.Transparent;
			this.Recall.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.Recall.Depress = ((System.Drawing.Image)(resources.GetObject("Recall.Depress")));
			this.Recall.Disabled = ((System.Drawing.Image)(resources.GetObject("Recall.Disabled")));
			this.Recall.Hover = ((System.Drawing.Image)(resources.GetObject("Recall.Hover")));
			this.Recall.Location = new System.Drawing.Point(192, 56);
			this.Recall.Name = "Recall";
			this.Recall.Normal = ((System.Drawing.Image)(resources.GetObject("Recall.Normal")));
			this.Recall.Selected = ((System.Drawing.Image)(resources.GetObject("Recall.Selected")));
			this.Recall.Size = new System.Drawing.Size(56, 27);
			this.Recall.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.Recall.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.Recall.TabIndex = 171;
			this.Recall.Click += new System.EventHandler(this.Recall_Click);
			// 
			// panelChannel
			// 
			this.panelChannel.Controls.Add(this.radioStartCh);
			this.panelChannel.Controls.Add(this.radioPulseCh);
			this.panelChannel.Controls.Add(this.radioStopCh);
			this.panelChannel.Location = new System.Drawing.Point(2, 16);
			this.panelChannel.Name = "panelChannel";
			this.panelChannel.Size = new System.Drawing.Size(28, 76);
			this.panelChannel.TabIndex = 170;
			// 
			// radioStartCh
			// 
			this.radioStartCh.BackColor = System.Drawing.Color.Transparent;
			this.radioStartCh.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioStartCh.Depress = ((System.Drawing.Image)(resources.GetObject("radioStartCh.Depress")));
			this.radioStartCh.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStartCh.Disabled")));
			this.radioStartCh.Hover = ((System.Drawing.Image)(resources.GetObject("radioStartCh.Hover")));
			this.radioStartCh.Location = new System.Drawing.Point(3, -1);
			this.radioStartCh.Name = "radioStartCh";
			this.radioStartCh.Normal = ((System.Drawing.Image)(resources.GetObject("radioStartCh.Normal")));
			this.radioStartCh.Selected = ((System.Drawing.Image)(resources.GetObject("radioStartCh.Selected")));
			this.radioStartCh.Size = new System.Drawing.Size(24, 24);
			this.radioStartCh.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.radioStartCh.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.radioStartCh.TabIndex = 171;
			this.radioStartCh.Click += new System.EventHandler(this.startChannel_click);
			// 
			// radioPulseCh
			// 
			this.radioPulseCh.BackColor = System.Drawing.Color.Transparent;
			this.radioPulseCh.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioPulseCh.Depress = ((System.Drawing.Image)(resources.GetObject("radioPulseCh.Depress")));
			this.radioPulseCh.Disabled = ((System.Drawing.Image)(resources.GetObject("radioPulseCh.Disabled")));
			this.radioPulseCh.Hover = ((System.Drawing.Image)(resources.GetObject("radioPulseCh.Hover")));
			this.radioPulseCh.Location = new System.Drawing.Point(3, 48);
			this.radioPulseCh.Name = "radioPulseCh";
			this.radioPulseCh.Normal = ((System.Drawing.Image)(resources.GetObject("radioPulseCh.Normal")));
			this.radioPulseCh.Selected = ((System.Drawing.Image)(resources.GetObject("radioPulseCh.Selected")));
			this.radioPulseCh.Size = new System.Drawing.Size(24, 24);
			this.radioPulseCh.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.radioPulseCh.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.radioPulseCh.TabIndex = 170;
			this.radioPulseCh.Click += new System.EventHandler(this.pulseChannel_click);
			// 
			// radioStopCh
			// 
			this.radioStopCh.BackColor = System.Drawing.Color.Transparent;
			this.radioStopCh.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioStopCh.Depress = ((System.Drawing.Image)(resources.GetObject("radioStopCh.Depress")));
			this.radioStopCh.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStopCh.Disabled")));
			this.radioStopCh.Hover = ((System.Drawing.Image)(resources.GetObject("radioStopCh.Hover")));
			this.radioStopCh.Location = new System.Drawing.Point(3, 24);
			this.radioStopCh.Name = "radioStopCh";
			this.radioStopCh.Normal = ((System.Drawing.Image)(resources.GetObject("radioStopCh.Normal")));
			this.radioStopCh.Selected = ((System.Drawing.Image)(resources.GetObject("radioStopCh.Selected")));
			this.radioStopCh.Size = new System.Drawing.Size(24, 24);
			this.radioStopCh.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.radioStopCh.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.radioStopCh.TabIndex = 169;
			this.radioStopCh.Click += new System.EventHandler(this.stopChannel_click);
			// 
			// panelSetCh
			// 
			this.panelSetCh.Controls.Add(this.lblSet);
			this.panelSetCh.Controls.Add(this.radioSetCh);
			this.panelSetCh.Controls.Add(this.numericChannel);
			this.panelSetCh.Location = new System.Drawing.Point(160, 8);
			this.panelSetCh.Name = "panelSetCh";
			this.panelSetCh.Size = new System.Drawing.Size(129, 24);
			this.panelSetCh.TabIndex = 169;
			// 
			// lblSet
			// 
			this.lblSet.BackColor = System.Drawing.Color.White;
			this.lblSet.Location = new System.Drawing.Point(29, 6);
			this.lblSet.Name = "lblSet";
			this.lblSet.Size = new System.Drawing.Size(24, 16);
			this.lblSet.TabIndex = 166;
			this.lblSet.Text = "Set";
			// 
			// radioSetCh
			// 
			this.radioSetCh.BackColor = System.Drawing.Color.Transparent;
			this.radioSetCh.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioSetCh.Depress = ((System.Drawing.Image)(resources.GetObject("radioSetCh.Depress")));
			this.radioSetCh.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSetCh.Disabled")));
			this.radioSetCh.Hover = ((System.Drawing.Image)(resources.GetObject("radioSetCh.Hover")));
			this.radioSetCh.Location = new System.Drawing.Point(3, 0);
			this.radioSetCh.Name = "radioSetCh";
			this.radioSetCh.Normal = ((System.Drawing.Image)(resources.GetObject("radioSetCh.Normal")));
			this.radioSetCh.Selected = ((System.Drawing.Image)(resources.GetObject("radioSetCh.Selected")));
			this.radioSetCh.Size = new System.Drawing.Size(24, 24);
			this.radioSetCh.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.radioSetCh.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.radioSetCh.TabIndex = 165;
			this.radioSetCh.Click += new System.EventHandler(this.radioSetCh_Click);
			// 
			// numericChannel
			// 
			this.numericChannel.Enabled = false;
			this.numericChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numericChannel.Location = new System.Drawing.Point(64, 3);
			this.numericChannel.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.numericChannel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericChannel.Name = "numericChannel";
			this.numericChannel.Size = new System.Drawing.Size(64, 20);
			this.numericChannel.TabIndex = 164;
			this.numericChannel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericChannel.ValueChanged += new System.EventHandler(this.numericChannel_ValueChanged);
			// 
			// channelDown
			// 
			this.channelDown.BackColor = System.Drawing.Color.Transparent;
			this.channelDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.channelDown.Depress = ((System.Drawing.Image)(resources.GetObject("channelDown.Depress")));
			this.channelDown.Disabled = ((System.Drawing.Image)(resources.GetObject("channelDown.Disabled")));
			this.channelDown.Hover = ((System.Drawing.Image)(resources.GetObject("channelDown.Hover")));
			this.channelDown.Image = ((System.Drawing.Image)(resources.GetObject("channelDown.Image")));
			this.channelDown.Location = new System.Drawing.Point(104, 65);
			this.channelDown.Name = "channelDown";
			this.channelDown.Normal = ((System.Drawing.Image)(resources.GetObject("channelDown.Normal")));
			this.channelDown.Selected = ((System.Drawing.Image)(resources.GetObject("channelDown.Selected")));
			this.channelDown.Size = new System.Drawing.Size(24, 24);
			this.channelDown.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.channelDown.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.channelDown.TabIndex = 167;
			this.channelDown.Click += new System.EventHandler(this.channelDown_click);
			// 
			// channelUp
			// 
			this.channelUp.BackColor = System.Drawing.Color.Transparent;
			this.channelUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.channelUp.Depress = ((System.Drawing.Image)(resources.GetObject("channelUp.Depress")));
			this.channelUp.Disabled = ((System.Drawing.Image)(resources.GetObject("channelUp.Disabled")));
			this.channelUp.Hover = ((System.Drawing.Image)(resources.GetObject("channelUp.Hover")));
			this.channelUp.Image = ((System.Drawing.Image)(resources.GetObject("channelUp.Image")));
			this.channelUp.Location = new System.Drawing.Point(104, 17);
			this.channelUp.Name = "channelUp";
			this.channelUp.Normal = ((System.Drawing.Image)(resources.GetObject("channelUp.Normal")));
			this.channelUp.Selected = ((System.Drawing.Image)(resources.GetObject("channelUp.Selected")));
			this.channelUp.Size = new System.Drawing.Size(24, 24);
			this.channelUp.State = Quasario.Common.Driver.C4ButtonState.AllStates;
			this.channelUp.Style = Quasario.Common.Driver.C4Style.Checkbox;
			this.channelUp.TabIndex = 166;
			this.channelUp.Click += new System.EventHandler(this.channelUp_click);
			// 
			// lblPulse
			// 
			this.lblPulse.AutoSize = true;
			this.lblPulse.BackColor = System.Drawing.Color.White;
			this.lblPulse.Location = new System.Drawing.Point(29, 72);
			this.lblPulse.Name = "lblPulse";
			this.lblPulse.Size = new System.Drawing.Size(34, 16);
			this.lblPulse.TabIndex = 161;
			this.lblPulse.Text = "Pulse";
			// 
			// lblStop
			// 
			this.lblStop.AutoSize = true;
			this.lblStop.BackColor = System.Drawing.Color.White;
			this.lblStop.Location = new System.Drawing.Point(29, 46);
			this.lblStop.Name = "lblStop";
			this.lblStop.Size = new System.Drawing.Size(28, 16);
			this.lblStop.TabIndex = 160;
			this.lblStop.Text = "Stop";
			// 
			// lblStart
			// 
			this.lblStart.AutoSize = true;
			this.lblStart.BackColor = System.Drawing.Color.White;
			this.lblStart.Location = new System.Drawing.Point(29, 20);
			this.lblStart.Name = "lblStart";
			this.lblStart.Size = new System.Drawing.Size(29, 16);
			this.lblStart.TabIndex = 159;
			this.lblStart.Text = "Start";
			// 
			// pictureVol
			// 
			this.pictureVol.BackColor = System.Drawing.Color.White;
			this.pictureVol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pictureVol.Image = ((System.Drawing.Image)(resources.GetObject("pictureVol.Image")));
			this.pictureVol.Location = new System.Drawing.Point(60, 22);
			this.pictureVol.Name = "pictureVol";
			this.pictureVol.Size = new System.Drawing.Size(72, 64);
			this.pictureVol.TabIndex = 31;
			this.pictureVol.TabStop = false;
			// 
			// CommandsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.grpVolume);
			this.Controls.Add(this.grpNavigation);
			this.Controls.Add(this.lblOff);
			this.Controls.Add(this.lblOn);
			this.Controls.Add(this.radioOff);
			this.Controls.Add(this.radioOn);
			this.Controls.Add(this.lblPower);
			this.Controls.Add(this.pictureOff);
			this.Controls.Add(this.pictureOn);
			this.Controls.Add(this.grpPVR);
			this.Name = "CommandsControl";
			this.Size = new System.Drawing.Size(344, 392);
			this.Load += new System.EventHandler(this.CommandsControl_Load);
			this.grpPVR.ResumeLayout(false);
			this.grpNavigation.ResumeLayout(false);
			this.grpVolume.ResumeLayout(false);
			this.panelChannel.ResumeLayout(false);
			this.panelSetCh.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericChannel)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion // end Designer Generated Code

		/// <summary>
		/// Raises CodeItemChanged as a driver command carrying the command's RawDescription and
		/// Data; with no handler attached the command is simply not reported.
		/// </summary>
		private void Send(DriverCommand command)
		{
			if (CodeItemChanged != null)
				CodeItemChanged(CodeItemType.driverCommand,
                    command.RawDescription,
                    command.Data);
		}

		/// <summary>
		/// Same as the overload above, but the caller provides the description text, which the Set
		/// path uses to show the chosen channel number.
		/// </summary>
		private void Send(DriverCommand command, string text)
		{
			if (CodeItemChanged != null)
				CodeItemChanged(CodeItemType.driverCommand, text, command.Data);
		}

		/// <summary>
		/// Starts with every channel input disabled; HandleCommandChoice later enables only those
		/// the chosen button needs.
		/// </summary>
		private void SetupChannelControls()
		{
			numericChannel.Enabled = false;
			comboBoxKeypad.Enabled = false;
            channelUp.Enabled = false;
            channelDown.Enabled = false;
		}

		private void CommandsControl_Load(object sender, EventArgs e)
		{
			SetupChannelControls();
			// The designer fills the combo with 13 keys, so this selects "0"; the
			// SelectedIndexChanged it raises is ignored because m_AllLoaded is still false.
			if (comboBoxKeypad.Items.Count > 0)
				comboBoxKeypad.SelectedIndex = 0;
			// From here on, keypad combo changes resend the current command.
			m_AllLoaded = true;
		}

		/// <summary>
		/// Send the driver command that belongs to the current button selection.
		/// </summary>
		private void SendCurrentCommand()
		{
			// Each case sends the command found at the int value of a Commands enum member; a
			// selection with no case sends nothing.
			switch (m_CurrentButtonSelection)
			{
                case ButtonSelections.POWER_ON:
                    Send(m_driver.Commands[(int)Commands.POWER_ON]);
                    break;
                case ButtonSelections.POWER_OFF:
                    Send(m_driver.Commands[(int)Commands.POWER_OFF]);
                    break;
                case ButtonSelections.START:
                    // The direction flag picks the variant, e.g. flag true sends CHANNEL_START_UP
                    // and false sends CHANNEL_START_DOWN; STOP and PULSE below follow the same
                    // pattern.
                    Send(m_driver.Commands[m_UpDownFlag ? (int)Commands.CHANNEL_START_UP : (int)Commands.CHANNEL_START_DOWN]);
                    break;
                case ButtonSelections.STOP:
                    Send(m_driver.Commands[m_UpDownFlag ? (int)Commands.CHANNEL_STOP_UP : (int)Commands.CHANNEL_STOP_DOWN]);
                    break;
                case ButtonSelections.PULSE:
                    Send(m_driver.Commands[m_UpDownFlag ? (int)Commands.CHANNEL_PULSE_UP : (int)Commands.CHANNEL_PULSE_DOWN]);
                    break;
                case ButtonSelections.SET:
                    // Set reuses the driver's CHANNEL_DIRECT command object and fills in the
                    // channel from numericChannel, whose designer range is 1 to 9999.
                    var set_cmd = m_driver.Commands[(int)Commands.CHANNEL_DIRECT];
                    var set_param = numericChannel.Value.ToString();
                    // Shows the chosen number in the description, e.g. value 42 replaces each
                    // "INTEGER" in RawDescription with "42".
                    var set_newDescr = set_cmd.RawDescription.Replace("INTEGER", set_param);
                    // Attaches the value as a static CHANNEL parameter of type INTEGER to the
                    // command object before its Data is sent.
                    set_cmd.AddStaticParameter("CHANNEL", "INTEGER", set_param);
                    // Sends the edited description rather than RawDescription.
                    Send(set_cmd, set_newDescr);
                    break;
                case ButtonSelections.KEYPAD:
					// After Load has selected index 0, SelectedItem holds one of the 13 designer
					// strings; each is matched to its key command below, and any unmatched string
					// sends nothing.
					string strKey = comboBoxKeypad.SelectedItem.ToString();
					switch (strKey)
					{
                        case "0":
							Send(m_driver.Commands[(int)Commands.KEYPAD_0]);
                            break;
                        case "1":
							Send(m_driver.Commands[(int)Commands.KEYPAD_1]);
							break;
                        case "2":
                            Send(m_driver.Commands[(int)Commands.KEYPAD_2]);
                            break;
                        case "3":
                            Send(m_driver.Commands[(int)Commands.KEYPAD_3]);
                            break;
                        case "4":
                            Send(m_driver.Commands[(int)Commands.KEYPAD_4]);
                            break;
                        case "5":
                            Send(m_driver.Commands[(int)Commands.KEYPAD_5]);
                            break;
                        case "6":
                            Send(m_driver.Commands[(int)Commands.KEYPAD_6]);
                            break;
                        case "7":
                            Send(m_driver.Commands[(int)Commands.KEYPAD_7]);
                            break;
                        case "8":
                            Send(m_driver.Commands[(int)Commands.KEYPAD_8]);
                            break;
                        case "9":
                            Send(m_driver.Commands[(int)Commands.KEYPAD_9]);
                            break;
                        case "#":
                            Send(m_driver.Commands[(int)Commands.KEYPAD_POUND]);
                            break;
                        case "*":
							Send(m_driver.Commands[(int)Commands.KEYPAD_STAR]);
							break;
                        case "-":
							Send(m_driver.Commands[(int)Commands.KEYPAD_DASH]);
							break;
					}
					break;
                case ButtonSelections.RECALL:
					Send(m_driver.Commands[(int)Commands.RECALL]);
					break;
				case ButtonSelections.MENU:
					Send(m_driver.Commands[(int)Commands.MENU]);
					break;
				case ButtonSelections.GUIDE:
					Send(m_driver.Commands[(int)Commands.GUIDE]);
					break;
				case ButtonSelections.INFO:
					Send(m_driver.Commands[(int)Commands.INFO]);
					break;
				case ButtonSelections.TVVIDEO:
					Send(m_driver.Commands[(int)Commands.TV_VIDEO]);
					break;
				case ButtonSelections.ENTER:
					Send(m_driver.Commands[(int)Commands.SELECT]);
					break;
				case ButtonSelections.UP:
					Send(m_driver.Commands[(int)Commands.NAV_UP]);
					break;
				case ButtonSelections.DOWN:
					Send(m_driver.Commands[(int)Commands.NAV_DOWN]);
					break;
				case ButtonSelections.LEFT:
					Send(m_driver.Commands[(int)Commands.NAV_LEFT]);
					break;
				case ButtonSelections.RIGHT:
					Send(m_driver.Commands[(int)Commands.NAV_RIGHT]);
					break;
				case ButtonSelections.CANCEL:
					Send(m_driver.Commands[(int)Commands.CANCEL]);
					break;
				case ButtonSelections.PAGE_UP:
					Send(m_driver.Commands[(int)Commands.PAGE_UP]);
					break;
				case ButtonSelections.PAGE_DOWN:
					Send(m_driver.Commands[(int)Commands.PAGE_DOWN]);
					break;
				case ButtonSelections.DVR:
					Send(m_driver.Commands[(int)Commands.DVR]);
					break;
				case ButtonSelections.DVR_SKIP_REV:
					Send(m_driver.Commands[(int)Commands.DVR_SKIP_REV]);
					break;
				case ButtonSelections.DVR_SCAN_REV:
					Send(m_driver.Commands[(int)Commands.DVR_SCAN_REV]);
					break;
				case ButtonSelections.DVR_PLAY:
					Send(m_driver.Commands[(int)Commands.DVR_PLAY]);
					break;
				case ButtonSelections.DVR_PAUSE:
					Send(m_driver.Commands[(int)Commands.DVR_PAUSE]);
					break;
				case ButtonSelections.DVR_STOP:
					Send(m_driver.Commands[(int)Commands.DVR_STOP]);
					break;
				case ButtonSelections.DVR_SCAN:
					Send(m_driver.Commands[(int)Commands.DVR_SCAN]);
					break;
				case ButtonSelections.DVR_SKIP:
					Send(m_driver.Commands[(int)Commands.DVR_SKIP]);
					break;
				case ButtonSelections.DVR_RECORD:
					Send(m_driver.Commands[(int)Commands.DVR_RECORD]);
					break;
			}
		}

		/// <summary>
		/// Each button listed is checked only when the current selection matches it. The channel up
		/// and down buttons instead mirror m_UpDownFlag, so one of them is always checked whatever
		/// the selection.
		/// </summary>
		private void HighlightChosenButton()
		{
			radioOn.Checked = m_CurrentButtonSelection == ButtonSelections.POWER_ON;
			radioOff.Checked = m_CurrentButtonSelection == ButtonSelections.POWER_OFF;
			radioStartCh.Checked = m_CurrentButtonSelection == ButtonSelections.START;
			radioStopCh.Checked = m_CurrentButtonSelection == ButtonSelections.STOP;
			radioPulseCh.Checked = m_CurrentButtonSelection == ButtonSelections.PULSE;
			channelUp.Checked = m_UpDownFlag;
			channelDown.Checked = !m_UpDownFlag;
			radioSetCh.Checked = m_CurrentButtonSelection == ButtonSelections.SET;
			radioKeypad.Checked = m_CurrentButtonSelection == ButtonSelections.KEYPAD;
			Menu.Checked = m_CurrentButtonSelection == ButtonSelections.MENU;
			Guide.Checked = m_CurrentButtonSelection == ButtonSelections.GUIDE;
			info.Checked = m_CurrentButtonSelection == ButtonSelections.INFO;
			TVvideo.Checked = m_CurrentButtonSelection == ButtonSelections.TVVIDEO;
			cmdEnter.Checked = m_CurrentButtonSelection == ButtonSelections.ENTER;
			up.Checked = m_CurrentButtonSelection == ButtonSelections.UP;
			down.Checked = m_CurrentButtonSelection == ButtonSelections.DOWN;
			left.Checked = m_CurrentButtonSelection == ButtonSelections.LEFT;
			right.Checked = m_CurrentButtonSelection == ButtonSelections.RIGHT;
			Cancel.Checked = m_CurrentButtonSelection == ButtonSelections.CANCEL;
			PageUp.Checked = m_CurrentButtonSelection == ButtonSelections.PAGE_UP;
			pageDown.Checked = m_CurrentButtonSelection == ButtonSelections.PAGE_DOWN;
			PVR.Checked = m_CurrentButtonSelection == ButtonSelections.DVR;
			skipReverse.Checked = m_CurrentButtonSelection == ButtonSelections.DVR_SKIP_REV;
			scanReverse.Checked = m_CurrentButtonSelection == ButtonSelections.DVR_SCAN_REV;
			play.Checked = m_CurrentButtonSelection == ButtonSelections.DVR_PLAY;
			pause.Checked = m_CurrentButtonSelection == ButtonSelections.DVR_PAUSE;
			stop.Checked = m_CurrentButtonSelection == ButtonSelections.DVR_STOP;
			scanForward.Checked = m_CurrentButtonSelection == ButtonSelections.DVR_SCAN;
			skipForward.Checked = m_CurrentButtonSelection == ButtonSelections.DVR_SKIP;
			record.Checked = m_CurrentButtonSelection == ButtonSelections.DVR_RECORD;
		}
		/// <summary>
		/// Handle all the UI actions
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void radioOn_Click(object sender, System.EventArgs e)
		{
			this.HandleCommandChoice(ButtonSelections.POWER_ON);
		}

		private void radioOff_Click(object sender, System.EventArgs e)
		{
			this.HandleCommandChoice(ButtonSelections.POWER_OFF);
		}

		/// <summary>
		/// Changes only the direction, not the selection, then resends; this button is enabled only
		/// while START, STOP or PULSE is chosen, so the resend picks that command's up variant.
		/// </summary>
		private void channelUp_click(object sender, System.EventArgs e)
		{	
			m_UpDownFlag = true;
			SendCurrentCommand();
			HighlightChosenButton();
		}

		/// <summary>
		/// Mirror of channelUp_click: switches to the down variant of the current start, stop or
		/// pulse command and resends it.
		/// </summary>
		private void channelDown_click(object sender, System.EventArgs e)
		{
			m_UpDownFlag = false;
			SendCurrentCommand();
			HighlightChosenButton();
		}

		private void startChannel_click(object sender, System.EventArgs e)
		{
			this.HandleCommandChoice(ButtonSelections.START);
		}

		private void stopChannel_click(object sender, System.EventArgs e)
		{
			this.HandleCommandChoice(ButtonSelections.STOP);
		}

		private void pulseChannel_click(object sender, System.EventArgs e)
		{
			this.HandleCommandChoice(ButtonSelections.PULSE);
		}

		private void PageUp_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.PAGE_UP);
		}

		private void pageDown_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.PAGE_DOWN);
		}

		private void Enter_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.ENTER);
		}

		private void up_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.UP);
		}

		private void left_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.LEFT);
		}

		private void right_Click(object sender, System.EventArgs e)
		{			
			HandleCommandChoice(ButtonSelections.RIGHT);
		}

		private void down_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.DOWN);
		}

		private void Recall_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.RECALL);
		}

		private void Cancel_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.CANCEL);
		}

		private void info_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.INFO);
		}

		private void Menu_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.MENU);
		}

		private void Guide_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.GUIDE);
		}

		private void TVvideo_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.TVVIDEO);
		}

		private void PVR_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.DVR);
		}

		private void skipReverse_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.DVR_SKIP_REV);
		}

		private void scanReverse_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.DVR_SCAN_REV);
		}

		private void play_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.DVR_PLAY);
		}

		private void pause_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.DVR_PAUSE);
		}

		private void stop_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.DVR_STOP);
		}

		private void scanForward_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.DVR_SCAN);
		}

		private void skipForward_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.DVR_SKIP);
		}

		private void record_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.DVR_RECORD);
		}

		private void radioSetCh_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.SET);
		}

		private void radioKeypad_Click(object sender, System.EventArgs e)
		{
			HandleCommandChoice(ButtonSelections.KEYPAD);
		}
		/// <summary>
		/// Guarded by m_AllLoaded so the selection set in Load sends nothing; the combo is enabled
		/// only for KEYPAD, so later changes send the newly chosen key.
		/// </summary>
		private void comboBoxKeypad_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_AllLoaded)
				SendCurrentCommand();
		}

		/// <summary>
		/// Has no load guard; the control is enabled only while SET is chosen, so a change resends
		/// CHANNEL_DIRECT with the new number.
		/// </summary>
		private void numericChannel_ValueChanged(object sender, System.EventArgs e)
		{
			SendCurrentCommand();
		}

		/// <summary>
		/// The single path for button clicks. Store the choice first, because the enable rules,
		/// SendCurrentCommand and HighlightChosenButton all read m_CurrentButtonSelection.
		/// </summary>
		private void HandleCommandChoice(ButtonSelections CommandChoice)
		{
			m_CurrentButtonSelection = CommandChoice;
			comboBoxKeypad.Enabled = m_CurrentButtonSelection == ButtonSelections.KEYPAD;
			numericChannel.Enabled = m_CurrentButtonSelection == ButtonSelections.SET;
			// Both direction buttons are enabled together, only for the three channel modes; e.g.
			// clicking Stop disables the keypad and numeric inputs, enables up and down, and with
			// the flag true sends CHANNEL_STOP_UP.
			channelUp.Enabled = channelDown.Enabled = CommandChoice == ButtonSelections.START || CommandChoice == ButtonSelections.STOP || CommandChoice == ButtonSelections.PULSE;
			SendCurrentCommand();
			// Runs after sending, so the checked buttons match the command just reported.
			HighlightChosenButton();
		}
	}
}
