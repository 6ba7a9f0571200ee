/*
 * Runs a background thread that splits an MJPEG stream into JPEG frames and raises FrameReceived
 * with each decoded Bitmap. Setting Streaming to true starts ProcessJpegFrames on a new thread.
 * Setting it to false clears the flag that the loop polls, then waits briefly for the thread's
 * completion signal. The loop reuses one JpegFrameBuffer: each captured frame is dispatched and
 * counted, then the buffer is shifted to keep any bytes past it. The streaming flag and
 * frameCounter are shared between the caller's thread and the reader thread.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;

namespace camera
{
    public class MjpegStreamer
    {
        private readonly Stream mjpegStream;
        private bool streaming;

        private long frameCounter;

        private Thread processThread;
        private AutoResetEvent threadCompleteEvent;

        public event FrameReceivedHandler FrameReceived;

        public MjpegStreamer(Stream mjpeg_stream)
        {
            // A null stream leaves no stream set, and ProcessJpegFrames then returns at once.
            if (mjpeg_stream == null) return;

            mjpegStream = mjpeg_stream;
            frameCounter = 0;
            threadCompleteEvent = new AutoResetEvent(false);
        }

        ~MjpegStreamer()
        {
            // Stops the reader loop when the instance is finalized.
            Streaming = false;
        }

        public bool Streaming
        {
            get => streaming;
            set
            {
                // Setting the current value again does nothing, so a second true does not start
                // another thread.
                if (value == streaming) return;

                if(value)
                {
                    // The previous reader thread must finish its read before a new one uses the stream.
                    processThread?.Join();
                    streaming = true;
                    processThread = new Thread(ProcessJpegFrames);
                    processThread.Start();
                }
                else
                {
                    streaming = false;
                    // Waits at most 100 ms, so the setter can return while the thread is still
                    // blocked in a read.
                    threadCompleteEvent.WaitOne(100);
                }
            }
        }

        public long FrameCount => frameCounter;

        private void ResetFrameCounter()
        {
            frameCounter = 0;
        }

        private void IncrementFrameCounter()
        {
            // Wraps back to 0 instead of overflowing once Int64.MaxValue is reached.
            if(frameCounter < Int64.MaxValue)
            {
                frameCounter += 1;
            }
            else
            {
                ResetFrameCounter();
            }
        }

        private void DispatchFrame(JpegFrameBuffer buffer, string frame_stamp)
        {
            // Frames read after streaming was turned off, or with no subscriber, are dropped
            // without being decoded.
            if (!streaming || FrameReceived == null) return;

            // Decoding errors from a corrupt frame are caught and logged, so one bad image does
            // not end the loop.
            try
            {
                var frameStream = new MemoryStream(buffer.Frame, 0, buffer.FrameSize);
                var jpeg_image = (Bitmap)Image.FromStream(frameStream);
                FrameReceived(this, new ImageFrameEventArgs(jpeg_image, CameraStatus.Mjpeg, frame_stamp));
            }
            catch(Exception e)
            {
                Debug.WriteLine("Exception: " + e.Message);
            }
        }

        private void ProcessJpegFrames()
        {
            if (mjpegStream == null) return;

            JpegFrameBuffer buffer = new JpegFrameBuffer();
            JpegFrameProcessor frame_processor = new JpegFrameProcessor(mjpegStream);

            ResetFrameCounter();
            while (streaming)
            {
                if (frame_processor.CaptureJpegFrame(ref buffer))
                {
                    // The stamp uses the count before it is incremented, so the first frame is
                    // stamped "Frame: 0".
                    DispatchFrame(buffer, "Frame: " + frameCounter);
                    IncrementFrameCounter();
                    // Keeps the bytes read beyond this frame as the beginning of the next search.
                    buffer.ResetBufferToEndPosition();
                }
                else
                {
                    // End of stream, a read error or a full buffer without a frame ends the loop.
                    streaming = false;
                }
            }

            // Wakes the Streaming setter if it is waiting in WaitOne.
            threadCompleteEvent.Set();
        }
    }
}
