/*
 * Holds one keypad button's size, location, engraving text and keypad finish, and renders the
 * button as a bitmap for the report. GetKeypadButtonImage builds a resource name from the size,
 * finish and engraving style. It scales that picture to a fixed 1.25-inch width and 0.4 inch of
 * height per size unit at the current DPI, then draws the engraving on it. Plain engravings go
 * through DrawTextOnlyEngraving. Engravings with <icon>N</icon> tags are first measured by
 * CalculateEngravingPixelWidth, then drawn piece by piece with text and icon resources
 * alternating, and icons are inverted on white finishes. The font is fixed at construction and
 * released by Dispose.
 */
using Quasario.Designer.Interfaces;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Text.RegularExpressions;
using Quasario.Client;

namespace Quasario.Reports
{
  /// <summary>
  /// Size codes follow the Type mapping: 0 is up/down, 1 to 3 are single to triple high, and 6 is a
  /// rocker. Any other value gives an empty Type and the single-high picture.
  /// </summary>
  public class KeypadButton
  {
    /// <summary>
    /// Fixed size of keypad button's width in inches.
    /// </summary>
    private const double KEYPAD_BUTTON_WIDTH_INCHES = 1.25;

    /// <summary>
    /// Fixed size of single button's height in inches.
    /// </summary>
    private const double SINGLE_KEYPAD_BUTTON_HEIGHT_INCHES = 0.4;

    private int keypadId_;
    private int size_;
    private int btnLocation_;
    private string engraving_;
    /// <summary>
    /// Created once in the constructor and owned by this button; Dispose releases it, so Font must
    /// not be used after Dispose.
    /// </summary>
    private readonly Font font_;
    private Finish finish_;
    private EngravingAlignment alignment_;
    TextSize textSize_;

    public KeypadButton(int keypadId, int size, int location, string engraving,
      Finish keypadFinish, EngravingAlignment alignment, TextSize textSize)
    {
      keypadId_ = keypadId;
      size_ = size;
      btnLocation_ = location;
      Engraving = engraving;
      finish_ = keypadFinish;
      alignment_ = alignment;
      textSize_ = textSize;
      // The font is picked from the engraving passed in here, so setting Engraving later keeps
      // this same font.
      font_ = EngravingReportHelpers.GetEngravingFontForText(engraving, textSize);
    }

    /// <summary>
    /// The class does not implement IDisposable, so callers must call this themselves, as
    /// Keypad.Dispose does for each of its buttons.
    /// </summary>
    public void Dispose()
    {
      font_.Dispose();
    }

    public int KeypadId
    {
      get { return keypadId_; }
      set { keypadId_ = value; }
    }

    public int Size
    {
      get { return size_; }
      set { size_ = value; }
    }

    /// <summary>
    /// Returns an empty string for any size other than 0, 1, 2, 3 or 6.
    /// </summary>
    public string Type
    {
      get
      {
        // Values found in DriverWorks UI.cs for menu
        // <property name="Single High" value="1" />
        // <property name="Double High" value="2" />
        // <property name="Triple High" value="3" />
        // <property name="Rocker" value="6" />

        string type = "";

        if (size_ == 1)
        {
          type = "Single High";
        }
        else if (size_ == 2)
        {
          type = "Double High";
        }
        else if (size_ == 3)
        {
          type = "Triple High";
        }
        else if (size_ == 6)
        {
          type = "Rocker";
        }
        else if (size_ == 0)
        {
          type = "Up/Down";
        }

        return type;
      }
    }

    public int ButtonLocation
    {
      get { return btnLocation_; }
      set { btnLocation_ = value; }
    }

    public string Engraving
    {
      get { return engraving_; }
      set
      {
        engraving_ = value;
      }
    }

    public Font Font
    {
      get { return font_; }
    }

