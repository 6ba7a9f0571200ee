/*
 * Shows and edits the intercom settings of one device inside a settings page. UpdateValues copies
 * an IntercomDevice into the check boxes and speaker controls and applies the camera, door-station
 * and third-party rules, and GetState reads the controls back into a new IntercomDevice. Every
 * control handler calls dataChanged, which raises this control's own flag and PageNeedsSave on the
 * shared ViewControl. The constructor loads the values before it stores the ViewControl, so
 * handlers that fire during that first load mark nothing as changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Designer.Controls;

namespace calvilio
{
    public class IntercomSettings : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Page that is told about unsaved edits. It stays null until the end of the constructor,
        /// which keeps dataChanged quiet during the first UpdateValues.
        /// </summary>
        private readonly ViewControl m_viewControl;
        private System.Windows.Forms.Panel panel1;
        private Quasario.Designer.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.NumericUpDown numericUpDownSpeaker;
        public System.Windows.Forms.TrackBar trackBarSpeaker;
        private System.Windows.Forms.CheckBox checkBox_DnD;
        private System.Windows.Forms.CheckBox checkBox_ExcludeFromNavigator;
        private System.Windows.Forms.CheckBox checkbox_AutoAnswer;
        private System.Windows.Forms.CheckBox checkBox_SendVideo;
        private System.Windows.Forms.CheckBox checkBox_MonitorMode;
        private System.Windows.Forms.CheckBox checkBox_RingtoneDoorbell;
        
        /// <summary>
        /// Id of the shown device. ToString, deviceName and roomName look it up through the item
        /// manager on every call rather than caching the device.
        /// </summary>
        private int m_deviceID;
        /// <summary>
        /// Read by the exclude-from-navigator handler, so it must be current before that box
        /// changes.
        /// </summary>
        private bool m_3rdParty = false;
        private enum IntercomState { Idle, AnswerPending, Busy, Monitor }
        /// <summary>
        /// Raised by dataChanged on any edit. Only the public setter clears it.
        /// </summary>
        private bool controlNeedsSave = false;
        public bool ControlNeedsSave
        {
            get
            {
                return controlNeedsSave;
            }
            set
            {
                controlNeedsSave = value;
            }
        }

        /// <summary>
        /// Gives "Room-&gt;Name" for a known device, so room Kitchen and name Door give
        /// "Kitchen-&gt;Door". An id the item manager does not know gives "Unknown". UpdateValues
        /// uses the result as the header caption.
        /// </summary>
        public override string ToString()
        {
            Device device = C4System.Instance.ItemManager.DeviceFromID(m_deviceID);
            if (null != device)
            {
                return device.Room.ToString() + "->" + device.Name;
            }
            else
            {
                return "Unknown";
            }
        }

        public string deviceName
        {
            get
            {
                Device device = C4System.Instance.ItemManager.DeviceFromID(m_deviceID);
                return device != null ? device.Name : "Unknown";
            }
        }

        public int deviceId
        {
            get
            {
                return m_deviceID;
            }
        }

        public string roomName
        {
            get
            {
                Device device = C4System.Instance.ItemManager.DeviceFromID(m_deviceID);
                if (null != device)
                {
                    return device.Room.ToString();
                }
                else
                {
                    return "Unknown";
                }
            }
        }

        /// <summary>
        /// Builds a fresh snapshot from the controls as they stand. The volume comes from the track
        /// bar, which the two speaker handlers keep equal to the numeric box.
        /// </summary>
        public IntercomDevice GetState()
        {
            IntercomDevice icDevRet = new IntercomDevice(0, m_deviceID, deviceName, roomName, trackBarSpeaker.Value, checkBox_ExcludeFromNavigator.Checked, checkBox_RingtoneDoorbell.Checked,
                checkBox_DnD.Checked, checkbox_AutoAnswer.Checked, checkBox_SendVideo.Checked, checkBox_MonitorMode.Checked);
            return icDevRet;
        }

        /// <summary>
        /// Order matters because setting each check box fires its handler, and coupled boxes can
        /// override each other. With monitor true and auto answer false in icDev, checking monitor
        /// first forces auto answer on. Setting auto answer false then clears monitor again, so
        /// both end unchecked.
        /// </summary>
        public void UpdateValues(IntercomDevice icDev)
        {
            SuspendLayout();
            // m_speakerVol must lie in 0..100, the range of both speaker controls, or these
            // assignments throw ArgumentOutOfRangeException.
            this.numericUpDownSpeaker.Value = Convert.ToDecimal(icDev.m_speakerVol);
            this.trackBarSpeaker.Value = icDev.m_speakerVol;
            this.checkBox_DnD.Checked = icDev.m_dndMode;
            this.checkBox_MonitorMode.Checked = icDev.m_monitorMode;
            this.checkbox_AutoAnswer.Checked = icDev.m_autoAsnwer;
            this.checkBox_RingtoneDoorbell.Checked = icDev.m_ringtonDoorbell;
            // With a camera, Send Video takes the slot at y=120 and Monitor Mode moves down to
            // y=143. Without one the box is hidden and Monitor Mode moves up into that slot.
            if (icDev.m_hasCamera == true)
            {
                this.checkBox_SendVideo.Checked = icDev.m_videoMode;
                this.checkBox_SendVideo.Show();
                this.checkBox_MonitorMode.Location = new Point(5, 143);
            }
            else
            {
                this.checkBox_SendVideo.Hide();
                this.checkBox_MonitorMode.Location = new Point(5, 120);
            }

            // Stored before the exclude box is set at the end, because that box's handler reads
            // this field.
            m_3rdParty = icDev.m_3rdParty == true;
            // Every control's enabled state is reset first, so nothing carries over from a device
            // shown earlier; the branches below then narrow it.
            this.checkBox_DnD.Enabled = !icDev.m_excludeFromNav;
            this.checkBox_MonitorMode.Enabled = true;
            this.checkbox_AutoAnswer.Enabled = true;
            this.checkBox_RingtoneDoorbell.Enabled = true;
            this.trackBarSpeaker.Enabled = !icDev.m_excludeFromNav;
            this.numericUpDownSpeaker.Enabled = !icDev.m_excludeFromNav;
            this.checkBox_SendVideo.Enabled = true;

            // A third-party device gets every setting locked, whatever its exclude flag is.
            if (icDev.m_3rdParty == true)
            {
                this.checkBox_DnD.Enabled = false;
                this.checkBox_MonitorMode.Enabled = false;
                this.checkbox_AutoAnswer.Enabled = false;
                this.checkBox_RingtoneDoorbell.Enabled = false;
                this.trackBarSpeaker.Enabled = false;
                this.numericUpDownSpeaker.Enabled = false;
                this.checkBox_SendVideo.Enabled = false;
            }
            else if (icDev.m_isDoorstation == true)
            {
                // For a door station, auto answer is forced on and the doorbell ringtone forced
                // off, and both boxes are then locked.
                this.checkbox_AutoAnswer.Checked = true;
                this.checkbox_AutoAnswer.Enabled = false;
                this.checkBox_RingtoneDoorbell.Checked = false;
                this.checkBox_RingtoneDoorbell.Enabled = false;
            }
            // The id must be set before ToString runs on the next line, because the caption is
            // looked up from it.
            m_deviceID = icDev.m_idDevice;
            this.gradientPanel1.Text = this.ToString();
            // Set last. Its handler enables DnD and speaker when the box is unchecked, unless the
            // device is third-party. When checked, it disables them.
            this.checkBox_ExcludeFromNavigator.Checked = icDev.m_excludeFromNav;
            ResumeLayout();
        }

        public IntercomSettings(ViewControl viewControl, IntercomDevice icDev)
        {
            // ResizeRedraw repaints the control on resize, and the double-buffering styles reduce
            // flicker while painting.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            InitializeComponent();
            UpdateValues(icDev);
            
            // Assigned only after the initial load. The page flag is then cleared, so a freshly
            // opened page starts unmodified.
            m_viewControl = viewControl;
            m_viewControl.PageNeedsSave = false;
        }

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBox_RingtoneDoorbell = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownSpeaker = new System.Windows.Forms.NumericUpDown();
            this.checkBox_MonitorMode = new System.Windows.Forms.CheckBox();
            this.checkBox_SendVideo = new System.Windows.Forms.CheckBox();
            this.checkbox_AutoAnswer = new System.Windows.Forms.CheckBox();
            this.checkBox_ExcludeFromNavigator = new System.Windows.Forms.CheckBox();
            this.checkBox_DnD = new System.Windows.Forms.CheckBox();
            this.trackBarSpeaker = new System.Windows.Forms.TrackBar();
            this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeaker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeaker)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.checkBox_RingtoneDoorbell);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.numericUpDownSpeaker);
            this.panel1.Controls.Add(this.checkBox_MonitorMode);
            this.panel1.Controls.Add(this.checkBox_SendVideo);
            this.panel1.Controls.Add(this.checkbox_AutoAnswer);
            this.panel1.Controls.Add(this.checkBox_ExcludeFromNavigator);
            this.panel1.Controls.Add(this.checkBox_DnD);
            this.panel1.Controls.Add(this.trackBarSpeaker);
            this.panel1.Controls.Add(this.gradientPanel1);
            this.panel1.Location = new System.Drawing.Point(3, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(210, 198);
            this.panel1.TabIndex = 8;
            // 
            // checkBox_RingtoneDoorbell
            // 
            this.checkBox_RingtoneDoorbell.Location = new System.Drawing.Point(5, 51);
            this.checkBox_RingtoneDoorbell.Name = "checkBox_RingtoneDoorbell";
            this.checkBox_RingtoneDoorbell.Size = new System.Drawing.Size(159, 18);
            this.checkBox_RingtoneDoorbell.TabIndex = 44;
            this.checkBox_RingtoneDoorbell.Text = "Ringtone on doorbell press";
            this.checkBox_RingtoneDoorbell.UseVisualStyleBackColor = true;
            this.checkBox_RingtoneDoorbell.CheckedChanged += new System.EventHandler(this.checkBox_RingtoneDoorbell_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(159, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 34;
            this.label2.Text = "Speaker";
            // 
            // numericUpDownSpeaker
            // 
            this.numericUpDownSpeaker.Increment = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericUpDownSpeaker.Location = new System.Drawing.Point(146, 170);
            this.numericUpDownSpeaker.Name = "numericUpDownSpeaker";
            this.numericUpDownSpeaker.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownSpeaker.TabIndex = 33;
            this.numericUpDownSpeaker.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownSpeaker.ValueChanged += new System.EventHandler(this.numericUpDownSpeaker_ValueChanged);
            // 
            // checkBox_MonitorMode
            // 
            this.checkBox_MonitorMode.AutoSize = true;
            this.checkBox_MonitorMode.Location = new System.Drawing.Point(5, 143);
            this.checkBox_MonitorMode.Name = "checkBox_MonitorMode";
            this.checkBox_MonitorMode.Size = new System.Drawing.Size(91, 17);
            this.checkBox_MonitorMode.TabIndex = 43;
            this.checkBox_MonitorMode.Text = "Monitor Mode";
            this.checkBox_MonitorMode.UseVisualStyleBackColor = true;
            this.checkBox_MonitorMode.CheckedChanged += new System.EventHandler(this.checkBox_MonitorMode_CheckedChanged);
            // 
            // checkBox_SendVideo
            // 
            this.checkBox_SendVideo.AutoSize = true;
            this.checkBox_SendVideo.Location = new System.Drawing.Point(5, 120);
            this.checkBox_SendVideo.Name = "checkBox_SendVideo";
            this.checkBox_SendVideo.Size = new System.Drawing.Size(81, 17);
            this.checkBox_SendVideo.TabIndex = 42;
            this.checkBox_SendVideo.Text = "Send Video";
            this.checkBox_SendVideo.UseVisualStyleBackColor = true;
            this.checkBox_SendVideo.CheckedChanged += new System.EventHandler(this.checkBox_SendVideo_CheckedChanged);
            // 
            // checkbox_AutoAnswer
            // 
            this.checkbox_AutoAnswer.AutoSize = true;
            this.checkbox_AutoAnswer.Checked = true;
            this.checkbox_AutoAnswer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkbox_AutoAnswer.Location = new System.Drawing.Point(5, 97);
            this.checkbox_AutoAnswer.Name = "checkbox_AutoAnswer";
            this.checkbox_AutoAnswer.Size = new System.Drawing.Size(86, 17);
            this.checkbox_AutoAnswer.TabIndex = 41;
            this.checkbox_AutoAnswer.Text = "Auto Answer";
            this.checkbox_AutoAnswer.UseVisualStyleBackColor = true;
            this.checkbox_AutoAnswer.CheckedChanged += new System.EventHandler(this.checkbox_AutoAnswer_CheckedChanged);
            // 
            // checkBox_ExcludeFromNavigator
            // 
            this.checkBox_ExcludeFromNavigator.Location = new System.Drawing.Point(5, 28);
            this.checkBox_ExcludeFromNavigator.Name = "checkBox_ExcludeFromNavigator";
            this.checkBox_ExcludeFromNavigator.Size = new System.Drawing.Size(150, 18);
            this.checkBox_ExcludeFromNavigator.TabIndex = 40;
            this.checkBox_ExcludeFromNavigator.Text = "Exclude from Navigator";
            this.checkBox_ExcludeFromNavigator.UseVisualStyleBackColor = true;
            this.checkBox_ExcludeFromNavigator.CheckedChanged += new System.EventHandler(this.checkBox_ExcludeFromNavigator_CheckedChanged);
            // 
            // checkBox_DnD
            // 
            this.checkBox_DnD.AutoSize = true;
            this.checkBox_DnD.Location = new System.Drawing.Point(5, 74);
            this.checkBox_DnD.Name = "checkBox_DnD";
            this.checkBox_DnD.Size = new System.Drawing.Size(96, 17);
            this.checkBox_DnD.TabIndex = 35;
            this.checkBox_DnD.Text = "Do Not Disturb";
            this.checkBox_DnD.UseVisualStyleBackColor = true;
            this.checkBox_DnD.CheckedChanged += new System.EventHandler(this.checkBox_Privacy_CheckedChanged);
            // 
            // trackBarSpeaker
            // 
            this.trackBarSpeaker.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.trackBarSpeaker.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trackBarSpeaker.LargeChange = 10;
            this.trackBarSpeaker.Location = new System.Drawing.Point(159, 40);
            this.trackBarSpeaker.Maximum = 100;
            this.trackBarSpeaker.Name = "trackBarSpeaker";
            this.trackBarSpeaker.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarSpeaker.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.trackBarSpeaker.Size = new System.Drawing.Size(45, 128);
            this.trackBarSpeaker.TabIndex = 32;
            this.trackBarSpeaker.TabStop = false;
            this.trackBarSpeaker.Tag = "";
            this.trackBarSpeaker.TickFrequency = 10;
            this.trackBarSpeaker.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarSpeaker.Scroll += new System.EventHandler(this.trackBarSpeaker_Scroll);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.HasBottomBorder = true;
            this.gradientPanel1.HasTopBorder = false;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.Small;
            this.gradientPanel1.Size = new System.Drawing.Size(208, 23);
            this.gradientPanel1.TabIndex = 22;
            // 
            // IntercomSettings
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Name = "IntercomSettings";
            this.Size = new System.Drawing.Size(217, 202);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeaker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeaker)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Does nothing until m_viewControl is set, so changes made to controls inside the
        /// constructor do not count as edits.
        /// </summary>
        private void dataChanged()
        {
            if (m_viewControl != null)
            {
                controlNeedsSave = true;
                m_viewControl.PageNeedsSave = true;
            }
        }

        /// <summary>
        /// Scroll fires only when the user moves the slider. Copying the value into the numeric box
        /// raises its ValueChanged, which finds the two values equal and stops, so the handlers do
        /// not loop.
        /// </summary>
        private void trackBarSpeaker_Scroll(object sender, EventArgs e)
        {
            dataChanged();

            if (trackBarSpeaker.Value != numericUpDownSpeaker.Value)
                numericUpDownSpeaker.Value = trackBarSpeaker.Value;

        }

        /// <summary>
        /// Also fires for programmatic changes such as those in UpdateValues. The equality check
        /// skips the track-bar write when the two already agree.
        /// </summary>
        private void numericUpDownSpeaker_ValueChanged(object sender, EventArgs e)
        {
            dataChanged();

            if (trackBarSpeaker.Value != numericUpDownSpeaker.Value)
                trackBarSpeaker.Value = Convert.ToInt32(numericUpDownSpeaker.Value);
        }

        private void checkBox_ExcludeFromNavigator_CheckedChanged(object sender, EventArgs e)
        {
            dataChanged();

            // All three controls follow one rule: they are enabled only when the device is neither
            // excluded nor third-party.
            this.checkBox_DnD.Enabled = !this.checkBox_ExcludeFromNavigator.Checked && !m_3rdParty;
            this.trackBarSpeaker.Enabled = !this.checkBox_ExcludeFromNavigator.Checked && !m_3rdParty;
            this.numericUpDownSpeaker.Enabled = !this.checkBox_ExcludeFromNavigator.Checked && !m_3rdParty;
        }

        private void checkBox_Privacy_CheckedChanged(object sender, EventArgs e)
        {
            dataChanged();
        }

        /// <summary>
        /// Unchecking auto answer also unchecks monitor mode. Together with the monitor handler,
        /// this keeps monitor mode from being on without auto answer.
        /// </summary>
        private void checkbox_AutoAnswer_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkbox_AutoAnswer.Checked == false)
                this.checkBox_MonitorMode.Checked = false;
            dataChanged();
        }

        private void checkBox_SendVideo_CheckedChanged(object sender, EventArgs e)
        {
            dataChanged();
        }

        private void checkBox_MonitorMode_CheckedChanged(object sender, EventArgs e)
        {
            // Checking monitor mode forces auto answer on, which is the reverse of the rule in the
            // auto-answer handler.
            if (this.checkBox_MonitorMode.Checked == true)
                this.checkbox_AutoAnswer.Checked = true;
            dataChanged();
        }

        private void checkBox_RingtoneDoorbell_CheckedChanged(object sender, EventArgs e)
        {
            dataChanged();
        }
    }
}
