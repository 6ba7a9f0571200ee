using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Quasario.Rhapsody.Metadata
{
	/// <remarks/>
	public partial class RhapsodyDirectMetadataAxisAdapterService : System.Web.Services.Protocols.SoapHttpClientProtocol
	{

		/// <remarks/>
		public void getAllPlaylistsJustAddedForUserAsync(string userName, string developerKey, string cobrandId, long filterRightsKey)
		{
			this.getAllPlaylistsJustAddedForUserAsync(userName, developerKey, cobrandId, filterRightsKey, null);
		}

		/// <remarks/>
		public void getAllPlaylistsJustAddedForUserAsync(string userName, string developerKey, string cobrandId, long filterRightsKey, object userState)
		{
			if ((this.getAllPlaylistsJustAddedForUserOperationCompleted == null))
			{
				this.getAllPlaylistsJustAddedForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllPlaylistsJustAddedForUserOperationCompleted);
			}
			this.InvokeAsync("getAllPlaylistsJustAddedForUser", new object[] {
						userName,
						developerKey,
						cobrandId,
						filterRightsKey}, this.getAllPlaylistsJustAddedForUserOperationCompleted, userState);
		}

		private void OngetAllPlaylistsJustAddedForUserOperationCompleted(object arg)
		{
			if ((this.getAllPlaylistsJustAddedForUserCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.getAllPlaylistsJustAddedForUserCompleted(this, new getAllPlaylistsJustAddedForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace = "urn:rhapsodydirectmetadata", ResponseNamespace = "urn:rhapsodydirectmetadata")]
		[return: System.Xml.Serialization.SoapElementAttribute("getPlaylistsJustAddedForGenreReturn")]
		public LitePlaylistMetadataList getPlaylistsJustAddedForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey)
		{
			object[] results = this.Invoke("getPlaylistsJustAddedForGenre", new object[] {
						genreId,
						start,
						end,
						cobrandId,
						filterRightsKey,
						developerKey});
			return ((LitePlaylistMetadataList)(results[0]));
		}

		/// <remarks/>
		public System.IAsyncResult BegingetPlaylistsJustAddedForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("getPlaylistsJustAddedForGenre", new object[] {
						genreId,
						start,
						end,
						cobrandId,
						filterRightsKey,
						developerKey}, callback, asyncState);
		}

		/// <remarks/>
		public LitePlaylistMetadataList EndgetPlaylistsJustAddedForGenre(System.IAsyncResult asyncResult)
		{
			object[] results = this.EndInvoke(asyncResult);
			return ((LitePlaylistMetadataList)(results[0]));
		}

		/// <remarks/>
		public void getPlaylistsJustAddedForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey)
		{
			this.getPlaylistsJustAddedForGenreAsync(genreId, start, end, cobrandId, filterRightsKey, developerKey, null);
		}

		/// <remarks/>
		public void getPlaylistsJustAddedForGenreAsync(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState)
		{
			if ((this.getPlaylistsJustAddedForGenreOperationCompleted == null))
			{
				this.getPlaylistsJustAddedForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPlaylistsJustAddedForGenreOperationCompleted);
			}
			this.InvokeAsync("getPlaylistsJustAddedForGenre", new object[] {
						genreId,
						start,
						end,
						cobrandId,
						filterRightsKey,
						developerKey}, this.getPlaylistsJustAddedForGenreOperationCompleted, userState);
		}

		private void OngetPlaylistsJustAddedForGenreOperationCompleted(object arg)
		{
			if ((this.getPlaylistsJustAddedForGenreCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.getPlaylistsJustAddedForGenreCompleted(this, new getPlaylistsJustAddedForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace = "urn:rhapsodydirectmetadata", ResponseNamespace = "urn:rhapsodydirectmetadata")]
		[return: System.Xml.Serialization.SoapElementAttribute("getAllPlaylistsJustAddedForGenreReturn")]
		public LitePlaylistMetadataList getAllPlaylistsJustAddedForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey)
		{
			object[] results = this.Invoke("getAllPlaylistsJustAddedForGenre", new object[] {
						genreId,
						cobrandId,
						filterRightsKey,
						developerKey});
			return ((LitePlaylistMetadataList)(results[0]));
		}

		/// <remarks/>
		public System.IAsyncResult BegingetAllPlaylistsJustAddedForGenre(string genreId, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("getAllPlaylistsJustAddedForGenre", new object[] {
						genreId,
						cobrandId,
						filterRightsKey,
						developerKey}, callback, asyncState);
		}

		/// <remarks/>
		public LitePlaylistMetadataList EndgetAllPlaylistsJustAddedForGenre(System.IAsyncResult asyncResult)
		{
			object[] results = this.EndInvoke(asyncResult);
			return ((LitePlaylistMetadataList)(results[0]));
		}

		/// <remarks/>
		public void getAllPlaylistsJustAddedForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey)
		{
			this.getAllPlaylistsJustAddedForGenreAsync(genreId, cobrandId, filterRightsKey, developerKey, null);
		}

		/// <remarks/>
		public void getAllPlaylistsJustAddedForGenreAsync(string genreId, string cobrandId, long filterRightsKey, string developerKey, object userState)
		{
			if ((this.getAllPlaylistsJustAddedForGenreOperationCompleted == null))
			{
				this.getAllPlaylistsJustAddedForGenreOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllPlaylistsJustAddedForGenreOperationCompleted);
			}
			this.InvokeAsync("getAllPlaylistsJustAddedForGenre", new object[] {
						genreId,
						cobrandId,
						filterRightsKey,
						developerKey}, this.getAllPlaylistsJustAddedForGenreOperationCompleted, userState);
		}

		private void OngetAllPlaylistsJustAddedForGenreOperationCompleted(object arg)
		{
			if ((this.getAllPlaylistsJustAddedForGenreCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.getAllPlaylistsJustAddedForGenreCompleted(this, new getAllPlaylistsJustAddedForGenreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace = "urn:rhapsodydirectmetadata", ResponseNamespace = "urn:rhapsodydirectmetadata")]
		[return: System.Xml.Serialization.SoapElementAttribute("getPlaylistsJustAddedForPlaylistCategoryReturn")]
		public LitePlaylistMetadataList getPlaylistsJustAddedForPlaylistCategory(string category, int start, int end, string cobrandId, long filterRightsKey, string developerKey)
		{
			object[] results = this.Invoke("getPlaylistsJustAddedForPlaylistCategory", new object[] {
						category,
						start,
						end,
						cobrandId,
						filterRightsKey,
						developerKey});
			return ((LitePlaylistMetadataList)(results[0]));
		}

		/// <remarks/>
		public System.IAsyncResult BegingetPlaylistsJustAddedForPlaylistCategory(string category, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("getPlaylistsJustAddedForPlaylistCategory", new object[] {
						category,
						start,
						end,
						cobrandId,
						filterRightsKey,
						developerKey}, callback, asyncState);
		}

		/// <remarks/>
		public LitePlaylistMetadataList EndgetPlaylistsJustAddedForPlaylistCategory(System.IAsyncResult asyncResult)
		{
			object[] results = this.EndInvoke(asyncResult);
			return ((LitePlaylistMetadataList)(results[0]));
		}

		/// <remarks/>
		public void getPlaylistsJustAddedForPlaylistCategoryAsync(string category, int start, int end, string cobrandId, long filterRightsKey, string developerKey)
		{
			this.getPlaylistsJustAddedForPlaylistCategoryAsync(category, start, end, cobrandId, filterRightsKey, developerKey, null);
		}

		/// <remarks/>
		public void getPlaylistsJustAddedForPlaylistCategoryAsync(string category, int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState)
		{
			if ((this.getPlaylistsJustAddedForPlaylistCategoryOperationCompleted == null))
			{
				this.getPlaylistsJustAddedForPlaylistCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPlaylistsJustAddedForPlaylistCategoryOperationCompleted);
			}
			this.InvokeAsync("getPlaylistsJustAddedForPlaylistCategory", new object[] {
						category,
						start,
						end,
						cobrandId,
						filterRightsKey,
						developerKey}, this.getPlaylistsJustAddedForPlaylistCategoryOperationCompleted, userState);
		}

		private void OngetPlaylistsJustAddedForPlaylistCategoryOperationCompleted(object arg)
		{
			if ((this.getPlaylistsJustAddedForPlaylistCategoryCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.getPlaylistsJustAddedForPlaylistCategoryCompleted(this, new getPlaylistsJustAddedForPlaylistCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace = "urn:rhapsodydirectmetadata", ResponseNamespace = "urn:rhapsodydirectmetadata")]
		[return: System.Xml.Serialization.SoapElementAttribute("getAllPlaylistsJustAddedForPlaylistCategoryReturn")]
		public LitePlaylistMetadataList getAllPlaylistsJustAddedForPlaylistCategory(string category, string cobrandId, long filterRightsKey, string developerKey)
		{
			object[] results = this.Invoke("getAllPlaylistsJustAddedForPlaylistCategory", new object[] {
						category,
						cobrandId,
						filterRightsKey,
						developerKey});
			return ((LitePlaylistMetadataList)(results[0]));
		}

		/// <remarks/>
		public System.IAsyncResult BegingetAllPlaylistsJustAddedForPlaylistCategory(string category, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("getAllPlaylistsJustAddedForPlaylistCategory", new object[] {
						category,
						cobrandId,
						filterRightsKey,
						developerKey}, callback, asyncState);
		}

		/// <remarks/>
		public LitePlaylistMetadataList EndgetAllPlaylistsJustAddedForPlaylistCategory(System.IAsyncResult asyncResult)
		{
			object[] results = this.EndInvoke(asyncResult);
			return ((LitePlaylistMetadataList)(results[0]));
		}

		/// <remarks/>
		public void getAllPlaylistsJustAddedForPlaylistCategoryAsync(string category, string cobrandId, long filterRightsKey, string developerKey)
		{
			this.getAllPlaylistsJustAddedForPlaylistCategoryAsync(category, cobrandId, filterRightsKey, developerKey, null);
		}

		/// <remarks/>
		public void getAllPlaylistsJustAddedForPlaylistCategoryAsync(string category, string cobrandId, long filterRightsKey, string developerKey, object userState)
		{
			if ((this.getAllPlaylistsJustAddedForPlaylistCategoryOperationCompleted == null))
			{
				this.getAllPlaylistsJustAddedForPlaylistCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllPlaylistsJustAddedForPlaylistCategoryOperationCompleted);
			}
			this.InvokeAsync("getAllPlaylistsJustAddedForPlaylistCategory", new object[] {
						category,
						cobrandId,
						filterRightsKey,
						developerKey}, this.getAllPlaylistsJustAddedForPlaylistCategoryOperationCompleted, userState);
		}

		private void OngetAllPlaylistsJustAddedForPlaylistCategoryOperationCompleted(object arg)
		{
			if ((this.getAllPlaylistsJustAddedForPlaylistCategoryCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.getAllPlaylistsJustAddedForPlaylistCategoryCompleted(this, new getAllPlaylistsJustAddedForPlaylistCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace = "urn:rhapsodydirectmetadata", ResponseNamespace = "urn:rhapsodydirectmetadata")]
		[return: System.Xml.Serialization.SoapElementAttribute("getFeaturedPlaylistsReturn")]
		public LitePlaylistMetadataList getFeaturedPlaylists(string developerKey)
		{
			object[] results = this.Invoke("getFeaturedPlaylists", new object[] {
						developerKey});
			return ((LitePlaylistMetadataList)(results[0]));
		}

		/// <remarks/>
		public System.IAsyncResult BegingetFeaturedPlaylists(string developerKey, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("getFeaturedPlaylists", new object[] {
						developerKey}, callback, asyncState);
		}

		/// <remarks/>
		public LitePlaylistMetadataList EndgetFeaturedPlaylists(System.IAsyncResult asyncResult)
		{
			object[] results = this.EndInvoke(asyncResult);
			return ((LitePlaylistMetadataList)(results[0]));
		}

		/// <remarks/>
		public void getFeaturedPlaylistsAsync(string developerKey)
		{
			this.getFeaturedPlaylistsAsync(developerKey, null);
		}

		/// <remarks/>
		public void getFeaturedPlaylistsAsync(string developerKey, object userState)
		{
			if ((this.getFeaturedPlaylistsOperationCompleted == null))
			{
				this.getFeaturedPlaylistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetFeaturedPlaylistsOperationCompleted);
			}
			this.InvokeAsync("getFeaturedPlaylists", new object[] {
						developerKey}, this.getFeaturedPlaylistsOperationCompleted, userState);
		}

		private void OngetFeaturedPlaylistsOperationCompleted(object arg)
		{
			if ((this.getFeaturedPlaylistsCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.getFeaturedPlaylistsCompleted(this, new getFeaturedPlaylistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace = "urn:rhapsodydirectmetadata", ResponseNamespace = "urn:rhapsodydirectmetadata")]
		[return: System.Xml.Serialization.SoapElementAttribute("getExclusiveAlbumsReturn")]
		public LiteAlbumMetadataList getExclusiveAlbums(int start, int end, string cobrandId, long filterRightsKey, string developerKey)
		{
			object[] results = this.Invoke("getExclusiveAlbums", new object[] {
						start,
						end,
						cobrandId,
						filterRightsKey,
						developerKey});
			return ((LiteAlbumMetadataList)(results[0]));
		}

		/// <remarks/>
		public System.IAsyncResult BegingetExclusiveAlbums(int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("getExclusiveAlbums", new object[] {
						start,
						end,
						cobrandId,
						filterRightsKey,
						developerKey}, callback, asyncState);
		}

		/// <remarks/>
		public LiteAlbumMetadataList EndgetExclusiveAlbums(System.IAsyncResult asyncResult)
		{
			object[] results = this.EndInvoke(asyncResult);
			return ((LiteAlbumMetadataList)(results[0]));
		}

		/// <remarks/>
		public void getExclusiveAlbumsAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey)
		{
			this.getExclusiveAlbumsAsync(start, end, cobrandId, filterRightsKey, developerKey, null);
		}

		/// <remarks/>
		public void getExclusiveAlbumsAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState)
		{
			if ((this.getExclusiveAlbumsOperationCompleted == null))
			{
				this.getExclusiveAlbumsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetExclusiveAlbumsOperationCompleted);
			}
			this.InvokeAsync("getExclusiveAlbums", new object[] {
						start,
						end,
						cobrandId,
						filterRightsKey,
						developerKey}, this.getExclusiveAlbumsOperationCompleted, userState);
		}

		private void OngetExclusiveAlbumsOperationCompleted(object arg)
		{
			if ((this.getExclusiveAlbumsCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.getExclusiveAlbumsCompleted(this, new getExclusiveAlbumsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace = "urn:rhapsodydirectmetadata", ResponseNamespace = "urn:rhapsodydirectmetadata")]
		[return: System.Xml.Serialization.SoapElementAttribute("getAllExclusiveAlbumsReturn")]
		public LiteAlbumMetadataList getAllExclusiveAlbums(string cobrandId, long filterRightsKey, string developerKey)
		{
			object[] results = this.Invoke("getAllExclusiveAlbums", new object[] {
						cobrandId,
						filterRightsKey,
						developerKey});
			return ((LiteAlbumMetadataList)(results[0]));
		}

		/// <remarks/>
		public System.IAsyncResult BegingetAllExclusiveAlbums(string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("getAllExclusiveAlbums", new object[] {
						cobrandId,
						filterRightsKey,
						developerKey}, callback, asyncState);
		}

		/// <remarks/>
		public LiteAlbumMetadataList EndgetAllExclusiveAlbums(System.IAsyncResult asyncResult)
		{
			object[] results = this.EndInvoke(asyncResult);
			return ((LiteAlbumMetadataList)(results[0]));
		}

		/// <remarks/>
		public void getAllExclusiveAlbumsAsync(string cobrandId, long filterRightsKey, string developerKey)
		{
			this.getAllExclusiveAlbumsAsync(cobrandId, filterRightsKey, developerKey, null);
		}

		/// <remarks/>
		public void getAllExclusiveAlbumsAsync(string cobrandId, long filterRightsKey, string developerKey, object userState)
		{
			if ((this.getAllExclusiveAlbumsOperationCompleted == null))
			{
				this.getAllExclusiveAlbumsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllExclusiveAlbumsOperationCompleted);
			}
			this.InvokeAsync("getAllExclusiveAlbums", new object[] {
						cobrandId,
						filterRightsKey,
						developerKey}, this.getAllExclusiveAlbumsOperationCompleted, userState);
		}

		private void OngetAllExclusiveAlbumsOperationCompleted(object arg)
		{
			if ((this.getAllExclusiveAlbumsCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.getAllExclusiveAlbumsCompleted(this, new getAllExclusiveAlbumsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace = "urn:rhapsodydirectmetadata", ResponseNamespace = "urn:rhapsodydirectmetadata")]
		[return: System.Xml.Serialization.SoapElementAttribute("getStaffPicksReturn")]
		public LiteAlbumMetadataList getStaffPicks(int start, int end, string cobrandId, long filterRightsKey, string developerKey)
		{
			object[] results = this.Invoke("getStaffPicks", new object[] {
						start,
						end,
						cobrandId,
						filterRightsKey,
						developerKey});
			return ((LiteAlbumMetadataList)(results[0]));
		}

		/// <remarks/>
		public System.IAsyncResult BegingetStaffPicks(int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("getStaffPicks", new object[] {
						start,
						end,
						cobrandId,
						filterRightsKey,
						developerKey}, callback, asyncState);
		}

		/// <remarks/>
		public LiteAlbumMetadataList EndgetStaffPicks(System.IAsyncResult asyncResult)
		{
			object[] results = this.EndInvoke(asyncResult);
			return ((LiteAlbumMetadataList)(results[0]));
		}

		/// <remarks/>
		public void getStaffPicksAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey)
		{
			this.getStaffPicksAsync(start, end, cobrandId, filterRightsKey, developerKey, null);
		}

		/// <remarks/>
		public void getStaffPicksAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState)
		{
			if ((this.getStaffPicksOperationCompleted == null))
			{
				this.getStaffPicksOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetStaffPicksOperationCompleted);
			}
			this.InvokeAsync("getStaffPicks", new object[] {
						start,
						end,
						cobrandId,
						filterRightsKey,
						developerKey}, this.getStaffPicksOperationCompleted, userState);
		}

		private void OngetStaffPicksOperationCompleted(object arg)
		{
			if ((this.getStaffPicksCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.getStaffPicksCompleted(this, new getStaffPicksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace = "urn:rhapsodydirectmetadata", ResponseNamespace = "urn:rhapsodydirectmetadata")]
		[return: System.Xml.Serialization.SoapElementAttribute("getAllStaffPicksReturn")]
		public LiteAlbumMetadataList getAllStaffPicks(string cobrandId, long filterRightsKey, string developerKey)
		{
			object[] results = this.Invoke("getAllStaffPicks", new object[] {
						cobrandId,
						filterRightsKey,
						developerKey});
			return ((LiteAlbumMetadataList)(results[0]));
		}

		/// <remarks/>
		public System.IAsyncResult BegingetAllStaffPicks(string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("getAllStaffPicks", new object[] {
						cobrandId,
						filterRightsKey,
						developerKey}, callback, asyncState);
		}

		/// <remarks/>
		public LiteAlbumMetadataList EndgetAllStaffPicks(System.IAsyncResult asyncResult)
		{
			object[] results = this.EndInvoke(asyncResult);
			return ((LiteAlbumMetadataList)(results[0]));
		}

		/// <remarks/>
		public void getAllStaffPicksAsync(string cobrandId, long filterRightsKey, string developerKey)
		{
			this.getAllStaffPicksAsync(cobrandId, filterRightsKey, developerKey, null);
		}

		/// <remarks/>
		public void getAllStaffPicksAsync(string cobrandId, long filterRightsKey, string developerKey, object userState)
		{
			if ((this.getAllStaffPicksOperationCompleted == null))
			{
				this.getAllStaffPicksOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllStaffPicksOperationCompleted);
			}
			this.InvokeAsync("getAllStaffPicks", new object[] {
						cobrandId,
						filterRightsKey,
						developerKey}, this.getAllStaffPicksOperationCompleted, userState);
		}

		private void OngetAllStaffPicksOperationCompleted(object arg)
		{
			if ((this.getAllStaffPicksCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.getAllStaffPicksCompleted(this, new getAllStaffPicksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace = "urn:rhapsodydirectmetadata", ResponseNamespace = "urn:rhapsodydirectmetadata")]
		[return: System.Xml.Serialization.SoapElementAttribute("getAlbumsJustAddedReturn")]
		public LiteAlbumMetadataList getAlbumsJustAdded(int start, int end, string cobrandId, long filterRightsKey, string developerKey)
		{
			object[] results = this.Invoke("getAlbumsJustAdded", new object[] {
						start,
						end,
						cobrandId,
						filterRightsKey,
						developerKey});
			return ((LiteAlbumMetadataList)(results[0]));
		}

		/// <remarks/>
		public System.IAsyncResult BegingetAlbumsJustAdded(int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("getAlbumsJustAdded", new object[] {
						start,
						end,
						cobrandId,
						filterRightsKey,
						developerKey}, callback, asyncState);
		}

		/// <remarks/>
		public LiteAlbumMetadataList EndgetAlbumsJustAdded(System.IAsyncResult asyncResult)
		{
			object[] results = this.EndInvoke(asyncResult);
			return ((LiteAlbumMetadataList)(results[0]));
		}

		/// <remarks/>
		public void getAlbumsJustAddedAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey)
		{
			this.getAlbumsJustAddedAsync(start, end, cobrandId, filterRightsKey, developerKey, null);
		}

		/// <remarks/>
		public void getAlbumsJustAddedAsync(int start, int end, string cobrandId, long filterRightsKey, string developerKey, object userState)
		{
			if ((this.getAlbumsJustAddedOperationCompleted == null))
			{
				this.getAlbumsJustAddedOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAlbumsJustAddedOperationCompleted);
			}
			this.InvokeAsync("getAlbumsJustAdded", new object[] {
						start,
						end,
						cobrandId,
						filterRightsKey,
						developerKey}, this.getAlbumsJustAddedOperationCompleted, userState);
		}

		private void OngetAlbumsJustAddedOperationCompleted(object arg)
		{
			if ((this.getAlbumsJustAddedCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.getAlbumsJustAddedCompleted(this, new getAlbumsJustAddedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace = "urn:rhapsodydirectmetadata", ResponseNamespace = "urn:rhapsodydirectmetadata")]
		[return: System.Xml.Serialization.SoapElementAttribute("getAllAlbumsJustAddedReturn")]
		public LiteAlbumMetadataList getAllAlbumsJustAdded(string cobrandId, long filterRightsKey, string developerKey)
		{
			object[] results = this.Invoke("getAllAlbumsJustAdded", new object[] {
						cobrandId,
						filterRightsKey,
						developerKey});
			return ((LiteAlbumMetadataList)(results[0]));
		}

		/// <remarks/>
		public System.IAsyncResult BegingetAllAlbumsJustAdded(string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("getAllAlbumsJustAdded", new object[] {
						cobrandId,
						filterRightsKey,
						developerKey}, callback, asyncState);
		}

		/// <remarks/>
		public LiteAlbumMetadataList EndgetAllAlbumsJustAdded(System.IAsyncResult asyncResult)
		{
			object[] results = this.EndInvoke(asyncResult);
			return ((LiteAlbumMetadataList)(results[0]));
		}

		/// <remarks/>
		public void getAllAlbumsJustAddedAsync(string cobrandId, long filterRightsKey, string developerKey)
		{
			this.getAllAlbumsJustAddedAsync(cobrandId, filterRightsKey, developerKey, null);
		}

		/// <remarks/>
		public void getAllAlbumsJustAddedAsync(string cobrandId, long filterRightsKey, string developerKey, object userState)
		{
			if ((this.getAllAlbumsJustAddedOperationCompleted == null))
			{
				this.getAllAlbumsJustAddedOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllAlbumsJustAddedOperationCompleted);
			}
			this.InvokeAsync("getAllAlbumsJustAdded", new object[] {
						cobrandId,
						filterRightsKey,
						developerKey}, this.getAllAlbumsJustAddedOperationCompleted, userState);
		}

		private void OngetAllAlbumsJustAddedOperationCompleted(object arg)
		{
			if ((this.getAllAlbumsJustAddedCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.getAllAlbumsJustAddedCompleted(this, new getAllAlbumsJustAddedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace = "urn:rhapsodydirectmetadata", ResponseNamespace = "urn:rhapsodydirectmetadata")]
		[return: System.Xml.Serialization.SoapElementAttribute("getIndexOfAllAlbumsJustAddedReturn")]
		public AlphaIndex getIndexOfAllAlbumsJustAdded(string cobrandId, long filterRightsKey, string developerKey)
		{
			object[] results = this.Invoke("getIndexOfAllAlbumsJustAdded", new object[] {
						cobrandId,
						filterRightsKey,
						developerKey});
			return ((AlphaIndex)(results[0]));
		}

		/// <remarks/>
		public System.IAsyncResult BegingetIndexOfAllAlbumsJustAdded(string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("getIndexOfAllAlbumsJustAdded", new object[] {
						cobrandId,
						filterRightsKey,
						developerKey}, callback, asyncState);
		}

		/// <remarks/>
		public AlphaIndex EndgetIndexOfAllAlbumsJustAdded(System.IAsyncResult asyncResult)
		{
			object[] results = this.EndInvoke(asyncResult);
			return ((AlphaIndex)(results[0]));
		}

		/// <remarks/>
		public void getIndexOfAllAlbumsJustAddedAsync(string cobrandId, long filterRightsKey, string developerKey)
		{
			this.getIndexOfAllAlbumsJustAddedAsync(cobrandId, filterRightsKey, developerKey, null);
		}

		/// <remarks/>
		public void getIndexOfAllAlbumsJustAddedAsync(string cobrandId, long filterRightsKey, string developerKey, object userState)
		{
			if ((this.getIndexOfAllAlbumsJustAddedOperationCompleted == null))
			{
				this.getIndexOfAllAlbumsJustAddedOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIndexOfAllAlbumsJustAddedOperationCompleted);
			}
			this.InvokeAsync("getIndexOfAllAlbumsJustAdded", new object[] {
						cobrandId,
						filterRightsKey,
						developerKey}, this.getIndexOfAllAlbumsJustAddedOperationCompleted, userState);
		}

		private void OngetIndexOfAllAlbumsJustAddedOperationCompleted(object arg)
		{
			if ((this.getIndexOfAllAlbumsJustAddedCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.getIndexOfAllAlbumsJustAddedCompleted(this, new getIndexOfAllAlbumsJustAddedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace = "urn:rhapsodydirectmetadata", ResponseNamespace = "urn:rhapsodydirectmetadata")]
		[return: System.Xml.Serialization.SoapElementAttribute("getAlbumsJustAddedForGenreReturn")]
		public LiteAlbumMetadataList getAlbumsJustAddedForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey)
		{
			object[] results = this.Invoke("getAlbumsJustAddedForGenre", new object[] {
						genreId,
						start,
						end,
						cobrandId,
						filterRightsKey,
						developerKey});
			return ((LiteAlbumMetadataList)(results[0]));
		}

		/// <remarks/>
		public System.IAsyncResult BegingetAlbumsJustAddedForGenre(string genreId, int start, int end, string cobrandId, long filterRightsKey, string developerKey, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("getAlbumsJustAddedForGenre", new object[] {
						genreId,
						start,
						end,
						cobrandId,
						filterRightsKey,
						developerKey}, callback, asyncState);
		}

		/// <remarks/>
		public LiteAlbumMetadataList EndgetAlbumsJustAddedForGenre(System.IAsyncResult asyncResult)
		{
			object[] results = this.EndInvoke(asyncResult);
			return ((LiteAlbumMetadataList)(results[0]));
		}
	}
}
