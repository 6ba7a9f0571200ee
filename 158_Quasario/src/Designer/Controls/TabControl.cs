// The views' own tab strip (TabPageList and TabPage are in TabPageList.cs).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// A strip of tabs along the top with, below it, the control of the selected page (each
	/// TabPage carries the control it shows). Hidden pages get no tab. Clicking a tab selects its
	/// page and raises SelectedTabChanged.
	/// </summary>
	public class TabControl : Panel
	{
		private const int STRIP_HEIGHT = 24;
		private const int TAB_PADDING = 14;

		private readonly TabPageList m_tabs = new TabPageList();
		private readonly TabStrip m_strip;
		private TabPage m_selectedTab;
		private TabControlType m_tabType = TabControlType.Header;
		private bool m_hasTopBorder = true;

		public event SelectedTabChangedEventHandler SelectedTabChanged;

		public TabControl()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			m_strip = new TabStrip(this);
			m_strip.Dock = DockStyle.Top;
			m_strip.Height = STRIP_HEIGHT;
			Controls.Add(m_strip);
			m_tabs.Changed += OnTabsChanged;
		}

		/// <summary>
		/// The pages, in tab order.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TabPageList Tabs
		{
			get { return m_tabs; }
		}

		/// <summary>
		/// The page shown; setting it shows that page (once it is in Tabs) and raises
		/// SelectedTabChanged when it changes.
		/// </summary>
		[Browsable(false), DefaultValue(null)]
		public TabPage SelectedTab
		{
			get { return m_selectedTab; }
			set
			{
				if (m_selectedTab == value)
					return;
				m_selectedTab = value;
				ShowSelectedPage();
				SelectedTabChangedEventHandler handler = SelectedTabChanged;
				if (handler != null && value != null)
					handler(value);
			}
		}

		[DefaultValue(TabControlType.Header)]
		public TabControlType TabType
		{
			get { return m_tabType; }
			set
			{
				m_tabType = value;
				m_strip.Invalidate();
			}
		}

		/// <summary>
		/// A line along the top of the strip.
		/// </summary>
		[DefaultValue(true)]
		public bool HasTopBorder
		{
			get { return m_hasTopBorder; }
			set
			{
				m_hasTopBorder = value;
				m_strip.Invalidate();
			}
		}

		private void OnTabsChanged()
		{
			// A hidden or removed selected page gives way to the first visible one.
			if (m_selectedTab != null && m_tabs.Contains(m_selectedTab) && !m_selectedTab.Visible)
			{
				SelectedTab = FirstVisibleTab();
			}
			else if (m_selectedTab == null)
			{
				TabPage first = FirstVisibleTab();
				if (first != null)
					SelectedTab = first;
			}
			ShowSelectedPage();
		}

		private TabPage FirstVisibleTab()
		{
			foreach (TabPage tab in m_tabs)
			{
				if (tab.Visible)
					return tab;
			}
			return null;
		}

		/// <summary>
		/// Puts the pages' controls in place: the selected page's shown and filling the space below
		/// the strip, the others hidden.
		/// </summary>
		private void ShowSelectedPage()
		{
			SuspendLayout();
			try
			{
				foreach (TabPage tab in m_tabs)
				{
					Control control = tab.Control;
					if (control == null)
						continue;
					bool selected = tab == m_selectedTab && tab.Visible;
					if (control.Parent != this)
					{
						control.Dock = DockStyle.Fill;
						control.Visible = selected;
						Controls.Add(control);
						// Docking goes from the last control added to the first: the strip stays on top.
						control.BringToFront();
					}
					else
					{
						control.Visible = selected;
					}
				}
			}
			finally
			{
				ResumeLayout(true);
			}
			m_strip.Invalidate();
		}

		private void LayoutTabs(Graphics g)
		{
			int x = 2;
			foreach (TabPage tab in m_tabs)
			{
				if (!tab.Visible)
				{
					tab.Bounds = Rectangle.Empty;
					continue;
				}
				Size text = TextRenderer.MeasureText(g, tab.Text ?? string.Empty, BoldFont);
				tab.Bounds = new Rectangle(x, 3, text.Width + TAB_PADDING, STRIP_HEIGHT - 3);
				x += tab.Bounds.Width + 1;
			}
		}

		private Font m_boldFont;

		private Font BoldFont
		{
			get
			{
				if (m_boldFont == null || !m_boldFont.FontFamily.Equals(Font.FontFamily) || m_boldFont.Size != Font.Size)
					m_boldFont = new Font(Font, FontStyle.Bold);
				return m_boldFont;
			}
		}

		private void GetColors(out Color back, out Color tab, out Color selected, out Color text, out Color selectedText)
		{
			switch (m_tabType)
			{
				case TabControlType.Header:
				case TabControlType.HighVisibility:
					back = Color.FromArgb(52, 70, 100); tab = Color.FromArgb(92, 116, 150); selected = SystemColors.Control;
					text = Color.White; selectedText = SystemColors.ControlText;
					break;
				case TabControlType.Palette:
				case TabControlType.SplitButton:
					back = SystemColors.ControlDark; tab = SystemColors.ControlLight; selected = SystemColors.Window;
					text = SystemColors.ControlText; selectedText = SystemColors.ControlText;
					break;
				default:
					back = SystemColors.Control; tab = SystemColors.ControlLight; selected = SystemColors.Window;
					text = SystemColors.ControlText; selectedText = SystemColors.ControlText;
					break;
			}
		}

		private void PaintStrip(Graphics g, Rectangle bounds)
		{
			Color back, tab, selected, text, selectedText;
			GetColors(out back, out tab, out selected, out text, out selectedText);
			using (SolidBrush brush = new SolidBrush(back))
				g.FillRectangle(brush, bounds);

			LayoutTabs(g);
			bool flat = m_tabType == TabControlType.Top_2_Tab_Flat;
			foreach (TabPage page in m_tabs)
			{
				if (!page.Visible)
					continue;
				bool isSelected = page == m_selectedTab;
				Rectangle r = page.Bounds;
				using (SolidBrush brush = new SolidBrush(isSelected ? selected : tab))
				{
					if (flat)
					{
						g.FillRectangle(brush, r);
					}
					else
					{
						using (GraphicsPath path = new GraphicsPath())
						{
							path.AddLine(r.Left, r.Bottom, r.Left, r.Top + 3);
							path.AddArc(r.Left, r.Top, 6, 6, 180, 90);
							path.AddArc(r.Right - 7, r.Top, 6, 6, 270, 90);
							path.AddLine(r.Right - 1, r.Top + 3, r.Right - 1, r.Bottom);
							g.FillPath(brush, path);
							g.DrawPath(SystemPens.ControlDark, path);
						}
					}
				}
				TextRenderer.DrawText(g, page.Text ?? string.Empty, isSelected ? BoldFont : Font, r, isSelected ? selectedText : text,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
			}

			using (Pen pen = new Pen(SystemColors.ControlDark))
			{
				if (m_hasTopBorder)
					g.DrawLine(pen, bounds.Left, bounds.Top, bounds.Right, bounds.Top);
				g.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
			}
		}

		private void ClickStrip(Point location)
		{
			foreach (TabPage tab in m_tabs)
			{
				if (tab.Visible && tab.Bounds.Contains(location))
				{
					SelectedTab = tab;
					return;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_boldFont != null)
			{
				m_boldFont.Dispose();
				m_boldFont = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The strip the tabs are drawn on and clicked in.
		/// </summary>
		private class TabStrip : Control
		{
			private readonly TabControl m_owner;

			public TabStrip(TabControl owner)
			{
				m_owner = owner;
				SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				m_owner.PaintStrip(e.Graphics, ClientRectangle);
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				base.OnMouseDown(e);
				if (e.Button == MouseButtons.Left)
					m_owner.ClickStrip(e.Location);
			}
		}
	}
}
