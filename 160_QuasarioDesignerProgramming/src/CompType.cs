// Written for the build: the code item types the comment and delay editors give their data, as
// code item type numbers (a delay is a command).
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Programming
{
	/// <summary>
	/// The kinds of code item the comment and delay editors make; each value is the CodeItemType
	/// it is stored as.
	/// </summary>
	internal enum CompType
	{
		Delay = CodeItemType.Command,
		Comment = CodeItemType.Comment
	}
}
