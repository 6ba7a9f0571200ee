// Written for the build: the note shown before the expression builder opens, with its "do not
// show again" choice.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Designer.Programming
{
	/// <summary>
	/// Tells the user how the expression builder works. OK closes it; DoNotShowAgain is the state of
	/// its check box.
	/// </summary>
	public class ExpressionBuilderIntroForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_introLabel;
		private System.Windows.Forms.CheckBox m_doNotShowCheckBox;
		private System.Windows.Forms.Button m_okButton;

		public ExpressionBuilderIntroForm()
		{
			InitializeComponent();
		}

		public bool DoNotShowAgain
		{
			get { return m_doNotShowCheckBox.Checked; }
		}

		private void InitializeComponent()
		{
			this.m_introLabel = new System.Windows.Forms.Label();
			this.m_doNotShowCheckBox = new System.Windows.Forms.CheckBox();
			this.m_okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_introLabel
			// 
			this.m_introLabel.Location = new System.Drawing.Point(12, 12);
			this.m_introLabel.Name = "m_introLabel";
			this.m_introLabel.Size = new System.Drawing.Size(376, 96);
			this.m_introLabel.TabIndex = 0;
			this.m_introLabel.Text = "The expression builder joins the conditions of a conditional with AND and OR.\r\n\r\n" +
				"Drag AND or OR onto a condition of the expression, then drag a conditional from the " +
				"Conditionals tab onto the operator. Click Done when the expression is finished.";
			// 
			// m_doNotShowCheckBox
			// 
			this.m_doNotShowCheckBox.Location = new System.Drawing.Point(12, 116);
			this.m_doNotShowCheckBox.Name = "m_doNotShowCheckBox";
			this.m_doNotShowCheckBox.Size = new System.Drawing.Size(260, 20);
			this.m_doNotShowCheckBox.TabIndex = 1;
			this.m_doNotShowCheckBox.Text = "Do not show this message again";
			// 
			// m_okButton
			// 
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_okButton.Location = new System.Drawing.Point(313, 114);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new System.Drawing.Size(75, 23);
			this.m_okButton.TabIndex = 2;
			this.m_okButton.Text = "OK";
			// 
			// ExpressionBuilderIntroForm
			// 
			this.AcceptButton = this.m_okButton;
			this.ClientSize = new System.Drawing.Size(400, 150);
			this.Controls.Add(this.m_introLabel);
			this.Controls.Add(this.m_doNotShowCheckBox);
			this.Controls.Add(this.m_okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExpressionBuilderIntroForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Expression Builder";
			this.ResumeLayout(false);
		}
	}
}
