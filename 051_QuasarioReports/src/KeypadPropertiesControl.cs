/*
 * Shows a panel for the keypad engraving report, with a message that there are no properties and a
 * Display Report button that opens a report window.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Reports
{
    public class KeypadPropertiesControl : UserControl
    {
        public KeypadPropertiesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each click creates and shows a separate modeless GenerateReportForm, so several report
        /// windows can be open at once; this control keeps no reference to the form.
        /// </summary>
        private void displayReportButton_Click(object sender, EventArgs e)
        {
            var generateReportForm = new GenerateReportForm();

            generateReportForm.Text = "Keypad Engraving Report";
            generateReportForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

            generateReportForm.Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.m_bottomHeader = new Quasario.Designer.Controls.GradientPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_noConnectionsLabel = new System.Windows.Forms.Label();
            this.displayReportButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_bottomHeader
            // 
            this.m_bottomHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_bottomHeader.HasBottomBorder = true;
            this.m_bottomHeader.HasTopBorder = false;
            this.m_bottomHeader.Location = new System.Drawing.Point(0, 0);
            this.m_bottomHeader.Name = "m_bottomHeader";
            this.m_bottomHeader.PanelType = default(Quasario.Designer.Controls.GradientPanelType);
            this.m_bottomHeader.Size = new System.Drawing.Size(452, 23);
            this.m_bottomHeader.TabIndex = 11;
            this.m_bottomHeader.Text = "Keypad Engraving Report";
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
            this.m_noConnectionsLabel.TabIndex = 18;
            this.m_noConnectionsLabel.Text = "There are no properties for the selected report";
            this.m_noConnectionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // displayReportButton
            // 
            this.displayReportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.displayReportButton.Location = new System.Drawing.Point(333, 361);
            this.displayReportButton.Name = "displayReportButton";
            this.displayReportButton.Size = new System.Drawing.Size(106, 23);
            this.displayReportButton.TabIndex = 0;
            this.displayReportButton.Text = "Display Report";
            this.displayReportButton.UseVisualStyleBackColor = true;
            this.displayReportButton.Click += new System.EventHandler(this.displayReportButton_Click);
            // 
            // KeypadPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.m_bottomHeader);
            this.Name = "KeypadPropertiesControl";
            this.Size = new System.Drawing.Size(452, 420);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private GradientPanel m_bottomHeader;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label m_noConnectionsLabel;
        private Button displayReportButton;
        #endregion
    }
}
