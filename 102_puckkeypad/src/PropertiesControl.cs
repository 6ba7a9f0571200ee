/*
 * A WinForms user control that shows and edits keypad device settings held by a Driver object:
 * button names, behaviors and colors, backlight color and levels, two contact inputs, and
 * read-only MAC and version text. The Driver constructor subscribes five driver events, and each
 * handler first moves itself onto the UI thread with BeginInvoke, then writes into the matching
 * controls. On Load the button list is filled and GetProperties is called. Nothing goes to the
 * device when a control is edited; each Set button reads its group's controls and pushes them
 * through a driver method. Dispose removes the event subscriptions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;


namespace puck_keypad

{
	public class PropertiesControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Assigned only by the Driver constructor. Load, the click handlers and the selection
		/// handler all use it without a null check, so the control must be built through that
		/// constructor.
		/// </summary>
		private Driver m_driver;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox NetworkGroupBox;
		private System.Windows.Forms.TextBox VersionTextBox;
		private System.Windows.Forms.TextBox MACTextBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button MaxBacklightSetBtn;
		private System.Windows.Forms.GroupBox contact2Grp;
		private System.Windows.Forms.RadioButton ledContactClosed2;
		private System.Windows.Forms.RadioButton ledContactOpen2;
		private System.Windows.Forms.RadioButton ledLoadOn2;
		private System.Windows.Forms.RadioButton ledLoadOff2;
		private System.Windows.Forms.RadioButton mngGeneric2;
		private System.Windows.Forms.RadioButton mngLoadToggle2;
		private System.Windows.Forms.RadioButton mngLoadOn2;
		private System.Windows.Forms.RadioButton mngLoadOff2;
		private System.Windows.Forms.Button contact2SetBtn;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.GroupBox backlightSettingsGrp;
		private System.Windows.Forms.Button BacklightColorSetBtn;
		private Quasario.Designer.Controls.ImageButton backlightColorBtn;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown maxBacklightUpDown;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown minBacklightUpDown;
		private System.Windows.Forms.Button MinBacklightSetBtn;
		private System.Windows.Forms.Button contact1SetBtn;
		private System.Windows.Forms.RadioButton mngGeneric1;
		private System.Windows.Forms.GroupBox contact1BehaviorGrp;
		private System.Windows.Forms.RadioButton mngLoadToggle1;
		private System.Windows.Forms.RadioButton mngLoadOn1;
		private System.Windows.Forms.RadioButton mngLoadOff1;
		private System.Windows.Forms.RadioButton ledLoadOff1;
		private System.Windows.Forms.CheckBox followBoundCheck;
		private System.Windows.Forms.RadioButton btnGeneric;
		private System.Windows.Forms.Button KeypadSetBtn;
		private System.Windows.Forms.RadioButton btnLoadToggle;
		private System.Windows.Forms.ComboBox cbButtonSelect;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.RadioButton btnLoadOn;
		private System.Windows.Forms.GroupBox keypadSettingsGrp;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton btnLoadOff;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox btnNameFld;
		private Quasario.Designer.Controls.ImageButton offColorBtn;
		private Quasario.Designer.Controls.ImageButton onColorBtn;
		private System.Windows.Forms.Label LabelColorOff;
		private System.Windows.Forms.Label LabelColorOn;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.RadioButton ledContactOpen1;
		private System.Windows.Forms.RadioButton ledLoadOn1;
		private System.Windows.Forms.RadioButton ledContactClosed1;
		private System.Windows.Forms.GroupBox contact1Grp;

		public PropertiesControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Chains to this() so that every control exists before any driver event can reach a
		/// handler. The subscriptions stay in place until Dispose removes them.
		/// </summary>
		public PropertiesControl(Driver driver) : this() 
		{
			m_driver                     = driver;
			m_driver.networkChanged     += new Driver.NetworkDelegate(networkSettings);
			m_driver.integerChanged     += new Driver.IntegerDelegate(integerChanged);
			m_driver.colorChanged       += new Driver.ColorDelegate(colorChanged);
			m_driver.buttonNameChanged  += new Driver.ButtonNameDelegate(buttonNameChanged);
			m_driver.contactChanged     += new Driver.ContactDelegate(contactChanged);
		}

		private void networkSettings(PuckProperties prop, string value)
		{
			// The driver may raise this on another thread. BeginInvoke queues the same call on the
			// UI thread and returns at once, and the queued call then finds InvokeRequired false.
			// Property values other than these two are ignored.
			if (this.InvokeRequired)
			{
				BeginInvoke(new Driver.NetworkDelegate(networkSettings), new Object[] { prop, value });
				return;
			}

			switch(prop)
			{
				case PuckProperties.firmware_version:
					VersionTextBox.Text = value;
					break;
				case PuckProperties.mac_address:
					MACTextBox.Text  = value;
					break;
			}
		}

		private void PropertiesControl_Load(object sender, EventArgs e)
		{
			// Get button names from driver
			int num_buttons = m_driver.NumButtons;
			// Items are added in driver order, so combo index i is button i. For example,
			// NumButtons 3 gives "Button 1" to "Button 3" at indices 0 to 2. buttonNameChanged,
			// integerChanged and setKeypadBtn_Click all index the list by that same number.
			for(int i = 0; i < num_buttons; ++i)
			{
				cbButtonSelect.Items.Add("Button " + (i+1));
			}

			// Called only after the list is filled, because SELECTED_BUTTON in integerChanged and
			// Items[index] in buttonNameChanged both need the item to exist.
			m_driver.GetProperties();

			// Disable LOAD selection for a prod without a load
			if (!m_driver.LoadAttached)
			{
				// Checking a radio button unchecks the others in its group box. Each Set handler
				// therefore sends GENERIC behavior and a CNT_CLOSED LED when no load is attached.
				btnLoadOn.Enabled = false;
				btnLoadOff.Enabled = false;
				btnLoadToggle.Enabled = false;
				btnGeneric.Checked = true;

				//contact1
				mngLoadOn1.Enabled = false;
				mngLoadOff1.Enabled = false;
				mngLoadToggle1.Enabled = false;
				mngGeneric1.Checked = true;

				//contact2
				mngLoadOn2.Enabled = false;
				mngLoadOff2.Enabled = false;
				mngLoadToggle2.Enabled = false;
				mngGeneric2.Checked = true;

				// Can't map load events to LEDs, default to contact closed
				ledLoadOn1.Enabled = false;
				ledLoadOff1.Enabled = false;
				ledContactClosed1.Checked = true;

				ledLoadOn2.Enabled = false;
				ledLoadOff2.Enabled = false;
				ledContactClosed2.Checked = true;
			}
		}

		private void ensureUpDownRange(NumericUpDown component, int value)
		{
			// NumericUpDown.Value throws when given a value outside Minimum..Maximum, so the value
			// is clamped first. With the designer Minimum of 1 and the default Maximum of 100, 0
			// becomes 1, 150 becomes 100 and 50 is kept.
			if((decimal)value > component.Maximum)
				value = (int)component.Maximum;
			else if((decimal)value < component.Minimum)
				value = (int)component.Minimum;
			component.Value = value;
		}


		public void contactChanged(int num, ContactInfo info)
		{
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new Driver.ContactDelegate(contactChanged), new object[]{num, info});
				return;
			}

			// num 0 selects the contact 1 radios and any other number selects contact 2. A
			// behavior or LED value outside the listed cases leaves the current radio checked.
			switch(info.behavior)
			{
				case ButtonBehavior.LOAD_ON:
					if (num == 0){mngLoadOn1.Checked = true;}
					else {mngLoadOn2.Checked = true;}
					break;
				case ButtonBehavior.LOAD_OFF:
					if (num == 0){mngLoadOff1.Checked = true;}
					else {mngLoadOff2.Checked = true;}
					break;
				case ButtonBehavior.TOGGLE:
					if (num == 0){mngLoadToggle1.Checked = true;}
					else {mngLoadToggle2.Checked = true;}
					break;
				case ButtonBehavior.GENERIC:
					if (num == 0){mngGeneric1.Checked = true;}
					else {mngGeneric2.Checked = true;}
					break;
			}

			switch(info.led)
			{
				case LEDBehavior.LOAD_ON:
					if (num == 0) {ledLoadOn1.Checked = true;}
					else {ledLoadOn2.Checked = true;}
					break;
				case LEDBehavior.LOAD_OFF:
					if (num == 0){ledLoadOff1.Checked = true;}
					else {ledLoadOff2.Checked = true;}
					break;
				case LEDBehavior.CNT_CLOSED:
					if (num == 0){ledContactClosed1.Checked = true;}
					else {ledContactClosed2.Checked = true;}
					break;
				case LEDBehavior.CNT_OPEN:
					if (num == 0){ledContactOpen1.Checked = true;}
					else ledContactOpen2.Checked = true;
					break;
			}
		}

		public void buttonNameChanged(int index, string name)
		{
			if(this.InvokeRequired == true)
			{
				this.BeginInvoke(new Driver.ButtonNameDelegate(buttonNameChanged), new object[]{index, name});
				return;
			}
			
			// index must fall within the items added in Load. The name is trimmed before display,
			// and a null name would fail at Trim.
			cbButtonSelect.Items[index] = name.Trim();
		}

		// Invoked when color is set from attributes
		public void colorChanged(PuckProperties prop, string value)
		{
			if(this.InvokeRequired == true)
			{
				this.BeginInvoke(new Driver.ColorDelegate(colorChanged), new object[]{prop, value});
				return;
			}
	
			// Only the backlight color is handled here. stringToColor turns the driver's text into
			// the swatch color, the reverse of colorToString in BacklightColorSetBtn_Click.
			if(prop == PuckProperties.BACKLIGHT_COLOR)
			{
				this.backlightColorBtn.BackColor = m_driver.stringToColor(value);
			}
		}

		// Invoked when an integer value is set from attributes
		public void integerChanged(PuckProperties prop, int value)
		{
			if(this.InvokeRequired == true)
			{
				this.BeginInvoke(new Driver.IntegerDelegate(integerChanged), new object[]{prop, value});
				return;
			}
			
			switch(prop)
			{
				case PuckProperties.MIN_BACKLIGHT_LVL:
					ensureUpDownRange(this.minBacklightUpDown, value);
					break;
				case PuckProperties.MAX_BACKLIGHT_LVL:
					ensureUpDownRange(this.maxBacklightUpDown, value);
					break;
				case PuckProperties.SELECTED_BUTTON:
					// Setting SelectedIndex to a new value raises SelectedIndexChanged. That runs
					// buttonSelectedChanged, which reloads the button fields and writes
					// selectedButton back to the driver. An index past the item count throws.
					cbButtonSelect.SelectedIndex = value;
					break;
			}
		}


		// Invoked when button on the on-screen color popup is clicked
		private void onColor_Click(object sender, System.EventArgs e)
		{
			// Only the swatch BackColor changes here. setKeypadBtn_Click reads it later, so the
			// color is sent only when Set is pressed.
			Color NewColor = Utility.getNewColor(onColorBtn.BackColor);
			onColorBtn.BackColor = NewColor;
		}

		private void offColor_Click(object sender, System.EventArgs e)
		{
			Color NewColor = Utility.getNewColor(offColorBtn.BackColor);
			offColorBtn.BackColor = NewColor;
		}

		private void backlightColor_Click(object sender, System.EventArgs e)
		{
			Color NewColor = Utility.getNewColor(backlightColorBtn.BackColor);
			backlightColorBtn.BackColor = NewColor;
		}

		// Invoked when a new button is selected
		private void buttonSelectedChanged(object sender, System.EventArgs e)
		{
			// Runs for both user and programmatic selection. It copies the driver's stored info
			// for the selected index into the name, follow-bound, color and behavior controls, and
			// records that index in the driver.
			ButtonInfo btnInfo = m_driver.GetButtonInfo(cbButtonSelect.SelectedIndex);
      
			m_driver.selectedButton = cbButtonSelect.SelectedIndex;
			btnNameFld.Text = btnInfo.name;
			followBoundCheck.Checked = btnInfo.FollowBoundColor;
			onColorBtn.BackColor = m_driver.stringToColor(btnInfo.onColor);
			offColorBtn.BackColor = m_driver.stringToColor(btnInfo.offColor);

			// A behavior outside the four cases leaves whichever radio was checked for the
			// previously selected button.
			switch(btnInfo.behavior)
			{
				case ButtonBehavior.LOAD_ON:
					btnLoadOn.Checked = true;
					break;
				case ButtonBehavior.LOAD_OFF:
					btnLoadOff.Checked = true;
					break;
				case ButtonBehavior.TOGGLE:
					btnLoadToggle.Checked = true;
					break;
				case ButtonBehavior.GENERIC:
					btnGeneric.Checked = true;
					break;
			}
		}


		private void setKeypadBtn_Click(object sender, System.EventArgs e)
		{
			int behavior;
			// The combo index is used directly as the driver's button index, matching the order in
			// which Load added the items.
			int selected_btn = cbButtonSelect.SelectedIndex;
			string name = btnNameFld.Text.Trim();
			bool followBound = followBoundCheck.Checked;
			
			string onColor  = m_driver.colorToString(onColorBtn.BackColor);
			string offColor = m_driver.colorToString(offColorBtn.BackColor);

			// Get selected mode
			if(btnLoadOn.Checked == true)
				behavior = (int)ButtonBehavior.LOAD_ON;
			else if(btnLoadOff.Checked == true)
				behavior = (int)ButtonBehavior.LOAD_OFF;
			else if(btnLoadToggle.Checked == true)
				behavior = (int)ButtonBehavior.TOGGLE;
			else
				behavior = (int)ButtonBehavior.GENERIC;
			
			// All fields of the selected button are sent in one call, even if only one of them
			// changed.
			m_driver.updateButton(selected_btn, name, followBound, onColor, offColor, (ButtonBehavior)behavior);

			// Only a non-empty trimmed name replaces the list text. If the name field is cleared,
			// the old label stays in the list while the empty name is still sent.
			if(name.Length > 0) cbButtonSelect.Items[selected_btn] = name;
		}

		private void BacklightColorSetBtn_Click(object sender, System.EventArgs e)
		{
			string color = m_driver.colorToString(backlightColorBtn.BackColor);
			// The color is sent in the string form produced by colorToString.
			m_driver.SendTextToDriver(PuckProperties.BACKLIGHT_COLOR, "COLOR", color);
		}

		private void MinBacklightSetBtn_Click(object sender, System.EventArgs e)
		{
			// Value is a decimal and the cast drops any fraction. Min and max are sent separately,
			// and nothing here checks that min is at most max.
			m_driver.SendNumberToDriver(PuckProperties.MIN_BACKLIGHT_LVL, "LEVEL", (int)(this.minBacklightUpDown.Value));
		}

		private void MaxBacklightSetBtn_Click(object sender, System.EventArgs e)
		{
			m_driver.SendNumberToDriver(PuckProperties.MAX_BACKLIGHT_LVL, "LEVEL", (int)(this.maxBacklightUpDown.Value));
		}

		private void contact1SetBtn_Click(object sender, System.EventArgs e)
		{
			ContactInfo info = new ContactInfo();

			// If no radio is checked, behavior and led keep whatever values the new ContactInfo
			// starts with.
			if(mngLoadOn1.Checked == true)
				info.behavior = ButtonBehavior.LOAD_ON;
			else if(mngLoadOff1.Checked == true)
				info.behavior = ButtonBehavior.LOAD_OFF;
			else if(mngLoadToggle1.Checked == true)
				info.behavior = ButtonBehavior.TOGGLE;
			else if(mngGeneric1.Checked == true)
				info.behavior = ButtonBehavior.GENERIC;

			if(ledLoadOn1.Checked == true)
				info.led = LEDBehavior.LOAD_ON;
			else if(ledLoadOff1.Checked == true)
				info.led = LEDBehavior.LOAD_OFF;
			else if(ledContactOpen1.Checked == true)
				info.led = LEDBehavior.CNT_OPEN;
			else if(ledContactClosed1.Checked == true)
				info.led = LEDBehavior.CNT_CLOSED;

			// Index 0 is the same contact that contactChanged shows in its num == 0 branch.
			m_driver.SendContactInfoToDriver(0, info);
		}

		private void contact2SetBtn_Click(object sender, System.EventArgs e)
		{
			ContactInfo info = new ContactInfo();

			if(mngLoadOn2.Checked == true)
				info.behavior = ButtonBehavior.LOAD_ON;
			else if(mngLoadOff2.Checked == true)
				info.behavior = ButtonBehavior.LOAD_OFF;
			else if(mngLoadToggle2.Checked == true)
				info.behavior = ButtonBehavior.TOGGLE;
			else if(mngGeneric2.Checked == true)
				info.behavior = ButtonBehavior.GENERIC;

			if(ledLoadOn2.Checked == true)
				info.led = LEDBehavior.LOAD_ON;
			else if(ledLoadOff2.Checked == true)
				info.led = LEDBehavior.LOAD_OFF;
			else if(ledContactOpen2.Checked == true)
				info.led = LEDBehavior.CNT_OPEN;
			else if(ledContactClosed2.Checked == true)
				info.led = LEDBehavior.CNT_CLOSED;

			// Index 1 is the same contact that contactChanged shows in its else branch.
			m_driver.SendContactInfoToDriver(1, info);
		}

		protected override void Dispose( bool disposing )
		{
      
			// Removing events handlers
			if (m_driver != null)
			{
				// Removing a new delegate instance works because delegate equality compares target
				// and method. This runs whether or not disposing is true, so later driver events
				// no longer reach this control.
				m_driver.networkChanged    -= new Driver.NetworkDelegate(networkSettings);
				m_driver.integerChanged    -= new Driver.IntegerDelegate(integerChanged);
				m_driver.colorChanged      -= new Driver.ColorDelegate(colorChanged);
				m_driver.buttonNameChanged -= new Driver.ButtonNameDelegate(buttonNameChanged);
				m_driver.contactChanged    -= new Driver.ContactDelegate(contactChanged);
			}

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs last, after the driver events are detached and the components are disposed.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesControl));
			this.NetworkGroupBox = new System.Windows.Forms.GroupBox();
			this.VersionTextBox = new System.Windows.Forms.TextBox();
			this.MACTextBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.MaxBacklightSetBtn = new System.Windows.Forms.Button();
			this.contact2Grp = new System.Windows.Forms.GroupBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.ledContactClosed2 = new System.Windows.Forms.RadioButton();
			this.ledContactOpen2 = new System.Windows.Forms.RadioButton();
			this.ledLoadOn2 = new System.Windows.Forms.RadioButton();
			this.ledLoadOff2 = new System.Windows.Forms.RadioButton();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.mngGeneric2 = new System.Windows.Forms.RadioButton();
			this.mngLoadToggle2 = new System.Windows.Forms.RadioButton();
			this.mngLoadOn2 = new System.Windows.Forms.RadioButton();
			this.mngLoadOff2 = new System.Windows.Forms.RadioButton();
			this.contact2SetBtn = new System.Windows.Forms.Button();
			this.backlightSettingsGrp = new System.Windows.Forms.GroupBox();
			this.BacklightColorSetBtn = new System.Windows.Forms.Button();
			this.backlightColorBtn = new Quasario.Designer.Controls.ImageButton();
			this.label2 = new System.Windows.Forms.Label();
			this.maxBacklightUpDown = new System.Windows.Forms.NumericUpDown();
			this.label16 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.minBacklightUpDown = new System.Windows.Forms.NumericUpDown();
			this.MinBacklightSetBtn = new System.Windows.Forms.Button();
			this.contact1SetBtn = new System.Windows.Forms.Button();
			this.mngGeneric1 = new System.Windows.Forms.RadioButton();
			this.contact1BehaviorGrp = new System.Windows.Forms.GroupBox();
			this.mngLoadToggle1 = new System.Windows.Forms.RadioButton();
			this.mngLoadOn1 = new System.Windows.Forms.RadioButton();
			this.mngLoadOff1 = new System.Windows.Forms.RadioButton();
			this.ledLoadOff1 = new System.Windows.Forms.RadioButton();
			this.followBoundCheck = new System.Windows.Forms.CheckBox();
			this.btnGeneric = new System.Windows.Forms.RadioButton();
			this.KeypadSetBtn = new System.Windows.Forms.Button();
			this.btnLoadToggle = new System.Windows.Forms.RadioButton();
			this.cbButtonSelect = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnLoadOn = new System.Windows.Forms.RadioButton();
			this.keypadSettingsGrp = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnLoadOff = new System.Windows.Forms.RadioButton();
			this.label6 = new System.Windows.Forms.Label();
			this.btnNameFld = new System.Windows.Forms.TextBox();
			this.offColorBtn = new Quasario.Designer.Controls.ImageButton();
			this.onColorBtn = new Quasario.Designer.Controls.ImageButton();
			this.LabelColorOff = new System.Windows.Forms.Label();
			this.LabelColorOn = new System.Windows.Forms.Label();
			this.ledContactClosed1 = new System.Windows.Forms.RadioButton();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.ledContactOpen1 = new System.Windows.Forms.RadioButton();
			this.ledLoadOn1 = new System.Windows.Forms.RadioButton();
			this.contact1Grp = new System.Windows.Forms.GroupBox();
			this.NetworkGroupBox.SuspendLayout();
			this.contact2Grp.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.backlightSettingsGrp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.maxBacklightUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.minBacklightUpDown)).BeginInit();
			this.contact1BehaviorGrp.SuspendLayout();
			this.keypadSettingsGrp.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.contact1Grp.SuspendLayout();
			this.SuspendLayout();
			// 
			// NetworkGroupBox
			// 
			this.NetworkGroupBox.Controls.Add(this.VersionTextBox);
			this.NetworkGroupBox.Controls.Add(this.MACTextBox);
			this.NetworkGroupBox.Controls.Add(this.label4);
			this.NetworkGroupBox.Controls.Add(this.label5);
			this.NetworkGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.NetworkGroupBox.Location = new System.Drawing.Point(3, 398);
			this.NetworkGroupBox.Name = "NetworkGroupBox";
			this.NetworkGroupBox.Size = new System.Drawing.Size(514, 88);
			this.NetworkGroupBox.TabIndex = 4;
			this.NetworkGroupBox.TabStop = false;
			this.NetworkGroupBox.Text = "Network";
			// 
			// VersionTextBox
			// 
			this.VersionTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.VersionTextBox.Location = new System.Drawing.Point(168, 46);
			this.VersionTextBox.MaxLength = 32;
			this.VersionTextBox.Name = "VersionTextBox";
			this.VersionTextBox.ReadOnly = true;
			this.VersionTextBox.Size = new System.Drawing.Size(112, 20);
			this.VersionTextBox.TabIndex = 3;
			// 
			// MACTextBox
			// 
			this.MACTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MACTextBox.Location = new System.Drawing.Point(8, 46);
			this.MACTextBox.MaxLength = 32;
			this.MACTextBox.Name = "MACTextBox";
			this.MACTextBox.ReadOnly = true;
			this.MACTextBox.Size = new System.Drawing.Size(112, 20);
			this.MACTextBox.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(8, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(33, 13);
			this.label4.TabIndex = 0;
			this.label4.Text = "MAC";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(168, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(53, 13);
			this.label5.TabIndex = 2;
			this.label5.Text = "Version:";
			// 
			// MaxBacklightSetBtn
			// 
			this.MaxBacklightSetBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.MaxBacklightSetBtn.Location = new System.Drawing.Point(220, 86);
			this.MaxBacklightSetBtn.Name = "MaxBacklightSetBtn";
			this.MaxBacklightSetBtn.Size = new System.Drawing.Size(40, 23);
			this.MaxBacklightSetBtn.TabIndex = 8;
			this.MaxBacklightSetBtn.Text = "Set";
			this.MaxBacklightSetBtn.Click += new System.EventHandler(this.MaxBacklightSetBtn_Click);
			// 
			// contact2Grp
			// 
			this.contact2Grp.Controls.Add(this.groupBox6);
			this.contact2Grp.Controls.Add(this.groupBox7);
			this.contact2Grp.Controls.Add(this.contact2SetBtn);
			this.contact2Grp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.contact2Grp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.contact2Grp.Location = new System.Drawing.Point(280, 214);
			this.contact2Grp.Name = "contact2Grp";
			this.contact2Grp.Size = new System.Drawing.Size(271, 178);
			this.contact2Grp.TabIndex = 3;
			this.contact2Grp.TabStop = false;
			this.contact2Grp.Text = "Contact 2";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.ledContactClosed2);
			this.groupBox6.Controls.Add(this.ledContactOpen2);
			this.groupBox6.Controls.Add(this.ledLoadOn2);
			this.groupBox6.Controls.Add(this.ledLoadOff2);
			this.groupBox6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox6.Location = new System.Drawing.Point(145, 19);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(119, 124);
			this.groupBox6.TabIndex = 1;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "LED Behavior";
			// 
			// ledContactClosed2
			// 
			this.ledContactClosed2.AutoSize = true;
			this.ledContactClosed2.Location = new System.Drawing.Point(6, 93);
			this.ledContactClosed2.Name = "ledContactClosed2";
			this.ledContactClosed2.Size = new System.Drawing.Size(111, 17);
			this.ledContactClosed2.TabIndex = 3;
			this.ledContactClosed2.Text = "Contact Closed";
			this.ledContactClosed2.UseVisualStyleBackColor = true;
			// 
			// ledContactOpen2
			// 
			this.ledContactOpen2.AutoSize = true;
			this.ledContactOpen2.Location = new System.Drawing.Point(6, 70);
			this.ledContactOpen2.Name = "ledContactOpen2";
			this.ledContactOpen2.Size = new System.Drawing.Size(103, 17);
			this.ledContactOpen2.TabIndex = 2;
			this.ledContactOpen2.Text = "Contact Open";
			this.ledContactOpen2.UseVisualStyleBackColor = true;
			// 
			// ledLoadOn2
			// 
			this.ledLoadOn2.AutoSize = true;
			this.ledLoadOn2.Location = new System.Drawing.Point(6, 24);
			this.ledLoadOn2.Name = "ledLoadOn2";
			this.ledLoadOn2.Size = new System.Drawing.Size(73, 17);
			this.ledLoadOn2.TabIndex = 0;
			this.ledLoadOn2.Text = "Load On";
			this.ledLoadOn2.UseVisualStyleBackColor = true;
			// 
			// ledLoadOff2
			// 
			this.ledLoadOff2.AutoSize = true;
			this.ledLoadOff2.Checked = true;
			this.ledLoadOff2.Location = new System.Drawing.Point(6, 47);
			this.ledLoadOff2.Name = "ledLoadOff2";
			this.ledLoadOff2.Size = new System.Drawing.Size(74, 17);
			this.ledLoadOff2.TabIndex = 1;
			this.ledLoadOff2.TabStop = true;
			this.ledLoadOff2.Text = "Load Off";
			this.ledLoadOff2.UseVisualStyleBackColor = true;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.mngGeneric2);
			this.groupBox7.Controls.Add(this.mngLoadToggle2);
			this.groupBox7.Controls.Add(this.mngLoadOn2);
			this.groupBox7.Controls.Add(this.mngLoadOff2);
			this.groupBox7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox7.Location = new System.Drawing.Point(6, 19);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(133, 124);
			this.groupBox7.TabIndex = 0;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Managed Behavior";
			// 
			// mngGeneric2
			// 
			this.mngGeneric2.AutoSize = true;
			this.mngGeneric2.Location = new System.Drawing.Point(6, 93);
			this.mngGeneric2.Name = "mngGeneric2";
			this.mngGeneric2.Size = new System.Drawing.Size(69, 17);
			this.mngGeneric2.TabIndex = 3;
			this.mngGeneric2.Text = "Generic";
			this.mngGeneric2.UseVisualStyleBackColor = true;
			// 
			// mngLoadToggle2
			// 
			this.mngLoadToggle2.AutoSize = true;
			this.mngLoadToggle2.Checked = true;
			this.mngLoadToggle2.Location = new System.Drawing.Point(6, 70);
			this.mngLoadToggle2.Name = "mngLoadToggle2";
			this.mngLoadToggle2.Size = new System.Drawing.Size(96, 17);
			this.mngLoadToggle2.TabIndex = 2;
			this.mngLoadToggle2.TabStop = true;
			this.mngLoadToggle2.Text = "Load Toggle";
			this.mngLoadToggle2.UseVisualStyleBackColor = true;
			// 
			// mngLoadOn2
			// 
			this.mngLoadOn2.AutoSize = true;
			this.mngLoadOn2.Location = new System.Drawing.Point(6, 24);
			this.mngLoadOn2.Name = "mngLoadOn2";
			this.mngLoadOn2.Size = new System.Drawing.Size(73, 17);
			this.mngLoadOn2.TabIndex = 0;
			this.mngLoadOn2.Text = "Load On";
			this.mngLoadOn2.UseVisualStyleBackColor = true;
			// 
			// mngLoadOff2
			// 
			this.mngLoadOff2.AutoSize = true;
			this.mngLoadOff2.Location = new System.Drawing.Point(6, 47);
			this.mngLoadOff2.Name = "mngLoadOff2";
			this.mngLoadOff2.Size = new System.Drawing.Size(74, 17);
			this.mngLoadOff2.TabIndex = 1;
			this.mngLoadOff2.Text = "Load Off";
			this.mngLoadOff2.UseVisualStyleBackColor = true;
			// 
			// contact2SetBtn
			// 
			this.contact2SetBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.contact2SetBtn.Location = new System.Drawing.Point(109, 149);
			this.contact2SetBtn.Name = "contact2SetBtn";
			this.contact2SetBtn.Size = new System.Drawing.Size(40, 23);
			this.contact2SetBtn.TabIndex = 2;
			this.contact2SetBtn.Text = "Set";
			this.contact2SetBtn.Click += new System.EventHandler(this.contact2SetBtn_Click);
			// 
			// backlightSettingsGrp
			// 
			this.backlightSettingsGrp.Controls.Add(this.MaxBacklightSetBtn);
			this.backlightSettingsGrp.Controls.Add(this.BacklightColorSetBtn);
			this.backlightSettingsGrp.Controls.Add(this.backlightColorBtn);
			this.backlightSettingsGrp.Controls.Add(this.label2);
			this.backlightSettingsGrp.Controls.Add(this.maxBacklightUpDown);
			this.backlightSettingsGrp.Controls.Add(this.label16);
			this.backlightSettingsGrp.Controls.Add(this.label1);
			this.backlightSettingsGrp.Controls.Add(this.minBacklightUpDown);
			this.backlightSettingsGrp.Controls.Add(this.MinBacklightSetBtn);
			this.backlightSettingsGrp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.backlightSettingsGrp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.backlightSettingsGrp.Location = new System.Drawing.Point(317, 3);
			this.backlightSettingsGrp.Name = "backlightSettingsGrp";
			this.backlightSettingsGrp.Size = new System.Drawing.Size(270, 117);
			this.backlightSettingsGrp.TabIndex = 1;
			this.backlightSettingsGrp.TabStop = false;
			this.backlightSettingsGrp.Text = "Snap-on Keypad Backlight Settings";
			// 
			// BacklightColorSetBtn
			// 
			this.BacklightColorSetBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BacklightColorSetBtn.Location = new System.Drawing.Point(220, 28);
			this.BacklightColorSetBtn.Name = "BacklightColorSetBtn";
			this.BacklightColorSetBtn.Size = new System.Drawing.Size(40, 23);
			this.BacklightColorSetBtn.TabIndex = 2;
			this.BacklightColorSetBtn.Text = "Set";
			this.BacklightColorSetBtn.Click += new System.EventHandler(this.BacklightColorSetBtn_Click);
			// 
			// backlightColorBtn
			// 
			this.backlightColorBtn.BackColor = System.Drawing.Color.White;
			this.backlightColorBtn.DisabledImage = null;
			this.backlightColorBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.backlightColorBtn.HotImage = ((System.Drawing.Image)(resources.GetObject("backlightColorBtn.HotImage")));
			this.backlightColorBtn.Image = ((System.Drawing.Image)(resources.GetObject("backlightColorBtn.Image")));
			this.backlightColorBtn.Location = new System.Drawing.Point(175, 29);
			this.backlightColorBtn.Name = "backlightColorBtn";
			this.backlightColorBtn.NormalImage = ((System.Drawing.Image)(resources.GetObject("backlightColorBtn.NormalImage")));
			this.backlightColorBtn.PressedImage = null;
			this.backlightColorBtn.Size = new System.Drawing.Size(20, 20);
			this.backlightColorBtn.TabIndex = 1;
			this.backlightColorBtn.UseVisualStyleBackColor = false;
			this.backlightColorBtn.Click += new System.EventHandler(this.backlightColor_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(59, 33);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(93, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Backlight Color";
			// 
			// maxBacklightUpDown
			// 
			this.maxBacklightUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.maxBacklightUpDown.Location = new System.Drawing.Point(158, 87);
			this.maxBacklightUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.maxBacklightUpDown.Name = "maxBacklightUpDown";
			this.maxBacklightUpDown.Size = new System.Drawing.Size(58, 20);
			this.maxBacklightUpDown.TabIndex = 7;
			this.maxBacklightUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label16.Location = new System.Drawing.Point(11, 62);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(140, 13);
			this.label16.TabIndex = 3;
			this.label16.Text = "Min Backlight Level (%)";
			this.label16.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(8, 91);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(143, 13);
			this.label1.TabIndex = 6;
			this.label1.Text = "Max Backlight Level (%)";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// minBacklightUpDown
			// 
			this.minBacklightUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.minBacklightUpDown.Location = new System.Drawing.Point(158, 58);
			this.minBacklightUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.minBacklightUpDown.Name = "minBacklightUpDown";
			this.minBacklightUpDown.Size = new System.Drawing.Size(58, 20);
			this.minBacklightUpDown.TabIndex = 4;
			this.minBacklightUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// 
			// MinBacklightSetBtn
			// 
			this.MinBacklightSetBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.MinBacklightSetBtn.Location = new System.Drawing.Point(220, 57);
			this.MinBacklightSetBtn.Name = "MinBacklightSetBtn";
			this.MinBacklightSetBtn.Size = new System.Drawing.Size(40, 23);
			this.MinBacklightSetBtn.TabIndex = 5;
			this.MinBacklightSetBtn.Text = "Set";
			this.MinBacklightSetBtn.Click += new System.EventHandler(this.MinBacklightSetBtn_Click);
			// 
			// contact1SetBtn
			// 
			this.contact1SetBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.contact1SetBtn.Location = new System.Drawing.Point(109, 149);
			this.contact1SetBtn.Name = "contact1SetBtn";
			this.contact1SetBtn.Size = new System.Drawing.Size(40, 23);
			this.contact1SetBtn.TabIndex = 2;
			this.contact1SetBtn.Text = "Set";
			this.contact1SetBtn.Click += new System.EventHandler(this.contact1SetBtn_Click);
			// 
			// mngGeneric1
			// 
			this.mngGeneric1.AutoSize = true;
			this.mngGeneric1.Location = new System.Drawing.Point(6, 93);
			this.mngGeneric1.Name = "mngGeneric1";
			this.mngGeneric1.Size = new System.Drawing.Size(69, 17);
			this.mngGeneric1.TabIndex = 3;
			this.mngGeneric1.Text = "Generic";
			this.mngGeneric1.UseVisualStyleBackColor = true;
			// 
			// contact1BehaviorGrp
			// 
			this.contact1BehaviorGrp.Controls.Add(this.mngGeneric1);
			this.contact1BehaviorGrp.Controls.Add(this.mngLoadToggle1);
			this.contact1BehaviorGrp.Controls.Add(this.mngLoadOn1);
			this.contact1BehaviorGrp.Controls.Add(this.mngLoadOff1);
			this.contact1BehaviorGrp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.contact1BehaviorGrp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.contact1BehaviorGrp.Location = new System.Drawing.Point(6, 19);
			this.contact1BehaviorGrp.Name = "contact1BehaviorGrp";
			this.contact1BehaviorGrp.Size = new System.Drawing.Size(133, 124);
			this.contact1BehaviorGrp.TabIndex = 0;
			this.contact1BehaviorGrp.TabStop = false;
			this.contact1BehaviorGrp.Text = "Managed Behavior";
			// 
			// mngLoadToggle1
			// 
			this.mngLoadToggle1.AutoSize = true;
			this.mngLoadToggle1.Checked = true;
			this.mngLoadToggle1.Location = new System.Drawing.Point(6, 70);
			this.mngLoadToggle1.Name = "mngLoadToggle1";
			this.mngLoadToggle1.Size = new System.Drawing.Size(96, 17);
			this.mngLoadToggle1.TabIndex = 2;
			this.mngLoadToggle1.TabStop = true;
			this.mngLoadToggle1.Text = "Load Toggle";
			this.mngLoadToggle1.UseVisualStyleBackColor = true;
			// 
			// mngLoadOn1
			// 
			this.mngLoadOn1.AutoSize = true;
			this.mngLoadOn1.Location = new System.Drawing.Point(6, 24);
			this.mngLoadOn1.Name = "mngLoadOn1";
			this.mngLoadOn1.Size = new System.Drawing.Size(73, 17);
			this.mngLoadOn1.TabIndex = 0;
			this.mngLoadOn1.Text = "Load On";
			this.mngLoadOn1.UseVisualStyleBackColor = true;
			// 
			// mngLoadOff1
			// 
			this.mngLoadOff1.AutoSize = true;
			this.mngLoadOff1.Location = new System.Drawing.Point(6, 47);
			this.mngLoadOff1.Name = "mngLoadOff1";
			this.mngLoadOff1.Size = new System.Drawing.Size(74, 17);
			this.mngLoadOff1.TabIndex = 1;
			this.mngLoadOff1.Text = "Load Off";
			this.mngLoadOff1.UseVisualStyleBackColor = true;
			// 
			// ledLoadOff1
			// 
			this.ledLoadOff1.AutoSize = true;
			this.ledLoadOff1.Location = new System.Drawing.Point(6, 47);
			this.ledLoadOff1.Name = "ledLoadOff1";
			this.ledLoadOff1.Size = new System.Drawing.Size(74, 17);
			this.ledLoadOff1.TabIndex = 1;
			this.ledLoadOff1.Text = "Load Off";
			this.ledLoadOff1.UseVisualStyleBackColor = true;
			// 
			// followBoundCheck
			// 
			this.followBoundCheck.AutoSize = true;
			this.followBoundCheck.Location = new System.Drawing.Point(169, 144);
			this.followBoundCheck.Name = "followBoundCheck";
			this.followBoundCheck.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.followBoundCheck.Size = new System.Drawing.Size(135, 17);
			this.followBoundCheck.TabIndex = 9;
			this.followBoundCheck.Text = "Follow Bound Color";
			this.followBoundCheck.UseVisualStyleBackColor = true;
			// 
			// btnGeneric
			// 
			this.btnGeneric.AutoSize = true;
			this.btnGeneric.Location = new System.Drawing.Point(6, 93);
			this.btnGeneric.Name = "btnGeneric";
			this.btnGeneric.Size = new System.Drawing.Size(69, 17);
			this.btnGeneric.TabIndex = 3;
			this.btnGeneric.Text = "Generic";
			this.btnGeneric.UseVisualStyleBackColor = true;
			// 
			// KeypadSetBtn
			// 
			this.KeypadSetBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.KeypadSetBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.KeypadSetBtn.Location = new System.Drawing.Point(214, 174);
			this.KeypadSetBtn.Name = "KeypadSetBtn";
			this.KeypadSetBtn.Size = new System.Drawing.Size(40, 23);
			this.KeypadSetBtn.TabIndex = 10;
			this.KeypadSetBtn.Text = "Set";
			this.KeypadSetBtn.Click += new System.EventHandler(this.setKeypadBtn_Click);
			// 
			// btnLoadToggle
			// 
			this.btnLoadToggle.AutoSize = true;
			this.btnLoadToggle.Location = new System.Drawing.Point(6, 70);
			this.btnLoadToggle.Name = "btnLoadToggle";
			this.btnLoadToggle.Size = new System.Drawing.Size(96, 17);
			this.btnLoadToggle.TabIndex = 2;
			this.btnLoadToggle.Text = "Load Toggle";
			this.btnLoadToggle.UseVisualStyleBackColor = true;
			// 
			// cbButtonSelect
			// 
			this.cbButtonSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbButtonSelect.FormattingEnabled = true;
			this.cbButtonSelect.Location = new System.Drawing.Point(112, 18);
			this.cbButtonSelect.Name = "cbButtonSelect";
			this.cbButtonSelect.Size = new System.Drawing.Size(121, 21);
			this.cbButtonSelect.TabIndex = 1;
			this.cbButtonSelect.SelectedIndexChanged += new System.EventHandler(this.buttonSelectedChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(11, 21);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(79, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Settings For:";
			// 
			// btnLoadOn
			// 
			this.btnLoadOn.AutoSize = true;
			this.btnLoadOn.Checked = true;
			this.btnLoadOn.Location = new System.Drawing.Point(6, 24);
			this.btnLoadOn.Name = "btnLoadOn";
			this.btnLoadOn.Size = new System.Drawing.Size(73, 17);
			this.btnLoadOn.TabIndex = 0;
			this.btnLoadOn.TabStop = true;
			this.btnLoadOn.Text = "Load On";
			this.btnLoadOn.UseVisualStyleBackColor = true;
			// 
			// keypadSettingsGrp
			// 
			this.keypadSettingsGrp.Controls.Add(this.groupBox2);
			this.keypadSettingsGrp.Controls.Add(this.label6);
			this.keypadSettingsGrp.Controls.Add(this.label3);
			this.keypadSettingsGrp.Controls.Add(this.followBoundCheck);
			this.keypadSettingsGrp.Controls.Add(this.KeypadSetBtn);
			this.keypadSettingsGrp.Controls.Add(this.cbButtonSelect);
			this.keypadSettingsGrp.Controls.Add(this.btnNameFld);
			this.keypadSettingsGrp.Controls.Add(this.offColorBtn);
			this.keypadSettingsGrp.Controls.Add(this.onColorBtn);
			this.keypadSettingsGrp.Controls.Add(this.LabelColorOff);
			this.keypadSettingsGrp.Controls.Add(this.LabelColorOn);
			this.keypadSettingsGrp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.keypadSettingsGrp.Location = new System.Drawing.Point(3, 3);
			this.keypadSettingsGrp.Name = "keypadSettingsGrp";
			this.keypadSettingsGrp.Size = new System.Drawing.Size(308, 205);
			this.keypadSettingsGrp.TabIndex = 0;
			this.keypadSettingsGrp.TabStop = false;
			this.keypadSettingsGrp.Text = "Snap-on Keypad Button Settings";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btnGeneric);
			this.groupBox2.Controls.Add(this.btnLoadToggle);
			this.groupBox2.Controls.Add(this.btnLoadOn);
			this.groupBox2.Controls.Add(this.btnLoadOff);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(11, 73);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(140, 124);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Managed Behavior";
			// 
			// btnLoadOff
			// 
			this.btnLoadOff.AutoSize = true;
			this.btnLoadOff.Location = new System.Drawing.Point(6, 47);
			this.btnLoadOff.Name = "btnLoadOff";
			this.btnLoadOff.Size = new System.Drawing.Size(74, 17);
			this.btnLoadOff.TabIndex = 1;
			this.btnLoadOff.Text = "Load Off";
			this.btnLoadOff.UseVisualStyleBackColor = true;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(11, 49);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(84, 13);
			this.label6.TabIndex = 2;
			this.label6.Text = "Button Name:";
			// 
			// btnNameFld
			// 
			this.btnNameFld.Location = new System.Drawing.Point(112, 46);
			this.btnNameFld.Name = "btnNameFld";
			this.btnNameFld.Size = new System.Drawing.Size(121, 20);
			this.btnNameFld.TabIndex = 3;
			// 
			// offColorBtn
			// 
			this.offColorBtn.BackColor = System.Drawing.Color.White;
			this.offColorBtn.DisabledImage = null;
			this.offColorBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.offColorBtn.HotImage = ((System.Drawing.Image)(resources.GetObject("offColorBtn.HotImage")));
			this.offColorBtn.Image = ((System.Drawing.Image)(resources.GetObject("offColorBtn.Image")));
			this.offColorBtn.Location = new System.Drawing.Point(262, 103);
			this.offColorBtn.Name = "offColorBtn";
			this.offColorBtn.NormalImage = ((System.Drawing.Image)(resources.GetObject("offColorBtn.NormalImage")));
			this.offColorBtn.PressedImage = null;
			this.offColorBtn.Size = new System.Drawing.Size(20, 20);
			this.offColorBtn.TabIndex = 8;
			this.offColorBtn.UseVisualStyleBackColor = false;
			this.offColorBtn.Click += new System.EventHandler(this.offColor_Click);
			// 
			// onColorBtn
			// 
			this.onColorBtn.BackColor = System.Drawing.Color.White;
			this.onColorBtn.DisabledImage = null;
			this.onColorBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.onColorBtn.HotImage = ((System.Drawing.Image)(resources.GetObject("onColorBtn.HotImage")));
			this.onColorBtn.Image = ((System.Drawing.Image)(resources.GetObject("onColorBtn.Image")));
			this.onColorBtn.Location = new System.Drawing.Point(262, 73);
			this.onColorBtn.Name = "onColorBtn";
			this.onColorBtn.NormalImage = ((System.Drawing.Image)(resources.GetObject("onColorBtn.NormalImage")));
			this.onColorBtn.PressedImage = null;
			this.onColorBtn.Size = new System.Drawing.Size(20, 20);
			this.onColorBtn.TabIndex = 6;
			this.onColorBtn.UseVisualStyleBackColor = false;
			this.onColorBtn.Click += new System.EventHandler(this.onColor_Click);
			// 
			// LabelColorOff
			// 
			this.LabelColorOff.BackColor = System.Drawing.Color.White;
			this.LabelColorOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelColorOff.Location = new System.Drawing.Point(166, 109);
			this.LabelColorOff.Name = "LabelColorOff";
			this.LabelColorOff.Size = new System.Drawing.Size(88, 23);
			this.LabelColorOff.TabIndex = 7;
			this.LabelColorOff.Text = "Off  Color";
			// 
			// LabelColorOn
			// 
			this.LabelColorOn.BackColor = System.Drawing.Color.White;
			this.LabelColorOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelColorOn.Location = new System.Drawing.Point(166, 79);
			this.LabelColorOn.Name = "LabelColorOn";
			this.LabelColorOn.Size = new System.Drawing.Size(88, 23);
			this.LabelColorOn.TabIndex = 5;
			this.LabelColorOn.Text = "On  Color";
			// 
			// ledContactClosed1
			// 
			this.ledContactClosed1.AutoSize = true;
			this.ledContactClosed1.Location = new System.Drawing.Point(6, 93);
			this.ledContactClosed1.Name = "ledContactClosed1";
			this.ledContactClosed1.Size = new System.Drawing.Size(111, 17);
			this.ledContactClosed1.TabIndex = 3;
			this.ledContactClosed1.Text = "Contact Closed";
			this.ledContactClosed1.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.ledContactClosed1);
			this.groupBox4.Controls.Add(this.ledContactOpen1);
			this.groupBox4.Controls.Add(this.ledLoadOn1);
			this.groupBox4.Controls.Add(this.ledLoadOff1);
			this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox4.Location = new System.Drawing.Point(145, 19);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(119, 124);
			this.groupBox4.TabIndex = 1;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "LED Behavior";
			// 
			// ledContactOpen1
			// 
			this.ledContactOpen1.AutoSize = true;
			this.ledContactOpen1.Location = new System.Drawing.Point(6, 70);
			this.ledContactOpen1.Name = "ledContactOpen1";
			this.ledContactOpen1.Size = new System.Drawing.Size(103, 17);
			this.ledContactOpen1.TabIndex = 2;
			this.ledContactOpen1.Text = "Contact Open";
			this.ledContactOpen1.UseVisualStyleBackColor = true;
			// 
			// ledLoadOn1
			// 
			this.ledLoadOn1.AutoSize = true;
			this.ledLoadOn1.Checked = true;
			this.ledLoadOn1.Location = new System.Drawing.Point(6, 24);
			this.ledLoadOn1.Name = "ledLoadOn1";
			this.ledLoadOn1.Size = new System.Drawing.Size(73, 17);
			this.ledLoadOn1.TabIndex = 0;
			this.ledLoadOn1.TabStop = true;
			this.ledLoadOn1.Text = "Load On";
			this.ledLoadOn1.UseVisualStyleBackColor = true;
			// 
			// contact1Grp
			// 
			this.contact1Grp.Controls.Add(this.groupBox4);
			this.contact1Grp.Controls.Add(this.contact1BehaviorGrp);
			this.contact1Grp.Controls.Add(this.contact1SetBtn);
			this.contact1Grp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.contact1Grp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.contact1Grp.Location = new System.Drawing.Point(3, 214);
			this.contact1Grp.Name = "contact1Grp";
			this.contact1Grp.Size = new System.Drawing.Size(271, 178);
			this.contact1Grp.TabIndex = 2;
			this.contact1Grp.TabStop = false;
			this.contact1Grp.Text = "Contact 1";
			// 
			// PropertiesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(591, 492);
			this.Controls.Add(this.contact2Grp);
			this.Controls.Add(this.backlightSettingsGrp);
			this.Controls.Add(this.keypadSettingsGrp);
			this.Controls.Add(this.contact1Grp);
			this.Controls.Add(this.NetworkGroupBox);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(591, 492);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			this.NetworkGroupBox.ResumeLayout(false);
			this.NetworkGroupBox.PerformLayout();
			this.contact2Grp.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.backlightSettingsGrp.ResumeLayout(false);
			this.backlightSettingsGrp.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.maxBacklightUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minBacklightUpDown)).EndInit();
			this.contact1BehaviorGrp.ResumeLayout(false);
			this.contact1BehaviorGrp.PerformLayout();
			this.keypadSettingsGrp.ResumeLayout(false);
			this.keypadSettingsGrp.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.contact1Grp.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
