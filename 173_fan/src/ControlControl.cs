/*
 * A panel that shows and controls one fan through the Driver given to its constructor. Button
 * clicks and combo-box picks go to the driver's command methods or its CurrentSpeedName property.
 * The driver's UpdateDisplay event writes the current speed, speed name and direction back into
 * the read-only text boxes. On Load the driver is made to re-read setup and state, then the speed
 * list is filled and the direction controls are shown or hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Quasario.Common;
using Quasario.Designer.Interfaces;

namespace fan
{
	public class ControlControl : UserControl
	{
		private Label lb_Fan;
		private Driver m_driver;
		private Button bt_On;
		private Button bt_SpeedToggle;
		private Button bt_Off;
		private Button bt_CycleUp;
		private Button bt_CycleDown;
		private ComboBox cb_SpeedNames;
		private Button bt_Forward;
		private Button bt_DirToggle;
		private Button bt_Reverse;
		private TextBox tb_CurrentSpeed;
		private Label label1;
		private Label lb_CurrentDirection;
		private TextBox tb_Direction;
		/// <summary>
		/// True only while ControlControl_Load runs. Filling and preselecting the combo box raises
		/// SelectedIndexChanged, and this flag stops that from being sent back to the driver as a
		/// speed command.
		/// </summary>
		private bool  m_DoingInitialLoad;
		private TextBox tb_SpeedName;
		private IContainer components;

		/// <summary>
		/// Leaves m_driver null, which Dispose checks before unsubscribing.
		/// </summary>
		public ControlControl()
		{
			// This call is required by the Windows.Forms Designer.
			m_driver = null;
			InitializeComponent();

		}

		public ControlControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_driver = driver;
			m_DoingInitialLoad = false;
			// Paired with the removal in Dispose. A new delegate for the same target and method
			// compares equal, so that removal matches this subscription and the driver stops
			// calling a disposed panel.
			m_driver.UpdateDisplay += new Quasario.Common.Driver.UpdateDisplayHandler(UpdateControlControlDisplay);
		}

		protected override void Dispose(bool disposing)
		{
			if (m_driver != null)
				m_driver.UpdateDisplay -= new Quasario.Common.Driver.UpdateDisplayHandler(UpdateControlControlDisplay);

			if (disposing && components != null)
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
			this.lb_Fan = new System.Windows.Forms.Label();
			this.bt_On = new System.Windows.Forms.Button();
			this.bt_SpeedToggle = new System.Windows.Forms.Button();
			this.bt_Off = new System.Windows.Forms.Button();
			this.bt_CycleUp = new System.Windows.Forms.Button();
			this.bt_CycleDown = new System.Windows.Forms.Button();
			this.cb_SpeedNames = new System.Windows.Forms.ComboBox();
			this.bt_Forward = new System.Windows.Forms.Button();
			this.bt_DirToggle = new System.Windows.Forms.Button();
			this.bt_Reverse = new System.Windows.Forms.Button();
			this.tb_CurrentSpeed = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lb_CurrentDirection = new System.Windows.Forms.Label();
			this.tb_Direction = new System.Windows.Forms.TextBox();
			this.tb_SpeedName = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lb_Fan
			// 
			this.lb_Fan.AutoSize = true;
			this.lb_Fan.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_Fan.Location = new System.Drawing.Point(167, 21);
			this.lb_Fan.Name = "lb_Fan";
			this.lb_Fan.Size = new System.Drawing.Size(76, 37);
			this.lb_Fan.TabIndex = 0;
			this.lb_Fan.Text = "Fan";
			// 
			// bt_On
			// 
			this.bt_On.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bt_On.Location = new System.Drawing.Point(83, 72);
			this.bt_On.Name = "bt_On";
			this.bt_On.Size = new System.Drawing.Size(65, 23);
			this.bt_On.TabIndex = 1;
			this.bt_On.Text = "On";
			this.bt_On.UseVisualStyleBackColor = true;
			this.bt_On.Click += new System.EventHandler(this.bt_On_Click);
			// 
			// bt_SpeedToggle
			// 
			this.bt_SpeedToggle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bt_SpeedToggle.Location = new System.Drawing.Point(83, 101);
			this.bt_SpeedToggle.Name = "bt_SpeedToggle";
			this.bt_SpeedToggle.Size = new System.Drawing.Size(65, 23);
			this.bt_SpeedToggle.TabIndex = 2;
			this.bt_SpeedToggle.Text = "Toggle";
			this.bt_SpeedToggle.UseVisualStyleBackColor = true;
			this.bt_SpeedToggle.Click += new System.EventHandler(this.bt_SpeedToggle_Click);
			// 
			// bt_Off
			// 
			this.bt_Off.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bt_Off.Location = new System.Drawing.Point(83, 130);
			this.bt_Off.Name = "bt_Off";
			this.bt_Off.Size = new System.Drawing.Size(65, 23);
			this.bt_Off.TabIndex = 3;
			this.bt_Off.Text = "Off";
			this.bt_Off.UseVisualStyleBackColor = true;
			this.bt_Off.Click += new System.EventHandler(this.bt_Off_Click);
			// 
			// bt_CycleUp
			// 
			this.bt_CycleUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bt_CycleUp.Location = new System.Drawing.Point(12, 101);
			this.bt_CycleUp.Name = "bt_CycleUp";
			this.bt_CycleUp.Size = new System.Drawing.Size(65, 23);
			this.bt_CycleUp.TabIndex = 4;
			this.bt_CycleUp.Text = "Up";
			this.bt_CycleUp.UseVisualStyleBackColor = true;
			this.bt_CycleUp.Click += new System.EventHandler(this.bt_CycleUp_Click);
			// 
			// bt_CycleDown
			// 
			this.bt_CycleDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bt_CycleDown.Location = new System.Drawing.Point(154, 101);
			this.bt_CycleDown.Name = "bt_CycleDown";
			this.bt_CycleDown.Size = new System.Drawing.Size(65, 23);
			this.bt_CycleDown.TabIndex = 5;
			this.bt_CycleDown.Text = "Down";
			this.bt_CycleDown.UseVisualStyleBackColor = true;
			this.bt_CycleDown.Click += new System.EventHandler(this.bt_CycleDown_Click);
			// 
			// cb_SpeedNames
			// 
			this.cb_SpeedNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_SpeedNames.FormattingEnabled = true;
			this.cb_SpeedNames.Location = new System.Drawing.Point(12, 159);
			this.cb_SpeedNames.Name = "cb_SpeedNames";
			this.cb_SpeedNames.Size = new System.Drawing.Size(207, 21);
			this.cb_SpeedNames.TabIndex = 6;
			this.cb_SpeedNames.SelectedIndexChanged += new System.EventHandler(this.cb_SpeedNames_SelectedIndexChanged);
			// 
			// bt_Forward
			// 
			this.bt_Forward.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bt_Forward.Location = new System.Drawing.Point(12, 247);
			this.bt_Forward.Name = "bt_Forward";
			this.bt_Forward.Size = new System.Drawing.Size(65, 23);
			this.bt_Forward.TabIndex = 7;
			this.bt_Forward.Text = "Forward";
			this.bt_Forward.UseVisualStyleBackColor = true;
			this.bt_Forward.Click += new System.EventHandler(this.bt_Forward_Click);
			// 
			// bt_DirToggle
			// 
			this.bt_DirToggle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bt_DirToggle.Location = new System.Drawing.Point(83, 247);
			this.bt_DirToggle.Name = "bt_DirToggle";
			this.bt_DirToggle.Size = new System.Drawing.Size(65, 23);
			this.bt_DirToggle.TabIndex = 8;
			this.bt_DirToggle.Text = "Toggle";
			this.bt_DirToggle.UseVisualStyleBackColor = true;
			this.bt_DirToggle.Click += new System.EventHandler(this.bt_DirToggle_Click);
			// 
			// bt_Reverse
			// 
			this.bt_Reverse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bt_Reverse.Location = new System.Drawing.Point(154, 247);
			this.bt_Reverse.Name = "bt_Reverse";
			this.bt_Reverse.Size = new System.Drawing.Size(65, 23);
			this.bt_Reverse.TabIndex = 9;
			this.bt_Reverse.Text = "Reverse";
			this.bt_Reverse.UseVisualStyleBackColor = true;
			this.bt_Reverse.Click += new System.EventHandler(this.bt_Reverse_Click);
			// 
			// tb_CurrentSpeed
			// 
			this.tb_CurrentSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tb_CurrentSpeed.Location = new System.Drawing.Point(274, 92);
			this.tb_CurrentSpeed.Name = "tb_CurrentSpeed";
			this.tb_CurrentSpeed.ReadOnly = true;
			this.tb_CurrentSpeed.Size = new System.Drawing.Size(81, 40);
			this.tb_CurrentSpeed.TabIndex = 10;
			this.tb_CurrentSpeed.Text = "0";
			this.tb_CurrentSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(261, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(107, 16);
			this.label1.TabIndex = 11;
			this.label1.Text = "Current Speed";
			// 
			// lb_CurrentDirection
			// 
			this.lb_CurrentDirection.AutoSize = true;
			this.lb_CurrentDirection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_CurrentDirection.Location = new System.Drawing.Point(257, 225);
			this.lb_CurrentDirection.Name = "lb_CurrentDirection";
			this.lb_CurrentDirection.Size = new System.Drawing.Size(123, 16);
			this.lb_CurrentDirection.TabIndex = 12;
			this.lb_CurrentDirection.Text = "Current Direction";
			// 
			// tb_Direction
			// 
			this.tb_Direction.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tb_Direction.Location = new System.Drawing.Point(264, 244);
			this.tb_Direction.Name = "tb_Direction";
			this.tb_Direction.ReadOnly = true;
			this.tb_Direction.Size = new System.Drawing.Size(111, 26);
			this.tb_Direction.TabIndex = 13;
			this.tb_Direction.Text = "FORWARD";
			this.tb_Direction.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// tb_SpeedName
			// 
			this.tb_SpeedName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tb_SpeedName.Location = new System.Drawing.Point(249, 138);
			this.tb_SpeedName.Name = "tb_SpeedName";
			this.tb_SpeedName.ReadOnly = true;
			this.tb_SpeedName.Size = new System.Drawing.Size(131, 21);
			this.tb_SpeedName.TabIndex = 14;
			this.tb_SpeedName.Text = "Off";
			this.tb_SpeedName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// ControlControl
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.tb_SpeedName);
			this.Controls.Add(this.tb_Direction);
			this.Controls.Add(this.lb_CurrentDirection);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tb_CurrentSpeed);
			this.Controls.Add(this.bt_Reverse);
			this.Controls.Add(this.bt_DirToggle);
			this.Controls.Add(this.bt_Forward);
			this.Controls.Add(this.cb_SpeedNames);
			this.Controls.Add(this.bt_CycleDown);
			this.Controls.Add(this.bt_CycleUp);
			this.Controls.Add(this.bt_Off);
			this.Controls.Add(this.bt_SpeedToggle);
			this.Controls.Add(this.bt_On);
			this.Controls.Add(this.lb_Fan);
			this.Name = "ControlControl";
			this.Size = new System.Drawing.Size(403, 292);
			this.Load += new System.EventHandler(this.ControlControl_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void ControlControl_Load(object sender, EventArgs e)
		{
			m_DoingInitialLoad = true;
			// Passing true reruns GET_SETUP and GET_STATE even if the driver was already
			// initialized, so the list and visibility below come from fresh replies.
			m_driver.QueryFanInfo(true);
			PopulateSpeedNamesComboBox();
			DirectionStuffVisible = m_driver.CanReverse;

			ActiveControl = lb_Fan;	// Select fan so the combo box doesnt select all text.
			m_DoingInitialLoad = false;

		}


		// Update the current speed and direction on the driver tab
		private void UpdateControlControlDisplay()
		{
			// Off the UI thread, let's do the invoke
			if (InvokeRequired) 
			{
				// We don't want to use BeginInvoke here because will can run into
				// a race condition with the Display property of the ProxyBase class
				// if we do (only show this dialog once via BeginInvoke).
				Invoke(new Quasario.Common.Driver.UpdateDisplayHandler(UpdateControlControlDisplay));
			}
			else
			{
				// On the UI thread, the three boxes are read straight from the driver. The Invoke
				// branch above re-enters this method and ends up here.
				tb_CurrentSpeed.Text = m_driver.CurrentSpeed.ToString();
				tb_SpeedName.Text = m_driver.CurrentSpeedName;
				tb_Direction.Text = m_driver.CurrentSpinDirection;
			}
		}

		// Updates the ComboBox on the fan tab
		private void PopulateSpeedNamesComboBox()
		{
			cb_SpeedNames.Items.Clear();
			foreach (string item in m_driver.SpeedNamesArray)
			{
				cb_SpeedNames.Items.Add(item);
			}
			// Selecting the driver's current name raises SelectedIndexChanged, which is why the
			// load flag must be set while this runs.
			cb_SpeedNames.SelectedItem = m_driver.CurrentSpeedName;
		}

		/// <summary>
		/// Write-only switch for the five direction widgets, set from CanReverse on load.
		/// </summary>
		private bool DirectionStuffVisible
		{
			set 
			{
				lb_CurrentDirection.Visible = value;
				tb_Direction.Visible = value;
				bt_Forward.Visible = value;
				bt_Reverse.Visible = value;
				bt_DirToggle.Visible = value;
			}
		}

		// *****************************************************
		// Events generated by the controls on the driver tab...
		private void bt_On_Click(object sender, EventArgs e)
		{
			m_driver.SendCommandOn();
		}

		private void bt_Off_Click(object sender, EventArgs e)
		{
			m_driver.SendCommandOff();
		}

		private void bt_SpeedToggle_Click(object sender, EventArgs e)
		{
			m_driver.SendCommandToggle();
		}

		private void bt_CycleUp_Click(object sender, EventArgs e)
		{
			m_driver.SendCommandCycleUp();
		}

		private void bt_CycleDown_Click(object sender, EventArgs e)
		{
			m_driver.SendCommandCycleDown();
		}

		private void bt_Forward_Click(object sender, EventArgs e)
		{
			m_driver.SendCommandDirForward();
		}

		private void bt_DirToggle_Click(object sender, EventArgs e)
		{
			m_driver.SendCommandDirToggle();
		}

		private void bt_Reverse_Click(object sender, EventArgs e)
		{
			m_driver.SendCommandDirReverse();
		}

		private void cb_SpeedNames_SelectedIndexChanged(object sender, EventArgs e)
		{
			// After load, a user pick sets Driver.CurrentSpeedName. That setter sends SET_SPEED
			// unless the driver reports GettingFromDevice.
			if (!m_DoingInitialLoad)
				m_driver.CurrentSpeedName = cb_SpeedNames.SelectedItem.ToString();
		}
		// *****************************************************
	} // end of public class ControlControl
}
