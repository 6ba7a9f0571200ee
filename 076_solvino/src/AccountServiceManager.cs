/*
 * Runs controller registration and unregistration through IAccountsServiceProxy, reading and
 * updating the shared AccountServiceModel. ChangeRegistrationStatus reads the model's three-state
 * IsUnregistered and sends true to RegisterController, false to UnregisterController and null to
 * an error response. Proxy calls report failure as a non-empty string, which is copied into the
 * RegistrationResponse and ends the step early. A successful registration ends in Checkin, which
 * starts the web check only when a dealer token exists.
 */
using System;
using System.Threading;
using Quasario.Client;
using solvino.Interfaces.Entities;

namespace solvino
{
  public class AccountServiceManager : IAccountServiceManager
  {
    private AccountServiceModel _model;

    private IAccountsServiceProxy _proxy;

    public AccountServiceManager(AccountServiceModel model, Agent agent, IAccountsServiceProxy proxy = null)
    {
      _model = model;
      _proxy = proxy ?? new AccountServiceProxy(agent);
    }

    public RegistrationResponse ChangeRegistrationStatus()
    {
      // The button is disabled before branching, and nothing in this class turns it back on; the
      // model's RefreshDealerAccountStatus sets it again.
      _model.SelectedAccount.EnableAssignAccountButton = false;
      var registrationState = _model.IsUnregistered();
      if (registrationState == true)
        return RegisterController();
      if (registrationState == false)
        return UnregisterController();

      // Reached when IsUnregistered is null. The action type is still RegistrationInProgress; only
      // the message marks the failure.
      return new RegistrationResponse(ActionType.RegistrationInProgress) { ErrorMessage = "Unable to get the status!" };

    }

    public RegistrationResponse RegisterController(string registrationCode = null)
    {
      // When no code is passed, m_account and its ControllerStatus must be non-null, or this line
      // throws.
      if (string.IsNullOrEmpty(registrationCode))
        registrationCode = _model.m_account.ControllerStatus.RegistrationCode;
      var response = new RegistrationResponse(ActionType.RegistrationInProgress);
      // If the code is still empty after the fallback, the response goes back with no error
      // message and no proxy call is made.
      if (!string.IsNullOrEmpty(registrationCode))
      {
        response.ErrorMessage = _proxy.GetCertificate(registrationCode);
        if (!string.IsNullOrEmpty(response.ErrorMessage))
          return response;
        _model.TabSelection = 0;
        _proxy.RegistrationInProgress(true);
        Checkin();
      }

      return response;
    }

    public void Checkin()
    {
      _proxy.CheckIn();
      if (!string.IsNullOrEmpty(_proxy.GetDealerAccountToken()))
        _proxy.StartWebCheck(_model.m_currentAccount);
    }

    public RegistrationResponse UnregisterController()
    {
      var response = new RegistrationResponse(ActionType.UnregistrationInProgress);
      response.ErrorMessage = _proxy.RemoveCertificate();
      if (!string.IsNullOrEmpty(response.ErrorMessage))
        return response;
      // This branch sets only m_currentAccount. m_account stays null, so the check below then sets
      // the error message.
      if (_model.m_account == null)
      {
        Thread.Sleep(500);
        _model.m_currentAccount = _proxy.GetCurrentAccount();
        if (_model.m_currentAccount != null)
        {
          Thread.Sleep(3000);
          _proxy.StartWebCheck(_model.m_currentAccount);
        }
      }

      if (_model.m_account != null && !string.IsNullOrEmpty(_model.m_account.ControllerHref))
      {
        _proxy.UnregisterController(_model.m_account.ControllerHref);
        _model.CurrentAccount.AccountStatus = String.Empty;
      }
      else
        response.ErrorMessage = "Unregistration can't be done!";

      return response;
    }

    public DealersAccounts[] GetCustomerAccounts()
    {
      return _proxy.GetCustomerAccounts().ToArray();
    }
  }

}
