namespace Quasario.Rhapsody.Metadata {
    using System.Diagnostics;
    using System.Web.Services;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    
    
    public partial class RhapsodyDirectMetadataAxisAdapterService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public void getTopArtistsForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getTopArtistsForGenreOperationCompleted == null)) {
                this.getTopArtistsForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTopArtistsForGenreOperationCompleted);
            }
            this.InvokeAsync("getTopArtistsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getTopArtistsForGenreOperationCompleted, userState);
        }
        
        private void OngetTopArtistsForGenreOperationCompleted(object arg) {
            if ((this.getTopArtistsForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTopArtistsForGenreCompleted(this, new getTopArtistsForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTopArtistsReturn")]
        public LiteArtistMetadataList getTopArtists(int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getTopArtists", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteArtistMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetTopArtists(int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTopArtists", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteArtistMetadataList EndgetTopArtists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteArtistMetadataList)(results[0]));
        }
        
        public void getTopArtistsAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getTopArtistsAsync(start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getTopArtistsAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getTopArtistsOperationCompleted == null)) {
                this.getTopArtistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTopArtistsOperationCompleted);
            }
            this.InvokeAsync("getTopArtists", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getTopArtistsOperationCompleted, userState);
        }
        
        private void OngetTopArtistsOperationCompleted(object arg) {
            if ((this.getTopArtistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTopArtistsCompleted(this, new getTopArtistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTopRadioStationsForGenreReturn")]
        public LiteStationMetadataList getTopRadioStationsForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getTopRadioStationsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteStationMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetTopRadioStationsForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTopRadioStationsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteStationMetadataList EndgetTopRadioStationsForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteStationMetadataList)(results[0]));
        }
        
        public void getTopRadioStationsForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getTopRadioStationsForGenreAsync(genreId, start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getTopRadioStationsForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getTopRadioStationsForGenreOperationCompleted == null)) {
                this.getTopRadioStationsForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTopRadioStationsForGenreOperationCompleted);
            }
            this.InvokeAsync("getTopRadioStationsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getTopRadioStationsForGenreOperationCompleted, userState);
        }
        
        private void OngetTopRadioStationsForGenreOperationCompleted(object arg) {
            if ((this.getTopRadioStationsForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTopRadioStationsForGenreCompleted(this, new getTopRadioStationsForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTopRadioStationsReturn")]
        public LiteStationMetadataList getTopRadioStations(int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getTopRadioStations", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteStationMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetTopRadioStations(int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTopRadioStations", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteStationMetadataList EndgetTopRadioStations(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteStationMetadataList)(results[0]));
        }
        
        public void getTopRadioStationsAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getTopRadioStationsAsync(start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getTopRadioStationsAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getTopRadioStationsOperationCompleted == null)) {
                this.getTopRadioStationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTopRadioStationsOperationCompleted);
            }
            this.InvokeAsync("getTopRadioStations", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getTopRadioStationsOperationCompleted, userState);
        }
        
        private void OngetTopRadioStationsOperationCompleted(object arg) {
            if ((this.getTopRadioStationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTopRadioStationsCompleted(this, new getTopRadioStationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTopTracksForArtistReturn")]
        public LiteTrackMetadataList getTopTracksForArtist(string artistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getTopTracksForArtist", new object[] {
                        artistId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteTrackMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetTopTracksForArtist(string artistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTopTracksForArtist", new object[] {
                        artistId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteTrackMetadataList EndgetTopTracksForArtist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadataList)(results[0]));
        }
        
        public void getTopTracksForArtistAsync(string artistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getTopTracksForArtistAsync(artistId, start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getTopTracksForArtistAsync(string artistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getTopTracksForArtistOperationCompleted == null)) {
                this.getTopTracksForArtistOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTopTracksForArtistOperationCompleted);
            }
            this.InvokeAsync("getTopTracksForArtist", new object[] {
                        artistId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getTopTracksForArtistOperationCompleted, userState);
        }
        
        private void OngetTopTracksForArtistOperationCompleted(object arg) {
            if ((this.getTopTracksForArtistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTopTracksForArtistCompleted(this, new getTopTracksForArtistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTopTracksForGenreReturn")]
        public LiteTrackMetadataList getTopTracksForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getTopTracksForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteTrackMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetTopTracksForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTopTracksForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteTrackMetadataList EndgetTopTracksForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadataList)(results[0]));
        }
        
        public void getTopTracksForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getTopTracksForGenreAsync(genreId, start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getTopTracksForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getTopTracksForGenreOperationCompleted == null)) {
                this.getTopTracksForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTopTracksForGenreOperationCompleted);
            }
            this.InvokeAsync("getTopTracksForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getTopTracksForGenreOperationCompleted, userState);
        }
        
        private void OngetTopTracksForGenreOperationCompleted(object arg) {
            if ((this.getTopTracksForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTopTracksForGenreCompleted(this, new getTopTracksForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTopTracksReturn")]
        public LiteTrackMetadataList getTopTracks(int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getTopTracks", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteTrackMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetTopTracks(int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTopTracks", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteTrackMetadataList EndgetTopTracks(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadataList)(results[0]));
        }
        
        public void getTopTracksAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getTopTracksAsync(start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getTopTracksAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getTopTracksOperationCompleted == null)) {
                this.getTopTracksOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTopTracksOperationCompleted);
            }
            this.InvokeAsync("getTopTracks", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getTopTracksOperationCompleted, userState);
        }
        
        private void OngetTopTracksOperationCompleted(object arg) {
            if ((this.getTopTracksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTopTracksCompleted(this, new getTopTracksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllTopAlbumsForArtistReturn")]
        public LiteAlbumMetadataList getAllTopAlbumsForArtist(string artistId, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getAllTopAlbumsForArtist", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetAllTopAlbumsForArtist(string artistId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllTopAlbumsForArtist", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteAlbumMetadataList EndgetAllTopAlbumsForArtist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public void getAllTopAlbumsForArtistAsync(string artistId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllTopAlbumsForArtistAsync(artistId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getAllTopAlbumsForArtistAsync(string artistId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllTopAlbumsForArtistOperationCompleted == null)) {
                this.getAllTopAlbumsForArtistOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllTopAlbumsForArtistOperationCompleted);
            }
            this.InvokeAsync("getAllTopAlbumsForArtist", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllTopAlbumsForArtistOperationCompleted, userState);
        }
        
        private void OngetAllTopAlbumsForArtistOperationCompleted(object arg) {
            if ((this.getAllTopAlbumsForArtistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllTopAlbumsForArtistCompleted(this, new getAllTopAlbumsForArtistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllTopAlbumsForGenreReturn")]
        public LiteAlbumMetadataList getAllTopAlbumsForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getAllTopAlbumsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetAllTopAlbumsForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllTopAlbumsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteAlbumMetadataList EndgetAllTopAlbumsForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public void getAllTopAlbumsForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllTopAlbumsForGenreAsync(genreId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getAllTopAlbumsForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllTopAlbumsForGenreOperationCompleted == null)) {
                this.getAllTopAlbumsForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllTopAlbumsForGenreOperationCompleted);
            }
            this.InvokeAsync("getAllTopAlbumsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllTopAlbumsForGenreOperationCompleted, userState);
        }
        
        private void OngetAllTopAlbumsForGenreOperationCompleted(object arg) {
            if ((this.getAllTopAlbumsForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllTopAlbumsForGenreCompleted(this, new getAllTopAlbumsForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllTopAlbumsReturn")]
        public LiteAlbumMetadataList getAllTopAlbums(string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getAllTopAlbums", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetAllTopAlbums(string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllTopAlbums", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteAlbumMetadataList EndgetAllTopAlbums(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public void getAllTopAlbumsAsync(string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllTopAlbumsAsync(cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getAllTopAlbumsAsync(string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllTopAlbumsOperationCompleted == null)) {
                this.getAllTopAlbumsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllTopAlbumsOperationCompleted);
            }
            this.InvokeAsync("getAllTopAlbums", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllTopAlbumsOperationCompleted, userState);
        }
        
        private void OngetAllTopAlbumsOperationCompleted(object arg) {
            if ((this.getAllTopAlbumsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllTopAlbumsCompleted(this, new getAllTopAlbumsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllTopArtistsForGenreReturn")]
        public LiteArtistMetadataList getAllTopArtistsForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getAllTopArtistsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteArtistMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetAllTopArtistsForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllTopArtistsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteArtistMetadataList EndgetAllTopArtistsForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteArtistMetadataList)(results[0]));
        }
        
        public void getAllTopArtistsForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllTopArtistsForGenreAsync(genreId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getAllTopArtistsForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllTopArtistsForGenreOperationCompleted == null)) {
                this.getAllTopArtistsForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllTopArtistsForGenreOperationCompleted);
            }
            this.InvokeAsync("getAllTopArtistsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllTopArtistsForGenreOperationCompleted, userState);
        }
        
        private void OngetAllTopArtistsForGenreOperationCompleted(object arg) {
            if ((this.getAllTopArtistsForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllTopArtistsForGenreCompleted(this, new getAllTopArtistsForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllTopArtistsReturn")]
        public LiteArtistMetadataList getAllTopArtists(string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getAllTopArtists", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteArtistMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetAllTopArtists(string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllTopArtists", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteArtistMetadataList EndgetAllTopArtists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteArtistMetadataList)(results[0]));
        }
        
        public void getAllTopArtistsAsync(string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllTopArtistsAsync(cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getAllTopArtistsAsync(string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllTopArtistsOperationCompleted == null)) {
                this.getAllTopArtistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllTopArtistsOperationCompleted);
            }
            this.InvokeAsync("getAllTopArtists", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllTopArtistsOperationCompleted, userState);
        }
        
        private void OngetAllTopArtistsOperationCompleted(object arg) {
            if ((this.getAllTopArtistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllTopArtistsCompleted(this, new getAllTopArtistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllTopRadioStationsForGenreReturn")]
        public LiteStationMetadataList getAllTopRadioStationsForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getAllTopRadioStationsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteStationMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetAllTopRadioStationsForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllTopRadioStationsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteStationMetadataList EndgetAllTopRadioStationsForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteStationMetadataList)(results[0]));
        }
        
        public void getAllTopRadioStationsForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllTopRadioStationsForGenreAsync(genreId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getAllTopRadioStationsForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllTopRadioStationsForGenreOperationCompleted == null)) {
                this.getAllTopRadioStationsForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllTopRadioStationsForGenreOperationCompleted);
            }
            this.InvokeAsync("getAllTopRadioStationsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllTopRadioStationsForGenreOperationCompleted, userState);
        }
        
        private void OngetAllTopRadioStationsForGenreOperationCompleted(object arg) {
            if ((this.getAllTopRadioStationsForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllTopRadioStationsForGenreCompleted(this, new getAllTopRadioStationsForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllTopRadioStationsReturn")]
        public LiteStationMetadataList getAllTopRadioStations(string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getAllTopRadioStations", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteStationMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetAllTopRadioStations(string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllTopRadioStations", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteStationMetadataList EndgetAllTopRadioStations(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteStationMetadataList)(results[0]));
        }
        
        public void getAllTopRadioStationsAsync(string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllTopRadioStationsAsync(cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getAllTopRadioStationsAsync(string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllTopRadioStationsOperationCompleted == null)) {
                this.getAllTopRadioStationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllTopRadioStationsOperationCompleted);
            }
            this.InvokeAsync("getAllTopRadioStations", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllTopRadioStationsOperationCompleted, userState);
        }
        
        private void OngetAllTopRadioStationsOperationCompleted(object arg) {
            if ((this.getAllTopRadioStationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllTopRadioStationsCompleted(this, new getAllTopRadioStationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllTopTracksForArtistReturn")]
        public LiteTrackMetadataList getAllTopTracksForArtist(string artistId, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getAllTopTracksForArtist", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteTrackMetadataList)(results[0]));
        }
    }
}
