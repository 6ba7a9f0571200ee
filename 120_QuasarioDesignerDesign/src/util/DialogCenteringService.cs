// What keeps the Apply Lighting Styles dialog's questions over it (ApplyEngravingForm:
// using (new DialogCenteringService(this)) MessageBox.Show(this, ...)).
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Quasario.Designer.Design.util
{
	/// <summary>
	/// While it lives, the next dialog window the UI thread opens (a message box) is centred on
	/// the owner form. On Windows a CBT hook moves the dialog as it is activated; elsewhere the
	/// message box is already placed over its owner, and this does nothing.
	/// </summary>
	public sealed class DialogCenteringService : IDisposable
	{
		private const int WH_CBT = 5;
		private const int HCBT_ACTIVATE = 5;

		private delegate IntPtr HookProc(int code, IntPtr wParam, IntPtr lParam);

		[StructLayout(LayoutKind.Sequential)]
		private struct RECT
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}

		[DllImport("user32.dll")]
		private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);

		[DllImport("user32.dll")]
		private static extern bool UnhookWindowsHookEx(IntPtr idHook);

		[DllImport("user32.dll")]
		private static extern IntPtr CallNextHookEx(IntPtr idHook, int nCode, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		private static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

		[DllImport("user32.dll")]
		private static extern bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint);

		[DllImport("kernel32.dll")]
		private static extern int GetCurrentThreadId();

		private readonly Form m_owner;
		// Kept in a field so the delegate outlives the native hook that calls it.
		private readonly HookProc m_hookProc;
		private IntPtr m_hook = IntPtr.Zero;

		public DialogCenteringService(Form owner)
		{
			if (owner == null)
			{
				throw new ArgumentNullException(nameof(owner));
			}
			m_owner = owner;

			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				m_hookProc = new HookProc(OnHook);
				try
				{
					m_hook = SetWindowsHookEx(WH_CBT, m_hookProc, IntPtr.Zero, GetCurrentThreadId());
				}
				catch (Exception)
				{
					// Without the hook the dialog opens where the system puts it.
					m_hook = IntPtr.Zero;
				}
			}
		}

		private IntPtr OnHook(int code, IntPtr wParam, IntPtr lParam)
		{
			IntPtr hook = m_hook;
			if (code == HCBT_ACTIVATE)
			{
				// One dialog is centred; the hook is then removed.
				CenterOnOwner(wParam);
				Dispose();
			}
			return CallNextHookEx(hook, code, wParam, lParam);
		}

		private void CenterOnOwner(IntPtr dialog)
		{
			RECT rect;
			if (!GetWindowRect(dialog, out rect) || m_owner.IsDisposed)
			{
				return;
			}
			int width = rect.Right - rect.Left;
			int height = rect.Bottom - rect.Top;
			System.Drawing.Rectangle owner = m_owner.Bounds;
			int x = owner.Left + (owner.Width - width) / 2;
			int y = owner.Top + (owner.Height - height) / 2;
			MoveWindow(dialog, x, y, width, height, false);
		}

		public void Dispose()
		{
			if (m_hook != IntPtr.Zero)
			{
				UnhookWindowsHookEx(m_hook);
				m_hook = IntPtr.Zero;
			}
		}
	}
}
