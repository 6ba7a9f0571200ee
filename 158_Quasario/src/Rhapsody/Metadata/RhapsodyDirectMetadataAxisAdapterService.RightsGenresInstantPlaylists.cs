/*
 * Calls a remote SOAP RPC metadata service to fetch track, artist gallery, station image, rights,
 * image category, version, genre and instant playlist data, offering blocking, Begin/End and
 * event-based calling styles. A blocking call hands Invoke the operation name and a positional
 * argument array, then casts slot 0 of the results. Begin/End pairs do the same through
 * BeginInvoke and EndInvoke. An ...Async call creates its completion delegate on first use, starts
 * InvokeAsync, and the matching On...OperationCompleted method turns the untyped
 * InvokeCompletedEventArgs into a typed event. Warning 1591 for missing XML comments is off for
 * the file and restored after the class.
 */
#pragma warning disable 1591

namespace Quasario.Rhapsody.Metadata {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class RhapsodyDirectMetadataAxisAdapterService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void getLiteTracksAsync(string[] trackIds, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            // The completion delegate is built only on the first event-based call and stored in
            // the field, so later calls reuse one delegate instead of allocating a new one per
            // request.
            if ((this.getLiteTracksOperationCompleted == null)) {
                this.getLiteTracksOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetLiteTracksOperationCompleted);
            }
            // Arguments are matched by position to the parameters of the web method named by the
            // string, so this array must keep the parameter order. The long filterRightsKey is
            // boxed into the object array. userState travels untouched and comes back in the
            // completion event, which lets a caller tell concurrent requests apart.
            this.InvokeAsync("getLiteTracks", new object[] {
                        trackIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getLiteTracksOperationCompleted, userState);
        }
        
