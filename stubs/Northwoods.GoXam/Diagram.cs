// Stand-in for Northwoods.GoXam's Diagram: a diagram renderer, not served by any registry. This
// control draws nothing: it keeps the model it is given, a node part for each node data asked for,
// the selection (raising SelectionChanged) and the scale and position it is told, and lays out,
// scrolls and shows nothing. Only the members 213_ZigbeeDetective calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Northwoods.GoXam.Model;

[assembly: XmlnsDefinition("http://schemas.nwoods.com/GoXam", "Northwoods.GoXam")]

namespace Northwoods.GoXam
{
    /// <summary>
    /// How a diagram fits its contents into its view.
    /// </summary>
    public enum StretchPolicy
    {
        Unstretched,
        Uniform
    }

    /// <summary>
    /// What a diagram shows for one piece of data.
    /// </summary>
    public class Part
    {
        public object Data { get; internal set; }
    }

    /// <summary>
    /// What a diagram shows for one node data, and where.
    /// </summary>
    public class Node : Part
    {
        public Point Location { get; set; }
    }

    /// <summary>
    /// The diagram's view: its scale and the point of the model shown at its top left.
    /// </summary>
    public class DiagramPanel
    {
        public double Scale { get; private set; } = 1;

        public Point Position { get; private set; }

        /// <summary>
        /// Sets the scale and position at once (the time an animation would take is not used), then
        /// calls <paramref name="done"/> when given.
        /// </summary>
        public void SetScaleAndPosition(double scale, Point position, int milliseconds, Action done)
        {
            Scale = scale;
            Position = position;
            if (done != null)
            {
                done();
            }
        }

        /// <summary>
        /// Scrolls the part into view; nothing is drawn here, so there is nothing to scroll.
        /// </summary>
        public void MakeVisible(Part part, Rect area)
        {
        }

        /// <summary>
        /// Scrolls the part to the middle of the view; nothing is drawn here, so there is nothing to
        /// scroll.
        /// </summary>
        public void CenterPart(Part part)
        {
        }
    }

    /// <summary>
    /// Makes and keeps the node part of each node data of a diagram's model.
    /// </summary>
    public class PartManager
    {
        private readonly Dictionary<object, Node> nodes_ = new Dictionary<object, Node>();

        /// <summary>
        /// The node part of the data; null when the model does not hold the data.
        /// </summary>
        public Node FindNodeForData(object data, IDiagramModel model)
        {
            if (data == null || model == null || model.NodesSource == null)
            {
                return null;
            }
            foreach (object item in model.NodesSource)
            {
                if (Equals(item, data))
                {
                    Node node;
                    if (!nodes_.TryGetValue(data, out node))
                    {
                        node = new Node { Data = data };
                        nodes_.Add(data, node);
                    }
                    return node;
                }
            }
            nodes_.Remove(data);
            return null;
        }
    }

    /// <summary>
    /// The parts a diagram shows besides its model's, which the real control makes from its
    /// templates; this stand-in has no templates, so it holds none.
    /// </summary>
    public class PartsModel
    {
        public Node FindNodeByKey(string key)
        {
            return null;
        }
    }

    /// <summary>
    /// The diagram control (see the top of this file: it draws nothing).
    /// </summary>
    public class Diagram : Control
    {
        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectionChanged", RoutingStrategy.Bubble, typeof(SelectionChangedEventHandler), typeof(Diagram));

        private int transactions_;

        public Diagram()
        {
            Panel = new DiagramPanel();
            PartManager = new PartManager();
            PartsModel = new PartsModel();
        }

        /// <summary>
        /// Raised when <see cref="Select"/> changes the selected node.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged
        {
            add { AddHandler(SelectionChangedEvent, value); }
            remove { RemoveHandler(SelectionChangedEvent, value); }
        }

        public IDiagramModel Model { get; set; }

        /// <summary>
        /// The model's node data.
        /// </summary>
        public IEnumerable NodesSource
        {
            get { return Model == null ? null : Model.NodesSource; }
        }

        public StretchPolicy Stretch { get; set; }

        public DiagramPanel Panel { get; private set; }

        public PartManager PartManager { get; private set; }

        public PartsModel PartsModel { get; private set; }

        public Node SelectedNode { get; private set; }

        /// <summary>
        /// Makes the part the selected node (null or a part that is no node clears the selection).
        /// </summary>
        public void Select(Part part)
        {
            Node node = part as Node;
            if (node == SelectedNode)
            {
                return;
            }
            IList removed = SelectedNode == null ? new object[0] : new object[] { SelectedNode };
            IList added = node == null ? new object[0] : new object[] { node };
            SelectedNode = node;
            RaiseEvent(new SelectionChangedEventArgs(SelectionChangedEvent, removed, added));
        }

        /// <summary>
        /// Begins a group of model changes; the real control redraws once the group is committed.
        /// </summary>
        public bool StartTransaction(string name)
        {
            transactions_++;
            return true;
        }

        /// <summary>
        /// Ends the group begun last; false when none was begun.
        /// </summary>
        public bool CommitTransaction(string name)
        {
            if (transactions_ == 0)
            {
                return false;
            }
            transactions_--;
            return true;
        }
    }
}
