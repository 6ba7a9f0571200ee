// The ControllerAmp copy of C4Button and its style enums, which the amplifier commands page names.
namespace Quasario.Common.Driver.ControllerAmp
{
	public enum C4Style { BUTTON, RADIO, CHECK_BUTTON };
	public enum C4ButtonState { NORMAL, HOVER, DEPRESS, CHECKED, DISABLED };

	/// <summary>
	/// The image radio button of Quasario.Common.Driver, with Style and State in this
	/// namespace's enums (same members, same order).
	/// </summary>
	public class C4Button : Quasario.Common.Driver.C4Button
	{
		public new C4Style Style
		{
			get { return (C4Style)base.Style; }
			set { base.Style = (Quasario.Common.Driver.C4Style)value; }
		}

		public new C4ButtonState State
		{
			get { return (C4ButtonState)base.State; }
			set { base.State = (Quasario.Common.Driver.C4ButtonState)value; }
		}
	}
}
