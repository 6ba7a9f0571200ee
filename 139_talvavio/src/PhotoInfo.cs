// One screen saver photo on the controller, found by name under the picture path, with its
// thumbnail and full-size image.
using System.Drawing;
using System.IO;

namespace talvavio
{
    public class PhotoInfo
    {
        // The folders Agent.ScreenResolutions names for the thumbnail and the original.
        private static readonly string ThumbnailFolder = new ScreenResolution(16, 16).ToString();
        private static readonly string OriginalFolder = new ScreenResolution(1920, 1080, true).ToString();

        public PhotoInfo(string imageName, string imagePath)
        {
            ImageName = imageName;
            ImagePath = imagePath;
        }

        public string ImageName { get; private set; }

        /// <summary>The picture path on the controller; one subfolder per resolution.</summary>
        public string ImagePath { get; private set; }

        public string ImageFileName
        {
            get { return ImageName + ".jpg"; }
        }

        public Image Thumbnail
        {
            get { return Load(ThumbnailFolder); }
        }

        public Image Image
        {
            get { return Load(OriginalFolder); }
        }

        /// <summary>
        /// Reads the photo from the given resolution folder without keeping the file open; null
        /// when it is not there.
        /// </summary>
        private Image Load(string folder)
        {
            string file = Path.Combine(Path.Combine(ImagePath, folder), ImageFileName);
            if (!File.Exists(file))
            {
                return null;
            }
            using (Stream stream = File.OpenRead(file))
            using (Image image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }
    }
}
