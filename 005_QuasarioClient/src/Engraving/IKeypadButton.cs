using System.Drawing;

namespace Quasario.Client
{
	/// <summary>
	/// A keypad button's picture as the engraving editors preview it.
	/// </summary>
	public interface IKeypadButton
	{
		/// <summary>
		/// The button's engraving (lines separated by "\n").
		/// </summary>
		string Engraving { get; set; }

		/// <summary>
		/// The button drawn with its engraving, finish, alignment and text size.
		/// </summary>
		Bitmap GetKeypadButtonImage();
	}
}
