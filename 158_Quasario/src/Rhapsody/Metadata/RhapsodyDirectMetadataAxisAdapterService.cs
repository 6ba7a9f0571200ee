namespace Quasario.Rhapsody.Metadata {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="RhapsodyDirectMetadataSoapBinding", Namespace="urn:rhapsodydirectmetadata")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(AlphaIndexPosition))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ImageSetMetadata))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(AlbumReviewMetadata))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Sublist))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(LitePlaylistMetadata))]
    public partial class RhapsodyDirectMetadataAxisAdapterService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback getAlbumsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getArtistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPlaylistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getStationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTracksOperationCompleted;
        
        private System.Threading.SendOrPostCallback getVersionStringOperationCompleted;
        
        private System.Threading.SendOrPostCallback getGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAlbumOperationCompleted;
        
        private System.Threading.SendOrPostCallback getArtistOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPlaylistOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTrackOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAlbumReviewOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNewReleasesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNewReleasesForArtistOperationCompleted;
        
        private System.Threading.SendOrPostCallback getStaffPicksForArtistOperationCompleted;
        
        private System.Threading.SendOrPostCallback getProgrammedStationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getLiteTracksOperationCompleted;
        
        private System.Threading.SendOrPostCallback getGalleryForArtistOperationCompleted;
        
        private System.Threading.SendOrPostCallback getImagesForStationOperationCompleted;
        
        private System.Threading.SendOrPostCallback getLiteTrackOperationCompleted;
        
        private System.Threading.SendOrPostCallback getRightsDescriptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback getRightsFlagsKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback getImageCategoriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getRootGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getInstantPlaylistBasedOnTracksOperationCompleted;
        
        private System.Threading.SendOrPostCallback getInstantPlaylistBasedOnTracks1OperationCompleted;
        
        private System.Threading.SendOrPostCallback getInstantPlaylistBasedOnArtistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getInstantPlaylistBasedOnArtists1OperationCompleted;
        
        private System.Threading.SendOrPostCallback getInstantPlaylistBasedOnTopTracksOperationCompleted;
        
        private System.Threading.SendOrPostCallback getInstantPlaylistBasedOnTopArtistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getInstantPlaylistBasedOnTopAlbumsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getArtistByNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback getLiteArtistOperationCompleted;
        
        private System.Threading.SendOrPostCallback getLiteArtistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getLiteAlbumOperationCompleted;
        
        private System.Threading.SendOrPostCallback getLiteAlbumsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTrackByAlbumTrackNamesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTrackByArtistTrackNamesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTrackByAlbumArtistTrackNamesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTrackByAlbumArtistNamesTrackIndexOperationCompleted;
        
        private System.Threading.SendOrPostCallback getStationOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllProgrammedStationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getIndexOfAllProgrammedStationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllProgrammedStationsForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getProgrammedStationsForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getIndexOfAllProgrammedStationsForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllProgrammedStationsForGenresOperationCompleted;
        
        private System.Threading.SendOrPostCallback getProgrammedStationsForGenresOperationCompleted;
        
        private System.Threading.SendOrPostCallback getIndexOfAllProgrammedStationsForGenresOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTracksForPlaylistOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllTracksForPlaylistOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTopAlbumsForArtistOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTopAlbumsForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTopAlbumsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTopArtistsForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTopArtistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTopRadioStationsForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTopRadioStationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTopTracksForArtistOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTopTracksForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTopTracksOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllTopAlbumsForArtistOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllTopAlbumsForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllTopAlbumsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllTopArtistsForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllTopArtistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllTopRadioStationsForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllTopRadioStationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllTopTracksForArtistOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllTopTracksForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllTopTracksOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPlaylistCategoriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTopPlaylistsForPlaylistCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllTopPlaylistsForPlaylistCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTopPlaylistsForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllTopPlaylistsForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTopPlaylistsForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllTopPlaylistsForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTopPlaylistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllTopPlaylistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPlaylistsJustAddedForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllPlaylistsJustAddedForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPlaylistsJustAddedForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllPlaylistsJustAddedForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPlaylistsJustAddedForPlaylistCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllPlaylistsJustAddedForPlaylistCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback getFeaturedPlaylistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getExclusiveAlbumsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllExclusiveAlbumsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getStaffPicksOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllStaffPicksOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAlbumsJustAddedOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllAlbumsJustAddedOperationCompleted;
        
        private System.Threading.SendOrPostCallback getIndexOfAllAlbumsJustAddedOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAlbumsJustAddedForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllAlbumsJustAddedForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getIndexOfAllAlbumsJustAddedForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllNewReleasesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNewReleasesForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllNewReleasesForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTracksForGenreSamplerOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllTracksForGenreSamplerOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTracksForArtistSamplerOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllTracksForArtistSamplerOperationCompleted;
        
        private System.Threading.SendOrPostCallback getArtistsForGenreByPriorityOperationCompleted;
        
        private System.Threading.SendOrPostCallback getIndexOfArtistsForGenreByPriorityOperationCompleted;
        
        private System.Threading.SendOrPostCallback getArtistsForNewReleasesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllArtistsForNewReleasesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllNewReleasesForArtistOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAffiliatedArtistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAffiliatedArtists1OperationCompleted;
        
        private System.Threading.SendOrPostCallback getArtistsForStaffPicksOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllArtistsForStaffPicksOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllStaffPicksForArtistOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllKeyAlbumsForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKeyAlbumsForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllStaffPicksForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getStaffPicksForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllKeyArtistsForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKeyArtistsForGenreOperationCompleted;
        
        private System.Threading.SendOrPostCallback getImagesForArtistOperationCompleted;
        
        private System.Threading.SendOrPostCallback getImagesForAlbumOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllDynamicPlaylistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getDynamicPlaylistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getIndexOfAllDynamicPlaylistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllSimilarAlbumsForAlbumOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSimilarAlbumsForAlbumOperationCompleted;
        
        private System.Threading.SendOrPostCallback getImageForArtistOperationCompleted;
        
        private System.Threading.SendOrPostCallback getImageForArtist1OperationCompleted;
        
        private System.Threading.SendOrPostCallback getImageForAlbumOperationCompleted;
        
        private System.Threading.SendOrPostCallback getImageForAlbum1OperationCompleted;
        
        private System.Threading.SendOrPostCallback getHotArtistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getHotGenresOperationCompleted;
        
        private System.Threading.SendOrPostCallback getHotChannelsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPrimaryGenreForArtistOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPrimaryGenreForAlbumOperationCompleted;
        
        /// <remarks/>
        public RhapsodyDirectMetadataAxisAdapterService() {
            this.Url = "http://direct.rhapsody.com/metadata/services/RhapsodyDirectMetadata";
        }
        
        /// <remarks/>
        public event getAlbumsCompletedEventHandler getAlbumsCompleted;
        
        /// <remarks/>
        public event getArtistsCompletedEventHandler getArtistsCompleted;
        
        /// <remarks/>
        public event getPlaylistsCompletedEventHandler getPlaylistsCompleted;
        
        /// <remarks/>
        public event getStationsCompletedEventHandler getStationsCompleted;
        
        /// <remarks/>
        public event getTracksCompletedEventHandler getTracksCompleted;
        
        /// <remarks/>
        public event getAlbumCompletedEventHandler getAlbumCompleted;
        
        /// <remarks/>
        public event getArtistCompletedEventHandler getArtistCompleted;
        
        /// <remarks/>
        public event getPlaylistCompletedEventHandler getPlaylistCompleted;
        
        /// <remarks/>
        public event getTrackCompletedEventHandler getTrackCompleted;
        
        /// <remarks/>
        public event getAlbumReviewCompletedEventHandler getAlbumReviewCompleted;
        
        /// <remarks/>
        public event getNewReleasesCompletedEventHandler getNewReleasesCompleted;
        
        /// <remarks/>
        public event getNewReleasesForArtistCompletedEventHandler getNewReleasesForArtistCompleted;
        
        /// <remarks/>
        public event getStaffPicksForArtistCompletedEventHandler getStaffPicksForArtistCompleted;
        
        /// <remarks/>
        public event getProgrammedStationsCompletedEventHandler getProgrammedStationsCompleted;
        
        /// <remarks/>
        public event getLiteTracksCompletedEventHandler getLiteTracksCompleted;
        
        /// <remarks/>
        public event getGalleryForArtistCompletedEventHandler getGalleryForArtistCompleted;
        
        /// <remarks/>
        public event getImagesForStationCompletedEventHandler getImagesForStationCompleted;
        
        /// <remarks/>
        public event getLiteTrackCompletedEventHandler getLiteTrackCompleted;
        
        /// <remarks/>
        public event getRightsDescriptionCompletedEventHandler getRightsDescriptionCompleted;
        
        /// <remarks/>
        public event getRightsFlagsKeyCompletedEventHandler getRightsFlagsKeyCompleted;
        
        /// <remarks/>
        public event getImageCategoriesCompletedEventHandler getImageCategoriesCompleted;
        
        /// <remarks/>
        public event getVersionStringCompletedEventHandler getVersionStringCompleted;
        
        /// <remarks/>
        public event getGenreCompletedEventHandler getGenreCompleted;
        
        /// <remarks/>
        public event getRootGenreCompletedEventHandler getRootGenreCompleted;
        
        /// <remarks/>
        public event getInstantPlaylistBasedOnTracksCompletedEventHandler getInstantPlaylistBasedOnTracksCompleted;
        
        /// <remarks/>
        public event getInstantPlaylistBasedOnTracks1CompletedEventHandler getInstantPlaylistBasedOnTracks1Completed;
        
        /// <remarks/>
        public event getInstantPlaylistBasedOnArtistsCompletedEventHandler getInstantPlaylistBasedOnArtistsCompleted;
        
        /// <remarks/>
        public event getInstantPlaylistBasedOnArtists1CompletedEventHandler getInstantPlaylistBasedOnArtists1Completed;
        
        /// <remarks/>
        public event getInstantPlaylistBasedOnTopTracksCompletedEventHandler getInstantPlaylistBasedOnTopTracksCompleted;
        
        /// <remarks/>
        public event getInstantPlaylistBasedOnTopArtistsCompletedEventHandler getInstantPlaylistBasedOnTopArtistsCompleted;
        
        /// <remarks/>
        public event getInstantPlaylistBasedOnTopAlbumsCompletedEventHandler getInstantPlaylistBasedOnTopAlbumsCompleted;
        
        /// <remarks/>
        public event getArtistByNameCompletedEventHandler getArtistByNameCompleted;
        
        /// <remarks/>
        public event getLiteArtistCompletedEventHandler getLiteArtistCompleted;
        
        /// <remarks/>
        public event getLiteArtistsCompletedEventHandler getLiteArtistsCompleted;
        
        /// <remarks/>
        public event getLiteAlbumCompletedEventHandler getLiteAlbumCompleted;
        
        /// <remarks/>
        public event getLiteAlbumsCompletedEventHandler getLiteAlbumsCompleted;
        
        /// <remarks/>
        public event getTrackByAlbumTrackNamesCompletedEventHandler getTrackByAlbumTrackNamesCompleted;
        
        /// <remarks/>
        public event getTrackByArtistTrackNamesCompletedEventHandler getTrackByArtistTrackNamesCompleted;
        
        /// <remarks/>
        public event getTrackByAlbumArtistTrackNamesCompletedEventHandler getTrackByAlbumArtistTrackNamesCompleted;
        
        /// <remarks/>
        public event getTrackByAlbumArtistNamesTrackIndexCompletedEventHandler getTrackByAlbumArtistNamesTrackIndexCompleted;
        
        /// <remarks/>
        public event getStationCompletedEventHandler getStationCompleted;
        
        /// <remarks/>
        public event getAllProgrammedStationsCompletedEventHandler getAllProgrammedStationsCompleted;
        
        /// <remarks/>
        public event getIndexOfAllProgrammedStationsCompletedEventHandler getIndexOfAllProgrammedStationsCompleted;
        
        /// <remarks/>
        public event getAllProgrammedStationsForGenreCompletedEventHandler getAllProgrammedStationsForGenreCompleted;
        
        /// <remarks/>
        public event getProgrammedStationsForGenreCompletedEventHandler getProgrammedStationsForGenreCompleted;
        
        /// <remarks/>
        public event getIndexOfAllProgrammedStationsForGenreCompletedEventHandler getIndexOfAllProgrammedStationsForGenreCompleted;
        
        /// <remarks/>
        public event getAllProgrammedStationsForGenresCompletedEventHandler getAllProgrammedStationsForGenresCompleted;
        
        /// <remarks/>
        public event getProgrammedStationsForGenresCompletedEventHandler getProgrammedStationsForGenresCompleted;
        
        /// <remarks/>
        public event getIndexOfAllProgrammedStationsForGenresCompletedEventHandler getIndexOfAllProgrammedStationsForGenresCompleted;
        
        /// <remarks/>
        public event getTracksForPlaylistCompletedEventHandler getTracksForPlaylistCompleted;
        
        /// <remarks/>
        public event getAllTracksForPlaylistCompletedEventHandler getAllTracksForPlaylistCompleted;
        
        /// <remarks/>
        public event getTopAlbumsForArtistCompletedEventHandler getTopAlbumsForArtistCompleted;
        
        /// <remarks/>
        public event getTopAlbumsForGenreCompletedEventHandler getTopAlbumsForGenreCompleted;
        
        /// <remarks/>
        public event getTopAlbumsCompletedEventHandler getTopAlbumsCompleted;
        
        /// <remarks/>
        public event getTopArtistsForGenreCompletedEventHandler getTopArtistsForGenreCompleted;
        
        /// <remarks/>
        public event getTopArtistsCompletedEventHandler getTopArtistsCompleted;
        
        /// <remarks/>
        public event getTopRadioStationsForGenreCompletedEventHandler getTopRadioStationsForGenreCompleted;
        
        /// <remarks/>
        public event getTopRadioStationsCompletedEventHandler getTopRadioStationsCompleted;
        
        /// <remarks/>
        public event getTopTracksForArtistCompletedEventHandler getTopTracksForArtistCompleted;
        
        /// <remarks/>
        public event getTopTracksForGenreCompletedEventHandler getTopTracksForGenreCompleted;
        
        /// <remarks/>
        public event getTopTracksCompletedEventHandler getTopTracksCompleted;
        
        /// <remarks/>
        public event getAllTopAlbumsForArtistCompletedEventHandler getAllTopAlbumsForArtistCompleted;
        
        /// <remarks/>
        public event getAllTopAlbumsForGenreCompletedEventHandler getAllTopAlbumsForGenreCompleted;
        
        /// <remarks/>
        public event getAllTopAlbumsCompletedEventHandler getAllTopAlbumsCompleted;
        
        /// <remarks/>
        public event getAllTopArtistsForGenreCompletedEventHandler getAllTopArtistsForGenreCompleted;
        
        /// <remarks/>
        public event getAllTopArtistsCompletedEventHandler getAllTopArtistsCompleted;
        
        /// <remarks/>
        public event getAllTopRadioStationsForGenreCompletedEventHandler getAllTopRadioStationsForGenreCompleted;
        
        /// <remarks/>
        public event getAllTopRadioStationsCompletedEventHandler getAllTopRadioStationsCompleted;
        
        /// <remarks/>
        public event getAllTopTracksForArtistCompletedEventHandler getAllTopTracksForArtistCompleted;
        
        /// <remarks/>
        public event getAllTopTracksForGenreCompletedEventHandler getAllTopTracksForGenreCompleted;
        
        /// <remarks/>
        public event getAllTopTracksCompletedEventHandler getAllTopTracksCompleted;
        
        /// <remarks/>
        public event getPlaylistCategoriesCompletedEventHandler getPlaylistCategoriesCompleted;
        
        /// <remarks/>
        public event getTopPlaylistsForPlaylistCategoryCompletedEventHandler getTopPlaylistsForPlaylistCategoryCompleted;
        
        /// <remarks/>
        public event getAllTopPlaylistsForPlaylistCategoryCompletedEventHandler getAllTopPlaylistsForPlaylistCategoryCompleted;
        
        /// <remarks/>
        public event getTopPlaylistsForGenreCompletedEventHandler getTopPlaylistsForGenreCompleted;
        
        /// <remarks/>
        public event getAllTopPlaylistsForGenreCompletedEventHandler getAllTopPlaylistsForGenreCompleted;
        
        /// <remarks/>
        public event getTopPlaylistsForUserCompletedEventHandler getTopPlaylistsForUserCompleted;
        
        /// <remarks/>
        public event getAllTopPlaylistsForUserCompletedEventHandler getAllTopPlaylistsForUserCompleted;
        
        /// <remarks/>
        public event getTopPlaylistsCompletedEventHandler getTopPlaylistsCompleted;
        
        /// <remarks/>
        public event getAllTopPlaylistsCompletedEventHandler getAllTopPlaylistsCompleted;
        
        /// <remarks/>
        public event getPlaylistsJustAddedForUserCompletedEventHandler getPlaylistsJustAddedForUserCompleted;
        
        /// <remarks/>
        public event getAllPlaylistsJustAddedForUserCompletedEventHandler getAllPlaylistsJustAddedForUserCompleted;
        
        /// <remarks/>
        public event getPlaylistsJustAddedForGenreCompletedEventHandler getPlaylistsJustAddedForGenreCompleted;
        
        /// <remarks/>
        public event getAllPlaylistsJustAddedForGenreCompletedEventHandler getAllPlaylistsJustAddedForGenreCompleted;
        
        /// <remarks/>
        public event getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandler getPlaylistsJustAddedForPlaylistCategoryCompleted;
        
        /// <remarks/>
        public event getAllPlaylistsJustAddedForPlaylistCategoryCompletedEventHandler getAllPlaylistsJustAddedForPlaylistCategoryCompleted;
        
        /// <remarks/>
        public event getFeaturedPlaylistsCompletedEventHandler getFeaturedPlaylistsCompleted;
        
        /// <remarks/>
        public event getExclusiveAlbumsCompletedEventHandler getExclusiveAlbumsCompleted;
        
        /// <remarks/>
        public event getAllExclusiveAlbumsCompletedEventHandler getAllExclusiveAlbumsCompleted;
        
        /// <remarks/>
        public event getStaffPicksCompletedEventHandler getStaffPicksCompleted;
        
        /// <remarks/>
        public event getAllStaffPicksCompletedEventHandler getAllStaffPicksCompleted;
        
        /// <remarks/>
        public event getAlbumsJustAddedCompletedEventHandler getAlbumsJustAddedCompleted;
        
        /// <remarks/>
        public event getAllAlbumsJustAddedCompletedEventHandler getAllAlbumsJustAddedCompleted;
        
        /// <remarks/>
        public event getIndexOfAllAlbumsJustAddedCompletedEventHandler getIndexOfAllAlbumsJustAddedCompleted;
        
        /// <remarks/>
        public event getAlbumsJustAddedForGenreCompletedEventHandler getAlbumsJustAddedForGenreCompleted;
        
        /// <remarks/>
        public event getAllAlbumsJustAddedForGenreCompletedEventHandler getAllAlbumsJustAddedForGenreCompleted;
        
        /// <remarks/>
        public event getIndexOfAllAlbumsJustAddedForGenreCompletedEventHandler getIndexOfAllAlbumsJustAddedForGenreCompleted;
        
        /// <remarks/>
        public event getAllNewReleasesCompletedEventHandler getAllNewReleasesCompleted;
        
        /// <remarks/>
        public event getNewReleasesForGenreCompletedEventHandler getNewReleasesForGenreCompleted;
        
        /// <remarks/>
        public event getAllNewReleasesForGenreCompletedEventHandler getAllNewReleasesForGenreCompleted;
        
        /// <remarks/>
        public event getTracksForGenreSamplerCompletedEventHandler getTracksForGenreSamplerCompleted;
        
        /// <remarks/>
        public event getAllTracksForGenreSamplerCompletedEventHandler getAllTracksForGenreSamplerCompleted;
        
        /// <remarks/>
        public event getTracksForArtistSamplerCompletedEventHandler getTracksForArtistSamplerCompleted;
        
        /// <remarks/>
        public event getAllTracksForArtistSamplerCompletedEventHandler getAllTracksForArtistSamplerCompleted;
        
        /// <remarks/>
        public event getArtistsForGenreByPriorityCompletedEventHandler getArtistsForGenreByPriorityCompleted;
        
        /// <remarks/>
        public event getIndexOfArtistsForGenreByPriorityCompletedEventHandler getIndexOfArtistsForGenreByPriorityCompleted;
        
        /// <remarks/>
        public event getArtistsForNewReleasesCompletedEventHandler getArtistsForNewReleasesCompleted;
        
        /// <remarks/>
        public event getAllArtistsForNewReleasesCompletedEventHandler getAllArtistsForNewReleasesCompleted;
        
        /// <remarks/>
        public event getAllNewReleasesForArtistCompletedEventHandler getAllNewReleasesForArtistCompleted;
        
        /// <remarks/>
        public event getAffiliatedArtistsCompletedEventHandler getAffiliatedArtistsCompleted;
        
        /// <remarks/>
        public event getAffiliatedArtists1CompletedEventHandler getAffiliatedArtists1Completed;
        
        /// <remarks/>
        public event getArtistsForStaffPicksCompletedEventHandler getArtistsForStaffPicksCompleted;
        
        /// <remarks/>
        public event getAllArtistsForStaffPicksCompletedEventHandler getAllArtistsForStaffPicksCompleted;
        
        /// <remarks/>
        public event getAllStaffPicksForArtistCompletedEventHandler getAllStaffPicksForArtistCompleted;
        
        /// <remarks/>
        public event getAllKeyAlbumsForGenreCompletedEventHandler getAllKeyAlbumsForGenreCompleted;
        
        /// <remarks/>
        public event getKeyAlbumsForGenreCompletedEventHandler getKeyAlbumsForGenreCompleted;
        
        /// <remarks/>
        public event getAllStaffPicksForGenreCompletedEventHandler getAllStaffPicksForGenreCompleted;
        
        /// <remarks/>
        public event getStaffPicksForGenreCompletedEventHandler getStaffPicksForGenreCompleted;
        
        /// <remarks/>
        public event getAllKeyArtistsForGenreCompletedEventHandler getAllKeyArtistsForGenreCompleted;
        
        /// <remarks/>
        public event getKeyArtistsForGenreCompletedEventHandler getKeyArtistsForGenreCompleted;
        
        /// <remarks/>
        public event getImagesForArtistCompletedEventHandler getImagesForArtistCompleted;
        
        /// <remarks/>
        public event getImagesForAlbumCompletedEventHandler getImagesForAlbumCompleted;
        
        /// <remarks/>
        public event getAllDynamicPlaylistsCompletedEventHandler getAllDynamicPlaylistsCompleted;
        
        /// <remarks/>
        public event getDynamicPlaylistsCompletedEventHandler getDynamicPlaylistsCompleted;
        
        /// <remarks/>
        public event getIndexOfAllDynamicPlaylistsCompletedEventHandler getIndexOfAllDynamicPlaylistsCompleted;
        
        /// <remarks/>
        public event getAllSimilarAlbumsForAlbumCompletedEventHandler getAllSimilarAlbumsForAlbumCompleted;
        
        /// <remarks/>
        public event getSimilarAlbumsForAlbumCompletedEventHandler getSimilarAlbumsForAlbumCompleted;
        
        /// <remarks/>
        public event getImageForArtistCompletedEventHandler getImageForArtistCompleted;
        
        /// <remarks/>
        public event getImageForArtist1CompletedEventHandler getImageForArtist1Completed;
        
        /// <remarks/>
        public event getImageForAlbumCompletedEventHandler getImageForAlbumCompleted;
        
        /// <remarks/>
        public event getImageForAlbum1CompletedEventHandler getImageForAlbum1Completed;
        
        /// <remarks/>
        public event getHotArtistsCompletedEventHandler getHotArtistsCompleted;
        
        /// <remarks/>
        public event getHotGenresCompletedEventHandler getHotGenresCompleted;
        
        /// <remarks/>
        public event getHotChannelsCompletedEventHandler getHotChannelsCompleted;

        /// <remarks/>
        public event getPrimaryGenreForArtistCompletedEventHandler getPrimaryGenreForArtistCompleted;
        
        /// <remarks/>
        public event getPrimaryGenreForAlbumCompletedEventHandler getPrimaryGenreForAlbumCompleted;
    }
}
