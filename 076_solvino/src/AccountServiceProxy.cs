/*
 * Implements IAccountsServiceProxy as a thin pass-through. Certificate, check-in,
 * registration-flag and web-check calls go to the Agent given to the constructor; account lookups,
 * unregistration and the dealer token go to the C4System.Instance singleton. AccountServiceManager
 * and AccountServiceModel build this class only when no proxy is passed in.
 */
using System.Collections.Generic;
using Quasario.Client;

namespace solvino
{
  public class AccountServiceProxy : IAccountsServiceProxy
  {
    Agent _agent;
    public AccountServiceProxy(Agent agent)
    {
      _agent = agent;
    }

    public string CheckIn()
    {
      // Returns the Agent's result; AccountServiceManager.Checkin discards it.
      return _agent.CheckIn();
    }

    public string GetCertificate(string regCode)
    {
      // The returned string is read by callers as an error message, with empty meaning success.
      return _agent.GetCertificate(regCode);
    }

    public List<DealersAccounts> GetCustomerAccounts()
    {
      return C4System.Instance.DealerAccountServices.DealerServices.GetCustomerAccounts();
    }

    public CustomerAccount GetCurrentAccount()
    {
      return C4System.Instance.DealerAccountServices.GetCurrentAccount();
    }

    public void UnregisterController(string href)
    {
      C4System.Instance.DealerAccountServices.UnregisterController(href);
    }

    public string GetDealerAccountToken()
    {
      return C4System.Instance.DealerAuthorizationToken;
    }

    public void RegistrationInProgress(bool status)
    {
      // Sets the Agent's public field directly, with no other side effect here.
      _agent.registrationInProgress = status;
    }

    public string RemoveCertificate()
    {
      return _agent.RemoveCertificate();
    }

    public void StartWebCheck(CustomerAccount currentAccount)
    {
      _agent.StartWebCheck(currentAccount);
    }

    public CustomerAccount GetCustomerAccount(string href)
    {
      return C4System.Instance.DealerAccountServices.DealerServices.GetCustomerAccount(href);
    }

    public void GetAccountUsers(ref CustomerAccount account)
    {
      C4System.Instance.DealerAccountServices.DealerServices.getAccountUsers(ref account);
    }
  }
}
