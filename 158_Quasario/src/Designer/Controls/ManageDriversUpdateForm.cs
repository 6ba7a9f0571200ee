// The dialog in which the user picks how to update one driver.
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Settings;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// Offers the update choices for one driver; a choice whose Can... property is false is
    /// disabled. UpdateOptions holds the choice after OK.
    /// </summary>
    public class ManageDriversUpdateForm : SizeManagedForm
    {
        private readonly RadioButton m_updateRadio = new RadioButton();
        private readonly RadioButton m_replaceObsoleteRadio = new RadioButton();
        private readonly RadioButton m_syncNewestRadio = new RadioButton();
        private readonly RadioButton m_syncLocalRadio = new RadioButton();
        private readonly RadioButton m_syncControllerRadio = new RadioButton();
        private readonly Label m_driverLabel = new Label();
        private readonly Button m_okButton = new Button();
        private readonly Button m_cancelButton = new Button();

        public ManageDriversUpdateForm(DriverInfo driverInfo)
        {
            InitializeComponent();
            m_driverLabel.Text = "Driver: " + (driverInfo == null ? string.Empty : driverInfo.Filename);
        }

        public UpdateOptions UpdateOptions { get; private set; } = UpdateOptions.Unknown;

        public bool CanUpdate { get { return m_updateRadio.Enabled; } set { m_updateRadio.Enabled = value; } }

        public bool CanReplaceObsolete { get { return m_replaceObsoleteRadio.Enabled; } set { m_replaceObsoleteRadio.Enabled = value; } }

        public bool CanSyncNewest { get { return m_syncNewestRadio.Enabled; } set { m_syncNewestRadio.Enabled = value; } }

        public bool CanSyncLocal { get { return m_syncLocalRadio.Enabled; } set { m_syncLocalRadio.Enabled = value; } }

        public bool CanSyncController { get { return m_syncControllerRadio.Enabled; } set { m_syncControllerRadio.Enabled = value; } }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The first enabled choice is selected, so OK always has a choice behind it.
            foreach (RadioButton radio in new[] { m_updateRadio, m_replaceObsoleteRadio, m_syncNewestRadio, m_syncLocalRadio, m_syncControllerRadio })
            {
                if (radio.Enabled)
                {
                    radio.Checked = true;
                    break;
                }
            }
            UpdateOkButton();
        }

        private void UpdateOkButton()
        {
            m_okButton.Enabled = SelectedOption() != UpdateOptions.Unknown;
        }

        private UpdateOptions SelectedOption()
        {
            if (m_updateRadio.Enabled && m_updateRadio.Checked) return UpdateOptions.Update;
            if (m_replaceObsoleteRadio.Enabled && m_replaceObsoleteRadio.Checked) return UpdateOptions.ReplaceObsolete;
            if (m_syncNewestRadio.Enabled && m_syncNewestRadio.Checked) return UpdateOptions.SyncNewest;
            if (m_syncLocalRadio.Enabled && m_syncLocalRadio.Checked) return UpdateOptions.SyncLocal;
            if (m_syncControllerRadio.Enabled && m_syncControllerRadio.Checked) return UpdateOptions.SyncController;
            return UpdateOptions.Unknown;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            UpdateOptions = SelectedOption();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            m_driverLabel.AutoEllipsis = true;
            m_driverLabel.Location = new Point(12, 12);
            m_driverLabel.Size = new Size(356, 20);
            Controls.Add(m_driverLabel);

            AddOption(m_updateRadio, "m_updateRadio", "Update to the latest version online", 40);
            AddOption(m_replaceObsoleteRadio, "m_replaceObsoleteRadio", "Replace the obsolete driver with its successor", 64);
            AddOption(m_syncNewestRadio, "m_syncNewestRadio", "Use the newest version available here", 88);
            AddOption(m_syncLocalRadio, "m_syncLocalRadio", "Use the version on this computer", 112);
            AddOption(m_syncControllerRadio, "m_syncControllerRadio", "Use the version on the controller", 136);

            m_okButton.Location = new Point(212, 172);
            m_okButton.Name = "m_okButton";
            m_okButton.Size = new Size(75, 23);
            m_okButton.Text = "OK";
            m_okButton.Click += new EventHandler(OnOkClick);

            m_cancelButton.DialogResult = DialogResult.Cancel;
            m_cancelButton.Location = new Point(293, 172);
            m_cancelButton.Name = "m_cancelButton";
            m_cancelButton.Size = new Size(75, 23);
            m_cancelButton.Text = "Cancel";

            Controls.Add(m_okButton);
            Controls.Add(m_cancelButton);
            AcceptButton = m_okButton;
            CancelButton = m_cancelButton;
            ClientSize = new Size(380, 207);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ManageDriversUpdateForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Update Driver";
            ResumeLayout(false);
        }

        private void AddOption(RadioButton radio, string name, string text, int top)
        {
            radio.AutoSize = true;
            radio.Location = new Point(16, top);
            radio.Name = name;
            radio.Text = text;
            radio.CheckedChanged += (sender, e) => UpdateOkButton();
            Controls.Add(radio);
        }
    }
}