    // KeypadImage is the combination of all the buttons' keypad images. This retrieves a single button's keypad image.
    public Bitmap GetKeypadButtonImage()
    {
      StringBuilder sb = new StringBuilder();
      // Example: Size 2 with finish black_glossy and a contemporary style gives the resource name
      // Double_black_glossy_Contemporary, because the finish part is the enum member's name.
      switch (Size)
      {
        case 0:
          sb.Append("Up_Down_");
          break;
        case 1:
          sb.Append("Single_");
          break;
        case 2:
          sb.Append("Double_");
          break;
        case 3:
          sb.Append("Triple_");
          break;
        case 6:
          sb.Append("rocker_");
          break;
        // Unknown sizes fall back to the single-high picture.
        default:
          sb.Append("Single_");
          break;
      }
      sb.Append(finish_);
      // do not use the ElementType to determine whether contemoporary or universal -- that alters the button size and does not work with engraver
      EngravingModel em = new EngravingModel((IFonts)null, (System.Func<bool>)null) { StoredSize = (int)textSize_ };
      // Style is read from a model built only to carry the stored text size; a contemporary style
      // selects the contemporary variant of the picture.
      if (em.Style == EngravingStyle.Contemporary)
      {
        sb.Append("_Contemporary");
      }
      // If no resource has this name, buttonImage is null and the method returns null without
      // drawing anything.
      var buttonImage = (Resource1.ResourceManager.GetObject(sb.ToString()) as Bitmap);

      if (buttonImage != null)
      {
        // Up/down (size 0) is drawn at single height, while a rocker (size 6) is six single
        // heights tall.
        int multiplier = System.Math.Max(1, Size);

        //need a graphics object to get DpiX and DpiY, but don't have a form or visual control, so doing this
        Bitmap bmp = new Bitmap(1, 1);
        Graphics g = Graphics.FromImage(bmp);

        // At 96 DPI a double-high button becomes 120 by 76 pixels (0.4 × 96 × 2 = 76.8,
        // truncated), and a rocker becomes 120 by 230.
        buttonImage = ResizeKeypadButtonImage(buttonImage,
                                              (int)(g.DpiX * KEYPAD_BUTTON_WIDTH_INCHES),
                                              (int)(g.DpiY * SINGLE_KEYPAD_BUTTON_HEIGHT_INCHES * multiplier));
        g.Dispose();
        bmp.Dispose();

        // A null or whitespace engraving leaves the plain scaled picture; a literal "<icon>"
        // anywhere in the text switches to the icon-aware path.
        if (buttonImage != null && !string.IsNullOrWhiteSpace(Engraving))
        {
          if (Engraving.Contains("<icon>"))
          {
            DrawEngravingWithIcons(buttonImage);
          }
          else
          {
            DrawTextOnlyEngraving(buttonImage);
          }
        }
      }

      return buttonImage;
    }

    /// <summary>
    /// Draws the whole source picture stretched into a new bitmap of the requested size and copies
    /// the source resolution; the source bitmap itself is not modified.
    /// </summary>
    private Bitmap ResizeKeypadButtonImage(Bitmap keypadButtonImage, int newWidth, int newHeight)
    {
      System.Drawing.Rectangle destinationRect = new System.Drawing.Rectangle(0, 0, newWidth, newHeight);
      Bitmap finalKeypadButtonImage = new Bitmap(newWidth, newHeight);

      finalKeypadButtonImage.SetResolution(keypadButtonImage.HorizontalResolution, keypadButtonImage.VerticalResolution);

      //need a graphics object to do this
      Graphics g = Graphics.FromImage(finalKeypadButtonImage);
      g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
      g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
      g.DrawImage(keypadButtonImage,
                  destinationRect,
                  0, 0, keypadButtonImage.Width, keypadButtonImage.Height,
                  GraphicsUnit.Pixel);
      g.Dispose();

      return finalKeypadButtonImage;
    }

