// The kind of a DSItem.
namespace Quasario.Designer.Controls
{
	/// <summary>
	/// What a DSItem row stands for. The DSTYPE_ names are the older spellings of the same kinds.
	/// </summary>
	public enum DSItemType
	{
		Unknown,
		Project,
		Room,
		Item,
		Agent,
		Event,
		Binding,
		RoomBindings,
		UnknownDevice,
		CodeItem,
		Trigger,

		DSTYPE_UNKNOWN = Unknown,
		DSTYPE_PROJECT = Project,
		DSTYPE_ROOM = Room,
		DSTYPE_DEVICE = Item,
		DSTYPE_CODEITEM = CodeItem,
		DSTYPE_TRIGGER = Trigger,
	}
}
