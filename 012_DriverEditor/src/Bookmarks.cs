// The bookmarks list: one row per bookmarked line (file, line, the line's first words).
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DriverEditor
{
    public class Bookmarks : DockContent
    {
        private ListView bookmarksListView;

        public Bookmarks()
        {
            bookmarksListView = new ListView();
            bookmarksListView.Dock = DockStyle.Fill;
            bookmarksListView.View = View.Details;
            bookmarksListView.FullRowSelect = true;
            bookmarksListView.Columns.Add("File", 200);
            bookmarksListView.Columns.Add("Line", 50);
            bookmarksListView.Columns.Add("Text", 300);
            Controls.Add(bookmarksListView);
            Text = "Bookmarks";
            HideOnClose = true;
        }

        /// <summary>
        /// line is the editor's zero-based line number; the list shows it counted from 1.
        /// </summary>
        public void AddBookmark(string filename, int line, string description)
        {
            ListViewItem item = new ListViewItem(new string[] { filename, (line + 1).ToString(), description });
            item.Tag = line;
            bookmarksListView.Items.Add(item);
        }

        public void RemoveBookmark(string filename, int line, string description)
        {
            foreach (ListViewItem item in bookmarksListView.Items)
            {
                if (item.Text == filename && (int)item.Tag == line)
                {
                    bookmarksListView.Items.Remove(item);
                    return;
                }
            }
        }
    }
}
