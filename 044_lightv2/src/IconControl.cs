/*
 * A Windows Forms control that shows a light driver's name and brightness level as a label and a
 * progress bar, next to a bulb picture whose lit part grows from the bottom as brightness rises.
 * The driver constructor fills the labels, then subscribes to brightness and name-change events;
 * Dispose removes those subscriptions. Both handlers switch to the UI thread, update the labels,
 * and invalidate so that Paint redraws the bulb from the current brightness. Resize snaps the
 * width to fixed steps, Paint picks the large or small bulb, and a double-click opens the driver's
 * own control in a modal popup.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common;
using System.Drawing.Drawing2D;

namespace light_v2
{
	public class IconControl : System.Windows.Forms.UserControl
	{

		/// <summary>
		/// Heights in pixels of the area that can light up inside the 16-pixel and 32-pixel bulb
		/// images.
		/// </summary>
		private int smallBulb = 12;
		private int largeBulb = 25;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label labelName;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList image32;
		private System.Windows.Forms.ImageList image16;
		/// <summary>
		/// Base slot sizes: a slot is m_iHeight tall, and m_iWidth is the width step that Resize
		/// snaps to.
		/// </summary>
		private int m_iHeight = 16;
		private int m_iWidth = 200;
		private GraphicsPath m_light32 = new GraphicsPath();
		private GraphicsPath m_light16 = new GraphicsPath();

		private readonly Driver	m_driver = null;
		private System.Windows.Forms.ProgressBar progressLight;
		private System.Windows.Forms.ToolTip toolTip1;
		private Point[] pt32 = new Point[] { 
											   new Point(11, 0),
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

		/// <summary>
		/// Point types for pt32: the first 0 starts the figure and each 1 draws a line to the next
		/// point, giving one closed bulb outline.
		/// </summary>
		private byte[] ppt32 = new byte[] {
											  0,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1
										  };

		private Point[] pt16 = new Point[] { 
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

		private byte[] ppt16 = new byte[] {
											  0,1,1,1,1,1,1,1,1,1,1,1
										  };

		public IconControl()
		{
			this.m_driver = null;	// default constructor for component use
			InitializeComponent();
		}

		public IconControl(Driver driver)
		{
			this.m_driver = driver;

			InitializeComponent();
			m_driver.GetConnectedState();

			// Both outlines are built only here; the parameterless constructor keeps the empty
			// paths set by the field initializers.
			m_light32 = new GraphicsPath(pt32, ppt32);
			m_light16 = new GraphicsPath(pt16, ppt16);

			labelName.Text = m_driver.Name;
			toolTip1.SetToolTip(labelName, m_driver.Name);
			progressLight.Value = System.Convert.ToInt32(m_driver.LightBrightness.Current);

			m_driver.LightBrightness.PropertyIntEvent 		+= new PropertyIntChangedEvent(OnEvent);
			m_driver.NameChanged							+= new Quasario.Common.Driver.NameChangedEventHandler(OnNameChanged);

			// The handlers are attached before this call, so any level or name event it raises is
			// already handled.
			m_driver.GetState();
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				// A new delegate with the same target and method compares equal, so this removes
				// the handler added in the constructor.
				m_driver.LightBrightness.PropertyIntEvent 		-= new PropertyIntChangedEvent(OnEvent);
				m_driver.NameChanged		-= new Quasario.Common.Driver.NameChangedEventHandler(OnNameChanged);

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
			this.label1 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.labelName = new System.Windows.Forms.Label();
			this.image32 = new System.Windows.Forms.ImageList(this.components);
			this.image16 = new System.Windows.Forms.ImageList(this.components);
			this.progressLight = new System.Windows.Forms.ProgressBar();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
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
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(32, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(40, 16);
			this.label8.TabIndex = 10;
			this.label8.Text = "Level:";
			// 
			// labelName
			// 
			this.labelName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelName.AutoEllipsis = true;
			this.labelName.Location = new System.Drawing.Point(72, 0);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(514, 16);
			this.labelName.TabIndex = 12;
			// 
			// image32
			// 
			this.image32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image32.ImageStream")));
			this.image32.TransparentColor = System.Drawing.Color.White;
			this.image32.Images.SetKeyName(0, "");
			this.image32.Images.SetKeyName(1, "");
			// 
			// image16
			// 
			this.image16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image16.ImageStream")));
			this.image16.TransparentColor = System.Drawing.Color.Transparent;
			this.image16.Images.SetKeyName(0, "");
			this.image16.Images.SetKeyName(1, "");
			// 
			// progressLight
			// 
			this.progressLight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.progressLight.Location = new System.Drawing.Point(72, 16);
			this.progressLight.Name = "progressLight";
			this.progressLight.Size = new System.Drawing.Size(514, 16);
			this.progressLight.TabIndex = 17;
			// 
			// IconControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.progressLight);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label1);
			this.Name = "IconControl";
			this.Size = new System.Drawing.Size(600, 32);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.IconControl_Paint);
			this.DoubleClick += new System.EventHandler(this.IconControl_DoubleClick);
			this.Resize += new System.EventHandler(this.IconControl_Resize);
			this.ResumeLayout(false);

		}
		#endregion

		#region REGION: Drawing

		/// <summary>
		/// Snaps the width to a step, with m_iWidth 200 and m_iHeight 16: 150 becomes 32 (bulb
		/// only), 350 becomes 200, 500 becomes 400, and 700 or more becomes 600.
		/// </summary>
		private void IconControl_Resize(object sender, System.EventArgs e)
		{
			if (this.Width < this.m_iWidth)
			{
				this.Width = this.m_iHeight * 2;
			}
			else if (this.Width < this.m_iWidth * 2)
			{
				this.Width = this.m_iWidth;
			}
			else if (this.Width < this.m_iWidth * 3)
			{
				this.Width = this.m_iWidth * 2;
			}
			else if (this.Width >= this.m_iWidth * 3)
			{
				this.Width = this.m_iWidth * 3;
			}
		}


		private void IconControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Rectangle rectangle16 = new Rectangle(0, 0, this.m_iHeight, this.m_iHeight);
			Rectangle rectangle32 = new Rectangle(0, 0, this.m_iHeight * 2, this.m_iHeight * 2);

			// if two slots high then draw the large light
			if (this.Height >= this.m_iHeight * 2 && this.Width >= this.m_iHeight * 2)
			{
				if (this.Width < this.m_iWidth)
				{
					// draw the large bulb clipped to its outline
					this.Region = new Region(this.m_light32);
					Rectangle onRect = GetDimmedRectangle(false, true);
					Rectangle offRect = GetDimmedRectangle(false, false);
					// The source and destination rectangles match, so each image is drawn in place
					// over just its own band: the unlit image on top and the lit image below.
					e.Graphics.DrawImage(this.image32.Images[0], offRect, offRect, GraphicsUnit.Pixel);
					e.Graphics.DrawImage(this.image32.Images[1], onRect, onRect, GraphicsUnit.Pixel);

				}
				else
				{
					this.Region = (Region) null;
					Rectangle onRect = GetDimmedRectangle(false, true);
					Rectangle offRect = GetDimmedRectangle(false, false);
					e.Graphics.DrawImage(this.image32.Images[0], offRect, offRect, GraphicsUnit.Pixel);
					e.Graphics.DrawImage(this.image32.Images[1], onRect, onRect, GraphicsUnit.Pixel);
				}
			}
			else
			{
				//  draw the smaller bulb
				this.Region = new Region(this.m_light16);
				Rectangle onRect = GetDimmedRectangle(true, true);
				Rectangle offRect = GetDimmedRectangle(true, false);

				e.Graphics.DrawImage(this.image16.Images[0], offRect, offRect, GraphicsUnit.Pixel);
				e.Graphics.DrawImage(this.image16.Images[1], onRect, onRect, GraphicsUnit.Pixel);

			}
		}

		/// <summary>
		/// Splits the bulb at a height set by brightness and returns the lit band when full is
		/// true, otherwise the unlit band above it. For the small bulb at 50%, the lit height is 6
		/// of 12, so the unlit band is (0,0,16,6) and the lit band is (0,6,16,10). For the large
		/// bulb at 40%, the lit height is 10 of 25, so the bands are (0,0,32,15) and (0,15,32,17).
		/// </summary>
		private Rectangle GetDimmedRectangle(bool small, bool full)
		{
			int onHeight = 0;
			int bulbHeight = 0;
			int offHeight = 0;
			int size = 0;

			if (small)
			{
				bulbHeight = this.smallBulb;
				size = this.m_iHeight;

			}
			else
			{
				bulbHeight = this.largeBulb;
				size = this.m_iHeight * 2;
			}

			if (0 != this.m_driver.LightBrightness.Current)
			{
				// Convert.ToInt32 on a decimal rounds halves to even, so 25 × 0.5 = 12.5 becomes
				// 12.
				onHeight = System.Convert.ToInt32(bulbHeight * (decimal)(this.m_driver.LightBrightness.Current / 100m));
			}
			else
			{
				onHeight = 0;
			}
			
			offHeight = bulbHeight - onHeight;

			if (full)
			{
				return new Rectangle(0, offHeight, size, size - offHeight);
			}
			else
			{
				return new Rectangle(0, 0, size, offHeight);
			}
		}
		#endregion Drawing

		#region REGION: Popup

		private void IconControl_DoubleClick(object sender, System.EventArgs e)
		{
			Quasario.Common.Driver.FormPopup	f = new Quasario.Common.Driver.FormPopup();
			f.AddControl(this.m_driver.ControlControl);
			f.Text = this.m_driver.Name;
			
			// Don't allow the form to be maximized
			f.MaximizeBox = false;
			
			// ShowDialog blocks until the popup closes, so only one popup can be open from this
			// control at a time.
			f.ShowDialog();
		}
		#endregion Popup

		#region REGION: DriverWorks Expansion

		/// <summary>
		/// Driver events can arrive on another thread, so the call is queued with BeginInvoke and
		/// runs again on the UI thread, where it takes the else branch. Only LIGHT_LVL is acted on;
		/// other properties are ignored.
		/// </summary>
		private void OnEvent(Gen3Properties e, int val)
		{
			// This call is asynchronous and must be invoked
			if(InvokeRequired)
				BeginInvoke(new PropertyIntChangedEvent(OnEvent), new object[]{e, val});
			else
			{
				switch(e)
				{
					case Gen3Properties.LIGHT_LVL:
						this.progressLight.Value = val;
						this.Invalidate();
						break;
				}
			}
		}
		

		/// <summary>
		/// Uses the same UI-thread pattern as OnEvent; it keeps the label and its tooltip in step,
		/// so a name cut off by the ellipsis can still be read in full.
		/// </summary>
		private void OnNameChanged(string name)
		{
			if (InvokeRequired)
				BeginInvoke(new Quasario.Common.Driver.NameChangedEventHandler(OnNameChanged), new object[]{name});
			else
			{
				labelName.Text = name;
				toolTip1.SetToolTip(labelName, name);
				this.Invalidate();
			}
		}
		#endregion DriverWorks Expansion
	}
}
