/*
 * Two enumerations: the steps that one flow view mouse event can be broken into, and the two
 * assignment states of a gating group.
 */
namespace CommonUI.Helpers
{
    /// <summary>
    /// Steps the FV*MouseEventActionBuilders produce for one mouse event; MouseEventHandlerManager
    /// carries them out in order.
    /// </summary>
    public enum EFVMouseEventAction
    {
        /// <summary>
        /// UNDEFINED is first, so it is the value 0 that an unset field of this type holds.
        /// </summary>
        UNDEFINED,
        ProcessSingleClick,
        ExecuteSelectSecondTimes,
        DeselectAllObject,
        DeselectAllAndReselectObject,
        ForceToSelectAllMemberInGroup,
        /// <summary>
        /// Area selection, panning and moving each come as a start, on and end step, kept next to
        /// each other in that order.
        /// </summary>
        StartAreaSelection,
        OnAreaSelection,
        FinishAreaSelection,
        StartPanning,
        OnPanning,
        EndPanning,
        StartMovingObject,
        OnMovingObject,
        EndMovingObject,
        EnsureMovingContentOffset_Normal,
        EnsureMovingContentOffset_DirectionalPad,
        OnPreallocating,
        EndAllocating,
        /// <summary>
        /// The routing check and start steps each come in one variant per connector position, but
        /// only the check has an NA variant, which has no matching start step.
        /// </summary>
        CheckRouteCondition_ConnectorPos_Left,
        CheckRouteCondition_ConnectorPos_Right,
        CheckRouteCondition_ConnectorPos_Tag,
        CheckRouteCondition_ConnectorPos_NA,
        StartRouting_ConnectorPos_Left,
        StartRouting_ConnectorPos_Right,
        StartRouting_ConnectorPos_Tag,
        OnRouting,
        EndRouting,
        CheckGatingGroupMemberAssigningCondition,
        StartAssigningGatingGroup,
        OnAssigningGatingGroup,
        EndAssigningGatingGroup,
        AutoAssignMicToGatingGroup,
        OnModifyingCustomLine,
        DeactivateCustomLine,
        EscPressedOnModiyingCustomLine,
        ReleaseHoldingElbowAndHandle,
        RequestHighlight_Channel,
        RequestHighlight_Tag,
        StopHighlight_Normal,
        StopHighlight_Force,
        GenerateDirectionalPad,
        TurnOffDirectionalPad,
        TurnOffNamingMode,
        ShowContextMenu,
        ShowOutputRefs,
        UpdateObjectProperties,
        ZoomWithMouseWheel,
    }

    /// <summary>
    /// Whether a flow view gating group has members assigned (picks its icon).
    /// </summary>
    public enum EGatingGroupAssignmentState
    {
        /// <summary>
        /// Unassigned is first, so it is the default value 0 for a gating group's state.
        /// </summary>
        Unassigned,
        Assigned,
    }
}
