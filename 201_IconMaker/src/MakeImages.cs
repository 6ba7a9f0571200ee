/*
 * Scales one or more source pictures into PNG icons of several sizes, or, in preview mode, keeps
 * the scaled images in memory instead of writing them. A caller fills SourceImages, TargetPath and
 * the flags, then calls MakeTheIcons, which prepares the output folder in file mode and then runs
 * ExportImages. ExportImages loads each source once and passes it to ScaleImageToSize for a 32 and
 * a 16 pixel version and for each Dimensions entry the source can fit. Each result is either saved
 * under the target folder or collected into Images, keyed by source path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Drawing2D;


namespace IconMaker
{
    public class MakeImages
    {
        /// <summary>
        /// An array of dimensions used in default processing.
        /// </summary>
        private int[] _dimensions = {
                     20,
                     30,
                     40,
                     50,
                     60,
                     70, 
                     80, 
                     90,
                     100,
                     110,
                     120,
                     130,
                     140,
                     300
                 };
        /// <summary>
        /// Define a property to encapsulate the image dimensions used.
        /// </summary>
        public int[] Dimensions
        {
            get { return _dimensions; }
            set { _dimensions = value; }
        }

        private bool _alternatePath = false;
        /// <summary>
        /// Boolean to indicate whether to use the folder structure: '\80X80\graphic.png'
        /// or: '\80\80_graphic.png'
        /// </summary>
        public bool AlternatePath
        {
            get { return _alternatePath; }
            set { _alternatePath = value; }
        }
  
        /// <summary>
        /// Paths are loaded in list order by ExportImages. In preview mode they also become the
        /// keys of Images, so a path listed twice makes Dictionary.Add throw.
        /// </summary>
        private List<String> _sourceImages = new List<string>();
        public List<String> SourceImages
        {
            get { return _sourceImages; }
            set { _sourceImages = value; }
        }

        /// <summary>
        /// Base output folder. In file mode CheckIfTargetDirectoryExists replaces it with itself
        /// joined to the DefaultPath setting, so after a run it holds the combined path, e.g.
        /// C:\out becomes C:\out\www\icons.
        /// </summary>
        private string _targetImagePath = string.Empty;
        public string TargetPath
        {
            get { return _targetImagePath; }
            set { _targetImagePath = value; }
        }
  
        private bool _previewImage = false;
        public bool PreviewImage
        {
            get { return _previewImage; }
            set { _previewImage = value; }
        }

        /// <summary>
        /// Filled only in preview mode and cleared at the start of every export. Each list holds
        /// the original image, then the 32 and 16 pixel versions, then one image per fitting
        /// Dimensions entry in array order.
        /// </summary>
        private Dictionary<String, List<Image>> _images = new Dictionary<string,List<Image>>();
        public Dictionary<String, List<Image>> Images
        {
            get { return _images; }
        }

        private bool _allowDropShadow = false;
        public bool AllowDropShadow
        {
            get { return _allowDropShadow; }
            set { _allowDropShadow = value; }
        }

        public MakeImages()
        { }
        public MakeImages(String sourceImage, String targetPath)
        {
            try
            {
                _sourceImages.Add(sourceImage);
            }
            catch 
            {
            }
            _targetImagePath = targetPath;
        }

        /// <summary>
        /// Method that processes and creates the icon files.
        /// </summary>
        public void MakeTheIcons()
        {
            // Folder preparation must come before ExportImages because it rewrites
            // _targetImagePath, which the export joins every output path onto.
            if (!_previewImage)
                CheckIfTargetDirectoryExists();

            ExportImages();
        }

        /// <summary>
        /// Method to check and create (if possible) the target path.
        /// </summary>
        private void CheckIfTargetDirectoryExists()
        {
            if (!_previewImage)
            {
                // An empty setting falls back to the same www\icons value the setting declares as
                // its default.
                string defaultBasePath = Properties.Settings.Default.DefaultPath;
                if (String.IsNullOrEmpty(defaultBasePath))
                    defaultBasePath = @"www\icons";

                if (String.IsNullOrEmpty(_targetImagePath))
                    _targetImagePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                // Path.Combine appends a relative second part; a rooted value in the setting would
                // be returned alone and the target folder dropped.
                _targetImagePath = Path.Combine(_targetImagePath, defaultBasePath);
                if (!Directory.Exists(_targetImagePath))
                    Directory.CreateDirectory(_targetImagePath);
            }
        }

        /// <summary>
        /// Method to break out and export the scaled icon images.
        /// </summary>
        private void ExportImages()
        {
            List<Image> imgs = new List<Image>();

            this._images.Clear();
            try
            {
                //Load the source image(s)
                foreach (string file in _sourceImages)
                {
                    imgs = new List<Image>();
                    Image srcimage = Image.FromFile(file);

                    if (srcimage == null)
                        return;

                    string FileName = Path.GetFileName(file);
                    string Extension = Path.GetExtension(file).ToLower();

                    if (_previewImage)
                        imgs.Add(srcimage);

                    // The 32 pixel device_lg and 16 pixel device_sm images are made for every
                    // source whatever its size, so small sources are scaled up; only the
                    // Dimensions loop checks the source size.
                    Image scaledUpImage = ScaleImageToSize(srcimage, 32, 32);
                    if (scaledUpImage != null)
                    {
                        if (_previewImage)
                            imgs.Add(scaledUpImage);
                        else
                        {
                            // Only the base file name is kept, e.g. C:\art\lamp.jpg becomes
                            // device_lg\lamp.png under the target, so sources with the same base
                            // name in different folders overwrite each other.
                            string scaleupfilePath = Path.Combine(_targetImagePath,
                                                            string.Format(@"device_lg\{0}.png",
                                                                    Path.GetFileNameWithoutExtension(FileName)));
                            // See if the directory exists, and create it if it doesn't.
                            if (!Directory.Exists(Path.GetDirectoryName(scaleupfilePath)))
                                Directory.CreateDirectory(Path.GetDirectoryName(scaleupfilePath));

                            // Saved through a FileStream so the path, with its backslashes, goes
                            // through the runtime's file layer; Mono's GDI+ would not map them.
                            using (FileStream fs = File.Create(scaleupfilePath)) scaledUpImage.Save(fs, ImageFormat.Png);
                        }
                    }

                    Image tinyImage = ScaleImageToSize(srcimage, 16, 16);
                    if (tinyImage != null)
                    {
                        if (_previewImage)
                            imgs.Add(tinyImage);
                        else
                        {
                            string tinyfilePath = Path.Combine(_targetImagePath,
                                                            string.Format(@"device_sm\{0}.png",
                                                                    Path.GetFileNameWithoutExtension(FileName)));
                            // See if the directory exists, and create it if it doesn't.
                            if (!Directory.Exists(Path.GetDirectoryName(tinyfilePath)))
                                Directory.CreateDirectory(Path.GetDirectoryName(tinyfilePath));

                            using (FileStream fs = File.Create(tinyfilePath)) tinyImage.Save(fs, ImageFormat.Png);
                        }
                    }

                    // Do not make a size greater than the source image.
                    foreach (int value in _dimensions)
                    {
                        // A 120x80 source passes only 20 to 80, because both sides must reach the
                        // value.
                        if ((srcimage.Width >= value) && (srcimage.Height >= value))
                        {
                            Image scaledImage = ScaleImageToSize(srcimage, value, value);
                            if (scaledImage != null)
                            {
                                if (_previewImage)
                                    imgs.Add(scaledImage);
                                else
                                {
                                    string filePath = string.Empty;
                                    // The alternate layout gives 80X80\lamp.png and the default
                                    // gives 80\80_lamp.png; {0} repeats the size in both places.
                                    if (_alternatePath)
                                        filePath = Path.Combine(_targetImagePath,
                                                                string.Format(@"{0}X{0}\{1}.png",
                                                                            value.ToString(),
                                                                            Path.GetFileNameWithoutExtension(FileName)));
                                    else
                                        filePath = Path.Combine(_targetImagePath,
                                                                string.Format(@"{0}\{0}_{1}.png",
                                                                            value.ToString(),
                                                                            Path.GetFileNameWithoutExtension(FileName)));

                                    // See if the directory exists, and create it if it doesn't.
                                    if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                                        Directory.CreateDirectory(Path.GetDirectoryName(filePath));

                                    using (FileStream fs = File.Create(filePath)) scaledImage.Save(fs, ImageFormat.Png);
                                }
                            }
                        }
                    }

                    // Added only after all sizes are done, so a failure part way through leaves no
                    // entry for this source.
                    if (_previewImage)
                        _images.Add(file, imgs);
                }
            }
            catch (Exception ex)
            {
                // Any load, scale or save error stops the whole run. Files already written stay on
                // disk, and the caller receives the exception.
                throw ex;
            }
        }

        /// <summary>
        /// function to get the scaled images
        /// </summary>
        /// <param name="img">image context (stream)</param>
        /// <param name="maxWidth">the new max image width</param>
        /// <param name="maxHeight">the new max image height</param>
        /// <returns>the scaled image</returns>
        public Image ScaleImageToSize(Image img, int maxWidth, int maxHeight)
        {
            // Fits the image inside maxWidth x maxHeight while keeping its aspect ratio: the
            // relatively longer side is set to its limit and the other is scaled with truncating
            // integer division. E.g. 200x100 into 32x32: 2.0 > 1.0, so the height becomes
            // 100*32/200 = 16, giving 32x16. A 100x200 source gives 16x32, and a square source
            // keeps both limits.
            double imgratio = Convert.ToDouble(img.Width) / Convert.ToDouble(img.Height);
            double maxratio = Convert.ToDouble(maxWidth) / Convert.ToDouble(maxHeight);
            if (imgratio > maxratio)
                /*width*/  maxHeight = (img.Height * maxWidth) / img.Width;
            else
                /*height*/ maxWidth = (img.Width * maxHeight) / img.Height;

            Bitmap newImage = new Bitmap(maxWidth, maxHeight, PixelFormat.Format24bppRgb);
            newImage.SetResolution(72, 72);
            newImage.MakeTransparent();
            Graphics g = Graphics.FromImage(newImage);
            g.Clear(Color.Transparent);
            // These quality settings only affect later drawing, so they are set before DrawImage.
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.SmoothingMode     = SmoothingMode.HighQuality;
            g.PixelOffsetMode   = PixelOffsetMode.HighQuality;
            g.CompositingQuality = CompositingQuality.HighQuality;

            // Stretches the whole source from the top left corner to the fitted size, so the
            // result is not padded out to a square.
            g.DrawImage(img, 0, 0, maxWidth, maxHeight);
            g.Dispose();

            newImage.SetResolution(72, 72);

            return newImage;
        }
    }
}
