/*
 * Keeps the flow-view selection in two places that SimplySelect and SimplyDeselect keep in step:
 * each node's own selected flag, set through IFVSelectable.Select, and a SelectionResource
 * dictionary keyed by model ID. Only IFVLazyObject items are recorded in the dictionary. The
 * public Execute methods handle plain, Ctrl and Shift selection. A drag rectangle uses
 * StartAreaSelection, then ExecuteAreaSelection, then FinishAreaSelection. Shift and drag
 * selection both turn a rectangle into a selection through ApplySelectionArea.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using CommonUI.Controls;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.ViewModels;
using Rect = System.Windows.Rect;

namespace CommonUI.BussinessLogic
{
    public class SelectionManager
    {
        private SelectionResource _resource;
        private SelectionHelper _helper;

        public SelectionManager()
        {
            _resource = new SelectionResource();
            _helper = new SelectionHelper();
        }
       
        public void DeselectAll()
        {
            // Only recorded nodes get their flag cleared. A selectable that is not an
            // IFVLazyObject was never recorded, so its flag stays set.
            foreach (var lazyObject in _resource.SelectedNodes.Values)
            {
                if (lazyObject is IFVSelectable)
                {
                    (lazyObject as IFVSelectable).Select(false);
                }
            }

            // The dictionary is cleared after the loop rather than inside it, because removing
            // entries while enumerating Values would throw.
            _resource.SelectedNodes.Clear();
        }

        /// <summary>
        /// Toggles one item and keeps all other selections, and a null item is ignored. A selected
        /// item is deselected; otherwise the item is selected and becomes the anchor if none exists
        /// yet.
        /// </summary>
        public void PreExecuteCtrl_Select_Deselect(IFVSelectable selectableItem)
        {
            if (selectableItem != null)
            {
                if (selectableItem.IsSelected)
                {
                    ExecuteCtrlDeselect(selectableItem);
                }
                else
                {
                    ExecuteCtrlSelect(selectableItem); 
                }
            }
        }

        /// <summary>
        /// Only a group is acted on: each of its members is deselected while the group stays
        /// selected. Any other item is ignored.
        /// </summary>
        public void ExecuteSelectSecondTimes(IFVSelectable selectableItem)
        {
            if (selectableItem is FVLazyGroupVM group)
            {
                foreach (FVNodeBaseVM item in group.Members)
                {
                    SimplyDeselect(item);
                }
            }
        }

        /// <summary>
        /// Replaces the whole selection with this item. For a member channel, its owning group is
        /// selected first, so both end up selected. The item becomes the anchor, and one that is
        /// null or not an IFVLazyObject clears the anchor.
        /// </summary>
        public void ExecuteDeselectAllAndSelectTheNewAction(IFVSelectable selectableItem)
        {
            DeselectAll();

            if (selectableItem is FVLazyMemberChannelVM memberChannel)
            {
                SimplySelect(memberChannel.Owner);
            }
            
            _resource.FirstSelectedObject = selectableItem as IFVLazyObject;
            
            SimplySelect(selectableItem);
        }

        /// <summary>
        /// Selects everything in the rectangle spanning the anchor and the clicked item; with no
        /// anchor, the clicked item becomes the anchor. Example: an anchor bound (0,0,100,50) and
        /// an item bound (300,200,100,50) give the area (0,0,400,250). The old selection is dropped
        /// first, but the anchor reference itself is kept.
        /// </summary>
        public void ExecuteShiftSelect(IFVSelectable selectableItem, CustomCanvas parentCanvas)
        {
            if (selectableItem != null && parentCanvas != null)
            {
                if (selectableItem is IFVLazyObject lazyItem)
                {
                    RefineTheFirstSelectedObject(lazyItem);

                    if (_resource.FirstSelectedObject != null)
                    {
                        var rectArea = RefineShiftSelectionEndingItem(lazyItem).Bound;
                        
                        // rectArea is a local copy of the Rect struct, so Union does not change
                        // the item's own Bound.
                        rectArea.Union(_resource.FirstSelectedObject.Bound);

                        DeselectAll();

                        ApplySelectionArea(rectArea, parentCanvas);
                    }
                }
            }
        }

        /// <summary>
        /// The default NA returns only nodes that are not tags, and All returns every selected
        /// node. The results are live views of the dictionary, so changing the selection while
        /// enumerating one can throw.
        /// </summary>
        public IEnumerable<IFVLazyObject> GetSelectedNodes(ConnectorPosition connectorPosition = ConnectorPosition.NA)
        {
            switch (connectorPosition)
            {
                case ConnectorPosition.InputTag:
                    return GetSelectedInputTags();
                case ConnectorPosition.OutputTag:
                    return GetSelectedOutputTags();
                case ConnectorPosition.All:
                    return _resource.SelectedNodes.Values;
                default:
                    return GetSelectedNodesWithoutTag();
            }
        }

        internal IEnumerable<IFVLazyObject> GetSelectedInputTags()
        {
            return _resource.SelectedNodes.Values.Where(tag => tag.Model.IsInputTagAndInputGroupTag());
        }
        internal IEnumerable<IFVLazyObject> GetSelectedOutputTags()
        {
            return _resource.SelectedNodes.Values.Where(tag => tag.Model.IsOutputTag());
        }
        private IEnumerable<IFVLazyObject> GetSelectedNodesWithoutTag()
        {
            return _resource.SelectedNodes.Values.Where(node => !node.Model.IsTag());
        }

        /// <summary>
        /// Records the drag origin in the canvas's coordinates. ExecuteAreaSelection measures the
        /// rectangle from this point.
        /// </summary>
        public void StartAreaSelection(CustomCanvas customCanvas)
        {
            _resource.OriginalMousePointOnCanvas =
                Mouse.GetPosition(customCanvas);
            _resource.CurrentMousePointOnCanvas =
                Mouse.GetPosition(customCanvas);
        }

        /// <summary>
        /// Finds the overlay canvas named dragRectCanvas inside the canvas that contains
        /// customCanvas, and the border inside that overlay. InitDragRect sizes the border from the
        /// origin and the current mouse point, and the rectangle is then applied as a selection on
        /// every call.
        /// </summary>
        public void ExecuteAreaSelection(CustomCanvas customCanvas)
        {
            var viewportCanvas = customCanvas?.Parent as System.Windows.Controls.Canvas;
            var areaSelectionCanvas = GetControlChildByName(viewportCanvas, "dragRectCanvas") as System.Windows.Controls.Canvas;
            var dragRectBorder = GetControlChildByName(areaSelectionCanvas, "dragRectBorder") as System.Windows.Controls.Border;

            _resource.CurrentMousePointOnCanvas = Mouse.GetPosition(customCanvas);
            _helper.InitDragRect(areaSelectionCanvas, dragRectBorder, _resource.OriginalMousePointOnCanvas, _resource.CurrentMousePointOnCanvas);
            ApplyDragSelectionAreaRect(customCanvas, areaSelectionCanvas, dragRectBorder);
        }

        public void FinishAreaSelection(CustomCanvas customCanvas)
        {
            _resource.OriginalMousePointOnCanvas = new Point();
            _resource.OriginalMousePointOnCanvas = new Point();

            var viewportCanvas = customCanvas?.Parent as System.Windows.Controls.Canvas;
            var areaSelectionCanvas = GetControlChildByName(viewportCanvas, "dragRectCanvas") as System.Windows.Controls.Canvas;
            var dragRectBorder = GetControlChildByName(areaSelectionCanvas, "dragRectBorder") as System.Windows.Controls.Border;
            
            ApplyDragSelectionAreaRect(customCanvas, areaSelectionCanvas, dragRectBorder);
            _helper.FadeOutDragSelectionArea(areaSelectionCanvas, dragRectBorder);
        }

        private bool ApplyDragSelectionAreaRect(CustomCanvas customCanvas, System.Windows.Controls.Canvas areaSelectionCanvas, System.Windows.Controls.Border dragRectBorder)
        {
            if (areaSelectionCanvas.IsVisible)
            {
                var l = System.Windows.Controls.Canvas.GetLeft(dragRectBorder);
                var t = System.Windows.Controls.Canvas.GetTop(dragRectBorder);
                var w = dragRectBorder.Width;
                var h = dragRectBorder.Height;
                var r = new Rect(l, t, w, h);

                ApplySelectionArea(r, customCanvas);

                return true;
            }
            
            return false;
        }

        private FrameworkElement GetControlChildByName(System.Windows.Controls.Panel obj, string name)
        {
            if (obj == null)
            {
                return null;
            }
            else
            {
                return obj.Children.OfType<FrameworkElement>().FirstOrDefault(f => f.Name == name);
            }
        }

        /// <summary>
        /// Only nodes returned by GetChannelGroupIntersecting are checked. A node is selected when
        /// the part of it inside r is at least half its width and half its height; otherwise it is
        /// deselected, and selected nodes that pass are left as they are. Example: a node 100 by 40
        /// at (0,0) and r = (60,0,200,200) overlap by 40 by 40, which is under 50 wide, so the node
        /// is deselected.
        /// </summary>
        private void ApplySelectionArea(Rect r, CustomCanvas parentCanvas)
        {
            var allZonesOnCanvas = parentCanvas.GetChannelGroupIntersecting(r);
            var applicableSelectionRect = new List<IFVSelectable>();

            foreach (FVNodeBaseVM zone in allZonesOnCanvas)
            {
                var itemX = zone.Model.X;
                var itemY = zone.Model.Y;
                var itemW = zone.Bound.Width;
                var itemH = zone.Bound.Height;
                var itemRect = new System.Windows.Rect(itemX, itemY, itemW, itemH);
                
                itemRect.Intersect(r);
                
                if (itemRect.Width >= zone.Bound.Width / 2 && itemRect.Height >= zone.Bound.Height / 2)
                {
                    if (!zone.IsSelected)
                    {
                        applicableSelectionRect.Add(zone);
                    }
                }
                else
                {
                    SimplyDeselect(zone);
                }
            }

            var filteredBatchSelection = FilterAreaSelectableItems(applicableSelectionRect);

            BatchSelect(filteredBatchSelection);
        }

        private IEnumerable<IFVSelectable> FilterAreaSelectableItems(IEnumerable<IFVSelectable> fvItems)
        {
            return fvItems;
        }

        private IFVLazyObject RefineShiftSelectionEndingItem(IFVLazyObject endingItem)
        {
            return endingItem;
        }

        /// <summary>
        /// Sets the anchor only when none exists. DeselectAll does not reset it; only
        /// ExecuteDeselectAllAndSelectTheNewAction replaces it.
        /// </summary>
        private void RefineTheFirstSelectedObject(IFVLazyObject candidateItem)
        {
            if (_resource.FirstSelectedObject == null && candidateItem != null)
            {
                _resource.FirstSelectedObject = candidateItem;
            }
        }

        private void ExecuteCtrlDeselect(IFVSelectable iflowItem)
        {
            SimplyDeselect(iflowItem);
        }

        private void ExecuteCtrlSelect(IFVSelectable iflowItem)
        {
            RefineTheFirstSelectedObject(iflowItem as IFVLazyObject);

            SimplySelect(iflowItem);
        }

        /// <summary>
        /// Sets the item's flag and records an IFVLazyObject under its model's FVID, so selecting
        /// an item twice leaves one entry.
        /// </summary>
        private void SimplySelect(IFVSelectable obj)
        {
            if (obj != null)
            {
                obj.Select(true);

                if (obj is IFVLazyObject)
                {
                    _resource.AddToSelectionResource(obj as IFVLazyObject);
                }
            }
        }

        private void SimplyDeselect(IFVSelectable obj)
        {
            if (obj != null)
            {
                obj.Select(false);

                if (obj is IFVLazyObject)
                {
                    _resource.RemoveFromResource(obj as IFVLazyObject);
                }
            }
        }

        private void BatchSelect(IEnumerable<IFVSelectable> fVSelectables)
        {
            if (fVSelectables != null)
            {
                foreach (var fVSelectable in fVSelectables)
                {
                    SimplySelect(fVSelectable);
                }
            }
        }
    }
}
