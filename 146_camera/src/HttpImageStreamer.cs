/*
 * Fetches camera images over HTTP in two modes. SnapshotStart issues one asynchronous request
 * whose completion decodes a single image, while MjpegStart opens a long-lived response and hands
 * its stream to an MjpegStreamer. Both report through the FrameReceivedHandler given at
 * construction, sending an Error status with a message when a request fails. The isSnapshot and
 * isMjpeg flags are set before each request and cleared by the Stop methods; the completion
 * callbacks check them so that a response arriving after a stop is closed instead of used.
 * Connection settings must be set before a Start call, because each request reads them at that
 * point.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Text;

namespace camera
{
	public class HttpImageStreamer
	{
		private string address;
		private int port;
		private bool authenticationRequired;
		private AuthType authType;
		private string username;
		private string password;

		private bool isCapture;

		private bool isSnapshot;

		private bool isMjpeg;

		private Stream videoStream = null;
		private MjpegStreamer mjpegStreamer = null;

		private FrameReceivedHandler frameReceivedHandler;

		#region Constructor, Destructor
		public HttpImageStreamer(FrameReceivedHandler frameReceivedHandler, bool isCapture=false)
		{
			this.frameReceivedHandler = frameReceivedHandler;
			this.isCapture = isCapture;
			this.address = "127.0.0.1";
			this.port = 80;
			this.authenticationRequired = false;
			this.authType = AuthType.Basic;
			this.username = "";
			this.password = "";
			videoStream = null;
			mjpegStreamer = null;
			isSnapshot = false;
		}
		#endregion


		#region Public members
		public string Address { get { return address; } set { address = value; } }
		public int Port { get { return port; } set { port = value; } }
		public bool AuthenticationRequired { get { return authenticationRequired; } set { authenticationRequired = value; } }
		public AuthType AuthenticationType { get { return authType; } set { authType = value; } }
		public string Username { get { return username; } set { username = value; } }
		public string Password { get { return password; } set { password = value; } }
		#endregion


		#region Private members
		/// <summary>
		/// Attaches a NetworkCredential only when authentication is required, leaving the scheme to
		/// be settled by the server's challenge.
		/// </summary>
		private void AddNetworkCredentials(WebRequest request)
		{
			if(!authenticationRequired)
			{
				return;
			}
			NetworkCredential cred = new NetworkCredential(username, password);
			request.Credentials = cred;
		}
		#endregion


		#region Snapshot
		/// <summary>
		/// With Basic auth the Authorization header is built up front: user and pw give "user:pw",
		/// which encodes to "dXNlcjpwdw==", so no challenge round trip is needed. Any other type
		/// uses AddNetworkCredentials. Only a malformed URL is caught and reported; other
		/// exceptions from creating the request reach the caller.
		/// </summary>
		public void SnapshotStart(string url)
		{
			//*** DRV-552, DRV-33
			try
			{
				HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(url);
				webRequest.CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.BypassCache);

				if(authType == AuthType.Basic)
				{
					if(authenticationRequired)
					{
						webRequest.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(username + ":" + password)));
					}
				}
				else
				{
					AddNetworkCredentials(webRequest);
				}
			
				// Tell this thread that we're good to go
				isSnapshot = true;
			
				// The callback runs on a thread-pool thread, so the handler is called off the
				// caller's thread.
				webRequest.BeginGetResponse(new AsyncCallback(AsyncSnapshotResponse), webRequest);
			}
			catch(UriFormatException ue)
			{
				isSnapshot = false;
				frameReceivedHandler(this, new ImageFrameEventArgs(null, CameraStatus.Error, ue.Message));
			}
		}

		/// <summary>
		/// Does not cancel the pending request; the callback sees the cleared flag and discards the
		/// response.
		/// </summary>
		public void SnapshotStop()
		{
			// Parent wants us to stop...
			isSnapshot = false;
		}
		#endregion



		#region MJPEG Streaming
		/// <summary>
		/// Unlike SnapshotStart, this does not send Basic credentials up front;
		/// AddNetworkCredentials is used for every auth type.
		/// </summary>
		public void MjpegStart(string url)
		{
			try
			{
				HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(url);
				webRequest.CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.BypassCache); //*** DRV-552, DRV-33

				AddNetworkCredentials(webRequest);
			
				isMjpeg = true;
				webRequest.BeginGetResponse(new AsyncCallback(AsyncMjpegResponse), webRequest);
			}
			catch(UriFormatException ue)
			{
				frameReceivedHandler(this, new ImageFrameEventArgs(null, CameraStatus.Error, ue.Message));
			}
		}

		/// <summary>
		/// Stops and detaches the streamer before closing the stream it reads from.
		/// </summary>
		public void MjpegStop()
		{
			// Parent wants us to stop...
			isMjpeg = false;
			if(mjpegStreamer != null)
			{
				mjpegStreamer.Streaming = false;
				mjpegStreamer.FrameReceived -= frameReceivedHandler;
				mjpegStreamer = null;
			}
			if(videoStream != null)
			{
				videoStream.Close();
				videoStream = null;
			}
		}
		#endregion

		#region Asynchronous requests
		/// <summary>
		/// When stopped, the response is still ended and closed to free the connection, and a
		/// WebException's response is closed the same way.
		/// </summary>
		private void AsyncSnapshotResponse(IAsyncResult result)
		{
			if(result.AsyncState == null || !isSnapshot)
			{
				if(result.AsyncState != null)
				{
					try
					{
						((HttpWebRequest)result.AsyncState).EndGetResponse(result).Close();
					}
					catch(WebException discarded)
					{
						if(discarded.Response != null)
						{
							discarded.Response.Close();
						}
					}
				}
				return;
			}
			
			// This is a local, not the field, so the finally block closes only this response's
			// stream and leaves any MJPEG stream alone.
			Stream videoStream = null;
			try
			{
				HttpWebRequest webRequest = (HttpWebRequest)result.AsyncState;
				WebResponse webResp = (WebResponse)webRequest.EndGetResponse(result);
				videoStream = webResp.GetResponseStream();

				string timeStamp = @"Frame: " + DateTime.Now;
                Bitmap img;
                // The decoded image is copied into a new Bitmap because an image from
                // Image.FromStream needs its stream kept open. The copy survives the stream being
                // closed in finally.
                using (Image decoded = Image.FromStream(videoStream))
                {
                    img = new Bitmap(decoded);
                }

				if(isCapture)
				{
					frameReceivedHandler(this, new ImageFrameEventArgs(img,  CameraStatus.Capture, timeStamp));
				}
				else
				{
					// ContentLength is -1 when the server gives no length.
					frameReceivedHandler(this, new ImageFrameEventArgs(img, webResp.ContentLength, CameraStatus.Snapshot, timeStamp));
				}
				
                return;
			}
			catch (WebException webEx)
			{
				// With Basic auth, a WWW-Authenticate header starting with Digest adds a hint to
				// the error message.
				string digStr = "";
				if(AuthenticationType == AuthType.Basic)
				{
					WebResponse resp = webEx.Response;
					if(resp != null)
					{
						for (int i = 0; i < resp.Headers.Count; i++)
						{
							if ((resp.Headers.Keys[i].Equals("WWW-Authenticate")) && (((NameValueCollection)resp.Headers)[i].StartsWith("Digest")))
							{
								digStr = " Digest Authentication required.";
							}
						}
					}
				}
				frameReceivedHandler(this, new ImageFrameEventArgs(null, CameraStatus.Error, webEx.Message + digStr));
			}
            catch(Exception ex)
            {
				frameReceivedHandler(this, new ImageFrameEventArgs(null, CameraStatus.Error, ex.Message));
            }
            finally
			{
                if (videoStream != null)
                {
                    videoStream.Close();
                }
			}
		}

        /// <summary>
        /// Ignored while a streamer is already running. If MjpegStop ran before the response
        /// arrived, the new stream is closed at once. Otherwise the stream is stored in the field
        /// and wrapped in an MjpegStreamer whose FrameReceived event is wired to the handler.
        /// </summary>
        private void AsyncMjpegResponse(IAsyncResult result)
		{
			if(result.AsyncState == null)
			{
				return;
			}

			if(mjpegStreamer != null && mjpegStreamer.Streaming)
			{
				return;
			}

			try
			{
				HttpWebRequest webRequest = (HttpWebRequest)result.AsyncState;
				WebResponse webResp = (WebResponse)webRequest.EndGetResponse(result);
				videoStream = webResp.GetResponseStream();
			}
            catch(Exception ex)
            {
				videoStream = null;
				frameReceivedHandler(this, new ImageFrameEventArgs(null, CameraStatus.Error, ex.Message));
			}

			if(videoStream == null)
			{
				return;
			}

			if(!isMjpeg)
			{
				videoStream.Close();
				videoStream = null;
				return;
			}

			mjpegStreamer = new MjpegStreamer(videoStream);
			mjpegStreamer.FrameReceived += frameReceivedHandler;
			mjpegStreamer.Streaming = true;
		}
		#endregion
	}
}
