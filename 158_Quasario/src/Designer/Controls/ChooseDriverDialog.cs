// The dialog that picks an installed driver file.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Settings;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// Lists the installed driver files to choose one. Given a proxy's driver file, only the
    /// protocol drivers that name that proxy are listed (the device that is to stand behind the
    /// proxy); given null, every installed driver that is not obsolete.
    /// </summary>
    public class ChooseDriverDialog : SizeManagedForm
    {
        private readonly ProxyConfigInfo m_proxy;
        private readonly List<ConfigInfo> m_drivers = new List<ConfigInfo>();
        private ConfigInfo m_configInfo;

        private Label m_promptLabel;
        private TextBox m_filterTextBox;
        private ListView m_driverList;
        private Button m_okButton;
        private Button m_cancelButton;

        public ChooseDriverDialog(ProxyConfigInfo proxy)
        {
            m_proxy = proxy;
            InitializeComponent();

            if (m_proxy != null)
            {
                Text = "Choose Driver - " + m_proxy.Name;
                m_promptLabel.Text = string.Format("Choose the device driver for \"{0}\":", m_proxy.Name);
            }

            foreach (ConfigInfo info in C4System.Instance.ConfigDataManager.GetAllConfigInfos())
            {
                if (Offers(info))
                    m_drivers.Add(info);
            }
            m_drivers.Sort(delegate (ConfigInfo a, ConfigInfo b) { return string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase); });
            FillList();
        }

        /// <summary>
        /// The driver file chosen; null until the dialog closes with OK.
        /// </summary>
        public ConfigInfo ConfigInfo
        {
            get { return m_configInfo; }
        }

        private bool Offers(ConfigInfo info)
        {
            if (info == null || info.IsObsolete)
                return false;
            if (m_proxy == null)
                return true;
            ProtocolConfigInfo protocol = info as ProtocolConfigInfo;
            if (protocol == null)
                return false;
            foreach (ProxyRef proxy in protocol.Proxies)
            {
                if (string.Equals(proxy.ProxyName, m_proxy.Filename, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        private void FillList()
        {
            string filter = m_filterTextBox.Text.Trim();
            m_driverList.BeginUpdate();
            m_driverList.Items.Clear();
            foreach (ConfigInfo info in m_drivers)
            {
                if (filter.Length > 0
                    && info.Name.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) < 0
                    && (info.Manufacturer ?? string.Empty).IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) < 0
                    && (info.Model ?? string.Empty).IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) < 0)
                    continue;
                ListViewItem item = new ListViewItem(new[] { info.Name, info.Manufacturer ?? string.Empty, info.Model ?? string.Empty, info.Filename });
                item.Tag = info;
                m_driverList.Items.Add(item);
            }
            if (m_driverList.Items.Count > 0)
                m_driverList.Items[0].Selected = true;
            m_driverList.EndUpdate();
            UpdateButtons();
        }

        private ConfigInfo SelectedInfo
        {
            get { return m_driverList.SelectedItems.Count > 0 ? m_driverList.SelectedItems[0].Tag as ConfigInfo : null; }
        }

        private void UpdateButtons()
        {
            m_okButton.Enabled = SelectedInfo != null;
        }

        private void OnFilterTextChanged(object sender, EventArgs e)
        {
            FillList();
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void OnListDoubleClick(object sender, EventArgs e)
        {
            if (SelectedInfo != null)
                OnOkClick(sender, e);
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            m_configInfo = SelectedInfo;
            if (m_configInfo == null)
                return;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            m_promptLabel = new Label();
            m_filterTextBox = new TextBox();
            m_driverList = new ListView();
            m_okButton = new Button();
            m_cancelButton = new Button();
            SuspendLayout();

            m_promptLabel.AutoSize = true;
            m_promptLabel.Location = new Point(12, 12);
            m_promptLabel.Name = "m_promptLabel";
            m_promptLabel.Text = "Choose a driver:";

            m_filterTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_filterTextBox.Location = new Point(12, 32);
            m_filterTextBox.Name = "m_filterTextBox";
            m_filterTextBox.Size = new Size(496, 20);
            m_filterTextBox.TextChanged += new EventHandler(OnFilterTextChanged);

            m_driverList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_driverList.Columns.Add("Name", 170);
            m_driverList.Columns.Add("Manufacturer", 110);
            m_driverList.Columns.Add("Model", 100);
            m_driverList.Columns.Add("File", 110);
            m_driverList.FullRowSelect = true;
            m_driverList.HideSelection = false;
            m_driverList.MultiSelect = false;
            m_driverList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            m_driverList.Location = new Point(12, 60);
            m_driverList.Name = "m_driverList";
            m_driverList.Size = new Size(496, 250);
            m_driverList.View = View.Details;
            m_driverList.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
            m_driverList.DoubleClick += new EventHandler(OnListDoubleClick);

            m_okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_okButton.Location = new Point(352, 320);
            m_okButton.Name = "m_okButton";
            m_okButton.Size = new Size(75, 23);
            m_okButton.Text = "OK";
            m_okButton.Click += new EventHandler(OnOkClick);

            m_cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_cancelButton.DialogResult = DialogResult.Cancel;
            m_cancelButton.Location = new Point(433, 320);
            m_cancelButton.Name = "m_cancelButton";
            m_cancelButton.Size = new Size(75, 23);
            m_cancelButton.Text = "Cancel";

            Controls.Add(m_promptLabel);
            Controls.Add(m_filterTextBox);
            Controls.Add(m_driverList);
            Controls.Add(m_okButton);
            Controls.Add(m_cancelButton);
            AcceptButton = m_okButton;
            CancelButton = m_cancelButton;
            ClientSize = new Size(520, 355);
            MinimizeBox = false;
            MinimumSize = new Size(400, 250);
            Name = "ChooseDriverDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Choose Driver";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
