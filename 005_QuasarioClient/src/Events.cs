namespace Quasario.Client
{
	#region Delegates

	public delegate void ItemAddedEventHandler(SystemItem item);
	public delegate void ItemChangedEventHandler(SystemItem item);
	public delegate void ItemRemovedEventHandler(SystemItem item);
	/// <summary>
	/// before is the item the moved item now stands before among its new siblings, or null when it is last.
	/// </summary>
	public delegate void ItemMovedEventHandler(SystemItem item, SystemItem oldParent, SystemItem before);
	/// <summary>
	/// The whole item tree was read again (after connecting or Refresh).
	/// </summary>
	public delegate void SystemChangedEventHandler();
	public delegate void InternalMessageEventHandler(string message, object state);

	#endregion
}
