/*
 * Lets the user pick keypads and dimmers whose buttons carry engraving text, and exports them as
 * an XML order file. On load, the device tree is limited to a set of driver files and to the rows
 * that Filter accepts, and then every system item is checked. DeviceTree_ItemChecked keeps
 * m_checkedEngravableDrivers in step with the check boxes and mirrors each change onto the other
 * proxies of the same protocol device. The export button runs a style consistency check and may
 * ask for confirmation. ExportEngravingOrder then writes a project element holding the SKU totals
 * from WriteSKUs, followed by the per-keypad detail from WriteKeypads. m_initializing is shared by
 * OnLoad and the check handler, and suppresses child syncing and button updates while checks are
 * applied in bulk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

using BrightIdeasSoftware;

namespace Quasario.Reports
{
    public class KeypadEngravingOrderPropertiesControl : UserControl, IModelFilter
    {
        /// <summary>
        /// Set while check states are applied in bulk (during OnLoad, and around
        /// SyncChildCheckStates) so that DeviceTree_ItemChecked skips child syncing and leaves the
        /// export button alone until the bulk change ends.
        /// </summary>
        private bool m_initializing;

        /// <summary>
        /// Locations that have an engraved device somewhere beneath them. Filter fills this list as
        /// it accepts devices, and accepts a LocationItem only if it is already listed, so a
        /// location shows only after one of its devices has passed the filter.
        /// </summary>
        private List<LocationItem> m_includedLocationItems = new List<LocationItem>();

        /// <summary>
        /// Proxies currently checked in the tree, in the order they were checked. The handlers test
        /// Contains before adding, so each proxy appears at most once. Both export writers walk
        /// this list.
        /// </summary>
        List<ProxyDevice> m_checkedEngravableDrivers = new List<ProxyDevice>();
        /// <summary>
        /// Maps a finish name, as produced by the Finishing enum's ToString, to the two-letter
        /// colour code appended to each SKU. A finish missing here makes WriteSKUs count the button
        /// under "Unknown".
        /// </summary>
        private Dictionary<string, string> dictSkuColor = new Dictionary<string, string>()
        {
            {"White", "WH"},
            {"Light_Almond", "LA"},
            {"Ivory", "IV"},
            {"Brown", "BR"},
            {"Black", "BL"},
            {"Aluminum", "AU"},
            {"Snow_White", "SW"},
            {"Biscuit", "BI"},
            {"Midnight_Black", "MB"},
            {"Gray", "GR"},
        };
        
        public KeypadEngravingOrderPropertiesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The flag is raised first so that any ItemChecked events fired by CheckObjects only
        /// update the checked list. The button state is then computed once at the end from the
        /// final list.
        /// </summary>
        void OnLoad(object sender, EventArgs e)
        {
            m_initializing = true;

            // The tree consults Filter for each row, so only devices with engraving, or sharing a
            // protocol device with one, and their locations remain visible.
            m_DeviceTree.AdditionalFilter = this;
            m_DeviceTree.Initialize(ItemFilter.ItemFilterEngraving,
                    new string[] {"keypad_proxy.c4i",
                      "adaptive_phase_dimmer.c4i",
                      "forward_phase_dimmer.c4i",
                      "switch_gen3.c4i",
                      "0_10v_dimmer.c4i"},
                    null, true);
            m_DeviceTree.DisplayControlControl = false;
            
            // The initial selection is every item the item manager returns; ItemChecked events
            // raised by this are handled while m_initializing is still set.
            ArrayList checkedDevices = new ArrayList();
            foreach (object item in C4System.Instance.ItemManager.GetAllItems())
            {
                checkedDevices.Add(item);
            }
            if (checkedDevices != null)
            {
                m_DeviceTree.CheckObjects(checkedDevices);
            }

            exportDevicesButton.Enabled = m_checkedEngravableDrivers.Count > 0;

            m_initializing = false;
        }

        /// <summary>
        /// Writes one keypad element per checked proxy whose engraving device supports engraving
        /// and has at least one engraved button, with one button element per engraved button. Stale
        /// properties are loaded before they are read.
        /// </summary>
        void WriteKeypads(XmlTextWriter writer)
        {
            foreach (ProxyDevice proxyDevice in m_checkedEngravableDrivers)
            {
                IEngravingProperties engravingDevice = ItemManager.GetEngravingDevice(proxyDevice);
                if (engravingDevice != null)
                {
                    if (!engravingDevice.ValidProperties)
                    {
                        engravingDevice.LoadProperties();
                    }

                    if (engravingDevice.SupportsEngraving && DeviceHasEngraving(engravingDevice))
                    {
                        // Builds a path from the names of the proxy's great-grandparent,
                        // grandparent and parent, outermost first; the proxy needs three ancestors
                        // for this to succeed.
                        string locationPath = proxyDevice.Parent.Parent.Parent.Name + " > " + proxyDevice.Parent.Parent.Name + " > " + proxyDevice.Parent.Name;

                        writer.WriteStartElement("keypad");
                        writer.WriteAttributeString("name", proxyDevice.DisplayItem.Name);
                        writer.WriteAttributeString("location", locationPath);
                        // Writes the enum name with underscores turned into spaces; for example,
                        // Light_Almond is written as "Light Almond".
                        writer.WriteAttributeString("finish", engravingDevice.Finishing.ToString().Replace("_", " "));

                        for (int i = 0; i < engravingDevice.NumButtons; i++)
                        {
                            EngravedButton engravedButton = engravingDevice.GetButton(i);
                            if ((engravedButton != null) && !string.IsNullOrEmpty(engravedButton.engraving))
                            {
                                // SKU Size for Rocker top button should be 6
                                if (!string.IsNullOrEmpty(engravedButton.name) && engravedButton.name.Equals("Rocker Top Button"))
                                {
                                    // The change is made on the button object itself, so slotType
                                    // below reports 6. WriteSKUs, which runs first, applies the
                                    // same override and maps 6 to the rocker SKU prefix.
                                    engravedButton.size = 6;
                                }
                                
                                // Splits the engraving at its first newline into two printed
                                // lines: "Living\nRoom" has index 6, giving line2 "Living" and
                                // line3 "Room". With no newline, or a newline at index 0, line2
                                // keeps the whole text and line3 stays empty.
                                string line1 = engravedButton.engraving;
                                string line2 = engravedButton.engraving;
                                string line3 = String.Empty;
                                var index = line1.IndexOf("\n");

                                if (index > 0)
                                {
                                    line2 = line1.Substring(0, index);
                                    line3 = line1.Substring(index + 1);
                                }

                                // 0 based becomes 1 based for composer order report
                                var position = engravedButton.location + 1;

                                writer.WriteStartElement("button");
                                writer.WriteAttributeString("name", engravedButton.name);
                                writer.WriteAttributeString("slotType", Convert.ToString(engravedButton.size));
                                writer.WriteAttributeString("position", Convert.ToString(position));
                                writer.WriteAttributeString("alignment", Convert.ToString(engravedButton.alignment));
                                // engravingSize and buttonType both derive from textSize; for
                                // example, C_Large gives "Large" and "Contemporary". A textSize
                                // outside the four handled values throws from GetSize and aborts
                                // the whole export.
                                writer.WriteAttributeString("engravingSize", GetSize(engravedButton.textSize));

                                // The button is marked Chinese if either printed line contains
                                // Chinese characters, and English otherwise.
                                if (EngravingReportHelpers.EngravingContainsChineseCharacters(line2) || EngravingReportHelpers.EngravingContainsChineseCharacters(line3))
                                {
                                    writer.WriteAttributeString("engravingLanguage", "Chinese");
                                }
                                else
                                {
                                    writer.WriteAttributeString("engravingLanguage", "English");
                                }

                                writer.WriteAttributeString("buttonType", GetStyle(engravedButton.textSize));
                                // The element names are offset from the variable names: element
                                // line1 takes the first printed line (line2), and element line2,
                                // written only when non-empty, takes the text after the newline
                                // (line3).
                                writer.WriteElementString("line1", line2);
                                if (line3.Length > 0)
                                {
                                    writer.WriteElementString("line2", line3);
                                }
                                
                                
                                writer.WriteEndElement();
                            }
                        }

                        // Closes the keypad element. Devices with no engraved button never open
                        // one, so no empty keypad elements are written.
                        writer.WriteEndElement();
                    }
                }
            }
        }

        /// <summary>
        /// Maps a text size to the order's engravingSize value. Standard and Large share a size
        /// with their C_ counterparts, and any other value throws ArgumentOutOfRangeException.
        /// </summary>
        private string GetSize(TextSize size)
        {
            switch (size)
            {
                case TextSize.Standard:
                case TextSize.C_Standard:
                    return "Standard";
                case TextSize.Large:
                case TextSize.C_Large:
                    return "Large";
                default:
                    throw new ArgumentOutOfRangeException("size", size, null);
            }
        }

        /// <summary>
        /// The other axis of TextSize: plain values give "Traditional", C_ values give
        /// "Contemporary", and anything else throws.
        /// </summary>
        private string GetStyle(TextSize size)
        {
            switch (size)
            {
                case TextSize.Standard:
                case TextSize.Large:
                    return "Traditional";
                case TextSize.C_Standard:
                case TextSize.C_Large:
                    return "Contemporary";
                default:
                    throw new ArgumentOutOfRangeException("size", size, null);
            }
        }

        /// <summary>
        /// Returns the "C-" style segment inserted into a SKU for contemporary text sizes, and an
        /// empty string for all others, so unlike GetStyle it never throws.
        /// </summary>
        private string GetStyleSKU(EngravedButton button)
        {
            TextSize textSize = button.textSize;
            
            switch (textSize)
            {
                case TextSize.C_Standard:
                case TextSize.C_Large:
                    return "C-";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Maps button slot size to SKU prefix. WriteSKUs casts the size to this enum and turns
        /// underscores into hyphens, so size 2 becomes "C4-EBD2H-". A size with no named member
        /// converts to its plain number; for example, 4 gives "4".
        /// </summary>
        enum SkuSize
        {
            C4_EBD1H_ = 1,
            C4_EBD2H_ = 2,
            C4_EBD3H_ = 3,
            C4_EBDR_ = 6 
        }
        
        /// <summary>
        /// Tallies how many engraved buttons map to each SKU string across all checked devices, and
        /// writes one SKU element per distinct string with its count. Nothing is written when no
        /// button qualifies.
        /// </summary>
        void WriteSKUs(XmlTextWriter writer)
        {
            var skuDictionary = new Dictionary<string, int>();
            // Proxies without an engraving device are dropped before the loop.
            foreach (IEngravingProperties engravingDevice in m_checkedEngravableDrivers.Select(ItemManager.GetEngravingDevice).Where(e => e != null))
            {
                if (!engravingDevice.ValidProperties)
                {
                    engravingDevice.LoadProperties();
                }

                if (engravingDevice.SupportsEngraving && DeviceHasEngraving(engravingDevice))
                {
                    for (int i = 0; i < engravingDevice.NumButtons; i++)
                    {
                        EngravedButton engravedButton = engravingDevice.GetButton(i);
                        if ((engravedButton != null) && !string.IsNullOrEmpty(engravedButton.engraving))
                        {
                            // SKU Size for Rocker top button should be 6
                            if (!string.IsNullOrEmpty(engravedButton.name) && engravedButton.name.Equals("Rocker Top Button"))
                            {
                                engravedButton.size = 6;
                            }

                            var sku = "Unknown";
                            
                            if (dictSkuColor.ContainsKey(engravingDevice.Finishing.ToString()))
                            { 
                                // Worked example: size 2, text size C_Standard and finish White
                                // give "C4-EBD2H-" + "C-" + "WH" = "C4-EBD2H-C-WH".
                                sku = ((SkuSize)engravedButton.size).ToString().Replace("_", "-") + GetStyleSKU(engravedButton) + dictSkuColor[engravingDevice.Finishing.ToString()];
                            }
                            
                            // Identical SKU strings share one counter, so three such buttons on
                            // different keypads produce a single SKU element with count 3.
                            if (skuDictionary.ContainsKey(sku))
                            {
                                skuDictionary[sku]++;
                            }
                            else
                            {
                                skuDictionary.Add(sku, 1);
                            }
                        }
                    }
                }
            }

            if (skuDictionary.Count > 0)
            {
                writer.WriteStartElement("SKUs");

                foreach (var sku in skuDictionary)
                {
                    writer.WriteStartElement("SKU");
                    writer.WriteAttributeString("name", sku.Key);
                    writer.WriteAttributeString("count", Convert.ToString(sku.Value));
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Asks for a destination file and writes the order document: a project element carrying
        /// the full project name and the running executable's product version, then the SKU
        /// summary, then the keypad detail.
        /// </summary>
        void ExportEngravingOrder()
        {
            var saveFileDialog = new SaveFileDialog();

            saveFileDialog.Title = "Export Keypad Engraving Order File As";
            saveFileDialog.Filter = "Keypad Engraving Order File(*.xml)|*.xml";
            saveFileDialog.DefaultExt = "xml";
            
            // Starts in the documents folder, and falls back to the default project location when
            // that path is empty.
            saveFileDialog.InitialDirectory = FileManager.GetDocumentsPath();
            if (string.IsNullOrEmpty(saveFileDialog.InitialDirectory))
            {
                saveFileDialog.InitialDirectory = FileManager.DefaultProjectLocation;
            }

            var projectName = C4System.Instance.SystemRoot.Name;

            // The suggested file name keeps at most the first 48 characters of the project name
            // and then removes runs of the listed punctuation: "Lake: Main/House" becomes "Lake
            // MainHouse", giving "Lake MainHouse Engraving Order.xml".
            if (projectName.Length > 48)
            {
                projectName = projectName.Substring(0, 48);
            }

            projectName = Regex.Replace(projectName, "[\\,\\!\\@\\#\\$\\%\\^\\&\\*\\+\\=\\{\\}\\|\\[\\]\\\\\\:\\;\\'\\<\\>\\?\\/]+", "");

            saveFileDialog.FileName = String.Format("{0} Engraving Order.xml", projectName);

            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                XmlTextWriter writer = null;                
                try
                {
                    writer = new XmlTextWriter(saveFileDialog.FileName, Encoding.UTF8);

                    writer.WriteStartElement("project");
                    // Unlike the file name, this attribute keeps the untruncated, unfiltered
                    // project name.
                    writer.WriteAttributeString("name", C4System.Instance.SystemRoot.Name);

                    FileVersionInfo fv = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
                    // Joins the product's major, minor and build parts with dots; the private part
                    // is left out.
                    string ver = fv.ProductMajorPart + "." + fv.ProductMinorPart + "." + fv.ProductBuildPart;

                    writer.WriteAttributeString("composerVersion", ver);

                    // The SKU summary is written before the keypad list, so it appears first
                    // inside project.
                    WriteSKUs(writer);

                    WriteKeypads(writer);

                    writer.WriteEndElement();
                }
                finally
                {
                    // Closing in finally releases the file even if writing throws, for example
                    // from GetSize on an unhandled text size; the exception still propagates to
                    // the caller.
                    if (writer != null)
                    {
                        writer.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Checks the engraving devices of the checked proxies for mixed styles before exporting.
        /// When they are inconsistent, the user sees the check's summary and can cancel with No;
        /// otherwise the export goes straight to the save dialog.
        /// </summary>
        private void ExportDevicesButton_Click(object sender, EventArgs e)
        {
            var engravingCheck = new KeypadEngravingOrder.EngravingCheck(m_checkedEngravableDrivers.Select(ItemManager.GetEngravingDevice).Where(d => d != null));

            if (!engravingCheck.IsConsistent)
            {
                var message = new StringBuilder();

                message.Append("Multiple engraving styles were used in this project. View the Keypad Report to visually inspect configured engraving settings.");
                message.AppendLine(Environment.NewLine);
                message.Append(engravingCheck.Summary);
                message.AppendLine(Environment.NewLine);
                message.Append("Continue with Engraving Order as configured?");

                if (C4System.Instance.ShowMessageBox(message.ToString(), "WARNING: Multiple engraving styles", MessageBoxButtons.YesNo,
                                                              MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    return;
                }
            }
            
            ExportEngravingOrder();
        }
        
        /// <summary>
        /// Keeps m_checkedEngravableDrivers in step with a row's check box. Child rows are synced
        /// only for user-driven changes, and the flag is raised around SyncChildCheckStates so that
        /// check events it triggers do not sync again.
        /// </summary>
        private void DeviceTree_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (!m_initializing)
            {
                m_initializing = true;

                BrowseSystemItemsForm.SyncChildCheckStates(e.Item as OLVListItem, m_DeviceTree);

                m_initializing = false;
            }

            // Only proxy rows change the list; location rows just drive their children through the
            // sync above.
            var listItem = e.Item as OLVListItem;
            if (listItem != null)
            {
                var proxyItem = listItem.RowObject as ProxyDevice;

                if (proxyItem != null)
                {
                    if (listItem.Checked && !m_checkedEngravableDrivers.Contains(proxyItem))
                    {
                        m_checkedEngravableDrivers.Add(proxyItem);
                    }
                    else if (!listItem.Checked && m_checkedEngravableDrivers.Contains(proxyItem))
                    {
                        m_checkedEngravableDrivers.Remove(proxyItem);
                    }

                    SyncCheckStateOfAssociatedProxies(listItem, proxyItem);
                }
            }

            if (!m_initializing)
            {
                // The button is left alone during bulk changes; OnLoad sets it once at the end.
                exportDevicesButton.Enabled = m_checkedEngravableDrivers.Count > 0;
            }
        }

        /// <summary>
        /// Gives every other proxy of the same protocol device the check state of the row just
        /// changed, both in the list and on its own row. Rows are found by scanning every tree
        /// item. The Contains guards keep each proxy listed at most once even if setting Checked
        /// raises further ItemChecked events.
        /// </summary>
        private void SyncCheckStateOfAssociatedProxies(OLVListItem item, ProxyDevice proxyItem)
        {
            if (proxyItem != null)
            {
                // A protocol device with a single proxy has nothing to mirror.
                if (proxyItem.ProtocolDevice != null && proxyItem.ProtocolDevice.Proxies.Count > 1)
                {
                    foreach (ProxyDevice proxy in proxyItem.ProtocolDevice.Proxies)
                    {
                        if (!proxyItem.Equals(proxy))
                        {
                            for (int index = 0; index < m_DeviceTree.Items.Count; index++)
                            {
                                var itemDevice = m_DeviceTree.GetModelObject(index) as ProxyDevice;
                                if (itemDevice != null)
                                {
                                    if (itemDevice.Equals(proxy))
                                    {
                                        if (item.Checked && !m_checkedEngravableDrivers.Contains(proxy))
                                        {
                                            m_checkedEngravableDrivers.Add(proxy);
                                        }
                                        else if (!item.Checked && m_checkedEngravableDrivers.Contains(proxy))
                                        {
                                            m_checkedEngravableDrivers.Remove(proxy);
                                        }

                                        m_DeviceTree.GetItem(index).Checked = item.Checked;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decides which rows the tree shows. A proxy is kept if its own engraving device has an
        /// engraved button, or failing that if any proxy sharing its protocol device does, so all
        /// proxies of an engraved device stay visible together for mirroring. Accepting a proxy
        /// records its chain of LocationItem ancestors, which is what later lets those location
        /// rows pass. Any other object is rejected.
        /// </summary>
        public bool Filter(object modelObject)
        {
            if (modelObject is LocationItem)
            {
                return this.m_includedLocationItems.Contains(modelObject as LocationItem);
            }

            var proxyItem = modelObject as ProxyDevice;
            if (null != proxyItem)
            {
                bool hasEngraving = false;

                var engravableDevice = ItemManager.GetEngravingDevice(proxyItem);
                if (engravableDevice != null && DeviceHasEngraving(engravableDevice))
                {
                    hasEngraving = true;
                }
                else if (proxyItem.ProtocolDevice != null && proxyItem.ProtocolDevice.Proxies.Count > 1)
                {
                    foreach (ProxyDevice proxy in proxyItem.ProtocolDevice.Proxies)
                    {
                        engravableDevice = ItemManager.GetEngravingDevice(proxy);

                        if (engravableDevice != null && DeviceHasEngraving(engravableDevice))
                        {
                            hasEngraving = true;
                            break;
                        }
                    }
                }

                if (hasEngraving)
                {
                    var parent = proxyItem.Parent as LocationItem;
                    // If the direct parent is already recorded, the walk is skipped, since that
                    // parent was recorded together with its ancestors on an earlier walk.
                    if (parent != null && !m_includedLocationItems.Contains(parent))
                    {
                        while (parent != null)
                        {
                            if ((parent != null) && !m_includedLocationItems.Contains(parent))
                            {
                                m_includedLocationItems.Add(parent);
                            }

                            parent = parent.Parent as LocationItem;
                        }
                    }
                }

                return hasEngraving;
            }

            return false;
        }

        /// <summary>
        /// True when the device supports engraving and at least one button has non-empty engraving
        /// text. It loads stale properties first, so calling it also refreshes the device. A null
        /// device, or one without engraving support, gives false.
        /// </summary>
        private bool DeviceHasEngraving(IEngravingProperties engravableDevice)
        {
            if (engravableDevice != null && engravableDevice.SupportsEngraving)
            {
                if (!engravableDevice.ValidProperties)
                {
                    engravableDevice.LoadProperties();
                }

                for (int i = 0; i < engravableDevice.NumButtons; i++)
                {
                    EngravedButton engravedButton = engravableDevice.GetButton(i);
                    if (engravedButton != null && !string.IsNullOrEmpty(engravedButton.engraving))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Detaches the handlers wired in InitializeComponent and the Load handler before disposing
        /// the components. Removal works with new delegates because delegates compare equal by
        /// target and method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            m_DeviceTree.ItemChecked -= new ItemCheckedEventHandler(DeviceTree_ItemChecked);
            exportDevicesButton.Click -= new EventHandler(ExportDevicesButton_Click);

            this.Load -= OnLoad;

            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.components = new Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_description = new System.Windows.Forms.Label();
            this.m_DeviceTree = new DeviceTree(this.components);
            this.exportDevicesButton = new System.Windows.Forms.Button();
            this.m_bottomHeader = new GradientPanel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_DeviceTree)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.m_description);
            this.panel1.Controls.Add(this.m_DeviceTree);
            this.panel1.Controls.Add(this.exportDevicesButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(452, 397);
            this.panel1.TabIndex = 13;
            // 
            // m_description
            // 
            this.m_description.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_description.Location = new System.Drawing.Point(4, 3);
            this.m_description.Name = "m_description";
            this.m_description.Size = new System.Drawing.Size(438, 13);
            this.m_description.TabIndex = 21;
            this.m_description.Text = "Please select the devices you would like to include in the engraving order.";
            // 
            // m_DeviceTree
            // 
            this.m_DeviceTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_DeviceTree.AutoEdit = false;
            this.m_DeviceTree.CheckBoxes = true;
            this.m_DeviceTree.DisplayControlControl = true;
            this.m_DeviceTree.FullRowSelect = true;
            this.m_DeviceTree.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_DeviceTree.HideSelection = false;
            this.m_DeviceTree.Location = new System.Drawing.Point(7, 28);
            this.m_DeviceTree.Name = "deviceTree1";
            this.m_DeviceTree.OwnerDraw = true;
            this.m_DeviceTree.ReadOnly = true;
            this.m_DeviceTree.ShowGroups = false;
            this.m_DeviceTree.ShowImagesOnSubItems = true;
            this.m_DeviceTree.Size = new System.Drawing.Size(329, 354);
            this.m_DeviceTree.TabIndex = 20;
            this.m_DeviceTree.UseCellFormatEvents = true;
            this.m_DeviceTree.UseCompatibleStateImageBehavior = false;
            this.m_DeviceTree.UseFiltering = true;
            this.m_DeviceTree.UseHotItem = true;
            this.m_DeviceTree.VariableTypeFilter = "";
            this.m_DeviceTree.View = System.Windows.Forms.View.Details;
            this.m_DeviceTree.VirtualMode = true;
            this.m_DeviceTree.ItemChecked += new ItemCheckedEventHandler(this.DeviceTree_ItemChecked);
            // 
            // exportDevicesButton
            // 
            this.exportDevicesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.exportDevicesButton.Location = new System.Drawing.Point(342, 348);
            this.exportDevicesButton.Name = "exportDevicesButton";
            this.exportDevicesButton.Size = new System.Drawing.Size(100, 34);
            this.exportDevicesButton.TabIndex = 19;
            this.exportDevicesButton.Text = "Export Order";
            this.exportDevicesButton.UseVisualStyleBackColor = true;
            this.exportDevicesButton.Click += new System.EventHandler(this.ExportDevicesButton_Click);
            // 
            // m_bottomHeader
            // 
            this.m_bottomHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_bottomHeader.HasBottomBorder = true;
            this.m_bottomHeader.HasTopBorder = false;
            this.m_bottomHeader.Location = new System.Drawing.Point(0, 0);
            this.m_bottomHeader.Name = "m_bottomHeader";
            this.m_bottomHeader.PanelType = default(Quasario.Designer.Controls.GradientPanelType);
            this.m_bottomHeader.Size = new System.Drawing.Size(452, 23);
            this.m_bottomHeader.TabIndex = 12;
            this.m_bottomHeader.Text = "Keypad Engraving Order";
            // 
            // KeypadEngravingOrderPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.m_bottomHeader);
            this.Name = "KeypadEngravingOrderPropertiesControl";
            this.Size = new System.Drawing.Size(452, 420);
            this.Load += new System.EventHandler(this.OnLoad);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_DeviceTree)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Owns the DeviceTree, which is created with it, and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private GradientPanel m_bottomHeader;
        private System.Windows.Forms.Panel panel1;
        private Label m_description;
        private DeviceTree m_DeviceTree;
        private Button exportDevicesButton;
        #endregion
    }
}
