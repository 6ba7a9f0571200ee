namespace fan
{
    partial class PropertiesControl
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
            driver.UpdateDisplay -= new Quasario.Common.Driver.UpdateDisplayHandler(UpdatePropertiesControlDisplay);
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
            this.label1 = new System.Windows.Forms.Label();
            this.cb_Presets = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(7, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Preset Level";
            // 
            // cb_Presets
            // 
            this.cb_Presets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Presets.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_Presets.FormattingEnabled = true;
            this.cb_Presets.Location = new System.Drawing.Point(91, 8);
            this.cb_Presets.Name = "cb_Presets";
            this.cb_Presets.Size = new System.Drawing.Size(121, 21);
            this.cb_Presets.TabIndex = 6;
            this.cb_Presets.SelectedIndexChanged += new System.EventHandler(this.cb_Presets_SelectedIndexChanged);
            // 
            // PropertiesControl2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_Presets);
            this.Name = "PropertiesControl2";
            this.Size = new System.Drawing.Size(231, 36);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cb_Presets;

    }
}
