// Missing from the repository: the short completion-handler names that some operations of the
// proxy raise their events through, mapped onto the events, and the end of the truncated
// getPrimaryGenreForArtist operation.
#pragma warning disable 1591

namespace Quasario.Rhapsody.Metadata {

    public partial class RhapsodyDirectMetadataAxisAdapterService {

        private getAlbumsCompletedEventHandler cn {
            get { return this.getAlbumsCompleted; }
        }

        private getArtistsCompletedEventHandler co {
            get { return this.getArtistsCompleted; }
        }

        private getPlaylistsCompletedEventHandler cp {
            get { return this.getPlaylistsCompleted; }
        }

        private getStationsCompletedEventHandler cq {
            get { return this.getStationsCompleted; }
        }

        private getTracksCompletedEventHandler cr {
            get { return this.getTracksCompleted; }
        }

        private getAlbumCompletedEventHandler cs {
            get { return this.getAlbumCompleted; }
        }

        private getArtistCompletedEventHandler ct {
            get { return this.getArtistCompleted; }
        }

        private getPlaylistCompletedEventHandler cu {
            get { return this.getPlaylistCompleted; }
        }

        private getTrackCompletedEventHandler cv {
            get { return this.getTrackCompleted; }
        }

        private getAlbumReviewCompletedEventHandler cw {
            get { return this.getAlbumReviewCompleted; }
        }

        private getNewReleasesCompletedEventHandler cz {
            get { return this.getNewReleasesCompleted; }
        }

        private getNewReleasesForArtistCompletedEventHandler da {
            get { return this.getNewReleasesForArtistCompleted; }
        }

        private getStaffPicksForArtistCompletedEventHandler db {
            get { return this.getStaffPicksForArtistCompleted; }
        }

        private getProgrammedStationsCompletedEventHandler dc {
            get { return this.getProgrammedStationsCompleted; }
        }

        private getLiteTracksCompletedEventHandler dd {
            get { return this.getLiteTracksCompleted; }
        }

        private getGalleryForArtistCompletedEventHandler de {
            get { return this.getGalleryForArtistCompleted; }
        }

        private getImagesForStationCompletedEventHandler df {
            get { return this.getImagesForStationCompleted; }
        }

        private getLiteTrackCompletedEventHandler dg {
            get { return this.getLiteTrackCompleted; }
        }

        private getRightsDescriptionCompletedEventHandler dh {
            get { return this.getRightsDescriptionCompleted; }
        }

        private getRightsFlagsKeyCompletedEventHandler dj {
            get { return this.getRightsFlagsKeyCompleted; }
        }

        private getImageCategoriesCompletedEventHandler dk {
            get { return this.getImageCategoriesCompleted; }
        }

        private getVersionStringCompletedEventHandler dl {
            get { return this.getVersionStringCompleted; }
        }

        private getGenreCompletedEventHandler dm {
            get { return this.getGenreCompleted; }
        }

        private getRootGenreCompletedEventHandler dn {
            get { return this.getRootGenreCompleted; }
        }

        private getInstantPlaylistBasedOnTracksCompletedEventHandler dp {
            get { return this.getInstantPlaylistBasedOnTracksCompleted; }
        }

        private getInstantPlaylistBasedOnTracks1CompletedEventHandler dq {
            get { return this.getInstantPlaylistBasedOnTracks1Completed; }
        }

        private getInstantPlaylistBasedOnArtistsCompletedEventHandler dr {
            get { return this.getInstantPlaylistBasedOnArtistsCompleted; }
        }

        private getInstantPlaylistBasedOnArtists1CompletedEventHandler ds {
            get { return this.getInstantPlaylistBasedOnArtists1Completed; }
        }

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
