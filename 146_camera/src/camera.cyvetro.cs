/*
 * Hosts a camera view with its controls. Assigning CurrentCamera fills the resolution and
 * image-mode lists from the camera's capabilities, enables the preset and pan/tilt/zoom buttons
 * the camera supports, and shows its name, address, manufacturer and model. Choosing an image mode
 * or a resolution stops the running stream and starts a new one through the camera's
 * StopImage/StartImage, and the imageMode field records which mode must be stopped next. Snapshot
 * mode is refreshed either by a button or by a timer whose period comes from the refresh-rate
 * list. PTZ events, preset clicks and clicks on the picture are passed to the camera, and status
 * updates are marshalled to the UI thread when needed.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;

namespace camera
{
	public class CameraViewportControl : UserControl
	{

        /// <summary>
        /// Maps each CameraStatus to its status-bar text; UpdateCameraStatus indexes it directly,
        /// so a status that is not added here makes the indexer throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<CameraStatus, string> statusLookup;

        private IContainer components;
        private CameraViewport camera_viewport;
        private Label name_lbl;
        private Label label1;
        private Label address_lbl;
        private CameraPtzControl camera_ptz_control;
        private Button refresh_btn;
        private Label presets_lbl;
        private Button preset_1_btn;
        private Button preset_2_btn;
        private Button preset_3_btn;
        private Button preset_4_btn;
        private Button preset_8_btn;
        private Button preset_7_btn;
        private Button preset_6_btn;
        private Button preset_5_btn;
        private Label resolution_lbl;
        private ComboBox resolution_cmb;
        private ComboBox refresh_rate_cmb;
        private Label label2;
        private Label label3;
        private Label manufacturer_lbl;
        private Label model_lbl;
        /// <summary>
        /// Null means no camera is assigned; every handler that talks to the camera checks for null
        /// first and otherwise does nothing.
        /// </summary>
        private ICamera currentCamera;
        private Label camera_status_lbl;
        private Label image_view_lbl;
        /// <summary>
        /// Backing value of RefreshRate, also written directly by the refresh-rate list's handler;
        /// StartRefreshRateTimer reads it to choose the timer period.
        /// </summary>
        private SnapshotRefreshRate refreshRate;
        /// <summary>
        /// Drives automatic snapshot refreshes; it stays disabled except while a positive refresh
        /// period is chosen, and its Interval is reset each time the rate is applied.
        /// </summary>
        private readonly System.Timers.Timer snapshotTimer;
        private ComboBox imageModeComboBox;
        /// <summary>
        /// The mode last started on the camera, passed to StopImage before any new stream is
        /// started so that the right stream is stopped.
        /// </summary>
        private ImageMode imageMode;
        private TextBox messageTextBox;

        /// <summary>
        /// Builds the status text table once for all instances; every CameraStatus handled in
        /// SafeUpdateCameraStatusLbl has an entry here.
        /// </summary>
        static CameraViewportControl()
        {
            statusLookup = new Dictionary<CameraStatus, string>();
            statusLookup.Add(CameraStatus.Offline, "Status = Offline");
            statusLookup.Add(CameraStatus.Connecting, "Status = Connecting");
            statusLookup.Add(CameraStatus.Mjpeg, "Status = Motion JPEG");
            statusLookup.Add(CameraStatus.Snapshot, "Status = Snapshot");
            statusLookup.Add(CameraStatus.H264, "Status = H264");
            statusLookup.Add(CameraStatus.H264I, "Status = H264 Interlaced");
            statusLookup.Add(CameraStatus.Error, "Status = Error");
            statusLookup.Add(CameraStatus.Capture, "Status = Image Capture");

        }

        public CameraViewportControl()
		{
            InitializeComponent();
            // The 60000 ms interval is only a starting value; StartRefreshRateTimer sets the real
            // interval before it enables the timer.
            this.snapshotTimer = new System.Timers.Timer(60000);
			this.snapshotTimer.Enabled = false;
			// With no SynchronizingObject set, Elapsed is raised on a thread-pool thread, so
			// OnTimerSnapshot runs off the UI thread.
			this.snapshotTimer.Elapsed += OnTimerSnapshot;

            // Runs with currentCamera still null, so the control starts in its cleared,
            // all-disabled state.
            InitializeCameraViewportControl();
		}


		/// <summary>
		/// Resets the refresh rate to Manual and then either sets up every control from the current
		/// camera or clears and disables them all when there is no camera.
		/// </summary>
		void InitializeCameraViewportControl()
		{
            RefreshRate = SnapshotRefreshRate.Manual;

			if (currentCamera != null)
			{
                if (!Quasario.Client.C4System.Instance.IsRemoteController)
                {
                    this.resolution_cmb.Enabled = true;
                }
                // The list must be filled before SelectedIndex is set; going from -1 to 0 raises
                // resolution_cmb_SelectedIndexChanged, which starts the stream in the current
                // imageMode at the new resolution.
                populateResolutionCmb();

                resolution_cmb.SelectedIndex = 0;

                // Setting SelectedIndex to 0 below raises imageModeComboBox_SelectedIndexChanged,
                // which stops the previous mode and starts the first supported one; a camera with
                // no mode bits leaves the list empty and starts nothing.
                populateImageModeCmb();

                if (imageModeComboBox.Items.Count > 0)
                {
                    if (!Quasario.Client.C4System.Instance.IsRemoteController)
                    {
                        this.imageModeComboBox.Enabled = true;
                    }
                    imageModeComboBox.SelectedIndex = 0;
                }

				this.CameraName = this.currentCamera.Name;
				this.CameraAddress = this.currentCamera.Address;
                this.CameraManufacturer = this.currentCamera.Manufacturer;
                this.CameraModel = this.currentCamera.Model;

				// All eight buttons are disabled first and then only buttons 1 through
				// NumberPresets are enabled; with NumberPresets at 3, buttons 1 to 3 are on and 4
				// to 8 stay off, and numbers above 8 fall through PresetBtnEnabled's switch with
				// no effect.
				this.PresetBtnEnabled(0, false);

				if (this.currentCamera.NumberPresets > 0)
				{
					for (int i = 1; i <= this.currentCamera.NumberPresets; i++)
					{
						this.PresetBtnEnabled(i, true);
					}
				}

				// Each PTZ button is enabled or disabled according to the matching capability
				// flag, so buttons left over from a previous camera are reset as well.
				this.camera_ptz_control.EnableHomeBtn(this.currentCamera.HasHome);

				this.camera_ptz_control.EnablePanBtn(this.currentCamera.HasPan);

				this.camera_ptz_control.EnablePanScanBtn(this.currentCamera.HasPanScan);

				this.camera_ptz_control.EnabletiltBtn(this.currentCamera.HasTilt);

				this.camera_ptz_control.enableTiltScanBtn(this.currentCamera.HasTiltScan);

				this.camera_ptz_control.enableZoomBtn(this.currentCamera.HasZoom);
			}
			else
			{
				this.CameraName = "";
				this.CameraAddress = "";
                this.CameraManufacturer = "";
                this.CameraModel = "";

                // Unlike the camera branch, this branch disables every selector, including the
                // refresh-rate list.
                this.imageModeComboBox.Enabled = false;
                this.resolution_cmb.Enabled = false;
                this.refresh_rate_cmb.Enabled = false;

                this.PresetBtnEnabled(0, false);

				this.camera_ptz_control.EnableHomeBtn(false);

				this.camera_ptz_control.EnablePanBtn(false);

				this.camera_ptz_control.EnablePanScanBtn(false);

				this.camera_ptz_control.EnabletiltBtn(false);

				this.camera_ptz_control.enableTiltScanBtn(false);

				this.camera_ptz_control.enableZoomBtn(false);

				this.camera_viewport.ClearViewport();

                System.Threading.Thread.Sleep(500);
            }
		}

		public ICamera CurrentCamera
		{
			get
			{
				return this.currentCamera;
			}

			set
			{
                // The outgoing camera is stopped in its current mode before the swap; afterwards
                // only the new camera can be reached through currentCamera.
                if (this.currentCamera != null)
                {
                    this.currentCamera.StopImage(imageMode);
                }

				this.currentCamera = value;

				// Rebuilding the controls here starts the new camera's stream through the
				// selection-change handlers.
				this.InitializeCameraViewportControl();
			}
		}


		/// <summary>
		/// Keeps the field and the refresh-rate list in step by using the enum's integer value as
		/// the item position; for example, a value of 2 selects the third item, "3 Seconds".
		/// </summary>
		public SnapshotRefreshRate RefreshRate
		{
			get
			{
				return this.refreshRate;
			}

			set
			{
				this.refreshRate = value;
				// Changing the selection raises refresh_rate_cmb_SelectedIndexChanged, which
				// applies the rate to the timer; choosing the item that is already selected raises
				// nothing.
				this.refresh_rate_cmb.SelectedItem = this.refresh_rate_cmb.Items[System.Convert.ToInt32(this.refreshRate)];
			}
		}


		public Bitmap Splash
		{
			get
			{
				return this.camera_viewport.Splash;
			}

			set
			{
                this.camera_viewport.Splash = value;
			}
		}


		public string CameraName
		{
			get
			{
				return this.name_lbl.Text;
			}

			set
			{
				this.name_lbl.Text = value;
			}
		}


		public string CameraAddress
		{
			get
			{
				return this.address_lbl.Text;
			}

			set
			{
				this.address_lbl.Text = value;
			}
		}

        public string CameraManufacturer
        {
            get
            {
                return this.manufacturer_lbl.Text;
            }

            set
            {
                this.manufacturer_lbl.Text = value;
            }
        }

        public string CameraModel
        {
            get
            {
                return this.model_lbl.Text;
            }

            set
            {
                this.model_lbl.Text = value;
            }
        }

        /// <summary>
        /// Looks up the fixed text for the status and passes it on with the extra message, where
        /// null becomes an empty string so that the message box is cleared rather than left
        /// unchanged.
        /// </summary>
        public void UpdateCameraStatus(CameraStatus status, string additional_info)
		{
			string text_val = CameraViewportControl.statusLookup[status];

            if (additional_info == null) { additional_info = ""; }

            SafeUpdateCameraStatusLbl(status, text_val, additional_info);
        }


		/// <summary>
		/// Hands the decoded frame to the viewport, which holds the last frame for display.
		/// </summary>
		public void UpdateViewport(Bitmap frame)
		{
			this.camera_viewport.LastFrame = frame;
		}

		/// <summary>
		/// Picks a colour for the status (gray when offline, green while connecting, blue for any
		/// streaming or capture mode, red on error) and writes colour, text and message to the
		/// label and text box.
		/// </summary>
		void SafeUpdateCameraStatusLbl(CameraStatus status, string text, string message)
		{
			Color lbl_color = Color.Gray;

			switch (status)
			{
				case CameraStatus.Offline:
					{
						lbl_color = Color.Gray;
						break;
					}

				case CameraStatus.Connecting:
					{
						lbl_color = Color.Green;
						break;
					}

				case CameraStatus.Snapshot:
				case CameraStatus.Mjpeg:
				case CameraStatus.H264:
				case CameraStatus.H264I:
				case CameraStatus.Capture:
					{
						lbl_color = Color.Blue;
						break;
					}

				case CameraStatus.Error:
					{
						lbl_color = Color.Red;
						break;
					}
			}


			// Status updates can come from threads other than the UI thread, so the writes are run
			// through Invoke, which waits until the UI thread has applied them.
			if (this.InvokeRequired)
			{
                this.Invoke(new MethodInvoker(() =>
                {
                    camera_status_lbl.ForeColor = lbl_color;
                    camera_status_lbl.Text = text;
                    messageTextBox.Text = message;
                }));
			}
			else
			{
				this.camera_status_lbl.ForeColor = lbl_color;
                this.camera_status_lbl.Text = text;
                this.messageTextBox.Text = message;
            }
		}

		/// <summary>
		/// Number 0 sets all eight preset buttons at once; 1 to 8 set a single button; any other
		/// number changes nothing.
		/// </summary>
		void PresetBtnEnabled(int preset_btn_number, bool enabled)
		{
			switch (preset_btn_number)
			{
				case 0:
					{
						this.preset_1_btn.Enabled = enabled;
						this.preset_2_btn.Enabled = enabled;
						this.preset_3_btn.Enabled = enabled;
						this.preset_4_btn.Enabled = enabled;
						this.preset_5_btn.Enabled = enabled;
						this.preset_6_btn.Enabled = enabled;
						this.preset_7_btn.Enabled = enabled;
						this.preset_8_btn.Enabled = enabled;

						break;
					}
				case 1:
					{
						this.preset_1_btn.Enabled = enabled;
						break;
					}
				case 2:
					{
						this.preset_2_btn.Enabled = enabled;
						break;
					}
				case 3:
					{
						this.preset_3_btn.Enabled = enabled;
						break;
					}
				case 4:
					{
						this.preset_4_btn.Enabled = enabled;
						break;
					}
				case 5:
					{
						this.preset_5_btn.Enabled = enabled;
						break;
					}
				case 6:
					{
						this.preset_6_btn.Enabled = enabled;
						break;
					}
				case 7:
					{
						this.preset_7_btn.Enabled = enabled;
						break;
					}
				case 8:
					{
						this.preset_8_btn.Enabled = enabled;
						break;
					}
			}
		}

		/// <summary>
		/// The PTZ handler is attached when the control loads, so PTZ events raised before Load are
		/// not forwarded.
		/// </summary>
		void camera_viewport_control_Load(object sender, EventArgs e)
		{
			camera_ptz_control.PtzActionReceived += new PtzActionHandler(OnPtzActionReceived);
		}


		/// <summary>
		/// Translates each PTZ button action into the matching camera call; actions not listed are
		/// ignored, as is any action while no camera is assigned.
		/// </summary>
		protected virtual void OnPtzActionReceived(object sender, PtzActionEventArgs args)
		{
			if (currentCamera == null) { return; }

			switch (args.PtzAction)
			{
				case PtzAction.Home:
					{
						currentCamera.Home();
						break;
				}
				case PtzAction.TiltUp:
					{
						currentCamera.TiltUp();
						break;
				}
				case PtzAction.TiltDown:
					{
						currentCamera.TiltDown();
						break;
				}
				case PtzAction.TiltScan:
					{
						currentCamera.TiltScan();
						break;
				}
				case PtzAction.PanLeft:
					{
						currentCamera.PanLeft();
						break;
				}
				case PtzAction.PanRight:
					{
						currentCamera.PanRight();
						break;
				}
				case PtzAction.PanScan:
					{
						currentCamera.PanScan();
						break;
				}
				case PtzAction.ZoomIn:
					{
						currentCamera.ZoomIn();
						break;
				}
				case PtzAction.ZoomOut:
					{
						currentCamera.ZoomOut();
						break;
				}
			}
		}


		/// <summary>
		/// Requests one snapshot straight away at the viewport's resolution, then restarts the
		/// timer so that the next automatic refresh counts from this request.
		/// </summary>
		void refresh_btn_Click(object sender, EventArgs e)
		{
            if (currentCamera == null)
            {
                return;
            }
			currentCamera.StartImage(ImageMode.Snapshot, camera_viewport.ImageRes);
			StartRefreshRateTimer();
		}

		/// <summary>
		/// Each preset button's Tag holds its number as a string ("1" to "8"), which
		/// Convert.ToInt32 turns into the preset sent to the camera; non-positive values are not
		/// sent.
		/// </summary>
		void preset_btn_Click(object sender, EventArgs e)
		{
            if (currentCamera == null)
            {
                return;
            }

            int preset_num;

			if (sender is Button)
			{
				preset_num = System.Convert.ToInt32(((Button)(sender)).Tag);

				if (preset_num > 0)
				{
					this.currentCamera.Preset(preset_num);
				}
			}
		}

        /// <summary>
        /// Adds one entry per mode bit set in the camera's ImageModes mask; the entries are the
        /// enum names, which imageModeComboBox_SelectedIndexChanged compares against.
        /// </summary>
        private void populateImageModeCmb()
        {
            this.imageModeComboBox.Items.Clear();
            if ((currentCamera.ImageModes & (uint)ImageModeCaps.Snapshot) > 0)
            {
                this.imageModeComboBox.Items.Add(ImageMode.Snapshot.ToString());
            }

            if ((currentCamera.ImageModes & (uint)ImageModeCaps.Mjpeg) > 0)
            {
                this.imageModeComboBox.Items.Add(ImageMode.Mjpeg.ToString());
            }

            if ((currentCamera.ImageModes & (uint)ImageModeCaps.H264) > 0)
            {
                this.imageModeComboBox.Items.Add(ImageMode.H264.ToString());
            }

            if ((currentCamera.ImageModes & (uint)ImageModeCaps.H264Interlaced) > 0)
            {
                this.imageModeComboBox.Items.Add(ImageMode.H264I.ToString());
            }

            // Capture is offered only when both the Snapshot and Mjpeg bits are set; a camera with
            // just those two bits lists Snapshot, Mjpeg and Capture, in that order.
            if ((currentCamera.ImageModes & (uint)ImageModeCaps.Snapshot) > 0 && (currentCamera.ImageModes & (uint)ImageModeCaps.Mjpeg) > 0)
            {
                this.imageModeComboBox.Items.Add(ImageMode.Capture.ToString());
            }
        }

        /// <summary>
        /// Gives the display text for a resolution; values not handled in the switch show as
        /// "Unknown".
        /// </summary>
        public static string resolutionToString(ImageResolution res)
        {
            String ret_val = "Unknown";
            switch (res)
            {

                case ImageResolution.Res_640x480:
                    {
                        ret_val = "640 X 480";
                        break;
                    }
                case ImageResolution.Res_320x240:
                    {
                        ret_val = "320 X 240";
                        break;
                    }
                case ImageResolution.Res_192x144:
                    {
                        ret_val = "192 X 144";
                        break;
                    }
            }
            return ret_val;
        }

        /// <summary>
        /// Maps a resolution list position back to a resolution: 1 gives 320x240, 2 gives 192x144,
        /// and 0 or any other index, including -1, gives 640x480.
        /// </summary>
        public ImageResolution resolutionFromIndex(int index)
        {
            ImageResolution ret_val = ImageResolution.Res_640x480;
            switch (index)
            {
                case 1:
                    {
                        ret_val = ImageResolution.Res_320x240;
                        break;
                    }
                case 2:
                    {
                        ret_val = ImageResolution.Res_192x144;
                        break;
                    }
            }
            return ret_val;
        }

        private void populateResolutionCmb()
        {
            resolution_cmb.Items.Clear();
            foreach (ImageResolution r in Enum.GetValues(typeof(ImageResolution)))
            {
                // Each entry is inserted at the position equal to the enum's integer value, so the
                // list order has to match the mapping in resolutionFromIndex.
                resolution_cmb.Items.Insert((int)r, resolutionToString(r));
            }
        }

        /// <summary>
        /// Restarts the stream at the newly chosen resolution, in the same mode, after clearing the
        /// old picture.
        /// </summary>
        void resolution_cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.currentCamera == null)
            {
                return;
            }
            this.currentCamera.StopImage(imageMode);
            this.camera_viewport.ClearViewport();
            this.camera_viewport.ImageRes = resolutionFromIndex(resolution_cmb.SelectedIndex);
            // Moves the status label and message box to sit just under the viewport, whose size
            // can depend on the resolution just set.
            this.camera_status_lbl.Location = new Point(camera_viewport.Location.X, camera_viewport.Location.Y + camera_viewport.Size.Height);
            this.messageTextBox.Location = new Point(camera_viewport.Location.X + camera_status_lbl.Size.Width, camera_viewport.Location.Y + camera_viewport.Size.Height);
            this.UpdateCameraStatus(CameraStatus.Connecting, null);
            this.currentCamera.StartImage(imageMode, camera_viewport.ImageRes);
        }

        /// <summary>
        /// Converts the refresh-rate choice to milliseconds (One gives 1000, Thirty gives 30000);
        /// Manual, or any value not listed, leaves the interval at 0, which disables the timer.
        /// </summary>
        private void StartRefreshRateTimer()
        {
            int millisecondsInterval = 0;

            switch (this.refreshRate)
            {
                case SnapshotRefreshRate.One:
                    {
                        millisecondsInterval = 1000;
                        break;
                    }

                case SnapshotRefreshRate.Three:
                    {
                        millisecondsInterval = 3000;
                        break;
                    }

                case SnapshotRefreshRate.Five:
                    {
                        millisecondsInterval = 5000;
                        break;
                    }

                case SnapshotRefreshRate.Ten:
                    {
                        millisecondsInterval = 10000;
                        break;
                    }

                case SnapshotRefreshRate.Thirty:
                    {
                        millisecondsInterval = 30000;
                        break;
                    }

                case SnapshotRefreshRate.Sixty:
                    {
                        millisecondsInterval = 60000;
                        break;
                    }
            }

            if (millisecondsInterval > 0)
            {
                this.snapshotTimer.Interval = millisecondsInterval;
                this.snapshotTimer.Enabled = true;
            }
            else
            {
                this.snapshotTimer.Enabled = false;
            }
        }

        void refresh_rate_cmb_SelectedIndexChanged(object sender, EventArgs e)
	    {
		    // The list position is cast straight to the enum, so the item order must match
		    // SnapshotRefreshRate's values.
		    this.refreshRate = (SnapshotRefreshRate)refresh_rate_cmb.SelectedIndex;

		    StartRefreshRateTimer();
	    }

        /// <summary>
        /// Runs on a timer thread and asks the camera for one more snapshot at the viewport's
        /// current resolution.
        /// </summary>
        void OnTimerSnapshot(Object source, ElapsedEventArgs e)
	    {
            if (currentCamera == null) { return;  }

            currentCamera.StartImage(ImageMode.Snapshot, camera_viewport.ImageRes);
	    }

        /// <summary>
        /// Sends the click position together with the image's pixel size for the current
        /// resolution, so that the camera can relate the point to the full frame when it moves.
        /// </summary>
        void camera_viewport_Click(object sender, EventArgs e)
        {
            if (currentCamera == null) { return; }

            int cameraResolutionX = ControlControlCamera.getResolutionX(camera_viewport.ImageRes);
            int cameraResolutionY = ControlControlCamera.getResolutionY(camera_viewport.ImageRes);

            currentCamera.MoveTo(cameraResolutionX, cameraResolutionY, ((MouseEventArgs)e).Location.X, ((MouseEventArgs)e).Location.Y);
        }

        /// <summary>
        /// Stops the old stream, turns off the snapshot-only controls and the timer, and clears the
        /// picture before it starts anything else, so a failed or refused start leaves the view
        /// empty and offline.
        /// </summary>
        private void imageModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.currentCamera == null)
            {
                return;
            }

            currentCamera.StopImage(imageMode);

            refresh_btn.Enabled = false;
            refresh_rate_cmb.Enabled = false;

            snapshotTimer.Enabled = false;

            this.UpdateCameraStatus(CameraStatus.Offline, null);
            camera_viewport.ClearViewport();

            // On a remote controller the camera is left stopped and the reason is shown in the
            // message box instead.
            if (Quasario.Client.C4System.Instance.IsRemoteController)
            {
                this.UpdateCameraStatus(CameraStatus.Offline, "Viewing cameras is not supported when connected remotely.");

                return;
            }

            // The selected text is matched against the enum names that populateImageModeCmb added,
            // and imageMode is recorded before StartImage so that the next change stops the right
            // stream.
            if (((String)imageModeComboBox.SelectedItem).Equals(ImageMode.Mjpeg.ToString()))
            {
                imageMode = ImageMode.Mjpeg;

                this.UpdateCameraStatus(CameraStatus.Connecting, null);
                this.currentCamera.StartImage(ImageMode.Mjpeg, camera_viewport.ImageRes);
            }
            else if (((String)imageModeComboBox.SelectedItem).Equals(ImageMode.Snapshot.ToString()))
            {
                imageMode = ImageMode.Snapshot;

                // Only Snapshot mode uses the refresh button, the refresh-rate list and the timer;
                // the timer is started again at the rate already selected.
                refresh_btn.Enabled = true;
                refresh_rate_cmb.Enabled = true;

                StartRefreshRateTimer();

                this.UpdateCameraStatus(CameraStatus.Connecting, null);
                this.currentCamera.StartImage(ImageMode.Snapshot, camera_viewport.ImageRes);
            }
            else if (((String)imageModeComboBox.SelectedItem).Equals(ImageMode.H264.ToString()))
            {
                imageMode = ImageMode.H264;

                this.UpdateCameraStatus(CameraStatus.Connecting, null);
                this.currentCamera.StartImage(ImageMode.H264, camera_viewport.ImageRes);
            }
            else if (((String)imageModeComboBox.SelectedItem).Equals(ImageMode.H264I.ToString()))
            {
                imageMode = ImageMode.H264I;

                this.UpdateCameraStatus(CameraStatus.Connecting, null);
                this.currentCamera.StartImage(ImageMode.H264I, camera_viewport.ImageRes);
            }
            else if (((String)imageModeComboBox.SelectedItem).Equals(ImageMode.Capture.ToString()))
            {
                imageMode = ImageMode.Capture;

                this.UpdateCameraStatus(CameraStatus.Connecting, null);
                this.currentCamera.StartImage(ImageMode.Capture, camera_viewport.ImageRes);
            }
        }
        #region Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The snapshot timer is not registered in components, so it is disposed separately
            // here.
            if (disposing)
            {
                snapshotTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.name_lbl = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.address_lbl = new System.Windows.Forms.Label();
            this.refresh_btn = new System.Windows.Forms.Button();
            this.presets_lbl = new System.Windows.Forms.Label();
            this.preset_1_btn = new System.Windows.Forms.Button();
            this.preset_2_btn = new System.Windows.Forms.Button();
            this.preset_3_btn = new System.Windows.Forms.Button();
            this.preset_4_btn = new System.Windows.Forms.Button();
            this.preset_8_btn = new System.Windows.Forms.Button();
            this.preset_7_btn = new System.Windows.Forms.Button();
            this.preset_6_btn = new System.Windows.Forms.Button();
            this.preset_5_btn = new System.Windows.Forms.Button();
            this.resolution_lbl = new System.Windows.Forms.Label();
            this.resolution_cmb = new System.Windows.Forms.ComboBox();
            this.refresh_rate_cmb = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.manufacturer_lbl = new System.Windows.Forms.Label();
            this.model_lbl = new System.Windows.Forms.Label();
            this.camera_status_lbl = new System.Windows.Forms.Label();
            this.image_view_lbl = new System.Windows.Forms.Label();
            this.imageModeComboBox = new System.Windows.Forms.ComboBox();
            this.messageTextBox = new System.Windows.Forms.TextBox();
            this.camera_ptz_control = new CameraPtzControl();
            this.camera_viewport = new CameraViewport();
            this.SuspendLayout();
            // 
            // name_lbl
            // 
            this.name_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.name_lbl.Location = new System.Drawing.Point(172, 3);
            this.name_lbl.Name = "name_lbl";
            this.name_lbl.Size = new System.Drawing.Size(637, 13);
            this.name_lbl.TabIndex = 9;
            this.name_lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(172, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Address:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // address_lbl
            // 
            this.address_lbl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.address_lbl.Location = new System.Drawing.Point(234, 20);
            this.address_lbl.Name = "address_lbl";
            this.address_lbl.Size = new System.Drawing.Size(173, 14);
            this.address_lbl.TabIndex = 11;
            this.address_lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // refresh_btn
            // 
            this.refresh_btn.Enabled = false;
            this.refresh_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.refresh_btn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.refresh_btn.Location = new System.Drawing.Point(111, 62);
            this.refresh_btn.Name = "refresh_btn";
            this.refresh_btn.Size = new System.Drawing.Size(52, 22);
            this.refresh_btn.TabIndex = 3;
            this.refresh_btn.Text = "Refresh";
            this.refresh_btn.UseVisualStyleBackColor = true;
            this.refresh_btn.Click += new System.EventHandler(this.refresh_btn_Click);
            // 
            // presets_lbl
            // 
            this.presets_lbl.AutoSize = true;
            this.presets_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presets_lbl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.presets_lbl.Location = new System.Drawing.Point(16, 330);
            this.presets_lbl.Name = "presets_lbl";
            this.presets_lbl.Size = new System.Drawing.Size(49, 13);
            this.presets_lbl.TabIndex = 17;
            this.presets_lbl.Text = "Presets";
            // 
            // preset_1_btn
            // 
            this.preset_1_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.preset_1_btn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.preset_1_btn.Location = new System.Drawing.Point(16, 349);
            this.preset_1_btn.Name = "preset_1_btn";
            this.preset_1_btn.Size = new System.Drawing.Size(28, 28);
            this.preset_1_btn.TabIndex = 5;
            this.preset_1_btn.Tag = "1";
            this.preset_1_btn.Text = "1";
            this.preset_1_btn.UseVisualStyleBackColor = true;
            this.preset_1_btn.Click += new System.EventHandler(this.preset_btn_Click);
            // 
            // preset_2_btn
            // 
            this.preset_2_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.preset_2_btn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.preset_2_btn.Location = new System.Drawing.Point(44, 349);
            this.preset_2_btn.Name = "preset_2_btn";
            this.preset_2_btn.Size = new System.Drawing.Size(28, 28);
            this.preset_2_btn.TabIndex = 6;
            this.preset_2_btn.Tag = "2";
            this.preset_2_btn.Text = "2";
            this.preset_2_btn.UseVisualStyleBackColor = true;
            this.preset_2_btn.Click += new System.EventHandler(this.preset_btn_Click);
            // 
            // preset_3_btn
            // 
            this.preset_3_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.preset_3_btn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.preset_3_btn.Location = new System.Drawing.Point(72, 349);
            this.preset_3_btn.Name = "preset_3_btn";
            this.preset_3_btn.Size = new System.Drawing.Size(28, 28);
            this.preset_3_btn.TabIndex = 7;
            this.preset_3_btn.Tag = "3";
            this.preset_3_btn.Text = "3";
            this.preset_3_btn.UseVisualStyleBackColor = true;
            this.preset_3_btn.Click += new System.EventHandler(this.preset_btn_Click);
            // 
            // preset_4_btn
            // 
            this.preset_4_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.preset_4_btn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.preset_4_btn.Location = new System.Drawing.Point(101, 349);
            this.preset_4_btn.Name = "preset_4_btn";
            this.preset_4_btn.Size = new System.Drawing.Size(28, 28);
            this.preset_4_btn.TabIndex = 8;
            this.preset_4_btn.Tag = "4";
            this.preset_4_btn.Text = "4";
            this.preset_4_btn.UseVisualStyleBackColor = true;
            this.preset_4_btn.Click += new System.EventHandler(this.preset_btn_Click);
            // 
            // preset_8_btn
            // 
            this.preset_8_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.preset_8_btn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.preset_8_btn.Location = new System.Drawing.Point(101, 378);
            this.preset_8_btn.Name = "preset_8_btn";
            this.preset_8_btn.Size = new System.Drawing.Size(28, 28);
            this.preset_8_btn.TabIndex = 12;
            this.preset_8_btn.Tag = "8";
            this.preset_8_btn.Text = "8";
            this.preset_8_btn.UseVisualStyleBackColor = true;
            this.preset_8_btn.Click += new System.EventHandler(this.preset_btn_Click);
            // 
            // preset_7_btn
            // 
            this.preset_7_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.preset_7_btn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.preset_7_btn.Location = new System.Drawing.Point(72, 378);
            this.preset_7_btn.Name = "preset_7_btn";
            this.preset_7_btn.Size = new System.Drawing.Size(28, 28);
            this.preset_7_btn.TabIndex = 11;
            this.preset_7_btn.Tag = "7";
            this.preset_7_btn.Text = "7";
            this.preset_7_btn.UseVisualStyleBackColor = true;
            this.preset_7_btn.Click += new System.EventHandler(this.preset_btn_Click);
            // 
            // preset_6_btn
            // 
            this.preset_6_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.preset_6_btn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.preset_6_btn.Location = new System.Drawing.Point(44, 378);
            this.preset_6_btn.Name = "preset_6_btn";
            this.preset_6_btn.Size = new System.Drawing.Size(28, 28);
            this.preset_6_btn.TabIndex = 10;
            this.preset_6_btn.Tag = "6";
            this.preset_6_btn.Text = "6";
            this.preset_6_btn.UseVisualStyleBackColor = true;
            this.preset_6_btn.Click += new System.EventHandler(this.preset_btn_Click);
            // 
            // preset_5_btn
            // 
            this.preset_5_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.preset_5_btn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.preset_5_btn.Location = new System.Drawing.Point(16, 378);
            this.preset_5_btn.Name = "preset_5_btn";
            this.preset_5_btn.Size = new System.Drawing.Size(28, 28);
            this.preset_5_btn.TabIndex = 9;
            this.preset_5_btn.Tag = "5";
            this.preset_5_btn.Text = "5";
            this.preset_5_btn.UseVisualStyleBackColor = true;
            this.preset_5_btn.Click += new System.EventHandler(this.preset_btn_Click);
            // 
            // resolution_lbl
            // 
            this.resolution_lbl.AutoSize = true;
            this.resolution_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.resolution_lbl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.resolution_lbl.Location = new System.Drawing.Point(17, 416);
            this.resolution_lbl.Name = "resolution_lbl";
            this.resolution_lbl.Size = new System.Drawing.Size(67, 13);
            this.resolution_lbl.TabIndex = 26;
            this.resolution_lbl.Text = "Resolution";
            // 
            // resolution_cmb
            // 
            this.resolution_cmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.resolution_cmb.FormattingEnabled = true;
            this.resolution_cmb.Location = new System.Drawing.Point(16, 432);
            this.resolution_cmb.Name = "resolution_cmb";
            this.resolution_cmb.Size = new System.Drawing.Size(110, 21);
            this.resolution_cmb.TabIndex = 13;
            this.resolution_cmb.SelectedIndexChanged += new System.EventHandler(this.resolution_cmb_SelectedIndexChanged);
            // 
            // refresh_rate_cmb
            // 
            this.refresh_rate_cmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.refresh_rate_cmb.Enabled = false;
            this.refresh_rate_cmb.FormattingEnabled = true;
            this.refresh_rate_cmb.Items.AddRange(new object[] {
            "Manual",
            "1 Second",
            "3 Seconds",
            "5 Seconds",
            "10 Seconds",
            "30 Seconds",
            "60 Seconds"});
            this.refresh_rate_cmb.Location = new System.Drawing.Point(20, 63);
            this.refresh_rate_cmb.Name = "refresh_rate_cmb";
            this.refresh_rate_cmb.Size = new System.Drawing.Size(87, 21);
            this.refresh_rate_cmb.TabIndex = 2;
            this.refresh_rate_cmb.SelectedIndexChanged += new System.EventHandler(this.refresh_rate_cmb_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(413, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 13);
            this.label2.TabIndex = 32;
            this.label2.Text = "Manufacturer:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(611, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 33;
            this.label3.Text = "Model:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // manufacturer_lbl
            // 
            this.manufacturer_lbl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.manufacturer_lbl.Location = new System.Drawing.Point(505, 21);
            this.manufacturer_lbl.Name = "manufacturer_lbl";
            this.manufacturer_lbl.Size = new System.Drawing.Size(100, 13);
            this.manufacturer_lbl.TabIndex = 34;
            this.manufacturer_lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // model_lbl
            // 
            this.model_lbl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.model_lbl.Location = new System.Drawing.Point(662, 21);
            this.model_lbl.Name = "model_lbl";
            this.model_lbl.Size = new System.Drawing.Size(150, 13);
            this.model_lbl.TabIndex = 35;
            this.model_lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // camera_status_lbl
            // 
            this.camera_status_lbl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.camera_status_lbl.BackColor = System.Drawing.SystemColors.Control;
            this.camera_status_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.camera_status_lbl.ForeColor = System.Drawing.Color.Gray;
            this.camera_status_lbl.Location = new System.Drawing.Point(172, 519);
            this.camera_status_lbl.Name = "camera_status_lbl";
            this.camera_status_lbl.Size = new System.Drawing.Size(150, 15);
            this.camera_status_lbl.TabIndex = 36;
            this.camera_status_lbl.Text = "Status = Offline";
            this.camera_status_lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // image_view_lbl
            // 
            this.image_view_lbl.AutoSize = true;
            this.image_view_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.image_view_lbl.Location = new System.Drawing.Point(17, 19);
            this.image_view_lbl.Name = "image_view_lbl";
            this.image_view_lbl.Size = new System.Drawing.Size(72, 13);
            this.image_view_lbl.TabIndex = 37;
            this.image_view_lbl.Text = "Image View";
            // 
            // imageModeComboBox
            // 
            this.imageModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.imageModeComboBox.FormattingEnabled = true;
            this.imageModeComboBox.Location = new System.Drawing.Point(20, 36);
            this.imageModeComboBox.Name = "imageModeComboBox";
            this.imageModeComboBox.Size = new System.Drawing.Size(87, 21);
            this.imageModeComboBox.TabIndex = 1;
            this.imageModeComboBox.SelectedIndexChanged += new System.EventHandler(this.imageModeComboBox_SelectedIndexChanged);
            // 
            // messageTextBox
            // 
            this.messageTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.messageTextBox.Location = new System.Drawing.Point(328, 517);
            this.messageTextBox.Multiline = true;
            this.messageTextBox.Name = "messageTextBox";
            this.messageTextBox.ReadOnly = true;
            this.messageTextBox.Size = new System.Drawing.Size(484, 35);
            this.messageTextBox.TabIndex = 38;
            // 
            // camera_ptz_control
            // 
            this.camera_ptz_control.BackColor = System.Drawing.SystemColors.Control;
            this.camera_ptz_control.ForeColor = System.Drawing.SystemColors.ControlText;
            this.camera_ptz_control.Location = new System.Drawing.Point(11, 99);
            this.camera_ptz_control.Name = "camera_ptz_control";
            this.camera_ptz_control.Size = new System.Drawing.Size(152, 224);
            this.camera_ptz_control.TabIndex = 4;
            // 
            // camera_viewport
            // 
            this.camera_viewport.ImageRes = ImageResolution.Res_640x480;
            this.camera_viewport.LastFrame = null;
            this.camera_viewport.Location = new System.Drawing.Point(172, 36);
            this.camera_viewport.Name = "camera_viewport";
            this.camera_viewport.Size = new System.Drawing.Size(640, 480);
            this.camera_viewport.Splash = null;
            this.camera_viewport.TabIndex = 4;
            this.camera_viewport.TabStop = false;
            this.camera_viewport.Text = "camera_viewport";
            this.camera_viewport.Click += new System.EventHandler(this.camera_viewport_Click);
            // 
            // CameraViewportControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.messageTextBox);
            this.Controls.Add(this.imageModeComboBox);
            this.Controls.Add(this.image_view_lbl);
            this.Controls.Add(this.camera_status_lbl);
            this.Controls.Add(this.model_lbl);
            this.Controls.Add(this.manufacturer_lbl);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.refresh_rate_cmb);
            this.Controls.Add(this.resolution_cmb);
            this.Controls.Add(this.resolution_lbl);
            this.Controls.Add(this.preset_8_btn);
            this.Controls.Add(this.preset_7_btn);
            this.Controls.Add(this.preset_6_btn);
            this.Controls.Add(this.preset_5_btn);
            this.Controls.Add(this.preset_4_btn);
            this.Controls.Add(this.preset_3_btn);
            this.Controls.Add(this.preset_2_btn);
            this.Controls.Add(this.preset_1_btn);
            this.Controls.Add(this.presets_lbl);
            this.Controls.Add(this.refresh_btn);
            this.Controls.Add(this.camera_ptz_control);
            this.Controls.Add(this.address_lbl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.name_lbl);
            this.Controls.Add(this.camera_viewport);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "CameraViewportControl";
            this.Size = new System.Drawing.Size(825, 560);
            this.Load += new System.EventHandler(this.camera_viewport_control_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        #endregion
	}
}
