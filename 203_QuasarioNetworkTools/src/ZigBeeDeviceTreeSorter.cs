/*
 * Orders ZigBee network nodes by the column name and sort order fixed at construction. Compare
 * picks the key from the column header text and reverses the result for descending order.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

namespace Quasario.NetworkTools
{
    class ZigBeeDeviceTreeSorter : IComparer
    {
        private string m_column;
        private SortOrder m_order;

        public ZigBeeDeviceTreeSorter(string column, SortOrder order)
        {
            m_column = column;
            m_order = order;
        }


        #region IComparer Members

        public int Compare(object x, object y)
        {

            ZigBeeNetworkNode zbnx = x as ZigBeeNetworkNode;
            ZigBeeNetworkNode zbny = y as ZigBeeNetworkNode;

            // The as casts turn non-node objects into null, so two nulls compare equal and a null
            // sorts before any node.
            if (zbnx == zbny) return 0;
            if (zbnx == null) return -1;
            if (zbny == null) return 1;

            int returnValue = 0;

            // A column name matching no case leaves returnValue at 0, so every pair of nodes
            // compares equal.
            switch (m_column)
            {
                case "Device Name":
                    returnValue = String.Compare(zbnx.Name, zbny.Name);
                    break;
                case "Address":
                    returnValue = String.Compare(zbnx.Address, zbny.Address);
                    break;
                case "Version":
                    returnValue = String.Compare(zbnx.Version, zbny.Version);
                    break;
                case "Status":
                    // Status sorts by text length, not alphabetically: Online (6) minus Offline
                    // (7) gives -1, so Online comes first in ascending order.
                    returnValue = zbnx.StatusText.Length - zbny.StatusText.Length;
                    break;
                case "Signal":
                    if (zbnx.Signal > zbny.Signal) returnValue = 1;
                    else if (zbnx.Signal < zbny.Signal) returnValue = -1;
                    else returnValue = 0;
                    break;
            }

            // The result is negated for Descending, so Descending yields the reverse of the plain
            // column comparison and any other order keeps it.
            if (m_order == SortOrder.Descending) return -returnValue;
            else return returnValue;
        }

        #endregion
    }
}
