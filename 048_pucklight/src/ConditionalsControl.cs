/*
 * Lets the user build a Puck driver conditional. The user picks an input in the combo box, chooses
 * on, off, LED color equal or LED color not equal, and can pick a color. Every radio click,
 * accepted color change and combo selection change calls getSelectedConditional and then
 * generateDirectorConditional. That builds a DriverConditional and raises CodeItemChanged with the
 * item type, an "If " or "While " description and the conditional's data. Load adds the two aux
 * entries, and the driver's buttonNameChanged callback places named entries at index plus
 * NUM_CONTACTS. The driver constructor subscribes to that callback and Dispose unsubscribes.
 */
namespace puck_light {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Quasario.Designer.Interfaces;
	using Quasario.Common;
	using Quasario.Designer.Controls;

	//================================================================================
	//  ConditionalsControl
	//  Purpose: This is the ConditionalsControl class exposed to the Quasario Conditional
	//													 Editor for the Puck driver.
	//================================================================================
    public class ConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl {
		#region Private members
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.GroupBox ButtonNumberGroupBox;
		private System.Windows.Forms.RadioButton isOnRB;
		private System.Windows.Forms.RadioButton isOffRB;
		private System.Windows.Forms.RadioButton colorEqRB;
		private System.Windows.Forms.RadioButton colorNeqRB;
		private System.Windows.Forms.ComboBox cbButtonSelect;
		private System.Windows.Forms.Label label3;
		private ImageButton LEDColorPickButton;

		/// <summary>
		/// Stays null when the parameterless designer constructor is used.
		/// </summary>
		private readonly Driver m_driver;
		private readonly Quasario.Designer.Interfaces.CodeItemType m_type;
		#endregion

		#region Event Registrations
		/// <summary>
		/// An Event when a CodeItem changes
		/// </summary>
		public event CodeItemChangedEventHandler CodeItemChanged;
		#endregion

		#region Constructors
		//***********************************************
		public ConditionalsControl() {
			// Used strictly to see the control in the window designer
			// Required for Windows.Forms Class Composition Designer support
			m_type = CodeItemType.Conditional;
			this.InitializeComponent();
		}

		//***********************************************
		public ConditionalsControl(Driver driver, CodeItemType type) {
			m_driver = driver;
			m_type = type;
			// Must be paired with the removal in Dispose so the driver stops calling into a
			// disposed control.
			m_driver.buttonNameChanged += new Driver.ButtonNameDelegate(buttonNameChangedEvent);
			// Required for Windows.Forms Class Composition Designer support
			this.InitializeComponent();
		}

