// Replacement for the BrightIdeasSoftware list views (not served on NuGet): only the members this program calls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>A column that reads its cells from the row's model: through AspectGetter, or
    /// else through AspectName, a dotted path of properties/fields/methods.</summary>
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AspectGetterDelegate AspectGetter { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AspectToStringConverterDelegate AspectToStringConverter { get; set; }
        public string AspectToStringFormat { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImageGetterDelegate ImageGetter { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GroupKeyGetterDelegate GroupKeyGetter { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IRenderer Renderer { get; set; }

        public bool IsEditable { get; set; } = true;
        /// <summary>Hidden columns stay in AllColumns; RebuildColumns takes them out of Columns.</summary>
        public bool IsVisible { get; set; } = true;
        public bool Groupable { get; set; } = true;
        public bool Hideable { get; set; } = true;
        public bool Searchable { get; set; } = true;
        public bool Sortable { get; set; } = true;
        public bool IsTileViewColumn { get; set; }
        public bool UseFiltering { get; set; } = true;
        /// <summary>When not empty, UpdateColumnFiltering shows only rows whose value is one of these.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList ValuesChosenForFiltering { get; set; } = new ArrayList();
        public int MinimumWidth { get; set; } = -1;
        public int MaximumWidth { get; set; } = -1;
        public bool FillsFreeSpace { get; set; }
        public HorizontalAlignment HeaderTextAlign { get; set; }
        public bool ShowTextInHeader { get; set; } = true;
        public bool HeaderCheckBoxUpdatesRowCheckBoxes { get; set; } = true;
        /// <summary>Shows the (boolean) value as a check box when the list uses sub-item check boxes.</summary>
        public bool CheckBoxes { get; set; }
        public Rectangle? CellPadding { get; set; }
        public StringAlignment CellVerticalAlignment { get; set; } = StringAlignment.Center;
        /// <summary>A TextBox editor suggests the values already in this column.</summary>
        public bool AutoCompleteEditor { get; set; } = true;
        public AutoCompleteMode AutoCompleteEditorMode { get; set; } = AutoCompleteMode.Append;
        public bool HeaderCheckBoxDisabled { get; set; }
        public string ToolTipText { get; set; }
        /// <summary>Path of the aspect that gives the cell image, when there is no ImageGetter.</summary>
        public string ImageAspectName { get; set; }
        /// <summary>Groups rows by the first letter of their text.</summary>
        public bool UseInitialLetterForGroup { get; set; }

        /// <summary>Splits a value into the keys the column filter matches (see FlagClusteringStrategy).</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IClusteringStrategy ClusteringStrategy
        {
            get { return clusteringStrategy; }
            set { clusteringStrategy = value; if (value != null) value.Column = this; }
        }
        IClusteringStrategy clusteringStrategy;

        internal ObjectListView OwnerList { get { return ListView as ObjectListView; } }

        public object GetValue(object rowObject)
        {
            if (rowObject == null) return null;
            if (AspectGetter != null) return AspectGetter(rowObject);
            if (string.IsNullOrEmpty(AspectName)) return null;
            try { return Munger.GetValue(rowObject, AspectName); }
            catch (MissingMemberException) { return null; }
        }

        public string GetStringValue(object rowObject) { return ValueToString(GetValue(rowObject)); }

        public string ValueToString(object value)
        {
            if (AspectToStringConverter != null) return AspectToStringConverter(value) ?? string.Empty;
            if (value == null || value == DBNull.Value) return string.Empty;
            if (!string.IsNullOrEmpty(AspectToStringFormat)) return string.Format(AspectToStringFormat, value);
            return value.ToString();
        }

        /// <summary>An int (image list index), a string (image list key) or an Image.</summary>
        public object GetImage(object rowObject)
        {
            if (ImageGetter != null) return ImageGetter(rowObject);
            if (string.IsNullOrEmpty(ImageAspectName) || rowObject == null) return null;
            try { return Munger.GetValue(rowObject, ImageAspectName); }
            catch (MissingMemberException) { return null; }
        }

        public object GetGroupKey(object rowObject)
        {
            if (GroupKeyGetter != null) return GroupKeyGetter(rowObject);
            if (UseInitialLetterForGroup)
            {
                string s = GetStringValue(rowObject);
                return s.Length == 0 ? string.Empty : s.Substring(0, 1).ToUpperInvariant();
            }
            return GetValue(rowObject);
        }

        public void PutValue(object rowObject, object newValue)
        {
            if (!string.IsNullOrEmpty(AspectName)) Munger.PutValue(rowObject, AspectName, newValue);
        }
    }

    /// <summary>A row of an ObjectListView, tied to its model object.</summary>
    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject) { RowObject = rowObject; }

        public object RowObject { get; set; }
        /// <summary>The image of the first column as returned by its ImageGetter.</summary>
        public object ImageSelector { get; set; }
        /// <summary>Colours of the row while selected (empty: the system highlight colours).</summary>
        public Color SelectedForeColor { get; set; } = Color.Empty;
        public bool Enabled { get; internal set; } = true;
        /// <summary>The tree branch shown by this row (tree list views only).</summary>
        internal TreeListView.Branch Branch { get; set; }

        public OLVListSubItem GetSubItem(int index)
        {
            return index >= 0 && index < SubItems.Count ? SubItems[index] as OLVListSubItem : null;
        }
    }

    /// <summary>A cell of an OLVListItem after the first.</summary>
    public class OLVListSubItem : ListViewItem.ListViewSubItem
    {
        public object ImageSelector { get; set; }
    }

    /// <summary>Gives the keys by which a column's filter matches a row.</summary>
    public interface IClusteringStrategy
    {
        OLVColumn Column { get; set; }
        /// <summary>One key, or an IEnumerable of keys.</summary>
        object GetClusterKey(object model);
    }

    /// <summary>For a flags enum aspect: the keys are the set flags, as long values.</summary>
    public class FlagClusteringStrategy : IClusteringStrategy
    {
        readonly long[] values;

        public FlagClusteringStrategy(Type enumType)
        {
            values = Enum.GetValues(enumType).Cast<object>().Select(v => Convert.ToInt64(v)).Where(v => v != 0).Distinct().ToArray();
        }

        public OLVColumn Column { get; set; }

        public object GetClusterKey(object model)
        {
            object aspect = Column == null ? null : Column.GetValue(model);
            if (aspect == null) return new long[0];
            long value = Convert.ToInt64(aspect);
            return value == 0 ? new[] { 0L } : values.Where(f => (value & f) == f).ToArray();
        }
    }

    /// <summary>A group of rows sharing a group key.</summary>
    public class OLVGroup
    {
        public OLVGroup(object key, string header) { Key = key; Header = header; }
        public object Key { get; private set; }
        public string Header { get; set; }
        /// <summary>Kept as state only (CollapsedGroups reads it back): the WinForms list view of
        /// net48 and Mono cannot fold a group, so its rows stay listed.</summary>
        public bool Collapsed { get; set; }
        public IList Contents { get; internal set; } = new ArrayList();
    }
}
