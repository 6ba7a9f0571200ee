// FormPopup, the window that shows a driver's control page on its own.
using System.Windows.Forms;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// A window sized to the control it shows (a driver's control page, for example).
	/// </summary>
	public class FormPopup : Form
	{
		public FormPopup()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// Shows the control, fitting the window to it; null adds nothing.
		/// </summary>
		public void AddControl(Control control)
		{
			if (control == null)
				return;
			ClientSize = control.Size;
			control.Dock = DockStyle.Fill;
			Controls.Add(control);
		}
	}
}
