/*
 * Compares app list rows for a ListView. Column 0 sorts by display text ignoring case, and any
 * other column sorts by the app's file size. Order then keeps, reverses or disables the result. A
 * new sorter reports every pair as equal until Order is set.
 */
using System.Windows.Forms;
using System.Collections;

namespace selnevex_melrevo
{
    /// <summary>
    /// Sorts the app list by name or by file size.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        public ListViewColumnSorter()
        {
            ColumnToSort = 0;
            OrderOfSort = SortOrder.None;
            textCompare = new CaseInsensitiveComparer();
        }

        /// <summary>
        /// Both arguments must be ViewControl.AppListItem rows, otherwise the casts throw.
        /// </summary>
        public int Compare(object x, object y)
        {
            int result;
            selnevex_melrevo.ViewControl.AppListItem listItemX = (selnevex_melrevo.ViewControl.AppListItem)x;
            selnevex_melrevo.ViewControl.AppListItem listItemY = (selnevex_melrevo.ViewControl.AppListItem)y;
            if (ColumnToSort == 0)
            {
                result = textCompare.Compare(listItemX.SubItems[ColumnToSort].Text, listItemY.SubItems[ColumnToSort].Text);
            }
            else
            {
                // Sizes are unsigned, so the difference wraps and the cast to int recovers the
                // sign: 5 minus 10 wraps to 4294967291, which becomes -5 as an int.
                result = (int)(listItemX.app.fileSize - listItemY.app.fileSize);
            }

            if (OrderOfSort == SortOrder.Ascending)
            {
                return result;
            }
            else if (OrderOfSort == SortOrder.Descending)
            {
                return (-result);
            }
            else
            {
                // SortOrder.None makes every pair compare equal, which leaves the order to the
                // sort algorithm.
                return 0;
            }

        }

        public int SortColumn
        {
            set
            {
                ColumnToSort = value;
            }
            get
            {
                return ColumnToSort;
            }
        }
        public SortOrder Order
        {
            set
            {
                OrderOfSort = value;
            }
            get
            {
                return OrderOfSort;
            }
        }
        private int ColumnToSort;
        private SortOrder OrderOfSort;
        private CaseInsensitiveComparer textCompare;
    }
}
