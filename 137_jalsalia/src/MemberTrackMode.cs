/*
 * Five tracking modes, implicitly numbered 0 to 4 by declaration order; reordering changes their
 * values.
 */
namespace jalsalia
{
    public enum MemberTrackMode
    {
        NO_TRACK,
        IS_OFF,
        IS_ON,
        SPECIFIC_LVL,
        SCENE_FINAL_LVL
    }
}
