/*
 * Shows one driver's name and light level, and paints a bulb icon whose two images split at a
 * height taken from the driver's last level. The driver constructor subscribes to the driver's
 * OnEvent and NameChanged events, and Dispose removes those handlers again. Handlers that run off
 * the UI thread repost themselves with BeginInvoke. Resize snaps the width to fixed steps. Paint
 * uses that width and the height to choose a 16 or 32 pixel outline and clips the control to it.
 * Double-clicking opens the driver's control in a modal popup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common.Driver;

namespace light {
	public class IconControl : UserControl{
		private Label label1;
		private Label label8;
		private Label labelName;
		/// <summary>
		/// Pixel heights of the part of the bulb that GetDimmedRectangle splits by level: 12 for
		/// the 16 pixel icon and 25 for the 32 pixel icon.
		/// </summary>
		private int smallBulb = 12;
		private int largeBulb = 25;
		private System.ComponentModel.IContainer components;
		private ImageList image32;
		private ImageList image16;
		/// <summary>
		/// m_iHeight is the small icon size, and twice it is the large icon size. m_iWidth is the
		/// width step that Resize snaps to.
		/// </summary>
		private int m_iHeight = 16;
		private int m_iWidth = 200;

		private readonly Driver m_driver;
		private ProgressBar progressLight;
		private System.Drawing.Drawing2D.GraphicsPath m_light32 = new System.Drawing.Drawing2D.GraphicsPath();		
		private System.Drawing.Drawing2D.GraphicsPath m_light16 = new System.Drawing.Drawing2D.GraphicsPath();		
		/// <summary>
		/// Outline of the 32 pixel bulb. ppt32 must have the same number of entries (20): one Start
		/// followed by Line segments, because the GraphicsPath constructor pairs each point with
		/// its type.
		/// </summary>
		private System.Drawing.Point[] pt32 = 
			{ new System.Drawing.Point(11,0), 
				new System.Drawing.Point(10,0), 
				new System.Drawing.Point(9,1),
				new System.Drawing.Point(8,1), 
				new System.Drawing.Point(7,3), 
				new System.Drawing.Point(6,4), 
				new System.Drawing.Point(5,5),
				new System.Drawing.Point(5,16), 
				new System.Drawing.Point(10,21),
				new System.Drawing.Point(10,25),
				new System.Drawing.Point(12,27),
				new System.Drawing.Point(12,30),
				new System.Drawing.Point(13,31),
				new System.Drawing.Point(14,32),
				new System.Drawing.Point(22,32),
				new System.Drawing.Point(25,29),
				new System.Drawing.Point(25,18),
				new System.Drawing.Point(28,15),
				new System.Drawing.Point(28,7),
				new System.Drawing.Point(20,0) };
		private byte[] ppt32 = 
			{ (byte)System.Drawing.Drawing2D.PathPointType.Start, 
				(byte)System.Drawing.Drawing2D.PathPointType.Line, 
				(byte)System.Drawing.Drawing2D.PathPointType.Line, 
				(byte)System.Drawing.Drawing2D.PathPointType.Line,
				(byte)System.Drawing.Drawing2D.PathPointType.Line, 
				(byte)System.Drawing.Drawing2D.PathPointType.Line, 
				(byte)System.Drawing.Drawing2D.PathPointType.Line, 
				(byte)System.Drawing.Drawing2D.PathPointType.Line, 
				(byte)System.Drawing.Drawing2D.PathPointType.Line, 
				(byte)System.Drawing.Drawing2D.PathPointType.Line,
				(byte)System.Drawing.Drawing2D.PathPointType.Line,
				(byte)System.Drawing.Drawing2D.PathPointType.Line,
				(byte)System.Drawing.Drawing2D.PathPointType.Line, 
				(byte)System.Drawing.Drawing2D.PathPointType.Line, 
				(byte)System.Drawing.Drawing2D.PathPointType.Line,
				(byte)System.Drawing.Drawing2D.PathPointType.Line,
				(byte)System.Drawing.Drawing2D.PathPointType.Line,
				(byte)System.Drawing.Drawing2D.PathPointType.Line,
				(byte)System.Drawing.Drawing2D.PathPointType.Line,
				(byte)System.Drawing.Drawing2D.PathPointType.Line};
		/// <summary>
		/// Outline of the 16 pixel bulb. Its 12 points are paired one to one with the 12 types in
		/// ppt16.
		/// </summary>
		private System.Drawing.Point[] pt16 = 
			{ new System.Drawing.Point(4,0), 
				new System.Drawing.Point(1,2), 
				new System.Drawing.Point(1,8), 
				new System.Drawing.Point(4,11), 
				new System.Drawing.Point(4,13), 
				new System.Drawing.Point(7,16), 
				new System.Drawing.Point(10,16), 
				new System.Drawing.Point(13,13), 
				new System.Drawing.Point(13,9), 
				new System.Drawing.Point(14,8), 
				new System.Drawing.Point(14,2),
				new System.Drawing.Point(11,0) };
		private byte[] ppt16 = 
			{ (byte)System.Drawing.Drawing2D.PathPointType.Start, 
				(byte)System.Drawing.Drawing2D.PathPointType.Line, 
				(byte)System.Drawing.Drawing2D.PathPointType.Line, 
				(byte)System.Drawing.Drawing2D.PathPointType.Line, 
				(byte)System.Drawing.Drawing2D.PathPointType.Line, 
				(byte)System.Drawing.Drawing2D.PathPointType.Line, 
				(byte)System.Drawing.Drawing2D.PathPointType.Line, 
				(byte)System.Drawing.Drawing2D.PathPointType.Line, 
				(byte)System.Drawing.Drawing2D.PathPointType.Line, 
				(byte)System.Drawing.Drawing2D.PathPointType.Line,
				(byte)System.Drawing.Drawing2D.PathPointType.Line,
				(byte)System.Drawing.Drawing2D.PathPointType.Line };
		private ToolTip toolTip1;
		/// <summary>
		/// Cached clip regions. Paint builds a new Region only when the control's current Region is
		/// not the same cached instance.
		/// </summary>
		private Region m_region16;
		private Region m_region32;

		/// <summary>
		/// Designer constructor: m_driver stays null and both bulb paths stay empty.
		/// </summary>
		public IconControl() {
			m_driver = null;
			InitializeComponent();
		}

		public IconControl(Driver driver) {
			m_driver = driver;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_driver.GetConnectedState();

			// Replaces the empty field paths with the real outlines before Paint can use them as
			// clip regions.
			m_light32 = new System.Drawing.Drawing2D.GraphicsPath(pt32,ppt32);
			m_light16 = new System.Drawing.Drawing2D.GraphicsPath(pt16,ppt16);
			labelName.Text = m_driver.Name;
			toolTip1.SetToolTip(this.labelName, m_driver.Name);
			// ProgressBar keeps its default range of 0 to 100, so the level must lie in that range
			// or the setter throws.
			progressLight.Value = m_driver.LastLightLevel;
			// These subscriptions keep the control reachable from the driver until Dispose removes
			// them.
			m_driver.OnEvent += new EventHandlerEvent(OnEvent);
			m_driver.NameChanged += new Quasario.Common.Driver.NameChangedEventHandler(OnNameChanged);
			m_driver.GetLightLevel();
		}

		protected override void Dispose( bool disposing ) {
			if (disposing) {
				// Removal matches on target and method, so a new delegate instance removes the
				// handler that the constructor added.
				m_driver.OnEvent		-= new EventHandlerEvent(OnEvent);
				m_driver.NameChanged	-= new Quasario.Common.Driver.NameChangedEventHandler(OnNameChanged);

				if (components != null) 
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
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
			this.labelName.Size = new System.Drawing.Size(513, 16);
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
			this.progressLight.Size = new System.Drawing.Size(513, 16);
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

		/// <summary>
		/// Snaps the width to 32 (icon only), 200, 400 or 600. For example, 150 becomes 32, 350
		/// becomes 200, 450 becomes 400 and 700 becomes 600. Setting Width raises Resize again, but
		/// each snapped value falls into its own bucket, so the second pass leaves it unchanged.
		/// </summary>
		private void IconControl_Resize(object sender, System.EventArgs e) {
			if(this.Width < m_iWidth){
				this.Width = m_iHeight * 2;
				return;
			}
			if((this.Width >= m_iWidth) && (this.Width < (m_iWidth*2))){
				this.Width = m_iWidth;
				return;
			}
			if((this.Width >= (m_iWidth*2)) && (this.Width < (m_iWidth*3))){
				this.Width = m_iWidth * 2;
				return;
			}
			if(this.Width >= (m_iWidth*3)){
				this.Width = m_iWidth * 3;
				return;
			}
		}
        
		/// <summary>
		/// Three layouts: below 32 pixels in either dimension, the 16 pixel icon is clipped to its
		/// outline; below width 200, the 32 pixel icon is clipped to its outline; otherwise the
		/// clip is cleared so the labels and progress bar show. In each layout, Images[0] fills the
		/// area above the level split and Images[1] fills the area below it.
		/// </summary>
		private void IconControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			Rectangle r32 = new Rectangle(0,0,m_iHeight,m_iHeight);
			Rectangle rFull = new Rectangle(0,0,m_iHeight*2,m_iHeight*2);
            
			if((this.Height < (m_iHeight*2)) || (this.Width < (m_iHeight*2)))  {
				// Region comparison is by reference, so switching between layouts reassigns the
				// Region, while repeated paints in one layout reuse the cached instance.
				if (this.Region == null || this.Region != m_region16) this.Region = m_region16 = new Region(m_light16);
				Rectangle dimRect = GetDimmedRectangle(true,true);
				Rectangle onRect = GetDimmedRectangle(true,false);
				e.Graphics.DrawImage(image16.Images[0],onRect ,onRect,GraphicsUnit.Pixel);
				e.Graphics.DrawImage(image16.Images[1],dimRect ,dimRect,GraphicsUnit.Pixel);
			}
			else if(this.Width < m_iWidth) {
                if (this.Region == null || this.Region != m_region32) this.Region = m_region32 = new Region(m_light32);
				Rectangle dimRect = GetDimmedRectangle(false,true);
				Rectangle onRect = GetDimmedRectangle(false,false);
				e.Graphics.DrawImage(image32.Images[0],onRect ,onRect,GraphicsUnit.Pixel);
				e.Graphics.DrawImage(image32.Images[1],dimRect ,dimRect,GraphicsUnit.Pixel);
			}
			else {
				this.Region = null;
				Rectangle dimRect = GetDimmedRectangle(false,true);
				Rectangle onRect = GetDimmedRectangle(false,false);
				e.Graphics.DrawImage(image32.Images[0],onRect ,onRect,GraphicsUnit.Pixel);
				e.Graphics.DrawImage(image32.Images[1],dimRect ,dimRect,GraphicsUnit.Pixel);
			}
            
		}

		/// <summary>
		/// Splits the icon at partB = partA - round(partA * level / 100). For example, a large icon
		/// at level 40 gives 25 - 10 = 15, so full returns (0,15,32,17) and not full returns
		/// (0,0,32,15). At level 0, partB equals partA, and the strip below partA (7 pixels large,
		/// 4 small) is the only area in the full rectangle.
		/// </summary>
		private Rectangle GetDimmedRectangle(bool small,bool full) {
			int height = 0;
			int partA = 0;
			int partB = 0;
			int fullHt = 0;
			if(small){
				partA = smallBulb;
				fullHt = m_iHeight;
			}
			else{
				partA = largeBulb;
				fullHt = m_iHeight *2;
			}
			if(m_driver.LastLightLevel!=0) { 
				float level = m_driver.LastLightLevel;
				float level1 = level/100f;
				// Convert.ToInt32 rounds halves to even: 25 * 0.5 = 12.5 gives 12.
				height = Convert.ToInt32(partA * level1);
			}
			else {
				height = 0;
			}
			partB = partA - height;
			if(full)
				return new Rectangle(0,partB,fullHt,fullHt-partB);
			else
				return new Rectangle(0,0,fullHt,partB);
		}

		/// <summary>
		/// ShowDialog blocks until the popup closes. The popup hosts the driver's ControlControl
		/// and is titled with the driver name.
		/// </summary>
		private void IconControl_DoubleClick(object sender, System.EventArgs e) {
			FormPopup form = new FormPopup();
			form.AddControl(m_driver.ControlControl);
			form.Text = m_driver.Name;

			form.MaximizeBox = false;
			form.ShowDialog();
		}

		/// <summary>
		/// The driver may raise this handler on another thread. BeginInvoke queues the call on the
		/// UI thread and returns at once. Only LEVEL_CHANGED is handled, and val goes straight to
		/// the 0 to 100 progress bar.
		/// </summary>
		private void OnEvent( Event e, int val ) {
			if( InvokeRequired ) {
				BeginInvoke(new EventHandlerEvent(OnEvent), new object[] { e, val });
				return;
			}

			if( Event.LEVEL_CHANGED == e ) {
				this.progressLight.Value = val;
			}
		}

		/// <summary>
		/// Same marshalling as OnEvent. Invalidate repaints the control after the label and tooltip
		/// change.
		/// </summary>
		private void OnNameChanged( String name ) {
			if( InvokeRequired ) {
				BeginInvoke(new Quasario.Common.Driver.NameChangedEventHandler(OnNameChanged), new object[] { name });
					return;
			}

			this.labelName.Text = name;
			this.toolTip1.SetToolTip(this.labelName, name);
			this.Invalidate();
		}
	}
}
