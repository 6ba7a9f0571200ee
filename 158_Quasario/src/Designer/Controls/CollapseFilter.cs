// Which branches DeviceTree.CollapseObjectsByFilter folds.
namespace Quasario.Designer.Controls
{
	public enum CollapseFilter
	{
		/// <summary>Fold every room, so only the building levels and rooms show.</summary>
		Rooms,
		/// <summary>Fold every device, so rooms show their devices but not the devices' children.</summary>
		Devices,
	}
}
