// Stand-in for DotNetBrowser: a Chromium browser engine; these are the plain position and size values its popup requests carry.
namespace DotNetBrowser.Geometry
{
    public struct Point
    {
        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; }
        public int Y { get; }
    }

    public struct Size
    {
        public Size(uint width, uint height)
        {
            Width = width;
            Height = height;
        }

        public uint Width { get; }
        public uint Height { get; }
    }

    /// <summary>A default rectangle, at 0,0 with no size, is empty: no bounds were asked for.</summary>
    public struct Rectangle
    {
        public Rectangle(Point origin, Size size)
        {
            Origin = origin;
            Size = size;
        }

        public Point Origin { get; }
        public Size Size { get; }
        public bool IsEmpty => Size.Width == 0 || Size.Height == 0;
    }
}
