#pragma warning disable 1591

namespace Quasario.Rhapsody.Metadata {
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class RhapsodyDirectMetadataAxisAdapterService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public void getImagesForArtistAsync(string artistId, string developerKey, string cobrandId, object userState) {
            if ((this.getImagesForArtistOperationCompleted == null)) {
                this.getImagesForArtistOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetImagesForArtistOperationCompleted);
            }
            this.InvokeAsync("getImagesForArtist", new object[] {
                        artistId,
                        developerKey,
                        cobrandId}, this.getImagesForArtistOperationCompleted, userState);
        }
        
        private void OngetImagesForArtistOperationCompleted(object arg) {
            if ((this.getImagesForArtistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getImagesForArtistCompleted(this, new getImagesForArtistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getImagesForAlbumReturn")]
        public ImageMetadata[] getImagesForAlbum(string albumId, string developerKey, string cobrandId) {
            object[] results = this.Invoke("getImagesForAlbum", new object[] {
                        albumId,
                        developerKey,
                        cobrandId});
            return ((ImageMetadata[])(results[0]));
        }
        
        public System.IAsyncResult BegingetImagesForAlbum(string albumId, string developerKey, string cobrandId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getImagesForAlbum", new object[] {
                        albumId,
                        developerKey,
                        cobrandId}, callback, asyncState);
        }
        
        public ImageMetadata[] EndgetImagesForAlbum(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ImageMetadata[])(results[0]));
        }
        
        public void getImagesForAlbumAsync(string albumId, string developerKey, string cobrandId) {
            this.getImagesForAlbumAsync(albumId, developerKey, cobrandId, null);
        }
        
        public void getImagesForAlbumAsync(string albumId, string developerKey, string cobrandId, object userState) {
            if ((this.getImagesForAlbumOperationCompleted == null)) {
                this.getImagesForAlbumOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetImagesForAlbumOperationCompleted);
            }
            this.InvokeAsync("getImagesForAlbum", new object[] {
                        albumId,
                        developerKey,
                        cobrandId}, this.getImagesForAlbumOperationCompleted, userState);
        }
        
        private void OngetImagesForAlbumOperationCompleted(object arg) {
            if ((this.getImagesForAlbumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getImagesForAlbumCompleted(this, new getImagesForAlbumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllDynamicPlaylistsReturn")]
        public LitePlaylistMetadataList getAllDynamicPlaylists(string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getAllDynamicPlaylists", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetAllDynamicPlaylists(string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllDynamicPlaylists", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LitePlaylistMetadataList EndgetAllDynamicPlaylists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        public void getAllDynamicPlaylistsAsync(string cobrandId, long filterRightsKey, string developerKey) {
            this.getAllDynamicPlaylistsAsync(cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getAllDynamicPlaylistsAsync(string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getAllDynamicPlaylistsOperationCompleted == null)) {
                this.getAllDynamicPlaylistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllDynamicPlaylistsOperationCompleted);
            }
            this.InvokeAsync("getAllDynamicPlaylists", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getAllDynamicPlaylistsOperationCompleted, userState);
        }
        
        private void OngetAllDynamicPlaylistsOperationCompleted(object arg) {
            if ((this.getAllDynamicPlaylistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllDynamicPlaylistsCompleted(this, new getAllDynamicPlaylistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getDynamicPlaylistsReturn")]
        public LitePlaylistMetadataList getDynamicPlaylists(int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getDynamicPlaylists", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetDynamicPlaylists(int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getDynamicPlaylists", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LitePlaylistMetadataList EndgetDynamicPlaylists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LitePlaylistMetadataList)(results[0]));
        }
        
        public void getDynamicPlaylistsAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey) {
            this.getDynamicPlaylistsAsync(start, end, cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getDynamicPlaylistsAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getDynamicPlaylistsOperationCompleted == null)) {
                this.getDynamicPlaylistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDynamicPlaylistsOperationCompleted);
            }
            this.InvokeAsync("getDynamicPlaylists", new object[] {
                        start,
                        end,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getDynamicPlaylistsOperationCompleted, userState);
        }
        
        private void OngetDynamicPlaylistsOperationCompleted(object arg) {
            if ((this.getDynamicPlaylistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getDynamicPlaylistsCompleted(this, new getDynamicPlaylistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getIndexOfAllDynamicPlaylistsReturn")]
        public AlphaIndex getIndexOfAllDynamicPlaylists(string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getIndexOfAllDynamicPlaylists", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((AlphaIndex)(results[0]));
        }
        
        public System.IAsyncResult BegingetIndexOfAllDynamicPlaylists(string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getIndexOfAllDynamicPlaylists", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public AlphaIndex EndgetIndexOfAllDynamicPlaylists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AlphaIndex)(results[0]));
        }
        
        public void getIndexOfAllDynamicPlaylistsAsync(string cobrandId, long filterRightsKey, string developerKey) {
            this.getIndexOfAllDynamicPlaylistsAsync(cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getIndexOfAllDynamicPlaylistsAsync(string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getIndexOfAllDynamicPlaylistsOperationCompleted == null)) {
                this.getIndexOfAllDynamicPlaylistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIndexOfAllDynamicPlaylistsOperationCompleted);
            }
            this.InvokeAsync("getIndexOfAllDynamicPlaylists", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getIndexOfAllDynamicPlaylistsOperationCompleted, userState);
        }
        
        private void OngetIndexOfAllDynamicPlaylistsOperationCompleted(object arg) {
            if ((this.getIndexOfAllDynamicPlaylistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getIndexOfAllDynamicPlaylistsCompleted(this, new getIndexOfAllDynamicPlaylistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllSimilarAlbumsForAlbumReturn")]
        public LiteAlbumMetadataList getAllSimilarAlbumsForAlbum(string albumId, string developerKey, string cobrandId, long filterRightsKey) {
            object[] results = this.Invoke("getAllSimilarAlbumsForAlbum", new object[] {
                        albumId,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetAllSimilarAlbumsForAlbum(string albumId, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllSimilarAlbumsForAlbum", new object[] {
                        albumId,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        public LiteAlbumMetadataList EndgetAllSimilarAlbumsForAlbum(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public void getAllSimilarAlbumsForAlbumAsync(string albumId, string developerKey, string cobrandId, long filterRightsKey) {
            this.getAllSimilarAlbumsForAlbumAsync(albumId, developerKey, cobrandId, filterRightsKey, null);
        }
        
        public void getAllSimilarAlbumsForAlbumAsync(string albumId, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            if ((this.getAllSimilarAlbumsForAlbumOperationCompleted == null)) {
                this.getAllSimilarAlbumsForAlbumOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllSimilarAlbumsForAlbumOperationCompleted);
            }
            this.InvokeAsync("getAllSimilarAlbumsForAlbum", new object[] {
                        albumId,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getAllSimilarAlbumsForAlbumOperationCompleted, userState);
        }
        
        private void OngetAllSimilarAlbumsForAlbumOperationCompleted(object arg) {
            if ((this.getAllSimilarAlbumsForAlbumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllSimilarAlbumsForAlbumCompleted(this, new getAllSimilarAlbumsForAlbumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getSimilarAlbumsForAlbumReturn")]
        public LiteAlbumMetadataList getSimilarAlbumsForAlbum(string albumId, int start, int end, string developerKey, string cobrandId, long filterRightsKey) {
            object[] results = this.Invoke("getSimilarAlbumsForAlbum", new object[] {
                        albumId,
                        start,
                        end,
                        developerKey,
                        cobrandId,
                        filterRightsKey});
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public System.IAsyncResult BegingetSimilarAlbumsForAlbum(string albumId, int start, int end, string developerKey, string cobrandId, long filterRightsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getSimilarAlbumsForAlbum", new object[] {
                        albumId,
                        start,
                        end,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, callback, asyncState);
        }
        
        public LiteAlbumMetadataList EndgetSimilarAlbumsForAlbum(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteAlbumMetadataList)(results[0]));
        }
        
        public void getSimilarAlbumsForAlbumAsync(string albumId, int start, int end, string developerKey, string cobrandId, long filterRightsKey) {
            this.getSimilarAlbumsForAlbumAsync(albumId, start, end, developerKey, cobrandId, filterRightsKey, null);
        }
        
        public void getSimilarAlbumsForAlbumAsync(string albumId, int start, int end, string developerKey, string cobrandId, long filterRightsKey, object userState) {
            if ((this.getSimilarAlbumsForAlbumOperationCompleted == null)) {
                this.getSimilarAlbumsForAlbumOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSimilarAlbumsForAlbumOperationCompleted);
            }
            this.InvokeAsync("getSimilarAlbumsForAlbum", new object[] {
                        albumId,
                        start,
                        end,
                        developerKey,
                        cobrandId,
                        filterRightsKey}, this.getSimilarAlbumsForAlbumOperationCompleted, userState);
        }
        
        private void OngetSimilarAlbumsForAlbumOperationCompleted(object arg) {
            if ((this.getSimilarAlbumsForAlbumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSimilarAlbumsForAlbumCompleted(this, new getSimilarAlbumsForAlbumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getImageForArtistReturn")]
        public ImageMetadata getImageForArtist(string artistId, string imageCategoryId, string developerKey, string cobrandId) {
            object[] results = this.Invoke("getImageForArtist", new object[] {
                        artistId,
                        imageCategoryId,
                        developerKey,
                        cobrandId});
            return ((ImageMetadata)(results[0]));
        }
        
        public System.IAsyncResult BegingetImageForArtist(string artistId, string imageCategoryId, string developerKey, string cobrandId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getImageForArtist", new object[] {
                        artistId,
                        imageCategoryId,
                        developerKey,
                        cobrandId}, callback, asyncState);
        }
        
        public ImageMetadata EndgetImageForArtist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ImageMetadata)(results[0]));
        }
        
        public void getImageForArtistAsync(string artistId, string imageCategoryId, string developerKey, string cobrandId) {
            this.getImageForArtistAsync(artistId, imageCategoryId, developerKey, cobrandId, null);
        }
        
        public void getImageForArtistAsync(string artistId, string imageCategoryId, string developerKey, string cobrandId, object userState) {
            if ((this.getImageForArtistOperationCompleted == null)) {
                this.getImageForArtistOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetImageForArtistOperationCompleted);
            }
            this.InvokeAsync("getImageForArtist", new object[] {
                        artistId,
                        imageCategoryId,
                        developerKey,
                        cobrandId}, this.getImageForArtistOperationCompleted, userState);
        }
        
        private void OngetImageForArtistOperationCompleted(object arg) {
            if ((this.getImageForArtistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getImageForArtistCompleted(this, new getImageForArtistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.WebMethodAttribute(MessageName="getImageForArtist1")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getImageForArtistReturn")]
        public ImageMetadata getImageForArtist(string artistId, int height, int width, int defineAction, string developerKey, string cobrandId) {
            object[] results = this.Invoke("getImageForArtist1", new object[] {
                        artistId,
                        height,
                        width,
                        defineAction,
                        developerKey,
                        cobrandId});
            return ((ImageMetadata)(results[0]));
        }
        
        public System.IAsyncResult BegingetImageForArtist1(string artistId, int height, int width, int defineAction, string developerKey, string cobrandId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getImageForArtist1", new object[] {
                        artistId,
                        height,
                        width,
                        defineAction,
                        developerKey,
                        cobrandId}, callback, asyncState);
        }
        
        public ImageMetadata EndgetImageForArtist1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ImageMetadata)(results[0]));
        }
        
        public void getImageForArtist1Async(string artistId, int height, int width, int defineAction, string developerKey, string cobrandId) {
            this.getImageForArtist1Async(artistId, height, width, defineAction, developerKey, cobrandId, null);
        }
        
        public void getImageForArtist1Async(string artistId, int height, int width, int defineAction, string developerKey, string cobrandId, object userState) {
            if ((this.getImageForArtist1OperationCompleted == null)) {
                this.getImageForArtist1OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetImageForArtist1OperationCompleted);
            }
            this.InvokeAsync("getImageForArtist1", new object[] {
                        artistId,
                        height,
                        width,
                        defineAction,
                        developerKey,
                        cobrandId}, this.getImageForArtist1OperationCompleted, userState);
        }
        
        private void OngetImageForArtist1OperationCompleted(object arg) {
            if ((this.getImageForArtist1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getImageForArtist1Completed(this, new getImageForArtist1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getImageForAlbumReturn")]
        public ImageMetadata getImageForAlbum(string albumId, string imageCategoryId, string developerKey, string cobrandId) {
            object[] results = this.Invoke("getImageForAlbum", new object[] {
                        albumId,
                        imageCategoryId,
                        developerKey,
                        cobrandId});
            return ((ImageMetadata)(results[0]));
        }
        
        public System.IAsyncResult BegingetImageForAlbum(string albumId, string imageCategoryId, string developerKey, string cobrandId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getImageForAlbum", new object[] {
                        albumId,
                        imageCategoryId,
                        developerKey,
                        cobrandId}, callback, asyncState);
        }
        
        public ImageMetadata EndgetImageForAlbum(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ImageMetadata)(results[0]));
        }
        
        public void getImageForAlbumAsync(string albumId, string imageCategoryId, string developerKey, string cobrandId) {
            this.getImageForAlbumAsync(albumId, imageCategoryId, developerKey, cobrandId, null);
        }
        
        public void getImageForAlbumAsync(string albumId, string imageCategoryId, string developerKey, string cobrandId, object userState) {
            if ((this.getImageForAlbumOperationCompleted == null)) {
                this.getImageForAlbumOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetImageForAlbumOperationCompleted);
            }
            this.InvokeAsync("getImageForAlbum", new object[] {
                        albumId,
                        imageCategoryId,
                        developerKey,
                        cobrandId}, this.getImageForAlbumOperationCompleted, userState);
        }
        
        private void OngetImageForAlbumOperationCompleted(object arg) {
            if ((this.getImageForAlbumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getImageForAlbumCompleted(this, new getImageForAlbumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.WebMethodAttribute(MessageName="getImageForAlbum1")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getImageForAlbumReturn")]
        public ImageMetadata getImageForAlbum(string albumId, int height, int width, int defineAction, string developerKey, string cobrandId) {
            object[] results = this.Invoke("getImageForAlbum1", new object[] {
                        albumId,
                        height,
                        width,
                        defineAction,
                        developerKey,
                        cobrandId});
            return ((ImageMetadata)(results[0]));
        }
        
        public System.IAsyncResult BegingetImageForAlbum1(string albumId, int height, int width, int defineAction, string developerKey, string cobrandId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getImageForAlbum1", new object[] {
                        albumId,
                        height,
                        width,
                        defineAction,
                        developerKey,
                        cobrandId}, callback, asyncState);
        }
        
        public ImageMetadata EndgetImageForAlbum1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ImageMetadata)(results[0]));
        }
        
        public void getImageForAlbum1Async(string albumId, int height, int width, int defineAction, string developerKey, string cobrandId) {
            this.getImageForAlbum1Async(albumId, height, width, defineAction, developerKey, cobrandId, null);
        }
        
        public void getImageForAlbum1Async(string albumId, int height, int width, int defineAction, string developerKey, string cobrandId, object userState) {
            if ((this.getImageForAlbum1OperationCompleted == null)) {
                this.getImageForAlbum1OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetImageForAlbum1OperationCompleted);
            }
            this.InvokeAsync("getImageForAlbum1", new object[] {
                        albumId,
                        height,
                        width,
                        defineAction,
                        developerKey,
                        cobrandId}, this.getImageForAlbum1OperationCompleted, userState);
        }
        
        private void OngetImageForAlbum1OperationCompleted(object arg) {
            if ((this.getImageForAlbum1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getImageForAlbum1Completed(this, new getImageForAlbum1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getHotArtistsReturn")]
        public LiteArtistMetadata[] getHotArtists(string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getHotArtists", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteArtistMetadata[])(results[0]));
        }
        
        public System.IAsyncResult BegingetHotArtists(string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getHotArtists", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteArtistMetadata[] EndgetHotArtists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteArtistMetadata[])(results[0]));
        }
        
        public void getHotArtistsAsync(string cobrandId, long filterRightsKey, string developerKey) {
            this.getHotArtistsAsync(cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getHotArtistsAsync(string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getHotArtistsOperationCompleted == null)) {
                this.getHotArtistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetHotArtistsOperationCompleted);
            }
            this.InvokeAsync("getHotArtists", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getHotArtistsOperationCompleted, userState);
        }
        
        private void OngetHotArtistsOperationCompleted(object arg) {
            if ((this.getHotArtistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getHotArtistsCompleted(this, new getHotArtistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getHotGenresReturn")]
        public LiteGenreMetadata[] getHotGenres(string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getHotGenres", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteGenreMetadata[])(results[0]));
        }
        
        public System.IAsyncResult BegingetHotGenres(string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getHotGenres", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteGenreMetadata[] EndgetHotGenres(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteGenreMetadata[])(results[0]));
        }
        
        public void getHotGenresAsync(string cobrandId, long filterRightsKey, string developerKey) {
            this.getHotGenresAsync(cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getHotGenresAsync(string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getHotGenresOperationCompleted == null)) {
                this.getHotGenresOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetHotGenresOperationCompleted);
            }
            this.InvokeAsync("getHotGenres", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getHotGenresOperationCompleted, userState);
        }
        
        private void OngetHotGenresOperationCompleted(object arg) {
            if ((this.getHotGenresCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getHotGenresCompleted(this, new getHotGenresCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getHotChannelsReturn")]
        public LiteStationMetadata[] getHotChannels(string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getHotChannels", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((LiteStationMetadata[])(results[0]));
        }
        
        public System.IAsyncResult BegingetHotChannels(string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getHotChannels", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public LiteStationMetadata[] EndgetHotChannels(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LiteStationMetadata[])(results[0]));
        }
        
        public void getHotChannelsAsync(string cobrandId, long filterRightsKey, string developerKey) {
            this.getHotChannelsAsync(cobrandId, filterRightsKey, developerKey, null);
        }
        
        public void getHotChannelsAsync(string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getHotChannelsOperationCompleted == null)) {
                this.getHotChannelsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetHotChannelsOperationCompleted);
            }
            this.InvokeAsync("getHotChannels", new object[] {
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getHotChannelsOperationCompleted, userState);
        }
        
        private void OngetHotChannelsOperationCompleted(object arg) {
            if ((this.getHotChannelsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getHotChannelsCompleted(this, new getHotChannelsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:rhapsodydirectmetadata", ResponseNamespace="urn:rhapsodydirectmetadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getPrimaryGenreForArtistReturn")]
        public GenreMetadata getPrimaryGenreForArtist(string artistId, string cobrandId, long filterRightsKey, string developerKey) {
            object[] results = this.Invoke("getPrimaryGenreForArtist", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey});
            return ((GenreMetadata)(results[0]));
        }
        
        public System.IAsyncResult BegingetPrimaryGenreForArtist(string artistId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getPrimaryGenreForArtist", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, callback, asyncState);
        }
        
        public GenreMetadata EndgetPrimaryGenreForArtist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GenreMetadata)(results[0]));
        }
        
        public void getPrimaryGenreForArtistAsync(string artistId, string cobrandId, long filterRightsKey, string developerKey) {
            this.getPrimaryGenreForArtistAsync(artistId, cobrandId, filterRightsKey, developerKey, null);
        }
    }
}

#pragma warning restore 1591
