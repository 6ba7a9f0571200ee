// The communication agent's dialog that enters a mobile user (caller id, email and the phone's
// device id) for AddMobileUser.
using System;
using System.Windows.Forms;

namespace garrino
{
    public class MobileDeviceInfoForm : Form
    {
        private readonly Agent agent_;
        private ExternalDevice deviceInfo_;
        private Label lbl_caller_id;
        private Label lbl_email;
        private Label lbl_device_uuid;
        private TextBox txt_caller_id;
        private TextBox txt_email;
        private TextBox txt_device_uuid;
        private Button btn_ok;
        private Button btn_cancel;

        /// <summary>
        /// Pass null for deviceinfo to enter a new mobile user; otherwise its fields are shown.
        /// </summary>
        public MobileDeviceInfoForm(Agent agent, ExternalDevice deviceinfo)
        {
            InitializeComponent();
            agent_ = agent;
            deviceInfo_ = deviceinfo;
            if (deviceinfo != null)
            {
                txt_caller_id.Text = deviceinfo.CallerId;
                txt_email.Text = deviceinfo.Email;
                txt_device_uuid.Text = deviceinfo.Password;
            }
        }

        /// <summary>
        /// The mobile user as entered; AddMobileUser sends the device id from its Password.
        /// </summary>
        public ExternalDevice Device
        {
            get { return deviceInfo_; }
        }

        public bool DeviceChanged { get; private set; }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            string caller_id = txt_caller_id.Text.Trim();
            if (caller_id.Length == 0 || caller_id.Contains("'") || caller_id.Contains("@") || caller_id.Contains("!")
                || !agent_.ExDevices.callerid_is_unique(caller_id, deviceInfo_ != null ? deviceInfo_.ID : -1))
            {
                MessageBox.Show(this, "You need to specify a unique 'Caller Id' using valid characters.");
                return;
            }
            if (txt_email.Text.Trim().IndexOf('@') <= 0)
            {
                MessageBox.Show(this, "You need to specify a valid email address.");
                return;
            }

            deviceInfo_ = new ExternalDevice(caller_id, txt_email.Text.Trim(), txt_device_uuid.Text.Trim());
            DeviceChanged = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lbl_caller_id = new System.Windows.Forms.Label();
            this.lbl_email = new System.Windows.Forms.Label();
            this.lbl_device_uuid = new System.Windows.Forms.Label();
            this.txt_caller_id = new System.Windows.Forms.TextBox();
            this.txt_email = new System.Windows.Forms.TextBox();
            this.txt_device_uuid = new System.Windows.Forms.TextBox();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labels
            //
            this.lbl_caller_id.AutoSize = true;
            this.lbl_caller_id.Location = new System.Drawing.Point(12, 15);
            this.lbl_caller_id.Text = "Caller Id";
            this.lbl_email.AutoSize = true;
            this.lbl_email.Location = new System.Drawing.Point(12, 41);
            this.lbl_email.Text = "Email";
            this.lbl_device_uuid.AutoSize = true;
            this.lbl_device_uuid.Location = new System.Drawing.Point(12, 67);
            this.lbl_device_uuid.Text = "Device Id";
            //
            // text boxes
            //
            this.txt_caller_id.Location = new System.Drawing.Point(90, 12);
            this.txt_caller_id.Name = "txt_caller_id";
            this.txt_caller_id.Size = new System.Drawing.Size(220, 20);
            this.txt_caller_id.TabIndex = 0;
            this.txt_email.Location = new System.Drawing.Point(90, 38);
            this.txt_email.Name = "txt_email";
            this.txt_email.Size = new System.Drawing.Size(220, 20);
            this.txt_email.TabIndex = 1;
            this.txt_device_uuid.Location = new System.Drawing.Point(90, 64);
            this.txt_device_uuid.Name = "txt_device_uuid";
            this.txt_device_uuid.Size = new System.Drawing.Size(220, 20);
            this.txt_device_uuid.TabIndex = 2;
            //
            // btn_ok
            //
            this.btn_ok.Location = new System.Drawing.Point(154, 98);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 3;
            this.btn_ok.Text = "OK";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            //
            // btn_cancel
            //
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(235, 98);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 4;
            this.btn_cancel.Text = "Cancel";
            //
            // MobileDeviceInfoForm
            //
            this.AcceptButton = this.btn_ok;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(324, 133);
            this.Controls.Add(this.lbl_caller_id);
            this.Controls.Add(this.lbl_email);
            this.Controls.Add(this.lbl_device_uuid);
            this.Controls.Add(this.txt_caller_id);
            this.Controls.Add(this.txt_email);
            this.Controls.Add(this.txt_device_uuid);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MobileDeviceInfoForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Mobile User";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
