/*
 * Holds nine on/off choices for a backup, each read and written through a property of the same
 * name that only stores or returns its field, with no checks or side effects. The constructor sets
 * the defaults, so a fresh instance already has a complete set of choices and callers need only
 * flip the ones they want changed.
 */
using Quasario.Common;
using Quasario.Common.Driver;

namespace lorretia
{
	// Backup options class
	public class BackupOptions
	{
        #region Private fields

        /// <summary>
        /// Each field backs exactly one public property and keeps its value until that property's
        /// setter is called; nothing else in this class changes it.
        /// </summary>
        private bool m_includeProjectData;
        private bool m_includePersonalInfo;
        private bool m_includeDrivers;
        private bool m_includeMedia;
        private bool m_includeCoverArt;
        private bool m_includeScreenSaver;
        private bool m_includeAnnouncements;
        private bool m_includeWallpaper;
        /// <summary>
        /// Unlike the other eight flags, this one is not an include choice; it starts as false,
        /// like personal info, screen saver, announcements and wallpaper.
        /// </summary>
        private bool m_removeMedia;

        #endregion // Private fields

        #region Public methods

        /// <summary>
        /// Defaults: project data, drivers, media and cover art start as true; personal info,
        /// screen saver, announcements, wallpaper and media removal start as false. So `new
        /// BackupOptions().IncludeMedia` is true and `new BackupOptions().RemoveMedia` is false.
        /// </summary>
        public BackupOptions()
        {
            this.m_includeProjectData	= true;
            this.m_includePersonalInfo	= false;
            this.m_includeDrivers		= true;
            this.m_includeMedia			= true;
            this.m_includeCoverArt		= true;
            this.m_includeScreenSaver	= false;
            this.m_includeAnnouncements	= false;
            this.m_includeWallpaper		= false;
            this.m_removeMedia			= false;
        }

        #endregion // Public methods

        #region Public properties

        public bool IncludeProjectData
        {
            get
            {
                return this.m_includeProjectData;
            }

            set
            {
                this.m_includeProjectData = value;
            }
        }

        public bool IncludePersonalInfo
        {
            get
            {
                return this.m_includePersonalInfo;
            }

            set
            {
                this.m_includePersonalInfo = value;
            }
        }

        public bool IncludeDrivers
        {
            get
            {
                return this.m_includeDrivers;
            }

            set
            {
                this.m_includeDrivers = value;
            }
        }

        public bool IncludeMedia
        {
            get
            {
                return this.m_includeMedia;
            }

            set
            {
                this.m_includeMedia = value;
            }
        }

        public bool IncludeCoverArt
        {
            get
            {
                return this.m_includeCoverArt;
            }

            set
            {
                this.m_includeCoverArt = value;
            }
        }

        public bool IncludeScreenSaver
        {
            get
            {
                return this.m_includeScreenSaver;
            }

            set
            {
                this.m_includeScreenSaver = value;
            }
        }

        public bool IncludeAnnouncements
        {
            get
            {
                return this.m_includeAnnouncements;
            }

            set
            {
                this.m_includeAnnouncements = value;
            }
        }

        public bool IncludeWallpaper
        {
            get
            {
                return this.m_includeWallpaper;
            }

            set
            {
                this.m_includeWallpaper = value;
            }
        }

        /// <summary>
        /// Read and written like the include properties, and not tied to IncludeMedia, so both can
        /// be true at once.
        /// </summary>
        public bool RemoveMedia
        {
            get
            {
                return this.m_removeMedia;
            }

            set
            {
                this.m_removeMedia = value;
            }
        }

        #endregion // Public properties
	}
}
