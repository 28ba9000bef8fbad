/*
 * Tracks the canvas interaction mode as a root state plus a finer unit state, and keeps the mouse
 * cursor in step with the unit state. SetState changes the root only when it differs and is not
 * None; a unit state is accepted only if FVStateCursorInfo allows it under the current root.
 * ResetFromState is the only way back to None, and it acts only when the named state is the
 * current one, so ending one mode cannot cancel another mode that replaced it.
 */
using CommonUI.ViewModels;

namespace CommonUI.BussinessLogic
{
    using Enumerations;

    public class CanvasStateManager
    {
        private EFVRootState _fvCurrentRootState;
        private EFVUnitState _fvCurrentUnitState;
        private CanvasVM _canvasVM;

        public CanvasStateManager(CanvasVM canvasVM)
        {
            _canvasVM = canvasVM;
        }


        private EFVRootState FVCurrentRootState
        {
            get { return _fvCurrentRootState; }
            set { _fvCurrentRootState = value; }
        }


        private EFVUnitState FVCurrentUnitState
        {
            get { return _fvCurrentUnitState; }
            set { _fvCurrentUnitState = value; }
        }


        /// <summary>
        /// Exactly one root state is current at any time, so at most one of these flags is true.
        /// </summary>
        public bool IsDragging => IsRootStateOn(EFVRootState.DraggingObject);
        public bool IsNoneState => IsRootStateOn(EFVRootState.None);
        public bool IsAreaSelection => IsRootStateOn(EFVRootState.AreaSelection);
        public bool IsRouting => IsRootStateOn(EFVRootState.Routing);
        public bool IsPanning => IsRootStateOn(EFVRootState.Panning);
        public bool IsZoomingByRect => IsRootStateOn(EFVRootState.ZoomByRect);
        public bool IsAssigningGroupMember => IsRootStateOn(EFVRootState.AssigningGatingGroupMember);
        public bool IsOnNamingMode => IsRootStateOn(EFVRootState.NamingMode);
        public bool IsAllocating => IsRootStateOn(EFVRootState.Allocating);
        public bool IsTurnOnDirectionalPad => IsRootStateOn(EFVRootState.DirectionalPad);
        public bool IsDraggingMxbConnector => IsRootStateOn(EFVRootState.DragMxbConnector);
        public bool IsResizingBoundaryBox => IsRootStateOn(EFVRootState.ResizingBoundaryBox);

        public bool IsModifyingCustomLine => IsRootStateOn(EFVRootState.ModifyingCustomLine);

        private void FVUnitStateChangeHandler(EFVUnitState newUnitState)
        {
            var cursorState = FVStateCursorInfo.GetCursor(newUnitState);

            _canvasVM.MouseCursorManager.SetState(cursorState);
        }

        private bool IsRootStateOn(EFVRootState fvState)
        {
            return fvState == FVCurrentRootState;
        }

        /// <summary>
        /// If the root is unchanged, the unit argument is ignored entirely. With the default None
        /// unit, the cursor is only refreshed when the current unit state is not already None.
        /// </summary>
        public void SetState(EFVRootState value, EFVUnitState fvUnitState = EFVUnitState.None)
        {
            if (value == EFVRootState.None) return;

            if (value == FVCurrentRootState) return;

            FVCurrentRootState = value;

            SetState(fvUnitState);
        }

        public void SetState(EFVUnitState value)
        {
            if (value == FVCurrentUnitState) return;

            // A unit state rejected by IsValid leaves both the state and the cursor unchanged.
            if (FVStateCursorInfo.IsValid(value, FVCurrentRootState))
            {
                FVCurrentUnitState = value;

                FVUnitStateChangeHandler(FVCurrentUnitState);
            }
        }

        public void ResetFromState(EFVRootState fromState)
        {
            if (fromState != FVCurrentRootState) return;

            FVCurrentRootState = EFVRootState.None;
            FVCurrentUnitState = EFVUnitState.None;

            // Always refreshes the cursor after a reset, even when the unit state was already
            // None.
            FVUnitStateChangeHandler(FVCurrentUnitState);
        }
    }
}
