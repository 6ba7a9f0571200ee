/*
 * Provides font services for engravings: loading the engraving fonts with a result per font,
 * checking characters, building fonts, detecting Chinese text and choosing a font by text and
 * TextSize.
 */
using System;
using System.Drawing;

namespace Quasario.Designer.Interfaces
{
   public interface IFontLoadResult
   {
      string FontName { get; }
      Exception Error { get; }
      void Log(Action<string> logger);
   }

   public interface IFonts
   {
      IFontLoadResult[] LoadEngravingFonts();
      bool IsCharacterInFont(string fontName, char characterToCheck);
      Font GetFont(string fontName, float size, GraphicsUnit unit);
      bool HasChineseCharacters(string text);
      string AdjustText(string originalText, int selectionStart, int style);
      Font GetTextFont(string text, TextSize style);
      /// <summary>
      /// cachedHasChineseCharacters defaults to null, so a caller can pass an answer it already got
      /// from HasChineseCharacters or omit it.
      /// </summary>
      string GetTextFontName(string text, TextSize style, bool? cachedHasChineseCharacters = null);
   }
}
