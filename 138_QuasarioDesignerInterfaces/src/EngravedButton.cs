/*
 * Defines the alignment choices for a button's engraving, and a plain holder for one engraved
 * button's text, alignment, text size, location, size and name.
 */
namespace Quasario.Designer.Interfaces
{
   public enum EngravingAlignment
   {
      Center = 0,
      Left,
      Right
   };

   public class EngravedButton
   {
      public string engraving;
      public int location;
      public int size;
      public string name;
      public EngravingAlignment alignment;
      public TextSize textSize;

      /// <summary>
      /// btnName defaults to an empty string, so callers may omit it; every argument is stored
      /// unchanged in the matching public field.
      /// </summary>
      public EngravedButton(string eng, EngravingAlignment engravingAlignment, TextSize engravingTextSize, int loc, int s, string btnName = "")
      {
         engraving = eng;
         location = loc;
         size = s;
         name = btnName;
         alignment = engravingAlignment;
         textSize = engravingTextSize;
      }
   }
}
