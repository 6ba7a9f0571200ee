/*
 * Lets the user build a command that sets a string variable either to typed text or to the value
 * of another string variable. It reports the command through CodeItemChanged as a display string
 * plus an XML fragment. The constructor shows the variable's description when it has one. For a
 * read-only variable, the constructor disables the inputs and leaves the mode Unknown, so
 * UpdateCodeItem emits nothing. Otherwise the radio buttons, text box and variable list all route
 * into UpdateCodeItem, which rebuilds both outputs from the current mode and inputs.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using Quasario.Client;

namespace Quasario.Designer.Programming
{
	/// <summary>
	/// This class provides the UI and event handling for
	/// for setting a string type variable
	/// </summary>
	public class StringCommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		private System.ComponentModel.Container components = null;
		private RadioButton m_valueButton;
		private TextBox m_valueBox;
		private System.Windows.Forms.ComboBox m_variableListComboBox;
		/// <summary>
		/// Target string variable; its device and variable IDs name it in the display string, and
		/// its VariableID goes in owneriditem.
		/// </summary>
		private Variable m_variable;
        private RadioButton m_setVariableButton;
        private Label m_descLabel;
        private TextBox m_descTextBox;

		/// <summary>
		/// Unknown makes UpdateCodeItem return early; the constructor leaves it Unknown only for
		/// read-only variables.
		/// </summary>
		private SelectionTypes m_CurrentSelectionType = SelectionTypes.Unknown;

		private enum SelectionTypes
		{
			Unknown = 0,
			SetConst,
			SetValue,
			EnableSNMPTrap,
			DisableSNMPTrap
		}

		public event CodeItemChangedEventHandler CodeItemChanged;

		public StringCommandsControl(Variable variable)
		{
			this.m_variable = variable;
			this.InitializeComponent();
            // A description that is only whitespace trims to empty and hides the description area,
            // the same as a missing one.
            if(string.IsNullOrEmpty(m_variable.Description.Trim()))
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

            if (variable.ReadOnly)
            {
                // Labels are only greyed, while every other child, including the description box,
                // is disabled.
                foreach(Control c in Controls)
                {
                    if(c is Label) 
                        c.ForeColor = SystemColors.GrayText;
                    else c.Enabled = false;
                }
            }
            else
            {
                // Checking this button already raises OnRadioCheckChanged and a rebuild, but no
                // listener can be attached during construction, so nothing is delivered yet.
                m_valueButton.Checked = true;
                m_CurrentSelectionType = SelectionTypes.SetConst;
            }
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
        private void InitializeComponent()
        {
            this.m_valueButton = new System.Windows.Forms.RadioButton();
            this.m_valueBox = new System.Windows.Forms.TextBox();
            this.m_variableListComboBox = new System.Windows.Forms.ComboBox();
            this.m_setVariableButton = new System.Windows.Forms.RadioButton();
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
            this.m_valueButton.Tag = "SetConst";
            this.m_valueButton.Text = "Set to Value";
            this.m_valueButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
            // 
            // m_valueBox
            // 
            this.m_valueBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_valueBox.Location = new System.Drawing.Point(104, 16);
            this.m_valueBox.Name = "m_valueBox";
            this.m_valueBox.Size = new System.Drawing.Size(172, 20);
            this.m_valueBox.TabIndex = 1;
            this.m_valueBox.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // m_variableListComboBox
            // 
            this.m_variableListComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_variableListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_variableListComboBox.Location = new System.Drawing.Point(16, 80);
            this.m_variableListComboBox.Name = "m_variableListComboBox";
            this.m_variableListComboBox.Size = new System.Drawing.Size(260, 21);
            this.m_variableListComboBox.Sorted = true;
            this.m_variableListComboBox.TabIndex = 6;
            this.m_variableListComboBox.SelectedIndexChanged += new System.EventHandler(this.VariableListIndexChanged);
            // 
            // m_setVariableButton
            // 
            this.m_setVariableButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_setVariableButton.Location = new System.Drawing.Point(16, 56);
            this.m_setVariableButton.Name = "m_setVariableButton";
            this.m_setVariableButton.Size = new System.Drawing.Size(104, 24);
            this.m_setVariableButton.TabIndex = 5;
            this.m_setVariableButton.Tag = "SetValue";
            this.m_setVariableButton.Text = "Set to Value of ";
            this.m_setVariableButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
            // 
            // m_descLabel
            // 
            this.m_descLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_descLabel.AutoSize = true;
            this.m_descLabel.Enabled = false;
            this.m_descLabel.Location = new System.Drawing.Point(13, 117);
            this.m_descLabel.Name = "m_descLabel";
            this.m_descLabel.Size = new System.Drawing.Size(60, 13);
            this.m_descLabel.TabIndex = 17;
            this.m_descLabel.Text = "Description";
            // 
            // m_descTextBox
            // 
            this.m_descTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_descTextBox.Location = new System.Drawing.Point(16, 136);
            this.m_descTextBox.Multiline = true;
            this.m_descTextBox.Name = "m_descTextBox";
            this.m_descTextBox.ReadOnly = true;
            this.m_descTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_descTextBox.Size = new System.Drawing.Size(260, 83);
            this.m_descTextBox.TabIndex = 18;
            // 
            // StringCommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_descLabel);
            this.Controls.Add(this.m_descTextBox);
            this.Controls.Add(this.m_variableListComboBox);
            this.Controls.Add(this.m_setVariableButton);
            this.Controls.Add(this.m_valueBox);
            this.Controls.Add(this.m_valueButton);
            this.Name = "StringCommandsControl";
            this.Size = new System.Drawing.Size(288, 242);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		private void UpdateCodeItem()
		{
			if (m_CurrentSelectionType == SelectionTypes.Unknown)
				return;

			string args = "";
			string xml = "";

			StringWriter xmlText = new StringWriter();
			XmlTextWriter xmlCode = new XmlTextWriter(xmlText);

			xmlCode.WriteStartElement("devicecommand");
			xmlCode.WriteAttributeString("owneridtype", "variable");
			xmlCode.WriteAttributeString("owneriditem", m_variable.VariableID.ToString());

			// Runs on every rebuild, so the source list is usable only while in SetValue mode.
			this.m_variableListComboBox.Enabled = (m_CurrentSelectionType == SelectionTypes.SetValue);

			// In EnableSNMPTrap or DisableSNMPTrap mode neither case matches, and the command is
			// written with no name and no params.
			switch (m_CurrentSelectionType)
			{
				case SelectionTypes.SetConst:
					// Set args and xml for a constant value
					args = String.Format(@"#!""{{VNAME}} = {2}"";VNAME=""VNAME:{0},{1}""", m_variable.DeviceID, m_variable.VariableID, m_valueBox.Text);

					xmlCode.WriteAttributeString("name", "=");

					xmlCode.WriteStartElement("param");
					xmlCode.WriteAttributeString("name", "value");
					xmlCode.WriteAttributeString("type", "string");
					// WriteString escapes XML special characters in the typed text, while args
					// carries the text as typed.
					xmlCode.WriteString(m_valueBox.Text);
					xmlCode.WriteEndElement();
					break;
				case SelectionTypes.SetValue:
					// Set args and xml for another variable's value
					Variable selVariable = this.m_variableListComboBox.SelectedItem as Variable;
					// VNAME names the target and SRC_VNAME the source, each as device,variable
					// IDs; target 3,12 and source 4,7 give
					// VNAME="VNAME:3,12";SRC_VNAME="VNAME:4,7".
					args = String.Format(@"#!""Set {{VNAME}} to the value of {{SRC_VNAME}}"";VNAME=""VNAME:{0},{1}"";SRC_VNAME=""VNAME:{2},{3}""", m_variable.DeviceID, m_variable.VariableID, selVariable.DeviceID, selVariable.VariableID);

					xmlCode.WriteAttributeString("name", "=");

					xmlCode.WriteStartElement("param");
					// The variable param is empty; the source is identified by the deviceid and
					// variableid params that follow.
					xmlCode.WriteAttributeString("name", "variable");
					xmlCode.WriteAttributeString("type", "string");
					xmlCode.WriteEndElement();

					xmlCode.WriteStartElement("param");
					xmlCode.WriteAttributeString("name", "deviceid");
					xmlCode.WriteAttributeString("type", "int");
					xmlCode.WriteString(selVariable.DeviceID.ToString());
					xmlCode.WriteEndElement();

					xmlCode.WriteStartElement("param");
					xmlCode.WriteAttributeString("name", "variableid");
					xmlCode.WriteAttributeString("type", "int");
					xmlCode.WriteString(selVariable.VariableID.ToString());
					xmlCode.WriteEndElement();
					break;
			}

			xmlCode.WriteEndElement();
			xmlCode.Close();

			xml = xmlText.ToString();

			if (CodeItemChanged != null)
			{
				// Reported as a Command item whatever mode produced it.
				CodeItemChanged(CodeItemType.Command, args, xml);
			}
		}

		private void OnLoad(object sender, System.EventArgs e)
		{
			// Fill in the variable combo box
			ArrayList stringVariables = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.STRING, true);
			if (stringVariables.Count > 0)
			{
				foreach (Variable curStringVar in stringVariables)
				{
					m_variableListComboBox.Items.Add(curStringVar);
				}
			}
			if (m_variableListComboBox.Items.Count > 0)
			{
				// Selecting the first entry raises VariableListIndexChanged, so a rebuild can
				// already happen before the explicit call below.
				m_variableListComboBox.SelectedIndex = 0;
			}
			else
			{
				// With no string variables, the SetValue mode cannot be chosen.
				m_variableListComboBox.Enabled = false;
				m_setVariableButton.Enabled = false;
			}

			this.UpdateCodeItem();
		}

		private void OnRadioCheckChanged(object sender, EventArgs e)
		{
			// Shared by both radio buttons; the Tag string picks the mode, and an unmatched tag
			// keeps the current mode but still rebuilds.
			switch ((sender as RadioButton).Tag.ToString())
			{
				case "SetConst":
					m_CurrentSelectionType = SelectionTypes.SetConst;
					break;
				case "SetValue":
					m_CurrentSelectionType = SelectionTypes.SetValue;
					break;
				case "EnableSNMPTrap":
					m_CurrentSelectionType = SelectionTypes.EnableSNMPTrap;
					break;
				case "DisableSNMPTrap":
					m_CurrentSelectionType = SelectionTypes.DisableSNMPTrap;
					break;
			}
			this.UpdateCodeItem();
		}

		private void OnTextChanged(object sender, EventArgs e)
		{
			// Each edit of the value text re-emits the command, so the listener sees the current
			// text.
			this.UpdateCodeItem();
		}

		private void VariableListIndexChanged(object sender, EventArgs e)
		{
			this.UpdateCodeItem();
		}
	}
}
