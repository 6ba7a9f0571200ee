/*
 * Immutable event data for one camera frame: the bitmap (null for errors), a status, a timestamp
 * or error message, and a byte size.
 */
using System;
using System.Drawing;

namespace camera
{
	#region ImageFrameEventArgs
	/* DRV-253 and DRV-254 */
	public class ImageFrameEventArgs : System.EventArgs
	{
		private readonly Bitmap frame;
		private readonly string timeStamp;
		private readonly CameraStatus status;
		private readonly long size;

		//*** DRV-549
		public ImageFrameEventArgs(Bitmap frame, CameraStatus status, string timeStamp)
		{
			this.frame = frame;
			this.status = status;
			this.timeStamp = timeStamp;
			// Size is 0 whenever this constructor is used, as it is for errors and capture frames.
			this.size = 0;
		}

		public ImageFrameEventArgs(Bitmap frame, long size, CameraStatus status, string timeStamp)
		{
			this.frame = frame;
			this.status = status;
			this.timeStamp = timeStamp;
			this.size = size;
		}

		public Bitmap Frame
		{
			get { return frame; }
		}

		public long Size
		{
			get { return size; }
		}

		public CameraStatus Status
		{
			get { return status; }
		}

		public string TimeStamp
		{
			get { return timeStamp; }
		}
	}
	#endregion
}
