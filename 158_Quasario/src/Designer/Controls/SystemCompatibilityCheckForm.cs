/*
 * Shows a fixed-size warning dialog saying the open project's controller OS version does not match
 * the application version. The caller must set ApplicationVersion and ControllerVersion before
 * showing it, because the message text is built only in the Shown handler from those two strings.
 * The Update Project button returns DialogResult.OK and Cancel returns DialogResult.Cancel, and
 * the caller reads that result to decide what to do.
 */
using Quasario.Client;
using Quasario.Client.Settings;
using Quasario.Designer.Controls.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
    public class SystemCompatibilityCheckForm : SizeManagedForm
    {
        private IContainer components = (IContainer)null;
        /// <summary>
        /// Both default to empty strings, which would then show up blank inside the message.
        /// </summary>
        private string m_appVersion = string.Empty;
        private string m_controllerVersion = string.Empty;
        private PictureBox iconBox;
        private Label headerLabel;
        private Button button1;
        private Button button2;
        private Label label1;

        public string ApplicationVersion
        {
            get => this.m_appVersion;
            set => this.m_appVersion = value;
        }

        public string ControllerVersion
        {
            get => this.m_controllerVersion;
            set => this.m_controllerVersion = value;
        }

        public SystemCompatibilityCheckForm() => this.InitializeComponent();

        /// <summary>
        /// Replaces the label's resource text with one of two messages: an older major version
        /// cannot accept drivers or agents, otherwise the matching OS Management package failed to
        /// load.
        /// </summary>
        private void SystemCompatibilityCheckForm_Shown(object sender, EventArgs e)
        {
            // Only the major part is compared against 3, so the first message is shown whenever
            // CompareMajorTo reports a negative result.
            if (new Quasario.Client.ControllerVersion(this.m_controllerVersion).CompareMajorTo(new Quasario.Client.ControllerVersion("3.0.0.0")) < 0)
                this.label1.Text = "This project is running OS " + this.m_controllerVersion + ", which is incompatible with Composer " + this.m_appVersion + ". You will not be able to add drivers or agents to your project." + Environment.NewLine + Environment.NewLine + "In order to get full control of this project, first update the project to OS " + this.m_appVersion + ".";
            else
                this.label1.Text = "This project is running OS " + this.m_controllerVersion + ", but we were unable to load the " + this.m_controllerVersion + " OS Management package." + Environment.NewLine + Environment.NewLine + "In order to get full control of this project, either update this project to OS " + this.m_appVersion + ", or install the " + this.m_controllerVersion + " OS Management package by reinstalling Composer " + this.m_appVersion + ".";
        }

        /// <summary>
        /// Closing is enough, because each button's DialogResult property supplies the result that
        /// ShowDialog returns.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) => this.Close();

        private void button2_Click(object sender, EventArgs e) => this.Close();

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SystemCompatibilityCheckForm));
            this.headerLabel = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.iconBox = new PictureBox();
            this.label1 = new Label();
            ((ISupportInitialize)this.iconBox).BeginInit();
            this.SuspendLayout();
            this.headerLabel.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.headerLabel.ForeColor = Color.Black;
            this.headerLabel.Location = new Point(99, 24);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new Size(265, 20);
            this.headerLabel.TabIndex = 1;
            this.headerLabel.Text = "Incompatible Project Version";
            this.button1.BackColor = SystemColors.Control;
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.button1.ForeColor = Color.Black;
            this.button1.Location = new Point(228, 186);
            this.button1.Name = "button1";
            this.button1.Size = new Size(133, 29);
            this.button1.TabIndex = 3;
            this.button1.Text = "Update Project";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.BackColor = SystemColors.Control;
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Font = new Font("Arial", 11f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.button2.ForeColor = Color.Black;
            this.button2.Location = new Point(77, 186);
            this.button2.Name = "button2";
            this.button2.Size = new Size(133, 29);
            this.button2.TabIndex = 8;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.iconBox.Image = (Image)Resources.icon_alert_Y_36X36;
            this.iconBox.InitialImage = (Image)Resources.alert_red;
            this.iconBox.Location = new Point(75, 22);
            this.iconBox.Margin = new Padding(1);
            this.iconBox.Name = "iconBox";
            this.iconBox.Padding = new Padding(2);
            this.iconBox.Size = new Size(24, 24);
            this.iconBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.iconBox.TabIndex = 0;
            this.iconBox.TabStop = false;
            this.label1.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.label1.Location = new Point(75, 75);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(287, 102);
            this.label1.TabIndex = 9;
            this.label1.Text = componentResourceManager.GetString("label1.Text");
            this.AcceptButton = (IButtonControl)this.button1;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = (IButtonControl)this.button2;
            this.ClientSize = new Size(439, 245);
            this.Controls.Add((Control)this.label1);
            this.Controls.Add((Control)this.iconBox);
            this.Controls.Add((Control)this.headerLabel);
            this.Controls.Add((Control)this.button1);
            this.Controls.Add((Control)this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = nameof(SystemCompatibilityCheckForm);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "System Compatibility Check";
            this.Shown += new EventHandler(this.SystemCompatibilityCheckForm_Shown);
            ((ISupportInitialize)this.iconBox).EndInit();
            this.ResumeLayout(false);
        }
    }
}
