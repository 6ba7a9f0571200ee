// The preview tile of one keypad button in the engraving review (DeviceButtonControls makes the
// tiles, EditEngravingViewModel outlines the one clicked).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Designer.Design.util
{
	/// <summary>
	/// Shows a button's picture; while ShowBorder is set it is outlined in BorderColor to mark it
	/// as the button being edited.
	/// </summary>
	public class EngravingImageControl : Control
	{
		private Image m_image;
		private Color m_borderColor = Color.Black;
		private bool m_showBorder;

		public EngravingImageControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			Cursor = Cursors.Hand;
		}

		[DefaultValue(null)]
		public Image Image
		{
			get { return m_image; }
			set
			{
				m_image = value;
				Invalidate();
			}
		}

		public Color BorderColor
		{
			get { return m_borderColor; }
			set
			{
				m_borderColor = value;
				Invalidate();
			}
		}

		[DefaultValue(false)]
		public bool ShowBorder
		{
			get { return m_showBorder; }
			set
			{
				m_showBorder = value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_image != null)
			{
				e.Graphics.DrawImage(m_image, 0, 0, m_image.Width, m_image.Height);
			}
			if (m_showBorder)
			{
				using (Pen pen = new Pen(m_borderColor, 2))
				{
					e.Graphics.DrawRectangle(pen, 1, 1, Width - 2, Height - 2);
				}
			}
		}
	}
}
