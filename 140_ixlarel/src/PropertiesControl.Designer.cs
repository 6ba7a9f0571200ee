using System;
using System.Windows.Forms;

namespace ixlarel
{
    partial class PropertiesControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ComboBox cbIntercomGroup;
        private Label label3;
        private TextBox wifiTxt;
        private Button wifiBtn;
        private CheckBox checkDoorBellRing;
        private Label label8;
        private CheckBox enableCameraCB;
        private Label label1;
        private Button button1;
        private Button rebootBtn;
        private CheckBox enableBLiteCB;
        private Label label2;
        private TextBox versionTxt;
        private GroupBox groupBox3;
        private GroupBox groupBox1;
        private RadioButton rbBlueLedOn;
        private RadioButton rbBlueLedOff;
        private GroupBox groupBox2;
        private RadioButton rbGreenLedOff;
        private RadioButton rbGreenLedOn;
        private GroupBox groupBoxRed;
        private RadioButton rbRedLedOff;
        private RadioButton rbRedLedOn;
        private Label label4;
        private CheckBox cb_ConservativeAEC;
        private ComboBox cmbDoorBellButton;
        private Label label5;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbIntercomGroup = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.wifiTxt = new System.Windows.Forms.TextBox();
            this.wifiBtn = new System.Windows.Forms.Button();
            this.checkDoorBellRing = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.enableCameraCB = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.rebootBtn = new System.Windows.Forms.Button();
            this.enableBLiteCB = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.versionTxt = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbBlueLedOn = new System.Windows.Forms.RadioButton();
            this.rbBlueLedOff = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbGreenLedOff = new System.Windows.Forms.RadioButton();
            this.rbGreenLedOn = new System.Windows.Forms.RadioButton();
            this.groupBoxRed = new System.Windows.Forms.GroupBox();
            this.rbRedLedOff = new System.Windows.Forms.RadioButton();
            this.rbRedLedOn = new System.Windows.Forms.RadioButton();
            this.cb_ConservativeAEC = new System.Windows.Forms.CheckBox();
            this.cmbDoorBellButton = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBoxRed.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbIntercomGroup
            // 
            this.cbIntercomGroup.FormattingEnabled = true;
            this.cbIntercomGroup.Location = new System.Drawing.Point(174, 86);
            this.cbIntercomGroup.Name = "cbIntercomGroup";
            this.cbIntercomGroup.Size = new System.Drawing.Size(181, 21);
            this.cbIntercomGroup.TabIndex = 16;
            this.cbIntercomGroup.Text = "Select a Group";
            this.cbIntercomGroup.SelectedIndexChanged += new System.EventHandler(this.cbIntercomGroup_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(141, 16);
            this.label3.TabIndex = 15;
            this.label3.Text = "Select Intercom Group:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // wifiTxt
            // 
            this.wifiTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wifiTxt.Location = new System.Drawing.Point(174, 50);
            this.wifiTxt.Name = "wifiTxt";
            this.wifiTxt.ReadOnly = true;
            this.wifiTxt.Size = new System.Drawing.Size(75, 20);
            this.wifiTxt.TabIndex = 24;
            // 
            // wifiBtn
            // 
            this.wifiBtn.Location = new System.Drawing.Point(280, 48);
            this.wifiBtn.Name = "wifiBtn";
            this.wifiBtn.Size = new System.Drawing.Size(75, 23);
            this.wifiBtn.TabIndex = 23;
            this.wifiBtn.Text = "Refresh";
            this.wifiBtn.UseVisualStyleBackColor = true;
            this.wifiBtn.Click += new System.EventHandler(this.wifiBtn_Click);
            // 
            // checkDoorBellRing
            // 
            this.checkDoorBellRing.AutoSize = true;
            this.checkDoorBellRing.Checked = true;
            this.checkDoorBellRing.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkDoorBellRing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkDoorBellRing.Location = new System.Drawing.Point(25, 148);
            this.checkDoorBellRing.Name = "checkDoorBellRing";
            this.checkDoorBellRing.Size = new System.Drawing.Size(108, 17);
            this.checkDoorBellRing.TabIndex = 30;
            this.checkDoorBellRing.Text = "Door Bell Ring";
            this.checkDoorBellRing.UseVisualStyleBackColor = true;
            this.checkDoorBellRing.CheckedChanged += new System.EventHandler(this.checkDoorBellRing_CheckedChanged);
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(12, 50);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(152, 19);
            this.label8.TabIndex = 31;
            this.label8.Text = "WiFi Signal Strength (%): ";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // enableCameraCB
            // 
            this.enableCameraCB.AutoSize = true;
            this.enableCameraCB.Checked = true;
            this.enableCameraCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.enableCameraCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.enableCameraCB.Location = new System.Drawing.Point(25, 171);
            this.enableCameraCB.Name = "enableCameraCB";
            this.enableCameraCB.Size = new System.Drawing.Size(111, 17);
            this.enableCameraCB.TabIndex = 32;
            this.enableCameraCB.Text = "Enable Camera";
            this.enableCameraCB.UseVisualStyleBackColor = true;
            this.enableCameraCB.CheckedChanged += new System.EventHandler(this.enableCameraCB_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(11, 122);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(398, 14);
            this.label1.TabIndex = 33;
            this.label1.Text = "Door Station Options | * Check the boxes below to enable the selection.";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Black;
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Location = new System.Drawing.Point(10, 137);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(454, 4);
            this.button1.TabIndex = 34;
            this.button1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.button1.UseVisualStyleBackColor = false;
            // 
            // rebootBtn
            // 
            this.rebootBtn.Location = new System.Drawing.Point(280, 12);
            this.rebootBtn.Name = "rebootBtn";
            this.rebootBtn.Size = new System.Drawing.Size(75, 23);
            this.rebootBtn.TabIndex = 35;
            this.rebootBtn.Text = "Reboot";
            this.rebootBtn.UseVisualStyleBackColor = true;
            this.rebootBtn.Click += new System.EventHandler(this.rebootBtn_Click);
            // 
            // enableBLiteCB
            // 
            this.enableBLiteCB.AutoSize = true;
            this.enableBLiteCB.Checked = true;
            this.enableBLiteCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.enableBLiteCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.enableBLiteCB.Location = new System.Drawing.Point(25, 243);
            this.enableBLiteCB.Name = "enableBLiteCB";
            this.enableBLiteCB.Size = new System.Drawing.Size(163, 17);
            this.enableBLiteCB.TabIndex = 36;
            this.enableBLiteCB.Text = "Enable Button Backlight";
            this.enableBLiteCB.UseVisualStyleBackColor = true;
            this.enableBLiteCB.CheckedChanged += new System.EventHandler(this.enanleBLiteCB_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(141, 16);
            this.label2.TabIndex = 37;
            this.label2.Text = "Driver Version:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // versionTxt
            // 
            this.versionTxt.BackColor = System.Drawing.SystemColors.Control;
            this.versionTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.versionTxt.Location = new System.Drawing.Point(174, 14);
            this.versionTxt.Name = "versionTxt";
            this.versionTxt.ReadOnly = true;
            this.versionTxt.Size = new System.Drawing.Size(76, 20);
            this.versionTxt.TabIndex = 38;
            this.versionTxt.TextChanged += new System.EventHandler(this.versionTxt_TextChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.groupBox1);
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Controls.Add(this.groupBoxRed);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(194, 148);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(257, 136);
            this.groupBox3.TabIndex = 39;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Button Backlight LEDs";
            this.groupBox3.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(234, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "User may select more than single LED if desired.";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbBlueLedOn);
            this.groupBox1.Controls.Add(this.rbBlueLedOff);
            this.groupBox1.Location = new System.Drawing.Point(94, 19);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(69, 64);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Blue";
            // 
            // rbBlueLedOn
            // 
            this.rbBlueLedOn.AutoSize = true;
            this.rbBlueLedOn.Location = new System.Drawing.Point(14, 17);
            this.rbBlueLedOn.Name = "rbBlueLedOn";
            this.rbBlueLedOn.Size = new System.Drawing.Size(39, 17);
            this.rbBlueLedOn.TabIndex = 16;
            this.rbBlueLedOn.TabStop = true;
            this.rbBlueLedOn.Text = "On";
            this.rbBlueLedOn.UseVisualStyleBackColor = true;
            this.rbBlueLedOn.Click += new System.EventHandler(this.rbBlueLedOn_Click);
            // 
            // rbBlueLedOff
            // 
            this.rbBlueLedOff.AutoSize = true;
            this.rbBlueLedOff.Location = new System.Drawing.Point(14, 37);
            this.rbBlueLedOff.Name = "rbBlueLedOff";
            this.rbBlueLedOff.Size = new System.Drawing.Size(39, 17);
            this.rbBlueLedOff.TabIndex = 17;
            this.rbBlueLedOff.TabStop = true;
            this.rbBlueLedOff.Text = "Off";
            this.rbBlueLedOff.UseVisualStyleBackColor = true;
            this.rbBlueLedOff.Click += new System.EventHandler(this.rbBlueLedOff_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.rbGreenLedOff);
            this.groupBox2.Controls.Add(this.rbGreenLedOn);
            this.groupBox2.Location = new System.Drawing.Point(169, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(69, 64);
            this.groupBox2.TabIndex = 22;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Green";
            // 
            // rbGreenLedOff
            // 
            this.rbGreenLedOff.AutoSize = true;
            this.rbGreenLedOff.Location = new System.Drawing.Point(17, 37);
            this.rbGreenLedOff.Name = "rbGreenLedOff";
            this.rbGreenLedOff.Size = new System.Drawing.Size(39, 17);
            this.rbGreenLedOff.TabIndex = 19;
            this.rbGreenLedOff.TabStop = true;
            this.rbGreenLedOff.Text = "Off";
            this.rbGreenLedOff.UseVisualStyleBackColor = true;
            this.rbGreenLedOff.Click += new System.EventHandler(this.rbGreenLedOff_Click);
            // 
            // rbGreenLedOn
            // 
            this.rbGreenLedOn.AutoSize = true;
            this.rbGreenLedOn.Location = new System.Drawing.Point(17, 17);
            this.rbGreenLedOn.Name = "rbGreenLedOn";
            this.rbGreenLedOn.Size = new System.Drawing.Size(39, 17);
            this.rbGreenLedOn.TabIndex = 18;
            this.rbGreenLedOn.TabStop = true;
            this.rbGreenLedOn.Text = "On";
            this.rbGreenLedOn.UseVisualStyleBackColor = true;
            this.rbGreenLedOn.Click += new System.EventHandler(this.rbGreenLedOn_Click);
            // 
            // groupBoxRed
            // 
            this.groupBoxRed.Controls.Add(this.rbRedLedOff);
            this.groupBoxRed.Controls.Add(this.rbRedLedOn);
            this.groupBoxRed.Location = new System.Drawing.Point(19, 19);
            this.groupBoxRed.Name = "groupBoxRed";
            this.groupBoxRed.Size = new System.Drawing.Size(69, 64);
            this.groupBoxRed.TabIndex = 20;
            this.groupBoxRed.TabStop = false;
            this.groupBoxRed.Text = "Red";
            // 
            // rbRedLedOff
            // 
            this.rbRedLedOff.AutoSize = true;
            this.rbRedLedOff.Location = new System.Drawing.Point(6, 40);
            this.rbRedLedOff.Name = "rbRedLedOff";
            this.rbRedLedOff.Size = new System.Drawing.Size(39, 17);
            this.rbRedLedOff.TabIndex = 15;
            this.rbRedLedOff.TabStop = true;
            this.rbRedLedOff.Text = "Off";
            this.rbRedLedOff.UseVisualStyleBackColor = true;
            this.rbRedLedOff.Click += new System.EventHandler(this.rbRedLedOff_Click);
            // 
            // rbRedLedOn
            // 
            this.rbRedLedOn.AutoSize = true;
            this.rbRedLedOn.Location = new System.Drawing.Point(6, 20);
            this.rbRedLedOn.Name = "rbRedLedOn";
            this.rbRedLedOn.Size = new System.Drawing.Size(39, 17);
            this.rbRedLedOn.TabIndex = 14;
            this.rbRedLedOn.TabStop = true;
            this.rbRedLedOn.Text = "On";
            this.rbRedLedOn.UseVisualStyleBackColor = true;
            this.rbRedLedOn.Click += new System.EventHandler(this.rbRedLedOn_Click);
            // 
            // cb_ConservativeAEC
            // 
            this.cb_ConservativeAEC.AutoSize = true;
            this.cb_ConservativeAEC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ConservativeAEC.Location = new System.Drawing.Point(25, 267);
            this.cb_ConservativeAEC.Name = "cb_ConservativeAEC";
            this.cb_ConservativeAEC.Size = new System.Drawing.Size(128, 17);
            this.cb_ConservativeAEC.TabIndex = 40;
            this.cb_ConservativeAEC.Text = "Conservative AEC";
            this.cb_ConservativeAEC.UseVisualStyleBackColor = true;
            this.cb_ConservativeAEC.Click += new System.EventHandler(this.cb_ConservativeAEC_Click);
            // 
            // cmbDoorBellButton
            // 
            this.cmbDoorBellButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDoorBellButton.FormattingEnabled = true;
            this.cmbDoorBellButton.Items.AddRange(new object[] {
            "Group Call",
            "Programming Only"});
            this.cmbDoorBellButton.Location = new System.Drawing.Point(25, 213);
            this.cmbDoorBellButton.Name = "cmbDoorBellButton";
            this.cmbDoorBellButton.Size = new System.Drawing.Size(150, 21);
            this.cmbDoorBellButton.TabIndex = 41;
            this.cmbDoorBellButton.SelectedIndexChanged += new System.EventHandler(this.cmbDoorBellButton_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(22, 194);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 13);
            this.label5.TabIndex = 42;
            this.label5.Text = "Door Bell Button:";
            // 
            // PropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbDoorBellButton);
            this.Controls.Add(this.cb_ConservativeAEC);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.versionTxt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.enableBLiteCB);
            this.Controls.Add(this.rebootBtn);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.enableCameraCB);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.checkDoorBellRing);
            this.Controls.Add(this.wifiTxt);
            this.Controls.Add(this.wifiBtn);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbIntercomGroup);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(484, 298);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.Enter += new System.EventHandler(this.IntercomGroup_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBoxRed.ResumeLayout(false);
            this.groupBoxRed.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion





    }
}
