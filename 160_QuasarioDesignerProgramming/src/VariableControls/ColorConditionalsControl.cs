/*
 * A Windows Forms control that builds an "If" or "While" condition testing a variable's color
 * against another color variable, and raises CodeItemChanged with a readable definition string
 * plus an XML configuration. OnLoad fills both combo boxes with color variables, sets _isLoaded
 * and calls UpdateControlStates. After that, radio changes re-run UpdateControlStates and combo
 * changes call UpdateCodeItem directly. Both paths end in UpdateCodeItem, which reads the radio
 * state through GetColor and _checkAgainst.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Programming.VariableControls
{
	/// <summary>
	/// Summary description for ColorConditionalsControl.
	/// </summary>
	public class ColorConditionalsControl : UserControl, ICodeItemControl
	{

		#region Enums
		/// <summary>
		/// Is and IsNot leave "the value of" out of the definition text, but UpdateControlStates
		/// only ever assigns IsValueOf or IsNotValueOf.
		/// </summary>
		public enum CheckAgainst
		{
			Is,
			IsNot,
			IsValueOf,
			IsNotValueOf
		}
		#endregion

		#region Events

		public event CodeItemChangedEventHandler CodeItemChanged;
		#endregion

		#region Properties

		private string ConditionalString
		{
			// Any type other than Conditional, not just a loop type, yields "While".
			get { return _type != CodeItemType.Conditional ? "While" : "If"; }
		}

		/// <summary>
		/// Stays false until OnLoad, so handlers that fire while InitializeComponent wires up the
		/// controls emit nothing.
		/// </summary>
		private bool _isLoaded = false;
		private Variable _variable;
		private CodeItemType _type;
		private CheckAgainst _checkAgainst;
		private System.ComponentModel.IContainer components;
		private RadioButton btnSelectValueIs;
		private RadioButton btnSelectValueIsNot;
		private ComboBox cboValueIs;
		private ComboBox cboValueIsNot;

		#endregion

		#region Constructor

		/// <summary>
		/// Creates a new Color conditionals control based on the variable sent to it.
		/// </summary>
		/// <param name="variable"></param>
		public ColorConditionalsControl(Variable variable, CodeItemType type)
		{
			_type = type;
			_variable = variable;

			//
			// Required for Windows Control Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Operations

		/// <summary>
		/// Exactly one combo ends up enabled. Since neither radio is checked initially, the first
		/// call from OnLoad takes the else branch and picks IsNotValueOf.
		/// </summary>
		private void UpdateControlStates() 
		{
			cboValueIs.Enabled = false;
			cboValueIsNot.Enabled = false;

			if ( btnSelectValueIs.Checked ) 
			{
				cboValueIs.Enabled = true;
				_checkAgainst = CheckAgainst.IsValueOf;
			}
			else 
			{
				cboValueIsNot.Enabled = true;
				_checkAgainst = CheckAgainst.IsNotValueOf;
			}

			UpdateCodeItem();
		}

		/// <summary>
		/// Updates the configuration/definition of the codeItem
		/// that the control is configuring.
		/// </summary>
		private void UpdateCodeItem() 
		{
			// Before OnLoad nothing is written and no event is raised.
			if ( _isLoaded ) 
			{
				string definition = string.Empty;
				string configuration = string.Empty;

				StringWriter sw = new StringWriter();
				XmlTextWriter xtw = new XmlTextWriter( sw );

				xtw.WriteStartElement( "deviceconditional" );
				xtw.WriteAttributeString( "owneridtype", "variable" );
				xtw.WriteAttributeString( "owneriditem", _variable.VariableID.ToString() );

				string isText = "is";
                string valueOfText = ( (_checkAgainst == CheckAgainst.Is) || (_checkAgainst == CheckAgainst.IsNot) ) ? "" : " the value of";

				// The operator goes into the root element's "name" attribute, and the chosen
				// combo's text becomes the content of a single "param" child typed "color".
				switch( _checkAgainst  ) 
				{
					case CheckAgainst.Is:
					case CheckAgainst.IsValueOf:
						xtw.WriteAttributeString( "name", "==" );
						xtw.WriteStartElement( "param" );
						xtw.WriteAttributeString( "name", "value" );
						xtw.WriteAttributeString( "type", "color" );
						xtw.WriteString( GetColor() );
						xtw.WriteEndElement();
						break;

					case CheckAgainst.IsNot:
					case CheckAgainst.IsNotValueOf:
						isText = "is not";
						xtw.WriteAttributeString( "name", "!=" );
						xtw.WriteStartElement( "param" );
						xtw.WriteAttributeString( "name", "value" );
						xtw.WriteAttributeString( "type", "color" );
						xtw.WriteString( GetColor() );
						xtw.WriteEndElement();
						break;
				}

				// Example: type Conditional, IsNotValueOf, combo text "C1", DeviceID 4, VariableID
				// 9 gives #!"If {VNAME} is not the value of C1";VNAME="VNAME:4,9".
				definition = "#!\"" + ConditionalString + " {VNAME} " + isText + valueOfText + " " +
					this.GetColor() + "\";" + "VNAME=\"VNAME:" + _variable.DeviceID + "," +
					_variable.VariableID + "\"";

				// Closes the deviceconditional root after its param child, and Close flushes the
				// writer so sw.ToString returns the complete XML.
				xtw.WriteEndElement();
				xtw.Close();

				configuration = sw.ToString();

				if ( CodeItemChanged != null )
					CodeItemChanged( _type, definition, configuration );
			}
		}

		/// <summary>
		/// Returns the color information from the current selection
		/// inputs.
		/// </summary>
		/// <returns></returns>
		private string GetColor() 
		{
			// Follows the same rule as UpdateControlStates: the IsNot combo is used whenever the
			// Is radio is unchecked.
			if ( btnSelectValueIs.Checked )
				return this.cboValueIs.Text;
			else
				return this.cboValueIsNot.Text;
		}

		#endregion

		#region Overrides
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// load combobox choices
			ArrayList variables = C4System.Instance.VariableManager.GetVariablesOfType( VariableType.COLOR, true );

			if ( variables.Count > 0 ) 
			{
				foreach( Variable variable in variables ) 
				{
					this.cboValueIs.Items.Add( variable );
					this.cboValueIsNot.Items.Add( variable );
				}
			}

			// The flag is set before UpdateControlStates so that this first call already raises
			// CodeItemChanged with the initial condition.
			_isLoaded = true;
			UpdateControlStates();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.btnSelectValueIs = new System.Windows.Forms.RadioButton();
			this.btnSelectValueIsNot = new System.Windows.Forms.RadioButton();
			this.cboValueIs = new System.Windows.Forms.ComboBox();
			this.cboValueIsNot = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// btnSelectValueIs
			// 
			this.btnSelectValueIs.AutoSize = true;
			this.btnSelectValueIs.Location = new System.Drawing.Point(28, 24);
			this.btnSelectValueIs.Name = "btnSelectValueIs";
			this.btnSelectValueIs.Size = new System.Drawing.Size(80, 17);
			this.btnSelectValueIs.TabIndex = 7;
			this.btnSelectValueIs.Text = "Is Value Of:";
			this.btnSelectValueIs.UseVisualStyleBackColor = true;
			this.btnSelectValueIs.CheckedChanged += new System.EventHandler(this.ConditionSelection_CheckedChanged);
			// 
			// btnSelectValueIsNot
			// 
			this.btnSelectValueIsNot.AutoSize = true;
			this.btnSelectValueIsNot.Location = new System.Drawing.Point(28, 66);
			this.btnSelectValueIsNot.Name = "btnSelectValueIsNot";
			this.btnSelectValueIsNot.Size = new System.Drawing.Size(100, 17);
			this.btnSelectValueIsNot.TabIndex = 8;
			this.btnSelectValueIsNot.Text = "Is Not Value Of:";
			this.btnSelectValueIsNot.UseVisualStyleBackColor = true;
			this.btnSelectValueIsNot.CheckedChanged += new System.EventHandler(this.ConditionSelection_CheckedChanged);
			// 
			// cboValueIs
			// 
			this.cboValueIs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboValueIs.Enabled = false;
			this.cboValueIs.FormattingEnabled = true;
			this.cboValueIs.Location = new System.Drawing.Point(134, 24);
			this.cboValueIs.Name = "cboValueIs";
			this.cboValueIs.Size = new System.Drawing.Size(276, 21);
			this.cboValueIs.TabIndex = 9;
			this.cboValueIs.SelectedIndexChanged += new System.EventHandler(this.ComboValue_SelectedIndexChanged);
			// 
			// cboValueIsNot
			// 
			this.cboValueIsNot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboValueIsNot.Enabled = false;
			this.cboValueIsNot.FormattingEnabled = true;
			this.cboValueIsNot.Location = new System.Drawing.Point(134, 66);
			this.cboValueIsNot.Name = "cboValueIsNot";
			this.cboValueIsNot.Size = new System.Drawing.Size(276, 21);
			this.cboValueIsNot.TabIndex = 10;
			this.cboValueIsNot.SelectedIndexChanged += new System.EventHandler(this.ComboValue_SelectedIndexChanged);
			// 
			// ColorConditionalsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cboValueIsNot);
			this.Controls.Add(this.cboValueIs);
			this.Controls.Add(this.btnSelectValueIs);
			this.Controls.Add(this.btnSelectValueIsNot);
			this.Name = "ColorConditionalsControl";
			this.Size = new System.Drawing.Size(424, 225);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Events
		/// <summary>
		/// Both radios share this handler, so switching from one to the other fires it twice and
		/// raises CodeItemChanged each time.
		/// </summary>
		private void ConditionSelection_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControlStates();
		}

		private void ComboValue_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateCodeItem();
		}
        #endregion

        #region Utility Methods
        /// <summary>
        /// Shows a CustomColorDialog seeded with startColor. On OK it returns true with the chosen
        /// color; otherwise it returns false and result stays Black.
        /// </summary>
        private static bool PickColor(Color startColor, out Color result)
        {
            result = Color.Black;
            var customColorDialog = new CustomColorDialog();
            customColorDialog.ColorSelection = startColor;
            if (customColorDialog.ShowDialog() == DialogResult.OK)
            {
                result = customColorDialog.ColorSelection;
                return true;
            }
            return false;
        }
        #endregion

	}
}
