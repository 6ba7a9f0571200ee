/*
 * Fetches wallpaper images over HTTP from the controller and reshapes them for display: centred
 * square thumbnails, centred 16:9 crops, plain stretches, and 16:9 or 9:16 preview rectangles.
 * getThumbnails starts one worker thread that downloads each key through getThumbnailImage and
 * passes every thumbnail to the dealer or default event. The static flags, guarded by mutex, allow
 * only one such run at a time and let setCancelled stop it between images.
 */
using System;
using System.Collections;
using System.Threading;

namespace daltavan
{
  using Drawing = System.Drawing ;
  using System.Drawing.Imaging ;
  using System.Drawing.Drawing2D ;
  using Quasario ;
  using Net = System.Net;
  using Quasario.Client ;

  public class ImageHandler
  {
    /// <summary>
    /// True from the moment getThumbnails claims the run until its worker thread finishes; read and
    /// written only under mutex.
    /// </summary>
    static private bool isLoadingThumbnails = false ;
    static private bool isCanceled = false ;
    static private readonly object mutex = new object() ;

    /// <summary>
    /// Ignored when no run is active, so a cancel sent before getThumbnails has no effect;
    /// getThumbnails also clears the flag when it starts.
    /// </summary>
    static public void setCancelled( bool canceled ) { lock( mutex ) if( isLoadingThumbnails ) isCanceled = canceled ; }

    public delegate void ThumbnailImageHandler( string name, Drawing.Image image ) ;
    static public event ThumbnailImageHandler dealerImageReceived ;
    static public event ThumbnailImageHandler defaultImageReceived ;


    // Gets the image from the controller, crops it so its ratio is 1:1, and fits it to a thumbnail-sized image.
    public static Drawing.Image getThumbnailImage( string locationName, int locationId, 
      string imageName, string imageTypeDirectory )
    {
      Drawing.Image thumbnailImage = null ;

      try
      {
        // Customer wallpapers sit directly in their type directory, with the name prefixed by the
        // location ("system" for the System location, else the id); every other type lives under
        // "onscreen/".
        string newWallpaperDirectory = "onscreen/" + imageTypeDirectory ;
        string newWallpaperName      = imageName ;
        if( imageTypeDirectory.Equals( WallpaperControl.CUSTOMER_WALLPAPER ) )
        {
          newWallpaperDirectory = imageTypeDirectory ;
          string locationDirName = "system" ;
          if( !(locationName.Equals( "System" )) )
            locationDirName = locationId.ToString() ;
          newWallpaperName = "primaryuser" + "_" + locationDirName + "_" + imageName ;
        }

        Net.HttpWebRequest ReadWebRequest = (Net.HttpWebRequest)Net.WebRequest.Create( 
          "http://" + C4System.Instance.Controller.IPAddress + "/" + WallpaperControl.MEDIA_WALLPAPER_DIRECTORY + "/" + newWallpaperDirectory + "/" + newWallpaperName ) ;

        // Five seconds to get a response and twenty seconds per stream read or write; a timeout
        // lands in the empty catch, so the caller gets null.
        ReadWebRequest.Timeout = 5000 ;
        ReadWebRequest.ReadWriteTimeout = 20000 ;

        // The response and its stream are disposed once the thumbnail has been drawn from the image.
        using( Net.WebResponse response = ReadWebRequest.GetResponse() )
        {
        // FromStream needs its stream for the image's lifetime, but fitImage below always redraws
        // into a new bitmap, so the returned image stays valid after the response is disposed.
        thumbnailImage = Drawing.Image.FromStream( response.GetResponseStream() ) ;

        // Crop and fit the image
        if( thumbnailImage.Width > thumbnailImage.Height )
        {
          // Takes the centred square of a landscape image, e.g. 800x600 gives x=(800-600)/2=100
          // and a 600x600 crop.
          Drawing.Rectangle fittedRect = new Drawing.Rectangle( (thumbnailImage.Width - thumbnailImage.Height) / 2, 0, thumbnailImage.Height, thumbnailImage.Height ) ;
          thumbnailImage = cropImage( thumbnailImage, fittedRect ) ;
        }
        else if( thumbnailImage.Width < thumbnailImage.Height )
        {
          Drawing.Rectangle fittedRect = new Drawing.Rectangle( 0, (thumbnailImage.Height - thumbnailImage.Width) / 2, thumbnailImage.Width, thumbnailImage.Width ) ;
          thumbnailImage = cropImage( thumbnailImage, fittedRect ) ;
        }

        thumbnailImage = fitImage( thumbnailImage, new Drawing.Size( WallpaperControl.THUMBNAIL_SIZE, WallpaperControl.THUMBNAIL_SIZE) ) ;
        }
      }
      catch( Exception )
      {}

      return thumbnailImage ;
    }

