/*
 * A fixed-size modal dialog that collects a name, artist and genre for combining the selected
 * albums into one. Callers can preset the fields through the three properties and read them back
 * after the dialog closes. The OK and Cancel buttons set the dialog result themselves, so the form
 * has no click handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Client.Settings;

namespace Quasario.Designer.Media
{
	/// <summary>
	/// Dialog for combining the selected albums into a single album.
	/// </summary>
	public class CombineForm : SizeManagedForm
    {
        private System.Windows.Forms.TextBox m_genreBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox m_artistBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox m_nameBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Button m_cancelButton;
        private System.Windows.Forms.Label label3;
		/// <summary>
		/// Stays null in this form because InitializeComponent never creates it; the check in
		/// Dispose covers that case.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CombineForm()
		{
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
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_genreBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.m_artistBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_nameBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_genreBox
            // 
            this.m_genreBox.Location = new System.Drawing.Point(8, 160);
            this.m_genreBox.MaxLength = 50;
            this.m_genreBox.Name = "m_genreBox";
            this.m_genreBox.Size = new System.Drawing.Size(304, 20);
            this.m_genreBox.TabIndex = 21;
            this.m_genreBox.Text = "";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label5.Location = new System.Drawing.Point(8, 136);
            this.label5.Name = "label5";
            this.label5.TabIndex = 20;
            this.label5.Text = "Genre:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_artistBox
            // 
            this.m_artistBox.Location = new System.Drawing.Point(8, 112);
            this.m_artistBox.MaxLength = 255;
            this.m_artistBox.Name = "m_artistBox";
            this.m_artistBox.Size = new System.Drawing.Size(304, 20);
            this.m_artistBox.TabIndex = 15;
            this.m_artistBox.Text = "";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.Location = new System.Drawing.Point(8, 88);
            this.label2.Name = "label2";
            this.label2.TabIndex = 12;
            this.label2.Text = "Artist:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_nameBox
            // 
            this.m_nameBox.Location = new System.Drawing.Point(8, 64);
            this.m_nameBox.MaxLength = 100;
            this.m_nameBox.Name = "m_nameBox";
            this.m_nameBox.Size = new System.Drawing.Size(304, 20);
            this.m_nameBox.TabIndex = 14;
            this.m_nameBox.Text = "";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 13;
            this.label1.Text = "Name:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_okButton
            // 
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_okButton.Location = new System.Drawing.Point(160, 200);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.TabIndex = 22;
            this.m_okButton.Text = "OK";
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cancelButton.Location = new System.Drawing.Point(240, 200);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.TabIndex = 23;
            this.m_cancelButton.Text = "Cancel";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label3.Location = new System.Drawing.Point(8, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(304, 32);
            this.label3.TabIndex = 24;
            this.label3.Text = "Combine the selected albums into a single album with the following info.";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CombineForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(322, 232);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_genreBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.m_artistBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_nameBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CombineForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Compliation";
            this.ResumeLayout(false);
        }

        #endregion
        /// <summary>
        /// Each getter trims surrounding whitespace but each setter stores the value as given, so
        /// setting "  Hits " reads back as "Hits". The text boxes cap input at 100, 255 and 50
        /// characters for name, artist and genre.
        /// </summary>
        public string AlbumName
        {
            get { return m_nameBox.Text.Trim(); }
            set { m_nameBox.Text = value; }
        }
        public string Artist
        {
            get { return m_artistBox.Text.Trim(); }
            set { m_artistBox.Text = value; }
        }
        public string Genre
        {
            get { return m_genreBox.Text.Trim(); }
            set { m_genreBox.Text = value; }
        }
    }
}
