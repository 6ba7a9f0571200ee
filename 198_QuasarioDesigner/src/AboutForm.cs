using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer
{
    /// <summary>
    /// Help > About: the product's picture, name, version and copyright, and where to get
    /// support. The support text is a link when it is a web address.
    /// </summary>
    public class AboutForm : Form
    {
        private static readonly IConfiguredLogger log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private PictureBox m_pictureBox;
        private Label m_productLabel;
        private Label m_versionLabel;
        private Label m_copyrightLabel;
        private Label m_supportCaption;
        private LinkLabel m_supportLink;
        private Button m_okButton;

        private string m_supportText = string.Empty;

        public AboutForm()
        {
            InitializeComponent();

            switch (C4System.Instance.ApplicationTarget())
            {
                case C4System.appTarget.HOMEENVOY:
                case C4System.appTarget.COMPOSER_HE:
                    m_pictureBox.Image = Properties.Resources.about_he;
                    break;
                case C4System.appTarget.MCEDESIGNER:
                    m_pictureBox.Image = Properties.Resources.about_me;
                    break;
                default:
                    m_pictureBox.Image = Properties.Resources.about_pro;
                    break;
            }

            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            Text = string.Format("About {0}", Application.ProductName);
            m_productLabel.Text = Application.ProductName;
            // For example "Version 3.3.0 (Build 318)".
            m_versionLabel.Text = string.Format("Version {0}.{1}.{2} (Build {3})",
                                                fileVersionInfo.ProductMajorPart,
                                                fileVersionInfo.ProductMinorPart,
                                                fileVersionInfo.ProductBuildPart,
                                                fileVersionInfo.ProductPrivatePart);
            m_copyrightLabel.Text = fileVersionInfo.LegalCopyright ?? string.Empty;
            SupportText = string.Empty;
        }

        /// <summary>
        /// Where the user gets support, such as a web address. Empty hides the support line.
        /// </summary>
        public string SupportText
        {
            get { return m_supportText; }
            set
            {
                m_supportText = value ?? string.Empty;
                m_supportLink.Text = m_supportText;
                m_supportLink.Links.Clear();
                if (IsWebAddress(m_supportText))
                    m_supportLink.Links.Add(0, m_supportText.Length, m_supportText);
                m_supportCaption.Visible = m_supportLink.Visible = m_supportText.Length > 0;
            }
        }

        private static bool IsWebAddress(string text)
        {
            return text.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ||
                   text.StartsWith("https://", StringComparison.OrdinalIgnoreCase);
        }

        private void OnSupportLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = e.Link.LinkData as string;
            if (string.IsNullOrEmpty(url))
                return;

            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                log.Error("Unable to open " + url, ex);
                MessageBox.Show(this, string.Format("Unable to open {0}.\n\n{1}", url, ex.Message), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void InitializeComponent()
        {
            this.m_pictureBox = new PictureBox();
            this.m_productLabel = new Label();
            this.m_versionLabel = new Label();
            this.m_copyrightLabel = new Label();
            this.m_supportCaption = new Label();
            this.m_supportLink = new LinkLabel();
            this.m_okButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).BeginInit();
            this.SuspendLayout();
            //
            // m_pictureBox
            //
            this.m_pictureBox.Location = new Point(12, 12);
            this.m_pictureBox.Size = new Size(96, 96);
            this.m_pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.m_pictureBox.Name = "m_pictureBox";
            //
            // m_productLabel
            //
            this.m_productLabel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_productLabel.Location = new Point(120, 12);
            this.m_productLabel.Size = new Size(300, 24);
            this.m_productLabel.Name = "m_productLabel";
            //
            // m_versionLabel
            //
            this.m_versionLabel.Location = new Point(120, 40);
            this.m_versionLabel.Size = new Size(300, 18);
            this.m_versionLabel.Name = "m_versionLabel";
            //
            // m_copyrightLabel
            //
            this.m_copyrightLabel.Location = new Point(120, 60);
            this.m_copyrightLabel.Size = new Size(300, 18);
            this.m_copyrightLabel.Name = "m_copyrightLabel";
            //
            // m_supportCaption
            //
            this.m_supportCaption.Location = new Point(120, 90);
            this.m_supportCaption.Size = new Size(60, 18);
            this.m_supportCaption.Text = "Support:";
            this.m_supportCaption.Name = "m_supportCaption";
            //
            // m_supportLink
            //
            this.m_supportLink.Location = new Point(180, 90);
            this.m_supportLink.Size = new Size(240, 18);
            this.m_supportLink.Name = "m_supportLink";
            this.m_supportLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnSupportLinkClicked);
            //
            // m_okButton
            //
            this.m_okButton.DialogResult = DialogResult.OK;
            this.m_okButton.Location = new Point(345, 124);
            this.m_okButton.Size = new Size(75, 23);
            this.m_okButton.Text = "OK";
            this.m_okButton.Name = "m_okButton";
            //
            // AboutForm
            //
            this.AcceptButton = this.m_okButton;
            this.CancelButton = this.m_okButton;
            this.ClientSize = new Size(432, 159);
            this.Controls.Add(this.m_pictureBox);
            this.Controls.Add(this.m_productLabel);
            this.Controls.Add(this.m_versionLabel);
            this.Controls.Add(this.m_copyrightLabel);
            this.Controls.Add(this.m_supportCaption);
            this.Controls.Add(this.m_supportLink);
            this.Controls.Add(this.m_okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "AboutForm";
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
