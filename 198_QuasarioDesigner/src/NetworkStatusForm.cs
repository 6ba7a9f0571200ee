using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Client.Settings;
using Quasario.Designer.Controls;


namespace Quasario.Designer
{
	/// <summary>
	/// Summary description for NetworkStatusForm.
	/// </summary>
	public class OldNetworkStatusForm : SizeManagedForm
	{
		//ListView Building Stuff
		private ImageList			m_stateImageList;
		/// <summary>
		/// A value of -1 means no column has been chosen yet, so the first click on any column
		/// (index 0 or more) always starts ascending.
		/// </summary>
		private int m_ipSortColumn = -1;
		private int m_zigbeeSortColumn = -1;
		/// <summary>
		/// Both lists share this small image list. Index 0 is the generic image added in the
		/// constructor, and UpdateList appends one device image for each new row.
		/// </summary>
		private ImageList m_ipImageList;
		private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private TabControl m_tabControl;
        private TabPage m_ipTab;
        private ColumnHeader columnHeader7;
        private TabPage m_zigbeeTab;
        private Button m_exitButton;
        private Label label1;
        private ColumnHeader columnHeader8;
        private ListView m_ipList;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader10;
        private Label label2;
        private ListView m_zigbeeList;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader13;
        private ColumnHeader columnHeader15;
        private ColumnHeader columnHeader12;
        private ColumnHeader columnHeader14;
        /// <summary>
        /// Enabled in InitializeComponent with a 10000 ms interval; each tick calls RefreshList.
        /// </summary>
        private	Timer			m_timer;
        private	System.ComponentModel.IContainer components;

		///////////////////////////////////////////////////////////////////////////////
		// Constructors
		///////////////////////////////////////////////////////////////////////////////

		public OldNetworkStatusForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Set the icon
            this.Icon = Quasario.Designer.Controls.Utility.LoadApplicationIcon();

			// Put an image in our image list
			m_ipImageList.Images.Add(C4System.Instance.FileManager.LoadImage(@"devices_sm\c4.gif", false, ""));
			
