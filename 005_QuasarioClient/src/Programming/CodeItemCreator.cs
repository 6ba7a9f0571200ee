// Written for the programming view: who made a code item, as CodeItem.Creator holds it.
namespace Quasario.Client
{
	/// <summary>
	/// Values of CodeItem.Creator; the programming view shows a library's code items in fuchsia.
	/// </summary>
	public enum CodeItemCreator
	{
		Library = 3
	}
}
