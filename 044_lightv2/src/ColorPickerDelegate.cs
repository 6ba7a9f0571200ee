// The colour dialog of a light, which can follow the light and change it while it is open.
using System;
using System.Windows.Forms;
using lighting_common;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace light_v2
{
    /// <summary>
    /// ShowDialog opens the colour dialog on the light's current colour and brightness. With
    /// LiveUpdates each change made in the dialog goes to the light at once; without, the colour
    /// picked goes when the dialog is closed with OK. While it is open, UpdateColor and
    /// UpdateBrightness bring the dialog in step with the light.
    /// </summary>
    public class ColorPickerDelegate
    {
        private readonly Driver m_driver;
        private CustomColorDialog m_dialog;
        private bool m_updating;

        public ColorPickerDelegate(Driver driver)
        {
            m_driver = driver;
        }

        public bool LiveUpdates { get; set; }

        public DialogResult ShowDialog()
        {
            LightColor color = m_driver.LightColor;
            using (m_dialog = new CustomColorDialog())
            {
                m_dialog.MinTemperature = color.TemperatureMin;
                m_dialog.MaxTemperature = color.TemperatureMax;
                if (color.Supported && !color.SupportsTemperature)
                    m_dialog.ColorModesAllowed = CustomColorDialog.AllowedColorModes.Color;
                else if (color.SupportsTemperature && !color.Supported)
                    m_dialog.ColorModesAllowed = CustomColorDialog.AllowedColorModes.Temperature;
                m_dialog.ColorModeSelected = (C4ColorMode)color.CurrentMode == C4ColorMode.CCT || !color.Supported
                    ? CustomColorDialog.ColorMode.Temperature : CustomColorDialog.ColorMode.Color;
                m_dialog.ColorSelection = color.Current;
                if (color.TargetCCT > 0)
                    m_dialog.Temperature = color.TargetCCT;
                m_dialog.EnableBrightnessControl = m_driver.LightBrightness.Dimmer;
                UpdateBrightness();
                m_dialog.ColorChanged += OnDialogColorChanged;
                m_dialog.TemperatureChanged += OnDialogTemperatureChanged;
                m_dialog.BrightnessChanged += OnDialogBrightnessChanged;

                DialogResult result = m_dialog.ShowDialog();
                if (result == DialogResult.OK && !LiveUpdates)
                {
                    if (m_dialog.ColorModeSelected == CustomColorDialog.ColorMode.Temperature)
                        color.SetTarget(m_dialog.Temperature, -1);
                    else
                        color.SetTarget(new C4Color(m_dialog.ColorSelection, C4ColorMode.XY), -1);
                    SendBrightness();
                }
                m_dialog = null;
                return result;
            }
        }

        /// <summary>
        /// The dialog's brightness (0 to 1) follows the light's current level (0 to 100).
        /// </summary>
        public void UpdateBrightness()
        {
            if (m_dialog == null)
                return;
            m_updating = true;
            m_dialog.Brightness = (double)m_driver.LightBrightness.Current / 100d;
            m_updating = false;
        }

        public void UpdateColor()
        {
            if (m_dialog == null)
                return;
            m_updating = true;
            m_dialog.ColorSelection = m_driver.LightColor.Current;
            m_dialog.UpdateColor();
            m_updating = false;
        }

        private void OnDialogColorChanged(object sender, EventArgs e)
        {
            if (m_updating || !LiveUpdates)
                return;
            ColorChangedEventArgs args = e as ColorChangedEventArgs;
            if (args != null)
                m_driver.LightColor.SetTarget(new C4Color(args.SelectedColor, C4ColorMode.XY), -1);
        }

        private void OnDialogTemperatureChanged(object sender, EventArgs e)
        {
            if (!m_updating && LiveUpdates)
                m_driver.LightColor.SetTarget(m_dialog.Temperature, -1);
        }

        private void OnDialogBrightnessChanged(object sender, EventArgs e)
        {
            if (!m_updating && LiveUpdates)
                SendBrightness();
        }

        private void SendBrightness()
        {
            if (m_driver.LightBrightness.Dimmer)
                m_driver.LightBrightness.SetTarget((float)Math.Round(m_dialog.Brightness * 100d), -1);
        }
    }
}
