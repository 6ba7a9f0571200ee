/*
 * Turns a chosen backlight color into a designer command: picking a new color or clicking the
 * radio button builds a SET_BACKLIGHT_COLOR command from the swatch color and raises
 * CodeItemChanged with a readable description and the command data.
 */
using System;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Lighting;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace quasario_wired_keypad
{
	public partial class CommandsControl : UserControl, ICodeItemControl
	{
		private Driver m_driver;
		public event CodeItemChangedEventHandler CodeItemChanged;

		public CommandsControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
			m_driver.GetProperties();
		}

		private void colorSelectBox_Click ( object sender, EventArgs e )
		{
			System.Drawing.Color initialColor = colorSelectBox.BackColor;
			System.Drawing.Color newColor = Utility.getNewColor ( initialColor );
			if ( newColor != initialColor )
			{
				// If the color changed, send the command immediately.
				colorSelectBox.BackColor = newColor;
				// Reuses the radio-button handler so a new color is emitted at once; that handler
				// ignores its sender and event arguments.
				backlightRB_Click ( null, null );
			}
		}

		private void backlightRB_Click ( object sender, EventArgs e )
		{
			System.Drawing.Color color = colorSelectBox.BackColor;
			DriverCommand backlightCommand = new DriverCommand ( "SET_BACKLIGHT_COLOR" );
			backlightCommand.AddStaticParameter ( "COLOR", Utility.colorToString ( color ) );

			string programmingDescription = "Set backlight color on NAME to ";
			// Named colors are described by name, for example Red; any other color falls back to
			// Utility.colorToString.
			if ( color.IsKnownColor )
				programmingDescription += color.ToKnownColor ().ToString ();
			else
				programmingDescription += Utility.colorToString ( color );
				
			// The event is null when nothing has subscribed, so it is raised only when a listener
			// exists.
			if ( CodeItemChanged != null ) 
				CodeItemChanged ( CodeItemType.Command, programmingDescription, backlightCommand.Data );
		}
	}
}
