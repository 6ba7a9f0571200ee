/*
 * Describes a light load's properties: settable wattage and load number, a read-only load name and
 * validity flag, and a call to load them.
 */
using System;

namespace Quasario.Designer.Interfaces
{
    public interface ILightProperties
    {
       int Watts
       {
          get;
          set;
       }

       string LoadNumber
       {
          get;
          set;
       }

       string LoadName { get; }
       Boolean ValidProperties { get; }

       void LoadProperties();
    }
}
