/*
 * Declares the shared types for audio output handling. Two delegates carry a property change or an
 * EQ refresh request, and two enums name output properties and output modes. The SettingsChecked
 * flags struct lets OutputData.CopyTo choose which groups of settings move from one output to
 * another.
 */
using System.Windows.Forms;
using System.Drawing.Design;
using System.Threading;
using System.Net.Http;
using System.Drawing.Imaging;

using Clipboard = System.Windows.Forms.Clipboard;
using MessageBox = System.Windows.Forms.MessageBox;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Diagnostics.Eventing.Reader;
using System.Security.AccessControl;
using System.Timers;
using System.Xml.Serialization;




using Timer = System.Timers.Timer;

namespace avswitch_ip_c4Evtalin
{
    /// <summary>
    /// Each flag selects one group of settings for OutputData.CopyTo; a false flag leaves that
    /// group of the target unchanged.
    /// </summary>
    public struct SettingsChecked
    {
        public bool toneAndEq;
        public bool balance;
        public bool volume;
        public bool maxVolume;
        public bool loudness;
        public bool monoSumming;
        public bool useOnAllOutputs;
    }

    public delegate void EventHandlerProperty(Property prop, object val);
    public enum Property
    {
        input,
        input_gain,
        volume,
        balance,
        bass,
        treble,
        network,
        none
    }

    /// <summary>
    /// These values match the integer codes stored in OutputData.outputMode.
    /// </summary>
    public enum AudioOutputModes
    {
        bypass = 0,
        toneControl = 1,
        eq = 2,
    }
    
    public delegate void UpdateEqSettingsDelegate();
}
