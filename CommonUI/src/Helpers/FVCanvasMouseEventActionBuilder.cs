/*
 * Turns WPF mouse events on a CustomCanvas into ordered lists of EFVMouseEventAction values,
 * choosing them from the CanvasStateManager flags, the keyboard modifiers and the mouse button
 * state. Each override returns true with its list, which may be empty. The MouseMovementHelper is
 * fed positions along the way: left-down records the press point, move records the current point
 * and only adds drag actions once OnMouseMoving returns true, and left-up records the release
 * point and ends whichever operation is running. Mouse capture, focus and e.Handled are changed
 * here directly rather than through the returned actions.
 */
using CommonUI.Controls;
using CommonUI.Enumerations;
using CommonUI.ViewModels;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace CommonUI.Helpers
{
    public class FVCanvasMouseEventActionBuilder : FVMouseEventActionBuilder
    {
        #region Constructor
        /// <summary>
        /// The view model goes to the base constructor; the CanvasVM used by every override below
        /// comes from there.
        /// </summary>
        public FVCanvasMouseEventActionBuilder(CanvasVM canvasVM)
            : base(canvasVM)
        {
        }
        #endregion

        #region Override Function
        /// <summary>
        /// The press point is recorded for any source inside a found canvas, but the state actions
        /// below are only added when the press lands on the canvas itself.
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_LeftDown(MouseEventArgs e)
        {
            List<EFVMouseEventAction> actions = new List<EFVMouseEventAction>();
            
            if (e != null)
            {
                var canvas = FindCustomCanvas(e);

                if (canvas != null)
                {
                    // The down position is stored before any action runs, so later moves are
                    // measured from this point.
                    var position = Mouse.GetPosition(canvas);
                    CanvasVM.MouseMovementHelper.UpdateMouseDownPosition(position);
                    // Focus only succeeds on a focusable element, so Focusable must be set first.
                    canvas.Focusable = true;
                    canvas.Focus();
                }
            }

            if (e != null)
            {
                // A Source that is the CustomCanvas means the press hit empty background rather
                // than a child element.
                if (e.Source is CustomCanvas src)
                {
                    actions.Add(EFVMouseEventAction.DeactivateCustomLine);
                    actions.Add(EFVMouseEventAction.StopHighlight_Force);

                    if (CanvasVM.CanvasStateManager.IsNoneState)
                    {
                        // Holding Control skips the deselect, so the current selection is kept;
                        // with Control held, the only effect is closing an open directional pad.
                        if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.None)
                        {
                            actions.Add(EFVMouseEventAction.DeselectAllObject);

                            // Alt starts panning, Shift only captures, and no modifier starts area
                            // selection. For example, Alt-clicking empty canvas while idle yields
                            // DeactivateCustomLine, StopHighlight_Force, DeselectAllObject,
                            // StartPanning.
                            if ((Keyboard.Modifiers & ModifierKeys.Alt) != ModifierKeys.None)
                            {
                                actions.Add(EFVMouseEventAction.StartPanning);

                                // Capture keeps later move and up events coming to the canvas even
                                // when the pointer leaves it.
                                src.CaptureMouse();
                                e.Handled = true;
                            }
                            else if((Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.None)
                            {
                                src.CaptureMouse();
                                e.Handled = true;
                            }
                            else
                            {
                                actions.Add(EFVMouseEventAction.StartAreaSelection);

                                src.CaptureMouse();
                                e.Handled = true;
                            }
                        }
                        else if(CanvasVM.CanvasStateManager.IsTurnOnDirectionalPad)
                        {
                            actions.Add(EFVMouseEventAction.TurnOffDirectionalPad);
                        }
                    }
                }
            }

            return (true, actions);
        }
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_LeftUp(MouseEventArgs e)
        {
            List<EFVMouseEventAction> actions = new List<EFVMouseEventAction>();
            
            if (e != null)
            {
                if (e.Source is FrameworkElement)
                {
                    var canvas = FindCustomCanvas(e);

                    if (canvas != null)
                    {
                        var position = Mouse.GetPosition(canvas);
                        CanvasVM.MouseMovementHelper.UpdateMouseUpPosition(position);
                    }

                    // Added on every left release from a FrameworkElement, even when idle.
                    actions.Add(EFVMouseEventAction.ReleaseHoldingElbowAndHandle);

                    if (!CanvasVM.CanvasStateManager.IsNoneState)
                    {
                        // At most one operation is ended, checked in the order area selection,
                        // routing, dragging, panning, group assignment; if none matches, only the
                        // capture is released.
                        if (CanvasVM.CanvasStateManager.IsAreaSelection)
                        {
                            actions.Add(EFVMouseEventAction.FinishAreaSelection);
                        }
                        else if (CanvasVM.CanvasStateManager.IsRouting)
                        {
                            actions.Add(EFVMouseEventAction.EndRouting);
                        }
                        else if (CanvasVM.CanvasStateManager.IsDragging)
                        {
                            actions.Add(EFVMouseEventAction.EndMovingObject);
                            actions.Add(EFVMouseEventAction.UpdateObjectProperties);
                            actions.Add(EFVMouseEventAction.TurnOffNamingMode);
                        }
                        else if (CanvasVM.CanvasStateManager.IsPanning)
                        {
                            actions.Add(EFVMouseEventAction.EndPanning);
                        }
                        else if (CanvasVM.CanvasStateManager.IsAssigningGroupMember)
                        {
                            actions.Add(EFVMouseEventAction.EndAssigningGatingGroup);
                        }

                        canvas?.ReleaseMouseCapture();
                    }

                    // This release also runs when the state is idle, so a capture taken in the
                    // Shift branch of left-down is dropped as well.
                    if(canvas != null)
                    {
                        canvas.ReleaseMouseCapture();
                    }
                }
            }

            return (true, actions);
        }
        /// <summary>
        /// The canvas is looked up on every move, but its position is only recorded while the left
        /// button is held.
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_OnMouseMove(MouseEventArgs e)
        {
            List<EFVMouseEventAction> actions = new List<EFVMouseEventAction>();

            CustomCanvas canvas = null;
            if(e != null)
            {
                canvas = FindCustomCanvas(e);
            }

            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                if (canvas != null)
                {
                    var position = Mouse.GetPosition(canvas);
                    CanvasVM.MouseMovementHelper.UpdateCurrentMousePosition(position);
                }

                // No drag action is added unless the movement helper reports movement since the
                // press.
                if (CanvasVM.MouseMovementHelper.OnMouseMoving())
                {
                    // These two checks sit outside the state chain below, so their actions come
                    // first and the chain's actions are appended after them.
                    if (CanvasVM.CanvasStateManager.IsModifyingCustomLine)
                    {
                        actions.Add(EFVMouseEventAction.OnModifyingCustomLine);
                        actions.Add(EFVMouseEventAction.StopHighlight_Normal);
                        actions.Add(EFVMouseEventAction.EnsureMovingContentOffset_Normal);

                        // Escape is polled on each move rather than handled as a key event.
                        if (Keyboard.IsKeyDown(Key.Escape) == true)
                        {
                            actions.Add(EFVMouseEventAction.EscPressedOnModiyingCustomLine);
                        }
                    }
                    else if (CanvasVM.CanvasStateManager.IsResizingBoundaryBox)
                    {
                        // 在OnPinAll模式下禁止放大缩小大圆圈
                        if (!CanvasVM.Model.PinAll)
                        {
                            actions.Add(EFVMouseEventAction.EnsureMovingContentOffset_Normal);
                        }
                    }

                    if (!CanvasVM.CanvasStateManager.IsNoneState)
                    {
                        if (CanvasVM.CanvasStateManager.IsAreaSelection)
                        {
                            actions.Add(EFVMouseEventAction.EnsureMovingContentOffset_Normal);
                            actions.Add(EFVMouseEventAction.OnAreaSelection);
                        }
                        else if (CanvasVM.CanvasStateManager.IsRouting)
                        {
                            // Escape ends routing during the move itself instead of waiting for
                            // the button release.
                            if (Keyboard.IsKeyDown(Key.Escape))
                            {
                                actions.Add(EFVMouseEventAction.EndRouting);
                            }
                            else
                            {
                                actions.Add(EFVMouseEventAction.OnRouting);
                                actions.Add(EFVMouseEventAction.EnsureMovingContentOffset_Normal);
                            }
                        }
                        else if (CanvasVM.CanvasStateManager.IsDragging)
                        { 
                            actions.Add(EFVMouseEventAction.EnsureMovingContentOffset_Normal);
                            actions.Add(EFVMouseEventAction.OnMovingObject);
                        }
                        else if (CanvasVM.CanvasStateManager.IsPanning)
                        {
                            // Panning only advances while Alt stays held; letting go of Alt stops
                            // OnPanning, but EndPanning is only added on left-up.
                            if((Keyboard.Modifiers & ModifierKeys.Alt) != ModifierKeys.None)
                            {
                                actions.Add(EFVMouseEventAction.OnPanning);
                            }
                        }
                        else if (CanvasVM.CanvasStateManager.IsAssigningGroupMember)
                        {
                            actions.Add(EFVMouseEventAction.OnAssigningGatingGroup);
                            actions.Add(EFVMouseEventAction.CheckGatingGroupMemberAssigningCondition);
                            actions.Add(EFVMouseEventAction.EnsureMovingContentOffset_Normal);
                        }
                    }
                }
            }
            else    // no left mouse button pressed
            {
                // Without a pressed button, an allocation still receives a preview action on each
                // move.
                if (CanvasVM.CanvasStateManager.IsAllocating)
                {
                    actions.Add(EFVMouseEventAction.OnPreallocating);
                }

                // 鼠标直接落在上面，则还原鼠标样式
                if (canvas != null 
                    && canvas.IsMouseDirectlyOver 
                    && CanvasVM.CanvasStateManager.IsNoneState)
                {
                    CanvasVM.MouseCursorManager.SetState(EMouseCursorState.Normal);
                }

                if (CanvasVM.CanvasStateManager.IsTurnOnDirectionalPad)
                {
                    // While the directional pad is on, plain pointer movement keeps adjusting the
                    // content offset.
                    actions.Add(EFVMouseEventAction.EnsureMovingContentOffset_DirectionalPad);
                }
            }

            return (true, actions);
        }
        /// <summary>
        /// Every right press ends naming mode; e is not read, so a null event still gives this
        /// result.
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_RightDown(MouseEventArgs e)
        {
            List<EFVMouseEventAction> actions = new List<EFVMouseEventAction>();
            
            actions.Add(EFVMouseEventAction.TurnOffNamingMode);

            if (CanvasVM.CanvasStateManager.IsTurnOnDirectionalPad)
            {
                actions.Add(EFVMouseEventAction.TurnOffDirectionalPad);
            }
            return (true, actions);
        }
        /// <summary>
        /// A right release while the left button is held adds no action and only marks the event
        /// handled, so it cannot interrupt a left-button operation.
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_RightUp(MouseEventArgs e)
        {
            List<EFVMouseEventAction> actions = new List<EFVMouseEventAction>();

            // 左键未被点击
            if (Mouse.LeftButton != MouseButtonState.Pressed)
            {
                if (e != null)
                {
                    if (e.Source is FrameworkElement fe)
                    {
                        if (CanvasVM.CanvasStateManager.IsAllocating)
                        {
                            // 取消连线
                            actions.Add(EFVMouseEventAction.EndAllocating);
                            // Marking the event handled here means the release that cancels an
                            // allocation does not also open the context menu.
                            e.Handled = true;
                        }
                        else
                        {
                            bool needReturn = false;
                            // 查看是否为元素
                            if (fe.DataContext is FVNodeBaseVM nodeVM)
                            {
                                actions.Add(EFVMouseEventAction.DeactivateCustomLine);

                                // 如果没有被选中，就去选中自己
                                if (nodeVM.Model.IsSelected == false)
                                {
                                    actions.Add(EFVMouseEventAction.DeselectAllAndReselectObject);
                                }
                                else
                                {
                                    actions.Add(EFVMouseEventAction.ExecuteSelectSecondTimes);
                                }
                            }
                            else // 不是元素，取消所有的选择
                            {
                                // Right-releasing on anything that is not a node clears the
                                // selection before the menu is shown.
                                actions.Add(EFVMouseEventAction.DeactivateCustomLine);
                                actions.Add(EFVMouseEventAction.DeselectAllObject);
                            }

                            actions.Add(EFVMouseEventAction.StopHighlight_Force);

                            // 显示右键菜单
                            if (!needReturn && CanvasVM.CanvasStateManager.IsNoneState)
                            {
                                actions.Add(EFVMouseEventAction.ShowContextMenu);
                            }
                        }
                    }
                }
            }
            // 左键已经被点击了
            else
            {
                if (e != null)
                {
                    e.Handled = true;
                }
            }

            return (true, actions);
        }

        /// <summary>
        /// A middle click opens the directional pad only when no other operation is active.
        /// </summary>
        protected override (bool, List<EFVMouseEventAction>) GenerateActions_MiddleMouseClick(MouseEventArgs e)
        {
            List<EFVMouseEventAction> actions = new List<EFVMouseEventAction>();

            if(CanvasVM.CanvasStateManager.IsNoneState)
            {
                actions.Add(EFVMouseEventAction.GenerateDirectionalPad);
            }
            return (true, actions);
        }

        protected override (bool, List<EFVMouseEventAction>) GenerateActions_MiddleMouseWheel(MouseEventArgs e)
        {
            List<EFVMouseEventAction> actions = new List<EFVMouseEventAction>();
            if(e != null)
            {
                // While the pad is open, the wheel closes it and the event is consumed, so no zoom
                // happens on that turn.
                if (CanvasVM.CanvasStateManager.IsTurnOnDirectionalPad)
                {
                    actions.Add(EFVMouseEventAction.TurnOffDirectionalPad);
                    e.Handled = true;
                }
                else if((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && e is MouseWheelEventArgs)
                {
                    actions.Add(EFVMouseEventAction.ZoomWithMouseWheel);
                    e.Handled = true;
                }
            }
            return (true, actions);
        }
        #endregion
    }
}
