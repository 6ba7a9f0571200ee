/*
 * Orders ListView items by one column for ListView sorting. Column 0 is compared as integers and
 * every other column as case-insensitive text, then the result is kept, negated or zeroed
 * according to the sort order. SortColumn and Order are read on every comparison, so a change
 * takes effect on the next sort.
 */
using System;
using System.Collections;
using System.Windows.Forms;

public class ListViewColumnSorter : IComparer
{
    private int ColumnToSort;
    private SortOrder OrderOfSort;
    private CaseInsensitiveComparer ObjectCompare;

    public ListViewColumnSorter()
    {
        ColumnToSort = 0;

        OrderOfSort = SortOrder.Ascending;

        ObjectCompare = new CaseInsensitiveComparer();
    }

    public int Compare(Object x, Object y)
    {
        int compareResult;
        ListViewItem listviewX, listviewY;

        listviewX = (ListViewItem)x;
        listviewY = (ListViewItem)y;

        // Column 0 text goes through int.Parse, so "10" sorts after "9", unlike text order; a
        // non-integer value there throws FormatException during the sort.
        if (ColumnToSort == 0)
        {
            int intX = int.Parse(listviewX.SubItems[ColumnToSort].Text);
            int intY = int.Parse(listviewY.SubItems[ColumnToSort].Text);

            compareResult = ObjectCompare.Compare(intX, intY);
        }
        else
        {
            compareResult = ObjectCompare.Compare(
                listviewX.SubItems[ColumnToSort].Text,
                listviewY.SubItems[ColumnToSort].Text
            );
        }

        if (OrderOfSort == SortOrder.Ascending)
        {
            return compareResult;
        }
        else if (OrderOfSort == SortOrder.Descending)
        {
            return (-compareResult);
        }
        else
        {
            // With SortOrder.None every pair compares equal, so the sort itself decides the final
            // order.
            return 0;
        }
    }

    public int SortColumn
    {
        set { ColumnToSort = value; }
        get { return ColumnToSort; }
    }

    public SortOrder Order
    {
        set { OrderOfSort = value; }
        get { return OrderOfSort; }
    }
}
