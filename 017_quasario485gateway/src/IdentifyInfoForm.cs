/*
 * Shows a fixed, read-only status window while the driver waits for a keypad to be identified,
 * opening with a prompt to tap a button on the device. Callers add progress lines through
 * AppendMessage. The Cancel button both closes the window and tells the driver to stop
 * identifying.
 */
using Quasario.Client.Settings;
using System;
using System.Windows.Forms;

namespace quasario_485_gateway
{
    /// <summary>
    /// Simple form showing the status of a keypad identification
    /// </summary>
    public class IdentifyInfoForm : SizeManagedForm
    {
        private Driver driver;

        /// <summary>
        /// Constructor for this type.
        /// </summary>
        public IdentifyInfoForm(Driver driver)
        {
            InitializeComponent();
            this.driver = driver;
        }
        
        /// <summary>
        /// Starts each message with a line break, so it lands on its own line below the initial
        /// prompt text instead of joining it.
        /// </summary>
        public void AppendMessage(String msg)
        {
            messageTB.AppendText(global::System.Environment.NewLine + msg);
        }

        /// <summary>
        /// Handles a click on the "Cancel" button. Closes the form and cancels the identification.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            // With the control box hidden, this button is the form's only visible close control,
            // so it is also the only path here that calls CancelIdentify.
            Close();
            driver.CancelIdentify();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdentifyInfoForm));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.messageTB = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(123, 89);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(56, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.button_Click);
            //
            // messageTB
            //
            this.messageTB.Location = new System.Drawing.Point(15, 12);
            this.messageTB.Multiline = true;
            this.messageTB.Name = "messageTB";
            this.messageTB.ReadOnly = true;
            this.messageTB.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.messageTB.Size = new System.Drawing.Size(272, 71);
            this.messageTB.TabIndex = 8;
            this.messageTB.Text = "Please 4 tap a button on the device to be identified.";
            //
            // IdentifyInfoForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(299, 124);
            this.ControlBox = false;
            this.Controls.Add(this.messageTB);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IdentifyInfoForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Identification Status";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox messageTB;
    }
}
