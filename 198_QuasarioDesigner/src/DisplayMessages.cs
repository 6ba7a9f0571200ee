using System;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client.Settings;

namespace Quasario.Designer
{
    /// <summary>
    /// Shows a block of text, such as the comments saved with a project file. With editing
    /// enabled the user can change the text and keep it with OK; otherwise it is read-only and the
    /// dialog has only a Close button.
    /// </summary>
    public class DisplayMessages : SizeManagedForm
    {
        private TextBox m_messageTextBox;
        private Button m_okButton;
        private Button m_cancelButton;
        private Panel m_buttonPanel;
        private bool m_enableEditing = true;

        public DisplayMessages()
        {
            InitializeComponent();
            UpdateEditing();
        }

        public bool EnableEditing
        {
            get { return m_enableEditing; }
            set
            {
                m_enableEditing = value;
                UpdateEditing();
            }
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public string MessageText
        {
            get { return m_messageTextBox.Text; }
            set
            {
                m_messageTextBox.Text = value ?? string.Empty;
                m_messageTextBox.Select(0, 0);
            }
        }

        /// <summary>
        /// The most characters the text may hold; 0 for no limit.
        /// </summary>
        public int MaxLength
        {
            get { return m_messageTextBox.MaxLength == int.MaxValue ? 0 : m_messageTextBox.MaxLength; }
            set { m_messageTextBox.MaxLength = value > 0 ? value : int.MaxValue; }
        }

        /// <summary>
        /// The text of the button that closes the dialog: OK while editing, Close otherwise. Set
        /// it after EnableEditing.
        /// </summary>
        public string CloseText
        {
            get { return ((Button)AcceptButton).Text; }
            set { ((Button)AcceptButton).Text = value; }
        }

        private void UpdateEditing()
        {
            m_messageTextBox.ReadOnly = !m_enableEditing;
            m_messageTextBox.BackColor = SystemColors.Window;
            m_okButton.Visible = m_enableEditing;
            m_cancelButton.Text = m_enableEditing ? "Cancel" : "Close";
            AcceptButton = m_enableEditing ? m_okButton : m_cancelButton;
        }

        private void InitializeComponent()
        {
            this.m_messageTextBox = new TextBox();
            this.m_okButton = new Button();
            this.m_cancelButton = new Button();
            this.m_buttonPanel = new Panel();
            this.m_buttonPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // m_messageTextBox
            //
            this.m_messageTextBox.Dock = DockStyle.Fill;
            this.m_messageTextBox.Multiline = true;
            this.m_messageTextBox.ScrollBars = ScrollBars.Vertical;
            this.m_messageTextBox.Name = "m_messageTextBox";
            this.m_messageTextBox.TabIndex = 0;
            //
            // m_okButton
            //
            this.m_okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_okButton.DialogResult = DialogResult.OK;
            this.m_okButton.Location = new Point(236, 10);
            this.m_okButton.Size = new Size(75, 23);
            this.m_okButton.Text = "OK";
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.TabIndex = 1;
            //
            // m_cancelButton
            //
            this.m_cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_cancelButton.DialogResult = DialogResult.Cancel;
            this.m_cancelButton.Location = new Point(317, 10);
            this.m_cancelButton.Size = new Size(75, 23);
            this.m_cancelButton.Text = "Cancel";
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.TabIndex = 2;
            //
            // m_buttonPanel
            //
            this.m_buttonPanel.Controls.Add(this.m_okButton);
            this.m_buttonPanel.Controls.Add(this.m_cancelButton);
            this.m_buttonPanel.Dock = DockStyle.Bottom;
            this.m_buttonPanel.Size = new Size(400, 43);
            this.m_buttonPanel.Name = "m_buttonPanel";
            //
            // DisplayMessages
            //
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new Size(400, 260);
            this.Controls.Add(this.m_messageTextBox);
            this.Controls.Add(this.m_buttonPanel);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "DisplayMessages";
            this.m_buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
