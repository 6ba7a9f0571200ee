namespace Quasario.NetworkTools {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Quasario.Designer.Controls;
    
    
    public class ZigbeeProUpgradeControl : Quasario.NetworkTools.NetworkToolsControl {
        
        private System.ComponentModel.IContainer components;
        
        private System.Windows.Forms.ListView m_ListViewZigBeePro;
        
        private System.Windows.Forms.ColumnHeader columnHeader21;
        
        private System.Windows.Forms.ColumnHeader columnHeader22;
        
        private System.Windows.Forms.ColumnHeader columnHeader23;
        
        private System.Windows.Forms.ColumnHeader columnHeader25;
        
        private System.Windows.Forms.ColumnHeader columnHeader26;
        
        private System.Windows.Forms.ColumnHeader columnHeader27;
        
        private System.Windows.Forms.ColumnHeader columnHeader24;
        
        private System.Windows.Forms.Button m_addButton;
        
        private System.Windows.Forms.Button m_upgradeButton;
        
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private int m_sortColumn = -1;

        public ZigbeeProUpgradeControl() {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
        }
        
        public override string TabName {
            get {
                return "EmberNet Upgrade";
            }
        }
        
        public override void RefreshTab() {
            Status = "Updating EmberNet upgrade status...";
            if(!m_ListViewZigBeePro.IsHandleCreated || m_ListViewZigBeePro.Disposing || m_ListViewZigBeePro.IsDisposed) {
                return;
            }
            
            ListViewAPI.SetRedraw(m_ListViewZigBeePro, false);
            
            Hashtable items = new Hashtable();
            try {
                String result = Quasario.Client.C4System.Instance.Controller.GetMiniAppUpgradeInfo();

                System.Xml.XmlDocument document = Quasario.Client.XmlConvert.CreateDocument(result);
                if(document != null) {
                    foreach (System.Xml.XmlNode node in document.SelectNodes("//node")) {
                        ZProUpgradeNode n = new ZProUpgradeNode();
                        n.fromXml(node);
                        items.Add(n.m_euid, n);
                    }

                    for (int x = 0; x < m_ListViewZigBeePro.Items.Count; ++x) {
                        ListViewItem item = (ListViewItem) m_ListViewZigBeePro.Items[x];
                        String euid = (String) item.Tag;
                        ZProUpgradeNode node = items[euid] as ZProUpgradeNode;
                        if(node != null) {
                            String str = node.m_name;
                            str = String.Format("{0} -> {1}", node.m_roomName, node.m_name);
                            UpdateListViewItem(str, node, item);

                            items.Remove(euid);
                        } else {
                            item.Remove();
                            x--;
                        }
                    }

                    foreach (ZProUpgradeNode node in items.Values) {
                        String str = node.m_name;
                        str = String.Format("{0} -> {1}", node.m_roomName, node.m_name);
                        ListViewItem item = new ListViewItem();
                        UpdateListViewItem(str, node, item);
                        m_ListViewZigBeePro.Items.Add(item);
                    }
                    
                    System.Collections.Generic.Dictionary<Quasario.Client.Device, bool> ControllersReflashing = Quasario.Client.C4System.Instance.Controller.GetMiniAppUpgradeStatus();

                    foreach (System.Collections.Generic.KeyValuePair<Quasario.Client.Device, bool> ControllerReflashing in ControllersReflashing) {
                        if (ControllerReflashing.Value) {
                            String str = ControllerReflashing.Key.Name;
                            str = String.Format("{0} -> {1}", ControllerReflashing.Key.Room.Name, ControllerReflashing.Key.Name);

                            ListViewItem item = new ListViewItem();
                            ZProUpgradeNode node = new ZProUpgradeNode();
                            if (Quasario.Client.C4System.Instance.Controller.IsMiniAppUpgradeAvailable()) {
                                node.m_status = ZProStatus.Ready;
                            } else {
                                node.m_status = ZProStatus.Reflashing;
                            }
                            node.m_online = true;
                            node.m_channel = Quasario.Client.C4System.Instance.Controller.GetCurrentMiniAppChannel(ControllerReflashing.Key);

                            UpdateListViewItem(str, node, item);
                            m_ListViewZigBeePro.Items.Add(item);
                        }
                    }
                }
            } catch(Exception e) {
                ListViewAPI.SetRedraw(m_ListViewZigBeePro, true);
                throw e;
            }

            ListViewAPI.SetRedraw(m_ListViewZigBeePro, true);
            Status = "Updating EmberNet upgrade status... Done.";
        }

        private void UpdateListViewItem(String name, ZProUpgradeNode node, ListViewItem item) {
            while(item.SubItems.Count < 8) {
                item.SubItems.Add("");
            }
            item.SubItems[0].Text = name;
            item.SubItems[1].Text = node.m_euid;
            item.SubItems[2].Text = node.m_online.ToString();

            item.SubItems[3].Text = node.m_channel;
            item.SubItems[4].Text = node.m_status.ToString();
            item.SubItems[5].Text = (node.m_percent != -1 ? node.m_percent.ToString() : "0") + "%";
            item.SubItems[6].Text = (node.m_hopCount != -1 ? node.m_hopCount.ToString() : "");
            item.SubItems[7].Text = (node.m_failureCount != -1 ? node.m_failureCount.ToString() : "0");
            item.Tag = node.m_euid;
        }

        private void m_addButton_Click(object sender, System.EventArgs e) {
            if (!Quasario.Client.C4System.Instance.Controller.IsMiniAppUpgradeAvailable()) {
                MessageBox.Show("Controller is not able to upgrade yet.  Either wait for the controller to become available or enable a controller to upgrade.", "Add Node", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ZigBeeProAddNodeDialog dialog = new ZigBeeProAddNodeDialog();
            dialog.ShowDialog(this.ParentForm);
            dialog.Dispose();
        }

        private void m_upgradeButton_Click(object sender, System.EventArgs e) {
            ZigBeeUpgradeControllersForm dialog = new ZigBeeUpgradeControllersForm();
            dialog.ShowDialog(this.ParentForm);
            dialog.Dispose();

        }
        private void m_ListViewZigBeePro_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e) {
        
            // Set the cursor to an hourglass
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            // Determine if the clicked column is already the column that is 
            // being sorted.
            if ( e.Column == m_sortColumn ) {
                // Reverse the current sort direction for this column.
                m_ListViewZigBeePro.Sorting = (m_ListViewZigBeePro.Sorting == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
            } else {
                // Set the column number that is to be sorted; default to ascending.
                m_sortColumn = e.Column;
                m_ListViewZigBeePro.Sorting = SortOrder.Ascending;
            }

            // Set the ListViewItemSorter property to a new ListViewItemComparer 
            // object.
            m_ListViewZigBeePro.ListViewItemSorter = new ListViewItemComparer(e.Column, m_ListViewZigBeePro.Sorting);

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        protected override void Dispose(bool disposing) {
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.m_ListViewZigBeePro = new System.Windows.Forms.ListView();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader25 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader26 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader27 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader24 = new System.Windows.Forms.ColumnHeader();
            this.m_addButton = new System.Windows.Forms.Button();
            this.m_upgradeButton = new System.Windows.Forms.Button();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // m_ListViewZigBeePro
            // 
            this.m_ListViewZigBeePro.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ListViewZigBeePro.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                        this.columnHeader21,
                        this.columnHeader22,
                        this.columnHeader23,
                        this.columnHeader1,
                        this.columnHeader25,
                        this.columnHeader26,
                        this.columnHeader27,
                        this.columnHeader24});
            this.m_ListViewZigBeePro.FullRowSelect = true;
            this.m_ListViewZigBeePro.Location = new System.Drawing.Point(5, 5);
            this.m_ListViewZigBeePro.MultiSelect = false;
            this.m_ListViewZigBeePro.Name = "m_ListViewZigBeePro";
            this.m_ListViewZigBeePro.Size = new System.Drawing.Size(734, 361);
            this.m_ListViewZigBeePro.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_ListViewZigBeePro.TabIndex = 6;
            this.m_ListViewZigBeePro.UseCompatibleStateImageBehavior = false;
            this.m_ListViewZigBeePro.View = System.Windows.Forms.View.Details;
            this.m_ListViewZigBeePro.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_ListViewZigBeePro_ColumnClick);
            // 
            // columnHeader21
            // 
            this.columnHeader21.Text = "Device Name";
            this.columnHeader21.Width = 179;
            // 
            // columnHeader22
            // 
            this.columnHeader22.Text = "Address";
            this.columnHeader22.Width = 145;
            // 
            // columnHeader23
            // 
            this.columnHeader23.Text = "Connected";
            this.columnHeader23.Width = 75;
            // 
            // columnHeader25
            // 
            this.columnHeader25.Text = "Status";
            this.columnHeader25.Width = 83;
            // 
            // columnHeader26
            // 
            this.columnHeader26.Text = "Progress";
            this.columnHeader26.Width = 56;
            // 
            // columnHeader27
            // 
            this.columnHeader27.Text = "Hop Count";
            this.columnHeader27.Width = 70;
            // 
            // columnHeader24
            // 
            this.columnHeader24.Text = "Failures";
            // 
            // m_addButton
            // 
            this.m_addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_addButton.Location = new System.Drawing.Point(659, 372);
            this.m_addButton.Name = "m_addButton";
            this.m_addButton.Size = new System.Drawing.Size(75, 23);
            this.m_addButton.TabIndex = 7;
            this.m_addButton.Text = "Add...";
            this.m_addButton.UseVisualStyleBackColor = true;
            this.m_addButton.Click += new System.EventHandler(this.m_addButton_Click);
            // 
            // m_upgradeButton
            // 
            this.m_upgradeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_upgradeButton.Location = new System.Drawing.Point(5, 372);
            this.m_upgradeButton.Name = "m_upgradeButton";
            this.m_upgradeButton.Size = new System.Drawing.Size(87, 23);
            this.m_upgradeButton.TabIndex = 8;
            this.m_upgradeButton.Text = "Controllers...";
            this.m_upgradeButton.UseVisualStyleBackColor = true;
            this.m_upgradeButton.Click += new System.EventHandler(this.m_upgradeButton_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Channel";
            // 
            // ZigbeeProUpgradeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_upgradeButton);
            this.Controls.Add(this.m_addButton);
            this.Controls.Add(this.m_ListViewZigBeePro);
            this.Name = "ZigbeeProUpgradeControl";
            this.Size = new System.Drawing.Size(739, 400);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
