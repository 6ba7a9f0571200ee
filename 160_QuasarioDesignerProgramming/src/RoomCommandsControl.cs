/*
 * Edits a command that sets a room-type variable, either to a fixed room chosen from all rooms
 * under the system root or to the value of another room variable. Each change is reported as
 * display text plus a devicecommand XML fragment through CodeItemChanged. The radio buttons set
 * m_CurrentSelectionType, and every selection change calls UpdateCodeItem, which rebuilds both
 * outputs and enables the matching list. The constructor fills and sorts the room list and
 * disables the inputs for a read-only variable. The Load handler fills the variable list and emits
 * the item again.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using Quasario.Client;

namespace Quasario.Designer.Programming
{
	/// <summary>
	/// Summary description for RoomCommandsControl.
	/// </summary>
	public class RoomCommandsControl : System.Windows.Forms.UserControl, Quasario.Designer.Interfaces.ICodeItemControl
	{
		#region Private Declarations

		/// <summary>
		/// Default and SetConst share the value 0, so until a radio button is checked the control
		/// is in fixed-room mode.
		/// </summary>
		private enum SelectionTypes {SetConst = 0, SetValue = 1, Default = 0};
		private SelectionTypes m_CurrentSelectionType;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox m_variableListComboBox;
		private System.Windows.Forms.RadioButton m_setValueButton;
		private System.Windows.Forms.ComboBox m_valueBox;
		private System.Windows.Forms.RadioButton m_valueButton;
		private System.Windows.Forms.Label m_descLabel;
		private System.Windows.Forms.TextBox m_descTextBox;
		private Quasario.Client.Variable m_variable;

		#endregion

		#region Events

		public event Quasario.Designer.Interfaces.CodeItemChangedEventHandler CodeItemChanged;

		#endregion

		#region Constructor / Destructor

		public RoomCommandsControl(Quasario.Client.Variable variable)
		{
			m_variable = variable;
			InitializeComponent();

			// Trimming first means a description made only of spaces also hides the label and text
			// box.
			if( String.IsNullOrEmpty(m_variable.Description.Trim()) )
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

			ArrayList lstRooms = C4System.Instance.ItemManager.GetRoomsInItem(C4System.Instance.SystemRoot);
			// Sorting before binding lists the rooms in the order of their ToString text.
			lstRooms.Sort(new RoomItemComparer());
			m_valueBox.DataSource = lstRooms;
			if( m_valueBox.Items.Count > 0 )
				m_valueBox.SelectedIndex = 0;

			// Disables the entire control if the variable we are given is read only.
			if( variable.ReadOnly )
			{
				// Step through each item and gray out the labels.  Disable everything else.
				foreach( Control ctrl in this.Controls )
				{
					// Labels are grayed rather than disabled, while every other child control,
					// radio buttons included, is disabled; no radio is checked, so the mode stays
					// SetConst.
					if( ctrl is Label )
						ctrl.ForeColor = SystemColors.GrayText;
					else
						ctrl.Enabled = false;
				}
			}
			else
			{
				// Checking this raises OnRadioCheckedChanged, which sets SetConst and calls
				// UpdateCodeItem at once, because this control has no loaded flag.
				m_valueButton.Checked = true;
			}
		}

		#endregion

		#region UpdateCodeItem

		private void UpdateCodeItem()
		{
			string codeItemText = "";
			string xmlData = "";

			StringWriter sw = new StringWriter();
			XmlTextWriter xwrite = new XmlTextWriter( sw );
			xwrite.WriteStartElement ("devicecommand");
			xwrite.WriteAttributeString("owneridtype", "variable");
			xwrite.WriteAttributeString("owneriditem", m_variable.VariableID.ToString());

			// The fixed-room list stays off for a read-only variable even in SetConst mode.
			m_valueBox.Enabled = !m_variable.ReadOnly && m_CurrentSelectionType == SelectionTypes.SetConst;
			m_variableListComboBox.Enabled = m_CurrentSelectionType == SelectionTypes.SetValue;

			switch( m_CurrentSelectionType )
			{
				case SelectionTypes.SetConst:
				{
					// When no room is selected, the element gets no name attribute or param and
					// the display text stays empty.
					Room newRoom = m_valueBox.SelectedValue as Room;
					if( null != newRoom )
					{
						// For a variable named Temp and room ID 7 this gives #!"NAME->Temp =
						// {RNAME}";RNAME="RNAME:7", with the doubled braces emitted as literal
						// braces.
						codeItemText = string.Format( "#!\"NAME->{0} = {{RNAME}}\";RNAME=\"RNAME:{1}\"", m_variable.Name, newRoom.ID );
						xwrite.WriteAttributeString("name", "=");
						xwrite.WriteStartElement("param");
						xwrite.WriteAttributeString("name", "value");
						xwrite.WriteAttributeString("type", "int");
						xwrite.WriteString( newRoom.ID.ToString() );
						xwrite.WriteEndElement();
					}
					break;
				}

				case SelectionTypes.SetValue:
				{
					Variable var = m_variableListComboBox.SelectedItem as Variable;
					// The Load handler preselects the first room variable and disables the
					// SetValue button when the list is empty, so this mode expects a selected
					// variable.
					codeItemText = string.Format( "#!\"Set NAME->{0} to the value of {{VNAME}}\";VNAME=\"VNAME:{1},{2}\"", m_variable.Name, var.DeviceID, var.VariableID );

					// The empty variable param is followed by deviceid and variableid params that
					// name the source variable.
					xwrite.WriteAttributeString("name", "=");
					xwrite.WriteStartElement("param");
					xwrite.WriteAttributeString("name", "variable");
					xwrite.WriteAttributeString("type", "int");
					xwrite.WriteEndElement();
					xwrite.WriteStartElement("param");
					xwrite.WriteAttributeString("name", "deviceid");
					xwrite.WriteAttributeString("type", "int");
					xwrite.WriteString( var.DeviceID.ToString() );
					xwrite.WriteEndElement();
					xwrite.WriteStartElement("param");
					xwrite.WriteAttributeString("name", "variableid");
					xwrite.WriteAttributeString("type", "int");
					xwrite.WriteString( var.VariableID.ToString() );
					xwrite.WriteEndElement();
					break;
				}
			}

			xwrite.WriteEndElement();
			xwrite.Close();

			xmlData = sw.ToString();
			if( CodeItemChanged != null )
			{
				CodeItemChanged( Quasario.Designer.Interfaces.CodeItemType.Command, codeItemText, xmlData );
			}
		}


		#endregion

		#region Events

		private void RoomCommandsControl_Load(object sender, EventArgs e)
		{
			// fill the variable list combo box with all the variables of type 'room'
			ArrayList vars = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.VARIABLE_ROOM, true);
            if (vars.Count > 0)
            {
                foreach (Variable var in vars)
                    m_variableListComboBox.Items.Add(var);
            }
            // we need to set the selected index automatically, so we have the proper data passed when the codeitem is created
            // and it will default to the first one on the list
			if( m_variableListComboBox.Items.Count > 0 )
			{
				// Selecting here raises m_variableListComboBox_SelectedIndexChanged, so
				// UpdateCodeItem runs once before the explicit call below.
				m_variableListComboBox.SelectedIndex = 0;
			}
			else
			{
				m_variableListComboBox.Enabled = false;
				m_setValueButton.Enabled = false;
			}

			UpdateCodeItem();
		}

		private void OnRadioCheckedChanged(object sender, EventArgs e)
		{
			RadioButton rBtn = sender as RadioButton;

			// Both radio buttons share this handler, and the Tag values set in
			// InitializeComponent, SetConst and SetValue, pick the mode.
			switch( rBtn.Tag.ToString() )
			{
				case "SetConst":
					m_CurrentSelectionType = SelectionTypes.SetConst;
					break;

				case "SetValue":
					m_CurrentSelectionType = SelectionTypes.SetValue;
					break;
			}

			UpdateCodeItem();
		}


		private void m_valueBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateCodeItem();
		}

		private void m_variableListComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateCodeItem();
		}

		#endregion

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_variableListComboBox = new System.Windows.Forms.ComboBox();
            this.m_setValueButton = new System.Windows.Forms.RadioButton();
            this.m_valueBox = new System.Windows.Forms.ComboBox();
            this.m_valueButton = new System.Windows.Forms.RadioButton();
            this.m_descLabel = new System.Windows.Forms.Label();
            this.m_descTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_variableListComboBox
            // 
            this.m_variableListComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_variableListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_variableListComboBox.Location = new System.Drawing.Point(16, 80);
            this.m_variableListComboBox.Name = "m_variableListComboBox";
            this.m_variableListComboBox.Size = new System.Drawing.Size(232, 21);
            this.m_variableListComboBox.Sorted = true;
            this.m_variableListComboBox.TabIndex = 10;
            this.m_variableListComboBox.SelectedIndexChanged += new System.EventHandler(this.m_variableListComboBox_SelectedIndexChanged);
            // 
            // m_setValueButton
            // 
            this.m_setValueButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_setValueButton.Location = new System.Drawing.Point(16, 56);
            this.m_setValueButton.Name = "m_setValueButton";
            this.m_setValueButton.Size = new System.Drawing.Size(104, 24);
            this.m_setValueButton.TabIndex = 9;
            this.m_setValueButton.Tag = "SetValue";
            this.m_setValueButton.Text = "Set to Value of ";
            this.m_setValueButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckedChanged);
            // 
            // m_valueBox
            // 
            this.m_valueBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_valueBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_valueBox.ItemHeight = 13;
            this.m_valueBox.Location = new System.Drawing.Point(104, 16);
            this.m_valueBox.MaxDropDownItems = 20;
            this.m_valueBox.Name = "m_valueBox";
            this.m_valueBox.Size = new System.Drawing.Size(144, 21);
            this.m_valueBox.TabIndex = 8;
            this.m_valueBox.SelectedIndexChanged += new System.EventHandler(this.m_valueBox_SelectedIndexChanged);
            // 
            // m_valueButton
            // 
            this.m_valueButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_valueButton.Location = new System.Drawing.Point(16, 16);
            this.m_valueButton.Name = "m_valueButton";
            this.m_valueButton.Size = new System.Drawing.Size(80, 24);
            this.m_valueButton.TabIndex = 7;
            this.m_valueButton.Tag = "SetConst";
            this.m_valueButton.Text = "Set to Value";
            this.m_valueButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckedChanged);
            // 
            // m_descLabel
            // 
            this.m_descLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_descLabel.AutoSize = true;
            this.m_descLabel.Enabled = false;
            this.m_descLabel.Location = new System.Drawing.Point(13, 116);
            this.m_descLabel.Name = "m_descLabel";
            this.m_descLabel.Size = new System.Drawing.Size(60, 13);
            this.m_descLabel.TabIndex = 19;
            this.m_descLabel.Text = "Description";
            // 
            // m_descTextBox
            // 
            this.m_descTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_descTextBox.Location = new System.Drawing.Point(16, 135);
            this.m_descTextBox.Multiline = true;
            this.m_descTextBox.Name = "m_descTextBox";
            this.m_descTextBox.ReadOnly = true;
            this.m_descTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_descTextBox.Size = new System.Drawing.Size(232, 83);
            this.m_descTextBox.TabIndex = 20;
            // 
            // RoomCommandsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_descLabel);
            this.Controls.Add(this.m_descTextBox);
            this.Controls.Add(this.m_variableListComboBox);
            this.Controls.Add(this.m_setValueButton);
            this.Controls.Add(this.m_valueBox);
            this.Controls.Add(this.m_valueButton);
            this.Name = "RoomCommandsControl";
            this.Size = new System.Drawing.Size(264, 240);
            this.Load += new System.EventHandler(this.RoomCommandsControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region RoomItemComparer

		private class RoomItemComparer : IComparer
		{
			#region IComparer Members

			public int Compare(object x, object y)
			{
				// Starts at -1, so a throw while converting either object to text returns "less
				// than" instead of escaping the sort.
				int result = -1;
				try
				{
					// Uses the culture-sensitive string.Compare; for example, a room whose text is
					// Attic sorts before one whose text is Kitchen because the result is negative.
					result = string.Compare( x.ToString(), y.ToString() );
				}
				catch(Exception)
				{
				}
				return result;
			}

			#endregion

		}

		#endregion

	}
}
