// One auxiliary control of the LIST kind on the Auxiliary Controls tab, its name, its on/off status
// and the list of its modes.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pool
{
    /// <summary>
    /// Auxiliary list: picking a mode raises ListSelectedItemChanged; setting ListSelectedItem
    /// from a driver report does not.
    /// </summary>
    public class AuxListControl : UserControl
    {
        private Label label1;
        private Label statusLabel;
        private ComboBox comboBox1;
        private bool m_listStatus;

        public string ListID { get; set; }

        public string ListName
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        public string[] ListItems
        {
            set
            {
                comboBox1.Items.Clear();
                comboBox1.Items.AddRange(value);
            }
        }

        public string ListSelectedItem
        {
            get { return comboBox1.SelectedItem as string; }
            set { comboBox1.SelectedItem = value; }
        }

        public bool ListStatus
        {
            get { return m_listStatus; }
            set { m_listStatus = value; SetStatus(); }
        }

        public event EventHandler ListSelectedItemChanged
        {
            // Handlers attach to the inner ComboBox, so sender is the ComboBox, whose Parent is
            // this control. Only a user's pick commits a selection.
            add { this.comboBox1.SelectionChangeCommitted += value; }
            remove { this.comboBox1.SelectionChangeCommitted -= value; }
        }

        public AuxListControl()
        {
            InitializeComponent();
            SetStatus();
        }

        private void SetStatus()
        {
            statusLabel.Text = m_listStatus ? "On" : "Off";
            statusLabel.ForeColor = m_listStatus ? Color.Green : Color.Gray;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(180, 23);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(196, 12);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(36, 23);
            this.statusLabel.TabIndex = 1;
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new System.Drawing.Point(240, 13);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(100, 21);
            this.comboBox1.TabIndex = 2;
            // 
            // AuxListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.label1);
            this.Name = "AuxListControl";
            this.Size = new System.Drawing.Size(360, 46);
            this.ResumeLayout(false);
        }
    }
}
