namespace Quasario.Common.Driver
{
    partial class ZigbeeManageServersForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZigbeeManageServersForm));
            this.label1 = new System.Windows.Forms.Label();
            this.m_closeButton = new System.Windows.Forms.Button();
            this.m_controllerList = new System.Windows.Forms.ListBox();
            this.m_addButton = new System.Windows.Forms.Button();
            this.m_removeButton = new System.Windows.Forms.Button();
            this.m_modifyButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(206, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Set up the ZigBee servers for your project.";
            // 
            // m_closeButton
            // 
            this.m_closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_closeButton.Location = new System.Drawing.Point(265, 171);
            this.m_closeButton.Name = "m_closeButton";
            this.m_closeButton.Size = new System.Drawing.Size(75, 23);
            this.m_closeButton.TabIndex = 5;
            this.m_closeButton.Text = "Close";
            this.m_closeButton.UseVisualStyleBackColor = true;
            this.m_closeButton.Click += new System.EventHandler(this.m_closeButton_Click);
            // 
            // m_controllerList
            // 
            this.m_controllerList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_controllerList.FormattingEnabled = true;
            this.m_controllerList.Location = new System.Drawing.Point(15, 34);
            this.m_controllerList.Name = "m_controllerList";
            this.m_controllerList.Size = new System.Drawing.Size(244, 121);
            this.m_controllerList.TabIndex = 1;
            this.m_controllerList.SelectedIndexChanged += new System.EventHandler(this.m_controllerList_SelectedIndexChanged);
            // 
            // m_addButton
            // 
            this.m_addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_addButton.Location = new System.Drawing.Point(265, 34);
            this.m_addButton.Name = "m_addButton";
            this.m_addButton.Size = new System.Drawing.Size(75, 23);
            this.m_addButton.TabIndex = 2;
            this.m_addButton.Text = "Add...";
            this.m_addButton.UseVisualStyleBackColor = true;
            this.m_addButton.Click += new System.EventHandler(this.m_addButton_Click);
            // 
            // m_removeButton
            // 
            this.m_removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_removeButton.Enabled = false;
            this.m_removeButton.Location = new System.Drawing.Point(265, 92);
            this.m_removeButton.Name = "m_removeButton";
            this.m_removeButton.Size = new System.Drawing.Size(75, 23);
            this.m_removeButton.TabIndex = 4;
            this.m_removeButton.Text = "Remove";
            this.m_removeButton.UseVisualStyleBackColor = true;
            this.m_removeButton.Click += new System.EventHandler(this.m_removeButton_Click);
            // 
            // m_modifyButton
            // 
            this.m_modifyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_modifyButton.Enabled = false;
            this.m_modifyButton.Location = new System.Drawing.Point(265, 63);
            this.m_modifyButton.Name = "m_modifyButton";
            this.m_modifyButton.Size = new System.Drawing.Size(75, 23);
            this.m_modifyButton.TabIndex = 3;
            this.m_modifyButton.Text = "Modify...";
            this.m_modifyButton.UseVisualStyleBackColor = true;
            this.m_modifyButton.Click += new System.EventHandler(this.m_modifyButton_Click);
            // 
            // ZigbeeManageServersForm
            // 
            this.AcceptButton = this.m_closeButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 206);
            this.Controls.Add(this.m_modifyButton);
            this.Controls.Add(this.m_removeButton);
            this.Controls.Add(this.m_addButton);
            this.Controls.Add(this.m_controllerList);
            this.Controls.Add(this.m_closeButton);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ZigbeeManageServersForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manage ZigBee Servers";
            this.Load += new System.EventHandler(this.ZigbeeManageServersForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button m_closeButton;
        private System.Windows.Forms.ListBox m_controllerList;
        private System.Windows.Forms.Button m_addButton;
        private System.Windows.Forms.Button m_removeButton;
        private System.Windows.Forms.Button m_modifyButton;
    }
}
