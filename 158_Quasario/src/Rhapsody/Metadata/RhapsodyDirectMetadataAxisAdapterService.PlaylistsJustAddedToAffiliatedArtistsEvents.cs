/*
 * Adds 25 public events to a SOAP HTTP client class, each with explicit add and remove accessors
 * over its own delegate field. Subscribing to an event combines the handler into that event's
 * field, and unsubscribing takes it out again. No two events here use the same field, so their
 * subscriber lists stay independent. The accessors do nothing beyond this bookkeeping.
 */
using System.Web.Services;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Web.Services.Protocols;


namespace Quasario.Rhapsody.Metadata {
	public partial class RhapsodyDirectMetadataAxisAdapterService : System.Web.Services.Protocols.SoapHttpClientProtocol {
		
		public event getAllPlaylistsJustAddedForPlaylistCategoryCompletedEventHandler getAllPlaylistsJustAddedForPlaylistCategoryCompleted {
			// Delegate combination appends, so adding the same handler twice puts it in the
			// invocation list twice, and it runs twice whenever the field is invoked.
			add { fy += value; }
			// Subtraction removes only the last matching occurrence. Removing a handler that was
			// never added leaves the field unchanged, and removing the only handler sets the field
			// to null.
			remove { fy -= value; }
		}
		
		public event getFeaturedPlaylistsCompletedEventHandler getFeaturedPlaylistsCompleted {
			// Same pattern as the event above, but on a separate field, so handlers added here are
			// not seen by any other event in this class.
			add { fz += value; }
			remove { fz -= value; }
		}
		
		public event getExclusiveAlbumsCompletedEventHandler getExclusiveAlbumsCompleted {
			add { ga += value; }
			remove { ga -= value; }
		}
		
		public event getAllExclusiveAlbumsCompletedEventHandler getAllExclusiveAlbumsCompleted {
			add { gb += value; }
			remove { gb -= value; }
		}
		
		public event getStaffPicksCompletedEventHandler getStaffPicksCompleted {
			add { gc += value; }
			remove { gc -= value; }
		}
		
		public event getAllStaffPicksCompletedEventHandler getAllStaffPicksCompleted {
			add { gd += value; }
			remove { gd -= value; }
		}
		
		public event getAlbumsJustAddedCompletedEventHandler getAlbumsJustAddedCompleted {
			add { ge += value; }
			remove { ge -= value; }
		}
		
		public event getAllAlbumsJustAddedCompletedEventHandler getAllAlbumsJustAddedCompleted {
			add { gf += value; }
			remove { gf -= value; }
		}
		
		public event getIndexOfAllAlbumsJustAddedCompletedEventHandler getIndexOfAllAlbumsJustAddedCompleted {
			// Add and remove must name the same field; if they named different fields,
			// unsubscribing would leave the handler attached.
			add { gg += value; }
			remove { gg -= value; }
		}
		
		public event getAlbumsJustAddedForGenreCompletedEventHandler getAlbumsJustAddedForGenreCompleted {
			add { gh += value; }
			remove { gh -= value; }
		}
		
		public event getAllAlbumsJustAddedForGenreCompletedEventHandler getAllAlbumsJustAddedForGenreCompleted {
			add { gi += value; }
			remove { gi -= value; }
		}
		
		public event getIndexOfAllAlbumsJustAddedForGenreCompletedEventHandler getIndexOfAllAlbumsJustAddedForGenreCompleted {
			add { gj += value; }
			remove { gj -= value; }
		}
		
		public event getAllNewReleasesCompletedEventHandler getAllNewReleasesCompleted {
			add { gk += value; }
			remove { gk -= value; }
		}
		
		public event getNewReleasesForGenreCompletedEventHandler getNewReleasesForGenreCompleted {
			add { gl += value; }
			remove { gl -= value; }
		}
		
		public event getAllNewReleasesForGenreCompletedEventHandler getAllNewReleasesForGenreCompleted {
			add { gm += value; }
			remove { gm -= value; }
		}
		
		public event getTracksForGenreSamplerCompletedEventHandler getTracksForGenreSamplerCompleted {
			// Each sampler event keeps its own subscriber list, as every other event here does, so
			// subscribing to one does not subscribe to the other.
			add { gn += value; }
			remove { gn -= value; }
		}
		
		public event getAllTracksForGenreSamplerCompletedEventHandler getAllTracksForGenreSamplerCompleted {
			add { go += value; }
			remove { go -= value; }
		}
		
		public event getTracksForArtistSamplerCompletedEventHandler getTracksForArtistSamplerCompleted {
			add { gp += value; }
			remove { gp -= value; }
		}
		
		public event getAllTracksForArtistSamplerCompletedEventHandler getAllTracksForArtistSamplerCompleted {
			add { gq += value; }
			remove { gq -= value; }
		}
		
		public event getArtistsForGenreByPriorityCompletedEventHandler getArtistsForGenreByPriorityCompleted {
			add { gr += value; }
			remove { gr -= value; }
		}
		
		public event getIndexOfArtistsForGenreByPriorityCompletedEventHandler getIndexOfArtistsForGenreByPriorityCompleted {
			add { gs += value; }
			remove { gs -= value; }
		}
		
		public event getArtistsForNewReleasesCompletedEventHandler getArtistsForNewReleasesCompleted {
			add { gt += value; }
			remove { gt -= value; }
		}
		
		public event getAllArtistsForNewReleasesCompletedEventHandler getAllArtistsForNewReleasesCompleted {
			add { gu += value; }
			remove { gu -= value; }
		}
		
		public event getAllNewReleasesForArtistCompletedEventHandler getAllNewReleasesForArtistCompleted {
			add { gv += value; }
			remove { gv -= value; }
		}
		
		/// <summary>
		/// Follows the same rules as the first event: duplicates stack, and removal drops the most
		/// recently added matching handler.
		/// </summary>
		public event getAffiliatedArtistsCompletedEventHandler getAffiliatedArtistsCompleted {
			add { gw += value; }
			remove { gw -= value; }
		}
	}
}
