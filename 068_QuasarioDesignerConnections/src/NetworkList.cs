/*
 * A borderless, headerless single-column details list of networks whose one column is resized to
 * fill the list's width.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Designer.Connections
{
	public class NetworkList : ListView
	{
		private ColumnHeader columnHeader1;

		public NetworkList()
		{
			InitializeComponent();
		}

		void InitializeComponent()
		{
			columnHeader1 = new ColumnHeader();
			columnHeader1.Text = "Network";
			columnHeader1.Width = 150;
			this.BorderStyle = BorderStyle.None;
			this.Columns.AddRange(new ColumnHeader[] { columnHeader1 });
			this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.HeaderStyle = ColumnHeaderStyle.None;
			this.MultiSelect = false;
			this.Size = new Size(144, 288);
			this.View = View.Details;
			this.Resize += new EventHandler(OnResizeList);
		}

		void OnResizeList(object sender, EventArgs e)
		{
			if (columnHeader1 != null)
			{
				// Each resize sets the column to the display width, so the column spans the
				// visible area.
				columnHeader1.Width = this.DisplayRectangle.Width;
				this.HeaderStyle = ColumnHeaderStyle.Clickable;
				this.HeaderStyle = ColumnHeaderStyle.None;
			}
		}
	}
}
