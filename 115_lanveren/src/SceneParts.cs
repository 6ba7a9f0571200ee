// The four sections of a wakeup/goodnight scene and their defaults (Scene.FromXml, ToXml and Modify
// use them).
namespace lanveren
{
    public class Lights
    {
        public bool Visible { get; set; }
        public bool DefaultEnabled { get; set; }
        public int DefaultLightId { get; set; }
        public int DefaultRampRate { get; set; }
    }

    public class Blinds
    {
        public bool Visible { get; set; }
        public bool DefaultEnabled { get; set; }
        public int DefaultBlindId { get; set; }
    }

    public class Media
    {
        public bool Visible { get; set; }
        public bool DefaultEnabled { get; set; }
        public int DefaultMediaId { get; set; }
        public int DefaultSourceID { get; set; }
        public string DefaultMediaType { get; set; } = "";
        /// <summary>
        /// Whether only the room's video (TV) sources are offered.
        /// </summary>
        public bool tvOnly { get; set; }
    }

    public class Temperature
    {
        public bool Visible { get; set; }
        public bool DefaultEnabled { get; set; }
        public string DefaultMode { get; set; } = "";
        public int DefaultSetPoint { get; set; }
    }
}
