/*
 * A modal dialog for editing one menu: a menu name and six button names, each typed into a text
 * box limited to 30 characters. Callers set the name properties before showing the dialog and read
 * them back after it closes with OK; the getters return trimmed text. All seven boxes share one
 * TextChanged handler, which removes the characters & < > " and backslash as soon as they appear.
 * The OK handler keeps the dialog open while the menu name is blank.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Quasario.Client;
using Quasario.Client.Settings;

namespace garlania
{
	public class EditScreenForm : SizeManagedForm
	{
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_cancelButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox m_screenBox;
		private System.Windows.Forms.TextBox m_oneBox;
		private System.Windows.Forms.TextBox m_twoBox;
		private System.Windows.Forms.TextBox m_threeBox;
		private System.Windows.Forms.TextBox m_fourBox;
		private System.Windows.Forms.TextBox m_fiveBox;
		private System.Windows.Forms.TextBox m_sixBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EditScreenForm()
		{
			InitializeComponent();
	    }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) ) 
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.m_screenBox = new System.Windows.Forms.TextBox();
			this.m_oneBox = new System.Windows.Forms.TextBox();
			this.m_twoBox = new System.Windows.Forms.TextBox();
			this.m_threeBox = new System.Windows.Forms.TextBox();
			this.m_fourBox = new System.Windows.Forms.TextBox();
			this.m_fiveBox = new System.Windows.Forms.TextBox();
			this.m_sixBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_okButton
			// 
			this.m_okButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_okButton.Location = new System.Drawing.Point(35, 231);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new System.Drawing.Size(90, 26);
			this.m_okButton.TabIndex = 14;
			this.m_okButton.Text = "OK";
			this.m_okButton.Click += new System.EventHandler(this.OnClickOK);
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cancelButton.Location = new System.Drawing.Point(131, 231);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size(90, 26);
			this.m_cancelButton.TabIndex = 15;
			this.m_cancelButton.Text = "Cancel";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 27);
			this.label1.TabIndex = 0;
			this.label1.Text = "Menu Name:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(29, 185);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(67, 26);
			this.label6.TabIndex = 12;
			this.label6.Text = "Button 6:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(29, 157);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(67, 26);
			this.label5.TabIndex = 10;
			this.label5.Text = "Button 5:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(29, 129);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(67, 27);
			this.label4.TabIndex = 8;
			this.label4.Text = "Button 4:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(29, 102);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(67, 26);
			this.label3.TabIndex = 6;
			this.label3.Text = "Button 3:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(29, 74);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(67, 26);
			this.label2.TabIndex = 4;
			this.label2.Text = "Button 2:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(29, 46);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(67, 27);
			this.label7.TabIndex = 2;
			this.label7.Text = "Button 1:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_screenBox
			// 
			this.m_screenBox.Location = new System.Drawing.Point(106, 9);
			this.m_screenBox.MaxLength = 30;
			this.m_screenBox.Name = "m_screenBox";
			this.m_screenBox.Size = new System.Drawing.Size(134, 22);
			this.m_screenBox.TabIndex = 1;
			this.m_screenBox.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// m_oneBox
			// 
			this.m_oneBox.Location = new System.Drawing.Point(106, 46);
			this.m_oneBox.MaxLength = 30;
			this.m_oneBox.Name = "m_oneBox";
			this.m_oneBox.Size = new System.Drawing.Size(134, 22);
			this.m_oneBox.TabIndex = 3;
			this.m_oneBox.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// m_twoBox
			// 
			this.m_twoBox.Location = new System.Drawing.Point(106, 74);
			this.m_twoBox.MaxLength = 30;
			this.m_twoBox.Name = "m_twoBox";
			this.m_twoBox.Size = new System.Drawing.Size(134, 22);
			this.m_twoBox.TabIndex = 5;
			this.m_twoBox.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// m_threeBox
			// 
			this.m_threeBox.Location = new System.Drawing.Point(106, 102);
			this.m_threeBox.MaxLength = 30;
			this.m_threeBox.Name = "m_threeBox";
			this.m_threeBox.Size = new System.Drawing.Size(134, 22);
			this.m_threeBox.TabIndex = 7;
			this.m_threeBox.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// m_fourBox
			// 
			this.m_fourBox.Location = new System.Drawing.Point(106, 129);
			this.m_fourBox.MaxLength = 30;
			this.m_fourBox.Name = "m_fourBox";
			this.m_fourBox.Size = new System.Drawing.Size(134, 22);
			this.m_fourBox.TabIndex = 9;
			this.m_fourBox.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// m_fiveBox
			// 
			this.m_fiveBox.Location = new System.Drawing.Point(106, 157);
			this.m_fiveBox.MaxLength = 30;
			this.m_fiveBox.Name = "m_fiveBox";
			this.m_fiveBox.Size = new System.Drawing.Size(134, 22);
			this.m_fiveBox.TabIndex = 11;
			this.m_fiveBox.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// m_sixBox
			// 
			this.m_sixBox.Location = new System.Drawing.Point(106, 185);
			this.m_sixBox.MaxLength = 30;
			this.m_sixBox.Name = "m_sixBox";
			this.m_sixBox.Size = new System.Drawing.Size(134, 22);
			this.m_sixBox.TabIndex = 13;
			this.m_sixBox.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// EditScreenForm
			// 
			this.AcceptButton = this.m_okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(249, 268);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_sixBox,
																		  this.m_fiveBox,
																		  this.m_fourBox,
																		  this.m_threeBox,
																		  this.m_twoBox,
																		  this.m_oneBox,
																		  this.m_screenBox,
																		  this.label6,
																		  this.label5,
																		  this.label4,
																		  this.label3,
																		  this.label2,
																		  this.label7,
																		  this.label1,
																		  this.m_cancelButton,
																		  this.m_okButton});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditScreenForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Button";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		#region Public Properties
		/// <summary>
		/// Each getter trims and each setter stores the value as given. Assigning Text also raises
		/// TextChanged, so any blocked characters in a value set here are stripped before the
		/// dialog is shown.
		/// </summary>
		public string ScreenName
		{
			get { return m_screenBox.Text.Trim(); }
			set { m_screenBox.Text = value; }
		}
		
		public string Button1Name
		{
			get { return m_oneBox.Text.Trim(); }
			set { m_oneBox.Text = value; }
		}
		
		public string Button2Name
		{
			get { return m_twoBox.Text.Trim(); }
			set { m_twoBox.Text = value; }
		}
		
		public string Button3Name
		{
			get { return m_threeBox.Text.Trim(); }
			set { m_threeBox.Text = value; }
		}
		
		public string Button4Name
		{
			get { return m_fourBox.Text.Trim(); }
			set { m_fourBox.Text = value; }
		}
		
		public string Button5Name
		{
			get { return m_fiveBox.Text.Trim(); }
			set { m_fiveBox.Text = value; }
		}
		
		public string Button6Name
		{
			get { return m_sixBox.Text.Trim(); }
			set { m_sixBox.Text = value; }
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// The OK button's own DialogResult would close the form. Resetting it to None after the
		/// message cancels that close so the user can correct the name. Because ScreenName trims, a
		/// name of only spaces counts as empty.
		/// </summary>
		private void OnClickOK(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;

			if (this.ScreenName.Length == 0)
			{
				MessageBox.Show(this,
								"Enter a Menu Name.",
								"Custom Buttons", 
								MessageBoxButtons.OK, 
								MessageBoxIcon.Error);

				this.DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// Writing Text back raises TextChanged again. The second pass finds no match and stops, so
		/// the handler does not loop.
		/// </summary>
		private void OnTextChanged(object sender, EventArgs e)
		{
			TextBox textBox = sender as TextBox;

			if (textBox != null)
			{
				if (Regex.IsMatch(textBox.Text, @"[&<>""\\]") == true)
				{
					textBox.Text = Regex.Replace(textBox.Text, @"[&<>""\\]", "");
					// Replacing Text moves the caret to the start, so it is put back at the end.
					// For example, typing "a&" leaves "a" with the caret after it.
					textBox.SelectionStart = textBox.Text.Length;
				}
			}
		}
    #endregion
	}
}
