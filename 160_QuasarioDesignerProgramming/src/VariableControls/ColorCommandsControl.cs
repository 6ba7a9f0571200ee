/*
 * Edits a command that sets a colour variable, either to a colour picked into the swatch panel or
 * to the value of another colour variable chosen from a list. The radio buttons, the colour dialog
 * and the variable list all lead to UpdateCodeItem, which builds a display string and a
 * devicecommand XML element and raises CodeItemChanged as a Command. _selectionType holds the
 * mode, and OnLoad fills the list and sets the swatch before it raises the first output.
 */
namespace Quasario.Designer.Programming.VariableControls
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;
    using System.IO;
    using Quasario.Client;
    using Quasario.Designer.Interfaces;
    using Quasario.Designer.Controls;

    public class ColorCommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
    {
        public event CodeItemChangedEventHandler CodeItemChanged;

        private enum SelectionType
        {
            SetColor = 0,
            SetValue
        }

        /// <summary>
        /// Starts as SetColor to match radSetTo, which InitializeComponent checks.
        /// </summary>
        private SelectionType _selectionType = SelectionType.SetColor;
        private Variable _variable = null;
        private System.ComponentModel.IContainer components;
        private RadioButton radSetTo;
        private RadioButton radSetToValue;
        private Panel pnlSwatch;
        private Button btnPickColor;
        private ComboBox cboSetToValueOf;
        private Label label1;
        private TextBox txtDescription;

        /// <summary>
        /// The read-only box shows the variable's description; the swatch takes the variable's
        /// value only in OnLoad.
        /// </summary>
        public ColorCommandsControl( Variable variable )
        {
            _variable = variable;
            InitializeComponent();
            txtDescription.Text = variable.Description;
        }

        /// <summary>
        /// Has no load guard, so it runs on every call; the display text always goes through
        /// GetColor, while the mode decides where the XML value comes from.
        /// </summary>
        private void UpdateCodeItem()
        {
            string funcInfo = "";
            string xml = "";

            // set up the xml writer
            StringWriter stringWriter = new StringWriter();
            XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);
            xmlWriter.WriteStartElement("devicecommand");
            xmlWriter.WriteAttributeString("owneridtype", "variable");
            xmlWriter.WriteAttributeString("owneriditem", _variable.VariableID.ToString());

            // Only the tail goes through string.Format, so the braces before it need no doubling.
            // For device 3, variable 9 and colour text C, this gives #!"Set {VNAME} =
            // C";VNAME="VNAME:3,9".
            funcInfo = "#!\"Set {VNAME} = " + GetColor() + "\";" +
                string.Format("VNAME=\"VNAME:{0},{1}\"", _variable.DeviceID, _variable.VariableID);

            switch (_selectionType)
            {
                case SelectionType.SetColor:

                    xmlWriter.WriteAttributeString("name", "=");
                    xmlWriter.WriteStartElement("param");
                    xmlWriter.WriteAttributeString("name", "value");
                    xmlWriter.WriteAttributeString("type", "color");
                    xmlWriter.WriteString(GetColor());
                    xmlWriter.WriteEndElement();
                    break;

                case SelectionType.SetValue:
                    // Find out what the value is
                    Variable setToVariable = cboSetToValueOf.SelectedItem as Variable;

                    xmlWriter.WriteAttributeString("name", "=");
                    xmlWriter.WriteStartElement("param");
                    xmlWriter.WriteAttributeString("name", "value");
                    xmlWriter.WriteAttributeString("type", "color");
                    // The other variable's Value is copied into the XML as it is now, not as a
                    // link to that variable; this needs a selected item, which OnLoad supplies
                    // whenever the list is not empty.
                    xmlWriter.WriteString(setToVariable.Value);
                    xmlWriter.WriteEndElement();
                    break;
            }

            xmlWriter.WriteEndElement();
            xmlWriter.Close();

            xml = stringWriter.ToString();
            CodeItemChanged?.Invoke(CodeItemType.Command, funcInfo, xml);
        }

        /// <summary>
        /// Returns the swatch colour in HTML form when radSetTo is checked, otherwise the list's
        /// current text.
        /// </summary>
        private string GetColor()
        {
            if (radSetTo.Checked)
            {
                return Utility.ColorToHTMLFormat(pnlSwatch.BackColor);
            }

            return cboSetToValueOf.Text;
        }

        /// <summary>
        /// The list's SelectedIndexChanged handler is attached only after the first item is
        /// selected, so filling the list raises nothing; the one output comes from the last call,
        /// after the swatch is set.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            btnPickColor.BackgroundImageLayout = ImageLayout.Stretch;

            // Populate list of variables
            ArrayList viable_variables = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.COLOR, true);

            if (viable_variables.Count > 0)
            {
                foreach (Variable var in viable_variables)
                {
                    cboSetToValueOf.Items.Add(var);
                }
            }

            // Select one by default
            if (cboSetToValueOf.Items.Count > 0)
            {
                cboSetToValueOf.SelectedIndex = 0;
            }
            else // Can't pick -variable to compare to.  Disable the controls
            {
                // With no colour variables the second mode is switched off, so SetValue, which
                // reads SelectedItem, cannot be chosen.
                cboSetToValueOf.Enabled = false;
                radSetToValue.Enabled = false;
            }

            pnlSwatch.BackColor = Utility.ParseColor(_variable.Value);
            cboSetToValueOf.SelectedIndexChanged += new EventHandler(Selector_CheckedChanged);
            UpdateCodeItem();
        }

        /// <summary>
        /// The dialog opens on the swatch's colour, the variable's current colour until one is
        /// picked.
        /// </summary>
        private void btnPickColor_Click(object sender, EventArgs e)
        {
            CustomColorDialog dlg = new CustomColorDialog();
            dlg.ColorSelection = pnlSwatch.BackColor;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The picked colour goes to the swatch only; the variable keeps its value.
                pnlSwatch.BackColor = Utility.ParseColor(Utility.ColorToHTMLFormat(dlg.ColorSelection));
                UpdateCodeItem();
            }
        }

        /// <summary>
        /// radSetToValue is wired to this handler, and after OnLoad the list of variables too. The
        /// two buttons share a container, so toggling either one changes this button and is enough
        /// to trigger it.
        /// </summary>
        private void Selector_CheckedChanged(object sender, EventArgs e)
        {
            // The mode follows radSetTo alone, so the same code serves a radio toggle and a list
            // selection.
            if (radSetTo.Checked)
            {
                _selectionType = SelectionType.SetColor;
            }
            else
            {
                _selectionType = SelectionType.SetValue;
            }

            UpdateCodeItem();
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
            this.radSetTo = new System.Windows.Forms.RadioButton();
            this.radSetToValue = new System.Windows.Forms.RadioButton();
            this.pnlSwatch = new System.Windows.Forms.Panel();
            this.btnPickColor = new System.Windows.Forms.Button();
            this.cboSetToValueOf = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // radSetTo
            // 
            this.radSetTo.AutoSize = true;
            this.radSetTo.Checked = true;
            this.radSetTo.Location = new System.Drawing.Point(19, 20);
            this.radSetTo.Name = "radSetTo";
            this.radSetTo.Size = new System.Drawing.Size(63, 17);
            this.radSetTo.TabIndex = 0;
            this.radSetTo.TabStop = true;
            this.radSetTo.Text = "Set To: ";
            this.radSetTo.UseVisualStyleBackColor = true;
            // 
            // radSetToValue
            // 
            this.radSetToValue.AutoSize = true;
            this.radSetToValue.Location = new System.Drawing.Point(19, 54);
            this.radSetToValue.Name = "radSetToValue";
            this.radSetToValue.Size = new System.Drawing.Size(102, 17);
            this.radSetToValue.TabIndex = 1;
            this.radSetToValue.Text = "Set To Value of:";
            this.radSetToValue.UseVisualStyleBackColor = true;
            this.radSetToValue.CheckedChanged += new System.EventHandler(this.Selector_CheckedChanged);
            // 
            // pnlSwatch
            // 
            this.pnlSwatch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSwatch.Location = new System.Drawing.Point(88, 17);
            this.pnlSwatch.Name = "pnlSwatch";
            this.pnlSwatch.Size = new System.Drawing.Size(199, 23);
            this.pnlSwatch.TabIndex = 2;
            // 
            // btnPickColor
            // 
            this.btnPickColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPickColor.BackgroundImage = global::Quasario.Designer.Programming.Properties.Resources.baseline_palette_black_24dp;
            this.btnPickColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPickColor.Location = new System.Drawing.Point(293, 16);
            this.btnPickColor.Name = "btnPickColor";
            this.btnPickColor.Size = new System.Drawing.Size(24, 24);
            this.btnPickColor.TabIndex = 4;
            this.btnPickColor.UseVisualStyleBackColor = true;
            this.btnPickColor.Click += new System.EventHandler(this.btnPickColor_Click);
            // 
            // cboSetToValueOf
            // 
            this.cboSetToValueOf.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboSetToValueOf.FormattingEnabled = true;
            this.cboSetToValueOf.Location = new System.Drawing.Point(19, 77);
            this.cboSetToValueOf.Name = "cboSetToValueOf";
            this.cboSetToValueOf.Size = new System.Drawing.Size(298, 21);
            this.cboSetToValueOf.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 105);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(22, 122);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.Size = new System.Drawing.Size(295, 140);
            this.txtDescription.TabIndex = 7;
            // 
            // ColorCommandsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboSetToValueOf);
            this.Controls.Add(this.btnPickColor);
            this.Controls.Add(this.pnlSwatch);
            this.Controls.Add(this.radSetToValue);
            this.Controls.Add(this.radSetTo);
            this.Name = "ColorCommandsControl";
            this.Size = new System.Drawing.Size(330, 279);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
