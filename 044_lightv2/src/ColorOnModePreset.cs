using System.Linq;
using System.Xml.Serialization;
using Quasario.Designer.Interfaces;

namespace light_v2
{
    /// <summary>
    /// Basic data structure to store a color preset.   Used mainly in Driver Properties
    /// </summary>
    public class ColorOnModePreset
    {
        /// <summary>
        /// The parameterless constructor and public settable properties match what XmlSerializer
        /// needs to create and fill an instance, which the file imports for.
        /// </summary>
        public ColorOnModePreset() { }

        // The name of the preset.
        public string Name
        {
            get;
            set;
        }

        // The unique ID of the colorOn mode preset
        public uint ID
        {
            // The ID is the value matched against combo box items, so it should be unique among
            // the presets listed together.
            get;
            set;
        }

        // Indicates whether this is a User/Special mode.   Controls whether the preset remains listed if removed from the light (by flip to switch or emergency preset)
        public PresetOrigin Origin
        {
            get;
            set;
        }
    }
}
