/*
 * Shows a checkbox styled as a button above a status label, with the button text and command id
 * both read from an XML element. Setting StatusState recolors the button, sets the label text and
 * stores "id,state" in the button's Tag. Click subscribers are attached directly to the inner
 * checkbox.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

namespace pool
{
    public class DeviceButtonControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private CheckBox button1;

        private string m_buttonCmd = string.Empty;
        private string m_statusState = string.Empty;

        /// <summary>
        /// Any text set here is overwritten the next time StatusState is assigned.
        /// </summary>
        public string StatusText
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        public string StatusCommand
        {
            get { return m_buttonCmd; }
        }

        public string StatusState
        {
            get { return m_statusState; }
            set { m_statusState = value; SetCheckState();}
        }

        public string ButtonText
        {
            get { return button1.Text; }
        }

        /// <summary>
        /// Handlers go straight onto the checkbox Click, so sender is the CheckBox, not this
        /// control.
        /// </summary>
        public event EventHandler ButtonClicked
        {
            add { this.button1.Click += value; }
            remove { this.button1.Click -= value; }
        }

        public DeviceButtonControl(XElement x)
        {
            InitializeComponent();
            button1.Text = x.Element("text").Value;
            m_buttonCmd = x.Element("id").Value;

            // The state is still empty here, so the default branch applies: the label reads
            // "Unknown" and the button is gray.
            SetCheckState();
        }

        /// <summary>
        /// Reposts itself to the UI thread when called from another thread. "ON" shows "Heating" in
        /// green, "ENABLED" shows green with no text, "OFF" shows gray with no text, and any other
        /// value shows "Unknown" in gray.
        /// </summary>
        private void SetCheckState()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(delegate { SetCheckState(); }));
                return;
            }

            switch (m_statusState)
            {
                case "OFF": label1.Text = string.Empty; button1.BackColor = System.Drawing.Color.Gray; break;
                case "ON": label1.Text = "Heating"; button1.BackColor = System.Drawing.Color.Green; break;
                case "ENABLED": label1.Text = string.Empty; button1.BackColor = System.Drawing.Color.Green; break;
                default: label1.Text = "Unknown"; button1.BackColor = System.Drawing.Color.Gray; break;
            }

            // For id "2" and state "ON", Tag becomes "2,ON".
            button1.Tag = string.Format("{0},{1}", m_buttonCmd, m_statusState);
        }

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
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Appearance = System.Windows.Forms.Appearance.Button;
            this.button1.Location = new System.Drawing.Point(12, 17);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 30);
            this.button1.TabIndex = 2;
            this.button1.ThreeState = true;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // DeviceButtonControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Name = "DeviceButtonControl";
            this.Size = new System.Drawing.Size(124, 90);
            this.ResumeLayout(false);

        }
    }
}
