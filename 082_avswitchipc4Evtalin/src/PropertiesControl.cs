/*
 * Holds the audio state of each output and the list items used to show pairing choices, firmware
 * files and EQ presets. OutputData owns five EQ bands and five named custom EQ slots.
 * SetSateFromDriver fills it from a driver JSON object, and CopyTo copies chosen groups of
 * settings onto another output as fresh band objects. PairedOutputItem and FirmwareUpdateItem
 * return their display text from ToString, and FirmwareUpdateItem sorts higher versions first.
 * EQPresetData loads one preset from driver JSON, treats presets with the same name as equal and
 * orders them by display index. Decimal gains and levels are passed through
 * PropertiesControl.FixUpDecimal as strings.
 */
using System;
using System.Collections.Generic;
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

using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Reflection.Emit;
using System.Timers;
using System.Xml.Serialization;




using Timer = System.Timers.Timer;

namespace avswitch_ip_c4Evtalin
{
    /// <summary>
    /// One EQ band, with Q and frequency as integers and gain as a decimal.
    /// </summary>
    public class EQBandData
    {
        public int Q;
        public int freq;
        public decimal gain;

        public EQBandData()
        {
        }
    }

    /// <summary>
    /// A named custom EQ slot that always holds five bands; index is zero-based, so index 0 gets
    /// the default name "Custom 1".
    /// </summary>
    public class CustomEq
    {
        public int index;
        private string name;
        public List<EQBandData> eqBands;
        public string Name
        {
            get { return name; }
            set
            {
                // A null name becomes an empty string, so reading Name after any set never returns
                // null.
                name = value ?? "";
            }
        }
        public CustomEq(int eqIndex)
        {
            index = eqIndex;
            eqBands = new List<EQBandData>(5);
            for (int i = 0; i < 5; i++)
            {
                EQBandData eqBand = new EQBandData();
                eqBands.Add(eqBand);
            }
            name = "Custom " + (eqIndex+1).ToString();
        }

        /// <summary>
        /// Copies values into the existing band objects rather than sharing the source's objects;
        /// eqSrc must hold at least five entries or the indexer throws.
        /// </summary>
        public void CopyFrom(List<EQBandData> eqSrc)
        {
            for (int i = 0; i < 5; i++)
            {
                eqBands[i].freq = eqSrc[i].freq;
                eqBands[i].Q = eqSrc[i].Q;
                eqBands[i].gain = eqSrc[i].gain;
            }
        }
    }
    /// <summary>
    /// Full state of one audio output; the five bands and five custom slots are created up front so
    /// the driver data and copy code can write by index.
    /// </summary>
    public class OutputData
    {
        public bool assignableTriggerEnabled;
        public decimal balance;
        public decimal bass;
        public List<EQBandData> eqBands;
        public List<CustomEq> customEqs;
        public int maxVolume;
        public int subVolOffset;
        public bool monoSumEnabled;
        public bool muted;
        public bool outputLoudness;
        public int outputMode; // 0 = Bypass, 1 = Tone Control, 2 = EQ
        public decimal treble;
        public int volume;
        public int eqSelectedIndex;
        public bool isDisabledFromPairing;
        public int pairedOutput;    // -1 = no output paired.
        /// <summary>
        /// Defaults are maxVolume 100, no sub offset, five empty bands, slots named "Custom 1" to
        /// "Custom 5", and pairedOutput -1 for no pairing.
        /// </summary>
        public OutputData()
        {
            maxVolume = 100;
            subVolOffset = 0;

            eqBands = new List<EQBandData>(5);
            for (int i = 0; i < 5; i++)
            {
                EQBandData eqBand = new EQBandData();
                eqBands.Add(eqBand);
            }
            customEqs = new List<CustomEq>(5);
            for (int i = 0; i < 5; i++)
            {
                CustomEq customEq = new CustomEq(i);
                customEqs.Add(customEq);
            }
            isDisabledFromPairing = false;
            pairedOutput = -1;
        }

