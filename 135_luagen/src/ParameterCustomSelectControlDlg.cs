/*
 * Runs a modal picker that browses values supplied through the driver and returns the chosen value
 * and its display text. Show builds the dialog around the current value. Load lays out the search
 * bar, subscribes to OnCustomSelectData and calls StartRequestData, which sends
 * GET_CUSTOM_SELECT_DATA and keeps only the sequence id from the immediate reply. The list arrives
 * later in m_driver_OnCustomSelectData, which moves to the UI thread and accepts only the reply
 * whose id matches m_currentRequestSeq. Selection handlers keep m_selectedVal and m_selectedText
 * in step with the OK button, and activating a folder, Back or a search starts a new request.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common.Driver;

namespace lua_gen
{
    public partial class ParameterCustomSelectControlDlg : Form
    {
        /// <summary>
        /// Source of requests and of the asynchronous replies; the subscription is removed in
        /// FormClosed.
        /// </summary>
        private Driver m_driver;

        private ParameterCustomSelect m_param;
        /// <summary>
        /// Value given to Show; each received list is scanned to preselect the item with this
        /// value.
        /// </summary>
        private string m_currentVal;
        /// <summary>
        /// Value of the latest request; searches reuse it so they run inside the level being shown.
        /// </summary>
        private string m_lastRequestedVal;
        private string m_selectedVal;
        private string m_selectedText;

        /// <summary>
        /// Id of the pending request; cleared when its reply arrives. Folder activation waits while
        /// it is set.
        /// </summary>
        private string m_currentRequestSeq;
        
        /// <summary>
        /// Leaves driver and parameter unset; Show uses the private constructor instead.
        /// </summary>
        public ParameterCustomSelectControlDlg()
        {
            InitializeComponent();
        }

        private ParameterCustomSelectControlDlg(Driver driver, ParameterCustomSelect param, string val)
        {
            InitializeComponent();

            m_driver = driver;
            m_param = param;
            // The first StartRequestData in Load clears m_selectedVal again, so OK stays disabled
            // until an item is selected.
            m_currentVal = m_lastRequestedVal = m_selectedVal = val;
        }

        /// <summary>
        /// Returns true only when the dialog ends with OK; on cancel, val and text are left
        /// unchanged. text falls back to val when the chosen item's text is empty.
        /// </summary>
        public static bool Show(Driver driver, ParameterCustomSelect param, ref string val, ref string text)
        {
            ParameterCustomSelectControlDlg dlg = new ParameterCustomSelectControlDlg(driver, param, val);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                val = dlg.m_selectedVal;
                text = !string.IsNullOrEmpty(dlg.m_selectedText) ? dlg.m_selectedText : val;
                return true;
            }

            return false;
        }

        private string RequestData(string val, string search, string searchFilter)
        {
            DriverCommand cmd = new DriverCommand("GET_CUSTOM_SELECT_DATA");
            cmd.AddStaticParameter("Function", m_param.LuaFunctionName);
            cmd.AddStaticParameter("Value", val);

            // Search and SearchFilter are sent only when non-empty.
            if (!string.IsNullOrEmpty(search))
            {
                cmd.AddStaticParameter("Search", search);
            }

            if (!string.IsNullOrEmpty(searchFilter))
            {
                cmd.AddStaticParameter("SearchFilter", searchFilter);
            }

            XmlDocument xmlResult = new XmlDocument();
            try
            {
                // The synchronous reply only acknowledges the request. A root element named SEQ
                // carries the id, and the items come later through OnCustomSelectData.
                xmlResult.LoadXml(m_driver.DataToDriverEx(cmd.Data));
                XmlNode node = xmlResult.SelectSingleNode("SEQ");
                if (node != null)
                {
                    listViewData.Items.Clear();
                    return node.InnerText;
                }
            }
            catch (XmlException)
            {
            }
            // Null when the reply is not XML or has no SEQ root. Only XmlException is caught, so
            // other driver exceptions reach the caller.
            return null;
        }

        private void StartRequestData(string val, string search, string searchFilter)
        {
            // The old selection is dropped because the list is about to be replaced.
            m_selectedVal = m_selectedText = null;

            // Search controls stay disabled until a reply re-enables them, and Back stays hidden
            // until a reply has a back attribute.
            if (m_param.HasSearch)
            {
                backBtn.Visible = false;
                searchTextBox.Enabled = false;
                searchFilterBtn.Enabled = false;
            }

            listViewData.Items.Clear();

            // Recorded before sending, so later searches target this level even if the request
            // fails.
            m_lastRequestedVal = val;
            m_currentRequestSeq = RequestData(val, search, searchFilter);
            if (string.IsNullOrEmpty(m_currentRequestSeq))
            {
                MessageBox.Show("Error requesting data");
                // On failure this returns before disabling OK, and m_currentRequestSeq holds no
                // id, so another folder can be activated.
                return;
            }
            buttonOk.Enabled = false;
        }

        private void ParameterCustomSelectControlDlg_Load(object sender, EventArgs e)
        {
            if (m_param.HasSearch)
            {
                backBtn.Visible = false;
                searchTextBox.Enabled = false;
                searchFilterBtn.Enabled = false;

                // Filters are added in the dictionary's enumeration order, and the first becomes
                // the default Tag and Text. The dropdown shows only with two or more filters, but
                // a single filter is still used through the Tag.
                if (m_param.SearchFilters.Count > 0)
                {
                    bool setFirstAsDefault = false;
                    foreach (var item in m_param.SearchFilters)
                    {
                        var btnItem = searchFilterBtn.DropDownItems.Add(item.Value);
                        btnItem.Tag = item.Key;
                        btnItem.Click += this.searchFilterBtnToolstripItem_Click;
                        if (!setFirstAsDefault)
                        {
                            setFirstAsDefault = true;
                            searchFilterBtn.Tag = item.Key;
                            searchFilterBtn.Text = item.Value;
                        }
                    }
                    searchFilterBtn.Visible = m_param.SearchFilters.Count > 1;
                }
                else
                {
                    searchFilterBtn.Visible = false;
                }
            }
            else
            {
                // Without search, the list takes the toolstrip's space. Example: toolstrip top 12
                // and list top 41 give delta 29, so the list moves to 12 and grows from 230 to
                // 259.
                int deltaHeight = listViewData.Top - searchToolStrip.Top;
                listViewData.Top = searchToolStrip.Top;
                listViewData.Height += deltaHeight;

                searchToolStrip.Visible = false;
            }

            // Subscribing before the first request ensures the reply is not missed.
            m_driver.OnCustomSelectData += m_driver_OnCustomSelectData;
            if (string.IsNullOrEmpty(m_currentRequestSeq))
            {
                StartRequestData(m_currentVal, null, null);
            }
        }

        bool getBoolAttribute(XmlNode node, string attrName)
        {
            // Returns false when the attribute is missing or bool.TryParse rejects it; TryParse
            // accepts "true" or "false" in any case.
            bool val = false;
            XmlAttribute attr = node.Attributes[attrName];
            if (attr != null)
            {
                bool.TryParse(attr.Value, out val);
            }
            return val;
        }

        void m_driver_OnCustomSelectData(string seq, string error, XmlDocument data)
        {
            // The driver may raise the event off the UI thread. BeginInvoke re-posts the same
            // call, which then passes this check.
            if (this.InvokeRequired)
            {
                BeginInvoke(new LuaCustomSelectDataHandler(m_driver_OnCustomSelectData), seq, error, data);
                return;
            }

            // Replies with other ids are ignored. Clearing the id first also ignores a repeated
            // reply and re-allows folder activation.
            if (!string.IsNullOrEmpty(m_currentRequestSeq) && seq == m_currentRequestSeq)
            {
                m_currentRequestSeq = null;

                // On error, the list stays empty and the search controls stay disabled.
                if (!string.IsNullOrEmpty(error))
                {
                    MessageBox.Show("Error: " + error);
                    return;
                }

                if (data != null)
                {
                    //look at the root node
                    XmlNode listNode = data.SelectSingleNode("list");
                    if (listNode != null)
                    {   
                        // The back attribute is the value to request for going up. With search it
                        // becomes the Back button's Tag; otherwise it becomes the first row, with
                        // image 1 and a string Tag that the handlers treat as navigation.
                        if (listNode.Attributes["back"] != null)
                        {
                            string returnVal = listNode.Attributes["back"].Value;
                            if (m_param.HasSearch)
                            {
                                backBtn.Tag = returnVal;
                                backBtn.Visible = true;
                            }
                            else
                            {
                                //insert expected "back" folder as part of the fetched list, which responds to itemactivated
                                ListViewItem backDir = new ListViewItem("Back", 1);
                                backDir.Tag = returnVal;
                                listViewData.Items.Insert(0, backDir);
                            }
                        }

                        if (m_param.HasSearch)
                        {
                            if (listNode.Attributes["searchable"] != null)
                            {
                                bool searchable;
                                // An unparsable value counts as searchable. Only an explicit false
                                // disables search and restores the placeholder.
                                if (!bool.TryParse(listNode.Attributes["searchable"].Value, out searchable))
                                {
                                    searchable = true;
                                }

                                if (!searchable)
                                {
                                    resetSearchTextBox();
                                }
                                searchTextBox.Enabled = searchable;
                                searchFilterBtn.Enabled = searchable;
                            }
                            else
                            {
                                // A missing attribute enables search.
                                searchTextBox.Enabled = true;
                                searchFilterBtn.Enabled = true;
                            }
                        }
                    }

                    //look for list items
                    foreach (XmlNode listItemNode in data.SelectNodes("list/item"))
                    {
                        XmlNode textNode = listItemNode.SelectSingleNode("text");
                        // Image 0 marks folders and -1 shows no image. The XmlNode Tag lets the
                        // handlers read value, folder and selectable later.
                        ListViewItem listItem = new ListViewItem(textNode != null ? textNode.InnerText : "", getBoolAttribute(listItemNode, "folder") ? 0 : -1);
                        listItem.Tag = listItemNode;

                        //select node
                        if (listViewData.SelectedItems.Count == 0)
                        {
                            XmlNode vnNode = listItemNode.SelectSingleNode("value");
                            if (vnNode != null && !string.IsNullOrEmpty(vnNode.InnerText) && m_currentVal == vnNode.InnerText)
                            {
                                listItem.Selected = true;
                            }
                        }

                        listViewData.Items.Add(listItem);
                    }
                    listViewData.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                }
            }
        }

        private void ParameterCustomSelectControlDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops the driver from calling into the dialog after it closes.
            m_driver.OnCustomSelectData -= m_driver_OnCustomSelectData;
        }

        private void listViewData_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewData.SelectedItems.Count == 1)
            {
                ListViewItem item = listViewData.SelectedItems[0];
                // The Back row (string Tag) disables OK.
                if (item.Tag is string)
                {
                    buttonOk.Enabled = false;
                    //doesn't seem to require any additional action
                    return;
                }

                if (item.Tag is XmlNode)
                {
                    XmlNode node = item.Tag as XmlNode;
                    XmlNode valueNode = node.SelectSingleNode("value");

                    // A folder counts as chosen only when selectable is true and it has a
                    // non-empty value; otherwise the selection is cleared.
                    if (getBoolAttribute(node,"folder"))
                    {
                        //folder
                        if (getBoolAttribute(node, "selectable"))
                        {
                            m_selectedVal = valueNode != null && !string.IsNullOrEmpty(valueNode.InnerText) ? valueNode.InnerText : null;
                            m_selectedText = item.Text;
                        }
                        else
                        {
                            m_selectedText = m_selectedVal = null;
                        }
                        buttonOk.Enabled = !string.IsNullOrEmpty(m_selectedVal);
                    }
                    else
                    {
                        // A leaf needs a non-empty value to enable OK.
                        m_selectedVal = valueNode != null && !string.IsNullOrEmpty(valueNode.InnerText) ? valueNode.InnerText : null;
                        m_selectedText = item.Text;
                        buttonOk.Enabled = !string.IsNullOrEmpty(m_selectedVal);
                    }
                    return;
                }
            }
            // Reached with no selected row or with a Tag of another type.
            m_selectedText = m_selectedVal = null;
            buttonOk.Enabled = false;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The dialog closes with OK only when a value is held, including via double-click.
            if (!string.IsNullOrEmpty(m_selectedVal))
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void listViewData_ItemActivate(object sender, EventArgs e)
        {
            // The Back row navigates to its Tag. A folder navigates to its value only when no
            // request is pending, and activating a leaf does nothing here.
            if (listViewData.SelectedItems.Count == 1)
            {
                ListViewItem item = listViewData.SelectedItems[0];
                if (item.Tag is string)
                {
                    StartRequestData(item.Tag as string, null, null);
                    return;
                }

                if (item.Tag is XmlNode)
                {
                    XmlNode node = item.Tag as XmlNode;

                    if (getBoolAttribute(node, "folder"))
                    {
                        XmlNode valueNode = node.SelectSingleNode("value");
                        if (valueNode != null && !string.IsNullOrEmpty(valueNode.InnerText) && string.IsNullOrEmpty(m_currentRequestSeq))
                        {
                            StartRequestData(valueNode.InnerText, null, null);
                        }
                    }
                }
            }
        }
        private void doSearch()
        {
            if (m_param.HasSearch)
            {
                // Requires non-blank text, a non-italic font (italic marks the "Search"
                // placeholder) and, when filters exist, a chosen filter. Example: the italic
                // placeholder "Search" sends nothing.
                if (searchTextBox.Text.Trim() != "" && !searchTextBox.Font.Italic && (m_param.SearchFilters.Count == 0 || searchFilterBtn.Tag != null))
                {
                    // The Tag is the filter's dictionary key. An empty string makes RequestData
                    // omit SearchFilter.
                    string searchFilter = searchFilterBtn.Tag != null ? searchFilterBtn.Tag as string : "";
                    StartRequestData(m_lastRequestedVal, searchTextBox.Text.Trim(), searchFilter);
                }
            }
        }

        private void searchTextBox_Enter(object sender, EventArgs e)
        {
            //clear italic styled 'search' text
            if (searchTextBox.Font.Italic)
            {
                searchTextBox.Clear();
                searchTextBox.Font = new Font(searchTextBox.Font.FontFamily, searchTextBox.Font.Size, FontStyle.Regular);
                searchTextBox.ForeColor = SystemColors.WindowText;
            }
        }

        private void resetSearchTextBox()
        {
            // Restores the placeholder. The italic style makes doSearch ignore this text.
            searchTextBox.ForeColor = SystemColors.ControlDark;
            searchTextBox.Font = new Font(searchTextBox.Font.FontFamily, searchTextBox.Font.Size, FontStyle.Italic);
            searchTextBox.Text = "Search";
        }

        private void searchTextBox_Leave(object sender, EventArgs e)
        {
            //reset italic 'search' text when left activated and text box is empty
            if (searchTextBox.Text.Trim() == "")
            {
                resetSearchTextBox();
            }
        }

        private void searchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Stops Enter from being passed on as a key press before the search runs.
                e.SuppressKeyPress = true;

                doSearch();
            }
        }

        private void searchFilterBtnToolstripItem_Click(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;

            // Picking a filter updates the button and re-runs the search with the current text.
            searchFilterBtn.Text = item.Text;
            searchFilterBtn.Tag = item.Tag;

            doSearch();
        }

        private void backBtn_Click(object sender, EventArgs e)
        {
            // Tag is set only after a reply carried a back attribute.
            if (backBtn.Tag != null)
            {
                StartRequestData(backBtn.Tag as string, null, null);    
            }
            
        }

        private void listViewData_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Goes through buttonOk, so the non-empty-value check in buttonOk_Click applies.
            buttonOk.PerformClick();
        }
    }
}
