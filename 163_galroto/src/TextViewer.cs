using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Designer.Controls;
using Quasario.Client.Settings;

namespace galroto
{
	/// <summary>
	/// A form that displays big blobs of text in a RichTextBox.
	/// </summary>
	public class TextViewer : SizeManagedForm
	{
		// UI definitions
		private System.Windows.Forms.RichTextBox m_textBox;
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Create an instance of the form
		/// </summary>
		public TextViewer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			Icon = Utility.LoadApplicationIcon();
		}

		/// <summary>
		/// Dispose of unused resources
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextViewer));
			this.m_textBox = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// m_textBox
			// 
			this.m_textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_textBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_textBox.Location = new System.Drawing.Point(0, 0);
			this.m_textBox.Name = "m_textBox";
			this.m_textBox.ReadOnly = true;
			this.m_textBox.Size = new System.Drawing.Size(488, 422);
			this.m_textBox.TabIndex = 0;
			this.m_textBox.Text = "";
			// 
			// TextViewer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(488, 422);
			this.Controls.Add(this.m_textBox);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "TextViewer";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Text";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Gets or sets the content of the viewer.
		/// </summary>
		public string Content
		{
			get
			{
				return m_textBox.Text;
			}
			set 
			{
				m_textBox.Text = value;
				m_textBox.SelectionStart = m_textBox.Text.Length;
				m_textBox.SelectionLength = 0;
				m_textBox.ScrollToCaret();
			}
		}
	}
}