        /// <summary>
        /// Builds a new list of new CustomEq objects copied from the source, so later edits to a
        /// slot stay in this output.
        /// </summary>
        public void CopyCustomEqs(List<CustomEq> source)
        {
            // Each new slot starts with its default name from the index, then takes the source
            // name and band values.
            customEqs = source.ConvertAll(s => { CustomEq c = new CustomEq(s.index); c.Name = s.Name; c.CopyFrom(s.eqBands); return c; });
        }

        /// <summary>
        /// Writes the array's elements in order into bands 0, 1, 2 and so on of the given slot.
        /// </summary>
        internal void SetEqDataFromToken(CustomEq ceq, JArray jArrayEqBands)
        {
            int b = 0;
            if (jArrayEqBands.Contains("name"))
            {
                ceq.Name = (string)jArrayEqBands["name"];
            }

            // Each element must supply freq, Q and gain, with gain read as a string; a sixth
            // element would index past the five bands and throw.
            foreach (JToken eqResult in jArrayEqBands)
            {
                ceq.eqBands[b].freq = (int)eqResult["freq"];
                ceq.eqBands[b].Q = (int)eqResult["Q"];
                ceq.eqBands[b].gain = PropertiesControl.FixUpDecimal((string)eqResult["gain"]);
                b++;
            }
        }
        /// <summary>
        /// Loads the whole output state from one driver object; apart from subVolOffset, each key
        /// is cast directly and must be present.
        /// </summary>
        internal void SetSateFromDriver(JObject jtok)
        {
            assignableTriggerEnabled = (bool)jtok["assignableTriggerEnabled"];
            balance = PropertiesControl.FixUpDecimal((string)jtok["balance"]);
            bass = PropertiesControl.FixUpDecimal((string)jtok["bass"]);

            
            // Main band list, filled in order like the custom slots below.
            JArray jEqs = (JArray)jtok["eqBands"];
            int b = 0;
            foreach (JToken eqResult in jEqs)
            {
                eqBands[b].freq = (int)eqResult["freq"];
                eqBands[b].Q = (int)eqResult["Q"];
                eqBands[b].gain = PropertiesControl.FixUpDecimal((string)eqResult["gain"]);
                b++;
            }

            // The driver's custom keys are numbered from 1 and map to slots 0 to 4.
            jEqs = (JArray)jtok["eqBandsCustom1"];
            SetEqDataFromToken(customEqs[0], jEqs);

            jEqs = (JArray)jtok["eqBandsCustom2"];
            SetEqDataFromToken(customEqs[1], jEqs);

            jEqs = (JArray)jtok["eqBandsCustom3"];
            SetEqDataFromToken(customEqs[2], jEqs);

            jEqs = (JArray)jtok["eqBandsCustom4"];
            SetEqDataFromToken(customEqs[3], jEqs);

            jEqs = (JArray)jtok["eqBandsCustom5"];
            SetEqDataFromToken(customEqs[4], jEqs);

            // Names are applied after the custom band arrays, so they override any name set there;
            // more than five names would overrun the slot list.
            JArray jCustomNames = (JArray)jtok["customEqNames"];
            b = 0;
            foreach (JToken customNameToken in jCustomNames)
            {
                JValue x = (JValue)customNameToken;
                customEqs[b++].Name = (string) x.Value;

            }

            maxVolume = (int)jtok["maxVolume"];
            // Optional key: when it is absent, the previous offset is kept (0 for a new object).
            if (jtok["subVolOffset"] != null)
            {
                subVolOffset = (int)jtok["subVolOffset"];
            }

            monoSumEnabled = (bool)jtok["monoSumEnabled"];

            // The driver numbers outputs from 1 and uses -1 for none; for example 3 becomes 2
            // here, while -1 stays -1.
            int driverOutput = (int)jtok["pairedOutput"];
            if (driverOutput == -1)
            {
                pairedOutput = driverOutput;
            }
            else
            {
                pairedOutput = driverOutput - 1; // 0 based
            }

            muted = (bool)jtok["muted"];
            outputLoudness = (bool)jtok["outputLoudnessEnabled"];
            outputMode = (int)jtok["outputMode"];  
            eqSelectedIndex = (int)jtok["eqSelectedIndex"];
            treble = PropertiesControl.FixUpDecimal((string)jtok["treble"]);
            volume = (int)jtok["volume"];
        }
        /// <summary>
        /// Copies only the groups whose flags are set; a copy onto itself does nothing. Trigger,
        /// sub offset and pairing fields are never copied.
        /// </summary>
        public void CopyTo(OutputData target, SettingsChecked settingsChecked)
        {
            if (target != this)
            {
                if (settingsChecked.balance) target.balance = this.balance;
                if (settingsChecked.loudness) target.outputLoudness = this.outputLoudness;
                if (settingsChecked.maxVolume) target.maxVolume = this.maxVolume;
                if (settingsChecked.monoSumming) target.monoSumEnabled = this.monoSumEnabled;
                if (settingsChecked.toneAndEq)
                {
                    target.bass = this.bass;
                    target.treble = this.treble;
                    // Assigns a copy of the band list, so each output keeps its own set of band
                    // objects.
                    target.eqBands = this.eqBands.ConvertAll(e => new EQBandData { Q = e.Q, freq = e.freq, gain = e.gain });
                    // Custom slots are rebuilt as new objects too, so later edits on either output
                    // do not reach the other.
                    target.CopyCustomEqs(this.customEqs);
                    target.outputMode = this.outputMode;
                    target.eqSelectedIndex = this.eqSelectedIndex;
                }
                // The volume flag also carries the mute state.
                if (settingsChecked.volume)
                {
                    target.muted = this.muted;
                    target.volume = this.volume;
                }                
            }
        }

    }
    /// <summary>
    /// List item for a pairing choice; -1 shows "Not Paired", and 0 shows "Audio Output 1".
    /// </summary>
    class PairedOutputItem
    {
        public string m_displayText;
        public int m_pairing;
        public PairedOutputItem(int pairing)
        {
            if (pairing == -1)
            {
                m_displayText = "Not Paired";
            }
            else
            {
                m_displayText = "Audio Output " + (pairing + 1).ToString();
            }
            m_pairing = pairing;
        }

