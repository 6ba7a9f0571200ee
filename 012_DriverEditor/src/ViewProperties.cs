/*
 * Shows the property elements under DeviceData's config/properties as rows of an ObjectListView,
 * one live XElement per row, inside a dockable window. Column getters read each row's child
 * elements for display. When a cell edit starts, the code builds an editor that suits the column
 * and the row's type; when it finishes, the chosen value is written back into that same XElement,
 * adding or removing child elements as needed. Add and remove change the rows and notify
 * CallingForm when one is set. Column layout is saved to and restored from user settings as a
 * Base64 string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Linq;

using WeifenLuo.WinFormsUI.Docking;

using BrightIdeasSoftware;

namespace DriverEditor
{
	public partial class ViewProperties : DockContent
    {
        public bool Modified { get { return _modified; } set { _modified = value; } }
        /// <summary>
        /// Root element of the device document. It must contain config/properties before the window
        /// is shown, because Shown and remove read that path with no checks along the way.
        /// </summary>
        public XElement DeviceData { get; set; }
        /// <summary>
        /// Optional owner window. When it is set, add hands each new element to it with the path
        /// "config/properties", and remove calls its RefreshObjects; when it is null, remove does
        /// nothing at all.
        /// </summary>
        public XMLExplorer CallingForm { get; set; }

        private bool _modified;

		/// <summary>
		/// Builds the designer controls, then gives each column an AspectGetter that turns a row's
		/// XElement into cell text.
		/// </summary>
		public ViewProperties()
		{
			// This must run first, because GetColumn looks columns up by the header text that
			// InitializeComponent assigns; a header renamed in the designer would make the
			// matching GetColumn call below find nothing.
			InitializeComponent();

            // Every getter returns an empty string for a null row or a missing child element, so
            // optional fields simply show as blank cells. For example, a row with no minimum
            // element shows nothing under Minimum.
            objectListView1.GetColumn("Name").AspectGetter = delegate(Object x)
            {
                if (x == null) return String.Empty;

                XElement xele = x as XElement;

                // Formatting with "{0}" yields the element's text unchanged; for example,
                // <name>Volume</name> is shown as Volume.
                if (xele.Element("name") != null) return String.Format("{0}", xele.Element("name").Value);
                else return String.Empty;
            };
            objectListView1.GetColumn("Type").AspectGetter = delegate(Object x)
            {
                if (x == null) return String.Empty;

                XElement xele = x as XElement;

                if (xele.Element("type") != null) return String.Format("{0}", xele.Element("type").Value);
                else return String.Empty;
            };
            objectListView1.GetColumn("Minimum").AspectGetter = delegate(Object x)
            {
                if (x == null) return String.Empty;

                XElement xele = x as XElement;

                if (xele.Element("minimum") != null) return String.Format("{0}", xele.Element("minimum").Value);
                else return String.Empty;
            };
            objectListView1.GetColumn("Maximum").AspectGetter = delegate(Object x)
            {
                if (x == null) return String.Empty;

                XElement xele = x as XElement;

                if (xele.Element("maximum") != null) return String.Format("{0}", xele.Element("maximum").Value);
                else return String.Empty;
            };
            objectListView1.GetColumn("Default").AspectGetter = delegate(Object x)
            {
                if (x == null) return String.Empty;

                XElement xele = x as XElement;

                if (xele.Element("default") != null) return String.Format("{0}", xele.Element("default").Value);
                else return String.Empty;
            };
            // Shows the password element's text as stored; the edit handlers write it as lowercase
            // "true" or "false".
            objectListView1.GetColumn("Password").AspectGetter = delegate(Object x)
            {
                if (x == null) return String.Empty;

                XElement xele = x as XElement;

                if (xele.Element("password") != null) return String.Format("{0}", xele.Element("password").Value);
                else return String.Empty;
            };
            objectListView1.GetColumn("Read Only").AspectGetter = delegate(Object x)
            {
                if (x == null) return String.Empty;

                XElement xele = x as XElement;

                if (xele.Element("readonly") != null) return String.Format("{0}", xele.Element("readonly").Value);
                else return String.Empty;
            };
            // Joins the text of every direct child of items, each followed by ", ", whatever the
            // child's name. For example, items A and B show as "A, B, ". An items element with no
            // children shows as an empty cell.
            objectListView1.GetColumn("Items").AspectGetter = delegate(Object x)
            {
                if (x == null) return String.Empty;

                XElement xele = x as XElement;

                if (xele.Element("items") != null)
                {
                    string str = String.Empty;

                    var items = xele.Element("items").Elements().Select(n => n);

                    foreach (var i in items)
                    {
                        str += String.Format("{0}, ", i.Value);
                    }
                    return str;
                }
                else return String.Empty;
            };

            objectListView1.GetColumn("MultiSelect").AspectGetter = delegate(Object x)
            {
                if (x == null) return String.Empty;

                XElement xele = x as XElement;

                if (xele.Element("multiselect") != null) return String.Format("{0}", xele.Element("multiselect").Value);
                else return String.Empty;
            };

            // Tool Tip and Description return the element text directly rather than through
            // String.Format; the result is the same.
            objectListView1.GetColumn("Tool Tip").AspectGetter = delegate(Object x)
            {
                if (x == null) return String.Empty;

                XElement xele = x as XElement;

                if (xele.Element("tooltip") != null) return xele.Element("tooltip").Value;
                else return String.Empty;
            };
            objectListView1.GetColumn("Description").AspectGetter = delegate(Object x)
            {
                if (x == null) return String.Empty;
                
                XElement xele = x as XElement;

                if (xele.Element("description") != null) return xele.Element("description").Value;
                else return String.Empty;
            };
		}

        #region DockContent
        /// <summary>
        /// The docking library uses this string to identify the window when it saves and restores
        /// the dock layout, so the caption "Properties" set in the designer serves as its key.
        /// </summary>
        protected override string GetPersistString()
        {
            return this.Text;
        }
        #endregion DockContent

        /// <summary>
        /// Restores the column order, widths and visibility that FormClosing saved earlier, then
        /// rebuilds the columns so the restored layout takes effect.
        /// </summary>
        private void ViewProperties_Load(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(Properties.Settings.Default.PropertiesViewSettings)) // Check for empty Base64 string first (Settings initializes empty as String.Empty)
            {
                // A setting value that is not valid Base64 makes FromBase64String throw here.
                byte[] data = Convert.FromBase64String(Properties.Settings.Default.PropertiesViewSettings);

                objectListView1.RestoreState(data);

                objectListView1.RebuildColumns();
            }
        }

        private void ViewProperties_FormClosing(object sender, FormClosingEventArgs e)
        {
            // SaveState captures the current column layout as bytes; it is stored as Base64
            // because the setting is a string.
            byte[] data = objectListView1.SaveState();

            Properties.Settings.Default.PropertiesViewSettings = Convert.ToBase64String(data);

            // Writes the user settings to disk, so the next Load can find the layout.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Binds the rows to the live property elements of DeviceData, not to copies, so edits made
        /// in CellEditFinishing change the device document directly. This is done on Shown rather
        /// than in the constructor, which lets the caller assign DeviceData after creating the
        /// window.
        /// </summary>
        private void ViewProperties_Shown(object sender, EventArgs e)
        {
            objectListView1.SetObjects(DeviceData.Element("config").Element("properties").Elements());
        }        

        private void filterTextBox_TextChanged(object sender, EventArgs e)
        {
            // A new filter replaces the old one on every keystroke. It keeps the rows in which
            // some cell text contains the typed text.
            objectListView1.ModelFilter = TextMatchFilter.Contains(objectListView1, filterTextBox.Text);
        }

        /// <summary>
        /// Keyboard shortcuts: F2 edits the selected row, Insert adds a property and Delete removes
        /// the selected ones. Setting Handled stops the list from also running its own default
        /// action for the key.
        /// </summary>
        private void objectListView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2) 
            { 
                this.EditRow(); 
                e.Handled = true; 
                return;
            }

            if (e.KeyCode == Keys.Insert)
            {
                this.addToolStripMenuItem_Click(sender, e);
                e.Handled = true;
                return;
            }

            if (e.KeyCode == Keys.Delete)
            {
                this.removeToolStripMenuItem_Click(sender, e);
                e.Handled = true;
                return;
            }
            
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {            
            this.EditRow();
            
        }

        private void EditRow()
        {
            // Starts editing in column 0, the Name column, of the selected row.
            this.objectListView1.StartCellEdit(objectListView1.SelectedItem, 0);
        }

        /// <summary>
        /// Adds a property with a name not already found in the first column. With "New Property"
        /// and "New Property 1" already present, the loop tries "New Property", then "New Property
        /// 1", and stops at "New Property 2".
        /// </summary>
        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string newPropertyText = "New Property";
            int i = 1;
            
            while (objectListView1.FindMatchingRow(newPropertyText, 0, SearchDirectionHint.Down) > -1)
            {
                newPropertyText = string.Format("New Property {0}", i.ToString());
                i++;
            }

            // A new property carries only a name, type STRING and an empty default. The other
            // child elements are created later, when their cells are edited.
            XElement xele = new XElement("property",
                new XElement("name", newPropertyText),
                new XElement("type", "STRING"),
                new XElement("default", string.Empty));

            // This only adds a row to the list. The element is placed in a document through
            // CallingForm.AddOLVObject, so when CallingForm is null it is shown but not attached
            // anywhere by this method.
            this.objectListView1.AddObject(xele);

            if (this.CallingForm != null)
            {
                this.CallingForm.AddOLVObject(xele, "config/properties");
            }
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Without a CallingForm, nothing is removed, not even the rows.
            if (this.CallingForm == null) return;
            
            // The children are copied into a list first, so the x.Remove() calls below do not
            // change the sequence while it is being looped over.
            var xeles = DeviceData.Element("config").Element("properties").Elements().Select(n => n).ToList();
            
            foreach (var o in objectListView1.SelectedObjects)
            {
                foreach (var x in xeles)
                {
                    // Rows are the live property elements, so a row is matched to its own node;
                    // another property with the same name stays.
                    if (ReferenceEquals(o, x))
                    {
                        x.Remove();

                        // RefreshObjects on the owner runs once for each detached element.
                        this.CallingForm.RefreshObjects();
                    }
                }
            }

            // The rows are taken out of the list only after their elements have been detached from
            // the document.
            this.objectListView1.RemoveObjects(this.objectListView1.SelectedObjects);
        }

        private void addToolStripButton_Click(object sender, EventArgs e)
        {
            addToolStripMenuItem_Click(sender, e);
        }

        private void removeToolStripButton_Click(object sender, EventArgs e)
        {
            removeToolStripMenuItem_Click(sender, e);
        }
        
        #region ObjectListView events...
        /// <summary>
        /// Writes a finished edit back into the row's XElement, choosing the branch by column
        /// header text. Cancelled edits and columns with no case here change nothing. Each branch
        /// reads the control that CellEditStarting put in place for that column, so the control
        /// types used by the two handlers must stay matched.
        /// </summary>
        private void objectListView1_CellEditFinishing(object sender, CellEditEventArgs e)
        {
            if (e.Cancel) return;

            switch (((ColumnHeader)e.Column).Text)
            {
                default:
                    return;

                // Rows created by add always have a name element to receive this value.
                case "Name":
                    ((XElement)e.RowObject).Element("name").SetValue(e.NewValue);
                    break;

                // Does nothing when the type is unchanged. Otherwise the new type is taken from
                // the dropdown's selected item, and an empty selection writes nothing.
                case "Type":
                    if (e.Value.Equals(e.NewValue)) break;
                    e.NewValue = ((ComboBox)e.Control).SelectedItem;
                    if (e.NewValue == null) break;

                    ((XElement)e.RowObject).Element("type").SetValue(e.NewValue);

                    // IsEditable is set for the whole column, not for one row. All type-dependent
                    // columns are first locked and Default is unlocked; the switch below then
                    // unlocks those the new type uses. As a result, the type chosen last decides
                    // what can be edited on every row.
                    objectListView1.GetColumn("Minimum").IsEditable = objectListView1.GetColumn("Maximum").IsEditable = false;
                    objectListView1.GetColumn("Items").IsEditable = objectListView1.GetColumn("Read Only").IsEditable = false;
                    objectListView1.GetColumn("Password").IsEditable = objectListView1.GetColumn("MultiSelect").IsEditable = false;
                    objectListView1.GetColumn("Default").IsEditable = true;

                    // Each type also removes the child elements it does not use. For example,
                    // switching a row to STRING drops its items, minimum and maximum, while
                    // default and readonly stay. Types not listed here keep all their existing
                    // children.
                    switch (e.NewValue as string)
                    {
                        default:
                            break;

                        // Ranged types unlock Minimum and Maximum and drop any item list; the
                        // stored default is kept.
                        case "RANGED_INTEGER":
                        case "RANGED_FLOAT":
                            objectListView1.GetColumn("Minimum").IsEditable = objectListView1.GetColumn("Maximum").IsEditable = true;

                            try
                            {
                                if (((XElement)e.RowObject).Element("items") != null)
                                {
                                    ((XElement)e.RowObject).Element("items").Remove();
                                }
                            }
                            catch { }

                            break;

                        // STRING unlocks Read Only and Password and drops items, minimum and
                        // maximum.
                        case "STRING":
                            objectListView1.GetColumn("Read Only").IsEditable = objectListView1.GetColumn("Password").IsEditable = true;

                            try
                            {
                                if (((XElement)e.RowObject).Element("items") != null)
                                {
                                    ((XElement)e.RowObject).Element("items").Remove();
                                }

                                if (((XElement)e.RowObject).Element("minimum") != null)
                                {
                                    ((XElement)e.RowObject).Element("minimum").Remove();
                                }

                                if (((XElement)e.RowObject).Element("maximum") != null)
                                {
                                    ((XElement)e.RowObject).Element("maximum").Remove();
                                }
                            }
                            catch { }
                            break;

                        // COLOR_SELECTOR unlocks nothing beyond Default and drops six children,
                        // including default. That makes the next colour edit start from the white
                        // fallback in CellEditStarting.
                        case "COLOR_SELECTOR":
                            try
                            {
                                if (((XElement)e.RowObject).Element("items") != null)
                                {
                                    ((XElement)e.RowObject).Element("items").Remove();
                                }
                                if (((XElement)e.RowObject).Element("minimum") != null)
                                {
                                    ((XElement)e.RowObject).Element("minimum").Remove();
                                }
                                if (((XElement)e.RowObject).Element("maximum") != null)
                                {
                                    ((XElement)e.RowObject).Element("maximum").Remove();
                                }
                                if (((XElement)e.RowObject).Element("readonly") != null)
                                {
                                    ((XElement)e.RowObject).Element("readonly").Remove();
                                }
                                if (((XElement)e.RowObject).Element("default") != null)
                                {
                                    ((XElement)e.RowObject).Element("default").Remove();
                                }
                                if (((XElement)e.RowObject).Element("password") != null)
                                {
                                    ((XElement)e.RowObject).Element("password").Remove();
                                }
                            }
                            catch { }
                            break;

                        // LIST unlocks Items and keeps both items and default, because its default
                        // is picked from the items. Range, readonly and password children are
                        // dropped.
                        case "LIST":
                            objectListView1.GetColumn("Items").IsEditable = true;

                            try
                            {
                                if (((XElement)e.RowObject).Element("minimum") != null)
                                {
                                    ((XElement)e.RowObject).Element("minimum").Remove();
                                }
                                if (((XElement)e.RowObject).Element("maximum") != null)
                                {
                                    ((XElement)e.RowObject).Element("maximum").Remove();
                                }
                                if (((XElement)e.RowObject).Element("readonly") != null)
                                {
                                    ((XElement)e.RowObject).Element("readonly").Remove();
                                }
                                if (((XElement)e.RowObject).Element("password") != null)
                                {
                                    ((XElement)e.RowObject).Element("password").Remove();
                                }
                            }
                            catch { }
                            break;

                        // DEVICE_SELECTOR locks Default and unlocks Items and MultiSelect. It
                        // drops minimum, maximum, default, readonly and password.
                        case "DEVICE_SELECTOR":
                            objectListView1.GetColumn("Default").IsEditable = false;
                            objectListView1.GetColumn("Items").IsEditable = objectListView1.GetColumn("MultiSelect").IsEditable = true;

                            try
                            {
                                if (((XElement)e.RowObject).Element("minimum") != null)
                                {
                                    ((XElement)e.RowObject).Element("minimum").Remove();
                                }
                                if (((XElement)e.RowObject).Element("maximum") != null)
                                {
                                    ((XElement)e.RowObject).Element("maximum").Remove();
                                }
                                if (((XElement)e.RowObject).Element("default") != null)
                                {
                                    ((XElement)e.RowObject).Element("default").Remove();
                                }
                                if (((XElement)e.RowObject).Element("readonly") != null)
                                {
                                    ((XElement)e.RowObject).Element("readonly").Remove();
                                }
                                if (((XElement)e.RowObject).Element("password") != null)
                                {
                                    ((XElement)e.RowObject).Element("password").Remove();
                                }
                            }
                            catch { }
                            break;

                            // DYNAMIC_LIST unlocks Default and Read Only, but drops items,
                            // minimum, maximum, default and password, so its default element has
                            // to be created again when that cell is next edited.
                            case "DYNAMIC_LIST":
                            objectListView1.GetColumn("Default").IsEditable = true;
                            objectListView1.GetColumn("Read Only").IsEditable = true;

                            try
                            {
                                if (((XElement)e.RowObject).Element("items") != null)
                                {
                                    ((XElement)e.RowObject).Element("items").Remove();
                                }
                                if (((XElement)e.RowObject).Element("minimum") != null)
                                {
                                    ((XElement)e.RowObject).Element("minimum").Remove();
                                }
                                if (((XElement)e.RowObject).Element("maximum") != null)
                                {
                                    ((XElement)e.RowObject).Element("maximum").Remove();
                                }
                                if (((XElement)e.RowObject).Element("default") != null)
                                {
                                    ((XElement)e.RowObject).Element("default").Remove();
                                }
                                if (((XElement)e.RowObject).Element("password") != null)
                                {
                                    ((XElement)e.RowObject).Element("password").Remove();
                                }
                            }
                            catch { }
                            break;
                     }

                    break;

                // Reads the NumericUpDown chosen in CellEditStarting, creates the minimum element
                // if needed and stores the decimal as text in the current culture's format. If the
                // cast or the write fails, the catch leaves the element unchanged.
                case "Minimum":
                    try
                    {
                        e.NewValue = ((NumericUpDown)e.Control).Value;

                         if (((XElement)e.RowObject).Element("minimum") == null) ((XElement)e.RowObject).Add(new XElement("minimum"));

                        ((XElement)e.RowObject).Element("minimum").SetValue(e.NewValue.ToString());
                    }
                    catch { }
                    break;

                case "Maximum":
                    try
                    {
                        e.NewValue = ((NumericUpDown)e.Control).Value;

                        if (((XElement)e.RowObject).Element("maximum") == null) ((XElement)e.RowObject).Add(new XElement("maximum"));

                        ((XElement)e.RowObject).Element("maximum").SetValue(e.NewValue.ToString());
                    }
                    catch { }
                    break;

                // The default element is ensured first, then its value is chosen by the row's
                // type, compared without regard to case. COLOR_SELECTOR breaks early because its
                // colour was already stored in CellEditStarting. A type with no branch here writes
                // an empty string.
                case "Default":
                    try
                    {
                        if (((XElement)e.RowObject).Element("default") == null) ((XElement)e.RowObject).Add(new XElement("default"));

                        string value = string.Empty;
                            
                        if (((XElement)e.RowObject).Element("type").Value.Equals("COLOR_SELECTOR", StringComparison.InvariantCultureIgnoreCase))
                        {
                            break;
                        }

                        if (((XElement)e.RowObject).Element("type").Value.Equals("LIST", StringComparison.InvariantCultureIgnoreCase))
                        {
                            ComboBox cb = (e.Control as ComboBox);
                            // Returning when the editor is not of the expected type skips the
                            // write, leaving the default element as it was.
                            if (cb == null) return;

                            if (cb.SelectedItem != null)
                            {
                                // A LIST edit with nothing selected stores an empty default.
                                value = cb.SelectedItem as string;
                            }
                        }
                   
                        else if (((XElement)e.RowObject).Element("type").Value.Equals("RANGED_INTEGER", StringComparison.InvariantCultureIgnoreCase))
                        {
                            NumericUpDown nud = (e.Control as NumericUpDown);
                            if (nud == null) return;

                            // Both ranged types store the spinner's decimal as text, for example
                            // "42" for an integer row.
                            value = nud.Value.ToString();
                        }
                        else if (((XElement)e.RowObject).Element("type").Value.Equals("RANGED_FLOAT", StringComparison.InvariantCultureIgnoreCase))
                        {
                            NumericUpDown nud = (e.Control as NumericUpDown);
                            if (nud == null) return;

                            value = nud.Value.ToString();
                        }
                        else if (((XElement)e.RowObject).Element("type").Value.Equals("STRING", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // For STRING, the value typed into the list's own default editor is
                            // stored as it stands.
                            value = e.NewValue as string;
                        }

                        ((XElement)e.RowObject).Element("default").SetValue(value);
                    }
                    catch { }
                    break;

                // Turns the dropdown choice into exactly "true" or "false" and creates the
                // password element if it is missing. Any choice other than "true", in any case,
                // stores "false".
                case "Password":
                    try
                    {
                        e.NewValue = ((string)((ComboBox)e.Control).SelectedItem).Equals("true", StringComparison.InvariantCultureIgnoreCase) ? "true" : "false";

                        if (((XElement)e.RowObject).Element("password") == null) ((XElement)e.RowObject).Add(new XElement("password"));

                        ((XElement)e.RowObject).Element("password").SetValue(((string)e.NewValue).ToLower());
                    }
                    catch { }
                    break;

                // Same pattern as Password, written to the readonly element.
                case "Read Only":
                    try
                    {
                        e.NewValue = ((string)((ComboBox)e.Control).SelectedItem).Equals("true", StringComparison.InvariantCultureIgnoreCase) ? "true" : "false";

                        if (((XElement)e.RowObject).Element("readonly") == null) ((XElement)e.RowObject).Add(new XElement("readonly"));

                        ((XElement)e.RowObject).Element("readonly").SetValue(((string)e.NewValue).ToLower());
                    }
                    catch { }
                    break;

                // Rebuilds the item list from the multiline editor's lines. The old children are
                // cleared, then one item is added for each non-empty line; for example, lines "A",
                // "" and "B" become two item elements. Lines are stored as typed, so a line of
                // only spaces is kept.
                case "Items":
                    try
                    {
                        if (((XElement)e.RowObject).Element("items") == null) ((XElement)e.RowObject).Add(new XElement("items"));

                        string str = string.Empty;

                        ((XElement)e.RowObject).Element("items").RemoveNodes();

                        foreach (var s in (((TextBox)e.Control).Lines))
                        {
                            if (String.IsNullOrEmpty(s)) continue;

                            str += String.Format("{0}, ", s.Trim());

                            ((XElement)e.RowObject).Element("items").Add(new XElement("item", s));
                        }
                    }
                    catch { }

                    break;

                // Same true/false pattern as Password, written to the multiselect element.
                case "MultiSelect":
                    try
                    {
                        e.NewValue = ((string)((ComboBox)e.Control).SelectedItem).Equals("true", StringComparison.InvariantCultureIgnoreCase) ? "true" : "false";

                        if (((XElement)e.RowObject).Element("multiselect") == null) ((XElement)e.RowObject).Add(new XElement("multiselect"));

                        ((XElement)e.RowObject).Element("multiselect").SetValue(((string)e.NewValue).ToLower());
                    }
                    catch { }
                    break;

                // Non-empty text that differs from the old value is stored, creating the tooltip
                // element if needed; unchanged text writes nothing. Empty text removes the
                // element, so the cell then shows blank.
                case "Tool Tip":
                    if (!String.IsNullOrEmpty(e.NewValue as string))
                    {
                        if (e.NewValue.Equals(e.Value)) break;

                        if (((XElement)e.RowObject).Element("tooltip") == null) ((XElement)e.RowObject).Add(new XElement("tooltip"));

                        ((XElement)e.RowObject).Element("tooltip").SetValue(e.NewValue as string);
                    }
                    else
                    {
                        if (((XElement)e.RowObject).Element("tooltip") != null) ((XElement)e.RowObject).Element("tooltip").Remove();
                    }

                    break;

                // Same rule as Tool Tip, applied to the description element.
                case "Description":
                    if (!String.IsNullOrEmpty(e.NewValue as string))
                    {
                        if (!e.NewValue.Equals(e.Value))
                        {
                            if (((XElement)e.RowObject).Element("description") == null) ((XElement)e.RowObject).Add(new XElement("description"));

                            ((XElement)e.RowObject).Element("description").SetValue(e.NewValue as string);
                        }
                    }
                    else
                    {
                        if (((XElement)e.RowObject).Element("description") != null) ((XElement)e.RowObject).Element("description").Remove();
                    }

                    break;
            }
        }

        /// <summary>
        /// Picks the editor for a cell before editing begins. Assigning e.Control replaces the
        /// list's default editor, and e.Cancel stops the edit. Columns with no case here, such as
        /// Name, keep the default text editor.
        /// </summary>
        private void objectListView1_CellEditStarting(object sender, CellEditEventArgs e)
        {
            switch (((ColumnHeader)e.Column).Text)
            {
                // Lists every Property_Types name except UNKNOWN and preselects the current type.
                // These names are the strings stored in the type element, so they must match the
                // type cases handled in both edit handlers.
                case "Type":
                    ComboBox typeCB = new ComboBox();
                    typeCB.DropDownStyle = ComboBoxStyle.DropDownList;
                    typeCB.Bounds = e.CellBounds;

                    foreach (string s in Enum.GetNames(typeof(Property_Types)))
                    {
                        if (!s.Equals("UNKNOWN"))
                        {
                            typeCB.Items.Add(s);
                            if (((string)e.Value).Equals(s)) typeCB.SelectedItem = s;
                        }
                    }

                    e.Control = typeCB;
                    break;

                // Uses a spinner bounded by the Int32 limits: whole numbers for RANGED_INTEGER,
                // three decimals in steps of 0.001 for RANGED_FLOAT. Other types cancel the edit.
                // A stored value that fails to parse or lies outside the bounds throws before
                // e.Control is set, and the catch leaves the default editor in place.
                case "Minimum":
                    try
                    {
                        NumericUpDown minimum = new NumericUpDown();
                        minimum.Bounds = e.CellBounds;

                        if (((XElement)e.RowObject).Element("type").Value.Equals("RANGED_INTEGER"))
                        {
                            minimum.DecimalPlaces = 0;
                            minimum.Increment = 1;
                            // Going through the string gives the decimal -2147483648; the Maximum
                            // is 2147483647.
                            minimum.Minimum = Convert.ToDecimal(Int32.MinValue.ToString());
                            minimum.Maximum = Convert.ToDecimal(Int32.MaxValue.ToString());
                        }
                        else if (((XElement)e.RowObject).Element("type").Value.Equals("RANGED_FLOAT"))
                        {
                            minimum.DecimalPlaces = 3;
                            minimum.Increment = (decimal)0.001;
                            minimum.Minimum = Convert.ToDecimal(Int32.MinValue.ToString());
                            minimum.Maximum = Convert.ToDecimal(Int32.MaxValue.ToString());
                        }

                        else e.Cancel = true;

                        if (!String.IsNullOrEmpty((string)e.Value)) minimum.Value = Convert.ToDecimal((e.Value as string));

                        e.Control = minimum;
                    }
                    catch { }

                    break;

                // Same setup as Minimum, applied to the maximum value.
                case "Maximum":
                    try
                    {
                        NumericUpDown maximum = new NumericUpDown();
                        maximum.Bounds = e.CellBounds;

                        if (((XElement)e.RowObject).Element("type").Value.Equals("RANGED_INTEGER"))
                        {
                            maximum.DecimalPlaces = 0;
                            maximum.Increment = 1;
                            maximum.Minimum = Convert.ToDecimal(Int32.MinValue.ToString());
                            maximum.Maximum = Convert.ToDecimal(Int32.MaxValue.ToString());
                        }
                        else if (((XElement)e.RowObject).Element("type").Value.Equals("RANGED_FLOAT"))
                        {
                            maximum.DecimalPlaces = 3;
                            maximum.Increment = (decimal)0.001;
                            maximum.Minimum = Convert.ToDecimal(Int32.MinValue.ToString());
                            maximum.Maximum = Convert.ToDecimal(Int32.MaxValue.ToString());
                        }

                        else e.Cancel = true;

                        if (!String.IsNullOrEmpty((string)e.Value)) maximum.Value = Convert.ToDecimal((e.Value as string));

                        e.Control = maximum;
                    }
                    catch { }
                    break;

                case "Default":
                    string defaultValue;

                    // The type comparisons here are case-sensitive, unlike the ones in
                    // CellEditFinishing's Default branch.
                    switch (((XElement)e.RowObject).Element("type").Value)
                    {
                        // Colour defaults are edited in the colour dialog, not inline. A stored
                        // "255,128,0" opens as that colour; a missing value, a value with fewer
                        // than three parts or a part above 255 opens as white. On OK the value is
                        // written back as "R,G,B" and the row is redrawn. The edit is cancelled in
                        // every case, so the write happens here rather than in CellEditFinishing.
                        case "COLOR_SELECTOR":
                            defaultValue = e.Value as string;
                            if (String.IsNullOrEmpty(defaultValue)) defaultValue = "255,255,255";

                            try
                            {
                                string[] rgb = defaultValue.Split(',');

                                colorDialog1.Color = System.Drawing.Color.FromArgb(Convert.ToByte(rgb[0]), Convert.ToByte(rgb[1]), Convert.ToByte(rgb[2]));
                            }
                            catch
                            {
                                colorDialog1.Color = System.Drawing.Color.FromArgb(Convert.ToByte("255"), Convert.ToByte("255"), Convert.ToByte("255"));
                            }

                            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
                            {
                                e.NewValue = String.Format("{0},{1},{2}", colorDialog1.Color.R, colorDialog1.Color.G, colorDialog1.Color.B);

                                if (((XElement)e.RowObject).Element("default") == null) ((XElement)e.RowObject).Add(new XElement("default"));

                                ((XElement)e.RowObject).Element("default").SetValue(e.NewValue);

                                objectListView1.UpdateObject(e.RowObject);
                            }

                            e.Cancel = true;
                            break;

                        // Offers the row's item texts as the choices and preselects the one that
                        // exactly matches the current default. A row with no items element gets an
                        // empty dropdown.
                        case "LIST":
                            ComboBox listCB = new ComboBox();
                            listCB.Bounds = e.CellBounds;
                            listCB.DropDownStyle = ComboBoxStyle.DropDownList;

                            if (((XElement)e.RowObject).Element("items") != null)
                            {
                                foreach (var n in ((XElement)e.RowObject).Element("items").Elements())
                                {
                                    listCB.Items.Add(n.Value);
                                    if (e.Value.ToString().Equals(n.Value)) listCB.SelectedItem = n.Value;
                                }
                            }

                            e.Control = listCB;
                            break;

                        // The spinner's bounds come from the row's minimum and maximum elements,
                        // or from the Int32 limits when those are absent. An empty, unparseable or
                        // out-of-range default starts at the minimum; for example, with bounds 0
                        // to 10, a stored "15" makes the Value setter throw, and the spinner shows
                        // 0.
                        case "RANGED_INTEGER":
                            NumericUpDown rangedIntegerNUD = new NumericUpDown();
                            rangedIntegerNUD.Bounds = e.CellBounds;
                            rangedIntegerNUD.DecimalPlaces = 0;
                            rangedIntegerNUD.Increment = 1;

                            #region Set minimum value
                            if (((XElement)e.RowObject).Element("minimum") == null)
                            {
                                rangedIntegerNUD.Minimum = Convert.ToDecimal(Int32.MinValue.ToString());
                            }
                            else
                            {
                                rangedIntegerNUD.Minimum = Convert.ToDecimal(((XElement)e.RowObject).Element("minimum").Value);
                            }
                            #endregion

                            #region Set maximum value
                            if (((XElement)e.RowObject).Element("maximum") == null)
                            {
                                rangedIntegerNUD.Maximum = Convert.ToDecimal(Int32.MaxValue.ToString());
                            }
                            else
                            {
                                rangedIntegerNUD.Maximum = Convert.ToDecimal(((XElement)e.RowObject).Element("maximum").Value);
                            }
                            #endregion

                            #region Set value
                            if (String.IsNullOrEmpty(e.Value.ToString()))
                            {
                                rangedIntegerNUD.Value = rangedIntegerNUD.Minimum;
                            }
                            else
                            {
                                try
                                {
                                    rangedIntegerNUD.Value = Convert.ToDecimal(e.Value.ToString());
                                }
                                catch (ArgumentOutOfRangeException aore)
                                {
                                    rangedIntegerNUD.Value = rangedIntegerNUD.Minimum;
                                }
                                catch (FormatException)
                                {
                                    rangedIntegerNUD.Value = rangedIntegerNUD.Minimum;
                                }
                            }
                            #endregion

                            e.Control = rangedIntegerNUD;
                            break;

                        // Same as RANGED_INTEGER, but with three decimal places and a step of
                        // 0.001.
                        case "RANGED_FLOAT":
                            NumericUpDown rangedFloatNUD = new NumericUpDown();
                            rangedFloatNUD.Bounds = e.CellBounds;
                            rangedFloatNUD.DecimalPlaces = 3;
                            rangedFloatNUD.Increment = (decimal)0.001;

                            #region Set minimum value
                            if (((XElement)e.RowObject).Element("minimum") == null)
                            {
                                rangedFloatNUD.Minimum = Convert.ToDecimal(Int32.MinValue.ToString());
                            }
                            else
                            {
                                rangedFloatNUD.Minimum = Convert.ToDecimal(((XElement)e.RowObject).Element("minimum").Value);
                            }
                            #endregion

                            #region Set maximum value
                            if (((XElement)e.RowObject).Element("maximum") == null)
                            {
                                rangedFloatNUD.Maximum = Convert.ToDecimal(Int32.MaxValue.ToString());
                            }
                            else
                            {
                                rangedFloatNUD.Maximum = Convert.ToDecimal(((XElement)e.RowObject).Element("maximum").Value);
                            }
                            #endregion

                            #region Set value
                            if (String.IsNullOrEmpty(e.Value.ToString()))
                            {
                                rangedFloatNUD.Value = rangedFloatNUD.Minimum;
                            }
                            else
                            {
                                try
                                {
                                    rangedFloatNUD.Value = Convert.ToDecimal(e.Value.ToString());
                                }
                                catch (ArgumentOutOfRangeException aore)
                                {
                                    rangedFloatNUD.Value = rangedFloatNUD.Minimum;
                                }
                                catch (FormatException)
                                {
                                    rangedFloatNUD.Value = rangedFloatNUD.Minimum;
                                }
                            }
                            #endregion

                            e.Control = rangedFloatNUD;
                            break;

                        // STRING keeps the list's default text editor, whose text
                        // CellEditFinishing stores.
                        case "STRING":                            
                            break;

                        // Types with no editor here, such as DEVICE_SELECTOR, cannot have their
                        // default edited.
                        default:
                            e.Cancel = true;
                            break;
                    } 
                    
                    break;

                // Offers "true" at index 0 and "false" at index 1. A stored value other than
                // "true", in any case, preselects "false".
                case "Password":
                    try
                    {
                        ComboBox passwordCB = new ComboBox();
                        passwordCB.Bounds = e.CellBounds;

                        passwordCB.Items.Add("true");
                        passwordCB.Items.Add("false");

                        if (((string)e.Value).Equals("true", StringComparison.InvariantCultureIgnoreCase))
                        {
                            passwordCB.SelectedIndex = 0;
                        }
                        else
                        {
                            passwordCB.SelectedIndex = 1;
                        }

                        e.Control = passwordCB;
                    }
                    catch { }

                    break;

                case "Read Only":
                    try
                    {
                        ComboBox readOnlyCB = new ComboBox();
                        readOnlyCB.Bounds = e.CellBounds;

                        readOnlyCB.Items.Add("true");
                        readOnlyCB.Items.Add("false");

                        if (((string)e.Value).Equals("true", StringComparison.InvariantCultureIgnoreCase))
                        {
                            readOnlyCB.SelectedIndex = 0;
                        }
                        else
                        {
                            readOnlyCB.SelectedIndex = 1;
                        }

                        e.Control = readOnlyCB;
                    }
                    catch { }

                    break;
                    
                // Item lists cannot be edited on the four types listed; every other type reuses
                // the default text editor as a multiline box, which CellEditFinishing then reads
                // line by line.
                case "Items":
                    switch(((XElement)e.RowObject).Element("type").Value)
                    {
                        case "RANGED_INTEGER":
                        case "RANGED_FLOAT":
                        case "STRING":
                        case "COLOR_SELECTOR":
                            e.Cancel = true;
                            return;
                    }

                    TextBox itemsTextBox = ((TextBox)e.Control as TextBox);
                    itemsTextBox.Multiline = true;
                    // Makes the box six times as tall; for example, 20 pixels becomes 120.
                    itemsTextBox.Height = (itemsTextBox.Height * 6);
                    itemsTextBox.ScrollBars = ScrollBars.Vertical;
                    itemsTextBox.AcceptsReturn = true;                    

                    // Clears any text already in the editor, so the box holds only the
                    // one-item-per-line text filled in below.
                    itemsTextBox.Clear();

                    // A row with no items element throws here; the catch leaves the box empty for
                    // new entries.
                    try
                    {
                        var items = ((XElement)e.RowObject).Element("items").Elements().Select(i => i);

                        foreach (var i in items)
                        {
                            itemsTextBox.AppendText(String.Format("{0}\r\n", i.Value));
                        }
                    }
                    catch { }

                    e.Control = itemsTextBox;

                    break;

                case "MultiSelect":
                    try
                    {
                        ComboBox multiSelectCB = new ComboBox();
                        multiSelectCB.Bounds = e.CellBounds;

                        multiSelectCB.Items.Add("true");
                        multiSelectCB.Items.Add("false");

                        if (((string)e.Value).Equals("true", StringComparison.InvariantCultureIgnoreCase))
                        {
                            multiSelectCB.SelectedIndex = 0;
                        }
                        else
                        {
                            multiSelectCB.SelectedIndex = 1;
                        }

                        e.Control = multiSelectCB;
                    }
                    catch { }

                    break;

                // Builds a multiline text box sized and placed like the default editor, six times
                // as tall, and prefilled with the current text.
                case "Tool Tip":
                case "Description":
                    TextBox tb = new TextBox();
                    tb.Size = e.Control.Size; 
                    tb.Top = e.Control.Top; 
                    tb.Left = e.Control.Left;
                    tb.Multiline = true;
                    tb.Height *= 6;

                    tb.Text = e.Value as string;

                    e.Control = tb;
                    break;
            }
        }
        #endregion events...        
    }
}
