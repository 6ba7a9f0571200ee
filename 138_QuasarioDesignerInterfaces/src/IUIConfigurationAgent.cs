/*
 * Manages custom wallpaper images per navigator: adding, deleting and listing them by navigator
 * name, plus a count of custom wallpapers.
 */
using System.Collections.Generic;

namespace Quasario.Designer.Interfaces
{
   public interface IUIConfigurationAgent
   {
      void AddCustomWallpaper(string navigator, string image);

      void DeleteCustomWallpaper(string navigator, string image);

      List<string> GetCustomWallpaper(string navigator);

      int NumCustomWallpaper
      {
         get;
      }
   }
}
