/*
 * Turns mouse events whose source is an FVGroup into ordered lists of EFVMouseEventAction values.
 * It chooses them by the Tag of the element actually hit (e.OriginalSource) and by the routing,
 * assigning and none states of CanvasVM.CanvasStateManager. The handlers also set the cursor
 * through CanvasVM.MouseCursorManager, and some end routing by releasing the CustomCanvas capture
 * directly. When the bool of a returned pair is true, GenerateActions in the base class does not
 * append the canvas builder's actions as well. Left down, left up and mouse move have
 * group-specific handling. The right and middle handlers return nothing, so the canvas builder
 * alone decides those events.
 */
using CommonUI.Controls;
using CommonUI.ViewModels;
using CommonUI.Views;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CommonUI.Enumerations;

namespace CommonUI.Helpers
{
    /// <summary>
    /// Handles only events raised by an FVGroup; for any other source each handler returns an empty
    /// list and false, so every action comes from the canvas builder.
    /// </summary>
    public class FVGroupMouseEventActionBuilder : FVMouseEventActionBuilder
    {
        public FVGroupMouseEventActionBuilder(CanvasVM canvasVM) : base(canvasVM)
        {
        }

        /// <summary>
        /// Builds the press actions in three steps: a tag-specific block, then a generic single or
        /// double click step unless a tag case set the skip flag, then one cursor update. The
        /// returned bool is true only when a connector starts routing or the gating-group icon
        /// starts an assignment.
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_LeftDown(MouseEventArgs e)
        {
            bool shouldSkipNextMethod = false;
            bool shouldCaptureMouse = false;
            List<EFVMouseEventAction> actionList = new List<EFVMouseEventAction>();

            if (e != null)
            {
                FVGroup fvGroup = e.Source as FVGroup;
                if (fvGroup != null)
                {
                    var customCanvas = FindCustomCanvas(e);
                    var mouseCursorState = EMouseCursorState.Normal;

                    if (CanvasVM.CanvasStateManager.IsNoneState)
                    {
                        mouseCursorState = EMouseCursorState.MovingCanvasOrItem;
                    }

                    var frameworkElement = e.OriginalSource as FrameworkElement;
                    if (frameworkElement != null)
                    {
                        // Tag is an object, so each case matches only a string tag with exactly
                        // that text; a null or non-string tag goes to default and the press is
                        // treated as a plain click below.
                        switch (frameworkElement.Tag)
                        {
                            // The label adds nothing of its own, but because it leaves the skip
                            // flag false it still gets the click step below.
                            case "Channel_TextBlock_ChannelLabel":
                                break;

                            case "Group_Button_ExpanderDown":
                            case "Group_Button_ExpanderUp":
                                // A press on an expander during routing ends the route and
                                // releases the canvas capture before the click is processed.
                                if (CanvasVM.CanvasStateManager.IsRouting)
                                {
                                    actionList.Add(EFVMouseEventAction.EndRouting);
                                    customCanvas.ReleaseMouseCapture();
                                }

                                // The skip flag stays false here. A single click therefore yields
                                // ProcessSingleClick, UpdateObjectProperties, ProcessSingleClick,
                                // and a double click yields ProcessSingleClick,
                                // UpdateObjectProperties, UpdateObjectProperties, each before any
                                // canvas builder actions.
                                actionList.Add(EFVMouseEventAction.ProcessSingleClick);
                                actionList.Add(EFVMouseEventAction.UpdateObjectProperties);
                                break;

                            // Reference borders start a route anchored at the tag position unless
                            // one is already in progress. No capture is requested, so the bool
                            // stays false and the canvas builder's press actions are appended too.
                            case "Channel_Border_MicRef":
                                mouseCursorState = EMouseCursorState.StartRoutingCreatingMemberShip;
                                actionList.Add(EFVMouseEventAction.ProcessSingleClick);

                                if (!CanvasVM.CanvasStateManager.IsRouting)
                                {
                                    actionList.Add(EFVMouseEventAction.StartRouting_ConnectorPos_Tag);
                                }

                                shouldSkipNextMethod = true;
                                break;

                            case "Channel_Border_OutputRef":
                                mouseCursorState = EMouseCursorState.StartRoutingCreatingMemberShip;
                                actionList.Add(EFVMouseEventAction.ProcessSingleClick);

                                if (!CanvasVM.CanvasStateManager.IsRouting)
                                {
                                    actionList.Add(EFVMouseEventAction.StartRouting_ConnectorPos_Tag);
                                }

                                shouldSkipNextMethod = true;
                                break;

                            // Connector ellipses start routing from the left side (input) or the
                            // right side (output). The bool is set only when a route actually
                            // starts here; if a route is already running, only ProcessSingleClick
                            // is produced and the canvas builder still runs.
                            case "Channel_Ellipse_InputConnector":
                                mouseCursorState = EMouseCursorState.StartRoutingCreatingMemberShip;
                                actionList.Add(EFVMouseEventAction.ProcessSingleClick);

                                if (!CanvasVM.CanvasStateManager.IsRouting)
                                {
                                    actionList.Add(EFVMouseEventAction.StartRouting_ConnectorPos_Left);
                                    shouldCaptureMouse = true;
                                }

                                shouldSkipNextMethod = true;
                                break;

                            case "Channel_Ellipse_OutputConnector":
                                mouseCursorState = EMouseCursorState.StartRoutingCreatingMemberShip;
                                actionList.Add(EFVMouseEventAction.ProcessSingleClick);

                                if (!CanvasVM.CanvasStateManager.IsRouting)
                                {
                                    actionList.Add(EFVMouseEventAction.StartRouting_ConnectorPos_Right);
                                    shouldCaptureMouse = true;
                                }

                                shouldSkipNextMethod = true;
                                break;

                            // The edit pencil produces ShowOutputRefs only when the model is not
                            // pinned, and never any click processing. With PinAll set, the list is
                            // empty and the cursor keeps the state chosen above.
                            case "Channel_Image_EditPencil":
                                if (!CanvasVM.Model.PinAll)
                                {
                                    actionList.Add(EFVMouseEventAction.ShowOutputRefs);
                                }

                                shouldSkipNextMethod = true;
                                break;

                            // An assignment begins only if the left button is still down at this
                            // moment (read live from Mouse, not from e) and no assignment is
                            // running. SubTree capture makes the canvas and its descendants keep
                            // receiving mouse input while the icon is dragged.
                            case "Channel_Image_GatingGroupIcon":
                                mouseCursorState = EMouseCursorState.MovingCanvasOrItem;
                                actionList.Add(EFVMouseEventAction.ProcessSingleClick);

                                if (Mouse.LeftButton == MouseButtonState.Pressed && !CanvasVM.CanvasStateManager.IsAssigningGroupMember)
                                {
                                    actionList.Add(EFVMouseEventAction.StartAssigningGatingGroup);
                                    Mouse.Capture(customCanvas, CaptureMode.SubTree);
                                    shouldCaptureMouse = true;
                                }

                                shouldSkipNextMethod = true;
                                break;

                            default:
                                break;
                        }
                    }

                    if (!shouldSkipNextMethod)
                    {
                        // ClickCount is read only from MouseButtonEventArgs; a plain
                        // MouseEventArgs, or a ClickCount of 1 or 3, counts as a single click.
                        var mouseEventArgs = e as MouseButtonEventArgs;
                        if (mouseEventArgs != null && mouseEventArgs.ClickCount == 2)
                        {
                            actionList.Add(EFVMouseEventAction.UpdateObjectProperties);
                        }
                        else
                        {
                            actionList.Add(EFVMouseEventAction.ProcessSingleClick);
                        }
                    }

                    // Runs for every FVGroup press, even when the tag cases emitted nothing. The
                    // state is Normal unless the canvas was in the none state or a tag case
                    // overrode it.
                    CanvasVM.MouseCursorManager.SetState(mouseCursorState);
                }
            }

            return (shouldCaptureMouse, actionList);
        }

