/*
 * A control that shows the latest video frame, or a splash image or a black fill when it has no
 * frame. Setting LastFrame or calling ClearViewport sets a small state (Empty, BeginDrawFrame,
 * EndDrawFrame) and invalidates the control, and OnPaint chooses what to draw from that state.
 * Setting ImageRes resizes the control to fit one of three fixed resolutions.
 */
namespace camera
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class CameraViewport
		: Control
	{
		private ViewportState state;
		private Bitmap lastFrame;
		private Bitmap splash;
		private ImageResolution videoResolution;
		private IContainer components;

		public CameraViewport()
		{
			this.InitializeComponent();
			this.lastFrame = null;
			this.state = ViewportState.Empty;
			// With these styles all drawing is done in OnPaint into an off-screen buffer, which
			// cuts flicker when frames are replaced often.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public Bitmap Splash
		{
			get
			{
				return this.splash;
			}

			set
			{
				// Keeps its own copy, so later changes to the caller's bitmap, or its disposal, do
				// not reach the splash. Setting null removes the splash.
				this.splash = value != null ? new Bitmap(value) : null;
			}
		}

		public ImageResolution ImageRes
		{
			get
			{
				return this.videoResolution;
			}

			set
			{
				this.videoResolution = value;
				// For example, Res_320x240 makes the control 320 by 240. A value not listed keeps
				// the current size, but it is still stored and a repaint is still requested.
				switch (this.videoResolution)
				{
					case ImageResolution.Res_640x480:
						this.Width = 640;
						this.Height = 480;
						break;

					case ImageResolution.Res_320x240:
						this.Width = 320;
						this.Height = 240;
						break;

					case ImageResolution.Res_192x144:
						this.Width = 192;
						this.Height = 144;
						break;
				}

				this.Invalidate();
			}
		}

		public Bitmap LastFrame
		{
			get
			{
				return this.lastFrame;
			}

			set
			{
				// Unlike Splash, the frame is kept by reference and is not copied. A null value
				// returns the control to the empty view.
				this.lastFrame = value;
				this.state = this.lastFrame == null ? ViewportState.Empty : ViewportState.BeginDrawFrame;
				this.Invalidate();
			}
		}

		public void ClearViewport()
		{
			this.lastFrame = null;
			this.state = ViewportState.Empty;
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);

			// Once a frame is drawn the state becomes EndDrawFrame, and later repaints draw
			// that same frame again until LastFrame is set again.
			switch (this.state)
			{
				case ViewportState.Empty:
					this.PaintEmptyViewport(pe);
					break;

				case ViewportState.BeginDrawFrame:
					this.PaintFrameViewport(pe);
					break;

				case ViewportState.EndDrawFrame:
					this.PaintFrameViewport(pe);
					break;
			}
		}

		private void PaintImage(PaintEventArgs pe, Bitmap bmp)
		{
			// The image is stretched into a rectangle inset by one pixel on each side. For a
			// 320x240 control it is drawn at (1,1) with size 318x238.
			Rectangle rec = new Rectangle(1, 1, this.Width - 2, this.Height - 2);
			try
			{
				// Any exception from DrawImage is swallowed, so a failed draw leaves the area as
				// it was and does not end the paint.
				pe.Graphics.DrawImage(bmp, rec);
			}
			catch (Exception)
			{
			}
		}

		protected void PaintEmptyViewport(PaintEventArgs pe)
		{
			if (this.splash == null)
			{
				Rectangle rec = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
				Brush brush = new SolidBrush(Color.Black);
				pe.Graphics.FillRectangle(brush, rec);
				brush.Dispose();
			}
			else
			{
				this.PaintImage(pe, this.splash);
			}
		}

		protected void PaintFrameViewport(PaintEventArgs pe)
		{
			// Guard in case the state says a frame is present but none is stored.
			if (this.lastFrame == null)
			{
				return;
			}

			this.PaintImage(pe, this.lastFrame);
			this.state = ViewportState.EndDrawFrame;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
