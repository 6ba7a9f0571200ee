/*
 * Keeps two separate wallpaper configurations, a default one and a user one, each made of a
 * wallpaper string, x and y offsets, width, height and a portrait X value. Each setter replaces
 * one whole configuration at once, and the read-only properties return the stored values
 * unchanged. UseUser is a stored flag only; this class never uses it to choose between the two
 * sets.
 */
using System;

namespace daltavan
{
    public class WallpaperData
    {
        /// <summary>
        /// Until setWallpaper runs, this is null and the matching ints are 0, because the
        /// constructor assigns nothing.
        /// </summary>
        private String wallpaper;
        private String userWallpaper;

        private int xOffset;
        private int yOffset;
        private int width;
        private int height;

        private int userXOffset;
        private int userYOffset;
        private int userWidth;
        private int userHeight;

        private int portraitX;

        private int userPortraitX;

        /// <summary>
        /// Defaults to false and is not tied to setUserWallpaper, so the User values can read as
        /// null and 0 while this is true.
        /// </summary>
        private bool useUser;
        public WallpaperData()
        {

        }

        /// <summary>
        /// Overwrites all six default values together and leaves the user set as it was.
        /// </summary>
        public void setWallpaper(String wallpaper, int xOffset, int yOffset, int width, int height, int portraitX)
        {
            this.wallpaper = wallpaper;
            this.xOffset = xOffset;
            this.yOffset = yOffset;
            this.width = width;
            this.height = height;
            this.portraitX = portraitX;
        }

        /// <summary>
        /// The wallpaper parameter goes into userWallpaper, and the default set is not changed.
        /// </summary>
        public void setUserWallpaper(String wallpaper, int xOffset, int yOffset, int width, int height, int portraitX)
        {
            userWallpaper = wallpaper;
            userXOffset = xOffset;
            userYOffset = yOffset;
            userWidth = width;
            userHeight = height;
            userPortraitX = portraitX;
        }

        public String Wallpaper
        {
            get { return wallpaper; }
        }

        public String UserWallpaper
        {
            get { return userWallpaper; }
        }

        public int UserXOffset
        {
            get { return userXOffset; }

        }

        public int UserYOffset
        {
            get { return userYOffset; }
        }

        public int Width
        {
            get { return width; }
        }

        public int Height
        {
            get { return height; }
        }

        public int XOffset
        {
            get { return xOffset; }
        }

        public int YOffset
        {
            get { return yOffset; }
        }

        public int UserWidth
        {
            get { return userWidth; }
        }

        public int UserHeight
        {
            get { return userHeight; }
        }

        public int PortraitX
        {
            get { return portraitX; }
        }

        public int UserPortraitX
        {
            get { return userPortraitX; }
        }

        public bool UseUser
        {
            get { return useUser; }
            set { useUser = value; }
        }
    }
}
