// Written for the detective suite from its callers: the highlights a text search draws over a tree.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace LibDetectiveSuite
{
    /// <summary>
    /// Draws and removes the highlights of a text search in a tree view. A highlight is an adorner
    /// over the header of a <see cref="TreeViewItem"/> that marks each place the header's text
    /// holds the searched text (case-insensitive).
    /// </summary>
    public static class TextSearchAdornmentHelper
    {
        /// <summary>
        /// Removes the search highlights from the item and all items below it; other adorners stay.
        /// </summary>
        /// <param name="al">the adorner layer the highlights were drawn on</param>
        /// <param name="tvi">the item</param>
        public static void RemoveHighlightAdornmentsFromTreeViewItem(AdornerLayer al, TreeViewItem tvi)
        {
            RemoveAdornments(al, tvi, true);
        }

        /// <summary>
        /// Removes every adorner from the item and all items below it.
        /// </summary>
        /// <param name="al">the adorner layer the adorners were drawn on</param>
        /// <param name="tvi">the item</param>
        public static void RecursivelyRemoveAllAdornmentsFromTreeViewItem(AdornerLayer al, TreeViewItem tvi)
        {
            RemoveAdornments(al, tvi, false);
        }

        /// <summary>
        /// Highlights the places the item's header holds the text; an item already highlighted
        /// for that text is left as it is.
        /// </summary>
        internal static void AddHighlightAdornment(AdornerLayer al, TreeViewItem tvi, string Text)
        {
            FrameworkElement header = HeaderOf(tvi);
            Adorner[] adorners = al.GetAdorners(header);
            if (adorners != null)
            {
                foreach (Adorner a in adorners)
                {
                    HighlightAdorner highlight = a as HighlightAdorner;
                    if (highlight != null && highlight.Text == Text)
                    {
                        return;
                    }
                    if (highlight != null)
                    {
                        al.Remove(a);
                    }
                }
            }
            al.Add(new HighlightAdorner(header, tvi, Text));
        }

        /// <summary>
        /// Removes the search highlight from the item's header only.
        /// </summary>
        internal static void RemoveHighlightAdornment(AdornerLayer al, TreeViewItem tvi)
        {
            Adorner[] adorners = al.GetAdorners(HeaderOf(tvi));
            if (adorners == null)
            {
                return;
            }
            foreach (Adorner a in adorners)
            {
                if (a is HighlightAdorner)
                {
                    al.Remove(a);
                }
            }
        }

        /// <summary>
        /// The element that shows the item's header (its template's PART_Header), or the item
        /// itself before its template is applied.
        /// </summary>
        internal static FrameworkElement HeaderOf(TreeViewItem tvi)
        {
            FrameworkElement header = tvi.Template == null ? null : tvi.Template.FindName("PART_Header", tvi) as FrameworkElement;
            return header ?? tvi;
        }

        private static void RemoveAdornments(AdornerLayer al, TreeViewItem tvi, bool HighlightsOnly)
        {
            if (al == null || tvi == null)
            {
                return;
            }
            foreach (FrameworkElement element in new FrameworkElement[] { HeaderOf(tvi), tvi })
            {
                Adorner[] adorners = al.GetAdorners(element);
                if (adorners == null)
                {
                    continue;
                }
                foreach (Adorner a in adorners)
                {
                    if (!HighlightsOnly || a is HighlightAdorner)
                    {
                        al.Remove(a);
                    }
                }
            }
            foreach (object child in tvi.Items)
            {
                RemoveAdornments(al, child as TreeViewItem, HighlightsOnly);
            }
        }

        /// <summary>
        /// A translucent mark over each occurrence of the text in a header, measured with the
        /// item's font.
        /// </summary>
        private sealed class HighlightAdorner : Adorner
        {
            private static readonly Brush HighlightBrush = new SolidColorBrush(Color.FromArgb(110, 255, 215, 0));
            private readonly TreeViewItem item_;

            public HighlightAdorner(UIElement header, TreeViewItem item, string text)
                : base(header)
            {
                item_ = item;
                Text = text;
                IsHitTestVisible = false;
            }

            public string Text { get; private set; }

            protected override void OnRender(DrawingContext drawingContext)
            {
                string header = item_.Header == null ? "" : item_.Header.ToString();
                Typeface typeface = new Typeface(item_.FontFamily, item_.FontStyle, item_.FontWeight, item_.FontStretch);
                double height = AdornedElement.RenderSize.Height;
                int at = header.IndexOf(Text, StringComparison.OrdinalIgnoreCase);
                while (Text.Length > 0 && at >= 0)
                {
                    double x = Measure(header.Substring(0, at), typeface);
                    double width = Measure(header.Substring(at, Text.Length), typeface);
                    drawingContext.DrawRectangle(HighlightBrush, null, new Rect(x, 0, width, height));
                    at = header.IndexOf(Text, at + Text.Length, StringComparison.OrdinalIgnoreCase);
                }
            }

            private double Measure(string text, Typeface typeface)
            {
                return new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface,
                    item_.FontSize, Brushes.Black).WidthIncludingTrailingWhitespace;
            }
        }
    }
}
