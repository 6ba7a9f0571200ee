/*
 * A modal dialog asks for a template name. Create stays disabled until the trimmed text is not
 * blank, and typing is limited to letters, digits, backspace, tab and space, up to 30 characters.
 * Clicking Create copies the text into TemplateName and closes the dialog with OK, so the caller
 * reads TemplateName after ShowDialog returns OK.
 */
namespace galberex {
    using Quasario.Client.Settings;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class NewTemplateForm : SizeManagedForm {
        private readonly Agent m_agent;
        private string m_name;

        /// <summary>
        /// This stays null until Create is clicked.
        /// </summary>
        public string TemplateName {
            get {
                return this.m_name;
            }
        }

        /// <summary>
        /// This is public so the caller can make it the AcceptButton.
        /// </summary>
        public Button buttonCreate;

        private Button buttonCancel;

        public Label labelRead;

        private Container components;

        private TextBox txtName;

        public NewTemplateForm(Agent agent) {
            this.InitializeComponent();
            this.m_agent = agent;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NewTemplateForm));
            this.txtName = new System.Windows.Forms.TextBox();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelRead = new System.Windows.Forms.Label();
            base.SuspendLayout();
            //
            // txtName
            //
            this.txtName.Location = new Point(72, 24);
            this.txtName.MaxLength = 30;
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(160, 20);
            this.txtName.TabIndex = 0;
            this.txtName.TextChanged += new EventHandler(this.textBoxScName_TextChanged);
            this.txtName.KeyPress += new KeyPressEventHandler(this.textBoxScName_KeyPress);
            //
            // buttonCreate
            //
            this.buttonCreate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonCreate.Enabled = false;
            this.buttonCreate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCreate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonCreate.Location = new Point(112, 56);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new Size(56, 23);
            this.buttonCreate.TabIndex = 1;
            this.buttonCreate.Text = "Create";
            this.buttonCreate.Click += new EventHandler(this.buttonCreate_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCancel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonCancel.Location = new Point(176, 56);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(56, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            //
            // labelRead
            //
            this.labelRead.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelRead.Location = new Point(16, 24);
            this.labelRead.Name = "labelRead";
            this.labelRead.Size = new Size(48, 16);
            this.labelRead.TabIndex = 3;
            this.labelRead.Text = "Name";
            //
            // NewTemplateForm
            //
            this.AutoScaleBaseSize = new Size(5, 13);
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(242, 104);
            base.Controls.Add(this.labelRead);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonCreate);
            base.Controls.Add(this.txtName);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "NewTemplateForm";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "New Scene Form";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void buttonCreate_Click(object sender, EventArgs e) {
            this.m_name = this.txtName.Text;
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            this.Dispose(false);
            base.Close();
        }

        private void textBoxScName_KeyPress(object sender, KeyPressEventArgs e) {
            // Setting Handled to true discards the key; 0x08 is backspace, which is let through so
            // the user can still erase.
            e.Handled = (!char.IsLetterOrDigit(e.KeyChar)
                && e.KeyChar != 0x08
                && e.KeyChar != '\t'
                && e.KeyChar != ' '
                );
        }

        private void textBoxScName_TextChanged(object sender, EventArgs e) {
            // A name of only spaces, such as three spaces, trims to an empty string and keeps
            // Create disabled.
            this.buttonCreate.Enabled = !this.txtName.Text.Trim().Equals("");
        }
    }
}