        /// <summary>
        /// Ends whichever drag operation the press began. Releasing over a connector or OutputRef
        /// while routing, or over the gating icon while assigning, returns true. Every other
        /// release returns false, so the canvas builder's release actions follow.
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_LeftUp(MouseEventArgs e)
        {
            bool shouldSkipNextMethod = false;
            bool shouldCaptureMouse = false;
            List<EFVMouseEventAction> actionList = new List<EFVMouseEventAction>();

            if (e != null)
            {
                var fvGroup = e.Source as FVGroup;
                if (fvGroup != null)
                {
                    var customCanvas = FindCustomCanvas(e);

                    var frameworkElement = e.OriginalSource as FrameworkElement;
                    if (frameworkElement != null)
                    {
                        switch (frameworkElement.Tag)
                        {
                            // These tags add nothing themselves, but a route still in progress is
                            // ended by the generic block at the bottom. For example, releasing
                            // over a MicRef while routing yields EndRouting,
                            // UpdateObjectProperties and the MovingCanvasOrItem cursor.
                            case "Group_Button_ExpanderDown":
                            case "Group_Button_ExpanderUp":
                            case "Channel_Border_CenterContent":
                            case "Channel_Border_LeftContent":
                            case "Channel_Border_RightContent":
                            case "Channel_Border_MicRef":
                            case "Channel_TextBlock_ChannelLabel":
                                break;

                            case "Channel_Border_OutputRef":
                            case "Channel_Ellipse_InputConnector":
                            case "Channel_Ellipse_OutputConnector":
                                // Dropping a route on a connector target ends it and sets the
                                // routing cursor instead of the moving cursor that the generic
                                // block would set.
                                if (CanvasVM.CanvasStateManager.IsRouting)
                                {
                                    actionList.Add(EFVMouseEventAction.EndRouting);
                                    actionList.Add(EFVMouseEventAction.UpdateObjectProperties);
                                    customCanvas.ReleaseMouseCapture();
                                    CanvasVM.MouseCursorManager.SetState(EMouseCursorState.StartRoutingCreatingMemberShip);
                                    shouldSkipNextMethod = true;
                                    shouldCaptureMouse = true;
                                }

                                break;

                            case "Channel_Image_GatingGroupIcon":
                                // An assignment takes priority over routing. If neither is active,
                                // the release yields only UpdateObjectProperties, which is
                                // appended on every branch of this case.
                                if (CanvasVM.CanvasStateManager.IsAssigningGroupMember)
                                {
                                    actionList.Add(EFVMouseEventAction.EndAssigningGatingGroup);
                                    actionList.Add(EFVMouseEventAction.AutoAssignMicToGatingGroup);
                                    CanvasVM.MouseCursorManager.SetState(EMouseCursorState.MovingCanvasOrItem);
                                    shouldSkipNextMethod = true;
                                    shouldCaptureMouse = true;
                                }
                                else if (CanvasVM.CanvasStateManager.IsRouting)
                                {
                                    // Ending a route here sets the skip flag but not the bool, so
                                    // unlike the connector case the canvas builder's release
                                    // actions still follow.
                                    actionList.Add(EFVMouseEventAction.EndRouting);
                                    customCanvas.ReleaseMouseCapture();
                                    shouldSkipNextMethod = true;
                                }

                                actionList.Add(EFVMouseEventAction.UpdateObjectProperties);
                                break;

                            default:
                                break;
                        }
                    }

                    // Catches a route released over any other part of the group, including an
                    // unmatched or non-string tag.
                    if (!shouldSkipNextMethod && CanvasVM.CanvasStateManager.IsRouting)
                    {
                        actionList.Add(EFVMouseEventAction.EndRouting);
                        actionList.Add(EFVMouseEventAction.UpdateObjectProperties);
                        customCanvas.ReleaseMouseCapture();
                        CanvasVM.MouseCursorManager.SetState(EMouseCursorState.MovingCanvasOrItem);
                        shouldCaptureMouse = true;
                    }
                }
            }

            return (shouldCaptureMouse, actionList);
        }

