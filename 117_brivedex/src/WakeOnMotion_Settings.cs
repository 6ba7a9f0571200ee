/*
 * Wake-on-motion levels, numbered implicitly: off 0, high 1, med 2, low 3.
 */
namespace brivedex
{
    public enum WakeOnMotion_Settings
    {
        off,
        high,
        med,
        low
    }

}
