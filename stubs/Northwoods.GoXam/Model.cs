// Replacement for Northwoods.GoXam's graph models, written from the calls of 213_ZigbeeDetective:
// a model holds its node data and link data in the collections it is given and finds them by key.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Northwoods.GoXam.Model
{
    /// <summary>
    /// What a <see cref="Diagram"/> shows: a model's node data.
    /// </summary>
    public interface IDiagramModel
    {
        IEnumerable NodesSource { get; set; }
    }

    /// <summary>
    /// Node data of a <see cref="GraphLinksModel{NodeType, NodeKey, PortKey, LinkType}"/>: its key,
    /// and, for grouping, whether it is a group and the key of the group it belongs to.
    /// </summary>
    public class GraphLinksModelNodeData<NodeKey>
    {
        public NodeKey Key { get; set; }

        public bool IsSubGraph { get; set; }

        public NodeKey SubGraphKey { get; set; }
    }

    /// <summary>
    /// Link data of a <see cref="GraphLinksModel{NodeType, NodeKey, PortKey, LinkType}"/>: the keys
    /// of the nodes it goes from and to.
    /// </summary>
    public class GraphLinksModelLinkData<NodeKey, PortKey>
    {
        public GraphLinksModelLinkData(NodeKey from, NodeKey to)
        {
            From = from;
            To = to;
        }

        public NodeKey From { get; set; }

        public NodeKey To { get; set; }
    }

    /// <summary>
    /// A graph of node data and link data, kept in <see cref="NodesSource"/> and
    /// <see cref="LinksSource"/>; a link joins the nodes whose keys it names.
    /// </summary>
    public class GraphLinksModel<NodeType, NodeKey, PortKey, LinkType> : IDiagramModel
        where NodeType : GraphLinksModelNodeData<NodeKey>
        where LinkType : GraphLinksModelLinkData<NodeKey, PortKey>
    {
        private static readonly IEqualityComparer<NodeKey> Keys = EqualityComparer<NodeKey>.Default;

        /// <summary>
        /// The node data; AddNode and RemoveNode change it, so it must be a list.
        /// </summary>
        public IEnumerable NodesSource { get; set; }

        /// <summary>
        /// The link data; AddLink and RemoveNode change it, so it must be a list.
        /// </summary>
        public IEnumerable LinksSource { get; set; }

        /// <summary>
        /// Name of the node data's property that says whether a node is a group.
        /// </summary>
        public string NodeIsGroupPath { get; set; }

        /// <summary>
        /// Name of the node data's property that holds the key of the node's group.
        /// </summary>
        public string GroupNodePath { get; set; }

        /// <summary>
        /// Whether nodes and links may be added and removed.
        /// </summary>
        public bool Modifiable { get; set; }

        /// <summary>
        /// Adds the node data, unless the model holds it already.
        /// </summary>
        public void AddNode(NodeType node)
        {
            IList nodes = Editable(NodesSource);
            if (!nodes.Contains(node))
            {
                nodes.Add(node);
            }
        }

        /// <summary>
        /// Removes the node data and the links that go from or to its key.
        /// </summary>
        public void RemoveNode(NodeType node)
        {
            IList nodes = Editable(NodesSource);
            if (node == null || !nodes.Contains(node))
            {
                return;
            }
            nodes.Remove(node);
            if (LinksSource != null)
            {
                IList links = Editable(LinksSource);
                foreach (LinkType link in GetLinksForNode(node))
                {
                    links.Remove(link);
                }
            }
        }

        /// <summary>
        /// Adds the link data, unless it is null or the model holds it already.
        /// </summary>
        public void AddLink(LinkType link)
        {
            IList links = Editable(LinksSource);
            if (link != null && !links.Contains(link))
            {
                links.Add(link);
            }
        }

        /// <summary>
        /// The first node data with the key; null when there is none.
        /// </summary>
        public NodeType FindNodeByKey(NodeKey key)
        {
            if (NodesSource != null)
            {
                foreach (object item in NodesSource)
                {
                    NodeType node = item as NodeType;
                    if (node != null && Keys.Equals(node.Key, key))
                    {
                        return node;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The links that go from or to the node's key.
        /// </summary>
        public IEnumerable<LinkType> GetLinksForNode(NodeType node)
        {
            List<LinkType> result = new List<LinkType>();
            if (node != null && LinksSource != null)
            {
                foreach (object item in LinksSource)
                {
                    LinkType link = item as LinkType;
                    if (link != null && (Keys.Equals(link.From, node.Key) || Keys.Equals(link.To, node.Key)))
                    {
                        result.Add(link);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The node the link goes from; null when the model holds none with its key.
        /// </summary>
        public NodeType GetFromNodeForLink(LinkType link)
        {
            return link == null ? null : FindNodeByKey(link.From);
        }

        /// <summary>
        /// The node the link goes to; null when the model holds none with its key.
        /// </summary>
        public NodeType GetToNodeForLink(LinkType link)
        {
            return link == null ? null : FindNodeByKey(link.To);
        }

        private IList Editable(IEnumerable source)
        {
            IList list = source as IList;
            if (!Modifiable || list == null || list.IsReadOnly)
            {
                throw new InvalidOperationException("The model is not modifiable: it needs Modifiable and a list for its nodes and links");
            }
            return list;
        }
    }
}
