// Replacement for the BrightIdeasSoftware list views (not served on NuGet): only the members this program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>Draws the cells of a column.</summary>
    public interface IRenderer
    {
        bool RenderItem(DrawListViewItemEventArgs e, Graphics g, Rectangle itemBounds, object rowObject);
        bool RenderSubItem(DrawListViewSubItemEventArgs e, Graphics g, Rectangle cellBounds, object rowObject);
    }

    /// <summary>
    /// Draws a cell as the list would: background (with selection), check box, image and text.
    /// Subclasses override Render, or OptionalRender returning true when they drew the cell.
    /// </summary>
    public class BaseRenderer : Component, IRenderer
    {
        Font font;

        public ObjectListView ListView { get; set; }
        public OLVListItem ListItem { get; set; }
        public OLVListSubItem SubItem { get; set; }
        public OLVColumn Column { get; set; }
        public int ColumnIndex { get; set; }
        public object RowObject { get; set; }
        public object Aspect { get; set; }
        public Rectangle Bounds { get; set; }
        public Rectangle? CellPadding { get; set; }
        public bool IsPrinting { get; set; }
        public Font Font { get => font ?? ListItem?.Font ?? ListView?.Font ?? Control.DefaultFont; set => font = value; }
        public bool IsItemSelected => ListItem != null && ListItem.Selected && (ColumnIndex == 0 || ListView.FullRowSelect);

        public virtual bool RenderItem(DrawListViewItemEventArgs e, Graphics g, Rectangle itemBounds, object rowObject) => false;

        public virtual bool RenderSubItem(DrawListViewSubItemEventArgs e, Graphics g, Rectangle cellBounds, object rowObject)
        {
            ListView = (ObjectListView)e.Item.ListView;
            ListItem = (OLVListItem)e.Item;
            ColumnIndex = e.ColumnIndex;
            Column = ListView.GetColumn(e.ColumnIndex);
            SubItem = ListItem.GetSubItem(e.ColumnIndex);
            RowObject = rowObject;
            Aspect = Column?.GetValue(rowObject);
            Bounds = cellBounds;
            Render(g, cellBounds);
            return true;
        }

        public virtual void Render(Graphics g, Rectangle r) { if (!OptionalRender(g, r)) StandardRender(g, r); }
        public virtual bool OptionalRender(Graphics g, Rectangle r) => false;

        protected virtual void StandardRender(Graphics g, Rectangle r)
        {
            DrawBackground(g, r);
            DrawContents(g, ApplyCellPadding(r));
        }

        protected virtual void DrawContents(Graphics g, Rectangle r)
        {
            if (ColumnIndex == 0 && ListView.CheckBoxes) r = DrawCheckBox(g, r, ListItem.Checked ? CheckState.Checked : CheckState.Unchecked);
            if (ColumnIndex > 0 && Column.CheckBoxes && ListView.UseSubItemCheckBoxes)
            {
                CheckState state = Aspect is CheckState cs ? cs : Aspect is bool b && b ? CheckState.Checked : CheckState.Unchecked;
                ControlPaint.DrawCheckBox(g, ObjectListView.CheckBoxBounds(r, Column.TextAlign), ToButtonState(state));
                return;
            }
            r = DrawImage(g, r, ListView.CellImage(ListItem, ColumnIndex));
            DrawText(g, r, ColumnIndex < ListItem.SubItems.Count ? ListItem.SubItems[ColumnIndex].Text : string.Empty);
        }

        static ButtonState ToButtonState(CheckState state) =>
            state == CheckState.Checked ? ButtonState.Checked : state == CheckState.Indeterminate ? ButtonState.Checked | ButtonState.Inactive : ButtonState.Normal;

        protected Rectangle DrawCheckBox(Graphics g, Rectangle r, CheckState state)
        {
            ControlPaint.DrawCheckBox(g, ObjectListView.CheckBoxBounds(new Rectangle(r.X, r.Y, ObjectListView.CheckBoxWidth, r.Height), HorizontalAlignment.Left), ToButtonState(state));
            return new Rectangle(r.X + ObjectListView.CheckBoxWidth, r.Y, Math.Max(r.Width - ObjectListView.CheckBoxWidth, 0), r.Height);
        }

        bool IsHot => ListView.HotItemStyle != null && ListItem.Index == ListView.HotRowIndex;

        protected Color GetBackgroundColor()
        {
            if (IsItemSelected && (ListView.Focused || !ListView.HideSelection)) return ListView.Focused ? SystemColors.Highlight : SystemColors.Control;
            if (IsHot && !ListView.HotItemStyle.BackColor.IsEmpty) return ListView.HotItemStyle.BackColor;
            return SubItem != null && !ListItem.UseItemStyleForSubItems ? SubItem.BackColor : ListItem.BackColor;
        }

        protected Color GetForegroundColor()
        {
            if (IsItemSelected && !ListItem.SelectedForeColor.IsEmpty) return ListItem.SelectedForeColor;
            if (IsItemSelected && ListView.Focused) return SystemColors.HighlightText;
            if (IsHot && !ListView.HotItemStyle.ForeColor.IsEmpty) return ListView.HotItemStyle.ForeColor;
            return SubItem != null && !ListItem.UseItemStyleForSubItems ? SubItem.ForeColor : ListItem.ForeColor;
        }

        protected void DrawBackground(Graphics g, Rectangle r)
        {
            using (var brush = new SolidBrush(GetBackgroundColor())) g.FillRectangle(brush, r);
        }

        /// <summary>Shrinks the cell by CellPadding (X/Y = left/top, Width/Height = right/bottom).</summary>
        public Rectangle ApplyCellPadding(Rectangle r)
        {
            Rectangle? padding = CellPadding ?? Column?.CellPadding;
            if (padding == null) return r;
            Rectangle p = padding.Value;
            return new Rectangle(r.X + p.X, r.Y + p.Y, Math.Max(r.Width - p.X - p.Width, 0), Math.Max(r.Height - p.Y - p.Height, 0));
        }

        /// <summary>Places inner in outer by the column's alignment, centred vertically.</summary>
        protected Rectangle AlignRectangle(Rectangle outer, Rectangle inner)
        {
            HorizontalAlignment align = Column?.TextAlign ?? HorizontalAlignment.Left;
            int x = align == HorizontalAlignment.Center ? outer.X + (outer.Width - inner.Width) / 2 : align == HorizontalAlignment.Right ? outer.Right - inner.Width : outer.X;
            return new Rectangle(x, outer.Y + (outer.Height - inner.Height) / 2, inner.Width, inner.Height);
        }

        /// <summary>Draws an image given as an Image, an image-list index or key; returns the rest of r.</summary>
        protected Rectangle DrawImage(Graphics g, Rectangle r, object selector)
        {
            ImageList list = ListView?.SmallImageList;
            int index = selector is int i ? i : selector is string key && list != null && key.Length > 0 ? list.Images.IndexOfKey(key) : -1;
            Size size;
            if (selector is Image image)
            {
                size = new Size(Math.Min(image.Width, r.Height), Math.Min(image.Height, r.Height));
                g.DrawImage(image, r.X + 1, r.Y + (r.Height - size.Height) / 2, size.Width, size.Height);
            }
            else if (list != null && index >= 0 && index < list.Images.Count)
            {
                size = list.ImageSize;
                list.Draw(g, r.X + 1, r.Y + (r.Height - size.Height) / 2, size.Width, size.Height, index);
            }
            else return r;
            return new Rectangle(r.X + size.Width + 3, r.Y, Math.Max(r.Width - size.Width - 3, 0), r.Height);
        }

        protected void DrawText(Graphics g, Rectangle r, string text)
        {
            HorizontalAlignment align = Column?.TextAlign ?? HorizontalAlignment.Left;
            TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix
                | (align == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter : align == HorizontalAlignment.Right ? TextFormatFlags.Right : TextFormatFlags.Left);
            TextRenderer.DrawText(g, text, Font, new Rectangle(r.X + 2, r.Y, Math.Max(r.Width - 4, 0), r.Height), GetForegroundColor(), flags);
        }
    }

    /// <summary>The settings of a bar drawn from a numeric aspect between MinimumValue and
    /// MaximumValue; the subclass (BarTextRenderer) draws the bar in Render.</summary>
    public class BarRenderer : BaseRenderer
    {
        Pen pen;
        Brush brush, backgroundBrush;

        public BarRenderer() { }
        public BarRenderer(int minimum, int maximum) { MinimumValue = minimum; MaximumValue = maximum; }
        public BarRenderer(Pen pen, Brush brush) { Pen = pen; Brush = brush; UseStandardBar = false; }
        public BarRenderer(int minimum, int maximum, Pen pen, Brush brush) : this(pen, brush) { MinimumValue = minimum; MaximumValue = maximum; }
        public BarRenderer(Pen pen, Color start, Color end) { Pen = pen; GradientStartColor = start; GradientEndColor = end; UseStandardBar = false; }
        public BarRenderer(int minimum, int maximum, Pen pen, Color start, Color end) : this(pen, start, end) { MinimumValue = minimum; MaximumValue = maximum; }

        public int Padding { get; set; } = 2;
        public int MaximumWidth { get; set; } = 100;
        public int MaximumHeight { get; set; } = 16;
        public double MinimumValue { get; set; }
        public double MaximumValue { get; set; } = 100;
        public bool UseStandardBar { get; set; } = true;
        public Color FrameColor { get; set; } = Color.Black;
        public Color FillColor { get; set; } = Color.BlueViolet;
        public Color GradientStartColor { get; set; } = Color.Empty;
        public Color GradientEndColor { get; set; } = Color.Empty;
        public Pen Pen { get => pen ?? (pen = new Pen(FrameColor)); set => pen = value; }
        public Brush Brush { get => brush ?? (brush = new SolidBrush(FillColor)); set => brush = value; }
        public Brush BackgroundBrush { get => backgroundBrush ?? (backgroundBrush = new SolidBrush(Color.AliceBlue)); set => backgroundBrush = value; }
    }

    /// <summary>Created by a designer but given to no column; it draws cells like BaseRenderer.</summary>
    public class MultiImageRenderer : BaseRenderer
    {
    }

    /// <summary>Draws the image mapped to the aspect (an Image, image-list index or key; an empty
    /// string draws nothing).</summary>
    public class MappedImageRenderer : BaseRenderer
    {
        readonly Hashtable map = new Hashtable();

        public MappedImageRenderer(object[] keysAndImages)
        {
            for (int i = 0; i + 1 < keysAndImages.Length; i += 2) Add(keysAndImages[i], keysAndImages[i + 1]);
        }

        public void Add(object value, object image) { if (value != null) map[value] = image; }

        public override void Render(Graphics g, Rectangle r)
        {
            DrawBackground(g, r);
            r = ApplyCellPadding(r);
            if (Aspect is ICollection values && !(Aspect is string))
                foreach (object v in values) r = DrawImage(g, r, v == null ? null : map[v]);
            else if (Aspect != null)
                DrawImage(g, r, map[Aspect]);
        }
    }

    /// <summary>Draws, side by side, the images of the flags set in the aspect (a flags enum or integer).</summary>
    public class FlagRenderer : BaseRenderer
    {
        readonly List<KeyValuePair<long, object>> flags = new List<KeyValuePair<long, object>>();

        public void Add(object key, object imageSelector) => flags.Add(new KeyValuePair<long, object>(Convert.ToInt64(key), imageSelector));

        public override void Render(Graphics g, Rectangle r)
        {
            DrawBackground(g, r);
            r = ApplyCellPadding(r);
            long value = Aspect == null ? 0 : Convert.ToInt64(Aspect);
            foreach (var flag in flags)
                if (flag.Key != 0 && (value & flag.Key) == flag.Key) r = DrawImage(g, r, flag.Value);
        }
    }

    // ---------------------------------------------------------------- styles and decorations

    /// <summary>Colours and font for a kind of row (disabled, hot); empty colours keep the row's own.</summary>
    public class SimpleItemStyle : Component
    {
        public Font Font { get; set; }
        public Color ForeColor { get; set; } = Color.Empty;
        public Color BackColor { get; set; } = Color.Empty;
    }

    /// <summary>The style of the row under the mouse, with an optional decoration drawn over it.</summary>
    public class HotItemStyle : SimpleItemStyle
    {
        public IDecoration Decoration { get; set; }
    }

    /// <summary>Something drawn over a whole row.</summary>
    public interface IDecoration
    {
        void Draw(ObjectListView olv, Graphics g, Rectangle rowBounds);
    }

    /// <summary>A (rounded) border, optionally filled, around a row.</summary>
    public class RowBorderDecoration : IDecoration
    {
        public Pen BorderPen { get; set; } = new Pen(Color.FromArgb(128, Color.PeachPuff), 1);
        public Brush FillBrush { get; set; }
        public Size BoundsPadding { get; set; } = new Size(-1, 2);
        public float CornerRounding { get; set; } = 16.0f;

        public void Draw(ObjectListView olv, Graphics g, Rectangle rowBounds)
        {
            Rectangle r = Rectangle.Inflate(rowBounds, BoundsPadding.Width, BoundsPadding.Height);
            r.Width = Math.Min(r.Width, olv.ClientSize.Width - r.X - 1);
            r.Height -= 1;
            if (r.Width <= 0 || r.Height <= 0) return;
            float d = Math.Min(CornerRounding, Math.Min(r.Width, r.Height) / 2f) * 2f;
            using (var path = new GraphicsPath())
            {
                if (d <= 0) path.AddRectangle(r);
                else
                {
                    path.AddArc(r.X, r.Y, d, d, 180, 90);
                    path.AddArc(r.Right - d, r.Y, d, d, 270, 90);
                    path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
                    path.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
                    path.CloseFigure();
                }
                SmoothingMode old = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                if (FillBrush != null) g.FillPath(FillBrush, path);
                if (BorderPen != null) g.DrawPath(BorderPen, path);
                g.SmoothingMode = old;
            }
        }
    }
}
