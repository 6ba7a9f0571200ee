/*
 * Dialog that asks for a single class name. ClassName reads and writes the name box, and Heading
 * reads and writes the window title. OK is only enabled while the box holds text.
 */
using System;
using Quasario.Designer.Controls;
using Quasario.Common;

namespace av_gen.Wizard
{
	public class EditClassForm : WizardDialog
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox m_nameBox;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;

		public EditClassForm()
		{
			InitializeComponent();
			// OK starts disabled because the box starts empty, and TextChanged only fires once
			// text changes.
			m_okButton.Enabled = false;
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditClassForm));
			this.label1 = new System.Windows.Forms.Label();
			this.m_nameBox = new System.Windows.Forms.TextBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// m_okButton
			// 
			this.m_okButton.Location = new System.Drawing.Point(88, 80);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.TabIndex = 7;
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Location = new System.Drawing.Point(176, 80);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.TabIndex = 6;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(16, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_nameBox
			// 
			this.m_nameBox.Location = new System.Drawing.Point(80, 40);
			this.m_nameBox.Name = "m_nameBox";
			this.m_nameBox.Size = new System.Drawing.Size(184, 26);
			this.m_nameBox.TabIndex = 1;
			this.m_nameBox.Text = "";
			this.m_nameBox.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// EditClassForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(285, 184);
			this.Controls.Add(this.m_nameBox);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "EditClassForm";
			this.Text = "Add Audio Video Class";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.m_okButton, 0);
			this.Controls.SetChildIndex(this.m_cancelButton, 0);
			this.Controls.SetChildIndex(this.m_nameBox, 0);
			this.ResumeLayout(false);

		}
		#endregion

		public String ClassName
		{
			get { return m_nameBox.Text; }
			set { m_nameBox.Text = value; }
		}

		public String Heading
		{
			get { return this.Text; }
			set { Text = value; }
		}

		/***********************************************************
		 * Event Handlers
		 ***********************************************************/
		
		private void OnTextChanged(Object sender, EventArgs e)
		{
			// Any non-empty text enables OK, including whitespace alone. Clearing the box disables
			// it again.
			if (m_nameBox.Text.Length > 0)
			{
				m_okButton.Enabled = true;
			}
			else
			{
				m_okButton.Enabled = false;
			}
		}
	}
}
