using System.Collections.Generic;
using System.Windows;

namespace CommonUI.Containers
{
    /// <summary>
    /// A node of the quad tree with its bounds.
    /// </summary>
    public class QuadNode<T>
    {
        public QuadNode(T node, Rect bounds)
        {
            Node = node;
            Bounds = bounds;
        }

        public T Node { get; }

        public Rect Bounds { get; }
    }

    /// <summary>
    /// One square of the quad tree. A node goes into the smallest of the four sub-squares that
    /// holds it whole; a node that fits none stays here. A square with no area (the tree's default
    /// root) keeps all its nodes itself.
    /// </summary>
    public class Quadrant<T> where T : class
    {
        private const double MinSize = 1;

        private readonly Rect bounds;
        private readonly List<QuadNode<T>> nodes = new List<QuadNode<T>>();
        private Quadrant<T>[] children;

        public Quadrant(Rect bounds)
        {
            this.bounds = bounds;
        }

        /// <summary>
        /// Returns the square that took the node.
        /// </summary>
        public Quadrant<T> Insert(T node, Rect nodeBounds)
        {
            double halfWidth = bounds.Width / 2;
            double halfHeight = bounds.Height / 2;
            if (halfWidth >= MinSize && halfHeight >= MinSize)
            {
                if (children == null)
                {
                    children = new[]
                    {
                        new Quadrant<T>(new Rect(bounds.X, bounds.Y, halfWidth, halfHeight)),
                        new Quadrant<T>(new Rect(bounds.X + halfWidth, bounds.Y, halfWidth, halfHeight)),
                        new Quadrant<T>(new Rect(bounds.X, bounds.Y + halfHeight, halfWidth, halfHeight)),
                        new Quadrant<T>(new Rect(bounds.X + halfWidth, bounds.Y + halfHeight, halfWidth, halfHeight)),
                    };
                }

                foreach (var child in children)
                {
                    if (child.bounds.Contains(nodeBounds))
                    {
                        return child.Insert(node, nodeBounds);
                    }
                }
            }

            nodes.Add(new QuadNode<T>(node, nodeBounds));
            return this;
        }

        public bool RemoveNode(T node)
        {
            return nodes.RemoveAll(x => ReferenceEquals(x.Node, node)) > 0;
        }

        /// <summary>
        /// Adds the nodes whose bounds meet the rectangle, or with isContain those whose bounds hold
        /// it whole.
        /// </summary>
        public void GetIntersectingNodes(List<QuadNode<T>> result, Rect searchBounds, bool isContain)
        {
            foreach (var node in nodes)
            {
                if (isContain ? node.Bounds.Contains(searchBounds) : node.Bounds.IntersectsWith(searchBounds))
                {
                    result.Add(node);
                }
            }

            if (children != null)
            {
                foreach (var child in children)
                {
                    if (child.bounds.IntersectsWith(searchBounds))
                    {
                        child.GetIntersectingNodes(result, searchBounds, isContain);
                    }
                }
            }
        }
    }
}
