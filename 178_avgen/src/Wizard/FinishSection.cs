/*
 * Final wizard section that only sets the embedded image resources for its background and menu
 * button. It returns no first or next page and does nothing before a page is shown, so it adds no
 * pages of its own.
 */
using System.Windows.Forms;

using Quasario;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Common.Driver;


namespace av_gen.Wizard
{
	/// <summary>
	/// Summary description for FinishSection.
	/// </summary>
	public class FinishSection : WizardSection
	{
		private Driver Driver;
		public FinishSection(WizardForm wizard,Driver driver):base(wizard,true,true)
		{
			Driver = driver;
			
			BackgroundImage = "av_gen.Images.background_finish.png";
			ButtonNormalImage = "av_gen.Images.mainmenu_finish.png";
			ButtonHotImage = "av_gen.Images.mainmenu_finish_2.png";
			ButtonPressedImage = "av_gen.Images.mainmenu_finish_3.png";
			ButtonCheckedImage = "av_gen.Images.mainmenu_finish_4.png";
			ButtonDisabledImage = "av_gen.Images.mainmenu_finish_5.png";
		}

		public override void OnBeforePageDisplayed(WizardPage page)
		{
		}

		protected override WizardPage OnGetFirstPage()
		{
			return null;
		}

		protected override WizardPage OnGetNextPage(WizardPage currentPage)
		{
			return null;
		}
	}
}
