/*
 * Status strip for the Icon tab. It shows the driver's name, a one-line summary of relay and
 * contact states, and Start and Stop buttons that send BLINK_ON or BLINK_OFF for the LED number
 * chosen in the spinner. The driver constructor requests status and subscribes to the driver's
 * state, name and property events. When a status change arrives, possibly on another thread,
 * OnStatusChanged moves to the UI thread and rebuilds the summary from the driver's public arrays.
 * Resize snaps the width to fixed steps, and Paint draws the first icon from a 16- or 32-pixel
 * image list depending on size.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Quasario.Common.Driver;

namespace mimelor
{
    /// <summary>
    /// Summary description for IconControl.
    /// </summary>
    public class IconControl : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label labelManufacturer;
        private System.Windows.Forms.Label labelModel;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList image16;
        private System.Windows.Forms.ImageList image32;
        private System.Windows.Forms.NumericUpDown numericLED;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Label labelStatus;
        private readonly Driver m_driver;
        /// <summary>
        /// m_iHeight and m_iWidth are the 16- and 200-pixel step sizes used by Resize and Paint.
        /// </summary>
        int m_iHeight = 16;
        int m_iWidth = 200;

        public IconControl()
        {
            m_driver = null;
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
		
        /// <summary>
        /// GetStatus only sends the request. The summary label is filled later, when the status
        /// reply raises PropertyChanged and OnStatusChanged handles it.
        /// </summary>
        public IconControl(Driver driver)
            : this()
        {
            m_driver = driver;
            labelName.Text = m_driver.Name;
            m_driver.GetStatus();
            labelModel.Text = "Not Implemented";
            labelManufacturer.Text = "Not Implemented";

            // Subscribe to events that the driver could raise
            m_driver.StateChanged += OnStateChanged;
            m_driver.NameChanged  += OnNameChanged;
            m_driver.PropertyChanged += OnStatusChanged;
        }
        /// <summary>
        /// Removes the state and property handlers from the driver, so those driver events no
        /// longer call into this pane after disposal.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                //unsibscribe from events
                if (m_driver != null)
                {
                    m_driver.StateChanged -= OnStateChanged;
                    m_driver.PropertyChanged -= OnStatusChanged;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IconControl));
            this.labelManufacturer = new System.Windows.Forms.Label();
            this.labelModel = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.image16 = new System.Windows.Forms.ImageList(this.components);
            this.image32 = new System.Windows.Forms.ImageList(this.components);
            this.numericLED = new System.Windows.Forms.NumericUpDown();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericLED)).BeginInit();
            this.SuspendLayout();
            // 
            // labelManufacturer
            // 
            this.labelManufacturer.Location = new System.Drawing.Point(288, 16);
            this.labelManufacturer.Name = "labelManufacturer";
            this.labelManufacturer.Size = new System.Drawing.Size(112, 16);
            this.labelManufacturer.TabIndex = 21;
            // 
            // labelModel
            // 
            this.labelModel.Location = new System.Drawing.Point(248, 0);
            this.labelModel.Name = "labelModel";
            this.labelModel.Size = new System.Drawing.Size(144, 16);
            this.labelModel.TabIndex = 20;
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(72, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(120, 16);
            this.labelName.TabIndex = 19;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(208, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 18;
            this.label3.Text = "Manufacturer:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(208, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 17;
            this.label2.Text = "Model:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(32, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.TabIndex = 16;
            this.label1.Text = "Name:";
            // 
            // image16
            // 
            this.image16.ImageSize = new System.Drawing.Size(16, 16);
            this.image16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image16.ImageStream")));
            this.image16.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // image32
            // 
            this.image32.ImageSize = new System.Drawing.Size(32, 32);
            this.image32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image32.ImageStream")));
            this.image32.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // numericLED
            // 
            this.numericLED.Location = new System.Drawing.Point(424, 8);
            this.numericLED.Name = "numericLED";
            this.numericLED.Size = new System.Drawing.Size(40, 20);
            this.numericLED.TabIndex = 22;
            this.numericLED.Value = new decimal(new int[] {
			3,
			0,
			0,
			0});
            // 
            // buttonStop
            // 
            this.buttonStop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonStop.Location = new System.Drawing.Point(520, 8);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(56, 16);
            this.buttonStop.TabIndex = 23;
            this.buttonStop.Text = "Stop";
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonStart
            // 
            this.buttonStart.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonStart.Location = new System.Drawing.Point(464, 8);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(56, 16);
            this.buttonStart.TabIndex = 24;
            this.buttonStart.Text = "Start";
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(32, 16);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(168, 16);
            this.labelStatus.TabIndex = 25;
            // 
            // IconControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.numericLED);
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
            ((System.ComponentModel.ISupportInitialize)(this.numericLED)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Snaps the width into steps of 200: under 200 it becomes 32 (twice the 16-pixel height),
        /// under 400 it becomes 200, under 600 it becomes 400, and 600 or more becomes 600. For
        /// example, 450 becomes 400. Setting Width raises Resize again, but each snapped value maps
        /// to itself, so this does not loop.
        /// </summary>
        private void IconControl_Resize(object sender, System.EventArgs e)
        {
            if(this.Width < m_iWidth)
            {
                this.Width = m_iHeight * 2;
            }
            else if(this.Width < (m_iWidth * 2))
            {
                this.Width = m_iWidth;
            }
            else if(this.Width < (m_iWidth * 3)) 
            {
                this.Width = m_iWidth * 2;
            }
            else if(this.Width >= (m_iWidth * 3))
            {
                this.Width = m_iWidth * 3;
            }
            this.Invalidate();
        }
		
        private void IconControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Below 32 pixels in either dimension the 16-pixel icon is drawn; in both remaining
            // branches the 32-pixel icon is drawn.
            if( this.Height < m_iHeight * 2 || this.Width < m_iHeight * 2 )
            {
                e.Graphics.DrawImage( image16.Images[0], 0, 0);
            }
            else if ( this.Width < m_iWidth )
            {
                e.Graphics.DrawImage( image32.Images[0], 0, 0);
            }
            else 
            {
                e.Graphics.DrawImage( image32.Images[0], 0, 0);
            }
        }
		
        private void IconControl_DoubleClick(object sender, System.EventArgs e)
        {
        }
		
        /// <summary>
        /// Callback that fires when a state change occurs in the driver.
        /// </summary>
        private void OnStateChanged( DriverBase driver )
        {
            this.Invalidate(); // Force redraw for our state change
        }
		
        private void buttonStart_Click(object sender, System.EventArgs e)
        {
            // The LED number from the spinner, 3 by default, is sent as a string parameter.
            DriverCommand blinkOn = new DriverCommand(0, "BLINK_ON", "Blink the LED", true);
            blinkOn.AddStaticParameter("LED", "STRING", numericLED.Value.ToString());			
            m_driver.DataToDriver(blinkOn.Data);
        }

        private void buttonStop_Click(object sender, System.EventArgs e)
        {
            DriverCommand blinkOff = new DriverCommand(0, "BLINK_OFF", "Stop blinking the LED", true);
            blinkOff.AddStaticParameter("LED", "STRING", numericLED.Value.ToString());			
            m_driver.DataToDriver(blinkOff.Data);
        }

        private void OnNameChanged( string name )
        {
            this.labelName.Text = name;
            this.Invalidate(); // Force redraw for our name change
        }

        private void OnStatusChanged( Property prop, object val )
        {
            // Driver events may arrive off the UI thread. In that case the call is re-posted with
            // BeginInvoke and this invocation returns, so control updates run only on the UI
            // thread.
            if (this.InvokeRequired)
            {
                BeginInvoke(new EventHandlerProperty(OnStatusChanged), new object[] {prop, val});
                return;
            }

            // Only Property.status changes the summary; every other property is ignored here.
            if (prop == Property.status)
            {
                updateStatusFields();
            }
        }
        
		
        private void updateStatusFields()
        {
            // Each flag shows x for true and o for false. Relays 0 and 1 and contacts 0 to 3
            // appear, but contact 4 is not shown. With relay 0 true and the rest false, the text
            // reads R1:x R2:o C1:o C2:o C3:o C4:o.
            labelStatus.Text = "R1:" + (m_driver.m_RelayState[0] ? "x" : "o") + " R2:" + (m_driver.m_RelayState[1] ? "x" : "o") + " C1:" + (m_driver.m_ContactState[0] ? "x" : "o") + " C2:" + (m_driver.m_ContactState[1] ? "x" : "o") + " C3:" + (m_driver.m_ContactState[2] ? "x" : "o") + " C4:" + (m_driver.m_ContactState[3] ? "x" : "o");
			
            this.Invalidate();
        }
    }
	
}
