using System;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client.Settings;

namespace Quasario.Designer
{
    /// <summary>
    /// Tells the user that a project file cannot be restored on this Director, with the drivers
    /// and agents that block it. The list can be copied to the clipboard.
    /// </summary>
    public class ProjectRestoreErrorForm : SizeManagedForm
    {
        private Label m_headerLabel;
        private TextBox m_badTextBox;
        private Button m_copyButton;
        private Button m_okButton;
        private Panel m_buttonPanel;

        private string m_controllerVersion = string.Empty;
        private string m_applicationVersion = string.Empty;

        public ProjectRestoreErrorForm()
        {
            InitializeComponent();
            UpdateHeader();
        }

        /// <summary>
        /// The version of the system the project was saved from, for example "2.10.6".
        /// </summary>
        public string ControllerVersion
        {
            get { return m_controllerVersion; }
            set
            {
                m_controllerVersion = value ?? string.Empty;
                UpdateHeader();
            }
        }

        /// <summary>
        /// The version of this program, which the Director runs too.
        /// </summary>
        public string ApplicationVersion
        {
            get { return m_applicationVersion; }
            set
            {
                m_applicationVersion = value ?? string.Empty;
                UpdateHeader();
            }
        }

        /// <summary>
        /// The drivers and agents that block the restore, one a line.
        /// </summary>
        public string BadText
        {
            get { return m_badTextBox.Text; }
            set { m_badTextBox.Text = value ?? string.Empty; }
        }

        private void UpdateHeader()
        {
            m_headerLabel.Text = string.Format(
                "The project file was saved from version {0}. It holds the drivers and agents listed below, which are end-of-support or forbidden in version {1} and cannot be loaded.\r\n\r\nTo restore it, use a Composer and Director of version {0}, remove these drivers and agents from the project, and back it up again.",
                m_controllerVersion.Length > 0 ? m_controllerVersion : "(unknown)",
                m_applicationVersion.Length > 0 ? m_applicationVersion : "(unknown)");
        }

        private void InitializeComponent()
        {
            this.m_headerLabel = new Label();
            this.m_badTextBox = new TextBox();
            this.m_copyButton = new Button();
            this.m_okButton = new Button();
            this.m_buttonPanel = new Panel();
            this.m_buttonPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // m_headerLabel
            //
            this.m_headerLabel.Dock = DockStyle.Top;
            this.m_headerLabel.Padding = new Padding(8, 8, 8, 0);
            this.m_headerLabel.Size = new Size(480, 96);
            this.m_headerLabel.Name = "m_headerLabel";
            //
            // m_badTextBox
            //
            this.m_badTextBox.Dock = DockStyle.Fill;
            this.m_badTextBox.Multiline = true;
            this.m_badTextBox.ReadOnly = true;
            this.m_badTextBox.ScrollBars = ScrollBars.Vertical;
            this.m_badTextBox.BackColor = SystemColors.Window;
            this.m_badTextBox.Name = "m_badTextBox";
            this.m_badTextBox.TabIndex = 0;
            //
            // m_copyButton
            //
            this.m_copyButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.m_copyButton.Location = new Point(8, 10);
            this.m_copyButton.Size = new Size(130, 23);
            this.m_copyButton.Text = "Copy to Clipboard";
            this.m_copyButton.Name = "m_copyButton";
            this.m_copyButton.TabIndex = 1;
            this.m_copyButton.Click += new EventHandler(this.m_copyButton_Click);
            //
            // m_okButton
            //
            this.m_okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_okButton.DialogResult = DialogResult.OK;
            this.m_okButton.Location = new Point(397, 10);
            this.m_okButton.Size = new Size(75, 23);
            this.m_okButton.Text = "OK";
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.TabIndex = 2;
            //
            // m_buttonPanel
            //
            this.m_buttonPanel.Controls.Add(this.m_copyButton);
            this.m_buttonPanel.Controls.Add(this.m_okButton);
            this.m_buttonPanel.Dock = DockStyle.Bottom;
            this.m_buttonPanel.Size = new Size(480, 43);
            this.m_buttonPanel.Name = "m_buttonPanel";
            //
            // ProjectRestoreErrorForm
            //
            this.AcceptButton = this.m_okButton;
            this.CancelButton = this.m_okButton;
            this.ClientSize = new Size(480, 320);
            this.Controls.Add(this.m_badTextBox);
            this.Controls.Add(this.m_headerLabel);
            this.Controls.Add(this.m_buttonPanel);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Project Restore Errors";
            this.Name = "ProjectRestoreErrorForm";
            this.m_buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void m_copyButton_Click(object sender, EventArgs e)
        {
            string text = m_headerLabel.Text + Environment.NewLine + Environment.NewLine + m_badTextBox.Text;
            try
            {
                Clipboard.SetText(text);
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                // Another program holds the clipboard; the user can try again.
            }
        }
    }
}
