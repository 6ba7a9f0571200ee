/*
 * Small dialog that collects a scene name: Create starts disabled and is enabled only while the
 * trimmed text is non-empty, and the buttons close the form with their designer-set DialogResult,
 * OK or Cancel. The overload taking a name prefills the box and relabels the button Rename, and
 * callers read the trimmed SceneName.
 */
using System;
using System.Windows.Forms;
using Quasario.Client.Settings;

namespace jalsalia {
	public class NewAdvSceneForm : SizeManagedForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public Label labelRead;
		private System.Windows.Forms.Button buttonCancel;
		public System.Windows.Forms.Button buttonCreate;
		private System.Windows.Forms.TextBox textBoxScName;

		public NewAdvSceneForm() {
			InitializeComponent();
		}
		public NewAdvSceneForm(string sceneName):this() {
			textBoxScName.Text = sceneName;
			buttonCreate.Text = "Rename";
		}
		#region Properties

		public string SceneName {
			get { return textBoxScName.Text.Trim(); }
		}

		#endregion

		private void textBoxScName_TextChanged(object sender, System.EventArgs e) {
			string val = textBoxScName.Text;
			val = val.Trim();
			if (val != "") {
				buttonCreate.Enabled = true;
			} else {
				buttonCreate.Enabled = false;
			}
		}
		/// <summary>
		/// Close alone suffices because each button's DialogResult, set in InitializeComponent,
		/// becomes the form's result.
		/// </summary>
		private void button_Click(object sender, System.EventArgs e) {
			this.Close();
		}
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewAdvSceneForm));
            this.labelRead = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.textBoxScName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelRead
            // 
            this.labelRead.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRead.Location = new System.Drawing.Point(17, 12);
            this.labelRead.Name = "labelRead";
            this.labelRead.Size = new System.Drawing.Size(48, 16);
            this.labelRead.TabIndex = 7;
            this.labelRead.Text = "Name";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(177, 44);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(56, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.button_Click);
            // 
            // buttonCreate
            // 
            this.buttonCreate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonCreate.Enabled = false;
            this.buttonCreate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCreate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCreate.Location = new System.Drawing.Point(113, 44);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(56, 23);
            this.buttonCreate.TabIndex = 5;
            this.buttonCreate.Text = "Create";
            this.buttonCreate.Click += new System.EventHandler(this.button_Click);
            // 
            // textBoxScName
            // 
            this.textBoxScName.Location = new System.Drawing.Point(73, 12);
            this.textBoxScName.MaxLength = 30;
            this.textBoxScName.Name = "textBoxScName";
            this.textBoxScName.Size = new System.Drawing.Size(160, 20);
            this.textBoxScName.TabIndex = 4;
            this.textBoxScName.TextChanged += new System.EventHandler(this.textBoxScName_TextChanged);
            // 
            // NewAdvSceneForm
            // 
            this.AcceptButton = this.buttonCreate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(254, 84);
            this.Controls.Add(this.labelRead);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.textBoxScName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewAdvSceneForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Enter Scene Name";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
	}
}
