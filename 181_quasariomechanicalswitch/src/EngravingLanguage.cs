/*
 * Enumerates engraving languages, each pinned to an explicit integer value.
 */
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace quasario_mechanical_switch
{
    public enum EngravingLanguage
    {
        /// <summary>
        /// Zero is the enum default, so unset values read as Unknown.
        /// </summary>
        Unknown = 0,
        English = 1,
        Chinese = 2,
    }
}
