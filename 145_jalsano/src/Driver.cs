/*
 * Defines a driver whose behaviour comes entirely from ExternalStorageBase.
 */
using Quasario.Common.Driver;

namespace jalsano
{
    public class Driver : ExternalStorageBase
    {
        /// <summary>
        /// Supplies only two fixed strings to the base constructor.
        /// </summary>
        public Driver()
            : base(@"100090", @"jalsano")
        {
        }
    }
}
