using System;
using System.Windows.Forms;

namespace Quasario.Client
{
	/// <summary>
	/// Keeps the user's keyboard and mouse input from the target form's windows while the form
	/// is busy (its wait cursor shows), so a long task is not interrupted by clicks and keys that
	/// would start another. Add it with Application.AddMessageFilter.
	/// </summary>
	public class UserInputFilter : IMessageFilter
	{
		private const int WM_KEYFIRST = 0x0100;
		private const int WM_KEYLAST = 0x0109;
		private const int WM_MOUSEFIRST = 0x0200;
		private const int WM_MOUSELAST = 0x020E;

		/// <summary>
		/// The form whose input is held back while it is busy; no input is held without one.
		/// </summary>
		public Form TargetForm { get; set; }

		public bool PreFilterMessage(ref Message m)
		{
			Form form = TargetForm;
			if (form == null || form.IsDisposed)
			{
				return false;
			}
			bool input = (m.Msg >= WM_KEYFIRST && m.Msg <= WM_KEYLAST) || (m.Msg >= WM_MOUSEFIRST && m.Msg <= WM_MOUSELAST);
			if (!input || !(form.UseWaitCursor || form.Cursor == Cursors.WaitCursor))
			{
				return false;
			}
			Control target = Control.FromHandle(m.HWnd);
			while (target != null && target != form)
			{
				target = target.Parent;
			}
			return target == form;
		}
	}
}
