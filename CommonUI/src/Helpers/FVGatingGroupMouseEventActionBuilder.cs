/*
 * Turns WPF mouse events raised on a gating-group control into an ordered list of canvas actions
 * and a save-state flag, in the same form as the channel builder. Each handler requires the event
 * Source to be an FVGatingGroup. The Tag switch names the group's parts, but none of them sets
 * isHandled, so every hit on the group goes through the same shared logic. That logic reads
 * CanvasStateManager to decide between a click, starting a move, and checking or ending
 * gating-group member assignment. It also sets the cursor through MouseCursorManager. Right-button
 * events only update the cursor, and middle-button events produce nothing.
 */
using CommonUI.Controls;
using CommonUI.Models;
using CommonUI.ViewModels;
using CommonUI.Views;
using System.Collections.Generic;
using CommonUI.Interfaces;
using CommonUI.Enumerations;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CommonUI.Helpers
{
    /// <summary>
    /// Every override returns (false, empty list) when the event Source is not an FVGatingGroup.
    /// The cast of DataContext throws if it holds a type other than FVLazyGatingGroupVM.
    /// </summary>
    public class FVGatingGroupMouseEventActionBuilder : FVMouseEventActionBuilder
    {
        public FVGatingGroupMouseEventActionBuilder(CanvasVM canvasVM) : base(canvasVM)
        {
        }

        /// <summary>
        /// Unlike the channel builder, a double click here also asks for a save. Example: a double
        /// click gives ([UpdateObjectProperties], true), and any other click count gives
        /// ([ProcessSingleClick], false).
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_LeftDown(MouseEventArgs e)
        {
            var isHandled = false;
            var isRequiredToSaveState = false;
            var eventActions = new List<EFVMouseEventAction>();
            
            if (e is { Source: FVGatingGroup groupControl })
            {
                var groupVM = (FVLazyGatingGroupVM)groupControl.DataContext;
                
                var mouseCursorState = EMouseCursorState.Normal;
                
                if (CanvasVM.CanvasStateManager.IsNoneState)
                {
                    mouseCursorState = EMouseCursorState.MovingCanvasOrItem;
                }
                
                if (e.OriginalSource is FrameworkElement frameworkElement)
                {
                    switch (frameworkElement.Tag)
                    {
                        case "GatingGroup_Border_GroupBody":
                        case "GatingGroup_Border_MiddleDivider":
                        case "GatingGroup_TextBlock_GroupLabel":
                        case "GatingGroup_TextBlock_GroupMemberCount":
                        case "GatingGroup_Image_Icon":
                            // do nothing here, moving update handle
                            break;
                    }
                }
                
                // isHandled is never set in this method, so this block runs for every press on the
                // group, including a non-FrameworkElement OriginalSource.
                if (!isHandled)
                {
                    // if double click, show the properties view
                    if (e is MouseButtonEventArgs buttonEventArgs && buttonEventArgs.ClickCount == 2)
                    {
                        eventActions.Add(EFVMouseEventAction.UpdateObjectProperties);
                        isRequiredToSaveState = true;
                    }
                    else
                    {
                        // single click
                        eventActions.Add(EFVMouseEventAction.ProcessSingleClick);
                    }

                    // The cursor becomes MovingCanvasOrItem when idle and Normal otherwise.
                    CanvasVM.MouseCursorManager.SetState(mouseCursorState);
                }
            }

            return (isRequiredToSaveState, eventActions);
        }

        /// <summary>
        /// Ends group member assignment when the release lands on the group. Unlike a release on
        /// the channel's group icon, no AutoAssignMicToGatingGroup action is added.
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_LeftUp(MouseEventArgs e)
        {
            var isHandled = false;
            var isRequiredToSaveState = false;
            var eventActions = new List<EFVMouseEventAction>();
            
            if (e is { Source: FVGatingGroup groupControl })
            {
                var groupVM = (FVLazyGatingGroupVM)groupControl.DataContext;

                var mouseCursorState = EMouseCursorState.Normal;
                
                if (CanvasVM.CanvasStateManager.IsNoneState)
                {
                    mouseCursorState = EMouseCursorState.MovingCanvasOrItem;
                }
                
                if (e.OriginalSource is FrameworkElement frameworkElement)
                {
                    switch (frameworkElement.Tag)
                    {
                        case "GatingGroup_Border_GroupBody":
                        case "GatingGroup_Border_MiddleDivider":
                        case "GatingGroup_TextBlock_GroupLabel":
                        case "GatingGroup_TextBlock_GroupMemberCount":
                        case "GatingGroup_Image_Icon":
                            // do nothing here, moving update handle
                            break;
                    }
                }
                
                if (!isHandled)
                {
                    // Only this branch asks for a save. A release in any other state returns an
                    // empty list and only resets the cursor.
                    if (CanvasVM.CanvasStateManager.IsAssigningGroupMember)
                    {
                        eventActions.Add(EFVMouseEventAction.EndAssigningGatingGroup);
                        isRequiredToSaveState = true;
                    }

                    CanvasVM.MouseCursorManager.SetState(mouseCursorState);
                }
            }
            
            return (isRequiredToSaveState, eventActions);
        }

        /// <summary>
        /// Never asks for a save. While idle it can start a move, and while assigning it checks
        /// assignment conditions.
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_OnMouseMove(MouseEventArgs e)
        {
            var isHandled = false;
            var isRequiredToSaveState = false;
            var eventActions = new List<EFVMouseEventAction>();
            
            if (e is { Source: FVGatingGroup groupControl })
            {
                var groupVM = (FVLazyGatingGroupVM)groupControl.DataContext;
                
                if (e.OriginalSource is FrameworkElement frameworkElement)
                {
                    switch (frameworkElement.Tag)
                    {
                        case "GatingGroup_Border_GroupBody":
                        case "GatingGroup_Border_MiddleDivider":
                        case "GatingGroup_TextBlock_GroupLabel":
                        case "GatingGroup_TextBlock_GroupMemberCount":
                        case "GatingGroup_Image_Icon":
                            // handled below
                            break;
                    }
                }
                
                if (!isHandled)
                {
                    // Idle takes precedence. The assignment check runs only when the canvas is not
                    // idle. The cursor is changed only in the idle branch.
                    if (CanvasVM.CanvasStateManager.IsNoneState)
                    {
                        if (Mouse.LeftButton == MouseButtonState.Pressed)
                        {
                            eventActions.Add(EFVMouseEventAction.StartMovingObject);
                        }
                        CanvasVM.MouseCursorManager.SetState(EMouseCursorState.MovingCanvasOrItem);
                    }
                    else if (CanvasVM.CanvasStateManager.IsAssigningGroupMember)
                    {
                        eventActions.Add(EFVMouseEventAction.CheckGatingGroupMemberAssigningCondition);
                    }

                    // Appended on every move over the group, after any other action. There is no
                    // dragging check like the channel builder's.
                    eventActions.Add(EFVMouseEventAction.RequestHighlight_Channel);
                }
            }
            
            return (isRequiredToSaveState, eventActions);
        }

        /// <summary>
        /// Produces no actions. It only sets the cursor: MovingCanvasOrItem when idle, otherwise
        /// Normal.
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_RightDown(MouseEventArgs e)
        {
            var isHandled = false;
            var isRequiredToSaveState = false;
            var eventActions = new List<EFVMouseEventAction>();
            
            if (e is { Source: FVGatingGroup groupControl })
            {
                var groupVM = (FVLazyGatingGroupVM)groupControl.DataContext;
                
                var mouseCursorState = EMouseCursorState.Normal;
                
                if (CanvasVM.CanvasStateManager.IsNoneState)
                {
                    mouseCursorState = EMouseCursorState.MovingCanvasOrItem;
                }
                
                if (e.OriginalSource is FrameworkElement frameworkElement)
                {
                    switch (frameworkElement.Tag)
                    {
                        case "GatingGroup_Border_GroupBody":
                        case "GatingGroup_Border_MiddleDivider":
                        case "GatingGroup_TextBlock_GroupLabel":
                        case "GatingGroup_TextBlock_GroupMemberCount":
                        case "GatingGroup_Image_Icon":
                            // do nothing here, moving update handle
                            break;
                    }
                }

                if (!isHandled)
                {
                    CanvasVM.MouseCursorManager.SetState(mouseCursorState);
                }
            }
            return (isRequiredToSaveState, eventActions);
        }

        /// <summary>
        /// Same as the right press: no actions, no save, and the cursor reset by idle state.
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_RightUp(MouseEventArgs e)
        {
            var isHandled = false;
            var isRequiredToSaveState = false;
            var eventActions = new List<EFVMouseEventAction>();
            
            if (e is { Source: FVGatingGroup groupControl })
            {
                var groupVM = (FVLazyGatingGroupVM)groupControl.DataContext;
                
                var mouseCursorState = EMouseCursorState.Normal;
                
                if (CanvasVM.CanvasStateManager.IsNoneState)
                {
                    mouseCursorState = EMouseCursorState.MovingCanvasOrItem;
                }
                
                if (e.OriginalSource is FrameworkElement frameworkElement)
                {
                    switch (frameworkElement.Tag)
                    {
                        case "GatingGroup_Border_GroupBody":
                        case "GatingGroup_Border_MiddleDivider":
                        case "GatingGroup_TextBlock_GroupLabel":
                        case "GatingGroup_TextBlock_GroupMemberCount":
                        case "GatingGroup_Image_Icon":
                            // do nothing here, moving update handle
                            break;
                    }
                }
                
                if (!isHandled)
                {
                    CanvasVM.MouseCursorManager.SetState(mouseCursorState);
                }
            }
            
            return (isRequiredToSaveState, eventActions);
        }

        /// <summary>
        /// Middle-button clicks and wheel turns on a gating group produce no actions and no save.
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
