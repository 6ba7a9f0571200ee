/*
 * Pairs a numeric id with display text and a tag; list controls show the text through ToString.
 */
namespace dranetec
{
   public class OutputSelection
   {
      public int id;
      public string text;
      private object tag;
      public OutputSelection(int id, string text, object tag)
      {
         this.id = id;
         this.text = text;
         this.tag = tag;
      }
      public override string ToString()
      {
         return text;
      }
   }
}
