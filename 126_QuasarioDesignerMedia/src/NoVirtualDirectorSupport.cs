/*
 * Shows one centred message saying that the named feature works only with a Local or Remote
 * Director; the caller supplies the feature name when the control is built.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Media
{
	public class NoVirtualDirectorSupport : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_nosupportLabel;

        public NoVirtualDirectorSupport(string featureName)
		{
			InitializeComponent();

            // This must follow InitializeComponent, which creates the label with placeholder text;
            // a null featureName leaves the quotes empty.
            m_nosupportLabel.Text = string.Format("The '{0}' feature is "
                + "supported only when connected to a Local or Remote Director. "
                + "It is not supported by Virtual Director.", featureName);
		}

		/// <summary> 
		/// Clean up any resources being used.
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
            this.m_nosupportLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_nosupportLabel
            // 
            this.m_nosupportLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right));
            this.m_nosupportLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_nosupportLabel.Location = new System.Drawing.Point(26, 30);
            this.m_nosupportLabel.Name = "m_nosupportLabel";
            this.m_nosupportLabel.Size = new System.Drawing.Size(670, 73);
            this.m_nosupportLabel.TabIndex = 0;
            this.m_nosupportLabel.Text = "label1";
            this.m_nosupportLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // NoVirtualDirectorSupport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_nosupportLabel);
            this.Name = "NoVirtualDirectorSupport";
            this.Size = new System.Drawing.Size(725, 142);
            this.ResumeLayout(false);

		}

        #endregion
	}
}
