/*
 * Holds a fan's spin direction as two modes named from the enum, FORWARD then REVERSE, which are
 * read and set through CurrentSpinDirection.
 */
using Quasario.Common;

namespace fan
{
    public class Spin : Quasario.Common.Driver.FlexMode
    {
        public enum SpinDirection { FORWARD, REVERSE }
        public Spin() : base(SpinDirection.FORWARD + "," + SpinDirection.REVERSE) { }        // Constructor
        public string CurrentSpinDirection
        {
            get { return CurrentMode; }
            set { CurrentMode = value; }
        }
    }
}
