/*
 * Shows a message that a driver failed to display, filled in with the driver's name or a default,
 * and offers links toward a fix. The details link opens this class's log file with the shell. The
 * first two suggestion links find and click a menu item by its keyboard shortcut through
 * Utilities.ClickMenu; the third suggestion has no click handler.
 */
using Quasario.Client;
using Quasario.Client.Logger;
using System.Diagnostics;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
    public class ErrorControl : UserControl
    {
        private static readonly Interfaces.IConfiguredLogger _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// {0} takes the driver name, or "An unknown device" when the constructor gets null.
        /// </summary>
        const string ERROR_DETAILS_FORMAT = "{0} has encountered an error that prevents its display.";
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel _table;
        private System.Windows.Forms.FlowLayoutPanel _additonalDetailsPanel;
        private System.Windows.Forms.LinkLabel _additionalDetailsLink;
        private System.Windows.Forms.Label _possibleSolutionsLabel;
        private System.Windows.Forms.LinkLabel _solution1;
        private System.Windows.Forms.LinkLabel _solution2;
        private System.Windows.Forms.Label _errorLabel;
        private System.Windows.Forms.LinkLabel _solution3;

        public ErrorControl(string driverName = null)
        {
            InitializeComponent();

            _errorLabel.Text = string.Format(ERROR_DETAILS_FORMAT, driverName ?? "An unknown device");
        }

        private void _logLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_log != null)
            {
                // UseShellExecute makes the OS open the log path with the app registered for its
                // file type instead of running it as a program.
                var procInfo = new ProcessStartInfo(_log.getFile());
                procInfo.UseShellExecute = true;
                Process.Start(procInfo);
            }
        }

        private void _solution1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clicks whichever menu item has the Ctrl+M shortcut, so the link depends on that
            // shortcut staying assigned; _solution2 does the same with Ctrl+Shift+O.
            Utilities.ClickMenu(this, it => it.Shortcut == Shortcut.CtrlM);
        }

        private void _solution2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Utilities.ClickMenu(this, it => it.Shortcut == Shortcut.CtrlShiftO);
        }

        #region Generated Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._table = new System.Windows.Forms.TableLayoutPanel();
            this._errorLabel = new System.Windows.Forms.Label();
            this._additonalDetailsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._additionalDetailsLink = new System.Windows.Forms.LinkLabel();
            this._possibleSolutionsLabel = new System.Windows.Forms.Label();
            this._solution1 = new System.Windows.Forms.LinkLabel();
            this._solution2 = new System.Windows.Forms.LinkLabel();
            this._solution3 = new System.Windows.Forms.LinkLabel();
            this._table.SuspendLayout();
            this._additonalDetailsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _table
            // 
            this._table.ColumnCount = 1;
            this._table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._table.Controls.Add(this._errorLabel, 0, 0);
            this._table.Controls.Add(this._additonalDetailsPanel, 0, 1);
            this._table.Controls.Add(this._possibleSolutionsLabel, 0, 2);
            this._table.Controls.Add(this._solution1, 0, 3);
            this._table.Controls.Add(this._solution2, 0, 4);
            this._table.Controls.Add(this._solution3, 0, 5);
            this._table.Dock = System.Windows.Forms.DockStyle.Fill;
            this._table.Location = new System.Drawing.Point(0, 0);
            this._table.Name = "_table";
            this._table.RowCount = 6;
            this._table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this._table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this._table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._table.Size = new System.Drawing.Size(650, 243);
            this._table.TabIndex = 0;
            // 
            // _errorLabel
            // 
            this._errorLabel.AutoSize = true;
            this._errorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._errorLabel.Location = new System.Drawing.Point(3, 3);
            this._errorLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this._errorLabel.Name = "_errorLabel";
            this._errorLabel.Size = new System.Drawing.Size(502, 20);
            this._errorLabel.TabIndex = 6;
            this._errorLabel.Text = "An unknown device has encountered an error that prevents its display.";
            // 
            // _additonalDetailsPanel
            // 
            this._additonalDetailsPanel.Controls.Add(this._additionalDetailsLink);
            this._additonalDetailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._additonalDetailsPanel.Location = new System.Drawing.Point(3, 43);
            this._additonalDetailsPanel.Name = "_additonalDetailsPanel";
            this._additonalDetailsPanel.Size = new System.Drawing.Size(644, 44);
            this._additonalDetailsPanel.TabIndex = 2;
            // 
            // _additionalDetailsLink
            // 
            this._additionalDetailsLink.AutoSize = true;
            this._additionalDetailsLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._additionalDetailsLink.LinkArea = new System.Windows.Forms.LinkArea(52, 12);
            this._additionalDetailsLink.Location = new System.Drawing.Point(0, 3);
            this._additionalDetailsLink.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this._additionalDetailsLink.Name = "_additionalDetailsLink";
            this._additionalDetailsLink.Size = new System.Drawing.Size(471, 24);
            this._additionalDetailsLink.TabIndex = 1;
            this._additionalDetailsLink.TabStop = true;
            this._additionalDetailsLink.Text = "Additional details of the error can be found in the Composer log.";
            this._additionalDetailsLink.UseCompatibleTextRendering = true;
            this._additionalDetailsLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._logLinkLabel_LinkClicked);
            // 
            // _possibleSolutionsLabel
            // 
            this._possibleSolutionsLabel.AutoSize = true;
            this._possibleSolutionsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._possibleSolutionsLabel.Location = new System.Drawing.Point(3, 93);
            this._possibleSolutionsLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this._possibleSolutionsLabel.Name = "_possibleSolutionsLabel";
            this._possibleSolutionsLabel.Size = new System.Drawing.Size(139, 20);
            this._possibleSolutionsLabel.TabIndex = 3;
            this._possibleSolutionsLabel.Text = "Possible solutions:";
            // 
            // _solution1
            // 
            this._solution1.AutoSize = true;
            this._solution1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._solution1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._solution1.LinkArea = new System.Windows.Forms.LinkArea(86, 24);
            this._solution1.Location = new System.Drawing.Point(3, 120);
            this._solution1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this._solution1.Name = "_solution1";
            this._solution1.Size = new System.Drawing.Size(644, 42);
            this._solution1.TabIndex = 4;
            this._solution1.TabStop = true;
            this._solution1.Text = "1. An update may be available for this driver that resolves the problem. Please go to Driver -> Manage Drivers to check for and update to the newer version.";
            this._solution1.UseCompatibleTextRendering = true;
            this._solution1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._solution1_LinkClicked);
            // 
            // _solution2
            // 
            this._solution2.AutoSize = true;
            this._solution2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._solution2.LinkArea = new System.Windows.Forms.LinkArea(84, 31);
            this._solution2.Location = new System.Drawing.Point(3, 172);
            this._solution2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this._solution2.Name = "_solution2";
            this._solution2.Size = new System.Drawing.Size(644, 42);
            this._solution2.TabIndex = 5;
            this._solution2.TabStop = true;
            this._solution2.Text = "2. An updated OS Management Package with this driver may be available. Please go to Tools -> OS Management Packages to check for and update to the newer version.";
            this._solution2.UseCompatibleTextRendering = true;
            this._solution2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._solution2_LinkClicked);
            // 
            // _solution3
            // 
            this._solution3.AutoSize = true;
            this._solution3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._solution3.LinkArea = new System.Windows.Forms.LinkArea(84, 31);
            this._solution3.Location = new System.Drawing.Point(3, 219);
            this._solution3.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this._solution3.Name = "_solution3";
            this._solution3.Size = new System.Drawing.Size(234, 24);
            this._solution3.TabIndex = 7;
            this._solution3.Text = "3. Close and restart Composer.";
            this._solution3.UseCompatibleTextRendering = true;
            // 
            // ErrorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._table);
            this.Name = "ErrorControl";
            this.Size = new System.Drawing.Size(650, 243);
            this._table.ResumeLayout(false);
            this._table.PerformLayout();
            this._additonalDetailsPanel.ResumeLayout(false);
            this._additonalDetailsPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
