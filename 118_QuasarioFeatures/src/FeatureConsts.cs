/*
 * Names the on, off and control treatment strings as constants.
 */
namespace Quasario.Features
{
    public static class FeatureConsts
    {
        public const string TREATMENT_ON = "on";

        public const string TREATMENT_OFF = "off";

        public const string TREATMENT_CONTROL = "control";
    }
}
