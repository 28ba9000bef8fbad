namespace CommonUI.Enumerations
{
    /// <summary>
    /// Kind of item on the flow view canvas; FVExtension's IsNode/IsChannel/IsGroup/IsRoute …
    /// sort the items by it.
    /// </summary>
    public enum FlowTypes
    {
        None,
        Input,
        Output,
        InOut,
        InputGroup,
        OutputGroup,
        InOutGroup,
        RoutingGroup,
        GatingGroup,
        MixerBlock,
        BoundaryBox,
        InputTag,
        OutputTag,
        InputGroupTag,
        InternalRoute,
        InternalRouteChannel,
        InternalRouteGroup,
        ExternalRouteGroupMixerBlock,
        PreroutedChannel,
        RouteFromChannelToGroup,
        RouteFromGroupToChannel,
        RouteFromGroupToGroup,
        MemberLineChannelToBlock,
        MemberLineChannelToGroup,
        MemberLineGroupToBlock,
        MixerBlockMemberLine,
    }

    /// <summary>
    /// What the flow view is doing as a whole (CanvasStateManager's root state).
    /// </summary>
    public enum EFVRootState
    {
        None,
        AreaSelection,
        ZoomByRect,
        Panning,
        DraggingObject,
        Allocating,
        Routing,
        DragMxbConnector,
        AssigningGatingGroupMember,
        ModifyingCustomLine,
        ResizingBoundaryBox,
        NamingMode,
        DirectionalPad,
    }

    /// <summary>
    /// State of the item under the mouse while a root state is active; picks the cursor.
    /// </summary>
    public enum EFVUnitState
    {
        None,
        Panning,
        ValidMoving,
        InvalidMoving,
        ValidAllocating,
        InvalidAllocating,
        ValidRouting,
        InvalidRouting,
        ValidAssigning,
        InvalidAssigning,
        AssigningGroup_Valid,
        AssigningGroup_Invalid,
        AddMemberToGroup,
        AddMemberToGroupFromGroup,
        MergeIntoAGroup,
        MergeIntoAGroupFromGroup,
        CopyToOtherGroup,
        CopyGroupToGroup,
        ValidRemoveMemberFromGroup,
        InvalidRemoveMemberFromGroup,
        ModifyingCustomLine,
        ResizingBoundaryBox,
        DirectionalPad,
        ShowDialog,
    }

    /// <summary>
    /// Cursor shapes of the flow view.
    /// </summary>
    public enum EMouseCursorState
    {
        Normal,
        MovingCanvasOrItem,
        BannedMoving,
        HoverOnRoute,
        StartRoutingCreatingMemberShip,
        ValidEndingRoutingCreatingMemberShip,
        DirectionalPad,
    }

    /// <summary>
    /// Mouse input the canvas hands to the mouse event action builders.
    /// </summary>
    public enum EFVMouseEventType
    {
        OnMouseMove,
        LeftDown,
        LeftUp,
        RightDown,
        RightUp,
        MiddleClick,
        MiddleWheel,
    }

    /// <summary>
    /// Parts of a flow view item's visual that a click can land on.
    /// </summary>
    public enum EVisualComponentType
    {
        LeftContent,
        RightContent,
        InputConnector,
        OutputConnector,
        MicReferenceTag,
        GatingGroup,
    }

    public enum EChannelSortBy
    {
        Alphanumeric,
        Alphabetical,
        DeviceConnector,
    }

    /// <summary>
    /// Which resources the resource bar lists: all, only the unallocated ones, or those not yet
    /// decided.
    /// </summary>
    public enum EShowAllocated
    {
        All,
        Hide,
        Indeterminate,
    }

    /// <summary>
    /// Whether a change is made by the user (Normal) or while a macro is being recorded.
    /// </summary>
    public enum EUseContext
    {
        Normal,
        MacroRecord,
    }

    public enum ECrosspointSelectionMode
    {
        Enable,
        RollMode,
        CopyMode,
    }

    /// <summary>
    /// Channel view layout kept in Settings.ChannelViewLayoutType. None and Unspecified both
    /// mean no choice and are the same value.
    /// </summary>
    public enum EViewLayout
    {
        None,
        Unspecified = None,
        Grid,
        List,
    }

    public enum EUpdateFrequency
    {
        Daily,
        Weekly,
        Monthly,
        AlwaysAsk,
    }

    /// <summary>
    /// Tabs of the navigation bar.
    /// </summary>
    public enum EViewType
    {
        InitialLoad,
        Settings,
        Admin,
        AdminView,
        FlowView,
        ChannelView,
        MatrixView,
        MacroList,
        ChannelPropertiesView,
        CheckList,
    }

    public enum ESaveWorkStatus
    {
        Successful,
        Cancelled,
    }

    /// <summary>
    /// Which part of the main window IUIProvider.ReBuildView refreshes.
    /// </summary>
    public enum ERebuildType
    {
        Everything,
        NavigationBar,
        ContextBar,
        DisplayedContent,
        UserSettings,
    }

    /// <summary>
    /// Where a context bar item is placed.
    /// </summary>
    public enum EPlacement
    {
        Center,
        Right,
    }
}
