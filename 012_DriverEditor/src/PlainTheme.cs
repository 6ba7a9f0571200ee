// Plain docking theme for DockPanelSuite 3.1.1, whose own default theme is internal: draws pane
// captions and tabs as plain text boxes, and leaves out auto-hide strips and drag indicators.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DriverEditor
{
    public class PlainTheme : ThemeBase
    {
        public PlainTheme()
        {
            Extender.AutoHideStripFactory = new Factory();
            Extender.AutoHideWindowFactory = new Factory();
            Extender.DockIndicatorFactory = new Factory();
            Extender.DockOutlineFactory = new Factory();
            Extender.DockPaneCaptionFactory = new Factory();
            Extender.DockPaneSplitterControlFactory = new Factory();
            Extender.DockPaneStripFactory = new Factory();
            Extender.DockWindowFactory = new Factory();
            Extender.PaneIndicatorFactory = new Factory();
            Extender.PanelIndicatorFactory = new Factory();
            Extender.WindowSplitterControlFactory = new Factory();
        }

        private class Factory : DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IDockIndicatorFactory, DockPanelExtender.IDockOutlineFactory,
            DockPanelExtender.IDockPaneCaptionFactory, DockPanelExtender.IDockPaneSplitterControlFactory,
            DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockWindowFactory,
            DockPanelExtender.IPaneIndicatorFactory, DockPanelExtender.IPanelIndicatorFactory,
            DockPanelExtender.IWindowSplitterControlFactory
        {
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new PlainAutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new DockPanel.AutoHideWindowControl(panel); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler) { return new DockPanel.DockDragHandler.DockIndicator(handler); }
            public DockOutlineBase CreateDockOutline() { return new PlainOutline(); }
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new PlainCaption(pane); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new PlainStrip(pane); }
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new PlainDockWindow(dockPanel, dockState); }
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new NoIndicator(); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new NoIndicator(); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new PlainSplitter(host); }
        }

        private class PlainDockWindow : DockWindow
        {
            public PlainDockWindow(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }
        }

        private class PlainSplitter : SplitterBase
        {
            private readonly ISplitterHost host;
            public PlainSplitter(ISplitterHost host) { this.host = host; }
            protected override int SplitterSize { get { return 4; } }
            protected override void StartDrag() { host.DockPanel.BeginDrag(host, Parent.RectangleToScreen(Bounds)); }
        }

        private class PlainOutline : DockOutlineBase
        {
            protected override void OnShow() { }
            protected override void OnClose() { }
        }

        private class NoIndicator : DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
        {
            public DockStyle HitTest(Point pt) { return DockStyle.None; }
            public DockStyle Status { get; set; }
            public int Bottom { get { return 0; } }
            public Rectangle ClientRectangle { get { return Rectangle.Empty; } }
            public GraphicsPath DisplayingGraphicsPath { get { return new GraphicsPath(); } }
            public int Height { get { return 0; } }
            public int Left { get { return 0; } }
            public Point Location { get; set; }
            public int Right { get { return 0; } }
            public int Top { get { return 0; } }
            public bool Visible { get; set; }
            public int Width { get { return 0; } }
            public Rectangle Bounds { get { return Rectangle.Empty; } }
        }

        private class PlainAutoHideStrip : AutoHideStripBase
        {
            public PlainAutoHideStrip(DockPanel panel) : base(panel) { }
            protected override Rectangle GetTabBounds(Tab tab) { return Rectangle.Empty; }
            protected override IDockContent HitTest(Point point) { return null; }
            protected override int MeasureHeight() { return 0; }
            // The panel stretches the strip over its whole client area; kept at no size so that
            // it never covers the docked windows.
            protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
            {
                base.SetBoundsCore(x, y, 0, 0, specified);
            }
        }

        private class PlainCaption : DockPaneCaptionBase
        {
            public PlainCaption(DockPane pane) : base(pane) { }
            protected override int MeasureHeight() { return Font.Height + 6; }
            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.FillRectangle(DockPane.IsActivated ? SystemBrushes.ActiveCaption : SystemBrushes.InactiveCaption, ClientRectangle);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, Rectangle.Inflate(ClientRectangle, -3, 0),
                    DockPane.IsActivated ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            protected override void OnRefreshChanges() { Invalidate(); }
        }

        private class PlainStrip : DockPaneStripBase
        {
            public PlainStrip(DockPane pane) : base(pane) { }
            protected override int MeasureHeight() { return Font.Height + 8; }
            protected override void EnsureTabVisible(IDockContent content) { }
            protected override Rectangle GetTabBounds(Tab tab)
            {
                int x = 2;
                foreach (Tab t in Tabs)
                {
                    int w = TextRenderer.MeasureText(t.Content.DockHandler.TabText ?? string.Empty, Font).Width + 12;
                    if (t == tab) return new Rectangle(x, 2, w, Height - 2);
                    x += w + 1;
                }
                return Rectangle.Empty;
            }
            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                    if (GetTabBounds(Tabs[i]).Contains(point)) return i;
                return -1;
            }
            public override GraphicsPath GetOutline(int index)
            {
                var path = new GraphicsPath();
                if (index >= 0 && index < Tabs.Count)
                    path.AddRectangle(RectangleToScreen(GetTabBounds(Tabs[index])));
                return path;
            }
            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
                foreach (Tab tab in Tabs)
                {
                    Rectangle r = GetTabBounds(tab);
                    bool active = DockPane.ActiveContent == tab.Content;
                    e.Graphics.FillRectangle(active ? SystemBrushes.Window : SystemBrushes.ControlLight, r);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    TextRenderer.DrawText(e.Graphics, tab.Content.DockHandler.TabText, Font, r, SystemColors.ControlText,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
                }
            }
            protected override void OnRefreshChanges() { Invalidate(); }
        }
    }
}
