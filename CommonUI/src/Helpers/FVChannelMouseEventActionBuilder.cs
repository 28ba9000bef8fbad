/*
 * Turns WPF mouse events raised on a channel control into an ordered list of canvas actions and a
 * flag asking for the canvas state to be saved. The actions are only listed here, not carried out.
 * Each handler first requires the event Source to be an FVChannel. It then switches on the Tag of
 * the element actually hit (OriginalSource) to tell the connectors, reference borders, edit pencil
 * and gating-group icon apart from the channel body. Choices depend on the shared
 * CanvasStateManager (idle, routing, assigning, dragging) and the canvas model's PinAll flag, and
 * the handlers set the cursor directly through MouseCursorManager. A left press that starts
 * routing or group assignment is expected to be followed by moves, which check route conditions,
 * and a left release, which ends the operation.
 */
using CommonUI.Controls;
using CommonUI.Models;
using CommonUI.ViewModels;
using CommonUI.Views;
using CommonUI.Enumerations;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CommonUI.Helpers
{
    /// <summary>
    /// Every override returns a tuple of (save-state flag, actions), and returns (false, empty
    /// list) when the event Source is not an FVChannel.
    /// </summary>
    public class FVChannelMouseEventActionBuilder : FVMouseEventActionBuilder
    {
        public FVChannelMouseEventActionBuilder(CanvasVM canvasVM) : base(canvasVM)
        {
        }

        /// <summary>
        /// Gives the IsSelected flag of the channel's model, or false when the object is not an
        /// FVLazyChannelVM or its Model is null, so an unknown or unloaded channel counts as
        /// unselected.
        /// </summary>
        private bool ChannelSelectionState(Interfaces.IFVLazyObject lazyObject)
        {
            if (lazyObject as FVLazyChannelVM is {} channelVM)
            {
                if (channelVM.Model is {} model)
                {
                    return model.IsSelected;
                }
            }
            return false;
        }

        /// <summary>
        /// A press on a connector or reference border starts routing. A press on the group icon
        /// starts group assignment. A press on the pencil shows output references. Any other part
        /// of the channel becomes a single or double click.
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_LeftDown(MouseEventArgs e)
        {
            var isHandled = false;
            var isRequiredToSaveState = false;
            var eventActions = new List<EFVMouseEventAction>();

            if (e is { Source: FVChannel channel })
            {
                // The DataContext must be an FVLazyChannelVM or null. Any other type makes this
                // cast throw.
                var channelVM = (FVLazyChannelVM)channel.DataContext;
                var canvasControl = FindCustomCanvas(e);

                // The cursor defaults to MovingCanvasOrItem when the canvas is idle and to Normal
                // otherwise. The routing and icon cases overwrite it, and the edit-pencil case
                // keeps this default.
                var mouseCursorState = EMouseCursorState.Normal;
                
                if (CanvasVM.CanvasStateManager.IsNoneState)
                {
                    mouseCursorState = EMouseCursorState.MovingCanvasOrItem;
                }
                
                if (e.OriginalSource is FrameworkElement frameworkElement)
                {
                    // Tag is an object, so each case matches only a string with exactly that text.
                    // A null, non-string or unlisted Tag (for example the grid body) leaves
                    // isHandled false and is treated as a click below.
                    switch (frameworkElement.Tag)
                    {
                        case "Channel_Border_CenterContent":
                        case "Channel_Border_LeftContent":
                        case "Channel_Border_RightContent":
                        case "Channel_TextBlock_ChannelLabel":
                            // handled below as single or double click
                            break;
                            
                        // ProcessSingleClick is listed before the routing start, so the click is
                        // handled first.
                        case "Channel_Border_MicRef":
                            mouseCursorState = EMouseCursorState.StartRoutingCreatingMemberShip;
                            eventActions.Add(EFVMouseEventAction.ProcessSingleClick);
                            
                            // While a route is already in progress, a second press does not start
                            // another one. It only adds the click.
                            if (!CanvasVM.CanvasStateManager.IsRouting)
                            {
                                eventActions.Add(EFVMouseEventAction.StartRouting_ConnectorPos_Tag);
                                // won't request save state here
                                // because the routing is not definitely created yet
                            }
                            
                            isHandled = true; 
                            break;
                        // Handled the same way as the mic reference border, again without asking
                        // for a save.
                        case "Channel_Border_OutputRef":
                            mouseCursorState = EMouseCursorState.StartRoutingCreatingMemberShip;
                            eventActions.Add(EFVMouseEventAction.ProcessSingleClick);
                            
                            if (!CanvasVM.CanvasStateManager.IsRouting)
                            {
                                eventActions.Add(EFVMouseEventAction.StartRouting_ConnectorPos_Tag);
                            }
                            
                            isHandled = true;
                            break;
                        
                        // Example: pressing the input connector of an unselected channel while
                        // idle gives [ProcessSingleClick, ForceToSelectAllMemberInGroup,
                        // StartRouting_ConnectorPos_Left] and a save flag of true.
                        case "Channel_Ellipse_InputConnector":
                            mouseCursorState = EMouseCursorState.StartRoutingCreatingMemberShip;
                            eventActions.Add(EFVMouseEventAction.ProcessSingleClick);
                            
                            if (!ChannelSelectionState(channelVM))
                            {
                                // clicking on a channel that is not selected selects its entire group
                                eventActions.Add(EFVMouseEventAction.ForceToSelectAllMemberInGroup);
                            }
                            
                            // The save flag is raised only when routing actually starts here. A
                            // press during an existing route returns false.
                            if (!CanvasVM.CanvasStateManager.IsRouting)
                            {
                                eventActions.Add(EFVMouseEventAction.StartRouting_ConnectorPos_Left);
                                isRequiredToSaveState = true;
                            }
                            isHandled = true;
                            break;
                        
                        // Mirrors the input connector, but routing starts from the right-hand
                        // connector position.
                        case "Channel_Ellipse_OutputConnector":
                            mouseCursorState = EMouseCursorState.StartRoutingCreatingMemberShip;
                            eventActions.Add(EFVMouseEventAction.ProcessSingleClick);
                            
                            if (!ChannelSelectionState(channelVM))
                            {
                                // clicking on a channel that is not selected selects its entire group
                                eventActions.Add(EFVMouseEventAction.ForceToSelectAllMemberInGroup);
                            }
                            
                            if (!CanvasVM.CanvasStateManager.IsRouting)
                            {
                                eventActions.Add(EFVMouseEventAction.StartRouting_ConnectorPos_Right);
                                isRequiredToSaveState = true;
                            }
                            isHandled = true;
                            break;
                        
                        // No ProcessSingleClick is added, so a press on the pencil does not count
                        // as a click on the channel.
                        case "Channel_Image_EditPencil":
                            // "PinAll" has stop showing OutputRef on channel hovering
                            if (!CanvasVM.Model.PinAll)
                            {
                                eventActions.Add(EFVMouseEventAction.ShowOutputRefs);
                            }

                            isHandled = true;
                            break;

                        // mouse down on the GatingGroup icon starts assigning group members
                        case "Channel_Image_GatingGroupIcon": 
                            mouseCursorState = EMouseCursorState.MovingCanvasOrItem;
                            eventActions.Add(EFVMouseEventAction.ProcessSingleClick);
                            // Mouse.LeftButton reads the live device state rather than the event
                            // arguments. The check also stops a second assignment from starting
                            // while one is in progress. SubTree capture keeps later moves and the
                            // release inside the canvas element tree even when the pointer leaves
                            // the icon.
                            if (Mouse.LeftButton == MouseButtonState.Pressed && !CanvasVM.CanvasStateManager.IsAssigningGroupMember)
                            {
                                eventActions.Add(EFVMouseEventAction.StartAssigningGatingGroup); 
                                Mouse.Capture(canvasControl, CaptureMode.SubTree);
                                isRequiredToSaveState = true;
                            }
                            isHandled = true;
                            break;
                    }
                }

                // Reached for body parts, unlisted tags and a non-FrameworkElement OriginalSource.
                // A ClickCount of 2 gives only UpdateObjectProperties. Any other count (1, or 3
                // and above) gives ProcessSingleClick. The save flag stays false either way.
                if (!isHandled)
                {
                    // if double click, show the properties view
                    if (e is MouseButtonEventArgs buttonEventArgs && buttonEventArgs.ClickCount == 2)
                    {
                        // double click is not SINGLE CLICK, so no need to add ProcessSingleClick
                        eventActions.Add(EFVMouseEventAction.UpdateObjectProperties);
                    }
                    else
                    {
                        eventActions.Add(EFVMouseEventAction.ProcessSingleClick);
                    }
                }
                
                // The cursor is set for every channel press, handled or not, using the default or
                // the value chosen by the case.
                CanvasVM.MouseCursorManager.SetState(mouseCursorState);
            }

            return (isRequiredToSaveState, eventActions);
        }

        /// <summary>
        /// Ends routing or group assignment that a press started. A release that ends nothing
        /// produces no actions, except on the group icon.
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_LeftUp(MouseEventArgs e)
        {
            var isHandled = false;
            var isRequiredToSaveState = false;
            var eventActions = new List<EFVMouseEventAction>();
            
            if (e is { Source: FVChannel channel })
            {
                var channelVM = (FVLazyChannelVM)channel.DataContext;
                var canvasControl = FindCustomCanvas(e);
                
                if (e.OriginalSource is FrameworkElement frameworkElement)
                {
                    switch (frameworkElement.Tag)
                    {
                        case "Channel_Border_CenterContent":
                        case "Channel_Border_LeftContent":
                        case "Channel_Border_RightContent":
                        // A release on these parts does nothing in the switch. During routing, it
                        // falls through to the shared end-of-routing block below.
                        case "Channel_Border_MicRef":
                        case "Channel_TextBlock_ChannelLabel":
                            break;
                        case "Channel_Border_OutputRef":
                        case "Channel_Ellipse_InputConnector":
                        case "Channel_Ellipse_OutputConnector":
                            // Example: releasing on an output connector while routing gives
                            // [EndRouting, UpdateObjectProperties], releases the canvas capture,
                            // sets the routing cursor and asks for a save. When not routing,
                            // nothing is added, and the fallback below does not apply either.
                            if (CanvasVM.CanvasStateManager.IsRouting)
                            {
                                eventActions.Add(EFVMouseEventAction.EndRouting);
                                eventActions.Add(EFVMouseEventAction.UpdateObjectProperties);
                                
                                canvasControl.ReleaseMouseCapture();
                                CanvasVM.MouseCursorManager.SetState(EMouseCursorState.StartRoutingCreatingMemberShip);
                                isHandled = true;
                                isRequiredToSaveState = true;
                            }
                            break;
                        
                        // Assignment is checked before routing, so an assignment in progress is
                        // ended even if the routing flag is also set. Ending a route on the icon
                        // releases capture but does not ask for a save and leaves the cursor
                        // unchanged.
                        case "Channel_Image_GatingGroupIcon":
                            if (CanvasVM.CanvasStateManager.IsAssigningGroupMember)
                            {
                                eventActions.Add(EFVMouseEventAction.EndAssigningGatingGroup);
                                eventActions.Add(EFVMouseEventAction.AutoAssignMicToGatingGroup);
                                CanvasVM.MouseCursorManager.SetState(EMouseCursorState.MovingCanvasOrItem);
                                isHandled = true;
                                isRequiredToSaveState = true;
                            }
                            else if (CanvasVM.CanvasStateManager.IsRouting)
                            {
                                eventActions.Add(EFVMouseEventAction.EndRouting);
                                canvasControl.ReleaseMouseCapture();
                                isHandled = true;
                            }
                            // Added on every release over the icon, even when neither assignment
                            // nor routing was in progress. For example, an idle release returns
                            // [UpdateObjectProperties] with a false save flag.
                            eventActions.Add(EFVMouseEventAction.UpdateObjectProperties);
                            break;
                    }
                }

                // the mouse up may come from anywhere on the channel while routing
                if (!isHandled && CanvasVM.CanvasStateManager.IsRouting)
                {
                    // Unlike a release on a connector, this path resets the cursor to
                    // MovingCanvasOrItem rather than the routing cursor.
                    eventActions.Add(EFVMouseEventAction.EndRouting);
                    eventActions.Add(EFVMouseEventAction.UpdateObjectProperties);

                    canvasControl.ReleaseMouseCapture();
                    CanvasVM.MouseCursorManager.SetState(EMouseCursorState.MovingCanvasOrItem);
                    isRequiredToSaveState = true;
                }
            }
            return (isRequiredToSaveState, eventActions);
        }
        
        /// <summary>
        /// The only listed tag breaks straight out of the switch, so every right press returns
        /// (false, empty list).
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_RightDown(MouseEventArgs e)
        {
            var isHandled = false;
            var isRequiredToSaveState = false;
            var eventActions = new List<EFVMouseEventAction>();
            
            if (e is { Source: FVChannel channel } )
            {
                var channelVM = (FVLazyChannelVM)channel.DataContext;
                
                if (e.OriginalSource is FrameworkElement frameworkElement)
                {
                    switch (frameworkElement.Tag)
                    {
                        case "Channel_Grid_Body":
                            break;
                    }
                }
            }
            
            return (isRequiredToSaveState, eventActions);
        }

        /// <summary>
        /// Every right release returns (false, empty list).
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_RightUp(MouseEventArgs e)
        {
            var isHandled = false;
            var isRequiredToSaveState = false;
            var eventActions = new List<EFVMouseEventAction>();
            
            if (e is { Source: FVChannel channel } )
            {
                var channelVM = (FVLazyChannelVM)channel.DataContext;
                
                if (e.OriginalSource is FrameworkElement frameworkElement)
                {
                    switch (frameworkElement.Tag)
                    {
                        // there's nothing to do with Channel_Border_CenterContent
                        case "Channel_Border_CenterContent":
                            break;
                    }
                }
            }

            return (isRequiredToSaveState, eventActions);
        }

        /// <summary>
        /// Never asks for a save. It only sets cursors and adds check and highlight actions, and
        /// those depend on the part under the pointer and on whether the canvas is idle, routing or
        /// dragging.
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_OnMouseMove(MouseEventArgs e)
        {
            var isHandled = false;
            var isRequiredToSaveState = false;
            var eventActions = new List<EFVMouseEventAction>();

            if (e is { Source: FVChannel channel } )
            {
                var channelVM = (FVLazyChannelVM)channel.DataContext;

                var mouseCursorState = EMouseCursorState.Normal;
                if (e.OriginalSource is FrameworkElement frameworkElement)
                {
                    switch (frameworkElement.Tag)
                    {
                        case "Channel_Border_CenterContent":
                        case "Channel_Border_LeftContent":
                        case "Channel_Border_RightContent":
                        case "Channel_TextBlock_ChannelLabel":
                            // moving case and Highlight case is handled below
                            break;
                        
                        // This case only sets the routing cursor while idle. Over the mic
                        // reference border it adds no route check or highlight.
                        case "Channel_Border_MicRef":
                            if (CanvasVM.CanvasStateManager.IsNoneState)
                            {
                                // until you start routing, by MouseDown
                                CanvasVM.MouseCursorManager.SetState(EMouseCursorState.StartRoutingCreatingMemberShip);
                            }
                            isHandled = true;
                            break;
                        
                        // The routing check and the idle cursor update are two separate tests, so
                        // at most one applies when the two states do not overlap.
                        case "Channel_Ellipse_InputConnector":
                            if (CanvasVM.CanvasStateManager.IsRouting)
                            {
                                // until you end routing, by MouseUp
                                eventActions.Add(EFVMouseEventAction.CheckRouteCondition_ConnectorPos_Left);
                            }
                            if (CanvasVM.CanvasStateManager.IsNoneState)
                            {
                                // With PinAll set, the cursor shows that moving is banned, and no
                                // routing cursor is offered.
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
                            // channel's routing area will not highlight.
                            isHandled = true;
                            break;
                        
                        case "Channel_Ellipse_OutputConnector":
                            if (CanvasVM.CanvasStateManager.IsRouting)
                            {
                                // until you end routing, by MouseUp
                                eventActions.Add(EFVMouseEventAction.CheckRouteCondition_ConnectorPos_Right);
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
                            // channel's routing area will not highlight.
                            isHandled = true;
                            break;

                        // The tag highlight is requested in every state, and the route check only
                        // during routing. The cursor is left as it was.
                        case "Channel_Border_OutputRef":
                            if (CanvasVM.CanvasStateManager.IsRouting)
                            { 
                                // main function is to check route condition:
                                eventActions.Add(EFVMouseEventAction.CheckRouteCondition_ConnectorPos_Tag);
                            }
                            eventActions.Add(EFVMouseEventAction.RequestHighlight_Tag);
                            
                            // cursor update remain unchanged
                            isHandled = true;
                            break;
                        
                        // edit pencil default is invisible,
                        // it can hit test but nothing happen on mouse move
                        case "Channel_Image_EditPencil":
                            isHandled = true;
                            break;
                        
                        // Nothing is done over the icon itself, and isHandled also blocks the
                        // moving and highlight fallback for it.
                        case "Channel_Image_GatingGroupIcon":
                            isHandled = true;
                            break;
                    }
                }

                // Example: dragging over the body with the left button down while idle and not
                // dragging gives [StartMovingObject, RequestHighlight_Channel] and the
                // MovingCanvasOrItem cursor.
                if (!isHandled)
                {
                    if (CanvasVM.CanvasStateManager.IsNoneState)
                    {
                        if (Mouse.LeftButton == MouseButtonState.Pressed)
                        {
                            eventActions.Add(EFVMouseEventAction.StartMovingObject);
                        }
                        CanvasVM.MouseCursorManager.SetState(EMouseCursorState.MovingCanvasOrItem);
                    }
                    if (CanvasVM.CanvasStateManager.IsRouting)
                    {
                        eventActions.Add(EFVMouseEventAction.CheckRouteCondition_ConnectorPos_NA);
                    }

                    // This test is separate from the two above, so a routing move can produce both
                    // CheckRouteCondition_ConnectorPos_NA and RequestHighlight_Channel.
                    if (!CanvasVM.CanvasStateManager.IsDragging)
                    {
                        // don't change the highlight while dragging
                        eventActions.Add(EFVMouseEventAction.RequestHighlight_Channel);
                    }
                }
            }
            
            return (isRequiredToSaveState, eventActions);
        }

        /// <summary>
        /// Middle-button clicks and wheel turns on a channel produce no actions and no save.
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_MiddleMouseClick(MouseEventArgs e)
        {
            return (false, new List<EFVMouseEventAction>());
        }

        protected override (bool, List<EFVMouseEventAction>) GenerateActions_MiddleMouseWheel(MouseEventArgs e)
        {
            return (false, new List<EFVMouseEventAction>());
        }
    }
}
