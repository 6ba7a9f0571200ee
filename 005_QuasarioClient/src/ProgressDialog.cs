using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Client
{
	public delegate void DialogCancelledHandler();

	/// <summary>
	/// A small dialog with a label and a progress bar for long operations. ShowProgress, LabelText
	/// and Complete may be called from a worker thread; they are handed to the dialog's thread.
	/// Cancel closes the dialog with DialogResult.Cancel and raises DialogCancelled.
	/// </summary>
	public class ProgressDialog : Form
	{
		private readonly Label m_label;
		private readonly ProgressBar m_progressBar;
		private readonly Button m_cancelButton;

		public event DialogCancelledHandler DialogCancelled;

		public ProgressDialog()
		{
			m_label = new Label();
			m_progressBar = new ProgressBar();
			m_cancelButton = new Button();

			SuspendLayout();

			m_label.AutoEllipsis = true;
			m_label.Location = new Point(12, 12);
			m_label.Size = new Size(360, 32);
			m_label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			m_progressBar.Location = new Point(12, 50);
			m_progressBar.Size = new Size(360, 20);
			m_progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			m_progressBar.Minimum = 0;
			m_progressBar.Maximum = 100;

			m_cancelButton.Text = "Cancel";
			m_cancelButton.Location = new Point(297, 80);
			m_cancelButton.Size = new Size(75, 23);
			m_cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			m_cancelButton.Click += OnCancelClick;

			ClientSize = new Size(384, 112);
			Controls.Add(m_label);
			Controls.Add(m_progressBar);
			Controls.Add(m_cancelButton);
			CancelButton = m_cancelButton;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Please Wait";

			ResumeLayout(false);
		}

		/// <summary>The value at which the bar is full (100 by default).</summary>
		public int MaxValue
		{
			get { return m_progressBar.Maximum; }
			set { RunOnDialogThread(() => m_progressBar.Maximum = Math.Max(value, 1)); }
		}

		public string LabelText
		{
			get { return m_label.Text; }
			set { RunOnDialogThread(() => { m_label.Text = value; m_label.Refresh(); }); }
		}

		/// <summary>Whether the Cancel button is shown.</summary>
		public bool AllowCancel
		{
			get { return m_cancelButton.Visible; }
			set { RunOnDialogThread(() => m_cancelButton.Visible = value); }
		}

		/// <summary>Whether the progress bar is shown (a label-only "please wait" when false).</summary>
		public bool ProgressVisible
		{
			get { return m_progressBar.Visible; }
			set { RunOnDialogThread(() => m_progressBar.Visible = value); }
		}

		/// <summary>Shows the given progress, clamped to 0..MaxValue.</summary>
		public void ShowProgress(int value)
		{
			RunOnDialogThread(() =>
			{
				m_progressBar.Value = Math.Max(m_progressBar.Minimum, Math.Min(value, m_progressBar.Maximum));
				m_progressBar.Refresh();
			});
		}

		/// <summary>Ends the operation: the dialog closes with DialogResult.OK.</summary>
		public void Complete()
		{
			RunOnDialogThread(() =>
			{
				m_progressBar.Value = m_progressBar.Maximum;
				DialogResult = DialogResult.OK;
				Close();
			});
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			DialogCancelled?.Invoke();
			if (!Modal)
				Close();
		}

		private void RunOnDialogThread(Action action)
		{
			if (IsDisposed)
				return;
			if (InvokeRequired)
				BeginInvoke(action);
			else
				action();
		}
	}
}
