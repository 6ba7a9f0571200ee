/*
 * Implements a SOAP RPC client proxy over SoapHttpClientProtocol for a media metadata service,
 * with lookups of albums, artists, playlists, stations and tracks by id plus paged listings of new
 * releases, staff picks and programmed stations. Each operation comes in up to three forms: a
 * blocking call through Invoke, a Begin/End pair through BeginInvoke and EndInvoke, and
 * event-based Async overloads through InvokeAsync that report back through a private completion
 * method. Every form passes the operation name and an object array of arguments. The framework
 * matches that name to the attributed blocking method and serializes the array against that
 * method's parameter list, so the name and the argument order must stay in step with it. Responses
 * come back as an object array whose first element is the decoded return value, which each method
 * casts to its declared type. Each lazily created SendOrPostCallback field belongs to the proxy
 * instance and is reused by every async call of its operation.
 */
namespace Quasario.Rhapsody.Metadata {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    
    public partial class RhapsodyDirectMetadataAxisAdapterService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAlbumsReturn")]
        public AlbumMetadata[] getAlbums(string[] albumIds, string developerKey, string cobrandId, long filterRightsKey) {
            // Sends the four values as the getAlbums RPC request. The array order must match this
            // method's parameter order, because Invoke serializes the array positionally against
            // the parameters of the method carrying the SoapRpcMethod attribute. A SOAP fault or
            // transport failure surfaces here as an exception, so nothing is returned in that
            // case.
            object[] results = this.Invoke("getAlbums", new object[] {
                        albumIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            // The first result slot holds the decoded getAlbumsReturn element. A null there yields
            // a null array rather than an exception, while a value of any other type would throw
            // InvalidCastException.
            return ((AlbumMetadata[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BegingetAlbums(string[] albumIds, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking. The name must equal the blocking method's
            // name, since the framework uses it to find the serialization metadata. The callback
            // and asyncState are passed through untouched to the returned IAsyncResult.
            return this.BeginInvoke("getAlbums", new object[] {
                        albumIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public AlbumMetadata[] EndgetAlbums(System.IAsyncResult asyncResult) {
            // Needs the IAsyncResult that BegingetAlbums returned. It waits for the response if it
            // has not arrived yet and rethrows any failure raised by the request.
            object[] results = this.EndInvoke(asyncResult);
            // Uses the same cast as the blocking form, so both paths give identical results for
            // the same response.
            return ((AlbumMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void getAlbumsAsync(string[] albumIds, string developerKey, string cobrandId, long filterRightsKey) {
            // Forwards with a null user state, so the completion args will carry null in
            // UserState.
            this.getAlbumsAsync(albumIds, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getAlbumsAsync(string[] albumIds, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            // Builds the completion delegate once per proxy instance and reuses it for every later
            // getAlbums async call instead of allocating a new one per request.
            if ((this.getAlbumsOperationCompleted == null)) {
                // Binding to the private handler routes completion through
                // OngetAlbumsOperationCompleted. InvokeAsync posts it through the synchronization
                // context captured when the call started.
                this.getAlbumsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAlbumsOperationCompleted);
            }
            // Returns at once. The result, error or cancellation arrives later only through
            // getAlbumsCompleted, and userState is handed back with it so callers can tell
            // overlapping requests apart.
            this.InvokeAsync("getAlbums", new object[] {
                        albumIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getAlbumsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when an async getAlbums call finishes. Here the framework's raw completion data
        /// becomes the typed event for subscribers.
        /// </summary>
        private void OngetAlbumsOperationCompleted(object arg) {
            // With no subscriber, the outcome is dropped silently, including any error.
            if ((this.getAlbumsCompleted != null)) {
                // The cast relies on the framework passing InvokeCompletedEventArgs. An argument
                // of another type would throw here.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Repackages the raw result array, error, cancelled flag and user state into typed
                // args so handlers can read the albums without casting. This proxy is passed as
                // the sender.
                this.getAlbumsCompleted(this, new getAlbumsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getArtistsReturn")]
        public ArtistMetadata[] getArtists(string[] artistIds, string developerKey, string cobrandId, long filterRightsKey) {
            // Same RPC pattern as getAlbums with artist ids. The argument order developerKey,
            // cobrandId, filterRightsKey must keep matching this method's signature, or values
            // would be serialized under the wrong parameter names.
            object[] results = this.Invoke("getArtists", new object[] {
                        artistIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            // The first slot is the decoded getArtistsReturn element, cast to an artist array. A
            // null response element gives a null array.
            return ((ArtistMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetArtists(string[] artistIds, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            // Shares its metadata with getArtists through the operation name, so renaming the
            // blocking method without updating this string would break the call.
            return this.BeginInvoke("getArtists", new object[] {
                        artistIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public ArtistMetadata[] EndgetArtists(System.IAsyncResult asyncResult) {
            // Pairs only with an IAsyncResult from BegingetArtists, and rethrows any fault from
            // that request.
            object[] results = this.EndInvoke(asyncResult);
            return ((ArtistMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void getArtistsAsync(string[] artistIds, string developerKey, string cobrandId, long filterRightsKey) {
            // The shorter overload supplies a null user state.
            this.getArtistsAsync(artistIds, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getArtistsAsync(string[] artistIds, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            // The delegate is created lazily on first use and then kept for the lifetime of the
            // proxy.
            if ((this.getArtistsOperationCompleted == null)) {
                this.getArtistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetArtistsOperationCompleted);
            }
            // Completion is reported through getArtistsCompleted by way of the cached delegate.
            this.InvokeAsync("getArtists", new object[] {
                        artistIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getArtistsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the framework's completion data into the artist-specific event args.
        /// </summary>
        private void OngetArtistsOperationCompleted(object arg) {
            // Skips the work when nobody has subscribed, which also discards any error.
            if ((this.getArtistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args are built from the same Results array that the blocking form
                // reads from index 0.
                this.getArtistsCompleted(this, new getArtistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getPlaylistsReturn")]
        public PlaylistMetadata[] getPlaylists(string[] playlistIds, string cobrandId, long filterRightsKey, string developerKey) {
            // Unlike the album, artist and track calls, this one takes cobrandId and
            // filterRightsKey before developerKey. The array mirrors that order exactly, because
            // serialization is positional against this method's parameters.
            object[] results = this.Invoke("getPlaylists", new object[] {
                        playlistIds,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // Casts the first slot to a playlist array. A null element yields null rather than an
            // empty array.
            return ((PlaylistMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetPlaylists(string[] playlistIds, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            // Keeps the playlist-specific argument order, matching getPlaylists, so one set of
            // metadata serves both forms.
            return this.BeginInvoke("getPlaylists", new object[] {
                        playlistIds,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public PlaylistMetadata[] EndgetPlaylists(System.IAsyncResult asyncResult) {
            // Waits for and decodes the response started by BegingetPlaylists.
            object[] results = this.EndInvoke(asyncResult);
            return ((PlaylistMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void getPlaylistsAsync(string[] playlistIds, string cobrandId, long filterRightsKey, string developerKey) {
            // Forwards with a null user state, keeping the playlist argument order unchanged.
            this.getPlaylistsAsync(playlistIds, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <remarks/>
        public void getPlaylistsAsync(string[] playlistIds, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            // Reuses one delegate per instance for every getPlaylists async request.
            if ((this.getPlaylistsOperationCompleted == null)) {
                this.getPlaylistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPlaylistsOperationCompleted);
            }
            // The argument order is identical to the blocking call, since InvokeAsync serializes
            // against the same method signature.
            this.InvokeAsync("getPlaylists", new object[] {
                        playlistIds,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getPlaylistsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the completion of an async playlist request to getPlaylistsCompleted.
        /// </summary>
        private void OngetPlaylistsOperationCompleted(object arg) {
            if ((this.getPlaylistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the raw results through into the typed args, along with the error,
                // cancellation flag and user state.
                this.getPlaylistsCompleted(this, new getPlaylistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getStationsReturn")]
        public StationMetadata[] getStations(string[] stationIds, string cobrandId, long filterRightsKey, string developerKey) {
            // Like playlists, stations take cobrandId and filterRightsKey ahead of developerKey.
            // Callers switching between operations must not assume one common parameter order.
            object[] results = this.Invoke("getStations", new object[] {
                        stationIds,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // Returns the decoded getStationsReturn element as a station array.
            return ((StationMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetStations(string[] stationIds, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of getStations. The callback and asyncState flow back through the
            // IAsyncResult.
            return this.BeginInvoke("getStations", new object[] {
                        stationIds,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public StationMetadata[] EndgetStations(System.IAsyncResult asyncResult) {
            // Ends the request begun by BegingetStations and rethrows any failure from it.
            object[] results = this.EndInvoke(asyncResult);
            return ((StationMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void getStationsAsync(string[] stationIds, string cobrandId, long filterRightsKey, string developerKey) {
            // The null user state means handlers receive null in UserState.
            this.getStationsAsync(stationIds, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <remarks/>
        public void getStationsAsync(string[] stationIds, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            // The cached delegate is shared across all getStations async calls on this instance.
            if ((this.getStationsOperationCompleted == null)) {
                this.getStationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetStationsOperationCompleted);
            }
            // The station argument order is repeated here and must stay in step with getStations.
            this.InvokeAsync("getStations", new object[] {
                        stationIds,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getStationsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raised after an async station request completes.
        /// </summary>
        private void OngetStationsOperationCompleted(object arg) {
            if ((this.getStationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the completion data in station-specific args for the handler.
                this.getStationsCompleted(this, new getStationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTracksReturn")]
        public TrackMetadata[] getTracks(string[] trackIds, string developerKey, string cobrandId, long filterRightsKey) {
            // Single-list track lookup using the developerKey, cobrandId, filterRightsKey order,
            // the same as albums and artists.
            object[] results = this.Invoke("getTracks", new object[] {
                        trackIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            // Casts to a full track array. getLiteTracks below returns the lighter track type for
            // the same kind of id list.
            return ((TrackMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetTracks(string[] trackIds, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            // Begins getTracks asynchronously with the same positional arguments.
            return this.BeginInvoke("getTracks", new object[] {
                        trackIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public TrackMetadata[] EndgetTracks(System.IAsyncResult asyncResult) {
            // Completes the call started by BegingetTracks.
            object[] results = this.EndInvoke(asyncResult);
            return ((TrackMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void getTracksAsync(string[] trackIds, string developerKey, string cobrandId, long filterRightsKey) {
            // Delegates with a null user state.
            this.getTracksAsync(trackIds, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getTracksAsync(string[] trackIds, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            // Builds the delegate only when it is still null, so repeated calls do not replace it.
            if ((this.getTracksOperationCompleted == null)) {
                this.getTracksOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTracksOperationCompleted);
            }
            // Starts the track request and returns immediately.
            this.InvokeAsync("getTracks", new object[] {
                        trackIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getTracksOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles the end of an async track request.
        /// </summary>
        private void OngetTracksOperationCompleted(object arg) {
            if ((this.getTracksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the handler typed track args carrying results, error, cancelled and user
                // state.
                this.getTracksCompleted(this, new getTracksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAlbumReturn")]
        public AlbumMetadata getAlbum(string albumId, string developerKey, string cobrandId, long filterRightsKey) {
            // Single-id form of the album lookup. It sends one string instead of an array, so the
            // server returns one album element rather than a list.
            object[] results = this.Invoke("getAlbum", new object[] {
                        albumId,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            // Casts the first slot to a single album. A null element, for example when nothing is
            // found, comes back as null instead of throwing.
            return ((AlbumMetadata)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetAlbum(string albumId, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            // Begins the single-album request. The operation name distinguishes it from the plural
            // getAlbums.
            return this.BeginInvoke("getAlbum", new object[] {
                        albumId,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public AlbumMetadata EndgetAlbum(System.IAsyncResult asyncResult) {
            // Ends the single-album request and returns one album or null.
            object[] results = this.EndInvoke(asyncResult);
            return ((AlbumMetadata)(results[0]));
        }
        
        /// <remarks/>
        public void getAlbumAsync(string albumId, string developerKey, string cobrandId, long filterRightsKey) {
            // Forwards to the overload that takes a user state, passing null.
            this.getAlbumAsync(albumId, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getAlbumAsync(string albumId, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            // A separate cached delegate from the one for getAlbums, since each operation routes
            // to its own completion handler.
            if ((this.getAlbumOperationCompleted == null)) {
                this.getAlbumOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAlbumOperationCompleted);
            }
            // Starts the single-album call without blocking.
            this.InvokeAsync("getAlbum", new object[] {
                        albumId,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getAlbumOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for the single-album async call.
        /// </summary>
        private void OngetAlbumOperationCompleted(object arg) {
            if ((this.getAlbumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Its args wrap the same Results array, from which the handler's typed result is
                // read.
                this.getAlbumCompleted(this, new getAlbumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getArtistReturn")]
        public ArtistMetadata getArtist(string artistId, string developerKey, string cobrandId, long filterRightsKey) {
            // Single-artist lookup with the same argument order as getArtists.
            object[] results = this.Invoke("getArtist", new object[] {
                        artistId,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            // Returns one artist, or null when the response element is null.
            return ((ArtistMetadata)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetArtist(string artistId, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            // Begins the single-artist request.
            return this.BeginInvoke("getArtist", new object[] {
                        artistId,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public ArtistMetadata EndgetArtist(System.IAsyncResult asyncResult) {
            // Completes the single-artist request begun by BegingetArtist.
            object[] results = this.EndInvoke(asyncResult);
            return ((ArtistMetadata)(results[0]));
        }
        
        /// <remarks/>
        public void getArtistAsync(string artistId, string developerKey, string cobrandId, long filterRightsKey) {
            // Null user state overload.
            this.getArtistAsync(artistId, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getArtistAsync(string artistId, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            // Lazily creates the completion delegate for getArtist.
            if ((this.getArtistOperationCompleted == null)) {
                this.getArtistOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetArtistOperationCompleted);
            }
            // Starts the call. The outcome is reported only through getArtistCompleted.
            this.InvokeAsync("getArtist", new object[] {
                        artistId,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getArtistOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns completion data into the artist event.
        /// </summary>
        private void OngetArtistOperationCompleted(object arg) {
            if ((this.getArtistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises getArtistCompleted with this proxy as sender.
                this.getArtistCompleted(this, new getArtistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getPlaylistReturn")]
        public PlaylistMetadata getPlaylist(string playlistId, string cobrandId, long filterRightsKey, string developerKey) {
            // Single-playlist lookup that keeps the playlist order of cobrandId, filterRightsKey
            // and then developerKey.
            object[] results = this.Invoke("getPlaylist", new object[] {
                        playlistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // One playlist or null, cast from the first result slot.
            return ((PlaylistMetadata)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetPlaylist(string playlistId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            // Begins getPlaylist with the same reordered arguments.
            return this.BeginInvoke("getPlaylist", new object[] {
                        playlistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public PlaylistMetadata EndgetPlaylist(System.IAsyncResult asyncResult) {
            // Ends getPlaylist, rethrowing any request failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((PlaylistMetadata)(results[0]));
        }
        
        /// <remarks/>
        public void getPlaylistAsync(string playlistId, string cobrandId, long filterRightsKey, string developerKey) {
            // Forwards with a null user state.
            this.getPlaylistAsync(playlistId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <remarks/>
        public void getPlaylistAsync(string playlistId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            // Creates the getPlaylist completion delegate on first use.
            if ((this.getPlaylistOperationCompleted == null)) {
                this.getPlaylistOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPlaylistOperationCompleted);
            }
            // The argument order must match getPlaylist, not getAlbum.
            this.InvokeAsync("getPlaylist", new object[] {
                        playlistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getPlaylistOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the single-playlist async call.
        /// </summary>
        private void OngetPlaylistOperationCompleted(object arg) {
            if ((this.getPlaylistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises getPlaylistCompleted with typed args.
                this.getPlaylistCompleted(this, new getPlaylistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTrackReturn")]
        public TrackMetadata getTrack(string trackId, string developerKey, string cobrandId, long filterRightsKey) {
            // Single-track lookup in the album-style argument order.
            object[] results = this.Invoke("getTrack", new object[] {
                        trackId,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            // Casts to one track. A null element passes through as null.
            return ((TrackMetadata)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetTrack(string trackId, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            // Begins getTrack.
            return this.BeginInvoke("getTrack", new object[] {
                        trackId,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public TrackMetadata EndgetTrack(System.IAsyncResult asyncResult) {
            // Completes getTrack.
            object[] results = this.EndInvoke(asyncResult);
            return ((TrackMetadata)(results[0]));
        }
        
        /// <remarks/>
        public void getTrackAsync(string trackId, string developerKey, string cobrandId, long filterRightsKey) {
            // Null user state overload for getTrack.
            this.getTrackAsync(trackId, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getTrackAsync(string trackId, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            // Caches the getTrack completion delegate.
            if ((this.getTrackOperationCompleted == null)) {
                this.getTrackOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTrackOperationCompleted);
            }
            // Starts the request. The result goes to getTrackCompleted.
            this.InvokeAsync("getTrack", new object[] {
                        trackId,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getTrackOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for getTrack.
        /// </summary>
        private void OngetTrackOperationCompleted(object arg) {
            if ((this.getTrackCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome in getTrack-specific args.
                this.getTrackCompleted(this, new getTrackCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAlbumReviewReturn")]
        public AlbumReviewMetadata[] getAlbumReview(string albumId, string developerKey, string cobrandId) {
            // Takes one album id and no filterRightsKey, so only three values are serialized. The
            // result is still an array, which lets the server return several review entries for
            // one album.
            object[] results = this.Invoke("getAlbumReview", new object[] {
                        albumId,
                        developerKey,
                        cobrandId});
            // Casts to a review array. A null element gives null rather than an empty array.
            return ((AlbumReviewMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetAlbumReview(string albumId, string developerKey, string cobrandId, System.AsyncCallback callback, object asyncState) {
            // Begins the three-argument review request.
            return this.BeginInvoke("getAlbumReview", new object[] {
                        albumId,
                        developerKey,
                        cobrandId}, callback, asyncState);
        }
        
        /// <remarks/>
        public AlbumReviewMetadata[] EndgetAlbumReview(System.IAsyncResult asyncResult) {
            // Ends the review request and returns the decoded array.
            object[] results = this.EndInvoke(asyncResult);
            return ((AlbumReviewMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void getAlbumReviewAsync(string albumId, string developerKey, string cobrandId) {
            // Forwards the three arguments with a null user state.
            this.getAlbumReviewAsync(albumId, developerKey, cobrandId, null);
        }
        
        /// <remarks/>
        public void getAlbumReviewAsync(string albumId, string developerKey, string cobrandId, object userState) {
            // Lazily creates the review completion delegate.
            if ((this.getAlbumReviewOperationCompleted == null)) {
                this.getAlbumReviewOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAlbumReviewOperationCompleted);
            }
            // The array has only three entries, matching getAlbumReview's three parameters.
            this.InvokeAsync("getAlbumReview", new object[] {
                        albumId,
                        developerKey,
                        cobrandId}, this.getAlbumReviewOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the review call.
        /// </summary>
        private void OngetAlbumReviewOperationCompleted(object arg) {
            if ((this.getAlbumReviewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises getAlbumReviewCompleted with the typed outcome.
                this.getAlbumReviewCompleted(this, new getAlbumReviewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getNewReleasesReturn")]
        public LiteAlbumMetadataList getNewReleases(int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            // Paged listing in which start and end are boxed ints sent as given. Nothing here
            // checks that start is at most end or that either is non-negative, so any range rule
            // is left to the service.
            object[] results = this.Invoke("getNewReleases", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // Returns a list object rather than an array, so paging information and items arrive
            // together in one element.
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetNewReleases(int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            // Begins the paged new-release request with the same five positional values.
            return this.BeginInvoke("getNewReleases", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public LiteAlbumMetadataList EndgetNewReleases(System.IAsyncResult asyncResult) {
            // Ends the paged request and returns the list object.
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        /// <remarks/>
        public void getNewReleasesAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            // Forwards with a null user state. Callers paging in parallel should use the other
            // overload to tell the responses apart.
            this.getNewReleasesAsync(start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <remarks/>
        public void getNewReleasesAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            // The delegate is created once and reused for each page requested asynchronously.
            if ((this.getNewReleasesOperationCompleted == null)) {
                this.getNewReleasesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetNewReleasesOperationCompleted);
            }
            // Sends start and end in positions one and two, ahead of the cobrand and key values.
            this.InvokeAsync("getNewReleases", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getNewReleasesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the new-release listing.
        /// </summary>
        private void OngetNewReleasesOperationCompleted(object arg) {
            if ((this.getNewReleasesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the list result for getNewReleasesCompleted subscribers.
                this.getNewReleasesCompleted(this, new getNewReleasesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getNewReleasesForArtistReturn")]
        public LiteAlbumMetadataList getNewReleasesForArtist(string artistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            // Like getNewReleases, but with the artist id as the first of six positional values.
            // Start and end follow it unchecked.
            object[] results = this.Invoke("getNewReleasesForArtist", new object[] {
                        artistId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // Returns the same list type as the unfiltered new-release listing.
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetNewReleasesForArtist(string artistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            // Begins the per-artist listing with all six arguments in declared order.
            return this.BeginInvoke("getNewReleasesForArtist", new object[] {
                        artistId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public LiteAlbumMetadataList EndgetNewReleasesForArtist(System.IAsyncResult asyncResult) {
            // Ends the per-artist new-release request.
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        /// <remarks/>
        public void getNewReleasesForArtistAsync(string artistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            // Forwards all six arguments with a null user state.
            this.getNewReleasesForArtistAsync(artistId, start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <remarks/>
        public void getNewReleasesForArtistAsync(string artistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            // Caches the delegate for per-artist new-release completions.
            if ((this.getNewReleasesForArtistOperationCompleted == null)) {
                this.getNewReleasesForArtistOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetNewReleasesForArtistOperationCompleted);
            }
            // Starts the per-artist listing without blocking.
            this.InvokeAsync("getNewReleasesForArtist", new object[] {
                        artistId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getNewReleasesForArtistOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the per-artist new-release call.
        /// </summary>
        private void OngetNewReleasesForArtistOperationCompleted(object arg) {
            if ((this.getNewReleasesForArtistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises getNewReleasesForArtistCompleted with typed args.
                this.getNewReleasesForArtistCompleted(this, new getNewReleasesForArtistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace = "urn:rhapsodydirectmetadata", ResponseNamespace = "urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getStaffPicksForArtistReturn")]
        public LiteAlbumMetadataList getStaffPicksForArtist(string artistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            // Same shape as getNewReleasesForArtist, with an artist id and then an unchecked start
            // and end range, but a different operation name, so the server answers with a
            // different list under getStaffPicksForArtistReturn.
            object[] results = this.Invoke("getStaffPicksForArtist", new object[] {
                        artistId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // Casts the first slot to the shared album list type.
            return ((LiteAlbumMetadataList)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BegingetStaffPicksForArtist(string artistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            // Begins the staff-pick request.
            return this.BeginInvoke("getStaffPicksForArtist", new object[] {
                        artistId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }

        /// <remarks/>
        public LiteAlbumMetadataList EndgetStaffPicksForArtist(System.IAsyncResult asyncResult) {
            // Ends the staff-pick request and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadataList)(results[0]));
        }

        /// <remarks/>
        public void getStaffPicksForArtistAsync(string artistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            // Forwards with a null user state.
            this.getStaffPicksForArtistAsync(artistId, start, end, cobrandId, filterRightsKey, developerKey, null);
        }

        /// <remarks/>
        public void getStaffPicksForArtistAsync(string artistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            // Creates the staff-pick completion delegate once per instance.
            if ((this.getStaffPicksForArtistOperationCompleted == null)) {
                this.getStaffPicksForArtistOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetStaffPicksForArtistOperationCompleted);
            }
            // Starts the staff-pick request. The outcome goes only to
            // getStaffPicksForArtistCompleted.
            this.InvokeAsync("getStaffPicksForArtist", new object[] {
                        artistId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getStaffPicksForArtistOperationCompleted, userState);
        }

        /// <summary>
        /// Completion handler for staff picks.
        /// </summary>
        private void OngetStaffPicksForArtistOperationCompleted(object arg) {
            if ((this.getStaffPicksForArtistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the staff-pick outcome in typed args.
                this.getStaffPicksForArtistCompleted(this, new getStaffPicksForArtistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace = "urn:rhapsodydirectmetadata", ResponseNamespace = "urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getProgrammedStationsReturn")]
        public StationMetadataList getProgrammedStations(int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            // Paged station listing with the same five-value shape as getNewReleases. The start
            // and end range is not checked here.
            object[] results = this.Invoke("getProgrammedStations", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            // Returns a station list object rather than the station array used by getStations.
            return ((StationMetadataList)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BegingetProgrammedStations(int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            // Begins the programmed-station listing.
            return this.BeginInvoke("getProgrammedStations", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }

        /// <remarks/>
        public StationMetadataList EndgetProgrammedStations(System.IAsyncResult asyncResult) {
            // Ends the programmed-station request.
            object[] results = this.EndInvoke(asyncResult);
            return ((StationMetadataList)(results[0]));
        }

        /// <remarks/>
        public void getProgrammedStationsAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            // Null user state overload.
            this.getProgrammedStationsAsync(start, end, cobrandId, filterRightsKey, developerKey, null);
        }

        /// <remarks/>
        public void getProgrammedStationsAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            // Caches the programmed-station completion delegate.
            if ((this.getProgrammedStationsOperationCompleted == null)) {
                this.getProgrammedStationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProgrammedStationsOperationCompleted);
            }
            // Starts the programmed-station listing without blocking.
            this.InvokeAsync("getProgrammedStations", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getProgrammedStationsOperationCompleted, userState);
        }

        /// <summary>
        /// Completion handler for programmed stations.
        /// </summary>
        private void OngetProgrammedStationsOperationCompleted(object arg) {
            if ((this.getProgrammedStationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises getProgrammedStationsCompleted with typed args.
                this.getProgrammedStationsCompleted(this, new getProgrammedStationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getLiteTracksReturn")]
        public LiteTrackMetadata[] getLiteTracks(string[] trackIds, string developerKey, string cobrandId, long filterRightsKey) {
            // Takes the same inputs in the same order as getTracks but names a different
            // operation, so the response decodes into the lighter track type.
            object[] results = this.Invoke("getLiteTracks", new object[] {
                        trackIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            // Casts the first slot to a lite track array. A null element gives null.
            return ((LiteTrackMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetLiteTracks(string[] trackIds, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            // Begins the lite-track request. The name ties it to getLiteTracks' serialization
            // metadata.
            return this.BeginInvoke("getLiteTracks", new object[] {
                        trackIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public LiteTrackMetadata[] EndgetLiteTracks(System.IAsyncResult asyncResult) {
            // Ends the lite-track request started by BegingetLiteTracks.
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void getLiteTracksAsync(string[] trackIds, string developerKey, string cobrandId, long filterRightsKey) {
            // Forwards the four arguments with a null user state to the overload that also takes
            // one.
            this.getLiteTracksAsync(trackIds, developerKey, cobrandId, filterRightsKey, null);
        }
        
    }
}
