// The assembly's image resources (there is no resx). Every image is a blank placeholder of the size
// its caller shows it at; names without an image give null.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;

namespace Quasario.Designer.Controls.Properties
{
    public class Resources
    {
        private static readonly Dictionary<string, Size> ImageSizes = new Dictionary<string, Size>(StringComparer.Ordinal)
        {
            { "Brightness", new Size(39, 38) },
            { "hide_password", new Size(16, 16) },
            { "show_password", new Size(16, 16) },
            { "alert_red", new Size(36, 36) },
            { "icon_alert_Y_36X36", new Size(36, 36) },
            { "C4", new Size(16, 16) },
            { "command", new Size(16, 16) },
            { "conditional", new Size(16, 16) },
            { "loop", new Size(16, 16) },
            { "else", new Size(16, 16) },
            { "hashtag", new Size(16, 16) },
            { "Unknown", new Size(16, 16) },
        };

        private static readonly Dictionary<string, Bitmap> Images = new Dictionary<string, Bitmap>(StringComparer.Ordinal);
        private static ResourceManager resourceMan;
        private static Icon appIcon;

        internal Resources()
        {
        }

        /// <summary>
        /// Looks resources up by name, as a generated resource class does. GetObject gives the
        /// placeholder image for a known name and null for any other name.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new PlaceholderResourceManager();
                }
                return resourceMan;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static Icon App
        {
            get
            {
                if (appIcon == null)
                {
                    appIcon = CreateBlankIcon(32);
                }
                return appIcon;
            }
        }

        public static Bitmap Brightness => GetImage("Brightness");

        public static Bitmap hide_password => GetImage("hide_password");

        public static Bitmap show_password => GetImage("show_password");

        public static Bitmap alert_red => GetImage("alert_red");

        public static Bitmap icon_alert_Y_36X36 => GetImage("icon_alert_Y_36X36");

        public static Bitmap C4 => GetImage("C4");

        public static Bitmap command => GetImage("command");

        public static Bitmap conditional => GetImage("conditional");

        public static Bitmap loop => GetImage("loop");

        public static Bitmap _else => GetImage("else");

        public static Bitmap hashtag => GetImage("hashtag");

        public static Bitmap Unknown => GetImage("Unknown");

        /// <summary>
        /// One shared transparent bitmap per name, or null for a name with no image.
        /// </summary>
        internal static Bitmap GetImage(string name)
        {
            lock (Images)
            {
                Bitmap image;
                if (!Images.TryGetValue(name, out image))
                {
                    Size size;
                    if (!ImageSizes.TryGetValue(name, out size))
                    {
                        return null;
                    }
                    image = new Bitmap(size.Width, size.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    Images[name] = image;
                }
                return image;
            }
        }

        /// <summary>
        /// A transparent square icon, built as a 32-bit ICO image in memory.
        /// </summary>
        private static Icon CreateBlankIcon(int size)
        {
            int pixelBytes = size * size * 4;
            int maskBytes = ((size + 31) / 32) * 4 * size;
            int imageBytes = 40 + pixelBytes + maskBytes;

            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                // ICONDIR
                writer.Write((short)0);
                writer.Write((short)1);
                writer.Write((short)1);
                // ICONDIRENTRY
                writer.Write((byte)size);
                writer.Write((byte)size);
                writer.Write((byte)0);
                writer.Write((byte)0);
                writer.Write((short)1);
                writer.Write((short)32);
                writer.Write(imageBytes);
                writer.Write(6 + 16);
                // BITMAPINFOHEADER; the height counts the colour and mask halves.
                writer.Write(40);
                writer.Write(size);
                writer.Write(size * 2);
                writer.Write((short)1);
                writer.Write((short)32);
                writer.Write(0);
                writer.Write(pixelBytes + maskBytes);
                writer.Write(0);
                writer.Write(0);
                writer.Write(0);
                writer.Write(0);
                // Transparent pixels, and a mask that marks every pixel transparent.
                writer.Write(new byte[pixelBytes]);
                byte[] mask = new byte[maskBytes];
                for (int i = 0; i < mask.Length; i++)
                {
                    mask[i] = 0xFF;
                }
                writer.Write(mask);
                writer.Flush();
                stream.Position = 0;
                return new Icon(stream);
            }
        }

        private sealed class PlaceholderResourceManager : ResourceManager
        {
            public override object GetObject(string name)
            {
                return GetObject(name, null);
            }

            public override object GetObject(string name, CultureInfo culture)
            {
                if (name == "App")
                {
                    return App;
                }
                return GetImage(name);
            }

            public override string GetString(string name)
            {
                return null;
            }

            public override string GetString(string name, CultureInfo culture)
            {
                return null;
            }
        }
    }
}
