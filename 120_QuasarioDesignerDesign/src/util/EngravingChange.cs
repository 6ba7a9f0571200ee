/*
 * Records one button's engraving edit: its identity and size, the original engraving and a mutable
 * new engraving. The button counts as changed when the two engravings differ.
 */
namespace Quasario.Designer.Design.util
{
	public class EngravingChange
	{
		public string Name { get; }
		public int Index { get; }
		public int ButtonId { get; }
		public int ButtonSize { get; }
		public string OriginalEngraving { get; }
		public string NewEngraving { get; set; }

		public EngravingChange(int index, int buttonId, int buttonSize, string name, string originalEngraving, string newEngraving)
		{
			Index = index;
			ButtonId = buttonId;
			ButtonSize = buttonSize;
			Name = name;
			OriginalEngraving = originalEngraving;
			NewEngraving = newEngraving;
		}
	}
}
