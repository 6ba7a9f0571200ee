/*
 * Builds light-driver commands from user choices in a WinForms panel and hands each one to whoever
 * listens on CodeItemChanged. The light section covers on, off, toggle, brightness, brightness
 * presets, color, color presets and stop commands; other sections cover LED colors, button actions
 * and the on-modes for brightness and color. Each sender fills placeholders such as WHAT, VALUE,
 * COLOR, TIME_STRING and BTN_NAME in a command template's RawDescription, adds static parameters
 * and raises the event with the text and the command data. Driver events that change preset lists,
 * button names or the button count are moved to the UI thread with BeginInvoke. The m_loading and
 * m_updating flags mute the selection handlers that test them while controls are being filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario;
using System.Drawing;

using lighting_common;

namespace light_v2
{
    public partial class CommandsControl : UserControl, ICodeItemControl
    {
        #region Protected Members
        /// <summary>
        /// One logger per declaring type, found through reflection. Preset lookups that fail log a
        /// warning, and an out-of-range color preset index logs an error; in both cases no command
        /// is emitted.
        /// </summary>
        protected static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region Public Events
        /// <summary>
        /// Every sender tests this for null before raising it, so with no subscriber no command is
        /// produced. The arguments are always CodeItemType.Command, the filled description and the
        /// command's Data.
        /// </summary>
        public event CodeItemChangedEventHandler CodeItemChanged;
        #endregion

        #region Private Members
        /// <summary>
        /// Set once in the constructor. It supplies capabilities, presets, rate bounds, the command
        /// templates in Commands and the events this control subscribes to and later drops in
        /// Dispose.
        /// </summary>
        private Driver m_driver;

        /// <summary>
        /// True only inside CommandsControl_Load, so handlers that test it skip sending while
        /// controls get their first values. Handlers that do not test it can still emit during
        /// load.
        /// </summary>
        private bool m_loading;
        /// <summary>
        /// Raised while preset combo boxes are rebound after a driver list event. Rebinding clears
        /// and restores the selection, and the preset selection handlers ignore those changes.
        /// Callers save and restore the old value instead of writing false, so an enclosing caller
        /// that had it set keeps it set.
        /// </summary>
        private bool m_updating;
        /// <summary>
        /// The color the color-target senders use. Load sets it from the driver's current color and
        /// mode, and the picker's ColorChanged replaces it. Its Mode decides whether x/y or a
        /// correlated temperature is sent.
        /// </summary>
        private C4Color m_selectedColor;

        /// <summary>
        /// Owned by the control and disposed in Dispose only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// Instantiates new instance of CommandsControl
        /// </summary>
        /// <param name="driver"></param>
        public CommandsControl(Driver driver)
        {
			// The driver is stored before InitializeComponent runs, because the handlers wired
			// there read m_driver.
			m_driver = driver;
            InitializeComponent();

			m_driver.GetSetup();//here to setup preset and other data which does not get loaded in updateFromSetup.
			// Setup and state are read before the events are subscribed and before the color
			// picker is initialised from the driver below.
			m_driver.GetState();

      // Each of these four subscriptions has a matching removal in Dispose. Delegates compare by
      // target and method, so removing a fresh delegate instance detaches the one added here.
      m_driver.Buttons.ButtonChangedEvent += new PropertyButtonChangedEvent(ButtonChangedEvent);
			m_driver.LightBrightness.PropertyIntEvent += new PropertyIntChangedEvent(OnIntEvent);
            setColorTarget.fromDriver(m_driver);
			m_driver.LightBrightness.PropertyBrightnessListEvent += new PropertyBrightnessListChangedEvent(BrightnessListChangedEvent);
			m_driver.LightColor.ColorPresetListEvent += new ColorPresetListChangedEvent(ColorListChangedEvent);
		}

		/// <summary>
		/// Runs on the Load event. It sets m_loading, enables, hides or sets bounds on controls
		/// from the driver's capabilities, fills the preset and button lists, and clears the flag.
		/// It then checks setBrightnessRB, whose CheckedChanged handler emits an initial brightness
		/// command.
		/// </summary>
		private void CommandsControl_Load(object sender, EventArgs e)
        {
            m_loading = true;

            // Only On and Off depend on HasOnOff; Toggle stays enabled.
            if (!m_driver.HasOnOff())
			{
				radioButtonOff.Enabled = false;
				radioButtonOn.Enabled = false;
			}

			// The next call sets the same controls again from LightBrightness.Dimmer, so Dimmer
			// decides their final state.
			if (!m_driver.CanSetLvl())
			{
				setBrightnessControlsAvailable(false);
			}

			setBrightnessControlsAvailable(m_driver.LightBrightness.Dimmer);
			brightnessStopChangeRB.Enabled = m_driver.LightBrightness.BrightnessSupportsStop;

			setBrightnessRampAvailable(m_driver.LightBrightness.Ramps);
			// With ramps, the rate field gets unit index 0, the first time-unit entry ("Seconds"),
			// and the driver's click and hold rate bounds. Selecting index 0 while m_loading is
			// set makes brightnessTimeCB_SelectedIndexChanged return early.
			if (m_driver.LightBrightness.Ramps)
			{
				m_driver.UpdateTime(ref brightnessRampNUD, 0, m_driver.LightBrightness.ClickRateMinimum, m_driver.LightBrightness.HoldRateMaximum);
				brightnessTimeCB.SelectedIndex = 0;
			}

			PopulateBrightnessPresetComboBoxes();

			// The color section is disabled only when the driver supports neither colors nor color
			// temperature.
			if (!m_driver.LightColor.Supported && !m_driver.LightColor.SupportsTemperature)
			{
				setColorControlsAvailable(false);
				setColorRampAvailable(false);
                colorStopChangeRB.Enabled = false;
            }
            else
            {
                setColorControlsAvailable(true);
                colorStopChangeRB.Enabled = m_driver.LightColor.SupportsStop;

                // Color ramping needs a real range (min below max) and a behavior other than
                // locked. Shared behavior takes its bounds from the brightness rates, and unique
                // behavior from the color rates.
                if (m_driver.LightColor.ColorRateMin < m_driver.LightColor.ColorRateMax && m_driver.LightColor.ColorRateBehavior != ColorRateType.COLOR_RATE_LOCKED)
                {
                    setColorRampAvailable(true);
                    if (m_driver.LightColor.ColorRateBehavior == ColorRateType.COLOR_RATE_SHARED)
                    {
                        colorRampRateNUD.Maximum = m_driver.LightBrightness.HoldRateMaximum;
                        colorRampRateNUD.Minimum = m_driver.LightBrightness.ClickRateMinimum;
                        m_driver.UpdateTime(ref colorRampRateNUD, 0, m_driver.LightBrightness.ClickRateMinimum, m_driver.LightBrightness.HoldRateMaximum);
                        // Rates are treated as milliseconds and the default is in seconds. Here
                        // integer division truncates: a ClickRateMinimum of 2500 gives 2, and
                        // anything under 1000 gives 1.
                        if (m_driver.LightBrightness.ClickRateMinimum < 1000)
                        {
                            colorRampRateNUD.Value = 1;
                        }
                        else
                        {
                            colorRampRateNUD.Value = m_driver.LightBrightness.ClickRateMinimum / 1000;
                        }
                    }
                    else if (m_driver.LightColor.ColorRateBehavior == ColorRateType.COLOR_RATE_UNIQUE)
                    {
                        colorRampRateNUD.Maximum = m_driver.LightColor.ColorRateMax;
                        colorRampRateNUD.Minimum = m_driver.LightColor.ColorRateMin;
                        m_driver.UpdateTime(ref colorRampRateNUD, 0, m_driver.LightColor.ColorRateMin, m_driver.LightColor.ColorRateMax);
                        // The unique branch rounds up instead: a ColorRateMin of 2500 gives (2500
                        // + 999) / 1000 = 3, and 2000 gives exactly 2.
                        if (m_driver.LightColor.ColorRateMin < 1000)
                        {
                            colorRampRateNUD.Value = 1;
                        }
                        else
                        {
                            colorRampRateNUD.Value = (m_driver.LightColor.ColorRateMin + 999) / 1000;
                        }
                    }

                    // Selecting index 0 (seconds) while m_loading is set makes
                    // colorRampTimeCB_SelectedIndexChanged return early.
                    colorRampTimeCB.SelectedIndex = 0;
                }
                else
                {
                    setColorRampAvailable(false);
                }
                // If the color preset list is still empty, setup and state are read again before
                // the combo boxes are filled from it.
                if(!(m_driver.LightColor.Presets.Count > 0))
                {
                    m_driver.GetSetup();
                    m_driver.GetState();
                }
                PopulateColorPresetComboBoxes();

                // The first active preset's name is offered as the selection. With no active
                // presets, both the item and the index are cleared.
                if (m_driver.LightColor.ActivePresets.Count > 0)
                {
                    colorPresetCB.SelectedItem = m_driver.LightColor.ActivePresets[0].Name;
                }
                else
                {
                    colorPresetCB.SelectedItem = null;
                    colorPresetCB.SelectedIndex = -1;
                }


                // Starts the color senders from the driver's current color, with its mode cast to
                // C4ColorMode.
                m_selectedColor = new C4Color(m_driver.LightColor.Current, (C4ColorMode)m_driver.LightColor.CurrentMode);
            }


            // With no buttons, both the LED and button sections are hidden. With buttons but no
            // LEDs, only the LED section is hidden.
            int numButtons = m_driver.Buttons.Values.Count;
			if (numButtons == 0)
			{
				buttonGB.Visible = false;
				ledGB.Visible = false;
			}
			else if (!m_driver.HasLEDs())
				ledGB.Visible = false;

			// Both lists are filled in button order, so a combo box index is the BUTTON_ID sent by
			// the button and LED commands.
			for (int i = 0; i < numButtons; i++)
			{
				ledComboBox.Items.Add(m_driver.Buttons.Values[i].name);
				btnCmdComboBox.Items.Add(m_driver.Buttons.Values[i].name);
			}

			if (m_driver.VirtualButtons())
			{
				ledGB.Text = "Virtual " + ledGB.Text;
				buttonGB.Text = "Virtual " + buttonGB.Text;
			}

			m_loading = false;

			// Set after m_loading is cleared, so this check emits the first brightness command
			// through setBrightnessRB_CheckedChanged.
			setBrightnessRB.Checked = true;
		}

		/// <summary>
		/// Runs when the driver's brightness preset list changes. On a worker thread it re-posts
		/// itself with BeginInvoke. On the UI thread it refills both brightness preset combo boxes
		/// with m_updating raised.
		/// </summary>
		private void BrightnessListChangedEvent()
		{
			// The event callback is not on the main UI thread, we cannot update
			// the UI from this thread. We marshal over to the UI thread
			// to do the real work.
			if (this.InvokeRequired)
			{
				BeginInvoke(new PropertyBrightnessListChangedEvent(BrightnessListChangedEvent));
			}
			else
			{
				bool b = m_updating;
				m_updating = true;
				PopulateBrightnessPresetComboBoxes();
				m_updating = b;
			}
		}

		/// <summary>
		/// Used by both brightness populators, so whichever combo box is filled last, the on-mode
		/// one, decides whether the main preset radio and combo are enabled.
		/// </summary>
		private void SetBrightnessPresetEnabled(bool enable)
		{
			brightnessPresetRB.Enabled = enable;
			brightnessPresetCB.Enabled = enable;
		}

		/// <summary>
		/// The main preset list passes true for showOffPreset and so may include the off preset;
		/// the on-mode list passes false.
		/// </summary>
		private void PopulateBrightnessPresetComboBoxes()
		{
			PopulateBrightnessPresetComboBox(brightnessPresetCB, true);
			PopulateBrightnessPresetComboBox(brightnessOnModePresetCombobox, false);
		}

		/// <summary>
		/// Keeps the selected preset ID, rebinds the combo box to a name-to-ID dictionary, clears
		/// the selection, then restores the saved ID through LightUtility. An empty list unbinds
		/// the combo box, empties it and disables the preset controls. BeginUpdate and EndUpdate
		/// hold off redrawing while this happens.
		/// </summary>
		private void PopulateBrightnessPresetComboBox(ComboBox presetCB, bool showOffPreset)
		{
			uint selectedPresetID = LightUtility.GetCurrentComboBoxPresetID(presetCB);

			presetCB.BeginUpdate();

			Dictionary<string, uint> presetList = m_driver.LightBrightness.FilteredPresetNameAndIdList(showOffPreset, true);
			if (presetList.Count <= 0)
			{
				presetCB.DataSource = null;
				presetCB.Items.Clear();
				SetBrightnessPresetEnabled(false);
			}
			else
			{
				// Binding a dictionary makes each item a KeyValuePair<string, uint>: the name is
				// displayed and the ID is the value. Handlers cast SelectedItem to that type to
				// read the preset ID.
				presetCB.DataSource = new BindingSource(presetList, null);
				presetCB.DisplayMember = "Key";
				presetCB.ValueMember = "Value";
				presetCB.SelectedIndex = -1;
				presetCB.SelectedItem = null;
				SetBrightnessPresetEnabled(true);
				LightUtility.SetComboBoxToDesiredPresetID(presetCB, selectedPresetID);
			}

			presetCB.EndUpdate();
		}

		/// <summary>
		/// Same thread handling and m_updating guard as BrightnessListChangedEvent, applied to the
		/// three color preset combo boxes.
		/// </summary>
		private void ColorListChangedEvent()
		{
			// The event callback is not on the main UI thread, we cannot update
			// the UI from this thread. We marshal over to the UI thread
			// to do the real work.
			if (this.InvokeRequired)
			{
				BeginInvoke(new ColorPresetListChangedEvent(ColorListChangedEvent));
			}
			else
			{
				bool b = m_updating;
				m_updating = true;
				PopulateColorPresetComboBoxes();
				m_updating = b;
			}
		}

		/// <summary>
		/// The fade combo box is filled last, so its list decides whether the main color preset
		/// radio and combo box are enabled.
		/// </summary>
		private void SetColorPresetEnabled(bool enable)
		{
			setColorPresetRB.Enabled = enable;
			colorPresetCB.Enabled = enable;
		}

		/// <summary>
		/// All three combo boxes get the same filtered list. Handlers map a combo box position
		/// straight to LightColor.Presets by index, so positions here are expected to match that
		/// collection.
		/// </summary>
		private void PopulateColorPresetComboBoxes()
		{
			PopulateColorPresetComboBox(colorPresetCB);
			PopulateColorPresetComboBox(colorOnModePresetCB);
			PopulateColorPresetComboBox(colorOnModeFadePresetCB);
		}

		/// <summary>
		/// Same selection-preserving rebind as the brightness version, using the color preset list.
		/// </summary>
		private void PopulateColorPresetComboBox(ComboBox clrPresetCB)
		{
			uint selectedPresetID = LightUtility.GetCurrentComboBoxPresetID(clrPresetCB);

			clrPresetCB.BeginUpdate();

			Dictionary<string, uint> presetList = m_driver.LightColor.FilteredPresetNameAndIdList();
			if (presetList.Count <= 0)
			{
				clrPresetCB.DataSource = null;
				clrPresetCB.Items.Clear();
				SetColorPresetEnabled(false);
			}
			else
			{
				clrPresetCB.DataSource = new BindingSource(presetList, null);
				clrPresetCB.DisplayMember = "Key";
				clrPresetCB.ValueMember = "Value";
				clrPresetCB.SelectedIndex = -1;
				clrPresetCB.SelectedItem = null;
				SetColorPresetEnabled(true);
				LightUtility.SetComboBoxToDesiredPresetID(clrPresetCB, selectedPresetID);
			}
			clrPresetCB.EndUpdate();
		}

		/// <summary>
		/// Renames one button in both lists, which share indexes. IDs outside the current list
		/// range are ignored. Off the UI thread it re-posts itself with the same four arguments.
		/// </summary>
		private void ButtonChangedEvent(int btnID, string name, System.Drawing.Color onColor, System.Drawing.Color offColor)
		{
			// The event callback is not on the main UI thread, we cannot update
			// the UI from this thread. We marshal over to the UI thread
			// to do the real work.
			if (this.InvokeRequired)
			{
				BeginInvoke(new PropertyButtonChangedEvent(ButtonChangedEvent),
							new object[] { btnID, name, onColor, offColor });
			}
			else
			{
				if (btnID >= 0 && btnID < this.ledComboBox.Items.Count)
				{
					this.ledComboBox.Items[btnID] = name;
					this.btnCmdComboBox.Items[btnID] = name;
				}
			}
		}

		/// <summary>
		/// Only NUM_BUTTONS is handled. Both lists are trimmed from the end or padded with 1-based
		/// default names. For example, 2 entries and a value of 4 add "Button 3" and "Button 4"; a
		/// value of 0 empties both lists.
		/// </summary>
		private void OnIntEvent(Gen3Properties prop, int value)
		{
			// The event callback is not on the main UI thread, we cannot update
			// the UI from this thread. We marshal over to the UI thread
			// to do the real work.
			if (this.InvokeRequired)
			{
				BeginInvoke(new PropertyIntChangedEvent(OnIntEvent),
							new object[] { prop, value });
			}
			else
			{
				if (prop == Gen3Properties.NUM_BUTTONS)
				{
					if (value < this.ledComboBox.Items.Count)
					{
						while (this.ledComboBox.Items.Count > value && this.ledComboBox.Items.Count > 0)
						{
							this.ledComboBox.Items.RemoveAt(this.ledComboBox.Items.Count - 1);
							this.btnCmdComboBox.Items.RemoveAt(this.btnCmdComboBox.Items.Count - 1);
						}
					}
					else if (value > this.ledComboBox.Items.Count)
					{
						for (int i = this.ledComboBox.Items.Count; i < value; i++)
						{
							this.ledComboBox.Items.Add("Button " + (i + 1).ToString());
							this.btnCmdComboBox.Items.Add("Button " + (i + 1).ToString());
						}
					}
				}
			}
		}

		/// <summary>
		/// Radio buttons only uncheck each other within one container, and the command radios sit
		/// in several group boxes. These helpers clear the other groups so only the last chosen
		/// command looks selected. Unchecking does emit CheckedChanged, but those handlers act only
		/// on Checked being true.
		/// </summary>
		private void turnOffLoadRadioButtons()
		{

			radioButtonOn.Checked = false;
			radioButtonOff.Checked = false;
			radioButtonToggle.Checked = false;

			setBrightnessRB.Checked = false;
			brightnessPresetRB.Checked = false;
			setColorPresetRB.Checked = false;
			setColorRadioButton.Checked = false;
			// Any light-group choice turns the color ramp controls off; the color radio handlers
			// turn them back on.
			setColorRampAvailable(false);
		}

		private void turnOffLEDRadioButtons()
		{
			radioButton_All.Checked = false;
			ledOnRB.Checked = false;
			ledOffRB.Checked = false;
			ledCurrentRB.Checked = false;
		}

		private void turnOffBtnCmdRadioButtons()
		{
			pressRB.Checked = false;
			releaseRB.Checked = false;
			singleClickRB.Checked = false;
			doubleClickRB.Checked = false;
			tripleClickRB.Checked = false;
		}

		private void turnOffModeRadioButtons()
		{
			brightnessOnModePresetRB.Checked = false;
			brightnessOnModePreviousRB.Checked = false;
		}

		private void turnOffColorModeRadioButtons()
		{
			colorOnModePresetRB.Checked = false;
			colorOnModeColorFadeRB.Checked = false;
			colorOnModePreviousRB.Checked = false;
		}
        #region Button Commands

        /// <summary>
        /// Wired to the Click of the five action radios and to btnCmdComboBox's
        /// SelectedIndexChanged. With no action radio checked, nothing is sent. Setting
        /// SelectedIndex to 0 raises SelectedIndexChanged, which re-enters this handler once before
        /// the outer call carries on.
        /// </summary>
        private void buttonCmd_Click(object sender, EventArgs e)
		{
			turnOffLoadRadioButtons();
			turnOffLEDRadioButtons();
			turnOffModeRadioButtons();
			turnOffColorModeRadioButtons();

			if (btnCmdComboBox.Items.Count == 0)
				return;

			if (btnCmdComboBox.SelectedIndex == -1)
				btnCmdComboBox.SelectedIndex = 0;

			int btn = btnCmdComboBox.SelectedIndex;


			if (pressRB.Checked)
				processBtnCmd(btn, ButtonAction.PUSH, Command.PUSH_BUTTON);
			else if (releaseRB.Checked)
				processBtnCmd(btn, ButtonAction.RELEASE, Command.RELEASE_BUTTON);
			else if (singleClickRB.Checked)
				processBtnCmd(btn, ButtonAction.CLICK, Command.CLICK_BUTTON);
			else if (doubleClickRB.Checked)
				processBtnCmd(btn, ButtonAction.DOUBLE, Command.DOUBLE_CLICK_BUTTON);
			else if (tripleClickRB.Checked)
				processBtnCmd(btn, ButtonAction.TRIPLE, Command.TRIPLE_CLICK_BUTTON);
		}

		/// <summary>
		/// The description comes from the template for the chosen Command with BTN_NAME filled in.
		/// The data comes from a new BUTTON_ACTION command carrying BUTTON_ID (the combo box index)
		/// and ACTION (the enum's integer value).
		/// </summary>
		private void processBtnCmd(int btn, ButtonAction action, Command cmd)
		{
			if (CodeItemChanged == null)
				return;

			string des = m_driver.Commands[cmd.ToString()].RawDescription;
			des = des.Replace(@"BTN_NAME", btnCmdComboBox.SelectedItem.ToString());

			var drvcmd = new DriverCommand("BUTTON_ACTION");
			drvcmd.AddStaticParameter("BUTTON_ID", btn);
			drvcmd.AddStaticParameter("ACTION", (int)action);

			CodeItemChanged(CodeItemType.Command, des, drvcmd.Data);
		}

		/// <summary>
		/// Utility.getNewColor supplies the new color. If it differs from the current one, the LED
		/// command whose radio is checked is run again so that it uses the new color.
		/// </summary>
		private void colorSelectBox_Click(object sender, EventArgs e)
		{
			Color oldColor = colorSelectBox.BackColor;
			Color newColor = Utility.getNewColor(oldColor);
			if (newColor != oldColor)
			{
				colorSelectBox.BackColor = newColor;

				if (radioButton_All.Checked)
					allLEDCmd_Click(null, null);
				else if (ledOnRB.Checked)
				{
					ledCmd_Click(this.ledOnRB, null);
				}
				else if (ledOffRB.Checked)
				{
					ledCmd_Click(this.ledOffRB, null);
				}
				else if (ledCurrentRB.Checked)
				{
					ledCmd_Click(this.ledCurrentRB, null);
				}
			}
		}

		/// <summary>
		/// Also wired to ledComboBox's SelectedIndexChanged. With no LED radio checked, it only
		/// clears the other groups. The description names known colors, so the default white box
		/// reads "White"; other colors use Utility.colorToString. The data always carries the
		/// colorToString form.
		/// </summary>
		private void ledCmd_Click(object sender, EventArgs e)
		{
			turnOffLoadRadioButtons();
			turnOffBtnCmdRadioButtons();
			turnOffModeRadioButtons();
			turnOffColorModeRadioButtons();

			if (ledComboBox.Items.Count == 0)
				return;

			int ledIndex = ledComboBox.SelectedIndex;
			if (ledIndex == -1)
			{
				ledComboBox.SelectedIndex = 0;
				ledIndex = 0;
			}

			Command cmd;
			Color col = colorSelectBox.BackColor;
			KnownColor kc = col.ToKnownColor();

			if (ledOnRB.Checked)
				cmd = Command.SET_BUTTON_ON_COLOR;
			else if (ledOffRB.Checked)
				cmd = Command.SET_BUTTON_OFF_COLOR;
			else if (ledCurrentRB.Checked)
				cmd = Command.SET_BUTTON_CURRENT_COLOR;
			else
				return;


			if (CodeItemChanged != null)
			{
				DriverCommand drvcmd = m_driver.Commands[cmd.ToString()];
				string description = drvcmd.RawDescription;
				if (col.IsKnownColor)
					description = description.Replace(@"COLOR", kc.ToString());
				else
					description = description.Replace(@"COLOR", Utility.colorToString(col));
				description = description.Replace(@"BTN_NAME", ledComboBox.SelectedItem.ToString());


				// The template only provides the description. The data is a new SET_BUTTON_COLOR
				// command whose single color parameter is named after the chosen slot: ON_COLOR,
				// OFF_COLOR or CURRENT_COLOR.
				drvcmd = new DriverCommand("SET_BUTTON_COLOR");
				drvcmd.AddStaticParameter("BUTTON_ID", ledIndex);
				if (cmd == Command.SET_BUTTON_ON_COLOR)
					drvcmd.AddStaticParameter("ON_COLOR", Utility.colorToString(col));
				else if (cmd == Command.SET_BUTTON_OFF_COLOR)
					drvcmd.AddStaticParameter("OFF_COLOR", Utility.colorToString(col));
				else
					drvcmd.AddStaticParameter("CURRENT_COLOR", Utility.colorToString(col));

				CodeItemChanged(CodeItemType.Command, description, drvcmd.Data);
			}
		}

		/// <summary>
		/// Sends SET_ALL_LED with the picked color. It has no button index, so it runs even when
		/// ledComboBox is empty.
		/// </summary>
		private void allLEDCmd_Click(object sender, EventArgs e)
		{
			turnOffLoadRadioButtons();
			turnOffBtnCmdRadioButtons();
			turnOffModeRadioButtons();
			turnOffColorModeRadioButtons();

			Color col = colorSelectBox.BackColor;
			KnownColor kc = col.ToKnownColor();
			if (CodeItemChanged != null)
			{
				DriverCommand drvcmd = m_driver.Commands[Command.SET_ALL_LED.ToString()];
				string description = drvcmd.RawDescription;
				if (col.IsKnownColor)
					description = description.Replace(@"COLOR", kc.ToString());
				else
					description = description.Replace(@"COLOR", Utility.colorToString(col));

				drvcmd.AddStaticParameter("COLOR", Utility.colorToString(col));
				CodeItemChanged(CodeItemType.Command, description, drvcmd.Data);
			}
		}

		#endregion

		/// <summary>
		/// Wired to the Click of On, Off and Toggle. The driver's template is sent unchanged, with
		/// its raw description. A sender that is not a RadioButton is ignored.
		/// </summary>
		private void loadCmd_Click(object sender, EventArgs e)
		{

			RadioButton rb = sender as RadioButton;
			if (rb == null)
				return;

			turnOffBtnCmdRadioButtons();
			turnOffLEDRadioButtons();
			turnOffModeRadioButtons();
			turnOffColorModeRadioButtons();



			DriverCommand cmd = null;
			if (rb == radioButtonOn)
				cmd = m_driver.Commands[Command.ON.ToString()];
			else if (rb == radioButtonOff)
				cmd = m_driver.Commands[Command.OFF.ToString()];
			else if (rb == radioButtonToggle)
				cmd = m_driver.Commands[Command.TOGGLE.ToString()];

			if (cmd != null)
				if (CodeItemChanged != null)
					CodeItemChanged(CodeItemType.Command, cmd.RawDescription, cmd.Data);
		}

		/// <summary>
		/// If setBrightnessRB was not checked yet, checking it makes its own handler emit the same
		/// level command first.
		/// </summary>
		private void brightnessNUD_ValueChanged(object sender, EventArgs e)
		{
			setBrightnessRB.Checked = true;
			if (brightnessRampCB.Checked)
			{
				SendRampToLevel();
			}
			else
			{
				SendSetLevel();
			}
		}

		/// <summary>
		/// Ignored while loading. The ramp command is built before brightnessRampCB is checked. If
		/// the box was unchecked, checking it raises its handler, which emits again.
		/// </summary>
		private void brightnessRampNUD_ValueChanged(object sender, EventArgs e)
		{
			if (m_loading == true)
			{
				return;
			}

			if (brightnessTimeCB.SelectedIndex < 0)
			{
				brightnessTimeCB.SelectedIndex = 0;
			}

			if (setBrightnessRB.Checked)
			{
				SendRampToLevel();
			}
			else if (brightnessPresetRB.Checked)
			{
				SendRampToPreset();
			}

			brightnessRampCB.Checked = true;
		}

		/// <summary>
		/// Checks the ramp box and passes the new unit index with the driver's brightness rate
		/// bounds to UpdateTime for brightnessRampNUD. It then sends a ramp for whichever
		/// brightness radio is checked.
		/// </summary>
		private void brightnessTimeCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_loading == true)
			{
				return;
			}

			brightnessRampCB.Checked = true;

			if (brightnessTimeCB.SelectedIndex < 0)
			{
				brightnessTimeCB.SelectedIndex = 0;
			}

			m_driver.UpdateTime(ref brightnessRampNUD, brightnessTimeCB.SelectedIndex, m_driver.LightBrightness.ClickRateMinimum, m_driver.LightBrightness.HoldRateMaximum);

			if (setBrightnessRB.Checked)
			{
				SendRampToLevel();
			}
			else if (brightnessPresetRB.Checked)
			{
				SendRampToPreset();
			}
		}

		/// <summary>
		/// Switches between the ramp and plain variants for the checked brightness radio. If
		/// neither brightness radio is checked (for example, stop is chosen), nothing is sent.
		/// </summary>
		private void brightnessRampCB_CheckedChanged(object sender, EventArgs e)
		{
			if (m_loading == true)
			{
				return;
			}

			if (brightnessRampCB.Checked == true)
			{
				if (brightnessTimeCB.SelectedIndex < 0)
				{
					brightnessTimeCB.SelectedIndex = 0;
				}

				if (setBrightnessRB.Checked)
				{
					SendRampToLevel();
				}
				else if (brightnessPresetRB.Checked)
				{
					SendRampToPreset();
				}
			}
			else // unchecked - no ramping
			{
				if (setBrightnessRB.Checked)
				{
					SendSetLevel();
				}
				else if (brightnessPresetRB.Checked)
				{
					SendSetPreset();
				}
			}
		}

		/// <summary>
		/// Ignored during load and rebinding. A cleared selection only moves the radio and sends
		/// nothing.
		/// </summary>
		private void brightnessPresetCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_loading || m_updating)
			{
				return;
			}

			brightnessPresetRB.Checked = true;

			if (brightnessPresetCB.SelectedItem != null)
			{
				if (brightnessRampCB.Checked)
				{
					SendRampToPreset();
				}
				else
				{
					SendSetPreset();
				}
			}
		}

		/// <summary>
		/// The bound item's ID is looked up in LightBrightness.Presets. An ID not found there logs
		/// a warning and sends nothing.
		/// </summary>
		private void brightnessOnModePresetCombobox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_loading || m_updating)
			{
				return;
			}

			brightnessOnModePresetRB.Checked = true;

			if (brightnessOnModePresetCombobox.SelectedItem != null)
			{
				int index = m_driver.LightBrightness.IndexFromPresetID(((KeyValuePair<string, uint>)brightnessOnModePresetCombobox.SelectedItem).Value);
				if (index < 0)
				{
					log.Warn("Unable to locate a preset named '" + brightnessOnModePresetCombobox.SelectedItem.ToString() + "'.  Invalid Preset");
					return;
				}

				uint presetId = m_driver.LightBrightness.Presets[index].ID;
				SendSetBrightnessOnMode(presetId);
			}
		}

		/// <summary>
		/// A preset change with neither preset nor fade mode checked switches to preset mode. In
		/// preset mode the fade slot is sent as ID 0 with USER origin.
		/// </summary>
		private void colorOnModePresetCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_loading || m_updating)
			{
				return;
			}

			if (colorOnModePresetRB.Checked == false && colorOnModeColorFadeRB.Checked == false)
			{
				colorOnModePresetRB.Checked = true;
			}

			if (colorOnModePresetRB.Checked == true)
			{
				if (colorOnModePresetCB.SelectedItem != null)
				{
					SendSetColorOnMode(m_driver.LightColor.Presets[colorOnModePresetCB.SelectedIndex].ID,
										m_driver.LightColor.Presets[colorOnModePresetCB.SelectedIndex].Origin,
										0, PresetOrigin.USER);
				}
			}
			else if (colorOnModeColorFadeRB.Checked == true)
			{
				if (colorOnModePresetCB.SelectedItem != null && colorOnModeFadePresetCB.SelectedItem != null)
				{
					SendSetColorOnMode(m_driver.LightColor.Presets[colorOnModePresetCB.SelectedIndex].ID,
										m_driver.LightColor.Presets[colorOnModePresetCB.SelectedIndex].Origin,
										m_driver.LightColor.Presets[colorOnModeFadePresetCB.SelectedIndex].ID,
										m_driver.LightColor.Presets[colorOnModeFadePresetCB.SelectedIndex].Origin);
				}
			}
		}

		/// <summary>
		/// Picking a fade preset forces fade mode. Nothing is sent until both the on preset and the
		/// fade preset are selected.
		/// </summary>
		private void colorOnModeFadePresetCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_loading || m_updating)
			{
				return;
			}

			colorOnModeColorFadeRB.Checked = true;

			if (colorOnModePresetCB.SelectedItem != null &&
				colorOnModeFadePresetCB.SelectedItem != null)
			{
				SendSetColorOnMode(m_driver.LightColor.Presets[colorOnModePresetCB.SelectedIndex].ID,
									m_driver.LightColor.Presets[colorOnModePresetCB.SelectedIndex].Origin,
									m_driver.LightColor.Presets[colorOnModeFadePresetCB.SelectedIndex].ID,
									m_driver.LightColor.Presets[colorOnModeFadePresetCB.SelectedIndex].Origin);
			}
		}

		/// <summary>
		/// Checking setColorPresetRB may already emit through its handler; this then sends the ramp
		/// or plain preset command depending on colorRampRateCB.
		/// </summary>
		private void colorPresetCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_loading || m_updating)
			{
				return;
			}
			setColorPresetRB.Checked = true;

			if (colorRampRateCB.Checked)
			{
				SendRampColorTargetPreset();
			}
			else
			{
				SendSetColorTargetPreset();
			}
		}

		/// <summary>
		/// Any rate edit turns ramping on and defaults the unit to seconds before sending a ramp
		/// for the checked color radio.
		/// </summary>
		private void colorRampRateNUD_ValueChanged(object sender, EventArgs e)
		{
			if (m_loading == true)
			{
				return;
			}

			colorRampRateCB.Checked = true;
			if (colorRampTimeCB.SelectedIndex < 0)
				colorRampTimeCB.SelectedIndex = 0;

			if (setColorRadioButton.Checked)
			{
				SendRampColorTarget();
			}
			else if (setColorPresetRB.Checked)
			{
				SendRampColorTargetPreset();
			}
		}

		/// <summary>
		/// Has no m_loading guard. If neither color radio is checked, nothing is sent.
		/// </summary>
		private void colorRampRateCB_CheckedChanged(object sender, EventArgs e)
		{
			if (colorRampRateCB.Checked == true)
			{
				if (setColorRadioButton.Checked)
				{
					SendRampColorTarget();
				}
				else if (setColorPresetRB.Checked)
				{
					SendRampColorTargetPreset();
				}
			}
			else
			{
				if (setColorRadioButton.Checked)
				{
					SendSetColorTarget();
				}
				else if (setColorPresetRB.Checked)
				{
					SendSetColorTargetPreset();
				}
			}
		}

		/// <summary>
		/// Uses the same bounds as Load: the color rates for unique behavior and the brightness
		/// rates otherwise. It only adjusts colorRampRateNUD through UpdateTime and sends nothing
		/// directly.
		/// </summary>
		private void colorRampTimeCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_loading == true)
			{
				return;
			}

			colorRampRateCB.Checked = true;
			if (m_driver.LightColor.ColorRateBehavior == ColorRateType.COLOR_RATE_UNIQUE)
				m_driver.UpdateTime(ref colorRampRateNUD, colorRampTimeCB.SelectedIndex, m_driver.LightColor.ColorRateMin, m_driver.LightColor.ColorRateMax);
			else
				m_driver.UpdateTime(ref colorRampRateNUD, colorRampTimeCB.SelectedIndex, m_driver.LightBrightness.ClickRateMinimum, m_driver.LightBrightness.HoldRateMaximum);
		}

		/// <summary>
		/// Wired to the picker's ColorChanged. The picked color is stored before sending, so both
		/// senders read the new value.
		/// </summary>
		private void setColorTarget_Click(object sender, EventArgs e)
		{
			setColorRadioButton.Checked = true;

			m_selectedColor = setColorTarget.SelectedColor;

			if (colorRampRateCB.Checked)
			{
				SendRampColorTarget();
			}
			else
			{
				SendSetColorTarget();
			}

		}

		/// <summary>
		/// Rejects an index outside LightColor.Presets before anything else changes. With a preset
		/// named Warm, COLOR becomes preset "Warm"; the ID and the origin (cast to uint) are sent,
		/// and TIME_STRING is removed because nothing ramps.
		/// </summary>
		private void SendSetColorTargetPreset()
		{
			if ((colorPresetCB.SelectedIndex < 0) || !(colorPresetCB.SelectedIndex < m_driver.LightColor.Presets.Count))
			{
				log.Error("A non-existent preset is selected");
				return;
			}

			turnOffBtnCmdRadioButtons();
			turnOffLEDRadioButtons();
			turnOffModeRadioButtons();
			turnOffColorModeRadioButtons();

			DriverCommand cmd = m_driver.Commands[Command.SET_COLOR_TARGET.ToString()].Clone();
			string description = cmd.RawDescription;

			description = description.Replace(@"WHAT", "Set");
			description = description.Replace(@"COLOR",
				"preset " + "\"" + m_driver.LightColor.Presets[colorPresetCB.SelectedIndex].Name + "\"");
			cmd.AddStaticParameter("LIGHT_COLOR_TARGET_PRESET_ID", m_driver.LightColor.Presets[colorPresetCB.SelectedIndex].ID);
			cmd.AddStaticParameter("LIGHT_COLOR_TARGET_PRESET_ORIGIN", (uint)m_driver.LightColor.Presets[colorPresetCB.SelectedIndex].Origin);

			description = description.Replace(@"TIME_STRING", "");

			if (CodeItemChanged != null)
				CodeItemChanged(CodeItemType.Command, description, cmd.Data);
		}

		/// <summary>
		/// Sends the plain color target held in m_selectedColor. Unlike the preset senders, it does
		/// no selection checks, since the color always has a value.
		/// </summary>
		private void SendSetColorTarget()
		{
			turnOffBtnCmdRadioButtons();
			turnOffLEDRadioButtons();
			turnOffModeRadioButtons();
			turnOffColorModeRadioButtons();

			DriverCommand cmd = m_driver.Commands[Command.SET_COLOR_TARGET.ToString()].Clone();

			string description = cmd.RawDescription;
			description = description.Replace(@"WHAT", "Set");

			// XY colors send x and y, and any other mode is sent as a correlated temperature in
			// kelvin. The description shows six decimals, for example "( 0.312700, 0.329000 )",
			// while the parameters use invariant-culture ToString.
			if (m_selectedColor.Mode == C4ColorMode.XY)
			{
				description = description.Replace(@"COLOR", "( " + m_selectedColor.x.ToString("0.000000") + ", "
					+ m_selectedColor.y.ToString("0.000000") + " )");
				cmd.AddStaticParameter("LIGHT_COLOR_TARGET_X", m_selectedColor.x.ToString(System.Globalization.CultureInfo.InvariantCulture));
				cmd.AddStaticParameter("LIGHT_COLOR_TARGET_Y", m_selectedColor.y.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				description = description.Replace(@"COLOR", m_selectedColor.toCCT() + "K");
				cmd.AddStaticParameter("LIGHT_COLOR_TARGET_COLOR_CORRELATED_TEMPERATURE", m_selectedColor.toCCT().ToString());
			}
			// Nothing ramps, so the time text is removed; the ramp senders put "over N unit" here
			// instead.
			description = description.Replace(@"TIME_STRING", "");

			if (CodeItemChanged != null)
				CodeItemChanged(CodeItemType.Command, description, cmd.Data);
		}

		/// <summary>
		/// Same index check and placeholders as SendSetColorTargetPreset, plus a rate. With 5 and
		/// "Seconds" (index 0), the text reads "over 5 Seconds" and LIGHT_COLOR_TARGET_RATE is
		/// 5000. With 250 and "Milliseconds", it stays 250.
		/// </summary>
		private void SendRampColorTargetPreset()
		{
			if ((colorPresetCB.SelectedIndex < 0) || !(colorPresetCB.SelectedIndex < m_driver.LightColor.Presets.Count))
			{
				log.Error("A non-existent preset is selected");
				return;
			}

			turnOffBtnCmdRadioButtons();
			turnOffLEDRadioButtons();
			turnOffModeRadioButtons();
			turnOffColorModeRadioButtons();

			// The time text reads SelectedItem, so a unit is chosen first when none is selected.
			int timeselect = colorRampTimeCB.SelectedIndex;
			if (timeselect == -1)
			{
				timeselect = 0;
				colorRampTimeCB.SelectedIndex = timeselect;
			}

			DriverCommand cmd = m_driver.Commands[Command.SET_COLOR_TARGET.ToString()].Clone();
			string description = cmd.RawDescription;

			description = description.Replace(@"WHAT", "Ramp to");
			if (colorPresetCB.SelectedItem == null)
			{
				if (colorPresetCB.Items.Count == 0)
				{
					return;
				}
				else
				{
					colorPresetCB.SelectedIndex = 0;
				}
			}

			description = description.Replace(@"COLOR",
					"preset " + "\"" + m_driver.LightColor.Presets[colorPresetCB.SelectedIndex].Name + "\"");

			cmd.AddStaticParameter("LIGHT_COLOR_TARGET_PRESET_ID", m_driver.LightColor.Presets[colorPresetCB.SelectedIndex].ID);
			cmd.AddStaticParameter("LIGHT_COLOR_TARGET_PRESET_ORIGIN", (uint)m_driver.LightColor.Presets[colorPresetCB.SelectedIndex].Origin);

			description = description.Replace(@"TIME_STRING", "over "
							+ colorRampRateNUD.Value.ToString() + " " + colorRampTimeCB.SelectedItem.ToString());
			int rate = Convert.ToInt32(colorRampRateNUD.Value);
			if (colorRampTimeCB.SelectedIndex == 0)
			{
				rate = rate * 1000;//Send value in milliseconds for ramps
			}
			cmd.AddStaticParameter("LIGHT_COLOR_TARGET_RATE", rate);

			if (CodeItemChanged != null)
				CodeItemChanged(CodeItemType.Command, description, cmd.Data);
		}

		/// <summary>
		/// The same color parameters as SendSetColorTarget, plus the time text and
		/// LIGHT_COLOR_TARGET_RATE built in the same way as in the preset ramp.
		/// </summary>
		private void SendRampColorTarget()
		{
			turnOffBtnCmdRadioButtons();
			turnOffLEDRadioButtons();
			turnOffModeRadioButtons();
			turnOffColorModeRadioButtons();

			int timeselect = colorRampTimeCB.SelectedIndex;
			if (timeselect == -1)
			{
				timeselect = 0;
				colorRampTimeCB.SelectedIndex = timeselect;
			}

			DriverCommand cmd = m_driver.Commands[Command.SET_COLOR_TARGET.ToString()].Clone();

			string description = cmd.RawDescription;
			description = description.Replace(@"WHAT", "Ramp to");

			if (m_selectedColor.Mode == C4ColorMode.XY)
			{
				description = description.Replace(@"COLOR", "( " + m_selectedColor.x.ToString("0.000000") + ", "
					+ m_selectedColor.y.ToString("0.000000") + " )");
				cmd.AddStaticParameter("LIGHT_COLOR_TARGET_X", m_selectedColor.x.ToString(System.Globalization.CultureInfo.InvariantCulture));
				cmd.AddStaticParameter("LIGHT_COLOR_TARGET_Y", m_selectedColor.y.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				description = description.Replace(@"COLOR", m_selectedColor.toCCT() + "K");
				cmd.AddStaticParameter("LIGHT_COLOR_TARGET_COLOR_CORRELATED_TEMPERATURE", m_selectedColor.toCCT().ToString());
			}
			description = description.Replace(@"TIME_STRING", "over "
				+ colorRampRateNUD.Value.ToString() + " " + colorRampTimeCB.SelectedItem.ToString());
			int rate = Convert.ToInt32(colorRampRateNUD.Value);
			if (colorRampTimeCB.SelectedIndex == 0)
			{
				rate = rate * 1000;//Send value in milliseconds for ramps
			}
			cmd.AddStaticParameter("LIGHT_COLOR_TARGET_RATE", rate);

			if (CodeItemChanged != null)
				CodeItemChanged(CodeItemType.Command, description, cmd.Data);
		}

		/// <summary>
		/// Sends the level as LIGHT_BRIGHTNESS_TARGET_PERCENT. brightnessNUD has no range set in
		/// InitializeComponent, so it keeps NumericUpDown's default range of 0 to 100.
		/// </summary>
		private void SendSetLevel()
		{
			turnOffBtnCmdRadioButtons();
			turnOffLEDRadioButtons();
			turnOffModeRadioButtons();
			turnOffColorModeRadioButtons();

			DriverCommand cmd = m_driver.Commands[Command.SET_BRIGHTNESS_TARGET.ToString()].Clone();

			string description = cmd.RawDescription.Replace(@"WHAT", "Set");
			description = description.Replace(@"VALUE", brightnessNUD.Value.ToString());
			description = description.Replace(@"TIME_STRING", "");

			cmd.AddStaticParameter("LIGHT_BRIGHTNESS_TARGET_PERCENT", (int)brightnessNUD.Value);

			if (CodeItemChanged != null)
				CodeItemChanged(CodeItemType.Command, description, cmd.Data);
		}

		/// <summary>
		/// Resolves the selected item's ID to a LightBrightness preset. With no selection or an
		/// unknown ID it sends nothing; the other groups are still cleared either way.
		/// </summary>
		private void SendSetPreset()
		{
			turnOffBtnCmdRadioButtons();
			turnOffLEDRadioButtons();
			turnOffModeRadioButtons();
			turnOffColorModeRadioButtons();

			if (brightnessPresetCB.SelectedItem == null)
			{
				return;
			}

			int index = m_driver.LightBrightness.IndexFromPresetID(((KeyValuePair<string, uint>)brightnessPresetCB.SelectedItem).Value);
			if (index < 0)
			{
				log.Warn("Unable to locate a preset named '" + brightnessPresetCB.SelectedItem.ToString() + "'.  Programming will not be updated!");
				return;
			}

			DriverCommand cmd = m_driver.Commands[Command.SET_BRIGHTNESS_TARGET.ToString()].Clone();

			string description = cmd.RawDescription.Replace(@"WHAT", "Set");
			description = description.Replace(@"VALUE",
					"preset " + "'" + brightnessPresetCB.SelectedItem.ToString() + "'");
			description = description.Replace(@"TIME_STRING", "");

			cmd.AddStaticParameter("LIGHT_BRIGHTNESS_TARGET_PRESET_ID", m_driver.LightBrightness.Presets[index].ID);

			if (CodeItemChanged != null)
				CodeItemChanged(CodeItemType.Command, description, cmd.Data);
		}

		/// <summary>
		/// The ramp uses the parameter names RATE and LEVEL, not the plain level's percent
		/// parameter. For example, level 75 over 2 Seconds sends RATE 2000 and LEVEL 75.
		/// </summary>
		private void SendRampToLevel()
		{

			turnOffBtnCmdRadioButtons();
			turnOffLEDRadioButtons();
			turnOffModeRadioButtons();
			turnOffColorModeRadioButtons();

			int timeselect = brightnessTimeCB.SelectedIndex;
			if (timeselect == -1)
			{
				timeselect = 0;
				brightnessTimeCB.SelectedIndex = timeselect;
			}

			DriverCommand cmd = m_driver.Commands[Command.SET_BRIGHTNESS_TARGET.ToString()].Clone();

			string description = cmd.RawDescription.Replace(@"WHAT", "Ramp");
			description = description.Replace(@"VALUE", brightnessNUD.Value.ToString());
			description = description.Replace(@"TIME_STRING", "over "
				+ brightnessRampNUD.Value.ToString() + " " + brightnessTimeCB.SelectedItem.ToString());

			int rate = Convert.ToInt32(brightnessRampNUD.Value);
			if (brightnessTimeCB.SelectedIndex == 0)
				rate = rate * 1000;//Send value in milliseconds for ramps

			cmd.AddStaticParameter("RATE", rate);
			cmd.AddStaticParameter("LEVEL", (int)brightnessNUD.Value);

			if (CodeItemChanged != null)
				CodeItemChanged(CodeItemType.Command, description, cmd.Data);
		}

		/// <summary>
		/// Same lookup and checks as SendSetPreset, with RATE worked out as in SendRampToLevel and
		/// sent with the preset ID.
		/// </summary>
		private void SendRampToPreset()
		{
			turnOffBtnCmdRadioButtons();
			turnOffLEDRadioButtons();
			turnOffModeRadioButtons();
			turnOffColorModeRadioButtons();

			if (brightnessPresetCB.SelectedItem == null)
			{
				return;
			}

			int index = m_driver.LightBrightness.IndexFromPresetID(((KeyValuePair<string, uint>)brightnessPresetCB.SelectedItem).Value);
			if (index < 0)
			{
				log.Warn("Unable to locate a preset named '" + brightnessPresetCB.SelectedItem.ToString() + "'.  Programming will not be updated!");
				return;
			}

			DriverCommand cmd = m_driver.Commands[Command.SET_BRIGHTNESS_TARGET.ToString()].Clone();

			string description = cmd.RawDescription.Replace(@"WHAT", "Ramp");
			description = description.Replace(@"VALUE",
					"preset " + "'" + brightnessPresetCB.SelectedItem.ToString() + "'");
			description = description.Replace(@"TIME_STRING", "over " + brightnessRampNUD.Value.ToString() + " " + brightnessTimeCB.SelectedItem.ToString());

			int rate = Convert.ToInt32(brightnessRampNUD.Value);
			if (brightnessTimeCB.SelectedIndex == 0)
				rate = rate * 1000;//Send value in milliseconds for ramps

			cmd.AddStaticParameter("RATE", rate);
			cmd.AddStaticParameter("LIGHT_BRIGHTNESS_TARGET_PRESET_ID", m_driver.LightBrightness.Presets[index].ID);

			if (CodeItemChanged != null)
				CodeItemChanged(CodeItemType.Command, description, cmd.Data);
		}

		/// <summary>
		/// Sends the stop template with its raw description. If the command table yields null for
		/// this command, nothing is sent.
		/// </summary>
		private void SendBrightnessStop()
		{
			turnOffBtnCmdRadioButtons();
			turnOffLEDRadioButtons();
			turnOffModeRadioButtons();
			turnOffColorModeRadioButtons();

			DriverCommand cmd = m_driver.Commands[Command.SET_BRIGHTNESS_STOP.ToString()]?.Clone();
			if (cmd != null)
			{
				String description = cmd.RawDescription;
				if (CodeItemChanged != null)
				{
					CodeItemChanged(CodeItemType.Command, description, cmd.Data);
				}
			}
		}

		/// <summary>
		/// Same as SendBrightnessStop, using the color stop template.
		/// </summary>
		private void SendColorStop()
		{
			turnOffBtnCmdRadioButtons();
			turnOffLEDRadioButtons();
			turnOffModeRadioButtons();
			turnOffColorModeRadioButtons();

			DriverCommand cmd = m_driver.Commands[Command.SET_COLOR_STOP.ToString()]?.Clone();
			if (cmd != null)
			{
				String description = cmd.RawDescription;
				if (CodeItemChanged != null)
				{
					CodeItemChanged(CodeItemType.Command, description, cmd.Data);
				}
			}
		}

		/// <summary>
		/// Does not clear the brightness on-mode radios, because they share a group box with the
		/// radio that triggered this call. The PREVIOUS_ON ID gets a fixed description; any other
		/// ID shows the combo box text.
		/// </summary>
		private void SendSetBrightnessOnMode(uint presetId)
		{
			turnOffLoadRadioButtons();
			turnOffBtnCmdRadioButtons();
			turnOffLEDRadioButtons();
			turnOffColorModeRadioButtons();

			string description = string.Empty;

			DriverCommand cmd = m_driver.Commands[Command.SET_BRIGHTNESS_ON_MODE.ToString()].Clone();
			if (presetId == (uint)PresetID.PREVIOUS_ON)
			{
				description = cmd.RawDescription.Replace(@"VALUE", "Previous Level");
			}
			else
			{
				description = cmd.RawDescription.Replace(@"VALUE", brightnessOnModePresetCombobox.SelectedItem.ToString());
			}

			cmd.AddStaticParameter("PRESET_ID", presetId);

			if (CodeItemChanged != null)
				CodeItemChanged(CodeItemType.Command, description, cmd.Data);
		}

		/// <summary>
		/// All four parameters are always sent; callers pass ID 0 with USER origin for an unused
		/// fade slot. The description follows the checked color on-mode radio and is empty when
		/// none is checked. Color on-mode radios are not cleared, for the same reason as in the
		/// brightness version.
		/// </summary>
		private void SendSetColorOnMode(uint colorPresetId, PresetOrigin colorPresetOrigin, uint fadePresetId, PresetOrigin fadePresetOrigin)
		{
			turnOffLoadRadioButtons();
			turnOffBtnCmdRadioButtons();
			turnOffLEDRadioButtons();
			turnOffModeRadioButtons();

			DriverCommand cmd = m_driver.Commands[Command.SET_COLOR_ON_MODE.ToString()].Clone();
			cmd.AddStaticParameter("PRESET_ID", colorPresetId);
			cmd.AddStaticParameter("PRESET_ORIGIN", (uint)colorPresetOrigin);
			cmd.AddStaticParameter("FADE_PRESET_ID", fadePresetId);
			cmd.AddStaticParameter("FADE_PRESET_ORIGIN", (uint)fadePresetOrigin);

			string description = string.Empty;

			if (colorOnModePresetRB.Checked)
			{
				description = cmd.RawDescription.Replace(@"VALUE", colorOnModePresetCB.SelectedItem.ToString());
			}
			else if (colorOnModeColorFadeRB.Checked)
			{
				string value = string.Format("Fade with colors {0} at the default on brightness and {1} at 1% brightness",
							colorOnModePresetCB.SelectedItem.ToString(),
							colorOnModeFadePresetCB.SelectedItem.ToString());
				description = cmd.RawDescription.Replace(@"VALUE", value);
			}
			else if (colorOnModePreviousRB.Checked)
			{
				description = cmd.RawDescription.Replace(@"VALUE", "Previous On");
			}

			if (CodeItemChanged != null)
				CodeItemChanged(CodeItemType.Command, description, cmd.Data);
		}

		/// <summary>
		/// Acts only when the radio becomes checked. Color ramp controls are disabled, and the
		/// level is sent as a ramp or a plain set depending on brightnessRampCB.
		/// </summary>
		private void setBrightnessRB_CheckedChanged(object sender, EventArgs e)
		{
			if (setBrightnessRB.Checked == true)
			{
				setColorRampAvailable(false);
				if (brightnessRampCB.Checked == true)
				{
					SendRampToLevel();
				}
				else
				{
					SendSetLevel();
				}
			}
		}

		/// <summary>
		/// Disables the color ramp controls and sends the brightness stop when checked.
		/// </summary>
		private void stopBrightnessChangeRB_CheckedChanged(object sender, EventArgs e)
		{
			if (brightnessStopChangeRB.Checked == true)
			{
				setColorRampAvailable(false);
				if (brightnessStopChangeRB.Checked == true)
				{
					SendBrightnessStop();
				}
			}
		}

		/// <summary>
		/// Disables the color ramp controls and sends the color stop when checked.
		/// </summary>
		private void stopColorChangeRB_CheckedChanged(object sender, EventArgs e)
		{
			if (colorStopChangeRB.Checked == true)
			{
				setColorRampAvailable(false);
				if (colorStopChangeRB.Checked == true)
				{
					SendColorStop();
				}
			}
		}

		/// <summary>
		/// When checked, disables the color ramp controls and sends the brightness preset, as a
		/// ramp or a plain set.
		/// </summary>
		private void brightnessPresetRB_CheckedChanged(object sender, EventArgs e)
		{
			if (brightnessPresetRB.Checked == true)
			{
				setColorRampAvailable(false);
				if (brightnessRampCB.Checked == true)
				{
					SendRampToPreset();
				}
				else
				{
					SendSetPreset();
				}
			}
		}

		/// <summary>
		/// When checked, enables the color ramp controls and sends the color target, as a ramp or a
		/// plain set.
		/// </summary>
		private void setColorRB_CheckedChanged(object sender, EventArgs e)
		{
			if (setColorRadioButton.Checked == true)
			{
				setColorRampAvailable(true);
				if (colorRampRateCB.Checked == true)
				{
					SendRampColorTarget();
				}
				else
				{
					SendSetColorTarget();
				}
			}
		}

		/// <summary>
		/// Enables color ramping but sends only when a preset is already selected.
		/// </summary>
		private void setColorPresetRB_CheckedChanged(object sender, EventArgs e)
		{
			if (setColorPresetRB.Checked == true)
			{
				setColorRampAvailable(true);
				if (colorPresetCB.SelectedItem != null)
				{
					if (colorRampRateCB.Checked == true)
					{
						SendRampColorTargetPreset();
					}
					else
					{
						SendSetColorTargetPreset();
					}
				}
			}
		}

		/// <summary>
		/// On, Off and Toggle send their commands from Click in loadCmd_Click; these CheckedChanged
		/// handlers only disable color ramping.
		/// </summary>
		private void radioButtonOn_CheckedChanged(object sender, EventArgs e)
		{
			setColorRampAvailable(false);
		}

		private void radioButtonOff_CheckedChanged(object sender, EventArgs e)
		{
			setColorRampAvailable(false);
		}

		private void radioButtonToggle_CheckedChanged(object sender, EventArgs e)
		{
			setColorRampAvailable(false);
		}

		/// <summary>
		/// Sends the brightness on-mode command when checked with a preset selected, using the same
		/// ID lookup as the combo box handler.
		/// </summary>
		private void brightnessOnModePresetRB_CheckedChanged(object sender, EventArgs e)
		{
			if (brightnessOnModePresetRB.Checked && brightnessOnModePresetCombobox.SelectedItem != null)
			{
				int index = m_driver.LightBrightness.IndexFromPresetID(((KeyValuePair<string, uint>)brightnessOnModePresetCombobox.SelectedItem).Value);
				if (index < 0)
				{
					log.Warn("Unable to locate a preset named '" + brightnessOnModePresetCombobox.SelectedItem.ToString() + "'.  Invalid Preset");
					return;
				}

				uint presetId = m_driver.LightBrightness.Presets[index].ID;
				SendSetBrightnessOnMode(presetId);
			}
		}

		/// <summary>
		/// Sends the PREVIOUS_ON ID when checked, so SendSetBrightnessOnMode uses its "Previous
		/// Level" text.
		/// </summary>
		private void brightnessOnModePreviousRB_CheckedChanged(object sender, EventArgs e)
		{
			if (brightnessOnModePreviousRB.Checked)
			{
				SendSetBrightnessOnMode((uint)PresetID.PREVIOUS_ON);
			}
		}

		/// <summary>
		/// Preset mode uses only the first combo box. A send happens only if a preset is already
		/// selected.
		/// </summary>
		private void colorOnModePresetRB_CheckedChanged(object sender, EventArgs e)
		{
			if (colorOnModePresetRB.Checked)
			{
				colorOnModePresetCB.Enabled = true;
				colorOnModeFadePresetCB.Enabled = false;
				if (colorOnModePresetCB.SelectedIndex >= 0)
				SendSetColorOnMode(m_driver.LightColor.Presets[colorOnModePresetCB.SelectedIndex].ID,
									m_driver.LightColor.Presets[colorOnModePresetCB.SelectedIndex].Origin,
									0, PresetOrigin.USER);
			}
		}

		/// <summary>
		/// Fade mode needs both combo boxes, and it sends only when both have a selection.
		/// </summary>
		private void colorOnModeColorFadeRB_CheckedChanged(object sender, EventArgs e)
		{
			if (colorOnModeColorFadeRB.Checked)
			{
				colorOnModePresetCB.Enabled = true;
				colorOnModeFadePresetCB.Enabled = true;
				if (colorOnModePresetCB.SelectedIndex >= 0 && colorOnModeFadePresetCB.SelectedIndex >= 0)
				SendSetColorOnMode(m_driver.LightColor.Presets[colorOnModePresetCB.SelectedIndex].ID,
									m_driver.LightColor.Presets[colorOnModePresetCB.SelectedIndex].Origin,
									m_driver.LightColor.Presets[colorOnModeFadePresetCB.SelectedIndex].ID,
									m_driver.LightColor.Presets[colorOnModeFadePresetCB.SelectedIndex].Origin);
			}
		}

		/// <summary>
		/// Sends PREVIOUS_ON with DRIVER origin and an empty fade slot (ID 0, USER).
		/// </summary>
		private void colorOnModePreviousRB_CheckedChanged(object sender, EventArgs e)
		{
			colorOnModePresetCB.Enabled = false;
			colorOnModeFadePresetCB.Enabled = false;

			if (colorOnModePreviousRB.Checked)
			{
				SendSetColorOnMode((uint)PresetID.PREVIOUS_ON, PresetOrigin.DRIVER, 0, PresetOrigin.USER);
			}
		}

		/// <summary>
		/// Enables or disables the brightness ramp checkbox, rate field and unit list together.
		/// </summary>
		private void setBrightnessRampAvailable(bool available)
		{
			brightnessRampCB.Enabled = available;
			brightnessRampNUD.Enabled = available;
			brightnessTimeCB.Enabled = available;
		}

		/// <summary>
		/// Enables or disables the color ramp checkbox, rate field and unit list together.
		/// </summary>
		private void setColorRampAvailable(bool available)
		{
			colorRampRateCB.Enabled = available;
			colorRampRateNUD.Enabled = available;
			colorRampTimeCB.Enabled = available;
		}

		/// <summary>
		/// Also covers the brightness on-mode group.
		/// </summary>
		private void setBrightnessControlsAvailable(bool available)
		{
			setBrightnessRB.Enabled = available;
			brightnessNUD.Enabled = available;
			brightnessPresetRB.Enabled = available;
			brightnessPresetCB.Enabled = available;
			BrightnessOnModeGroupBox.Enabled = available;
		}

		/// <summary>
		/// Also covers the color on-mode group.
		/// </summary>
		private void setColorControlsAvailable(bool available)
		{
			setColorRadioButton.Enabled = available;
			setColorTarget.Enabled = available;
			setColorPresetRB.Enabled = available;
			colorPresetCB.Enabled = available;
			colorOnModeGroupBox.Enabled = available;
		}


		/// <summary>
		/// Detaches all four driver events first, so later driver callbacks no longer reach this
		/// control, then disposes the owned components.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
      m_driver.Buttons.ButtonChangedEvent -= new PropertyButtonChangedEvent(ButtonChangedEvent);
      m_driver.LightBrightness.PropertyIntEvent -= new PropertyIntChangedEvent(OnIntEvent);
      m_driver.LightColor.ColorPresetListEvent -= new ColorPresetListChangedEvent(ColorListChangedEvent);
      m_driver.LightBrightness.PropertyBrightnessListEvent -= new PropertyBrightnessListChangedEvent(BrightnessListChangedEvent);
      if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Designer Generated Code

		/// <summary>
		/// Fields created by InitializeComponent. The radio buttons are spread over groupBoxLight,
		/// ledGB, buttonGB and the two on-mode groups, which is why the turnOff helpers uncheck
		/// groups by hand.
		/// </summary>
		private GroupBox groupBoxLight;
		private PictureBox colorSelectBox;
		private RadioButton ledOnRB;
		private RadioButton radioButton_All;
		private RadioButton radioButtonToggle;
		private RadioButton radioButtonOn;
		private PictureBox pictureBox2;
		private RadioButton radioButtonOff;
		private PictureBox pictureBox1;
		private GroupBox ledGB;
		private RadioButton ledOffRB;
		private GroupBox buttonGB;
		private ComboBox ledComboBox;
		private RadioButton singleClickRB;
		private RadioButton tripleClickRB;
		private RadioButton doubleClickRB;
		private RadioButton releaseRB;
		private RadioButton pressRB;
		private ComboBox btnCmdComboBox;
		private RadioButton ledCurrentRB;
		private NumericUpDown colorRampRateNUD;
		private ComboBox colorRampTimeCB;
		private ComboBox colorPresetCB;
		private CheckBox colorRampRateCB;
		private RadioButton setColorPresetRB;
		private RadioButton setColorRadioButton;
		private ComboBox brightnessPresetCB;
		private CheckBox brightnessRampCB;
		private NumericUpDown brightnessRampNUD;
		private ComboBox brightnessTimeCB;
		private RadioButton brightnessPresetRB;
		private RadioButton setBrightnessRB;
		private NumericUpDown brightnessNUD;
		/// <summary>
		/// Color picker for the color target. Its temperature range is 1200 to 10000, and its
		/// ColorChanged event feeds setColorTarget_Click.
		/// </summary>
		private ColorPickerControl setColorTarget;
		private GroupBox groupBox2;
		private GroupBox groupBox1;
		private GroupBox BrightnessOnModeGroupBox;
		private ComboBox brightnessOnModePresetCombobox;
		private GroupBox colorOnModeGroupBox;
		private Label labelColorDimPreset;
		private Label labelColorOnPreset;
		private ComboBox colorOnModeFadePresetCB;
		private ComboBox colorOnModePresetCB;
		private RadioButton colorOnModeColorFadeRB;
		private RadioButton colorOnModePreviousRB;
		private RadioButton colorOnModePresetRB;
		private RadioButton brightnessOnModePresetRB;
		private RadioButton brightnessOnModePreviousRB;
		private Label label24;
		private GroupBox modeGB;
		private GroupBox groupBox3;
		private RadioButton brightnessStopChangeRB;
		private RadioButton colorStopChangeRB;

		/// <summary>
		/// Builds the layout and wires the handlers. Both time lists hold "Seconds" and then
		/// "Milliseconds", so index 0 means seconds, and the ramp senders multiply by 1000 for it.
		/// On, Off and Toggle, the LED radios and the button radios send on Click, while
		/// ledComboBox and btnCmdComboBox reuse those Click handlers for SelectedIndexChanged.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandsControl));
			C4Color c4Color1 = new C4Color();
			this.groupBoxLight = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.colorRampRateNUD = new System.Windows.Forms.NumericUpDown();
			this.colorRampTimeCB = new System.Windows.Forms.ComboBox();
			this.colorPresetCB = new System.Windows.Forms.ComboBox();
			this.colorRampRateCB = new System.Windows.Forms.CheckBox();
			this.setColorPresetRB = new System.Windows.Forms.RadioButton();
			this.setColorRadioButton = new System.Windows.Forms.RadioButton();
			this.brightnessPresetCB = new System.Windows.Forms.ComboBox();
			this.brightnessRampCB = new System.Windows.Forms.CheckBox();
			this.brightnessRampNUD = new System.Windows.Forms.NumericUpDown();
			this.brightnessTimeCB = new System.Windows.Forms.ComboBox();
			this.brightnessPresetRB = new System.Windows.Forms.RadioButton();
			this.setBrightnessRB = new System.Windows.Forms.RadioButton();
			this.brightnessNUD = new System.Windows.Forms.NumericUpDown();
			this.radioButtonToggle = new System.Windows.Forms.RadioButton();
			this.radioButtonOn = new System.Windows.Forms.RadioButton();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.radioButtonOff = new System.Windows.Forms.RadioButton();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.colorSelectBox = new System.Windows.Forms.PictureBox();
			this.ledOnRB = new System.Windows.Forms.RadioButton();
			this.radioButton_All = new System.Windows.Forms.RadioButton();
			this.ledGB = new System.Windows.Forms.GroupBox();
			this.ledCurrentRB = new System.Windows.Forms.RadioButton();
			this.ledComboBox = new System.Windows.Forms.ComboBox();
			this.ledOffRB = new System.Windows.Forms.RadioButton();
			this.buttonGB = new System.Windows.Forms.GroupBox();
			this.singleClickRB = new System.Windows.Forms.RadioButton();
			this.tripleClickRB = new System.Windows.Forms.RadioButton();
			this.doubleClickRB = new System.Windows.Forms.RadioButton();
			this.releaseRB = new System.Windows.Forms.RadioButton();
			this.pressRB = new System.Windows.Forms.RadioButton();
			this.btnCmdComboBox = new System.Windows.Forms.ComboBox();
			this.BrightnessOnModeGroupBox = new System.Windows.Forms.GroupBox();
			this.brightnessOnModePresetCombobox = new System.Windows.Forms.ComboBox();
			this.brightnessOnModePresetRB = new System.Windows.Forms.RadioButton();
			this.label24 = new System.Windows.Forms.Label();
			this.brightnessOnModePreviousRB = new System.Windows.Forms.RadioButton();
			this.colorOnModeGroupBox = new System.Windows.Forms.GroupBox();
			this.labelColorDimPreset = new System.Windows.Forms.Label();
			this.labelColorOnPreset = new System.Windows.Forms.Label();
			this.colorOnModeFadePresetCB = new System.Windows.Forms.ComboBox();
			this.colorOnModePresetCB = new System.Windows.Forms.ComboBox();
			this.colorOnModeColorFadeRB = new System.Windows.Forms.RadioButton();
			this.colorOnModePreviousRB = new System.Windows.Forms.RadioButton();
			this.colorOnModePresetRB = new System.Windows.Forms.RadioButton();
			this.modeGB = new System.Windows.Forms.GroupBox();
			this.brightnessStopChangeRB = new System.Windows.Forms.RadioButton();
			this.colorStopChangeRB = new System.Windows.Forms.RadioButton();
			this.setColorTarget = new ColorPickerControl();
			this.groupBoxLight.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorRampRateNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.brightnessRampNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.brightnessNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorSelectBox)).BeginInit();
			this.ledGB.SuspendLayout();
			this.buttonGB.SuspendLayout();
			this.BrightnessOnModeGroupBox.SuspendLayout();
			this.colorOnModeGroupBox.SuspendLayout();
			this.modeGB.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxLight
			// 
			this.groupBoxLight.Controls.Add(this.colorStopChangeRB);
			this.groupBoxLight.Controls.Add(this.brightnessStopChangeRB);
			this.groupBoxLight.Controls.Add(this.groupBox2);
			this.groupBoxLight.Controls.Add(this.groupBox1);
			this.groupBoxLight.Controls.Add(this.setColorTarget);
			this.groupBoxLight.Controls.Add(this.colorRampRateNUD);
			this.groupBoxLight.Controls.Add(this.colorRampTimeCB);
			this.groupBoxLight.Controls.Add(this.colorPresetCB);
			this.groupBoxLight.Controls.Add(this.colorRampRateCB);
			this.groupBoxLight.Controls.Add(this.setColorPresetRB);
			this.groupBoxLight.Controls.Add(this.setColorRadioButton);
			this.groupBoxLight.Controls.Add(this.brightnessPresetCB);
			this.groupBoxLight.Controls.Add(this.brightnessRampCB);
			this.groupBoxLight.Controls.Add(this.brightnessRampNUD);
			this.groupBoxLight.Controls.Add(this.brightnessTimeCB);
			this.groupBoxLight.Controls.Add(this.brightnessPresetRB);
			this.groupBoxLight.Controls.Add(this.setBrightnessRB);
			this.groupBoxLight.Controls.Add(this.brightnessNUD);
			this.groupBoxLight.Controls.Add(this.radioButtonToggle);
			this.groupBoxLight.Controls.Add(this.radioButtonOn);
			this.groupBoxLight.Controls.Add(this.pictureBox2);
			this.groupBoxLight.Controls.Add(this.radioButtonOff);
			this.groupBoxLight.Controls.Add(this.pictureBox1);
			this.groupBoxLight.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxLight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxLight.Location = new System.Drawing.Point(0, 0);
			this.groupBoxLight.Name = "groupBoxLight";
			this.groupBoxLight.Size = new System.Drawing.Size(336, 337);
			this.groupBoxLight.TabIndex = 5;
			this.groupBoxLight.TabStop = false;
			this.groupBoxLight.Text = "Light Commands";
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(16, 71);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(305, 2);
			this.groupBox2.TabIndex = 60;
			this.groupBox2.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.groupBox3);
			this.groupBox1.Location = new System.Drawing.Point(16, 198);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(305, 2);
			this.groupBox1.TabIndex = 59;
			this.groupBox1.TabStop = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Location = new System.Drawing.Point(0, 0);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(305, 2);
			this.groupBox3.TabIndex = 60;
			this.groupBox3.TabStop = false;
			// 
			// colorRampRateNUD
			// 
			this.colorRampRateNUD.Location = new System.Drawing.Point(169, 278);
			this.colorRampRateNUD.Name = "colorRampRateNUD";
			this.colorRampRateNUD.Size = new System.Drawing.Size(49, 20);
			this.colorRampRateNUD.TabIndex = 19;
			this.colorRampRateNUD.ValueChanged += new System.EventHandler(this.colorRampRateNUD_ValueChanged);
			// 
			// colorRampTimeCB
			// 
			this.colorRampTimeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.colorRampTimeCB.FormattingEnabled = true;
			this.colorRampTimeCB.Items.AddRange(new object[] {
            "Seconds",
            "Milliseconds"});
			this.colorRampTimeCB.Location = new System.Drawing.Point(224, 277);
			this.colorRampTimeCB.Name = "colorRampTimeCB";
			this.colorRampTimeCB.Size = new System.Drawing.Size(97, 21);
			this.colorRampTimeCB.TabIndex = 18;
			this.colorRampTimeCB.SelectedIndexChanged += new System.EventHandler(this.colorRampTimeCB_SelectedIndexChanged);
			// 
			// colorPresetCB
			// 
			this.colorPresetCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.colorPresetCB.FormattingEnabled = true;
			this.colorPresetCB.Location = new System.Drawing.Point(169, 241);
			this.colorPresetCB.Name = "colorPresetCB";
			this.colorPresetCB.Size = new System.Drawing.Size(121, 21);
			this.colorPresetCB.TabIndex = 17;
			this.colorPresetCB.SelectedIndexChanged += new System.EventHandler(this.colorPresetCB_SelectedIndexChanged);
			// 
			// colorRampRateCB
			// 
			this.colorRampRateCB.AutoSize = true;
			this.colorRampRateCB.Location = new System.Drawing.Point(72, 279);
			this.colorRampRateCB.Name = "colorRampRateCB";
			this.colorRampRateCB.Size = new System.Drawing.Size(89, 17);
			this.colorRampRateCB.TabIndex = 16;
			this.colorRampRateCB.Text = "Ramp Rate";
			this.colorRampRateCB.UseVisualStyleBackColor = true;
			this.colorRampRateCB.CheckedChanged += new System.EventHandler(this.colorRampRateCB_CheckedChanged);
			// 
			// setColorPresetRB
			// 
			this.setColorPresetRB.AutoSize = true;
			this.setColorPresetRB.Location = new System.Drawing.Point(16, 242);
			this.setColorPresetRB.Name = "setColorPresetRB";
			this.setColorPresetRB.Size = new System.Drawing.Size(117, 17);
			this.setColorPresetRB.TabIndex = 15;
			this.setColorPresetRB.TabStop = true;
			this.setColorPresetRB.Text = "Set Color Preset";
			this.setColorPresetRB.UseVisualStyleBackColor = true;
			this.setColorPresetRB.CheckedChanged += new System.EventHandler(this.setColorPresetRB_CheckedChanged);
			// 
			// setColorRadioButton
			// 
			this.setColorRadioButton.AutoSize = true;
			this.setColorRadioButton.Location = new System.Drawing.Point(16, 218);
			this.setColorRadioButton.Name = "setColorRadioButton";
			this.setColorRadioButton.Size = new System.Drawing.Size(77, 17);
			this.setColorRadioButton.TabIndex = 14;
			this.setColorRadioButton.TabStop = true;
			this.setColorRadioButton.Text = "Set Color";
			this.setColorRadioButton.UseVisualStyleBackColor = true;
			this.setColorRadioButton.CheckedChanged += new System.EventHandler(this.setColorRB_CheckedChanged);
			// 
			// brightnessPresetCB
			// 
			this.brightnessPresetCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.brightnessPresetCB.FormattingEnabled = true;
			this.brightnessPresetCB.Location = new System.Drawing.Point(169, 111);
			this.brightnessPresetCB.Name = "brightnessPresetCB";
			this.brightnessPresetCB.Size = new System.Drawing.Size(121, 21);
			this.brightnessPresetCB.TabIndex = 13;
			this.brightnessPresetCB.SelectedIndexChanged += new System.EventHandler(this.brightnessPresetCB_SelectedIndexChanged);
			// 
			// brightnessRampCB
			// 
			this.brightnessRampCB.AutoSize = true;
			this.brightnessRampCB.Location = new System.Drawing.Point(72, 146);
			this.brightnessRampCB.Name = "brightnessRampCB";
			this.brightnessRampCB.Size = new System.Drawing.Size(89, 17);
			this.brightnessRampCB.TabIndex = 12;
			this.brightnessRampCB.Text = "Ramp Rate";
			this.brightnessRampCB.UseVisualStyleBackColor = true;
			this.brightnessRampCB.CheckedChanged += new System.EventHandler(this.brightnessRampCB_CheckedChanged);
			// 
			// brightnessRampNUD
			// 
			this.brightnessRampNUD.Location = new System.Drawing.Point(169, 145);
			this.brightnessRampNUD.Name = "brightnessRampNUD";
			this.brightnessRampNUD.Size = new System.Drawing.Size(49, 20);
			this.brightnessRampNUD.TabIndex = 10;
			this.brightnessRampNUD.ValueChanged += new System.EventHandler(this.brightnessRampNUD_ValueChanged);
			// 
			// brightnessTimeCB
			// 
			this.brightnessTimeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.brightnessTimeCB.FormattingEnabled = true;
			this.brightnessTimeCB.Items.AddRange(new object[] {
            "Seconds",
            "Milliseconds"});
			this.brightnessTimeCB.Location = new System.Drawing.Point(224, 144);
			this.brightnessTimeCB.Name = "brightnessTimeCB";
			this.brightnessTimeCB.Size = new System.Drawing.Size(97, 21);
			this.brightnessTimeCB.TabIndex = 9;
			this.brightnessTimeCB.SelectedIndexChanged += new System.EventHandler(this.brightnessTimeCB_SelectedIndexChanged);
			// 
			// brightnessPresetRB
			// 
			this.brightnessPresetRB.AutoSize = true;
			this.brightnessPresetRB.Location = new System.Drawing.Point(16, 112);
			this.brightnessPresetRB.Name = "brightnessPresetRB";
			this.brightnessPresetRB.Size = new System.Drawing.Size(147, 17);
			this.brightnessPresetRB.TabIndex = 7;
			this.brightnessPresetRB.TabStop = true;
			this.brightnessPresetRB.Text = "Set Brightness Preset";
			this.brightnessPresetRB.UseVisualStyleBackColor = true;
			this.brightnessPresetRB.CheckedChanged += new System.EventHandler(this.brightnessPresetRB_CheckedChanged);
			// 
			// setBrightnessRB
			// 
			this.setBrightnessRB.AutoSize = true;
			this.setBrightnessRB.Location = new System.Drawing.Point(16, 86);
			this.setBrightnessRB.Name = "setBrightnessRB";
			this.setBrightnessRB.Size = new System.Drawing.Size(107, 17);
			this.setBrightnessRB.TabIndex = 6;
			this.setBrightnessRB.TabStop = true;
			this.setBrightnessRB.Text = "Set Brightness";
			this.setBrightnessRB.UseVisualStyleBackColor = true;
			this.setBrightnessRB.CheckedChanged += new System.EventHandler(this.setBrightnessRB_CheckedChanged);
			// 
			// brightnessNUD
			// 
			this.brightnessNUD.Location = new System.Drawing.Point(169, 86);
			this.brightnessNUD.Name = "brightnessNUD";
			this.brightnessNUD.Size = new System.Drawing.Size(46, 20);
			this.brightnessNUD.TabIndex = 5;
			this.brightnessNUD.ValueChanged += new System.EventHandler(this.brightnessNUD_ValueChanged);
			// 
			// radioButtonToggle
			// 
			this.radioButtonToggle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonToggle.Location = new System.Drawing.Point(248, 32);
			this.radioButtonToggle.Name = "radioButtonToggle";
			this.radioButtonToggle.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.radioButtonToggle.Size = new System.Drawing.Size(64, 24);
			this.radioButtonToggle.TabIndex = 2;
			this.radioButtonToggle.Text = "Toggle";
			this.radioButtonToggle.CheckedChanged += new System.EventHandler(this.radioButtonToggle_CheckedChanged);
			this.radioButtonToggle.Click += new System.EventHandler(this.loadCmd_Click);
			// 
			// radioButtonOn
			// 
			this.radioButtonOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonOn.Location = new System.Drawing.Point(16, 32);
			this.radioButtonOn.Name = "radioButtonOn";
			this.radioButtonOn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.radioButtonOn.Size = new System.Drawing.Size(40, 24);
			this.radioButtonOn.TabIndex = 0;
			this.radioButtonOn.Text = "On";
			this.radioButtonOn.CheckedChanged += new System.EventHandler(this.radioButtonOn_CheckedChanged);
			this.radioButtonOn.Click += new System.EventHandler(this.loadCmd_Click);
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(184, 28);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(48, 32);
			this.pictureBox2.TabIndex = 3;
			this.pictureBox2.TabStop = false;
			// 
			// radioButtonOff
			// 
			this.radioButtonOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonOff.Location = new System.Drawing.Point(128, 32);
			this.radioButtonOff.Name = "radioButtonOff";
			this.radioButtonOff.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.radioButtonOff.Size = new System.Drawing.Size(40, 24);
			this.radioButtonOff.TabIndex = 1;
			this.radioButtonOff.Text = "Off";
			this.radioButtonOff.CheckedChanged += new System.EventHandler(this.radioButtonOff_CheckedChanged);
			this.radioButtonOff.Click += new System.EventHandler(this.loadCmd_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(72, 28);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(48, 32);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// colorSelectBox
			// 
			this.colorSelectBox.BackColor = System.Drawing.Color.White;
			this.colorSelectBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.colorSelectBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.colorSelectBox.Location = new System.Drawing.Point(182, 21);
			this.colorSelectBox.Name = "colorSelectBox";
			this.colorSelectBox.Size = new System.Drawing.Size(57, 16);
			this.colorSelectBox.TabIndex = 20;
			this.colorSelectBox.TabStop = false;
			this.colorSelectBox.Click += new System.EventHandler(this.colorSelectBox_Click);
			// 
			// ledOnRB
			// 
			this.ledOnRB.BackColor = System.Drawing.Color.White;
			this.ledOnRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ledOnRB.Location = new System.Drawing.Point(160, 52);
			this.ledOnRB.Name = "ledOnRB";
			this.ledOnRB.Size = new System.Drawing.Size(94, 19);
			this.ledOnRB.TabIndex = 16;
			this.ledOnRB.Text = "Set LED On";
			this.ledOnRB.UseVisualStyleBackColor = false;
			this.ledOnRB.Click += new System.EventHandler(this.ledCmd_Click);
			// 
			// radioButton_All
			// 
			this.radioButton_All.BackColor = System.Drawing.Color.White;
			this.radioButton_All.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButton_All.Location = new System.Drawing.Point(6, 17);
			this.radioButton_All.Name = "radioButton_All";
			this.radioButton_All.Size = new System.Drawing.Size(136, 24);
			this.radioButton_All.TabIndex = 15;
			this.radioButton_All.Text = "Set All LED Colors";
			this.radioButton_All.UseVisualStyleBackColor = false;
			this.radioButton_All.Click += new System.EventHandler(this.allLEDCmd_Click);
			// 
			// ledGB
			// 
			this.ledGB.Controls.Add(this.ledCurrentRB);
			this.ledGB.Controls.Add(this.ledComboBox);
			this.ledGB.Controls.Add(this.ledOffRB);
			this.ledGB.Controls.Add(this.ledOnRB);
			this.ledGB.Controls.Add(this.colorSelectBox);
			this.ledGB.Controls.Add(this.radioButton_All);
			this.ledGB.Dock = System.Windows.Forms.DockStyle.Top;
			this.ledGB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ledGB.Location = new System.Drawing.Point(0, 337);
			this.ledGB.Name = "ledGB";
			this.ledGB.Size = new System.Drawing.Size(336, 131);
			this.ledGB.TabIndex = 6;
			this.ledGB.TabStop = false;
			this.ledGB.Text = "LED Commands";
			// 
			// ledCurrentRB
			// 
			this.ledCurrentRB.BackColor = System.Drawing.Color.White;
			this.ledCurrentRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ledCurrentRB.Location = new System.Drawing.Point(160, 101);
			this.ledCurrentRB.Name = "ledCurrentRB";
			this.ledCurrentRB.Size = new System.Drawing.Size(117, 19);
			this.ledCurrentRB.TabIndex = 32;
			this.ledCurrentRB.Text = "Set LED Current";
			this.ledCurrentRB.UseVisualStyleBackColor = false;
			this.ledCurrentRB.Click += new System.EventHandler(this.ledCmd_Click);
			// 
			// ledComboBox
			// 
			this.ledComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ledComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ledComboBox.FormattingEnabled = true;
			this.ledComboBox.Location = new System.Drawing.Point(6, 50);
			this.ledComboBox.Name = "ledComboBox";
			this.ledComboBox.Size = new System.Drawing.Size(121, 21);
			this.ledComboBox.TabIndex = 31;
			this.ledComboBox.SelectedIndexChanged += new System.EventHandler(this.ledCmd_Click);
			// 
			// ledOffRB
			// 
			this.ledOffRB.BackColor = System.Drawing.Color.White;
			this.ledOffRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ledOffRB.Location = new System.Drawing.Point(160, 76);
			this.ledOffRB.Name = "ledOffRB";
			this.ledOffRB.Size = new System.Drawing.Size(94, 19);
			this.ledOffRB.TabIndex = 24;
			this.ledOffRB.Text = "Set LED Off";
			this.ledOffRB.UseVisualStyleBackColor = false;
			this.ledOffRB.Click += new System.EventHandler(this.ledCmd_Click);
			// 
			// buttonGB
			// 
			this.buttonGB.Controls.Add(this.singleClickRB);
			this.buttonGB.Controls.Add(this.tripleClickRB);
			this.buttonGB.Controls.Add(this.doubleClickRB);
			this.buttonGB.Controls.Add(this.releaseRB);
			this.buttonGB.Controls.Add(this.pressRB);
			this.buttonGB.Controls.Add(this.btnCmdComboBox);
			this.buttonGB.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonGB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonGB.Location = new System.Drawing.Point(0, 468);
			this.buttonGB.Name = "buttonGB";
			this.buttonGB.Size = new System.Drawing.Size(336, 98);
			this.buttonGB.TabIndex = 7;
			this.buttonGB.TabStop = false;
			this.buttonGB.Text = "Button Commands";
			// 
			// singleClickRB
			// 
			this.singleClickRB.BackColor = System.Drawing.Color.White;
			this.singleClickRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.singleClickRB.Location = new System.Drawing.Point(160, 21);
			this.singleClickRB.Name = "singleClickRB";
			this.singleClickRB.Size = new System.Drawing.Size(94, 19);
			this.singleClickRB.TabIndex = 37;
			this.singleClickRB.Text = "Single Click";
			this.singleClickRB.UseVisualStyleBackColor = false;
			this.singleClickRB.Click += new System.EventHandler(this.buttonCmd_Click);
			// 
			// tripleClickRB
			// 
			this.tripleClickRB.BackColor = System.Drawing.Color.White;
			this.tripleClickRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tripleClickRB.Location = new System.Drawing.Point(160, 71);
			this.tripleClickRB.Name = "tripleClickRB";
			this.tripleClickRB.Size = new System.Drawing.Size(94, 19);
			this.tripleClickRB.TabIndex = 36;
			this.tripleClickRB.Text = "Triple Click";
			this.tripleClickRB.UseVisualStyleBackColor = false;
			this.tripleClickRB.Click += new System.EventHandler(this.buttonCmd_Click);
			// 
			// doubleClickRB
			// 
			this.doubleClickRB.BackColor = System.Drawing.Color.White;
			this.doubleClickRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.doubleClickRB.Location = new System.Drawing.Point(160, 46);
			this.doubleClickRB.Name = "doubleClickRB";
			this.doubleClickRB.Size = new System.Drawing.Size(106, 19);
			this.doubleClickRB.TabIndex = 35;
			this.doubleClickRB.Text = "Double Click";
			this.doubleClickRB.UseVisualStyleBackColor = false;
			this.doubleClickRB.Click += new System.EventHandler(this.buttonCmd_Click);
			// 
			// releaseRB
			// 
			this.releaseRB.BackColor = System.Drawing.Color.White;
			this.releaseRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.releaseRB.Location = new System.Drawing.Point(7, 71);
			this.releaseRB.Name = "releaseRB";
			this.releaseRB.Size = new System.Drawing.Size(79, 19);
			this.releaseRB.TabIndex = 34;
			this.releaseRB.Text = "Release";
			this.releaseRB.UseVisualStyleBackColor = false;
			this.releaseRB.Click += new System.EventHandler(this.buttonCmd_Click);
			// 
			// pressRB
			// 
			this.pressRB.BackColor = System.Drawing.Color.White;
			this.pressRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pressRB.Location = new System.Drawing.Point(7, 46);
			this.pressRB.Name = "pressRB";
			this.pressRB.Size = new System.Drawing.Size(60, 19);
			this.pressRB.TabIndex = 32;
			this.pressRB.Text = "Press";
			this.pressRB.UseVisualStyleBackColor = false;
			this.pressRB.Click += new System.EventHandler(this.buttonCmd_Click);
			// 
			// btnCmdComboBox
			// 
			this.btnCmdComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.btnCmdComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCmdComboBox.FormattingEnabled = true;
			this.btnCmdComboBox.Location = new System.Drawing.Point(7, 19);
			this.btnCmdComboBox.Name = "btnCmdComboBox";
			this.btnCmdComboBox.Size = new System.Drawing.Size(121, 21);
			this.btnCmdComboBox.TabIndex = 33;
			this.btnCmdComboBox.SelectedIndexChanged += new System.EventHandler(this.buttonCmd_Click);
			// 
			// BrightnessOnModeGroupBox
			// 
			this.BrightnessOnModeGroupBox.Controls.Add(this.brightnessOnModePresetCombobox);
			this.BrightnessOnModeGroupBox.Controls.Add(this.brightnessOnModePresetRB);
			this.BrightnessOnModeGroupBox.Controls.Add(this.label24);
			this.BrightnessOnModeGroupBox.Controls.Add(this.brightnessOnModePreviousRB);
			this.BrightnessOnModeGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.BrightnessOnModeGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BrightnessOnModeGroupBox.Location = new System.Drawing.Point(3, 16);
			this.BrightnessOnModeGroupBox.Name = "BrightnessOnModeGroupBox";
			this.BrightnessOnModeGroupBox.Size = new System.Drawing.Size(330, 95);
			this.BrightnessOnModeGroupBox.TabIndex = 12;
			this.BrightnessOnModeGroupBox.TabStop = false;
			this.BrightnessOnModeGroupBox.Text = "Brightness On Mode";
			// 
			// brightnessOnModePresetCombobox
			// 
			this.brightnessOnModePresetCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.brightnessOnModePresetCombobox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.brightnessOnModePresetCombobox.FormattingEnabled = true;
			this.brightnessOnModePresetCombobox.Location = new System.Drawing.Point(33, 68);
			this.brightnessOnModePresetCombobox.Name = "brightnessOnModePresetCombobox";
			this.brightnessOnModePresetCombobox.Size = new System.Drawing.Size(201, 21);
			this.brightnessOnModePresetCombobox.TabIndex = 91;
			this.brightnessOnModePresetCombobox.SelectedIndexChanged += new System.EventHandler(this.brightnessOnModePresetCombobox_SelectedIndexChanged);
			// 
			// brightnessOnModePresetRB
			// 
			this.brightnessOnModePresetRB.AutoSize = true;
			this.brightnessOnModePresetRB.Location = new System.Drawing.Point(7, 47);
			this.brightnessOnModePresetRB.Name = "brightnessOnModePresetRB";
			this.brightnessOnModePresetRB.Size = new System.Drawing.Size(217, 17);
			this.brightnessOnModePresetRB.TabIndex = 61;
			this.brightnessOnModePresetRB.TabStop = true;
			this.brightnessOnModePresetRB.Text = "Set Brightness On Mode to Preset";
			this.brightnessOnModePresetRB.UseVisualStyleBackColor = true;
			this.brightnessOnModePresetRB.CheckedChanged += new System.EventHandler(this.brightnessOnModePresetRB_CheckedChanged);
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(1, 15);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(0, 13);
			this.label24.TabIndex = 0;
			// 
			// brightnessOnModePreviousRB
			// 
			this.brightnessOnModePreviousRB.AutoSize = true;
			this.brightnessOnModePreviousRB.Location = new System.Drawing.Point(7, 22);
			this.brightnessOnModePreviousRB.Name = "brightnessOnModePreviousRB";
			this.brightnessOnModePreviousRB.Size = new System.Drawing.Size(265, 17);
			this.brightnessOnModePreviousRB.TabIndex = 60;
			this.brightnessOnModePreviousRB.TabStop = true;
			this.brightnessOnModePreviousRB.Text = "Set Brightness On Mode to Previous Level";
			this.brightnessOnModePreviousRB.UseVisualStyleBackColor = true;
			this.brightnessOnModePreviousRB.CheckedChanged += new System.EventHandler(this.brightnessOnModePreviousRB_CheckedChanged);
			// 
			// colorOnModeGroupBox
			// 
			this.colorOnModeGroupBox.Controls.Add(this.labelColorDimPreset);
			this.colorOnModeGroupBox.Controls.Add(this.labelColorOnPreset);
			this.colorOnModeGroupBox.Controls.Add(this.colorOnModeFadePresetCB);
			this.colorOnModeGroupBox.Controls.Add(this.colorOnModePresetCB);
			this.colorOnModeGroupBox.Controls.Add(this.colorOnModeColorFadeRB);
			this.colorOnModeGroupBox.Controls.Add(this.colorOnModePreviousRB);
			this.colorOnModeGroupBox.Controls.Add(this.colorOnModePresetRB);
			this.colorOnModeGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.colorOnModeGroupBox.Location = new System.Drawing.Point(3, 111);
			this.colorOnModeGroupBox.Name = "colorOnModeGroupBox";
			this.colorOnModeGroupBox.Size = new System.Drawing.Size(330, 158);
			this.colorOnModeGroupBox.TabIndex = 0;
			this.colorOnModeGroupBox.TabStop = false;
			this.colorOnModeGroupBox.Text = "Color On Mode";
			// 
			// labelColorDimPreset
			// 
			this.labelColorDimPreset.AutoSize = true;
			this.labelColorDimPreset.Location = new System.Drawing.Point(24, 100);
			this.labelColorDimPreset.Name = "labelColorDimPreset";
			this.labelColorDimPreset.Size = new System.Drawing.Size(68, 13);
			this.labelColorDimPreset.TabIndex = 95;
			this.labelColorDimPreset.Text = "Dim Preset";
			// 
			// labelColorOnPreset
			// 
			this.labelColorOnPreset.AutoSize = true;
			this.labelColorOnPreset.Location = new System.Drawing.Point(29, 75);
			this.labelColorOnPreset.Name = "labelColorOnPreset";
			this.labelColorOnPreset.Size = new System.Drawing.Size(63, 13);
			this.labelColorOnPreset.TabIndex = 92;
			this.labelColorOnPreset.Text = "On Preset";
			// 
			// colorOnModeFadePresetCB
			// 
			this.colorOnModeFadePresetCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.colorOnModeFadePresetCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.colorOnModeFadePresetCB.FormattingEnabled = true;
			this.colorOnModeFadePresetCB.Location = new System.Drawing.Point(97, 96);
			this.colorOnModeFadePresetCB.Name = "colorOnModeFadePresetCB";
			this.colorOnModeFadePresetCB.Size = new System.Drawing.Size(201, 21);
			this.colorOnModeFadePresetCB.TabIndex = 93;
			this.colorOnModeFadePresetCB.SelectedIndexChanged += new System.EventHandler(this.colorOnModeFadePresetCB_SelectedIndexChanged);
			// 
			// colorOnModePresetCB
			// 
			this.colorOnModePresetCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.colorOnModePresetCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.colorOnModePresetCB.FormattingEnabled = true;
			this.colorOnModePresetCB.Location = new System.Drawing.Point(97, 71);
			this.colorOnModePresetCB.Name = "colorOnModePresetCB";
			this.colorOnModePresetCB.Size = new System.Drawing.Size(201, 21);
			this.colorOnModePresetCB.TabIndex = 92;
			this.colorOnModePresetCB.SelectedIndexChanged += new System.EventHandler(this.colorOnModePresetCB_SelectedIndexChanged);
			// 
			// colorOnModeColorFadeRB
			// 
			this.colorOnModeColorFadeRB.AutoSize = true;
			this.colorOnModeColorFadeRB.Location = new System.Drawing.Point(4, 46);
			this.colorOnModeColorFadeRB.Name = "colorOnModeColorFadeRB";
			this.colorOnModeColorFadeRB.Size = new System.Drawing.Size(294, 17);
			this.colorOnModeColorFadeRB.TabIndex = 67;
			this.colorOnModeColorFadeRB.TabStop = true;
			this.colorOnModeColorFadeRB.Text = "Set Color On Mode to Dim-To-Warm/Color Fade";
			this.colorOnModeColorFadeRB.UseVisualStyleBackColor = true;
			this.colorOnModeColorFadeRB.CheckedChanged += new System.EventHandler(this.colorOnModeColorFadeRB_CheckedChanged);
			// 
			// colorOnModePreviousRB
			// 
			this.colorOnModePreviousRB.AutoSize = true;
			this.colorOnModePreviousRB.Location = new System.Drawing.Point(3, 125);
			this.colorOnModePreviousRB.Name = "colorOnModePreviousRB";
			this.colorOnModePreviousRB.Size = new System.Drawing.Size(200, 17);
			this.colorOnModePreviousRB.TabIndex = 64;
			this.colorOnModePreviousRB.TabStop = true;
			this.colorOnModePreviousRB.Text = "Set Color On Mode to Previous";
			this.colorOnModePreviousRB.UseVisualStyleBackColor = true;
			this.colorOnModePreviousRB.CheckedChanged += new System.EventHandler(this.colorOnModePreviousRB_CheckedChanged);
			// 
			// colorOnModePresetRB
			// 
			this.colorOnModePresetRB.AutoSize = true;
			this.colorOnModePresetRB.Location = new System.Drawing.Point(3, 17);
			this.colorOnModePresetRB.Name = "colorOnModePresetRB";
			this.colorOnModePresetRB.Size = new System.Drawing.Size(187, 17);
			this.colorOnModePresetRB.TabIndex = 65;
			this.colorOnModePresetRB.TabStop = true;
			this.colorOnModePresetRB.Text = "Set Color On Mode to Preset";
			this.colorOnModePresetRB.UseVisualStyleBackColor = true;
			this.colorOnModePresetRB.CheckedChanged += new System.EventHandler(this.colorOnModePresetRB_CheckedChanged);
			// 
			// modeGB
			// 
			this.modeGB.Controls.Add(this.colorOnModeGroupBox);
			this.modeGB.Controls.Add(this.BrightnessOnModeGroupBox);
			this.modeGB.Dock = System.Windows.Forms.DockStyle.Top;
			this.modeGB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.modeGB.Location = new System.Drawing.Point(0, 566);
			this.modeGB.Name = "modeGB";
			this.modeGB.Size = new System.Drawing.Size(336, 276);
			this.modeGB.TabIndex = 13;
			this.modeGB.TabStop = false;
			this.modeGB.Text = "Mode Commands";
			// 
			// brightnessStopChangeRB
			// 
			this.brightnessStopChangeRB.AutoSize = true;
			this.brightnessStopChangeRB.Location = new System.Drawing.Point(16, 169);
			this.brightnessStopChangeRB.Name = "brightnessStopChangeRB";
			this.brightnessStopChangeRB.Size = new System.Drawing.Size(161, 17);
			this.brightnessStopChangeRB.TabIndex = 61;
			this.brightnessStopChangeRB.TabStop = true;
			this.brightnessStopChangeRB.Text = "Stop Brightness Change";
			this.brightnessStopChangeRB.UseVisualStyleBackColor = true;
			this.brightnessStopChangeRB.CheckedChanged += new System.EventHandler(this.stopBrightnessChangeRB_CheckedChanged);
			// 
			// colorStopChangeRB
			// 
			this.colorStopChangeRB.AutoSize = true;
			this.colorStopChangeRB.Location = new System.Drawing.Point(16, 305);
			this.colorStopChangeRB.Name = "colorStopChangeRB";
			this.colorStopChangeRB.Size = new System.Drawing.Size(131, 17);
			this.colorStopChangeRB.TabIndex = 62;
			this.colorStopChangeRB.TabStop = true;
			this.colorStopChangeRB.Text = "Stop Color Change";
			this.colorStopChangeRB.UseVisualStyleBackColor = true;
			this.colorStopChangeRB.CheckedChanged += new System.EventHandler(this.stopColorChangeRB_CheckedChanged);
			// 
			// setColorTarget
			// 
			this.setColorTarget.BackColor = System.Drawing.Color.Transparent;
			this.setColorTarget.ColorOnly = false;
			this.setColorTarget.Location = new System.Drawing.Point(169, 218);
			this.setColorTarget.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.setColorTarget.MaximumColorTemperature = 10000;
			this.setColorTarget.MinimumColorTemperature = 1200;
			this.setColorTarget.Name = "setColorTarget";
			c4Color1.Mode = Quasario.Designer.Interfaces.C4ColorMode.XY;
			c4Color1.X = 0D;
			c4Color1.Y = 0D;
			this.setColorTarget.SelectedColor = c4Color1;
			this.setColorTarget.Size = new System.Drawing.Size(152, 18);
			this.setColorTarget.TabIndex = 58;
			this.setColorTarget.TemperatureOnly = false;
			this.setColorTarget.ColorChanged += new System.EventHandler(this.setColorTarget_Click);
			// 
			// CommandsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.modeGB);
			this.Controls.Add(this.buttonGB);
			this.Controls.Add(this.ledGB);
			this.Controls.Add(this.groupBoxLight);
			this.Name = "CommandsControl";
			this.Size = new System.Drawing.Size(336, 821);
			this.Load += new System.EventHandler(this.CommandsControl_Load);
			this.groupBoxLight.ResumeLayout(false);
			this.groupBoxLight.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.colorRampRateNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.brightnessRampNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.brightnessNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorSelectBox)).EndInit();
			this.ledGB.ResumeLayout(false);
			this.buttonGB.ResumeLayout(false);
			this.BrightnessOnModeGroupBox.ResumeLayout(false);
			this.BrightnessOnModeGroupBox.PerformLayout();
			this.colorOnModeGroupBox.ResumeLayout(false);
			this.colorOnModeGroupBox.PerformLayout();
			this.modeGB.ResumeLayout(false);
			this.ResumeLayout(false);

		}


		#endregion
	}
}
