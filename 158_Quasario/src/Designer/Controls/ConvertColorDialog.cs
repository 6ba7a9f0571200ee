/*
 * Collects red, green and blue values and, on Convert, turns them into ResultColor and a
 * Brightness that the caller reads after ShowDialog returns OK. OnLoad binds the type combo to a
 * one-member enum and disables it, so RGB is the only conversion path.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using lighting_common;

namespace Quasario.Designer.Controls
{
    public partial class ConvertColorDialog : Form
    {
        public double Brightness { get; private set; }

        private string _linkTextURL = "https://lighting-help.example/colorspaces";

        public C4Color ResultColor { get; private set; } = new C4Color();

        public ConvertColorDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            cbColorType.DataSource = Enum.GetValues(typeof(ColorType));
            cbColorType.Enabled = false;
        }

        private void dealerPortalLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(_linkTextURL);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // On cancel, ResultColor stays a new C4Color and Brightness stays at 0.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnConvert_Click(object sender, EventArgs e)
        {
            // Index 0 is RGB because the combo is bound in enum order.
            if (cbColorType.SelectedIndex == Convert.ToInt32(ColorType.RGB))
            {
                convertFromRGB();
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void convertFromRGB()
        {
            ResultColor.fromRGB(rgbValues.Red, rgbValues.Green, rgbValues.Blue, 255d);
            double hue, saturation, value;
            C4Color.getHSVFromRGB(rgbValues.Red, rgbValues.Green, rgbValues.Blue, 255d, out hue, out saturation, out value);
            // Scales the HSV value by 0.01, so a value of 100 gives a Brightness of 1.0.
            Brightness = value * 0.01;
        }

        public enum ColorType
        {
            [Description("RGB")]
            RGB = 0,
        }
    }
}
