/*
 * A wizard page with two lists for one room and one composer category: on the right, the
 * configuration types that can be added, filtered by a flags mask and optional path-suffix
 * exclusions; on the left, the devices of that category already in the room. Adding a type asks
 * the item manager to create a device, and proxy types go through a driver-choice dialog first.
 * Additions, removals and renames all go through the item manager. The list of room devices
 * follows the system's ItemAdded and ItemRemoved events, which the full constructor subscribes to
 * and Dispose unsubscribes from.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Wizard {
    public class AddDevicesPage : WizardPage {
        /// <summary>
        /// Values are single bits so callers can combine them; for example Proxies | Combos = 5
        /// admits proxy and combo configs but not protocol configs.
        /// </summary>
        [Flags]
        public enum DeviceType {
            Proxies = 1,
            Protocols = 2,
            Combos = 4,
            All = 1 | 2 | 4
        }

        private EditButton button1;
        private DeleteButton m_removeButton;
        private ArrowAddButton m_addButton;
        private System.ComponentModel.IContainer components = null;
        protected Room m_room;
        private PictureBox pictureBox1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader1;
        private Label label2;
        private Label label1;
        private ListView m_typesList;
        private ListView m_deviceList;
        private TextBox m_editBox;
        /// <summary>
        /// The category is used twice: to fetch the available types and to decide whether a newly
        /// added device belongs on this page.
        /// </summary>
        private string m_category;

        /// <summary>
        /// Builds only the controls: no list is filled, no system event is subscribed, and m_room
        /// and m_category stay null.
        /// </summary>
        public AddDevicesPage() {
            InitializeComponent();
        }

        public AddDevicesPage(Room room, string category, DeviceType type)
            : this(room, category, type, null){
        }

        /// <summary>
        /// A config whose Path ends with any exclusion string is skipped; a null array excludes
        /// nothing.
        /// </summary>
        public AddDevicesPage(Room room, string category, DeviceType type, string[] exclusions)
        {
            InitializeComponent();

            ListViewAPI.SetLabelTips(m_typesList);
            ListViewAPI.SetLabelTips(m_deviceList);

            // These handlers keep the page reachable from the system singleton until Dispose
            // removes them.
            C4System.Instance.ItemAdded += new ItemAddedEventHandler(OnItemAdded);
            C4System.Instance.ItemRemoved += new ItemRemovedEventHandler(OnItemRemoved);

            // Each list has its own image list, so the indexes returned by Images.Add refer only
            // to that list's items.
            m_typesList.SmallImageList = new ImageList();
            m_typesList.SmallImageList.ImageSize = new Size(16, 16);
            m_deviceList.SmallImageList = new ImageList();
            m_deviceList.SmallImageList.ImageSize = new Size(16, 16);

            m_category = category;

            m_room = room;
            List<ConfigInfo> ciList = C4System.Instance.ConfigDataManager.GetConfigInfosByComposerCategory(m_category);
            if (ciList != null) {
                bool ok;
                foreach (ConfigInfo ci in ciList) {
                    ok = true;
                    if (exclusions != null) {
                        foreach (string exclusion in exclusions) {
                            if (ci.Path.EndsWith(exclusion)) {
                                ok = false;
                                break;
                            }
                        }
                    }

                    if (ok) {
                        // A config is admitted only when its runtime class matches a bit set in
                        // type. For example, a ProtocolConfigInfo under the mask Proxies | Combos
                        // is dropped.
                        if ((type & DeviceType.Proxies) == DeviceType.Proxies && ci is ProxyConfigInfo) {
                            AddDeviceType(ci);
                        } else if ((type & DeviceType.Protocols) == DeviceType.Protocols && ci is ProtocolConfigInfo) {
                            AddDeviceType(ci);
                        } else if ((type & DeviceType.Combos) == DeviceType.Combos && ci is ComboConfigInfo) {
                            AddDeviceType(ci);
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // A new delegate for the same method and target compares equal, so this removes
                // the subscription made in the constructor.
                C4System.Instance.ItemAdded -= new ItemAddedEventHandler(OnItemAdded);
                C4System.Instance.ItemRemoved -= new ItemRemovedEventHandler(OnItemRemoved);

                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddDevicesPage));
            this.button1 = new Quasario.Designer.Controls.EditButton();
            this.m_removeButton = new Quasario.Designer.Controls.DeleteButton();
            this.m_addButton = new Quasario.Designer.Controls.ArrowAddButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_typesList = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.m_deviceList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_editBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(82, 354);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(68, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "&Edit";
            this.button1.Click += new System.EventHandler(this.OnClickEdit);
            // 
            // m_removeButton
            // 
            this.m_removeButton.Location = new System.Drawing.Point(152, 354);
            this.m_removeButton.Name = "m_removeButton";
            this.m_removeButton.Size = new System.Drawing.Size(68, 23);
            this.m_removeButton.TabIndex = 7;
            this.m_removeButton.Text = "&Delete";
            this.m_removeButton.Click += new System.EventHandler(this.OnClickRemove);
            // 
            // m_addButton
            // 
            this.m_addButton.Location = new System.Drawing.Point(228, 221);
            this.m_addButton.Name = "m_addButton";
            this.m_addButton.Size = new System.Drawing.Size(77, 33);
            this.m_addButton.TabIndex = 5;
            this.m_addButton.Text = "<<";
            this.m_addButton.Click += new System.EventHandler(this.OnClickAdd);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(16, 96);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(497, 285);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 20;
            this.pictureBox1.TabStop = false;
            // 
            // m_typesList
            // 
            this.m_typesList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_typesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.m_typesList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_typesList.HideSelection = false;
            this.m_typesList.Location = new System.Drawing.Point(318, 138);
            this.m_typesList.MultiSelect = false;
            this.m_typesList.Name = "m_typesList";
            this.m_typesList.Size = new System.Drawing.Size(192, 238);
            this.m_typesList.TabIndex = 4;
            this.m_typesList.View = System.Windows.Forms.View.Details;
            this.m_typesList.DoubleClick += new System.EventHandler(this.OnDoubleClickType);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 167;
            // 
            // m_deviceList
            // 
            this.m_deviceList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_deviceList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.m_deviceList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_deviceList.HideSelection = false;
            this.m_deviceList.Location = new System.Drawing.Point(20, 138);
            this.m_deviceList.MultiSelect = false;
            this.m_deviceList.Name = "m_deviceList";
            this.m_deviceList.Size = new System.Drawing.Size(192, 206);
            this.m_deviceList.TabIndex = 2;
            this.m_deviceList.View = System.Windows.Forms.View.Details;
            this.m_deviceList.DoubleClick += new System.EventHandler(this.OnDoubleClickDevice);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 168;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(88)), ((System.Byte)(120)), ((System.Byte)(152)));
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(320, 106);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "Available Devices:";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(88)), ((System.Byte)(120)), ((System.Byte)(152)));
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(24, 106);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Devices in Room:";
            // 
            // m_editBox
            // 
            this.m_editBox.AcceptsReturn = true;
            this.m_editBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_editBox.Location = new System.Drawing.Point(224, 392);
            this.m_editBox.Name = "m_editBox";
            this.m_editBox.Size = new System.Drawing.Size(0, 22);
            this.m_editBox.TabIndex = 8;
            this.m_editBox.TabStop = false;
            this.m_editBox.Text = "";
            this.m_editBox.Visible = false;
            this.m_editBox.Leave += new System.EventHandler(this.OnLeaveEdit);
            this.m_editBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnEditKeyDown);
            // 
            // AddDevicesPage
            // 
            this.Controls.Add(this.m_editBox);
            this.Controls.Add(this.m_typesList);
            this.Controls.Add(this.m_deviceList);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.m_removeButton);
            this.Controls.Add(this.m_addButton);
            this.Controls.Add(this.pictureBox1);
            this.Heading = "Header";
            this.Name = "AddDevicesPage";
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.m_addButton, 0);
            this.Controls.SetChildIndex(this.m_removeButton, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.m_deviceList, 0);
            this.Controls.SetChildIndex(this.m_typesList, 0);
            this.Controls.SetChildIndex(this.m_editBox, 0);
            base.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Rebuilds the room list on every display, clearing the images as well so that icon
        /// indexes restart at zero. Each device is added with edit set to true, so the rename box
        /// ends up over the last device.
        /// </summary>
        public override void OnBeforePageDisplayed() {
            m_deviceList.Items.Clear();
            m_deviceList.SmallImageList.Images.Clear();
            ArrayList devices = C4System.Instance.ItemManager.GetDevicesFromCategoryInRoom(m_room, m_category);
            foreach (Device device in devices) {
                AddDevice(device, true);
            }
            base.OnBeforePageDisplayed();
        }

        protected override void OnAfterAnimationComplete() {
            m_editBox.Hide();
        }

        private void AddDeviceType(ConfigInfo info) {
            if (info != null) {
                // The returned image index ties the new item to its icon; Transparent is passed as
                // the mask colour.
                int index = m_typesList.SmallImageList.Images.Add(C4System.Instance.FileManager.LoadImage(info.SmallImagePath), Color.Transparent);
                ListViewItem item = new ListViewItem(GetNameForConfigInfo(info), index);
                item.Tag = info;
                m_typesList.Items.Add(item);
            }
        }

        /// <summary>
        /// Subclasses can override this to change the label shown for a type; by default the label
        /// is the config's Name.
        /// </summary>
        protected virtual string GetNameForConfigInfo(ConfigInfo info) {
            return info.Name;
        }

        /// <summary>
        /// When edit is true, the new item is scrolled into view and the inline rename box is
        /// opened on it.
        /// </summary>
        private void AddDevice(Device device, bool edit) {
            int index = m_deviceList.SmallImageList.Images.Add(device.SmallImage, Color.Transparent);
            ListViewItem item = new ListViewItem(device.Name, index);
            item.Tag = device;
            m_deviceList.Items.Add(item);
            if (edit) {
                m_deviceList.EnsureVisible(item.Index);
                EditItemName(item);
            }
        }

        /// <summary>
        /// The Tag decides the path. A proxy config opens ChooseDriverDialog, and on OK the
        /// dialog's ConfigInfo, if it is a protocol config, is added. On cancel pType stays null,
        /// so nothing is added. Protocol and combo configs are added directly, and a null item only
        /// resets the cursor.
        /// </summary>
        private void AddItem(ListViewItem item){
            Cursor.Current = Cursors.WaitCursor;
			if ( item != null ) {
				ProxyConfigInfo type		= item.Tag as ProxyConfigInfo;
                ComboConfigInfo comboType   = item.Tag as ComboConfigInfo;
				ProtocolConfigInfo pType	= item.Tag as ProtocolConfigInfo;

				if(type != null){
					ChooseDriverDialog dlg = new ChooseDriverDialog(type);
					if (DialogResult.OK == dlg.ShowDialog(this)){
                        // Repaints the wizard after the modal dialog closes, then sets the wait
                        // cursor again before the add starts.
                        base.WizardSection.Wizard.Update();

                        Cursor.Current = Cursors.WaitCursor;

                        pType = dlg.ConfigInfo as ProtocolConfigInfo;
					}
				}

				// The device is not put in the list here; it appears when the item manager raises
				// ItemAdded.
				if(pType != null){
                    string waitMessage = String.Format("Please wait while the {0} driver is added and configured on the media controller.", pType.Name);
					C4System.Instance.ItemManager.AddDevice(m_room, pType);
				} else if(comboType != null){
                    string waitMessage = String.Format("Please wait while the {0} driver is added and configured on the media controller.", comboType.Name);
                    C4System.Instance.ItemManager.AddDevice(m_room, comboType);
                }
			}
            Cursor.Current = Cursors.Default;
        }

        private void OnDoubleClickType(object sender, EventArgs e){
			// Cursor.Position is in screen coordinates, so it is converted to list coordinates for
			// the hit test. A click on empty space gives null, which AddItem ignores.
			Point pt = m_typesList.PointToClient(Cursor.Position);
			ListViewItem  item = m_typesList.GetItemAt(pt.X, pt.Y);
			AddItem(item);
		}				
		
		private void OnClickAdd(object sender, EventArgs e){
			if(m_typesList.SelectedItems.Count > 0){
				ListViewItem item = m_typesList.SelectedItems[0];
				if( item != null ){
					AddItem(item);
				}
			}
		}

		/// <summary>
		/// Only asks the item manager to remove the device; the list entry goes away later, in
		/// OnItemRemoved.
		/// </summary>
		private void OnClickRemove(object sender, EventArgs e){
			if(m_deviceList.SelectedItems.Count > 0){
				ListViewItem item = m_deviceList.SelectedItems[0];
				if(item != null){
					Device device = item.Tag as Device;
					if(device != null){
						C4System.Instance.ItemManager.RemoveItem(device);
					}
				}
            }
		}

        /// <summary>
        /// Places the text box over the item's label. It sits 22 pixels in, past the icon, and 2
        /// pixels above the item's top, converted from list coordinates to page coordinates through
        /// the screen. For example, an item whose Bounds start at y 40 gets the box at list point
        /// (22, 38), with a width of the item's width minus 22.
        /// </summary>
        private void EditItemName(ListViewItem item) {
            if (item != null && item != null) {
                m_editBox.Text = item.SubItems[0].Text;
                m_editBox.Tag = item;
                m_editBox.Location = this.PointToClient(m_deviceList.PointToScreen(new Point(22, item.Bounds.Location.Y - 2)));
                m_editBox.Width = item.Bounds.Width - 22;
                m_editBox.SelectAll();
                m_editBox.Show();
                m_editBox.Focus();
            }
        }

        /// <summary>
        /// Leaving the box commits the edit. Empty text is ignored and the old name stays.
        /// Otherwise the list text is updated first, then the rename goes to the item manager.
        /// </summary>
        private void OnLeaveEdit(object sender, EventArgs e) {
            m_editBox.Hide();
            ListViewItem item = m_editBox.Tag as ListViewItem;
            if (item != null && m_editBox.Text.Length > 0) {
                item.SubItems[0].Text = m_editBox.Text;
                SystemItem systemItem = item.Tag as SystemItem;
                if (item != null) {
                    C4System.Instance.ItemManager.RenameItem(systemItem, m_editBox.Text);
                }
            }
        }

        /// <summary>
        /// Return commits the edit the same way Leave does; every other key, Escape included, just
        /// edits the text.
        /// </summary>
        private void OnEditKeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                m_editBox.Capture = false;
                m_editBox.Hide();
                ListViewItem item = m_editBox.Tag as ListViewItem;
                if (item != null && m_editBox.Text.Length > 0) {
                    item.SubItems[0].Text = m_editBox.Text;
                    SystemItem systemItem = item.Tag as SystemItem;
                    if (item != null) {
                        C4System.Instance.ItemManager.RenameItem(systemItem, m_editBox.Text);
                    }
                }
            }
        }

        private void OnClickEdit(object sender, EventArgs e) {
            if (m_deviceList.SelectedItems.Count > 0){
                ListViewItem item = m_deviceList.SelectedItems[0];
                if (item != null) {
                    EditItemName(item);
                }
            }
        }

        /// <summary>
        /// Opens the rename box on the item under the cursor; a null hit on empty space is ignored
        /// by EditItemName.
        /// </summary>
        private void OnDoubleClickDevice(object sender, EventArgs e) {
            Point pt = m_deviceList.PointToClient(Cursor.Position);
            ListViewItem item = m_deviceList.GetItemAt(pt.X, pt.Y);
            EditItemName(item);
        }

        /// <summary>
        /// The event may be raised off the UI thread, so BeginInvoke posts the call back to it
        /// asynchronously. Only a ProxyDevice whose config file lists m_category among its
        /// categories is shown, and it opens straight into rename.
        /// </summary>
        private void OnItemAdded(SystemItem item) {
            if (base.InvokeRequired) {
                this.BeginInvoke(new ItemAddedEventHandler(OnItemAdded), new object[] { item });
            } else {
                ProxyDevice proxyDevice = item as ProxyDevice;
                if (proxyDevice != null) {
                    ConfigInfo ci = C4System.Instance.ConfigDataManager.GetConfigInfoByFilename(proxyDevice.ConfigDataFile);
                    if (ci != null) {
                        if (ci.Categories.Contains(m_category)) {
                            AddDevice(item as Device, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the entry whose Tag is the same object and removes the first match; items not on
        /// this page are ignored.
        /// </summary>
        private void OnItemRemoved(SystemItem item) {
            if (base.InvokeRequired) {
                this.BeginInvoke(new ItemRemovedEventHandler(OnItemRemoved), new object[] { item });
            } else {
                foreach (ListViewItem devItem in m_deviceList.Items) {
                    if (devItem.Tag == item) {
                        devItem.Remove();
                        break;
                    }
                }
            }
        }
    }
}
