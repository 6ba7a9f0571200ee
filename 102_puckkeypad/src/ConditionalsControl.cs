/*
 * A WinForms user control that lets the user build an "on", "off" or LED-color condition for one
 * contact or keypad button and hands the result to the host through CodeItemChanged. On Load it
 * fills the selector with the contact entries and one entry per button, then asks the driver for
 * its properties. The driver's buttonNameChanged event later replaces button labels with their
 * real names. Each radio click, color pick or selector change reads the chosen radio button and
 * rebuilds a DriverConditional from the current selections. The same control serves conditions and
 * loops; m_type only changes the "If "/"While " prefix and the type reported with each change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;

namespace puck_keypad
{
	public class ConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public event CodeItemChangedEventHandler CodeItemChanged;

		/// <summary>
		/// Null when the parameterless constructor is used; Dispose checks for this before
		/// unsubscribing.
		/// </summary>
		private readonly Driver m_driver;
		private readonly CodeItemType m_type;
		private GroupBox ButtonNumberGroupBox;
		private RadioButton isOnRB;
		private RadioButton isOffRB;
		private RadioButton colorEqRB;
		private RadioButton colorNeqRB;
		private ComboBox cbButtonSelect;
		private Label label3;
		private ImageButton LEDColorPickButton;

		public ConditionalsControl()
		{
			m_type = CodeItemType.Condition;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public ConditionalsControl(Driver driver, CodeItemType type)
		{
			m_driver = driver;
			m_type = type;
			// The driver's event list now holds a reference to this control; Dispose removes the
			// handler again.
			m_driver.buttonNameChanged += buttonNameChangedEvent;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();


		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (m_driver != null)
			{
				m_driver.buttonNameChanged -= buttonNameChangedEvent;
			}
			if (disposing && components != null)
			{

				components.Dispose();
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
			this.ButtonNumberGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ButtonNumberGroupBox.Location = new System.Drawing.Point(127, 3);
			this.ButtonNumberGroupBox.Name = "ButtonNumberGroupBox";
			this.ButtonNumberGroupBox.Size = new System.Drawing.Size(144, 164);
			this.ButtonNumberGroupBox.TabIndex = 2;
			this.ButtonNumberGroupBox.TabStop = false;
			this.ButtonNumberGroupBox.Text = "Button ";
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
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(3, 3);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(92, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Conditions For:";
			// 
			// ConditionalsControl
			// 
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(275, 169);
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cbButtonSelect);
			this.Controls.Add(this.ButtonNumberGroupBox);
			this.Name = "ConditionalsControl";
			this.Size = new System.Drawing.Size(275, 169);
			this.Load += new System.EventHandler(this.ConditionalsControl_Load);
			this.ButtonNumberGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void ConditionalsControl_Load(object sender, System.EventArgs e)
		{
			// Default choice; nothing is emitted yet because the selector has no selection, so
			// generateDirectorConditional returns early.
			isOnRB.Checked = true;
			//fill our combo box
			cbButtonSelect.Items.Add("Contact 1");
			// Selector layout is contacts first, then buttons: with NumButtons = 3 the items are
			// Contact 1, Contact 2, Button 1, Button 2, Button 3. The two contact entries must
			// match m_driver.NUM_CONTACTS, which the index arithmetic below relies on.
			cbButtonSelect.Items.Add("Contact 2");
			for (int x = 0; x < m_driver.NumButtons; x++)
			{
				cbButtonSelect.Items.Add("Button " + (x + 1));
			}
			// The return value is not used; the driver's replies arrive later through
			// OnDataFromDriver and rename the button entries via buttonNameChanged.
			m_driver.GetProperties();
		}
		public void buttonNameChangedEvent(int index, string name)
		{
			// The driver may raise this event off the UI thread, so the call is re-posted to the
			// control's thread and this invocation returns.
			if (InvokeRequired)
			{
				BeginInvoke(new Driver.ButtonNameDelegate(buttonNameChangedEvent), new object[] { index, name });
				return;
			}
			// Driver button indexes are shifted past the contact entries, e.g. driver index 0
			// becomes selector item 2.
			cbButtonSelect.Items[index + m_driver.NUM_CONTACTS] = name.Trim();
		}
		string Prepend(Quasario.Common.Driver.DriverConditional conditional)
		{
			return (m_type == CodeItemType.Loop ? "While " : "If ") + conditional.RawDescription;
		}
		void generateDirectorConditional(PuckConditionals cndl)
		{
			Quasario.Common.Driver.DriverConditional conditional = null;
			Color clr = LEDColorPickButton.BackColor;
			// Named colors show their name in the description, while colorVal is always six hex
			// digits, e.g. pure red gives "ff0000".
			string colorName = clr.IsNamedColor ? clr.Name : clr.ToString();
			string colorVal = m_driver.colorToString(clr);
			int buttonNum = cbButtonSelect.SelectedIndex;
			if (buttonNum < 0)
			{
				return;
			}
			switch (cndl)
			{
				case PuckConditionals.OFF:
				conditional = new Quasario.Common.Driver.DriverConditional(cndl.ToString(), "Button NAME: "+cbButtonSelect.Items[buttonNum]+" is off", cndl.ToString());
				break;

				case PuckConditionals.ON:
				conditional = new Quasario.Common.Driver.DriverConditional(cndl.ToString(), "Button NAME: "+cbButtonSelect.Items[buttonNum]+" is on", cndl.ToString());
				break;

				case PuckConditionals.COLOR_EQUAL:
				conditional = new Quasario.Common.Driver.DriverConditional(cndl.ToString(), "Button NAME: "+cbButtonSelect.Items[buttonNum]+" LED color is equal to " + colorName, cndl.ToString());
				conditional.AddStaticParameter("COLOR", "STRING", colorVal);
				break;

				case PuckConditionals.COLOR_NOT_EQUAL:
				conditional = new Quasario.Common.Driver.DriverConditional(cndl.ToString(), "Button NAME: "+cbButtonSelect.Items[buttonNum]+" LED color is not equal to " + colorName, cndl.ToString());
				conditional.AddStaticParameter("COLOR", "STRING", colorVal);
				break;

			}
			// Selector indexes map to a parameter name and number: index 1 gives CONTACT_NUMBER =
			// 1, and index 3 gives BUTTON_NUMBER = 3 - 2 = 1.
			string buttonParam = m_driver.propToString(ButtonProperties.BUTTON_NUMBER);
			if(buttonNum < m_driver.NUM_CONTACTS)
			{
				buttonParam = m_driver.propToString(ContactProperties.CONTACT_NUMBER);
			} else {
				buttonNum -= m_driver.NUM_CONTACTS;
			}
			// Without a subscriber nothing is sent, and the built conditional is discarded.
			if(conditional != null && CodeItemChanged != null)
			{
				conditional.AddStaticParameter(buttonParam, "INT", buttonNum.ToString());
				string description = Prepend(conditional);
				CodeItemChanged(m_type, description, conditional.Data);
			}

		}
		/// <summary>
		/// Checks run in order, so if no radio button is checked the result falls through to
		/// COLOR_NOT_EQUAL.
		/// </summary>
		private PuckConditionals getSelectedConditional()
		{
			if (isOnRB.Checked)
			{
				return PuckConditionals.ON;
			}
			if (isOffRB.Checked)
			{
				return PuckConditionals.OFF;
			}
			if (colorEqRB.Checked)
			{
				return PuckConditionals.COLOR_EQUAL;
			}
			return PuckConditionals.COLOR_NOT_EQUAL;
		}
		private void LEDColorButton_click(object sender, System.EventArgs e)
		{
			Color newColor = Quasario.Designer.Controls.Utility.getNewColor(this.LEDColorPickButton.BackColor);
			// If the picker returns the current color, no conditional is rebuilt.
			if (newColor != this.LEDColorPickButton.BackColor)
			{
				this.LEDColorPickButton.BackColor = newColor;
				PuckConditionals conditional = getSelectedConditional();
				generateDirectorConditional(conditional);
			}
		}

		/// <summary>
		/// Shared Click handler for all four radio buttons.
		/// </summary>
		private void processRadio_Click(object sender, System.EventArgs e)
		{
			PuckConditionals conditional = getSelectedConditional();
			generateDirectorConditional(conditional);
		}

		private void cbButtonSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only allow ON and OFF conditions for contact closures (i.e. indexes 0 and 1),
			// as there's no LED to check for the other conditions

			if (cbButtonSelect.SelectedIndex > 1)
			{
				// A button entry has an LED, so the color options become available again.
				enableNonContactOptions();
				PuckConditionals conditional = getSelectedConditional();
				generateDirectorConditional(conditional);
			} else {
				disableNonContactOptions();
				// Set the check back to On, since the default behavior changes if the combo box changes
				if (colorEqRB.Checked || colorNeqRB.Checked)
				{
					// Checking "Is On" clears the color radio buttons in the same group box, so
					// getSelectedConditional then returns ON for the contact.
					isOnRB.Checked = true;
				}
				PuckConditionals conditional = getSelectedConditional();
				generateDirectorConditional(conditional);
			}
		}

		private void disableNonContactOptions()
		{
			colorEqRB.Enabled = false;
			colorNeqRB.Enabled = false;
		}

		private void enableNonContactOptions()
		{
			colorEqRB.Enabled = true;
			colorNeqRB.Enabled = true;
		}
	}
}
