using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Media
{
	/// <summary>
	/// Summary description for CDPanel.
	/// </summary>
	public class CDPanel : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView m_trackList;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;

		/// <summary>
		/// Index of the last sorted column. -1 means no column is sorted yet, so the first click on
		/// any column sorts it ascending.
		/// </summary>
		private int				m_sortColumnBottom		= -1;		/// Current sort column for the bottom list

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CDPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Replaces every row with the album's songs. Each row keeps its SongInfo in Tag. info and
		/// info.Songs must not be null.
		/// </summary>
		public void SetInfo(AlbumInfo info)
		{
			m_trackList.Items.Clear();

			foreach (SongInfo song in info.Songs)
			{
				ListViewItem item = new ListViewItem(new string[] {song.Track, song.Name, song.Artist});
				item.Tag = song;
				m_trackList.Items.Add(item);
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_trackList = new System.Windows.Forms.ListView();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// m_trackList
			// 
			this.m_trackList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_trackList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.columnHeader7,
																						  this.columnHeader8,
																						  this.columnHeader9});
			this.m_trackList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_trackList.FullRowSelect = true;
			this.m_trackList.HideSelection = false;
			this.m_trackList.Location = new System.Drawing.Point(0, 0);
			this.m_trackList.Name = "m_trackList";
			this.m_trackList.Size = new System.Drawing.Size(576, 224);
			this.m_trackList.TabIndex = 3;
			this.m_trackList.View = System.Windows.Forms.View.Details;
			this.m_trackList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClickList);
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "#";
			this.columnHeader7.Width = 32;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "Track";
			this.columnHeader8.Width = 212;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Artist";
			this.columnHeader9.Width = 405;
			// 
			// CDPanel
			// 
			this.Controls.Add(this.m_trackList);
			this.Name = "CDPanel";
			this.Size = new System.Drawing.Size(576, 224);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Common event handler for column headers on lists.  Sorts the selected list based on the
		/// column that was clicked on.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnColumnClickList(object sender, ColumnClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			// Clicking a new column starts an ascending sort. Clicking the same column again
			// reverses the direction.
			if (e.Column != m_sortColumnBottom)
			{
				m_sortColumnBottom = e.Column;

				m_trackList.Sorting = SortOrder.Ascending;
			}
			else
			{
				if (m_trackList.Sorting == SortOrder.Ascending)
					m_trackList.Sorting = SortOrder.Descending;
				else
					m_trackList.Sorting = SortOrder.Ascending;
			}

			// Column 0 holds the track number, so it is compared as a number. As text, "10" would
			// sort before "2".
			m_trackList.ListViewItemSorter = new ListViewItemComparer(
				e.Column, m_trackList.Sorting, (e.Column == 0) ? SortType.NUMERIC : SortType.TEXT);

			Cursor.Current = Cursors.Default;
		}
	}
}
