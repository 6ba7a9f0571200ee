/*
 * Three image buttons that each load their normal, hot, pressed and disabled pictures from PNG
 * resources embedded in the assembly when constructed. Each button uses one naming pattern: a base
 * name for the normal picture, and the suffixes _2, _3 and _4 for the hot, pressed and disabled
 * pictures.
 */
using Quasario.Designer.Controls;

namespace av_gen.Wizard
{
	/// <summary>
	/// A button for command icon.
	/// </summary>
	public class CommandButton : ImageButton
	{
		public CommandButton()
		{
			// The resource is looked up in the assembly of the runtime type, so a subclass defined
			// in another assembly would search that assembly instead. The streams are left open
			// because an image made by Image.FromStream keeps reading from its stream for as long
			// as the image lives.
			this.NormalImage = System.Drawing.Image.FromStream( this.GetType().Assembly.GetManifestResourceStream("av_gen.Images.btn_macro_command.png") );
			this.HotImage = System.Drawing.Image.FromStream( this.GetType().Assembly.GetManifestResourceStream("av_gen.Images.btn_macro_command_2.png") );
			this.PressedImage = System.Drawing.Image.FromStream( this.GetType().Assembly.GetManifestResourceStream("av_gen.Images.btn_macro_command_3.png") );
			this.DisabledImage = System.Drawing.Image.FromStream( this.GetType().Assembly.GetManifestResourceStream("av_gen.Images.btn_macro_command_4.png") );
		}
	}

	/// <summary>
	/// A button for delay icon.
	/// </summary>
	public class DelayButton : ImageButton
	{
		public DelayButton()
		{
			// Same naming pattern as CommandButton, using the delay base name.
			this.NormalImage = System.Drawing.Image.FromStream( this.GetType().Assembly.GetManifestResourceStream("av_gen.Images.btn_macro_delay.png") );
			this.HotImage = System.Drawing.Image.FromStream( this.GetType().Assembly.GetManifestResourceStream("av_gen.Images.btn_macro_delay_2.png") );
			this.PressedImage = System.Drawing.Image.FromStream( this.GetType().Assembly.GetManifestResourceStream("av_gen.Images.btn_macro_delay_3.png") );
			this.DisabledImage = System.Drawing.Image.FromStream( this.GetType().Assembly.GetManifestResourceStream("av_gen.Images.btn_macro_delay_4.png") );
		}
	}


	/// <summary>
	/// A button for digit icon.
	/// </summary>
	public class DigitButton : ImageButton
	{
		public DigitButton()
		{
			this.NormalImage = System.Drawing.Image.FromStream( this.GetType().Assembly.GetManifestResourceStream("av_gen.Images.btn_macro_digit.png") );
			this.HotImage = System.Drawing.Image.FromStream( this.GetType().Assembly.GetManifestResourceStream("av_gen.Images.btn_macro_digit_2.png") );
			this.PressedImage = System.Drawing.Image.FromStream( this.GetType().Assembly.GetManifestResourceStream("av_gen.Images.btn_macro_digit_3.png") );
			this.DisabledImage = System.Drawing.Image.FromStream( this.GetType().Assembly.GetManifestResourceStream("av_gen.Images.btn_macro_digit_4.png") );
		}
	}
}
