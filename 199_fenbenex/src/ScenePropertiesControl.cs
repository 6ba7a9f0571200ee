/*
 * Edits one scene's volume settings and sends each change to the driver through the agent as a
 * DriverCommand that names the current scene. A click on "Discrete Volume" sends the new checked
 * state; releasing the mouse on a slider or numeric box stores the value in the matching property
 * and then sends it. The public properties are the way back in: setting them refreshes the
 * controls, which show 0 instead of the stored value when discrete volume is off, or, for the
 * current volume, when the scene is not active. Only mouse-driven events are wired, so a value
 * typed into a box is not sent on its own.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace fenbenex
{
	/// <summary>
	/// Summary description for ScenePropertiesControl.
	/// </summary>
	public class ScenePropertiesControl : System.Windows.Forms.UserControl
	{
		private readonly ViewControl m_viewControl;
		private readonly Agent m_agent;

		private System.Windows.Forms.Panel SceneProperties_panel;
        private System.Windows.Forms.CheckBox DiscreteVolume_checkBox;
        private System.Windows.Forms.Label InitialVolume_label;
        private System.Windows.Forms.Label CurrentVolume_label;
        public NumericUpDown CurrentVolume_numericUpDown;
        private TrackBar CurrentVolume_trackBar;
        public NumericUpDown InitialVolume_numericUpDown;
        private TrackBar InitialVolume_trackBar;
        private System.ComponentModel.Container components = null;

		private bool m_HasDiscreteVolume;
		private int m_InitialVolume;
		private int m_CurrentVolume;
		private bool m_IsActive;

		public ScenePropertiesControl(ViewControl viewControl, Agent agent)
		{
			InitializeComponent();

			m_viewControl = viewControl;
			m_agent = agent;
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
			SceneProperties_panel = new System.Windows.Forms.Panel();
            CurrentVolume_label = new System.Windows.Forms.Label();
            InitialVolume_label = new System.Windows.Forms.Label();
            CurrentVolume_numericUpDown = new System.Windows.Forms.NumericUpDown();
            CurrentVolume_trackBar = new System.Windows.Forms.TrackBar();
            InitialVolume_numericUpDown = new System.Windows.Forms.NumericUpDown();
            InitialVolume_trackBar = new System.Windows.Forms.TrackBar();
            DiscreteVolume_checkBox = new System.Windows.Forms.CheckBox();
            SceneProperties_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(CurrentVolume_numericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(CurrentVolume_trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(InitialVolume_numericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(InitialVolume_trackBar)).BeginInit();
            SuspendLayout();
            // 
            // SceneProperties_panel
            // 
            SceneProperties_panel.BackColor = System.Drawing.Color.White;
            SceneProperties_panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            SceneProperties_panel.Controls.Add(CurrentVolume_label);
            SceneProperties_panel.Controls.Add(InitialVolume_label);
            SceneProperties_panel.Controls.Add(CurrentVolume_numericUpDown);
            SceneProperties_panel.Controls.Add(CurrentVolume_trackBar);
            SceneProperties_panel.Controls.Add(InitialVolume_numericUpDown);
            SceneProperties_panel.Controls.Add(InitialVolume_trackBar);
            SceneProperties_panel.Controls.Add(DiscreteVolume_checkBox);
            SceneProperties_panel.Location = new System.Drawing.Point(0, 0);
            SceneProperties_panel.Name = "SceneProperties_panel";
            SceneProperties_panel.Size = new System.Drawing.Size(136, 232);
            SceneProperties_panel.TabIndex = 0;
            // 
            // CurrentVolume_label
            // 
            CurrentVolume_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            CurrentVolume_label.Location = new System.Drawing.Point(72, 48);
            CurrentVolume_label.Name = "CurrentVolume_label";
            CurrentVolume_label.Size = new System.Drawing.Size(48, 32);
            CurrentVolume_label.TabIndex = 34;
            CurrentVolume_label.Text = "Current Volume";
            // 
            // InitialVolume_label
            // 
            InitialVolume_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            InitialVolume_label.Location = new System.Drawing.Point(16, 48);
            InitialVolume_label.Name = "InitialVolume_label";
            InitialVolume_label.Size = new System.Drawing.Size(48, 32);
            InitialVolume_label.TabIndex = 33;
            InitialVolume_label.Text = "Initial Volume";
            // 
            // CurrentVolume_numericUpDown
            // 
            CurrentVolume_numericUpDown.Increment = new decimal(new int[] {
            4,
            0,
            0,
            0});
            CurrentVolume_numericUpDown.Location = new System.Drawing.Point(72, 200);
            CurrentVolume_numericUpDown.Name = "CurrentVolume_numericUpDown";
            CurrentVolume_numericUpDown.Size = new System.Drawing.Size(56, 20);
            CurrentVolume_numericUpDown.TabIndex = 32;
            CurrentVolume_numericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            CurrentVolume_numericUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(CurrentVolume_numericUpDown_MouseUp);
            // 
            // CurrentVolume_trackBar
            // 
            CurrentVolume_trackBar.BackColor = System.Drawing.SystemColors.ControlLightLight;
            CurrentVolume_trackBar.Cursor = System.Windows.Forms.Cursors.Hand;
            CurrentVolume_trackBar.LargeChange = 100;
            CurrentVolume_trackBar.Location = new System.Drawing.Point(72, 88);
            CurrentVolume_trackBar.Maximum = 100;
            CurrentVolume_trackBar.Name = "CurrentVolume_trackBar";
            CurrentVolume_trackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            CurrentVolume_trackBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            CurrentVolume_trackBar.Size = new System.Drawing.Size(45, 112);
            CurrentVolume_trackBar.SmallChange = 0;
            CurrentVolume_trackBar.TabIndex = 31;
            CurrentVolume_trackBar.TabStop = false;
            CurrentVolume_trackBar.Tag = "";
            CurrentVolume_trackBar.TickFrequency = 10;
            CurrentVolume_trackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            CurrentVolume_trackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(CurrentVolume_trackBar_MouseUp);
            // 
            // InitialVolume_numericUpDown
            // 
            InitialVolume_numericUpDown.Increment = new decimal(new int[] {
            4,
            0,
            0,
            0});
            InitialVolume_numericUpDown.Location = new System.Drawing.Point(8, 200);
            InitialVolume_numericUpDown.Name = "InitialVolume_numericUpDown";
            InitialVolume_numericUpDown.Size = new System.Drawing.Size(56, 20);
            InitialVolume_numericUpDown.TabIndex = 29;
            InitialVolume_numericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            InitialVolume_numericUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(InitialVolume_numericUpDown_MouseUp);
            // 
            // InitialVolume_trackBar
            // 
            InitialVolume_trackBar.BackColor = System.Drawing.SystemColors.ControlLightLight;
            InitialVolume_trackBar.Cursor = System.Windows.Forms.Cursors.Hand;
            InitialVolume_trackBar.LargeChange = 100;
            InitialVolume_trackBar.Location = new System.Drawing.Point(8, 88);
            InitialVolume_trackBar.Maximum = 100;
            InitialVolume_trackBar.Name = "InitialVolume_trackBar";
            InitialVolume_trackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            InitialVolume_trackBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            InitialVolume_trackBar.Size = new System.Drawing.Size(45, 112);
            InitialVolume_trackBar.SmallChange = 0;
            InitialVolume_trackBar.TabIndex = 28;
            InitialVolume_trackBar.TabStop = false;
            InitialVolume_trackBar.Tag = "";
            InitialVolume_trackBar.TickFrequency = 10;
            InitialVolume_trackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            InitialVolume_trackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(InitialVolume_trackBar_MouseUp);
            InitialVolume_trackBar.Scroll += new System.EventHandler(InitialVolume_trackBar_Scroll);
            // 
            // DiscreteVolume_checkBox
            // 
            DiscreteVolume_checkBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            DiscreteVolume_checkBox.Location = new System.Drawing.Point(24, 8);
            DiscreteVolume_checkBox.Name = "DiscreteVolume_checkBox";
            DiscreteVolume_checkBox.Size = new System.Drawing.Size(80, 32);
            DiscreteVolume_checkBox.TabIndex = 0;
            DiscreteVolume_checkBox.Text = "Discrete Volume";
            DiscreteVolume_checkBox.Click += new System.EventHandler(DiscreteVolume_checkBox_Click);
            // 
            // ScenePropertiesControl
            // 
            Controls.Add(SceneProperties_panel);
            Name = "ScenePropertiesControl";
            Size = new System.Drawing.Size(136, 232);
            SceneProperties_panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(CurrentVolume_numericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(CurrentVolume_trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(InitialVolume_numericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(InitialVolume_trackBar)).EndInit();
            ResumeLayout(false);

        }
		#endregion

		#region Methods
		private void DiscreteVolume_checkBox_Click(object sender, EventArgs e)
		{
			// Click runs after the box has toggled, so Checked is the new state; the
			// HasDiscreteVolume setter changes Checked without a click and so sends nothing.
			DriverCommand enableSceneCommand = new DriverCommand(0, "SET_SCENE_DISCRETE", "");
			enableSceneCommand.AddStaticParameter("SCENE_ID", "INT", m_viewControl.CurrentSceneID.ToString());
			enableSceneCommand.AddStaticParameter("DISCRETE_VALUE", "BOOLEAN", DiscreteVolume_checkBox.Checked.ToString());

			m_agent.DataToDriverEx(enableSceneCommand.Data);
		}

		private void InitialVolume_trackBar_Scroll(object sender, EventArgs e)
		{
			// Only the initial slider mirrors into its box while dragging; the current pair is
			// synced when the mouse is released, through the CurrentVolume setter.
			InitialVolume_numericUpDown.Value = InitialVolume_trackBar.Value;
		}

		private void InitialVolume_trackBar_MouseUp(object sender, MouseEventArgs e)
		{
			InitialVolume = InitialVolume_trackBar.Value;

			SendInitialVolume();
		}

		private void InitialVolume_numericUpDown_MouseUp(object sender, MouseEventArgs e)
		{
			InitialVolume = (int)InitialVolume_numericUpDown.Value;
			
			SendInitialVolume();
		}

		private void SendInitialVolume()
		{
			DriverCommand setInitialVolumeCommand = new DriverCommand(0, "SET_INITIAL_VOLUME", "");
			setInitialVolumeCommand.AddStaticParameter("SCENE_ID", "INT", m_viewControl.CurrentSceneID.ToString());
			setInitialVolumeCommand.AddStaticParameter("INITIAL_SCENE_VOLUME", "INT", InitialVolume.ToString());

			m_agent.DataToDriverEx(setInitialVolumeCommand.Data);
		}

		private void CurrentVolume_trackBar_MouseUp(object sender, MouseEventArgs e)
		{
			CurrentVolume = CurrentVolume_trackBar.Value;

			SendCurrentVolume();
		}

		private void CurrentVolume_numericUpDown_MouseUp(object sender, MouseEventArgs e)
		{
			CurrentVolume = (int)CurrentVolume_numericUpDown.Value;

			SendCurrentVolume();
		}

		private void SendCurrentVolume()
		{
			DriverCommand setCurrentVolumeCommand = new DriverCommand(0, "SET_CURRENT_VOLUME", "");
			setCurrentVolumeCommand.AddStaticParameter("SCENE_ID", "INT", m_viewControl.CurrentSceneID.ToString());
			setCurrentVolumeCommand.AddStaticParameter("CURRENT_SCENE_VOLUME", "INT", CurrentVolume.ToString());

			m_agent.DataToDriverEx(setCurrentVolumeCommand.Data);
		}

		#endregion

		#region Properties
		public bool HasDiscreteVolume
		{
			get { return m_HasDiscreteVolume; }
			set
			{
				m_HasDiscreteVolume = value;

				// The flag is stored before the volumes are reassigned to themselves, so their
				// setters read the new value and redraw the numbers shown.
				DiscreteVolume_checkBox.Checked = value;

				InitialVolume = InitialVolume;
				CurrentVolume = CurrentVolume;

				InitialVolume_trackBar.Enabled = value;
				InitialVolume_numericUpDown.Enabled = value;
				CurrentVolume_trackBar.Enabled = value && IsActive;
				CurrentVolume_numericUpDown.Enabled = value && IsActive;
			}
		}

		public int InitialVolume
		{
			get { return m_InitialVolume; }
			set
			{
				// The stored value survives while the controls show 0, so turning discrete volume
				// back on restores it; when shown, both controls run 0 to 100, and a value outside
				// that range makes the assignment throw.
				m_InitialVolume = value;

				if (m_HasDiscreteVolume)
				{
					InitialVolume_trackBar.Value = value;
					InitialVolume_numericUpDown.Value = value;
				}
				else
				{
					InitialVolume_trackBar.Value = 0;
					InitialVolume_numericUpDown.Value = 0;
				}
			}
		}

		public int CurrentVolume
		{
			get { return m_CurrentVolume; }
			set
			{
				m_CurrentVolume = value;

				// For example, with discrete on, the scene inactive and 40 stored, the controls
				// show 0 and are disabled; setting IsActive to true redisplays 40.
				if ((m_HasDiscreteVolume) && (m_IsActive))
				{
					CurrentVolume_trackBar.Value = value;
					CurrentVolume_numericUpDown.Value = value;
				}
				else
				{
					CurrentVolume_trackBar.Value = 0;
					CurrentVolume_numericUpDown.Value = 0;
				}
			}
		}

		public bool IsActive
		{
			get { return m_IsActive; }
			set
			{
				m_IsActive = value;

				CurrentVolume = CurrentVolume;

				CurrentVolume_trackBar.Enabled = m_HasDiscreteVolume && value;
				CurrentVolume_numericUpDown.Enabled = m_HasDiscreteVolume && value;
			}
		}
		#endregion
	}
}
