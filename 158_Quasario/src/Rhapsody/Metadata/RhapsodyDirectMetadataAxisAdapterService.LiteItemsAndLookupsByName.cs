namespace Quasario.Rhapsody.Metadata {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;

    /// <remarks/>
    public partial class RhapsodyDirectMetadataAxisAdapterService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public void getInstantPlaylistBasedOnTopTracksAsync(string developerKey, string cobrandId, long filterRightsKey, object userState) {
            if ((this.getInstantPlaylistBasedOnTopTracksOperationCompleted == null)) {
                this.getInstantPlaylistBasedOnTopTracksOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetInstantPlaylistBasedOnTopTracksOperationCompleted);
            }
            this.InvokeAsync("getInstantPlaylistBasedOnTopTracks", new object[] {
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getInstantPlaylistBasedOnTopTracksOperationCompleted, userState);
        }
        
        private void OngetInstantPlaylistBasedOnTopTracksOperationCompleted(object arg) {
            if ((this.getInstantPlaylistBasedOnTopTracksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getInstantPlaylistBasedOnTopTracksCompleted(this, new getInstantPlaylistBasedOnTopTracksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getInstantPlaylistBasedOnTopArtistsReturn")]
        public LiteTrackMetadata[] getInstantPlaylistBasedOnTopArtists(string developerKey, string cobrandId, long filterRightsKey) {
            object[] results = this.Invoke("getInstantPlaylistBasedOnTopArtists", new object[] {
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            return ((LiteTrackMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetInstantPlaylistBasedOnTopArtists(string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getInstantPlaylistBasedOnTopArtists", new object[] {
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public LiteTrackMetadata[] EndgetInstantPlaylistBasedOnTopArtists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void getInstantPlaylistBasedOnTopArtistsAsync(string developerKey, string cobrandId, long filterRightsKey) {
            this.getInstantPlaylistBasedOnTopArtistsAsync(developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getInstantPlaylistBasedOnTopArtistsAsync(string developerKey, string cobrandId, long filterRightsKey, object userState) {
            if ((this.getInstantPlaylistBasedOnTopArtistsOperationCompleted == null)) {
                this.getInstantPlaylistBasedOnTopArtistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetInstantPlaylistBasedOnTopArtistsOperationCompleted);
            }
            this.InvokeAsync("getInstantPlaylistBasedOnTopArtists", new object[] {
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getInstantPlaylistBasedOnTopArtistsOperationCompleted, userState);
        }
        
        private void OngetInstantPlaylistBasedOnTopArtistsOperationCompleted(object arg) {
            if ((this.getInstantPlaylistBasedOnTopArtistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getInstantPlaylistBasedOnTopArtistsCompleted(this, new getInstantPlaylistBasedOnTopArtistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getInstantPlaylistBasedOnTopAlbumsReturn")]
        public LiteTrackMetadata[] getInstantPlaylistBasedOnTopAlbums(string developerKey, string cobrandId, long filterRightsKey) {
            object[] results = this.Invoke("getInstantPlaylistBasedOnTopAlbums", new object[] {
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            return ((LiteTrackMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetInstantPlaylistBasedOnTopAlbums(string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getInstantPlaylistBasedOnTopAlbums", new object[] {
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public LiteTrackMetadata[] EndgetInstantPlaylistBasedOnTopAlbums(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void getInstantPlaylistBasedOnTopAlbumsAsync(string developerKey, string cobrandId, long filterRightsKey) {
            this.getInstantPlaylistBasedOnTopAlbumsAsync(developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getInstantPlaylistBasedOnTopAlbumsAsync(string developerKey, string cobrandId, long filterRightsKey, object userState) {
            if ((this.getInstantPlaylistBasedOnTopAlbumsOperationCompleted == null)) {
                this.getInstantPlaylistBasedOnTopAlbumsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetInstantPlaylistBasedOnTopAlbumsOperationCompleted);
            }
            this.InvokeAsync("getInstantPlaylistBasedOnTopAlbums", new object[] {
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getInstantPlaylistBasedOnTopAlbumsOperationCompleted, userState);
        }
        
        private void OngetInstantPlaylistBasedOnTopAlbumsOperationCompleted(object arg) {
            if ((this.getInstantPlaylistBasedOnTopAlbumsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getInstantPlaylistBasedOnTopAlbumsCompleted(this, new getInstantPlaylistBasedOnTopAlbumsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getArtistByNameReturn")]
        public ArtistMetadata getArtistByName(string name, string developerKey, string cobrandId, long filterRightsKey) {
            object[] results = this.Invoke("getArtistByName", new object[] {
                        name,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            return ((ArtistMetadata)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetArtistByName(string name, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getArtistByName", new object[] {
                        name,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public ArtistMetadata EndgetArtistByName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ArtistMetadata)(results[0]));
        }
        
        /// <remarks/>
        public void getArtistByNameAsync(string name, string developerKey, string cobrandId, long filterRightsKey) {
            this.getArtistByNameAsync(name, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getArtistByNameAsync(string name, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            if ((this.getArtistByNameOperationCompleted == null)) {
                this.getArtistByNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetArtistByNameOperationCompleted);
            }
            this.InvokeAsync("getArtistByName", new object[] {
                        name,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getArtistByNameOperationCompleted, userState);
        }
        
        private void OngetArtistByNameOperationCompleted(object arg) {
            if ((this.getArtistByNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getArtistByNameCompleted(this, new getArtistByNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getLiteArtistReturn")]
        public LiteArtistMetadata getLiteArtist(string artistId, string developerKey, string cobrandId, long filterRightsKey) {
            object[] results = this.Invoke("getLiteArtist", new object[] {
                        artistId,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            return ((LiteArtistMetadata)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetLiteArtist(string artistId, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getLiteArtist", new object[] {
                        artistId,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public LiteArtistMetadata EndgetLiteArtist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteArtistMetadata)(results[0]));
        }
        
        /// <remarks/>
        public void getLiteArtistAsync(string artistId, string developerKey, string cobrandId, long filterRightsKey) {
            this.getLiteArtistAsync(artistId, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getLiteArtistAsync(string artistId, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            if ((this.getLiteArtistOperationCompleted == null)) {
                this.getLiteArtistOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetLiteArtistOperationCompleted);
            }
            this.InvokeAsync("getLiteArtist", new object[] {
                        artistId,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getLiteArtistOperationCompleted, userState);
        }
        
        private void OngetLiteArtistOperationCompleted(object arg) {
            if ((this.getLiteArtistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getLiteArtistCompleted(this, new getLiteArtistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getLiteArtistsReturn")]
        public LiteArtistMetadata[] getLiteArtists(string[] artistIds, string developerKey, string cobrandId, long filterRightsKey) {
            object[] results = this.Invoke("getLiteArtists", new object[] {
                        artistIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            return ((LiteArtistMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetLiteArtists(string[] artistIds, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getLiteArtists", new object[] {
                        artistIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public LiteArtistMetadata[] EndgetLiteArtists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteArtistMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void getLiteArtistsAsync(string[] artistIds, string developerKey, string cobrandId, long filterRightsKey) {
            this.getLiteArtistsAsync(artistIds, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getLiteArtistsAsync(string[] artistIds, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            if ((this.getLiteArtistsOperationCompleted == null)) {
                this.getLiteArtistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetLiteArtistsOperationCompleted);
            }
            this.InvokeAsync("getLiteArtists", new object[] {
                        artistIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getLiteArtistsOperationCompleted, userState);
        }
        
        private void OngetLiteArtistsOperationCompleted(object arg) {
            if ((this.getLiteArtistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getLiteArtistsCompleted(this, new getLiteArtistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getLiteAlbumReturn")]
        public LiteAlbumMetadata getLiteAlbum(string albumId, string developerKey, string cobrandId, long filterRightsKey) {
            object[] results = this.Invoke("getLiteAlbum", new object[] {
                        albumId,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            return ((LiteAlbumMetadata)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetLiteAlbum(string albumId, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getLiteAlbum", new object[] {
                        albumId,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public LiteAlbumMetadata EndgetLiteAlbum(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadata)(results[0]));
        }
        
        /// <remarks/>
        public void getLiteAlbumAsync(string albumId, string developerKey, string cobrandId, long filterRightsKey) {
            this.getLiteAlbumAsync(albumId, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getLiteAlbumAsync(string albumId, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            if ((this.getLiteAlbumOperationCompleted == null)) {
                this.getLiteAlbumOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetLiteAlbumOperationCompleted);
            }
            this.InvokeAsync("getLiteAlbum", new object[] {
                        albumId,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getLiteAlbumOperationCompleted, userState);
        }
        
        private void OngetLiteAlbumOperationCompleted(object arg) {
            if ((this.getLiteAlbumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getLiteAlbumCompleted(this, new getLiteAlbumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getLiteAlbumsReturn")]
        public LiteAlbumMetadata[] getLiteAlbums(string[] albumIds, string developerKey, string cobrandId, long filterRightsKey) {
            object[] results = this.Invoke("getLiteAlbums", new object[] {
                        albumIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            return ((LiteAlbumMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetLiteAlbums(string[] albumIds, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getLiteAlbums", new object[] {
                        albumIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public LiteAlbumMetadata[] EndgetLiteAlbums(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void getLiteAlbumsAsync(string[] albumIds, string developerKey, string cobrandId, long filterRightsKey) {
            this.getLiteAlbumsAsync(albumIds, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getLiteAlbumsAsync(string[] albumIds, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            if ((this.getLiteAlbumsOperationCompleted == null)) {
                this.getLiteAlbumsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetLiteAlbumsOperationCompleted);
            }
            this.InvokeAsync("getLiteAlbums", new object[] {
                        albumIds,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getLiteAlbumsOperationCompleted, userState);
        }
        
        private void OngetLiteAlbumsOperationCompleted(object arg) {
            if ((this.getLiteAlbumsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getLiteAlbumsCompleted(this, new getLiteAlbumsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTrackByAlbumTrackNamesReturn")]
        public TrackMetadata getTrackByAlbumTrackNames(string albumName, string trackName, string developerKey, string cobrandId, long filterRightsKey) {
            object[] results = this.Invoke("getTrackByAlbumTrackNames", new object[] {
                        albumName,
                        trackName,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            return ((TrackMetadata)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetTrackByAlbumTrackNames(string albumName, string trackName, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTrackByAlbumTrackNames", new object[] {
                        albumName,
                        trackName,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public TrackMetadata EndgetTrackByAlbumTrackNames(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TrackMetadata)(results[0]));
        }
        
        /// <remarks/>
        public void getTrackByAlbumTrackNamesAsync(string albumName, string trackName, string developerKey, string cobrandId, long filterRightsKey) {
            this.getTrackByAlbumTrackNamesAsync(albumName, trackName, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getTrackByAlbumTrackNamesAsync(string albumName, string trackName, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            if ((this.getTrackByAlbumTrackNamesOperationCompleted == null)) {
                this.getTrackByAlbumTrackNamesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTrackByAlbumTrackNamesOperationCompleted);
            }
            this.InvokeAsync("getTrackByAlbumTrackNames", new object[] {
                        albumName,
                        trackName,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getTrackByAlbumTrackNamesOperationCompleted, userState);
        }
        
        private void OngetTrackByAlbumTrackNamesOperationCompleted(object arg) {
            if ((this.getTrackByAlbumTrackNamesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTrackByAlbumTrackNamesCompleted(this, new getTrackByAlbumTrackNamesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTrackByArtistTrackNamesReturn")]
        public TrackMetadata getTrackByArtistTrackNames(string artistName, string trackName, string developerKey, string cobrandId, long filterRightsKey) {
            object[] results = this.Invoke("getTrackByArtistTrackNames", new object[] {
                        artistName,
                        trackName,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            return ((TrackMetadata)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetTrackByArtistTrackNames(string artistName, string trackName, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTrackByArtistTrackNames", new object[] {
                        artistName,
                        trackName,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public TrackMetadata EndgetTrackByArtistTrackNames(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TrackMetadata)(results[0]));
        }
        
        /// <remarks/>
        public void getTrackByArtistTrackNamesAsync(string artistName, string trackName, string developerKey, string cobrandId, long filterRightsKey) {
            this.getTrackByArtistTrackNamesAsync(artistName, trackName, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getTrackByArtistTrackNamesAsync(string artistName, string trackName, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            if ((this.getTrackByArtistTrackNamesOperationCompleted == null)) {
                this.getTrackByArtistTrackNamesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTrackByArtistTrackNamesOperationCompleted);
            }
            this.InvokeAsync("getTrackByArtistTrackNames", new object[] {
                        artistName,
                        trackName,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getTrackByArtistTrackNamesOperationCompleted, userState);
        }
        
        private void OngetTrackByArtistTrackNamesOperationCompleted(object arg) {
            if ((this.getTrackByArtistTrackNamesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTrackByArtistTrackNamesCompleted(this, new getTrackByArtistTrackNamesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTrackByAlbumArtistTrackNamesReturn")]
        public TrackMetadata getTrackByAlbumArtistTrackNames(string albumName, string artistName, string trackName, string developerKey, string cobrandId, long filterRightsKey) {
            object[] results = this.Invoke("getTrackByAlbumArtistTrackNames", new object[] {
                        albumName,
                        artistName,
                        trackName,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            return ((TrackMetadata)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetTrackByAlbumArtistTrackNames(string albumName, string artistName, string trackName, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTrackByAlbumArtistTrackNames", new object[] {
                        albumName,
                        artistName,
                        trackName,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public TrackMetadata EndgetTrackByAlbumArtistTrackNames(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TrackMetadata)(results[0]));
        }
        
        /// <remarks/>
        public void getTrackByAlbumArtistTrackNamesAsync(string albumName, string artistName, string trackName, string developerKey, string cobrandId, long filterRightsKey) {
            this.getTrackByAlbumArtistTrackNamesAsync(albumName, artistName, trackName, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getTrackByAlbumArtistTrackNamesAsync(string albumName, string artistName, string trackName, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            if ((this.getTrackByAlbumArtistTrackNamesOperationCompleted == null)) {
                this.getTrackByAlbumArtistTrackNamesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTrackByAlbumArtistTrackNamesOperationCompleted);
            }
            this.InvokeAsync("getTrackByAlbumArtistTrackNames", new object[] {
                        albumName,
                        artistName,
                        trackName,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getTrackByAlbumArtistTrackNamesOperationCompleted, userState);
        }
        
        private void OngetTrackByAlbumArtistTrackNamesOperationCompleted(object arg) {
            if ((this.getTrackByAlbumArtistTrackNamesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTrackByAlbumArtistTrackNamesCompleted(this, new getTrackByAlbumArtistTrackNamesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTrackByAlbumArtistNamesTrackIndexReturn")]
        public TrackMetadata getTrackByAlbumArtistNamesTrackIndex(string albumName, string artistName, int trackIndex, string developerKey, string cobrandId, long filterRightsKey) {
            object[] results = this.Invoke("getTrackByAlbumArtistNamesTrackIndex", new object[] {
                        albumName,
                        artistName,
                        trackIndex,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            return ((TrackMetadata)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetTrackByAlbumArtistNamesTrackIndex(string albumName, string artistName, int trackIndex, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTrackByAlbumArtistNamesTrackIndex", new object[] {
                        albumName,
                        artistName,
                        trackIndex,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public TrackMetadata EndgetTrackByAlbumArtistNamesTrackIndex(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TrackMetadata)(results[0]));
        }
        
        /// <remarks/>
        public void getTrackByAlbumArtistNamesTrackIndexAsync(string albumName, string artistName, int trackIndex, string developerKey, string cobrandId, long filterRightsKey) {
            this.getTrackByAlbumArtistNamesTrackIndexAsync(albumName, artistName, trackIndex, developerKey, cobrandId, filterRightsKey, null);
        }
        
        /// <remarks/>
        public void getTrackByAlbumArtistNamesTrackIndexAsync(string albumName, string artistName, int trackIndex, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            if ((this.getTrackByAlbumArtistNamesTrackIndexOperationCompleted == null)) {
                this.getTrackByAlbumArtistNamesTrackIndexOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTrackByAlbumArtistNamesTrackIndexOperationCompleted);
            }
            this.InvokeAsync("getTrackByAlbumArtistNamesTrackIndex", new object[] {
                        albumName,
                        artistName,
                        trackIndex,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getTrackByAlbumArtistNamesTrackIndexOperationCompleted, userState);
        }
        
        private void OngetTrackByAlbumArtistNamesTrackIndexOperationCompleted(object arg) {
            if ((this.getTrackByAlbumArtistNamesTrackIndexCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTrackByAlbumArtistNamesTrackIndexCompleted(this, new getTrackByAlbumArtistNamesTrackIndexCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getStationReturn")]
        public StationMetadata getStation(string stationId, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getStation", new object[] {
                        stationId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((StationMetadata)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetStation(string stationId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getStation", new object[] {
                        stationId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public StationMetadata EndgetStation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((StationMetadata)(results[0]));
        }
        
        /// <remarks/>
        public void getStationAsync(string stationId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getStationAsync(stationId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <remarks/>
        public void getStationAsync(string stationId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getStationOperationCompleted == null)) {
                this.getStationOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetStationOperationCompleted);
            }
            this.InvokeAsync("getStation", new object[] {
                        stationId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getStationOperationCompleted, userState);
        }
        
        private void OngetStationOperationCompleted(object arg) {
            if ((this.getStationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getStationCompleted(this, new getStationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllProgrammedStationsReturn")]
        public StationMetadataList getAllProgrammedStations(string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getAllProgrammedStations", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((StationMetadataList)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetAllProgrammedStations(string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllProgrammedStations", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public StationMetadataList EndgetAllProgrammedStations(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((StationMetadataList)(results[0]));
        }
        
        /// <remarks/>
        public void getAllProgrammedStationsAsync(string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllProgrammedStationsAsync(cobrandId, filterRightsKey, developerKey, null);
        }
        
        /// <remarks/>
        public void getAllProgrammedStationsAsync(string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllProgrammedStationsOperationCompleted == null)) {
                this.getAllProgrammedStationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllProgrammedStationsOperationCompleted);
            }
            this.InvokeAsync("getAllProgrammedStations", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllProgrammedStationsOperationCompleted, userState);
        }
    }
}
