// Stand-in for the online media lookup services (album, movie and broadcast lineup search, attribution logos): they are online services, so this answers every call as an unreachable service does.
using System;
using System.Collections;
using System.Reflection;
using System.Threading;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	#region Delegates

	/// <summary>
	/// The result of a search: AMGAlbumInfo, MovieInfo or BroadcastInfo items; null when the
	/// service gave none (could not be reached).
	/// </summary>
	public delegate void MediaCallback(ArrayList items);
	/// <summary>
	/// The url of an image (an attribution logo).
	/// </summary>
	public delegate void ImageUrlResultCallback(string url);
	public delegate void LineupsAsyncCallback(MediaWebService.LineupsResult lineupsResult);
	public delegate void LineupsAsyncCallbackV2(MediaV2.LineupsResult lineupsResult);

	#endregion

	/// <summary>
	/// The online media lookup services. The services cannot be reached: each call ends at once,
	/// on a pool thread, without a result. A search's MediaCallback gets null, a lineup search's
	/// callback a result without lineups; an image url callback is not called (there is no url).
	/// The Populate methods leave the media as it is (HasDetails stays false). A call aborted
	/// (Abort, ClearOutstandingCalls) before it ends calls nothing.
	/// </summary>
	public class WebService
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private readonly ArrayList m_outstanding = ArrayList.Synchronized(new ArrayList());

		public WebService()
		{
		}

		/// <summary>
		/// Searches albums by title and artist (either may be "").
		/// </summary>
		public IAsyncResult AlbumSearch(string album, string artist, MediaCallback callback)
		{
			return Call("AlbumSearch", delegate() { if (callback != null) callback(null); });
		}

		/// <summary>
		/// Searches movies by title; dvdOnly limits the search to DVD releases.
		/// </summary>
		public IAsyncResult MovieSearch(string title, bool dvdOnly, MediaCallback callback)
		{
			return Call("MovieSearch", delegate() { if (callback != null) callback(null); });
		}

		/// <summary>
		/// Reads an album's details (songs, cover, notes) into it; sets HasDetails when it could.
		/// </summary>
		public void PopulateAlbumDetails(AlbumInfo info)
		{
			log.Warn("The media lookup service cannot be reached: no album details");
		}

		/// <summary>
		/// Reads a movie's details into it; sets HasDetails when it could.
		/// </summary>
		public void PopulateMovieDetails(MovieInfo info)
		{
			log.Warn("The media lookup service cannot be reached: no movie details");
		}

		/// <summary>
		/// The broadcast lineups of a zip code, of a search type (FM, AM, XM, SIRIUS, ...).
		/// </summary>
		public IAsyncResult GetLineups(string zipCode, string searchType, LineupsAsyncCallback callback)
		{
			return Call("GetLineups", delegate() { if (callback != null) callback(new MediaWebService.LineupsResult()); });
		}

		public IAsyncResult GetLineupsV2(string zipCode, MediaV2.LineupTypeV2 lineupType, LineupsAsyncCallbackV2 callback)
		{
			return Call("GetLineupsV2", delegate() { if (callback != null) callback(new MediaV2.LineupsResult()); });
		}

		/// <summary>
		/// The stations (BroadcastInfo) of a lineup.
		/// </summary>
		public IAsyncResult GetStations(string lineupId, MediaCallback callback)
		{
			return Call("GetStations", delegate() { if (callback != null) callback(null); });
		}

		public IAsyncResult GetStationsV2(string lineupId, MediaCallback callback)
		{
			return Call("GetStationsV2", delegate() { if (callback != null) callback(null); });
		}

		/// <summary>
		/// The url of the music lookup service's logo.
		/// </summary>
		public IAsyncResult GetMusicAttributionUrl(ImageUrlResultCallback callback)
		{
			return Call("GetMusicAttributionUrl", null);
		}

		/// <summary>
		/// The url of the movie lookup service's logo.
		/// </summary>
		public IAsyncResult GetMovieAttributionUrl(ImageUrlResultCallback callback)
		{
			return Call("GetMovieAttributionUrl", null);
		}

		/// <summary>
		/// Ends a call without calling its callback; wait is not needed, as a call never blocks.
		/// </summary>
		public void Abort(IAsyncResult result, bool wait)
		{
			PendingCall call = result as PendingCall;
			if (call != null)
			{
				call.Abort();
				m_outstanding.Remove(call);
			}
		}

		/// <summary>
		/// Aborts every call not yet ended.
		/// </summary>
		public void ClearOutstandingCalls()
		{
			foreach (PendingCall call in m_outstanding.ToArray())
			{
				Abort(call, false);
			}
		}

		private IAsyncResult Call(string name, Action onFailed)
		{
			PendingCall call = new PendingCall();
			m_outstanding.Add(call);
			ThreadPool.QueueUserWorkItem(delegate(object state)
			{
				log.WarnFormat("The media lookup service cannot be reached: {0} has no result", name);
				m_outstanding.Remove(call);
				if (call.Complete() && onFailed != null)
				{
					try
					{
						onFailed();
					}
					catch (Exception ex)
					{
						log.Error("Error in a media lookup callback", ex);
					}
				}
			});
			return call;
		}

		/// <summary>
		/// A call to the service.
		/// </summary>
		private class PendingCall : IAsyncResult
		{
			private readonly ManualResetEvent m_done = new ManualResetEvent(false);
			private bool m_aborted;
			private bool m_completed;

			/// <summary>
			/// Ends the call; false when it was aborted before.
			/// </summary>
			internal bool Complete()
			{
				lock (this)
				{
					m_completed = true;
					m_done.Set();
					return !m_aborted;
				}
			}

			internal void Abort()
			{
				lock (this)
				{
					m_aborted = true;
					m_completed = true;
					m_done.Set();
				}
			}

			public object AsyncState
			{
				get { return null; }
			}

			public WaitHandle AsyncWaitHandle
			{
				get { return m_done; }
			}

			public bool CompletedSynchronously
			{
				get { return false; }
			}

			public bool IsCompleted
			{
				get { lock (this) { return m_completed; } }
			}
		}
	}
}

namespace Quasario.Client.MediaWebService
{
	/// <summary>
	/// A broadcast lineup (a provider's channel list for an area) of the first lookup service.
	/// </summary>
	public class Lineup
	{
		public string LineupID = "";
		public string Name = "";
	}

	public class LineupsResult
	{
		/// <summary>
		/// The lineups found; null when none.
		/// </summary>
		public Lineup[] Lineups;
	}
}

namespace Quasario.Client.MediaV2
{
	public enum LineupTypeV2
	{
		ALL,
		CABLE,
		SATELLITE,
		ANTENNA
	}

	/// <summary>
	/// A broadcast lineup of the second lookup service.
	/// </summary>
	public class Lineup
	{
		public string LineupID = "";
		public string Name = "";
	}

	public class LineupsResult
	{
		/// <summary>
		/// The lineups found; null when none.
		/// </summary>
		public Lineup[] Lineups;
	}
}
