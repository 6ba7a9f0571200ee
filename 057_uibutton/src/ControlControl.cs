/*
 * Shows the driver's current icon with its description, and forwards clicks on either one to the
 * driver's Select. Both the driver's UpdateDisplay event and this control's Load event lead to
 * loadIcon, which reads the icon URL and the description from the driver.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Quasario.Common.Driver;

namespace uibutton
{
    /// <summary>Summary description for ControlControl.</summary>
    public class ControlControl : UserControl
    {
        /// <summary>Required designer variable.</summary>
        private IContainer components;

        private PictureBox stateImage;
        readonly Driver m_driver;
        private Label lblIconDescription;

        #region Constructors, Destructors

        public ControlControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
            // Subscribed before GetState so that state changes reported from then on redraw this
            // control; Dispose removes the handler again.
            m_driver.UpdateDisplay += UpdateControlControlDisplay;
            m_driver.GetState();
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribed even when disposing is false, so the driver no longer calls into this
            // control after disposal.
            m_driver.UpdateDisplay -= UpdateControlControlDisplay;
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.stateImage = new System.Windows.Forms.PictureBox();
            this.lblIconDescription = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.stateImage)).BeginInit();
            this.SuspendLayout();
            // 
            // stateImage
            // 
            this.stateImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stateImage.Location = new System.Drawing.Point(35, 18);
            this.stateImage.Name = "stateImage";
            this.stateImage.Size = new System.Drawing.Size(140, 140);
            this.stateImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.stateImage.TabIndex = 0;
            this.stateImage.TabStop = false;
            this.stateImage.Click += new System.EventHandler(this.stateImage_Click);
            // 
            // lblIconDescription
            // 
            this.lblIconDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblIconDescription.AutoSize = true;
            this.lblIconDescription.Location = new System.Drawing.Point(32, 170);
            this.lblIconDescription.MinimumSize = new System.Drawing.Size(140, 0);
            this.lblIconDescription.Name = "lblIconDescription";
            this.lblIconDescription.Size = new System.Drawing.Size(140, 13);
            this.lblIconDescription.TabIndex = 1;
            this.lblIconDescription.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblIconDescription.Click += new System.EventHandler(this.label1_Click);
            // 
            // ControlControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.lblIconDescription);
            this.Controls.Add(this.stateImage);
            this.DoubleBuffered = true;
            this.Name = "ControlControl";
            this.Size = new System.Drawing.Size(213, 219);
            this.Load += new System.EventHandler(this.ControlControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.stateImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void UpdateControlControlDisplay()
        {
            // Driver data may arrive off the UI thread; Invoke reruns this method on the control's
            // own thread, which Windows Forms requires before stateImage or the label is touched.
            if (InvokeRequired)
            {
                Invoke(new UpdateDisplayHandler(UpdateControlControlDisplay));
                return;
            }
            loadIcon();
        }

        private void ControlControl_Load(object sender, EventArgs e)
        {
            loadIcon();
        }

        private void stateImage_Click(object sender, EventArgs e)
        {
            m_driver.Select();
        }

        private void loadIcon()
        {

            string iconUrl = m_driver.getIconForSize(300);
            // An empty URL, returned when no capability node or icon matches, leaves the previous
            // image in place, while the description is still updated.
            if (iconUrl != null && iconUrl != "")
            {
                stateImage.Load(iconUrl);
            }

            lblIconDescription.Text = m_driver.iconDescription;
        }

        private void label1_Click(object sender, EventArgs e)
        {
            m_driver.Select();
        }
    }
}
