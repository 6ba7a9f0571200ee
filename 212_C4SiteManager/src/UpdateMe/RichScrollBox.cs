// Stand-in for RichScrollBox: the updater's read-only output box, a RichTextBox that keeps the newest line in view.
using System.Windows.Forms;

namespace UpdateMe
{
	/// <summary>
	/// Output box of the updater window: text appended to it is scrolled into view.
	/// </summary>
	public class RichScrollBox : System.Windows.Forms.RichTextBox
	{
		public new void AppendText(string text)
		{
			base.AppendText(text);
			this.SelectionStart = this.TextLength;
			this.ScrollToCaret();
		}
	}
}
