using System.Windows.Forms;
using Quasario;
using Quasario.Common;
using Quasario.Designer.Interfaces;

using System.Drawing.Imaging;

namespace daltavan
{
    /// <summary>
    /// Pairs a layout name shown in selection lists with the integer layout ID stored in settings.
    /// </summary>
    public class homeScreenLayoutInfo
    {
        private readonly string m_layoutName;
        private readonly int m_layoutValue;

        /// <summary>
        /// Returns the unique layout ID for this home screen mode
        /// </summary>
        public int Value
        {
            get
            {
                return m_layoutValue;
            }
        }

        public homeScreenLayoutInfo(string LayoutName, int LayoutValue)
        {
            // Neither argument is checked, so a null name reaches ToString and shows as an empty
            // entry in a combo box.
            m_layoutName = LayoutName; m_layoutValue = LayoutValue;
        }

        /// <summary>
        /// Override ToString so the combo box displays the correct 
        /// values.
        /// </summary>
        /// <returns>Returns the screen layout mode</returns>
        public override string ToString()
        {
            return m_layoutName;
        }
    }

    /// <summary>
    /// Pairs a screen-saver label with the string used when building the embedded UI.
    /// </summary>
    public class ScreenSaverModeInfo
    {
        private readonly string m_ModeDisplayString;
        private readonly string m_ModeParamString;
        public ScreenSaverModeInfo(string ModeDisplayString, string ModeParamString)
        {
            m_ModeDisplayString = ModeDisplayString;
            m_ModeParamString = ModeParamString;
        }

        /// <summary>
        /// Override ToString so the combo box displays the screen saver
        /// mode in a pretty way.
        /// </summary>
        public override string ToString()
        {
            return m_ModeDisplayString;
        }

        /// <summary>
        /// gets the string value that is used in building the embedded UI
        /// </summary>
        public string ParamString
        {
            get { return m_ModeParamString; }
        }
    }


    /// <summary>
    /// Pairs a night-mode time label with the hour string used in settings.
    /// </summary>
    public class NiteModeTimeInfo
    {
        private readonly string m_TimeDisplayString;
        private readonly string m_TimeHourString;

        public NiteModeTimeInfo(string TimeDisplayString, string TimeHourString)
        {
            m_TimeDisplayString = TimeDisplayString;
            m_TimeHourString = TimeHourString;
        }

        /// <summary>
        /// Override ToString so the combo box displays the time for the 
        /// night mode options
        /// </summary>
        public override string ToString()
        {
            return m_TimeDisplayString;
        }

        public string HourString
        {
            get { return m_TimeHourString; }
        }
    }

    /// <summary>
    /// Pairs an interval label with its length in seconds, held as a string.
    /// </summary>
    public class TimeInterval
    {
        /// <summary>
        /// The display text and the seconds value are kept as separate strings, so changing one
        /// never updates the other.
        /// </summary>
        private string m_IntervalString;
        private string m_IntervalSeconds;
        /// <summary>
        /// This returns the seconds string, not the display text, so a caller needing a number must
        /// parse it.
        /// </summary>
        public string Interval
        {
            get { return m_IntervalSeconds; }
        }

        public TimeInterval(string IntervalString,string seconds)
        {
            m_IntervalString = IntervalString;
            m_IntervalSeconds = seconds;
        }

        public override string ToString()
        {
            return m_IntervalString;
        }
    }

    /// <summary>
    /// Raised with no arguments, so listeners must reread the list to learn what changed.
    /// </summary>
    public delegate void ManagedListChanged();
    
}
