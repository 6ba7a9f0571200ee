/*
 * Callback signature that reports an error as a numeric code plus message text.
 */
namespace camera
{
    public delegate void ErrorCallback(int errorCode, string errorString);
}
