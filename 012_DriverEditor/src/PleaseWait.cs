// The small "please wait" window shown while a file is saved.
using System.Drawing;
using System.Windows.Forms;

namespace DriverEditor
{
    public class PleaseWait : Form
    {
        private static PleaseWait current;

        private Label statusLabel;

        private PleaseWait()
        {
            statusLabel = new Label();
            statusLabel.Dock = DockStyle.Fill;
            statusLabel.TextAlign = ContentAlignment.MiddleCenter;
            statusLabel.Text = "Please wait...";
            Controls.Add(statusLabel);
            ClientSize = new Size(320, 60);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Text = "Please wait";
        }

        /// <summary>
        /// Shows the window unless it is already shown.
        /// </summary>
        public static void ShowSplashScreen()
        {
            if (current != null) return;
            current = new PleaseWait();
            current.Show();
            current.Update();
        }

        public static void SetStatus(string status)
        {
            if (current == null) return;
            current.statusLabel.Text = status;
            current.statusLabel.Update();
        }

        public static void CloseForm()
        {
            if (current == null) return;
            current.Close();
            current.Dispose();
            current = null;
        }
    }
}
