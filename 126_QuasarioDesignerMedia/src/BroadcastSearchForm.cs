/*
 * Searches broadcast lineups by zip code, lets the user pick a provider lineup, lists its
 * stations, and bulk-adds the checked stations to the device. Search calls the V2 lineup service
 * when the device's search type maps to a V2 type, and the V1 service otherwise. Either lineup
 * callback fills the provider combo and selects index 0, which raises OnProviderChanged to fetch
 * that lineup's stations; OnStationsResults then fills the list. Web callbacks re-post themselves
 * to the UI thread, and they return early once Dispose has set m_aborting.
 */
using Quasario.Client;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Designer.Media
{
	public class BroadcastSearchForm : Quasario.Client.Settings.SizeManagedForm
	{
		private Panel m_searchPanel;
		private ProgressBar m_progressBar;
		private ListView m_list;
		private Label label1;
		private Button m_searchButton;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private Button m_okButton;
		/// <summary>
		/// Handle of the latest web call; Search, OnProviderChanged and Dispose abort it before it
		/// is replaced or the form goes away.
		/// </summary>
		private IAsyncResult m_asyncResult;

		private Timer m_searchTimer;
		private IContainer components;
		private Button m_cancelButton;
		private ColumnHeader columnHeader4;
		private ColumnHeader columnHeader6;
		private ComboBox m_providerComboBox;
		private BroadcastSearchForm.NumericTextBox m_zipBox;
		private Label label2;
		private Label label3;

		/// <summary>
		/// Set in Dispose so that callbacks arriving later return without touching disposed
		/// controls.
		/// </summary>
		private bool m_aborting;
		private Device m_device;

		/// <summary>
		/// -1 means no column has been sorted yet, so the first click on any column sorts
		/// ascending.
		/// </summary>
		private int m_sortColumn = -1;
		private Button m_selectAllButton;
		private ImageList m_imageList;

		/// <summary>
		/// Adding ES_NUMBER to the window style at creation makes the native edit control refuse
		/// non-digit keystrokes.
		/// </summary>
		private class NumericTextBox : TextBox
		{
			private const int ES_NUMBER = 8192;

			public NumericTextBox()
			{
			}

			protected override CreateParams CreateParams
			{
				get
				{
					CreateParams cp = base.CreateParams;
					cp.Style = cp.Style | ES_NUMBER;
					return cp;
				}
			}
		}
		/// <summary>
		/// Wraps either a V1 or a V2 lineup so both kinds can sit in the same combo box; each
		/// constructor sets just one field, and ToString gives the combo's display text, preferring
		/// V2.
		/// </summary>
		private class LineupObject
		{
			public Client.MediaWebService.Lineup LineupV1;
			public Client.MediaV2.Lineup LineupV2;

			public LineupObject(Client.MediaWebService.Lineup lineup)
			{
				LineupV1 = lineup;
			}

			public LineupObject(Client.MediaV2.Lineup lineup)
			{
				LineupV2 = lineup;
			}

			public override string ToString()
			{
				if (LineupV2 != null)
					return this.LineupV2.Name;
                else
					return this.LineupV1.Name;
			}
		}
		/// <summary>
		/// The zip box is prefilled from the system root; the provider combo and Select All stay
		/// disabled until results arrive.
		/// </summary>
		public BroadcastSearchForm(Device device)
		{
			InitializeComponent();

			this.m_zipBox.Text = Client.C4System.Instance.SystemRoot.ZipCode;
			m_device = device;
			m_providerComboBox.Enabled = false;
			m_selectAllButton.Enabled = false;
		}

		/// <summary>
		/// Aborts the pending call and clears any other outstanding calls before raising
		/// m_aborting.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(m_asyncResult != null)
					Client.C4System.Instance.MediaManager.Webservice.Abort(m_asyncResult, true);
				Client.C4System.Instance.MediaManager.Webservice.ClearOutstandingCalls();
				m_aborting = true;
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_searchPanel = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.m_progressBar = new System.Windows.Forms.ProgressBar();
			this.m_list = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.m_imageList = new System.Windows.Forms.ImageList(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.m_searchButton = new System.Windows.Forms.Button();
			this.m_providerComboBox = new System.Windows.Forms.ComboBox();
			this.m_zipBox = new BroadcastSearchForm.NumericTextBox();
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_searchTimer = new System.Windows.Forms.Timer(this.components);
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.m_selectAllButton = new System.Windows.Forms.Button();
			this.m_searchPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_searchPanel
			// 
			this.m_searchPanel.BackColor = System.Drawing.Color.White;
			this.m_searchPanel.Controls.Add(this.label3);
			this.m_searchPanel.Controls.Add(this.label2);
			this.m_searchPanel.Controls.Add(this.m_progressBar);
			this.m_searchPanel.Controls.Add(this.m_list);
			this.m_searchPanel.Controls.Add(this.label1);
			this.m_searchPanel.Controls.Add(this.m_searchButton);
			this.m_searchPanel.Controls.Add(this.m_providerComboBox);
			this.m_searchPanel.Controls.Add(this.m_zipBox);
			this.m_searchPanel.Location = new System.Drawing.Point(13, 16);
			this.m_searchPanel.Name = "m_searchPanel";
			this.m_searchPanel.Size = new System.Drawing.Size(720, 472);
			this.m_searchPanel.TabIndex = 1;
			this.m_searchPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintPanel);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(232, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 24);
			this.label3.TabIndex = 7;
			this.label3.Text = "Provider:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(16, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(24, 24);
			this.label2.TabIndex = 6;
			this.label2.Text = "Zip:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_progressBar
			// 
			this.m_progressBar.Location = new System.Drawing.Point(144, 53);
			this.m_progressBar.Name = "m_progressBar";
			this.m_progressBar.Size = new System.Drawing.Size(560, 16);
			this.m_progressBar.TabIndex = 4;
			this.m_progressBar.Visible = false;
			// 
			// m_list
			// 
			this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader6});
			this.m_list.HideSelection = false;
			this.m_list.Location = new System.Drawing.Point(16, 80);
			this.m_list.Name = "m_list";
			this.m_list.Size = new System.Drawing.Size(688, 344);
			this.m_list.SmallImageList = this.m_imageList;
			this.m_list.TabIndex = 5;
			this.m_list.UseCompatibleStateImageBehavior = false;
			this.m_list.View = System.Windows.Forms.View.Details;
			this.m_list.CheckBoxes = true;
			this.m_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
			this.m_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownList);
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Name";
			this.columnHeader2.Width = 176;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Channel #";
			this.columnHeader1.Width = 73;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Description";
			this.columnHeader3.Width = 230;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Genre";
			this.columnHeader4.Width = 96;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Audio Only";
			this.columnHeader6.Width = 79;
			// 
			// m_imageList
			// 
			this.m_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.m_imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 24);
			this.label1.TabIndex = 3;
			this.label1.Text = "Search Results";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_searchButton
			// 
			this.m_searchButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_searchButton.Location = new System.Drawing.Point(128, 16);
			this.m_searchButton.Name = "m_searchButton";
			this.m_searchButton.Size = new System.Drawing.Size(75, 23);
			this.m_searchButton.TabIndex = 2;
			this.m_searchButton.Text = "Search";
			this.m_searchButton.Click += new System.EventHandler(this.OnClickSearch);
			// 
			// m_providerComboBox
			// 
			this.m_providerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_providerComboBox.Location = new System.Drawing.Point(288, 16);
			this.m_providerComboBox.Name = "m_providerComboBox";
			this.m_providerComboBox.Size = new System.Drawing.Size(416, 21);
			this.m_providerComboBox.TabIndex = 1;
			this.m_providerComboBox.SelectedIndexChanged += new System.EventHandler(this.OnProviderChanged);
			// 
			// m_zipBox
			// 
			this.m_zipBox.Location = new System.Drawing.Point(48, 16);
			this.m_zipBox.Name = "m_zipBox";
			this.m_zipBox.Size = new System.Drawing.Size(72, 20);
			this.m_zipBox.TabIndex = 0;
			this.m_zipBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownSearch);
			// 
			// m_okButton
			// 
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_okButton.Location = new System.Drawing.Point(576, 504);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new System.Drawing.Size(75, 23);
			this.m_okButton.TabIndex = 2;
			this.m_okButton.Text = "OK";
			this.m_okButton.Click += OnClickFinished;
			// 
			// m_searchTimer
			// 
			this.m_searchTimer.Interval = 1000;
			this.m_searchTimer.Tick += new System.EventHandler(this.OnSearchTimerTick);
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cancelButton.Location = new System.Drawing.Point(656, 504);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
			this.m_cancelButton.TabIndex = 3;
			this.m_cancelButton.Text = "Cancel";
			// 
			// m_selectAllButton
			// 
			this.m_selectAllButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_selectAllButton.Location = new System.Drawing.Point(13, 504);
			this.m_selectAllButton.Name = "m_selectAllButton";
			this.m_selectAllButton.Size = new System.Drawing.Size(75, 23);
			this.m_selectAllButton.TabIndex = 4;
			this.m_selectAllButton.Text = "Select All";
			this.m_selectAllButton.Click += new System.EventHandler(this.OnClickSelectAll);
			// 
			// BroadcastSearchForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(746, 534);
			this.Controls.Add(this.m_selectAllButton);
			this.Controls.Add(this.m_cancelButton);
			this.Controls.Add(this.m_okButton);
			this.Controls.Add(this.m_searchPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BroadcastSearchForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Search";
			this.m_searchPanel.ResumeLayout(false);
			this.m_searchPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// The gradient is sized to the form's client rectangle but fills the panel's rectangle,
		/// and a one-pixel border is then drawn on all four sides.
		/// </summary>
		private void OnPaintPanel(object sender, PaintEventArgs e)
		{
			Color borderColor = Quasario.Designer.Controls.Scheme.BorderColor;
			Control control = sender as Control;
			
			Color fillColor1 = Color.FromArgb(252, 252, 254);
			Color fillColor2 = Color.FromArgb(244, 243, 238);
			using(Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(this.ClientRectangle, fillColor1, fillColor2, System.Drawing.Drawing2D.LinearGradientMode.Vertical))
			{
				e.Graphics.FillRectangle(brush, control.ClientRectangle);
			}
			ControlPaint.DrawBorder(e.Graphics, control.ClientRectangle,	borderColor, 1, ButtonBorderStyle.Solid,
				borderColor, 1, ButtonBorderStyle.Solid,
				borderColor, 1, ButtonBorderStyle.Solid,
				borderColor, 1, ButtonBorderStyle.Solid);
		}

		/// <summary>
		/// Enter in the zip box runs the same search as the Search button.
		/// </summary>
		private void OnKeyDownSearch(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				this.OnClickSearch(null, null);
			}
		}

		private void OnClickSearch(object sender, EventArgs e)
		{
			Search();
		}
		/// <summary>
		/// Maps the device's search type string to a V2 lineup type, for example "DISH" gives
		/// SATELLITE and returns true. FM, AM, XM and SIRIUS return false with the ref value
		/// untouched, so the caller falls back to the V1 service; any unlisted string maps to ALL.
		/// </summary>
		private bool ConvertDeviceTypeToSearchType(string lineupType, ref Client.MediaV2.LineupTypeV2 lineupTypeV2)
		{
			if (lineupType == "CABLE")
			{
				lineupTypeV2 = Client.MediaV2.LineupTypeV2.CABLE;
				return true;
			}
			else if (lineupType == "DIRECTV" || lineupType == "DISH" || lineupType == "SATELLITE_VIDEO")
            {
				lineupTypeV2 = Client.MediaV2.LineupTypeV2.SATELLITE;
				return true;
            }
			else if(lineupType == "OFF_AIR_BROADCAST")
            {
				lineupTypeV2 = Client.MediaV2.LineupTypeV2.ANTENNA;
				return true;
            }
			else if (lineupType == "FM" || lineupType == "AM" || lineupType == "XM" || lineupType == "SIRIUS")
			{
				// we don't support all of these in lineupV2
				return false;
			}

			// any other device type searches all lineup types
			lineupTypeV2 = Client.MediaV2.LineupTypeV2.ALL;
			return true;

		}

		private void Search()
		{
			// An empty zip does nothing at all, so no call is started and the UI is not reset.
			if(this.m_zipBox.Text == "")
			{
				return;
			}

			string zip = this.m_zipBox.Text;
			// Resets the UI to a waiting state: the progress bar restarts, the list and its icons
			// are cleared, and the timer starts animating.
			m_progressBar.Show();
			m_progressBar.Value = m_progressBar.Minimum;
			m_searchTimer.Enabled = true;
			m_list.Items.Clear();
			m_list.SmallImageList.Images.Clear();
			m_selectAllButton.Enabled = false;
			if(m_asyncResult != null)
				Client.C4System.Instance.MediaManager.Webservice.Abort(m_asyncResult, true);
			
			// disable lineup dropdown until new lineups are returned from the web service
			m_providerComboBox.Items.Clear();
			m_providerComboBox.Enabled = false;
			m_providerComboBox.Text = "";

			// first try to convert the device type to a valid webservice_v2 type, and if that type exists, then call web service v2
			Client.MediaV2.LineupTypeV2 search_type = Client.MediaV2.LineupTypeV2.ALL;
			if(ConvertDeviceTypeToSearchType(m_device.BroadcastSearchType, ref search_type))
            {
				// OnLineupsResultsV2 receives the result; the V1 branch below passes the raw
				// search type string to OnLineupsResults instead.
				m_asyncResult = Client.C4System.Instance.MediaManager.Webservice.GetLineupsV2(zip, search_type, new Client.LineupsAsyncCallbackV2(OnLineupsResultsV2));
			}
			else
            {
				string search_type_v1 = m_device.BroadcastSearchType;
				m_asyncResult = Client.C4System.Instance.MediaManager.Webservice.GetLineups(zip, search_type_v1, new Client.LineupsAsyncCallback(OnLineupsResults));
			}
		}

		/// <summary>
		/// Also runs when a lineup callback sets SelectedIndex to 0, so the first lineup's stations
		/// load without a click. The V2 or V1 station call is chosen by which lineup the
		/// LineupObject holds, and both feed OnStationsResults.
		/// </summary>
		private void OnProviderChanged(object sender, EventArgs e)
		{
			LineupObject lineup = this.m_providerComboBox.SelectedItem as LineupObject;
			m_progressBar.Show();
			m_progressBar.Value = m_progressBar.Minimum;
			m_providerComboBox.Enabled = false;
			m_searchTimer.Enabled = true;
			m_list.Items.Clear();
			m_list.SmallImageList.Images.Clear();
			m_selectAllButton.Enabled = false;
			if(m_asyncResult != null)
				Client.C4System.Instance.MediaManager.Webservice.Abort(m_asyncResult, true);
			if (lineup.LineupV2 != null)
				m_asyncResult = Client.C4System.Instance.MediaManager.Webservice.GetStationsV2(lineup.LineupV2.LineupID, new Client.MediaCallback(OnStationsResults));
			else
				m_asyncResult = Client.C4System.Instance.MediaManager.Webservice.GetStations(lineup.LineupV1.LineupID, new Client.MediaCallback(OnStationsResults));

		}

		/// <summary>
		/// Ticks every 1000 ms and steps the bar by one, wrapping back to Minimum at Maximum, so
		/// the bar loops while the call is pending.
		/// </summary>
		private void OnSearchTimerTick(object sender, EventArgs e)
		{
			if(this.m_progressBar.Value < this.m_progressBar.Maximum)
			{
				this.m_progressBar.Value++;
			}
			else
			{
				this.m_progressBar.Value = this.m_progressBar.Minimum;
			}
		}
		#region Webservice Callback
		/// <summary>
		/// Callback from web method with lineup search results.
		/// </summary>
		/// <param name="lineupsResult">The result outcome.</param>
		private void OnLineupsResults(Quasario.Client.MediaWebService.LineupsResult lineupsResult)
		{
			if(this.m_aborting)
			{
				return;
			}
			if(this.InvokeRequired)
			{
				// Re-posts the same method with the same argument on the UI thread, where
				// InvokeRequired is false and the work proceeds.
				this.BeginInvoke(new LineupsAsyncCallback(this.OnLineupsResults), new object[]{lineupsResult});
				return;
			}
			m_progressBar.Hide();
			this.m_searchTimer.Enabled = false;
			this.Update();
			Cursor.Current = Cursors.WaitCursor;

			m_providerComboBox.Items.Clear();
			m_providerComboBox.Text = "";
			// A null result or null lineups leaves the combo empty and disabled, so no station
			// fetch follows.
			if (lineupsResult != null && lineupsResult.Lineups != null)
			{
				foreach(Client.MediaWebService.Lineup lineup in lineupsResult.Lineups)
				{
					m_providerComboBox.Items.Add(new LineupObject(lineup));				
				}
			}
			
			// allow combobox to be active again
			if(m_providerComboBox.Items.Count > 0)
			{
				m_providerComboBox.Enabled = true;
				// Setting the index raises SelectedIndexChanged, which starts the station fetch
				// for this lineup.
				m_providerComboBox.SelectedIndex = 0;
			}

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Callback from web method with lineup search results.
		/// </summary>
		/// <param name="lineupsResult">The result outcome.</param>
		private void OnLineupsResultsV2(Client.MediaV2.LineupsResult lineupsResult)
		{
			if (this.m_aborting)
			{
				return;
			}
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new LineupsAsyncCallbackV2(this.OnLineupsResultsV2), new object[] { lineupsResult });
				return;
			}
			m_progressBar.Hide();
			this.m_searchTimer.Enabled = false;
			this.Update();
			Cursor.Current = Cursors.WaitCursor;

			m_providerComboBox.Items.Clear();
			m_providerComboBox.Text = "";
			if (lineupsResult.Lineups != null)
			{
				foreach (Client.MediaV2.Lineup lineup in lineupsResult.Lineups)
				{
					m_providerComboBox.Items.Add(new LineupObject(lineup));
				}
			}

			// allow combobox to be active again
			if (m_providerComboBox.Items.Count > 0)
			{
				m_providerComboBox.Enabled = true;
				// As in the V1 callback, this selection triggers OnProviderChanged.
				m_providerComboBox.SelectedIndex = 0;
			}

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Callback from web method with station search results.
		/// </summary>
		/// <param name="list">The results from the search, an ArrayList of BroadcastInfo objects</param>
		private void OnStationsResults(ArrayList list)
		{
			if(this.m_aborting)
			{
				return;
			}

			if(this.InvokeRequired)
			{
				this.BeginInvoke(new MediaCallback(this.OnStationsResults), new object[]{list});
				return;
			}
			m_progressBar.Hide();

			// The combo is re-enabled only when there are lineups to choose from.
			if (m_providerComboBox.Items.Count > 0)
			{
				m_providerComboBox.Enabled = true;
			}
			this.m_searchTimer.Enabled = false;
			this.Update();
			Cursor.Current = Cursors.WaitCursor;

			// Sorting is turned off so items keep the service's order; a later column click
			// applies sorting again.
			this.m_list.Sorting = SortOrder.None;
			if(list != null)
			{
				foreach(BroadcastInfo station in list)
				{
					if(station != null)
					{
						// Sub-items follow the header order: Name, Channel # (taken from
						// Location), Description, Genre, Audio Only.
						ListViewItem item = new ListViewItem(new string[] {station.Name,
							station.Location,
							station.Description, 
							station.Genre,
							station.AudioOnly.ToString()});
						if(station.Image != null)
						{
							// Images.Add returns the new icon's index; the image list is cleared
							// on every new search, so indices restart at zero.
							item.ImageIndex = this.m_list.SmallImageList.Images.Add(station.Image, Color.Transparent);
						}
						item.Tag = station;
						m_list.Items.Add(item);
						// Select All becomes usable once at least one non-null station is listed.
						this.m_selectAllButton.Enabled = true;	
					}
				}
			}
			
			Cursor.Current = Cursors.Default;
		}
		#endregion

		/// <summary>
		/// Collects the BroadcastInfo tag of each checked item and bulk-adds them to the device by
		/// its ID; the list is passed even when nothing is checked.
		/// </summary>
		private void OnClickFinished(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			ArrayList list = new ArrayList();
			foreach(ListViewItem viewItem in m_list.CheckedItems)
			{
				Client.BroadcastInfo station = viewItem.Tag as Client.BroadcastInfo;
				if(station != null)
				{
					list.Add(station);	
				}
			}
			C4System.Instance.MediaManager.BulkAddBroadcastMedia(m_device.ID, list);
			Cursor.Current = Cursors.Default;
			this.Close();
		}

		/// <summary>
		/// A new column sorts ascending; clicking the same column again flips between ascending and
		/// descending.
		/// </summary>
		private void OnColumnClick(object sender, ColumnClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			if(e.Column != m_sortColumn)
			{
				m_sortColumn = e.Column;
				this.m_list.Sorting = SortOrder.Ascending;
			}
			else
			{
				if (this.m_list.Sorting == SortOrder.Ascending)
					this.m_list.Sorting = SortOrder.Descending;
				else
					this.m_list.Sorting = SortOrder.Ascending;
			}

			// Column 1 (Channel #) compares as integers, so 9 sorts before 10; every other column
			// compares as strings.
			m_list.ListViewItemSorter = new Quasario.Designer.Controls.ListViewItemComparer(e.Column, m_list.Sorting, (e.Column == 1) ? Quasario.Designer.Controls.SortType.Int : Quasario.Designer.Controls.SortType.String );

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Ctrl+A only highlights items; it does not check them, and only checked items are added
		/// on OK.
		/// </summary>
		private void OnKeyDownList(object sender, KeyEventArgs e)
		{
			if(e.Control && (e.KeyCode == Keys.A))
			{
				foreach(ListViewItem item in m_list.Items)
				{
					item.Selected = true;
				}
			}
		}

		/// <summary>
		/// Toggles every item to the opposite of the first item's state; with three items and the
		/// first checked, all three become unchecked.
		/// </summary>
		private void OnClickSelectAll(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			
			if(m_list.Items.Count > 0)
			{
				bool state = !m_list.Items[0].Checked;
				foreach(ListViewItem item in m_list.Items)
				{
					item.Checked = state;
				}
			}
			Cursor.Current = Cursors.Default;
		}
	}
}
