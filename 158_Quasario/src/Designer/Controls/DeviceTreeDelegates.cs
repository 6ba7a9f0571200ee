// The delegates of the system item trees, which DeviceTreeSearch and the browse forms pass as
// callbacks to DeviceTree.Initialize.
using System.Collections;
using Quasario.Client;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// Asked for each item the tree is about to add; returning false leaves the item (and its
	/// children) out.
	/// </summary>
	public delegate bool AddItemCallback(SystemItem item);

	/// <summary>
	/// Raised with the objects that are expanded after the user opens or closes a branch.
	/// </summary>
	public delegate void ExpandedObjectsChangedEventHandler(ArrayList expandedObjects);

	/// <summary>
	/// Raised after the tree has been rebuilt or refiltered.
	/// </summary>
	public delegate void DeviceTreeChangedEventHandler();
}
