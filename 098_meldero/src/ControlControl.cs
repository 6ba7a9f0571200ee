/*
 * Shows and sets two stereo output volumes on vertical track bars. On load the control subscribes
 * to the driver's UpdateDisplay event and asks the driver for the current levels. Each display
 * update copies AudioVolume1 and AudioVolume2 into the bars and into the percent boxes. Releasing
 * the mouse on a bar sends a SET_VOLUME_LEVEL command with that bar's output number and position.
 * The second bar, its label and its box are created hidden.
 */
namespace meldero
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Quasario.Client;
    using Quasario.Common;
    using Quasario.Common.Driver;
    using Quasario.Common.Driver.WizardPages;

    public class ControlControl : System.Windows.Forms.UserControl
    {
		/// <summary>
		/// Supplies the volume values shown and receives the commands sent; Load, the display
		/// update and the mouse-up handler all read it.
		/// </summary>
		private readonly Driver m_driver = null;

		#region Class Variables

		private System.Windows.Forms.TextBox Stereo2_textbox;
		private System.Windows.Forms.Label Stereo2_label;
		private System.Windows.Forms.TrackBar Stereo2Volume_trackbar;
		private System.Windows.Forms.TextBox Stereo1_textbox;
		private System.Windows.Forms.Label Stereo1_label;
		private System.Windows.Forms.TrackBar Stereo1Volume_trackbar;
        private System.ComponentModel.Container components = null;

		#endregion

		#region Constructors and Finalizers
        // Non_Driver constructor for testing purpose
        public ControlControl()
        {
			m_driver = null;
			InitializeComponent();
		}

        public ControlControl(Driver driver)
        {
			m_driver = driver;
            InitializeComponent();
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
			if( disposing )
			{
				// Load subscribed it; a disposed page must not be redrawn by the driver.
				if (m_driver != null)
					m_driver.UpdateDisplay -= new EventHandlerDisplayUpdate(this.UpdateControlDisplay);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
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
			this.Stereo2_textbox.TabIndex = 11;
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
			this.Stereo2_label.TabIndex = 10;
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
			this.Stereo2Volume_trackbar.TabIndex = 9;
			this.Stereo2Volume_trackbar.Tag = "102";
			this.Stereo2Volume_trackbar.TickFrequency = 10;
			this.Stereo2Volume_trackbar.Visible = false;
			this.Stereo2Volume_trackbar.MouseUp += new MouseEventHandler(StereoVolume_mouseUp);
			// 
			// Stereo1_textbox
			// 
			this.Stereo1_textbox.Location = new System.Drawing.Point(48, 266);
			this.Stereo1_textbox.Name = "Stereo1_textbox";
			this.Stereo1_textbox.ReadOnly = true;
			this.Stereo1_textbox.Size = new System.Drawing.Size(48, 20);
			this.Stereo1_textbox.TabIndex = 8;
			this.Stereo1_textbox.Text = "-";
			this.Stereo1_textbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// Stereo1_label
			// 
			this.Stereo1_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Stereo1_label.Location = new System.Drawing.Point(48, 18);
			this.Stereo1_label.Name = "Stereo1_label";
			this.Stereo1_label.Size = new System.Drawing.Size(56, 32);
			this.Stereo1_label.TabIndex = 7;
			this.Stereo1_label.Text = "Stereo Volume";
			// 
			// Stereo1Volume_trackbar
			// 
			this.Stereo1Volume_trackbar.Location = new System.Drawing.Point(48, 58);
			this.Stereo1Volume_trackbar.Maximum = 100;
			this.Stereo1Volume_trackbar.Name = "Stereo1Volume_trackbar";
			this.Stereo1Volume_trackbar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.Stereo1Volume_trackbar.Size = new System.Drawing.Size(45, 200);
			this.Stereo1Volume_trackbar.TabIndex = 6;
			this.Stereo1Volume_trackbar.Tag = "101";
			this.Stereo1Volume_trackbar.TickFrequency = 10;
			this.Stereo1Volume_trackbar.MouseUp += new MouseEventHandler(StereoVolume_mouseUp);
			// 
			// ControlControl
			// 
			this.Controls.Add(this.Stereo2_textbox);
			this.Controls.Add(this.Stereo2_label);
			this.Controls.Add(this.Stereo2Volume_trackbar);
			this.Controls.Add(this.Stereo1_textbox);
			this.Controls.Add(this.Stereo1_label);
			this.Controls.Add(this.Stereo1Volume_trackbar);
			this.Name = "ControlControl";
			this.Size = new System.Drawing.Size(248, 304);
			this.Load += new System.EventHandler(Load_ControlControl);
			((System.ComponentModel.ISupportInitialize)(this.Stereo2Volume_trackbar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Stereo1Volume_trackbar)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private void Load_ControlControl(object sender, System.EventArgs e)
		{
			// Subscribes before requesting the levels, so the UpdateDisplay raised for the answer
			// reaches this control.
			m_driver.UpdateDisplay += new EventHandlerDisplayUpdate(this.UpdateControlDisplay);
			m_driver.GetStereoVolumes();
		}

		private void UpdateControlDisplay()
		{
			// UpdateDisplay is raised from OnDataFromDriver, which may run off the UI thread, so
			// Invoke re-enters this method on the control's thread before the bars are touched.
			if(this.InvokeRequired)
				this.Invoke(new EventHandlerDisplayUpdate(this.UpdateControlDisplay));
			else
			{
				// The driver's setters keep both volumes within 0 to 100, which is the bars'
				// range, so assigning Value stays in range.
				Stereo1Volume_trackbar.Value = m_driver.AudioVolume1;
				Stereo1_textbox.Text = m_driver.AudioVolume1.ToString() + "%";

				Stereo2Volume_trackbar.Value = m_driver.AudioVolume2;
				Stereo2_textbox.Text = m_driver.AudioVolume2.ToString() + "%";
			}
		}

		private void StereoVolume_mouseUp(object sender, MouseEventArgs e)
		{
			TrackBar trackBar = sender as TrackBar;
			int output = -1;

			// The Tag strings set in InitializeComponent pick the output: "101" sends 4000 and
			// "102" sends 4001, and any other Tag leaves output at -1.
			switch (trackBar.Tag.ToString())
			{ 
				case "101":
					output = 4000;
					break;
				case "102":
					output = 4001;
					break;
				default:
					break;
			}

			DriverCommand dc = new DriverCommand("SET_VOLUME_LEVEL");
			dc.AddStaticParameter("OUTPUT", "INTEGER", output.ToString());
			dc.AddStaticParameter("LEVEL", "INTEGER", trackBar.Value.ToString());
			m_driver.DataToDriver(dc.Data);
		}
    }
}
