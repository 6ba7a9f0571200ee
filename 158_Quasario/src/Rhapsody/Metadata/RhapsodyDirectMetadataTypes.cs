// The completion delegates, completion event arguments and data types of the RhapsodyDirectMetadata
// web service proxy.
#pragma warning disable 1591

namespace Quasario.Rhapsody.Metadata {
    using System.ComponentModel;
    using System.Xml.Serialization;

    // Completion delegates, one per operation, raised through the proxy's ...Completed events.
    public delegate void getAlbumsCompletedEventHandler(object sender, getAlbumsCompletedEventArgs e);
    public delegate void getArtistsCompletedEventHandler(object sender, getArtistsCompletedEventArgs e);
    public delegate void getPlaylistsCompletedEventHandler(object sender, getPlaylistsCompletedEventArgs e);
    public delegate void getStationsCompletedEventHandler(object sender, getStationsCompletedEventArgs e);
    public delegate void getTracksCompletedEventHandler(object sender, getTracksCompletedEventArgs e);
    public delegate void getAlbumCompletedEventHandler(object sender, getAlbumCompletedEventArgs e);
    public delegate void getArtistCompletedEventHandler(object sender, getArtistCompletedEventArgs e);
    public delegate void getPlaylistCompletedEventHandler(object sender, getPlaylistCompletedEventArgs e);
    public delegate void getTrackCompletedEventHandler(object sender, getTrackCompletedEventArgs e);
    public delegate void getAlbumReviewCompletedEventHandler(object sender, getAlbumReviewCompletedEventArgs e);
    public delegate void getNewReleasesCompletedEventHandler(object sender, getNewReleasesCompletedEventArgs e);
    public delegate void getNewReleasesForArtistCompletedEventHandler(object sender, getNewReleasesForArtistCompletedEventArgs e);
    public delegate void getStaffPicksForArtistCompletedEventHandler(object sender, getStaffPicksForArtistCompletedEventArgs e);
    public delegate void getProgrammedStationsCompletedEventHandler(object sender, getProgrammedStationsCompletedEventArgs e);
    public delegate void getLiteTracksCompletedEventHandler(object sender, getLiteTracksCompletedEventArgs e);
    public delegate void getGalleryForArtistCompletedEventHandler(object sender, getGalleryForArtistCompletedEventArgs e);
    public delegate void getImagesForStationCompletedEventHandler(object sender, getImagesForStationCompletedEventArgs e);
    public delegate void getLiteTrackCompletedEventHandler(object sender, getLiteTrackCompletedEventArgs e);
    public delegate void getRightsDescriptionCompletedEventHandler(object sender, getRightsDescriptionCompletedEventArgs e);
    public delegate void getRightsFlagsKeyCompletedEventHandler(object sender, getRightsFlagsKeyCompletedEventArgs e);
    public delegate void getImageCategoriesCompletedEventHandler(object sender, getImageCategoriesCompletedEventArgs e);
    public delegate void getVersionStringCompletedEventHandler(object sender, getVersionStringCompletedEventArgs e);
    public delegate void getGenreCompletedEventHandler(object sender, getGenreCompletedEventArgs e);
    public delegate void getRootGenreCompletedEventHandler(object sender, getRootGenreCompletedEventArgs e);
    public delegate void getInstantPlaylistBasedOnTracksCompletedEventHandler(object sender, getInstantPlaylistBasedOnTracksCompletedEventArgs e);
    public delegate void getInstantPlaylistBasedOnTracks1CompletedEventHandler(object sender, getInstantPlaylistBasedOnTracks1CompletedEventArgs e);
    public delegate void getInstantPlaylistBasedOnArtistsCompletedEventHandler(object sender, getInstantPlaylistBasedOnArtistsCompletedEventArgs e);
    public delegate void getInstantPlaylistBasedOnArtists1CompletedEventHandler(object sender, getInstantPlaylistBasedOnArtists1CompletedEventArgs e);
    public delegate void getInstantPlaylistBasedOnTopTracksCompletedEventHandler(object sender, getInstantPlaylistBasedOnTopTracksCompletedEventArgs e);
    public delegate void getInstantPlaylistBasedOnTopArtistsCompletedEventHandler(object sender, getInstantPlaylistBasedOnTopArtistsCompletedEventArgs e);
    public delegate void getInstantPlaylistBasedOnTopAlbumsCompletedEventHandler(object sender, getInstantPlaylistBasedOnTopAlbumsCompletedEventArgs e);
    public delegate void getArtistByNameCompletedEventHandler(object sender, getArtistByNameCompletedEventArgs e);
    public delegate void getLiteArtistCompletedEventHandler(object sender, getLiteArtistCompletedEventArgs e);
    public delegate void getLiteArtistsCompletedEventHandler(object sender, getLiteArtistsCompletedEventArgs e);
    public delegate void getLiteAlbumCompletedEventHandler(object sender, getLiteAlbumCompletedEventArgs e);
    public delegate void getLiteAlbumsCompletedEventHandler(object sender, getLiteAlbumsCompletedEventArgs e);
    public delegate void getTrackByAlbumTrackNamesCompletedEventHandler(object sender, getTrackByAlbumTrackNamesCompletedEventArgs e);
    public delegate void getTrackByArtistTrackNamesCompletedEventHandler(object sender, getTrackByArtistTrackNamesCompletedEventArgs e);
    public delegate void getTrackByAlbumArtistTrackNamesCompletedEventHandler(object sender, getTrackByAlbumArtistTrackNamesCompletedEventArgs e);
    public delegate void getTrackByAlbumArtistNamesTrackIndexCompletedEventHandler(object sender, getTrackByAlbumArtistNamesTrackIndexCompletedEventArgs e);
    public delegate void getStationCompletedEventHandler(object sender, getStationCompletedEventArgs e);
    public delegate void getAllProgrammedStationsCompletedEventHandler(object sender, getAllProgrammedStationsCompletedEventArgs e);
    public delegate void getIndexOfAllProgrammedStationsCompletedEventHandler(object sender, getIndexOfAllProgrammedStationsCompletedEventArgs e);
    public delegate void getAllProgrammedStationsForGenreCompletedEventHandler(object sender, getAllProgrammedStationsForGenreCompletedEventArgs e);
    public delegate void getProgrammedStationsForGenreCompletedEventHandler(object sender, getProgrammedStationsForGenreCompletedEventArgs e);
    public delegate void getIndexOfAllProgrammedStationsForGenreCompletedEventHandler(object sender, getIndexOfAllProgrammedStationsForGenreCompletedEventArgs e);
    public delegate void getAllProgrammedStationsForGenresCompletedEventHandler(object sender, getAllProgrammedStationsForGenresCompletedEventArgs e);
    public delegate void getProgrammedStationsForGenresCompletedEventHandler(object sender, getProgrammedStationsForGenresCompletedEventArgs e);
    public delegate void getIndexOfAllProgrammedStationsForGenresCompletedEventHandler(object sender, getIndexOfAllProgrammedStationsForGenresCompletedEventArgs e);
    public delegate void getTracksForPlaylistCompletedEventHandler(object sender, getTracksForPlaylistCompletedEventArgs e);
    public delegate void getAllTracksForPlaylistCompletedEventHandler(object sender, getAllTracksForPlaylistCompletedEventArgs e);
    public delegate void getTopAlbumsForArtistCompletedEventHandler(object sender, getTopAlbumsForArtistCompletedEventArgs e);
    public delegate void getTopAlbumsForGenreCompletedEventHandler(object sender, getTopAlbumsForGenreCompletedEventArgs e);
    public delegate void getTopAlbumsCompletedEventHandler(object sender, getTopAlbumsCompletedEventArgs e);
    public delegate void getTopArtistsForGenreCompletedEventHandler(object sender, getTopArtistsForGenreCompletedEventArgs e);
    public delegate void getTopArtistsCompletedEventHandler(object sender, getTopArtistsCompletedEventArgs e);
    public delegate void getTopRadioStationsForGenreCompletedEventHandler(object sender, getTopRadioStationsForGenreCompletedEventArgs e);
    public delegate void getTopRadioStationsCompletedEventHandler(object sender, getTopRadioStationsCompletedEventArgs e);
    public delegate void getTopTracksForArtistCompletedEventHandler(object sender, getTopTracksForArtistCompletedEventArgs e);
    public delegate void getTopTracksForGenreCompletedEventHandler(object sender, getTopTracksForGenreCompletedEventArgs e);
    public delegate void getTopTracksCompletedEventHandler(object sender, getTopTracksCompletedEventArgs e);
    public delegate void getAllTopAlbumsForArtistCompletedEventHandler(object sender, getAllTopAlbumsForArtistCompletedEventArgs e);
    public delegate void getAllTopAlbumsForGenreCompletedEventHandler(object sender, getAllTopAlbumsForGenreCompletedEventArgs e);
    public delegate void getAllTopAlbumsCompletedEventHandler(object sender, getAllTopAlbumsCompletedEventArgs e);
    public delegate void getAllTopArtistsForGenreCompletedEventHandler(object sender, getAllTopArtistsForGenreCompletedEventArgs e);
    public delegate void getAllTopArtistsCompletedEventHandler(object sender, getAllTopArtistsCompletedEventArgs e);
    public delegate void getAllTopRadioStationsForGenreCompletedEventHandler(object sender, getAllTopRadioStationsForGenreCompletedEventArgs e);
    public delegate void getAllTopRadioStationsCompletedEventHandler(object sender, getAllTopRadioStationsCompletedEventArgs e);
    public delegate void getAllTopTracksForArtistCompletedEventHandler(object sender, getAllTopTracksForArtistCompletedEventArgs e);
    public delegate void getAllTopTracksForGenreCompletedEventHandler(object sender, getAllTopTracksForGenreCompletedEventArgs e);
    public delegate void getAllTopTracksCompletedEventHandler(object sender, getAllTopTracksCompletedEventArgs e);
    public delegate void getPlaylistCategoriesCompletedEventHandler(object sender, getPlaylistCategoriesCompletedEventArgs e);
    public delegate void getTopPlaylistsForPlaylistCategoryCompletedEventHandler(object sender, getTopPlaylistsForPlaylistCategoryCompletedEventArgs e);
    public delegate void getAllTopPlaylistsForPlaylistCategoryCompletedEventHandler(object sender, getAllTopPlaylistsForPlaylistCategoryCompletedEventArgs e);
    public delegate void getTopPlaylistsForGenreCompletedEventHandler(object sender, getTopPlaylistsForGenreCompletedEventArgs e);
    public delegate void getAllTopPlaylistsForGenreCompletedEventHandler(object sender, getAllTopPlaylistsForGenreCompletedEventArgs e);
    public delegate void getTopPlaylistsForUserCompletedEventHandler(object sender, getTopPlaylistsForUserCompletedEventArgs e);
    public delegate void getAllTopPlaylistsForUserCompletedEventHandler(object sender, getAllTopPlaylistsForUserCompletedEventArgs e);
    public delegate void getTopPlaylistsCompletedEventHandler(object sender, getTopPlaylistsCompletedEventArgs e);
    public delegate void getAllTopPlaylistsCompletedEventHandler(object sender, getAllTopPlaylistsCompletedEventArgs e);
    public delegate void getPlaylistsJustAddedForUserCompletedEventHandler(object sender, getPlaylistsJustAddedForUserCompletedEventArgs e);
    public delegate void getAllPlaylistsJustAddedForUserCompletedEventHandler(object sender, getAllPlaylistsJustAddedForUserCompletedEventArgs e);
    public delegate void getPlaylistsJustAddedForGenreCompletedEventHandler(object sender, getPlaylistsJustAddedForGenreCompletedEventArgs e);
    public delegate void getAllPlaylistsJustAddedForGenreCompletedEventHandler(object sender, getAllPlaylistsJustAddedForGenreCompletedEventArgs e);
    public delegate void getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandler(object sender, getPlaylistsJustAddedForPlaylistCategoryCompletedEventArgs e);
    public delegate void getAllPlaylistsJustAddedForPlaylistCategoryCompletedEventHandler(object sender, getAllPlaylistsJustAddedForPlaylistCategoryCompletedEventArgs e);
    public delegate void getFeaturedPlaylistsCompletedEventHandler(object sender, getFeaturedPlaylistsCompletedEventArgs e);
    public delegate void getExclusiveAlbumsCompletedEventHandler(object sender, getExclusiveAlbumsCompletedEventArgs e);
    public delegate void getAllExclusiveAlbumsCompletedEventHandler(object sender, getAllExclusiveAlbumsCompletedEventArgs e);
    public delegate void getStaffPicksCompletedEventHandler(object sender, getStaffPicksCompletedEventArgs e);
    public delegate void getAllStaffPicksCompletedEventHandler(object sender, getAllStaffPicksCompletedEventArgs e);
    public delegate void getAlbumsJustAddedCompletedEventHandler(object sender, getAlbumsJustAddedCompletedEventArgs e);
    public delegate void getAllAlbumsJustAddedCompletedEventHandler(object sender, getAllAlbumsJustAddedCompletedEventArgs e);
    public delegate void getIndexOfAllAlbumsJustAddedCompletedEventHandler(object sender, getIndexOfAllAlbumsJustAddedCompletedEventArgs e);
    public delegate void getAlbumsJustAddedForGenreCompletedEventHandler(object sender, getAlbumsJustAddedForGenreCompletedEventArgs e);
    public delegate void getAllAlbumsJustAddedForGenreCompletedEventHandler(object sender, getAllAlbumsJustAddedForGenreCompletedEventArgs e);
    public delegate void getIndexOfAllAlbumsJustAddedForGenreCompletedEventHandler(object sender, getIndexOfAllAlbumsJustAddedForGenreCompletedEventArgs e);
    public delegate void getAllNewReleasesCompletedEventHandler(object sender, getAllNewReleasesCompletedEventArgs e);
    public delegate void getNewReleasesForGenreCompletedEventHandler(object sender, getNewReleasesForGenreCompletedEventArgs e);
    public delegate void getAllNewReleasesForGenreCompletedEventHandler(object sender, getAllNewReleasesForGenreCompletedEventArgs e);
    public delegate void getTracksForGenreSamplerCompletedEventHandler(object sender, getTracksForGenreSamplerCompletedEventArgs e);
    public delegate void getAllTracksForGenreSamplerCompletedEventHandler(object sender, getAllTracksForGenreSamplerCompletedEventArgs e);
    public delegate void getTracksForArtistSamplerCompletedEventHandler(object sender, getTracksForArtistSamplerCompletedEventArgs e);
    public delegate void getAllTracksForArtistSamplerCompletedEventHandler(object sender, getAllTracksForArtistSamplerCompletedEventArgs e);
    public delegate void getArtistsForGenreByPriorityCompletedEventHandler(object sender, getArtistsForGenreByPriorityCompletedEventArgs e);
    public delegate void getIndexOfArtistsForGenreByPriorityCompletedEventHandler(object sender, getIndexOfArtistsForGenreByPriorityCompletedEventArgs e);
    public delegate void getArtistsForNewReleasesCompletedEventHandler(object sender, getArtistsForNewReleasesCompletedEventArgs e);
    public delegate void getAllArtistsForNewReleasesCompletedEventHandler(object sender, getAllArtistsForNewReleasesCompletedEventArgs e);
    public delegate void getAllNewReleasesForArtistCompletedEventHandler(object sender, getAllNewReleasesForArtistCompletedEventArgs e);
    public delegate void getAffiliatedArtistsCompletedEventHandler(object sender, getAffiliatedArtistsCompletedEventArgs e);
    public delegate void getAffiliatedArtists1CompletedEventHandler(object sender, getAffiliatedArtists1CompletedEventArgs e);
    public delegate void getArtistsForStaffPicksCompletedEventHandler(object sender, getArtistsForStaffPicksCompletedEventArgs e);
    public delegate void getAllArtistsForStaffPicksCompletedEventHandler(object sender, getAllArtistsForStaffPicksCompletedEventArgs e);
    public delegate void getAllStaffPicksForArtistCompletedEventHandler(object sender, getAllStaffPicksForArtistCompletedEventArgs e);
    public delegate void getAllKeyAlbumsForGenreCompletedEventHandler(object sender, getAllKeyAlbumsForGenreCompletedEventArgs e);
    public delegate void getKeyAlbumsForGenreCompletedEventHandler(object sender, getKeyAlbumsForGenreCompletedEventArgs e);
    public delegate void getAllStaffPicksForGenreCompletedEventHandler(object sender, getAllStaffPicksForGenreCompletedEventArgs e);
    public delegate void getStaffPicksForGenreCompletedEventHandler(object sender, getStaffPicksForGenreCompletedEventArgs e);
    public delegate void getAllKeyArtistsForGenreCompletedEventHandler(object sender, getAllKeyArtistsForGenreCompletedEventArgs e);
    public delegate void getKeyArtistsForGenreCompletedEventHandler(object sender, getKeyArtistsForGenreCompletedEventArgs e);
    public delegate void getImagesForArtistCompletedEventHandler(object sender, getImagesForArtistCompletedEventArgs e);
    public delegate void getImagesForAlbumCompletedEventHandler(object sender, getImagesForAlbumCompletedEventArgs e);
    public delegate void getAllDynamicPlaylistsCompletedEventHandler(object sender, getAllDynamicPlaylistsCompletedEventArgs e);
    public delegate void getDynamicPlaylistsCompletedEventHandler(object sender, getDynamicPlaylistsCompletedEventArgs e);
    public delegate void getIndexOfAllDynamicPlaylistsCompletedEventHandler(object sender, getIndexOfAllDynamicPlaylistsCompletedEventArgs e);
    public delegate void getAllSimilarAlbumsForAlbumCompletedEventHandler(object sender, getAllSimilarAlbumsForAlbumCompletedEventArgs e);
    public delegate void getSimilarAlbumsForAlbumCompletedEventHandler(object sender, getSimilarAlbumsForAlbumCompletedEventArgs e);
    public delegate void getImageForArtistCompletedEventHandler(object sender, getImageForArtistCompletedEventArgs e);
    public delegate void getImageForArtist1CompletedEventHandler(object sender, getImageForArtist1CompletedEventArgs e);
    public delegate void getImageForAlbumCompletedEventHandler(object sender, getImageForAlbumCompletedEventArgs e);
    public delegate void getImageForAlbum1CompletedEventHandler(object sender, getImageForAlbum1CompletedEventArgs e);
    public delegate void getHotArtistsCompletedEventHandler(object sender, getHotArtistsCompletedEventArgs e);
    public delegate void getHotGenresCompletedEventHandler(object sender, getHotGenresCompletedEventArgs e);
    public delegate void getHotChannelsCompletedEventHandler(object sender, getHotChannelsCompletedEventArgs e);
    public delegate void getPrimaryGenreForArtistCompletedEventHandler(object sender, getPrimaryGenreForArtistCompletedEventArgs e);
    public delegate void getPrimaryGenreForAlbumCompletedEventHandler(object sender, getPrimaryGenreForAlbumCompletedEventArgs e);

