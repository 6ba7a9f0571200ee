/*
 * Callback passing nested string dictionaries, where each outer key maps to its own inner
 * key/value table.
 */
using System.Collections.Generic;

namespace Quasario.Designer.Controls
{
	public delegate void SettingsChangedEventHandler( Dictionary<string, Dictionary<string, string>> settings );
}
