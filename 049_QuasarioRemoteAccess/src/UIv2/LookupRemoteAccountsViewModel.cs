/*
 * Drives a remote-account lookup form. Process pushes a flag through a three-stage TPL Dataflow
 * pipeline: a gate that checks IsBusy, Processor running one request at a time, and a stop stage
 * that writes results back to bound properties. Processor logs in when the cached token is
 * missing, belongs to another user or is near expiry, then loads the signed-in account to decide
 * whether the search box is shown. It then returns that account alone or pages through a customer
 * search. Setters hop to the UI thread through the bound control before storing and notifying, so
 * pipeline threads can assign them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using System.Windows.Forms;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;
using Quasario.RemoteAccess.Annotations;
using Quasario.RemoteAccessService;
using Quasario.RemoteAccessService.Interfaces;
using Quasario.RemoteAccessService.Models;

namespace Quasario.RemoteAccess.UIv2
{
    public class LookupRemoteAccountsViewModel : IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Error text that Search returns when any step of the search throws.
        /// </summary>
        public const string SEARCH_FAILED_MESSAGE = "Search failed";

        private static readonly IConfiguredLogger _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        private readonly IBoundControl _boundControl;
        private readonly ICloudServices _cloudServices;
        /// <summary>
        /// Last successful login: RequiresAuthentication checks its user name and age, Search sends
        /// its user name, and Processor clears it after a failed login.
        /// </summary>
        private C4AuthResponse _cachedCredentials;
        private bool _isBusy;
        private string _busyMessage;
        private string _searchText;
        private object _searchField;
        private string _userName;
        private string _password;
        private bool _showSearch;
        private List<Customer> _customers;
        private string _errorMessage;
        /// <summary>
        /// Entry of the pipeline: Process posts to it and Dispose completes it, and completion then
        /// passes on to _endFlow.
        /// </summary>
        private IPropagatorBlock<bool, bool> _startFlow;
        /// <summary>
        /// Last stage, which applies results to the bound properties; Dispose awaits its
        /// completion.
        /// </summary>
        private ITargetBlock<(List<Customer>, string)> _endFlow;
        private bool _authenticationFailed;

        private const string AUTHENTICATING_MESSAGE = "Authenticating...";
        private const string LOADING_ACCOUNT_MESSAGE = "Loading authenticated account...";
        private const string LOADING_MESSAGE = "Loading remote accounts";
        private const string CONSUMER_ACCOUNT_TYPE = "consumer";
        private const string EMPLOYEE_ACCOUNT_TYPE = "employee";
        private const string DEALER_ACCOUNT_TYPE = "dealer";
        private const string DISTRIBUTOR_ACCOUNT_TYPE = "distributor";
        private const string ADMINISTRATOR_ACCOUNT_TYPE = "administrator";
        private const string SUPPORT_ACCOUNT_TYPE = "support";

        public LookupRemoteAccountsViewModel(IBoundControl boundControl, ICloudServices cloudServices = null)
        {
            _boundControl = boundControl;
            _cloudServices = cloudServices ?? CloudServices.SharedInstance;
            // The pipeline is built once here, so Process works right after construction, until
            // Dispose completes it.
            BuildDataFlow();
        }

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                // Compared on the UI thread: a pool thread may still see the old value (a true not
                // applied yet), and would drop the false that ends the request.
                if (_boundControl.InvokeRequired)
                {
                    _boundControl.BeginInvoke(new MethodInvoker(() => IsBusy = value));
                    return;
                }

                if (value == _isBusy)
                {
                    return;
                }

                _isBusy = value;
                OnPropertyChanged(nameof(IsBusy));
                OnPropertyChanged(nameof(IsIdle));
                OnPropertyChanged(nameof(IsSearchEnabled));
            }
        }

        public bool IsIdle => !IsBusy;

        /// <summary>
        /// CheckForProcessRequest reads this to decide whether Enter starts a request.
        /// </summary>
        public bool IsSearchEnabled => !IsBusy && ShowSearch && !string.IsNullOrWhiteSpace(SearchText);

        public string BusyMessage
        {
            get => _busyMessage;
            set
            {
                // Setters below skip unchanged values on the calling thread, then re-post
                // themselves onto the UI thread with BeginInvoke, so the field write and
                // PropertyChanged both happen there.
                if (value == _busyMessage)
                {
                    return;
                }

                if (_boundControl.InvokeRequired)
                {
                    _boundControl.BeginInvoke(new MethodInvoker(() => BusyMessage = value));
                    return;
                }

                _busyMessage = value;
                OnPropertyChanged(nameof(BusyMessage));
            }
        }

        public string SearchText
        {
            get => _searchText;
            set
            {
                if (value == _searchText)
                {
                    return;
                }

                if (_boundControl.InvokeRequired)
                {
                    _boundControl.BeginInvoke(new MethodInvoker(() => SearchText = value));
                    return;
                }

                _searchText = value;
                OnPropertyChanged(nameof(SearchText));
                // IsSearchEnabled depends on SearchText, so its binding is refreshed too.
                OnPropertyChanged(nameof(IsSearchEnabled));
            }
        }

        public object SearchField
        {
            get => _searchField;
            set
            {
                if (value == _searchField)
                {
                    return;
                }

                if (_boundControl.InvokeRequired)
                {
                    _boundControl.BeginInvoke(new MethodInvoker(() => SearchField = value));
                    return;
                }

                _searchField = value;
                OnPropertyChanged(nameof(SearchField));
            }
        }

        public string UserName
        {
            get => _userName;
            set
            {
                if (value == _userName)
                {
                    return;
                }

                if (_boundControl.InvokeRequired)
                {
                    _boundControl.BeginInvoke(new MethodInvoker(() => UserName = value));
                    return;
                }

                _userName = value;
                OnPropertyChanged(nameof(UserName));
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                if (value == _password)
                {
                    return;
                }

                if (_boundControl.InvokeRequired)
                {
                    _boundControl.BeginInvoke(new MethodInvoker(() => Password = value));
                    return;
                }

                _password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        public bool ShowSearch
        {
            get => _showSearch;
            set
            {
                // There is no equality check here, so every assignment raises ShowSearch, even
                // with the same value.
                if (_boundControl.InvokeRequired)
                {
                    _boundControl.BeginInvoke(new MethodInvoker(() => ShowSearch = value));
                    return;
                }

                _showSearch = value;
                OnPropertyChanged(nameof(ShowSearch));
            }
        }

        public List<Customer> Customers
        {
            get => _customers;
            set
            {
                if (value == _customers)
                {
                    return;
                }

                if (_boundControl.InvokeRequired)
                {
                    _boundControl.BeginInvoke(new MethodInvoker(() => Customers = value));
                    return;
                }

                _customers = value;
                OnPropertyChanged(nameof(Customers));
            }
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                if (value == _errorMessage)
                {
                    return;
                }

                if (_boundControl.InvokeRequired)
                {
                    _boundControl.BeginInvoke(new MethodInvoker(() => ErrorMessage = value));
                    return;
                }

                _errorMessage = value;
                OnPropertyChanged(nameof(ErrorMessage));
                OnPropertyChanged(nameof(HasError));
            }
        }

        public bool HasError => !string.IsNullOrWhiteSpace(ErrorMessage);

        /// <summary>
        /// The account loaded after the last successful login. A later failed login leaves it set.
        /// Processor uses it to decide whether the result is just this account.
        /// </summary>
        private Customer AuthenticatedCustomer { get; set; }

        /// <summary>
        /// The token counts as expired 5 seconds early. With ValidSeconds 3600 and Created at
        /// 10:00:00, at 10:59:56 the age plus 5 is 3601 seconds, which is above 3600, so a new
        /// login runs.
        /// </summary>
        private bool RequiresAuthentication =>
                _cachedCredentials == null || _cachedCredentials.Username != UserName ||
                ((DateTime.Now.Add(TimeSpan.FromSeconds(5d)) - _cachedCredentials.Created).TotalSeconds) > _cachedCredentials.ValidSeconds;

        public bool AuthenticationFailed
        {
            get => _authenticationFailed;
            set
            {
                if (value == _authenticationFailed)
                {
                    return;
                }

                if (_boundControl.InvokeRequired)
                {
                    _boundControl.BeginInvoke(new MethodInvoker(() => AuthenticationFailed = value));
                    return;
                }

                _authenticationFailed = value;
                OnPropertyChanged(nameof(AuthenticationFailed));
            }
        }

        /// <summary>
        /// Null, empty or whitespace types count as consumer, as do consumer and employee, compared
        /// in lower case.
        /// </summary>
        private bool IsConsumer(string accountType)
        {
            var type = accountType?.ToLower();
            return string.IsNullOrWhiteSpace(type) || type.Equals(CONSUMER_ACCOUNT_TYPE) || type.Equals(EMPLOYEE_ACCOUNT_TYPE);
        }

        /// <summary>
        /// Only employee, dealer and consumer hide the search box. Any other type, including null
        /// or an unknown one, falls to default and shows it.
        /// </summary>
        private bool ShouldSearch(string accountType)
        {
            switch (accountType?.ToLower())
            {
                case EMPLOYEE_ACCOUNT_TYPE:
                case DEALER_ACCOUNT_TYPE:
                case CONSUMER_ACCOUNT_TYPE:
                    return false;
                case DISTRIBUTOR_ACCOUNT_TYPE:
                case ADMINISTRATOR_ACCOUNT_TYPE:
                case SUPPORT_ACCOUNT_TYPE:
                default:
                    return true;
            }
        }

        /// <summary>
        /// Runs on the processing block, one call at a time. The (customers, error) pair it returns
        /// is applied as-is by the stop block, so (null, null) clears both the list and the error.
        /// </summary>
        private async Task<(List<Customer>, string)> Processor(bool forceAuthentication)
        {
            // Starts from the account loaded earlier; with none loaded yet, the null type makes
            // this true.
            bool showSearch = ShouldSearch(AuthenticatedCustomer?.Type);
            if (forceAuthentication || RequiresAuthentication)
            {
                var (loginResponse, error) = await Authenticate();

                if (loginResponse != null)
                {
                    _cachedCredentials = loginResponse;
                    AuthenticationFailed = false;
                    if (forceAuthentication)
                    {
                        // A forced login discards the previous query text.
                        SearchText = null;
                    }
                }
                else
                {
                    // Dropping the token makes the next request log in again, even without
                    // forceAuthentication.
                    _cachedCredentials = null;
                    AuthenticationFailed = true;
                    return (null, error);
                }

                BusyMessage = LOADING_ACCOUNT_MESSAGE;
                try
                {
                    var response = await _cloudServices.GetAccountAsync(_cachedCredentials.Username);
                    // When Data is null or the call throws, AuthenticatedCustomer and ShowSearch
                    // keep their earlier values and the request carries on.
                    if (response.Data != null)
                    {
                        AuthenticatedCustomer = response.Data;
                        showSearch = ShouldSearch(AuthenticatedCustomer.Type);
                        ShowSearch = showSearch;
                    }
                }
                catch (Exception e)
                {
                    _log.ErrorFormat("Error: {0}", e);
                }
            }

            // An account that can search but has no query gets (null, null), which clears the list
            // instead of running a search.
            if (showSearch && string.IsNullOrWhiteSpace(SearchText))
            {
                return (null, null);
            }

            // Consumer-type accounts get a list holding only the signed-in account, and no search
            // call is made.
            if (AuthenticatedCustomer != null && IsConsumer(AuthenticatedCustomer.Type))
            {
                return (new List<Customer> { AuthenticatedCustomer }, null);
            }

            return await Search();
        }

        /// <summary>
        /// Returns (token, null) on success or (null, message) on failure. The server's error text
        /// is passed through, and an exception becomes a fixed message after logging.
        /// </summary>
        private async Task<(C4AuthResponse, string)> Authenticate()
        {
            try
            {
                BusyMessage = AUTHENTICATING_MESSAGE;
                var response = await _cloudServices.AuthenticateAsync(UserName, Password);
                if (response.Data == null)
                {
                    return (null, response.Error.Message);
                }

                return (response.Data, null);
            }
            catch (Exception e)
            {
                _log.ErrorFormat("Error: {0}", e);
                return (null, "Authentication Failed");
            }
        }

        private async Task<(List<Customer>, string)> Search()
        {
            try
            {
                BusyMessage = "Loading remote accounts...";
                var filter = Quasario.RemoteAccessService.Extensions.CreateFilter(CustomerSearchField.Name, null, false);
                if (!string.IsNullOrWhiteSpace(SearchText) && SearchField != null)
                {
                    // SearchField may hold an enum value or its name. Text that does not parse to
                    // CustomerSearchField is ignored, and the search runs with the base filter
                    // only.
                    var parsed = Enum.TryParse(SearchField.ToString(), out CustomerSearchField field);
                    if (parsed)
                    {
                        filter.AddField(field, SearchText, true);
                    }
                }

                var response = await _cloudServices.SearchCustomersAsync(_cachedCredentials.Username, filter);
                // Pages are fetched while Offset + Limit is below TotalCount. With Limit 100 and
                // TotalCount 250, requests go to offsets 100 and 200, and the loop stops because
                // 300 is not below 250.
                if (HasMoreData(response.Data))
                {
                    // The first page's list becomes the accumulator, so later pages are appended
                    // to it in place.
                    var completeCustomers = response.Data.Results;
                    while (HasMoreData(response.Data))
                    {
                        // Shows progress such as "Loading remote accounts 100 of 250..." with N0
                        // digit grouping.
                        BusyMessage = $"{LOADING_MESSAGE} {completeCustomers.Count:N0} of {response.Data.TotalCount:N0}...";
                        response = await _cloudServices.SearchCustomersAsync(
                                _cachedCredentials.Username,
                                filter,
                                response.Data.Limit,
                                response.Data.Offset + response.Data.Limit);
                        completeCustomers.AddRange(response.Data.Results);
                    }

                    if (response.Data != null)
                    {
                        // The last page's result object carries the merged list, so the return
                        // below covers all pages.
                        response.Data.Results = completeCustomers;
                    }
                }

                return (response.Data.Results, null);
            }
            catch (Exception e)
            {
                _log.ErrorFormat("Error: {0}", e);
                return (null, SEARCH_FAILED_MESSAGE);
            }
        }

        /// <summary>
        /// Gate stage: drops a request while IsBusy is set, otherwise marks busy and forwards the
        /// flag to the buffer. Encapsulate exposes the action as input and the buffer as output, so
        /// the pair acts as one block.
        /// </summary>
        private IPropagatorBlock<bool, bool> CreateStartRequestBlock()
        {
            BufferBlock<bool> buffer = new BufferBlock<bool>();
            ActionBlock<bool> action = new ActionBlock<bool>(async isSearch =>
            {
                // A request that arrives while another runs is dropped, not queued.
                if (IsBusy)
                    return;
                IsBusy = true;
                await buffer.SendAsync(isSearch);
            });
            // Encapsulate does not link the two inner blocks, so this carries the action's
            // completion or fault over to the buffer. That lets Dispose's Complete reach the later
            // stages.
            action.Completion.ContinueWith(block =>
            {
                if (block.IsFaulted)
                    ((IDataflowBlock)buffer).Fault(block.Exception);
                else
                    buffer.Complete();
            });
            return DataflowBlock.Encapsulate(action, buffer);
        }

        /// <summary>
        /// Runs Processor serially. BoundedCapacity 1 lets this block hold at most one flag; any
        /// extra waits in the start block's buffer.
        /// </summary>
        private TransformBlock<bool, (List<Customer>, string)> CreateProcessingBlock() =>
                new TransformBlock<bool, (List<Customer>, string)>(Processor, new ExecutionDataflowBlockOptions
                {
                    MaxDegreeOfParallelism = 1,
                    BoundedCapacity = 1
                });

        /// <summary>
        /// True while pages remain; a null result counts as no more data.
        /// </summary>
        private bool HasMoreData(CustomerSearchResult results) => results != null && results.Offset + results.Limit < results.TotalCount;

        /// <summary>
        /// Runs for every result, success or failure. It clears the busy state and message and
        /// replaces both the list and the error text.
        /// </summary>
        private ITargetBlock<(List<Customer>, string)> CreateStopBlock() =>
                new ActionBlock<(List<Customer> customers, string errorMessage)>(input =>
                {
                    IsBusy = false;
                    BusyMessage = null;
                    Customers = input.customers;
                    ErrorMessage = input.errorMessage;
                });

        /// <summary>
        /// Links start → process → end. Dispose completes only the first block and awaits the last,
        /// relying on these links to pass completion along.
        /// </summary>
        private void BuildDataFlow()
        {
            _startFlow = CreateStartRequestBlock();
            var process = CreateProcessingBlock();
            _endFlow = CreateStopBlock();
            _startFlow.LinkToWithPropagation(process);
            process.LinkToWithPropagation(_endFlow);
        }

        public void Process(bool forceAuthentication)
        {
            // Post fails when the start block declines the flag, for example after Dispose has
            // completed it. A request dropped because of IsBusy still counts as accepted.
            bool result = DataflowBlock.Post(_startFlow, forceAuthentication);
            if (!result)
            {
                ErrorMessage = "Unable to perform action";
            }
        }

        /// <summary>
        /// Only Enter with search enabled starts a request. Marking the key handled and suppressing
        /// the key press keeps the control from processing it further.
        /// </summary>
        public void CheckForProcessRequest(KeyEventArgs args)
        {
            if (args.KeyCode != Keys.Return || !IsSearchEnabled)
            {
                return;
            }

            args.Handled = true;
            args.SuppressKeyPress = true;
            // Enter never forces a new login, so a cached valid token is reused.
            Process(false);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Being async void, Dispose returns to its caller at the first await, before the last
        /// stage has finished.
        /// </summary>
        public async void Dispose()
        {
            _startFlow.Complete();
            await _endFlow.Completion;
        }
    }
}
