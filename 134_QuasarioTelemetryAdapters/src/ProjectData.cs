// The project details the telemetry adapters (CountlyAdapter and LogAdapter) attach to events.
namespace Quasario.Telemetry.Adapters
{
    /// <summary>
    /// Details of the open project session; held as a nullable value by the adapters, so a
    /// missing session is null rather than an empty record.
    /// </summary>
    public struct ProjectData
    {
        public bool Virtual { get; set; }

        public bool Remote { get; set; }

        public string ProjectLocation { get; set; }

        public string OSVersion { get; set; }

        public string ClientVersion { get; set; }

        public string UserHash { get; set; }

        public string DealerHash { get; set; }

        public string Employee { get; set; }

        public string ControllerHash { get; set; }
    }
}
