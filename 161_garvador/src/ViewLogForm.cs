/*
 * Shows the controller's update logs split up per device, with one extra entry for the update
 * manager's own log. RefreshData reads the shared log file from the controller line by line.
 * ExtractLogData parses each line and appends it to a buffer in m_deviceTable, keyed by the
 * matching system item or by the raw device name. Each buffer then becomes a list item whose Tag
 * holds its text, and selecting an item copies that Tag into the text box. The save button zips
 * every file in the controller's log directory.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using Ionic.Zip;

using Quasario.Client;
using Quasario.Designer.Controls;

namespace garvador
{
    /// <summary>
    /// Viewer for displaying device logs.
    /// </summary>
    public partial class ViewLogForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Keys are either SystemItem objects, for devices found in the UUID map, or plain
        /// device-name strings; each value is a StringBuilder holding that device's log lines.
        /// </summary>
        public Hashtable m_deviceTable = new Hashtable();

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ViewLogForm()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            Icon = Utility.LoadApplicationIcon();
        }

        private void OnLoad( object sender, System.EventArgs e )
        {
            // Paints the form first, and BeginInvoke defers the blocking network read until Load
            // has returned.
            this.Refresh();
            this.BeginInvoke( new MethodInvoker( RefreshData ) );
        }

        private void RefreshData()
        {
            Cursor.Current = Cursors.WaitCursor;

            // Clears earlier results so that Refresh starts from empty instead of appending
            // duplicate lines.
            m_deviceTable.Clear();
            m_deviceList.Items.Clear();
            m_textBox.Text = "";
            // Forces the cleared controls to repaint before the blocking file read.
            this.Update();

            // Maps device identifiers to system items; ExtractLogData looks them up with a
            // lower-cased key.
            Hashtable deviceMap = C4System.Instance.ItemManager.GetUUIDToDeviceMap();
            string logsPath = string.Format( @"\\{0}\log\upmanlogs\upmand.log", C4System.Instance.Controller.IPAddress );

            if ( !File.Exists( logsPath ) )
            {
                MessageBox.Show( this, "A device log file could not be found on the controller.", "Update Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
            }
            else
            {
                try
                {
                    // FileShare.ReadWrite lets the file be read while another process still has it
                    // open for writing.
                    FileStream file = new FileStream( logsPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite );
                    using ( StreamReader reader = new StreamReader( file ) )
                    {
                        string line = "";
                        while( (line = reader.ReadLine()) != null )
                        {
                            ExtractLogData( line, deviceMap );
                        }
                    }
                }
                catch ( System.IO.IOException exception )
                {
                    string message = "An error occurred reading the log file." + "\r\nReason: " + exception.Message;
                    MessageBox.Show( this, message, "Update Manager", MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
            }

            // The list follows the Hashtable's enumeration order, not the order in the file.
            foreach ( object key in m_deviceTable.Keys )
            {
                StringBuilder text = m_deviceTable[key] as StringBuilder;

                ListViewItem item = null;
                if ( key is SystemItem )
                {
                    SystemItem device = key as SystemItem;
                    // The second column, headed Room, shows the device's parent name.
                    item = new ListViewItem( new string[] { device.Name, device.Parent.Name } );
                }
                else if ( key is string )
                {
                    string name = key as string;
                    item = new ListViewItem( new string[] { name, "" } );
                }

                // The whole log text is kept on the item, so selection shows it without reading
                // the file again.
                item.Tag = text.ToString();
                m_deviceList.Items.Add( item );
            }

            logsPath = string.Format( @"\\{0}\log\upmanlogs\UpdateManagerAgent.log", C4System.Instance.Controller.IPAddress );

            // This entry is added on every refresh, even when its log is missing.
            ListViewItem managerItem = new ListViewItem( new string[] { "Update Manager", "" } );
            m_deviceList.Items.Add( managerItem );

            if ( File.Exists( logsPath ) )
            {
                // Read log file into the item's tag
                try
                {
                    FileStream file = new FileStream( logsPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite );
                    using ( StreamReader reader = new StreamReader( file ) )
                    {
                        string log = reader.ReadToEnd();
                        // Converts bare line feeds so that the multiline TextBox shows line
                        // breaks.
                        managerItem.Tag = log.Replace( "\n", "\r\n" );
                    }
                }
                catch( Exception exception )
                {
                    MessageBox.Show( this, "Error reading log file: " + exception.Message, "Error Reading Log!", MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
            }
            else
            {
                managerItem.Tag = "An Update Manager log could not be found on the Controller.";
            }   

            if ( m_deviceList.Items.Count > 0 )
            {
                // Selecting the first item raises SelectedIndexChanged, which fills the text box.
                m_deviceList.Items[0].Selected = true;
            }

            Cursor.Current = Cursors.Default;
        }

        private void ExtractLogData( string line, Hashtable deviceMap )
        {
            // Date spans the first three whitespace-separated tokens, then Device, Process and the
            // rest of the line as Message. For example, "aa bb cc dev1 proc hello world" gives
            // Date "aa bb cc", Device "dev1", Process "proc" and Message "hello world".
            Match match = Regex.Match( line, @"(?<Date>.+?\s.+?\s.+?[^\s]+)\s+(?<Device>.?[^\s]+)\s+(?<Process>.?[^\s]+)\s+(?<Message>.*)", RegexOptions.Multiline);

            // Lines that do not match are dropped without any notice.
            if ( match.Success && match.Groups["Date"] != null )
            {
                string date = match.Groups["Date"].Value;
                string device = match.Groups["Device"].Value;
                string process = match.Groups["Process"].Value;
                string message = match.Groups["Message"].Value;

                StringBuilder text = null;
                // The map is looked up lower-cased, but an unmatched device keeps its original
                // spelling as the key, so names that differ only in case get separate entries.
                string deviceKey = device.ToLower();

                SystemItem deviceItem = deviceMap[deviceKey] as SystemItem;
                if ( deviceItem != null )
                {
                    text = m_deviceTable[deviceItem] as StringBuilder;
                    if ( text == null )
                    {
                        text = new StringBuilder();
                        m_deviceTable[deviceItem] = text;
                    }
                }
                else
                {
                    text = m_deviceTable[device] as StringBuilder;
                    if ( text == null )
                    {
                        text = new StringBuilder();
                        m_deviceTable[device] = text;
                    }
                }

                // The process field is parsed but not written; each kept line becomes "date -
                // message".
                text.AppendFormat( "{0} - {1}\r\n", date, message );
            }
        }

        private void OnSelectedDeviceChanged( object sender, EventArgs e )
        {
            // Nothing happens when the selection is cleared or the item has no text Tag, so the
            // text box keeps the previous log.
            if ( m_deviceList.SelectedItems.Count > 0 )
            {
                string text = m_deviceList.SelectedItems[0].Tag as string;
                if ( text != null )
                {
                    m_textBox.Text = text;
                }
            }
        }

        private void OnClickRefresh( object sender, EventArgs e )
        {
            // Deferred in the same way as on Load, so the click handler returns before the
            // blocking reload.
            this.BeginInvoke( new MethodInvoker( RefreshData ) );
        }

        private void OnClickSave( object sender, EventArgs e )
        {
            // Create save dialog
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Zip Files(*.zip)|*.zip";

            // Prompt user for filename
            if( DialogResult.OK == saveFileDialog.ShowDialog( this ) )
            {
                // Create the zip file and show busy cursor
                try
                {
                    Update();
                    Cursor.Current = Cursors.WaitCursor;

                    using ( ZipFile logZipFile = new ZipFile() )
                    {
                        string logsDir = string.Format( @"\\{0}\log\upmanlogs", C4System.Instance.Controller.IPAddress );

                        // Adds only the top-level files of the log directory, not its
                        // subdirectories.
                        logZipFile.AddFiles( Directory.GetFiles( logsDir ) );
                        // Writes to the path chosen in the dialog.
                        logZipFile.Save( saveFileDialog.FileName );
                    }
                    Cursor.Current = Cursors.Default;
                }
                catch( Exception exception )
                {
                    MessageBox.Show( this, exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
            }
        }
    }
}
