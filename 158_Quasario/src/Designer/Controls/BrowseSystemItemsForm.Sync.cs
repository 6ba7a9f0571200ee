using BrightIdeasSoftware;

namespace Quasario.Designer.Controls
{
	public partial class BrowseSystemItemsForm
	{
		/// <summary>
		/// Gives everything under a row of a device tree the row's check state, as ticking a row
		/// in this dialog does (used by other pages' device trees).
		/// </summary>
		public static void SyncChildCheckStates(OLVListItem item, DeviceTree deviceTree)
		{
			if (item == null || deviceTree == null)
				return;
			deviceTree.BeginUpdate();
			try
			{
				SetCheckedBelow(deviceTree, item.RowObject, item.Checked);
			}
			finally
			{
				deviceTree.EndUpdate();
			}
		}

		private static void SetCheckedBelow(DeviceTree deviceTree, object model, bool isChecked)
		{
			foreach (object child in deviceTree.GetChildren(model))
			{
				if (isChecked)
					deviceTree.CheckObject(child);
				else
					deviceTree.UncheckObject(child);
				SetCheckedBelow(deviceTree, child, isChecked);
			}
		}
	}
}
