using Quasario.Client;

namespace Quasario.Designer.Programming
{
	// Events
	public delegate void CodeItemModifiedEventHandler( CodeItem item );
}
