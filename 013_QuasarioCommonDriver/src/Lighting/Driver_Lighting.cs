using System.Drawing;

using Quasario.Client;

namespace Quasario.Common.Driver.Lighting
{
    /// <summary>
    /// Identifies the type of energy data being reported for Lighting Devices.
    /// </summary>
    public enum EnergyData
    {
        /// <summary>
        /// Total number of minutes this device has been on.
        /// </summary>
        MINUTES_ON = 0,

        /// <summary>
        /// Total number of minutes this device has been on today
        /// </summary>
        MINUTES_ON_TODAY,

        /// <summary>
        /// Total number of minutes this device has been off
        /// </summary>
        MINUTES_OFF,

        /// <summary>
        /// The current power in use.
        /// </summary>
        CURRENT_POWER,

        /// <summary>
        /// The total energy in kilowatt hours consumed to date.
        /// </summary>
        ENERGY_USED,

        /// <summary>
        /// The total energy in kilowatt hours consumed today.
        /// </summary>
        ENERGY_USED_TODAY,

        // Names the lighting parts use for the same readings.
        MinutesOn = MINUTES_ON,
        TOTAL_TIME = MINUTES_ON,
        MinutesOnToday = MINUTES_ON_TODAY,
        DAILY_TIME = MINUTES_ON_TODAY,
        MinutesOff = MINUTES_OFF,
        TOTAL_OFF_TIME = MINUTES_OFF,
        CurrentPower = CURRENT_POWER,
        WATTAGE = CURRENT_POWER,
        EnergyUsed = ENERGY_USED,
        TOTAL = ENERGY_USED,
        EnergyUsedToday = ENERGY_USED_TODAY,
        DAILY = ENERGY_USED_TODAY,
    }

	/// <summary>
	/// Interface which must be implemented by any Device that provides Ambient Light readings and adjusts the Backlight level based upon the Ambient Light.	
	/// </summary>
	public interface IAmbientLightOwner
	{
		/// <summary>
		/// LinePoints describes a mapping, paired with BacklightSettings below; both are read and
		/// written as a whole.
		/// </summary>
		LinePoints StatusSettings
		{
			get;
			set;
		}


		LinePoints BacklightSettings
		{
			get;
			set;
		}


		/// <summary>
		/// Integer peak level for the backlight; the interface sets no range, so implementers
		/// decide the bounds.
		/// </summary>
		int BacklightPeak
		{
			get;
			set;
		}

		System.Drawing.Color BacklightColor
		{
			get;
			set;
		}


		/// <summary>
		/// Returns the value of the Ambient Light reading (in Lux) for the light meter closest to the Touchscreen.
		/// </summary>
		int AmbientLevel
		{
			// Read-only and may hold a stale reading; call FetchNewAmbientLevel to request a fresh
			// one, which only sends a request and does not wait.
			get;
		}

		/// <summary>
		/// Sends a request for an ambient level update.
		/// </summary>
		void FetchNewAmbientLevel();

	}
}
