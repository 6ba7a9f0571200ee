using BrightIdeasSoftware;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Designer.Connections
{
	public class OLVRowDropSink : SimpleDropSink
	{
		/// <summary>
		/// Calculate the bounds of the drop target taking into account things like whether or not its a group
		/// and whether or not we're drawing between items (not on them).
		/// </summary>
		/// <param name="item"></param>
		/// <param name="subItem"></param>
		/// <returns>The bounds of the target</returns>
		protected override Rectangle CalculateDropTargetRectangle(OLVListItem item, int subItem)
		{
			Rectangle columnBounds = ListView.CalculateCellTextBounds(item, 0);
			// Spans from the first cell to the last sub-item's cell so the whole row is
			// highlighted, whichever subItem is hovered. For example, first X 4 and last X 300
			// with width 80 gives X 4, width 380.
			Rectangle correspondingLastRectangle = ListView.CalculateCellTextBounds(item, item.SubItems.Count - 1);

			return new Rectangle(columnBounds.X, columnBounds.Y,
								 correspondingLastRectangle.X + correspondingLastRectangle.Width, correspondingLastRectangle.Height);
		}

	}
}
