using Quasario.Client;

namespace Quasario.Designer.Programming
{
	// Events
	public delegate void CodeItemOperatorDroppedHandler(CodeItem item, CodeItemData codeItemData); 
}
