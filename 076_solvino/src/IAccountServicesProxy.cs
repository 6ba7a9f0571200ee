/*
 * Declares the dealer account proxy operations, plus IServiceCheck, whose single StartWebCheck
 * method Agent implements.
 */
using System.Collections.Generic;
using Quasario.Client;

namespace solvino
{
    public interface IAccountsServiceProxy
    {
        List<DealersAccounts> GetCustomerAccounts();
        string GetDealerAccountToken();
        string GetCertificate(string regCode);
        string RemoveCertificate();
        string CheckIn();
        void RegistrationInProgress(bool status);
        void StartWebCheck(CustomerAccount currentAccount);
        CustomerAccount GetCustomerAccount(string href);
        /// <summary>
        /// Takes the account by ref, so an implementation may replace the caller's reference.
        /// </summary>
        void GetAccountUsers(ref CustomerAccount Account);
        CustomerAccount GetCurrentAccount();
        void UnregisterController(string href);
    }

    public interface IServiceCheck
    {
        void StartWebCheck(CustomerAccount currentAccount);
    }
}
