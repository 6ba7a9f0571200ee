/*
 * Holds a single text box whose text becomes the Description of a comment CodeItemData made once
 * in the constructor. Each text change writes into that same object, so a caller holding it sees
 * edits without reading CodeItemData again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Properties;

namespace Quasario.Designer.Programming
{
	public class CommentCodeItemControl : System.Windows.Forms.UserControl
	{
		public CodeItemData				m_codeItemData;
		private System.Windows.Forms.TextBox m_commentTextBox;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CommentCodeItemControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The description and XML start empty, and this class never replaces the object, so
			// outside references stay current.
			m_codeItemData = new CodeItemData(100000, (CodeItemType)CompType.Comment, "", "");
		}

		public CodeItemData CodeItemData
		{
			get { return m_codeItemData; }
		}

		/// <summary>
		/// Clearing non-empty text raises TextChanged, so the description is emptied as well.
		/// </summary>
		public void ClearText()
		{
			m_commentTextBox.Text = string.Empty;
		}

		private void UpdateCodeItem()
		{
			m_codeItemData.Description = m_commentTextBox.Text;
		}

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}			
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_commentTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_commentTextBox
			// 
			this.m_commentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_commentTextBox.Location = new System.Drawing.Point(3, 4);
			this.m_commentTextBox.Name = "m_commentComboBox";
			this.m_commentTextBox.Size = new System.Drawing.Size(189, 21);
			this.m_commentTextBox.TabIndex = 0;
			this.m_commentTextBox.TextChanged += new System.EventHandler(this.m_commentTextBox_TextChanged);
			// 
			// CommentCodeItemControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_commentTextBox);
			this.Name = "CommentCodeItemControl";
			this.Size = new System.Drawing.Size(200, 28);
			this.ResumeLayout(false);

		}
		#endregion

		private void m_commentTextBox_TextChanged(object sender, System.EventArgs e)
		{
			UpdateCodeItem();
		}
	}
}
