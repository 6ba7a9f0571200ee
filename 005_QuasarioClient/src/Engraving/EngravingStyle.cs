namespace Quasario.Client
{
	/// <summary>
	/// The values of EngravingModel.Style.
	/// </summary>
	public static class EngravingStyle
	{
		public const int Classic = 0;
		public const int Contemporary = 1;
	}
}
