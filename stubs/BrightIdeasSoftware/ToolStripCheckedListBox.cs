// Replacement for the BrightIdeasSoftware list views (not served on NuGet): only the members this program calls.
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>A checked list box hosted in a tool strip (a filter menu's drop-down).</summary>
    public class ToolStripCheckedListBox : ToolStripControlHost
    {
        public ToolStripCheckedListBox() : base(new CheckedListBox())
        {
            CheckedListBoxControl.MaximumSize = new System.Drawing.Size(400, 700);
            CheckedListBoxControl.ItemCheck += (sender, e) => OnItemCheck(e);
        }

        public CheckedListBox CheckedListBoxControl => (CheckedListBox)Control;

        public CheckedListBox.ObjectCollection Items => CheckedListBoxControl.Items;

        public CheckedListBox.CheckedItemCollection CheckedItems => CheckedListBoxControl.CheckedItems;

        public bool CheckedOnClick
        {
            get => CheckedListBoxControl.CheckOnClick;
            set => CheckedListBoxControl.CheckOnClick = value;
        }

        public event ItemCheckEventHandler ItemCheck;

        protected virtual void OnItemCheck(ItemCheckEventArgs e) => ItemCheck?.Invoke(this, e);

        public void AddItem(object item, bool isChecked)
        {
            Items.Add(item, isChecked);
        }

        public CheckState GetItemCheckState(int index) => CheckedListBoxControl.GetItemCheckState(index);

        public void SetItemState(int index, CheckState state) => CheckedListBoxControl.SetItemCheckState(index, state);

        public void UncheckAll()
        {
            for (int i = 0; i < Items.Count; i++)
                SetItemState(i, CheckState.Unchecked);
        }
    }
}
