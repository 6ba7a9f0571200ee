/*
 * A fixed-size dialog with three checkboxes, all checked by default, for whether a light's
 * bindings, lighting scenes and programming are converted when it is replaced. The three read-only
 * Convert properties return the checkbox states. The Convert button sets DialogResult to OK before
 * closing, while Cancel, Escape or the window's close box leave a non-OK result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace valnelia
{
    /// <summary>
    /// Light replacement form code.
    /// </summary>
    public class ReplaceDeviceForm : Quasario.Client.Settings.SizeManagedForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox bindingdCB;
        private System.Windows.Forms.CheckBox programmingCB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button convertBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.CheckBox scenesCB;
        private System.Windows.Forms.Label label2;

        public ReplaceDeviceForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Whether or not the form says bindings should be updated.
        /// </summary>
        public bool ConvertBindings
        {
            get { return bindingdCB.Checked; }
        }
        /// <summary>
        /// Returns whether the lighting-scenes checkbox is checked, as the other two properties do
        /// for theirs.
        /// </summary>
        public bool ConvertScenes
        {
            get { return scenesCB.Checked; }
        }
        /// <summary>
        /// Whether or not the form says programming should be updated.
        /// </summary>
        public bool ConvertProgramming
        {
            get { return programmingCB.Checked; }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReplaceDeviceForm));
            this.bindingdCB = new System.Windows.Forms.CheckBox();
            this.programmingCB = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.convertBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.scenesCB = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bindingdCB
            // 
            this.bindingdCB.AutoSize = true;
            this.bindingdCB.Checked = true;
            this.bindingdCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.bindingdCB.Location = new System.Drawing.Point(16, 47);
            this.bindingdCB.Name = "bindingdCB";
            this.bindingdCB.Size = new System.Drawing.Size(106, 17);
            this.bindingdCB.TabIndex = 0;
            this.bindingdCB.Text = "Convert Bindings";
            this.bindingdCB.UseVisualStyleBackColor = true;
            // 
            // programmingCB
            // 
            this.programmingCB.AutoSize = true;
            this.programmingCB.Checked = true;
            this.programmingCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.programmingCB.Location = new System.Drawing.Point(16, 93);
            this.programmingCB.Name = "programmingCB";
            this.programmingCB.Size = new System.Drawing.Size(131, 17);
            this.programmingCB.TabIndex = 2;
            this.programmingCB.Text = "Convert Programming*";
            this.programmingCB.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(329, 31);
            this.label1.TabIndex = 3;
            this.label1.Text = "Please indicate what additional properties of the light you wish to convert:";
            // 
            // convertBtn
            // 
            this.convertBtn.Location = new System.Drawing.Point(193, 132);
            this.convertBtn.Name = "convertBtn";
            this.convertBtn.Size = new System.Drawing.Size(86, 23);
            this.convertBtn.TabIndex = 4;
            this.convertBtn.Text = "Convert Light";
            this.convertBtn.UseVisualStyleBackColor = true;
            this.convertBtn.Click += new System.EventHandler(this.convertBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(285, 132);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(57, 23);
            this.cancelBtn.TabIndex = 5;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // scenesCB
            // 
            this.scenesCB.AutoSize = true;
            this.scenesCB.Checked = true;
            this.scenesCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.scenesCB.Location = new System.Drawing.Point(16, 70);
            this.scenesCB.Name = "scenesCB";
            this.scenesCB.Size = new System.Drawing.Size(142, 17);
            this.scenesCB.TabIndex = 6;
            this.scenesCB.Text = "Convert Lighting Scenes";
            this.scenesCB.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(27, 113);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(321, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "*commands and conditionals on variables will not be converted";
            // 
            // ReplaceDeviceForm
            // 
            this.AcceptButton = this.convertBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(354, 164);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.scenesCB);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.convertBtn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.programmingCB);
            this.Controls.Add(this.bindingdCB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReplaceDeviceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Convert Light Properties";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void convertBtn_Click(object sender, EventArgs e)
        {
            // Setting OK before Close makes ShowDialog return OK, the only path to that result.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is already Cancel, so the dialog reports Cancel here.
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
