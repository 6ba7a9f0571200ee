namespace zalrilio
{
	partial class NavigationControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Quasario.Designer.Controls.GradientPanel gradientPanel1;
		private System.Windows.Forms.ListView m_list;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Button copyButton;
		private System.Windows.Forms.Button deleteButton;
		private System.Windows.Forms.Button addButton;
		
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
			this.addButton = new System.Windows.Forms.Button();
			this.deleteButton = new System.Windows.Forms.Button();
			this.copyButton = new System.Windows.Forms.Button();
			this.m_list = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.gradientPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.Controls.Add(this.addButton);
			this.gradientPanel1.Controls.Add(this.deleteButton);
			this.gradientPanel1.Controls.Add(this.copyButton);
			this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.gradientPanel1.HasBottomBorder = true;
			this.gradientPanel1.HasTopBorder = false;
			this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.Primary;
			this.gradientPanel1.Size = new System.Drawing.Size(256, 23);
			this.gradientPanel1.TabIndex = 0;
			this.gradientPanel1.Text = "Timers";
			// 
			// addButton
			// 
			this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.addButton.Location = new System.Drawing.Point(90, 2);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(48, 19);
			this.addButton.TabIndex = 2;
			this.addButton.Text = "Add...";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.m_newButton_Click);
			// 
			// deleteButton
			// 
			this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.deleteButton.Enabled = false;
			this.deleteButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.deleteButton.Location = new System.Drawing.Point(200, 2);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Size = new System.Drawing.Size(48, 19);
			this.deleteButton.TabIndex = 1;
			this.deleteButton.Text = "Delete";
			this.deleteButton.UseVisualStyleBackColor = true;
			this.deleteButton.Click += new System.EventHandler(this.m_deleteButton_Click);
			// 
			// copyButton
			// 
			this.copyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.copyButton.Enabled = false;
			this.copyButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.copyButton.Location = new System.Drawing.Point(146, 2);
			this.copyButton.Name = "copyButton";
			this.copyButton.Size = new System.Drawing.Size(48, 19);
			this.copyButton.TabIndex = 0;
			this.copyButton.Text = "Copy...";
			this.copyButton.UseVisualStyleBackColor = true;
			this.copyButton.Click += new System.EventHandler(this.copyButton_Click);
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
			this.m_list.Name = "m_list";
			this.m_list.Size = new System.Drawing.Size(256, 233);
			this.m_list.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_list.TabIndex = 1;
			this.m_list.UseCompatibleStateImageBehavior = false;
			this.m_list.View = System.Windows.Forms.View.Details;
			this.m_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_list_ColumnClick);
			this.m_list.SelectedIndexChanged += new System.EventHandler(this.m_list_SelectedIndexChanged);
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
			this.Resize += new System.EventHandler(this.NavigationControl_Resize);
			this.gradientPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}

}
