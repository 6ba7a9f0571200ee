// The asynchronous call of the getPrimaryGenreForArtist operation and its completion.
#pragma warning disable 1591

namespace Quasario.Rhapsody.Metadata {

    public partial class RhapsodyDirectMetadataAxisAdapterService {



























        /// <remarks/>
        public void getPrimaryGenreForArtistAsync(string artistId, string cobrandId, long filterRightsKey, string developerKey, object userState) {
            if ((this.getPrimaryGenreForArtistOperationCompleted == null)) {
                this.getPrimaryGenreForArtistOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPrimaryGenreForArtistOperationCompleted);
            }
            this.InvokeAsync("getPrimaryGenreForArtist", new object[] {
                        artistId,
                        cobrandId,
                        filterRightsKey,
                        developerKey}, this.getPrimaryGenreForArtistOperationCompleted, userState);
        }

        private void OngetPrimaryGenreForArtistOperationCompleted(object arg) {
            if ((this.getPrimaryGenreForArtistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPrimaryGenreForArtistCompleted(this, new getPrimaryGenreForArtistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
