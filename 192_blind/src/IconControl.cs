/*
 * Draws an open or closed icon for a blind driver, picking 16- or 32-pixel images from the
 * control's size. Beside the icon it shows the driver's name and fixed text for model and
 * manufacturer. The constructor subscribes to the driver's PositionChanged and NameChanged events:
 * a position change repaints the icon, and a name change updates the name label. Dispose removes
 * the same handlers. Resizing snaps the width to one of four values, and a double-click opens a
 * modal popup that hosts the driver's control panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;

namespace blind
{
    public class IconControl : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelModel;
        private System.Windows.Forms.Label labelManufacturer;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList image32;
        private System.Windows.Forms.ImageList image16;

        /// <summary>
        /// Read for IsOpen while painting, and for Name and ControlControl; it is set once in the
        /// constructor.
        /// </summary>
        readonly Driver m_driver = null;
        /// <summary>
        /// Base icon size; twice this value (32) is both the smallest snapped width and the
        /// threshold for the small icon.
        /// </summary>
        private int m_iHeight = 16;
        /// <summary>
        /// Width step for snapping; widths snap to 200, 400 or 600.
        /// </summary>
        private int m_iWidth = 200;
        public IconControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
            this.labelName.Text = m_driver.Name;
            this.labelModel.Text = "Not Implemented";
            this.labelManufacturer.Text = "Not Implemented";
            // These subscriptions let the driver reach this control until Dispose removes them.
            m_driver.PositionChanged += new EventHandlerPositionChanged(OnPositionChanged);
            m_driver.NameChanged += new Quasario.Common.Driver.NameChangedEventHandler(OnNameChanged);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // New delegate instances still remove the original handlers, because delegates
                // compare equal by target and method.
                m_driver.PositionChanged -= new EventHandlerPositionChanged(OnPositionChanged);
                m_driver.NameChanged -= new Quasario.Common.Driver.NameChangedEventHandler(OnNameChanged);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer Code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IconControl));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.labelModel = new System.Windows.Forms.Label();
            this.labelManufacturer = new System.Windows.Forms.Label();
            this.image32 = new System.Windows.Forms.ImageList(this.components);
            this.image16 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(32, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Name:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(208, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Model:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(400, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 3;
            this.label3.Text = "Manufacturer:";
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(72, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(120, 24);
            this.labelName.TabIndex = 12;
            // 
            // labelModel
            // 
            this.labelModel.Location = new System.Drawing.Point(248, 0);
            this.labelModel.Name = "labelModel";
            this.labelModel.Size = new System.Drawing.Size(144, 16);
            this.labelModel.TabIndex = 14;
            // 
            // labelManufacturer
            // 
            this.labelManufacturer.Location = new System.Drawing.Point(480, 0);
            this.labelManufacturer.Name = "labelManufacturer";
            this.labelManufacturer.Size = new System.Drawing.Size(112, 16);
            this.labelManufacturer.TabIndex = 15;
            // 
            // image32
            // 
            this.image32.ImageSize = new System.Drawing.Size(32, 32);
            this.image32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image32.ImageStream")));
            this.image32.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // image16
            // 
            this.image16.ImageSize = new System.Drawing.Size(16, 16);
            this.image16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image16.ImageStream")));
            this.image16.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // IconControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelManufacturer);
            this.Controls.Add(this.labelModel);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "IconControl";
            this.Size = new System.Drawing.Size(600, 32);
            this.Resize += new System.EventHandler(this.IconControl_Resize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.IconControl_Paint);
            this.DoubleClick += new System.EventHandler(this.IconControl_DoubleClick);
            this.ResumeLayout(false);

        }
        #endregion

        public void OnPositionChanged()
        {
            this.Invalidate();
        }

        /// <summary>
        /// Example: a width of 150 snaps to 32, 450 snaps to 400, and 700 snaps to 600. Setting
        /// Width raises Resize again, but every snapped value maps to itself, so the second pass
        /// changes nothing.
        /// </summary>
        private void IconControl_Resize(object sender, System.EventArgs e)
        {
            // snap width
            if (this.Width < m_iWidth)
                this.Width = m_iHeight * 2;
            else if (this.Width < m_iWidth * 2)
                this.Width = m_iWidth;
            else if (this.Width < m_iWidth * 3)
                this.Width = m_iWidth * 2;
            else if (this.Width >= m_iWidth * 3)
                this.Width = m_iWidth * 3;
            this.Invalidate();
        }

        /// <summary>
        /// Image index 0 is drawn while the driver reports IsOpen, and index 1 otherwise. At the
        /// default 600×32 neither dimension is under 32 or the 200 width step, so the FULL branch
        /// runs. MEDIUM and FULL currently draw the same 32-pixel image.
        /// </summary>
        private void IconControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // SMALL
            if (this.Height < m_iHeight * 2 || this.Width < m_iHeight * 2)
            {
                if (m_driver.IsOpen)
                    e.Graphics.DrawImage(image16.Images[0], 0, 0);
                else
                    e.Graphics.DrawImage(image16.Images[1], 0, 0);
            }
            // MEDIUM
            else if (this.Width < m_iWidth)
            {
                if (m_driver.IsOpen)
                    e.Graphics.DrawImage(image32.Images[0], 0, 0);
                else
                    e.Graphics.DrawImage(image32.Images[1], 0, 0);
            }
            // FULL
            else
            {
                if (m_driver.IsOpen)
                    e.Graphics.DrawImage(image32.Images[0], 0, 0);
                else
                    e.Graphics.DrawImage(image32.Images[1], 0, 0);
            }
        }

        /// <summary>
        /// ShowDialog blocks until the popup closes, so the driver's control panel is shown
        /// modally.
        /// </summary>
        private void IconControl_DoubleClick(object sender, System.EventArgs e)
        {
            FormPopup frmPopup = new FormPopup();
            frmPopup.AddControl(m_driver.ControlControl);
            frmPopup.Text = m_driver.Name;
            frmPopup.MaximizeBox = false;
            frmPopup.ShowDialog();
        }

        /// <summary>
        /// Invalidate repaints the control after the label text changes.
        /// </summary>
        private void OnNameChanged(string name)
        {
            this.labelName.Text = name;
            this.Invalidate();
        }
    }
}
