/*
 * Holds a display label and a seconds value, both as strings. ToString shows the label, Interval
 * returns the seconds string, and neither value is parsed or checked.
 */
namespace belmedex
{
    public class TimeInterval
    {
        private string m_IntervalString;
        private string m_IntervalSeconds;

        public string Interval
        {
            get { return m_IntervalSeconds; }
        }

        public TimeInterval(string IntervalString, string seconds)
        {
            m_IntervalString = IntervalString;
            m_IntervalSeconds = seconds;
        }

        public override string ToString()
        {
            return m_IntervalString;
        }
    }
}
