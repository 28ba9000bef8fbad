// Small replacement of the drag-and-drop library that CommonUI's device allocation view models
// were written against (IDragSource, IDropTarget, IDragInfo, IDropInfo): the interfaces with the
// members CommonUI calls, and an attached behaviour that drives them. An ItemsControl marked
// IsDragSource starts a drag with the item under the mouse when its DragHandler allows it; an
// element marked IsDropTarget hands DragOver and Drop to its DropHandler.
using System;
using System.Windows;
using System.Windows.Input;

namespace DragDropLibrary
{
    public interface IDragInfo
    {
        object Data { get; }
    }

    public interface IDropInfo
    {
        object Data { get; }

        object TargetItem { get; }

        DragDropEffects Effects { get; set; }
    }

    public interface IDragSource
    {
        bool CanStartDrag(IDragInfo dragInfo);

        void StartDrag(IDragInfo dragInfo);

        void Dropped(IDropInfo dropInfo);

        void DragDropOperationFinished(DragDropEffects operationResult, IDragInfo dragInfo);

        void DragCancelled();

        bool TryCatchOccurredException(Exception exception);
    }

    public interface IDropTarget
    {
        void DragOver(IDropInfo dropInfo);

        void Drop(IDropInfo dropInfo);
    }

    public class DragInfo : IDragInfo
    {
        public DragInfo(object data)
        {
            Data = data;
        }

        public object Data { get; }
    }

    public class DropInfo : IDropInfo
    {
        public DropInfo(object data, object targetItem)
        {
            Data = data;
            TargetItem = targetItem;
        }

        public object Data { get; }

        public object TargetItem { get; }

        public DragDropEffects Effects { get; set; } = DragDropEffects.None;
    }

    public static class DragDrop
    {
        public static readonly DependencyProperty IsDragSourceProperty =
            DependencyProperty.RegisterAttached("IsDragSource", typeof(bool), typeof(DragDrop), new PropertyMetadata(false, OnIsDragSourceChanged));

        public static readonly DependencyProperty IsDropTargetProperty =
            DependencyProperty.RegisterAttached("IsDropTarget", typeof(bool), typeof(DragDrop), new PropertyMetadata(false, OnIsDropTargetChanged));

        public static readonly DependencyProperty DragHandlerProperty =
            DependencyProperty.RegisterAttached("DragHandler", typeof(IDragSource), typeof(DragDrop));

        public static readonly DependencyProperty DropHandlerProperty =
            DependencyProperty.RegisterAttached("DropHandler", typeof(IDropTarget), typeof(DragDrop));

        private static Point? dragStart;

        public static bool GetIsDragSource(DependencyObject d) => (bool)d.GetValue(IsDragSourceProperty);
        public static void SetIsDragSource(DependencyObject d, bool value) => d.SetValue(IsDragSourceProperty, value);
        public static bool GetIsDropTarget(DependencyObject d) => (bool)d.GetValue(IsDropTargetProperty);
        public static void SetIsDropTarget(DependencyObject d, bool value) => d.SetValue(IsDropTargetProperty, value);
        public static IDragSource GetDragHandler(DependencyObject d) => (IDragSource)d.GetValue(DragHandlerProperty);
        public static void SetDragHandler(DependencyObject d, IDragSource value) => d.SetValue(DragHandlerProperty, value);
        public static IDropTarget GetDropHandler(DependencyObject d) => (IDropTarget)d.GetValue(DropHandlerProperty);
        public static void SetDropHandler(DependencyObject d, IDropTarget value) => d.SetValue(DropHandlerProperty, value);

        private static void OnIsDragSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is UIElement element)
            {
                element.PreviewMouseLeftButtonDown -= Source_PreviewMouseLeftButtonDown;
                element.PreviewMouseMove -= Source_PreviewMouseMove;
                if ((bool)e.NewValue)
                {
                    element.PreviewMouseLeftButtonDown += Source_PreviewMouseLeftButtonDown;
                    element.PreviewMouseMove += Source_PreviewMouseMove;
                }
            }
        }

        private static void OnIsDropTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is UIElement element)
            {
                element.AllowDrop = (bool)e.NewValue;
                element.DragOver -= Target_DragOver;
                element.Drop -= Target_Drop;
                if ((bool)e.NewValue)
                {
                    element.DragOver += Target_DragOver;
                    element.Drop += Target_Drop;
                }
            }
        }

        private static void Source_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            dragStart = e.GetPosition((IInputElement)sender);
        }

        private static void Source_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            var source = (DependencyObject)sender;
            if (e.LeftButton != MouseButtonState.Pressed || dragStart == null)
            {
                return;
            }

            Vector moved = e.GetPosition((IInputElement)sender) - dragStart.Value;
            if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
            {
                return;
            }

            dragStart = null;
            object data = ItemUnder(source, e.OriginalSource as DependencyObject);
            // With neither a DragHandler nor a data context that implements IDragSource, no drag
            // starts here; the library falls back to its default drag handler instead.
            IDragSource handler = GetDragHandler(source) ?? (source as FrameworkElement)?.DataContext as IDragSource;
            var dragInfo = new DragInfo(data);
            if (data == null || handler == null || !handler.CanStartDrag(dragInfo))
            {
                return;
            }

            try
            {
                handler.StartDrag(dragInfo);
                DragDropEffects result = System.Windows.DragDrop.DoDragDrop(source, new DataObject(typeof(IDragInfo), dragInfo), DragDropEffects.Copy | DragDropEffects.Move);
                if (result == DragDropEffects.None)
                {
                    handler.DragCancelled();
                }

                handler.DragDropOperationFinished(result, dragInfo);
            }
            catch (Exception ex) when (handler.TryCatchOccurredException(ex))
            {
            }
        }

        private static void Target_DragOver(object sender, DragEventArgs e)
        {
            DropInfo dropInfo = CreateDropInfo(sender, e);
            if (dropInfo != null)
            {
                DropHandlerOf(sender).DragOver(dropInfo);
                e.Effects = dropInfo.Effects;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }

            e.Handled = true;
        }

        private static void Target_Drop(object sender, DragEventArgs e)
        {
            DropInfo dropInfo = CreateDropInfo(sender, e);
            if (dropInfo != null)
            {
                // Only the drop handler hears of the drop; the drag source's Dropped is never
                // called here, unlike the library, which calls it after Drop.
                DropHandlerOf(sender).Drop(dropInfo);
                e.Effects = dropInfo.Effects;
            }

            e.Handled = true;
        }

        private static IDropTarget DropHandlerOf(object target)
        {
            var element = (DependencyObject)target;
            return GetDropHandler(element) ?? (element as FrameworkElement)?.DataContext as IDropTarget;
        }

        private static DropInfo CreateDropInfo(object sender, DragEventArgs e)
        {
            if (DropHandlerOf(sender) == null || !(e.Data.GetData(typeof(IDragInfo)) is IDragInfo dragInfo))
            {
                return null;
            }

            return new DropInfo(dragInfo.Data, ItemUnder((DependencyObject)sender, e.OriginalSource as DependencyObject));
        }

        /// <summary>
        /// The data item under the mouse: the data context of the element hit, when it is not the
        /// host's own (the area around the items), else null.
        /// </summary>
        private static object ItemUnder(DependencyObject host, DependencyObject hit)
        {
            object item = (hit as FrameworkElement)?.DataContext ?? (hit as FrameworkContentElement)?.DataContext;
            return item == (host as FrameworkElement)?.DataContext ? null : item;
        }
    }
}
