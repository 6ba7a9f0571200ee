namespace Quasario.Designer.Connections
{
	partial class BindingFilterControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.m_filtersLabel = new System.Windows.Forms.Label();
			this.m_roomFilter = new System.Windows.Forms.ComboBox();
			this.m_bindingStatesFilter = new System.Windows.Forms.ComboBox();
			this.m_clearButton = new System.Windows.Forms.Button();
			this.m_textFilter = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_filtersLabel
			// 
			this.m_filtersLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.m_filtersLabel.AutoSize = true;
			this.m_filtersLabel.Location = new System.Drawing.Point(6, 11);
			this.m_filtersLabel.Name = "m_filtersLabel";
			this.m_filtersLabel.Size = new System.Drawing.Size(37, 13);
			this.m_filtersLabel.TabIndex = 0;
			this.m_filtersLabel.Text = "Filters:";
			// 
			// m_roomFilter
			// 
			this.m_roomFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.m_roomFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_roomFilter.FormattingEnabled = true;
			this.m_roomFilter.Location = new System.Drawing.Point(47, 7);
			this.m_roomFilter.Name = "m_roomFilter";
			this.m_roomFilter.Size = new System.Drawing.Size(121, 21);
			this.m_roomFilter.TabIndex = 1;
			this.m_roomFilter.SelectedValueChanged += new System.EventHandler(this.OnRoomFilterChanged);
			// 
			// m_bindingStatesFilter
			// 
			this.m_bindingStatesFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.m_bindingStatesFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_bindingStatesFilter.FormattingEnabled = true;
			this.m_bindingStatesFilter.Location = new System.Drawing.Point(175, 7);
			this.m_bindingStatesFilter.Name = "m_bindingStatesFilter";
			this.m_bindingStatesFilter.Size = new System.Drawing.Size(121, 21);
			this.m_bindingStatesFilter.TabIndex = 2;
			this.m_bindingStatesFilter.SelectedValueChanged += new System.EventHandler(this.OnBindingStatesFilterChanged);
			// 
			// m_clearButton
			// 
			this.m_clearButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_clearButton.Location = new System.Drawing.Point(418, 6);
			this.m_clearButton.Name = "m_clearButton";
			this.m_clearButton.Size = new System.Drawing.Size(75, 23);
			this.m_clearButton.TabIndex = 3;
			this.m_clearButton.Text = "Clear Filters";
			this.m_clearButton.UseVisualStyleBackColor = true;
			this.m_clearButton.Click += new System.EventHandler(this.OnClearButtonClick);
			// 
			// m_textFilter
			// 
			this.m_textFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_textFilter.Location = new System.Drawing.Point(302, 7);
			this.m_textFilter.Name = "m_textFilter";
			this.m_textFilter.Size = new System.Drawing.Size(111, 20);
			this.m_textFilter.TabIndex = 4;
			this.m_textFilter.TextChanged += new System.EventHandler(this.OnTextFilterChanged);
			// 
			// BindingFilterControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.m_textFilter);
			this.Controls.Add(this.m_clearButton);
			this.Controls.Add(this.m_bindingStatesFilter);
			this.Controls.Add(this.m_roomFilter);
			this.Controls.Add(this.m_filtersLabel);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.MinimumSize = new System.Drawing.Size(500, 0);
			this.Name = "BindingFilterControl";
			this.Size = new System.Drawing.Size(500, 36);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label m_filtersLabel;
		private System.Windows.Forms.ComboBox m_roomFilter;
		private System.Windows.Forms.ComboBox m_bindingStatesFilter;
		private System.Windows.Forms.Button m_clearButton;
		private System.Windows.Forms.TextBox m_textFilter;
	}
}
