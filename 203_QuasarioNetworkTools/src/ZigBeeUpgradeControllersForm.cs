// Opened by ZigbeeProUpgradeControl's Controllers... button: picks the controllers that upgrade their ZigBee mini application.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client;

namespace Quasario.NetworkTools
{
    /// <summary>
    /// Lists the project's controllers ("room -> controller"), checked while they upgrade their
    /// ZigBee mini application; OK starts or stops the upgrade of each one whose check changed.
    /// </summary>
    public class ZigBeeUpgradeControllersForm : Form
    {
        private CheckedListBox m_controllerList;
        private Button m_okButton;
        private Button m_cancelButton;
        private Dictionary<Device, bool> m_status;

        public ZigBeeUpgradeControllersForm()
        {
            InitializeComponent();

            m_status = C4System.Instance.Controller.GetMiniAppUpgradeStatus();
            foreach (KeyValuePair<Device, bool> controller in m_status)
            {
                m_controllerList.Items.Add(new ControllerItem(controller.Key), controller.Value);
            }
        }

        private class ControllerItem
        {
            public readonly Device Device;

            public ControllerItem(Device device)
            {
                Device = device;
            }

            public override string ToString()
            {
                return Device.Room != null ? string.Format("{0} -> {1}", Device.Room.Name, Device.Name) : Device.Name;
            }
        }

        private void m_okButton_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < m_controllerList.Items.Count; i++)
                {
                    Device controller = ((ControllerItem)m_controllerList.Items[i]).Device;
                    bool upgrade = m_controllerList.GetItemChecked(i);
                    if (upgrade != m_status[controller])
                        C4System.Instance.Controller.SetMiniAppUpgrade(controller, upgrade);
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (C4SoapException ex)
            {
                MessageBox.Show(this, ex.Message, "Controllers", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void InitializeComponent()
        {
            this.m_controllerList = new CheckedListBox();
            this.m_okButton = new Button();
            this.m_cancelButton = new Button();
            this.SuspendLayout();
            // 
            // m_controllerList
            // 
            this.m_controllerList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_controllerList.CheckOnClick = true;
            this.m_controllerList.IntegralHeight = false;
            this.m_controllerList.Location = new Point(8, 8);
            this.m_controllerList.Name = "m_controllerList";
            this.m_controllerList.Size = new Size(304, 220);
            // 
            // m_okButton
            // 
            this.m_okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_okButton.Location = new Point(156, 236);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new Size(75, 23);
            this.m_okButton.Text = "OK";
            this.m_okButton.Click += new EventHandler(this.m_okButton_Click);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_cancelButton.DialogResult = DialogResult.Cancel;
            this.m_cancelButton.Location = new Point(237, 236);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new Size(75, 23);
            this.m_cancelButton.Text = "Cancel";
            // 
            // ZigBeeUpgradeControllersForm
            // 
            this.AcceptButton = this.m_okButton;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new Size(320, 267);
            this.Controls.Add(this.m_controllerList);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZigBeeUpgradeControllersForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Upgrade Controllers";
            this.ResumeLayout(false);
        }
    }
}
