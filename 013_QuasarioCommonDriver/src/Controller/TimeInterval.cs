/*
 * Keeps a display text and a seconds value side by side as strings. ToString gives the display
 * text and Interval gives the seconds, with no parsing or checking of either.
 */
namespace Quasario.Common.Driver.Controller
{
    public class TimeInterval
    {
        string m_IntervalString;
        string m_IntervalSeconds;
        public TimeInterval(string IntervalString, string seconds)
        {
            m_IntervalString = IntervalString;
            m_IntervalSeconds = seconds;
        }

        public string Interval
        {
            get { return m_IntervalSeconds; }
        }

        public override string ToString()
        {
            return m_IntervalString;
        }
    }

}  // end Quasario.Common.Driver.Controller
