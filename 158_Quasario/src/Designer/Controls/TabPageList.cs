using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// Ordered collection of tab pages that raises Changed whenever pages are added, inserted or
    /// removed, or a page's Visible, Text or Control changes.
    /// </summary>
    public class TabPageList : CollectionBase
    {
        internal event TabPageListChangedEventHandler Changed;

        /// <summary>
        /// Relayed by a page whose Visible, Text or Control changed; the page itself is not passed
        /// on to handlers.
        /// </summary>
        internal void TabChanged(TabPage tab)
        {
            if (Changed != null)
            {
                Changed();
            }
        }

        public int VisibleCount
        {
            get
            {
                int nVal = 0;
                foreach (TabPage tab in this.List)
                {
                    if (tab.Visible)
                    {
                        nVal++;
                    }
                }
                return nVal;
            }
        }

        /// <summary>
        /// Scans from the end so the highest-indexed visible page wins; null when the list is empty
        /// or every page is hidden.
        /// </summary>
        public TabPage LastVisibleTab
        {
            get
            {
                for (int i = this.List.Count - 1; i >= 0; i--)
                {
                    TabPage tab = this[i];
                    if (tab.Visible)
                    {
                        return tab;
                    }
                }
                return null;
            }
        }

        public TabPage Add(TabPage value)
        {
            this.List.Add(value);
            // The back-reference lets the page report its own later changes; it is set before
            // Changed fires so handlers see a linked page.
            value.TabPageList = this;
            if (Changed != null)
            {
                Changed();
            }
            return value;
        }

        public void AddRange(TabPage[] values)
        {
            foreach (TabPage page in values)
            {
                Add(page);
            }
        }

        public void Remove(TabPage value)
        {
            // The page keeps its TabPageList reference after removal, so its later changes still
            // raise Changed on this list.
            this.List.Remove(value);
            if (Changed != null)
            {
                Changed();
            }
        }

        public void Insert(int index, TabPage value)
        {
            this.List.Insert(index, value);
            value.TabPageList = this;
            if (Changed != null)
            {
                Changed();
            }
        }

        public bool Contains(TabPage value)
        {
            return this.List.Contains(value);
        }

        public TabPage this[int index]
        {
            get
            {
                return this.List[index] as TabPage;
            }
        }

        /// <summary>
        /// Returns the first page whose Text matches exactly (case-sensitive); null when none
        /// match.
        /// </summary>
        public TabPage this[string text]
        {
            get
            {
                foreach (TabPage tab in this.List)
                {
                    if (tab.Text == text)
                        return tab;
                }
                return null;
            }
        }

        public int IndexOf(TabPage value)
        {
            return this.List.IndexOf(value);
        }
    }

    public class TabPage : Component
    {
        private string m_text;
        private Control m_control;
        private bool m_visible;

        internal TabPageList TabPageList;

        public TabPage()
            : this("Tab", null)
        {
        }

        public TabPage(string text)
            : this(text, null)
        {
        }

        public TabPage(string text, Control control)
        {
            this.Text = text;
            this.Control = control;
            this.m_visible = true;
        }

        internal Rectangle Bounds = System.Drawing.Rectangle.Empty;

        public bool Visible
        {
            get
            {
                return this.m_visible;
            }
            set
            {
                // Only a real change notifies, so setting the same value twice raises nothing.
                if (this.m_visible != value)
                {
                    this.m_visible = value;

                    if (TabPageList != null)
                    {
                        TabPageList.TabChanged(this);
                    }
                }
            }
        }

        public string Text
        {
            get
            {
                return this.m_text;
            }
            // Unlike Visible, every assignment notifies, even when the text is unchanged.
            set
            {
                this.m_text = value;

                if (this.TabPageList != null)
                {
                    TabPageList.TabChanged(this);
                }
            }
        }

        public Control Control
        {
            get
            {
                return this.m_control;
            }
            set
            {
                this.m_control = value;
                if (this.m_control != null)
                {
                    // Hosted controls are forced to fill, overriding any Dock the caller set.
                    this.m_control.Dock = DockStyle.Fill;
                }

                if (this.TabPageList != null)
                {
                    TabPageList.TabChanged(this);
                }
            }
        }
    }
}
