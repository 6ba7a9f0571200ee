using System;
using System.Windows.Forms;

using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;

namespace av_gen
{
	/// <summary>
	/// Binds one programmable button's radio buttons, combo box and help text to its
	/// ProgrammableButton. Edits stay in the controls until UpdateButtonStatus copies them back to
	/// the button.
	/// </summary>
	public class ProgramButtonGroup
	{
		private RadioButton m_NoneButton;
		private RadioButton m_CodeButton;
		private RadioButton m_MacroButton;
		private ComboBox m_ComboBox;
		private TextBox m_HelpTextBox;
		private Label m_ChangedIndicator;

		private ProgrammableButton m_ButtonInfo;
		private CommandCodeList m_CodeList;
		private CommandCodeMacroList m_MacroList;

		private ProgrammableButton.ProgrammingStatus m_VisibleStatus;

		private bool m_HasChanged;
		private CommandCode m_CurrentSelectedCode;
		private CommandCodeMacro m_CurrentSelectedMacro;

		private bool m_Initializing;

		public ProgramButtonGroup(RadioButton NoneButton, RadioButton CodeButton, RadioButton MacroButton, ComboBox ComboBox, TextBox HelpTextBox, Label ChangedIndicator, ProgrammableButton ButtonInfo, CommandCodeList CodeList, CommandCodeMacroList MacroList)
		{
			m_NoneButton = NoneButton;
			m_CodeButton = CodeButton;
			m_MacroButton = MacroButton;
			m_ComboBox = ComboBox;
			m_HelpTextBox = HelpTextBox;
			m_ChangedIndicator = ChangedIndicator;

			m_ButtonInfo = ButtonInfo;
			m_CodeList = CodeList;
			m_MacroList = MacroList;

			m_VisibleStatus = ProgrammableButton.ProgrammingStatus.NONE;

			m_HasChanged = false;
			m_Initializing = false;
		}

		public void InitializeGroup()
		{
			// Suppresses the changed indicator while the controls are being set up. Setting
			// Checked and SelectedItem can raise the form's change handlers, which set HasChanged.
			m_Initializing = true;

			// No state
			m_NoneButton.Checked = false;
			m_CodeButton.Checked = false;
			m_MacroButton.Checked = false;

			// Text boxes off
			m_ComboBox.Enabled = false;
			m_HelpTextBox.Enabled = false;

			// Initialize the visible state to the current state of the button
			m_VisibleStatus = m_ButtonInfo.CurrentProgrammingStatus;

			// Changed indicator is off
			m_ChangedIndicator.Visible = false;
			// The counts below only ever disable these radio buttons and never re-enable them. A
			// list that grows later leaves its option off until the button is enabled elsewhere.
			m_HasChanged = false;

			// Is there code that can be changed?
			if (m_CodeList.Count == 0)
			{
				m_CodeButton.Enabled = false;
			}

			// Is there macros that can be run?
			if (m_MacroList.Count == 0)
			{
				m_MacroButton.Enabled = false;
			}

			// We get bad GUI results if we dont set the radio buttons AND populate the list!!!
			switch (m_VisibleStatus)
			{
				case ProgrammableButton.ProgrammingStatus.NONE:
					m_NoneButton.Checked = true;
					// Get rid of any unsaved selections
					m_CurrentSelectedCode = null;
					m_CurrentSelectedMacro = null;
					break;
				case ProgrammableButton.ProgrammingStatus.CODE:
					m_CodeButton.Checked = true;
					m_ComboBox.Enabled = true;
					m_HelpTextBox.Enabled = true;
					// Clear the code list and load the code list
					ClearList();
					LoadCodeList();
					break;
				case ProgrammableButton.ProgrammingStatus.MACRO:
					m_MacroButton.Checked = true;
					m_ComboBox.Enabled = true;
					m_HelpTextBox.Enabled = true;
					// Clear the macro list and load the macro list
					ClearList();
					LoadMacroList();
					break;
			}

			m_HasChanged = false;
			m_Initializing = false;
		}

