// The driver's Conditionals/Loops page: an empty page of the shared base control (the part ships
// no conditions of its own).
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace thermostat_gen
{
	public class ConditionalsControl : BaseConditionalsControl
	{
		public ConditionalsControl(Driver driver, CodeItemType type) : base(type)
		{
		}
	}
}
