// The shaded header and background panel of the designer's views.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// The look of a GradientPanel. The names are those the views use; several share one look
	/// (header, sub-header, light, dark, blue or plain), as GradientPanel.GetStyle tells.
	/// </summary>
	public enum GradientPanelType
	{
		Header = 0,
		SubHeader,
		Light,
		Dark,
		Blue,
		Plain,

		HEADER, Header1, HeaderPanel, HeaderPrimary, Title, TopNavBar, CategoryHeader, PropertyViewHeader,
		Main, Primary, GRADIENTPANELTYPE_LARGE, Reports, ToolWindow, SystemColors_ActiveCaption, Top_Linear,

		Subheader, SubHeading, SUBHEAD, Header2, HorizontalListHeader, PropertyViewRowHeader, Subbed, Small,
		Style2,

		LightPanel, LightSideBar, Sidebar, GroupLight, MediumToWhite, WhiteToBlue, InMediumBackground,
		InLargeBackground, Control_Tab_UnactiveBackground, NonActive, Independent, LinearHorizontal,
		Horizontal, HorizontalAuthoringArea, MainArea, ObjectView,

		DarkBlue, GroupDark, BlackDiagonalTop, BlackToBlueDiagonalTop, ThinToDark, LightToDark,
		Control_Tab_ActiveBackground, Dependent, Parent, Scene, Discovery, LoadProfile, DoubleStroke,
		RoundTop, TwoColor, SingleGradient, Direction, Path,

		MediumBlue,

		PlainBackground, Basic, Normal, Standard, Panel, Control, ControlBox, ControlDefault, Custom,
	}

	/// <summary>
	/// A panel filled with a top-to-bottom gradient of its PanelType, with optional border lines
	/// at the top and bottom, that writes its Text at the left (bold on headers). Child controls
	/// (buttons, labels) sit on it as on any panel.
	/// </summary>
	public class GradientPanel : Panel
	{
		private GradientPanelType m_panelType = GradientPanelType.Header;
		private bool m_hasTopBorder;
		private bool m_hasBottomBorder = true;

		public GradientPanel()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			ApplyStyle();
		}

		[Category("Appearance"), DefaultValue(GradientPanelType.Header)]
		public GradientPanelType PanelType
		{
			get { return m_panelType; }
			set
			{
				m_panelType = value;
				ApplyStyle();
				Invalidate();
			}
		}

		[Category("Appearance"), DefaultValue(false)]
		public bool HasTopBorder
		{
			get { return m_hasTopBorder; }
			set
			{
				m_hasTopBorder = value;
				Invalidate();
			}
		}

		[Category("Appearance"), DefaultValue(true)]
		public bool HasBottomBorder
		{
			get { return m_hasBottomBorder; }
			set
			{
				m_hasBottomBorder = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The caption written on the panel.
		/// </summary>
		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				Invalidate();
			}
		}

		private enum Look { Header, SubHeader, Light, Dark, Blue, Plain }

		private static Look GetLook(GradientPanelType type)
		{
			if (type <= GradientPanelType.Plain)
				return (Look)(int)type;
			if (type < GradientPanelType.Subheader)
				return Look.Header;
			if (type < GradientPanelType.LightPanel)
				return Look.SubHeader;
			if (type < GradientPanelType.DarkBlue)
				return Look.Light;
			if (type < GradientPanelType.MediumBlue)
				return Look.Dark;
			if (type < GradientPanelType.PlainBackground)
				return Look.Blue;
			return Look.Plain;
		}

		/// <summary>
		/// The colours of a look: gradient top and bottom, border line, caption and whether the
		/// caption is bold.
		/// </summary>
		private static void GetColors(Look look, out Color top, out Color bottom, out Color border, out Color text, out bool bold)
		{
			switch (look)
			{
				case Look.Header:
					top = Color.FromArgb(92, 116, 150); bottom = Color.FromArgb(52, 70, 100);
					border = Color.FromArgb(32, 44, 64); text = Color.White; bold = true;
					break;
				case Look.SubHeader:
					top = Color.FromArgb(236, 240, 246); bottom = Color.FromArgb(200, 210, 224);
					border = Color.FromArgb(150, 162, 180); text = Color.FromArgb(32, 44, 64); bold = true;
					break;
				case Look.Light:
					top = Color.White; bottom = Color.FromArgb(228, 232, 238);
					border = Color.FromArgb(180, 188, 200); text = SystemColors.ControlText; bold = false;
					break;
				case Look.Dark:
					top = Color.FromArgb(70, 70, 76); bottom = Color.FromArgb(28, 28, 32);
					border = Color.Black; text = Color.White; bold = true;
					break;
				case Look.Blue:
					top = Color.FromArgb(120, 160, 214); bottom = Color.FromArgb(70, 112, 176);
					border = Color.FromArgb(40, 70, 120); text = Color.White; bold = true;
					break;
				default:
					top = SystemColors.Control; bottom = SystemColors.Control;
					border = SystemColors.ControlDark; text = SystemColors.ControlText; bold = false;
					break;
			}
		}

		private void ApplyStyle()
		{
			Color top, bottom, border, text;
			bool bold;
			GetColors(GetLook(m_panelType), out top, out bottom, out border, out text, out bold);
			ForeColor = text;
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			Color top, bottom, border, text;
			bool bold;
			GetColors(GetLook(m_panelType), out top, out bottom, out border, out text, out bold);

			Rectangle rect = ClientRectangle;
			if (rect.Width <= 0 || rect.Height <= 0)
				return;

			if (top == bottom)
			{
				using (SolidBrush brush = new SolidBrush(top))
					e.Graphics.FillRectangle(brush, rect);
			}
			else
			{
				using (LinearGradientBrush brush = new LinearGradientBrush(rect, top, bottom, LinearGradientMode.Vertical))
					e.Graphics.FillRectangle(brush, rect);
			}

			using (Pen pen = new Pen(border))
			{
				if (m_hasTopBorder)
					e.Graphics.DrawLine(pen, rect.Left, rect.Top, rect.Right, rect.Top);
				if (m_hasBottomBorder)
					e.Graphics.DrawLine(pen, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (string.IsNullOrEmpty(Text))
				return;

			Color top, bottom, border, text;
			bool bold;
			GetColors(GetLook(m_panelType), out top, out bottom, out border, out text, out bold);

			Rectangle textRect = new Rectangle(6, 0, Math.Max(0, ClientSize.Width - 12), ClientSize.Height);
			TextFormatFlags flags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
			if (bold)
			{
				using (Font font = new Font(Font, FontStyle.Bold))
					TextRenderer.DrawText(e.Graphics, Text, font, textRect, ForeColor, flags);
			}
			else
			{
				TextRenderer.DrawText(e.Graphics, Text, Font, textRect, ForeColor, flags);
			}
		}
	}
}
