// The pages this driver has: its ControlControl is null (the amplifier has no Control page), so it
// says so to the views, which ask HasControl before CreateControl.
using Quasario.Designer.Interfaces;

namespace quasario_esstrmspkr5
{
    public partial class Driver
    {
        public override bool HasControl(DriverControlType controlType)
        {
            return controlType != DriverControlType.Control && base.HasControl(controlType);
        }
    }
}
