/*
 * Pulls one JPEG image at a time out of a byte stream by reading chunks into a caller-owned
 * JpegFrameBuffer and scanning for the start-of-image (FF D8) and end-of-image (FF D9) markers.
 * CaptureJpegFrame keeps reading until both markers are found, the stream returns zero bytes, or
 * the buffer has no room for another chunk. IndexOf is the linear search it uses for both markers.
 * Between calls the caller must shift the buffer with ResetBufferToEndPosition so leftover bytes
 * are kept.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace camera
{
    public class JpegFrameProcessor
    {
        private readonly Stream stream;

        private byte[] START_MARKER_BYTES = new byte[] { 0xFF, 0xD8 };
        private byte[] END_MARKER_BYTES = new byte[] { 0xFF, 0xD9 };

        public JpegFrameProcessor(Stream stream)
        {
            this.stream = stream;
        }

        /// <summary>
        /// Returns the index of the first match of search_pattern in search_byte_array, looking
        /// from offset up to buffer_size (exclusive), or -1; for example, FF D9 at indices 10 and
        /// 11 with offset 0 and size 20 returns 10.
        /// </summary>
        public static int IndexOf(int offset, byte[] search_byte_array, int buffer_size, byte[] search_pattern)
        {
            int array_len = buffer_size - offset;
            if (search_pattern.Length > array_len) return -1;

            // The upper bound keeps i + j below buffer_size, so a match never extends into bytes
            // that have not been filled yet.
            for (int i = offset; i <= buffer_size - search_pattern.Length; ++i)
            {
                bool found = true;
                for (int j = 0; j < search_pattern.Length; ++j)
                {
                    if (search_byte_array[i + j] != search_pattern[j])
                    {
                        found = false;
                        break;
                    }
                }

                if (found) return i;
            }

            return -1;
        }

        public bool CaptureJpegFrame(ref JpegFrameBuffer buffer)
        {
            if (stream == null) return false;

            // -1 means not yet found; FrameSize stays 0 until both marks are valid.
            buffer.StartPosition = -1;
            buffer.EndPosition = -1;

            while (buffer.HasCapacity())
            {
                int byte_count = 0;
                try
                {
                    byte_count = stream.Read(buffer.Buffer, buffer.CurrentPosition, buffer.ChunkSize);
                }
                catch (Exception)
                {
                    // A read error discards all buffered data, so a partial frame is not kept.
                    Debug.WriteLine("Stream Ended Prematurely.");
                    buffer.ClearBuffer();
                    return false;
                }

                if (byte_count == 0) break;

                // track total bytes,
                // search for start of Jpeg frame
                // search for end of Jpeg frame (if we found the start of the frame)
                buffer.CurrentPosition += byte_count;
                // The start search rescans from index 0 on each chunk until found; the end search
                // begins only on the following chunk and rescans from StartPosition over all data
                // read so far.
                if (buffer.StartPosition == -1)
                {
                    buffer.StartPosition = IndexOf(0, buffer.Buffer, buffer.CurrentPosition, START_MARKER_BYTES);
                }
                else
                {
                    buffer.EndPosition = IndexOf(buffer.StartPosition, buffer.Buffer, buffer.CurrentPosition, END_MARKER_BYTES);
                    // Moves the end past the marker so the frame includes FF D9; for example, a
                    // marker at 3198 gives EndPosition 3200.
                    if (buffer.EndPosition >= 0) buffer.EndPosition += END_MARKER_BYTES.Length;
                }

                if (buffer.FrameSize > 0) break;
            }

            // False when the stream ended or the buffer filled before a complete frame was marked.
            return buffer.FrameSize > 0;
        }
    }
}
