/*
 * Describes a contact by its button behavior and LED behavior, with a matching property selector.
 */
namespace puck_light
{
    public enum ContactProperties
    {
        CONTACT_NUMBER = 0,
        AUX_BEHAVIOR = 1,
        AUX_LEDS = 2
    }

    // Structure for each contact
    public struct ContactInfo
    {
        public ButtonBehavior behavior;
        public LEDBehavior led;
    }
}
