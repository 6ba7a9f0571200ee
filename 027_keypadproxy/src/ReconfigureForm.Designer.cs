namespace keypad_proxy
{
    partial class ReconfigureForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReconfigureForm));
            this.oneHighBtn = new System.Windows.Forms.Button();
            this.keypadPartsLbl = new System.Windows.Forms.Label();
            this.upDownBtn = new System.Windows.Forms.Button();
            this.threeHighBtn = new System.Windows.Forms.Button();
            this.twoHighBtn = new System.Windows.Forms.Button();
            this.rockerBtn = new System.Windows.Forms.Button();
            this.assemblePanel = new System.Windows.Forms.Panel();
            this.assembleKeypadLbl = new System.Windows.Forms.Label();
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.oldPanel = new System.Windows.Forms.Panel();
            this.oldLbl = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteButtonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.keypadGrid = new System.Windows.Forms.DataGridView();
            this.oldBtn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.newBtn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.keypadGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // oneHighBtn
            // 
            this.oneHighBtn.Location = new System.Drawing.Point(246, 25);
            this.oneHighBtn.Name = "oneHighBtn";
            this.oneHighBtn.Size = new System.Drawing.Size(78, 23);
            this.oneHighBtn.TabIndex = 12;
            this.oneHighBtn.Text = "1 Slot High";
            this.oneHighBtn.UseVisualStyleBackColor = true;
            this.oneHighBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.assemble_MouseDown);
            // 
            // keypadPartsLbl
            // 
            this.keypadPartsLbl.AutoSize = true;
            this.keypadPartsLbl.Location = new System.Drawing.Point(280, 9);
            this.keypadPartsLbl.Name = "keypadPartsLbl";
            this.keypadPartsLbl.Size = new System.Drawing.Size(82, 13);
            this.keypadPartsLbl.TabIndex = 11;
            this.keypadPartsLbl.Text = "Keypad Parts";
            // 
            // upDownBtn
            // 
            this.upDownBtn.Location = new System.Drawing.Point(246, 157);
            this.upDownBtn.Name = "upDownBtn";
            this.upDownBtn.Size = new System.Drawing.Size(78, 23);
            this.upDownBtn.TabIndex = 15;
            this.upDownBtn.Text = "Down / Up";
            this.upDownBtn.UseVisualStyleBackColor = true;
            this.upDownBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.assemble_MouseDown);
            // 
            // threeHighBtn
            // 
            this.threeHighBtn.Location = new System.Drawing.Point(246, 90);
            this.threeHighBtn.Name = "threeHighBtn";
            this.threeHighBtn.Size = new System.Drawing.Size(78, 69);
            this.threeHighBtn.TabIndex = 14;
            this.threeHighBtn.Text = "3 Slots High";
            this.threeHighBtn.UseVisualStyleBackColor = true;
            this.threeHighBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.assemble_MouseDown);
            // 
            // twoHighBtn
            // 
            this.twoHighBtn.Location = new System.Drawing.Point(246, 46);
            this.twoHighBtn.Name = "twoHighBtn";
            this.twoHighBtn.Size = new System.Drawing.Size(78, 46);
            this.twoHighBtn.TabIndex = 13;
            this.twoHighBtn.Text = "2 Slots High";
            this.twoHighBtn.UseVisualStyleBackColor = true;
            this.twoHighBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.assemble_MouseDown);
            // 
            // rockerBtn
            // 
            this.rockerBtn.Location = new System.Drawing.Point(327, 25);
            this.rockerBtn.Name = "rockerBtn";
            this.rockerBtn.Size = new System.Drawing.Size(78, 155);
            this.rockerBtn.TabIndex = 9;
            this.rockerBtn.Text = "Rocker";
            this.rockerBtn.UseVisualStyleBackColor = true;
            this.rockerBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.assemble_MouseDown);
            // 
            // assemblePanel
            // 
            this.assemblePanel.AllowDrop = true;
            this.assemblePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.assemblePanel.Location = new System.Drawing.Point(131, 25);
            this.assemblePanel.Name = "assemblePanel";
            this.assemblePanel.Size = new System.Drawing.Size(90, 140);
            this.assemblePanel.TabIndex = 10;
            this.assemblePanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.assemblePanel_DragDrop);
            this.assemblePanel.DragOver += new System.Windows.Forms.DragEventHandler(this.assemblePanel_DragOver);
            this.assemblePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.assemblePanel_Paint);
            // 
            // assembleKeypadLbl
            // 
            this.assembleKeypadLbl.AutoSize = true;
            this.assembleKeypadLbl.Location = new System.Drawing.Point(139, 9);
            this.assembleKeypadLbl.Name = "assembleKeypadLbl";
            this.assembleKeypadLbl.Size = new System.Drawing.Size(74, 13);
            this.assembleKeypadLbl.TabIndex = 9;
            this.assembleKeypadLbl.Text = "New Layout";
            // 
            // okBtn
            // 
            this.okBtn.Location = new System.Drawing.Point(250, 371);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 16;
            this.okBtn.Text = "OK";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(331, 371);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 17;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // oldPanel
            // 
            this.oldPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.oldPanel.Location = new System.Drawing.Point(12, 25);
            this.oldPanel.Name = "oldPanel";
            this.oldPanel.Size = new System.Drawing.Size(90, 140);
            this.oldPanel.TabIndex = 12;
            // 
            // oldLbl
            // 
            this.oldLbl.AutoSize = true;
            this.oldLbl.Location = new System.Drawing.Point(23, 9);
            this.oldLbl.Name = "oldLbl";
            this.oldLbl.Size = new System.Drawing.Size(68, 13);
            this.oldLbl.TabIndex = 11;
            this.oldLbl.Text = "Old Layout";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteButtonToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(147, 26);
            // 
            // deleteButtonToolStripMenuItem
            // 
            this.deleteButtonToolStripMenuItem.Name = "deleteButtonToolStripMenuItem";
            this.deleteButtonToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.deleteButtonToolStripMenuItem.Text = "Delete Button";
            this.deleteButtonToolStripMenuItem.Click += new System.EventHandler(this.deleteButtonToolStripMenuItem_Click);
            // 
            // keypadGrid
            // 
            this.keypadGrid.AllowUserToAddRows = false;
            this.keypadGrid.AllowUserToDeleteRows = false;
            this.keypadGrid.AllowUserToResizeRows = false;
            this.keypadGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.keypadGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.keypadGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.keypadGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.oldBtn,
            this.newBtn});
            this.keypadGrid.Location = new System.Drawing.Point(12, 192);
            this.keypadGrid.Name = "keypadGrid";
            this.keypadGrid.RowHeadersVisible = false;
            this.keypadGrid.Size = new System.Drawing.Size(393, 173);
            this.keypadGrid.TabIndex = 19;
            this.keypadGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.keypadGrid_CellValueChanged);
            // 
            // oldBtn
            // 
            this.oldBtn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.oldBtn.HeaderText = "Old Button";
            this.oldBtn.Name = "oldBtn";
            this.oldBtn.ReadOnly = true;
            // 
            // newBtn
            // 
            this.newBtn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.newBtn.HeaderText = "New Button Location";
            this.newBtn.Name = "newBtn";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(12, 413);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(393, 31);
            this.label1.TabIndex = 20;
            this.label1.Text = "Button names, settings, bindings and programming will be transfered from the old button to the new button.";
            // 
            // ReconfigureForm
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(417, 449);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.keypadGrid);
            this.Controls.Add(this.oldPanel);
            this.Controls.Add(this.oldLbl);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.oneHighBtn);
            this.Controls.Add(this.keypadPartsLbl);
            this.Controls.Add(this.upDownBtn);
            this.Controls.Add(this.threeHighBtn);
            this.Controls.Add(this.twoHighBtn);
            this.Controls.Add(this.rockerBtn);
            this.Controls.Add(this.assemblePanel);
            this.Controls.Add(this.assembleKeypadLbl);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReconfigureForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reconfigure Keypad";
            this.Load += new System.EventHandler(this.ReconfigureForm_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.keypadGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button oneHighBtn;
        private System.Windows.Forms.Label keypadPartsLbl;
        private System.Windows.Forms.Button upDownBtn;
        private System.Windows.Forms.Button threeHighBtn;
        private System.Windows.Forms.Button twoHighBtn;
        private System.Windows.Forms.Panel assemblePanel;
        private System.Windows.Forms.Label assembleKeypadLbl;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Panel oldPanel;
        private System.Windows.Forms.Label oldLbl;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deleteButtonToolStripMenuItem;
        private System.Windows.Forms.DataGridView keypadGrid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn oldBtn;
        private System.Windows.Forms.DataGridViewComboBoxColumn newBtn;
        private System.Windows.Forms.Button rockerBtn;
    }
}
