/*
 * A user control for one light: it sends level, ramp and button commands to a Driver and shows the
 * level the driver reports back. On Load, the driver's capability strings decide which controls
 * are enabled or visible. The control then subscribes to the driver's events, and OnEvent updates
 * the enabled state and the level display. User actions build a DriverCommand and pass its Data to
 * DataToDriver. A static click timer, shared by every instance, separates a quick click from a
 * press-and-hold on the Top, Bottom and Toggle buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace light
{
	/// <summary>
	/// ControlControl 
	/// </summary>
	public class ControlControl : System.Windows.Forms.UserControl
	{
	#region  contructors and destructors
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageDimmer;
		private Quasario.Common.Driver.C4Button c4ButtonOn;
		private Quasario.Common.Driver.C4Button c4ButtonOff;
		private Quasario.Common.Driver.C4Button c4ButtonLevel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericLevel;
		private System.Windows.Forms.TrackBar trackBar;
		private Quasario.Common.Driver.C4Button buttonRamp;
		private System.Windows.Forms.Label labelRamp;
		private System.Windows.Forms.NumericUpDown numericRate;
		private System.Windows.Forms.ComboBox comboBoxTime;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxCurrentLightLevel;
		private System.Windows.Forms.Button TopButton;
		private System.Windows.Forms.Button BottomButton;
		private System.Windows.Forms.Button ToggleButton;
		/// <summary>
		/// Shared by all instances. While it is running, a release counts as a click; once its tick
		/// has stopped it, the release ends a hold.
		/// </summary>
		private static System.Windows.Forms.Timer m_clickTimer = new System.Windows.Forms.Timer();

		public ControlControl()
		{
			m_driver = null;
			InitializeComponent();
		}

		public ControlControl(Driver driver)
		{
			// driver 
			m_driver	= driver;

			// initalize all controls within this control control
			InitializeComponent();

			// initilize the click timer to check for button press and hold state
			m_clickTimer.Tick += new EventHandler (ClickTimerHandler);
			// A release within 800 ms of the press sends a CLICK command; a later release sends a
			// RELEASE command.
			m_clickTimer.Interval = 800;

			// get the connected state of the driver
			m_driver.GetConnectedState();
		}

		/// <summary>
		/// Load and Dispose both call into m_driver, so this control is meant to be built with the
		/// Driver constructor.
		/// </summary>
		private void ControlControl_Load(object sender, System.EventArgs e)
		{
			// set the first time choice to millisec.
			comboBoxTime.SelectedIndex = 0;

			// Determine whether this device supports setting the level
			if (m_driver.HasCapability("set_level"))
			{
				// Enable/Disable the level button
				c4ButtonLevel.Enabled = bool.Parse(m_driver.GetCapability("set_level"));
				
				// bool.Parse accepts "True" or "False" in any letter case and throws
				// FormatException for other text.
				if (c4ButtonLevel.Enabled == false)
				{
					// Disable the trackbar and level UpDown ctl
					trackBar.Enabled  = false;
					numericLevel.Enabled  = false;
					// The trackbar range is 0 to 100 (set in the designer), so a last level
					// outside that range throws ArgumentOutOfRangeException.
					trackBar.Value = m_driver.LastLightLevel;
				}
				else
				{
					// Keep the light level up to date
					numericLevel.Value = Convert.ToDecimal(m_driver.LastLightLevel);
					// numericLevel keeps the NumericUpDown default range of 0 to 100, so the same
					// range limit applies here.
					trackBar.Value = m_driver.LastLightLevel;
				}
			}
			else
			{
				// Disable the level button - the capability is NOT present 
				c4ButtonLevel.Enabled = false;
				// Disable the dimmer trackbar and level UpDown ctl - the capability is NOT present 
				trackBar.Enabled  = false;
				numericLevel.Enabled  = false;
				trackBar.Value = m_driver.LastLightLevel;
			}

			if (m_driver.HasCapability("ramp_level"))
			{
				// Enable/Disable the ramp button
				buttonRamp.Enabled = bool.Parse(m_driver.GetCapability("ramp_level"));

				// Rate and time unit matter only to the ramp command, so they follow the ramp
				// button's state.
				if (buttonRamp.Enabled == false)
				{
					// Disable the rate up down ctl and time unit combo
					comboBoxTime.Enabled = false;
					numericRate.Enabled = false;
				}
			}
			else
			{
				// Disable the time unit combo and rate updown ctl since the capability is NOT present.
				comboBoxTime.Enabled = false;
				numericRate.Enabled = false;
			}

			if (m_driver.HasCapability("on_off"))
			{
				// Enable/Disable the on off buttons
				if (bool.Parse(m_driver.GetCapability("on_off")) == false)
				{
					c4ButtonOff.Enabled = false;
					c4ButtonOn.Enabled = false;
				}
			}
			else
			{
				// Disable the on off buttons since the capability is NOT present
				c4ButtonOff.Enabled = false;
				c4ButtonOn.Enabled = false;
			}

			// Both buttons start hidden, and single_button keeps them hidden. Only a "True"
			// double_button shows both. The match is exact-case, unlike the bool.Parse checks
			// above. ToggleButton is never hidden here.
			TopButton.Visible = false;
			BottomButton.Visible = false;
			if (m_driver.HasCapability("single_button") && m_driver.GetCapability("single_button") == "True")
			{
				BottomButton.Visible = false;
				}
			if (m_driver.HasCapability("double_button") && m_driver.GetCapability("double_button") == "True")
			{
					TopButton.Visible = true;
				BottomButton.Visible = true;
			}

			// Determine if the driver is truly online or not
			if(m_driver.Online == false) 
			{
				// Check driver online state
				m_driver.GetConnectedState();

				// Disable this control control ui
				Enabled = false;
			}
			else 
			{
				// Get the level of the device
				m_driver.GetLightLevel();
			}
			
			// Subscribing last means events only arrive after the controls have their initial
			// state.
			m_driver.OnEvent += new EventHandlerEvent(OnEvent);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Removal works with a new delegate because delegates compare equal by target and
				// method.
				m_driver.OnEvent -= new EventHandlerEvent(OnEvent);
				if(components != null)
					components.Dispose();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ControlControl));
            this.imageDimmer = new System.Windows.Forms.ImageList(this.components);
            this.c4ButtonOn = new Quasario.Common.Driver.C4Button();
            this.c4ButtonOff = new Quasario.Common.Driver.C4Button();
            this.c4ButtonLevel = new Quasario.Common.Driver.C4Button();
            this.label1 = new System.Windows.Forms.Label();
            this.numericLevel = new System.Windows.Forms.NumericUpDown();
            this.trackBar = new System.Windows.Forms.TrackBar();
            this.buttonRamp = new Quasario.Common.Driver.C4Button();
            this.numericRate = new System.Windows.Forms.NumericUpDown();
            this.labelRamp = new System.Windows.Forms.Label();
            this.comboBoxTime = new System.Windows.Forms.ComboBox();
            this.textBoxCurrentLightLevel = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TopButton = new System.Windows.Forms.Button();
            this.BottomButton = new System.Windows.Forms.Button();
            this.ToggleButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRate)).BeginInit();
            this.SuspendLayout();
            // 
            // imageDimmer
            // 
            this.imageDimmer.ImageSize = new System.Drawing.Size(160, 216);
            this.imageDimmer.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageDimmer.ImageStream")));
            this.imageDimmer.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // c4ButtonOn
            // 
            this.c4ButtonOn.BackColor = System.Drawing.Color.Transparent;
            this.c4ButtonOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.c4ButtonOn.Depress = ((System.Drawing.Image)(resources.GetObject("c4ButtonOn.Depress")));
            this.c4ButtonOn.Disabled = ((System.Drawing.Image)(resources.GetObject("c4ButtonOn.Disabled")));
            this.c4ButtonOn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.c4ButtonOn.Hover = ((System.Drawing.Image)(resources.GetObject("c4ButtonOn.Hover")));
            this.c4ButtonOn.Location = new System.Drawing.Point(16, 56);
            this.c4ButtonOn.Name = "c4ButtonOn";
            this.c4ButtonOn.Normal = ((System.Drawing.Image)(resources.GetObject("c4ButtonOn.Normal")));
            this.c4ButtonOn.Selected = ((System.Drawing.Image)(resources.GetObject("c4ButtonOn.Selected")));
            this.c4ButtonOn.Size = new System.Drawing.Size(112, 56);
            this.c4ButtonOn.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.c4ButtonOn.Style = Quasario.Common.Driver.C4Style.PushButton;
            this.c4ButtonOn.TabIndex = 0;
            this.c4ButtonOn.Click += new System.EventHandler(this.c4ButtonOn_Click);
            // 
            // c4ButtonOff
            // 
            this.c4ButtonOff.BackColor = System.Drawing.Color.Transparent;
            this.c4ButtonOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.c4ButtonOff.Depress = ((System.Drawing.Image)(resources.GetObject("c4ButtonOff.Depress")));
            this.c4ButtonOff.Disabled = ((System.Drawing.Image)(resources.GetObject("c4ButtonOff.Disabled")));
            this.c4ButtonOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.c4ButtonOff.Hover = ((System.Drawing.Image)(resources.GetObject("c4ButtonOff.Hover")));
            this.c4ButtonOff.Location = new System.Drawing.Point(16, 128);
            this.c4ButtonOff.Name = "c4ButtonOff";
            this.c4ButtonOff.Normal = ((System.Drawing.Image)(resources.GetObject("c4ButtonOff.Normal")));
            this.c4ButtonOff.Selected = ((System.Drawing.Image)(resources.GetObject("c4ButtonOff.Selected")));
            this.c4ButtonOff.Size = new System.Drawing.Size(112, 56);
            this.c4ButtonOff.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.c4ButtonOff.Style = Quasario.Common.Driver.C4Style.PushButton;
            this.c4ButtonOff.TabIndex = 1;
            this.c4ButtonOff.Click += new System.EventHandler(this.c4ButtonOff_Click);
            // 
            // c4ButtonLevel
            // 
            this.c4ButtonLevel.BackColor = System.Drawing.Color.Transparent;
            this.c4ButtonLevel.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.c4ButtonLevel.Depress = ((System.Drawing.Image)(resources.GetObject("c4ButtonLevel.Depress")));
            this.c4ButtonLevel.Disabled = ((System.Drawing.Image)(resources.GetObject("c4ButtonLevel.Disabled")));
            this.c4ButtonLevel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.c4ButtonLevel.Hover = ((System.Drawing.Image)(resources.GetObject("c4ButtonLevel.Hover")));
            this.c4ButtonLevel.Location = new System.Drawing.Point(224, 48);
            this.c4ButtonLevel.Name = "c4ButtonLevel";
            this.c4ButtonLevel.Normal = ((System.Drawing.Image)(resources.GetObject("c4ButtonLevel.Normal")));
            this.c4ButtonLevel.Selected = ((System.Drawing.Image)(resources.GetObject("c4ButtonLevel.Selected")));
            this.c4ButtonLevel.Size = new System.Drawing.Size(120, 40);
            this.c4ButtonLevel.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.c4ButtonLevel.Style = Quasario.Common.Driver.C4Style.PushButton;
            this.c4ButtonLevel.TabIndex = 2;
            this.c4ButtonLevel.Click += new System.EventHandler(this.c4ButtonLevel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(224, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "Level:";
            // 
            // numericLevel
            // 
            this.numericLevel.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericLevel.Location = new System.Drawing.Point(272, 96);
            this.numericLevel.Name = "numericLevel";
            this.numericLevel.Size = new System.Drawing.Size(40, 20);
            this.numericLevel.TabIndex = 7;
            // 
            // trackBar
            // 
            this.trackBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.trackBar.LargeChange = 20;
            this.trackBar.Location = new System.Drawing.Point(168, 57);
            this.trackBar.Maximum = 100;
            this.trackBar.Name = "trackBar";
            this.trackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar.Size = new System.Drawing.Size(45, 144);
            this.trackBar.TabIndex = 12;
            this.trackBar.TickFrequency = 10;
            this.trackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBar.Value = 100;
            this.trackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar_MouseUp);
            // 
            // buttonRamp
            // 
            this.buttonRamp.BackColor = System.Drawing.Color.Transparent;
            this.buttonRamp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonRamp.Depress = ((System.Drawing.Image)(resources.GetObject("buttonRamp.Depress")));
            this.buttonRamp.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonRamp.Disabled")));
            this.buttonRamp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRamp.Hover = ((System.Drawing.Image)(resources.GetObject("buttonRamp.Hover")));
            this.buttonRamp.Location = new System.Drawing.Point(224, 184);
            this.buttonRamp.Name = "buttonRamp";
            this.buttonRamp.Normal = ((System.Drawing.Image)(resources.GetObject("buttonRamp.Normal")));
            this.buttonRamp.Selected = ((System.Drawing.Image)(resources.GetObject("buttonRamp.Selected")));
            this.buttonRamp.Size = new System.Drawing.Size(120, 40);
            this.buttonRamp.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonRamp.Style = Quasario.Common.Driver.C4Style.PushButton;
            this.buttonRamp.TabIndex = 15;
            this.buttonRamp.Click += new System.EventHandler(this.buttonRamp_Click);
            // 
            // numericRate
            // 
            this.numericRate.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericRate.Location = new System.Drawing.Point(272, 128);
            this.numericRate.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericRate.Name = "numericRate";
            this.numericRate.Size = new System.Drawing.Size(64, 20);
            this.numericRate.TabIndex = 16;
            this.numericRate.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // labelRamp
            // 
            this.labelRamp.AutoSize = true;
            this.labelRamp.BackColor = System.Drawing.Color.Transparent;
            this.labelRamp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelRamp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelRamp.Location = new System.Drawing.Point(224, 128);
            this.labelRamp.Name = "labelRamp";
            this.labelRamp.Size = new System.Drawing.Size(32, 16);
            this.labelRamp.TabIndex = 17;
            this.labelRamp.Text = "Rate:";
            // 
            // comboBoxTime
            // 
            this.comboBoxTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTime.Items.AddRange(new object[] {
            "Millisec",
            "Seconds"});
            this.comboBoxTime.Location = new System.Drawing.Point(256, 152);
            this.comboBoxTime.MaxDropDownItems = 2;
            this.comboBoxTime.Name = "comboBoxTime";
            this.comboBoxTime.Size = new System.Drawing.Size(80, 21);
            this.comboBoxTime.TabIndex = 18;
            this.comboBoxTime.SelectedIndexChanged += new System.EventHandler(this.comboBoxTime_SelectedIndexChanged);
            // 
            // textBoxCurrentLightLevel
            // 
            this.textBoxCurrentLightLevel.Location = new System.Drawing.Point(144, 280);
            this.textBoxCurrentLightLevel.Name = "textBoxCurrentLightLevel";
            this.textBoxCurrentLightLevel.ReadOnly = true;
            this.textBoxCurrentLightLevel.Size = new System.Drawing.Size(88, 20);
            this.textBoxCurrentLightLevel.TabIndex = 19;
            this.textBoxCurrentLightLevel.Text = "";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(132, 256);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 16);
            this.label2.TabIndex = 20;
            this.label2.Text = "Current Light Level:";
            // 
            // TopButton
            // 
            this.TopButton.ForeColor = System.Drawing.Color.Black;
            this.TopButton.Location = new System.Drawing.Point(24, 256);
            this.TopButton.Name = "TopButton";
            this.TopButton.TabIndex = 21;
            this.TopButton.Text = "Top";
            this.TopButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TopButton_release);
            this.TopButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TopButton_press);
            // 
            // BottomButton
            // 
            this.BottomButton.ForeColor = System.Drawing.Color.Black;
            this.BottomButton.Location = new System.Drawing.Point(24, 280);
            this.BottomButton.Name = "BottomButton";
            this.BottomButton.TabIndex = 22;
            this.BottomButton.Text = "Bottom";
            this.BottomButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BottomButton_release);
            this.BottomButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BottomButton_press);
            // 
            // ToggleButton
            // 
            this.ToggleButton.ForeColor = System.Drawing.Color.Black;
            this.ToggleButton.Location = new System.Drawing.Point(256, 256);
            this.ToggleButton.Name = "ToggleButton";
            this.ToggleButton.TabIndex = 23;
            this.ToggleButton.Text = "Toggle";
            this.ToggleButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ToggleButton_release);
            this.ToggleButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToggleButton_press);
            // 
            // ControlControl
            // 
            this.BackColor = System.Drawing.Color.LightGray;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.ToggleButton);
            this.Controls.Add(this.BottomButton);
            this.Controls.Add(this.TopButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxCurrentLightLevel);
            this.Controls.Add(this.comboBoxTime);
            this.Controls.Add(this.labelRamp);
            this.Controls.Add(this.numericRate);
            this.Controls.Add(this.buttonRamp);
            this.Controls.Add(this.trackBar);
            this.Controls.Add(this.numericLevel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.c4ButtonLevel);
            this.Controls.Add(this.c4ButtonOff);
            this.Controls.Add(this.c4ButtonOn);
            this.ForeColor = System.Drawing.Color.Transparent;
            this.Name = "ControlControl";
            this.Size = new System.Drawing.Size(352, 320);
            this.Load += new System.EventHandler(this.ControlControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRate)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	#endregion
	#region Methods

		/// <summary>
		/// Used by the On, Off, Level and trackbar handlers; the level is sent as its decimal text
		/// tagged INTEGER.
		/// </summary>
		private void SetLevel(int Level)
		{
			// construct a SetLevel driver command
			DriverCommand cmd 	= new DriverCommand(Command.SET_LEVEL.ToString());
			cmd.AddStaticParameter("LEVEL", "INTEGER", Level.ToString()); 

			// send the command to the driver
			m_driver.DataToDriver(cmd.Data);
		}

		/// <summary>
		/// This function is called when the click timer elapses.
		/// </summary>
		private static void ClickTimerHandler(Object myObject,EventArgs myEventArgs) 
		{
			// Stopping the timer is the only signal that the hold went past the interval; the
			// release handlers read Enabled to tell the two cases apart.
			m_clickTimer.Stop();
		}

		// set light level to full on
		private void c4ButtonOn_Click(object sender, System.EventArgs e)
		{
			SetLevel(100);
		}

		// set light level to off
		private void c4ButtonOff_Click(object sender, System.EventArgs e)
		{
			SetLevel(0);
		}

		// set light level to the selected level from the numericLevel updown ctl
		private void c4ButtonLevel_Click(object sender, System.EventArgs e)
		{
			SetLevel(Convert.ToInt32(numericLevel.Value));
		}

		// send the ramp command
		private void buttonRamp_Click(object sender, System.EventArgs e)
		{
			DriverCommand cmd 	= new DriverCommand(Command.RAMP_TO_LEVEL.ToString());
			// The ramp target comes from numericLevel, not from the trackbar.
			cmd.AddStaticParameter("LEVEL", "INTEGER", numericLevel.Value.ToString()); 
			if (comboBoxTime.SelectedItem.ToString() == "Seconds")
			{
				// TIME is always sent in milliseconds; for example, 5 seconds becomes 5000.
				decimal tempVal = numericRate.Value * 1000;
				cmd.AddStaticParameter("TIME", "INTEGER", tempVal.ToString()); 
			}
			else
			{
				cmd.AddStaticParameter("TIME", "INTEGER", numericRate.Value.ToString()); 
			}
			m_driver.DataToDriver(cmd.Data);
		}

		// send the setlevel command as the trackbar mouse comes up
		private void trackBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			SetLevel(trackBar.Value);
		}

		// if we are using seconds max value is 240 millisec is 100,000
		private void comboBoxTime_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The number in numericRate is not converted between units. Suppose the value is 1000
			// and the unit changes to Seconds: the value is clamped to 240, which a ramp then
			// sends as 240000. Switching back to Millisec leaves 240, now meaning 240 ms.
			if (comboBoxTime.SelectedItem.ToString() == "Millisec")
			{
				numericRate.Increment = 100;
				numericRate.Maximum = s_MaxRateMilliSeconds;
			}
			else
			{
				numericRate.Increment = 1;
				// The value is clamped before Maximum is lowered, so it is never above the new
				// limit.
				if (numericRate.Value > s_MaxRateSeconds)
				{
					numericRate.Value = s_MaxRateSeconds;
				}
				numericRate.Maximum = s_MaxRateSeconds;
			}
		}

		/// <summary>
		/// This function is called when a driver event occurs.
		/// </summary>
		private void OnEvent(Event e, int val)
		{
			
			// Driver events may arrive off the UI thread. BeginInvoke queues the same call on the
			// UI thread without waiting, and this pass returns.
			if(InvokeRequired) 
			{
				BeginInvoke(new EventHandlerEvent(OnEvent), new object[] {e,val});
				return;
			}

			switch(e) 
			{

				case Event.Online:
					// Any nonzero val enables the control, but only val equal to 1 requests a
					// fresh light level.
					Enabled = Convert.ToBoolean(val);

					if (val == 1)
						m_driver.GetLightLevel();
					break;
				case Event.LEVEL_CHANGED:
					textBoxCurrentLightLevel.Text = val.ToString();
					// The reported level must fit the trackbar's 0 to 100 range.
					trackBar.Value = val;
					break;
			}
		}

		/// <summary>
		/// PUSH is sent at once; the timer decides which command the release sends.
		/// </summary>
		private void TopButton_press(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DriverCommand cmd = new DriverCommand (Command.PUSH_TOP_BUTTON.ToString());
			m_driver.DataToDriver(cmd.Data);
			m_clickTimer.Start();
		}

		private void TopButton_release(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DriverCommand cmd;
			// Example: if the release comes 300 ms after the press, the timer is still running and
			// CLICK_TOP_BUTTON is sent. At 1000 ms the tick has already stopped it, so
			// RELEASE_TOP_BUTTON is sent.
			if (!m_clickTimer.Enabled)
				cmd = new DriverCommand (Command.RELEASE_TOP_BUTTON.ToString());
			else
			cmd = new DriverCommand (Command.CLICK_TOP_BUTTON.ToString());
			// Stopping here resets the timer for the next press.
			m_clickTimer.Stop();
			m_driver.DataToDriver(cmd.Data);
		}

		private void BottomButton_press(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DriverCommand cmd = new DriverCommand (Command.PUSH_BOTTOM_BUTTON.ToString());
			m_driver.DataToDriver(cmd.Data);
			m_clickTimer.Start();
		}

		private void BottomButton_release(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DriverCommand cmd;
			// Same click-or-release test as the top button.
			if (!m_clickTimer.Enabled)
				cmd = new DriverCommand (Command.RELEASE_BOTTOM_BUTTON.ToString());
			else
				cmd = new DriverCommand (Command.CLICK_BOTTOM_BUTTON.ToString());
			m_clickTimer.Stop();
			m_driver.DataToDriver(cmd.Data);
		}

		private void ToggleButton_press(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DriverCommand cmd = new DriverCommand (Command.PUSH_TOGGLE_BUTTON.ToString());
			m_driver.DataToDriver(cmd.Data);
			m_clickTimer.Start();
		}

		private void ToggleButton_release(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DriverCommand cmd;
			// Same click-or-release test as the top button.
			if (!m_clickTimer.Enabled)
				cmd = new DriverCommand (Command.RELEASE_TOGGLE_BUTTON.ToString());
			else
				cmd = new DriverCommand (Command.CLICK_TOGGLE_BUTTON.ToString());
			m_clickTimer.Stop();
			m_driver.DataToDriver(cmd.Data);
		}
	#endregion
	#region Data Memebers
		/// <summary>
		/// Set only in a constructor; every handler sends through this one driver.
		/// </summary>
		private readonly Driver m_driver;

		/// <summary>
		/// Limits on numericRate in the unit chosen in comboBoxTime: 240 seconds or 100000
		/// milliseconds.
		/// </summary>
		private const int s_MaxRateSeconds = 240;
		private const int s_MaxRateMilliSeconds = 100000;
	#endregion
	}
}
