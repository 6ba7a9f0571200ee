/*
 * Holds one panel lighting module's circuit number, wattage figures and arc-fault and bound flags
 * as plain values. Each property reads or writes its backing field directly, with no checks or
 * derived values, so nothing ties the allowed and available figures together.
 */
namespace Quasario.Common.Driver.PanelLighting
{
	public class Module
	{
		int circuit_;
		int currentWatts_;
		int allowedWatts_;
		int allowedDimmingWatts_;
		int availableWatts_;
		int availableDimmingWatts_;
		bool arcFault_;
		bool bound_;

		/// <summary>
		/// Leaves every count at zero and both flags false.
		/// </summary>
		public Module()
		{
		}

		/// <summary>
		/// Copies all eight fields, so the new instance shares no state with the source; a null
		/// module throws NullReferenceException at the first field read.
		/// </summary>
		public Module(Module module)
		{
			circuit_ = module.circuit_;
			currentWatts_ = module.currentWatts_;
			allowedWatts_ = module.allowedWatts_;
			allowedDimmingWatts_ = module.allowedDimmingWatts_;
			availableWatts_ = module.availableWatts_;
			availableDimmingWatts_ = module.availableDimmingWatts_;
			arcFault_ = module.arcFault_;
			bound_ = module.bound_;
		}

		public int Circuit
		{
			get
			{
				return circuit_;
			}

			set
			{
				circuit_ = value;
			}
		}
		public int CurrentWatts
		{
			get
			{
				return currentWatts_;
			}

			set
			{
				currentWatts_ = value;
			}
		}
		public int AllowedWatts
		{
			get
			{
				return allowedWatts_;
			}

			set
			{
				allowedWatts_ = value;
			}
		}
		public int AllowedDimmingWatts
		{
			get
			{
				return allowedDimmingWatts_;
			}

			set
			{
				allowedDimmingWatts_ = value;
			}
		}
		public int AvailableWatts
		{
			get
			{
				return availableWatts_;
			}

			set
			{
				availableWatts_ = value;
			}
		}
		public int AvailableDimmingWatts
		{
			get
			{
				return availableDimmingWatts_;
			}

			set
			{
				availableDimmingWatts_ = value;
			}
		}

		public bool ArcFault
		{
			get
			{
				return arcFault_;
			}

			set
			{
				arcFault_ = value;
			}
		}
		public bool Bound
		{
			get
			{
				return bound_;
			}

			set
			{
				bound_ = value;
			}
		}
	};
}
