namespace jalsalia
{
    partial class CommandsControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.activateRB = new System.Windows.Forms.RadioButton();
            this.sceneListCB = new System.Windows.Forms.ComboBox();
            this.deactivateRB = new System.Windows.Forms.RadioButton();
            this.toggleRB = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Scene:";
            // 
            // activateRB
            // 
            this.activateRB.AutoSize = true;
            this.activateRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.activateRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.activateRB.Location = new System.Drawing.Point(50, 30);
            this.activateRB.Name = "activateRB";
            this.activateRB.Size = new System.Drawing.Size(70, 18);
            this.activateRB.TabIndex = 14;
            this.activateRB.Text = "Activate";
            this.activateRB.Click += new System.EventHandler(this.GenerateCommand);
            // 
            // sceneListCB
            // 
            this.sceneListCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sceneListCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sceneListCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sceneListCB.FormattingEnabled = true;
            this.sceneListCB.Location = new System.Drawing.Point(50, 3);
            this.sceneListCB.Name = "sceneListCB";
            this.sceneListCB.Size = new System.Drawing.Size(165, 21);
            this.sceneListCB.Sorted = true;
            this.sceneListCB.TabIndex = 13;
            this.sceneListCB.SelectedIndexChanged += new System.EventHandler(this.GenerateCommand);
            // 
            // deactivateRB
            // 
            this.deactivateRB.AutoSize = true;
            this.deactivateRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.deactivateRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deactivateRB.Location = new System.Drawing.Point(50, 54);
            this.deactivateRB.Name = "deactivateRB";
            this.deactivateRB.Size = new System.Drawing.Size(83, 18);
            this.deactivateRB.TabIndex = 15;
            this.deactivateRB.Text = "Deactivate";
            this.deactivateRB.Click += new System.EventHandler(this.GenerateCommand);
            // 
            // toggleRB
            // 
            this.toggleRB.AutoSize = true;
            this.toggleRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.toggleRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toggleRB.Location = new System.Drawing.Point(50, 79);
            this.toggleRB.Name = "toggleRB";
            this.toggleRB.Size = new System.Drawing.Size(64, 18);
            this.toggleRB.TabIndex = 16;
            this.toggleRB.Text = "Toggle";
            this.toggleRB.Click += new System.EventHandler(this.GenerateCommand);
            // 
            // CommandsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.toggleRB);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.activateRB);
            this.Controls.Add(this.sceneListCB);
            this.Controls.Add(this.deactivateRB);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(222, 100);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton activateRB;
        private System.Windows.Forms.ComboBox sceneListCB;
        private System.Windows.Forms.RadioButton deactivateRB;
        private System.Windows.Forms.RadioButton toggleRB;
    }
}
