using System;
using System.Collections;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// Orders ListViewItems by the text in one sub item column, interpreted according to the sort
    /// type.
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        private int m_column;
        private SortOrder m_sortOrder;
        private SortType m_sortType;

        /// <summary>
        /// Without a sort type, values are compared as plain text.
        /// </summary>
        public ListViewItemComparer(int column, SortOrder sortOrder): this(column, sortOrder, SortType.Alpha)
        {
        }
        public ListViewItemComparer(int column, SortOrder sortOrder, SortType type)
        {
            // Initialize the column number and sort order.
            m_column = column;
            m_sortOrder = sortOrder;
            m_sortType = type;
        }

        private DateTime ConvertToDateTime(string value)
        {
            DateTime retVal;
            // Both "Unknown" and text that cannot be parsed become DateTime.MaxValue, so in
            // ascending order they sort after every real date and are equal to each other.
            if (value == "Unknown")
            {
                retVal = DateTime.MaxValue;
            }
            else
            {	
                try
                {
                    // A fixed en-US culture means a value such as "03/04/2020" is always read
                    // month first, whatever the culture of the machine.
                    System.IFormatProvider fmtProvider = new System.Globalization.CultureInfo("en-US", true);
                    retVal = DateTime.Parse(value, fmtProvider);
                }
                catch (FormatException )
                {
                    retVal = DateTime.MaxValue;
                }
            }
            return retVal;
        }

        private long ConvertIPToLong(string ipAddress)
        {
            System.Net.IPAddress address;
            if (System.Net.IPAddress.TryParse(ipAddress, out address))
            {
                byte[] bytes = address.GetAddressBytes();
                return (((long)bytes[0]) << 24) |
                    (((long)bytes[1]) << 16) |
                    (((long)bytes[2]) << 8) |
                    (long)bytes[3];
            }

            // Text that cannot be parsed maps to 0, the same value as 0.0.0.0.
            return 0;
        }

        public int Compare(object x, object y)
        {
            // If anything in the try block throws, such as a column past the item's sub items or
            // an argument that is not a ListViewItem, this -1 is the result that gets returned.
            int compareResult = -1;
            try
            {
                string valx = ((ListViewItem)x).SubItems[m_column].Text;
                string valy = ((ListViewItem)y).SubItems[m_column].Text;

                switch (m_sortType)
                {
                    case SortType.Alpha:
                        compareResult = String.Compare(valx, valy);
                        break;
                    case SortType.Numeric:
                        {
                            float fx;
                            float fy;
                            // If either value is not a number, both values are compared as text,
                            // so a numeric and a non-numeric value are ordered by their text.
                            if (Single.TryParse(valx, out fx) && Single.TryParse(valy, out fy))
                            {
                                if (fx > fy)
                                    compareResult = 1;
                                else if (fx < fy)
                                    compareResult = -1;
                                else
                                    compareResult = 0;
                            }
                            else
                            {
                                compareResult = String.Compare(valx, valy);
                            }
                            break;
                        }
                    case SortType.Date:
                        try
                        {
                            // We need to handle the fact that the date strings could be "Unknown" and it would break the date conversion.
                            // So if either string is "Unknown" we need to replace it with DateTime.MaxValue
                            DateTime dx;
                            DateTime dy;
        
                            dx = ConvertToDateTime(valx);
                            dy = ConvertToDateTime(valy);

                            if (dx > dy)
                                compareResult = 1;
                            else if (dx < dy)
                                compareResult = -1;
                            else
                                compareResult = 0;
                        }
                        catch
                        {
                            compareResult = String.Compare(valx, valy);
                        }
                        break;
                    case SortType.IPAddress:
                        {
                            long longx = ConvertIPToLong(valx);
                            long longy = ConvertIPToLong(valy);

                            // Handle the case where the items are possibly not IP addresses.
                            if (longx == 0 && longy == 0)
                            {
                                // When neither value parses, they are compared as text. When only
                                // one parses, the value that does not parse counts as 0 and sorts
                                // first in ascending order.
                                compareResult = String.Compare(valx, valy);
                            }
                            else if (longx > longy)
                            {
                                compareResult = 1;
                            }
                            else if (longx < longy)
                            {
                                compareResult = -1;
                            }
                            else
                            {
                                compareResult = 0;
                            }

                            break;
                        }
                }
            }
            catch (Exception)
            {

            }

            // Determine whether the sort order is descending.
            if (m_sortOrder == SortOrder.Descending)
                // Invert the value returned by String.Compare.
                compareResult *= -1;

            // Descending order only flips the sign of the result, so values that compare equal
            // stay equal and the -1 fallback becomes 1.
            return compareResult;
        }
    }
}
