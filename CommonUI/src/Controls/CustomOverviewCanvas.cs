/*
 * Rebuilds the mini map from scratch on every change. A new ItemsSource rewires the
 * collection-changed handler, and any change to the collection, of whatever kind, clears Children
 * and adds a fresh thumbnail for each node that offers one, at the top-left corner of its Bound.
 * GetTheCanvasFullView reads the same nodes, so the area it reports also covers nodes without
 * thumbnails.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CommonUI.Interfaces;

namespace CommonUI.Controls
{
    /// <summary>
    /// The flow view's mini map content: the thumbnails of the nodes of ItemsSource at their
    /// canvas positions, inside the ZoomAndPanControl MiniMapOwner that scales it.
    /// </summary>
    public class CustomOverviewCanvas : Canvas
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable), typeof(CustomOverviewCanvas),
                new PropertyMetadata(null, OnItemsSourceChanged));

        public static readonly DependencyProperty MiniMapOwnerProperty =
            DependencyProperty.Register(nameof(MiniMapOwner), typeof(ZoomAndPanControl), typeof(CustomOverviewCanvas));

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// The control that zooms the mini map content.
        /// </summary>
        public ZoomAndPanControl MiniMapOwner
        {
            get => (ZoomAndPanControl)GetValue(MiniMapOwnerProperty);
            set => SetValue(MiniMapOwnerProperty, value);
        }

        /// <summary>
        /// The area covered by all nodes, or an empty rectangle at the origin when there are none.
        /// </summary>
        public Rect GetTheCanvasFullView()
        {
            // Materialised to a list so the empty case can be checked before Aggregate, which
            // throws on an empty sequence when given no seed.
            var bounds = Nodes().Select(x => x.Bound).ToList();
            if (bounds.Count == 0)
            {
                // The default Rect is zero-sized at (0,0), unlike Rect.Empty.
                return new Rect();
            }

            // Each step grows the rectangle to cover both: bounds (0,0,10,10) and (20,5,10,10)
            // give (0,0,30,15).
            return bounds.Aggregate(Rect.Union);
        }

        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var canvas = (CustomOverviewCanvas)d;
            if (e.OldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= canvas.ItemsSource_CollectionChanged;
            }

            if (e.NewValue is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += canvas.ItemsSource_CollectionChanged;
            }

            canvas.Reload();
        }

        private void ItemsSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // There is no incremental path here, unlike the main canvas: each Add or Remove
            // recreates every thumbnail.
            Reload();
        }

        private IEnumerable<IFVLazyObject> Nodes()
        {
            // Items that are not IFVLazyObject are skipped, and a null ItemsSource yields nothing
            // rather than throwing.
            return ItemsSource?.OfType<IFVLazyObject>() ?? Enumerable.Empty<IFVLazyObject>();
        }

        private void Reload()
        {
            Children.Clear();
            foreach (var node in Nodes())
            {
                if (node is IFVThumbnail thumbnailOwner)
                {
                    // An element can belong to only one panel, so a thumbnail still held by
                    // another panel is taken out of it before being added here.
                    var thumbnail = thumbnailOwner.CreateThumbnail();
                    if (thumbnail.Parent is Panel oldParent)
                    {
                        oldParent.Children.Remove(thumbnail);
                    }

                    SetLeft(thumbnail, node.Bound.X);
                    SetTop(thumbnail, node.Bound.Y);
                    Children.Add(thumbnail);
                }
            }
        }
    }
}
