// The mode of the programming/connections item control.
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
