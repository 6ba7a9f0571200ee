// Asks for a group name (for ControlControl's New... and Rename... group buttons); OK is enabled
// once a name is typed.
using System.Drawing;
using System.Windows.Forms;

namespace intercom
{
	public class NewGroupForm : Form
	{
		public Button btn_ok;
		private Button btn_cancel;
		private Label lbl_name;
		private TextBox tb_name;

		public NewGroupForm()
		{
			InitializeComponent();
		}

		public NewGroupForm(string group_name)
		{
			InitializeComponent();
			tb_name.Text = group_name;
		}

		/// <summary>
		/// The name typed, trimmed.
		/// </summary>
		public string GroupName
		{
			get { return tb_name.Text.Trim(); }
		}

		private void InitializeComponent()
		{
			this.lbl_name = new Label();
			this.tb_name = new TextBox();
			this.btn_ok = new Button();
			this.btn_cancel = new Button();
			this.SuspendLayout();
			this.lbl_name.Location = new Point(12, 19);
			this.lbl_name.Size = new Size(50, 16);
			this.lbl_name.Text = "Name:";
			this.tb_name.Location = new Point(64, 16);
			this.tb_name.MaxLength = 30;
			this.tb_name.Size = new Size(176, 20);
			this.tb_name.TabIndex = 0;
			this.tb_name.TextChanged += delegate { btn_ok.Enabled = GroupName.Length > 0; };
			this.btn_ok.DialogResult = DialogResult.OK;
			this.btn_ok.Enabled = false;
			this.btn_ok.FlatStyle = FlatStyle.System;
			this.btn_ok.Location = new Point(104, 48);
			this.btn_ok.Size = new Size(64, 23);
			this.btn_ok.TabIndex = 1;
			this.btn_ok.Text = "OK";
			this.btn_cancel.DialogResult = DialogResult.Cancel;
			this.btn_cancel.FlatStyle = FlatStyle.System;
			this.btn_cancel.Location = new Point(176, 48);
			this.btn_cancel.Size = new Size(64, 23);
			this.btn_cancel.TabIndex = 2;
			this.btn_cancel.Text = "Cancel";
			this.CancelButton = this.btn_cancel;
			this.ClientSize = new Size(252, 83);
			this.Controls.Add(this.lbl_name);
			this.Controls.Add(this.tb_name);
			this.Controls.Add(this.btn_ok);
			this.Controls.Add(this.btn_cancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
