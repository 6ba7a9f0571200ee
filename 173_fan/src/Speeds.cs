/*
 * Keeps a fan's speeds as a comma-separated mode list with Off first, at index 0, followed by the
 * named speeds and, when the count is larger than the names given, generated ones. Both
 * constructors and the SpeedsNameList setter put Off in front. The count and list setters then pad
 * the list. CurrentSpeed and CurrentSpeedName move the current index and keep the base's
 * CurrentMode in step with it.
 */
namespace fan
{
    public class Speeds : Quasario.Common.Driver.FlexMode
    {
        public const uint c_DefaultSpeedsCount = 1;
        const uint c_OffSpeed = 0;
        const string c_DefaultSpeedNames = "On";
        public const string c_OffSpeedName = "Off";
        const string c_OffSpeedNameComma = c_OffSpeedName + ",";

        uint m_CurrentSpeed;
        /// <summary>
        /// Counts only the speeds above Off, so the mode list holds one more entry than this; the
        /// default of 1 gives Off,On.
        /// </summary>
        uint m_SpeedsCount = c_DefaultSpeedsCount;
        public Speeds() : base(c_OffSpeedName + "," + c_DefaultSpeedNames) { }        // Constructor
        public Speeds(uint InSpeedsCount, string SpeedsNames) : base(c_OffSpeedName + "," + SpeedsNames)    // Constructor
        {
            m_SpeedsCount = InSpeedsCount;
            ValidateCountAndNames();
        }
        public uint SpeedsCount
        {
            get { return m_SpeedsCount; }  
            set {
                if (m_SpeedsCount != value)
                {
                    m_SpeedsCount = value;
                    ValidateCountAndNames();
                }
            }
        }
        public bool IsOn { get { return CurrentSpeed != c_OffSpeed; } }
        void ValidateCountAndNames()
        {
            // Pads the list with generated names when fewer names than the count were given, e.g.
            // count 3 with "Off,Low" becomes "Off,Low,Speed2,Speed3".
            if (m_SpeedsCount >= ModeCount)
            {
                string lComboSpeedsNames = SpeedsNameList;
                // The loop bound is inclusive. With count 2 and Off,On (ModeCount 2) it adds only
                // Speed2. With count 1 and the same list, the check above fails and nothing is
                // added.
                for (uint i = ModeCount; i <= m_SpeedsCount; ++i)
                    lComboSpeedsNames += ",Speed" + i.ToString();
                SetupModeList(lComboSpeedsNames);
            }
        }

        public uint CurrentSpeed
        {
            get { return m_CurrentSpeed; }
            set
            {
                // Out-of-range indexes and the current value are ignored; with modes Off,On,
                // setting 2 leaves the speed unchanged.
                if (m_CurrentSpeed != value && value < ModeCount)
                {
                    m_CurrentSpeed = value;
                    CurrentMode = ModeArray[m_CurrentSpeed];
                }

            }
        }
        public string CurrentSpeedName
        {
            get { return ModeArray[m_CurrentSpeed]; }
            set
            {
                uint TargIdx = 0;
                foreach (string SpeedName in ModeArray)
                {
                    if (SpeedName == value)
                        break;
                    ++TargIdx;
                }
                // An unmatched name leaves TargIdx equal to ModeCount, so the speed stays as it
                // was.
                if (TargIdx < ModeCount)
                    CurrentSpeed = TargIdx;
            }
        }
        public string SpeedsNameList
        {
            get
            {
                string lCommaList = "";
                foreach (string SpeedName in ModeArray)
                {
                    if (lCommaList != "")
                        lCommaList += ",";
                    lCommaList += SpeedName;
                }
                return lCommaList;
            }
            set
            {
                // Callers pass only the speeds above Off; the prefix puts Off back at index 0.
                SetupModeList(c_OffSpeedNameComma + value);
                ValidateCountAndNames();
            }
        }
        public string NameFromIndex(uint TargIndex) { return ModeArray[TargIndex]; }

        public uint IndexFromName(string TargName)
        {
            uint TargIdx = 0;
            foreach (string SpeedName in ModeArray)
            {
                if (SpeedName == TargName)
                    break;
                ++TargIdx;
            }
            // Unlike CurrentSpeedName, an unknown name maps to 0, the Off index.
            if (TargIdx >= ModeCount)
                TargIdx = 0;
            return TargIdx;
        }
    }
}
