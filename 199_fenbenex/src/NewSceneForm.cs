/*
 * Modal dialog that collects a scene name. Typing is limited to letters, digits, spaces, tab and
 * backspace, and Create is enabled only while the text holds a non-blank character. Clicking
 * Create stores the text for SceneName, and the button's OK dialog result then ends ShowDialog.
 */
namespace fenbenex
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;	
	using Quasario.Common;

	/// <summary>
	/// Summary description for NewSceneForm.
	/// </summary>
	/// 
	public class NewSceneForm : Quasario.Client.Settings.SizeManagedForm
	{
		private readonly Agent m_agent;
		public System.Windows.Forms.Button buttonCreate;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TextBox textBoxScName;
		public System.Windows.Forms.Label labelRead;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	
		/// <summary>
		/// Stays null until Create is clicked, and holds the text untrimmed, so leading or trailing
		/// spaces are kept.
		/// </summary>
		private string m_name;
		public string SceneName
		{
			get
			{
				return m_name;
			}
		}

		public NewSceneForm(Agent agent)
		{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewSceneForm));
			this.textBoxScName = new System.Windows.Forms.TextBox();
			this.buttonCreate = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelRead = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// textBoxScName
			// 
			this.textBoxScName.Location = new System.Drawing.Point(72, 24);
			this.textBoxScName.MaxLength = 30;
			this.textBoxScName.Name = "textBoxScName";
			this.textBoxScName.Size = new System.Drawing.Size(160, 20);
			this.textBoxScName.TabIndex = 0;
			this.textBoxScName.TextChanged += new System.EventHandler(this.textBoxScName_TextChanged);
			this.textBoxScName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxScName_KeyPress);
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
			// NewSceneForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(242, 104);
			this.Controls.Add(this.labelRead);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonCreate);
			this.Controls.Add(this.textBoxScName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewSceneForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "New Scene Form";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void buttonCreate_Click(object sender, System.EventArgs e)
		{
			m_name = textBoxScName.Text;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Dispose(false);
			this.Close();
		}

		private void textBoxScName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Setting Handled drops the key; 8 is backspace, kept so the user can still edit.
			e.Handled = !char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != '\t' && e.KeyChar != ' ';
		}

		private void textBoxScName_TextChanged(object sender, System.EventArgs e)
		{
			// A name of "   " trims to empty, so spaces alone leave Create disabled.
			buttonCreate.Enabled = !textBoxScName.Text.Trim().Equals("");
		}
	}
}
