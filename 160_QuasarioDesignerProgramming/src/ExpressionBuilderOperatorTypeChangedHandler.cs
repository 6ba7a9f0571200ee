using System;

namespace Quasario.Designer.Programming
{
	/// <summary>
	/// Delegate for the ActionButtonStateChanged event
	/// </summary>
	public delegate void ExpressionBuilderOperatorTypeChangedHandler(ProgrammingControlButtonState controlState);
}
