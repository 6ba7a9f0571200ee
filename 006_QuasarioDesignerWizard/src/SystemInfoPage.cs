/*
 * A wizard page of six checkboxes, one per device area, where hovering over a box swaps a
 * background picture painted behind them. Each checkbox carries its picture in its Tag, loaded
 * from embedded resources at construction. OnMouseMove copies the picture of the box under the
 * mouse into m_background, and OnPaint draws it. Before display, each box is checked if the item
 * manager already has devices in that area or the wizard state marks it. On validation, all six
 * states are written back to the wizard state.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Wizard
{
	/// <summary>
	/// Summary description for SystemInfoPage.
	/// </summary>
	public class SystemInfoPage : WizardPage
	{
		CheckBox m_videoCheckBox;
		CheckBox m_audioCheckBox;
		CheckBox m_lightingCheckBox;
		CheckBox m_tempCheckBox;
		CheckBox m_sensorsCheckBox;
		CheckBox m_motorCheckBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public SystemInfoPage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The images stay in the Tags for the page's lifetime and are read back with an "as
			// Image" cast.
			m_videoCheckBox.Tag = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Wizard.resources.tab_video.png"));
			m_audioCheckBox.Tag = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Wizard.resources.tab_audio.png"));
			m_lightingCheckBox.Tag = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Wizard.resources.tab_lighting.png"));
			m_tempCheckBox.Tag = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Wizard.resources.tab_temp.png"));
			m_sensorsCheckBox.Tag = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Wizard.resources.tab_sensors.png"));
			m_motorCheckBox.Tag = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Wizard.resources.tab_motorization.png"));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_videoCheckBox = new System.Windows.Forms.CheckBox();
            this.m_audioCheckBox = new System.Windows.Forms.CheckBox();
            this.m_lightingCheckBox = new System.Windows.Forms.CheckBox();
            this.m_tempCheckBox = new System.Windows.Forms.CheckBox();
            this.m_sensorsCheckBox = new System.Windows.Forms.CheckBox();
            this.m_motorCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // m_videoCheckBox
            // 
            this.m_videoCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_videoCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_videoCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.m_videoCheckBox.Location = new System.Drawing.Point(336, 104);
            this.m_videoCheckBox.Name = "m_videoCheckBox";
            this.m_videoCheckBox.Size = new System.Drawing.Size(200, 40);
            this.m_videoCheckBox.TabIndex = 1;
            this.m_videoCheckBox.Text = "AV Components";
            this.m_videoCheckBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // m_audioCheckBox
            // 
            this.m_audioCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_audioCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_audioCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.m_audioCheckBox.Location = new System.Drawing.Point(336, 152);
            this.m_audioCheckBox.Name = "m_audioCheckBox";
            this.m_audioCheckBox.Size = new System.Drawing.Size(200, 40);
            this.m_audioCheckBox.TabIndex = 2;
            this.m_audioCheckBox.Text = "Multi-Room Audio";
            this.m_audioCheckBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // m_lightingCheckBox
            // 
            this.m_lightingCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_lightingCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_lightingCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.m_lightingCheckBox.Location = new System.Drawing.Point(336, 200);
            this.m_lightingCheckBox.Name = "m_lightingCheckBox";
            this.m_lightingCheckBox.Size = new System.Drawing.Size(200, 40);
            this.m_lightingCheckBox.TabIndex = 3;
            this.m_lightingCheckBox.Text = "Lighting";
            this.m_lightingCheckBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // m_tempCheckBox
            // 
            this.m_tempCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_tempCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_tempCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.m_tempCheckBox.Location = new System.Drawing.Point(336, 248);
            this.m_tempCheckBox.Name = "m_tempCheckBox";
            this.m_tempCheckBox.Size = new System.Drawing.Size(200, 40);
            this.m_tempCheckBox.TabIndex = 4;
            this.m_tempCheckBox.Text = "Temperature Control";
            this.m_tempCheckBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // m_sensorsCheckBox
            // 
            this.m_sensorsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_sensorsCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_sensorsCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.m_sensorsCheckBox.Location = new System.Drawing.Point(336, 344);
            this.m_sensorsCheckBox.Name = "m_sensorsCheckBox";
            this.m_sensorsCheckBox.Size = new System.Drawing.Size(200, 48);
            this.m_sensorsCheckBox.TabIndex = 6;
            this.m_sensorsCheckBox.Text = "Sensors";
            this.m_sensorsCheckBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // m_motorCheckBox
            // 
            this.m_motorCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_motorCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_motorCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.m_motorCheckBox.Location = new System.Drawing.Point(336, 296);
            this.m_motorCheckBox.Name = "m_motorCheckBox";
            this.m_motorCheckBox.Size = new System.Drawing.Size(200, 40);
            this.m_motorCheckBox.TabIndex = 5;
            this.m_motorCheckBox.Text = "Motorization";
            this.m_motorCheckBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // SystemInfoPage
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.m_motorCheckBox);
            this.Controls.Add(this.m_sensorsCheckBox);
            this.Controls.Add(this.m_tempCheckBox);
            this.Controls.Add(this.m_lightingCheckBox);
            this.Controls.Add(this.m_audioCheckBox);
            this.Controls.Add(this.m_videoCheckBox);
            this.Heading = "What types of devices are in your home?";
            this.Name = "SystemInfoPage";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.Controls.SetChildIndex(this.m_videoCheckBox, 0);
            this.Controls.SetChildIndex(this.m_audioCheckBox, 0);
            this.Controls.SetChildIndex(this.m_lightingCheckBox, 0);
            this.Controls.SetChildIndex(this.m_tempCheckBox, 0);
            this.Controls.SetChildIndex(this.m_sensorsCheckBox, 0);
            this.Controls.SetChildIndex(this.m_motorCheckBox, 0);
            this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Picture painted at (0,96); null means nothing is drawn.
		/// </summary>
		System.Drawing.Image m_background;
		#region Page implementation

		/// <summary>
		/// Defaults are set in two passes: first from devices already in the system, matched by
		/// category name or by the WizardState device type lists, then from the wizard state's
		/// flags.
		/// </summary>
		public override void OnBeforePageDisplayed() 
		{
			// Check the system to build the defaults
  			m_videoCheckBox.Checked		= C4System.Instance.ItemManager.GetDevicesFromCategory("Audio/Video").Count>0;
			m_audioCheckBox.Checked		= C4System.Instance.ItemManager.GetDevicesOfType(WizardState.MultiRoomAudioDeviceTypes).Count>0;
			m_lightingCheckBox.Checked	= C4System.Instance.ItemManager.GetDevicesFromCategory("Lighting").Count>0;
			m_tempCheckBox.Checked		= C4System.Instance.ItemManager.GetDevicesOfType(WizardState.TemperatureDeviceTypes).Count>0;
			m_sensorsCheckBox.Checked	= C4System.Instance.ItemManager.GetDevicesFromCategory("Sensors").Count>0;
			m_motorCheckBox.Checked		= C4System.Instance.ItemManager.GetDevicesFromCategory("Motorization").Count>0;

			// This pass only sets boxes, never clears them. An area with existing devices is
			// rechecked even if the user cleared it on an earlier visit.
			if (WizardState.SystemInformation.Video ) m_videoCheckBox.Checked = true;
			if (WizardState.SystemInformation.MultiRoomAudio) m_audioCheckBox.Checked = true;
			if (WizardState.SystemInformation.Lighting ) m_lightingCheckBox.Checked = true;
			if (WizardState.SystemInformation.TempControl ) m_tempCheckBox.Checked = true;
			if (WizardState.SystemInformation.Sensors ) m_sensorsCheckBox.Checked = true;
			if (WizardState.SystemInformation.Motorization ) m_motorCheckBox.Checked = true;

			base.OnBeforePageDisplayed();
		}

		/// <summary>
		/// Saves all six boxes whatever the value of exiting, and always accepts. Dropping
		/// m_background leaves the page without a picture until the next animation or hover.
		/// </summary>
		public override bool OnValidateArguments(bool exiting) 
		{
			WizardState.SystemInformation.Video = m_videoCheckBox.Checked;
			WizardState.SystemInformation.MultiRoomAudio	= m_audioCheckBox.Checked;
			WizardState.SystemInformation.Lighting = m_lightingCheckBox.Checked;
			WizardState.SystemInformation.TempControl = m_tempCheckBox.Checked;
			WizardState.SystemInformation.Sensors = m_sensorsCheckBox.Checked;
			WizardState.SystemInformation.Motorization = m_motorCheckBox.Checked;

			m_background = null;
			return true;
		}
		#endregion
		#region Animation Support

		protected override void OnAfterAnimationComplete()
		{
			// Once the page has animated in, the video picture becomes the first background.
			m_background = m_videoCheckBox.Tag as System.Drawing.Image;
			base.OnAfterAnimationComplete();
		}

		void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (m_background != null)
				e.Graphics.DrawImage(m_background,0,96);
		}

		/// <summary>
		/// Handles moves over both the checkboxes and the page. Over the page, it probes 50 pixels
		/// to the right of the mouse, so a pointer just left of a box still selects that box. For
		/// example, at (300,160) it checks (350,160), which lies inside the audio box at x 336–536,
		/// y 152–192. The page is invalidated only when the picture changes, so moving within one
		/// box does not repaint.
		/// </summary>
		void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			CheckBox checkbox = sender as CheckBox;
			// We're here is we're just moving over the sheet itself
			if (checkbox == null)
			{
				System.Windows.Forms.Control control = GetChildAtPoint(new System.Drawing.Point(e.X+50,e.Y));
				checkbox = control as CheckBox;
			}
			// If we found a checkbox underneath the mouse 
			if (checkbox != null)
			{
				System.Drawing.Image image = checkbox.Tag as System.Drawing.Image;
				// We grabbed the tag image, if this was wrong, the image will be null
				if (image !=null && m_background != image)
				{
					m_background = image;
					this.Invalidate();
				}
			}
		}
		#endregion
	}
}
