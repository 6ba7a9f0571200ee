/*
 * Holds a fixed-size byte array that chunked reads fill from index 0 up to CurrentPosition, with
 * StartPosition and EndPosition marking one complete frame inside the filled region. A reader
 * checks HasCapacity before each chunk, advances CurrentPosition, sets the two marks and then
 * reads Frame. ResetBufferToEndPosition then slides any bytes read past the frame to the front, so
 * the next frame's search begins with them. ClearBuffer discards everything and returns all
 * positions to 0.
 */
using System;

namespace camera
{
    public class JpegFrameBuffer
    {
        public const int RecommendedBufferSize = 100000;
        public const int RecommendedBufferChunk = 2000;

        private byte[] buffer;

        private readonly int bufferSize;
        private int currentPosition;

        private int startPosition;
        private int endPosition;
        private readonly int chunkSize;

        public JpegFrameBuffer()
        {
            currentPosition = 0;
            startPosition = currentPosition;
            endPosition = currentPosition;
            bufferSize = RecommendedBufferSize;
            chunkSize = RecommendedBufferChunk;
            buffer = new byte[bufferSize];
        }

        public JpegFrameBuffer(int buffer_size, int chunk_size)
        {
            currentPosition = 0;
            startPosition = currentPosition;
            endPosition = currentPosition;
            bufferSize = buffer_size;
            chunkSize = chunk_size;
            // A non-positive size leaves the array unallocated; ClearBuffer checks the size before
            // clearing for this reason.
            if (bufferSize > 0) buffer = new byte[bufferSize];
        }

        public byte[] Buffer => buffer;
        public int BufferSize => bufferSize;
        public int ChunkSize => chunkSize;
        public int CurrentPosition { get => currentPosition;
            set => currentPosition = value; }

        public int StartPosition { get => startPosition;
            set => startPosition = value; }

        public int EndPosition { get => endPosition;
            set => endPosition = value; }

        public int FrameSize
        {
            get
            {
                // Also yields 0 while the marks still hold -1 or the end does not lie after the
                // start, so callers can test FrameSize > 0 for a complete frame.
                if (endPosition <= startPosition) return 0;
                return endPosition - startPosition;
            }
        }

        public byte[] Frame
        {
            get
            {
                // Returns null rather than an empty array when no frame is marked; otherwise
                // returns a new array, so later shifts of the buffer do not alter it.
                if (FrameSize == 0) return null;
                var frame = new byte[FrameSize];
                System.Array.Copy(buffer, startPosition, frame, 0, FrameSize);
                return frame;
            }
        }
        
        public bool HasCapacity()
        {
            // The strict comparison means a full chunk always fits: with the defaults, reads are
            // allowed only while CurrentPosition is at most 97999, so a 2000-byte read ends by
            // index 99998.
            return currentPosition + chunkSize < bufferSize;
        }

        public void ClearBuffer()
        {
            currentPosition = 0;
            startPosition = 0;
            endPosition = 0;
            if (bufferSize > 0)
            {
                System.Array.Clear(buffer, 0, bufferSize);
            }
        }

        public bool ResetBufferToEndPosition()
        {
            // Counts the bytes read beyond the frame end; for example, current 5000 and end 3200
            // gives 1800 bytes moved to index 0, and CurrentPosition becomes 1800.
            int remainingBufferSize = currentPosition - endPosition;
            // A negative count means the marks lie past the filled data; the buffer is left as it
            // is and false is returned.
            if (remainingBufferSize < 0) return false;

            System.Array.Copy(buffer, endPosition, buffer, 0, remainingBufferSize);
            // Zeros everything after the kept bytes so the rest of the array starts empty again.
            System.Array.Clear(buffer, remainingBufferSize, bufferSize - remainingBufferSize);

            currentPosition = remainingBufferSize;
            startPosition = 0;
            endPosition = 0;

            return true;
        }
    }
}
