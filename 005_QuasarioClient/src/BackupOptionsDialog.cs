/*
 * Asks which kinds of information a saved project should hold; callers read SaveMediaInfo and
 * SavePersonalInfo after it closes, and may call disableMediaOption first to force media off.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Quasario.Client
{
	public partial class BackupOptionsDialog : Form
	{
		[DllImport( "user32.dll", EntryPoint = "SetForegroundWindow" )]
		private static extern bool SetForegroundWindow(IntPtr hWnd);

		public BackupOptionsDialog()
		{
			InitializeComponent();
		}

		private void BackupOptionsDialog_Load( object sender, EventArgs e )
		{
			// Brings the dialog's window to the foreground through the Win32 call as soon as it
			// loads.
			SetForegroundWindow(Handle);
		}

		public bool SaveMediaInfo
		{
			get { return m_mediaCheckBox.Checked; }
		}

		public bool SavePersonalInfo
		{
			get { return m_personalCheckBox.Checked; }
		}

		public void disableMediaOption()
		{
			// Unchecking before disabling makes SaveMediaInfo report false, and the user cannot
			// re-check it.
			m_mediaCheckBox.Checked = false;
			m_mediaCheckBox.Enabled = false;
		}

		private void m_saveButton_Click( object sender, EventArgs e )
		{
			Close();
		}

		private void m_cancelButton_Click( object sender, EventArgs e )
		{
			Close();
		}
	}
}
