/*
 * Shows one light driver's dimmer, color on mode, transition rate, preset and button LED settings,
 * and writes the user's edits back through the driver's LightBrightness, LightColor and Buttons
 * members. The constructor subscribes to nine driver events, calls GetSetupInit and shrinks the
 * control for unsupported features. PropertiesControl_Load then calls GetSetup and GetState, fills
 * every control and clears m_DoingInitialLoad. Driver events copy values into controls with
 * m_disableSets raised, so the control handlers they trigger do not echo values back. User edits
 * go the other way, converting seconds to milliseconds or percent to level before calling the
 * driver's setters. Dispose removes the same nine subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Quasario;
using Quasario.Common;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;

namespace light_v2
{
    public partial class PropertiesControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The driver behind every value shown here and every edit sent. It is assigned once in the
        /// constructor, and Dispose reads it without a null check to unsubscribe.
        /// </summary>
        private Driver m_driver;

        /// <summary>
        /// True from the first line of the constructor until the last line of
        /// PropertiesControl_Load. Handlers that test it (hold, click and default rates, preset
        /// level saves, the Test button, the color on mode radios and the on mode preset combo)
        /// send nothing while the control is being built and filled.
        /// </summary>
        private bool m_DoingInitialLoad = false;
        private bool m_disableDimCheckboxUpdate = false;
        /// <summary>
        /// Raised while code copies driver values into controls, so the ValueChanged,
        /// CheckedChanged and SelectedIndexChanged handlers fired by those assignments do not send
        /// the same values back. Every writer saves the old value and restores it afterwards
        /// instead of clearing it. Nested fills, such as UpdateBrightnessList calling
        /// OnCapabilitiesChanged or OnColorModeEvent selecting combo items, therefore keep it
        /// raised until the outermost fill ends.
        /// </summary>
        private bool m_disableSets = false;
        /// <summary>
        /// Designer positions of the default brightness rate box and its Seconds label. They are
        /// captured before OnCapabilitiesChanged can move them. The no-color-rate and
        /// separate-color-rate layouts put both controls back here after the shared-rate layout has
        /// shifted them right.
        /// </summary>
        private Point m_defaultBrightnessRateLocation;
        private Point m_defaultBrightnessRateLabelLocation;
		/// <summary>
		/// Logger created through C4SystemHelper for the declaring type, PropertiesControl, and
		/// shared by all instances.
		/// </summary>
		private readonly static IConfiguredLogger log = C4SystemHelper.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        #region main
        /////////////////////////////////////////////////////////////////
        // main controls for properties controller
        /////////////////////////////////////////////////////////////////
        public PropertiesControl(Driver driver)
        {
            // Raised before InitializeComponent, because the designer code attaches handlers and
            // then assigns values such as maxOnLvl.Value. Handlers that test this flag skip the
            // driver, which is not assigned until after that call.
            m_DoingInitialLoad = true;
            InitializeComponent();

            m_driver = driver;
            // Nine subscriptions, matched one for one by the removals in Dispose. All of them are
            // attached before GetSetupInit, so any values that call reports already reach the
            // handlers.
            m_driver.Buttons.ButtonChangedEvent += new PropertyButtonChangedEvent(ButtonChangedEvent);
            m_driver.LightBrightness.PropertyBrightnessListEvent += new PropertyBrightnessListChangedEvent(BrightnessListChangedEvent);
            m_driver.LightColor.ColorPresetListEvent += new ColorPresetListChangedEvent(ColorListChangedEvent);
            m_driver.LightBrightness.PropertyIntEvent += new PropertyIntChangedEvent(OnIntEvent);
            m_driver.CapabilitiesEvent += new CapabilitiesChangedEvent(OnCapabilitiesChanged);
            m_driver.LightBrightness.PropertyOnModeEvent += new PropertyOnModeChangedEvent(OnModeEvent);
            m_driver.LightColor.PropertyOnColorModeEvent += new PropertyColorOnModeChangedEvent(OnColorModeEvent);
            m_driver.LightBrightness.PropertyDefaultBrightnessRateEvent += new PropertyDefaultBrightnessRateChangedEvent(OnBrightnessRateDefaultEvent);
            m_driver.LightColor.PropertyColorRateDefaultEvent += new PropertyColorRateDefaultChangedEvent(OnDefaultColorRateEvent);
			// store default locations (changed dyanmically)
			m_defaultBrightnessRateLocation = defaultBrightnessRate.Location;
			m_defaultBrightnessRateLabelLocation = labelDefaultBrightnessRateSeconds.Location;

            // initialize values from driver
            m_driver.GetSetupInit();

            // Runs after GetSetupInit, so the capability flags and Has checks read whatever that
            // call has loaded. It shrinks Size once here, while PropertiesControl_Load later hides
            // the same groups by setting Visible.
            resizeForHiddenCapabilities();
        }

        /////////////////////////////////////////////////////////////////
        // handles changes to the default on brightness
        /////////////////////////////////////////////////////////////////
        private void OnModeEvent()
        {
            // Driver events may arrive off the UI thread. BeginInvoke posts this same handler to
            // the control's thread and returns at once, so the body below only runs where touching
            // controls is allowed. Every driver event handler in this class follows the same
            // pattern.
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyOnModeChangedEvent(OnModeEvent));
                return;
            }
            // The Previous Level button is checked when the driver's on mode ID equals
            // ON_MODE_PREVIOUS_TYPE; any other ID checks Preset. Checking one button of the pair
            // clears the other, and both changes reach brightnessOnModeRB_CheckedChanged.
            if (m_driver.LightBrightness.OnModePresetID == LightUtility.ON_MODE_PREVIOUS_TYPE)
            {
                brightnessOnModePreviousRB.Checked = true;
            }
            else
            {
                brightnessOnModePresetRB.Checked = true;
            }
            // The combo is moved to the driver's on mode preset in both cases. It therefore
            // already shows the right entry if the user later switches to Preset.
            LightUtility.SetComboBoxToDesiredPresetID(brightnessOnModePresetCombobox, m_driver.LightBrightness.OnModePresetID);
        }

        /////////////////////////////////////////////////////////////////
        // handles changes to the brightness rate
        /////////////////////////////////////////////////////////////////
        private void OnBrightnessRateDefaultEvent(int rate)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyDefaultBrightnessRateChangedEvent(OnBrightnessRateDefaultEvent), new object[] { rate });
                return;
            }
            // Saved and raised so that assigning Value below does not make
            // brightnessRateDefault_ValueChanged send the same rate back to the driver.
            bool temp = m_disableSets;
            m_disableSets = true;
            try
            {
                // The driver reports milliseconds and the box shows seconds to three decimals, so
                // 1500 becomes 1.500. A result outside the box's Minimum and Maximum (set in Load
                // from BrightnessRateMinimum and BrightnessRateMaximum, scaled the same way)
                // throws, and the exception is logged and shown.
                defaultBrightnessRate.Value = rate * (decimal).001;
            }
            catch (Exception ex)
            {
                log.Error("Error setting default brightness rate from driver ", ex);
                MessageBox.Show("Error setting Default Brightness Rate from driver.\n " + ex.Message);
            }
            // Restored after the catch as well, so a failed assignment does not leave sets
            // blocked.
            m_disableSets = temp;
        }

        /////////////////////////////////////////////////////////////////
        // handles changes to the color rate
        /////////////////////////////////////////////////////////////////
        private void OnDefaultColorRateEvent(int rate)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyColorRateDefaultChangedEvent(OnDefaultColorRateEvent), new object[] { rate });
                return;
            }
            // Same guard as the brightness rate, here protecting colorRateDefault_ValueChanged
            // from echoing the value.
            bool temp = m_disableSets;
            m_disableSets = true;
            try
            {
                // Same millisecond-to-second scaling as above, so 250 becomes 0.250. The limits
                // come from ColorRateMin and ColorRateMax in Load. The error message includes the
                // box's current limits so a rejected value can be compared against them.
                defaultColorRate.Value = rate * (decimal).001;
            }
            catch (Exception ex)
            {
                log.Error("Error setting default color rate from driver ", ex);
                string message = string.Format("Error setting default color rate from driver.\ndefaultColorRate.Minimum = {0}\ndefaultColorRate.Maximum = {1}\n{2}",
                                               defaultColorRate.Minimum, defaultColorRate.Maximum, ex);
                MessageBox.Show(message);
            }
            m_disableSets = temp;

        }

		/////////////////////////////////////////////////////////////////
		// handles changes to the mode preset
		/////////////////////////////////////////////////////////////////
		private void SetComboBoxToDesiredPresetIDandOrigin(ComboBox inCombo, uint desiredId, PresetOrigin desiredOrigin)
		{
			// Selects the first item whose ColorOnModePreset matches both the ID and the Origin,
			// so two entries with the same ID but different origins are told apart. Every item
			// must be a KeyValuePair<string, ColorOnModePreset>, as the color combos get from
			// their FilterOnPresetAndOriginList bindings. Setting SelectedIndex raises the combo's
			// SelectedIndexChanged handler.
			try
			{
				for (int index = 0; index < inCombo.Items.Count; index++)
				{
					var item = ((KeyValuePair<string, ColorOnModePreset>)inCombo.Items[index]).Value;
					if ((item.ID == desiredId) && (item.Origin == desiredOrigin))
					{
						inCombo.SelectedIndex = index;
						return;
					}
				}
			}
			catch (ArgumentOutOfRangeException ex)
			{
				// Only ArgumentOutOfRangeException is caught here. After logging and the message
				// box, execution falls through to the fallback below.
				log.Warn("Failed to return the combobox to the previously recorded state.   Error: " + ex.Message);
				MessageBox.Show("Failed to return the combobox to the previously recorded state.");

			}
			// Fallback when nothing matched: the first entry, or -1 (no selection) on an empty
			// list. For example, a stored ID that has left the list leaves the combo on item 0.
			if (inCombo.Items.Count < 1)
				inCombo.SelectedIndex = -1;
			else
				inCombo.SelectedIndex = 0;
		}

		/////////////////////////////////////////////////////////////////
		// handles changes to the color on mode
		/////////////////////////////////////////////////////////////////
		private void OnColorModeEvent()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new PropertyColorOnModeChangedEvent(OnColorModeEvent));
				return;
			}

			//only do this if we support color or temperature
			if (m_driver.LightColor.Supported || m_driver.LightColor.SupportsTemperature)
			{
				// Maps the driver's color on mode to one of three radio buttons. An OnModePresetID
				// of 5 with OnModeFadePresetID 0 gives supportsPreset, and 5 with 7 gives
				// supportsCombo (fade). The previous ID and origin pair gives isPrevious. An ID of
				// 0 that is not the previous pair leaves all three false, and the UI stays as it
				// was.
				bool supportsPreset = false;
				bool supportsCombo = false;

				bool isPrevious = m_driver.LightColor.OnModePresetID == LightUtility.ON_MODE_PREVIOUS_LEVEL_ID && m_driver.LightColor.OnModePresetOrigin == LightUtility.ON_MODE_PREVIOUS_LEVEL_ORIGIN;

				//assume we are single preset
				if (!isPrevious)
				{
					supportsPreset = m_driver.LightColor.OnModePresetID > 0 && m_driver.LightColor.OnModeFadePresetID == 0;
					supportsCombo = m_driver.LightColor.OnModePresetID > 0 && m_driver.LightColor.OnModeFadePresetID != 0;
				}
				bool temp = m_disableSets;
				// Raised so that the Checked and SelectedIndex assignments below reach
				// colorOnModeRB_CheckedChanged and the combo handlers without calling
				// LightColor.SetOnMode. Those handlers still update panel visibility.
				m_disableSets = true;
				try
				{
					if (supportsPreset)
					{
						colorOnModePresetRB.Checked = true;
						// Single preset mode uses only the On preset row; the Dim preset row is
						// disabled.
						onColorPresetPanel.Enabled = true;
						dimColorPresetPanel.Enabled = false;
						SetComboBoxToDesiredPresetIDandOrigin(colorOnModePresetCombobox, m_driver.LightColor.OnModePresetID, m_driver.LightColor.OnModePresetOrigin);
					}
					if (supportsCombo)
					{
						colorOnModeColorFadeRB.Checked = true;
						onColorPresetPanel.Enabled = true;
						dimColorPresetPanel.Enabled = true;
						// Fade mode restores both combos, first the on preset and then the fade
						// preset, each matched by ID and origin.
						SetComboBoxToDesiredPresetIDandOrigin(colorOnModePresetCombobox, m_driver.LightColor.OnModePresetID, m_driver.LightColor.OnModePresetOrigin);

						SetComboBoxToDesiredPresetIDandOrigin(colorOnModeFadePresetCombobox, m_driver.LightColor.OnModeFadePresetID, m_driver.LightColor.OnModeFadePresetOrigin);
					}
					if (isPrevious)
					{
						colorOnModePreviousRB.Checked = true;
						// Previous mode has no preset to pick, so both preset rows are disabled.
						onColorPresetPanel.Enabled = false;
						dimColorPresetPanel.Enabled = false;
					}
				}
				catch (Exception ex)
				{
					// Failures here are only logged; no message box is shown.
					log.Error("Error handling on color mode event from driver ", ex);
				}
				m_disableSets = temp;

			}
		}

        /////////////////////////////////////////////////////////////////
        // handles changes to the UI for capabilities changing
        /////////////////////////////////////////////////////////////////
        private void OnCapabilitiesChanged()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new CapabilitiesChangedEvent(OnCapabilitiesChanged));
                return;
            }

            // A dimmer supporting neither previous nor preset on modes shows the connection preset
            // group with its action buttons, and allows editing only when presetComboBox has
            // entries. Every other case enables editing, and enables Add Preset only with previous
            // on mode support. Because this branch reads presetComboBox.Items,
            // UpdateBrightnessList calls this method again after rebinding that list.
            if ((m_driver.LightBrightness.Dimmer == true) && (m_driver.LightBrightness.SupportsOnModePrevious == false) && m_driver.LightBrightness.SupportsOnModePreset == false)
            {
                brightnessPresetConnectionsGroupBox.Visible = true;
                brightnessActionButtonPanel.Visible = true;
                if (presetComboBox.Items.Count > 0)
                {
                    modifyBrightnessPresetPanel.Enabled = true;
                }
                else
                {
                    modifyBrightnessPresetPanel.Enabled = false;
                }
            }
            else
            {
                if (m_driver.LightBrightness.SupportsOnModePrevious == true)
                {
                    modifyBrightnessPresetPanel.Enabled = true;
                    buttonBrightnessPresetAdd.Enabled = true;
                }
                else
                {
                    modifyBrightnessPresetPanel.Enabled = true;
                    buttonBrightnessPresetAdd.Enabled = false;
                }
            }

            // Previous-only devices keep the Preset radio usable but lock its combo; Load relabels
            // that radio for this case. Otherwise the Preset radio is usable only when the driver
            // supports preset on mode.
            if ((m_driver.LightBrightness.SupportsOnModePrevious == true) && (m_driver.LightBrightness.SupportsOnModePreset == false))
            {
                brightnessOnModePresetRB.Enabled = true;
                brightnessOnModePresetCombobox.Enabled = false;
            }
            else
            {
                if (m_driver.LightBrightness.SupportsOnModePreset == true)
                {
                    brightnessOnModePresetRB.Enabled = true;
                }
                else
                {
                    brightnessOnModePresetRB.Enabled = false;
                }
            }

            // Color On Mode Controls
            if (m_driver.LightColor.SupportsOnModeFade == true)
            {
                // Fade support decides both whether the fade radio can be picked and whether the
                // Dim preset row is shown at all.
                colorOnModeColorFadeRB.Enabled = true;
                dimColorPresetPanel.Visible = true;
            }
            else
            {
                colorOnModeColorFadeRB.Enabled = false;
                dimColorPresetPanel.Visible = false;
            }

            // The Previous color radio is usable only when the driver reports previous color on
            // mode support.
            if (m_driver.LightColor.SupportsOnModePrevious == true)
            {
                colorOnModePreviousRB.Enabled = true;
            }
            else
            {
                colorOnModePreviousRB.Enabled = false;
            }

            //only show this if we support color or temperature
            if (m_driver.LightColor.Supported || m_driver.LightColor.SupportsTemperature)
            {
                // The color section appears only for lights with color or temperature. The
                // brightness rate label is reset on each call because the shared-rate branch below
                // renames it.
                colorOnModeGroupBox.Visible = true;
                defaultOnColor.Visible = true;
                defaultDimColor.Visible = true;

                // set Default Brightness Rate parameters 
                labelDefaultBrightnessRate.Text = "Default Brightness Rate";

                // hide Default Color Rate when there is no color rate
                if (m_driver.LightColor.ColorRateBehavior == LightUtility.RATE_BEHAVIOR_NONE)
                {
                    // move Default Brightness Rate to its default position
                    defaultBrightnessRate.Location = m_defaultBrightnessRateLocation;
                    labelDefaultBrightnessRateSeconds.Location = m_defaultBrightnessRateLabelLocation;
                    // No color rate: only the brightness rate row remains, back at its designer
                    // position.
                    panelDefaultColorRate.Visible = false;
                }
                // a single rate is used for brightness and color
                else if (m_driver.LightColor.ColorRateBehavior == LightUtility.RATE_BEHAVIOR_FROM_BRIGHTNESS)
                {
                    // Shared rate: the color row is hidden and the brightness row is renamed and
                    // laid out from the label's current width. A label at X 21 that is 300 wide
                    // after the longer text puts the box at 21 + 300 + 8 = 329. With the box 105
                    // wide, the Seconds label goes to 329 + 105 + 8 = 442.
                    panelDefaultColorRate.Visible = false;

                    // name the single rate for brightness and color
                    labelDefaultBrightnessRate.Text = "Default Brightness and Color Rate";
                    // shift Default Brightness Rate text & values to the right
                    defaultBrightnessRate.Location = new Point(labelDefaultBrightnessRate.Location.X + labelDefaultBrightnessRate.Width + 8, defaultBrightnessRate.Location.Y);
                    // shift seconds literal to the right
                    labelDefaultBrightnessRateSeconds.Location = new Point(defaultBrightnessRate.Location.X + defaultBrightnessRate.Width + 8, labelDefaultBrightnessRateSeconds.Location.Y);
                }
                // show a separate Default Color Rate
                else
                {
                    // move Default Brightness Rate to its default position
                    defaultBrightnessRate.Location = m_defaultBrightnessRateLocation;
                    labelDefaultBrightnessRateSeconds.Location = m_defaultBrightnessRateLabelLocation;

                    // Any other ColorRateBehavior value shows the separate color rate row,
                    // editable.
                    panelDefaultColorRate.Visible = true;
                    panelDefaultColorRate.Enabled = true;
                }
            }
            else
            {
                // move Default Brightness Rate to its default position
                defaultBrightnessRate.Location = m_defaultBrightnessRateLocation;
                labelDefaultBrightnessRateSeconds.Location = m_defaultBrightnessRateLabelLocation;

                // Without color or temperature, both the color section and the color rate row are
                // hidden.
                colorOnModeGroupBox.Visible = false;
                panelDefaultColorRate.Visible = false;
            }
        }

        /////////////////////////////////////////////////////////////////
        // hides parts of the UI for capabilities no present
        /////////////////////////////////////////////////////////////////
        private void resizeForHiddenCapabilities()
        {
            // Works on a copy of Size and subtracts the height of each part the driver does not
            // support. dimmerGroupBox is shrunk by the same amounts. Starting from the designer
            // height of 1141, a non-dimmer without LEDs ends at 1141 - 1023 - 105 + 15 = 28.
            Size pSize = Size;

            if (m_driver.LightBrightness.Dimmer == false)
            {
                pSize.Height -= dimmerGroupBox.Size.Height;
            }
            else
            {
                Size dimmerSize = dimmerGroupBox.Size;

                int heightDiff = 0;

                // Exactly one of the two on mode panels' heights is removed. It is the selection
                // panel when either preset or previous support is missing, otherwise the single
                // default on brightness panel.
                if ((m_driver.LightBrightness.SupportsOnModePreset == false) || (m_driver.LightBrightness.SupportsOnModePrevious == false))
                {
                    heightDiff += brightnessOnModeSelectionPanel.Height;
                }
                else
                {
                    heightDiff += defaultOnBrightnessPanel.Height;
                }

                if ((m_driver.LightColor.Supported == false) && (m_driver.LightColor.SupportsTemperature == false))
                {
                    heightDiff += colorOnModeGroupBox.Size.Height;
                }

                // Removes the color rate row for both behaviors that OnCapabilitiesChanged hides
                // it for: none, and shared with brightness.
                if (m_driver.LightColor.ColorRateBehavior == LightUtility.RATE_BEHAVIOR_NONE ||
                    m_driver.LightColor.ColorRateBehavior == LightUtility.RATE_BEHAVIOR_FROM_BRIGHTNESS)
                {
                    heightDiff += panelDefaultColorRate.Height;
                }
                
                pSize.Height -= heightDiff;
                dimmerSize.Height -= heightDiff;

                // Each optional dimmer group the driver lacks takes its full height off both the
                // control and the dimmer group.
                if (!m_driver.HasClickRates())
                {
                    pSize.Height -= clickRateGroupBox.Size.Height;
                    dimmerSize.Height -= clickRateGroupBox.Size.Height;
                }
                if (!m_driver.HasHoldRates())
                {
                    pSize.Height -= holdRatesGroupBox.Size.Height;
                    dimmerSize.Height -= holdRatesGroupBox.Size.Height;
                }
                if (!m_driver.HasMinMaxLvl())
                {
                    pSize.Height -= rangeGroupBox.Size.Height;
                    dimmerSize.Height -= rangeGroupBox.Size.Height;
                }
                if (!m_driver.HasColdStart())
                {
                    pSize.Height -= coldStartGroupBox.Size.Height;
                    dimmerSize.Height -= coldStartGroupBox.Size.Height;
                }
                dimmerGroupBox.Size = dimmerSize;
            }
            // The LED group is dropped when there are no LEDs or no buttons, the same test Load
            // uses to hide it.
            if (m_driver.HasLEDs() == false || m_driver.Buttons.Values.Count == 0)
                pSize.Height -= ledGroupBox.Size.Height;
            // A fixed 15 is added back after all subtractions.
            pSize.Height += 15;


            Size = pSize;
            // The scroll minimum is set to the same size, so the scroll range ends at the reduced
            // height.
            AutoScrollMinSize = pSize;
        }
        #endregion

        #region gets_initialization
        /////////////////////////////////////////////////////////////////
        // populate the UI controls with data
        /////////////////////////////////////////////////////////////////
        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            // Setup and state are requested before any driver property below is read; GetSetupInit
            // was already called in the constructor.
            m_driver.GetSetup();
            m_driver.GetState();

            // Driver rates are milliseconds and the boxes show seconds. Multiplying by this gives
            // seconds, so a ClickRateMaximum of 10000 becomes a box Maximum of 10.000.
            const decimal one_thousands = (decimal).001;

            // The Level box stays hidden until presetComboBox_SelectedIndexChanged finds that the
            // selected preset has a settable brightness.
            labelLevel.Visible = false;
            levelBox.Visible = false;

            #region default_on_mode
            // Setup Default On Mode Controls
            //
            if (m_driver.LightBrightness.Dimmer == true)
            {
                // Previous-only dimmer: the radio pair stays, the Preset radio gets new text, and
                // the Previous radio moves 50 pixels right to make room for it. The preset combo
                // is hidden because there is no preset list to choose from.
                if ((m_driver.LightBrightness.SupportsOnModePreset == false) && (m_driver.LightBrightness.SupportsOnModePrevious == true))
                {
                    brightnessOnModeSelectionPanel.Visible = true;
                    defaultOnBrightnessPanel.Visible = false;

                    // CORE-14314 granular copy
                    brightnessOnModePresetRB.Text = "Default Brightness";
                    brightnessOnModePreviousRB.Location = new Point(brightnessOnModePreviousRB.Location.X + 50, brightnessOnModePreviousRB.Location.Y);

                    brightnessOnModePresetCombobox.Visible = false;
                }
                else
                {
                    // With only one kind of support, or none, the single presetLvl box replaces
                    // the radio pair and the group is renamed. Only when both kinds are supported
                    // is the radio and combo selection panel shown alone.
                    if ((m_driver.LightBrightness.SupportsOnModePreset == false) ||
                        (m_driver.LightBrightness.SupportsOnModePrevious == false))
                    {
                        brightnessOnModeSelectionPanel.Visible = false;
                        defaultOnBrightnessPanel.Visible = true;
                        BrightnessOnModeGroupBox.Text = "Default Brightness";
                    }
                    else
                    {
                        brightnessOnModeSelectionPanel.Visible = true;
                        defaultOnBrightnessPanel.Visible = false;
                    }
                }
            }

            // Setup Brightness Preset Drop down Control
            LightUtility.SetComboBoxToDesiredPresetID(brightnessOnModePresetCombobox, m_driver.LightBrightness.OnModePresetID);
            #endregion

            // initialize minimum/maximums from driver loaded values
            if (m_driver.LightBrightness.Dimmer == false)
                dimmerGroupBox.Visible = false;
            else
            {
                if (!m_driver.HasClickRates())
                    clickRateGroupBox.Visible = false;
                else
                {
                    // Limits are set before the value, so updateClickRateDisplay assigns within
                    // the driver's range. A minimum of 0 and a maximum of 20000 give a 0.000 to
                    // 20.000 second box.
                    brightnessClickUpRate.Minimum = m_driver.LightBrightness.ClickRateMinimum * one_thousands;
                    brightnessClickUpRate.Maximum = m_driver.LightBrightness.ClickRateMaximum * one_thousands;
                    updateClickRateDisplay(brightnessClickUpRate, m_driver.LightBrightness.ClickRampRateUp);

                    brightnessClickDownRate.Minimum = m_driver.LightBrightness.ClickRateMinimum * one_thousands;
                    brightnessClickDownRate.Maximum = m_driver.LightBrightness.ClickRateMaximum * one_thousands;
                    updateClickRateDisplay(brightnessClickDownRate, m_driver.LightBrightness.ClickRampRateDown);
                }

                if (!m_driver.HasHoldRates())
                    holdRatesGroupBox.Visible = false;
                else
                {
                    // Same order for hold rates: limits from HoldRateMinimum and HoldRateMaximum
                    // first, then the current up and down rates.
                    brightnessHoldUpRate.Minimum = m_driver.LightBrightness.HoldRateMinimum * one_thousands;
                    brightnessHoldUpRate.Maximum = m_driver.LightBrightness.HoldRateMaximum * one_thousands;
                    updateHoldRateDisplay(brightnessHoldUpRate, m_driver.LightBrightness.HoldRateUp);

                    brightnessHoldDownRate.Minimum = m_driver.LightBrightness.HoldRateMinimum * one_thousands;
                    brightnessHoldDownRate.Maximum = m_driver.LightBrightness.HoldRateMaximum * one_thousands;
                    updateHoldRateDisplay(brightnessHoldDownRate, m_driver.LightBrightness.HoldRateDown);
                }

                if (!m_driver.HasMinMaxLvl())
                    rangeGroupBox.Visible = false;
                else
                {
                    try
                    {
                        // Levels go straight into the boxes. A value outside the designer range of
                        // 1 to 100 throws, is logged, and leaves the box unchanged.
                        minOnLvl.Value = m_driver.LightBrightness.MinOnLevel;
                        maxOnLvl.Value = m_driver.LightBrightness.MaxOnLevel;
                    }
                    catch (Exception ex)
                    {
                        log.Error("Error parsing level min and max from driver ", ex);
                    }
                }

                if (!m_driver.HasColdStart())
                    coldStartGroupBox.Visible = false;
                else
                {
                    try
                    {
                        // Cold start level uses the box's 0 to 100 range and time the designer's 0
                        // to 15000. Out-of-range values are logged the same way.
                        coldStartLvl.Value = m_driver.LightBrightness.StartOnLevel;
                        coldStartTime.Value = m_driver.LightBrightness.StartOnRate;
                    }
                    catch (Exception ex)
                    {
                        log.Error("Error parsing cold start level and time from driver ", ex);
                    }
                }
            }

            // set button names and colors
            int numButtons = m_driver.Buttons.Values.Count;
            if (m_driver.HasLEDs() == false || numButtons == 0)
                ledGroupBox.Visible = false;
            else
            {
                try
                {
                    // One name per driver button, in order, so a combo index is also a
                    // Buttons.Values index for ledComboBox_SelectedIndexChanged and
                    // colorBox_click. Selecting index 0 fires that handler, which loads the first
                    // button's colors.
                    ledComboBox.Items.Clear();
                    for (int i = 0; i < numButtons; i++)
                        ledComboBox.Items.Add(m_driver.Buttons.Values[i].name);
                    ledComboBox.SelectedIndex = 0;
                }
                catch (Exception ex)
                {
                    log.Error("Error parsing buttons/leds from driver ", ex);
                }
            }

            #region color_setup

            // initialize control visibility based on known vars
            OnCapabilitiesChanged();

            // tool tips
            ToolTip tooltip = new ToolTip();
            // ToolTip delays are in milliseconds: the text shows after 1 second, stays for 20
            // seconds, and waits 2 seconds between reappearances.
            tooltip.AutoPopDelay = 20000;
            tooltip.InitialDelay = 1000;
            tooltip.ReshowDelay = 2000;
            string statusMsg = "Define the On/Active and Off/Inactive status LED colors for the Top (On/Ramp On), Bottom (Off/Ramp Off) and Toggle button connections.\n\n" +
                               " When this device's Top, Bottom, or Toggle Button Link buttons are connected to another keypad bututon, that keypads button's status LED will use the Status LED color defined here. \n\n" +
                               "The Top and Bottom colors are also applied to this device's top and bottom status LED when a rocker button is used.";
            // Both color labels carry the same explanation.
            tooltip.SetToolTip(onColorLabel, statusMsg);
            tooltip.SetToolTip(offColorLabel, statusMsg);

            #endregion


            // Default rate limits use the same millisecond-to-second scaling. The color limits are
            // cast to decimal before scaling.
            defaultBrightnessRate.Minimum = m_driver.LightBrightness.BrightnessRateMinimum * one_thousands;
            defaultBrightnessRate.Maximum = m_driver.LightBrightness.BrightnessRateMaximum * one_thousands;
            defaultColorRate.Minimum = (decimal)m_driver.LightColor.ColorRateMin * one_thousands;
            defaultColorRate.Maximum = (decimal)m_driver.LightColor.ColorRateMax * one_thousands;

            // hide the up-down arrow controls on mouse wheel targeted controls
            // prevent accidential use by user and load time oddities
            brightnessClickUpRate.Controls[0].Visible = false;
            brightnessClickDownRate.Controls[0].Visible = false;
            brightnessHoldUpRate.Controls[0].Visible = false;
            brightnessHoldDownRate.Controls[0].Visible = false;
            minOnLvl.Controls[0].Visible = false;
            maxOnLvl.Controls[0].Visible = false;
            coldStartLvl.Controls[0].Visible = false;
            coldStartTime.Controls[0].Visible = false;
            defaultBrightnessRate.Controls[0].Visible = false;
            defaultColorRate.Controls[0].Visible = false;

            // Cleared last, so every assignment above, including those made through
            // OnCapabilitiesChanged and the LED combo selection, ran with the initial load guards
            // on.
            m_DoingInitialLoad = false;
        }

        /////////////////////////////////////////////////////////////////
        // handles changes to the ints
        /////////////////////////////////////////////////////////////////
        private void OnIntEvent(Gen3Properties prop, int val)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyIntChangedEvent(OnIntEvent), new object[] { prop, val });
                return;
            }
            // Each call carries one driver integer property. The switch copies it to the matching
            // control with sets disabled, so the control's handler sends nothing back. Levels and
            // cold start time go in directly, and rates pass through the display helpers, which
            // convert milliseconds. A value outside a box's range throws and is only logged.
            // Properties not listed are ignored.
            bool temp = m_disableSets;
            m_disableSets = true;
            try
            {
                switch (prop)
                {
                    case Gen3Properties.COLD_START_LVL:
                        coldStartLvl.Value = val;
                        break;
                    case Gen3Properties.COLD_START_TIME:
                        coldStartTime.Value = val;
                        break;
                    case Gen3Properties.MIN_ON_LVL:
                        minOnLvl.Value = val;
                        break;
                    case Gen3Properties.MAX_ON_LVL:
                        maxOnLvl.Value = val;
                        break;
                    case Gen3Properties.PRESET_LVL:
                        presetLvl.Value = val;
                        break;
                    case Gen3Properties.CLICK_RATE_UP:
                        updateClickRateDisplay(brightnessClickUpRate, val);
                        break;
                    case Gen3Properties.CLICK_RATE_DOWN:
                        updateClickRateDisplay(brightnessClickDownRate, val);
                        break;
                    case Gen3Properties.HOLD_RATE_UP:
                        updateHoldRateDisplay(brightnessHoldUpRate, val);
                        break;
                    case Gen3Properties.HOLD_RATE_DOWN:
                        updateHoldRateDisplay(brightnessHoldDownRate, val);
                        break;
                    case Gen3Properties.NUM_BUTTONS:
                        // NUM_BUTTONS resizes the LED list to exactly val entries. With 4 items
                        // and val 2, the last two are removed; with 2 items and val 4, "Button 3"
                        // and "Button 4" are added. ButtonChangedEvent overwrites an entry's name
                        // when it reports that index.
                        if (val < ledComboBox.Items.Count)
                        {
                            while (ledComboBox.Items.Count > val && ledComboBox.Items.Count > 0)
                                ledComboBox.Items.RemoveAt(ledComboBox.Items.Count - 1);
                        }
                        else if (val > ledComboBox.Items.Count)
                        {
                            for (int i = ledComboBox.Items.Count; i < val; i++)
                                ledComboBox.Items.Add("Button " + (i + 1));
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                log.Error("Error parsing value data from driver ", ex);
            }
            m_disableSets = temp;
        }

        /////////////////////////////////////////////////////////////////
        // handles changes to the button state
        /////////////////////////////////////////////////////////////////
        // btnID: 0 is the top, 1 is the middle, and 2 is the bottom
        private void ButtonChangedEvent(int btnID, string name, Color onColor, Color offColor)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyButtonChangedEvent(ButtonChangedEvent), new object[] { btnID, name, onColor, offColor });
                return;
            }

            // A name is stored only for an index already in the list; an index beyond the list is
            // dropped, not appended.
            if (btnID >= 0 && btnID < ledComboBox.Items.Count)
                ledComboBox.Items[btnID] = name;

            // Colors are shown only when the change is for the LED currently selected. Other
            // buttons' colors are read from the driver when they are selected.
            if (btnID == ledComboBox.SelectedIndex)
            {
                onColorBox.BackColor = onColor;
                offColorBox.BackColor = offColor;

            }
        }

        /////////////////////////////////////////////////////////////////
        // handles on mode preset list change
        /////////////////////////////////////////////////////////////////
        private void BrightnessListChangedEvent()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyBrightnessListChangedEvent(BrightnessListChangedEvent));
                return;
            }
            // The list event only posts to the UI thread and then rebuilds both brightness preset
            // combos.
            UpdateBrightnessList();
        }

        /////////////////////////////////////////////////////////////////
        // reset UI to know state
        /////////////////////////////////////////////////////////////////
        private void DisableModifyBrightnessPreset()
        {
            // Modify Connection Preset
            levelBox.Enabled = false;
            // Used when no connection preset can be edited. It disables Test, both binding color
            // boxes and the level editing panel, and hides Remove, so no handler acts on a missing
            // selection.
            buttonPresetRemove.Visible = true;
            buttonPresetRemove.Enabled = false;
            activatePreset.Visible = true;
            activatePreset.Enabled = false;
            bindingActiveColor.Enabled = false;
            bindingInactiveColor.Enabled = false;

            levelBox.Enabled = false;
            modifyBrightnessPresetPanel.Enabled = false;
            buttonPresetRemove.Visible = false;
        }

        /////////////////////////////////////////////////////////////////
        // handles when the brightness preset list changes
        /////////////////////////////////////////////////////////////////
        private void UpdateBrightnessList()
        {
            // Remembered before the list is replaced, so the same preset can be reselected by ID
            // afterwards.
            uint selectedId = LightUtility.GetCurrentComboBoxPresetID(presetComboBox);

            bool temp = m_disableSets;
            m_disableSets = true;
            try
            {
                // it is decided to have the connection preset list match that of the on mode preset list, so there
                // will never be situation when there is a command list without a corresponding on mode preset
                Dictionary<string, uint> onModePresets = m_driver.LightBrightness.FilteredPresetNameAndIdList(false, true);

                // used only for dimmers with the 'previous on mode support', but no on mode preset support
                // so we do not need a entry for previous brightness because previous is already an option
                bool customDefaultBrightnessSupported = true;

                // Dimmers without preset on mode support pass false as the second filter argument
                // for presetComboBox. For them, a single-entry on mode list counts as empty.
                if (m_driver.LightBrightness.Dimmer && !m_driver.LightBrightness.SupportsOnModePreset)
                {
                    customDefaultBrightnessSupported = false;
                }

                // For example, one on mode preset on such a dimmer clears the combo and disables
                // editing. DataSource is set to null first because a data-bound ComboBox does not
                // allow its Items to be cleared directly.
                if (onModePresets.Count <= 0 || (onModePresets.Count == 1 && !customDefaultBrightnessSupported))
                {
                    presetComboBox.DataSource = null;
                    presetComboBox.Items.Clear();
                    DisableModifyBrightnessPreset();
                }
                else
                {
                    presetComboBox.BeginUpdate();
                    brightnessOnModePresetCombobox.BeginUpdate();

                    // presetComboBox binds to a list filtered by customDefaultBrightnessSupported,
                    // while the on mode combo always gets the full on mode list. Key is shown and
                    // Value (the preset ID) is returned, which is why handlers cast SelectedItem
                    // to KeyValuePair<string, uint>.
                    presetComboBox.DataSource = new BindingSource(m_driver.LightBrightness.FilteredPresetNameAndIdList(false, customDefaultBrightnessSupported), null);
                    presetComboBox.DisplayMember = "Key";
                    presetComboBox.ValueMember = "Value";
                    // Rebinding resets the selection; this restores the preset held before, by ID,
                    // or falls to whatever SetComboBoxToDesiredPresetID chooses.
                    LightUtility.SetComboBoxToDesiredPresetID(presetComboBox, selectedId);
                    presetComboBox.EndUpdate();

                    brightnessOnModePresetCombobox.DataSource = new BindingSource(m_driver.LightBrightness.FilteredPresetNameAndIdList(false, true), null);
                    brightnessOnModePresetCombobox.DisplayMember = "Key";
                    brightnessOnModePresetCombobox.ValueMember = "Value";
                    brightnessOnModePresetCombobox.EndUpdate();
                    LightUtility.SetComboBoxToDesiredPresetID(brightnessOnModePresetCombobox, m_driver.LightBrightness.OnModePresetID);
                }

                // The radio choice is recomputed from the driver's on mode. With sets disabled,
                // the CheckedChanged handler only adjusts whether the combo is enabled.
                if (m_driver.LightBrightness.OnModePresetID == LightUtility.ON_MODE_PREVIOUS_TYPE)
                {
                    brightnessOnModePreviousRB.Checked = true;
                }
                else
                {
                    if (m_driver.LightBrightness.SupportsOnModePreset == true || m_driver.LightBrightness.SupportsOnModePrevious == true)
                    {
                        brightnessOnModePresetRB.Checked = true;
                    }
                }

                // Run again because presetComboBox's new item count decides whether preset editing
                // is enabled.
                OnCapabilitiesChanged();
            }
            catch (Exception ex)
            {
                log.Error("Error updating brightness list ", ex);
            }
            m_disableSets = temp;
        }

        /////////////////////////////////////////////////////////////////
        // handles color preset list change
        /////////////////////////////////////////////////////////////////
        private void ColorListChangedEvent()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ColorPresetListChangedEvent(ColorListChangedEvent));
                return;
            }
            UpdateColorList();
        }

        /////////////////////////////////////////////////////////////////
        // handles when the color preset list changes
        /////////////////////////////////////////////////////////////////
        private void UpdateColorList()
        {
            bool temp = m_disableSets;
            m_disableSets = true;

            try
            {
                // Copies the colors of the presets with IDs COLOR_ON and COLOR_DIM into the two
                // pickers. Every other preset appears only in the combos.
                for (int i = 0; i < m_driver.LightColor.Presets.Count; i++)
                {

                    {
                        // Default On
                        if (m_driver.LightColor.Presets[i].ID == LightUtility.COLOR_ON)
                        {
                            defaultOnColor.SelectedColor = (lighting_common.C4Color)m_driver.LightColor.Presets[i].Color;
                        }
                    }
                    {
                        // Default Dim
                        if (m_driver.LightColor.Presets[i].ID == LightUtility.COLOR_DIM)
                        {
							defaultDimColor.SelectedColor = (lighting_common.C4Color)m_driver.LightColor.Presets[i].Color;
                        }
                    }
                }

				//recreate all the filtered items
				colorOnModePresetCombobox.BeginUpdate();
				//set the datsource view for the preset combo box
				colorOnModePresetCombobox.DataSource = new BindingSource(m_driver.LightColor.FilterOnPresetAndOriginList(true, false), null);
				// The two combos use differently filtered lists, (true, false) for the on preset
				// and (false, true) for the fade preset. Entries are KeyValuePair<string,
				// ColorOnModePreset>, which SetComboBoxToDesiredPresetIDandOrigin and the color
				// handlers unpack.
				colorOnModePresetCombobox.DisplayMember = "Key";
				colorOnModePresetCombobox.ValueMember = "Value";
				colorOnModePresetCombobox.EndUpdate();
				// The selection is restored from the driver's ID and origin; when nothing matches,
				// the first item is used.
				SetComboBoxToDesiredPresetIDandOrigin(colorOnModePresetCombobox, m_driver.LightColor.OnModePresetID, m_driver.LightColor.OnModePresetOrigin);


				//recreate all the filtered items
				colorOnModeFadePresetCombobox.BeginUpdate();
				//set the datsource view for the preset combo box
				colorOnModeFadePresetCombobox.DataSource = new BindingSource(m_driver.LightColor.FilterOnPresetAndOriginList(false, true), null);
				colorOnModeFadePresetCombobox.DisplayMember = "Key";
				colorOnModeFadePresetCombobox.ValueMember = "Value";
				colorOnModeFadePresetCombobox.EndUpdate();
				SetComboBoxToDesiredPresetIDandOrigin(colorOnModeFadePresetCombobox, m_driver.LightColor.OnModeFadePresetID, m_driver.LightColor.OnModeFadePresetOrigin);



				//Radio Brn Selection of which scene it is....
				//if we are setting the color to previous
				if (m_driver.LightColor.OnModePresetID == LightUtility.ON_MODE_PREVIOUS_LEVEL_ID && m_driver.LightColor.OnModePresetOrigin == LightUtility.ON_MODE_PREVIOUS_LEVEL_ORIGIN)
				{
					// Order of precedence: the previous ID and origin pair first, then any nonzero
					// fade ID means fade, otherwise Preset. Unlike OnColorModeEvent, an on ID of 0
					// still ends on Preset here.
					colorOnModePreviousRB.Checked = true;

				}
				//if there is a color in the fade preset, then the on mode is a fade.
				else if (m_driver.LightColor.OnModeFadePresetID != 0)
				{
					colorOnModeColorFadeRB.Checked = true;
				}
				else
				{
					colorOnModePresetRB.Checked = true;
				}
            }
            catch (Exception ex)
            {
                log.Error("Error updating color list ", ex);
            }
            m_disableSets = temp;
        }

        /////////////////////////////////////////////////////////////////
        // updates the clcik rate for up and down
        /////////////////////////////////////////////////////////////////
        private void updateClickRateDisplay(NumericUpDown upDown, int milliseconds)
        {
            // Takes driver milliseconds, passes them through Utility.Constrain with the driver's
            // click minimum and maximum, then scales to seconds, so 1500 in range shows 1.500. A
            // value the box rejects is logged, not shown.
            decimal val = Utility.Constrain(milliseconds, m_driver.LightBrightness.ClickRateMinimum, m_driver.LightBrightness.ClickRateMaximum);
            if (val == upDown.Value)
                return;

            try
            {
                upDown.Value = val * (decimal).001;
            }
            catch (Exception ex)
            {
                log.Error("Error parsing click min and max from driver ", ex);
            }

        }

        /////////////////////////////////////////////////////////////////
        // updates the hold rate for up and down
        /////////////////////////////////////////////////////////////////
        private void updateHoldRateDisplay(NumericUpDown upDown, int milliseconds)
        {
            // Same scheme as the click rate display, bounded by the hold rate minimum and maximum
            // instead.
            decimal val = Utility.Constrain(milliseconds, m_driver.LightBrightness.HoldRateMinimum, m_driver.LightBrightness.HoldRateMaximum);
            if (val == upDown.Value)
                return;

            try
            {
                upDown.Value = val * (decimal).001;
            }
            catch (Exception ex)
            {
                log.Error("Error parsing hold min and max from driver ", ex);
            }

        }
        #endregion

        #region button_led
        /////////////////////////////////////////////////////////////////
        // button and led handlers
        /////////////////////////////////////////////////////////////////
        private void colorBox_click(object sender, EventArgs e)
        {
            // Shared by the On and Off boxes; sender tells which one was clicked. A color from
            // Utility.getNewColor is applied only when it differs. It is sent for the LED selected
            // in ledComboBox, with true for the on color and false for the off color. With no LED
            // selected, the box changes but nothing is sent.
            PictureBox box = sender as PictureBox;
            if (null == box)
                return;
            Color color = Utility.getNewColor(box.BackColor);
            if (color != box.BackColor)
            {
                box.BackColor = color;
                int index = ledComboBox.SelectedIndex;
                if (index >= 0)
                {
                    if (box == onColorBox)
                        m_driver.Buttons.SetButtonColor(index, color, true);
                    else
                        m_driver.Buttons.SetButtonColor(index, color, false);
                }
            }
        }

        /// <summary>
        /// Sets the active status LED color of the selected connection preset. SetBindingColor
        /// needs the preset ID, the preset's ButtonLinkBindingId and both colors, so the inactive
        /// color is re-sent unchanged from its box. The preset index is range-checked against
        /// Presets.Count before use, and an ID the driver cannot place is logged.
        /// </summary>
        private void bindingActiveColor_click(object sender, EventArgs e)
        {
            PictureBox box = sender as PictureBox;
            if (null == box)
                return;
            Color color = Utility.getNewColor(box.BackColor);
            if (color == box.BackColor)
                return;

            // Need to get the associated ButtonLinkBindingID associated with the selected preset
            if (presetComboBox.SelectedItem == null)
                return;
            uint id = ((KeyValuePair<string, uint>)presetComboBox.SelectedItem).Value;
            int presetIdx = m_driver.LightBrightness.IndexFromPresetID(id);
            if (presetIdx < 0 || presetIdx >= m_driver.LightBrightness.Presets.Count)
            {
                log.Error("Preset combobox out of range: " + presetIdx.ToString());
                return;
            }
            int buttonLinkBindingId = m_driver.LightBrightness.Presets[presetIdx].ButtonLinkBindingId;

            bindingActiveColor.BackColor = color;
            m_driver.LightBrightness.SetBindingColor(id, buttonLinkBindingId, color, bindingInactiveColor.BackColor);
        }

        /// <summary>
        /// Mirror of the active color handler: the new inactive color is sent together with the
        /// unchanged active color from bindingActiveColor.
        /// </summary>
        private void bindingInactiveColor_click(object sender, EventArgs e)
        {
            PictureBox box = sender as PictureBox;
            if (null == box)
                return;
            Color color = Utility.getNewColor(box.BackColor);
            if (color == box.BackColor)
                return;

            // Need to get the associated ButtonLinkBindingID associated with the selected preset
            if (presetComboBox.SelectedItem == null)
                return;
            uint id = ((KeyValuePair<string, uint>)presetComboBox.SelectedItem).Value;
            int presetIdx = m_driver.LightBrightness.IndexFromPresetID(id);
            if (presetIdx < 0 || presetIdx >= m_driver.LightBrightness.Presets.Count)
            {
                log.Error("Preset combobox out of range: " + presetIdx.ToString());
                return;
            }
            int buttonLinkBindingId = m_driver.LightBrightness.Presets[presetIdx].ButtonLinkBindingId;

            bindingInactiveColor.BackColor = color;
            m_driver.LightBrightness.SetBindingColor(id, buttonLinkBindingId, bindingActiveColor.BackColor, color);
        }

        private void ledComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes the driver's Buttons.Values directly, relying on the combo order that Load
            // builds from that same list.
            int index = ledComboBox.SelectedIndex;
            if (index >= 0)
            {
                onColorBox.BackColor = m_driver.Buttons.Values[index].onColor;
                offColorBox.BackColor = m_driver.Buttons.Values[index].offColor;

            }
        }
        #endregion

        #region dimmer_buttons
        /////////////////////////////////////////////////////////////////
        // interactive control handlers
        // these cannot be set with fire and forget set and get commands
        // they take a handful of other values
        /////////////////////////////////////////////////////////////////
        private void minOnLvl_Validating(object sender, CancelEventArgs e)
        {
            int minOn = (int)minOnLvl.Value;
            int maxOn = (int)maxOnLvl.Value;

            // Validating runs when focus leaves the box. A minimum above the maximum is pulled
            // down to the maximum. Setting Value then fires minOnLvl_ValueChanged, which sends the
            // corrected level.
            if (minOn > maxOn)
                minOnLvl.Value = maxOn;
        }

        /// <summary>
        /// A maximum below the minimum is raised to the minimum. With min 40 and max 30 the box
        /// becomes 40, and maxOnLvl_ValueChanged sends that value.
        /// </summary>
        private void maxOnLvl_Validating(object sender, CancelEventArgs e)
        {
            int minOn = (int)minOnLvl.Value;
            int maxOn = (int)maxOnLvl.Value;

            if (minOn > maxOn)
                maxOnLvl.Value = minOn;
        }

        /// <summary>
        /// Each change of coldStartTime is sent unless a driver callback is filling the control.
        /// </summary>
        private void coldStartTime_ValueChanged(object sender, EventArgs e)
        {
            if (!m_disableSets)
            {
                m_driver.LightBrightness.StartOnRate = (int)coldStartTime.Value;
            }
        }

        /// <summary>
        /// Each cold start level change is sent unless a driver fill is under way; the box keeps
        /// the designer range of 0 to 100.
        /// </summary>
        private void coldStartLevel_ValueChanged(object sender, EventArgs e)
        {
            if (!m_disableSets)
            {
                m_driver.LightBrightness.StartOnLevel = (int)coldStartLvl.Value;
            }
        }

        /// <summary>
        /// Sent on every change. The min and max order is enforced later, by the Validating
        /// handlers when focus leaves a box, and each corrected value passes through here again.
        /// </summary>
        private void minOnLvl_ValueChanged(object sender, EventArgs e)
        {
            if (!m_disableSets)
            {
                m_driver.LightBrightness.MinOnLevel = (int)minOnLvl.Value;
            }
        }

        /// <summary>
        /// Same as the minimum: each change is sent, and any value changed by Validating is sent
        /// again.
        /// </summary>
        private void maxOnLvl_ValueChanged(object sender, EventArgs e)
        {
            if (!m_disableSets)
            {
                m_driver.LightBrightness.MaxOnLevel = (int)maxOnLvl.Value;
            }
        }

        private void holdRateUp_ValueChanged(object sender, EventArgs e)
        {
            // Sends only outside the initial load and driver fills. Seconds become milliseconds,
            // so 1.250 becomes 1250; the cast drops any fraction, and three decimal places leave
            // none.
            if (!m_disableSets && !m_DoingInitialLoad)
            {
                int milliseconds = (int)(brightnessHoldUpRate.Value * 1000);
                m_driver.LightBrightness.HoldRateUp = milliseconds;
            }
        }

        private void holdRateDown_ValueChanged(object sender, EventArgs e)
        {
            // Same conversion and guards for the down hold rate.
            if (!m_disableSets && !m_DoingInitialLoad)
            {
                int milliseconds = (int)(brightnessHoldDownRate.Value * 1000);
                m_driver.LightBrightness.HoldRateDown = milliseconds;
            }
        }
        #endregion

        #region on_mode_presets
        /////////////////////////////////////////////////////////////////
        // connection preset handlers
        /////////////////////////////////////////////////////////////////

        // converts a brightness level to a percent, -1 below range, -2 above range
        private int calculatePercent(int level)
        {
            // Linear map of a level onto 0 to 100. With minimum 0 and maximum 200, level 50 gives
            // offset 50 times scale 0.5, which is 25. A level below the minimum returns -1 and one
            // above the maximum returns -2, and callers see those values thrown out by
            // percentBox's 0 to 100 range. Equal minimum and maximum return 0.
            if (level < m_driver.LightBrightness.BrightnessMinimum)
                return -1;
            else if (level > m_driver.LightBrightness.BrightnessMaximum)
                return -2;

            decimal range = Math.Abs(m_driver.LightBrightness.BrightnessMaximum - m_driver.LightBrightness.BrightnessMinimum);
            if (range <= 0)
                return 0;

            decimal offset = Math.Abs(m_driver.LightBrightness.BrightnessMinimum - level);
            decimal scale = 100 / range;
            return (int)Math.Abs(offset * scale);
        }

        // converts a percent to a brightness level
        private int calculateLevel(int percent)
        {
            // Inverse of calculatePercent, truncated by the int cast. With minimum 0 and maximum
            // 200, 25 percent gives 50. With minimum 1 and maximum 100, 50 percent gives 1 + 49.5
            // = 50.5, stored as 50.
            decimal range = Math.Abs(m_driver.LightBrightness.BrightnessMinimum - m_driver.LightBrightness.BrightnessMaximum);
            int level = (int)(m_driver.LightBrightness.BrightnessMinimum + (decimal).01 * percent * range);
            return level;
        }

        private void presetComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Updates are suspended and sets disabled for the whole handler. The finally block
            // restores both, even when the out-of-range return below leaves early.
            presetComboBox.BeginUpdate();
            bool temp = m_disableSets;
            m_disableSets = true;
            try
            {
                if (presetComboBox.Items.Count > 0 && presetComboBox.SelectedItem != null)
                {
                    int index = m_driver.LightBrightness.IndexFromPresetID(((KeyValuePair<string, uint>)presetComboBox.SelectedItem).Value);
                    if (index < 0 || index >= m_driver.LightBrightness.Presets.Count)
                    {
                        log.Error("Preset Combobox out of range: " + index.ToString());
                        return;
                    }

                    // The editing controls are first reset to hidden or disabled, then re-enabled
                    // according to the selected preset.
                    presetComboBox.Enabled = true;
                    activatePreset.Enabled = true;
                    labelLevel.Visible = false;
                    labelPercent.Visible = false;
                    levelBox.Visible = false;
                    levelBox.Enabled = false;

                    buttonPresetRemove.Visible = false;
                    buttonPresetRemove.Enabled = false;
                    bindingActiveColor.Enabled = false;
                    bindingInactiveColor.Enabled = false;

                    // Presets the driver reports as read-only keep Remove hidden and the binding
                    // colors locked; all others get both.
                    if (m_driver.LightBrightness.IsReadOnly(m_driver.LightBrightness.Presets[index].ID) == false)
                    {
                        buttonPresetRemove.Visible = true;
                        buttonPresetRemove.Enabled = true;
                        bindingActiveColor.Enabled = true;
                        bindingInactiveColor.Enabled = true;
                    }

                    bindingActiveColor.BackColor = m_driver.LightBrightness.Presets[index].ActiveColor;
                    bindingInactiveColor.BackColor = m_driver.LightBrightness.Presets[index].InactiveColor;

                    labelPercent.Visible = true;
                    percentBox.Visible = true;

                    // Only presets with a settable brightness show level and percent; the others
                    // hide both boxes.
                    if (m_driver.LightBrightness.Presets[index].BrightnessSetable)
                    {
                        // Limits are set first, so the preset's brightness is checked against the
                        // driver's range when assigned.
                        levelBox.Minimum = (int)m_driver.LightBrightness.BrightnessMinimum;
                        levelBox.Maximum = (int)m_driver.LightBrightness.BrightnessMaximum;

						// The level handler is detached so that filling the box does not save the
						// level back. A brightness outside the limits falls back to Minimum and a
						// warning label.
						levelBox.ValueChanged -= new EventHandler(this.levelBox_ValueChanged);
                        try
                        {
							levelBox.Value = m_driver.LightBrightness.Presets[index].Brightness;
							labelLevel.Text = "Level";
						}
                        catch
                        {
							levelBox.Value = levelBox.Minimum;
							labelLevel.Text = "Level out of range!";
                        }
						levelBox.ValueChanged += new EventHandler(this.levelBox_ValueChanged);
                        try
                        {
                            // The percent handler is also detached. This is also where
                            // percentBox.ValueChanged is first attached, since the designer never
                            // wires it. The -1 and -2 codes from calculatePercent throw against
                            // the 0 to 100 range and produce the out-of-range label.
                            percentBox.ValueChanged -= new EventHandler(this.percentBox_ValueChanged);
							percentBox.Value = calculatePercent((int)levelBox.Value);
                            percentBox.ValueChanged += new EventHandler(this.percentBox_ValueChanged);
							labelPercent.Text = "Percent";
						}
                        catch
                        {
                            percentBox.Value = percentBox.Minimum;
							labelPercent.Text = "Percent out of range!";
                        }
                        // The up and down arrows step by the driver's brightness resolution.
                        levelBox.Increment = m_driver.LightBrightness.BrightnessResolution;
                    }
                    else
                    {
                        labelPercent.Visible = false;
                        percentBox.Visible = false;
                        levelBox.Visible = false;
                        labelLevel.Visible = false;
                    }
                }
                else
                    DisableModifyBrightnessPreset();
            }
            catch (Exception ex)
            {
                log.Error("Error handling brightness on mode preset changing ", ex);
            }
            finally
            {
                m_disableSets = temp;
                presetComboBox.EndUpdate();
            }
        }

        private void levelBox_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the percent in step with the level, with the percent handler detached so
                // the two boxes do not update each other in a loop. A level outside the driver
                // range yields -1 or -2, which throws here and hides the percent box. The level is
                // saved either way.
                percentBox.ValueChanged -= new EventHandler(this.percentBox_ValueChanged);
                percentBox.Value = calculatePercent((int)levelBox.Value);
                percentBox.ValueChanged += new EventHandler(this.percentBox_ValueChanged);
            }
            catch
            {
                percentBox.Visible = false;
                percentBox.Enabled = false;
            }
            BrightnessPresetSaveLevelRate();
        }

        private void buttonBrightnessPresetAdd_Click(object sender, EventArgs e)
        {
            AddBrightnessPresetForm form = new AddBrightnessPresetForm();
            form.StartPosition = FormStartPosition.CenterParent;
            // Nothing happens when the dialog is not confirmed with OK.
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // A name that is blank after trimming is ignored without a message.
                string name = form.BrightnessPresetName.Trim();
                if (name == "")
                {
                    return;
                }
                // A duplicate name shows a warning, and no preset is added.
                if (presetComboBox.FindStringExact(name) != -1)
                {
                    MessageBox.Show("A Brightness Preset with the name " + name + " already exists.", "Preset Add Failed");
                    return;
                }

                // The driver creates the preset. The combo is then searched for the new name and
                // selected when the list already contains it.
                m_driver.LightBrightness.AddPreset(name);

                int index = presetComboBox.FindStringExact(name);
                if (index > 0 && index < presetComboBox.Items.Count)
                {
                    presetComboBox.SelectedIndex = index;
                }
            }
        }

        private void buttonPresetRemove_Click(object sender, EventArgs e)
        {
            // Remove is enabled only for a selected preset that is not read-only, and the driver
            // removes it by ID.
            uint id = ((KeyValuePair<string, uint>)presetComboBox.SelectedItem).Value;
            m_driver.LightBrightness.RemovePreset(id);
        }

        private void BrightnessPresetSaveLevelRate()
        {
            // Nothing is saved during the initial load or while a driver fill has sets disabled.
            if (m_DoingInitialLoad || m_disableSets)
                return;

            // The selected entry's Value is the preset ID. Its index in Presets gives the ID that
            // is sent with the level box value, and an unknown ID is logged and skipped.
            int brightnessPresetIndex = m_driver.LightBrightness.IndexFromPresetID(((KeyValuePair<string, uint>)presetComboBox.SelectedItem).Value);
            if (brightnessPresetIndex < 0)
            {
                log.Warn("Unable to locate the index for the preset named '" + presetComboBox.SelectedText + "'.");
                return;
            }

            m_driver.LightBrightness.PresetSetLevel(m_driver.LightBrightness.Presets[brightnessPresetIndex].ID, (int)levelBox.Value);
        }

        private void percentBox_ValueChanged(object sender, EventArgs e)
        {
            // Percent is converted to a level with the level handler detached, then saved once. At
            // 25 percent with minimum 0 and maximum 200, the level is 50.
            levelBox.ValueChanged -= new EventHandler(this.levelBox_ValueChanged);
            levelBox.Value = calculateLevel((int)percentBox.Value);
            levelBox.ValueChanged += new EventHandler(this.levelBox_ValueChanged);

            BrightnessPresetSaveLevelRate();
        }

        private void activatePreset_Click(object sender, EventArgs e)
        {
            // Test checks that the selected ID maps to a preset before asking the driver to
            // activate it, and does nothing during the initial load.
            if (!m_DoingInitialLoad)
            {
                uint id = ((KeyValuePair<string, uint>)presetComboBox.SelectedItem).Value;
                int index = m_driver.LightBrightness.IndexFromPresetID(id);
                if (index < 0 || index >= m_driver.LightBrightness.Presets.Count)
                {
                    log.Error("Preset Combobox out of range: " + index.ToString());
                    return;
                }

                m_driver.LightBrightness.ActivateBrightnessTargetPreset(id);
            }
        }
        #endregion

        #region rates
        /////////////////////////////////////////////////////////////////
        // ramp rate event handlers
        /////////////////////////////////////////////////////////////////
        private void clickRateUp_ValueChanged(object sender, EventArgs e)
        {
            // Click rates are sent in milliseconds, so 0.500 seconds becomes 500. Both the initial
            // load and driver fills suppress the send.
            if (m_DoingInitialLoad)
                return;

            if (!m_disableSets)
            {
                int milliseconds = (int)(brightnessClickUpRate.Value * 1000);
                m_driver.LightBrightness.ClickRampRateUp = milliseconds;
            }
        }

        private void clickRateDown_ValueChanged(object sender, EventArgs e)
        {
            if (m_DoingInitialLoad)
                return;

            // Same conversion and guards for the down click rate.
            if (!m_disableSets)
            {
                int milliseconds = (int)(brightnessClickDownRate.Value * 1000);
                m_driver.LightBrightness.ClickRampRateDown = milliseconds;
            }
        }
        #endregion

        #region on_modes
        /////////////////////////////////////////////////////////////////
        // on mode settings event handlers
        /////////////////////////////////////////////////////////////////
        private void defaultOnColor_ColorChanged(object sender, EventArgs e)
        {
            // Writes the picker color into the On preset, looked up by COLOR_ON and
            // ON_MODE_PRESET_LUMINOUS_ORIGIN1. When no such preset exists, the change is only
            // logged.
            ILightProxyColorPreset preset = m_driver.LightColor.presetFromIdAndOrigin(LightUtility.COLOR_ON, LightUtility.ON_MODE_PRESET_LUMINOUS_ORIGIN1);
            if (preset == null)
            {
                log.Error("Updating Preset \"On\" failed, No \"On\" preset found to update.");
            }
            else
            {
                m_driver.LightColor.ModifyPreset(preset, (lighting_common.C4Color)defaultOnColor.SelectedColor, 0, true);
            }

        }

        private void defaultDimColor_ColorChanged(object sender, EventArgs e)
        {
			// Same lookup for the Dim preset using COLOR_DIM. The final argument passed to
			// ModifyPreset is false here and true for the On color.
			ILightProxyColorPreset preset = m_driver.LightColor.presetFromIdAndOrigin(LightUtility.COLOR_DIM, LightUtility.ON_MODE_PRESET_LUMINOUS_ORIGIN1);
			if (preset == null)
			{
				log.Error("Updating Preset \"Dim Color\" failed, No \"Dim Color\" preset found to update.");
			}
			else
			{
				m_driver.LightColor.ModifyPreset(preset, (lighting_common.C4Color)defaultDimColor.SelectedColor, 0, false);
			}
        }

        private void presetLvl_ValueChanged(object sender, EventArgs e)
        {
            // Forwards each value straight to PresetLevel, the integer that OnIntEvent reports
            // back as PRESET_LVL.
            m_driver.LightBrightness.PresetLevel = (int)presetLvl.Value;
        }

        private void checkBoxDefaultDimColor_CheckedChanged(object sender, EventArgs e)
        {
            ILightProxyColorPreset preset = m_driver.LightColor.presetFromIdAndOrigin(LightUtility.COLOR_DIM, LightUtility.ON_MODE_PRESET_LUMINOUS_ORIGIN1);
            if (preset == null)
            {
                log.Error("Updating Preset \"Dim Color\" failed, No \"Dim Color\" preset found to update.");
                return;
            }
            else
            {
                if (!m_disableDimCheckboxUpdate && !m_DoingInitialLoad)
                {
                    m_driver.LightColor.ModifyPreset(preset, (lighting_common.C4Color)defaultOnColor.SelectedColor, 0, false);
                }
            }
        }

        private void rateBox_ValueChanged(object sender, EventArgs e)
        {
            BrightnessPresetSaveLevelRate();
        }
        #endregion

        #region on_mode_radio_buttons
        /////////////////////////////////////////////////////////////////
        // on mode handlers
        /////////////////////////////////////////////////////////////////
        private void brightnessOnModeRB_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both radios of the pair, once for the one cleared and once
            // for the one checked. Only the checked one sends. The Preset radio, when cleared,
            // disables its combo.
            RadioButton rb = sender as RadioButton;
            if (null != rb)
            {
                if (rb == brightnessOnModePreviousRB)
                {
                    if (rb.Checked == true)
                    {
                        if (!m_disableSets)
                        {
                            m_driver.LightBrightness.SetOnMode(LightUtility.ON_MODE_PREVIOUS_TYPE);
                        }
                        brightnessOnModePresetCombobox.Enabled = false;
                    }
                }
                else if (rb == brightnessOnModePresetRB)
                {
                    if (rb.Checked == true)
                    {
                        // The combo is usable only with preset support, matching the lock applied
                        // in OnCapabilitiesChanged.
                        brightnessOnModePresetCombobox.Enabled = m_driver.LightBrightness.SupportsOnModePreset;

                        if (m_driver.LightBrightness.SupportsOnModePreset)
                        {
                            // Sends the ID of the preset selected in the combo. An ID the driver
                            // cannot place is logged and nothing is sent.
                            int presetIndex = m_driver.LightBrightness.IndexFromPresetID(((KeyValuePair<string, uint>)brightnessOnModePresetCombobox.SelectedItem).Value);
                            if (presetIndex < 0)
                            {
                                log.Warn("Unable to locate a preset named '" + brightnessOnModePresetCombobox.SelectedItem.ToString() + "'.  Invalid Preset");
                                return;
                            }
                            if (!m_disableSets)
                            {
                                m_driver.LightBrightness.SetOnMode(m_driver.LightBrightness.Presets[presetIndex].ID);
                            }
                        }
                        else
                        {
                            // set on mode to the default brightness preset
                            if (!m_disableSets)
                            {
                                // Without preset support, the fixed ID 1 is sent.
                                m_driver.LightBrightness.SetOnMode(1);
                            }
                        }
                    }
                    else
                    {
                        brightnessOnModePresetCombobox.Enabled = false;
                    }
                }
                else
                {
                    log.Error("Invalid brightness on mode radio box object");
                }
            }
        }

        private void brightnessOnModePresetCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With Preset checked, a new selection is sent at once. Otherwise, outside the initial
            // load, picking an entry checks the Preset radio, and
            // brightnessOnModeRB_CheckedChanged then sends the on mode. Choosing from the combo
            // while Previous is selected therefore switches the mode.
            int onModePresetIndex = m_driver.LightBrightness.IndexFromPresetID(((KeyValuePair<string, uint>)brightnessOnModePresetCombobox.SelectedItem).Value);

            if (brightnessOnModePresetRB.Checked)
            {
                if (onModePresetIndex < 0)
                {
                    log.Warn("Unable to locate a preset named '" + brightnessOnModePresetCombobox.SelectedItem.ToString() + "'.  Invalid Preset");
                }
                else
                {
                    if (!m_disableSets)
                    {
                        uint newOnModePresetID = m_driver.LightBrightness.Presets[onModePresetIndex].ID;
                        m_driver.LightBrightness.SetOnMode(newOnModePresetID);
                    }
                }
            }
            else
            {
                if (!m_DoingInitialLoad)
                {
                    if (m_driver.LightBrightness.SupportsOnModePreset == true || m_driver.LightBrightness.SupportsOnModePrevious == true)
                    {
                        brightnessOnModePresetRB.Checked = true;
                    }
                }
            }
        }

        private void colorOnModePresetCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The inline On color picker panel is shown only when the selected preset is the On
            // preset, identified by COLOR_ON together with ON_MODE_PRESET_LUMINOUS_ORIGIN1. Preset
            // mode sends the default fade ID and origin constants, and fade mode sends both
            // selections. With Previous checked, nothing is done.
            ColorOnModePreset thisColorOnModePreset = (ColorOnModePreset)((KeyValuePair<string, ColorOnModePreset>)colorOnModePresetCombobox.SelectedItem).Value;

            if (colorOnModePresetRB.Checked)
            {
                onColorPanel.Visible = ((thisColorOnModePreset.Origin == LightUtility.ON_MODE_PRESET_LUMINOUS_ORIGIN1) && (thisColorOnModePreset.ID == LightUtility.COLOR_ON));
                if (!m_disableSets)
                {
					m_driver.LightColor.SetOnMode(thisColorOnModePreset.ID, thisColorOnModePreset.Origin, LightUtility.DEFAULT_ON_MODE_PRESET_ID, LightUtility.DEFAULT_ON_MODE_PRESET_ORIGIN);
                }
            }
            else if (colorOnModeColorFadeRB.Checked)
            {
                ColorOnModePreset thisColorOnModeFadePreset = (ColorOnModePreset)((KeyValuePair<string, ColorOnModePreset>)colorOnModeFadePresetCombobox.SelectedItem).Value;

                onColorPanel.Visible = ((thisColorOnModePreset.Origin == LightUtility.ON_MODE_PRESET_LUMINOUS_ORIGIN1) && (thisColorOnModePreset.ID == LightUtility.COLOR_ON));
                dimColorPanel.Visible = ((thisColorOnModeFadePreset.Origin == LightUtility.ON_MODE_PRESET_LUMINOUS_ORIGIN1) && (thisColorOnModeFadePreset.ID == LightUtility.COLOR_DIM));
                if (!m_disableSets)
                {
                    m_driver.LightColor.SetOnMode(thisColorOnModePreset.ID, thisColorOnModePreset.Origin, thisColorOnModeFadePreset.ID, thisColorOnModeFadePreset.Origin);
                }
            }
        }

        private void colorOnModeFadePresetCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The fade combo matters only in fade mode. Both combos are read, both picker panels
            // are updated, and the pair is sent.
            if (colorOnModeColorFadeRB.Checked)
            {
                ColorOnModePreset thisColorOnModePreset = (ColorOnModePreset)((KeyValuePair<string, ColorOnModePreset>)colorOnModePresetCombobox.SelectedItem).Value;
                ColorOnModePreset thisColorOnModeFadePreset = (ColorOnModePreset)((KeyValuePair<string, ColorOnModePreset>)colorOnModeFadePresetCombobox.SelectedItem).Value;

                onColorPanel.Visible = ((thisColorOnModePreset.Origin == LightUtility.ON_MODE_PRESET_LUMINOUS_ORIGIN1) && (thisColorOnModePreset.ID == LightUtility.COLOR_ON));
                dimColorPanel.Visible = ((thisColorOnModeFadePreset.Origin == LightUtility.ON_MODE_PRESET_LUMINOUS_ORIGIN1) && (thisColorOnModeFadePreset.ID == LightUtility.COLOR_DIM));
                if (!m_disableSets)
                {
					m_driver.LightColor.SetOnMode(thisColorOnModePreset.ID, thisColorOnModePreset.Origin, thisColorOnModeFadePreset.ID, thisColorOnModeFadePreset.Origin);
                }
            }
        }

        private void colorOnModeRB_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (null != rb)
            {
                // Both selections are read first, whichever radio changed, so both combos need a
                // selected item when this runs. The picker panels then reflect the current combos
                // before the mode-specific part.
                ColorOnModePreset thisColorPreset = (ColorOnModePreset)((KeyValuePair<string, ColorOnModePreset>)colorOnModePresetCombobox.SelectedItem).Value;
                ColorOnModePreset thisColorPresetFade = (ColorOnModePreset)((KeyValuePair<string, ColorOnModePreset>)colorOnModeFadePresetCombobox.SelectedItem).Value;

                onColorPanel.Visible = ((thisColorPreset.Origin == LightUtility.ON_MODE_PRESET_LUMINOUS_ORIGIN1) && (thisColorPreset.ID == LightUtility.COLOR_ON));
                dimColorPanel.Visible = ((thisColorPresetFade.Origin == LightUtility.ON_MODE_PRESET_LUMINOUS_ORIGIN1) && (thisColorPresetFade.ID == LightUtility.COLOR_DIM));

                if (rb == colorOnModeColorFadeRB)
                {
                    if (rb.Checked == true)
                    {
                        // only send if user is clicking the element
                        if (!m_disableSets && !m_DoingInitialLoad)
                        {
							// Fade sends the on and fade presets together and enables both preset
							// rows.
							m_driver.LightColor.SetOnMode(thisColorPreset.ID, thisColorPreset.Origin, thisColorPresetFade.ID, thisColorPresetFade.Origin);
                        }

                        dimColorPresetPanel.Enabled = true;
                        onColorPresetPanel.Enabled = true;
                    }
                }
                else if (rb == colorOnModePreviousRB)
                {
                    if (rb.Checked == true)
                    {
                        // only send if user is clicking the element
                        if (!m_disableSets && !m_DoingInitialLoad)
                        {
							// fade preset is set to false since we want a single control
							m_driver.LightColor.SetOnMode(LightUtility.ON_MODE_PREVIOUS_LEVEL_ID, LightUtility.ON_MODE_PREVIOUS_LEVEL_ORIGIN, LightUtility.DEFAULT_ON_MODE_PRESET_ID, LightUtility.DEFAULT_ON_MODE_PRESET_ORIGIN);
                        }

                        // Previous sends the previous ID and origin constants, and both preset
                        // rows are disabled because no preset applies.
                        onColorPresetPanel.Enabled = false;
                        dimColorPresetPanel.Enabled = false;
                    }
                }
                else if (rb == colorOnModePresetRB)
                {
                    if (rb.Checked == true)
                    {

                        // Preset mode sends the on preset with the default fade constants. The On
                        // row is enabled only with preset support, and the Dim row is disabled.
                        onColorPanel.Visible = ((thisColorPreset.Origin == LightUtility.ON_MODE_PRESET_LUMINOUS_ORIGIN1) && (thisColorPreset.ID == LightUtility.COLOR_ON));
                        // only send if user is clicking the element
                        if (!m_disableSets && !m_DoingInitialLoad)
                        {
							// fade preset is set to false since we want a single control
							m_driver.LightColor.SetOnMode(thisColorPreset.ID, thisColorPreset.Origin, LightUtility.DEFAULT_ON_MODE_PRESET_ID, LightUtility.DEFAULT_ON_MODE_PRESET_ORIGIN);
                        }

                        labelColorOnPreset.Enabled = true;
                        if (m_driver.LightColor.SupportsOnModePreset)
                        {
                            onColorPresetPanel.Enabled = true;
                        }
                        else
                        {
                            onColorPresetPanel.Enabled = false;
                        }

                        dimColorPresetPanel.Enabled = false;
                    }
                }
                else
                {
                    log.Error("Invalid color on mode radio box object");
                }
            }
        }

        /////////////////////////////////////////////////////////////////
        // Default Brightness Rate event handlers
        /////////////////////////////////////////////////////////////////
        private void brightnessRateDefault_ValueChanged(object sender, EventArgs e)
        {
            // Seconds are sent as milliseconds through SetDefaultRate, so 0.750 becomes 750. The
            // initial load and driver fills suppress the send.
            if (m_DoingInitialLoad)
                return;

            if (!m_disableSets)
            {
                int milliseconds = (int)(defaultBrightnessRate.Value * 1000);
                m_driver.LightBrightness.SetDefaultRate(milliseconds);
            }
        }

        /////////////////////////////////////////////////////////////////
        // Default Color Rate event handlers
        /////////////////////////////////////////////////////////////////
        private void colorRateDefault_ValueChanged(object sender, EventArgs e)
        {
            // Same conversion for the color rate, sent through LightColor.SetDefaultRate.
            if (m_DoingInitialLoad)
                return;

            if (!m_disableSets)
            {
                int milliseconds = (int)(defaultColorRate.Value * 1000);
                m_driver.LightColor.SetDefaultRate(milliseconds);
            }
        }

        /////////////////////////////////////////////////////////////////
        // destructor
        /////////////////////////////////////////////////////////////////
        protected override void Dispose(bool disposing)
        {
            // disconnect setter methods from proxy events
            m_driver.Buttons.ButtonChangedEvent -= new PropertyButtonChangedEvent(ButtonChangedEvent);
            // Removes exactly the nine delegates added in the constructor; delegates with the same
            // target and method compare equal. Without this, the driver's events would keep
            // referencing this control and calling into it after disposal.
            m_driver.LightBrightness.PropertyIntEvent -= new PropertyIntChangedEvent(OnIntEvent);
            m_driver.LightColor.ColorPresetListEvent -= new ColorPresetListChangedEvent(ColorListChangedEvent);
            m_driver.CapabilitiesEvent -= new CapabilitiesChangedEvent(OnCapabilitiesChanged);
            m_driver.LightBrightness.PropertyBrightnessListEvent -= new PropertyBrightnessListChangedEvent(BrightnessListChangedEvent);
            m_driver.LightBrightness.PropertyOnModeEvent -= new PropertyOnModeChangedEvent(OnModeEvent);
            m_driver.LightColor.PropertyOnColorModeEvent -= new PropertyColorOnModeChangedEvent(OnColorModeEvent);
            m_driver.LightBrightness.PropertyDefaultBrightnessRateEvent -= new PropertyDefaultBrightnessRateChangedEvent(OnBrightnessRateDefaultEvent);
            m_driver.LightColor.PropertyColorRateDefaultEvent -= new PropertyColorRateDefaultChangedEvent(OnDefaultColorRateEvent);

            // Releases designer-owned components, then lets the base class dispose the child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}