    /// <summary>
    /// Text is centred vertically, and horizontal placement follows the keypad alignment; any other
    /// alignment value draws nothing.
    /// </summary>
    private void DrawTextOnlyEngraving(Bitmap buttonImage)
    {
      Graphics g = Graphics.FromImage(buttonImage);
      g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
      StringFormat sf = new StringFormat();
      sf.LineAlignment = StringAlignment.Center;

      switch (alignment_)
      {
        case EngravingAlignment.Center:
          sf.Alignment = StringAlignment.Center;
          g.DrawString(Engraving, Font, GetEngravingTextColor(),
                       new RectangleF(0, 0, buttonImage.Width, buttonImage.Height), sf);
          break;
        // Left and right text keep a 15-pixel margin from the button edge.
        case EngravingAlignment.Left:
          sf.Alignment = StringAlignment.Near;
          g.DrawString(Engraving, Font, GetEngravingTextColor(),
                       new RectangleF(15, 0, buttonImage.Width, buttonImage.Height), sf);
          break;
        case EngravingAlignment.Right:
          sf.Alignment = StringAlignment.Far;
          g.DrawString(Engraving, Font, GetEngravingTextColor(),
                       new RectangleF(0, 0, buttonImage.Width - 15, buttonImage.Height), sf);
          break;
      }
    }

    /// <summary>
    /// Measures the whole engraving first so the start point can be computed, then hands the
    /// drawing to DrawEngravingWithIconsAtPoint on the same Graphics.
    /// </summary>
    private void DrawEngravingWithIcons(Bitmap buttonImage)
    {
      Graphics g = Graphics.FromImage(buttonImage);
      g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
      PointF buttonImageCenter = new PointF(buttonImage.Width / 2, buttonImage.Height / 2);

      float engravingPixelWidth = CalculateEngravingPixelWidth(Engraving, g);
      float engravingStartX = 0;

      switch (alignment_)
      {
        // Example: a 120-pixel-wide button with a 50-pixel engraving starts at 60 − 25 = 35; right
        // alignment would start at 120 − 50 − 15 = 55.
        case EngravingAlignment.Center:
          engravingStartX = buttonImageCenter.X - engravingPixelWidth / 2;
          break;
        case EngravingAlignment.Left:
          engravingStartX = 15;
          break;
        case EngravingAlignment.Right:
          engravingStartX = buttonImage.Width - engravingPixelWidth - 15;
          break;
      }
      DrawEngravingWithIconsAtPoint(Engraving, engravingStartX, buttonImageCenter.Y, g);
      g.Dispose();
    }

    /// <summary>
    /// Walks the engraving left to right, drawing the text before each tag and then the icon
    /// resource rpe_N, advancing x by each width. Whatever follows the last tag is drawn after the
    /// loop. For "A&lt;icon&gt;3&lt;/icon&gt;B" it draws A, the rpe_3 icon, then B.
    /// </summary>
    private void DrawEngravingWithIconsAtPoint(string modifiedEngraving, float engravingStartX, float verticalCenter, Graphics g)
    {
      Regex r = new Regex("<icon>([0-9]+)</icon>");
      Match m = r.Match(modifiedEngraving);

      while (m.Success)
      {
        Group group = m.Groups[0];
        int iconIndex = int.Parse(m.Groups[1].ToString());
        // The index is relative to the remaining string, which is shortened after each tag, so
        // each search starts at the unprocessed text.
        int iconIndexAt = group.Captures[0].Index;

        string textSegment = modifiedEngraving.Substring(0, iconIndexAt);
        // Each segment is centred vertically on its own measured height.
        SizeF engravingSize = g.MeasureString(textSegment, Font);

        g.DrawString(textSegment, Font, GetEngravingTextColor(), new PointF(engravingStartX, verticalCenter - engravingSize.Height / 2));
        engravingStartX += engravingSize.Width;

        if (iconIndex >= 0)
        {
          Bitmap icon = Resource1.ResourceManager.GetObject(string.Format("rpe_{0}", iconIndex)) as Bitmap;
          // A missing icon resource is skipped and takes no width, the same rule
          // CalculateEngravingPixelWidth uses.
          if (icon != null)
          {
            DrawIcon(icon, verticalCenter, engravingStartX, g);
            engravingStartX += icon.Width;
          }
        }

        // Drops the text segment and the tag just handled.
        modifiedEngraving = modifiedEngraving.Substring(iconIndexAt + group.ToString().Length);
        m = r.Match(modifiedEngraving);
      }

      if (!string.IsNullOrWhiteSpace(modifiedEngraving))
      {
        SizeF engravingSize = g.MeasureString(modifiedEngraving, Font);
        g.DrawString(modifiedEngraving, Font, GetEngravingTextColor(), new PointF(engravingStartX, verticalCenter - (engravingSize.Height) / 2));
      }
    }

