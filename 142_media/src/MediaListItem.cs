/*
 * A list entry whose ListText is shown by the ListBox through ToString, with an ID alongside it.
 */
namespace media
{
	/// <summary>
	/// Summary description for ListItem.
	/// </summary>
	public class MediaListItem
	{
		public string ListText;
		public string ID;
		
		public override string ToString()
		{
			return this.ListText;
		}

		public MediaListItem(string InitText, string InitID)
		{
			ListText = InitText;
			ID = InitID;
		}
	}
}
