namespace selnevex_macros
{
    partial class ViewControl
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
            m_agent.SelectedMacroChanged -= new SelectedMacroChangedHandler(m_agent_SelectedMacroChanged);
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
            this.m_subHeader = new global::Quasario.Designer.Controls.GradientPanel();
            this.gradientPanel1 = new global::Quasario.Designer.Controls.GradientPanel();
            this.SuspendLayout();
            // 
            // m_subHeader
            // 
            this.m_subHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_subHeader.HasBottomBorder = true;
            this.m_subHeader.HasTopBorder = false;
            this.m_subHeader.Location = new System.Drawing.Point(0, 23);
            this.m_subHeader.Name = "m_subHeader";
            this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.ThinToDark;
            this.m_subHeader.Size = new System.Drawing.Size(276, 23);
            this.m_subHeader.TabIndex = 1;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.HasBottomBorder = true;
            this.gradientPanel1.HasTopBorder = false;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.LightToDark;
            this.gradientPanel1.Size = new System.Drawing.Size(276, 23);
            this.gradientPanel1.TabIndex = 0;
            this.gradientPanel1.Text = "Macros";
            // 
            // ViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_subHeader);
            this.Controls.Add(this.gradientPanel1);
            this.Name = "ViewControl";
            this.Size = new System.Drawing.Size(276, 253);
            this.ResumeLayout(false);

        }

        #endregion

        private global::Quasario.Designer.Controls.GradientPanel gradientPanel1;
        private global::Quasario.Designer.Controls.GradientPanel m_subHeader;
    }
}
