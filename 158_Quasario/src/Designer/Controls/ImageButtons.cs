/*
 * Defines ten ImageButton subclasses, one per wizard action, whose only work is to fill
 * ImageButton's four state images from PNG resources embedded in the assembly. Each constructor
 * runs the base constructor first and then assigns NormalImage, HotImage, PressedImage and
 * DisabledImage. The four resource names share a stem and differ only by suffix: none for normal,
 * _2 for hot, _3 for pressed and _4 for disabled. No state is shared between instances, so every
 * new button decodes its own four images. How and when each image is drawn is left to ImageButton.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// Close glyph set, stem btn_close; the same four-state pattern repeats in every class below.
	/// </summary>
	public class SystemCloseButton : ImageButton
	{
		public SystemCloseButton(): base()
		{
			// GetType() resolves to the runtime type, so a subclass declared in another assembly
			// would look these names up in its own manifest instead of this one.
			NormalImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_close.png"));
			// A missing or misspelled name makes GetManifestResourceStream return null, and
			// Image.FromStream then throws, so the constructor fails instead of leaving a state
			// blank.
			HotImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_close_2.png"));
			PressedImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_close_3.png"));
			// The streams are never closed here; the decoded images need their streams for as long
			// as they are drawn, so wrapping these calls in using blocks would break later
			// painting.
			DisabledImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_close_4.png"));
		}
	}

	/// <summary>
	/// Stem btn_next; the images are assigned after base() has run, so they replace whatever the
	/// base constructor set.
	/// </summary>
	public class NextButton : ImageButton
	{
		public NextButton() : base()
		{
			NormalImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_next.png"));
			HotImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_next_2.png"));
			PressedImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_next_3.png"));
			DisabledImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_next_4.png"));
		}
	}

	/// <summary>
	/// Stem btn_finish, with the same suffix order for the four states.
	/// </summary>
	public class FinishButton : ImageButton
	{
		public FinishButton() : base()
		{
			NormalImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_finish.png"));
			HotImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_finish_2.png"));
			PressedImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_finish_3.png"));
			DisabledImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_finish_4.png"));
		}
	}

	/// <summary>
	/// Stem btn_back; changing a suffix here swaps which picture shows in which state.
	/// </summary>
	public class BackButton : ImageButton
	{
		public BackButton() : base()
		{
			NormalImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_back.png"));
			HotImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_back_2.png"));
			PressedImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_back_3.png"));
			DisabledImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_back_4.png"));
		}
	}

	/// <summary>
	/// Stem btn_ok; WizardDialog creates this type for its OK button and then assigns images from
	/// its own resources over these.
	/// </summary>
	public class OKButton : ImageButton
	{
		public OKButton() : base()
		{
			NormalImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_ok.png"));
			HotImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_ok_2.png"));
			PressedImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_ok_3.png"));
			DisabledImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_ok_4.png"));
		}
	}

	/// <summary>
	/// Stem btn_cancel; WizardDialog also overrides these four images from its form resources after
	/// construction.
	/// </summary>
	public class CancelButton : ImageButton
	{
		public CancelButton() : base()
		{
			NormalImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_cancel.png"));
			HotImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_cancel_2.png"));
			PressedImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_cancel_3.png"));
			DisabledImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_cancel_4.png"));
		}
	}

	/// <summary>
	/// Stem btn_arrow_add, a different image set from AddButton's btn_add stem.
	/// </summary>
	public class ArrowAddButton : ImageButton
	{
		public ArrowAddButton() : base()
		{
			NormalImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_arrow_add.png"));
			HotImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_arrow_add_2.png"));
			PressedImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_arrow_add_3.png"));
			DisabledImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_arrow_add_4.png"));
		}
	}

	/// <summary>
	/// Stem btn_add, the plain add glyph set.
	/// </summary>
	public class AddButton : ImageButton
	{
		public AddButton() : base()
		{
			NormalImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_add.png"));
			HotImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_add_2.png"));
			PressedImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_add_3.png"));
			DisabledImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_add_4.png"));
		}
	}

	/// <summary>
	/// Stem btn_delete, with the same four states.
	/// </summary>
	public class DeleteButton : ImageButton
	{
		public DeleteButton() : base()
		{
			NormalImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_delete.png"));
			HotImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_delete_2.png"));
			PressedImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_delete_3.png"));
			DisabledImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_delete_4.png"));
		}
	}
	/// <summary>
	/// Stem btn_edit, the last set, following the same name pattern.
	/// </summary>
	public class EditButton : ImageButton
	{
		public EditButton() : base()
		{
			NormalImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_edit.png"));
			HotImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_edit_2.png"));
			PressedImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_edit_3.png"));
			DisabledImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Wizard.Images.btn_edit_4.png"));
		}
	}
}
