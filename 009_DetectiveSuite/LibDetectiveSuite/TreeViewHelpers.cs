// Written for the detective suite from its callers: what the detectives do with their trees.
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace LibDetectiveSuite
{
    /// <summary>
    /// The detectives' trees as text, expanded or collapsed as a whole, and searched for a text
    /// whose places are highlighted (<see cref="TextSearchAdornmentHelper"/>).
    /// </summary>
    public static class TreeViewHelpers
    {
        /// <summary>
        /// Indent of one level in the text of a tree.
        /// </summary>
        private const string INDENT = "     ";

        /// <summary>
        /// The whole tree as text: one line per item, each level indented one step further.
        /// </summary>
        /// <param name="tv">the tree</param>
        public static string TreeViewToString(TreeView tv)
        {
            StringBuilder text = new StringBuilder();
            foreach (object item in tv.Items)
            {
                text.Append(ItemToString(item, 0));
            }
            return text.ToString();
        }

        /// <summary>
        /// The item and all items below it as text, the item's line indented by the level.
        /// </summary>
        /// <param name="tvi">the item</param>
        /// <param name="level">how many steps the item's line is indented</param>
        public static string TreeViewItemToString(TreeViewItem tvi, int level)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < level; i++)
            {
                text.Append(INDENT);
            }
            text.Append(tvi.Header).Append("\r\n");
            foreach (object child in tvi.Items)
            {
                text.Append(ItemToString(child, level + 1));
            }
            return text.ToString();
        }

        /// <summary>
        /// Expands the item and every item below it.
        /// </summary>
        public static void ExpandAllChildred(TreeViewItem tvi)
        {
            SetExpanded(tvi, true);
        }

        /// <summary>
        /// Collapses the item and every item below it.
        /// </summary>
        public static void CollapseAllChildren(TreeViewItem tvi)
        {
            SetExpanded(tvi, false);
        }

        /// <summary>
        /// Searches the tree for the text (case-insensitive) and highlights each header that holds
        /// it where the view shows it; highlights of headers that do not hold it, or are hidden
        /// under a collapsed item, are removed. With Expand, the items above each match are
        /// expanded and every item with no match below it is collapsed, so all matches show.
        /// </summary>
        /// <param name="al">the adorner layer to draw on; nothing is drawn without one</param>
        /// <param name="tv">the tree</param>
        /// <param name="Text">the text to find; an empty text finds nothing</param>
        /// <param name="Expand">true to open the tree onto the matches</param>
        /// <param name="View">the tool's view; only headers inside it are highlighted</param>
        public static void DoTextSearchAndAdornment(AdornerLayer al, TreeView tv, string Text, bool Expand, FrameworkElement View)
        {
            if (al == null)
            {
                return;
            }
            Text = Text ?? "";
            if (Expand)
            {
                foreach (object item in tv.Items)
                {
                    ExpandToMatches(item as TreeViewItem, Text);
                }
                View.UpdateLayout();
            }
            foreach (object item in tv.Items)
            {
                Adorn(al, item as TreeViewItem, Text, true, View);
            }
        }

        private static string ItemToString(object item, int level)
        {
            TreeViewItem tvi = item as TreeViewItem;
            if (tvi != null)
            {
                return TreeViewItemToString(tvi, level);
            }
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < level; i++)
            {
                text.Append(INDENT);
            }
            return text.Append(item).Append("\r\n").ToString();
        }

        private static void SetExpanded(TreeViewItem tvi, bool Expanded)
        {
            if (tvi == null)
            {
                return;
            }
            tvi.IsExpanded = Expanded;
            foreach (object child in tvi.Items)
            {
                SetExpanded(child as TreeViewItem, Expanded);
            }
        }

        private static bool Matches(TreeViewItem tvi, string Text)
        {
            return Text.Length > 0 && tvi.Header != null
                && tvi.Header.ToString().IndexOf(Text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Expands the item when a match is below it, collapses it otherwise; true when the item or
        /// an item below it matches.
        /// </summary>
        private static bool ExpandToMatches(TreeViewItem tvi, string Text)
        {
            if (tvi == null)
            {
                return false;
            }
            bool below = false;
            foreach (object child in tvi.Items)
            {
                below |= ExpandToMatches(child as TreeViewItem, Text);
            }
            tvi.IsExpanded = below;
            return below || Matches(tvi, Text);
        }

        private static void Adorn(AdornerLayer al, TreeViewItem tvi, string Text, bool Shown, FrameworkElement View)
        {
            if (tvi == null)
            {
                return;
            }
            if (Shown && Matches(tvi, Text) && InView(tvi, View))
            {
                TextSearchAdornmentHelper.AddHighlightAdornment(al, tvi, Text);
            }
            else
            {
                TextSearchAdornmentHelper.RemoveHighlightAdornment(al, tvi);
            }
            foreach (object child in tvi.Items)
            {
                Adorn(al, child as TreeViewItem, Text, Shown && tvi.IsExpanded, View);
            }
        }

        /// <summary>
        /// True when the item's header is laid out and lies, at least in part, inside the view.
        /// </summary>
        private static bool InView(TreeViewItem tvi, FrameworkElement View)
        {
            FrameworkElement header = TextSearchAdornmentHelper.HeaderOf(tvi);
            if (!header.IsVisible || !View.IsAncestorOf(header))
            {
                return false;
            }
            Rect bounds = header.TransformToAncestor(View).TransformBounds(new Rect(header.RenderSize));
            return bounds.IntersectsWith(new Rect(View.RenderSize));
        }
    }
}
