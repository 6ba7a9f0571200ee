// The keycap preview of the project engraving dialog.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Quasario.Client;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// Draws a keypad button with sample engraving in the chosen finish, text alignment and text
	/// size, so the project-wide engraving settings can be seen before they are applied.
	/// </summary>
	public class KeypadPreview : UserControl
	{
		private const string SampleLine1 = "Lights";
		private const string SampleLine2 = "On";
		private EngravingModel m_model;

		public KeypadPreview()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = Color.White;
			Name = "KeypadPreview";
		}

		/// <summary>
		/// Shows the settings of model; called whenever the settings change.
		/// </summary>
		public void UpdateModel(EngravingModel model)
		{
			m_model = model;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

			string finish = m_model == null ? string.Empty : Convert.ToString(m_model.Finish);
			string alignment = m_model == null ? string.Empty : Convert.ToString(m_model.Alignment);
			string size = m_model == null ? string.Empty : Convert.ToString(m_model.StoredSize);

			Color capColor;
			Color textColor;
			GetFinishColors(finish, out capColor, out textColor);

			// The keypad plate, then one button in its middle.
			var plate = new Rectangle(4, 4, Width - 9, Height - 9);
			using (GraphicsPath platePath = Utility.RoundedRect(plate, 8))
			using (var plateBrush = new SolidBrush(Utility.AdjustBrightness(capColor, 0.85)))
			using (var platePen = new Pen(Color.FromArgb(120, 0, 0, 0)))
			{
				g.FillPath(plateBrush, platePath);
				g.DrawPath(platePen, platePath);
			}

			var cap = new Rectangle(plate.X + plate.Width / 6, plate.Y + plate.Height / 4, plate.Width * 2 / 3, plate.Height / 2);
			using (GraphicsPath capPath = Utility.RoundedRect(cap, 5))
			using (var capBrush = new SolidBrush(capColor))
			using (var capPen = new Pen(Color.FromArgb(160, 0, 0, 0)))
			{
				g.FillPath(capBrush, capPath);
				g.DrawPath(capPen, capPath);
			}

			using (var font = new Font("Arial", GetFontSize(size), FontStyle.Bold))
			using (var brush = new SolidBrush(textColor))
			using (var format = new StringFormat())
			{
				format.LineAlignment = StringAlignment.Center;
				format.Alignment = GetAlignment(alignment);
				var textArea = Rectangle.Inflate(cap, -6, -4);
				g.DrawString(SampleLine1 + Environment.NewLine + SampleLine2, font, brush, textArea, format);
			}
		}

		/// <summary>
		/// Dark finishes (black, graphite, bronze, ...) get white engraving, light ones black.
		/// </summary>
		private static void GetFinishColors(string finish, out Color capColor, out Color textColor)
		{
			string name = finish.ToLowerInvariant();
			if (name.Contains("black") || name.Contains("graphite"))
			{
				capColor = Color.FromArgb(40, 40, 40);
				textColor = Color.White;
			}
			else if (name.Contains("bronze") || name.Contains("brown"))
			{
				capColor = Color.FromArgb(90, 70, 50);
				textColor = Color.White;
			}
			else if (name.Contains("nickel") || name.Contains("silver") || name.Contains("aluminum") || name.Contains("steel"))
			{
				capColor = Color.FromArgb(190, 190, 195);
				textColor = Color.Black;
			}
			else if (name.Contains("almond") || name.Contains("ivory") || name.Contains("biscuit"))
			{
				capColor = Color.FromArgb(240, 232, 210);
				textColor = Color.Black;
			}
			else
			{
				capColor = Color.FromArgb(250, 250, 250);
				textColor = Color.Black;
			}
		}

		private static StringAlignment GetAlignment(string alignment)
		{
			string name = alignment.ToLowerInvariant();
			if (name.Contains("left"))
				return StringAlignment.Near;
			if (name.Contains("right"))
				return StringAlignment.Far;
			return StringAlignment.Center;
		}

		private static float GetFontSize(string size)
		{
			string name = size.ToLowerInvariant();
			if (name.Contains("small"))
				return 7F;
			if (name.Contains("large"))
				return 11F;
			float points;
			if (float.TryParse(name, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out points) && points > 0)
				return Math.Min(14F, Math.Max(6F, points));
			return 9F;
		}
	}
}
