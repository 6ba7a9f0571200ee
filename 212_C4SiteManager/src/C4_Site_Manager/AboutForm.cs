using System;
using System.Drawing;
using System.Windows.Forms;

namespace C4_Site_Manager
{
	/// <summary>
	/// Summary description for AboutForm.
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label Title;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label Title_Version;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label Title_URL;
		private System.Windows.Forms.Label Title_Copyright;

		public AboutForm()
		{
			// This must run first, because the labels stay null until it creates them.
			InitializeComponent();

			Title.Text = String.Format(@"CALDAREX Update Me Program");
			Title_Copyright.Text = String.Format(@"Copyright 2021 Example Vendor, LLC. All Rights Reserved.");
			Title_Version.Text = String.Format(@"1.0.0.");
			Title_URL.Text = String.Format(@"https://www.vendor.example");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit Dispose, not from the finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
			this.Title = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.Title_Version = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.Title_URL = new System.Windows.Forms.Label();
			this.Title_Copyright = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Title
			// 
			this.Title.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.Title.Location = new System.Drawing.Point(8, 7);
			this.Title.Name = "Title";
			this.Title.Size = new System.Drawing.Size(478, 36);
			this.Title.TabIndex = 0;
			this.Title.Text = "testme";
			this.Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(199, 129);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(90, 25);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "&OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// Title_Version
			// 
			this.Title_Version.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Title_Version.Location = new System.Drawing.Point(59, 46);
			this.Title_Version.Name = "Title_Version";
			this.Title_Version.Size = new System.Drawing.Size(45, 26);
			this.Title_Version.TabIndex = 2;
			this.Title_Version.Text = "0.0.0.0";
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(8, 46);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(47, 26);
			this.label3.TabIndex = 3;
			this.label3.Text = "Version: ";
			// 
			// Title_URL
			// 
			this.Title_URL.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Title_URL.Location = new System.Drawing.Point(8, 93);
			this.Title_URL.Name = "Title_URL";
			this.Title_URL.Size = new System.Drawing.Size(422, 27);
			this.Title_URL.TabIndex = 3;
			this.Title_URL.Text = "https://www.vendor.example";
			// 
			// Title_Copyright
			// 
			this.Title_Copyright.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Title_Copyright.Location = new System.Drawing.Point(8, 68);
			this.Title_Copyright.Name = "Title_Copyright";
			this.Title_Copyright.Size = new System.Drawing.Size(422, 25);
			this.Title_Copyright.TabIndex = 4;
			this.Title_Copyright.Text = "No Copyright";
			// 
			// AboutForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.btnOk;
			this.ClientSize = new System.Drawing.Size(508, 167);
			this.Controls.Add(this.Title_Copyright);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.Title_URL);
			this.Controls.Add(this.Title_Version);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.Title);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);

		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
