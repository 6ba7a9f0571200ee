/*
 * Shows a thermostat driver as a small tile with an icon, the device name, the current temperature
 * and the current HVAC mode. The constructor subscribes to the driver's UpdateDisplay and
 * NameChanged events, and Dispose removes both handlers. Driver events are moved onto the UI
 * thread before any label is touched. On load the control asks the driver for its setup and state.
 * A double-click opens the driver's own control in a modal popup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace thermostatV2
{
    public class IconControl : UserControl
    {
        private IContainer components;
        private ImageList image32;
        private ImageList image16;
        private Label labelName;
        private Label label2;
        private Label label1;
        private Label lblMode;
        private Label lblTemp;
        private Label label3;
        /// <summary>
        /// Owning driver; it supplies every displayed value and raises the two events this control
        /// listens to.
        /// </summary>
        private Driver m_driver = null;
        /// <summary>
        /// Base unit of the size rules: twice this value (32) is the collapsed width and also the
        /// limit below which the small icon is drawn.
        /// </summary>
        private int m_iHeight = 16;
        /// <summary>
        /// Width step: the control snaps to 200, 400 or 600 pixels wide.
        /// </summary>
        private int m_iWidth = 200;

        public IconControl(Driver driver)
        {
            m_driver = driver;
            InitializeComponent();
            m_driver.UpdateDisplay += new UpdateDisplayHandler(UpdateDisplay);
            m_driver.NameChanged += new NameChangedEventHandler(OnNameChanged);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_driver.UpdateDisplay -= new UpdateDisplayHandler(UpdateDisplay);
                m_driver.NameChanged -= new NameChangedEventHandler(OnNameChanged);
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IconControl));
            this.image32 = new System.Windows.Forms.ImageList(this.components);
            this.image16 = new System.Windows.Forms.ImageList(this.components);
            this.lblMode = new System.Windows.Forms.Label();
            this.lblTemp = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // image32
            // 
            this.image32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image32.ImageStream")));
            this.image32.TransparentColor = System.Drawing.Color.Transparent;
            this.image32.Images.SetKeyName(0, "quasario_thermostat_32.gif");
            // 
            // image16
            // 
            this.image16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image16.ImageStream")));
            this.image16.TransparentColor = System.Drawing.Color.Transparent;
            this.image16.Images.SetKeyName(0, "quasario_thermostat_16.gif");
            // 
            // lblMode
            // 
            this.lblMode.Location = new System.Drawing.Point(151, 16);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(233, 16);
            this.lblMode.TabIndex = 21;
            // 
            // lblTemp
            // 
            this.lblTemp.Location = new System.Drawing.Point(72, 16);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.Size = new System.Drawing.Size(36, 16);
            this.lblTemp.TabIndex = 20;
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(72, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(120, 15);
            this.labelName.TabIndex = 19;
            this.labelName.Text = "Quasario Wireless Thermostat";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(32, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 16);
            this.label2.TabIndex = 17;
            this.label2.Text = "Temp:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(32, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.TabIndex = 16;
            this.label1.Text = "Name:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(114, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 16);
            this.label3.TabIndex = 18;
            this.label3.Text = "Mode:";
            // 
            // IconControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblMode);
            this.Controls.Add(this.lblTemp);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "IconControl";
            this.Size = new System.Drawing.Size(600, 32);
            this.Load += new System.EventHandler(this.IconControl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.IconControl_Paint);
            this.DoubleClick += new System.EventHandler(this.IconControl_DoubleClick);
            this.Resize += new System.EventHandler(this.IconControl_Resize);
            this.ResumeLayout(false);
        }

        private void UpdateCurrentTemperature()
        {
            lblTemp.Text = m_driver.CurrentTemperatureStr;
        }

        private void UpdateCurrentHVACMode()
        {
            string mode = m_driver.CurrentHVACMode;
            // Matching ignores case under the current culture; "autoheat" and "autocool" both show
            // as "Auto", and any other mode string is shown unchanged.
            if (mode.Equals("emergencyheat", StringComparison.CurrentCultureIgnoreCase))
            {
                lblMode.Text = "Em. Heat";
            }
            else if (mode.Equals("autoheat", StringComparison.CurrentCultureIgnoreCase) || mode.Equals("autocool", StringComparison.CurrentCultureIgnoreCase))
            {
                lblMode.Text = "Auto";
            }
            else
            {
                lblMode.Text = mode;
            }
        }

        private void UpdateDisplay()
        {
            // When called off the UI thread, BeginInvoke queues this same method on the UI thread
            // and returns without waiting for it.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(UpdateDisplay));
                return;
            }
            UpdateCurrentTemperature();
            UpdateCurrentHVACMode();
            this.Invalidate();
        }

        private void IconControl_Resize(object sender, EventArgs e)
        {
            // Snaps the width down to a step. For example, 450 falls in [400, 600) and becomes
            // 400, anything below 200 collapses to 32, and 600 or more is clamped to 600.
            if (this.Width < m_iWidth)
            {
                this.Width = m_iHeight * 2;
            }
            else if (this.Width < m_iWidth * 2)
            {
                this.Width = m_iWidth;
            }
            else if (this.Width < m_iWidth * 3)
            {
                this.Width = m_iWidth * 2;
            }
            else if (this.Width >= m_iWidth * 3)
            {
                this.Width = m_iWidth * 3;
            }
            this.Invalidate();
        }

        private void IconControl_Paint(object sender, PaintEventArgs e)
        {
            // A height or width under 32 gets the 16-pixel icon; otherwise the 32-pixel icon is
            // drawn at the top-left corner.
            if ((this.Height < (m_iHeight * 2)) | (this.Width < (m_iHeight * 2)))
            {
                e.Graphics.DrawImage(image16.Images[0], 0, 0);
                return;
            }
            if (this.Width < m_iWidth)
            {
                e.Graphics.DrawImage(image32.Images[0], 0, 0);
                return;
            }
            e.Graphics.DrawImage(image32.Images[0], 0, 0);
        }

        private void IconControl_DoubleClick(object sender, EventArgs e)
        {
            FormPopup popup = new FormPopup();
            // The popup hosts the driver's ControlControl under the driver's name and blocks until
            // it is closed.
            popup.AddControl(m_driver.ControlControl);
            popup.Text = m_driver.Name;
            popup.MaximizeBox = false;
            popup.ShowDialog();
        }

        private void OnNameChanged(string name)
        {
            if (this.InvokeRequired)
            {
                // Uses the same marshalling as UpdateDisplay, passing the name as the single
                // element of the argument array.
                this.BeginInvoke(new NameChangedEventHandler(OnNameChanged), new object[] { name });
                return;
            }
            labelName.Text = name;
            this.Invalidate();
        }

        private void IconControl_Load(object sender, EventArgs e)
        {
            // Requests the driver's setup and current state before the name is copied into the
            // label.
            m_driver.GetThermostatSetup(false);
            m_driver.GetThermostatState();
            labelName.Text = m_driver.Name;
        }
    }
}
