/*
 * Lets the user drag selected resources out of a list box. A left-button press records the pointer
 * position. A later call to the drag command starts a drag once the pointer has moved past the
 * system drag distance. During the drag, the cursor is set from the effect reported. The
 * constructor also creates a ResourceBarModel set up for the normal use context.
 */
using CommonUI.Comparers;
using CommonUI.Helpers;
using CommonUI.Models;

using DataModels.Interfaces;

using CommonUI.Enumerations;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Collections;
using Common;

using ViewModelSupport;

namespace CommonUI.ViewModels
{
    public class ResourceBarVM : ViewModelBase
    {
        public ResourceBarModel Model { get; }

        public ResourceBarVM()
        {
            Model = new ResourceBarModel();
            Model.SetResourceBarModelProject(EUseContext.Normal);
        }

        /// <summary>
        /// _isDragging stays true for the whole blocking DoDragDrop call, and _startPoint is the
        /// press position the drag threshold is measured from.
        /// </summary>
        private bool _isDragging = false;
        private Point _startPoint;

        private ICommand _previewMouseLeftButtonDownCommand;
        public ICommand PreviewMouseLeftButtonDownCommand
        {
            get
            {
                if (_previewMouseLeftButtonDownCommand == null)
                {
                    _previewMouseLeftButtonDownCommand = new RelayCommand((param) =>
                    {
                        PreviewMouseLeftButtonDownEvent();
                    });
                }

                return _previewMouseLeftButtonDownCommand;
            }
        }

        private ICommand _dragDropCommand;

        public ICommand DrapDropItemsCommand
        {
            get
            {
                if (_dragDropCommand == null)
                {
                    _dragDropCommand = new RelayCommand((param) =>
                    {
                        DragDropListResourceItemsEvent(param as ListBox);
                    });
                }

                return _dragDropCommand;
            }
        }

        private ICommand _giveFeedbackCommand;
        public ICommand GiveFeedbackEvent
        {
            get
            {
                if (_giveFeedbackCommand == null)
                {
                    _giveFeedbackCommand = new RelayCommand((param) =>
                    {
                        GiveFeedback(param as GiveFeedbackEventArgs);
                    });
                }

                return _giveFeedbackCommand;
            }
        }

        private bool IsDraggingDetected()
        {
            // Both points come from Mouse.GetPosition(null), so they share one reference. With a
            // minimum horizontal distance of 4, moving 5 right starts a drag, while moving 3 right
            // and 3 down does not.
            Point pos = Mouse.GetPosition(null);
            return Mouse.LeftButton == MouseButtonState.Pressed && !_isDragging
                                        && (Math.Abs(pos.X - _startPoint.X) > SystemParameters.MinimumHorizontalDragDistance
                                           || Math.Abs(pos.Y - _startPoint.Y) > SystemParameters.MinimumVerticalDragDistance);
        }

        private List<IAllocatableResource> GetListSelectedItems(IList list)
        {
            // Cast throws if any selected item is not an IAllocatableResource; ToList copies the
            // selection, so sorting it leaves the ListBox's SelectedItems untouched.
            return list.Cast<IAllocatableResource>().ToList();
        }

        private void DragDropListResourceItemsEvent(ListBox listView)
        {
            if (this.IsDraggingDetected())
            {
                var selectedItems = GetListSelectedItems(listView.SelectedItems);

                if (selectedItems.Count > 0)
                {
                    selectedItems.Sort(new AllocatableResourceSortComparer(EChannelSortBy.Alphanumeric));
                    StartDrag(selectedItems, listView);
                }
            }
        }

        private void StartDrag(IList<IAllocatableResource> list, DependencyObject sender)
        {
            _isDragging = true;
            // A drop target must ask for the "IAllocatableResourceList" format to get the sorted
            // list; both copy and move are offered.
            var allocatableResourceList = new DataObject("IAllocatableResourceList", list);
            // DoDragDrop returns only when the drag ends, so IsDraggingDetected sees _isDragging
            // set until then and reports no new drag.
            DragDrop.DoDragDrop(sender, allocatableResourceList, DragDropEffects.Copy | DragDropEffects.Move);
            _isDragging = false;
        }

        private void GiveFeedback(GiveFeedbackEventArgs e)
        {
            // Effects is matched exactly, so a combined Copy | Move value falls to the default
            // arrow; a pure Copy shows the No cursor and a pure Move the hand.
            switch (e.Effects)
            {
                case DragDropEffects.Copy:
                    Mouse.SetCursor(Cursors.No);
                    break;

                case DragDropEffects.Move:
                    Mouse.SetCursor(Cursors.Hand);
                    break;

                default:
                    Mouse.SetCursor(Cursors.Arrow);
                    break;
            }

            // Turning off default cursors keeps the cursor just set, and marking the event handled
            // stops it from going further.
            e.UseDefaultCursors = false;
            e.Handled = true;
        }

        private void PreviewMouseLeftButtonDownEvent()
        {
            _startPoint = Mouse.GetPosition(null);
        }
    }
}
