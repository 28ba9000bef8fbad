/*
 * Turns WPF mouse events from the canvas and its node controls into canvas operations. Each public
 * handler picks an action builder by the type of the control that raised the event (canvas, gating
 * group, channel or group). It asks that builder for the actions of one event kind and runs them
 * in order through ExecuteActions. ExecuteActions sends each action to the selection, gating
 * group, dragging, state and highlight managers of the shared CanvasVM, or edits its model
 * directly for zoom, panning and edge scrolling. Routing, panning, dragging and area selection
 * span several events: a start action sets the canvas state and records what later moves need,
 * move actions update it, and an end action resets that state.
 */
using BusinessModels;
using CommonUI.Containers;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.ViewModels;
using CommonUI.Views;
using DataModels;
using WeldeNor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace CommonUI.BussinessLogic
{
    public class MouseEventHandlerManager
    {
        /// <summary>
        /// Canvas view model set once by the constructor; every action reads its managers and model
        /// through the CanvasVM property.
        /// </summary>
        private CanvasVM _canvasVM;
        public MouseEventHandlerManager(CanvasVM canvasVM)
        {
            _canvasVM = canvasVM;
        }

        private CanvasVM CanvasVM => _canvasVM;

        /// <summary>
        /// The node a route is drawn from, and whether it is the route's source (the route left
        /// its output side) rather than its destination.
        /// </summary>
        private IFVLazyObject _routeStart;
        private bool _isRouteStartSource;

        /// <summary>
        /// The canvas point grabbed when panning started. Panning keeps it under the pointer.
        /// </summary>
        private Point _panningStart;

        #region Selection core
        /// <summary>
        /// Applies click-selection rules by modifier key. Ctrl is tested first, so Ctrl+Shift takes
        /// the Ctrl path. The Shift path leaves e.Handled unset, so the event keeps routing after
        /// it.
        /// </summary>
        private void ProcessSingleClickOnObject(IFVSelectable selectableItem, MouseEventArgs e)
        {
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                CanvasVM.SelectionManager.PreExecuteCtrl_Select_Deselect(selectableItem);
                e.Handled = true;
            }
            else if (Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                if (!selectableItem.IsSelected)
                {
                    if (e.Source is FrameworkElement elem)
                    {
                        // Shift-select acts only when the clicked element sits directly in a
                        // CustomCanvas; otherwise the click changes nothing.
                        if (elem.Parent is Controls.CustomCanvas canvasControl)
                        {
                            CanvasVM.SelectionManager.ExecuteShiftSelect(selectableItem, canvasControl);
                        }
                    }
                }
            }
            else
            {
                // A click on an item that is already selected goes to ExecuteSelectSecondTimes
                // instead of clearing the selection and selecting it anew.
                if (selectableItem.IsSelected)
                {
                    CanvasVM.SelectionManager.ExecuteSelectSecondTimes(selectableItem);
                }
                else
                {
                    CanvasVM.SelectionManager.ExecuteDeselectAllAndSelectTheNewAction(selectableItem);
                }
                e.Handled = true;
            }
        }

        #endregion

        /// <summary>
        /// Finds the canvas for an event. It returns the source itself when the source is a
        /// CustomCanvas, or the nearest CustomCanvas ancestor when the source is a UserControl. It
        /// returns null for null args or any other source, and most canvas actions below then do
        /// nothing.
        /// </summary>
        private Controls.CustomCanvas FindCustomCanvas(MouseEventArgs mea)
        {
            if (mea != null)
            {
                if (mea.Source is Controls.CustomCanvas)
                {
                    return mea.Source as Controls.CustomCanvas;
                }
                else if (mea.Source is System.Windows.Controls.UserControl)
                {
                    return (mea.Source as System.Windows.Controls.UserControl).FindAncestor<Controls.CustomCanvas>();
                }
            }
            return null;
        }
        /// <summary>
        /// Chooses the action builder by the type of the event source. Any other source gives null,
        /// and the handlers' null-conditional call then yields no actions, so the event is ignored.
        /// </summary>
        private FVMouseEventActionBuilder GetBuilder(MouseEventArgs mea)
        {
            if (mea.Source is Controls.CustomCanvas)
            {
                return new FVCanvasMouseEventActionBuilder(CanvasVM);
            }
            else if (mea.Source is FVGatingGroup)
            {
                return new FVGatingGroupMouseEventActionBuilder(CanvasVM);
            }
            else if (mea.Source is FVChannel)
            {
                return new FVChannelMouseEventActionBuilder(CanvasVM);
            }
            else if (mea.Source is FVGroup)
            {
                return new FVGroupMouseEventActionBuilder(CanvasVM);
            }
            return null;
        }
        /// <summary>
        /// Runs the actions in the order the builder listed them, so later actions in one event see
        /// the state earlier ones set. The canvas is looked up once for the whole list, and a null
        /// list does nothing.
        /// </summary>
        private void ExecuteActions(List<EFVMouseEventAction> actions, MouseEventArgs mea)
        {
            var customCanvas = FindCustomCanvas(mea);
            if (actions == null) return;
            foreach (EFVMouseEventAction action in actions)
            {
                switch (action)
                {
                    #region Generic
                    case EFVMouseEventAction.ProcessSingleClick:
                        if (mea.Source is FrameworkElement elem)
                        {
                            // The element actually hit is read dynamically, so that a member
                            // channel view model under the pointer is selected in place of the
                            // node that raised the event; otherwise the source's own node view
                            // model is used.
                            if (((dynamic)mea.OriginalSource).DataContext is FVLazyMemberChannelVM foundMemberChannel)
                            {
                                ProcessSingleClickOnObject(foundMemberChannel, mea);
                            }
                            else if (elem.DataContext is FVNodeBaseVM elemCtx)
                            {
                                ProcessSingleClickOnObject(elemCtx, mea);
                            }
                        }
                        break;
                    case EFVMouseEventAction.DeselectAllObject:
                        CanvasVM.SelectionManager.DeselectAll();
                        break;
                    #endregion

                    #region Gating Group
                    case EFVMouseEventAction.StartAssigningGatingGroup:
                        if (customCanvas != null)
                        {
                            // The state is set before the manager starts, and the manager gets a
                            // fresh list of the selected node models at that moment.
                            CanvasVM.CanvasStateManager.SetState(Enumerations.EFVRootState.AssigningGatingGroupMember, Enumerations.EFVUnitState.None);
                            CanvasVM.GatingGroupManager.StartAssigningGatingGroupMembers(CanvasVM.SelectionManager.GetSelectedNodes().Select(lazy => lazy.Model).ToList(), customCanvas);
                        }
                        break;
                    case EFVMouseEventAction.OnAssigningGatingGroup:
                        if (customCanvas != null)
                        {
                            // The pointer position is taken relative to the canvas, the same space
                            // the assignment started in.
                            CanvasVM.GatingGroupManager.OnAssigningGatingGroupMember(Mouse.GetPosition(customCanvas));
                        }
                        break;
                    case EFVMouseEventAction.CheckGatingGroupMemberAssigningCondition:
                        if (customCanvas != null)
                        {
                            CanvasVM.GatingGroupManager.CheckMemberAssigning(CanvasVM.SelectionManager.GetSelectedNodes().Select(lazy => lazy.Model).ToList(), mea);
                        }
                        break;
                    case EFVMouseEventAction.EndAssigningGatingGroup:
                        if (customCanvas != null)
                        {
                            // A release over a gating group assigns the members to that group's
                            // RoomLocationID; a release anywhere else passes null. In both cases
                            // the assigning state is reset afterwards.
                            if (!(mea.Source is FVGatingGroup gatingGroup))
                            {
                                CanvasVM.GatingGroupManager.EndAssigningGatingGroupMembers(null);
                            }
                            else
                            {
                                // Requires the gating group control's DataContext to be an
                                // FVLazyGatingGroupVM, or the cast throws InvalidCastException.
                                var gatingGroupCtx = (FVLazyGatingGroupVM)gatingGroup.DataContext;
                                CanvasVM.GatingGroupManager.EndAssigningGatingGroupMembers(gatingGroupCtx.Model.RoomLocationID);
                            }
                            CanvasVM.CanvasStateManager.ResetFromState(Enumerations.EFVRootState.AssigningGatingGroupMember);
                        }
                        break;
                    case EFVMouseEventAction.AutoAssignMicToGatingGroup:
                        if (mea.Source is FVChannel channel)
                        {
                            // Requires the channel control's DataContext to be an FVLazyChannelVM;
                            // this action needs no canvas.
                            var channelCtx = (FVLazyChannelVM)channel.DataContext;
                            CanvasVM.GatingGroupManager.AutoAssignMicToGatingGroup(channelCtx);
                        }
                        break;
                    #endregion

                    #region AreaSelection
                    case EFVMouseEventAction.StartAreaSelection:
                        if (customCanvas != null)
                        {
                            // Entering the AreaSelection state comes before the selection manager
                            // starts, and finishing comes before the reset, so the manager works
                            // while the state is still set.
                            CanvasVM.CanvasStateManager.SetState(Enumerations.EFVRootState.AreaSelection, Enumerations.EFVUnitState.None);
                            CanvasVM.SelectionManager.StartAreaSelection(customCanvas);
                        }
                        break;
                    case EFVMouseEventAction.FinishAreaSelection:
                        if (customCanvas != null)
                        {
                            CanvasVM.SelectionManager.FinishAreaSelection(customCanvas);
                            CanvasVM.CanvasStateManager.ResetFromState(Enumerations.EFVRootState.AreaSelection);
                        }
                        break;
                    case EFVMouseEventAction.OnAreaSelection:
                        if (customCanvas != null)
                        {
                            CanvasVM.SelectionManager.ExecuteAreaSelection(customCanvas);
                        }
                        break;
                    #endregion

                    #region Dragging
                    case EFVMouseEventAction.StartMovingObject:
                        if (customCanvas != null)
                        {
                            if (mea.Source is FrameworkElement frameworkElement)
                            {
                                // The dragged object is the source element's DataContext, which
                                // must implement IFVLazyObject.
                                var movingContext = (IFVLazyObject)frameworkElement.DataContext;
                                CanvasVM.CanvasStateManager.SetState(Enumerations.EFVRootState.DraggingObject, Enumerations.EFVUnitState.None);
                                CanvasVM.DraggingManager.StartMoving(CanvasVM, movingContext, Mouse.GetPosition(customCanvas));
                                // The canvas captures the mouse so that move and release events
                                // keep reaching it after the pointer leaves the dragged node.
                                customCanvas.CaptureMouse();
                            }
                        }
                        break;
                    case EFVMouseEventAction.EndMovingObject:
                        // EndMoving is given null here, whatever the event source was.
                        CanvasVM.DraggingManager.EndMoving(null);
                        CanvasVM.CanvasStateManager.ResetFromState(Enumerations.EFVRootState.DraggingObject);
                        customCanvas.ReIndexQuadTreeNode();
                        break;
                    case EFVMouseEventAction.OnMovingObject:
                        if (customCanvas != null)
                        {
                            // The current zoom ratio is passed along with the canvas position of
                            // the pointer.
                            CanvasVM.DraggingManager.DoMoving(CanvasVM, Mouse.GetPosition(customCanvas), CanvasVM.Model.Ratio);
                        }
                        break;
                    #endregion

                    #region Zoom, Panning
                    case EFVMouseEventAction.ZoomWithMouseWheel:
                        if (mea is MouseWheelEventArgs wheel)
                        {
                            // Only the sign of Delta counts, and the pointer position plays no
                            // part. From a ratio of 1.0, one step up gives 1.1 and one step down
                            // gives about 0.909. The result is clamped to the range from
                            // Canvas_MinScale to Canvas_MaxScale, so with a maximum of 2 a ratio
                            // of 1.95 stops at 2 instead of 2.145.
                            CanvasVM.Model.Ratio = Math.Min(CanvasVM.Model.Canvas_MaxScale, Math.Max(CanvasVM.Model.Canvas_MinScale, CanvasVM.Model.Ratio * (wheel.Delta > 0 ? 1.1 : 1 / 1.1)));
                        }
                        break;
                    case EFVMouseEventAction.StartPanning:
                        if (customCanvas != null)
                        {
                            CanvasVM.CanvasStateManager.SetState(Enumerations.EFVRootState.Panning, Enumerations.EFVUnitState.Panning);
                            // Stores the grab point in canvas coordinates, which OnPanning
                            // compares against.
                            _panningStart = Mouse.GetPosition(customCanvas);
                        }
                        break;
                    case EFVMouseEventAction.OnPanning:
                        if (customCanvas != null)
                        {
                            // The content follows the pointer, which brings the grabbed point back
                            // under it.
                            var panned = Mouse.GetPosition(customCanvas) - _panningStart;
                            // Example: grabbed at (100, 50) and now at (130, 40), panned is (30,
                            // -10), so ContentOffsetX drops by 30 and ContentOffsetY rises by 10.
                            CanvasVM.Model.ContentOffsetX -= panned.X;
                            CanvasVM.Model.ContentOffsetY -= panned.Y;
                        }
                        break;
                    case EFVMouseEventAction.EndPanning:
                        CanvasVM.CanvasStateManager.ResetFromState(Enumerations.EFVRootState.Panning);
                        break;
                    // Both variants share the same edge check.
                    case EFVMouseEventAction.EnsureMovingContentOffset_Normal:
                    case EFVMouseEventAction.EnsureMovingContentOffset_DirectionalPad:
                        if (customCanvas != null)
                        {
                            EnsureContentOffset(Mouse.GetPosition(customCanvas));
                        }
                        break;
                    case EFVMouseEventAction.UpdateObjectProperties:
                        UpdateObjectProperties();
                        break;
                    #endregion

                    #region Routing
                    case EFVMouseEventAction.StartRouting_ConnectorPos_Left:
                    case EFVMouseEventAction.StartRouting_ConnectorPos_Right:
                    case EFVMouseEventAction.StartRouting_ConnectorPos_Tag:
                        if (customCanvas != null && mea.Source is FrameworkElement { DataContext: IFVLazyObject routeStart })
                        {
                            // The output connector and the output tag start at the source; the
                            // input connector and the mic reference at the destination.
                            _routeStart = routeStart;
                            // Example: the Left connector makes the node the destination, and the
                            // Right connector makes it the source. On the Tag connector the node
                            // is the source only when the element actually hit carries the
                            // output-reference tag.
                            _isRouteStartSource = action == EFVMouseEventAction.StartRouting_ConnectorPos_Right || (mea.OriginalSource as FrameworkElement)?.Tag as string == "Channel_Border_OutputRef";
                            // The state starts as InvalidRouting and changes only when a check
                            // action runs over a node.
                            CanvasVM.CanvasStateManager.SetState(Enumerations.EFVRootState.Routing, Enumerations.EFVUnitState.InvalidRouting);
                            // SubTree capture sends the moves and the release to the canvas or to
                            // the node under the pointer, so a node can be checked and ended on.
                            Mouse.Capture(customCanvas, CaptureMode.SubTree);
                        }
                        break;
                    case EFVMouseEventAction.OnRouting:
                        // Over a node the route condition check sets the state.
                        if (mea.Source is Controls.CustomCanvas)
                        {
                            CanvasVM.CanvasStateManager.SetState(Enumerations.EFVUnitState.InvalidRouting);
                        }
                        break;
                    case EFVMouseEventAction.CheckRouteCondition_ConnectorPos_Left:
                    case EFVMouseEventAction.CheckRouteCondition_ConnectorPos_Right:
                    case EFVMouseEventAction.CheckRouteCondition_ConnectorPos_Tag:
                    case EFVMouseEventAction.CheckRouteCondition_ConnectorPos_NA:
                        // Another node is a target on its body, or on the side that fits the start:
                        // the input side when the route leaves a source, the output side otherwise.
                        bool isValidRouting = mea.Source is FrameworkElement { DataContext: IFVLazyObject routeTarget } && routeTarget != _routeStart
                            && (action == EFVMouseEventAction.CheckRouteCondition_ConnectorPos_NA || (action == EFVMouseEventAction.CheckRouteCondition_ConnectorPos_Left) == _isRouteStartSource);
                        // Example: a route started from a Right connector is valid over another
                        // node's Left connector or its body, and invalid over its Right connector.
                        // Hovering the start node itself is always invalid.
                        CanvasVM.CanvasStateManager.SetState(isValidRouting ? Enumerations.EFVUnitState.ValidRouting : Enumerations.EFVUnitState.InvalidRouting);
                        break;
                    case EFVMouseEventAction.EndRouting:
                        // Only a release on another node makes the route. Escape, or a release
                        // anywhere else, only ends routing.
                        if (_routeStart != null && mea is MouseButtonEventArgs && mea.Source is FrameworkElement { DataContext: IFVLazyObject routeEnd } && routeEnd != _routeStart)
                        {
                            // Route always receives the source first and the destination second. A
                            // route started on a node's Left connector therefore passes the
                            // released-on node as the source.
                            CanvasVM.Route(_isRouteStartSource ? _routeStart : routeEnd, _isRouteStartSource ? routeEnd : _routeStart);
                        }
                        // Clearing the start means a later EndRouting without a new start can make
                        // no route.
                        _routeStart = null;
                        CanvasVM.CanvasStateManager.ResetFromState(Enumerations.EFVRootState.Routing);
                        // The null-conditional call lets routing end even when no canvas is found
                        // for the event.
                        customCanvas?.ReleaseMouseCapture();
                        break;
                    #endregion

                    #region Highlight
                    case EFVMouseEventAction.RequestHighlight_Channel:
                    case EFVMouseEventAction.RequestHighlight_Tag:
                        // Highlights the node view model under the pointer; a source without an
                        // IFVLazyObject DataContext leaves the highlight as it is.
                        if (mea.Source is FrameworkElement { DataContext: IFVLazyObject hovered })
                        {
                            CanvasVM.Highlight(hovered);
                        }
                        break;
                    case EFVMouseEventAction.StopHighlight_Normal:
                    case EFVMouseEventAction.StopHighlight_Force:
                        // Both stop variants clear the highlight by passing null.
                        CanvasVM.Highlight(null);
                        break;
                    #endregion

                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Scrolls the view a step toward the pointer (canvas coordinates) when it comes within a
        /// margin of the view's edge, so a drag can go on past what is shown.
        /// </summary>
        private void EnsureContentOffset(Point position)
        {
            // Example: with an offset X of 100 and a viewport width of 800, a pointer at X 110
            // (less than 120) moves the offset to 90, and a pointer at 890 (more than 880) moves
            // it to 110. Each call moves at most one step on each axis, and only the left and top
            // are clamped at 0.
            const double margin = 20, step = 10;
            var model = CanvasVM.Model;
            if (position.X < model.ContentOffsetX + margin) model.ContentOffsetX = Math.Max(0, model.ContentOffsetX - step);
            else if (position.X > model.ContentOffsetX + model.ContentViewportWidth - margin) model.ContentOffsetX += step;
            if (position.Y < model.ContentOffsetY + margin) model.ContentOffsetY = Math.Max(0, model.ContentOffsetY - step);
            else if (position.Y > model.ContentOffsetY + model.ContentViewportHeight - margin) model.ContentOffsetY += step;
        }

        /// <summary>
        /// Sends a move within the active config (CMoveAssetCmd) for each selected node whose place
        /// differs from the flow-view dimension the project holds for it, then redraws the lines.
        /// </summary>
        private void UpdateObjectProperties()
        {
            // Only the first stored dimension is compared, after converting it from decimal to
            // double. An empty dimension array also sends a move. A node whose stored object is
            // neither an IChannel nor a CGatingGroup is skipped.
            foreach (var node in CanvasVM.SelectionManager.GetSelectedNodes())
            {
                var stored = CanvasVM.ActiveConfig.GetRoomObject(node.Model.RoomLocationID);
                var dimensions = (stored as IChannel)?.FVDimensions ?? (stored as CGatingGroup)?.FVDimensions;
                var place = node.Model.DataLocation;
                if (dimensions != null && (dimensions.Length == 0 || (double)dimensions[0].X != place.X || (double)dimensions[0].Y != place.Y))
                {
                    // The old and new room location are both the active config's, so the asset
                    // moves only within it.
                    BusinessManager.Manager.SendCommand(new CMoveAssetCmd
                    {
                        AssetRoomLocationID = node.Model.RoomLocationID,
                        OldRoomLocationID = CanvasVM.ActiveConfig.RoomLocationID,
                        NewRoomLocationID = CanvasVM.ActiveConfig.RoomLocationID,
                        FVDimensions = new[] { new CFVDimension { X = (decimal)place.X, Y = (decimal)place.Y } }
                    });
                }
            }
            // Lines are redrawn even when no command was sent.
            CanvasVM.RefreshLines();
        }

        #region Mouse Event
        /// <summary>
        /// Each handler takes an untyped parameter and ignores anything that is not the expected
        /// event args type. The button handlers require MouseButtonEventArgs; the move and wheel
        /// handlers accept any MouseEventArgs.
        /// </summary>
        public void MouseMoveEventHandler(object param)
        {
            if (param is MouseEventArgs mea)
            {
                var actions = GetBuilder(mea)?.GenerateActions(mea, Enumerations.EFVMouseEventType.OnMouseMove);
                if (actions != null)
                {
                    ExecuteActions(actions, mea);
                }
            }
        }
        public void MiddleMouseClickEventHandler(object param)
        {
            if (param is MouseButtonEventArgs mea)
            {
                var actions = GetBuilder(mea)?.GenerateActions(mea, Enumerations.EFVMouseEventType.MiddleClick);
                ExecuteActions(actions, mea);
            }
        }
        public void MiddleMouseWheelEventHandler(object param)
        {
            if (param is MouseEventArgs mea)
            {
                // Wheel events reach this handler as MouseEventArgs, so ZoomWithMouseWheel tests
                // for MouseWheelEventArgs itself.
                var actions = GetBuilder(mea)?.GenerateActions(mea, Enumerations.EFVMouseEventType.MiddleWheel);
                ExecuteActions(actions, mea);
            }
        }
        public void MouseLeftDownEventHandler(object param)
        {
            if (param is MouseButtonEventArgs mea)
            {
                var actions = GetBuilder(mea)?.GenerateActions(mea, Enumerations.EFVMouseEventType.LeftDown);
                ExecuteActions(actions, mea);
            }
        }
        public void MouseLeftUpEventHandler(object param)
        {
            if (param is MouseButtonEventArgs mea)
            {
                var actions = GetBuilder(mea)?.GenerateActions(mea, Enumerations.EFVMouseEventType.LeftUp);
                ExecuteActions(actions, mea);
            }
        }
        public void MouseRightDownEventHandler(object param)
        {
            if (param is MouseButtonEventArgs mea)
            {
                var actions = GetBuilder(mea)?.GenerateActions(mea, Enumerations.EFVMouseEventType.RightDown);
                ExecuteActions(actions, mea);
            }
        }
        public void MouseRightUpEventHandler(object param)
        {
            if (param is MouseButtonEventArgs mea)
            {
                var actions = GetBuilder(mea)?.GenerateActions(mea, Enumerations.EFVMouseEventType.RightUp);
                ExecuteActions(actions, mea);
            }
        }

        #endregion
    }
}