		public bool HasChanged 
		{
			get
			{ 
				return m_HasChanged; 
			}
			set
			{
				// The visible condition only matters if we are done initializing the pair
				m_HasChanged = value;

				// During InitializeGroup the flag is still recorded but the indicator is left
				// hidden. InitializeGroup then resets both to false.
				if (!m_Initializing)
				{
					m_ChangedIndicator.Visible = m_HasChanged;
				}
			}
		}

		public void HandleNONEButton()
		{
			if (m_VisibleStatus != ProgrammableButton.ProgrammingStatus.NONE)
			{
				// Clear the current list, delete any current selections, and disable the controls
				ClearList();
				m_ComboBox.Enabled = false;
				m_HelpTextBox.Enabled = false;

				// Remember the changes to the button
				m_VisibleStatus = ProgrammableButton.ProgrammingStatus.NONE;
				m_CurrentSelectedCode = null;
				m_CurrentSelectedMacro = null;
				HasChanged = true;
			}
		}

		public void HandleCODEButton()
		{
			if (m_VisibleStatus != ProgrammableButton.ProgrammingStatus.CODE)
			{
				m_ComboBox.Enabled = true;
				m_HelpTextBox.Enabled = true;
				ClearList();
				// ClearList already nulls both selections, and LoadCodeList then picks a code.
				// This line changes nothing, but it keeps the code path symmetric with the macro
				// handler.
				m_CurrentSelectedMacro = null;

				// The status must be set before loading. Loading changes the selection, and the
				// selection handler switches on m_VisibleStatus.
				m_VisibleStatus = ProgrammableButton.ProgrammingStatus.CODE;
				LoadCodeList();

				HasChanged = true;
			}
		}

		public void HandleMACROButton()
		{
			if (m_VisibleStatus != ProgrammableButton.ProgrammingStatus.MACRO)
			{
				m_ComboBox.Enabled = true;
				m_HelpTextBox.Enabled = true;
				ClearList();
				m_CurrentSelectedCode = null;

				m_VisibleStatus = ProgrammableButton.ProgrammingStatus.MACRO;
				LoadMacroList();

				HasChanged = true;
			}
		}

		public void HandleSelectionChange()
		{
			// This routine is a bit tricky... you would think that we would be able to check for item modifications
			// but if we just clicked on an item, the comparison works, but when we click on a different item, we might
			// get a false negative.  So, use the value type combobox and the status to determine 
			switch (m_VisibleStatus)
			{
				case ProgrammableButton.ProgrammingStatus.CODE:
					// SelectedItem is dereferenced here, so this must only run while the combo box
					// holds a selection. Equals is called on the item, so a null current selection
					// just compares unequal.
					if (!m_ComboBox.SelectedItem.Equals(m_CurrentSelectedCode))
					{
						m_CurrentSelectedCode = m_ComboBox.SelectedItem as CommandCode;
						m_HelpTextBox.Text = m_CurrentSelectedCode.Name;
					}
					break;
				case ProgrammableButton.ProgrammingStatus.MACRO:
					if (!m_ComboBox.SelectedItem.Equals(m_CurrentSelectedMacro))
					{
						m_CurrentSelectedMacro = m_ComboBox.SelectedItem as CommandCodeMacro;
						m_HelpTextBox.Text = m_CurrentSelectedMacro.DisplayName;
					}
					break;
				case ProgrammableButton.ProgrammingStatus.NONE:
					// Should never happen
					break;
			}

			// We definitely have changed
			HasChanged = true;
		}

		public void HandleHelpTextChange()
		{
			HasChanged = true;
		}

		private void ClearList()
		{
			// No selections..
			m_CurrentSelectedCode = null;
			m_CurrentSelectedMacro = null;

			m_ComboBox.Items.Clear();
			m_ComboBox.Invalidate();
		}

