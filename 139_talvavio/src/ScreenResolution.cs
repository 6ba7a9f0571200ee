/*
 * Describes the image sizes the screensaver works with. ScreenResolution holds a width and height
 * and renders as a folder-style name such as 800x600, or 1920x1080_orig when marked as the
 * original. Agent.CheckRes combines these names with the picture path to find folders for each
 * resolution. ScreenResolutions groups a fixed thumbnail and original size with a changeable list
 * of the other target sizes.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;

namespace talvavio
{
    public class ScreenResolution
    {
        private readonly int m_Width;
        private readonly int m_Height;

        // Nested Screen Resolution object
        private readonly Size m_screenSize;
        private readonly bool m_original;

        /// <summary>
        /// The two-argument form always marks the resolution as not original.
        /// </summary>
        public ScreenResolution(int width, int height)
        {
            this.m_Width = width;
            this.m_Height = height;
            m_screenSize = new Size(this.m_Width, this.m_Height);
            m_original = false;
        }

        public ScreenResolution(int width, int height, bool original)
        {
            this.m_Width = width;
            this.m_Height = height;
            m_screenSize = new Size(this.m_Width, this.m_Height);
            m_original = original;
        }

        public Size ScreenSize
        {
            get { return m_screenSize; }
        }

        public int Height
        {
            get { return m_Height; }
        }

        public int Width
        {
            get { return m_Width; }
        }

        /// <summary>
        /// Example: width 1920, height 1080 and original true give 1920x1080_orig; without the flag
        /// the result is 1920x1080.
        /// </summary>
        public override string ToString()
        {
            string retval = "";
            if (m_original)
            {
                retval = string.Format("{0}x{1}_orig", m_Width, m_Height);
            }
            else
            {
                retval = string.Format("{0}x{1}", m_Width, m_Height);
            }
            return retval;
        }
    }

    public class ScreenResolutions
    {
        /// <summary>
        /// The caller fills this list, and Agent's constructor adds seven sizes to it. It holds
        /// neither the thumbnail nor the original.
        /// </summary>
        private System.Collections.ArrayList m_resultions = new ArrayList();
        private readonly ScreenResolution m_thumbnail;
        private readonly ScreenResolution m_original;
        public ScreenResolutions(ScreenResolution thumbnail, ScreenResolution original)
        {
            this.m_thumbnail = thumbnail;
            this.m_original = original;

        }

        public ScreenResolution Thumbnail
        {
            get
            {
                return m_thumbnail;
            }
        }

        public ScreenResolution Original
        {
            get
            {
                return m_original;
            }
        }

        public System.Collections.ArrayList Resolutions
        {
            get
            {
                return this.m_resultions;
            }
        }


    }


}
