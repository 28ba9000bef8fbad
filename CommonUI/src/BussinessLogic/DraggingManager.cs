/*
 * Moves the selected canvas nodes as the mouse drags them, and at each step classifies the drop as
 * valid, as an overlap, or as adding members to a group. StartMoving records the start position of
 * every node, copies the selection and builds a collision quad tree of the nodes outside the
 * selection. DoMoving shifts the selection by each mouse delta and reclassifies the result.
 * EndMoving acts on the last classification and clears the drag. All three share one
 * DraggingResource, so StartMoving must succeed first; before that, and after EndMoving, DoMoving
 * does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CommonUI;
using CommonUI.ViewModels;
using CommonUI.Interfaces;
using CommonUI.Containers;
using CommonUI.Enumerations;
using Common.Enumerations;
using CommonUI.Helpers;
using WeldeNor;
using static WeldeNor.Constants;
using BusinessModels;

namespace CommonUI.BussinessLogic
{
    public class DraggingManager
    {
        /// <summary>
        /// Holds the state of the single drag in progress; calling StartMoving again before
        /// EndMoving overwrites it.
        /// </summary>
        DraggingResource _resource = new DraggingResource();
        public delegate void DraggingManagerDelegate(object sender);
        /// <summary>
        /// Raised only when the classification changes; the new EFVUnitState is passed, boxed, as
        /// the sender argument.
        /// </summary>
        public event DraggingManagerDelegate DraggingStateChanged;
        /// <summary>
        /// Maps each node's FVID to its DataLocation so that dragged items can be put back; a later
        /// node with the same FVID overwrites an earlier one, and null input gives an empty
        /// dictionary.
        /// </summary>
        private Dictionary<string, Point> GenerateBackedUpPositionDictionary(IEnumerable<IFVLazyObject> resources)
        {
            Dictionary<string, Point> positionBackup = new Dictionary<string, Point>();

            if (positionBackup != null && resources != null)
            {
                positionBackup.Clear();
                foreach (IFVLazyObject resource in resources)
                {
                    positionBackup[resource.Model.FVID] = resource.Model.DataLocation;
                }
            }

            return positionBackup;
        }

        /// <summary>
        /// Does nothing unless the pressed item is already selected, so pressing an unselected node
        /// starts no drag. Positions are backed up for every node, not only the selection.
        /// </summary>
        public void StartMoving(CanvasVM canvasVM, IFVLazyObject targetItem, Point originalMouseLeftButtonDownPoint)
        {
            if (targetItem != null && canvasVM != null)
            {
                if (targetItem.Model.IsSelected == false)
                {
                    return;
                }

                var allNodes = canvasVM.Model.Nodes;

                _resource.BackedUpNodePositions = GenerateBackedUpPositionDictionary(allNodes);
                _resource.OriginalMouseLeftButtonDown = originalMouseLeftButtonDownPoint;
                // A copy, so changes to the selection during the drag do not alter the set being
                // moved.
                _resource.SelectedCollection = new List<IFVLazyObject>(canvasVM.SelectionManager.GetSelectedNodes(ConnectorPosition.NA));
                _resource.TargetItem = targetItem;

                // Must come after SelectedCollection is set, because GetExcludedObjects reads it
                // to keep the dragged nodes out of the tree; otherwise each dragged node would
                // collide with itself.
                InitCollisionQuadTree(canvasVM.Model.Nodes);
                TurnOnMovingFlag();
            }
        }

        public void DoMoving(CanvasVM canvas, Point currentMousePoint, double ratio)
        {
            if (_resource.TargetItem != null)
            {
                // The delta is measured from the last processed point, not the press point.
                // Pressing at (10,10) and moving to (15,12) moves the items by (5,2) and stores
                // (15,12). A next point of (15,14) then moves them by (0,2), and
                // RectangleDragVector totals (5,4).
                var drag = currentMousePoint - _resource.OriginalMouseLeftButtonDown;

                // A zero delta is skipped unless IsUngrouping is set.
                if (drag.Length > 0 || _resource.IsUngrouping == true)
                {
                    MoveObjects(_resource.SelectedCollection, drag);
                    _resource.OriginalMouseLeftButtonDown = currentMousePoint;
                    _resource.RectangleDragVector = _resource.RectangleDragVector + drag;

                    // Any overlap is either a group drop or invalid; only a step without overlap
                    // is recorded as the last valid offset.
                    if (IsOverlappingDetected() == true)
                    {
                        if (IsAddingMemberToGroup(_resource.TargetItem, _resource.SelectedCollection))
                        {
                            UpdateDraggingState(EFVUnitState.AddMemberToGroup);
                        }
                        else
                        {
                            UpdateDraggingState(EFVUnitState.InvalidMoving);
                        }
                    }
                    else
                    {
                        UpdateDraggingState(EFVUnitState.ValidMoving);
                        _resource.LastValidRectangleDragVector = _resource.RectangleDragVector;
                    }
                    
                }
            }
        }

        /// <summary>
        /// Raises the event only on a change, so repeated steps in the same state notify once.
        /// </summary>
        private void UpdateDraggingState(EFVUnitState draggingState)
        {
            if (_resource.CurrentDraggingState != draggingState)
            {
                _resource.CurrentDraggingState = draggingState;
                DraggingStateChanged?.Invoke(draggingState);
            }
        }

        /// <summary>
        /// True only when the non-tag items are all channels sharing one routable type, the target
        /// is a channel, and the mouse is over a group of that type, an empty group or a gating group. Stores that
        /// group in GroupingBaseItem as a side effect.
        /// </summary>
        private bool IsAddingMemberToGroup(IFVLazyObject targetItem, IEnumerable<IFVLazyObject> selectedCollection)
        {
            var channelModelExcludedTag = selectedCollection.Where(node => node.Model.IsTag() == false).ToList();

            EDataType inOutFlowType;
            if (channelModelExcludedTag.IsUniqueRoutableType(out inOutFlowType) == false)
            {
                return false;
            }


            FVLazyGroupVM groupItem;
            // OriginalMouseLeftButtonDown already holds the current mouse point here, because
            // DoMoving updates it before this check runs.
            if (channelModelExcludedTag.TrueForAll(node => node.Model.IsChannel()) && targetItem is FVLazyChannelVM && IsDraggingOnGroup(_resource.OriginalMouseLeftButtonDown,
                _resource.CollisionQuadTree, out groupItem))
            {
                // A group with no members yet (DT_Asset_Group when new, Unknown once emptied) takes any type.
                if (groupItem.GroupDataType == inOutFlowType || !groupItem.CanExpand ||
                    groupItem.GroupDataType == EDataType.T_CHANNEL_GATING_GROUP)
                {
                    _resource.GroupingBaseItem = groupItem;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Tests each dragged item's margin bound against the tree of non-dragged nodes and stops
        /// at the first hit; an empty selection gives false.
        /// </summary>
        private bool IsOverlappingDetected()
        {
            foreach (var channel in _resource.SelectedCollection)
            {
                if (QuadTreeHelper.IsOverlappingExcludingBorder(channel.Model.Skeleton.MarginBound, _resource.CollisionQuadTree))
                {
                    return true;
                }
            }

            return false;
        }

        internal void EndMoving(List<IFVLazyObject> forceViolateNodes = null)
        {
            // Taken before ResetMovingResource clears the selection. ValidMoving and None need no
            // action, because the items already sit where they were dragged.
            var channelModelExcludedTag = _resource.SelectedCollection.Where(node => node.Model.IsTag() == false).ToList();

            TurnOffMovingFlag();

            switch (_resource.CurrentDraggingState)
            {               
                case EFVUnitState.InvalidMoving:
                   // For an overlapping drop, the placement manager moves the selection through
                   // MoveObjects; the handler is detached and the manager disposed before the
                   // switch ends.
                   var _geolocationAIManager = new NodeGeolocationAIManager(_resource.CollisionQuadTree, _resource);
                    _geolocationAIManager.MoveObjectsEvent += MoveObjects;
                    _geolocationAIManager.AutoPlaceNearestValidPosition();
                    _geolocationAIManager.MoveObjectsEvent -= MoveObjects;
                    _geolocationAIManager.Dispose();
                    break;
                case EFVUnitState.AddMemberToGroup:
                    // Every item here is cast to FVLazyChannelVM; IsAddingMemberToGroup allowed
                    // this state only when all non-tag items passed IsChannel.
                    AddMembersToGroup(channelModelExcludedTag.Cast<FVLazyChannelVM>().ToList(), _resource.GroupingBaseItem as FVLazyGroupVM);
                    break;
            }


            // Runs last so that AddMembersToGroup can still read BackedUpNodePositions if its
            // command fails.
            ResetMovingResource();
        }

        private void TurnOnMovingFlag()
        {
            foreach (var resource in _resource.SelectedCollection)
            {
                if (resource is IFVMovable)
                {
                    (resource as IFVMovable).TurnMovingOnOrOff(true);
                }
            }
        }

        private void TurnOffMovingFlag()
        {
            foreach (var resource in _resource.SelectedCollection)
            {
                if (resource is IFVMovable)
                {
                    (resource as IFVMovable).TurnMovingOnOrOff(false);
                }
            }
        }

        /// <summary>
        /// Sets CurrentDraggingState to None directly, without raising DraggingStateChanged.
        /// GroupingBaseItem, CollisionQuadTree and OriginalMouseLeftButtonDown keep their values
        /// until the next StartMoving.
        /// </summary>
        private void ResetMovingResource()
        {
            _resource.SelectedCollection.Clear();
            _resource.TargetItem = null;
            _resource.BackedUpNodePositions = null;
            _resource.CurrentDraggingState = EFVUnitState.None;
            _resource.LastValidRectangleDragVector = new Vector(0, 0);
            _resource.RectangleDragVector = new Vector(0, 0);
        }

        /// <summary>
        /// Shifts by a vector, so it is called with each incremental delta. Items that are not
        /// IFVMovable, or whose CanMove is false, stay put.
        /// </summary>
        private void MoveObjects(List<IFVLazyObject> selectedCollection, Vector rectangleDragVector)
        {
            foreach (var item in selectedCollection)
            {
                var movableItem = item as IFVMovable;
                if (movableItem != null && movableItem.CanMove == true)
                {
                    movableItem.Move(rectangleDragVector);
                }
            }
        }

        private void InitCollisionQuadTree(IEnumerable<IFVLazyObject> allNodes)
        {
            var excludedObjects = GetExcludedObjects(allNodes);
            _resource.CollisionQuadTree = QuadTreeHelper.CreateMarginBoundaryQuadTree(allNodes, excludedObjects);
        }

        /// <summary>
        /// Returns the FVIDs of nodes found in the selection, compared by the list's default
        /// equality.
        /// </summary>
        private IEnumerable<string> GetExcludedObjects(IEnumerable<IFVLazyObject> allNodes)
        {
            List<string> excludedObjects = new List<string>();

            foreach (var item in allNodes)
            {
                if (_resource.SelectedCollection.Contains(item))
                {
                    excludedObjects.Add((item).Model.FVID);
                }
            }

            return excludedObjects;
        }

        /// <summary>
        /// Restores only the dragged items, each to its backed-up point; an item without a backup
        /// entry, or that is not IFVMovable, stays where it is.
        /// </summary>
        private void MoveAllItemBackToOriginalPosition()
        {
            if (_resource.BackedUpNodePositions != null)
            {
                foreach (var backedupItem in _resource.SelectedCollection)
                {
                    Point originalPosition;
                    if (_resource.BackedUpNodePositions.TryGetValue(backedupItem.Model.FVID, out originalPosition) == true)
                    {
                        (backedupItem as IFVMovable)?.Move(originalPosition);
                    }
                }
            }
        }

        /// <summary>
        /// Sends one command carrying the RoomLocationIDs of the group and of the channels. Any
        /// result other than NoError puts the items back and reports InvalidAllocating.
        /// </summary>
        private void AddMembersToGroup(List<FVLazyChannelVM> channels, FVLazyGroupVM targetGroup)
        {
            var cmd = new CAddGroupMembersCmd
            {
                GroupRoomLocationID = targetGroup.Model.RoomLocationID,
                MemberRoomLocationIDs = channels.Select(x => x.Model.RoomLocationID).ToArray()
            };

            if (BusinessManager.Manager.SendCommand(cmd) != Common.Enumerations.EErrorCode.NoError)
            {
                MoveAllItemBackToOriginalPosition();
                UpdateDraggingState(EFVUnitState.InvalidAllocating);
            }
        }

        private bool IsDraggingOnGroup(Point mousePosition, QuadTree<IFVLazyObject> marginBoundaryQuadTree, out FVLazyGroupVM group)
        {
            group = null;
            // Probes a 2x2 rectangle offset one unit from the pointer: a mouse at (100,50) tests
            // (101,51) to (103,53). Only the first node found counts, so if a non-group comes
            // first the result is false even when a group is also inside.
            var box = new Rect(mousePosition.X + 1, mousePosition.Y + 1, 2, 2);
            IEnumerable<IFVLazyObject> nodes = marginBoundaryQuadTree.GetNodesInside(box);
            if(nodes.Any())
            {
                var node = nodes.FirstOrDefault();
                if (node is FVLazyGroupVM)
                {
                    group = node as FVLazyGroupVM;
                    return true;
                }
            }
                     

            return false;
        }

        /// <summary>
        /// The result depends only on IsUniqueRoutableType over the items.
        /// </summary>
        private bool IsValidGrouping(List<IFVLazyObject> items, FVLazyGroupVM group = null)
        {
            EDataType inoutflowType;
            bool IsSameInputOutput = items.IsUniqueRoutableType(out inoutflowType);

            if (IsSameInputOutput)
            {
                bool IsMatchedInOutFlowType = DataTypeExtension.IsMatchedInOutFlowType(inoutflowType);
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Per-drag state shared by DraggingManager and the placement manager it creates in EndMoving.
    /// </summary>
    internal class DraggingResource
    {
        internal Dictionary<string, Point> BackedUpNodePositions { get; set; }
        
        /// <summary>
        /// After each DoMoving step this holds the last processed mouse point, not the press point.
        /// </summary>
        internal Point OriginalMouseLeftButtonDown { get; set; }
        
        /// <summary>
        /// Sum of all deltas applied since StartMoving.
        /// </summary>
        internal Vector RectangleDragVector { get; set; }
        
        /// <summary>
        /// The total offset at the most recent step that had no overlap.
        /// </summary>
        internal Vector LastValidRectangleDragVector { get; set; }

        internal List<IFVLazyObject> SelectedCollection { get; set; } = new List<IFVLazyObject>();
        
        internal IFVLazyObject TargetItem { get; set; }
        
        internal IFVLazyObject GroupingBaseItem { get; set; }

        /// <summary>
        /// Margin bounds of all nodes outside the selection, built once in StartMoving.
        /// </summary>
        internal QuadTree<IFVLazyObject> CollisionQuadTree { get; set; }

        internal EFVUnitState CurrentDraggingState { get; set; }

        internal bool IsUngrouping { get; set; }
    }
}
