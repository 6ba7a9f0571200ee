/*
 * Declares four condition values: two state checks and two color comparisons.
 */
using Quasario.Common;
using System.Windows.Forms;

namespace puck_keypad
{
    public enum PuckConditionals
    {
        ON,
        OFF,
        COLOR_EQUAL,
        COLOR_NOT_EQUAL
    }
}
