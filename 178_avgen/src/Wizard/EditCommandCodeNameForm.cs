/*
 * A dialog that asks for a command code name. It offers every CommandCodeId name in a sorted combo
 * box but still accepts typed text. On OK, its Closing handler rejects an empty name or one
 * already used by a code in the driver, which keeps the dialog open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common.Driver;
using Quasario.Designer.Controls;

namespace av_gen.Wizard
{
	/// <summary>
	/// IR command name
	/// </summary>
	public class EditCommandCodeNameForm : WizardDialog
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox nameComboBox;
		private Driver m_driver;
		/// <summary>
		/// Null means a new code is being added; otherwise it holds the name being edited.
		/// </summary>
		private string m_origName;

		public EditCommandCodeNameForm(Driver driver, string name)
		{
			InitializeComponent();
			LoadDefaultValues();

			if ( name != null )
			{
				nameComboBox.Text = name;
			}

			m_origName = name;
			m_driver = driver;
		}

		public void LoadDefaultValues()
		{
			foreach(string codeid in Enum.GetNames(typeof(CommandCodeId)))
				nameComboBox.Items.Add(codeid);
		}

		/// <summary>
		/// command code name
		/// </summary>
		public string CodeName
		{
			// Names are compared in this form, so " power " becomes "POWER".
			get { return nameComboBox.Text.ToUpper().Trim(); }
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditCommandCodeNameForm));
			this.label1 = new System.Windows.Forms.Label();
			this.nameComboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// m_okButton
			// 
			this.m_okButton.Location = new System.Drawing.Point(104, 136);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.TabIndex = 1;
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Location = new System.Drawing.Point(192, 136);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(15, 72);
			this.label1.Name = "label1";
			this.label1.TabIndex = 10;
			this.label1.Text = "Code Name:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nameComboBox
			// 
			this.nameComboBox.Location = new System.Drawing.Point(104, 72);
			this.nameComboBox.Name = "nameComboBox";
			this.nameComboBox.Size = new System.Drawing.Size(168, 24);
			this.nameComboBox.Sorted = true;
			this.nameComboBox.TabIndex = 0;
			// 
			// EditCommandCodeNameForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(285, 184);
			this.Controls.Add(this.nameComboBox);
			this.Controls.Add(this.label1);
			this.Name = "EditCommandCodeNameForm";
			this.Text = "Code Name";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.EditIRCodeNameForm_Closing);
			this.Controls.SetChildIndex(this.m_okButton, 0);
			this.Controls.SetChildIndex(this.m_cancelButton, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.nameComboBox, 0);
			this.ResumeLayout(false);
		}
		#endregion

		private void EditIRCodeNameForm_Closing(object sender, CancelEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
			{
				// An unchanged name skips both checks, so keeping a code's own name is not flagged
				// as a duplicate.
				if (m_origName == null || m_origName != CodeName) // this is a new or existing command code, must verify the new unique name ...
				{
					if (CodeName == "")
					{
						MessageBox.Show(this, "Please provide a command code name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						e.Cancel = true;
						return;
					}

					foreach ( CommandCode code in m_driver.CommandCodes.Values )
					{
						// Each code's name is compared exactly against CodeName, which is already
						// upper-cased and trimmed.
						if ( code.Name == CodeName )
						{
							MessageBox.Show(this, "Duplicate command code name. Please provide a unique command code name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							e.Cancel = true;
							break;
						}
					}
				}
			}
		}
	}
}
