namespace Quasario.Rhapsody.Metadata {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
        


    public partial class RhapsodyDirectMetadataAxisAdapterService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private void OngetAllProgrammedStationsOperationCompleted(object arg) {
            if ((this.getAllProgrammedStationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllProgrammedStationsCompleted(this, new getAllProgrammedStationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getIndexOfAllProgrammedStationsReturn")]
        public AlphaIndex getIndexOfAllProgrammedStations(string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getIndexOfAllProgrammedStations", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((AlphaIndex)(results[0]));
        }
        
        public System.IAsyncResult BegingetIndexOfAllProgrammedStations(string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getIndexOfAllProgrammedStations", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public AlphaIndex EndgetIndexOfAllProgrammedStations(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AlphaIndex)(results[0]));
        }
        
        public void getIndexOfAllProgrammedStationsAsync(string cobrandId, long filterRightsKey, string developerKey) {
            this.getIndexOfAllProgrammedStationsAsync(cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getIndexOfAllProgrammedStationsAsync(string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getIndexOfAllProgrammedStationsOperationCompleted == null)) {
                this.getIndexOfAllProgrammedStationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIndexOfAllProgrammedStationsOperationCompleted);
            }
            this.InvokeAsync("getIndexOfAllProgrammedStations", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getIndexOfAllProgrammedStationsOperationCompleted, userState);
        }
        
        private void OngetIndexOfAllProgrammedStationsOperationCompleted(object arg) {
            if ((this.getIndexOfAllProgrammedStationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getIndexOfAllProgrammedStationsCompleted(this, new getIndexOfAllProgrammedStationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllProgrammedStationsForGenreReturn")]
        public StationMetadataList getAllProgrammedStationsForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getAllProgrammedStationsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((StationMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetAllProgrammedStationsForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllProgrammedStationsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public StationMetadataList EndgetAllProgrammedStationsForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((StationMetadataList)(results[0]));
        }
        
        public void getAllProgrammedStationsForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllProgrammedStationsForGenreAsync(genreId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getAllProgrammedStationsForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllProgrammedStationsForGenreOperationCompleted == null)) {
                this.getAllProgrammedStationsForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllProgrammedStationsForGenreOperationCompleted);
            }
            this.InvokeAsync("getAllProgrammedStationsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllProgrammedStationsForGenreOperationCompleted, userState);
        }
        
        private void OngetAllProgrammedStationsForGenreOperationCompleted(object arg) {
            if ((this.getAllProgrammedStationsForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllProgrammedStationsForGenreCompleted(this, new getAllProgrammedStationsForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getProgrammedStationsForGenreReturn")]
        public StationMetadataList getProgrammedStationsForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getProgrammedStationsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((StationMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetProgrammedStationsForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getProgrammedStationsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public StationMetadataList EndgetProgrammedStationsForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((StationMetadataList)(results[0]));
        }
        
        public void getProgrammedStationsForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getProgrammedStationsForGenreAsync(genreId, start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getProgrammedStationsForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getProgrammedStationsForGenreOperationCompleted == null)) {
                this.getProgrammedStationsForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProgrammedStationsForGenreOperationCompleted);
            }
            this.InvokeAsync("getProgrammedStationsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getProgrammedStationsForGenreOperationCompleted, userState);
        }
        
        private void OngetProgrammedStationsForGenreOperationCompleted(object arg) {
            if ((this.getProgrammedStationsForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getProgrammedStationsForGenreCompleted(this, new getProgrammedStationsForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getIndexOfAllProgrammedStationsForGenreReturn")]
        public AlphaIndex getIndexOfAllProgrammedStationsForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getIndexOfAllProgrammedStationsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((AlphaIndex)(results[0]));
        }
        
        public System.IAsyncResult BegingetIndexOfAllProgrammedStationsForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getIndexOfAllProgrammedStationsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public AlphaIndex EndgetIndexOfAllProgrammedStationsForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AlphaIndex)(results[0]));
        }
        
        public void getIndexOfAllProgrammedStationsForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getIndexOfAllProgrammedStationsForGenreAsync(genreId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getIndexOfAllProgrammedStationsForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getIndexOfAllProgrammedStationsForGenreOperationCompleted == null)) {
                this.getIndexOfAllProgrammedStationsForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIndexOfAllProgrammedStationsForGenreOperationCompleted);
            }
            this.InvokeAsync("getIndexOfAllProgrammedStationsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getIndexOfAllProgrammedStationsForGenreOperationCompleted, userState);
        }
        
        private void OngetIndexOfAllProgrammedStationsForGenreOperationCompleted(object arg) {
            if ((this.getIndexOfAllProgrammedStationsForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getIndexOfAllProgrammedStationsForGenreCompleted(this, new getIndexOfAllProgrammedStationsForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllProgrammedStationsForGenresReturn")]
        public StationMetadataList getAllProgrammedStationsForGenres(string[] genreIds, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getAllProgrammedStationsForGenres", new object[] {
                        genreIds,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((StationMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetAllProgrammedStationsForGenres(string[] genreIds, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllProgrammedStationsForGenres", new object[] {
                        genreIds,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public StationMetadataList EndgetAllProgrammedStationsForGenres(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((StationMetadataList)(results[0]));
        }
        
        public void getAllProgrammedStationsForGenresAsync(string[] genreIds, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllProgrammedStationsForGenresAsync(genreIds, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getAllProgrammedStationsForGenresAsync(string[] genreIds, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllProgrammedStationsForGenresOperationCompleted == null)) {
                this.getAllProgrammedStationsForGenresOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllProgrammedStationsForGenresOperationCompleted);
            }
            this.InvokeAsync("getAllProgrammedStationsForGenres", new object[] {
                        genreIds,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllProgrammedStationsForGenresOperationCompleted, userState);
        }
        
        private void OngetAllProgrammedStationsForGenresOperationCompleted(object arg) {
            if ((this.getAllProgrammedStationsForGenresCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllProgrammedStationsForGenresCompleted(this, new getAllProgrammedStationsForGenresCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getProgrammedStationsForGenresReturn")]
        public StationMetadataList getProgrammedStationsForGenres(string[] genreIds, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getProgrammedStationsForGenres", new object[] {
                        genreIds,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((StationMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetProgrammedStationsForGenres(string[] genreIds, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getProgrammedStationsForGenres", new object[] {
                        genreIds,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public StationMetadataList EndgetProgrammedStationsForGenres(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((StationMetadataList)(results[0]));
        }
        
        public void getProgrammedStationsForGenresAsync(string[] genreIds, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getProgrammedStationsForGenresAsync(genreIds, start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getProgrammedStationsForGenresAsync(string[] genreIds, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getProgrammedStationsForGenresOperationCompleted == null)) {
                this.getProgrammedStationsForGenresOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProgrammedStationsForGenresOperationCompleted);
            }
            this.InvokeAsync("getProgrammedStationsForGenres", new object[] {
                        genreIds,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getProgrammedStationsForGenresOperationCompleted, userState);
        }
        
        private void OngetProgrammedStationsForGenresOperationCompleted(object arg) {
            if ((this.getProgrammedStationsForGenresCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getProgrammedStationsForGenresCompleted(this, new getProgrammedStationsForGenresCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getIndexOfAllProgrammedStationsForGenresReturn")]
        public AlphaIndex getIndexOfAllProgrammedStationsForGenres(string[] genreIds, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getIndexOfAllProgrammedStationsForGenres", new object[] {
                        genreIds,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((AlphaIndex)(results[0]));
        }
        
        public System.IAsyncResult BegingetIndexOfAllProgrammedStationsForGenres(string[] genreIds, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getIndexOfAllProgrammedStationsForGenres", new object[] {
                        genreIds,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public AlphaIndex EndgetIndexOfAllProgrammedStationsForGenres(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AlphaIndex)(results[0]));
        }
        
        public void getIndexOfAllProgrammedStationsForGenresAsync(string[] genreIds, string cobrandId, long filterRightsKey, string developerKey) {
            this.getIndexOfAllProgrammedStationsForGenresAsync(genreIds, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getIndexOfAllProgrammedStationsForGenresAsync(string[] genreIds, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getIndexOfAllProgrammedStationsForGenresOperationCompleted == null)) {
                this.getIndexOfAllProgrammedStationsForGenresOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIndexOfAllProgrammedStationsForGenresOperationCompleted);
            }
            this.InvokeAsync("getIndexOfAllProgrammedStationsForGenres", new object[] {
                        genreIds,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getIndexOfAllProgrammedStationsForGenresOperationCompleted, userState);
        }
        
        private void OngetIndexOfAllProgrammedStationsForGenresOperationCompleted(object arg) {
            if ((this.getIndexOfAllProgrammedStationsForGenresCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getIndexOfAllProgrammedStationsForGenresCompleted(this, new getIndexOfAllProgrammedStationsForGenresCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTracksForPlaylistReturn")]
        public LiteTrackMetadataList getTracksForPlaylist(string playlistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getTracksForPlaylist", new object[] {
                        playlistId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteTrackMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetTracksForPlaylist(string playlistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTracksForPlaylist", new object[] {
                        playlistId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteTrackMetadataList EndgetTracksForPlaylist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadataList)(results[0]));
        }
        
        public void getTracksForPlaylistAsync(string playlistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getTracksForPlaylistAsync(playlistId, start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getTracksForPlaylistAsync(string playlistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getTracksForPlaylistOperationCompleted == null)) {
                this.getTracksForPlaylistOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTracksForPlaylistOperationCompleted);
            }
            this.InvokeAsync("getTracksForPlaylist", new object[] {
                        playlistId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getTracksForPlaylistOperationCompleted, userState);
        }
        
        private void OngetTracksForPlaylistOperationCompleted(object arg) {
            if ((this.getTracksForPlaylistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTracksForPlaylistCompleted(this, new getTracksForPlaylistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllTracksForPlaylistReturn")]
        public LiteTrackMetadataList getAllTracksForPlaylist(string playlistId, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getAllTracksForPlaylist", new object[] {
                        playlistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteTrackMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetAllTracksForPlaylist(string playlistId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllTracksForPlaylist", new object[] {
                        playlistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteTrackMetadataList EndgetAllTracksForPlaylist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteTrackMetadataList)(results[0]));
        }
        
        public void getAllTracksForPlaylistAsync(string playlistId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllTracksForPlaylistAsync(playlistId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getAllTracksForPlaylistAsync(string playlistId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllTracksForPlaylistOperationCompleted == null)) {
                this.getAllTracksForPlaylistOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllTracksForPlaylistOperationCompleted);
            }
            this.InvokeAsync("getAllTracksForPlaylist", new object[] {
                        playlistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllTracksForPlaylistOperationCompleted, userState);
        }
        
        private void OngetAllTracksForPlaylistOperationCompleted(object arg) {
            if ((this.getAllTracksForPlaylistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllTracksForPlaylistCompleted(this, new getAllTracksForPlaylistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTopAlbumsForArtistReturn")]
        public LiteAlbumMetadataList getTopAlbumsForArtist(string artistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getTopAlbumsForArtist", new object[] {
                        artistId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetTopAlbumsForArtist(string artistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTopAlbumsForArtist", new object[] {
                        artistId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteAlbumMetadataList EndgetTopAlbumsForArtist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public void getTopAlbumsForArtistAsync(string artistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getTopAlbumsForArtistAsync(artistId, start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getTopAlbumsForArtistAsync(string artistId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getTopAlbumsForArtistOperationCompleted == null)) {
                this.getTopAlbumsForArtistOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTopAlbumsForArtistOperationCompleted);
            }
            this.InvokeAsync("getTopAlbumsForArtist", new object[] {
                        artistId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getTopAlbumsForArtistOperationCompleted, userState);
        }
        
        private void OngetTopAlbumsForArtistOperationCompleted(object arg) {
            if ((this.getTopAlbumsForArtistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTopAlbumsForArtistCompleted(this, new getTopAlbumsForArtistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTopAlbumsForGenreReturn")]
        public LiteAlbumMetadataList getTopAlbumsForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getTopAlbumsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetTopAlbumsForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTopAlbumsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteAlbumMetadataList EndgetTopAlbumsForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public void getTopAlbumsForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getTopAlbumsForGenreAsync(genreId, start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getTopAlbumsForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getTopAlbumsForGenreOperationCompleted == null)) {
                this.getTopAlbumsForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTopAlbumsForGenreOperationCompleted);
            }
            this.InvokeAsync("getTopAlbumsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getTopAlbumsForGenreOperationCompleted, userState);
        }
        
        private void OngetTopAlbumsForGenreOperationCompleted(object arg) {
            if ((this.getTopAlbumsForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTopAlbumsForGenreCompleted(this, new getTopAlbumsForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTopAlbumsReturn")]
        public LiteAlbumMetadataList getTopAlbums(int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getTopAlbums", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetTopAlbums(int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTopAlbums", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteAlbumMetadataList EndgetTopAlbums(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public void getTopAlbumsAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getTopAlbumsAsync(start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getTopAlbumsAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getTopAlbumsOperationCompleted == null)) {
                this.getTopAlbumsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTopAlbumsOperationCompleted);
            }
            this.InvokeAsync("getTopAlbums", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getTopAlbumsOperationCompleted, userState);
        }
        
        private void OngetTopAlbumsOperationCompleted(object arg) {
            if ((this.getTopAlbumsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTopAlbumsCompleted(this, new getTopAlbumsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTopArtistsForGenreReturn")]
        public LiteArtistMetadataList getTopArtistsForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getTopArtistsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteArtistMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetTopArtistsForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTopArtistsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteArtistMetadataList EndgetTopArtistsForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteArtistMetadataList)(results[0]));
        }
        
        public void getTopArtistsForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getTopArtistsForGenreAsync(genreId, start, end, cobrandId, filterRightsKey, developerKey, null);
        }
    }
}
