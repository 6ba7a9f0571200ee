using System;
using BrightIdeasSoftware;

namespace Quasario.Designer.Connections
{
    public class AdvancedSortingOLVColumn : OLVColumn
    {
        /// <summary>
        /// Chooses how AdvancedSortingModelObjectComparer compares cell values. Columns that are
        /// not AdvancedSortingOLVColumn are compared as String.
        /// </summary>
        public enum ColumnType
        {
            String,
            Int32,
            IpAddress
        }

        private ColumnType _columnSortingType = ColumnType.String;

        /// <summary>
        /// Get or set the sorting type for this column
        /// </summary>
        public ColumnType ColumnSortingType
        {
            get { return _columnSortingType; }
            set { _columnSortingType = value; }
        }
    }
}
