/*
 * Shows one room's volume settings in a fixed 152×232 panel: a 0–100 vertical slider and a numeric
 * box kept in step, four checked "Track" options, an "Initial Volume" switch that enables or
 * disables both volume inputs, and a button that asks for confirmation before raising
 * RemoveRoomEvent with the room's ID. Every value change, and the remove button, sets the view's
 * SceneDirty flag and calls SaveScene, so edits are saved as they happen. The view must be stored
 * before any handler runs, because every handler writes through it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario;
using Quasario.Common;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace fenbenex
{
	/// <summary>
	/// Summary description for RoomVolumeControl.
	/// </summary>
	public class RoomVolumeControl : System.Windows.Forms.UserControl
	{
		private readonly ViewControl m_viewControl;
		private int m_deviceID;
		private SystemItem m_sysitem;

		private Panel panel1;
		private GradientPanel gradientPanel1;
		private Button buttonAddLoad;
		private Button buttonExecuteScene;
		private Button RemoveRoom;
		private System.ComponentModel.Container components = null;
		public TrackBar trackBarLevel;
		public CheckBox checkBoxInitialVolume;
		private GroupBox groupBox1;
		public CheckBox checkBoxLinkSelections;
		public CheckBox checkBoxLinkRoomOff;
		public CheckBox checkBoxLinkMute;
		public CheckBox checkBoxLinkVolume;
		public NumericUpDown numericUpDownVolume;

		public event RemoveRoomHandler RemoveRoomEvent;

		public RoomVolumeControl(ViewControl viewControl, SystemItem sysitem)
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

			InitializeComponent();

			m_viewControl = viewControl;
			m_sysitem = sysitem;
			m_deviceID = sysitem.ID;

			gradientPanel1.Text = sysitem.ToString();

			// This should go last.
			PopulateControls();

			// Handlers mark the scene dirty on any change, so the flag is cleared after setup to
			// keep the initial fill from counting as an edit.
			m_viewControl.SceneDirty = false;

			m_viewControl.AddToolTip(sysitem.ToString(), gradientPanel1);
		}

		public void PopulateControls()
		{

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
			panel1 = new System.Windows.Forms.Panel();
            groupBox1 = new System.Windows.Forms.GroupBox();
            checkBoxLinkSelections = new System.Windows.Forms.CheckBox();
            checkBoxLinkRoomOff = new System.Windows.Forms.CheckBox();
            checkBoxLinkMute = new System.Windows.Forms.CheckBox();
            checkBoxLinkVolume = new System.Windows.Forms.CheckBox();
            numericUpDownVolume = new System.Windows.Forms.NumericUpDown();
            gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
            buttonAddLoad = new System.Windows.Forms.Button();
            buttonExecuteScene = new System.Windows.Forms.Button();
            checkBoxInitialVolume = new System.Windows.Forms.CheckBox();
            RemoveRoom = new System.Windows.Forms.Button();
            trackBarLevel = new System.Windows.Forms.TrackBar();
            panel1.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numericUpDownVolume)).BeginInit();
            gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(trackBarLevel)).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.White;
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel1.Controls.Add(groupBox1);
            panel1.Controls.Add(numericUpDownVolume);
            panel1.Controls.Add(gradientPanel1);
            panel1.Controls.Add(RemoveRoom);
            panel1.Controls.Add(trackBarLevel);
            panel1.Controls.Add(checkBoxInitialVolume);
            panel1.Location = new Point(-1, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(152, 232);
            panel1.TabIndex = 8;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(checkBoxLinkSelections);
            groupBox1.Controls.Add(checkBoxLinkRoomOff);
            groupBox1.Controls.Add(checkBoxLinkMute);
            groupBox1.Controls.Add(checkBoxLinkVolume);
            groupBox1.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            groupBox1.Location = new Point(69, 24);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(80, 168);
            groupBox1.TabIndex = 30;
            groupBox1.TabStop = false;
            groupBox1.Text = "Track";
            // 
            // checkBoxLinkSelections
            // 
            checkBoxLinkSelections.Checked = true;
            checkBoxLinkSelections.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxLinkSelections.Font = new Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            checkBoxLinkSelections.Location = new Point(5, 16);
            checkBoxLinkSelections.Name = "checkBoxLinkSelections";
            checkBoxLinkSelections.Size = new Size(70, 32);
            checkBoxLinkSelections.TabIndex = 7;
            checkBoxLinkSelections.Text = "Source Selection";
            checkBoxLinkSelections.CheckedChanged += new System.EventHandler(this.checkBoxLinkSelections_CheckedChanged);
            // 
            // checkBoxLinkRoomOff
            // 
            checkBoxLinkRoomOff.Checked = true;
            checkBoxLinkRoomOff.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxLinkRoomOff.Font = new Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            checkBoxLinkRoomOff.Location = new Point(8, 112);
            checkBoxLinkRoomOff.Name = "checkBoxLinkRoomOff";
            checkBoxLinkRoomOff.Size = new Size(64, 32);
            checkBoxLinkRoomOff.TabIndex = 10;
            checkBoxLinkRoomOff.Text = "Room Off";
            checkBoxLinkRoomOff.CheckedChanged += new System.EventHandler(this.checkBoxLinkRoomOff_CheckedChanged);
            // 
            // checkBoxLinkMute
            // 
            checkBoxLinkMute.Checked = true;
            checkBoxLinkMute.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxLinkMute.Font = new Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            checkBoxLinkMute.Location = new Point(8, 80);
            checkBoxLinkMute.Name = "checkBoxLinkMute";
            checkBoxLinkMute.Size = new Size(64, 32);
            checkBoxLinkMute.TabIndex = 9;
            checkBoxLinkMute.Text = "Mute";
            checkBoxLinkMute.CheckedChanged += new System.EventHandler(this.checkBoxLinkMute_CheckedChanged);
            // 
            // checkBoxLinkVolume
            // 
            checkBoxLinkVolume.Checked = true;
            checkBoxLinkVolume.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxLinkVolume.Font = new Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            checkBoxLinkVolume.Location = new Point(8, 48);
            checkBoxLinkVolume.Name = "checkBoxLinkVolume";
            checkBoxLinkVolume.Size = new Size(64, 32);
            checkBoxLinkVolume.TabIndex = 8;
            checkBoxLinkVolume.Text = "Volume";
            checkBoxLinkVolume.CheckedChanged += new System.EventHandler(this.checkBoxLinkVolume_CheckedChanged);
            // 
            // numericUpDownVolume
            // 
            numericUpDownVolume.Increment = new decimal(new int[] {
            4,
            0,
            0,
            0});
            numericUpDownVolume.Location = new Point(8, 170);
            numericUpDownVolume.Name = "numericUpDownVolume";
            numericUpDownVolume.Size = new Size(56, 20);
            numericUpDownVolume.TabIndex = 2;
            numericUpDownVolume.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            numericUpDownVolume.ValueChanged += new System.EventHandler(this.numericUpDownVolume_ValueChanged);
            // 
            // gradientPanel1
            // 
            gradientPanel1.Controls.Add(buttonAddLoad);
            gradientPanel1.Controls.Add(buttonExecuteScene);
            gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            gradientPanel1.HasBottomBorder = true;
            gradientPanel1.HasTopBorder = false;
            gradientPanel1.Location = new Point(0, 0);
            gradientPanel1.Name = "gradientPanel1";
            gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.SystemColors_ActiveCaption;
            gradientPanel1.Size = new Size(150, 23);
            gradientPanel1.TabIndex = 22;
            // 
            // buttonAddLoad
            // 
            buttonAddLoad.BackColor = System.Drawing.Color.GhostWhite;
            buttonAddLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonAddLoad.Location = new Point(184, 0);
            buttonAddLoad.Name = "buttonAddLoad";
            buttonAddLoad.TabIndex = 1;
            buttonAddLoad.Text = "Add Load";
            // 
            // buttonExecuteScene
            // 
            buttonExecuteScene.BackColor = System.Drawing.Color.GhostWhite;
            buttonExecuteScene.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonExecuteScene.Location = new Point(328, 0);
            buttonExecuteScene.Name = "buttonExecuteScene";
            buttonExecuteScene.Size = new Size(88, 23);
            buttonExecuteScene.TabIndex = 3;
            buttonExecuteScene.Text = "ExecuteScene";
            // 
            // checkBoxInitialVolume
            // 
            checkBoxInitialVolume.Checked = true;
            checkBoxInitialVolume.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxInitialVolume.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            checkBoxInitialVolume.Location = new Point(0, 24);
            checkBoxInitialVolume.Name = "checkBoxInitialVolume";
            checkBoxInitialVolume.Size = new Size(64, 32);
            checkBoxInitialVolume.TabIndex = 27;
            checkBoxInitialVolume.Text = "Initial Volume";
            checkBoxInitialVolume.CheckedChanged += new System.EventHandler(this.checkBoxInitialVolume_CheckedChanged);
            // 
            // RemoveRoom
            // 
            RemoveRoom.BackColor = System.Drawing.Color.AliceBlue;
            RemoveRoom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            RemoveRoom.Font = new Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            RemoveRoom.Location = new Point(32, 200);
            RemoveRoom.Name = "RemoveRoom";
            RemoveRoom.Size = new Size(88, 23);
            RemoveRoom.TabIndex = 21;
            RemoveRoom.Text = "Remove Room";
            RemoveRoom.Click += new System.EventHandler(this.RemoveRoom_Click);
            // 
            // trackBarLevel
            // 
            trackBarLevel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            trackBarLevel.Cursor = System.Windows.Forms.Cursors.Hand;
            trackBarLevel.LargeChange = 100;
            trackBarLevel.Location = new Point(8, 56);
            trackBarLevel.Maximum = 100;
            trackBarLevel.Name = "trackBarLevel";
            trackBarLevel.Orientation = System.Windows.Forms.Orientation.Vertical;
            trackBarLevel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            trackBarLevel.Size = new Size(45, 112);
            trackBarLevel.SmallChange = 0;
            trackBarLevel.TabIndex = 1;
            trackBarLevel.TabStop = false;
            trackBarLevel.Tag = "";
            trackBarLevel.TickFrequency = 10;
            trackBarLevel.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            trackBarLevel.ValueChanged += new System.EventHandler(this.trackBarLevel_ValueChanged);
            trackBarLevel.Scroll += new System.EventHandler(this.trackBarLevel_Scroll);
            // 
            // RoomVolumeControl
            // 
            BackColor = System.Drawing.Color.White;
            Controls.Add(panel1);
            Name = "RoomVolumeControl";
            Size = new Size(152, 232);
            panel1.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(numericUpDownVolume)).EndInit();
            gradientPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(trackBarLevel)).EndInit();
            ResumeLayout(false);

        }
		#endregion

		#region Methods
		private void RemoveRoom_Click(object sender, EventArgs e)
		{
			string message = "Are you sure you want to remove the " + m_sysitem.Name + " room?";
			string caption = "Remove Room";
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			DialogResult result;

			// Only a Yes answer raises the event, and only when a subscriber exists; the scene is
			// marked dirty and saved after either answer.
			result = MessageBox.Show(this, message, caption, buttons);

			if (result == DialogResult.Yes)
			{
				if (RemoveRoomEvent != null)
				{
					RemoveRoomEvent(this, m_deviceID);
				}
			}

			m_viewControl.SceneDirty = true;
			m_viewControl.SaveScene();
		}

		/// <summary>
		/// Copies the slider into the numeric box; both run 0 to 100 (the box by its default
		/// range), so the assignment stays in range.
		/// </summary>
		private void trackBarLevel_Scroll(object sender, EventArgs e)
		{
			numericUpDownVolume.Value = trackBarLevel.Value;

			m_viewControl.SceneDirty = true;
			m_viewControl.SaveScene();
		}

		private void numericUpDownVolume_ValueChanged(object sender, EventArgs e)
		{
			// The two controls echo each other: moving the slider to 40 sets the box to 40, whose
			// handler writes 40 back to the slider; that value is unchanged, so no further
			// ValueChanged fires and the loop stops, though SaveScene may run more than once for
			// one move.
			trackBarLevel.Value = (int)numericUpDownVolume.Value;

			m_viewControl.SceneDirty = true;
			m_viewControl.SaveScene();
		}

		private void trackBarLevel_ValueChanged(object sender, EventArgs e)
		{
			this.trackBarLevel_Scroll(sender, e);
		}

		private void checkBoxLinkVolume_CheckedChanged(object sender, EventArgs e)
		{
			m_viewControl.SceneDirty = true;
			m_viewControl.SaveScene();
		}

		private void checkBoxLinkMute_CheckedChanged(object sender, EventArgs e)
		{
			m_viewControl.SceneDirty = true;
			m_viewControl.SaveScene();
		}

		private void checkBoxLinkRoomOff_CheckedChanged(object sender, EventArgs e)
		{
			m_viewControl.SceneDirty = true;
			m_viewControl.SaveScene();
		}

		private void checkBoxLinkSelections_CheckedChanged(object sender, EventArgs e)
		{
			m_viewControl.SceneDirty = true;
			m_viewControl.SaveScene();
		}

		private void checkBoxInitialVolume_CheckedChanged(object sender, EventArgs e)
		{
			// Turning the switch off freezes both inputs but keeps the values they hold.
			if (checkBoxInitialVolume.Checked)
			{
				trackBarLevel.Enabled = true;
				numericUpDownVolume.Enabled = true;
			}
			else
			{
				trackBarLevel.Enabled = false;
				numericUpDownVolume.Enabled = false;
			}

			m_viewControl.SceneDirty = true;
			m_viewControl.SaveScene();
		}

		#endregion Methods
	}
}
