/*
 * Shows a borderless progress dialog with a message while an asynchronous processor runs. The
 * processor reports counts of newly processed items, and these accumulate into a percentage on the
 * progress bar. When the form is shown, it awaits the processor and sets DialogResult to OK or
 * Abort.
 */
using System;
using System.Windows.Forms;

namespace Quasario.Designer.Design.util
{
    /// <summary>
    /// A borderless dialog that runs the processor once it is shown and closes with OK when the
    /// processor completes, or with Abort when it faults.
    /// </summary>
    public class ProcessingForm : Form
    {
        private readonly ProcessAsyncDelegate _processor;

        private readonly IProgress<int> _progress;

        public ProcessingForm(string message, int totalCount, ProcessAsyncDelegate processor)
        {
            if (string.IsNullOrWhiteSpace(message))
            {
                throw new ArgumentNullException(nameof(message));
            }

            // totalCount is the divisor of the percentage, so zero or a negative value is refused.
            if (totalCount <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(totalCount), totalCount, "Must be greater than zero");
            }

            _processor = processor ?? throw new ArgumentNullException(nameof(processor));

            InitializeComponent();

            _messageLabel.Text = message;

            var processedCount = 0;

            // Progress<T> posts each report to the synchronization context that is current when it
            // is created, so the progress bar is updated on that thread.
            _progress = new Progress<int>(i =>
            {
                processedCount += i;
                // With totalCount 4, reports of 1 give 50, 75, 100, and then 125, which Math.Min
                // clamps to 100. The +1 keeps the bar one item ahead of the count.
                var newValue = (int) ((processedCount + 1f) / totalCount * 100f);
                _progressBar.Value = Math.Min(newValue, 100);
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            _borderPanel = new System.Windows.Forms.Panel();
            _mainLayout = new System.Windows.Forms.TableLayoutPanel();
            _progressBar = new System.Windows.Forms.ProgressBar();
            _messageLabel = new System.Windows.Forms.Label();
            _borderPanel.SuspendLayout();
            _mainLayout.SuspendLayout();
            SuspendLayout();
            // 
            // _borderPanel
            // 
            _borderPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            _borderPanel.Controls.Add(_mainLayout);
            _borderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            _borderPanel.Location = new System.Drawing.Point(0, 0);
            _borderPanel.Name = "_borderPanel";
            _borderPanel.Size = new System.Drawing.Size(417, 86);
            _borderPanel.TabIndex = 0;
            // 
            // _mainLayout
            // 
            _mainLayout.ColumnCount = 1;
            _mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _mainLayout.Controls.Add(_progressBar, 0, 1);
            _mainLayout.Controls.Add(_messageLabel, 0, 0);
            _mainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            _mainLayout.Location = new System.Drawing.Point(0, 0);
            _mainLayout.Name = "_mainLayout";
            _mainLayout.RowCount = 2;
            _mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _mainLayout.Size = new System.Drawing.Size(415, 84);
            _mainLayout.TabIndex = 2;
            // 
            // _progressBar
            // 
            _progressBar.Anchor = System.Windows.Forms.AnchorStyles.None;
            _progressBar.Location = new System.Drawing.Point(14, 51);
            _progressBar.Name = "_progressBar";
            _progressBar.Size = new System.Drawing.Size(387, 23);
            _progressBar.Step = 1;
            _progressBar.TabIndex = 0;
            // 
            // _messageLabel
            // 
            _messageLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            _messageLabel.AutoSize = true;
            _messageLabel.Location = new System.Drawing.Point(182, 14);
            _messageLabel.Name = "_messageLabel";
            _messageLabel.Size = new System.Drawing.Size(50, 13);
            _messageLabel.TabIndex = 1;
            _messageLabel.Text = "Message";
            _messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ProcessingForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(417, 86);
            Controls.Add(_borderPanel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "ProcessingForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Shown += ProcessingForm_Shown;
            _borderPanel.ResumeLayout(false);
            _mainLayout.ResumeLayout(false);
            _mainLayout.PerformLayout();
            ResumeLayout(false);
        }

        private System.Windows.Forms.Panel _borderPanel;
        private System.Windows.Forms.TableLayoutPanel _mainLayout;
        private System.Windows.Forms.ProgressBar _progressBar;
        private System.Windows.Forms.Label _messageLabel;

        #endregion

        private async void ProcessingForm_Shown(object sender, EventArgs e)
        {
            try
            {
                await _processor(_progress);
            }
            catch (Exception)
            {
                // Any exception from the processor is swallowed and becomes Abort. Setting
                // DialogResult closes a form that is shown modally.
                DialogResult = DialogResult.Abort;
                return;
            }

            DialogResult = DialogResult.OK;
        }
    }
}
