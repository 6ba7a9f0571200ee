using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common.Driver;

namespace av_gen.Wizard
{
	/// <summary>
	/// Check box for enabling IR passthrough while capturing.
	/// </summary>
	public class IRPassthroughControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.CheckBox m_checkBox;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;

		public IRPassthroughControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IRPassthroughControl));
			this.m_checkBox = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_checkBox
			// 
			this.m_checkBox.BackColor = System.Drawing.Color.Transparent;
			this.m_checkBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_checkBox.Location = new System.Drawing.Point(8, 0);
			this.m_checkBox.Name = "m_checkBox";
			this.m_checkBox.Size = new System.Drawing.Size(176, 24);
			this.m_checkBox.TabIndex = 0;
			this.m_checkBox.Text = "Enable IR Passthrough";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(144, 32);
			this.label1.TabIndex = 1;
			this.label1.Text = "Emits IR codes to devices while capturing";
			// 
			// IRPassthroughControl
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(250)), ((System.Byte)(251)));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_checkBox);
			this.Name = "IRPassthroughControl";
			this.Size = new System.Drawing.Size(160, 56);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The check box itself is exposed so hosts can read Checked and handle its events. This
		/// control keeps no state of its own.
		/// </summary>
		public CheckBox CheckBox
		{
			get { return m_checkBox; }
		}

	}
}
