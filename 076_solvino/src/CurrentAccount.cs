/*
 * An observable holder for the current account's five status strings, each starting as "Not
 * Available". Every setter raises PropertyChanged, even when the value is unchanged, and the event
 * is marshalled to the thread of the ISynchronizeInvoke object. SetSyncInvokeInterface must be
 * given a non-null object before the first set, otherwise OnPropertyChanged throws;
 * AccountServiceModel does this when it creates the instance.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace solvino
{
  public class CurrentAccount : INotifyPropertyChanged
  {
    private ISynchronizeInvoke _syncObject { get; set; }
    public void SetSyncInvokeInterface(ISynchronizeInvoke syncObject)
    {
      _syncObject = syncObject;
    }

    #region Fields
    /// <summary>
    /// These defaults are what the UI shows until an Agent event arrives; AccountServiceModel also
    /// sets the same text back after an error response.
    /// </summary>
    private string _accountStatus = "Not Available";
    private string _customerAccount = "Not Available";
    private string _customerEmail = "Not Available";
    private string _serviceLevel = "Not Available";
    private string _vpnStatus = "Not Available";
    #endregion

    #region Properties
    public string AccountStatus
    {
      get => _accountStatus;
      set
      {
        _accountStatus = value;
        OnPropertyChanged();
      }
    }

    public string CustomerAccount
    {
      get => _customerAccount;
      set
      {
        _customerAccount = value;
        OnPropertyChanged();
      }
    }

    public string CustomerEmail
    {
      get => _customerEmail;
      set
      {
        _customerEmail = value;
        OnPropertyChanged();
      }
    }

    public string ServiceLevel
    {
      get => _serviceLevel;
      set
      {
        _serviceLevel = value;
        OnPropertyChanged();
      }
    }
    public string VpnStatus
    {
      get => _vpnStatus;
      set
      {
        _vpnStatus = value;
        OnPropertyChanged();
      }
    }
    #endregion

    #region Events
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      // From another thread the event is queued with BeginInvoke rather than raised inline; from
      // the UI thread it is raised at once.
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
  }
}
