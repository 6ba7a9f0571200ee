namespace obvevel
{
	/// <summary>
	/// The unit of a light's ramp rate, in the order of LightLevelControl's time type list; it
	/// travels in the scene XML as its number.
	/// </summary>
	public enum TimeType
	{
		Milliseconds = 0,
		Seconds = 1,
		Minutes = 2
	}

	/// <summary>
	/// A load control asks its view to take the light with the given device id out of the scene.
	/// </summary>
	public delegate void RemoveLoadHandler(object sender, int deviceId);
}
