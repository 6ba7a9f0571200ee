/*
 * Shows and edits the settings of one puck device through a WinForms user control bound to a
 * Driver. The constructor subscribes six handlers to the driver's change events. Each handler
 * re-posts itself to the UI thread with BeginInvoke and then writes the reported value into the
 * matching controls. Edits stay local until a Set button is clicked; that handler reads the
 * controls and sends the value to the driver. On load the driver is asked for its properties, the
 * button list is filled, and for a non-dimmable device two groups are hidden and the layout is
 * moved up. Dispose removes the six subscriptions.
 */
using System.ComponentModel;
using Quasario.Designer.Controls;
using Microsoft.Win32;
using Quasario.Common;

namespace puck_light
{
	public class PropertiesControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Driver that supplies and receives every setting shown here. The parameterless
		/// constructor leaves it null, and the handlers below call it without checking, so only the
		/// Driver overload gives a working control.
		/// </summary>
		Driver m_driver = null;

		#region Windows Designer Vars
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBoxNetwork;
		private System.Windows.Forms.TextBox VersionTextBox;
		private System.Windows.Forms.TextBox MACTextBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button MaxBacklightSetBtn;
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
		private System.Windows.Forms.GroupBox contact1Grp;
		private System.Windows.Forms.GroupBox groupBoxEnergyInfo;
		private System.Windows.Forms.TextBox energyUsedTodayTxt;
		private System.Windows.Forms.TextBox energyUsedTxt;
		private System.Windows.Forms.TextBox curPwrTxt;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox minutesOnTodayTxt;
		private System.Windows.Forms.TextBox minutesOnTxt;
		private System.Windows.Forms.TextBox minuntesOffTxt;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.GroupBox groupBoxRampRate;
		private System.Windows.Forms.Button buttonHoldRampRateUp;
		private System.Windows.Forms.Button buttonHoldRampRateDown;
		private System.Windows.Forms.NumericUpDown numericUpDownRateDown;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.NumericUpDown numericUpDownRateUp;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.GroupBox groupBoxLoadProfile;
		private System.Windows.Forms.Button buttonSetMaxOnLevel;
		private System.Windows.Forms.NumericUpDown numericUpDownMaxOnLevel;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Button buttonSetColdStartTime;
		private System.Windows.Forms.NumericUpDown numericUpDownColdStartTime;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Button buttonSetColdStartLevel;
		private System.Windows.Forms.NumericUpDown numericUpDownColdStartLevel;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Button buttonSetMinOnLevel;
		private System.Windows.Forms.NumericUpDown numericUpDownMinOnLevel;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label dimmingModeLbl;
		private System.Windows.Forms.CheckBox managedLEDs;
		private System.Windows.Forms.Label engUsedTodayUnits;
		private System.Windows.Forms.Label engUsedUnits;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.GroupBox faultDetectGrp;
		private System.Windows.Forms.Button resetBtn;
		private System.Windows.Forms.TextBox faultStatusTxt;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.ComboBox virtualBtnCB;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button virtualColorSetBtn;
		private Quasario.Designer.Controls.ImageButton virtualColorBtn;
		private System.Windows.Forms.ComboBox cnt1BehaviorCB;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.ComboBox cnt1LEDBehaviorCB;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ComboBox cnt2LEDBehaviorCB;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.ComboBox cnt2BehaviorCB;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Button contact2SetBtn;
		private System.Windows.Forms.ComboBox cnt1TypeCB;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.ComboBox cnt2TypeCB;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Button bt_Reverse;
		private System.Windows.Forms.Button bt_Forward;
		private System.Windows.Forms.Button bt_Detect;
		private System.Windows.Forms.TextBox tb_DimmerMode;
		private System.Windows.Forms.Button convertBtn;
		#endregion

		#region Pack Auto-generated code
		public PropertiesControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Builds the controls first through this(), then keeps the driver and subscribes to its
		/// six change events. The subscriptions must come after InitializeComponent, because the
		/// handlers write into controls that it creates.
		/// </summary>
		public PropertiesControl(Driver driver)
			: this()
		{
			m_driver = driver;

			m_driver.faultChanged += new Driver.FaultDelegate(faultChanged);
			m_driver.networkChanged += new Driver.NetworkDelegate(networkSettings);
			m_driver.integerChanged += new Driver.IntegerDelegate(integerChanged);
			m_driver.colorChanged += new Driver.ColorDelegate(colorChanged);
			m_driver.buttonNameChanged += new Driver.ButtonNameDelegate(buttonNameChanged);
			m_driver.contactChanged += new Driver.ContactDelegate(contactChanged);
        }
        #endregion

