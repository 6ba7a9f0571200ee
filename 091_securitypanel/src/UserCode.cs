// The dialog that asks the user for a code or other panel text (for the Driver's additional panel
// info request and PropertiesControl's Save).
namespace securitypanel
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Shows the prompt above one text box (masked when asked); after OK, response holds the text,
    /// otherwise it stays empty.
    /// </summary>
    public class UserCode : Form
    {
        public string response = "";

        private readonly TextBox m_text = new TextBox();

        public UserCode(string prompt) : this(prompt, true)
        {
        }

        public UserCode(string prompt, bool maskData)
        {
            Text = prompt;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(280, 96);

            var label = new Label { Text = prompt, Location = new System.Drawing.Point(12, 9), Size = new System.Drawing.Size(256, 20) };
            m_text.Location = new System.Drawing.Point(12, 32);
            m_text.Size = new System.Drawing.Size(256, 20);
            m_text.UseSystemPasswordChar = maskData;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(112, 64), Size = new System.Drawing.Size(75, 23) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(193, 64), Size = new System.Drawing.Size(75, 23) };
            ok.Click += delegate { response = m_text.Text; };
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { label, m_text, ok, cancel });
        }
    }
}
