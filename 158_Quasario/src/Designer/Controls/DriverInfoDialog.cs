// The dialog that shows the details of one driver.
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Settings;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// Lists a driver's details, from the installed driver file (ConfigInfo) or from the
    /// project's record of it (DriverItem).
    /// </summary>
    public class DriverInfoDialog : SizeManagedForm
    {
        private readonly ListView m_details = new ListView();
        private readonly Button m_closeButton = new Button();

        public DriverInfoDialog(ConfigInfo info)
        {
            InitializeComponent();
            if (info == null)
                return;
            Text = "Driver Information - " + info.Name;
            AddDetail("Name", info.Name);
            AddDetail("Manufacturer", info.Manufacturer);
            AddDetail("Model", info.Model);
            AddDetail("Device type", info.DeviceType);
            AddDetail("File", info.Filename);
            AddDetail("Location", info.Path);
            AddDetail("Categories", info.Categories == null ? string.Empty : string.Join(", ", info.Categories));
            AddDetail("Controller", info.IsController ? "Yes" : "No");
            AddDetail("Obsolete", info.IsObsolete ? "Yes" : "No");
        }

        public DriverInfoDialog(DriverItem item)
        {
            InitializeComponent();
            if (item == null)
                return;
            Text = "Driver Information - " + item.Name;
            AddDetail("Name", item.Name);
            AddDetail("Version", Convert.ToString(item.Version));
            ConfigInfo info = C4System.Instance.ConfigDataManager.GetConfigInfoByFilename(item.Filename);
            if (info != null)
            {
                AddDetail("Manufacturer", info.Manufacturer);
                AddDetail("Model", info.Model);
                AddDetail("Device type", info.DeviceType);
                AddDetail("File", info.Filename);
                AddDetail("Location", info.Path);
            }
            else
            {
                AddDetail("File", item.Filename);
            }
        }

        private void AddDetail(string name, string value)
        {
            m_details.Items.Add(new ListViewItem(new[] { name, value ?? string.Empty }));
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            m_details.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_details.Columns.Add("Property", 120);
            m_details.Columns.Add("Value", 300);
            m_details.FullRowSelect = true;
            m_details.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            m_details.Location = new Point(12, 12);
            m_details.Name = "m_details";
            m_details.Size = new Size(436, 220);
            m_details.View = View.Details;

            m_closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_closeButton.DialogResult = DialogResult.OK;
            m_closeButton.Location = new Point(373, 242);
            m_closeButton.Name = "m_closeButton";
            m_closeButton.Size = new Size(75, 23);
            m_closeButton.Text = "Close";

            Controls.Add(m_details);
            Controls.Add(m_closeButton);
            AcceptButton = m_closeButton;
            CancelButton = m_closeButton;
            ClientSize = new Size(460, 277);
            MinimizeBox = false;
            Name = "DriverInfoDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Driver Information";
            ResumeLayout(false);
        }
    }
}
