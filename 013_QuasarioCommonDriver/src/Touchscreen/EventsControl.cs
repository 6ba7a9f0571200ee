/*
 * Lets the user pick one touchscreen event and reports each choice through EventItemChanged as the
 * event's ID and raw description. Load fills the combo box from the touchscreen's buttons and
 * shows only the sensor, intercom and camera choices the device supports. A button choice resolves
 * to the selected button's press or release event ID, and every other choice passes a fixed ID.
 * The chosen ID is looked up in the touchscreen's Events and handed to FireEventItemChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace Quasario.Common.Driver.Touchscreen
{
	/// <summary>
	/// Summary description for EventsControl.
	/// </summary>
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		private Quasario.Common.Driver.Touchscreen.TouchscreenBase m_touchscreen;
		/// <summary>
		/// Stays false until Load has filled and preset the controls, so ShowCurrentEvent ignores
		/// selection events raised during setup.
		/// </summary>
		private bool m_PageLoaded;

		private System.Windows.Forms.RadioButton AmbientLightDark_radioButton;
		private System.Windows.Forms.RadioButton AmbientLightBright_radioButton;
		private System.Windows.Forms.RadioButton Wakeup_radioButton;
		private System.Windows.Forms.ComboBox buttonNameComboBox;
		private System.Windows.Forms.RadioButton Release_radioButton;
		private System.Windows.Forms.RadioButton Pressed_radioButton;
		private System.Windows.Forms.RadioButton SessionStart_radioButton;
		private System.Windows.Forms.RadioButton SessionEnded_radioButton;
        private System.Windows.Forms.RadioButton IncomingCall_radioButton;
        private System.Windows.Forms.RadioButton dnd_radioButton;
        private System.Windows.Forms.RadioButton AnswerWithVid_radioButton;
        private RadioButton AutoAnswer_radioButton;
        private RadioButton MonitorMode_radioButton;
        private RadioButton Volume_radioButton;
        private RadioButton Camera_radioButton;

		public event EventItemChangedEventHandler EventItemChanged;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EventsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Load enumerates m_touchscreen.Buttons without a null check, so this constructor must be
		/// used before the control is shown.
		/// </summary>
		public EventsControl(Quasario.Common.Driver.Touchscreen.TouchscreenBase touchscreen) : this()
		{
			m_touchscreen = touchscreen;
		}

		private void EventsControl_Load(object sender, System.EventArgs e)
		{
			foreach (ButtonSelectionInfo item in m_touchscreen.Buttons)
			{
				buttonNameComboBox.Items.Add(item);
			}

            Wakeup_radioButton.Visible = m_touchscreen.HasWakeupSensor;
            AmbientLightBright_radioButton.Visible = m_touchscreen.HasAmbientLightSensor;
            AmbientLightDark_radioButton.Visible = m_touchscreen.HasAmbientLightSensor;

            if (m_touchscreen.HasIntercom)
            {
                SessionStart_radioButton.Visible = true;
                SessionEnded_radioButton.Visible = true;
                IncomingCall_radioButton.Visible = true;
                dnd_radioButton.Visible = true;
                AutoAnswer_radioButton.Visible = true;
                MonitorMode_radioButton.Visible = true;
                Volume_radioButton.Visible = true;

                // Camera choices appear only when the device also has an intercom.
                if (m_touchscreen.HasCamera)
                {
                    Camera_radioButton.Visible = true;
                    AnswerWithVid_radioButton.Visible = true;
                }
            }

			// Setting SelectedIndex raises SelectedIndexChanged while m_PageLoaded is still false,
			// so nothing fires yet. The explicit ShowCurrentEvent below then reports the preset
			// press event once. Index 0 also requires Buttons to hold at least one item, because
			// the combo box throws on an empty list.
			buttonNameComboBox.SelectedIndex = 0;
			Pressed_radioButton.Checked = true;
			m_PageLoaded = true;
			
			ShowCurrentEvent();
		}

		private void FireEventItemChanged(DriverEvent Event)
		{
			// The null check covers the case where nothing has subscribed.
			if (EventItemChanged != null)
				EventItemChanged(Event.ID, Event.RawDescription);
		}

		private void Pressed_radioButton_Click(object sender, System.EventArgs e)
		{
			ShowCurrentEvent();
		}

		private void Release_radioButton_Click(object sender, System.EventArgs e)
		{
			ShowCurrentEvent();
		}

		private void buttonNameComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ShowCurrentEvent();
		}

		private void ShowCurrentEvent()
		{
			if (m_PageLoaded)
			{
				// Items come only from Buttons, so the cast yields the ButtonSelectionInfo picked
				// in the list.
				ButtonSelectionInfo buttonInfo = buttonNameComboBox.SelectedItem as ButtonSelectionInfo;
				// All radio buttons here share one container and so form one group. Once a sensor
				// or intercom item is checked, Pressed is unchecked, so Released is checked and the
				// release event is chosen.
				if (!Pressed_radioButton.Checked)
					Release_radioButton.Checked = true;
				// With Pressed checked and a button whose PressEvent is 12, Events[12] is fired;
				// otherwise that button's ReleaseEvent is used.
				int eventID = (Pressed_radioButton.Checked) 
					? buttonInfo.PressEvent 
					: buttonInfo.ReleaseEvent;

				FireEventItemChanged(m_touchscreen.Events[eventID]);
			}
		}

		/// <summary>
		/// Sensor and intercom choices use fixed IDs: 300 for proximity, 301 for bright, 302 for
		/// dark, and 400 to 408 for the intercom and camera items. Each of these IDs must be
		/// present in Events.
		/// </summary>
		private void AmbientLightBright_radioButton_Click(object sender, System.EventArgs e)
		{
			FireEventItemChanged(m_touchscreen.Events[301]);
		}

		private void AmbientLightDark_radioButton_Click(object sender, System.EventArgs e)
		{
			FireEventItemChanged(m_touchscreen.Events[302]);
		}

		private void Wakeup_radioButton_Click(object sender, System.EventArgs e)
		{
			FireEventItemChanged(m_touchscreen.Events[300]);
		}

		private void SessionStart_radioButton_Click(object sender, System.EventArgs e)
		{
			FireEventItemChanged(m_touchscreen.Events[400]);
		}

		private void SessionEnded_radioButton_Click(object sender, System.EventArgs e)
		{
			FireEventItemChanged(m_touchscreen.Events[401]);
		}

		private void IncomingCall_radioButton_Click(object sender, System.EventArgs e)
		{
            FireEventItemChanged(m_touchscreen.Events[402]);
		}

		private void dnd_radioButton_Click(object sender, System.EventArgs e)
		{
            FireEventItemChanged(m_touchscreen.Events[403]);
		}

        private void AutoAnswer_radioButton_Click(object sender, EventArgs e)
        {
            FireEventItemChanged(m_touchscreen.Events[404]);
        }

        private void MonitorMode_radioButton_Click(object sender, EventArgs e)
        {
            FireEventItemChanged(m_touchscreen.Events[405]);
        }

        private void Volume_radioButton_Click(object sender, EventArgs e)
        {
            FireEventItemChanged(m_touchscreen.Events[406]);
        }

        private void Camera_radioButton_Click(object sender, EventArgs e)
        {
            FireEventItemChanged(m_touchscreen.Events[407]);
        }

        private void AnswerWithVid_radioButton_Click(object sender, EventArgs e)
        {
            FireEventItemChanged(m_touchscreen.Events[408]);
        }

		/// <summary>
		/// Only designer components are released here; this control attaches no handlers to the
		/// touchscreen.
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
		/// Intercom and camera choices are created hidden, and Load is the only place that makes
		/// them visible. The sensor choices start visible, and Load then sets them from the device
		/// flags.
		/// </summary>
		private void InitializeComponent()
		{
            this.AmbientLightDark_radioButton = new System.Windows.Forms.RadioButton();
            this.AmbientLightBright_radioButton = new System.Windows.Forms.RadioButton();
            this.Wakeup_radioButton = new System.Windows.Forms.RadioButton();
            this.buttonNameComboBox = new System.Windows.Forms.ComboBox();
            this.Release_radioButton = new System.Windows.Forms.RadioButton();
            this.Pressed_radioButton = new System.Windows.Forms.RadioButton();
            this.SessionStart_radioButton = new System.Windows.Forms.RadioButton();
            this.SessionEnded_radioButton = new System.Windows.Forms.RadioButton();
            this.IncomingCall_radioButton = new System.Windows.Forms.RadioButton();
            this.dnd_radioButton = new System.Windows.Forms.RadioButton();
            this.AnswerWithVid_radioButton = new System.Windows.Forms.RadioButton();
            this.AutoAnswer_radioButton = new System.Windows.Forms.RadioButton();
            this.MonitorMode_radioButton = new System.Windows.Forms.RadioButton();
            this.Volume_radioButton = new System.Windows.Forms.RadioButton();
            this.Camera_radioButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // AmbientLightDark_radioButton
            // 
            this.AmbientLightDark_radioButton.AutoSize = true;
            this.AmbientLightDark_radioButton.Location = new System.Drawing.Point(3, 114);
            this.AmbientLightDark_radioButton.Name = "AmbientLightDark_radioButton";
            this.AmbientLightDark_radioButton.Size = new System.Drawing.Size(172, 17);
            this.AmbientLightDark_radioButton.TabIndex = 5;
            this.AmbientLightDark_radioButton.TabStop = true;
            this.AmbientLightDark_radioButton.Text = "When Ambient Light Gets Dark";
            this.AmbientLightDark_radioButton.UseVisualStyleBackColor = true;
            this.AmbientLightDark_radioButton.Click += new System.EventHandler(this.AmbientLightDark_radioButton_Click);
            // 
            // AmbientLightBright_radioButton
            // 
            this.AmbientLightBright_radioButton.AutoSize = true;
            this.AmbientLightBright_radioButton.Location = new System.Drawing.Point(3, 90);
            this.AmbientLightBright_radioButton.Name = "AmbientLightBright_radioButton";
            this.AmbientLightBright_radioButton.Size = new System.Drawing.Size(176, 17);
            this.AmbientLightBright_radioButton.TabIndex = 4;
            this.AmbientLightBright_radioButton.TabStop = true;
            this.AmbientLightBright_radioButton.Text = "When Ambient Light Gets Bright";
            this.AmbientLightBright_radioButton.UseVisualStyleBackColor = true;
            this.AmbientLightBright_radioButton.Click += new System.EventHandler(this.AmbientLightBright_radioButton_Click);
            // 
            // Wakeup_radioButton
            // 
            this.Wakeup_radioButton.AutoSize = true;
            this.Wakeup_radioButton.Location = new System.Drawing.Point(3, 66);
            this.Wakeup_radioButton.Name = "Wakeup_radioButton";
            this.Wakeup_radioButton.Size = new System.Drawing.Size(193, 17);
            this.Wakeup_radioButton.TabIndex = 3;
            this.Wakeup_radioButton.TabStop = true;
            this.Wakeup_radioButton.Text = "When Proximity Sensor Is Triggered";
            this.Wakeup_radioButton.UseVisualStyleBackColor = true;
            this.Wakeup_radioButton.Click += new System.EventHandler(this.Wakeup_radioButton_Click);
            // 
            // buttonNameComboBox
            // 
            this.buttonNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.buttonNameComboBox.Location = new System.Drawing.Point(3, 3);
            this.buttonNameComboBox.Name = "buttonNameComboBox";
            this.buttonNameComboBox.Size = new System.Drawing.Size(152, 21);
            this.buttonNameComboBox.TabIndex = 0;
            this.buttonNameComboBox.SelectedIndexChanged += new System.EventHandler(this.buttonNameComboBox_SelectedIndexChanged);
            // 
            // Release_radioButton
            // 
            this.Release_radioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Release_radioButton.Location = new System.Drawing.Point(86, 27);
            this.Release_radioButton.Name = "Release_radioButton";
            this.Release_radioButton.Size = new System.Drawing.Size(69, 32);
            this.Release_radioButton.TabIndex = 2;
            this.Release_radioButton.Text = "Released";
            this.Release_radioButton.Click += new System.EventHandler(this.Release_radioButton_Click);
            // 
            // Pressed_radioButton
            // 
            this.Pressed_radioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Pressed_radioButton.Location = new System.Drawing.Point(3, 27);
            this.Pressed_radioButton.Name = "Pressed_radioButton";
            this.Pressed_radioButton.Size = new System.Drawing.Size(96, 32);
            this.Pressed_radioButton.TabIndex = 1;
            this.Pressed_radioButton.Text = "Pressed";
            this.Pressed_radioButton.Click += new System.EventHandler(this.Pressed_radioButton_Click);
            // 
            // SessionStart_radioButton
            // 
            this.SessionStart_radioButton.AutoSize = true;
            this.SessionStart_radioButton.Location = new System.Drawing.Point(3, 67);
            this.SessionStart_radioButton.Name = "SessionStart_radioButton";
            this.SessionStart_radioButton.Size = new System.Drawing.Size(99, 17);
            this.SessionStart_radioButton.TabIndex = 6;
            this.SessionStart_radioButton.TabStop = true;
            this.SessionStart_radioButton.Text = "Session Started";
            this.SessionStart_radioButton.UseVisualStyleBackColor = true;
            this.SessionStart_radioButton.Visible = false;
            this.SessionStart_radioButton.Click += new System.EventHandler(this.SessionStart_radioButton_Click);
            // 
            // SessionEnded_radioButton
            // 
            this.SessionEnded_radioButton.AutoSize = true;
            this.SessionEnded_radioButton.Location = new System.Drawing.Point(3, 90);
            this.SessionEnded_radioButton.Name = "SessionEnded_radioButton";
            this.SessionEnded_radioButton.Size = new System.Drawing.Size(96, 17);
            this.SessionEnded_radioButton.TabIndex = 7;
            this.SessionEnded_radioButton.TabStop = true;
            this.SessionEnded_radioButton.Text = "Session Ended";
            this.SessionEnded_radioButton.UseVisualStyleBackColor = true;
            this.SessionEnded_radioButton.Visible = false;
            this.SessionEnded_radioButton.Click += new System.EventHandler(this.SessionEnded_radioButton_Click);
            // 
            // IncomingCall_radioButton
            // 
            this.IncomingCall_radioButton.AutoSize = true;
            this.IncomingCall_radioButton.Location = new System.Drawing.Point(3, 113);
            this.IncomingCall_radioButton.Name = "IncomingCall_radioButton";
            this.IncomingCall_radioButton.Size = new System.Drawing.Size(88, 17);
            this.IncomingCall_radioButton.TabIndex = 8;
            this.IncomingCall_radioButton.TabStop = true;
            this.IncomingCall_radioButton.Text = "Incoming Call";
            this.IncomingCall_radioButton.UseVisualStyleBackColor = true;
            this.IncomingCall_radioButton.Visible = false;
            this.IncomingCall_radioButton.Click += new System.EventHandler(this.IncomingCall_radioButton_Click);
            // 
            // dnd_radioButton
            // 
            this.dnd_radioButton.AutoSize = true;
            this.dnd_radioButton.Location = new System.Drawing.Point(3, 136);
            this.dnd_radioButton.Name = "dnd_radioButton";
            this.dnd_radioButton.Size = new System.Drawing.Size(141, 17);
            this.dnd_radioButton.TabIndex = 9;
            this.dnd_radioButton.TabStop = true;
            this.dnd_radioButton.Text = "Do Not Disturb Changed";
            this.dnd_radioButton.UseVisualStyleBackColor = true;
            this.dnd_radioButton.Visible = false;
            this.dnd_radioButton.Click += new System.EventHandler(this.dnd_radioButton_Click);
            // 
            // AnswerWithVid_radioButton
            // 
            this.AnswerWithVid_radioButton.AutoSize = true;
            this.AnswerWithVid_radioButton.Location = new System.Drawing.Point(3, 251);
            this.AnswerWithVid_radioButton.Name = "AnswerWithVid_radioButton";
            this.AnswerWithVid_radioButton.Size = new System.Drawing.Size(158, 17);
            this.AnswerWithVid_radioButton.TabIndex = 10;
            this.AnswerWithVid_radioButton.TabStop = true;
            this.AnswerWithVid_radioButton.Text = "Answer with Video Changed";
            this.AnswerWithVid_radioButton.UseVisualStyleBackColor = true;
            this.AnswerWithVid_radioButton.Visible = false;
            this.AnswerWithVid_radioButton.Click += new System.EventHandler(this.AnswerWithVid_radioButton_Click);
            // 
            // AutoAnswer_radioButton
            // 
            this.AutoAnswer_radioButton.AutoSize = true;
            this.AutoAnswer_radioButton.Location = new System.Drawing.Point(3, 159);
            this.AutoAnswer_radioButton.Name = "AutoAnswer_radioButton";
            this.AutoAnswer_radioButton.Size = new System.Drawing.Size(131, 17);
            this.AutoAnswer_radioButton.TabIndex = 10;
            this.AutoAnswer_radioButton.TabStop = true;
            this.AutoAnswer_radioButton.Text = "Auto Answer Changed";
            this.AutoAnswer_radioButton.UseVisualStyleBackColor = true;
            this.AutoAnswer_radioButton.Visible = false;
            this.AutoAnswer_radioButton.Click += new System.EventHandler(this.AutoAnswer_radioButton_Click);
            // 
            // MonitorMode_radioButton
            // 
            this.MonitorMode_radioButton.AutoSize = true;
            this.MonitorMode_radioButton.Location = new System.Drawing.Point(3, 182);
            this.MonitorMode_radioButton.Name = "MonitorMode_radioButton";
            this.MonitorMode_radioButton.Size = new System.Drawing.Size(136, 17);
            this.MonitorMode_radioButton.TabIndex = 11;
            this.MonitorMode_radioButton.TabStop = true;
            this.MonitorMode_radioButton.Text = "Monitor Mode Changed";
            this.MonitorMode_radioButton.UseVisualStyleBackColor = true;
            this.MonitorMode_radioButton.Visible = false;
            this.MonitorMode_radioButton.Click += new System.EventHandler(this.MonitorMode_radioButton_Click);
            // 
            // Volume_radioButton
            // 
            this.Volume_radioButton.AutoSize = true;
            this.Volume_radioButton.Location = new System.Drawing.Point(3, 205);
            this.Volume_radioButton.Name = "Volume_radioButton";
            this.Volume_radioButton.Size = new System.Drawing.Size(106, 17);
            this.Volume_radioButton.TabIndex = 12;
            this.Volume_radioButton.TabStop = true;
            this.Volume_radioButton.Text = "Volume Changed";
            this.Volume_radioButton.UseVisualStyleBackColor = true;
            this.Volume_radioButton.Visible = false;
            this.Volume_radioButton.Click += new System.EventHandler(this.Volume_radioButton_Click);
            // 
            // Camera_radioButton
            // 
            this.Camera_radioButton.AutoSize = true;
            this.Camera_radioButton.Location = new System.Drawing.Point(3, 228);
            this.Camera_radioButton.Name = "Camera_radioButton";
            this.Camera_radioButton.Size = new System.Drawing.Size(107, 17);
            this.Camera_radioButton.TabIndex = 13;
            this.Camera_radioButton.TabStop = true;
            this.Camera_radioButton.Text = "Camera Changed";
            this.Camera_radioButton.UseVisualStyleBackColor = true;
            this.Camera_radioButton.Visible = false;
            this.Camera_radioButton.Click += new System.EventHandler(this.Camera_radioButton_Click);
            // 
            // EventsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.Camera_radioButton);
            this.Controls.Add(this.Volume_radioButton);
            this.Controls.Add(this.MonitorMode_radioButton);
            this.Controls.Add(this.AutoAnswer_radioButton);
            this.Controls.Add(this.AnswerWithVid_radioButton);
            this.Controls.Add(this.dnd_radioButton);
            this.Controls.Add(this.IncomingCall_radioButton);
            this.Controls.Add(this.SessionEnded_radioButton);
            this.Controls.Add(this.SessionStart_radioButton);
            this.Controls.Add(this.AmbientLightDark_radioButton);
            this.Controls.Add(this.AmbientLightBright_radioButton);
            this.Controls.Add(this.Wakeup_radioButton);
            this.Controls.Add(this.buttonNameComboBox);
            this.Controls.Add(this.Release_radioButton);
            this.Controls.Add(this.Pressed_radioButton);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(206, 278);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
