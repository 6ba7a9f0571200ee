// Opened by ZigbeeProUpgradeControl's Add... button: picks a ZigBee node of the project to add to the EmberNet upgrade.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Quasario.Client;

namespace Quasario.NetworkTools
{
    /// <summary>
    /// Lists the ZigBee nodes of the Director's network that are not in the EmberNet upgrade yet
    /// ("room -> device", address); OK adds the chosen one to the upgrade.
    /// </summary>
    public class ZigBeeProAddNodeDialog : Form
    {
        private ListView m_nodeList;
        private Button m_okButton;
        private Button m_cancelButton;

        public ZigBeeProAddNodeDialog()
        {
            InitializeComponent();
            FillList();
        }

        private void FillList()
        {
            List<string> inUpgrade = new List<string>();
            XmlDocument upgrade = Quasario.Client.XmlConvert.CreateDocument(C4System.Instance.Controller.GetMiniAppUpgradeInfo());
            if (upgrade != null)
            {
                foreach (XmlNode node in upgrade.SelectNodes("//node"))
                {
                    inUpgrade.Add(Quasario.Client.XmlConvert.ToText(node.Attributes["euid"]).ToUpperInvariant());
                }
            }

            C4System.Instance.ZigBeeManager.ResetLastRefresh();
            C4System.Instance.ZigBeeManager.RefreshNodes();
            foreach (ZServer zserver in C4System.Instance.ZigBeeManager.ZServers)
            {
                foreach (ZigBeeNode node in zserver.Nodes)
                {
                    if (node.Uuid.Length == 0 || inUpgrade.Contains(node.Uuid.ToUpperInvariant()))
                        continue;
                    Device device = node.Device as Device;
                    string name = device != null && device.Room != null ? string.Format("{0} -> {1}", device.Room.Name, device.Name) : node.Name;
                    ListViewItem item = new ListViewItem(new string[] { name, node.Uuid, node.IsOnline.ToString() });
                    item.Tag = node.Uuid;
                    m_nodeList.Items.Add(item);
                }
            }
            if (m_nodeList.Items.Count > 0)
                m_nodeList.Items[0].Selected = true;
        }

        private void m_okButton_Click(object sender, EventArgs e)
        {
            if (m_nodeList.SelectedItems.Count == 0)
                return;
            try
            {
                C4System.Instance.Controller.AddMiniAppUpgradeNode((string)m_nodeList.SelectedItems[0].Tag);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (C4SoapException ex)
            {
                MessageBox.Show(this, ex.Message, "Add Node", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void InitializeComponent()
        {
            this.m_nodeList = new ListView();
            this.m_okButton = new Button();
            this.m_cancelButton = new Button();
            this.SuspendLayout();
            // 
            // m_nodeList
            // 
            this.m_nodeList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_nodeList.Columns.Add("Device Name", 200);
            this.m_nodeList.Columns.Add("Address", 140);
            this.m_nodeList.Columns.Add("Connected", 70);
            this.m_nodeList.FullRowSelect = true;
            this.m_nodeList.HideSelection = false;
            this.m_nodeList.Location = new Point(8, 8);
            this.m_nodeList.MultiSelect = false;
            this.m_nodeList.Name = "m_nodeList";
            this.m_nodeList.Size = new Size(424, 220);
            this.m_nodeList.View = View.Details;
            this.m_nodeList.DoubleClick += new EventHandler(this.m_okButton_Click);
            // 
            // m_okButton
            // 
            this.m_okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_okButton.Location = new Point(276, 236);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new Size(75, 23);
            this.m_okButton.Text = "Add";
            this.m_okButton.Click += new EventHandler(this.m_okButton_Click);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_cancelButton.DialogResult = DialogResult.Cancel;
            this.m_cancelButton.Location = new Point(357, 236);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new Size(75, 23);
            this.m_cancelButton.Text = "Cancel";
            // 
            // ZigBeeProAddNodeDialog
            // 
            this.AcceptButton = this.m_okButton;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new Size(440, 267);
            this.Controls.Add(this.m_nodeList);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZigBeeProAddNodeDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add Node";
            this.ResumeLayout(false);
        }
    }
}
