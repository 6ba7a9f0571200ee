// The shared four-state image button.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// Button that shows one of four images for its state: normal, hot (mouse over), pressed and
	/// disabled. A state without an image falls back to the normal image. The image shown is kept
	/// in Image, so designer code that sets Image directly still works until the state changes.
	/// </summary>
	public class ImageButton : Button
	{
		private Image m_normalImage;
		private Image m_hotImage;
		private Image m_pressedImage;
		private Image m_disabledImage;
		private bool m_hot;
		private bool m_pressed;

		public ImageButton()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			FlatStyle = FlatStyle.Flat;
			FlatAppearance.BorderSize = 0;
			FlatAppearance.MouseOverBackColor = Color.Transparent;
			FlatAppearance.MouseDownBackColor = Color.Transparent;
			BackColor = Color.Transparent;
			TabStop = false;
		}

		[Category("Appearance"), DefaultValue(null)]
		public Image NormalImage
		{
			get { return m_normalImage; }
			set
			{
				m_normalImage = value;
				// The first image given sizes the button, as the wizard buttons have no Size set.
				if (value != null && (Width == 0 || Height == 0 || Size == DefaultSize))
				{
					Size = value.Size;
				}
				UpdateImage();
			}
		}

		[Category("Appearance"), DefaultValue(null)]
		public Image HotImage
		{
			get { return m_hotImage; }
			set { m_hotImage = value; UpdateImage(); }
		}

		[Category("Appearance"), DefaultValue(null)]
		public Image PressedImage
		{
			get { return m_pressedImage; }
			set { m_pressedImage = value; UpdateImage(); }
		}

		[Category("Appearance"), DefaultValue(null)]
		public Image DisabledImage
		{
			get { return m_disabledImage; }
			set { m_disabledImage = value; UpdateImage(); }
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			m_hot = true;
			UpdateImage();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			m_hot = false;
			m_pressed = false;
			UpdateImage();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				m_pressed = true;
				UpdateImage();
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			m_pressed = false;
			UpdateImage();
			base.OnMouseUp(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			if (!Enabled)
			{
				m_hot = false;
				m_pressed = false;
			}
			UpdateImage();
			base.OnEnabledChanged(e);
		}

		/// <summary>
		/// Picks the image for the current state. With no images set at all, Image is left as
		/// the caller gave it.
		/// </summary>
		private void UpdateImage()
		{
			if (m_normalImage == null && m_hotImage == null && m_pressedImage == null && m_disabledImage == null)
			{
				return;
			}

			Image image;
			if (!Enabled)
			{
				image = m_disabledImage ?? m_normalImage;
			}
			else if (m_pressed)
			{
				image = m_pressedImage ?? m_hotImage ?? m_normalImage;
			}
			else if (m_hot)
			{
				image = m_hotImage ?? m_normalImage;
			}
			else
			{
				image = m_normalImage;
			}

			if (!ReferenceEquals(Image, image))
			{
				Image = image;
			}
		}
	}
}
