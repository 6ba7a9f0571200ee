using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Drawing;
using Quasario;
using Quasario.Common;
using Quasario.Designer.Controls;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using Quasario.Client;
using ItemChangedEventHandler = Quasario.Client.ItemChangedEventHandler;
using System.Threading;

namespace daltavan
{
    public class WallpaperControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Path below the controller's web root and file share under which the type folders sit;
        /// loadImage puts it in the HTTP URL, and the list, add and delete code put it in
        /// controller file paths.
        /// </summary>
        public static readonly string MEDIA_WALLPAPER_DIRECTORY = "media/wallpaper";
        /// <summary>
        /// Folder name and type tag for dealer-added images; locationSelected classes any stored
        /// wallpaper path containing "custom/" as this type.
        /// </summary>
        public static readonly string DEALER_WALLPAPER = "custom";
        /// <summary>
        /// Folder name and type tag for the images in the default folder; it is also the fallback
        /// type when a location's path is neither a customer nor a dealer one.
        /// </summary>
        public static readonly string DEFAULT_WALLPAPER = "default";
        /// <summary>
        /// Type tag for the per-location customer image, which lives in media/wallpaper/user rather
        /// than under onscreen and is stored on the controller with a primaryuser_&lt;location&gt;_
        /// prefix.
        /// </summary>
        public static readonly string CUSTOMER_WALLPAPER = "user";

        /// <summary>
        /// Side in pixels of each square thumbnail button and also the horizontal step between
        /// buttons in imagePanel.
        /// </summary>
        public static readonly int THUMBNAIL_SIZE = 100;

        /// <summary>
        /// Shown on the customer button when the location has no customer image; the button's Tag
        /// is then empty, which makes its click handler do nothing.
        /// </summary>
        public static readonly string NO_CUSTOMER_IMAGE = "No Customer Image";

        private readonly Dictionary<string, string> screensaverConfigDictionary = new Dictionary<string, string>();

        private readonly Agent agent_;
        /// <summary>
        /// Default thumbnail buttons keyed by file name as listed from the controller; the
        /// thumbnail handlers and viewSelectedImage find buttons through this key.
        /// </summary>
        private readonly Dictionary<string, Button> defaultWallpaperDictionary = new Dictionary<string, Button>();
        /// <summary>
        /// Dealer thumbnail buttons keyed by file name; its count is compared with
        /// Agent.MAX_CUSTOM_WALLPAPER to enable or disable addButton.
        /// </summary>
        private readonly Dictionary<string, Button> dealerWallpaperDictionary = new Dictionary<string, Button>();
        /// <summary>
        /// The one button for the current location's customer image, placed first in imagePanel;
        /// its Tag holds the bare file name or an empty string.
        /// </summary>
        private Button customerWallpaperButton;
        /// <summary>
        /// True until WallpaperControl_Load finishes, so setting logoCheckBox from the agent during
        /// load does not write the same value back.
        /// </summary>
        private bool isLoading = true;
        private string customerWallpaperName = "";
        /// <summary>
        /// portraitX1 as it stood right after locationSelected, so a click on the already-selected
        /// tree node can restore the location's stored band position.
        /// </summary>
        private int locationWallpaperPortraitX = 0;

        /// <summary>
        /// Downloaded image either cropped to the stored rectangle or scaled; the preview draws it
        /// and the portrait coordinates are measured in its pixels. Null means there is nothing to
        /// draw.
        /// </summary>
        private Image previewImage;
        /// <summary>
        /// The full downloaded image as a Bitmap; the Apply paths derive the stored rectangle from
        /// it.
        /// </summary>
        private Image rawImage;
        private Image logoImage;

        /// <summary>
        /// True only between a MouseDown inside the portrait band and the next MouseUp.
        /// </summary>
        private bool isDrag;
        /// <summary>
        /// Panel X of the last mouse position that moved the band; MouseMove measures each step
        /// from it.
        /// </summary>
        private int xDragStart;
        /// <summary>
        /// Left edge of the portrait band in previewImage pixels, not panel pixels; this is the
        /// value the Apply buttons store, and a negative value tells loadImage to centre the band.
        /// </summary>
        private int portraitX1;
        /// <summary>
        /// Right edge of the band, kept at portraitX1 plus the truncated portraitWidth except where
        /// a clamp pins it to the image edge.
        /// </summary>
        private int portraitX2;
        /// <summary>
        /// Band width, 0.5625 (9/16) of the preview image's height, giving the band a 9:16 portrait
        /// shape; a height of 1080 gives 607.5.
        /// </summary>
        private float portraitWidth;
        /// <summary>
        /// File name without folders of the image chosen in the panel; Apply and Apply To return at
        /// once while it is empty, and delete and clear build file names from it.
        /// </summary>
        private string selectedWallpaper = "";
        private string selectedType = "";
        /// <summary>
        /// Stored settings of the location last read by locationSelected; loadImage takes its crop
        /// rectangle from here and customerChangeButton_Click reads the old customer path from
        /// here.
        /// </summary>
        private WallpaperData selectedWallpaperData;

        /// <summary>
        /// Type and file name of the wallpaper actually stored for the current location, kept apart
        /// from the selected pair so that a click on the selected node can return to them.
        /// </summary>
        private string locationType = "";
        private string locationWallpaper = "";
        /// <summary>
        /// Room ID of the current location; it matters only while locationName is not "System", and
        /// it goes into customer file names and room-level agent calls.
        /// </summary>
        private int locationId = -1;
        private string locationName = "";

        /// <summary>
        /// Wraps the designer's treeView; it is created in WallpaperControl_Load, so none of the
        /// location code can run before Load.
        /// </summary>
        private WallpaperTreeView wallpaperTreeView;

        readonly string infoMessage = "Custom wallpapers should be JPG 16:9 format with a minimum resolution " +
            "of 1920 wide X 1080 high (pixels). NOTE: any images that do not meet minimum standards will be scaled to fit the " +
            "interface and may result in trimming or scaling, lowering quality.";

