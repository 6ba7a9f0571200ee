namespace garvador
{
    partial class ViewLogForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.ListView m_deviceList;
        private System.Windows.Forms.ColumnHeader DeviceColumn;
        private System.Windows.Forms.TextBox m_textBox;
        private System.Windows.Forms.Panel m_clientPanel;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Button m_saveButton;
        private System.Windows.Forms.Button m_refeshButton;
        private System.Windows.Forms.ColumnHeader columnHeader1;

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewLogForm));
            this.m_deviceList = new System.Windows.Forms.ListView();
            this.DeviceColumn = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.m_textBox = new System.Windows.Forms.TextBox();
            this.m_clientPanel = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.m_saveButton = new System.Windows.Forms.Button();
            this.m_refeshButton = new System.Windows.Forms.Button();
            this.m_clientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_deviceList
            // 
            this.m_deviceList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.DeviceColumn,
            this.columnHeader1});
            this.m_deviceList.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_deviceList.FullRowSelect = true;
            this.m_deviceList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_deviceList.HideSelection = false;
            this.m_deviceList.Location = new System.Drawing.Point(0, 0);
            this.m_deviceList.MultiSelect = false;
            this.m_deviceList.Name = "m_deviceList";
            this.m_deviceList.Size = new System.Drawing.Size(216, 424);
            this.m_deviceList.TabIndex = 0;
            this.m_deviceList.UseCompatibleStateImageBehavior = false;
            this.m_deviceList.View = System.Windows.Forms.View.Details;
            this.m_deviceList.SelectedIndexChanged += new System.EventHandler(this.OnSelectedDeviceChanged);
            // 
            // DeviceColumn
            // 
            this.DeviceColumn.Text = "Name";
            this.DeviceColumn.Width = 100;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Room";
            this.columnHeader1.Width = 100;
            // 
            // m_textBox
            // 
            this.m_textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_textBox.Location = new System.Drawing.Point(219, 0);
            this.m_textBox.Multiline = true;
            this.m_textBox.Name = "m_textBox";
            this.m_textBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_textBox.Size = new System.Drawing.Size(557, 424);
            this.m_textBox.TabIndex = 2;
            this.m_textBox.WordWrap = false;
            // 
            // m_clientPanel
            // 
            this.m_clientPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_clientPanel.Controls.Add(this.m_textBox);
            this.m_clientPanel.Controls.Add(this.splitter1);
            this.m_clientPanel.Controls.Add(this.m_deviceList);
            this.m_clientPanel.Location = new System.Drawing.Point(8, 8);
            this.m_clientPanel.Name = "m_clientPanel";
            this.m_clientPanel.Size = new System.Drawing.Size(776, 424);
            this.m_clientPanel.TabIndex = 3;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(216, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 424);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // m_saveButton
            // 
            this.m_saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_saveButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_saveButton.Location = new System.Drawing.Point(688, 440);
            this.m_saveButton.Name = "m_saveButton";
            this.m_saveButton.Size = new System.Drawing.Size(96, 23);
            this.m_saveButton.TabIndex = 4;
            this.m_saveButton.Text = "Save All Logs...";
            this.m_saveButton.Click += new System.EventHandler(this.OnClickSave);
            // 
            // m_refeshButton
            // 
            this.m_refeshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_refeshButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_refeshButton.Location = new System.Drawing.Point(608, 440);
            this.m_refeshButton.Name = "m_refeshButton";
            this.m_refeshButton.Size = new System.Drawing.Size(75, 23);
            this.m_refeshButton.TabIndex = 5;
            this.m_refeshButton.Text = "Refresh";
            this.m_refeshButton.Click += new System.EventHandler(this.OnClickRefresh);
            // 
            // ViewLogForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(792, 470);
            this.Controls.Add(this.m_refeshButton);
            this.Controls.Add(this.m_saveButton);
            this.Controls.Add(this.m_clientPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewLogForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device Logs";
            this.Load += new System.EventHandler(this.OnLoad);
            this.m_clientPanel.ResumeLayout(false);
            this.m_clientPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
