namespace Quasario.Rhapsody.Metadata {
    using System.Diagnostics;
    using System.Web.Services;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="RhapsodyDirectMetadataSoapBinding", Namespace="urn:rhapsodydirectmetadata")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(AlphaIndexPosition))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(AlbumReviewMetadata))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(LitePlaylistMetadata))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Sublist))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ImageSetMetadata))]
    public partial class RhapsodyDirectMetadataAxisAdapterService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public event getAffiliatedArtists1CompletedEventHandler getAffiliatedArtists1Completed {
            add { gx += value; }
            remove { gx -= value; }
        }
        
        public event getArtistsForStaffPicksCompletedEventHandler getArtistsForStaffPicksCompleted {
            add { gy += value; }
            remove { gy -= value; }
        }
        
        public event getAllArtistsForStaffPicksCompletedEventHandler getAllArtistsForStaffPicksCompleted {
            add { gz += value; }
            remove { gz -= value; }
        }
        
        public event getAllStaffPicksForArtistCompletedEventHandler getAllStaffPicksForArtistCompleted {
            add { ha += value; }
            remove { ha -= value; }
        }
        
        public event getAllKeyAlbumsForGenreCompletedEventHandler getAllKeyAlbumsForGenreCompleted {
            add { hb += value; }
            remove { hb -= value; }
        }
        
        public event getKeyAlbumsForGenreCompletedEventHandler getKeyAlbumsForGenreCompleted {
            add { hc += value; }
            remove { hc -= value; }
        }
        
        public event getAllStaffPicksForGenreCompletedEventHandler getAllStaffPicksForGenreCompleted {
            add { hd += value; }
            remove { hd -= value; }
        }
        
        public event getStaffPicksForGenreCompletedEventHandler getStaffPicksForGenreCompleted {
            add { he += value; }
            remove { he -= value; }
        }
        
        public event getAllKeyArtistsForGenreCompletedEventHandler getAllKeyArtistsForGenreCompleted {
            add { hf += value; }
            remove { hf -= value; }
        }
        
        public event getKeyArtistsForGenreCompletedEventHandler getKeyArtistsForGenreCompleted {
            add { hg += value; }
            remove { hg -= value; }
        }
        
        public event getImagesForArtistCompletedEventHandler getImagesForArtistCompleted {
            add { hh += value; }
            remove { hh -= value; }
        }
        
        public event getImagesForAlbumCompletedEventHandler getImagesForAlbumCompleted {
            add { hi += value; }
            remove { hi -= value; }
        }
        
        public event getAllDynamicPlaylistsCompletedEventHandler getAllDynamicPlaylistsCompleted {
            add { hj += value; }
            remove { hj -= value; }
        }
        
        public event getDynamicPlaylistsCompletedEventHandler getDynamicPlaylistsCompleted {
            add { hk += value; }
            remove { hk -= value; }
        }
        
        public event getIndexOfAllDynamicPlaylistsCompletedEventHandler getIndexOfAllDynamicPlaylistsCompleted {
            add { hl += value; }
            remove { hl -= value; }
        }
        
        public event getAllSimilarAlbumsForAlbumCompletedEventHandler getAllSimilarAlbumsForAlbumCompleted {
            add { hm += value; }
            remove { hm -= value; }
        }
        
        public event getSimilarAlbumsForAlbumCompletedEventHandler getSimilarAlbumsForAlbumCompleted {
            add { hn += value; }
            remove { hn -= value; }
        }
        
        public event getImageForArtistCompletedEventHandler getImageForArtistCompleted {
            add { ho += value; }
            remove { ho -= value; }
        }
        
        public event getImageForArtist1CompletedEventHandler getImageForArtist1Completed {
            add { hp += value; }
            remove { hp -= value; }
        }
        
        public event getImageForAlbumCompletedEventHandler getImageForAlbumCompleted {
            add { hq += value; }
            remove { hq -= value; }
        }
        
        public event getImageForAlbum1CompletedEventHandler getImageForAlbum1Completed {
            add { hr += value; }
            remove { hr -= value; }
        }
        
        public event getHotArtistsCompletedEventHandler getHotArtistsCompleted {
            add { hs += value; }
            remove { hs -= value; }
        }
        
        public event getHotGenresCompletedEventHandler getHotGenresCompleted {
            add { ht += value; }
            remove { ht -= value; }
        }
        
        public event getHotChannelsCompletedEventHandler getHotChannelsCompleted {
            add { hu += value; }
            remove { hu -= value; }
        }
        
        public event getPrimaryGenreForArtistCompletedEventHandler getPrimaryGenreForArtistCompleted {
            add { hv += value; }
            remove { hv -= value; }
        }
        
        public event getPrimaryGenreForAlbumCompletedEventHandler getPrimaryGenreForAlbumCompleted {
            add { hw += value; }
            remove { hw -= value; }
        }
    }
}