			// Fill our List View
			UpdateList();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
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
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OldNetworkStatusForm));
            this.m_ipList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.m_ipImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_stateImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.m_ipTab = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.m_zigbeeTab = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.m_zigbeeList = new System.Windows.Forms.ListView();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.m_exitButton = new System.Windows.Forms.Button();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.m_timer = new System.Windows.Forms.Timer(this.components);
            this.m_tabControl.SuspendLayout();
            this.m_ipTab.SuspendLayout();
            this.m_zigbeeTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ipList
            // 
            this.m_ipList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ipList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader5,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.m_ipList.FullRowSelect = true;
            this.m_ipList.HideSelection = false;
            this.m_ipList.Location = new System.Drawing.Point(16, 40);
            this.m_ipList.MultiSelect = false;
            this.m_ipList.Name = "m_ipList";
            this.m_ipList.Size = new System.Drawing.Size(672, 344);
            this.m_ipList.SmallImageList = this.m_ipImageList;
            this.m_ipList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_ipList.StateImageList = this.m_stateImageList;
            this.m_ipList.TabIndex = 0;
            this.m_ipList.UseCompatibleStateImageBehavior = false;
            this.m_ipList.View = System.Windows.Forms.View.Details;
            this.m_ipList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClickIP);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Device Name";
            this.columnHeader1.Width = 205;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Connection Name";
            this.columnHeader5.Width = 162;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Address";
            this.columnHeader2.Width = 136;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Port";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Status";
            this.columnHeader4.Width = 84;
            // 
            // m_ipImageList
            // 
            this.m_ipImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.m_ipImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.m_ipImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_stateImageList
            // 
            this.m_stateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_stateImageList.ImageStream")));
            this.m_stateImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_stateImageList.Images.SetKeyName(0, "");
            this.m_stateImageList.Images.SetKeyName(1, "");
            this.m_stateImageList.Images.SetKeyName(2, "");
            // 
            // m_tabControl
            // 
            this.m_tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tabControl.Controls.Add(this.m_ipTab);
            this.m_tabControl.Controls.Add(this.m_zigbeeTab);
            this.m_tabControl.Location = new System.Drawing.Point(8, 8);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new System.Drawing.Size(712, 432);
            this.m_tabControl.TabIndex = 1;
            // 
            // m_ipTab
            // 
            this.m_ipTab.Controls.Add(this.label1);
            this.m_ipTab.Controls.Add(this.m_ipList);
            this.m_ipTab.Location = new System.Drawing.Point(4, 22);
            this.m_ipTab.Name = "m_ipTab";
            this.m_ipTab.Padding = new System.Windows.Forms.Padding(16);
            this.m_ipTab.Size = new System.Drawing.Size(704, 406);
            this.m_ipTab.TabIndex = 0;
            this.m_ipTab.Text = "IP Network";
            this.m_ipTab.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "IP Devices:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_zigbeeTab
            // 
            this.m_zigbeeTab.Controls.Add(this.label2);
            this.m_zigbeeTab.Controls.Add(this.m_zigbeeList);
            this.m_zigbeeTab.Location = new System.Drawing.Point(4, 22);
            this.m_zigbeeTab.Name = "m_zigbeeTab";
            this.m_zigbeeTab.Size = new System.Drawing.Size(704, 406);
            this.m_zigbeeTab.TabIndex = 1;
            this.m_zigbeeTab.Text = "Zigbee Network";
            this.m_zigbeeTab.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(16, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "Zigbee Devices:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_zigbeeList
            // 
            this.m_zigbeeList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_zigbeeList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader11,
            this.columnHeader13,
            this.columnHeader12,
            this.columnHeader14,
            this.columnHeader15});
            this.m_zigbeeList.FullRowSelect = true;
            this.m_zigbeeList.HideSelection = false;
            this.m_zigbeeList.Location = new System.Drawing.Point(16, 40);
            this.m_zigbeeList.MultiSelect = false;
            this.m_zigbeeList.Name = "m_zigbeeList";
            this.m_zigbeeList.Size = new System.Drawing.Size(672, 344);
            this.m_zigbeeList.SmallImageList = this.m_ipImageList;
            this.m_zigbeeList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_zigbeeList.StateImageList = this.m_stateImageList;
            this.m_zigbeeList.TabIndex = 2;
            this.m_zigbeeList.UseCompatibleStateImageBehavior = false;
            this.m_zigbeeList.View = System.Windows.Forms.View.Details;
            this.m_zigbeeList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClickZigBee);
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Device Name";
            this.columnHeader11.Width = 203;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "Address";
            this.columnHeader13.Width = 147;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "Gateway";
            this.columnHeader12.Width = 124;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "Firmware";
            this.columnHeader14.Width = 87;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "Status";
            this.columnHeader15.Width = 82;
            // 
            // m_exitButton
            // 
            this.m_exitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_exitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_exitButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_exitButton.Location = new System.Drawing.Point(644, 448);
            this.m_exitButton.Name = "m_exitButton";
            this.m_exitButton.Size = new System.Drawing.Size(75, 23);
            this.m_exitButton.TabIndex = 2;
            this.m_exitButton.Text = "Exit";
            this.m_exitButton.Click += new System.EventHandler(this.OnClickExit);
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Device Name";
            this.columnHeader6.Width = 205;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Connection";
            this.columnHeader7.Width = 162;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Address";
            this.columnHeader8.Width = 136;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Port";
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Status";
            this.columnHeader10.Width = 84;
            // 
            // m_timer
            // 
            this.m_timer.Enabled = true;
            this.m_timer.Interval = 10000;
            this.m_timer.Tick += new System.EventHandler(this.RefreshList);
            // 
            // OldNetworkStatusForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_exitButton;
            this.ClientSize = new System.Drawing.Size(728, 478);
            this.Controls.Add(this.m_exitButton);
            this.Controls.Add(this.m_tabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "OldNetworkStatusForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Network Status";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.m_tabControl.ResumeLayout(false);
            this.m_ipTab.ResumeLayout(false);
            this.m_zigbeeTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// KeyPreview is set, so the form sees F5 even while a list has focus.
		/// </summary>
		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F5)
				UpdateList();
		}

		/// <summary>
		/// Clicking a new column starts ascending, and clicking the same column again flips the
		/// direction. For example, column 2 gives ascending, column 2 again gives descending, then
		/// column 0 gives ascending. Assigning a new comparer makes the ListView sort again with
		/// that column and order.
		/// </summary>
		private void OnColumnClickIP(object sender, ColumnClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			if (e.Column != m_ipSortColumn)
			{
				m_ipSortColumn = e.Column;
				m_ipList.Sorting = SortOrder.Ascending;
			}
			else
			{
				if (m_ipList.Sorting == SortOrder.Ascending)
					m_ipList.Sorting = SortOrder.Descending;
				else
					m_ipList.Sorting = SortOrder.Ascending;
			}
			m_ipList.ListViewItemSorter = new ListViewItemComparer(e.Column, m_ipList.Sorting);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Works the same way as the IP handler, but keeps its own remembered column, so each list
		/// sorts independently.
		/// </summary>
		private void OnColumnClickZigBee(object sender, ColumnClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			if (e.Column != m_zigbeeSortColumn)
			{
				m_zigbeeSortColumn = e.Column;
				m_zigbeeList.Sorting = SortOrder.Ascending;
			}
			else
			{
				if (m_zigbeeList.Sorting == SortOrder.Ascending)
					m_zigbeeList.Sorting = SortOrder.Descending;
				else
					m_zigbeeList.Sorting = SortOrder.Ascending;
			}
			m_zigbeeList.ListViewItemSorter = new ListViewItemComparer(e.Column, m_zigbeeList.Sorting);
			Cursor.Current = Cursors.Default;
		}

		private void OnClickExit(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Reconciles the rows with the current connection table in three passes: update or drop IP
		/// rows, update or drop Zigbee rows, then add rows for whatever is left. Each matched entry
		/// is removed from the table, which is how the last pass knows which connections are new.
		/// </summary>
		private void UpdateList()
		{
			// Painting is held off while many rows change and turned back on at the end, so both
			// lists repaint once.
			ListViewAPI.SetRedraw(m_ipList, false);
			ListViewAPI.SetRedraw(m_zigbeeList, false);

			// The table is keyed by connection ID, which is the value stored in each row's Tag.
			Hashtable connections = C4System.Instance.BindingManager.GetNetworkConnections();
			// After a row is removed, later rows shift down one place, so i-- revisits the same
			// index. With rows A, B, C and B gone at i=1, i drops to 0 and then returns to 1,
			// which is now C.
			for (int i = 0; i < m_ipList.Items.Count; i++)
			{
				ListViewItem item = m_ipList.Items[i];
				string id = (string)item.Tag;
				Connection connection = connections[id] as Connection;
				if (connection != null)
				{
					string deviceName = connection.Name;
					// The default is "not addressed" with the Warning state image. Only a
					// non-empty address changes this to online (no state image) or offline (Error
					// image).
					string status = "not addressed";
					int stateImageIndex = (int)IListItemEx.StateImage.Warning;

					// Rows whose connection is named "Director" are left untouched and stay in the
					// table; the final pass skips that name as well.
					if (deviceName != "Director")
					{
						if ((connection.Device != null) &&
							(connection.Device.Room != null))
						{
							// The display name becomes "Room -> Device" when the device has a
							// room, for example "Kitchen -> Lamp". It becomes just the device name
							// when there is no room, and stays the connection name when there is
							// no device.
							deviceName = string.Format("{0} -> {1}",
								connection.Device.Room.Name,
								connection.Device.Name);
						}
						else if (connection.Device != null)
						{
							deviceName = string.Format("{0}", connection.Device.Name);
						}
						if (connection.Address.Length > 0)
						{
							status = connection.Connected ? "online" : "offline";
							stateImageIndex = connection.Connected ? 
								(int)IListItemEx.StateImage.None : 
								(int)IListItemEx.StateImage.Error;
						}

						item.SubItems[0].Text = deviceName;
						item.SubItems[1].Text = connection.Name;
						item.SubItems[2].Text = connection.Address;
						item.SubItems[3].Text = connection.Port;
						item.SubItems[4].Text = status;
						item.StateImageIndex = stateImageIndex;
						// Marks the connection as handled so the final pass does not add a second
						// row for it.
						connections.Remove(id);

					}
				}
				else
				{
					item.Remove();
					i--;
				}
			}
			// Zigbee rows follow the same rules without the Director check; their sub-items are
			// Address, Gateway and Firmware.
			for (int i = 0; i < m_zigbeeList.Items.Count; i++)
			{
				ListViewItem item = m_zigbeeList.Items[i];
				string id = (string)item.Tag;
				Connection connection = connections[id] as Connection;
				if (connection != null)
				{
					string deviceName = connection.Name;
					string status = "not addressed";
					int stateImageIndex = (int)IListItemEx.StateImage.Warning;

					if ((connection.Device != null) &&
						(connection.Device.Room != null))
					{
						deviceName = string.Format("{0} -> {1}",
							connection.Device.Room.Name,
							connection.Device.Name);
					}
					else if (connection.Device != null)
					{
						deviceName = string.Format("{0}", connection.Device.Name);
					}
					if (connection.Address.Length > 0)
					{
						status = connection.Connected ? "online" : "offline";
						stateImageIndex = connection.Connected ? 
							(int)IListItemEx.StateImage.None : 
							(int)IListItemEx.StateImage.Error;
					}

					item.SubItems[0].Text = deviceName;
					item.SubItems[1].Text = connection.Address;
					item.SubItems[2].Text = connection.Gateway;
					item.SubItems[3].Text = connection.Firmware;
					item.SubItems[4].Text = status;
					item.StateImageIndex = stateImageIndex;
					connections.Remove(id);

				}
				else
				{
					item.Remove();
					i--;
				}
			}
			// Every entry still in the table has no row yet and gets one, placed in the list that
			// matches its Type.
			foreach (Connection connection in connections.Values)
			{
				string deviceName = connection.Name;
				string status = "not addressed";
				int stateImageIndex = (int)IListItemEx.StateImage.Warning;

				if (deviceName != "Director")
				{
					if ((connection.Device != null) &&
						(connection.Device.Room != null))
					{
						deviceName = string.Format("{0} -> {1}",
							connection.Device.Room.Name,
							connection.Device.Name);
					}
					else if (connection.Device != null)
					{
						deviceName = string.Format("{0}", connection.Device.Name);
					}
					if (connection.Address.Length > 0)
					{
						status = connection.Connected ? "online" : "offline";
						stateImageIndex = connection.Connected ? 
							(int)IListItemEx.StateImage.None : 
							(int)IListItemEx.StateImage.Error;
					}

					ListViewItem newItem = null;
					if (connection.Type == AddressType.ZIGBEE)
					{
						newItem = new ListViewItem( new string[] {	deviceName,
																  connection.Address,
																  connection.Gateway,
																  connection.Firmware,
																  status });
						newItem.StateImageIndex = stateImageIndex;
					}
					else
					{
						// The cell order must match the IP list headers: device, connection name,
						// address, port, status.
						newItem = new ListViewItem( new string[] {	deviceName,
																  connection.Name,
																  connection.Address,
																  connection.Port.ToString(),
																  status } );
						newItem.StateImageIndex = stateImageIndex;
					}

					// A new image is appended for each new row that has a device; rows without a
					// device use index 0.
					if (connection.Device != null)
						newItem.ImageIndex = m_ipImageList.Images.Add(connection.Device.SmallImage,
																	  Color.Transparent);
					else
						newItem.ImageIndex = 0;

					// Storing the ID lets the next UpdateList pass find this row in the table.
					newItem.Tag = connection.ID;
					if (connection.Type == AddressType.ZIGBEE)
						m_zigbeeList.Items.Add(newItem);
					else
						m_ipList.Items.Add(newItem);
				}
			}
			ListViewAPI.SetRedraw(m_ipList, true);
			ListViewAPI.SetRedraw(m_zigbeeList, true);
		}

		/// <summary>
		/// Timer tick handler; the refresh is the same one F5 triggers.
		/// </summary>
		private void RefreshList(object sender, System.EventArgs e)
		{
			UpdateList();
		}
	}

	public class SplashForm : SizeManagedForm
	{
		private System.Windows.Forms.Label m_copyrightLabel;
		private System.Windows.Forms.Label m_composerLabel;
		private System.Windows.Forms.Label m_progressLabel;
		private System.Windows.Forms.Panel panel1;
		private System.ComponentModel.Container components = null;

		public SplashForm()
		{
			InitializeComponent();

			// HOMEENVOY and MCEDESIGNER swap the image. Every other target keeps splash_pro, which
			// InitializeComponent set.
			switch(C4System.Instance.ApplicationTarget())
			{
				case C4System.appTarget.HOMEENVOY:
					BackgroundImage = Properties.Resources.splash_he;
					break;

				case C4System.appTarget.MCEDESIGNER:
					BackgroundImage = Properties.Resources.splash_me;
					break;
				case C4System.appTarget.DIRECTORAGENT:
					break;
				case C4System.appTarget.REVIVE_COMPOSER:
					break;
			}
		
			FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
			char[] splitter = {'.'};
			// The string[] from Split is cast to Object[] through array covariance and then read
			// back as a string.
			Object[] subVersions = (Object[])fileVersionInfo.ProductVersion.Split(splitter);
			string buildNumber = (string)subVersions.GetValue(subVersions.Length - 1);
			m_composerLabel.Text = string.Format("{0} {1}.{2}.{3}, Build {4}",
												 fileVersionInfo.FileDescription,
												 fileVersionInfo.ProductMajorPart,
												 fileVersionInfo.ProductMinorPart,
												 fileVersionInfo.ProductBuildPart,
												 buildNumber);
			m_copyrightLabel.Text = fileVersionInfo.LegalCopyright;
			m_progressLabel.Text = string.Empty;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The handlers added in OnLoad are removed from the shared instance. Otherwise later
				// progress events would reach this disposed form.
				C4System.Instance.ParseConfigDataProgress -= new ParseConfigDataProgressEventHandler(OnProgress);
				C4System.Instance.LocateInstalledComposers -= new LocateInstalledComposersEventHandler(OnLocateComposers);
				// InitializeComponent never assigns components, so it stays null here and the
				// check skips disposal.
				if (components != null)
				{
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
		private void InitializeComponent()
		{
			this.m_copyrightLabel = new System.Windows.Forms.Label();
			this.m_composerLabel = new System.Windows.Forms.Label();
			this.m_progressLabel = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_copyrightLabel
			// 
			this.m_copyrightLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_copyrightLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_copyrightLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_copyrightLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(222)))), ((int)(((byte)(224)))));
			this.m_copyrightLabel.Location = new System.Drawing.Point(12, 57);
			this.m_copyrightLabel.Name = "m_copyrightLabel";
			this.m_copyrightLabel.Size = new System.Drawing.Size(426, 14);
			this.m_copyrightLabel.TabIndex = 2;
			this.m_copyrightLabel.Text = "Copyright";
			this.m_copyrightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_composerLabel
			// 
			this.m_composerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_composerLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_composerLabel.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.m_composerLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(222)), ((System.Byte)(224)));
			this.m_composerLabel.Location = new System.Drawing.Point(12, 17);
			this.m_composerLabel.Name = "m_composerLabel";
			this.m_composerLabel.Size = new System.Drawing.Size(426, 14);
			this.m_composerLabel.TabIndex = 3;
			this.m_composerLabel.Text = "Product 1.0.70.0";
			this.m_composerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_progressLabel
			// 
			this.m_progressLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_progressLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_progressLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.m_progressLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(222)))), ((int)(((byte)(224)))));
			this.m_progressLabel.Location = new System.Drawing.Point(12, 36);
			this.m_progressLabel.Name = "m_progressLabel";
			this.m_progressLabel.Size = new System.Drawing.Size(426, 14);
			this.m_progressLabel.TabIndex = 5;
			this.m_progressLabel.Text = "Loading drivers...";
			this.m_progressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel1
			// 
			this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(68)))), ((int)(((byte)(65)))));
			this.panel1.Controls.Add(this.m_copyrightLabel);
			this.panel1.Controls.Add(this.m_progressLabel);
			this.panel1.Controls.Add(this.m_composerLabel);
			this.panel1.Location = new System.Drawing.Point(0, 210);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(451, 92);
			this.panel1.TabIndex = 6;
			// 
			// SplashForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Gray;
			this.BackgroundImage = global::Quasario.Designer.Properties.Resources.splash_pro;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(450, 300);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SplashForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.OnLoad);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Subscribing on Load rather than in the constructor pairs these handlers with their
		/// removal in Dispose.
		/// </summary>
		private void OnLoad(object sender, EventArgs e)
		{
			C4System.Instance.ParseConfigDataProgress += new ParseConfigDataProgressEventHandler(OnProgress);
			C4System.Instance.LocateInstalledComposers += new LocateInstalledComposersEventHandler(OnLocateComposers);
		}

		/// <summary>
		/// The event may arrive on another thread. In that case BeginInvoke posts the same call to
		/// the UI thread and returns at once without waiting.
		/// </summary>
		private void OnLocateComposers(string message)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new LocateInstalledComposersEventHandler(OnLocateComposers), 
							 new object[] { message });
				return;
			}
			// Update repaints the label immediately, so the text shows even while the UI thread
			// stays busy.
			m_progressLabel.Text = message;
			m_progressLabel.Update();
		}

		private void OnProgress(int current, int total)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ParseConfigDataProgressEventHandler(OnProgress), 
							 new object[] { current, total });
				return;
			}
			// With current 3 and total 40, the label reads "Loading drivers... 3 of 40".
			m_progressLabel.Text = string.Format("Loading drivers... {0} of {1}", current, total);
			m_progressLabel.Update();
		}
	}
}
