/*
 * Builds a panel for choosing driver commands: transport commands from a drop-down, shuffle and
 * repeat modes from radio buttons, and music selection from a category and a list of items. Most
 * choices become a DriverCommand and are raised through CodeItemChanged with a description and the
 * command's data. The category pick and list paging instead go straight to the driver through
 * DataToDriverEx. List contents arrive as XML through the driver's OnPropertyChanged event and are
 * loaded into listBoxChoice; when fewer items have arrived than reported, timerGetMore fires once
 * to request the rest. The driver constructor subscribes to that event and Dispose unsubscribes.
 */
using Quasario.Common;
using Quasario.Designer.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common.Driver;


namespace ipod
{
    public class CommandsControl : UserControl, ICodeItemControl
    {
        #region Designer variables
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBoxSecurity;
        private ComboBox comboBoxButton;
        #endregion
        /// <summary>
        /// Driver that supplies list data and receives direct commands; the parameterless
        /// constructor leaves it null, does not subscribe and adds no entries to comboBoxButton.
        /// </summary>
        private readonly Driver m_driver;
        private RadioButton rb_SendCommand;
        private RadioButton rb_ShuffleOff;
        private RadioButton rb_RepeatOff;
        private RadioButton rb_ShuffleSongs;
        private RadioButton rb_ShuffleAlbums;
        private RadioButton rb_RepeatOne;
        private RadioButton rb_selectmusic;
        private ComboBox comboBoxType;
        private ListBox listBoxChoice;
        private RadioButton rb_RepeatAll;
        private int m_numItems;
        private int m_first;
        /// <summary>
        /// Item total from total_items in the last accepted list reply; a later reply without that
        /// field keeps it, and a clear flag or an unrecognised title resets it.
        /// </summary>
        private int m_totalItems;
        private System.Windows.Forms.Timer timerGetMore;
        /// <summary>
        /// Count of item nodes received since the last reset, including the '[ MENU ]' and 'All'
        /// entries that are not shown, so it tracks item positions and serves as the FIRST offset
        /// when paging.
        /// </summary>
        private int m_numTotal;

        public event CodeItemChangedEventHandler CodeItemChanged;
        public CommandsControl()
        {
            InitializeComponent();
        }

        public CommandsControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
            // Lets list replies fill listBoxChoice; Dispose removes this same handler.
            m_driver.OnPropertyChanged += new EventHandlerProperty(this.PropertyChanged );
            // Each entry pairs the text shown in the drop-down with the driver command name sent
            // for it; the first entry is the fallback in buttonPress_Click.
            comboBoxButton.Items.Add(new MyList("Play/Pause", "PLAYPAUSE"));
            comboBoxButton.Items.Add(new MyList("Play", "PLAY"));
            comboBoxButton.Items.Add(new MyList("Pause", "PAUSE"));
            comboBoxButton.Items.Add(new MyList("Stop", "STOP"));
            comboBoxButton.Items.Add(new MyList("Next Song", "SKIP_FWD"));
            comboBoxButton.Items.Add(new MyList("Prev Song", "SKIP_REV"));
            comboBoxButton.Items.Add(new MyList("Start Scan Forward", "START_SCAN_FWD"));
            comboBoxButton.Items.Add(new MyList("Start Scan Reverse", "START_SCAN_REV"));
            comboBoxButton.Items.Add(new MyList("Stop Scan", "STOP_SCAN_FWD"));
        }

