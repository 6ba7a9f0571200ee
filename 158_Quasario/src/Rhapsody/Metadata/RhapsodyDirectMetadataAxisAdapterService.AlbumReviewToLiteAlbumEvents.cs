#pragma warning disable 1591

namespace Quasario.Rhapsody.Metadata {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class RhapsodyDirectMetadataAxisAdapterService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The subscriber list for this event is kept in the field cw. The explicit accessors make
        /// subscribing and unsubscribing atomic without a lock. A delegate is immutable, so every
        /// change builds a new delegate and publishes it with one reference swap. Anything that
        /// reads cw sees either the whole old list or the whole new one.
        /// </summary>
        public event getAlbumReviewCompletedEventHandler getAlbumReviewCompleted {
            add {
                // Initial snapshot of cw. It may already be stale when it is used; the loop
                // detects that and retries rather than trusting it.
                getAlbumReviewCompletedEventHandler a = cw;
                getAlbumReviewCompletedEventHandler b;
                do {
                    // b is the value this attempt assumes cw still holds. It is both the base for
                    // the new list and the comparand for the swap.
                    b = a;
                    // Combine appends value's invocation list after b's. When b is null (no
                    // subscribers yet), the result is value itself. When value is null, the result
                    // is b, so subscribing null leaves the list as it was. The cast back to the
                    // handler type cannot fail, because both operands have that type.
                    getAlbumReviewCompletedEventHandler c = (getAlbumReviewCompletedEventHandler) System.Delegate.Combine(b, value);
                    // CompareExchange stores c in cw only if cw still holds b, and returns
                    // whatever cw held at that moment. The loop test casts a and b to object so
                    // that reference identity decides whether the swap happened, not the delegate
                    // == operator, which compares by target and method. Example: cw is [h1] and
                    // two threads add h2 and h3. A builds [h1,h2], but B swaps in [h1,h3] first.
                    // A's exchange returns [h1,h3], which is not b, so A retries from it and ends
                    // with [h1,h3,h2].
                    a = System.Threading.Interlocked.CompareExchange(ref cw, c, b);
                }
                while ((object) a != (object) b);
            }
            // Unsubscribing mirrors the add accessor: take a snapshot, compute the shorter list,
            // swap, and retry if cw changed in between.
            remove {
                getAlbumReviewCompletedEventHandler a = cw;
                getAlbumReviewCompletedEventHandler b;
                do {
                    b = a;
                    // Remove drops the last occurrence of value's invocation list from b. If value
                    // is null or not subscribed, the result is b unchanged. Removing the only
                    // handler yields null, so cw goes back to having no subscribers. A handler
                    // added twice needs two removals before it stops being called.
                    getAlbumReviewCompletedEventHandler c = (getAlbumReviewCompletedEventHandler) System.Delegate.Remove(b, value);
                    // This is the same swap-and-compare as in add. If another thread adds a
                    // handler between the read and this call, the exchange fails and the removal
                    // is recomputed against the newer list, so that added handler is kept.
                    a = System.Threading.Interlocked.CompareExchange(ref cw, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// This event uses the same lock-free pattern with the field cz. Because each event has its
        /// own field, heavy subscription traffic on one event never forces a retry on another.
        /// </summary>
        public event getNewReleasesCompletedEventHandler getNewReleasesCompleted {
            add {
                // Snapshot of cz; only the swap below decides whether it was still current.
                getNewReleasesCompletedEventHandler a = cz;
                getNewReleasesCompletedEventHandler b;
                do {
                    b = a;
                    // Combine appends value after the existing entries, so handlers run in the
                    // order they were subscribed when the combined delegate is invoked.
                    getNewReleasesCompletedEventHandler c = (getNewReleasesCompletedEventHandler) System.Delegate.Combine(b, value);
                    // When the swap fails, a receives the newer value of cz. That value becomes
                    // the base for the next attempt without another read.
                    a = System.Threading.Interlocked.CompareExchange(ref cz, c, b);
                }
                while ((object) a != (object) b);
            }
            // Removal from cz, with the same structure as the add accessor above.
            remove {
                getNewReleasesCompletedEventHandler a = cz;
                getNewReleasesCompletedEventHandler b;
                do {
                    b = a;
                    // When value is itself a multicast delegate, Remove looks for its whole
                    // invocation list as one contiguous run in b. If that run is not found,
                    // nothing is removed.
                    getNewReleasesCompletedEventHandler c = (getNewReleasesCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref cz, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// The subscriber list lives in da and is updated with the same compare-and-swap loop.
        /// </summary>
        public event getNewReleasesForArtistCompletedEventHandler getNewReleasesForArtistCompleted {
            add {
                getNewReleasesForArtistCompletedEventHandler a = da;
                getNewReleasesForArtistCompletedEventHandler b;
                do {
                    b = a;
                    getNewReleasesForArtistCompletedEventHandler c = (getNewReleasesForArtistCompletedEventHandler) System.Delegate.Combine(b, value);
                    // The loop has no retry limit. Each failed exchange means another thread's
                    // swap on da succeeded, so the threads as a group keep making progress.
                    a = System.Threading.Interlocked.CompareExchange(ref da, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getNewReleasesForArtistCompletedEventHandler a = da;
                getNewReleasesForArtistCompletedEventHandler b;
                do {
                    b = a;
                    // If da is null, Remove(null, value) returns null. The exchange then stores
                    // null over null and succeeds on the first pass.
                    getNewReleasesForArtistCompletedEventHandler c = (getNewReleasesForArtistCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref da, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// Subscriptions are kept in db, read and replaced only through the loop below.
        /// </summary>
        public event getStaffPicksForArtistCompletedEventHandler getStaffPicksForArtistCompleted {
            add {
                getStaffPicksForArtistCompletedEventHandler a = db;
                getStaffPicksForArtistCompletedEventHandler b;
                do {
                    b = a;
                    getStaffPicksForArtistCompletedEventHandler c = (getStaffPicksForArtistCompletedEventHandler) System.Delegate.Combine(b, value);
                    // CompareExchange compares references. If db holds a delegate equal in value
                    // to b but a different object, the swap still fails and the loop retries.
                    a = System.Threading.Interlocked.CompareExchange(ref db, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getStaffPicksForArtistCompletedEventHandler a = db;
                getStaffPicksForArtistCompletedEventHandler b;
                do {
                    b = a;
                    // Removing a handler that was never added to db changes nothing, but the
                    // accessor still makes one exchange before it exits.
                    getStaffPicksForArtistCompletedEventHandler c = (getStaffPicksForArtistCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref db, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// The subscriber list is held in dc and updated with the same atomic read, build and swap
        /// steps.
        /// </summary>
        public event getProgrammedStationsCompletedEventHandler getProgrammedStationsCompleted {
            add {
                getProgrammedStationsCompletedEventHandler a = dc;
                getProgrammedStationsCompletedEventHandler b;
                do {
                    b = a;
                    // c is built outside any lock. If the swap fails, this delegate is discarded
                    // and rebuilt from the newer list.
                    getProgrammedStationsCompletedEventHandler c = (getProgrammedStationsCompletedEventHandler) System.Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dc, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getProgrammedStationsCompletedEventHandler a = dc;
                getProgrammedStationsCompletedEventHandler b;
                do {
                    b = a;
                    // Removal from dc with Delegate.Remove; the handler type is unchanged, so the
                    // cast always succeeds.
                    getProgrammedStationsCompletedEventHandler c = (getProgrammedStationsCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dc, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// Subscriptions for this event are held in dd.
        /// </summary>
        public event getLiteTracksCompletedEventHandler getLiteTracksCompleted {
            add {
                getLiteTracksCompletedEventHandler a = dd;
                getLiteTracksCompletedEventHandler b;
                do {
                    b = a;
                    getLiteTracksCompletedEventHandler c = (getLiteTracksCompletedEventHandler) System.Delegate.Combine(b, value);
                    // One reference write publishes the entire new list. A reader of dd never sees
                    // a half-built invocation list.
                    a = System.Threading.Interlocked.CompareExchange(ref dd, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getLiteTracksCompletedEventHandler a = dd;
                getLiteTracksCompletedEventHandler b;
                do {
                    b = a;
                    // If two threads remove different handlers from dd at the same time, each one
                    // recomputes from the other's result, so both removals take effect.
                    getLiteTracksCompletedEventHandler c = (getLiteTracksCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dd, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// The handlers are kept in de. Its add and remove accessors use the same retry loop as the
        /// events above.
        /// </summary>
        public event getGalleryForArtistCompletedEventHandler getGalleryForArtistCompleted {
            add {
                getGalleryForArtistCompletedEventHandler a = de;
                getGalleryForArtistCompletedEventHandler b;
                do {
                    b = a;
                    // The first subscriber to de turns null into a single-entry delegate. Later
                    // subscribers extend that delegate into a multicast delegate.
                    getGalleryForArtistCompletedEventHandler c = (getGalleryForArtistCompletedEventHandler) System.Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref de, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getGalleryForArtistCompletedEventHandler a = de;
                getGalleryForArtistCompletedEventHandler b;
                do {
                    b = a;
                    // Remove produces a new delegate and leaves b untouched. Code still holding
                    // the old list in de keeps a complete, unchanged copy.
                    getGalleryForArtistCompletedEventHandler c = (getGalleryForArtistCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref de, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// The subscriber list is stored in df and changed only through compare-and-swap.
        /// </summary>
        public event getImagesForStationCompletedEventHandler getImagesForStationCompleted {
            add {
                getImagesForStationCompletedEventHandler a = df;
                getImagesForStationCompletedEventHandler b;
                do {
                    b = a;
                    // Adding the same handler to df twice stores two entries, so it is called
                    // twice per invocation.
                    getImagesForStationCompletedEventHandler c = (getImagesForStationCompletedEventHandler) System.Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref df, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getImagesForStationCompletedEventHandler a = df;
                getImagesForStationCompletedEventHandler b;
                do {
                    b = a;
                    getImagesForStationCompletedEventHandler c = (getImagesForStationCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref df, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// Subscriptions are kept in dg and follow the same lock-free update scheme.
        /// </summary>
        public event getLiteTrackCompletedEventHandler getLiteTrackCompleted {
            add {
                getLiteTrackCompletedEventHandler a = dg;
                getLiteTrackCompletedEventHandler b;
                do {
                    b = a;
                    getLiteTrackCompletedEventHandler c = (getLiteTrackCompletedEventHandler) System.Delegate.Combine(b, value);
                    // The exchange stores c only if dg still equals b by reference. Otherwise a
                    // carries the newer list into the next pass.
                    a = System.Threading.Interlocked.CompareExchange(ref dg, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getLiteTrackCompletedEventHandler a = dg;
                getLiteTrackCompletedEventHandler b;
                do {
                    b = a;
                    getLiteTrackCompletedEventHandler c = (getLiteTrackCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dg, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// The handlers are kept in dh and updated by the same atomic loop.
        /// </summary>
        public event getRightsDescriptionCompletedEventHandler getRightsDescriptionCompleted {
            add {
                getRightsDescriptionCompletedEventHandler a = dh;
                getRightsDescriptionCompletedEventHandler b;
                do {
                    b = a;
                    getRightsDescriptionCompletedEventHandler c = (getRightsDescriptionCompletedEventHandler) System.Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dh, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getRightsDescriptionCompletedEventHandler a = dh;
                getRightsDescriptionCompletedEventHandler b;
                do {
                    b = a;
                    // Removing from dh never throws when value is missing from the list; Remove
                    // simply returns b.
                    getRightsDescriptionCompletedEventHandler c = (getRightsDescriptionCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dh, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// The subscriber list lives in dj.
        /// </summary>
        public event getRightsFlagsKeyCompletedEventHandler getRightsFlagsKeyCompleted {
            add {
                getRightsFlagsKeyCompletedEventHandler a = dj;
                getRightsFlagsKeyCompletedEventHandler b;
                do {
                    b = a;
                    getRightsFlagsKeyCompletedEventHandler c = (getRightsFlagsKeyCompletedEventHandler) System.Delegate.Combine(b, value);
                    // A retry does not re-read dj directly; it starts from the value
                    // CompareExchange returned, which is what dj held at the failed swap.
                    a = System.Threading.Interlocked.CompareExchange(ref dj, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getRightsFlagsKeyCompletedEventHandler a = dj;
                getRightsFlagsKeyCompletedEventHandler b;
                do {
                    b = a;
                    getRightsFlagsKeyCompletedEventHandler c = (getRightsFlagsKeyCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dj, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// Subscriptions are stored in dk and changed with the same compare-and-swap loop.
        /// </summary>
        public event getImageCategoriesCompletedEventHandler getImageCategoriesCompleted {
            add {
                getImageCategoriesCompletedEventHandler a = dk;
                getImageCategoriesCompletedEventHandler b;
                do {
                    b = a;
                    // Combine leaves b unchanged; c is a separate delegate containing b's entries
                    // followed by value's.
                    getImageCategoriesCompletedEventHandler c = (getImageCategoriesCompletedEventHandler) System.Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dk, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getImageCategoriesCompletedEventHandler a = dk;
                getImageCategoriesCompletedEventHandler b;
                do {
                    b = a;
                    getImageCategoriesCompletedEventHandler c = (getImageCategoriesCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dk, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// The handlers are kept in dl and updated without a lock.
        /// </summary>
        public event getVersionStringCompletedEventHandler getVersionStringCompleted {
            add {
                getVersionStringCompletedEventHandler a = dl;
                getVersionStringCompletedEventHandler b;
                do {
                    b = a;
                    getVersionStringCompletedEventHandler c = (getVersionStringCompletedEventHandler) System.Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dl, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getVersionStringCompletedEventHandler a = dl;
                getVersionStringCompletedEventHandler b;
                do {
                    b = a;
                    // Delegate.Remove with a value that is in dl removes only its last occurrence.
                    // Earlier duplicates of the same handler stay subscribed.
                    getVersionStringCompletedEventHandler c = (getVersionStringCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dl, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// The subscriber list is stored in dm.
        /// </summary>
        public event getGenreCompletedEventHandler getGenreCompleted {
            add {
                getGenreCompletedEventHandler a = dm;
                getGenreCompletedEventHandler b;
                do {
                    b = a;
                    // The loop exits only after a pass in which dm still held b, so c is then the
                    // stored list.
                    getGenreCompletedEventHandler c = (getGenreCompletedEventHandler) System.Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dm, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getGenreCompletedEventHandler a = dm;
                getGenreCompletedEventHandler b;
                do {
                    b = a;
                    getGenreCompletedEventHandler c = (getGenreCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dm, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// Subscriptions are kept in dn and follow the same add and remove scheme as every other
        /// event here.
        /// </summary>
        public event getRootGenreCompletedEventHandler getRootGenreCompleted {
            add {
                getRootGenreCompletedEventHandler a = dn;
                getRootGenreCompletedEventHandler b;
                do {
                    b = a;
                    getRootGenreCompletedEventHandler c = (getRootGenreCompletedEventHandler) System.Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dn, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getRootGenreCompletedEventHandler a = dn;
                getRootGenreCompletedEventHandler b;
                do {
                    b = a;
                    // If the removal empties dn, c is null and the exchange stores null.
                    getRootGenreCompletedEventHandler c = (getRootGenreCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dn, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// The handlers are kept in dp and updated through the same retry loop.
        /// </summary>
        public event getInstantPlaylistBasedOnTracksCompletedEventHandler getInstantPlaylistBasedOnTracksCompleted {
            add {
                getInstantPlaylistBasedOnTracksCompletedEventHandler a = dp;
                getInstantPlaylistBasedOnTracksCompletedEventHandler b;
                do {
                    b = a;
                    // The combined list in dp keeps earlier subscribers first and value's entries
                    // after them.
                    getInstantPlaylistBasedOnTracksCompletedEventHandler c = (getInstantPlaylistBasedOnTracksCompletedEventHandler) System.Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dp, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getInstantPlaylistBasedOnTracksCompletedEventHandler a = dp;
                getInstantPlaylistBasedOnTracksCompletedEventHandler b;
                do {
                    b = a;
                    getInstantPlaylistBasedOnTracksCompletedEventHandler c = (getInstantPlaylistBasedOnTracksCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dp, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// The subscriber list for this event is held in dq, separate from the list in dp.
        /// </summary>
        public event getInstantPlaylistBasedOnTracks1CompletedEventHandler getInstantPlaylistBasedOnTracks1Completed {
            add {
                getInstantPlaylistBasedOnTracks1CompletedEventHandler a = dq;
                getInstantPlaylistBasedOnTracks1CompletedEventHandler b;
                do {
                    b = a;
                    getInstantPlaylistBasedOnTracks1CompletedEventHandler c = (getInstantPlaylistBasedOnTracks1CompletedEventHandler) System.Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dq, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getInstantPlaylistBasedOnTracks1CompletedEventHandler a = dq;
                getInstantPlaylistBasedOnTracks1CompletedEventHandler b;
                do {
                    b = a;
                    // Removal from dq is independent of dp; unsubscribing here never touches the
                    // other instant-playlist event.
                    getInstantPlaylistBasedOnTracks1CompletedEventHandler c = (getInstantPlaylistBasedOnTracks1CompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dq, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// Subscriptions are kept in dr and swapped in atomically.
        /// </summary>
        public event getInstantPlaylistBasedOnArtistsCompletedEventHandler getInstantPlaylistBasedOnArtistsCompleted {
            add {
                getInstantPlaylistBasedOnArtistsCompletedEventHandler a = dr;
                getInstantPlaylistBasedOnArtistsCompletedEventHandler b;
                do {
                    b = a;
                    // If value is null, c is the same reference as b. The exchange then stores the
                    // same reference and ends the loop with nothing changed.
                    getInstantPlaylistBasedOnArtistsCompletedEventHandler c = (getInstantPlaylistBasedOnArtistsCompletedEventHandler) System.Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dr, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getInstantPlaylistBasedOnArtistsCompletedEventHandler a = dr;
                getInstantPlaylistBasedOnArtistsCompletedEventHandler b;
                do {
                    b = a;
                    getInstantPlaylistBasedOnArtistsCompletedEventHandler c = (getInstantPlaylistBasedOnArtistsCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dr, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// The handlers are stored in ds, which is distinct from dr.
        /// </summary>
        public event getInstantPlaylistBasedOnArtists1CompletedEventHandler getInstantPlaylistBasedOnArtists1Completed {
            add {
                getInstantPlaylistBasedOnArtists1CompletedEventHandler a = ds;
                getInstantPlaylistBasedOnArtists1CompletedEventHandler b;
                do {
                    b = a;
                    getInstantPlaylistBasedOnArtists1CompletedEventHandler c = (getInstantPlaylistBasedOnArtists1CompletedEventHandler) System.Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref ds, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getInstantPlaylistBasedOnArtists1CompletedEventHandler a = ds;
                getInstantPlaylistBasedOnArtists1CompletedEventHandler b;
                do {
                    b = a;
                    // Removing from ds uses the same compare, retry and recompute steps as the
                    // other remove accessors.
                    getInstantPlaylistBasedOnArtists1CompletedEventHandler c = (getInstantPlaylistBasedOnArtists1CompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref ds, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// The subscriber list lives in dt.
        /// </summary>
        public event getInstantPlaylistBasedOnTopTracksCompletedEventHandler getInstantPlaylistBasedOnTopTracksCompleted {
            add {
                getInstantPlaylistBasedOnTopTracksCompletedEventHandler a = dt;
                getInstantPlaylistBasedOnTopTracksCompletedEventHandler b;
                do {
                    b = a;
                    getInstantPlaylistBasedOnTopTracksCompletedEventHandler c = (getInstantPlaylistBasedOnTopTracksCompletedEventHandler) System.Delegate.Combine(b, value);
                    // Under contention on dt, the loop may run several times, but each pass is a
                    // short combine and one atomic exchange.
                    a = System.Threading.Interlocked.CompareExchange(ref dt, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getInstantPlaylistBasedOnTopTracksCompletedEventHandler a = dt;
                getInstantPlaylistBasedOnTopTracksCompletedEventHandler b;
                do {
                    b = a;
                    getInstantPlaylistBasedOnTopTracksCompletedEventHandler c = (getInstantPlaylistBasedOnTopTracksCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dt, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// Subscriptions are kept in du and updated lock-free.
        /// </summary>
        public event getInstantPlaylistBasedOnTopArtistsCompletedEventHandler getInstantPlaylistBasedOnTopArtistsCompleted {
            add {
                getInstantPlaylistBasedOnTopArtistsCompletedEventHandler a = du;
                getInstantPlaylistBasedOnTopArtistsCompletedEventHandler b;
                do {
                    b = a;
                    getInstantPlaylistBasedOnTopArtistsCompletedEventHandler c = (getInstantPlaylistBasedOnTopArtistsCompletedEventHandler) System.Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref du, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getInstantPlaylistBasedOnTopArtistsCompletedEventHandler a = du;
                getInstantPlaylistBasedOnTopArtistsCompletedEventHandler b;
                do {
                    b = a;
                    // When value's entries are not found in du, c equals b and the accessor leaves
                    // the list as it was.
                    getInstantPlaylistBasedOnTopArtistsCompletedEventHandler c = (getInstantPlaylistBasedOnTopArtistsCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref du, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// The handlers are stored in dv with the same compare-and-swap accessors.
        /// </summary>
        public event getInstantPlaylistBasedOnTopAlbumsCompletedEventHandler getInstantPlaylistBasedOnTopAlbumsCompleted {
            add {
                getInstantPlaylistBasedOnTopAlbumsCompletedEventHandler a = dv;
                getInstantPlaylistBasedOnTopAlbumsCompletedEventHandler b;
                do {
                    b = a;
                    // The cast is needed because Combine returns the base Delegate type, while dv
                    // has the specific handler type.
                    getInstantPlaylistBasedOnTopAlbumsCompletedEventHandler c = (getInstantPlaylistBasedOnTopAlbumsCompletedEventHandler) System.Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dv, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getInstantPlaylistBasedOnTopAlbumsCompletedEventHandler a = dv;
                getInstantPlaylistBasedOnTopAlbumsCompletedEventHandler b;
                do {
                    b = a;
                    getInstantPlaylistBasedOnTopAlbumsCompletedEventHandler c = (getInstantPlaylistBasedOnTopAlbumsCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dv, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// The subscriber list is held in dw.
        /// </summary>
        public event getArtistByNameCompletedEventHandler getArtistByNameCompleted {
            add {
                getArtistByNameCompletedEventHandler a = dw;
                getArtistByNameCompletedEventHandler b;
                do {
                    b = a;
                    getArtistByNameCompletedEventHandler c = (getArtistByNameCompletedEventHandler) System.Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dw, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getArtistByNameCompletedEventHandler a = dw;
                getArtistByNameCompletedEventHandler b;
                do {
                    b = a;
                    // Removal from dw recomputes against whatever list it finds until its swap
                    // succeeds.
                    getArtistByNameCompletedEventHandler c = (getArtistByNameCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dw, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// Subscriptions are kept in dx and updated atomically.
        /// </summary>
        public event getLiteArtistCompletedEventHandler getLiteArtistCompleted {
            add {
                getLiteArtistCompletedEventHandler a = dx;
                getLiteArtistCompletedEventHandler b;
                do {
                    b = a;
                    // Combining onto an empty dx returns value itself, so the first subscriber is
                    // stored as given.
                    getLiteArtistCompletedEventHandler c = (getLiteArtistCompletedEventHandler) System.Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dx, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getLiteArtistCompletedEventHandler a = dx;
                getLiteArtistCompletedEventHandler b;
                do {
                    b = a;
                    getLiteArtistCompletedEventHandler c = (getLiteArtistCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dx, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// The handlers are stored in dy with the same retry loop.
        /// </summary>
        public event getLiteArtistsCompletedEventHandler getLiteArtistsCompleted {
            add {
                getLiteArtistsCompletedEventHandler a = dy;
                getLiteArtistsCompletedEventHandler b;
                do {
                    b = a;
                    getLiteArtistsCompletedEventHandler c = (getLiteArtistsCompletedEventHandler) System.Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dy, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getLiteArtistsCompletedEventHandler a = dy;
                getLiteArtistsCompletedEventHandler b;
                do {
                    b = a;
                    // If another thread adds a handler to dy during this removal, the exchange
                    // fails, and the next pass removes value from the list that already includes
                    // that handler.
                    getLiteArtistsCompletedEventHandler c = (getLiteArtistsCompletedEventHandler) System.Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dy, c, b);
                }
                while ((object) a != (object) b);
            }
        }
        
        /// <summary>
        /// The subscriber list for the last event here is kept in dz.
        /// </summary>
        public event getLiteAlbumCompletedEventHandler getLiteAlbumCompleted {
            add {
                getLiteAlbumCompletedEventHandler a = dz;
                getLiteAlbumCompletedEventHandler b;
                do {
                    b = a;
                    // dz is updated by combining value onto the snapshot and swapping the result
                    // in.
                    getLiteAlbumCompletedEventHandler c = (getLiteAlbumCompletedEventHandler) System.Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref dz, c, b);
                }
                while ((object) a != (object) b);
            }
            remove {
                getLiteAlbumCompletedEventHandler a = dz;
                getLiteAlbumCompletedEventHandler b;
                do {
                    b = a;
                    getLiteAlbumCompletedEventHandler c = (getLiteAlbumCompletedEventHandler) System.Delegate.Remove(b, value);
                    // Removal from dz completes only when the exchange sees b still in place, the
                    // same exit test used by every accessor in this class.
                    a = System.Threading.Interlocked.CompareExchange(ref dz, c, b);
                }
                while ((object) a != (object) b);
            }
        }
    }
}

#pragma warning restore 1591
