/*
 * Lets the user pick a color either as a temperature or as a color through RGB or HSV pickers, and
 * keeps one brightness in step across all three picker composites. Callers set the range, the
 * starting color, the allowed modes and the selections before showing the dialog. OnLoad binds
 * both combos to their enums, applies those settings, seeds the pickers and only then subscribes
 * to their events. While the dialog is open, picker events are forwarded as ColorChanged,
 * TemperatureChanged and BrightnessChanged, and OK copies the color of the picker that is in use
 * into ColorSelection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client.Settings;

namespace Quasario.Designer.Controls
{
    public partial class CustomColorDialog : SizeManagedForm
    {
        /// <summary>
        /// Raised only inside UpdateColor. While it is true, EmitColorChangedEvent drops colors and
        /// a mode change does not mark pickers indeterminate.
        /// </summary>
        private bool _inhibitFeedback;
        private Color _colorSelection;
        private ColorMode _colorMode;
        private ColorType _colorType;
        private AllowedColorModes _allowedColorModes;

        /// <summary>
        /// The range and step are handed to the temperature picker's Initialize in OnLoad and
        /// UpdateColor. The defaults span 1200 to 10000 in steps of 10.
        /// </summary>
        private int _maxTemperature = 10000;
        private int _minTemperature = 1200;
        private int _temperatureStepSize = 10;
        /// <summary>
        /// Shared brightness, pushed to all three pickers. The setter forces it to 1 when
        /// brightness control is off.
        /// </summary>
        private double _brightness = 1d;
        private bool _enableBrightnessControl = true;

        public event EventHandler<EventArgs> ColorChanged;
        public event EventHandler<EventArgs> TemperatureChanged;
        public event EventHandler<EventArgs> BrightnessChanged;
        public event EventHandler<EventArgs> ColorModeChanged;

        /// <summary>
        /// Read only in OnLoad, where it shows or hides the Convert Color button.
        /// </summary>
        public bool ShowConvertColor { get; set; }

        /// <summary>
        /// When false, OnLoad locks the type combo on HSV, and ShowAndHideControls then never
        /// re-enables that combo.
        /// </summary>
        public bool ShowRGBPicker { get; set; } = true;

        /// <summary>
        /// Lowering the maximum below the picker's current temperature pulls the picker down to the
        /// new maximum. The range itself reaches the picker only through Initialize.
        /// </summary>
        public int MaxTemperature
        {
            get { return _maxTemperature; }
            set
            {
                if (_maxTemperature == value)
                {
                    return;
                }
                _maxTemperature = value;
                if (temperaturePickerComposite1.Temperature > _maxTemperature)
                {
                    temperaturePickerComposite1.Temperature = _maxTemperature;
                }
            }
        }

        /// <summary>
        /// Mirrors MaxTemperature: a current temperature below the new minimum is raised to it.
        /// </summary>
        public int MinTemperature
        {
            get { return _minTemperature; }
            set
            {
                if (_minTemperature == value)
                {
                    return;
                }
                _minTemperature = value;
                if (temperaturePickerComposite1.Temperature < _minTemperature)
                {
                    temperaturePickerComposite1.Temperature = _minTemperature;
                }
            }
        }

        /// <summary>
        /// Only stored here; it takes effect the next time the temperature picker is initialized.
        /// </summary>
        public int TemperatureStepSize
        {
            get { return _temperatureStepSize; }
            set
            {
                if (_temperatureStepSize == value)
                {
                    return;
                }
                _temperatureStepSize = value;
            }
        }

        /// <summary>
        /// The setter only stores the color. The pickers take it up in OnLoad or UpdateColor, and
        /// OK overwrites it with the chosen picker's color.
        /// </summary>
        public Color ColorSelection
        {
            get { return _colorSelection; }
            set
            {
                if (_colorSelection == value)
                {
                    return;
                }
                _colorSelection = value;
            }
        }

        /// <summary>
        /// Used as the starting mode by OnLoad when both modes are allowed; it is updated by the
        /// mode combo handler and by OK.
        /// </summary>
        public ColorMode ColorModeSelected
        {
            get { return _colorMode; }
            set
            {
                if (_colorMode == value)
                {
                    return;
                }
                _colorMode = value;
            }
        }

        public ColorType ColorTypeSelected
        {
            get { return _colorType; }
            set
            {
                if (_colorType == value)
                {
                    return;
                }
                _colorType = value;
            }
        }

        /// <summary>
        /// Flags value: Temperature (1), Color (2), or both (3). OnLoad locks the mode combo only
        /// when exactly one flag is set; any other value, including 0, leaves both modes
        /// selectable.
        /// </summary>
        public AllowedColorModes ColorModesAllowed
        {
            get { return _allowedColorModes; }
            set
            {
                if (_allowedColorModes == value)
                {
                    return;
                }
                _allowedColorModes = value;
            }
        }

        /// <summary>
        /// Clamps to the range before writing. With the defaults, 15000 becomes 10000 and 500
        /// becomes 1200. The maximum is checked first, so if MinTemperature exceeds MaxTemperature
        /// the result is the minimum.
        /// </summary>
        public int Temperature
        {
            get { return temperaturePickerComposite1.Temperature; }
            set
            {
                if (value > MaxTemperature)
                {
                    value = MaxTemperature;
                }
                if (value < MinTemperature)
                {
                    value = MinTemperature;
                }
                temperaturePickerComposite1.Temperature = value;
            }
        }

        /// <summary>
        /// Returns early when the value is unchanged. Otherwise it stores the value, or 1 when
        /// control is off (for example, setting 0.3 with control off stores 1), and pushes the
        /// result to all three pickers.
        /// </summary>
        public double Brightness
        {
            get { return _brightness; }
            set
            {
                if (_brightness == value)
                {
                    return;
                }
                if (EnableBrightnessControl)
                {
                    _brightness = value;
                }
                else
                {
                    _brightness = 1d;
                }
                temperaturePickerComposite1.Brightness = _brightness;
                rgbPickerComposite1.Brightness = _brightness;
                hsvPickerComposite1.Brightness = _brightness;
            }
        }

        /// <summary>
        /// Passes the flag to all three pickers but leaves _brightness as it is; the Brightness
        /// setter forces it to 1 only on its next change.
        /// </summary>
        public bool EnableBrightnessControl
        {
            get { return _enableBrightnessControl; }
            set
            {
                if (_enableBrightnessControl == value)
                {
                    return;
                }
                _enableBrightnessControl = value;
                temperaturePickerComposite1.EnableBrightnessControl = _enableBrightnessControl;
                rgbPickerComposite1.EnableBrightnessControl = _enableBrightnessControl;
                hsvPickerComposite1.EnableBrightnessControl = _enableBrightnessControl;
            }
        }

        public CustomColorDialog()
        {
            InitializeComponent();
            // Both modes are allowed by default; callers may narrow this before the dialog loads.
            ColorModesAllowed = AllowedColorModes.Temperature | AllowedColorModes.Color;
        }

        /// <summary>
        /// Shows and enables only the picker that matches the two combos. In Color mode the RGB or
        /// HSV picker is chosen by type. In Temperature mode only the temperature picker is shown,
        /// and the type combo and the convert button are disabled. The casts need both combos to be
        /// bound.
        /// </summary>
        public void ShowAndHideControls()
        {
            if ((ColorMode)cbColorMode.SelectedValue == ColorMode.Color)
            {
                // Without the RGB picker the type combo stays disabled on HSV, as OnLoad set it.
                if (ShowRGBPicker)
                {
                    cbColorType.Enabled = true;
                }
                temperaturePickerComposite1.Visible = false;
                temperaturePickerComposite1.Enabled = false;
                convertColorBtn.Enabled = true;
                // Guards the unboxing casts below while the type combo has no selected value.
                if (cbColorType.SelectedValue == null)
                {
                    return;
                }
                if ((ColorType)cbColorType.SelectedValue == ColorType.RGB)
                {
                    rgbPickerComposite1.Visible = true;
                    rgbPickerComposite1.Enabled = true;
                    hsvPickerComposite1.Visible = false;
                    hsvPickerComposite1.Enabled = false;
                }
                else if ((ColorType)cbColorType.SelectedValue == ColorType.HSV)
                {
                    rgbPickerComposite1.Visible = false;
                    rgbPickerComposite1.Enabled = false;
                    hsvPickerComposite1.Visible = true;
                    hsvPickerComposite1.Enabled = true;
                }
            }
            else
            {
                cbColorType.Enabled = false;
                rgbPickerComposite1.Visible = false;
                rgbPickerComposite1.Enabled = false;
                hsvPickerComposite1.Visible = false;
                hsvPickerComposite1.Enabled = false;
                temperaturePickerComposite1.Visible = true;
                temperaturePickerComposite1.Enabled = true;
                convertColorBtn.Enabled = false;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The mode handler is detached while the mode combo is bound, so whatever the binding
            // raises does not reach it. It is reattached before the SelectedIndex assignments
            // below, which do run it and sync ColorModeSelected.
            cbColorMode.SelectedValueChanged -= cbColorMode_SelectedValueChanged;
            cbColorMode.DataSource = Enum.GetValues(typeof(ColorMode));
            cbColorMode.SelectedValueChanged += cbColorMode_SelectedValueChanged;
            // Binding the type combo may run its handler, which calls ShowAndHideControls; the
            // mode combo is already bound by then, so the cast there has a value.
            cbColorType.DataSource = Enum.GetValues(typeof(ColorType));
            // Only the exact single-flag values lock the mode combo. The index assignments rely on
            // enum values matching list positions (Color 0, Temperature 1).
            if (ColorModesAllowed == AllowedColorModes.Temperature)
            {
                cbColorMode.SelectedIndex = Convert.ToInt32(ColorMode.Temperature);
                cbColorMode.Enabled = false;
            }
            else if (ColorModesAllowed == AllowedColorModes.Color)
            {
                cbColorMode.SelectedIndex = Convert.ToInt32(ColorMode.Color);
                // ColorTypeSelected defaults to HSV (0), so unless the caller sets it, the HSV
                // picker is shown.
                cbColorType.SelectedIndex = Convert.ToInt32(ColorTypeSelected);
                cbColorMode.Enabled = false;
            }
            else
            {
                cbColorMode.SelectedIndex = Convert.ToInt32(ColorModeSelected);
                cbColorType.SelectedIndex = Convert.ToInt32(ColorTypeSelected);
                cbColorMode.Enabled = true;
            }
            // Applied after the branches so that it overrides any saved type.
            if (!ShowRGBPicker)
            {
                cbColorType.SelectedIndex = Convert.ToInt32(ColorType.HSV);
                cbColorType.Enabled = false;
            }
            convertColorBtn.Visible = ShowConvertColor;

            double hue, saturation, value;
            // Both color pickers start from ColorSelection; the HSV picker receives only hue and
            // saturation.
            ClassExtensions.ToHsv(ColorSelection, out hue, out saturation, out value);
            hsvPickerComposite1.Initialize(hue, saturation);
            rgbPickerComposite1.Initialize(ColorSelection.R, ColorSelection.G, ColorSelection.B);
            temperaturePickerComposite1.Initialize(_minTemperature, _maxTemperature, _temperatureStepSize);
            temperaturePickerComposite1.Brightness = _brightness;
            rgbPickerComposite1.Brightness = _brightness;

            // Handlers are attached only after every picker is initialized, so the seeding above
            // is not forwarded to callers.
            hsvPickerComposite1.ColorChanged += hsvPickerComposite1_ColorChanged;
            rgbPickerComposite1.ColorChanged += rgbCompositePicker1_ColorChanged;
            temperaturePickerComposite1.TemperatureChanged += ReEmitTemperatureChangedEvent;
            temperaturePickerComposite1.BrightnessChanged += temperaturePickerComposite1_BrightnessChanged;
            rgbPickerComposite1.BrightnessChanged += rgbPickerComposite1_BrightnessChanged;
            hsvPickerComposite1.BrightnessChanged += hsvPickerComposite1_BrightnessChanged;

            // Cleared last so the pickers start with a definite selection; a later mode change
            // sets it again on the newly shown pickers.
            hsvPickerComposite1.IndeterminateSelection = false;
            rgbPickerComposite1.IndeterminateSelection = false;
            temperaturePickerComposite1.IndeterminateSelection = false;
        }

        /// <summary>
        /// Reloads the pickers for the current mode only: Color mode reseeds RGB and HSV from
        /// ColorSelection, and Temperature mode reinitializes the range. While the reload runs, any
        /// color that reaches EmitColorChangedEvent is dropped.
        /// </summary>
        public void UpdateColor()
        {
            _inhibitFeedback = true;
            if (ColorModeSelected == ColorMode.Color)
            {
                double hue, saturation, value;
                ClassExtensions.ToHsv(ColorSelection, out hue, out saturation, out value);
                hsvPickerComposite1.Initialize(hue, saturation);
                rgbPickerComposite1.Initialize(ColorSelection.R, ColorSelection.G, ColorSelection.B);
            }
            else
            {
                temperaturePickerComposite1.Initialize(_minTemperature, _maxTemperature, _temperatureStepSize);
            }
            _inhibitFeedback = false;
        }

        /// <summary>
        /// Updates visibility first. Only on an actual change does it record the mode, mark the
        /// newly shown pickers indeterminate unless UpdateColor is running, and raise
        /// ColorModeChanged.
        /// </summary>
        private void cbColorMode_SelectedValueChanged(object sender, EventArgs e)
        {
            ShowAndHideControls();
            if (ColorModeSelected != (ColorMode)cbColorMode.SelectedValue)
            {
                ColorModeSelected = (ColorMode)cbColorMode.SelectedValue;
                if (!_inhibitFeedback)
                {
                    if (ColorModeSelected == ColorMode.Color)
                    {
                        rgbPickerComposite1.IndeterminateSelection = true;
                        hsvPickerComposite1.IndeterminateSelection = true;
                    }
                    else
                    {
                        temperaturePickerComposite1.IndeterminateSelection = true;
                    }
                }
                ColorModeChanged?.Invoke(this, e);
            }
        }

        private void cbColorType_SelectedValueChanged(object sender, EventArgs e)
        {
            ShowAndHideControls();
        }

        /// <summary>
        /// Ignored unless RGB is the selected type, so only the picker in use drives the other
        /// picker and the caller. It reseeds the HSV picker from the new color and forwards that
        /// color.
        /// </summary>
        private void rgbCompositePicker1_ColorChanged(object sender, EventArgs e)
        {
            if (cbColorType.SelectedIndex == Convert.ToInt32(ColorType.RGB))
            {
                // The cast needs the picker to pass ColorChangedEventArgs; any other EventArgs
                // type throws InvalidCastException.
                ColorChangedEventArgs colorArgs = (ColorChangedEventArgs)e;
                double hue, saturation, value;
                ClassExtensions.ToHsv(colorArgs.SelectedColor, out hue, out saturation, out value);
                hsvPickerComposite1.Initialize(hue, saturation);
                EmitColorChangedEvent(colorArgs.SelectedColor);
            }
        }

        private void hsvPickerComposite1_ColorChanged(object sender, EventArgs e)
        {
            // Mirrors the RGB handler: it acts only while HSV is selected and reseeds the RGB
            // picker.
            if (cbColorType.SelectedIndex == Convert.ToInt32(ColorType.HSV))
            {
                ColorChangedEventArgs colorArgs = (ColorChangedEventArgs)e;
                rgbPickerComposite1.Initialize(colorArgs.SelectedColor.R, colorArgs.SelectedColor.G, colorArgs.SelectedColor.B);
                EmitColorChangedEvent(colorArgs.SelectedColor);
            }
        }

        /// <summary>
        /// Each brightness handler acts only for the picker in use. It copies that picker's value
        /// into _brightness and into the other two pickers, then raises BrightnessChanged. Any
        /// events the other pickers raise in response are rejected by their own guards, because
        /// those pickers are not in use.
        /// </summary>
        private void temperaturePickerComposite1_BrightnessChanged(object sender, EventArgs e)
        {
            if (cbColorMode.SelectedIndex == Convert.ToInt32(ColorMode.Temperature))
            {
                _brightness = temperaturePickerComposite1.Brightness;
                rgbPickerComposite1.Brightness = _brightness;
                hsvPickerComposite1.Brightness = _brightness;
                BrightnessChanged?.Invoke(this, e);
            }
        }

        private void rgbPickerComposite1_BrightnessChanged(object sender, EventArgs e)
        {
            if (cbColorMode.SelectedIndex == Convert.ToInt32(ColorMode.Color) && cbColorType.SelectedIndex == Convert.ToInt32(ColorType.RGB))
            {
                _brightness = rgbPickerComposite1.Brightness;
                temperaturePickerComposite1.Brightness = _brightness;
                hsvPickerComposite1.Brightness = _brightness;
                BrightnessChanged?.Invoke(this, e);
            }
        }

        private void hsvPickerComposite1_BrightnessChanged(object sender, EventArgs e)
        {
            if (cbColorMode.SelectedIndex == Convert.ToInt32(ColorMode.Color) && cbColorType.SelectedIndex == Convert.ToInt32(ColorType.HSV))
            {
                _brightness = hsvPickerComposite1.Brightness;
                temperaturePickerComposite1.Brightness = _brightness;
                rgbPickerComposite1.Brightness = _brightness;
                BrightnessChanged?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Commits the combo values and takes the color from the matching picker: the temperature
        /// picker in Temperature mode, otherwise the HSV picker or, for RGB, the RGB picker.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ColorModeSelected = (ColorMode)cbColorMode.SelectedValue;
            ColorTypeSelected = (ColorType)cbColorType.SelectedValue;
            if ((ColorMode)cbColorMode.SelectedValue == ColorMode.Temperature)
            {
                ColorSelection = temperaturePickerComposite1.SelectedColor;
            }
            else if ((ColorType)cbColorType.SelectedValue == ColorType.HSV)
            {
                ColorSelection = hsvPickerComposite1.SelectedColor;
            }
            else
            {
                ColorSelection = rgbPickerComposite1.SelectedColor;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Opens the converter modally. On OK, its color and brightness replace the current ones
        /// and the pickers are reloaded. Because the button is enabled only in Color mode,
        /// UpdateColor takes its color branch. ColorChanged is then raised explicitly, because
        /// UpdateColor mutes it.
        /// </summary>
        private void convertColorBtn_Click(object sender, EventArgs e)
        {
            ConvertColorDialog convertDialog = new ConvertColorDialog();
            if (convertDialog.ShowDialog() == DialogResult.OK)
            {
                ColorSelection = convertDialog.ResultColor.ToColor();
                Brightness = convertDialog.Brightness;
                UpdateColor();
                EmitColorChangedEvent(ColorSelection);
            }
        }

        /// <summary>
        /// Wraps the color in ColorChangedEventArgs; nothing is raised while _inhibitFeedback is
        /// set.
        /// </summary>
        private void EmitColorChangedEvent(Color newColor)
        {
            if (_inhibitFeedback)
            {
                return;
            }
            ColorChangedEventArgs colorArgs = new ColorChangedEventArgs();
            colorArgs.SelectedColor = newColor;
            ColorChanged?.Invoke(this, colorArgs);
        }

        /// <summary>
        /// Passes the temperature picker's event args through unchanged, with this dialog as the
        /// sender.
        /// </summary>
        private void ReEmitTemperatureChangedEvent(object sender, EventArgs e)
        {
            TemperatureChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Values combine as flags; OnLoad treats both flags, or neither, as allowing both modes.
        /// </summary>
        [Flags]
        public enum AllowedColorModes
        {
            Temperature = 1,
            Color = 2,
        }

        /// <summary>
        /// Values double as list indexes in the mode combo, which is bound in enum order.
        /// </summary>
        public enum ColorMode
        {
            Color = 0,
            Temperature = 1,
        }

        /// <summary>
        /// Values double as list indexes. Here HSV is 0 and RGB is 1, unlike
        /// ConvertColorDialog.ColorType, where RGB is 0.
        /// </summary>
        public enum ColorType
        {
            [Description("HSV")]
            HSV = 0,
            [Description("RGB")]
            RGB = 1,
        }

        public enum LockedEditing
        {
            Enabled = 0,
            Disabled = 1,
        }
    }
}
