namespace dalletro
{
    partial class NavigationControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_tabs = new System.Windows.Forms.TabControl();
            this.m_tabGroups = new System.Windows.Forms.TabPage();
            this.m_btnDeleteGroup = new System.Windows.Forms.Button();
            this.m_btnNewGroup = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.m_lbGroups = new System.Windows.Forms.ListBox();
            this.m_tabProperties = new System.Windows.Forms.TabPage();
            this.m_tabSessionMgr = new System.Windows.Forms.TabPage();
            this.m_tabDebug = new System.Windows.Forms.TabPage();
            this.m_tabs.SuspendLayout();
            this.m_tabGroups.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabs
            // 
            this.m_tabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tabs.Controls.Add(this.m_tabProperties);
            this.m_tabs.Location = new System.Drawing.Point(0, 0);
            this.m_tabs.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_tabs.Multiline = true;
            this.m_tabs.Name = "m_tabs";
            this.m_tabs.SelectedIndex = 0;
            this.m_tabs.Size = new System.Drawing.Size(450, 362);
            this.m_tabs.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.m_tabs.TabIndex = 0;
            this.m_tabs.SelectedIndexChanged += new System.EventHandler(this.m_tabs_SelectedIndexChanged);
            // 
            // m_tabGroups
            // 
            this.m_tabGroups.Controls.Add(this.m_btnDeleteGroup);
            this.m_tabGroups.Controls.Add(this.m_btnNewGroup);
            this.m_tabGroups.Controls.Add(this.label1);
            this.m_tabGroups.Controls.Add(this.m_lbGroups);
            this.m_tabGroups.Location = new System.Drawing.Point(4, 29);
            this.m_tabGroups.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_tabGroups.Name = "m_tabGroups";
            this.m_tabGroups.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_tabGroups.Size = new System.Drawing.Size(442, 329);
            this.m_tabGroups.TabIndex = 0;
            this.m_tabGroups.Tag = "1";
            this.m_tabGroups.Text = "Media Groups";
            this.m_tabGroups.UseVisualStyleBackColor = true;
            // 
            // m_btnDeleteGroup
            // 
            this.m_btnDeleteGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnDeleteGroup.Location = new System.Drawing.Point(150, 274);
            this.m_btnDeleteGroup.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_btnDeleteGroup.Name = "m_btnDeleteGroup";
            this.m_btnDeleteGroup.Size = new System.Drawing.Size(128, 35);
            this.m_btnDeleteGroup.TabIndex = 3;
            this.m_btnDeleteGroup.Text = "Delete";
            this.m_btnDeleteGroup.UseVisualStyleBackColor = true;
            this.m_btnDeleteGroup.Click += new System.EventHandler(this.m_btnDeleteGroup_Click);
            // 
            // m_btnNewGroup
            // 
            this.m_btnNewGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnNewGroup.Location = new System.Drawing.Point(9, 274);
            this.m_btnNewGroup.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_btnNewGroup.Name = "m_btnNewGroup";
            this.m_btnNewGroup.Size = new System.Drawing.Size(128, 35);
            this.m_btnNewGroup.TabIndex = 2;
            this.m_btnNewGroup.Text = "New Group...";
            this.m_btnNewGroup.UseVisualStyleBackColor = true;
            this.m_btnNewGroup.Click += new System.EventHandler(this.m_btnNewGroup_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Audio Groups:";
            // 
            // m_lbGroups
            // 
            this.m_lbGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lbGroups.FormattingEnabled = true;
            this.m_lbGroups.ItemHeight = 20;
            this.m_lbGroups.Location = new System.Drawing.Point(9, 35);
            this.m_lbGroups.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_lbGroups.Name = "m_lbGroups";
            this.m_lbGroups.Size = new System.Drawing.Size(418, 224);
            this.m_lbGroups.TabIndex = 0;
            this.m_lbGroups.SelectedIndexChanged += new System.EventHandler(this.m_lbGroups_SelectedIndexChanged);
            // 
            // m_tabProperties
            // 
            this.m_tabProperties.Location = new System.Drawing.Point(4, 29);
            this.m_tabProperties.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_tabProperties.Name = "m_tabProperties";
            this.m_tabProperties.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_tabProperties.Size = new System.Drawing.Size(442, 329);
            this.m_tabProperties.TabIndex = 1;
            this.m_tabProperties.Tag = "2";
            this.m_tabProperties.Text = "Properties";
            this.m_tabProperties.UseVisualStyleBackColor = true;
            // 
            // m_tabSessionMgr
            // 
            this.m_tabSessionMgr.Location = new System.Drawing.Point(4, 29);
            this.m_tabSessionMgr.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_tabSessionMgr.Name = "m_tabSessionMgr";
            this.m_tabSessionMgr.Size = new System.Drawing.Size(442, 329);
            this.m_tabSessionMgr.TabIndex = 2;
            this.m_tabSessionMgr.Tag = "3";
            this.m_tabSessionMgr.Text = "Session Manager";
            this.m_tabSessionMgr.UseVisualStyleBackColor = true;
            // 
            // m_tabDebug
            // 
            this.m_tabDebug.Location = new System.Drawing.Point(4, 29);
            this.m_tabDebug.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_tabDebug.Name = "m_tabDebug";
            this.m_tabDebug.Size = new System.Drawing.Size(442, 329);
            this.m_tabDebug.TabIndex = 3;
            this.m_tabDebug.Tag = "4";
            this.m_tabDebug.Text = "Debug";
            this.m_tabDebug.UseVisualStyleBackColor = true;
            // 
            // NavigationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_tabs);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "NavigationControl";
            this.Size = new System.Drawing.Size(450, 366);
            this.m_tabs.ResumeLayout(false);
            this.m_tabGroups.ResumeLayout(false);
            this.m_tabGroups.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl m_tabs;
        private System.Windows.Forms.TabPage m_tabGroups;
        private System.Windows.Forms.TabPage m_tabProperties;
        private System.Windows.Forms.TabPage m_tabSessionMgr;
        private System.Windows.Forms.TabPage m_tabDebug;
        private System.Windows.Forms.Button m_btnDeleteGroup;
        private System.Windows.Forms.Button m_btnNewGroup;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox m_lbGroups;
    }
}
