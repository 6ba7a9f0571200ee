/*
 * Adapts a Driver to the ICamera interface. The constructor copies the driver's identity and
 * capability values, builds three streamers that all deliver frames to OnVideoReceived, and
 * creates two capture timers. Movement methods forward directly to driver commands. StartImage
 * records the mode and starts snapshot, MJPEG, H.264 or capture streaming; StopImage uses that
 * recorded mode to choose what to stop. Capture runs as a loop: the driver is asked to capture,
 * its ON status starts fetching the capture file from the controller, and the timers then re-fetch
 * each second and re-request capture each minute until StopImage.
 */
using System;
using Quasario.Client;

namespace camera
{
	public class ControlControlCamera : ICamera
	{
		#region Constructor

		public ControlControlCamera(Driver driver)
		{
			this.driver = driver;

			// OnStatusReceived acts only while imageMode is Capture, so status events arriving
			// before StartImage are ignored.
			driver.StatusReceived += OnStatusReceived;

			// Starts Offline; StartImage moves it to Connecting, and ControlControl drops frames
			// while Offline.
			Status = CameraStatus.Offline;
			Name = driver.Name;
			Manufacturer = driver.Manufacturer;
			Model = driver.Model;
			Address = driver.Address;

			// The address is set before this streamer exists, which is why the Address setter
			// checks for null. The capture streamer gets no address or credentials here; it is
			// handed a full URL on the controller instead.
			httpImageStreamer = new HttpImageStreamer(OnVideoReceived, false);
			httpImageStreamer.Address = driver.Address;
			httpImageStreamer.Port = driver.HttpPort;
			httpImageStreamer.AuthenticationRequired = driver.AuthRequired;
			httpImageStreamer.AuthenticationType = driver.CamAuthType;
			httpImageStreamer.Username = driver.Username;
			httpImageStreamer.Password = driver.Password;

			imageStreamer = new ImageStreamer(OnVideoReceived);

			captureImageStreamer = new HttpImageStreamer(OnVideoReceived, true);
			// captureTimer re-fetches the capture file every 1000 ms and captureOnTimer repeats
			// the capture-on request every 60000 ms. Both stay disabled until capture begins.
			captureTimer = new System.Timers.Timer(1000);
			captureTimer.Enabled = false;
			captureTimer.Elapsed += OnTimerCapture;

			captureOnTimer = new System.Timers.Timer(60000);
			captureOnTimer.Enabled = false;
			captureOnTimer.Elapsed += OnTimerCaptureOn;

			// Capabilities are copied once; later changes on the driver are not seen here.
			HasPan = driver.HasPan;
			HasPanScan = driver.HasPanScan;
			HasTilt = driver.HasTilt;
			HasTiltScan = driver.HasTiltScan;
			HasZoom = driver.HasZoom;
			HasHome = driver.HasHome;
			ImageModes = driver.ImageModes;
			HasNightMode = driver.HasNightMode;
			NumberPresets = driver.NumberPresets;
		}

		#endregion

		#region Public Events

		public event FrameReceivedHandler FrameReceived;

		#endregion

		#region Private Events

		/// <summary>
		/// The single relay for all three streamers and for capture errors; with no subscriber the
		/// frame is dropped.
		/// </summary>
		private void OnVideoReceived(object sender, ImageFrameEventArgs args)
		{
			if (FrameReceived == null)
				return;

			FrameReceived(sender, args);
		}

		#endregion

		#region Properties

