/*
 * Turns one mouse event into a list of EFVMouseEventAction values in two stages. GenerateActions
 * picks the subclass handler for the event type and copies its actions. Unless that handler's bool
 * came back true, it then builds a new FVCanvasMouseEventActionBuilder over the same CanvasVM and
 * appends that builder's actions for the same event type. Subclass actions therefore always come
 * before canvas actions. FindCustomCanvas lets handlers reach the canvas that hosts the event
 * source.
 */
using CommonUI.Controls;
using CommonUI.ViewModels;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CommonUI.Helpers
{
    public abstract class FVMouseEventActionBuilder
    {
        /// <summary>
        /// Set once by the constructor and read by subclasses through CanvasVM; it is also passed
        /// to each canvas builder created in GenerateActions.
        /// </summary>
        private CanvasVM _canvasVM;

        public FVMouseEventActionBuilder(CanvasVM canvasVM)
        {
            _canvasVM = canvasVM;
        }

        /// <summary>
        /// Returns the source itself when it is a CustomCanvas. For a UserControl source it returns
        /// what VisualTreeHelpers.FindAncestor finds above it. A null argument or any other source
        /// type gives null.
        /// </summary>
        protected CustomCanvas FindCustomCanvas(MouseEventArgs mea)
        {
            if (mea != null)
            {
                var customCanvas = mea.Source as CustomCanvas;

                if (customCanvas != null)
                {
                    return customCanvas;
                }

                var userControl = mea.Source as UserControl;
                if (userControl != null)
                {
                    return VisualTreeHelpers.FindAncestor<CustomCanvas>(userControl);
                }
            }

            return null;
        }

        /// <summary>
        /// Each handler returns the actions for one event type, plus a bool that, when true, stops
        /// GenerateActions from appending the canvas builder's actions for that event.
        /// </summary>
        protected abstract (bool, List<EFVMouseEventAction>) GenerateActions_LeftDown(MouseEventArgs e);

        protected abstract (bool, List<EFVMouseEventAction>) GenerateActions_LeftUp(MouseEventArgs e);

        protected abstract (bool, List<EFVMouseEventAction>) GenerateActions_RightDown(MouseEventArgs e);

        protected abstract (bool, List<EFVMouseEventAction>) GenerateActions_RightUp(MouseEventArgs e);

        protected abstract (bool, List<EFVMouseEventAction>) GenerateActions_OnMouseMove(MouseEventArgs e);

        protected abstract (bool, List<EFVMouseEventAction>) GenerateActions_MiddleMouseClick(MouseEventArgs e);

        protected abstract (bool, List<EFVMouseEventAction>) GenerateActions_MiddleMouseWheel(MouseEventArgs e);

        protected CanvasVM CanvasVM
        {
            get { return _canvasVM; }
        }

        /// <summary>
        /// A null event, or a source that is not a FrameworkElement, yields the single action
        /// UNDEFINED and no handler runs.
        /// </summary>
        public List<EFVMouseEventAction> GenerateActions(MouseEventArgs e, Enumerations.EFVMouseEventType eventType)
        {
            // The default pair points at this same list while it is still empty. An event type
            // matching no case therefore adds nothing in either AddRange, and the result is an
            // empty list.
            List<EFVMouseEventAction> actionList = new List<EFVMouseEventAction>();
            (bool, List<EFVMouseEventAction>) cumulateActions = (false, actionList);

            if (e != null && e.Source is FrameworkElement)
            {
                switch (eventType)
                {
                    case Enumerations.EFVMouseEventType.LeftDown:
                        cumulateActions = GenerateActions_LeftDown(e);
                        break;

                    case Enumerations.EFVMouseEventType.LeftUp:
                        cumulateActions = GenerateActions_LeftUp(e);
                        break;

                    case Enumerations.EFVMouseEventType.RightDown:
                        cumulateActions = GenerateActions_RightDown(e);
                        break;

                    case Enumerations.EFVMouseEventType.RightUp:
                        cumulateActions = GenerateActions_RightUp(e);
                        break;

                    case Enumerations.EFVMouseEventType.OnMouseMove:
                        cumulateActions = GenerateActions_OnMouseMove(e);
                        break;

                    case Enumerations.EFVMouseEventType.MiddleClick:
                        cumulateActions = GenerateActions_MiddleMouseClick(e);
                        break;

                    case Enumerations.EFVMouseEventType.MiddleWheel:
                        cumulateActions = GenerateActions_MiddleMouseWheel(e);
                        break;
                }

                actionList.AddRange(cumulateActions.Item2);

                // A false bool means the subclass did not claim the event, so the canvas builder
                // is consulted; a new builder is created on every such call.
                if (cumulateActions.Item1 == false)
                {
                    FVCanvasMouseEventActionBuilder fvCanvasActionBuilder = new FVCanvasMouseEventActionBuilder(_canvasVM);

                    switch (eventType)
                    {
                        case Enumerations.EFVMouseEventType.LeftDown:
                            cumulateActions = fvCanvasActionBuilder.GenerateActions_LeftDown(e);
                            break;

                        case Enumerations.EFVMouseEventType.LeftUp:
                            cumulateActions = fvCanvasActionBuilder.GenerateActions_LeftUp(e);
                            break;

                        case Enumerations.EFVMouseEventType.RightDown:
                            cumulateActions = fvCanvasActionBuilder.GenerateActions_RightDown(e);
                            break;

                        case Enumerations.EFVMouseEventType.RightUp:
                            cumulateActions = fvCanvasActionBuilder.GenerateActions_RightUp(e);
                            break;

                        case Enumerations.EFVMouseEventType.OnMouseMove:
                            cumulateActions = fvCanvasActionBuilder.GenerateActions_OnMouseMove(e);
                            break;

                        case Enumerations.EFVMouseEventType.MiddleClick:
                            cumulateActions = fvCanvasActionBuilder.GenerateActions_MiddleMouseClick(e);
                            break;

                        case Enumerations.EFVMouseEventType.MiddleWheel:
                            cumulateActions = fvCanvasActionBuilder.GenerateActions_MiddleMouseWheel(e);
                            break;
                    }

                    actionList.AddRange(cumulateActions.Item2);
                }
            }
            else
            {
                actionList.Add(EFVMouseEventAction.UNDEFINED);
            }

            return actionList;
        }
    }
}
