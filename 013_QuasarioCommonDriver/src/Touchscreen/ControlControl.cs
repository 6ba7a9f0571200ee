/*
 * Shows stereo volume sliders bound to a touchscreen driver and keeps them in step with it. Load
 * subscribes to UpdateDisplay and then asks for the volumes. Each update is moved to the UI thread
 * before the sliders and percentage boxes are set. Releasing a slider sends one SET_VOLUME_LEVEL
 * command, and Dispose detaches the update handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Common.Driver.Touchscreen
{
	/// <summary>
	/// Summary description for Control.
	/// </summary>
	public class ControlControl : System.Windows.Forms.UserControl
	{
		private Quasario.Common.Driver.Touchscreen.TouchscreenBase m_touchscreen;
		private System.Windows.Forms.TextBox Stereo2_textbox;
		private System.Windows.Forms.Label Stereo2_label;
		private System.Windows.Forms.TrackBar Stereo2Volume_trackbar;
		private System.Windows.Forms.TextBox Stereo1_textbox;
		private System.Windows.Forms.Label Stereo1_label;
		private System.Windows.Forms.TrackBar Stereo1Volume_trackbar;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ControlControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Load reads m_touchscreen without a null check, so the control must be built through this
		/// constructor before it is shown.
		/// </summary>
		public ControlControl(Quasario.Common.Driver.Touchscreen.TouchscreenBase touchscreen) 
			: this()
		{
			m_touchscreen = touchscreen;
		}

		private void ControlControl_Load(object sender, System.EventArgs e)
		{
			m_touchscreen.UpdateDisplay += new MethodInvoker(UpdateControlDisplay);

            m_touchscreen.GetStereoVolumes();
		}

		private void UpdateControlDisplay()
		{
			if (this.InvokeRequired)
			{
				// BeginInvoke queues the call on the UI thread and returns at once, so the thread
				// raising UpdateDisplay does not wait.
				this.BeginInvoke(new MethodInvoker(UpdateControlDisplay));
				return;
			}

			// Both sliders run from 0 to 100, and a TrackBar throws for a Value outside that
			// range, so both volumes must stay within it.
			Stereo1Volume_trackbar.Value = m_touchscreen.AudioVolume1;
			Stereo1_textbox.Text = m_touchscreen.AudioVolume1.ToString() + "%";

			Stereo2Volume_trackbar.Value = m_touchscreen.AudioVolume2;
			Stereo2_textbox.Text = m_touchscreen.AudioVolume2.ToString() + "%";
		}

		private void StereoVolume_mouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			TrackBar trackBar = sender as TrackBar;
			int output = -1;

			// Tag 101 maps to output 0 and tag 102 maps to output 1; GetAVBinding turns that index
			// into the OUTPUT value that is sent.
			switch (trackBar.Tag.ToString())
			{
				case "101":
					output = 0;
					break;
				case "102":
					output = 1;
					break;
			}

			DriverCommand command = new DriverCommand("SET_VOLUME_LEVEL");
			command.AddStaticParameter("OUTPUT", "INTEGER", m_touchscreen.GetAVBinding(output).ToString());
			command.AddStaticParameter("LEVEL", "INTEGER", trackBar.Value.ToString());
			m_touchscreen.DataToDriver(command.Data);
		}

		protected override void Dispose( bool disposing )
		{
			if (m_touchscreen != null)
			{
				// A fresh delegate for the same method and target compares equal, so this removes
				// the subscription made in Load.
				m_touchscreen.UpdateDisplay -= new MethodInvoker(UpdateControlDisplay);
			}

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

		private void InitializeComponent()
		{
			this.Stereo2_textbox = new System.Windows.Forms.TextBox();
            this.Stereo2_label = new System.Windows.Forms.Label();
            this.Stereo2Volume_trackbar = new System.Windows.Forms.TrackBar();
            this.Stereo1_textbox = new System.Windows.Forms.TextBox();
            this.Stereo1_label = new System.Windows.Forms.Label();
            this.Stereo1Volume_trackbar = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.Stereo2Volume_trackbar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Stereo1Volume_trackbar)).BeginInit();
            this.SuspendLayout();
            // 
            // Stereo2_textbox
            // 
            this.Stereo2_textbox.Location = new System.Drawing.Point(144, 266);
            this.Stereo2_textbox.Name = "Stereo2_textbox";
            this.Stereo2_textbox.ReadOnly = true;
            this.Stereo2_textbox.Size = new System.Drawing.Size(48, 20);
            this.Stereo2_textbox.TabIndex = 5;
            this.Stereo2_textbox.Text = "-";
            this.Stereo2_textbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Stereo2_textbox.Visible = false;
            // 
            // Stereo2_label
            // 
            this.Stereo2_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Stereo2_label.Location = new System.Drawing.Point(144, 18);
            this.Stereo2_label.Name = "Stereo2_label";
            this.Stereo2_label.Size = new System.Drawing.Size(56, 32);
            this.Stereo2_label.TabIndex = 3;
            this.Stereo2_label.Text = "Stereo 2 Volume";
            this.Stereo2_label.Visible = false;
            // 
            // Stereo2Volume_trackbar
            // 
            this.Stereo2Volume_trackbar.Location = new System.Drawing.Point(144, 58);
            this.Stereo2Volume_trackbar.Maximum = 100;
            this.Stereo2Volume_trackbar.Name = "Stereo2Volume_trackbar";
            this.Stereo2Volume_trackbar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.Stereo2Volume_trackbar.Size = new System.Drawing.Size(45, 200);
            this.Stereo2Volume_trackbar.TabIndex = 4;
            this.Stereo2Volume_trackbar.Tag = "102";
            this.Stereo2Volume_trackbar.TickFrequency = 10;
            this.Stereo2Volume_trackbar.Visible = false;
            this.Stereo2Volume_trackbar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.StereoVolume_mouseUp);
            // 
            // Stereo1_textbox
            // 
            this.Stereo1_textbox.Location = new System.Drawing.Point(48, 266);
            this.Stereo1_textbox.Name = "Stereo1_textbox";
            this.Stereo1_textbox.ReadOnly = true;
            this.Stereo1_textbox.Size = new System.Drawing.Size(48, 20);
            this.Stereo1_textbox.TabIndex = 2;
            this.Stereo1_textbox.Text = "-";
            this.Stereo1_textbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Stereo1_label
            // 
            this.Stereo1_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Stereo1_label.Location = new System.Drawing.Point(48, 18);
            this.Stereo1_label.Name = "Stereo1_label";
            this.Stereo1_label.Size = new System.Drawing.Size(56, 32);
            this.Stereo1_label.TabIndex = 0;
            this.Stereo1_label.Text = "Stereo Volume";
            // 
            // Stereo1Volume_trackbar
            // 
            this.Stereo1Volume_trackbar.Location = new System.Drawing.Point(48, 58);
            this.Stereo1Volume_trackbar.Maximum = 100;
            this.Stereo1Volume_trackbar.Name = "Stereo1Volume_trackbar";
            this.Stereo1Volume_trackbar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.Stereo1Volume_trackbar.Size = new System.Drawing.Size(45, 200);
            this.Stereo1Volume_trackbar.TabIndex = 1;
            this.Stereo1Volume_trackbar.Tag = "101";
            this.Stereo1Volume_trackbar.TickFrequency = 10;
            this.Stereo1Volume_trackbar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.StereoVolume_mouseUp);
            // 
            // ControlControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.Stereo2_textbox);
            this.Controls.Add(this.Stereo2_label);
            this.Controls.Add(this.Stereo2Volume_trackbar);
            this.Controls.Add(this.Stereo1_textbox);
            this.Controls.Add(this.Stereo1_label);
            this.Controls.Add(this.Stereo1Volume_trackbar);
            this.Name = "ControlControl";
            this.Size = new System.Drawing.Size(248, 304);
            this.Load += new System.EventHandler(this.ControlControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Stereo2Volume_trackbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Stereo1Volume_trackbar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
