/*
 * Mirrors an item collection of IFVLazyObject nodes on the canvas. Add and Remove changes are
 * applied node by node, while any other change, or a new ItemsSource, reloads everything. AddNode
 * and RemoveNode keep three things in step: the nodes list, the quad tree, and, for FVNodeBaseVM
 * nodes, the view among Children. The tree files each node under the Bound it had when inserted
 * and is not told of moves, so ReIndexQuadTreeNode must run after nodes move for area lookups and
 * view positions to be current.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CommonUI.Containers;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.ViewModels;

namespace CommonUI.Controls
{
    /// <summary>
    /// The flow view canvas. It shows the views of the nodes of ItemsSource (CanvasModel.Nodes) as
    /// its own children at the nodes' positions, creating each view when its node arrives, and keeps
    /// the nodes in a quad tree by their bounds for area lookups.
    /// </summary>
    public class CustomCanvas : Canvas
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable), typeof(CustomCanvas),
                new PropertyMetadata(null, OnItemsSourceChanged));

        private readonly List<IFVLazyObject> nodes = new List<IFVLazyObject>();
        private QuadTree<IFVLazyObject> quadTree = new QuadTree<IFVLazyObject>();

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// Channels and groups whose bounds meet the rectangle (canvas coordinates).
        /// </summary>
        public IEnumerable<IFVLazyObject> GetChannelGroupIntersecting(Rect rect)
        {
            return quadTree.GetNodesInside(rect).Where(x => x.Model.IsChannel() || x.Model.IsGroup());
        }

        /// <summary>
        /// Rebuilds the quad tree and the view positions after nodes have moved.
        /// </summary>
        public void ReIndexQuadTreeNode()
        {
            // A fresh tree is needed because the entries of the old one still carry each node's
            // Bound from when it was inserted.
            quadTree = new QuadTree<IFVLazyObject>();
            foreach (var node in nodes)
            {
                quadTree.Insert(node, node.Bound);
                Place(node);
            }
        }

        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var canvas = (CustomCanvas)d;
            if (e.OldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= canvas.ItemsSource_CollectionChanged;
            }

            if (e.NewValue is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += canvas.ItemsSource_CollectionChanged;
            }

            // Reload runs even when the new value is not observable, so a plain list or null is
            // still shown once, just not kept in step afterwards.
            canvas.Reload();
        }

        private void ItemsSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (IFVLazyObject node in e.NewItems)
                    {
                        AddNode(node);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (IFVLazyObject node in e.OldItems)
                    {
                        RemoveNode(node);
                    }
                    break;
                // Reset, Replace and Move land here; a Reset carries no OldItems, so only a full
                // reload can tell what went away.
                default:
                    Reload();
                    break;
            }
        }

        private void Reload()
        {
            // Copied with ToList because RemoveNode takes each node out of nodes, and changing a
            // List while enumerating it throws.
            foreach (var node in nodes.ToList())
            {
                RemoveNode(node);
            }

            if (ItemsSource != null)
            {
                foreach (IFVLazyObject node in ItemsSource)
                {
                    AddNode(node);
                }
            }
        }

        private void AddNode(IFVLazyObject node)
        {
            nodes.Add(node);
            quadTree.Insert(node, node.Bound);
            if (node is FVNodeBaseVM nodeVM)
            {
                nodeVM.CreateVisual();
                // A UIElement can have only one visual parent, so a view that already has one is
                // not added again; Place still sets its position.
                if (nodeVM.View.Parent == null)
                {
                    Children.Add(nodeVM.View);
                }
            }

            Place(node);
        }

        private void RemoveNode(IFVLazyObject node)
        {
            nodes.Remove(node);
            quadTree.Remove(node);
            if (node is FVNodeBaseVM nodeVM && nodeVM.View != null)
            {
                Children.Remove(nodeVM.View);
            }
        }

        /// <summary>
        /// Positions come from Model.X and Model.Y, not from Bound, so the view follows the model
        /// even while the quad tree entry is stale.
        /// </summary>
        private static void Place(IFVLazyObject node)
        {
            if (node is FVNodeBaseVM nodeVM && nodeVM.View != null)
            {
                SetLeft(nodeVM.View, nodeVM.Model.X);
                SetTop(nodeVM.View, nodeVM.Model.Y);
            }
        }
    }
}
