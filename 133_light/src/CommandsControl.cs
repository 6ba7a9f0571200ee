/*
 * A WinForms control that lets a user pick one light command and reports it through
 * CodeItemChanged as a code item made of text and driver data. The Driver passed to the
 * constructor supplies capability strings and a Commands table keyed by the Command enum's name.
 * On Load, those capabilities enable or disable groups of controls, and the Set Level option is
 * then checked and sent. Most handlers look up a DriverCommand, attach static parameters, build
 * display text from its RawDescription and pass it to one of two Send overloads, which raise the
 * event. The level trackbar and level box mirror each other, and m_lastSelectedTime tracks whether
 * the rate box holds milliseconds or seconds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using Quasario.Common;
using Quasario.Common.Driver;

namespace light
{
	/// <summary>
	/// Implements ICodeItemControl, and its only output is the CodeItemChanged event; it never
	/// talks to a device itself.
	/// </summary>
	public class CommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.RadioButton radioButtonOn;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.RadioButton radioButtonOff;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.TrackBar trackBarLevel;
		private System.Windows.Forms.RadioButton radioButtonSetLevel;
		private System.Windows.Forms.RadioButton radioButtonRampToLevel;
		private System.Windows.Forms.NumericUpDown numericUpDownLevel;
		private System.Windows.Forms.Label label1;
		private Label labelRate;
		private Label label2;
		private Label label5;
		private Label label6;
		private ComboBox comboBoxTime;
		private NumericUpDown numericUpDownRate;
		private GroupBox groupBoxLight;
		private RadioButton radioButton1;
		private PictureBox pictureBox_BottomOff;
		private PictureBox pictureBox_BottomOn;
		private PictureBox pictureBox_TopOff;
		private PictureBox pictureBox_TopOn;
		private PictureBox pictureBox_All;
		private RadioButton radioButton_BottomOff;
		private RadioButton radioButton_BottomOn;
		private RadioButton radioButton_TopOff;
		private RadioButton radioButton_TopOn;
		private RadioButton radioButton_All;
		/// <summary>
		/// Set once by the constructor and read by Load and by every handler; the parameterless
		/// constructor passes null here.
		/// </summary>
		private readonly Driver m_driver;
		private RadioButton PressTopButton_radio;
		private RadioButton ReleaseTopButton_radio;
		private RadioButton PressBottomButton_radio;
		private RadioButton ReleaseBottomButton_radio;
		private RadioButton PressToggleButton_radio;
		private RadioButton ReleaseToggleButton;
		/// <summary>
		/// The unit text ("Millisec" or "Seconds") that the rate box currently holds. Both
		/// SelectedIndexChanged and SelectedValueChanged call comboButtonSelectedTimeChanged, so
		/// this lets it tell a real unit change from a repeated notification.
		/// </summary>
		private string m_lastSelectedTime;

		#region ICodeItemControl Members
		public event CodeItemChangedEventHandler CodeItemChanged;
		#endregion
		
		/// <summary>
		/// Chains to the driver constructor with a null driver.
		/// </summary>
		public CommandsControl() : this(null) {}
		
		public CommandsControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_driver = driver;
		}
	
		
		/// <summary>
		/// Runs once the control loads, after the constructor has stored the driver.
		/// </summary>
		private void CommandsControl_Load(object sender, System.EventArgs e)
		{
			// Moving from no selection to "Millisec" fires comboButtonSelectedTimeChanged while
			// m_lastSelectedTime is still null, so that handler takes its unit-change path. It
			// multiplies the designer rate of 2 by 1000, giving 2000 ms, and then sends a ramp.
			comboBoxTime.SelectedIndex = 0;

			//SET ON OR OFF ACCORDING TO CAPABILITIES
			if (m_driver.HasCapability("on_off") == true)
			{
				// Boolean.Parse accepts only "True" or "False" in any letter case and throws on
				// any other text.
				bool on_off = Boolean.Parse(m_driver.GetCapability("on_off"));
				if (on_off == false)
				{
					this.radioButtonOff.Enabled = false;
					this.radioButtonOn.Enabled = false;
				}
			}
			else
			{
				// A missing on_off capability disables On and Off just as a "False" value does.
				this.radioButtonOff.Enabled = false;
				this.radioButtonOn.Enabled = false;
			}

			//SET LEVEL ACCORDING TO CAPABILITIES
			if(m_driver.HasCapability("set_level") == true)
			{
				bool set_level = Boolean.Parse(m_driver.GetCapability("set_level"));
				if (set_level == false)
				{
					radioButtonSetLevel.Enabled = false;
					numericUpDownLevel.Enabled = false;
					trackBarLevel.Enabled = false;
				}
			}
			else
			{
				// Unlike on_off and ramp_level, a missing set_level capability leaves the level
				// controls enabled.
				radioButtonSetLevel.Enabled = true;
				numericUpDownLevel.Enabled = true;
				trackBarLevel.Enabled = true;
			}


			//RAMP TO LEVEL
			if(m_driver.HasCapability("ramp_level") == true)
			{
				bool ramp_to_level = Boolean.Parse(m_driver.GetCapability("ramp_level"));
				if (ramp_to_level == false)
				{
					radioButtonRampToLevel.Enabled = false;
					this.labelRate.Enabled = false;
					this.numericUpDownRate.Enabled = false;
					this.comboBoxTime.Enabled = false;
				}
			}
			else
			{
				radioButtonRampToLevel.Enabled = false;
				labelRate.Enabled = false;
				numericUpDownRate.Enabled = false;
				comboBoxTime.Enabled = false;
			}


			//DISABLE LEGACY RADIO BUTTONS TILL THEY ARE NO LONGER USED
			radioButton_BottomOff.Enabled = false;
			// All five LED options start disabled here, and the checks below can only turn them
			// back on.
			radioButton_BottomOn.Enabled = false;
			radioButton_TopOff.Enabled = false;
			radioButton_TopOn.Enabled = false;
			radioButton_All.Enabled = false;


			//SINGLE LED
			if(m_driver.HasCapability("has_single_led") == true && m_driver.GetCapability("has_single_led") =="True")
			{
				// These LED checks compare with "True" exactly, unlike the Boolean.Parse checks
				// above, so a value of "true" leaves the options disabled.
				radioButton_TopOff.Enabled = true;
				radioButton_TopOn.Enabled = true;
			}

			//DOUBLE LED
			if(m_driver.HasCapability("has_double_led") == true && m_driver.GetCapability("has_double_led") == "True")
			{
				// A double LED turns on all five options, which include the two that a single LED
				// turns on.
				radioButton_BottomOff.Enabled = true;
				radioButton_BottomOn.Enabled = true;
				radioButton_TopOff.Enabled = true;
				radioButton_TopOn.Enabled = true;
				radioButton_All.Enabled = true;	
			}


			//PUSH BUTTONS
			if(m_driver.HasCapability("single_button") == true && m_driver.GetCapability("single_button") == "True" ||
				m_driver.HasCapability("double_button") == true && m_driver.GetCapability("double_button") == "True")
			{
				// Either button capability enables all six press and release options, because &&
				// binds tighter than || in the condition above.
				PressTopButton_radio.Enabled = true;
				PressBottomButton_radio.Enabled = true;
				PressToggleButton_radio.Enabled = true;
				ReleaseTopButton_radio.Enabled = true;
				ReleaseBottomButton_radio.Enabled = true;
				ReleaseToggleButton.Enabled = true;

			}
			else
			{
				PressTopButton_radio.Enabled = false;
				PressBottomButton_radio.Enabled = false;
				PressToggleButton_radio.Enabled = false;
				ReleaseTopButton_radio.Enabled = false;
				ReleaseBottomButton_radio.Enabled = false;
				ReleaseToggleButton.Enabled = false;
			}


			// Starts the control with a SET_LEVEL code item at the designer level of 100 whenever
			// setting the level is allowed.
			if (radioButtonSetLevel.Enabled == true)
			{
				radioButtonSetLevel.Checked = true;
				SendLevel();
			}

			m_lastSelectedTime = comboBoxTime.SelectedItem.ToString();
		}
		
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandsControl));
      this.radioButtonOn = new RadioButton();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.radioButtonOff = new RadioButton();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
      this.groupBoxLight = new GroupBox();
      this.ReleaseToggleButton = new RadioButton();
      this.PressToggleButton_radio = new RadioButton();
      this.ReleaseBottomButton_radio = new RadioButton();
      this.PressBottomButton_radio = new RadioButton();
      this.ReleaseTopButton_radio = new RadioButton();
      this.PressTopButton_radio = new RadioButton();
      this.pictureBox_BottomOff = new System.Windows.Forms.PictureBox();
      this.pictureBox_BottomOn = new System.Windows.Forms.PictureBox();
      this.pictureBox_TopOff = new System.Windows.Forms.PictureBox();
      this.pictureBox_TopOn = new System.Windows.Forms.PictureBox();
      this.pictureBox_All = new System.Windows.Forms.PictureBox();
      this.radioButton_BottomOff = new RadioButton();
      this.radioButton_BottomOn = new RadioButton();
      this.radioButton_TopOff = new RadioButton();
      this.radioButton_TopOn = new RadioButton();
      this.radioButton_All = new RadioButton();
      this.radioButton1 = new RadioButton();
      this.label6 = new Label();
      this.label5 = new Label();
      this.label2 = new Label();
      this.comboBoxTime = new System.Windows.Forms.ComboBox();
      this.labelRate = new Label();
      this.numericUpDownRate = new System.Windows.Forms.NumericUpDown();
      this.label1 = new Label();
      this.numericUpDownLevel = new System.Windows.Forms.NumericUpDown();
      this.radioButtonRampToLevel = new RadioButton();
      this.radioButtonSetLevel = new RadioButton();
      this.trackBarLevel = new System.Windows.Forms.TrackBar();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      this.groupBoxLight.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BottomOff)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BottomOn)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_TopOff)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_TopOn)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_All)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRate)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.trackBarLevel)).BeginInit();
      this.SuspendLayout();
      // 
      // radioButtonOn
      // 
      this.radioButtonOn.FlatStyle = FlatStyle.System;
      this.radioButtonOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.radioButtonOn.Location = new System.Drawing.Point(16, 32);
      this.radioButtonOn.Name = "radioButtonOn";
      this.radioButtonOn.RightToLeft = RightToLeft.Yes;
      this.radioButtonOn.Size = new System.Drawing.Size(40, 24);
      this.radioButtonOn.TabIndex = 0;
      this.radioButtonOn.Text = "On";
      this.radioButtonOn.Click += new System.EventHandler(this.buttonOn_Click);
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.Location = new System.Drawing.Point(72, 28);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(48, 32);
      this.pictureBox1.TabIndex = 1;
      this.pictureBox1.TabStop = false;
      // 
      // radioButtonOff
      // 
      this.radioButtonOff.FlatStyle = FlatStyle.System;
      this.radioButtonOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.radioButtonOff.Location = new System.Drawing.Point(128, 32);
      this.radioButtonOff.Name = "radioButtonOff";
      this.radioButtonOff.RightToLeft = RightToLeft.Yes;
      this.radioButtonOff.Size = new System.Drawing.Size(40, 24);
      this.radioButtonOff.TabIndex = 1;
      this.radioButtonOff.Text = "Off";
      this.radioButtonOff.Click += new System.EventHandler(this.buttonOff_Click);
      // 
      // pictureBox2
      // 
      this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
      this.pictureBox2.Location = new System.Drawing.Point(184, 28);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new System.Drawing.Size(48, 32);
      this.pictureBox2.TabIndex = 3;
      this.pictureBox2.TabStop = false;
      // 
      // groupBoxLight
      // 
      this.groupBoxLight.Controls.Add(this.ReleaseToggleButton);
      this.groupBoxLight.Controls.Add(this.PressToggleButton_radio);
      this.groupBoxLight.Controls.Add(this.ReleaseBottomButton_radio);
      this.groupBoxLight.Controls.Add(this.PressBottomButton_radio);
      this.groupBoxLight.Controls.Add(this.ReleaseTopButton_radio);
      this.groupBoxLight.Controls.Add(this.PressTopButton_radio);
      this.groupBoxLight.Controls.Add(this.pictureBox_BottomOff);
      this.groupBoxLight.Controls.Add(this.pictureBox_BottomOn);
      this.groupBoxLight.Controls.Add(this.pictureBox_TopOff);
      this.groupBoxLight.Controls.Add(this.pictureBox_TopOn);
      this.groupBoxLight.Controls.Add(this.pictureBox_All);
      this.groupBoxLight.Controls.Add(this.radioButton_BottomOff);
      this.groupBoxLight.Controls.Add(this.radioButton_BottomOn);
      this.groupBoxLight.Controls.Add(this.radioButton_TopOff);
      this.groupBoxLight.Controls.Add(this.radioButton_TopOn);
      this.groupBoxLight.Controls.Add(this.radioButton_All);
      this.groupBoxLight.Controls.Add(this.radioButton1);
      this.groupBoxLight.Controls.Add(this.label6);
      this.groupBoxLight.Controls.Add(this.label5);
      this.groupBoxLight.Controls.Add(this.label2);
      this.groupBoxLight.Controls.Add(this.comboBoxTime);
      this.groupBoxLight.Controls.Add(this.labelRate);
      this.groupBoxLight.Controls.Add(this.numericUpDownRate);
      this.groupBoxLight.Controls.Add(this.label1);
      this.groupBoxLight.Controls.Add(this.numericUpDownLevel);
      this.groupBoxLight.Controls.Add(this.radioButtonRampToLevel);
      this.groupBoxLight.Controls.Add(this.radioButtonSetLevel);
      this.groupBoxLight.Controls.Add(this.trackBarLevel);
      this.groupBoxLight.Controls.Add(this.radioButtonOn);
      this.groupBoxLight.Controls.Add(this.pictureBox2);
      this.groupBoxLight.Controls.Add(this.radioButtonOff);
      this.groupBoxLight.Controls.Add(this.pictureBox1);
      this.groupBoxLight.Dock = DockStyle.Top;
      this.groupBoxLight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.groupBoxLight.Location = new System.Drawing.Point(0, 0);
      this.groupBoxLight.Name = "groupBoxLight";
      this.groupBoxLight.Size = new System.Drawing.Size(352, 480);
      this.groupBoxLight.TabIndex = 4;
      this.groupBoxLight.TabStop = false;
      this.groupBoxLight.Text = "Light";
      // 
      // ReleaseToggleButton
      // 
      this.ReleaseToggleButton.Location = new System.Drawing.Point(184, 440);
      this.ReleaseToggleButton.Name = "ReleaseToggleButton";
      this.ReleaseToggleButton.Size = new System.Drawing.Size(144, 24);
      this.ReleaseToggleButton.TabIndex = 30;
      this.ReleaseToggleButton.Text = "Release Toggle Button";
      this.ReleaseToggleButton.Click += new EventHandler(this.ReleaseToggleButton_click);
      // 
      // PressToggleButton_radio
      // 
      this.PressToggleButton_radio.Location = new System.Drawing.Point(16, 440);
      this.PressToggleButton_radio.Name = "PressToggleButton_radio";
      this.PressToggleButton_radio.Size = new System.Drawing.Size(136, 24);
      this.PressToggleButton_radio.TabIndex = 29;
      this.PressToggleButton_radio.Text = "Press Toggle Button";
      this.PressToggleButton_radio.Click += new EventHandler(this.PressToggleButton_click);
      // 
      // ReleaseBottomButton_radio
      // 
      this.ReleaseBottomButton_radio.Location = new System.Drawing.Point(184, 408);
      this.ReleaseBottomButton_radio.Name = "ReleaseBottomButton_radio";
      this.ReleaseBottomButton_radio.Size = new System.Drawing.Size(144, 24);
      this.ReleaseBottomButton_radio.TabIndex = 28;
      this.ReleaseBottomButton_radio.Text = "Release Bottom Button";
      this.ReleaseBottomButton_radio.Click += new EventHandler(this.ReleaseBottomButton_click);
      // 
      // PressBottomButton_radio
      // 
      this.PressBottomButton_radio.Location = new System.Drawing.Point(16, 408);
      this.PressBottomButton_radio.Name = "PressBottomButton_radio";
      this.PressBottomButton_radio.Size = new System.Drawing.Size(144, 24);
      this.PressBottomButton_radio.TabIndex = 27;
      this.PressBottomButton_radio.Text = "Press Bottom Button";
      this.PressBottomButton_radio.Click += new EventHandler(this.PressBottomButton_click);
      // 
      // ReleaseTopButton_radio
      // 
      this.ReleaseTopButton_radio.Location = new System.Drawing.Point(184, 376);
      this.ReleaseTopButton_radio.Name = "ReleaseTopButton_radio";
      this.ReleaseTopButton_radio.Size = new System.Drawing.Size(136, 24);
      this.ReleaseTopButton_radio.TabIndex = 26;
      this.ReleaseTopButton_radio.Text = "Release Top Button";
      this.ReleaseTopButton_radio.Click += new EventHandler(this.ReleaseTopButton_click);
      // 
      // PressTopButton_radio
      // 
      this.PressTopButton_radio.Location = new System.Drawing.Point(16, 376);
      this.PressTopButton_radio.Name = "PressTopButton_radio";
      this.PressTopButton_radio.Size = new System.Drawing.Size(128, 24);
      this.PressTopButton_radio.TabIndex = 25;
      this.PressTopButton_radio.Text = "Press Top Button";
      this.PressTopButton_radio.Click += new EventHandler(this.PressTopButton_click);
      // 
      // pictureBox_BottomOff
      // 
      this.pictureBox_BottomOff.BackColor = System.Drawing.Color.White;
      this.pictureBox_BottomOff.BorderStyle = BorderStyle.Fixed3D;
      this.pictureBox_BottomOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.pictureBox_BottomOff.Location = new System.Drawing.Point(320, 332);
      this.pictureBox_BottomOff.Name = "pictureBox_BottomOff";
      this.pictureBox_BottomOff.Size = new System.Drawing.Size(24, 16);
      this.pictureBox_BottomOff.TabIndex = 24;
      this.pictureBox_BottomOff.TabStop = false;
      this.pictureBox_BottomOff.Click += new System.EventHandler(this.pictureBox_BottomOff_Click);
      // 
      // pictureBox_BottomOn
      // 
      this.pictureBox_BottomOn.BackColor = System.Drawing.Color.White;
      this.pictureBox_BottomOn.BorderStyle = BorderStyle.Fixed3D;
      this.pictureBox_BottomOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.pictureBox_BottomOn.Location = new System.Drawing.Point(144, 332);
      this.pictureBox_BottomOn.Name = "pictureBox_BottomOn";
      this.pictureBox_BottomOn.Size = new System.Drawing.Size(24, 16);
      this.pictureBox_BottomOn.TabIndex = 23;
      this.pictureBox_BottomOn.TabStop = false;
      this.pictureBox_BottomOn.Click += new System.EventHandler(this.pictureBox_BottomOn_Click);
      // 
      // pictureBox_TopOff
      // 
      this.pictureBox_TopOff.BackColor = System.Drawing.Color.White;
      this.pictureBox_TopOff.BorderStyle = BorderStyle.Fixed3D;
      this.pictureBox_TopOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.pictureBox_TopOff.Location = new System.Drawing.Point(320, 292);
      this.pictureBox_TopOff.Name = "pictureBox_TopOff";
      this.pictureBox_TopOff.Size = new System.Drawing.Size(24, 16);
      this.pictureBox_TopOff.TabIndex = 22;
      this.pictureBox_TopOff.TabStop = false;
      this.pictureBox_TopOff.Click += new System.EventHandler(this.pictureBox_TopOff_Click);
      // 
      // pictureBox_TopOn
      // 
      this.pictureBox_TopOn.BackColor = System.Drawing.Color.White;
      this.pictureBox_TopOn.BorderStyle = BorderStyle.Fixed3D;
      this.pictureBox_TopOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.pictureBox_TopOn.Location = new System.Drawing.Point(144, 292);
      this.pictureBox_TopOn.Name = "pictureBox_TopOn";
      this.pictureBox_TopOn.Size = new System.Drawing.Size(24, 16);
      this.pictureBox_TopOn.TabIndex = 21;
      this.pictureBox_TopOn.TabStop = false;
      this.pictureBox_TopOn.Click += new System.EventHandler(this.pictureBox_TopOn_Click);
      // 
      // pictureBox_All
      // 
      this.pictureBox_All.BackColor = System.Drawing.Color.White;
      this.pictureBox_All.BorderStyle = BorderStyle.Fixed3D;
      this.pictureBox_All.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.pictureBox_All.Location = new System.Drawing.Point(144, 248);
      this.pictureBox_All.Name = "pictureBox_All";
      this.pictureBox_All.Size = new System.Drawing.Size(24, 16);
      this.pictureBox_All.TabIndex = 20;
      this.pictureBox_All.TabStop = false;
      this.pictureBox_All.Click += new System.EventHandler(this.pictureBox_All_Click);
      // 
      // radioButton_BottomOff
      // 
      this.radioButton_BottomOff.BackColor = System.Drawing.Color.White;
      this.radioButton_BottomOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.radioButton_BottomOff.Location = new System.Drawing.Point(184, 328);
      this.radioButton_BottomOff.Name = "radioButton_BottomOff";
      this.radioButton_BottomOff.Size = new System.Drawing.Size(144, 24);
      this.radioButton_BottomOff.TabIndex = 19;
      this.radioButton_BottomOff.Text = "Set Bottom LED Off:";
      this.radioButton_BottomOff.UseVisualStyleBackColor = false;
      this.radioButton_BottomOff.Click += new System.EventHandler(this.radioButton_BottomOff_Click);
      // 
      // radioButton_BottomOn
      // 
      this.radioButton_BottomOn.BackColor = System.Drawing.Color.White;
      this.radioButton_BottomOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.radioButton_BottomOn.Location = new System.Drawing.Point(16, 328);
      this.radioButton_BottomOn.Name = "radioButton_BottomOn";
      this.radioButton_BottomOn.Size = new System.Drawing.Size(144, 24);
      this.radioButton_BottomOn.TabIndex = 18;
      this.radioButton_BottomOn.Text = "Set Bottom LED On:";
      this.radioButton_BottomOn.UseVisualStyleBackColor = false;
      this.radioButton_BottomOn.Click += new System.EventHandler(this.radioButton_BottomOn_Click);
      // 
      // radioButton_TopOff
      // 
      this.radioButton_TopOff.BackColor = System.Drawing.Color.White;
      this.radioButton_TopOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.radioButton_TopOff.Location = new System.Drawing.Point(184, 288);
      this.radioButton_TopOff.Name = "radioButton_TopOff";
      this.radioButton_TopOff.Size = new System.Drawing.Size(128, 24);
      this.radioButton_TopOff.TabIndex = 17;
      this.radioButton_TopOff.Text = "Set Top LED Off:";
      this.radioButton_TopOff.UseVisualStyleBackColor = false;
      this.radioButton_TopOff.Click += new System.EventHandler(this.radioButton_TopOff_Click);
      // 
      // radioButton_TopOn
      // 
      this.radioButton_TopOn.BackColor = System.Drawing.Color.White;
      this.radioButton_TopOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.radioButton_TopOn.Location = new System.Drawing.Point(16, 288);
      this.radioButton_TopOn.Name = "radioButton_TopOn";
      this.radioButton_TopOn.Size = new System.Drawing.Size(122, 24);
      this.radioButton_TopOn.TabIndex = 16;
      this.radioButton_TopOn.Text = "Set Top LED On:";
      this.radioButton_TopOn.UseVisualStyleBackColor = false;
      this.radioButton_TopOn.Click += new System.EventHandler(this.radioButton_TopOn_Click);
      // 
      // radioButton_All
      // 
      this.radioButton_All.BackColor = System.Drawing.Color.White;
      this.radioButton_All.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.radioButton_All.Location = new System.Drawing.Point(16, 244);
      this.radioButton_All.Name = "radioButton_All";
      this.radioButton_All.Size = new System.Drawing.Size(136, 24);
      this.radioButton_All.TabIndex = 15;
      this.radioButton_All.Text = "Set All LED Colors:";
      this.radioButton_All.UseVisualStyleBackColor = false;
      this.radioButton_All.Click += new System.EventHandler(this.radioButton_All_Click);
      // 
      // radioButton1
      // 
      this.radioButton1.FlatStyle = FlatStyle.System;
      this.radioButton1.Location = new System.Drawing.Point(248, 32);
      this.radioButton1.Name = "radioButton1";
      this.radioButton1.RightToLeft = RightToLeft.Yes;
      this.radioButton1.Size = new System.Drawing.Size(64, 24);
      this.radioButton1.TabIndex = 2;
      this.radioButton1.Text = "Toggle";
      this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
      // 
      // label6
      // 
      this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.label6.Location = new System.Drawing.Point(256, 152);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(32, 16);
      this.label6.TabIndex = 14;
      this.label6.Text = "50 %";
      // 
      // label5
      // 
      this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.label5.Location = new System.Drawing.Point(264, 200);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(24, 16);
      this.label5.TabIndex = 13;
      this.label5.Text = "0 %";
      // 
      // label2
      // 
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.label2.Location = new System.Drawing.Point(248, 104);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(40, 16);
      this.label2.TabIndex = 12;
      this.label2.Text = "100 %";
      // 
      // comboBoxTime
      // 
      this.comboBoxTime.DropDownStyle = ComboBoxStyle.DropDownList;
      this.comboBoxTime.Items.AddRange(new object[] {
																										 "Millisec",
																										 "Seconds"});
      this.comboBoxTime.Location = new System.Drawing.Point(160, 200);
      this.comboBoxTime.Name = "comboBoxTime";
      this.comboBoxTime.Size = new System.Drawing.Size(80, 21);
      this.comboBoxTime.TabIndex = 8;
      this.comboBoxTime.SelectedIndexChanged += new EventHandler(this.comboButtonSelectedTimeChanged);
      this.comboBoxTime.SelectedValueChanged += new EventHandler(this.comboButtonSelectedTimeChanged);
      // 
      // labelRate
      // 
      this.labelRate.Enabled = false;
      this.labelRate.Location = new System.Drawing.Point(48, 200);
      this.labelRate.Name = "labelRate";
      this.labelRate.Size = new System.Drawing.Size(48, 16);
      this.labelRate.TabIndex = 6;
      this.labelRate.Text = "Rate:";
      // 
      // numericUpDownRate
      // 
      this.numericUpDownRate.Location = new System.Drawing.Point(104, 200);
      this.numericUpDownRate.Maximum = new System.Decimal(new int[] {
                                                                      100000,
                                                                      0,
                                                                      0,
                                                                      0});
      this.numericUpDownRate.Name = "numericUpDownRate";
      this.numericUpDownRate.Size = new System.Drawing.Size(48, 20);
      this.numericUpDownRate.TabIndex = 7;
      this.numericUpDownRate.Value = new System.Decimal(new int[] {
                                                                    2,
                                                                    0,
                                                                    0,
                                                                    0});
      this.numericUpDownRate.ValueChanged += new EventHandler(this.numericRate_ValueChanged);
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(172, 96);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(48, 16);
      this.label1.TabIndex = 4;
      this.label1.Text = "Level:";
      // 
      // numericUpDownLevel
      // 
      this.numericUpDownLevel.Increment = new System.Decimal(new int[] {
                                                                         5,
                                                                         0,
                                                                         0,
                                                                         0});
      this.numericUpDownLevel.Location = new System.Drawing.Point(168, 120);
      this.numericUpDownLevel.Name = "numericUpDownLevel";
      this.numericUpDownLevel.Size = new System.Drawing.Size(56, 20);
      this.numericUpDownLevel.TabIndex = 5;
      this.numericUpDownLevel.Value = new System.Decimal(new int[] {
                                                                     100,
                                                                     0,
                                                                     0,
                                                                     0});
      this.numericUpDownLevel.ValueChanged += new EventHandler(this.numericLevelChanged);
      // 
      // radioButtonRampToLevel
      // 
      this.radioButtonRampToLevel.FlatStyle = FlatStyle.System;
      this.radioButtonRampToLevel.Location = new System.Drawing.Point(16, 176);
      this.radioButtonRampToLevel.Name = "radioButtonRampToLevel";
      this.radioButtonRampToLevel.Size = new System.Drawing.Size(112, 24);
      this.radioButtonRampToLevel.TabIndex = 4;
      this.radioButtonRampToLevel.Text = "Ramp to Level:";
      this.radioButtonRampToLevel.Click += new System.EventHandler(this.buttonRamp_Click);
      // 
      // radioButtonSetLevel
      // 
      this.radioButtonSetLevel.Checked = true;
      this.radioButtonSetLevel.FlatStyle = FlatStyle.System;
      this.radioButtonSetLevel.Location = new System.Drawing.Point(16, 96);
      this.radioButtonSetLevel.Name = "radioButtonSetLevel";
      this.radioButtonSetLevel.Size = new System.Drawing.Size(104, 24);
      this.radioButtonSetLevel.TabIndex = 3;
      this.radioButtonSetLevel.TabStop = true;
      this.radioButtonSetLevel.Text = "Set Level:";
      this.radioButtonSetLevel.Click += new System.EventHandler(this.buttonLevel_Click);
      // 
      // trackBarLevel
      // 
      this.trackBarLevel.LargeChange = 20;
      this.trackBarLevel.Location = new System.Drawing.Point(288, 96);
      this.trackBarLevel.Maximum = 100;
      this.trackBarLevel.Name = "trackBarLevel";
      this.trackBarLevel.Orientation = Orientation.Vertical;
      this.trackBarLevel.Size = new System.Drawing.Size(45, 128);
      this.trackBarLevel.TabIndex = 6;
      this.trackBarLevel.TickFrequency = 10;
      this.trackBarLevel.TickStyle = (System.Windows.Forms.TickStyle.TopLeft);
      this.trackBarLevel.Value = 100;
      this.trackBarLevel.ValueChanged += new EventHandler(this.trackLevel_ValueChanged);
      // 
      // CommandsControl
      // 
      this.AutoScroll = true;
      this.AutoScrollMinSize = new Size(320, 320);
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.groupBoxLight);
      this.Name = "CommandsControl";
      this.Size = new System.Drawing.Size(352, 483);
      this.Load += new System.EventHandler(this.CommandsControl_Load);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      this.groupBoxLight.ResumeLayout(false);
      this.groupBoxLight.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BottomOff)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BottomOn)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_TopOff)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_TopOn)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_All)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRate)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.trackBarLevel)).EndInit();
      this.ResumeLayout(false);

		}
		#endregion
		
		#region Drivers
		/// <summary>
		/// The table lookup can yield null, and Send then builds a fallback command.
		/// </summary>
		private void buttonOn_Click(object sender, System.EventArgs e)
		{
			Send(Command.ON, m_driver.Commands[Command.ON.ToString()]);
		}
		
		private void buttonOff_Click(object sender, System.EventArgs e)
		{
			Send(Command.OFF, m_driver.Commands[Command.OFF.ToString()]);	
		}

		/// <summary>
		/// This handler is wired to CheckedChanged rather than Click. It therefore also sends
		/// TOGGLE when another radio button in the group box becomes checked and this one is
		/// cleared.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			Send(Command.TOGGLE, m_driver.Commands[Command.TOGGLE.ToString()]);	
		}

		private void buttonLevel_Click(object sender, System.EventArgs e)
		{
			SendLevel();
		}
		
		private void buttonRamp_Click(object sender, System.EventArgs e)
		{
			SendRamp();
		}

		/// <summary>
		/// Copying the value to the level box raises numericLevelChanged. That handler writes the
		/// same value back, which raises no further event, and sends a command. This handler then
		/// sends again, so moving the trackbar to 80 produces two sends for level 80.
		/// </summary>
		private void trackLevel_ValueChanged(object sender, System.EventArgs e)
		{
			numericUpDownLevel.Value = trackBarLevel.Value;
			if (this.radioButtonSetLevel.Checked)
				SendLevel();
			else if (this.radioButtonRampToLevel.Checked)
				SendRamp();
		}

		/// <summary>
		/// Sends a ramp on every rate change, whichever radio button is checked.
		/// </summary>
		private void numericRate_ValueChanged(object sender, System.EventArgs e)
		{
			SendRamp();
		}

		private void numericRateLevel_ValueChanged(object sender, System.EventArgs e)
		{
			SendRamp();
		}

		private void numericLevelChanged(object sender, System.EventArgs e)
		{
			// The level box uses its default range of 0 to 100, which matches the trackbar's
			// Maximum of 100 and default Minimum of 0, so this assignment stays in range.
			trackBarLevel.Value = Convert.ToInt32(numericUpDownLevel.Value);
			if (this.radioButtonSetLevel.Checked)
				SendLevel();
			else if (this.radioButtonRampToLevel.Checked)
				SendRamp();
		}

    private void comboButtonSelectedTimeChanged(object sender, System.EventArgs e)
    {
      // No unit change has happened, so the rate is left as it is and only resent.
      if (this.m_lastSelectedTime == comboBoxTime.SelectedItem.ToString())
      {
        SendRamp();
        return;
      }

      m_lastSelectedTime = comboBoxTime.SelectedItem.ToString();

      // Converts milliseconds to seconds. Convert.ToInt32 rounds halves to even, so 2000 becomes
      // 2, 1500 becomes 2, 2500 becomes 2 and 400 becomes 0.
      if (comboBoxTime.SelectedItem.ToString() == "Seconds")
      {
        numericUpDownRate.Increment = new Decimal(1);

        // A zero rate needs no conversion.
        if (numericUpDownRate.Value > Decimal.Zero)
        {
          int iRate = Convert.ToInt32(numericUpDownRate.Value / new Decimal(1000));

          numericUpDownRate.Value = Convert.ToDecimal(iRate);

        }
      }
      else
      {
        // Converts seconds to milliseconds, so 3 becomes 3000.
        numericUpDownRate.Increment = new Decimal(100);

        try
        {
          // NumericUpDown throws when the new value is above Maximum (100000). Any rate over 100
          // seconds lands in the catch below, for example 150 becoming 150000.
          numericUpDownRate.Value = numericUpDownRate.Value * new Decimal(1000);
        }
        catch
        {
          MessageBox.Show("The ramp time needs to be less than 100000ms", "Command Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
          // Clamps the rate to the largest allowed value in milliseconds.
          numericUpDownRate.Value = new Decimal(100000);
        }
      }

      SendRamp();
    }


    /// <summary>
    /// Sends nothing when the driver has no SET_LEVEL entry, because it has no fallback like
    /// Send's.
    /// </summary>
    private void SendLevel()
		{
			DriverCommand c = m_driver.Commands[Command.SET_LEVEL.ToString()];
			if (c != null)
			{
				// The display text substitutes the level for the "INTEGER" placeholder in the
				// command's RawDescription.
				string rawDescription = c.RawDescription.Replace("INTEGER",this.numericUpDownLevel.Value.ToString());
				c.AddStaticParameter("LEVEL", "INTEGER",this.numericUpDownLevel.Value.ToString());
				this.Send(Command.SET_LEVEL, c, rawDescription);
			}
		}

		private void SendRamp()
		{
			DriverCommand c = m_driver.Commands[Command.RAMP_TO_LEVEL.ToString()];
			if (c != null)
			{
				// The TIME parameter is always in milliseconds, so 3 with "Seconds" selected is
				// sent as 3000.
				int rampRate = Convert.ToInt32(this.numericUpDownRate.Value);
				if (comboBoxTime.SelectedItem.ToString() == "Seconds")
					rampRate = rampRate * 1000; // seconds to milli
				string rawDescription = c.RawDescription.Replace("INTEGER",this.numericUpDownLevel.Value.ToString());
				// The display text keeps the rate and unit exactly as shown in the controls, for
				// example "3" and "Seconds", while the parameter below carries 3000.
				rawDescription = rawDescription.Replace("TIME",this.numericUpDownRate.Value.ToString());
				rawDescription = rawDescription.Replace("STRING",this.comboBoxTime.SelectedItem.ToString());
				// Here the level is tagged PERCENT, whereas SendLevel tags it INTEGER.
				c.AddStaticParameter("LEVEL", "PERCENT",this.numericUpDownLevel.Value.ToString());
				c.AddStaticParameter("TIME", "INTEGER",rampRate.ToString());
				this.Send(Command.RAMP_TO_LEVEL, c, rawDescription);
			}
		}
		#endregion
		
		#region ICodeItemControl Members
		/// <summary>
		/// Builds a DriverCommand from the enum's integer value and the driver's name and
		/// description when the table had no entry. The event then carries that command's
		/// RawDescription as its text.
		/// </summary>
		private void Send(Command command, DriverCommand driverCommand)
		{
			if (driverCommand == null)
				driverCommand = new DriverCommand(Convert.ToInt32(command), m_driver.BC_CommandToName(command), m_driver.BC_CommandToDescription(command));
			
			if(this.CodeItemChanged != null)
				this.CodeItemChanged(CodeItemType.Command, driverCommand.RawDescription, driverCommand.Data);
		}
		#endregion
		
		#region ICodeItemControl Members
		/// <summary>
		/// Same as the overload above, except that the event text is the caller's text rather than
		/// RawDescription.
		/// </summary>
		private void Send(Command command, DriverCommand driverCommand, string text)
		{
			if (driverCommand == null)
				driverCommand = new DriverCommand(Convert.ToInt32(command), m_driver.BC_CommandToName(command), m_driver.BC_CommandToDescription(command));
			
			if(this.CodeItemChanged != null)
				this.CodeItemChanged(CodeItemType.Command, text, driverCommand.Data);
		}
    #endregion

    /// <summary>
    /// Turns a chosen color into an LED command for one target. Known colors are shown by name,
    /// such as "Red", and other colors as "R:.. G:.. B:..". The RGB parameter is always six
    /// lower-case hex digits. Each case returns early, without updating the swatch or sending, when
    /// the driver lacks that command.
    /// </summary>
    private void CreateLEDCommand(LedColor led, Color newColor)
    {

      byte r = newColor.R;
      byte g = newColor.G;
      byte b = newColor.B;


      KnownColor knowncolor = newColor.ToKnownColor();

      // "x02" gives two hex digits per byte, so R=255, G=128, B=0 becomes "ff8000".
      string rgb = r.ToString("x02") + g.ToString("x02") + b.ToString("x02");
      string rgbDescription = String.Format("R:{0} G:{1} B:{2}", r, g, b);

      DriverCommand dc = null;
      string text = "";

      switch (led)
      {
        case LedColor.bottom_off:
          dc = m_driver.Commands[Command.SET_BOTTOM_LED_OFF.ToString()];
          if (dc == null)
            break;
          if (newColor.IsKnownColor == true)
          {
            text = dc.RawDescription.Replace("STRING", knowncolor.ToString());
          }
          else
          {
            text = dc.RawDescription.Replace("STRING", rgbDescription);
          }
          dc.AddStaticParameter("RGB", "STRING", rgb);
          // The swatch's BackColor stores the current color, which the handlers below pass in as
          // the starting color.
          this.pictureBox_BottomOff.BackColor = newColor;

          this.Send(Command.SET_BOTTOM_LED_OFF, dc, text);
          break;

        case LedColor.bottom_on:
          dc = m_driver.Commands[Command.SET_BOTTOM_LED_ON.ToString()];
          if (dc == null)
            break;
          if (newColor.IsKnownColor == true)
          {
            text = dc.RawDescription.Replace("STRING", knowncolor.ToString());
          }
          else
          {
            text = dc.RawDescription.Replace("STRING", rgbDescription);
          }
          dc.AddStaticParameter("RGB", "STRING", rgb);
          this.pictureBox_BottomOn.BackColor = newColor;

          this.Send(Command.SET_BOTTOM_LED_ON, dc, text);
          break;

        case LedColor.top_off:
          dc = m_driver.Commands[Command.SET_TOP_LED_OFF.ToString()];
          if (dc == null)
            break;
          if (newColor.IsKnownColor == true)
          {
            text = dc.RawDescription.Replace("STRING", knowncolor.ToString());
          }
          else
          {
            text = dc.RawDescription.Replace("STRING", rgbDescription);
          }
          dc.AddStaticParameter("RGB", "STRING", rgb);
          this.pictureBox_TopOff.BackColor = newColor;

          this.Send(Command.SET_TOP_LED_OFF, dc, text);
          break;

        case LedColor.top_on:
          dc = m_driver.Commands[Command.SET_TOP_LED_ON.ToString()];
          if (dc == null)
            break;
          if (newColor.IsKnownColor == true)
          {
            text = dc.RawDescription.Replace("STRING", knowncolor.ToString());
          }
          else
          {
            text = dc.RawDescription.Replace("STRING", rgbDescription);
          }
          dc.AddStaticParameter("RGB", "STRING", rgb);
          this.pictureBox_TopOn.BackColor = newColor;

          this.Send(Command.SET_TOP_LED_ON, dc, text);
          break;

        case LedColor.all:
          dc = m_driver.Commands[Command.SET_ALL_LED.ToString()];
          if (dc == null)
            break;
          if (newColor.IsKnownColor == true)
          {
            text = dc.RawDescription.Replace("STRING", knowncolor.ToString());
          }
          else
          {
            text = dc.RawDescription.Replace("STRING", rgbDescription);
          }
          dc.AddStaticParameter("RGB", "STRING", rgb);
          this.pictureBox_All.BackColor = newColor;

          this.Send(Command.SET_ALL_LED, dc, text);
          break;
      }
    }

    /// <summary>
    /// Passes the current swatch color to Utility.getNewColor and sends its result without checking
    /// Utility.LastColorValid.
    /// </summary>
    private void radioButton_All_Click(object sender, System.EventArgs e)
    {
      Color newColor = Utility.getNewColor(this.pictureBox_All.BackColor);

      this.CreateLEDCommand(LedColor.all, newColor);
    }

    private void radioButton_TopOn_Click(object sender, System.EventArgs e)
    {
      Color newColor = Utility.getNewColor(this.pictureBox_TopOn.BackColor);

      this.CreateLEDCommand(LedColor.top_on, newColor);
    }

    private void radioButton_TopOff_Click(object sender, System.EventArgs e)
    {
      Color newColor = Utility.getNewColor(this.pictureBox_TopOff.BackColor);

      this.CreateLEDCommand(LedColor.top_off, newColor);
    }

    private void radioButton_BottomOn_Click(object sender, System.EventArgs e)
    {
      Color newColor = Utility.getNewColor(this.pictureBox_BottomOn.BackColor);

      this.CreateLEDCommand(LedColor.bottom_on, newColor);
    }

    private void radioButton_BottomOff_Click(object sender, System.EventArgs e)
    {
      Color newColor = Utility.getNewColor(this.pictureBox_BottomOff.BackColor);

      this.CreateLEDCommand(LedColor.bottom_off, newColor);
    }

    /// <summary>
    /// Returns early when Utility.LastColorValid is false. Otherwise it selects the matching radio
    /// button, which raises CheckedChanged but not Click, so the radio's own handler does not run a
    /// second time.
    /// </summary>
    private void pictureBox_All_Click(object sender, System.EventArgs e)
    {
      Color newColor = Utility.getNewColor(this.pictureBox_All.BackColor);

      if (Utility.LastColorValid == false)
      {
        return;
      }

      this.radioButton_All.Checked = true;

      this.CreateLEDCommand(LedColor.all, newColor);
    }

    private void pictureBox_TopOn_Click(object sender, System.EventArgs e)
    {
      Color newColor = Utility.getNewColor(this.pictureBox_TopOn.BackColor);

      if (Utility.LastColorValid == false)
      {
        return;
      }

      this.radioButton_TopOn.Checked = true;

      this.CreateLEDCommand(LedColor.top_on, newColor);
    }

    private void pictureBox_TopOff_Click(object sender, System.EventArgs e)
    {
      Color newColor = Utility.getNewColor(this.pictureBox_TopOff.BackColor);

      if (Utility.LastColorValid == false)
      {
        return;
      }

      this.radioButton_TopOff.Checked = true;

      this.CreateLEDCommand(LedColor.top_off, newColor);
    }

    private void pictureBox_BottomOn_Click(object sender, System.EventArgs e)
    {
      Color newColor = Utility.getNewColor(this.pictureBox_BottomOn.BackColor);

      if (Utility.LastColorValid == false)
      {
        return;
      }

      this.radioButton_BottomOn.Checked = true;

      this.CreateLEDCommand(LedColor.bottom_on, newColor);
    }

    private void pictureBox_BottomOff_Click(object sender, System.EventArgs e)
    {
      Color newColor = Utility.getNewColor(this.pictureBox_BottomOff.BackColor);

      if (Utility.LastColorValid == false)
      {
        return;
      }

      this.radioButton_BottomOff.Checked = true;

      this.CreateLEDCommand(LedColor.bottom_off, newColor);
    }
    #region Drivers
    /// <summary>
    /// Push and release commands follow the same path as On and Off, including the fallback in Send
    /// when the table has no entry.
    /// </summary>
    private void PressTopButton_click(object sender, System.EventArgs e)
    {
      Send(Command.PUSH_TOP_BUTTON, m_driver.Commands[Command.PUSH_TOP_BUTTON.ToString()]);
    }

    private void ReleaseTopButton_click(object sender, System.EventArgs e)
    {
      Send(Command.RELEASE_TOP_BUTTON, m_driver.Commands[Command.RELEASE_TOP_BUTTON.ToString()]);
    }

    private void PressBottomButton_click(object sender, System.EventArgs e)
    {
      Send(Command.PUSH_BOTTOM_BUTTON, m_driver.Commands[Command.PUSH_BOTTOM_BUTTON.ToString()]);
    }

    private void ReleaseBottomButton_click(object sender, System.EventArgs e)
    {
      Send(Command.RELEASE_BOTTOM_BUTTON, m_driver.Commands[Command.RELEASE_BOTTOM_BUTTON.ToString()]);
    }

    private void PressToggleButton_click(object sender, System.EventArgs e)
    {
      Send(Command.PUSH_TOGGLE_BUTTON, m_driver.Commands[Command.PUSH_TOGGLE_BUTTON.ToString()]);
    }

    private void ReleaseToggleButton_click(object sender, System.EventArgs e)
    {
      Send(Command.RELEASE_TOGGLE_BUTTON, m_driver.Commands[Command.RELEASE_TOGGLE_BUTTON.ToString()]);
    }
    #endregion
  }
}