		//***********************************************
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Guards the designer-constructed case, where no driver was ever subscribed.
			if (m_driver != null) {
				m_driver.buttonNameChanged -= new Driver.ButtonNameDelegate(buttonNameChangedEvent);
			}

			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConditionalsControl));
			this.ButtonNumberGroupBox = new System.Windows.Forms.GroupBox();
			this.colorNeqRB = new System.Windows.Forms.RadioButton();
			this.colorEqRB = new System.Windows.Forms.RadioButton();
			this.isOffRB = new System.Windows.Forms.RadioButton();
			this.isOnRB = new System.Windows.Forms.RadioButton();
			this.LEDColorPickButton = new Quasario.Designer.Controls.ImageButton();
			this.cbButtonSelect = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ButtonNumberGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonNumberGroupBox
			// 
			this.ButtonNumberGroupBox.Controls.Add(this.colorNeqRB);
			this.ButtonNumberGroupBox.Controls.Add(this.colorEqRB);
			this.ButtonNumberGroupBox.Controls.Add(this.isOffRB);
			this.ButtonNumberGroupBox.Controls.Add(this.isOnRB);
			this.ButtonNumberGroupBox.Controls.Add(this.LEDColorPickButton);
			this.ButtonNumberGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonNumberGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ButtonNumberGroupBox.Location = new System.Drawing.Point(127, 3);
			this.ButtonNumberGroupBox.Name = "ButtonNumberGroupBox";
			this.ButtonNumberGroupBox.Size = new System.Drawing.Size(144, 163);
			this.ButtonNumberGroupBox.TabIndex = 2;
			this.ButtonNumberGroupBox.TabStop = false;
			this.ButtonNumberGroupBox.Text = "Button LED";
			// 
			// colorNeqRB
			// 
			this.colorNeqRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.colorNeqRB.Location = new System.Drawing.Point(16, 112);
			this.colorNeqRB.Name = "colorNeqRB";
			this.colorNeqRB.Size = new System.Drawing.Size(104, 24);
			this.colorNeqRB.TabIndex = 3;
			this.colorNeqRB.Text = "LED Color Not";
			this.colorNeqRB.Click += new System.EventHandler(this.processRadio_Click);
			// 
			// colorEqRB
			// 
			this.colorEqRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.colorEqRB.Location = new System.Drawing.Point(16, 88);
			this.colorEqRB.Name = "colorEqRB";
			this.colorEqRB.Size = new System.Drawing.Size(120, 24);
			this.colorEqRB.TabIndex = 2;
			this.colorEqRB.Text = "LED Color Equals";
			this.colorEqRB.Click += new System.EventHandler(this.processRadio_Click);
			// 
			// isOffRB
			// 
			this.isOffRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.isOffRB.Location = new System.Drawing.Point(16, 48);
			this.isOffRB.Name = "isOffRB";
			this.isOffRB.Size = new System.Drawing.Size(104, 24);
			this.isOffRB.TabIndex = 1;
			this.isOffRB.Text = "Is Off";
			this.isOffRB.Click += new System.EventHandler(this.processRadio_Click);
			// 
			// isOnRB
			// 
			this.isOnRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.isOnRB.Location = new System.Drawing.Point(16, 24);
			this.isOnRB.Name = "isOnRB";
			this.isOnRB.Size = new System.Drawing.Size(104, 24);
			this.isOnRB.TabIndex = 0;
			this.isOnRB.Text = "Is On";
			this.isOnRB.Click += new System.EventHandler(this.processRadio_Click);
			// 
			// LEDColorPickButton
			// 
			this.LEDColorPickButton.BackColor = System.Drawing.Color.White;
			this.LEDColorPickButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("LEDColorPickButton.DisabledImage")));
			this.LEDColorPickButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.LEDColorPickButton.HotImage = ((System.Drawing.Image)(resources.GetObject("LEDColorPickButton.HotImage")));
			this.LEDColorPickButton.Location = new System.Drawing.Point(48, 136);
			this.LEDColorPickButton.Name = "LEDColorPickButton";
			this.LEDColorPickButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("LEDColorPickButton.NormalImage")));
			this.LEDColorPickButton.PressedImage = null;
			this.LEDColorPickButton.Size = new System.Drawing.Size(20, 20);
			this.LEDColorPickButton.TabIndex = 4;
			this.LEDColorPickButton.UseVisualStyleBackColor = false;
			this.LEDColorPickButton.Click += new System.EventHandler(this.LEDColorButton_click);
			// 
			// cbButtonSelect
			// 
			this.cbButtonSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbButtonSelect.FormattingEnabled = true;
			this.cbButtonSelect.Location = new System.Drawing.Point(0, 21);
			this.cbButtonSelect.Name = "cbButtonSelect";
			this.cbButtonSelect.Size = new System.Drawing.Size(121, 21);
			this.cbButtonSelect.TabIndex = 1;
			this.cbButtonSelect.SelectedIndexChanged += new System.EventHandler(this.cbButtonSelect_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(3, 3);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(92, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Conditions For:";
			// 
			// ConditionalsControl
			// 
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(273, 169);
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cbButtonSelect);
			this.Controls.Add(this.ButtonNumberGroupBox);
			this.Name = "ConditionalsControl";
			this.Size = new System.Drawing.Size(273, 169);
			this.Load += new System.EventHandler(this.ConditionalsControl_Load);
			this.ButtonNumberGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        #region Event Handlers
		/// <summary>
		/// Selects "Is On" and fills the two aux entries before asking the driver for its
		/// properties.
		/// </summary>
		private void ConditionalsControl_Load(object sender, System.EventArgs e) {
			isOnRB.Checked = true;
			cbButtonSelect.Items.Add("Aux 1");
			cbButtonSelect.Items.Add("Aux 2");
			m_driver.GetProperties();
			return;
		}

		// Callback when button name changes
		public void buttonNameChangedEvent(int index, string name) {
			// The driver may raise the event from another thread, so BeginInvoke re-posts the same
			// call with the same arguments onto the control's thread and returns at once.
			if (this.InvokeRequired) {
				// Simply reschedule with same function as delegate
				this.BeginInvoke(new Driver.ButtonNameDelegate(buttonNameChangedEvent), index, name);
				return;
			}
			// If we get here, we're on proper thread, everything's cool
			while (cbButtonSelect.Items.Count <= index+m_driver.NUM_CONTACTS) {
				cbButtonSelect.Items.Add(string.Empty);
			}
			cbButtonSelect.Items[index+m_driver.NUM_CONTACTS] = name.Trim();
		}

		//*******************************************
		private string Prepend(Quasario.Common.Driver.DriverConditional conditional) {
			// Only CodeItemType.Condition gets "While "; every other type gets "If ".
			return (this.m_type == CodeItemType.Condition ? "While " : "If ") +
				conditional.RawDescription;
		}

		// Generate our special conditional for On/Off and color
		private void generateDirectorConditional(PuckConditionals cndl) {
			Quasario.Common.Driver.DriverConditional newDC = null;
			Color cl = LEDColorPickButton.BackColor;
			// Named colors show their name. Other colors use Color.ToString for the description,
			// while the COLOR parameter comes from the driver's colorToString.
			string colorName = cl.IsNamedColor ? cl.Name : cl.ToString();
			string colorString = m_driver.colorToString(cl);
			int buttonIndex = cbButtonSelect.SelectedIndex;
			// SelectedIndex is -1 while nothing is selected, and indexing Items with it would
			// throw.
			if (buttonIndex < 0) {	//awkward to stop it from throwing an exception before the buttons get loaded
				return;
			}
			// All four cases use the selected combo text in the description; only the two color
			// cases add a COLOR parameter.
			switch (cndl) {
				case PuckConditionals.OFF:
					newDC = new Quasario.Common.Driver.DriverConditional(cndl.ToString(), "Button NAME: " + cbButtonSelect.Items[buttonIndex] + " is off",
						cndl.ToString());
					break;
				case PuckConditionals.ON:
					newDC = new Quasario.Common.Driver.DriverConditional(cndl.ToString(), "Button NAME: " + cbButtonSelect.Items[buttonIndex] + " is on",
						cndl.ToString());
					break;
				case PuckConditionals.COLOR_EQUAL:
					newDC = new Quasario.Common.Driver.DriverConditional(cndl.ToString(), "Button NAME: " + cbButtonSelect.Items[buttonIndex] + " LED color is equal to " + colorName,
						cndl.ToString());
					newDC.AddStaticParameter("COLOR", "STRING", colorString);
					break;
				case PuckConditionals.COLOR_NOT_EQUAL:
					newDC = new Quasario.Common.Driver.DriverConditional(cndl.ToString(), "Button NAME: " + cbButtonSelect.Items[buttonIndex] + " LED color is not equal to " + colorName,
						cndl.ToString());
					newDC.AddStaticParameter("COLOR", "STRING", colorString);
					break;
			}
			// now adjust the button index if aux button is selected
			// aux buttons are indices 0 and 1
			string buttonParamName = m_driver.propToString(ButtonProperties.BUTTON_NUMBER);
			// Indices below NUM_CONTACTS keep their value and use the CONTACT_NUMBER name. Others
			// are shifted down and use BUTTON_NUMBER; for example, with NUM_CONTACTS 2, selection
			// 3 becomes button 1.
			if (buttonIndex < m_driver.NUM_CONTACTS) {
				// contact input selected
				buttonParamName = m_driver.propToString(ContactProperties.CONTACT_NUMBER);
			}
			else {
				buttonIndex = buttonIndex-m_driver.NUM_CONTACTS;
			}				
			// With no subscriber nothing is raised, and the index parameter is not added either.
			if (newDC != null && CodeItemChanged != null) {
				newDC.AddStaticParameter(buttonParamName, "INT", buttonIndex.ToString());
				string prependedDescription = this.Prepend(newDC);
				CodeItemChanged(this.m_type, prependedDescription, newDC.Data);     
			}
		}

		/// <summary>
		/// Checks the radios in order and falls back to COLOR_NOT_EQUAL when none of the first
		/// three is checked.
		/// </summary>
		private PuckConditionals getSelectedConditional() {
			if (isOnRB.Checked == true) {
				return PuckConditionals.ON;
			}
			else if (isOffRB.Checked == true) {
				return PuckConditionals.OFF;
			}
			else if (colorEqRB.Checked == true) {
				return PuckConditionals.COLOR_EQUAL;
			}
			else {
				return PuckConditionals.COLOR_NOT_EQUAL;
			}
		}
		#endregion
		private void LEDColorButton_click(object sender, System.EventArgs e) {
			// The conditional is regenerated only when the picker returns a different color, so
			// cancelling or re-choosing the same color raises nothing.
			Color newColor = Utility.getNewColor(LEDColorPickButton.BackColor);
			if (newColor != LEDColorPickButton.BackColor) {
				LEDColorPickButton.BackColor = newColor;
				PuckConditionals cndl = this.getSelectedConditional();
				this.generateDirectorConditional(cndl);
			}
		}
		private void processRadio_Click(object sender, System.EventArgs e) {
			PuckConditionals cndl = this.getSelectedConditional();
			this.generateDirectorConditional(cndl);
		}
		private void cbButtonSelect_SelectedIndexChanged(object sender, System.EventArgs e) {
			PuckConditionals cndl;
			// Indices 0 and 1 disable the color radios and picker; any index above them enables
			// them.
			if (cbButtonSelect.SelectedIndex > 1) {
				// button is non-contact, enable buttons for colors,
				enableNonContactOptions();
				cndl = this.getSelectedConditional();
				this.generateDirectorConditional(cndl);
			} else {
				disableNonContactOptions();
				// A disabled color radio could remain checked, so the selection is forced to "Is
				// On" before regenerating.
				if (colorEqRB.Checked == true || colorNeqRB.Checked == true) {
					// turn on button on if equals or not equals is selected, not allowed to choose contact and be off
					// if you choose color, can't be off...
					isOnRB.Checked = true;
				}
				cndl = this.getSelectedConditional();
				this.generateDirectorConditional(cndl);
			}
		}
		private void disableNonContactOptions() {
			colorEqRB.Enabled = false;
			colorNeqRB.Enabled = false;
			LEDColorPickButton.Enabled = false;
		}

		private void enableNonContactOptions() {
			colorEqRB.Enabled = true;
			colorNeqRB.Enabled = true;
			LEDColorPickButton.Enabled = true;
			return;
		}

	}
}
