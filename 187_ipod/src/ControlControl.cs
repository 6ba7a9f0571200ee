/*
 * Provides a Windows Forms panel that controls a player through a Driver object. Button and list
 * handlers build DriverCommand messages and pass their Data to DataToDriver, and the driver pushes
 * state back through its OnPropertyChanged event. PropertyChanged moves each update onto the UI
 * thread and routes it by Property, parsing XML payloads to fill the menu list, the navigation
 * list, the now-playing labels and a group of list-status boxes. Navigation lists arrive in pages:
 * each ListItems update records totals and counts in shared fields, and Check_GetNext uses them to
 * request the next page as the user scrolls. The Driver-taking constructor is the one that
 * connects the control to a driver, and the command handlers all send through m_driver.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using Quasario.Common.Driver;


namespace ipod
{
	public class ControlControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private Quasario.Common.Driver.C4Button buttonSkipForward;
		private Quasario.Common.Driver.C4Button buttonScanFoward;
		private Quasario.Common.Driver.C4Button buttonSkipReverse;
		private Quasario.Common.Driver.C4Button buttonPlay;
		private Quasario.Common.Driver.C4Button buttonPause;
		private Quasario.Common.Driver.C4Button buttonScanReverse;
		private Quasario.Common.Driver.C4Button buttonStop;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageSelection;
		private System.Windows.Forms.TabPage tabPageControls;
		/// <summary>
		/// Paged navigation list. PropertyChanged fills it when an update's top flag is false, and
		/// its scroll, wheel and key-up events run Check_GetNext.
		/// </summary>
		private IPortListBox listBoxNavigation;
		private System.Windows.Forms.Label labelTimeRem;
		private System.Windows.Forms.Label labelTime;
		private System.Windows.Forms.Label labelAlbum;
		private System.Windows.Forms.Label labelArtist;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelProgress;
		private System.Windows.Forms.Label label1;
		private Quasario.Designer.Controls.GradientPanel gradientPanel2;
		private System.Windows.Forms.Label labelIpodName;
		private Quasario.Common.Driver.C4Button PlaySelectButton;

		/// <summary>
		/// Set only by the Driver constructor. Commands go out through it, and property updates
		/// come in through its OnPropertyChanged event.
		/// </summary>
		private readonly Driver m_driver = null;
		/// <summary>
		/// Total length of the current navigation list, taken from total_items. It keeps its value
		/// across updates whose total_items is missing or unparsable, and clearFields zeroes it.
		/// </summary>
		private int m_totalItems = 0;
		/// <summary>
		/// num_items of the latest ListItems update. It is reset to 0 at the start of each update
		/// and is only shown in the status list.
		/// </summary>
		private int m_numItems = 0;
		/// <summary>
		/// Running count of received entries other than "[ MENU ]" and "All". Check_GetNext sends
		/// it as the FIRST index of the next page, and clearFields resets it.
		/// </summary>
		private int m_numTotal = 0;
		/// <summary>
		/// first index from the latest update. It is reset to 0 before parsing and is only
		/// displayed.
		/// </summary>
		private int m_first = 0;
        private TextBox tb_count;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private ListBox lb_totalitems;
        private ListBox lb_numitems;
        private Panel menuPanel;
        private Quasario.Designer.Controls.GradientPanel gradientPanel1;
        private IPortListBox menuListBox;
        private Panel musicPanel;
        private ComboBox comboBoxAlphaLookup;
        private Label label5;
        private ComboBox DatabaseComboBox;
        private Label DatabaseLabel;
        private Label RepeatModeLabel;
        private Label ShuffleModeLabel;
        private System.Windows.Forms.Button listBackButton;
        private TextBox textBoxFirst;
        private TextBox textBoxAlpha;
        private TextBox textBoxTop;
        private TextBox textBoxClear;
        private Label label9;
        private Label label8;
        private Label label7;
        private Label label6;
        private System.Windows.Forms.Button buttonReset;
        private TextBox textBoxShuffle;
        private TextBox textBoxRepeat;
        private Button buttonToggleShuffle;
        private Button buttonToggleRepeat;
        private GroupBox groupBoxListStatus;

		/// <summary>
		/// Set when a GET_NEXT request is sent and cleared by the next ListItems update, so
		/// scrolling sends at most one page request per received update.
		/// </summary>
		private bool m_GottenItems = false;
		public ControlControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Subscribes to driver property changes; Dispose removes this handler again.
		/// </summary>
		public ControlControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
			m_driver.OnPropertyChanged += new EventHandlerProperty(PropertyChanged);
		}

		/// <summary>
		/// May be called from a thread other than the UI thread, hence the InvokeRequired check
		/// before any control is touched.
		/// </summary>
		public void PropertyChanged(Property prop, object val)
		{
            // make sure we're in the right thread first!
            if (this.InvokeRequired == true)
            {
                // BeginInvoke queues the same call on the UI thread without waiting for it. The
                // queued call comes back in here with InvokeRequired false.
                this.BeginInvoke(new EventHandlerProperty(PropertyChanged), new object[] { prop, val });
                return;
            }

            switch (prop)
            {
                // ListItems carries an XML page of entries plus flags. The flags are read first
                // because they decide which list box receives the entries and whether it is
                // emptied.
                case Property.ListItems:
                    // Get text from XML string.
                    XmlDocument objXML;
                    objXML = new XmlDocument();
                    objXML.LoadXml(val.ToString());
                    bool top = false;
                    bool clear = false;
                    bool alpha = false;
                    string title = "";
                    IPortListBox lb = listBoxNavigation;
                    // Reset on each update, so a missing num_items or first shows as 0, unlike
                    // m_totalItems, which keeps its last value.
                    m_numItems = 0;
                    m_first = 0;

                    XmlNode listbox_node;

                    listbox_node = objXML.SelectSingleNode("//top");
                    if (listbox_node != null)
                    {
                        // A non-boolean top value is ignored and top stays false, which sends the
                        // entries to the navigation list.
                        try
                        {
                            top = bool.Parse(listbox_node.InnerText);
                        }
                        catch
                        {
                        }
                    }
                    // When top is true, the entries and the header title go to the menu list
                    // instead of the navigation list.
                    if (top == true)
                    {
                        // It's a command selection menu list
                        lb = menuListBox;
                    }

                    listbox_node = objXML.SelectSingleNode("//clear");
                    if (listbox_node != null)
                    {
                        try
                        {
                            clear = bool.Parse(listbox_node.InnerText);
                        }
                        catch
                        {
                        }
                    }
                    // clear empties only the chosen list box, but clearFields also zeroes
                    // m_totalItems and m_numTotal, which restarts paging for the navigation list.
                    if (clear == true)
                    {
                        lb.Items.Clear();

                        clearFields();
                    }

                    listbox_node = objXML.SelectSingleNode("//alpha");
                    if (listbox_node != null)
                    {
                        try
                        {
                            alpha = bool.Parse(listbox_node.InnerText);
                        }
                        catch
                        {
                        }
                    }
                    // The letter lookup is enabled only while the current list says it supports
                    // it; a missing alpha element disables it.
                    comboBoxAlphaLookup.Enabled = alpha;

                    listbox_node = objXML.SelectSingleNode("//title");
                    if (listbox_node != null)
                    {
                        try
                        {
                            title = listbox_node.InnerText;
                        }
                        catch
                        {
                        }
                    }
                    if (top == true)
                    {
                        // The title goes to the header above whichever list was chosen; with no
                        // title element it becomes empty.
                        gradientPanel1.Text = title;
                    }
                    else
                    {
                        gradientPanel2.Text = title;
                    }

                    // Parse the Numbers from the XML
                    m_GottenItems = false;
                    // m_GottenItems was just cleared above, so each new update lets Check_GetNext
                    // send another request. A missing or bad total_items leaves the previous total
                    // in place.
                    listbox_node = objXML.SelectSingleNode("//total_items");
                    if (listbox_node != null)
                    {
                        try
                        {
                            m_totalItems = Int32.Parse(listbox_node.InnerText);
                        }
                        catch
                        {
                        }
                    }

                    listbox_node = objXML.SelectSingleNode("//num_items");
                    if (listbox_node != null)
                    {
                        try
                        {
                            m_numItems = Int32.Parse(listbox_node.InnerText);
                        }
                        catch
                        {
                        }
                    }

                    listbox_node = objXML.SelectSingleNode("//first");
                    if (listbox_node != null)
                    {
                        try
                        {
                            m_first = Int32.Parse(listbox_node.InnerText);
                        }
                        catch
                        {
                        }
                    }

                    listbox_node = objXML.SelectSingleNode("//items");

                    // The status lists gain one line per update instead of being replaced, so they
                    // keep a history until clearFields empties them.
                    lb_totalitems.Items.Add(m_totalItems.ToString());
                    lb_numitems.Items.Add(m_numItems.ToString());
                    textBoxTop.Text = top.ToString();
                    textBoxClear.Text = clear.ToString();
                    textBoxAlpha.Text = alpha.ToString();
                    textBoxFirst.Text = m_first.ToString();

                    // The //item path matches item elements anywhere in the document; the items
                    // element only decides whether the loop runs.
                    if (listbox_node != null)
                    foreach (XmlNode item in listbox_node.SelectNodes("//item"))
                    {
                        XmlNode textNode = item.SelectSingleNode("text");
                        XmlNode idNode = item.SelectSingleNode("id");

                        string text = textNode.InnerText;
                        string id = idNode.InnerText;

                        // Entries named "[ MENU ]" or "All" are left out of m_numTotal, so they do
                        // not shift the FIRST index of later GET_NEXT requests. For example,
                        // entries All, A and B add 2.
                        if ((text != "[ MENU ]") && (text != "All"))
                        {
                            m_numTotal = m_numTotal + 1;
                        }

                        // Entries with empty text are counted above but are not shown.
                        if (text != "")
                        {
                            // Entries are appended, so pages fetched by GET_NEXT extend the list
                            // unless the update also set clear.
                            lb.Items.Add(new IPortListItem(text, id));
                        }
                    }
                    break;

                case Property.iport_name:
                    // Set the label of the iPod (User Editable)
                    labelIpodName.Text = (string)val;
                    break;
                case Property.busy:
                    // Update the driver icons with the new status
                    if ((bool)val)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        listBoxNavigation.ForeColor = System.Drawing.SystemColors.GrayText;
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        listBoxNavigation.ForeColor = System.Drawing.SystemColors.ControlText;
                    }
                    break;
                case Property.playing_song_album_name:
                    labelAlbum.Text = val.ToString();
                    break;
                case Property.playing_song_artist_name:
                    labelArtist.Text = val.ToString();
                    break;
                case Property.play_status:
                    label1.Text = val.ToString();
                    break;
                case Property.playing_song_title_name:
                    labelTitle.Text = val.ToString();
                    break;
                case Property.has_video:
                    {
                        bool hasvideo = (bool)val;
                        // The database choice can only be changed while the device reports video
                        // support.
                        DatabaseComboBox.Enabled = hasvideo;
                    }
                    break;
                case Property.online:
                    {
                        // Going offline empties both lists and the status fields; coming online
                        // changes nothing here.
                        if (((bool)val) == false)
                        {
                            resetMenus();
                        }
                    }
                    break;
                case Property.repeatmode:
                    {
                        textBoxRepeat.Text = val.ToString();
                        break;
                    }
                case Property.shufflemode:
                    {
                        textBoxShuffle.Text = val.ToString();
                        break;
                    }
                case Property.Time:
                    {
                        XmlDocument objXMLProg;
                        objXMLProg = new XmlDocument();
                        // elapsed and remaining are shown as given, and a missing element leaves
                        // its label blank.
                        objXMLProg.LoadXml(val.ToString());

                        XmlNode dunnoNode;
                        string current = "";
                        string total = "";
                        dunnoNode = objXMLProg.SelectSingleNode("//elapsed");
                        if (dunnoNode != null)
                        {
                            current = dunnoNode.InnerXml;
                        }
                        dunnoNode = objXMLProg.SelectSingleNode("//remaining");
                        if (dunnoNode != null)
                        {
                            total = dunnoNode.InnerXml;
                        }

                        labelTime.Text = current;
                        labelTimeRem.Text = total;
                        break;
                    }
                case Property.Progress:
                    {
                        XmlDocument objXMLProg;
                        objXMLProg = new XmlDocument();
                        objXMLProg.LoadXml(val.ToString());

                        XmlNode dunnoNode;
                        string current = "0";
                        string total = "0";
                        dunnoNode = objXMLProg.SelectSingleNode("//current");
                        if (dunnoNode != null)
                        {
                            current = dunnoNode.InnerXml;
                        }
                        dunnoNode = objXMLProg.SelectSingleNode("//total");
                        if (dunnoNode != null)
                        {
                            total = dunnoNode.InnerXml;
                        }
                        // Shows "current of total"; for example, current 3 and total 12 give "3 of
                        // 12". When both are "0" or missing, the label is blanked.
                        if ((current != "0") || (total != "0"))
                        {
                            labelProgress.Text = current + " of " + total;
                        }
                        else
                        {
                            labelProgress.Text = "";
                        }

                        break;
                    }
                case Property.Page:
                    {
                        // Only the values NowPlaying and Selection switch tabs; any other page
                        // value leaves the selected tab unchanged.
                        if (val.Equals("NowPlaying"))
                        {
                            tabControl1.SelectedTab = tabPageControls;
                            tabPageControls.Refresh();
                            tabControl1.Refresh();
                        }
                        if (val.Equals("Selection"))
                        {
                            tabControl1.SelectedTab = tabPageSelection;
                            tabPageSelection.Refresh();
                            tabControl1.Refresh();
                        }

                        break;
                    }

            }
            // Runs after every property, so the count box follows the navigation list even for
            // updates that have nothing to do with lists.
            tb_count.Text = listBoxNavigation.Items.Count.ToString();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Removes the handler added by the Driver constructor. A new delegate over the
				// same method and instance compares equal, so the removal matches it.
				m_driver.OnPropertyChanged -= new EventHandlerProperty(PropertyChanged);

				if (components != null)
					components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlControl));
            this.buttonSkipForward = new Quasario.Common.Driver.C4Button();
            this.buttonScanFoward = new Quasario.Common.Driver.C4Button();
            this.buttonSkipReverse = new Quasario.Common.Driver.C4Button();
            this.buttonPlay = new Quasario.Common.Driver.C4Button();
            this.buttonPause = new Quasario.Common.Driver.C4Button();
            this.buttonScanReverse = new Quasario.Common.Driver.C4Button();
            this.buttonStop = new Quasario.Common.Driver.C4Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageSelection = new System.Windows.Forms.TabPage();
            this.buttonReset = new System.Windows.Forms.Button();
            this.textBoxFirst = new System.Windows.Forms.TextBox();
            this.textBoxAlpha = new System.Windows.Forms.TextBox();
            this.textBoxTop = new System.Windows.Forms.TextBox();
            this.textBoxClear = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.listBackButton = new System.Windows.Forms.Button();
            this.comboBoxAlphaLookup = new System.Windows.Forms.ComboBox();
            this.musicPanel = new System.Windows.Forms.Panel();
            this.gradientPanel2 = new Quasario.Designer.Controls.GradientPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.menuPanel = new System.Windows.Forms.Panel();
            this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
            this.lb_numitems = new System.Windows.Forms.ListBox();
            this.lb_totalitems = new System.Windows.Forms.ListBox();
            this.tb_count = new System.Windows.Forms.TextBox();
            this.PlaySelectButton = new Quasario.Common.Driver.C4Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPageControls = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelTimeRem = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.labelAlbum = new System.Windows.Forms.Label();
            this.labelArtist = new System.Windows.Forms.Label();
            this.labelProgress = new System.Windows.Forms.Label();
            this.labelIpodName = new System.Windows.Forms.Label();
            this.DatabaseComboBox = new System.Windows.Forms.ComboBox();
            this.DatabaseLabel = new System.Windows.Forms.Label();
            this.RepeatModeLabel = new System.Windows.Forms.Label();
            this.ShuffleModeLabel = new System.Windows.Forms.Label();
            this.textBoxShuffle = new System.Windows.Forms.TextBox();
            this.textBoxRepeat = new System.Windows.Forms.TextBox();
            this.buttonToggleShuffle = new System.Windows.Forms.Button();
            this.buttonToggleRepeat = new System.Windows.Forms.Button();
            this.listBoxNavigation = new IPortListBox();
            this.menuListBox = new IPortListBox();
            this.groupBoxListStatus = new System.Windows.Forms.GroupBox();
            this.tabControl1.SuspendLayout();
            this.tabPageSelection.SuspendLayout();
            this.musicPanel.SuspendLayout();
            this.menuPanel.SuspendLayout();
            this.tabPageControls.SuspendLayout();
            this.groupBoxListStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSkipForward
            // 
            this.buttonSkipForward.BackColor = System.Drawing.Color.Transparent;
            this.buttonSkipForward.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSkipForward.Depress = ((System.Drawing.Image)(resources.GetObject("buttonSkipForward.Depress")));
            this.buttonSkipForward.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonSkipForward.Disabled")));
            this.buttonSkipForward.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.buttonSkipForward.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSkipForward.Hover")));
            this.buttonSkipForward.Location = new System.Drawing.Point(336, 280);
            this.buttonSkipForward.Name = "buttonSkipForward";
            this.buttonSkipForward.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSkipForward.Normal")));
            this.buttonSkipForward.Selected = ((System.Drawing.Image)(resources.GetObject("buttonSkipForward.Selected")));
            this.buttonSkipForward.Size = new System.Drawing.Size(45, 77);
            this.buttonSkipForward.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonSkipForward.Style = Quasario.Common.Driver.C4Style.Invisible;
            this.buttonSkipForward.TabIndex = 29;
            this.buttonSkipForward.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSkipForward.UseVisualStyleBackColor = false;
            this.buttonSkipForward.Click += new System.EventHandler(this.buttonSkipForward_Click);
            // 
            // buttonScanFoward
            // 
            this.buttonScanFoward.BackColor = System.Drawing.Color.Transparent;
            this.buttonScanFoward.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonScanFoward.Depress = ((System.Drawing.Image)(resources.GetObject("buttonScanFoward.Depress")));
            this.buttonScanFoward.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonScanFoward.Disabled")));
            this.buttonScanFoward.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.buttonScanFoward.Hover = ((System.Drawing.Image)(resources.GetObject("buttonScanFoward.Hover")));
            this.buttonScanFoward.Location = new System.Drawing.Point(289, 280);
            this.buttonScanFoward.Name = "buttonScanFoward";
            this.buttonScanFoward.Normal = ((System.Drawing.Image)(resources.GetObject("buttonScanFoward.Normal")));
            this.buttonScanFoward.Selected = ((System.Drawing.Image)(resources.GetObject("buttonScanFoward.Selected")));
            this.buttonScanFoward.Size = new System.Drawing.Size(42, 77);
            this.buttonScanFoward.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonScanFoward.Style = Quasario.Common.Driver.C4Style.Invisible;
            this.buttonScanFoward.TabIndex = 25;
            this.buttonScanFoward.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonScanFoward.UseVisualStyleBackColor = false;
            this.buttonScanFoward.Click += new System.EventHandler(this.buttonScanFoward_Click);
            this.buttonScanFoward.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonScanFoward_KeyUp);
            this.buttonScanFoward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonScanFoward_MouseDown);
            this.buttonScanFoward.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonScanFoward_MouseUp);
            this.buttonScanFoward.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonScanFoward_KeyDown);
            // 
            // buttonSkipReverse
            // 
            this.buttonSkipReverse.BackColor = System.Drawing.Color.Transparent;
            this.buttonSkipReverse.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSkipReverse.Depress = ((System.Drawing.Image)(resources.GetObject("buttonSkipReverse.Depress")));
            this.buttonSkipReverse.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonSkipReverse.Disabled")));
            this.buttonSkipReverse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.buttonSkipReverse.Hover = ((System.Drawing.Image)(resources.GetObject("buttonSkipReverse.Hover")));
            this.buttonSkipReverse.Location = new System.Drawing.Point(8, 280);
            this.buttonSkipReverse.Name = "buttonSkipReverse";
            this.buttonSkipReverse.Normal = ((System.Drawing.Image)(resources.GetObject("buttonSkipReverse.Normal")));
            this.buttonSkipReverse.Selected = ((System.Drawing.Image)(resources.GetObject("buttonSkipReverse.Selected")));
            this.buttonSkipReverse.Size = new System.Drawing.Size(48, 77);
            this.buttonSkipReverse.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonSkipReverse.Style = Quasario.Common.Driver.C4Style.Invisible;
            this.buttonSkipReverse.TabIndex = 23;
            this.buttonSkipReverse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSkipReverse.UseVisualStyleBackColor = false;
            this.buttonSkipReverse.Click += new System.EventHandler(this.buttonSkipReverse_Click);
            // 
            // buttonPlay
            // 
            this.buttonPlay.BackColor = System.Drawing.Color.Transparent;
            this.buttonPlay.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPlay.Depress = ((System.Drawing.Image)(resources.GetObject("buttonPlay.Depress")));
            this.buttonPlay.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonPlay.Disabled")));
            this.buttonPlay.Hover = ((System.Drawing.Image)(resources.GetObject("buttonPlay.Hover")));
            this.buttonPlay.Location = new System.Drawing.Point(112, 280);
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.Normal = ((System.Drawing.Image)(resources.GetObject("buttonPlay.Normal")));
            this.buttonPlay.Selected = ((System.Drawing.Image)(resources.GetObject("buttonPlay.Selected")));
            this.buttonPlay.Size = new System.Drawing.Size(57, 77);
            this.buttonPlay.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonPlay.Style = Quasario.Common.Driver.C4Style.Invisible;
            this.buttonPlay.TabIndex = 26;
            this.buttonPlay.UseVisualStyleBackColor = false;
            this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
            // 
            // buttonPause
            // 
            this.buttonPause.BackColor = System.Drawing.Color.Transparent;
            this.buttonPause.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPause.Depress = ((System.Drawing.Image)(resources.GetObject("buttonPause.Depress")));
            this.buttonPause.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonPause.Disabled")));
            this.buttonPause.Hover = ((System.Drawing.Image)(resources.GetObject("buttonPause.Hover")));
            this.buttonPause.Location = new System.Drawing.Point(169, 280);
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.Normal = ((System.Drawing.Image)(resources.GetObject("buttonPause.Normal")));
            this.buttonPause.Selected = ((System.Drawing.Image)(resources.GetObject("buttonPause.Selected")));
            this.buttonPause.Size = new System.Drawing.Size(57, 77);
            this.buttonPause.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonPause.Style = Quasario.Common.Driver.C4Style.Invisible;
            this.buttonPause.TabIndex = 27;
            this.buttonPause.UseVisualStyleBackColor = false;
            this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
            // 
            // buttonScanReverse
            // 
            this.buttonScanReverse.BackColor = System.Drawing.Color.Transparent;
            this.buttonScanReverse.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonScanReverse.Depress = ((System.Drawing.Image)(resources.GetObject("buttonScanReverse.Depress")));
            this.buttonScanReverse.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonScanReverse.Disabled")));
            this.buttonScanReverse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.buttonScanReverse.Hover = ((System.Drawing.Image)(resources.GetObject("buttonScanReverse.Hover")));
            this.buttonScanReverse.Location = new System.Drawing.Point(61, 280);
            this.buttonScanReverse.Name = "buttonScanReverse";
            this.buttonScanReverse.Normal = ((System.Drawing.Image)(resources.GetObject("buttonScanReverse.Normal")));
            this.buttonScanReverse.Selected = ((System.Drawing.Image)(resources.GetObject("buttonScanReverse.Selected")));
            this.buttonScanReverse.Size = new System.Drawing.Size(42, 77);
            this.buttonScanReverse.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonScanReverse.Style = Quasario.Common.Driver.C4Style.Invisible;
            this.buttonScanReverse.TabIndex = 24;
            this.buttonScanReverse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonScanReverse.UseVisualStyleBackColor = false;
            this.buttonScanReverse.Click += new System.EventHandler(this.buttonScanReverse_Click);
            this.buttonScanReverse.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonScanReverse_KeyUp);
            this.buttonScanReverse.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonScanReverse_MouseDown);
            this.buttonScanReverse.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonScanReverse_MouseUp);
            this.buttonScanReverse.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonScanReverse_KeyDown);
            // 
            // buttonStop
            // 
            this.buttonStop.BackColor = System.Drawing.Color.Transparent;
            this.buttonStop.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonStop.Depress = ((System.Drawing.Image)(resources.GetObject("buttonStop.Depress")));
            this.buttonStop.Disabled = ((System.Drawing.Image)(resources.GetObject("buttonStop.Disabled")));
            this.buttonStop.Hover = ((System.Drawing.Image)(resources.GetObject("buttonStop.Hover")));
            this.buttonStop.Location = new System.Drawing.Point(226, 280);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Normal = ((System.Drawing.Image)(resources.GetObject("buttonStop.Normal")));
            this.buttonStop.Selected = ((System.Drawing.Image)(resources.GetObject("buttonStop.Selected")));
            this.buttonStop.Size = new System.Drawing.Size(52, 77);
            this.buttonStop.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.buttonStop.Style = Quasario.Common.Driver.C4Style.Invisible;
            this.buttonStop.TabIndex = 28;
            this.buttonStop.UseVisualStyleBackColor = false;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageSelection);
            this.tabControl1.Controls.Add(this.tabPageControls);
            this.tabControl1.Location = new System.Drawing.Point(166, 47);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(612, 400);
            this.tabControl1.TabIndex = 235;
            // 
            // tabPageSelection
            // 
            this.tabPageSelection.Controls.Add(this.buttonReset);
            this.tabPageSelection.Controls.Add(this.listBackButton);
            this.tabPageSelection.Controls.Add(this.comboBoxAlphaLookup);
            this.tabPageSelection.Controls.Add(this.musicPanel);
            this.tabPageSelection.Controls.Add(this.label5);
            this.tabPageSelection.Controls.Add(this.menuPanel);
            this.tabPageSelection.Controls.Add(this.PlaySelectButton);
            this.tabPageSelection.Location = new System.Drawing.Point(4, 22);
            this.tabPageSelection.Name = "tabPageSelection";
            this.tabPageSelection.Size = new System.Drawing.Size(604, 374);
            this.tabPageSelection.TabIndex = 0;
            this.tabPageSelection.Text = "Selection";
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(12, 293);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(69, 26);
            this.buttonReset.TabIndex = 267;
            this.buttonReset.Text = "Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // textBoxFirst
            // 
            this.textBoxFirst.Location = new System.Drawing.Point(54, 93);
            this.textBoxFirst.Name = "textBoxFirst";
            this.textBoxFirst.Size = new System.Drawing.Size(53, 20);
            this.textBoxFirst.TabIndex = 266;
            // 
            // textBoxAlpha
            // 
            this.textBoxAlpha.Location = new System.Drawing.Point(54, 69);
            this.textBoxAlpha.Name = "textBoxAlpha";
            this.textBoxAlpha.Size = new System.Drawing.Size(53, 20);
            this.textBoxAlpha.TabIndex = 265;
            // 
            // textBoxTop
            // 
            this.textBoxTop.Location = new System.Drawing.Point(54, 45);
            this.textBoxTop.Name = "textBoxTop";
            this.textBoxTop.Size = new System.Drawing.Size(53, 20);
            this.textBoxTop.TabIndex = 264;
            // 
            // textBoxClear
            // 
            this.textBoxClear.Location = new System.Drawing.Point(54, 21);
            this.textBoxClear.Name = "textBoxClear";
            this.textBoxClear.Size = new System.Drawing.Size(53, 20);
            this.textBoxClear.TabIndex = 263;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(13, 97);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(35, 13);
            this.label9.TabIndex = 262;
            this.label9.Text = "<first>";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 73);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 13);
            this.label8.TabIndex = 261;
            this.label8.Text = "<alpha>";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 49);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(34, 13);
            this.label7.TabIndex = 260;
            this.label7.Text = "<top>";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 13);
            this.label6.TabIndex = 259;
            this.label6.Text = "<clear>";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // listBackButton
            // 
            this.listBackButton.Location = new System.Drawing.Point(243, 293);
            this.listBackButton.Name = "listBackButton";
            this.listBackButton.Size = new System.Drawing.Size(69, 26);
            this.listBackButton.TabIndex = 258;
            this.listBackButton.Text = "Back";
            this.listBackButton.UseVisualStyleBackColor = true;
            this.listBackButton.Click += new System.EventHandler(this.listBackButton_Click);
            // 
            // comboBoxAlphaLookup
            // 
            this.comboBoxAlphaLookup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAlphaLookup.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "I",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z",
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.comboBoxAlphaLookup.Location = new System.Drawing.Point(408, 296);
            this.comboBoxAlphaLookup.Name = "comboBoxAlphaLookup";
            this.comboBoxAlphaLookup.Size = new System.Drawing.Size(69, 21);
            this.comboBoxAlphaLookup.TabIndex = 257;
            this.comboBoxAlphaLookup.Tag = "ALPHA_LOOKUP";
            this.comboBoxAlphaLookup.SelectedIndexChanged += new System.EventHandler(this.comboBoxAlphaLookup_SelectedIndexChanged);
            // 
            // musicPanel
            // 
            this.musicPanel.Controls.Add(this.listBoxNavigation);
            this.musicPanel.Controls.Add(this.gradientPanel2);
            this.musicPanel.Location = new System.Drawing.Point(230, 0);
            this.musicPanel.Name = "musicPanel";
            this.musicPanel.Size = new System.Drawing.Size(371, 282);
            this.musicPanel.TabIndex = 245;
            // 
            // gradientPanel2
            // 
            this.gradientPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel2.HasBottomBorder = true;
            this.gradientPanel2.HasTopBorder = false;
            this.gradientPanel2.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel2.Name = "gradientPanel2";
            this.gradientPanel2.PanelType = Quasario.Designer.Controls.GradientPanelType.PlainBackground;
            this.gradientPanel2.Size = new System.Drawing.Size(371, 23);
            this.gradientPanel2.TabIndex = 6;
            this.gradientPanel2.Text = "Music";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(330, 295);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 23);
            this.label5.TabIndex = 256;
            this.label5.Text = "Alpha Lookup:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // menuPanel
            // 
            this.menuPanel.Controls.Add(this.menuListBox);
            this.menuPanel.Controls.Add(this.gradientPanel1);
            this.menuPanel.Location = new System.Drawing.Point(0, 0);
            this.menuPanel.Name = "menuPanel";
            this.menuPanel.Size = new System.Drawing.Size(224, 282);
            this.menuPanel.TabIndex = 244;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.HasBottomBorder = true;
            this.gradientPanel1.HasTopBorder = false;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.PlainBackground;
            this.gradientPanel1.Size = new System.Drawing.Size(224, 23);
            this.gradientPanel1.TabIndex = 239;
            this.gradientPanel1.Text = "Menu";
            // 
            // lb_numitems
            // 
            this.lb_numitems.Location = new System.Drawing.Point(212, 44);
            this.lb_numitems.Name = "lb_numitems";
            this.lb_numitems.Size = new System.Drawing.Size(76, 69);
            this.lb_numitems.TabIndex = 243;
            // 
            // lb_totalitems
            // 
            this.lb_totalitems.Location = new System.Drawing.Point(117, 44);
            this.lb_totalitems.Name = "lb_totalitems";
            this.lb_totalitems.Size = new System.Drawing.Size(76, 69);
            this.lb_totalitems.TabIndex = 242;
            // 
            // tb_count
            // 
            this.tb_count.Location = new System.Drawing.Point(301, 44);
            this.tb_count.Name = "tb_count";
            this.tb_count.Size = new System.Drawing.Size(64, 20);
            this.tb_count.TabIndex = 238;
            // 
            // PlaySelectButton
            // 
            this.PlaySelectButton.BackColor = System.Drawing.Color.Transparent;
            this.PlaySelectButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PlaySelectButton.Depress = ((System.Drawing.Image)(resources.GetObject("PlaySelectButton.Depress")));
            this.PlaySelectButton.Disabled = ((System.Drawing.Image)(resources.GetObject("PlaySelectButton.Disabled")));
            this.PlaySelectButton.Hover = ((System.Drawing.Image)(resources.GetObject("PlaySelectButton.Hover")));
            this.PlaySelectButton.Location = new System.Drawing.Point(534, 288);
            this.PlaySelectButton.Name = "PlaySelectButton";
            this.PlaySelectButton.Normal = ((System.Drawing.Image)(resources.GetObject("PlaySelectButton.Normal")));
            this.PlaySelectButton.Selected = ((System.Drawing.Image)(resources.GetObject("PlaySelectButton.Selected")));
            this.PlaySelectButton.Size = new System.Drawing.Size(57, 77);
            this.PlaySelectButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.PlaySelectButton.Style = Quasario.Common.Driver.C4Style.Invisible;
            this.PlaySelectButton.TabIndex = 237;
            this.PlaySelectButton.UseVisualStyleBackColor = false;
            this.PlaySelectButton.Click += new System.EventHandler(this.PlaySelectButton_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(212, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 21);
            this.label4.TabIndex = 241;
            this.label4.Text = "<num_items>";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(117, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 21);
            this.label3.TabIndex = 240;
            this.label3.Text = "<total_items>";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(301, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 21);
            this.label2.TabIndex = 239;
            this.label2.Text = "Num In Listbox";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageControls
            // 
            this.tabPageControls.Controls.Add(this.label1);
            this.tabPageControls.Controls.Add(this.labelTitle);
            this.tabPageControls.Controls.Add(this.labelTimeRem);
            this.tabPageControls.Controls.Add(this.labelTime);
            this.tabPageControls.Controls.Add(this.labelAlbum);
            this.tabPageControls.Controls.Add(this.labelArtist);
            this.tabPageControls.Controls.Add(this.labelProgress);
            this.tabPageControls.Controls.Add(this.buttonPause);
            this.tabPageControls.Controls.Add(this.buttonScanFoward);
            this.tabPageControls.Controls.Add(this.buttonSkipReverse);
            this.tabPageControls.Controls.Add(this.buttonScanReverse);
            this.tabPageControls.Controls.Add(this.buttonPlay);
            this.tabPageControls.Controls.Add(this.buttonStop);
            this.tabPageControls.Controls.Add(this.buttonSkipForward);
            this.tabPageControls.Location = new System.Drawing.Point(4, 22);
            this.tabPageControls.Name = "tabPageControls";
            this.tabPageControls.Size = new System.Drawing.Size(604, 374);
            this.tabPageControls.TabIndex = 1;
            this.tabPageControls.Text = "Now Playing";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(368, 22);
            this.label1.TabIndex = 37;
            this.label1.Text = "Now Playing";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelTitle.Location = new System.Drawing.Point(12, 80);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(368, 48);
            this.labelTitle.TabIndex = 36;
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTimeRem
            // 
            this.labelTimeRem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.labelTimeRem.Location = new System.Drawing.Point(200, 232);
            this.labelTimeRem.Name = "labelTimeRem";
            this.labelTimeRem.Size = new System.Drawing.Size(176, 32);
            this.labelTimeRem.TabIndex = 35;
            this.labelTimeRem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTime
            // 
            this.labelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.labelTime.Location = new System.Drawing.Point(16, 232);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(176, 32);
            this.labelTime.TabIndex = 34;
            this.labelTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAlbum
            // 
            this.labelAlbum.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelAlbum.Location = new System.Drawing.Point(12, 176);
            this.labelAlbum.Name = "labelAlbum";
            this.labelAlbum.Size = new System.Drawing.Size(368, 48);
            this.labelAlbum.TabIndex = 33;
            this.labelAlbum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelArtist
            // 
            this.labelArtist.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelArtist.Location = new System.Drawing.Point(12, 128);
            this.labelArtist.Name = "labelArtist";
            this.labelArtist.Size = new System.Drawing.Size(368, 48);
            this.labelArtist.TabIndex = 32;
            this.labelArtist.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelProgress
            // 
            this.labelProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.labelProgress.Location = new System.Drawing.Point(12, 48);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(368, 16);
            this.labelProgress.TabIndex = 31;
            this.labelProgress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelIpodName
            // 
            this.labelIpodName.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelIpodName.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.labelIpodName.Location = new System.Drawing.Point(0, 0);
            this.labelIpodName.Name = "labelIpodName";
            this.labelIpodName.Size = new System.Drawing.Size(794, 35);
            this.labelIpodName.TabIndex = 236;
            this.labelIpodName.Text = "iPort";
            this.labelIpodName.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // DatabaseComboBox
            // 
            this.DatabaseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DatabaseComboBox.Items.AddRange(new object[] {
            "Watch",
            "Listen"});
            this.DatabaseComboBox.Location = new System.Drawing.Point(6, 73);
            this.DatabaseComboBox.Name = "DatabaseComboBox";
            this.DatabaseComboBox.Size = new System.Drawing.Size(90, 21);
            this.DatabaseComboBox.TabIndex = 255;
            this.DatabaseComboBox.Tag = "";
            this.DatabaseComboBox.SelectedIndexChanged += new System.EventHandler(this.DatabaseComboBox_SelectedIndexChanged);
            // 
            // DatabaseLabel
            // 
            this.DatabaseLabel.Location = new System.Drawing.Point(3, 50);
            this.DatabaseLabel.Name = "DatabaseLabel";
            this.DatabaseLabel.Size = new System.Drawing.Size(91, 23);
            this.DatabaseLabel.TabIndex = 254;
            this.DatabaseLabel.Text = "Database:";
            this.DatabaseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RepeatModeLabel
            // 
            this.RepeatModeLabel.Location = new System.Drawing.Point(6, 198);
            this.RepeatModeLabel.Name = "RepeatModeLabel";
            this.RepeatModeLabel.Size = new System.Drawing.Size(77, 23);
            this.RepeatModeLabel.TabIndex = 252;
            this.RepeatModeLabel.Text = "Repeat Mode:";
            this.RepeatModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ShuffleModeLabel
            // 
            this.ShuffleModeLabel.Location = new System.Drawing.Point(6, 136);
            this.ShuffleModeLabel.Name = "ShuffleModeLabel";
            this.ShuffleModeLabel.Size = new System.Drawing.Size(74, 23);
            this.ShuffleModeLabel.TabIndex = 250;
            this.ShuffleModeLabel.Text = "Shuffle Mode:";
            this.ShuffleModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxShuffle
            // 
            this.textBoxShuffle.Location = new System.Drawing.Point(86, 139);
            this.textBoxShuffle.Name = "textBoxShuffle";
            this.textBoxShuffle.Size = new System.Drawing.Size(61, 20);
            this.textBoxShuffle.TabIndex = 256;
            // 
            // textBoxRepeat
            // 
            this.textBoxRepeat.Location = new System.Drawing.Point(86, 201);
            this.textBoxRepeat.Name = "textBoxRepeat";
            this.textBoxRepeat.Size = new System.Drawing.Size(61, 20);
            this.textBoxRepeat.TabIndex = 257;
            // 
            // buttonToggleShuffle
            // 
            this.buttonToggleShuffle.Location = new System.Drawing.Point(6, 111);
            this.buttonToggleShuffle.Name = "buttonToggleShuffle";
            this.buttonToggleShuffle.Size = new System.Drawing.Size(90, 23);
            this.buttonToggleShuffle.TabIndex = 258;
            this.buttonToggleShuffle.Text = "Toggle Shuffle";
            this.buttonToggleShuffle.UseVisualStyleBackColor = true;
            this.buttonToggleShuffle.Click += new System.EventHandler(this.buttonToggleShuffle_Click);
            // 
            // buttonToggleRepeat
            // 
            this.buttonToggleRepeat.Location = new System.Drawing.Point(6, 173);
            this.buttonToggleRepeat.Name = "buttonToggleRepeat";
            this.buttonToggleRepeat.Size = new System.Drawing.Size(90, 23);
            this.buttonToggleRepeat.TabIndex = 259;
            this.buttonToggleRepeat.Text = "Toggle Repeat";
            this.buttonToggleRepeat.UseVisualStyleBackColor = true;
            this.buttonToggleRepeat.Click += new System.EventHandler(this.buttonToggleRepeat_Click);
            // 
            // listBoxNavigation
            // 
            this.listBoxNavigation.Dock = System.Windows.Forms.DockStyle.Top;
            this.listBoxNavigation.Font = new System.Drawing.Font("Verdana", 14.25F);
            this.listBoxNavigation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.listBoxNavigation.ItemHeight = 23;
            this.listBoxNavigation.Location = new System.Drawing.Point(0, 23);
            this.listBoxNavigation.Name = "listBoxNavigation";
            this.listBoxNavigation.ScrollAlwaysVisible = true;
            this.listBoxNavigation.ScrollBarPercentOfMaxHorizontal = 0;
            this.listBoxNavigation.ScrollBarPercentOfMaxVertical = 0;
            this.listBoxNavigation.Size = new System.Drawing.Size(371, 257);
            this.listBoxNavigation.TabIndex = 0;
            this.listBoxNavigation.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.MouseWheel_custom);
            this.listBoxNavigation.DoubleClick += new System.EventHandler(this.listBoxNavigation_DoubleClick);
            this.listBoxNavigation.ScrollExpanded += new ScrollEventHandlerExpanded(this.listBoxNavigation_ScrollExpanded);
            this.listBoxNavigation.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listBoxNavigation_KeyUp);
            // 
            // menuListBox
            // 
            this.menuListBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.menuListBox.Font = new System.Drawing.Font("Verdana", 14.25F);
            this.menuListBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.menuListBox.ItemHeight = 23;
            this.menuListBox.Location = new System.Drawing.Point(0, 23);
            this.menuListBox.Name = "menuListBox";
            this.menuListBox.ScrollAlwaysVisible = true;
            this.menuListBox.ScrollBarPercentOfMaxHorizontal = 0;
            this.menuListBox.ScrollBarPercentOfMaxVertical = 0;
            this.menuListBox.Size = new System.Drawing.Size(224, 257);
            this.menuListBox.TabIndex = 240;
            this.menuListBox.Enter += new System.EventHandler(this.menuListBox_DoubleClick);
            this.menuListBox.DoubleClick += new System.EventHandler(this.menuListBox_DoubleClick);
            // 
            // groupBoxListStatus
            // 
            this.groupBoxListStatus.Controls.Add(this.label6);
            this.groupBoxListStatus.Controls.Add(this.textBoxFirst);
            this.groupBoxListStatus.Controls.Add(this.label7);
            this.groupBoxListStatus.Controls.Add(this.textBoxAlpha);
            this.groupBoxListStatus.Controls.Add(this.label8);
            this.groupBoxListStatus.Controls.Add(this.textBoxTop);
            this.groupBoxListStatus.Controls.Add(this.lb_numitems);
            this.groupBoxListStatus.Controls.Add(this.label9);
            this.groupBoxListStatus.Controls.Add(this.lb_totalitems);
            this.groupBoxListStatus.Controls.Add(this.tb_count);
            this.groupBoxListStatus.Controls.Add(this.textBoxClear);
            this.groupBoxListStatus.Controls.Add(this.label2);
            this.groupBoxListStatus.Controls.Add(this.label4);
            this.groupBoxListStatus.Controls.Add(this.label3);
            this.groupBoxListStatus.Location = new System.Drawing.Point(166, 449);
            this.groupBoxListStatus.Name = "groupBoxListStatus";
            this.groupBoxListStatus.Size = new System.Drawing.Size(608, 123);
            this.groupBoxListStatus.TabIndex = 260;
            this.groupBoxListStatus.TabStop = false;
            this.groupBoxListStatus.Text = "List Status";
            // 
            // ControlControl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.groupBoxListStatus);
            this.Controls.Add(this.buttonToggleRepeat);
            this.Controls.Add(this.buttonToggleShuffle);
            this.Controls.Add(this.textBoxRepeat);
            this.Controls.Add(this.textBoxShuffle);
            this.Controls.Add(this.DatabaseComboBox);
            this.Controls.Add(this.DatabaseLabel);
            this.Controls.Add(this.RepeatModeLabel);
            this.Controls.Add(this.ShuffleModeLabel);
            this.Controls.Add(this.labelIpodName);
            this.Controls.Add(this.tabControl1);
            this.Name = "ControlControl";
            this.Size = new System.Drawing.Size(794, 591);
            this.Load += new System.EventHandler(this.ControlControl_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageSelection.ResumeLayout(false);
            this.musicPanel.ResumeLayout(false);
            this.menuPanel.ResumeLayout(false);
            this.tabPageControls.ResumeLayout(false);
            this.groupBoxListStatus.ResumeLayout(false);
            this.groupBoxListStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Clears the lists, then sends RESET with TYPE 1 when Watch is chosen and TYPE 0
		/// otherwise. Only the non-Watch path follows with GET_LIST to request a new list.
		/// </summary>
		private void resetDevice()
		{
			resetMenus();
			DriverCommand reset = new DriverCommand(Command.RESET.ToString());
			if (DatabaseComboBox.SelectedItem.ToString() == "Watch")
			{
				reset.AddStaticParameter("TYPE", "NUMBER", "1");
				m_driver.DataToDriver(reset.Data);
			}
			else
			{
				reset.AddStaticParameter("TYPE", "NUMBER", "0");
				m_driver.DataToDriver(reset.Data);
				m_driver.DataToDriver(new DriverCommand("GET_LIST").Data);
			}
		}
		/// <summary>
		/// Empties both list boxes and the paging state. It is used on reset, when the device goes
		/// offline, and at load.
		/// </summary>
		private void resetMenus()
		{
			menuListBox.Items.Clear();
			listBoxNavigation.Items.Clear();
			clearFields();
		}
		/// <summary>
		/// Zeroes the paging counters and blanks the status display. m_numItems and m_first are
		/// left for the next ListItems update to reset.
		/// </summary>
		private void clearFields()
		{
			m_totalItems = 0;
			m_numTotal = 0;
			lb_totalitems.Items.Clear();
			lb_numitems.Items.Clear();
			textBoxTop.Text = "";
			textBoxClear.Text = "";
			textBoxAlpha.Text = "";
			textBoxFirst.Text = "";
		}

		/// <summary>
		/// Each transport button sends a single command named after its Command value.
		/// </summary>
		private void buttonSkipReverse_Click(object sender, System.EventArgs e)
		{
			m_driver.DataToDriver(new DriverCommand(Command.SKIP_REV.ToString()).Data);
		}

		private void buttonScanReverse_Click(object sender, System.EventArgs e)
		{
			m_driver.DataToDriver((new DriverCommand(Command.SCAN_REV.ToString())).Data);
		}

		private void buttonPlay_Click(object sender, System.EventArgs e)
		{
			m_driver.DataToDriver(new DriverCommand(Command.PLAY.ToString()).Data);
		}

		private void buttonPause_Click(object sender, System.EventArgs e)
		{
			m_driver.DataToDriver(new DriverCommand(Command.PAUSE.ToString()).Data);
		}

		private void buttonStop_Click(object sender, System.EventArgs e)
		{
			m_driver.DataToDriver(new DriverCommand(Command.STOP.ToString()).Data);
		}

		/// <summary>
		/// Click sends SCAN_FWD in addition to the START and STOP commands sent by the press and
		/// release handlers below.
		/// </summary>
		private void buttonScanFoward_Click(object sender, System.EventArgs e)
		{
			m_driver.DataToDriver(new DriverCommand(Command.SCAN_FWD.ToString()).Data);
		}

		private void buttonSkipForward_Click(object sender, System.EventArgs e)
		{
			m_driver.DataToDriver(new DriverCommand(Command.SKIP_FWD.ToString()).Data);
		}

		private void ControlControl_Load(object sender, System.EventArgs e)
		{
			resetMenus();
            // Moving the selection to index 1, Listen, raises SelectedIndexChanged. That runs
            // resetDevice, which sends RESET with TYPE 0 and GET_LIST before the settings query
            // below.
            DatabaseComboBox.SelectedIndex = 1;

			// Query that we got a connection on startup
			DriverCommand query = new DriverCommand(0, "QUERY_CURRENT_SETTINGS", "");
			// DataToDriverEx returns a response string, which is loaded as XML only when it is not
			// empty.
			string response = m_driver.DataToDriverEx(query.Data);

			if (response.Equals("") == false)
			{
				// Get text from XML string.
				XmlDocument objXML;
				objXML = new XmlDocument();
				objXML.LoadXml(response);

				XmlNode powerNode = objXML.SelectSingleNode("//powerstate");
				if (powerNode != null)
				{
					try
					{
						bool power = bool.Parse(powerNode.InnerText);
					}
					catch
					{
					}
				}
				XmlNode trackNode = objXML.SelectSingleNode("//trackstate");

			}
			// Greys the navigation list if the driver is already busy at load, matching what a
			// busy property update would do.
			this.Invalidate();
			if (m_driver.Busy == true)
			{
				listBoxNavigation.ForeColor = System.Drawing.SystemColors.GrayText;
			}
		}

		/// <summary>
		/// Sends LIST_SELECT with the item's ID and text; a null item sends nothing.
		/// </summary>
		private void listSelect(IPortListItem listItem)
		{
            if (listItem != null)
            {
                DriverCommand cmd = new DriverCommand(0, "LIST_SELECT", "");
                cmd.AddStaticParameter("ITEM", "NUMBER", listItem.ID);
                cmd.AddStaticParameter("TITLE", "STRING", listItem.ListText);
                m_driver.DataToDriver(cmd.Data);
            }
		}

		private void listBoxNavigation_DoubleClick(object sender, System.EventArgs e)
		{
			// Get the ID of the selected item from the listbox.
            try
            {
                IPortListItem listItem = (IPortListItem)listBoxNavigation.SelectedItem;

                if (listItem != null)
                {
                    // Send the command to the driver.
                    listSelect(listItem);
                }
            }
            catch (Exception)
            {
            }
		}

		/// <summary>
		/// Requests the next page when three things hold: the navigation list is scrolled so its
		/// top row is exactly 11 rows from the end, more items exist than are loaded, and no
		/// request is pending. FIRST is m_numTotal and NUM is the remainder, halved when it is over
		/// 100. For example, a total of 500 with 100 counted requests 200 starting at 100; 150
		/// remaining requests 75; 80 remaining requests all 80.
		/// </summary>
		private void Check_GetNext()
		{
			if ((listBoxNavigation.TopIndex == (listBoxNavigation.Items.Count - 11)) && (m_totalItems > listBoxNavigation.Items.Count) && (m_GottenItems == false))
			{
				// Set before sending, so further scroll events do nothing until the page arrives
				// and PropertyChanged clears the flag.
				m_GottenItems = true;
				// We hit the bottom scroll thingie, so let's request some mo!
				DriverCommand cmd = new DriverCommand(0, "GET_NEXT", "");
				cmd.AddStaticParameter("FIRST", "NUMBER", m_numTotal.ToString());

				int getAmount = m_totalItems - m_numTotal;
				if (getAmount > 100)
				{
					getAmount = getAmount / 2;
				}
				cmd.AddStaticParameter("NUM", "NUMBER", getAmount.ToString());
				m_driver.DataToDriver(cmd.Data);
			}
		}

		private void listBoxNavigation_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Return or Space act as a double-click on the selected item, and every key release
			// also runs the paging check.
			if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Space))
			{
				listBoxNavigation_DoubleClick(sender, null);
			}

			Check_GetNext();
		}

		/// <summary>
		/// Plays the selected navigation item by its ID but skips IDs -1, -2 and -3. With nothing
		/// selected, it sends INDEX -1. Any exception writes Error into the music header.
		/// </summary>
		private void PlaySelectButton_Click(object sender, System.EventArgs e)
		{
            try
            {
                IPortListItem tempItem = (IPortListItem)listBoxNavigation.SelectedItem;

                if (tempItem != null)
                {
                    if ((tempItem.ID != "-1") && (tempItem.ID != "-2") && (tempItem.ID != "-3"))
                    {
                        DriverCommand cmd = new DriverCommand(0, "SELECT_PLAY", "");
                        cmd.AddStaticParameter("INDEX", "NUMBER", tempItem.ID);
                        m_driver.DataToDriver(cmd.Data);
					}
				}
				else
				{
					DriverCommand cmd = new DriverCommand(0, "SELECT_PLAY", "");
					cmd.AddStaticParameter("INDEX", "NUMBER", "-1");
					m_driver.DataToDriver(cmd.Data);
				}
			}
			catch
			{
				gradientPanel2.Text = "Error";
			}
		}

		/// <summary>
		/// Pressing a scan button by mouse or key sends the START command, and releasing it sends
		/// the matching STOP command.
		/// </summary>
		private void buttonScanFoward_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_driver.DataToDriver(new DriverCommand("START_SCAN_FWD").Data);
		}

		private void buttonScanFoward_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			m_driver.DataToDriver(new DriverCommand("START_SCAN_FWD").Data);
		}

		private void buttonScanReverse_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_driver.DataToDriver(new DriverCommand("START_SCAN_REV").Data);
		}

		private void buttonScanReverse_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			m_driver.DataToDriver(new DriverCommand("START_SCAN_REV").Data);
		}

		private void buttonScanFoward_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			m_driver.DataToDriver(new DriverCommand("STOP_SCAN_FWD").Data);
		}

		private void buttonScanFoward_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_driver.DataToDriver(new DriverCommand("STOP_SCAN_FWD").Data);
		}

		private void buttonScanReverse_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			m_driver.DataToDriver(new DriverCommand("STOP_SCAN_REV").Data);
		}

		private void buttonScanReverse_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_driver.DataToDriver(new DriverCommand("STOP_SCAN_REV").Data);
		}

		/// <summary>
		/// Scrolling and the mouse wheel both run the paging check.
		/// </summary>
		private void listBoxNavigation_ScrollExpanded(object sender, ScrollEventArgsExpanded e)
		{
			Check_GetNext();
		}

		private void MouseWheel_custom(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Check_GetNext();
		}

		/// <summary>
		/// Wired to both Enter and DoubleClick. IDs below 32000 are sent as SELECT_TOP_INDEX with
		/// RESET_DOCK 1, and any other ID goes through listSelect like a navigation item. A
		/// non-numeric ID throws in int.Parse and is swallowed, so nothing is sent.
		/// </summary>
		private void menuListBox_DoubleClick(object sender, System.EventArgs e)
		{
            try
            {
                IPortListItem tempItem = (IPortListItem)menuListBox.SelectedItem;

                if (tempItem != null)
                {
                    if (int.Parse(tempItem.ID) < 32000)
                    {
                        // This is a select top index item
                        DriverCommand cmd = new DriverCommand(0, "SELECT_TOP_INDEX", "");
                        cmd.AddStaticParameter("ITEM_ID", "NUMBER", tempItem.ID);
                        cmd.AddStaticParameter("RESET_DOCK", "NUMBER", "1");
                        m_driver.DataToDriver(cmd.Data);
                    }
                    else
                    {
                        listSelect(tempItem);
                    }
                }
            }
            catch (Exception)
            {
            }
		}

		/// <summary>
		/// Every change of database choice, including the one made in Load, resets the device.
		/// </summary>
		private void DatabaseComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			resetDevice();
		}

		/// <summary>
		/// Empties the navigation list and the paging state before asking for entries under the
		/// chosen letter, so the reply starts a new list. Errors show in the music header.
		/// </summary>
		private void comboBoxAlphaLookup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				clearFields();
				listBoxNavigation.Items.Clear();
				DriverCommand cmd = new DriverCommand(0, "GET_ALPHA_LOOKUP", "");
				cmd.AddStaticParameter("LETTER", "STRING", comboBoxAlphaLookup.SelectedItem.ToString());
				m_driver.DataToDriver(cmd.Data);
			}
			catch
			{
				gradientPanel2.Text = "Error Alpha Lookup";
			}
		}

		/// <summary>
		/// Sends LIST_BACK; any error is shown in the music header instead of being passed on.
		/// </summary>
		private void listBackButton_Click(object sender, System.EventArgs e)
		{
			// Send a command for a list back command
			try
			{
				m_driver.DataToDriver(new DriverCommand("LIST_BACK").Data);
			}
			catch
			{
				gradientPanel2.Text = "Error with Back";
			}
		}

		private void buttonReset_Click(object sender, System.EventArgs e)
		{
			resetDevice();
		}

        /// <summary>
        /// Sends SET_SHUFFLE without a mode. The new mode reaches textBoxShuffle only when the
        /// driver reports shufflemode.
        /// </summary>
        private void buttonToggleShuffle_Click(object sender, EventArgs e)
        {
            m_driver.DataToDriver(new DriverCommand("SET_SHUFFLE").Data);
        }

        /// <summary>
        /// Like the shuffle toggle, textBoxRepeat changes only when a repeatmode property arrives.
        /// </summary>
        private void buttonToggleRepeat_Click(object sender, EventArgs e)
        {
            m_driver.DataToDriver(new DriverCommand("SET_REPEAT").Data);
        }
    }
}
