// Missing from the repository: the mode of the programming/connections item control, written
// from SetSystemItemHandler and the users in 029_QuasarioDesignerDetectiveSuite and
// 120_QuasarioDesignerDesign.
namespace Quasario.Designer.Controls
{
	public enum DSControlType
	{
		Programming,
		Connections,

		DSCONTROLTYPE_COMPOSER = Programming,
		DSCONTROLTYPE_DETAIL_PROGRAMMING = Programming,
	}
}
