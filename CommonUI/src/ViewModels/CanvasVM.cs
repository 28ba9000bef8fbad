/*
 * Drives the flow-view canvas. It owns a CanvasModel and a set of managers, most of them built
 * with a reference back to this view model, and it forwards mouse, drag-and-drop and key input
 * from view bindings to those managers. Kernel asset and group events become allocation or
 * deallocation of canvas nodes, but only while the kernel has an active config. Scroll and zoom
 * changes on the model, and overview and minimap gestures that move the content offsets, end in a
 * toggle of Refresher. Lines are rebuilt from the active config's FV lines, and routing, hover
 * dimming and drag-state forwarding work on the same node collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ViewModelSupport;
using CommonUI.Models;
using CommonUI.Helpers;
using CommonUI.Controls;
using Common;
using CommonUI.BussinessLogic;
using System.Collections.Specialized;
using System.ComponentModel;
using CommonUI.Interfaces;
using CommonUI.BussinessLogic.FlowView;
using DataModels.Interfaces;
using WeldeNor;
using BusinessModels;
using static BusinessModels.BusinessManager;
using Common.Enumerations;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections.ObjectModel;

namespace CommonUI.ViewModels
{
    public class CanvasVM : SimpleViewModelBase
    {
        /// <summary>
        /// Logical size of the scrollable content, in the same units as the content offsets.
        /// Offsets are capped at this size minus the viewport, so a viewport 800 wide can start at
        /// most at 11200.
        /// </summary>
        private const double CanvasWidth = 12000d;
        private const double CanvasHeight = 12000d;

        public CanvasVM()
        {
            // Most managers receive this instance and reach Model and the other managers through
            // it. SelectionManager, MouseMovementHelper and DraggingManager are built without it.
            Model = new CanvasModel();
            AllocationManager = new AllocationManager(this);
            DeallocationManager = new DeallocationManager(this);
            GatingGroupManager = new GatingGroupManager(this);
            StartUpManager = new StartUpManager(this);
            SelectionManager = new SelectionManager();
            LayoutManager = new LayoutManager(this);
            MouseCursorManager = new MouseCursorManager(this);
            CanvasStateManager = new CanvasStateManager(this);
            MouseEventHandlerManager = new MouseEventHandlerManager(this);
            MouseMovementHelper = new MouseMovementHelper();
            DraggingManager = new DraggingManager();
            GroupManager = new GroupManager(this);
            // Taken from the process-wide BusinessManager and possibly null. Every use of it in
            // this class is guarded, and without it ActiveConfig and ActiveRoom are null.
            KernelManager = BusinessManager.Manager.KrnlManager;
            // Runs last because it attaches handlers to Model and DraggingManager, which must
            // already exist.
            SubscribeEvent();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Detaches the kernel and dragging handlers, so a replaced canvas no longer allocates
            // or deallocates nodes when the kernel raises events.
            UnsubscribeEvent();
            // Each node's model follows its project object; a stale group node would still reach
            // this canvas's managers.
            foreach (IFVLazyObject node in Model.Nodes)
            {
                node.Model.Dispose();
            }
        }

        #region Private Methods
        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Scroll position, viewport size and zoom ratio changes toggle Refresher first, so its
            // notification is raised before the forwarded one.
            switch(e.PropertyName)
            {
                case "ContentOffsetX":
                case "ContentOffsetY":
                case "ContentViewportHeight":
                case "ContentViewportWidth":
                case "Ratio":
                    EnsureUIRefresh();
                    break;
            }
            // propagate property changes
            RaisePropertyChanged(e.PropertyName);
        }

        #endregion

        #region Properties

        public CanvasModel Model { get; private set; }

        internal AllocationManager AllocationManager { get; }

        internal DeallocationManager DeallocationManager { get; }

        internal GatingGroupManager GatingGroupManager { get; }

        internal StartUpManager StartUpManager { get; }

        internal LayoutManager LayoutManager { get; }

        internal MouseCursorManager MouseCursorManager { get; }

        internal CanvasStateManager CanvasStateManager { get; }

        internal MouseEventHandlerManager MouseEventHandlerManager { get; }

        internal SelectionManager SelectionManager { get; }

        internal MouseMovementHelper MouseMovementHelper { get; }

        internal DraggingManager DraggingManager { get; }

        internal GroupManager GroupManager { get; }

        /// <summary>
        /// Works as a change signal: null until FirstLoad sets it to true, after which
        /// EnsureUIRefresh flips it between true and false. Only the notification matters, not the
        /// value.
        /// </summary>
        bool? _refresher;
        public bool? Refresher
        {
            get
            {
                return _refresher;
            }
            set
            {
                _refresher = value;
                RaisePropertyChanged("Refresher");
            }
        }

        public KernelManager KernelManager { get; }

        /// <summary>
        /// Set by FlowViewVM. Its level and switch decide what Highlight dims.
        /// </summary>
        public HoverDimmingVM HoverDimmingVM { get; set; }

        /// <summary>
        /// Recomputed on each read: it asks the kernel for all configs and returns the first one
        /// marked active, or null when none is active or there is no kernel. The event handlers
        /// below read it several times per event.
        /// </summary>
        public CConfig ActiveConfig
        {
            get
            {
                if (KernelManager != null)
                {
                    return KernelManager.GetAllConfig().FirstOrDefault(c => c.IsActive);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The kernel's first physical room, regardless of which config is active.
        /// </summary>
        public CPhysicalRoom ActiveRoom
        {
            get
            {
                if (KernelManager != null)
                {
                    return KernelManager.GetKernel().PhysicalRooms[0];
                }
                else
                {
                    return null;
                }
            }
        }


        #endregion

        #region Event Subscrabe/Unsubscrabe

        void SubscribeEvent()
        {
            Model.PropertyChanged += Model_PropertyChanged;
            if (KernelManager != null)
            {
                KernelManager.AssetChangedEvent += KernelManager_AssetChangedEvent;
                KernelManager.GroupChangedEvent += KernelManager_GroupChangedEvent;
            }
            DraggingManager.DraggingStateChanged += DraggingStateChangedEventHandler;
        }
        void UnsubscribeEvent()
        {
            if(KernelManager != null)
            {
                KernelManager.AssetChangedEvent -= KernelManager_AssetChangedEvent;
                KernelManager.GroupChangedEvent -= KernelManager_GroupChangedEvent;
            }

            DraggingManager.DraggingStateChanged -= DraggingStateChangedEventHandler;
        }

        #endregion //Event Subscrabe/Unsubscrabe

        #region Event Handlers

        /// <summary>
        /// An added asset is looked up in the active config as a local object and, failing that, as
        /// a stack object; the result, which may be null, goes to AllocationManager. A removed
        /// asset is matched to a canvas node by room location ID. Nothing happens without an active
        /// config, and other change types are ignored.
        /// </summary>
        void KernelManager_AssetChangedEvent(object sender, AssetChangedEventArgs e)
        {
            if (ActiveConfig != null)
            {
                switch (e.ChangeType)
                {
                    case EAssetChangeType.AssetAdded:
                        {
                            object obj = ActiveConfig.GetLocalObject(e.ObjectLocationID);
                            if(obj == null)
                            {
                                obj = ActiveConfig.GetStackObject(e.ObjectLocationID);
                            }
                            AllocationManager.AssetAllocatedHandler(obj);
                            break;
                        }
                    case EAssetChangeType.AssetRemoved:
                        {
                            IFVLazyObject foundControl = Model.Nodes.GetObjectByRoomLocationID(e.ObjectLocationID);
                            DeallocationManager.AssetDeallocatedHandler(foundControl);
                            break;
                        }
                }
            }
        }

        void KernelManager_GroupChangedEvent(object sender, Common.GroupChangedEventArgs e)
        {
            if (ActiveConfig != null)
            {
                switch (e.ChangeType)
                {
                    // An added group is looked up as a room object and goes through the same
                    // allocation path as an added asset; a removed one leaves like a removed asset.
                    case EGroupChangeType.GroupAdded:
                        object obj = ActiveConfig.GetRoomObject(e.ObjectLocationID);
                        AllocationManager.AssetAllocatedHandler(obj);
                        break;
                    case EGroupChangeType.GroupRemoved:
                        DeallocationManager.AssetDeallocatedHandler(Model.Nodes.GetObjectByRoomLocationID(e.ObjectLocationID));
                        break;
                }
            }
        }

        #endregion

        public void Nodes_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }



        #region Commands

        /// <summary>
        /// Reads a public instance property by name through reflection; a null source gives null.
        /// </summary>
        public object GetPropValue(object src, string propName)
        {
            if (src == null)
            {
                return null;
            }
            return src.GetType().GetProperty(propName).GetValue(src, null);
        }

        /// <summary>
        /// Each mouse command getter builds a new RelayCommand on every read and passes the raw
        /// event argument to the matching MouseEventHandlerManager method.
        /// </summary>
        public RelayCommand MouseMoveEvent
        {
            get
            {
                return new RelayCommand(param =>
                {
                    MouseEventHandlerManager.MouseMoveEventHandler(param);
                });
            }
        }

        public RelayCommand MouseLeftButtonDownEvent
        {
            get
            {
                return new RelayCommand(param =>
                {
                    MouseEventHandlerManager.MouseLeftDownEventHandler(param);
                });
            }
        }

        public RelayCommand MouseLeftButtonUpEvent
        {
            get
            {
                return new RelayCommand(param =>
                {
                    MouseEventHandlerManager.MouseLeftUpEventHandler(param);
                });
            }
        }

        public RelayCommand MouseRightButtonDownEvent
        {
            get
            {
                return new RelayCommand(param =>
                {
                    MouseEventHandlerManager.MouseRightDownEventHandler(param);
                });
            }
        }

        public RelayCommand MouseRightButtonUpEvent
        {
            get
            {
                return new RelayCommand(param =>
                {
                    MouseEventHandlerManager.MouseRightUpEventHandler(param);
                });
            }
        }

        public RelayCommand MiddleMouseClickEvent
        {
            get
            {
                return new RelayCommand(param =>
                {
                    // The argument is taken as MouseButtonEventArgs. Only a press of the middle
                    // button is forwarded; releases and other buttons are dropped.
                    MouseButtonEventArgs e = param as MouseButtonEventArgs;
                    if (e.ChangedButton == MouseButton.Middle && e.ButtonState == MouseButtonState.Pressed)
                    {
                        MouseEventHandlerManager.MiddleMouseClickEventHandler(param);
                    }
                });
            }
        }

        public RelayCommand MiddleMouseWheelEvent
        {
            get
            {
                return new RelayCommand(param =>
                {
                    MouseEventHandlerManager.MiddleMouseWheelEventHandler(param);
                });
            }
        }

        public RelayCommand DropEvent
        {
            get
            {

                return new RelayCommand(param =>
                {
                    // Drop is called without the event's data or position. Those reach
                    // AllocationManager only through InitResource on enter and DropOver while
                    // dragging.
                    if (param is DragEventArgs)
                    {
                        AllocationManager.Drop();
                    }
                });
            }
        }

        public RelayCommand DropEnterEvent
        {
            get
            {
                return new RelayCommand(param =>
                {
                    if (param is DragEventArgs dea)
                    {
                        // Effects are reset to None before the payload is checked. The payload is
                        // read under the format name IAllocatableResourceList and used only if it
                        // is a List<IAllocatableResource>; the canvas found may be null.
                        dea.Effects = DragDropEffects.None;

                        CustomCanvas customCanvas = FindCustomCanvas(dea);
                        if (dea.Data.GetData("IAllocatableResourceList") is List<IAllocatableResource> resourceList)
                        {
                            AllocationManager.InitResource(resourceList, customCanvas);
                        }
                    }
                });
            }
        }

        public RelayCommand DropLeaveEvent
        {
            get
            {
                return new RelayCommand(param =>
                {
                    if (param is DragEventArgs dea)
                    {
                        dea.Effects = DragDropEffects.None;

                        AllocationManager.DropLeave();
                    }
                });


            }
        }

        public RelayCommand DropOverEvent
        {
            get
            {
                return new RelayCommand(param =>
                {
                    if (param is DragEventArgs dea)
                    {
                        // The position is taken relative to the CustomCanvas found from the event
                        // source, so DropOver receives canvas coordinates on every move.
                        CustomCanvas customCanvas = FindCustomCanvas(dea);
                        Point mousePositionOnCanvas = dea.GetPosition(customCanvas);
                        AllocationManager.DropOver(mousePositionOnCanvas);
                    }
                });
            }
        }

        public ICommand ContentOffsetChanged
        {
            get
            {
                return new RelayCommand(param =>
                {
                    // Only the refresh toggle is needed here; nothing is read from the argument.
                    EnsureUIRefresh();
                });
            }
        }

        public ICommand ContentScaleChanged
        {
            get
            {
                return new RelayCommand(param =>
                {
                    // we don't actually do anything in the ViewModel here,
                    // the actual scale change has been propagated by the binding 
                    // GUI -(TwoWay)-> Model, now the Model raised a property changed event which is
                    // being listened to from within the GUI, so for the GUI the job is done here,
                    // calling this command was sufficient
                });
            }
        }

        public RelayCommand PreviewKeyUpCommand
        {
            get
            {
                return new RelayCommand(param =>
                {
                    if (param is KeyEventArgs arg && arg.Key == Key.Delete)
                    {
                        // Pressing Delete, on key release, deallocates every selected node. The
                        // selection is copied into a list before the call.
                        DeallocationManager.Deallocate(SelectionManager.GetSelectedNodes().ToList());
                    }
                });
            }
        }

        public RelayCommand OverviewZoomRectThumb_DragDeltaCommand
        {
            get
            {
                return new RelayCommand(param =>
                {
                    // Direct cast, so the binding must pass DragDeltaEventArgs.
                    OverviewZoomRectThumb_DragDelta((DragDeltaEventArgs)param);
                });
            }
        }
        public RelayCommand OverviewCanvas_MouseDownCommand
        {
            get
            {
                return new RelayCommand(param =>
                {
                    // The parameter is the overview canvas itself, cast directly. The click
                    // position is read from the current mouse state relative to it.
                    OverviewCanvas_MouseDown((CustomOverviewCanvas)param);
                });
            }
        }

        public RelayCommand MiniMapContent_LoadedCommand
        {
            get
            {
                return new RelayCommand(param =>
                {
                    MiniMapContent_Loaded((CustomOverviewCanvas)param);
                });
            }
        }

        #endregion //Commands

        #region Public Methods

        public void EnsureUIRefresh()
        {
            // Does nothing until FirstLoad has given Refresher a value. After that, each call
            // flips it and raises one change notification.
            if (Refresher != null) Refresher = !Refresher;
        }

        #endregion //Public Methods

        #region Internal Methods

        internal void FirstLoad()
        {
            // Starts the refresh toggle; calls to EnsureUIRefresh before this are ignored.
            Refresher = true;
        }

        /// <summary>
        /// Draws each line of the active config from its left node's right side to its right
        /// node's left side. A line whose two nodes are not both on the canvas is not drawn.
        /// </summary>
        internal void RefreshLines()
        {
            // A fresh collection replaces Model.Lines as a whole in one assignment. Each Line
            // keeps its CFVLine in Tag, which Highlight reads back.
            var lines = new ObservableCollection<Line>();
            foreach (CFVLine fvLine in ActiveConfig.FVLines)
            {
                IFVLazyObject left = Model.Nodes.GetObjectByRoomLocationID(fvLine.LeftRoomLocationID), right = Model.Nodes.GetObjectByRoomLocationID(fvLine.RightRoomLocationID);
                if (left != null && right != null)
                {
                    // Endpoints sit at mid-height. A left node with bound left 100, top 50, width
                    // 200 and height 40 gives X1 = 300 and Y1 = 70; a right node with left 500,
                    // top 10 and height 60 gives X2 = 500 and Y2 = 40.
                    lines.Add(new Line { X1 = left.Bound.Right, Y1 = left.Bound.Top + left.Bound.Height / 2, X2 = right.Bound.Left, Y2 = right.Bound.Top + right.Bound.Height / 2, Stroke = Brushes.Black, StrokeThickness = 2, Tag = fvLine });
                }
            }
            Model.Lines = lines;
        }

        /// <summary>
        /// Routes source to destination: the crosspoint through the matrix's own path (a group, as
        /// the matrix's group cells, through the crosspoints of its members), the line through
        /// CAllocateFVLineCmd. Nothing is sent for a pair the matrix cannot route.
        /// </summary>
        internal void Route(IFVLazyObject source, IFVLazyObject destination)
        {
            // A node that is no channel (a gating group) has no crosspoint, and its lookup would throw.
            if (source.Model.RefNode is not IChannel input || destination.Model.RefNode is not IChannel output) return;
            // A manager is built per call over the active config and disposed at the end together
            // with the crosspoint, whether or not the route was sent.
            var crosspointManager = new CrosspointManagerModel(ActiveConfig);
            // If either end is a CGroup, a group crosspoint model is used; otherwise a plain one.
            var group = input is CGroup || output is CGroup ? new GroupCrosspointModel(crosspointManager) : null;
            var crosspoint = group ?? new CrosspointModel(crosspointManager);
            // The invoker yields one member crosspoint for every pairing of input and output
            // member IDs, each with type None, built when enumerated. Two input members and three
            // output members give six crosspoints.
            if (group != null) group.MemberCrosspointsInvoker = () => group.InputMembersRoomLocationID.SelectMany(i => group.OutputMembersRoomLocationID.Select(o =>
            {
                var member = new CrosspointModel(crosspointManager);
                member.SetDataModelObject(new CCrosspoint { InputRoomLocationID = i, OutputRoomLocationID = o, CrosspointType = (short)ECrosspointType.None });
                return member;
            }));
            // The crosspoint for the pair starts with type None and is also given the source and
            // destination channels.
            crosspoint.SetDataModelObject(new CCrosspoint { InputRoomLocationID = source.Model.RoomLocationID, OutputRoomLocationID = destination.Model.RoomLocationID, CrosspointType = (short)ECrosspointType.None }, input, output);
            // Only an allowed crosspoint is toggled, the line allocation command sent and the
            // drawn lines rebuilt; otherwise the method just disposes.
            if (crosspoint.IsRoutingAllowed)
            {
                crosspoint.ToggleCrosspointType();
                BusinessManager.Manager.SendCommand(new CAllocateFVLineCmd { FVLine = new CFVLine { LeftRoomLocationID = source.Model.RoomLocationID, RightRoomLocationID = destination.Model.RoomLocationID } });
                RefreshLines();
            }
            crosspoint.Dispose();
            crosspointManager.Dispose();
        }

        /// <summary>
        /// Dims every node and line to HoverDimmingVM.OpacityLevel except the hovered node, the
        /// selected nodes unless AreSelectedObjectsAndRoutesDimmed, and the lines of those. Null
        /// lights everything again.
        /// </summary>
        internal void Highlight(IFVLazyObject hovered)
        {
            // Lit means full opacity: every node when nothing is hovered, the hovered node, and
            // selected nodes unless HoverDimmingVM dims them. HoverDimmingVM must be set before
            // this runs.
            Func<IFVLazyObject, bool> isLit = node => hovered == null || node == hovered || (node.Model.IsSelected && !HoverDimmingVM.AreSelectedObjectsAndRoutesDimmed);
            // Only nodes that already have a view are changed, and every node must be an
            // FVNodeBaseVM for the cast.
            foreach (FVNodeBaseVM node in Model.Nodes.Where(node => ((FVNodeBaseVM)node).View != null))
            {
                node.View.Opacity = isLit(node) ? 1 : HoverDimmingVM.OpacityLevel;
            }
            foreach (Line line in Model.Lines)
            {
                var fvLine = (CFVLine)line.Tag;
                // A line stays lit if either end node is lit. Hovering A keeps line A–B lit but
                // dims B–C, unless B or C is a selected node that is not dimmed. Tag must hold the
                // CFVLine set by RefreshLines.
                line.Opacity = Model.Nodes.Any(node => isLit(node) && (node.Model.RoomLocationID.Equals(fvLine.LeftRoomLocationID) || node.Model.RoomLocationID.Equals(fvLine.RightRoomLocationID))) ? 1 : HoverDimmingVM.OpacityLevel;
            }
        }

        #endregion

        #region Private Helper
        CustomCanvas FindCustomCanvas(DragEventArgs dea)
        {
            // The drag source is either the canvas itself or a user control inside it; in the
            // second case the nearest CustomCanvas ancestor is used. Any other source gives null.
            var result = dea.Source as CustomCanvas;

            if (result != null)
                return result;

            var userControl = dea.Source as UserControl;
            if (userControl != null)
            {
                return userControl.FindAncestor<CustomCanvas>();
            }

            return null;
        }

        private void MiniMapContent_Loaded(CustomOverviewCanvas minimapContent)
        {
            if (minimapContent == null)
            {
                return;
            }

            // Once the minimap content has loaded, its owner zooms to the canvas's full-view
            // rectangle; a null parameter is ignored.
            minimapContent.MiniMapOwner.ZoomTo(minimapContent.GetTheCanvasFullView());
        }

        private void OverviewZoomRectThumb_DragDelta(DragDeltaEventArgs param)
        {
            // The offset moves by the thumb's change and is clamped to the range 0 through canvas
            // size minus viewport. An offset of 11000 plus 500 with a viewport 800 high gives
            // min(11500, 11200) = 11200.
            var newOffsetY = Math.Min(Math.Max(0, Model.ContentOffsetY + param.VerticalChange), CanvasHeight - Model.ContentViewportHeight);
            var newOffsetX = Math.Min(Math.Max(0, Model.ContentOffsetX + param.HorizontalChange), CanvasWidth - Model.ContentViewportWidth);

            // The movable limit for both axes is the larger of the minimap content's right edge
            // and bottom edge.
            var maxMinimapXY = Math.Max(Model.MiniMap.ContentX + Model.MiniMap.ContentWidth, Model.MiniMap.ContentY + Model.MiniMap.ContentHeight);

            Model.ContentOffsetX = CalculatorMiniMapViewPortOffset(newOffsetX, Model.MiniMap.ContentX, Model.ContentViewportWidth, maxMinimapXY);
            Model.ContentOffsetY = CalculatorMiniMapViewPortOffset(newOffsetY, Model.MiniMap.ContentY, Model.ContentViewportHeight, maxMinimapXY);
        }

        private void OverviewCanvas_MouseDown(CustomOverviewCanvas param)
        {
            var position = Mouse.GetPosition(param);
            // Centers the viewport on the clicked point: a click at X 1000 with a viewport 800
            // wide gives 600. Only the upper bound is applied here; values below the minimap
            // content start are raised by the calculation below.
            var x = Math.Min(CanvasWidth - Model.ContentViewportWidth, position.X - Model.ContentViewportWidth / 2);
            var y = Math.Min(CanvasHeight - Model.ContentViewportHeight, position.Y - Model.ContentViewportHeight / 2);

            var maxMinimapXY = Math.Max(Model.MiniMap.ContentX + Model.MiniMap.ContentWidth, Model.MiniMap.ContentY + Model.MiniMap.ContentHeight);

            Model.ContentOffsetX = CalculatorMiniMapViewPortOffset(x, Model.MiniMap.ContentX, Model.ContentViewportWidth, maxMinimapXY);
            Model.ContentOffsetY = CalculatorMiniMapViewPortOffset(y, Model.MiniMap.ContentY, Model.ContentViewportHeight, maxMinimapXY);
        }

        /// <summary>
        /// Keeps an offset within the minimap content. Below the content start it returns the
        /// start; if the viewport would pass the limit it returns the limit minus the viewport;
        /// otherwise it returns the offset unchanged. With start 100, viewport 800 and limit 3000,
        /// 500 stays 500, 2500 becomes 2200 and 50 becomes 100. A viewport larger than the limit
        /// replaces the limit with CanvasWidth.
        /// </summary>
        private double CalculatorMiniMapViewPortOffset(double newContentOffset, double miniMap_Content_Offset, double contentViewportSize, double distanceAbleToMoving)
        {
            if (newContentOffset >= miniMap_Content_Offset)
            {
                if (contentViewportSize > distanceAbleToMoving)
                {
                    distanceAbleToMoving = CanvasWidth;
                }
                if (newContentOffset + contentViewportSize >= distanceAbleToMoving)
                {
                    return distanceAbleToMoving - contentViewportSize;
                }

                return newContentOffset;
            }
            return miniMap_Content_Offset;
        }

        private void DraggingStateChangedEventHandler(object sender)
        {
            // Only EFVUnitState values are handled. Each listed state is passed unchanged to
            // CanvasStateManager; any other state or sender type leaves the canvas state as it is.
            if (sender is Enumerations.EFVUnitState fVUnitState)
            {
                switch (fVUnitState)
                {
                    case Enumerations.EFVUnitState.ValidMoving:
                        CanvasStateManager.SetState(Enumerations.EFVUnitState.ValidMoving);
                        break;
                    case Enumerations.EFVUnitState.InvalidMoving:
                        CanvasStateManager.SetState(Enumerations.EFVUnitState.InvalidMoving);
                        break;
                    case Enumerations.EFVUnitState.AddMemberToGroup:
                        CanvasStateManager.SetState(Enumerations.EFVUnitState.AddMemberToGroup);
                        break;
                    case Enumerations.EFVUnitState.MergeIntoAGroup:
                        CanvasStateManager.SetState(Enumerations.EFVUnitState.MergeIntoAGroup);
                        break;
                    case Enumerations.EFVUnitState.ValidRemoveMemberFromGroup:
                        CanvasStateManager.SetState(Enumerations.EFVUnitState.ValidRemoveMemberFromGroup);
                        break;
                    case Enumerations.EFVUnitState.InvalidRemoveMemberFromGroup:
                        CanvasStateManager.SetState(Enumerations.EFVUnitState.InvalidRemoveMemberFromGroup);
                        break;
                    case Enumerations.EFVUnitState.AddMemberToGroupFromGroup:
                        CanvasStateManager.SetState(Enumerations.EFVUnitState.AddMemberToGroupFromGroup);
                        break;
                    case Enumerations.EFVUnitState.MergeIntoAGroupFromGroup:
                        CanvasStateManager.SetState(Enumerations.EFVUnitState.MergeIntoAGroupFromGroup);
                        break;
                    case Enumerations.EFVUnitState.CopyToOtherGroup:
                        CanvasStateManager.SetState(Enumerations.EFVUnitState.CopyToOtherGroup);
                        break;
                    case Enumerations.EFVUnitState.ShowDialog:
                        CanvasStateManager.SetState(Enumerations.EFVUnitState.ShowDialog);
                        break;
                    case Enumerations.EFVUnitState.CopyGroupToGroup:
                        CanvasStateManager.SetState(Enumerations.EFVUnitState.CopyGroupToGroup);
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion
    }
}
