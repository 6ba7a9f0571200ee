/*
 * Viewport drawing stages: empty, frame drawing begun, or frame drawing ended.
 */
namespace camera
{
    public enum ViewportState
    {
        Empty,
        BeginDrawFrame,
        EndDrawFrame
    }
}
