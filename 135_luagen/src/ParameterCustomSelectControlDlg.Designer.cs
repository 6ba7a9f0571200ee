namespace lua_gen
{
    partial class ParameterCustomSelectControlDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterCustomSelectControlDlg));
            this.listViewData = new System.Windows.Forms.ListView();
            this.columnText = new System.Windows.Forms.ColumnHeader();
            this.imageListData = new System.Windows.Forms.ImageList(this.components);
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.searchToolStrip = new System.Windows.Forms.ToolStrip();
            this.searchFilterBtn = new System.Windows.Forms.ToolStripDropDownButton();
            this.searchTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.backBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.searchToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewData
            // 
            this.listViewData.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.listViewData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnText});
            this.listViewData.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewData.HideSelection = false;
            this.listViewData.Location = new System.Drawing.Point(12, 41);
            this.listViewData.MultiSelect = false;
            this.listViewData.Name = "listViewData";
            this.listViewData.Size = new System.Drawing.Size(278, 230);
            this.listViewData.SmallImageList = this.imageListData;
            this.listViewData.TabIndex = 0;
            this.listViewData.UseCompatibleStateImageBehavior = false;
            this.listViewData.View = System.Windows.Forms.View.Details;
            this.listViewData.ItemActivate += new System.EventHandler(this.listViewData_ItemActivate);
            this.listViewData.SelectedIndexChanged += new System.EventHandler(this.listViewData_SelectedIndexChanged);
            this.listViewData.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewData_MouseDoubleClick);
            // 
            // columnText
            // 
            this.columnText.Text = "Text";
            // 
            // imageListData
            // 
            this.imageListData.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListData.ImageStream")));
            this.imageListData.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListData.Images.SetKeyName(0, "closefolder.bmp");
            this.imageListData.Images.SetKeyName(1, "Prev.png");
            // 
            // buttonOk
            // 
            this.buttonOk.Enabled = false;
            this.buttonOk.Location = new System.Drawing.Point(296, 12);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(296, 41);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // searchToolStrip
            // 
            this.searchToolStrip.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.searchToolStrip.AutoSize = false;
            this.searchToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.searchToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.searchToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchFilterBtn,
            this.searchTextBox,
            this.backBtn,
            this.toolStripSeparator1});
            this.searchToolStrip.Location = new System.Drawing.Point(12, 12);
            this.searchToolStrip.Name = "searchToolStrip";
            this.searchToolStrip.Size = new System.Drawing.Size(278, 25);
            this.searchToolStrip.TabIndex = 3;
            this.searchToolStrip.Text = "searchToolStrip";
            // 
            // searchFilterBtn
            // 
            this.searchFilterBtn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.searchFilterBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.searchFilterBtn.Image = ((System.Drawing.Image)(resources.GetObject("searchFilterBtn.Image")));
            this.searchFilterBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.searchFilterBtn.Name = "searchFilterBtn";
            this.searchFilterBtn.Size = new System.Drawing.Size(46, 22);
            this.searchFilterBtn.Text = "Filter";
            // 
            // searchTextBox
            // 
            this.searchTextBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.searchTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic);
            this.searchTextBox.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new System.Drawing.Size(100, 25);
            this.searchTextBox.Text = "Search";
            this.searchTextBox.Enter += new System.EventHandler(this.searchTextBox_Enter);
            this.searchTextBox.Leave += new System.EventHandler(this.searchTextBox_Leave);
            this.searchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchTextBox_KeyDown);
            // 
            // backBtn
            // 
            this.backBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.backBtn.Image = ((System.Drawing.Image)(resources.GetObject("backBtn.Image")));
            this.backBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.backBtn.Name = "backBtn";
            this.backBtn.Size = new System.Drawing.Size(36, 22);
            this.backBtn.Text = "Back";
            this.backBtn.Click += new System.EventHandler(this.backBtn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // ParameterCustomSelectControlDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(383, 283);
            this.Controls.Add(this.searchToolStrip);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.listViewData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterCustomSelectControlDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ParameterCustomSelectControlDlg_FormClosed);
            this.Load += new System.EventHandler(this.ParameterCustomSelectControlDlg_Load);
            this.searchToolStrip.ResumeLayout(false);
            this.searchToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listViewData;
        private System.Windows.Forms.ColumnHeader columnText;
        private System.Windows.Forms.ImageList imageListData;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ToolStrip searchToolStrip;
        private System.Windows.Forms.ToolStripButton backBtn;
        private System.Windows.Forms.ToolStripTextBox searchTextBox;
        private System.Windows.Forms.ToolStripDropDownButton searchFilterBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    }
}
