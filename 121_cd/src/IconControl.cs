/*
 * IconControl draws a small status tile for the driver: a power-state icon plus name, model and
 * manufacturer labels. It picks a 16 or 32 pixel image from the control's size and the driver's
 * PowerState, and it snaps its width to fixed steps on resize. It repaints when the driver reports
 * a power or name change. A double-click opens the driver's ControlControl in a modal popup. The
 * constructor subscribes to driver events, and Dispose unhooks them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;
using Quasario.Common.Driver;

namespace cd
{
	public class IconControl : UserControl
	{
		private readonly Driver m_driver;
		/// <summary>
		/// m_iHeight is the small icon size and m_iWidth is the width step; resize and paint both
		/// use these values.
		/// </summary>
		private int m_iHeight=16;
		private int m_iWidth=200;

		private Label label1;
		private Label label2;
		private Label label3;
		private Label labelName;
		private Label labelModel;
		private Label labelManufacturer;
		private System.ComponentModel.IContainer components;
		private ImageList image32;
		private ImageList image16;

		public IconControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
			labelName.Text = m_driver.Name;
			labelModel.Text = "Not Implemented";
			labelManufacturer.Text = "Not Implemented";
			// These subscriptions let the driver reach this control until Dispose removes them.
			m_driver.PowerChanged +=new EventHandlerPowerChanged(OnPowerChanged);
			m_driver.NameChanged += new NameChangedEventHandler(OnNameChanged);

		}

		#region Dispose stuff
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// A new delegate for the same method and target compares equal, so this removes
				// the handler added in the constructor.
				m_driver.PowerChanged -= new EventHandlerPowerChanged(OnPowerChanged);
				m_driver.NameChanged -= new NameChangedEventHandler(OnNameChanged);
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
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
			this.Size = new System.Drawing.Size(600, 32);
			this.Resize += new System.EventHandler(this.IconControl_Resize);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.IconControl_Paint);
			this.DoubleClick += new System.EventHandler(this.IconControl_DoubleClick);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Snaps the width with 200 as the step: a width of 150 becomes 32, 250 becomes 200, 450
		/// becomes 400 and 700 becomes 600.
		/// </summary>
		private void IconControl_Resize(object sender, System.EventArgs e)
		{
			if(this.Width<m_iWidth)
			{
				this.Width=m_iHeight*2;
			}
			else if(this.Width<m_iWidth*2)
			{
				this.Width=m_iWidth;
			}
			else if(this.Width<m_iWidth*3)
			{
				this.Width=m_iWidth*2;
			}
			else if(this.Width>=m_iWidth*3)
			{
				this.Width=m_iWidth*3;
			}	
			this.Invalidate();
		}

		/// <summary>
		/// Draws image index 0 when power is on and index 1 when it is off.
		/// </summary>
		private void IconControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			
			// If either side is under 32 pixels, as with a 600 by 16 tile, the 16 pixel icon is
			// used; otherwise the 32 pixel icon is used at any width.
			if ((this.Height<m_iHeight*2)||(this.Width<m_iHeight*2))
			{
				if (m_driver.PowerState==true)
					e.Graphics.DrawImage(image16.Images[0],0,0);
				else
					e.Graphics.DrawImage(image16.Images[1],0,0);
			}
			else if (this.Width<m_iWidth)
			{
				if (m_driver.PowerState==true)
					e.Graphics.DrawImage(image32.Images[0],0,0);
				else
					e.Graphics.DrawImage(image32.Images[1],0,0);
			}
			else
			{
				if (m_driver.PowerState==true)
					e.Graphics.DrawImage(image32.Images[0],0,0);
				else
					e.Graphics.DrawImage(image32.Images[1],0,0);
			}
		}

		private void IconControl_DoubleClick(object sender, System.EventArgs e)
		{
			// ShowDialog blocks until the popup closes; the ControlControl added here is a new
			// instance from the driver.
			FormPopup MyPopup=new FormPopup();
			MyPopup.AddControl(m_driver.ControlControl);
			MyPopup.Text=m_driver.Name;
			MyPopup.MaximizeBox=false;
			MyPopup.ShowDialog();
		}

		private void OnPowerChanged()
		{
			// Paint reads PowerState on every call, so invalidating is enough to switch the icon.
			this.Invalidate();		
		}

		private void OnNameChanged(string name)
		{
			labelName.Text = name;
			this.Invalidate();		
		}
	}
}
