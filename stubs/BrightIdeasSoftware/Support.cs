// Replacement for the BrightIdeasSoftware list views (not served on NuGet): only the members this program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public delegate object AspectGetterDelegate(object rowObject);
    public delegate string AspectToStringConverterDelegate(object value);
    public delegate object ImageGetterDelegate(object rowObject);
    public delegate object GroupKeyGetterDelegate(object rowObject);
    public delegate void SortDelegate(OLVColumn column, SortOrder sortOrder);
    public delegate int StringCompareDelegate(string x, string y);
    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

    /// <summary>Where a drop would land, relative to the row under the mouse.</summary>
    [Flags]
    public enum DropTargetLocation { None = 0, Background = 1, Item = 2, BetweenItems = 4, AboveItem = 8, BelowItem = 16, SubItem = 32 }

    /// <summary>Reads and writes a model's aspect by a dotted path of properties, fields or
    /// parameterless methods ("Device.Parent.Name").</summary>
    internal static class Munger
    {
        const BindingFlags Flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        public static object GetValue(object target, string path)
        {
            foreach (string name in path.Split('.'))
            {
                if (target == null) return null;
                Type t = target.GetType();
                PropertyInfo p = FindProperty(t, name);
                if (p != null) { target = p.GetValue(target, null); continue; }
                FieldInfo f = t.GetField(name, Flags);
                if (f != null) { target = f.GetValue(target); continue; }
                MethodInfo m = t.GetMethod(name, Flags, null, Type.EmptyTypes, null);
                if (m == null) throw new MissingMemberException(t.Name, name);
                target = m.Invoke(target, null);
            }
            return target;
        }

        public static void PutValue(object target, string path, object value)
        {
            int dot = path.LastIndexOf('.');
            if (dot >= 0)
            {
                target = GetValue(target, path.Substring(0, dot));
                path = path.Substring(dot + 1);
            }
            if (target == null) return;
            PropertyInfo p = FindProperty(target.GetType(), path);
            if (p != null && p.CanWrite)
                p.SetValue(target, ConvertTo(value, p.PropertyType), null);
            else
            {
                FieldInfo f = target.GetType().GetField(path, Flags);
                if (f != null) f.SetValue(target, ConvertTo(value, f.FieldType));
            }
        }

        static PropertyInfo FindProperty(Type t, string name)
        {
            // The most derived declaration wins, so properties hidden with "new" are not ambiguous.
            for (; t != null; t = t.BaseType)
            {
                PropertyInfo p = t.GetProperties(Flags | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetIndexParameters().Length == 0);
                if (p != null) return p;
            }
            return null;
        }

        static object ConvertTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            Type u = Nullable.GetUnderlyingType(type) ?? type;
            if (u.IsEnum) return Enum.Parse(u, value.ToString());
            return Convert.ChangeType(value, u);
        }
    }

    // ---------------------------------------------------------------- filters

    public interface IModelFilter
    {
        bool Filter(object modelObject);
    }

    /// <summary>A filter that asks a predicate.</summary>
    public class ModelFilter : IModelFilter
    {
        public ModelFilter(Predicate<object> predicate) { Predicate = predicate; }
        public Predicate<object> Predicate { get; set; }
        public virtual bool Filter(object modelObject) { return Predicate == null || Predicate(modelObject); }
    }

    /// <summary>Shows rows where some searchable visible column's text contains the given text,
    /// ignoring case. An empty text matches everything.</summary>
    public class TextMatchFilter : IModelFilter
    {
        public TextMatchFilter(ObjectListView olv, string text) { ListView = olv; Text = text; }
        public static TextMatchFilter Contains(ObjectListView olv, params string[] texts)
        {
            return new TextMatchFilter(olv, texts == null ? null : string.Join(" ", texts));
        }
        public ObjectListView ListView { get; set; }
        public string Text { get; set; }

        public virtual bool Filter(object modelObject)
        {
            if (string.IsNullOrEmpty(Text) || ListView == null) return true;
            foreach (OLVColumn column in ListView.Columns.OfType<OLVColumn>().Where(c => c.Searchable))
            {
                string s = column.GetStringValue(modelObject);
                if (s != null && s.IndexOf(Text, StringComparison.CurrentCultureIgnoreCase) >= 0) return true;
            }
            return false;
        }
    }

    /// <summary>Passes a model only when every contained filter passes it.</summary>
    public class CompositeAllFilter : IModelFilter
    {
        public CompositeAllFilter(List<IModelFilter> filters) { Filters = filters ?? new List<IModelFilter>(); }
        public IList<IModelFilter> Filters { get; set; }
        public virtual bool Filter(object modelObject) { return Filters.All(f => f == null || f.Filter(modelObject)); }
    }

    // ---------------------------------------------------------------- comparers

    /// <summary>Compares two models (or tree branches / list items holding them) by a column's
    /// value, then by a secondary column when they tie.</summary>
    public class ModelObjectComparer : IComparer, IComparer<object>
    {
        readonly OLVColumn column, column2;
        readonly SortOrder order, order2;

        public ModelObjectComparer(OLVColumn col, SortOrder order) { column = col; this.order = order; }
        public ModelObjectComparer(OLVColumn col, SortOrder order, OLVColumn col2, SortOrder order2) : this(col, order)
        {
            if (col2 != null && col2 != col && order2 != SortOrder.None) { column2 = col2; this.order2 = order2; }
        }

        public int Compare(object x, object y)
        {
            x = Unwrap(x);
            y = Unwrap(y);
            int result = order == SortOrder.None || column == null ? 0 : CompareValues(column.GetValue(x), column.GetValue(y));
            if (order == SortOrder.Descending) result = -result;
            if (result == 0 && column2 != null) result = new ModelObjectComparer(column2, order2).Compare(x, y);
            return result;
        }

        static object Unwrap(object o)
        {
            if (o is TreeListView.Branch b) return b.Model;
            if (o is OLVListItem i) return i.RowObject;
            return o;
        }

        internal static int CompareValues(object x, object y)
        {
            bool xBlank = x == null || x == DBNull.Value, yBlank = y == null || y == DBNull.Value;
            if (xBlank || yBlank) return xBlank && yBlank ? 0 : xBlank ? -1 : 1;
            if (x is string sx) return string.Compare(sx, y as string, StringComparison.CurrentCultureIgnoreCase);
            if (x is IComparable cx && x.GetType() == y.GetType()) return cx.CompareTo(y);
            return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }
    }

    // ---------------------------------------------------------------- event arguments

    public class CellEditEventArgs : EventArgs
    {
        public CellEditEventArgs(OLVColumn column, Control control, Rectangle cellBounds, OLVListItem item, int subItemIndex)
        {
            Column = column; Control = control; CellBounds = cellBounds; ListViewItem = item; SubItemIndex = subItemIndex;
            RowObject = item.RowObject;
        }
        public bool Cancel { get; set; }
        public Control Control { get; set; }
        public OLVColumn Column { get; private set; }
        public object RowObject { get; private set; }
        public OLVListItem ListViewItem { get; private set; }
        public int SubItemIndex { get; private set; }
        public Rectangle CellBounds { get; private set; }
        public object Value { get; internal set; }
        public object NewValue { get; set; }
        public bool AutoDispose { get; set; } = true;
    }

    public class ToolTipShowingEventArgs : EventArgs
    {
        public ObjectListView ListView { get; internal set; }
        public OLVListItem Item { get; internal set; }
        public OLVColumn Column { get; internal set; }
        public int ColumnIndex { get; internal set; }
        public int RowIndex { get; internal set; }
        public object Model { get; internal set; }
        public ToolTipControl ToolTipControl { get; internal set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public int? AutoPopDelay { get; set; }
        public bool? IsBalloon { get; set; }
        public ToolTipControl.StandardIcons? StandardIcon { get; set; }
        public bool Handled { get; set; }
    }

    public class FormatRowEventArgs : EventArgs
    {
        public ObjectListView ListView { get; internal set; }
        public OLVListItem Item { get; internal set; }
        public object Model { get { return Item.RowObject; } }
        public int RowIndex { get; internal set; }
        public bool UseCellFormatEvents { get; set; }
    }

    public class FormatCellEventArgs : FormatRowEventArgs
    {
        public int ColumnIndex { get; internal set; }
        public OLVColumn Column { get; internal set; }
        public OLVListSubItem SubItem { get; internal set; }
    }

    public class CellClickEventArgs : EventArgs
    {
        public ObjectListView ListView { get; internal set; }
        public OLVListItem Item { get; internal set; }
        public object Model { get { return Item == null ? null : Item.RowObject; } }
        public OLVColumn Column { get; internal set; }
        public int ColumnIndex { get; internal set; }
        public int RowIndex { get; internal set; }
        public int ClickCount { get; internal set; }
        public Keys ModifierKeys { get; internal set; }
        public Point Location { get; internal set; }
        public bool Handled { get; set; }
    }

    public class SubItemCheckingEventArgs : EventArgs
    {
        public OLVColumn Column { get; internal set; }
        public OLVListItem ListViewItem { get; internal set; }
        public object RowObject { get { return ListViewItem.RowObject; } }
        public int SubItemIndex { get; internal set; }
        public CheckState CurrentValue { get; internal set; }
        public CheckState NewValue { get; set; }
        public bool Canceled { get; set; }
    }

    public class BeforeSortingEventArgs : EventArgs
    {
        public OLVColumn ColumnToSort { get; set; }
        public SortOrder SortOrder { get; set; }
        public OLVColumn SecondaryColumnToSort { get; set; }
        public SortOrder SecondarySortOrder { get; set; }
        public bool Canceled { get; set; }
    }

    public class AfterSortingEventArgs : EventArgs
    {
        public AfterSortingEventArgs(BeforeSortingEventArgs args)
        {
            ColumnToSort = args.ColumnToSort; SortOrder = args.SortOrder;
            SecondaryColumnToSort = args.SecondaryColumnToSort; SecondarySortOrder = args.SecondarySortOrder;
        }
        public OLVColumn ColumnToSort { get; private set; }
        public SortOrder SortOrder { get; private set; }
        public OLVColumn SecondaryColumnToSort { get; private set; }
        public SortOrder SecondarySortOrder { get; private set; }
    }

    public class FilterEventArgs : EventArgs
    {
        public FilterEventArgs(IEnumerable objects) { Objects = objects; }
        public IEnumerable Objects { get; private set; }
        public IEnumerable FilteredObjects { get; set; }
    }

    /// <summary>A drag over or drop onto an ObjectListView, from any source.</summary>
    public class OlvDropEventArgs : EventArgs
    {
        public SimpleDropSink DropSink { get; internal set; }
        public ObjectListView ListView { get; internal set; }
        public int DropTargetIndex { get; internal set; }
        public DropTargetLocation DropTargetLocation { get; internal set; }
        public OLVListItem DropTargetItem { get; internal set; }
        public DragDropEffects Effect { get; set; }
        public bool Handled { get; set; }
        public string InfoMessage { get; set; }
        public DragDropEffects StandardDropActionFromKeys { get; internal set; }
    }

    /// <summary>A drag of model objects that started in an ObjectListView.</summary>
    public class ModelDropEventArgs : OlvDropEventArgs
    {
        public IList SourceModels { get; internal set; }
        public ObjectListView SourceListView { get; internal set; }
        public object TargetModel { get; internal set; }

        /// <summary>Redraws the dragged models and the target; in trees their parents fetch
        /// their children again, so moved models show under their new parent.</summary>
        public void RefreshObjects()
        {
            var models = new ArrayList();
            foreach (object m in SourceModels)
            {
                models.Add(m);
                object parent = SourceListView is TreeListView sourceTree ? sourceTree.GetParent(m) : null;
                if (parent != null) models.Add(parent);
            }
            if (TargetModel != null)
            {
                models.Add(TargetModel);
                object parent = ListView is TreeListView targetTree ? targetTree.GetParent(TargetModel) : null;
                if (parent != null) models.Add(parent);
            }
            if (SourceListView != null && SourceListView != ListView) SourceListView.RefreshObjects(models);
            ListView.RefreshObjects(models);
        }
    }

    /// <summary>The data carried by a drag that started in an ObjectListView: the dragged models
    /// plus their text, so other controls can take it too.</summary>
    public class OLVDataObject : DataObject
    {
        public OLVDataObject(ObjectListView olv, IList models)
        {
            ListView = olv;
            ModelObjects = models;
            SetData(DataFormats.UnicodeText, string.Join(Environment.NewLine,
                models.Cast<object>().Select(m => string.Join("\t", olv.Columns.OfType<OLVColumn>().Select(c => c.GetStringValue(m))))));
        }
        public ObjectListView ListView { get; private set; }
        public IList ModelObjects { get; private set; }
    }

    /// <summary>Gives access to the rows the list shows, in display order.</summary>
    public interface IVirtualListDataSource
    {
        object GetNthObject(int n);
        int GetObjectCount();
    }

    /// <summary>Sorts list items (ListViewItemSorter) by a column's values.</summary>
    public class ColumnComparer : IComparer, IComparer<OLVListItem>
    {
        readonly ModelObjectComparer comparer;
        public ColumnComparer(OLVColumn col, SortOrder order) { comparer = new ModelObjectComparer(col, order); }
        public ColumnComparer(OLVColumn col, SortOrder order, OLVColumn col2, SortOrder order2) { comparer = new ModelObjectComparer(col, order, col2, order2); }
        public int Compare(object x, object y) { return comparer.Compare(x, y); }
        public int Compare(OLVListItem x, OLVListItem y) { return comparer.Compare(x, y); }
    }

    /// <summary>The tool tip used for cells; it keeps the width callers ask for.</summary>
    public class ToolTipControl : ToolTip
    {
        public enum StandardIcons { None = 0, Info = 1, Warning = 2, Error = 3, InfoLarge = 4, WarningLarge = 5, ErrorLarge = 6 }

        public int MaxWidth { get; private set; } = -1;
        public void SetMaxWidth(int maxWidth) { MaxWidth = maxWidth; }
    }
}
