// One auxiliary control of the TOGGLE kind on the Auxiliary Controls tab, its name and a button
// showing its on/off status.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pool
{
    /// <summary>
    /// Auxiliary toggle: the button asks the driver for the opposite of ButtonStatus; the status
    /// shown changes only when the driver reports it back.
    /// </summary>
    public class AuxToggleControl : UserControl
    {
        private Label label1;
        private Button button1;
        private bool m_buttonStatus;

        public string ButtonID { get; set; }

        public string ButtonType { get; set; }

        public string ButtonName
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        public bool ButtonStatus
        {
            get { return m_buttonStatus; }
            set { m_buttonStatus = value; SetStatus(); }
        }

        public event EventHandler ButtonClicked
        {
            // Handlers attach to the inner Button, so sender is the Button, whose Parent is this control.
            add { this.button1.Click += value; }
            remove { this.button1.Click -= value; }
        }

        public AuxToggleControl()
        {
            InitializeComponent();
            SetStatus();
        }

        private void SetStatus()
        {
            button1.Text = m_buttonStatus ? "On" : "Off";
            button1.BackColor = m_buttonStatus ? Color.Green : Color.Gray;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(220, 23);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(240, 9);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 28);
            this.button1.TabIndex = 1;
            // 
            // AuxToggleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Name = "AuxToggleControl";
            this.Size = new System.Drawing.Size(360, 46);
            this.ResumeLayout(false);
        }
    }
}
