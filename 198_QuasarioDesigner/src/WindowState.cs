/*
 * Holds a form's saved placement and applies it through Restore, which falls back to supplied
 * defaults, or the form's current values, whenever a saved coordinate or dimension is negative.
 */
namespace Quasario.Designer
{
    using System.Drawing;
    using System.Windows.Forms;
    using System;

    public class WindowState
    {
        public Point Location { get; set; }

        public Size Size { get; set; }

        public FormWindowState FormWindowState { get; set; }

        public int NavigationBarWidth { get; set; }

        public void Restore(Form form, Func<Point> defaultLocation = null, Func<Size> defaultSize = null)
        {
            // A minimized saved state leaves the form completely untouched.
            if (FormWindowState == FormWindowState.Minimized)
                return;

            form.WindowState = FormWindowState;

            if (Location.X >= 0 && Location.Y >= 0)
            {
                // Manual start position keeps the assigned Location from being overridden when the
                // form is shown.
                form.StartPosition = FormStartPosition.Manual;
                form.Location = Location;
            }
            else
                form.Location = defaultLocation != null ? defaultLocation() : form.Location;

            // For example, a saved width of -1 uses defaultSize.
            if (Size.Width >= 0 && Size.Height >= 0)
            {
                form.ClientSize = Size;
            }
            else
                form.ClientSize = defaultSize != null ? defaultSize() : form.ClientSize;
        }
    }
}
