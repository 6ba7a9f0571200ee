namespace pool
{
    partial class CommandsControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.poolsetpointNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.spasetpointNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.setpoolpumpmodeRadioBox = new System.Windows.Forms.RadioButton();
            this.setspapumpmodeRadioBox = new System.Windows.Forms.RadioButton();
            this.setpoolsetpointRadioBox = new System.Windows.Forms.RadioButton();
            this.setspasetpointRadioBox = new System.Windows.Forms.RadioButton();
            this.setauxbuttonRadioBox = new System.Windows.Forms.RadioButton();
            this.auxbuttonComboBox = new System.Windows.Forms.ComboBox();
            this.spapumpmodeComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.auxbuttonvalueComboBox = new System.Windows.Forms.ComboBox();
            this.poolpumpmodeComboBox = new System.Windows.Forms.ComboBox();
            this.auxGroupBox = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.messagesTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.setSpaHeaterRadioButton = new System.Windows.Forms.RadioButton();
            this.spaHeaterGroupBox = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.spaHeaterComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.spaHeaterValueComboBox = new System.Windows.Forms.ComboBox();
            this.setPoolHeaterRadioButton = new System.Windows.Forms.RadioButton();
            this.poolHeaterGroupBox = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.poolHeaterComboBox = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.poolHeaterValueComboBox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.poolsetpointNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spasetpointNumericUpDown)).BeginInit();
            this.auxGroupBox.SuspendLayout();
            this.spaHeaterGroupBox.SuspendLayout();
            this.poolHeaterGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // poolsetpointNumericUpDown
            // 
            this.poolsetpointNumericUpDown.Enabled = false;
            this.poolsetpointNumericUpDown.Location = new System.Drawing.Point(150, 107);
            this.poolsetpointNumericUpDown.Name = "poolsetpointNumericUpDown";
            this.poolsetpointNumericUpDown.Size = new System.Drawing.Size(56, 20);
            this.poolsetpointNumericUpDown.TabIndex = 9;
            this.poolsetpointNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.poolsetpointNumericUpDown.ValueChanged += new System.EventHandler(this.poolsetpointNumericUpDown_ValueChanged);
            // 
            // spasetpointNumericUpDown
            // 
            this.spasetpointNumericUpDown.Enabled = false;
            this.spasetpointNumericUpDown.Location = new System.Drawing.Point(150, 147);
            this.spasetpointNumericUpDown.Name = "spasetpointNumericUpDown";
            this.spasetpointNumericUpDown.Size = new System.Drawing.Size(56, 20);
            this.spasetpointNumericUpDown.TabIndex = 11;
            this.spasetpointNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spasetpointNumericUpDown.ValueChanged += new System.EventHandler(this.spasetpointNumericUpDown_ValueChanged);
            // 
            // setpoolpumpmodeRadioBox
            // 
            this.setpoolpumpmodeRadioBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.setpoolpumpmodeRadioBox.Location = new System.Drawing.Point(8, 20);
            this.setpoolpumpmodeRadioBox.Name = "setpoolpumpmodeRadioBox";
            this.setpoolpumpmodeRadioBox.Size = new System.Drawing.Size(136, 24);
            this.setpoolpumpmodeRadioBox.TabIndex = 15;
            this.setpoolpumpmodeRadioBox.Text = "Set Pool Pump Mode to:";
            this.setpoolpumpmodeRadioBox.CheckedChanged += new System.EventHandler(this.setpoolpumpmode_CheckedChanged);
            // 
            // setspapumpmodeRadioBox
            // 
            this.setspapumpmodeRadioBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.setspapumpmodeRadioBox.Location = new System.Drawing.Point(8, 58);
            this.setspapumpmodeRadioBox.Name = "setspapumpmodeRadioBox";
            this.setspapumpmodeRadioBox.Size = new System.Drawing.Size(136, 24);
            this.setspapumpmodeRadioBox.TabIndex = 16;
            this.setspapumpmodeRadioBox.Text = "Set Spa Pump Mode to:";
            this.setspapumpmodeRadioBox.CheckedChanged += new System.EventHandler(this.setspapumpmode_CheckedChanged);
            // 
            // setpoolsetpointRadioBox
            // 
            this.setpoolsetpointRadioBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.setpoolsetpointRadioBox.Location = new System.Drawing.Point(8, 104);
            this.setpoolsetpointRadioBox.Name = "setpoolsetpointRadioBox";
            this.setpoolsetpointRadioBox.Size = new System.Drawing.Size(136, 24);
            this.setpoolsetpointRadioBox.TabIndex = 18;
            this.setpoolsetpointRadioBox.Text = "Set Pool Set Point To";
            this.setpoolsetpointRadioBox.CheckedChanged += new System.EventHandler(this.setpoolsetpoint_CheckedChanged);
            // 
            // setspasetpointRadioBox
            // 
            this.setspasetpointRadioBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.setspasetpointRadioBox.Location = new System.Drawing.Point(8, 144);
            this.setspasetpointRadioBox.Name = "setspasetpointRadioBox";
            this.setspasetpointRadioBox.Size = new System.Drawing.Size(136, 24);
            this.setspasetpointRadioBox.TabIndex = 19;
            this.setspasetpointRadioBox.Text = "Set Spa Set Point to";
            this.setspasetpointRadioBox.CheckedChanged += new System.EventHandler(this.setspasetpoint_CheckedChanged);
            // 
            // setauxbuttonRadioBox
            // 
            this.setauxbuttonRadioBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.setauxbuttonRadioBox.Location = new System.Drawing.Point(6, 340);
            this.setauxbuttonRadioBox.Name = "setauxbuttonRadioBox";
            this.setauxbuttonRadioBox.Size = new System.Drawing.Size(37, 24);
            this.setauxbuttonRadioBox.TabIndex = 24;
            this.setauxbuttonRadioBox.Text = "Set";
            this.setauxbuttonRadioBox.CheckedChanged += new System.EventHandler(this.setauxbutton_CheckedChanged);
            // 
            // auxbuttonComboBox
            // 
            this.auxbuttonComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.auxbuttonComboBox.Location = new System.Drawing.Point(6, 19);
            this.auxbuttonComboBox.Name = "auxbuttonComboBox";
            this.auxbuttonComboBox.Size = new System.Drawing.Size(230, 21);
            this.auxbuttonComboBox.TabIndex = 25;
            this.auxbuttonComboBox.SelectedIndexChanged += new System.EventHandler(this.auxbuttonComboBox_SelectedIndexChanged);
            // 
            // spapumpmodeComboBox
            // 
            this.spapumpmodeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.spapumpmodeComboBox.Enabled = false;
            this.spapumpmodeComboBox.Location = new System.Drawing.Point(150, 60);
            this.spapumpmodeComboBox.Name = "spapumpmodeComboBox";
            this.spapumpmodeComboBox.Size = new System.Drawing.Size(192, 21);
            this.spapumpmodeComboBox.TabIndex = 26;
            this.spapumpmodeComboBox.SelectedIndexChanged += new System.EventHandler(this.spapumpmodeComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(242, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 24);
            this.label1.TabIndex = 29;
            this.label1.Text = " to ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // auxbuttonvalueComboBox
            // 
            this.auxbuttonvalueComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.auxbuttonvalueComboBox.Location = new System.Drawing.Point(54, 46);
            this.auxbuttonvalueComboBox.Name = "auxbuttonvalueComboBox";
            this.auxbuttonvalueComboBox.Size = new System.Drawing.Size(230, 21);
            this.auxbuttonvalueComboBox.TabIndex = 30;
            this.auxbuttonvalueComboBox.SelectedIndexChanged += new System.EventHandler(this.auxbuttonvalueComboBox_SelectedIndexChanged);
            // 
            // poolpumpmodeComboBox
            // 
            this.poolpumpmodeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.poolpumpmodeComboBox.Enabled = false;
            this.poolpumpmodeComboBox.FormattingEnabled = true;
            this.poolpumpmodeComboBox.Location = new System.Drawing.Point(150, 22);
            this.poolpumpmodeComboBox.Name = "poolpumpmodeComboBox";
            this.poolpumpmodeComboBox.Size = new System.Drawing.Size(192, 21);
            this.poolpumpmodeComboBox.TabIndex = 31;
            this.poolpumpmodeComboBox.SelectedIndexChanged += new System.EventHandler(this.poolpumpmodeComboBox_SelectedIndexChanged);
            // 
            // auxGroupBox
            // 
            this.auxGroupBox.Controls.Add(this.label2);
            this.auxGroupBox.Controls.Add(this.auxbuttonComboBox);
            this.auxGroupBox.Controls.Add(this.label1);
            this.auxGroupBox.Controls.Add(this.auxbuttonvalueComboBox);
            this.auxGroupBox.Enabled = false;
            this.auxGroupBox.Location = new System.Drawing.Point(51, 340);
            this.auxGroupBox.Name = "auxGroupBox";
            this.auxGroupBox.Size = new System.Drawing.Size(291, 77);
            this.auxGroupBox.TabIndex = 32;
            this.auxGroupBox.TabStop = false;
            this.auxGroupBox.Text = "Auxiliary Button";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 24);
            this.label2.TabIndex = 31;
            this.label2.Text = "value";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // messagesTextBox
            // 
            this.messagesTextBox.Location = new System.Drawing.Point(8, 435);
            this.messagesTextBox.Multiline = true;
            this.messagesTextBox.Name = "messagesTextBox";
            this.messagesTextBox.ReadOnly = true;
            this.messagesTextBox.Size = new System.Drawing.Size(334, 75);
            this.messagesTextBox.TabIndex = 33;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 420);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 34;
            this.label3.Text = "Messages:";
            // 
            // setSpaHeaterRadioButton
            // 
            this.setSpaHeaterRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.setSpaHeaterRadioButton.Location = new System.Drawing.Point(6, 257);
            this.setSpaHeaterRadioButton.Name = "setSpaHeaterRadioButton";
            this.setSpaHeaterRadioButton.Size = new System.Drawing.Size(37, 24);
            this.setSpaHeaterRadioButton.TabIndex = 33;
            this.setSpaHeaterRadioButton.Text = "Set";
            this.setSpaHeaterRadioButton.CheckedChanged += new System.EventHandler(this.setSpaHeaterRadioButton_CheckedChanged);
            // 
            // spaHeaterGroupBox
            // 
            this.spaHeaterGroupBox.Controls.Add(this.label4);
            this.spaHeaterGroupBox.Controls.Add(this.spaHeaterComboBox);
            this.spaHeaterGroupBox.Controls.Add(this.label5);
            this.spaHeaterGroupBox.Controls.Add(this.spaHeaterValueComboBox);
            this.spaHeaterGroupBox.Enabled = false;
            this.spaHeaterGroupBox.Location = new System.Drawing.Point(51, 257);
            this.spaHeaterGroupBox.Name = "spaHeaterGroupBox";
            this.spaHeaterGroupBox.Size = new System.Drawing.Size(291, 77);
            this.spaHeaterGroupBox.TabIndex = 34;
            this.spaHeaterGroupBox.TabStop = false;
            this.spaHeaterGroupBox.Text = "Spa Heater";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 43);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 24);
            this.label4.TabIndex = 31;
            this.label4.Text = "value";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // spaHeaterComboBox
            // 
            this.spaHeaterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.spaHeaterComboBox.Location = new System.Drawing.Point(6, 19);
            this.spaHeaterComboBox.Name = "spaHeaterComboBox";
            this.spaHeaterComboBox.Size = new System.Drawing.Size(230, 21);
            this.spaHeaterComboBox.TabIndex = 25;
            this.spaHeaterComboBox.SelectedIndexChanged += new System.EventHandler(this.spaHeaterComboBox_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(242, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(28, 24);
            this.label5.TabIndex = 29;
            this.label5.Text = " to ";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // spaHeaterValueComboBox
            // 
            this.spaHeaterValueComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.spaHeaterValueComboBox.Location = new System.Drawing.Point(54, 46);
            this.spaHeaterValueComboBox.Name = "spaHeaterValueComboBox";
            this.spaHeaterValueComboBox.Size = new System.Drawing.Size(230, 21);
            this.spaHeaterValueComboBox.TabIndex = 30;
            this.spaHeaterValueComboBox.SelectedIndexChanged += new System.EventHandler(this.spaHeaterValueComboBox_SelectedIndexChanged);
            // 
            // setPoolHeaterRadioButton
            // 
            this.setPoolHeaterRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.setPoolHeaterRadioButton.Location = new System.Drawing.Point(6, 174);
            this.setPoolHeaterRadioButton.Name = "setPoolHeaterRadioButton";
            this.setPoolHeaterRadioButton.Size = new System.Drawing.Size(37, 24);
            this.setPoolHeaterRadioButton.TabIndex = 35;
            this.setPoolHeaterRadioButton.Text = "Set";
            this.setPoolHeaterRadioButton.CheckedChanged += new System.EventHandler(this.setPoolHeaterRadioButton_CheckedChanged);
            // 
            // poolHeaterGroupBox
            // 
            this.poolHeaterGroupBox.Controls.Add(this.label6);
            this.poolHeaterGroupBox.Controls.Add(this.poolHeaterComboBox);
            this.poolHeaterGroupBox.Controls.Add(this.label7);
            this.poolHeaterGroupBox.Controls.Add(this.poolHeaterValueComboBox);
            this.poolHeaterGroupBox.Enabled = false;
            this.poolHeaterGroupBox.Location = new System.Drawing.Point(51, 174);
            this.poolHeaterGroupBox.Name = "poolHeaterGroupBox";
            this.poolHeaterGroupBox.Size = new System.Drawing.Size(291, 77);
            this.poolHeaterGroupBox.TabIndex = 36;
            this.poolHeaterGroupBox.TabStop = false;
            this.poolHeaterGroupBox.Text = "Pool Heater";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(6, 43);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 24);
            this.label6.TabIndex = 31;
            this.label6.Text = "value";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // poolHeaterComboBox
            // 
            this.poolHeaterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.poolHeaterComboBox.Location = new System.Drawing.Point(6, 19);
            this.poolHeaterComboBox.Name = "poolHeaterComboBox";
            this.poolHeaterComboBox.Size = new System.Drawing.Size(230, 21);
            this.poolHeaterComboBox.TabIndex = 25;
            this.poolHeaterComboBox.SelectedIndexChanged += new System.EventHandler(this.poolHeaterComboBox_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(242, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(28, 24);
            this.label7.TabIndex = 29;
            this.label7.Text = " to ";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // poolHeaterValueComboBox
            // 
            this.poolHeaterValueComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.poolHeaterValueComboBox.Location = new System.Drawing.Point(54, 46);
            this.poolHeaterValueComboBox.Name = "poolHeaterValueComboBox";
            this.poolHeaterValueComboBox.Size = new System.Drawing.Size(230, 21);
            this.poolHeaterValueComboBox.TabIndex = 30;
            this.poolHeaterValueComboBox.SelectedIndexChanged += new System.EventHandler(this.poolHeaterValueComboBox_SelectedIndexChanged);
            // 
            // CommandsControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.setPoolHeaterRadioButton);
            this.Controls.Add(this.poolHeaterGroupBox);
            this.Controls.Add(this.setSpaHeaterRadioButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.spaHeaterGroupBox);
            this.Controls.Add(this.messagesTextBox);
            this.Controls.Add(this.poolpumpmodeComboBox);
            this.Controls.Add(this.spapumpmodeComboBox);
            this.Controls.Add(this.setauxbuttonRadioBox);
            this.Controls.Add(this.setspasetpointRadioBox);
            this.Controls.Add(this.setpoolsetpointRadioBox);
            this.Controls.Add(this.setspapumpmodeRadioBox);
            this.Controls.Add(this.setpoolpumpmodeRadioBox);
            this.Controls.Add(this.spasetpointNumericUpDown);
            this.Controls.Add(this.poolsetpointNumericUpDown);
            this.Controls.Add(this.auxGroupBox);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(360, 522);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.poolsetpointNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spasetpointNumericUpDown)).EndInit();
            this.auxGroupBox.ResumeLayout(false);
            this.spaHeaterGroupBox.ResumeLayout(false);
            this.poolHeaterGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.NumericUpDown poolsetpointNumericUpDown;
        private System.Windows.Forms.NumericUpDown spasetpointNumericUpDown;
        private System.Windows.Forms.RadioButton setpoolpumpmodeRadioBox;
        private System.Windows.Forms.RadioButton setspapumpmodeRadioBox;
        private System.Windows.Forms.RadioButton setpoolsetpointRadioBox;
        private System.Windows.Forms.RadioButton setspasetpointRadioBox;
        private System.Windows.Forms.RadioButton setauxbuttonRadioBox;
        private System.Windows.Forms.ComboBox auxbuttonComboBox;
        private System.Windows.Forms.ComboBox spapumpmodeComboBox;
        private System.Windows.Forms.ComboBox auxbuttonvalueComboBox;
        private System.Windows.Forms.ComboBox poolpumpmodeComboBox;
        private System.Windows.Forms.GroupBox auxGroupBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox messagesTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton setSpaHeaterRadioButton;
        private System.Windows.Forms.GroupBox spaHeaterGroupBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox spaHeaterComboBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox spaHeaterValueComboBox;
        private System.Windows.Forms.RadioButton setPoolHeaterRadioButton;
        private System.Windows.Forms.GroupBox poolHeaterGroupBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox poolHeaterComboBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox poolHeaterValueComboBox;
    }
}
