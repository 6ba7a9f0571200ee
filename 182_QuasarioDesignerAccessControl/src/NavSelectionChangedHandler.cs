/*
 * Declares an internal callback type that receives a selected item as an object.
 */
using Quasario;

namespace Quasario.Designer.AccessControl
{
	internal delegate void NavSelectionChangedHandler(object item);
}
