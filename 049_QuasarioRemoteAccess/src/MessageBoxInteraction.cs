/*
 * Implements IUserInteraction with modal Windows Forms message boxes. Ask shows Yes/No buttons and
 * returns true only for Yes, and Tell shows an informational box with an OK button.
 */
using System.Windows.Forms;

namespace Quasario.RemoteAccess
{
    public class MessageBoxInteraction : IUserInteraction
    {
        public IWin32Window Owner { get; set; } = null;

        public bool Ask(string message, string caption)
        {
            return MessageBox.Show(Owner, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public void Tell(string message, string caption)
        {
            MessageBox.Show(Owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
