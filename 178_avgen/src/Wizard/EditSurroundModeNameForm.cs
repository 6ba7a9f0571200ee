// The dialog that names one surround mode of a receiver (a new name, or an existing one to edit,
// read from nameTextBox).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Designer.Controls;

namespace av_gen.Wizard
{
	/// <summary>
	/// Surround mode name
	/// </summary>
	public class EditSurroundModeNameForm : WizardDialog
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// The caller reads the name straight from the box.
		/// </summary>
		public System.Windows.Forms.TextBox nameTextBox;

		/// <summary>
		/// A new surround mode: the box starts empty.
		/// </summary>
		public EditSurroundModeNameForm() : this(null)
		{
		}

		public EditSurroundModeNameForm(string name)
		{
			InitializeComponent();

			if ( name != null )
			{
				nameTextBox.Text = name;
			}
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
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_okButton
			// 
			this.m_okButton.Location = new System.Drawing.Point(104, 136);
			this.m_okButton.TabIndex = 1;
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Location = new System.Drawing.Point(192, 136);
			this.m_cancelButton.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(15, 72);
			this.label1.Name = "label1";
			this.label1.TabIndex = 10;
			this.label1.Text = "Mode Name:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nameTextBox
			// 
			this.nameTextBox.Location = new System.Drawing.Point(104, 72);
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.Size = new System.Drawing.Size(168, 22);
			this.nameTextBox.TabIndex = 0;
			// 
			// EditSurroundModeNameForm
			// 
			this.ClientSize = new System.Drawing.Size(285, 184);
			this.Controls.Add(this.nameTextBox);
			this.Controls.Add(this.label1);
			this.Name = "EditSurroundModeNameForm";
			this.Text = "Surround Mode";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.EditSurroundModeNameForm_Closing);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.nameTextBox, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void EditSurroundModeNameForm_Closing(object sender, CancelEventArgs e)
		{
			if (DialogResult == DialogResult.OK && nameTextBox.Text.Trim() == "")
			{
				MessageBox.Show(this, "Please provide a surround mode name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.Cancel = true;
			}
		}
	}
}