        public WallpaperControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// The parameterless constructor leaves agent_ null, and Load and every location method
        /// call into agent_, so this is the constructor that gives a working control.
        /// </summary>
        public WallpaperControl(Agent agent)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            agent_ = agent;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
                // The events belong to the C4System.Instance singleton, so removing these handlers
                // stops the singleton from holding this control and from calling
                // initializeLocation on it after disposal.
                C4System.Instance.ItemAdded -= new ItemAddedEventHandler(OnItemAdded);
                C4System.Instance.ItemRemoved -= new ItemRemovedEventHandler(OnItemRemoved);
                C4System.Instance.ItemMoved -= new ItemMovedEventHandler(OnItemMoved);
                C4System.Instance.ItemChanged -= new ItemChangedEventHandler(OnItemChanged);
                ImageHandler.setCancelled(true);
                ImageHandler.dealerImageReceived -= new ImageHandler.ThumbnailImageHandler(dealerThumbnailImageHandler);
                ImageHandler.defaultImageReceived -= new ImageHandler.ThumbnailImageHandler(defaultThumbnailImageHandler);
            }
            base.Dispose(disposing);
        }

        private void WallpaperControl_Load(object sender, System.EventArgs e)
        {
            // Order matters here: the tree wrapper must exist before initializeLocation fills it,
            // the customer button before loadImageButtons places it, and both dictionaries must be
            // filled before their key collections go to getThumbnails.
            wallpaperTreeView = new WallpaperTreeView(treeView);
            initializeCustomerImageButton();
            initializeDealerImages();
            initializeDefaultImages();
            loadImageButtons();
            initializeLocation();
            logoImage = Properties.Resources._4_ball_brand_osd_10;
            C4System.Instance.ItemAdded += new ItemAddedEventHandler(OnItemAdded);
            C4System.Instance.ItemRemoved += new ItemRemovedEventHandler(OnItemRemoved);
            C4System.Instance.ItemMoved += new ItemMovedEventHandler(OnItemMoved);
            C4System.Instance.ItemChanged += new ItemChangedEventHandler(OnItemChanged);
            // Each button shows its file name as text until one of these events supplies its
            // thumbnail.
            ImageHandler.dealerImageReceived += new ImageHandler.ThumbnailImageHandler(dealerThumbnailImageHandler);
            ImageHandler.defaultImageReceived += new ImageHandler.ThumbnailImageHandler(defaultThumbnailImageHandler);
            ImageHandler.getThumbnails(dealerWallpaperDictionary.Keys, defaultWallpaperDictionary.Keys);
            // This runs while isLoading is still true, so the CheckedChanged handler only repaints
            // and does not call SetDisplayLogo.
            logoCheckBox.Checked = agent_.IsDisplayLogo;
            isLoading = false;
        }

        private void loadImage(string imageName, string imageTypeDirectory, bool isLocationWallpaper)
        {
            try
            {
                string imageDirectory = "onscreen/" + imageTypeDirectory;
                string imageFile = imageName;
                // Cleared first so that a failed download leaves an empty preview instead of the
                // previous image.
                errorTextBox.Text = null;
                previewImage = null;
                rawImage = null;
                if(imageTypeDirectory.Equals(CUSTOMER_WALLPAPER))
                {
                    imageDirectory = imageTypeDirectory;
                    // Example: room 12 and photo.jpg give primaryuser_12_photo.jpg, while the
                    // System location gives primaryuser_system_photo.jpg.
                    string locationPart = "system";
                    if(!locationName.Equals("System"))
                    {
                        locationPart = locationId.ToString();
                    }
                    imageFile = "primaryuser_" + locationPart + "_" + imageName;
                }
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://" + C4System.Instance.Controller.IPAddress + "/" + MEDIA_WALLPAPER_DIRECTORY + "/" + imageDirectory + "/" + imageFile);
                // Timeout bounds the wait for the response and ReadWriteTimeout each read of the
                // body; a timeout comes back as an exception that the catch below reports.
                request.Timeout = 5000;
                request.ReadWriteTimeout = 20000;
                using(WebResponse response = request.GetResponse())
                using(Stream s = response.GetResponseStream())
                using(Image streamImage = Image.FromStream(s))
                {
                    // Image.FromStream needs its stream for as long as the image lives, so a
                    // Bitmap copy is made and the stream, the response and the stream image can
                    // all be disposed here.
                    rawImage = new Bitmap(streamImage);
                }
                if(isLocationWallpaper)
                {
                    // Width and height start as the full image size; a stored width or height of
                    // -1 means unset, and the full size is then kept for that side, with customer
                    // images reading the User* fields and others the plain ones.
                    int width = rawImage.Width;
                    int height = rawImage.Height;
                    int xOffset = 0;
                    int yOffset = 0;
                    if(imageTypeDirectory.Equals(CUSTOMER_WALLPAPER))
                    {
                        xOffset = selectedWallpaperData.UserXOffset;
                        yOffset = selectedWallpaperData.UserYOffset;
                        if(selectedWallpaperData.UserWidth != -1)
                        {
                            width = selectedWallpaperData.UserWidth;
                        }
                        if(selectedWallpaperData.UserHeight != -1)
                        {
                            height = selectedWallpaperData.UserHeight;
                        }
                    }
                    else
                    {
                        xOffset = selectedWallpaperData.XOffset;
                        yOffset = selectedWallpaperData.YOffset;
                        if(selectedWallpaperData.Width != -1)
                        {
                            width = selectedWallpaperData.Width;
                        }
                        if(selectedWallpaperData.Height != -1)
                        {
                            height = selectedWallpaperData.Height;
                        }
                    }
                    // getPreviewRect turns the stored offset and size into a crop rectangle, and
                    // cropImage cuts that part out of rawImage.
                    Rectangle rect = ImageHandler.getPreviewRect(xOffset, yOffset, width, height);
                    previewImage = ImageHandler.cropImage(rawImage, rect);
                }
                else
                {
                    previewImage = ImageHandler.scaleImage(rawImage);
                }
                // Example: a 1920 x 1080 preview gives portraitWidth 607.5; with portraitX1
                // negative the band is centred at (1920 - 607.5) / 2, truncated to 656, and
                // portraitX2 becomes 656 + 607 = 1263.
                portraitWidth = 0.5625f * previewImage.Height;
                // A stored position of zero or more is kept as it is; only a negative value, such
                // as the -1 set before a fresh selection, recentres the band.
                if(portraitX1 < 0)
                {
                    portraitX1 = (int)((previewImage.Width - portraitWidth) / 2);
                }
                portraitX2 = portraitX1 + (int)portraitWidth;
                // Names of the form 3.0-N-name lose their first six characters for display, so
                // 3.0-1-beach.jpg shows as beach.jpg; requiring the second hyphen at index 5
                // limits this to one character between the hyphens.
                if(imageName.StartsWith("3.0-") && imageName.IndexOf("-", 4) == 5)
                {
                    imageName = imageName.Substring(6);
                }
                errorTextBox.Text = imageName + "  " + rawImage.Width + " x " + rawImage.Height;
            }
            catch(Exception e)
            {
                // Any failure in the request, the decode or the crop ends up as this message;
                // previewImage stays null if the failure came before it was built, so the panel
                // paints blank.
                errorTextBox.Text = "Load image failed - " + e.Message;
            }
            finally
            {
                // Runs on success and failure alike, so the panel always repaints with the new
                // previewImage or its absence.
                previewPictureBox.Invalidate();
            }
        }

        /// <summary>
        /// Paints into a fixed 480 x 270 area at the panel's top left, whatever size the panel has.
        /// Layers go in order: the image, a dark veil with alpha 102 of 255 (40 percent), then
        /// either the logo stretched over the whole area or, in portrait view, grey shading outside
        /// the band with red lines on its edges.
        /// </summary>
        private void drawPreview(Graphics g)
        {
            g.Clear(previewPictureBox.BackColor);
            if(previewImage == null)
            {
                // Nothing selected or the download failed, so the panel stays cleared.
                g.Flush();
                return;
            }
            g.DrawImage(previewImage, 0, 0, 480, 270);
            using(Brush grayBrush = new SolidBrush(Color.FromArgb(102, 0, 0, 0)))
            {
                g.FillRectangle(grayBrush, 0, 0, 480, 270);
            }
            // The logo and the portrait band are never drawn together; portrait view takes
            // precedence.
            if(logoCheckBox.Checked && !portraitViewCheckBox.Checked)
            {
                g.DrawImage(logoImage, 0, 0, 480, 270);
            }
            if(portraitViewCheckBox.Checked)
            {
                // Maps previewImage pixels to panel pixels: a 1920-wide image gives 0.25, so a
                // band from 656 to 1263 is drawn from 164 to 315.
                float ratio = 480 / (float)previewImage.Width;
                using(Brush grayBrush = new SolidBrush(Color.FromArgb(128, 64, 64, 64)))
                {
                    int w = (int)(portraitX1 * ratio);
                    // w is zero when the band touches the left edge, and that shading is then
                    // skipped.
                    if(w > 0)
                    {
                        g.FillRectangle(grayBrush, 0, 0, w, 270);
                    }
                }
                using(Brush grayBrush = new SolidBrush(Color.FromArgb(128, 64, 64, 64)))
                {
                    // Width of the part right of the band in panel pixels; it is zero or less when
                    // the band reaches the right edge, and then nothing is shaded.
                    int w = (int)(((float)previewImage.Width - portraitX2) * ratio);
                    if(w > 0)
                    {
                        g.FillRectangle(grayBrush, (int)(portraitX2 * ratio), 0, w, 270);
                    }
                }
                Pen p = new Pen(Color.Red, 2);
                g.DrawLine(p, (int)(portraitX1 * ratio), 0, (int)(portraitX1 * ratio), 270);
                // The right line is never drawn past x = 476, which keeps the 2-pixel line inside
                // the 480-wide area when the band ends at the image edge.
                if((int)(portraitX2 * ratio) <= 476)
                {
                    g.DrawLine(p, (int)(portraitX2 * ratio), 0, (int)(portraitX2 * ratio), 270);
                }
                else
                {
                    g.DrawLine(p, 476, 0, 476, 270);
                }
            }
            g.Flush();
        }

        /// <summary>
        /// Assigns the selected dealer or default image to rooms picked in a dialog. Each checked
        /// room gets the onscreen path, its customer image switched off, the rectangle derived from
        /// the whole rawImage and the current band position. The tree is then rebuilt and the
        /// location shown before is selected again.
        /// </summary>
        private void applyToButton_Click(object sender, System.EventArgs e)
        {
            if(selectedWallpaper.Equals("")) return;
            BrowseSystemItemsForm deviceList = new Quasario.Designer.Controls.BrowseSystemItemsForm();
            deviceList.Description = "Select the rooms to apply the wallpaper to.";
            deviceList.DeviceTypes = new string[] { "roomdevice.c4i" };
            // Computed once before the dialog opens and shared by every checked room.
            Rectangle rect = ImageHandler.getPreviewRect(rawImage);
            if(DialogResult.OK == deviceList.ShowDialog())
            {
                // Example: dealer image beach.jpg gives
                // /media/wallpaper/onscreen/custom/beach.jpg.
                string newWallpaper = string.Format("/{0}/{1}/{2}/{3}", MEDIA_WALLPAPER_DIRECTORY, "onscreen", selectedType, selectedWallpaper);
                foreach(Room room in deviceList.CheckedItems)
                {
                    agent_.setRoomWallpaper(room.ID, newWallpaper);
                    agent_.setUseUserRoomWallpaper(room.ID, false);
                    agent_.setRoomWallpaperRectangle(room.ID, rect);
                    agent_.setRoomWallpaperXPos(room.ID, portraitX1);
                }
                // Captured before InitializeRooms rebuilds the tree, so the same System or room
                // node can be selected again afterwards.
                string locationN = locationName;
                int locationI = locationId;
                InitializeRooms();
                if(locationN.Equals("System"))
                {
                    wallpaperTreeView.selectSystemNode();
                }
                else
                {
                    wallpaperTreeView.selectNode(locationI);
                }
            }
        }

        /// <summary>
        /// Stores the selection as the current location's wallpaper. For a customer image only the
        /// use-customer flag and band position are written, since customerChangeButton_Click
        /// already stored its path and rectangle; for dealer and default images the onscreen path,
        /// the rectangle of the whole rawImage and the band position are written and the customer
        /// image is switched off. The node text is updated and locationSelected reads the stored
        /// data back.
        /// </summary>
        private void applyButton_Click(object sender, System.EventArgs e)
        {
            if(selectedWallpaper.Equals("")) return;
            string newWallpaper = string.Format("/{0}/{1}/{2}/{3}", MEDIA_WALLPAPER_DIRECTORY, "onscreen", selectedType, selectedWallpaper);
            if(locationName.Equals("System"))
            {
                if(selectedType.Equals(CUSTOMER_WALLPAPER))
                {
                    agent_.setUseUserSystemWallpaper(true);
                    agent_.setUserSystemWallpaperXPos(portraitX1);
                }
                else
                {
                    agent_.setSystemWallpaper(newWallpaper);
                    agent_.setUseUserSystemWallpaper(false);
                    agent_.setSystemWallpaperRectangle(ImageHandler.getPreviewRect(rawImage));
                    agent_.setSystemWallpaperXPos(portraitX1);
                }
            }
            else
            {
                if(selectedType.Equals(CUSTOMER_WALLPAPER))
                {
                    agent_.setUseUserRoomWallpaper(locationId, true);
                    agent_.setUserRoomWallpaperXPos(locationId, portraitX1);
                }
                else
                {
                    agent_.setRoomWallpaper(locationId, newWallpaper);
                    agent_.setUseUserRoomWallpaper(locationId, false);
                    agent_.setRoomWallpaperRectangle(locationId, ImageHandler.getPreviewRect(rawImage));
                    agent_.setRoomWallpaperXPos(locationId, portraitX1);
                }
            }
            // Same 3.0-N- trim as in loadImage; locationSelected overwrites selectedWallpaper
            // right after, so the trim only affects the node text.
            if(selectedWallpaper.StartsWith("3.0-") && selectedWallpaper.IndexOf("-", 4) == 5)
            {
                selectedWallpaper = selectedWallpaper.Substring(6);
            }
            wallpaperTreeView.setSelectedNodeText(selectedWallpaper);
            locationSelected();
        }

        /// <summary>
        /// Creates one flat thumbnail button. The file name goes into Text, shown until a thumbnail
        /// arrives, and into Tag, which the click handler reads; an empty name gives the customer
        /// placeholder. The handler captures button and type, so one body serves all three kinds:
        /// it sets the selection, enables the actions that fit the type, outlines the button in red
        /// and loads a scaled, not cropped, preview.
        /// </summary>
        private Button getButton(string name, string wallpaper, string type)
        {
            Button button = new Button();
            if(wallpaper.Equals(""))
            {
                button.Text = NO_CUSTOMER_IMAGE;
            }
            else
            {
                button.Text = wallpaper;
            }
            button.Image = null;
            button.Size = new System.Drawing.Size(THUMBNAIL_SIZE, THUMBNAIL_SIZE);
            button.Location = new System.Drawing.Point(0, 0);
            button.FlatStyle = FlatStyle.Flat;
            button.Name = name;
            button.Tag = wallpaper;
            button.FlatAppearance.BorderColor = Color.Black;
            button.FlatAppearance.BorderSize = 1;
            button.Click += new EventHandler((sender, e) => {
                // An empty Tag only occurs on the customer button with no image, so clicking it
                // changes nothing.
                if(button.Tag.Equals(""))
                {
                    return;
                }
                // -1 makes loadImage centre the band on the newly chosen image.
                portraitX1 = -1;
                selectedWallpaper = (string)button.Tag;
                selectedType = type;
                // Only dealer images can be deleted; Apply To is offered for dealer and default
                // images but not for a customer image, which belongs to a single location.
                if(type == DEALER_WALLPAPER)
                {
                    clearCustomerButton.Enabled = false;
                    deleteButton.Enabled = true;
                    applyButton.Enabled = true;
                    applyToButton.Enabled = true;
                }
                else if(type == DEFAULT_WALLPAPER)
                {
                    clearCustomerButton.Enabled = false;
                    deleteButton.Enabled = false;
                    applyButton.Enabled = true;
                    applyToButton.Enabled = true;
                }
                else if(type == CUSTOMER_WALLPAPER)
                {
                    deleteButton.Enabled = false;
                    applyButton.Enabled = true;
                    applyToButton.Enabled = false;
                    // Text is empty once the customer button shows a thumbnail, so Clear is turned
                    // on only when an image is present; otherwise clearCustomerButton keeps its
                    // earlier state.
                    if(button.Text == null || button.Text.Equals(""))
                    {
                        clearCustomerButton.Enabled = true;
                    }
                }
                // Every border is reset first so that only this button keeps the red selection
                // outline.
                resetImageButtons();
                button.FlatAppearance.BorderColor = Color.Red;
                button.FlatAppearance.BorderSize = 2;
                loadImage((string)button.Tag, type, false);
            });
            return button;
        }

        /// <summary>
        /// Returns every thumbnail button to the thin black border; callers then outline the one
        /// selected button in red.
        /// </summary>
        private void resetImageButtons()
        {
            customerWallpaperButton.FlatAppearance.BorderColor = Color.Black;
            customerWallpaperButton.FlatAppearance.BorderSize = 1;
            foreach(Button button in defaultWallpaperDictionary.Values)
            {
                button.FlatAppearance.BorderColor = Color.Black;
                button.FlatAppearance.BorderSize = 1;
            }
            foreach(Button button in dealerWallpaperDictionary.Values)
            {
                button.FlatAppearance.BorderColor = Color.Black;
                button.FlatAppearance.BorderSize = 1;
            }
        }

        private void initializeCustomerImageButton()
        {
            customerWallpaperButton = getButton("custom.button", "", CUSTOMER_WALLPAPER);
        }

        /// <summary>
        /// Lists the .jpg and .png files in the controller's dealer folder through its file share
        /// and makes one button per file; the share path takes the form \\&lt;controller
        /// IP&gt;\media/wallpaper\onscreen\custom.
        /// </summary>
        private void initializeDealerImages()
        {
            dealerWallpaperDictionary.Clear();
            // Disabled while the list is rebuilt and turned back on only if the count ends below
            // Agent.MAX_CUSTOM_WALLPAPER.
            addButton.Enabled = false;
            string controllerDir = string.Format("\\\\{0}\\{1}", C4System.Instance.Controller.IPAddress, Path.Combine(MEDIA_WALLPAPER_DIRECTORY, "onscreen", DEALER_WALLPAPER));
            ArrayList allFiles = C4System.Instance.FileManager.GetAllFilesInDirectory(controllerDir, "*.jpg", true);
            allFiles.AddRange(C4System.Instance.FileManager.GetAllFilesInDirectory(controllerDir, "*.png", true));
            foreach(string image in allFiles)
            {
                Button button = getButton("dealer." + image + ".button", image, DEALER_WALLPAPER);
                // Dictionary.Add throws if a name repeats; the .jpg and .png lists cannot share a
                // name because their extensions differ.
                dealerWallpaperDictionary.Add(image, button);
            }
            if(dealerWallpaperDictionary.Keys.Count < Agent.MAX_CUSTOM_WALLPAPER)
            {
                addButton.Enabled = true;
            }
        }

        /// <summary>
        /// Same listing as initializeDealerImages for the default folder, with no limit on the
        /// count.
        /// </summary>
        private void initializeDefaultImages()
        {
            defaultWallpaperDictionary.Clear();
            string controllerDir = string.Format("\\\\{0}\\{1}", C4System.Instance.Controller.IPAddress, Path.Combine(MEDIA_WALLPAPER_DIRECTORY, "onscreen", DEFAULT_WALLPAPER));
            ArrayList allFiles = C4System.Instance.FileManager.GetAllFilesInDirectory(controllerDir, "*.jpg", true);
            allFiles.AddRange(C4System.Instance.FileManager.GetAllFilesInDirectory(controllerDir, "*.png", true));
            foreach(string image in allFiles)
            {
                Button button = getButton("default." + image + ".button", image, DEFAULT_WALLPAPER);
                defaultWallpaperDictionary.Add(image, button);
            }
        }

        /// <summary>
        /// Lays out all buttons in one row: the customer button at x 0, then dealer buttons, then
        /// default buttons, each THUMBNAIL_SIZE further right. With three dealer images they sit at
        /// 100, 200 and 300 and the first default image at 400. Clearing the panel first is what
        /// removes a deleted dealer button from view.
        /// </summary>
        private void loadImageButtons()
        {
            imagePanel.Controls.Clear();
            customerWallpaperButton.Location = new Point(0, 0);
            imagePanel.Controls.Add(customerWallpaperButton);
            int buttonX = THUMBNAIL_SIZE;
            foreach(Button button in dealerWallpaperDictionary.Values)
            {
                button.Location = new Point(buttonX, 0);
                imagePanel.Controls.Add(button);
                buttonX += THUMBNAIL_SIZE;
            }
            foreach(Button button in defaultWallpaperDictionary.Values)
            {
                button.Location = new Point(buttonX, 0);
                imagePanel.Controls.Add(button);
                buttonX += THUMBNAIL_SIZE;
            }
        }

        /// <summary>
        /// Resets the location to System and rebuilds the tree; Load and every system item event
        /// come through here, so such an event drops any room selection.
        /// </summary>
        private void initializeLocation()
        {
            locationName = "System";
            InitializeRooms();
            locationSelected();
        }

        /// <summary>
        /// Uploads a local image to the controller's dealer folder, adds its button and selects it.
        /// Names are compared after the extension is lower-cased, so Beach.JPG matches an existing
        /// Beach.jpg, and a name already in either folder is refused. Images wider than 1920 or
        /// taller than 1080 are resized to 1920 x 1080 and sent from a temporary file that is
        /// deleted after the copy; smaller ones are sent from their own folder.
        /// </summary>
        private void addButton_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "Image files(*.jpg,*.png)|*.jpg;*.png";
            open.Title = "Select Image file";
            open.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            open.Multiselect = false;
            // Stays Cancel if ShowDialog throws, so nothing is uploaded after the error box.
            DialogResult result = DialogResult.Cancel;
            try
            {
                result = open.ShowDialog(this);
            }
            catch(Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Exception");
            }
            if(DialogResult.OK == result)
            {
                string imageName = Path.GetFileName(open.FileNames[0]);
                string dirName = Path.GetDirectoryName(open.FileNames[0]);
                // From here on the name carries a lower-case extension, and this form is used for
                // the upload, the dictionary key and the button name.
                imageName = string.Format("{0}{1}", Path.GetFileNameWithoutExtension(imageName), Path.GetExtension(imageName).ToLower());
                foreach(string fileName in defaultWallpaperDictionary.Keys)
                {
                    if(fileName.Equals(imageName))
                    {
                        MessageBox.Show(this, "Image: '" + imageName + "' Already on controller.", "Add Failed");
                        return;
                    }
                }
                foreach(string fileName in dealerWallpaperDictionary.Keys)
                {
                    if(fileName.Equals(imageName))
                    {
                        MessageBox.Show(this, "Dealer image: '" + imageName + "' Already on controller.", "Add Failed");
                        return;
                    }
                }
                string location = Path.Combine(MEDIA_WALLPAPER_DIRECTORY, "onscreen", DEALER_WALLPAPER);
                // img is used only for its size; the upload sends the file itself or, when too
                // large, the resized copy.
                Image img = Image.FromFile(Path.Combine(dirName, imageName));
                if(img.Width > 1920 || img.Height > 1080)
                {
                    Image resizedImage = ImageHandler.resizeImage(img, new Size(1920, 1080));
                    string tmpPath = Path.GetTempPath();
                    if(imageName.EndsWith(".png"))
                    {
                        resizedImage.Save(Path.Combine(tmpPath, imageName), System.Drawing.Imaging.ImageFormat.Png);
                    }
                    else
                    {
                        resizedImage.Save(Path.Combine(tmpPath, imageName), System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    // The temporary file carries the upload name, so CopyFileToController writes
                    // it under that name.
                    C4System.Instance.FileManager.CopyFileToController(location, tmpPath, imageName);
                    File.Delete(Path.Combine(tmpPath, imageName));
                }
                else
                {
                    C4System.Instance.FileManager.CopyFileToController(location, dirName, imageName);
                }
                Button button = getButton("dealer." + imageName + ".button", imageName, DEALER_WALLPAPER);
                // Fetches this one thumbnail directly; when it returns null the button keeps its
                // name as text.
                Image image = ImageHandler.getThumbnailImage(locationName, locationId, imageName, DEALER_WALLPAPER);
                if(image != null)
                {
                    button.Image = image;
                    button.Text = "";
                }
                dealerWallpaperDictionary.Add(imageName, button);
                resetImageButtons();
                button.FlatAppearance.BorderColor = Color.Red;
                button.FlatAppearance.BorderSize = 2;
                loadImageButtons();
                imagePanel.ScrollControlIntoView(button);
                deleteButton.Enabled = true;
                clearCustomerButton.Enabled = false;
                // The limit is checked again after the add, so addButton turns off once this image
                // brings the count to Agent.MAX_CUSTOM_WALLPAPER.
                if(dealerWallpaperDictionary.Count >= Agent.MAX_CUSTOM_WALLPAPER)
                {
                    addButton.Enabled = false;
                }
                // -1 lets loadImage centre the band on the new image.
                portraitX1 = -1;
                selectedWallpaper = imageName;
                selectedType = DEALER_WALLPAPER;
                loadImage(imageName, DEALER_WALLPAPER, false);
            }
        }

        /// <summary>
        /// Deletes the selected dealer image from the controller and clears every stored wallpaper
        /// that points at it. The system wallpaper and each room's wallpaper are matched by whether
        /// their path ends with the file name; a match gets an empty path, the rectangle (0, 0, -1,
        /// -1), whose -1 size loadImage reads as unset, and band position -1, which loadImage reads
        /// as centre. The selection and preview are cleared and the buttons, tree and location data
        /// rebuilt.
        /// </summary>
        private void deleteButton_Click(object sender, System.EventArgs e)
        {
            if(MessageBox.Show("Delete image: " + selectedWallpaper + "?", "Confirm Delete", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                C4System.Instance.FileManager.DeleteFileOnController(Path.Combine(MEDIA_WALLPAPER_DIRECTORY, "onscreen", DEALER_WALLPAPER), selectedWallpaper);
                dealerWallpaperDictionary.Remove(selectedWallpaper);
                if(agent_.getSystemWallpaper().Wallpaper.EndsWith(selectedWallpaper))
                {
                    agent_.setSystemWallpaper("");
                    agent_.setSystemWallpaperRectangle(new Rectangle(0, 0, -1, -1));
                    agent_.setSystemWallpaperXPos(-1);
                }
                foreach(Room room in agent_.GetRooms())
                {
                    if(agent_.getRoomWallpaper(room.ID).Wallpaper.EndsWith(selectedWallpaper))
                    {
                        agent_.setRoomWallpaper(room.ID, "");
                        agent_.setRoomWallpaperRectangle(room.ID, new Rectangle(0, 0, -1, -1));
                        agent_.setRoomWallpaperXPos(room.ID, -1);
                    }
                }
                selectedWallpaper = "";
                selectedType = "";
                errorTextBox.Text = null;
                previewImage = null;
                rawImage = null;
                portraitX1 = -1;
                previewPictureBox.Invalidate();
                addButton.Enabled = true;
                loadImageButtons();
                InitializeRooms();
                locationSelected();
            }
        }
        /// <summary>
        /// The arrow buttons only work in portrait view; the repaint shows or hides the band and
        /// the logo.
        /// </summary>
        private void portraitViewCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if(portraitViewCheckBox.Checked)
            {
                leftButton.Enabled = true;
                rightButton.Enabled = true;
            }
            else
            {
                leftButton.Enabled = false;
                rightButton.Enabled = false;
            }
            previewPictureBox.Invalidate();
        }

        /// <summary>
        /// Reads the stored WallpaperData of System or of room locationId and turns it into the
        /// shown state: the customer button's tag, thumbnail and text, locationType, portraitX1 and
        /// the selected pair. UseUser chooses between the customer image and the normal wallpaper;
        /// a normal path containing custom/ means dealer, any other path default. The location's
        /// file name and band position are also kept for a later click on the same node, and
        /// viewSelectedImage then loads the preview.
        /// </summary>
        private void locationSelected()
        {
            string locationWallpaperFile = "";
            // This local holds the stored full path; the field of the same name, set at the end
            // through this., holds only the file name.
            string locationWallpaper = "";
            string locationUserWallpaper = "";
            string customerImageName = "";
            bool useCustomerImage = false;
            int portraitX = 0;
            int userPortraitX = 0;

            if(locationName.Equals("System"))
            {
                selectedWallpaperData = agent_.getSystemWallpaper();
                locationWallpaper = selectedWallpaperData.Wallpaper;
                locationUserWallpaper = selectedWallpaperData.UserWallpaper;
                portraitX = selectedWallpaperData.PortraitX;
                userPortraitX = selectedWallpaperData.UserPortraitX;
                useCustomerImage = selectedWallpaperData.UseUser;
            }
            else
            {
                selectedWallpaperData = agent_.getRoomWallpaper(locationId);
                locationWallpaper = selectedWallpaperData.Wallpaper;
                locationUserWallpaper = selectedWallpaperData.UserWallpaper;
                portraitX = selectedWallpaperData.PortraitX;
                userPortraitX = selectedWallpaperData.UserPortraitX;
                useCustomerImage = selectedWallpaperData.UseUser;
            }
            // A path counts only if it has a slash after its first character; the name after the
            // last slash then loses two underscore-separated prefixes, so
            // .../user/primaryuser_12_my_photo.jpg becomes 12_my_photo.jpg and then my_photo.jpg.
            if(!locationUserWallpaper.Equals("") && locationUserWallpaper.LastIndexOf("/") > 0)
            {
                customerImageName = locationUserWallpaper.Substring(locationUserWallpaper.LastIndexOf("/") + 1);
                customerImageName = customerImageName.Substring(customerImageName.IndexOf("_") + 1);
                customerImageName = customerImageName.Substring(customerImageName.IndexOf("_") + 1);
                customerWallpaperButton.Tag = customerImageName;
                customerWallpaperButton.Image = ImageHandler.getThumbnailImage(locationName, locationId, customerImageName, CUSTOMER_WALLPAPER);
                customerWallpaperButton.Text = "";
            }
            else
            {
                customerWallpaperButton.Tag = "";
                customerWallpaperButton.Image = null;
                customerWallpaperButton.Text = NO_CUSTOMER_IMAGE;
            }
            // A location flagged to use its customer image but with no customer path ends with an
            // empty file name, which viewSelectedImage shows as an empty preview.
            if(useCustomerImage)
            {
                locationType = CUSTOMER_WALLPAPER;
                portraitX1 = userPortraitX;
                locationWallpaperFile = customerImageName;
            }
            else
            {
                locationType = DEFAULT_WALLPAPER;
                // With no usable path, portraitX1 is left as it was and the file name stays empty.
                if(!locationWallpaper.Equals("") && locationWallpaper.LastIndexOf("/") > 0)
                {
                    if(locationWallpaper.Contains("custom/"))
                    {
                        locationType = DEALER_WALLPAPER;
                    }
                    locationWallpaperFile = locationWallpaper.Substring(locationWallpaper.LastIndexOf("/") + 1);
                    portraitX1 = portraitX;
                }
            }
            selectedType = locationType;
            selectedWallpaper = locationWallpaperFile;
            this.locationWallpaper = locationWallpaperFile;
            locationWallpaperPortraitX = portraitX1;
            resetImageButtons();
            wallpaperTreeView.resetNodes();
            wallpaperTreeView.highlightSelectedNode();
            viewSelectedImage();
        }

        /// <summary>
        /// Shows the location's own wallpaper: all action buttons are disabled, then those fitting
        /// locationType are enabled, the matching button is outlined and scrolled into view,
        /// portraitX1 is taken from the stored data and loadImage crops to the stored rectangle. It
        /// branches on locationType and loads the locationWallpaper field, which both callers first
        /// copy into selectedType and selectedWallpaper. An empty selectedWallpaper only clears the
        /// preview.
        /// </summary>
        private void viewSelectedImage()
        {
            deleteButton.Enabled = false;
            clearCustomerButton.Enabled = false;
            applyButton.Enabled = false;
            applyToButton.Enabled = false;
            if(selectedWallpaper.Equals(""))
            {
                errorTextBox.Text = null;
                previewImage = null;
                rawImage = null;
                previewPictureBox.Invalidate();
                return;
            }
            if(locationType.Equals(CUSTOMER_WALLPAPER))
            {
                customerWallpaperButton.FlatAppearance.BorderColor = Color.Red;
                customerWallpaperButton.FlatAppearance.BorderSize = 2;
                deleteButton.Enabled = false;
                applyButton.Enabled = true;
                clearCustomerButton.Enabled = true;
                imagePanel.ScrollControlIntoView(customerWallpaperButton);
                portraitX1 = selectedWallpaperData.UserPortraitX;
                loadImage(locationWallpaper, CUSTOMER_WALLPAPER, true);
            }
            else if(locationType.Equals(DEALER_WALLPAPER))
            {
                // A stored name with no button, such as a file not found in the folder listing,
                // still gets its preview loaded; only the outline is skipped.
                if(dealerWallpaperDictionary.ContainsKey(locationWallpaper))
                {
                    Button button = dealerWallpaperDictionary[locationWallpaper];
                    button.FlatAppearance.BorderColor = Color.Red;
                    button.FlatAppearance.BorderSize = 2;
                    imagePanel.ScrollControlIntoView(button);
                }
                deleteButton.Enabled = true;
                applyButton.Enabled = true;
                applyToButton.Enabled = true;
                clearCustomerButton.Enabled = false;
                portraitX1 = selectedWallpaperData.PortraitX;
                loadImage(locationWallpaper, DEALER_WALLPAPER, true);
            }
            else
            {
                if(defaultWallpaperDictionary.ContainsKey(locationWallpaper))
                {
                    Button button = defaultWallpaperDictionary[locationWallpaper];
                    button.FlatAppearance.BorderColor = Color.Red;
                    button.FlatAppearance.BorderSize = 2;
                    imagePanel.ScrollControlIntoView(button);
                }
                deleteButton.Enabled = false;
                applyButton.Enabled = true;
                applyToButton.Enabled = true;
                clearCustomerButton.Enabled = false;
                portraitX1 = selectedWallpaperData.PortraitX;
                loadImage(locationWallpaper, DEFAULT_WALLPAPER, true);
            }
        }

        /// <summary>
        /// Replaces the current location's customer image. The old file, if a path is stored, is
        /// deleted from media/wallpaper/user, and the new one is uploaded as primaryuser_&lt;system
        /// or room id&gt;_&lt;name&gt; from a temporary copy, resized to 1920 x 1080 when larger.
        /// Its path, a rectangle from the whole image and a default band position are then stored
        /// in the agent; whether the location uses it is left to Apply.
        /// </summary>
        private void customerChangeButton_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "Image files(*.jpg,*.png)|*.jpg;*.png";
            open.Title = "Select Image file";
            open.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            open.Multiselect = false;
            DialogResult result = DialogResult.Cancel;
            try
            {
                result = open.ShowDialog(this);
            }
            catch(Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Exception");
            }
            if(DialogResult.OK == result)
            {
                string imageName = Path.GetFileName(open.FileNames[0]);
                string dirName = Path.GetDirectoryName(open.FileNames[0]);
                imageName = string.Format("{0}{1}", Path.GetFileNameWithoutExtension(imageName), Path.GetExtension(imageName).ToLower());
                string locationPart = "system";
                if(!locationName.Equals("System"))
                {
                    locationPart = locationId.ToString();
                }
                // oldImageName keeps its primaryuser_ prefix, since that is the name on the
                // controller.
                if(!selectedWallpaperData.UserWallpaper.Equals("") && selectedWallpaperData.UserWallpaper.LastIndexOf("/") > 0)
                {
                    string customerImageName = selectedWallpaperData.UserWallpaper;
                    string oldImageName = customerImageName.Substring(customerImageName.LastIndexOf("/") + 1);
                    C4System.Instance.FileManager.DeleteFileOnController(Path.Combine(MEDIA_WALLPAPER_DIRECTORY, CUSTOMER_WALLPAPER), oldImageName);
                }
                string newImageName = "primaryuser_" + locationPart + "_" + imageName;
                string tmpPath = Path.GetTempPath();
                Image img = Image.FromFile(Path.Combine(dirName, imageName));
                if(img.Width > 1920 || img.Height > 1080)
                {
                    Image resizedImage = ImageHandler.resizeImage(img, new Size(1920, 1080));
                    if(newImageName.EndsWith(".png"))
                    {
                        resizedImage.Save(Path.Combine(tmpPath, newImageName), System.Drawing.Imaging.ImageFormat.Png);
                    }
                    else
                    {
                        resizedImage.Save(Path.Combine(tmpPath, newImageName), System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                }
                else
                {
                    // Even an image that needs no resizing is copied to the temp folder, because
                    // the upload takes its name from the prefixed newImageName.
                    File.Copy(Path.Combine(dirName, imageName), Path.Combine(tmpPath, newImageName), true);
                }
                C4System.Instance.FileManager.CopyFileToController(Path.Combine(MEDIA_WALLPAPER_DIRECTORY, CUSTOMER_WALLPAPER), tmpPath, newImageName);
                File.Delete(Path.Combine(tmpPath, newImageName));
                customerWallpaperName = imageName;
                portraitX1 = -1;
                selectedWallpaper = imageName;
                selectedType = CUSTOMER_WALLPAPER;
                customerWallpaperButton.Tag = imageName;
                customerWallpaperButton.Text = "";
                customerWallpaperButton.Image = ImageHandler.getThumbnailImage(locationName, locationId, imageName, CUSTOMER_WALLPAPER);
                resetImageButtons();
                customerWallpaperButton.FlatAppearance.BorderColor = Color.Red;
                customerWallpaperButton.FlatAppearance.BorderSize = 2;
                imagePanel.ScrollControlIntoView(customerWallpaperButton);
                deleteButton.Enabled = false;
                clearCustomerButton.Enabled = true;
                applyButton.Enabled = true;
                applyToButton.Enabled = false;
                // Loaded with isLocationWallpaper false since no rectangle is stored yet; this
                // fills rawImage, from which the rectangle below is taken.
                loadImage(imageName, CUSTOMER_WALLPAPER, false);
                Rectangle rect = ImageHandler.getPreviewRect(rawImage);
                // The stored band position comes from ImageHandler.getDefaultPortraitX, not from
                // portraitX1.
                int xOffset = ImageHandler.getDefaultPortraitX(rect);
                string newWallpaper = string.Format("/{0}/{1}/{2}", MEDIA_WALLPAPER_DIRECTORY, CUSTOMER_WALLPAPER, newImageName);
                if(locationName.Equals("System"))
                {
                    agent_.setUserSystemWallpaper(newWallpaper);
                    agent_.setUserSystemWallpaperRectangle(rect);
                    agent_.setUserSystemWallpaperXPos(xOffset);
                }
                else
                {
                    agent_.setUserRoomWallpaper(locationId, newWallpaper);
                    agent_.setUserRoomWallpaperRectangle(locationId, rect);
                    agent_.setUserRoomWallpaperXPos(locationId, xOffset);
                }
                // The node shows the customer name only when the location already uses its
                // customer image; otherwise its text names the other wallpaper, which has not
                // changed.
                if(locationType.Equals(CUSTOMER_WALLPAPER))
                {
                    wallpaperTreeView.setSelectedNodeText(selectedWallpaper);
                    locationSelected();
                }
            }
        }

        /// <summary>
        /// Refills the tree with the System node and one node per room, each labelled with the file
        /// it uses. A location on its customer image is labelled with the name after its two
        /// underscore prefixes, any other with the file part of its wallpaper path with the 3.0-N-
        /// trim; an empty result shows Not Set. All nodes are expanded at the end.
        /// </summary>
        private void InitializeRooms()
        {
            string locationWallpaperFile = "";
            wallpaperTreeView.clearNodes();
            WallpaperData wallpaperData = agent_.getSystemWallpaper();
            if(wallpaperData.UseUser)
            {
                locationWallpaperFile = wallpaperData.UserWallpaper;
                // With no slash LastIndexOf returns -1 and Substring(0) keeps the whole string; a
                // missing underscore likewise leaves the name unchanged.
                locationWallpaperFile = locationWallpaperFile.Substring(locationWallpaperFile.LastIndexOf("/") + 1);
                locationWallpaperFile = locationWallpaperFile.Substring(locationWallpaperFile.IndexOf("_") + 1);
                locationWallpaperFile = locationWallpaperFile.Substring(locationWallpaperFile.IndexOf("_") + 1);
            }
            else
            {
                locationWallpaperFile = wallpaperData.Wallpaper;
                locationWallpaperFile = locationWallpaperFile.Substring(locationWallpaperFile.LastIndexOf("/") + 1);
                if(locationWallpaperFile.StartsWith("3.0-") && locationWallpaperFile.IndexOf("-", 4) == 5)
                {
                    locationWallpaperFile = locationWallpaperFile.Substring(6);
                }
            }
            if(!locationWallpaperFile.Equals(""))
            {
                wallpaperTreeView.setSystemWallpaper(locationWallpaperFile);
            }
            else
            {
                wallpaperTreeView.setSystemWallpaper("Not Set");
            }
            // locationWallpaperFile is reassigned in both branches for each room, so no value
            // carries over from the previous location.
            foreach(Room room in agent_.GetRooms())
            {
                wallpaperData = agent_.getRoomWallpaper(room.ID);
                if(wallpaperData.UseUser)
                {
                    locationWallpaperFile = wallpaperData.UserWallpaper;
                    locationWallpaperFile = locationWallpaperFile.Substring(locationWallpaperFile.LastIndexOf("/") + 1);
                    locationWallpaperFile = locationWallpaperFile.Substring(locationWallpaperFile.IndexOf("_") + 1);
                    locationWallpaperFile = locationWallpaperFile.Substring(locationWallpaperFile.IndexOf("_") + 1);
                }
                else
                {
                    locationWallpaperFile = wallpaperData.Wallpaper;
                    locationWallpaperFile = locationWallpaperFile.Substring(locationWallpaperFile.LastIndexOf("/") + 1);
                    if(locationWallpaperFile.StartsWith("3.0-") && locationWallpaperFile.IndexOf("-", 4) == 5)
                    {
                        locationWallpaperFile = locationWallpaperFile.Substring(6);
                    }
                }
                if(!locationWallpaperFile.Equals(""))
                {
                    wallpaperTreeView.setWallpaper(room, locationWallpaperFile);
                }
                else
                {
                    wallpaperTreeView.setWallpaper(room, "Not Set");
                }
            }
            wallpaperTreeView.expandAllNodes();
        }

        /// <summary>
        /// Deletes the location's customer file and clears its stored customer settings. The file
        /// name is rebuilt from selectedWallpaper with the primaryuser_&lt;system or room id&gt;_
        /// prefix used at upload, so selectedWallpaper must hold the customer image's bare name
        /// when Clear is pressed. The customer entries get an empty path, the rectangle (0, 0, -1,
        /// -1) and position -1, and the location goes back to its normal wallpaper.
        /// </summary>
        private void customerDeleteButton_Click(object sender, System.EventArgs e)
        {
            if(MessageBox.Show("Delete image: " + selectedWallpaper + "?", "Confirm Delete", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                string locationPart = "system";
                if(!locationName.Equals("System"))
                {
                    locationPart = locationId.ToString();
                }
                string newImageName = "primaryuser_" + locationPart + "_" + selectedWallpaper;
                C4System.Instance.FileManager.DeleteFileOnController(Path.Combine(MEDIA_WALLPAPER_DIRECTORY, CUSTOMER_WALLPAPER), newImageName);
                customerWallpaperName = "";
                customerWallpaperButton.Tag = "";
                customerWallpaperButton.Image = null;
                customerWallpaperButton.Text = NO_CUSTOMER_IMAGE;
                selectedWallpaper = "";
                selectedType = "";
                errorTextBox.Text = null;
                errorTextBox.Visible = false;
                previewImage = null;
                rawImage = null;
                if(locationName.Equals("System"))
                {
                    agent_.setUserSystemWallpaper("");
                    agent_.setUserSystemWallpaperRectangle(new Rectangle(0, 0, -1, -1));
                    agent_.setUserSystemWallpaperXPos(-1);
                    agent_.setUseUserSystemWallpaper(false);
                }
                else
                {
                    agent_.setUserRoomWallpaper(locationId, "");
                    agent_.setUserRoomWallpaperRectangle(locationId, new Rectangle(0, 0, -1, -1));
                    agent_.setUserRoomWallpaperXPos(locationId, -1);
                    agent_.setUseUserRoomWallpaper(locationId, false);
                }
                // If the location was showing its customer image, its node reverts to the normal
                // wallpaper's name, or to Not Set when no path with a slash is stored.
                if(locationType.Equals(CUSTOMER_WALLPAPER))
                {
                    if(selectedWallpaperData.Wallpaper.LastIndexOf("/") > 0)
                    {
                        string locationWallpaper = selectedWallpaperData.Wallpaper.Substring(selectedWallpaperData.Wallpaper.LastIndexOf("/") + 1);
                        if(locationWallpaper.StartsWith("3.0-") && locationWallpaper.IndexOf("-", 4) == 5)
                        {
                            locationWallpaper = locationWallpaper.Substring(6);
                        }
                        wallpaperTreeView.setSelectedNodeText(locationWallpaper);
                    }
                    else
                    {
                        wallpaperTreeView.setSelectedNodeText("Not Set");
                    }
                }
                locationSelected();
            }
        }

        /// <summary>
        /// Moves the band 10 panel pixels left, converted to image pixels: a 1920-wide image gives
        /// ratio 4, so both edges move 40. From a left edge of 20 that would give -20, so the band
        /// is pinned with its left edge at 0 and its right edge at the band width.
        /// </summary>
        private void leftButton_Click(object sender, EventArgs e)
        {
            if(previewImage == null) return;
            float ratio = previewImage.Width / 480.0f;
            portraitX1 -= (int)(10.0 * ratio);
            portraitX2 -= (int)(10.0 * ratio);
            if(portraitX1 < 0)
            {
                portraitX1 = 0;
                portraitX2 = (int)portraitWidth;
            }
            previewPictureBox.Invalidate();
        }

        /// <summary>
        /// Mirror of leftButton_Click; past the right edge the band is pinned with portraitX2 at
        /// the image width and portraitX1 at that width less portraitWidth, 1920 - 607.5 truncated
        /// to 1312 for a 1920 x 1080 image.
        /// </summary>
        private void rightButton_Click(object sender, EventArgs e)
        {
            if(previewImage == null) return;
            float ratio = previewImage.Width / 480.0f;
            portraitX1 += (int)(10.0 * ratio);
            portraitX2 += (int)(10.0 * ratio);
            if(portraitX2 > previewImage.Width)
            {
                portraitX2 = previewImage.Width;
                portraitX1 = (int)(previewImage.Width - portraitWidth);
            }
            previewPictureBox.Invalidate();
        }

        private void previewPictureBox_Paint(object sender, PaintEventArgs e)
        {
            drawPreview(e.Graphics);
        }

        /// <summary>
        /// A drag starts only when portrait view is on and the press falls strictly between the
        /// band edges in panel pixels.
        /// </summary>
        private void previewPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if(previewImage == null) return;
            if(portraitViewCheckBox.Checked)
            {
                float ratio = 480 / (float)previewImage.Width;
                if(e.X > (int)(portraitX1 * ratio) && e.X < (int)(portraitX2 * ratio))
                {
                    isDrag = true;
                    xDragStart = e.X;
                }
            }
        }

        /// <summary>
        /// Releasing the button over the panel ends any drag.
        /// </summary>
        private void previewPictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            isDrag = false;
        }

        /// <summary>
        /// Moves the band by the mouse movement since xDragStart, scaled from panel to image
        /// pixels, and pins it to the image as the arrow buttons do; a 1920-wide image gives ratio
        /// 4, so a 5-pixel mouse step moves the band 20. xDragStart only advances on steps that
        /// needed no pinning, so after an edge is hit the next step is measured from the last point
        /// before it.
        /// </summary>
        private void previewPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if(previewImage == null) return;
            if(isDrag)
            {
                float ratio = previewImage.Width / 480.0f;
                int xDelta = e.X - xDragStart;
                portraitX1 += (int)(xDelta * ratio);
                portraitX2 += (int)(xDelta * ratio);
                if(portraitX2 > previewImage.Width)
                {
                    portraitX2 = previewImage.Width;
                    portraitX1 = (int)(previewImage.Width - portraitWidth);
                }
                else if(portraitX1 < 0)
                {
                    portraitX1 = 0;
                    portraitX2 = (int)portraitWidth;
                }
                else
                {
                    xDragStart = e.X;
                }
                previewPictureBox.Invalidate();
            }
        }

        private void infoButton_Click(object sender, EventArgs e)
        {
            MessageBox.Show(infoMessage, "Wallpaper Info", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Only a node without children sets the location; selecting a parent passes the selection
        /// to its first child instead. The wrapper then supplies the location name and room ID for
        /// locationSelected.
        /// </summary>
        private void wallpaperTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if(e.Node.Nodes.Count > 0)
            {
                TreeNode node = e.Node.Nodes[0];
                wallpaperTreeView.setSelectedNode(node);
                return;
            }
            locationName = wallpaperTreeView.getSelectedLocation();
            locationId = wallpaperTreeView.getSelectedRoomId();
            locationSelected();
        }

        /// <summary>
        /// A TreeView raises AfterSelect only when the selection changes, so a click on the node
        /// already selected is handled here: it drops whatever thumbnail was being browsed and
        /// shows the location's stored wallpaper and band position again.
        /// </summary>
        private void wallpaperTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if(e.Node.Equals(wallpaperTreeView.getSelectedNode()))
            {
                selectedType = locationType;
                selectedWallpaper = locationWallpaper;
                portraitX1 = locationWallpaperPortraitX;
                resetImageButtons();
                viewSelectedImage();
            }
        }

        /// <summary>
        /// InvokeRequired is true when the event comes from another thread; Invoke then runs the
        /// update on the control's thread and waits for it to finish.
        /// </summary>
        private void dealerThumbnailImageHandler(string imageName, Image image)
        {
            if(InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                    dealerThumbnailReceived(imageName, image)));
            }
            else
            {
                dealerThumbnailReceived(imageName, image);
            }
        }

        /// <summary>
        /// Names with no button, such as an image deleted since the thumbnails were requested, are
        /// ignored; Text is cleared so only the picture shows.
        /// </summary>
        private void dealerThumbnailReceived(string imageName, Image image)
        {
            if(dealerWallpaperDictionary.ContainsKey(imageName))
            {
                Button button = dealerWallpaperDictionary[imageName];
                button.Image = image;
                button.Text = "";
            }
        }

        /// <summary>
        /// Same thread hand-over as dealerThumbnailImageHandler, for default images.
        /// </summary>
        private void defaultThumbnailImageHandler(string imageName, Image image)
        {
            if(InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                    defaultThumbnailReceived(imageName, image)));
            }
            else
            {
                defaultThumbnailReceived(imageName, image);
            }
        }

        /// <summary>
        /// Same lookup as dealerThumbnailReceived against the default dictionary.
        /// </summary>
        private void defaultThumbnailReceived(string imageName, Image image)
        {
            if(defaultWallpaperDictionary.ContainsKey(imageName))
            {
                Button button = defaultWallpaperDictionary[imageName];
                button.Image = image;
                button.Text = "";
            }
        }

        /// <summary>
        /// Any item event, whatever the item, rebuilds the tree and returns to System, with Invoke
        /// moving the work to the UI thread when needed; the removed, moved and changed handlers
        /// below do the same.
        /// </summary>
        private void OnItemAdded(SystemItem item)
        {
            if(InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                    initializeLocation()));
            }
            else
            {
                initializeLocation();
            }
        }

        private void OnItemRemoved(SystemItem item)
        {
            if(InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                    initializeLocation()));
            }
            else
            {
                initializeLocation();
            }
        }

        private void OnItemMoved(SystemItem item, SystemItem oldParent, SystemItem before)
        {
            if(InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                    initializeLocation()));
            }
            else
            {
                initializeLocation();
            }
        }

        private void OnItemChanged(SystemItem item)
        {
            if(InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                    initializeLocation()));
            }
            else
            {
                initializeLocation();
            }
        }

        /// <summary>
        /// During Load the box is set from agent_.IsDisplayLogo, and isLoading keeps that from
        /// being written back; the repaint adds or removes the logo overlay.
        /// </summary>
        private void logoCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if(!isLoading)
            {
                agent_.SetDisplayLogo(logoCheckBox.Checked);
            }
            previewPictureBox.Invalidate();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Creates and lays out the controls and wires every event handler, including Load; the
        /// tree handlers wired here use wallpaperTreeView, which only Load creates.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WallpaperControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.imagePanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.treeView = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.infoButton = new System.Windows.Forms.Button();
            this.portraitViewCheckBox = new System.Windows.Forms.CheckBox();
            this.leftButton = new System.Windows.Forms.Button();
            this.rightButton = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.applyButton = new System.Windows.Forms.Button();
            this.applyToButton = new System.Windows.Forms.Button();
            this.setCustomerButton = new System.Windows.Forms.Button();
            this.clearCustomerButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.errorTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.previewPictureBox = new System.Windows.Forms.PictureBox();
            this.logoCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.Controls.Add(this.imagePanel);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.treeView);
            this.groupBox1.Controls.Add(this.infoButton);
            this.groupBox1.Controls.Add(this.portraitViewCheckBox);
            this.groupBox1.Controls.Add(this.leftButton);
            this.groupBox1.Controls.Add(this.rightButton);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.applyButton);
            this.groupBox1.Controls.Add(this.applyToButton);
            this.groupBox1.Controls.Add(this.setCustomerButton);
            this.groupBox1.Controls.Add(this.clearCustomerButton);
            this.groupBox1.Controls.Add(this.addButton);
            this.groupBox1.Controls.Add(this.deleteButton);
            this.groupBox1.Controls.Add(this.errorTextBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.previewPictureBox);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(11, 7);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Size = new System.Drawing.Size(1032, 640);
            this.groupBox1.TabIndex = 22;
            this.groupBox1.TabStop = false;
            // 
            // imagePanel
            // 
            this.imagePanel.AutoScroll = true;
            this.imagePanel.BackColor = System.Drawing.SystemColors.Window;
            this.imagePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imagePanel.Location = new System.Drawing.Point(13, 431);
            this.imagePanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.imagePanel.Name = "imagePanel";
            this.imagePanel.Size = new System.Drawing.Size(1001, 146);
            this.imagePanel.TabIndex = 109;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 18);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 20);
            this.label1.TabIndex = 103;
            this.label1.Text = "Location";
            // 
            // treeView
            // 
            this.treeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeView.ImageIndex = 0;
            this.treeView.ImageList = this.imageList1;
            this.treeView.Location = new System.Drawing.Point(12, 44);
            this.treeView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.treeView.Name = "treeView";
            this.treeView.SelectedImageIndex = 0;
            this.treeView.Size = new System.Drawing.Size(335, 331);
            this.treeView.TabIndex = 102;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(wallpaperTreeView_AfterSelect);
            this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(wallpaperTreeView_NodeMouseClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "C4.gif");
            this.imageList1.Images.SetKeyName(1, "quasario_hc800_16.gif");
            this.imageList1.Images.SetKeyName(2, "site3.gif");
            this.imageList1.Images.SetKeyName(3, "building.gif");
            this.imageList1.Images.SetKeyName(4, "main_first_floor.gif");
            this.imageList1.Images.SetKeyName(5, "room.gif");
            this.imageList1.Images.SetKeyName(6, "EmptyImage.bmp");
            // 
            // infoButton
            // 
            this.infoButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.infoButton.Location = new System.Drawing.Point(12, 384);
            this.infoButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.infoButton.Name = "infoButton";
            this.infoButton.Size = new System.Drawing.Size(68, 28);
            this.infoButton.TabIndex = 92;
            this.infoButton.Text = "Info";
            this.infoButton.UseVisualStyleBackColor = true;
            this.infoButton.Click += new System.EventHandler(infoButton_Click);
            // 
            // portraitViewCheckBox
            // 
            this.portraitViewCheckBox.AutoSize = true;
            this.portraitViewCheckBox.Location = new System.Drawing.Point(505, 390);
            this.portraitViewCheckBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.portraitViewCheckBox.Name = "portraitViewCheckBox";
            this.portraitViewCheckBox.Size = new System.Drawing.Size(18, 17);
            this.portraitViewCheckBox.TabIndex = 46;
            this.portraitViewCheckBox.UseVisualStyleBackColor = true;
            this.portraitViewCheckBox.CheckedChanged += new System.EventHandler(this.portraitViewCheckBox_CheckedChanged);
            // 
            // leftButton
            // 
            this.leftButton.Enabled = false;
            this.leftButton.Image = global::daltavan.Properties.Resources.arrow_left_blue;
            this.leftButton.Location = new System.Drawing.Point(544, 384);
            this.leftButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.leftButton.Name = "leftButton";
            this.leftButton.Size = new System.Drawing.Size(32, 28);
            this.leftButton.TabIndex = 36;
            this.leftButton.UseVisualStyleBackColor = true;
            this.leftButton.Click += new System.EventHandler(this.leftButton_Click);
            // 
            // rightButton
            // 
            this.rightButton.Enabled = false;
            this.rightButton.Image = global::daltavan.Properties.Resources.arrow_right_blue;
            this.rightButton.Location = new System.Drawing.Point(584, 384);
            this.rightButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rightButton.Name = "rightButton";
            this.rightButton.Size = new System.Drawing.Size(32, 28);
            this.rightButton.TabIndex = 37;
            this.rightButton.UseVisualStyleBackColor = true;
            this.rightButton.Click += new System.EventHandler(this.rightButton_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(369, 388);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(124, 20);
            this.label8.TabIndex = 33;
            this.label8.Text = "Portrait View:";
            // 
            // applyButton
            // 
            this.applyButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.applyButton.Location = new System.Drawing.Point(805, 384);
            this.applyButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(100, 28);
            this.applyButton.TabIndex = 29;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // applyToButton
            // 
            this.applyToButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.applyToButton.Location = new System.Drawing.Point(913, 384);
            this.applyToButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.applyToButton.Name = "applyToButton";
            this.applyToButton.Size = new System.Drawing.Size(100, 28);
            this.applyToButton.TabIndex = 4;
            this.applyToButton.Text = "Apply To ...";
            this.applyToButton.UseVisualStyleBackColor = true;
            this.applyToButton.Click += new System.EventHandler(this.applyToButton_Click);
            // 
            // setCustomerButton
            // 
            this.setCustomerButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.setCustomerButton.Location = new System.Drawing.Point(15, 585);
            this.setCustomerButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.setCustomerButton.Name = "setCustomerButton";
            this.setCustomerButton.Size = new System.Drawing.Size(181, 28);
            this.setCustomerButton.TabIndex = 51;
            this.setCustomerButton.Text = "Set Customer Image ...";
            this.setCustomerButton.UseVisualStyleBackColor = true;
            this.setCustomerButton.Click += new System.EventHandler(this.customerChangeButton_Click);
            // 
            // clearCustomerButton
            // 
            this.clearCustomerButton.Enabled = false;
            this.clearCustomerButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clearCustomerButton.Location = new System.Drawing.Point(204, 585);
            this.clearCustomerButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.clearCustomerButton.Name = "clearCustomerButton";
            this.clearCustomerButton.Size = new System.Drawing.Size(181, 28);
            this.clearCustomerButton.TabIndex = 52;
            this.clearCustomerButton.Text = "Clear Customer Image";
            this.clearCustomerButton.UseVisualStyleBackColor = true;
            this.clearCustomerButton.Click += new System.EventHandler(this.customerDeleteButton_Click);
            // 
            // addButton
            // 
            this.addButton.Enabled = false;
            this.addButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.addButton.Location = new System.Drawing.Point(643, 585);
            this.addButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(181, 28);
            this.addButton.TabIndex = 26;
            this.addButton.Text = "Add Dealer Image ...";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Enabled = false;
            this.deleteButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deleteButton.Location = new System.Drawing.Point(832, 585);
            this.deleteButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(181, 28);
            this.deleteButton.TabIndex = 27;
            this.deleteButton.Text = "Delete Dealer Image";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // errorTextBox
            // 
            this.errorTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.errorTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.errorTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.errorTextBox.Location = new System.Drawing.Point(505, 21);
            this.errorTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.errorTextBox.Multiline = true;
            this.errorTextBox.Name = "errorTextBox";
            this.errorTextBox.ReadOnly = true;
            this.errorTextBox.Size = new System.Drawing.Size(508, 20);
            this.errorTextBox.TabIndex = 20;
            this.errorTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(369, 18);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "Preview";
            // 
            // previewPictureBox
            // 
            this.previewPictureBox.BackColor = System.Drawing.SystemColors.Window;
            this.previewPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.previewPictureBox.Location = new System.Drawing.Point(373, 44);
            this.previewPictureBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.previewPictureBox.Name = "previewPictureBox";
            this.previewPictureBox.Size = new System.Drawing.Size(639, 331);
            this.previewPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.previewPictureBox.TabIndex = 3;
            this.previewPictureBox.TabStop = false;
            this.previewPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.previewPictureBox_Paint);
            this.previewPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.previewPictureBox_MouseDown);
            this.previewPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.previewPictureBox_MouseMove);
            this.previewPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.previewPictureBox_MouseUp);
            // 
            // logoCheckBox
            // 
            this.logoCheckBox.AutoSize = true;
            this.logoCheckBox.Location = new System.Drawing.Point(11, 667);
            this.logoCheckBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.logoCheckBox.Name = "logoCheckBox";
            this.logoCheckBox.Size = new System.Drawing.Size(168, 21);
            this.logoCheckBox.TabIndex = 23;
            this.logoCheckBox.Text = "Include Quasario Logo";
            this.logoCheckBox.UseVisualStyleBackColor = true;
            this.logoCheckBox.CheckedChanged += new System.EventHandler(this.logoCheckBox_CheckedChanged);
            // 
            // WallpaperControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.logoCheckBox);
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "WallpaperControl";
            this.Size = new System.Drawing.Size(1055, 732);
            this.Load += new System.EventHandler(this.WallpaperControl_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Owns imageList1 and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox previewPictureBox;
        private System.Windows.Forms.TextBox errorTextBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button applyToButton;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button rightButton;
        private System.Windows.Forms.Button leftButton;
        private System.Windows.Forms.CheckBox portraitViewCheckBox;
        private System.Windows.Forms.Button clearCustomerButton;
        private System.Windows.Forms.Button setCustomerButton;
        private System.Windows.Forms.Button infoButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Panel imagePanel;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.CheckBox logoCheckBox;
    }
}
