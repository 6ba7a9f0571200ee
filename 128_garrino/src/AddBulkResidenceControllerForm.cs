// The communication agent's dialog that adds many residence controllers at once, one "name,
// address, extension, group" line each.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace garrino
{
    public class AddBulkResidenceControllerForm : Form
    {
        private Label lbl_hint;
        private TextBox txt_controllers;
        private Button btn_ok;
        private Button btn_cancel;

        public AddBulkResidenceControllerForm(Agent agent)
        {
            InitializeComponent();
            Controllers = new List<ResidenceController>();
        }

        /// <summary>
        /// The controllers entered; filled when OK closes the dialog.
        /// </summary>
        public List<ResidenceController> Controllers { get; private set; }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            List<ResidenceController> controllers = new List<ResidenceController>();
            int lineNumber = 0;
            foreach (string line in txt_controllers.Lines)
            {
                lineNumber++;
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                string[] fields = line.Split(',');
                if (fields.Length < 3 || fields[0].Trim().Length == 0 || !Agent.is_ipaddr(fields[1].Trim().Split(':')[0]))
                {
                    MessageBox.Show(this, "Line " + lineNumber + " needs a name, a valid IP address and an extension.");
                    return;
                }
                string group = fields.Length > 3 ? fields[3].Trim() : "";
                controllers.Add(new ResidenceController(fields[0].Trim(), fields[1].Trim(), fields[2].Trim(), group));
            }

            Controllers = controllers;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lbl_hint = new System.Windows.Forms.Label();
            this.txt_controllers = new System.Windows.Forms.TextBox();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lbl_hint
            //
            this.lbl_hint.AutoSize = true;
            this.lbl_hint.Location = new System.Drawing.Point(12, 9);
            this.lbl_hint.Name = "lbl_hint";
            this.lbl_hint.Text = "One controller per line: name, address, extension, group";
            //
            // txt_controllers
            //
            this.txt_controllers.Location = new System.Drawing.Point(12, 28);
            this.txt_controllers.Multiline = true;
            this.txt_controllers.Name = "txt_controllers";
            this.txt_controllers.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txt_controllers.Size = new System.Drawing.Size(380, 200);
            this.txt_controllers.TabIndex = 0;
            this.txt_controllers.WordWrap = false;
            //
            // btn_ok
            //
            this.btn_ok.Location = new System.Drawing.Point(236, 236);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 1;
            this.btn_ok.Text = "OK";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            //
            // btn_cancel
            //
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(317, 236);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 2;
            this.btn_cancel.Text = "Cancel";
            //
            // AddBulkResidenceControllerForm
            //
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(404, 271);
            this.Controls.Add(this.lbl_hint);
            this.Controls.Add(this.txt_controllers);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddBulkResidenceControllerForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Residence Controllers";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
