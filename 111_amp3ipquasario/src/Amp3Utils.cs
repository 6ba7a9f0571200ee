/*
 * Static helpers that clamp an int or a double into the closed range MinValue to MaxValue, for
 * example Clip(15, -12, 12) returns 12.
 */
namespace amp3_ip_quasario
{
	public class Amp3Utils
	{
		public Amp3Utils()
		{
		}

        /// <summary>
        /// The lower bound is tested first, so if MinValue exceeds MaxValue the result is MinValue
        /// for any smaller input: Clip(5, 10, 3) returns 10.
        /// </summary>
        public static int Clip(int OriginalValue, int MinValue, int MaxValue)
        {
            int NewValue = OriginalValue;
            if (NewValue < MinValue)
            {
                NewValue = MinValue;
            }
            else if (NewValue > MaxValue)
            {
                NewValue = MaxValue;
            }
            return (NewValue);
        }

        public static double Clip(double OriginalValue, double MinValue, double MaxValue)
        {
            double NewValue = OriginalValue;
            if (NewValue < MinValue)
            {
                NewValue = MinValue;
            }
            else if (NewValue > MaxValue)
            {
                NewValue = MaxValue;
            }
            return (NewValue);
        }
	}
}
