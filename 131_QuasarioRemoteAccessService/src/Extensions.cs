/*
 * Static helpers for the remote access service. They cover hex key encoding for the link
 * handshake, request/response exchanges over a stream, a retry-once wrapper, customer search
 * filter building and flattening, and small conversions for XML, endpoints, cache lookups and TCP
 * keep-alive. The search helpers chain together: CreateFilter or AddField fill a dictionary keyed
 * by search field, And adds more terms, and FlattenSearch turns the dictionary into one query
 * string. Both send methods write a message, start a read, then block on the state's completion
 * event until the timeout.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Caching;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Web;
using System.Xml.Linq;
using Quasario.Client;
using Quasario.RemoteAccessService.Models;
using Newtonsoft.Json;
using Data = System.Collections.Generic.Dictionary<Quasario.RemoteAccessService.CustomerSearchField, (string Text, bool IsEqual)>;

namespace Quasario.RemoteAccessService
{
    public static class Extensions
    {
        private static readonly Designer.Interfaces.IConfiguredLogger _log =
            Quasario.Client.Logger.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Turns a hex string into a length-prefixed byte array: byte 0 holds the number of decoded
        /// bytes and each later byte holds one pair of hex digits, so "0A1B" becomes {2, 0x0A,
        /// 0x1B}. The input needs an even number of hex digits, since an odd count makes the last
        /// Substring throw. A count above 255 is cut down by the byte cast.
        /// </summary>
        public static byte[] ConvertToLengthByteArray(this string key)
        {
            var keyBytes = new byte[((key.Length / 2) + 1)];
            keyBytes[0] = (byte)(key.Length / 2);
            
            for (int i = 0, pos = 1; i < key.Length; i += 2, ++pos)
            {
                int b = Convert.ToInt32(key.Substring(i, 2), 16);
                keyBytes[pos] = (byte)b;
            }

            return keyBytes;
        }

        /// <summary>
        /// Serializes the request to JSON, writes it, starts the read, and then blocks the calling
        /// thread for up to timeOut milliseconds. It returns the deserialized reply, or null on
        /// timeout, on a failed state, or on any logged exception.
        /// </summary>
        public static TResult SendJsonAsync<TRequest, TResult>(this Stream stream, TRequest message, int timeOut) where TResult : class where TRequest : class
        {
            try
            {
                var state = new SocketEventState(stream, null);
		        var serialized = JsonConvert.SerializeObject(message);
		        _log.DebugFormat("Sending request: {0}", serialized);
		        state.Write(serialized);
                state.Read();

                if (state.ReadCompleteEvent.WaitOne(timeOut) && state.WasSuccess)
                {
                    _log.DebugFormat("Received response: {0}", state.Response);
                    return JsonConvert.DeserializeObject<TResult>(state.Response);
                }

                return null;
            }
            catch (Exception ex)
            {
                _log.Error($"Error in {nameof(SendJsonAsync)}: {ex}");
                return null;
            }
        }

        /// <summary>
        /// Runs the same write-read-wait exchange on the thread pool for raw text.
        /// terminationPredicate goes to the state unchanged, or null when omitted, and the task
        /// result is null on timeout, failure or error.
        /// </summary>
        public static Task<string> SendTextAsync(this Stream stream, string message, int timeOut,
            Func<string, bool> terminationPredicate = null)
        {
            return Task.Run(() =>
            {
                try
                {
                    var state = new SocketEventState(stream, terminationPredicate);
                    state.Write(message);
                    state.Read();

                    if (state.ReadCompleteEvent.WaitOne(timeOut) && state.WasSuccess)
                    {
                        return state.Response;
                    }

                    return null;
                }
                catch (Exception ex)
                {
                    _log.Error($"Error in {nameof(SendTextAsync)}: {ex}");
                    return null;
                }
            });
        }

        /// <summary>
        /// Attempt to execute a method.  If an exception occurs in the initial execution, attempt to perform an action,
        /// and re-exexute the method.  This gives us a single attempt to do a activity that would possibly fix a problem
        /// with a call, and then retried.  If the method requested throws an exception twice, this method propagates
        /// a wrapped (Models.RasException) exception, indicating the method that failed.
        /// </summary>
        /// <typeparam name="T">Return type from method</typeparam>
        /// <param name="method">Method to execute</param>
        /// <param name="attemptFixMethod">Action to execute if method initially fails</param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public static T ExecuteWithFixAttempt<T>(this Func<T> method, Action attemptFixMethod,
            [CallerMemberName] string caller = null)
        {
            try
            {
                return method.Invoke();
            }
            catch (Exception ex)
            {
                // This will either return the result of the method, or throw a new exception
                try
                {
                    // If the fix action itself throws, the method is not invoked a second time,
                    // and that exception becomes ex2 in the RasException.
                    attemptFixMethod.Invoke();
                    return method.Invoke();
                }
                catch (Exception ex2)
                {
                    throw new RasException(
                        $"Error during execution of {caller ?? "<Unknown Method>"}\r\nInitial Exception: {ex}\r\nException After attempting fix: {ex2}");
                }
            }
        }

        /// <summary>
        /// Lower-cases the enum member name, so CustomerName becomes "customername" in the query.
        /// </summary>
        public static string SearchFieldName(this CustomerSearchField field)
        {
            return field.ToString().ToLower();
        }

        public static string FlattenSearch(this Data fields, bool encode = true)
        {
            // Semi-colon delimited = 1st level search.  eg: CustomerName==Smith;OSVersion>3.2.0
            // Comma delimited = 2nd Level search. eg: CustomerName==Smith,CustomerName==Burger will find customers having either name.    
            // Case Sensitive!!! API itself does not handle exclamation points well, so treat it as such
            return string.Join(";", fields.Select(kv =>
            {
                string field = kv.Key.SearchFieldName();
                // This character is followed by "=", which gives "==" for equal and "!=" for not
                // equal.
                string equality = kv.Value.IsEqual ? "=" : "!";
                // Blank text becomes the wildcard "*", and other text is URL-encoded unless encode
                // is false. Example: {CustomerName: ("Smith", true), OSVersion: (" ", false)}
                // flattens to "customername==Smith;osversion!=*".
                string value = string.IsNullOrWhiteSpace(kv.Value.Text) ? "*" : (encode ? HttpUtility.UrlEncode(kv.Value.Text) : kv.Value.Text);
                return field + equality + "=" + value;   
                
            }));
        }
        /// <summary>
        /// Adds or overwrites the term, so each field appears at most once. Blank text is stored as
        /// the literal "null", which flattens to "field==null" rather than to the wildcard.
        /// </summary>
        public static void AddField(this Data filter, CustomerSearchField field, string text, bool isEqual = true)
        {
            if (filter.ContainsKey(field))
            {
                filter[field] = (text.AdjustNullSearch(), isEqual);   
            }
            else
            {
                filter.Add(field, (text.AdjustNullSearch(), isEqual));
            }
        }


        /// <summary>
        /// Starts a one-term filter and applies the same blank-to-"null" rule as AddField.
        /// </summary>
        public static Data CreateFilter(this CustomerSearchField field, string text, bool isEqual = true)
        {
            return new Data
            {
                { field, (text.AdjustNullSearch(), isEqual) }
            };
        }

        private static string AdjustNullSearch(this string text) => string.IsNullOrWhiteSpace(text) ? "null" : text;

        /// <summary>
        /// Adds or overwrites like AddField and returns the same dictionary for chaining. It stores
        /// the text as given, so a blank value here flattens to "*" instead of "null".
        /// </summary>
        public static Data And(this Data collection, CustomerSearchField field, string text, bool isEqual = true)
        {
            var search = (text, isEqual);
            if (collection.ContainsKey(field))
            {
                collection[field] = search;
            }
            else
            {
                collection.Add(field, search);
            }

            return collection;
        }

        /// <summary>
        /// Any exception from parsing, such as one from malformed content, yields false with xml
        /// left null.
        /// </summary>
        public static bool TryParseXml(this string content, out XElement xml)
        {
            xml = null;
            try
            {
                xml = XElement.Parse(content);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds one "URL" endpoint per key, in AllKeys order. A key with several values gets them
        /// comma-joined by the indexer.
        /// </summary>
        public static ServerEndpoint[] ConvertToServerEndpoints(this NameValueCollection collection)
        {
            if (collection == null)
            {
                return new ServerEndpoint[0];
            }

            int length = collection.AllKeys.Length;
            var result = new ServerEndpoint[length];
            for (var i = 0; i < length; i++)
            {
                var key = collection.AllKeys[i];
                result[i] = new ServerEndpoint
                    { Name = key, Type = "URL", Url = collection[key] };
            }

            return result;
        }

        /// <summary>
        /// Returns false both for an absent key and for a stored value that is not a T, because the
        /// as-cast then gives null.
        /// </summary>
        public static bool TryGet<T>(this MemoryCache cache, string key, out T cacheValue) where T : class
        {
            if (cache.Contains(key))
            {
                cacheValue = cache.Get(key) as T;
                return cacheValue != null;
            }

            cacheValue = null;
            return false;
        }


        /// <summary>
        /// Enable keepAlive on TcpClient
        /// Defaults from https://docs.microsoft.com/en-us/windows/win32/winsock/sio-keepalive-vals is >= 5 seconds
        /// </summary>
        /// <param name="client"></param>
        /// <param name="keepAliveTime"></param>
        /// <param name="keepAliveInterval"></param>
        public static void EnableKeepAlive(this TcpClient client, uint keepAliveTime, uint keepAliveInterval)
        {
            // Lays out the three uints of the Winsock keep-alive structure: an on flag of 1, the
            // idle time before the first probe, and the probe interval, both in milliseconds.
            int size = Marshal.SizeOf(0U);
            var inOptionValues = new byte[size * 3];

            Buffer.BlockCopy(BitConverter.GetBytes((uint)1), 0, inOptionValues, 0, size);
            Buffer.BlockCopy(BitConverter.GetBytes(keepAliveTime), 0, inOptionValues, size, size);
            Buffer.BlockCopy(BitConverter.GetBytes(keepAliveInterval), 0, inOptionValues, size * 2, size);
            client.Client.IOControl(IOControlCode.KeepAliveValues, inOptionValues, null);
        }
    }
}
