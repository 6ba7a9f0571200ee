using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Client
{
	/// <summary>
	/// A message box that closes by itself after a time, answering with its default button.
	/// </summary>
	public static class AutoClosingMessageBox
	{
		/// <summary>
		/// Shows the message box (owned by C4System.OwnerWindow when set) on the calling thread.
		/// timeout is in milliseconds; a value under 1000 is taken as seconds.
		/// </summary>
		public static DialogResult Show(string text, string caption, int timeout, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			int milliseconds = timeout > 0 && timeout < 1000 ? timeout * 1000 : timeout;
			using (TimedMessageForm form = new TimedMessageForm(text, caption, milliseconds, buttons, icon, defaultButton))
			{
				IWin32Window owner = C4System.Instance.OwnerWindow;
				Control control = owner as Control;
				return control != null && !control.IsDisposed && !control.InvokeRequired ? form.ShowDialog(owner) : form.ShowDialog();
			}
		}

		private sealed class TimedMessageForm : Form
		{
			private readonly Timer m_timer = new Timer();
			private readonly DialogResult m_timeoutResult;

			internal TimedMessageForm(string text, string caption, int milliseconds, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
			{
				Text = caption ?? "";
				FormBorderStyle = FormBorderStyle.FixedDialog;
				MinimizeBox = MaximizeBox = false;
				ShowInTaskbar = false;
				StartPosition = FormStartPosition.CenterParent;
				AutoSize = true;
				AutoSizeMode = AutoSizeMode.GrowAndShrink;
				Padding = new Padding(12);

				TableLayoutPanel layout = new TableLayoutPanel();
				layout.AutoSize = true;
				layout.ColumnCount = 2;
				layout.RowCount = 2;
				Controls.Add(layout);

				Image image = IconImage(icon);
				if (image != null)
				{
					layout.Controls.Add(new PictureBox { Image = image, SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(0, 0, 12, 12) }, 0, 0);
				}
				Label label = new Label { Text = text ?? "", AutoSize = true, MaximumSize = new Size(420, 0), Margin = new Padding(0, 0, 0, 12) };
				layout.Controls.Add(label, 1, 0);

				FlowLayoutPanel buttonPanel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
				layout.Controls.Add(buttonPanel, 0, 1);
				layout.SetColumnSpan(buttonPanel, 2);

				DialogResult[] results = Results(buttons);
				Button[] made = new Button[results.Length];
				for (int i = results.Length - 1; i >= 0; i--)
				{
					made[i] = new Button { Text = results[i].ToString(), DialogResult = results[i], AutoSize = true };
					buttonPanel.Controls.Add(made[i]);
				}
				int index = defaultButton == MessageBoxDefaultButton.Button2 ? 1 : defaultButton == MessageBoxDefaultButton.Button3 ? 2 : 0;
				index = Math.Min(index, made.Length - 1);
				AcceptButton = made[index];
				m_timeoutResult = results[index];
				if (Array.IndexOf(results, DialogResult.Cancel) >= 0)
				{
					CancelButton = made[Array.IndexOf(results, DialogResult.Cancel)];
				}

				if (milliseconds > 0)
				{
					m_timer.Interval = milliseconds;
					m_timer.Tick += delegate
					{
						m_timer.Stop();
						DialogResult = m_timeoutResult;
						Close();
					};
				}
			}

			protected override void OnShown(EventArgs e)
			{
				base.OnShown(e);
				if (m_timer.Interval > 0)
				{
					m_timer.Start();
				}
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					m_timer.Dispose();
				}
				base.Dispose(disposing);
			}

			private static DialogResult[] Results(MessageBoxButtons buttons)
			{
				switch (buttons)
				{
					case MessageBoxButtons.OKCancel: return new DialogResult[] { DialogResult.OK, DialogResult.Cancel };
					case MessageBoxButtons.AbortRetryIgnore: return new DialogResult[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
					case MessageBoxButtons.YesNoCancel: return new DialogResult[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
					case MessageBoxButtons.YesNo: return new DialogResult[] { DialogResult.Yes, DialogResult.No };
					case MessageBoxButtons.RetryCancel: return new DialogResult[] { DialogResult.Retry, DialogResult.Cancel };
					default: return new DialogResult[] { DialogResult.OK };
				}
			}

			private static Image IconImage(MessageBoxIcon icon)
			{
				switch (icon)
				{
					case MessageBoxIcon.Error: return SystemIcons.Error.ToBitmap();
					case MessageBoxIcon.Warning: return SystemIcons.Warning.ToBitmap();
					case MessageBoxIcon.Question: return SystemIcons.Question.ToBitmap();
					case MessageBoxIcon.Information: return SystemIcons.Information.ToBitmap();
					default: return null;
				}
			}
		}
	}
}
