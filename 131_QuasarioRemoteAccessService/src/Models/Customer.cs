/*
 * Holds a customer record that Newtonsoft.Json reads and writes, and raises PropertyChanged when
 * most of its properties change. Each notifying setter compares the new value with its private
 * backing field and returns early when they are equal, so assigning an unchanged value, as
 * repeated deserialization does, raises no event. A few auto-properties never notify, and
 * FullName, ConnectAs and RefreshStatus stay out of JSON. Equality is by Name, compared ordinally
 * without case, and GetHashCode uses the same comparer so customers that compare equal also hash
 * alike.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Quasario.RemoteAccessService.Annotations;
using Newtonsoft.Json;

namespace Quasario.RemoteAccessService.Models
{
    /// <summary>
    ///     Interfaces directly with the customer.json endpoint within Remote Access
    /// </summary>
    public class Customer : INotifyPropertyChanged
    {
        /// <summary>
        /// The JSON key is allowsSupport while the property is AllowSupport; the attribute, not the
        /// property name, decides the key.
        /// </summary>
        [JsonProperty("allowsSupport")]
        public bool AllowSupport
        {
            get => _allowSupport;
            set
            {
                // Returning on an equal value skips both the assignment and PropertyChanged; every
                // notifying setter below repeats this guard.
                if (value == _allowSupport)
                    return;
                _allowSupport = value;
                // With no argument, CallerMemberName supplies AllowSupport as the property name.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// NullValueHandling.Ignore leaves the key out when writing a null and skips a JSON null
        /// when reading, so the current value stays.
        /// </summary>
        [JsonProperty("controllerCommonName", NullValueHandling = NullValueHandling.Ignore)]
        public string ControllerCommonName
        {
            get => _controllerCommonName;
            set
            {
                if (value == _controllerCommonName)
                    return;
                _controllerCommonName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A non-nullable bool with no NullValueHandling, so false is still written out.
        /// </summary>
        [JsonProperty("enabled")]
        public bool Enabled
        {
            get => _enabled;
            set
            {
                if (value == _enabled)
                    return;
                _enabled = value;
                OnPropertyChanged();
            }
        }

        //The url around the API this entity can be found at
        [JsonProperty("href", NullValueHandling = NullValueHandling.Ignore)]
        public string ApiUrl
        {
            get => _apiUrl;
            set
            {
                // String == is ordinal and case-sensitive, so a URL differing only in letter case
                // still notifies.
                if (value == _apiUrl)
                    return;
                _apiUrl = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// On a new instance an absent id leaves 0, and 0 is written back out because no null
        /// handling applies to an int.
        /// </summary>
        [JsonProperty("id")]
        public int Id
        {
            get => _id;
            set
            {
                if (value == _id) return;
                _id = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Name drives Equals, == and GetHashCode below, so it must not change while the customer
        /// is a key in a hashed collection.
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name
        {
            get => _name;
            set
            {
                if (value == _name)
                    return;
                _name = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("email", NullValueHandling = NullValueHandling.Ignore)]
        public string Email
        {
            get => _email;
            set
            {
                if (value == _email)
                    return;
                _email = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("firstName", NullValueHandling = NullValueHandling.Ignore)]
        public string FirstName
        {
            get => _firstName;
            set
            {
                if (value == _firstName)
                    return;
                _firstName = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("lastName", NullValueHandling = NullValueHandling.Ignore)]
        public string LastName
        {
            get => _lastName;
            set
            {
                if (value == _lastName)
                    return;
                _lastName = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("serviceLevel", NullValueHandling = NullValueHandling.Ignore)]
        public string ServiceLevel
        {
            get => _serviceLevel;
            set
            {
                if (value == _serviceLevel)
                    return;
                _serviceLevel = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("version", NullValueHandling = NullValueHandling.Ignore)]
        public string Version
        {
            get => _version;
            set
            {
                if (value == _version)
                    return;
                _version = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("allowsPatching")]
        public bool AllowsPatching
        {
            get => _allowsPatching;
            set
            {
                if (value == _allowsPatching)
                    return;
                _allowsPatching = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Nullable, so a missing or null created key stays null rather than becoming
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty("created", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? Created
        {
            get => _created;
            set
            {
                // Lifted == on DateTime? is true when both sides are null, so assigning null over
                // null raises nothing.
                if (value == _created)
                    return;
                _created = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Typed as a string, not a bool, so the setter compares and stores text.
        /// </summary>
        [JsonProperty("hasLoggedIn", NullValueHandling = NullValueHandling.Ignore)]
        public string HasLoggedIn
        {
            get => _hasLoggedIn;
            set
            {
                if (value == _hasLoggedIn)
                    return;
                _hasLoggedIn = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("lastCheckIn", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastCheckIn
        {
            get => _lastCheckIn;
            set
            {
                if (value == _lastCheckIn) return;
                _lastCheckIn = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("modified", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? Modified
        {
            get => _modified;
            set
            {
                if (value == _modified) return;
                _modified = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("provisionDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? ProvisionDate
        {
            get => _provisionDate;
            set
            {
                if (value == _provisionDate) return;
                _provisionDate = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        public string Type
        {
            get => _type;
            set
            {
                if (value == _type) return;
                _type = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("lastSync", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastSync
        {
            get => _lastSync;
            set
            {
                if (value == _lastSync) return;
                _lastSync = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// AutoRefresh through OverrideAccountPassword are plain auto-properties, so setting them
        /// in code raises no PropertyChanged and bound views will not refresh.
        /// </summary>
        [JsonProperty("autoRefresh", NullValueHandling = NullValueHandling.Ignore)]
        public bool? AutoRefresh { get; set; }

        [JsonProperty("lastRefresh", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastRefresh { get; set; }

        [JsonProperty("lastConnectionAttempt", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastConnectionAttempt { get; set; }

        [JsonProperty("overrideAccountUserName", NullValueHandling = NullValueHandling.Ignore)]
        public string OverrideAccountUserName { get; set; }

        /// <summary>
        /// Reading and writing of this value go through EncryptingJsonConverter instead of the
        /// default string handling.
        /// </summary>
        [JsonProperty("overrideAccountPassword", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(EncryptingJsonConverter))]
        public string OverrideAccountPassword { get; set; }

        /// <summary>
        /// Joins with one space even when a part is null: FirstName "X" and LastName null give "X
        /// ". Changes to either part raise no FullName notification.
        /// </summary>
        [JsonIgnore]
        public string FullName => FirstName + " " + LastName;

        /// <summary>
        /// Gives "Dealer" only when both override fields are null or whitespace; with only the
        /// password set it returns OverrideAccountUserName, which may then be null or blank.
        /// </summary>
        [JsonIgnore]
        public string ConnectAs =>
            string.IsNullOrWhiteSpace(OverrideAccountUserName) && string.IsNullOrWhiteSpace(OverrideAccountPassword)
                ? "Dealer"
                : OverrideAccountUserName;

        /// <summary>
        /// Local display state kept out of JSON; the setter passes nameof explicitly, which yields
        /// the same name CallerMemberName would.
        /// </summary>
        [JsonIgnore]
        public string RefreshStatus
        {
            get => _refreshStatus;
            set
            {
                if (value == _refreshStatus) return;
                _refreshStatus = value;
                OnPropertyChanged(nameof(RefreshStatus));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The attribute marks this method as the notifier for analysis tools; CallerMemberName
        /// fills in the caller's property name when none is passed.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The ?. operator reads the handler once, so invoking it with no subscribers does
            // nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Private Backing Fields

        /// <summary>
        /// Backing fields for the notifying properties; writing them directly bypasses both the
        /// equality guard and PropertyChanged.
        /// </summary>
        private bool _allowSupport;
        private string _controllerCommonName;
        private bool _enabled;
        private string _apiUrl;
        private int _id;
        private string _name;
        private string _email;
        private string _firstName;
        private string _lastName;
        private string _serviceLevel;
        private string _version;
        private bool _allowsPatching;
        private DateTime? _created;
        private string _hasLoggedIn;
        private DateTime? _lastCheckIn;
        private DateTime? _modified;
        private DateTime? _provisionDate;
        private string _type;
        private DateTime? _lastSync;
        private string _refreshStatus;

        #endregion

        #region Equals/GetHashCode/Operator Implementations

        /// <summary>
        /// A non-Customer argument becomes null through the as cast, and comparing against null
        /// gives false.
        /// </summary>
        public override bool Equals(object other)
        {
            return Equals(other as Customer);
        }

        /// <summary>
        /// Delegates to ==, so two customers are equal when they are the same reference or their
        /// Names match ignoring case.
        /// </summary>
        public virtual bool Equals(Customer other)
        {
            return this == other;
        }

        public override int GetHashCode()
        {
            // A null Name hashes to int.MinValue; otherwise the case-insensitive hash puts "abc"
            // and "ABC" in one bucket, matching ==.
            return Name == null ? int.MinValue : StringComparer.OrdinalIgnoreCase.GetHashCode(Name);
        }

        public static bool operator ==(Customer item1, Customer item2)
        {
            // The same reference, including both arguments null, counts as equal before any Name
            // check.
            if (ReferenceEquals(item1, item2)) return true;
            // compareByName is null when item1 or its Name is null, so two distinct customers with
            // null Names are unequal; a null item2 gives false. Example: "abc" against "ABC" gives
            // true.
            var compareByName = item1?.Name?.Equals(item2?.Name, StringComparison.OrdinalIgnoreCase);
            // ReSharper disable once PossibleInvalidOperationException
            // ReSharper disable once MergeSequentialChecks
            if (compareByName != null && compareByName.Value) return true;
            return false;
        }

        public static bool operator !=(Customer item1, Customer item2)
        {
            // Defined as the exact negation of ==, so both operators always agree.
            return !(item1 == item2);
        }

        #endregion
    }
}
