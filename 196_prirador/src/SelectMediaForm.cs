// The announcements agent's dialog that ticks the controller's announcement files to act on (for
// AudioForm's and NavigatorForm's Delete buttons).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace prirador
{
    public class SelectMediaForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private CheckedListBox checkedListFiles;
        private Button buttonOK;
        private Button buttonCancel;

        /// <summary>
        /// Lists the files (names as the controller gives them), none ticked, under the title.
        /// </summary>
        public SelectMediaForm(ArrayList files, string title)
        {
            InitializeComponent();
            this.Text = title;
            foreach (object file in files)
            {
                checkedListFiles.Items.Add(file.ToString());
            }
        }

        /// <summary>
        /// The ticked files, in list order.
        /// </summary>
        public List<string> SelectedFiles
        {
            get
            {
                List<string> files = new List<string>();
                foreach (object file in checkedListFiles.CheckedItems)
                {
                    files.Add(file.ToString());
                }
                return files;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.checkedListFiles = new System.Windows.Forms.CheckedListBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkedListFiles
            // 
            this.checkedListFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkedListFiles.CheckOnClick = true;
            this.checkedListFiles.FormattingEnabled = true;
            this.checkedListFiles.Location = new System.Drawing.Point(12, 12);
            this.checkedListFiles.Name = "checkedListFiles";
            this.checkedListFiles.Size = new System.Drawing.Size(300, 214);
            this.checkedListFiles.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(156, 236);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(237, 236);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            // 
            // SelectMediaForm
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(324, 271);
            this.Controls.Add(this.checkedListFiles);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Name = "SelectMediaForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
