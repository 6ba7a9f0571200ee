/*
 * Keeps a rich text box scrolled to its end: each time its text changes, a vertical-scroll message
 * asking for the bottom is handed straight to the default window procedure.
 */
using System;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
    public class RichScrollBox : RichTextBox
    {
        private const int WM_VSCROLL = 277;
        private readonly IntPtr SB_BOTTOM = new IntPtr(7);

        public RichScrollBox()
        {
            this.TextChanged += ScrollText_TextChanged;
        }

        private void ScrollText_TextChanged(object sender, System.EventArgs e)
        {
            Message message = Message.Create(this.Handle, WM_VSCROLL, SB_BOTTOM, IntPtr.Zero);
            this.DefWndProc(ref message);
        }
    }
}
