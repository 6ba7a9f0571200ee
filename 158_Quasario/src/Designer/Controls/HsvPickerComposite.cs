/*
 * Keeps one HSV color in step across three child editors: a numeric value panel (hsvValues1), a
 * hue/saturation picker, and a brightness slider, with a swatch showing the result. When a child
 * reports a change, its handler stores the value in the matching field, writes it into the other
 * children, redraws the swatch and raises this control's own event. The shared _inhibit flag is
 * held during that work so that sibling property writes cannot re-enter the handlers. Initialize
 * sets hue and saturation from outside without raising events, and OnLoad pushes the stored fields
 * into the children.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
    public partial class HsvPickerComposite : UserControl
    {
        /// <summary>
        /// Set while one change is being propagated. Every child handler does nothing while it is
        /// set, which stops a write to child B from echoing back into child A.
        /// </summary>
        private bool _inhibit;
        /// <summary>
        /// Hue is in degrees, and the picker handler wraps it into [0, 360). Saturation and
        /// brightness use 0..1. Writing these public fields directly does not update the children
        /// or the swatch.
        /// </summary>
        public double _hue;
        public double _saturation;
        public double _brightness;
        private bool _enableBrightnessControl = true;

        public HsvPickerComposite()
        {
            InitializeComponent();

            // Hue 0 at full saturation and brightness matches the designer defaults of the picker,
            // the value panel and the slider.
            _hue = 0.0;
            _saturation = 1.0;
            _brightness = 1.0;
        }

        #region Public Properties

        /// <summary>
        /// Set when there is no single value to be indicated: for example, the picker is for a
        /// cluster of widgets that don't all have the same color.
        /// </summary>
        public bool IndeterminateSelection
        {
            get { return hueSaturationPicker1.IndeterminateSelection; }
            set { hueSaturationPicker1.IndeterminateSelection = value; }
        }

        /// <summary>
        /// Produces a value representing the color currently selected by the user.
        /// </summary>
        public Color SelectedColor
        {
            // Built from the stored fields. SetColorSwatch reads the child controls instead.
            get { return Utility.FromHsv(_hue, _saturation, _brightness); }
        }

        /// <summary>
        /// Get/set the selected brightness; 0..1
        /// </summary>
        public double Brightness
        {
            get
            {
                return _brightness;
            }

            set
            {
                // Skips the update when the value has not changed, so repeated assignments do not
                // touch the slider or the swatch.
                if (_brightness != value)
                {
                    _brightness = value;
                    brightnessSlider1.Brightness = _brightness;
                    SetColorSwatch();
                }
            }
        }

        /// <summary>
        /// Get/set whether the brightness slider can be manipulated by the user.
        /// </summary>
        public bool EnableBrightnessControl
        {
            get
            {
                return _enableBrightnessControl;
            }

            set
            {
                if (_enableBrightnessControl != value)
                {
                    _enableBrightnessControl = value;
                    if (_enableBrightnessControl)
                    {
                        brightnessSlider1.Enabled = true;
                    }
                    else
                    {
                        // Force brightness 100% if we're not allowing the user to choose something different.
                        Brightness = 1.0;
                        // The slider is disabled only after the Brightness setter has moved it to
                        // 1.0 and redrawn the swatch.
                        brightnessSlider1.Enabled = false;
                    }
                }
            }
        }

        #endregion

        #region Public Events

        public event EventHandler<EventArgs> ColorChanged;
        public event EventHandler<EventArgs> BrightnessChanged;

        #endregion

        #region Public Methods

        /// <summary>
        /// Brightness is kept as it is, and neither ColorChanged nor BrightnessChanged is raised.
        /// Unlike the picker handler, the hue is stored without wrapping.
        /// </summary>
        public void Initialize(double hue, double saturation)
        {
            _inhibit = true;

            _hue = hue;
            _saturation = saturation;

            // Propagate the new values down the UI chain; since we set the inhibit, the events
            // will not be forwarded along, and we can manually handle this here.
            hsvValues1.Hue = hueSaturationPicker1.Hue = _hue;
            hsvValues1.Saturation = hueSaturationPicker1.Saturation = _saturation;
            // Brightness is written again so that the slider and the value panel agree with the
            // field.
            brightnessSlider1.Brightness = hsvValues1.Brightness = _brightness;
            SetColorSwatch();

            // Cleared so that later user edits in the children propagate again.
            _inhibit = false;
        }

        #endregion

        #region Base Class Overrides

        /// <summary>
        /// Copies the stored fields into the children once the control loads. The swatch is not
        /// redrawn here.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            hsvValues1.Hue = hueSaturationPicker1.Hue = _hue;
            hsvValues1.Saturation = hueSaturationPicker1.Saturation = _saturation;
            brightnessSlider1.Brightness = hsvValues1.Brightness = _brightness;
        }

        #endregion

        #region UI Events

        private void brightnessSlider1_BrightnessChanged(object sender, EventArgs e)
        {
            if (!_inhibit)
            {
                _inhibit = true;

                _brightness = brightnessSlider1.Brightness;
                hsvValues1.Brightness = _brightness;
                SetColorSwatch();
                // The sender is this control, whereas the value-panel brightness handler passes
                // the child's sender through.
                BrightnessChanged?.Invoke(this, e);

                _inhibit = false;
            }
        }

        private void hsvValues1_HueChanged(object sender, EventArgs e)
        {
            if (!_inhibit)
            {
                _inhibit = true;

                _hue = hsvValues1.Hue;
                hueSaturationPicker1.Hue = _hue;
                SetColorSwatch();
                EmitColorChangedEvent();

                _inhibit = false;
            }
        }
        private void hsvValues1_SaturationChanged(object sender, EventArgs e)
        {
            if (!_inhibit)
            {
                _inhibit = true;

                _saturation = hsvValues1.Saturation;
                hueSaturationPicker1.Saturation = _saturation;
                SetColorSwatch();
                EmitColorChangedEvent();

                _inhibit = false;
            }
        }

        private void hsvValues1_BrightnessChanged(object sender, EventArgs e)
        {
            if (!_inhibit)
            {
                _inhibit = true;

                _brightness = hsvValues1.Brightness;
                brightnessSlider1.Brightness = _brightness;
                SetColorSwatch();
                BrightnessChanged?.Invoke(sender, e);

                _inhibit = false;
            }
        }

        /// <summary>
        /// A hue change from the picker moves the value panel and the swatch. The picker keeps the
        /// unwrapped value it reported.
        /// </summary>
        private void hueSaturationPicker1_HueChanged(object sender, EventArgs e)
        {
            if (!_inhibit)
            {
                _inhibit = true;

                _hue = hueSaturationPicker1.Hue;
                // Make sure we don't have a goofy hue, like 360.
                _hue %= 360.0;
                // In C#, % keeps the sign of the dividend. So 370 becomes 10, 360 becomes 0, and
                // -30 stays -30 here before this step makes it 330.
                if (_hue < 0.0)
                {
                    _hue += 360.0;
                }
                hsvValues1.Hue = _hue;
                SetColorSwatch();
                EmitColorChangedEvent();

                _inhibit = false;
            }
        }

        private void hueSaturationPicker1_SaturationChanged(object sender, EventArgs e)
        {
            if (!_inhibit)
            {
                _inhibit = true;

                _saturation = hueSaturationPicker1.Saturation;
                hsvValues1.Saturation = _saturation;
                SetColorSwatch();
                EmitColorChangedEvent();

                _inhibit = false;
            }
        }

        #endregion

        #region Private Methods

        private void SetColorSwatch()
        {
            // Reads the children rather than the fields, so this runs after the new value has been
            // pushed into them. Alpha is forced to 255.
            Color baseColor = Utility.FromHsv(hueSaturationPicker1.Hue, hueSaturationPicker1.Saturation, brightnessSlider1.Brightness);
            colorSwatch1.SelectedColor = Color.FromArgb(255, baseColor.R, baseColor.G, baseColor.B);
        }

        private void EmitColorChangedEvent()
        {
            ColorChangedEventArgs args = new ColorChangedEventArgs();
            // The color is always reported at full brightness. Brightness changes are reported
            // only through BrightnessChanged. Subscribers receive a ColorChangedEventArgs typed as
            // EventArgs and must cast it to read SelectedColor.
            Color color = Utility.FromHsv(hueSaturationPicker1.Hue, hueSaturationPicker1.Saturation, 1.0);
            args.SelectedColor = color;
            this.ColorChanged?.Invoke(this, args);
        }

        #endregion
    }
}
