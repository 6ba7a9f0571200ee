/*
 * Keeps the newest text in view: after every text change the box sends itself the standard
 * vertical-scroll message with the bottom position, through the default window procedure.
 */
using System;
using System.Windows.Forms;

namespace Quasario.Updater
{
    public class RichScrollBox : System.Windows.Forms.TextBox
    {
        private const int         WM_VSCROLL = 277;
        private readonly IntPtr   SB_BOTTOM = new IntPtr(7);
        
        public RichScrollBox()
        {
            this.TextChanged += new EventHandler(ScrollText_TextChanged);
        }
        
        private void ScrollText_TextChanged(object sender, EventArgs e)
        {
            Message msg = Message.Create(this.Handle, WM_VSCROLL, SB_BOTTOM, IntPtr.Zero);
            DefWndProc(ref msg);
        }
    }
}
