// Written for the build: one queued change of a variable for VariableViewControl's refresh loop.
using BrightIdeasSoftware;

using Quasario.Client;

namespace Quasario.Designer.Variables
{
	/// <summary>
	/// A changed variable and the list (user or system variables) whose row it updates.
	/// </summary>
	internal class VariableRefresh
	{
		public VariableRefresh(ObjectListView listView, Variable modifiedVariable)
		{
			ListView = listView;
			ModifiedVariable = modifiedVariable;
		}

		public ObjectListView ListView { get; private set; }

		public Variable ModifiedVariable { get; private set; }
	}
}
