using System.ComponentModel;

namespace Quasario.RemoteAccessService
{
    /// <summary>
    /// The Description text is the display label; CertificateCommonName shows as "Controller".
    /// Values follow declaration order, so reordering changes the numbers behind them.
    /// </summary>
    public enum CustomerSearchField
    {
        /// <summary>
        ///     Search through customers by their account name.
        /// </summary>
        [Description("Account Name")]
        Name,

        /// <summary>
        ///     Search through customers by their controller.
        /// </summary>
        [Description("Controller")]
        CertificateCommonName,

        /// <summary>
        ///     Search through cusotmers by their first name.
        /// </summary>
        [Description("First Name")]
        FirstName,

        /// <summary>
        ///     Search through customers by their last name.
        /// </summary>
        [Description("Last Name")]
        LastName,

        /// <summary>
        ///     Search through customers by their email
        /// </summary>
        [Description("Email")]
        Email
    }
}
