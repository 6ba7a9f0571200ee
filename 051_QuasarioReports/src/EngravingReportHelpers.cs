/*
 * Passes engraving text to the client font manager, either to check it for Chinese characters or
 * to get the font to use for a stored text size.
 */
using Quasario.Client;
using Quasario.Designer.Interfaces;
using System.Drawing;

namespace Quasario.Reports
{
  public static class EngravingReportHelpers
  {
    public static bool EngravingContainsChineseCharacters(string engraving)
    {
      return C4System.Instance.FontManager.HasChineseCharacters(engraving);
    }

    public static Font GetEngravingFontForText(this string text, TextSize storedSize)
    {
      return C4System.Instance.FontManager.GetTextFont(text, storedSize);
    }
  }
}
