/*
 * Lists update and sync choices; Unknown comes first and so equals zero, the default of any unset
 * field.
 */
using Quasario.Client;

namespace Quasario.Designer.Controls
{
	public enum UpdateOptions
	{
		Unknown,
		Update,
		SyncNewest,
		SyncLocal,
		SyncController,
		ReplaceObsolete
	}
}
