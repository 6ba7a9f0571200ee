// The animated logo drawn on the wizard forms.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// Plays an animated image (an animated GIF) on another control at a fixed position, drawing
	/// each frame in the control's Paint event. A still image is simply drawn once. The animation
	/// stops when the control is disposed.
	/// </summary>
	public class AnimatedImage : IDisposable
	{
		private readonly Image m_image;
		private readonly Control m_owner;
		private readonly Point m_location;
		private bool m_animating;

		public AnimatedImage(Image image, Control owner, int x, int y)
		{
			m_image = image;
			m_owner = owner;
			m_location = new Point(x, y);

			m_owner.Paint += new PaintEventHandler(OnOwnerPaint);
			m_owner.Disposed += new EventHandler(OnOwnerDisposed);

			if (m_image != null && ImageAnimator.CanAnimate(m_image))
			{
				ImageAnimator.Animate(m_image, new EventHandler(OnFrameChanged));
				m_animating = true;
			}
		}

		public Rectangle Bounds
		{
			get { return m_image == null ? Rectangle.Empty : new Rectangle(m_location, m_image.Size); }
		}

		private void OnFrameChanged(object sender, EventArgs e)
		{
			// Frames advance on a timer thread; the repaint is handed to the owner's thread.
			if (m_owner.IsDisposed || !m_owner.IsHandleCreated)
				return;
			try
			{
				m_owner.BeginInvoke(new MethodInvoker(delegate { m_owner.Invalidate(Bounds); }));
			}
			catch (InvalidOperationException)
			{
				// The handle went away between the check and the call.
			}
		}

		private void OnOwnerPaint(object sender, PaintEventArgs e)
		{
			if (m_image == null)
				return;
			if (m_animating)
			{
				ImageAnimator.UpdateFrames(m_image);
			}
			e.Graphics.DrawImage(m_image, Bounds);
		}

		private void OnOwnerDisposed(object sender, EventArgs e)
		{
			Dispose();
		}

		public void Dispose()
		{
			if (m_animating)
			{
				ImageAnimator.StopAnimate(m_image, new EventHandler(OnFrameChanged));
				m_animating = false;
			}
			m_owner.Paint -= new PaintEventHandler(OnOwnerPaint);
			m_owner.Disposed -= new EventHandler(OnOwnerDisposed);
		}
	}
}