    /// <summary>
    /// Crops the image to its middle part with a 16:9 aspect ratio.
    /// If the image already has a 16:9 aspect ratio, it is taken whole.
    /// </summary>
    /// <param name="image"></param>
    /// <returns></returns>
    public static Drawing.Image scaleImage( Drawing.Image image )
    {
      Drawing.Size size = new Drawing.Size( image.Width, image.Height ) ;

      // scale width or height to match 16/9 aspect ratio
      if( ( (float)image.Width / (float)image.Height ) < ( (float)16 / (float)9 ) )
        size.Height = (int)( 9/16f * image.Width ) ;
      else if( ( (float)image.Width / (float)image.Height ) > ( (float)16 / (float)9 ) )
        size.Width = (int)( 16/9f * image.Height ) ;

      // take middle part of the image of 16:9 ratio
      float x = ( image.Width - size.Width ) / 2.0f, y = ( image.Height - size.Height ) / 2.0f ;

      // The source rectangle is the centred 16:9 region, e.g. 1000x1000 gives height
      // (int)(0.5625*1000)=562, y=(1000-562)/2=219 and a 1000x562 result.
      Drawing.Bitmap scaledImage = new Drawing.Bitmap( size.Width, size.Height ) ;

      Drawing.Graphics graphics = Drawing.Graphics.FromImage( scaledImage ) ;

      graphics.SmoothingMode = SmoothingMode.HighQuality ;
      graphics.InterpolationMode = InterpolationMode.HighQualityBicubic ;
      graphics.PixelOffsetMode = PixelOffsetMode.HighQuality ;

      graphics.Clear( Drawing.Color.Gray ) ;
      Drawing.Rectangle rect = new Drawing.Rectangle( 0, 0, size.Width, size.Height ) ;

      graphics.DrawImage( image, rect, x, y, image.Width - 2 * x, image.Height - 2 * y, Drawing.GraphicsUnit.Pixel ) ;

      return scaledImage ;
    }

    public static Drawing.Image resizeImage( Drawing.Image image, Drawing.Size size )
    {
      return fitImage( scaleImage( image ), size ) ;
    }

    /// <summary>
    /// Stretches the whole image to size without keeping its aspect ratio; the gray fill shows only
    /// through transparent pixels.
    /// </summary>
    public static Drawing.Image fitImage( Drawing.Image image, Drawing.Size size )
    {
      Drawing.Bitmap fittedImage = new Drawing.Bitmap( size.Width, size.Height ) ;

      Drawing.Graphics graphics = Drawing.Graphics.FromImage( fittedImage ) ;

      graphics.SmoothingMode = SmoothingMode.HighQuality ;
      graphics.InterpolationMode = InterpolationMode.HighQualityBicubic ;
      graphics.PixelOffsetMode = PixelOffsetMode.HighQuality ;

      graphics.Clear( Drawing.Color.Gray ) ;
      Drawing.Rectangle rect = new Drawing.Rectangle( 0, 0, size.Width, size.Height ) ;

      graphics.DrawImage( image, rect, 0, 0, image.Width, image.Height, Drawing.GraphicsUnit.Pixel ) ;

      return fittedImage ;
    }

    /// <summary>
    /// Copies rect one to one into a new bitmap, so any part of rect outside the source stays gray.
    /// </summary>
    public static Drawing.Image cropImage( Drawing.Image image, Drawing.Rectangle rect)
    {
      Drawing.Bitmap croppedImage = new Drawing.Bitmap(rect.Width, rect.Height);

      Drawing.Graphics graphics = Drawing.Graphics.FromImage(croppedImage);

      graphics.SmoothingMode = SmoothingMode.HighQuality;
      graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
      graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

      graphics.Clear(Drawing.Color.Gray);
      Drawing.Rectangle rect2 = new Drawing.Rectangle( 0, 0, rect.Width, rect.Height);

      graphics.DrawImage(image, rect2, rect.X, rect.Y, rect.Width, rect.Height, Drawing.GraphicsUnit.Pixel);

      return croppedImage;
    }

