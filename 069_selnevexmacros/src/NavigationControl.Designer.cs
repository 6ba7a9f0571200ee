namespace selnevex_macros
{
    partial class NavigationControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
            this.m_deleteButton = new System.Windows.Forms.Button();
            this.m_newButton = new System.Windows.Forms.Button();
            this.m_list = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.m_deleteButton);
            this.gradientPanel1.Controls.Add(this.m_newButton);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.HasBottomBorder = true;
            this.gradientPanel1.HasTopBorder = false;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.ThinToDark;
            this.gradientPanel1.Size = new System.Drawing.Size(256, 23);
            this.gradientPanel1.TabIndex = 0;
            this.gradientPanel1.Text = "Macros";
            // 
            // m_deleteButton
            // 
            this.m_deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_deleteButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_deleteButton.Location = new System.Drawing.Point(200, 2);
            this.m_deleteButton.Name = "m_deleteButton";
            this.m_deleteButton.Size = new System.Drawing.Size(48, 19);
            this.m_deleteButton.TabIndex = 1;
            this.m_deleteButton.Text = "Delete";
            this.m_deleteButton.UseVisualStyleBackColor = true;
            this.m_deleteButton.Click += new System.EventHandler(this.m_deleteButton_Click);
            // 
            // m_newButton
            // 
            this.m_newButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_newButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_newButton.Location = new System.Drawing.Point(144, 2);
            this.m_newButton.Name = "m_newButton";
            this.m_newButton.Size = new System.Drawing.Size(48, 19);
            this.m_newButton.TabIndex = 0;
            this.m_newButton.Text = "Add...";
            this.m_newButton.UseVisualStyleBackColor = true;
            this.m_newButton.Click += new System.EventHandler(this.m_newButton_Click);
            // 
            // m_list
            // 
            this.m_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.m_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_list.FullRowSelect = true;
            this.m_list.HideSelection = false;
            this.m_list.Location = new System.Drawing.Point(0, 23);
            this.m_list.MultiSelect = false;
            this.m_list.Name = "m_list";
            this.m_list.Size = new System.Drawing.Size(256, 233);
            this.m_list.TabIndex = 1;
            this.m_list.UseCompatibleStateImageBehavior = false;
            this.m_list.View = System.Windows.Forms.View.Details;
            this.m_list.SelectedIndexChanged += new System.EventHandler(this.m_list_SelectedIndexChanged);
            this.m_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_list_ColumnClick);
            this.m_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_list_KeyDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 256;
            // 
            // NavigationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_list);
            this.Controls.Add(this.gradientPanel1);
            this.Name = "NavigationControl";
            this.Size = new System.Drawing.Size(256, 256);
            this.Load += new System.EventHandler(this.NavigationControl_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Quasario.Designer.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.ListView m_list;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button m_newButton;
        private System.Windows.Forms.Button m_deleteButton;

    }
}
