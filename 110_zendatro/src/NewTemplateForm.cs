/*
 * A fixed-size modal dialog that asks for a new template name. The name box takes at most 30
 * characters and accepts only letters, digits, spaces, backspace and tab. Create stays disabled
 * until the trimmed text is non-empty; clicking it saves the text into TemplateName and closes
 * with DialogResult.OK. The caller reads TemplateName after ShowDialog returns.
 */
namespace zendatro
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Quasario.Designer.Interfaces;

	public class NewTemplateForm : Quasario.Client.Settings.SizeManagedForm
	{
		private readonly Agent m_agent;
		/// <summary>
		/// Public so the caller can make it the form's AcceptButton.
		/// </summary>
		public System.Windows.Forms.Button buttonCreate;
		private System.Windows.Forms.Button buttonCancel;
		public System.Windows.Forms.Label labelRead;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private TextBox txtName;

		private string m_name;

		public string TemplateName
		{
			get { return this.m_name; }
		}
		public NewTemplateForm(Agent agent)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_agent = agent;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewTemplateForm));
			this.txtName = new System.Windows.Forms.TextBox();
			this.buttonCreate = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelRead = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(72, 24);
			this.txtName.MaxLength = 30;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(160, 20);
			this.txtName.TabIndex = 0;
			this.txtName.TextChanged += new System.EventHandler(this.textBoxScName_TextChanged);
			this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxScName_KeyPress);
			// 
			// buttonCreate
			// 
			this.buttonCreate.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonCreate.Enabled = false;
			this.buttonCreate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCreate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonCreate.Location = new System.Drawing.Point(112, 56);
			this.buttonCreate.Name = "buttonCreate";
			this.buttonCreate.Size = new System.Drawing.Size(56, 23);
			this.buttonCreate.TabIndex = 1;
			this.buttonCreate.Text = "Create";
			this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonCancel.Location = new System.Drawing.Point(176, 56);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(56, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// labelRead
			// 
			this.labelRead.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelRead.Location = new System.Drawing.Point(16, 24);
			this.labelRead.Name = "labelRead";
			this.labelRead.Size = new System.Drawing.Size(48, 16);
			this.labelRead.TabIndex = 3;
			this.labelRead.Text = "Name";
			// 
			// NewTemplateForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(242, 104);
			this.Controls.Add(this.labelRead);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonCreate);
			this.Controls.Add(this.txtName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewTemplateForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "New Scene Form";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Event Handlers
		private void buttonCreate_Click(object sender, System.EventArgs e)
		{
			// Saved at click time so the name can still be read after the dialog closes.
			this.m_name = txtName.Text;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Dispose(false);
			this.Close();
		}
		#endregion


		#region Helper methods
		private void textBoxScName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Setting Handled discards the keystroke, so punctuation and symbols never reach the
			// box.
			e.Handled = (!Char.IsLetterOrDigit(e.KeyChar) 
				&& e.KeyChar != 8 //Backspace
				&& e.KeyChar != 9 //Tab
				&& e.KeyChar != ' '); //Space
		}

		private void textBoxScName_TextChanged(object sender, System.EventArgs e)
		{
			// Trimming means a name made only of spaces keeps Create disabled.
			this.buttonCreate.Enabled = !this.txtName.Text.Trim().Equals("");
		}
		#endregion

	}


}
