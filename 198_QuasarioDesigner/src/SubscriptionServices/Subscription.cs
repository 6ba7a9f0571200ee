using System;
using System.Reflection;
using System.Windows.Forms;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.SubscriptionServices
{
    /// <summary>
    /// The licence check made before the designer opens.
    /// </summary>
    public static class Subscription
    {
        private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// True only when the activation service confirms an active subscription for the product.
        /// Otherwise the user is told why the program will not open, and false is returned.
        /// </summary>
        public static bool VerifySubscription(ActivationService.ProductType product)
        {
            ActivationService service = new ActivationService();
            if (service.IsActivated(product))
            {
                return true;
            }

            log.Error("No active subscription was found; the designer will not open.");
            MessageBox.Show(
                string.Format("{0} could not verify an active subscription for this computer.\n\nThe program will now close.", Application.ProductName),
                "Subscription",
                MessageBoxButtons.OK,
                MessageBoxIcon.Stop);
            return false;
        }
    }
}