        /// <summary>
        /// InvokeAsync invokes this through the stored SendOrPostCallback and passes the outcome as
        /// a plain object.
        /// </summary>
        private void OngetLiteTracksOperationCompleted(object arg) {
            // With no subscriber the outcome is dropped here, including any Error; nothing is
            // rethrown to the caller of getLiteTracksAsync.
            if ((this.getLiteTracksCompleted != null)) {
                // The argument is an InvokeCompletedEventArgs from InvokeAsync, so this cast
                // matches what the protocol base class passes in.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are handed on unchanged, with this
                // client as sender, so handlers see the same state object they passed to
                // getLiteTracksAsync.
                this.getLiteTracksCompleted(this, new getLiteTracksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getGalleryForArtistReturn")]
        public GalleryMetadata getGalleryForArtist(string artistId, string developerKey, string cobrandId) {
            // Invoke blocks until the response arrives, serializes the three arguments in this
            // order under the request namespace given by the attribute, and throws instead of
            // returning when the service answers with a SOAP fault.
            object[] results = this.Invoke("getGalleryForArtist", new object[] {
                        artistId,
                        developerKey,
                        cobrandId});
            // The return value, named getGalleryForArtistReturn in the response, is deserialized
            // into slot 0; the cast yields null when the service sends a null value and throws
            // InvalidCastException if the value is of another type.
            return ((GalleryMetadata)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetGalleryForArtist(string artistId, string developerKey, string cobrandId, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking. The IAsyncResult must later go to
            // EndgetGalleryForArtist to collect the result, and callback, when given, runs once
            // the response is ready.
            return this.BeginInvoke("getGalleryForArtist", new object[] {
                        artistId,
                        developerKey,
                        cobrandId}, callback, asyncState);
        }
        
        /// <remarks/>
        public GalleryMetadata EndgetGalleryForArtist(System.IAsyncResult asyncResult) {
            // EndInvoke waits for the request started by BegingetGalleryForArtist and raises any
            // failure of that call here, so errors surface at End rather than at Begin.
            object[] results = this.EndInvoke(asyncResult);
            // The same slot-0 cast as the blocking form, so asyncResult has to come from
            // BegingetGalleryForArtist for the value to be a GalleryMetadata.
            return ((GalleryMetadata)(results[0]));
        }
        
        /// <remarks/>
        public void getGalleryForArtistAsync(string artistId, string developerKey, string cobrandId) {
            // A null userState means the completion event carries no caller state back.
            this.getGalleryForArtistAsync(artistId, developerKey, cobrandId, null);
        }
        
        /// <remarks/>
        public void getGalleryForArtistAsync(string artistId, string developerKey, string cobrandId, object userState) {
            // The delegate is created once and reused by every later getGalleryForArtistAsync call
            // on this instance.
            if ((this.getGalleryForArtistOperationCompleted == null)) {
                this.getGalleryForArtistOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetGalleryForArtistOperationCompleted);
            }
            // The string must match the web method name exactly; Invoke, BeginInvoke and
            // InvokeAsync all use it to find the method's serialization settings.
            this.InvokeAsync("getGalleryForArtist", new object[] {
                        artistId,
                        developerKey,
                        cobrandId}, this.getGalleryForArtistOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for getGalleryForArtistAsync, reached through
        /// getGalleryForArtistOperationCompleted.
        /// </summary>
        private void OngetGalleryForArtistOperationCompleted(object arg) {
            // Skips raising when no handler is attached, so a failed call with no subscriber goes
            // unreported.
            if ((this.getGalleryForArtistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the untyped results so handlers get a
                // getGalleryForArtistCompletedEventArgs with the same Error, Cancelled and
                // UserState values.
                this.getGalleryForArtistCompleted(this, new getGalleryForArtistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getImagesForStationReturn")]
        public StationImageMetadata getImagesForStation(string stationId, string developerKey, string cobrandId) {
            // Station lookup with the same three-string argument shape as the gallery call, sent
            // in stationId, developerKey, cobrandId order.
            object[] results = this.Invoke("getImagesForStation", new object[] {
                        stationId,
                        developerKey,
                        cobrandId});
            // Slot 0 holds getImagesForStationReturn, cast to StationImageMetadata; a null value
            // stays null.
            return ((StationImageMetadata)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetImagesForStation(string stationId, string developerKey, string cobrandId, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of getImagesForStation; pair it with EndgetImagesForStation on
            // the returned IAsyncResult.
            return this.BeginInvoke("getImagesForStation", new object[] {
                        stationId,
                        developerKey,
                        cobrandId}, callback, asyncState);
        }
        
        /// <remarks/>
        public StationImageMetadata EndgetImagesForStation(System.IAsyncResult asyncResult) {
            // Waits for the call started by BegingetImagesForStation and rethrows its failure
            // here.
            object[] results = this.EndInvoke(asyncResult);
            return ((StationImageMetadata)(results[0]));
        }
        
        /// <remarks/>
        public void getImagesForStationAsync(string stationId, string developerKey, string cobrandId) {
            // Forwards with a null userState.
            this.getImagesForStationAsync(stationId, developerKey, cobrandId, null);
        }
        
        /// <remarks/>
        public void getImagesForStationAsync(string stationId, string developerKey, string cobrandId, object userState) {
            // Lazily creates the completion delegate on the first event-based call and keeps it
            // for later calls.
            if ((this.getImagesForStationOperationCompleted == null)) {
                this.getImagesForStationOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetImagesForStationOperationCompleted);
            }
            // Starts the request; completion is reported only through the
            // getImagesForStationCompleted event, not through a return value.
            this.InvokeAsync("getImagesForStation", new object[] {
                        stationId,
                        developerKey,
                        cobrandId}, this.getImagesForStationOperationCompleted, userState);
        }
        
        private void OngetImagesForStationOperationCompleted(object arg) {
            // With no subscriber the outcome, including any error, is discarded.
            if ((this.getImagesForStationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the typed event with the original user state so overlapping requests can
                // be matched to their callers.
                this.getImagesForStationCompleted(this, new getImagesForStationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getLiteTrackReturn")]
        public LiteTrackMetadata getLiteTrack(string trackId, string developerKey, string cobrandId, long filterRightsKey) {
            // Unlike the gallery and station calls, this one adds filterRightsKey as a long in
            // fourth position; it is boxed into the array and serialized as the method's fourth
            // parameter.
            object[] results = this.Invoke("getLiteTrack", new object[] {
                        trackId,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            // Slot 0 holds getLiteTrackReturn as a single LiteTrackMetadata; a null value stays
            // null.
            return ((LiteTrackMetadata)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetLiteTrack(string trackId, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            // Same four arguments in the same order as getLiteTrack, plus the standard callback
            // and state for the Begin/End pattern.
            return this.BeginInvoke("getLiteTrack", new object[] {
                        trackId,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public LiteTrackMetadata EndgetLiteTrack(System.IAsyncResult asyncResult) {
            // Finishes the call from BegingetLiteTrack; a fault raised by the service shows up as
            // an exception here.
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadata)(results[0]));
        }
        
        /// <remarks/>
        public void getLiteTrackAsync(string trackId, string developerKey, string cobrandId, long filterRightsKey) {
            // Forwards with a null userState.
            this.getLiteTrackAsync(trackId, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getLiteTrackAsync(string trackId, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            // Creates the getLiteTrack completion delegate once and reuses it on later calls.
            if ((this.getLiteTrackOperationCompleted == null)) {
                this.getLiteTrackOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetLiteTrackOperationCompleted);
            }
            // The four-value array keeps the same order as the blocking call, since values are
            // bound to parameters by position.
            this.InvokeAsync("getLiteTrack", new object[] {
                        trackId,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getLiteTrackOperationCompleted, userState);
        }
        
        private void OngetLiteTrackOperationCompleted(object arg) {
            // Without a subscriber, results and errors from getLiteTrackAsync are dropped.
            if ((this.getLiteTrackCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises getLiteTrackCompleted with this client as sender and the caller's user
                // state.
                this.getLiteTrackCompleted(this, new getLiteTrackCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getRightsDescriptionReturn")]
        public string[] getRightsDescription(long rightsFlags, string developerKey) {
            // Takes only a long rightsFlags and the developer key, with no cobrandId, and sends
            // them in that order.
            object[] results = this.Invoke("getRightsDescription", new object[] {
                        rightsFlags,
                        developerKey});
            // The response is cast to a string array; a null value gives null, so callers should
            // not assume an empty array.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetRightsDescription(long rightsFlags, string developerKey, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of getRightsDescription with the same two arguments.
            return this.BeginInvoke("getRightsDescription", new object[] {
                        rightsFlags,
                        developerKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndgetRightsDescription(System.IAsyncResult asyncResult) {
            // Collects the string array from the call started by BegingetRightsDescription and
            // rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void getRightsDescriptionAsync(long rightsFlags, string developerKey) {
            // Forwards with a null userState.
            this.getRightsDescriptionAsync(rightsFlags, developerKey, null);
        }
        
        /// <remarks/>
        public void getRightsDescriptionAsync(long rightsFlags, string developerKey, object userState) {
            // Creates the completion delegate on first use and keeps it for later calls.
            if ((this.getRightsDescriptionOperationCompleted == null)) {
                this.getRightsDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetRightsDescriptionOperationCompleted);
            }
            // Starts the two-argument request; its result arrives only through the
            // getRightsDescriptionCompleted event.
            this.InvokeAsync("getRightsDescription", new object[] {
                        rightsFlags,
                        developerKey}, this.getRightsDescriptionOperationCompleted, userState);
        }
        
        private void OngetRightsDescriptionOperationCompleted(object arg) {
            // With no handler attached, the result and any error are discarded.
            if ((this.getRightsDescriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the untouched results to the typed event args.
                this.getRightsDescriptionCompleted(this, new getRightsDescriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getRightsFlagsKeyReturn")]
        public Map getRightsFlagsKey(string developerKey) {
            // Needs only the developer key; the response is deserialized into the Map type, so
            // changes to that type's serialization affect this call.
            object[] results = this.Invoke("getRightsFlagsKey", new object[] {
                        developerKey});
            // A null or non-Map slot 0 gives null or an InvalidCastException respectively.
            return ((Map)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetRightsFlagsKey(string developerKey, System.AsyncCallback callback, object asyncState) {
            // Single-argument Begin form; finish it with EndgetRightsFlagsKey.
            return this.BeginInvoke("getRightsFlagsKey", new object[] {
                        developerKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public Map EndgetRightsFlagsKey(System.IAsyncResult asyncResult) {
            // Waits for the call from BegingetRightsFlagsKey and surfaces its exception here.
            object[] results = this.EndInvoke(asyncResult);
            return ((Map)(results[0]));
        }
        
        /// <remarks/>
        public void getRightsFlagsKeyAsync(string developerKey) {
            // Forwards with a null userState.
            this.getRightsFlagsKeyAsync(developerKey, null);
        }
        
        /// <remarks/>
        public void getRightsFlagsKeyAsync(string developerKey, object userState) {
            // Lazily builds the completion delegate for this operation.
            if ((this.getRightsFlagsKeyOperationCompleted == null)) {
                this.getRightsFlagsKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetRightsFlagsKeyOperationCompleted);
            }
            // Starts the request; the outcome arrives through getRightsFlagsKeyCompleted.
            this.InvokeAsync("getRightsFlagsKey", new object[] {
                        developerKey}, this.getRightsFlagsKeyOperationCompleted, userState);
        }
        
        private void OngetRightsFlagsKeyOperationCompleted(object arg) {
            if ((this.getRightsFlagsKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the typed event carrying the response, error, cancel flag and caller
                // state.
                this.getRightsFlagsKeyCompleted(this, new getRightsFlagsKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getImageCategoriesReturn")]
        public string[] getImageCategories(string developerKey) {
            // Takes only the developer key and returns the list of image categories as a string
            // array.
            object[] results = this.Invoke("getImageCategories", new object[] {
                        developerKey});
            // A null value passes through the cast as null.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetImageCategories(string developerKey, System.AsyncCallback callback, object asyncState) {
            // Begin form of getImageCategories; finish it with EndgetImageCategories.
            return this.BeginInvoke("getImageCategories", new object[] {
                        developerKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndgetImageCategories(System.IAsyncResult asyncResult) {
            // Ends the call from BegingetImageCategories, rethrowing its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void getImageCategoriesAsync(string developerKey) {
            // Forwards with a null userState.
            this.getImageCategoriesAsync(developerKey, null);
        }
        
        /// <remarks/>
        public void getImageCategoriesAsync(string developerKey, object userState) {
            // Creates the completion delegate once per client instance.
            if ((this.getImageCategoriesOperationCompleted == null)) {
                this.getImageCategoriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetImageCategoriesOperationCompleted);
            }
            // Starts the request; the result is delivered by getImageCategoriesCompleted.
            this.InvokeAsync("getImageCategories", new object[] {
                        developerKey}, this.getImageCategoriesOperationCompleted, userState);
        }
        
        private void OngetImageCategoriesOperationCompleted(object arg) {
            if ((this.getImageCategoriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the untyped outcome as typed event args with the original user state.
                this.getImageCategoriesCompleted(this, new getImageCategoriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getVersionStringReturn")]
        public string getVersionString(string developerKey) {
            // Takes only the developer key and returns a single string from slot 0.
            object[] results = this.Invoke("getVersionString", new object[] {
                        developerKey});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetVersionString(string developerKey, System.AsyncCallback callback, object asyncState) {
            // Begin form; finish it with EndgetVersionString.
            return this.BeginInvoke("getVersionString", new object[] {
                        developerKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndgetVersionString(System.IAsyncResult asyncResult) {
            // Waits for and returns the string from the call started by BegingetVersionString.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getVersionStringAsync(string developerKey) {
            // Forwards with a null userState.
            this.getVersionStringAsync(developerKey, null);
        }
        
        /// <remarks/>
        public void getVersionStringAsync(string developerKey, object userState) {
            // Creates the completion delegate on first use.
            if ((this.getVersionStringOperationCompleted == null)) {
                this.getVersionStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetVersionStringOperationCompleted);
            }
            // Starts the request; the string arrives through getVersionStringCompleted.
            this.InvokeAsync("getVersionString", new object[] {
                        developerKey}, this.getVersionStringOperationCompleted, userState);
        }
        
        private void OngetVersionStringOperationCompleted(object arg) {
            if ((this.getVersionStringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the typed event for handlers of getVersionStringCompleted.
                this.getVersionStringCompleted(this, new getVersionStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getGenreReturn")]
        public GenreMetadata getGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            // The argument order here is genreId, cobrandId, filterRightsKey, developerKey, with
            // the developer key last rather than second; since values bind by position, this order
            // must match the method signature exactly.
            object[] results = this.Invoke("getGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // Slot 0 is cast to GenreMetadata; the same type is returned by getRootGenre.
            return ((GenreMetadata)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            // Keeps the same order as getGenre, with developerKey last.
            return this.BeginInvoke("getGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public GenreMetadata EndgetGenre(System.IAsyncResult asyncResult) {
            // Collects the GenreMetadata from the call started by BegingetGenre.
            object[] results = this.EndInvoke(asyncResult);
            return ((GenreMetadata)(results[0]));
        }
        
        /// <remarks/>
        public void getGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            // Forwards with a null userState.
            this.getGenreAsync(genreId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <remarks/>
        public void getGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            // Creates the completion delegate once and reuses it on later calls.
            if ((this.getGenreOperationCompleted == null)) {
                this.getGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetGenreOperationCompleted);
            }
            // The four values are sent in signature order, with developerKey last.
            this.InvokeAsync("getGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getGenreOperationCompleted, userState);
        }
        
        private void OngetGenreOperationCompleted(object arg) {
            if ((this.getGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises getGenreCompleted with the caller's user state.
                this.getGenreCompleted(this, new getGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getRootGenreReturn")]
        public GenreMetadata getRootGenre(string cobrandId, long filterRightsKey, string developerKey) {
            // Same shape as getGenre without a genre id: cobrandId, filterRightsKey, developerKey,
            // in that order.
            object[] results = this.Invoke("getRootGenre", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // Returns a GenreMetadata, as getGenre does, cast from slot 0.
            return ((GenreMetadata)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetRootGenre(string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            // Begin form with the developer key last, matching getRootGenre.
            return this.BeginInvoke("getRootGenre", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public GenreMetadata EndgetRootGenre(System.IAsyncResult asyncResult) {
            // Finishes the call from BegingetRootGenre, rethrowing any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((GenreMetadata)(results[0]));
        }
        
        /// <remarks/>
        public void getRootGenreAsync(string cobrandId, long filterRightsKey, string developerKey) {
            // Forwards with a null userState.
            this.getRootGenreAsync(cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <remarks/>
        public void getRootGenreAsync(string cobrandId, long filterRightsKey, string developerKey, object userState) {
            // Lazily creates the delegate that routes completion to
            // OngetRootGenreOperationCompleted.
            if ((this.getRootGenreOperationCompleted == null)) {
                this.getRootGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetRootGenreOperationCompleted);
            }
            // Starts the request; the result arrives through getRootGenreCompleted.
            this.InvokeAsync("getRootGenre", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getRootGenreOperationCompleted, userState);
        }
        
        private void OngetRootGenreOperationCompleted(object arg) {
            if ((this.getRootGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the untyped outcome to the typed args for getRootGenreCompleted handlers.
                this.getRootGenreCompleted(this, new getRootGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getInstantPlaylistBasedOnTracksReturn")]
        public LiteTrackMetadata[] getInstantPlaylistBasedOnTracks(string[] trackIds, string[] bannedtrackIds, string[] bannedartistIds, string developerKey, string cobrandId, long filterRightsKey) {
            // Six-argument form: seed track ids plus lists of banned track and banned artist ids,
            // then developerKey, cobrandId and filterRightsKey. The arrays are serialized as
            // given, so their order matters only as the service reads it.
            object[] results = this.Invoke("getInstantPlaylistBasedOnTracks", new object[] {
                        trackIds,
                        bannedtrackIds,
                        bannedartistIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            // The playlist comes back as a LiteTrackMetadata array in slot 0; a null value stays
            // null.
            return ((LiteTrackMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetInstantPlaylistBasedOnTracks(string[] trackIds, string[] bannedtrackIds, string[] bannedartistIds, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            // Begin form of the six-argument playlist call; finish it with
            // EndgetInstantPlaylistBasedOnTracks.
            return this.BeginInvoke("getInstantPlaylistBasedOnTracks", new object[] {
                        trackIds,
                        bannedtrackIds,
                        bannedartistIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public LiteTrackMetadata[] EndgetInstantPlaylistBasedOnTracks(System.IAsyncResult asyncResult) {
            // Returns the playlist from the call started by BegingetInstantPlaylistBasedOnTracks,
            // not from the four-argument variant.
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void getInstantPlaylistBasedOnTracksAsync(string[] trackIds, string[] bannedtrackIds, string[] bannedartistIds, string developerKey, string cobrandId, long filterRightsKey) {
            // Forwards the six arguments with a null userState.
            this.getInstantPlaylistBasedOnTracksAsync(trackIds, bannedtrackIds, bannedartistIds, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getInstantPlaylistBasedOnTracksAsync(string[] trackIds, string[] bannedtrackIds, string[] bannedartistIds, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            // Creates the completion delegate for the six-argument variant; the four-argument
            // variant keeps its own field and event.
            if ((this.getInstantPlaylistBasedOnTracksOperationCompleted == null)) {
                this.getInstantPlaylistBasedOnTracksOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetInstantPlaylistBasedOnTracksOperationCompleted);
            }
            // Starts the six-argument request under the name getInstantPlaylistBasedOnTracks.
            this.InvokeAsync("getInstantPlaylistBasedOnTracks", new object[] {
                        trackIds,
                        bannedtrackIds,
                        bannedartistIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getInstantPlaylistBasedOnTracksOperationCompleted, userState);
        }
        
        private void OngetInstantPlaylistBasedOnTracksOperationCompleted(object arg) {
            if ((this.getInstantPlaylistBasedOnTracksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises getInstantPlaylistBasedOnTracksCompleted, which serves only the
                // six-argument variant.
                this.getInstantPlaylistBasedOnTracksCompleted(this, new getInstantPlaylistBasedOnTracksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [System.Web.Services.WebMethodAttribute(MessageName="getInstantPlaylistBasedOnTracks1")]
        [return: System.Xml.Serialization.SoapElementAttribute("getInstantPlaylistBasedOnTracksReturn")]
        public LiteTrackMetadata[] getInstantPlaylistBasedOnTracks(string[] trackIds, string developerKey, string cobrandId, long filterRightsKey) {
            // This C# overload shares its name with the six-argument version, so the string uses
            // the MessageName getInstantPlaylistBasedOnTracks1 from the attribute to send the
            // four-argument, ban-free form of the request.
            object[] results = this.Invoke("getInstantPlaylistBasedOnTracks1", new object[] {
                        trackIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            // The response element keeps the name getInstantPlaylistBasedOnTracksReturn, and slot
            // 0 is cast to a LiteTrackMetadata array.
            return ((LiteTrackMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetInstantPlaylistBasedOnTracks1(string[] trackIds, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            // Begin form of the four-argument variant, named with the 1 suffix so it does not
            // clash with BegingetInstantPlaylistBasedOnTracks.
            return this.BeginInvoke("getInstantPlaylistBasedOnTracks1", new object[] {
                        trackIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public LiteTrackMetadata[] EndgetInstantPlaylistBasedOnTracks1(System.IAsyncResult asyncResult) {
            // Pair this only with BegingetInstantPlaylistBasedOnTracks1.
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void getInstantPlaylistBasedOnTracks1Async(string[] trackIds, string developerKey, string cobrandId, long filterRightsKey) {
            // Forwards with a null userState.
            this.getInstantPlaylistBasedOnTracks1Async(trackIds, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getInstantPlaylistBasedOnTracks1Async(string[] trackIds, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            // Uses a delegate field separate from the six-argument variant, so the two completion
            // paths never cross.
            if ((this.getInstantPlaylistBasedOnTracks1OperationCompleted == null)) {
                this.getInstantPlaylistBasedOnTracks1OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetInstantPlaylistBasedOnTracks1OperationCompleted);
            }
            // Starts the request under the suffixed message name.
            this.InvokeAsync("getInstantPlaylistBasedOnTracks1", new object[] {
                        trackIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getInstantPlaylistBasedOnTracks1OperationCompleted, userState);
        }
        
        private void OngetInstantPlaylistBasedOnTracks1OperationCompleted(object arg) {
            if ((this.getInstantPlaylistBasedOnTracks1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the suffixed completed event with the caller's state.
                this.getInstantPlaylistBasedOnTracks1Completed(this, new getInstantPlaylistBasedOnTracks1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getInstantPlaylistBasedOnArtistsReturn")]
        public LiteTrackMetadata[] getInstantPlaylistBasedOnArtists(string[] artistIds, string[] bannedtrackIds, string[] bannedartistIds, string developerKey, string cobrandId, long filterRightsKey) {
            // The artist-seeded counterpart of the six-argument track playlist, with the same
            // banned-list and key arguments in the same order.
            object[] results = this.Invoke("getInstantPlaylistBasedOnArtists", new object[] {
                        artistIds,
                        bannedtrackIds,
                        bannedartistIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            // Cast to a LiteTrackMetadata array; a null value stays null.
            return ((LiteTrackMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetInstantPlaylistBasedOnArtists(string[] artistIds, string[] bannedtrackIds, string[] bannedartistIds, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            // Begin form of the six-argument artist playlist call.
            return this.BeginInvoke("getInstantPlaylistBasedOnArtists", new object[] {
                        artistIds,
                        bannedtrackIds,
                        bannedartistIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public LiteTrackMetadata[] EndgetInstantPlaylistBasedOnArtists(System.IAsyncResult asyncResult) {
            // Collects the array from BegingetInstantPlaylistBasedOnArtists and rethrows its
            // failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void getInstantPlaylistBasedOnArtistsAsync(string[] artistIds, string[] bannedtrackIds, string[] bannedartistIds, string developerKey, string cobrandId, long filterRightsKey) {
            // Forwards with a null userState.
            this.getInstantPlaylistBasedOnArtistsAsync(artistIds, bannedtrackIds, bannedartistIds, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getInstantPlaylistBasedOnArtistsAsync(string[] artistIds, string[] bannedtrackIds, string[] bannedartistIds, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            // Creates the completion delegate for this variant on first use.
            if ((this.getInstantPlaylistBasedOnArtistsOperationCompleted == null)) {
                this.getInstantPlaylistBasedOnArtistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetInstantPlaylistBasedOnArtistsOperationCompleted);
            }
            // Starts the request with the six values in signature order.
            this.InvokeAsync("getInstantPlaylistBasedOnArtists", new object[] {
                        artistIds,
                        bannedtrackIds,
                        bannedartistIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getInstantPlaylistBasedOnArtistsOperationCompleted, userState);
        }
        
        private void OngetInstantPlaylistBasedOnArtistsOperationCompleted(object arg) {
            if ((this.getInstantPlaylistBasedOnArtistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises getInstantPlaylistBasedOnArtistsCompleted for handlers of the
                // six-argument form.
                this.getInstantPlaylistBasedOnArtistsCompleted(this, new getInstantPlaylistBasedOnArtistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [System.Web.Services.WebMethodAttribute(MessageName="getInstantPlaylistBasedOnArtists1")]
        [return: System.Xml.Serialization.SoapElementAttribute("getInstantPlaylistBasedOnArtistsReturn")]
        public LiteTrackMetadata[] getInstantPlaylistBasedOnArtists(string[] artistIds, string developerKey, string cobrandId, long filterRightsKey) {
            // As with the track overloads, the suffixed MessageName sends the four-argument artist
            // form separately from the six-argument one.
            object[] results = this.Invoke("getInstantPlaylistBasedOnArtists1", new object[] {
                        artistIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            // Same return element name and cast as the six-argument artist call.
            return ((LiteTrackMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetInstantPlaylistBasedOnArtists1(string[] artistIds, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            // Begin form of the four-argument artist variant.
            return this.BeginInvoke("getInstantPlaylistBasedOnArtists1", new object[] {
                        artistIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public LiteTrackMetadata[] EndgetInstantPlaylistBasedOnArtists1(System.IAsyncResult asyncResult) {
            // Pair this only with BegingetInstantPlaylistBasedOnArtists1.
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void getInstantPlaylistBasedOnArtists1Async(string[] artistIds, string developerKey, string cobrandId, long filterRightsKey) {
            // Forwards with a null userState.
            this.getInstantPlaylistBasedOnArtists1Async(artistIds, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getInstantPlaylistBasedOnArtists1Async(string[] artistIds, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            // Keeps its own delegate field, apart from the six-argument artist variant.
            if ((this.getInstantPlaylistBasedOnArtists1OperationCompleted == null)) {
                this.getInstantPlaylistBasedOnArtists1OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetInstantPlaylistBasedOnArtists1OperationCompleted);
            }
            // Starts the request under the suffixed message name.
            this.InvokeAsync("getInstantPlaylistBasedOnArtists1", new object[] {
                        artistIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getInstantPlaylistBasedOnArtists1OperationCompleted, userState);
        }
        
        private void OngetInstantPlaylistBasedOnArtists1OperationCompleted(object arg) {
            if ((this.getInstantPlaylistBasedOnArtists1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the suffixed artist completed event with the caller's state.
                this.getInstantPlaylistBasedOnArtists1Completed(this, new getInstantPlaylistBasedOnArtists1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getInstantPlaylistBasedOnTopTracksReturn")]
        public LiteTrackMetadata[] getInstantPlaylistBasedOnTopTracks(string developerKey, string cobrandId, long filterRightsKey) {
            // Needs no seed ids, only developerKey, cobrandId and filterRightsKey in that order.
            object[] results = this.Invoke("getInstantPlaylistBasedOnTopTracks", new object[] {
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            // The playlist array comes from slot 0; a null value stays null.
            return ((LiteTrackMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetInstantPlaylistBasedOnTopTracks(string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            // Begin form of the top-tracks playlist call.
            return this.BeginInvoke("getInstantPlaylistBasedOnTopTracks", new object[] {
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public LiteTrackMetadata[] EndgetInstantPlaylistBasedOnTopTracks(System.IAsyncResult asyncResult) {
            // Collects the array from BegingetInstantPlaylistBasedOnTopTracks and rethrows its
            // failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void getInstantPlaylistBasedOnTopTracksAsync(string developerKey, string cobrandId, long filterRightsKey) {
            // Forwards to the overload that takes userState, passing null.
            this.getInstantPlaylistBasedOnTopTracksAsync(developerKey, cobrandId, filterRightsKey, null);
        }
    }
}

#pragma warning restore 1591
