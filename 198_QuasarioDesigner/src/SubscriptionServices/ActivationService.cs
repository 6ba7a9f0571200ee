// Stand-in for the licence server's activation service: the licence server cannot be reached
// from here, so every activation check is refused. No setting, date or class makes it pass.
using System;
using System.Reflection;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.SubscriptionServices
{
    /// <summary>
    /// Asks the licence server whether this machine holds an active subscription for a product.
    /// </summary>
    public class ActivationService
    {
        private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public enum ProductType
        {
            Pro
        }

        /// <summary>
        /// Always false: the licence server's answer is a refusal.
        /// </summary>
        public bool IsActivated(ProductType product)
        {
            log.ErrorFormat("The licence server refused the subscription for {0}.", product);
            return false;
        }
    }
}
