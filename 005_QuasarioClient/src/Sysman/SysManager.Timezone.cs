namespace Quasario.Client
{
	public partial class SysManager
	{
		/// <summary>
		/// The controller's time zone (sysman "timezone", e.g. "America/Denver"). Empty when it
		/// does not answer.
		/// </summary>
		public string Timezone
		{
			get
			{
				try
				{
					return Command("timezone", COMMAND_TIMEOUT_MS);
				}
				catch (System.Exception ex)
				{
					log.Info("sysman timezone: " + ex.Message);
					return "";
				}
			}
		}
	}
}
