/*
 * Tracks press and release positions and the current pointer position to answer three questions.
 * Has the pointer moved at least one unit since the last press? Was the last press released at the
 * same spot (a single click)? Did this press land where the previous press and release both
 * happened (a double press)? The answers are recomputed in property setters, so they change only
 * when the Update methods are called. Each press first clears the last press, the last release,
 * and the moving and single-click flags. A separate middle-button position is stored and can be
 * shifted in four directions.
 */
using System.Windows;

using static CommonUI.Helpers.MouseMovementHelper;

namespace CommonUI.Helpers
{
    // If you want to determine tasks are finished normally, please let this class do the manage work
    public class MouseMovementHelper
    {
        /// <summary>
        /// Only MouseUpNDown has an effect in ResetData; the other two values leave everything as
        /// it is.
        /// </summary>
        public enum Action
        {
            MouseUp,
            MouseDown,
            MouseUpNDown
        }

        /// <summary>
        /// Normal stores a new middle position; the other values shift the stored one by an offset.
        /// </summary>
        public enum UpdateMiddleMouseTypes
        {
            Normal,
            Up,
            Down,
            Left,
            Right
        }

        public MouseMovementHelper()
        {
        }

        /// <summary>
        /// Setting the position recomputes IsMouseMoving against the last press, so the flag
        /// reflects only the most recent UpdateCurrentMousePosition call.
        /// </summary>
        private Point CurrentMousePosition
        {
            get { return _currentMousePosition; }
            set
            {
                _currentMousePosition = value;
                CheckMouseMoving();
            }
        }

        /// <summary>
        /// The setter's order matters. It clears the previous press, release and flags, stores the
        /// new press, and then compares it with the ancient pair, which the caller must fill before
        /// this assignment.
        /// </summary>
        private Point LastMouseDownPosition
        {
            get { return _lastMouseDownPosition; }
            set
            {
                ResetData(Action.MouseUpNDown);
                _lastMouseDownPosition = value;
                CheckDoubleMouseDown();
            }
        }
        /// <summary>
        /// Setting the release recomputes IsSingleClick against the current press.
        /// </summary>
        private Point LastMouseUpPosition
        {
            get { return _lastMouseUpPosition; } set { _lastMouseUpPosition = value; CheckSingleClick(); }
        }

        private Point AncientMouseDownPosition
        {
            get { return _ancientMouseDownPosition; }
            set { _ancientMouseDownPosition = value; }
        }

        private Point AncientMouseUpPosition
        {
            get { return _ancientMouseUpPosition; }
            set { _ancientMouseUpPosition = value; }
        }

        private bool IsMouseMoving
        {
            get { return _isMouseMoving; }
            set { _isMouseMoving = value; }
        }

        private bool IsSingleClick
        {
            get { return _isSingleClick; }
            set { _isSingleClick = value; }
        }

        private Point LastMiddleMousePosition
        {
            get { return _lastMiddleMousePosition; }
            set { _lastMiddleMousePosition = value; }
        }

        private bool IsDoubleMouseDown
        {
            get { return _isDoubleMouseDown; }
            set { _isDoubleMouseDown = value; }
        }

        private Point _currentMousePosition;

        // only store the last one
        private Point _lastMouseDownPosition;
        private Point _lastMouseUpPosition;
        private Point _lastMiddleMousePosition;
        private bool _isMouseMoving = false;
        private bool _isSingleClick = false;

        // store the one before last
        private Point _ancientMouseDownPosition;
        private Point _ancientMouseUpPosition;

        private bool _isDoubleMouseDown;

        private void CheckMouseMoving()
        {
            // The threshold is one unit. From a press at (0,0), a pointer at (0.6,0.8) is exactly
            // 1 away and counts as moving, while (0.5,0.5), about 0.71 away, does not.
            _isMouseMoving = Geometry.GetDistance(_currentMousePosition, _lastMouseDownPosition) >= 1;
        }

        private void CheckSingleClick()
        {
            _isSingleClick = Geometry.AreEqualPoints(_lastMouseDownPosition, _lastMouseUpPosition);
        }

        private void CheckDoubleMouseDown()
        {
            // For example, with a previous press at (50,50) and release at (50,50), a new press at
            // (50.004,50) rounds to (50,50), so it is a double press. A previous release at
            // (60,50) makes it false.
            _isDoubleMouseDown = Geometry.AreEqualPoints(_ancientMouseDownPosition, _ancientMouseUpPosition) && Geometry.AreEqualPoints(_ancientMouseUpPosition, _lastMouseDownPosition);
        }

        private void ResetData(Action action)
        {
            switch (action)
            {
                case Action.MouseDown:
                case Action.MouseUp:
                    break;
                case Action.MouseUpNDown:
                    // The double-press flag is not cleared here, because CheckDoubleMouseDown
                    // overwrites it immediately after the new press is stored.
                    _lastMouseDownPosition = default;
                    _lastMouseUpPosition = default;
                    _isMouseMoving = false;
                    _isSingleClick = false;
                    break;
            }
        }

        // Only can be called in the MouseMove event (of CustomCanvas)
        public Point GetCurrentMiddleMousePosition()
        {
            return LastMiddleMousePosition;
        }

        // Only can be called in the MouseDown event (of CustomCanvas)
        public void UpdateMouseDownPosition(Point mouseDownPosition)
        {
            // The previous press and release must be saved as the ancient pair before the new
            // press is assigned, because that assignment resets them.
            AncientMouseDownPosition = LastMouseDownPosition;
            AncientMouseUpPosition = LastMouseUpPosition;
            LastMouseDownPosition = mouseDownPosition;
        }

        // Only can be called in the MouseUp event (of CustomCanvas)
        public void UpdateMouseUpPosition(Point mouseUpPosition)
        {
            AncientMouseUpPosition = LastMouseUpPosition;
            LastMouseUpPosition = mouseUpPosition;
        }

        // Only can be called in the MouseEnter event (of UserControl)
        public void UpdateCurrentMousePosition(Point currentMousePosition)
        {
            CurrentMousePosition = currentMousePosition;
        }

        /// <summary>
        /// Normal ignores offsetValue, and the directional types ignore middleMousePosition and
        /// move the stored point. For example, stored (100,100) with Up and offset 5 gives
        /// (100,95).
        /// </summary>
        public void UpdateMiddleMousePosition(Point middleMousePosition, double offsetValue, UpdateMiddleMouseTypes type)
        {
            switch (type)
            {
                case UpdateMiddleMouseTypes.Normal:
                    LastMiddleMousePosition = middleMousePosition;
                    break;

                // The shifts write the backing field because Point is a struct, and changing Y
                // through the property's returned copy would not compile.
                case UpdateMiddleMouseTypes.Up:
                    _lastMiddleMousePosition.Y -= offsetValue;
                    break;
                case UpdateMiddleMouseTypes.Down:
                    _lastMiddleMousePosition.Y += offsetValue;
                    break;
                case UpdateMiddleMouseTypes.Left:
                    _lastMiddleMousePosition.X -= offsetValue;
                    break;
                case UpdateMiddleMouseTypes.Right:
                    _lastMiddleMousePosition.X += offsetValue;
                    break;
            }
        }

        public bool OnMouseMoving()
        {
            return IsMouseMoving;
        }

        public bool OnSingleClick()
        {
            return IsSingleClick;
        }

        public bool OnDoubleMouseDown()
        {
            return IsDoubleMouseDown;
        }
    }
}
