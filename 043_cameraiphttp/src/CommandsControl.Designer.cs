namespace camera_ip_http
{
    public partial class CommandsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_driver.OnEvent -= OnEvent;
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
            this.rb_SendCommand = new System.Windows.Forms.RadioButton();
            this.cb_CommandList = new System.Windows.Forms.ComboBox();
            this.cbIndex = new System.Windows.Forms.ComboBox();
            this.rb_TextCommand = new System.Windows.Forms.RadioButton();
            this.TextCommand = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // rb_SendCommand
            // 
            this.rb_SendCommand.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_SendCommand.Location = new System.Drawing.Point(8, 48);
            this.rb_SendCommand.Name = "rb_SendCommand";
            this.rb_SendCommand.Size = new System.Drawing.Size(128, 24);
            this.rb_SendCommand.TabIndex = 24;
            this.rb_SendCommand.Text = "Send Command";
            this.rb_SendCommand.Click += new System.EventHandler(this.rb_SendCommand_Click);
            // 
            // cb_CommandList
            // 
            this.cb_CommandList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_CommandList.Location = new System.Drawing.Point(144, 48);
            this.cb_CommandList.Name = "cb_CommandList";
            this.cb_CommandList.Size = new System.Drawing.Size(200, 21);
            this.cb_CommandList.Sorted = true;
            this.cb_CommandList.TabIndex = 25;
            this.cb_CommandList.SelectedIndexChanged += new System.EventHandler(this.cb_CommandList_SelectedIndexChanged);
            // 
            // cbIndex
            // 
            this.cbIndex.Location = new System.Drawing.Point(144, 224);
            this.cbIndex.Name = "cbIndex";
            this.cbIndex.Size = new System.Drawing.Size(40, 21);
            this.cbIndex.TabIndex = 28;
            // 
            // rb_TextCommand
            // 
            this.rb_TextCommand.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_TextCommand.Location = new System.Drawing.Point(8, 16);
            this.rb_TextCommand.Name = "rb_TextCommand";
            this.rb_TextCommand.Size = new System.Drawing.Size(120, 24);
            this.rb_TextCommand.TabIndex = 27;
            this.rb_TextCommand.Text = "Send URL Get";
            this.rb_TextCommand.Click += new System.EventHandler(this.rb_TextCommand_Click);
            // 
            // TextCommand
            // 
            this.TextCommand.Location = new System.Drawing.Point(144, 16);
            this.TextCommand.Name = "TextCommand";
            this.TextCommand.Size = new System.Drawing.Size(200, 20);
            this.TextCommand.TabIndex = 28;
            this.TextCommand.Text = "";
            this.TextCommand.TextChanged += new System.EventHandler(this.TextCommand_TextChanged);
            // 
            // CommandsControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.TextCommand);
            this.Controls.Add(this.rb_TextCommand);
            this.Controls.Add(this.cb_CommandList);
            this.Controls.Add(this.rb_SendCommand);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(368, 168);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ComboBox cbIndex;
        private System.Windows.Forms.RadioButton rb_TextCommand;
        private System.Windows.Forms.ComboBox cb_CommandList;
        private System.Windows.Forms.TextBox TextCommand;
        private System.Windows.Forms.RadioButton rb_SendCommand;
    }
}
