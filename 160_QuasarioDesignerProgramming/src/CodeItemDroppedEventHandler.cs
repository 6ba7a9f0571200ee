/*
 * Declares the callback signature used to report a dropped code item type.
 */
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Programming
{
    public delegate void CodeItemDroppedEventHandler( CodeItemType codeItemType );
}
