using System;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client;

namespace Quasario.Designer
{
    /// <summary>
    /// Shown over the main window when it opens without a Director: the user picks how to start
    /// (connect to a Director, or go on without one) or leaves the program. The choice is carried
    /// out through the main window's commands, so it does the same as the File menu.
    /// </summary>
    public class StartupForm : Form
    {
        private PictureBox m_pictureBox;
        private Label m_headingLabel;
        private Button m_connectButton;
        private Button m_offlineButton;
        private Button m_exitButton;

        private DesignerForm m_designerForm = null;

        public StartupForm()
        {
            InitializeComponent();
            m_pictureBox.Image = HeaderImage;
            m_headingLabel.Text = HeadingText;
        }

        /// <summary>
        /// The main window whose commands the choices run.
        /// </summary>
        public DesignerForm DesignerForm
        {
            get { return m_designerForm; }
            set { m_designerForm = value; }
        }

        protected virtual Image HeaderImage
        {
            get { return Properties.Resources.startup_pro; }
        }

        protected virtual string HeadingText
        {
            get { return string.Format("Welcome to {0}. Connect to a Director to open its project.", Application.ProductName); }
        }

        private void OnConnectClick(object sender, EventArgs e)
        {
            // The startup form goes first, so the connect dialog is not shown behind it.
            Close();
            if (m_designerForm != null)
                m_designerForm.ExecuteCommand("File.Connect");
        }

        private void OnOfflineClick(object sender, EventArgs e)
        {
            Close();
        }

        private void OnExitClick(object sender, EventArgs e)
        {
            Close();
            if (m_designerForm != null)
                m_designerForm.ExecuteCommand("File.Exit");
        }

        private void InitializeComponent()
        {
            this.m_pictureBox = new PictureBox();
            this.m_headingLabel = new Label();
            this.m_connectButton = new Button();
            this.m_offlineButton = new Button();
            this.m_exitButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).BeginInit();
            this.SuspendLayout();
            //
            // m_pictureBox
            //
            this.m_pictureBox.Location = new Point(0, 0);
            this.m_pictureBox.Size = new Size(420, 64);
            this.m_pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.m_pictureBox.Name = "m_pictureBox";
            //
            // m_headingLabel
            //
            this.m_headingLabel.Location = new Point(16, 72);
            this.m_headingLabel.Size = new Size(388, 36);
            this.m_headingLabel.Name = "m_headingLabel";
            //
            // m_connectButton
            //
            this.m_connectButton.Image = Properties.Resources.connect_to;
            this.m_connectButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.m_connectButton.Location = new Point(16, 116);
            this.m_connectButton.Size = new Size(388, 32);
            this.m_connectButton.Text = "&Connect to a Director...";
            this.m_connectButton.Name = "m_connectButton";
            this.m_connectButton.TabIndex = 0;
            this.m_connectButton.Click += new EventHandler(this.OnConnectClick);
            //
            // m_offlineButton
            //
            this.m_offlineButton.Location = new Point(16, 154);
            this.m_offlineButton.Size = new Size(388, 32);
            this.m_offlineButton.Text = "Continue &without a Director";
            this.m_offlineButton.Name = "m_offlineButton";
            this.m_offlineButton.TabIndex = 1;
            this.m_offlineButton.Click += new EventHandler(this.OnOfflineClick);
            //
            // m_exitButton
            //
            this.m_exitButton.Image = Properties.Resources.btn_exit_composer;
            this.m_exitButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.m_exitButton.Location = new Point(16, 192);
            this.m_exitButton.Size = new Size(388, 32);
            this.m_exitButton.Text = "E&xit";
            this.m_exitButton.Name = "m_exitButton";
            this.m_exitButton.TabIndex = 2;
            this.m_exitButton.Click += new EventHandler(this.OnExitClick);
            //
            // StartupForm
            //
            this.AcceptButton = this.m_connectButton;
            this.CancelButton = this.m_offlineButton;
            this.ClientSize = new Size(420, 240);
            this.Controls.Add(this.m_pictureBox);
            this.Controls.Add(this.m_headingLabel);
            this.Controls.Add(this.m_connectButton);
            this.Controls.Add(this.m_offlineButton);
            this.Controls.Add(this.m_exitButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Getting Started";
            this.Name = "StartupForm";
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