        /// <summary>
        /// There is no group-specific middle-click behaviour; an empty list and false hand the
        /// event wholly to the canvas builder.
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_MiddleMouseClick(MouseEventArgs e)
        {
            bool shouldCaptureMouse = false;
            List<EFVMouseEventAction> actionList = new List<EFVMouseEventAction>();

            return (shouldCaptureMouse, actionList);
        }

        protected override (bool, List<EFVMouseEventAction>) GenerateActions_MiddleMouseWheel(MouseEventArgs e)
        {
            bool shouldCaptureMouse = false;
            List<EFVMouseEventAction> actionList = new List<EFVMouseEventAction>();

            return (shouldCaptureMouse, actionList);
        }

        /// <summary>
        /// Produces hover and drag feedback. It never sets the bool, so the canvas builder's move
        /// actions are always appended after these. Unlike the press handler, the cursor is set
        /// inside each branch that needs it, and tags with no such branch leave it unchanged.
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_OnMouseMove(MouseEventArgs e)
        {
            bool shouldSkipNextMethod = false;
            bool shouldCaptureMouse = false;
            List<EFVMouseEventAction> actionList = new List<EFVMouseEventAction>();

            if (e != null)
            {
                var fvGroup = e.Source as FVGroup;
                if (fvGroup != null)
                {
                    var mouseCursorState = EMouseCursorState.Normal;

                    var frameworkElement = e.OriginalSource as FrameworkElement;
                    if (frameworkElement != null)
                    {
                        switch (frameworkElement.Tag)
                        {
                            // Hovering over the expanders, content borders or label does nothing
                            // here, but falls through to the generic move block below.
                            case "Group_Button_ExpanderDown":
                            case "Group_Button_ExpanderUp":
                            case "Channel_Border_CenterContent":
                            case "Channel_Border_LeftContent":
                            case "Channel_Border_RightContent":
                            case "Channel_TextBlock_ChannelLabel":
                                break;

                            // Over a MicRef in the none state only the cursor changes; no
                            // highlight or route check is produced.
                            case "Channel_Border_MicRef":
                                if (CanvasVM.CanvasStateManager.IsNoneState)
                                {
                                    CanvasVM.MouseCursorManager.SetState(EMouseCursorState.StartRoutingCreatingMemberShip);
                                }

                                shouldSkipNextMethod = true;
                                break;

                            case "Channel_Ellipse_InputConnector":
                                // While routing, each move over a connector asks for the route to
                                // be checked against that side. In the none state the cursor shows
                                // whether routing may start: BannedMoving when PinAll is set,
                                // otherwise StartRoutingCreatingMemberShip.
                                if (CanvasVM.CanvasStateManager.IsRouting)
                                {
                                    actionList.Add(EFVMouseEventAction.CheckRouteCondition_ConnectorPos_Left);
                                }

                                if (CanvasVM.CanvasStateManager.IsNoneState)
                                {
                                    if (CanvasVM.Model.PinAll)
                                    {
                                        mouseCursorState = EMouseCursorState.BannedMoving;
                                    }
                                    else
                                    {
                                        mouseCursorState = EMouseCursorState.StartRoutingCreatingMemberShip;
                                    }

                                    CanvasVM.MouseCursorManager.SetState(mouseCursorState);
                                }

                                shouldSkipNextMethod = true;
                                break;

                            case "Channel_Ellipse_OutputConnector":
                                if (CanvasVM.CanvasStateManager.IsRouting)
                                {
                                    actionList.Add(EFVMouseEventAction.CheckRouteCondition_ConnectorPos_Right);
                                }

                                if (CanvasVM.CanvasStateManager.IsNoneState)
                                {
                                    if (CanvasVM.Model.PinAll)
                                    {
                                        mouseCursorState = EMouseCursorState.BannedMoving;
                                    }
                                    else
                                    {
                                        mouseCursorState = EMouseCursorState.StartRoutingCreatingMemberShip;
                                    }

                                    CanvasVM.MouseCursorManager.SetState(mouseCursorState);
                                }

                                shouldSkipNextMethod = true;
                                break;

                            case "Channel_Border_OutputRef":
                                if (CanvasVM.CanvasStateManager.IsRouting)
                                {
                                    actionList.Add(EFVMouseEventAction.CheckRouteCondition_ConnectorPos_Tag);
                                }

                                // The OutputRef is highlighted on every hover, routing or not;
                                // during routing its route check comes first in the list.
                                actionList.Add(EFVMouseEventAction.RequestHighlight_Tag);

                                shouldSkipNextMethod = true;
                                break;

                            // The pencil and the gating icon end the group handling with no
                            // actions and no cursor change.
                            case "Channel_Image_EditPencil":
                                shouldSkipNextMethod = true;
                                break;

                            case "Channel_Image_GatingGroupIcon":
                                shouldSkipNextMethod = true;
                                break;

                            default:
                                break;
                        }
                    }

                    // In the none state, a held left button starts moving the object and the
                    // cursor becomes MovingCanvasOrItem. During routing the route is checked with
                    // no connector position, and the channel is highlighted unless a drag is in
                    // progress. For example, none state, left button down and not dragging gives
                    // StartMovingObject, RequestHighlight_Channel.
                    if (!shouldSkipNextMethod)
                    {
                        if (CanvasVM.CanvasStateManager.IsNoneState)
                        {
                            if (Mouse.LeftButton == MouseButtonState.Pressed)
                            {
                                actionList.Add(EFVMouseEventAction.StartMovingObject);
                            }

                            CanvasVM.MouseCursorManager.SetState(EMouseCursorState.MovingCanvasOrItem);
                        }

                        if (CanvasVM.CanvasStateManager.IsRouting)
                        {
                            actionList.Add(EFVMouseEventAction.CheckRouteCondition_ConnectorPos_NA);
                        }

                        if (!CanvasVM.CanvasStateManager.IsDragging)
                        {
                            actionList.Add(EFVMouseEventAction.RequestHighlight_Channel);
                        }
                    }
                }
            }

            return (shouldCaptureMouse, actionList);
        }

        /// <summary>
        /// Right presses and releases are likewise left entirely to the canvas builder.
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_RightDown(MouseEventArgs e)
        {
            bool shouldCaptureMouse = false;
            List<EFVMouseEventAction> actionList = new List<EFVMouseEventAction>();

            return (shouldCaptureMouse, actionList);
        }

        protected override (bool, List<EFVMouseEventAction>) GenerateActions_RightUp(MouseEventArgs e)
        {
            bool shouldCaptureMouse = false;
            List<EFVMouseEventAction> actionList = new List<EFVMouseEventAction>();

            return (shouldCaptureMouse, actionList);
        }
    }
}
