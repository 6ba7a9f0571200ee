// The user's shell folders the download handler offers.
using System;
using System.IO;

namespace Quasario.Designer.Controls
{
    public enum KnownFolder
    {
        Documents,
        Downloads,
        Music,
        Pictures,
        Videos,
    }

    public static class KnownFolders
    {
        /// <summary>
        /// The folder's path for the current user. Downloads and Videos have no SpecialFolder of
        /// their own, so they are the folder of that name in the user's profile.
        /// </summary>
        public static string GetPath(KnownFolder folder)
        {
            switch (folder)
            {
                case KnownFolder.Documents:
                    return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                case KnownFolder.Music:
                    return Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
                case KnownFolder.Pictures:
                    return Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                case KnownFolder.Videos:
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Videos");
                default:
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
            }
        }
    }
}