    // Sums the widths of the engraving's text segments and of the custom icons it contains
    private float CalculateEngravingPixelWidth(string engraving, Graphics g)
    {
      // Uses the same tag parsing and width rules as DrawEngravingWithIconsAtPoint, so the total
      // agrees with how far drawing advances.
      float engravingPixelWidth = 0;
      Regex r = new Regex("<icon>([0-9]+)</icon>");
      Match m = r.Match(engraving);

      while (m.Success)
      {
        Group group = m.Groups[0];
        int iconIndex = int.Parse(m.Groups[1].ToString());
        int iconIndexAt = group.Captures[0].Index;

        string textSegment = engraving.Substring(0, iconIndexAt);
        engravingPixelWidth += g.MeasureString(textSegment, Font).Width;

        if (iconIndex >= 0)
        {
          Bitmap icon = Resource1.ResourceManager.GetObject(string.Format("rpe_{0}", iconIndex)) as Bitmap;
          if (icon != null) { engravingPixelWidth += icon.Width; }
        }
        engraving = engraving.Substring(iconIndexAt + group.ToString().Length);
        m = r.Match(engraving);
      }

      if (!string.IsNullOrWhiteSpace(engraving)) { engravingPixelWidth += g.MeasureString(engraving, Font).Width; }

      return engravingPixelWidth;
    }

    /// <summary>
    /// White finishes draw the icon through the inverting colour matrix, so each channel c becomes
    /// 1 − c and a black icon shows white. Black finishes and any unlisted finish draw it
    /// unchanged.
    /// </summary>
    private void DrawIcon(Image icon, float buttonImageVerticalCenter, float xLocation, Graphics g)
    {
      switch (finish_)
      {
        //Black
        case Finish.black_metal:
        case Finish.black_standard:
        case Finish.black_glossy:
        case Finish.gloss_black:
        case Finish.matte_black:
        default:
          // The icon keeps its own pixel size and is centred vertically on the given line.
          g.DrawImage(icon, new Rectangle((int)xLocation, (int)(buttonImageVerticalCenter - icon.Height / 2), icon.Width, icon.Height), 0, 0, icon.Width, icon.Height, GraphicsUnit.Pixel);
          break;
        //White
        case Finish.white_metal:
        case Finish.white_standard:
        case Finish.white_glossy:
        case Finish.matte_white:
        case Finish.gloss_white:
          ImageAttributes imageAttributes = new ImageAttributes();
          imageAttributes.SetColorMatrix(invertColorMatrix_);
          g.DrawImage(icon, new Rectangle((int)xLocation, (int)(buttonImageVerticalCenter - icon.Height / 2), icon.Width, icon.Height), 0, 0, icon.Width, icon.Height, GraphicsUnit.Pixel, imageAttributes);
          break;
      }
    }

    /// <summary>
    /// White finishes get white text; black finishes and any other value get black.
    /// </summary>
    private Brush GetEngravingTextColor()
    {
      switch (finish_)
      {
        //Black
        case Finish.black_metal:
        case Finish.black_standard:
        case Finish.black_glossy:
        case Finish.gloss_black:
        case Finish.matte_black:
          return Brushes.Black;
        //White
        case Finish.white_metal:
        case Finish.white_standard:
        case Finish.white_glossy:
        case Finish.matte_white:
        case Finish.gloss_white:
          return Brushes.White;
        default:
          return Brushes.Black;
      }
    }

    //-1 0  0  0 0   //negate red
    // 0 -1 0  0 0   //negate green
    // 0 0  -1 0 0   //negate blue
    // 0 0  0  1 0   //don't change alpha
    // 1 1  1  0 1   //move color space into positive range

    private static ColorMatrix invertColorMatrix_ =
        new ColorMatrix(new float[][]{ new float[] {-1, 0, 0, 0, 0},
                                       new float[] { 0,-1, 0, 0, 0},
                                       new float[] { 0, 0,-1, 0, 0},
                                       new float[] { 0, 0, 0, 1, 0},
                                       new float[] { 1, 1, 1, 0, 1}});
  }
}
