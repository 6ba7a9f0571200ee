/*
 * Client-side SOAP proxy methods that call a remote metadata service for recently added albums,
 * new releases, genre and artist track samplers, and artists listed by genre priority or by new
 * releases. Each remote operation is exposed up to four ways: a blocking call through Invoke, a
 * Begin/End pair built on BeginInvoke and EndInvoke, and a pair of event-based Async overloads
 * that go through InvokeAsync and a private completion handler. The Async path keeps one
 * SendOrPostCallback field per operation, created lazily on first use and then reused, and reports
 * through one Completed event per operation with typed event args. Arguments travel as positional
 * object arrays whose order must match each method's parameter list, and each result is read from
 * the first slot of the returned array and cast to the declared list or index type.
 */
namespace Quasario.Rhapsody.Metadata {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class RhapsodyDirectMetadataAxisAdapterService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Convenience overload that starts the call with a null userState, so the completion args
        /// carry null as UserState and a caller running several of these calls at once cannot tell
        /// their completions apart by token.
        /// </summary>
        public void getAlbumsJustAddedForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            // Forwards every argument unchanged; only the trailing userState is filled in.
            this.getAlbumsJustAddedForGenreAsync(genreId, start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <summary>
        /// Event-based start of the remote getAlbumsJustAddedForGenre operation: it returns at
        /// once, and the outcome arrives later through the getAlbumsJustAddedForGenreCompleted
        /// event. userState is handed through unchanged to the completion args and is also the
        /// token CancelAsync uses to find this pending call.
        /// </summary>
        public void getAlbumsJustAddedForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            // The delegate is built on the first Async call and cached in the field, so later
            // starts reuse the same callback instead of allocating a new one each time.
            if ((this.getAlbumsJustAddedForGenreOperationCompleted == null)) {
                // The callback points at the private handler below, which turns the framework's
                // generic completion args into this operation's typed event.
                this.getAlbumsJustAddedForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAlbumsJustAddedForGenreOperationCompleted);
            }
            // InvokeAsync serializes the arguments in array order, sends the request off the
            // calling thread and later posts the callback to the synchronization context captured
            // at this point, so in a UI application the handler runs on the UI thread. The order
            // genreId, start, end, cobrandId, filterRightsKey, developerKey must match the
            // parameter list; start and end are sent as given, with no range check on the client
            // side.
            this.InvokeAsync("getAlbumsJustAddedForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAlbumsJustAddedForGenreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous call ends, whether it succeeded, failed or was cancelled; arg
        /// is the InvokeCompletedEventArgs the framework passes through the SendOrPostCallback.
        /// </summary>
        private void OngetAlbumsJustAddedForGenreOperationCompleted(object arg) {
            // With no subscriber the outcome, including any error, is dropped without notice, so
            // callers must attach to the event before starting the call.
            if ((this.getAlbumsJustAddedForGenreCompleted != null)) {
                // The cast holds because this method is only ever reached through the callback
                // registered with InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the raw results array, error, cancelled flag and user state into the
                // operation-specific args type, which subscribers receive with this proxy as
                // sender.
                this.getAlbumsJustAddedForGenreCompleted(this, new getAlbumsJustAddedForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Marks the method as an RPC-style SOAP operation with an empty SOAPAction and both
        /// request and response elements in the urn:rhapsodydirectmetadata namespace; the return
        /// attribute names the response element the serializer reads the result from.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllAlbumsJustAddedForGenreReturn")]
        public LiteAlbumMetadataList getAllAlbumsJustAddedForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            // Invoke blocks the calling thread until the response arrives; a SOAP fault or
            // transport error is thrown from here as an exception, so no partial list is ever
            // returned.
            object[] results = this.Invoke("getAllAlbumsJustAddedForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // The return value sits in the first slot of the results array; a null in the response
            // comes back as null, and a value of another type would raise InvalidCastException.
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the begin/end pattern for the same operation: the returned IAsyncResult
        /// must later be passed to EndgetAllAlbumsJustAddedForGenre, which is where the result and
        /// any error surface. callback may be null, in which case the caller waits on or polls the
        /// IAsyncResult.
        /// </summary>
        public System.IAsyncResult BegingetAllAlbumsJustAddedForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            // The array carries the four arguments in the same order as the synchronous call, so
            // both paths produce the same request.
            return this.BeginInvoke("getAllAlbumsJustAddedForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }

        /// <summary>
        /// EndInvoke blocks if the call has not finished and rethrows any failure from it; it
        /// expects an IAsyncResult produced by the matching Begin method on this same proxy.
        /// </summary>
        public LiteAlbumMetadataList EndgetAllAlbumsJustAddedForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same first-slot cast as the synchronous method, so null and type mismatches behave
            // the same way on both paths.
            return ((LiteAlbumMetadataList)(results[0]));
        }

        /// <summary>
        /// Starts getAllAlbumsJustAddedForGenre with no userState; unlike the paged album call this
        /// request sends no start or end.
        /// </summary>
        public void getAllAlbumsJustAddedForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllAlbumsJustAddedForGenreAsync(genreId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <summary>
        /// Event-based start that reports through getAllAlbumsJustAddedForGenreCompleted; userState
        /// comes back unchanged in the completion args and identifies the call for CancelAsync.
        /// </summary>
        public void getAllAlbumsJustAddedForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            // Lazy creation of the shared callback; a null field means no Async call for this
            // operation has been started on this proxy yet.
            if ((this.getAllAlbumsJustAddedForGenreOperationCompleted == null)) {
                this.getAllAlbumsJustAddedForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllAlbumsJustAddedForGenreOperationCompleted);
            }
            // The four arguments go out in the order genreId, cobrandId, filterRightsKey,
            // developerKey, matching the parameter list the SOAP serializer reflects on.
            this.InvokeAsync("getAllAlbumsJustAddedForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllAlbumsJustAddedForGenreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for getAllAlbumsJustAddedForGenre; it runs on the context captured
        /// when InvokeAsync was called.
        /// </summary>
        private void OngetAllAlbumsJustAddedForGenreOperationCompleted(object arg) {
            // Raising only when someone is subscribed avoids a null delegate call; otherwise the
            // result is discarded.
            if ((this.getAllAlbumsJustAddedForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The args keep the untyped Results array; the typed args class is what turns its
                // first slot into the album list for subscribers.
                this.getAllAlbumsJustAddedForGenreCompleted(this, new getAllAlbumsJustAddedForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// RPC-style declaration for the index variant of the all-albums query; it takes the same
        /// four arguments as getAllAlbumsJustAddedForGenre, but the response element is read as an
        /// AlphaIndex instead of an album list.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getIndexOfAllAlbumsJustAddedForGenreReturn")]
        public AlphaIndex getIndexOfAllAlbumsJustAddedForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            // Blocking call; exceptions from the transport or a SOAP fault propagate to the caller
            // before any cast happens.
            object[] results = this.Invoke("getIndexOfAllAlbumsJustAddedForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // The first result slot is cast to AlphaIndex; a null element yields null rather than
            // an empty index.
            return ((AlphaIndex)(results[0]));
        }
        
        /// <summary>
        /// Begin half for the AlphaIndex query; pair each call with exactly one
        /// EndgetIndexOfAllAlbumsJustAddedForGenre on the returned IAsyncResult to collect the
        /// result or its error.
        /// </summary>
        public System.IAsyncResult BegingetIndexOfAllAlbumsJustAddedForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getIndexOfAllAlbumsJustAddedForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }

        /// <summary>
        /// Waits for completion if needed, rethrows any stored failure, then applies the same
        /// AlphaIndex cast as the synchronous call.
        /// </summary>
        public AlphaIndex EndgetIndexOfAllAlbumsJustAddedForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AlphaIndex)(results[0]));
        }

        /// <summary>
        /// Null-userState overload of the event-based index query.
        /// </summary>
        public void getIndexOfAllAlbumsJustAddedForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getIndexOfAllAlbumsJustAddedForGenreAsync(genreId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <summary>
        /// Event-based start for the AlphaIndex query, reported through
        /// getIndexOfAllAlbumsJustAddedForGenreCompleted.
        /// </summary>
        public void getIndexOfAllAlbumsJustAddedForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            // Each operation has its own cached callback field, so this check does not interact
            // with the callbacks of the other operations in this class.
            if ((this.getIndexOfAllAlbumsJustAddedForGenreOperationCompleted == null)) {
                this.getIndexOfAllAlbumsJustAddedForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIndexOfAllAlbumsJustAddedForGenreOperationCompleted);
            }
            // Argument order matches the synchronous and Begin variants, so a request built on any
            // path is the same.
            this.InvokeAsync("getIndexOfAllAlbumsJustAddedForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getIndexOfAllAlbumsJustAddedForGenreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the AlphaIndex query; errors and cancellation arrive through
        /// invokeArgs rather than as exceptions thrown here.
        /// </summary>
        private void OngetIndexOfAllAlbumsJustAddedForGenreOperationCompleted(object arg) {
            // Skipped entirely when no handler is attached, so a failed call with no subscriber
            // leaves no trace.
            if ((this.getIndexOfAllAlbumsJustAddedForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getIndexOfAllAlbumsJustAddedForGenreCompleted(this, new getIndexOfAllAlbumsJustAddedForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// RPC-style declaration for the all-new-releases query, the only album query in this class
        /// that takes no genre or artist id, just cobrandId, filterRightsKey and developerKey.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllNewReleasesReturn")]
        public LiteAlbumMetadataList getAllNewReleases(string cobrandId, long filterRightsKey, string developerKey) {
            // Sends the three arguments in declaration order and blocks until the response or an
            // exception.
            object[] results = this.Invoke("getAllNewReleases", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // The response's first slot is the album list; null passes through unchanged.
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Begin half for getAllNewReleases; the caller owns the returned IAsyncResult and must
        /// hand it to EndgetAllNewReleases to obtain the list.
        /// </summary>
        public System.IAsyncResult BegingetAllNewReleases(string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllNewReleases", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }

        /// <summary>
        /// Blocks until the call ends if it has not already, then rethrows failures or returns the
        /// album list from the first slot.
        /// </summary>
        public LiteAlbumMetadataList EndgetAllNewReleases(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadataList)(results[0]));
        }

        /// <summary>
        /// Null-userState overload of the event-based new-releases query.
        /// </summary>
        public void getAllNewReleasesAsync(string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllNewReleasesAsync(cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <summary>
        /// Event-based start reporting through getAllNewReleasesCompleted; passing a distinct
        /// userState per call lets handlers match each completion to its request.
        /// </summary>
        public void getAllNewReleasesAsync(string cobrandId, long filterRightsKey, string developerKey, object userState) {
            // Lazily builds the new-releases callback once per proxy instance.
            if ((this.getAllNewReleasesOperationCompleted == null)) {
                this.getAllNewReleasesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllNewReleasesOperationCompleted);
            }
            // Three-element argument array in the same order as the synchronous call.
            this.InvokeAsync("getAllNewReleases", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllNewReleasesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for getAllNewReleases, called through the SendOrPostCallback
        /// registered above.
        /// </summary>
        private void OngetAllNewReleasesOperationCompleted(object arg) {
            if ((this.getAllNewReleasesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results, error, cancelled flag and user state unchanged in the typed
                // args.
                this.getAllNewReleasesCompleted(this, new getAllNewReleasesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// RPC-style declaration for the paged new-releases-per-genre query; start and end are sent
        /// as integers alongside the genre id, while getAllNewReleasesForGenre sends neither.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getNewReleasesForGenreReturn")]
        public LiteAlbumMetadataList getNewReleasesForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            // The six values go out in the order genreId, start, end, cobrandId, filterRightsKey,
            // developerKey; reordering this array without the signature would place values under
            // the wrong parameters.
            object[] results = this.Invoke("getNewReleasesForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // Casts the first result slot to the album list; null comes back as null.
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the paged genre query; callback and asyncState are carried by the
        /// framework and handed back to the callback with the IAsyncResult.
        /// </summary>
        public System.IAsyncResult BegingetNewReleasesForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getNewReleasesForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }

        /// <summary>
        /// End half; rethrows any failure from the paged call and returns the album list otherwise.
        /// </summary>
        public LiteAlbumMetadataList EndgetNewReleasesForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadataList)(results[0]));
        }

        /// <summary>
        /// Null-userState overload of the paged genre query.
        /// </summary>
        public void getNewReleasesForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getNewReleasesForGenreAsync(genreId, start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <summary>
        /// Event-based start reporting through getNewReleasesForGenreCompleted; no check is made
        /// here that start and end form a sensible range.
        /// </summary>
        public void getNewReleasesForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            // Callback delegate is created on first use and kept for later calls.
            if ((this.getNewReleasesForGenreOperationCompleted == null)) {
                this.getNewReleasesForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetNewReleasesForGenreOperationCompleted);
            }
            // Same argument order as the synchronous and Begin variants.
            this.InvokeAsync("getNewReleasesForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getNewReleasesForGenreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the paged genre query.
        /// </summary>
        private void OngetNewReleasesForGenreOperationCompleted(object arg) {
            if ((this.getNewReleasesForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Subscribers receive this proxy as sender and the typed args built from the raw
                // completion data.
                this.getNewReleasesForGenreCompleted(this, new getNewReleasesForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// RPC-style declaration for the unpaged new-releases-per-genre query; the request carries
        /// the genre id and the three common arguments but no start or end.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllNewReleasesForGenreReturn")]
        public LiteAlbumMetadataList getAllNewReleasesForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            // Blocking call; exceptions surface here before the result is cast.
            object[] results = this.Invoke("getAllNewReleasesForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // First-slot cast to the album list, with null passed through.
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the unpaged genre query; complete it with EndgetAllNewReleasesForGenre.
        /// </summary>
        public System.IAsyncResult BegingetAllNewReleasesForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllNewReleasesForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }

        /// <summary>
        /// Waits if needed, rethrows failures, and returns the album list from the first slot.
        /// </summary>
        public LiteAlbumMetadataList EndgetAllNewReleasesForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadataList)(results[0]));
        }

        /// <summary>
        /// Null-userState overload of the unpaged genre query.
        /// </summary>
        public void getAllNewReleasesForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllNewReleasesForGenreAsync(genreId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <summary>
        /// Event-based start reporting through getAllNewReleasesForGenreCompleted.
        /// </summary>
        public void getAllNewReleasesForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            // One-time creation of the callback for this operation.
            if ((this.getAllNewReleasesForGenreOperationCompleted == null)) {
                this.getAllNewReleasesForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllNewReleasesForGenreOperationCompleted);
            }
            // Four arguments in the order genreId, cobrandId, filterRightsKey, developerKey.
            this.InvokeAsync("getAllNewReleasesForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllNewReleasesForGenreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the unpaged genre query; it does nothing when no subscriber is
        /// attached.
        /// </summary>
        private void OngetAllNewReleasesForGenreOperationCompleted(object arg) {
            if ((this.getAllNewReleasesForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllNewReleasesForGenreCompleted(this, new getAllNewReleasesForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// RPC-style declaration for the paged genre sampler; unlike the album queries above, its
        /// response is read as a track list, LiteTrackMetadataList.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTracksForGenreSamplerReturn")]
        public LiteTrackMetadataList getTracksForGenreSampler(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            // Sends genreId, start, end and the three common arguments, blocking until the track
            // list or an exception comes back.
            object[] results = this.Invoke("getTracksForGenreSampler", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // The first result slot is cast to the track list type, so a response carrying album
            // data would fail here with InvalidCastException.
            return ((LiteTrackMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the paged genre sampler; the matching End method returns the track list.
        /// </summary>
        public System.IAsyncResult BegingetTracksForGenreSampler(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTracksForGenreSampler", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }

        /// <summary>
        /// End half; rethrows the call's error if it failed, otherwise returns the first slot as a
        /// track list.
        /// </summary>
        public LiteTrackMetadataList EndgetTracksForGenreSampler(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadataList)(results[0]));
        }

        /// <summary>
        /// Null-userState overload of the paged genre sampler.
        /// </summary>
        public void getTracksForGenreSamplerAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getTracksForGenreSamplerAsync(genreId, start, end, cobrandId, filterRightsKey, developerKey, null);
        }

        /// <summary>
        /// Event-based start reporting through getTracksForGenreSamplerCompleted.
        /// </summary>
        public void getTracksForGenreSamplerAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            // The sampler's callback field is filled on the first Async call only.
            if ((this.getTracksForGenreSamplerOperationCompleted == null)) {
                this.getTracksForGenreSamplerOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTracksForGenreSamplerOperationCompleted);
            }
            // Argument order matches the paged signature exactly.
            this.InvokeAsync("getTracksForGenreSampler", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getTracksForGenreSamplerOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the paged genre sampler.
        /// </summary>
        private void OngetTracksForGenreSamplerOperationCompleted(object arg) {
            if ((this.getTracksForGenreSamplerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTracksForGenreSamplerCompleted(this, new getTracksForGenreSamplerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// RPC-style declaration for the unpaged genre sampler, returning a track list for the
        /// whole genre without start or end.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllTracksForGenreSamplerReturn")]
        public LiteTrackMetadataList getAllTracksForGenreSampler(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            // Four-argument blocking call; faults propagate as exceptions.
            object[] results = this.Invoke("getAllTracksForGenreSampler", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // Casts the first slot to the track list; null stays null.
            return ((LiteTrackMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the unpaged genre sampler.
        /// </summary>
        public System.IAsyncResult BegingetAllTracksForGenreSampler(string genreId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllTracksForGenreSampler", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }

        /// <summary>
        /// End half; pairs with the Begin call above and rethrows any stored failure.
        /// </summary>
        public LiteTrackMetadataList EndgetAllTracksForGenreSampler(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadataList)(results[0]));
        }

        /// <summary>
        /// Null-userState overload of the unpaged genre sampler.
        /// </summary>
        public void getAllTracksForGenreSamplerAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllTracksForGenreSamplerAsync(genreId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <summary>
        /// Event-based start reporting through getAllTracksForGenreSamplerCompleted.
        /// </summary>
        public void getAllTracksForGenreSamplerAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllTracksForGenreSamplerOperationCompleted == null)) {
                this.getAllTracksForGenreSamplerOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllTracksForGenreSamplerOperationCompleted);
            }
            // Same four-argument order as the synchronous call.
            this.InvokeAsync("getAllTracksForGenreSampler", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllTracksForGenreSamplerOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the unpaged genre sampler.
        /// </summary>
        private void OngetAllTracksForGenreSamplerOperationCompleted(object arg) {
            if ((this.getAllTracksForGenreSamplerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllTracksForGenreSamplerCompleted(this, new getAllTracksForGenreSamplerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// RPC-style declaration for the paged artist sampler; it keys on artistId rather than
        /// genreId but otherwise follows the paged sampler's argument layout.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTracksForArtistSamplerReturn")]
        public LiteTrackMetadataList getTracksForArtistSampler(string artistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            // artistId takes the first slot where the genre sampler sends genreId; the rest follow
            // as start, end, cobrandId, filterRightsKey, developerKey.
            object[] results = this.Invoke("getTracksForArtistSampler", new object[] {
                        artistId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // First-slot cast to the track list.
            return ((LiteTrackMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the paged artist sampler; the caller must call
        /// EndgetTracksForArtistSampler with the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BegingetTracksForArtistSampler(string artistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTracksForArtistSampler", new object[] {
                        artistId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }

        /// <summary>
        /// End half; blocks until completion and rethrows failures.
        /// </summary>
        public LiteTrackMetadataList EndgetTracksForArtistSampler(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadataList)(results[0]));
        }

        /// <summary>
        /// Null-userState overload of the paged artist sampler.
        /// </summary>
        public void getTracksForArtistSamplerAsync(string artistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getTracksForArtistSamplerAsync(artistId, start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <summary>
        /// Event-based start reporting through getTracksForArtistSamplerCompleted.
        /// </summary>
        public void getTracksForArtistSamplerAsync(string artistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getTracksForArtistSamplerOperationCompleted == null)) {
                this.getTracksForArtistSamplerOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTracksForArtistSamplerOperationCompleted);
            }
            // Six arguments in signature order, artistId first.
            this.InvokeAsync("getTracksForArtistSampler", new object[] {
                        artistId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getTracksForArtistSamplerOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the paged artist sampler.
        /// </summary>
        private void OngetTracksForArtistSamplerOperationCompleted(object arg) {
            if ((this.getTracksForArtistSamplerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTracksForArtistSamplerCompleted(this, new getTracksForArtistSamplerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// RPC-style declaration for the unpaged artist sampler, returning tracks for one artist
        /// with no start or end.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllTracksForArtistSamplerReturn")]
        public LiteTrackMetadataList getAllTracksForArtistSampler(string artistId, string cobrandId, long filterRightsKey, string developerKey) {
            // Four-argument blocking call keyed on artistId.
            object[] results = this.Invoke("getAllTracksForArtistSampler", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // Casts the first result slot to the track list.
            return ((LiteTrackMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the unpaged artist sampler.
        /// </summary>
        public System.IAsyncResult BegingetAllTracksForArtistSampler(string artistId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllTracksForArtistSampler", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }

        /// <summary>
        /// End half; rethrows failures, otherwise returns the track list.
        /// </summary>
        public LiteTrackMetadataList EndgetAllTracksForArtistSampler(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadataList)(results[0]));
        }

        /// <summary>
        /// Null-userState overload of the unpaged artist sampler.
        /// </summary>
        public void getAllTracksForArtistSamplerAsync(string artistId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllTracksForArtistSamplerAsync(artistId, cobrandId, filterRightsKey, developerKey, null);
        }

        /// <summary>
        /// Event-based start reporting through getAllTracksForArtistSamplerCompleted.
        /// </summary>
        public void getAllTracksForArtistSamplerAsync(string artistId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllTracksForArtistSamplerOperationCompleted == null)) {
                this.getAllTracksForArtistSamplerOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllTracksForArtistSamplerOperationCompleted);
            }
            // Argument order artistId, cobrandId, filterRightsKey, developerKey.
            this.InvokeAsync("getAllTracksForArtistSampler", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllTracksForArtistSamplerOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the unpaged artist sampler.
        /// </summary>
        private void OngetAllTracksForArtistSamplerOperationCompleted(object arg) {
            if ((this.getAllTracksForArtistSamplerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllTracksForArtistSamplerCompleted(this, new getAllTracksForArtistSamplerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// RPC-style declaration for the paged artists-by-priority query, whose response is read as
        /// an artist list. Its parameters differ from the rest of this class: priority follows
        /// genreId, and developerKey comes before cobrandId and filterRightsKey.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getArtistsForGenreByPriorityReturn")]
        public LiteArtistMetadataList getArtistsForGenreByPriority(string genreId, int priority, int start, int end, string developerKey, string cobrandId, long filterRightsKey) {
            // The array mirrors that order; for example genreId g, priority 2, start 0 and end 9
            // go out as g, 2, 0, 9, developerKey, cobrandId, filterRightsKey, so copying the
            // layout of the other queries here would misplace the last three values.
            object[] results = this.Invoke("getArtistsForGenreByPriority", new object[] {
                        genreId,
                        priority,
                        start,
                        end,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            // First-slot cast to the artist list type.
            return ((LiteArtistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the artists-by-priority query, using the same unusual argument order as
        /// the synchronous call.
        /// </summary>
        public System.IAsyncResult BegingetArtistsForGenreByPriority(string genreId, int priority, int start, int end, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getArtistsForGenreByPriority", new object[] {
                        genreId,
                        priority,
                        start,
                        end,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }

        /// <summary>
        /// End half; returns the artist list or rethrows the call's failure.
        /// </summary>
        public LiteArtistMetadataList EndgetArtistsForGenreByPriority(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteArtistMetadataList)(results[0]));
        }

        /// <summary>
        /// Null-userState overload; note that developerKey precedes cobrandId in this signature.
        /// </summary>
        public void getArtistsForGenreByPriorityAsync(string genreId, int priority, int start, int end, string developerKey, string cobrandId, long filterRightsKey) {
            this.getArtistsForGenreByPriorityAsync(genreId, priority, start, end, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <summary>
        /// Event-based start reporting through getArtistsForGenreByPriorityCompleted.
        /// </summary>
        public void getArtistsForGenreByPriorityAsync(string genreId, int priority, int start, int end, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            if ((this.getArtistsForGenreByPriorityOperationCompleted == null)) {
                this.getArtistsForGenreByPriorityOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetArtistsForGenreByPriorityOperationCompleted);
            }
            // Seven arguments in the same order as the synchronous call, with developerKey fifth.
            this.InvokeAsync("getArtistsForGenreByPriority", new object[] {
                        genreId,
                        priority,
                        start,
                        end,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getArtistsForGenreByPriorityOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the artists-by-priority query.
        /// </summary>
        private void OngetArtistsForGenreByPriorityOperationCompleted(object arg) {
            if ((this.getArtistsForGenreByPriorityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getArtistsForGenreByPriorityCompleted(this, new getArtistsForGenreByPriorityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// RPC-style declaration for the index variant of the artists-by-priority query; it drops
        /// start and end, keeps priority, and reads the response as an AlphaIndex.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getIndexOfArtistsForGenreByPriorityReturn")]
        public AlphaIndex getIndexOfArtistsForGenreByPriority(string genreId, int priority, string developerKey, string cobrandId, long filterRightsKey) {
            // Five arguments in the order genreId, priority, developerKey, cobrandId,
            // filterRightsKey.
            object[] results = this.Invoke("getIndexOfArtistsForGenreByPriority", new object[] {
                        genreId,
                        priority,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            // First-slot cast to AlphaIndex; null passes through.
            return ((AlphaIndex)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the priority index query.
        /// </summary>
        public System.IAsyncResult BegingetIndexOfArtistsForGenreByPriority(string genreId, int priority, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getIndexOfArtistsForGenreByPriority", new object[] {
                        genreId,
                        priority,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }

        /// <summary>
        /// End half; rethrows failures, otherwise returns the AlphaIndex.
        /// </summary>
        public AlphaIndex EndgetIndexOfArtistsForGenreByPriority(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AlphaIndex)(results[0]));
        }

        /// <summary>
        /// Null-userState overload of the priority index query.
        /// </summary>
        public void getIndexOfArtistsForGenreByPriorityAsync(string genreId, int priority, string developerKey, string cobrandId, long filterRightsKey) {
            this.getIndexOfArtistsForGenreByPriorityAsync(genreId, priority, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <summary>
        /// Event-based start reporting through getIndexOfArtistsForGenreByPriorityCompleted.
        /// </summary>
        public void getIndexOfArtistsForGenreByPriorityAsync(string genreId, int priority, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            if ((this.getIndexOfArtistsForGenreByPriorityOperationCompleted == null)) {
                this.getIndexOfArtistsForGenreByPriorityOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIndexOfArtistsForGenreByPriorityOperationCompleted);
            }
            // Same five-argument order as the synchronous call.
            this.InvokeAsync("getIndexOfArtistsForGenreByPriority", new object[] {
                        genreId,
                        priority,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getIndexOfArtistsForGenreByPriorityOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the priority index query.
        /// </summary>
        private void OngetIndexOfArtistsForGenreByPriorityOperationCompleted(object arg) {
            if ((this.getIndexOfArtistsForGenreByPriorityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getIndexOfArtistsForGenreByPriorityCompleted(this, new getIndexOfArtistsForGenreByPriorityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// RPC-style declaration for the paged artists-for-new-releases query; it takes no genre or
        /// artist id, and start and end come first.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getArtistsForNewReleasesReturn")]
        public LiteArtistMetadataList getArtistsForNewReleases(int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            // Five arguments in the order start, end, cobrandId, filterRightsKey, developerKey.
            object[] results = this.Invoke("getArtistsForNewReleases", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // First-slot cast to the artist list.
            return ((LiteArtistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the paged artists-for-new-releases query.
        /// </summary>
        public System.IAsyncResult BegingetArtistsForNewReleases(int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getArtistsForNewReleases", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }

        /// <summary>
        /// End half; rethrows failures, otherwise returns the artist list.
        /// </summary>
        public LiteArtistMetadataList EndgetArtistsForNewReleases(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteArtistMetadataList)(results[0]));
        }

        /// <summary>
        /// Null-userState overload of the paged artists-for-new-releases query.
        /// </summary>
        public void getArtistsForNewReleasesAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getArtistsForNewReleasesAsync(start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <summary>
        /// Event-based start reporting through getArtistsForNewReleasesCompleted.
        /// </summary>
        public void getArtistsForNewReleasesAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getArtistsForNewReleasesOperationCompleted == null)) {
                this.getArtistsForNewReleasesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetArtistsForNewReleasesOperationCompleted);
            }
            // Argument order matches the paged signature, start and end first.
            this.InvokeAsync("getArtistsForNewReleases", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getArtistsForNewReleasesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the paged artists-for-new-releases query.
        /// </summary>
        private void OngetArtistsForNewReleasesOperationCompleted(object arg) {
            if ((this.getArtistsForNewReleasesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getArtistsForNewReleasesCompleted(this, new getArtistsForNewReleasesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// RPC-style declaration for the unpaged artists-for-new-releases query, which sends only
        /// the three common arguments.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllArtistsForNewReleasesReturn")]
        public LiteArtistMetadataList getAllArtistsForNewReleases(string cobrandId, long filterRightsKey, string developerKey) {
            // Blocking three-argument call; faults and transport errors propagate as exceptions.
            object[] results = this.Invoke("getAllArtistsForNewReleases", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // The first result slot is cast to the artist list; a null response element comes back
            // as null.
            return ((LiteArtistMetadataList)(results[0]));
        }
    }
}
