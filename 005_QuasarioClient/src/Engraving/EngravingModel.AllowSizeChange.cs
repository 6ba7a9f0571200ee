// Whether the engraving offers a size to change to (158's EngravingSettings binds the size list's
// Enabled to it).
namespace Quasario.Client
{
	public partial class EngravingModel
	{
		/// <summary>
		/// True when there is more than one size to choose from.
		/// </summary>
		public bool AllowSizeChange
		{
			get { return Sizes != null && Sizes.Length > 1; }
		}
	}
}
