/*
 * Declares kinds of tree items and drivers, plus integer-argument callback signatures for splitter
 * movement and a two-valued kind of property number.
 */
using System;

namespace DriverEditor.Classes
{
    [Flags]
    public enum ItemTypes
    {
        dir,
        file,
        subfolder
    }

    [Flags]
    public enum DriverTypes
    {
        c4i,
        c4z
    }
}

namespace DriverEditor.Execute
{
    public delegate void PropertySplitterMovedHandler(int offset);
    public delegate void SplitterHasMovedHandler(int distance);

    public enum PropertyNumberType
    {
        RANGED_INTEGER,
        RANGED_FLOAT
    }
}