        #region Network
        /// <summary>
        /// Driver events may be raised off the UI thread. BeginInvoke queues the same call on the
        /// control's thread and returns at once, and the early return stops the rest from running
        /// on the wrong thread. The same pattern opens every driver handler below.
        /// </summary>
        private void networkSettings(PuckProperties prop, string value)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Driver.NetworkDelegate(networkSettings), new object[] { prop, value });
                return;
            }

            // Only firmware version and MAC address are shown here; any other property reaching
            // this handler is ignored.
            switch (prop)
            {
                case PuckProperties.firmware_version:
                    VersionTextBox.Text = value;
                    break;
                case PuckProperties.mac_address:
                    MACTextBox.Text = value;
                    break;

            };
        }
        #endregion

        #region Main Control Events
        private void PropertiesControl_Load(object sender, System.EventArgs e)
		{
			// Asks the driver for the current property values, which come back through the
			// subscribed change events.
			m_driver.GetProperties();

			// Fills the selector with placeholder names "Button 1" to "Button N", one per driver
			// button. buttonNameChanged and setKeypadBtn_Click later overwrite these entries by
			// index, so the list must have an entry for every index they use.
			for (int i = 0; i < m_driver.NumButtons; i++)
			{
				cbButtonSelect.Items.Add("Button " + (i + 1));
			}

			// Check if dimming is enabled for this device
			if (!m_driver.Dimmable)
			{
				disableNonDimmableComponents();
			}
		}

		/// <summary>
		/// Hides the dimming-related settings for a device that can only switch on and off, and
		/// closes the gap they leave.
		/// </summary>
		private void disableNonDimmableComponents()
		{
			// Disable dimming mode configuration
			this.dimmingModeLbl.Enabled = false;
			this.tb_DimmerMode.Enabled = false;
			this.bt_Detect.Enabled = false;
			this.bt_Forward.Enabled = false;
			this.bt_Reverse.Enabled = false;

			// Disable On/Off control
			this.numericUpDownMinOnLevel.Value = 100;
			// The levels are set to full (100) and the cold start time to 0 before the groups are
			// disabled, so the controls hold on/off values rather than dimming values; 100 is
			// within the range of all three level boxes.
			this.numericUpDownMaxOnLevel.Value = 100;
			this.numericUpDownColdStartLevel.Value = 100;
			this.numericUpDownColdStartTime.Value = 0;

			// Disabling and hiding both the load profile group and the ramp rate group removes the
			// two stacked groups that sit between the fault row and the energy group.
			this.groupBoxLoadProfile.Enabled = false;
			this.groupBoxRampRate.Enabled = false;

			// Hide components
			this.groupBoxLoadProfile.Visible = false;
			this.groupBoxRampRate.Visible = false;

			// Move distance
			int distance = this.groupBoxEnergyInfo.Location.Y - this.groupBoxLoadProfile.Location.Y;

			// Move components
			this.groupBoxEnergyInfo.Location = new System.Drawing.Point(this.groupBoxEnergyInfo.Location.X, this.groupBoxEnergyInfo.Location.Y - distance);
			// All three controls below the removed groups move up by the same distance. Example
			// with the designer layout: energy Y 412 minus load profile Y 208 gives 204, so energy
			// moves to 208, network from 537 to 333 and the convert button from 631 to 427.
			this.groupBoxNetwork.Location = new System.Drawing.Point(this.groupBoxNetwork.Location.X, this.groupBoxNetwork.Location.Y - distance);
			this.convertBtn.Location = new System.Drawing.Point(this.convertBtn.Location.X, this.convertBtn.Location.Y - distance);

			// The control and its auto-scroll area shrink by the same distance, for example from a
			// height of 758 to 554. This keeps the scroll bars from reaching into the empty space
			// left at the bottom.
			System.Drawing.Size newSize = new System.Drawing.Size(this.Size.Width, this.Size.Height - distance);
			this.Size = newSize;
			this.AutoScrollMinSize = newSize;
		}

		// The following function make sure that the min level is not larger than the max..
		private void numericUpDownModuleMinOn_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Runs when the min-on box loses focus and pulls the minimum down to the maximum if it
			// was raised above it. Example: min 80 with max 50 becomes min 50. The partner handler
			// below clamps from the other side, so min never ends above max.
			decimal minValue = this.numericUpDownMinOnLevel.Value;
			decimal maxValue = this.numericUpDownMaxOnLevel.Value;
			if( minValue > maxValue)
				this.numericUpDownMinOnLevel.Value = maxValue;

		}

		// The following function make sure that the max level is not smaller..
		private void numericUpDownModuleMaxOn_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Mirror of the minimum check: a maximum lowered below the minimum is raised to it.
			// Example: max 20 with min 40 becomes max 40.
			decimal minValue = this.numericUpDownMinOnLevel.Value;
			decimal maxValue = this.numericUpDownMaxOnLevel.Value;
			if(maxValue < minValue)
				this.numericUpDownMaxOnLevel.Value = minValue;

		}
		/// <summary>
		/// The same min-not-above-max rule for the backlight levels, applied when the minimum box
		/// is left.
		/// </summary>
		private void minBacklightLvl_validating(object sender, System.ComponentModel.CancelEventArgs e) 
		{
			decimal minValue = this.minBacklightUpDown.Value;
			decimal maxValue = this.maxBacklightUpDown.Value;
			if (minValue > maxValue)
				this.minBacklightUpDown.Value = maxValue;
		}

		/// <summary>
		/// When the maximum backlight box is left and it is below the minimum, it is raised to the
		/// minimum.
		/// </summary>
		private void maxBacklightLvl_validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			decimal minValue = this.minBacklightUpDown.Value;
			decimal maxValue = this.maxBacklightUpDown.Value;
			if (minValue > maxValue)
				this.maxBacklightUpDown.Value = minValue;
		}


		/// <summary>
		/// NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside
		/// Minimum..Maximum. Driver values are therefore clamped before assignment, so a device
		/// value outside a box's range shows as the nearest limit instead of raising an exception
		/// inside the UI-thread callback.
		/// </summary>
		private void ensureUpDownRange(System.Windows.Forms.NumericUpDown component, int value)
		{
			if (value > component.Maximum)
				value = (int)component.Maximum;

			else if (value < component.Minimum)
				value = (int)component.Minimum;

			component.Value = value;
		}

		#endregion

		#region Driver Events
		/// <summary>
		/// Contact 0 fills the first set of combo boxes; any other number fills the second set.
		/// </summary>
		public void contactChanged(int num, ContactInfo info)
		{
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new Driver.ContactDelegate(contactChanged), new object[]{num, info});
				return;
			}

			System.Windows.Forms.ComboBox led = null, behavior = null, type = null;

			// Primary contact
			if(num == 0)
			{
				led = cnt1LEDBehaviorCB;
				behavior = cnt1BehaviorCB;
				type = cnt1TypeCB;
			}
			// Secondary Contact
			else
			{
				led = cnt2LEDBehaviorCB;
				behavior = cnt2BehaviorCB;
				type = cnt2TypeCB;
			}

			// Set LED behavior...
			led.SelectedIndex = (int)info.led;

			// Select on/off behavior
			switch(info.behavior)
			{
				case ButtonBehavior.LATCH_GENERIC:
					// The type is set before the behavior on purpose. Changing the type index
					// raises SelectedIndexChanged, which runs cnt1TypeChanged or cnt2TypeChanged
					// and makes the behavior list two entries long for latching or four for
					// momentary. Only then is the behavior index valid: latching 0/1 are Load
					// Toggle/Generic, momentary 0 to 3 are Load On, Load Off, Load Toggle,
					// Generic.
					type.SelectedIndex = 1;
					behavior.SelectedIndex = 1;
					break;
				case ButtonBehavior.LATCH_TOGGLE:
					type.SelectedIndex = 1;
					behavior.SelectedIndex = 0;
					break;

				case ButtonBehavior.GENERIC:
					type.SelectedIndex = 0;
					behavior.SelectedIndex = 3;
					break;
				case ButtonBehavior.TOGGLE:
					type.SelectedIndex = 0;
					behavior.SelectedIndex = 2;
					break;
				case ButtonBehavior.LOAD_OFF:
					type.SelectedIndex = 0;
					behavior.SelectedIndex = 1;
					break;
				case ButtonBehavior.LOAD_ON:
					type.SelectedIndex = 0;
					behavior.SelectedIndex = 0;
					break;

				// An unlisted behavior leaves all three boxes as they were, apart from the LED
				// index already set above.
				default:
					break;
			}
		}

		// Called by driver when button name changes
		public void buttonNameChanged(int index, string name)
		{
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new Driver.ButtonNameDelegate(buttonNameChanged), new object[]{index, name});
				return;
			}

			// Replaces the entry at the given index with the trimmed name. The index must be below
			// the number of entries added in PropertiesControl_Load, or the collection throws.
			cbButtonSelect.Items[index] = name.Trim();
		}

		public void colorChanged(PuckProperties prop, string value)
		{
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new Driver.ColorDelegate(colorChanged), new object[] {prop, value});
				return;
			}

			// Only the backlight color is handled; other color properties reaching this handler
			// are ignored.
			if(prop == PuckProperties.BACKLIGHT_COLOR)
			{
				backlightColorBtn.BackColor = m_driver.stringToColor(value);
			}
		}

		public void faultChanged(FaultConditions faults)
		{
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new Driver.FaultDelegate(faultChanged), new object[] {faults});
				return;
			}

			// Handle OK
			if(faults == FaultConditions.OK)
			{
				// With no fault the reset button is disabled and the status goes green; the early
				// return skips the fault text below.
				resetBtn.Enabled = false;
				faultStatusTxt.Text = "- - - OK - - -";
				faultStatusTxt.BackColor = System.Drawing.Color.Lime;
				return;
			}
			// Handle Fault Conditions....
			else
			{
				resetBtn.Enabled = true;
				faultStatusTxt.BackColor = System.Drawing.Color.Red;

				// Only one fault text is shown. The flags are tested in this order and the first
				// set flag wins. Example: OverWattage and ShortCircuit together show "Over
				// Wattage". A fault value with none of the four flags set shows "Error".
				if((faults & FaultConditions.OverTemperature) == FaultConditions.OverTemperature)
				{
					faultStatusTxt.Text = "Hardware Fault";
				}
				else if((faults & FaultConditions.OverWattage) == FaultConditions.OverWattage)
				{
					faultStatusTxt.Text = "Over Wattage";
				}
				else if((faults & FaultConditions.ShortCircuit) == FaultConditions.ShortCircuit)
				{
					faultStatusTxt.Text = "Short Circuit";
				}
				else if((faults & FaultConditions.MosfetFailure) == FaultConditions.MosfetFailure)
				{
					faultStatusTxt.Text = "Mosfet Failure";
				}
				else
				{
					faultStatusTxt.Text = "Error";
				}
			}
		}

		public void integerChanged(PuckProperties prop, int value)
		{
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new Driver.IntegerDelegate(integerChanged), new object[] {prop, value});
				return;
			}

			switch (prop)
			{
				case PuckProperties.MIN_BACKLIGHT_LVL:
					ensureUpDownRange(this.minBacklightUpDown, value);
					break;

				case PuckProperties.MAX_BACKLIGHT_LVL:
					ensureUpDownRange(this.maxBacklightUpDown, value);
					break;

				case PuckProperties.SELECTED_BUTTON:
					// Setting SelectedIndex raises SelectedIndexChanged, so buttonSelectedChanged
					// runs and loads that button's name, colors and behavior into the editor.
					cbButtonSelect.SelectedIndex = value;
					break;

				case PuckProperties.SELECTED_VIRTUAL_BUTTON:
					// Likewise runs virtualButtonChanged, which stores the index on the driver and
					// shows that slot's color.
					this.virtualBtnCB.SelectedIndex = value;
					break;

				case PuckProperties.START_ON_CHANGED:
					ensureUpDownRange(this.numericUpDownColdStartLevel, value);
					break;

				case PuckProperties.START_TIME_CHANGED:
					ensureUpDownRange(this.numericUpDownColdStartTime, value);
					break;

				case PuckProperties.DIMMING_MODE:
					// The event value is not used here; the text comes from the driver's
					// DimmingModeString.
					tb_DimmerMode.Text = m_driver.DimmingModeString;
					break;

				case PuckProperties.HOLD_RAMP_RATE_UP:
					// The driver reports ramp rates in thousandths, and the box shows whole
					// seconds, so integer division truncates. Example: 1500 shows 1 and 70000
					// becomes 70, which ensureUpDownRange clamps to the Maximum of 65. The Set
					// handlers multiply by 1000 on the way back.
					ensureUpDownRange(this.numericUpDownRateUp, value / 1000);
					break;

				case PuckProperties.HOLD_RAMP_RATE_DOWN:
					ensureUpDownRange(this.numericUpDownRateDown, value / 1000);
					break;

				case PuckProperties.MIN_ON_CHANGED:
					ensureUpDownRange(this.numericUpDownMinOnLevel, value);
					break;

				case PuckProperties.MAX_ON_CHANGED:
					ensureUpDownRange(this.numericUpDownMaxOnLevel, value);
					break;

				case PuckProperties.MINUTES_ON:
					minutesOnTxt.Text = value.ToString();
					break;

				case PuckProperties.MINUTES_ON_TODAY:
					minutesOnTodayTxt.Text = value.ToString();
					break;

				case PuckProperties.MINUTES_OFF:
					minuntesOffTxt.Text = value.ToString();
					break;

				case PuckProperties.CURRENT_POWER:
					curPwrTxt.Text = value.ToString();
					break;

				case PuckProperties.ENERGY_USED:
					// Values strictly above 1000 are shown divided by 1000 in kilowatt hours.
					// Example: 2500 shows 2.5 KW hours, while 1000 itself stays 1000 in watt
					// hours.
					if(value > 1000)
					{
						float tmp = value / 1000.0f;
						energyUsedTxt.Text = tmp.ToString();
						engUsedUnits.Text = "KW hours";
					}
					else
					{
						energyUsedTxt.Text = value.ToString();
					}
					break;

				case PuckProperties.ENERGY_USED_TODAY:
					// Same scaling for today's energy. Here both branches also set the unit label,
					// so the unit follows the value in either direction.
					if(value > 1000)
					{
						float tmp = value / 1000.0f;
						this.energyUsedTodayTxt.Text = tmp.ToString();
						this.engUsedTodayUnits.Text = "KW hours";
					}
					else
					{
						this.energyUsedTodayTxt.Text = value.ToString();
						this.engUsedTodayUnits.Text = "watt hours";
					}
					break;

				// Should not be triggered
                case PuckProperties.CONTACT_STATUS:
                case PuckProperties.BUTTON_STATUS:
                default:
                    break;
			}
		}
		#endregion

		#region Color Picker Events
		// Dialog box button for setting the primary LED "on color"...
		private void onColor_Click(object sender, System.EventArgs e)
		{
			// Color picker buttons only change the swatch; nothing is sent until the matching Set
			// button is clicked.
			System.Drawing.Color newColor = Quasario.Designer.Controls.Utility.getNewColor(onColorBtn.BackColor);
			this.onColorBtn.BackColor = newColor;
		}

		// Dialog box button for setting the primary LED "off color"...
		private void offColor_Click(object sender, System.EventArgs e)
		{
			System.Drawing.Color newColor = Quasario.Designer.Controls.Utility.getNewColor(offColorBtn.BackColor);
			this.offColorBtn.BackColor = newColor;
		}

		// Dialog to select new color for background LEDs...
		private void backlightColor_Click(object sender, System.EventArgs e)
		{
			// Bring up color picker ...
			System.Drawing.Color newColor = Quasario.Designer.Controls.Utility.getNewColor(backlightColorBtn.BackColor);
			this.backlightColorBtn.BackColor = newColor;
		}
		#endregion

		#region Navigation Buttons

		/// <summary>
		/// Loads the stored data of the chosen button into the editor fields and records the index
		/// on the driver for later set calls.
		/// </summary>
		private void buttonSelectedChanged(object sender, System.EventArgs e)
		{
			ButtonInfo selectedButton = m_driver.GetButtonInfo(cbButtonSelect.SelectedIndex);
			
			// Store currently selected button index, to be used by the button set/color set
			m_driver.selectedButton = cbButtonSelect.SelectedIndex;

			btnNameFld.Text = selectedButton.name;
			followBoundCheck.Checked = selectedButton.FollowBoundColor;
			managedLEDs.Checked = selectedButton.locallyManaged;
			onColorBtn.BackColor = m_driver.stringToColor(selectedButton.onColor);
			offColorBtn.BackColor = m_driver.stringToColor(selectedButton.offColor);

			// Behaviors other than these four check no radio button, so the previous choice stays
			// checked.
			switch (selectedButton.behavior)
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
			};
		}

		private void setKeypadBtn_Click(object sender, System.EventArgs e)
		{
			int selectedIndex = cbButtonSelect.SelectedIndex;
			string name = btnNameFld.Text.Trim();
			bool followBoundColor = followBoundCheck.Checked;
			bool locallyManaged = managedLEDs.Checked;
			string onColor = m_driver.colorToString(onColorBtn.BackColor);
			string offColor = m_driver.colorToString(offColorBtn.BackColor);
			// GENERIC is the fallback: when none of the three load radios is checked (the Generic
			// radio is selected), GENERIC is sent.
			ButtonBehavior behavior = ButtonBehavior.GENERIC;

			if (btnLoadOn.Checked)
			{
				behavior = ButtonBehavior.LOAD_ON;
			}
			else if (btnLoadOff.Checked)
			{
				behavior = ButtonBehavior.LOAD_OFF;
			}
			else if (btnLoadToggle.Checked)
			{
				behavior = ButtonBehavior.TOGGLE;
			}

			// Sends all button fields in one call. The combo entry is renamed only when the
			// trimmed name is not empty, so a blank name keeps the old label in the list.
			m_driver.updateButton(selectedIndex, name, followBoundColor, locallyManaged, onColor, offColor, behavior);
			if (name.Length > 0)
			{
				cbButtonSelect.Items[selectedIndex] = name;
			}
		}

		#endregion

		#region Main Panel Events
		private void BacklightColorSetBtn_Click(object sender, System.EventArgs e)
		{
			// The swatch color is turned into the driver's string form and sent with the "COLOR"
			// key.
			string color = m_driver.colorToString(backlightColorBtn.BackColor);
			m_driver.SendTextToDriver(PuckProperties.BACKLIGHT_COLOR, "COLOR", color);
		}

		private void MinBacklightSetBtn_Click(object sender, System.EventArgs e)
		{
			m_driver.SendNumberToDriver(PuckProperties.MIN_BACKLIGHT_LVL, "LEVEL", (int)minBacklightUpDown.Value);
		}

		private void MaxBacklightSetBtn_Click(object sender, System.EventArgs e)
		{
			m_driver.SendNumberToDriver(PuckProperties.MAX_BACKLIGHT_LVL, "LEVEL", (int)maxBacklightUpDown.Value);
		}
		#endregion

		#region Contact Tab Events
		private void contact1SetBtn_Click(object sender, System.EventArgs e)
		{
			ContactInfo info = new ContactInfo();

			// Set LED behavior...
			info.led = (LEDBehavior)cnt1LEDBehaviorCB.SelectedIndex;

			// Momentary
			if(cnt1TypeCB.SelectedIndex == 0)
				info.behavior = (ButtonBehavior)cnt1BehaviorCB.SelectedIndex;

			// Latching
			else
				info.behavior = (ButtonBehavior)(cnt1BehaviorCB.SelectedIndex + 4);

			m_driver.SendContactInfoToDriver(0, info);
		}

		private void contact2SetBtn_Click(object sender, System.EventArgs e)
		{
			// Same as contact 1, for contact number 1 and the second set of combo boxes.
			ContactInfo info = new ContactInfo();

			// Set LED...
			info.led = (LEDBehavior)cnt2LEDBehaviorCB.SelectedIndex;

			// Momentary
			if(cnt2TypeCB.SelectedIndex == 0)
				info.behavior = (ButtonBehavior)cnt2BehaviorCB.SelectedIndex;

			// Latching (adjust for extra elements in cnt2BehaviorCB)
			else
				info.behavior = (ButtonBehavior)(cnt2BehaviorCB.SelectedIndex + 4);

			m_driver.SendContactInfoToDriver(1, info);
		}
		#endregion

		#region Control Tab Events
		private void buttonSetMinOnLevel_Click(object sender, System.EventArgs e)
		{
			m_driver.SendNumberToDriver(PuckProperties.MIN_ON_CHANGED, "LEVEL", (int)numericUpDownMinOnLevel.Value);
		}

		private void buttonSetMaxOnLevel_Click(object sender, System.EventArgs e)
		{
			m_driver.SendNumberToDriver(PuckProperties.MAX_ON_CHANGED, "LEVEL", (int)numericUpDownMaxOnLevel.Value);
		}

		private void buttonSetColdStartLevel_Click(object sender, System.EventArgs e)
		{
			m_driver.SendNumberToDriver(PuckProperties.START_ON_CHANGED, "LEVEL", (int)numericUpDownColdStartLevel.Value);
		}

		private void buttonSetColdStartTime_Click(object sender, System.EventArgs e)
		{
			m_driver.SendNumberToDriver(PuckProperties.START_TIME_CHANGED, "TIME", (int)numericUpDownColdStartTime.Value);
		}

		private void buttonHoldRampRateUp_Click(object sender, System.EventArgs e)
		{
			// Seconds in the box are multiplied by 1000 before sending, the inverse of the
			// division in integerChanged. Example: 3 is sent as 3000.
			m_driver.SendNumberToDriver(PuckProperties.HOLD_RAMP_RATE_UP, "RATE", (int)numericUpDownRateUp.Value * 1000);
		}

		private void buttonHoldRampRateDown_Click(object sender, System.EventArgs e)
		{
			m_driver.SendNumberToDriver(PuckProperties.HOLD_RAMP_RATE_DOWN, "RATE", (int)numericUpDownRateDown.Value * 1000);
		}
		#endregion

		/// <summary>
		/// With managed LEDs on, the load behaviors label the colors On/Off and Generic labels them
		/// Press/Released. Unmanaged LEDs always use Press/Released. Checking managed also clears
		/// Follow Bound Color.
		/// </summary>
		private void update_color_labels(object sender, System.EventArgs e)
		{
			// If managed then set the label to 'on color' otherwise 'press color'
			if(managedLEDs.Checked == true)
			{
				// Together with followBoundCheck_CheckedChanged this keeps the two boxes mutually
				// exclusive. Clearing one box raises the other handler, but each acts only when
				// its box becomes checked, so the calls cannot loop.
				followBoundCheck.Checked = false;

				if(btnLoadOn.Checked || btnLoadOff.Checked || btnLoadToggle.Checked)
				{
					LabelColorOn.Text = "On Color";
					LabelColorOff.Text = "Off Color";
				}
				else
				{
					LabelColorOn.Text = "Press Color";
					LabelColorOff.Text = "Released Color";
				}
			}
			else
			{
				LabelColorOn.Text = "Press Color";
				LabelColorOff.Text = "Released Color";
			}
		}

		private void followBoundCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			if(followBoundCheck.Checked == true)
				managedLEDs.Checked = false;
		}

		private void resetBtn_Click(object sender, System.EventArgs e)
		{
			m_driver.SendResetToDriver();
		}

		/// <summary>
		/// SelectedIndex may be -1 when nothing is selected; it is stored and passed to
		/// GetVirtualColor as it is.
		/// </summary>
		private void virtualButtonChanged(object sender, System.EventArgs e)
		{
			int index = this.virtualBtnCB.SelectedIndex;
			m_driver.selectedVirtualButton = index;
			this.virtualColorBtn.BackColor = m_driver.GetVirtualColor(index);
		}

		private void virtualColorBtn_Click(object sender, System.EventArgs e)
		{
			System.Drawing.Color newColor = Quasario.Designer.Controls.Utility.getNewColor(virtualColorBtn.BackColor);
			virtualColorBtn.BackColor = newColor;
		}

		private void virtualColorSetBtn_Click(object sender, System.EventArgs e)
		{
			int index = virtualBtnCB.SelectedIndex;

			// Nothing is sent while no virtual button slot is selected (index -1).
			if(index >= 0)
				m_driver.SendVirtualBtnColorToDriver(virtualColorBtn.BackColor, index);
		}

		/// <summary>
		/// Latch contacts offer only Load Toggle and Generic, and momentary contacts offer all
		/// four. The Count checks make each branch run only once per change, so switching back to
		/// momentary cannot insert Load On and Load Off twice.
		/// </summary>
		private void cnt1TypeChanged(object sender, System.EventArgs e)
		{
			// Primary (standard tact switch)
			if(cnt1TypeCB.SelectedIndex == 0)
			{
				if(cnt1BehaviorCB.Items.Count == 2)
				{
					cnt1BehaviorCB.Items.Insert(0, "Load On");
					cnt1BehaviorCB.Items.Insert(1, "Load Off");
				}
			}
			// Latching
			else
			{
				if(cnt1BehaviorCB.Items.Count == 4)
				{
					// The selection is moved onto Load Toggle before the first two entries are
					// removed, so it never rests on an item that is about to disappear. A
					// selection of -1 is also below 2 and moves the same way.
					if(cnt1BehaviorCB.SelectedIndex < 2)
						cnt1BehaviorCB.SelectedIndex = 2;

					cnt1BehaviorCB.Items.Remove("Load On");
					cnt1BehaviorCB.Items.Remove("Load Off");
				}
			}
		}

		/// <summary>
		/// Same list reshaping as cnt1TypeChanged, for the second contact's boxes.
		/// </summary>
		private void cnt2TypeChanged(object sender, System.EventArgs e)
		{
			// Primary (standard tact switch)
			if(cnt2TypeCB.SelectedIndex == 0)
			{
				if(cnt2BehaviorCB.Items.Count == 2)
				{
					cnt2BehaviorCB.Items.Insert(0, "Load On");
					cnt2BehaviorCB.Items.Insert(1, "Load Off");
				}
			}
			// Latching
			else
			{
				if(cnt2BehaviorCB.Items.Count == 4)
				{
					if(cnt2BehaviorCB.SelectedIndex < 2)
						cnt2BehaviorCB.SelectedIndex = 2;

					cnt2BehaviorCB.Items.Remove("Load On");
					cnt2BehaviorCB.Items.Remove("Load Off");
				}
			}
		}
		// Dimmer Mode Configuration
		private void DimmingModeButton_click(object sender, System.EventArgs e)
		{
			// The three dimming buttons share this handler and pass their designer Tag as the mode
			// number: Detect 0, Forward 1, Reverse 2. A button without a numeric Tag would make
			// int.Parse throw.
			System.Windows.Forms.Button btn = sender as System.Windows.Forms.Button;
			m_driver.SetDimmingMode(int.Parse(btn.Tag.ToString()));
		}

		private void convertBtn_Click(object sender, System.EventArgs e)
		{
			m_driver.SendConvertToDriver();
		}

		#region Constructor Cleanup
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Removes the six handlers added in the constructor. A new delegate with the same
			// target and method counts as equal, so -= takes off the original subscription.
			// Without this the driver would keep a reference to the control and could still call
			// into it after disposal.
			if (m_driver != null)
			{
				m_driver.faultChanged -= new Driver.FaultDelegate(faultChanged);
				m_driver.networkChanged -= new Driver.NetworkDelegate(networkSettings);
				m_driver.integerChanged -= new Driver.IntegerDelegate(integerChanged);
				m_driver.colorChanged -= new Driver.ColorDelegate(colorChanged);
				m_driver.buttonNameChanged -= new Driver.ButtonNameDelegate(buttonNameChanged);
				m_driver.contactChanged -= new Driver.ContactDelegate(contactChanged);
			}

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class disposes the child controls; components holds only the
			// designer-created non-visual parts.
			base.Dispose( disposing );
		}
		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesControl));
            this.groupBoxNetwork = new System.Windows.Forms.GroupBox();
            this.VersionTextBox = new System.Windows.Forms.TextBox();
            this.MACTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.MaxBacklightSetBtn = new System.Windows.Forms.Button();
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
            this.followBoundCheck = new System.Windows.Forms.CheckBox();
            this.btnGeneric = new System.Windows.Forms.RadioButton();
            this.KeypadSetBtn = new System.Windows.Forms.Button();
            this.btnLoadToggle = new System.Windows.Forms.RadioButton();
            this.cbButtonSelect = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnLoadOn = new System.Windows.Forms.RadioButton();
            this.keypadSettingsGrp = new System.Windows.Forms.GroupBox();
            this.managedLEDs = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnLoadOff = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.btnNameFld = new System.Windows.Forms.TextBox();
            this.offColorBtn = new Quasario.Designer.Controls.ImageButton();
            this.onColorBtn = new Quasario.Designer.Controls.ImageButton();
            this.LabelColorOff = new System.Windows.Forms.Label();
            this.LabelColorOn = new System.Windows.Forms.Label();
            this.contact1Grp = new System.Windows.Forms.GroupBox();
            this.cnt1TypeCB = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.cnt1LEDBehaviorCB = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.cnt1BehaviorCB = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBoxEnergyInfo = new System.Windows.Forms.GroupBox();
            this.engUsedTodayUnits = new System.Windows.Forms.Label();
            this.engUsedUnits = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.energyUsedTodayTxt = new System.Windows.Forms.TextBox();
            this.energyUsedTxt = new System.Windows.Forms.TextBox();
            this.curPwrTxt = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.minutesOnTodayTxt = new System.Windows.Forms.TextBox();
            this.minutesOnTxt = new System.Windows.Forms.TextBox();
            this.minuntesOffTxt = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBoxRampRate = new System.Windows.Forms.GroupBox();
            this.buttonHoldRampRateUp = new System.Windows.Forms.Button();
            this.buttonHoldRampRateDown = new System.Windows.Forms.Button();
            this.numericUpDownRateDown = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.numericUpDownRateUp = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBoxLoadProfile = new System.Windows.Forms.GroupBox();
            this.bt_Reverse = new System.Windows.Forms.Button();
            this.bt_Forward = new System.Windows.Forms.Button();
            this.bt_Detect = new System.Windows.Forms.Button();
            this.tb_DimmerMode = new System.Windows.Forms.TextBox();
            this.dimmingModeLbl = new System.Windows.Forms.Label();
            this.buttonSetMaxOnLevel = new System.Windows.Forms.Button();
            this.numericUpDownMaxOnLevel = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.buttonSetColdStartTime = new System.Windows.Forms.Button();
            this.numericUpDownColdStartTime = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.buttonSetColdStartLevel = new System.Windows.Forms.Button();
            this.numericUpDownColdStartLevel = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.buttonSetMinOnLevel = new System.Windows.Forms.Button();
            this.numericUpDownMinOnLevel = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.faultDetectGrp = new System.Windows.Forms.GroupBox();
            this.resetBtn = new System.Windows.Forms.Button();
            this.faultStatusTxt = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.virtualBtnCB = new System.Windows.Forms.ComboBox();
            this.virtualColorSetBtn = new System.Windows.Forms.Button();
            this.virtualColorBtn = new Quasario.Designer.Controls.ImageButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cnt2TypeCB = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.cnt2LEDBehaviorCB = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cnt2BehaviorCB = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.contact2SetBtn = new System.Windows.Forms.Button();
            this.convertBtn = new System.Windows.Forms.Button();
            this.groupBoxNetwork.SuspendLayout();
            this.backlightSettingsGrp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxBacklightUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minBacklightUpDown)).BeginInit();
            this.keypadSettingsGrp.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.contact1Grp.SuspendLayout();
            this.groupBoxEnergyInfo.SuspendLayout();
            this.groupBoxRampRate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRateDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRateUp)).BeginInit();
            this.groupBoxLoadProfile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxOnLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownColdStartTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownColdStartLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinOnLevel)).BeginInit();
            this.faultDetectGrp.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxNetwork
            // 
            this.groupBoxNetwork.Controls.Add(this.VersionTextBox);
            this.groupBoxNetwork.Controls.Add(this.MACTextBox);
            this.groupBoxNetwork.Controls.Add(this.label4);
            this.groupBoxNetwork.Controls.Add(this.label5);
            this.groupBoxNetwork.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxNetwork.Location = new System.Drawing.Point(4, 537);
            this.groupBoxNetwork.Name = "groupBoxNetwork";
            this.groupBoxNetwork.Size = new System.Drawing.Size(514, 88);
            this.groupBoxNetwork.TabIndex = 7;
            this.groupBoxNetwork.TabStop = false;
            this.groupBoxNetwork.Text = "Network";
            // 
            // VersionTextBox
            // 
            this.VersionTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VersionTextBox.Location = new System.Drawing.Point(168, 46);
            this.VersionTextBox.MaxLength = 32;
            this.VersionTextBox.Name = "VersionTextBox";
            this.VersionTextBox.ReadOnly = true;
            this.VersionTextBox.Size = new System.Drawing.Size(112, 20);
            this.VersionTextBox.TabIndex = 3;
            // 
            // MACTextBox
            // 
            this.MACTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.backlightSettingsGrp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.backlightSettingsGrp.Location = new System.Drawing.Point(318, 667);
            this.backlightSettingsGrp.Name = "backlightSettingsGrp";
            this.backlightSettingsGrp.Size = new System.Drawing.Size(270, 117);
            this.backlightSettingsGrp.TabIndex = 9;
            this.backlightSettingsGrp.TabStop = false;
            this.backlightSettingsGrp.Text = "Snap-on Keypad Backlight Settings";
            this.backlightSettingsGrp.Visible = false;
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
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(59, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Backlight Color";
            // 
            // maxBacklightUpDown
            // 
            this.maxBacklightUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.maxBacklightUpDown.Validating += new System.ComponentModel.CancelEventHandler(this.maxBacklightLvl_validating);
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
            this.minBacklightUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.minBacklightUpDown.Location = new System.Drawing.Point(158, 58);
            this.minBacklightUpDown.Name = "minBacklightUpDown";
            this.minBacklightUpDown.Size = new System.Drawing.Size(58, 20);
            this.minBacklightUpDown.TabIndex = 4;
            this.minBacklightUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.minBacklightUpDown.Validating += new System.ComponentModel.CancelEventHandler(this.minBacklightLvl_validating);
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
            this.contact1SetBtn.Location = new System.Drawing.Point(156, 100);
            this.contact1SetBtn.Name = "contact1SetBtn";
            this.contact1SetBtn.Size = new System.Drawing.Size(40, 23);
            this.contact1SetBtn.TabIndex = 6;
            this.contact1SetBtn.Text = "Set";
            this.contact1SetBtn.Click += new System.EventHandler(this.contact1SetBtn_Click);
            // 
            // followBoundCheck
            // 
            this.followBoundCheck.AutoSize = true;
            this.followBoundCheck.Location = new System.Drawing.Point(169, 144);
            this.followBoundCheck.Name = "followBoundCheck";
            this.followBoundCheck.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.followBoundCheck.Size = new System.Drawing.Size(135, 17);
            this.followBoundCheck.TabIndex = 10;
            this.followBoundCheck.Text = "Follow Bound Color";
            this.followBoundCheck.UseVisualStyleBackColor = true;
            this.followBoundCheck.CheckedChanged += new System.EventHandler(this.followBoundCheck_CheckedChanged);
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
            this.btnGeneric.CheckedChanged += new System.EventHandler(this.update_color_labels);
            // 
            // KeypadSetBtn
            // 
            this.KeypadSetBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.KeypadSetBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeypadSetBtn.Location = new System.Drawing.Point(204, 190);
            this.KeypadSetBtn.Name = "KeypadSetBtn";
            this.KeypadSetBtn.Size = new System.Drawing.Size(40, 23);
            this.KeypadSetBtn.TabIndex = 0;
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
            this.btnLoadToggle.CheckedChanged += new System.EventHandler(this.update_color_labels);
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
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.btnLoadOn.CheckedChanged += new System.EventHandler(this.update_color_labels);
            // 
            // keypadSettingsGrp
            // 
            this.keypadSettingsGrp.Controls.Add(this.managedLEDs);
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
            this.keypadSettingsGrp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.keypadSettingsGrp.Location = new System.Drawing.Point(4, 667);
            this.keypadSettingsGrp.Name = "keypadSettingsGrp";
            this.keypadSettingsGrp.Size = new System.Drawing.Size(308, 222);
            this.keypadSettingsGrp.TabIndex = 8;
            this.keypadSettingsGrp.TabStop = false;
            this.keypadSettingsGrp.Text = "Snap-on Keypad Button Settings";
            this.keypadSettingsGrp.Visible = false;
            // 
            // managedLEDs
            // 
            this.managedLEDs.AutoSize = true;
            this.managedLEDs.Checked = true;
            this.managedLEDs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.managedLEDs.Location = new System.Drawing.Point(169, 167);
            this.managedLEDs.Name = "managedLEDs";
            this.managedLEDs.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.managedLEDs.Size = new System.Drawing.Size(112, 17);
            this.managedLEDs.TabIndex = 11;
            this.managedLEDs.Text = "Managed LEDs";
            this.managedLEDs.UseVisualStyleBackColor = true;
            this.managedLEDs.CheckedChanged += new System.EventHandler(this.update_color_labels);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnGeneric);
            this.groupBox2.Controls.Add(this.btnLoadToggle);
            this.groupBox2.Controls.Add(this.btnLoadOn);
            this.groupBox2.Controls.Add(this.btnLoadOff);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(11, 73);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(140, 124);
            this.groupBox2.TabIndex = 5;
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
            this.btnLoadOff.CheckedChanged += new System.EventHandler(this.update_color_labels);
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
            this.offColorBtn.TabIndex = 9;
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
            this.onColorBtn.TabIndex = 7;
            this.onColorBtn.UseVisualStyleBackColor = false;
            this.onColorBtn.Click += new System.EventHandler(this.onColor_Click);
            // 
            // LabelColorOff
            // 
            this.LabelColorOff.BackColor = System.Drawing.Color.White;
            this.LabelColorOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelColorOff.Location = new System.Drawing.Point(166, 109);
            this.LabelColorOff.Name = "LabelColorOff";
            this.LabelColorOff.Size = new System.Drawing.Size(88, 23);
            this.LabelColorOff.TabIndex = 8;
            this.LabelColorOff.Text = "Off  Color";
            // 
            // LabelColorOn
            // 
            this.LabelColorOn.BackColor = System.Drawing.Color.White;
            this.LabelColorOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelColorOn.Location = new System.Drawing.Point(166, 79);
            this.LabelColorOn.Name = "LabelColorOn";
            this.LabelColorOn.Size = new System.Drawing.Size(88, 23);
            this.LabelColorOn.TabIndex = 6;
            this.LabelColorOn.Text = "On  Color";
            // 
            // contact1Grp
            // 
            this.contact1Grp.Controls.Add(this.cnt1TypeCB);
            this.contact1Grp.Controls.Add(this.label26);
            this.contact1Grp.Controls.Add(this.cnt1LEDBehaviorCB);
            this.contact1Grp.Controls.Add(this.label23);
            this.contact1Grp.Controls.Add(this.cnt1BehaviorCB);
            this.contact1Grp.Controls.Add(this.label20);
            this.contact1Grp.Controls.Add(this.contact1SetBtn);
            this.contact1Grp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.contact1Grp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contact1Grp.Location = new System.Drawing.Point(3, 3);
            this.contact1Grp.Name = "contact1Grp";
            this.contact1Grp.Size = new System.Drawing.Size(255, 131);
            this.contact1Grp.TabIndex = 0;
            this.contact1Grp.TabStop = false;
            this.contact1Grp.Text = "Aux 1";
            // 
            // cnt1TypeCB
            // 
            this.cnt1TypeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cnt1TypeCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cnt1TypeCB.FormattingEnabled = true;
            this.cnt1TypeCB.Items.AddRange(new object[] {
            "Momentary",
            "Latch"});
            this.cnt1TypeCB.Location = new System.Drawing.Point(110, 19);
            this.cnt1TypeCB.Name = "cnt1TypeCB";
            this.cnt1TypeCB.Size = new System.Drawing.Size(132, 21);
            this.cnt1TypeCB.TabIndex = 1;
            this.cnt1TypeCB.SelectedIndexChanged += new System.EventHandler(this.cnt1TypeChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label26.Location = new System.Drawing.Point(40, 23);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(64, 13);
            this.label26.TabIndex = 0;
            this.label26.Text = "Aux Type:";
            this.label26.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cnt1LEDBehaviorCB
            // 
            this.cnt1LEDBehaviorCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cnt1LEDBehaviorCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cnt1LEDBehaviorCB.FormattingEnabled = true;
            this.cnt1LEDBehaviorCB.Items.AddRange(new object[] {
            "Contact Open",
            "Contact Closed",
            "Load On",
            "Load Off",
            "Unmanaged"});
            this.cnt1LEDBehaviorCB.Location = new System.Drawing.Point(110, 73);
            this.cnt1LEDBehaviorCB.Name = "cnt1LEDBehaviorCB";
            this.cnt1LEDBehaviorCB.Size = new System.Drawing.Size(132, 21);
            this.cnt1LEDBehaviorCB.TabIndex = 5;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label23.Location = new System.Drawing.Point(15, 77);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(89, 13);
            this.label23.TabIndex = 4;
            this.label23.Text = "LED Behavior:";
            this.label23.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cnt1BehaviorCB
            // 
            this.cnt1BehaviorCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cnt1BehaviorCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cnt1BehaviorCB.FormattingEnabled = true;
            this.cnt1BehaviorCB.Items.AddRange(new object[] {
            "Load On",
            "Load Off",
            "Load Toggle",
            "Generic"});
            this.cnt1BehaviorCB.Location = new System.Drawing.Point(110, 46);
            this.cnt1BehaviorCB.Name = "cnt1BehaviorCB";
            this.cnt1BehaviorCB.Size = new System.Drawing.Size(132, 21);
            this.cnt1BehaviorCB.TabIndex = 3;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label20.Location = new System.Drawing.Point(18, 50);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(86, 13);
            this.label20.TabIndex = 2;
            this.label20.Text = "Aux Behavior:";
            this.label20.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupBoxEnergyInfo
            // 
            this.groupBoxEnergyInfo.Controls.Add(this.engUsedTodayUnits);
            this.groupBoxEnergyInfo.Controls.Add(this.engUsedUnits);
            this.groupBoxEnergyInfo.Controls.Add(this.label22);
            this.groupBoxEnergyInfo.Controls.Add(this.energyUsedTodayTxt);
            this.groupBoxEnergyInfo.Controls.Add(this.energyUsedTxt);
            this.groupBoxEnergyInfo.Controls.Add(this.curPwrTxt);
            this.groupBoxEnergyInfo.Controls.Add(this.label8);
            this.groupBoxEnergyInfo.Controls.Add(this.label9);
            this.groupBoxEnergyInfo.Controls.Add(this.label11);
            this.groupBoxEnergyInfo.Controls.Add(this.minutesOnTodayTxt);
            this.groupBoxEnergyInfo.Controls.Add(this.minutesOnTxt);
            this.groupBoxEnergyInfo.Controls.Add(this.minuntesOffTxt);
            this.groupBoxEnergyInfo.Controls.Add(this.label7);
            this.groupBoxEnergyInfo.Controls.Add(this.label10);
            this.groupBoxEnergyInfo.Controls.Add(this.label12);
            this.groupBoxEnergyInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxEnergyInfo.Location = new System.Drawing.Point(4, 412);
            this.groupBoxEnergyInfo.Name = "groupBoxEnergyInfo";
            this.groupBoxEnergyInfo.Size = new System.Drawing.Size(514, 119);
            this.groupBoxEnergyInfo.TabIndex = 6;
            this.groupBoxEnergyInfo.TabStop = false;
            this.groupBoxEnergyInfo.Text = "Energy Information";
            // 
            // engUsedTodayUnits
            // 
            this.engUsedTodayUnits.AutoSize = true;
            this.engUsedTodayUnits.Location = new System.Drawing.Point(428, 82);
            this.engUsedTodayUnits.Name = "engUsedTodayUnits";
            this.engUsedTodayUnits.Size = new System.Drawing.Size(66, 13);
            this.engUsedTodayUnits.TabIndex = 14;
            this.engUsedTodayUnits.Text = "watt hours";
            // 
            // engUsedUnits
            // 
            this.engUsedUnits.AutoSize = true;
            this.engUsedUnits.Location = new System.Drawing.Point(428, 55);
            this.engUsedUnits.Name = "engUsedUnits";
            this.engUsedUnits.Size = new System.Drawing.Size(66, 13);
            this.engUsedUnits.TabIndex = 11;
            this.engUsedUnits.Text = "watt hours";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(428, 29);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(37, 13);
            this.label22.TabIndex = 8;
            this.label22.Text = "watts";
            // 
            // energyUsedTodayTxt
            // 
            this.energyUsedTodayTxt.Location = new System.Drawing.Point(364, 79);
            this.energyUsedTodayTxt.Name = "energyUsedTodayTxt";
            this.energyUsedTodayTxt.ReadOnly = true;
            this.energyUsedTodayTxt.Size = new System.Drawing.Size(58, 20);
            this.energyUsedTodayTxt.TabIndex = 13;
            // 
            // energyUsedTxt
            // 
            this.energyUsedTxt.Location = new System.Drawing.Point(364, 52);
            this.energyUsedTxt.Name = "energyUsedTxt";
            this.energyUsedTxt.ReadOnly = true;
            this.energyUsedTxt.Size = new System.Drawing.Size(58, 20);
            this.energyUsedTxt.TabIndex = 10;
            // 
            // curPwrTxt
            // 
            this.curPwrTxt.Location = new System.Drawing.Point(364, 26);
            this.curPwrTxt.Name = "curPwrTxt";
            this.curPwrTxt.ReadOnly = true;
            this.curPwrTxt.Size = new System.Drawing.Size(58, 20);
            this.curPwrTxt.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(236, 82);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(122, 13);
            this.label8.TabIndex = 12;
            this.label8.Text = "Energy Used Today:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(275, 55);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(83, 13);
            this.label9.TabIndex = 9;
            this.label9.Text = "Energy Used:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(267, 29);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(91, 13);
            this.label11.TabIndex = 6;
            this.label11.Text = "Current Power:";
            // 
            // minutesOnTodayTxt
            // 
            this.minutesOnTodayTxt.Location = new System.Drawing.Point(142, 79);
            this.minutesOnTodayTxt.Name = "minutesOnTodayTxt";
            this.minutesOnTodayTxt.ReadOnly = true;
            this.minutesOnTodayTxt.Size = new System.Drawing.Size(58, 20);
            this.minutesOnTodayTxt.TabIndex = 5;
            // 
            // minutesOnTxt
            // 
            this.minutesOnTxt.Location = new System.Drawing.Point(142, 52);
            this.minutesOnTxt.Name = "minutesOnTxt";
            this.minutesOnTxt.ReadOnly = true;
            this.minutesOnTxt.Size = new System.Drawing.Size(58, 20);
            this.minutesOnTxt.TabIndex = 3;
            // 
            // minuntesOffTxt
            // 
            this.minuntesOffTxt.Location = new System.Drawing.Point(142, 26);
            this.minuntesOffTxt.Name = "minuntesOffTxt";
            this.minuntesOffTxt.ReadOnly = true;
            this.minuntesOffTxt.Size = new System.Drawing.Size(58, 20);
            this.minuntesOffTxt.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(24, 83);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(114, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Minutes On Today:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(63, 56);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(75, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "Minutes On:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(62, 30);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(76, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Minutes Off:";
            // 
            // groupBoxRampRate
            // 
            this.groupBoxRampRate.Controls.Add(this.buttonHoldRampRateUp);
            this.groupBoxRampRate.Controls.Add(this.buttonHoldRampRateDown);
            this.groupBoxRampRate.Controls.Add(this.numericUpDownRateDown);
            this.groupBoxRampRate.Controls.Add(this.label13);
            this.groupBoxRampRate.Controls.Add(this.numericUpDownRateUp);
            this.groupBoxRampRate.Controls.Add(this.label14);
            this.groupBoxRampRate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxRampRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxRampRate.Location = new System.Drawing.Point(4, 345);
            this.groupBoxRampRate.Name = "groupBoxRampRate";
            this.groupBoxRampRate.Size = new System.Drawing.Size(514, 61);
            this.groupBoxRampRate.TabIndex = 5;
            this.groupBoxRampRate.TabStop = false;
            this.groupBoxRampRate.Text = "Hold Ramp Rate (Seconds)";
            // 
            // buttonHoldRampRateUp
            // 
            this.buttonHoldRampRateUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonHoldRampRateUp.Location = new System.Drawing.Point(166, 24);
            this.buttonHoldRampRateUp.Name = "buttonHoldRampRateUp";
            this.buttonHoldRampRateUp.Size = new System.Drawing.Size(40, 23);
            this.buttonHoldRampRateUp.TabIndex = 2;
            this.buttonHoldRampRateUp.Text = "Set";
            this.buttonHoldRampRateUp.Click += new System.EventHandler(this.buttonHoldRampRateUp_Click);
            // 
            // buttonHoldRampRateDown
            // 
            this.buttonHoldRampRateDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonHoldRampRateDown.Location = new System.Drawing.Point(382, 24);
            this.buttonHoldRampRateDown.Name = "buttonHoldRampRateDown";
            this.buttonHoldRampRateDown.Size = new System.Drawing.Size(40, 23);
            this.buttonHoldRampRateDown.TabIndex = 5;
            this.buttonHoldRampRateDown.Text = "Set";
            this.buttonHoldRampRateDown.Click += new System.EventHandler(this.buttonHoldRampRateDown_Click);
            // 
            // numericUpDownRateDown
            // 
            this.numericUpDownRateDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownRateDown.Location = new System.Drawing.Point(286, 25);
            this.numericUpDownRateDown.Maximum = new decimal(new int[] {
            65,
            0,
            0,
            0});
            this.numericUpDownRateDown.Name = "numericUpDownRateDown";
            this.numericUpDownRateDown.Size = new System.Drawing.Size(88, 20);
            this.numericUpDownRateDown.TabIndex = 4;
            // 
            // label13
            // 
            this.label13.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label13.Location = new System.Drawing.Point(246, 27);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(32, 16);
            this.label13.TabIndex = 3;
            this.label13.Text = "Down";
            // 
            // numericUpDownRateUp
            // 
            this.numericUpDownRateUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownRateUp.Location = new System.Drawing.Point(70, 25);
            this.numericUpDownRateUp.Maximum = new decimal(new int[] {
            65,
            0,
            0,
            0});
            this.numericUpDownRateUp.Name = "numericUpDownRateUp";
            this.numericUpDownRateUp.Size = new System.Drawing.Size(88, 20);
            this.numericUpDownRateUp.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label14.Location = new System.Drawing.Point(38, 27);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(24, 16);
            this.label14.TabIndex = 0;
            this.label14.Text = "Up";
            // 
            // groupBoxLoadProfile
            // 
            this.groupBoxLoadProfile.Controls.Add(this.bt_Reverse);
            this.groupBoxLoadProfile.Controls.Add(this.bt_Forward);
            this.groupBoxLoadProfile.Controls.Add(this.bt_Detect);
            this.groupBoxLoadProfile.Controls.Add(this.tb_DimmerMode);
            this.groupBoxLoadProfile.Controls.Add(this.dimmingModeLbl);
            this.groupBoxLoadProfile.Controls.Add(this.buttonSetMaxOnLevel);
            this.groupBoxLoadProfile.Controls.Add(this.numericUpDownMaxOnLevel);
            this.groupBoxLoadProfile.Controls.Add(this.label15);
            this.groupBoxLoadProfile.Controls.Add(this.buttonSetColdStartTime);
            this.groupBoxLoadProfile.Controls.Add(this.numericUpDownColdStartTime);
            this.groupBoxLoadProfile.Controls.Add(this.label17);
            this.groupBoxLoadProfile.Controls.Add(this.buttonSetColdStartLevel);
            this.groupBoxLoadProfile.Controls.Add(this.numericUpDownColdStartLevel);
            this.groupBoxLoadProfile.Controls.Add(this.label18);
            this.groupBoxLoadProfile.Controls.Add(this.buttonSetMinOnLevel);
            this.groupBoxLoadProfile.Controls.Add(this.numericUpDownMinOnLevel);
            this.groupBoxLoadProfile.Controls.Add(this.label19);
            this.groupBoxLoadProfile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxLoadProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxLoadProfile.Location = new System.Drawing.Point(4, 208);
            this.groupBoxLoadProfile.Name = "groupBoxLoadProfile";
            this.groupBoxLoadProfile.Size = new System.Drawing.Size(514, 131);
            this.groupBoxLoadProfile.TabIndex = 4;
            this.groupBoxLoadProfile.TabStop = false;
            this.groupBoxLoadProfile.Text = "Load Profile";
            // 
            // bt_Reverse
            // 
            this.bt_Reverse.Location = new System.Drawing.Point(429, 90);
            this.bt_Reverse.Name = "bt_Reverse";
            this.bt_Reverse.Size = new System.Drawing.Size(76, 23);
            this.bt_Reverse.TabIndex = 16;
            this.bt_Reverse.Tag = "2";
            this.bt_Reverse.Text = "Reverse";
            this.bt_Reverse.UseVisualStyleBackColor = true;
            this.bt_Reverse.Click += new System.EventHandler(this.DimmingModeButton_click);
            // 
            // bt_Forward
            // 
            this.bt_Forward.Location = new System.Drawing.Point(352, 90);
            this.bt_Forward.Name = "bt_Forward";
            this.bt_Forward.Size = new System.Drawing.Size(76, 23);
            this.bt_Forward.TabIndex = 15;
            this.bt_Forward.Tag = "1";
            this.bt_Forward.Text = "Forward";
            this.bt_Forward.UseVisualStyleBackColor = true;
            this.bt_Forward.Click += new System.EventHandler(this.DimmingModeButton_click);
            // 
            // bt_Detect
            // 
            this.bt_Detect.Location = new System.Drawing.Point(275, 90);
            this.bt_Detect.Name = "bt_Detect";
            this.bt_Detect.Size = new System.Drawing.Size(76, 23);
            this.bt_Detect.TabIndex = 14;
            this.bt_Detect.Tag = "0";
            this.bt_Detect.Text = "Detect";
            this.bt_Detect.UseVisualStyleBackColor = true;
            this.bt_Detect.Click += new System.EventHandler(this.DimmingModeButton_click);
            // 
            // tb_DimmerMode
            // 
            this.tb_DimmerMode.Location = new System.Drawing.Point(339, 61);
            this.tb_DimmerMode.Name = "tb_DimmerMode";
            this.tb_DimmerMode.ReadOnly = true;
            this.tb_DimmerMode.Size = new System.Drawing.Size(154, 20);
            this.tb_DimmerMode.TabIndex = 13;
            this.tb_DimmerMode.Text = "-";
            this.tb_DimmerMode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // dimmingModeLbl
            // 
            this.dimmingModeLbl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.dimmingModeLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dimmingModeLbl.Location = new System.Drawing.Point(286, 57);
            this.dimmingModeLbl.Name = "dimmingModeLbl";
            this.dimmingModeLbl.Size = new System.Drawing.Size(47, 27);
            this.dimmingModeLbl.TabIndex = 12;
            this.dimmingModeLbl.Text = "Dimming Mode:";
            this.dimmingModeLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // buttonSetMaxOnLevel
            // 
            this.buttonSetMaxOnLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonSetMaxOnLevel.Location = new System.Drawing.Point(453, 24);
            this.buttonSetMaxOnLevel.Name = "buttonSetMaxOnLevel";
            this.buttonSetMaxOnLevel.Size = new System.Drawing.Size(40, 23);
            this.buttonSetMaxOnLevel.TabIndex = 11;
            this.buttonSetMaxOnLevel.Text = "Set";
            this.buttonSetMaxOnLevel.Click += new System.EventHandler(this.buttonSetMaxOnLevel_Click);
            // 
            // numericUpDownMaxOnLevel
            // 
            this.numericUpDownMaxOnLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownMaxOnLevel.Location = new System.Drawing.Point(391, 25);
            this.numericUpDownMaxOnLevel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMaxOnLevel.Name = "numericUpDownMaxOnLevel";
            this.numericUpDownMaxOnLevel.Size = new System.Drawing.Size(58, 20);
            this.numericUpDownMaxOnLevel.TabIndex = 10;
            this.numericUpDownMaxOnLevel.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownMaxOnLevel.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownModuleMaxOn_Validating);
            // 
            // label15
            // 
            this.label15.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label15.Location = new System.Drawing.Point(282, 27);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(105, 18);
            this.label15.TabIndex = 9;
            this.label15.Text = "Max On Level (%):";
            this.label15.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // buttonSetColdStartTime
            // 
            this.buttonSetColdStartTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonSetColdStartTime.Location = new System.Drawing.Point(204, 89);
            this.buttonSetColdStartTime.Name = "buttonSetColdStartTime";
            this.buttonSetColdStartTime.Size = new System.Drawing.Size(40, 23);
            this.buttonSetColdStartTime.TabIndex = 8;
            this.buttonSetColdStartTime.Text = "Set";
            this.buttonSetColdStartTime.Click += new System.EventHandler(this.buttonSetColdStartTime_Click);
            // 
            // numericUpDownColdStartTime
            // 
            this.numericUpDownColdStartTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownColdStartTime.Location = new System.Drawing.Point(142, 90);
            this.numericUpDownColdStartTime.Maximum = new decimal(new int[] {
            15000,
            0,
            0,
            0});
            this.numericUpDownColdStartTime.Name = "numericUpDownColdStartTime";
            this.numericUpDownColdStartTime.Size = new System.Drawing.Size(58, 20);
            this.numericUpDownColdStartTime.TabIndex = 7;
            // 
            // label17
            // 
            this.label17.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label17.Location = new System.Drawing.Point(16, 85);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(122, 31);
            this.label17.TabIndex = 6;
            this.label17.Text = "Cold Start Time (milliseconds):";
            this.label17.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // buttonSetColdStartLevel
            // 
            this.buttonSetColdStartLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonSetColdStartLevel.Location = new System.Drawing.Point(204, 54);
            this.buttonSetColdStartLevel.Name = "buttonSetColdStartLevel";
            this.buttonSetColdStartLevel.Size = new System.Drawing.Size(40, 23);
            this.buttonSetColdStartLevel.TabIndex = 5;
            this.buttonSetColdStartLevel.Text = "Set";
            this.buttonSetColdStartLevel.Click += new System.EventHandler(this.buttonSetColdStartLevel_Click);
            // 
            // numericUpDownColdStartLevel
            // 
            this.numericUpDownColdStartLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownColdStartLevel.Location = new System.Drawing.Point(142, 55);
            this.numericUpDownColdStartLevel.Name = "numericUpDownColdStartLevel";
            this.numericUpDownColdStartLevel.Size = new System.Drawing.Size(58, 20);
            this.numericUpDownColdStartLevel.TabIndex = 4;
            // 
            // label18
            // 
            this.label18.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label18.Location = new System.Drawing.Point(16, 57);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(122, 20);
            this.label18.TabIndex = 3;
            this.label18.Text = "Cold Start Level (%):";
            this.label18.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // buttonSetMinOnLevel
            // 
            this.buttonSetMinOnLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonSetMinOnLevel.Location = new System.Drawing.Point(204, 24);
            this.buttonSetMinOnLevel.Name = "buttonSetMinOnLevel";
            this.buttonSetMinOnLevel.Size = new System.Drawing.Size(40, 23);
            this.buttonSetMinOnLevel.TabIndex = 2;
            this.buttonSetMinOnLevel.Text = "Set";
            this.buttonSetMinOnLevel.Click += new System.EventHandler(this.buttonSetMinOnLevel_Click);
            // 
            // numericUpDownMinOnLevel
            // 
            this.numericUpDownMinOnLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownMinOnLevel.Location = new System.Drawing.Point(142, 25);
            this.numericUpDownMinOnLevel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMinOnLevel.Name = "numericUpDownMinOnLevel";
            this.numericUpDownMinOnLevel.Size = new System.Drawing.Size(58, 20);
            this.numericUpDownMinOnLevel.TabIndex = 1;
            this.numericUpDownMinOnLevel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMinOnLevel.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownModuleMinOn_Validating);
            // 
            // label19
            // 
            this.label19.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label19.Location = new System.Drawing.Point(10, 27);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(128, 20);
            this.label19.TabIndex = 0;
            this.label19.Text = "Minimum On Level (%):";
            this.label19.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // faultDetectGrp
            // 
            this.faultDetectGrp.Controls.Add(this.resetBtn);
            this.faultDetectGrp.Controls.Add(this.faultStatusTxt);
            this.faultDetectGrp.Controls.Add(this.label21);
            this.faultDetectGrp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.faultDetectGrp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.faultDetectGrp.Location = new System.Drawing.Point(265, 140);
            this.faultDetectGrp.Name = "faultDetectGrp";
            this.faultDetectGrp.Size = new System.Drawing.Size(253, 62);
            this.faultDetectGrp.TabIndex = 3;
            this.faultDetectGrp.TabStop = false;
            this.faultDetectGrp.Text = "Fault Detection";
            // 
            // resetBtn
            // 
            this.resetBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.resetBtn.Location = new System.Drawing.Point(175, 25);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new System.Drawing.Size(58, 23);
            this.resetBtn.TabIndex = 2;
            this.resetBtn.Text = "Reset";
            this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
            // 
            // faultStatusTxt
            // 
            this.faultStatusTxt.BackColor = System.Drawing.Color.Lime;
            this.faultStatusTxt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.faultStatusTxt.Location = new System.Drawing.Point(68, 26);
            this.faultStatusTxt.Name = "faultStatusTxt";
            this.faultStatusTxt.ReadOnly = true;
            this.faultStatusTxt.Size = new System.Drawing.Size(92, 20);
            this.faultStatusTxt.TabIndex = 1;
            this.faultStatusTxt.Text = "- - - OK - - -";
            this.faultStatusTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(15, 30);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(47, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = "Status:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.virtualBtnCB);
            this.groupBox1.Controls.Add(this.virtualColorSetBtn);
            this.groupBox1.Controls.Add(this.virtualColorBtn);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(4, 140);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(254, 62);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Virtual Button Colors";
            // 
            // virtualBtnCB
            // 
            this.virtualBtnCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.virtualBtnCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.virtualBtnCB.FormattingEnabled = true;
            this.virtualBtnCB.Items.AddRange(new object[] {
            "Top On Color",
            "Top Off Color",
            "Bottom On Color",
            "Bottom Off Color"});
            this.virtualBtnCB.Location = new System.Drawing.Point(13, 26);
            this.virtualBtnCB.Name = "virtualBtnCB";
            this.virtualBtnCB.Size = new System.Drawing.Size(138, 21);
            this.virtualBtnCB.TabIndex = 0;
            this.virtualBtnCB.SelectedIndexChanged += new System.EventHandler(this.virtualButtonChanged);
            // 
            // virtualColorSetBtn
            // 
            this.virtualColorSetBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.virtualColorSetBtn.Location = new System.Drawing.Point(201, 25);
            this.virtualColorSetBtn.Name = "virtualColorSetBtn";
            this.virtualColorSetBtn.Size = new System.Drawing.Size(40, 23);
            this.virtualColorSetBtn.TabIndex = 2;
            this.virtualColorSetBtn.Text = "Set";
            this.virtualColorSetBtn.Click += new System.EventHandler(this.virtualColorSetBtn_Click);
            // 
            // virtualColorBtn
            // 
            this.virtualColorBtn.BackColor = System.Drawing.Color.White;
            this.virtualColorBtn.DisabledImage = null;
            this.virtualColorBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.virtualColorBtn.HotImage = ((System.Drawing.Image)(resources.GetObject("virtualColorBtn.HotImage")));
            this.virtualColorBtn.Image = ((System.Drawing.Image)(resources.GetObject("virtualColorBtn.Image")));
            this.virtualColorBtn.Location = new System.Drawing.Point(164, 26);
            this.virtualColorBtn.Name = "virtualColorBtn";
            this.virtualColorBtn.NormalImage = ((System.Drawing.Image)(resources.GetObject("virtualColorBtn.NormalImage")));
            this.virtualColorBtn.PressedImage = null;
            this.virtualColorBtn.Size = new System.Drawing.Size(20, 20);
            this.virtualColorBtn.TabIndex = 1;
            this.virtualColorBtn.UseVisualStyleBackColor = false;
            this.virtualColorBtn.Click += new System.EventHandler(this.virtualColorBtn_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cnt2TypeCB);
            this.groupBox3.Controls.Add(this.label27);
            this.groupBox3.Controls.Add(this.cnt2LEDBehaviorCB);
            this.groupBox3.Controls.Add(this.label24);
            this.groupBox3.Controls.Add(this.cnt2BehaviorCB);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.contact2SetBtn);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(264, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(253, 131);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Aux 2";
            // 
            // cnt2TypeCB
            // 
            this.cnt2TypeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cnt2TypeCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cnt2TypeCB.FormattingEnabled = true;
            this.cnt2TypeCB.Items.AddRange(new object[] {
            "Momentary",
            "Latch"});
            this.cnt2TypeCB.Location = new System.Drawing.Point(108, 20);
            this.cnt2TypeCB.Name = "cnt2TypeCB";
            this.cnt2TypeCB.Size = new System.Drawing.Size(132, 21);
            this.cnt2TypeCB.TabIndex = 1;
            this.cnt2TypeCB.SelectedIndexChanged += new System.EventHandler(this.cnt2TypeChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label27.Location = new System.Drawing.Point(38, 24);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(64, 13);
            this.label27.TabIndex = 0;
            this.label27.Text = "Aux Type:";
            this.label27.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cnt2LEDBehaviorCB
            // 
            this.cnt2LEDBehaviorCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cnt2LEDBehaviorCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cnt2LEDBehaviorCB.FormattingEnabled = true;
            this.cnt2LEDBehaviorCB.Items.AddRange(new object[] {
            "Contact Open",
            "Contact Closed",
            "Load On",
            "Load Off",
            "Unmanaged"});
            this.cnt2LEDBehaviorCB.Location = new System.Drawing.Point(108, 73);
            this.cnt2LEDBehaviorCB.Name = "cnt2LEDBehaviorCB";
            this.cnt2LEDBehaviorCB.Size = new System.Drawing.Size(132, 21);
            this.cnt2LEDBehaviorCB.TabIndex = 5;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label24.Location = new System.Drawing.Point(13, 77);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(89, 13);
            this.label24.TabIndex = 4;
            this.label24.Text = "LED Behavior:";
            this.label24.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cnt2BehaviorCB
            // 
            this.cnt2BehaviorCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cnt2BehaviorCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cnt2BehaviorCB.FormattingEnabled = true;
            this.cnt2BehaviorCB.Items.AddRange(new object[] {
            "Load On",
            "Load Off",
            "Load Toggle",
            "Generic"});
            this.cnt2BehaviorCB.Location = new System.Drawing.Point(108, 46);
            this.cnt2BehaviorCB.Name = "cnt2BehaviorCB";
            this.cnt2BehaviorCB.Size = new System.Drawing.Size(132, 21);
            this.cnt2BehaviorCB.TabIndex = 3;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label25.Location = new System.Drawing.Point(16, 50);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(86, 13);
            this.label25.TabIndex = 2;
            this.label25.Text = "Aux Behavior:";
            this.label25.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // contact2SetBtn
            // 
            this.contact2SetBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.contact2SetBtn.Location = new System.Drawing.Point(154, 100);
            this.contact2SetBtn.Name = "contact2SetBtn";
            this.contact2SetBtn.Size = new System.Drawing.Size(40, 23);
            this.contact2SetBtn.TabIndex = 6;
            this.contact2SetBtn.Text = "Set";
            this.contact2SetBtn.Click += new System.EventHandler(this.contact2SetBtn_Click);
            // 
            // convertBtn
            // 
            this.convertBtn.Location = new System.Drawing.Point(4, 631);
            this.convertBtn.Name = "convertBtn";
            this.convertBtn.Size = new System.Drawing.Size(120, 23);
            this.convertBtn.TabIndex = 10;
            this.convertBtn.Text = "Convert to V2 Driver";
            this.convertBtn.UseVisualStyleBackColor = true;
            this.convertBtn.Click += new System.EventHandler(this.convertBtn_Click);
            // 
            // PropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(512, 614);
            this.Controls.Add(this.convertBtn);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.faultDetectGrp);
            this.Controls.Add(this.groupBoxRampRate);
            this.Controls.Add(this.groupBoxLoadProfile);
            this.Controls.Add(this.groupBoxEnergyInfo);
            this.Controls.Add(this.backlightSettingsGrp);
            this.Controls.Add(this.keypadSettingsGrp);
            this.Controls.Add(this.contact1Grp);
            this.Controls.Add(this.groupBoxNetwork);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(647, 758);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.groupBoxNetwork.ResumeLayout(false);
            this.groupBoxNetwork.PerformLayout();
            this.backlightSettingsGrp.ResumeLayout(false);
            this.backlightSettingsGrp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxBacklightUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minBacklightUpDown)).EndInit();
            this.keypadSettingsGrp.ResumeLayout(false);
            this.keypadSettingsGrp.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.contact1Grp.ResumeLayout(false);
            this.contact1Grp.PerformLayout();
            this.groupBoxEnergyInfo.ResumeLayout(false);
            this.groupBoxEnergyInfo.PerformLayout();
            this.groupBoxRampRate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRateDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRateUp)).EndInit();
            this.groupBoxLoadProfile.ResumeLayout(false);
            this.groupBoxLoadProfile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxOnLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownColdStartTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownColdStartLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinOnLevel)).EndInit();
            this.faultDetectGrp.ResumeLayout(false);
            this.faultDetectGrp.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