		private void LoadCodeList()
		{
			// With an empty list the combo box stays empty and no code is selected.
			// UpdateButtonStatus then keeps the button's code in CODE state.
			if (m_CodeList.Count > 0)
			{
				m_CurrentSelectedCode = null;

				// Load the codes in and find the current selected one
				int currentCode = m_ButtonInfo.CurrentCodeNumber;
				foreach (CommandCode code in m_CodeList.Values)
				{
					m_ComboBox.Items.Add(code);
					if (code.ID == currentCode)
					{
						m_CurrentSelectedCode = code;
					}
				}

				if (m_CurrentSelectedCode != null)
				{
					// We are showing an existing code
					m_ComboBox.SelectedItem = m_CurrentSelectedCode;
					m_HelpTextBox.Text = m_ButtonInfo.CurrentHelpString;
				}
				else
				{
					// Use the first code in the list and update the button
					m_ComboBox.SelectedIndex = 0;
					// The fallback selection is not written back to the button until
					// UpdateButtonStatus runs. The combo box was just filled and the count
					// checked, so index 0 exists.
					m_CurrentSelectedCode = m_ComboBox.Items[0] as CommandCode;
				}
			}
		}

		private void LoadMacroList()
		{
			// With an empty list no macro is selected. UpdateButtonStatus then keeps the button's
			// macro in MACRO state.
			if (m_MacroList.Count > 0)
			{
				string currentMacroName = m_ButtonInfo.CurrentMacroName;
				m_CurrentSelectedMacro = null;

				// Load the macros in and find the current selected one
				foreach (CommandCodeMacro macro in m_MacroList.Values)
				{
					m_ComboBox.Items.Add(macro);
					if (macro.Name == currentMacroName)
					{
						m_CurrentSelectedMacro = macro;
					}
				}

				if (m_CurrentSelectedMacro != null)
				{
					// We are showing an existing macro
					m_ComboBox.SelectedItem = m_CurrentSelectedMacro;
					m_HelpTextBox.Text = m_ButtonInfo.CurrentHelpString;
				}
				else
				{
					// Use the first macro in the list and update the button
					m_ComboBox.SelectedIndex = 0;
					m_CurrentSelectedMacro = m_ComboBox.Items[0] as CommandCodeMacro;
				}
			}
		}

		public void UpdateButtonStatus()
		{
			// The current status of the button is now visible.  (this may not be updated until they click a radio button)
			m_ButtonInfo.CurrentProgrammingStatus = m_VisibleStatus;

			// Make the button reflect the visible status
			switch (m_VisibleStatus)
			{
				case ProgrammableButton.ProgrammingStatus.NONE:
					m_ButtonInfo.CurrentCodeNumber = -1;
					m_ButtonInfo.CurrentCodeString = "";
					m_ButtonInfo.CurrentMacroName = "";
					m_ButtonInfo.CurrentHelpString = "";
					break;
				case ProgrammableButton.ProgrammingStatus.CODE:
					if (m_CurrentSelectedCode != null)
					{
						m_ButtonInfo.CurrentCodeNumber = m_CurrentSelectedCode.ID;
						m_ButtonInfo.CurrentCodeString = m_CurrentSelectedCode.Name;
					}
					m_ButtonInfo.CurrentMacroName = "";
					m_ButtonInfo.CurrentHelpString = m_HelpTextBox.Text;
					break;
				case ProgrammableButton.ProgrammingStatus.MACRO:
					m_ButtonInfo.CurrentCodeNumber = -1;
					m_ButtonInfo.CurrentCodeString = "";
					if (m_CurrentSelectedMacro != null)
					{
						m_ButtonInfo.CurrentMacroName = m_CurrentSelectedMacro.Name;
					}
					m_ButtonInfo.CurrentHelpString = m_HelpTextBox.Text;
					break;
			}

			// Everything is in synch, no changes are being made
			HasChanged = false;
		}
	}
}
