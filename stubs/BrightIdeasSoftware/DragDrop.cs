// Replacement for the BrightIdeasSoftware list views (not served on NuGet): only the members this program calls.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>Starts drags from an ObjectListView.</summary>
    public interface IDragSource
    {
        object StartDrag(ObjectListView olv, MouseButtons button, OLVListItem item);
        DragDropEffects GetAllowedEffects(object dragObject);
        void EndDrag(object dragObject, DragDropEffects effect);
    }

    /// <summary>Drags the selected models (or the pressed row) as an OLVDataObject.</summary>
    public class SimpleDragSource : IDragSource
    {
        public virtual object StartDrag(ObjectListView olv, MouseButtons button, OLVListItem item)
        {
            if (button != MouseButtons.Left || item == null) return null;
            IList models = olv.SelectedObjects;
            return new OLVDataObject(olv, models.Count > 0 ? models : new ArrayList { item.RowObject });
        }

        public virtual DragDropEffects GetAllowedEffects(object dragObject) => DragDropEffects.All | DragDropEffects.Link;
        public virtual void EndDrag(object dragObject, DragDropEffects effect) { }
    }

    /// <summary>Receives drops on an ObjectListView.</summary>
    public interface IDropSink
    {
        ObjectListView ListView { get; set; }
        void Enter(DragEventArgs args);
        void Over(DragEventArgs args);
        void Drop(DragEventArgs args);
        void Leave();
    }

    /// <summary>
    /// Works out the row and place under the mouse, asks CanDrop/ModelCanDrop for the effect (it
    /// stays None unless a handler sets it) and raises Dropped/ModelDropped on the drop. The
    /// target is outlined while dragging.
    /// </summary>
    public class SimpleDropSink : IDropSink
    {
        int keyState, feedbackColumn;

        public ObjectListView ListView { get; set; }
        public DropTargetLocation AcceptableLocations { get; set; } = DropTargetLocation.Item;
        public bool AcceptExternal { get; set; } = true;
        /// <summary>Kept for the designer; the list scrolls as the native control does.</summary>
        public bool AutoScroll { get; set; } = true;
        public bool CanDropOnItem { get => Has(DropTargetLocation.Item); set => Set(DropTargetLocation.Item, value); }
        public bool CanDropOnSubItem { get => Has(DropTargetLocation.SubItem); set => Set(DropTargetLocation.SubItem, value); }
        public bool CanDropBetween { get => Has(DropTargetLocation.BetweenItems); set => Set(DropTargetLocation.BetweenItems, value); }
        public OLVListItem DropTargetItem { get; private set; }
        public DropTargetLocation DropTargetLocation { get; private set; }
        public bool IsShiftDown => (keyState & 4) != 0;

        bool Has(DropTargetLocation l) => (AcceptableLocations & l) == l;
        void Set(DropTargetLocation l, bool on) => AcceptableLocations = on ? AcceptableLocations | l : AcceptableLocations & ~l;

        public virtual void Enter(DragEventArgs args) => Over(args);

        public virtual void Over(DragEventArgs args)
        {
            OlvDropEventArgs e = Ask(args);
            args.Effect = e.Effect;
            ShowFeedback(e.Effect == DragDropEffects.None ? null : e.DropTargetItem, e.DropTargetIndex);
        }

        public virtual void Drop(DragEventArgs args)
        {
            OlvDropEventArgs e = Ask(args);
            ShowFeedback(null, -1);
            if (e.Effect == DragDropEffects.None) return;
            args.Effect = e.Effect;
            ListView.RaiseDropped(e);
            if (e is ModelDropEventArgs dropped) OnModelDropped(dropped);
        }

        public virtual void Leave() => ShowFeedback(null, -1);

        /// <summary>Hook for subclasses: decides on a model drop after the list's handlers.</summary>
        protected virtual void OnModelCanDrop(ModelDropEventArgs e) { }
        /// <summary>Hook for subclasses: acts on a model drop after the list's handlers.</summary>
        protected virtual void OnModelDropped(ModelDropEventArgs e) { }

        /// <summary>The outline drawn around the target row or cell while dragging.</summary>
        protected virtual Rectangle CalculateDropTargetRectangle(OLVListItem item, int subItem) =>
            subItem > 0 ? ListView.CalculateCellBounds(item, subItem) : ListView.GetItemRect(item.Index);

        /// <summary>Describes the drop at the mouse and lets the handlers choose its effect.</summary>
        OlvDropEventArgs Ask(DragEventArgs args)
        {
            keyState = args.KeyState;
            Point p = ListView.PointToClient(new Point(args.X, args.Y));
            int column = ListView.ColumnAt(p, out OLVListItem item);
            DropTargetLocation location = DropTargetLocation.Background;
            if (item != null)
            {
                Rectangle row = ListView.GetItemRect(item.Index);
                location = CanDropBetween && p.Y < row.Top + row.Height / 4 ? DropTargetLocation.AboveItem
                    : CanDropBetween && p.Y > row.Bottom - row.Height / 4 ? DropTargetLocation.BelowItem
                    : column > 0 && CanDropOnSubItem ? DropTargetLocation.SubItem : DropTargetLocation.Item;
            }
            bool acceptable = location == DropTargetLocation.AboveItem || location == DropTargetLocation.BelowItem ? CanDropBetween
                : location == DropTargetLocation.SubItem ? CanDropOnSubItem || CanDropOnItem : Has(location);
            var data = args.Data.GetDataPresent(typeof(OLVDataObject)) ? args.Data.GetData(typeof(OLVDataObject)) as OLVDataObject : args.Data as OLVDataObject;
            acceptable &= data != null || AcceptExternal;
            DropTargetItem = acceptable ? item : null;
            DropTargetLocation = acceptable ? location : DropTargetLocation.None;
            OlvDropEventArgs e = data == null ? new OlvDropEventArgs()
                : new ModelDropEventArgs { SourceModels = data.ModelObjects, SourceListView = data.ListView, TargetModel = item?.RowObject };
            e.DropSink = this;
            e.ListView = ListView;
            e.DropTargetIndex = item == null ? -1 : item.Index;
            e.DropTargetItem = item;
            e.DropTargetLocation = DropTargetLocation;
            e.StandardDropActionFromKeys = (keyState & 8) != 0 ? DragDropEffects.Copy : DragDropEffects.Move;
            if (DropTargetLocation == DropTargetLocation.None) return e;
            ListView.RaiseCanDrop(e);
            if (e is ModelDropEventArgs m) OnModelCanDrop(m);
            feedbackColumn = DropTargetLocation == DropTargetLocation.SubItem ? column : 0;
            return e;
        }

        void ShowFeedback(OLVListItem item, int index)
        {
            Rectangle old = ListView.dropFeedback, row = item == null ? Rectangle.Empty : ListView.GetItemRect(index);
            ListView.dropFeedback = item == null ? Rectangle.Empty
                : DropTargetLocation == DropTargetLocation.AboveItem ? new Rectangle(row.X, row.Top, ListView.ClientSize.Width, 1)
                : DropTargetLocation == DropTargetLocation.BelowItem ? new Rectangle(row.X, row.Bottom - 2, ListView.ClientSize.Width, 1)
                : CalculateDropTargetRectangle(item, feedbackColumn);
            if (old == ListView.dropFeedback) return;
            if (!old.IsEmpty) ListView.Invalidate(Rectangle.Inflate(old, 3, 3));
            if (!ListView.dropFeedback.IsEmpty) ListView.Invalidate(Rectangle.Inflate(ListView.dropFeedback, 3, 3));
        }
    }

    /// <summary>Lets the user reorder the rows of a list by dragging them between rows.</summary>
    public class RearrangingDropSink : SimpleDropSink
    {
        public RearrangingDropSink() : this(false) { }

        public RearrangingDropSink(bool acceptDropsFromOtherLists)
        {
            AcceptExternal = acceptDropsFromOtherLists;
            CanDropBetween = true;
            CanDropOnItem = false;
        }

        protected override void OnModelCanDrop(ModelDropEventArgs e)
        {
            bool fromHere = e.SourceListView == ListView, between = e.DropTargetLocation == DropTargetLocation.AboveItem || e.DropTargetLocation == DropTargetLocation.BelowItem;
            if (!e.Handled) e.Effect = !between || !(fromHere || AcceptExternal) ? DragDropEffects.None : fromHere ? DragDropEffects.Move : e.StandardDropActionFromKeys;
        }

        protected override void OnModelDropped(ModelDropEventArgs e)
        {
            if (e.Handled) return;
            int index = e.DropTargetIndex + (e.DropTargetLocation == DropTargetLocation.BelowItem ? 1 : 0);
            if (e.SourceListView != ListView)
            {
                if (e.Effect == DragDropEffects.Move) e.SourceListView.RemoveObjects(e.SourceModels);
                ListView.AddObjects(e.SourceModels);
            }
            ListView.MoveObjects(index, e.SourceModels);
        }
    }
}
