/*
 * Plays a camera video stream through a native library and delivers frames as Bitmaps to a
 * FrameReceivedHandler. The native image callback copies each frame's bytes into imageData under
 * updateLock and signals updateEvent. An ImageUpdater thread then copies those bytes into bmp and
 * raises the handler. updateInProgress makes the callback drop frames while a bitmap is being
 * filled or handed out. Stop ends the updater thread and closes the native stream on a separate
 * thread, and Start joins that thread before opening again.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Threading;
using System.Net.Sockets;
using System.Security;

namespace camera
{
    public class ImageStreamer
    {
        /// <summary>
        /// Opens the stream and registers the two callbacks. Any nonzero return is treated by Start
        /// as a failure. tcp is passed as true only for H264I.
        /// </summary>
        [DllImport("C4ImageStreamer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "open_video_stream")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int open_video_stream(
            [MarshalAs(UnmanagedType.LPStr)] string url,
            [MarshalAs(UnmanagedType.LPStr)] string username,
            [MarshalAs(UnmanagedType.LPStr)] string password,
            [MarshalAs(UnmanagedType.I4)] int width,
            [MarshalAs(UnmanagedType.I4)] int heigth,
            [MarshalAs(UnmanagedType.Bool)] bool tcp,
            [MarshalAs(UnmanagedType.FunctionPtr)] ImageCallback imageCallback,
            [MarshalAs(UnmanagedType.FunctionPtr)] ErrorCallback errorCallback);

        [DllImport("C4ImageStreamer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "close_video_stream")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int close_video_stream();

        /// <summary>
        /// Size of the buffer that receives native frame data. The callback drops any frame larger
        /// than this.
        /// </summary>
        private int MAX_DATA_SIZE = 1500000;

        /// <summary>
        /// Worker that turns buffered frame bytes into Bitmap frames. The frame status matches the
        /// mode: H264, H264I, or Mjpeg for every other mode.
        /// </summary>
        public class ImageUpdater
        {
            private ImageStreamer streamer;
            private ImageMode mode;
            private bool shutdown;
            private long frameCounter = 1;

            public ImageUpdater(ImageStreamer streamer, ImageMode mode)
            {
                this.streamer = streamer;
                this.mode = mode;
            }

            public void stop()
            {
                shutdown = true;
            }

            /// <summary>
            /// Polls updateEvent in 10 ms slices so the shutdown flag is noticed quickly. The
            /// handler is called outside updateLock, but updateInProgress stays true until the
            /// finally block, so frames arriving while the handler runs are dropped.
            /// </summary>
            public void ImageUpdateTask()
            {
                CameraStatus status = CameraStatus.Mjpeg;
                switch (mode)
                {
                    case ImageMode.H264:
                        status = CameraStatus.H264;
                        break;
                    case ImageMode.H264I:
                        status = CameraStatus.H264I;
                        break;
                }

                while (shutdown == false)
                {
                    try
                    {
                        lock (streamer.updateLock)
                        {
                            if ((streamer.updateEvent.WaitOne(10, true) == true) && (streamer.updateImage == true) && (shutdown == false))
                            {
                                streamer.updateImage = false;
                                streamer.updateInProgress = true;
                                streamer.FillBitmap();
                            }
                            else
                                continue;
                        }
                        if (shutdown == false)
                           streamer.frameReceivedHandler(this, new ImageFrameEventArgs(streamer.bmp, status, "Frame: " + frameCounter));

                        frameCounter++;
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        lock (streamer.updateLock)
                        {
                            streamer.updateInProgress = false;
                        }
                    }
                }
                // Signals Stop, which waits up to 100 ms for this.
                streamer.threadCompleteEvent.Set();
            }
        }

        private Thread imageUpdateThread;
        private object updateLock;
        private bool updateInProgress;
        private bool updateImage;
        private ImageUpdater updater;
        private AutoResetEvent updateEvent;

        private byte[] imageData;
        private Bitmap bmp;

        private FrameReceivedHandler frameReceivedHandler;
        /// <summary>
        /// Holding both delegates in fields keeps them from being collected while the native
        /// library holds pointers to them.
        /// </summary>
        private ImageCallback imageCallback;
        private ErrorCallback errorCallback;

        private AutoResetEvent threadCompleteEvent;
        private Thread closeThread;

        public ImageStreamer(FrameReceivedHandler frameReceivedHandler)
        {
            imageCallback = new ImageCallback(MyImageCallback);
            errorCallback = new ErrorCallback(MyErrorCallback);

            this.frameReceivedHandler = frameReceivedHandler;

            imageData = new byte[MAX_DATA_SIZE];
            imageUpdateThread = null;
            updateLock = new object();
            updateInProgress = false;
            updateImage = false;
            updater = null;
            updateEvent = new AutoResetEvent(false);
            threadCompleteEvent = new AutoResetEvent(false);
        }

        /// <summary>
        /// Reports an error through the handler, and does not throw, when an updater is already
        /// running or the native open fails.
        /// </summary>
        public void Start(ImageMode mode, string url, string username, string password, ImageResolution res)
        {
            // Waits for a close started by Stop to finish before the stream is opened again.
            if (closeThread != null)
                closeThread.Join();

            // The bitmap size also sets how many bytes FillBitmap copies. At 320x240 in 24bpp RGB
            // the stride is 960, so each frame copies 230400 bytes from imageData.
            int width = ControlControlCamera.getResolutionX(res);
            int height = ControlControlCamera.getResolutionY(res);

            bmp = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            bool tcp = false;
            if (mode == ImageMode.H264I)
                tcp = true;

            try
            {
                if ((updater != null) || (open_video_stream(url, username, password, width, height, tcp, imageCallback, errorCallback) != 0))
                  frameReceivedHandler(this, new ImageFrameEventArgs(null, CameraStatus.Error, "Video stream not available."));
               else
               {
                  updateInProgress = false;  
                  updateImage = false;
                  updater = new ImageUpdater(this, mode);

                  imageUpdateThread = new Thread(new ThreadStart(updater.ImageUpdateTask));
                  imageUpdateThread.Start();
               }
            }
            catch (Exception except)
            {
                frameReceivedHandler(this, new ImageFrameEventArgs(null, CameraStatus.Error, "Failed to open video stream: " + except.Message));
            }
    }

        /// <summary>
        /// Stops the updater first and sets updateEvent to wake it, then closes the native stream
        /// on its own thread so the caller is not blocked by close_video_stream.
        /// </summary>
        public void Stop()
        {
            if (updater != null)
            {
                updater.stop();
                updateEvent.Set();
                threadCompleteEvent.WaitOne(100);

                updater = null;
            }
               
            closeThread = new Thread(new ThreadStart(CloseVideoStream));
            closeThread.Start();
        }

        private void CloseVideoStream()
        {
            try
            {
                close_video_stream();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called by native code with a frame buffer. The copy and flag are set under updateLock,
        /// so the updater never reads imageData while it is being overwritten.
        /// </summary>
        private void MyImageCallback(IntPtr buf, int size)
        {
            try
            {
                lock (updateLock)
                {
                    if ((size > MAX_DATA_SIZE) || (updateInProgress == true))
                      return;

                    Marshal.Copy(buf, imageData, 0, size);
                    updateImage = true;
                    updateEvent.Set();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps one GStreamer missing-plugin message to a codec hint, and passes every other error
        /// text through unchanged as an Error frame.
        /// </summary>
        private void MyErrorCallback(int errorCode, string errorString)
        {
            if (errorString == "Your GStreamer installation is missing a plug-in.")
                errorString = "Unsupported video codec detected, Composer has limited support for newer codecs. Please verify camera stream is working properly using a touch screen or mobile device.";

            frameReceivedHandler(this, new ImageFrameEventArgs(null, CameraStatus.Error, errorString));
        }

        /// <summary>
        /// Copies Stride × Height bytes from imageData straight into the locked bitmap. It assumes
        /// the native frames are already in the bitmap's 24-bit layout and size.
        /// </summary>
        private void FillBitmap()
        {
            Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            System.Drawing.Imaging.BitmapData bmpData = bmp.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);
            IntPtr ptr = bmpData.Scan0;
            Marshal.Copy(imageData, 0, ptr, bmpData.Stride * bmp.Height);
            bmp.UnlockBits(bmpData);
        }
    }
}
