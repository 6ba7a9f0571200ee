/*
 * Holds the account state that the UI binds to and keeps it in step with the Agent's events and
 * with proxy lookups. The constructor subscribes four Agent handlers. They fill CurrentAccount and
 * append lines to ServiceCallStatus, and the StatusChanged handler also refreshes SelectedAccount
 * when its account matches the selected dealer account. RefreshAccountInfo loads the selected
 * dealer account into m_account, copies it into SelectedAccount, and then works out the
 * register/unregister button from IsUnregistered. Every property change is raised through the
 * ISynchronizeInvoke object, which must be non-null. Dispose(bool) removes the handlers.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Quasario.Client;
using solvino.Interfaces.Entities;

namespace solvino
{
  public class AccountServiceModel : INotifyPropertyChanged
  {
    /// <summary>
    /// Account most recently loaded, either by RefreshAccountInfo or by the StatusChanged event.
    /// AccountServiceManager also reads it to find the registration code and the controller href.
    /// </summary>
    public CustomerAccount m_account;
    public CustomerAccount m_currentAccount;


    private CurrentAccount _currentAccount;
    private IAccountsServiceProxy _proxy;
    private SelectedAccount _selectedAccount;
    private DealersAccounts _selectedDealersAccount;

    private ISynchronizeInvoke _syncObject { get; }
    private Agent _agent { get; }
    public AccountServiceModel(Agent agent, ISynchronizeInvoke syncObject, IAccountsServiceProxy proxy = null)
    {
      _proxy = proxy ?? new AccountServiceProxy(agent);
      _syncObject = syncObject;

      // With a null agent nothing is subscribed, and the model changes only through
      // RefreshAccountInfo and its setters.
      if (agent != null)
      {
        _agent = agent;
        _agent.VpnStatusChanged += _agent_VpnStatusChanged;
        _agent.ServiceLevelChanged += _agent_ServiceLevelChanged;
        _agent.StatusChanged += _agent_StatusChanged;
        _agent.AccountStatusChanged += _agent_AccountStatusChanged;
      }
    }

    private void _agent_StatusChanged(object status)
    {
      try
      {
        // Objects of any other type are ignored. The empty catch below swallows any exception, so
        // some fields may be updated and others not.
        if (!(status is CustomerAccount dealersAcct))
          return;
        m_account = dealersAcct;
        CurrentAccount.CustomerAccount = dealersAcct.Name;
        if (dealersAcct.Users.Count > 0)
        {
          // Searching from index 0 prefers the owner's email. For example, with users [A (not
          // owner), B (owner)] the index is 1 and B's email is used; with no owner the first
          // user's email is used.
          var customerAccountUsers = dealersAcct.Users.FindIndex(0, x => x.IsOwner.Equals(true));
          //when findIndex can't find a matching value, it returns -1.
          if (customerAccountUsers > -1)
            CurrentAccount.CustomerEmail = dealersAcct.Users[customerAccountUsers].Email;
          else
            CurrentAccount.CustomerEmail = dealersAcct.Users[0].Email;
        }
        CurrentAccount.AccountStatus = dealersAcct.Enabled ? "Enabled" : "Disabled";
        
        // SelectedAccount is refreshed only when the incoming account has the same name as the
        // dealer account the user selected.
        if (SelectedDealersAccount?.Name == m_account.Name)
          RefreshDealerAccountStatus();
      }
      catch
      {
      }
    }

    private void _agent_AccountStatusChanged(object x)
    {
      if (x == null)
        return;
      // An exact type check, so a subclass of ErrorResponse is ignored.
      if (x.GetType() == typeof(ErrorResponse))
      {
        var responseError = x as ErrorResponse;
        if (responseError == null)
          return;
        var error = string.Empty;
        // If Code is 0 or less, error stays empty. The fields are still set to "Not Available" and
        // a blank line is appended.
        if (responseError.Code > 0)
        {
          if (responseError.Code == 404 && responseError.SubCode == 0 &&
              responseError.Message.Equals("No consumer found"))
          {
            // ServiceLevel comes from the ServiceLevelChanged event and starts as "Not Available",
            // so this text decides which of the two messages is shown.
            if (CurrentAccount.ServiceLevel.Contains("Controller is registered"))
              error = "This project appears to be registered, just not with this dealer.";
            else
              error = "Please register this controller to your customer account.";
          }
          else
          {
            error = responseError.Details;
          }
        }
        CurrentAccount.AccountStatus = "Not Available";
        CurrentAccount.CustomerAccount = "Not Available";
        CurrentAccount.CustomerEmail = "Not Available";
        // ServiceCallStatus only grows. Each handler appends a line and raises PropertyChanged.
        ServiceCallStatus += error + Environment.NewLine;
      }
    }


    private void RefreshDealerAccountStatus()
    {
      var dealerAcct = SelectedDealersAccount;
      if (m_account?.ControllerStatus != null && dealerAcct != null)
      {
        SelectedAccount.Registered = m_account.ControllerStatus.RegistrationStatus;
        SelectedAccount.ControllerName = m_account.ControllerStatus.CommonName;
        SelectedAccount.OSVersion = m_account.ControllerStatus.OSVersion;
        SelectedAccount.EnableAssignAccountButton = true;
      }
      else
      {
        // IsUnregistered checks for this exact text and returns null when it finds it, so both
        // strings must stay the same.
        SelectedAccount.Registered = "Unable to get status. Try again.";
        SelectedAccount.ControllerName = "";
        SelectedAccount.OSVersion = "";
        SelectedAccount.EnableAssignAccountButton = false;
      }

      // The button state set above is replaced here: both known states enable it, and an unknown
      // state disables it.
      var registrationState = IsUnregistered();
      if (registrationState == true)
      {
        SelectedAccount.AssignAccountButton = "Register";
        SelectedAccount.EnableAssignAccountButton = true;
      }
      else if (registrationState == false)
      {
        SelectedAccount.AssignAccountButton = "Unregister";
        SelectedAccount.EnableAssignAccountButton = true;
      }
      else
      {
        SelectedAccount.EnableAssignAccountButton = false;
      }
    }

    /// <summary>
    /// Returns null when Enabled or Registered is missing, or when the status could not be read.
    /// Otherwise the result is true only for an enabled account that is not "REGISTERED", ignoring
    /// case. For example, Enabled "True" with Registered "Unregistered" gives true, Registered
    /// "registered" gives false, and Enabled "False" gives false.
    /// </summary>
    public bool? IsUnregistered()
    {
      if (SelectedAccount?.Enabled == null || SelectedAccount?.Registered == null ||
          SelectedAccount?.Registered == "Unable to get status. Try again.")
        return null;
      return SelectedAccount.Enabled.Equals("True", StringComparison.InvariantCultureIgnoreCase) & !SelectedAccount.Registered.Equals("REGISTERED", StringComparison.InvariantCultureIgnoreCase);
    }

    private void _agent_ServiceLevelChanged(string serviceLevel)
    {
      CurrentAccount.ServiceLevel = serviceLevel;
      ServiceCallStatus += serviceLevel + Environment.NewLine;
    }

    /// <summary>
    /// Undoes the four subscriptions from the constructor so that the Agent stops calling into this
    /// model. The disposing flag is not read.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (_agent != null)
      {
        _agent.VpnStatusChanged -= _agent_VpnStatusChanged;
        _agent.ServiceLevelChanged -= _agent_ServiceLevelChanged;
        _agent.StatusChanged -= _agent_StatusChanged;
        _agent.AccountStatusChanged -= _agent_AccountStatusChanged;
      }
    }

    private void _agent_VpnStatusChanged(string status)
    {
      CurrentAccount.VpnStatus = status;
      ServiceCallStatus += status + Environment.NewLine;
    }

    #region Properties
    public CurrentAccount CurrentAccount
    {
      get
      {
        // Created lazily with the sync object set, because CurrentAccount's own notifications need
        // it.
        if (_currentAccount == null)
        {
          _currentAccount = new CurrentAccount();
          _currentAccount.SetSyncInvokeInterface(_syncObject);
        }

        return _currentAccount;
      }
      set
      {
        _currentAccount = value;
        OnPropertyChanged();
      }
    }

    public SelectedAccount SelectedAccount
    {
      get
      {
        if (_selectedAccount == null)
        {
          _selectedAccount = new SelectedAccount();
          _selectedAccount.SetSyncInvokeInterface(_syncObject);
        }

        return _selectedAccount;
      }
      set
      {
        _selectedAccount = value;
        OnPropertyChanged();
      }
    }

    public DealersAccounts SelectedDealersAccount
    {
      get => _selectedDealersAccount;
      set
      {
        _selectedDealersAccount = value;
        OnPropertyChanged();
      }
    }

    string _serviceCallStatus;
    public string ServiceCallStatus
    {
      get => _serviceCallStatus;
      set
      {
        _serviceCallStatus = value;
        OnPropertyChanged();
      }
    }

    string _messageNotification;
    public string MessageNotification
    {
      get => _messageNotification;
      set
      {
        _messageNotification = value;
        OnPropertyChanged();
      }
    }


    int _tabSelection;
    public int TabSelection
    {
      get => _tabSelection;
      set
      {
        _tabSelection = value;
        OnPropertyChanged();
      }
    }
    #endregion

    #region Events
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      // Off the UI thread, the event is posted with BeginInvoke and runs later. The handler is
      // copied into a local first, so a handler removed in between cannot lead to a null call.
      if (_syncObject.InvokeRequired)
      {
        PropertyChangedEventHandler handler = PropertyChanged;
        if (handler != null)
          _syncObject.BeginInvoke(handler, new object[] { this, new PropertyChangedEventArgs(propertyName) });
      }
      else 
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion

    public bool RefreshAccountInfo()
    {
      MessageNotification = "Retrieving selected account...";
      // A null SelectedDealersAccount sends a null href to the proxy.
      m_account = _proxy.GetCustomerAccount(SelectedDealersAccount?.Href);
      if (m_account != null)
        _proxy.GetAccountUsers(ref m_account);

      return AccountsPanelUpdate();
    }
    private bool AccountsPanelUpdate()
    {
      if (m_account != null)
      {
        SelectedAccount.Enabled = m_account.Enabled.ToString();
        SelectedAccount.AccountName = m_account.Name;
        SelectedAccount.AllowSupport = m_account.AllowsSupport.ToString();
        SelectedAccount.Created = m_account.Created.ToString();
        SelectedAccount.LastCheckIn = m_account.LastCheckIn.ToString();
        SelectedAccount.Modified = m_account.Modified.ToString();
        RefreshDealerAccountStatus();
        return true;
      }

      // The clearing path leaves EnableAssignAccountButton and AssignAccountButton as they were.
      SelectedAccount.Enabled = "";
      SelectedAccount.AccountName = "";
      SelectedAccount.AllowSupport = "";
      SelectedAccount.Created = "";
      SelectedAccount.LastCheckIn = "";
      SelectedAccount.Modified = "";
      SelectedAccount.OSVersion = "";
      SelectedAccount.ControllerName = "";
      SelectedAccount.Registered = "";
      return false;
    }
  }
}
