namespace Quasario.NetworkTools
{
	/// <summary>
	/// An EmberNet node's upgrade state, as the Director's upgrade info numbers it ("status").
	/// </summary>
	public enum ZProStatus
	{
		Unknown = 0,
		Ready,
		Reflashing
	}
}
