/*
 * Shows up to three vertical volume sliders for a controller's stereo outputs and sends a
 * set-volume command when one is released. The constructor that takes a controller builds the
 * controls, then shows, fills and sizes only as many slider columns as the controller reports
 * outputs. On load the control subscribes to the controller's display-update event and asks it for
 * the current volumes. Each update copies the controller's volume values back onto the sliders and
 * their percent text boxes, moving to the UI thread first when needed. Dispose removes that
 * subscription.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Common.Driver.Controller
{
	public class ControlControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Supplies the output count, volumes and output bindings, raises display updates, and
		/// receives outgoing command data.
		/// </summary>
		private readonly ControllerBase m_controller;
        
		#region User Fields

        /// <summary>
        /// These must equal the Tag strings given to the three trackbars in InitializeComponent,
        /// because the mouse-up handler switches on them.
        /// </summary>
        private const string TAG_STEREO_VOL1 = "101";
        private const string TAG_STEREO_VOL2 = "102";
        private const string TAG_STEREO_VOL3 = "103";
      
		#endregion User Fields

		#region Windows Fields

		private System.Windows.Forms.TrackBar Stereo1Volume_trackbar;
		private System.Windows.Forms.Label Stereo1_label;
		private System.Windows.Forms.TextBox Stereo1_textbox;
		private System.Windows.Forms.TextBox Stereo2_textbox;
		private System.Windows.Forms.Label Stereo2_label;
		private System.Windows.Forms.TrackBar Stereo2Volume_trackbar;
		private System.Windows.Forms.TextBox Stereo3_textbox;
		private System.Windows.Forms.Label Stereo3_label;
		private System.Windows.Forms.TrackBar Stereo3Volume_trackbar;
		private System.ComponentModel.Container components = null;

		#endregion Windows Fields

		#region Constructors

		public ControlControl()
		{
			m_controller = null;
			InitializeComponent();
		}

		public ControlControl(ControllerBase controller)
		{
			m_controller = controller;
			InitializeComponent();
			// Runs after InitializeComponent because it sets visibility and values on controls
			// that method creates.
			this.LayoutForController();
		}

		#endregion Constructors

		#region Methods

        private void LayoutForController()
		{
			// A column is shown only when the output count reaches its position, and its volume
			// must lie in 0 to 100, since TrackBar.Value rejects values outside Minimum and
			// Maximum.
			if (m_controller.AudioOutputCount >= 1 ) 
			{
				Stereo1_label.Visible = true;
				Stereo1Volume_trackbar.Visible = true;
				Stereo1_textbox.Visible = true;

				Stereo1Volume_trackbar.Value = m_controller.AudioVolume1;
				Stereo1_textbox.Text = m_controller.AudioVolume1.ToString() + "%";
			} 
			else 
			{
				Stereo1_label.Visible = false; 
				Stereo1Volume_trackbar.Visible = false;
				Stereo1_textbox.Visible = false;
			}
			if (m_controller.AudioOutputCount >= 2) 
			{
				Stereo2_label.Visible = true;
				Stereo2Volume_trackbar.Visible = true;
				Stereo2_textbox.Visible = true;

				Stereo2Volume_trackbar.Value = m_controller.AudioVolume2;
				Stereo2_textbox.Text = m_controller.AudioVolume2.ToString() + "%";
			} 
			else 
			{
				Stereo2_label.Visible = false;
				Stereo2Volume_trackbar.Visible = false;
				Stereo2_textbox.Visible = false;
			}
			if (m_controller.AudioOutputCount >= 3) 
			{
				Stereo3_label.Visible = true;
				Stereo3Volume_trackbar.Visible = true;
				Stereo3_textbox.Visible = true;

				Stereo3Volume_trackbar.Value = m_controller.AudioVolume3;
				Stereo3_textbox.Text = m_controller.AudioVolume3.ToString() + "%";
			}
			else 
			{
				Stereo3_label.Visible = false;
				Stereo3Volume_trackbar.Visible = false;
				Stereo3_textbox.Visible = false;
			}

			// One 100-pixel column per output plus a margin; for example, two outputs give 30 +
			// 200 = 230 pixels.
			this.Width = 30 + 100*m_controller.AudioOutputCount;

		}

		protected override void Dispose( bool disposing )
		{
			// As the touchscreen page does: the controller stops calling into a disposed page.
			m_controller.UpdateDisplay -= new EventHandlerDisplayUpdate(UpdateControlDisplay);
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
			this.Stereo1Volume_trackbar = new System.Windows.Forms.TrackBar();
			this.Stereo1_label = new System.Windows.Forms.Label();
			this.Stereo1_textbox = new System.Windows.Forms.TextBox();
			this.Stereo2_textbox = new System.Windows.Forms.TextBox();
			this.Stereo2_label = new System.Windows.Forms.Label();
			this.Stereo2Volume_trackbar = new System.Windows.Forms.TrackBar();
			this.Stereo3_textbox = new System.Windows.Forms.TextBox();
			this.Stereo3_label = new System.Windows.Forms.Label();
			this.Stereo3Volume_trackbar = new System.Windows.Forms.TrackBar();
			((System.ComponentModel.ISupportInitialize)(this.Stereo1Volume_trackbar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Stereo2Volume_trackbar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Stereo3Volume_trackbar)).BeginInit();
			this.SuspendLayout();
			// 
			// Stereo1Volume_trackbar
			// 
			this.Stereo1Volume_trackbar.Location = new System.Drawing.Point(40, 48);
			this.Stereo1Volume_trackbar.Maximum = 100;
			this.Stereo1Volume_trackbar.Name = "Stereo1Volume_trackbar";
			this.Stereo1Volume_trackbar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.Stereo1Volume_trackbar.Size = new System.Drawing.Size(45, 200);
			this.Stereo1Volume_trackbar.TabIndex = 0;
			this.Stereo1Volume_trackbar.Tag = "101";
			this.Stereo1Volume_trackbar.TickFrequency = 10;
			this.Stereo1Volume_trackbar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.StereoVolume_mouseUp);
			// 
			// Stereo1_label
			// 
			this.Stereo1_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Stereo1_label.Location = new System.Drawing.Point(40, 8);
			this.Stereo1_label.Name = "Stereo1_label";
			this.Stereo1_label.Size = new System.Drawing.Size(56, 32);
			this.Stereo1_label.TabIndex = 1;
			this.Stereo1_label.Text = "Stereo 1 Volume";
			this.Stereo1_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// Stereo1_textbox
			// 
			this.Stereo1_textbox.Location = new System.Drawing.Point(40, 256);
			this.Stereo1_textbox.Name = "Stereo1_textbox";
			this.Stereo1_textbox.ReadOnly = true;
			this.Stereo1_textbox.Size = new System.Drawing.Size(48, 20);
			this.Stereo1_textbox.TabIndex = 2;
			this.Stereo1_textbox.Text = "-";
			this.Stereo1_textbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// Stereo2_textbox
			// 
			this.Stereo2_textbox.Location = new System.Drawing.Point(136, 256);
			this.Stereo2_textbox.Name = "Stereo2_textbox";
			this.Stereo2_textbox.ReadOnly = true;
			this.Stereo2_textbox.Size = new System.Drawing.Size(48, 20);
			this.Stereo2_textbox.TabIndex = 5;
			this.Stereo2_textbox.Text = "-";
			this.Stereo2_textbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// Stereo2_label
			// 
			this.Stereo2_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Stereo2_label.Location = new System.Drawing.Point(136, 8);
			this.Stereo2_label.Name = "Stereo2_label";
			this.Stereo2_label.Size = new System.Drawing.Size(56, 32);
			this.Stereo2_label.TabIndex = 4;
			this.Stereo2_label.Text = "Stereo 2 Volume";
			this.Stereo2_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// Stereo2Volume_trackbar
			// 
			this.Stereo2Volume_trackbar.Location = new System.Drawing.Point(136, 48);
			this.Stereo2Volume_trackbar.Maximum = 100;
			this.Stereo2Volume_trackbar.Name = "Stereo2Volume_trackbar";
			this.Stereo2Volume_trackbar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.Stereo2Volume_trackbar.Size = new System.Drawing.Size(45, 200);
			this.Stereo2Volume_trackbar.TabIndex = 3;
			this.Stereo2Volume_trackbar.Tag = "102";
			this.Stereo2Volume_trackbar.TickFrequency = 10;
			this.Stereo2Volume_trackbar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.StereoVolume_mouseUp);
			// 
			// Stereo3_textbox
			// 
			this.Stereo3_textbox.Location = new System.Drawing.Point(232, 256);
			this.Stereo3_textbox.Name = "Stereo3_textbox";
			this.Stereo3_textbox.ReadOnly = true;
			this.Stereo3_textbox.Size = new System.Drawing.Size(48, 20);
			this.Stereo3_textbox.TabIndex = 8;
			this.Stereo3_textbox.Text = "-";
			this.Stereo3_textbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// Stereo3_label
			// 
			this.Stereo3_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Stereo3_label.Location = new System.Drawing.Point(232, 8);
			this.Stereo3_label.Name = "Stereo3_label";
			this.Stereo3_label.Size = new System.Drawing.Size(56, 32);
			this.Stereo3_label.TabIndex = 7;
			this.Stereo3_label.Text = "Stereo 3 Volume";
			this.Stereo3_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// Stereo3Volume_trackbar
			// 
			this.Stereo3Volume_trackbar.Location = new System.Drawing.Point(232, 48);
			this.Stereo3Volume_trackbar.Maximum = 100;
			this.Stereo3Volume_trackbar.Name = "Stereo3Volume_trackbar";
			this.Stereo3Volume_trackbar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.Stereo3Volume_trackbar.Size = new System.Drawing.Size(45, 200);
			this.Stereo3Volume_trackbar.TabIndex = 6;
			this.Stereo3Volume_trackbar.Tag = "103";
			this.Stereo3Volume_trackbar.TickFrequency = 10;
			this.Stereo3Volume_trackbar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.StereoVolume_mouseUp);
			// 
			// ControlControl
			// 
			this.Controls.Add(this.Stereo3_textbox);
			this.Controls.Add(this.Stereo3_label);
			this.Controls.Add(this.Stereo3Volume_trackbar);
			this.Controls.Add(this.Stereo2_textbox);
			this.Controls.Add(this.Stereo2_label);
			this.Controls.Add(this.Stereo2Volume_trackbar);
			this.Controls.Add(this.Stereo1_textbox);
			this.Controls.Add(this.Stereo1_label);
			this.Controls.Add(this.Stereo1Volume_trackbar);
			this.Name = "ControlControl";
			this.Size = new System.Drawing.Size(330, 320);
			this.Load += new System.EventHandler(this.Load_ControlControl);
			((System.ComponentModel.ISupportInitialize)(this.Stereo1Volume_trackbar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Stereo2Volume_trackbar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Stereo3Volume_trackbar)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Component Designer generated code

		#endregion Methods

		#region Handlers

		private void Load_ControlControl(object sender, System.EventArgs e)
		{
			// Subscribing before the request means an UpdateDisplay raised in answer to
			// GetStereoVolumes is already handled.
			m_controller.UpdateDisplay += new EventHandlerDisplayUpdate(UpdateControlDisplay);
			m_controller.GetStereoVolumes();
		}

		private void UpdateControlDisplay()
		{
			// The event may be raised off the UI thread, so Invoke reruns this method on the
			// control's thread and waits for it.
			if (this.InvokeRequired)
			{
				this.Invoke(new EventHandlerDisplayUpdate(UpdateControlDisplay));
				return;
			}
			if (m_controller.AudioOutputCount >= 1) 
			{
				Stereo1Volume_trackbar.Value = m_controller.AudioVolume1;
				Stereo1_textbox.Text = m_controller.AudioVolume1.ToString() + "%";
		
			} 
			if (m_controller.AudioOutputCount >= 2) 
			{
				Stereo2Volume_trackbar.Value = m_controller.AudioVolume2;
				Stereo2_textbox.Text = m_controller.AudioVolume2.ToString() + "%";
			} 
			if (m_controller.AudioOutputCount >= 3) 
			{
				Stereo3Volume_trackbar.Value = m_controller.AudioVolume3;
				Stereo3_textbox.Text = m_controller.AudioVolume3.ToString() + "%";
			} 
		}

		/// <summary>
		/// Fires on mouse release, so one command is sent per drag rather than one per step.
		/// </summary>
		private void StereoVolume_mouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			TrackBar track = sender as TrackBar;
			if (track == null || track.Visible == false) { return; }

			int output = -1;

			// The tag picks which AudioOutputBindings entry gives the output number; for example,
			// tag 102 uses index 1.
			switch(track.Tag.ToString())
			{
				case ControlControl.TAG_STEREO_VOL1:
					output = m_controller.AudioOutputBindings[0];
					break;
				case ControlControl.TAG_STEREO_VOL2:
					output = m_controller.AudioOutputBindings[1];
					break;
				case ControlControl.TAG_STEREO_VOL3:
					output = m_controller.AudioOutputBindings[2];
					break;
			}

			// Both parameters are sent as INTEGER text, and only the command's Data goes to the
			// controller.
			DriverCommand command = new DriverCommand("SET_VOLUME_LEVEL");
			command.AddStaticParameter("OUTPUT", "INTEGER", output.ToString() );
			command.AddStaticParameter("LEVEL", "INTEGER", track.Value.ToString());
			m_controller.DataToDriver(command.Data);
		}

		#endregion Handlers
	}

}
