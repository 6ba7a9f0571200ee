namespace garrino
{
    partial class EventsControl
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
            this.cbExDevices = new System.Windows.Forms.ComboBox();
            this.cbCustomBtns = new System.Windows.Forms.ComboBox();
            this.rbPressed = new System.Windows.Forms.RadioButton();
            this.rbReleased = new System.Windows.Forms.RadioButton();
            this.tbExDevices = new System.Windows.Forms.TextBox();
            this.gbEvents = new System.Windows.Forms.GroupBox();
            this.tbButtons = new System.Windows.Forms.TextBox();
            this.commServerGroupBox = new System.Windows.Forms.GroupBox();
            this.commServerEventComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbEvents.SuspendLayout();
            this.commServerGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbExDevices
            // 
            this.cbExDevices.BackColor = System.Drawing.SystemColors.Window;
            this.cbExDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExDevices.FormattingEnabled = true;
            this.cbExDevices.Location = new System.Drawing.Point(113, 4);
            this.cbExDevices.Name = "cbExDevices";
            this.cbExDevices.Size = new System.Drawing.Size(125, 21);
            this.cbExDevices.TabIndex = 34;
            this.cbExDevices.SelectedIndexChanged += new System.EventHandler(this.cbExDevices_SelectedIndexChanged);
            // 
            // cbCustomBtns
            // 
            this.cbCustomBtns.BackColor = System.Drawing.SystemColors.Window;
            this.cbCustomBtns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCustomBtns.FormattingEnabled = true;
            this.cbCustomBtns.Location = new System.Drawing.Point(75, 19);
            this.cbCustomBtns.Name = "cbCustomBtns";
            this.cbCustomBtns.Size = new System.Drawing.Size(160, 21);
            this.cbCustomBtns.TabIndex = 31;
            this.cbCustomBtns.SelectedIndexChanged += new System.EventHandler(this.cbCustomBtns_SelectedIndexChanged);
            // 
            // rbPressed
            // 
            this.rbPressed.AutoSize = true;
            this.rbPressed.Location = new System.Drawing.Point(75, 46);
            this.rbPressed.Name = "rbPressed";
            this.rbPressed.Size = new System.Drawing.Size(63, 17);
            this.rbPressed.TabIndex = 32;
            this.rbPressed.TabStop = true;
            this.rbPressed.Text = "Pressed";
            this.rbPressed.UseVisualStyleBackColor = true;
            this.rbPressed.Click += new System.EventHandler(this.rbPressed_Click);
            // 
            // rbReleased
            // 
            this.rbReleased.AutoSize = true;
            this.rbReleased.Location = new System.Drawing.Point(165, 46);
            this.rbReleased.Name = "rbReleased";
            this.rbReleased.Size = new System.Drawing.Size(70, 17);
            this.rbReleased.TabIndex = 33;
            this.rbReleased.TabStop = true;
            this.rbReleased.Text = "Released";
            this.rbReleased.UseVisualStyleBackColor = true;
            this.rbReleased.Click += new System.EventHandler(this.rbReleased_Click);
            // 
            // tbExDevices
            // 
            this.tbExDevices.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExDevices.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExDevices.Location = new System.Drawing.Point(9, 7);
            this.tbExDevices.Name = "tbExDevices";
            this.tbExDevices.Size = new System.Drawing.Size(104, 13);
            this.tbExDevices.TabIndex = 35;
            this.tbExDevices.Text = "ExDevice - Caller Id:";
            // 
            // gbEvents
            // 
            this.gbEvents.Controls.Add(this.cbCustomBtns);
            this.gbEvents.Controls.Add(this.rbPressed);
            this.gbEvents.Controls.Add(this.tbButtons);
            this.gbEvents.Controls.Add(this.rbReleased);
            this.gbEvents.Location = new System.Drawing.Point(3, 31);
            this.gbEvents.Name = "gbEvents";
            this.gbEvents.Size = new System.Drawing.Size(241, 74);
            this.gbEvents.TabIndex = 36;
            this.gbEvents.TabStop = false;
            this.gbEvents.Text = "Custom Button Events";
            // 
            // tbButtons
            // 
            this.tbButtons.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbButtons.Location = new System.Drawing.Point(6, 22);
            this.tbButtons.Name = "tbButtons";
            this.tbButtons.Size = new System.Drawing.Size(72, 13);
            this.tbButtons.TabIndex = 34;
            this.tbButtons.Text = "Button Label:";
            // 
            // commServerGroupBox
            // 
            this.commServerGroupBox.Controls.Add(this.label1);
            this.commServerGroupBox.Controls.Add(this.commServerEventComboBox);
            this.commServerGroupBox.Location = new System.Drawing.Point(3, 111);
            this.commServerGroupBox.Name = "commServerGroupBox";
            this.commServerGroupBox.Size = new System.Drawing.Size(241, 48);
            this.commServerGroupBox.TabIndex = 37;
            this.commServerGroupBox.TabStop = false;
            this.commServerGroupBox.Text = "Communication Server Events";
            this.commServerGroupBox.Visible = false;
            // 
            // commServerEventComboBox
            // 
            this.commServerEventComboBox.FormattingEnabled = true;
            this.commServerEventComboBox.Location = new System.Drawing.Point(78, 19);
            this.commServerEventComboBox.Name = "commServerEventComboBox";
            this.commServerEventComboBox.Size = new System.Drawing.Size(157, 21);
            this.commServerEventComboBox.TabIndex = 0;
            this.commServerEventComboBox.SelectedIndexChanged += new System.EventHandler(this.commServerEventComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Event Name";
            // 
            // EventsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.commServerGroupBox);
            this.Controls.Add(this.gbEvents);
            this.Controls.Add(this.tbExDevices);
            this.Controls.Add(this.cbExDevices);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(247, 280);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            this.gbEvents.ResumeLayout(false);
            this.gbEvents.PerformLayout();
            this.commServerGroupBox.ResumeLayout(false);
            this.commServerGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cbExDevices;
        private System.Windows.Forms.ComboBox cbCustomBtns;
        private System.Windows.Forms.RadioButton rbPressed;
        private System.Windows.Forms.RadioButton rbReleased;
        private System.Windows.Forms.TextBox tbExDevices;
        private System.Windows.Forms.GroupBox gbEvents;
        private System.Windows.Forms.TextBox tbButtons;
        private System.Windows.Forms.GroupBox commServerGroupBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox commServerEventComboBox;
    }
}
