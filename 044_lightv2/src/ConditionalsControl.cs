/*
 * Builds the condition part of a programming item for a lighting driver. Each radio button, combo
 * box, up-down or color picker the user changes produces a description text and a
 * DriverConditional, and these are passed out through CodeItemChanged. On Load the control reads
 * the driver's capabilities and presets, disables or hides the tests the driver cannot serve, and
 * fills the preset boxes from dictionaries that map preset names to IDs. Driver button, property
 * and preset-list events are subscribed in the constructor, moved onto the UI thread with
 * BeginInvoke, and removed in Dispose. Most tests copy a stored conditional from
 * m_driver.Conditionals, prefix it with If or While, fill in its placeholders, add static
 * parameters and raise the event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Quasario;
using Quasario.Common;
using Quasario.Common.Driver;
using System.Reflection;
using lighting_common;
using Quasario.Designer.Interfaces;

namespace light_v2
{
    /// <summary>
    /// Implements ICodeItemControl. Subscribers to CodeItemChanged receive the condition type, the
    /// readable text and the conditional's Data for whichever test the user last touched.
    /// </summary>
    public class ConditionalsControl : UserControl, ICodeItemControl
    {
        /// <summary>
        /// One logger per declaring type, shared by all instances. It is used only to record why a
        /// brightness or color preset test could not be built.
        /// </summary>
        protected readonly static IConfiguredLogger log = C4SystemHelper.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Supplies capabilities, presets, buttons and the named conditional templates. It is set
        /// once in the constructor and read by every handler.
        /// </summary>
        private readonly Driver m_driver;
        /// <summary>
        /// True only while ConditionalsControl_Load fills and selects controls. Only the color
        /// preset handlers, the brightness on-mode handlers and the color on-mode handlers check
        /// it; they skip emitting while it is set. The other handlers do not check it.
        /// </summary>
        private bool m_suppressEvents = false;
        /// <summary>
        /// Color last taken from the current-color picker. Its Mode decides whether
        /// SendIsColorCurrent emits x/y or a temperature. Load seeds it from the driver's current
        /// color when color or temperature is supported.
        /// </summary>
        private C4Color m_selectedCurrentColor;
        /// <summary>
        /// Target counterpart of m_selectedCurrentColor. It is updated by isColorTarget_Click and
        /// read by SendIsColorTarget, and Load seeds it from the same driver current color and
        /// mode.
        /// </summary>
        private C4Color m_selectedTargetColor;

        /// <summary>
        /// Set once in the constructor. Prepend uses it to choose the While or If prefix, and it is
        /// the first argument of every CodeItemChanged raise.
        /// </summary>
        private readonly CodeItemType conditionType;
        /// <summary>
        /// Designer container. Dispose disposes it only when disposing is true and it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Every raise site checks for null first. With no subscriber, a test still checks its
        /// radio button and clears the others, but nothing leaves the control.
        /// </summary>
        public event CodeItemChangedEventHandler CodeItemChanged;

        /// <summary>
        /// InitializeComponent must run first because it creates the pickers and boxes that
        /// fromDriver and the handlers use. The four driver events subscribed here are removed
        /// again in Dispose.
        /// </summary>
        public ConditionalsControl(Driver driver, CodeItemType type)
        {
            InitializeComponent();
            conditionType = type;
            m_driver = driver;
            // The button and int-property events keep cbButtonSelect in step with the driver after
            // Load has filled it.
            m_driver.Buttons.ButtonChangedEvent += ButtonChangedEvent;
            m_driver.LightBrightness.PropertyIntEvent += OnIntEvent;
            isColorTarget.fromDriver(m_driver);
            isColorCurrent.fromDriver(m_driver);
            // The two preset-list events rebuild the preset boxes whenever the driver's brightness
            // or color presets change.
            m_driver.LightBrightness.PropertyBrightnessListEvent += BrightnessListChangedEvent;
            m_driver.LightColor.ColorPresetListEvent += ColorListChangedEvent;
        }

        /** This function is used to hide or show different controls when this 
            * control is first loaded. For example, it will hide the control for
            * the number of levels if the driver only supports off and on.  */
        private void ConditionalsControl_Load(object sender, EventArgs e)
        {
            // Set for the whole body so that programmatic selections below do not emit through the
            // handlers that check the flag. It is cleared at the end.
            m_suppressEvents = true;
            m_driver.GetSetup();
            m_driver.GetState();
            // Hide light on and off controls
            if (!m_driver.HasOnOff())
            {
                onRB.Enabled = false;
                offRB.Enabled = false;
            }
            // Without level control every brightness test is disabled: percent, preset, current,
            // target and on-mode. The preset lists are not filled on this path.
            if (!m_driver.CanSetLvl())
            {
                brightnessCurrentPercentUpDown.Enabled = false;
                brightnessCurrentConditionComboBox.Enabled = false;
                isBrightnessCurrentPercentRB.Enabled = false;
                brightnessTargetPercentUpDown.Enabled = false;
                brightnessTargetConditionComboBox.Enabled = false;
                isBrightnessTargetPercentRB.Enabled = false;

                brightnessCurrentPresetCB.Enabled = false;
                brightnessTargetPresetCB.Enabled = false;
                isBrightnessCurrentPresetRB.Enabled = false;
                isBrightnessTargetPresetRB.Enabled = false;
                isBrightnessModePresetRB.Enabled = false;
                brightnessOnModePresetCB.Enabled = false;
            }
            else
            {
                //Populate Brightness with any Brightness Presets from the proxy
                if (m_driver.LightBrightness.Presets.Count > 0)
                {
                    // Do Brightness Current setup
                    brightnessCurrentConditionComboBox.SelectedIndex = 0;
                    // This fills brightnessOnModePresetCB, so it must run before that box is set
                    // to index 0 below. The operator-box selection on the line above has already
                    // run LevelCurrentPercentTest through a handler that does not check
                    // m_suppressEvents. The same holds for the preset operator box on the next
                    // line, which runs LevelCurrentPresetTest.
                    PopulateBrightnessPresetComboBoxes();
                    // Set first item to be selected
                    brightnessCurrentPresetConditionComboBox.SelectedIndex = 0;
                    // The handler for this box checks m_suppressEvents, so selecting index 0 here
                    // does not emit.
                    brightnessOnModePresetCB.SelectedIndex = 0;

                    // Do Brightness Target setup
                    if (m_driver.LightBrightness.BrightnessSupportsTarget)
                    {
                        // The target operator boxes get a default only when the driver supports a
                        // target. Their handlers run the target tests, which do not check
                        // m_suppressEvents.
                        brightnessTargetConditionComboBox.SelectedIndex = 0;
                        brightnessTargetPresetConditionComboBox.SelectedIndex = 0;
                    }
                    else
                    {
                        // Without target support this turns off the target rows and both on-mode
                        // rows, for brightness and color. The color block further down runs
                        // afterwards and sets its own Enabled values.
                        isBrightnessTargetPresetRB.Enabled = false;
                        brightnessTargetPresetConditionComboBox.Enabled = false;
                        brightnessTargetPresetCB.Enabled = false;
                        isBrightnessTargetPercentRB.Enabled = false;
                        brightnessTargetConditionComboBox.Enabled = false;
                        brightnessTargetPercentUpDown.Enabled = false;

                        isBrightnessModePresetRB.Enabled = false;
                        brightnessOnModePresetCB.Enabled = false;
                        // Color on mode not supported
                        isColorModePresetRB.Enabled = false;
                        colorOnModePresetCB.Enabled = false;
                        colorOnModeDimPresetCB.Enabled = false;
                    }

                }
                else
                {
                    // No Presets to populate the controls, so disable it all
                    isBrightnessCurrentPresetRB.Enabled = false;
                    // With no brightness presets only the preset rows are disabled. The percent
                    // tests stay usable.
                    brightnessCurrentPresetConditionComboBox.Enabled = false;
                    brightnessCurrentPresetCB.Enabled = false;

                    isBrightnessTargetPresetRB.Enabled = false;
                    brightnessTargetPresetConditionComboBox.Enabled = false;
                    brightnessTargetPresetCB.Enabled = false;

                    isBrightnessModePresetRB.Enabled = false;
                    brightnessOnModePresetCB.Enabled = false;
                }
            }
            // Color tests are offered when the driver supports either full color or only
            // temperature. Everything color-related is disabled only when both flags are false.
            if (!m_driver.LightColor.Supported && !m_driver.LightColor.SupportsTemperature)
            {
                isColorTarget.Enabled = false;
                isColorTargetRB.Enabled = false;
                isColorTargetPresetRB.Enabled = false;
                isColorCurrent.Enabled = false;
                isColorCurrentRB.Enabled = false;
                isColorCurrentPresetRB.Enabled = false;
                colorTargetPresetCB.Enabled = false;
                colorCurrentPresetCB.Enabled = false;

                // Make all Color On Mode parameters false
                isColorModePresetRB.Enabled = false;
                colorOnModePresetCB.Enabled = false;
                colorOnModeDimPresetCB.Enabled = false;
            }
            else
            {
                // Enabled is set true explicitly here. This also overrides any on-mode color
                // disabling done in the brightness block above.
                isColorTarget.Enabled = true;
                isColorTargetRB.Enabled = true;
                isColorTargetPresetRB.Enabled = true;
                isColorCurrent.Enabled = true;
                isColorCurrentRB.Enabled = true;
                isColorCurrentPresetRB.Enabled = true;
                colorTargetPresetCB.Enabled = true;
                colorCurrentPresetCB.Enabled = true;

                // Enable all Color On Mode parameters
                isColorModePresetRB.Enabled = true;
                colorOnModePresetCB.Enabled = true;
                colorOnModeDimPresetCB.Enabled = true;

                //Populate Color Combo boxes with presets
                if (m_driver.LightColor.Presets.Count > 0)
                {
                    // The lists are filled before the four SelectedIndex = 0 calls below, which
                    // need at least one item. Their handlers check m_suppressEvents, which is
                    // still true, so none of these selections emits.
                    PopulateColorPresetComboBoxes();
                    // Do color Current setup
                    colorTargetPresetCB.SelectedIndex = 0;
                    colorCurrentPresetCB.SelectedIndex = 0;
                    colorOnModePresetCB.SelectedIndex = 0;
                    colorOnModeDimPresetCB.SelectedIndex = 0;
                }
                else
                {
                    // No Presets to populate the controls, so disable it all
                    isColorCurrentPresetRB.Enabled = false;
                    colorTargetPresetCB.Enabled = false;
                    isColorTargetPresetRB.Enabled = false;
                    colorCurrentPresetCB.Enabled = false;

                    // Color On Mode parameters
                    isColorModePresetRB.Enabled = false;
                    colorOnModePresetCB.Enabled = false;
                    colorOnModeDimPresetCB.Enabled = false;
                }

                // Both remembered colors start from the driver's current color and mode.
                // SendIsColorCurrent and SendIsColorTarget therefore have a value before the user
                // touches a picker.
                m_selectedCurrentColor = new C4Color(m_driver.LightColor.Current,
                    (C4ColorMode)m_driver.LightColor.CurrentMode);
                m_selectedTargetColor = new C4Color(m_driver.LightColor.Current,
                    (C4ColorMode)m_driver.LightColor.CurrentMode);
            }
            // With zero buttons the whole button group is hidden and the loop below adds nothing.
            int numButtons = m_driver.Buttons.Values.Count;
            if (numButtons == 0)
                ButtonNumberGroupBox.Visible = false;
            else
            {
                // The LED color tests are disabled only when buttons exist, because with zero
                // buttons the group is already hidden.
                if (!m_driver.HasLEDs())
                {
                    colorEqRB.Enabled = false;
                    colorNeqRB.Enabled = false;
                    colorSelectBox.Enabled = false;
                }
            }
            // Add button list values
            for (int i = 0; i < numButtons; i++)
                cbButtonSelect.Items.Add(m_driver.Buttons.Values[i].name);
            // Virtual buttons prefix the group caption, so "Button Tests" becomes "Virtual Button
            // Tests".
            if (m_driver.VirtualButtons())
                ButtonNumberGroupBox.Text = "Virtual " + ButtonNumberGroupBox.Text;
            // From here on every handler emits on selection changes, including changes caused
            // later by the preset-list events.
            m_suppressEvents = false;
        }

        /// <summary>
        /// Driver callback for a changed brightness preset list. When called off the UI thread it
        /// posts itself back with BeginInvoke, which does not wait. On the UI thread it rebuilds
        /// the brightness preset boxes.
        /// </summary>
        private void BrightnessListChangedEvent()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyBrightnessListChangedEvent(BrightnessListChangedEvent));
            }
            else
                PopulateBrightnessPresetComboBoxes();
        }

        /// <summary>
        /// Turns the current-preset row on or off as a unit: radio button, operator box and preset
        /// box.
        /// </summary>
        private void SetBrightnessPresetCurrentEnabled(bool enable)
        {
            isBrightnessCurrentPresetRB.Enabled = enable;
            brightnessCurrentPresetConditionComboBox.Enabled = enable;
            brightnessCurrentPresetCB.Enabled = enable;
        }

        /// <summary>
        /// Target-preset counterpart of SetBrightnessPresetCurrentEnabled.
        /// </summary>
        private void SetBrightnessPresetTargetEnabled(bool enable)
        {
            isBrightnessTargetPresetRB.Enabled = enable;
            brightnessTargetPresetConditionComboBox.Enabled = enable;
            brightnessTargetPresetCB.Enabled = enable;
        }

        /// <summary>
        /// Rebuilds the three brightness preset boxes from the driver's filtered name-to-ID
        /// dictionary and tries to keep each box's choice. The selected preset IDs are read first
        /// because rebinding replaces the items, and they are handed back to LightUtility after
        /// rebinding. An empty dictionary unbinds and empties all three boxes and disables the
        /// current and target rows, but leaves the on-mode box's Enabled state as it was.
        /// </summary>
        private void PopulateBrightnessPresetComboBoxes()
        {
            uint savedCurrentComboSelectionPresetId = LightUtility.GetCurrentComboBoxPresetID(brightnessCurrentPresetCB);
            uint savedTargetComboSelectionPresetId = LightUtility.GetCurrentComboBoxPresetID(brightnessTargetPresetCB);
            uint savedOnModeComboSelectionPresetId = LightUtility.GetCurrentComboBoxPresetID(brightnessOnModePresetCB);

            // BeginUpdate and EndUpdate stop the boxes from redrawing for each change. Both
            // branches reach the EndUpdate calls at the end.
            brightnessCurrentPresetCB.BeginUpdate();
            brightnessTargetPresetCB.BeginUpdate();
            brightnessOnModePresetCB.BeginUpdate();

            // Keys are display names and values are preset IDs. Because it is a dictionary, each
            // name appears only once.
            Dictionary<string, uint> brightnessPresetDictionary = m_driver.LightBrightness.FilteredPresetNameAndIdList(true, true);
            if (brightnessPresetDictionary.Count <= 0)
            {
                // DataSource is cleared before Items.Clear, since Items cannot be changed while a
                // data source is bound.
                brightnessCurrentPresetCB.DataSource = null;
                brightnessCurrentPresetCB.Items.Clear();
                SetBrightnessPresetCurrentEnabled(false);

                brightnessTargetPresetCB.DataSource = null;
                brightnessTargetPresetCB.Items.Clear();
                SetBrightnessPresetTargetEnabled(false);

                brightnessOnModePresetCB.DataSource = null;
                brightnessOnModePresetCB.Items.Clear();
            }
            else
            {
                // Each box gets its own BindingSource over the same dictionary, because a shared
                // source would share one current position and move all three boxes together. The
                // items are KeyValuePair<string, uint>, which is the type the test methods cast
                // SelectedItem to.
                brightnessCurrentPresetCB.DataSource = new BindingSource(brightnessPresetDictionary, null);
                brightnessCurrentPresetCB.DisplayMember = "Key";
                brightnessCurrentPresetCB.ValueMember = "Value";
                // Reset the cb to populate it with the presets
                brightnessCurrentPresetCB.SelectedIndex = -1;
                brightnessCurrentPresetCB.SelectedItem = null;
                SetBrightnessPresetCurrentEnabled(true);

                brightnessTargetPresetCB.DataSource = new BindingSource(brightnessPresetDictionary, null);
                brightnessTargetPresetCB.DisplayMember = "Key";
                brightnessTargetPresetCB.ValueMember = "Value";
                // Reset the cb to populate it with the presets
                brightnessTargetPresetCB.SelectedIndex = -1;
                brightnessTargetPresetCB.SelectedItem = null;
                SetBrightnessPresetTargetEnabled(true);

                brightnessOnModePresetCB.DataSource = new BindingSource(brightnessPresetDictionary, null);
                brightnessOnModePresetCB.DisplayMember = "Key";
                brightnessOnModePresetCB.ValueMember = "Value";
                // Reset the cb to populate it with the presets
                brightnessOnModePresetCB.SelectedIndex = -1;
                brightnessOnModePresetCB.SelectedItem = null;

                // Restoring runs after all three boxes are rebound and uses the IDs saved at the
                // top.
                LightUtility.SetComboBoxToDesiredPresetID(brightnessCurrentPresetCB, savedCurrentComboSelectionPresetId);
                LightUtility.SetComboBoxToDesiredPresetID(brightnessTargetPresetCB, savedTargetComboSelectionPresetId);
                LightUtility.SetComboBoxToDesiredPresetID(brightnessOnModePresetCB, savedOnModeComboSelectionPresetId);
            }
            brightnessCurrentPresetCB.EndUpdate();
            brightnessTargetPresetCB.EndUpdate();
            brightnessOnModePresetCB.EndUpdate();
        }


        /// <summary>
        /// Color counterpart of BrightnessListChangedEvent, marshalled the same way.
        /// </summary>
        private void ColorListChangedEvent()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ColorPresetListChangedEvent(ColorListChangedEvent));
            }
            else
                PopulateColorPresetComboBoxes();
        }

        /// <summary>
        /// Turns the current-color preset row on or off: its radio button and preset box.
        /// </summary>
        private void SetCurrentColorPresetEnabled(bool enable)
        {
            isColorCurrentPresetRB.Enabled = enable;
            colorCurrentPresetCB.Enabled = enable;
        }

        /// <summary>
        /// Turns the target-color preset row on or off: its radio button and preset box.
        /// </summary>
        private void SetTargetColorPresetEnabled(bool enable)
        {
            isColorTargetPresetRB.Enabled = enable;
            colorTargetPresetCB.Enabled = enable;
        }

        /// <summary>
        /// Turns the whole color on-mode row on or off, including the type box colorOnModeTypeCB.
        /// </summary>
        private void SetColorOnModePresetEnabled(bool enable)
        {
            isColorModePresetRB.Enabled = enable;
            colorOnModeTypeCB.Enabled = enable;
            colorOnModePresetCB.Enabled = enable;
            colorOnModeDimPresetCB.Enabled = enable;
        }

        /// <summary>
        /// Rebuilds the four color preset boxes in the same way as the brightness version, saving
        /// and restoring each selected preset ID. It also resets colorOnModeTypeCB and, when
        /// presets exist, leaves it on index 0, the "Preset" entry. With no presets the four boxes
        /// are unbound and emptied, and every color preset row is disabled, the type box included.
        /// </summary>
        private void PopulateColorPresetComboBoxes()
        {
            uint savedCurrentComboSelectionPresetId = LightUtility.GetCurrentComboBoxPresetID(colorCurrentPresetCB);
            uint savedTargetComboSelectionPresetId = LightUtility.GetCurrentComboBoxPresetID(colorTargetPresetCB);

            uint savedOnModeComboSelectionPresetId = LightUtility.GetCurrentComboBoxPresetID(colorOnModePresetCB);
            uint savedOnModeDimComboSelectionPresetId = LightUtility.GetCurrentComboBoxPresetID(colorOnModeDimPresetCB);

            colorCurrentPresetCB.BeginUpdate();
            colorTargetPresetCB.BeginUpdate();

            colorOnModePresetCB.BeginUpdate();
            colorOnModeDimPresetCB.BeginUpdate();

            Dictionary<string, uint> colorPresetDictionary = m_driver.LightColor.FilteredPresetNameAndIdList();
            if (colorPresetDictionary.Count <= 0)
            {
                colorCurrentPresetCB.DataSource = null;
                colorCurrentPresetCB.Items.Clear();
                SetCurrentColorPresetEnabled(false);

                colorTargetPresetCB.DataSource = null;
                colorTargetPresetCB.Items.Clear();
                SetTargetColorPresetEnabled(false);

                colorOnModePresetCB.DataSource = null;
                colorOnModePresetCB.Items.Clear();

                colorOnModeDimPresetCB.DataSource = null;
                colorOnModeDimPresetCB.Items.Clear();
                SetColorOnModePresetEnabled(false);
            }
            else
            {
                colorCurrentPresetCB.DataSource = new BindingSource(colorPresetDictionary, null);
                colorCurrentPresetCB.DisplayMember = "Key";
                colorCurrentPresetCB.ValueMember = "Value";
                // Reset the cb to populate it with the presets
                colorCurrentPresetCB.SelectedIndex = -1;
                colorCurrentPresetCB.SelectedItem = null;
                SetCurrentColorPresetEnabled(true);

                colorTargetPresetCB.DataSource = new BindingSource(colorPresetDictionary, null);
                colorTargetPresetCB.DisplayMember = "Key";
                colorTargetPresetCB.ValueMember = "Value";
                // Reset the cb to populate it with the presets
                colorTargetPresetCB.SelectedIndex = -1;
                colorTargetPresetCB.SelectedItem = null;
                SetTargetColorPresetEnabled(true);

                //Repopulate the comboBoxes with the current presets, selecting the proper one if possible
                colorOnModePresetCB.DataSource = new BindingSource(colorPresetDictionary, null);
                colorOnModePresetCB.DisplayMember = "Key";
                colorOnModePresetCB.ValueMember = "Value";
                colorOnModePresetCB.SelectedIndex = -1;
                colorOnModePresetCB.SelectedItem = null;

                colorOnModeDimPresetCB.DataSource = new BindingSource(colorPresetDictionary, null);
                colorOnModeDimPresetCB.DisplayMember = "Key";
                colorOnModeDimPresetCB.ValueMember = "Value";
                colorOnModeDimPresetCB.SelectedIndex = -1;
                colorOnModeDimPresetCB.SelectedItem = null;

                // The reset makes the final SelectedIndex = 0 below a real change, so
                // SelectedIndexChanged is raised even if the box was already on "Preset".
                colorOnModeTypeCB.SelectedIndex = -1;
                colorOnModeTypeCB.SelectedItem = null;

                SetColorOnModePresetEnabled(true);

                LightUtility.SetComboBoxToDesiredPresetID(colorCurrentPresetCB, savedCurrentComboSelectionPresetId);
                LightUtility.SetComboBoxToDesiredPresetID(colorTargetPresetCB, savedTargetComboSelectionPresetId);

                LightUtility.SetComboBoxToDesiredPresetID(colorOnModePresetCB, savedOnModeComboSelectionPresetId);
                LightUtility.SetComboBoxToDesiredPresetID(colorOnModeDimPresetCB, savedOnModeDimComboSelectionPresetId);

                // Because this comes after the restores, the type box's handler (outside Load)
                // reads the restored on-mode selections when it builds the test.
                colorOnModeTypeCB.SelectedIndex = 0;
            }
            colorCurrentPresetCB.EndUpdate();
            colorTargetPresetCB.EndUpdate();

            colorOnModePresetCB.EndUpdate();
            colorOnModeDimPresetCB.EndUpdate();
        }

        /// <summary>
        /// Renames one entry in the button list when the driver reports a button change. The on and
        /// off colors arrive with the event but are not used. IDs outside the list are ignored, for
        /// example 5 when there are 3 entries.
        /// </summary>
        private void ButtonChangedEvent(int btnID, string name, Color onColor, Color offColor)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyButtonChangedEvent(ButtonChangedEvent), new object[] { btnID, name, onColor, offColor });
            }
            else
            {
                if ((btnID >= 0) && (btnID < cbButtonSelect.Items.Count))
                {
                    cbButtonSelect.Items[btnID] = name;
                }
            }
        }

        /// <summary>
        /// Only NUM_BUTTONS is handled: the button list is cut or extended to the reported count.
        /// Example: 2 entries and value 4 add "Button 3" and "Button 4"; 3 entries and value 1
        /// remove the last two. A negative value empties the list, because the loop also stops at
        /// zero entries.
        /// </summary>
        private void OnIntEvent(Gen3Properties prop, int value)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyIntChangedEvent(OnIntEvent),
                    new object[] { prop, value });

            }
            else if (prop == Gen3Properties.NUM_BUTTONS)
            {
                if (value < cbButtonSelect.Items.Count)
                {
                    while (cbButtonSelect.Items.Count > value && cbButtonSelect.Items.Count > 0)
                        cbButtonSelect.Items.RemoveAt(cbButtonSelect.Items.Count - 1);
                }
                else if (value > cbButtonSelect.Items.Count)
                {
                    // Added names count from 1, while the list index that ButtonTest sends as
                    // BUTTON_ID counts from 0.
                    for (int i = cbButtonSelect.Items.Count; i < value; i++)
                        cbButtonSelect.Items.Add("Button " + (i + 1));
                }
            }

        }

        /**
	     * Used to generate the While or If prefix based on the 
	     * type of condition we are representing.
	     *
	     * @param conditional Conditional object
	     * @return the description prefixed with While or If
	     */
        private string Prepend(DriverConditional conditional)
        {
            // Example: a RawDescription of "X" gives "While X" for ReflexWhile and "If X" for
            // every other type.
            if (conditionType == CodeItemType.ReflexWhile) return "While " + conditional.RawDescription;
            else return "If " + conditional.RawDescription;
        }

        /// <summary>
        /// Load test radios live in loadGB and button test radios in ButtonNumberGroupBox. WinForms
        /// radio buttons clear each other only within one parent, so ButtonTest and the on-mode
        /// handlers clear these by hand.
        /// </summary>
        private void deselectLoadTests()
        {
            onRB.Checked = false;
            offRB.Checked = false;
            isBrightnessCurrentPercentRB.Checked = false;
            isBrightnessTargetPercentRB.Checked = false;
            isBrightnessCurrentPresetRB.Checked = false;
            isBrightnessTargetPresetRB.Checked = false;
            isColorCurrentRB.Checked = false;
            isColorCurrentPresetRB.Checked = false;
        }

        /// <summary>
        /// The load and mode tests call this so that a button test checked earlier in the other
        /// group box does not stay checked.
        /// </summary>
        private void deselectButtonTests()
        {
            isPressedRB.Checked = false;
            isReleasedRB.Checked = false;
            colorEqRB.Checked = false;
            colorNeqRB.Checked = false;
        }

        /// <summary>
        /// Clears the three on-mode radios. The load tests call it so that an earlier on-mode
        /// choice does not stay checked.
        /// </summary>
        private void deselectModeTests()
        {
            isBrightnessModePresetPreviousRB.Checked = false;
            isBrightnessModePresetRB.Checked = false;
            isColorModePresetRB.Checked = false;
        }

        /// <summary>
        /// The on and off tests use the driver's stored conditional as it is. No parameters are
        /// added, and its Data is passed straight out.
        /// </summary>
        private void onRB_Click(object sender, EventArgs e)
        {
            deselectButtonTests();
            deselectModeTests();
            DriverConditional conditional = m_driver.Conditionals[Conditional.LOAD_ON.ToString()];
            string newText = Prepend(conditional);
            if (CodeItemChanged != null)
                CodeItemChanged(conditionType, newText, conditional.Data);
        }

        /// <summary>
        /// Same as onRB_Click, using the LOAD_OFF entry.
        /// </summary>
        private void offRB_Click(object sender, EventArgs e)
        {
            deselectButtonTests();
            deselectModeTests();
            DriverConditional conditional = m_driver.Conditionals[Conditional.LOAD_OFF.ToString()];
            string newText = Prepend(conditional);
            if (CodeItemChanged != null)
                CodeItemChanged(conditionType, newText, conditional.Data);
        }

        /// <summary>
        /// Maps the operator text of the condition boxes to the name ConditionLogic is built from.
        /// Example: "&gt;=" gives "GREATER_THAN_OR_EQUAL". Any other text, "=" included, falls back
        /// to "EQUAL".
        /// </summary>
        private string GetCompareText(string compare)
        {
            string type = "EQUAL";
            switch (compare)
            {
                case "!=":
                    {
                        type = "NOT_EQUAL";
                        break;
                    }
                case "<":
                    {
                        type = "LESS_THAN";
                        break;
                    }
                case ">":
                    {
                        type = "GREATER_THAN";
                        break;
                    }
                case "<=":
                    {
                        type = "LESS_THAN_OR_EQUAL";
                        break;
                    }
                case ">=":
                    {
                        type = "GREATER_THAN_OR_EQUAL";
                        break;
                    }
            }
            return type;
        }


        /***********************
	    * is current brightness conditional
	     * <summary>
	     */

        private void brightnessCurrentConditionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The operator box, radio button and up-down all lead to the same test, so changing
            // any of them emits the whole condition again.
            LevelCurrentPercentTest();
        }

        private void isBrightnessCurrentPercentRB_Click(object sender, EventArgs e)
        {
            LevelCurrentPercentTest();
        }

        private void brightnessCurrentPercentUpDown_ValueChanged(object sender, EventArgs e)
        {
            LevelCurrentPercentTest();
        }

        /// <summary>
        /// Builds the current-brightness percent test. With no operator chosen it only selects
        /// index 0 ("="), and only if items exist. That raises SelectedIndexChanged, which calls
        /// this method again and takes the else branch, so the emit happens on that second pass.
        /// </summary>
        private void LevelCurrentPercentTest()
        {
            if (brightnessCurrentConditionComboBox.SelectedIndex == -1)
            {
                if (brightnessCurrentConditionComboBox.Items.Count > 0)
                {
                    brightnessCurrentConditionComboBox.SelectedIndex = 0;
                }
            }
            else
            {
                // A fresh DriverConditional is made from the stored entry's Name and
                // RawDescription. The condition and parameter set below go on this copy, not on
                // the entry kept in m_driver.Conditionals.
                DriverConditional conditional = new DriverConditional(m_driver.Conditionals[Conditional.IS_BRIGHTNESS_CURRENT.ToString()].Name, m_driver.Conditionals[Conditional.IS_BRIGHTNESS_CURRENT.ToString()].RawDescription);
                // Checking the radio here covers changes made through the operator box and the
                // up-down, not only the radio click.
                isBrightnessCurrentPercentRB.Checked = true;
                deselectButtonTests();
                deselectModeTests();
                string newText = Prepend(conditional);
                string condition = GetCompareText(brightnessCurrentConditionComboBox.SelectedItem.ToString());

                // Placeholders missing from the raw description are left alone by Replace.
                // Example: operator ">" and value 23 give LOGIC ">", TYPE "%", VALUE "23",
                // condition GREATER_THAN and parameter LIGHT_BRIGHTNESS_CURRENT_PERCENT = "23".
                newText = newText.Replace("INTEGER", brightnessCurrentPercentUpDown.Value.ToString());
                newText = newText.Replace("TYPE", "%");
                newText = newText.Replace("LOGIC", brightnessCurrentConditionComboBox.SelectedItem.ToString());
                newText = newText.Replace("VALUE", brightnessCurrentPercentUpDown.Value.ToString());
                conditional.Condition = new ConditionLogic(condition);
                conditional.AddStaticParameter("LIGHT_BRIGHTNESS_CURRENT_PERCENT", "INTEGER", brightnessCurrentPercentUpDown.Value.ToString());
                if (CodeItemChanged != null)
                    CodeItemChanged(conditionType, newText, conditional.Data);
            }
        }

        private void isBrightnessCurrentPresetRB_Click(object sender, EventArgs e)
        {
            LevelCurrentPresetTest();
        }

        private void brightnessCurrentPresetConditionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            LevelCurrentPresetTest();
        }

        /// <summary>
        /// Builds the current-brightness preset test. A missing operator or preset selection is set
        /// to index 0. Such a change raises that box's SelectedIndexChanged, which calls this
        /// method again before the rest of this call continues.
        /// </summary>
        private void LevelCurrentPresetTest()
        {
            if (brightnessCurrentPresetConditionComboBox.SelectedIndex == -1)
            {
                brightnessCurrentPresetConditionComboBox.SelectedIndex = 0;
            }
            if (brightnessCurrentPresetCB.SelectedIndex == -1)
            {
                if (brightnessCurrentPresetCB.Items.Count > 0)
                {
                    brightnessCurrentPresetCB.SelectedIndex = 0;
                }
                else
                {
                    // With an empty preset box nothing can be built, so it logs and returns
                    // without emitting.
                    log.Error("No brightness presets exist yet, please create some before attempting to attach programming.");
                    return;
                }
            }

            if (brightnessCurrentPresetCB.SelectedItem == null || brightnessCurrentPresetCB.SelectedItem.ToString() == "")
            {
                log.Error("No brightness presets were available while attempting to create a preset level test.");
                return;
            }
            else
            {
                // The cast holds because the box is bound to a BindingSource over
                // Dictionary<string, uint>. Value is the preset ID, not the preset's position.
                KeyValuePair<string, uint> selectedBrightnessPair = (KeyValuePair<string, uint>)brightnessCurrentPresetCB.SelectedItem;
                // IndexFromPresetID turns the ID into an index into Presets. A negative result
                // returns silently, without logging.
                int brightnessPresetId = m_driver.LightBrightness.IndexFromPresetID(selectedBrightnessPair.Value);
                if (brightnessPresetId < 0)
                {
                    return;
                }
                // Find the selected preset to get the index of the preset ID
                LightBrightness.BrightnessPreset chosenBrightness = (LightBrightness.BrightnessPreset)m_driver.LightBrightness.Presets[brightnessPresetId];
                if (chosenBrightness == null)
                {
                    log.Error("A non-existent brightness preset was selected for brightness current conditional programming.");
                    return;
                }
                else
                {
                    //Populate the brightness level test for preset ID
                    isBrightnessCurrentPresetRB.Checked = true;
                    deselectButtonTests();
                    deselectModeTests();
                    // Copies the IS_BRIGHTNESS_CURRENT entry as the percent test does, but TYPE
                    // becomes "Preset" and VALUE the preset name, and INTEGER is not replaced.
                    // Example: preset "Dim" with ID 7 and operator "!=" give NOT_EQUAL and
                    // LIGHT_BRIGHTNESS_CURRENT_PRESET_ID = "7".
                    DriverConditional conditional = new DriverConditional(m_driver.Conditionals[Conditional.IS_BRIGHTNESS_CURRENT.ToString()].Name, m_driver.Conditionals[Conditional.IS_BRIGHTNESS_CURRENT.ToString()].RawDescription);
                    string newText = Prepend(conditional);
                    string condition = GetCompareText(brightnessCurrentPresetConditionComboBox.SelectedItem.ToString());
                    newText = newText.Replace("TYPE", "Preset");
                    newText = newText.Replace("LOGIC", brightnessCurrentPresetConditionComboBox.SelectedItem.ToString());
                    newText = newText.Replace("VALUE", chosenBrightness.Name);
                    conditional.Condition = new ConditionLogic(condition);
                    conditional.AddStaticParameter("LIGHT_BRIGHTNESS_CURRENT_PRESET_ID", "INTEGER", chosenBrightness.ID.ToString());
                    if (CodeItemChanged != null)
                        CodeItemChanged(conditionType, newText, conditional.Data);
                    return;
                }
            }
        }

        /// <summary>
        /// The next three handlers are the target counterparts of the current-brightness percent
        /// handlers.
        /// </summary>
        private void brightnessTargetConditionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            LevelTargetTest();
        }

        private void isBrightnessTargetPercentRB_Click(object sender, EventArgs e)
        {
            LevelTargetTest();
        }

        private void brightnessTargetPercentUpDown_ValueChanged(object sender, EventArgs e)
        {
            LevelTargetTest();
        }

        /// <summary>
        /// Same as LevelCurrentPercentTest, but for the target. With no operator chosen it selects
        /// index 0, and the call made again through the operator box's handler emits
        /// IS_BRIGHTNESS_TARGET with LIGHT_BRIGHTNESS_TARGET_PERCENT.
        /// </summary>
        private void LevelTargetTest()
        {
            if (brightnessTargetConditionComboBox.SelectedIndex == -1)
            {
                brightnessTargetConditionComboBox.SelectedIndex = 0;
            }
            else
            {
                isBrightnessTargetPercentRB.Checked = true;
                deselectButtonTests();
                deselectModeTests();
                DriverConditional conditional = new DriverConditional(m_driver.Conditionals[Conditional.IS_BRIGHTNESS_TARGET.ToString()].Name, m_driver.Conditionals[Conditional.IS_BRIGHTNESS_TARGET.ToString()].RawDescription);
                string newText = Prepend(conditional);
                string condition = GetCompareText(brightnessTargetConditionComboBox.SelectedItem.ToString());
                newText = newText.Replace("INTEGER", brightnessTargetPercentUpDown.Value.ToString());
                newText = newText.Replace("TYPE", "%");
                newText = newText.Replace("LOGIC", brightnessTargetConditionComboBox.SelectedItem.ToString());
                newText = newText.Replace("VALUE", brightnessTargetPercentUpDown.Value.ToString());
                conditional.Condition = new ConditionLogic(condition);
                conditional.AddStaticParameter("LIGHT_BRIGHTNESS_TARGET_PERCENT", "INTEGER", brightnessTargetPercentUpDown.Value.ToString());
                if (CodeItemChanged != null)
                    CodeItemChanged(conditionType, newText, conditional.Data);
            }
        }

        private void isBrightnessTargetPresetRB_Click(object sender, EventArgs e)
        {
            LevelTargetPresetTest();
        }

        private void brightnessTargetPresetConditionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            LevelTargetPresetTest();
        }

        /// <summary>
        /// Mirror of LevelCurrentPresetTest using the target boxes, IS_BRIGHTNESS_TARGET and
        /// LIGHT_BRIGHTNESS_TARGET_PRESET_ID.
        /// </summary>
        private void LevelTargetPresetTest()
        {
            if (brightnessTargetPresetConditionComboBox.SelectedIndex == -1)
            {
                brightnessTargetPresetConditionComboBox.SelectedIndex = 0;
            }
            if (brightnessTargetPresetCB.SelectedIndex == -1)
            {
                if (brightnessTargetPresetCB.Items.Count > 0)
                {
                    brightnessTargetPresetCB.SelectedIndex = 0;
                }
                else
                {
                    log.Error("No brightness presets exist yet, please create some before attempting to attach programming.");
                    return;
                }
            }
            if (brightnessTargetPresetCB.SelectedItem == null || brightnessTargetPresetCB.SelectedItem.ToString() == "")
            {
                log.Error("No brightness presets were available while attempting to create a preset level test.");
                return;
            }
            else
            {
                KeyValuePair<string, uint> selectedBrightnessPair = (KeyValuePair<string, uint>)brightnessTargetPresetCB.SelectedItem;
                int brightnessPresetId = m_driver.LightBrightness.IndexFromPresetID(selectedBrightnessPair.Value);
                if (brightnessPresetId < 0)
                {
                    return;
                }
                // Find the selected preset to get the index of the preset ID
                LightBrightness.BrightnessPreset chosenBrightness = (LightBrightness.BrightnessPreset)m_driver.LightBrightness.Presets[brightnessPresetId];
                if (chosenBrightness == null)
                {
                    log.Error("A non-existent brightness preset was selected for brightness target conditional programming.");
                    return;
                }
                else
                {
                    //Populate the brightness level test for preset ID
                    isBrightnessTargetPresetRB.Checked = true;
                    deselectButtonTests();
                    deselectModeTests();
                    DriverConditional conditional = new DriverConditional(m_driver.Conditionals[Conditional.IS_BRIGHTNESS_TARGET.ToString()].Name, m_driver.Conditionals[Conditional.IS_BRIGHTNESS_TARGET.ToString()].RawDescription);
                    string newText = Prepend(conditional);
                    string condition = GetCompareText(brightnessTargetPresetConditionComboBox.SelectedItem.ToString());
                    newText = newText.Replace("TYPE", "Preset");
                    newText = newText.Replace("LOGIC", brightnessTargetPresetConditionComboBox.SelectedItem.ToString());
                    newText = newText.Replace("VALUE", chosenBrightness.Name);
                    conditional.Condition = new ConditionLogic(condition);
                    conditional.AddStaticParameter("LIGHT_BRIGHTNESS_TARGET_PRESET_ID", "INTEGER", chosenBrightness.ID.ToString());
                    if (CodeItemChanged != null)
                        CodeItemChanged(conditionType, newText, conditional.Data);
                    return;
                }
            }
        }

        /**************************************
	    * is current color conditional
	     * <summary>
	     */

        private void isColorCurrentRB_Click(object sender, EventArgs e)
        {
            SendIsColorCurrent();
        }

        /// <summary>
        /// Emits from m_selectedCurrentColor, not from the picker. A radio click therefore sends
        /// the color last taken from isColorCurrent, or the one seeded in Load.
        /// </summary>
        private void SendIsColorCurrent()
        {
            deselectButtonTests();
            deselectModeTests();
            DriverConditional conditional = new DriverConditional(m_driver.Conditionals[Conditional.IS_COLOR_CURRENT.ToString()].Name, m_driver.Conditionals[Conditional.IS_COLOR_CURRENT.ToString()].RawDescription);
            string newText = Prepend(conditional);
            // In xyY mode, the text shows x and y with six decimals, while the parameters carry
            // the invariant-culture double.ToString form. Example: x 0.25 shows "0.250000" and is
            // sent as "0.25". Any other mode is sent as a colour temperature in kelvin, e.g. 2700
            // shows "2700K".
            if (m_selectedCurrentColor.Mode == C4ColorMode.xyY)
            {
                newText = newText.Replace("COLOR", "( " + m_selectedCurrentColor.x.ToString("0.000000") + ", " + m_selectedCurrentColor.y.ToString("0.000000") + " )");
                conditional.AddStaticParameter("LIGHT_COLOR_CURRENT_X", "STRING", m_selectedCurrentColor.x.ToString(System.Globalization.CultureInfo.InvariantCulture));
                conditional.AddStaticParameter("LIGHT_COLOR_CURRENT_Y", "STRING", m_selectedCurrentColor.y.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                newText = newText.Replace("COLOR", m_selectedCurrentColor.toCCT() + "K");
                conditional.AddStaticParameter("LIGHT_COLOR_CURRENT_COLOR_CORRELATED_TEMPERATURE", "STRING", m_selectedCurrentColor.toCCT().ToString());
            }

            if (CodeItemChanged != null)
                CodeItemChanged(conditionType, newText, conditional.Data);
        }

        /// <summary>
        /// Sends only when a preset is already chosen in the box. Otherwise the click just checks
        /// the radio.
        /// </summary>
        private void isColorCurrentPresetRB_Click(object sender, EventArgs e)
        {
            if (colorCurrentPresetCB.SelectedItem != null)
            {
                SendIsColorCurrentPreset();
            }
        }

        /// <summary>
        /// Choosing a target color preset checks its radio and emits, except while Load runs.
        /// </summary>
        private void colorTargetPresetCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_suppressEvents)
            {
                isColorTargetPresetRB.Checked = true;
                SendIsColorTargetPreset();
            }
        }

        /// <summary>
        /// Choosing a current color preset checks its radio and emits, except while Load runs.
        /// </summary>
        private void colorCurrentPresetCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_suppressEvents)
            {
                isColorCurrentPresetRB.Checked = true;
                SendIsColorCurrentPreset();
            }
        }

        /// <summary>
        /// Builds the current-color preset test. The text names the preset in quotes, and the
        /// parameters carry its ID and its Origin as an integer. Example: preset "Warm" with ID 3
        /// turns COLOR into preset "Warm" and gives LIGHT_COLOR_CURRENT_PRESET_ID = "3".
        /// </summary>
        private void SendIsColorCurrentPreset()
        {
            if (colorCurrentPresetCB.SelectedItem == null || colorCurrentPresetCB.SelectedItem.ToString() == "")
            {
                log.Error("A non-existent preset is selected");
                return;
            }
            else
            {
                KeyValuePair<string, uint> selectedColorPair = (KeyValuePair<string, uint>)colorCurrentPresetCB.SelectedItem;
                int colorPresetId = m_driver.LightColor.IndexFromPresetID(selectedColorPair.Value);
                // A negative index means the ID is not in Presets. It returns without logging or
                // emitting.
                if (colorPresetId < 0)
                {
                    return;
                }
                // Find the selected preset to get the index of the preset ID
                LightColor.ColorPreset chosenPreset = (LightColor.ColorPreset)m_driver.LightColor.Presets[colorPresetId];
                deselectButtonTests();
                deselectModeTests();
                DriverConditional conditional = new DriverConditional(m_driver.Conditionals[Conditional.IS_COLOR_CURRENT.ToString()].Name, m_driver.Conditionals[Conditional.IS_COLOR_CURRENT.ToString()].RawDescription);
                string newText = Prepend(conditional);
                newText = newText.Replace("COLOR", "preset \"" + chosenPreset.Name + "\"");
                conditional.AddStaticParameter("LIGHT_COLOR_CURRENT_PRESET_ID", "INTEGER", chosenPreset.ID.ToString());
                conditional.AddStaticParameter("LIGHT_COLOR_CURRENT_PRESET_ORIGIN", "INTEGER", ((int)chosenPreset.Origin).ToString());
                if (CodeItemChanged != null)
                    CodeItemChanged(conditionType, newText, conditional.Data);
            }
        }

        /// <summary>
        /// Wired to the target picker's ColorChanged in InitializeComponent. It stores the picker's
        /// color, checks the target radio, then emits.
        /// </summary>
        private void isColorTarget_Click(object sender, EventArgs e)
        {
            isColorTargetRB.Checked = true;
            m_selectedTargetColor = isColorTarget.SelectedColor;
            SendIsColorTarget();
        }

        /// <summary>
        /// Wired to the current picker's ColorChanged. It stores the picker's color, checks the
        /// radio, then emits.
        /// </summary>
        private void isColorCurrent_Click(object sender, EventArgs e)
        {
            isColorCurrentRB.Checked = true;
            m_selectedCurrentColor = isColorCurrent.SelectedColor;
            SendIsColorCurrent();
        }

        /// <summary>
        /// Sends the stored target color again without reading the picker.
        /// </summary>
        private void isColorTargetRB_Click(object sender, EventArgs e)
        {
            SendIsColorTarget();
        }

        /// <summary>
        /// Same formatting as SendIsColorCurrent, using the IS_COLOR_TARGET entry and the
        /// LIGHT_COLOR_TARGET_ parameters. Example: a temperature-mode color whose toCCT is 4000
        /// gives "4000K" in the text and "4000" as the parameter.
        /// </summary>
        private void SendIsColorTarget()
        {
            deselectButtonTests();
            deselectModeTests();
            DriverConditional conditional = new DriverConditional(m_driver.Conditionals[Conditional.IS_COLOR_TARGET.ToString()].Name, m_driver.Conditionals[Conditional.IS_COLOR_TARGET.ToString()].RawDescription);
            string newText = Prepend(conditional);
            if (m_selectedTargetColor.Mode == C4ColorMode.xyY)
            {
                newText = newText.Replace("COLOR", "( " + m_selectedTargetColor.x.ToString("0.000000") + ", " + m_selectedTargetColor.y.ToString("0.000000") + " )");
                conditional.AddStaticParameter("LIGHT_COLOR_TARGET_X", "STRING", m_selectedTargetColor.x.ToString(System.Globalization.CultureInfo.InvariantCulture));
                conditional.AddStaticParameter("LIGHT_COLOR_TARGET_Y", "STRING", m_selectedTargetColor.y.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                newText = newText.Replace("COLOR", m_selectedTargetColor.toCCT() + "K");
                conditional.AddStaticParameter("LIGHT_COLOR_TARGET_COLOR_CORRELATED_TEMPERATURE", "STRING", m_selectedTargetColor.toCCT().ToString());
            }

            if (CodeItemChanged != null)
                CodeItemChanged(conditionType, newText, conditional.Data);
        }

        /// <summary>
        /// Unlike isColorCurrentPresetRB_Click, this tests the radio's Checked state, not whether a
        /// preset is selected. SendIsColorTargetPreset logs when none is.
        /// </summary>
        private void isColorTargetPresetRB_Click(object sender, EventArgs e)
        {
            if (isColorTargetPresetRB.Checked)
            {
                SendIsColorTargetPreset();
            }
        }

        /// <summary>
        /// Mirror of SendIsColorCurrentPreset using the target box, IS_COLOR_TARGET and the
        /// LIGHT_COLOR_TARGET_PRESET_ parameters.
        /// </summary>
        private void SendIsColorTargetPreset()
        {
            if (colorTargetPresetCB.SelectedItem == null || colorTargetPresetCB.SelectedItem.ToString() == "")
            {
                log.Error("A non-existent preset is selected");
                return;
            }
            else
            {
                KeyValuePair<string, uint> selectedColorPair = (KeyValuePair<string, uint>)colorTargetPresetCB.SelectedItem;
                int colorPresetId = m_driver.LightColor.IndexFromPresetID(selectedColorPair.Value);
                if (colorPresetId < 0)
                {
                    return;
                }
                // Find the selected preset to get the index of the preset ID
                LightColor.ColorPreset chosenPreset = (LightColor.ColorPreset)m_driver.LightColor.Presets[colorPresetId];
                deselectButtonTests();
                deselectModeTests();

                DriverConditional conditional = new DriverConditional(m_driver.Conditionals[Conditional.IS_COLOR_TARGET.ToString()].Name, m_driver.Conditionals[Conditional.IS_COLOR_TARGET.ToString()].RawDescription);
                string newText = Prepend(conditional);
                newText = newText.Replace("COLOR", "preset \"" + chosenPreset.Name + "\"");
                conditional.AddStaticParameter("LIGHT_COLOR_TARGET_PRESET_ID", "INTEGER", chosenPreset.ID.ToString());
                conditional.AddStaticParameter("LIGHT_COLOR_TARGET_PRESET_ORIGIN", "INTEGER", ((int)chosenPreset.Origin).ToString());

                if (CodeItemChanged != null)
                    CodeItemChanged(conditionType, newText, conditional.Data);
            }
        }

        /**********************
        * is button pressed/released conditional
        * <summary>
        */
        private void isPressedRB_Click(object sender, EventArgs e)
        {
            // Each button radio maps to one Conditional value, and ButtonTest does the work.
            ButtonTest(Conditional.BUTTON_PRESSED);
        }

        private void isReleasedRB_Click(object sender, EventArgs e)
        {
            ButtonTest(Conditional.BUTTON_RELEASED);
        }

        private void colorEqRB_Click(object sender, EventArgs e)
        {
            ButtonTest(Conditional.BUTTON_COLOR);
        }

        private void colorNeqRB_Click(object sender, EventArgs e)
        {
            ButtonTest(Conditional.BUTTON_NOT_COLOR);
        }

        /// <summary>
        /// Builds a button test for the selected list entry. BUTTON_ID is the list index, so the
        /// third entry gives "2". With nothing selected it only selects index 0; the list's
        /// SelectedIndexChanged handler then runs the test again for whichever button radio is
        /// checked.
        /// </summary>
        private void ButtonTest(Conditional cond)
        {
            int id = cbButtonSelect.SelectedIndex;
            if (id == -1)
                cbButtonSelect.SelectedIndex = 0;
            else
            {
                deselectLoadTests();
                deselectModeTests();
                // The LED color comes from colorSelectBox's BackColor, which is white at start.
                Color color = colorSelectBox.BackColor;
                KnownColor kc = color.ToKnownColor();
                if (CodeItemChanged != null)
                {
                    DriverConditional conditional = new DriverConditional(m_driver.Conditionals[cond.ToString()].Name, m_driver.Conditionals[cond.ToString()].RawDescription);
                    string newText = Prepend(conditional);
                    newText = newText.Replace("BTN_NAME", cbButtonSelect.SelectedItem.ToString());
                    conditional.AddStaticParameter("BUTTON_ID", "INTEGER", id.ToString());
                    if ((cond == Conditional.BUTTON_COLOR) || (cond == Conditional.BUTTON_NOT_COLOR))
                    {
                        // The text shows a known color by name, for example White; other colors
                        // use Utility.colorToString. The COLOR parameter always uses
                        // colorToString.
                        if (color.IsKnownColor)
                            newText = newText.Replace("COLOR", kc.ToString());
                        else
                            newText = newText.Replace("COLOR", Quasario.Designer.Controls.Utility.colorToString(color));
                        conditional.AddStaticParameter("COLOR", "STRING", Quasario.Designer.Controls.Utility.colorToString(color));
                    }
                    CodeItemChanged(conditionType, newText, conditional.Data);
                }
            }
        }

        /// <summary>
        /// Runs the checked button test again when the chosen button changes. With no button radio
        /// checked it emits nothing.
        /// </summary>
        private void cbButtonSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isPressedRB.Checked)
                ButtonTest(Conditional.BUTTON_PRESSED);
            else if (isReleasedRB.Checked)
                ButtonTest(Conditional.BUTTON_RELEASED);
            else if (colorEqRB.Checked)
                ButtonTest(Conditional.BUTTON_COLOR);
            else if (colorNeqRB.Checked)
                ButtonTest(Conditional.BUTTON_NOT_COLOR);
        }

        /// <summary>
        /// Gets a color through Utility.getNewColor. Only when the result differs is the box
        /// recolored and the checked button test sent again, through
        /// cbButtonSelect_SelectedIndexChanged with null arguments, which it ignores.
        /// </summary>
        private void colorSelectBox_Click(object sender, EventArgs e)
        {
            Color color = colorSelectBox.BackColor;
            Color newcolor = Quasario.Designer.Controls.Utility.getNewColor(color);
            if (newcolor != color)
            {
                colorSelectBox.BackColor = newcolor;
                cbButtonSelect_SelectedIndexChanged(null, null);
            }

        }

        /**********************
        * load action conditional
        * <summary>
        */
        private void brightnessCurrentPresetCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a current brightness preset checks its radio and rebuilds the test. This
            // handler does not check m_suppressEvents.
            isBrightnessCurrentPresetRB.Checked = true;
            LevelCurrentPresetTest();
        }

        private void brightnessTargetPresetCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Target counterpart. It also runs regardless of m_suppressEvents.
            isBrightnessTargetPresetRB.Checked = true;
            LevelTargetPresetTest();
        }

        private void isBrightnessModePresetRB_Click(object sender, EventArgs e)
        {
            // Test for on mode preset brightness for the light
            deselectButtonTests();
            deselectLoadTests();

            // Sends only when an on-mode preset is already chosen. The deselects above run either
            // way.
            if (brightnessOnModePresetCB.SelectedItem != null)
            {
                SendIsBrightnessOnModePreset();
            }
        }

        private void brightnessModePresetCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Outside Load, choosing an on-mode brightness preset checks its radio and emits.
            if (!m_suppressEvents)
            {
                isBrightnessModePresetRB.Checked = true;
                SendIsBrightnessOnModePreset();
            }
        }

        /// <summary>
        /// Builds the brightness on-mode test. With the Previous radio checked a fixed preset ID is
        /// looked up; otherwise the ID in brightnessOnModePresetCB is used. Either way the ID
        /// becomes an index into Presets, and a negative index returns silently. MODE becomes
        /// preset "Name", and the parameter carries the preset's own ID.
        /// </summary>
        private void SendIsBrightnessOnModePreset()
        {
            int brightnessPresetId = 0;
            if (isBrightnessModePresetPreviousRB.Checked)
            {
                brightnessPresetId = m_driver.LightBrightness.IndexFromPresetID(10);
            }
            else
            {
                if (brightnessOnModePresetCB.SelectedItem == null || brightnessOnModePresetCB.SelectedItem.ToString() == "")
                {
                    log.Error("A non-existent on mode preset is selected");
                    return;
                }
                KeyValuePair<string, uint> selectedBrightnessPair = (KeyValuePair<string, uint>)brightnessOnModePresetCB.SelectedItem;
                brightnessPresetId = m_driver.LightBrightness.IndexFromPresetID(selectedBrightnessPair.Value);
            }
            if (brightnessPresetId < 0)
            {
                return;
            }
            // Find the selected preset to get the index of the preset ID
            LightBrightness.BrightnessPreset chosenBrightness = (LightBrightness.BrightnessPreset)m_driver.LightBrightness.Presets[brightnessPresetId];

            DriverConditional conditional = new DriverConditional(m_driver.Conditionals[Conditional.IS_BRIGHTNESS_ON_MODE.ToString()].Name, m_driver.Conditionals[Conditional.IS_BRIGHTNESS_ON_MODE.ToString()].RawDescription);
            string newText = Prepend(conditional);
            newText = newText.Replace("MODE", "preset \"" + chosenBrightness.Name + "\"");
            conditional.AddStaticParameter("LIGHT_BRIGHTNESS_ON_MODE_PRESET_ID", "INTEGER", chosenBrightness.ID.ToString());
            if (CodeItemChanged != null)
                CodeItemChanged(conditionType, newText, conditional.Data);
        }

        /// <summary>
        /// Runs on both check and uncheck. The deselects run even during Load, but the send does
        /// not. When this radio is cleared because isBrightnessModePresetRB was checked in the same
        /// group, the send takes the combo-box branch.
        /// </summary>
        private void isBrightnessModePresetPreviousRB_CheckedChanged(object sender, EventArgs e)
        {
            deselectButtonTests();
            deselectLoadTests();
            if (!m_suppressEvents)
            {
                SendIsBrightnessOnModePreset();
            }
        }

        /// <summary>
        /// Clears the other groups' radios, then builds the color on-mode test from the current
        /// type selection.
        /// </summary>
        private void isColorModePresetRB_Click(object sender, EventArgs e)
        {
            deselectButtonTests();
            deselectLoadTests();
            if (colorOnModeTypeCB != null)
            {
                if (colorOnModePresetCB != null && colorOnModeDimPresetCB != null)
                {
                    SetupIsColorOnModePresetParameters();
                }
            }
        }

        /// <summary>
        /// Outside Load, choosing the on color preset checks the on-mode radio and rebuilds the
        /// test.
        /// </summary>
        private void colorOnModePresetCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_suppressEvents)
            {
                isColorModePresetRB.Checked = true;
                SetupIsColorOnModePresetParameters();
            }
        }

        /// <summary>
        /// Same for the dim preset box.
        /// </summary>
        private void colorOnModeDimPresetCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_suppressEvents)
            {
                isColorModePresetRB.Checked = true;
                SetupIsColorOnModePresetParameters();
            }
        }

        /// <summary>
        /// Builds and emits the color on-mode test. All four parameters are always added, so a
        /// plain preset still sends a fade ID and origin, which default to 0 and
        /// PresetOrigin.Unknown; origins go out as their uint values. For the text, "Preset" and
        /// "Previous" name one preset, the fade type names both, and any other type text leaves
        /// MODE unreplaced.
        /// </summary>
        private void SendIsColorOnModePreset(uint colorPresetId, PresetOrigin colorPresetOrigin, string colorPresetName, uint fadePresetId = 0, PresetOrigin fadePresetOrigin = PresetOrigin.Unknown, string fadePresetName = "")
        {
            DriverConditional conditional = new DriverConditional(m_driver.Conditionals[Conditional.IS_COLOR_ON_MODE.ToString()].Name, m_driver.Conditionals[Conditional.IS_COLOR_ON_MODE.ToString()].RawDescription);
            conditional.AddStaticParameter("LIGHT_COLOR_ON_MODE_PRESET_ID", "INTEGER", colorPresetId.ToString());
            conditional.AddStaticParameter("LIGHT_COLOR_ON_MODE_PRESET_ORIGIN", "INTEGER", ((uint)colorPresetOrigin).ToString());
            conditional.AddStaticParameter("LIGHT_COLOR_ON_MODE_FADE_ID", "INTEGER", fadePresetId.ToString());
            conditional.AddStaticParameter("LIGHT_COLOR_ON_MODE_FADE_ORIGIN", "INTEGER", ((uint)fadePresetOrigin).ToString());
            string newText = Prepend(conditional);
            if (colorOnModeTypeCB.Text == "Preset" || colorOnModeTypeCB.Text == "Previous")
            {
                newText = newText.Replace("MODE", "preset \"" + colorPresetName + "\"");
            }
            else if (colorOnModeTypeCB.Text == "Dim-To-Warm/Color Fade")
            {
                // Example: "Warm" and "Amber" give: Fade with colors "Warm" at the default on
                // brightness and "Amber" at 1% brightness.
                string fadeText = String.Format("Fade with colors \"{0}\" at the default on brightness and \"{1}\" at 1% brightness", colorPresetName, fadePresetName);
                newText = newText.Replace("MODE", fadeText);
            }

            if (CodeItemChanged != null)
                CodeItemChanged(conditionType, newText, conditional.Data);
        }

        /// <summary>
        /// Enables the on-mode preset boxes to fit the chosen type, then sends the matching
        /// parameters: one preset for "Preset", two for the fade, none read for "Previous". The
        /// Text comparisons must match the type box's items exactly. With no type selected nothing
        /// happens.
        /// </summary>
        private void SetupIsColorOnModePresetParameters()
        {
            if (colorOnModeTypeCB.Text == "Preset")
            {
                colorOnModePresetCB.Enabled = true;
                colorOnModeDimPresetCB.Enabled = false;
                if (colorOnModePresetCB.SelectedItem == null || colorOnModePresetCB.SelectedItem.ToString() == "")
                {
                    log.Error("A non-existent color on mode preset is selected");
                    return;
                }
                // Need to find the preset structure from the proxy driver
                KeyValuePair<string, uint> selectedColorPair = (KeyValuePair<string, uint>)colorOnModePresetCB.SelectedItem;
                int colorPresetId = m_driver.LightColor.IndexFromPresetID(selectedColorPair.Value);
                if (colorPresetId < 0)
                {
                    return;
                }
                // Find the selected preset to get the index of the preset ID
                LightColor.ColorPreset chosenPreset = (LightColor.ColorPreset)m_driver.LightColor.Presets[colorPresetId];
                // This isColorOnMode preset should be a regular preset or Previous Preset
                SendIsColorOnModePreset(chosenPreset.ID, chosenPreset.Origin, chosenPreset.Name);
            }
            else if (colorOnModeTypeCB.Text == "Dim-To-Warm/Color Fade")
            {
                colorOnModePresetCB.Enabled = true;
                colorOnModeDimPresetCB.Enabled = true;
                // Test of isColorOnMode and colorOnModePresetCB and colorOnModeDimPresetCB all have presets chosen
                if (colorOnModePresetCB.SelectedItem == null || colorOnModePresetCB.SelectedItem.ToString() == "" ||
                    colorOnModeDimPresetCB.SelectedItem == null || colorOnModeDimPresetCB.SelectedItem.ToString() == "")
                {
                    log.Error("A non-existent color on mode preset is selected");
                    return;
                }
                // Need to find the preset structure from the proxy driver
                KeyValuePair<string, uint> selectedColorPair = (KeyValuePair<string, uint>)colorOnModePresetCB.SelectedItem;
                KeyValuePair<string, uint> selectedColorDimPair = (KeyValuePair<string, uint>)colorOnModeDimPresetCB.SelectedItem;
                int colorPresetId = m_driver.LightColor.IndexFromPresetID(selectedColorPair.Value);
                int colorDimPresetId = m_driver.LightColor.IndexFromPresetID(selectedColorDimPair.Value);
                // Both presets must resolve to an index. If either does not, nothing is sent.
                if (colorPresetId < 0 || colorDimPresetId < 0)
                {
                    return;
                }
                LightColor.ColorPreset chosenPreset = (LightColor.ColorPreset)m_driver.LightColor.Presets[colorPresetId];
                LightColor.ColorPreset chosenDimPreset = (LightColor.ColorPreset)m_driver.LightColor.Presets[colorDimPresetId];
                // This isColorOnMode preset should be a regular preset or Previous Preset
                SendIsColorOnModePreset(chosenPreset.ID, chosenPreset.Origin, chosenPreset.Name, chosenDimPreset.ID, chosenDimPreset.Origin, chosenDimPreset.Name);
            }
            else if (colorOnModeTypeCB.Text == "Previous")
            {
                colorOnModePresetCB.Enabled = false;
                colorOnModeDimPresetCB.Enabled = false;
                // "Previous" uses LightUtility.ON_MODE_PREVIOUS_LEVEL_ID with Agent origin and the
                // fixed name "Previous On". No preset box is read.
                SendIsColorOnModePreset(LightUtility.ON_MODE_PREVIOUS_LEVEL_ID, PresetOrigin.Agent, "Previous On", 0, PresetOrigin.Unknown, "");
            }
        }

        /// <summary>
        /// Outside Load, changing the on-mode type re-enables the preset boxes to fit and emits the
        /// test.
        /// </summary>
        private void isColorOnModeCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_suppressEvents)
            {
                // Test of isColorOnMode and colorOnModePresetCB and colorOnModeDimPresetCB all have presets chosen
                if (colorOnModePresetCB != null && colorOnModeDimPresetCB != null)
                {
                    SetupIsColorOnModePresetParameters();
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Driver handlers are removed before the base dispose so the driver stops calling into
            // this control. This runs on every Dispose call, whatever the value of disposing.
            m_driver.Buttons.ButtonChangedEvent -= ButtonChangedEvent;
            m_driver.LightBrightness.PropertyIntEvent -= OnIntEvent;
            m_driver.LightBrightness.PropertyBrightnessListEvent -= BrightnessListChangedEvent;
            m_driver.LightColor.ColorPresetListEvent -= ColorListChangedEvent;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Group for the load tests and the on-mode tests. Radio buttons inside it clear each other
        /// when one is checked.
        /// </summary>
        private System.Windows.Forms.GroupBox loadGB;
        private System.Windows.Forms.RadioButton isBrightnessCurrentPercentRB;
        /// <summary>
        /// No Minimum or Maximum is set, so the NumericUpDown defaults of 0 to 100 apply. The
        /// designer starts it at 23.
        /// </summary>
        private System.Windows.Forms.NumericUpDown brightnessCurrentPercentUpDown;
        /// <summary>
        /// Items are "=", "&gt;", "&lt;", "&gt;=", "&lt;=", "!=" in that order, so index 0 is "=".
        /// The three other operator boxes use the same list.
        /// </summary>
        private System.Windows.Forms.ComboBox brightnessCurrentConditionComboBox;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.RadioButton offRB;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RadioButton onRB;
        /// <summary>
        /// Group for the button tests. Load hides it when the driver has no buttons, and its
        /// caption may get a Virtual prefix.
        /// </summary>
        private System.Windows.Forms.GroupBox ButtonNumberGroupBox;
        private System.Windows.Forms.RadioButton colorNeqRB;
        private System.Windows.Forms.RadioButton colorEqRB;
        private System.Windows.Forms.RadioButton isReleasedRB;
        private System.Windows.Forms.RadioButton isPressedRB;
        /// <summary>
        /// The entry index is the BUTTON_ID. Entries come from the driver in Load and from the
        /// button-count and rename events.
        /// </summary>
        private System.Windows.Forms.ComboBox cbButtonSelect;
        /// <summary>
        /// Its BackColor, white at start, is the LED color that the color button tests compare.
        /// </summary>
        private System.Windows.Forms.PictureBox colorSelectBox;
        private System.Windows.Forms.ComboBox colorTargetPresetCB;
        /// <summary>
        /// Target color picker, limited to 1200 to 10000 kelvin for temperatures, and starting in
        /// xyY mode at 0, 0. Its ColorChanged runs isColorTarget_Click.
        /// </summary>
        private ColorPickerControl isColorTarget;
        private System.Windows.Forms.RadioButton isColorCurrentPresetRB;
        private System.Windows.Forms.RadioButton isColorCurrentRB;
        private System.Windows.Forms.RadioButton isColorTargetRB;
        private System.Windows.Forms.RadioButton isColorTargetPresetRB;
        /// <summary>
        /// Current color picker with the same limits and start value. Its ColorChanged runs
        /// isColorCurrent_Click.
        /// </summary>
        private ColorPickerControl isColorCurrent;
        private System.Windows.Forms.ComboBox colorCurrentPresetCB;
        private System.Windows.Forms.RadioButton isBrightnessTargetPercentRB;
        private System.Windows.Forms.RadioButton isBrightnessTargetPresetRB;
        private System.Windows.Forms.ComboBox brightnessTargetPresetCB;
        private System.Windows.Forms.RadioButton isBrightnessCurrentPresetRB;
        /// <summary>
        /// Bound in PopulateBrightnessPresetComboBoxes; its items are name-to-ID pairs.
        /// </summary>
        private System.Windows.Forms.ComboBox brightnessCurrentPresetCB;
        private System.Windows.Forms.ComboBox brightnessTargetConditionComboBox;
        /// <summary>
        /// Same 0 to 100 default range and starting value 23 as the current up-down.
        /// </summary>
        private System.Windows.Forms.NumericUpDown brightnessTargetPercentUpDown;
        private System.Windows.Forms.ComboBox brightnessTargetPresetConditionComboBox;
        private System.Windows.Forms.ComboBox brightnessCurrentPresetConditionComboBox;
        /// <summary>
        /// First on-mode color preset. It is the only one used by the "Preset" type and is the on
        /// color of the fade.
        /// </summary>
        private System.Windows.Forms.ComboBox colorOnModePresetCB;
        private System.Windows.Forms.RadioButton isColorModePresetRB;
        /// <summary>
        /// Brightness on-mode preset box. Its SelectedIndexChanged handler is
        /// brightnessModePresetCB_SelectedIndexChanged.
        /// </summary>
        private System.Windows.Forms.ComboBox brightnessOnModePresetCB;
        private System.Windows.Forms.RadioButton isBrightnessModePresetRB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Second on-mode color preset. Only the fade type reads it, and it appears in the 1%
        /// brightness part of the text.
        /// </summary>
        private System.Windows.Forms.ComboBox colorOnModeDimPresetCB;
        /// <summary>
        /// Items are "Preset", "Dim-To-Warm/Color Fade" and "Previous". The code compares its Text
        /// against these strings, so renaming an item changes behavior.
        /// </summary>
        private System.Windows.Forms.ComboBox colorOnModeTypeCB;
        /// <summary>
        /// Its CheckedChanged is wired rather than Click, so it also reacts when it is unchecked.
        /// </summary>
        private System.Windows.Forms.RadioButton isBrightnessModePresetPreviousRB;

        /// <summary>
        /// Creates all controls, lays them out in two top-docked groups and wires each event to its
        /// handler. Load is wired here too, so ConditionalsControl_Load runs when the control is
        /// first loaded.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConditionalsControl));
            lighting_common.C4Color c4Color1 = new lighting_common.C4Color();
            lighting_common.C4Color c4Color2 = new lighting_common.C4Color();
            this.loadGB = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.colorOnModeDimPresetCB = new System.Windows.Forms.ComboBox();
            this.colorOnModePresetCB = new System.Windows.Forms.ComboBox();
            this.isColorModePresetRB = new System.Windows.Forms.RadioButton();
            this.brightnessOnModePresetCB = new System.Windows.Forms.ComboBox();
            this.isBrightnessModePresetRB = new System.Windows.Forms.RadioButton();
            this.brightnessTargetPresetConditionComboBox = new System.Windows.Forms.ComboBox();
            this.brightnessCurrentPresetConditionComboBox = new System.Windows.Forms.ComboBox();
            this.brightnessTargetPercentUpDown = new System.Windows.Forms.NumericUpDown();
            this.brightnessTargetConditionComboBox = new System.Windows.Forms.ComboBox();
            this.brightnessCurrentPresetCB = new System.Windows.Forms.ComboBox();
            this.isBrightnessTargetPercentRB = new System.Windows.Forms.RadioButton();
            this.isBrightnessTargetPresetRB = new System.Windows.Forms.RadioButton();
            this.brightnessTargetPresetCB = new System.Windows.Forms.ComboBox();
            this.isBrightnessCurrentPresetRB = new System.Windows.Forms.RadioButton();
            this.colorCurrentPresetCB = new System.Windows.Forms.ComboBox();
            this.isColorTargetRB = new System.Windows.Forms.RadioButton();
            this.isColorTargetPresetRB = new System.Windows.Forms.RadioButton();
            this.isColorCurrentRB = new System.Windows.Forms.RadioButton();
            this.colorTargetPresetCB = new System.Windows.Forms.ComboBox();
            this.isColorCurrentPresetRB = new System.Windows.Forms.RadioButton();
            this.isBrightnessCurrentPercentRB = new System.Windows.Forms.RadioButton();
            this.brightnessCurrentPercentUpDown = new System.Windows.Forms.NumericUpDown();
            this.brightnessCurrentConditionComboBox = new System.Windows.Forms.ComboBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.offRB = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.onRB = new System.Windows.Forms.RadioButton();
            this.ButtonNumberGroupBox = new System.Windows.Forms.GroupBox();
            this.colorSelectBox = new System.Windows.Forms.PictureBox();
            this.cbButtonSelect = new System.Windows.Forms.ComboBox();
            this.colorNeqRB = new System.Windows.Forms.RadioButton();
            this.colorEqRB = new System.Windows.Forms.RadioButton();
            this.isReleasedRB = new System.Windows.Forms.RadioButton();
            this.isPressedRB = new System.Windows.Forms.RadioButton();
            this.isColorCurrent = new ColorPickerControl();
            this.isColorTarget = new ColorPickerControl();
            this.isBrightnessModePresetPreviousRB = new System.Windows.Forms.RadioButton();
            this.colorOnModeTypeCB = new System.Windows.Forms.ComboBox();
            this.loadGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessTargetPercentUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessCurrentPercentUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.ButtonNumberGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorSelectBox)).BeginInit();
            this.SuspendLayout();
            // 
            // loadGB
            // 
            this.loadGB.Controls.Add(this.colorOnModeTypeCB);
            this.loadGB.Controls.Add(this.isBrightnessModePresetPreviousRB);
            this.loadGB.Controls.Add(this.label2);
            this.loadGB.Controls.Add(this.label1);
            this.loadGB.Controls.Add(this.colorOnModeDimPresetCB);
            this.loadGB.Controls.Add(this.colorOnModePresetCB);
            this.loadGB.Controls.Add(this.isColorModePresetRB);
            this.loadGB.Controls.Add(this.brightnessOnModePresetCB);
            this.loadGB.Controls.Add(this.isBrightnessModePresetRB);
            this.loadGB.Controls.Add(this.brightnessTargetPresetConditionComboBox);
            this.loadGB.Controls.Add(this.brightnessCurrentPresetConditionComboBox);
            this.loadGB.Controls.Add(this.brightnessTargetPercentUpDown);
            this.loadGB.Controls.Add(this.brightnessTargetConditionComboBox);
            this.loadGB.Controls.Add(this.brightnessCurrentPresetCB);
            this.loadGB.Controls.Add(this.isBrightnessTargetPercentRB);
            this.loadGB.Controls.Add(this.isBrightnessTargetPresetRB);
            this.loadGB.Controls.Add(this.brightnessTargetPresetCB);
            this.loadGB.Controls.Add(this.isBrightnessCurrentPresetRB);
            this.loadGB.Controls.Add(this.isColorCurrent);
            this.loadGB.Controls.Add(this.colorCurrentPresetCB);
            this.loadGB.Controls.Add(this.isColorTarget);
            this.loadGB.Controls.Add(this.isColorTargetRB);
            this.loadGB.Controls.Add(this.isColorTargetPresetRB);
            this.loadGB.Controls.Add(this.isColorCurrentRB);
            this.loadGB.Controls.Add(this.colorTargetPresetCB);
            this.loadGB.Controls.Add(this.isColorCurrentPresetRB);
            this.loadGB.Controls.Add(this.isBrightnessCurrentPercentRB);
            this.loadGB.Controls.Add(this.brightnessCurrentPercentUpDown);
            this.loadGB.Controls.Add(this.brightnessCurrentConditionComboBox);
            this.loadGB.Controls.Add(this.pictureBox2);
            this.loadGB.Controls.Add(this.offRB);
            this.loadGB.Controls.Add(this.pictureBox1);
            this.loadGB.Controls.Add(this.onRB);
            this.loadGB.Dock = System.Windows.Forms.DockStyle.Top;
            this.loadGB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.loadGB.Location = new System.Drawing.Point(0, 0);
            this.loadGB.Name = "loadGB";
            this.loadGB.Size = new System.Drawing.Size(310, 599);
            this.loadGB.TabIndex = 5;
            this.loadGB.TabStop = false;
            this.loadGB.Text = "Load Tests";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(74, 545);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 80;
            this.label2.Text = "Dim Preset";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(74, 517);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 79;
            this.label1.Text = "On Preset";
            // 
            // colorOnModeDimPresetCB
            // 
            this.colorOnModeDimPresetCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorOnModeDimPresetCB.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.colorOnModeDimPresetCB.FormattingEnabled = true;
            this.colorOnModeDimPresetCB.Location = new System.Drawing.Point(153, 541);
            this.colorOnModeDimPresetCB.Name = "colorOnModeDimPresetCB";
            this.colorOnModeDimPresetCB.Size = new System.Drawing.Size(150, 20);
            this.colorOnModeDimPresetCB.TabIndex = 78;
            this.colorOnModeDimPresetCB.SelectedIndexChanged += new System.EventHandler(this.colorOnModeDimPresetCB_SelectedIndexChanged);
            // 
            // colorOnModePresetCB
            // 
            this.colorOnModePresetCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorOnModePresetCB.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.colorOnModePresetCB.FormattingEnabled = true;
            this.colorOnModePresetCB.Location = new System.Drawing.Point(153, 513);
            this.colorOnModePresetCB.Name = "colorOnModePresetCB";
            this.colorOnModePresetCB.Size = new System.Drawing.Size(150, 20);
            this.colorOnModePresetCB.TabIndex = 77;
            this.colorOnModePresetCB.SelectedIndexChanged += new System.EventHandler(this.colorOnModePresetCB_SelectedIndexChanged);
            // 
            // isColorModePresetRB
            // 
            this.isColorModePresetRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.isColorModePresetRB.Location = new System.Drawing.Point(9, 477);
            this.isColorModePresetRB.Name = "isColorModePresetRB";
            this.isColorModePresetRB.Size = new System.Drawing.Size(125, 24);
            this.isColorModePresetRB.TabIndex = 76;
            this.isColorModePresetRB.Text = "Is Color On Mode:";
            this.isColorModePresetRB.Click += new System.EventHandler(this.isColorModePresetRB_Click);
            // 
            // brightnessOnModePresetCB
            // 
            this.brightnessOnModePresetCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.brightnessOnModePresetCB.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.brightnessOnModePresetCB.FormattingEnabled = true;
            this.brightnessOnModePresetCB.Location = new System.Drawing.Point(152, 434);
            this.brightnessOnModePresetCB.Name = "brightnessOnModePresetCB";
            this.brightnessOnModePresetCB.Size = new System.Drawing.Size(152, 20);
            this.brightnessOnModePresetCB.TabIndex = 75;
            this.brightnessOnModePresetCB.SelectedIndexChanged += new System.EventHandler(this.brightnessModePresetCB_SelectedIndexChanged);
            // 
            // isBrightnessModePresetRB
            // 
            this.isBrightnessModePresetRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.isBrightnessModePresetRB.Location = new System.Drawing.Point(8, 404);
            this.isBrightnessModePresetRB.Name = "isBrightnessModePresetRB";
            this.isBrightnessModePresetRB.Size = new System.Drawing.Size(219, 24);
            this.isBrightnessModePresetRB.TabIndex = 74;
            this.isBrightnessModePresetRB.Text = "Is Brightness On Mode Preset:";
            this.isBrightnessModePresetRB.Click += new System.EventHandler(this.isBrightnessModePresetRB_Click);
            // 
            // brightnessTargetPresetConditionComboBox
            // 
            this.brightnessTargetPresetConditionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.brightnessTargetPresetConditionComboBox.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "!="});
            this.brightnessTargetPresetConditionComboBox.Location = new System.Drawing.Point(153, 156);
            this.brightnessTargetPresetConditionComboBox.Name = "brightnessTargetPresetConditionComboBox";
            this.brightnessTargetPresetConditionComboBox.Size = new System.Drawing.Size(40, 21);
            this.brightnessTargetPresetConditionComboBox.TabIndex = 73;
            this.brightnessTargetPresetConditionComboBox.SelectedIndexChanged += new System.EventHandler(this.brightnessTargetPresetConditionComboBox_SelectedIndexChanged);
            // 
            // brightnessCurrentPresetConditionComboBox
            // 
            this.brightnessCurrentPresetConditionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.brightnessCurrentPresetConditionComboBox.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "!="});
            this.brightnessCurrentPresetConditionComboBox.Location = new System.Drawing.Point(152, 85);
            this.brightnessCurrentPresetConditionComboBox.Name = "brightnessCurrentPresetConditionComboBox";
            this.brightnessCurrentPresetConditionComboBox.Size = new System.Drawing.Size(40, 21);
            this.brightnessCurrentPresetConditionComboBox.TabIndex = 72;
            this.brightnessCurrentPresetConditionComboBox.SelectedIndexChanged += new System.EventHandler(this.brightnessCurrentPresetConditionComboBox_SelectedIndexChanged);
            // 
            // brightnessTargetPercentUpDown
            // 
            this.brightnessTargetPercentUpDown.Location = new System.Drawing.Point(198, 186);
            this.brightnessTargetPercentUpDown.Name = "brightnessTargetPercentUpDown";
            this.brightnessTargetPercentUpDown.Size = new System.Drawing.Size(105, 20);
            this.brightnessTargetPercentUpDown.TabIndex = 71;
            this.brightnessTargetPercentUpDown.Value = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.brightnessTargetPercentUpDown.ValueChanged += new System.EventHandler(this.brightnessTargetPercentUpDown_ValueChanged);
            // 
            // brightnessTargetConditionComboBox
            // 
            this.brightnessTargetConditionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.brightnessTargetConditionComboBox.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "!="});
            this.brightnessTargetConditionComboBox.Location = new System.Drawing.Point(152, 185);
            this.brightnessTargetConditionComboBox.Name = "brightnessTargetConditionComboBox";
            this.brightnessTargetConditionComboBox.Size = new System.Drawing.Size(40, 21);
            this.brightnessTargetConditionComboBox.TabIndex = 70;
            this.brightnessTargetConditionComboBox.SelectedIndexChanged += new System.EventHandler(this.brightnessTargetConditionComboBox_SelectedIndexChanged);
            // 
            // brightnessCurrentPresetCB
            // 
            this.brightnessCurrentPresetCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.brightnessCurrentPresetCB.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.brightnessCurrentPresetCB.FormattingEnabled = true;
            this.brightnessCurrentPresetCB.Location = new System.Drawing.Point(198, 85);
            this.brightnessCurrentPresetCB.Name = "brightnessCurrentPresetCB";
            this.brightnessCurrentPresetCB.Size = new System.Drawing.Size(105, 20);
            this.brightnessCurrentPresetCB.TabIndex = 69;
            this.brightnessCurrentPresetCB.SelectedIndexChanged += new System.EventHandler(this.brightnessCurrentPresetCB_SelectedIndexChanged);
            // 
            // isBrightnessTargetPercentRB
            // 
            this.isBrightnessTargetPercentRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.isBrightnessTargetPercentRB.Location = new System.Drawing.Point(8, 182);
            this.isBrightnessTargetPercentRB.Name = "isBrightnessTargetPercentRB";
            this.isBrightnessTargetPercentRB.Size = new System.Drawing.Size(145, 24);
            this.isBrightnessTargetPercentRB.TabIndex = 68;
            this.isBrightnessTargetPercentRB.Text = "Is Target Brightness:";
            this.isBrightnessTargetPercentRB.Click += new System.EventHandler(this.isBrightnessTargetPercentRB_Click);
            // 
            // isBrightnessTargetPresetRB
            // 
            this.isBrightnessTargetPresetRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.isBrightnessTargetPresetRB.Location = new System.Drawing.Point(8, 158);
            this.isBrightnessTargetPresetRB.Name = "isBrightnessTargetPresetRB";
            this.isBrightnessTargetPresetRB.Size = new System.Drawing.Size(145, 24);
            this.isBrightnessTargetPresetRB.TabIndex = 67;
            this.isBrightnessTargetPresetRB.Text = "Is Target Brightness:";
            this.isBrightnessTargetPresetRB.Click += new System.EventHandler(this.isBrightnessTargetPresetRB_Click);
            // 
            // brightnessTargetPresetCB
            // 
            this.brightnessTargetPresetCB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(239)))), ((int)(((byte)(241)))));
            this.brightnessTargetPresetCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.brightnessTargetPresetCB.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)), true);
            this.brightnessTargetPresetCB.Location = new System.Drawing.Point(198, 157);
            this.brightnessTargetPresetCB.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.brightnessTargetPresetCB.Name = "brightnessTargetPresetCB";
            this.brightnessTargetPresetCB.Size = new System.Drawing.Size(107, 20);
            this.brightnessTargetPresetCB.TabIndex = 64;
            this.brightnessTargetPresetCB.SelectedIndexChanged += new System.EventHandler(this.brightnessTargetPresetCB_SelectedIndexChanged);
            // 
            // isBrightnessCurrentPresetRB
            // 
            this.isBrightnessCurrentPresetRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.isBrightnessCurrentPresetRB.Location = new System.Drawing.Point(9, 85);
            this.isBrightnessCurrentPresetRB.Name = "isBrightnessCurrentPresetRB";
            this.isBrightnessCurrentPresetRB.Size = new System.Drawing.Size(144, 24);
            this.isBrightnessCurrentPresetRB.TabIndex = 63;
            this.isBrightnessCurrentPresetRB.Text = "Is Brightness:";
            this.isBrightnessCurrentPresetRB.Click += new System.EventHandler(this.isBrightnessCurrentPresetRB_Click);
            // 
            // colorCurrentPresetCB
            // 
            this.colorCurrentPresetCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorCurrentPresetCB.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.colorCurrentPresetCB.FormattingEnabled = true;
            this.colorCurrentPresetCB.Location = new System.Drawing.Point(153, 231);
            this.colorCurrentPresetCB.Name = "colorCurrentPresetCB";
            this.colorCurrentPresetCB.Size = new System.Drawing.Size(150, 20);
            this.colorCurrentPresetCB.TabIndex = 61;
            this.colorCurrentPresetCB.SelectedIndexChanged += new System.EventHandler(this.colorCurrentPresetCB_SelectedIndexChanged);
            // 
            // isColorTargetRB
            // 
            this.isColorTargetRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.isColorTargetRB.Location = new System.Drawing.Point(8, 326);
            this.isColorTargetRB.Name = "isColorTargetRB";
            this.isColorTargetRB.Size = new System.Drawing.Size(145, 24);
            this.isColorTargetRB.TabIndex = 60;
            this.isColorTargetRB.Text = "Is Color Target:";
            this.isColorTargetRB.Click += new System.EventHandler(this.isColorTargetRB_Click);
            // 
            // isColorTargetPresetRB
            // 
            this.isColorTargetPresetRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.isColorTargetPresetRB.Location = new System.Drawing.Point(8, 301);
            this.isColorTargetPresetRB.Name = "isColorTargetPresetRB";
            this.isColorTargetPresetRB.Size = new System.Drawing.Size(139, 24);
            this.isColorTargetPresetRB.TabIndex = 58;
            this.isColorTargetPresetRB.Text = "Is Color Target:";
            this.isColorTargetPresetRB.Click += new System.EventHandler(this.isColorTargetPresetRB_Click);
            // 
            // isColorCurrentRB
            // 
            this.isColorCurrentRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.isColorCurrentRB.Location = new System.Drawing.Point(8, 256);
            this.isColorCurrentRB.Name = "isColorCurrentRB";
            this.isColorCurrentRB.Size = new System.Drawing.Size(95, 24);
            this.isColorCurrentRB.TabIndex = 56;
            this.isColorCurrentRB.Text = "Is Color:";
            this.isColorCurrentRB.Click += new System.EventHandler(this.isColorCurrentRB_Click);
            // 
            // colorTargetPresetCB
            // 
            this.colorTargetPresetCB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(239)))), ((int)(((byte)(241)))));
            this.colorTargetPresetCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorTargetPresetCB.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)), true);
            this.colorTargetPresetCB.Location = new System.Drawing.Point(152, 301);
            this.colorTargetPresetCB.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.colorTargetPresetCB.Name = "colorTargetPresetCB";
            this.colorTargetPresetCB.Size = new System.Drawing.Size(152, 20);
            this.colorTargetPresetCB.TabIndex = 55;
            this.colorTargetPresetCB.SelectedIndexChanged += new System.EventHandler(this.colorTargetPresetCB_SelectedIndexChanged);
            // 
            // isColorCurrentPresetRB
            // 
            this.isColorCurrentPresetRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.isColorCurrentPresetRB.Location = new System.Drawing.Point(8, 231);
            this.isColorCurrentPresetRB.Name = "isColorCurrentPresetRB";
            this.isColorCurrentPresetRB.Size = new System.Drawing.Size(115, 24);
            this.isColorCurrentPresetRB.TabIndex = 54;
            this.isColorCurrentPresetRB.Text = "Is Color:";
            this.isColorCurrentPresetRB.Click += new System.EventHandler(this.isColorCurrentPresetRB_Click);
            // 
            // isBrightnessCurrentPercentRB
            // 
            this.isBrightnessCurrentPercentRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.isBrightnessCurrentPercentRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.isBrightnessCurrentPercentRB.Location = new System.Drawing.Point(9, 111);
            this.isBrightnessCurrentPercentRB.Name = "isBrightnessCurrentPercentRB";
            this.isBrightnessCurrentPercentRB.Size = new System.Drawing.Size(125, 24);
            this.isBrightnessCurrentPercentRB.TabIndex = 6;
            this.isBrightnessCurrentPercentRB.Text = "Is Brightness:";
            this.isBrightnessCurrentPercentRB.Click += new System.EventHandler(this.isBrightnessCurrentPercentRB_Click);
            // 
            // brightnessCurrentPercentUpDown
            // 
            this.brightnessCurrentPercentUpDown.Location = new System.Drawing.Point(198, 114);
            this.brightnessCurrentPercentUpDown.Name = "brightnessCurrentPercentUpDown";
            this.brightnessCurrentPercentUpDown.Size = new System.Drawing.Size(104, 20);
            this.brightnessCurrentPercentUpDown.TabIndex = 1;
            this.brightnessCurrentPercentUpDown.Value = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.brightnessCurrentPercentUpDown.ValueChanged += new System.EventHandler(this.brightnessCurrentPercentUpDown_ValueChanged);
            // 
            // brightnessCurrentConditionComboBox
            // 
            this.brightnessCurrentConditionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.brightnessCurrentConditionComboBox.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "!="});
            this.brightnessCurrentConditionComboBox.Location = new System.Drawing.Point(152, 114);
            this.brightnessCurrentConditionComboBox.Name = "brightnessCurrentConditionComboBox";
            this.brightnessCurrentConditionComboBox.Size = new System.Drawing.Size(40, 21);
            this.brightnessCurrentConditionComboBox.TabIndex = 0;
            this.brightnessCurrentConditionComboBox.SelectedIndexChanged += new System.EventHandler(this.brightnessCurrentConditionComboBox_SelectedIndexChanged);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(230, 24);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(40, 32);
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // offRB
            // 
            this.offRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.offRB.Location = new System.Drawing.Point(166, 32);
            this.offRB.Name = "offRB";
            this.offRB.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.offRB.Size = new System.Drawing.Size(56, 24);
            this.offRB.TabIndex = 1;
            this.offRB.Text = "Is Off";
            this.offRB.Click += new System.EventHandler(this.offRB_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(94, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 32);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // onRB
            // 
            this.onRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.onRB.Location = new System.Drawing.Point(30, 32);
            this.onRB.Name = "onRB";
            this.onRB.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.onRB.Size = new System.Drawing.Size(56, 24);
            this.onRB.TabIndex = 0;
            this.onRB.Text = "Is On";
            this.onRB.Click += new System.EventHandler(this.onRB_Click);
            // 
            // ButtonNumberGroupBox
            // 
            this.ButtonNumberGroupBox.Controls.Add(this.colorSelectBox);
            this.ButtonNumberGroupBox.Controls.Add(this.cbButtonSelect);
            this.ButtonNumberGroupBox.Controls.Add(this.colorNeqRB);
            this.ButtonNumberGroupBox.Controls.Add(this.colorEqRB);
            this.ButtonNumberGroupBox.Controls.Add(this.isReleasedRB);
            this.ButtonNumberGroupBox.Controls.Add(this.isPressedRB);
            this.ButtonNumberGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.ButtonNumberGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonNumberGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ButtonNumberGroupBox.Location = new System.Drawing.Point(0, 599);
            this.ButtonNumberGroupBox.Name = "ButtonNumberGroupBox";
            this.ButtonNumberGroupBox.Size = new System.Drawing.Size(310, 163);
            this.ButtonNumberGroupBox.TabIndex = 6;
            this.ButtonNumberGroupBox.TabStop = false;
            this.ButtonNumberGroupBox.Text = "Button Tests";
            // 
            // colorSelectBox
            // 
            this.colorSelectBox.BackColor = System.Drawing.Color.White;
            this.colorSelectBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.colorSelectBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorSelectBox.Location = new System.Drawing.Point(170, 140);
            this.colorSelectBox.Name = "colorSelectBox";
            this.colorSelectBox.Size = new System.Drawing.Size(57, 16);
            this.colorSelectBox.TabIndex = 21;
            this.colorSelectBox.TabStop = false;
            this.colorSelectBox.Click += new System.EventHandler(this.colorSelectBox_Click);
            // 
            // cbButtonSelect
            // 
            this.cbButtonSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbButtonSelect.FormattingEnabled = true;
            this.cbButtonSelect.Location = new System.Drawing.Point(16, 25);
            this.cbButtonSelect.Name = "cbButtonSelect";
            this.cbButtonSelect.Size = new System.Drawing.Size(121, 21);
            this.cbButtonSelect.TabIndex = 5;
            this.cbButtonSelect.SelectedIndexChanged += new System.EventHandler(this.cbButtonSelect_SelectedIndexChanged);
            // 
            // colorNeqRB
            // 
            this.colorNeqRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.colorNeqRB.Location = new System.Drawing.Point(143, 115);
            this.colorNeqRB.Name = "colorNeqRB";
            this.colorNeqRB.Size = new System.Drawing.Size(104, 24);
            this.colorNeqRB.TabIndex = 3;
            this.colorNeqRB.Text = "LED Color Not";
            this.colorNeqRB.Click += new System.EventHandler(this.colorNeqRB_Click);
            // 
            // colorEqRB
            // 
            this.colorEqRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.colorEqRB.Location = new System.Drawing.Point(143, 85);
            this.colorEqRB.Name = "colorEqRB";
            this.colorEqRB.Size = new System.Drawing.Size(120, 24);
            this.colorEqRB.TabIndex = 2;
            this.colorEqRB.Text = "LED Color Equals";
            this.colorEqRB.Click += new System.EventHandler(this.colorEqRB_Click);
            // 
            // isReleasedRB
            // 
            this.isReleasedRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.isReleasedRB.Location = new System.Drawing.Point(143, 55);
            this.isReleasedRB.Name = "isReleasedRB";
            this.isReleasedRB.Size = new System.Drawing.Size(104, 24);
            this.isReleasedRB.TabIndex = 1;
            this.isReleasedRB.Text = "Is Released";
            this.isReleasedRB.Click += new System.EventHandler(this.isReleasedRB_Click);
            // 
            // isPressedRB
            // 
            this.isPressedRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.isPressedRB.Location = new System.Drawing.Point(143, 25);
            this.isPressedRB.Name = "isPressedRB";
            this.isPressedRB.Size = new System.Drawing.Size(104, 24);
            this.isPressedRB.TabIndex = 0;
            this.isPressedRB.Text = "Is Pressed";
            this.isPressedRB.Click += new System.EventHandler(this.isPressedRB_Click);
            // 
            // isColorCurrent
            // 
            this.isColorCurrent.BackColor = System.Drawing.Color.Transparent;
            this.isColorCurrent.ColorOnly = false;
            this.isColorCurrent.Location = new System.Drawing.Point(153, 256);
            this.isColorCurrent.MaximumColorTemperature = 10000;
            this.isColorCurrent.MinimumColorTemperature = 1200;
            this.isColorCurrent.Name = "isColorCurrent";
            c4Color1.Mode = Quasario.Designer.Interfaces.C4ColorMode.xyY;
            c4Color1.X = 0D;
            c4Color1.Y = 0D;
            this.isColorCurrent.SelectedColor = c4Color1;
            this.isColorCurrent.Size = new System.Drawing.Size(195, 18);
            this.isColorCurrent.TabIndex = 62;
            this.isColorCurrent.TemperatureOnly = false;
            this.isColorCurrent.ColorChanged += new System.EventHandler(this.isColorCurrent_Click);
            // 
            // isColorTarget
            // 
            this.isColorTarget.BackColor = System.Drawing.Color.Transparent;
            this.isColorTarget.ColorOnly = false;
            this.isColorTarget.Location = new System.Drawing.Point(153, 327);
            this.isColorTarget.MaximumColorTemperature = 10000;
            this.isColorTarget.MinimumColorTemperature = 1200;
            this.isColorTarget.Name = "isColorTarget";
            c4Color2.Mode = Quasario.Designer.Interfaces.C4ColorMode.xyY;
            c4Color2.X = 0D;
            c4Color2.Y = 0D;
            this.isColorTarget.SelectedColor = c4Color2;
            this.isColorTarget.Size = new System.Drawing.Size(167, 18);
            this.isColorTarget.TabIndex = 57;
            this.isColorTarget.TemperatureOnly = false;
            this.isColorTarget.ColorChanged += new System.EventHandler(this.isColorTarget_Click);
            // 
            // isBrightnessModePresetPreviousRB
            // 
            this.isBrightnessModePresetPreviousRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.isBrightnessModePresetPreviousRB.Location = new System.Drawing.Point(8, 374);
            this.isBrightnessModePresetPreviousRB.Name = "isBrightnessModePresetPreviousRB";
            this.isBrightnessModePresetPreviousRB.Size = new System.Drawing.Size(239, 24);
            this.isBrightnessModePresetPreviousRB.TabIndex = 81;
            this.isBrightnessModePresetPreviousRB.Text = "Is Brightness On Mode Previous Level";
            this.isBrightnessModePresetPreviousRB.CheckedChanged += new System.EventHandler(this.isBrightnessModePresetPreviousRB_CheckedChanged);
            // 
            // colorOnModeTypeCB
            // 
            this.colorOnModeTypeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorOnModeTypeCB.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.colorOnModeTypeCB.FormattingEnabled = true;
            this.colorOnModeTypeCB.Items.AddRange(new object[] {
            "Preset",
            "Dim-To-Warm/Color Fade",
            "Previous"});
            this.colorOnModeTypeCB.Location = new System.Drawing.Point(153, 481);
            this.colorOnModeTypeCB.Name = "ColorOnModeTypeCB";
            this.colorOnModeTypeCB.Size = new System.Drawing.Size(150, 20);
            this.colorOnModeTypeCB.TabIndex = 82;
            this.colorOnModeTypeCB.SelectedIndexChanged += new System.EventHandler(this.isColorOnModeCB_SelectedIndexChanged);
            // 
            // ConditionalsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ButtonNumberGroupBox);
            this.Controls.Add(this.loadGB);
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size(310, 795);
            this.Load += new System.EventHandler(this.ConditionalsControl_Load);
            this.loadGB.ResumeLayout(false);
            this.loadGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessTargetPercentUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessCurrentPercentUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ButtonNumberGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.colorSelectBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
