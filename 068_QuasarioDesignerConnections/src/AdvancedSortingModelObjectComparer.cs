using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Net;
using Quasario.Client;
using BrightIdeasSoftware;

namespace Quasario.Designer.Connections
{
    /// <summary>
    ///    Compare two ModelObjects based on the defined comparison rules.
    ///  A comparison rule is defined by the BrightIdeasSoftware.OLVColumn.Type member.
    ///  This comparer can compare IpAdresses and Int16s.
    ///  It is used to rectify a bug in BrightIdeas TreeListView and may be used by subclasses of TLV.
    /// </summary>
    /// <remarks>
    ///  Was origanlly called SecondaryComparer but actually does more than just
    ///  second level sorting, so for clarity sake changed name.
    ///  Int32 and IpAdress comparison added.
    /// </remarks>
    public class AdvancedSortingModelObjectComparer : IComparer, IComparer<object>
    {
        // This is the provider of the default string comparison function
        private static StringCompareDelegate stringComparer;

        /// <summary>
        /// 	Gets or sets the string compare delegate used to compare two strings.
        /// </summary>
        /// <value>The string compare delegate.</value>
        public static StringCompareDelegate StringComparer
        {
            // Static, so it is shared by every instance. When null, strings are compared with
            // current-culture, case-insensitive rules.
            get { return stringComparer; }
            set { stringComparer = value; }
        }
        // When did we start ignoring case?
        //   .NET uses CompareTo(), which is a case-*sensitive* comparison.

        OLVColumn column;
        SortOrder sortOrder;
        /// <summary>
        /// Ties are passed to ObjectListView's ModelObjectComparer with the same x and y, so the
        /// column types defined here do not apply to the tie-break.
        /// </summary>
        ModelObjectComparer secondComparer;

        /// <summary>
        /// Create a ModelObjectComparer to sort a particular column in the given direction
        /// </summary>
        /// <param name="col"></param>
        /// <param name="order"></param>
        public AdvancedSortingModelObjectComparer(OLVColumn col, SortOrder order) {
            // This constructor creates no secondary comparer, so ties stay at 0.
            this.column = col;
            this.sortOrder = order;
        }

        /// <summary>
        /// We use the ColumnType property of the OLVColumn to determine what we should be comparing
        /// </summary>
        /// <param name="col">the main sort column</param>
        /// <param name="order">the main sort order</param>
        /// <param name="col2">the secondary sort column</param>
        /// <param name="order2">the second sort order</param>
        public AdvancedSortingModelObjectComparer(OLVColumn col, SortOrder order, OLVColumn col2, SortOrder order2)
            : this(col, order)
        {
            // If we are given a secondary column to sort on, create a secondary comparer. Make sure
            // the secondary column isn't the same as the primary sort column!
            if (col != col2 && col2 != null && order2 != SortOrder.None)
                secondComparer = new ModelObjectComparer(col2, order2);
        }

        private bool _useChildColumnValueForSorting = false;

        /// <summary>
        /// We use the ColumnType property of the OLVColumn to determine what we should be comparing
        /// </summary>
        /// <param name="col">the main sort column</param>
        /// <param name="order">the main sort order</param>
        /// <param name="col2">the secondary sort column</param>
        /// <param name="order2">the second sort order</param>
        /// <param name="useChildColumnValueForSorting">If the cell for the column is empty, then get the value of the first child branch which has a non-empty value in the same column.</param>
        public AdvancedSortingModelObjectComparer(OLVColumn col, SortOrder order, OLVColumn col2, SortOrder order2, bool useChildColumnValueForSorting)
            : this(col, order)
        {
            // The flag is stored before the secondary comparer is built; neither step depends on
            // the other.
            _useChildColumnValueForSorting = useChildColumnValueForSorting;

            // If we are given a secondary column to sort on, create a secondary comparer. Make sure
            // the secondary column isn't the same as the primary sort column!
            if (col != col2 && col2 != null && order2 != SortOrder.None)
                secondComparer = new ModelObjectComparer(col2, order2);
        }

        #region IComparer<object> Members

        /// <summary>
        /// Compare two rows
        /// </summary>
        /// <param name="x">row1 value</param>
        /// <param name="y">row2 value</param>
        public int Compare(object x, object y)
        {
            object valueX = null;
            // Only Branch arguments yield a value. Anything else is treated as blank.
            if (x is TreeListView.Branch)
            {
                valueX = column.GetValue((x as TreeListView.Branch).Model);

                if (_useChildColumnValueForSorting)
                {
                    // An empty cell, meaning null or empty text, takes the first non-empty value
                    // found down the first-child chain. For example, a group row with an empty IP
                    // cell sorts by its first child's IP.
                    if (string.IsNullOrEmpty(valueX?.ToString()))
                    {
                        valueX = this.GetChildValue((x as TreeListView.Branch));
                    }
                }
            }
                

            object valueY = null;
            if (y is TreeListView.Branch)
            {
                valueY = column.GetValue((y as TreeListView.Branch).Model);

                if (_useChildColumnValueForSorting)
                {
                    if (string.IsNullOrEmpty(valueY?.ToString()))
                    {
                        valueY = this.GetChildValue((y as TreeListView.Branch));
                    }
                }
            }

            int result = 0;

            // Handle reverse column sorting and call our IpAdress and int CompareValues method (below)
            if (sortOrder == SortOrder.None) return 0;

            // Only null and DBNull count as blank. An empty string is not blank and goes on to
            // CompareValues.
            bool xIsBlank = (valueX == null || valueX == DBNull.Value);
            bool yIsBlank = (valueY == null || valueY == DBNull.Value);

            if (xIsBlank || yIsBlank)
            {
                if (xIsBlank && yIsBlank)
                {
                    result = 0;
                }
                else
                {
                    // Blanks come before values when ascending. The negation below puts them last
                    // when descending.
                    result = (xIsBlank ? -1 : 1);
                }
            }
            else
            {
                // Generalisation: Handle ObjectListview IP dot notation numbers and Int32
                // - could liekly use the ColumnDatatatype here as a better solution but this
                //   is just a quick fix to making our structure stable for users until OLV can offer FastOLV which supports
                //   reading off of a database
                result = this.CompareValues(valueX, valueY, column);
            }

            // The negation is applied before the secondary comparer runs, so the secondary
            // comparer's own order is not flipped.
            if (sortOrder == SortOrder.Descending)
                result = 0 - result;

            // If the result was equality, use the secondary comparer to resolve it
            if (result == 0 && secondComparer != null)
                result = secondComparer.Compare(x, y);

            return result;
        }

