/*
 * Shows one driver as a white row: a power icon at the left, followed by Name, Model and
 * Manufacturer labels. The constructor binds the control to a driver and subscribes to its
 * PowerChanged and NameChanged events. Those handlers only update the name label and invalidate,
 * so the Paint handler redraws the icon from the driver's current PowerState. Resize snaps the
 * width to fixed steps, and Paint picks a 16- or 32-pixel icon from the control's size.
 * Double-clicking opens a modal popup that hosts the driver's own control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace satellite {
    public class IconControl : System.Windows.Forms.UserControl {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelModel;
        private System.Windows.Forms.Label labelManufacturer;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.ImageList image32;
        private System.Windows.Forms.ImageList image16;
        /// <summary>
        /// The driver whose name, power state and image index this control shows; it is fixed for
        /// the control's lifetime.
        /// </summary>
        private readonly Driver m_driver;
        /// <summary>
        /// Small icon edge in pixels; twice this (32) is the collapsed width and the size threshold
        /// for 32-pixel icons.
        /// </summary>
        private int m_iHeight = 16;
        /// <summary>
        /// Width step used by the resize snapping: 200, 400 or 600 pixels.
        /// </summary>
        private int m_iWidth = 200;

        public IconControl (Driver driver) {
            InitializeComponent();

            m_driver = driver;

            labelName.Text = m_driver.Name;
            // The model and manufacturer labels always show this fixed text; only the name follows
            // the driver.
            labelModel.Text = "Not Implemented";
            labelManufacturer.Text = "Not Implemented";

            // These subscriptions must be undone in Dispose, otherwise the driver keeps this
            // control reachable after it is closed.
            m_driver.PowerChanged += new EventHandlerPowerChanged(OnPowerChanged);
            m_driver.NameChanged += new Quasario.Common.Driver.NameChangedEventHandler(OnNameChanged);

        }

        protected override void Dispose (bool disposing) {
            if (disposing) {
                // Removing a new delegate instance works because delegates compare equal by target
                // and method.
                m_driver.PowerChanged -= new EventHandlerPowerChanged(OnPowerChanged);
                m_driver.NameChanged -= new Quasario.Common.Driver.NameChangedEventHandler(OnNameChanged);
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent () {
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
            this.labelName.Size = new System.Drawing.Size(120, 16);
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
            // The default size of 600 by 32 already matches the widest snap step and the large
            // icon height.
            this.Size = new System.Drawing.Size(600, 32);
            this.Resize += new System.EventHandler(this.IconControl_Resize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.IconControl_Paint);
            this.DoubleClick += new System.EventHandler(this.IconControl_DoubleClick);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Snaps any width to one of four values, e.g. 150 becomes 32, 250 becomes 200, 450 becomes
        /// 400 and 700 becomes 600. Setting Width raises Resize again, but each snapped value maps
        /// to itself, so the second pass changes nothing.
        /// </summary>
        private void IconControl_Resize(object sender, System.EventArgs e) {

            if (this.Width < m_iWidth) {
                this.Width = m_iHeight * 2;
            } else if (this.Width < m_iWidth * 2) {
                this.Width = m_iWidth;
            } else if (this.Width < m_iWidth * 3) {
                this.Width = m_iWidth * 2;
            } else if (this.Width >= m_iWidth * 3) {
                this.Width = m_iWidth * 3;
            }
            this.Invalidate();
        }

        private void IconControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
            // If either dimension is below 32 pixels, only the 16-pixel image fits; otherwise a
            // 32-pixel image is drawn at the top-left corner.
            if (this.Height < m_iHeight * 2 || this.Width < m_iHeight * 2) {
                // Within each image list, the "on" image is at the offset and the "off" image is
                // at the offset plus one.
                if (m_driver.PowerState) {
                    e.Graphics.DrawImage(this.image16.Images[PseudoProxyOffset], 0, 0);
                } else {
                    e.Graphics.DrawImage(this.image16.Images[PseudoProxyOffset + 1], 0, 0);
                }
            } else {
                if (this.Width < m_iWidth) {
                    if (m_driver.PowerState) {
                        e.Graphics.DrawImage(this.image32.Images[PseudoProxyOffset], 0, 0);
                    } else {
                        e.Graphics.DrawImage(this.image32.Images[PseudoProxyOffset + 1], 0, 0);
                    }
                } else {
                    if (m_driver.PowerState) {
                        e.Graphics.DrawImage(this.image32.Images[PseudoProxyOffset], 0, 0);
                    } else {
                        e.Graphics.DrawImage(this.image32.Images[PseudoProxyOffset + 1], 0, 0);
                    }
                }
            }
        }

        /// <summary>
        /// ShowDialog blocks until the popup closes; the popup hosts the driver's ControlControl
        /// and uses its name as the title.
        /// </summary>
        private void IconControl_DoubleClick(object sender, System.EventArgs e) {
            FormPopup f = new FormPopup();
            f.AddControl(m_driver.ControlControl);
            f.Text = m_driver.Name;
            f.MaximizeBox = false;
            f.ShowDialog();
        }

        /// <summary>
        /// Only invalidates, so the next Paint reads PowerState again and chooses the on or off
        /// image.
        /// </summary>
        private void OnPowerChanged() {
            this.Invalidate();
        }

        private void OnNameChanged(string name) {
            // Keeps the label in step with renames made after construction.
            labelName.Text = name;
            this.Invalidate();
        }

        /// <summary>
        /// Each image index owns two adjacent images, so index 3 gives offset 6: image 6 when
        /// powered on, image 7 when off.
        /// </summary>
        private int PseudoProxyOffset {
            get {
                return m_driver.PseudoProxyIndex * 2;
            }
        }
    }
}
