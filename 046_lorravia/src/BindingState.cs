/*
 * Binding kinds as explicit integers, with zero meaning no binding.
 */
namespace lorravia
{
    public enum BindingState : int
    {
        BINDING_NONE = 0,
        BINDING_LIGHT = 1,
        BINDING_RELAY = 2,
        BINDING_CONTACT = 3,
    }
}
