/*
 * Holds a stream with its byte buffer and accumulated text.
 */
using System.Text;

using System.IO;

namespace Quasario.RemoteAccess
{
    class StreamInfo
    {
        public Stream Stream;
        public byte[] Bytes;
        public StringBuilder Text = new StringBuilder();
    }
}
