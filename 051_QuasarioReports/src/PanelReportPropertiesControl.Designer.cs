using Quasario.Designer.Controls;
using System.Windows.Forms;
using System.Drawing;

namespace Quasario.Reports
{
    partial class PanelReportPropertiesControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button displayReportButton;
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
            this.displayReportButton = new System.Windows.Forms.Button();
            this.m_bottomHeader = new GradientPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_noConnectionsLabel = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // displayReportButton
            // 
            this.displayReportButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.displayReportButton.Location = new System.Drawing.Point(333, 361);
            this.displayReportButton.Name = "displayReportButton";
            this.displayReportButton.Size = new System.Drawing.Size(106, 23);
            this.displayReportButton.TabIndex = 1;
            this.displayReportButton.Text = "Display Report";
            this.displayReportButton.UseVisualStyleBackColor = true;
            this.displayReportButton.Click += new System.EventHandler(this.displayReportButton_Click);
            // 
            // m_bottomHeader
            // 
            this.m_bottomHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_bottomHeader.HasBottomBorder = true;
            this.m_bottomHeader.HasTopBorder = false;
            this.m_bottomHeader.Location = new System.Drawing.Point(0, 0);
            this.m_bottomHeader.Name = "m_bottomHeader";
            this.m_bottomHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.LinearHorizontal;
            this.m_bottomHeader.Size = new System.Drawing.Size(452, 23);
            this.m_bottomHeader.TabIndex = 11;
            this.m_bottomHeader.Text = "Panel Report";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.m_noConnectionsLabel);
            this.panel1.Controls.Add(this.displayReportButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(452, 397);
            this.panel1.TabIndex = 12;
            // 
            // m_noConnectionsLabel
            // 
            this.m_noConnectionsLabel.BackColor = System.Drawing.Color.White;
            this.m_noConnectionsLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_noConnectionsLabel.Location = new System.Drawing.Point(0, 0);
            this.m_noConnectionsLabel.Name = "m_noConnectionsLabel";
            this.m_noConnectionsLabel.Size = new System.Drawing.Size(452, 58);
            this.m_noConnectionsLabel.TabIndex = 17;
            this.m_noConnectionsLabel.Text = "There are no properties for the selected report";
            this.m_noConnectionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PanelReportPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.m_bottomHeader);
            this.Name = "PanelReportPropertiesControl";
            this.Size = new System.Drawing.Size(452, 420);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private GradientPanel m_bottomHeader;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label m_noConnectionsLabel;
    }
}
