/*
 * A WinForms control that turns clicks on tuner-style buttons into driver commands and raises
 * CodeItemChanged with a description text and the command data. The constructor builds the child
 * controls, then stores the driver. Load checks the driver's initialization, fills the input list,
 * and disables the toggle, input-set, preset and digit controls the driver cannot serve. Each
 * handler clears the checked state of unrelated buttons, looks up a DriverCommand by the name of a
 * Command value, may add a static parameter, and hands it to Send. Channel-move commands depend on
 * two shared fields, mode and direction, which ShowChannelSetMove combines.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace tuner
{
	/// <summary>
	/// Summary description for CommandsControl.
	/// </summary>
	public class CommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{	
		private System.ComponentModel.Container components;

		private C4Button buttonOff;
		private System.Windows.Forms.GroupBox groupBox2;
		
		private System.Windows.Forms.Panel panel1;
		
		private System.Windows.Forms.NumericUpDown numericPreset;
		private C4Button buttonPreset;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private C4Button buttonPresetUp;
		private C4Button buttonPresetDown;

		/// <summary>
		/// True selects the up command and false the down command. Together with the mode, the
		/// defaults give pulse-up until the user changes either.
		/// </summary>
		private bool m_ChannelSetDirection = true;

		private MoveModes m_ChannelSetMode = MoveModes.MODE_PULSE;

		/// <summary>
		/// Supplies the command table, the input list and the capability flags read in Load.
		/// </summary>
		private readonly Driver m_driver;
		private Quasario.Common.Driver.C4Button buttonOn;
		private Quasario.Common.Driver.C4Button zero;
		private Quasario.Common.Driver.C4Button nine;
		private Quasario.Common.Driver.C4Button eight;
		private Quasario.Common.Driver.C4Button seven;
		private Quasario.Common.Driver.C4Button six;
		private Quasario.Common.Driver.C4Button five;
		private Quasario.Common.Driver.C4Button four;
		private Quasario.Common.Driver.C4Button three;
		private Quasario.Common.Driver.C4Button two;
		private Quasario.Common.Driver.C4Button one;
        private System.Windows.Forms.GroupBox grpChannelSet;
		private System.Windows.Forms.Label lblPulse;
		private System.Windows.Forms.Label lblStop;
		private System.Windows.Forms.Label lblStart;
		private Quasario.Common.Driver.C4Button radioStartChannelSet;
        private Quasario.Common.Driver.C4Button radioPulseChannelSet;
		private Quasario.Common.Driver.C4Button radioStopChannelSet;
		private System.Windows.Forms.Label lblSet;
		private Quasario.Common.Driver.C4Button radioSetChannel;
		private Label OffLabel;
		private Label OnLabel;
		private Label PowerLabel;
		private PictureBox OffPictureBox;
		private PictureBox OnPictureBox;
		private Label ToggleInputLabel;
		private C4Button c4Button7;
		private Label SetInputLabel;
		private ComboBox SetInputCombo;
		private C4Button ChannelSetUp;
		private C4Button ChannelSetDown;
		private C4Button radoInputToggle;
		private C4Button radioInputSet;
		private PictureBox pictureChannelSet;
		private NumericUpDown numericSetChannel;
		private Label PresetDown_label;
		private Label PresetUp_label;
		private C4Button StartSearchButton;
		private C4Button SearchDownButton;
		private Label SearchUpLabel;
		private Label SearchDownLabel;
		private Label SetPresetLabel;

		public CommandsControl(Driver driver)
		{
			// Handlers wired here read m_driver, which is assigned only after this call returns.
			// In InitializeComponent, each numeric box gets its initial Value before its
			// ValueChanged handler is attached, so those assignments send nothing.
			InitializeComponent();			
			m_driver=driver;		
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}		
	
		#region Component Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CommandsControl));
			this.OffLabel = new System.Windows.Forms.Label();
			this.OnLabel = new System.Windows.Forms.Label();
			this.buttonOff = new Quasario.Common.Driver.C4Button();
			this.PowerLabel = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.buttonPresetDown = new Quasario.Common.Driver.C4Button();
			this.PresetDown_label = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.buttonPresetUp = new Quasario.Common.Driver.C4Button();
			this.PresetUp_label = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.numericPreset = new System.Windows.Forms.NumericUpDown();
			this.SetPresetLabel = new System.Windows.Forms.Label();
			this.buttonPreset = new Quasario.Common.Driver.C4Button();
			this.OffPictureBox = new System.Windows.Forms.PictureBox();
			this.OnPictureBox = new System.Windows.Forms.PictureBox();
			this.buttonOn = new Quasario.Common.Driver.C4Button();
			this.zero = new Quasario.Common.Driver.C4Button();
			this.nine = new Quasario.Common.Driver.C4Button();
			this.eight = new Quasario.Common.Driver.C4Button();
			this.seven = new Quasario.Common.Driver.C4Button();
			this.six = new Quasario.Common.Driver.C4Button();
			this.five = new Quasario.Common.Driver.C4Button();
			this.four = new Quasario.Common.Driver.C4Button();
			this.three = new Quasario.Common.Driver.C4Button();
			this.two = new Quasario.Common.Driver.C4Button();
			this.one = new Quasario.Common.Driver.C4Button();
			this.grpChannelSet = new System.Windows.Forms.GroupBox();
			this.lblPulse = new System.Windows.Forms.Label();
			this.lblStop = new System.Windows.Forms.Label();
			this.lblStart = new System.Windows.Forms.Label();
			this.radioStartChannelSet = new Quasario.Common.Driver.C4Button();
			this.ChannelSetDown = new Quasario.Common.Driver.C4Button();
			this.ChannelSetUp = new Quasario.Common.Driver.C4Button();
			this.pictureChannelSet = new System.Windows.Forms.PictureBox();
			this.c4Button7 = new Quasario.Common.Driver.C4Button();
			this.radioSetChannel = new Quasario.Common.Driver.C4Button();
			this.lblSet = new System.Windows.Forms.Label();
			this.numericSetChannel = new System.Windows.Forms.NumericUpDown();
			this.radioPulseChannelSet = new Quasario.Common.Driver.C4Button();
			this.radioStopChannelSet = new Quasario.Common.Driver.C4Button();
			this.StartSearchButton = new Quasario.Common.Driver.C4Button();
			this.SearchDownButton = new Quasario.Common.Driver.C4Button();
			this.radoInputToggle = new Quasario.Common.Driver.C4Button();
			this.ToggleInputLabel = new System.Windows.Forms.Label();
			this.radioInputSet = new Quasario.Common.Driver.C4Button();
			this.SetInputLabel = new System.Windows.Forms.Label();
			this.SetInputCombo = new System.Windows.Forms.ComboBox();
			this.SearchUpLabel = new System.Windows.Forms.Label();
			this.SearchDownLabel = new System.Windows.Forms.Label();
			this.groupBox2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericPreset)).BeginInit();
			this.grpChannelSet.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericSetChannel)).BeginInit();
			this.SuspendLayout();
			// 
			// OffLabel
			// 
			this.OffLabel.AutoSize = true;
			this.OffLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.OffLabel.Location = new System.Drawing.Point(200, 11);
			this.OffLabel.Name = "OffLabel";
			this.OffLabel.Size = new System.Drawing.Size(20, 16);
			this.OffLabel.TabIndex = 61;
			this.OffLabel.Text = "Off";
			// 
			// OnLabel
			// 
			this.OnLabel.AutoSize = true;
			this.OnLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.OnLabel.Location = new System.Drawing.Point(96, 11);
			this.OnLabel.Name = "OnLabel";
			this.OnLabel.Size = new System.Drawing.Size(20, 16);
			this.OnLabel.TabIndex = 60;
			this.OnLabel.Text = "On";
			// 
			// buttonOff
			// 
			this.buttonOff.BackColor = System.Drawing.Color.Transparent;
			this.buttonOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonOff.Depress = ((System.Drawing.Image)(resources.GetObject("buttonOff.Depress")));
			this.buttonOff.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonOff.Disabled")));
			this.buttonOff.Hover = ((System.Drawing.Image)(resources.GetObject("buttonOff.Hover")));
			this.buttonOff.Location = new System.Drawing.Point(176, 6);
			this.buttonOff.Name = "buttonOff";
			this.buttonOff.Normal = ((System.Drawing.Image)(resources.GetObject("buttonOff.Normal")));
			this.buttonOff.Selected = ((System.Drawing.Image)(resources.GetObject("buttonOff.Selected")));
			this.buttonOff.Size = new System.Drawing.Size(24, 24);
			this.buttonOff.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.buttonOff.Style = Quasario.Common.Driver.C4Style.FlipHorizontal;
			this.buttonOff.TabIndex = 59;
			this.buttonOff.Click += new System.EventHandler(this.PowerOff_click);
			// 
			// PowerLabel
			// 
			this.PowerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PowerLabel.Location = new System.Drawing.Point(8, 14);
			this.PowerLabel.Name = "PowerLabel";
			this.PowerLabel.Size = new System.Drawing.Size(48, 16);
			this.PowerLabel.TabIndex = 82;
			this.PowerLabel.Text = "Power";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.panel3);
			this.groupBox2.Controls.Add(this.panel2);
			this.groupBox2.Controls.Add(this.panel1);
			this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(8, 272);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(312, 96);
			this.groupBox2.TabIndex = 84;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Preset";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.buttonPresetDown);
			this.panel3.Controls.Add(this.PresetDown_label);
			this.panel3.Location = new System.Drawing.Point(8, 64);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(240, 24);
			this.panel3.TabIndex = 89;
			// 
			// buttonPresetDown
			// 
			this.buttonPresetDown.BackColor = System.Drawing.Color.Transparent;
			this.buttonPresetDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPresetDown.Depress = ((System.Drawing.Image)(resources.GetObject("buttonPresetDown.Depress")));
			this.buttonPresetDown.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonPresetDown.Disabled")));
			this.buttonPresetDown.Hover = ((System.Drawing.Image)(resources.GetObject("buttonPresetDown.Hover")));
			this.buttonPresetDown.Location = new System.Drawing.Point(0, 4);
			this.buttonPresetDown.Name = "buttonPresetDown";
			this.buttonPresetDown.Normal = ((System.Drawing.Image)(resources.GetObject("buttonPresetDown.Normal")));
			this.buttonPresetDown.Selected = ((System.Drawing.Image)(resources.GetObject("buttonPresetDown.Selected")));
			this.buttonPresetDown.Size = new System.Drawing.Size(24, 24);
			this.buttonPresetDown.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.buttonPresetDown.Style = Quasario.Common.Driver.C4Style.FlipHorizontal;
			this.buttonPresetDown.TabIndex = 103;
			this.buttonPresetDown.Click += new System.EventHandler(this.PresetDown_click);
			// 
			// PresetDown_label
			// 
			this.PresetDown_label.AutoSize = true;
			this.PresetDown_label.Location = new System.Drawing.Point(32, 8);
			this.PresetDown_label.Name = "PresetDown_label";
			this.PresetDown_label.Size = new System.Drawing.Size(34, 16);
			this.PresetDown_label.TabIndex = 86;
			this.PresetDown_label.Text = "Down";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.buttonPresetUp);
			this.panel2.Controls.Add(this.PresetUp_label);
			this.panel2.Location = new System.Drawing.Point(8, 40);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(232, 24);
			this.panel2.TabIndex = 88;
			// 
			// buttonPresetUp
			// 
			this.buttonPresetUp.BackColor = System.Drawing.Color.Transparent;
			this.buttonPresetUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPresetUp.Depress = ((System.Drawing.Image)(resources.GetObject("buttonPresetUp.Depress")));
			this.buttonPresetUp.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonPresetUp.Disabled")));
			this.buttonPresetUp.Hover = ((System.Drawing.Image)(resources.GetObject("buttonPresetUp.Hover")));
			this.buttonPresetUp.Location = new System.Drawing.Point(0, 4);
			this.buttonPresetUp.Name = "buttonPresetUp";
			this.buttonPresetUp.Normal = ((System.Drawing.Image)(resources.GetObject("buttonPresetUp.Normal")));
			this.buttonPresetUp.Selected = ((System.Drawing.Image)(resources.GetObject("buttonPresetUp.Selected")));
			this.buttonPresetUp.Size = new System.Drawing.Size(24, 24);
			this.buttonPresetUp.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.buttonPresetUp.Style = Quasario.Common.Driver.C4Style.FlipHorizontal;
			this.buttonPresetUp.TabIndex = 102;
			this.buttonPresetUp.Click += new System.EventHandler(this.PresetUp_click);
			// 
			// PresetUp_label
			// 
			this.PresetUp_label.AutoSize = true;
			this.PresetUp_label.Location = new System.Drawing.Point(32, 8);
			this.PresetUp_label.Name = "PresetUp_label";
			this.PresetUp_label.Size = new System.Drawing.Size(19, 16);
			this.PresetUp_label.TabIndex = 84;
			this.PresetUp_label.Text = "Up";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.numericPreset);
			this.panel1.Controls.Add(this.SetPresetLabel);
			this.panel1.Controls.Add(this.buttonPreset);
			this.panel1.Location = new System.Drawing.Point(8, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(232, 24);
			this.panel1.TabIndex = 87;
			// 
			// numericPreset
			// 
			this.numericPreset.Location = new System.Drawing.Point(112, 0);
			this.numericPreset.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.numericPreset.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericPreset.Name = "numericPreset";
			this.numericPreset.Size = new System.Drawing.Size(48, 20);
			this.numericPreset.TabIndex = 89;
			this.numericPreset.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericPreset.ValueChanged += new System.EventHandler(this.NumericPreset_ValueChanged);
			// 
			// SetPresetLabel
			// 
			this.SetPresetLabel.AutoSize = true;
			this.SetPresetLabel.Location = new System.Drawing.Point(32, 2);
			this.SetPresetLabel.Name = "SetPresetLabel";
			this.SetPresetLabel.Size = new System.Drawing.Size(22, 16);
			this.SetPresetLabel.TabIndex = 88;
			this.SetPresetLabel.Text = "Set";
			// 
			// buttonPreset
			// 
			this.buttonPreset.BackColor = System.Drawing.Color.Transparent;
			this.buttonPreset.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPreset.Depress = ((System.Drawing.Image)(resources.GetObject("buttonPreset.Depress")));
			this.buttonPreset.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonPreset.Disabled")));
			this.buttonPreset.Hover = ((System.Drawing.Image)(resources.GetObject("buttonPreset.Hover")));
			this.buttonPreset.Location = new System.Drawing.Point(0, -2);
			this.buttonPreset.Name = "buttonPreset";
			this.buttonPreset.Normal = ((System.Drawing.Image)(resources.GetObject("buttonPreset.Normal")));
			this.buttonPreset.Selected = ((System.Drawing.Image)(resources.GetObject("buttonPreset.Selected")));
			this.buttonPreset.Size = new System.Drawing.Size(24, 24);
			this.buttonPreset.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.buttonPreset.Style = Quasario.Common.Driver.C4Style.FlipHorizontal;
			this.buttonPreset.TabIndex = 87;
			this.buttonPreset.Click += new System.EventHandler(this.ButtonPreset_click);
			// 
			// OffPictureBox
			// 
			this.OffPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("OffPictureBox.Image")));
			this.OffPictureBox.Location = new System.Drawing.Point(230, 4);
			this.OffPictureBox.Name = "OffPictureBox";
			this.OffPictureBox.Size = new System.Drawing.Size(32, 32);
			this.OffPictureBox.TabIndex = 86;
			this.OffPictureBox.TabStop = false;
			// 
			// OnPictureBox
			// 
			this.OnPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("OnPictureBox.Image")));
			this.OnPictureBox.Location = new System.Drawing.Point(125, 5);
			this.OnPictureBox.Name = "OnPictureBox";
			this.OnPictureBox.Size = new System.Drawing.Size(32, 32);
			this.OnPictureBox.TabIndex = 87;
			this.OnPictureBox.TabStop = false;
			// 
			// buttonOn
			// 
			this.buttonOn.AutoCheck = false;
			this.buttonOn.BackColor = System.Drawing.Color.Transparent;
			this.buttonOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonOn.Depress = ((System.Drawing.Image)(resources.GetObject("buttonOn.Depress")));
			this.buttonOn.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonOn.Disabled")));
			this.buttonOn.Hover = ((System.Drawing.Image)(resources.GetObject("buttonOn.Hover")));
			this.buttonOn.Location = new System.Drawing.Point(64, 6);
			this.buttonOn.Name = "buttonOn";
			this.buttonOn.Normal = ((System.Drawing.Image)(resources.GetObject("buttonOn.Normal")));
			this.buttonOn.Selected = ((System.Drawing.Image)(resources.GetObject("buttonOn.Selected")));
			this.buttonOn.Size = new System.Drawing.Size(24, 22);
			this.buttonOn.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.buttonOn.Style = Quasario.Common.Driver.C4Style.FlipHorizontal;
			this.buttonOn.TabIndex = 98;
			this.buttonOn.Click += new System.EventHandler(this.PowerOn_click);
			// 
			// zero
			// 
			this.zero.BackColor = System.Drawing.Color.Transparent;
			this.zero.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.zero.Depress = ((System.Drawing.Image)(resources.GetObject("zero.Depress")));
			this.zero.Disabled = ((System.Drawing.Image)(resources.GetObject("zero.Disabled")));
			this.zero.Hover = ((System.Drawing.Image)(resources.GetObject("zero.Hover")));
			this.zero.Location = new System.Drawing.Point(288, 376);
			this.zero.Name = "zero";
			this.zero.Normal = ((System.Drawing.Image)(resources.GetObject("zero.Normal")));
			this.zero.Selected = ((System.Drawing.Image)(resources.GetObject("zero.Selected")));
			this.zero.Size = new System.Drawing.Size(32, 26);
			this.zero.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.zero.Style = Quasario.Common.Driver.C4Style.Normal;
			this.zero.TabIndex = 214;
			this.zero.Tag = "0";
			this.zero.Click += new System.EventHandler(this.HandleDigit_click);
			// 
			// nine
			// 
			this.nine.BackColor = System.Drawing.Color.Transparent;
			this.nine.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.nine.Depress = ((System.Drawing.Image)(resources.GetObject("nine.Depress")));
			this.nine.Disabled = ((System.Drawing.Image)(resources.GetObject("nine.Disabled")));
			this.nine.Hover = ((System.Drawing.Image)(resources.GetObject("nine.Hover")));
			this.nine.Location = new System.Drawing.Point(256, 376);
			this.nine.Name = "nine";
			this.nine.Normal = ((System.Drawing.Image)(resources.GetObject("nine.Normal")));
			this.nine.Selected = ((System.Drawing.Image)(resources.GetObject("nine.Selected")));
			this.nine.Size = new System.Drawing.Size(32, 26);
			this.nine.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.nine.Style = Quasario.Common.Driver.C4Style.Normal;
			this.nine.TabIndex = 213;
			this.nine.Tag = "9";
			this.nine.Click += new System.EventHandler(this.HandleDigit_click);
			// 
			// eight
			// 
			this.eight.BackColor = System.Drawing.Color.Transparent;
			this.eight.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.eight.Depress = ((System.Drawing.Image)(resources.GetObject("eight.Depress")));
			this.eight.Disabled = ((System.Drawing.Image)(resources.GetObject("eight.Disabled")));
			this.eight.Hover = ((System.Drawing.Image)(resources.GetObject("eight.Hover")));
			this.eight.Location = new System.Drawing.Point(224, 376);
			this.eight.Name = "eight";
			this.eight.Normal = ((System.Drawing.Image)(resources.GetObject("eight.Normal")));
			this.eight.Selected = ((System.Drawing.Image)(resources.GetObject("eight.Selected")));
			this.eight.Size = new System.Drawing.Size(32, 26);
			this.eight.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.eight.Style = Quasario.Common.Driver.C4Style.Normal;
			this.eight.TabIndex = 212;
			this.eight.Tag = "8";
			this.eight.Click += new System.EventHandler(this.HandleDigit_click);
			// 
			// seven
			// 
			this.seven.BackColor = System.Drawing.Color.Transparent;
			this.seven.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.seven.Depress = ((System.Drawing.Image)(resources.GetObject("seven.Depress")));
			this.seven.Disabled = ((System.Drawing.Image)(resources.GetObject("seven.Disabled")));
			this.seven.Hover = ((System.Drawing.Image)(resources.GetObject("seven.Hover")));
			this.seven.Location = new System.Drawing.Point(192, 376);
			this.seven.Name = "seven";
			this.seven.Normal = ((System.Drawing.Image)(resources.GetObject("seven.Normal")));
			this.seven.Selected = ((System.Drawing.Image)(resources.GetObject("seven.Selected")));
			this.seven.Size = new System.Drawing.Size(32, 26);
			this.seven.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.seven.Style = Quasario.Common.Driver.C4Style.Normal;
			this.seven.TabIndex = 211;
			this.seven.Tag = "7";
			this.seven.Click += new System.EventHandler(this.HandleDigit_click);
			// 
			// six
			// 
			this.six.BackColor = System.Drawing.Color.Transparent;
			this.six.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.six.Depress = ((System.Drawing.Image)(resources.GetObject("six.Depress")));
			this.six.Disabled = ((System.Drawing.Image)(resources.GetObject("six.Disabled")));
			this.six.Hover = ((System.Drawing.Image)(resources.GetObject("six.Hover")));
			this.six.Location = new System.Drawing.Point(160, 376);
			this.six.Name = "six";
			this.six.Normal = ((System.Drawing.Image)(resources.GetObject("six.Normal")));
			this.six.Selected = ((System.Drawing.Image)(resources.GetObject("six.Selected")));
			this.six.Size = new System.Drawing.Size(32, 27);
			this.six.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.six.Style = Quasario.Common.Driver.C4Style.Normal;
			this.six.TabIndex = 210;
			this.six.Tag = "6";
			this.six.Click += new System.EventHandler(this.HandleDigit_click);
			// 
			// five
			// 
			this.five.BackColor = System.Drawing.Color.Transparent;
			this.five.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.five.Depress = ((System.Drawing.Image)(resources.GetObject("five.Depress")));
			this.five.Disabled = ((System.Drawing.Image)(resources.GetObject("five.Disabled")));
			this.five.Hover = ((System.Drawing.Image)(resources.GetObject("five.Hover")));
			this.five.Location = new System.Drawing.Point(128, 376);
			this.five.Name = "five";
			this.five.Normal = ((System.Drawing.Image)(resources.GetObject("five.Normal")));
			this.five.Selected = ((System.Drawing.Image)(resources.GetObject("five.Selected")));
			this.five.Size = new System.Drawing.Size(32, 27);
			this.five.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.five.Style = Quasario.Common.Driver.C4Style.Normal;
			this.five.TabIndex = 209;
			this.five.Tag = "5";
			this.five.Click += new System.EventHandler(this.HandleDigit_click);
			// 
			// four
			// 
			this.four.BackColor = System.Drawing.Color.Transparent;
			this.four.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.four.Depress = ((System.Drawing.Image)(resources.GetObject("four.Depress")));
			this.four.Disabled = ((System.Drawing.Image)(resources.GetObject("four.Disabled")));
			this.four.Hover = ((System.Drawing.Image)(resources.GetObject("four.Hover")));
			this.four.Location = new System.Drawing.Point(96, 376);
			this.four.Name = "four";
			this.four.Normal = ((System.Drawing.Image)(resources.GetObject("four.Normal")));
			this.four.Selected = ((System.Drawing.Image)(resources.GetObject("four.Selected")));
			this.four.Size = new System.Drawing.Size(32, 27);
			this.four.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.four.Style = Quasario.Common.Driver.C4Style.Normal;
			this.four.TabIndex = 208;
			this.four.Tag = "4";
			this.four.Click += new System.EventHandler(this.HandleDigit_click);
			// 
			// three
			// 
			this.three.BackColor = System.Drawing.Color.Transparent;
			this.three.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.three.Depress = ((System.Drawing.Image)(resources.GetObject("three.Depress")));
			this.three.Disabled = ((System.Drawing.Image)(resources.GetObject("three.Disabled")));
			this.three.Hover = ((System.Drawing.Image)(resources.GetObject("three.Hover")));
			this.three.Location = new System.Drawing.Point(64, 376);
			this.three.Name = "three";
			this.three.Normal = ((System.Drawing.Image)(resources.GetObject("three.Normal")));
			this.three.Selected = ((System.Drawing.Image)(resources.GetObject("three.Selected")));
			this.three.Size = new System.Drawing.Size(32, 26);
			this.three.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.three.Style = Quasario.Common.Driver.C4Style.Normal;
			this.three.TabIndex = 207;
			this.three.Tag = "3";
			this.three.Click += new System.EventHandler(this.HandleDigit_click);
			// 
			// two
			// 
			this.two.BackColor = System.Drawing.Color.Transparent;
			this.two.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.two.Depress = ((System.Drawing.Image)(resources.GetObject("two.Depress")));
			this.two.Disabled = ((System.Drawing.Image)(resources.GetObject("two.Disabled")));
			this.two.Hover = ((System.Drawing.Image)(resources.GetObject("two.Hover")));
			this.two.Location = new System.Drawing.Point(32, 376);
			this.two.Name = "two";
			this.two.Normal = ((System.Drawing.Image)(resources.GetObject("two.Normal")));
			this.two.Selected = ((System.Drawing.Image)(resources.GetObject("two.Selected")));
			this.two.Size = new System.Drawing.Size(32, 26);
			this.two.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.two.Style = Quasario.Common.Driver.C4Style.Normal;
			this.two.TabIndex = 206;
			this.two.Tag = "2";
			this.two.Click += new System.EventHandler(this.HandleDigit_click);
			// 
			// one
			// 
			this.one.BackColor = System.Drawing.Color.Transparent;
			this.one.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.one.Depress = ((System.Drawing.Image)(resources.GetObject("one.Depress")));
			this.one.Disabled = ((System.Drawing.Image)(resources.GetObject("one.Disabled")));
			this.one.Hover = ((System.Drawing.Image)(resources.GetObject("one.Hover")));
			this.one.Location = new System.Drawing.Point(0, 376);
			this.one.Name = "one";
			this.one.Normal = ((System.Drawing.Image)(resources.GetObject("one.Normal")));
			this.one.Selected = ((System.Drawing.Image)(resources.GetObject("one.Selected")));
			this.one.Size = new System.Drawing.Size(32, 26);
			this.one.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.one.Style = Quasario.Common.Driver.C4Style.Normal;
			this.one.TabIndex = 205;
			this.one.Tag = "1";
			this.one.Click += new System.EventHandler(this.HandleDigit_click);
			// 
			// grpChannelSet
			// 
			this.grpChannelSet.Controls.Add(this.lblPulse);
			this.grpChannelSet.Controls.Add(this.lblStop);
			this.grpChannelSet.Controls.Add(this.lblStart);
			this.grpChannelSet.Controls.Add(this.radioStartChannelSet);
			this.grpChannelSet.Controls.Add(this.ChannelSetDown);
			this.grpChannelSet.Controls.Add(this.ChannelSetUp);
			this.grpChannelSet.Controls.Add(this.pictureChannelSet);
			this.grpChannelSet.Controls.Add(this.c4Button7);
			this.grpChannelSet.Controls.Add(this.radioSetChannel);
			this.grpChannelSet.Controls.Add(this.lblSet);
			this.grpChannelSet.Controls.Add(this.numericSetChannel);
			this.grpChannelSet.Controls.Add(this.radioPulseChannelSet);
			this.grpChannelSet.Controls.Add(this.radioStopChannelSet);
			this.grpChannelSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpChannelSet.Location = new System.Drawing.Point(8, 96);
			this.grpChannelSet.Name = "grpChannelSet";
			this.grpChannelSet.Size = new System.Drawing.Size(297, 104);
			this.grpChannelSet.TabIndex = 215;
			this.grpChannelSet.TabStop = false;
			this.grpChannelSet.Text = "Channel Set";
			// 
			// lblPulse
			// 
			this.lblPulse.AutoSize = true;
			this.lblPulse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPulse.Location = new System.Drawing.Point(33, 68);
			this.lblPulse.Name = "lblPulse";
			this.lblPulse.Size = new System.Drawing.Size(34, 16);
			this.lblPulse.TabIndex = 57;
			this.lblPulse.Tag = "";
			this.lblPulse.Text = "Pulse";
			// 
			// lblStop
			// 
			this.lblStop.AutoSize = true;
			this.lblStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStop.Location = new System.Drawing.Point(33, 43);
			this.lblStop.Name = "lblStop";
			this.lblStop.Size = new System.Drawing.Size(28, 16);
			this.lblStop.TabIndex = 53;
			this.lblStop.Tag = "";
			this.lblStop.Text = "Stop";
			// 
			// lblStart
			// 
			this.lblStart.AutoSize = true;
			this.lblStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStart.Location = new System.Drawing.Point(33, 20);
			this.lblStart.Name = "lblStart";
			this.lblStart.Size = new System.Drawing.Size(29, 16);
			this.lblStart.TabIndex = 50;
			this.lblStart.Tag = "";
			this.lblStart.Text = "Start";
			// 
			// radioStartChannelSet
			// 
			this.radioStartChannelSet.BackColor = System.Drawing.Color.Transparent;
			this.radioStartChannelSet.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioStartChannelSet.Depress = ((System.Drawing.Image)(resources.GetObject("radioStartChannelSet.Depress")));
			this.radioStartChannelSet.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStartChannelSet.Disabled")));
			this.radioStartChannelSet.Hover = ((System.Drawing.Image)(resources.GetObject("radioStartChannelSet.Hover")));
			this.radioStartChannelSet.Image = ((System.Drawing.Image)(resources.GetObject("radioStartChannelSet.Image")));
			this.radioStartChannelSet.Location = new System.Drawing.Point(8, 16);
			this.radioStartChannelSet.Name = "radioStartChannelSet";
			this.radioStartChannelSet.Normal = ((System.Drawing.Image)(resources.GetObject("radioStartChannelSet.Normal")));
			this.radioStartChannelSet.Selected = ((System.Drawing.Image)(resources.GetObject("radioStartChannelSet.Selected")));
			this.radioStartChannelSet.Size = new System.Drawing.Size(24, 24);
			this.radioStartChannelSet.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.radioStartChannelSet.Style = Quasario.Common.Driver.C4Style.FlipHorizontal;
			this.radioStartChannelSet.TabIndex = 76;
			this.radioStartChannelSet.Tag = "START_CHANNEL_SET";
			this.radioStartChannelSet.Click += new System.EventHandler(this.ChannelSetStart_click);
			// 
			// ChannelSetDown
			// 
			this.ChannelSetDown.BackColor = System.Drawing.Color.Transparent;
			this.ChannelSetDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ChannelSetDown.Depress = ((System.Drawing.Image)(resources.GetObject("ChannelSetDown.Depress")));
			this.ChannelSetDown.Disabled = ((System.Drawing.Image)(resources.GetObject("ChannelSetDown.Disabled")));
			this.ChannelSetDown.Hover = ((System.Drawing.Image)(resources.GetObject("ChannelSetDown.Hover")));
			this.ChannelSetDown.Image = ((System.Drawing.Image)(resources.GetObject("ChannelSetDown.Image")));
			this.ChannelSetDown.Location = new System.Drawing.Point(109, 62);
			this.ChannelSetDown.Name = "ChannelSetDown";
			this.ChannelSetDown.Normal = ((System.Drawing.Image)(resources.GetObject("ChannelSetDown.Normal")));
			this.ChannelSetDown.Selected = ((System.Drawing.Image)(resources.GetObject("ChannelSetDown.Selected")));
			this.ChannelSetDown.Size = new System.Drawing.Size(24, 24);
			this.ChannelSetDown.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.ChannelSetDown.Style = Quasario.Common.Driver.C4Style.Normal;
			this.ChannelSetDown.TabIndex = 33;
			this.ChannelSetDown.Click += new System.EventHandler(this.ChannelSetDown_click);
			// 
			// ChannelSetUp
			// 
			this.ChannelSetUp.BackColor = System.Drawing.Color.Transparent;
			this.ChannelSetUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ChannelSetUp.Depress = ((System.Drawing.Image)(resources.GetObject("ChannelSetUp.Depress")));
			this.ChannelSetUp.Disabled = ((System.Drawing.Image)(resources.GetObject("ChannelSetUp.Disabled")));
			this.ChannelSetUp.Hover = ((System.Drawing.Image)(resources.GetObject("ChannelSetUp.Hover")));
			this.ChannelSetUp.Image = ((System.Drawing.Image)(resources.GetObject("ChannelSetUp.Image")));
			this.ChannelSetUp.Location = new System.Drawing.Point(109, 14);
			this.ChannelSetUp.Name = "ChannelSetUp";
			this.ChannelSetUp.Normal = ((System.Drawing.Image)(resources.GetObject("ChannelSetUp.Normal")));
			this.ChannelSetUp.Selected = ((System.Drawing.Image)(resources.GetObject("ChannelSetUp.Selected")));
			this.ChannelSetUp.Size = new System.Drawing.Size(24, 24);
			this.ChannelSetUp.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.ChannelSetUp.Style = Quasario.Common.Driver.C4Style.Normal;
			this.ChannelSetUp.TabIndex = 32;
			this.ChannelSetUp.Click += new System.EventHandler(this.ChannelSetUp_click);
			// 
			// pictureChannelSet
			// 
			this.pictureChannelSet.BackColor = System.Drawing.Color.White;
			this.pictureChannelSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pictureChannelSet.Image = ((System.Drawing.Image)(resources.GetObject("pictureChannelSet.Image")));
			this.pictureChannelSet.Location = new System.Drawing.Point(66, 18);
			this.pictureChannelSet.Name = "pictureChannelSet";
			this.pictureChannelSet.Size = new System.Drawing.Size(72, 64);
			this.pictureChannelSet.TabIndex = 31;
			this.pictureChannelSet.TabStop = false;
			// 
			// c4Button7
			// 
			this.c4Button7.BackColor = System.Drawing.Color.Transparent;
			this.c4Button7.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.c4Button7.Depress = ((System.Drawing.Image)(resources.GetObject("c4Button7.Depress")));
			this.c4Button7.Disabled = ((System.Drawing.Image)(resources.GetObject("c4Button7.Disabled")));
			this.c4Button7.Hover = ((System.Drawing.Image)(resources.GetObject("c4Button7.Hover")));
			this.c4Button7.Image = ((System.Drawing.Image)(resources.GetObject("c4Button7.Image")));
			this.c4Button7.Location = new System.Drawing.Point(104, 16);
			this.c4Button7.Name = "c4Button7";
			this.c4Button7.Normal = ((System.Drawing.Image)(resources.GetObject("c4Button7.Normal")));
			this.c4Button7.Selected = ((System.Drawing.Image)(resources.GetObject("c4Button7.Selected")));
			this.c4Button7.Size = new System.Drawing.Size(24, 24);
			this.c4Button7.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.c4Button7.Style = Quasario.Common.Driver.C4Style.FlipHorizontal;
			this.c4Button7.TabIndex = 76;
			this.c4Button7.Tag = "STOP_CHANNEL_SET";
			// 
			// radioSetChannel
			// 
			this.radioSetChannel.BackColor = System.Drawing.Color.Transparent;
			this.radioSetChannel.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioSetChannel.Depress = ((System.Drawing.Image)(resources.GetObject("radioSetChannel.Depress")));
			this.radioSetChannel.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSetChannel.Disabled")));
			this.radioSetChannel.Hover = ((System.Drawing.Image)(resources.GetObject("radioSetChannel.Hover")));
			this.radioSetChannel.Image = ((System.Drawing.Image)(resources.GetObject("radioSetChannel.Image")));
			this.radioSetChannel.Location = new System.Drawing.Point(152, 40);
			this.radioSetChannel.Name = "radioSetChannel";
			this.radioSetChannel.Normal = ((System.Drawing.Image)(resources.GetObject("radioSetChannel.Normal")));
			this.radioSetChannel.Selected = ((System.Drawing.Image)(resources.GetObject("radioSetChannel.Selected")));
			this.radioSetChannel.Size = new System.Drawing.Size(24, 24);
			this.radioSetChannel.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.radioSetChannel.Style = Quasario.Common.Driver.C4Style.FlipHorizontal;
			this.radioSetChannel.TabIndex = 74;
			this.radioSetChannel.Tag = "SET_CHANNEL";
			this.radioSetChannel.Click += new System.EventHandler(this.SetChannel_click);
			// 
			// lblSet
			// 
			this.lblSet.AutoSize = true;
			this.lblSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSet.Location = new System.Drawing.Point(176, 48);
			this.lblSet.Name = "lblSet";
			this.lblSet.Size = new System.Drawing.Size(22, 16);
			this.lblSet.TabIndex = 75;
			this.lblSet.Text = "Set";
			// 
			// numericSetChannel
			// 
			this.numericSetChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numericSetChannel.Location = new System.Drawing.Point(208, 40);
			this.numericSetChannel.Name = "numericSetChannel";
			this.numericSetChannel.Size = new System.Drawing.Size(54, 20);
			this.numericSetChannel.TabIndex = 73;
			this.numericSetChannel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericSetChannel.ValueChanged += new System.EventHandler(this.SetChannel_click);
			// 
			// radioPulseChannelSet
			// 
			this.radioPulseChannelSet.BackColor = System.Drawing.Color.Transparent;
			this.radioPulseChannelSet.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioPulseChannelSet.Depress = ((System.Drawing.Image)(resources.GetObject("radioPulseChannelSet.Depress")));
			this.radioPulseChannelSet.Disabled = ((System.Drawing.Image)(resources.GetObject("radioPulseChannelSet.Disabled")));
			this.radioPulseChannelSet.Hover = ((System.Drawing.Image)(resources.GetObject("radioPulseChannelSet.Hover")));
			this.radioPulseChannelSet.Image = ((System.Drawing.Image)(resources.GetObject("radioPulseChannelSet.Image")));
			this.radioPulseChannelSet.Location = new System.Drawing.Point(8, 64);
			this.radioPulseChannelSet.Name = "radioPulseChannelSet";
			this.radioPulseChannelSet.Normal = ((System.Drawing.Image)(resources.GetObject("radioPulseChannelSet.Normal")));
			this.radioPulseChannelSet.Selected = ((System.Drawing.Image)(resources.GetObject("radioPulseChannelSet.Selected")));
			this.radioPulseChannelSet.Size = new System.Drawing.Size(24, 24);
			this.radioPulseChannelSet.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.radioPulseChannelSet.Style = Quasario.Common.Driver.C4Style.FlipHorizontal;
			this.radioPulseChannelSet.TabIndex = 75;
			this.radioPulseChannelSet.Tag = "PULSE_CHANNEL_SET";
			this.radioPulseChannelSet.Click += new System.EventHandler(this.ChannelSetPulse_click);
			// 
			// radioStopChannelSet
			// 
			this.radioStopChannelSet.BackColor = System.Drawing.Color.Transparent;
			this.radioStopChannelSet.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioStopChannelSet.Depress = ((System.Drawing.Image)(resources.GetObject("radioStopChannelSet.Depress")));
			this.radioStopChannelSet.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStopChannelSet.Disabled")));
			this.radioStopChannelSet.Hover = ((System.Drawing.Image)(resources.GetObject("radioStopChannelSet.Hover")));
			this.radioStopChannelSet.Image = ((System.Drawing.Image)(resources.GetObject("radioStopChannelSet.Image")));
			this.radioStopChannelSet.Location = new System.Drawing.Point(8, 40);
			this.radioStopChannelSet.Name = "radioStopChannelSet";
			this.radioStopChannelSet.Normal = ((System.Drawing.Image)(resources.GetObject("radioStopChannelSet.Normal")));
			this.radioStopChannelSet.Selected = ((System.Drawing.Image)(resources.GetObject("radioStopChannelSet.Selected")));
			this.radioStopChannelSet.Size = new System.Drawing.Size(24, 24);
			this.radioStopChannelSet.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.radioStopChannelSet.Style = Quasario.Common.Driver.C4Style.FlipHorizontal;
			this.radioStopChannelSet.TabIndex = 74;
			this.radioStopChannelSet.Tag = "STOP_CHANNEL_SET";
			this.radioStopChannelSet.Click += new System.EventHandler(this.ChannelSetStop_click);
			// 
			// StartSearchButton
			// 
			this.StartSearchButton.BackColor = System.Drawing.Color.Transparent;
			this.StartSearchButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.StartSearchButton.Depress = ((System.Drawing.Image)(resources.GetObject("StartSearchButton.Depress")));
			this.StartSearchButton.Disabled = ((System.Drawing.Image)(resources.GetObject("StartSearchButton.Disabled")));
			this.StartSearchButton.Hover = ((System.Drawing.Image)(resources.GetObject("StartSearchButton.Hover")));
			this.StartSearchButton.Image = ((System.Drawing.Image)(resources.GetObject("StartSearchButton.Image")));
			this.StartSearchButton.Location = new System.Drawing.Point(16, 208);
			this.StartSearchButton.Name = "StartSearchButton";
			this.StartSearchButton.Normal = ((System.Drawing.Image)(resources.GetObject("StartSearchButton.Normal")));
			this.StartSearchButton.Selected = ((System.Drawing.Image)(resources.GetObject("StartSearchButton.Selected")));
			this.StartSearchButton.Size = new System.Drawing.Size(24, 24);
			this.StartSearchButton.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.StartSearchButton.Style = Quasario.Common.Driver.C4Style.FlipHorizontal;
			this.StartSearchButton.TabIndex = 76;
			this.StartSearchButton.Tag = "";
			this.StartSearchButton.Click += new System.EventHandler(this.SearchUp_click);
			// 
			// SearchDownButton
			// 
			this.SearchDownButton.BackColor = System.Drawing.Color.Transparent;
			this.SearchDownButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.SearchDownButton.Depress = ((System.Drawing.Image)(resources.GetObject("SearchDownButton.Depress")));
			this.SearchDownButton.Disabled = ((System.Drawing.Image)(resources.GetObject("SearchDownButton.Disabled")));
			this.SearchDownButton.Hover = ((System.Drawing.Image)(resources.GetObject("SearchDownButton.Hover")));
			this.SearchDownButton.Image = ((System.Drawing.Image)(resources.GetObject("SearchDownButton.Image")));
			this.SearchDownButton.Location = new System.Drawing.Point(16, 240);
			this.SearchDownButton.Name = "SearchDownButton";
			this.SearchDownButton.Normal = ((System.Drawing.Image)(resources.GetObject("SearchDownButton.Normal")));
			this.SearchDownButton.Selected = ((System.Drawing.Image)(resources.GetObject("SearchDownButton.Selected")));
			this.SearchDownButton.Size = new System.Drawing.Size(24, 24);
			this.SearchDownButton.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.SearchDownButton.Style = Quasario.Common.Driver.C4Style.FlipHorizontal;
			this.SearchDownButton.TabIndex = 74;
			this.SearchDownButton.Tag = "";
			this.SearchDownButton.Click += new System.EventHandler(this.SearchDown_click);
			// 
			// radoInputToggle
			// 
			this.radoInputToggle.BackColor = System.Drawing.Color.Transparent;
			this.radoInputToggle.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radoInputToggle.Depress = ((System.Drawing.Image)(resources.GetObject("radoInputToggle.Depress")));
			this.radoInputToggle.Disabled = ((System.Drawing.Image)(resources.GetObject("radoInputToggle.Disabled")));
			this.radoInputToggle.Hover = ((System.Drawing.Image)(resources.GetObject("radoInputToggle.Hover")));
			this.radoInputToggle.Image = ((System.Drawing.Image)(resources.GetObject("radoInputToggle.Image")));
			this.radoInputToggle.Location = new System.Drawing.Point(16, 48);
			this.radoInputToggle.Name = "radoInputToggle";
			this.radoInputToggle.Normal = ((System.Drawing.Image)(resources.GetObject("radoInputToggle.Normal")));
			this.radoInputToggle.Selected = ((System.Drawing.Image)(resources.GetObject("radoInputToggle.Selected")));
			this.radoInputToggle.Size = new System.Drawing.Size(24, 24);
			this.radoInputToggle.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.radoInputToggle.Style = Quasario.Common.Driver.C4Style.FlipHorizontal;
			this.radoInputToggle.TabIndex = 81;
			this.radoInputToggle.Tag = "INPUT_TOGGLE";
			this.radoInputToggle.Click += new System.EventHandler(this.ToggleInput_click);
			// 
			// ToggleInputLabel
			// 
			this.ToggleInputLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ToggleInputLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ToggleInputLabel.Location = new System.Drawing.Point(40, 48);
			this.ToggleInputLabel.Name = "ToggleInputLabel";
			this.ToggleInputLabel.Size = new System.Drawing.Size(72, 23);
			this.ToggleInputLabel.TabIndex = 217;
			this.ToggleInputLabel.Text = "Toggle Input";
			this.ToggleInputLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// radioInputSet
			// 
			this.radioInputSet.BackColor = System.Drawing.Color.Transparent;
			this.radioInputSet.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioInputSet.Depress = ((System.Drawing.Image)(resources.GetObject("radioInputSet.Depress")));
			this.radioInputSet.Disabled = ((System.Drawing.Image)(resources.GetObject("radioInputSet.Disabled")));
			this.radioInputSet.Hover = ((System.Drawing.Image)(resources.GetObject("radioInputSet.Hover")));
			this.radioInputSet.Image = ((System.Drawing.Image)(resources.GetObject("radioInputSet.Image")));
			this.radioInputSet.Location = new System.Drawing.Point(136, 48);
			this.radioInputSet.Name = "radioInputSet";
			this.radioInputSet.Normal = ((System.Drawing.Image)(resources.GetObject("radioInputSet.Normal")));
			this.radioInputSet.Selected = ((System.Drawing.Image)(resources.GetObject("radioInputSet.Selected")));
			this.radioInputSet.Size = new System.Drawing.Size(24, 24);
			this.radioInputSet.State = Quasario.Common.Driver.C4ButtonState.Off;
			this.radioInputSet.Style = Quasario.Common.Driver.C4Style.FlipHorizontal;
			this.radioInputSet.TabIndex = 81;
			this.radioInputSet.Tag = "INPUT_SET";
			this.radioInputSet.Click += new System.EventHandler(this.SetInput_click);
			// 
			// SetInputLabel
			// 
			this.SetInputLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SetInputLabel.Location = new System.Drawing.Point(160, 48);
			this.SetInputLabel.Name = "SetInputLabel";
			this.SetInputLabel.Size = new System.Drawing.Size(56, 23);
			this.SetInputLabel.TabIndex = 218;
			this.SetInputLabel.Text = "Set Input";
			this.SetInputLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SetInputCombo
			// 
			this.SetInputCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SetInputCombo.Location = new System.Drawing.Point(224, 48);
			this.SetInputCombo.Name = "SetInputCombo";
			this.SetInputCombo.Size = new System.Drawing.Size(88, 21);
			this.SetInputCombo.TabIndex = 219;
			this.SetInputCombo.SelectedIndexChanged += new System.EventHandler(this.InputCombo_changed);
			// 
			// SearchUpLabel
			// 
			this.SearchUpLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SearchUpLabel.Location = new System.Drawing.Point(48, 208);
			this.SearchUpLabel.Name = "SearchUpLabel";
			this.SearchUpLabel.TabIndex = 220;
			this.SearchUpLabel.Text = "Search Up";
			this.SearchUpLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SearchDownLabel
			// 
			this.SearchDownLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SearchDownLabel.Location = new System.Drawing.Point(48, 240);
			this.SearchDownLabel.Name = "SearchDownLabel";
			this.SearchDownLabel.TabIndex = 221;
			this.SearchDownLabel.Text = "Search Down";
			this.SearchDownLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CommandsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.SearchDownLabel);
			this.Controls.Add(this.SearchUpLabel);
			this.Controls.Add(this.SetInputCombo);
			this.Controls.Add(this.SetInputLabel);
			this.Controls.Add(this.ToggleInputLabel);
			this.Controls.Add(this.grpChannelSet);
			this.Controls.Add(this.zero);
			this.Controls.Add(this.nine);
			this.Controls.Add(this.eight);
			this.Controls.Add(this.seven);
			this.Controls.Add(this.six);
			this.Controls.Add(this.five);
			this.Controls.Add(this.four);
			this.Controls.Add(this.three);
			this.Controls.Add(this.two);
			this.Controls.Add(this.one);
			this.Controls.Add(this.buttonOn);
			this.Controls.Add(this.OnPictureBox);
			this.Controls.Add(this.OffPictureBox);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.PowerLabel);
			this.Controls.Add(this.OffLabel);
			this.Controls.Add(this.OnLabel);
			this.Controls.Add(this.buttonOff);
			this.Controls.Add(this.radoInputToggle);
			this.Controls.Add(this.radioInputSet);
			this.Controls.Add(this.StartSearchButton);
			this.Controls.Add(this.SearchDownButton);
			this.Name = "CommandsControl";
			this.Size = new System.Drawing.Size(344, 440);
			this.Load += new System.EventHandler(this.CommandsControl_Load);
			this.groupBox2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericPreset)).EndInit();
			this.grpChannelSet.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericSetChannel)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion		
		
		/// <summary>
		/// Every command leaves through Send as (CodeItemType.Command, text, data). With no
		/// subscriber, clicks send nothing.
		/// </summary>
		public event CodeItemChangedEventHandler CodeItemChanged;		

		#region Driver Interface
		
		/// <summary>
		/// Runs after construction, so m_driver is set. LoadInputs can already raise
		/// CodeItemChanged by selecting the first input.
		/// </summary>
		private void CommandsControl_Load(object sender, EventArgs e)
		{
			m_driver.CheckInitialization();

			LoadInputs();

			radoInputToggle.Enabled=m_driver.ToadInputSelect;

			// The driver's preset count becomes the upper bound. The lower bound stays 1 from the
			// designer.
			if(m_driver.CanSelectPreset)
				numericPreset.Maximum = m_driver.PresetCount;
			else
			{
				this.SetPresetLabel.Enabled=false;
				this.buttonPresetUp.Enabled=false;
				this.buttonPresetDown.Enabled=false;
				this.buttonPreset.Enabled=false;
				this.numericPreset.Enabled=false;
				this.PresetUp_label.Enabled=false;
				this.PresetDown_label.Enabled=false;
				this.zero.Enabled=false;
				this.nine.Enabled=false;
				this.eight.Enabled=false;
				this.seven.Enabled=false;
				this.six.Enabled=false;
				this.five.Enabled=false;
				this.four.Enabled=false;
				this.three.Enabled=false;
				this.two.Enabled=false;
				this.one.Enabled=false;
			}
		}

		/// <summary>
		/// Uses the command's own RawDescription as the text.
		/// </summary>
		private void Send(DriverCommand command)
		{
			if(CodeItemChanged != null)
			{
				CodeItemChanged(CodeItemType.Command,command.RawDescription,command.Data);
			}
		}

		/// <summary>
		/// Lets the caller build the text, so a chosen parameter value can appear in the
		/// description.
		/// </summary>
		private void Send(DriverCommand command, string text)
		{
			if(CodeItemChanged != null)
			{
				CodeItemChanged(CodeItemType.Command,text,command.Data);
			}
		}

		/// <summary>
		/// Clears the four channel-set buttons. Handlers outside that group call it.
		/// </summary>
		private void UncheckGroup()
		{
			this.radioStartChannelSet.Checked=false;
			this.radioStopChannelSet.Checked=false;
			this.radioPulseChannelSet.Checked=false;
			this.radioSetChannel.Checked=false;
		}

		/// <summary>
		/// Clears every button outside the channel-set group. Channel-set handlers call it so that
		/// only one area shows a selection.
		/// </summary>
		private void UncheckForm()
		{
			this.buttonOff.Checked=false;
			this.buttonOn.Checked=false;
			this.radoInputToggle.Checked=false;
			this.radioInputSet.Checked=false;
			this.StartSearchButton.Checked=false;
			this.SearchDownButton.Checked=false;
			this.buttonPreset.Checked=false;
			this.buttonPresetUp.Checked=false;
			this.buttonPresetDown.Checked=false;
			this.zero.Checked=false;
			this.nine.Checked=false;
			this.eight.Checked=false;
			this.seven.Checked=false;
			this.six.Checked=false;
			this.five.Checked=false;
			this.four.Checked=false;
			this.three.Checked=false;
			this.two.Checked=false;
			this.one.Checked=false;
		}

		private void PowerOn_click(object sender, EventArgs e)
		{
			this.UncheckGroup();
			
			this.Send(m_driver.Commands[Command.ON.ToString()]);
		}

		private void PowerOff_click(object sender, EventArgs e)
		{
			this.UncheckGroup();

			this.Send(m_driver.Commands[Command.OFF.ToString()]);
		}

		private void ToggleInput_click(object sender, EventArgs e)
		{
			this.UncheckGroup();

			this.Send(m_driver.Commands[Command.INPUT_TOGGLE.ToString()]);
		}

		private void SetInput_click(object sender, System.EventArgs e)
		{
			this.UncheckGroup();

			ShowSetInput();
		}

		/// <summary>
		/// ShowSetInput runs first, so the input command goes out before the channel box is
		/// reconfigured. For RF inputs, setting Value to a different number raises ValueChanged,
		/// which runs SetChannel_click and also sends SET_CHANNEL.
		/// </summary>
		private void InputCombo_changed(object sender, System.EventArgs e)
		{
			ShowSetInput();
			DriverConnectionInfo info = this.SetInputCombo.SelectedItem as DriverConnectionInfo;
			if(info.IsRF)
			{
				this.numericSetChannel.Maximum=info.ChannelMax;
				this.numericSetChannel.Minimum=info.ChannelMin;
				this.numericSetChannel.Increment=info.ChannelInc;
				this.numericSetChannel.Value=info.CurrentChannel;
				// An increment of 1 or more shows whole numbers. An increment of 0.5 shows one
				// decimal place.
				if(info.ChannelInc >= (decimal)1.0)
					this.numericSetChannel.DecimalPlaces=0;
				else
					this.numericSetChannel.DecimalPlaces=1;
			}
		}

		/// <summary>
		/// With nothing selected, nothing is sent. Otherwise the text is the SET_INPUT description,
		/// a space and the item's ToString. The INPUT parameter carries the item's ID.
		/// </summary>
		private void ShowSetInput()
		{
			if(this.SetInputCombo.SelectedItem == null)
				return;
			String text = m_driver.Commands[Command.SET_INPUT.ToString()].RawDescription;
			text+=" ";
			text+=this.SetInputCombo.SelectedItem.ToString();
			
			DriverConnectionInfo info = this.SetInputCombo.SelectedItem as DriverConnectionInfo;

			DriverCommand command = m_driver.Commands[Command.SET_INPUT.ToString()];
			command.AddStaticParameter("INPUT","STRING",info.ID.ToString());

			this.Send(command, text);
		}

		/// <summary>
		/// Items are sorted by their ToString. Setting SelectedIndex to 0 raises
		/// SelectedIndexChanged, which sends a set-input command.
		/// </summary>
		private void LoadInputs()
		{
			this.SetInputCombo.Items.Clear();
			if(m_driver.DiscreteInputSelect)
			{
				foreach(DriverConnectionInfo info in m_driver.m_Inputs.Values)
				{
					this.SetInputCombo.Items.Add(info);
				}
				this.SetInputCombo.Sorted=true;
				if(SetInputCombo.Items.Count>0)
					this.SetInputCombo.SelectedIndex=0;
			}
			else
			{
				this.SetInputCombo.Enabled=false;
				this.radioInputSet.Enabled=false;
			}
		}

		/// <summary>
		/// Picks one of six commands from mode and direction, and checks the mode's button. For
		/// example, mode MODE_STOP with direction false sends STOP_CH_DOWN and checks
		/// radioStopChannelSet. Because the checked button follows the mode, the up and down
		/// buttons never stay checked.
		/// </summary>
		private void ShowChannelSetMove()
		{
			DriverCommand command = null;

			switch(this.m_ChannelSetMode)
			{
				case MoveModes.MODE_START:
				{
					command = this.m_ChannelSetDirection ? m_driver.Commands[Command.START_CH_UP.ToString()] : m_driver.Commands[Command.START_CH_DOWN.ToString()];
					this.radioStartChannelSet.Checked=true;
					break;
				}
				case MoveModes.MODE_STOP:
				{
					command = this.m_ChannelSetDirection ? m_driver.Commands[Command.STOP_CH_UP.ToString()] : m_driver.Commands[Command.STOP_CH_DOWN.ToString()];
					this.radioStopChannelSet.Checked=true;
					break;
				}
				case MoveModes.MODE_PULSE:
				{
					command = this.m_ChannelSetDirection ? m_driver.Commands[Command.PULSE_CH_UP.ToString()] : m_driver.Commands[Command.PULSE_CH_DOWN.ToString()];
					this.radioPulseChannelSet.Checked=true;
					break;
				}
			}

			this.Send(command);
		}

		/// <summary>
		/// The mode handlers change only the mode and reuse the last direction.
		/// </summary>
		private void ChannelSetStart_click(object sender, System.EventArgs e)
		{
			this.UncheckForm();
			this.m_ChannelSetMode=MoveModes.MODE_START;

			ShowChannelSetMove();
		}
		private void ChannelSetStop_click(object sender, System.EventArgs e)
		{
			this.UncheckForm();
			this.m_ChannelSetMode=MoveModes.MODE_STOP;

			ShowChannelSetMove();
		}
		private void ChannelSetPulse_click(object sender, System.EventArgs e)
		{
			this.UncheckForm();
			this.m_ChannelSetMode=MoveModes.MODE_PULSE;

			ShowChannelSetMove();
		}

		/// <summary>
		/// The direction handlers change only the direction and reuse the last mode.
		/// </summary>
		private void ChannelSetUp_click(object sender, System.EventArgs e)
		{
			this.UncheckForm();
			this.m_ChannelSetDirection=true;

			ShowChannelSetMove();
		}

		private void ChannelSetDown_click(object sender, System.EventArgs e)
		{
			this.UncheckForm();
			this.m_ChannelSetDirection=false;

			ShowChannelSetMove();
		}

		/// <summary>
		/// Both the Set button and the numeric box's ValueChanged event land here. A value of 12
		/// gives the text "description 12" and a CHANNEL parameter of "12".
		/// </summary>
		private void SetChannel_click(object sender, System.EventArgs e)
		{
			this.UncheckForm();

			String text = m_driver.Commands[Command.SET_CHANNEL.ToString()].RawDescription;
			text+=" ";
			text+=this.numericSetChannel.Value.ToString();

			DriverCommand command = m_driver.Commands[Command.SET_CHANNEL.ToString()];
			command.AddStaticParameter("CHANNEL","INT",this.numericSetChannel.Value.ToString());


			this.Send(command, text);
			// Checked after sending, and after UncheckForm, so this button stays highlighted.
			this.radioSetChannel.Checked=true;
		}

		/// <summary>
		/// Clears the channel group, the search buttons and preset up/down, but leaves the power,
		/// input and digit buttons as they are.
		/// </summary>
		private void ButtonPreset_click(object sender, System.EventArgs e)
		{
			this.UncheckGroup();

			this.SearchDownButton.Checked=false;
			this.StartSearchButton.Checked=false;
			this.buttonPresetDown.Checked=false;
			this.buttonPresetUp.Checked=false;

			this.ShowSetPreset();
		}
		private void PresetUp_click(object sender, System.EventArgs e)
		{
			this.UncheckGroup();

			this.buttonPreset.Checked=false;
			this.buttonPresetDown.Checked=false;

			this.Send(m_driver.Commands[Command.PRESET_UP.ToString()]);
		}
		private void PresetDown_click(object sender, System.EventArgs e)
		{
			this.UncheckGroup();
			
			this.buttonPreset.Checked=false;
			this.buttonPresetUp.Checked=false;

			this.Send(m_driver.Commands[Command.PRESET_DOWN.ToString()]);
		}

		/// <summary>
		/// The digit comes from the button's Tag, "0" through "9", and maps to NUMBER_0 through
		/// NUMBER_9. A numeric Tag outside that range sends nothing. A non-numeric Tag makes
		/// int.Parse throw.
		/// </summary>
		private void HandleDigit_click(object sender, System.EventArgs e)
		{
			this.UncheckGroup();

			Quasario.Common.Driver.C4Button button = sender as Quasario.Common.Driver.C4Button;

			int value = int.Parse(button.Tag.ToString());

			switch(value)
			{
				case 0:
				{
					this.Send(this.m_driver.Commands[Command.NUMBER_0.ToString()]);
					break;
				}
				case 1:
				{
					this.Send(this.m_driver.Commands[Command.NUMBER_1.ToString()]);
					break;
				}
				case 2:
				{
					this.Send(this.m_driver.Commands[Command.NUMBER_2.ToString()]);
					break;
				}
				case 3:
				{
					this.Send(this.m_driver.Commands[Command.NUMBER_3.ToString()]);
					break;
				}
				case 4:
				{
					this.Send(this.m_driver.Commands[Command.NUMBER_4.ToString()]);
					break;
				}
				case 5:
				{
					this.Send(this.m_driver.Commands[Command.NUMBER_5.ToString()]);
					break;
				}
				case 6:
				{
					this.Send(this.m_driver.Commands[Command.NUMBER_6.ToString()]);
					break;
				}
				case 7:
				{
					this.Send(this.m_driver.Commands[Command.NUMBER_7.ToString()]);
					break;
				}
				case 8:
				{
					this.Send(this.m_driver.Commands[Command.NUMBER_8.ToString()]);
					break;
				}
				case 9:
				{
					this.Send(this.m_driver.Commands[Command.NUMBER_9.ToString()]);
					break;
				}
			}
		}

		/// <summary>
		/// Sends the preset first, then checks the Set button so it shows as the current action.
		/// </summary>
		private void NumericPreset_ValueChanged(object sender, System.EventArgs e)
		{
			this.ShowSetPreset();

			this.UncheckGroup();

			this.SearchDownButton.Checked=false;
			this.StartSearchButton.Checked=false;
			this.buttonPresetDown.Checked=false;
			this.buttonPresetUp.Checked=false;
			
			this.buttonPreset.Checked=true;
		}

		private void ShowSetPreset()
		{
			DriverCommand command = m_driver.Commands[Command.SET_PRESET.ToString()];
			// RawDescription is used as a format string, filled with the shown value. For example,
			// shown value 3 fills the description with 3 while the PRESET parameter becomes "2".
			string description =String.Format(command.RawDescription,this.numericPreset.Value);
			//The shown preset counts from 1, the device counts from 0.
			command.AddStaticParameter("PRESET","INT",(this.numericPreset.Value-decimal.One).ToString());
			this.Send(command, description);
		}
		/// <summary>
		/// Sends SCAN_FWD. Besides the channel group, only the Set preset button is cleared.
		/// </summary>
		private void SearchUp_click(object sender, System.EventArgs e)
		{
			this.UncheckGroup();

			this.buttonPreset.Checked=false;

			this.Send(m_driver.Commands[Command.SCAN_FWD.ToString()]);
		}
		/// <summary>
		/// Sends SCAN_REV and clears the same buttons as search up.
		/// </summary>
		private void SearchDown_click(object sender, System.EventArgs e)
		{
			this.UncheckGroup();

			this.buttonPreset.Checked=false;

			this.Send(m_driver.Commands[Command.SCAN_REV.ToString()]);
		}
		#endregion
	}
}
