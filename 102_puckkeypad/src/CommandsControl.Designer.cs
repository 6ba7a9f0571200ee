namespace puck_keypad
{
    partial class CommandsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (m_driver != null)
                m_driver.buttonNameChanged -= buttonNameChangedEvent;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandsControl));
            this.grpButton = new System.Windows.Forms.GroupBox();
            this.clickRB = new System.Windows.Forms.RadioButton();
            this.offColorRB = new System.Windows.Forms.RadioButton();
            this.onColorRB = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.allCurColorRB = new System.Windows.Forms.RadioButton();
            this.allOffColorRB = new System.Windows.Forms.RadioButton();
            this.LEDColorPickButton = new Quasario.Designer.Controls.ImageButton();
            this.curColorRB = new System.Windows.Forms.RadioButton();
            this.allOnColorRB = new System.Windows.Forms.RadioButton();
            this.ledOffRB = new System.Windows.Forms.RadioButton();
            this.ledOnRB = new System.Windows.Forms.RadioButton();
            this.releaseRB = new System.Windows.Forms.RadioButton();
            this.pressRB = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.cbButtonSelect = new System.Windows.Forms.ComboBox();
            this.grpButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpButton
            // 
            this.grpButton.Controls.Add(this.clickRB);
            this.grpButton.Controls.Add(this.offColorRB);
            this.grpButton.Controls.Add(this.onColorRB);
            this.grpButton.Controls.Add(this.label2);
            this.grpButton.Controls.Add(this.label1);
            this.grpButton.Controls.Add(this.allCurColorRB);
            this.grpButton.Controls.Add(this.allOffColorRB);
            this.grpButton.Controls.Add(this.LEDColorPickButton);
            this.grpButton.Controls.Add(this.curColorRB);
            this.grpButton.Controls.Add(this.allOnColorRB);
            this.grpButton.Controls.Add(this.ledOffRB);
            this.grpButton.Controls.Add(this.ledOnRB);
            this.grpButton.Controls.Add(this.releaseRB);
            this.grpButton.Controls.Add(this.pressRB);
            this.grpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpButton.Location = new System.Drawing.Point(127, 3);
            this.grpButton.Name = "grpButton";
            this.grpButton.Size = new System.Drawing.Size(192, 225);
            this.grpButton.TabIndex = 2;
            this.grpButton.TabStop = false;
            this.grpButton.Text = "Button";
            // 
            // clickRB
            // 
            this.clickRB.AutoSize = true;
            this.clickRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.clickRB.Location = new System.Drawing.Point(6, 72);
            this.clickRB.Name = "clickRB";
            this.clickRB.Size = new System.Drawing.Size(59, 18);
            this.clickRB.TabIndex = 3;
            this.clickRB.Text = "Click";
            this.clickRB.Click += new System.EventHandler(this.processRadio_Click);
            // 
            // offColorRB
            // 
            this.offColorRB.AutoSize = true;
            this.offColorRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.offColorRB.Location = new System.Drawing.Point(6, 185);
            this.offColorRB.Name = "offColorRB";
            this.offColorRB.Size = new System.Drawing.Size(76, 18);
            this.offColorRB.TabIndex = 8;
            this.offColorRB.Text = "LED Off";
            this.offColorRB.Click += new System.EventHandler(this.processRadio_Click);
            // 
            // onColorRB
            // 
            this.onColorRB.AutoSize = true;
            this.onColorRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.onColorRB.Location = new System.Drawing.Point(6, 167);
            this.onColorRB.Name = "onColorRB";
            this.onColorRB.Size = new System.Drawing.Size(75, 18);
            this.onColorRB.TabIndex = 7;
            this.onColorRB.Text = "LED On";
            this.onColorRB.Click += new System.EventHandler(this.processRadio_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Events:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 143);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Color Settings:";
            // 
            // allCurColorRB
            // 
            this.allCurColorRB.AutoSize = true;
            this.allCurColorRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.allCurColorRB.Location = new System.Drawing.Point(96, 203);
            this.allCurColorRB.Name = "allCurColorRB";
            this.allCurColorRB.Size = new System.Drawing.Size(90, 18);
            this.allCurColorRB.TabIndex = 12;
            this.allCurColorRB.Text = "All Current";
            this.allCurColorRB.UseVisualStyleBackColor = false;
            this.allCurColorRB.Click += new System.EventHandler(this.processRadio_Click);
            // 
            // allOffColorRB
            // 
            this.allOffColorRB.AutoSize = true;
            this.allOffColorRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.allOffColorRB.Location = new System.Drawing.Point(96, 185);
            this.allOffColorRB.Name = "allOffColorRB";
            this.allOffColorRB.Size = new System.Drawing.Size(94, 18);
            this.allOffColorRB.TabIndex = 11;
            this.allOffColorRB.Text = "All LED Off";
            this.allOffColorRB.UseVisualStyleBackColor = false;
            this.allOffColorRB.Click += new System.EventHandler(this.processRadio_Click);
            // 
            // LEDColorPickButton
            // 
            this.LEDColorPickButton.BackColor = System.Drawing.Color.White;
            this.LEDColorPickButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("LEDColorPickButton.DisabledImage")));
            this.LEDColorPickButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LEDColorPickButton.HotImage = ((System.Drawing.Image)(resources.GetObject("LEDColorPickButton.HotImage")));
            this.LEDColorPickButton.Image = ((System.Drawing.Image)(resources.GetObject("LEDColorPickButton.Image")));
            this.LEDColorPickButton.Location = new System.Drawing.Point(103, 140);
            this.LEDColorPickButton.Name = "LEDColorPickButton";
            this.LEDColorPickButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("LEDColorPickButton.NormalImage")));
            this.LEDColorPickButton.PressedImage = null;
            this.LEDColorPickButton.Size = new System.Drawing.Size(20, 20);
            this.LEDColorPickButton.TabIndex = 6;
            this.LEDColorPickButton.UseVisualStyleBackColor = false;
            this.LEDColorPickButton.Click += new System.EventHandler(this.LEDColorButton_click);
            // 
            // curColorRB
            // 
            this.curColorRB.AutoSize = true;
            this.curColorRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.curColorRB.Location = new System.Drawing.Point(6, 203);
            this.curColorRB.Name = "curColorRB";
            this.curColorRB.Size = new System.Drawing.Size(72, 18);
            this.curColorRB.TabIndex = 9;
            this.curColorRB.Text = "Current";
            this.curColorRB.Click += new System.EventHandler(this.processRadio_Click);
            // 
            // allOnColorRB
            // 
            this.allOnColorRB.AutoSize = true;
            this.allOnColorRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.allOnColorRB.Location = new System.Drawing.Point(96, 167);
            this.allOnColorRB.Name = "allOnColorRB";
            this.allOnColorRB.Size = new System.Drawing.Size(93, 18);
            this.allOnColorRB.TabIndex = 10;
            this.allOnColorRB.Text = "All LED On";
            this.allOnColorRB.UseVisualStyleBackColor = false;
            this.allOnColorRB.Click += new System.EventHandler(this.processRadio_Click);
            // 
            // ledOffRB
            // 
            this.ledOffRB.AutoSize = true;
            this.ledOffRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ledOffRB.Location = new System.Drawing.Point(6, 108);
            this.ledOffRB.Name = "ledOffRB";
            this.ledOffRB.Size = new System.Drawing.Size(99, 18);
            this.ledOffRB.TabIndex = 5;
            this.ledOffRB.Text = "Set LED Off";
            this.ledOffRB.Click += new System.EventHandler(this.processRadio_Click);
            // 
            // ledOnRB
            // 
            this.ledOnRB.AutoSize = true;
            this.ledOnRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ledOnRB.Location = new System.Drawing.Point(6, 90);
            this.ledOnRB.Name = "ledOnRB";
            this.ledOnRB.Size = new System.Drawing.Size(98, 18);
            this.ledOnRB.TabIndex = 4;
            this.ledOnRB.Text = "Set LED On";
            this.ledOnRB.Click += new System.EventHandler(this.processRadio_Click);
            // 
            // releaseRB
            // 
            this.releaseRB.AutoSize = true;
            this.releaseRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.releaseRB.Location = new System.Drawing.Point(6, 54);
            this.releaseRB.Name = "releaseRB";
            this.releaseRB.Size = new System.Drawing.Size(77, 18);
            this.releaseRB.TabIndex = 2;
            this.releaseRB.Text = "Release";
            this.releaseRB.Click += new System.EventHandler(this.processRadio_Click);
            // 
            // pressRB
            // 
            this.pressRB.AutoSize = true;
            this.pressRB.Checked = true;
            this.pressRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.pressRB.Location = new System.Drawing.Point(6, 36);
            this.pressRB.Name = "pressRB";
            this.pressRB.Size = new System.Drawing.Size(62, 18);
            this.pressRB.TabIndex = 1;
            this.pressRB.TabStop = true;
            this.pressRB.Text = "Press";
            this.pressRB.Click += new System.EventHandler(this.processRadio_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Commands For:";
            // 
            // cbButtonSelect
            // 
            this.cbButtonSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbButtonSelect.FormattingEnabled = true;
            this.cbButtonSelect.Location = new System.Drawing.Point(0, 21);
            this.cbButtonSelect.Name = "cbButtonSelect";
            this.cbButtonSelect.Size = new System.Drawing.Size(121, 21);
            this.cbButtonSelect.TabIndex = 1;
            this.cbButtonSelect.SelectedIndexChanged += new System.EventHandler(this.cbButtonSelect_SelectedIndexChanged);
            // 
            // CommandsControl
            // 
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(322, 229);
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.grpButton);
            this.Controls.Add(this.cbButtonSelect);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(322, 229);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            this.grpButton.ResumeLayout(false);
            this.grpButton.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox grpButton;
        private Quasario.Designer.Controls.ImageButton LEDColorPickButton;
        private readonly Driver m_driver;
        private System.Windows.Forms.RadioButton releaseRB;
        private System.Windows.Forms.RadioButton pressRB;
        private System.Windows.Forms.RadioButton ledOnRB;
        private System.Windows.Forms.RadioButton ledOffRB;
        private System.Windows.Forms.RadioButton curColorRB;
        private System.Windows.Forms.RadioButton allCurColorRB;
        private System.Windows.Forms.RadioButton allOffColorRB;
        private System.Windows.Forms.RadioButton allOnColorRB;
        private System.Windows.Forms.RadioButton offColorRB;
        private System.Windows.Forms.RadioButton onColorRB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton clickRB;
        private System.Windows.Forms.ComboBox cbButtonSelect;
    }
}