        private void CommandsControl_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Detaches from the driver event so the driver stops calling into this disposed
            // control; a new delegate removes the old one because delegates to the same method and
            // target compare equal.
            if (disposing && m_driver != null)
                m_driver.OnPropertyChanged -= new EventHandlerProperty(this.PropertyChanged);
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxSecurity = new System.Windows.Forms.GroupBox();
            this.listBoxChoice = new System.Windows.Forms.ListBox();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.rb_selectmusic = new System.Windows.Forms.RadioButton();
            this.comboBoxButton = new System.Windows.Forms.ComboBox();
            this.rb_RepeatAll = new System.Windows.Forms.RadioButton();
            this.rb_RepeatOne = new System.Windows.Forms.RadioButton();
            this.rb_ShuffleAlbums = new System.Windows.Forms.RadioButton();
            this.rb_ShuffleSongs = new System.Windows.Forms.RadioButton();
            this.rb_RepeatOff = new System.Windows.Forms.RadioButton();
            this.rb_ShuffleOff = new System.Windows.Forms.RadioButton();
            this.rb_SendCommand = new System.Windows.Forms.RadioButton();
            this.timerGetMore = new System.Windows.Forms.Timer( this.components );
            this.groupBoxSecurity.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSecurity
            // 
            this.groupBoxSecurity.Controls.Add( this.listBoxChoice );
            this.groupBoxSecurity.Controls.Add( this.comboBoxType );
            this.groupBoxSecurity.Controls.Add( this.rb_selectmusic );
            this.groupBoxSecurity.Controls.Add( this.comboBoxButton );
            this.groupBoxSecurity.Controls.Add( this.rb_RepeatAll );
            this.groupBoxSecurity.Controls.Add( this.rb_RepeatOne );
            this.groupBoxSecurity.Controls.Add( this.rb_ShuffleAlbums );
            this.groupBoxSecurity.Controls.Add( this.rb_ShuffleSongs );
            this.groupBoxSecurity.Controls.Add( this.rb_RepeatOff );
            this.groupBoxSecurity.Controls.Add( this.rb_ShuffleOff );
            this.groupBoxSecurity.Controls.Add( this.rb_SendCommand );
            this.groupBoxSecurity.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxSecurity.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
            this.groupBoxSecurity.Location = new System.Drawing.Point( 0, 0 );
            this.groupBoxSecurity.Name = "groupBoxSecurity";
            this.groupBoxSecurity.Size = new System.Drawing.Size( 368, 488 );
            this.groupBoxSecurity.TabIndex = 4;
            this.groupBoxSecurity.TabStop = false;
            this.groupBoxSecurity.Text = " iPort ";
            // 
            // listBoxChoice
            // 
            this.listBoxChoice.Location = new System.Drawing.Point( 32, 323 );
            this.listBoxChoice.Name = "listBoxChoice";
            this.listBoxChoice.Size = new System.Drawing.Size( 240, 134 );
            this.listBoxChoice.TabIndex = 17;
            this.listBoxChoice.Visible = false;
            this.listBoxChoice.SelectedIndexChanged += new System.EventHandler( this.listBoxChoice_SelectedIndexChanged );
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.Items.AddRange( new object[] {
            "Playlist",
            "Artist",
            "Album",
            "Genre",
            "Composer"} );
            this.comboBoxType.Location = new System.Drawing.Point( 32, 295 );
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size( 240, 21 );
            this.comboBoxType.TabIndex = 16;
            this.comboBoxType.Visible = false;
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler( this.comboBoxType_SelectedIndexChanged );
            // 
            // rb_selectmusic
            // 
            this.rb_selectmusic.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_selectmusic.Location = new System.Drawing.Point( 32, 264 );
            this.rb_selectmusic.Name = "rb_selectmusic";
            this.rb_selectmusic.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.rb_selectmusic.Size = new System.Drawing.Size( 264, 24 );
            this.rb_selectmusic.TabIndex = 15;
            this.rb_selectmusic.Text = "Start Music";
            this.rb_selectmusic.Visible = false;
            // 
            // comboBoxButton
            // 
            this.comboBoxButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxButton.Location = new System.Drawing.Point( 32, 63 );
            this.comboBoxButton.Name = "comboBoxButton";
            this.comboBoxButton.Size = new System.Drawing.Size( 240, 21 );
            this.comboBoxButton.TabIndex = 8;
            this.comboBoxButton.SelectedValueChanged += new System.EventHandler( this.comboButtonButtonChanged );
            this.comboBoxButton.SelectedIndexChanged += new System.EventHandler( this.comboButtonButtonChanged );
            // 
            // rb_RepeatAll
            // 
            this.rb_RepeatAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_RepeatAll.Location = new System.Drawing.Point( 32, 222 );
            this.rb_RepeatAll.Name = "rb_RepeatAll";
            this.rb_RepeatAll.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.rb_RepeatAll.Size = new System.Drawing.Size( 264, 24 );
            this.rb_RepeatAll.TabIndex = 14;
            this.rb_RepeatAll.Text = "Repeat All Tracks";
            this.rb_RepeatAll.CheckedChanged += new System.EventHandler( this.rb_RepeatAll_CheckedChanged );
            // 
            // rb_RepeatOne
            // 
            this.rb_RepeatOne.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_RepeatOne.Location = new System.Drawing.Point( 32, 197 );
            this.rb_RepeatOne.Name = "rb_RepeatOne";
            this.rb_RepeatOne.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.rb_RepeatOne.Size = new System.Drawing.Size( 264, 24 );
            this.rb_RepeatOne.TabIndex = 13;
            this.rb_RepeatOne.Text = "Repeat One Track";
            this.rb_RepeatOne.CheckedChanged += new System.EventHandler( this.rb_RepeatOne_CheckedChanged );
            // 
            // rb_ShuffleAlbums
            // 
            this.rb_ShuffleAlbums.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_ShuffleAlbums.Location = new System.Drawing.Point( 32, 147 );
            this.rb_ShuffleAlbums.Name = "rb_ShuffleAlbums";
            this.rb_ShuffleAlbums.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.rb_ShuffleAlbums.Size = new System.Drawing.Size( 264, 24 );
            this.rb_ShuffleAlbums.TabIndex = 12;
            this.rb_ShuffleAlbums.Text = "Shuffle Albums";
            this.rb_ShuffleAlbums.CheckedChanged += new System.EventHandler( this.rb_ShuffleAlbums_CheckedChanged );
            // 
            // rb_ShuffleSongs
            // 
            this.rb_ShuffleSongs.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_ShuffleSongs.Location = new System.Drawing.Point( 32, 122 );
            this.rb_ShuffleSongs.Name = "rb_ShuffleSongs";
            this.rb_ShuffleSongs.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.rb_ShuffleSongs.Size = new System.Drawing.Size( 264, 24 );
            this.rb_ShuffleSongs.TabIndex = 11;
            this.rb_ShuffleSongs.Text = "Shuffle Songs";
            this.rb_ShuffleSongs.CheckedChanged += new System.EventHandler( this.rb_ShuffleSongs_CheckedChanged );
            // 
            // rb_RepeatOff
            // 
            this.rb_RepeatOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_RepeatOff.Location = new System.Drawing.Point( 32, 172 );
            this.rb_RepeatOff.Name = "rb_RepeatOff";
            this.rb_RepeatOff.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.rb_RepeatOff.Size = new System.Drawing.Size( 264, 24 );
            this.rb_RepeatOff.TabIndex = 10;
            this.rb_RepeatOff.Text = "Repeat Off";
            this.rb_RepeatOff.CheckedChanged += new System.EventHandler( this.rb_RepeatOff_CheckedChanged );
            // 
            // rb_ShuffleOff
            // 
            this.rb_ShuffleOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_ShuffleOff.Location = new System.Drawing.Point( 32, 97 );
            this.rb_ShuffleOff.Name = "rb_ShuffleOff";
            this.rb_ShuffleOff.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.rb_ShuffleOff.Size = new System.Drawing.Size( 264, 24 );
            this.rb_ShuffleOff.TabIndex = 9;
            this.rb_ShuffleOff.Text = "Shuffle Off";
            this.rb_ShuffleOff.CheckedChanged += new System.EventHandler( this.rb_ShuffleOff_CheckedChanged );
            // 
            // rb_SendCommand
            // 
            this.rb_SendCommand.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_SendCommand.Location = new System.Drawing.Point( 32, 32 );
            this.rb_SendCommand.Name = "rb_SendCommand";
            this.rb_SendCommand.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.rb_SendCommand.Size = new System.Drawing.Size( 264, 24 );
            this.rb_SendCommand.TabIndex = 2;
            this.rb_SendCommand.Text = "Transport Control Commands";
            this.rb_SendCommand.Click += new System.EventHandler( this.buttonPress_Click );
            // 
            // timerGetMore
            // 
            this.timerGetMore.Tick += new System.EventHandler( this.timerGetMore_Tick );
            // 
            // CommandsControl
            // 
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size( 320, 320 );
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add( this.groupBoxSecurity );
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size( 368, 528 );
            this.Load += new System.EventHandler( this.CommandsControl_Load );
            this.groupBoxSecurity.ResumeLayout( false );
            this.ResumeLayout( false );

        }
        #endregion

        /// <summary>
        /// Only Property.ListItems is acted on, and its value is expected to be an XML document
        /// describing one page of a list.
        /// </summary>
        public void PropertyChanged(Property prop, object val)
        {
            // Driver events can arrive on another thread, so the call is re-posted to the UI
            // thread with the same arguments and this invocation returns.
            if (InvokeRequired)
            {
                this.BeginInvoke(new EventHandlerProperty(PropertyChanged), new object[] { prop, val });
                return;
            }
            if (prop == Property.ListItems)
            {

                XmlDocument xDoc = new XmlDocument();
                // With no resolver, loading cannot pull in external entities or DTDs.
                xDoc.XmlResolver = null;
                xDoc.LoadXml(val.ToString());
                bool clear = false;
                String title = "";
                // This is extra messy because we never REALLY know what items are valid or not.
                m_numItems = 0;
                m_first = 0;

                // A missing or unparsable field keeps its default: an empty title, clear false,
                // zero for num_items and first, and the previous total.
                XmlNode node = xDoc.SelectSingleNode("//title");
                if (node != null)
                {
                    try
                    {
                        title = node.InnerText;
                    }
                    catch { }
                }
                // Only replies titled with one of the category list names, or Offline, are kept;
                // any other title empties the list and zeroes both counters, which stops paging.
                if (title != "Playlists" && title != "Artists" && title != "Albums" && title != "Genres" && title != "Composers"  && title != "Offline")
                {
                    listBoxChoice.Items.Clear();
                    m_totalItems = 0;
                    m_numTotal = 0;
                    return;
                }

                node = xDoc.SelectSingleNode("//clear");
                if (node != null)
                {
                    try
                    {
                        clear = Boolean.Parse(node.InnerText);
                    }
                    catch { }
                }

                // A clear flag starts a fresh list, so items from earlier pages are dropped and
                // counting restarts at zero.
                if (clear)
                {
                    listBoxChoice.Items.Clear();
                    m_totalItems = 0;
                    m_numTotal = 0;
                }
                node = xDoc.SelectSingleNode("//total_items");
                if (node != null)
                {
                    try
                    {
                        m_totalItems = Int32.Parse(node.InnerText);
                    }
                    catch { }
                }

                node = xDoc.SelectSingleNode("//num_items");
                if (node != null)
                {
                    try
                    {
                        m_numItems = Int32.Parse(node.InnerText);
                    }
                    catch { }
                }
                node = xDoc.SelectSingleNode("//first");
                if (node != null)
                {
                    try
                    {
                        m_first = Int32.Parse(node.InnerText);
                    }
                    catch { }
                }
                XmlNode items = xDoc.SelectSingleNode("//items");
                
                // There's some stuff we don't want to get
                foreach (XmlNode itemNode in items.SelectNodes("//item"))
                {
                    XmlNode itemText = itemNode.SelectSingleNode("text");
                    XmlNode itemId = itemNode.SelectSingleNode("id");
                    string valText = itemText.InnerText;
                    string valId = itemId.InnerText;

                    // Counted before filtering, so hidden entries still advance the offset that
                    // timerGetMore_Tick sends.
                    m_numTotal++;
                    if (valText != "[ MENU ]" && valText != "All")
                    {
                        listBoxChoice.Items.Add(new IPortListItem(valText, valId));

                    }
                }
                // Example: total_items 120 with 50 items received so far arms the timer, and 2
                // seconds later it asks for FIRST 50, NUM 70; once m_numTotal reaches the total,
                // nothing more is requested.
                if(m_numTotal < m_totalItems)
                {
                    timerGetMore.Interval = 2000;
                    timerGetMore.Enabled = true;
                }

            }
    
        
        
        }

        /// <summary>
        /// With nothing selected, falls back to the first drop-down entry (Play/Pause) and selects
        /// it, which also raises comboButtonButtonChanged.
        /// </summary>
        private void buttonPress_Click(object sender, System.EventArgs e)
        {
            MyList i = (MyList)comboBoxButton.SelectedItem;
            if (i == null)
            {
                System.Collections.IEnumerator theThing = comboBoxButton.Items.GetEnumerator();
                theThing.MoveNext();
                i = (MyList)theThing.Current;
                comboBoxButton.SelectedItem = i;
            }

            if (i != (MyList)null)
            {
                Quasario.Common.Driver.DriverCommand Cmd = new Quasario.Common.Driver.DriverCommand(i.ID);
                // The description keeps the literal NAME token; choosing Play gives "Send 'Play'
                // to NAME" with a command built from PLAY.
                CodeItemChanged(CodeItemType.Command, "Send '" + i.ToString() + "' to NAME", Cmd.Data);
            }
        }

        /// <summary>
        /// Wired to both value and index changes; it moves focus to rb_SendCommand, but only that
        /// button's Click handler raises the command.
        /// </summary>
        private void comboButtonButtonChanged(object sender, System.EventArgs e)
        {
            rb_SendCommand.Select();
        }

        /// <summary>
        /// Each shuffle or repeat handler raises a SET_SHUFFLE or SET_REPEAT item with mode 0, 1 or
        /// 2. CheckedChanged fires on clearing as well as checking, and all eight radio buttons
        /// share one group box, so a handler also runs when another button takes the check.
        /// </summary>
        private void rb_ShuffleOff_CheckedChanged(object sender, EventArgs e)
        {
            DriverCommand Cmd = new DriverCommand("SET_SHUFFLE");
            Cmd.AddStaticParameter("SHUFFLE_MODE", "INTEGER", "0");
            CodeItemChanged(CodeItemType.Command, "Set NAME Shuffle Mode to Off", Cmd.Data);
        }

        private void rb_ShuffleSongs_CheckedChanged(object sender, EventArgs e)
        {
            DriverCommand Cmd = new DriverCommand("SET_SHUFFLE");
            Cmd.AddStaticParameter("SHUFFLE_MODE", "INTEGER", "1");
            CodeItemChanged(CodeItemType.Command, "Set NAME Shuffle Mode to Shuffle Songs", Cmd.Data);
        }

        private void rb_ShuffleAlbums_CheckedChanged(object sender, EventArgs e)
        {
            DriverCommand Cmd = new DriverCommand("SET_SHUFFLE");
            Cmd.AddStaticParameter("SHUFFLE_MODE", "INTEGER", "2");
            CodeItemChanged(CodeItemType.Command, "Set NAME Shuffle Mode to Shuffle Albums", Cmd.Data);
        }

        private void rb_RepeatOff_CheckedChanged(object sender, EventArgs e)
        {
            DriverCommand Cmd = new DriverCommand("SET_REPEAT");
            Cmd.AddStaticParameter("REPEAT_MODE", "INTEGER", "0");
            CodeItemChanged(CodeItemType.Command, "Set NAME Repeat Mode to Off", Cmd.Data);
        }

        private void rb_RepeatOne_CheckedChanged(object sender, EventArgs e)
        {
            DriverCommand Cmd = new DriverCommand("SET_REPEAT");
            Cmd.AddStaticParameter("REPEAT_MODE", "INTEGER", "1");
            CodeItemChanged(CodeItemType.Command, "Set NAME Repeat Mode to Repeat One Track", Cmd.Data);
        }

        private void rb_RepeatAll_CheckedChanged(object sender, EventArgs e)
        {
            DriverCommand Cmd = new DriverCommand("SET_REPEAT");
            Cmd.AddStaticParameter("REPEAT_MODE", "INTEGER", "2");
            CodeItemChanged(CodeItemType.Command, "Set NAME Repeat Mode to Repeat All Tracks", Cmd.Data);
        }

        /// <summary>
        /// Sends RESET_ALL and then LIST_SELECT straight to the driver instead of as a code item.
        /// Index maps to ITEM 1 to 4 for Playlist through Genre and to 6 for Composer.
        /// listBoxChoice is filled later, when PropertyChanged receives a ListItems reply.
        /// </summary>
        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            rb_selectmusic.Select();
            DriverCommand Cmd = new DriverCommand(0, "RESET_ALL", "");
            m_driver.DataToDriverEx(Cmd.Data);

            Cmd = new DriverCommand(0, "LIST_SELECT", "");
            switch (comboBoxType.SelectedIndex)
            {
                case 0: Cmd.AddStaticParameter("ITEM", "NUMBER", "1"); break;
                case 1: Cmd.AddStaticParameter("ITEM", "NUMBER", "2"); break;
                case 2: Cmd.AddStaticParameter("ITEM", "NUMBER", "3"); break;
                case 3: Cmd.AddStaticParameter("ITEM", "NUMBER", "4"); break;
                case 4: Cmd.AddStaticParameter("ITEM", "NUMBER", "6"); break;
            }
            m_driver.DataToDriverEx(Cmd.Data);
        }

        /// <summary>
        /// Uses the same category-to-number mapping as comboBoxType_SelectedIndexChanged. TYPENAME
        /// carries the category text and VAL the list item's ToString(), so picking Album and an
        /// entry X gives the description "NAME Play Album &gt; X".
        /// </summary>
        private void listBoxChoice_SelectedIndexChanged(object sender, EventArgs e)
        {
            rb_selectmusic.Select();
            DriverCommand Cmd = new DriverCommand("START_MUSIC");
            switch (comboBoxType.SelectedIndex)
            {
                case 0: Cmd.AddStaticParameter("TYPE", "INTEGER", "1"); break;
                case 1: Cmd.AddStaticParameter("TYPE", "INTEGER", "2"); break;
                case 2: Cmd.AddStaticParameter("TYPE", "INTEGER", "3"); break;
                case 3: Cmd.AddStaticParameter("TYPE", "INTEGER", "4"); break;
                case 4: Cmd.AddStaticParameter("TYPE", "INTEGER", "6"); break;
            }
            Cmd.AddStaticParameter("TYPENAME", "STRING", comboBoxType.Items[comboBoxType.SelectedIndex].ToString());
            Cmd.AddStaticParameter("VAL", "STRING", listBoxChoice.Items[listBoxChoice.SelectedIndex].ToString());
            String Desc = "NAME Play " + comboBoxType.Items[comboBoxType.SelectedIndex];
            Desc = Desc + " > " + listBoxChoice.Items[listBoxChoice.SelectedIndex];
            CodeItemChanged(CodeItemType.Command, Desc, Cmd.Data);
        }

        /// <summary>
        /// Disables itself first so each arming yields one request; FIRST is the count already
        /// received and NUM the remainder up to total_items.
        /// </summary>
        private void timerGetMore_Tick(object sender, EventArgs e)
        {
            timerGetMore.Enabled = false;
            DriverCommand cmd = new DriverCommand(0, "GET_NEXT", "");
            cmd.AddStaticParameter("FIRST", "NUMBER", m_numTotal.ToString());
            cmd.AddStaticParameter("NUM", "NUMBER", (m_totalItems - m_numTotal).ToString());
            m_driver.DataToDriverEx(cmd.Data);
        }
    }
    /// <summary>
    /// Pairs a display name with a driver command ID; ToString returns the name so the combo box
    /// shows it, while buttonPress_Click sends ID.
    /// </summary>
    public class MyList
    {
        private string m_Name;
        private string m_ID;

        public MyList(string Name, string ID)
        {
            m_Name = Name;
            m_ID = ID;
        }

        public override string ToString()
        {
            return m_Name;
        }

        public string ID
        {
            get { return m_ID; }
        }
    }
}
