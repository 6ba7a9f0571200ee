/*
 * Keeps the recent and favorite customer lists and the form state. It loads them from a JSON store
 * file, or converts them from a legacy XML file, and writes them back on save. After a load, each
 * customer with no refresh time or one outside the cache window is posted to a dataflow
 * ActionBlock. The block authenticates against the cloud service and searches for that customer in
 * parallel, then raises CustomerDataRefreshed. LoadAsync replaces the whole store, so collections
 * read from Recent or Favorites before it belong to the discarded store. SaveAsync cancels the
 * block, and no refreshes run after it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using System.Xml.Serialization;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;
using Quasario.RemoteAccess.Annotations;
using Quasario.RemoteAccessService;
using Quasario.RemoteAccessService.Interfaces;
using Quasario.RemoteAccessService.Models;
using Newtonsoft.Json;
using C4AuthResponse = Quasario.RemoteAccessService.Models.C4AuthResponse;

namespace Quasario.RemoteAccess.UIv2
{
    public class RemoteAccountsViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// A customer refreshed within this many hours is not fetched again by LoadAsync.
        /// </summary>
        public const int CACHE_LENGTH_IN_HOURS = 2;

        private static readonly IConfiguredLogger _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        private readonly ICryptography _cryptography;
        private readonly ICloudServices _cloudServices;
        private readonly ISystemInformation _systemInformation;
        /// <summary>
        /// Not readonly: LoadAsync swaps in the deserialized or converted store.
        /// </summary>
        private RemoteAccountStore _store;
        private Customer _selectedCustomer;
        /// <summary>
        /// Runs UpdateCustomer for each posted customer, at most refreshConcurrency at a time,
        /// until the token is cancelled.
        /// </summary>
        private readonly ActionBlock<Customer> _updateCustomers;
        private readonly CancellationTokenSource _cancellationSource;

        /// <summary>
        /// Null dependencies are replaced with default implementations. refreshConcurrency becomes
        /// the block's MaxDegreeOfParallelism.
        /// </summary>
        public RemoteAccountsViewModel(ISystemInformation systemInformation = null,
            ICloudServices cloudServices = null, ICryptography cryptography = null, int refreshConcurrency = 2)
        {
            _cryptography = cryptography ?? new C4Cryptography();
            _cloudServices = cloudServices ?? CloudServices.SharedInstance;
            _systemInformation = systemInformation ?? new C4SystemInformation();
            _store = new RemoteAccountStore();
            _cancellationSource = new CancellationTokenSource();
            _updateCustomers = new ActionBlock<Customer>(UpdateCustomer, new ExecutionDataflowBlockOptions
            {
                CancellationToken = _cancellationSource.Token,
                MaxDegreeOfParallelism = refreshConcurrency
            });
        }

        /// <summary>
        /// Raised from UpdateCustomer on the dataflow block's worker threads, not the caller's
        /// thread, so UI handlers must marshal.
        /// </summary>
        public event Action<Customer> CustomerDataRefreshed;

        /// <summary>
        /// These return the current store's collections, which change identity when LoadAsync
        /// replaces _store.
        /// </summary>
        public ObservableCollection<Customer> Recent { get { return _store.Recent; } }
        public ObservableCollection<Customer> Favorites { get { return _store.Favorites; } }
        public FormState State { get { return _store.State; } }

        public Customer SelectedCustomer
        {
            get { return _selectedCustomer; }
            set
            {
                if (value == _selectedCustomer) return;
                _selectedCustomer = value;
                OnPropertyChanged();
                // CanConnect is derived from SelectedCustomer, so it is notified as well.
                OnPropertyChanged(nameof(CanConnect));
            }
        }

        public bool CanConnect { get { return SelectedCustomer != null; } }

        /// <summary>
        /// Always returns the current store's State. If loading throws, that is the state of the
        /// store held before the failure.
        /// </summary>
        public async Task<FormState> LoadAsync()
        {
            try
            {
                var storeContents = await _systemInformation.ReadRemoteAccountStoreFileAsync();
                // A missing file (null) triggers legacy conversion. JSON that deserializes to null
                // yields an empty store.
                _store = storeContents != null ? JsonConvert.DeserializeObject<RemoteAccountStore>(storeContents) ?? new RemoteAccountStore() : await ConvertLegacyAsync();
                ReorderRecent();

                // Duration() makes the age absolute, so future timestamps also count as stale.
                // Example: refreshed 3 hours ago gives 3h > 2h, so it is refreshed; 1 hour ago is
                // skipped. Union drops a customer object that is in both lists, so it is posted
                // once.
                var customersToRefresh = (IEnumerable<Customer>)_store.Favorites.Where(c => c.LastRefresh == null || (DateTime.Now - c.LastRefresh)?.Duration() > TimeSpan.FromHours(CACHE_LENGTH_IN_HOURS)).Union(Recent.Where(c => c.LastRefresh == null || (DateTime.Now - c.LastRefresh)?.Duration() > TimeSpan.FromHours(CACHE_LENGTH_IN_HOURS))).Distinct();
                foreach (var customer in customersToRefresh)
                {
                    SendUpdateRequest(customer);
                }

                if (_store.State == null)
                {
                    // A start tab is chosen only when the store carries no saved state.
                    _store.State = new FormState {SelectedTabIndex = ChoseStartIndex()};
                }
            }
            catch (JsonSerializationException)
            {
                // An unreadable store file is deleted, so the next load falls back to legacy
                // conversion or an empty store.
                await _systemInformation.DeleteRemoteAccountStoreFileAsync();
            }
            catch (Exception ex)
            {
                _log.ErrorFormat("Unexpected error: {0}", ex);
            }

            return _store.State;
        }

        private void ReorderRecent()
        {
            if(_store?.Recent == null) return;

            // Keeps only the ten entries with the latest LastConnectionAttempt, newest first.
            var recents = _store.Recent.OrderByDescending(r => r.LastConnectionAttempt).Take(10).ToArray();
            _store.Recent.Clear();
            foreach (var recent in recents)
            {
                _store.Recent.Add(recent);
            }
        }

        /// <summary>
        /// Turns each Account in the legacy XML AccountList into a favorite and decrypts its
        /// password. Any exception is logged and yields an empty store.
        /// </summary>
        private async Task<RemoteAccountStore> ConvertLegacyAsync()
        {
            var rawData = await _systemInformation.ReadLegacyRemoteAccountStoreFileAsync();
            if (rawData == null) return new RemoteAccountStore();

            try
            {
                var deserializer = new XmlSerializer(typeof(AccountList));
                using (var stream = new StringReader(rawData))
                {
                    var favs = new ObservableCollection<Customer>();

                    // Content that is not an AccountList gives an empty store rather than an
                    // error.
                    if (!(deserializer.Deserialize(stream) is AccountList legacyList))
                    {
                        return new RemoteAccountStore();
                    }

                    foreach (var entry in legacyList.Accounts)
                    {
                        if (entry is Account account)
                        {
                            // Blank user or password becomes null, so UpdateCustomer falls back to
                            // the dealer credentials.
                            favs.Add(new Customer
                            {
                                Name = account.Name,
                                OverrideAccountUserName = string.IsNullOrWhiteSpace(account.User) ? null : account.User,
                                OverrideAccountPassword = string.IsNullOrWhiteSpace(account.Password) ? null : _cryptography.Decrypt(account.Password)
                            });
                        }
                    }

                    return new RemoteAccountStore{Favorites = favs};
                }
            }
            catch (Exception ex)
            {
                _log.ErrorFormat("Unexpected error: {0}", ex);
                return new RemoteAccountStore();
            }
        }

        private void SendUpdateRequest(Customer customer)
        {
            // Post returns false once the block's token is cancelled by SaveAsync or Dispose. The
            // customer is then only logged, not refreshed.
            if (!_updateCustomers.Post(customer))
            {
                _log.WarnFormat("Update processor did not accept customer({0})", customer.Name);
            }
        }

        /// <summary>
        /// Index 0 if there are recents, 1 if only favorites, otherwise 2.
        /// </summary>
        private int ChoseStartIndex()
        {
            if (_store.Recent.Count > 0)
                return 0;

            if (_store.Favorites.Count > 0)
                return 1;

            return 2;
        }

        public async Task SaveAsync(FormState state)
        {
            try
            {
                // Cancelling first drops pending refreshes and makes later posts fail. A
                // CancellationTokenSource cannot be reset, so this instance never refreshes again.
                _cancellationSource.Cancel();
                _store.State = state;
                await _systemInformation.WriteRemoteAccountStoreFileAsync(JsonConvert.SerializeObject(_store));
            }
            catch (Exception e)
            {
                // Write failures are logged and not rethrown to the caller.
                _log.ErrorFormat("Unexpected error: {0}", e);
            }
        }

        public void AddFavorite(Customer customer, bool forceRefresh = false)
        {
            if (ShouldSkipCustomer(customer)) return;
            if(forceRefresh) SendUpdateRequest(customer);
            else customer.LastRefresh = DateTime.Now;
            CheckOverrideAccount(customer);
            Favorites.Add(customer);
        }

        /// <summary>
        /// Clears the override credentials when the override username equals the dealer's, ignoring
        /// case. Example: dealer "Admin" and override "admin" are cleared, and refreshes then use
        /// the dealer's stored password.
        /// </summary>
        private void CheckOverrideAccount(Customer customer)
        {
            var dealerInfo = _systemInformation.DealerInfo;
            if (!string.IsNullOrWhiteSpace(dealerInfo.Username) && dealerInfo.Username.Equals(customer.OverrideAccountUserName, StringComparison.OrdinalIgnoreCase))
            {
                customer.OverrideAccountUserName = null;
                customer.OverrideAccountPassword = null;
            }
        }

        public void RemoveFavorite(Customer customer)
        {
            if (customer == null) return;
            var found = Favorites.FirstOrDefault(c => c == customer);
            if (found != null) Favorites.Remove(found);
        }

        /// <summary>
        /// Stamps the attempt time and updates the entry in place or appends it. If that makes 11
        /// entries, the one with the oldest attempt is dropped.
        /// </summary>
        public void AddRecent(Customer customer)
        {
            if (customer == null) return;

            var index = Recent.IndexOf(customer);

            customer.LastConnectionAttempt = DateTime.Now;
            CheckOverrideAccount(customer);

            if (index < 0) Recent.Add(customer);
            else Recent[index] = customer;

            if (Recent.Count > 10)
            {
                var leave = Recent.OrderByDescending(c => c.LastConnectionAttempt).Take(10).ToList();
                Recent.Clear();
                foreach (var customer1 in leave)
                {
                    Recent.Add(customer1);
                }
            }
        }

        // https://docs.microsoft.com/en-us/dotnet/api/system.componentmodel.inotifypropertychanged.propertychanged
        public event PropertyChangedEventHandler PropertyChanged;

        // https://docs.microsoft.com/en-us/dotnet/api/system.componentmodel.inotifypropertychanged.propertychanged?redirectedfrom=MSDN&view=netframework-4.7.2#system-componentmodel-inotifypropertychanged-propertychanged
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Skips null customers, those with neither a positive Id nor a name, and those already in
        /// Favorites.
        /// </summary>
        private bool ShouldSkipCustomer(Customer customer)
        {
            return customer == null || ((customer.Id <= 0 && string.IsNullOrWhiteSpace(customer.Name)) || Favorites.Any(c => c == customer));
        }

        /// <summary>
        /// Gets the C4AuthResponse from the cloud servies for the provided credentials.
        /// </summary>
        /// <param name="username">User's username</param>
        /// <param name="password">User's password</param>
        /// <returns>C4AuthResponse from cloud services, will return null if there was an error.</returns>
        private C4AuthResponse Authenticate(string username, string password)
        {
            // Blocks on the async call. Exceptions come wrapped in an AggregateException and are
            // caught in UpdateCustomer.
            var auth = _cloudServices.AuthenticateAsync(username, password).Result;

            if (auth.Error != null)
            {
                _log.ErrorFormat("Error authenticating {0}: {1}", username, auth.Error);
                return null;
            }

            return auth.Data;
        }

        /// <summary>
        /// Sets RefreshStatus at each step so callers can show progress. Override credentials are
        /// used when set, otherwise the dealer's.
        /// </summary>
        private async Task UpdateCustomer(Customer customer)
        {
            try
            {
                customer.RefreshStatus = "Updating...";
                var username = string.IsNullOrWhiteSpace(customer.OverrideAccountUserName)
                    ? _systemInformation.DealerInfo.Username
                    : customer.OverrideAccountUserName;

                var password = string.IsNullOrWhiteSpace(customer.OverrideAccountPassword)
                    ? _systemInformation.DealerInfo.Password
                    : customer.OverrideAccountPassword;

                var authResponse = Authenticate(username, password);
                if (authResponse == null)
                {
                    customer.RefreshStatus = "Auth Failed";
                    return;
                }

                // Looks the customer up by name; the result must contain at most one match.
                var searchParams = new Dictionary<CustomerSearchField, (string SearchString, bool SearchMode)>
                {
                    { CustomerSearchField.Name, (customer.Name, true) }
                };
                var searchResult = await _cloudServices.SearchCustomersAsync(authResponse.Username, searchParams, 1);
                if (searchResult.Error != null)
                {
                    _log.ErrorFormat("Error searching for customer({0}) refresh: {1}", customer.Name, searchResult.Error);
                    customer.RefreshStatus = "Search Failed";
                    return;
                }

                // SingleOrDefault throws if several results come back, which ends in status
                // "Error". A null result list counts as not found.
                var refreshed = searchResult.Data.Results?.SingleOrDefault();
                if (refreshed == null)
                {
                    customer.RefreshStatus = "Not found";
                    return;
                }

                // The fetched object carries over the fields kept only locally. Its reference
                // replaces the local variable, so the event receives the new object. This method
                // does not put it into Recent or Favorites.
                refreshed.LastRefresh = DateTime.Now;
                refreshed.OverrideAccountUserName = customer.OverrideAccountUserName;
                refreshed.OverrideAccountPassword = customer.OverrideAccountPassword;
                refreshed.LastConnectionAttempt = customer.LastConnectionAttempt;
                customer = refreshed;
                customer.RefreshStatus = "Updated";
            }
            catch (Exception e)
            {
                customer.RefreshStatus = "Error";
                _log.ErrorFormat("Unexpected exception: {0}", e);
            }
            finally
            {
                // Raised for every outcome, success or failure, with RefreshStatus already set.
                CustomerDataRefreshed?.Invoke(customer);
            }
        }

        public void Dispose()
        {
            if(_cancellationSource == null) return;

            // Cancelling stops queued refreshes before the token source is disposed.
            _cancellationSource.Cancel();
            _cancellationSource.Dispose();
        }
    }
}
