/*
 * Stores and updates, without a lock, the subscriber lists of 25 completion events on a class
 * derived from SoapHttpClientProtocol. Each add accessor builds a new list with Delegate.Combine,
 * and each remove accessor builds one with Delegate.Remove. The new list is then published into
 * the event's own backing field with Interlocked.CompareExchange. If another thread changed that
 * field after it was read, the exchange stores nothing and hands back the newer value, and the
 * loop rebuilds the list from it until one exchange lands. No two events share a field: every add
 * and remove pair reads and writes only the one field named in its own body.
 */
namespace Quasario.Rhapsody.Metadata {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class RhapsodyDirectMetadataAxisAdapterService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Subscribers to this event are held as a single multicast delegate in ez. Delegates are
        /// immutable, so adding or removing never edits the stored list in place; a new list is
        /// swapped in instead.
        /// </summary>
        public event getTopTracksCompletedEventHandler getTopTracksCompleted {
            // Appends value to the end of the list, so invoking the stored delegate calls handlers
            // in subscription order: adding A and then B gives the list A, B.
            add {
                // A plain read is enough here. If it is stale, the compare-exchange below finds a
                // different current value, and the loop just runs one more time.
                getTopTracksCompletedEventHandler getTopTracksCompletedEventCallbackHandler = this.ez;
                // Holds the list that the new list is built from. The exchange succeeds only if ez
                // still refers to exactly this object.
                getTopTracksCompletedEventHandler getTopTracksCompletedEventHandlerBeforeChange;
                do {
                    // Each pass starts from the newest value known. After a failed exchange, that
                    // is the value CompareExchange returned rather than the first read.
                    getTopTracksCompletedEventHandlerBeforeChange = getTopTracksCompletedEventCallbackHandler;
                    // Combine returns a new delegate and leaves the snapshot untouched, so code
                    // already holding the old list keeps seeing the old handlers.
                    getTopTracksCompletedEventHandler getTopTracksCompletedEventHandlerWithChange = ((getTopTracksCompletedEventHandler)(System.Delegate.Combine(getTopTracksCompletedEventHandlerBeforeChange, value)));
                    // Stores the new list only if ez still holds the snapshot. In every case it
                    // returns what ez held just before the call, and the loop condition checks
                    // that value.
                    getTopTracksCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getTopTracksCompletedEventHandler>(ref this.ez, getTopTracksCompletedEventHandlerWithChange, getTopTracksCompletedEventHandlerBeforeChange);
                }
                while ((object)getTopTracksCompletedEventCallbackHandler != (object)getTopTracksCompletedEventHandlerBeforeChange);
            }
            // Works like the add accessor but uses Delegate.Remove; the same read, build and
            // compare-exchange loop stops two concurrent removals from overwriting each other.
            remove {
                getTopTracksCompletedEventHandler getTopTracksCompletedEventCallbackHandler = this.ez;
                getTopTracksCompletedEventHandler getTopTracksCompletedEventHandlerBeforeChange;
                do {
                    getTopTracksCompletedEventHandlerBeforeChange = getTopTracksCompletedEventCallbackHandler;
                    // Remove drops the last occurrence of value from the snapshot. If value is not
                    // in the list, the same list comes back, and the exchange writes that
                    // reference over itself.
                    getTopTracksCompletedEventHandler getTopTracksCompletedEventHandlerWithChange = ((getTopTracksCompletedEventHandler)(System.Delegate.Remove(getTopTracksCompletedEventHandlerBeforeChange, value)));
                    // If this exchange loses a race, the removal is recomputed on the newer list,
                    // so a handler another thread added in the meantime survives.
                    getTopTracksCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getTopTracksCompletedEventHandler>(ref this.ez, getTopTracksCompletedEventHandlerWithChange, getTopTracksCompletedEventHandlerBeforeChange);
                }
                while ((object)getTopTracksCompletedEventCallbackHandler != (object)getTopTracksCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Follows the same lock-free pattern, backed by fa. Once its last handler has been
        /// removed, fa holds null.
        /// </summary>
        public event getAllTopAlbumsForArtistCompletedEventHandler getAllTopAlbumsForArtistCompleted {
            // Adding a null value changes nothing: Combine(x, null) gives back x, so the exchange
            // stores the reference fa already held.
            add {
                // This read can be null before the first subscription. Combine(null, value) then
                // returns value itself, which becomes the whole list.
                getAllTopAlbumsForArtistCompletedEventHandler getAllTopAlbumsForArtistCompletedEventCallbackHandler = this.fa;
                getAllTopAlbumsForArtistCompletedEventHandler getAllTopAlbumsForArtistCompletedEventHandlerBeforeChange;
                do {
                    getAllTopAlbumsForArtistCompletedEventHandlerBeforeChange = getAllTopAlbumsForArtistCompletedEventCallbackHandler;
                    // The cast back from Delegate cannot fail, because both operands are of this
                    // handler type, or null, and Combine keeps that type.
                    getAllTopAlbumsForArtistCompletedEventHandler getAllTopAlbumsForArtistCompletedEventHandlerWithChange = ((getAllTopAlbumsForArtistCompletedEventHandler)(System.Delegate.Combine(getAllTopAlbumsForArtistCompletedEventHandlerBeforeChange, value)));
                    // Worked race: fa holds A; thread T1 builds A, B while thread T2 stores A, C
                    // first. T1's exchange then returns A, C, which is not A, so T1 retries and
                    // stores A, C, B.
                    getAllTopAlbumsForArtistCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopAlbumsForArtistCompletedEventHandler>(ref this.fa, getAllTopAlbumsForArtistCompletedEventHandlerWithChange, getAllTopAlbumsForArtistCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopAlbumsForArtistCompletedEventCallbackHandler != (object)getAllTopAlbumsForArtistCompletedEventHandlerBeforeChange);
            }
            // Removing null returns the snapshot unchanged, and so does removing anything from a
            // null list. The loop then ends after one pass without changing fa.
            remove {
                getAllTopAlbumsForArtistCompletedEventHandler getAllTopAlbumsForArtistCompletedEventCallbackHandler = this.fa;
                getAllTopAlbumsForArtistCompletedEventHandler getAllTopAlbumsForArtistCompletedEventHandlerBeforeChange;
                do {
                    getAllTopAlbumsForArtistCompletedEventHandlerBeforeChange = getAllTopAlbumsForArtistCompletedEventCallbackHandler;
                    // When value is the only handler left, Remove returns null, so fa goes back to
                    // null and not to an empty delegate.
                    getAllTopAlbumsForArtistCompletedEventHandler getAllTopAlbumsForArtistCompletedEventHandlerWithChange = ((getAllTopAlbumsForArtistCompletedEventHandler)(System.Delegate.Remove(getAllTopAlbumsForArtistCompletedEventHandlerBeforeChange, value)));
                    getAllTopAlbumsForArtistCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopAlbumsForArtistCompletedEventHandler>(ref this.fa, getAllTopAlbumsForArtistCompletedEventHandlerWithChange, getAllTopAlbumsForArtistCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopAlbumsForArtistCompletedEventCallbackHandler != (object)getAllTopAlbumsForArtistCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fb. Nothing here stops the same handler from being subscribed more than once.
        /// </summary>
        public event getAllTopAlbumsForGenreCompletedEventHandler getAllTopAlbumsForGenreCompleted {
            // Subscribing handler H twice stores H, H, and one invocation of that list then runs H
            // twice.
            add {
                getAllTopAlbumsForGenreCompletedEventHandler getAllTopAlbumsForGenreCompletedEventCallbackHandler = this.fb;
                getAllTopAlbumsForGenreCompletedEventHandler getAllTopAlbumsForGenreCompletedEventHandlerBeforeChange;
                do {
                    getAllTopAlbumsForGenreCompletedEventHandlerBeforeChange = getAllTopAlbumsForGenreCompletedEventCallbackHandler;
                    // A duplicate is appended like any other handler; Combine does not check
                    // whether value is already in the list.
                    getAllTopAlbumsForGenreCompletedEventHandler getAllTopAlbumsForGenreCompletedEventHandlerWithChange = ((getAllTopAlbumsForGenreCompletedEventHandler)(System.Delegate.Combine(getAllTopAlbumsForGenreCompletedEventHandlerBeforeChange, value)));
                    getAllTopAlbumsForGenreCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopAlbumsForGenreCompletedEventHandler>(ref this.fb, getAllTopAlbumsForGenreCompletedEventHandlerWithChange, getAllTopAlbumsForGenreCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopAlbumsForGenreCompletedEventCallbackHandler != (object)getAllTopAlbumsForGenreCompletedEventHandlerBeforeChange);
            }
            // Each removal takes out only one copy. With H, X, H stored, removing H leaves H, X,
            // because the last match is the one dropped.
            remove {
                getAllTopAlbumsForGenreCompletedEventHandler getAllTopAlbumsForGenreCompletedEventCallbackHandler = this.fb;
                getAllTopAlbumsForGenreCompletedEventHandler getAllTopAlbumsForGenreCompletedEventHandlerBeforeChange;
                do {
                    getAllTopAlbumsForGenreCompletedEventHandlerBeforeChange = getAllTopAlbumsForGenreCompletedEventCallbackHandler;
                    // To clear every copy of a handler, remove has to be called once per
                    // subscription; a single call leaves the other copies in fb.
                    getAllTopAlbumsForGenreCompletedEventHandler getAllTopAlbumsForGenreCompletedEventHandlerWithChange = ((getAllTopAlbumsForGenreCompletedEventHandler)(System.Delegate.Remove(getAllTopAlbumsForGenreCompletedEventHandlerBeforeChange, value)));
                    // The exchange compares references only, so two lists built separately with
                    // the same handlers still count as different.
                    getAllTopAlbumsForGenreCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopAlbumsForGenreCompletedEventHandler>(ref this.fb, getAllTopAlbumsForGenreCompletedEventHandlerWithChange, getAllTopAlbumsForGenreCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopAlbumsForGenreCompletedEventCallbackHandler != (object)getAllTopAlbumsForGenreCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fc, with add and remove written the same way as every other event in this
        /// class.
        /// </summary>
        public event getAllTopAlbumsCompletedEventHandler getAllTopAlbumsCompleted {
            // The do-while body runs at least once, so the change is attempted even when no other
            // thread touches fc.
            add {
                getAllTopAlbumsCompletedEventHandler getAllTopAlbumsCompletedEventCallbackHandler = this.fc;
                getAllTopAlbumsCompletedEventHandler getAllTopAlbumsCompletedEventHandlerBeforeChange;
                do {
                    getAllTopAlbumsCompletedEventHandlerBeforeChange = getAllTopAlbumsCompletedEventCallbackHandler;
                    getAllTopAlbumsCompletedEventHandler getAllTopAlbumsCompletedEventHandlerWithChange = ((getAllTopAlbumsCompletedEventHandler)(System.Delegate.Combine(getAllTopAlbumsCompletedEventHandlerBeforeChange, value)));
                    // If fc changed from A to B and back to A between the read and this exchange,
                    // the exchange still succeeds. That outcome is correct, because the stored
                    // list is then exactly the one the new list was built from.
                    getAllTopAlbumsCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopAlbumsCompletedEventHandler>(ref this.fc, getAllTopAlbumsCompletedEventHandlerWithChange, getAllTopAlbumsCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopAlbumsCompletedEventCallbackHandler != (object)getAllTopAlbumsCompletedEventHandlerBeforeChange);
            }
            // Removal uses the same retry loop on fc, so an add and a remove that overlap both
            // take effect in some order.
            remove {
                getAllTopAlbumsCompletedEventHandler getAllTopAlbumsCompletedEventCallbackHandler = this.fc;
                getAllTopAlbumsCompletedEventHandler getAllTopAlbumsCompletedEventHandlerBeforeChange;
                do {
                    getAllTopAlbumsCompletedEventHandlerBeforeChange = getAllTopAlbumsCompletedEventCallbackHandler;
                    // Remove, like Combine, returns a new list and leaves the snapshot as it was,
                    // so a failed pass leaves nothing behind to undo.
                    getAllTopAlbumsCompletedEventHandler getAllTopAlbumsCompletedEventHandlerWithChange = ((getAllTopAlbumsCompletedEventHandler)(System.Delegate.Remove(getAllTopAlbumsCompletedEventHandlerBeforeChange, value)));
                    getAllTopAlbumsCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopAlbumsCompletedEventHandler>(ref this.fc, getAllTopAlbumsCompletedEventHandlerWithChange, getAllTopAlbumsCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopAlbumsCompletedEventCallbackHandler != (object)getAllTopAlbumsCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fd. The accessors only change which list fd refers to.
        /// </summary>
        public event getAllTopArtistsForGenreCompletedEventHandler getAllTopArtistsForGenreCompleted {
            // A pass fails only when another thread has just stored a change to fd, so on every
            // failed pass some other thread has made progress.
            add {
                getAllTopArtistsForGenreCompletedEventHandler getAllTopArtistsForGenreCompletedEventCallbackHandler = this.fd;
                getAllTopArtistsForGenreCompletedEventHandler getAllTopArtistsForGenreCompletedEventHandlerBeforeChange;
                do {
                    getAllTopArtistsForGenreCompletedEventHandlerBeforeChange = getAllTopArtistsForGenreCompletedEventCallbackHandler;
                    // Rebuilt on every pass, because the previous attempt was based on a list that
                    // fd no longer holds.
                    getAllTopArtistsForGenreCompletedEventHandler getAllTopArtistsForGenreCompletedEventHandlerWithChange = ((getAllTopArtistsForGenreCompletedEventHandler)(System.Delegate.Combine(getAllTopArtistsForGenreCompletedEventHandlerBeforeChange, value)));
                    // On success, the returned value equals the snapshot and the loop ends; the
                    // new list is then visible through fd.
                    getAllTopArtistsForGenreCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopArtistsForGenreCompletedEventHandler>(ref this.fd, getAllTopArtistsForGenreCompletedEventHandlerWithChange, getAllTopArtistsForGenreCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopArtistsForGenreCompletedEventCallbackHandler != (object)getAllTopArtistsForGenreCompletedEventHandlerBeforeChange);
            }
            // Removing a handler that was never added leaves fd as it was, and no exception is
            // raised for it.
            remove {
                getAllTopArtistsForGenreCompletedEventHandler getAllTopArtistsForGenreCompletedEventCallbackHandler = this.fd;
                getAllTopArtistsForGenreCompletedEventHandler getAllTopArtistsForGenreCompletedEventHandlerBeforeChange;
                do {
                    getAllTopArtistsForGenreCompletedEventHandlerBeforeChange = getAllTopArtistsForGenreCompletedEventCallbackHandler;
                    // The snapshot here may already be missing value if another thread removed it
                    // first; Remove then returns the snapshot and nothing more is taken out.
                    getAllTopArtistsForGenreCompletedEventHandler getAllTopArtistsForGenreCompletedEventHandlerWithChange = ((getAllTopArtistsForGenreCompletedEventHandler)(System.Delegate.Remove(getAllTopArtistsForGenreCompletedEventHandlerBeforeChange, value)));
                    getAllTopArtistsForGenreCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopArtistsForGenreCompletedEventHandler>(ref this.fd, getAllTopArtistsForGenreCompletedEventHandlerWithChange, getAllTopArtistsForGenreCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopArtistsForGenreCompletedEventCallbackHandler != (object)getAllTopArtistsForGenreCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fe. An invocation that reads fe gets one complete list: the list from before a
        /// change or from after it, never a half-built one.
        /// </summary>
        public event getAllTopArtistsCompletedEventHandler getAllTopArtistsCompleted {
            add {
                // The first read of fe is not protected; its correctness rests entirely on the
                // compare-exchange that follows.
                getAllTopArtistsCompletedEventHandler getAllTopArtistsCompletedEventCallbackHandler = this.fe;
                getAllTopArtistsCompletedEventHandler getAllTopArtistsCompletedEventHandlerBeforeChange;
                do {
                    getAllTopArtistsCompletedEventHandlerBeforeChange = getAllTopArtistsCompletedEventCallbackHandler;
                    // Combining two lists, for example A, B plus C, produces A, B, C as a new
                    // object, while fe still refers to A, B until the exchange.
                    getAllTopArtistsCompletedEventHandler getAllTopArtistsCompletedEventHandlerWithChange = ((getAllTopArtistsCompletedEventHandler)(System.Delegate.Combine(getAllTopArtistsCompletedEventHandlerBeforeChange, value)));
                    getAllTopArtistsCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopArtistsCompletedEventHandler>(ref this.fe, getAllTopArtistsCompletedEventHandlerWithChange, getAllTopArtistsCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopArtistsCompletedEventCallbackHandler != (object)getAllTopArtistsCompletedEventHandlerBeforeChange);
            }
            // Each remove accessor undoes one add: the value given here has to be the same
            // delegate, or an equal one, as the one that was added.
            remove {
                getAllTopArtistsCompletedEventHandler getAllTopArtistsCompletedEventCallbackHandler = this.fe;
                getAllTopArtistsCompletedEventHandler getAllTopArtistsCompletedEventHandlerBeforeChange;
                do {
                    getAllTopArtistsCompletedEventHandlerBeforeChange = getAllTopArtistsCompletedEventCallbackHandler;
                    // Example: fe holds A, B. Removing B leaves A alone, and removing A then
                    // leaves null, so code that invokes the list has to allow for null.
                    getAllTopArtistsCompletedEventHandler getAllTopArtistsCompletedEventHandlerWithChange = ((getAllTopArtistsCompletedEventHandler)(System.Delegate.Remove(getAllTopArtistsCompletedEventHandlerBeforeChange, value)));
                    // The exchange runs even when Remove returned the snapshot itself; writing the
                    // same reference leaves fe as it was.
                    getAllTopArtistsCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopArtistsCompletedEventHandler>(ref this.fe, getAllTopArtistsCompletedEventHandlerWithChange, getAllTopArtistsCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopArtistsCompletedEventCallbackHandler != (object)getAllTopArtistsCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by ff, using the same combine and compare-exchange loop as the events above.
        /// </summary>
        public event getAllTopRadioStationsForGenreCompletedEventHandler getAllTopRadioStationsForGenreCompleted {
            // Subscribing from several threads at once is handled by retrying. All the
            // subscriptions end up in ff, though their order depends on which exchange landed
            // first.
            add {
                getAllTopRadioStationsForGenreCompletedEventHandler getAllTopRadioStationsForGenreCompletedEventCallbackHandler = this.ff;
                getAllTopRadioStationsForGenreCompletedEventHandler getAllTopRadioStationsForGenreCompletedEventHandlerBeforeChange;
                do {
                    getAllTopRadioStationsForGenreCompletedEventHandlerBeforeChange = getAllTopRadioStationsForGenreCompletedEventCallbackHandler;
                    // The new list exists only in this local until the exchange publishes it; if
                    // the exchange fails, it is dropped and rebuilt.
                    getAllTopRadioStationsForGenreCompletedEventHandler getAllTopRadioStationsForGenreCompletedEventHandlerWithChange = ((getAllTopRadioStationsForGenreCompletedEventHandler)(System.Delegate.Combine(getAllTopRadioStationsForGenreCompletedEventHandlerBeforeChange, value)));
                    // The generic CompareExchange overload keeps the field, the new list and the
                    // comparand all typed as this handler, so no cast is needed on its result.
                    getAllTopRadioStationsForGenreCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopRadioStationsForGenreCompletedEventHandler>(ref this.ff, getAllTopRadioStationsForGenreCompletedEventHandlerWithChange, getAllTopRadioStationsForGenreCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopRadioStationsForGenreCompletedEventCallbackHandler != (object)getAllTopRadioStationsForGenreCompletedEventHandlerBeforeChange);
            }
            // Unsubscribing runs the same retry loop on ff. A concurrent subscription is never
            // lost, because a failed exchange forces the removal to be rebuilt from the newer
            // list.
            remove {
                getAllTopRadioStationsForGenreCompletedEventHandler getAllTopRadioStationsForGenreCompletedEventCallbackHandler = this.ff;
                getAllTopRadioStationsForGenreCompletedEventHandler getAllTopRadioStationsForGenreCompletedEventHandlerBeforeChange;
                do {
                    getAllTopRadioStationsForGenreCompletedEventHandlerBeforeChange = getAllTopRadioStationsForGenreCompletedEventCallbackHandler;
                    // Example: ff holds A, B, C. Removing B yields A, C, a new list; the old A, B,
                    // C stays intact for any code still holding it.
                    getAllTopRadioStationsForGenreCompletedEventHandler getAllTopRadioStationsForGenreCompletedEventHandlerWithChange = ((getAllTopRadioStationsForGenreCompletedEventHandler)(System.Delegate.Remove(getAllTopRadioStationsForGenreCompletedEventHandlerBeforeChange, value)));
                    getAllTopRadioStationsForGenreCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopRadioStationsForGenreCompletedEventHandler>(ref this.ff, getAllTopRadioStationsForGenreCompletedEventHandlerWithChange, getAllTopRadioStationsForGenreCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopRadioStationsForGenreCompletedEventCallbackHandler != (object)getAllTopRadioStationsForGenreCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fg. Like every event in this class, it stores its handlers in a field of its
        /// own.
        /// </summary>
        public event getAllTopRadioStationsCompletedEventHandler getAllTopRadioStationsCompleted {
            // After the loop ends, fg holds this thread's change, built on whatever the other
            // threads stored before it.
            add {
                getAllTopRadioStationsCompletedEventHandler getAllTopRadioStationsCompletedEventCallbackHandler = this.fg;
                getAllTopRadioStationsCompletedEventHandler getAllTopRadioStationsCompletedEventHandlerBeforeChange;
                do {
                    getAllTopRadioStationsCompletedEventHandlerBeforeChange = getAllTopRadioStationsCompletedEventCallbackHandler;
                    // Combine with a multicast value appends all of its handlers in their order,
                    // so adding A, B to X gives X, A, B.
                    getAllTopRadioStationsCompletedEventHandler getAllTopRadioStationsCompletedEventHandlerWithChange = ((getAllTopRadioStationsCompletedEventHandler)(System.Delegate.Combine(getAllTopRadioStationsCompletedEventHandlerBeforeChange, value)));
                    // The returned value is what fg held at the moment of the exchange, whether or
                    // not this thread's list was stored.
                    getAllTopRadioStationsCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopRadioStationsCompletedEventHandler>(ref this.fg, getAllTopRadioStationsCompletedEventHandlerWithChange, getAllTopRadioStationsCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopRadioStationsCompletedEventCallbackHandler != (object)getAllTopRadioStationsCompletedEventHandlerBeforeChange);
            }
            // Removal on fg never blocks; a thread waits only by repeating passes while others
            // keep changing the list.
            remove {
                getAllTopRadioStationsCompletedEventHandler getAllTopRadioStationsCompletedEventCallbackHandler = this.fg;
                getAllTopRadioStationsCompletedEventHandler getAllTopRadioStationsCompletedEventHandlerBeforeChange;
                do {
                    getAllTopRadioStationsCompletedEventHandlerBeforeChange = getAllTopRadioStationsCompletedEventCallbackHandler;
                    // A handler is matched by target and method, so a separately created delegate
                    // for the same method and object removes the earlier subscription.
                    getAllTopRadioStationsCompletedEventHandler getAllTopRadioStationsCompletedEventHandlerWithChange = ((getAllTopRadioStationsCompletedEventHandler)(System.Delegate.Remove(getAllTopRadioStationsCompletedEventHandlerBeforeChange, value)));
                    getAllTopRadioStationsCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopRadioStationsCompletedEventHandler>(ref this.fg, getAllTopRadioStationsCompletedEventHandlerWithChange, getAllTopRadioStationsCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopRadioStationsCompletedEventCallbackHandler != (object)getAllTopRadioStationsCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fh. The only shared state the accessors touch is that field.
        /// </summary>
        public event getAllTopTracksForArtistCompletedEventHandler getAllTopTracksForArtistCompleted {
            // Each pass performs one Combine and one exchange, so a pass costs about the same as
            // building the new list.
            add {
                getAllTopTracksForArtistCompletedEventHandler getAllTopTracksForArtistCompletedEventCallbackHandler = this.fh;
                getAllTopTracksForArtistCompletedEventHandler getAllTopTracksForArtistCompletedEventHandlerBeforeChange;
                do {
                    getAllTopTracksForArtistCompletedEventHandlerBeforeChange = getAllTopTracksForArtistCompletedEventCallbackHandler;
                    // If value is null and fh is null, Combine returns null and the exchange
                    // stores null again.
                    getAllTopTracksForArtistCompletedEventHandler getAllTopTracksForArtistCompletedEventHandlerWithChange = ((getAllTopTracksForArtistCompletedEventHandler)(System.Delegate.Combine(getAllTopTracksForArtistCompletedEventHandlerBeforeChange, value)));
                    // Succeeds only while fh still holds the snapshot taken at the top of this
                    // pass.
                    getAllTopTracksForArtistCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopTracksForArtistCompletedEventHandler>(ref this.fh, getAllTopTracksForArtistCompletedEventHandlerWithChange, getAllTopTracksForArtistCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopTracksForArtistCompletedEventCallbackHandler != (object)getAllTopTracksForArtistCompletedEventHandlerBeforeChange);
            }
            // Removing a multicast value works on whole runs of handlers, not on single handlers.
            remove {
                getAllTopTracksForArtistCompletedEventHandler getAllTopTracksForArtistCompletedEventCallbackHandler = this.fh;
                getAllTopTracksForArtistCompletedEventHandler getAllTopTracksForArtistCompletedEventHandlerBeforeChange;
                do {
                    getAllTopTracksForArtistCompletedEventHandlerBeforeChange = getAllTopTracksForArtistCompletedEventCallbackHandler;
                    // Example: removing A, B from X, A, B, Y gives X, Y; removing A, B from A, C,
                    // B removes nothing, because A and B do not stand next to each other in that
                    // order.
                    getAllTopTracksForArtistCompletedEventHandler getAllTopTracksForArtistCompletedEventHandlerWithChange = ((getAllTopTracksForArtistCompletedEventHandler)(System.Delegate.Remove(getAllTopTracksForArtistCompletedEventHandlerBeforeChange, value)));
                    getAllTopTracksForArtistCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopTracksForArtistCompletedEventHandler>(ref this.fh, getAllTopTracksForArtistCompletedEventHandlerWithChange, getAllTopTracksForArtistCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopTracksForArtistCompletedEventCallbackHandler != (object)getAllTopTracksForArtistCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fi. Changes to fi are published as whole new lists.
        /// </summary>
        public event getAllTopTracksForGenreCompletedEventHandler getAllTopTracksForGenreCompleted {
            // A thread that invokes the list while this add is running sees it with or without
            // value, depending on whether the exchange has happened yet.
            add {
                getAllTopTracksForGenreCompletedEventHandler getAllTopTracksForGenreCompletedEventCallbackHandler = this.fi;
                getAllTopTracksForGenreCompletedEventHandler getAllTopTracksForGenreCompletedEventHandlerBeforeChange;
                do {
                    getAllTopTracksForGenreCompletedEventHandlerBeforeChange = getAllTopTracksForGenreCompletedEventCallbackHandler;
                    // The snapshot can be any earlier result of an add or a remove; Combine only
                    // requires that it is of this handler type or null.
                    getAllTopTracksForGenreCompletedEventHandler getAllTopTracksForGenreCompletedEventHandlerWithChange = ((getAllTopTracksForGenreCompletedEventHandler)(System.Delegate.Combine(getAllTopTracksForGenreCompletedEventHandlerBeforeChange, value)));
                    // A losing thread does not overwrite fi; it gets the winner's list back and
                    // builds its change on top of it.
                    getAllTopTracksForGenreCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopTracksForGenreCompletedEventHandler>(ref this.fi, getAllTopTracksForGenreCompletedEventHandlerWithChange, getAllTopTracksForGenreCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopTracksForGenreCompletedEventCallbackHandler != (object)getAllTopTracksForGenreCompletedEventHandlerBeforeChange);
            }
            // The remove path has the same three steps on fi: read the field, build a list without
            // value, and publish it by compare-exchange.
            remove {
                getAllTopTracksForGenreCompletedEventHandler getAllTopTracksForGenreCompletedEventCallbackHandler = this.fi;
                getAllTopTracksForGenreCompletedEventHandler getAllTopTracksForGenreCompletedEventHandlerBeforeChange;
                do {
                    getAllTopTracksForGenreCompletedEventHandlerBeforeChange = getAllTopTracksForGenreCompletedEventCallbackHandler;
                    // Worked case: fi holds A; removing A gives null, and the exchange stores
                    // null, which leaves the event with no subscribers.
                    getAllTopTracksForGenreCompletedEventHandler getAllTopTracksForGenreCompletedEventHandlerWithChange = ((getAllTopTracksForGenreCompletedEventHandler)(System.Delegate.Remove(getAllTopTracksForGenreCompletedEventHandlerBeforeChange, value)));
                    getAllTopTracksForGenreCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopTracksForGenreCompletedEventHandler>(ref this.fi, getAllTopTracksForGenreCompletedEventHandlerWithChange, getAllTopTracksForGenreCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopTracksForGenreCompletedEventCallbackHandler != (object)getAllTopTracksForGenreCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fj. Its add and remove use a retry loop instead of a lock.
        /// </summary>
        public event getAllTopTracksCompletedEventHandler getAllTopTracksCompleted {
            // The loop ends only once its own exchange has succeeded, so when add returns, value
            // is in fj unless another thread has removed it since.
            add {
                getAllTopTracksCompletedEventHandler getAllTopTracksCompletedEventCallbackHandler = this.fj;
                getAllTopTracksCompletedEventHandler getAllTopTracksCompletedEventHandlerBeforeChange;
                do {
                    getAllTopTracksCompletedEventHandlerBeforeChange = getAllTopTracksCompletedEventCallbackHandler;
                    // Appending at the end means that a later subscription to fj is called after
                    // the earlier ones.
                    getAllTopTracksCompletedEventHandler getAllTopTracksCompletedEventHandlerWithChange = ((getAllTopTracksCompletedEventHandler)(System.Delegate.Combine(getAllTopTracksCompletedEventHandlerBeforeChange, value)));
                    // If fj moved on since the snapshot, nothing is written and the newer value is
                    // returned for the next pass.
                    getAllTopTracksCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopTracksCompletedEventHandler>(ref this.fj, getAllTopTracksCompletedEventHandlerWithChange, getAllTopTracksCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopTracksCompletedEventCallbackHandler != (object)getAllTopTracksCompletedEventHandlerBeforeChange);
            }
            // Removal from fj mirrors the add above, with Delegate.Remove in place of
            // Delegate.Combine.
            remove {
                getAllTopTracksCompletedEventHandler getAllTopTracksCompletedEventCallbackHandler = this.fj;
                getAllTopTracksCompletedEventHandler getAllTopTracksCompletedEventHandlerBeforeChange;
                do {
                    getAllTopTracksCompletedEventHandlerBeforeChange = getAllTopTracksCompletedEventCallbackHandler;
                    // Of two equal handlers in fj, Remove keeps the earlier one and drops the
                    // later one.
                    getAllTopTracksCompletedEventHandler getAllTopTracksCompletedEventHandlerWithChange = ((getAllTopTracksCompletedEventHandler)(System.Delegate.Remove(getAllTopTracksCompletedEventHandlerBeforeChange, value)));
                    getAllTopTracksCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopTracksCompletedEventHandler>(ref this.fj, getAllTopTracksCompletedEventHandlerWithChange, getAllTopTracksCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopTracksCompletedEventCallbackHandler != (object)getAllTopTracksCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fk, following the same pattern as the other events.
        /// </summary>
        public event getPlaylistCategoriesCompletedEventHandler getPlaylistCategoriesCompleted {
            // The loop variable and the snapshot agree at the end of a successful pass, which is
            // the condition that stops the loop.
            add {
                getPlaylistCategoriesCompletedEventHandler getPlaylistCategoriesCompletedEventCallbackHandler = this.fk;
                getPlaylistCategoriesCompletedEventHandler getPlaylistCategoriesCompletedEventHandlerBeforeChange;
                do {
                    getPlaylistCategoriesCompletedEventHandlerBeforeChange = getPlaylistCategoriesCompletedEventCallbackHandler;
                    // Example: fk holds null; adding A yields A, and adding A again yields A, A,
                    // two entries that both have to be removed.
                    getPlaylistCategoriesCompletedEventHandler getPlaylistCategoriesCompletedEventHandlerWithChange = ((getPlaylistCategoriesCompletedEventHandler)(System.Delegate.Combine(getPlaylistCategoriesCompletedEventHandlerBeforeChange, value)));
                    // Publishes to fk only if no other thread has changed it since the snapshot;
                    // otherwise fk keeps the other thread's list.
                    getPlaylistCategoriesCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getPlaylistCategoriesCompletedEventHandler>(ref this.fk, getPlaylistCategoriesCompletedEventHandlerWithChange, getPlaylistCategoriesCompletedEventHandlerBeforeChange);
                }
                while ((object)getPlaylistCategoriesCompletedEventCallbackHandler != (object)getPlaylistCategoriesCompletedEventHandlerBeforeChange);
            }
            // Unsubscribing a handler from fk that was added twice leaves one copy in place.
            remove {
                getPlaylistCategoriesCompletedEventHandler getPlaylistCategoriesCompletedEventCallbackHandler = this.fk;
                getPlaylistCategoriesCompletedEventHandler getPlaylistCategoriesCompletedEventHandlerBeforeChange;
                do {
                    getPlaylistCategoriesCompletedEventHandlerBeforeChange = getPlaylistCategoriesCompletedEventCallbackHandler;
                    // The new list lacks only the last match of value; all other handlers keep
                    // their relative order.
                    getPlaylistCategoriesCompletedEventHandler getPlaylistCategoriesCompletedEventHandlerWithChange = ((getPlaylistCategoriesCompletedEventHandler)(System.Delegate.Remove(getPlaylistCategoriesCompletedEventHandlerBeforeChange, value)));
                    getPlaylistCategoriesCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getPlaylistCategoriesCompletedEventHandler>(ref this.fk, getPlaylistCategoriesCompletedEventHandlerWithChange, getPlaylistCategoriesCompletedEventHandlerBeforeChange);
                }
                while ((object)getPlaylistCategoriesCompletedEventCallbackHandler != (object)getPlaylistCategoriesCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fl. Its subscriber list is replaced as a whole on each change.
        /// </summary>
        public event getTopPlaylistsForPlaylistCategoryCompletedEventHandler getTopPlaylistsForPlaylistCategoryCompleted {
            // This add accessor stores nothing outside fl, so subscribing here has no effect on
            // any other event in the class.
            add {
                getTopPlaylistsForPlaylistCategoryCompletedEventHandler getTopPlaylistsForPlaylistCategoryCompletedEventCallbackHandler = this.fl;
                getTopPlaylistsForPlaylistCategoryCompletedEventHandler getTopPlaylistsForPlaylistCategoryCompletedEventHandlerBeforeChange;
                do {
                    getTopPlaylistsForPlaylistCategoryCompletedEventHandlerBeforeChange = getTopPlaylistsForPlaylistCategoryCompletedEventCallbackHandler;
                    // The cast restores the handler type that Delegate.Combine loses in its return
                    // type.
                    getTopPlaylistsForPlaylistCategoryCompletedEventHandler getTopPlaylistsForPlaylistCategoryCompletedEventHandlerWithChange = ((getTopPlaylistsForPlaylistCategoryCompletedEventHandler)(System.Delegate.Combine(getTopPlaylistsForPlaylistCategoryCompletedEventHandlerBeforeChange, value)));
                    // On success fl refers to the new list; on failure it still holds another
                    // thread's list, which the next pass extends.
                    getTopPlaylistsForPlaylistCategoryCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getTopPlaylistsForPlaylistCategoryCompletedEventHandler>(ref this.fl, getTopPlaylistsForPlaylistCategoryCompletedEventHandlerWithChange, getTopPlaylistsForPlaylistCategoryCompletedEventHandlerBeforeChange);
                }
                while ((object)getTopPlaylistsForPlaylistCategoryCompletedEventCallbackHandler != (object)getTopPlaylistsForPlaylistCategoryCompletedEventHandlerBeforeChange);
            }
            // The remove accessor for fl retries on conflicts the same way the add accessor does.
            remove {
                getTopPlaylistsForPlaylistCategoryCompletedEventHandler getTopPlaylistsForPlaylistCategoryCompletedEventCallbackHandler = this.fl;
                getTopPlaylistsForPlaylistCategoryCompletedEventHandler getTopPlaylistsForPlaylistCategoryCompletedEventHandlerBeforeChange;
                do {
                    getTopPlaylistsForPlaylistCategoryCompletedEventHandlerBeforeChange = getTopPlaylistsForPlaylistCategoryCompletedEventCallbackHandler;
                    // Removing value from a list that contains only other handlers returns that
                    // list unchanged, so fl keeps its reference.
                    getTopPlaylistsForPlaylistCategoryCompletedEventHandler getTopPlaylistsForPlaylistCategoryCompletedEventHandlerWithChange = ((getTopPlaylistsForPlaylistCategoryCompletedEventHandler)(System.Delegate.Remove(getTopPlaylistsForPlaylistCategoryCompletedEventHandlerBeforeChange, value)));
                    getTopPlaylistsForPlaylistCategoryCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getTopPlaylistsForPlaylistCategoryCompletedEventHandler>(ref this.fl, getTopPlaylistsForPlaylistCategoryCompletedEventHandlerWithChange, getTopPlaylistsForPlaylistCategoryCompletedEventHandlerBeforeChange);
                }
                while ((object)getTopPlaylistsForPlaylistCategoryCompletedEventCallbackHandler != (object)getTopPlaylistsForPlaylistCategoryCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fm, with accessors that differ from the others only in the field and handler
        /// type.
        /// </summary>
        public event getAllTopPlaylistsForPlaylistCategoryCompletedEventHandler getAllTopPlaylistsForPlaylistCategoryCompleted {
            // Two threads adding A and B at the same moment end with A, B or B, A in fm, depending
            // on which exchange wins.
            add {
                getAllTopPlaylistsForPlaylistCategoryCompletedEventHandler getAllTopPlaylistsForPlaylistCategoryCompletedEventCallbackHandler = this.fm;
                getAllTopPlaylistsForPlaylistCategoryCompletedEventHandler getAllTopPlaylistsForPlaylistCategoryCompletedEventHandlerBeforeChange;
                do {
                    getAllTopPlaylistsForPlaylistCategoryCompletedEventHandlerBeforeChange = getAllTopPlaylistsForPlaylistCategoryCompletedEventCallbackHandler;
                    // The new list is built from the snapshot, not from fm, so it reflects exactly
                    // the state that the exchange will check.
                    getAllTopPlaylistsForPlaylistCategoryCompletedEventHandler getAllTopPlaylistsForPlaylistCategoryCompletedEventHandlerWithChange = ((getAllTopPlaylistsForPlaylistCategoryCompletedEventHandler)(System.Delegate.Combine(getAllTopPlaylistsForPlaylistCategoryCompletedEventHandlerBeforeChange, value)));
                    // The exchange is a single atomic step, so no other thread can change fm
                    // between the comparison and the store.
                    getAllTopPlaylistsForPlaylistCategoryCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopPlaylistsForPlaylistCategoryCompletedEventHandler>(ref this.fm, getAllTopPlaylistsForPlaylistCategoryCompletedEventHandlerWithChange, getAllTopPlaylistsForPlaylistCategoryCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopPlaylistsForPlaylistCategoryCompletedEventCallbackHandler != (object)getAllTopPlaylistsForPlaylistCategoryCompletedEventHandlerBeforeChange);
            }
            // Removal from fm loops until its own exchange succeeds, just as adding does.
            remove {
                getAllTopPlaylistsForPlaylistCategoryCompletedEventHandler getAllTopPlaylistsForPlaylistCategoryCompletedEventCallbackHandler = this.fm;
                getAllTopPlaylistsForPlaylistCategoryCompletedEventHandler getAllTopPlaylistsForPlaylistCategoryCompletedEventHandlerBeforeChange;
                do {
                    getAllTopPlaylistsForPlaylistCategoryCompletedEventHandlerBeforeChange = getAllTopPlaylistsForPlaylistCategoryCompletedEventCallbackHandler;
                    // If the snapshot is A, B, C and value is B, C, the result is A; if value is
                    // C, B, nothing is removed, because the order does not match.
                    getAllTopPlaylistsForPlaylistCategoryCompletedEventHandler getAllTopPlaylistsForPlaylistCategoryCompletedEventHandlerWithChange = ((getAllTopPlaylistsForPlaylistCategoryCompletedEventHandler)(System.Delegate.Remove(getAllTopPlaylistsForPlaylistCategoryCompletedEventHandlerBeforeChange, value)));
                    getAllTopPlaylistsForPlaylistCategoryCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopPlaylistsForPlaylistCategoryCompletedEventHandler>(ref this.fm, getAllTopPlaylistsForPlaylistCategoryCompletedEventHandlerWithChange, getAllTopPlaylistsForPlaylistCategoryCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopPlaylistsForPlaylistCategoryCompletedEventCallbackHandler != (object)getAllTopPlaylistsForPlaylistCategoryCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fn. The accessors keep the list in fn current even under concurrent subscribe
        /// and unsubscribe calls.
        /// </summary>
        public event getTopPlaylistsForGenreCompletedEventHandler getTopPlaylistsForGenreCompleted {
            // Adding to fn combines the snapshot with value and tries to publish the result; a
            // conflict causes another pass, not an error.
            add {
                getTopPlaylistsForGenreCompletedEventHandler getTopPlaylistsForGenreCompletedEventCallbackHandler = this.fn;
                getTopPlaylistsForGenreCompletedEventHandler getTopPlaylistsForGenreCompletedEventHandlerBeforeChange;
                do {
                    getTopPlaylistsForGenreCompletedEventHandlerBeforeChange = getTopPlaylistsForGenreCompletedEventCallbackHandler;
                    // When fn is null, this step makes value itself the stored list, with no
                    // wrapper around it.
                    getTopPlaylistsForGenreCompletedEventHandler getTopPlaylistsForGenreCompletedEventHandlerWithChange = ((getTopPlaylistsForGenreCompletedEventHandler)(System.Delegate.Combine(getTopPlaylistsForGenreCompletedEventHandlerBeforeChange, value)));
                    // A true comparison inside CompareExchange means fn now holds this thread's
                    // list.
                    getTopPlaylistsForGenreCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getTopPlaylistsForGenreCompletedEventHandler>(ref this.fn, getTopPlaylistsForGenreCompletedEventHandlerWithChange, getTopPlaylistsForGenreCompletedEventHandlerBeforeChange);
                }
                while ((object)getTopPlaylistsForGenreCompletedEventCallbackHandler != (object)getTopPlaylistsForGenreCompletedEventHandlerBeforeChange);
            }
            // Removing from fn follows the same snapshot, build and exchange order; the exchange
            // has to come last so that it checks the state the list was built from.
            remove {
                getTopPlaylistsForGenreCompletedEventHandler getTopPlaylistsForGenreCompletedEventCallbackHandler = this.fn;
                getTopPlaylistsForGenreCompletedEventHandler getTopPlaylistsForGenreCompletedEventHandlerBeforeChange;
                do {
                    getTopPlaylistsForGenreCompletedEventHandlerBeforeChange = getTopPlaylistsForGenreCompletedEventCallbackHandler;
                    // Example: fn holds A, B, A; removing A gives A, B, since only the last A is
                    // dropped.
                    getTopPlaylistsForGenreCompletedEventHandler getTopPlaylistsForGenreCompletedEventHandlerWithChange = ((getTopPlaylistsForGenreCompletedEventHandler)(System.Delegate.Remove(getTopPlaylistsForGenreCompletedEventHandlerBeforeChange, value)));
                    getTopPlaylistsForGenreCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getTopPlaylistsForGenreCompletedEventHandler>(ref this.fn, getTopPlaylistsForGenreCompletedEventHandlerWithChange, getTopPlaylistsForGenreCompletedEventHandlerBeforeChange);
                }
                while ((object)getTopPlaylistsForGenreCompletedEventCallbackHandler != (object)getTopPlaylistsForGenreCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fo. Reading the event's handlers elsewhere goes through that field.
        /// </summary>
        public event getAllTopPlaylistsForGenreCompletedEventHandler getAllTopPlaylistsForGenreCompleted {
            // Subscribing to fo is a loop of one or more passes; under no contention it finishes
            // in one.
            add {
                getAllTopPlaylistsForGenreCompletedEventHandler getAllTopPlaylistsForGenreCompletedEventCallbackHandler = this.fo;
                getAllTopPlaylistsForGenreCompletedEventHandler getAllTopPlaylistsForGenreCompletedEventHandlerBeforeChange;
                do {
                    getAllTopPlaylistsForGenreCompletedEventHandlerBeforeChange = getAllTopPlaylistsForGenreCompletedEventCallbackHandler;
                    // Combining does not check value against the handlers already present, so
                    // duplicates in fo are kept.
                    getAllTopPlaylistsForGenreCompletedEventHandler getAllTopPlaylistsForGenreCompletedEventHandlerWithChange = ((getAllTopPlaylistsForGenreCompletedEventHandler)(System.Delegate.Combine(getAllTopPlaylistsForGenreCompletedEventHandlerBeforeChange, value)));
                    // The comparand is the snapshot from this pass, not the first read, so every
                    // pass checks against the list it actually used.
                    getAllTopPlaylistsForGenreCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopPlaylistsForGenreCompletedEventHandler>(ref this.fo, getAllTopPlaylistsForGenreCompletedEventHandlerWithChange, getAllTopPlaylistsForGenreCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopPlaylistsForGenreCompletedEventCallbackHandler != (object)getAllTopPlaylistsForGenreCompletedEventHandlerBeforeChange);
            }
            // Unsubscribing from fo cannot remove a handler another thread is adding at the same
            // moment unless that handler is already in the snapshot.
            remove {
                getAllTopPlaylistsForGenreCompletedEventHandler getAllTopPlaylistsForGenreCompletedEventCallbackHandler = this.fo;
                getAllTopPlaylistsForGenreCompletedEventHandler getAllTopPlaylistsForGenreCompletedEventHandlerBeforeChange;
                do {
                    getAllTopPlaylistsForGenreCompletedEventHandlerBeforeChange = getAllTopPlaylistsForGenreCompletedEventCallbackHandler;
                    // After the last removal, fo is null again, the same state a newly created
                    // object's unset field would be in.
                    getAllTopPlaylistsForGenreCompletedEventHandler getAllTopPlaylistsForGenreCompletedEventHandlerWithChange = ((getAllTopPlaylistsForGenreCompletedEventHandler)(System.Delegate.Remove(getAllTopPlaylistsForGenreCompletedEventHandlerBeforeChange, value)));
                    getAllTopPlaylistsForGenreCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopPlaylistsForGenreCompletedEventHandler>(ref this.fo, getAllTopPlaylistsForGenreCompletedEventHandlerWithChange, getAllTopPlaylistsForGenreCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopPlaylistsForGenreCompletedEventCallbackHandler != (object)getAllTopPlaylistsForGenreCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fp, changed only through the compare-exchange loops in these accessors.
        /// </summary>
        public event getTopPlaylistsForUserCompletedEventHandler getTopPlaylistsForUserCompleted {
            // Adding to fp retries until its change is stored, so an add is never silently lost to
            // a concurrent one.
            add {
                getTopPlaylistsForUserCompletedEventHandler getTopPlaylistsForUserCompletedEventCallbackHandler = this.fp;
                getTopPlaylistsForUserCompletedEventHandler getTopPlaylistsForUserCompletedEventHandlerBeforeChange;
                do {
                    getTopPlaylistsForUserCompletedEventHandlerBeforeChange = getTopPlaylistsForUserCompletedEventCallbackHandler;
                    // Example: fp holds X; adding A, B gives X, A, B, and adding X again gives X,
                    // A, B, X.
                    getTopPlaylistsForUserCompletedEventHandler getTopPlaylistsForUserCompletedEventHandlerWithChange = ((getTopPlaylistsForUserCompletedEventHandler)(System.Delegate.Combine(getTopPlaylistsForUserCompletedEventHandlerBeforeChange, value)));
                    // If fp no longer equals the snapshot, fp is left alone and its current value
                    // comes back to drive the retry.
                    getTopPlaylistsForUserCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getTopPlaylistsForUserCompletedEventHandler>(ref this.fp, getTopPlaylistsForUserCompletedEventHandlerWithChange, getTopPlaylistsForUserCompletedEventHandlerBeforeChange);
                }
                while ((object)getTopPlaylistsForUserCompletedEventCallbackHandler != (object)getTopPlaylistsForUserCompletedEventHandlerBeforeChange);
            }
            // Removal from fp uses the same retry scheme as addition.
            remove {
                getTopPlaylistsForUserCompletedEventHandler getTopPlaylistsForUserCompletedEventCallbackHandler = this.fp;
                getTopPlaylistsForUserCompletedEventHandler getTopPlaylistsForUserCompletedEventHandlerBeforeChange;
                do {
                    getTopPlaylistsForUserCompletedEventHandlerBeforeChange = getTopPlaylistsForUserCompletedEventCallbackHandler;
                    // With fp holding X, A, B, X, removing X gives X, A, B, because the later X is
                    // the one taken out.
                    getTopPlaylistsForUserCompletedEventHandler getTopPlaylistsForUserCompletedEventHandlerWithChange = ((getTopPlaylistsForUserCompletedEventHandler)(System.Delegate.Remove(getTopPlaylistsForUserCompletedEventHandlerBeforeChange, value)));
                    getTopPlaylistsForUserCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getTopPlaylistsForUserCompletedEventHandler>(ref this.fp, getTopPlaylistsForUserCompletedEventHandlerWithChange, getTopPlaylistsForUserCompletedEventHandlerBeforeChange);
                }
                while ((object)getTopPlaylistsForUserCompletedEventCallbackHandler != (object)getTopPlaylistsForUserCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fq. Its add and remove accessors replace the default field-like event code
        /// with an explicit compare-exchange loop.
        /// </summary>
        public event getAllTopPlaylistsForUserCompletedEventHandler getAllTopPlaylistsForUserCompleted {
            // Each attempt to add to fq either stores a list that includes value or stores nothing
            // at all.
            add {
                getAllTopPlaylistsForUserCompletedEventHandler getAllTopPlaylistsForUserCompletedEventCallbackHandler = this.fq;
                getAllTopPlaylistsForUserCompletedEventHandler getAllTopPlaylistsForUserCompletedEventHandlerBeforeChange;
                do {
                    getAllTopPlaylistsForUserCompletedEventHandlerBeforeChange = getAllTopPlaylistsForUserCompletedEventCallbackHandler;
                    // The snapshot itself is never changed; Combine allocates the list it returns.
                    getAllTopPlaylistsForUserCompletedEventHandler getAllTopPlaylistsForUserCompletedEventHandlerWithChange = ((getAllTopPlaylistsForUserCompletedEventHandler)(System.Delegate.Combine(getAllTopPlaylistsForUserCompletedEventHandlerBeforeChange, value)));
                    // Returning the old value lets the loop tell success from failure without a
                    // second read of fq.
                    getAllTopPlaylistsForUserCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopPlaylistsForUserCompletedEventHandler>(ref this.fq, getAllTopPlaylistsForUserCompletedEventHandlerWithChange, getAllTopPlaylistsForUserCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopPlaylistsForUserCompletedEventCallbackHandler != (object)getAllTopPlaylistsForUserCompletedEventHandlerBeforeChange);
            }
            // Removing from fq handles conflicts by recomputing, so the final list reflects every
            // add and remove that completed.
            remove {
                getAllTopPlaylistsForUserCompletedEventHandler getAllTopPlaylistsForUserCompletedEventCallbackHandler = this.fq;
                getAllTopPlaylistsForUserCompletedEventHandler getAllTopPlaylistsForUserCompletedEventHandlerBeforeChange;
                do {
                    getAllTopPlaylistsForUserCompletedEventHandlerBeforeChange = getAllTopPlaylistsForUserCompletedEventCallbackHandler;
                    // A null result here means fq's last subscriber is gone.
                    getAllTopPlaylistsForUserCompletedEventHandler getAllTopPlaylistsForUserCompletedEventHandlerWithChange = ((getAllTopPlaylistsForUserCompletedEventHandler)(System.Delegate.Remove(getAllTopPlaylistsForUserCompletedEventHandlerBeforeChange, value)));
                    getAllTopPlaylistsForUserCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopPlaylistsForUserCompletedEventHandler>(ref this.fq, getAllTopPlaylistsForUserCompletedEventHandlerWithChange, getAllTopPlaylistsForUserCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopPlaylistsForUserCompletedEventCallbackHandler != (object)getAllTopPlaylistsForUserCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fr, with the same lock-free add and remove as every event in this class.
        /// </summary>
        public event getTopPlaylistsCompletedEventHandler getTopPlaylistsCompleted {
            // The stored list in fr grows by exactly the handlers of value on each successful add.
            add {
                getTopPlaylistsCompletedEventHandler getTopPlaylistsCompletedEventCallbackHandler = this.fr;
                getTopPlaylistsCompletedEventHandler getTopPlaylistsCompletedEventHandlerBeforeChange;
                do {
                    getTopPlaylistsCompletedEventHandlerBeforeChange = getTopPlaylistsCompletedEventCallbackHandler;
                    // Example: fr holds null and value is A, B; the stored list becomes A, B, the
                    // handlers of value in order.
                    getTopPlaylistsCompletedEventHandler getTopPlaylistsCompletedEventHandlerWithChange = ((getTopPlaylistsCompletedEventHandler)(System.Delegate.Combine(getTopPlaylistsCompletedEventHandlerBeforeChange, value)));
                    // When two threads race on fr, exactly one exchange matches the shared
                    // snapshot; the other thread sees the winner's list and retries.
                    getTopPlaylistsCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getTopPlaylistsCompletedEventHandler>(ref this.fr, getTopPlaylistsCompletedEventHandlerWithChange, getTopPlaylistsCompletedEventHandlerBeforeChange);
                }
                while ((object)getTopPlaylistsCompletedEventCallbackHandler != (object)getTopPlaylistsCompletedEventHandlerBeforeChange);
            }
            // Removing from fr shrinks the list by one match of value, or leaves it unchanged if
            // there is no match.
            remove {
                getTopPlaylistsCompletedEventHandler getTopPlaylistsCompletedEventCallbackHandler = this.fr;
                getTopPlaylistsCompletedEventHandler getTopPlaylistsCompletedEventHandlerBeforeChange;
                do {
                    getTopPlaylistsCompletedEventHandlerBeforeChange = getTopPlaylistsCompletedEventCallbackHandler;
                    // Example: removing A from A, B, A, B gives A, B, B, because the second A is
                    // the last occurrence.
                    getTopPlaylistsCompletedEventHandler getTopPlaylistsCompletedEventHandlerWithChange = ((getTopPlaylistsCompletedEventHandler)(System.Delegate.Remove(getTopPlaylistsCompletedEventHandlerBeforeChange, value)));
                    getTopPlaylistsCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getTopPlaylistsCompletedEventHandler>(ref this.fr, getTopPlaylistsCompletedEventHandlerWithChange, getTopPlaylistsCompletedEventHandlerBeforeChange);
                }
                while ((object)getTopPlaylistsCompletedEventCallbackHandler != (object)getTopPlaylistsCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fs. A subscription lasts until a matching remove, and any number of
        /// subscriptions can sit in fs at once.
        /// </summary>
        public event getAllTopPlaylistsCompletedEventHandler getAllTopPlaylistsCompleted {
            // The add on fs keeps no lock, so a handler that invokes the event while this runs
            // cannot deadlock against it.
            add {
                getAllTopPlaylistsCompletedEventHandler getAllTopPlaylistsCompletedEventCallbackHandler = this.fs;
                getAllTopPlaylistsCompletedEventHandler getAllTopPlaylistsCompletedEventHandlerBeforeChange;
                do {
                    getAllTopPlaylistsCompletedEventHandlerBeforeChange = getAllTopPlaylistsCompletedEventCallbackHandler;
                    // Combining null with null gives null, so adding null to an empty fs leaves it
                    // null.
                    getAllTopPlaylistsCompletedEventHandler getAllTopPlaylistsCompletedEventHandlerWithChange = ((getAllTopPlaylistsCompletedEventHandler)(System.Delegate.Combine(getAllTopPlaylistsCompletedEventHandlerBeforeChange, value)));
                    // The stored list changes only here and in the remove accessor below, both
                    // through compare-exchange.
                    getAllTopPlaylistsCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopPlaylistsCompletedEventHandler>(ref this.fs, getAllTopPlaylistsCompletedEventHandlerWithChange, getAllTopPlaylistsCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopPlaylistsCompletedEventCallbackHandler != (object)getAllTopPlaylistsCompletedEventHandlerBeforeChange);
            }
            // Removal from fs stops after one pass when there is nothing to remove, because the
            // exchange with an unchanged list still matches.
            remove {
                getAllTopPlaylistsCompletedEventHandler getAllTopPlaylistsCompletedEventCallbackHandler = this.fs;
                getAllTopPlaylistsCompletedEventHandler getAllTopPlaylistsCompletedEventHandlerBeforeChange;
                do {
                    getAllTopPlaylistsCompletedEventHandlerBeforeChange = getAllTopPlaylistsCompletedEventCallbackHandler;
                    // A removal of value that lands just after another thread removed the same
                    // handler leaves the list as that thread left it, unless a second copy exists.
                    getAllTopPlaylistsCompletedEventHandler getAllTopPlaylistsCompletedEventHandlerWithChange = ((getAllTopPlaylistsCompletedEventHandler)(System.Delegate.Remove(getAllTopPlaylistsCompletedEventHandlerBeforeChange, value)));
                    getAllTopPlaylistsCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllTopPlaylistsCompletedEventHandler>(ref this.fs, getAllTopPlaylistsCompletedEventHandlerWithChange, getAllTopPlaylistsCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllTopPlaylistsCompletedEventCallbackHandler != (object)getAllTopPlaylistsCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by ft. Like the others, the event keeps its subscribers as one delegate that is
        /// replaced on each change.
        /// </summary>
        public event getPlaylistsJustAddedForUserCompletedEventHandler getPlaylistsJustAddedForUserCompleted {
            // The add on ft keeps the order of subscriptions; a handler added later is appended
            // after those already present.
            add {
                getPlaylistsJustAddedForUserCompletedEventHandler getPlaylistsJustAddedForUserCompletedEventCallbackHandler = this.ft;
                getPlaylistsJustAddedForUserCompletedEventHandler getPlaylistsJustAddedForUserCompletedEventHandlerBeforeChange;
                do {
                    getPlaylistsJustAddedForUserCompletedEventHandlerBeforeChange = getPlaylistsJustAddedForUserCompletedEventCallbackHandler;
                    // Builds the candidate for ft from this pass's snapshot; a stale candidate is
                    // never stored, because the exchange rejects it.
                    getPlaylistsJustAddedForUserCompletedEventHandler getPlaylistsJustAddedForUserCompletedEventHandlerWithChange = ((getPlaylistsJustAddedForUserCompletedEventHandler)(System.Delegate.Combine(getPlaylistsJustAddedForUserCompletedEventHandlerBeforeChange, value)));
                    // Example: ft holds A; this thread wants A, B but another stores null first,
                    // so the exchange returns null and the next pass stores B alone.
                    getPlaylistsJustAddedForUserCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getPlaylistsJustAddedForUserCompletedEventHandler>(ref this.ft, getPlaylistsJustAddedForUserCompletedEventHandlerWithChange, getPlaylistsJustAddedForUserCompletedEventHandlerBeforeChange);
                }
                while ((object)getPlaylistsJustAddedForUserCompletedEventCallbackHandler != (object)getPlaylistsJustAddedForUserCompletedEventHandlerBeforeChange);
            }
            // Removing from ft loops until the exchange confirms that its list was stored.
            remove {
                getPlaylistsJustAddedForUserCompletedEventHandler getPlaylistsJustAddedForUserCompletedEventCallbackHandler = this.ft;
                getPlaylistsJustAddedForUserCompletedEventHandler getPlaylistsJustAddedForUserCompletedEventHandlerBeforeChange;
                do {
                    getPlaylistsJustAddedForUserCompletedEventHandlerBeforeChange = getPlaylistsJustAddedForUserCompletedEventCallbackHandler;
                    // Removal works only on delegates equal to value; a handler for a different
                    // method or object stays in ft.
                    getPlaylistsJustAddedForUserCompletedEventHandler getPlaylistsJustAddedForUserCompletedEventHandlerWithChange = ((getPlaylistsJustAddedForUserCompletedEventHandler)(System.Delegate.Remove(getPlaylistsJustAddedForUserCompletedEventHandlerBeforeChange, value)));
                    getPlaylistsJustAddedForUserCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getPlaylistsJustAddedForUserCompletedEventHandler>(ref this.ft, getPlaylistsJustAddedForUserCompletedEventHandlerWithChange, getPlaylistsJustAddedForUserCompletedEventHandlerBeforeChange);
                }
                while ((object)getPlaylistsJustAddedForUserCompletedEventCallbackHandler != (object)getPlaylistsJustAddedForUserCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fu, handled in the same way as every other event here.
        /// </summary>
        public event getAllPlaylistsJustAddedForUserCompletedEventHandler getAllPlaylistsJustAddedForUserCompleted {
            // The add loop on fu terminates once no other thread changes fu between one of its
            // reads and its exchange.
            add {
                getAllPlaylistsJustAddedForUserCompletedEventHandler getAllPlaylistsJustAddedForUserCompletedEventCallbackHandler = this.fu;
                getAllPlaylistsJustAddedForUserCompletedEventHandler getAllPlaylistsJustAddedForUserCompletedEventHandlerBeforeChange;
                do {
                    getAllPlaylistsJustAddedForUserCompletedEventHandlerBeforeChange = getAllPlaylistsJustAddedForUserCompletedEventCallbackHandler;
                    // The new list includes all of the snapshot's handlers followed by value's, so
                    // nothing already subscribed is dropped by an add.
                    getAllPlaylistsJustAddedForUserCompletedEventHandler getAllPlaylistsJustAddedForUserCompletedEventHandlerWithChange = ((getAllPlaylistsJustAddedForUserCompletedEventHandler)(System.Delegate.Combine(getAllPlaylistsJustAddedForUserCompletedEventHandlerBeforeChange, value)));
                    // The exchange stores into fu only when fu still equals this pass's snapshot.
                    getAllPlaylistsJustAddedForUserCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllPlaylistsJustAddedForUserCompletedEventHandler>(ref this.fu, getAllPlaylistsJustAddedForUserCompletedEventHandlerWithChange, getAllPlaylistsJustAddedForUserCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllPlaylistsJustAddedForUserCompletedEventCallbackHandler != (object)getAllPlaylistsJustAddedForUserCompletedEventHandlerBeforeChange);
            }
            // Unsubscribing from fu uses the same snapshot and exchange steps, keeping adds and
            // removes consistent with one another.
            remove {
                getAllPlaylistsJustAddedForUserCompletedEventHandler getAllPlaylistsJustAddedForUserCompletedEventCallbackHandler = this.fu;
                getAllPlaylistsJustAddedForUserCompletedEventHandler getAllPlaylistsJustAddedForUserCompletedEventHandlerBeforeChange;
                do {
                    getAllPlaylistsJustAddedForUserCompletedEventHandlerBeforeChange = getAllPlaylistsJustAddedForUserCompletedEventCallbackHandler;
                    // Example: fu holds A, B, C; removing A yields B, C, and removing D yields A,
                    // B, C unchanged.
                    getAllPlaylistsJustAddedForUserCompletedEventHandler getAllPlaylistsJustAddedForUserCompletedEventHandlerWithChange = ((getAllPlaylistsJustAddedForUserCompletedEventHandler)(System.Delegate.Remove(getAllPlaylistsJustAddedForUserCompletedEventHandlerBeforeChange, value)));
                    getAllPlaylistsJustAddedForUserCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllPlaylistsJustAddedForUserCompletedEventHandler>(ref this.fu, getAllPlaylistsJustAddedForUserCompletedEventHandlerWithChange, getAllPlaylistsJustAddedForUserCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllPlaylistsJustAddedForUserCompletedEventCallbackHandler != (object)getAllPlaylistsJustAddedForUserCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fv. The accessors make subscribing and unsubscribing atomic with respect to
        /// each other.
        /// </summary>
        public event getPlaylistsJustAddedForGenreCompletedEventHandler getPlaylistsJustAddedForGenreCompleted {
            // The add on fv publishes a new list only when its base list is still current.
            add {
                getPlaylistsJustAddedForGenreCompletedEventHandler getPlaylistsJustAddedForGenreCompletedEventCallbackHandler = this.fv;
                getPlaylistsJustAddedForGenreCompletedEventHandler getPlaylistsJustAddedForGenreCompletedEventHandlerBeforeChange;
                do {
                    getPlaylistsJustAddedForGenreCompletedEventHandlerBeforeChange = getPlaylistsJustAddedForGenreCompletedEventCallbackHandler;
                    // With fv holding many handlers, Combine copies them into a new list, so each
                    // add costs time in proportion to the list's length.
                    getPlaylistsJustAddedForGenreCompletedEventHandler getPlaylistsJustAddedForGenreCompletedEventHandlerWithChange = ((getPlaylistsJustAddedForGenreCompletedEventHandler)(System.Delegate.Combine(getPlaylistsJustAddedForGenreCompletedEventHandlerBeforeChange, value)));
                    // Losing the exchange leaves fv holding the other thread's list, which the
                    // next pass reads from this call's return value.
                    getPlaylistsJustAddedForGenreCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getPlaylistsJustAddedForGenreCompletedEventHandler>(ref this.fv, getPlaylistsJustAddedForGenreCompletedEventHandlerWithChange, getPlaylistsJustAddedForGenreCompletedEventHandlerBeforeChange);
                }
                while ((object)getPlaylistsJustAddedForGenreCompletedEventCallbackHandler != (object)getPlaylistsJustAddedForGenreCompletedEventHandlerBeforeChange);
            }
            // The remove accessor on fv repeats until its own exchange has been applied.
            remove {
                getPlaylistsJustAddedForGenreCompletedEventHandler getPlaylistsJustAddedForGenreCompletedEventCallbackHandler = this.fv;
                getPlaylistsJustAddedForGenreCompletedEventHandler getPlaylistsJustAddedForGenreCompletedEventHandlerBeforeChange;
                do {
                    getPlaylistsJustAddedForGenreCompletedEventHandlerBeforeChange = getPlaylistsJustAddedForGenreCompletedEventCallbackHandler;
                    // When value occurs once, the result lacks it and keeps every other handler in
                    // order; when it is absent, the result is the snapshot itself.
                    getPlaylistsJustAddedForGenreCompletedEventHandler getPlaylistsJustAddedForGenreCompletedEventHandlerWithChange = ((getPlaylistsJustAddedForGenreCompletedEventHandler)(System.Delegate.Remove(getPlaylistsJustAddedForGenreCompletedEventHandlerBeforeChange, value)));
                    getPlaylistsJustAddedForGenreCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getPlaylistsJustAddedForGenreCompletedEventHandler>(ref this.fv, getPlaylistsJustAddedForGenreCompletedEventHandlerWithChange, getPlaylistsJustAddedForGenreCompletedEventHandlerBeforeChange);
                }
                while ((object)getPlaylistsJustAddedForGenreCompletedEventCallbackHandler != (object)getPlaylistsJustAddedForGenreCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fw. Its accessors have the same structure as all the others in this class.
        /// </summary>
        public event getAllPlaylistsJustAddedForGenreCompletedEventHandler getAllPlaylistsJustAddedForGenreCompleted {
            // Adding to fw cannot drop a handler stored by a concurrent add; the exchange makes a
            // retry build on top of it.
            add {
                getAllPlaylistsJustAddedForGenreCompletedEventHandler getAllPlaylistsJustAddedForGenreCompletedEventCallbackHandler = this.fw;
                getAllPlaylistsJustAddedForGenreCompletedEventHandler getAllPlaylistsJustAddedForGenreCompletedEventHandlerBeforeChange;
                do {
                    getAllPlaylistsJustAddedForGenreCompletedEventHandlerBeforeChange = getAllPlaylistsJustAddedForGenreCompletedEventCallbackHandler;
                    // Example: fw holds A, and this pass adds B while another thread removes A; if
                    // the remove lands first, the retry builds B alone.
                    getAllPlaylistsJustAddedForGenreCompletedEventHandler getAllPlaylistsJustAddedForGenreCompletedEventHandlerWithChange = ((getAllPlaylistsJustAddedForGenreCompletedEventHandler)(System.Delegate.Combine(getAllPlaylistsJustAddedForGenreCompletedEventHandlerBeforeChange, value)));
                    // The exchange result equals the snapshot exactly when fw held the snapshot
                    // and has now been replaced by the new list.
                    getAllPlaylistsJustAddedForGenreCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllPlaylistsJustAddedForGenreCompletedEventHandler>(ref this.fw, getAllPlaylistsJustAddedForGenreCompletedEventHandlerWithChange, getAllPlaylistsJustAddedForGenreCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllPlaylistsJustAddedForGenreCompletedEventCallbackHandler != (object)getAllPlaylistsJustAddedForGenreCompletedEventHandlerBeforeChange);
            }
            // Removal from fw follows the same loop, with Delegate.Remove as the only difference
            // from the add path.
            remove {
                getAllPlaylistsJustAddedForGenreCompletedEventHandler getAllPlaylistsJustAddedForGenreCompletedEventCallbackHandler = this.fw;
                getAllPlaylistsJustAddedForGenreCompletedEventHandler getAllPlaylistsJustAddedForGenreCompletedEventHandlerBeforeChange;
                do {
                    getAllPlaylistsJustAddedForGenreCompletedEventHandlerBeforeChange = getAllPlaylistsJustAddedForGenreCompletedEventCallbackHandler;
                    // A null result leaves fw with no subscribers; further removals on it then
                    // keep returning null.
                    getAllPlaylistsJustAddedForGenreCompletedEventHandler getAllPlaylistsJustAddedForGenreCompletedEventHandlerWithChange = ((getAllPlaylistsJustAddedForGenreCompletedEventHandler)(System.Delegate.Remove(getAllPlaylistsJustAddedForGenreCompletedEventHandlerBeforeChange, value)));
                    getAllPlaylistsJustAddedForGenreCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getAllPlaylistsJustAddedForGenreCompletedEventHandler>(ref this.fw, getAllPlaylistsJustAddedForGenreCompletedEventHandlerWithChange, getAllPlaylistsJustAddedForGenreCompletedEventHandlerBeforeChange);
                }
                while ((object)getAllPlaylistsJustAddedForGenreCompletedEventCallbackHandler != (object)getAllPlaylistsJustAddedForGenreCompletedEventHandlerBeforeChange);
            }
        }
        
        /// <summary>
        /// Backed by fx. Like the events above, it is updated by lock-free compare-exchange instead
        /// of a lock.
        /// </summary>
        public event getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandler getPlaylistsJustAddedForPlaylistCategoryCompleted {
            // The add on fx leaves earlier subscribers in place and appends value after them.
            add {
                getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandler getPlaylistsJustAddedForPlaylistCategoryCompletedEventCallbackHandler = this.fx;
                getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandler getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandlerBeforeChange;
                do {
                    getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandlerBeforeChange = getPlaylistsJustAddedForPlaylistCategoryCompletedEventCallbackHandler;
                    // The snapshot, not the current fx, is the base list, so a concurrent change
                    // is picked up only through a failed exchange.
                    getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandler getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandlerWithChange = ((getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandler)(System.Delegate.Combine(getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandlerBeforeChange, value)));
                    // Returns the value fx held before the call; if that is the snapshot, the new
                    // list is now in place.
                    getPlaylistsJustAddedForPlaylistCategoryCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandler>(ref this.fx, getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandlerWithChange, getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandlerBeforeChange);
                }
                while ((object)getPlaylistsJustAddedForPlaylistCategoryCompletedEventCallbackHandler != (object)getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandlerBeforeChange);
            }
            // Removing from fx shares the same retry rules as adding, so concurrent callers
            // converge on one final list.
            remove {
                getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandler getPlaylistsJustAddedForPlaylistCategoryCompletedEventCallbackHandler = this.fx;
                getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandler getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandlerBeforeChange;
                do {
                    getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandlerBeforeChange = getPlaylistsJustAddedForPlaylistCategoryCompletedEventCallbackHandler;
                    // Example: fx holds A, B; removing B gives A, and a later removal of B returns
                    // A unchanged, since B is no longer present.
                    getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandler getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandlerWithChange = ((getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandler)(System.Delegate.Remove(getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandlerBeforeChange, value)));
                    // When the result equals the snapshot, the exchange still succeeds, provided
                    // fx has not changed, and the loop exits after that pass.
                    getPlaylistsJustAddedForPlaylistCategoryCompletedEventCallbackHandler = System.Threading.Interlocked.CompareExchange<getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandler>(ref this.fx, getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandlerWithChange, getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandlerBeforeChange);
                }
                while ((object)getPlaylistsJustAddedForPlaylistCategoryCompletedEventCallbackHandler != (object)getPlaylistsJustAddedForPlaylistCategoryCompletedEventHandlerBeforeChange);
            }
        }
    }
}
