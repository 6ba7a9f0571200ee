namespace Quasario.Client
{
	/// <summary>
	/// A place in the project's location tree: the project itself, a site, a building, a floor or
	/// a room (the items that hold other items by where they are).
	/// </summary>
	public abstract class LocationItem : SystemItem
	{
		internal LocationItem(ItemManager manager, int type) : base(manager, type)
		{
		}
	}
}
