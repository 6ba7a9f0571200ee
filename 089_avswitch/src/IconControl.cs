/*
 * Shows the driver's name in a row of labels and paints a two-part bulb icon from two image lists.
 * Paint picks a 16-pixel shaped icon, a 32-pixel shaped icon, or an unshaped full row, depending
 * on the control's size. Resize snaps the width to fixed steps so that one of these layouts always
 * applies. A double-click opens the driver's ControlControl in a modal popup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using Quasario.Common;
using Quasario.Common.Driver;


namespace avswitch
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
		private readonly Driver m_driver;
		private System.Windows.Forms.ImageList image32;
		private System.Windows.Forms.ImageList image16;

		/// <summary>
		/// Pixel rows where the small and large icons divide into their upper (empty) and lower
		/// (full) parts.
		/// </summary>
		private int smallBulb = 12;
		private int largeBulb = 25;
		/// <summary>
		/// Side of the small icon; twice this value is the large icon's side. m_iWidth is the width
		/// step that Resize snaps to.
		/// </summary>
		private int m_iHeight = 16;
		private int m_iWidth = 200;

		private GraphicsPath m_avswitch32 = new GraphicsPath();
		private GraphicsPath m_avswitch16 = new GraphicsPath();
		/// <summary>
		/// Outline of the 32-pixel icon, used as the control's Region. Each point needs one
		/// matching type in ppt32, and both arrays hold 20 entries.
		/// </summary>
		private Point[] pt32 = 
		{		
			new Point(11,0),
			new Point(10,0),
			new Point(9,1),
			new Point(8,1),
			new Point(7,3),
			new Point(6,4),

			new Point(5,5),
			new Point(5,16),
			new Point(10,21),
			new Point(10,25),
			new Point(12,27),
			new Point(12,30),
			new Point(13,31),
			new Point(14,32),
			new Point(22,32),
			new Point(25,29),
			new Point(25,18),
			new Point(28,15),
			new Point(28,7),
			new Point(20,0)

		};

		private byte[] ppt32 = 
		{
			(byte)PathPointType.Start,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,

			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line

		};


		/// <summary>
		/// Outline of the 16-pixel icon; pt16 and ppt16 both hold 12 entries.
		/// </summary>
		private Point[] pt16 =
			{
				new Point(4,0),
				new Point(1,2),
				new Point(1,8),
				new Point(4,11),
				new Point(4,13),
				new Point(7,16),
				new Point(10,16),
				new Point(13,13),
				new Point(13,9),
				new Point(14,8),
				new Point(14,2),
				new Point(11,0)
			};

		private byte[] ppt16 = 
		{
			(byte)PathPointType.Start,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line,
			(byte)PathPointType.Line
			
		};

		public IconControl(Driver driver)
		{
			InitializeComponent();

			m_driver=driver;

			// These replace the empty paths from the field initializers; GraphicsPath needs the
			// point and type arrays to be the same length.
			m_avswitch32 = new GraphicsPath(pt32,ppt32);
			m_avswitch16 = new GraphicsPath(pt16,ppt16);

			labelName.Text = m_driver.Name;
			labelModel.Text = "Not Implemented";
			labelManufacturer.Text = "Not Implemented";
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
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
			this.label3.Size = new System.Drawing.Size(72, 16);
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
			this.image32.TransparentColor = System.Drawing.Color.White;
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

		private void IconControl_Resize(object sender, System.EventArgs e)
		{
			// Width 150 becomes 32, 250 becomes 200, 450 becomes 400, and 700 becomes 600. Setting
			// Width raises Resize again, but each snapped value maps to itself, so the handler
			// settles after one extra pass.
			if (this.Width < m_iWidth)
				this.Width = m_iHeight * 2;
			else if (this.Width < m_iWidth * 2)
				this.Width = m_iWidth;
			else if (this.Width < (m_iWidth * 3))
				this.Width = m_iWidth * 2;
			else if (this.Width >= (m_iWidth * 3))
				this.Width = m_iWidth * 3;
			this.Invalidate();
		}

		/// <summary>
		/// Region is reassigned on every paint, so the shape follows the current size without
		/// needing separate bookkeeping.
		/// </summary>
		private void IconControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// are we small?
			if ((this.Height < (m_iHeight*2)) || (this.Width < (m_iHeight*2)))
			{
				// shape it
				this.Region = new Region(m_avswitch16);

				// get smaller rectangles
				Rectangle r1full = this.GetDimmedRectangle(true, true);
				// Image 0 supplies the upper (empty) rows and image 1 the lower (full) rows;
				// source and destination rectangles match, so each image is clipped rather than
				// scaled.
				Rectangle r1empty = this.GetDimmedRectangle(true, false);

				// paint the rect
				e.Graphics.DrawImage(image16.Images[0], r1empty, r1empty, System.Drawing.GraphicsUnit.Pixel);
				e.Graphics.DrawImage(image16.Images[1], r1full, r1full, System.Drawing.GraphicsUnit.Pixel);
			}
			else if (this.Width < m_iWidth)
			{
				// shape it
				this.Region = new Region(m_avswitch32);

				// get smaller rectangles
				Rectangle rfull = GetDimmedRectangle(false, true);
				// The 32-pixel images are drawn at the top-left whether or not the control is
				// shaped.
				Rectangle rempty = GetDimmedRectangle(false, false);

				e.Graphics.DrawImage(image32.Images[0], rempty, rempty, System.Drawing.GraphicsUnit.Pixel);
				e.Graphics.DrawImage(image32.Images[1], rfull, rfull, System.Drawing.GraphicsUnit.Pixel);
			}
			else
			{
				// no shape
				this.Region = null;

				// get smaller rectangles
				Rectangle rfull = GetDimmedRectangle(false, true);
				Rectangle rempty = GetDimmedRectangle(false, false);

				e.Graphics.DrawImage(image32.Images[0], rempty, rempty, System.Drawing.GraphicsUnit.Pixel);
				e.Graphics.DrawImage(image32.Images[1], rfull, rfull, System.Drawing.GraphicsUnit.Pixel);

			}
		}

		/// <summary>
		/// For the small icon, the full part is (0,12,16,4) and the empty part is (0,0,16,12). For
		/// the large icon they are (0,25,32,7) and (0,0,32,25). iStart stays 0, so iBulbHeight
		/// equals the bulb row.
		/// </summary>
		private Rectangle GetDimmedRectangle(bool small, bool full)
		{
			int iStart = 0;
			int iBulb = 0;
			int iHeight = 0;

			int iBulbHeight = 0;

			if (small)
			{
				iBulb = smallBulb;
				iHeight = m_iHeight;
			}
			else
			{
				iBulb = largeBulb;
				iHeight = m_iHeight*2;
			}

			iBulbHeight = iBulb - iStart;

			if (full)
				return new Rectangle(0, iBulbHeight, iHeight, iHeight - iBulbHeight);
			else
				return new Rectangle(0, 0, iHeight, iBulbHeight);
		}

		/// <summary>
		/// ShowDialog blocks until the popup closes; the driver's ControlControl is placed inside
		/// it each time.
		/// </summary>
		private void IconControl_DoubleClick(object sender, System.EventArgs e)
		{
			FormPopup fp = new FormPopup();
			fp.AddControl(m_driver.ControlControl);
			fp.Text = m_driver.Name;
			fp.MaximizeBox = false;
			fp.ShowDialog();                                                 
		}
	}
}