        public override string ToString()
        {
            return m_displayText;
        }
    }
    /// <summary>
    /// List item for a firmware file, shown by file name and sorted by the version in that name.
    /// </summary>
    class FirmwareUpdateItem : IComparable
    {
        public string m_fileName;
        public string m_url;
        public string m_fileWithPath;

        public FirmwareUpdateItem(string fileName, string url, string fileWithPath)
        {
            m_fileName = fileName;
            m_url = url;
            m_fileWithPath = fileWithPath;
        }

        public override string ToString()
        {
            return m_fileName;
        }

        /// <summary>
        /// Compares the text from the last "_v" onward, piece by piece split on '.'. For example,
        /// "x_v3.4.1.zip" gives "_v3", "4", "1" and "zip". Numeric pieces are compared as numbers, others as strings, and the
        /// result is negated so higher versions sort first. A name without "_v" after its first
        /// character compares equal to everything.
        /// </summary>
        public int CompareTo(object obj)
        {
            FirmwareUpdateItem other = obj as FirmwareUpdateItem;
            int indexOfVersionStringThis = this.m_fileName.LastIndexOf("_v");
            int indexOfVersionStringOther = other.m_fileName.LastIndexOf("_v");
            if (indexOfVersionStringThis > 0 && indexOfVersionStringOther > 0)
            {
                string thisVersion = m_fileName.Substring(indexOfVersionStringThis);
                string otherVersion = other.m_fileName.Substring(indexOfVersionStringOther);

                // compare one piece of dot separated value of version only.
                var thisItems = thisVersion.Split('.');
                var thatItems = otherVersion.Split('.');

                // Only the pieces both names share are compared, so "x_v3.4" and "x_v3.4.1"
                // compare equal.
                var len = Math.Min(thisItems.Length, thatItems.Length);
                for (var i = 0; i < len; ++i)
                {
                    int thisNum, thatNum;
                    // TrimStart drops leading '_' and 'v' characters so "_v3" parses as 3; if
                    // either piece is not a number, the raw pieces are compared as strings with
                    // the current culture.
                    var result = int.TryParse(thisItems[i].TrimStart('_', 'v'), out thisNum) && int.TryParse(thatItems[i].TrimStart('_', 'v'), out thatNum)
                        ? thisNum.CompareTo(thatNum) : thisItems[i].CompareTo(thatItems[i]);
                    // Negation reverses the order: with v4 against v3 the raw result 1 becomes -1,
                    // so v4 sorts first.
                    if (result != 0) return result * -1;
                }
            }
            return 0;
        }
    }

