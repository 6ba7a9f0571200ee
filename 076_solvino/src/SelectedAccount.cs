/*
 * An observable view model for the dealer account the user selected, filled in as strings by
 * AccountServiceModel from the loaded account and its controller status. Every property setter
 * raises PropertyChanged through the ISynchronizeInvoke object, which must be set with
 * SetSyncInvokeInterface before the first change. EnableAssignAccountButton is the exception: it
 * raises no event, so a bound control sees its new value only when it reads it again. The backing
 * fields start as null, which makes AccountServiceModel.IsUnregistered return null until an
 * account is loaded.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace solvino
{
  public class SelectedAccount : INotifyPropertyChanged
  {

    #region Backing Fields
    private string _accountName;
    private string _enabled;
    private string _allowSupport;
    private string _created;
    private string _lastCheckIn;
    private string _modified;
    /// <summary>
    /// Holds the controller's registration text. IsUnregistered compares it with "REGISTERED",
    /// ignoring case.
    /// </summary>
    private string _registered;
    private string _controllerName;
    private string _osVersion;
    private bool _enableAssignAccountButton;
    #endregion

    #region SyncObject
    private ISynchronizeInvoke _syncObject { get; set; }

    public void SetSyncInvokeInterface(ISynchronizeInvoke syncObject)
    {
      _syncObject = syncObject;
    }
    #endregion

    #region Properties
    public string AccountName
    {
      get => _accountName;
      set
      {
        _accountName = value;
        OnPropertyChanged();
      }
    }

    public string Enabled
    {
      get => _enabled;
      set
      {
        _enabled = value;
        OnPropertyChanged();
      }
    }

    public string AllowSupport
    {
      get => _allowSupport;
      set
      {
        _allowSupport = value;
        OnPropertyChanged();
      }
    }


    public string Created
    {
      get => _created;
      set
      {
        _created = value;
        OnPropertyChanged();
      }
    }

    public string LastCheckIn
    {
      get => _lastCheckIn;
      set
      {
        _lastCheckIn = value;
        OnPropertyChanged();
      }
    }

    public string Modified
    {
      get => _modified;
      set
      {
        _modified = value;
        OnPropertyChanged();
      }
    }

    public string Registered
    {
      get => _registered;
      set
      {
        _registered = value;
        OnPropertyChanged();
      }
    }

    public string ControllerName
    {
      get => _controllerName;
      set
      {
        _controllerName = value;
        OnPropertyChanged();
      }
    }

    public string OSVersion
    {
      get => _osVersion;
      set
      {
        _osVersion = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Written by AccountServiceModel and AccountServiceManager without a change notification,
    /// unlike the other properties.
    /// </summary>
    public bool EnableAssignAccountButton
    {
      get => _enableAssignAccountButton;
      set { _enableAssignAccountButton = value; }
    }

    /// <summary>
    /// A public field that defaults to "Register", so the button reads Register before any status
    /// is known. Writing to the field directly skips the notification that the property raises.
    /// </summary>
    public string _assignAccountButton = "Register";
    public string AssignAccountButton
    {
      get => _assignAccountButton;
      set
      {
        _assignAccountButton = value;
        OnPropertyChanged();
      }
    }
    #endregion

    #region Events
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      // If _syncObject was never set, this line throws on the first property change.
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
