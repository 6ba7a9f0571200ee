/*
 * Declares two parameterless notification delegates and three user type kinds.
 */
namespace belriro
{
	public delegate void ManagedListChanged();

	internal delegate void SelectedItemChangedHandler();

	public enum UserTypes
	{
		PORTAL,
		STOCK,
		LOCAL
	}
}