    /// <summary>
    /// One EQ preset with its five bands flattened into fields; equality and hash use only EqName,
    /// while ordering uses m_displayIndex.
    /// </summary>
    public class EQPresetData : IEquatable<EQPresetData>, IComparable<EQPresetData>
    {
        

        private string m_eqName;
        /// <summary>
        /// Sort key for CompareTo; it stays 0 unless the driver data supplies displayIndex.
        /// </summary>
        public int m_displayIndex;
        /// <summary>
        /// Position the preset had in the driver data, stored as given to InitalizeFromDriverData.
        /// </summary>
        public int m_origIndex;

        public int f1;
        public int f2;
        public int f3;
        public int f4;
        public int f5;
        public decimal g1;
        public decimal g2;
        public decimal g3;
        public decimal g4;
        public decimal g5;
        public int q1;
        public int q2;
        public int q3;
        public int q4;
        public int q5;
        public string EqName
        {
            get { return m_eqName; }
            set { m_eqName = value; }
        }


        public override string ToString()
        {
            return "Name: " + EqName;
        }

        /// <summary>
        /// Any non-preset object compares unequal; presets go to the typed Equals, which checks
        /// names only.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            EQPresetData equObj = obj as EQPresetData;
            if (equObj == null) return false;
            else return Equals(equObj);
        }

        public override int GetHashCode()
        {
            return EqName.GetHashCode();
        }

        public bool Equals(EQPresetData other)
        {
            if (other == null) return false;
            return (this.EqName.Equals(other.EqName));
        }

        /// <summary>
        /// Any preset sorts after null; otherwise the lower display index comes first.
        /// </summary>
        public int CompareTo(EQPresetData other)
        {
            if (other == null) return 1;
            else return this.m_displayIndex.CompareTo(other.m_displayIndex);
        }

        /// <summary>
        /// Reads frequency, gain and Q for bands 1 to 5, along with the name, from one driver
        /// preset object; the shown code always returns true.
        /// </summary>
        public bool InitalizeFromDriverData(int origIndex, JObject jEq)
        {
            f1 = (int)jEq["f1"];
            f2 = (int)jEq["f2"];
            f3 = (int)jEq["f3"];
            f4 = (int)jEq["f4"];
            f5 = (int)jEq["f5"];
            g1 = PropertiesControl.FixUpDecimal((string)jEq["g1"]);
            g2 = PropertiesControl.FixUpDecimal((string)jEq["g2"]);
            g3 = PropertiesControl.FixUpDecimal((string)jEq["g3"]);
            g4 = PropertiesControl.FixUpDecimal((string)jEq["g4"]);
            g5 = PropertiesControl.FixUpDecimal((string)jEq["g5"]);
            q1 = (int)jEq["q1"];
            q2 = (int)jEq["q2"];
            q3 = (int)jEq["q3"];
            q4 = (int)jEq["q4"];
            q5 = (int)jEq["q5"];
            m_origIndex = origIndex;
            m_eqName = (string)jEq["name"];
            // The string cast gives null when the key is missing, so a missing display index
            // leaves the previous value in place.
            if ((string)jEq["displayIndex"] != null)
            {
                m_displayIndex = (int)jEq["displayIndex"];
            }

            return true;
        }

    }
}