    /// <summary>
    /// Result of an asynchronous getAlbums call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAlbumsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAlbumsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public AlbumMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AlbumMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getArtists call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getArtistsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getArtistsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public ArtistMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ArtistMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getPlaylists call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getPlaylistsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getPlaylistsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public PlaylistMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((PlaylistMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getStations call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getStationsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getStationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public StationMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((StationMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTracks call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTracksCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTracksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public TrackMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((TrackMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAlbum call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAlbumCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAlbumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public AlbumMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AlbumMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getArtist call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getArtistCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getArtistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public ArtistMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ArtistMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getPlaylist call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getPlaylistCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getPlaylistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public PlaylistMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((PlaylistMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTrack call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTrackCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTrackCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public TrackMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((TrackMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAlbumReview call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAlbumReviewCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAlbumReviewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public AlbumReviewMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AlbumReviewMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getNewReleases call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getNewReleasesCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getNewReleasesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getNewReleasesForArtist call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getNewReleasesForArtistCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getNewReleasesForArtistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getStaffPicksForArtist call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getStaffPicksForArtistCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getStaffPicksForArtistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getProgrammedStations call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getProgrammedStationsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getProgrammedStationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public StationMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((StationMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getLiteTracks call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getLiteTracksCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getLiteTracksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getGalleryForArtist call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getGalleryForArtistCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getGalleryForArtistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public GalleryMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GalleryMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getImagesForStation call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getImagesForStationCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getImagesForStationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public StationImageMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((StationImageMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getLiteTrack call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getLiteTrackCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getLiteTrackCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getRightsDescription call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getRightsDescriptionCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getRightsDescriptionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getRightsFlagsKey call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getRightsFlagsKeyCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getRightsFlagsKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public Map Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Map)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getImageCategories call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getImageCategoriesCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getImageCategoriesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getVersionString call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getVersionStringCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getVersionStringCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public GenreMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GenreMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getRootGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getRootGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getRootGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public GenreMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GenreMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getInstantPlaylistBasedOnTracks call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getInstantPlaylistBasedOnTracksCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getInstantPlaylistBasedOnTracksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getInstantPlaylistBasedOnTracks1 call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getInstantPlaylistBasedOnTracks1CompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getInstantPlaylistBasedOnTracks1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getInstantPlaylistBasedOnArtists call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getInstantPlaylistBasedOnArtistsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getInstantPlaylistBasedOnArtistsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getInstantPlaylistBasedOnArtists1 call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getInstantPlaylistBasedOnArtists1CompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getInstantPlaylistBasedOnArtists1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getInstantPlaylistBasedOnTopTracks call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getInstantPlaylistBasedOnTopTracksCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getInstantPlaylistBasedOnTopTracksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getInstantPlaylistBasedOnTopArtists call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getInstantPlaylistBasedOnTopArtistsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getInstantPlaylistBasedOnTopArtistsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getInstantPlaylistBasedOnTopAlbums call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getInstantPlaylistBasedOnTopAlbumsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getInstantPlaylistBasedOnTopAlbumsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getArtistByName call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getArtistByNameCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getArtistByNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public ArtistMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ArtistMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getLiteArtist call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getLiteArtistCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getLiteArtistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteArtistMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteArtistMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getLiteArtists call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getLiteArtistsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getLiteArtistsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteArtistMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteArtistMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getLiteAlbum call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getLiteAlbumCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getLiteAlbumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getLiteAlbums call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getLiteAlbumsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getLiteAlbumsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTrackByAlbumTrackNames call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTrackByAlbumTrackNamesCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTrackByAlbumTrackNamesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public TrackMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((TrackMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTrackByArtistTrackNames call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTrackByArtistTrackNamesCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTrackByArtistTrackNamesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public TrackMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((TrackMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTrackByAlbumArtistTrackNames call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTrackByAlbumArtistTrackNamesCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTrackByAlbumArtistTrackNamesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public TrackMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((TrackMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTrackByAlbumArtistNamesTrackIndex call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTrackByAlbumArtistNamesTrackIndexCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTrackByAlbumArtistNamesTrackIndexCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public TrackMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((TrackMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getStation call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getStationCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getStationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public StationMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((StationMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllProgrammedStations call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllProgrammedStationsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllProgrammedStationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public StationMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((StationMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getIndexOfAllProgrammedStations call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getIndexOfAllProgrammedStationsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getIndexOfAllProgrammedStationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public AlphaIndex Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AlphaIndex)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllProgrammedStationsForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllProgrammedStationsForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllProgrammedStationsForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public StationMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((StationMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getProgrammedStationsForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getProgrammedStationsForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getProgrammedStationsForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public StationMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((StationMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getIndexOfAllProgrammedStationsForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getIndexOfAllProgrammedStationsForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getIndexOfAllProgrammedStationsForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public AlphaIndex Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AlphaIndex)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllProgrammedStationsForGenres call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllProgrammedStationsForGenresCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllProgrammedStationsForGenresCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public StationMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((StationMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getProgrammedStationsForGenres call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getProgrammedStationsForGenresCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getProgrammedStationsForGenresCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public StationMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((StationMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getIndexOfAllProgrammedStationsForGenres call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getIndexOfAllProgrammedStationsForGenresCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getIndexOfAllProgrammedStationsForGenresCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public AlphaIndex Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AlphaIndex)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTracksForPlaylist call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTracksForPlaylistCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTracksForPlaylistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllTracksForPlaylist call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllTracksForPlaylistCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllTracksForPlaylistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTopAlbumsForArtist call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTopAlbumsForArtistCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTopAlbumsForArtistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTopAlbumsForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTopAlbumsForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTopAlbumsForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTopAlbums call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTopAlbumsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTopAlbumsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTopArtistsForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTopArtistsForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTopArtistsForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteArtistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteArtistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTopArtists call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTopArtistsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTopArtistsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteArtistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteArtistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTopRadioStationsForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTopRadioStationsForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTopRadioStationsForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteStationMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteStationMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTopRadioStations call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTopRadioStationsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTopRadioStationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteStationMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteStationMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTopTracksForArtist call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTopTracksForArtistCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTopTracksForArtistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTopTracksForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTopTracksForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTopTracksForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTopTracks call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTopTracksCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTopTracksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllTopAlbumsForArtist call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllTopAlbumsForArtistCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllTopAlbumsForArtistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllTopAlbumsForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllTopAlbumsForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllTopAlbumsForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllTopAlbums call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllTopAlbumsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllTopAlbumsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllTopArtistsForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllTopArtistsForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllTopArtistsForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteArtistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteArtistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllTopArtists call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllTopArtistsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllTopArtistsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteArtistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteArtistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllTopRadioStationsForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllTopRadioStationsForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllTopRadioStationsForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteStationMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteStationMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllTopRadioStations call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllTopRadioStationsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllTopRadioStationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteStationMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteStationMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllTopTracksForArtist call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllTopTracksForArtistCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllTopTracksForArtistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllTopTracksForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllTopTracksForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllTopTracksForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllTopTracks call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllTopTracksCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllTopTracksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getPlaylistCategories call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getPlaylistCategoriesCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getPlaylistCategoriesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTopPlaylistsForPlaylistCategory call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTopPlaylistsForPlaylistCategoryCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTopPlaylistsForPlaylistCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LitePlaylistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LitePlaylistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllTopPlaylistsForPlaylistCategory call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllTopPlaylistsForPlaylistCategoryCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllTopPlaylistsForPlaylistCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LitePlaylistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LitePlaylistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTopPlaylistsForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTopPlaylistsForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTopPlaylistsForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LitePlaylistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LitePlaylistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllTopPlaylistsForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllTopPlaylistsForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllTopPlaylistsForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LitePlaylistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LitePlaylistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTopPlaylistsForUser call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTopPlaylistsForUserCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTopPlaylistsForUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LitePlaylistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LitePlaylistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllTopPlaylistsForUser call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllTopPlaylistsForUserCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllTopPlaylistsForUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LitePlaylistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LitePlaylistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTopPlaylists call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTopPlaylistsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTopPlaylistsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LitePlaylistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LitePlaylistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllTopPlaylists call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllTopPlaylistsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllTopPlaylistsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LitePlaylistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LitePlaylistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getPlaylistsJustAddedForUser call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getPlaylistsJustAddedForUserCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getPlaylistsJustAddedForUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LitePlaylistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LitePlaylistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllPlaylistsJustAddedForUser call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllPlaylistsJustAddedForUserCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllPlaylistsJustAddedForUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LitePlaylistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LitePlaylistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getPlaylistsJustAddedForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getPlaylistsJustAddedForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getPlaylistsJustAddedForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LitePlaylistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LitePlaylistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllPlaylistsJustAddedForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllPlaylistsJustAddedForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllPlaylistsJustAddedForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LitePlaylistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LitePlaylistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getPlaylistsJustAddedForPlaylistCategory call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getPlaylistsJustAddedForPlaylistCategoryCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getPlaylistsJustAddedForPlaylistCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LitePlaylistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LitePlaylistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllPlaylistsJustAddedForPlaylistCategory call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllPlaylistsJustAddedForPlaylistCategoryCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllPlaylistsJustAddedForPlaylistCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LitePlaylistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LitePlaylistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getFeaturedPlaylists call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getFeaturedPlaylistsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getFeaturedPlaylistsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LitePlaylistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LitePlaylistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getExclusiveAlbums call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getExclusiveAlbumsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getExclusiveAlbumsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllExclusiveAlbums call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllExclusiveAlbumsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllExclusiveAlbumsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getStaffPicks call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getStaffPicksCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getStaffPicksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllStaffPicks call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllStaffPicksCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllStaffPicksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAlbumsJustAdded call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAlbumsJustAddedCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAlbumsJustAddedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllAlbumsJustAdded call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllAlbumsJustAddedCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllAlbumsJustAddedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getIndexOfAllAlbumsJustAdded call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getIndexOfAllAlbumsJustAddedCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getIndexOfAllAlbumsJustAddedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public AlphaIndex Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AlphaIndex)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAlbumsJustAddedForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAlbumsJustAddedForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAlbumsJustAddedForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllAlbumsJustAddedForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllAlbumsJustAddedForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllAlbumsJustAddedForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getIndexOfAllAlbumsJustAddedForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getIndexOfAllAlbumsJustAddedForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getIndexOfAllAlbumsJustAddedForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public AlphaIndex Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AlphaIndex)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllNewReleases call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllNewReleasesCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllNewReleasesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getNewReleasesForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getNewReleasesForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getNewReleasesForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllNewReleasesForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllNewReleasesForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllNewReleasesForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTracksForGenreSampler call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTracksForGenreSamplerCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTracksForGenreSamplerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllTracksForGenreSampler call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllTracksForGenreSamplerCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllTracksForGenreSamplerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getTracksForArtistSampler call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTracksForArtistSamplerCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getTracksForArtistSamplerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllTracksForArtistSampler call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllTracksForArtistSamplerCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllTracksForArtistSamplerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteTrackMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteTrackMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getArtistsForGenreByPriority call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getArtistsForGenreByPriorityCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getArtistsForGenreByPriorityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteArtistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteArtistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getIndexOfArtistsForGenreByPriority call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getIndexOfArtistsForGenreByPriorityCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getIndexOfArtistsForGenreByPriorityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public AlphaIndex Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AlphaIndex)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getArtistsForNewReleases call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getArtistsForNewReleasesCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getArtistsForNewReleasesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteArtistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteArtistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllArtistsForNewReleases call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllArtistsForNewReleasesCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllArtistsForNewReleasesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteArtistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteArtistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllNewReleasesForArtist call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllNewReleasesForArtistCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllNewReleasesForArtistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAffiliatedArtists call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAffiliatedArtistsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAffiliatedArtistsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public AffiliatedArtists Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AffiliatedArtists)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAffiliatedArtists1 call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAffiliatedArtists1CompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAffiliatedArtists1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public AffiliatedArtists Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AffiliatedArtists)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getArtistsForStaffPicks call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getArtistsForStaffPicksCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getArtistsForStaffPicksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteArtistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteArtistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllArtistsForStaffPicks call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllArtistsForStaffPicksCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllArtistsForStaffPicksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteArtistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteArtistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllStaffPicksForArtist call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllStaffPicksForArtistCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllStaffPicksForArtistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllKeyAlbumsForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllKeyAlbumsForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllKeyAlbumsForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getKeyAlbumsForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getKeyAlbumsForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getKeyAlbumsForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllStaffPicksForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllStaffPicksForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllStaffPicksForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getStaffPicksForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getStaffPicksForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getStaffPicksForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllKeyArtistsForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllKeyArtistsForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllKeyArtistsForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteArtistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteArtistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getKeyArtistsForGenre call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getKeyArtistsForGenreCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getKeyArtistsForGenreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteArtistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteArtistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getImagesForArtist call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getImagesForArtistCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getImagesForArtistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public ImageMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ImageMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getImagesForAlbum call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getImagesForAlbumCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getImagesForAlbumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public ImageMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ImageMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllDynamicPlaylists call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllDynamicPlaylistsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllDynamicPlaylistsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LitePlaylistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LitePlaylistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getDynamicPlaylists call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getDynamicPlaylistsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getDynamicPlaylistsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LitePlaylistMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LitePlaylistMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getIndexOfAllDynamicPlaylists call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getIndexOfAllDynamicPlaylistsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getIndexOfAllDynamicPlaylistsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public AlphaIndex Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AlphaIndex)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getAllSimilarAlbumsForAlbum call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllSimilarAlbumsForAlbumCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getAllSimilarAlbumsForAlbumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getSimilarAlbumsForAlbum call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getSimilarAlbumsForAlbumCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getSimilarAlbumsForAlbumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteAlbumMetadataList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteAlbumMetadataList)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getImageForArtist call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getImageForArtistCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getImageForArtistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public ImageMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ImageMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getImageForArtist1 call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getImageForArtist1CompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getImageForArtist1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public ImageMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ImageMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getImageForAlbum call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getImageForAlbumCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getImageForAlbumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public ImageMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ImageMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getImageForAlbum1 call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getImageForAlbum1CompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getImageForAlbum1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public ImageMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ImageMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getHotArtists call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getHotArtistsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getHotArtistsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteArtistMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteArtistMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getHotGenres call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getHotGenresCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getHotGenresCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteGenreMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteGenreMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getHotChannels call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getHotChannelsCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getHotChannelsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public LiteStationMetadata[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LiteStationMetadata[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getPrimaryGenreForArtist call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getPrimaryGenreForArtistCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getPrimaryGenreForArtistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public GenreMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GenreMetadata)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous getPrimaryGenreForAlbum call; Result rethrows the call's error or cancellation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getPrimaryGenreForAlbumCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal getPrimaryGenreForAlbumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public GenreMetadata Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GenreMetadata)(this.results[0]));
            }
        }
    }

    // Data types of the service. The proxy only passes them through, so they carry the SOAP type
    // name and nothing the program reads.
    [SoapType("AffiliatedArtists", "urn:rhapsodydirectmetadata")]
    public partial class AffiliatedArtists {
    }

    [SoapType("AlbumMetadata", "urn:rhapsodydirectmetadata")]
    public partial class AlbumMetadata {
    }

    [SoapType("AlbumReviewMetadata", "urn:rhapsodydirectmetadata")]
    public partial class AlbumReviewMetadata {
    }

    [SoapType("AlphaIndex", "urn:rhapsodydirectmetadata")]
    public partial class AlphaIndex {
    }

    [SoapType("AlphaIndexPosition", "urn:rhapsodydirectmetadata")]
    public partial class AlphaIndexPosition {
    }

    [SoapType("ArtistMetadata", "urn:rhapsodydirectmetadata")]
    public partial class ArtistMetadata {
    }

    [SoapType("GalleryMetadata", "urn:rhapsodydirectmetadata")]
    public partial class GalleryMetadata {
    }

    [SoapType("GenreMetadata", "urn:rhapsodydirectmetadata")]
    public partial class GenreMetadata {
    }

    [SoapType("ImageMetadata", "urn:rhapsodydirectmetadata")]
    public partial class ImageMetadata {
    }

    [SoapType("ImageSetMetadata", "urn:rhapsodydirectmetadata")]
    public partial class ImageSetMetadata {
    }

    [SoapType("LiteAlbumMetadata", "urn:rhapsodydirectmetadata")]
    public partial class LiteAlbumMetadata {
    }

    [SoapType("LiteAlbumMetadataList", "urn:rhapsodydirectmetadata")]
    public partial class LiteAlbumMetadataList {
    }

    [SoapType("LiteArtistMetadata", "urn:rhapsodydirectmetadata")]
    public partial class LiteArtistMetadata {
    }

    [SoapType("LiteArtistMetadataList", "urn:rhapsodydirectmetadata")]
    public partial class LiteArtistMetadataList {
    }

    [SoapType("LiteGenreMetadata", "urn:rhapsodydirectmetadata")]
    public partial class LiteGenreMetadata {
    }

    [SoapType("LitePlaylistMetadata", "urn:rhapsodydirectmetadata")]
    public partial class LitePlaylistMetadata {
    }

    [SoapType("LitePlaylistMetadataList", "urn:rhapsodydirectmetadata")]
    public partial class LitePlaylistMetadataList {
    }

    [SoapType("LiteStationMetadata", "urn:rhapsodydirectmetadata")]
    public partial class LiteStationMetadata {
    }

    [SoapType("LiteStationMetadataList", "urn:rhapsodydirectmetadata")]
    public partial class LiteStationMetadataList {
    }

    [SoapType("LiteTrackMetadata", "urn:rhapsodydirectmetadata")]
    public partial class LiteTrackMetadata {
    }

    [SoapType("LiteTrackMetadataList", "urn:rhapsodydirectmetadata")]
    public partial class LiteTrackMetadataList {
    }

    [SoapType("Map", "urn:rhapsodydirectmetadata")]
    public partial class Map {
    }

    [SoapType("PlaylistMetadata", "urn:rhapsodydirectmetadata")]
    public partial class PlaylistMetadata {
    }

    [SoapType("StationImageMetadata", "urn:rhapsodydirectmetadata")]
    public partial class StationImageMetadata {
    }

    [SoapType("StationMetadata", "urn:rhapsodydirectmetadata")]
    public partial class StationMetadata {
    }

    [SoapType("StationMetadataList", "urn:rhapsodydirectmetadata")]
    public partial class StationMetadataList {
    }

    [SoapType("Sublist", "urn:rhapsodydirectmetadata")]
    public partial class Sublist {
    }

    [SoapType("TrackMetadata", "urn:rhapsodydirectmetadata")]
    public partial class TrackMetadata {
    }

}

#pragma warning restore 1591
