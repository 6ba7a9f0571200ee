/*
 * Callback taking an untyped object together with a DSControlType value, so subscribers must cast
 * the object themselves.
 */
namespace Quasario.Designer.Controls
{
	public delegate void SetSystemItemHandler( object o, DSControlType t );
}
