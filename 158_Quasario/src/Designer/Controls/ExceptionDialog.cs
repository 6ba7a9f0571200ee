// The message box that reports a caught exception with its details and the log it was written
// to.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// A message box with the exception's details under it and a link that opens the log file.
	/// Show answers as MessageBox.Show does.
	/// </summary>
	public class ExceptionDialog : Form
	{
		private System.Windows.Forms.PictureBox m_icon;
		private System.Windows.Forms.Label m_text;
		private System.Windows.Forms.TextBox m_details;
		private System.Windows.Forms.LinkLabel m_logLink;
		private System.Windows.Forms.FlowLayoutPanel m_buttons;
		private string m_logFile;

		private ExceptionDialog(MessageBoxIcon icon, string caption, string text, string logFile, Exception ex,
			MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
		{
			InitializeComponent();

			Text = caption;
			m_text.Text = text;
			m_details.Text = ex != null ? ex.ToString() : "";
			m_logFile = logFile;
			m_logLink.Visible = !string.IsNullOrEmpty(logFile);
			m_logLink.Text = "Open the log file";
			m_icon.Image = IconOf(icon);

			Button[] made = MakeButtons(buttons);
			// The flow panel runs right to left, so the buttons are added last first.
			for (int i = made.Length - 1; i >= 0; --i)
				m_buttons.Controls.Add(made[i]);
			int index = defaultButton == MessageBoxDefaultButton.Button3 ? 2 : defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0;
			Button accept = made[Math.Min(index, made.Length - 1)];
			AcceptButton = accept;
			ActiveControl = accept;
			foreach (Button button in made)
			{
				if (button.DialogResult == DialogResult.Cancel || (made.Length == 1 && button.DialogResult == DialogResult.OK))
					CancelButton = button;
			}
		}

		public static DialogResult Show(IWin32Window owner, MessageBoxIcon icon, string caption, string text, string logFile,
			Exception ex, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
		{
			using (ExceptionDialog dialog = new ExceptionDialog(icon, caption, text, logFile, ex, buttons, defaultButton))
			{
				return dialog.ShowDialog(owner);
			}
		}

		private static Image IconOf(MessageBoxIcon icon)
		{
			// Hand, Stop and Error share a value, as do Exclamation and Warning, Asterisk and
			// Information.
			switch (icon)
			{
				case MessageBoxIcon.Hand: return SystemIcons.Error.ToBitmap();
				case MessageBoxIcon.Exclamation: return SystemIcons.Warning.ToBitmap();
				case MessageBoxIcon.Question: return SystemIcons.Question.ToBitmap();
				case MessageBoxIcon.Asterisk: return SystemIcons.Information.ToBitmap();
				default: return null;
			}
		}

		private static Button[] MakeButtons(MessageBoxButtons buttons)
		{
			switch (buttons)
			{
				case MessageBoxButtons.OKCancel: return new[] { MakeButton("OK", DialogResult.OK), MakeButton("Cancel", DialogResult.Cancel) };
				case MessageBoxButtons.AbortRetryIgnore: return new[] { MakeButton("&Abort", DialogResult.Abort), MakeButton("&Retry", DialogResult.Retry), MakeButton("&Ignore", DialogResult.Ignore) };
				case MessageBoxButtons.YesNoCancel: return new[] { MakeButton("&Yes", DialogResult.Yes), MakeButton("&No", DialogResult.No), MakeButton("Cancel", DialogResult.Cancel) };
				case MessageBoxButtons.YesNo: return new[] { MakeButton("&Yes", DialogResult.Yes), MakeButton("&No", DialogResult.No) };
				case MessageBoxButtons.RetryCancel: return new[] { MakeButton("&Retry", DialogResult.Retry), MakeButton("Cancel", DialogResult.Cancel) };
				default: return new[] { MakeButton("OK", DialogResult.OK) };
			}
		}

		private static Button MakeButton(string text, DialogResult result)
		{
			Button button = new Button();
			button.Text = text;
			button.DialogResult = result;
			button.FlatStyle = FlatStyle.System;
			button.Size = new Size(75, 23);
			return button;
		}

		private void OnLogLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Log paths are written with backslashes; the file is opened with its associated
			// program.
			string path = m_logFile.Replace('\\', Path.DirectorySeparatorChar);
			try
			{
				Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, string.Format("The log file {0} could not be opened: {1}", path, ex.Message), Text,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void InitializeComponent()
		{
			this.m_icon = new System.Windows.Forms.PictureBox();
			this.m_text = new System.Windows.Forms.Label();
			this.m_details = new System.Windows.Forms.TextBox();
			this.m_logLink = new System.Windows.Forms.LinkLabel();
			this.m_buttons = new System.Windows.Forms.FlowLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.m_icon)).BeginInit();
			this.SuspendLayout();
			// 
			// m_icon
			// 
			this.m_icon.Location = new System.Drawing.Point(12, 12);
			this.m_icon.Name = "m_icon";
			this.m_icon.Size = new System.Drawing.Size(32, 32);
			this.m_icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			// 
			// m_text
			// 
			this.m_text.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_text.Location = new System.Drawing.Point(56, 12);
			this.m_text.Name = "m_text";
			this.m_text.Size = new System.Drawing.Size(376, 44);
			this.m_text.UseMnemonic = false;
			// 
			// m_details
			// 
			this.m_details.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_details.Location = new System.Drawing.Point(12, 62);
			this.m_details.Multiline = true;
			this.m_details.Name = "m_details";
			this.m_details.ReadOnly = true;
			this.m_details.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.m_details.Size = new System.Drawing.Size(420, 120);
			this.m_details.TabStop = false;
			this.m_details.WordWrap = false;
			// 
			// m_logLink
			// 
			this.m_logLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_logLink.Location = new System.Drawing.Point(12, 196);
			this.m_logLink.Name = "m_logLink";
			this.m_logLink.Size = new System.Drawing.Size(160, 16);
			this.m_logLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLogLinkClicked);
			// 
			// m_buttons
			// 
			this.m_buttons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_buttons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.m_buttons.Location = new System.Drawing.Point(180, 190);
			this.m_buttons.Name = "m_buttons";
			this.m_buttons.Size = new System.Drawing.Size(256, 30);
			// 
			// ExceptionDialog
			// 
			this.ClientSize = new System.Drawing.Size(444, 226);
			this.Controls.Add(this.m_icon);
			this.Controls.Add(this.m_text);
			this.Controls.Add(this.m_details);
			this.Controls.Add(this.m_logLink);
			this.Controls.Add(this.m_buttons);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(360, 220);
			this.Name = "ExceptionDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.m_icon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
