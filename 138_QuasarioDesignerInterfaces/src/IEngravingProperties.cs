using System;

namespace Quasario.Designer.Interfaces
{
   /// <summary>
   /// White is 0. The order sets the stored numbers.
   /// </summary>
   public enum Finish
   {
      White = 0,
      Light_Almond,
      Ivory,
      Brown,
      Black,
      Aluminum,
      Snow_White,
      Biscuit,
      Midnight_Black,
      Gray
   }

   public enum TextSize
   {
      Standard = 0,
      Large,
      StandardContemporary,
      LargeContemporary
   }

   /// <summary>
   /// Engraving settings for a keypad. Call LoadProperties before reading them, and check
   /// ValidProperties.
   /// </summary>
   public interface IEngravingProperties
   {
      int NumButtons { get; }
      Finish Finishing { get; }
      EngravingAlignment Alignment { get; }
      TextSize EngravingTextSize { get; }
      Boolean SupportsEngraving { get; }
      Boolean ValidProperties { get; }

      void LoadProperties();
      /// <summary>
      /// Buttons are looked up by location, not by list index.
      /// </summary>
      EngravedButton GetButton(int location);
   }
}
