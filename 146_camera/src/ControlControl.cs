/*
	Basic composer to display event driven jpeg images
*/

using System;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Common;

namespace camera
{
	public class ControlControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Assigned only by the constructor that takes a Driver.
		/// </summary>
		private readonly Driver driver;
		/// <summary>
		/// Lets ParentClosing tear down once; the second close, made by the timer, passes straight
		/// through.
		/// </summary>
		private bool shutdownComplete;
		private System.Timers.Timer shutdownTimer;
		private ControlControlCamera camera;

		public ControlControl()
		{
			InitializeComponent();
			InitializeShutdownTimer();
		}

		public ControlControl(Driver driver)
		{
			InitializeComponent();

			this.driver = driver;

			InitializeShutdownTimer();
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// Hooks the owning form's closing so streaming can be stopped before the form goes
			// away.
			this.ParentForm.FormClosing += ParentClosing;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.cameraViewportControl = new CameraViewportControl();
			this.SuspendLayout();
			// 
			// cameraViewportControl
			// 
			this.cameraViewportControl.CameraAddress = "";
			this.cameraViewportControl.CameraManufacturer = "";
			this.cameraViewportControl.CameraModel = "";
			this.cameraViewportControl.CameraName = "";
			this.cameraViewportControl.CurrentCamera = null;
			this.cameraViewportControl.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cameraViewportControl.Location = new System.Drawing.Point(3, 3);
			this.cameraViewportControl.Name = "main_camera_viewport_control";
			this.cameraViewportControl.RefreshRate = SnapshotRefreshRate.Manual;
			this.cameraViewportControl.Size = new System.Drawing.Size(825, 550);
			this.cameraViewportControl.Splash = global::camera.Properties.Resources.Quasario_640x480;
			this.cameraViewportControl.TabIndex = 0;
			// 
			// ControlControl
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.cameraViewportControl);
			this.ForeColor = System.Drawing.Color.White;
			this.Name = "ControlControl";
			this.Size = new System.Drawing.Size(840, 575);
			this.Load += ControlControl_Load;
			this.ResumeLayout(false);
		}

		#endregion

		private void ControlControl_Load(object sender, EventArgs e)
		{
			driver.GetCameraProperties();
			driver.GetCameraCapabilities();

			camera = new ControlControlCamera(driver);
			camera.FrameReceived += OnVideoReceived;
			cameraViewportControl.CurrentCamera = camera;
		}

		private void InitializeShutdownTimer()
		{
			shutdownComplete = false;
			// A 500 ms delay between cancelling the first close and issuing the real one; it stays
			// off until ParentClosing enables it.
			shutdownTimer = new System.Timers.Timer(500);
			shutdownTimer.Enabled = false;
			shutdownTimer.Elapsed += OnShutdownTimer;
		}

		/// <summary>
		/// The event handler for when an image has been received
		/// </summary>
		private void OnVideoReceived(object sender, ImageFrameEventArgs args)
		{
			// Frames arriving while the camera is Offline are dropped; StopImage sets Offline, so
			// late frames after shutdown are ignored.
			if (camera.Status == CameraStatus.Offline) return;

			camera.Status = args.Status;

			cameraViewportControl.UpdateViewport(args.Frame);
			cameraViewportControl.UpdateCameraStatus(args.Status, args.TimeStamp);
		}

		private void SafeClose()
		{
			// System.Timers.Timer raises Elapsed on a pool thread, so the close must be marshalled
			// onto the UI thread.
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(()=> { ParentForm.Close(); }));
				return;
			}

			ParentForm.Close();
		}

		private void OnShutdownTimer(Object source, System.Timers.ElapsedEventArgs e)
		{
			// Disabled first so the timer closes the form only once.
			shutdownTimer.Enabled = false;
			SafeClose();
		}

		/// <summary>
		/// event handler for parent form closing 
		/// </summary>
		public void ParentClosing(object sender, FormClosingEventArgs e)
		{
			// The first close is cancelled: the camera is stopped and unhooked, the viewport is
			// cleared, and the timer closes again 500 ms later.
			if (shutdownComplete) return;

			camera.StopImage();
			camera.FrameReceived -= OnVideoReceived;
			cameraViewportControl.CurrentCamera = null;
			camera = null;
			shutdownComplete = true;
			shutdownTimer.Enabled = true;
			e.Cancel = true;
		}

		private System.ComponentModel.IContainer components;
		private CameraViewportControl cameraViewportControl;
	}
}
