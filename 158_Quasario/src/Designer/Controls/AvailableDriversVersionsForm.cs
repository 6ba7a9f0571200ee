// The dialog listing the driver packages that can be installed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Settings;
using Quasario.Client.UpdatesWebService;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// Lists the driver packages the update service offers; after OK, CheckedItems holds the
    /// ones the user ticked.
    /// </summary>
    public class AvailableDriversVersionsForm : SizeManagedForm
    {
        private readonly CheckedListBox m_packagesList = new CheckedListBox();
        private readonly Label m_statusLabel = new Label();
        private readonly Button m_okButton = new Button();
        private readonly Button m_cancelButton = new Button();

        public AvailableDriversVersionsForm()
        {
            InitializeComponent();
        }

        public List<Package> CheckedItems
        {
            get
            {
                var result = new List<Package>();
                foreach (object item in m_packagesList.CheckedItems)
                {
                    result.Add(((PackageEntry)item).Package);
                }
                return result;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Cursor = Cursors.WaitCursor;
            try
            {
                foreach (Package package in C4System.Instance.UpdateManager.GetAvailableDriverPackages())
                {
                    m_packagesList.Items.Add(new PackageEntry(package));
                }
                m_statusLabel.Text = m_packagesList.Items.Count == 0 ? "No driver packages are available." : "Select the packages to install:";
            }
            catch (Exception ex)
            {
                m_statusLabel.Text = "The list of driver packages could not be loaded: " + ex.Message;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            m_statusLabel.AutoEllipsis = true;
            m_statusLabel.Location = new Point(12, 12);
            m_statusLabel.Name = "m_statusLabel";
            m_statusLabel.Size = new Size(356, 20);
            m_statusLabel.Text = "Loading...";

            m_packagesList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_packagesList.CheckOnClick = true;
            m_packagesList.IntegralHeight = false;
            m_packagesList.Location = new Point(12, 36);
            m_packagesList.Name = "m_packagesList";
            m_packagesList.Size = new Size(356, 200);

            m_okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_okButton.DialogResult = DialogResult.OK;
            m_okButton.Location = new Point(212, 246);
            m_okButton.Name = "m_okButton";
            m_okButton.Size = new Size(75, 23);
            m_okButton.Text = "Install";

            m_cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_cancelButton.DialogResult = DialogResult.Cancel;
            m_cancelButton.Location = new Point(293, 246);
            m_cancelButton.Name = "m_cancelButton";
            m_cancelButton.Size = new Size(75, 23);
            m_cancelButton.Text = "Cancel";

            Controls.Add(m_statusLabel);
            Controls.Add(m_packagesList);
            Controls.Add(m_okButton);
            Controls.Add(m_cancelButton);
            AcceptButton = m_okButton;
            CancelButton = m_cancelButton;
            ClientSize = new Size(380, 281);
            MinimizeBox = false;
            Name = "AvailableDriversVersionsForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Available Driver Packages";
            ResumeLayout(false);
        }

        /// <summary>
        /// Shows a package by its file name without the installer's ".exe".
        /// </summary>
        private sealed class PackageEntry
        {
            public PackageEntry(Package package)
            {
                Package = package;
            }

            public Package Package { get; }

            public override string ToString()
            {
                string name = Package.FileName ?? string.Empty;
                return name.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) ? name.Substring(0, name.Length - 4) : name;
            }
        }
    }
}
