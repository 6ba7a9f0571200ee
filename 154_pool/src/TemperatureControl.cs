/*
 * A set point editor in which the up and down buttons move the shown value by Step between the
 * minimum and maximum. Each click restarts a 750 ms timer, so TemperatureChanged fires once after
 * the clicks stop. The label text is the only store of the value, with "--" meaning none.
 */
using System;
using System.Windows.Forms;

namespace pool
{
    public partial class TemperatureControl : UserControl
    {
        public delegate void TemperatureChangedHandler(int temperature);
        public event TemperatureChangedHandler TemperatureChanged;
        /// <summary>
        /// The setters store values as given, without checking bounds against each other or
        /// re-checking the shown value.
        /// </summary>
        private int m_mintemp = 0;
        private int m_maxtemp = 150;
        private int m_step = 1;
        public int Step
        {
            get
            {
                return m_step;
            }
            set
            {
                m_step = value;
            }
        }

        public int MinimumTemperature
        {
            get
            {
                return m_mintemp;
            }

            set
            {
                m_mintemp = value;
            }
        }

        public int MaximumTemperature
        {
            get
            {
                return m_maxtemp;
            }

            set
            {
                m_maxtemp = value;
            }
        }

        public int CurrentTemperature
        {
            get
            {
                if (!string.IsNullOrEmpty(temperatureLabel.Text) & !temperatureLabel.Text.Equals("--"))
                {
                    return Convert.ToInt32(temperatureLabel.Text);
                }
                return -1;
            }
            set
            {
                // Out-of-range values show "--" instead of being clamped: with bounds 0 and 150,
                // 160 shows "--" and 80 shows "80". No event is raised.
                if (value < m_mintemp)
                {
                    temperatureLabel.Text = "--";
                    return;
                }
                if (value > m_maxtemp)
                {
                    temperatureLabel.Text = "--";
                    return;
                }
                if (m_mintemp <= value & m_maxtemp >= value)
                {
                    temperatureLabel.Text = value.ToString();
                }
            }
        }

        public string TemperatureLabel
        {
            set
            {
                groupBox1.Text = value;
            }
        }

        protected void OnTemperatureChanged(int temperature)
        {
            if (TemperatureChanged != null)
            {
                TemperatureChanged(temperature);
            }
        }

        public TemperatureControl()
        {
            InitializeComponent();
        }

        public void IncrementTemperature()
        {
            IncrementTemperature(m_step);
        }

        public void IncrementTemperature(int step)
        {
            // A "--" or unparsable label counts as the minimum, so the first click shows minimum
            // plus step: with minimum 60 and step 1, that is 61.
            int temp = 0;
            if (temperatureLabel.Text.Equals("--"))
            {
                temp = m_mintemp;
            }
            else
            {
                try
                {
                    temp = Convert.ToInt32(temperatureLabel.Text);
                }
                catch
                {
                    temp = m_mintemp;
                }
            }

            // A step past the maximum leaves the value unchanged, but the timer still restarts, so
            // the same value is reported again.
            if (temp + step <= m_maxtemp)
            {
                temperatureLabel.Text = (temp + step).ToString();
            }
            clickTimer.Stop();
            clickTimer.Start();
        }

        public void DecrementTemperature()
        {
            DecrementTemperature(m_step);
        }

        public void DecrementTemperature(int step)
        {
            int temp = 0;
            // Mirrors the increment, starting from the maximum.
            if (temperatureLabel.Text.Equals("--"))
            {
                temp = m_maxtemp;
            }
            else
            {
                try
                {
                    temp = Convert.ToInt32(temperatureLabel.Text);
                }
                catch
                {
                    temp = m_maxtemp;
                }
            }

            if (temp - step >= m_mintemp)
            {
                temperatureLabel.Text = (temp - step).ToString();
            }
            clickTimer.Stop();
            clickTimer.Start();
        }

        private void increaseButton_Click(object sender, EventArgs e)
        {
            IncrementTemperature();
        }

        private void decreaseButton_Click(object sender, EventArgs e)
        {
            DecrementTemperature();
        }

        private void clickTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes one tick per run of clicks. The event carries -1 when the label
            // shows "--".
            clickTimer.Stop();
            OnTemperatureChanged(CurrentTemperature);
        }
    }
}
