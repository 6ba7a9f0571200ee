/*
 * Combines a numeric temperature field, the circular TemperaturePicker, a brightness slider and a
 * colour swatch around one temperature and one brightness. A change in either temperature control
 * is copied to the other, the swatch is recoloured, and TemperatureChanged is raised with a
 * TemperatureChangedEventArgs. Slider changes update the swatch and raise BrightnessChanged. The
 * _inhibit flag stops a copied value from echoing back through the other control's own event.
 * Initialize pushes ranges, step and current values into the children, and a Temperature set from
 * outside reaches them only through it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// This is raised through an EventHandler&lt;EventArgs&gt; event, so subscribers must cast to
	/// read SelectedTemperature.
	/// </summary>
	public class TemperatureChangedEventArgs : EventArgs
	{
		public int SelectedTemperature { get; set; }
	}

	[ComVisible( false )]
	public class TemperaturePickerComposite : UserControl
	{
        private int _temperature = 0;
        /// <summary>
        /// Set while Initialize runs and while a handler copies a value between children. Child
        /// events raised in that time are ignored, so each user change produces one outer event.
        /// </summary>
        private bool _inhibit;
        private System.Windows.Forms.TableLayoutPanel tlpLayout;
        private System.Windows.Forms.TableLayoutPanel tlpBrightnessSwatch;
        private TemperatureValues temperatureValues1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private ColorSwatch colorSwatch1;
        private TemperaturePicker temperaturePicker1;
        private BrightnessSlider brightnessSlider1;

        #region Component Designer generated code

        /// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.tlpBrightnessSwatch = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.colorSwatch1 = new Quasario.Designer.Controls.ColorSwatch();
            this.temperatureValues1 = new Quasario.Designer.Controls.TemperatureValues();
            this.temperaturePicker1 = new Quasario.Designer.Controls.TemperaturePicker();
            this.brightnessSlider1 = new Quasario.Designer.Controls.BrightnessSlider();
            this.tlpLayout.SuspendLayout();
            this.tlpBrightnessSwatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpLayout
            // 
            this.tlpLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpLayout.ColumnCount = 1;
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.Controls.Add(this.tlpBrightnessSwatch, 0, 1);
            this.tlpLayout.Controls.Add(this.temperatureValues1, 0, 0);
            this.tlpLayout.Controls.Add(this.temperaturePicker1, 0, 2);
            this.tlpLayout.Location = new System.Drawing.Point(2, 2);
            this.tlpLayout.Margin = new System.Windows.Forms.Padding(2);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.RowCount = 3;
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.Size = new System.Drawing.Size(246, 322);
            this.tlpLayout.TabIndex = 3;
            // 
            // tlpBrightnessSwatch
            // 
            this.tlpBrightnessSwatch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpBrightnessSwatch.ColumnCount = 3;
            this.tlpBrightnessSwatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpBrightnessSwatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBrightnessSwatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpBrightnessSwatch.Controls.Add(this.pictureBox1, 0, 0);
            this.tlpBrightnessSwatch.Controls.Add(this.colorSwatch1, 2, 0);
            this.tlpBrightnessSwatch.Controls.Add(this.brightnessSlider1, 1, 0);
            this.tlpBrightnessSwatch.Location = new System.Drawing.Point(2, 34);
            this.tlpBrightnessSwatch.Margin = new System.Windows.Forms.Padding(2);
            this.tlpBrightnessSwatch.Name = "tlpBrightnessSwatch";
            this.tlpBrightnessSwatch.RowCount = 1;
            this.tlpBrightnessSwatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBrightnessSwatch.Size = new System.Drawing.Size(242, 44);
            this.tlpBrightnessSwatch.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Quasario.Designer.Controls.Properties.Resources.Brightness;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(39, 38);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // colorSwatch1
            // 
            this.colorSwatch1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.colorSwatch1.Location = new System.Drawing.Point(199, 2);
            this.colorSwatch1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.colorSwatch1.Name = "colorSwatch1";
            this.colorSwatch1.SelectedColor = System.Drawing.Color.Red;
            this.colorSwatch1.Size = new System.Drawing.Size(41, 40);
            this.colorSwatch1.TabIndex = 1;
            // 
            // temperatureValues1
            // 
            this.temperatureValues1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.temperatureValues1.Location = new System.Drawing.Point(3, 3);
            this.temperatureValues1.Name = "temperatureValues1";
            this.temperatureValues1.Size = new System.Drawing.Size(240, 26);
            this.temperatureValues1.TabIndex = 2;
            this.temperatureValues1.Temperature = 1200;
            this.temperatureValues1.TemperatureChanged += new System.EventHandler<System.EventArgs>(this.temperatureValues1_TemperatureChanged);
            // 
            // temperaturePicker1
            // 
            this.temperaturePicker1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.temperaturePicker1.Location = new System.Drawing.Point(10, 90);
            this.temperaturePicker1.Margin = new System.Windows.Forms.Padding(10);
            this.temperaturePicker1.Name = "temperaturePicker1";
            this.temperaturePicker1.Size = new System.Drawing.Size(226, 222);
            this.temperaturePicker1.TabIndex = 3;
            this.temperaturePicker1.Temperature = 1200;
            this.temperaturePicker1.TemperatureChanged += new System.EventHandler<System.EventArgs>(this.temperaturePicker1_TemperatureChanged);
            // 
            // brightnessSlider1
            // 
            this.brightnessSlider1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.brightnessSlider1.Brightness = 1;
            this.brightnessSlider1.Location = new System.Drawing.Point(47, 9);
            this.brightnessSlider1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.brightnessSlider1.Name = "brightnessSlider1";
            this.brightnessSlider1.Size = new System.Drawing.Size(148, 25);
            this.brightnessSlider1.TabIndex = 2;
            this.brightnessSlider1.BrightnessChanged += new System.EventHandler<System.EventArgs>(this.brightnessSlider1_BrightnessChanged);
            // 
            // TemperaturePickerComposite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpLayout);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "TemperaturePickerComposite";
            this.Size = new System.Drawing.Size(250, 327);
            this.tlpLayout.ResumeLayout(false);
            this.tlpBrightnessSwatch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		public bool IndeterminateSelection { get { return temperaturePicker1.IndeterminateSelection; } set { temperaturePicker1.IndeterminateSelection = value; } }
        public Color SelectedColor
		{
			get { return Utility.FromTemperature(_temperature, 1.0); }
		}
		public int Temperature
		{
			get { return _temperature; }
			set
			{
				// Only stores the value; the children and the swatch see it at the next
				// Initialize.
				if ( _temperature == value ) return;
				_temperature = value;
			}
		}
		
		private double _brightness = 1.0;
		private bool _enableBrightnessControl = true;
        public event EventHandler<EventArgs> TemperatureChanged;
        public event EventHandler<EventArgs> BrightnessChanged;

        public double Brightness
		{
			get { return _brightness; }
			set
			{
				if ( _brightness == value )
					return;				
				_brightness = value;
                // Mirrored into the slider because SetColorSwatch reads brightness from the
                // slider, not from _brightness.
                brightnessSlider1.Brightness = _brightness;
				SetColorSwatch();
			}
		}

		public bool EnableBrightnessControl
		{
			get { return _enableBrightnessControl; }
			set
			{
				if ( _enableBrightnessControl == value )
					return;
				_enableBrightnessControl = value;
				if (_enableBrightnessControl)
				{
                    brightnessSlider1.Enabled = true;
				}
				else
				{
					// Resets to full brightness and refreshes the swatch before the slider is
					// disabled.
					Brightness = 1;
                    brightnessSlider1.Enabled = false;
				}
			}
		}

        public TemperaturePickerComposite()
		{
			InitializeComponent();
		}

        void SetColorSwatch()
        {
            colorSwatch1.SelectedColor = Utility.FromTemperature(_temperature, brightnessSlider1.Brightness);
        }

        public void Initialize(int minTempAllowed, int maxTempAllowed, int tempStepSize)
        {
            _inhibit = true;
            // A zero or negative argument leaves that bound or step unchanged in both children.
            if(minTempAllowed > 0)
            {
                temperatureValues1.Minimum = minTempAllowed;
                temperaturePicker1.Minimum = minTempAllowed;
            }

            if (maxTempAllowed > 0)
            {
                temperatureValues1.Maximum = maxTempAllowed;
                temperaturePicker1.Maximum = maxTempAllowed;
            }
            
            if (tempStepSize > 0)
            {
                temperatureValues1.Increment = tempStepSize;
                temperaturePicker1.Increment = tempStepSize;
            }
           
            // The picker may adjust the stored value to its range. Reading it back and passing
            // that on keeps the field, the picker and _temperature equal.
            temperaturePicker1.Temperature = Temperature;
            _temperature = temperaturePicker1.Temperature;
            temperatureValues1.Temperature = _temperature;
            brightnessSlider1.Brightness = _brightness;
            SetColorSwatch();

            _inhibit = false;
        }

        void EmitTemperatureChangedEvent(int newTemp)
        {
            var args = new TemperatureChangedEventArgs();
            args.SelectedTemperature = newTemp;
            TemperatureChanged?.Invoke(this, args);
        }

        private void temperatureValues1_TemperatureChanged(object sender, EventArgs e)
        {
            if (!_inhibit)
            {
                _inhibit = true;

                // The field's value is written into the picker, and the picker's
                // TemperatureChanged then returns early because _inhibit is set.
                _temperature = temperatureValues1.Temperature;
                temperaturePicker1.Temperature = _temperature;
                
                SetColorSwatch();
                EmitTemperatureChangedEvent(_temperature);
                _inhibit = false;
            }
        }

        private void temperaturePicker1_TemperatureChanged(object sender, EventArgs e)
        {
            if (!_inhibit)
            {
                _inhibit = true;

                // Mirrors the numeric-field handler in the other direction.
                _temperature = temperaturePicker1.Temperature;
                temperatureValues1.Temperature = _temperature;

                SetColorSwatch();
                EmitTemperatureChangedEvent(_temperature);
                _inhibit = false;
            }
        }

        private void brightnessSlider1_BrightnessChanged(object sender, EventArgs e)
        {
            if (!_inhibit)
            {
                _inhibit = true;

                _brightness = brightnessSlider1.Brightness;
                SetColorSwatch();

                // Passes the slider's EventArgs on unchanged.
                BrightnessChanged?.Invoke(this, e);
                _inhibit = false;
            }
        }
    }
}
