using System;
using System.Windows.Forms;
using Quasario.Common;

namespace uidevice
{
    public partial class PropertiesControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ud_VirtualButtonCount = new System.Windows.Forms.NumericUpDown();
            this.lb_NumberOfVirtualButtons = new System.Windows.Forms.Label();
            this.cb_VirtualButtons = new System.Windows.Forms.ComboBox();
            this.bt_EditButton = new System.Windows.Forms.Button();
            this.bt_SetVirtualButtonCount = new System.Windows.Forms.Button();
            this.pb_WifiSignalStrength = new System.Windows.Forms.ProgressBar();
            this.gb_NetworkConnection = new System.Windows.Forms.GroupBox();
            this.tb_NetworkStatus = new System.Windows.Forms.TextBox();
            this.lb_WifiSignalStrength = new System.Windows.Forms.Label();
            this.tb_SignalStrengthNumber = new System.Windows.Forms.TextBox();
            this.bt_RefreshSignalStrength = new System.Windows.Forms.Button();
            this.gb_Backlight = new System.Windows.Forms.GroupBox();
            this.ck_AdaptiveBrightnessEnabled = new System.Windows.Forms.CheckBox();
            this.cb_BacklightTimeout = new System.Windows.Forms.ComboBox();
            this.lb_BackLightTimeout = new System.Windows.Forms.Label();
            this.lb_CurrentBrightness = new System.Windows.Forms.Label();
            this.ud_Brightness = new System.Windows.Forms.NumericUpDown();
            this.bt_SetBacklightBrightness = new System.Windows.Forms.Button();
            this.gb_VirtualButtons = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.ud_VirtualButtonCount)).BeginInit();
            this.gb_NetworkConnection.SuspendLayout();
            this.gb_Backlight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ud_Brightness)).BeginInit();
            this.gb_VirtualButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // ud_VirtualButtonCount
            // 
            this.ud_VirtualButtonCount.Location = new System.Drawing.Point(146, 24);
            this.ud_VirtualButtonCount.Name = "ud_VirtualButtonCount";
            this.ud_VirtualButtonCount.Size = new System.Drawing.Size(116, 20);
            this.ud_VirtualButtonCount.TabIndex = 0;
            // 
            // lb_NumberOfVirtualButtons
            // 
            this.lb_NumberOfVirtualButtons.AutoSize = true;
            this.lb_NumberOfVirtualButtons.Location = new System.Drawing.Point(12, 26);
            this.lb_NumberOfVirtualButtons.Name = "lb_NumberOfVirtualButtons";
            this.lb_NumberOfVirtualButtons.Size = new System.Drawing.Size(127, 13);
            this.lb_NumberOfVirtualButtons.TabIndex = 1;
            this.lb_NumberOfVirtualButtons.Text = "Number of Virtual Buttons";
            // 
            // cb_VirtualButtons
            // 
            this.cb_VirtualButtons.FormattingEnabled = true;
            this.cb_VirtualButtons.Location = new System.Drawing.Point(15, 64);
            this.cb_VirtualButtons.Name = "cb_VirtualButtons";
            this.cb_VirtualButtons.Size = new System.Drawing.Size(247, 21);
            this.cb_VirtualButtons.TabIndex = 2;
            // 
            // bt_EditButton
            // 
            this.bt_EditButton.Location = new System.Drawing.Point(268, 64);
            this.bt_EditButton.Name = "bt_EditButton";
            this.bt_EditButton.Size = new System.Drawing.Size(75, 23);
            this.bt_EditButton.TabIndex = 3;
            this.bt_EditButton.Text = "Edit Button";
            this.bt_EditButton.UseVisualStyleBackColor = true;
            this.bt_EditButton.Click += new System.EventHandler(this.bt_EditButton_Click);
            // 
            // bt_SetVirtualButtonCount
            // 
            this.bt_SetVirtualButtonCount.Location = new System.Drawing.Point(268, 20);
            this.bt_SetVirtualButtonCount.Name = "bt_SetVirtualButtonCount";
            this.bt_SetVirtualButtonCount.Size = new System.Drawing.Size(75, 23);
            this.bt_SetVirtualButtonCount.TabIndex = 4;
            this.bt_SetVirtualButtonCount.Text = "Set";
            this.bt_SetVirtualButtonCount.UseVisualStyleBackColor = true;
            this.bt_SetVirtualButtonCount.Click += new System.EventHandler(this.bt_SetVirtualButtonCount_Click);
            // 
            // pb_WifiSignalStrength
            // 
            this.pb_WifiSignalStrength.Location = new System.Drawing.Point(6, 78);
            this.pb_WifiSignalStrength.Name = "pb_WifiSignalStrength";
            this.pb_WifiSignalStrength.Size = new System.Drawing.Size(368, 23);
            this.pb_WifiSignalStrength.TabIndex = 6;
            // 
            // gb_NetworkConnection
            // 
            this.gb_NetworkConnection.Controls.Add(this.tb_NetworkStatus);
            this.gb_NetworkConnection.Controls.Add(this.lb_WifiSignalStrength);
            this.gb_NetworkConnection.Controls.Add(this.tb_SignalStrengthNumber);
            this.gb_NetworkConnection.Controls.Add(this.bt_RefreshSignalStrength);
            this.gb_NetworkConnection.Controls.Add(this.pb_WifiSignalStrength);
            this.gb_NetworkConnection.Location = new System.Drawing.Point(20, 24);
            this.gb_NetworkConnection.Name = "gb_NetworkConnection";
            this.gb_NetworkConnection.Size = new System.Drawing.Size(382, 116);
            this.gb_NetworkConnection.TabIndex = 7;
            this.gb_NetworkConnection.TabStop = false;
            this.gb_NetworkConnection.Text = "Network Connection";
            // 
            // tb_NetworkStatus
            // 
            this.tb_NetworkStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_NetworkStatus.Location = new System.Drawing.Point(10, 19);
            this.tb_NetworkStatus.Name = "tb_NetworkStatus";
            this.tb_NetworkStatus.ReadOnly = true;
            this.tb_NetworkStatus.Size = new System.Drawing.Size(205, 26);
            this.tb_NetworkStatus.TabIndex = 11;
            // 
            // lb_WifiSignalStrength
            // 
            this.lb_WifiSignalStrength.AutoSize = true;
            this.lb_WifiSignalStrength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_WifiSignalStrength.Location = new System.Drawing.Point(49, 53);
            this.lb_WifiSignalStrength.Name = "lb_WifiSignalStrength";
            this.lb_WifiSignalStrength.Size = new System.Drawing.Size(126, 16);
            this.lb_WifiSignalStrength.TabIndex = 10;
            this.lb_WifiSignalStrength.Text = "Wifi Signal Strength:";
            // 
            // tb_SignalStrengthNumber
            // 
            this.tb_SignalStrengthNumber.Location = new System.Drawing.Point(178, 52);
            this.tb_SignalStrengthNumber.Name = "tb_SignalStrengthNumber";
            this.tb_SignalStrengthNumber.ReadOnly = true;
            this.tb_SignalStrengthNumber.Size = new System.Drawing.Size(96, 20);
            this.tb_SignalStrengthNumber.TabIndex = 9;
            this.tb_SignalStrengthNumber.Text = "-";
            this.tb_SignalStrengthNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_RefreshSignalStrength
            // 
            this.bt_RefreshSignalStrength.Location = new System.Drawing.Point(299, 19);
            this.bt_RefreshSignalStrength.Name = "bt_RefreshSignalStrength";
            this.bt_RefreshSignalStrength.Size = new System.Drawing.Size(75, 23);
            this.bt_RefreshSignalStrength.TabIndex = 7;
            this.bt_RefreshSignalStrength.Text = "Refresh";
            this.bt_RefreshSignalStrength.UseVisualStyleBackColor = true;
            this.bt_RefreshSignalStrength.Click += new System.EventHandler(this.bt_RefreshSignalStrength_Click);
            // 
            // gb_Backlight
            // 
            this.gb_Backlight.Controls.Add(this.ck_AdaptiveBrightnessEnabled);
            this.gb_Backlight.Controls.Add(this.cb_BacklightTimeout);
            this.gb_Backlight.Controls.Add(this.lb_BackLightTimeout);
            this.gb_Backlight.Controls.Add(this.lb_CurrentBrightness);
            this.gb_Backlight.Controls.Add(this.ud_Brightness);
            this.gb_Backlight.Controls.Add(this.bt_SetBacklightBrightness);
            this.gb_Backlight.Location = new System.Drawing.Point(20, 146);
            this.gb_Backlight.Name = "gb_Backlight";
            this.gb_Backlight.Size = new System.Drawing.Size(382, 109);
            this.gb_Backlight.TabIndex = 19;
            this.gb_Backlight.TabStop = false;
            this.gb_Backlight.Text = "Back Light";
            // 
            // ck_AdaptiveBrightnessEnabled
            // 
            this.ck_AdaptiveBrightnessEnabled.AutoSize = true;
            this.ck_AdaptiveBrightnessEnabled.Checked = true;
            this.ck_AdaptiveBrightnessEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ck_AdaptiveBrightnessEnabled.Location = new System.Drawing.Point(11, 78);
            this.ck_AdaptiveBrightnessEnabled.Name = "ck_AdaptiveBrightnessEnabled";
            this.ck_AdaptiveBrightnessEnabled.Size = new System.Drawing.Size(162, 17);
            this.ck_AdaptiveBrightnessEnabled.TabIndex = 18;
            this.ck_AdaptiveBrightnessEnabled.Text = "Adaptive Brightness Enabled";
            this.ck_AdaptiveBrightnessEnabled.UseVisualStyleBackColor = true;
            this.ck_AdaptiveBrightnessEnabled.CheckedChanged += new System.EventHandler(this.ck_AdaptiveBrightnessEnabled_CheckedChanged);
            // 
            // cb_BacklightTimeout
            // 
            this.cb_BacklightTimeout.FormattingEnabled = true;
            this.cb_BacklightTimeout.Location = new System.Drawing.Point(180, 46);
            this.cb_BacklightTimeout.Name = "cb_BacklightTimeout";
            this.cb_BacklightTimeout.Size = new System.Drawing.Size(194, 21);
            this.cb_BacklightTimeout.TabIndex = 13;
            // 
            // lb_BackLightTimeout
            // 
            this.lb_BackLightTimeout.AutoSize = true;
            this.lb_BackLightTimeout.Location = new System.Drawing.Point(185, 31);
            this.lb_BackLightTimeout.Name = "lb_BackLightTimeout";
            this.lb_BackLightTimeout.Size = new System.Drawing.Size(179, 13);
            this.lb_BackLightTimeout.TabIndex = 12;
            this.lb_BackLightTimeout.Text = "When on batteries turn backlight off:";
            // 
            // lb_CurrentBrightness
            // 
            this.lb_CurrentBrightness.AutoSize = true;
            this.lb_CurrentBrightness.Location = new System.Drawing.Point(8, 30);
            this.lb_CurrentBrightness.Name = "lb_CurrentBrightness";
            this.lb_CurrentBrightness.Size = new System.Drawing.Size(93, 13);
            this.lb_CurrentBrightness.TabIndex = 1;
            this.lb_CurrentBrightness.Text = "Current Brightness";
            // 
            // ud_Brightness
            // 
            this.ud_Brightness.Location = new System.Drawing.Point(10, 49);
            this.ud_Brightness.Name = "ud_Brightness";
            this.ud_Brightness.Size = new System.Drawing.Size(59, 20);
            this.ud_Brightness.TabIndex = 0;
            this.ud_Brightness.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // bt_SetBacklightBrightness
            // 
            this.bt_SetBacklightBrightness.Location = new System.Drawing.Point(76, 46);
            this.bt_SetBacklightBrightness.Name = "bt_SetBacklightBrightness";
            this.bt_SetBacklightBrightness.Size = new System.Drawing.Size(75, 23);
            this.bt_SetBacklightBrightness.TabIndex = 11;
            this.bt_SetBacklightBrightness.Text = "Set";
            this.bt_SetBacklightBrightness.UseVisualStyleBackColor = true;
            this.bt_SetBacklightBrightness.Click += new System.EventHandler(this.bt_SetBacklightBrightness_Click);
            // 
            // gb_VirtualButtons
            // 
            this.gb_VirtualButtons.Controls.Add(this.cb_VirtualButtons);
            this.gb_VirtualButtons.Controls.Add(this.ud_VirtualButtonCount);
            this.gb_VirtualButtons.Controls.Add(this.lb_NumberOfVirtualButtons);
            this.gb_VirtualButtons.Controls.Add(this.bt_EditButton);
            this.gb_VirtualButtons.Controls.Add(this.bt_SetVirtualButtonCount);
            this.gb_VirtualButtons.Location = new System.Drawing.Point(20, 274);
            this.gb_VirtualButtons.Name = "gb_VirtualButtons";
            this.gb_VirtualButtons.Size = new System.Drawing.Size(382, 100);
            this.gb_VirtualButtons.TabIndex = 20;
            this.gb_VirtualButtons.TabStop = false;
            this.gb_VirtualButtons.Text = "Virtual Buttons";
            // 
            // PropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb_VirtualButtons);
            this.Controls.Add(this.gb_Backlight);
            this.Controls.Add(this.gb_NetworkConnection);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(431, 403);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ud_VirtualButtonCount)).EndInit();
            this.gb_NetworkConnection.ResumeLayout(false);
            this.gb_NetworkConnection.PerformLayout();
            this.gb_Backlight.ResumeLayout(false);
            this.gb_Backlight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ud_Brightness)).EndInit();
            this.gb_VirtualButtons.ResumeLayout(false);
            this.gb_VirtualButtons.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private NumericUpDown ud_VirtualButtonCount;
        private Label lb_NumberOfVirtualButtons;
        private ComboBox cb_VirtualButtons;
        private Button bt_EditButton;
        private Button bt_SetVirtualButtonCount;
        private ProgressBar pb_WifiSignalStrength;
        private GroupBox gb_NetworkConnection;
        private TextBox tb_SignalStrengthNumber;
        private Button bt_RefreshSignalStrength;
        private GroupBox gb_Backlight;
        private ComboBox cb_BacklightTimeout;
        private Label lb_BackLightTimeout;
        private Label lb_CurrentBrightness;
        private NumericUpDown ud_Brightness;
        private Button bt_SetBacklightBrightness;
        private CheckBox ck_AdaptiveBrightnessEnabled;
        private GroupBox gb_VirtualButtons;
        private TextBox tb_NetworkStatus;
        private Label lb_WifiSignalStrength;
    }
}
