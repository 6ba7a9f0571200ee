/*
 * A dialog for laying out a new keypad in six 23-pixel slots and mapping each old button onto a
 * new one. On load, the old layout is read from the driver into a read-only panel, with one grid
 * row per old button. Dragging or double-clicking the part buttons adds ButtonInfo entries to
 * buttonList, and btnNames tracks which names the grid's combo boxes may offer. After every
 * change, keypadGrid_CellValueChanged rebuilds each row's choices so a new name is picked in at
 * most one row. Once the dialog returns OK, the caller reads the result through getNewButtons,
 * getMappedButtons and getDeadButtons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace keypad_proxy
{
    public partial class ReconfigureForm : Quasario.Client.Settings.SizeManagedForm
    {
        /// <summary>
        /// Supplies the old layout for indices 0 to 6 and is passed to every new ButtonInfo.
        /// </summary>
        Driver driver;
        /// <summary>
        /// Buttons of the new layout, keyed by their Index; slots 0 to 5 are whole slots, and index
        /// 6 holds only the half-slot Down part.
        /// </summary>
        List<ButtonInfo> buttonList = new List<ButtonInfo>();
        /// <summary>
        /// Master list of names the mapping combos may show; UNASSIGNED is added first on load and
        /// is never removed.
        /// </summary>
        BindingList<string> btnNames = new BindingList<string>();
        const string UNASSIGNED = "-- Unassigned --";

        public ReconfigureForm(Driver driver)
        {
            // The driver is only used from the Load handler onward, so it is assigned after the
            // controls are built.
            InitializeComponent();
            this.driver = driver;
        }

        private void ReconfigureForm_Load(object sender, EventArgs e)
        {
            // Grid rows are created in the same driver index order that getDeadButtons walks
            // later.
            rebuildOldKeypad();
            setupMappingGrid();
        }

        private void rebuildOldKeypad()
        {
            // The children are copied to a list first, because disposing a control removes it from
            // the Controls collection being walked.
            foreach (Control c in oldPanel.Controls.Cast<Control>().ToList())
            {
                c.Dispose();
            }
            oldPanel.Controls.Clear();
            for (int i = 0; i < 7; i++)
            {
                ButtonInfo buttonInfo = driver.GetButtonInfo(i);
                if (buttonInfo != null)
                {
                    // Unlike the new layout's buttons, these get no context menu, so old buttons
                    // cannot be deleted.
                    KeypadButton keypadBtn = new KeypadButton(buttonInfo, i);
                    keypadBtn.AutoEllipsis = true;
                    oldPanel.Controls.Add(keypadBtn);
                    keypadBtn.SendToBack();
                }
            }
        }

        private void setupMappingGrid()
        {
            btnNames.Add(UNASSIGNED);
            for (int i = 0; i < 7; i++)
            {
                ButtonInfo buttonInfo = driver.GetButtonInfo(i);
                if (buttonInfo != null)
                {
                    // One row per non-null old button, in index order; for example, if only
                    // indices 0, 2 and 5 exist, rows 0, 1 and 2 stand for them.
                    keypadGrid.Rows.Add(new DataGridViewRow());
                    DataGridViewRow row = keypadGrid.Rows[keypadGrid.RowCount - 1];
                    // The old ButtonInfo itself is stored so getMappedButtons can read its Index
                    // back.
                    row.Cells[0].Value = buttonInfo;
                    DataGridViewComboBoxCell combo = (DataGridViewComboBoxCell)row.Cells[1];
                    // All combos start on the shared master list; they get filtered copies once
                    // keypadGrid_CellValueChanged runs.
                    combo.DataSource = btnNames;
                    combo.Value = UNASSIGNED;
                }
            }
            keypadGrid.Refresh();
        }

        private void rebuildNewKeypad()
        {
            // Same dispose-then-clear pattern as rebuildOldKeypad, here driven by buttonList
            // through GetButtonInfo.
            foreach (Control c in assemblePanel.Controls.Cast<Control>().ToList())
            {
                c.Dispose();
            }
            assemblePanel.Controls.Clear();
            for (int i = 0; i < 7; i++)
            {
                ButtonInfo buttonInfo = GetButtonInfo(i);
                if (buttonInfo != null)
                {
                    KeypadButton keypadBtn = new KeypadButton(buttonInfo, i);
                    // The shared menu lets deleteButtonToolStripMenuItem_Click find this button
                    // through SourceControl.
                    keypadBtn.ContextMenuStrip = contextMenuStrip1;
                    keypadBtn.AutoEllipsis = true;
                    assemblePanel.Controls.Add(keypadBtn);
                    keypadBtn.SendToBack();
                }
            }
        }

        private void assemblePanel_Paint(object sender, PaintEventArgs e)
        {
            float[] dashValues = { 3, 2 };
            Pen pen = new Pen(Color.Gray, .5f);
            pen.DashPattern = dashValues;
            Graphics g = assemblePanel.CreateGraphics();
            //set up grid lines
            for (int i = 1; i < 6; i++) //Gridlines
            {
                // Lines at y = 23, 46, 69, 92 and 115 split the panel into the six slot rows that
                // loc.Y / 23 maps to.
                g.DrawLine(pen, 0, i * 23, 88, i * 23);
            }
            g.Dispose();
            pen.Dispose();
        }

        private void assemble_MouseDown(object sender, MouseEventArgs e)
        {
            Button btn = sender as Button;
            // DoDragDrop returns only when the drag ends, so the double-click placement below runs
            // after any drag.
            btn.DoDragDrop(btn, DragDropEffects.All);
            if (e.Clicks == 2) //double-click
            {
                int index = -1;//index where create button.
                if (btn == upDownBtn)
                {
                    // Up/Down always sits in slot 5, with its Down half at index 6.
                    if (IsSlotAvailable(5))
                    {
                        CreateUpDownBtn();
                        index = 5;
                    }
                }
                else if (btn == rockerBtn)
                {
                    // A rocker fills all six slots, so it is only created on an empty layout.
                    if (buttonList != null && buttonList.Count == 0)
                    {
                        CreateRockerBtns();
                        index = 0;
                    }
                }
                else
                {
                    int slots = 1;
                    if (btn == twoHighBtn)
                        slots = 2;
                    else if (btn == threeHighBtn)
                        slots = 3;

                    // First-fit scan from the top; for example, with slots 0 to 3 taken, a
                    // two-slot part is placed at 4, and a three-slot part finds no start because
                    // slot 6 is past the end.
                    for (int i = 0; i <= 5; i++)
                    {
                        bool avail = true;
                        for (int j = 0; j < slots && avail; j++)
                        {
                            if (!IsSlotAvailable(i + j))
                            {
                                avail = false;
                            }
                            else if (i + j > 5)
                            {
                                avail = false;
                            }
                        }
                        if (avail) //make a new ButtonInfo and place it here
                        {
                            CreateButtonAt(i, slots);
                            index = i;
                            break;
                        }
                    }
                }
                // Nothing is redrawn when no free position was found.
                if (index != -1)
                {
                    rebuildNewKeypad();
                }
            }
        }

        private void assemblePanel_DragOver(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            e.Effect = DragDropEffects.None;
            Button btn = data.GetData(typeof(Button)) as Button;
            if (btn != null)
            {
                // The rocker counts as six slots and Up/Down as one, matching FreeSlots, where the
                // two half-slots add up to 1.
                int slots = 0;
                if (btn == oneHighBtn || btn == upDownBtn)
                    slots = 1;
                else if (btn == twoHighBtn)
                    slots = 2;
                else if (btn == threeHighBtn)
                    slots = 3;
                else if (btn == rockerBtn)
                    slots = 6;
                else
                    return;
                // Copy is set optimistically, and each check below can only turn it back to None.
                e.Effect = DragDropEffects.Copy;
                if (FreeSlots() < slots)
                {
                    e.Effect = DragDropEffects.None;
                }
                // Up/Down ignores the cursor position because it can only go in slot 5.
                if (btn == upDownBtn)
                {
                    if (!IsSlotAvailable(5))
                    {
                        e.Effect = DragDropEffects.None;
                    }
                    return;
                }
                if (btn == rockerBtn)
                {
                    if (buttonList != null && buttonList.Count != 0)
                    {
                        e.Effect = DragDropEffects.None;
                    }
                    return;
                }
                Point loc = assemblePanel.PointToClient(Control.MousePosition);
                //Check availability of slots.
                for (int i = 0; i < slots; i++)
                {
                    // The cursor slot is loc.Y / 23, so Y = 50 gives slot 2, and a three-slot part
                    // there needs slots 2, 3 and 4 free and all below 6.
                    if (!IsSlotAvailable((loc.Y / 23) + i))
                    {
                        e.Effect = DragDropEffects.None;
                    }
                    else if ((loc.Y / 23) + i >= 6)
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
            }
        }

        private void assemblePanel_DragDrop(object sender, DragEventArgs e)
        {
            Button btn = e.Data.GetData(typeof(Button)) as Button;
            if (btn == null)
                return;
            // oneHighBtn and upDownBtn keep the default of one slot.
            int slots = 1;
            if (btn == twoHighBtn)
                slots = 2;
            else if (btn == threeHighBtn)
                slots = 3;
            // The placement checks happen in assemblePanel_DragOver; this handler does not repeat
            // them and builds at the slot under the cursor.
            Point loc = assemblePanel.PointToClient(Control.MousePosition);
            if (btn == upDownBtn)
            {
                CreateUpDownBtn();
            }
            else if (btn == rockerBtn)
            {
                CreateRockerBtns();
            }
            else
            {
                CreateButtonAt(loc.Y / 23, slots);
            }
            rebuildNewKeypad();
        }

        /// <summary>
        /// Gets the new keypad ButtonInfo that would eventually (upon OK press) be mapped to old keypad ButtonInfo at this index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ButtonInfo GetButtonInfo(int index)
        {
            // Linear search returning the first button whose Index matches, or null when that
            // position is empty.
            foreach (ButtonInfo bi in buttonList)
            {
                if (bi.Index == index)
                {
                    return bi;
                }
            }
            return null;
        }

        /// <summary>
        /// Deletes the ButtonInfo at *index from the buttonList and removes its name from the list of btnNames (possible mappings).
        /// </summary>
        /// <param name="index"></param>
        public void DeleteButtonAt(int index)
        {
            // The name stays empty when no button sits at index, which skips the grid update.
            string btnName = "";
            foreach (ButtonInfo bi in buttonList)
            {
                if (bi.Index == index)
                {
                    // Removing inside the foreach is followed at once by break, so the enumeration
                    // does not continue over the changed list.
                    buttonList.Remove(bi);
                    btnName = bi.Name;
                    btnNames.Remove(bi.Name);
                    break;
                }
            }
            if (btnName.Length > 0) //Deleted something
            {
                foreach (DataGridViewRow row in keypadGrid.Rows)
                {
                    DataGridViewComboBoxCell combo = (DataGridViewComboBoxCell)row.Cells[1];
                    string buttonName = (string)combo.Value;
                    // A row that had picked the deleted name goes back to UNASSIGNED.
                    if (combo.Value.ToString() == btnName) //This mapping was removed. Reset the value to unassigned.
                    {
                        combo.Value = UNASSIGNED;
                    }
                    else //Update this combo to remove the deleted button and keep the value of the current row
                    {
                        // Other rows re-run the filter so the deleted name disappears from their
                        // choices while keeping their selection.
                        keypadGrid_CellValueChanged(null, new DataGridViewCellEventArgs(1, row.Index));
                    }
                }
            }
        }

        /// <summary>
        /// Calculates and returns the number of slots available in the world.
        /// </summary>
        /// <returns>The number of free slots</returns>
        public float FreeSlots()
        {
            // Rocker halves count 3 each and Up/Down halves 0.5 each, so a full rocker leaves 0
            // and Up/Down alone leaves 5.
            float occupiedSlots = 0;
            foreach (ButtonInfo bi in buttonList)
            {
                occupiedSlots += bi.Slots;
            }
            return 6f - occupiedSlots;
        }

        /// <summary>
        /// Creates a new ButtonInfo at *index, taking up *slots number of slots, and named as the create index + 1. (Index 0 == Button 1, etc).
        /// </summary>
        /// <param name="index"></param>
        /// <param name="slots"></param>
        public void CreateButtonAt(int index, float slots)
        {
            // The name is index + 1, so a button at index 2 is named "Button 3".
            ButtonInfo info = new ButtonInfo(driver, index, slots, "Button " + (index + 1));
            info.ReconfigureBtn = true;
            buttonList.Add(info);
            // Half-slot parts are kept out of btnNames here; CreateUpDownBtn adds them under their
            // final names instead.
            if (slots >= 1)
            {
                btnNames.Add(info.Name);
                foreach (DataGridViewRow row in keypadGrid.Rows)
                {
                    keypadGrid_CellValueChanged(null, new DataGridViewCellEventArgs(1, row.Index));
                }
            }
        }

        /// <summary>
        /// Checks for a null button at *index.
        /// </summary>
        /// <param name="index">Index to check</param>
        /// <returns>True if no button at *index, false if button found at *index.</returns>
        public bool IsSlotAvailable(int index)
        {
            // A button blocks its own index and, by its Slots, the next one or two; for example, a
            // three-slot button at 0 blocks 0, 1 and 2.
            foreach (ButtonInfo bi in buttonList)
            {
                if (bi.Index == index)
                    return false;
                if (bi.Index == index - 1 && bi.Slots > 1) //multi-slot
                    return false;
                if (bi.Index == index - 2 && bi.Slots > 2)
                    return false;
            }
            return true;
        }

        private void deleteButtonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ContextMenuStrip owner = (sender as ToolStripItem).Owner as ContextMenuStrip;
            if (owner != null)
            {
                KeypadButton keypadBtn = owner.SourceControl as KeypadButton;
                if (keypadBtn != null)
                {
                    // The ButtonInfo is fetched before deletion so its Slots, Index and Name can
                    // decide which partner to remove.
                    ButtonInfo deleted = GetButtonInfo(keypadBtn.Index);
                    DeleteButtonAt(keypadBtn.Index);
                    // A half-slot part takes its partner with it: deleting Up at 5 also removes 6,
                    // and deleting Down at 6 also removes 5.
                    if (deleted.Slots < 1)
                    {
                        if (deleted.Index == 5)
                        {
                            DeleteButtonAt(6);
                        }
                        else
                        {
                            DeleteButtonAt(5);
                        }
                    }
                    else if (deleted.Name.Contains("Rocker"))
                    {
                        // Rocker halves sit at 0 and 3, so deleting either one also removes the
                        // other.
                        if (deleted.Index == 0)
                        {
                            DeleteButtonAt(3);
                        }
                        else
                        {
                            DeleteButtonAt(0);
                        }
                    }
                    rebuildNewKeypad();
                }
            }
        }

        /// <summary>
        /// Creates an Up/Down keypad
        /// </summary>
        public void CreateUpDownBtn()
        {
            // Both halves count 0.5 slots, so Up at 5 and Down at 6 together take up one slot.
            CreateButtonAt(5, .5f);
            GetButtonInfo(5).Name = "Up";
            CreateButtonAt(6, .5f);
            GetButtonInfo(6).Name = "Down";
            // Added here because CreateButtonAt skips names of parts smaller than one slot.
            btnNames.Add("Up");
            btnNames.Add("Down");
            foreach (DataGridViewRow row in keypadGrid.Rows)
            {
                keypadGrid_CellValueChanged(null, new DataGridViewCellEventArgs(1, row.Index));
            }
        }

        /// <summary>
        /// Creates a rocker
        /// </summary>
        public void CreateRockerBtns()
        {
            CreateButtonAt(0, 3);
            // CreateButtonAt registered "Button 1"; that name is swapped for the rocker name so
            // the combos offer only the final one.
            btnNames.Remove(GetButtonInfo(0).Name);
            GetButtonInfo(0).Name = "Rocker Top Button";
            btnNames.Add(GetButtonInfo(0).Name);
            CreateButtonAt(3, 3);
            btnNames.Remove(GetButtonInfo(3).Name);
            GetButtonInfo(3).Name = "Rocker Bottom Button";
            btnNames.Add(GetButtonInfo(3).Name);
            // The rows are refreshed again because the earlier refreshes inside CreateButtonAt
            // still saw the temporary names.
            foreach (DataGridViewRow row in keypadGrid.Rows)
            {
                keypadGrid_CellValueChanged(null, new DataGridViewCellEventArgs(1, row.Index));
            }
        }

        private void keypadGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Guards header clicks; other methods also call this directly with a null sender just
            // to refresh every row.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            DataGridViewCell cell = keypadGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell is DataGridViewComboBoxCell) //NewBtn combo box
            {
                //Repopulate combobox with reasonable options.
                //Contains all names, minus any names that are currently entered as combobox values
                //Plus, the unassigned + combobox text value if not in use or Unassigned
                BindingList<string> filtered = CloneList(btnNames);
                foreach (DataGridViewRow row in keypadGrid.Rows)
                {
                    DataGridViewComboBoxCell combo = (DataGridViewComboBoxCell)row.Cells[1];
                    // Every name chosen in any row is removed from the shared copy; UNASSIGNED is
                    // always kept as a choice.
                    if (combo.Value != null && combo.Value.ToString() != UNASSIGNED)
                    {
                        filtered.Remove(combo.Value.ToString());
                    }
                }
                foreach (DataGridViewRow row in keypadGrid.Rows)
                {
                    DataGridViewComboBoxCell combo = (DataGridViewComboBoxCell)row.Cells[1];
                    string val = combo.Value != null ? combo.Value.ToString() : null;
                    if (val != null)
                    {
                        if (val == UNASSIGNED)
                        {
                            // Unassigned rows see only the names nobody has picked; for example,
                            // with Button 1 and Button 2 and row 0 set to Button 1, row 1 is
                            // offered Unassigned and Button 2.
                            combo.DataSource = filtered;
                        }
                        else
                        {
                            // A row with a pick gets its own copy that adds that pick back, so the
                            // current value stays valid in its combo.
                            BindingList<string> withSelected = CloneList(filtered);
                            withSelected.Add(val);
                            combo.DataSource = withSelected;
                        }
                    }
                }
                keypadGrid.Refresh();
            }
        }

        /// <summary>
        /// Copies the list so filtering never changes btnNames, and each selected row gets a
        /// DataSource of its own.
        /// </summary>
        private BindingList<String> CloneList(BindingList<string> toClone)
        {
            BindingList<string> newList = new BindingList<string>();
            foreach (string s in toClone)
            {
                newList.Add(s);
            }
            return newList;
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            // Cancel needs no handler because the designer sets DialogResult.Cancel on cancelBtn.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Gets a list of the new buttons that are not mapped/the result of a mapping (and are therefore new).
        /// </summary>
        /// <returns>List of ButtonInfos</returns>
        public List<ButtonInfo> getNewButtons()
        {
            List<ButtonInfo> newButtons = new List<ButtonInfo>();
            foreach (ButtonInfo bi in buttonList)
            {
                bool found = false;
                foreach (DataGridViewRow row in keypadGrid.Rows)
                {
                    // A new button counts as mapped when any row's selected name equals its Name.
                    if (((DataGridViewComboBoxCell)row.Cells[1]).Value.ToString() == bi.Name)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    newButtons.Add(bi);
                }
            }
            return newButtons;
        }

        /// <summary>
        /// Gets a list of the new keypad's buttons that are mapped in the mapping grid.
        /// </summary>
        /// <returns>List of ButtonInfos</returns>
        public List<Tuple<int, ButtonInfo>> getMappedButtons()
        {
            List<Tuple<int, ButtonInfo>> mappedButtons = new List<Tuple<int, ButtonInfo>>();
            foreach (DataGridViewRow row in keypadGrid.Rows)
            {
                // Each row yields at most one pair, because the loop stops at the first ButtonInfo
                // with that name.
                string name = ((DataGridViewComboBoxCell)row.Cells[1]).Value.ToString();
                if (name != UNASSIGNED)
                {
                    ButtonInfo old = row.Cells[0].Value as ButtonInfo;
                    foreach (ButtonInfo bi in buttonList)
                    {
                        // Any button offered in the grid can be mapped, including the half-slot
                        // Up and Down parts.
                        if (bi.Name == name)
                        {
                            // The pair holds the old button's index and the new ButtonInfo that
                            // takes over its names, settings and bindings.
                            mappedButtons.Add(new Tuple<int, ButtonInfo>(old.Index, bi));
                            break;
                        }
                    }
                }
            }
            return mappedButtons;
        }

        /// <summary>
        /// Gets a list of the buttons on the old keypad that are not mapped to new buttons (to be deleted).
        /// </summary>
        /// <returns>List of ButtonInfos</returns>
        public List<ButtonInfo> getDeadButtons()
        {
            //returns list of old buttons that should be reset to defaults (null buttons)
            int rowindex = 0;
            List<ButtonInfo> oldButtonList = new List<ButtonInfo>();
            // Re-walks the driver the way setupMappingGrid did, advancing rowindex only for
            // non-null old buttons, so row k stays matched to the k-th existing old button.
            for (int i = 0; i < 7; i++)
            {
                ButtonInfo oldBtn = driver.GetButtonInfo(i);
                if (oldBtn != null)
                {
                    // Old buttons whose row is still UNASSIGNED are returned for resetting.
                    if (keypadGrid.Rows[rowindex].Cells[1].Value.ToString() == UNASSIGNED)
                    {
                        oldButtonList.Add(oldBtn);
                    }
                    rowindex++;
                }
            }
            return oldButtonList;
        }
    }
}
