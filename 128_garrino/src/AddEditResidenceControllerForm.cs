// The communication agent's dialog that adds one residence controller to the communication server
// or edits one.
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace garrino
{
    public class AddEditResidenceControllerForm : Form
    {
        private Label lbl_name;
        private Label lbl_address;
        private Label lbl_extension;
        private Label lbl_group;
        private TextBox txt_name;
        private TextBox txt_address;
        private TextBox txt_extension;
        private TextBox txt_group;
        private Button btn_ok;
        private Button btn_cancel;

        /// <summary>
        /// Adds a new controller: the fields start empty and OriginalController stays null.
        /// </summary>
        public AddEditResidenceControllerForm(Agent agent)
        {
            InitializeComponent();
            this.Text = "Add Residence Controller";
        }

        /// <summary>
        /// Edits a controller: the fields start with its values, and OriginalController keeps them
        /// so the agent can find the controller by its old name.
        /// </summary>
        public AddEditResidenceControllerForm(Agent agent, ResidenceController controller)
            : this(agent)
        {
            this.Text = "Edit Residence Controller";
            OriginalController = controller;
            txt_name.Text = controller.Name;
            txt_address.Text = controller.Address;
            txt_extension.Text = controller.Extension;
            txt_group.Text = controller.Group;
        }

        public ResidenceController OriginalController { get; private set; }

        /// <summary>
        /// The controller as entered; set when OK closes the dialog.
        /// </summary>
        public ResidenceController Controller { get; private set; }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            string address = txt_address.Text.Trim();
            // The address may carry a port after a colon, as the residence controller's pattern allows.
            string host = address.Split(':')[0];

            if (txt_name.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "You need to specify a name.");
            }
            else if (!Agent.is_ipaddr(host))
            {
                MessageBox.Show(this, "You need to specify a valid IP address.");
            }
            else if (!Regex.IsMatch(txt_extension.Text.Trim(), @"^([0-9]+)$"))
            {
                MessageBox.Show(this, "You need to specify a numeric extension.");
            }
            else
            {
                Controller = new ResidenceController(txt_name.Text.Trim(), address, txt_extension.Text.Trim(), txt_group.Text.Trim());
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void InitializeComponent()
        {
            this.lbl_name = new System.Windows.Forms.Label();
            this.lbl_address = new System.Windows.Forms.Label();
            this.lbl_extension = new System.Windows.Forms.Label();
            this.lbl_group = new System.Windows.Forms.Label();
            this.txt_name = new System.Windows.Forms.TextBox();
            this.txt_address = new System.Windows.Forms.TextBox();
            this.txt_extension = new System.Windows.Forms.TextBox();
            this.txt_group = new System.Windows.Forms.TextBox();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labels
            //
            this.lbl_name.AutoSize = true;
            this.lbl_name.Location = new System.Drawing.Point(12, 15);
            this.lbl_name.Text = "Name";
            this.lbl_address.AutoSize = true;
            this.lbl_address.Location = new System.Drawing.Point(12, 41);
            this.lbl_address.Text = "Address";
            this.lbl_extension.AutoSize = true;
            this.lbl_extension.Location = new System.Drawing.Point(12, 67);
            this.lbl_extension.Text = "Extension";
            this.lbl_group.AutoSize = true;
            this.lbl_group.Location = new System.Drawing.Point(12, 93);
            this.lbl_group.Text = "Group";
            //
            // text boxes
            //
            this.txt_name.Location = new System.Drawing.Point(90, 12);
            this.txt_name.Name = "txt_name";
            this.txt_name.Size = new System.Drawing.Size(200, 20);
            this.txt_name.TabIndex = 0;
            this.txt_address.Location = new System.Drawing.Point(90, 38);
            this.txt_address.Name = "txt_address";
            this.txt_address.Size = new System.Drawing.Size(200, 20);
            this.txt_address.TabIndex = 1;
            this.txt_extension.Location = new System.Drawing.Point(90, 64);
            this.txt_extension.Name = "txt_extension";
            this.txt_extension.Size = new System.Drawing.Size(200, 20);
            this.txt_extension.TabIndex = 2;
            this.txt_group.Location = new System.Drawing.Point(90, 90);
            this.txt_group.Name = "txt_group";
            this.txt_group.Size = new System.Drawing.Size(200, 20);
            this.txt_group.TabIndex = 3;
            //
            // btn_ok
            //
            this.btn_ok.Location = new System.Drawing.Point(134, 124);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 4;
            this.btn_ok.Text = "OK";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            //
            // btn_cancel
            //
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(215, 124);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 5;
            this.btn_cancel.Text = "Cancel";
            //
            // AddEditResidenceControllerForm
            //
            this.AcceptButton = this.btn_ok;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(304, 159);
            this.Controls.Add(this.lbl_name);
            this.Controls.Add(this.lbl_address);
            this.Controls.Add(this.lbl_extension);
            this.Controls.Add(this.lbl_group);
            this.Controls.Add(this.txt_name);
            this.Controls.Add(this.txt_address);
            this.Controls.Add(this.txt_extension);
            this.Controls.Add(this.txt_group);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddEditResidenceControllerForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
