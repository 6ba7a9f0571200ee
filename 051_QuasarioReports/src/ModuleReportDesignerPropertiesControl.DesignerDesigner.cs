/*
 * Builds the properties control's layout: a header, a group with an "All Modules" and a "Selected
 * Panel" radio button, a panel combo box, and a Display Report button, and wires their click and
 * load handlers.
 */
using System;
using System.Windows.Forms;
using Quasario;
using Quasario.Client;

namespace Quasario.Reports
{
    partial class ModuleReportPropertiesControl : UserControl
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
            // Designer components are released only on an explicit dispose, not from a finalizer.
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
            this.m_bottomHeader = new Quasario.Designer.Controls.GradientPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxSelectedPanel = new System.Windows.Forms.ComboBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButtonAllModules = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // displayReportButton
            // 
            this.displayReportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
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
            this.m_bottomHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.SubHeading;
            this.m_bottomHeader.Size = new System.Drawing.Size(452, 23);
            this.m_bottomHeader.TabIndex = 11;
            this.m_bottomHeader.Text = "Module Report";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.displayReportButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(452, 397);
            this.panel1.TabIndex = 12;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxSelectedPanel);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.radioButtonAllModules);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(452, 100);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Modules in Report";
            // 
            // comboBoxSelectedPanel
            // 
            this.comboBoxSelectedPanel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelectedPanel.FormattingEnabled = true;
            this.comboBoxSelectedPanel.Location = new System.Drawing.Point(111, 44);
            this.comboBoxSelectedPanel.Name = "comboBoxSelectedPanel";
            this.comboBoxSelectedPanel.Size = new System.Drawing.Size(218, 21);
            this.comboBoxSelectedPanel.TabIndex = 2;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(7, 44);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(97, 17);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Selected Panel";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.Click += new System.EventHandler(this.radioButton1_Click);
            // 
            // radioButtonAllModules
            // 
            this.radioButtonAllModules.AutoSize = true;
            this.radioButtonAllModules.Location = new System.Drawing.Point(7, 20);
            this.radioButtonAllModules.Name = "radioButtonAllPanels";
            this.radioButtonAllModules.Size = new System.Drawing.Size(84, 17);
            this.radioButtonAllModules.TabIndex = 0;
            this.radioButtonAllModules.TabStop = true;
            this.radioButtonAllModules.Text = "All Modules";
            this.radioButtonAllModules.UseVisualStyleBackColor = true;
            this.radioButtonAllModules.Click += new System.EventHandler(this.radioButtonAllModules_Click);
            // 
            // ModuleReportPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.m_bottomHeader);
            this.Name = "ModuleReportPropertiesControl";
            this.Size = new System.Drawing.Size(452, 420);
            this.Load += new System.EventHandler(this.ModuleReportPropertiesControl_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion        

        /// <summary>
        /// Filled from the panel devices when the control loads and used as the combo box's data
        /// source.
        /// </summary>
        private System.Collections.ArrayList panelDevices_;
        private Button displayReportButton;
        private Designer.Controls.GradientPanel m_bottomHeader;
        private System.Windows.Forms.Panel panel1;
        private GroupBox groupBox1;
        private ComboBox comboBoxSelectedPanel;
        private RadioButton radioButton1;
        private RadioButton radioButtonAllModules;
        /// <summary>
        /// Starts true to match the "All Modules" radio that loading checks; the two radio click
        /// handlers flip it and the Display Report handler reads it.
        /// </summary>
        private bool showAllPanels = true;
    }
}
