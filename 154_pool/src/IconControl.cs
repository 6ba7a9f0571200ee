/*
 * Shows a pool driver's name, pool and spa temperatures, and spa and pump modes as a row of labels
 * beside an icon. The constructor fills the labels from the driver's current values and then
 * subscribes to its change events, each of which rewrites one label; Dispose removes the same
 * handlers. Resizing snaps the width to fixed bands, and painting picks a 16- or 32-pixel image by
 * size. A double-click opens the driver's control panel in a modal popup.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Common;

namespace pool
{
	/// <summary>
	/// Status icon for the pool driver.
	/// </summary>
	public class IconControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList image32;
		private System.Windows.Forms.ImageList image16;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblTemp;
        private System.Windows.Forms.Label lblSpaMode;
        private System.Windows.Forms.Label SpaTempLbl;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblPumpMode;
        private System.Windows.Forms.Label lblSpaTemp;
        /// <summary>
        /// Driver whose values are shown; its events hold references to this control until Dispose
        /// unsubscribes.
        /// </summary>
        private readonly Driver m_driver;
		/// <summary>
		/// Height unit in pixels; doubled to 32, it sets both the narrowest snapped width and the
		/// size below which the small image is drawn.
		/// </summary>
		private int m_height=16;
		/// <summary>
		/// Width of one band in pixels; Resize snaps the control to a multiple of it, at most
		/// three.
		/// </summary>
		private int m_width=200;

		public IconControl( Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_driver = driver;
			labelName.Text = m_driver.Name;
			lblTemp.Text = m_driver.CurrentPoolTemperature.ToString();
			SpaTempLbl.Text = m_driver.CurrentSpaTemperature.ToString();
			
			// set initial values
			OnModeChange(m_driver.CurrentSpaMode);
			OnPumpChange(m_driver.CurrentPoolMode);
			// The spa and pump mode labels get their first values before subscribing; later
			// values arrive through the driver's events.
			m_driver.SpaModeChanged += new SpaModeChangedHandler(OnModeChange);
			m_driver.PoolModeChanged += new PoolModeChangedHandler(OnPumpChange);
			m_driver.PoolTemperatureChanged += new PoolTemperatureChangedHandler ( OnTempChange );
			m_driver.NameChanged += new NameChangedEventHandler(OnNameChanged);
            m_driver.SpaTemperatureChanged += new SpaTemperatureChangedHandler(OnSpaTempChange);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Removing a new delegate works because delegates compare by target and method;
				// without this the driver would keep calling into a disposed control.
				m_driver.SpaModeChanged -= new SpaModeChangedHandler(OnModeChange);
				m_driver.PoolModeChanged -= new PoolModeChangedHandler(OnPumpChange);
				m_driver.PoolTemperatureChanged -= new PoolTemperatureChangedHandler( OnTempChange );
				m_driver.NameChanged -= new NameChangedEventHandler(OnNameChanged);
                m_driver.SpaTemperatureChanged -= new SpaTemperatureChangedHandler(OnSpaTempChange);

				if(components != null)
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IconControl));
			this.image32 = new System.Windows.Forms.ImageList(this.components);
			this.image16 = new System.Windows.Forms.ImageList(this.components);
			this.lblSpaMode = new System.Windows.Forms.Label();
			this.lblTemp = new System.Windows.Forms.Label();
			this.labelName = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
            this.lblSpaTemp = new System.Windows.Forms.Label();
            this.SpaTempLbl = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblPumpMode = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // image32
            // 
            this.image32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image32.ImageStream")));
            this.image32.TransparentColor = System.Drawing.Color.Transparent;
            this.image32.Images.SetKeyName(0, "pool32.GIF");
            // 
            // image16
            // 
            this.image16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image16.ImageStream")));
            this.image16.TransparentColor = System.Drawing.Color.Transparent;
            this.image16.Images.SetKeyName(0, "pool16.GIF");
            // 
            // lblSpaMode
            // 
            this.lblSpaMode.Location = new System.Drawing.Point(360, 16);
            this.lblSpaMode.Name = "lblSpaMode";
            this.lblSpaMode.Size = new System.Drawing.Size(233, 16);
            this.lblSpaMode.TabIndex = 21;
            // 
            // lblTemp
            // 
            this.lblTemp.Location = new System.Drawing.Point(72, 16);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.Size = new System.Drawing.Size(24, 16);
            this.lblTemp.TabIndex = 20;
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
            this.label3.Location = new System.Drawing.Point(284, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 16);
            this.label3.TabIndex = 18;
            this.label3.Text = "Spa Mode:";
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
            // lblSpaTemp
            // 
            this.lblSpaTemp.Location = new System.Drawing.Point(110, 16);
            this.lblSpaTemp.Name = "lblSpaTemp";
            this.lblSpaTemp.Size = new System.Drawing.Size(66, 16);
            this.lblSpaTemp.TabIndex = 22;
            this.lblSpaTemp.Text = "Spa Temp";
            // 
            // SpaTempLbl
            // 
            this.SpaTempLbl.Location = new System.Drawing.Point(176, 16);
            this.SpaTempLbl.Name = "SpaTempLbl";
            this.SpaTempLbl.Size = new System.Drawing.Size(24, 16);
            this.SpaTempLbl.TabIndex = 23;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(284, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 16);
            this.label5.TabIndex = 24;
            this.label5.Text = "Pump Mode:";
            // 
            // lblPumpMode
            // 
            this.lblPumpMode.Location = new System.Drawing.Point(360, 0);
            this.lblPumpMode.Name = "lblPumpMode";
            this.lblPumpMode.Size = new System.Drawing.Size(233, 16);
            this.lblPumpMode.TabIndex = 25;
            // 
            // IconControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblPumpMode);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.SpaTempLbl);
            this.Controls.Add(this.lblSpaTemp);
            this.Controls.Add(this.lblSpaMode);
            this.Controls.Add(this.lblTemp);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "IconControl";
            this.Size = new System.Drawing.Size(600, 32);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.IconControl_Paint);
            this.DoubleClick += new System.EventHandler(this.IconControl_DoubleClick);
            this.Resize += new System.EventHandler(this.IconControl_Resize);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Snaps the width into bands: 150 becomes 32, 250 becomes 200, 450 becomes 400, and 700
		/// becomes 600. Setting Width here raises Resize again, but each snapped value maps to
		/// itself, so it settles after one pass.
		/// </summary>
		private void IconControl_Resize(object sender, System.EventArgs e)
		{
			if (this.Width < m_width)
				this.Width = m_height*2;
			else if (this.Width < m_width*2)
				this.Width = m_width;
			else if (this.Width < m_width*3)
				this.Width = m_width*2;
			else if (this.Width >= m_width*3)
				this.Width = m_width*3;
			
			this.Invalidate();
		}

		/// <summary>
		/// Draws the 16-pixel image when either side is under 32 pixels, otherwise the 32-pixel
		/// image; the labels are child controls and paint themselves.
		/// </summary>
		private void IconControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// small icon
			if ((this.Height<m_height*2)||(this.Width<m_height*2))
				e.Graphics.DrawImage(this.image16.Images[0],0,0);
			else if (this.Width<m_width)
				e.Graphics.DrawImage(this.image32.Images[0],0,0);
			//medium icon
			else
				e.Graphics.DrawImage(this.image32.Images[0],0,0);
		}

		/// <summary>
		/// ShowDialog blocks until the popup is closed; the popup hosts the driver's ControlControl
		/// and is titled with the driver's name.
		/// </summary>
		private void IconControl_DoubleClick(object sender, System.EventArgs e)
		{
			FormPopup form = new FormPopup();
			form.AddControl(m_driver.ControlControl);
			form.Text = m_driver.Name;
			form.MaximizeBox = false;
			form.ShowDialog();
		}

		private void OnModeChange(string val)
		{
			this.lblSpaMode.Text = val;
		}


		private void OnTempChange(int val)
		{
			this.lblTemp.Text = val.ToString();
		}

		private void OnNameChanged(string name)
		{
			this.labelName.Text=name;
			// Repaints so the control reflects the new name at once.
			this.Invalidate();
		}

		private void OnPumpChange(string val)
		{
			this.lblPumpMode.Text = val;
		}

        private void OnSpaTempChange(int val)
        {
            this.SpaTempLbl.Text = val.ToString();
        }
	}
}
