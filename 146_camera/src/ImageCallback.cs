/*
 * Callback signature handing over image data as a raw buffer pointer and its size.
 */
using System;

namespace camera
{
    public delegate void ImageCallback(IntPtr buf, int size);
}
