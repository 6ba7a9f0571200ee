/*
 * Shows two stereo output volumes as vertical trackbars with percent read-outs, and sends a new
 * level to the driver when a trackbar is released. On load it subscribes to the driver's
 * UpdateDisplay event and asks for the current levels, so each later message from the driver
 * refreshes the trackbars and text boxes. Dispose removes that subscription. The second trackbar,
 * label and text box start hidden but are still updated.
 */
using Quasario.Common.Driver;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace belmedex
{
    public class ControlControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Null when the control is built with the parameterless constructor; Dispose checks for
        /// this before unsubscribing.
        /// </summary>
        private readonly Driver m_driver;

        private System.Windows.Forms.TextBox Stereo2_textbox;
        private System.Windows.Forms.Label Stereo2_label;
        private System.Windows.Forms.TrackBar Stereo2Volume_trackbar;
        private System.Windows.Forms.TextBox Stereo1_textbox;
        private System.Windows.Forms.Label Stereo1_label;
        private System.Windows.Forms.TrackBar Stereo1Volume_trackbar;
        private System.ComponentModel.Container components;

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

        protected override void Dispose(bool disposing)
        {
            if (disposing && (m_driver != null))
            {
                // Unsubscribing stops the driver from holding on to this control and from calling
                // UpdateControlDisplay on disposed trackbars.
                m_driver.UpdateDisplay -= UpdateControlDisplay;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            Stereo2_textbox = new System.Windows.Forms.TextBox();
            Stereo2_label = new System.Windows.Forms.Label();
            Stereo2Volume_trackbar = new System.Windows.Forms.TrackBar();
            Stereo1_textbox = new System.Windows.Forms.TextBox();
            Stereo1_label = new System.Windows.Forms.Label();
            Stereo1Volume_trackbar = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(Stereo2Volume_trackbar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Stereo1Volume_trackbar)).BeginInit();
            SuspendLayout();
            //
            // Stereo2_textbox
            //
            Stereo2_textbox.Location = new System.Drawing.Point(144, 266);
            Stereo2_textbox.Name = "Stereo2_textbox";
            Stereo2_textbox.ReadOnly = true;
            Stereo2_textbox.Size = new System.Drawing.Size(48, 20);
            Stereo2_textbox.TabIndex = 11;
            Stereo2_textbox.Text = "-";
            Stereo2_textbox.TextAlign = HorizontalAlignment.Center;
            Stereo2_textbox.Visible = false;
            //
            // Stereo2_label
            //
            Stereo2_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                                                         System.Drawing.FontStyle.Bold,
                                                         System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            Stereo2_label.Location = new System.Drawing.Point(144, 18);
            Stereo2_label.Name = "Stereo2_label";
            Stereo2_label.Size = new System.Drawing.Size(56, 32);
            Stereo2_label.TabIndex = 10;
            Stereo2_label.Text = "Stereo 2 Volume";
            Stereo2_label.Visible = false;
            //
            // Stereo2Volume_trackbar
            //
            Stereo2Volume_trackbar.Location = new System.Drawing.Point(144, 58);
            Stereo2Volume_trackbar.Maximum = 100;
            Stereo2Volume_trackbar.Name = "Stereo2Volume_trackbar";
            Stereo2Volume_trackbar.Orientation = System.Windows.Forms.Orientation.Vertical;
            Stereo2Volume_trackbar.Size = new System.Drawing.Size(45, 200);
            Stereo2Volume_trackbar.TabIndex = 9;
            Stereo2Volume_trackbar.Tag = "102";
            Stereo2Volume_trackbar.TickFrequency = 10;
            Stereo2Volume_trackbar.Visible = false;
            Stereo2Volume_trackbar.MouseUp +=
                new MouseEventHandler(StereoVolume_mouseUp);
            //
            // Stereo1_textbox
            //
            Stereo1_textbox.Location = new System.Drawing.Point(48, 266);
            Stereo1_textbox.Name = "Stereo1_textbox";
            Stereo1_textbox.ReadOnly = true;
            Stereo1_textbox.Size = new System.Drawing.Size(48, 20);
            Stereo1_textbox.TabIndex = 8;
            Stereo1_textbox.Text = "-";
            Stereo1_textbox.TextAlign = HorizontalAlignment.Center;
            //
            // Stereo1_label
            //
            Stereo1_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                                                         System.Drawing.FontStyle.Bold,
                                                         System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            Stereo1_label.Location = new System.Drawing.Point(48, 18);
            Stereo1_label.Name = "Stereo1_label";
            Stereo1_label.Size = new System.Drawing.Size(56, 32);
            Stereo1_label.TabIndex = 7;
            Stereo1_label.Text = "Stereo Volume";
            //
            // Stereo1Volume_trackbar
            //
            Stereo1Volume_trackbar.Location = new System.Drawing.Point(48, 58);
            Stereo1Volume_trackbar.Maximum = 100;
            Stereo1Volume_trackbar.Name = "Stereo1Volume_trackbar";
            Stereo1Volume_trackbar.Orientation = System.Windows.Forms.Orientation.Vertical;
            Stereo1Volume_trackbar.Size = new System.Drawing.Size(45, 200);
            Stereo1Volume_trackbar.TabIndex = 6;
            Stereo1Volume_trackbar.Tag = "101";
            Stereo1Volume_trackbar.TickFrequency = 10;
            Stereo1Volume_trackbar.MouseUp +=
                new MouseEventHandler(StereoVolume_mouseUp);
            //
            // ControlControl
            //
            Controls.Add(Stereo2_textbox);
            Controls.Add(Stereo2_label);
            Controls.Add(Stereo2Volume_trackbar);
            Controls.Add(Stereo1_textbox);
            Controls.Add(Stereo1_label);
            Controls.Add(Stereo1Volume_trackbar);
            Name = "ControlControl";
            Size = new System.Drawing.Size(248, 304);
            Load += new System.EventHandler(Load_ControlControl);
            ((System.ComponentModel.ISupportInitialize)(Stereo2Volume_trackbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Stereo1Volume_trackbar)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private void Load_ControlControl(object sender, EventArgs e)
        {
            // Subscribing before sending the request means the display refresh that follows the
            // reply is not missed.
            m_driver.UpdateDisplay += UpdateControlDisplay;
            m_driver.GetStereoVolumes();
        }

        private void UpdateControlDisplay()
        {
            // Trackbar Value throws outside Minimum..Maximum, which here is 0..100. The driver's
            // AudioVolume setters only store values in that range, so these assignments stay
            // valid.
            Stereo1Volume_trackbar.Value = m_driver.AudioVolume1;
            Stereo1_textbox.Text = m_driver.AudioVolume1 + "%";
            Stereo2Volume_trackbar.Value = m_driver.AudioVolume2;
            Stereo2_textbox.Text = m_driver.AudioVolume2 + "%";
        }

        /// <summary>
        /// Runs on mouse release rather than on every scroll step, so a drag sends one
        /// SET_VOLUME_LEVEL command carrying the final position.
        /// </summary>
        private void StereoVolume_mouseUp(object sender, MouseEventArgs e)
        {
            TrackBar stereoTrackbar = sender as TrackBar;
            int output = -1;

            // The Tag set in InitializeComponent picks the output number: "101" sends 4000 and
            // "102" sends 4001. For example, releasing the first trackbar at 35 sends OUTPUT 4000,
            // LEVEL 35.
            switch (stereoTrackbar.Tag.ToString())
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
            DriverCommand command = new DriverCommand("SET_VOLUME_LEVEL");
            command.AddStaticParameter("OUTPUT", "INTEGER", output.ToString());
            command.AddStaticParameter("LEVEL", "INTEGER", stereoTrackbar.Value.ToString());
            m_driver.DataToDriver(command.Data);
        }
    }
}
