/*
 * Pairs a display name with an id; ToString returns only the name, so any control that shows items
 * through ToString displays the name alone.
 */
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common;
using Quasario.Common.Driver;
using log4net;

namespace belmedex
{
	#region PageBookmark class
	internal class BookMarkData
	{
		public string name;
		public string id;

		public BookMarkData( string in_name, string in_id )
		{
			name	= in_name;
			id		= in_id;
		}

		public override string ToString()
		{
			return name;
		}
	}
	#endregion
}
