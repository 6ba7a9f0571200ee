using Quasario.Client;

namespace Quasario.Designer.Programming
{
	// Events
	public delegate void EditCodeItemExpressionHandler(CodeItem item);
}
