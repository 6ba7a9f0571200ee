/*
 * Shows a driver wizard page that lists a device's audio/video input and output connections and
 * lets the user add, edit and delete them. Each time the page is shown, OnBeforePageDisplayed
 * rebuilds two tables, one for inputs and one for outputs, from the driver's connections. It pairs
 * audio and video entries whose IDs have the same value modulo 1000 into one AudioVideoConnection,
 * then fills the list view from those tables. The button handlers open EditConnectionForm, build
 * new pairs through CreateNewConnection, and send changes through AddConnection and
 * DeleteConnection. Those two methods keep the tables, the driver's connections, its command
 * macros and its RF class list in step. Each list item's Tag holds the pair it shows, which is how
 * Edit and Delete find what to change.
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Controls;

#endregion

namespace av_gen.Wizard
{
    public class ConnectionsPage : DriverWizardPage
    {
        /// <summary>
        /// Passes a null driver, so handlers that read m_driver.Proxies need the other constructor.
        /// </summary>
        public ConnectionsPage()
            : this(null)
        {
        }

        /// <summary>
        /// The driver goes to the base page and is also kept in m_driver, which the proxy lookups
        /// use, while other code goes through the base Driver property.
        /// </summary>
        public ConnectionsPage(Driver d)
            : base(d)
        {
            InitializeComponent();

            // Both tables are keyed by connection ID modulo 1000, so one key can hold the audio
            // and video halves of a single named connection.
            m_inputConnections = new Hashtable();
            m_outputConnections = new Hashtable();
            m_driver = d;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>  
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConnectionsPage));
            this.label1 = new System.Windows.Forms.Label();
            this.m_list = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_deleteButton = new DeleteButton();
            this.m_editButton = new EditButton();
            this.m_addButton = new AddButton();

            this.SuspendLayout();

            this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(88)), ((System.Byte)(120)), ((System.Byte)(152)));
            this.label1.Font = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(160, 118);
            this.label1.Name = "label1";
            this.label1.Text = "Input/Output Connections";
            this.label1.Size = new System.Drawing.Size(210, 16);
            this.label1.TabIndex = 4;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.m_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader2 });
            this.m_list.FullRowSelect = true;
            this.m_list.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_list.Location = new System.Drawing.Point(161, 144);
            this.m_list.MultiSelect = false;
            this.m_list.Name = "m_list";
            this.m_list.SmallImageList = this.imageList1;
            this.m_list.Size = new System.Drawing.Size(208, 240);
            this.m_list.TabIndex = 5;
            this.m_list.View = System.Windows.Forms.View.Details;
            this.m_list.DoubleClick += new System.EventHandler(this.m_list_DoubleClick);

            this.columnHeader2.Width = 208;

            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer) resources.GetObject("imageList1.ImageStream"));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;

            this.pictureBox1.Image = ((System.Drawing.Image) resources.GetObject("pictureBox1.Image"));
            this.pictureBox1.Location = new System.Drawing.Point(153, 104);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(225, 285);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;

            this.m_deleteButton.BackColor = System.Drawing.Color.Transparent;
            this.m_deleteButton.DisabledImage = ((System.Drawing.Image) resources.GetObject("m_deleteButton.DisabledImage"));
            this.m_deleteButton.HotImage = ((System.Drawing.Image) resources.GetObject("m_deleteButton.HotImage"));
            this.m_deleteButton.Location = new System.Drawing.Point(314, 390);
            this.m_deleteButton.Name = "m_deleteButton";
            this.m_deleteButton.NormalImage = ((System.Drawing.Image) resources.GetObject("m_deleteButton.NormalImage"));
            this.m_deleteButton.PressedImage = ((System.Drawing.Image) resources.GetObject("m_deleteButton.PressedImage"));
            this.m_deleteButton.Size = new System.Drawing.Size(68, 33);
            this.m_deleteButton.TabIndex = 10;
            this.m_deleteButton.Text = "Delete";
            this.m_deleteButton.Click += new System.EventHandler(this.OnClickDelete);

            this.m_editButton.BackColor = System.Drawing.Color.Transparent;
            this.m_editButton.DisabledImage = ((System.Drawing.Image) resources.GetObject("m_editButton.DisabledImage"));
            this.m_editButton.HotImage = ((System.Drawing.Image) resources.GetObject("m_editButton.HotImage"));
            this.m_editButton.Location = new System.Drawing.Point(234, 390);
            this.m_editButton.Name = "m_editButton";
            this.m_editButton.NormalImage = ((System.Drawing.Image) resources.GetObject("m_editButton.NormalImage"));
            this.m_editButton.PressedImage = ((System.Drawing.Image) resources.GetObject("m_editButton.PressedImage"));
            this.m_editButton.Size = new System.Drawing.Size(68, 33);
            this.m_editButton.TabIndex = 9;
            this.m_editButton.Text = "Edit";
            this.m_editButton.Click += new System.EventHandler(this.OnClickEdit);

            this.m_addButton.BackColor = System.Drawing.Color.Transparent;
            this.m_addButton.DisabledImage = ((System.Drawing.Image) resources.GetObject("m_addButton.DisabledImage"));
            this.m_addButton.HotImage = ((System.Drawing.Image) resources.GetObject("m_addButton.HotImage"));
            this.m_addButton.Location = new System.Drawing.Point(154, 390);
            this.m_addButton.Name = "m_addButton";
            this.m_addButton.NormalImage = ((System.Drawing.Image) resources.GetObject("m_addButton.NormalImage"));
            this.m_addButton.PressedImage = ((System.Drawing.Image) resources.GetObject("m_addButton.PressedImage"));
            this.m_addButton.Size = new System.Drawing.Size(68, 33);
            this.m_addButton.TabIndex = 8;
            this.m_addButton.Text = "Add";
            this.m_addButton.Click += new System.EventHandler(this.OnClickAdd);

            this.Controls.Add(this.m_deleteButton);
            this.Controls.Add(this.m_editButton);
            this.Controls.Add(this.m_addButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_list);
            this.Controls.Add(pictureBox1);
            this.Heading = "What input and output connections does this device have?";
            this.Name = "ConnectionsPage";
            this.Layout += new System.Windows.Forms.LayoutEventHandler(OnLayoutList);
            this.Controls.SetChildIndex(pictureBox1, 0);
            this.Controls.SetChildIndex(m_list, 0);
            this.Controls.SetChildIndex(label1, 0);
            this.Controls.SetChildIndex(m_addButton, 0);
            this.Controls.SetChildIndex(m_editButton, 0);
            this.Controls.SetChildIndex(m_deleteButton, 0);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Runs on every layout pass so the single column always spans the list's visible width.
        /// </summary>
        private void OnLayoutList(object sender, LayoutEventArgs e)
        {
            // toggle the column widths
            if (null != m_list)
            {
                m_list.Columns[0].Width = m_list.DisplayRectangle.Width;
                // The header style goes to Clickable and back to None, so it ends hidden as
                // InitializeComponent set it.
                m_list.HeaderStyle = ColumnHeaderStyle.Clickable;
                m_list.HeaderStyle = ColumnHeaderStyle.None;
            }
        }

        /// <summary>
        /// Click event handler for adding a new audio/visual connection
        /// </summary>
        private void OnClickAdd(Object sender, System.EventArgs e)
        {
            // The dialog starts with the driver's first proxy selected, so this handler needs the
            // driver to have at least one proxy.
            EditConnectionForm d = new EditConnectionForm();
            d.Proxies = m_driver.Proxies;
            d.Proxy = m_driver.Proxies[0];
            if (d.ShowDialog(this) == DialogResult.OK)
            {
                AudioVideoConnection connection = CreateNewConnection(d);
                // false marks this as a new connection, so AddConnection rejects a name already
                // used in the same direction, and then no list item is created.
                if (AddConnection(connection, false))
                {
                    AddConnectionToUI(connection); 
                }
            }
        }

        /// <summary>
        /// Click event handler for deleting an audio/visual connection
        /// </summary>
        private void OnClickDelete(Object sender, System.EventArgs e)
        {
            // MultiSelect is off, so at most one item is selected; with none selected the handler
            // does nothing.
            ListView.SelectedListViewItemCollection selected = m_list.SelectedItems;
            if (selected.Count > 0)
            {
                ListViewItem selectedItem = selected[0];
                if (selectedItem != null)
                {
                    AudioVideoConnection connection = (AudioVideoConnection)selectedItem.Tag;
                    // The driver-side state and macros are removed first, then the row, through
                    // the pair stored in the item's Tag.
                    DeleteConnection(connection);
                    
                    m_list.Items.Remove(selectedItem);
                    m_list.Invalidate();
                }
            }
        }

        /// <summary>
        /// Click event handler for editing an existing audio/visual connection
        /// </summary>
        private void OnClickEdit(Object sender, System.EventArgs e)
        {
            ListView.SelectedListViewItemCollection selected = m_list.SelectedItems;
            bool result = false;
            if (selected.Count > 0)
            {
                ListViewItem selectedItem = selected[0];
                if (selectedItem != null)
                {
                    AudioVideoConnection connection = (AudioVideoConnection)selectedItem.Tag;
                    EditConnectionForm d = new EditConnectionForm();
                    d.ConnectionName = connection.Name;
                    // Direction and signal type are each shown as a pair of mutually exclusive
                    // flags derived from the single IsOutput/IsRF tests.
                    d.Input = !connection.IsOutput();
                    d.Output = connection.IsOutput();
                    d.RF = connection.IsRF();
                    d.LineLevel = !connection.IsRF();
                    d.Proxies = m_driver.Proxies;
                    if (m_driver.Proxies.Count > 1)
                    {
                        // -1 means no binding was found, and then the dialog's proxy is left
                        // unset. When the connection has both halves, the video binding is read
                        // and the audio one is ignored.
                        int proxyBindingID = -1;
                        if (connection.IsVideo())
                        {
                            proxyBindingID = connection.VideoConnection.ProxyBindingID;
                        }
                        else if (connection.IsAudio())
                        {
                            proxyBindingID = connection.AudioConnection.ProxyBindingID;
                        }
                        if (proxyBindingID != -1)
                        {
                            string proxy = m_driver.GetProxyNameFromID(proxyBindingID);
                            d.Proxy = proxy;
                        }
                    }
                    else
                    {
                        // With a single proxy there is nothing to choose, so that proxy is
                        // preselected and no binding ID is looked up.
                        d.Proxy = m_driver.Proxies[0];
                    }

                    if (d.ShowDialog(this) == DialogResult.OK)
                    {

                        // Only a name or proxy change keeps the same object and IDs. Any change of
                        // direction or RF type rebuilds the connection.
                        if ( d.Output == connection.IsOutput() && d.RF == connection.IsRF() )
                        {
                            // only changed the name or proxy of the connection, we can keep connection IDs & Implementation the same
                            connection.Name = d.ConnectionName;
                            // Bindings are rewritten only when several proxies exist and the
                            // chosen name resolves, so a failed lookup (-1) keeps the old
                            // bindings.
                            if (m_driver.Proxies.Count > 1)
                            {
                                int nProxyBindingID = m_driver.GetProxyBindingIDFromProxy(d.Proxy);
                                if (nProxyBindingID != -1)
                                {
                                    if (connection.IsAudio())
                                    {
                                        connection.AudioConnection.ProxyBindingID = nProxyBindingID;
                                    }
                                    if (connection.IsVideo())
                                    {
                                        connection.VideoConnection.ProxyBindingID = nProxyBindingID;
                                    }
                                }
                            }
                            selectedItem.Text = connection.ToString();
                        }
                        else
                        {
                            // delete and re-add connection
                            AudioVideoConnection newConnection = connection;
                            // The replacement gets fresh IDs from CreateNewConnection, so the
                            // edited connection does not keep its former IDs, its table key or any
                            // macros tied to them.
                            newConnection = CreateNewConnection(d);
                            // true skips the duplicate-name check, since an edit normally keeps
                            // its own name. The new pair is added before the old one is deleted,
                            // so a failure leaves the original in place.
                            result = AddConnection(newConnection, true);
                            if (result == false)
                            {
                                // failed, so don't delete, and don't create UI
                                return;
                            }
                            // The old pair is deleted only after the new one is in the tables and
                            // the driver, and the same list item is reused for it.
                            DeleteConnection(connection);

                            selectedItem.Text = newConnection.ToString();
                            selectedItem.Tag = newConnection;
                            if (newConnection.IsRF())
                            {
                                // Image index 1 is the RF icon and 0 the line-level icon, the same
                                // rule AddConnectionToUI uses.
                                selectedItem.ImageIndex = 1;
                            }
                            else
                            {
                                selectedItem.ImageIndex = 0;
                            }
                        }
                        m_list.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Registers a pair in the matching input or output table and adds each present half to the
        /// driver. It returns false only when bEdit is false and another connection in the same
        /// direction already has this exact name, a case-sensitive comparison.
        /// </summary>
        private bool AddConnection(AudioVideoConnection avConn, bool bEdit)
        {
            // check for duplicate
            if (bEdit == false)
            {
                if (avConn.Input == true)
                {
                    foreach (AudioVideoConnection existingConn in m_inputConnections.Values)
                    {
                        if (avConn.Name == existingConn.Name)
                        {
                            MessageBox.Show("Unable to add duplicate input connection.", "Driver Wizard", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }
                else
                {
                    foreach (AudioVideoConnection existingConn in m_outputConnections.Values)
                    {
                        if (avConn.Name == existingConn.Name)
                        {
                            MessageBox.Show("Unable to add duplicate output connection.", "Driver Wizard", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }
            }

            // add connection to driver
            try
            {
                if (avConn.Input == true)
                {
                    // Hashtable.Add throws on an existing key. For example, an ID of 2005 maps to
                    // key 5 and collides with any pair already stored under 5; the exception lands
                    // in the catch below.
                    m_inputConnections.Add(avConn.ID % 1000, avConn);
                }
                else
                {
                    m_outputConnections.Add(avConn.ID % 1000, avConn);
                }

                if (avConn.IsAudio())
                {
                    // A pair may hold only audio or only video, so each half is added to the
                    // driver only if present.
                    Driver.AddConnection(avConn.AudioConnection);
                }
                if (avConn.IsVideo())
                {
                    Driver.AddConnection(avConn.VideoConnection);
                }
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.Assert(true, "Error Adding new connection", "Exception: "+e.Message + "\r\n Stack Trace: "+ e.StackTrace);
            }

            // Once the name check passes, the method reports success, even if the try block threw
            // part way through.
            return true;
        }

        /// <summary>
        /// Undoes everything tied to a pair: its table entry, a derived cross-point connection for
        /// some outputs, its command macros, its driver connections and any RF classes no other
        /// connection still uses.
        /// </summary>
        private void DeleteConnection(AudioVideoConnection avConn)
        {
            // remove input, output HashTable entries
            int connID = avConn.ID;
            connID %= 1000;

            // The direction flag is checked as well as the key, since an input and an output can
            // share the same ID modulo 1000.
            if (true == m_inputConnections.ContainsKey(connID) && avConn.Input == true)
            {
                m_inputConnections.Remove(connID);
            }
            else if (true == m_outputConnections.ContainsKey(connID) && avConn.Output == true)
            {
                m_outputConnections.Remove(connID);
            }

            // for outputs of drivers without a display proxy, remove the cross point connection
            if ((avConn.Input == false) && !(Driver.Proxies.Contains("tv") || Driver.Proxies.Contains("projector") || Driver.Proxies.Contains("plasma")))
            {
                int normConnID = connID % 1000;
                // The cross-point ID is 7000 plus the normalised ID, so an output with ID 2005
                // removes connection 7005. This happens only when the driver has none of the "tv",
                // "projector" or "plasma" proxies.
                int crossPointConnId = 7000 + normConnID;

                if (true == Driver.Connections.Contains(crossPointConnId))
                {
                    // also remove the cross point connection that we manufacture
                    Driver.Connections.Remove(crossPointConnId);
                }
            }

            // Macros are removed while the driver's connection lists still contain this pair,
            // before the Connections.Remove calls below.
            if (true == avConn.Output)
            {
                RemoveOutputMacros(avConn);
            }
            else
            {
                RemoveInputMacros(avConn);
            }

            if (avConn.IsVideo())
            {
                Driver.Connections.Remove(avConn.VideoConnection.ID);
                // Remove hidden connection too if exists
                if ( avConn.VideoConnection.IsRf() )
                {
                    for( int i = 0; i < avConn.VideoConnection.Classes.Count; i++ )
                    {
                        // Class names are lower-cased before matching, since that is the form
                        // looked up in Rfs. A name another connection still uses stays.
                        string className = ((string)avConn.VideoConnection.Classes[i]).ToLower();
                        // A class leaves Rfs only if it is present and RfInUse reports it unused,
                        // so RF classes shared with other connections survive.
                        if ( Driver.Rfs.Contains( className ) && !RfInUse( className, null ) )
                        {
                            Driver.Rfs.Remove( className );
                        }
                    }
                }
            }
            if (avConn.IsAudio())
            {
                Driver.Connections.Remove(avConn.AudioConnection.ID);
                // Remove hidden RF connection too if one exists
                if ( avConn.AudioConnection.IsRf() )
                {
                    for( int i = 0; i < avConn.AudioConnection.Classes.Count; i++ )
                    {
                        string className = ((string)avConn.AudioConnection.Classes[i]).ToLower();
                        if ( Driver.Rfs.Contains( className ) && !RfInUse( className, null ) )
                        {
                            Driver.Rfs.Remove( className );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new audio and video DriverConnection with the same name and direction, each
        /// with an ID from Driver.GetNextId, and wraps them in one pair.
        /// </summary>
        private AudioVideoConnection CreateNewConnection(EditConnectionForm dlg)
        {
            int nProxyBindingID = -1;
            if (m_driver.Proxies.Count > 1)
            {
                // The proxy binding is set only when several proxies exist; otherwise both halves
                // keep whatever ProxyBindingID DriverConnection gives them by default.
                nProxyBindingID = m_driver.GetProxyBindingIDFromProxy(dlg.Proxy);
            }
            DriverConnection audioConn = new DriverConnection(Driver.GetNextId(ConnectionType.Audio, dlg.Input), dlg.ConnectionName, ConnectionType.Audio, dlg.Input);
            DriverConnection videoConn = new DriverConnection(Driver.GetNextId(ConnectionType.Video, dlg.Input), dlg.ConnectionName, ConnectionType.Video, dlg.Input);
            if (nProxyBindingID != -1)
            {
                videoConn.ProxyBindingID = nProxyBindingID;
                audioConn.ProxyBindingID = nProxyBindingID;
            }
            AudioVideoConnection connection = new AudioVideoConnection(audioConn, videoConn);
            connection.LineLevel = dlg.LineLevel;
            connection.RF = dlg.RF;
            return connection;
        }

        private void RemoveInputMacros(AudioVideoConnection connection)
        {
            // Input macros are named by the ID modulo 1000, so an input with ID 1003 drops
            // SET_INPUT_3.
            int id = connection.ID % 1000;
            string command;

            command = String.Format("SET_INPUT_{0}", id);
            Driver.RemoveCommandMacro(command);
            foreach (DriverConnection c in Driver.GetOutputs(ConnectionType.Audio))
            {
                if (c.IsAV())
                {
                    // Output number comes first, input second. For output ID 2001 and input 3 this
                    // removes SET_OUTPUT_INPUT_1_3, repeated for AV outputs of both audio and
                    // video type.
                    command = String.Format("SET_OUTPUT_INPUT_{0}_{1}", c.ID % 1000, id);
                    Driver.RemoveCommandMacro(command);
                }
            }
            foreach (DriverConnection c in Driver.GetOutputs(ConnectionType.Video))
            {
                if (c.IsAV())
                {
                    command = String.Format("SET_OUTPUT_INPUT_{0}_{1}", c.ID % 1000, id);
                    Driver.RemoveCommandMacro(command);
                }
            }
        }

        /// <summary>
        /// Removes the per-output macros for this output's ID modulo 1000, every routing macro from
        /// an AV input to it, and all surround macros that start with its prefix.
        /// </summary>
        private void RemoveOutputMacros(AudioVideoConnection connection)
        {
            // remove macros for this output and any possible input consumer connection to this output
            foreach (string macro in new string[] {"OUTPUT_MUTE_OFF_{0}",
                                                   "OUTPUT_MUTE_ON_{0}",
                                                   "OUTPUT_MUTE_TOGGLE_{0}",
                                                   "OUTPUT_VOLUME_DOWN_{0}",
                                                   "OUTPUT_VOLUME_UP_{0}",
                                                   "SET_OUTPUT_BALANCE_{0}",
                                                   "OUTPUT_BALANCE_DOWN_{0}",
                                                   "OUTPUT_BALANCE_UP_{0}",
                                                   "SET_OUTPUT_BASS_{0}",
                                                   "OUTPUT_BASS_DOWN_{0}",
                                                   "OUTPUT_BASS_UP_{0}",
                                                   "OUTPUT_LOUDNESS_TOGGLE_{0}",
                                                   "OUTPUT_LOUDNESS_OFF_{0}",
                                                   "OUTPUT_LOUDNESS_ON_{0}",
                                                   "SET_OUTPUT_TREBLE_{0}",
                                                   "OUTPUT_TREBLE_DOWN_{0}",
                                                   "OUTPUT_TREBLE_UP_{0}",
                                                   "SET_OUTPUT_VOLUME_{0}",
                                                   "PULSE_SUR_UP_{0}"})
            {
                // Output ID 2004 turns "OUTPUT_MUTE_ON_{0}" into OUTPUT_MUTE_ON_4.
                string command = String.Format(macro, connection.ID % 1000);
                Driver.RemoveCommandMacro(command);
            }

            // remove the SET_OUTPUT_INPUT_X_Y
            foreach (DriverConnection c in Driver.GetInputs(ConnectionType.Audio))
            {
                if (c.IsAV())
                {
                    // Mirrors RemoveInputMacros with this output fixed in the first position and
                    // each AV input in the second.
                    string command = String.Format("SET_OUTPUT_INPUT_{0}_{1}", connection.ID % 1000, c.ID % 1000);
                    Driver.RemoveCommandMacro(command);
                }
            }
            foreach (DriverConnection c in Driver.GetInputs(ConnectionType.Video))
            {
                if (c.IsAV())
                {
                    string command = String.Format("SET_OUTPUT_INPUT_{0}_{1}", connection.ID % 1000, c.ID % 1000);
                    Driver.RemoveCommandMacro(command);
                }
            }
            // remove SET_OUTPUT_SURROUND macros
            string singleString = "SET_OUTPUT_SURROUND_" + (connection.ID % 1000);
            // we have to remove the macros in a seperate enumeration
            // otherwise we remove macros we are enumerating through
            ArrayList removeList = new ArrayList();
            // Surround macros carry extra text after the ID, so they are found by prefix match
            // over all macro keys rather than formatted from a fixed name.
            foreach (string key in Driver.CommandCodeMacros.Keys)
            {
                if (key.StartsWith(singleString))
                {
                    removeList.Add(key);
                }
            }
            // Removal happens after enumeration ends, since changing the dictionary while
            // enumerating its keys would end the loop with an exception.
            foreach (string s in removeList)
            {
                Driver.RemoveCommandMacro(s);
            }
        }

        /// <summary>
        /// Adds one row for a pair, with its ToString text and the pair in Tag so Edit and Delete
        /// can find it again.
        /// </summary>
        private void AddConnectionToUI(AudioVideoConnection connection)
        {
            ListViewItem item = new ListViewItem(new string[] { connection.ToString() });
            item.Tag = connection;
            if (connection.IsRF())
            {
                item.ImageIndex = 1;
            }
            else
            {
                item.ImageIndex = 0;
            }
            m_list.Items.Add(item);
        }

        /// <summary>
        /// Returns the table's Values view, which follows later changes to the table and holds one
        /// entry per input pair.
        /// </summary>
        public System.Collections.ICollection InputConnections
        {
            get { return m_inputConnections.Values; }
        }

        public System.Collections.ICollection OutputConnections
        {
            get { return m_outputConnections.Values; }
        }

        /// <summary>
        /// Rebuilds the tables and list from the driver each time the page is shown, so changes
        /// made on other pages appear and no stale pairs remain.
        /// </summary>
        public override void OnBeforePageDisplayed()
        {
            // clear items
            m_list.Items.Clear();
            m_inputConnections.Clear();
            m_outputConnections.Clear();

            // build list of connections
            foreach (DriverConnection connection in Driver.Connections.Values)
            {
                // Hidden connections, such as the cross-point and RF helpers removed in
                // DeleteConnection, are never listed or paired.
                if (true == connection.Hidden) 
                    continue;

                // Only AV connections are listed. Consumer ones count as inputs and all others as
                // outputs.
                if (true == connection.IsAV() && true == connection.Consumer)
                {
                    int nID = connection.ID % 1000;
                    // Halves are matched by ID modulo 1000. An audio consumer with ID 1002 creates
                    // the pair under key 2, and a video consumer with ID 2002 then fills that
                    // pair's video half.
                    if (m_inputConnections.ContainsKey(nID))
                    {
                        // add audio or video together if ID's match
                        AudioVideoConnection existingConn = m_inputConnections[nID] as AudioVideoConnection;

                        if (connection.IsAudio())
                        {
                            // A later connection of the same kind and key replaces the earlier one
                            // in the pair.
                            existingConn.AudioConnection = connection;
                        }
                        else if (connection.IsVideo())
                        {
                            existingConn.VideoConnection = connection;
                        }
                    }
                    else
                    {
                        // add new av connection
                        AudioVideoConnection avConnection = new AudioVideoConnection(connection.IsAudio() ? connection : null, connection.IsVideo() ? connection : null);
                        // The pair starts with only the half just seen, and the other stays null
                        // until a matching ID turns up.
                        m_inputConnections.Add(nID, avConnection);
                    }
                }
                else if ((true == connection.IsAV()) && (false == connection.Consumer))
                {
                    int nID = connection.ID % 1000;
                    if (m_outputConnections.ContainsKey(nID))
                    {
                        // add audio or video 
                        AudioVideoConnection existingConn = m_outputConnections[nID] as AudioVideoConnection;
                        if (connection.IsAudio())
                        {
                            existingConn.AudioConnection = connection;
                        }
                        else if (connection.IsVideo())
                        {
                            existingConn.VideoConnection = connection;
                        }
                    }
                    else
                    {
                        // add new av connection
                        AudioVideoConnection avConnection = new AudioVideoConnection(connection.IsAudio() ? connection : null, connection.IsVideo() ? connection : null);
                        m_outputConnections.Add(nID, avConnection);
                    }
                }
            }

            // add connections to list
            foreach (AudioVideoConnection connection in m_inputConnections.Values)
            {
                // Inputs are added to the list before outputs, in the tables' own enumeration
                // order.
                AddConnectionToUI(connection);
            }
            foreach (AudioVideoConnection connection in m_outputConnections.Values)
            {
                AddConnectionToUI(connection);
            }

            base.OnBeforePageDisplayed();
        }

        /// <summary>
        /// Double-clicking an item behaves like clicking Edit, using the current selection.
        /// </summary>
        private void m_list_DoubleClick(object sender, EventArgs e)
        {
            OnClickEdit(this, new EventArgs());
        }

        private Label label1;
        private ColumnHeader columnHeader2;
        private PictureBox pictureBox1;
        private ListView m_list;
        private DeleteButton m_deleteButton;
        private EditButton m_editButton;
        private AddButton m_addButton;
        private ImageList imageList1;
        private IContainer components;

        /// <summary>
        /// Pairs indexed by ID modulo 1000, kept in step with the driver by AddConnection,
        /// DeleteConnection and OnBeforePageDisplayed.
        /// </summary>
        private Hashtable m_inputConnections;
        private Hashtable m_outputConnections;

        /// <summary>
        /// Used for proxy lookups in the dialogs; the remaining driver access goes through the base
        /// Driver property.
        /// </summary>
        private Driver m_driver;
    }
}
