namespace Quasario.Rhapsody.Metadata {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class RhapsodyDirectMetadataAxisAdapterService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public System.IAsyncResult BegingetAllArtistsForNewReleases(string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllArtistsForNewReleases", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteArtistMetadataList EndgetAllArtistsForNewReleases(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteArtistMetadataList)(results[0]));
        }
        
        public void getAllArtistsForNewReleasesAsync(string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllArtistsForNewReleasesAsync(cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getAllArtistsForNewReleasesAsync(string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllArtistsForNewReleasesOperationCompleted == null)) {
                this.getAllArtistsForNewReleasesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllArtistsForNewReleasesOperationCompleted);
            }
            this.InvokeAsync("getAllArtistsForNewReleases", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllArtistsForNewReleasesOperationCompleted, userState);
        }
        
        private void OngetAllArtistsForNewReleasesOperationCompleted(object arg) {
            if ((this.getAllArtistsForNewReleasesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllArtistsForNewReleasesCompleted(this, new getAllArtistsForNewReleasesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllNewReleasesForArtistReturn")]
        public LiteAlbumMetadataList getAllNewReleasesForArtist(string artistId, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getAllNewReleasesForArtist", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetAllNewReleasesForArtist(string artistId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllNewReleasesForArtist", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteAlbumMetadataList EndgetAllNewReleasesForArtist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public void getAllNewReleasesForArtistAsync(string artistId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllNewReleasesForArtistAsync(artistId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getAllNewReleasesForArtistAsync(string artistId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllNewReleasesForArtistOperationCompleted == null)) {
                this.getAllNewReleasesForArtistOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllNewReleasesForArtistOperationCompleted);
            }
            this.InvokeAsync("getAllNewReleasesForArtist", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllNewReleasesForArtistOperationCompleted, userState);
        }
        
        private void OngetAllNewReleasesForArtistOperationCompleted(object arg) {
            if ((this.getAllNewReleasesForArtistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllNewReleasesForArtistCompleted(this, new getAllNewReleasesForArtistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAffiliatedArtistsReturn")]
        public AffiliatedArtists getAffiliatedArtists(string artistId, string developerKey) {
            object[] results = this.Invoke("getAffiliatedArtists", new object[] {
                        artistId,
                        developerKey});
            return ((AffiliatedArtists)(results[0]));
        }
        
        public System.IAsyncResult BegingetAffiliatedArtists(string artistId, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAffiliatedArtists", new object[] {
                        artistId,
                        developerKey}, callback, asyncState);
        }
        
        public AffiliatedArtists EndgetAffiliatedArtists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AffiliatedArtists)(results[0]));
        }
        
        public void getAffiliatedArtistsAsync(string artistId, string developerKey) {
            this.getAffiliatedArtistsAsync(artistId, developerKey, null);
        }
        
        public void getAffiliatedArtistsAsync(string artistId, string developerKey, object userState) {
            if ((this.getAffiliatedArtistsOperationCompleted == null)) {
                this.getAffiliatedArtistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAffiliatedArtistsOperationCompleted);
            }
            this.InvokeAsync("getAffiliatedArtists", new object[] {
                        artistId,
                        developerKey}, this.getAffiliatedArtistsOperationCompleted, userState);
        }
        
        private void OngetAffiliatedArtistsOperationCompleted(object arg) {
            if ((this.getAffiliatedArtistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAffiliatedArtistsCompleted(this, new getAffiliatedArtistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.WebMethodAttribute(MessageName="getAffiliatedArtists1")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAffiliatedArtistsReturn")]
        public AffiliatedArtists getAffiliatedArtists(string artistId, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getAffiliatedArtists1", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((AffiliatedArtists)(results[0]));
        }
        
        public System.IAsyncResult BegingetAffiliatedArtists1(string artistId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAffiliatedArtists1", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public AffiliatedArtists EndgetAffiliatedArtists1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AffiliatedArtists)(results[0]));
        }
        
        public void getAffiliatedArtists1Async(string artistId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAffiliatedArtists1Async(artistId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getAffiliatedArtists1Async(string artistId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAffiliatedArtists1OperationCompleted == null)) {
                this.getAffiliatedArtists1OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAffiliatedArtists1OperationCompleted);
            }
            this.InvokeAsync("getAffiliatedArtists1", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAffiliatedArtists1OperationCompleted, userState);
        }
        
        private void OngetAffiliatedArtists1OperationCompleted(object arg) {
            if ((this.getAffiliatedArtists1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAffiliatedArtists1Completed(this, new getAffiliatedArtists1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getArtistsForStaffPicksReturn")]
        public LiteArtistMetadataList getArtistsForStaffPicks(int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getArtistsForStaffPicks", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteArtistMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetArtistsForStaffPicks(int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getArtistsForStaffPicks", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteArtistMetadataList EndgetArtistsForStaffPicks(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteArtistMetadataList)(results[0]));
        }
        
        public void getArtistsForStaffPicksAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getArtistsForStaffPicksAsync(start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getArtistsForStaffPicksAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getArtistsForStaffPicksOperationCompleted == null)) {
                this.getArtistsForStaffPicksOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetArtistsForStaffPicksOperationCompleted);
            }
            this.InvokeAsync("getArtistsForStaffPicks", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getArtistsForStaffPicksOperationCompleted, userState);
        }
        
        private void OngetArtistsForStaffPicksOperationCompleted(object arg) {
            if ((this.getArtistsForStaffPicksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getArtistsForStaffPicksCompleted(this, new getArtistsForStaffPicksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllArtistsForStaffPicksReturn")]
        public LiteArtistMetadataList getAllArtistsForStaffPicks(string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getAllArtistsForStaffPicks", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteArtistMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetAllArtistsForStaffPicks(string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllArtistsForStaffPicks", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteArtistMetadataList EndgetAllArtistsForStaffPicks(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteArtistMetadataList)(results[0]));
        }
        
        public void getAllArtistsForStaffPicksAsync(string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllArtistsForStaffPicksAsync(cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getAllArtistsForStaffPicksAsync(string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllArtistsForStaffPicksOperationCompleted == null)) {
                this.getAllArtistsForStaffPicksOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllArtistsForStaffPicksOperationCompleted);
            }
            this.InvokeAsync("getAllArtistsForStaffPicks", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllArtistsForStaffPicksOperationCompleted, userState);
        }
        
        private void OngetAllArtistsForStaffPicksOperationCompleted(object arg) {
            if ((this.getAllArtistsForStaffPicksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllArtistsForStaffPicksCompleted(this, new getAllArtistsForStaffPicksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllStaffPicksForArtistReturn")]
        public LiteAlbumMetadataList getAllStaffPicksForArtist(string artistId, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getAllStaffPicksForArtist", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetAllStaffPicksForArtist(string artistId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllStaffPicksForArtist", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteAlbumMetadataList EndgetAllStaffPicksForArtist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public void getAllStaffPicksForArtistAsync(string artistId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllStaffPicksForArtistAsync(artistId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getAllStaffPicksForArtistAsync(string artistId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllStaffPicksForArtistOperationCompleted == null)) {
                this.getAllStaffPicksForArtistOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllStaffPicksForArtistOperationCompleted);
            }
            this.InvokeAsync("getAllStaffPicksForArtist", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllStaffPicksForArtistOperationCompleted, userState);
        }
        
        private void OngetAllStaffPicksForArtistOperationCompleted(object arg) {
            if ((this.getAllStaffPicksForArtistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllStaffPicksForArtistCompleted(this, new getAllStaffPicksForArtistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllKeyAlbumsForGenreReturn")]
        public LiteAlbumMetadataList getAllKeyAlbumsForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getAllKeyAlbumsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetAllKeyAlbumsForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllKeyAlbumsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteAlbumMetadataList EndgetAllKeyAlbumsForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public void getAllKeyAlbumsForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllKeyAlbumsForGenreAsync(genreId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getAllKeyAlbumsForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllKeyAlbumsForGenreOperationCompleted == null)) {
                this.getAllKeyAlbumsForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllKeyAlbumsForGenreOperationCompleted);
            }
            this.InvokeAsync("getAllKeyAlbumsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllKeyAlbumsForGenreOperationCompleted, userState);
        }
        
        private void OngetAllKeyAlbumsForGenreOperationCompleted(object arg) {
            if ((this.getAllKeyAlbumsForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllKeyAlbumsForGenreCompleted(this, new getAllKeyAlbumsForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getKeyAlbumsForGenreReturn")]
        public LiteAlbumMetadataList getKeyAlbumsForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getKeyAlbumsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetKeyAlbumsForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getKeyAlbumsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteAlbumMetadataList EndgetKeyAlbumsForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public void getKeyAlbumsForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getKeyAlbumsForGenreAsync(genreId, start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getKeyAlbumsForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getKeyAlbumsForGenreOperationCompleted == null)) {
                this.getKeyAlbumsForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKeyAlbumsForGenreOperationCompleted);
            }
            this.InvokeAsync("getKeyAlbumsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getKeyAlbumsForGenreOperationCompleted, userState);
        }
        
        private void OngetKeyAlbumsForGenreOperationCompleted(object arg) {
            if ((this.getKeyAlbumsForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKeyAlbumsForGenreCompleted(this, new getKeyAlbumsForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllStaffPicksForGenreReturn")]
        public LiteAlbumMetadataList getAllStaffPicksForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getAllStaffPicksForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetAllStaffPicksForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllStaffPicksForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteAlbumMetadataList EndgetAllStaffPicksForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public void getAllStaffPicksForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllStaffPicksForGenreAsync(genreId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getAllStaffPicksForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllStaffPicksForGenreOperationCompleted == null)) {
                this.getAllStaffPicksForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllStaffPicksForGenreOperationCompleted);
            }
            this.InvokeAsync("getAllStaffPicksForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllStaffPicksForGenreOperationCompleted, userState);
        }
        
        private void OngetAllStaffPicksForGenreOperationCompleted(object arg) {
            if ((this.getAllStaffPicksForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllStaffPicksForGenreCompleted(this, new getAllStaffPicksForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getStaffPicksForGenreReturn")]
        public LiteAlbumMetadataList getStaffPicksForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getStaffPicksForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetStaffPicksForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getStaffPicksForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteAlbumMetadataList EndgetStaffPicksForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public void getStaffPicksForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getStaffPicksForGenreAsync(genreId, start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getStaffPicksForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getStaffPicksForGenreOperationCompleted == null)) {
                this.getStaffPicksForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetStaffPicksForGenreOperationCompleted);
            }
            this.InvokeAsync("getStaffPicksForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getStaffPicksForGenreOperationCompleted, userState);
        }
        
        private void OngetStaffPicksForGenreOperationCompleted(object arg) {
            if ((this.getStaffPicksForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getStaffPicksForGenreCompleted(this, new getStaffPicksForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllKeyArtistsForGenreReturn")]
        public LiteArtistMetadataList getAllKeyArtistsForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getAllKeyArtistsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteArtistMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetAllKeyArtistsForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllKeyArtistsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteArtistMetadataList EndgetAllKeyArtistsForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteArtistMetadataList)(results[0]));
        }
        
        public void getAllKeyArtistsForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllKeyArtistsForGenreAsync(genreId, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getAllKeyArtistsForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllKeyArtistsForGenreOperationCompleted == null)) {
                this.getAllKeyArtistsForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllKeyArtistsForGenreOperationCompleted);
            }
            this.InvokeAsync("getAllKeyArtistsForGenre", new object[] {
                        genreId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllKeyArtistsForGenreOperationCompleted, userState);
        }
        
        private void OngetAllKeyArtistsForGenreOperationCompleted(object arg) {
            if ((this.getAllKeyArtistsForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllKeyArtistsForGenreCompleted(this, new getAllKeyArtistsForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getKeyArtistsForGenreReturn")]
        public LiteArtistMetadataList getKeyArtistsForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getKeyArtistsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteArtistMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetKeyArtistsForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getKeyArtistsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteArtistMetadataList EndgetKeyArtistsForGenre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteArtistMetadataList)(results[0]));
        }
        
        public void getKeyArtistsForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getKeyArtistsForGenreAsync(genreId, start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getKeyArtistsForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getKeyArtistsForGenreOperationCompleted == null)) {
                this.getKeyArtistsForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKeyArtistsForGenreOperationCompleted);
            }
            this.InvokeAsync("getKeyArtistsForGenre", new object[] {
                        genreId,
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getKeyArtistsForGenreOperationCompleted, userState);
        }
        
        private void OngetKeyArtistsForGenreOperationCompleted(object arg) {
            if ((this.getKeyArtistsForGenreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKeyArtistsForGenreCompleted(this, new getKeyArtistsForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getImagesForArtistReturn")]
        public ImageMetadata[] getImagesForArtist(string artistId, string developerKey, string cobrandId) {
            object[] results = this.Invoke("getImagesForArtist", new object[] {
                        artistId,
                        developerKey,
                        cobrandId});
            return ((ImageMetadata[])(results[0]));
        }
        
        public System.IAsyncResult BegingetImagesForArtist(string artistId, string developerKey, string cobrandId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getImagesForArtist", new object[] {
                        artistId,
                        developerKey,
                        cobrandId}, callback, asyncState);
        }
        
        public ImageMetadata[] EndgetImagesForArtist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ImageMetadata[])(results[0]));
        }
        
        public void getImagesForArtistAsync(string artistId, string developerKey, string cobrandId) {
            this.getImagesForArtistAsync(artistId, developerKey, cobrandId, null);
        }
    }
}