		public CameraStatus Status
		{
			get { return status; }
			set { status = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Model
		{
			get { return model; }
			set { model = value; }
		}

		public string Manufacturer
		{
			get { return manufacturer; }
			set { manufacturer = value; }
		}

		public string Address
		{
			get { return address; }
			set 
			{ 
				address = value; 
				if (httpImageStreamer != null) httpImageStreamer.Address = value;
			}
		}

		public bool HasPan
		{
			get { return hasPan; }
			set { hasPan = value; }
		}

		public bool HasTilt
		{
			get { return hasTilt; }
			set { hasTilt = value; }
		}

		public bool HasZoom
		{
			get { return hasZoom; }
			set { hasZoom = value; }
		}

		public bool HasPanScan
		{
			get { return hasPanScan; }
			set { hasPanScan = value; }
		}

		public bool HasTiltScan
		{
			get { return hasTiltScan; }
			set { hasTiltScan = value; }
		}

		public uint ImageModes
		{
			get { return imageModes; }
			set { imageModes = value; }
		}

		public bool HasNightMode
		{
			get { return hasNightMode; }
			set { hasNightMode = value; }
		}

		public bool HasHome
		{
			get { return hasHome; }
			set { hasHome = value; }
		}

		public int NumberPresets
		{
			get { return numberPresets; }
			set { numberPresets = value; }
		}

		#endregion

		#region Public Method Functions

		public void PanLeft()
		{
			driver.SendCommand(Driver.Command.PAN_LEFT);
		}

		public void PanRight()
		{
			driver.SendCommand(Driver.Command.PAN_RIGHT);
		}

		public void PanScan()
		{
			driver.SendCommand(Driver.Command.PAN_SCAN);
		}

		public void TiltUp()
		{
			driver.SendCommand(Driver.Command.TILT_UP);
		}

		public void TiltDown()
		{
			driver.SendCommand(Driver.Command.TILT_DOWN);
		}

		public void TiltScan()
		{
			driver.SendCommand(Driver.Command.TILT_SCAN);
		}

		public void ZoomIn()
		{
			driver.SendCommand(Driver.Command.ZOOM_IN);
		}

		public void ZoomOut()
		{
			driver.SendCommand(Driver.Command.ZOOM_OUT);
		}

		public void Preset(Int32 preset)
		{
			driver.SendPresetCommand(preset);
		}

		public void Home()
		{
			driver.SendCommand(Driver.Command.HOME);
		}

		public void MoveTo(Int32 width, Int32 height, Int32 x, Int32 y)
		{
			driver.SendMoveToCommand(width, height, x, y);
		}

		#endregion

		#region IImageCoordinator Methods

		/// <summary>
		/// Each handled mode sets Connecting before starting. Any other mode is recorded in
		/// imageMode but starts nothing and leaves Status unchanged.
		/// </summary>
		public void StartImage(ImageMode mode, ImageResolution resolution)
		{
			imageMode = mode;

			switch (mode)
			{
				case ImageMode.Snapshot:
					Status = CameraStatus.Connecting;
					StartSnapshot(resolution);
					break;

				case ImageMode.Mjpeg:
					Status = CameraStatus.Connecting;
					StartMJpeg(resolution);
					break;

				case ImageMode.H264:
				case ImageMode.H264I:
					Status = CameraStatus.Connecting;
					StartH264(mode, resolution);
					break;

				case ImageMode.Capture:
					Status = CameraStatus.Connecting;
					StartCapture();
					break;
			}
		}

		public void StopImage()
		{
			StopImage(imageMode);
		}

		/// <summary>
		/// Status and imageMode are reset before the switch so capture timer callbacks fired during
		/// teardown return early. After this, the parameterless StopImage sees None and stops
		/// nothing further.
		/// </summary>
		public void StopImage(ImageMode mode)
		{
			Status = CameraStatus.Offline;
			imageMode = ImageMode.None;

			switch (mode)
			{
				case ImageMode.Snapshot:
					StopSnapshot();
					break;

				case ImageMode.Mjpeg:
					StopMjpeg();
					break;

				case ImageMode.H264:
				case ImageMode.H264I:
					StopH264();
					break;

				case ImageMode.Capture:
					StopCapture();
					break;
			}
		}

		#endregion

		#region Private Method Functions

		private void StartSnapshot(ImageResolution res)
		{
			var resX = getResolutionX(res);
			var resY = getResolutionY(res);

			// The query string is rebuilt only when the size changes. lastSizeX and lastSizeY
			// start at 0, so the first call always builds it; two successive Res_320x240 starts
			// reuse it.
			if (lastSizeX != resX || lastSizeY != resY)
			{
				lastSizeX = resX;
				lastSizeY = resY;

				snapshotQueryString = driver.GetSnapshotQueryString(resX, resY);
			}

			string uri = "http://" + driver.Address + ":" + driver.HttpPort + "/" + snapshotQueryString;

			httpImageStreamer.SnapshotStart(uri);
		}

		private void StopSnapshot()
		{
			httpImageStreamer.SnapshotStop();
		}

		private void StartMJpeg(ImageResolution res)  //HttpMJPEG
		{
			String username = null;
			String password = null;

			// Credentials are passed only when the driver requires authentication; otherwise both
			// stay null.
			if (driver.AuthRequired)
			{
				username = driver.Username;
				password = driver.Password;
			}
						
			string url = "http://" + driver.Address + ":" + driver.HttpPort + "/" + driver.GetMjpegQueryString(getResolutionX(res), getResolutionY(res), 5.0F);

			imageStreamer.Start(ImageMode.Mjpeg, url, username, password, res);
		}

		private void StopMjpeg()
		{
			imageStreamer.Stop();
		}

		private void StartH264(ImageMode mode, ImageResolution res)
		{
			String username = null;
			String password = null;

			if (driver.AuthRequired)
			{
				username = driver.Username;
				password = driver.Password;
			}

			string url;
			// The same query builder is used for both transports; only the scheme and port differ,
			// HttpPort versus RtspPort.
			if (driver.UseHttpForH264)
				url = "http://" + driver.Address + ":" + driver.HttpPort + "/" + driver.GetRtspH264QueryString(getResolutionX(res), getResolutionY(res), 20.0F);
			else
				url = "rtsp://" + driver.Address + ":" + driver.RtspPort + "/" + driver.GetRtspH264QueryString(getResolutionX(res), getResolutionY(res), 20.0F);

			imageStreamer.Start(mode, url, username, password, res);
		}

		private void StopH264()
		{
			imageStreamer.Stop();
		}
				
		private void StartCapture()
		{
			// The one-second fetch timer is not enabled here; it starts only when the driver
			// reports capture ON.
			captureOnTimer.Enabled = true;
			driver.SendCaptureOnCommand();
		}

		private void StopCapture()
		{
			// Timers stop first so no new fetch or capture request begins, then the driver is told
			// to stop, then any fetch in flight is stopped.
			captureTimer.Enabled = false;
			captureOnTimer.Enabled = false;
			driver.SendCaptureOffCommand();
			captureImageStreamer.SnapshotStop();
		}

		private void OnTimerCapture(Object source, System.Timers.ElapsedEventArgs e)
		{
			// Timer callbacks run on pool threads and can fire after StopImage, so they check the
			// mode first.
			if (imageMode != ImageMode.Capture) return;

			// The capture file is fetched from the controller's IP address, not the camera's, with
			// CaptureFile appended directly and no port.
			string url = "http://" + C4System.Instance.Controller.IPAddress + driver.CaptureFile;

			captureImageStreamer.SnapshotStart(url);
		}

		private void OnTimerCaptureOn(Object source, System.Timers.ElapsedEventArgs e)
		{
			if (imageMode != ImageMode.Capture) return;

			driver.SendCaptureOnCommand();
		}

		private void OnStatusReceived(Driver.CaptureStatus status, string message)
		{
			// ON starts per-second fetching and fetches once immediately; OFF re-requests capture.
			// ERROR is reported only while still Connecting: once frames arrive, ControlControl
			// copies their status, so later errors are ignored. The error is relayed as a null
			// frame carrying the message.
			switch (status)
			{
				case Driver.CaptureStatus.ON:
					if (imageMode != ImageMode.Capture) return;

					captureTimer.Enabled = true;

					string url = "http://" + C4System.Instance.Controller.IPAddress + driver.CaptureFile;

					captureImageStreamer.SnapshotStart(url);
					break;

				case Driver.CaptureStatus.OFF:
					if (imageMode != ImageMode.Capture) return;

					StartCapture();
					break;

				case Driver.CaptureStatus.ERROR:
					if (imageMode != ImageMode.Capture) return;
					if (Status != CameraStatus.Connecting) return;

					Status = CameraStatus.Error;

					OnVideoReceived(this, new ImageFrameEventArgs(null, CameraStatus.Error, message));
					break;
			}
		}

		static public int getResolutionX(ImageResolution res)
		{
			// Any resolution other than the two named cases gives 640, and getResolutionY gives
			// 480; Res_192x144 yields 192 by 144.
			var resX = 640;
			switch (res)
			{
				case ImageResolution.Res_320x240:
					resX = 320;
					break;

				case ImageResolution.Res_192x144:
					resX = 192;
					break;
			}
			return resX;
		}

		static public int getResolutionY(ImageResolution res)
		{
			var resY = 480;
			switch (res)
			{
				case ImageResolution.Res_320x240:
					resY = 240;
					break;

				case ImageResolution.Res_192x144:
					resY = 144;
					break;
			}
			return resY;
		}
		
		#endregion

		#region Member Variables

		private Driver driver;
		private HttpImageStreamer httpImageStreamer;
		private HttpImageStreamer captureImageStreamer;
		private ImageStreamer imageStreamer;
		private CameraStatus status;
		private string name = "Camera";
		private string model = "Unknown";
		private string manufacturer = "Unknown";
		private string address = "127.0.0.1";

		private bool hasPan;
		private bool hasPanScan;
		private bool hasTilt;
		private bool hasTiltScan;
		private bool hasZoom;
		private uint imageModes;
		private bool hasHome;
		private bool hasNightMode;
		private Int32 numberPresets;

		private Int32 lastSizeX;
		private Int32 lastSizeY;

		private readonly System.Timers.Timer captureTimer;     // Once started this timer will continue running until stopImage is called
		private readonly System.Timers.Timer captureOnTimer;  // Once per min tell driver to keep capture going
		private ImageMode imageMode;  // The image mode selected with StartImage

		private string snapshotQueryString = "";

		#endregion
	}
}
