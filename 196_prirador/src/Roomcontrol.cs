/*
 * Shows and edits the announcement volume of a single room or a single touch screen, whichever
 * object the chosen constructor receives. A checkbox decides whether any volume is set, and -1
 * stands for "no volume". The track bar and numeric box feed into VolumeChanged, which keeps the
 * two in step and, unless a mouse drag is under way, hands the value to NotifyVolumeChanged.
 * NotifyVolumeChanged writes the value into the model and raises VolumeChangedEvent. The Remove
 * button reports the owning object's ID through RemoveRoomEvent.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Quasario;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace prirador
{
	public class RoomControl : UserControl
	{
		/// <summary>
		/// Each constructor sets only one of these two fields, and the other stays null from
		/// _doInit; every handler branches on which one is set.
		/// </summary>
		private AnnouncementRoom		m_room;
		private AnnouncementTouchScreen	m_touchScreen;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Set while VolumeChanged writes to the track bar and numeric box, so the ValueChanged
		/// events those writes raise return at once instead of re-entering.
		/// </summary>
		private bool					m_bNoRecursion;		
		/// <summary>
		/// True from _doInit until the end of a constructor, so loading the initial values into the
		/// controls is neither written back to the model nor reported.
		/// </summary>
		private bool m_bSkipNotify;
		private bool m_IsMoipAvailable;

		public event RemoveRoomHandler RemoveRoomEvent = null;
		public event VolumeChangedHandler VolumeChangedEvent = null;
		private GradientPanel gradientPanelRoom;
		private Button buttonAddLoad;
		private Button buttonExecuteScene;

		private void _doInit()
		{
			m_bNoRecursion = false;
			m_touchScreen = null;
			m_room = null;
			m_bSkipNotify = true;

			m_iOldVol = 0;

			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer, true);
			// The constructors read and set the child controls, so they must call _doInit first;
			// the controls only exist after this call.
			InitializeComponent();
		}

		public RoomControl(ViewControl viewControl, AnnouncementTouchScreen touchScreen)
		{
			_doInit();
			m_touchScreen = touchScreen;
			gradientPanelRoom.Text = m_touchScreen.Name;
			// A level of -1 means no volume is set. Clearing the checkbox here raises
			// CheckedChanged, but m_bSkipNotify stops that from reaching the model.
			if(m_touchScreen.VolumeLevel == -1)
			{
				trackBarLevel.Enabled = false;
				numericUpDownVolume.Enabled = false;
				checkBoxInitialVolume.Checked = false;
				trackBarLevel.Value = 0;
				numericUpDownVolume.Value = 0;
			}
			else
			{
				// TrackBar throws ArgumentOutOfRangeException for values outside its 0..100 range,
				// so the stored level must fit that range.
				trackBarLevel.Value = m_touchScreen.VolumeLevel;
				numericUpDownVolume.Value = m_touchScreen.VolumeLevel;
				trackBarLevel.Enabled = true;
				numericUpDownVolume.Enabled = true;
				checkBoxInitialVolume.Checked = true;
			}
			m_bSkipNotify = false;
		}

		public void SetIsMoipAvailable(bool isMoipAvailable)
		{
			m_IsMoipAvailable = isMoipAvailable;
			// The label is visible exactly when the flag passed in is true.
			labelMoipWarning.Visible = m_IsMoipAvailable;
		}

		public RoomControl(ViewControl viewControl, AnnouncementRoom room)
		{
			_doInit();
			m_room = room;
			gradientPanelRoom.Text = m_room.Name;
			Device audioVolumeDevice = m_room.Room.AudioVolumeDevice;
			Device videoVolumeDevice = m_room.Room.VideoAudioVolumeDevice;
			// Volume can be edited only if the audio or the video volume device reports
			// "has_discrete_volume_control" as "True", ignoring case; otherwise even the checkbox
			// is disabled.
			if ((audioVolumeDevice == null || string.Compare(audioVolumeDevice.GetCapability("has_discrete_volume_control"), "True", StringComparison.OrdinalIgnoreCase) != 0)
				&& (videoVolumeDevice == null || string.Compare(videoVolumeDevice.GetCapability("has_discrete_volume_control"), "True", StringComparison.OrdinalIgnoreCase) != 0))
			{
				trackBarLevel.Enabled = false;
				numericUpDownVolume.Enabled = false;
				checkBoxInitialVolume.Enabled = false;
				checkBoxInitialVolume.Checked = false;
				trackBarLevel.Value = 0;
				numericUpDownVolume.Value = 0;
			}
			else
			{
				if (m_room.RoomVolume == -1)
				{
					trackBarLevel.Enabled = false;
					trackBarLevel.Value = 0;
					numericUpDownVolume.Value = 0;
					checkBoxInitialVolume.Checked = false;
					numericUpDownVolume.Enabled = false;
				}
				else
				{
					trackBarLevel.Value = m_room.RoomVolume;
					numericUpDownVolume.Value = m_room.RoomVolume;
					trackBarLevel.Enabled = true;
					checkBoxInitialVolume.Checked = true;
					numericUpDownVolume.Enabled = true;
				}
				// When a volume device qualifies, the checkbox stays usable even though the room
				// currently has no volume set.
				checkBoxInitialVolume.Enabled = true;
			}
			m_bSkipNotify = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelMoipWarning = new System.Windows.Forms.Label();
			this.RemoveRoom = new System.Windows.Forms.Button();
			this.checkBoxInitialVolume = new System.Windows.Forms.CheckBox();
			this.numericUpDownVolume = new System.Windows.Forms.NumericUpDown();
			this.trackBarLevel = new System.Windows.Forms.TrackBar();
			this.gradientPanelRoom = new GradientPanel();
			this.buttonAddLoad = new System.Windows.Forms.Button();
			this.buttonExecuteScene = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownVolume)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarLevel)).BeginInit();
			this.gradientPanelRoom.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.labelMoipWarning);
			this.panel1.Controls.Add(this.RemoveRoom);
			this.panel1.Controls.Add(this.checkBoxInitialVolume);
			this.panel1.Controls.Add(this.numericUpDownVolume);
			this.panel1.Controls.Add(this.trackBarLevel);
			this.panel1.Controls.Add(this.gradientPanelRoom);
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(152, 232);
			this.panel1.TabIndex = 0;
			// 
			// labelMoipWarning
			// 
			this.labelMoipWarning.AutoSize = true;
			this.labelMoipWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMoipWarning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelMoipWarning.Location = new System.Drawing.Point(15, 28);
			this.labelMoipWarning.Name = "labelMoipWarning";
			this.labelMoipWarning.Size = new System.Drawing.Size(101, 13);
			this.labelMoipWarning.TabIndex = 29;
			this.labelMoipWarning.Text = "Warning MOIP...";
			this.labelMoipWarning.Visible = false;
			this.labelMoipWarning.MouseHover += new System.EventHandler(this.labelMoipWarning_MouseHover);
			// 
			// RemoveRoom
			// 
			this.RemoveRoom.BackColor = System.Drawing.Color.AliceBlue;
			this.RemoveRoom.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.RemoveRoom.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RemoveRoom.Location = new System.Drawing.Point(31, 191);
			this.RemoveRoom.Name = "RemoveRoom";
			this.RemoveRoom.Size = new System.Drawing.Size(88, 23);
			this.RemoveRoom.TabIndex = 2;
			this.RemoveRoom.Text = "Remove";
			this.RemoveRoom.UseVisualStyleBackColor = false;
			this.RemoveRoom.Click += new System.EventHandler(this.RemoveRoom_Click);
			// 
			// checkBoxInitialVolume
			// 
			this.checkBoxInitialVolume.Checked = true;
			this.checkBoxInitialVolume.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxInitialVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxInitialVolume.Location = new System.Drawing.Point(13, 46);
			this.checkBoxInitialVolume.Name = "checkBoxInitialVolume";
			this.checkBoxInitialVolume.Size = new System.Drawing.Size(110, 20);
			this.checkBoxInitialVolume.TabIndex = 0;
			this.checkBoxInitialVolume.Text = "Set Volume";
			this.checkBoxInitialVolume.CheckedChanged += new System.EventHandler(this.checkBoxInitialVolume_CheckedChanged);
			// 
			// numericUpDownVolume
			// 
			this.numericUpDownVolume.Location = new System.Drawing.Point(68, 156);
			this.numericUpDownVolume.Name = "numericUpDownVolume";
			this.numericUpDownVolume.Size = new System.Drawing.Size(62, 20);
			this.numericUpDownVolume.TabIndex = 1;
			this.numericUpDownVolume.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownVolume.ValueChanged += new System.EventHandler(this.numericUpDownVolume_ValueChanged);
			this.numericUpDownVolume.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownVolume_MouseUp);
			// 
			// trackBarLevel
			// 
			this.trackBarLevel.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.trackBarLevel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.trackBarLevel.Location = new System.Drawing.Point(17, 64);
			this.trackBarLevel.Maximum = 100;
			this.trackBarLevel.Name = "trackBarLevel";
			this.trackBarLevel.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBarLevel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.trackBarLevel.Size = new System.Drawing.Size(45, 112);
			this.trackBarLevel.TabIndex = 28;
			this.trackBarLevel.TabStop = false;
			this.trackBarLevel.Tag = "";
			this.trackBarLevel.TickFrequency = 10;
			this.trackBarLevel.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trackBarLevel.ValueChanged += new System.EventHandler(this.trackBarLevel_ValueChanged);
			this.trackBarLevel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarLevel_MouseUp);
			// 
			// gradientPanelRoom
			// 
			this.gradientPanelRoom.Controls.Add(this.buttonAddLoad);
			this.gradientPanelRoom.Controls.Add(this.buttonExecuteScene);
			this.gradientPanelRoom.Dock = System.Windows.Forms.DockStyle.Top;
			this.gradientPanelRoom.HasBottomBorder = true;
			this.gradientPanelRoom.HasTopBorder = false;
			this.gradientPanelRoom.Location = new System.Drawing.Point(0, 0);
			this.gradientPanelRoom.Name = "gradientPanelRoom";
			this.gradientPanelRoom.PanelType = Quasario.Designer.Controls.GradientPanelType.Direction;
			this.gradientPanelRoom.Size = new System.Drawing.Size(150, 23);
			this.gradientPanelRoom.TabIndex = 23;
			// 
			// buttonAddLoad
			// 
			this.buttonAddLoad.BackColor = System.Drawing.Color.GhostWhite;
			this.buttonAddLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAddLoad.Location = new System.Drawing.Point(184, 0);
			this.buttonAddLoad.Name = "buttonAddLoad";
			this.buttonAddLoad.Size = new System.Drawing.Size(75, 23);
			this.buttonAddLoad.TabIndex = 1;
			this.buttonAddLoad.Text = "Add Load";
			this.buttonAddLoad.UseVisualStyleBackColor = false;
			// 
			// buttonExecuteScene
			// 
			this.buttonExecuteScene.BackColor = System.Drawing.Color.GhostWhite;
			this.buttonExecuteScene.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonExecuteScene.Location = new System.Drawing.Point(328, 0);
			this.buttonExecuteScene.Name = "buttonExecuteScene";
			this.buttonExecuteScene.Size = new System.Drawing.Size(88, 23);
			this.buttonExecuteScene.TabIndex = 3;
			this.buttonExecuteScene.Text = "ExecuteScene";
			this.buttonExecuteScene.UseVisualStyleBackColor = false;
			// 
			// RoomControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panel1);
			this.Name = "RoomControl";
			this.Size = new System.Drawing.Size(159, 239);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownVolume)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarLevel)).EndInit();
			this.gradientPanelRoom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public CheckBox checkBoxInitialVolume;
		public NumericUpDown numericUpDownVolume;
		private TrackBar trackBarLevel;
		private Button RemoveRoom;
		private Label labelMoipWarning;
		private int m_iOldVol ;
		public AnnouncementRoom Room
		{
			get{return m_room; }
		}
		public AnnouncementTouchScreen TouchScreen
		{
			get{return m_touchScreen; }
		}


		/// <summary>
		/// The room's ID takes precedence over the touch screen's, and 0 is sent if neither is set.
		/// Nothing happens when no handler is subscribed.
		/// </summary>
		private void RemoveRoom_Click(object sender, EventArgs e)
		
		{
			if (RemoveRoomEvent != null)
			{
				int id = 0;
				if (m_room != null)
				{
					
					id = m_room.ID;
				}
				else if (m_touchScreen != null)
				{
					id = m_touchScreen.ID;
				}	
				RemoveRoomEvent(id);
			}
		}

		/// <summary>
		/// Unchecking saves the model's current volume and pushes -1. Checking again pushes the
		/// saved value, with a negative value clamped to 0. For example, a model at 40 goes to -1
		/// on uncheck and back to 40 on recheck.
		/// </summary>
		private void checkBoxInitialVolume_CheckedChanged(object sender, EventArgs e)
		{
			if (!checkBoxInitialVolume.Checked)
			{
				numericUpDownVolume.Enabled = false;
				trackBarLevel.Enabled = false;
				m_iOldVol = 0;
				if (m_room != null)
					m_iOldVol = m_room.RoomVolume;
				else if (m_touchScreen != null)
					m_iOldVol = m_touchScreen.VolumeLevel;
				VolumeChanged(-1);
			}
			else
			{
				numericUpDownVolume.Enabled = true;
				trackBarLevel.Enabled = true;
				if(m_iOldVol < 0)
				{
					m_iOldVol = 0;
				}
				VolumeChanged(m_iOldVol);
			}
		}

		private void trackBarLevel_Scroll(object sender, EventArgs e)
		{
			VolumeChanged(trackBarLevel.Value);
		}

		private void trackBarLevel_ValueChanged(object sender, EventArgs e)
		{
			VolumeChanged(trackBarLevel.Value);
		}

		private void numericUpDownVolume_ValueChanged(object sender, EventArgs e)
		{
			VolumeChanged(Convert.ToInt32(numericUpDownVolume.Value));
		}

		/// <summary>
		/// An unchecked box forces -1, and -1 leaves both controls where they are. Any value of 0
		/// or more is copied into both controls while the guard is set.
		/// </summary>
		private void VolumeChanged(int iVolume)
		{
			if (m_bNoRecursion)
				return;
			m_bNoRecursion = true;
			
			if (!checkBoxInitialVolume.Checked)
			{
				iVolume = -1;
			}

			if (iVolume >= 0)
			{
				trackBarLevel.Value = iVolume;
				numericUpDownVolume.Value = Convert.ToDecimal(iVolume);
			}
			// While this control has focus and a mouse button is down, the model is left alone;
			// the MouseUp handlers then commit the final value.
			if (!Focused || Control.MouseButtons == MouseButtons.None)
			{
				NotifyVolumeChanged(iVolume);
			}
			m_bNoRecursion = false;
		}

		/// <summary>
		/// Writes go to the room if one is set, otherwise to the touch screen. The event fires only
		/// when the stored value actually differs, so a ValueChanged followed by a MouseUp with the
		/// same value raises it once.
		/// </summary>
		private void NotifyVolumeChanged(int volume)
		{
			if (m_bSkipNotify)
				return;
			bool bIsChanged = false;
			if (m_room != null && m_room.RoomVolume != volume)
			{
				m_room.RoomVolume = volume;
				bIsChanged = true;
			}
			else if (m_touchScreen != null && m_touchScreen.VolumeLevel != volume)
			{
				m_touchScreen.VolumeLevel = volume;
				bIsChanged = true;
			}
			if (bIsChanged)
				VolumeChangedEvent();
		}

		private void trackBarLevel_MouseUp(object sender, MouseEventArgs e)
		{
			NotifyVolumeChanged(trackBarLevel.Value);
		}

		private void numericUpDownVolume_MouseUp(object sender, MouseEventArgs e)
		{
			NotifyVolumeChanged(Convert.ToInt32(numericUpDownVolume.Value));
		}

		private void labelMoipWarning_MouseHover(object sender, EventArgs e)
		{
			// Shown every time the mouse hovers over the warning label.
			C4System.Instance.ShowMessageBox("Announcements are not able to be sent from a\r\ncontroller directly to MOIP receivers via the\r\nnetwork. A physical audio output must be used\r\nfor announcements.If you are seeing this warning,\r\nthis room may only have a path to MOIP via the\r\nnetwork only and an announcement may not play.", "MOIP Warning...",
				MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
		}

	}
}
