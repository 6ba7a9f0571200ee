/*
 * Dialog that lets the user pick one storage device from a list the caller supplies. The caller
 * sets StorageDevices, StorageDevice and StorageDeviceID before showing it. On load the list is
 * bound to the drop-down and the entry with the matching ID is preselected. Each selection change
 * writes the chosen item back to StorageDevice, which the caller reads after OK or Cancel closes
 * the form.
 */
using Quasario.Client;
using Quasario.Client.Settings;
using System;
using System.Collections;
using System.Windows.Forms;

namespace talvavio
{
    public class EditStorageDevice : SizeManagedForm
    {
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.ComboBox m_locationBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Button m_cancelButton;
        private System.ComponentModel.Container components = null;

        private ArrayList m_storageDevices;
        private Device m_storageDevice;
        private int m_storageDeviceID;

        public EditStorageDevice()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditStorageDevice));
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.m_locationBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
// 
// richTextBox1
// 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right;
            this.richTextBox1.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Location = new System.Drawing.Point(12, 104);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(393, 195);
            this.richTextBox1.TabIndex = 6;
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
            // 
            // m_locationBox
            // 
            this.m_locationBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_locationBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_locationBox.DropDownWidth = 256;
            this.m_locationBox.Location = new System.Drawing.Point(12, 41);
            this.m_locationBox.MaxDropDownItems = 20;
            this.m_locationBox.Name = "m_locationBox";
            this.m_locationBox.Size = new System.Drawing.Size(393, 21);
            this.m_locationBox.TabIndex = 5;
            this.m_locationBox.SelectedIndexChanged += new System.EventHandler(this.m_locationBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(296, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Please select from the configured File Storage Locations:";
            // 
            // m_okButton
            // 
            this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_okButton.Location = new System.Drawing.Point(252, 313);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(75, 23);
            this.m_okButton.TabIndex = 8;
            this.m_okButton.Text = "OK";
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cancelButton.Location = new System.Drawing.Point(332, 313);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_cancelButton.TabIndex = 9;
            this.m_cancelButton.Text = "Cancel";
            // 
            // EditStorageDevice
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(417, 347);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.m_locationBox);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditStorageDevice";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Storage Device";
            this.Load += new System.EventHandler(this.onLoad);
            this.ResumeLayout(false);
        }

        public ArrayList StorageDevices
        {
            get { return this.m_storageDevices; }
            set { this.m_storageDevices = value; }
        }

        public Device StorageDevice
        {
            get { return this.m_storageDevice; }
            set { this.m_storageDevice = value; }
        }

        public int StorageDeviceID
        {
            get { return this.m_storageDeviceID; }
            set { this.m_storageDeviceID = value; }
        }

        private void m_locationBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The as-cast leaves StorageDevice null if the selected item is not a Device.
            this.StorageDevice = m_locationBox.SelectedItem as Device;
        }
        private void onLoad(object sender, EventArgs e)
        {
            // Binding happens only here on load, so the list must be assigned before the form is
            // shown; a null list leaves the drop-down empty.
            if (this.m_storageDevices != null)
            {
                m_locationBox.DataSource = this.m_storageDevices;
            }

            if (m_storageDevice != null)
            {
                this.SelectLocationByID(this.m_storageDeviceID, this.m_locationBox);
            }
        }

        /// <summary>
        /// Matches by ID rather than by reference, so the device passed in need not be the same
        /// instance as the one in the list; with no match the current selection stays as it is.
        /// </summary>
        private void SelectLocationByID(int deviceID, ComboBox combobox)
        {
            foreach (Device device in combobox.Items)
            {
                if (device.ID == deviceID)
                {
                    combobox.SelectedItem = device;
                    break;
                }
            }
        }
    }
}
