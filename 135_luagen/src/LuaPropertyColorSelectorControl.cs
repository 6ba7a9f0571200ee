/*
 * Edits a colour property stored as an "R,G,B" string of three integers in the range 0–255,
 * showing it as the back colour of a pick button and in three read-only text boxes. Values are
 * displayed by passing the property's CurrentValue to SetColorValues. They are saved by
 * UpdatePropertyValue, which reads the button's BackColor, so between display and save the button
 * colour holds the value. A click opens a picker through Utility.getNewColor and marks the control
 * dirty only when the colour changes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Client.Logger;

namespace lua_gen
{
	public partial class LuaPropertyColorSelectorControl : LuaPropertyControl
	{
        private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private PropertyLuaColorSelector m_propertyColorSelector;
		
		public LuaPropertyColorSelectorControl(PropertyLuaColorSelector propertyColorSelector) : base(propertyColorSelector)
		{
			InitializeComponent();
			m_propertyColorSelector = propertyColorSelector;

			// Read-only properties still show their colour, but the picker cannot be opened.
			m_LEDColorPickButton.Enabled = !m_propertyColorSelector.IsReadOnly;

			DisplayPropertyValue();
		}

		public void SetValue(string value)
		{
			m_propertyColorSelector.CurrentValue = value;
			DisplayPropertyValue();
		}

		private System.Drawing.Color GetColor(string rgbColor)
		{
            int R = -1;
            int G = -1;
            int B = -1;

            if ( string.IsNullOrEmpty(rgbColor) )
            {
                log.Error("method GetColor, rgbColor property is null or empty!");
                return System.Drawing.Color.Empty;
            }

            // Parts after the third are ignored, so "10,20,30,40" yields (10,20,30).
            string[] numbers = rgbColor.Split(',');
            if (numbers.Length < 3)
            {
                log.Error("method GetColor, rgbColor property doesn't have 3 colours defined!");
                return System.Drawing.Color.Empty;
            }

            // Every part must parse and lie within 0–255: "255,128,0" gives R=255, G=128, B=0,
            // while "256,0,0" or "a,0,0" is logged and returns Color.Empty.
            if ( ! int.TryParse(numbers[0], out R) 
                || ! int.TryParse(numbers[1], out G) 
                || ! int.TryParse(numbers[2], out B)
                || R > 255 || R < 0 || G > 255 || G < 0 || B > 255 || B < 0)
            {
                log.Error("method GetColor, rgbColor parsing failed or the colors are not in 0-255 range, " + "rgbColor: '" + rgbColor + "'! ");
                return System.Drawing.Color.Empty;
            }

			return System.Drawing.Color.FromArgb(R, G, B);
		}

		private void SetColorValues(System.Drawing.Color color)
		{
			m_LEDColorPickButton.BackColor = color;

			// Going through GetColorString makes the text boxes show exactly the digits
			// UpdatePropertyValue will save.
			string[] rgbStrings = GetColorString(color).Split(',');

			m_textBoxRed.Text = rgbStrings[0];
			m_textBoxGreen.Text = rgbStrings[1];
			m_textBoxBlue.Text = rgbStrings[2];

		}
		
		/// <summary>
		/// Shows the raw string even when it does not parse: the button gets Color.Empty, but the
		/// boxes still show the original parts and missing parts become empty, so "12" shows 12,
		/// blank, blank.
		/// </summary>
		private void SetColorValues(string rgbColor)
		{
			m_LEDColorPickButton.BackColor = GetColor(rgbColor);

			string[] rgbStrings = (rgbColor ?? string.Empty).Split(',');

			m_textBoxRed.Text = rgbStrings[0];
			m_textBoxGreen.Text = rgbStrings.Length > 1 ? rgbStrings[1] : string.Empty;
			m_textBoxBlue.Text = rgbStrings.Length > 2 ? rgbStrings[2] : string.Empty;
		}

		private string GetColorString(System.Drawing.Color color)
		{
			return color.R + "," + color.G + "," + color.B;
		}
		
		protected override void DisplayPropertyValue()
		{
			// The null check makes any call made before the constructor assigns the field do
			// nothing.
			if( m_propertyColorSelector != null)
			{
				SetColorValues(m_propertyColorSelector.CurrentValue);

				base.DisplayPropertyValue();
			}
		}

		protected override void UpdatePropertyValue()
		{
			// A button left at Color.Empty is saved as "0,0,0", because Empty's channels read as
			// zero.
			m_propertyColorSelector.CurrentValue = GetColorString(m_LEDColorPickButton.BackColor);

			base.UpdatePropertyValue();
		}

		private void LEDColorPickButton_Click(object sender, EventArgs e)
		{
			System.Drawing.Color colorBefore = GetColor(m_propertyColorSelector.PropertyValue);
	
			System.Drawing.Color color = Utility.getNewColor(colorBefore);

			// Closing the picker on the same colour changes nothing and leaves IsDirty as it was.
			if( color != colorBefore )
			{
				IsDirty = true;
				SetColorValues(color);
			}
		}
	}
}
