/*
 * Lists devices that can be associated with the driver and lets the user toggle three flags per
 * device in an ObjectListView. On load it finds devices by the file names in IncludedC4iList and
 * takes at most one proxy child from each whose driver ID matches UIDeviceDriverID. For that child
 * it shows the driver's UIAssociationInfo entry. The checkbox columns edit those shared entries in
 * place, and the caller reads DialogResult to send or revert them. UpdateDisplay events from the
 * driver rebuild the list on the UI thread until the form is disposed.
 */
using BrightIdeasSoftware;
using Quasario.Client;
using Quasario.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace security
{
    public class UIAssociationDialog : Quasario.Client.Settings.SizeManagedForm
    {
        private Driver m_driver;
        /// <summary>
        /// File names passed to GetDevicesByFilenames. Only devices loaded from these files are
        /// searched for matching children.
        /// </summary>
        string[] IncludedC4iList = {   "uidevice_glassedge10.c4i",
                                       "uidevice_glassedge10p.c4i",
                                       "uidevice_glassedge7.c4i",
                                       "uidevice_glassedge7p.c4i",
                                       "uidevice_ts_t4_inwall10.c4i",
                                       "uidevice_ts_t4_inwall8.c4i",
                                       "uidevice_ts_t4_tabletop10.c4i",
                                       "uidevice_ts_t4_tabletop8.c4i"
                                   };
        /// <summary>
        /// Compared as a string with each proxy child's Driver.DriverID.
        /// </summary>
        private const string UIDeviceDriverID = "20140219";
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button bt_AssociationCancel;
        private System.Windows.Forms.Button bt_Accept;
        private BrightIdeasSoftware.ObjectListView olv_UIAssociations;
        private BrightIdeasSoftware.OLVColumn olvColumnDeviceID;
        private BrightIdeasSoftware.OLVColumn olvColumnDeviceName;
        private BrightIdeasSoftware.OLVColumn olvColumnShowPanel;
        private BrightIdeasSoftware.OLVColumn olvColumnEntryExitChime;
        private BrightIdeasSoftware.OLVColumn olvColumnPanelChime;

        public UIAssociationDialog(Driver driver)
        {
            this.m_driver = driver;
            InitializeComponent();
            driver.UpdateDisplay += new Quasario.Common.Driver.UpdateDisplayHandler(this.UpdateUIAssociationDialogDisplay);
            // Without these converters the three checkbox columns would also show their value as
            // text. Returning an empty string leaves only the box.
            this.olvColumnShowPanel.AspectToStringConverter = delegate(object x) { return string.Empty; };
            this.olvColumnPanelChime.AspectToStringConverter = delegate(object x) { return string.Empty; };
            this.olvColumnEntryExitChime.AspectToStringConverter = delegate(object x) { return string.Empty; };
        }

        private void bt_Accept_Click(object sender, EventArgs e)
        {
            // An OK result makes the caller send the dirty entries. The Cancel button, Escape, or
            // closing the window gives Cancel, and the caller then reverts every entry.
            DialogResult=System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void UIAssociationDialog_Load(object sender, EventArgs e)
        {
            List<UIAssociationInfo> AssociationList = new List<UIAssociationInfo>();
            foreach (Device driver in C4System.Instance.ItemManager.GetDevicesByFilenames(this.IncludedC4iList))
            {
                foreach (SystemItem child in driver.Children)
                {

                    ProxyDevice proxy = child as ProxyDevice;

                    if ((proxy != null) && (proxy.Driver.DriverID == UIDeviceDriverID))
                    {
                        // The entry comes from the driver's own collection, so each row is the
                        // same object the caller later sends or reverts. DeviceName is overwritten
                        // with the parent device's text on each load.
                        UIAssociationInfo DriverAssociation = m_driver.DriverUIAssociations[child.ID];
                        DriverAssociation.DeviceName = driver.ToString();
                        AssociationList.Add(DriverAssociation);
                        // Stops at the first matching child, so each device adds at most one row.
                        break;
                    }
                }
            }
            UpdateUIAssociationDialogDisplay();
            // Replaces the rows with the collected entries. An empty list shows EmptyListMsg.
            olv_UIAssociations.SetObjects(AssociationList);
        }

        private void UpdateListViewDisplay()
        {
            this.olv_UIAssociations.BuildList();
        }

        private void UpdateUIAssociationDialogDisplay()
        {
            if (InvokeRequired)
            {
                // Same UI-thread hand-off as in PropertiesControl: the queued call rebuilds the
                // list.
                this.BeginInvoke(new Quasario.Common.Driver.UpdateDisplayHandler(UpdateUIAssociationDialogDisplay));
            }
            else
            {
                UpdateListViewDisplay();
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (m_driver != null))
            {
                // Removes the handler so the driver stops rebuilding the list of a closed dialog.
                m_driver.UpdateDisplay -= new Quasario.Common.Driver.UpdateDisplayHandler(this.UpdateUIAssociationDialogDisplay);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.bt_AssociationCancel = new System.Windows.Forms.Button();
            this.bt_Accept = new System.Windows.Forms.Button();
            this.olv_UIAssociations = new BrightIdeasSoftware.ObjectListView();
            this.olvColumnDeviceID = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnDeviceName = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnShowPanel = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnEntryExitChime = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnPanelChime = new BrightIdeasSoftware.OLVColumn();
            ((System.ComponentModel.ISupportInitialize)(this.olv_UIAssociations)).BeginInit();
            this.SuspendLayout();
            // 
            // bt_AssociationCancel
            // 
            this.bt_AssociationCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_AssociationCancel.Location = new System.Drawing.Point(549, 194);
            this.bt_AssociationCancel.Name = "bt_AssociationCancel";
            this.bt_AssociationCancel.Size = new System.Drawing.Size(75, 23);
            this.bt_AssociationCancel.TabIndex = 0;
            this.bt_AssociationCancel.Text = "Cancel";
            this.bt_AssociationCancel.UseVisualStyleBackColor = true;
            // 
            // bt_Accept
            // 
            this.bt_Accept.Location = new System.Drawing.Point(456, 194);
            this.bt_Accept.Name = "bt_Accept";
            this.bt_Accept.Size = new System.Drawing.Size(75, 23);
            this.bt_Accept.TabIndex = 1;
            this.bt_Accept.Text = "Accept";
            this.bt_Accept.UseVisualStyleBackColor = true;
            this.bt_Accept.Click += new System.EventHandler(this.bt_Accept_Click);
            // 
            // olv_UIAssociations
            // 
            this.olv_UIAssociations.AllColumns.Add(this.olvColumnDeviceID);
            this.olv_UIAssociations.AllColumns.Add(this.olvColumnDeviceName);
            this.olv_UIAssociations.AllColumns.Add(this.olvColumnShowPanel);
            this.olv_UIAssociations.AllColumns.Add(this.olvColumnEntryExitChime);
            this.olv_UIAssociations.AllColumns.Add(this.olvColumnPanelChime);
            this.olv_UIAssociations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.olv_UIAssociations.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this.olv_UIAssociations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnDeviceID,
            this.olvColumnDeviceName,
            this.olvColumnShowPanel,
            this.olvColumnEntryExitChime,
            this.olvColumnPanelChime});
            this.olv_UIAssociations.EmptyListMsg = "No Possible Device Associations Found";
            this.olv_UIAssociations.EmptyListMsgFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.olv_UIAssociations.FullRowSelect = true;
            this.olv_UIAssociations.HasCollapsibleGroups = false;
            this.olv_UIAssociations.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.olv_UIAssociations.HideSelection = false;
            this.olv_UIAssociations.IsSearchOnSortColumn = false;
            this.olv_UIAssociations.Location = new System.Drawing.Point(12, 12);
            this.olv_UIAssociations.MultiSelect = false;
            this.olv_UIAssociations.Name = "olv_UIAssociations";
            this.olv_UIAssociations.SelectColumnsMenuStaysOpen = false;
            this.olv_UIAssociations.SelectColumnsOnRightClick = false;
            this.olv_UIAssociations.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this.olv_UIAssociations.ShowFilterMenuOnRightClick = false;
            this.olv_UIAssociations.ShowGroups = false;
            this.olv_UIAssociations.ShowImagesOnSubItems = true;
            this.olv_UIAssociations.Size = new System.Drawing.Size(612, 176);
            this.olv_UIAssociations.TabIndex = 11;
            this.olv_UIAssociations.UseCompatibleStateImageBehavior = false;
            this.olv_UIAssociations.UseSubItemCheckBoxes = true;
            this.olv_UIAssociations.View = System.Windows.Forms.View.Details;
            // 
            // olvColumnDeviceID
            // 
            this.olvColumnDeviceID.AspectName = "DeviceID";
            this.olvColumnDeviceID.IsEditable = false;
            this.olvColumnDeviceID.IsTileViewColumn = true;
            this.olvColumnDeviceID.Text = "Device ID";
            // 
            // olvColumnDeviceName
            // 
            this.olvColumnDeviceName.AspectName = "DeviceName";
            this.olvColumnDeviceName.IsEditable = false;
            this.olvColumnDeviceName.IsTileViewColumn = true;
            this.olvColumnDeviceName.Text = "Device Name";
            this.olvColumnDeviceName.Width = 292;
            // 
            // olvColumnShowPanel
            // 
            this.olvColumnShowPanel.AspectName = "ShowPanel";
            this.olvColumnShowPanel.CheckBoxes = true;
            this.olvColumnShowPanel.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnShowPanel.Text = "Show Panel";
            this.olvColumnShowPanel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnShowPanel.Width = 76;
            // 
            // olvColumnEntryExitChime
            // 
            this.olvColumnEntryExitChime.AspectName = "EntryExitChime";
            this.olvColumnEntryExitChime.CheckBoxes = true;
            this.olvColumnEntryExitChime.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnEntryExitChime.Text = "Entry/Exit Chime";
            this.olvColumnEntryExitChime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnEntryExitChime.Width = 97;
            // 
            // olvColumnPanelChime
            // 
            this.olvColumnPanelChime.AspectName = "PanelChime";
            this.olvColumnPanelChime.CheckBoxes = true;
            this.olvColumnPanelChime.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnPanelChime.Text = "Panel Chime";
            this.olvColumnPanelChime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnPanelChime.Width = 76;
            // 
            // UIAssociationDialog
            // 
            this.AcceptButton = this.bt_Accept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bt_AssociationCancel;
            this.ClientSize = new System.Drawing.Size(636, 229);
            this.Controls.Add(this.olv_UIAssociations);
            this.Controls.Add(this.bt_Accept);
            this.Controls.Add(this.bt_AssociationCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UIAssociationDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "UI Associations";
            this.Load += new System.EventHandler(this.UIAssociationDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.olv_UIAssociations)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
