/*
 * Declares the read-only display contract for a ZigBee network node, and the node counts behind
 * the combo box warnings.
 */
namespace Quasario.Designer.Connections
{
    using System.Drawing;

    public interface ZigBeeNetworkNode
    {
        string Name { get; }
        string Address { get; }
        string Version { get; }
        Image StatusIcon { get; }
        string StatusText { get; }
        int Signal { get; }
        Image SignalIcon { get; }
    }

    /// <summary>
    /// Members are listed out of numeric order; callers compare against their values, not their
    /// position.
    /// </summary>
    internal enum NodeCountThreshold
    {
        SuggestedLimit = 70,
        WayOverSuggestedLimit = 100,
        ApproachingSuggestedLimit = 50
    }
}
