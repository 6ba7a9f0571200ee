/*
 * Wraps the remote metadata service's top-track, playlist-category, top-playlist and
 * just-added-playlist operations as client calls over SOAP, most of them offered in three calling
 * styles. Synchronous methods block on Invoke and cast the first element of the returned array.
 * Begin/End pairs use the IAsyncResult pattern through BeginInvoke and EndInvoke, and the Async
 * overloads use InvokeAsync and report through a per-operation completed event. Every style names
 * the operation by the same string and passes its arguments as an object array whose order must
 * follow the parameters of the attributed synchronous method of that name. Each operation's
 * SendOrPostCallback field is created on its first event-style call and kept on the instance for
 * later calls.
 */
namespace Quasario.Rhapsody.Metadata {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class RhapsodyDirectMetadataAxisAdapterService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts getAllTopTracksForArtist without blocking and returns the IAsyncResult that
        /// EndgetAllTopTracksForArtist needs to collect the list. callback runs once the response
        /// has arrived, and asyncState is carried through to the result's AsyncState so the
        /// callback can find its context. The array keeps the parameter order artistId, cobrandId,
        /// filterRightsKey, developerKey.
        /// </summary>
        public System.IAsyncResult BegingetAllTopTracksForArtist(string artistId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllTopTracksForArtist", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call begun by BegingetAllTopTracksForArtist finishes. A SOAP fault or
        /// transport error from that call is thrown here, not from the Begin method. It must
        /// receive the IAsyncResult returned by that same Begin method.
        /// </summary>
        public LiteTrackMetadataList EndgetAllTopTracksForArtist(System.IAsyncResult asyncResult) {
            // EndInvoke hands back the deserialized response values with the return value at index
            // 0; a null there casts to null instead of throwing.
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that forwards null as userState, so the completed event reports a
        /// null UserState for this call.
        /// </summary>
        public void getAllTopTracksForArtistAsync(string artistId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllTopTracksForArtistAsync(artistId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <summary>
        /// Event-style variant: it returns at once, and the outcome arrives later through
        /// getAllTopTracksForArtistCompleted. userState comes back in the event's UserState and is
        /// also the token CancelAsync takes to cancel this particular call.
        /// </summary>
        public void getAllTopTracksForArtistAsync(string artistId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            // The completion delegate is built only on the first event-style call for this
            // operation; later calls on the same instance reuse it instead of allocating a new
            // one.
            if ((this.getAllTopTracksForArtistOperationCompleted == null)) {
                this.getAllTopTracksForArtistOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllTopTracksForArtistOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context and later posts the
            // delegate there with an InvokeCompletedEventArgs, so a caller on a UI thread receives
            // the event on that thread.
            this.InvokeAsync("getAllTopTracksForArtist", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllTopTracksForArtistOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the untyped completion from InvokeAsync into the typed
        /// getAllTopTracksForArtistCompleted event, copying Results, Error, Cancelled and
        /// UserState. A failed call is reported through Error, not thrown. With no subscriber, the
        /// response is dropped and nothing signals it.
        /// </summary>
        private void OngetAllTopTracksForArtistOperationCompleted(object arg) {
            if ((this.getAllTopTracksForArtistCompleted != null)) {
                // InvokeAsync hands its callback an InvokeCompletedEventArgs, so this cast matches
                // what arrives; arg is typed object only because SendOrPostCallback requires it.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event is raised with this client as sender, so one handler shared by several
                // clients can tell which client finished.
                this.getAllTopTracksForArtistCompleted(this, new getAllTopTracksForArtistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// RPC-style SOAP binding: the empty first argument is the SOAPAction header value, and the
        /// request and response wrappers use the urn:rhapsodydirectmetadata namespace. The return
        /// attribute names the response element getAllTopTracksForGenreReturn, which the
        /// deserializer reads into results[0].
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllTopTracksForGenreReturn")]
        public LiteTrackMetadataList getAllTopTracksForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            // Blocks the calling thread for the whole round trip. Invoke serializes the array by
            // position against this method's own parameters, so the element order must match the
            // signature. A server fault is thrown from here as a SoapException.
            object[] results = this.Invoke("getAllTopTracksForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // The response carries a single return value, so index 0 holds the whole result.
            return ((LiteTrackMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of getAllTopTracksForGenre. genreId goes first, followed by the three
        /// arguments that every track operation here shares.
        /// </summary>
        public System.IAsyncResult BegingetAllTopTracksForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllTopTracksForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BegingetAllTopTracksForGenre. It waits if the call is
        /// still running, and it rethrows any failure that occurred in that call.
        /// </summary>
        public LiteTrackMetadataList EndgetAllTopTracksForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState. This leaves no per-call token that CancelAsync could
        /// target.
        /// </summary>
        public void getAllTopTracksForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllTopTracksForGenreAsync(genreId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <summary>
        /// Shares the lazy delegate set-up of the other event-style methods. Results are reported
        /// only through getAllTopTracksForGenreCompleted.
        /// </summary>
        public void getAllTopTracksForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllTopTracksForGenreOperationCompleted == null)) {
                this.getAllTopTracksForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllTopTracksForGenreOperationCompleted);
            }
            // The array order repeats the synchronous signature, because InvokeAsync serializes
            // against the attributed method named by the string.
            this.InvokeAsync("getAllTopTracksForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllTopTracksForGenreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a subscriber to getAllTopTracksForGenreCompleted, the finished call's results
        /// and any error are discarded.
        /// </summary>
        private void OngetAllTopTracksForGenreOperationCompleted(object arg) {
            if ((this.getAllTopTracksForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllTopTracksForGenreCompleted(this, new getAllTopTracksForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The unfiltered top-tracks operation takes no artist or genre, so its request carries
        /// only cobrandId, filterRightsKey and developerKey.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllTopTracksReturn")]
        public LiteTrackMetadataList getAllTopTracks(string cobrandId, long filterRightsKey, string developerKey) {
            // A three-element array is sent. With cobrandId "b", filterRightsKey 5 and
            // developerKey "k", it holds {"b", 5L, "k"}, and the long is boxed as Int64 so it
            // serializes as a long.
            object[] results = this.Invoke("getAllTopTracks", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteTrackMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of getAllTopTracks. Pair it with EndgetAllTopTracks on the returned
        /// IAsyncResult.
        /// </summary>
        public System.IAsyncResult BegingetAllTopTracks(string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllTopTracks", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows a fault from the call begun above. Index 0 is the deserialized track list, or
        /// null if the response had none.
        /// </summary>
        public LiteTrackMetadataList EndgetAllTopTracks(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void getAllTopTracksAsync(string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllTopTracksAsync(cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getAllTopTracksAsync(string cobrandId, long filterRightsKey, string developerKey, object userState) {
            // Lazily creates the completion delegate for getAllTopTracks, once per client
            // instance.
            if ((this.getAllTopTracksOperationCompleted == null)) {
                this.getAllTopTracksOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllTopTracksOperationCompleted);
            }
            this.InvokeAsync("getAllTopTracks", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllTopTracksOperationCompleted, userState);
        }
        
        /// <summary>
        /// Re-raises the completion as getAllTopTracksCompleted only when a handler is attached.
        /// </summary>
        private void OngetAllTopTracksOperationCompleted(object arg) {
            if ((this.getAllTopTracksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllTopTracksCompleted(this, new getAllTopTracksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Unlike the other operations in this part of the class, this one returns a plain string
        /// array and needs nothing but the developer key.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getPlaylistCategoriesReturn")]
        public string[] getPlaylistCategories(string developerKey) {
            // The request array has exactly one element, developerKey.
            object[] results = this.Invoke("getPlaylistCategories", new object[] {
                        developerKey});
            // A null return element comes back as a null array, so callers that iterate should
            // check for it.
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of getPlaylistCategories. asyncState reaches the callback through the
        /// returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BegingetPlaylistCategories(string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getPlaylistCategories", new object[] {
                        developerKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Casts to string[] like the synchronous form. Failures from the call surface here.
        /// </summary>
        public string[] EndgetPlaylistCategories(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void getPlaylistCategoriesAsync(string developerKey) {
            this.getPlaylistCategoriesAsync(developerKey, null);
        }
        
        /// <summary>
        /// Event-style start. The category array is delivered later inside the completed event's
        /// Results.
        /// </summary>
        public void getPlaylistCategoriesAsync(string developerKey, object userState) {
            if ((this.getPlaylistCategoriesOperationCompleted == null)) {
                this.getPlaylistCategoriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPlaylistCategoriesOperationCompleted);
            }
            this.InvokeAsync("getPlaylistCategories", new object[] {
                        developerKey}, this.getPlaylistCategoriesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getPlaylistCategoriesCompleted with this client as sender. With no handler, the
        /// categories are dropped.
        /// </summary>
        private void OngetPlaylistCategoriesOperationCompleted(object arg) {
            if ((this.getPlaylistCategoriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPlaylistCategoriesCompleted(this, new getPlaylistCategoriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Paged form of the category lookup: start and end are passed unchanged, and nothing on
        /// the client checks that start is not above end or that either is non-negative, so the
        /// server decides what range comes back.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTopPlaylistsForPlaylistCategoryReturn")]
        public LitePlaylistMetadataList getTopPlaylistsForPlaylistCategory(string category, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            // Traced example: category "c", start 0, end 9, cobrandId "b", filterRightsKey 5,
            // developerKey "k" build the six-element array {"c", 0, 9, "b", 5L, "k"}. The two ints
            // are boxed as Int32, and each value is matched by position to the parameter above.
            object[] results = this.Invoke("getTopPlaylistsForPlaylistCategory", new object[] {
                        category,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Same six arguments in the same order as the synchronous form, followed by the callback
        /// and its state.
        /// </summary>
        public System.IAsyncResult BegingetTopPlaylistsForPlaylistCategory(string category, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTopPlaylistsForPlaylistCategory", new object[] {
                        category,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Index 0 holds the requested page of playlists. Any exception from the call is rethrown
        /// here.
        /// </summary>
        public LitePlaylistMetadataList EndgetTopPlaylistsForPlaylistCategory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void getTopPlaylistsForPlaylistCategoryAsync(string category, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getTopPlaylistsForPlaylistCategoryAsync(category, start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <summary>
        /// Event-style paged lookup. Cancelling it requires a non-null userState passed to
        /// CancelAsync.
        /// </summary>
        public void getTopPlaylistsForPlaylistCategoryAsync(string category, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getTopPlaylistsForPlaylistCategoryOperationCompleted == null)) {
                this.getTopPlaylistsForPlaylistCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTopPlaylistsForPlaylistCategoryOperationCompleted);
            }
            // start and end stay at indices 1 and 2, matching the attributed method's parameter
            // order.
            this.InvokeAsync("getTopPlaylistsForPlaylistCategory", new object[] {
                        category,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getTopPlaylistsForPlaylistCategoryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Typed re-raise of the paged category result for
        /// getTopPlaylistsForPlaylistCategoryCompleted subscribers.
        /// </summary>
        private void OngetTopPlaylistsForPlaylistCategoryOperationCompleted(object arg) {
            if ((this.getTopPlaylistsForPlaylistCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTopPlaylistsForPlaylistCategoryCompleted(this, new getTopPlaylistsForPlaylistCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The unpaged category variant has no start or end; it requests the category's full list
        /// in one call with four arguments.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllTopPlaylistsForPlaylistCategoryReturn")]
        public LitePlaylistMetadataList getAllTopPlaylistsForPlaylistCategory(string category, string cobrandId, long filterRightsKey, string developerKey) {
            // Blocks until the response arrives. Invoke maps the four values by position to
            // category, cobrandId, filterRightsKey and developerKey.
            object[] results = this.Invoke("getAllTopPlaylistsForPlaylistCategory", new object[] {
                        category,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of the unpaged category lookup.
        /// </summary>
        public System.IAsyncResult BegingetAllTopPlaylistsForPlaylistCategory(string category, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllTopPlaylistsForPlaylistCategory", new object[] {
                        category,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the full category list begun above. A null return element yields null.
        /// </summary>
        public LitePlaylistMetadataList EndgetAllTopPlaylistsForPlaylistCategory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void getAllTopPlaylistsForPlaylistCategoryAsync(string category, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllTopPlaylistsForPlaylistCategoryAsync(category, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <summary>
        /// Event-style start. Its completion is delivered through
        /// getAllTopPlaylistsForPlaylistCategoryCompleted.
        /// </summary>
        public void getAllTopPlaylistsForPlaylistCategoryAsync(string category, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllTopPlaylistsForPlaylistCategoryOperationCompleted == null)) {
                this.getAllTopPlaylistsForPlaylistCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllTopPlaylistsForPlaylistCategoryOperationCompleted);
            }
            this.InvokeAsync("getAllTopPlaylistsForPlaylistCategory", new object[] {
                        category,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllTopPlaylistsForPlaylistCategoryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Drops the result when no handler is attached.
        /// </summary>
        private void OngetAllTopPlaylistsForPlaylistCategoryOperationCompleted(object arg) {
            if ((this.getAllTopPlaylistsForPlaylistCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllTopPlaylistsForPlaylistCategoryCompleted(this, new getAllTopPlaylistsForPlaylistCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Paged genre lookup. It has the same argument layout as the paged category lookup, with
        /// genreId in the first slot.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTopPlaylistsForGenreReturn")]
        public LitePlaylistMetadataList getTopPlaylistsForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            // Six elements, with start and end at indices 1 and 2. Neither is validated before it
            // is sent.
            object[] results = this.Invoke("getTopPlaylistsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of the paged genre lookup.
        /// </summary>
        public System.IAsyncResult BegingetTopPlaylistsForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTopPlaylistsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any failure from the call. Index 0 holds the page of playlists.
        /// </summary>
        public LitePlaylistMetadataList EndgetTopPlaylistsForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void getTopPlaylistsForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getTopPlaylistsForGenreAsync(genreId, start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <summary>
        /// Builds the completion delegate on first use, then starts the paged genre call without
        /// blocking.
        /// </summary>
        public void getTopPlaylistsForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getTopPlaylistsForGenreOperationCompleted == null)) {
                this.getTopPlaylistsForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTopPlaylistsForGenreOperationCompleted);
            }
            this.InvokeAsync("getTopPlaylistsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getTopPlaylistsForGenreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getTopPlaylistsForGenreCompleted with the copied Results, Error, Cancelled and
        /// UserState.
        /// </summary>
        private void OngetTopPlaylistsForGenreOperationCompleted(object arg) {
            if ((this.getTopPlaylistsForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTopPlaylistsForGenreCompleted(this, new getTopPlaylistsForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unpaged genre variant with four arguments, genreId first.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllTopPlaylistsForGenreReturn")]
        public LitePlaylistMetadataList getAllTopPlaylistsForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            // Blocks for the whole round trip. A fault is thrown as a SoapException.
            object[] results = this.Invoke("getAllTopPlaylistsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of the unpaged genre lookup.
        /// </summary>
        public System.IAsyncResult BegingetAllTopPlaylistsForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllTopPlaylistsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Pairs with BegingetAllTopPlaylistsForGenre and rethrows its failure.
        /// </summary>
        public LitePlaylistMetadataList EndgetAllTopPlaylistsForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void getAllTopPlaylistsForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllTopPlaylistsForGenreAsync(genreId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <summary>
        /// Event-style start of the unpaged genre lookup.
        /// </summary>
        public void getAllTopPlaylistsForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllTopPlaylistsForGenreOperationCompleted == null)) {
                this.getAllTopPlaylistsForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllTopPlaylistsForGenreOperationCompleted);
            }
            this.InvokeAsync("getAllTopPlaylistsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllTopPlaylistsForGenreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the completion to getAllTopPlaylistsForGenreCompleted handlers, if any are
        /// attached.
        /// </summary>
        private void OngetAllTopPlaylistsForGenreOperationCompleted(object arg) {
            if ((this.getAllTopPlaylistsForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllTopPlaylistsForGenreCompleted(this, new getAllTopPlaylistsForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Unlike the category, genre and global lookups, this user lookup puts developerKey before
        /// cobrandId and filterRightsKey. Positional callers must follow that order, and the Begin
        /// and Async variants repeat it.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTopPlaylistsForUserReturn")]
        public LitePlaylistMetadataList getTopPlaylistsForUser(string userName, int start, int end, string developerKey, string cobrandId, long filterRightsKey) {
            // Example array: userName "u", start 0, end 9, developerKey "k", cobrandId "b",
            // filterRightsKey 5 give {"u", 0, 9, "k", "b", 5L}. Swapping it to the category order
            // would put a string where the long is expected.
            object[] results = this.Invoke("getTopPlaylistsForUser", new object[] {
                        userName,
                        start,
                        end,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Uses the same user-specific order, with developerKey fourth, followed by callback and
        /// asyncState.
        /// </summary>
        public System.IAsyncResult BegingetTopPlaylistsForUser(string userName, int start, int end, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTopPlaylistsForUser", new object[] {
                        userName,
                        start,
                        end,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the page of the user's playlists from index 0 and rethrows any failure.
        /// </summary>
        public LitePlaylistMetadataList EndgetTopPlaylistsForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState, keeping the developerKey-before-cobrandId order.
        /// </summary>
        public void getTopPlaylistsForUserAsync(string userName, int start, int end, string developerKey, string cobrandId, long filterRightsKey) {
            this.getTopPlaylistsForUserAsync(userName, start, end, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <summary>
        /// Event-style paged user lookup. The lazily built delegate is shared by every call of this
        /// operation on the instance.
        /// </summary>
        public void getTopPlaylistsForUserAsync(string userName, int start, int end, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            if ((this.getTopPlaylistsForUserOperationCompleted == null)) {
                this.getTopPlaylistsForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTopPlaylistsForUserOperationCompleted);
            }
            // The array mirrors the synchronous signature, with filterRightsKey last.
            this.InvokeAsync("getTopPlaylistsForUser", new object[] {
                        userName,
                        start,
                        end,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getTopPlaylistsForUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// Re-raises the completion as getTopPlaylistsForUserCompleted.
        /// </summary>
        private void OngetTopPlaylistsForUserOperationCompleted(object arg) {
            if ((this.getTopPlaylistsForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTopPlaylistsForUserCompleted(this, new getTopPlaylistsForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unpaged user lookup. It keeps the user-specific order userName, developerKey, cobrandId,
        /// filterRightsKey.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllTopPlaylistsForUserReturn")]
        public LitePlaylistMetadataList getAllTopPlaylistsForUser(string userName, string developerKey, string cobrandId, long filterRightsKey) {
            // Four elements, with filterRightsKey last as a boxed Int64.
            object[] results = this.Invoke("getAllTopPlaylistsForUser", new object[] {
                        userName,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of the unpaged user lookup.
        /// </summary>
        public System.IAsyncResult BegingetAllTopPlaylistsForUser(string userName, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllTopPlaylistsForUser", new object[] {
                        userName,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the full user list. A null return element yields null.
        /// </summary>
        public LitePlaylistMetadataList EndgetAllTopPlaylistsForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void getAllTopPlaylistsForUserAsync(string userName, string developerKey, string cobrandId, long filterRightsKey) {
            this.getAllTopPlaylistsForUserAsync(userName, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <summary>
        /// Event-style start. The result arrives through getAllTopPlaylistsForUserCompleted.
        /// </summary>
        public void getAllTopPlaylistsForUserAsync(string userName, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            if ((this.getAllTopPlaylistsForUserOperationCompleted == null)) {
                this.getAllTopPlaylistsForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllTopPlaylistsForUserOperationCompleted);
            }
            this.InvokeAsync("getAllTopPlaylistsForUser", new object[] {
                        userName,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getAllTopPlaylistsForUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// Discards the completion when no handler is attached.
        /// </summary>
        private void OngetAllTopPlaylistsForUserOperationCompleted(object arg) {
            if ((this.getAllTopPlaylistsForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllTopPlaylistsForUserCompleted(this, new getAllTopPlaylistsForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Paged global lookup with no category, genre or user; start and end are the first two
        /// arguments.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTopPlaylistsReturn")]
        public LitePlaylistMetadataList getTopPlaylists(int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            // Five elements: for start 10 and end 19, the array is {10, 19, cobrandId,
            // filterRightsKey, developerKey}, with the paging pair at indices 0 and 1.
            object[] results = this.Invoke("getTopPlaylists", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Same five arguments in the same order, plus callback and asyncState.
        /// </summary>
        public System.IAsyncResult BegingetTopPlaylists(int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTopPlaylists", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the requested global page from index 0 and rethrows any failure.
        /// </summary>
        public LitePlaylistMetadataList EndgetTopPlaylists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void getTopPlaylistsAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getTopPlaylistsAsync(start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <summary>
        /// Event-style paged global lookup, with lazy delegate creation as in the other operations.
        /// </summary>
        public void getTopPlaylistsAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getTopPlaylistsOperationCompleted == null)) {
                this.getTopPlaylistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTopPlaylistsOperationCompleted);
            }
            this.InvokeAsync("getTopPlaylists", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getTopPlaylistsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getTopPlaylistsCompleted with this client as sender.
        /// </summary>
        private void OngetTopPlaylistsOperationCompleted(object arg) {
            if ((this.getTopPlaylistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTopPlaylistsCompleted(this, new getTopPlaylistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unpaged global lookup. It takes only the three shared arguments.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllTopPlaylistsReturn")]
        public LitePlaylistMetadataList getAllTopPlaylists(string cobrandId, long filterRightsKey, string developerKey) {
            // Three elements, in the order cobrandId, filterRightsKey, developerKey.
            object[] results = this.Invoke("getAllTopPlaylists", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of the unpaged global lookup.
        /// </summary>
        public System.IAsyncResult BegingetAllTopPlaylists(string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllTopPlaylists", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Pairs with BegingetAllTopPlaylists and rethrows its failure.
        /// </summary>
        public LitePlaylistMetadataList EndgetAllTopPlaylists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void getAllTopPlaylistsAsync(string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllTopPlaylistsAsync(cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <summary>
        /// Event-style start. Completion goes to getAllTopPlaylistsCompleted.
        /// </summary>
        public void getAllTopPlaylistsAsync(string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllTopPlaylistsOperationCompleted == null)) {
                this.getAllTopPlaylistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllTopPlaylistsOperationCompleted);
            }
            this.InvokeAsync("getAllTopPlaylists", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllTopPlaylistsOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no subscriber, the global list is dropped.
        /// </summary>
        private void OngetAllTopPlaylistsOperationCompleted(object arg) {
            if ((this.getAllTopPlaylistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllTopPlaylistsCompleted(this, new getAllTopPlaylistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Paged lookup of a user's recently added playlists. It uses the same user-specific
        /// argument order as the top-playlists-for-user lookup.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getPlaylistsJustAddedForUserReturn")]
        public LitePlaylistMetadataList getPlaylistsJustAddedForUser(string userName, int start, int end, string developerKey, string cobrandId, long filterRightsKey) {
            // Six elements, with developerKey at index 3 and filterRightsKey at index 5.
            object[] results = this.Invoke("getPlaylistsJustAddedForUser", new object[] {
                        userName,
                        start,
                        end,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start. The argument order matches the synchronous form.
        /// </summary>
        public System.IAsyncResult BegingetPlaylistsJustAddedForUser(string userName, int start, int end, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getPlaylistsJustAddedForUser", new object[] {
                        userName,
                        start,
                        end,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the page at index 0 and rethrows any failure from the call.
        /// </summary>
        public LitePlaylistMetadataList EndgetPlaylistsJustAddedForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void getPlaylistsJustAddedForUserAsync(string userName, int start, int end, string developerKey, string cobrandId, long filterRightsKey) {
            this.getPlaylistsJustAddedForUserAsync(userName, start, end, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <summary>
        /// Event-style start of the just-added lookup for one user.
        /// </summary>
        public void getPlaylistsJustAddedForUserAsync(string userName, int start, int end, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            if ((this.getPlaylistsJustAddedForUserOperationCompleted == null)) {
                this.getPlaylistsJustAddedForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPlaylistsJustAddedForUserOperationCompleted);
            }
            this.InvokeAsync("getPlaylistsJustAddedForUser", new object[] {
                        userName,
                        start,
                        end,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getPlaylistsJustAddedForUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// Re-raises the completion as getPlaylistsJustAddedForUserCompleted.
        /// </summary>
        private void OngetPlaylistsJustAddedForUserOperationCompleted(object arg) {
            if ((this.getPlaylistsJustAddedForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPlaylistsJustAddedForUserCompleted(this, new getPlaylistsJustAddedForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unpaged just-added lookup: userName, developerKey, cobrandId, filterRightsKey, with no
        /// start or end.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllPlaylistsJustAddedForUserReturn")]
        public LitePlaylistMetadataList getAllPlaylistsJustAddedForUser(string userName, string developerKey, string cobrandId, long filterRightsKey) {
            // Blocks for the round trip. A fault is thrown as a SoapException.
            object[] results = this.Invoke("getAllPlaylistsJustAddedForUser", new object[] {
                        userName,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start. Pair it with EndgetAllPlaylistsJustAddedForUser.
        /// </summary>
        public System.IAsyncResult BegingetAllPlaylistsJustAddedForUser(string userName, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllPlaylistsJustAddedForUser", new object[] {
                        userName,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the call begun above to finish, then rethrows its failure or returns the full
        /// list.
        /// </summary>
        public LitePlaylistMetadataList EndgetAllPlaylistsJustAddedForUser(System.IAsyncResult asyncResult) {
            // A null element at index 0 casts to null, as in every other End method here.
            object[] results = this.EndInvoke(asyncResult);
            return ((LitePlaylistMetadataList)(results[0]));
        }
    }
}
