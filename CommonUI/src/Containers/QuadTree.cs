/*
 * Spatial index that stores objects with their rectangles and returns those matching a query
 * rectangle. All access goes through one lock. The root quadrant is built lazily on the first
 * Insert from _bounds. _table maps each object to the quadrant that holds it, so Remove goes
 * straight to that quadrant without searching the tree. On an empty tree, Remove returns false and
 * queries return nothing.
 */
using System.Collections.Generic;
using System.Windows;

namespace CommonUI.Containers
{
    public class QuadTree<T> where T : class
    {
        private readonly object _syncLock = new object();
        private Rect _bounds;
        private Quadrant<T> _root;
        private IDictionary<T, Quadrant<T>> _table;

        public QuadTree()
        {

        }

        public bool Remove(T node)
        {
            lock (_syncLock)
            {
                Quadrant<T> owner;

                if (_table != null && _table.TryGetValue(node, out owner))
                {
                    owner.RemoveNode(node);
                    _table.Remove(node);
                    return true;
                }

                return false;
            }
        }

        public void Insert(T node, Rect bounds)
        {
            lock (_syncLock)
            {
                if (_root == null)
                {
                    _root = new Quadrant<T>(_bounds);
                }

                var owner = _root.Insert(node, bounds);

                if (_table == null)
                {
                    _table = new Dictionary<T, Quadrant<T>>();
                }

                // Records the quadrant returned by Insert; Remove relies on this entry to find the
                // object again.
                _table[node] = owner;
            }
        }

        /// <summary>
        /// Lazy iterator: the lock is taken only when enumeration starts, over a list copied under
        /// the lock. The false flag and true flag of the two query methods select modes whose
        /// meaning is decided by Quadrant.GetIntersectingNodes.
        /// </summary>
        public IEnumerable<T> GetNodesInside(Rect bounds)
        {
            foreach (var node in GetNodes(bounds, false))
            {
                yield return node.Node;
            }
        }

        public IEnumerable<T> GetNodesContain(Rect bounds)
        {
            foreach (var node in GetNodes(bounds, true))
            {
                yield return node.Node;
            }
        }

        private IEnumerable<QuadNode<T>> GetNodes(Rect bounds, bool isContain)
        {
            lock (_syncLock)
            {
                // Results are collected into a new list, so callers enumerate a snapshot that
                // later inserts and removals do not change.
                var result = new List<QuadNode<T>>();

                if (_root != null)
                {
                    _root.GetIntersectingNodes(result, bounds, isContain);
                }

                return result;
            }
        }
    }
}
