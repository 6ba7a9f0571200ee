// The dialog that picks, from the auxiliaries the pool controller offers, those to add as auxiliary
// buttons.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;

namespace pool
{
    /// <summary>
    /// Lists each offered item (id, item_text, type) by its item_text; OK returns the checked ones
    /// in SelectedItems, in list order.
    /// </summary>
    public class AvailableAuxiliariesForm : Form
    {
        private readonly List<XElement> m_items;
        private CheckedListBox itemsCheckedListBox;
        private Button okButton;
        private Button cancelButton;

        public List<XElement> SelectedItems { get; private set; }

        public AvailableAuxiliariesForm(List<XElement> items)
        {
            InitializeComponent();
            m_items = new List<XElement>(items);
            foreach (XElement item in m_items)
                itemsCheckedListBox.Items.Add(item.Element("item_text").Value);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            SelectedItems = new List<XElement>();
            foreach (int index in itemsCheckedListBox.CheckedIndices)
                SelectedItems.Add(m_items[index]);
        }

        private void InitializeComponent()
        {
            this.itemsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // itemsCheckedListBox
            // 
            this.itemsCheckedListBox.CheckOnClick = true;
            this.itemsCheckedListBox.Location = new System.Drawing.Point(12, 12);
            this.itemsCheckedListBox.Name = "itemsCheckedListBox";
            this.itemsCheckedListBox.Size = new System.Drawing.Size(260, 199);
            this.itemsCheckedListBox.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(116, 222);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(197, 222);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            // 
            // AvailableAuxiliariesForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(284, 257);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.itemsCheckedListBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AvailableAuxiliariesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Available Auxiliaries";
            this.ResumeLayout(false);
        }
    }
}
