/*
 * Edits a command that assigns a media item to a variable. The user picks media through
 * BrowseMediaForm, and the choice is kept in the media label's Tag. UpdateCodeItem turns that
 * choice into display text plus a devicecommand XML fragment and raises it through CodeItemChanged
 * as a Command. Output is produced only while the Set to Value radio is checked and a media item
 * has been chosen. The Load event, the value radio's change event and a successful browse each
 * call UpdateCodeItem.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Programming
{
	/// <summary>
	/// Summary description for MediaCommandsControl.
	/// </summary>
	public class MediaCommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
        private System.ComponentModel.Container components;
        private Button m_browseButton;
        private Label m_mediaLabel;
        private RadioButton m_valueButton;
        private Label m_descLabel;
        private TextBox m_descTextBox;
        private ComboBox m_variableListComboBox;
        private RadioButton m_setValueButton;

        private Quasario.Client.Variable m_variable = null;

        public event CodeItemChangedEventHandler CodeItemChanged;

        public MediaCommandsControl(Client.Variable variable)
		{
            m_variable = variable;

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Trimming first means a description made only of whitespace hides the label and text
            // box as well.
            if (string.IsNullOrEmpty(m_variable.Description.Trim()))
            {
                m_descLabel.Visible = false;
                m_descTextBox.Visible = false;
            }
            else
            {
                m_descLabel.Visible = true;
                m_descTextBox.Visible = true;
                m_descTextBox.Text = m_variable.Description.Trim();
            }

            // For a read-only variable, labels are greyed and every other child control is
            // disabled, so no media can be browsed.
            if (variable.ReadOnly == true)
            {
                foreach (Control ctrl in this.Controls)
                {
                    if (ctrl is Label == true)
                        ctrl.ForeColor = SystemColors.GrayText;
                    else
                        ctrl.Enabled = false;
                }
            }
            else
            {
                // Checking this raises OnRadioCheckChanged, but no output results until a media
                // item is stored in the label's Tag.
                m_valueButton.Checked = true;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.m_valueButton = new System.Windows.Forms.RadioButton();
            this.m_browseButton = new System.Windows.Forms.Button();
            this.m_mediaLabel = new System.Windows.Forms.Label();
            this.m_variableListComboBox = new System.Windows.Forms.ComboBox();
            this.m_setValueButton = new System.Windows.Forms.RadioButton();
            this.m_descLabel = new System.Windows.Forms.Label();
            this.m_descTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_valueButton
            // 
            this.m_valueButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_valueButton.Location = new System.Drawing.Point(16, 16);
            this.m_valueButton.Name = "m_valueButton";
            this.m_valueButton.Size = new System.Drawing.Size(80, 24);
            this.m_valueButton.TabIndex = 0;
            this.m_valueButton.Text = "Set to Value";
            this.m_valueButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
            // 
            // m_browseButton
            // 
            this.m_browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_browseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_browseButton.Location = new System.Drawing.Point(248, 16);
            this.m_browseButton.Name = "m_browseButton";
            this.m_browseButton.Size = new System.Drawing.Size(24, 23);
            this.m_browseButton.TabIndex = 2;
            this.m_browseButton.Text = "...";
            this.m_browseButton.Click += new System.EventHandler(this.OnClickBrowse);
            // 
            // m_mediaLabel
            // 
            this.m_mediaLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_mediaLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_mediaLabel.Location = new System.Drawing.Point(104, 16);
            this.m_mediaLabel.Name = "m_mediaLabel";
            this.m_mediaLabel.Size = new System.Drawing.Size(136, 23);
            this.m_mediaLabel.TabIndex = 3;
            this.m_mediaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_variableListComboBox
            // 
            this.m_variableListComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_variableListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_variableListComboBox.Location = new System.Drawing.Point(120, 56);
            this.m_variableListComboBox.Name = "m_variableListComboBox";
            this.m_variableListComboBox.Size = new System.Drawing.Size(152, 21);
            this.m_variableListComboBox.Sorted = true;
            this.m_variableListComboBox.TabIndex = 6;
            // 
            // m_setValueButton
            // 
            this.m_setValueButton.Location = new System.Drawing.Point(16, 56);
            this.m_setValueButton.Name = "m_setValueButton";
            this.m_setValueButton.Size = new System.Drawing.Size(104, 24);
            this.m_setValueButton.TabIndex = 5;
            this.m_setValueButton.Text = "Set to Value of ";
            // 
            // m_descLabel
            // 
            this.m_descLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_descLabel.AutoSize = true;
            this.m_descLabel.Enabled = false;
            this.m_descLabel.Location = new System.Drawing.Point(13, 95);
            this.m_descLabel.Name = "m_descLabel";
            this.m_descLabel.Size = new System.Drawing.Size(60, 13);
            this.m_descLabel.TabIndex = 17;
            this.m_descLabel.Text = "Description";
            // 
            // m_descTextBox
            // 
            this.m_descTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_descTextBox.Location = new System.Drawing.Point(16, 114);
            this.m_descTextBox.Multiline = true;
            this.m_descTextBox.Name = "m_descTextBox";
            this.m_descTextBox.ReadOnly = true;
            this.m_descTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_descTextBox.Size = new System.Drawing.Size(256, 83);
            this.m_descTextBox.TabIndex = 18;
            // 
            // MediaCommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_descLabel);
            this.Controls.Add(this.m_descTextBox);
            this.Controls.Add(this.m_variableListComboBox);
            this.Controls.Add(this.m_setValueButton);
            this.Controls.Add(this.m_mediaLabel);
            this.Controls.Add(this.m_browseButton);
            this.Controls.Add(this.m_valueButton);
            this.Name = "MediaCommandsControl";
            this.Size = new System.Drawing.Size(280, 221);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Reads the MediaInfo kept in m_mediaLabel.Tag by OnClickBrowse; when the value radio is
        /// unchecked or no media has been chosen, nothing is raised.
        /// </summary>
        private void UpdateCodeItem()
        {
            string itemText = "";
            string itemData = "";

            if (m_valueButton.Checked == true)
            {
                Quasario.Designer.Controls.MediaInfo info = m_mediaLabel.Tag as Quasario.Designer.Controls.MediaInfo;

                if (info != null)
                {
                    // For example, a variable named Lamp and a label showing Intro gives
                    // "NAME->Lamp = Intro".
                    itemText = string.Format("NAME->{0} = {1}", m_variable.Name, m_mediaLabel.Text);

                    StringWriter stream = new StringWriter();
                    XmlTextWriter xml = new XmlTextWriter(stream);

                    // Produces devicecommand with operator "=", and a value param of type xml that
                    // wraps a mediainfo element holding the media id and type.
                    xml.WriteStartElement("devicecommand");
                    xml.WriteAttributeString("name", "=");
                    xml.WriteAttributeString("owneridtype", "variable");
                    xml.WriteAttributeString("owneriditem", m_variable.VariableID.ToString());
                    xml.WriteStartElement("param");
                    xml.WriteAttributeString("name", "value");
                    xml.WriteAttributeString("type", "xml");
                    xml.WriteStartElement("mediainfo");
                    xml.WriteElementString("mediaid", info.MediaID.ToString());
                    xml.WriteElementString("mediatype", info.MediaType);
                    // The three end calls close mediainfo, param and devicecommand, in that order.
                    xml.WriteEndElement();
                    xml.WriteEndElement();
                    xml.WriteEndElement();
                    xml.Close();

                    itemData = stream.ToString();

                    if (CodeItemChanged != null)
                    {
                        CodeItemChanged(Interfaces.CodeItemType.Command, itemText, itemData);
                    }
                }
            }
        }
        private void OnLoad(object sender, EventArgs e)
		{
            UpdateCodeItem();
        }

        private void OnRadioCheckChanged(object sender, System.EventArgs e)
        {
            UpdateCodeItem();
        }

        /// <summary>
        /// Shows the media picker modally; a cancelled dialog or a null MediaInfo leaves the
        /// previous choice in place.
        /// </summary>
        private void OnClickBrowse(object sender, System.EventArgs e)
        {
            Quasario.Designer.Controls.BrowseMediaForm form = new Quasario.Designer.Controls.BrowseMediaForm();

            if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                Quasario.Designer.Controls.MediaInfo info = form.MediaInfo;
                if (info != null)
                {
                    // The Tag holds the chosen media for UpdateCodeItem, and the label text shows
                    // its ToString form.
                    m_mediaLabel.Tag = info;
                    m_mediaLabel.Text = info.ToString();
                    UpdateCodeItem();
                }
            }
        }

    }
}
