/*
 * A dialog that edits an IR code's pattern, alternate pattern and default repeat count. The Code
 * setter copies these three values into the text boxes and the up-down control. The OK handler
 * writes the edited values back into the same CommandCode object, so the caller sees the changes.
 * Cancelling leaves the object untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common.Driver;
using Quasario.Designer.Controls;

namespace av_gen.Wizard
{
	/// <summary>
	/// Dialog for editing an IR code's pattern, alternate pattern and repeat count.
	/// </summary>
	public class EditIRCodeForm : WizardDialog
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox m_codeBox;
		private System.Windows.Forms.TextBox m_altBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown m_repeatUpDown;
		private System.ComponentModel.Container components = null;
		private CommandCode m_code = null;

		public EditIRCodeForm(CommandCode code)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// This must come after InitializeComponent, because the setter writes into the
			// controls that InitializeComponent creates.
			Code = code;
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
			this.label1 = new System.Windows.Forms.Label();
			this.m_codeBox = new System.Windows.Forms.TextBox();
			this.m_altBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.m_repeatUpDown = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.m_repeatUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// m_okButton
			// 
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.TabIndex = 3;
			this.m_okButton.Click += new System.EventHandler(this.OnClickOK);
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.TabIndex = 8;
			this.label1.Text = "Code:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_codeBox
			// 
			this.m_codeBox.Location = new System.Drawing.Point(16, 56);
			this.m_codeBox.Multiline = true;
			this.m_codeBox.Name = "m_codeBox";
			this.m_codeBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_codeBox.Size = new System.Drawing.Size(320, 88);
			this.m_codeBox.TabIndex = 0;
			this.m_codeBox.Text = "";
			// 
			// m_altBox
			// 
			this.m_altBox.Location = new System.Drawing.Point(15, 176);
			this.m_altBox.Multiline = true;
			this.m_altBox.Name = "m_altBox";
			this.m_altBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_altBox.Size = new System.Drawing.Size(320, 88);
			this.m_altBox.TabIndex = 1;
			this.m_altBox.Text = "";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(15, 152);
			this.label2.Name = "label2";
			this.label2.TabIndex = 10;
			this.label2.Text = "Alternate Code:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(16, 272);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 23);
			this.label3.TabIndex = 12;
			this.label3.Text = "Repeat Count:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_repeatUpDown
			// 
			this.m_repeatUpDown.Location = new System.Drawing.Point(112, 272);
			this.m_repeatUpDown.Name = "m_repeatUpDown";
			this.m_repeatUpDown.Size = new System.Drawing.Size(40, 22);
			this.m_repeatUpDown.TabIndex = 2;
			this.m_repeatUpDown.Value = new System.Decimal(new int[] {
                                                                         5,
                                                                         0,
                                                                         0,
                                                                         0});
			// 
			// EditIRCodeForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(350, 350);
			this.Controls.Add(this.m_repeatUpDown);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.m_altBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_codeBox);
			this.Controls.Add(this.label1);
			this.Name = "EditIRCodeForm";
			this.Text = "Repeat Count:";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.m_codeBox, 0);
			this.Controls.SetChildIndex(this.m_okButton, 0);
			this.Controls.SetChildIndex(this.m_cancelButton, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.m_altBox, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.m_repeatUpDown, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_repeatUpDown)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// CommandCode object associated with this form
		/// </summary>
		public CommandCode Code
		{
			get { return m_code; }
			set 
			{ 
				m_code = value; 
				m_codeBox.Text = m_code.Pattern;
				m_altBox.Text = m_code.AltPattern;
				// NumericUpDown throws if DefaultRepeat lies outside its Minimum and Maximum,
				// which are left at their default values here.
				m_repeatUpDown.Value = m_code.DefaultRepeat;
			}
		}

		private void OnClickOK(object sender, System.EventArgs e)
		{
			m_code.Pattern = m_codeBox.Text;
			m_code.AltPattern = m_altBox.Text;
			// The cast drops any fraction, although the up-down control shows only whole numbers.
			m_code.DefaultRepeat = (int)m_repeatUpDown.Value;
		}
	}
}