		private object GetChildValue(TreeListView.Branch branch)
		{
			// Only the first child at each level is followed, never its siblings. The result is
			// null if the chain ends without any text.
			List<TreeListView.Branch> Branches = branch.ChildBranches;

			if (Branches != null)
			{
				if (Branches.Count > 0)
				{
					branch = Branches[0];

					object value = column.GetValue(branch.Model);
					if (!string.IsNullOrEmpty(value?.ToString()))
					{
						return value;
					}

					return this.GetChildValue(branch);
				}
			}

			return null;
		}

        #endregion

        /// <summary>
        ///   Compares the two values
        /// </summary>
        /// <param name = "x">BrightIdeasSoftware cell for this column</param>
        /// <param name = "y">BrightIdeasSoftware cell for this column</param>
        /// <param name = "column">BrightIdeasSoftware Cell data</param>
        /// <returns>0,-1,1</returns>
        public int CompareValues(object x, object y, OLVColumn column)
        {
            // Generalisation - removed AdvancedSorting.. only comparing by class names is no longer valid if you have an object such as a NIC which can be either Ipv4 or v6.
            // Need to look this up column by column
            // Int32 is hardcoded
            AdvancedSortingOLVColumn.ColumnType ClassType = AdvancedSortingOLVColumn.ColumnType.String;

            // The sort type comes from the comparer's own column. A plain OLVColumn is compared as
            // String.
            if(this.column is AdvancedSortingOLVColumn)
            {
                AdvancedSortingOLVColumn col = this.column as AdvancedSortingOLVColumn;

                ClassType = col.ColumnSortingType;
            }

            switch (ClassType)
            {
                case AdvancedSortingOLVColumn.ColumnType.Int32:
					// Text that does not parse becomes 0, so "abc" sorts together with 0.
					int.TryParse(x.ToString(), out var intX);
					int.TryParse(y.ToString(), out var intY); // we have to convert a String which is actually in an Int32 format and convert it back to an Int32.. is this BrightIdeas bug?
                    return compareInts(intX, intY);
                case AdvancedSortingOLVColumn.ColumnType.IpAddress:
                    // An address that does not parse becomes null, which ToUint32 treats as
                    // 0.0.0.0.
                    IPAddress.TryParse(x.ToString(), out IPAddress ipX);
                    IPAddress.TryParse(y.ToString(), out IPAddress ipY);
                    return compareIPAddressed(ipX, ipY);
                default:
                    // When y is not a string, it is compared as null, and String.Compare orders
                    // null before any string.
                    string s1 = x as string;
                    if (s1 != null)
                        return compareStrings(s1, y as string);
                    else
                    {
                        // Values that do not implement IComparable are treated as equal.
                        IComparable comparable = x as IComparable;
                        if (comparable == null)
                            return 0;
                        return comparable.CompareTo(y);
                    }
            }
        }

        /// <summary>
        ///   Compare two strings using the current StringComparison
        /// </summary>
        /// <param name = "x"></param>
        /// <param name = "y"></param>
        /// <returns></returns>
        private static int compareStrings(string x, string y)
        {
            if (StringComparer == null)
                return String.Compare(x, y, StringComparison.CurrentCultureIgnoreCase);

            return StringComparer(x, y);
        }

        /// <summary>
        ///   Compare two ints
        /// </summary>
        /// <param name = "x"></param>
        /// <param name = "y"></param>
        /// <returns></returns>
        private static int compareInts(int x, int y)
        {
            return x.CompareTo(y);
        }

        /// <summary>
        ///   Compare two IpAddresses
        /// </summary>
        /// <param name = "x"></param>
        /// <param name = "y"></param>
        /// <returns></returns>
        private static int compareIPAddressed(IPAddress x, IPAddress y)
        {
            uint ix = ToUint32(x);
            uint iy = ToUint32(y);

            if (ix == iy)
            {
                byte[] bx = (x ?? new IPAddress(0)).GetAddressBytes();
                byte[] by = (y ?? new IPAddress(0)).GetAddressBytes();
                for (int i = 4; i < Math.Min(bx.Length, by.Length); i++)
                    if (bx[i] != by[i]) return bx[i].CompareTo(by[i]);
                return bx.Length.CompareTo(by.Length);
            }
            if (ix > iy) return 1;
            return -1;
        }

        /// <summary>
        ///   Converts IpAdress to uint32
        /// </summary>
        /// <param name = "ipAddress"></param>
        /// <returns></returns>
        public static uint ToUint32(IPAddress ipAddress)
        {

            // A null address maps to 0, so unparsed addresses sort first in ascending order.
            if (ipAddress == null)
            {
                ipAddress = new IPAddress(0);
            }

            var bytes = ipAddress.GetAddressBytes();

            return ((UInt32)bytes[0] << 24) |
                   ((UInt32)bytes[1] << 16) |
                   ((UInt32)bytes[2] << 8) |
                   ((UInt32)bytes[3]);
        }
    }
}
