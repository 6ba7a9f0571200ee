/*
 * Declares two callback signatures: one with no arguments, one passing an item as object.
 */
namespace selnevex_videowall
{
    using Quasario;

    internal delegate void NavlistItemsChanged();

    internal delegate void NavSelectionChangedHandler(object item);
}
