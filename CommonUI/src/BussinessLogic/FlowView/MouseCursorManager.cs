/*
 * Maps a cursor state to the application-wide WPF override cursor. SetState writes through a
 * property that calls UpdateMouseCursor only when the state actually changes, so repeating a state
 * does nothing. Normal, DirectionalPad and any unlisted state set the override to null, which lets
 * each element show its own cursor again. The custom target cursor is read from an embedded
 * resource once and kept for later use.
 */
using CommonUI.Helpers;
using CommonUI.ViewModels;
using CommonUI.Enumerations;
using System.Reflection;
using System.Windows.Input;

namespace CommonUI.BussinessLogic.FlowView
{
    public class MouseCursorManager
    {
        private EMouseCursorState _currentCursorState;
        private Cursor _crosshairCursor;

        private CanvasVM _canvasVM;

        public MouseCursorManager(CanvasVM canvasVM)
        {
            _canvasVM = canvasVM;
        }
        private EMouseCursorState CurrentCursorState
        {
            get { return _currentCursorState; }
            // Because of the equality check, setting the current state again does not reapply its
            // cursor if Mouse.OverrideCursor was changed elsewhere.
            set { if (_currentCursorState != value) { _currentCursorState = value; UpdateMouseCursor(); } }
        }

        private void UpdateMouseCursor()
        {
            Cursor cursor = null;

            switch (_currentCursorState)
            {
                case EMouseCursorState.Normal:
                case EMouseCursorState.DirectionalPad:
                    break;
                case EMouseCursorState.StartRoutingCreatingMemberShip:
                    cursor = Cursors.Cross;
                    break;
                case EMouseCursorState.ValidEndingRoutingCreatingMemberShip:
                    // The cursor is loaded lazily. If the resource stream is missing,
                    // _crosshairCursor stays null, the override is cleared, and the load is tried
                    // again the next time this state is entered.
                    if (_crosshairCursor == null)
                    {
                        using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("CommonUI.Resources.targetCursor.cur"))
                        {
                            if (stream != null)
                            {
                                _crosshairCursor = new Cursor(stream);
                            }
                        }
                    }
                    cursor = _crosshairCursor;
                    break;
                case EMouseCursorState.MovingCanvasOrItem:
                    cursor = Cursors.Hand;
                    break;
                case EMouseCursorState.BannedMoving:
                    cursor = Cursors.No;
                    break;
                case EMouseCursorState.HoverOnRoute:
                    cursor = Cursors.Pen;
                    break;
                default:
                    break;
            }

            Mouse.OverrideCursor = cursor;
        }

        public void SetState(EMouseCursorState cursorState)
        {
            CurrentCursorState = cursorState;
        }

        public EMouseCursorState GetCursorState()
        {
            return CurrentCursorState;
        }
    }
}
