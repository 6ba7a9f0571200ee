/*
 * TextBox that keeps its view scrolled to the last line whenever its text changes.
 */
using System;
using System.Windows.Forms;

public class RichScrollBox : TextBox
{
    private const int WM_VSCROLL = 277;
    private readonly IntPtr SB_BOTTOM = new IntPtr(7);
    public RichScrollBox()
    {
        this.TextChanged += new EventHandler(ScrollText_TextChanged);
    }

    private void ScrollText_TextChanged(object sender, EventArgs e)
    {
        // Builds a vertical-scroll request aimed at this control's own window handle.
        Message message = Message.Create(this.Handle, WM_VSCROLL, SB_BOTTOM, IntPtr.Zero);

        // DefWndProc hands the message to the native default handler, which moves the view to the
        // bottom.
        this.DefWndProc(ref message);
    }
}
