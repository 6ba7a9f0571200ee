// The state images of the status lists.
namespace Quasario.Designer.Controls
{
	/// <summary>
	/// A list row that shows a state image beside its text.
	/// </summary>
	public interface IListItemEx
	{
		/// <summary>
		/// Index of the row's image in the list's state image list: the warning image is first,
		/// the error image second, and None shows no image.
		/// </summary>
		public enum StateImage
		{
			None = -1,
			Warning = 0,
			Error = 1,
		}
	}
}
