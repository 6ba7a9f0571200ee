/*
 * Describes a screen saver agent: a resolution check with optional messages, plus the picture path
 * and device id as strings.
 */
using System;

namespace Quasario.Designer.Interfaces
{
   public interface IScreenSaverAgent
   {
      void CheckRes(System.Boolean showMessages);

      String GetPicturePath();

      string GetDeviceID();
   }
}