    public static Drawing.Rectangle getPreviewRect( Drawing.Image image )
    {
      if (image == null)
      {
        // A width and height of -1 mark a missing image; getDefaultPortraitX checks for this
        // value.
        return new Drawing.Rectangle(0, 0, -1, -1);
      }
      return getPreviewRect( 0, 0, image.Width, image.Height );
    }

    /// <summary>
    /// Returns the centred 16:9 rectangle inside the given one, kept in the caller's coordinates by
    /// adding x and y. For 1920x1200, height becomes 1080, newY=60, and the result is (x, y+60,
    /// 1920, 1080). Because each margin is truncated and then doubled, an odd difference leaves the
    /// result one pixel larger than the computed size.
    /// </summary>
    public static Drawing.Rectangle getPreviewRect( int x, int y, int width, int height )
    {
      Drawing.Rectangle previewRect = new Drawing.Rectangle( x, y, width, height ) ;
      Drawing.Size size = new Drawing.Size( width, height ) ;

      // scale width or height to match 16/9 aspect ratio
      if( ((float)width / (float)height) < ( (float)16 / (float)9 ) )
        size.Height = (int)( 9/16f * width ) ;
      else if( ((float)width / (float)height) > ( (float)16 / (float)9 ) )
        size.Width = (int)( 16/9f * height ) ;

      int newX = (int)( ( width - size.Width ) / 2.0f ) ;
      int newY = (int)( ( height - size.Height ) / 2.0f ) ;

      previewRect.X      += newX ;
      previewRect.Width  -= 2 * newX ;

      previewRect.Y      += newY ;
      previewRect.Height -= 2 * newY ;

      return previewRect ;
    }

    // Gets the default x of portrait image.
    public static int getDefaultPortraitX( Drawing.Rectangle portraitRect )
    {
      int defaultX = -1;
      if( portraitRect.Width == -1 || portraitRect.Height == -1)
        return defaultX;
      // Width of a 9:16 column as tall as the rectangle. For 1920x1080 that is 607, giving
      // defaultX=(1920-607)/2=656. The result is relative to the rectangle, not offset by its X,
      // and is clamped to 0 when the column is wider than the rectangle.
      int width = (int)( 9/16f * portraitRect.Height ) ;
      defaultX = (int)( ( portraitRect.Width - width ) / 2.0f ) ;

      if( defaultX < 0 )
        defaultX = 0;

      return defaultX;
    }

    // This method takes a list of images and returns each image in the callback

    public static void getThumbnails( ICollection dealerImageKeys, ICollection defaultImageKeys )
    {
      lock( mutex )
      {
        // A second call during a run returns at once, and its keys are never loaded.
        if (isLoadingThumbnails)
          return ;
        isLoadingThumbnails = true ;
        isCanceled = false ;
      }

      // A foreground thread, so it keeps the process alive until it ends. Both events are raised
      // on this thread, not on the caller's.
      Thread threadLoadImages = new Thread( delegate()
        {
          Drawing.Image image ;

          foreach( string key in dealerImageKeys )
          {
            // Cancellation is checked before each download and again after it, so an image fetched
            // during a cancel is dropped rather than delivered.
            lock( mutex )
              if( isCanceled )
                break ;

            // Passes an empty name and -1, which are only used when the directory is the customer
            // wallpaper directory.
            image = ImageHandler.getThumbnailImage( "", -1, key, WallpaperControl.DEALER_WALLPAPER) ;

            if (image != null)
            {
              lock( mutex )
                if( isCanceled )
                  break ;
              try
              {
                if( dealerImageReceived != null )
                  dealerImageReceived(key, image);
              }
              catch(Exception) {}
            }
          }//foreach

          // When the dealer loop stopped on cancel, the flag is still set, so this loop breaks on
          // its first check.
          foreach( string key in defaultImageKeys )
          {
            lock( mutex )
              if( isCanceled )
                break ;

            image = ImageHandler.getThumbnailImage( "", -1, key, WallpaperControl.DEFAULT_WALLPAPER) ;

            if (image != null)
            {
              lock( mutex )
                if( isCanceled )
                  break ;
              try
              {
                if( defaultImageReceived != null )
                  defaultImageReceived(key, image);
              }
              catch(Exception) {}
            }
          }//foreach

          // Runs after both loops, whether they finished or were cancelled, so a later
          // getThumbnails can start a new run.
          lock( mutex )
            isLoadingThumbnails = false ;
        }
      ) ;
      threadLoadImages.Start() ;
    }
  }
}
