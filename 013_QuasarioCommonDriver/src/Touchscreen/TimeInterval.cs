/*
 * Wraps a time interval as two strings: a label that ToString returns for display, and a seconds
 * value exposed through Interval. The constructor stores both as given, and nothing converts or
 * checks either one.
 */
namespace Quasario.Common.Driver.Touchscreen
{
    using HorizAlign = System.Windows.Forms.HorizontalAlignment;
    using Font = System.Drawing.Font;
    using Color = System.Drawing.Color;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Xml.XPath;

    using Quasario.Common;

    using SD = System.Diagnostics;

    #region Class:     TimeInterval
    /// <summary>
    /// TimeInterval.
    /// </summary>
    public class TimeInterval
    {
        #region Attributes
        private string m_IntervalString;
        private string m_IntervalSeconds;

        #endregion

        #region Properties

        /// <summary>
        /// Returns the seconds string, not the label; a caller that needs a number must parse it.
        /// </summary>
        public string Interval
        {
            get
            {
                return m_IntervalSeconds;
            }
        }
        #endregion

        #region Constructor
        public TimeInterval(string IntervalString, string seconds)
        {
            m_IntervalString = IntervalString;
            m_IntervalSeconds = seconds;
        }
        #endregion

        #region ToString
        /// <summary>
        /// ToString.
        /// </summary>
        public override string ToString()
        {
            // Returns the label, so the displayed text and Interval can differ.
            return m_IntervalString;
        }
        #endregion
    }
    #endregion
}
