/*
 * Wraps a NumericUpDown so a temperature can be typed or stepped. Minimum, Maximum, Increment and
 * Temperature are held in public fields and copied into the control's matching properties and
 * Value. Temperature is clamped to the bounds and raises TemperatureChanged. Edits in the control
 * come back through txtTemperature_ValueChanged, where _inhibitRecurse stops the value being
 * written back. The bound setters keep Minimum no greater than Maximum and pull Temperature
 * inside, but writing the public fields directly skips all of this.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Quasario.Designer.Controls
{
    public partial class TemperatureValues : UserControl
    {
        /// <summary>
        /// True while a value is moving between Temperature and the NumericUpDown in either
        /// direction.
        /// </summary>
        private bool _inhibitRecurse;

        public int _allowedTemperatureMin = 1200;
        public int _allowedTemperatureMax = 10000;
        public int _allowedTemperatureStep = 10;
        public int _temperature;

        public event EventHandler<EventArgs> TemperatureChanged;

        public int Increment
        {
            get { return _allowedTemperatureStep; }
            set
            {
                if (_allowedTemperatureStep == value)
                    return;
                _allowedTemperatureStep = value;
                // The arrows step by the same amount; then the value, Maximum and Minimum are
                // re-rounded, in that order.
                txtTemperature.Increment = (Decimal)_allowedTemperatureStep;
                Temperature = roundToStepSize(Temperature);
                Maximum = roundToStepSize(Maximum);
                Minimum = roundToStepSize(Minimum);
            }
        }

        public int Minimum
        {
            get { return _allowedTemperatureMin; }
            set
            {

                if (_allowedTemperatureMin == value)
                    return;
                // The 1200 floor is itself rounded here, so with step 500 the minimum becomes
                // 1000.
                if (value < 1200)
                    _allowedTemperatureMin = roundToStepSize(1200);

                else
                    _allowedTemperatureMin = roundToStepSize(value);

                // Keeps Minimum <= Maximum by raising Maximum.
                if (_allowedTemperatureMin > Maximum)
                    Maximum = _allowedTemperatureMin;


                // Set before the check below; if the control pulls its Value up, its ValueChanged
                // handler may already have moved Temperature.
                txtTemperature.Minimum = (Decimal)_allowedTemperatureMin;
                if (_temperature < _allowedTemperatureMin)
                    Temperature = _allowedTemperatureMin;


            }
        }

        public int Maximum
        {
            get { return _allowedTemperatureMax; }
            set
            {
                if (_allowedTemperatureMax == value)
                    return;

                if (value > 10000)
                    _allowedTemperatureMax = roundToStepSize(10000);

                else
                    _allowedTemperatureMax = roundToStepSize(value);

                if (_allowedTemperatureMax < Minimum)
                    Minimum = _allowedTemperatureMax;


                txtTemperature.Maximum = (Decimal)_allowedTemperatureMax;
                if (_temperature > _allowedTemperatureMax)
                    Temperature = _allowedTemperatureMax;

                 

            }
        }

        public int Temperature
        {
            get
            {
                return _temperature;
            }
            set
            {

                if (_temperature == value)
                    return;

                _temperature = Utility.Constrain(value, _allowedTemperatureMin, _allowedTemperatureMax);

                // When the NumericUpDown started the change, the value is not written back. When
                // code started it, writing Value raises ValueChanged, whose handler re-enters this
                // setter and stops at the equality check.
                if (!_inhibitRecurse)
                {
                    _inhibitRecurse = true;
                    txtTemperature.Value = _temperature;
                    _inhibitRecurse = false;
                }
                TemperatureChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public Color SelectedColor
        {
            get { return Utility.FromTemperature(_temperature, 1.0); }
        }

        public TemperatureValues()
        {
            InitializeComponent();

            // Raises TemperatureChanged once, before any subscriber exists.
            Temperature = 1200;
        }

        private void txtTemperature_ValueChanged(object sender, EventArgs e)
        {

            // The flag is cleared below whether or not this call set it.
            if (!_inhibitRecurse)
            {
                _inhibitRecurse = true;
            } 
            // Value is a decimal, and the cast drops any fraction.
            Temperature = (int)txtTemperature.Value;
            _inhibitRecurse = false;
        }

        int roundToStepSize(int toRound)
        {
            return Convert.ToInt32(Math.Round(Convert.ToDouble(toRound) / Increment, MidpointRounding.AwayFromZero) * Increment);
        }
        
    }
}
