namespace Quasario.Designer.DetectiveSuite
{
    partial class DetectiveSuiteForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl m_TabControl;
        private System.Windows.Forms.TabPage m_connectionsTabPage;
        private System.Windows.Forms.TabPage m_programmingTabPage;
        private Quasario.Designer.Controls.DSControl m_connectionsDSControl;
        private Quasario.Designer.Controls.DSControl m_programmingDSControl;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetectiveSuiteForm));
            this.m_TabControl = new System.Windows.Forms.TabControl();
            this.m_connectionsTabPage = new System.Windows.Forms.TabPage();
            this.m_connectionsDSControl = new Quasario.Designer.Controls.DSControl();
            this.m_programmingTabPage = new System.Windows.Forms.TabPage();
            this.m_programmingDSControl = new Quasario.Designer.Controls.DSControl();
            this.m_TabControl.SuspendLayout();
            this.m_connectionsTabPage.SuspendLayout();
            this.m_programmingTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_TabControl
            // 
            this.m_TabControl.Controls.Add(this.m_connectionsTabPage);
            this.m_TabControl.Controls.Add(this.m_programmingTabPage);
            this.m_TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TabControl.Location = new System.Drawing.Point(0, 0);
            this.m_TabControl.Name = "m_TabControl";
            this.m_TabControl.SelectedIndex = 0;
            this.m_TabControl.Size = new System.Drawing.Size(852, 576);
            this.m_TabControl.TabIndex = 0;
            // 
            // m_connectionsTabPage
            // 
            this.m_connectionsTabPage.Controls.Add(this.m_connectionsDSControl);
            this.m_connectionsTabPage.Location = new System.Drawing.Point(4, 22);
            this.m_connectionsTabPage.Name = "m_connectionsTabPage";
            this.m_connectionsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_connectionsTabPage.Size = new System.Drawing.Size(844, 550);
            this.m_connectionsTabPage.TabIndex = 0;
            this.m_connectionsTabPage.Text = "Connections";
            this.m_connectionsTabPage.UseVisualStyleBackColor = true;
            // 
            // m_connectionsDSControl
            // 
            this.m_connectionsDSControl.ComposerForm = null;
            this.m_connectionsDSControl.DisplayEmpties = true;
            this.m_connectionsDSControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_connectionsDSControl.DSControlType = Quasario.Designer.Controls.DSControlType.Connections;
            this.m_connectionsDSControl.EmptyMessage = null;
            this.m_connectionsDSControl.Location = new System.Drawing.Point(3, 3);
            this.m_connectionsDSControl.Name = "m_connectionsDSControl";
            this.m_connectionsDSControl.Size = new System.Drawing.Size(838, 544);
            this.m_connectionsDSControl.TabIndex = 0;
            // 
            // m_programmingTabPage
            // 
            this.m_programmingTabPage.Controls.Add(this.m_programmingDSControl);
            this.m_programmingTabPage.Location = new System.Drawing.Point(4, 22);
            this.m_programmingTabPage.Name = "m_programmingTabPage";
            this.m_programmingTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_programmingTabPage.Size = new System.Drawing.Size(844, 550);
            this.m_programmingTabPage.TabIndex = 1;
            this.m_programmingTabPage.Text = "Programming";
            this.m_programmingTabPage.UseVisualStyleBackColor = true;
            // 
            // m_programmingDSControl
            // 
            this.m_programmingDSControl.ComposerForm = null;
            this.m_programmingDSControl.DisplayEmpties = false;
            this.m_programmingDSControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_programmingDSControl.DSControlType = Quasario.Designer.Controls.DSControlType.Programming;
            this.m_programmingDSControl.EmptyMessage = null;
            this.m_programmingDSControl.Location = new System.Drawing.Point(3, 3);
            this.m_programmingDSControl.Name = "m_programmingDSControl";
            this.m_programmingDSControl.Size = new System.Drawing.Size(838, 544);
            this.m_programmingDSControl.TabIndex = 0;
            // 
            // DetectiveSuiteForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(852, 576);
            this.Controls.Add(this.m_TabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "DetectiveSuiteForm";
            this.Text = "Detective Suite";
            this.Activated += new System.EventHandler(this.DetectiveSuiteForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DetectiveSuiteForm_FormClosing);
            this.Load += new System.EventHandler(this.DetectiveSuiteForm_Load);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.DetectiveSuiteForm_PreviewKeyDown);
            this.m_TabControl.ResumeLayout(false);
            this.m_connectionsTabPage.ResumeLayout(false);
            this.m_programmingTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
