/*
 * Pairs display text with an ID; ToString returns ListText, so a list box shows the text while the
 * ID stays attached to the item.
 */
namespace ipod
{
	/// <summary>
	/// Summary description for IPortListItem.
	/// </summary>
	public class IPortListItem
	{
		public string ListText ;
		public string ID ;
		public override string ToString()
		{
			return ListText ;
		}
		public IPortListItem(string InitText, string InitID)
		{
			ListText = InitText ;
			ID = InitID ;
		}
	}
}
