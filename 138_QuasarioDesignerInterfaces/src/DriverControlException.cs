/*
 * An exception that carries only a message, which is passed straight to the base Exception
 * constructor.
 */
using System;

namespace Quasario.Designer.Interfaces
{
   public class DriverControlException : Exception
   {
      public DriverControlException(string message) : base(message) { }
   }
}
