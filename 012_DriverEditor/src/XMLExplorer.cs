// The driver explorer: the driver's XML (its devicedata element) as a tree. The views write into
// the same XML and ask the explorer to show the change.
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using BrightIdeasSoftware;
using WeifenLuo.WinFormsUI.Docking;

namespace DriverEditor
{
    public class XMLExplorer : DockContent
    {
        private TreeListView treeListView;
        private OLVColumn elementColumn;
        private XElement deviceData;

        public XMLExplorer()
        {
            treeListView = new TreeListView();
            elementColumn = new OLVColumn();
            elementColumn.Text = "Element";
            elementColumn.FillsFreeSpace = true;
            elementColumn.IsEditable = false;
            elementColumn.AspectGetter = delegate(object o)
            {
                XElement x = o as XElement;
                if (x == null) return string.Empty;
                if (x.HasElements || string.IsNullOrEmpty(x.Value)) return x.Name.LocalName;
                // A leaf shows its text up to the first line end.
                string value = x.Value.Trim();
                int end = value.IndexOfAny(new char[] { '\r', '\n' });
                return string.Format("{0}: {1}", x.Name.LocalName, end < 0 ? value : value.Substring(0, end) + "...");
            };
            treeListView.AllColumns.Add(elementColumn);
            treeListView.Columns.Add(elementColumn);
            treeListView.CanExpandGetter = delegate(object o) { return ((XElement)o).HasElements; };
            treeListView.ChildrenGetter = delegate(object o) { return ((XElement)o).Elements(); };
            treeListView.Dock = DockStyle.Fill;
            treeListView.FullRowSelect = true;
            treeListView.HeaderStyle = ColumnHeaderStyle.None;
            treeListView.MultiSelect = false;
            treeListView.View = View.Details;
            treeListView.DoubleClick += treeListView_DoubleClick;
            Controls.Add(treeListView);

            Text = "Driver Explorer";
            ClientSize = new System.Drawing.Size(250, 500);
            DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight;
            HideOnClose = true;
            ShowIcon = false;
        }

        /// <summary>
        /// The driver's devicedata element, the root of the tree.
        /// </summary>
        public XElement DeviceData
        {
            get { return deviceData; }
            set
            {
                deviceData = value;
                treeListView.Roots = value == null ? null : new ArrayList { value };
                if (value != null) treeListView.Expand(value);
            }
        }

        protected override string GetPersistString()
        {
            return Text;
        }

        /// <summary>
        /// Shows the tree again from the XML, keeping what is expanded.
        /// </summary>
        public void RefreshObjects()
        {
            treeListView.RebuildAll(true);
        }

        /// <summary>
        /// Expands the element's ancestors and selects it; anything but an element in the tree is
        /// ignored.
        /// </summary>
        public void EnsureObjectVisible(object o)
        {
            XElement x = o as XElement;
            if (x == null || deviceData == null) return;
            if (x != deviceData && !x.Ancestors().Contains(deviceData)) return;
            foreach (XElement ancestor in x.Ancestors().Reverse())
            {
                treeListView.Expand(ancestor);
            }
            treeListView.SelectedObject = x;
            treeListView.EnsureModelVisible(x);
        }

        /// <summary>
        /// Adds the element under the one at path (slash separated, from devicedata; empty for
        /// devicedata itself), creating missing elements on the way, and shows it.
        /// </summary>
        public void AddOLVObject(XElement xele, string path)
        {
            if (deviceData == null) return;
            XElement parent = deviceData;
            if (!string.IsNullOrEmpty(path))
            {
                foreach (string name in path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    XElement child = parent.Element(name);
                    if (child == null)
                    {
                        child = new XElement(name);
                        parent.Add(child);
                    }
                    parent = child;
                }
            }
            parent.Add(xele);
            RefreshObjects();
            EnsureObjectVisible(xele);
        }

        /// <summary>
        /// Puts newElement in oldElement's place in the driver XML.
        /// </summary>
        public void UpdateXElement(XElement oldElement, XElement newElement)
        {
            if (oldElement == deviceData)
            {
                oldElement.ReplaceWith(newElement);
                DeviceData = newElement;
                return;
            }
            oldElement.ReplaceWith(newElement);
            RefreshObjects();
            EnsureObjectVisible(newElement);
        }

        /// <summary>
        /// Opens the element as XML in an editor; its Update button writes it back here.
        /// </summary>
        private void treeListView_DoubleClick(object sender, EventArgs e)
        {
            XElement x = treeListView.SelectedObject as XElement;
            if (x == null || DockPanel == null) return;
            EditorLua editor = new EditorLua();
            editor.Type = EditorTypes.xml;
            editor.XNodeObject = x;
            editor.CallingForm = this;
            editor.ShowTopBar = true;
            editor.Text = string.Format("<{0}>", x.Name);
            editor.Show(DockPanel, DockState.Document);
        }
    }
}
