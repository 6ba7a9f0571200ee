/*
 * A resizable tile that shows the driver's power state as an icon next to the driver's name. The
 * constructor subscribes to the driver's power and name notifications, and Dispose detaches them.
 * Either notification triggers a repaint, and Paint picks a 16 or 32 pixel image by the control's
 * size and the power state. Resize snaps the width to one of a few fixed steps, and a double-click
 * opens the driver's control in a modal popup.
 */
using System;
using System.Drawing;
using System.Windows; 
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms; 

using Quasario.Common.Driver;

namespace vcr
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

		private readonly Driver m_driver;
		/// <summary>
		/// Also serves as the icon edge length: a control under twice this (32) in either dimension
		/// gets the small image.
		/// </summary>
		private int m_iHeight = 16;
		private int m_iWidth = 200;


		public IconControl(Driver driver)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_driver = driver;
			
			labelName.Text	= m_driver.Name;
			labelModel.Text	= "Not Implemented";
			labelManufacturer.Text	= "Not Implemented";

			m_driver.PowerChanged += new vcr.EventHandlerPowerChanged(OnPowerChanged);
			m_driver.NameChanged += new NameChangedEventHandler(OnNameChanged);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Detaching stops the driver from calling back into a disposed control; removal
				// matches by target and method, so a new delegate instance still works.
				m_driver.PowerChanged -= new EventHandlerPowerChanged(OnPowerChanged);
				m_driver.NameChanged -= new NameChangedEventHandler(OnNameChanged);

				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ResourceManager res = new ResourceManager(typeof(IconControl));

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
			this.image32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(res.GetObject("image32.ImageStream")));
			this.image32.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// image16
			// 
			this.image16.ImageSize = new System.Drawing.Size(16, 16);
			this.image16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(res.GetObject("image16.ImageStream")));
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

		private void IconControl_Resize(object sender, System.EventArgs e)
		{
			if ( this.Width < m_iWidth  )
			{
				// Setting Width raises Resize again, but each snapped value maps to itself, so it
				// settles: 150 becomes 32, 450 becomes 400, and 700 becomes 600.
				this.Width = m_iHeight * 2;
			}
			else if ( this.Width < (m_iWidth * 2) )
			{
				this.Width = (m_iWidth );
			}
			else if ( this.Width < (m_iWidth * 3) )
			{
				this.Width = m_iWidth * 2;
			}
			else if ( this.Width >= (m_iWidth * 3) )
			{
				this.Width = m_iWidth * 3;
			}
			this.Invalidate();
		
		}

		private void IconControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if ( (this.Height < (m_iHeight * 2)) || (this.Width < (m_iHeight * 2)) )
			{
				if(m_driver.PowerState)
				{
					// Index 0 is drawn when powered and index 1 when not; the same indices are
					// used for the 32 pixel list.
					e.Graphics.DrawImage(image16.Images[0] , 0 ,0 );
				}
				else
				{
					e.Graphics.DrawImage(image16.Images[1] , 0 ,0 );
				}
			}
			else if (this.Width < m_iWidth ) //200
			{	
				if(m_driver.PowerState)
				{
					e.Graphics.DrawImage(image32.Images[0] , 0 ,0 );
				}
				else
				{
					e.Graphics.DrawImage(image32.Images[1] , 0 ,0 );
				}
			}
			else 
			{		
				if(m_driver.PowerState)
				{
					e.Graphics.DrawImage(image32.Images[0] , 0 ,0 );
				}
				else
				{
					e.Graphics.DrawImage(image32.Images[1] , 0 ,0 );
				}

			}
		}

		private void IconControl_DoubleClick(object sender, System.EventArgs e)
		{
			FormPopup popup = new FormPopup();
			popup.AddControl(m_driver.ControlControl);
			popup.Text = m_driver.Name;
			popup.MaximizeBox = false;
			popup.ShowDialog();
		}

		private void OnPowerChanged()
		{
			this.Invalidate();
		}

		private void OnNameChanged(string name)
		{
			labelName.Text = name;
			this.Invalidate();
		}
	}
}
