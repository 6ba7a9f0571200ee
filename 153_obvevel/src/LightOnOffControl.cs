/*
 * A user control for an on/off light load: two radio buttons on one panel choose the state, and a
 * Remove Load button asks for confirmation before raising RemoveLoadEvent with the device ID.
 * SetState sets the On button while m_updating is true, so On_CheckedChanged skips flagging a
 * save. A user toggle sets NeedsToSave on the shared view control. Off starts checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using System.Xml.XPath;

namespace obvevel
{
	public class LightOnOffControl: UserControl
	{
		private System.Windows.Forms.Button buttonExecuteScene;
		private System.ComponentModel.Container components = null;
		private readonly ViewControl m_viewControl;
    
		public int m_deviceID;
		private Panel panel1;
		public RadioButton Off;
		public RadioButton On;
		private GradientPanel gradientPanel1;
		private Button buttonAddLoad;
		private Button buttonRemoveLoad;
		Quasario.Client.SystemItem m_sysitem;

		public event RemoveLoadHandler RemoveLoadEvent;

		/// <summary>
		/// Only builds the widgets; m_viewControl and m_sysitem stay null, and the handlers read
		/// them.
		/// </summary>
		public LightOnOffControl()
		{
			InitializeComponent();

		}

		public LightOnOffControl(ViewControl viewControl, Quasario.Client.SystemItem sysitem)
		{

			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

			InitializeComponent();
			this.m_viewControl = viewControl;
			this.m_sysitem = sysitem;
			
			m_deviceID = sysitem.ID;
			gradientPanel1.Text = sysitem.ToString();

		}
		/// 
		///Clean up any resources being used.
		/// 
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
		/// 
		///Required method for Designer support - do not modify 
		///the contents of this method with the code editor.
		/// 
		private void InitializeComponent()
		{
			this.buttonExecuteScene = new Button();
			this.panel1 = new Panel();
			this.buttonRemoveLoad = new Button();
			this.Off = new RadioButton();
			this.On = new RadioButton();
			this.gradientPanel1 = new GradientPanel();
			this.buttonAddLoad = new Button();
			this.panel1.SuspendLayout();
			this.gradientPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonExecuteScene
			// 
			this.buttonExecuteScene.Location = new Point(0, 0);
			this.buttonExecuteScene.Name = "buttonExecuteScene";
			this.buttonExecuteScene.Size = new Size(75, 23);
			this.buttonExecuteScene.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.BackColor = Color.White;
			this.panel1.BorderStyle = BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.buttonRemoveLoad);
			this.panel1.Controls.Add(this.Off);
			this.panel1.Controls.Add(this.On);
			this.panel1.Controls.Add(this.gradientPanel1);
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(152, 232);
			this.panel1.TabIndex = 5;
			// 
			// buttonRemoveLoad
			// 
			this.buttonRemoveLoad.BackColor = Color.AliceBlue;
			this.buttonRemoveLoad.FlatStyle = FlatStyle.System;
			this.buttonRemoveLoad.Font = new Font("Microsoft Sans Serif", 6.75F, ((FontStyle)(FontStyle.Bold)), GraphicsUnit.Point, ((byte)(0)));
			this.buttonRemoveLoad.Location = new Point(32, 192);
			this.buttonRemoveLoad.Name = "buttonRemoveLoad";
			this.buttonRemoveLoad.Size = new Size(88, 23);
			this.buttonRemoveLoad.TabIndex = 24;
			this.buttonRemoveLoad.Text = "Remove Load";
			this.buttonRemoveLoad.UseVisualStyleBackColor = false;
			this.buttonRemoveLoad.Click += new EventHandler(this.buttonRemoveLoad_Click);
			// 
			// Off
			// 
			this.Off.Checked = true;
			this.Off.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Bold)), GraphicsUnit.Point, ((byte)(0)));
			this.Off.Location = new Point(44, 137);
			this.Off.Name = "Off";
			this.Off.Size = new Size(64, 24);
			this.Off.TabIndex = 23;
			this.Off.TabStop = true;
			this.Off.Text = "Off";
			this.Off.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// On
			// 
			this.On.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Bold)), GraphicsUnit.Point, ((byte)(0)));
			this.On.Location = new Point(44, 81);
			this.On.Name = "On";
			this.On.Size = new Size(64, 24);
			this.On.TabIndex = 22;
			this.On.Text = "On";
			this.On.TextAlign = ContentAlignment.MiddleCenter;
			this.On.CheckedChanged += new EventHandler(this.On_CheckedChanged);
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.Controls.Add(this.buttonAddLoad);
			this.gradientPanel1.Dock = DockStyle.Top;
			this.gradientPanel1.HasBottomBorder = true;
			this.gradientPanel1.HasTopBorder = false;
			this.gradientPanel1.Location = new Point(0, 0);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.PanelType = GradientPanelType.ObjectView;
			this.gradientPanel1.Size = new Size(150, 23);
			this.gradientPanel1.TabIndex = 21;
			// 
			// buttonAddLoad
			// 
			this.buttonAddLoad.BackColor = Color.GhostWhite;
			this.buttonAddLoad.FlatStyle = FlatStyle.Flat;
			this.buttonAddLoad.Location = new Point(184, 0);
			this.buttonAddLoad.Name = "buttonAddLoad";
			this.buttonAddLoad.Size = new Size(75, 23);
			this.buttonAddLoad.TabIndex = 1;
			this.buttonAddLoad.Text = "Add Load";
			this.buttonAddLoad.UseVisualStyleBackColor = false;
			// 
			// LightOnOffControl
			// 
			this.BackColor = Color.White;
			this.Controls.Add(this.panel1);
			this.Name = "LightOnOffControl";
			this.Size = new Size(152, 232);
			this.panel1.ResumeLayout(false);
			this.gradientPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private bool m_updating;

		/// <summary>
		/// The flag keeps this programmatic change from marking the view as needing a save.
		/// </summary>
		public void SetState(bool on)
		{
			m_updating = true;
			On.Checked = on;
			m_updating = false;

		}
		private void buttonRemoveLoad_Click(object sender, System.EventArgs e)
		{
			// confirm deletion
			string sPrompt = "Are you sure you want to remove the " + m_sysitem.Name + " load?";
			string sCaption = "Remove Load";
			MessageBoxButtons theButtons = MessageBoxButtons.YesNo;
			DialogResult result = MessageBox.Show(this, sPrompt, sCaption, theButtons);
			if(result == System.Windows.Forms.DialogResult.Yes)
			{
			// ask Driver to delete load
				if(RemoveLoadEvent != null)
				{
					RemoveLoadEvent(this, m_deviceID);
						
				}
			}
		}

		/// <summary>
		/// Runs whenever On gains or loses its check; because both buttons share panel1, checking
		/// Off also unchecks On and lands here.
		/// </summary>
		private void On_CheckedChanged(object sender, EventArgs e)
		{
			if(!this.m_updating)
			{
				this.m_viewControl.NeedsToSave = true;
			}
		}
	}
}
