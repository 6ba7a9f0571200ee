/*
 * Declares keypad finishes and engraving text sizes, and the engraving properties a keypad
 * exposes. Those properties are the button count, finish, alignment, text size, whether engraving
 * is supported and whether the properties are valid. Buttons are looked up by location.
 */
using System;

namespace Quasario.Designer.Interfaces
{
   /// <summary>
   /// Finish values are numbered from 0 in declaration order, so inserting a member shifts the
   /// numeric value of every later one.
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
      Gray,
      // The finishes of the newer keypads, as the reports' keypad engraving names them.
      black_metal,
      black_standard,
      black_glossy,
      gloss_black,
      matte_black,
      white_metal,
      white_standard,
      white_glossy,
      matte_white,
      gloss_white
   }

   public enum TextSize
   {
      Standard = 0,
      Large,
      StandardContemporary,
      LargeContemporary,
      // Other names of the contemporary (outline) sizes.
      Standard_Outline = StandardContemporary,
      Large_Outline = LargeContemporary,
      C_Standard = StandardContemporary,
      C_Large = LargeContemporary
   }

   public interface IEngravingProperties
   {
      int NumButtons { get; }
      Finish Finishing { get; }
      EngravingAlignment Alignment { get; }
      TextSize EngravingTextSize { get; }
      Boolean SupportsEngraving { get; }
      Boolean ValidProperties { get; }

      void LoadProperties();
      EngravedButton GetButton(int location);
   }
}
